#region 功能说明

/***
 * Android 代码块
 * 
 * 
 * 
 * 
 * **/

#endregion

using UnityEngine;

public class AndroidJavaClassMgr
{
    private static AndroidJavaClassMgr m_Instance;

    /// <summary>
    /// Created lazily on first access and initialized once, so the activity is looked up only the
    /// first time.
    /// </summary>
    public static AndroidJavaClassMgr Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new AndroidJavaClassMgr();
                m_Instance.InitAndroidClass();
            }

            return m_Instance;
        }
    }

    private AndroidJavaClass unityPlayer;
    private AndroidJavaObject currentActivity;
    private AndroidJavaObject appUtils;


    void InitAndroidClass()
    {
        // Off Android the fields stay null, so GetCurrentActivity returns null there.
        if (Application.platform != RuntimePlatform.Android)
            return;

        unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }

    // 获取 Activity
    public AndroidJavaObject GetCurrentActivity()
    {
        return currentActivity;
    }

    // 获取 package name Method One
    public string GetPackageName()
    {
        // Every public call checks the platform first and returns an empty string or does nothing
        // elsewhere, so callers need no platform check of their own.
        if (Application.platform != RuntimePlatform.Android)
            return "";
        // Asks the activity directly, while GetPackageName2 goes through the AppUtils Java helper.
        return currentActivity.Call<string>("getPackageName");
    }

    // 获取 package name Method Two
    public string GetPackageName2()
    {
        if (Application.platform != RuntimePlatform.Android)
            return "";
        // The AppUtils methods take the activity as their argument.
        return GetAppUtils().Call<string>("packageName", currentActivity);
    }

    // 获取 app version
    public string GetAppVer()
    {
        if (Application.platform != RuntimePlatform.Android)
            return "";
        return GetAppUtils().Call<string>("appVer", currentActivity);
    }

    // 获取 sha1
    public string GetAppSha1()
    {
        if (Application.platform != RuntimePlatform.Android)
            return "";
        return GetAppUtils().Call<string>("getSingInfo", currentActivity);
    }

    // 显示 Loading
    public void ShowLoading()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;
        GetAppUtils().Call("showLoading", currentActivity);
    }

    // 隐藏 Loading
    public void HideLoading()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;
        GetAppUtils().Call("hideLoading", currentActivity);
    }

    // 显示 Alert
    public void ShowAlert(string sTitle, string sMsg, string sOneBtn, string sTwoBtn)
    {
        if (Application.platform != RuntimePlatform.Android)
            return;
        GetAppUtils().Call("ShowAlert", currentActivity, sTitle, sMsg, sOneBtn, sTwoBtn);
    }

    // 获取 AppUtils（工具类）
    private AndroidJavaObject GetAppUtils()
    {
        // One AppUtils Java object is created on first need and reused by every later call; it is
        // never built off Android, because every caller returns before reaching here.
        if (appUtils == null)
        {
            appUtils = new AndroidJavaObject("com.norvario.sdk.AppUtils");
        }

        return appUtils;
    }
}
