/*
 * A singleton is created on the first access to Instance. Its Init only writes a log line saying
 * initialization was skipped.
 */
using UnityEngine;

/// <summary>
/// 火星人渠道SDK：此版本没有该SDK，初始化只打日志
/// </summary>
public class HuoXingRenMgr
{
    private static HuoXingRenMgr m_Instance;
    public static HuoXingRenMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new HuoXingRenMgr();
            }
            return m_Instance;
        }
    }

    public void Init()
    {
        Debug.Log("HuoXingRen SDK 不存在, 跳过初始化");
    }
}
