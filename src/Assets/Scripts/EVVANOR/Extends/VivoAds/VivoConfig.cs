/*
 * ScriptableObject holding the union and ad IDs for the VIVO channel, edited in the inspector
 * under the headers shown.
 */
using UnityEngine;
/// <summary>
/// Adds the EVVANOR/CreatVivoAsset menu entry, with VivoAsset as the default file name.
/// </summary>
[CreateAssetMenu(fileName = "VivoAsset", menuName = "EVVANOR/CreatVivoAsset")]
public class VivoConfig : ScriptableObject
{
    [Header("联运AppID")]
    public string UnionAppId = "";
    [Header("广告AppID")]
    public string AdAppId = "";
    [Header("横幅bannerID")]
    public string BannerCodeID = "";
    [Header("插页ID_1")]
    public string InterteristalCodeID = "";
    [Header("插页ID_2")]
    public string InterteristalCodeID2 = "";
    [Header("激励ID")]
    public string RewardVideoCodeID = "";
    [Header("开屏ID")]
    public string SplashCodeID = "";
}
