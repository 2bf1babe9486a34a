/*
 * Runs a level with a TV remote, a crying child and a card draw. Giving the child "M20ToyBear"
 * sets "SetM20ToyBear", after which the remote raises the TV screen with no penalty. Before that,
 * the first remote use plays OpenTV and the second fails. Btn_Mod records "M20Mod" once, and
 * Btn_TenEven succeeds only if it has been recorded, otherwise the draw fails.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新任务20：氪金广告
/// 时间：夜 客厅
/// 场景：电视机
/// 关卡事件：手机微信红包，点红包进广告界面(点击广告后一段时间后是否可以关闭广告的点击区域)，广告界面点广告，抽卡
/// </summary>
namespace LorneRa
{
    public class NewMission20 : MissionBase
    {
        [Header("Ref")]
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] ChildImage;
        public Image[] Cabinect;
        public Image ComputerScreen;
        public Image TvScreen;
        public RectTransform Slider;
        public RectTransform Card;
        public Image[] SSR;

        //操作状态
        private int click = 0;
        /// <summary>
        /// Same pair toggle: index n flips Cabinect[2n] and [2n+1], judged by the first of the
        /// pair. Other indexes do nothing.
        /// </summary>
        public void Btn_Cabinet(int index)
        {
            if (index == 0)
            {
                if (Cabinect[0].isActiveAndEnabled == true)
                {
                    Cabinect[0].SetActive(false);
                    Cabinect[1].SetActive(true);
                }
                else
                {
                    Cabinect[0].SetActive(true);
                    Cabinect[1].SetActive(false);
                }
            }
            else if (index == 1)
            {
                if (Cabinect[2].isActiveAndEnabled == true)
                {
                    Cabinect[2].SetActive(false);
                    Cabinect[3].SetActive(true);
                }
                else
                {
                    Cabinect[2].SetActive(true);
                    Cabinect[3].SetActive(false);
                }
            }
            else if (index == 2)
            {
                if (Cabinect[4].isActiveAndEnabled == true)
                {
                    Cabinect[4].SetActive(false);
                    Cabinect[5].SetActive(true);
                }
                else
                {
                    Cabinect[4].SetActive(true);
                    Cabinect[5].SetActive(false);
                }
            }
        }

        public void Btn_TV()
        {
            // Nothing happens without "M2YaoKongQi" selected. The remote is never passed to
            // UseItem here, so it can be reused.
            if (Bag.IsSelect("M2YaoKongQi"))
            {
                if (GameDataManager.GetOperation("SetM20ToyBear"))
                {
                    TvScreen.rectTransform.DOScaleY(1, 0.5f);
                }
                else
                {
                    click++;
                    // The counter only grows while the toy flag is unset. The second such use
                    // fails, even if separated by other actions.
                    if (click > 1) { DoFail("女生关电视生气"); }
                    else
                    {
                        StartCoroutine("OpenTV");
                    }
                }
            }
        }

        /// <summary>
        /// Plays 1.75 s of frames and finally scales the TV screen back to zero and restores the
        /// child and woman images.
        /// </summary>
        IEnumerator OpenTV()
        {
            ScreenTouch(true);
            ManImage[0].SetActive(true);
            TvScreen.rectTransform.DOScaleY(1, 0.5f);
            yield return new WaitForSeconds(0.5f);

            ManImage[0].SetActive(false);
            ChildImage[0].SetActive(false);
            ChildImage[1].SetActive(true);
            yield return new WaitForSeconds(0.75f);
            
            WomanImage[2].SetActive(true);
            TvScreen.rectTransform.DOScaleY(0, 0.5f);
            yield return new WaitForSeconds(0.5f);

            ChildImage[0].SetActive(true);
            ChildImage[1].SetActive(false);
            WomanImage[2].SetActive(false);
            ScreenTouch(false);
        }

        public void Btn_Child()
        {
            // Any click on the child without the toy fails, including a click with nothing
            // selected.
            if (Bag.IsSelect("M20ToyBear"))
            {
                Bag.UseItem();
                ChildImage[0].SetActive(false);
                ChildImage[3].SetActive(true);

                GameDataManager.SetOperation("SetM20ToyBear");
            }
            else { DoFail("小孩哭"); }
        }

        public void Btn_TenEven()
        {
            // Reads the same "M20Mod" key that Btn_Mod sets, so the order of the two buttons
            // decides the outcome.
            if (IsDo("M20Mod"))
            {
                Succ();
            }
            else { DoFail("抽歪了"); }
        }

        public void Btn_Mod()
        {
            // Returning early keeps a second press from restarting the slider tween.
            if (IsDo("M20Mod"))
            {
                return;
            }
            else
            {
                Slider.DOAnchorPosX(-35, 1).SetEase(Ease.Linear);
                GameDataManager.SetOperation("M20Mod");
            }
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            if (operationName == "小孩哭")
            {
                SoundManager.Instance.PlayEffect(SoundName.effect_ChildCry);
                ChildImage[0].SetActive(false);
                ChildImage[2].SetActive(true);
                WomanImage[0].SetActive(false);
                WomanImage[1].SetActive(true);
                ManImage[1].SetActive(true);

                // This label calls Window_Result.Fail directly after 2.5 s instead of going
                // through Fail.
                DelayStart(2.5f, () =>
                {
                    Window_Result.Fail(operationName);
                });

                AddStartCollect(1);
            }
            else if (operationName == "女生关电视生气")
            {
                // The coroutine's 0.5 s first step finishes well before the failure pops at 1.25
                // s.
                StartCoroutine("WomanAngry");

                AddStartCollect(2);
                Fail(1.25f, operationName);//延迟后弹出失败
            }
            else if (operationName == "抽歪了")
            {
                // The card shakes for 2 s with strength 30, vibrato 10, randomness 90, no snapping
                // and fade-out, then scales to 1 over 1 s. SSR [0] appears 0.5 s into the scale.
                // At 2 s the popups close and ManImage [2] shows, about 4 s in, leaving time
                // before the 6 s failure.
                Card.DOShakeAnchorPos(2, 30, 10, 90, false, true).SetEase(Ease.Linear).OnComplete(() =>
                {
                    Card.DOScale(1,1).SetEase(Ease.Linear);

                    DelayStart(0.5f, () =>
                    {
                        SSR[0].SetActive(true);
                    });
                    DelayStart(2f, () =>
                    {
                        MissionManager.Instance.CloseAllPop();
                        ManImage[2].SetActive(true);
                    });
                });
                Fail(6, operationName);//延迟后弹出失败

                AddStartCollect(3);
            }
        }

        IEnumerator WomanAngry()
        {
            ScreenTouch(true);
            ManImage[0].SetActive(true);
            yield return new WaitForSeconds(0.5f);

            ManImage[0].SetActive(false);
            ManImage[1].SetActive(true);
            WomanImage[1].SetActive(true);
        }

        public override void Succ()
        {
            base.Succ();

            // Uses the same shake-then-scale timing as the failed draw but reveals SSR [1].
            // Success(4) is called immediately, not after the tween.
            Card.DOShakeAnchorPos(2, 30, 10, 90, false, true).SetEase(Ease.Linear).OnComplete(() =>
            {
                Card.DOScale(1, 1).SetEase(Ease.Linear);

                DelayStart(0.5f, () =>
                {
                    SSR[1].SetActive(true);
                });
            });

            Success(4);
        }
    }
}
