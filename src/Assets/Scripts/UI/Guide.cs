/*
 * Shows a click prompt at a position and runs a callback once when it is clicked. InitClick makes
 * the click area a square whose side is twice the radius, so radius 50 gives 100 by 100.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    /// <summary>
    /// 点击引导：在指定位置提示点击，点击后回调
    /// </summary>
    public class Guide : MonoBehaviour
    {
        public RectTransform m_ClickTrans;  //点击区域
        public Text m_GuideText;

        private Action m_CallBack;

        public void InitClick(Vector2 Pos, float Radius, string GuideName, Action CallBack, int Type, string Text)
        {
            m_CallBack = CallBack;
            m_ClickTrans.anchoredPosition = Pos;
            m_ClickTrans.sizeDelta = new Vector2(Radius * 2f, Radius * 2f);
            m_GuideText.text = Text;
            gameObject.SetActive(true);
        }

        public void Btn_Click()
        {
            gameObject.SetActive(false);
            // The callback is cleared before it runs. A second click therefore calls nothing, and
            // a callback that starts a new guide through InitClick does not have its new callback
            // wiped.
            Action callBack = m_CallBack;
            m_CallBack = null;
            if (callBack != null)
            {
                callBack();
            }
        }
    }
}
