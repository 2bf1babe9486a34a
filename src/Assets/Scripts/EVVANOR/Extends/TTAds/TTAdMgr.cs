/*
 * Persistent singleton facade over the TT ad network. Create builds a GameObject named "TTAdsMgr",
 * loads the channel's config and keeps a TTAD_Android in the static m_TTAd. The static show, hide
 * and readiness methods forward to it and do nothing, or return false, while it is null. Private
 * string-taking callbacks set IsInitOk or invoke the stored reward and interstitial-close
 * delegates.
 */
using UnityEngine;
using System;
using Norvario.SDK;

public class TTAdsMgr : MonoBehaviour
{
    public static TTAdsMgr Instance;
    /// <summary>
    /// Static and overwritten on every ShowRewardAd call, so only the most recent caller's callback
    /// fires.
    /// </summary>
    public static Action<bool> OnAdRewarded;
    /// <summary>
    /// Instance field, unlike OnAdRewarded, so it is set through Instance.
    /// </summary>
    public System.Action OnInterestitialClose;
    public bool IsInitOk = false;

    static IAdInterface m_TTAd;
    public static void Create()
    {
        GameObject mgrGb = new GameObject("TTAdsMgr");
        Instance = mgrGb.AddComponent<TTAdsMgr>();
        // Keeps the object, and so its callbacks, alive across scene loads.
        GameObject.DontDestroyOnLoad(mgrGb);
        Init();
    }

    static void Init()
    {
        string platform = Tools.GetPlatformName();
        string channerName = EVVANOR.ChannelName;
        // With platform P and channel C, the asset must be named "P_C_TTAdAsset" and be placed in
        // a Resources folder.
        string ConfigValue = platform + "_" + channerName + "_" + "TTAdAsset";
        TTAdConfig config = Resources.Load<TTAdConfig>(ConfigValue);
        if (config == null)
        {
            if (string.IsNullOrEmpty(channerName))
            {
                Debug.LogError("===当前渠道为空请检查渠道配置是否正确===");
            }
            Debug.LogError("-------->没找到广告配置文件:  "+ ConfigValue);
            // m_TTAd stays null here, so every later show call does nothing and every readiness
            // check returns false.
            return;
        }
        // The Android wrapper is used on every platform. Its native calls return early when not
        // running on Android.
        m_TTAd = new TTAD_Android().Init(config);
    }


    public static void ShowRewardAd(Action<bool> onAdRewarded)
    {
        OnAdRewarded = onAdRewarded;
        m_TTAd?.ShowRewardAd(onAdRewarded);
    }
    public static bool IsRewardAdLoadReady()
    {
        return m_TTAd != null && m_TTAd.IsRewardAdOk();
    }
    
    public static void ShowBannerAd()
    {
        m_TTAd?.ShowBannerAd();
    }

    public static void HideBannerAd()
    {
        m_TTAd?.HideBannerAd();
    }

    public static void ShowIntertertalAd()
    {
        m_TTAd?.ShowInterstitialAd();
    }

    public static void ShowIntertertalAd2()
    {
        // Makes the same call as ShowIntertertalAd.
        m_TTAd?.ShowInterstitialAd();
    }

    public static void ShowFullScreenVideoAd()
    {
        m_TTAd?.ShowFullScreenVideoAd();
    }
    public static void ShowCubeAd()
    {
        m_TTAd?.ShowCubeAd();
    }

    public static void HideCubeAd()
    {
        m_TTAd?.HideCubeAd();
    }

    #region 获取广告状态
    public static bool IsBannerLoadReady()
    {
        return m_TTAd != null && m_TTAd.IsBannerReady();
    }
    public static bool IsInterstitialLoadReady()
    {
        return m_TTAd != null && m_TTAd.IsInterAdOk();
    }

    public static bool IsFullScreenVideoAdReady()
    {
        return m_TTAd != null && m_TTAd.IsFullScreenVideoAdReady();
    }
    public static bool IsCubeAdLoadReady()
    {
        return m_TTAd != null && m_TTAd.IsCubeReady();
    }

    public static void ShowExpressFeedAd()
    {
        m_TTAd?.ShowExpressFeedAd();
    }

    public static void HideExpressFeedAd()
    {
        m_TTAd?.HideExpressFeedAd();
    }
    public static bool IsExpressFeedReady()
    {
        return m_TTAd != null && m_TTAd.IsExpressFeedReady();
    }
    #endregion



    #region 广告回调
    void InterstitialClose(string str)
    {
        if (OnInterestitialClose != null)
        {
            OnInterestitialClose();
        }
    }

    void RewardCallBack(string flag)
    {
        if (OnAdRewarded != null)
        {
            // Always reports success. The flag argument is not read.
            OnAdRewarded(true);
        }
    }

    /// <summary>
    /// 广告sdk初始化完成回调
    /// </summary>
    /// <param name="str"></param>
    void InitCallBack(string str)
    {
        // Set only here and never reset by this class.
        IsInitOk = true;
    }

    void TTCallBack(string str)
    {
        Debug.LogWarning(str);
    }
    #endregion
}
