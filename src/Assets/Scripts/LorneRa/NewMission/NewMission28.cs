/*
 * Runs a puzzle scene where a TV remote steps the screen through several states, and the homework
 * item must be given to the child only while the screen is off. Btn_TV advances the shared index
 * field. Btn_Child reads that field to choose between success and a refusal animation, and
 * Btn_SetOperation records a game-data flag when the screen closes. Repeated refusals, or a second
 * click on the cat, go to DoFail, and each result path plays timed animations before the result
 * window opens.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


namespace LorneRa
{
    public class NewMission28 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;

        public Image[] ChildImage;
        public Image TVScreen;
        public Sprite[] TVScreenSprite;

        public Image[] CatImage;
        public Image Homework;


        /// <summary>
        /// Screen state, running from 1 to 5; 1 means the screen has been scaled shut and 5 means
        /// TVScreenSprite[3] is showing. It starts at 2, so the first remote press shows
        /// TVScreenSprite[1].
        /// </summary>
        int index = 2;
        /// <summary>
        /// Incremented only in the delayed callback. Counts 0, 1 and 2 each allow one more refusal
        /// animation, so the fourth homework attempt with the screen on fails.
        /// </summary>
        int clickChild;
        int clickCat;



        public void Btn_Child()
        {
            if (Bag.IsSelect(ItemName.M4ZuoYeBen))
            {
                // Index is 1 only after the remote has passed through case 5 and closed the
                // screen.
                if (index == 1)
                {
                    Bag.UseItem();
                    Succ();
                    return;
                }

                if (clickChild > 2)
                {
                    DoFail("小孩拒绝作业");
                    return;
                }

                // Paired with ScreenTouch(false) in the callback, bracketing the one-second
                // refusal animation.
                ScreenTouch(true);
                ManImage[0].SetActive(true);
                ChildImage[0].SetActive(false);
                ChildImage[1].SetActive(true);

                DelayStart(1f, () =>
                {
                    ManImage[0].SetActive(false);
                    ChildImage[0].SetActive(true);
                    ChildImage[1].SetActive(false);
                    clickChild++;
                    ScreenTouch(false);
                });
            }

        }

        public void Btn_Cat()
        {
            // Incremented before the check, so the first click plays the half-second animation and
            // the second click fails.
            clickCat++;

            if (clickCat > 1)
            {
                DoFail("被猫抓");
                return;
            }

            ScreenTouch(true);
            CatImage[0].SetActive(false);
            CatImage[1].SetActive(true);

            DelayStart(.5f, () =>
            {
                CatImage[0].SetActive(true);
                CatImage[1].SetActive(false);
                ScreenTouch(false);
            });
        }

        public void Btn_TV()
        {

            if (Bag.IsSelect("M2YaoKongQi"))
            {
                // Completes any running tween on the screen first, so a new DOScaleY starts from
                // the finished scale rather than mid-animation.
                TVScreen.rectTransform.DOComplete();


                switch (index)
                {
                    case 1:
                        TVScreen.rectTransform.DOScaleY(1f, .5f);
                        TVScreen.sprite = TVScreenSprite[0];
                        index++;
                        break;

                    case 2:
                        TVScreen.sprite = TVScreenSprite[1];
                        index++;
                        break;

                    case 3:
                        TVScreen.sprite = TVScreenSprite[2];
                        index++;
                        break;

                    case 4:
                        TVScreen.sprite = TVScreenSprite[3];
                        index++;
                        break;

                    // Closing the screen and setting index to 1 lets Btn_Child accept the
                    // homework; the next press takes case 1 and reopens the screen.
                    case 5:
                        TVScreen.rectTransform.DOScaleY(0f, .5f);
                        index = 1;
                        Btn_SetOperation();
                        break;
                }

                // True only right after case 4. In that state Homework takes raycasts and the cat
                // shows its moved pose; every other state reverts both.
                if (index == 5)
                {
                    Homework.raycastTarget = true;
                    CatImage[0].SetActive(false);
                    CatImage[3].SetActive(true);
                    GameDataManager.SetOperation("CatMove");
                }
                else
                {
                    Homework.raycastTarget = false;
                    CatImage[0].SetActive(true);
                    CatImage[3].SetActive(false);
                }
            }
        }

        public void Btn_SetOperation()
        {
            // Records Operation2 only when the screen is off and GetM4ZuoYeBen is already set;
            // otherwise it does nothing.
            if (index == 1 && GameDataManager.GetOperation("GetM4ZuoYeBen"))
            {
                GameDataManager.SetOperation("Operation2");
            }
        }

        public override void DoFail(string operationName)
        {
            // Base handling runs first; each branch then adds its scene animation and opens the
            // fail window 1.5 seconds later.
            base.DoFail(operationName);

            if (operationName == "被猫抓")
            {
                ManImage[2].SetActive(true);
                CatImage[0].SetActive(false);
                CatImage[2].SetActive(true);
                SoundManager.Instance.PlayEffect(SoundName.effect_猫);

                DelayStart(1.5f, () =>
                {
                    Window_Result.Fail(operationName);
                });

                AddStartCollect(1);
            }
            else if (operationName == "小孩拒绝作业")
            {
                SoundManager.Instance.PlayEffect(SoundName.effect_ChildCry);


                ChildImage[0].SetActive(false);
                ChildImage[2].SetActive(true);
                ManImage[0].SetActive(false);
                ManImage[1].SetActive(true);
                WomanImage[0].SetActive(false);
                WomanImage[1].SetActive(true);
                SoundManager.Instance.PlayEffect(SoundName.effect_WomanAngry);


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

            ChildImage[0].SetActive(false);
            ChildImage[3].SetActive(true);

            // Timeline from the call: Move slides to x -640 over one second, and the final poses
            // swap in one second after that, at 2 s. The success window opens at 4.5 s,
            // independent of the tween.
            Move.DOAnchorPos(new Vector2(-640, 0), 1f)
                 .SetEase(Ease.Linear)
                 .OnComplete(() =>
                 {
                     DelayStart(1f, () =>
                     {
                         ChildImage[3].SetActive(false);
                         ChildImage[4].SetActive(true);
                         WomanImage[0].SetActive(false);
                         WomanImage[2].SetActive(true);
                         ManImage[3].SetActive(true);
                     });
                 });


            DelayStart(4.5f, () =>
         {
             Window_Result.Succ();
         });

        }

    }
}
