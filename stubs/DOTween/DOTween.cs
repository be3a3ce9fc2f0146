// Stand-in for DOTween's DOTween class (DG.Tweening): keeps the running tweens and moves them on
// each frame from a DOTweenComponent on a DontDestroyOnLoad object, made with the first tween
// (and again if it has been destroyed).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent instance;

        internal static T Add<T>(T t) where T : Tween
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
            return t;
        }

        // One frame: each playing tween moves on by deltaTime; a finished tween and one whose
        // object was destroyed are killed.
        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (t.TargetDestroyed)
                {
                    t.active = false;
                    continue;
                }
                t.elapsed += deltaTime;
                try
                {
                    t.Goto(t.elapsed);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    t.active = false;
                }
                if (t.isComplete)
                {
                    t.active = false;
                }
            }
            tweens.RemoveAll(t => !t.active);
        }
    }
}
