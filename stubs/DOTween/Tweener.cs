// Stand-in for DOTween's Tweener (DG.Tweening): a tween that moves one value (TweenerCore).
namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
    }
}
