// Stand-in for DOTween (DG.Tweening): a tween sets its end value and runs its callbacks when the frames
// (Engine.Frame, frame time) reach its end; there are no in-between values. A Sequence plays its appended
// tweens one after another. Kill stops a tween (Kill(true) completes it first); a tween whose target
// object has been destroyed ends silently.
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object target;
        internal float duration, elapsed;
        internal bool done;
        internal TweenCallback onComplete;

        protected Tween(object target, float duration)
        {
            this.target = target;
            this.duration = duration;
            DOTween.active.Add(this);
        }

        internal abstract void ApplyEnd();

        internal virtual void Update(float deltaTime)
        {
            elapsed += deltaTime;
            // Elapsed time only decides when the end value lands. Real DOTween moves the value
            // every frame along an ease and offers delays and loops; this stub has no ease, delay
            // or loop setting.
            if (elapsed + Engine.Epsilon >= duration) Complete();
        }

        internal void Complete()
        {
            if (done) return;
            done = true;
            DOTween.active.Remove(this);
            if (target is UnityEngine.Object o && !o) return;
            ApplyEnd();
            onComplete?.Invoke();
        }

        public void Kill(bool complete = false)
        {
            if (complete) Complete();
            done = true;
            DOTween.active.Remove(this);
        }
    }

    public abstract class Tweener : Tween
    {
        protected Tweener(object target, float duration) : base(target, duration) { }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> parts = new List<KeyValuePair<float, Tween>>();

        internal Sequence() : base(null, 0) { }

        /// <summary>Plays t after everything appended before it.</summary>
        public Sequence Append(Tween t)
        {
            DOTween.active.Remove(t);
            parts.Add(new KeyValuePair<float, Tween>(duration, t));
            duration += t.duration;
            return this;
        }

        internal override void Update(float deltaTime)
        {
            elapsed += deltaTime;
            foreach (var p in parts) if (p.Key + p.Value.duration <= elapsed + Engine.Epsilon) p.Value.Complete();
            if (elapsed + Engine.Epsilon >= duration) Complete();
        }

        internal override void ApplyEnd()
        {
            foreach (var p in parts) p.Value.Complete();
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> active = new List<Tween>();

        static DOTween()
        {
            Engine.Tweens += dt => { foreach (var t in active.ToList()) if (!t.done) t.Update(dt); };
            Engine.Resetting += active.Clear;
        }

        public static Sequence Sequence() => new Sequence();
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            new TweenerCore<Vector3>(target, v => target.localPosition = snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v, endValue, duration);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) => MoveAxis(target, endValue, duration, AxisConstraint.X);
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) => MoveAxis(target, endValue, duration, AxisConstraint.Y);

        static Tweener MoveAxis(Transform target, float endValue, float duration, AxisConstraint axis) =>
            new TweenerCore<float>(target, v =>
            {
                var p = target.localPosition;
                target.localPosition = axis == AxisConstraint.X ? new Vector3(v, p.y, p.z) : new Vector3(p.x, v, p.z);
            }, endValue, duration);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new TweenerCore<Vector3>(target, v => target.localScale = v, endValue, duration);

        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            new TweenerCore<float>(target, v => { var c = target.color; c.a = v; target.color = c; }, endValue, duration);

        /// <summary>Kills the running tweens of this target (completing them first if `complete`).</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            var mine = DOTween.active.Where(t => ReferenceEquals(t.target, target)).ToList();
            foreach (var t in mine) t.Kill(complete);
            return mine.Count;
        }
    }
}
