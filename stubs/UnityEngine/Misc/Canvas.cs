// Stand-in for UnityEngine.Canvas: keeps its sorting layer and order; nothing is drawn.
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
        public string sortingLayerName { get; set; } = "Default";

        public int sortingOrder { get; set; }
    }
}
