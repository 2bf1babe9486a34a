// Stands in for DOTween (DG.Tweening): the UI module shortcuts (Graphic, CanvasGroup, Text, RectTransform).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        static readonly System.Random s_Random = new System.Random();

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Fade(target, endValue, duration);
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return Fade(target, endValue, duration);
        }

        static Tweener Fade(Graphic target, float endValue, float duration)
        {
            float start = 0;
            return new TweenerCore(target, duration,
                () => start = target.color.a,
                t =>
                {
                    Color c = target.color;
                    c.a = Tween.Lerp(start, endValue, t);
                    target.color = c;
                });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float start = 0;
            return new TweenerCore(target, duration,
                () => start = target.alpha,
                t => target.alpha = Tween.Lerp(start, endValue, t));
        }

        // Types endValue over the text there was, one character after another.
        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            string start = "";
            return new TweenerCore(target, duration,
                () => start = target.text ?? "",
                t =>
                {
                    int n = (int)Math.Round(endValue.Length * t);
                    n = Math.Max(0, Math.Min(endValue.Length, n));
                    target.text = endValue.Substring(0, n) + (start.Length > n ? start.Substring(n) : "");
                });
        }

        /// <summary>
        /// In this stub snapping has no effect, here and in DOAnchorPosX, DOAnchorPosY and
        /// DOShakeAnchorPos, whereas in DOTween true rounds the animated values to whole numbers.
        /// </summary>
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 start = Vector2.zero;
            return new TweenerCore(target, duration,
                () => start = target.anchoredPosition,
                t => target.anchoredPosition = Tween.Lerp(start, endValue, t));
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0;
            return new TweenerCore(target, duration,
                () => start = target.anchoredPosition.x,
                t =>
                {
                    Vector2 p = target.anchoredPosition;
                    p.x = Tween.Lerp(start, endValue, t);
                    target.anchoredPosition = p;
                });
        }

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0;
            return new TweenerCore(target, duration,
                () => start = target.anchoredPosition.y,
                t =>
                {
                    Vector2 p = target.anchoredPosition;
                    p.y = Tween.Lerp(start, endValue, t);
                    target.anchoredPosition = p;
                });
        }

        // Jumps between random offsets (each turned about half round from the one before, fading out if asked),
        // and ends where it began.
        public static Tweener DOShakeAnchorPos(this RectTransform target, float duration, float strength = 100, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector2 start = Vector2.zero;
            Vector2[] offsets = null;
            return new TweenerCore(target, duration,
                () =>
                {
                    start = target.anchoredPosition;
                    int n = Math.Max(2, (int)(vibrato * duration));
                    offsets = new Vector2[n + 1];
                    double angle = s_Random.NextDouble() * 360;
                    for (int i = 1; i < n; i++)
                    {
                        float size = fadeOut ? strength * (n - i) / n : strength;
                        double rad = angle * Math.PI / 180;
                        offsets[i] = new Vector2((float)Math.Cos(rad) * size, (float)Math.Sin(rad) * size);
                        angle += 180 + (s_Random.NextDouble() * 2 - 1) * randomness;
                    }
                },
                t =>
                {
                    int last = offsets.Length - 1;
                    float s = Math.Max(0, t) * last;
                    int i = (int)s;
                    if (i >= last)
                    {
                        target.anchoredPosition = start;
                        return;
                    }
                    target.anchoredPosition = start + Tween.Lerp(offsets[i], offsets[i + 1], s - i);
                });
        }
    }
}
