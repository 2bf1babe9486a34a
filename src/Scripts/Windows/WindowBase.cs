/*
 * Base for window prefabs: WindowManager calls Init once after creating one, Open shows it on top
 * and Close only hides it, so it can be opened again.
 */
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 界面基类
    /// </summary>
    public class WindowBase : MonoBehaviour
    {
        /// <summary>
        /// 创建后调用一次
        /// </summary>
        public virtual void Init(WindowName Name)
        {
        }

        public virtual void Open()
        {
            gameObject.SetActive(true);
            // As the last sibling it draws above the other windows under the same parent.
            transform.SetAsLastSibling();   //置顶
        }

        public virtual void Close()
        {
            gameObject.SetActive(false);
        }

        public virtual void Btn_CloseWindow()
        {
            Close();
        }
    }
}
