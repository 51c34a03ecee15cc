/*
 * Stand-in for the Unity engine's scene manager, not the engine: there are no scene files, so
 * LoadScene destroys the current objects, makes the build index active and raises sceneLoaded,
 * where the host creates that scene's objects.
 */
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single
    }

    public static class SceneManager
    {
        private static Scene activeScene;

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.DestroyAll();
            activeScene = new Scene { buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(activeScene, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            activeScene = new Scene();
            sceneLoaded = null;
        }
    }
}
