/*
 * Gives provider managers a common shape: every show and readiness method is a virtual no-op or
 * returns false, and subclasses override what their provider supports. The protected callbacks
 * turn provider events into state. Initialization sets IsInitOk, which AdManager.CanShowPause
 * reads through TTAdsMgr.Instance, and close and reward events run the stored delegates.
 */
using System;
using UnityEngine;

public class AdsMgrBase : MonoBehaviour
{
    public System.Action<bool> OnAdRewarded;
    public System.Action OnInterestitialClose;
    public bool IsInitOk = false;

    public virtual void Init()
    {
    }

    public virtual void ShowBannerAd()
    {
    }

    public virtual void HideBannerAd()
    {
    }

    public virtual void ShowIntertertalAd()
    {
    }

    public virtual void ShowIntertertalAd2()
    {
    }

    public virtual void ShowRewardAd(System.Action<bool> onAdRewarded)
    {
        OnAdRewarded = onAdRewarded;
    }

    public virtual void ShowCubeAd()
    {
    }

    public virtual void HideCubeAd()
    {
    }

    public virtual bool IsBannerLoadReady()
    {
        return false;
    }

    public virtual bool IsCubeAdLoadReady()
    {
        return false;
    }

    public virtual bool IsInterstitialLoadReady()
    {
        return false;
    }
    public virtual bool IsInterstitialLoadReady2()
    {
        return false;
    }

    public virtual bool IsRewardAdLoadReady()
    {
        return false;
    }


    protected virtual void InterstitialClose(string str)
    {
        if (OnInterestitialClose != null)
        {
            OnInterestitialClose();
        }
    }

    /// <summary>
    /// The flag string is ignored; any reward event reports true to the callback stored by
    /// ShowRewardAd.
    /// </summary>
    protected virtual void RewardCallBack(string flag)
    {
        if (OnAdRewarded != null)
        {
            OnAdRewarded(true);
        }
    }

    protected virtual void InitCallBack(string str)
    {
        IsInitOk = true;
    }
}
