// Stand-in for DOTween's Sequence (DG.Tweening): tweens placed on one timeline (Append, Join,
// Insert), each moved to its own time as the sequence's time goes on.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        readonly List<Tween> tweens = new List<Tween>();
        readonly List<float> startTimes = new List<float>();
        internal float lastInsertTime;

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        internal void Add(float atPosition, Tween t)
        {
            t.isSequenced = true;
            tweens.Add(t);
            startTimes.Add(atPosition);
            lastInsertTime = atPosition;
            duration = Math.Max(duration, atPosition + t.FullDuration);
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float position)
        {
            for (int i = 0; i < tweens.Count; i++)
            {
                Tween t = tweens[i];
                float local = position - startTimes[i];
                // Not reached yet, already ended, or its object is gone: left as it is.
                if ((local < 0 && !t.startupDone) || (t.isComplete && local >= t.FullDuration) || t.TargetDestroyed)
                {
                    continue;
                }
                t.Goto(Math.Max(local, 0f));
            }
        }
    }
}
