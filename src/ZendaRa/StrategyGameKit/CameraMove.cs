/*
 * Exposes the scene camera as a static instance, fetching its Camera component lazily and giving
 * its distance to the z = 0 plane.
 */
using UnityEngine;

namespace ZendaRa.StrategyGameKit
{
    /// <summary>
    /// The scene camera; CameraDistance is its distance to the gameplay plane z = 0.
    /// </summary>
    public class CameraMove : MonoBehaviour
    {
        public static CameraMove Instance;
        private Camera mainCamera;

        public Camera MainCamera
        {
            get
            {
                if (mainCamera == null)
                {
                    mainCamera = GetComponent<Camera>();
                }
                return mainCamera;
            }
        }

        public float CameraDistance
        {
            // Assumes the camera sits at negative z; e.g. z = -10 gives a distance of 10.
            get { return -transform.position.z; }
        }

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            // Cleared only if this is still the registered instance, so a newer camera's Awake is
            // not undone.
            if (Instance == this)
            {
                Instance = null;
            }
        }
    }
}
