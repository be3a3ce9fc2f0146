// Stand-in for DOTween's Ease and LoopType enums (DG.Tweening): only the eases the game uses,
// plus OutQuad, DOTween's default ease.
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        OutQuad,
        OutCubic,
        OutBack
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }
}
