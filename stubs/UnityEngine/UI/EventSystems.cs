// Stand-in for UnityEngine.EventSystems (Unity UI), for running the scripts headless.
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public abstract class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem)
        {
        }
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
        public Vector2 delta { get; set; }
        public Vector2 pressPosition { get; set; }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }
    }

    public struct RaycastResult
    {
    }

    public class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> systems = new List<EventSystem>();

        public static EventSystem current
        {
            get
            {
                systems.RemoveAll(s => s == null);
                foreach (EventSystem s in systems)
                    if (s.isActiveAndEnabled) return s;
                return null;
            }
        }

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Register()
        {
            EngineHooks.Reset += systems.Clear;
        }

        internal override void EngineEnable()
        {
            systems.Add(this);
        }

        internal override void EngineDisable()
        {
            systems.Remove(this);
        }

        // Adds every live Graphic whose screen rect (position, sizeDelta, pivot) holds the pointer.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            Vector2 p = eventData.position;
            foreach (Graphic g in Object.FindObjectsOfType<Graphic>())
            {
                if (!g.isActiveAndEnabled) continue;
                RectTransform rt = g.transform as RectTransform;
                if (rt == null) continue;
                Vector3 pos = rt.position, scale = rt.lossyScale;
                float w = rt.sizeDelta.x * Math.Abs(scale.x), h = rt.sizeDelta.y * Math.Abs(scale.y);
                float x = pos.x - rt.pivot.x * w, y = pos.y - rt.pivot.y * h;
                // Each hit is appended as an empty, unsorted result to whatever the list already
                // holds, unlike Unity, which clears the list first, sorts the hits and names the
                // object hit.
                if (w > 0 && h > 0 && p.x >= x && p.x <= x + w && p.y >= y && p.y <= y + h)
                    raycastResults.Add(new RaycastResult());
            }
        }
    }
}
