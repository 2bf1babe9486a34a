/*
 * Runs a level built around a package under the tree, a courier and a fireplace, driven by button
 * handlers that read which bag item is selected. Btn_UnderTreeItems picks a branch from which
 * UnderTreeItems image is showing and hands package items into the bag. Btn_FastMan consumes those
 * items, and only "M13KuaiDi" leads toward success. Winning needs both the "SetGift" and
 * "ReturnGoods" operation flags, which IsSucc checks. Wrong items go through DoFail, whose label
 * string picks the failure animation, the Fail delay and the AddStartCollect index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 新任务19：圣诞快递
/// 时间：平安夜晚上，楼道/邻居家门口
/// 场景：圣诞氛围/快递超时/礼物
/// 关卡事件：地上躺着快递包裹
/// 新设计关卡时间及内容:平安夜、快递员、楼道、快递包裹、快递单、商品
/// </summary>
namespace LorneRa
{
    public class NewMission19 : MissionBase
    {
        [Header("Ref")]
        public GameObject ManSign;
        public RectTransform HourHand;
        public RectTransform MinuteHand;
        public Image[] SantaClaus;
        public Image[] PutoutFire;
        public Image[] Smoke;
        public Image ChristmasGift;

        public Image[] UnderTreeItems;//0快递 1快递菜 2圣诞送礼
        public Image[] ManImage;
        public Image[] WomanImage;
        public RectTransform Woman;
        public Image FastMan;
        public Image[] FastManImage;//0红红 1气死 2摔碎 3送到
        public Image[] FastManItem;//0快递 1拆开的快递 2礼物
        public Image EmptyWallet;
        public Image WomanArticle;
        public Image WomanCountdown;

        private void Start()
        {
            // Both hands turn over 60 seconds. The hour hand takes the shortest path to zero. The
            // minute hand needs FastBeyond360, because with Fast a target of -360 equals its start
            // and no full turn would happen.
            HourHand.DOLocalRotate(new Vector3(0, 0, 0), 60, RotateMode.Fast).SetEase(Ease.Linear);
            MinuteHand.DOLocalRotate(new Vector3(0, 0, -360), 60, RotateMode.FastBeyond360).SetEase(Ease.Linear);
        }

        /// <summary>
        /// The branch is picked by whichever package image is visible. Image [0] is tested before
        /// [1], so [0] wins if both are active. The last branch is reached only once both are
        /// hidden.
        /// </summary>
        public void Btn_UnderTreeItems()
        {
            if (UnderTreeItems[0].isActiveAndEnabled)
            {
                //检查点击的道具
                if (Bag.IsSelect("M1JianDao"))
                {
                    // Selecting "M1JianDao" swaps image [0] for [1] and adds nothing to the bag.
                    // Picking up from [1] later yields "M13KuaiDiCaiKai", which Btn_FastMan turns
                    // into the "快递破损" failure.
                    Bag.UseItem();
                    UnderTreeItems[0].SetActive(false);
                    UnderTreeItems[1].SetActive(true);
                }
                else if (Bag.IsSelect("M13ShengDanLiWu"))
                {
                    Bag.UseItem();
                    // Using the gift on the intact package still gives "M13KuaiDi" to the bag, so
                    // the package can still be returned to the courier.
                    Bag.PopAddItem("M13KuaiDi");
                    UnderTreeItems[0].SetActive(false);
                    UnderTreeItems[2].SetActive(true);
                    GameDataManager.SetOperation("SetGift");
                }
                else
                {
                    // With no matching item selected, the package is simply taken: image [0] hides
                    // and the tree falls through to the last branch on later clicks.
                    Bag.PopAddItem("M13KuaiDi");
                    UnderTreeItems[0].SetActive(false);
                }
            }
            else if (UnderTreeItems[1].isActiveAndEnabled)
            {
                //检查点击的道具
                if (Bag.IsSelect("M13ShengDanLiWu"))
                {
                    Bag.UseItem();
                    Bag.PopAddItem("M13KuaiDiCaiKai");
                    UnderTreeItems[1].SetActive(false);
                    UnderTreeItems[2].SetActive(true);
                    GameDataManager.SetOperation("SetGift");
                }
                else
                {
                    Bag.PopAddItem("M13KuaiDiCaiKai");
                    UnderTreeItems[1].SetActive(false);
                }
            }
            else
            {
                //检查点击的道具
                if (Bag.IsSelect("M13ShengDanLiWu"))
                {
                    Bag.UseItem();
                    // Once both package images are gone, only the gift item does anything here,
                    // and it is the one branch that calls IsSucc right away.
                    UnderTreeItems[2].SetActive(true);
                    GameDataManager.SetOperation("SetGift");

                    IsSucc();
                }
            }
        }

        /// <summary>
        /// Success needs both flags. "SetGift" comes from this tree and "ReturnGoods" from the
        /// courier leaving, so the two can be done in either order.
        /// </summary>
        private void IsSucc()
        {
            if (GameDataManager.GetOperation("SetGift") && GameDataManager.GetOperation("ReturnGoods"))
            {
                Succ();
            }
        }

        /// <summary>
        /// 快递员
        /// </summary>
        public override void Btn_Man()
        {
            //检查点击的道具
            if (Bag.IsSelect("M2ShouJi"))
            {
                Bag.UseItem();
                ScreenTouch(true);
                ManImage[0].SetActive(false);
                ManImage[1].SetActive(true);
                // The courier slides to x = -130 over 0.8 s while ManImage [1] is shown, and the
                // images are restored in the completion callback. "FastManCome" is set at once,
                // before the tween ends.
                FastMan.rectTransform.DOAnchorPosX(-130, 0.8f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    ManImage[0].SetActive(true);
                    ManImage[1].SetActive(false);
                    ScreenTouch(false);
                });
                GameDataManager.SetOperation("FastManCome");
            }
        }

        /// <summary>
        /// Three selected items are recognised. The gift and the opened package each fail with
        /// their own label. Only "M13KuaiDi" sends the courier away.
        /// </summary>
        public void Btn_FastMan()
        {
            if (Bag.IsSelect("M13ShengDanLiWu"))
            {
                Bag.UseItem();
                FastManItem[2].SetActive(true);
                DoFail("给快递员圣诞礼物");
            }
            else if (Bag.IsSelect("M13KuaiDi"))
            {
                Bag.UseItem();
                FastManItem[0].SetActive(true);
                ScreenTouch(true);
                // After 0.5 s the courier walks to x = -500 in 0.8 s. "ReturnGoods" is set only in
                // that completion callback, so IsSucc cannot pass until about 1.3 s after the
                // click. "FastManBack" is set immediately.
                DelayStart(0.5f, () =>
                {
                    FastMan.rectTransform.DOAnchorPosX(-500, 0.8f).SetEase(Ease.Linear).OnComplete(() => {
                        ScreenTouch(false);
                        GameDataManager.SetOperation("ReturnGoods");

                        IsSucc();
                    });
                });
                GameDataManager.SetOperation("FastManBack");
            }
            else if (Bag.IsSelect("M13KuaiDiCaiKai"))
            {
                Bag.UseItem();
                FastManItem[1].SetActive(true);
                DoFail("快递破损");
            }
        }

        /// <summary>
        /// The fireplace is a three-stage chain gated by flags in order: "PutoutFire", then
        /// "SweepAway", then the one-time "GiveGift". A wrong item in stage one is ignored
        /// silently, but any click in stage two without "M13SaoBa" fails.
        /// </summary>
        public void Btn_Fireplace()
        {
            if (GameDataManager.GetOperation("PutoutFire"))
            {
                if (GameDataManager.GetOperation("SweepAway"))
                {
                    if (!GameDataManager.GetOperation("GiveGift"))
                    {
                        ScreenTouch(true);

                        // "GiveGift" is set before the drop animation starts, so further clicks
                        // skip this block even while the tween is still running.
                        GameDataManager.SetOperation("GiveGift");

                        SantaClaus[0].SetActive(true);
                        SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
                        SantaClaus[0].rectTransform.DOAnchorPosY(-35, 0.6f).SetEase(Ease.Linear).OnComplete(() =>
                        {
                            DelayStart(1, () =>
                            {
                                SantaClaus[0].SetActive(false);
                                ChristmasGift.SetActive(true);

                                ScreenTouch(false);
                            });
                        });
                    }
                }
                else
                {
                    //检查点击的道具
                    if (Bag.IsSelect("M13SaoBa"))
                    {
                        Bag.UseItem();
                        ScreenTouch(true);
                        // This fades out the image [4] that stage one faded in. Image [5] then
                        // rocks to 10 degrees in 4 yoyo loops of 0.25 s (1 s total) and fades over
                        // 0.5 s. "SweepAway" is set only after the whole 1.5 s sequence.
                        PutoutFire[4].DOFade(0, 1).SetEase(Ease.Linear);
                        PutoutFire[5].SetActive(true);
                        PutoutFire[5].rectTransform.DOLocalRotate(new Vector3(0, 0, 10), 0.25f).SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo).OnComplete(() =>
                        {
                            PutoutFire[5].DOFade(0, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                            {
                                ScreenTouch(false);
                                GameDataManager.SetOperation("SweepAway");
                            });
                        });
                    }
                    else { DoFail("圣诞老人晕倒"); }
                }
            }
            else
            {
                //检查点击的道具
                if (Bag.IsSelect("M14HuaSao"))
                {
                    Bag.UseItem();
                    // Stage one fades images [1] to [3] out and [4] in over 1 s. "PutoutFire" is
                    // set immediately, without waiting for the fades.
                    PutoutFire[0].SetActive(true);
                    PutoutFire[1].DOFade(0, 1);
                    PutoutFire[2].DOFade(0, 1);
                    PutoutFire[3].DOFade(0, 1);
                    PutoutFire[4].DOFade(1, 1);

                    GameDataManager.SetOperation("PutoutFire");
                }
            }
        }

        /// <summary>
        /// The base call runs first. Every label then hides WomanArticle and pauses the tweens on
        /// WomanCountdown before its own animation plays.
        /// </summary>
        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);

            WomanArticle.SetActive(false);
            WomanCountdown.DOPause();
            // The drop takes 0.6 s, then the frames switch with smoke, and 1.2 s later the final
            // frame appears. That makes 1.8 s of animation inside the 4 s given to Fail.
            if (operationName == "圣诞老人晕倒")
            {
                SantaClaus[0].SetActive(true);
                SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
                SantaClaus[0].rectTransform.DOAnchorPosY(-35, 0.6f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    SantaClaus[0].SetActive(false);
                    SantaClaus[1].SetActive(true);
                    Smoke[0].SetActive(true);
                    DelayStart(1.2f, () =>
                    {
                        SantaClaus[1].SetActive(false);
                        SantaClaus[2].SetActive(true);
                    });
                });
                Fail(4, operationName);//延迟后弹出失败
                AddStartCollect(1);
            }
            else if (operationName == "快递破损")
            {
                FastManImage[0].SetActive(false);
                FastManImage[2].SetActive(true);
                Fail(2, operationName);//延迟后弹出失败
                AddStartCollect(2);
            }
            else if (operationName == "给快递员圣诞礼物")
            {
                FastManImage[0].SetActive(false);
                FastManImage[1].SetActive(true);
                Fail(2, operationName);//延迟后弹出失败
                AddStartCollect(3);
            }
        }

        /// <summary>
        /// The woman walks to x = -70 over 1.5 s and is swapped for WomanImage [0] and ManSign at
        /// the end. Success(3) is called at once, not after the walk.
        /// </summary>
        public override void Succ()
        {
            base.Succ();

            WomanArticle.SetActive(false);
            WomanCountdown.DOPause();
            Woman.gameObject.SetActive(true);
            Woman.DOAnchorPosX(-70, 1.5f).SetEase(Ease.Linear).OnComplete(() =>
            {
                WomanImage[0].SetActive(true);
                Woman.gameObject.SetActive(false);
                ManImage[0].SetActive(false);
                ManSign.SetActive(true);
            });
            Success(3);
        }
    }
}
