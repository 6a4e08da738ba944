// Stand-in for DOTween (DG.Tweening), for running the scripts headless: tweens advance once per frame.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// This stub has only three eases; DOTween's Ease also has many others, such as InQuad, OutBack
    /// and OutBounce.
    /// </summary>
    public enum Ease { Linear, OutQuad, InCubic }

    public enum PathType { Linear, CatmullRom }

    public enum PathMode { Full3D, TopDown2D }

    public abstract class Tween
    {
        internal object target;
        internal GameObject link;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool started, active = true;
        internal Action startup;
        internal Action<float> apply;
        internal TweenCallback onUpdate, onComplete;

        internal void Step(float dt)
        {
            UnityEngine.Object o = target as UnityEngine.Object;
            if ((target != null && o == null) || (!ReferenceEquals(link, null) && link == null))
            {
                active = false;
                return;
            }
            if (!started)
            {
                started = true;
                startup();
            }
            elapsed += dt;
            bool done = elapsed >= duration;
            apply(Evaluate(ease, done ? 1f : elapsed / duration));
            if (onUpdate != null) onUpdate();
            if (done)
            {
                active = false;
                if (onComplete != null) onComplete();
            }
        }

        internal static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InCubic: return t * t * t;
                default: return t * (2 - t);
            }
        }
    }

    public abstract class Tweener : Tween
    {
    }

    /// <summary>
    /// Only two To overloads exist here; DOTween's class also has To for vectors and colours, plus
    /// Kill, KillAll, Sequence and other controls.
    /// </summary>
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        [ModuleInitializer]
        internal static void Register()
        {
            EngineHooks.LateTick += Update;
            EngineHooks.Reset += tweens.Clear;
        }

        static void Update(float dt)
        {
            foreach (Tween t in tweens.ToArray())
                if (t.active) t.Step(dt);
            tweens.RemoveAll(t => !t.active);
        }

        internal static T Add<T>(T t, object target, float duration, Action startup, Action<float> apply) where T : Tween
        {
            t.target = target;
            t.duration = duration;
            t.startup = startup;
            t.apply = apply;
            tweens.Add(t);
            return t;
        }

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            int s = 0;
            return Add(new TweenerCore<int, int, NoOptions>(), null, duration, () => s = getter(),
                e => setter((int)Math.Round(s + (endValue - s) * e)));
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float s = 0;
            return Add(new TweenerCore<float, float, FloatOptions>(), null, duration, () => s = getter(), e => setter(s + (endValue - s) * e));
        }
    }

    /// <summary>
    /// This stub has only SetEase, SetLink, OnUpdate and OnComplete; DOTween's extensions also
    /// include SetDelay, SetLoops, SetUpdate and more, and its SetLink takes an optional
    /// LinkBehaviour.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        // The tween is killed once the linked GameObject is destroyed.
        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween
        {
            t.link = gameObject;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions { }

    public struct FloatOptions { }

    public struct VectorOptions { }

    public struct PathOptions { }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
    }
}
