/*
 * Serializable data for one bag item: its name, icon sprite and item type.
 */
using System;
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 背包物品信息
    /// </summary>
    [Serializable]
    public class ItemInfo
    {
        public string m_ItemName;
        public Sprite m_Sprite;
        public ItemType m_ItemType;
    }
}
