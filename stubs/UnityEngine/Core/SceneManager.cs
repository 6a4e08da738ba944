// Stand-in for UnityEngine.SceneManagement.SceneManager (Unity engine): scenes are builders the player registers, for running the scripts headless.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        public static string ActiveSceneName { get; private set; } = "";

        // Stand-in only: the player registers a builder for each scene (scenes are not files here).
        public static void Register(string name, Action build) => builders[name] = build;

        // Like Unity, the load happens at the end of the current frame; outside a frame it happens at once.
        public static void LoadScene(string sceneName)
        {
            if (!builders.ContainsKey(sceneName)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been registered."); return; }
            pending = sceneName;
            if (!PlayerLoop.InFrame) ProcessPending();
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
                try { builders[name](); }
                catch (Exception e) { PlayerLoop.Report(e, null, "scene " + name); }
            }
        }

        internal static void Reset() { pending = null; ActiveSceneName = ""; }
    }
}
