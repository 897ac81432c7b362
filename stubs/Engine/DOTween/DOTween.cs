// Stand-in for DOTween (DG.Tweening, Demigiant): Vector3 tweens on Transforms run linearly over simulated time
// in the frame loop (ease is ignored), then call OnComplete once; DOTweenAnimation records restarts.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, OutBack, InBack, InOutBack }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public abstract class Tween
    {
        internal object target;
        internal TweenCallback onComplete;
        internal float duration, delay, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool unscaled, playing = true, killed, started;

        public bool IsActive() => !killed;
        public bool IsPlaying() => !killed && playing;
        public void Play() => playing = true;
        public void Pause() => playing = false;
        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete) { Finish(); return; }
            killed = true;
            DOTween.tweens.Remove(this);
        }
        public void Complete() { if (!killed) Finish(); }
        public void Restart()
        {
            if (killed) return;
            if (started) Apply(0f);
            elapsed = 0f;
            playing = true;
        }

        internal abstract void Capture();
        internal abstract void Apply(float progress);

        void Finish()
        {
            if (!started) { started = true; Capture(); }
            Apply(loopType == LoopType.Yoyo && loops > 0 && loops % 2 == 0 ? 0f : 1f);
            killed = true;
            DOTween.tweens.Remove(this);
            onComplete?.Invoke();
        }

        internal void Advance(float dt)
        {
            if (killed || !playing) return;
            if (target is UnityEngine.Object o && !o) { Kill(); return; }
            elapsed += dt;
            if (elapsed < delay) return;
            if (!started) { started = true; Capture(); }
            float local = elapsed - delay;
            int loop = duration > 0f ? (int)(local / duration) : int.MaxValue;
            if (loops >= 0 && loop >= loops) { Finish(); return; }
            float p = (local - loop * duration) / duration;
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - p : p);
        }
    }

    public abstract class Tweener : Tween { }

    sealed class Vector3Tweener : Tweener
    {
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly Vector3 to;
        Vector3 from;
        internal Vector3Tweener(object target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            this.target = target; this.get = get; this.set = set; this.to = to; this.duration = duration;
            DOTween.tweens.Add(this);
        }
        internal override void Capture() => from = get();
        internal override void Apply(float p) => set(from + (to - from) * p);
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray()) if (ReferenceEquals(t.target, targetOrId)) { t.Kill(complete); n++; }
            return n;
        }
        public static int KillAll(bool complete = false)
        {
            Tween[] all = tweens.ToArray();
            foreach (Tween t in all) t.Kill(complete);
            return all.Length;
        }
        internal static void Tick()
        {
            foreach (Tween t in tweens.ToArray()) t.Advance(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        /// <summary>
        /// Ease is ignored in this stub, so every tween moves linearly; DOTween applies the chosen
        /// ease curve.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween => t;
        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween => t;
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops < 0 ? -1 : Math.Max(1, loops); return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// RotateMode is ignored here and the Euler angles are blended component by component, so
        /// going from 350 to 10 degrees sweeps 340 degrees the long way; DOTween's default Fast
        /// mode takes the short way round.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => new Vector3Tweener(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);
        /// <summary>
        /// snapping is ignored in this stub; DOTween rounds the tweened values to whole numbers
        /// when it is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => new Vector3Tweener(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => new Vector3Tweener(target, () => target.position, v => target.position = v, endValue, duration);
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => new Vector3Tweener(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        // Restarts the tweens whose target is this component; returns how many.
        public static int DORestart(this Component target, bool includeDelay = true)
        {
            // includeDelay is ignored here: Restart always sets elapsed back to 0, so the delay is
            // waited again, whereas DOTween skips it when includeDelay is false.
            int n = 0;
            foreach (Tween t in DOTween.tweens.ToArray()) if (ReferenceEquals(t.target, target)) { t.Restart(); n++; }
            return n;
        }
    }

    // DOTween Pro's component; the stand-in only counts what was asked of it.
    public class DOTweenAnimation : MonoBehaviour
    {
        /// <summary>Stand-in only: how many times DORestart was called.</summary>
        public int restarts;
        public void DORestart() => restarts++;
        public void DOPlay() { }
        public void DOPause() { }
    }
}

// Namespaces the scripts import but take nothing from; a type is needed for a namespace to exist in the assembly.
namespace DG.Tweening.Core { internal static class NamespaceMarker { } }
namespace DG.Tweening.Plugins { internal static class NamespaceMarker { } }
namespace DG.Tweening.Plugins.Core.PathCore { internal static class NamespaceMarker { } }
