// Stand-in for the Unity engine's UnityEngine.SceneManagement: Unity can't run here and is not
// rebuilt. One scene is open at a time; the host (example/) builds and clears it.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public GameObject[] GetRootGameObjects()
        {
            return SceneManager.Roots.ToArray();
        }
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> Roots = new List<GameObject>();

        public static Scene GetActiveScene()
        {
            return new Scene();
        }
    }
}
