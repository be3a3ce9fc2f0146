// Stand-in for UnityEngine.SceneManagement: LoadScene asks the stand-in's frame loop to load the
// scene at the end of the frame (StandIn.Engine.LoadScene); the player builds it.
using StandIn;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        internal string m_Name;
        public string name { get { return m_Name; } }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.s_PendingScene = sceneName; }
        public static Scene GetActiveScene() { return new Scene { m_Name = Engine.ActiveScene }; }
    }
}
