// Stand-in for UnityEngine.Mathf: the rounding, Min and Max helpers the game calls, with Unity's semantics
// (Round and RoundToInt round a midpoint to the even number, as System.Math.Round does).
using System;

namespace UnityEngine
{
    public struct Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }

        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }

        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }
    }
}
