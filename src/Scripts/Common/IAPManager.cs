/*
 * Manages purchases and a small persisted key-value store. EVVANOR calls Create, which parents
 * this component under the EVVANOR object, and then Init, which loads saved settings, reads the
 * item list from the IAPConfig resource and records the install time on first run. BuyProduct
 * stores the caller's callback and ID and raises m_IsPurchasing, which AdManager.CanShowPause
 * reads; BuyResult clears the flag and reports through that callback. The static setting methods
 * share m_IAPSettingDic and need Init to have run first.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Norvario.SDK;
using UnityEngine.UI;

/// <summary>
/// 内购管理器
/// </summary>
public class IAPManager : MonoBehaviour
{
    public static IAPManager Instance { get; private set; }

    public bool m_Inited = false;

    /// <summary>
    /// Shared by the static getters and SaveIAPSetting; it is null until Init assigns it.
    /// </summary>
    private static Dictionary<string, string> m_IAPSettingDic { get; set; }

    /// <summary>
    /// True from the start of a purchase or restore until BuyResult; AdManager refuses to pause
    /// while it is set.
    /// </summary>
    internal bool m_IsPurchasing = false;

    public static void Create()
    {
        GameObject SDK_GameObject = GameObject.Find("EVVANOR");

        if (SDK_GameObject != null)
        {
            var go = new GameObject("IAPManager");
            go.transform.parent = SDK_GameObject.transform;
            Instance = go.AddComponent<IAPManager>();
        }
        else
        {
            Debug.LogWarning("====== new IAPManager error! =========");
        }
    }


    #region 必须接入方法 无选择

    // 初始化内购SDK
    public void Init()
    {
        Dictionary<string, string> dic = null;
        try
        {
            dic = JsonUtility.FromJson<Dictionary<string, string>>(FileUtils.ReadFile("IAPSetting"));
        }
        catch (Exception ex)
        {
            Debug.LogError("存档损坏！" + ex.ToString());
        }

        // Falling back to an empty dictionary means a missing or unreadable save still leaves the
        // setting methods usable.
        if (dic == null)
        {
            m_IAPSettingDic = new Dictionary<string, string>();
        }
        else
        {
            m_IAPSettingDic = dic;
        }

        // Loaded once. A missing resource only warns and leaves IAP_Config null, while a file that
        // parses to null stops Init before m_Inited is set.
        if (IAP_Config == null)
        {
            TextAsset configTxt = Resources.Load<TextAsset>("IAPConfig");
            if (configTxt == null)
            {
                Debug.LogWarning("===========没有内购配置文件!跳过内购初始化===================");
            }
            else
            {
                IAP_Config = JsonUtility.FromJson<IAPConfig>(configTxt.text);
                if (IAP_Config == null)
                {
                    Debug.LogError("=============内购配置文件错误!=================");
                    return;
                }

                Debug.Log("=============内购配置初始成功=================");
            }
        }

        HuoXingRenMgr.Instance.Init();
        m_Inited = true;

        // Recorded only when no value is stored yet, so the first run's timestamp persists across
        // later launches.
        if (string.IsNullOrEmpty(GetIAPSetttingData("InstallTime")))
        {
            long InstallTime = Tools.Timestamp();
            SaveIAPSetting("InstallTime", InstallTime.ToString());
        }
    }

    /// <summary>
    /// 购买商品 无UI
    /// </summary>
    public void BuyProduct(int ID, Action<bool, IAPResult> paySuccess)
    {
        OnPaySuccess = paySuccess;
        BuyID = ID;

        BuyProduct(ID);
    }

    private void BuyProduct(int ID)
    {
        // An unknown ID returns without effect: the flag stays clear and the stored callback is
        // never called.
        if (IAP_Config.GetIAPItemByID(ID) == null)
        {
            return;
        }

        m_IsPurchasing = true;
    }

    private void BuyResult(bool IsSucc, int ID)
    {
        m_IsPurchasing = false;
        IAPItem iapItem = IAP_Config.GetIAPItemByID(ID);
        if (OnPaySuccess != null)
        {
            // The result carries the item's ID and CN_BuyNum, whether or not the purchase
            // succeeded.
            OnPaySuccess(IsSucc, new IAPResult().Create(iapItem));
        }
        else
        {
            Debug.LogError("OnPaySuccess is  NULL");
        }
    }

    /// <summary>
    /// 内购回调函数
    /// </summary>
    public Action<bool, IAPResult> OnExtraGameData;
    public Action<bool, IAPResult> OnPaySuccess;

    #endregion


    #region 必须接入方法 Google和Apple包需要

    // 恢复购买项目
    public void RestoreTransaction()
    {
        // Raises the purchasing flag, so pausing is blocked during the restore.
        m_IsPurchasing = true;
    }

    #endregion


    #region 非必须但是也要去实现的接口

    // 获取商品价格 没有处理
    public string GetProdectPrice(int ID)
    {
        // Returns CN_Price as text, so a price of 6 becomes "6"; an unknown ID gives an empty
        // string.
        if (IAP_Config != null)
        {
            IAPItem iapItem = IAP_Config.GetIAPItemByID(ID);
            if (iapItem == null)
            {
                Debug.LogError("----------------- 获取商品价格错误!");
                return "";
            }

            return iapItem.CN_Price + "";
        }

        return string.Empty;
    }

    public string GetProdectPrice2(int ID)
    {
        IAPItem iapItem = IAP_Config.GetIAPItemByID(ID);
        if (iapItem == null)
        {
            Debug.LogError("----------------- 获取商品价格错误!");
            return string.Empty;
        }

        return string.Empty;
    }

    #endregion


    #region 本地方法

    private IAPConfig IAP_Config;
    private int BuyID;

    public int GetBuyNumByID(int ID)
    {
        // Scans the loaded items for the ID and returns its CN_BuyNum; -1 with an error log means
        // the ID is not configured.
        for (int i = 0; i < IAP_Config.iAPConfig.Length; i++)
        {
            IAPItem item = IAP_Config.iAPConfig[i];
            if (item.ID == ID)
            {
                return item.CN_BuyNum;
            }
        }

        Debug.LogError("没有对应的ID_" + ID);
        return -1;
    }


    /// <summary>
    /// 根据物品ID返回一个对象
    /// </summary>
    /// <param name="ID"></param>
    /// <returns></returns>
    public IAPItem GetIAPItemByID(int ID)
    {
        return IAP_Config.GetIAPItemByID(ID);
    }

    #endregion

    /// <summary>
    /// 从本地读取数据
    /// </summary>
    /// <param name="Key"></param>
    /// <param name="DefaultValue"></param>
    /// <returns></returns>
    public static bool GetIAPSettting(string Key, bool DefaultValue = false)
    {
        string val;
        // Only the stored text 1 counts as true, and any other stored value is false even when
        // DefaultValue is true; the default applies only when the key is missing.
        if (m_IAPSettingDic.TryGetValue(Key, out val))
        {
            if (val == "1")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        return DefaultValue;
    }

    /// <summary>
    /// 从本地读取数据
    /// </summary>
    /// <param name="Key"></param>
    /// <returns></returns>
    public static string GetIAPSetttingData(string Key)
    {
        string val;
        if (m_IAPSettingDic.TryGetValue(Key, out val))
        {
            return val;
        }

        return string.Empty;
    }

    public static void SaveIAPSetting(string Key, string Value)
    {
        // Adds or replaces the key, then rewrites the whole store to the IAPSetting file on every
        // call.
        if (m_IAPSettingDic.ContainsKey(Key))
        {
            m_IAPSettingDic[Key] = Value;
        }
        else
        {
            m_IAPSettingDic.Add(Key, Value);
        }

        string str = JsonUtility.ToJson(m_IAPSettingDic);
        FileUtils.WriteFile("IAPSetting", str);
    }
}
