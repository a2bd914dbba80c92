// Stand-in for DOTween (DG.Tweening): tweens of an int, float or Vector3 and the DOScale,
// DOAnchorPosX and DOFade shortcuts, run each frame in scaled time with Linear, OutQuad (the
// default), OutCirc and OutBounce eases, a delay, a completion callback and Kill. A tween reads its
// start value when it starts, after its delay; one on a destroyed object is dropped.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T value);

    public enum Ease
    {
        Linear,
        OutQuad,
        OutCirc,
        OutBounce
    }

    public class Tween
    {
        internal float duration, delay, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;
        internal Func<Action<float>> begin;
        Action<float> apply;
        bool killed;

        public void Kill(bool complete = false)
        {
            if (!killed && complete)
            {
                Finish();
            }
            killed = true;
        }

        void Finish()
        {
            apply = apply ?? begin();
            apply(1);
            killed = true;
            onComplete?.Invoke();
        }

        /// <summary>Advances the tween; false once it is over.</summary>
        internal bool Update(float deltaTime)
        {
            if (killed || ((object)target != null && target == null))
            {
                return false;
            }
            elapsed += deltaTime;
            if (elapsed + 1e-6f < delay)
            {
                return true;
            }
            float t = duration <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / duration);
            if (t + 1e-6f >= 1)
            {
                Finish();
                return false;
            }
            apply = apply ?? begin();
            apply(Evaluate(ease, t));
            return true;
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutCirc:
                    return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.OutBounce:
                    if (t < 1 / 2.75f)
                        return 7.5625f * t * t;
                    if (t < 2 / 2.75f)
                        return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
                    if (t < 2.5f / 2.75f)
                        return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
                    return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
                default:
                    return t * (2 - t);
            }
        }
    }

    public class Tweener : Tween
    {
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();

        public static Tweener To<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration)
        {
            return Start<T>(null, getter, setter, endValue, duration);
        }

        internal static Tweener Start<T>(UnityEngine.Object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration)
        {
            var tween = new Tweener { duration = duration, target = target };
            tween.begin = () =>
            {
                T from = getter();
                return t => setter(Lerp(from, endValue, t));
            };
            running.Add(tween);
            return tween;
        }

        static T Lerp<T>(T from, T to, float t)
        {
            object result;
            if (from is int a && to is int b)
                result = (int)Math.Round(a + (b - a) * t);
            else if (from is float c && to is float d)
                result = c + (d - c) * t;
            else
                result = Vector3.Lerp((Vector3)(object)from, (Vector3)(object)to, t);
            return (T)result;
        }

        /// <summary>
        /// Tweens advance only when this is called with a frame's time, unlike DOTween, which
        /// updates its running tweens by itself every frame.
        /// </summary>
        internal static void Update(float deltaTime)
        {
            foreach (Tween tween in running.ToArray())
            {
                if (!tween.Update(deltaTime))
                {
                    running.Remove(tween);
                }
            }
        }

        internal static void Clear() { running.Clear(); }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOTween.Start(target, () => target.localScale, v => target.localScale = v, Vector3.one * endValue, duration);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            return DOTween.Start(target, () => target.anchoredPosition.x, x => target.anchoredPosition = new Vector2(x, target.anchoredPosition.y), endValue, duration);
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return DOTween.Start(target, () => target.color.a, a =>
            {
                Color c = target.color;
                target.color = new Color(c.r, c.g, c.b, a);
            }, endValue, duration);
        }

        public static T SetEase<T>(this T tween, Ease ease) where T : Tween
        {
            tween.ease = ease;
            return tween;
        }

        public static T SetDelay<T>(this T tween, float delay) where T : Tween
        {
            tween.delay = delay;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }
}
