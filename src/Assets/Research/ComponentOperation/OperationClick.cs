/*
 * A click applies the base CompleteTween at once, with no animation and no item changes. When an
 * item is required and not selected, the click may instead show m_CantDoTopText and briefly reveal
 * m_showHideImage.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace LorneRa {
    [System.Serializable]
    public class TransformRotate {
        public Image m_RotateImages;
        public Vector3 m_Rotate;
    }
    public class OperationClick : OperationBase, IPointerClickHandler {
        public string m_CantDoTopText;
        public string m_SelectItemTipName;
        public Image m_showHideImage;
        public void OnPointerClick(PointerEventData eventData) {
            if (!string.IsNullOrEmpty(m_NeedSelectItemName)) {
               // 判断是否需要使用物品
                Window_Bag bag = WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag);
                // With the right item selected, the operation completes. The selection is not
                // cleared here.
                if (bag.IsSelect(m_NeedSelectItemName)) {
                    CompleteTween();
                } else {
                    // When m_SelectItemTipName is set, the text appears only if that other item is
                    // selected. Otherwise it appears on any mismatch.
                    if (!string.IsNullOrEmpty(m_SelectItemTipName)) {
                        if (bag.IsSelect(m_SelectItemTipName)) {
                            if (!string.IsNullOrEmpty(m_CantDoTopText)) {
                                UIRoot.Instance.ShowTop(m_CantDoTopText);
                            }
                        }
                    } else {
                        if (!string.IsNullOrEmpty(m_CantDoTopText)) {
                            UIRoot.Instance.ShowTop(m_CantDoTopText);
                        }
                    }
                    if (m_showHideImage != null) {
                        m_showHideImage.Visiable();
                        // The hint image is shown now and hidden again through DelayCallAction
                        // after a delay of 4. A new click starts another delay.
                        DelayCallAction.Instance.DelayStart(4, () => {
                            m_showHideImage.InVisiable();
                        });
                    }
                }
            } else {
                CompleteTween();
            }
        }
    }
}
