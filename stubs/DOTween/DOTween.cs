// Replacement for DOTween (namespace DG.Tweening), written from the game's calls: tweens and
// sequences that move values over the engine's frames, in scaled time or, with SetUpdate(true),
// unscaled time. A hidden updater object steps them each frame, as DOTween's own does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only these eases exist in this stub, far fewer than in DOTween; Unset and any value that
    /// Easing does not list fall back to the OutQuad curve, which is DOTween's default ease.
    /// </summary>
    public enum Ease { Unset, Linear, InQuad, OutQuad, InBack, OutBack, InQuint, OutQuint }

    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        private static DOTweenComponent updater;

        public static Sequence Sequence() => Add(new Sequence());

        internal static T Add<T>(T tween) where T : Tween
        {
            if (!updater)
            {
                var host = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(host);
                updater = host.AddComponent<DOTweenComponent>();
                tweens.Clear();
            }
            tweens.Add(tween);
            return tween;
        }

        public static int Kill(object target, bool complete = false)
        {
            var killed = tweens.Where(t => ReferenceEquals(t.target, target)).ToArray();
            foreach (var tween in killed) tween.Kill(complete);
            return killed.Length;
        }

        internal static void Step(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var tween in tweens.ToArray())
            {
                if (tween.killed || tween.parent != null) continue;
                if (tween.target is UnityEngine.Object obj && !obj) tween.killed = true;
                else tween.Advance(tween.unscaled ? unscaledDeltaTime : deltaTime);
            }
            tweens.RemoveAll(t => t.killed || t.parent != null);
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update() => DOTween.Step(Time.deltaTime, Time.unscaledDeltaTime);

        private void OnDestroy() => DOTween.tweens.Clear();
    }

    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal Ease ease = Ease.OutQuad;
        internal bool unscaled;
        internal TweenCallback onComplete;
        internal TweenCallback onStart;
        internal Sequence parent;
        internal float elapsed;
        internal bool started;
        internal bool completed;
        internal bool killed;
        internal bool playing = true;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        /// <summary>Takes the start values when the tween begins, after its delay.</summary>
        internal virtual void Startup() { }

        /// <summary>Shows the tween at a time from its start, within its loops.</summary>
        internal abstract void Render(float time);

        internal void Advance(float deltaTime)
        {
            if (killed || !playing) return;
            elapsed += deltaTime;
            if (elapsed < delay) return;
            Begin();
            Render(elapsed - delay);
            if (elapsed - delay >= FullDuration) Finish();
        }

        internal void Begin()
        {
            if (started) return;
            started = true;
            Startup();
            onStart?.Invoke();
        }

        internal void Finish()
        {
            if (completed) return;
            completed = true;
            if (parent == null) killed = true;
            onComplete?.Invoke();
        }

        /// <summary>Where a loop of the given length stands at the time: 0 to 1, and 1 only at the very end.</summary>
        internal float LoopPosition(float time, float length, out int loop)
        {
            loop = 0;
            if (length <= 0 || time >= FullDuration) return 1f;
            loop = (int)(time / length);
            return time / length - loop;
        }
    }

    public class Tweener : Tween
    {
        private readonly Action<float> apply;
        private readonly Action startup;
        internal Action makeFrom;

        internal Tweener(object target, float duration, Action startup, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
        }

        internal override void Startup() => startup?.Invoke();

        internal override void Render(float time) => apply(Easing.Evaluate(ease, LoopPosition(time, duration, out _)));

        internal virtual void Rewind() => apply(Easing.Evaluate(ease, 0f));
    }

    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, Tween>> children = new List<KeyValuePair<float, Tween>>();
        private float lastAppendPosition;
        private int renderedLoop;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        public Sequence Append(Tween tween)
        {
            lastAppendPosition = duration;
            return Insert(duration, tween);
        }

        public Sequence Join(Tween tween) => Insert(lastAppendPosition, tween);

        public Sequence Insert(float position, Tween tween)
        {
            tween.parent = this;
            DOTween.tweens.Remove(tween);
            children.Add(new KeyValuePair<float, Tween>(position, tween));
            duration = Math.Max(duration, position + tween.delay + tween.FullDuration);
            return this;
        }

        internal override void Render(float time)
        {
            float within = LoopPosition(time, duration, out int loop) * duration;
            if (loop != renderedLoop)
            {
                renderedLoop = loop;
                foreach (var child in children)
                {
                    child.Value.completed = false;
                    if (child.Value.started && child.Value is Tweener tweener) tweener.Rewind();
                }
            }
            foreach (var child in children)
            {
                var tween = child.Value;
                float local = within - child.Key - tween.delay;
                if (local < 0 || tween.killed) continue;
                tween.Begin();
                tween.Render(Math.Min(local, tween.FullDuration));
                if (local >= tween.FullDuration) tween.Finish();
            }
        }
    }

    internal static class Easing
    {
        private const float Overshoot = 1.70158f;

        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InBack: return t * t * ((Overshoot + 1) * t - Overshoot);
                case Ease.OutBack: t -= 1; return t * t * ((Overshoot + 1) * t + Overshoot) + 1;
                case Ease.InQuint: return t * t * t * t * t;
                case Ease.OutQuint: t -= 1; return t * t * t * t * t + 1;
                default: return -t * (t - 2);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>True runs the tween in unscaled time, so it goes on while the game is paused.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.unscaled = isIndependentUpdate;
            return t;
        }

        /// <summary>-1 loops forever.</summary>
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

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        /// <summary>The tween runs from the given value to the current one, which is set at once.</summary>
        public static Tweener From(this Tweener t)
        {
            t.makeFrom?.Invoke();
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Play(this Tween t)
        {
            if (t != null) t.playing = true;
        }

        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || t.killed) return;
            if (complete) t.Complete();
            t.killed = true;
        }

        /// <summary>Goes to the end at once and calls OnComplete; tweens that loop forever are left.</summary>
        public static void Complete(this Tween t)
        {
            if (t == null || t.killed || t.loops < 0) return;
            t.Begin();
            t.Render(t.FullDuration);
            t.Finish();
        }

        public static float Duration(this Tween t, bool includeLoops = true) =>
            t == null ? 0f : includeLoops ? t.FullDuration : t.duration;
    }

    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            To(target, duration, () => target.localScale, v => target.localScale = v, endValue, Vector3.LerpUnclamped);

        /// <summary>
        /// DOTween's optional snapping argument is absent in this stub, so positions are never
        /// rounded.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            To(target, duration, () => target.position, v => target.position = v, endValue, Vector3.LerpUnclamped);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            To(target, duration, () => target.anchoredPosition.y, y => target.anchoredPosition = new Vector2(target.anchoredPosition.x, y),
                endValue, (a, b, t) => a + (b - a) * t);

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            To(target, duration, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; },
                endValue, (a, b, t) => a + (b - a) * t);

        /// <summary>Random scale kicks that fade out and end on the start scale.</summary>
        public static Tweener DOShakeScale(this Transform target, float duration, float strength = 1f)
        {
            var start = Vector3.one;
            return DOTween.Add(new Tweener(target, duration, () => start = target.localScale, t =>
            {
                // A fresh random offset is drawn on every rendered frame, so the number of kicks
                // follows the frame rate, unlike DOTween, whose vibrato argument sets it.
                float power = strength * (1 - t);
                target.localScale = start + new Vector3(UnityEngine.Random.Range(-power, power), UnityEngine.Random.Range(-power, power), 0);
            }) { ease = Ease.Linear });
        }

        /// <summary>Adds the rotation to the local rotation step by step, so it can run beside other rotations.</summary>
        public static Tweener DOBlendableLocalRotateBy(this Transform target, Vector3 byValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The mode argument is ignored in this stub, unlike DOTween, which uses it; each step
            // always multiplies the local rotation by Euler angles.
            float done = 0f;
            return DOTween.Add(new BlendableTweener(target, duration, () => done = 0f, t =>
            {
                target.localRotation = target.localRotation * Quaternion.Euler(byValue * (t - done));
                done = t;
            }));
        }

        private static Tweener To<T>(object target, float duration, Func<T> getter, Action<T> setter, T endValue, Func<T, T, float, T> lerp)
        {
            var start = default(T);
            var end = endValue;
            bool isFrom = false;
            var tweener = new Tweener(target, duration, () => { if (!isFrom) start = getter(); }, t => setter(lerp(start, end, t)));
            tweener.makeFrom = () =>
            {
                isFrom = true;
                start = endValue;
                end = getter();
                setter(start);
            };
            return DOTween.Add(tweener);
        }

        private class BlendableTweener : Tweener
        {
            private readonly Action restart;

            public BlendableTweener(object target, float duration, Action restart, Action<float> apply) : base(target, duration, restart, apply)
            {
                this.restart = restart;
            }

            internal override void Rewind() => restart();
        }
    }
}
