/*
 * Runs a level where the only win is using "M1JianDao" on the net line. Clicking the net line
 * without that item, or the case, plays a short animation that restores the scene the first time
 * and fails on the second. Each of those two actions has its own counter. Btn_Cabinet only toggles
 * pairs of cabinet images and affects neither counter.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 新任务2：无解DNS
/// 时间：深夜两点左右 房间
/// 场景：显示器芯片状态
/// 关卡事件：男主用笔记本继续传芯片，得把男主搞下线
/// </summary>
namespace LorneRa
{
    public class NewMission2 : MissionBase
    {
        [Header("Ref")]
        public Image[] ManImage;
        public Image[] WomanImage;

        public Image[] Cabinect;

        public Image ComputerScreen;

        public Image[] NetLine;//0正常 1路由器没网

        //操作状态
        private int clickNetLine = 0;
        /// <summary>
        /// Counts Btn_Case presses. Like clickNetLine, it is never reset in this class, so the
        /// second press always fails.
        /// </summary>
        private int click = 0;

        /// <summary>
        /// Index n toggles the pair Cabinect[2n] and Cabinect[2n+1], judged only by whether the
        /// first of the pair is active. For example, index 1 with [2] showing hides [2] and shows
        /// [3]. Indexes other than 0 to 2 do nothing.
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

        public void Btn_NetLine()
        {
            // The selected item is checked before the counter, so the winning item works even
            // after one failed-free attempt.
            if (Bag.IsSelect("M1JianDao"))
            {
                Bag.UseItem();
                Succ();
            }
            else
            {
                // The first plain click plays PullNetLine. On the second, clickNetLine becomes 2
                // and the level fails.
                clickNetLine ++;
                if (clickNetLine > 1) { DoFail("男主拔网线"); }
                else
                {
                    // The coroutine is started by its name string, so renaming the PullNetLine
                    // method would stop this call from finding it.
                    StartCoroutine("PullNetLine");
                }
            }
        }

        /// <summary>
        /// Runs for 2 s in 0.5 s steps and ends by putting NetLine and WomanImage back to their
        /// starting images, so the scene looks untouched afterwards.
        /// </summary>
        IEnumerator PullNetLine()
        {
            ScreenTouch(true);
            // DoFail later places ManImage [2] at this same point, so the failure frame lines up
            // with this one.
            ManImage[3].rectTransform.localPosition = new Vector2(-100f,-102f);//男主刀位置
            ManImage[3].SetActive(true);
            yield return new WaitForSeconds(0.5f);

            ManImage[3].SetActive(false);
            NetLine[0].SetActive(false);
            NetLine[1].SetActive(true);
            yield return new WaitForSeconds(0.5f);

            WomanImage[0].SetActive(false);
            WomanImage[2].SetActive(true);
            yield return new WaitForSeconds(0.5f);

            WomanImage[0].SetActive(true);
            WomanImage[2].SetActive(false);
            NetLine[0].SetActive(true);
            NetLine[1].SetActive(false);
            yield return new WaitForSeconds(0.5f);
            ScreenTouch(false);
        }

        public void Btn_Case()
        {
            click++;
            if (click > 1) { DoFail("男主关机箱"); }
            else
            {
                StartCoroutine("CloseComputer");
            }
        }

        /// <summary>
        /// The screen is squashed to zero height and restored, and the woman frame is swapped for
        /// 1.5 s in total before control is handed back.
        /// </summary>
        IEnumerator CloseComputer()
        {
            ScreenTouch(true);
            ManImage[0].rectTransform.localPosition = new Vector2(-33f, -102f);//男主拉闸位置
            ManImage[0].SetActive(true);
            ComputerScreen.rectTransform.DOScaleY(0, 0.5f);
            yield return new WaitForSeconds(0.5f);

            ManImage[0].SetActive(false);
            yield return new WaitForSeconds(0.3f);
            WomanImage[0].SetActive(false);
            WomanImage[1].SetActive(true);
            yield return new WaitForSeconds(0.2f);
            ComputerScreen.rectTransform.DOScaleY(1, 0.5f);
            yield return new WaitForSeconds(0.5f);

            WomanImage[0].SetActive(true);
            WomanImage[1].SetActive(false);
            ScreenTouch(false);
        }

        /// <summary>
        /// Both labels show the man and WomanImage [3], then after 0.5 s replace the man frame with
        /// ManImage [2] at a set position. The failure pops after 1.5 s with collect index 1 or 2.
        /// </summary>
        public override void DoFail(string operationName)
        {
            base.DoFail(operationName);
            if (operationName == "男主拔网线")
            {
                ManImage[3].SetActive(true);
                WomanImage[0].SetActive(false);
                WomanImage[3].SetActive(true);
                SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
                DelayStart(0.5f, () =>
                {
                    ManImage[3].SetActive(false);
                    ManImage[2].rectTransform.localPosition = new Vector2(-100f, -102f);//男主刀位置
                    ManImage[2].SetActive(true);
                });
                Fail(1.5f, operationName);
                AddStartCollect(1);
            }
            else if (operationName == "男主关机箱")
            {
                ManImage[0].SetActive(true);
                WomanImage[0].SetActive(false);
                WomanImage[3].SetActive(true);
                SoundManager.Instance.PlayEffect(SoundName.effect_Impact);
                DelayStart(0.5f, () =>
                {
                    ManImage[0].SetActive(false);
                    ManImage[2].rectTransform.localPosition = new Vector2(-35f, -102f);//男主刀位置
                    ManImage[2].SetActive(true);
                });
                Fail(1.5f, operationName);
                AddStartCollect(2);
            }
        }
        /// <summary>
        /// Unlike the other levels, success here is not passed a delay. MissSucc plays 2.8 s of
        /// frames (0.5 + 0.5 + 0.8 + 1) and then opens the result window itself.
        /// </summary>
        public override void Succ()
        {
            base.Succ();
            StartCoroutine("MissSucc");
        }

        IEnumerator MissSucc()
        {
            ManImage[1].SetActive(true);
            yield return new WaitForSeconds(0.5f);

            ManImage[1].SetActive(false);
            NetLine[0].SetActive(false);
            NetLine[1].SetActive(true);
            yield return new WaitForSeconds(0.5f);

            WomanImage[0].SetActive(false);
            WomanImage[4].SetActive(true);
            yield return new WaitForSeconds(0.8f);

            WomanImage[5].SetActive(true);
            WomanImage[4].SetActive(false);
            yield return new WaitForSeconds(1f);

            Window_Result.Succ();
        }
    }
}
