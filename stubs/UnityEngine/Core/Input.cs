// Stand-in for UnityEngine.Input: keys and mouse buttons the player (StandIn.Engine.PressKey /
// PressMouse) sets down for one frame; the mouse position it sets.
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
        internal static Vector3 s_MousePosition;

        public static bool GetKey(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

        public static bool GetMouseButton(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return s_Down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return s_Up.Contains(KeyCode.Mouse0 + button); }

        public static bool anyKeyDown { get { return s_Down.Count > 0; } }

        public static Vector3 mousePosition { get { return s_MousePosition; } }

        // No axis moves here (no stick, no wheel): every axis reads 0.
        public static float GetAxis(string axisName) { return 0f; }
    }
}
