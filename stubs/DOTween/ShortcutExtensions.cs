// Stands in for DOTween (DG.Tweening): the Transform and Component shortcuts.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.zero;
            return new TweenerCore(target, duration,
                () => start = target.localScale,
                t => target.localScale = Tween.Lerp(start, endValue, t));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            float start = 0;
            return new TweenerCore(target, duration,
                () => start = target.localScale.y,
                t =>
                {
                    Vector3 s = target.localScale;
                    s.y = Tween.Lerp(start, endValue, t);
                    target.localScale = s;
                });
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = Vector3.zero;
            Vector3 change = Vector3.zero;
            return new TweenerCore(target, duration,
                () =>
                {
                    start = target.localEulerAngles;
                    change = RotateChange(start, endValue, mode);
                },
                t => target.localRotation = Quaternion.Euler(start + change * t));
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = Vector3.zero;
            Vector3 change = Vector3.zero;
            return new TweenerCore(target, duration,
                () =>
                {
                    start = target.eulerAngles;
                    change = RotateChange(start, endValue, mode);
                },
                t => target.rotation = Quaternion.Euler(start + change * t));
        }

        // Fast: the shortest way on each axis; FastBeyond360: the full angles.
        static Vector3 RotateChange(Vector3 start, Vector3 end, RotateMode mode)
        {
            // DOTween's WorldAxisAdd and LocalAxisAdd modes add endValue to the current rotation;
            // in this stub any mode other than Fast just takes the full difference.
            Vector3 change = end - start;
            if (mode == RotateMode.Fast)
                change = new Vector3(Shortest(change.x), Shortest(change.y), Shortest(change.z));
            return change;
        }

        static float Shortest(float angle)
        {
            angle %= 360;
            if (angle > 180)
                angle -= 360;
            else if (angle < -180)
                angle += 360;
            return angle;
        }

        // Swings around the start rotation, fading out, and ends where it began.
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            Vector3 start = Vector3.zero;
            int swings = Math.Max(2, (int)(vibrato * duration));
            return new TweenerCore(target, duration,
                () => start = target.localEulerAngles,
                t =>
                {
                    float s = (float)Math.Sin(t * swings * Math.PI) * (1 - t);
                    if (s < 0)
                        s *= elasticity;
                    target.localRotation = Quaternion.Euler(start + punch * s);
                });
        }

        /// <summary>
        /// In this stub snapping is ignored, here and in DOLocalMoveY and DOLocalJump, whereas
        /// DOTween rounds the values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return new TweenerCore(target, duration,
                () => start = target.position,
                t => target.position = Tween.Lerp(start, endValue, t));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0;
            return new TweenerCore(target, duration,
                () => start = target.localPosition.y,
                t =>
                {
                    Vector3 p = target.localPosition;
                    p.y = Tween.Lerp(start, endValue, t);
                    target.localPosition = p;
                });
        }

        // A Sequence (ease OutQuad, as DOTween's) holding one move with numJumps arcs of jumpPower.
        public static Sequence DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            if (numJumps < 1)
                numJumps = 1;
            Vector3 start = Vector3.zero;
            Tweener jump = new TweenerCore(target, duration,
                () => start = target.localPosition,
                t =>
                {
                    float s = t * numJumps;
                    float f = s - (float)Math.Floor(s);
                    Vector3 p = Tween.Lerp(start, endValue, t);
                    p.y += jumpPower * 4 * f * (1 - f);
                    target.localPosition = p;
                }).SetEase(Ease.Linear);
            Sequence seq = new Sequence();
            seq.m_Target = target;
            return seq.Insert(0, jump);
        }

        // Straight segments from the start position through the points, at constant speed.
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            // In this stub pathType, pathMode, resolution and gizmoColor are ignored, so a
            // CatmullRom path stays as straight segments where DOTween would curve it.
            Vector3[] points = null;
            float[] lengths = null;
            return new TweenerCore(target, duration,
                () =>
                {
                    points = new Vector3[path.Length + 1];
                    points[0] = target.localPosition;
                    Array.Copy(path, 0, points, 1, path.Length);
                    lengths = new float[points.Length];
                    for (int i = 1; i < points.Length; i++)
                        lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
                },
                t => target.localPosition = PathPoint(points, lengths, t));
        }

        static Vector3 PathPoint(Vector3[] points, float[] lengths, float t)
        {
            int last = points.Length - 1;
            float total = lengths[last];
            if (t >= 1 || total <= 0)
                return points[last];
            if (t <= 0)
                return points[0];
            float d = t * total;
            int i = 1;
            while (i < last && lengths[i] < d)
                i++;
            float f = (d - lengths[i - 1]) / (lengths[i] - lengths[i - 1]);
            return Tween.Lerp(points[i - 1], points[i], f);
        }

        public static int DOPause(this Component target)
        {
            return DOTween.Pause(target);
        }

        public static int DOKill(this Component target)
        {
            return DOTween.Kill(target);
        }

        public static int DOComplete(this Component target, bool withCallbacks = false)
        {
            return DOTween.Complete(target, withCallbacks);
        }
    }
}
