// Stand-in for UnityEngine.Input, Touch, TouchPhase, KeyCode (Unity engine); InputDriver feeds them, for running the scripts headless.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
        Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        static readonly bool[] mHeld = new bool[3], mDown = new bool[3], mUp = new bool[3];
        static readonly List<Touch> touchList = new List<Touch>();
        static Vector3 mouse;
        static Vector2 lastTouch;
        static bool fingerDown, touchedThisFrame;

        public static bool simulateMouseWithTouches { get; set; } = true;
        public static Vector3 mousePosition => mouse;
        public static int touchCount => touchList.Count;
        public static Touch GetTouch(int index) => touchList[index];
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => button >= 0 && button < 3 && mHeld[button];
        public static bool GetMouseButtonDown(int button) => button >= 0 && button < 3 && mDown[button];
        public static bool GetMouseButtonUp(int button) => button >= 0 && button < 3 && mUp[button];

        internal static void BeginFrame()
        {
            var events = InputDriver.pending.ToArray();
            InputDriver.pending.Clear();
            touchedThisFrame = false;
            foreach (var e in events) e();
            // A finger held down without a new event is reported as Stationary, like a real touch screen.
            if (fingerDown && !touchedThisFrame)
                touchList.Add(new Touch { fingerId = 0, position = lastTouch, rawPosition = lastTouch, phase = TouchPhase.Stationary, tapCount = 1, deltaTime = Time.unscaledDeltaTime });
        }

        internal static void EndFrame()
        {
            down.Clear(); up.Clear(); touchList.Clear();
            for (int i = 0; i < 3; i++) { mDown[i] = false; mUp[i] = false; }
        }

        internal static void Reset()
        {
            EndFrame(); held.Clear(); InputDriver.pending.Clear();
            for (int i = 0; i < 3; i++) mHeld[i] = false;
            mouse = Vector3.zero; InputDriver.mousePos = Vector3.zero; fingerDown = false;
        }

        internal static void Key(KeyCode k, bool press)
        {
            if (press) { if (held.Add(k)) down.Add(k); }
            else if (held.Remove(k)) up.Add(k);
        }
        internal static void Mouse(int b, bool press)
        {
            if (press) { if (!mHeld[b]) mDown[b] = true; mHeld[b] = true; }
            else { if (mHeld[b]) mUp[b] = true; mHeld[b] = false; }
        }
        internal static void SetMouse(Vector3 p) { mouse = p; }
        internal static void AddTouch(Vector2 pos, TouchPhase phase)
        {
            var delta = phase == TouchPhase.Began ? Vector2.zero : pos - lastTouch;
            lastTouch = pos;
            touchedThisFrame = true;
            fingerDown = phase != TouchPhase.Ended && phase != TouchPhase.Canceled;
            touchList.Add(new Touch { fingerId = 0, position = pos, rawPosition = pos, deltaPosition = delta, phase = phase, tapCount = 1, deltaTime = Time.unscaledDeltaTime });
            if (!simulateMouseWithTouches) return;
            mouse = pos;
            if (phase == TouchPhase.Began) Mouse(0, true);
            else if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) Mouse(0, false);
        }
    }

    // Stand-in only: the player feeds input here; it applies at the start of the next frame.
    public static class InputDriver
    {
        internal static readonly List<Action> pending = new List<Action>();
        internal static Vector3 mousePos;
        public static void KeyDown(KeyCode key) => pending.Add(() => Input.Key(key, true));
        public static void KeyUp(KeyCode key) => pending.Add(() => Input.Key(key, false));
        public static void MouseDown(int button = 0) => pending.Add(() => Input.Mouse(button, true));
        public static void MouseUp(int button = 0) => pending.Add(() => Input.Mouse(button, false));
        public static void Touch(Vector2 position, TouchPhase phase) { mousePos = position; pending.Add(() => Input.AddTouch(position, phase)); }
        public static Vector3 MousePosition
        {
            get => mousePos;
            set { mousePos = value; pending.Add(() => Input.SetMouse(value)); }
        }
    }
}
