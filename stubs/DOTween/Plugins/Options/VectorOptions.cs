// Stand-in for DOTween's VectorOptions (DG.Tweening.Plugins.Options): a Vector3 tween's options;
// the shortcuts the game calls set none.
namespace DG.Tweening.Plugins.Options
{
    public struct VectorOptions
    {
    }
}
