/*
 * Event payloads for order activity: added, rejected, deleted, updated, filled, unknown status,
 * unmatched fill and workup ownership changes. Each class copies its constructor arguments into
 * private fields and exposes them through getters, with no validation, so null orders, fills or
 * messages pass straight to handlers. The delete, update and fill types carry both the earlier and
 * the resulting order, so a handler can compare them. Order and fill properties use
 * ExpandableObjectConverter for property-grid display. Only the internal ownership type has a
 * setter; every other instance is fixed once built.
 */
using System;
using System.ComponentModel;

namespace LanvoVan.JALVOZO
{
    /// <summary>
    /// Order added event args
    /// </summary>
    public class OrderAddedEventArgs : EventArgs
    {
        private Order    m_Order;
        private String   m_Message;
        /// <summary>
        /// The false initializer never survives, because the only constructor always assigns
        /// inCancelReplace.
        /// </summary>
        private Boolean  m_isInCancelReplace = false;

        /// <summary>
        /// Creates a OrderAdded event arg
        /// </summary>
        /// <param name="order">the <see cref="Order"/> that was added</param>
        /// <param name="message">The information message that was sent for this event</param>
			public OrderAddedEventArgs(Order    order, 
								   String   message,
								   Boolean   inCancelReplace)
        {
            m_Order = order;
            m_Message = message;
            m_isInCancelReplace = inCancelReplace;
        }

        /// <summary>
        /// <see cref="Order"/> Gets the order object for this Order Added event
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Order Order
        {
            get
            {
                return m_Order;
            }
        }

        /// <summary>
        /// Gets the string that descibres the order added event
        /// </summary>
        public string Message
        {
            get
            {
                return m_Message;
            }
        }

        /// <summary>
        /// Gets a boolean indicating is this order has been cancel replaced
        /// </summary>
        public Boolean InCancelReplace
        {
            get
            {
                return m_isInCancelReplace;
            }
        }
    }

    /// <summary>
    /// Holds only the rejected order and its message. No previous order is kept, unlike the delete
    /// and update types.
    /// </summary>
    public class OrderRejectedEventArgs : EventArgs
    {
        #region Private Data

        private Order   m_Order;
        private String  m_Message;

        #endregion Private Data

        /// <summary>
        /// Creates a OrderRejectedEventArgs instance
        /// </summary>
        /// <param name="order">The order that was rejected</param>
        /// <param name="message">The message, in string format, that describes this event</param>
			public OrderRejectedEventArgs(Order    order,     
									  String   message)
        {
            m_Order     = order;
            m_Message   = message;
        }

        /// <summary>
        /// Gets the order that was rejected.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Order Order
        {
            get
            {
                return m_Order;
            }
        }

        /// <summary>
        /// Gets the information message of the order rejected event.
        /// </summary>
        public String Message
        {
            get
            {
                return m_Message;
            }
        }
    }

    public class OrderDeletedEventArgs : EventArgs
    {
        private Order   m_DeletedUpdate;
        private Order   m_OldOrder;
        private String  m_Message;
        /// <summary>
        /// As in OrderAddedEventArgs, this default is always overwritten by the constructor.
        /// </summary>
        private Boolean     m_isInCancelReplace = false;

