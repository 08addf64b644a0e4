// Replacement for DOTween (DG.Tweening), written from its callers: tweens of position, scale and
// colour that advance once a frame (the engine stand-in calls Step), with ease, loops, pause,
// kill and a completion callback.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Linear, or the default ease (out-quad).</summary>
    public enum Ease { OutQuad, Linear }

    public class Tween
    {
        internal Component target;
        internal float duration, elapsed;
        internal int loops = 1;
        internal Ease ease;
        internal bool paused, killed;
        internal TweenCallback onComplete;
        /// <summary>Takes the value at the tween's start and gives the setter for an eased 0..1.</summary>
        internal Func<Action<float>> begin;
        internal Action<float> apply;

        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        /// <summary>-1 loops for ever, each loop restarting from the start value.</summary>
        public Tween SetLoops(int loops) { this.loops = loops; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        internal static Tween To(Component target, float duration, Func<Action<float>> begin)
        {
            var t = new Tween { target = target, duration = duration, begin = begin };
            tweens.Add(t);
            return t;
        }

        /// <summary>A tween whose target is destroyed is dropped without a word.</summary>
        internal static void Step(float deltaTime)
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.target == null) tweens.Remove(t);
                if (t.target == null || t.paused || t.killed) continue;
                t.apply ??= t.begin();
                t.elapsed += deltaTime;
                float p = Math.Min(t.elapsed / t.duration, 1);
                t.apply(t.ease == Ease.Linear ? p : 1 - (1 - p) * (1 - p));
                if (p < 1) continue;
                if (t.loops < 0 || --t.loops > 0)
                {
                    t.elapsed = 0;
                    continue;
                }
                tweens.Remove(t);
                try { t.onComplete?.Invoke(); }
                catch (Exception e) { Engine.LogException(e); }
            }
        }
    }

    public static class ShortcutExtensions
    {
        // Exact at e = 1, so a tween ends on its end value.
        static float L(float a, float b, float e) => a * (1 - e) + b * e;
        static Vector3 L(Vector3 a, Vector3 b, float e) => new Vector3(L(a.x, b.x, e), L(a.y, b.y, e), L(a.z, b.z, e));

        public static Tween DOMove(this Transform t, Vector3 end, float duration) =>
            DOTween.To(t, duration, () => { var a = t.position; return e => t.position = L(a, end, e); });

        public static Tween DOMoveX(this Transform t, float end, float duration) =>
            DOTween.To(t, duration, () => { var a = t.position.x; return e => t.position = new Vector3(L(a, end, e), t.position.y, t.position.z); });

        public static Tween DOScale(this Transform t, Vector3 end, float duration) =>
            DOTween.To(t, duration, () => { var a = t.localScale; return e => t.localScale = L(a, end, e); });

        /// <summary>Moves to end while making numJumps hops of jumpPower height.</summary>
        public static Tween DOJump(this Transform t, Vector3 end, float jumpPower, int numJumps, float duration) =>
            DOTween.To(t, duration, () =>
            {
                var a = t.position;
                return e =>
                {
                    float hop = e * numJumps % 1;
                    var p = L(a, end, e);
                    p.y += jumpPower * 4 * hop * (1 - hop);
                    t.position = p;
                };
            });

        public static Tween DOColor(this SpriteRenderer r, Color end, float duration) =>
            DOTween.To(r, duration, () => { var a = r.color; return e => r.color = new Color(L(a.r, end.r, e), L(a.g, end.g, e), L(a.b, end.b, e), L(a.a, end.a, e)); });

        public static void DOPause(this Component target)
        {
            foreach (var t in DOTween.tweens)
                if (t.target == target) t.paused = true;
        }

        public static void DOKill(this Component target)
        {
            foreach (var t in DOTween.tweens.ToArray())
                if (t.target == target)
                {
                    t.killed = true;
                    DOTween.tweens.Remove(t);
                }
        }
    }
}
