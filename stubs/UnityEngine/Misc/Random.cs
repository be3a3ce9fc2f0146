// Stand-in for UnityEngine.Random. The game only names it (`using Random = UnityEngine.Random;`);
// its random numbers come from its own code, so no member is called.
namespace UnityEngine
{
    public sealed class Random
    {
    }
}
