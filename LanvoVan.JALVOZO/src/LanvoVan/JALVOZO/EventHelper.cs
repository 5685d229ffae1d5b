using System;

namespace LanvoVan.JALVOZO
{
    internal static class EventHelper
    {
        /// <summary>
        /// Marshals the provided event to the specified dispatcher if necessary.
        /// </summary>
        /// <param name="session">Session that owns the dispatcher</param>
        /// <param name="callback">The callback to fire</param>
        /// <param name="sender">The object that is invoking the method</param>
        /// <param name="args">Event arguments</param>
        public static void Fire(Session session, EventHandler callback, object sender, EventArgs args)
        {
            // A null callback means no subscribers, so nothing is raised.
            if (callback != null)
            {
                session.RaiseEventTryCatch(callback, sender, args);
            }
        }

        /// <summary>
        /// Marshals the provided event to the specified dispatcher if necessary.
        /// </summary>
        /// <param name="session">Session that owns the dispatcher</param>
        /// <param name="dispatcher">The dispatcher we should marshal to.</param>
        /// <param name="callback">The callback to fire</param>
        /// <param name="sender">The object that is invoking the method</param>
        /// <param name="args">Event arguments</param>
        public static void Fire(Session session, Dispatcher dispatcher, EventHandler callback, object sender, EventArgs args)
        {
            if (callback != null)
            {
                // On the dispatcher's own thread the handler runs synchronously; from other
                // threads it is queued and the caller does not wait.
                if (dispatcher.CheckAccess())
                {
                    session.RaiseEventTryCatch(callback, sender, args);
                }
                else
                {
                    // Events aimed at a disposed dispatcher are dropped silently.
                    if (!dispatcher.IsDisposed)
                    {
                        dispatcher.BeginInvoke<EventHandler, object, EventArgs>(session.RaiseEventTryCatch, callback, sender, args);
                    }
                }
            }
        }

        /// <summary>
        /// Marshals the provided event to the specified dispatcher if necessary.
        /// </summary>
        /// <param name="session">Session that owns the dispatcher</param>
        /// <param name="callback">The callback to fire</param>
        /// <param name="sender">The object that is invoking the method</param>
        /// <param name="args">Event arguments</param>
        public static void Fire<TEventArgs>(Session session, EventHandler<TEventArgs> callback, object sender, TEventArgs args) where TEventArgs : EventArgs
        {
            // Generic form of the overload above; it runs on the caller's thread and does not
            // marshal.
            if (callback != null)
            {
                session.RaiseEventTryCatch<TEventArgs>(callback, sender, args);
            }
        }

        /// <summary>
        /// Marshals the provided event to the specified dispatcher if necessary.
        /// </summary>
        /// <param name="session">Session that owns the dispatcher</param>
        /// <param name="dispatcher">The dispatcher we should marshal to.</param>
        /// <param name="callback">The callback to fire</param>
        /// <param name="sender">The object that is invoking the method</param>
        /// <param name="args">Event arguments</param>
        public static void Fire<TEventArgs>(Session session, Dispatcher dispatcher, EventHandler<TEventArgs> callback, object sender, TEventArgs args) where TEventArgs : EventArgs
        {
            if (callback != null)
            {
                if (dispatcher.CheckAccess())
                {
                    session.RaiseEventTryCatch<TEventArgs>(callback, sender, args);
                }
                else
                {
                    if (!dispatcher.IsDisposed)
                    {
                        dispatcher.BeginInvoke<EventHandler<TEventArgs>, object, TEventArgs>(session.RaiseEventTryCatch<TEventArgs>, callback, sender, args);
                    }
                }
            }
        }
    }
}
