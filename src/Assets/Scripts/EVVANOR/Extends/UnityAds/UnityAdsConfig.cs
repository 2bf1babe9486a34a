using UnityEngine;
[CreateAssetMenu(fileName = "UnityAdAsset", menuName = "EVVANOR/CreatUnityAdAsset")]
public class UnityAdsConfig : ScriptableObject
{
    [Header("广告ID")]
    public string AdId = "";
}
