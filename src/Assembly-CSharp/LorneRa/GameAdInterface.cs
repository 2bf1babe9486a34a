/*
 * Declares the ad contract, in which each ad kind has a readiness query beside its show call, and
 * banner, cube and express feed ads also have a hide call. The enums after it are plain value sets
 * for account kinds, genders, callback results and test product IDs.
 */
using System;

using UnityEngine;


public interface IAdInterface
{
    // 重新初始化SDK
    void RetryInitSdk();

    bool IsBannerReady();
    void ShowBannerAd();
    void HideBannerAd();

    bool IsCubeReady();
    void ShowCubeAd();
    void HideCubeAd();

    bool IsInterAdOk();
    bool IsInterAd_WaitTimeOk();
    void ShowInterstitialAd_WaitTime();
    void ShowInterstitialAd();

    bool IsRewardAdOk();
    /// <summary>
    /// This is the only show call that takes a callback, so it is the only one through which the
    /// interface reports an outcome back to the caller.
    /// </summary>
    void ShowRewardAd(Action<bool> action);
    void ShowRewardAd2();


    bool IsFullScreenVideoAdReady();
    void ShowFullScreenVideoAd();

    

    void ShowExpressFeedAd();
    void HideExpressFeedAd();
    bool IsExpressFeedReady();

}

public enum AccountType
{
    ANONYMOUS = 0,
    REGISTERED = 1,
    SINA_WEIBO = 2,
    QQ = 3,
    QQ_WEIBO = 4,
    ND91 = 5,
    WEIXIN = 6,
    TYPE1 = 11,
    TYPE2 = 12,
    TYPE3 = 13,
    TYPE4 = 14,
    TYPE5 = 15,
    TYPE6 = 16,
    TYPE7 = 17,
    TYPE8 = 18,
    TYPE9 = 19,
    TYPE10 = 20,
}

public enum Genders
{
    UNKNOW = 0,
    MALE = 1,
    FEMALE = 2
}

public enum CallBackStatus
{
    SUCCEED = 0,
    FAILURE = 1
}

public enum AiBeiIAPTestProdouctID
{
    WARES_ID_1 = 1,
    WARES_ID_2 = 2,
    WARES_ID_3 = 3,
    WARES_ID_4 = 4,
    WARES_ID_5 = 5,

}
