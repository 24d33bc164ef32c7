// Stand-in for DOTween (DG.Tweening): linear tweens, sequences and the Transform shortcuts the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset, Linear
    }

    public enum RotateMode
    {
        Fast
    }

    public abstract class Tween
    {
        internal bool killed;
        internal bool completed;
        internal Ease ease = Ease.Unset;

        public abstract float Duration(bool includeLoops = true);

        public void Kill()
        {
            if (killed) return;
            killed = true;
            DOTween.running.Remove(this);
        }

        // Moves the tween on by dt; returns the time left over once it has completed.
        internal abstract float Advance(float dt);

        internal abstract bool TargetDestroyed();

        protected float Complete(float leftover)
        {
            completed = true;
            return leftover;
        }
    }

    public sealed class Tweener : Tween
    {
        readonly UnityEngine.Object target;
        readonly float duration;
        readonly Func<Action<float>> startup;
        Action<float> apply;
        float elapsed;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            DOTween.running.Add(this);
        }

        public override float Duration(bool includeLoops = true) { return duration; }

        internal override bool TargetDestroyed() { return target == null; }

        internal override float Advance(float dt)
        {
            if (apply == null) apply = startup();
            elapsed += dt;
            if (elapsed < duration)
            {
                // Progress goes straight from elapsed/duration to apply, so every tween here is
                // linear and SetEase has no effect, whereas DOTween eases with OutQuad by default.
                apply(elapsed / duration);
                return 0f;
            }
            apply(1f);
            return Complete(elapsed - duration);
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<object> parts = new List<object>();
        int index;

        internal Sequence()
        {
            DOTween.running.Add(this);
        }

        public Sequence Append(Tween t)
        {
            DOTween.running.Remove(t);
            parts.Add(t);
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            parts.Add(callback);
            return this;
        }

        public override float Duration(bool includeLoops = true)
        {
            float total = 0f;
            foreach (object p in parts)
            {
                if (p is Tween t) total += t.Duration(includeLoops);
            }
            return total;
        }

        internal override bool TargetDestroyed()
        {
            foreach (object p in parts)
            {
                if (p is Tween t && t.TargetDestroyed()) return true;
            }
            return false;
        }

        internal override float Advance(float dt)
        {
            while (index < parts.Count)
            {
                if (killed) return 0f;
                object part = parts[index];
                if (part is TweenCallback callback)
                {
                    index++;
                    callback();
                    continue;
                }
                var t = (Tween)part;
                if (!t.killed)
                {
                    dt = t.Advance(dt);
                    if (!t.completed) return 0f;
                }
                index++;
            }
            return Complete(dt);
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void Advance(float dt)
        {
            foreach (Tween t in running.ToArray())
            {
                if (t.killed) continue;
                if (t.TargetDestroyed())
                {
                    t.Kill();
                    continue;
                }
                t.Advance(dt);
                if (t.completed) t.Kill();
            }
        }

        internal static void Clear()
        {
            running.Clear();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return t => target.localScale = Vector3.Lerp(start, endValue, t);
            });
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return new Tweener(target, duration, () =>
            {
                // Fast: each angle takes the shortest way round.
                Vector3 start = target.eulerAngles;
                Vector3 change = new Vector3(Mathf.DeltaAngle(start.x, endValue.x), Mathf.DeltaAngle(start.y, endValue.y), Mathf.DeltaAngle(start.z, endValue.z));
                return t => target.eulerAngles = start + change * t;
            });
        }
    }
}
