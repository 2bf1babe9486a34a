/*
 * Loads the text table for the saved language on the first use of Instance and answers lookups by
 * ID. Language 1 selects the Chinese list, 6 the Japanese list, and any other value the English
 * list. GetLanguageInfo can be called again after the language changes; it clears and refills the
 * same dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 多语言文本：Resources/Language.json，按当前语言读取；没有的 id 原样返回
    /// </summary>
    public class LanguageManager
    {
        private static LanguageManager m_Instance;

        public static LanguageManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new LanguageManager();
                    m_Instance.GetLanguageInfo();
                }
                return m_Instance;
            }
        }

        private Dictionary<string, string> m_TextDic = new Dictionary<string, string>();

        /// <summary>
        /// 读取当前语言的文本
        /// </summary>
        public void GetLanguageInfo()
        {
            // Clearing first means a reload never mixes two languages. When the file is missing
            // the dictionary stays empty, and GetText returns every ID unchanged.
            m_TextDic.Clear();

            TextAsset configTxt = Resources.Load<TextAsset>("Language");
            if (configTxt == null)
            {
                Debug.LogWarning("没有语言文件!");
                return;
            }
            LanguageTable table = JsonUtility.FromJson<LanguageTable>(configTxt.text);

            List<LanguageText> texts;
            switch (GameDataManager.Language)
            {
                case 1:
                    texts = table.Chinese;
                    break;
                case 6:
                    texts = table.Japanese;
                    break;
                default:
                    texts = table.English;
                    break;
            }

            for (int i = 0; i < texts.Count; i++)
            {
                // A later entry with the same ID overwrites an earlier one.
                m_TextDic[texts[i].ID] = texts[i].Text;
            }
        }

        public string GetText(string ID)
        {
            string text;
            // A null ID is returned as null without a lookup, because a Dictionary lookup throws
            // on a null key.
            if (ID != null && m_TextDic.TryGetValue(ID, out text))
            {
                return text;
            }
            return ID;
        }
    }

    /// <summary>
    /// The field names must match the JSON keys, since JsonUtility maps public fields by name.
    /// </summary>
    [Serializable]
    public class LanguageTable
    {
        public List<LanguageText> Chinese;
        public List<LanguageText> English;
        public List<LanguageText> Japanese;
    }

    [Serializable]
    public class LanguageText
    {
        public string ID;
        public string Text;
    }
}
