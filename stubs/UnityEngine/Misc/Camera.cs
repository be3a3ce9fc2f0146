// Stand-in for UnityEngine.Camera. Nothing is rendered: it keeps its orthographic size, finds the
// main camera (the first enabled camera on an active object tagged "MainCamera") and maps a
// screen point to the world as an orthographic camera filling the screen does.
using StandIn;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject root in Engine.Roots())
                    foreach (Camera camera in root.GetComponentsInChildren<Camera>())
                        if (camera.isActiveAndEnabled && camera.CompareTag("MainCamera"))
                            return camera;
                return null;
            }
        }

        // x and y in pixels from the screen's lower left corner; z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float aspect = (float)Screen.width / (float)Screen.height;
            Vector3 local = new Vector3(
                (position.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                (position.y / Screen.height * 2f - 1f) * orthographicSize,
                position.z);
            return transform.position + local;
        }
    }
}
