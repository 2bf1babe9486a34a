/*
 * Each constant's value equals its identifier. Names are recorded through
 * MissionBase.AddTipOperation and tested through IsDo. The records last only until MissionManager
 * starts the next mission.
 */
namespace LorneRa
{
    /// <summary>
    /// 操作名（GameDataManager.SetOperation/GetOperation）
    /// </summary>
    public static class Operation
    {
        public const string CloseWiFi = "CloseWiFi";
        public const string GetM12BaoGuangMao = "GetM12BaoGuangMao";
        public const string GetM25ShuiWan = "GetM25ShuiWan";
        public const string M12Operation1 = "M12Operation1";
        public const string ManWearSuit = "ManWearSuit";
        public const string OpenFaucet = "OpenFaucet";
        public const string TakeOutGuangMao = "TakeOutGuangMao";
    }
}
