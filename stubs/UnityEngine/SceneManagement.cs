// Stand-in for the Unity engine's scene manager. Scenes are not written: the build settings are a
// list of scene names, and loading one unloads every object not kept by DontDestroyOnLoad.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager {
        /// <summary>The scene names of the build settings, in build index order.</summary>
        public static readonly List<string> scenesInBuild = new List<string>();
        static int activeIndex = -1;

        public static Scene GetActiveScene() {
            return new Scene { name = activeIndex < 0 ? string.Empty : scenesInBuild[activeIndex], buildIndex = activeIndex };
        }

        public static void LoadScene(string sceneName) {
            if (scenesInBuild.Contains(sceneName)) LoadScene(scenesInBuild.IndexOf(sceneName));
            else Debug.LogError("Scene '" + sceneName + "' couldn't be loaded: it is not in the build settings");
        }

        public static void LoadScene(int sceneBuildIndex) {
            if (sceneBuildIndex < 0 || sceneBuildIndex >= scenesInBuild.Count) {
                Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded: it is not in the build settings");
                return;
            }
            GameObject.all.RemoveAll(g => !g.keep);
            activeIndex = sceneBuildIndex;
        }
    }
}
