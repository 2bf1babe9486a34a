// Stands in for DOTween (DG.Tweening): Tween, Tweener and Sequence.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal UnityEngine.Object m_Target;
        internal Ease? m_Ease; // null: DOTween's default ease, OutQuad
        internal int m_Loops = 1;
        internal LoopType m_LoopType = LoopType.Restart;
        internal bool m_AutoKill = true;
        internal bool m_IsIndependentUpdate;
        internal TweenCallback m_OnComplete;
        internal TweenCallback m_OnRewind;
        internal float m_Delay;
        internal float m_ElapsedDelay;
        internal float m_Elapsed; // over all loops
        internal bool m_IsPlaying = true;
        internal bool m_IsComplete;
        internal bool m_StartupDone;
        internal bool m_Active = true;
        internal Sequence m_Parent;
        internal int m_BornTick;

        internal Tween()
        {
            DOTween.Add(this);
        }

        // One loop.
        internal abstract float Duration { get; }
        internal abstract void Startup();
        internal abstract void Apply(int loop, float position, bool callbacks);
        internal abstract bool IsDead();

        internal float FullDuration
        {
            get { return m_Loops < 0 ? float.PositiveInfinity : Duration * m_Loops; }
        }

        internal bool TargetDestroyed()
        {
            return !ReferenceEquals(m_Target, null) && m_Target == null;
        }

        internal void Tick(float deltaTime)
        {
            if (m_ElapsedDelay < m_Delay)
            {
                m_ElapsedDelay += deltaTime;
                if (m_ElapsedDelay < m_Delay)
                    return;
                deltaTime = m_ElapsedDelay - m_Delay;
                m_ElapsedDelay = m_Delay;
            }
            Goto(m_Elapsed + deltaTime, true);
            if (m_IsComplete && m_AutoKill)
                Kill();
        }

        internal void Goto(float elapsed, bool callbacks)
        {
            if (IsDead())
                return;
            float full = FullDuration;
            if (elapsed > full)
                elapsed = full;
            if (elapsed < 0)
                elapsed = 0;
            m_Elapsed = elapsed;
            if (!m_StartupDone)
            {
                m_StartupDone = true;
                Startup();
            }

            float d = Duration;
            int loop = 0;
            float position = d;
            if (d > 0)
            {
                loop = (int)(elapsed / d);
                position = elapsed - loop * d;
                if (m_Loops > 0 && loop >= m_Loops)
                {
                    loop = m_Loops - 1;
                    position = d;
                }
            }
            else if (m_Loops > 0)
            {
                loop = m_Loops - 1;
            }
            Apply(loop, position, callbacks);

            bool wasComplete = m_IsComplete;
            m_IsComplete = elapsed >= full;
            if (m_IsComplete && !wasComplete)
            {
                m_IsPlaying = false;
                if (callbacks)
                    Fire(m_OnComplete);
            }
        }

        internal void DoRewind(bool includeDelay)
        {
            m_IsPlaying = false;
            m_ElapsedDelay = includeDelay ? 0 : m_Delay;
            bool moved = m_Elapsed > 0 || m_IsComplete;
            Goto(0, false);
            m_IsComplete = false;
            if (moved)
                Fire(m_OnRewind);
        }

        public void Kill()
        {
            m_Active = false;
            m_IsPlaying = false;
            DOTween.s_Tweens.Remove(this);
        }

        internal float EaseValue(float f)
        {
            if (m_Ease == null)
                return -f * (f - 2);
            switch (m_Ease.Value)
            {
                case Ease.OutCubic:
                    f -= 1;
                    return f * f * f + 1;
                case Ease.OutBack:
                    f -= 1;
                    return f * f * (2.70158f * f + 1.70158f) + 1;
                default:
                    return f;
            }
        }

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null)
                return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                // As DOTween's safe mode.
                Debug.LogWarning("DOTween: an error inside a tween callback was taken care of: " + e);
            }
        }

        // Exact at t = 0 and t = 1.
        internal static float Lerp(float a, float b, float t)
        {
            return a * (1 - t) + b * t;
        }

        internal static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            return new Vector2(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t));
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener()
        {
        }
    }

    // A tween of one value: startup reads the start value, setter writes the value for the eased fraction.
    internal sealed class TweenerCore : Tweener
    {
        readonly float m_Duration;
        readonly Action m_OnStartup;
        readonly Action<float> m_Setter;

        internal TweenerCore(UnityEngine.Object target, float duration, Action startup, Action<float> setter)
        {
            m_Target = target;
            m_Duration = duration;
            m_OnStartup = startup;
            m_Setter = setter;
        }

        internal override float Duration
        {
            get { return m_Duration > 0 ? m_Duration : 0; }
        }

        internal override void Startup()
        {
            m_OnStartup();
        }

        internal override bool IsDead()
        {
            return TargetDestroyed();
        }

        internal override void Apply(int loop, float position, bool callbacks)
        {
            float f = m_Duration > 0 ? position / m_Duration : 1;
            if (m_LoopType == LoopType.Yoyo && loop % 2 == 1)
                f = 1 - f;
            float e = EaseValue(f);
            if (m_LoopType == LoopType.Incremental)
                e += loop;
            m_Setter(e);
        }
    }

    public sealed class Sequence : Tween
    {
        // Sorted by insert position (stable).
        readonly List<float> m_At = new List<float>();
        readonly List<Tween> m_Tweens = new List<Tween>();
        float m_LastTime;
        int m_LastLoop;

        internal Sequence()
        {
        }

        internal void Add(float atPosition, Tween t)
        {
            DOTween.s_Tweens.Remove(t);
            t.m_Parent = this;
            int i = m_At.Count;
            while (i > 0 && m_At[i - 1] > atPosition)
                i--;
            m_At.Insert(i, atPosition);
            m_Tweens.Insert(i, t);
        }

        internal override float Duration
        {
            get
            {
                float d = 0;
                for (int i = 0; i < m_Tweens.Count; i++)
                    d = Math.Max(d, m_At[i] + m_Tweens[i].FullDuration);
                return d;
            }
        }

        internal override void Startup()
        {
        }

        internal override bool IsDead()
        {
            if (TargetDestroyed())
                return true;
            foreach (Tween t in m_Tweens)
            {
                if (t.IsDead())
                    return true;
            }
            return false;
        }

        internal override void Apply(int loop, float position, bool callbacks)
        {
            float d = Duration;
            if (m_LoopType == LoopType.Yoyo && loop % 2 == 1)
                position = d - position;
            float time = d > 0 ? EaseValue(position / d) * d : 0;
            if (loop > m_LastLoop)
            {
                // Finish the previous loop first.
                float end = m_LoopType == LoopType.Yoyo && m_LastLoop % 2 == 1 ? 0 : d;
                Range(m_LastTime, end, callbacks);
                m_LastTime = end;
                if (m_LoopType != LoopType.Yoyo)
                {
                    Range(d, 0, false);
                    m_LastTime = 0;
                }
            }
            m_LastLoop = loop;
            Range(m_LastTime, time, callbacks);
            m_LastTime = time;
        }

        // Moves the nested tweens met between the two times: forward in order, backward in reverse order.
        void Range(float from, float to, bool callbacks)
        {
            if (to >= from)
            {
                for (int i = 0; i < m_Tweens.Count; i++)
                {
                    if (m_At[i] <= to && m_At[i] + m_Tweens[i].FullDuration >= from)
                        m_Tweens[i].Goto(to - m_At[i], callbacks);
                }
            }
            else
            {
                for (int i = m_Tweens.Count - 1; i >= 0; i--)
                {
                    if (m_At[i] <= from && m_At[i] + m_Tweens[i].FullDuration >= to)
                        m_Tweens[i].Goto(to - m_At[i], callbacks);
                }
            }
        }
    }
}
