using UnityEngine;
using System;
using Norvario.SDK;

public class TTAD_Android : IAdInterface
{
    private static AndroidJavaClass androidCall;

    static TTAD_Android()
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;

        AndroidJavaClassMgr.Instance.GetCurrentActivity();
        androidCall = new AndroidJavaClass("com.norvario.toutiaoad.TT_AD");
#endif
    }
    public TTAD_Android Init(TTAdConfig config)
    {
        string APP_ID = config.AdAppId.Trim();
        string BannerCodeID = config.BannerCodeID.Trim();
        string CubeCodeID = config.CubeCodeID.Trim();
        string InterteristalCodeID = config.InterteristalCodeID.Trim();
        string FullScreenVideoCodeID = config.FullScreenVideoCodeID.Trim();
        string RewardVideoCodeID = config.RewardVideoCodeID.Trim();
        string SplashCodeID = config.SplashCodeID.Trim();

        string APP_Name = config.AppName.Trim();
        string FeedCodeID = config.FeedCodeID.Trim();
        initTTArg(APP_ID, SplashCodeID, BannerCodeID, 
            CubeCodeID, InterteristalCodeID, FullScreenVideoCodeID,
            RewardVideoCodeID, FeedCodeID ,APP_Name);
        return this;
    }
    static void initTTArg(string APP_ID, string SplashCodeID, string BannerCodeID, 
        string CubeCodeID, string InterteristalCodeID, string FullScreenVideoCodeID, 
        string RewardVideoCodeID, string FeedCodeID , string APP_Name)
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;
        androidCall.CallStatic("init", APP_ID, SplashCodeID, BannerCodeID, 
            CubeCodeID, InterteristalCodeID, FullScreenVideoCodeID, 
            RewardVideoCodeID, FeedCodeID , APP_Name);
#endif
    }
    public void RetryInitSdk()
    {
        Debug.LogWarning("-----重新加载sdk 暂时不可用-----");
    }
    public bool IsBannerReady()
    {
        var bReady = false;
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return bReady;
        bReady = androidCall.CallStatic<bool>("IsBannerLoadReady");
#endif
        return bReady;
    }

    public void ShowBannerAd()
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;
        androidCall.CallStatic("showBannerAd");
#endif
    }

    public void HideBannerAd()
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;
        androidCall.CallStatic("hideBannerAd");
#endif
    }
    public bool IsCubeReady()
    {
        var bReady = false;
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return bReady;
        bReady = androidCall.CallStatic<bool>("IsCubeAdLoadReady");
#endif
        return bReady;
    }
    public void ShowCubeAd()
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;
        androidCall.CallStatic("showCubeAd");
#endif
    }
    
    public void HideCubeAd()
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;
        androidCall.CallStatic("hideCubeAd");
#endif
    }


    public bool IsInterAdOk()
    {
        var bReady = false;
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return bReady;
        bReady = androidCall.CallStatic<bool>("IsInterstitialLoadReady");
#endif
        return bReady;
    }
    public bool IsInterAd_WaitTimeOk()
    {
        return true;
    }

    public void ShowInterstitialAd_WaitTime()
    {
        ShowInterstitialAd();
    }
    
    public void ShowInterstitialAd()
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;
        androidCall.CallStatic("showInterteristalAd");
#endif
    }




    public bool IsRewardAdOk()
    {
        var bReady = false;
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return bReady;
        bReady = androidCall.CallStatic<bool>("IsRewardAdReady");
#endif
        return bReady;
    }
    public void ShowRewardAd(Action<bool> action)
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;

        AndroidJavaClassMgr.Instance.GetCurrentActivity();
        androidCall.CallStatic("showRewardAd");
#endif
    }

    public void ShowRewardAd2()
    {
        ShowRewardAd(null);
    }
    public bool IsFullScreenVideoAdReady()
    {
        var bReady = false;
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return bReady;
        bReady = androidCall.CallStatic<bool>("IsFullScreenVideoAdReady");
#endif
        return bReady;
    }
    public void ShowFullScreenVideoAd()
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;
        androidCall.CallStatic("showFullScreenVideoAd");
#endif
    }



    public void ShowExpressFeedAd()
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;
        androidCall.CallStatic("showExpressFeedAd");
#endif
    }
    public void HideExpressFeedAd()
    {
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return;
        androidCall.CallStatic("hideExpressFeedAd");
#endif
    }
    public bool IsExpressFeedReady()
    {
        var bReady = false;
#if UNITY_ANDROID
        if (Application.platform != RuntimePlatform.Android)
            return bReady;
        bReady = androidCall.CallStatic<bool>("isExpressFeedReady");
#endif
        return bReady;
    }
}