			/// <summary>
			/// Argument order is deleted update, then old order. Both are Order, so swapping them
			/// at a call site compiles and silently reverses DeletedUpdate and OldOrder.
			/// </summary>
			public OrderDeletedEventArgs(Order    deletedUpdate,     
									 Order    oldOrder,
									 String   message,
									 Boolean   inCancelReplace)
        {
            m_DeletedUpdate = deletedUpdate;
            m_OldOrder = oldOrder;
            m_Message = message;
            m_isInCancelReplace = inCancelReplace;
        }


        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Order DeletedUpdate
        {
            get
            {
                return m_DeletedUpdate;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Order OldOrder
        {
            get
            {
                return m_OldOrder;
            }
        }
    
        public String Message
        {
            get
            {
                return m_Message;
            }
        }

        /// <summary>
        /// Gets a boolean indicating is this order has been cancel replaced
        /// </summary>
        public Boolean InCancelReplace
        {
            get
            {
                return m_isInCancelReplace;
            }
        }
    }

    public class OrderUpdatedEventArgs : EventArgs
    {
        private Order   m_NewOrder;
        private Order   m_OldOrder;
        private String  m_Message;

			/// <summary>
			/// newOrder comes before oldOrder. A swapped call still compiles and inverts NewOrder
			/// and OldOrder for every handler.
			/// </summary>
			public OrderUpdatedEventArgs(Order    newOrder,     
									 Order    oldOrder,
									 String   message)
        {
            m_NewOrder    = newOrder;
            m_OldOrder    = oldOrder;
            m_Message    = message;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Order NewOrder
        {
            get
            {
                return m_NewOrder;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Order OldOrder
        {
            get
            {
                return m_OldOrder;
            }
        }
    
        public String Message
        {
            get
            {
                return m_Message;
            }
        }
    }

    public class OrderFilledEventArgs : EventArgs
    {
        #region Private Data

        private Order     m_oldOrder;
        private Order     m_newOrder;
        private Fill    m_Fill;
        private String  m_Message;
        /// <summary>
        /// Declared without an access modifier, so C# makes it private like the other fields.
        /// </summary>
        FillType        m_FillType;

        #endregion Private Data

			/// <summary>
			/// Parameters arrive as new order, old order, fill, fill type, message. The fields are
			/// assigned in another sequence, which changes nothing because each is a plain store.
			/// </summary>
			public OrderFilledEventArgs(Order    newOrder,    
									Order    oldOrder,
									Fill    fill,
									FillType fillType,
									String   message)
        {
            m_oldOrder = oldOrder;
            m_newOrder    = newOrder;
            m_Fill    = fill;
            m_Message = message;
            m_FillType = fillType;
        }
        
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Order OldOrder
        {
            get
            {
                return m_oldOrder;
            }
        }
        
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Order NewOrder
        {
            get
            {
                return m_newOrder;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Fill Fill
        {
            get
            {
                return m_Fill;
            }
        }

        /// <summary>
        /// Gets the tyep of fill that occured (complete, partial, etc)
        /// </summary>
        public FillType FillType
        {
            get
            {
                return m_FillType;
            }
        }

        public String Message
        {
            get
            {
                return m_Message;
            }
        }

    }

    /// <summary>
    /// Keeps a single order with its message and no earlier state, so handlers see only the order
    /// as passed.
    /// </summary>
    public class OrderStatusUnknownEventArgs : EventArgs
    {
        #region Private Data

        private Order     m_Order;
        private String  m_Message;

        #endregion Private Data

			public OrderStatusUnknownEventArgs(Order    order,     
									       String   message)
        {
            m_Order = order;            
            m_Message = message;
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Order Order
        {
            get
            {
                return m_Order;
            }
        }
    
        public String Message
        {
            get
            {
                return m_Message;
            }
        }
    }

    /// <summary>
    /// Holds just the fill and has no order property, so handlers must work from the fill alone.
    /// </summary>
    public class UnmatchedFillEventArgs : EventArgs 
    {
        private Fill m_Fill;

        public UnmatchedFillEventArgs(Fill fill)
    {
            m_Fill = fill;
        }

        /// <summary>
        /// Gets the unmatched fill
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Fill Fill 
        {
            get
        {
                return m_Fill;
            }
        }
    }

    /// <summary>
    /// Internal counterpart of WorkupOwnerUpdatedEventArgs that carries a message string instead of
    /// an Order, together with the ownership flag.
    /// </summary>
    internal class OrderWorkupOwnerUpdatedEventArgs : EventArgs
    {
        private string m_Message;
            private Boolean m_IsOwner;

			public OrderWorkupOwnerUpdatedEventArgs(String message, Boolean isOwner)
        {
            m_Message = message;
                m_IsOwner = isOwner;
        }

        public string Message
        {
          get
            {
                return m_Message;
            }

            // This is the only setter among these types. Event args are a reference type, so
            // assigning Message changes the text that every other holder of the same instance
            // reads.
            set
            {
                m_Message = value;
            }
        }

            public Boolean IsOwner
        {
            get
            {
                    return m_IsOwner;
            }
        }
    }

    /// <summary>
    /// Public ownership event holding the order and the IsOwner flag given at construction. Both
    /// are read-only.
    /// </summary>
    public class WorkupOwnerUpdatedEventArgs : EventArgs
        {
        private Order m_Order;
        private Boolean m_IsOwner;

			public WorkupOwnerUpdatedEventArgs(Order order, Boolean isOwner)
        {
            m_Order = order;
                m_IsOwner = isOwner;
        }

		[TypeConverter(typeof(ExpandableObjectConverter))]
		public Order Order
			{
            get
            {
                return m_Order;
            }
        }

    public Boolean IsOwner
        {
            get
            {
                    return m_IsOwner;
                }
            }
        }
} // namespace LanvoVan.JALVOZO
