/*
 * Gives one lazily created, shared loader whose LoadAsset looks the asset up by AssetName in
 * Resources, so a name that matches no asset of type T gives null.
 */
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 资源加载：资源包不在源码中，按资源名从 Resources 读取
    /// </summary>
    public class AssetBundleManager
    {
        private static AssetBundleManager m_Instance;

        public static AssetBundleManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new AssetBundleManager();
                }
                return m_Instance;
            }
        }

        public T LoadAsset<T>(AssetBundleNames Bundle, string AssetName) where T : Object
        {
            return Resources.Load<T>(AssetName);
        }
    }
}
