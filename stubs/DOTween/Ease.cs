// Stand-in for DOTween's Ease enum (DG.Tweening): only the eases the game uses, plus OutQuad,
// DOTween's default ease.
namespace DG.Tweening
{
    public enum Ease
    {
        OutQuad,
        OutCubic,
        OutBack
    }
}
