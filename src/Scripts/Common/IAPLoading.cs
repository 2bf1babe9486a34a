/*
 * Shows or hides the native loading overlay through AndroidJavaClassMgr and does nothing off
 * Android.
 */
using UnityEngine;

public class IAPLoading
{
    public static void ShowLoading()
    {
        AndroidJavaClassMgr.Instance.ShowLoading();
    }

    //关闭遮罩
    public static void HideLoading()
    {
        AndroidJavaClassMgr.Instance.HideLoading();
    }
}
