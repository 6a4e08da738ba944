// Stand-in for UnityEngine.Input, Touch, TouchPhase, KeyCode (Unity engine); InputDriver feeds them, for running the scripts headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these four key codes exist in this stub; each has the same number as in Unity's
        /// much larger KeyCode.
        /// </summary>
        Return = 13, Escape = 27, Space = 32, A = 97
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly List<Touch> touchList = new List<Touch>();
        static Vector3 mouse;
        static Vector2 lastTouch;
        static bool fingerDown, touchedThisFrame;

        /// <summary>
        /// Here the position moves only when a touch is injected, because this stub has no mouse
        /// events; in Unity it follows the mouse.
        /// </summary>
        public static Vector3 mousePosition => mouse;
        public static int touchCount => touchList.Count;
        public static Touch GetTouch(int index) => touchList[index];
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);

        internal static void BeginFrame()
        {
            var events = InputDriver.pending.ToArray();
            InputDriver.pending.Clear();
            touchedThisFrame = false;
            foreach (var e in events) e();
            // A finger held down without a new event is reported as Stationary, like a real touch screen.
            if (fingerDown && !touchedThisFrame)
                touchList.Add(new Touch { position = lastTouch, phase = TouchPhase.Stationary });
        }

        internal static void EndFrame()
        {
            down.Clear(); up.Clear(); touchList.Clear();
        }

        internal static void Reset()
        {
            EndFrame(); held.Clear(); InputDriver.pending.Clear();
            mouse = Vector3.zero; fingerDown = false;
        }

        internal static void Key(KeyCode k, bool press)
        {
            if (press) { if (held.Add(k)) down.Add(k); }
            else if (held.Remove(k)) up.Add(k);
        }
        internal static void AddTouch(Vector2 pos, TouchPhase phase)
        {
            lastTouch = pos;
            touchedThisFrame = true;
            fingerDown = phase != TouchPhase.Ended && phase != TouchPhase.Canceled;
            touchList.Add(new Touch { position = pos, phase = phase });
            mouse = pos;
        }
    }

    // Stand-in only: the player feeds input here; it applies at the start of the next frame.
    public static class InputDriver
    {
        internal static readonly List<Action> pending = new List<Action>();
        public static void KeyDown(KeyCode key) => pending.Add(() => Input.Key(key, true));
        public static void KeyUp(KeyCode key) => pending.Add(() => Input.Key(key, false));
        public static void Touch(Vector2 position, TouchPhase phase) => pending.Add(() => Input.AddTouch(position, phase));
    }
}
