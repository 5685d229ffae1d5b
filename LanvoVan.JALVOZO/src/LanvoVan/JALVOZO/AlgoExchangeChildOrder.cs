using System;
using OrderFeedHandling;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using LanvoVan.Utils.Enums;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// This class is used to represent an AlgoExchange child order.
    /// </summary>
    public class AlgoExchangeChildOrder : Order
    {
        #region Internal Instance Properties 

        /// <summary>
        /// The pointer cast does no type check, so the result is usable only while the native order
        /// really is an algo child order.
        /// </summary>
        internal unsafe OrderFeedHandling.AlgoExchangeChildOrder* getAlgoOrderRef()
        {
            return ((OrderFeedHandling.AlgoExchangeChildOrder*)(getNativeOrderRef()));
        }

        #endregion  //Internal Instance Properties

        #region Implementation

        /// <summary>
        /// Profiles for this order are always AlgoExchangeChildOrderProfile; createNewOrderProfile
        /// is passed on as the profile's startNewOrderIdentity.
        /// </summary>
        protected override OrderProfileBase CreateOrderProfile(Session session, [MarshalAs(UnmanagedType.U1)]bool createNewOrderProfile)
        {
            return new Internal.AlgoExchangeChildOrderProfile(session, (Order)this, createNewOrderProfile);
        }
        #endregion // Implementation

    } // class AlgoExchangeChildOrder

    namespace Internal
    {
        /// <summary>
        /// This class is used to fill a new AlgoExchange child order profile.
        /// </summary>
        public class AlgoExchangeChildOrderProfile : OrderProfileBase
        {
            #region Internal Instance Methods

            /// <summary>
            /// Unchecked cast of the native order pointer; usable only while the native order is an
            /// algo child order.
            /// </summary>
            internal unsafe OrderFeedHandling.AlgoExchangeChildOrder* getAlgoOrderRef()
            {
                return ((OrderFeedHandling.AlgoExchangeChildOrder*)(getNativeOrderRef()));
            }

            #endregion, // Internal Instance Methods

            #region Constructors
            internal AlgoExchangeChildOrderProfile(Session session, Order order, [MarshalAs(UnmanagedType.U1)] bool startNewOrderIdentity)
            : base(session, order, startNewOrderIdentity)
            {
            }
            /// <summary>
            /// Builds a profile from an existing one; CreateNewOrderProfile relies on it.
            /// </summary>
            internal AlgoExchangeChildOrderProfile(AlgoExchangeChildOrderProfile orderProfile) : base(orderProfile, true)
            {
            }
            #endregion // Constructors

            #region Implementation

            /// <summary>
            /// This method gets a new, unfrozen <see cref="AlgoExchangeChildOrderProfile "/> instance with the data contained in this instance.
            /// </summary>
            /// <returns>The new, unfrozen <see cref="AlgoExchangeChildOrderProfile "/> </returns>
            /// <code>
            /// public override OrderProfileBase CreateNewOrderProfile()
            /// </code>
            public override OrderProfileBase CreateNewOrderProfile()
            {
                // Always returns a new profile built from this one, never this instance.
                return new AlgoExchangeChildOrderProfile(this);
            }

            /// <summary>
            /// Initializes the <see cref="AlgoExchangeChildOrderProfile"/> object.
            /// </summary>
            /// <param name='orderFeed'>The value to be assigned to the AlgoExchangeChildOrderProfile's <see cref="OrderProfileBase.OrderFeed"/> member.</param>
            /// <param name='instrument'>The value to be assigned to the AlgoExchangeChildOrderProfile's <see cref="OrderProfileBase.Instrument"/> member.</param>
            /// <code>
            /// public void SetParameters(
            ///		OrderFeed orderFeed,
            ///		Instrument instrument)
            /// </code>
            public void SetParameters(OrderFeed orderFeed, Instrument instrument)
            {
                // Without a customer name, null is passed on.
                SetParameters(orderFeed, instrument, null);
            }

            /// <summary>
            /// Initializes the <see cref="AlgoExchangeChildOrderProfile"/> object.
            /// </summary>
            /// <param name='orderFeed'>The value to be assigned to the AlgoExchangeChildOrderProfile's <see cref="OrderProfileBase.OrderFeed"/> member.</param>
            /// <param name='instrument'>The value to be assigned to the AlgoExchangeChildOrderProfile's <see cref="OrderProfileBase.Instrument"/> member.</param>
            /// <param name="customerName">The target internal organization entity the order will be attributed to. Any string can be provided that the API user may use internally to organize resource sharing.</param>
            /// <code>
            /// public void SetParameters(
            ///		OrderFeed orderFeed,
            ///		Instrument instrument,
            ///     String customerName)
            /// </code>
            public void SetParameters(OrderFeed orderFeed, Instrument instrument, String customerName)
            {
                // Both public overloads end here.
                setParameters(orderFeed, instrument, customerName);
            }
            #endregion // Implementation
            
        }   // class AlgoExchangeChildOrderProfile
    } // namespace Internal
}   // LanvoVan.JALVOZO
