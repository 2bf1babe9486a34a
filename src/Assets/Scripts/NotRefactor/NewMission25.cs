/*
 * Runs a mission that is won by using the M25DiZi item on the jar, which sends a snake along the
 * Snake waypoints while the woman flees. Using M25TangGuan on the child or M25QiuGun on the jar
 * fails through DoFail. The cabinet and TV buttons only change images. Btn_Clock cycles an open
 * state kept in the index field, and while the clock is open the M25NiaoBuOu item runs a short
 * two-step clock animation. Start fills the Snake path before any success can read it.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class NewMission25 : MissionBase
    {
        public Image[] ManImage;
        public Image[] WomanImage;
        public Image[] ChildImage;
        public Image[] Cabinect;
        public Image[] ClockImage;
        public Image[] JarImage;
        public Image ScreenImage;

        /// <summary>
        /// Clock state for Btn_Clock: 0 while ClockImage[0] is hidden and 1 after it is shown.
        /// Inside Btn_Cabinet, the parameter of the same name hides this field.
        /// </summary>
        private int index;
        private void Start()
        {
            // Local-space waypoints for the DOLocalPath tween in SuccAnim. The four-slot array
            // already exists from its field initializer when Start writes into it.
            Snake[0] = new Vector3(-5f, 12f);
            Snake[1] = new Vector3(5, 19);
            Snake[2] = new Vector3(-12, 33);
            Snake[3] = new Vector3(-5, 50);
        }
        public void Btn_Cabinet(int index)
        {
            // Each case k swaps the pair Cabinect[2k] and Cabinect[2k+1]: if the first is showing,
            // it is hidden and the second is shown, and otherwise the reverse. Indices outside 0
            // to 2 do nothing.
            switch (index)
            {
                case 0:
                    if (Cabinect[0].isActiveAndEnabled)
                    {
                        Cabinect[0].SetActive(false);
                        Cabinect[1].SetActive(true);
                    }
                    else
                    {
                        Cabinect[0].SetActive(true);
                        Cabinect[1].SetActive(false);
                    }
                    break;
                case 1:
                    if (Cabinect[2].isActiveAndEnabled)
                    {
                        Cabinect[2].SetActive(false);
                        Cabinect[3].SetActive(true);
                    }
                    else
                    {
                        Cabinect[2].SetActive(true);
                        Cabinect[3].SetActive(false);
                    }
                    break;
                case 2:
                    if (Cabinect[4].isActiveAndEnabled)
                    {
                        Cabinect[4].SetActive(false);
                        Cabinect[5].SetActive(true);
                    }
                    else
                    {
                        Cabinect[4].SetActive(true);
                        Cabinect[5].SetActive(false);
                    }
                    break;
            }
        }

        public void Btn_TV()
        {
            if(Bag.IsSelect("M2YaoKongQi"))
            {
                Bag.UseItem();
                ChildImage[0].SetActive(false);
                ChildImage[1].SetActive(true);
                // Scales the screen image's Y to 1 over 0.5 seconds.
                ScreenImage.rectTransform.DOScaleY(1f,.5f).SetEase(Ease.Linear);
            }
        }

        public void Btn_Child()
        {
            if(Bag.IsSelect("M25TangGuan"))
            {
                Bag.UseItem();
                DoFail("喂小孩吃糖");
            }
        }

        public void Btn_Jar()
        {
            // M25QiuGun is tested first, and M25DiZi is checked only when it is not selected. Any
            // other selection does nothing.
            if(Bag.IsSelect("M25QiuGun"))
            {
                Bag.UseItem();
                DoFail("男主被蛇咬");
            }
            else if(Bag.IsSelect("M25DiZi"))
            {
                Bag.UseItem();
                Succ();
            }
        }

        Vector3[] Snake = new Vector3[4];
        public void Btn_Clock()
        {
            // Example: the first tap shows ClockImage[0] and sets index to 1. A second tap without
            // the item hides it and resets index to 0. With the item selected while index is 1,
            // the animation runs and index stays 1.
            if(index==0)
            {
                ClockImage[0].SetActive(true);
                index = 1;
            }
            else if(Bag.IsSelect("M25NiaoBuOu"))
            {
                Bag.UseItem();
                // ScreenTouch(true) here is paired with ScreenTouch(false) in the 2-second
                // callback, around the whole animation.
                ScreenTouch(true);
                ClockImage[1].SetActive(true);
                DelayStart(1f,()=>
                {
                    ClockImage[0].SetActive(false);
                });
                // Final clock state after the item: images 0 and 3 are shown and images 1, 2 and 4
                // are hidden, so ClockImage needs five entries.
                DelayStart(2f,()=>
                {
                    ClockImage[0].SetActive(true);
                    ClockImage[1].SetActive(false);
                    ClockImage[2].SetActive(false);
                    ClockImage[3].SetActive(true);
                    ClockImage[4].SetActive(false);
                    ScreenTouch(false);
                });
            }
            else
            {
                ClockImage[0].SetActive(false);
                index = 0;
            }
        }

        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            if (operationName == "喂小孩吃糖")
            {
                WomanImage[1].SetActive(true);
                ManImage[0].SetActive(true);
                ChildImage[0].SetActive(false);
                ChildImage[2].SetActive(true);
                Fail(1.5f, operationName);
                AddStartCollect(1);
            }
            else if(operationName== "男主被蛇咬")
            {
                ManImage[1].SetActive(true);
                // Snake sequence: at 0.3 the jar swaps images, JarImage[2] rises to anchored y 130
                // in 0.2 and the sound plays. At 0.5 the snake is hidden and ManImage[1] gives way
                // to ManImage[2].
                DelayStart(0.3f, () =>
                {
                    JarImage[0].SetActive(false);
                    JarImage[1].SetActive(true);
                    JarImage[2].SetActive(true);
                    JarImage[2].rectTransform.DOAnchorPosY(130, 0.2f).SetEase(Ease.Linear);
                    SoundManager.Instance.PlayEffect(SoundName.effect_蛇);
                });
                DelayStart(0.5f,()=>
                {
                    JarImage[2].SetActive(false);
                    ManImage[1].SetActive(false);
                    ManImage[2].SetActive(true);
                });
                Fail(2f, operationName);
                AddStartCollect(2);
            }
        }

        public override void Succ()
        {
            base.Succ();
            StartCoroutine("SuccAnim");
        }

        /// <summary>
        /// Timeline: JarImage[3] follows Snake for 1 second. At 0.5 the woman switches to image 2,
        /// and at 1.0 she switches to image 3 and slides to anchored x 600 over 0.8. The result
        /// window shows success at 3.0.
        /// </summary>
        IEnumerator SuccAnim()
        {
            JarImage[3].SetActive(true);
            JarImage[4].SetActive(true);
            JarImage[3].rectTransform.DOLocalPath(Snake, 1f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(0.5f);
            WomanImage[0].SetActive(false);
            WomanImage[2].SetActive(true);
            yield return new WaitForSeconds(0.5f);
            WomanImage[2].SetActive(false);
            WomanImage[3].SetActive(true);
            WomanImage[3].rectTransform.DOAnchorPosX(600, 0.8f).SetEase(Ease.Linear);
            yield return new WaitForSeconds(2f);
            Window_Result.Succ();
        }
    }
}
