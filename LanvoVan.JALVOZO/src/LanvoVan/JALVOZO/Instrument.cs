using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace LanvoVan.JALVOZO
{
   /**
    * Instrument is the all-encompassing class for tradeable objects.
    * An instrument is a generic object which represents a tradeable
    * object (consider them a definition of securities).
    */
   [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
   [DebuggerDisplay("Name={Name}, Key={Key}")]
   public partial class Instrument : IInstrumentDetailsProvider
   {
      private EventHandler NameChanged_handlers;
      private EventHandler InstrumentDetailsChanged_handlers;

      private Product m_Product;
      private SharedInstrument m_SharedInstrument;

      //
      // This field is true if the instrument was derived from another instrument for OTC pricing/order purposes.
      // Otherwise, false.
      //
      private bool m_forOTCUse;

      //
      // Holds the current instrument details. This value if the same as SharedInstrument.InstrumentDetails.
      //
      private InstrumentDetails m_InstrumentDetails;

      /// <summary>
      /// Details are cached from the shared instrument here. The cache is refreshed in
      /// forwardInstrumentDetailsChanged and, with no handler subscribed, when it is read.
      /// </summary>
      internal Instrument(Product product,  SharedInstrument sharedInstrument)
      {
         m_Product = product;
         m_SharedInstrument = sharedInstrument;
         m_forOTCUse = false;
         m_InstrumentDetails = m_SharedInstrument.InstrumentDetails;
      }

      /// ///
      /// Provides details about the instrument that may be needed
      /// by a developer when placing orders.
      /// This information is provided by the exchange a feed is
      /// connected to and is based on the session by session
      /// configuration of the instrument (which is why a trader
      /// could see different details for the same instrument
      /// within different sessions).
      /// 
      /// 
      /// For example, one session may allow trading outside the exchange
      /// hours of operation while another may not.
      /// ///
      public InstrumentDetails InstrumentDetails
      {
         get
         {
            if (!ReferenceEquals(m_InstrumentDetails, m_SharedInstrument.InstrumentDetails))
            {
               m_InstrumentDetails = m_SharedInstrument.InstrumentDetails;
               ResetForOtcUse();
            }
            return m_InstrumentDetails;
         }
      }

      /// ///
      /// The unique instrument identifier for this session.
      /// ///
      public InstrumentKey Key
      {
         // Key comes from the cached details, so it changes when an InstrumentDetailsChanged
         // notification replaces them.
         get { return this.InstrumentDetails.Key; }
      }

      /// ///
      /// Product in which the {@code Instrument} is contained
      /// ///
      public Product Product
      {
         get { return m_Product; }
      }

      /// ///
      /// Session that this {@code Instrument} is related to
      /// ///
      public Session Session
      {
         get { return m_Product.Session; }
      }

      /// ///
      /// Provides the name of the instrument.
      /// ///
      public String Name
      {
         get { return m_SharedInstrument.Name; }
      }

      /// ///
      /// Provides the name of the instrument with the provided formatting options.
      /// ///
      /// 
      /// 
      public String GetFormattedName(InstrumentNameFormat format)
      {
         return m_SharedInstrument.GetFormattedName(format);
      }

      /// <summary>
      /// Connection keys that have no order feed in the session's market catalog are skipped. The
      /// result can be empty and is a read-only copy.
      /// </summary>
      public ReadOnlyCollection<OrderFeed> GetValidOrderFeeds()
      {
         List<OrderFeed> orderFeeds = new List<OrderFeed>();

         foreach (FeedConnectionKey key in m_SharedInstrument.ValidFeedConnectionKeys)
         {
            OrderFeed orderFeed = m_Product.Session.MarketCatalog.GetOrderFeed(key);
            if (orderFeed != null)
            {
               orderFeeds.Add(orderFeed);
            }
         }

         return new ReadOnlyCollection<OrderFeed>(orderFeeds);
      }

      public bool IsFeatureSupported(InstrumentFeature feature)
      {
         return m_SharedInstrument.IsFeatureSupported(feature);
      }

      public LegList GetLegs()
      {
         var sharedInstrumentRef = m_SharedInstrument;
         return new LegList(m_Product.Session, sharedInstrumentRef.Legs);
      }

      public Date BondSettlementDate
      {
         get { return m_SharedInstrument.BondSettlementDate; }
      }

      public Date IssueDate
      {
         get { return m_SharedInstrument.IssueDate; }
      }

      public Date MaturityDate
      {
         get { return m_SharedInstrument.MaturityDate; }
      }

      public double CouponRate
      {
         get { return m_SharedInstrument.CouponRate; }
      }

      public int CouponFrequency
      {
         get { return m_SharedInstrument.CouponFrequency; }
      }

      public Dictionary<string, GatewayKey> GetValidGateways()
      {
         Dictionary<string, GatewayKey> validGateways = new Dictionary<string, GatewayKey>();
         foreach (OrderFeed orderFeed in GetValidOrderFeeds())
         {
            if (!orderFeed.ConnectionKey.IsAutoGenerated)
            {
               var gatewayKey = orderFeed.ConnectionKey.GatewayKey;
               validGateways[gatewayKey.Name] = gatewayKey;
            }
         }
         return validGateways;
      }

      public Dictionary<string, BrokerKey> GetValidBrokers()
      {
         Dictionary<string, BrokerKey> validBrokers = new Dictionary<string, BrokerKey>();
         if (m_Product.Session.m_api.IsMultiBroker)
         {
            foreach (OrderFeed orderFeed in GetValidOrderFeeds())
            {
               if (!orderFeed.ConnectionKey.IsAutoGenerated)
               {
                  if ( 0 < orderFeed.ConnectionKey.BrokerKey.m_id )
                  {
                     var bok = orderFeed.ConnectionKey.BrokerKey;
                     validBrokers[bok.Name] = bok;
                  }
               }
            }
         }
         return validBrokers;
      }

      internal Instrument Clone(Session newSession)
      {
         return new Instrument(newSession, m_SharedInstrument, m_forOTCUse);
      }

      ///
      /// Provides configuration if any for the instrument used for OTC trading.
      /// 
      ///
      internal OTCConfigurationType OTCConfigurationType
      {
         get { return m_SharedInstrument.OTCConfigurationType; }
      }

      /// ///
      /// Event raised when the name of this Instrument has changed.
      /// ///
      public event EventHandler NameChanged
      {
         // The forwarder is subscribed to the shared instrument only when the first handler is
         // added, so the shared instrument holds one forwarding delegate per Instrument however
         // many handlers there are. Synchronized serialises add and remove on this instance.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            EventHandler handlers = NameChanged_handlers;
            if (handlers == null || handlers.GetInvocationList().Length == 0)
            {
               m_SharedInstrument.NameChanged += forwardNameChanged;
            }
            NameChanged_handlers = (EventHandler) Delegate.Combine(NameChanged_handlers, value);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Once the last handler is removed, the forwarder is detached from the shared
            // instrument.
            NameChanged_handlers = (EventHandler) Delegate.Remove(NameChanged_handlers, value);
            EventHandler handlers = NameChanged_handlers;
            if (handlers == null || handlers.GetInvocationList().Length == 0)
            {
               m_SharedInstrument.NameChanged -= forwardNameChanged;
            }
         }
      }

      internal void raise_NameChanged(object sender, EventArgs args)
      {
         // Copying the field to a local means concurrent add or remove cannot change the set of
         // handlers invoked in this raise.
         EventHandler handlers = NameChanged_handlers;
         if (handlers != null)
         {
            var invoker = handlers;

            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
               invoker.Invoke(sender, args);
            }
            else
            {
               // Each handler runs in its own try block, so one throwing does not skip the rest.
               // The exception is logged and rethrown, ending the loop, only when ExceptionManager
               // asks for it.
               foreach (EventHandler singleHandler in invoker.GetInvocationList())
               {
                  try
                  {
                     singleHandler.Invoke(sender, args);
                  }
                  catch (Exception exc)
                  {
                     if (ExceptionManager.ShouldRethrowException(Session, exc))
                     {
                        Log._LogError_114096_exception_event_handler(exc);
                        throw;
                     }
                  }
               }
            }
         }
      }

      /// ///
      /// Event raised when details of this Instrument have changed.
      /// ///
      public event EventHandler InstrumentDetailsChanged
      {
         // Subscribes to the shared instrument on the first handler, with the same
         // single-forwarder rule as NameChanged.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add
         {
            EventHandler handlers = InstrumentDetailsChanged_handlers;
            if (handlers == null || handlers.GetInvocationList().Length == 0)
            {
               m_SharedInstrument.InstrumentDetailsChanged += forwardInstrumentDetailsChanged;
            }
            InstrumentDetailsChanged_handlers = (EventHandler) Delegate.Combine(InstrumentDetailsChanged_handlers, value);
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove
         {
            // Once the last handler is removed, the forwarder is detached from the shared
            // instrument.
            InstrumentDetailsChanged_handlers = (EventHandler) Delegate.Remove(InstrumentDetailsChanged_handlers, value);
            EventHandler handlers = InstrumentDetailsChanged_handlers;
            if (handlers == null || handlers.GetInvocationList().Length == 0)
            {
               m_SharedInstrument.InstrumentDetailsChanged -= forwardInstrumentDetailsChanged;
            }
         }
      }

      internal void raise_InstrumentDetailsChanged(object sender, EventArgs args)
      {
         // Same local snapshot and per-handler exception rules as raise_NameChanged.
         EventHandler handlers = InstrumentDetailsChanged_handlers;
         if (handlers != null)
         {
            var invoker = handlers;
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
               invoker.Invoke(sender, args);
            }
            else
            {
               foreach (EventHandler singleHandler in invoker.GetInvocationList())
               {
                  try
                  {
                     singleHandler.Invoke(sender, args);
                  }
                  catch (Exception exc)
                  {
                     if (ExceptionManager.ShouldRethrowException(Session, exc))
                     {
                        Log._LogError_114096_exception_event_handler(exc);
                        throw;
                     }
                  }
               }
            }
         }
      }

      private void forwardNameChanged(object sender, EventArgs e)
      {
         // The shared event is re-raised later on the session's default dispatcher, with this
         // Instrument as sender rather than the shared instrument.
         var runnable = new DynamicRunnable(new EventHandler(raise_NameChanged), new object[] {this, e});
         m_Product.Session.DefaultDispatcher.beginInvoke((ManagedRunnable) runnable);
      }

      private void forwardInstrumentDetailsChanged(object sender, EventArgs e)
      {
         // The cache is refreshed and ResetForOtcUse runs before the event is queued, so handlers
         // see the new details.
         m_InstrumentDetails = m_SharedInstrument.InstrumentDetails;
         ResetForOtcUse();
         var runnable = new DynamicRunnable(new EventHandler(raise_InstrumentDetailsChanged), new object[] {this, e});
         m_Product.Session.DefaultDispatcher.beginInvoke((ManagedRunnable) runnable);
      }

      internal virtual bool IsAvailableOnOrderFeed(OrderFeed orderFeed)
      {
         IProductOrigin origin = null;
         ProductKey prodkey = this.InstrumentDetails.Key.ProductKey;
         // Returns true only when the product's origin is recorded and contains the feed's
         // gateway. An unknown product gives false.
         if (m_Product.Session.m_api.ProductOriginStore.TryGetOrigin(prodkey, out origin))
         {
            GatewayKey gatewayKey = orderFeed.ConnectionKey.GatewayKey;
            return origin.Contains(gatewayKey);
         }

         return false;
      }

      internal SharedInstrument SharedInstrument
      {
         get { return m_SharedInstrument; }
      }

      internal Dispatcher Dispatcher
      {
         get { return m_Product.Session.DefaultDispatcher; }
      }

      internal bool ForOTCUse
      {
         get { return m_forOTCUse; }
      }
   }
}
