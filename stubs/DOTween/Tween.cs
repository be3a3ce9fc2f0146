// Stand-in for DOTween's Tween (DG.Tweening): the base of tweeners, with the time handling they
// share.
namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal Ease easeType = Ease.OutQuad; // DOTween's default ease and overshoot
        internal float easeOvershootOrAmplitude = 1.70158f;
        internal bool active = true;
        internal bool startupDone;
        internal bool isComplete;
        internal float elapsed; // time since it started

        // Reads the start values when the tween first moves.
        internal abstract void Startup();

        // Sets the target to its value at position (0 to duration).
        internal abstract void Apply(float position);

        internal bool TargetDestroyed
        {
            get { return target is UnityEngine.Object o && o == null; }
        }

        // Moves the tween to `time` after its start; from duration on it is complete, at its end value.
        internal void Goto(float time)
        {
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            isComplete = time >= duration;
            Apply(isComplete ? duration : time);
        }
    }
}
