/*
 * Turns a pointer click on a non-button area into a call of Invoke on m_EventTrigger. When no
 * trigger is assigned, the click does nothing.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace LorneRa
{
    /// <summary>
    /// 非按钮的点击区域（背包物品拖到这里也算点击），点击时回调
    /// </summary>
    public class OperationItem : MonoBehaviour, IPointerClickHandler
    {
        public EventTrigger m_EventTrigger;

        public void OnPointerClick(PointerEventData eventData)
        {
            if (m_EventTrigger != null)
            {
                m_EventTrigger.Invoke();
            }
        }
    }
}
