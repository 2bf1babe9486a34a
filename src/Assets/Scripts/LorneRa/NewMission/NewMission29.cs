/*
 * Runs a hide-the-phone scene. Putting the phone item in the bookcase, the drawer or the TV
 * cabinet plays a timed discovery animation and fails. Winning needs the key item on the safe
 * first, then the phone. Btn_SafeBox remembers that the key was used through the SetM9YaoShi
 * game-data flag. Btn_Clock keeps a two-state toggle in the index field and accepts the bird item
 * only while the clock is open. Every fail path shows the shared FailName in the result window and
 * calls Bag.MissTime.TimeDisappear.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


namespace LorneRa
{
    public class NewMission29 : MissionBase
    {
        public Image PickPhone;
        public Image[] HidePhone;

        public Image[] WomanImage;

        public Image[] ManImage;

        public Image[] UpBook;
        public Image[] DownBook;
        public Image[] Cabinet;
        public Image[] ClockImage;

        public Image SafeBox;

        public Image FastMan;

        /// <summary>
        /// Clock toggle used only by Btn_Clock: 0 means closed, 1 means ClockImage[0] is showing.
        /// </summary>
        private int index;

        /// <summary>
        /// Title given to the fail window in every branch, while base.DoFail still receives the
        /// specific operation name.
        /// </summary>
        private string FailName = "女主翻箱倒柜";

        /// <summary>
        /// The index parameter shadows the field of the same name and selects a shelf.
        /// </summary>
        public void Btn_Book(int index)
        {
            if (Bag.IsSelect("M2ShouJi"))
            {
                Bag.UseItem();

                if (index == 0)
                {

                    HidePhone[0].rectTransform.localPosition = new Vector2(-35, 150);
                    WomanImage[1].rectTransform.localPosition = new Vector2(-8, 38);
                }
                else if (index == 1)
                {

                    HidePhone[0].rectTransform.localPosition = new Vector2(-35, 80);
                    WomanImage[1].rectTransform.localPosition = new Vector2(-8, -27);
                }

                DoFail("女主翻书柜");

            }
            else
            {
                // Without the phone selected, a click only hides that shelf's book.
                UpBook[index].SetActive(false);
            }
        }

        public void Btn_Cabinet(int index)
        {
            // Slot 0 opens the cabinet by swapping to Cabinet[1]. Any other slot closes it, unless
            // the phone is selected, in which case the phone is hidden there and the scene fails.
            if (index == 0)
            {
                Cabinet[0].SetActive(false);
                Cabinet[1].SetActive(true);
            }
            else
            {
                if (Bag.IsSelect("M2ShouJi"))
                {
                    Bag.UseItem();
                    DoFail("女主翻抽屉");
                    return;
                }

                Cabinet[0].SetActive(true);
                Cabinet[1].SetActive(false);
            }


        }

        public void Btn_TVArk()
        {

            if (Bag.IsSelect("M2ShouJi"))
            {
                Bag.UseItem();
                DoFail("女主翻电视柜下");
            }


        }


        public void Btn_Clock()
        {
            // Once GetM9YaoShi is recorded, the clock stops reacting.
            if (GameDataManager.GetOperation("GetM9YaoShi"))
                return;

            if (index == 0)
            {
                ClockImage[0].SetActive(true);
                index = 1;
            }
            else
            {
                // With the clock open, the bird item plays a two-second animation and returns
                // early, leaving index at 1 and ClockImage[3] as the end state.
                if (Bag.IsSelect("M10Niao"))
                {
                    Bag.UseItem();
                    ScreenTouch(true);
                    ClockImage[1].SetActive(true);

                    DelayStart(1f, () =>
                    {
                        ClockImage[0].SetActive(false);
                    });

                    DelayStart(2f, () =>
                    {
                        ClockImage[0].SetActive(true);
                        ClockImage[1].SetActive(false);
                        ClockImage[2].SetActive(false);
                        ClockImage[4].SetActive(false);
                        ClockImage[3].SetActive(true);
                        ScreenTouch(false);
                    });

                    return;
                }

                // Any other click while the clock is open closes it and resets the toggle.
                ClockImage[0].SetActive(false);
                index = 0;
            }
        }

        public void Btn_SafeBox()
        {
            // Second stage: after the key has been used, only the phone completes the scene, and
            // other items do nothing.
            if (GameDataManager.GetOperation("SetM9YaoShi"))
            {
                if (Bag.IsSelect("M2ShouJi"))
                {
                    Bag.UseItem();
                    Succ();
                }
            }
            else if (Bag.IsSelect("M9YaoShi"))
            {
                Bag.UseItem();
                SafeBox.SetActive(true);
                GameDataManager.SetOperation("SetM9YaoShi");
            }
        }


        public override void DoFail(string operationName)
        {
            // Each branch follows the same steps. It reveals the phone at its hiding spot and
            // switches the woman to a searching pose. At 2 or 3 s it swaps to WomanImage[4], runs
            // FastMan in and stops the timer, and the fail window opens afterwards.
            base.DoFail(operationName);
            if (operationName == "女主翻书柜")
            {
                HidePhone[0].SetActive(true);


                DelayStart(1f, () =>
                {

                    WomanImage[0].SetActive(false);
                    WomanImage[1].SetActive(true);

                });

                DelayStart(2f, () =>
                {
                    HidePhone[0].SetActive(false);
                    WomanImage[1].SetActive(false);

                    // Scale and position are reset here because the TV-cabinet branch mirrors
                    // WomanImage[4] and FastMan and moves them to the right.
                    WomanImage[4].rectTransform.localScale = new Vector3(1, 1, 1);
                    WomanImage[4].rectTransform.localPosition = new Vector2(25, -46);
                    WomanImage[4].SetActive(true);
                    FastMan.rectTransform.localScale = new Vector3(1, 1, 1);
                    FastMan.SetActive(true);
                    FastMan.rectTransform.DOAnchorPosX(205, .5f).SetEase(Ease.Linear);

                    Bag.MissTime.TimeDisappear();
                });

                DelayStart(3f, () =>
                {
                    Window_Result.Fail(FailName);
                });

                AddStartCollect(1);
            }
            else if (operationName == "女主翻电视柜下")
            {
                ManImage[1].SetActive(true);
                HidePhone[2].SetActive(true);

                DelayStart(1f, () =>
                {
                    ManImage[1].SetActive(false);
                });

                DelayStart(2f, () =>
                 {
                     WomanImage[0].SetActive(false);
                     WomanImage[3].SetActive(true);
                 });


                DelayStart(3f, () =>
                  {
                      HidePhone[2].SetActive(false);
                      WomanImage[3].SetActive(false);

                      // Mirrored layout: x scale -1, woman at x 640, and FastMan runs to x 465
                      // instead of 205.
                      WomanImage[4].rectTransform.localScale = new Vector3(-1, 1, 1);
                      WomanImage[4].rectTransform.localPosition = new Vector2(640, -46);
                      WomanImage[4].SetActive(true);

                      FastMan.rectTransform.localScale = new Vector3(-1, 1, 1);
                      FastMan.SetActive(true);
                      FastMan.rectTransform.DOAnchorPosX(465, .5f).SetEase(Ease.Linear);

                      Bag.MissTime.TimeDisappear();


                  });

                // The base Fail helper ends this branch, while the other two branches call
                // Window_Result.Fail from DelayStart themselves.
                Fail(4f, FailName);

                AddStartCollect(1);
            }

            else if (operationName == "女主翻抽屉")
            {
                HidePhone[1].SetActive(true);

                DelayStart(1f, () =>
                {
                    // Closes the drawer one second in, undoing the open state that Btn_Cabinet(0)
                    // may have set.
                    Cabinet[0].SetActive(true);
                    Cabinet[1].SetActive(false);
                });

                DelayStart(2f, () =>
                {

                    WomanImage[0].SetActive(false);
                    WomanImage[2].SetActive(true);

                });

                DelayStart(3f, () =>
                {
                    HidePhone[1].SetActive(false);
                    WomanImage[2].SetActive(false);

                    WomanImage[4].rectTransform.localScale = new Vector3(1, 1, 1);
                    WomanImage[4].rectTransform.localPosition = new Vector2(25, -46);
                    WomanImage[4].SetActive(true);
                    FastMan.rectTransform.localScale = new Vector3(1, 1, 1);
                    FastMan.SetActive(true);
                    FastMan.rectTransform.DOAnchorPosX(205, .5f).SetEase(Ease.Linear);

                    Bag.MissTime.TimeDisappear();
                });

                DelayStart(4f, () =>
                {
                    Window_Result.Fail(FailName);
                });

                AddStartCollect(1);
            }



        }

        public override void Succ()
        {
            base.Succ();

            // Timeline: at 0.5 s the safe hides and Move shifts to x -640. At 1.5 s the woman
            // takes pose 6, and at 2.5 s she returns to pose 1 with Move back at the origin. At
            // 3.5 s she takes pose 7, and the success window opens at 5 s.
            HidePhone[3].SetActive(true);

            DelayStart(0.5f, () =>
            {
                SafeBox.SetActive(false);
                Move.localPosition = new Vector2(-640, 0);
                WomanImage[0].SetActive(false);
                WomanImage[5].SetActive(true);


            });

            DelayStart(1.5f, () =>
             {
                 WomanImage[5].SetActive(false);
                 WomanImage[6].SetActive(true);

             });

            DelayStart(2.5f, () =>
             {
                 Move.localPosition = new Vector2(0, 0);
                 WomanImage[6].SetActive(false);
                 WomanImage[1].SetActive(true);
             });


            DelayStart(3.5f, () =>
             {
                 WomanImage[1].SetActive(false);
                 WomanImage[7].SetActive(true);
             });

            DelayStart(5f, () =>
              {
                  Window_Result.Succ();
              });
        }
    }
}
