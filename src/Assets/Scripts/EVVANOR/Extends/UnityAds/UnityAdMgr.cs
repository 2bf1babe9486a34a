/*
 * Persistent singleton that sets up Unity Ads from a per-channel config asset and shows
 * interstitial and rewarded ads. It listens for SDK events so that a rewarded placement's result
 * can be passed to the stored callback. The static show and ready methods query Advertisement
 * directly, so they work only after Init has called Initialize.
 */
using UnityEngine;
using System;
using UnityEngine.Advertisements;


public class UnityAdMgr : MonoBehaviour, IUnityAdsListener
{
    /// <summary>
    /// Placement used for rewarded ads. It is also the filter in OnUnityAdsDidFinish, so results
    /// from other placements never reach OnAdRewarded.
    /// </summary>
    public static readonly string UnityRewardPlaceId = "rewardedVideo";
    public static UnityAdMgr Instance;
    public static Action<bool> OnAdRewarded;

    public static void Create()
    {
        GameObject mgrGb = new GameObject("UnityAdMgr");
        Instance = mgrGb.AddComponent<UnityAdMgr>();
        GameObject.DontDestroyOnLoad(mgrGb);
        Instance.Init();
    }

    void Init()
    {
        string platform = Norvario.SDK.Tools.GetPlatformName();
        string channerName = EVVANOR.ChannelName;
        // With platform P and channel C, the asset must be named "P_C_UnityAdAsset" and be placed
        // in a Resources folder.
        string ConfigValue = platform + "_" + channerName + "_" + "UnityAdAsset";
        UnityAdsConfig config = Resources.Load<UnityAdsConfig>(ConfigValue);
        if (config == null)
        {
            if (string.IsNullOrEmpty(channerName))
            {
                Debug.LogError("===当前渠道为空请检查渠道配置是否正确===");
            }
            Debug.LogError("-------->没找到广告配置文件:  "+ ConfigValue);
            return;
        }
        var gameId = config.AdId.Trim();
        // Initializes only when the platform is supported and the trimmed id is non-empty. The
        // second argument to Initialize is testMode, which is off here.
        if (Advertisement.isSupported && !string.IsNullOrEmpty(gameId))
        {
            Advertisement.AddListener(this);
            Advertisement.Initialize(gameId, false);
            // This log means Initialize was called, not that the SDK has finished getting ready.
            Debug.Log("UnityAd 初始化成功");
        }
        else
        {
            Debug.Log("UnityAd 初始化失败");
        }
    }

    public static void ShowInterstitialAd()
    {
        // Check if UnityAds ready before calling Show method:
        if (Advertisement.IsReady())
        {
            // Calls with no placement id use the SDK's default placement.
            Advertisement.Show();
        }
    }
    public static void ShowRewardAd(Action<bool> onAdRewarded)
    {
        // The callback is stored even when no ad is ready. In that case nothing is shown and the
        // callback is not invoked now.
        OnAdRewarded = onAdRewarded;
        if (Advertisement.IsReady(UnityRewardPlaceId))
        {
            Advertisement.Show(UnityRewardPlaceId);
        }
    }
    public static bool IsRewardAdLoadReady()
    {
        if (Advertisement.IsReady(UnityRewardPlaceId))
        {
            return true;
        }
        return false;
    }
    public static bool IsInterstitialLoadReady()
    {
        if (Advertisement.IsReady())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Errors are only received; no callback is invoked.
    /// </summary>
    void IUnityAdsListener.OnUnityAdsDidError(string message)
    {

    }

    void IUnityAdsListener.OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        // Only rewarded-placement results are reported: Finished passes true, Failed passes false,
        // and Skipped invokes nothing.
        if (placementId == UnityRewardPlaceId)
        {
            switch (showResult)
            {
                case ShowResult.Finished:
                    {
                        OnAdRewarded?.Invoke(true);
                    }
                    break;
                case ShowResult.Skipped:
                    {

                    }
                    break;
                case ShowResult.Failed:
                    {
                        OnAdRewarded?.Invoke(false);
                    }
                    break;
                default:
                    {

                    }
                    break;
            }
        }
    }

    void IUnityAdsListener.OnUnityAdsDidStart(string placementId)
    {

    }

    void IUnityAdsListener.OnUnityAdsReady(string placementId)
    {

    }
}
