// Stand-in for DOTween's shortcut and settings extensions (values move linearly; Ease is accepted and ignored).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Vector3 Lerp(Vector3 a, Vector3 b, float f)
        {
            return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
        }

        static Tweener To(UnityEngine.Object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 from = get();
                return f => set(Lerp(from, end, f));
            });
        }

        static Tweener To(UnityEngine.Object target, float duration, Func<float> get, Action<float> set, float end)
        {
            return new Tweener(target, duration, () =>
            {
                float from = get();
                return f => set(from + (end - from) * f);
            });
        }

        /// <summary>
        /// snapping is ignored; DOTween rounds the moved values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.position, v => t.position = v, endValue);
        }

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.localPosition, v => t.localPosition = v, endValue);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.localPosition.x, x => t.localPosition = new Vector3(x, t.localPosition.y, t.localPosition.z), endValue);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return To(t, duration, () => t.localPosition.y, y => t.localPosition = new Vector3(t.localPosition.x, y, t.localPosition.z), endValue);
        }

        /// <summary>
        /// mode is ignored and the Euler angles are blended one by one, so 350 to 10 degrees turns
        /// back through 340 degrees, where DOTween's Fast mode takes the 20 degree short way.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return To(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue);
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return To(t, duration, () => t.localScale, v => t.localScale = v, endValue);
        }

        /// <summary>
        /// pathType, pathMode, resolution and gizmoColor are ignored, so the path is always
        /// straight segments from the current position, and each segment gets an equal share of the
        /// time whatever its length, unlike DOTween, which moves at even speed along the path.
        /// </summary>
        public static Tweener DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear,
            PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
        {
            return new Tweener(t, duration, () =>
            {
                List<Vector3> pts = new List<Vector3> { t.position };
                pts.AddRange(path);
                return f =>
                {
                    if (pts.Count < 2) return;
                    float p = f * (pts.Count - 1);
                    int i = Math.Min((int)p, pts.Count - 2);
                    t.position = Lerp(pts[i], pts[i + 1], p - i);
                };
            });
        }

        public static Tweener DOColor(this Material m, Color endValue, float duration)
        {
            return new Tweener(m, duration, () =>
            {
                Color from = m.color;
                return f => m.color = Color.Lerp(from, endValue, f);
            });
        }

        public static Tweener DOIntensity(this Light l, float endValue, float duration)
        {
            return To(l, duration, () => l.intensity, v => l.intensity = v, endValue);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            t.loops = loops;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            DOTween.Remove(t);
            s.tweens.Add(t);
            return s;
        }
    }

    public static class TweenExtensions
    {
        public static int DOKill(this Component target)
        {
            return DOTween.Kill(target);
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t.killed) return;
            t.killed = true;
            if (complete) t.Finish();
        }

        public static T Play<T>(this T t) where T : Tween
        {
            return t;
        }
    }
}
