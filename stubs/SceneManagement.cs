// Stand-in for Unity's scene management (UnityEngine.SceneManagement): a load takes effect at the end
// of the frame, when StandIn.Engine clears the old scene and runs the new one's builder.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => StandIn.Engine.activeScene;
        public static void LoadScene(string sceneName) => LoadScene(StandIn.Engine.SceneIndex(sceneName));
        public static void LoadScene(int sceneBuildIndex) => StandIn.Engine.RequestLoad(sceneBuildIndex);
    }
}
