// Stand-in for UnityEngine.Renderer: the sorting order it keeps; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public int sortingOrder { get; set; }
    }
}
