// Stand-in for DOTween's EaseManager (DG.Tweening.Core.Easing): the easing curves of the eases in
// the Ease stand-in.
namespace DG.Tweening.Core.Easing
{
    public static class EaseManager
    {
        // Eased progress (0 at time 0, 1 at duration) of time into duration.
        public static float Evaluate(Ease easeType, float time, float duration, float overshootOrAmplitude)
        {
            switch (easeType)
            {
                case Ease.OutQuad:
                    return -(time /= duration) * (time - 2);
                case Ease.OutCubic:
                    return (time = time / duration - 1) * time * time + 1;
                default: // Ease.OutBack
                    return (time = time / duration - 1) * time * ((overshootOrAmplitude + 1) * time + overshootOrAmplitude) + 1;
            }
        }
    }
}
