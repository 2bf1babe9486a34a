/*
 * ScriptableObject holding the IDs for the TT ad network. TTAdsMgr loads it from Resources as
 * "<platform>_<channel>_TTAdAsset", and TTAD_Android trims each field before passing it to the
 * native init call. InterteristalCodeID2 is not read by that init.
 */
using UnityEngine;
/// <summary>
/// Adds the EVVANOR/CreatTTAdAsset menu entry, with TTAdAsset as the default file name.
/// </summary>
[CreateAssetMenu(fileName = "TTAdAsset", menuName = "EVVANOR/CreatTTAdAsset")]
public class TTAdConfig : ScriptableObject
{
    [Header("广告AppID *必填")]
    public string AdAppId = "";
    [Header("***游戏名称 如果有广告ID此为必填参数**")]
    public string AppName = "";
    [Header("横幅bannerID")]
    public string BannerCodeID = "";
    [Header("方形广告ID")]
    public string CubeCodeID = "";
    [Header("插页ID_1")]
    public string InterteristalCodeID = "";
    [Header("*** 插页ID_2 (无用)***")]
    public string InterteristalCodeID2 = "";
    [Header("激励ID")]
    public string RewardVideoCodeID = "";
    [Header("全屏视频ID")]
    public string FullScreenVideoCodeID = "";
    [Header("开屏ID")]
    public string SplashCodeID = "";
    [Header("信息流ID")]
    public string FeedCodeID = "";
}
