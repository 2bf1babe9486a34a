/*
 * Stores one app's advertising IDs as a ScriptableObject asset that can be created from the
 * editor's Create menu; each string field holds the ID for one ad format and is labelled in the
 * Inspector by its Header.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AdmobAsset", menuName = "EVVANOR/CreatAdmobAsset")]
public class AdmobConfig : ScriptableObject
{
    [Header("AdMobAppID")] public string AdMobAppId = "";

    [Header("广告AppID")] public string AdAppId = "";

    [Header("横幅bannerID")] public string BannerCodeID = "";
    [Header("方形广告ID")] public string CubeCodeID = "";
    [Header("插页ID_1")] public string InterteristalCodeID = "";
    [Header("插页ID_2")] public string InterteristalCodeID2 = "";
    [Header("激励ID")] public string RewardVideoCodeID = "";
    [Header("开屏ID")] public string SplashCodeID = "";
    [Header("全屏视频ID")] public string FullScreenVideoCodeID = "";
}
