/*
 * Serializable plain data holding ad settings: a shared cooldown value and app keys, then an iOS
 * block and an Android block with matching fields for several ad networks. There is no logic here;
 * the fields are only carried as data.
 */
using UnityEngine;

/// <summary>
/// [Serializable] lets Unity's inspector and JsonUtility read and write these public fields.
/// </summary>
[System.Serializable]
public class AdConfigData
{
    /// <summary>
    /// Defaults to 240 when nothing else sets it.
    /// </summary>
    public int NormalAdCD = 240;
    public string APP_ID = "";
    public string APPV_KEY = "";
    public string PLATP_KEY = "";

    public string UnityAdId_Ios = "";
    public string AdMobAppId_Ios = "";
    public string MobBannderId_Ios = "";
    public string MobRectBannderId_Ios = "";
    public string MobInterstitialId_Ios = "";
    public string MobRewardAdId_Ios = "";
    public string VungleId_Ios = "";
    /// <summary>
    /// Starts with two slots.
    /// </summary>
    public string[] VungleAdIds_Ios = { "", "" };

    public string TT_AdId_Ios = "";

    public string TT_AppName_Ios = "";//***游戏名称 如果有广告ID此为必填参数**

    public string TT_BannerCodeID_Ios = "";  //横幅banner

    public string TT_CubeCodeID_Ios = "";  //方形广告

    public string TT_InterteristalCodeID_Ios = "";   //插页ID_1

    public string TT_FullScreenVideoCodeID_Ios = "";    //全屏视频

    public string TT_RewardVideoCodeID_Ios = "";

    public string UnityAdId_Android = "";
    public string AdMobAppId_Android = "";
    public string MobBannderId_Android = "";
    public string MobRectBannderId_Android = "";
    public string MobInterstitialId_Android = "";
    public string MobRewardAdId_Android = "";
    public string VungleId_Android = "";
    /// <summary>
    /// Starts with two slots, matching the iOS array.
    /// </summary>
    public string[] VungleAdIds_Android = { "", "" };

    public string TT_AdId_Android = "";

    public string TT_AppName_Android = "";//***游戏名称 如果有广告ID此为必填参数**

    public string TT_BannerCodeID_Android = "";//横幅banner

    public string TT_CubeCodeID_Android = "";//方形广告
    public string TT_InterteristalCodeID_Android = "";   //插页ID_1

    public string TT_FullScreenVideoCodeID_Android = "";    //全屏视频
    public string TT_RewardVideoCodeID_Android = "";
}
