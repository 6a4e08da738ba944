/*
 * Maps each event type to a multicast EventHandler delegate; listeners are combined and removed
 * with delegate arithmetic, and posting an event calls them all with the given sender and args.
 */
using System;
using System.Collections.Generic;

namespace ZendaRa
{
    /// <summary>
    /// Handlers run synchronously, in the order they were added.
    /// </summary>
    public class XJEventManager
    {
        private readonly Dictionary<XJEventType, EventHandler> handlers = new Dictionary<XJEventType, EventHandler>();

        public void AddListener(XJEventType type, EventHandler handler)
        {
            EventHandler current;
            // A missing type leaves current null, and null plus a handler is just that handler.
            handlers.TryGetValue(type, out current);
            handlers[type] = current + handler;
        }

        public void RemoveListener(XJEventType type, EventHandler handler)
        {
            EventHandler current;
            if (handlers.TryGetValue(type, out current))
            {
                // Removing the last handler leaves a null entry, which PostNotification skips.
                handlers[type] = current - handler;
            }
        }

        public void PostNotification(XJEventType type, object sender, EventArgs args = null)
        {
            EventHandler current;
            if (handlers.TryGetValue(type, out current) && current != null)
            {
                current(sender, args);
            }
        }
    }
}
