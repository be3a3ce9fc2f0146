// Stand-in for DOTween's TweenSettingsExtensions (DG.Tweening): the ease chained on a tween.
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
    }
}
