// Stand-in for UnityEngine.RaycastHit. The game only names it in a using alias; no member is called.
namespace UnityEngine
{
    public struct RaycastHit
    {
    }
}
