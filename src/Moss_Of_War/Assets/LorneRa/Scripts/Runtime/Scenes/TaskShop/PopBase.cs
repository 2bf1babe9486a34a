/*
 * Routes opening and closing through MissionManager so that pops stack in order. Btn_Close closes
 * the topmost pop, which is not necessarily this one. Close only hides the object, and it is the
 * method MissionManager calls.
 */
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 关卡中的弹窗，通过 MissionManager 打开、关闭
    /// </summary>
    public class PopBase : MonoBehaviour
    {
        public virtual void Btn_Open()
        {
            MissionManager.Instance.OpenPop(this);
        }

        public virtual void Btn_Close()
        {
            MissionManager.Instance.ClosePop();
        }

        public virtual void Close()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// true：屏蔽点击（动画播放中），false：恢复点击
        /// </summary>
        public void ScreenTouch(bool block)
        {
            UIRoot.Instance.m_LoadingBg.raycastTarget = block;
        }
    }
}
