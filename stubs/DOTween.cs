// Stands in for DOTween (DG.Tweening): the tween types and the two settings extensions the CLR
// bindings call. Nothing animates; a tween only keeps its callback and a sequence its tweens.
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        public TweenCallback onComplete;
    }

    public class Tweener : Tween
    {
        /// <summary>Stand-in only: a tween a host can make.</summary>
        public Tweener()
        {
        }
    }

    public class Sequence : Tween
    {
        private readonly List<Tween> mTweens = new List<Tween>();

        /// <summary>Stand-in only: a sequence a host can make.</summary>
        public Sequence()
        {
        }

        /// <summary>Stand-in only: the tweens appended so far, in order.</summary>
        public IReadOnlyList<Tween> Tweens => mTweens;

        internal void Add(Tween t)
        {
            mTweens.Add(t);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(t);
            return s;
        }
    }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : DG.Tweening.Tweener where TPlugOptions : struct
    {
        /// <summary>Stand-in only: a tween a host can make.</summary>
        public TweenerCore()
        {
        }
    }
}

namespace DG.Tweening.Core.Surrogates
{
    public struct ColorWrapper
    {
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct ColorOptions
    {
    }
}
