/*
 * Keeps two string dictionaries, settings and collection, which Init loads once and which are
 * saved as whole files on every change. It also keeps an in-memory set of operations for the
 * current mission only. Values are stored as strings: booleans as "1" or "0" and numbers as
 * decimal text, parsed back on each read. Until Init runs both dictionaries are empty, so every
 * getter returns its default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 游戏数据：设置、收集、当前关卡的操作记录
    /// </summary>
    public static class GameDataManager
    {
        /// <summary>
        /// 渠道
        /// </summary>
        public static GamePlatform m_Platform = GamePlatform.Taptap;

        private static Dictionary<string, string> m_SettingDic = new Dictionary<string, string>();
        private static Dictionary<string, string> m_CollectDic = new Dictionary<string, string>();
        private static HashSet<string> m_Operations = new HashSet<string>();

        /// <summary>
        /// 读取存档
        /// </summary>
        public static void Init()
        {
            m_SettingDic = ReadData("Setting");
            m_CollectDic = ReadData("Collect");
        }

        private static Dictionary<string, string> ReadData(string FileName)
        {
            Dictionary<string, string> dic = null;
            string str = FileUtils.ReadFile(FileName);
            if (!string.IsNullOrEmpty(str))
            {
                try
                {
                    // A file that fails to parse is logged and treated like a missing or empty
                    // file: an empty dictionary is used. The next save then rewrites that file
                    // with only the new data.
                    dic = JsonUtility.FromJson<Serialization<string, string>>(str).ToDictionary();
                }
                catch (Exception ex)
                {
                    Debug.LogError("存档损坏！" + ex.ToString());
                }
            }
            if (dic == null)
            {
                dic = new Dictionary<string, string>();
            }
            return dic;
        }

        private static void WriteData(string FileName, Dictionary<string, string> Dic)
        {
            // The dictionary is wrapped in Serialization because JsonUtility cannot serialize a
            // Dictionary directly.
            FileUtils.WriteFile(FileName, JsonUtility.ToJson(new Serialization<string, string>(Dic)));
        }

        #region 设置

        public static void SaveSetting(string Key, string Value)
        {
            m_SettingDic[Key] = Value;
            // Each save rewrites the whole Setting file.
            WriteData("Setting", m_SettingDic);
        }

        /// <summary>
        /// "1" 为 true
        /// </summary>
        public static bool GetSetttingData(string Key, bool DefaultValue = false)
        {
            string val;
            if (m_SettingDic.TryGetValue(Key, out val))
            {
                // Any stored value other than "1", including "true", reads as false. Only a
                // missing key yields the default.
                return val == "1";
            }
            return DefaultValue;
        }

        private static string GetSettingValue(string Key, string DefaultValue)
        {
            string val;
            if (m_SettingDic.TryGetValue(Key, out val))
            {
                return val;
            }
            return DefaultValue;
        }

        /// <summary>
        /// 已解锁的最高关卡序号
        /// </summary>
        public static int Mission
        {
            // A missing key reads as 0.
            get { return int.Parse(GetSettingValue("Mission", "0")); }
            set { SaveSetting("Mission", value.ToString()); }
        }

        public static int Gold
        {
            // Nothing in this class writes Gold.
            get { return int.Parse(GetSettingValue("Gold", "0")); }
        }

        /// <summary>
        /// 1中文、2其他、6日文
        /// </summary>
        public static int Language
        {
            // The default comes from EVVANOR.Instance.GetNowLanguage only while no language has
            // been saved. Once a language is saved, the saved number wins.
            get { return int.Parse(GetSettingValue("Language", EVVANOR.Instance.GetNowLanguage().ToString())); }
            set { SaveSetting("Language", value.ToString()); }
        }

        public static bool IsOpenSound
        {
            // Sound is on by default, because a missing key returns true.
            get { return GetSetttingData("IsOpenSound", true); }
            set { SaveSetting("IsOpenSound", value ? "1" : "0"); }
        }

        /// <summary>
        /// 免广告
        /// </summary>
        public static bool IsSkipAD
        {
            get { return GetSetttingData("IsSkipAD"); }
            set { SaveSetting("IsSkipAD", value ? "1" : "0"); }
        }

        /// <summary>
        /// 白包（无广告包）
        /// </summary>
        public static bool IsWhiteBag { get; private set; }

        public static bool IsInGame { get; set; }

        /// <summary>
        /// 屏幕长宽比（竖屏：高/宽），大于等于2为长屏
        /// </summary>
        public static float ScreenAspect
        {
            // Example: 1080 wide by 2340 high gives about 2.17, which counts as a long screen. The
            // float cast matters, since integer division would give 2.
            get { return Screen.height / (float)Screen.width; }
        }

        #endregion

        #region 收集

        public static string GetCollectData(string Key, string DefaultValue)
        {
            string val;
            if (m_CollectDic.TryGetValue(Key, out val))
            {
                return val;
            }
            return DefaultValue;
        }

        public static void SaveCollectData(string Key, string Value)
        {
            m_CollectDic[Key] = Value;
            WriteData("Collect", m_CollectDic);
        }

        /// <summary>
        /// 已获得的星星总数
        /// </summary>
        public static int HaveMissionStar
        {
            get
            {
                int count = 0;
                // Sums Collect_M0 through Collect_M29, the counters that
                // MissionBase.AddStartCollect raises once per new ending. A missing counter counts
                // as 0.
                for (int i = 0; i < 30; i++)
                {
                    count += int.Parse(GetCollectData("Collect_M" + i, "0"));
                }
                return count;
            }
        }

        #endregion

        #region 操作记录（当前关卡）

        public static void SetOperation(string OperationName)
        {
            // The set ignores duplicates, so recording the same operation again changes nothing.
            m_Operations.Add(OperationName);
        }

        public static bool GetOperation(string OperationName)
        {
            return m_Operations.Contains(OperationName);
        }

        public static void ClearOperation()
        {
            m_Operations.Clear();
        }

        #endregion

        /// <summary>
        /// 暂停/恢复：mask 为时间缩放，0 暂停，1 恢复；pause 为 false 时恢复
        /// </summary>
        public static void GamePause(int mask, bool pause = true)
        {
            // With pause true, the mask becomes the time scale directly: 0 stops time, and
            // PauseMask.Window, which is 1, leaves it running. With pause false the scale always
            // returns to 1.
            Time.timeScale = pause ? mask : 1f;
        }

        /// <summary>
        /// 背包物品信息：图片与物品同名，种类都为 Normal
        /// </summary>
        public static ItemInfo GetItemInfo(string itemName)
        {
            ItemInfo info = new ItemInfo();
            info.m_ItemName = itemName;
            // Only the name and the sprite are filled in.
            info.m_Sprite = AssetBundleManager.Instance.LoadAsset<Sprite>(AssetBundleNames.shoponlinetextures, itemName);
            return info;
        }
    }
}
