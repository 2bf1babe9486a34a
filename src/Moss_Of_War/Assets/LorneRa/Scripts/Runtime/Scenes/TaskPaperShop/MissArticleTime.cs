/*
 * Runs a mission countdown shown as a filling slider. Each frame Update adds scaled frame time to
 * m_WaitTime, divides it by m_Count to get progress from 0 to 1, and eases the slider fill toward
 * that value. Once progress passes half, the shop cart icon pulses in scale, and it pulses faster
 * past 0.8. When progress reaches 1 the timer stops and, if a mission is current, sends it DoFail
 * with "RunOutOfTime". The public Time methods let callers reset, pause, resume, shorten or speed
 * up the countdown.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    public class MissArticleTime : MonoBehaviour
    {
        /// <summary>
        /// Elapsed mission time in seconds, already multiplied by RunSpeed.
        /// </summary>
        private float m_WaitTime = 0;

        public Image m_Slider;
        public RectTransform m_SliderRect;
        public RectTransform m_SliderBgRect;
        public RectTransform m_ShopCartRect;

        public System.Action CallBack;

        bool isRun = true;
        float NowTargetValue = 1;
        float speed = 0.5f;

        /// <summary>
        /// Seconds the full countdown lasts at RunSpeed 1; TimeReset replaces it.
        /// </summary>
        float m_Count = 40;
        float RunSpeed = 1;
        bool isAdd;
        /// <summary>
        /// Current cart scale, swinging between about 1 and 1.1; JumpSpeed is how much it changes
        /// per second.
        /// </summary>
        private float JumpTime = 1;
        private float JumpSpeed = 0.1f;
        private Vector3 m_JumpVector = new Vector3(1, 1, 1);


        void Start()
        {
            // Assigned here, so any handler set before Start is replaced.
            CallBack = () =>
            { 
                MissionManager.Instance.m_MissionNow.SendMessage("DoFail", "RunOutOfTime");
            };
            m_SliderRect = m_Slider.rectTransform;
        }

        void Update()
        {
            if (isRun)
            {
                m_WaitTime += Time.deltaTime *RunSpeed;

                NowTargetValue = m_WaitTime / m_Count;

                // A fixed factor of 0.5 closes half the remaining gap each frame, so the fill
                // trails the real progress by a few frames.
                m_Slider.fillAmount = Mathf.Lerp(m_Slider.fillAmount, NowTargetValue, speed);

                if (NowTargetValue >= 1)
                {
                    isRun = false;
                    NowTargetValue = 1;
                    if (MissionManager.Instance.m_MissionNow != null)
                    {
                        CallBack();
                    }
                }
                else
                {
                    // Example: with m_Count 40 at RunSpeed 1, pulsing starts after 20 seconds and
                    // speeds up after 32.
                    if (NowTargetValue >= 0.5f)
                    {
                        if (isAdd)
                        {
                            JumpTime += Time.deltaTime *JumpSpeed;
                            if (JumpTime > 1.1f)
                            {
                                isAdd = false;
                            }
                        }
                        else
                        {
                            JumpTime -= Time.deltaTime *JumpSpeed;
                            if (JumpTime < 1)
                            {
                                isAdd = true;
                            }
                        }

                        m_ShopCartRect.localScale = new Vector3(JumpTime, JumpTime, 1);


                        // Past 0.8 a 0.1 swing takes about 0.17 s, past 0.5 about 0.33 s, and at
                        // the starting 0.1 it takes 1 s.
                        if (NowTargetValue > 0.8f)
                        {
                            JumpSpeed = 0.6f;
                        }
                        else if (NowTargetValue > 0.5f)
                        {
                            JumpSpeed = 0.3f;
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Restores every value the countdown and the pulse use, so a timer that already ran out
        /// starts again from empty.
        /// </summary>
        public void TimeReset(float NewCount = 40)
        {
            m_Slider.fillAmount = 0;
            m_WaitTime = 0;
            RunSpeed = 1;
            m_Count = NewCount;
            isRun = true;
            m_ShopCartRect.localScale = Vector3.one;
            JumpTime = 1;
            JumpSpeed = 0.1f;
        }

        public void TimePause()
        {
            isRun = false;
        }

        public void TimePlay()
        {
            isRun = true;
        }

        /// <summary>
        /// Adding to elapsed time brings the deadline closer; for example TimeReduce(5) with 30 of
        /// 40 seconds left leaves 25.
        /// </summary>
        public void TimeReduce(float time=0)
        {
            m_WaitTime += time;
        }

        /// <summary>
        /// At 75 times speed the remaining time drains fast: 20 seconds left runs out in about 0.27
        /// real seconds.
        /// </summary>
        public void TimeDisappear()
        {
            RunSpeed = 75;
        }
    }
}
