/*
 * A lazily built singleton. On first use it loads the tip table from the Tips text asset and the
 * unlocked tip IDs from the GameTips save, then answers per-mission queries against both lists.
 * Tips are tied to missions by MissionID, and unlocked IDs are matched back to the table by ID.
 * Each unlock appends one ID and serializes the whole list again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 提示管理：提示表来自 Resources/Tips.json，已解锁的提示存为文件 "GameTips"
    /// </summary>
    public class TipManager
    {
        /// <summary>
        /// The wrapper is needed because JsonUtility reads only an object at the top level, so the
        /// JSON keeps the tips in a Tips array field.
        /// </summary>
        [Serializable]
        private class TipsTable
        {
            public List<TipsInfo> Tips = new List<TipsInfo>();
        }

        private static TipManager m_Instance;
        public static TipManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new TipManager();
                }
                return m_Instance;
            }
        }

        private List<TipsInfo> m_Tips = new List<TipsInfo>();
        /// <summary>
        /// Holds IDs in the order they were unlocked, and AddUnLockTip keeps duplicates out.
        /// </summary>
        private List<string> m_UnLockTips = new List<string>();

        private TipManager()
        {
            TextAsset tipsTxt = Resources.Load<TextAsset>("Tips");
            if (tipsTxt != null)
            {
                m_Tips = JsonUtility.FromJson<TipsTable>(tipsTxt.text).Tips;
            }
            else
            {
                Debug.LogWarning("没有提示配置文件!");
            }

            // A null or empty result keeps the empty list, so no tip starts unlocked.
            string unLockTxt = FileUtils.ReadFile("GameTips");
            if (!string.IsNullOrEmpty(unLockTxt))
            {
                m_UnLockTips = JsonUtility.FromJson<Serialization<string>>(unLockTxt).ToList();
            }
        }

        /// <summary>
        /// 解锁提示并存档
        /// </summary>
        public static void AddUnLockTip(string id)
        {
            // An ID that is already unlocked returns before anything is saved, so repeated calls
            // write nothing.
            if (Instance.IsUnLock(id))
            {
                return;
            }
            Instance.m_UnLockTips.Add(id);
            FileUtils.WriteFile("GameTips", JsonUtility.ToJson(new Serialization<string>(Instance.m_UnLockTips)));
        }

        public bool IsUnLock(string id)
        {
            return m_UnLockTips.Contains(id);
        }

        /// <summary>
        /// 关卡的所有提示（按表中顺序）
        /// </summary>
        public List<TipsInfo> GetNowMissionAllTipsInfo(int missionId)
        {
            // FindAll keeps table order, and a mission with no tips gives an empty list rather
            // than null.
            return m_Tips.FindAll(t => t.MissionID == missionId);
        }

        /// <summary>
        /// 关卡已解锁的提示ID（新列表，调用方可修改）
        /// </summary>
        public List<string> GetMissionAreadyBuyTips(int missionId)
        {
            List<string> ids = new List<string>();
            // The result follows unlock order, not table order, and skips unlocked IDs missing
            // from the table. For example, unlocked [b, x, a] with b and a in mission 2 and x
            // absent gives [b, a].
            for (int i = 0; i < m_UnLockTips.Count; i++)
            {
                TipsInfo t = GetTipInfoByID(m_UnLockTips[i]);
                if (t != null && t.MissionID == missionId)
                {
                    ids.Add(t.ID);
                }
            }
            return ids;
        }

        public TipsInfo GetTipInfoByID(string id)
        {
            // Gives the first match in table order, or null when no tip has that ID.
            return m_Tips.Find(t => t.ID == id);
        }
    }
}
