/*
 * Runs callbacks after a delay or on the next frame, as coroutines on one shared object. Create
 * must be called before Instance is used, and repeated calls keep the first instance.
 * WaitForSeconds counts scaled time, so delays stall while Time.timeScale is 0.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 延迟回调
/// </summary>
public class DelayCallAction : MonoBehaviour
{
    public static DelayCallAction Instance { get; private set; }

    public static void Create()
    {
        if (Instance != null)
        {
            return;
        }
        var go = new GameObject("DelayCallAction");
        Instance = go.AddComponent<DelayCallAction>();
    }

    public void DelayStart(float time, Action callBack)
    {
        StartCoroutine(Delay(time, callBack));
    }

    /// <summary>
    /// 下一帧回调
    /// </summary>
    public void DelayStart(Action callBack)
    {
        StartCoroutine(NextFrame(callBack));
    }

    private IEnumerator Delay(float time, Action callBack)
    {
        yield return new WaitForSeconds(time);
        callBack();
    }

    private IEnumerator NextFrame(Action callBack)
    {
        yield return null;
        callBack();
    }
}
