// Stand-in for DOTween's Tween (DG.Tweening): the base of tweeners and sequences, with the time,
// loop and OnComplete handling they share.
using System;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal int loops = 1; // -1: for ever
        internal LoopType loopType;
        internal Ease easeType = Ease.OutQuad; // DOTween's default ease and overshoot
        internal float easeOvershootOrAmplitude = 1.70158f;
        internal TweenCallback onComplete;
        internal bool active = true;
        internal bool isSequenced; // moved by its Sequence, not by DOTween
        internal bool startupDone;
        internal bool isComplete;
        internal float elapsed; // time since it started, delay included

        // Reads the start values when the tween first moves.
        internal abstract void Startup();

        // Sets the target to its value at position (0 to duration) within one loop.
        internal abstract void Apply(float position);

        internal float FullDuration
        {
            get { return delay + duration * Math.Max(loops, 1); }
        }

        internal bool TargetDestroyed
        {
            get { return target is UnityEngine.Object o && o == null; }
        }

        // Moves the tween to `time` after its start (delay included); at its end it sets the end
        // value and fires OnComplete once.
        internal void Goto(float time)
        {
            float t = time - delay;
            if (t < 0)
            {
                return;
            }
            if (!startupDone)
            {
                startupDone = true;
                Startup();
            }
            bool done = loops != -1 && t >= duration * loops;
            int loop = done ? loops - 1 : duration > 0 ? (int)(t / duration) : 0;
            float position = done ? duration : t - loop * duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                position = duration - position;
            }
            Apply(position);
            if (!done)
            {
                isComplete = false;
                return;
            }
            if (isComplete)
            {
                return;
            }
            isComplete = true;
            if (onComplete != null)
            {
                onComplete();
            }
        }
    }
}
