/*
 * Cycles an Image through m_Sprites, one frame per m_FrameTime seconds of scaled time, after Play
 * starts it at frame 0. With the InVisable end type the animation repeats until Stop hides the
 * image: it restarts from 0, or bounces back and forth for PingPong. With any other end type it
 * plays once, and PlayEnd then disables or destroys the image's object as chosen. m_Sprites must
 * hold at least one sprite, since Play shows the first.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    /// <summary>
    /// 序列帧动画：按间隔轮换 Image 的图片
    /// </summary>
    public class PlayFrameBySprites : MonoBehaviour
    {
        public Image m_Image;
        public Sprite[] m_Sprites;
        public float m_FrameTime = 0.1f;
        public PlayFrameType m_PlayType = PlayFrameType.Forward;
        public PlayFrameEndType m_EndType = PlayFrameEndType.InVisable;

        private bool m_IsPlaying;
        private float m_Time;
        private int m_Index;
        private int m_Step = 1;

        public void Play()
        {
            m_IsPlaying = true;
            m_Time = 0f;
            m_Index = 0;
            m_Step = 1;
            m_Image.enabled = true;
            m_Image.sprite = m_Sprites[0];
        }

        public void Stop()
        {
            m_IsPlaying = false;
            if (m_EndType == PlayFrameEndType.InVisable)
            {
                m_Image.enabled = false;
            }
        }

        void Update()
        {
            if (!m_IsPlaying)
            {
                return;
            }

            m_Time += Time.deltaTime;
            if (m_Time < m_FrameTime)
            {
                return;
            }
            // Subtracting instead of zeroing keeps the leftover time. With 0.1 s frames and a 0.25
            // s update, one frame advances and 0.15 s carries over, so the next update advances
            // again.
            m_Time -= m_FrameTime;

            m_Index += m_Step;
            if (m_Index < 0 || m_Index >= m_Sprites.Length)
            {
                //只播一次的，播完按结束类型处理
                if (m_EndType != PlayFrameEndType.InVisable)
                {
                    PlayEnd();
                    return;
                }

                if (m_PlayType == PlayFrameType.PingPong)
                {
                    m_Step = -m_Step;
                    // Bounce trace with 4 sprites: the index reaches 4, the step becomes -1 and
                    // the index becomes 4 - 2 = 2, so frame 3 is not shown twice. At the low end,
                    // -1 turns into 1. The clamp keeps a single sprite at index 0.
                    m_Index = Mathf.Clamp(m_Index + 2 * m_Step, 0, m_Sprites.Length - 1);
                }
                else
                {
                    m_Index = 0;
                }
            }

            m_Image.sprite = m_Sprites[m_Index];
        }

        private void PlayEnd()
        {
            m_IsPlaying = false;
            switch (m_EndType)
            {
                case PlayFrameEndType.Disable:
                    m_Image.gameObject.SetActive(false);
                    break;
                case PlayFrameEndType.Destroy:
                    Destroy(m_Image.gameObject);
                    break;
            }
        }
    }
}
