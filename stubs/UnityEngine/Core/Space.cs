// Stand-in for UnityEngine.Space (Transform.Translate's frame).
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
