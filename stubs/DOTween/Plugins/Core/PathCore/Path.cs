// Stand-in for DOTween's Path (DG.Tweening.Plugins.Core.PathCore). The game's files name this
// namespace in a using and call nothing in it; the type makes the namespace exist.
namespace DG.Tweening.Plugins.Core.PathCore
{
    public class Path
    {
    }
}
