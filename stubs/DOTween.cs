// Stand-in for DOTween (DG.Tweening), which is not served here: a small working replacement written
// from its callers. A tween runs over the engine's frames, linear from the value at its start to its end.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear
    }

    public enum RotateMode
    {
        FastBeyond360
    }

    public class Tweener
    {
        internal Component target;
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Vector3 to;
        internal float duration;
        private Vector3 from;
        private float elapsed = -1;
        private int loops = 1;
        private TweenCallback onComplete;

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        // 只用到线性
        public Tweener SetEase(Ease ease)
        {
            // This stub ignores the ease, so every tween stays linear, unlike DOTween, which
            // applies the chosen ease and defaults to OutQuad.
            return this;
        }

        /// <summary>
        /// This stub ends a count of -1 on its first step, because duration times loops is
        /// negative, unlike DOTween, where -1 loops forever.
        /// </summary>
        public Tweener SetLoops(int count)
        {
            loops = count;
            return this;
        }

        // 走一帧，播完返回 true
        internal bool step(float deltaTime)
        {
            if (elapsed < 0)
            {
                from = getter();
                elapsed = 0;
            }
            elapsed += deltaTime;
            if (elapsed >= duration * loops)
            {
                return true;
            }
            setter(from + (to - from) * (elapsed % duration / duration));
            return false;
        }

        internal void complete()
        {
            setter(to);
            onComplete?.Invoke();
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tweener> tweens = new List<Tweener>();

        internal static Tweener play(Component target, Func<Vector3> getter, Action<Vector3> setter, Vector3 to, float duration)
        {
            Tweener tween = new Tweener { target = target, getter = getter, setter = setter, to = to, duration = duration };
            tweens.Add(tween);
            return tween;
        }

        internal static void update(float deltaTime)
        {
            foreach (Tweener tween in tweens.ToArray())
            {
                if (tweens.Contains(tween) && tween.step(deltaTime))
                {
                    tweens.Remove(tween);
                    tween.complete();
                }
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return DOTween.play(t, () => t.localScale, v => t.localScale = v, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return DOTween.play(t, () => t.position, v => t.position = v, endValue, duration);
        }

        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode)
        {
            return DOTween.play(t, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue, duration);
        }

        public static void DOKill(this Component target, bool complete)
        {
            foreach (Tweener tween in DOTween.tweens.FindAll(tw => tw.target == target))
            {
                DOTween.tweens.Remove(tween);
                if (complete)
                {
                    tween.complete();
                }
            }
        }
    }
}
