using System;

namespace LorneRa
{
    /// <summary>
    /// 提示信息（Resources/Tips.json 中的一条）
    /// </summary>
    [Serializable]
    public class TipsInfo
    {
        public string ID;
        /// <summary>
        /// 关卡ID（MissionName + 1）
        /// </summary>
        public int MissionID;
        /// <summary>
        /// 达成条件：操作名，逗号分隔
        /// </summary>
        public string Condition;
        /// <summary>
        /// 提示文字ID
        /// </summary>
        public string TipLanguage;
        /// <summary>
        /// 提示图片名
        /// </summary>
        public string PicName;
    }
}
