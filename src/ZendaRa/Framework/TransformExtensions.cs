/*
 * Adds a check on a Transform for whether its GameObject has a component of type T.
 */
using UnityEngine;

namespace ZendaRa
{
    public static class TransformExtensions
    {
        public static bool HasComponent<T>(this Transform transform) where T : Component
        {
            return transform.GetComponent<T>() != null;
        }
    }
}
