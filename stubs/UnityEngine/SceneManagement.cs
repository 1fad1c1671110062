// Stand-in for Unity's scene loading (UnityEngine.SceneManagement): the host gives the build list
// of scene names, as Build Settings would; loading a scene destroys the current objects and makes
// it the active scene. There are no scene files: the host builds a scene's objects.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static string[] scenesInBuild = new string[0];
        static Scene active = new Scene { name = "", buildIndex = -1 };

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName)
        {
            if (Array.IndexOf(scenesInBuild, sceneName) < 0) Debug.Log("Scene '" + sceneName + "' couldn't be loaded: it is not in the build list");
            else LoadScene(Array.IndexOf(scenesInBuild, sceneName));
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenesInBuild.Length)
            {
                Debug.Log("Scene " + sceneBuildIndex + " couldn't be loaded: it is not in the build list");
                return;
            }
            foreach (GameObject obj in PlayerLoop.objects.ToList()) PlayerLoop.DestroyNow(obj);
            active = new Scene { name = scenesInBuild[sceneBuildIndex], buildIndex = sceneBuildIndex };
        }
    }
}
