/*
 * Runs a scene where the man leaves for work carrying one item in a handbag, and the outcome
 * depends on flags set earlier. Btn_ONU and Btn_Man record progress in GameDataManager operations
 * (CloseWiFi, ManWearSuit, GetM12BaoGuangMao). Btn_Man also stores a choice code in index before
 * calling ManGoWork. ManGoWork may override that code from the WiFi flag and the bag, then after a
 * fade picks Succ or one of four DoFail keys. Each failure plays its own timed chain of DelayStart
 * callbacks or the ManCloseWIFI coroutine and ends in a result window.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class NewMission12 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;
        public RectTransform WomanWalk;
        public Image[] Handbag;
        public Image ONU;
        public Image Computer;
        public Image Screen;
        public Image FastMan;
        public Image Signal;
        public Image SignalRed;
        public Image[] ONUSignal;
        public Image FailPanel;
        public Image[] ExpressHeap;
        public Image TakeBag;
        public Image Mask;

        /// <summary>
        /// Outcome code read by ManGoWork: 1–3 come from the item handed over in Btn_Man, and 4 and
        /// 5 are overrides set in ManGoWork.
        /// </summary>
        private int index;
        /// <summary>
        /// Holds the failure key for ManCloseWIFI, since that coroutine is started by name and
        /// takes no argument.
        /// </summary>
        private string FailName;

        public void Btn_ONU()
        {
            if (Bag.IsSelect(ItemName.M12ShouTiBao))
            {
                Bag.UseItem(true);
                ONU.SetActive(false);
                Bag.PopAddItem(ItemName.M12BaoGuangMao, true, true);
                GameDataManager.SetOperation(Operation.GetM12BaoGuangMao);
                // M12Operation1 is set only once the suit is worn and M12BaoGuangMao is obtained.
                // Btn_Man repeats the same check, so either order of the two steps reaches it.
                if(GameDataManager.GetOperation(Operation.GetM12BaoGuangMao)&& GameDataManager.GetOperation(Operation.ManWearSuit))
                {
                    GameDataManager.SetOperation(Operation.M12Operation1);
                }
            }
            else
            {

                // Tapping the ONU with anything else selected switches the signal icons to red and
                // records CloseWiFi, which ManGoWork reads later.
                Signal.Hide();
                SignalRed.Show();
                ONUSignal[0].Hide();
                ONUSignal[1].Show();

                GameDataManager.SetOperation(Operation.CloseWiFi);               
            }
        }
        public override void Btn_Man()
        {
            base.Btn_Man();
            // Only the first matching selected item is handled. The suit only changes the man's
            // image and flags, while each of the three bag items starts ManGoWork with its own
            // code.
            if (Bag.IsSelect(ItemName.M12ChangFu))
            {
                Bag.UseItem(true);
                ManImage[0].SetActive(false);
                ManImage[1].SetActive(true);
                GameDataManager.SetOperation(Operation.ManWearSuit);
                if (GameDataManager.GetOperation(Operation.GetM12BaoGuangMao) && GameDataManager.GetOperation(Operation.ManWearSuit))
                {
                    GameDataManager.SetOperation(Operation.M12Operation1);
                }
            }
            else if (Bag.IsSelect(ItemName.M12ShouTiBao))
            {
                Bag.UseItem(true);
                for (int i = 0; i < Handbag.Length; i++)
                {
                    Handbag[i].SetActive(true);
                }
                index = 1;
                ManGoWork();

            }
            else if (Bag.IsSelect(ItemName.M12BaoDianNao))
            {
                Bag.UseItem(true);
                for (int i = 0; i < Handbag.Length; i++)
                {
                    Handbag[i].SetActive(true);
                }
                index = 2;
                ManGoWork();
            }
            else if(Bag.IsSelect(ItemName.M12BaoGuangMao))
            {
                Bag.UseItem(true);
                for(int i = 0; i < Handbag.Length; i++)
                {
                    Handbag[i].SetActive(true);
                }
                index = 3;
                GameDataManager.SetOperation(Operation.TakeOutGuangMao);

                ManGoWork();
            }
        }

        private void ManGoWork()
        {
            ScreenTouch(true);

            // Overrides take priority over the handed item. If WiFi was closed while the ONU is
            // still shown, code 4 wins even over 3; otherwise a laptop still in the bag gives 5.
            // Example: suit worn and M12BaoGuangMao handed over (3), but CloseWiFi set and ONU
            // visible, gives 4 and the WiFi failure.
            if (GameDataManager.GetOperation(Operation.CloseWiFi) && ONU.isActiveAndEnabled)
            {
                index = 4;
            }
            else if(Bag.ConatinsItem(ItemName.M12BaoDianNao))
            {
                index = 5;
            }

            Left.SetActive(false);
            Right.SetActive(false);
            WomanImage[0].SetActive(false);
            WomanImage[1].SetActive(true);
            WomanImage[2].SetActive(true);

            // The decision comes only after the 1 s delay and the 1 s fade to a full Mask, so the
            // scene swap happens behind it.
            DelayStart(1, () =>
            {
                Mask.DOFade(1, 1).SetEase(Ease.Linear).OnComplete(() =>
                {
                    Mask.DOFade(0, 1).SetEase(Ease.Linear);
                    ManImage[0].SetActive(false);
                    ManImage[1].SetActive(false);
                    // Without the suit, every code ends in the same failure. With it, 0 and 1
                    // share one key, and 2 and 5 share another.
                    if (GameDataManager.GetOperation(Operation.ManWearSuit))
                    {
                        switch (index)
                        {
                            case 0:
                                DoFail("女主电脑购物");
                                break;
                            case 1:
                                DoFail("女主电脑购物");
                                break;
                            case 2:
                                DoFail("带走电脑拿出新的");
                                break;
                            case 3:
                                Succ();
                                break;
                            case 4:
                                DoFail("男主走前关网");
                                break;
                            case 5:
                                DoFail("带走电脑拿出新的");
                                break;
                        }
                    }
                    else
                    {
                        DoFail("男主常服上班");
                    }
                });
            });
        }

        /// <summary>
        /// The base call runs first; each branch then adds its own collect id (1–4) through
        /// AddStartCollect and schedules the result window.
        /// </summary>
        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);

            if (operationName == "男主常服上班")
            {
                FailPanel.SetActive(true);
                // Calls Window_Result.Fail directly after 2.5 s rather than going through Fail.
                DelayStart(2.5f, () =>
                  {
                      Window_Result.Fail(operationName);
                  });

                AddStartCollect(1);

            }
            else if (operationName == "女主电脑购物")
            {
                // Timeline: the walk starts at 1 s and ends at 3.5 s, FastMan enters at 4.5 s, and
                // the heap appears at 5 s, one second before the result window at 6 s.
                DelayStart(1, () =>
                {
                    WomanImage[1].SetActive(false);
                    WomanImage[2].SetActive(false);
                    WomanWalk.gameObject.SetActive(true);
                    WomanWalk.DOAnchorPosX(690, 2.5f).SetEase(Ease.Linear);
                    // WomanWalk and Move tween over the same 2.5 s, and the follow-up hangs on
                    // Move's completion.
                    Move.DOAnchorPosX(-640, 2.5f).SetEase(Ease.Linear).OnComplete(() =>
                     {
                         WomanWalk.gameObject.SetActive(false);
                         WomanImage[3].SetActive(true);
                         DelayStart(1, () =>
                          {
                              FastMan.SetActive(true);
                              FastMan.rectTransform.DOAnchorPosX(430, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                              {
                                  ExpressHeap[0].SetActive(true);
                              });

                          });
                     });

                });
                DelayStart(6f, () =>
                {
                    Window_Result.Fail(operationName);
                });


                AddStartCollect(2);

            }
            else if (operationName == "男主走前关网")
            {
                FailName = operationName;
                StartCoroutine("ManCloseWIFI");


                AddStartCollect(3);
            }
            else if (operationName == "带走电脑拿出新的")
            {
                Bag.DeleteItem(ItemName.M12BaoDianNao);
                DelayStart(1, () =>
                {
                    WomanImage[1].SetActive(false);
                    WomanImage[2].SetActive(false);
                    WomanImage[6].SetActive(false);
                    WomanWalk.gameObject.SetActive(true);
                    WomanWalk.DOAnchorPosX(690, 2.5f).SetEase(Ease.Linear);
                    Move.DOAnchorPosX(-640, 2.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        WomanWalk.gameObject.SetActive(false);
                        WomanImage[8].SetActive(true);
                        // Computer, signals and screen reappear at 4.3 s (1 + 2.5 + 0.8). FastMan
                        // starts at 5.3 s and the heap shows at 5.8 s, leaving 2 s before Fail's
                        // 7.8 s delay ends.
                        DelayStart(0.8f, () =>
                        {
                            Computer.Visiable();
                            Signal.Visiable();
                            SignalRed.InVisiable();
                            ONUSignal[0].Visiable();
                            ONUSignal[1].InVisiable();
                            Screen.Visiable();
                            WomanImage[8].SetActive(false);
                            WomanImage[3].SetActive(true);
                            TakeBag.SetActive(false);

                        });
                        DelayStart(1.8f, () =>
                         {
                             FastMan.SetActive(true);
                             FastMan.rectTransform.DOAnchorPosX(430, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                             {
                                 ExpressHeap[0].SetActive(true);
                             });
                         });
                    });

                });

                Fail(7.8f, operationName);
                AddStartCollect(4);
            }
        }
        /// <summary>
        /// Plays the woman stepping to X 68, pausing, then walking off. After 4.5 s it branches on
        /// Computer.raycastTarget to choose the ending and the Fail delay.
        /// </summary>
        IEnumerator ManCloseWIFI()
        {
            yield return new WaitForSeconds(1f);
            WomanImage[1].SetActive(false);
            WomanImage[2].SetActive(false);
            WomanWalk.gameObject.SetActive(true);
            WomanWalk.DOAnchorPosX(68, 0.5f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(0.5f);
            WomanWalk.gameObject.SetActive(false);
            WomanImage[9].SetActive(true);
            // The signal icons return to green only when Computer.raycastTarget is set.
            if (Computer.raycastTarget)
            {
                Signal.Visiable();
                SignalRed.InVisiable();
                ONUSignal[0].Visiable();
                ONUSignal[1].InVisiable();
            }
            yield return new WaitForSeconds(1f);

            WomanImage[9].SetActive(false);
            WomanWalk.gameObject.SetActive(true);
            WomanWalk.DOAnchorPosX(690, 2f).SetEase(Ease.Linear);
            Move.DOAnchorPosX(-640, 2f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(2f);
            WomanWalk.gameObject.SetActive(false);
            if (Computer.raycastTarget)
            {
                WomanImage[3].SetActive(true);
                DelayStart(1f, () =>
                {
                    FastMan.SetActive(true);
                    FastMan.rectTransform.DOAnchorPosX(430, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        ExpressHeap[0].SetActive(true);
                    });

                });
                // Fail is called about 4.5 s into the coroutine, so its 2.5 s delay lands after
                // the 1.5 s FastMan entrance.
                Fail(2.5f, FailName);
            }
            else
            {
                // This branch replays the computer-restore steps of the laptop failure and gives
                // them 4 s before the result.
                WomanImage[8].SetActive(true);
                DelayStart(0.8f, () =>
                {
                    Computer.Visiable();
                    Signal.Visiable();
                    SignalRed.InVisiable();
                    ONUSignal[0].Visiable();
                    ONUSignal[1].InVisiable();
                    Screen.Visiable();
                    WomanImage[8].SetActive(false);
                    WomanImage[3].SetActive(true);
                    TakeBag.SetActive(false);

                });
                DelayStart(1.8f, () =>
                {
                    FastMan.SetActive(true);
                    FastMan.rectTransform.DOAnchorPosX(430, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        ExpressHeap[0].SetActive(true);
                    });
                });
                Fail(4f, FailName);
            }


        }
        public override void Succ()
        {
            base.Succ();
            // On success the signal goes red at once, the woman leaves from 1 s to 3.5 s, her
            // image swaps at 4.5 s, and the success window opens at 6 s.
            Signal.Hide();
            SignalRed.Show();
            ONUSignal[0].Hide();
            ONUSignal[1].Show();
            DelayStart(1f, () =>
               {
                   WomanImage[1].SetActive(false);
                   WomanImage[2].SetActive(false);
                   WomanWalk.gameObject.SetActive(true);
                   WomanWalk.DOAnchorPosX(690, 2.5f).SetEase(Ease.Linear);
                   Move.DOAnchorPosX(-640, 2.5f).SetEase(Ease.Linear).OnComplete(() =>
                   {
                       WomanWalk.gameObject.SetActive(false);
                       WomanImage[3].SetActive(true);
                       DelayStart(1f, () =>
                       {
                           WomanImage[3].SetActive(false);
                           WomanImage[7].SetActive(true);

                       });
                   });
               });
            DelayStart(6f, () =>
               {
                   Window_Result.Succ();
               });
        }
    }
}
