// Stand-in for UnityEngine.SceneManagement: LoadScene asks the stand-in's frame loop to load the
// scene at the end of the frame (StandIn.Engine.LoadScene); the player builds it.
using StandIn;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.s_PendingScene = sceneName; }
    }
}
