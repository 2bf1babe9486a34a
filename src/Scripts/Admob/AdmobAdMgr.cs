/*
 * Provides a self-creating, scene-persistent singleton whose ad methods are all empty and whose
 * readiness checks all return false, so AdManager, which only calls Init here, never routes an ad
 * to it.
 */
using UnityEngine;

public class AdmobAdMgr : MonoBehaviour
{
    /// <summary>
    /// Runs on first access to the type, such as AdManager reading Instance; if the UnityException
    /// is thrown, Instance stays null.
    /// </summary>
    static AdmobAdMgr()
    {
        try
        {
            var go = new GameObject("AdmobAdMgr");
            Instance = go.AddComponent<AdmobAdMgr>();
            DontDestroyOnLoad(go); // persist across scene loads
        }
        catch (UnityEngine.UnityException)
        {
            Debug.LogWarning("It looks like you have the " + typeof(AdmobAdMgr).Name + " on a GameObject in your scene. Please remove the script from your scene.");
        }

    }

    public static AdmobAdMgr Instance { get; private set; }

    public void Init()
    {
       
    }

    public void ShowBannerAd()
    {
        
    }

    public void HideBannerAd()
    {
      
    }

    public void ShowCubeAd()
    {
       
    }

    public void HideCubeAd()
    {
        
    }

    public void ShowIntertertalAd()
    {
    }

    public void ShowRewardAd(System.Action<bool> onAdRewarded)
    {
    }


    public bool IsBannerLoadReady()
    {
        return false;
    }

    public bool IsCubeAdLoadReady()
    {
        return false;
    }


    public bool IsInterstitialLoadReady()
    {
        return false;
    }

    public bool IsRewardAdLoadReady()
    {
        return false;
    }
}
