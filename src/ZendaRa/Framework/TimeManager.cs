/*
 * Tracks a game pause flag and, on request, freezes or restores Unity's time scale along with it.
 */
using UnityEngine;

namespace ZendaRa
{
    public class TimeManager : MonoBehaviour
    {
        public static TimeManager Instance;

        private bool isPaused;

        public bool IsPaused
        {
            get { return isPaused; }
        }

        /// <summary>
        /// The game's frame step: 0 while paused.
        /// </summary>
        public static float FrameTime
        {
            // Pausing without stopping time makes FrameTime zero while Time.deltaTime runs on, so
            // code stepped by FrameTime halts while scaled-time animations and coroutines
            // continue.
            get { return Instance != null && Instance.isPaused ? 0f : Time.deltaTime; }
        }

        void Awake()
        {
            Instance = this;
        }

        public void Pause(bool stopTime)
        {
            isPaused = true;
            if (stopTime)
            {
                Time.timeScale = 0f;
            }
        }

        public void UnPause(bool startTime)
        {
            isPaused = false;
            if (startTime)
            {
                // Restores the time scale to 1, not to any earlier value.
                Time.timeScale = 1f;
            }
        }
    }
}
