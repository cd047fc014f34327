// Stand-in for the DOTween tweening library: only the members the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

namespace DG.Tweening.Core
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public enum AutoPlay { None, AutoPlaySequences, AutoPlayTweeners, All }
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }
    public enum LoopType { Restart, Yoyo, Incremental }
    /// <summary>
    /// Only these five eases exist here, while DOTween offers many more, so a script that names any
    /// other ease does not compile against this stub.
    /// </summary>
    public enum Ease { Linear, InBack, OutBounce, InOutBack, OutQuad }
    public interface IDOTweenInit { }

    public static class DOTween
    {
        public static AutoPlay defaultAutoPlay = AutoPlay.All;
        internal static readonly List<Tween> active = new List<Tween>(); // top-level tweens only
        static DOTweenComponent driver;
        sealed class Settings : IDOTweenInit { }
        static readonly Settings settings = new Settings();

        /// <summary>
        /// All three arguments are ignored here: the call only creates the driver object and
        /// returns a settings object with no further options, while DOTween applies the recycling,
        /// safe mode and logging choices.
        /// </summary>
        public static IDOTweenInit Init(bool recycleAllByDefault = false, bool useSafeMode = true,
            LogBehaviour logBehaviour = LogBehaviour.ErrorsOnly) { EnsureDriver(); return settings; }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => new Tweener(null, getter, setter, endValue, duration);

        public static Sequence Sequence() => new Sequence();

        // The hidden persistent object whose Update drives every tween.
        internal static void EnsureDriver()
        {
            if (driver != null) return;
            var go = new GameObject("[DOTween]"); Object.DontDestroyOnLoad(go);
            driver = go.AddComponent<DOTweenComponent>();
        }

        internal static void Step(float dt) { foreach (var t in active.ToArray()) t.Step(dt); }

        internal static int PlayTarget(Object target)
        {
            int n = 0; foreach (var t in active) if (ReferenceEquals(t.target, target) && !t.playing) { t.playing = true; n++; }
            return n;
        }
    }

    sealed class DOTweenComponent : MonoBehaviour { void Update() => DOTween.Step(Time.deltaTime); }

    sealed class WaitForTween : CustomYieldInstruction
    {
        readonly Tween t;
        internal WaitForTween(Tween t) => this.t = t;
        public override bool keepWaiting => !t.complete && !t.killed;
    }

    public abstract class Tween
    {
        internal Object target;
        internal float duration, delay, elapsed;
        internal int loops = 1, lastLoop;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool relative, speedBased, playing, started, complete, killed;
        internal TweenCallback onComplete;
        internal Sequence parent;

        internal Tween(Object target, float duration, bool isSequence)
        {
            this.target = target; this.duration = duration;
            var a = DOTween.defaultAutoPlay;
            playing = a == AutoPlay.All || a == (isSequence ? AutoPlay.AutoPlaySequences : AutoPlay.AutoPlayTweeners);
            DOTween.EnsureDriver(); DOTween.active.Add(this);
        }

        public CustomYieldInstruction WaitForCompletion() => new WaitForTween(this);

        internal virtual float Length => duration; // one loop
        internal float FullLength => delay + (loops < 0 ? float.PositiveInfinity : Length * loops);
        internal abstract void Startup();
        internal abstract void Apply(float time, int loop); // render at a time inside one loop
        internal virtual bool TargetGone() => target is not null && target == null;

        internal virtual void Kill() { killed = true; DOTween.active.Remove(this); }

        // Top-level tweens only: advance by dt while playing.
        internal void Step(float dt)
        {
            if (TargetGone()) { Kill(); return; }
            if (!playing || !GoTo(elapsed += dt)) return;
            complete = true; Kill(); onComplete?.Invoke();
        }

        // Renders the tween at time t from its start (delay included); true once all loops are done.
        internal bool GoTo(float t)
        {
            if (!started) { if (t < delay) return false; started = true; Startup(); }
            float len = Length, p = Math.Max(0, t - delay);
            bool done = loops >= 0 && p >= len * loops;
            int loop = done ? Math.Max(loops - 1, 0) : len > 0 ? (int)(p / len) : 0;
            if (loop > lastLoop) Render(lastLoop, len); // finish the loop just left
            lastLoop = loop;
            Render(loop, done ? len : p - loop * len);
            return done;
        }

        void Render(int loop, float local) =>
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? Length - local : local, loop);
    }

    public sealed class Tweener : Tween
    {
        readonly DOGetter<Vector3> get; readonly DOSetter<Vector3> set;
        readonly Vector3 endValue;
        readonly int axis; // -1: all axes, else 0..2: only that component is tweened
        internal bool shortRotation;
        internal Func<float, Vector3> wave; // punch/shake: offset from the start, zero at both ends
        internal Action onStart;
        Vector3 start, change;
        internal Tweener(Object target, DOGetter<Vector3> get, DOSetter<Vector3> set, Vector3 endValue, float duration, int axis = -1)
            : base(target, duration, false) { this.get = get; this.set = set; this.endValue = endValue; this.axis = axis; }

        internal override void Startup()
        {
            onStart?.Invoke();
            start = get();
            var end = relative ? start + endValue : axis < 0 ? endValue : With(start, axis, endValue);
            change = end - start;
            if (shortRotation && !relative) change = new Vector3(Wrap(change.x), Wrap(change.y), Wrap(change.z));
            if (speedBased && duration > 0)
                duration = MathF.Sqrt(change.x * change.x + change.y * change.y + change.z * change.z) / duration;
        }

        internal override void Apply(float time, int loop)
        {
            float f = duration > 0 ? time / duration : 1;
            float e = f >= 1 ? 1 : f <= 0 ? 0 : Eval(ease, f);
            var v = wave != null ? start + wave(e) : start + change * (loopType == LoopType.Incremental ? loop + e : e);
            set(axis < 0 ? v : With(get(), axis, v));
        }

        static Vector3 With(Vector3 v, int a, Vector3 src) =>
            new Vector3(a == 0 ? src.x : v.x, a == 1 ? src.y : v.y, a == 2 ? src.z : v.z);

        static float Wrap(float d) { d %= 360; return d > 180 ? d - 360 : d < -180 ? d + 360 : d; }

        static float Eval(Ease ease, float t)
        {
            const float s = 1.70158f, s2 = s * 1.525f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InBack: return t * t * ((s + 1) * t - s);
                case Ease.InOutBack:
                    t *= 2;
                    if (t < 1) return 0.5f * (t * t * ((s2 + 1) * t - s2));
                    t -= 2; return 0.5f * (t * t * ((s2 + 1) * t + s2) + 2);
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
                default: return -t * (t - 2); // OutQuad
            }
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float pos, Tween t)> items = new List<(float, Tween)>();
        float lastPos, intervalEnd;

        internal Sequence() : base(null, 0, true) { }
        public Sequence Append(Tween t) => Insert(Duration(), t);
        public Sequence Join(Tween t) => Insert(lastPos, t);

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.active.Remove(t); // driven by this sequence from now on
            t.parent = this; t.playing = false;
            if (t.loops < 0) t.loops = 1;
            items.Add((atPosition, t)); lastPos = atPosition; return this;
        }

        public Sequence AppendInterval(float interval) { lastPos = Duration(); intervalEnd = lastPos + interval; return this; }
        public float Duration() { float d = intervalEnd; foreach (var (pos, t) in items) d = Math.Max(d, pos + t.FullLength); return d; }

        internal override float Length => Duration();
        internal override void Startup() { }
        /// <summary>
        /// A sequence passes its plain elapsed time to its children, so SetEase on a sequence
        /// changes nothing here, whereas DOTween eases the whole sequence timeline.
        /// </summary>
        internal override void Apply(float time, int loop)
        {
            foreach (var (pos, t) in items)
            {
                float ct = time - pos;
                if (!t.started && ct < t.delay) continue; // not reached yet
                ct = Math.Clamp(ct, 0, t.FullLength);
                if (t.started && ct == t.elapsed) continue; // unchanged since its last render
                t.elapsed = ct;
                if (t.GoTo(ct) && !t.complete) { t.complete = true; t.onComplete?.Invoke(); }
            }
        }

        internal override bool TargetGone() { foreach (var (_, t) in items) if (t.TargetGone()) return true; return false; }
        internal override void Kill() { base.Kill(); foreach (var (_, t) in items) t.killed = true; }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetSpeedBased<T>(this T t) where T : Tween { t.speedBased = true; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T Play<T>(this T t) where T : Tween { if (t.parent == null && !t.killed) t.playing = true; return t; }
    }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform t, Vector3 end, float d, int axis) => new Tweener(t, () => t.position, v => t.position = v, end, d, axis);
        static Tweener Scale(Transform t, Vector3 end, float d, int axis) => new Tweener(t, () => t.localScale, v => t.localScale = v, end, d, axis);

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) => Move(t, endValue, duration, -1);
        public static Tweener DOMoveX(this Transform t, float endValue, float duration) => Move(t, new Vector3(endValue, 0, 0), duration, 0);
        public static Tweener DOMoveY(this Transform t, float endValue, float duration) => Move(t, new Vector3(0, endValue, 0), duration, 1);
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) => Scale(t, endValue, duration, -1);
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) => Scale(t, new Vector3(0, endValue, 0), duration, 1);
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, () => t.eulerAngles, v => t.rotation = Quaternion.Euler(v), endValue, duration) { shortRotation = true };
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration) =>
            new Tweener(t, () => t.localEulerAngles, v => t.localRotation = Quaternion.Euler(v), endValue, duration) { shortRotation = true };

        public static Tweener DOFade(this Image img, float endValue, float duration) =>
            new Tweener(img, () => new Vector3(img.color.a, 0, 0),
                v => { var c = img.color; img.color = new Color(c.r, c.g, c.b, v.x); }, new Vector3(endValue, 0, 0), duration);

        // vibrato half-waves towards punch and back, fading out; elasticity scales the swings back.
        public static Tweener DOPunchRotation(this Transform t, Vector3 punch, float duration, int vibrato, float elasticity) =>
            RotationOffset(t, duration, f =>
            {
                if (f >= 1) return Vector3.zero;
                float s = MathF.Sin(f * vibrato * MathF.PI); if (s < 0) s *= elasticity;
                return punch * (s * (1 - f));
            });

        // Random points of falling strength, alternating in sign, joined by straight lines; zero at both ends.
        public static Tweener DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato, float randomness)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            var p = new Vector3[n + 1];
            // Here randomness only narrows each axis's random share of strength to between 1 -
            // randomness/180 and 1 (90 gives 0.5 to 1, and 0 gives the full strength every time),
            // whereas in DOTween it sets how far the shake direction may turn.
            float min = 1 - Mathf.Clamp01(randomness / 180f);
            for (int i = 1; i < n; i++)
            {
                float k = (i % 2 == 0 ? -1f : 1f) * (n - i) / n;
                p[i] = new Vector3(strength.x * Random.Range(min, 1f), strength.y * Random.Range(min, 1f),
                    strength.z * Random.Range(min, 1f)) * k;
            }
            return RotationOffset(t, duration, f =>
            {
                if (f >= 1) return Vector3.zero;
                float x = Math.Max(0, f) * n; int i = (int)x;
                return p[i] + (p[i + 1] - p[i]) * (x - i);
            });
        }

        // Local rotation = rotation at start * Euler(offset): exactly the start rotation when the offset is zero.
        static Tweener RotationOffset(Transform t, float duration, Func<float, Vector3> wave)
        {
            Quaternion q0 = default;
            var tw = new Tweener(t, () => Vector3.zero, v => t.localRotation = q0 * Quaternion.Euler(v), Vector3.zero, duration)
                { wave = wave, ease = Ease.Linear };
            tw.onStart = () => q0 = t.localRotation;
            return tw;
        }

        public static int DOPlay(this Transform t) => DOTween.PlayTarget(t);
    }
}
