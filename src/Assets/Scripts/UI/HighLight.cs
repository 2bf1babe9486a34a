using System;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    /// <summary>
    /// 新手引导遮罩
    /// </summary>
    public class HighLight : MonoBehaviour
    {
        public Image m_GuideBg;         //引导框
        public Text m_GuideText;        //引导文字
        public GameObject m_LightBtn;   //点击继续
        public Canvas m_LightBtnCanvas;
        public GameObject[] m_Arrow;

        /// <summary>
        /// Holds state for a single raised object. A second AddCanvas without RemoveCanvas
        /// overwrites the saved sorting values.
        /// </summary>
        private Action m_CallBack;
        private Canvas m_AddCanvas;
        private bool m_HadCanvas;       //物体原有的 Canvas: 移除时只复原排序
        private bool m_OldOverrideSorting;
        private int m_OldSortingOrder;

        public void ShowHighLight()
        {
            gameObject.SetActive(true);
        }

        public void HideHighLight()
        {
            gameObject.SetActive(false);
        }

        public void SetLightGuide(Vector2 Pos, string Text)
        {
            m_GuideBg.rectTransform.anchoredPosition = Pos;
            m_GuideText.text = Text;
        }

        /// <summary>
        /// 点击 m_LightBtn 时回调一次
        /// </summary>
        public void HighLightCall(Action CallBack)
        {
            m_CallBack = CallBack;
        }

        public void Btn_LightBtn()
        {
            // Cleared before the call, so each registration fires once and the callback can
            // register a new one through HighLightCall.
            Action callBack = m_CallBack;
            m_CallBack = null;
            if (callBack != null)
            {
                callBack();
            }
        }

        /// <summary>
        /// 把物体提到遮罩上层
        /// </summary>
        public void AddCanvas(GameObject Go, int SortingOrder)
        {
            m_AddCanvas = Go.GetComponent<Canvas>();
            // Remembers whether the Canvas was already there. RemoveCanvas then either restores
            // its sorting or destroys the Canvas added here.
            m_HadCanvas = m_AddCanvas != null;
            if (m_AddCanvas == null)
            {
                m_AddCanvas = Go.AddComponent<Canvas>();
            }
            m_OldOverrideSorting = m_AddCanvas.overrideSorting;
            m_OldSortingOrder = m_AddCanvas.sortingOrder;
            // A nested Canvas applies its own sortingOrder only with overrideSorting on.
            m_AddCanvas.overrideSorting = true;
            m_AddCanvas.sortingOrder = SortingOrder;
        }

        public void RemoveCanvas()
        {
            if (m_AddCanvas != null)
            {
                if (m_HadCanvas)
                {
                    m_AddCanvas.overrideSorting = m_OldOverrideSorting;
                    m_AddCanvas.sortingOrder = m_OldSortingOrder;
                }
                else
                {
                    // Destroy takes effect at the end of the frame.
                    Destroy(m_AddCanvas);
                }
                m_AddCanvas = null;
            }
        }
    }
}
