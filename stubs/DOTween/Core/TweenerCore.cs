// Stand-in for DOTween's TweenerCore and its getter/setter delegates (DG.Tweening.Core): moves one
// value from what the getter gives when the tween starts to endValue, along the tween's ease.
using System;
using DG.Tweening.Core.Easing;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal T1 startValue;
        internal T2 endValue;
        internal TPlugOptions plugOptions;
        readonly DOGetter<T1> getter;
        readonly DOSetter<T1> setter;
        // The value at eased progress between start (0) and end (1), exactly the end at 1.
        readonly Func<T1, T2, float, TPlugOptions, T1> evaluate;

        internal TweenerCore(object target, DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration, Func<T1, T2, float, TPlugOptions, T1> evaluate)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.evaluate = evaluate;
        }

        internal override void Startup()
        {
            startValue = getter();
        }

        internal override void Apply(float position)
        {
            float progress = position >= duration ? 1f : EaseManager.Evaluate(easeType, position, duration, easeOvershootOrAmplitude);
            setter(evaluate(startValue, endValue, progress, plugOptions));
        }
    }
}
