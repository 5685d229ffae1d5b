/*
 * Wraps one feed connection of a Market. It holds the connection key, reads the gateway name from
 * native code and stores a status. When the status changes, or OnFeedStatusChanged is called, the
 * change is handed to the session's default dispatcher. The dispatcher runs
 * OnFeedStatusChanged_handler, which calls this feed's subscribers and then the Market. A queued
 * handler can also be called alone with fresh arguments through the snapshot helper, if it is
 * still subscribed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoVan.JALVOZO
{
   /// Represents a generic Feed
   public class Feed
   {
      private EventHandler<FeedStatusChangedEventArgs> FeedStatusChanged_handlers;

      /// <summary>
      /// Handlers waiting for a snapshot call. FeedStatusChanged_EventSnapshotHelper removes
      /// entries while holding a lock on this set.
      /// </summary>
      private readonly HashSet<EventHandler<FeedStatusChangedEventArgs>> FeedStatusChanged_pending_async_handlers =  new HashSet<EventHandler<FeedStatusChangedEventArgs>>();

      private Market m_Market;
      private FeedStatus m_FeedStatus;
      private FeedConnectionKey m_ConnectionKey;

      internal Feed(Market market, FeedConnectionKey feedConnectionKey)
      {
         m_Market = market;
         m_ConnectionKey = feedConnectionKey;
      }

      /// Gets the Market this Feed is connected to.
      public virtual Market Market
      {
         get { return m_Market; }
      }

      /// Gets the Session this Feed is connected to.
      public Session Session
      {
         get { return Market.Session; }
      }

      /// Gets the name of this Feed.
      public virtual unsafe String Name
      {
         get
         {
            unsafe
            {
               // Native, null-terminated name of the gateway.
               sbyte* msg = NativeMethods.GetGatewayName(m_ConnectionKey.GatewayKey.m_id);
               // A null pointer from native code gives an empty name, so ToString does not return
               // null from this path.
               string n = (null != msg) ? new string(msg) : string.Empty;
               return n;
            }
         }
      }

      /// Gets the status of this Feed.
      public virtual FeedStatus Status
      {
         get
         {
            return m_FeedStatus;
         }
         internal set
         {
            // Setting the same status again raises nothing, and only a real change is dispatched.
            if (!(m_FeedStatus.Equals(value)))
            {
               FeedStatusChangedEventArgs feedStatusChanged = new FeedStatusChangedEventArgs(this);
               m_FeedStatus = value;
               // Subscribers are not called on the setter's thread. The session's default
               // dispatcher runs OnFeedStatusChanged_handler with these arguments.
               this.Market.Session.runOnDefaultDispatcher<FeedStatusChangedEventArgs>(OnFeedStatusChanged_handler, feedStatusChanged);
            }
         }
      }

      public FeedConnectionKey ConnectionKey
      {
         get { return m_ConnectionKey; }
      }

      internal void raise_FeedStatusChanged(object sender, FeedStatusChangedEventArgs args)
      {
         // Copying the field to a local keeps the invocation list fixed, even if a handler is
         // added or removed during the call.
         var handlers = FeedStatusChanged_handlers;
         if (handlers != null)
         {
            var invoker = handlers;

            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
               // Here an exception from one handler stops the remaining handlers and goes on to
               // the caller.
               invoker.Invoke(sender, args);
            }
            else
            {
               foreach (EventHandler<FeedStatusChangedEventArgs> singleHandler in invoker.GetInvocationList())
               {
                  try
                  {
                     singleHandler.Invoke(sender, args);
                  }
                  catch (Exception exc)
                  {
                     // Exceptions the manager does not ask to rethrow are swallowed, so later
                     // handlers still run. A rethrown exception is logged first and ends the loop.
                     if (ExceptionManager.ShouldRethrowException(this.Session, exc))
                     {
                        Log._LogError_114096_exception_event_handler(exc);
                        throw;
                     }
                  }
               }
            }
         }
      }

      private void FeedStatusChanged_EventSnapshotHelper(EventHandler<FeedStatusChangedEventArgs> singleHandler, Action<EventHandler<FeedStatusChangedEventArgs>> snapshotFeedStatusChanged)
      {
         lock(FeedStatusChanged_pending_async_handlers)
         {
            // The handler leaves the pending set first, even if it is null or no longer
            // subscribed.
            FeedStatusChanged_pending_async_handlers.Remove(singleHandler);
         }
         
         if (null != singleHandler)
         {
            EventHandler<FeedStatusChangedEventArgs> handlers = FeedStatusChanged_handlers;
            // A handler removed from the event after it was queued gets no snapshot call.
            if (null != handlers && handlers.GetInvocationList().Contains (singleHandler))
            {
               this.snapshotFeedStatusChanged (singleHandler);
            }
         }
      }

      public override String ToString()
      {
         return Name;
      }

      internal GatewayKey GatewayKey
      {
         get { return m_ConnectionKey.GatewayKey; }
      }

      internal void OnFeedStatusChanged(FeedStatusChangedEventArgs e)
      {
         this.Market.Session.runOnDefaultDispatcher<FeedStatusChangedEventArgs>(OnFeedStatusChanged_handler, e);
      }

      private void OnFeedStatusChanged_handler(FeedStatusChangedEventArgs e)
      {
         // Subscribers of this feed run before the Market is told of the change.
         raise_FeedStatusChanged(this, e);
         this.Market.OnFeedStatusChanged(e);
      }

      private void snapshotFeedStatusChanged(EventHandler<FeedStatusChangedEventArgs> handler)
      {
         handler.Invoke(this, new FeedStatusChangedEventArgs(this));
      }
   }
}
