/*
 * Bootstraps the SDK layer. Its static constructor creates a persistent GameObject named EVVANOR,
 * which AdManager.Create and IAPManager.Create look up by name to parent themselves under. The
 * game must call Init with its root canvas; Init reads the channel name, creates and initializes
 * the purchase and ad managers, and sets IsSdkInit a tenth of a second later. While the game runs,
 * a coroutine polls network reachability, and the Escape key forwards an exit notice to the ad
 * providers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Norvario.SDK;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// 启动类
/// </summary>
public class EVVANOR : MonoBehaviour
{
    private static EVVANOR m_Instance;
    public Canvas m_RootCanvas;
    public bool IsSdkInit = false;
    public bool m_IsInitAd = true;

    public bool StartNetWorkCheck = false;


    /// <summary>
    /// Runs on first access to the type; if the UnityException is thrown, m_Instance stays null and
    /// Instance logs a warning on each read.
    /// </summary>
    static EVVANOR()
    {
        try
        {
            var go = new GameObject("EVVANOR");
            m_Instance = go.AddComponent<EVVANOR>();
            DontDestroyOnLoad(go); // persist across scene loads
        }
        catch (UnityEngine.UnityException)
        {
            Debug.LogWarning("It looks like you have the " + typeof(EVVANOR).Name + " on a GameObject in your scene. Please remove the script from your scene.");
        }

    }

    public static EVVANOR Instance
    {
        get
        {
            if (m_Instance == null)
            {
                Debug.LogWarning(" EVVANOR is NUll");
            }
            return m_Instance;
        }
    }

    public static string ChannelName { get; private set; }

    public void Init(Canvas rootCanvas)
    {
        m_RootCanvas = rootCanvas;

        //延迟回调
        DelayCallAction.Create();

        // Runs before any manager is created, so ChannelName is already set when they start.
        InChannelConfig();

        //广告
        AdManager.Create();

        //内购
        IAPManager.Create();

        // IAPManager is initialized before AdManager.Init runs, so its purchase flag and settings
        // exist before any ad code uses them.
        IAPManager.Instance.Init();

        AdManager.Instance.Init();

        DelayCallAction.Instance.DelayStart(0.1f, () => { IsSdkInit = true; });
    }

    private void InChannelConfig()
    {
        ChannelConfig allChanel = null;

        // A missing resource makes configTxt null, and reading its text then throws inside the
        // try, so it is logged the same way as bad JSON.
        TextAsset configTxt = Resources.Load<TextAsset>("ChannelConfig");

        try
        {
            allChanel = JsonUtility.FromJson<ChannelConfig>(configTxt.text);
        }
        catch (Exception e)
        {
            Debug.LogWarning("没有配置渠道!");
        }

        if (allChanel != null)
        {
            int ChannheConfigIndex = allChanel.currentChooseIndex;

            // An index past the end leaves ChannelName unset; for example, with two channels and
            // index 2, the lookup yields null.
            Channel chanel = allChanel.ChannelList.Count > ChannheConfigIndex ? allChanel.ChannelList[ChannheConfigIndex] : null;

            if (chanel != null)
            {
                ChannelName = chanel.channelName;
            }
        }
    }


    #region Base

    private void Start()
    {
        StartCoroutine(CheckNetWork());
    }

    private void Update()
    {
        // On Android, the back button arrives in Unity as Escape.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ExitGame();
        }
    }

    private void ExitGame()
    {
        AdManager.Instance.ExitGame();
    }

    public Action<string> OnAlertCallBack;

    /// <summary>
    /// Forwards the string only when a listener is set.
    /// </summary>
    private void AlertCallBack(string str)
    {
        if (OnAlertCallBack != null)
        {
            OnAlertCallBack(str);
        }
    }

    private bool alertIsShow;

    private IEnumerator CheckNetWork()
    {
        while (true)
        {
            // Checks every 3 seconds, and only once StartNetWorkCheck has been turned on.
            yield return new WaitForSeconds(3);
            if (Instance.StartNetWorkCheck == true)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable) //检测网络为无网络
                {
                    string title = "Network error";
                    string content =
                        "Please enable network and try again, indie game development is not easy, please understand and support us!";
                    string OK = "Exit";

                    if (GetNowLanguage() == 1)
                    {
                        title = "网络错误";
                        content = "请打开网络后重启游戏，独立游戏不易，广告是我们唯一的收入来源，还请支持与理解，谢谢！";
                        OK = "退出游戏";
                    }
                    else if (GetNowLanguage() == 6)
                    {
                        title = "ネットワークエラー";
                        content = "ネットを開けってゲームを再開してください、ゲームの開発をサポートしてありがとうございます。";
                        OK = "クローズ";
                    }


                    // alertIsShow allows one alert per outage and resets when the network is back,
                    // so a later outage shows the alert again. The first callback passed quits the
                    // application.
                    if (alertIsShow == false)
                    {
                        alertIsShow = true;
                        Tools.ShowNativeAlert(
                            title,
                            content,
                            OK,
                            "",
                            () => { Application.Quit(); },
                            null);
                    }
                }
                else
                {
                    alertIsShow = false;
                }
            }
        }
    }

    #endregion

    #region Lauguage 1中文、6日文、2其他

    public int GetNowLanguage()
    {
        SystemLanguage language = Application.systemLanguage;
        switch (language)
        {
            // All three Chinese variants map to the same code.
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                return 1;
            case SystemLanguage.Japanese:
                return 6;
            default:
                return 2;
        }
    }

    #endregion
}
