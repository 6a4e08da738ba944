/*
 * Keeps per-path free lists of GameObjects loaded from Resources, handing out a free one or
 * creating a new instance when none is left. origins remembers each created object's path, so
 * ReturnObjectToPool can put it back on the right list; objects not created here are only
 * deactivated. Newly created objects get InitOnce on their PoolObject components, reused ones do
 * not.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZendaRa;

/// <summary>
/// Pools objects by Resources path; returned objects wait inactive under this persistent object.
/// </summary>
public class ResourceManager : MonoBehaviour
{
    public static ResourceManager Instance;

    /// <summary>
    /// Holds only free objects; objects in use appear only in origins.
    /// </summary>
    private readonly Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();
    private readonly Dictionary<GameObject, string> origins = new Dictionary<GameObject, string>();
    /// <summary>
    /// Paths already warned about, so each missing prefab is logged once.
    /// </summary>
    private readonly HashSet<string> missing = new HashSet<string>();

    void Awake()
    {
        Instance = this;
    }

    public GameObject GetObjectFromPool(string path, bool active, int count, Type componentType = null, bool createIfNoPrefab = false)
    {
        GameObject go = TakeFree(path);
        if (go == null)
        {
            go = Create(path, componentType, createIfNoPrefab);
            if (go == null)
            {
                return null;
            }
        }
        else
        {
            // Reused objects are detached from this manager before being handed out; callers
            // parent them as needed.
            go.transform.SetParent(null);
        }
        go.SetActive(active);
        return go;
    }

    public void ReturnObjectToPool(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        string path;
        if (!origins.TryGetValue(go, out path))
        {
            go.SetActive(false);
            return;
        }
        List<GameObject> free = GetFreeList(path);
        // Returning an object twice is ignored, so it cannot end up on the list twice and go to
        // two callers.
        if (free.Contains(go))
        {
            return;
        }
        go.SetActive(false);
        // Free objects wait inactive under this object; worldPositionStays false keeps their local
        // transform values.
        go.transform.SetParent(transform, false);
        free.Add(go);
    }

    private GameObject TakeFree(string path)
    {
        List<GameObject> free = GetFreeList(path);
        // Takes from the end so removal is cheap; objects destroyed while pooled compare equal to
        // null in Unity and are dropped.
        while (free.Count > 0)
        {
            GameObject go = free[free.Count - 1];
            free.RemoveAt(free.Count - 1);
            if (go != null)
            {
                return go;
            }
        }
        return null;
    }

    private GameObject Create(string path, Type componentType, bool createIfNoPrefab)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        GameObject go;
        if (prefab != null)
        {
            go = Instantiate(prefab);
        }
        else if (createIfNoPrefab && componentType != null)
        {
            // Without a prefab, an empty object named after the path is made, but only when a
            // component type is given to add to it.
            go = new GameObject(path);
        }
        else
        {
            if (missing.Add(path))
            {
                Debug.LogWarning("ResourceManager: no prefab at " + path);
            }
            return null;
        }
        if (componentType != null && go.GetComponent(componentType) == null)
        {
            go.AddComponent(componentType);
        }
        // Registered whether loaded or built empty, so ReturnObjectToPool accepts both kinds.
        origins[go] = path;
        PoolObject[] poolObjects = go.GetComponents<PoolObject>();
        for (int i = 0; i < poolObjects.Length; i++)
        {
            poolObjects[i].InitOnce();
        }
        return go;
    }

    private List<GameObject> GetFreeList(string path)
    {
        List<GameObject> free;
        if (!pools.TryGetValue(path, out free))
        {
            free = new List<GameObject>();
            pools.Add(path, free);
        }
        return free;
    }
}
