/*
 * A click checks the required bag item and then gives items through PopAddItem and removes items.
 * It records m_OperationName, clears the selection if IsUnSelect is set, and applies CompleteTween
 * at once.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine;
namespace LorneRa {
    public class OperationGet : OperationBase, IPointerClickHandler {
        /// <summary>
        /// This field is private and only ever true, so PopAddItem is always asked to show its
        /// popup.
        /// </summary>
        private bool IsShowPop = true;
        public bool IsUnSelect = true;

        public virtual void OnPointerClick(PointerEventData eventData) {
            Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);
            // 判断是否需要使用物品
            if (!string.IsNullOrEmpty(m_NeedSelectItemName)) {
                if (!bag.IsSelect(m_NeedSelectItemName)) {
                    if (!string.IsNullOrEmpty(m_FailedTopTextId)) {
                        UIRoot.Instance.ShowTop(m_FailedTopTextId);
                    }
                    return;
                }
            }

            for (int i = 0; i < m_GetItemNames.Length; i++) {
                bag.PopAddItem(GameDataManager.GetItemInfo(m_GetItemNames[i]), IsShowPop);
            }
            for (int i = 0; i < m_DeleteItemNames.Length; i++) {
                bag.DeleteItem(m_DeleteItemNames[i]);
            }
            GameDataManager.SetOperation(m_OperationName);
            // When this is false, the item stays selected for later operations.
            if (IsUnSelect) {
                bag.UnSelect();
            }
            CompleteTween();
        }
    }
}
