/*
 * Runs a mission where the player feeds the child, takes the toy car apart and uses the M9CiTie
 * item on the woman to win, while tapping return on the phone pop-up fails. Btn_Child records
 * "ChildEat" and Btn_ToyCar reads it: the car opens either way, but only after feeding is the item
 * consumed without failing. isActive keeps Btn_Man's speech bubbles from restarting while they
 * fade. Success runs the SuccAnim coroutine, and each failure branch shows its images and calls
 * Window_Result.Fail after a 1.5 delay.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class NewMission24 : MissionBase
    {
        public GameObject ManSign;
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] ChildImage;
        public Image[] ToyCar;
        public Image[] BtnReturn;
        public Image[] ChatBubble;
        public PopBase PopPhone;
        public Image FastMan;

        /// <summary>
        /// Set during one Btn_Man reaction, which lasts 3, so taps within that span only reach
        /// base.Btn_Man.
        /// </summary>
        private bool isActive;

        private void Start()
        {
            // Shows one of three return-button images by language code. Code 1 picks BtnReturn[0],
            // code 6 picks BtnReturn[2], and code 2 or any other code uses BtnReturn[1].
            switch (GameDataManager.Language)
            {
                case 1:
                    BtnReturn[0].SetActive(true);
                    break;
                case 2:
                    BtnReturn[1].SetActive(true);
                    break;
                case 6:
                    BtnReturn[2].SetActive(true);
                    break;
                default:
                    BtnReturn[1].SetActive(true);
                    break;
            }
        }

        public override void Btn_Man()
        {
            base.Btn_Man();
            if(isActive==true)
            {
                return;
            }
            isActive = true;
            SoundManager.Instance.PlayEffect(SoundName.effect_ManCry);
            ChatBubble[0].DOFade(1f, 1f).SetEase(Ease.Linear);
            ChatBubble[1].DOFade(1f, 1f).SetEase(Ease.Linear);
            // The bubbles fade in over 1, start fading out at 2 and are gone by 3, which is when
            // the guard below is cleared.
            DelayStart(2f, () =>
            {
                ChatBubble[0].DOFade(0f, 1f).SetEase(Ease.Linear);
                ChatBubble[1].DOFade(0f, 1f).SetEase(Ease.Linear);
            });
            DelayStart(3f, () =>
            {
                isActive = false;
            });
        }

        public void Btn_Return()
        {
            PopPhone.Btn_Close();
            DoFail("女主退货生气");
        }

        /// <summary>
        /// 喂孩子
        /// </summary>
        public void Btn_Child()
        {
            if (Bag.IsSelect("M9Fan"))
            {
                Bag.UseItem();
                ChildImage[0].SetActive(false);
                ChildImage[1].SetActive(true);
                // A zero-duration tween moves ToyCar[0] to anchored x 20 at once.
                ToyCar[0].rectTransform.DOAnchorPosX(20f, 0f);
                GameDataManager.SetOperation("ChildEat");
            }
        }

        /// <summary>
        /// 拆玩具漫天星
        /// </summary>
        public void Btn_ToyCar()
        {
            // Both branches hide ToyCar entries 1 to 4 and show entries 5 onward, so the array
            // needs at least five images. Only after "ChildEat" is the M9LuoSiDao item used up.
            // Without it, the item stays in the bag and the same change ends in a failure.
            if (Bag.IsSelect("M9LuoSiDao"))
            {
                if (GameDataManager.GetOperation("ChildEat"))
                {
                    Bag.UseItem();
                    for (int i = 1; i < 5; i++)
                    {
                        ToyCar[i].SetActive(false);
                    }
                    for (int i = 5; i < ToyCar.Length; i++)
                    {
                        ToyCar[i].SetActive(true);
                    }
                }
                else
                {
                    for (int i = 1; i < 5; i++)
                    {
                        ToyCar[i].SetActive(false);
                    }
                    for (int i = 5; i < ToyCar.Length; i++)
                    {
                        ToyCar[i].SetActive(true);
                    }
                    
                    DoFail("拆小孩玩具");
                }
            }
        }

        /// <summary>
        /// 女主刺痛
        /// </summary>
        public void Btn_Woman()
        {
            if (Bag.IsSelect("M9CiTie"))
            {
                Bag.UseItem();
                Succ();
            }
        }

        /// <summary>
        /// Timeline from Succ: the man and woman switch to their reaction images at once. After 1,
        /// ManSign appears and the woman changes again. At 2.5 the result window shows success.
        /// </summary>
        IEnumerator SuccAnim()
        {
            ManImage[0].SetActive(false);
            ManImage[2].SetActive(true);
            WomanImage[0].SetActive(false);
            WomanImage[3].SetActive(true);
            yield return new WaitForSeconds(1f);
            ManImage[2].SetActive(false);
            ManSign.SetActive(true);
            WomanImage[3].SetActive(false);
            WomanImage[4].SetActive(true);
            yield return new WaitForSeconds(1.5f);
            Window_Result.Succ();
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            // ScreenTouch(true) is called before the branches, so it runs for every failure name.
            ScreenTouch(true);
            if (operationName == "女主退货生气")
            {
                FastMan.SetActive(true);
                ManImage[0].SetActive(false);
                ManImage[1].SetActive(true);
                WomanImage[0].SetActive(false);
                WomanImage[1].SetActive(true);
                SoundManager.Instance.PlayEffect(SoundName.effect_WomanAngry);
                DelayStart(1.5f, () =>
                {
                    Window_Result.Fail(operationName);
                });
                AddStartCollect(1);
            }
            else if(operationName =="拆小孩玩具")
            {
                SoundManager.Instance.PlayEffect(SoundName.effect_ChildCry);
                WomanImage[0].SetActive(false);
                WomanImage[2].SetActive(true);
                ChildImage[0].SetActive(false);
                ChildImage[2].SetActive(true);
                DelayStart(1.5f, () =>
                {
                    Window_Result.Fail(operationName);
                });
                AddStartCollect(2);
            }
        }

        public override void Succ()
        {
            base.Succ();
            // The coroutine is started by its name string, so renaming SuccAnim would break this
            // call without a compile error.
            StartCoroutine("SuccAnim");
        }
    }
}
