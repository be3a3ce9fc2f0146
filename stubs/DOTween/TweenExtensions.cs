// Stand-in for DOTween's TweenExtensions (DG.Tweening): Play and Kill on a tween.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        // Every tween plays from its creation (DOTween's autoPlay), so there is nothing to start.
        public static T Play<T>(this T t) where T : Tween
        {
            return t;
        }

        // complete: first sets the end value and fires OnComplete.
        public static void Kill(this Tween t, bool complete = false)
        {
            if (complete && t.loops != -1)
            {
                t.Goto(t.FullDuration);
            }
            t.active = false;
        }
    }
}
