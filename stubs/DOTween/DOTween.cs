// Stands in for DOTween (DG.Tweening): the DOTween class, its enums, and the hidden component that plays every tween on the engine's frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutCubic,
        OutBack
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }

    public enum RotateMode
    {
        Fast,
        FastBeyond360
    }

    public enum PathType
    {
        Linear
    }

    public enum PathMode
    {
        TopDown2D,
        Full3D
    }

    public class DOTween
    {
        // The playing tweens that are not inside a Sequence.
        internal static readonly List<Tween> s_Tweens = new List<Tween>();
        internal static int s_Tick;
        static DOTweenComponent s_Ticker;

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            s.m_Ease = Ease.Linear;
            return s;
        }

        internal static void Add(Tween t)
        {
            if (s_Ticker == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                s_Ticker = go.AddComponent<DOTweenComponent>();
            }
            // A tween made during a tick is played from the next one.
            t.m_BornTick = s_Tick;
            s_Tweens.Add(t);
        }

        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            s_Tick++;
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (!t.m_Active || t.m_Parent != null || t.m_BornTick == s_Tick)
                    continue;
                if (t.IsDead())
                {
                    t.Kill();
                    continue;
                }
                if (!t.m_IsPlaying)
                    continue;
                try
                {
                    t.Tick(t.m_IsIndependentUpdate ? unscaledDeltaTime : deltaTime);
                }
                catch (Exception e)
                {
                    // As DOTween's safe mode: the broken tween is killed, the others go on.
                    Debug.LogWarning("DOTween: a tween was killed after an error: " + e);
                    t.Kill();
                }
            }
        }

        internal static int Pause(object target)
        {
            int count = 0;
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (t.m_Active && ReferenceEquals(t.m_Target, target) && t.m_IsPlaying)
                {
                    t.m_IsPlaying = false;
                    count++;
                }
            }
            return count;
        }

        internal static int Kill(object target)
        {
            int count = 0;
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (t.m_Active && ReferenceEquals(t.m_Target, target))
                {
                    t.Kill();
                    count++;
                }
            }
            return count;
        }

        internal static int Complete(object target, bool withCallbacks)
        {
            int count = 0;
            foreach (Tween t in s_Tweens.ToArray())
            {
                if (!t.m_Active || !ReferenceEquals(t.m_Target, target) || t.m_Loops < 0 || t.m_IsComplete)
                    continue;
                t.m_ElapsedDelay = t.m_Delay;
                t.Goto(t.FullDuration, withCallbacks);
                if (t.m_IsComplete && t.m_AutoKill)
                    t.Kill();
                count++;
            }
            return count;
        }
    }

    internal sealed class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime, Time.unscaledDeltaTime);
        }
    }
}
