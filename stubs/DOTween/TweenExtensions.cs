// Stands in for DOTween (DG.Tweening): controlling a tween after it is made.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween
        {
            t.m_IsPlaying = false;
            return t;
        }

        public static void PlayForward(this Tween t)
        {
            if (t.m_Active && !t.m_IsComplete)
                t.m_IsPlaying = true;
        }

        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
        {
            if (!t.m_Active)
                return;
            if (changeDelayTo >= 0)
                t.m_Delay = changeDelayTo;
            t.DoRewind(includeDelay);
            t.m_IsPlaying = true;
        }

        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t.m_Active)
                t.DoRewind(includeDelay);
        }
    }
}
