// Stand-in for UnityEngine.Time: the stand-in's clock, 1/60 s of game time a frame (StandIn.Engine
// advances it); the fixed step is Unity's default 0.02 s.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameSeconds = 1f / 60f;
        internal const float FixedSeconds = 0.02f;
        internal static double s_Time;
        internal static float s_DeltaTime;
        internal static int s_FrameCount;

        public static float deltaTime { get { return s_DeltaTime; } }
    }
}
