// Stand-in for DOTween's FloatOptions (DG.Tweening.Plugins.Options): a float tween's options.
namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
        public bool snapping; // values rounded to whole numbers
    }
}
