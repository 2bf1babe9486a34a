/*
 * Gives each mission prefab shared behavior: sliding the scene, delayed callbacks, blocking
 * touches, result windows, and the saved success and collection records. MissionManager sets
 * m_MissionName and then calls Open, and subclasses override Open, Succ, DoFail and Btn_Man. After
 * Succ, or after any DoFail other than a time-out, m_IsOver stays true, so a later time-out no
 * longer triggers RunOutOfTime. Delayed callbacks run as coroutines on this component, so
 * destroying the mission object drops any that are still pending.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace LorneRa
{
    /// <summary>
    /// 关卡基类：NewMission1~30 继承它
    /// </summary>
    public class MissionBase : MonoBehaviour
    {
        public MissionName m_MissionName;

        public RectTransform Move;      //可左右滑动的场景
        public GameObject Left;         //向左按钮
        public GameObject Right;        //向右按钮

        private bool m_IsOver;          //已成功或失败，之后的超时不再处理

        public Window_Bag Bag
        {
            // The window is looked up again on each access rather than cached.
            get { return WindowManager.Instance.GetWindow<Window_Bag>(WindowName.Window_Bag); }
        }

        public virtual void Open()
        {
        }

        /// <summary>
        /// 过关：记录本关已通过
        /// </summary>
        public virtual void Succ()
        {
            m_IsOver = true;
            // The key uses the enum's integer value. For example, a mission with value 4 saves
            // MissionSucc4 = "1", and the Setting file is rewritten at once.
            GameDataManager.SaveSetting("MissionSucc" + (int)m_MissionName, "1");
        }

        /// <summary>
        /// 失败：子类按 operationName 播放各自的失败表现；"RunOutOfTime" 是背包计时结束
        /// </summary>
        public virtual void DoFail(string operationName)
        {
            // A time-out is ignored once the mission is over, so it cannot show a failure after a
            // success. Other failures only set m_IsOver here and leave the failure display to the
            // overriding subclass.
            if (operationName == "RunOutOfTime")
            {
                if (!m_IsOver)
                {
                    RunOutOfTime();
                }
                return;
            }
            m_IsOver = true;
        }

        /// <summary>
        /// 时间用完
        /// </summary>
        public void RunOutOfTime()
        {
            // m_IsOver is set first, so a repeated time-out does nothing. Touches are then blocked
            // during the one-second wait before the failure window opens.
            m_IsOver = true;
            ScreenTouch(true);
            Fail(1f, "RunOutOfTime");
        }

        public virtual void Btn_Man()
        {
        }

        /// <summary>
        /// 场景左右滑动：1 右边，0 左边
        /// </summary>
        public void Btn_Move(int direction)
        {
            // Any direction other than 1 moves the scene back to the left position.
            Move.DOAnchorPosX(direction == 1 ? -640f : 0f, 0.5f).SetEase(Ease.Linear);
        }

        /// <summary>
        /// 延迟后弹出成功界面
        /// </summary>
        public void Success(float delay)
        {
            DelayStart(delay, () =>
            {
                Window_Result.Succ();
            });
        }

        /// <summary>
        /// 延迟后弹出失败界面
        /// </summary>
        public void Fail(float delay, string operationName)
        {
            DelayStart(delay, () =>
            {
                Window_Result.Fail(operationName);
            });
        }

        public void DelayStart(float time, Action callBack)
        {
            StartCoroutine(DelayCall(time, callBack));
        }

        /// <summary>
        /// 下一帧回调
        /// </summary>
        public void DelayStart(Action callBack)
        {
            StartCoroutine(NextFrameCall(callBack));
        }

        private IEnumerator DelayCall(float time, Action callBack)
        {
            // WaitForSeconds counts scaled time, so while GamePause holds Time.timeScale at 0 the
            // callback waits until time resumes.
            yield return new WaitForSeconds(time);
            callBack();
        }

        private IEnumerator NextFrameCall(Action callBack)
        {
            // Yielding null resumes the coroutine in the next frame's update.
            yield return null;
            callBack();
        }

        /// <summary>
        /// true：屏蔽点击（动画播放中），false：恢复点击
        /// </summary>
        public void ScreenTouch(bool block)
        {
            // Uses the raycastTarget flag of the shared loading background. PopBase.ScreenTouch
            // sets the same flag, so whichever call runs last decides.
            UIRoot.Instance.m_LoadingBg.raycastTarget = block;
        }

        /// <summary>
        /// 收集本关第 index 个失败结局（每个只记一次），Collect_M 关卡 = 已收集的个数
        /// </summary>
        public void AddStartCollect(int index)
        {
            // Trace for mission value 4 and index 2: key Collect_M4_2 is checked first. On the
            // first call it is set to "1" and Collect_M4 goes from "0" to "1". A repeat call
            // returns early, so each ending counts once. HaveMissionStar later sums these
            // counters.
            string mission = "Collect_M" + (int)m_MissionName;
            if (GameDataManager.GetCollectData(mission + "_" + index, "0") == "1")
            {
                return;
            }
            GameDataManager.SaveCollectData(mission + "_" + index, "1");
            int count = int.Parse(GameDataManager.GetCollectData(mission, "0")) + 1;
            GameDataManager.SaveCollectData(mission, count.ToString());
        }

        /// <summary>
        /// 提示条件用的操作记录
        /// </summary>
        public void AddTipOperation(string operationName)
        {
            // Operation records live in memory only, not in the save files, and
            // MissionManager.StartMission clears them.
            GameDataManager.SetOperation(operationName);
        }

        public bool IsDo(string operationName)
        {
            return GameDataManager.GetOperation(operationName);
        }
    }
}
