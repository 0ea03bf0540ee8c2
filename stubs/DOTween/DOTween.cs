// Stand-in for DOTween (asset-store package, not served by any registry): delayed calls, colour tweens and sequences with eases and loops, advanced as the Unity stand-in host steps frames.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three eases exist in this stub; DOTween's Ease enum has many more, such as InSine and
    /// OutBounce.
    /// </summary>
    public enum Ease { Linear, InOutSine, OutQuad }

    /// <summary>
    /// DOTween also has LoopType.Incremental, which this stub lacks.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal Ease ease;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onComplete;
        internal float elapsed;
        internal int createdFrame = Time.frameCount;

        internal abstract float Duration { get; }
        internal abstract bool TargetGone { get; }
        // Puts the animated values where they are `time` seconds into one loop (ease applied here).
        internal abstract void Goto(float time);

        internal float Eased(float time)
        {
            if (Duration <= 0f) return 1f;
            float t = Mathf.Clamp01(time / Duration);
            switch (ease)
            {
                case Ease.InOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1f);
                case Ease.OutQuad: return -t * (t - 2f);
                default: return t;
            }
        }

        // Advances a playing (top-level) tween; true once it has completed.
        internal bool Advance(float dt)
        {
            elapsed += dt;
            float d = Duration;
            if (loops > 0 && elapsed + 1e-5f >= d * loops)
            {
                Goto(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : d);
                if (onComplete != null)
                {
                    try { onComplete(); }
                    catch (Exception e) { Debug.LogError(e.ToString()); }
                }
                return true;
            }
            if (d <= 0f) return false;
            int loop = (int)(elapsed / d);
            float local = elapsed - loop * d;
            Goto(loopType == LoopType.Yoyo && loop % 2 == 1 ? d - local : local);
            return false;
        }
    }

    public class Tweener : Tween
    {
        readonly float duration;
        readonly UnityEngine.Object target;
        readonly Func<Color> getter;
        readonly Action<Color> setter;
        readonly Color endValue;
        Color startValue;
        bool started;

        internal Tweener(UnityEngine.Object target, Func<Color> getter, Action<Color> setter, Color endValue, float duration)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            ease = Ease.OutQuad;
            TweenManager.Add(this);
        }

        internal override float Duration => duration;
        internal override bool TargetGone => target == null;

        internal override void Goto(float time)
        {
            if (!started)
            {
                startValue = getter();
                started = true;
            }
            setter(Color.Lerp(startValue, endValue, Eased(time)));
        }
    }

    public class Sequence : Tween
    {
        readonly List<Tween> children = new List<Tween>();
        readonly List<float> starts = new List<float>();
        float duration;
        float reached = -1f;

        internal Sequence(float interval = 0f)
        {
            duration = interval;
            TweenManager.Add(this);
        }

        internal override float Duration => duration;

        internal override bool TargetGone
        {
            get
            {
                foreach (Tween t in children)
                    if (t.TargetGone) return true;
                return false;
            }
        }

        public Sequence Append(Tween t)
        {
            TweenManager.Remove(t);
            children.Add(t);
            starts.Add(duration);
            duration += t.Duration;
            return this;
        }

        internal override void Goto(float time)
        {
            float at = Eased(time) * duration;
            // Children past `at` that already ran go back to their start (last first), then the earlier ones play up to `at`.
            for (int i = children.Count - 1; i >= 0; i--)
                if (starts[i] > at && starts[i] <= reached) children[i].Goto(0f);
            for (int i = 0; i < children.Count; i++)
                if (starts[i] <= at) children[i].Goto(Mathf.Min(at - starts[i], children[i].Duration));
            reached = Mathf.Max(reached, at);
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }
    }

    public static class DOVirtual
    {
        /// <summary>
        /// This stub takes no ignoreTimeScale argument; DOTween's DelayedCall has one, true by
        /// default.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            Sequence s = new Sequence(delay);
            s.onComplete = callback;
            return s;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return new Tweener(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOColor(this Light target, Color endValue, float duration)
        {
            return new Tweener(target, () => target.color, c => target.color = c, endValue, duration);
        }
    }

    // Plays the top-level tweens on each stepped frame, from the frame after the one they were made in.
    static class TweenManager
    {
        static readonly List<Tween> playing = new List<Tween>();

        static TweenManager()
        {
            UnityHost.FrameStepped += Update;
            UnityHost.WorldReset += playing.Clear;
        }

        internal static void Add(Tween t) => playing.Add(t);

        internal static void Remove(Tween t) => playing.Remove(t);

        static void Update()
        {
            foreach (Tween t in playing.ToArray())
            {
                if (t.createdFrame == Time.frameCount || !playing.Contains(t)) continue;
                if (t.TargetGone || t.Advance(Time.deltaTime)) playing.Remove(t);
            }
        }
    }
}
