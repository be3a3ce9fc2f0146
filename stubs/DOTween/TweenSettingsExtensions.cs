// Stand-in for DOTween's TweenSettingsExtensions (DG.Tweening): the settings chained on a tween
// and the calls that place tweens in a Sequence.
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.easeType = ease;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween
        {
            t.easeType = ease;
            t.easeOvershootOrAmplitude = overshoot;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        // loops -1: for ever; 0 and 1: once.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        // After the end of the sequence.
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(s.duration, t);
            return s;
        }

        // At the start of the tween last appended, joined or inserted.
        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Add(s.lastInsertTime, t);
            return s;
        }

        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            s.Add(atPosition, t);
            return s;
        }
    }
}
