// Working replacement for the DOTween calls the game makes: tweens on a Transform or a SpriteRenderer that
// really interpolate over frames in scaled time, with delay, ease, loops, OnComplete and pause / play by
// target. Player.Frame ticks them once a frame; a tween dies with its target's object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DG.Tweening
{
    /// <summary>
    /// Only three of DOTween's many eases exist in this stub; OutQuad is the default, as in
    /// DOTween.
    /// </summary>
    public enum Ease { Linear, OutQuad, OutBack }

    public enum LoopType { Restart, Yoyo }

    public delegate void TweenCallback();

    public class Tween
    {
        internal object target;
        internal GameObject owner;
        internal float duration, delay;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal TweenCallback onComplete;
        internal bool started, paused, killed, fresh = true;
        internal double elapsed;
        /// <summary>Reads the start value when the tween starts, after its delay.</summary>
        internal Action begin;
        /// <summary>Sets the target at an eased progress from 0 to 1.</summary>
        internal Action<float> apply;

        internal void Update(float dt)
        {
            if (fresh) fresh = false;
            else elapsed += dt;
            if (!started)
            {
                if (elapsed < delay - 1e-6) return;
                started = true;
                begin();
            }
            double local = elapsed - delay;
            if (duration <= 0)
            {
                Finish(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
                return;
            }
            int cycle = (int)Math.Floor(local / duration + 1e-6);
            if (loops >= 0 && cycle >= loops)
            {
                Finish(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1);
                return;
            }
            float t = (float)(local / duration - cycle);
            if (t < 0) t = 0;
            if (loopType == LoopType.Yoyo && cycle % 2 == 1) t = 1 - t;
            apply(Evaluate(ease, t));
        }

        void Finish(float t)
        {
            apply(t);
            killed = true;
            try
            {
                onComplete?.Invoke();
            }
            catch (Exception e)
            {
                Player.ReportException(e);
            }
        }

        static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutBack:
                    const float s = 1.70158f;
                    float u = t - 1;
                    return u * u * ((s + 1) * u + s) + 1;
                default:
                    return -t * (t - 2);
            }
        }
    }

    /// <summary>
    /// Adds nothing in this stub, while DOTween's Tweener has members of its own, such as
    /// ChangeEndValue.
    /// </summary>
    public class Tweener : Tween { }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static bool ticking;

        internal static Tweener Add(object target, GameObject owner, float duration, Action begin, Action<float> apply)
        {
            // One made by a script this frame starts at this frame's tick; one made in an OnComplete, at the next.
            Tweener t = new Tweener { target = target, owner = owner, duration = duration, begin = begin, apply = apply, fresh = !ticking };
            tweens.Add(t);
            return t;
        }

        internal static void Tick(float dt)
        {
            ticking = true;
            foreach (Tween t in tweens.ToList())
            {
                if (t.killed) continue;
                if (t.owner == null)
                {
                    t.killed = true;
                    continue;
                }
                if (!t.paused) t.Update(dt);
            }
            tweens.RemoveAll(t => t.killed);
            ticking = false;
        }

        internal static void Clear() { tweens.Clear(); }

        public static int Pause(object targetOrId)
        {
            int n = 0;
            foreach (Tween t in tweens.Where(t => Equals(t.target, targetOrId) && !t.paused))
            {
                t.paused = true;
                n++;
            }
            return n;
        }

        public static int Play(object targetOrId)
        {
            int n = 0;
            foreach (Tween t in tweens.Where(t => Equals(t.target, targetOrId) && t.paused))
            {
                t.paused = false;
                n++;
            }
            return n;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Vector3 Snap(Vector3 v, bool snapping)
        {
            return snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, target.gameObject, duration, () => from = target.position,
                t => target.position = Snap(Vector3.Lerp(from, endValue, t), snapping));
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return MoveAxis(target, false, false, endValue, duration, snapping);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, target.gameObject, duration, () => from = target.localPosition,
                t => target.localPosition = Snap(Vector3.Lerp(from, endValue, t), snapping));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return MoveAxis(target, true, false, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return MoveAxis(target, true, true, endValue, duration, snapping);
        }

        /// <summary>Moves one axis (x, or y when y is set) of the position or the local position.</summary>
        static Tweener MoveAxis(Transform target, bool local, bool y, float endValue, float duration, bool snapping)
        {
            float from = 0;
            return DOTween.Add(target, target.gameObject, duration, () =>
            {
                Vector3 p = local ? target.localPosition : target.position;
                from = y ? p.y : p.x;
            }, t =>
            {
                Vector3 p = local ? target.localPosition : target.position;
                float v = from + (endValue - from) * t;
                if (y) p.y = v;
                else p.x = v;
                p = Snap(p, snapping);
                if (local) target.localPosition = p;
                else target.position = p;
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, target.gameObject, duration, () => from = target.localScale,
                t => target.localScale = Vector3.Lerp(from, endValue, t));
        }

        /// <summary>Shakes around the start position: a new random offset every frame, shrinking to nothing; ends where it began.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            System.Random rng = new System.Random();
            Tweener tween = null;
            tween = DOTween.Add(target, target.gameObject, duration, () => from = target.position, t =>
            {
                if (t >= 1 || tween.killed)
                {
                    target.position = from;
                    return;
                }
                // vibrato and randomness are never read: the offset gets a new direction at any
                // angle in the XY plane on every tick, where DOTween uses vibrato to set how often
                // it shakes and randomness to limit how far the direction may turn.
                double angle = rng.NextDouble() * Math.PI * 2;
                float r = strength * (1 - t);
                target.position = Snap(from + new Vector3((float)Math.Cos(angle) * r, (float)Math.Sin(angle) * r, 0), snapping);
            });
            return tween;
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(target, target.gameObject, duration, () => from = target.color.a, t =>
            {
                Color c = target.color;
                c.a = from + (endValue - from) * t;
                target.color = c;
            });
        }
    }
}
