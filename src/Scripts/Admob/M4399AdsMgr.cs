/*
 * Creates its singleton lazily on a new GameObject that survives scene loads. Apart from this
 * Instance it adds nothing to AdsMgrBase.
 */
using UnityEngine;

/// <summary>
/// 4399广告：此版本没有4399 SDK，沿用AdsMgrBase（广告都未加载）
/// </summary>
public class M4399AdsMgr : AdsMgrBase
{
    private static M4399AdsMgr m_Instance;
    public static M4399AdsMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                var go = new GameObject("M4399AdsMgr");
                m_Instance = go.AddComponent<M4399AdsMgr>();
                DontDestroyOnLoad(go);
            }
            return m_Instance;
        }
    }
}
