// Stand-in for UnityEngine.Input: keys and mouse buttons the player (StandIn.Engine.PressKey /
// PressMouse) sets down for one frame. Nothing moves the mouse: it stays at (0, 0, 0).
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Input
    {
        internal static HashSet<KeyCode> s_Pending = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        internal static HashSet<KeyCode> s_LastDown = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

        public static bool anyKeyDown { get { return s_Down.Count > 0; } }

        public static Vector3 mousePosition { get { return Vector3.zero; } }

        // No axis moves here (no stick, no wheel): every axis reads 0.
        public static float GetAxis(string axisName) { return 0f; }
    }
}
