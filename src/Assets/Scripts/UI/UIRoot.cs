/*
 * Holds the shared UI pieces and runs the timer for the top message. Awake hides the highlight,
 * the guide and the top text. ShowTop restarts a two-second countdown that Update runs on unscaled
 * time, so the message still hides while the game is paused.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    /// <summary>
    /// UI 根节点：界面、关卡、引导、飘字都在它下面
    /// </summary>
    public class UIRoot : MonoBehaviour
    {
        public static UIRoot Instance { get; private set; }

        public HighLight m_HighLight;
        public Guide m_Guide;
        public Image m_LoadingBg;
        public Text m_TopText;      //飘字

        private float m_TopTime;
        private const float TopShowTime = 2f;

        void Awake()
        {
            Instance = this;

            m_HighLight.HideHighLight();
            m_Guide.gameObject.SetActive(false);
            m_TopText.gameObject.SetActive(false);
        }

        void Update()
        {
            if (m_TopTime > 0f)
            {
                // A new ShowTop during the countdown resets m_TopTime, so the message stays two
                // seconds after the latest call.
                m_TopTime -= Time.unscaledDeltaTime;
                if (m_TopTime <= 0f)
                {
                    m_TopText.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// 顶部提示，约两秒后隐藏
        /// </summary>
        public void ShowTop(string TextId)
        {
            m_TopText.text = LanguageManager.Instance.GetText(TextId);
            m_TopText.gameObject.SetActive(true);
            m_TopTime = TopShowTime;
        }

        public void CloseLoading(bool Anim)
        {
            if (Anim)
            {
                // With animation the background fades out over half a second and is deactivated
                // when the fade completes. Without animation it is deactivated at once.
                m_LoadingBg.DOFade(0f, 0.5f).OnComplete(() =>
                {
                    m_LoadingBg.gameObject.SetActive(false);
                });
            }
            else
            {
                m_LoadingBg.gameObject.SetActive(false);
            }
        }
    }
}
