/*
 * One slot in the bag grid. Refresh shows an item's sprite and reveals the slot, and Clear drops
 * the item and hides the slot. A click hands the slot to the Window_Bag given in Init, and Select
 * and UnSelect only change the icon's scale.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LorneRa
{
    /// <summary>
    /// 背包中的一格物品，点击选中
    /// </summary>
    public class BagItem : MonoBehaviour
    {
        public ItemInfo m_Info;
        public Image m_Icon;
        public Image m_Trigger;         //点击区域
        public RectTransform m_IconTrans;

        private Window_Bag m_Bag;

        /// <summary>
        /// Must run before any click, or Btn_Select has no bag to call.
        /// </summary>
        public void Init(Window_Bag bag)
        {
            m_Bag = bag;
        }

        public void Refresh(ItemInfo info)
        {
            m_Info = info;
            m_Icon.sprite = info.m_Sprite;
            m_Icon.enabled = m_Trigger.enabled = true;
            gameObject.SetActive(true);
        }

        public void Select()
        {
            m_IconTrans.localScale = new Vector3(1.2f, 1.2f, 1f);
        }

        public void UnSelect()
        {
            m_IconTrans.localScale = Vector3.one;
        }

        public void Clear()
        {
            // Resetting the scale first keeps a refilled slot from keeping the enlarged, selected
            // look.
            UnSelect();
            m_Info = null;
            gameObject.SetActive(false);
        }

        public void Btn_Select()
        {
            m_Bag.SelectItem(this);
        }
    }
}
