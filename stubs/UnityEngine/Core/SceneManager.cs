// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine): scenes are builders the player registers, for running the scripts headless.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
        public bool isLoaded => name != null && name == SceneManager.ActiveSceneName;
        public bool IsValid() => name != null;
    }

    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<string> order = new List<string>();
        static string pending;
        internal static double loadTime;
        public static string ActiveSceneName { get; private set; } = "";
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        // Stand-in only: the player registers a builder for each scene (scenes are not files here).
        public static void Register(string name, Action build)
        {
            if (!builders.ContainsKey(name)) order.Add(name);
            builders[name] = build;
        }

        public static int sceneCount => ActiveSceneName.Length > 0 ? 1 : 0;
        public static Scene GetActiveScene() => new Scene { name = ActiveSceneName, buildIndex = order.IndexOf(ActiveSceneName) };

        // Like Unity, the load happens at the end of the current frame; outside a frame it happens at once.
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (!builders.ContainsKey(sceneName)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been registered."); return; }
            pending = sceneName;
            if (!PlayerLoop.InFrame) ProcessPending();
        }
        public static void LoadScene(int sceneBuildIndex)
        {
            if (sceneBuildIndex >= 0 && sceneBuildIndex < order.Count) LoadScene(order[sceneBuildIndex]);
            else Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded.");
        }

        internal static void ProcessPending()
        {
            while (pending != null)
            {
                string name = pending;
                pending = null;
                foreach (var go in GameObject.allLive.ToArray())
                    if (!go.destroyed && go.transformRef.parentRef == null && !go.dontDestroy) PlayerLoop.DestroyNow(go);
                ActiveSceneName = name;
                loadTime = Time.timeD;
                try { builders[name](); }
                catch (Exception e) { PlayerLoop.Report(e, null, "scene " + name); }
                sceneLoaded?.Invoke(GetActiveScene(), LoadSceneMode.Single);
            }
        }

        internal static void Reset() { pending = null; ActiveSceneName = ""; loadTime = 0; }
    }
}
