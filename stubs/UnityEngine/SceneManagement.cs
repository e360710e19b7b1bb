// Stand-in for the Unity engine: scene loading. There are no scene files here; a load records the
// scene asked for and, at the end of the frame, destroys the old scene's objects, as the engine does.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }

        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static Scene? loading;

        public static void LoadScene(string sceneName)
        {
            loading = new Scene { name = sceneName, buildIndex = -1 };
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            loading = new Scene { name = "", buildIndex = sceneBuildIndex };
        }

        /// <summary>The scene loaded last: the one asked for, from the end of that frame on.</summary>
        public static Scene GetActiveScene()
        {
            return active;
        }

        internal static bool EndLoad()
        {
            if (loading == null)
            {
                return false;
            }
            active = loading.Value;
            loading = null;
            return true;
        }

        internal static void Reset()
        {
            active = new Scene { name = "", buildIndex = -1 };
            loading = null;
        }
    }
}
