// Stand-in for UnityEngine.Camera, GUI, Gizmos and AudioSource (Unity engine), for running the scripts headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public float aspect => Screen.width / (float)Screen.height;

        public static Camera[] allCameras => Array.FindAll(FindObjectsOfType<Camera>(), c => c.enabledFlag);

        /// <summary>
        /// Treats the camera as orthographic and unrotated; Unity's version also applies the
        /// camera's rotation and perspective projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            float h = orthographicSize, w = h * aspect;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * w, c.y + (p.y / Screen.height * 2 - 1) * h, c.z + p.z);
        }
    }

    public static class GUI
    {
        static HashSet<string> pending = new HashSet<string>(), current = new HashSet<string>();

        // Stand-in only: the player clicks the GUI button with this label; GUI.Button answers true in the next OnGUI.
        public static void Click(string label) => pending.Add(label);
        public static bool Button(Rect position, string text)
        {
            return current.Remove(text);
        }

        internal static void BeginPass() { current = pending; pending = new HashSet<string>(); }
        internal static void EndPass() => current.Clear();
        internal static void Reset() { pending.Clear(); current.Clear(); }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        static string World(Vector3 v) => matrix.MultiplyPoint(v).ToString();
        public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine("gizmo line " + World(from) + " -> " + World(to));
        public static void DrawSphere(Vector3 center, float radius) => Console.WriteLine("gizmo sphere " + World(center) + " r=" + Mathf.F(radius));
        internal static void Reset() { color = Color.white; matrix = Matrix4x4.identity; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        /// <summary>
        /// Play and Stop do nothing here and no sound plays; Unity's AudioSource plays and stops
        /// the clip.
        /// </summary>
        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { }
    }
}
