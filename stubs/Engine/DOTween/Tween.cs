// Stand-in for DOTween's tweens: they advance on EngineHost.Frame, honour delay and loops, then set the end value and call OnComplete.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InExpo, InOutCubic, InQuart, OutSine, OutCubic }
    public enum PathMode { Full3D, Sidescroller2D }
    public enum PathType { Linear, CatmullRom }
    public enum RotateMode { Fast }

    public abstract class Tween
    {
        internal float delay;
        internal int loops = 1;
        internal TweenCallback onComplete;
        internal bool killed;

        // Advances by dt; true once the tween is over (completed or killed).
        internal bool Step(float dt)
        {
            if (killed) return true;
            if (delay > 0f)
            {
                delay -= dt;
                if (delay > 0f) return false;
                dt = -delay;
                delay = 0f;
            }
            if (!Advance(dt)) return false;
            if (loops < 0 || --loops > 0) { Restart(); return false; }
            killed = true;
            onComplete?.Invoke();
            return true;
        }

        // Runs one loop; true when it reaches its end.
        internal abstract bool Advance(float dt);
        internal abstract void Finish();

        /// <summary>
        /// Sequence keeps this empty body, so a looping Sequence does not replay its tweens and
        /// each later loop ends at once, unlike DOTween, which plays the sequence again.
        /// </summary>
        internal virtual void Restart()
        {
        }
    }

    public class Tweener : Tween
    {
        internal readonly UnityEngine.Object mTarget;
        readonly float mDuration;
        readonly Func<Action<float>> mSetup;
        Action<float> mApply;
        float mElapsed;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> setup)
        {
            mTarget = target;
            mDuration = duration;
            mSetup = setup;
            DOTween.Add(this);
        }

        internal override bool Advance(float dt)
        {
            if ((object)mTarget != null && mTarget == null) { killed = true; return false; }
            if (mApply == null) mApply = mSetup();
            mElapsed += dt;
            bool done = mElapsed >= mDuration;
            mApply(done ? 1f : mElapsed / mDuration);
            return done;
        }

        internal override void Restart()
        {
            mElapsed = 0f;
        }

        internal override void Finish()
        {
            if (mApply == null) mApply = mSetup();
            mApply(1f);
            onComplete?.Invoke();
        }
    }

    public sealed class Sequence : Tween
    {
        internal readonly List<Tween> tweens = new List<Tween>();
        int mIndex;

        internal Sequence()
        {
            DOTween.Add(this);
        }

        internal override bool Advance(float dt)
        {
            while (mIndex < tweens.Count && tweens[mIndex].Step(dt))
            {
                mIndex++;
                dt = 0f;
            }
            return mIndex >= tweens.Count;
        }

        internal override void Finish()
        {
            for (; mIndex < tweens.Count; mIndex++)
                if (!tweens[mIndex].killed) tweens[mIndex].Finish();
            onComplete?.Invoke();
        }
    }

    public class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>
        /// destroy is ignored; DOTween also empties its pools and resets its settings when it is
        /// true.
        /// </summary>
        public static void Clear(bool destroy = false)
        {
            foreach (Tween t in running) t.killed = true;
            running.Clear();
        }

        internal static void Add(Tween t)
        {
            if (!hooked)
            {
                hooked = true;
                EngineHost.Frame += Update;
            }
            running.Add(t);
        }

        internal static void Remove(Tween t)
        {
            running.Remove(t);
        }

        internal static int Kill(UnityEngine.Object target)
        {
            int n = 0;
            foreach (Tween t in running)
                if (t is Tweener w && ReferenceEquals(w.mTarget, target) && !t.killed) { t.killed = true; n++; }
            return n;
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in running.ToArray())
                if (t.Step(dt)) running.Remove(t);
        }
    }
}
