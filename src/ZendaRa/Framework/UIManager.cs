/*
 * Creates and caches UI views from prefabs under View/FightScene/, keyed by UIType, and parents
 * them under the scene's canvas. UIType does not override equality, so views is keyed by
 * reference; GetUIType keeps one UIType per name so the same name always finds the same entry.
 * GetLiveUI only looks up, while GetSingleUI builds the view on demand and calls InitOnce on its
 * BaseView for each new instance. Init clears the cache and finds the canvas again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZendaRa
{
    public class UIType
    {
        public string Name { get; private set; }
        public string Path { get; private set; }

        public UIType(string name, string path)
        {
            Name = name;
            Path = path;
        }
    }

    public class UIManager
    {
        private const string ViewPath = "View/FightScene/";
        private readonly Dictionary<string, UIType> uiTypes = new Dictionary<string, UIType>();
        private readonly Dictionary<UIType, GameObject> views = new Dictionary<UIType, GameObject>();
        private Transform canvas;

        public void Init()
        {
            views.Clear();
            canvas = FindCanvas();
        }

        public UIType GetUIType(string viewName)
        {
            UIType type;
            if (!uiTypes.TryGetValue(viewName, out type))
            {
                // E.g. "PauseView" gets the path "View/FightScene/PauseView".
                type = new UIType(viewName, ViewPath + viewName);
                uiTypes.Add(viewName, type);
            }
            return type;
        }

        /// <summary>
        /// The live view of the type, or null when there is none.
        /// </summary>
        public GameObject GetLiveUI(UIType type)
        {
            GameObject view;
            // A cached view that was destroyed compares equal to null, so it counts as absent and
            // GetSingleUI will build a new one.
            if (views.TryGetValue(type, out view) && view != null)
            {
                return view;
            }
            return null;
        }

        public GameObject GetSingleUI(UIType type)
        {
            GameObject view = GetLiveUI(type);
            if (view != null)
            {
                return view;
            }
            GameObject prefab = Resources.Load<GameObject>(type.Path);
            if (prefab == null)
            {
                Debug.LogError("UIManager: no view prefab at " + type.Path);
                return null;
            }
            // The canvas is looked up again if Init found none or it was destroyed.
            if (canvas == null)
            {
                canvas = FindCanvas();
            }
            view = Object.Instantiate(prefab);
            view.name = type.Name;
            // With no canvas, the view stays at the scene root.
            if (canvas != null)
            {
                view.transform.SetParent(canvas, false);
            }
            views[type] = view;
            // The prefab's root needs a BaseView component for this call.
            view.GetComponent<BaseView>().InitOnce();
            return view;
        }

        /// <summary>
        /// The scene's UI canvas: a root Canvas if there is one.
        /// </summary>
        private static Transform FindCanvas()
        {
            Canvas[] canvases = Object.FindObjectsOfType<Canvas>();
            for (int i = 0; i < canvases.Length; i++)
            {
                if (canvases[i].transform.parent == null)
                {
                    return canvases[i].transform;
                }
            }
            // With no root canvas, the first canvas found is used; with none at all, null.
            return canvases.Length > 0 ? canvases[0].transform : null;
        }
    }
}
