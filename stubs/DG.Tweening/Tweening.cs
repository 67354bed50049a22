// Stand-in for DOTween (DG.Tweening): tweens that really move, scale, rotate, fade and zoom their target
// over their duration (scaled time, DOTween's default OutQuad ease), advanced once per frame by Engine;
// a duration of 0 applies at once. A tween whose target is destroyed stops.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// This stub has only Fast, unlike DOTween, which also has FastBeyond360, WorldAxisAdd and
    /// LocalAxisAdd; DOLocalRotate here ignores the mode.
    /// </summary>
    public enum RotateMode
    {
        Fast = 0
    }

    /// <summary>
    /// This stub has only None, unlike DOTween, which also has X, Y, Z and W; DOLookAt here ignores
    /// the constraint.
    /// </summary>
    public enum AxisConstraint
    {
        None = 0
    }

    public abstract class Tween
    {
        static readonly List<Tween> s_Running = new List<Tween>();
        static bool s_Hooked;

        internal UnityEngine.Object m_Target;
        internal float m_Duration;
        internal float m_Elapsed;
        internal Action<float> m_Apply;
        internal bool m_Eased = true;

        internal static Tweener Run(UnityEngine.Object target, float duration, Action<float> apply, bool eased = true)
        {
            if (!s_Hooked)
            {
                s_Hooked = true;
                Engine.AddFrameHook(StepAll, () => s_Running.Clear());
            }
            Tweener t = new TweenerImpl { m_Target = target, m_Duration = duration, m_Apply = apply, m_Eased = eased };
            if (duration <= 0f) apply(1f);
            else s_Running.Add(t);
            return t;
        }

        static void StepAll()
        {
            foreach (Tween t in s_Running.ToArray())
            {
                if (!t.m_Target)
                {
                    s_Running.Remove(t);
                    continue;
                }
                t.m_Elapsed += Time.deltaTime;
                float k = Mathf.Clamp01(t.m_Elapsed / t.m_Duration);
                t.m_Apply(t.m_Eased ? k * (2f - k) : k);
                if (k >= 1f) s_Running.Remove(t);
            }
        }
    }

    public abstract class Tweener : Tween { }

    sealed class TweenerImpl : Tweener { }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float k) { return a + (b - a) * k; }

        /// <summary>
        /// These move tweens ignore snapping, unlike DOTween, which rounds the values to whole
        /// numbers when snapping is true.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = target.position;
            return Tween.Run(target, duration, k => target.position = from + (endValue - from) * k);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = target.position.x;
            return Tween.Run(target, duration, k => { Vector3 p = target.position; p.x = Lerp(from, endValue, k); target.position = p; });
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = target.position.y;
            return Tween.Run(target, duration, k => { Vector3 p = target.position; p.y = Lerp(from, endValue, k); target.position = p; });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = target.localPosition;
            return Tween.Run(target, duration, k => target.localPosition = from + (endValue - from) * k);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = target.localPosition.x;
            return Tween.Run(target, duration, k => { Vector3 p = target.localPosition; p.x = Lerp(from, endValue, k); target.localPosition = p; });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float from = target.localPosition.y;
            return Tween.Run(target, duration, k => { Vector3 p = target.localPosition; p.y = Lerp(from, endValue, k); target.localPosition = p; });
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Quaternion from = target.localRotation;
            Quaternion to = Quaternion.Euler(endValue);
            return Tween.Run(target, duration, k => target.localRotation = k >= 1f ? to : Quaternion.Slerp(from, to, k));
        }

        public static Tweener DOLookAt(this Transform target, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null)
        {
            Quaternion from = target.rotation;
            Vector3 dir = towards - target.position;
            Quaternion to = dir.sqrMagnitude > 0f ? Quaternion.LookRotation(dir, up ?? Vector3.up) : from;
            return Tween.Run(target, duration, k => target.rotation = k >= 1f ? to : Quaternion.Slerp(from, to, k));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.localScale;
            Vector3 to = new Vector3(endValue, endValue, endValue);
            return Tween.Run(target, duration, k => target.localScale = from + (to - from) * k);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            float from = target.localScale.y;
            return Tween.Run(target, duration, k => { Vector3 s = target.localScale; s.y = Lerp(from, endValue, k); target.localScale = s; });
        }

        /// <summary>Swings the scale around its start value and ends on it.</summary>
        public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
        {
            // Elasticity is ignored here, unlike DOTween, where it sets how far the scale swings
            // past its start value when bouncing back.
            Vector3 from = target.localScale;
            return Tween.Run(target, duration, k => target.localScale = from + punch * ((float)Math.Sin(k * Math.PI * Math.Max(1, vibrato)) * (1f - k)), false);
        }

        /// <summary>Shakes the rotation around its start value and ends on it.</summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, float strength = 90, int vibrato = 10, float randomness = 90, bool fadeOut = true)
        {
            // This shake is a fixed sine around the local z axis and ignores randomness, unlike
            // DOTween, which shakes in random directions.
            Quaternion from = target.localRotation;
            return Tween.Run(target, duration, k =>
            {
                float angle = strength * 0.1f * (float)Math.Sin(k * Math.PI * Math.Max(1, vibrato)) * (fadeOut ? 1f - k : 1f);
                target.localRotation = from * Quaternion.Euler(0f, 0f, angle);
            }, false);
        }

        public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
        {
            float from = target.orthographicSize;
            return Tween.Run(target, duration, k => target.orthographicSize = Lerp(from, endValue, k));
        }
    }

    public static class ShortcutExtensions46
    {
        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            float from = target.color.a;
            return Tween.Run(target, duration, k => { Color c = target.color; c.a = from + (endValue - from) * k; target.color = c; });
        }
    }
}
