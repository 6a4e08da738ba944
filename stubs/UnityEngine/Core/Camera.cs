// Stand-in for UnityEngine.Camera, GUI, Gizmos, AudioSource and AudioListener (Unity engine), for running the scripts headless.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public float depth;
        public int cullingMask = -1;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        float aspectValue = -1;

        public float aspect { get => aspectValue > 0 ? aspectValue : Screen.width / (float)Screen.height; set => aspectValue = value; }
        public void ResetAspect() => aspectValue = -1;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;

        public static Camera[] allCameras
        {
            get
            {
                var l = new List<Camera>();
                foreach (var go in GameObject.allLive)
                    if (!go.destroyed && go.activeInHierarchy)
                        foreach (var c in go.components) if (c is Camera cam && !cam.destroyed && cam.enabledFlag) l.Add(cam);
                return l.OrderBy(c => c.depth).ToArray();
            }
        }
        public static int allCamerasCount => allCameras.Length;
        public static Camera main
        {
            get
            {
                var all = allCameras;
                foreach (var c in all) if (c.tag == "MainCamera") return c;
                return all.Length > 0 ? all[0] : null;
            }
        }

        float HalfHeight => orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2) * 10f;

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            float h = HalfHeight, w = h * aspect;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * w, c.y + (p.y / Screen.height * 2 - 1) * h, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            float h = HalfHeight, w = h * aspect;
            return new Vector3(((p.x - c.x) / w + 1) / 2 * Screen.width, ((p.y - c.y) / h + 1) / 2 * Screen.height, p.z - c.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3(p.x / Screen.width, p.y / Screen.height, p.z);
        public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * Screen.width, p.y * Screen.height, p.z);
        public Vector3 ViewportToWorldPoint(Vector3 p) => ScreenToWorldPoint(ViewportToScreenPoint(p));
        public Vector3 WorldToViewportPoint(Vector3 p) => ScreenToViewportPoint(WorldToScreenPoint(p));
    }

    public static class GUI
    {
        static HashSet<string> pending = new HashSet<string>(), current = new HashSet<string>();
        // Stand-in only: labels of the buttons drawn in the last OnGUI pass.
        public static readonly List<string> drawnButtons = new List<string>();
        public static Color color { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;

        // Stand-in only: the player clicks the GUI button with this label; GUI.Button answers true in the next OnGUI.
        public static void Click(string label) => pending.Add(label);
        public static bool Button(Rect position, string text)
        {
            drawnButtons.Add(text);
            return enabled && current.Remove(text);
        }
        public static void Label(Rect position, string text) { }
        public static void Box(Rect position, string text) { }

        internal static void BeginPass() { current = pending; pending = new HashSet<string>(); drawnButtons.Clear(); }
        internal static void EndPass() => current.Clear();
        internal static void Reset() { pending.Clear(); current.Clear(); drawnButtons.Clear(); color = Color.white; enabled = true; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        static string P(Vector3 v) => matrix.MultiplyPoint(v).ToString();
        public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine("gizmo line " + P(from) + " -> " + P(to));
        public static void DrawRay(Vector3 from, Vector3 direction) => DrawLine(from, from + direction);
        public static void DrawSphere(Vector3 center, float radius) => Console.WriteLine("gizmo sphere " + P(center) + " r=" + Mathf.F(radius));
        public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine("gizmo wiresphere " + P(center) + " r=" + Mathf.F(radius));
        public static void DrawCube(Vector3 center, Vector3 size) => Console.WriteLine("gizmo cube " + P(center) + " size " + size);
        public static void DrawWireCube(Vector3 center, Vector3 size) => Console.WriteLine("gizmo wirecube " + P(center) + " size " + size);
        internal static void Reset() { color = Color.white; matrix = Matrix4x4.identity; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        public float volume = 1f;
        public float pitch = 1f;
        public float time;
        [NonSerialized] bool playing, autoPlayed;
        public bool isPlaying => playing && isActiveAndEnabled;
        public void Play() { if (clip != null) playing = true; }
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) => Play();
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
        public void UnPause() { if (clip != null) playing = true; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
        internal override void EngineEnable() { if (playOnAwake && clip != null && !autoPlayed) { autoPlayed = true; playing = true; } }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
