/*
 * Static ad facade with the same method set as TTAdsMgr. In this code Create and Init do nothing,
 * the show and hide calls do nothing, ShowRewardAd only stores its callback, and every readiness
 * check returns false. The private string callbacks set IsInitOk or invoke the stored delegates
 * when they are called.
 */
using UnityEngine;
using System;

public class VIVOAdsMgr : MonoBehaviour
{
    
    private static VIVOAdsMgr m_Instance;
    /// <summary>
    /// Logs an error when no instance is set, but still returns null, so callers must check the
    /// result.
    /// </summary>
    public static VIVOAdsMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                Debug.LogError("VIVOAdsMgr is NULL");
            }
            return m_Instance;
        }
    }
    /// <summary>
    /// Overwritten by each ShowRewardAd call and invoked with true by RewardCallBack.
    /// </summary>
    public static Action<bool> OnAdRewarded;

    public System.Action OnInterestitialClose;

    [HideInInspector]
    public bool IsInitOk = false;

    private static AndroidJavaClass androidCall;

    public static void Create()
    {

    }

    private static void Init()
    {
        
    }
    public static void ShowRewardAd(Action<bool> onAdRewarded)
    {
        // Only records the callback. No ad is requested here.
        OnAdRewarded = onAdRewarded;

    }
    public static bool IsRewardAdLoadReady()
    {
        return false;
    }

    
    public static void ShowBannerAd()
    {
        
    }
    public static void HideBannerAd()
    {
    }
    public static void ShowIntertertalAd()
    {
        
    }
 
    public static void ShowCubeAd()
    {
    }

    public static void HideCubeAd()
    {
    }

    #region 获取广告状态

    public static bool IsBannerLoadReady()
    {
        return false;
    }
    public static bool IsInterstitialLoadReady()
    {
        return false;
    }

    public static bool IsFullScreenVideoAdReady()
    {
        return false;
    }

    public static bool IsCubeAdLoadReady()
    {
        return false;
    }
    #endregion

    public static void OnExit()
    {
    }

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
        IsInitOk = true;
    }
    #endregion
}
