/*
 * Reports analytics events by writing them to the Unity log only. Each method formats one message
 * for Debug.Log.
 */
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// TalkingData 统计事件（此版本只打日志）
    /// </summary>
    public static class StartTalkingData
    {
        public static void TalkingDataWatchAd(string name)
        {
            Debug.Log("TalkingData 看广告: " + name);
        }

        /// <summary>
        /// The int overload builds a name from its prefix and the index, then hands it to the
        /// string overload, so both overloads log in the same format.
        /// </summary>
        public static void TalkingDataWatchAd(int index)
        {
            TalkingDataWatchAd("收集提示_" + index);
        }

        public static void TalkingDataUnlockMission(int mission)
        {
            Debug.Log("TalkingData 解锁关卡: " + mission);
        }

        public static void TalkingDataSuccess()
        {
            Debug.Log("TalkingData 过关");
        }

        public static void TalkingDataFailed()
        {
            Debug.Log("TalkingData 失败: 返回主页");
        }

        /// <summary>
        /// Unlike the parameterless overload, this one includes the given failure index in the log
        /// line.
        /// </summary>
        public static void TalkingDataFailed(int failIndex)
        {
            Debug.Log("TalkingData 失败: " + failIndex);
        }
    }
}
