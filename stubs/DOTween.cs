// Stand-in for the DOTween animation library: the tweens and sequences that the game's scripts
// build. Values move frame by frame from the engine loop and callbacks run when reached.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public class Tween
    {
        internal object target;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool relative;
        internal bool unscaled;
        internal bool complete;
        internal bool killed;
        internal float position;
        internal Func<bool, Action<float>> setup;
        internal Action<float> apply;
        internal Action onComplete;

        internal virtual float Length => loops < 0 ? float.PositiveInfinity : duration * loops;

        /// <summary>SetUpdate(true) on a tween inside a sequence runs that sequence on unscaled time too.</summary>
        internal virtual bool Unscaled => unscaled;

        internal virtual bool Running(object of) => !complete && !killed && target == of;

        /// <summary>Moves to a time from the tween's start; the start value is read the first time.</summary>
        internal virtual void Goto(float time)
        {
            if (complete || killed) return;
            apply ??= setup?.Invoke(relative) ?? (p => { });
            int loop = duration > 0 ? (int)(time / duration) : 0;
            float progress = duration > 0 ? time / duration - loop : 1;
            if (time >= Length)
            {
                complete = true;
                loop = loops - 1;
                progress = 1;
            }
            // Progress is applied linearly here. DOTween eases by default with OutQuad, so values
            // between start and end differ from the library's, though the start and end values
            // match.
            apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - progress : progress);
            if (complete) onComplete?.Invoke();
        }
    }

    public class Sequence : Tween
    {
        private readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
        private float lastAt;

        internal override float Length => items.Select(p => p.at + p.tween.Length).DefaultIfEmpty(0).Max();

        internal override bool Unscaled => unscaled || items.Any(p => p.tween.Unscaled);

        internal override bool Running(object of) => base.Running(of) || !complete && !killed && items.Any(p => p.tween.Running(of));

        public Sequence Insert(float at, Tween tween)
        {
            if (tween == null) return this;
            DOTween.tweens.Remove(tween);
            items.Add((at, tween));
            return this;
        }

        public Sequence Append(Tween tween)
        {
            lastAt = Length;
            return Insert(lastAt, tween);
        }

        public Sequence Join(Tween tween) => Insert(lastAt, tween);

        public Sequence AppendCallback(Action callback) => Insert(Length, new Tween { onComplete = callback });

        internal override void Goto(float time)
        {
            if (complete || killed) return;
            foreach (var (at, tween) in items.ToList())
            {
                if (time >= at) tween.Goto(time - at);
            }
            if (time >= Length)
            {
                complete = true;
                onComplete?.Invoke();
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        public static Sequence Sequence() => Add(new Sequence());

        public static bool IsTweening(object target) => tweens.Any(p => p.Running(target));

        internal static T Add<T>(T tween) where T : Tween
        {
            tweens.Add(tween);
            return tween;
        }

        internal static Tween To(object target, float duration, Func<bool, Action<float>> setup) =>
            Add(new Tween { target = target, duration = duration, setup = setup });

        /// <summary>Called once a frame by the engine loop.</summary>
        internal static void Update()
        {
            foreach (var tween in tweens.ToList())
            {
                tween.position += tween.Unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
                tween.Goto(tween.position);
                if (tween.complete || tween.killed) tweens.Remove(tween);
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T tween, int loops, LoopType loopType) where T : Tween
        {
            tween.loops = loops;
            tween.loopType = loopType;
            return tween;
        }

        public static T SetRelative<T>(this T tween) where T : Tween
        {
            tween.relative = true;
            return tween;
        }

        public static T SetUpdate<T>(this T tween, bool isIndependentUpdate) where T : Tween
        {
            tween.unscaled = isIndependentUpdate;
            return tween;
        }

        public static T OnComplete<T>(this T tween, Action action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOFade(this CanvasGroup target, float endValue, float duration) =>
            DOTween.To(target, duration, relative =>
            {
                float from = target.alpha;
                float to = relative ? from + endValue : endValue;
                return p => target.alpha = from + (to - from) * p;
            });

        public static Tween DOScale(this Transform target, float endValue, float duration) =>
            target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration) =>
            DOTween.To(target, duration, relative =>
            {
                var from = target.localScale;
                var to = relative ? from + endValue : endValue;
                return p => target.localScale = from + (to - from) * p;
            });

        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            DOTween.To(target, duration, relative =>
            {
                var from = target.anchoredPosition;
                var to = relative ? from + endValue : endValue;
                return p => target.anchoredPosition = from + (to - from) * p;
            });

        /// <summary>Random offsets up to the strength, back at the start when done.</summary>
        public static Tween DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut) =>
            DOTween.To(target, duration, relative =>
            {
                // vibrato, randomness, snapping and fadeOut are ignored here: each frame draws a
                // fresh x and y offset up to the strength. DOTween uses them to shape the shake.
                var from = target.localPosition;
                return p => target.localPosition = p < 1
                    ? from + new Vector3(UnityEngine.Random.Range(-strength, strength), UnityEngine.Random.Range(-strength, strength))
                    : from;
            });

        public static void DOKill(this Component target)
        {
            // There is no complete flag, unlike DOTween's DOKill. Killed tweens stay where they
            // are and their OnComplete does not run, as in DOTween when complete is false.
            DOTween.tweens.Where(p => p.Running(target)).ToList().ForEach(p => p.killed = true);
        }
    }
}
