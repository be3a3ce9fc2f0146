// Stand-in for UnityEngine.Renderer: the sorting values it keeps; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public string sortingLayerName { get; set; } = "Default";

        public int sortingOrder { get; set; }
    }
}
