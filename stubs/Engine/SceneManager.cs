// Plain stand-in for Unity's SceneManager: a scene load runs at the end of the frame through the builder the host registered.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0 }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            StandIn.SceneLog.Add(sceneName);
            StandIn.PendingScene = sceneName;
        }
    }
}
