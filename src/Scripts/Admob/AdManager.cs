/*
 * Routes every ad request in the game to one of several provider managers. Readiness checks ask
 * each provider in turn, and show calls pick the first ready provider in a fixed priority order,
 * so at most one provider displays a given ad type per call. EVVANOR.Init calls Create and then
 * Init; Create needs the GameObject named EVVANOR to exist already, and all other code reaches
 * this class through the static Instance. Update runs a cooldown that gates the _WaitTime
 * interstitial methods, and CanShowPause combines ad, purchase, provider-init and network-tip
 * state.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Norvario.SDK;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

/// <summary>
/// 广告管理器
/// </summary>
public class AdManager : MonoBehaviour
{
    /// <summary>
    /// Set only by Create; it stays null if the EVVANOR object was not found, and other classes
    /// reach this manager only through it.
    /// </summary>
    public static AdManager Instance { get; private set; }

    /// <summary>
    /// Read only by CanShowPause: while this object is active in the hierarchy, pausing is refused.
    /// </summary>
    public GameObject NoNetWorkTipObj;
    public RectTransform NoNetWorkTipTran;
    public RectTransform m_NetWorkTipBgRran;

    public bool m_IsRewardRing = false;
    /// <summary>
    /// Read through Instance in CanShowPause; nothing in this class sets it, so its value is owned
    /// by callers outside this class.
    /// </summary>
    public bool m_IsInterstitial = false;

    /// <summary>
    /// Cooldown length that the countdown is refilled with each time it expires;
    /// SetInterstitialAdWaitTime overwrites it.
    /// </summary>
    public float waitTime = 5;
    private bool isBannerShow = false;
    /// <summary>
    /// Seconds left before the next gated interstitial is allowed, counted down in Update. With the
    /// default of 5 and no call to SetInterstitialAdWaitTime, the first gated interstitial is
    /// allowed after about 5 seconds.
    /// </summary>
    public float interstitialAdWaitTime = 5;
    /// <summary>
    /// True once the countdown has expired; cleared by ShowInterstitialAd_WaitTime and by Init,
    /// which lets the countdown run again.
    /// </summary>
    private bool isInterstitialWaitTimeOK = false;

    private float attackTimer = 0;


    private static Dictionary<string, string> m_AdSettingDic { get; set; }

    public static void Create()
    {
        // The EVVANOR static constructor creates this object, so the lookup succeeds once that
        // type has been touched; GameObject.Find skips inactive objects.
        GameObject SDK_GameObject = GameObject.Find("EVVANOR");
        if (SDK_GameObject != null)
        {
            var go = new GameObject("AdManager");
            // Parenting under the EVVANOR object, which is marked DontDestroyOnLoad, keeps this
            // manager alive across scene loads as well.
            go.transform.parent = SDK_GameObject.transform;
            Instance = go.AddComponent<AdManager>();
        }
        else
        {
            Debug.LogWarning("====== new AdManager error! =========");
        }
    }

    public void Init()
    {

        // Clearing the flag forces a full cooldown before the first gated interstitial, even on a
        // repeated Init.
        isInterstitialWaitTimeOK = false;

        //Admob初始化最先
        AdmobAdMgr.Instance.Init();
        //抖音广告初始化
        TTAdsMgr.Create();

        VIVOAdsMgr.Create();

        OPPOAdsMgr.Create();

        // When started from EVVANOR.Init, IAPManager.Init has already run, and it also calls
        // HuoXingRenMgr.Instance.Init.
        HuoXingRenMgr.Instance.Init();
        M4399AdsMgr.Instance.Init();
        UnityAdMgr.Create();
    }

    public void RetryInitSdk()
    {
        // Only OPPOAdsMgr is retried here; the other providers are left as they are.
        OPPOAdsMgr.RetryInitSdk();
    }

    public void SetInterstitialAdWaitTime(float t = 180)
    {
        // Sets both the running countdown and the refill value, so the new length applies at once
        // and to every later cycle.
        waitTime = interstitialAdWaitTime = t;
    }


    void Update()
    {
#region 插页广告倒计时

        // The countdown pauses while the flag is set, and a wait time of zero or less leaves it
        // idle. Example: after SetInterstitialAdWaitTime(180), roughly 180 seconds of frames drive
        // the value below zero, it is refilled to 180 and the flag turns on.
        if (interstitialAdWaitTime > 0 && !isInterstitialWaitTimeOK)
        {
            interstitialAdWaitTime -= Time.deltaTime;
            if (interstitialAdWaitTime < 0)
            {
                interstitialAdWaitTime = waitTime;
                isInterstitialWaitTimeOK = true;
            }
        }

#endregion
    }


    #region 广告显示


/// <summary>
/// 广告1是否加载
/// </summary>
/// <returns></returns>
    public bool IsBannerReady()
    {
        return false;
    }

    /// <summary>
    /// 广告2是否加载
    /// </summary>
    /// <returns></returns>
    public bool IsCubeReady()
    {
        // Unlike the show methods, this checks every provider and only reports whether any of them
        // is ready, not which one.
        bool IsReady = false;


        if (TTAdsMgr.IsCubeAdLoadReady())
        {
            IsReady = true;
        }

        if (VIVOAdsMgr.IsCubeAdLoadReady())
        {
            IsReady = true;
        }

        if (OPPOAdsMgr.IsCubeAdLoadReady())
        {
            IsReady = true;
        }

        if (M4399AdsMgr.Instance.IsCubeAdLoadReady())
        {
            IsReady = true;
        }


        return IsReady;
    }

    /// <summary>
    /// The same any-provider check as IsCubeReady, but over five interstitial providers including
    /// UnityAdMgr, and ignoring the cooldown.
    /// </summary>
    public bool IsInterAdOk()
    {
        bool IsReady = false;
        if (TTAdsMgr.IsInterstitialLoadReady())
        {
            IsReady = true;
        }

        if (VIVOAdsMgr.IsInterstitialLoadReady())
        {
            IsReady = true;
        }

        if (UnityAdMgr.IsInterstitialLoadReady())
        {
            IsReady = true;
        }

        if (OPPOAdsMgr.IsInterstitialLoadReady())
        {
            IsReady = true;
        }

        if (M4399AdsMgr.Instance.IsInterstitialLoadReady())
        {
            IsReady = true;
        }

        return IsReady;
    }

    /// <summary>
    /// Reads the cooldown flag without clearing it, so calling this does not use up the allowed
    /// slot; only ShowInterstitialAd_WaitTime does that.
    /// </summary>
    public bool IsInterAd_WaitTimeOk()
    {
        bool IsReady = false;
        if (isInterstitialWaitTimeOK)
        {
            if (TTAdsMgr.IsInterstitialLoadReady())
            {
                IsReady = true;
            }

            if (VIVOAdsMgr.IsInterstitialLoadReady())
            {
                IsReady = true;
            }

            if (UnityAdMgr.IsInterstitialLoadReady())
            {
                IsReady = true;
            }

            if (OPPOAdsMgr.IsInterstitialLoadReady())
            {
                IsReady = true;
            }

            if (M4399AdsMgr.Instance.IsInterstitialLoadReady())
            {
                IsReady = true;
            }
        }
        else
        {
            Debug.Log("=========插页剩余等待时间================ " + interstitialAdWaitTime);
        }

        return IsReady;
    }


    /// <summary>
    /// 激励广告是否加载好了
    /// </summary>
    /// <returns></returns>
    public bool IsRewardAdOk()
    {
        return true;
    }

    /// <summary>
    /// 显示广告1
    /// </summary>
    public void ShowBannerAd()
    {
        Debug.Log("-------------------------显示 底部横条广告-------------");
        // Providers are tried in the order TTAdsMgr, VIVOAdsMgr, OPPOAdsMgr, M4399AdsMgr; the
        // first ready one shows the banner, and the method returns before the flag below is set.
        if (IsBannerReady())
        {
            if (TTAdsMgr.IsBannerLoadReady())
            {
                TTAdsMgr.ShowBannerAd();
                return;
            }
            else if(VIVOAdsMgr.IsBannerLoadReady())
            {
                VIVOAdsMgr.ShowBannerAd();
                return;
            }
            else if (OPPOAdsMgr.IsBannerLoadReady())
            {
                OPPOAdsMgr.ShowBannerAd();
                return;
            }
            else if (M4399AdsMgr.Instance.IsBannerLoadReady())
            {
                M4399AdsMgr.Instance.ShowBannerAd();
                return;
            }

        }
        // Reached only when none of the providers showed a banner.
        isBannerShow = true;
    }

    /// <summary>
    /// 关闭广告1
    /// </summary>
    public void HideBannerAd()
    {

        Debug.Log("-------------------------隐藏 底部横条广告-------------");
        // Every provider is told to hide, because which one showed the banner is not recorded.
        isBannerShow = false;
        TTAdsMgr.HideBannerAd();
        VIVOAdsMgr.HideBannerAd();
        OPPOAdsMgr.HideBannerAd();
        M4399AdsMgr.Instance.HideBannerAd();
    }

    /// <summary>
    /// 显示广告2 方形
    /// </summary>
    public void ShowCubeAd()
    {
         Debug.Log("-------------------------显示 中间方形广告-------------");
        // Same priority as the banner: TTAdsMgr, then VIVOAdsMgr, OPPOAdsMgr and M4399AdsMgr; when
        // none is ready, nothing is shown.
        if (IsCubeReady())
        {
            if (TTAdsMgr.IsCubeAdLoadReady())
            {
                TTAdsMgr.ShowCubeAd();
            }
            else if (VIVOAdsMgr.IsCubeAdLoadReady())
            {
                VIVOAdsMgr.ShowCubeAd();
            }
            else if (OPPOAdsMgr.IsCubeAdLoadReady())
            {
                OPPOAdsMgr.ShowCubeAd();
            }
            else if (M4399AdsMgr.Instance.IsCubeAdLoadReady())
            {
                M4399AdsMgr.Instance.ShowCubeAd();
            }
        }
    }


    /// <summary>
    /// 关闭广告2
    /// </summary>
    public void HideCubeAd()
    {
        Debug.Log("-------------------------隐藏 中间方形广告-------------");
        TTAdsMgr.HideCubeAd();
        VIVOAdsMgr.HideCubeAd();
        OPPOAdsMgr.HideCubeAd();
        M4399AdsMgr.Instance.HideCubeAd();

    }

    /// <summary>
    /// 等待时间到后显示插页广告，优先抖音
    /// </summary>
    public void ShowInterstitialAd_WaitTime()
    {
        if (isInterstitialWaitTimeOK)
        {
            // The flag is cleared before the show attempt, so the cooldown restarts even when no
            // provider turns out to be ready.
            isInterstitialWaitTimeOK = false;
            ShowInterstitialAd();
        }
        else
        {
            Debug.Log("=========插页剩余等待时间================" + interstitialAdWaitTime);
        }
    }

    /// <summary>
    /// 显示插页广告，优先抖音
    /// </summary>
    public void ShowInterstitialAd()
    {
        // Interstitial priority is TTAdsMgr, VIVOAdsMgr, UnityAdMgr, OPPOAdsMgr, M4399AdsMgr; this
        // path ignores the cooldown entirely.
        if (TTAdsMgr.IsInterstitialLoadReady())
        {
            TTAdsMgr.ShowIntertertalAd();
        }
        else if (VIVOAdsMgr.IsInterstitialLoadReady())
        {
            VIVOAdsMgr.ShowIntertertalAd();
        }
        else if (UnityAdMgr.IsInterstitialLoadReady())
        {
            UnityAdMgr.ShowInterstitialAd();
        }
        else if (OPPOAdsMgr.IsInterstitialLoadReady())
        {
            OPPOAdsMgr.ShowIntertertalAd();
        }
        else if (M4399AdsMgr.Instance.IsInterstitialLoadReady())
        {
            M4399AdsMgr.Instance.ShowIntertertalAd();
        }

    }

    public void ShowRewardAd(Action<bool> action)
    {
        // The callback is invoked with true at once, on the caller's stack, without asking any
        // provider.
        action(true);
    }

    public void ShowRewardAd2()
    {
        // Reward priority differs from interstitials: OPPOAdsMgr comes before UnityAdMgr. A null
        // callback is passed, so the caller gets no reward result back.
        if (TTAdsMgr.IsRewardAdLoadReady())
        {
            TTAdsMgr.ShowRewardAd(null);
        }
        else if (VIVOAdsMgr.IsRewardAdLoadReady())
        {
            VIVOAdsMgr.ShowRewardAd(null);
        }
        else if (OPPOAdsMgr.IsRewardAdLoadReady())
        {
            OPPOAdsMgr.ShowRewardAd(null);
        }
        else if (UnityAdMgr.IsRewardAdLoadReady())
        {
            UnityAdMgr.ShowRewardAd(null);
        }
        else if (M4399AdsMgr.Instance.IsRewardAdLoadReady())
        {
            M4399AdsMgr.Instance.ShowRewardAd(null);
        }
    }

    public void ShowFullScreenVideoAd()
    {
        // Full-screen video and the express feed are served only through TTAdsMgr.
        if (IsFullScreenVideoAdReady())
        {
            TTAdsMgr.ShowFullScreenVideoAd();
        }
    }

    public bool IsFullScreenVideoAdReady()
    {
        bool IsReady = false;
        if (TTAdsMgr.IsFullScreenVideoAdReady())
        {
            IsReady = true;
        }

        return IsReady;
    }

    public void ShowExpressFeedAd()
    {
        if (IsExpressFeedReady())
        {
            TTAdsMgr.ShowExpressFeedAd();
        }
    }

    public void HideExpressFeedAd()
    {
        TTAdsMgr.HideExpressFeedAd();
    }

    public bool IsExpressFeedReady()
    {
        bool IsReady = false;
        if (TTAdsMgr.IsExpressFeedReady())
        {
            IsReady = true;
        }

        return IsReady;
    }

    public bool CanShowPause()
    {
        // Starts permissive, and any one blocking condition turns it off: a purchase in progress,
        // an interstitial flagged as showing, TTAdsMgr not yet initialized, or the no-network tip
        // visible. IAPManager.Instance and TTAdsMgr.Instance must both exist.
        bool CanShow = true;

        if (IAPManager.Instance.m_IsPurchasing)
        {
            CanShow = false;
        }

        if (Instance.m_IsInterstitial)
        {
            CanShow = false;
        }

        if (!TTAdsMgr.Instance.IsInitOk)
        {
            CanShow = false;
        }

        if (NoNetWorkTipObj != null && NoNetWorkTipObj.activeInHierarchy)
        {
            CanShow = false;
        }

        return CanShow;
    }

    #endregion


    public void ExitGame()
    {
        // Only OPPOAdsMgr and VIVOAdsMgr get the exit notice; EVVANOR calls this when Escape is
        // released.
        OPPOAdsMgr.OnExit();
        VIVOAdsMgr.OnExit();
    }
}
