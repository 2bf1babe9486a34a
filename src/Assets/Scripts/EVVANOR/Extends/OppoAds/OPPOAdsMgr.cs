/*
 * Answers every ad request as if no ad had ever loaded. The show, hide, create, retry and exit
 * calls do nothing, and every readiness check returns false.
 */
using UnityEngine;
using System;

/// <summary>
/// OPPO广告：此版本没有OPPO SDK，广告都未加载
/// </summary>
public class OPPOAdsMgr : MonoBehaviour
{
    public static void Create()
    {
    }

    public static void RetryInitSdk()
    {
    }

    public static void ShowRewardAd(Action<bool> onAdRewarded)
    {
        if (onAdRewarded != null)
        {
            // The reward callback is still invoked, at once and with false, so a caller waiting
            // for a reward continues down its no-reward path. A null callback is ignored.
            onAdRewarded(false);
        }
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

    public static bool IsCubeAdLoadReady()
    {
        return false;
    }

    #endregion

    public static void OnExit()
    {
    }
}
