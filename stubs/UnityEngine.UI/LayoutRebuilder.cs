// Stand-in for UnityEngine.UI.LayoutRebuilder: nothing is laid out here, so a forced rebuild does
// nothing.
namespace UnityEngine.UI
{
    public class LayoutRebuilder
    {
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}
