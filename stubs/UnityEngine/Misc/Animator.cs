// Stand-in for UnityEngine.Animator: keeps its integer parameters and playback time; nothing is
// animated. A parameter never set reads 0. As in Unity, a copy made by Instantiate starts with
// no parameters set.
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        static readonly ConditionalWeakTable<Animator, Dictionary<string, int>> s_Integers =
            new ConditionalWeakTable<Animator, Dictionary<string, int>>();

        public float playbackTime { get; set; }

        public void SetInteger(string name, int value)
        {
            s_Integers.GetOrCreateValue(this)[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            s_Integers.GetOrCreateValue(this).TryGetValue(name, out value);
            return value;
        }
    }
}
