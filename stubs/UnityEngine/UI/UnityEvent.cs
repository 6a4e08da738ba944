// Stand-in for UnityEngine.Events (Unity engine), for running the scripts headless.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            calls.RemoveAll(c => c.Target == call.Target && c.Method == call.Method);
        }

        public void RemoveAllListeners()
        {
            calls.Clear();
        }

        // Listeners run in the order added; changes made while invoking apply from the next Invoke.
        public void Invoke()
        {
            foreach (UnityAction c in calls.ToArray())
                c();
        }
    }
}
