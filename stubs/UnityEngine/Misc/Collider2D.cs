// Stand-ins for UnityEngine.Collider2D and PolygonCollider2D. There is no physics: no trigger or
// collision message is ever sent; a collider only keeps enabled.
namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
    }

    public sealed class PolygonCollider2D : Collider2D
    {
    }
}
