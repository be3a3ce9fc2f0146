// Stand-in for UnityEngine.Time: the stand-in's clock, 1/60 s of game time a frame (StandIn.Engine
// advances it), scaled by timeScale.
namespace UnityEngine
{
    public static class Time
    {
        internal const float FrameSeconds = 1f / 60f;
        internal static double s_Time;
        internal static float s_DeltaTime;
        internal static int s_FrameCount;
        internal static float s_TimeScale = 1f;
        internal static float s_FixedDeltaTime = 0.02f;

        public static float time { get { return (float)s_Time; } }
        public static float deltaTime { get { return s_DeltaTime; } }
        public static float unscaledDeltaTime { get { return s_FrameCount == 0 ? 0f : FrameSeconds; } }
        public static int frameCount { get { return s_FrameCount; } }
        public static float timeScale { get { return s_TimeScale; } set { s_TimeScale = value; } }
        public static float fixedDeltaTime { get { return s_FixedDeltaTime; } set { s_FixedDeltaTime = value; } }
    }
}
