/*
 * Each constant's value equals its identifier. An item name passed to GameDataManager.GetItemInfo
 * also serves as the sprite asset name. MissionManager.OpenBagPop uses the name to find the
 * mission child of the same name.
 */
namespace LorneRa
{
    /// <summary>
    /// 背包物品名
    /// </summary>
    public static class ItemName
    {
        public const string M4ZuoYeBen = "M4ZuoYeBen";
        public const string M12BaoDianNao = "M12BaoDianNao";
        public const string M12BaoGuangMao = "M12BaoGuangMao";
        public const string M12ChangFu = "M12ChangFu";
        public const string M12ShouTiBao = "M12ShouTiBao";
        public const string M14ShuiPiao = "M14ShuiPiao";
        public const string M18XianNuBang = "M18XianNuBang";
        public const string M22HaiBao = "M22HaiBao";
        public const string M25ShuiWan = "M25ShuiWan";
        public const string M25Wan = "M25Wan";
    }
}
