using System;
using System.Runtime.CompilerServices;
using LanvoVan.Utils.Enums;
using LanvoVan.JALVOZO.CustomerDefaults;
using msclr;

namespace LanvoVan.JALVOZO.Internal
{
    /// <summary>
    /// This is a special router that routes unsupported order messages posted by gateways.
    /// Unsupported order messages are any messages that do not result in an update to an order or fill.
    /// Examples are request replies and order status message. These messages could update
    /// information in the gateway.
    /// </summary>
    public static class MessageRouter
    {
        /// <summary>Gets a Message Subscription that will receive messages.</summary>
        /// <param name="dispatcher">Dispatcher to use to dispatch messages to.</param>
        /// <code>
        /// public static MessageSubscription CreateMessageSubscription(
        ///     Dispatcher dispatcher)
        /// </code>
        /// <exception cref="AppInitializeException">Occurs if TT API failed to initialized correctly.</exception>
        public static MessageSubscription CreateMessageSubscription(Dispatcher dispatcher)
        {
            // Each call returns a new subscription bound to the given dispatcher.
            return new MessageSubscription(dispatcher);
        }

        /// <summary>Gets a Message Subscription that will receive messages on the current dispatcher.</summary>
        /// <code>
        /// public static MessageSubscription CreateMessageSubscription()
        /// </code>
        /// <exception cref="AppInitializeException">Occurs if TT API failed to initialized correctly.</exception>
        public static MessageSubscription CreateMessageSubscription()
        {
            // Uses Dispatcher.Current as read at the time of this call.
            return new MessageSubscription(Dispatcher.Current);
        }
    }

    /// <summary>
    /// Event arguments for the MessageReceived event of the MessageSubscription class.
    /// </summary>
    public class MessageReceivedEventArgs : EventArgs
    {
        /// <summary>
        /// The array is kept as passed, not copied; every handler receives the same instance, so a
        /// change made by one handler is seen by the next.
        /// </summary>
        private byte[] m_Data;
        private FeedConnectionKey m_ConnectionKey;
        public MessageReceivedEventArgs(FeedConnectionKey connectionKey, byte[] data)
        {
            m_Data = data;
            m_ConnectionKey = connectionKey;
        }

        /// <summary>
        /// Raw data of the message.
        /// </summary>
        public byte[] Data
        {
            get { return m_Data; }
        }

        /// <summary>
        /// Real time feed connection key of the feed that sent this message
        /// </summary>
        public FeedConnectionKey ConnectionKey
        {
            get { return m_ConnectionKey; }
        }
    }

    /// <summary>
    /// Represents a subscription to the message router. Use this to receive messages for unsupported events such as request replies.
    /// </summary>
    public partial class MessageSubscription : Subscription
    {

        /// <summary>
        /// This event occurs when a message is received. Gateways send message data which may be unsupported, such as request replies and order status messages.
        /// This event is callable. Callback methods must conform to the <see cref="MessageReceivedEventArgs"/> signature.
        /// </summary>
        public event EventHandler<MessageReceivedEventArgs> MessageReceived;

        /// <summary>
        /// Internal so subscriptions are created only through MessageRouter; no session is passed
        /// to the base.
        /// </summary>
        internal MessageSubscription(Dispatcher dispatcher)
        : base(null, dispatcher)
        {
        }

        private unsafe OrderFeedHandling.IOrderFillObserver* m_pObserver;  // custom observer.

        #region raise / protected instance event methods

        /// <summary>
        /// With guarded callbacks each handler is called on its own, so an exception dropped for
        /// one handler does not skip the others; it is logged and rethrown only when
        /// ShouldRethrowException says so.
        /// </summary>
        internal void raise_MessageReceived(object sender, MessageReceivedEventArgs args)
        {
            // Local copy so a concurrent unsubscribe cannot make the delegate null between the
            // check and the call.
            var messageReceived = MessageReceived;
            if (messageReceived == null) return;
            if (!ExceptionManager.ShouldIssueCallbackWithinTryCatchBlock())
            {
                messageReceived(sender, args);
            }
            else
            {
                Delegate[] invokeArray = messageReceived.GetInvocationList();

                for (int i = 0; i < invokeArray.Length; ++i)
                {
                    EventHandler<MessageReceivedEventArgs> handler = (EventHandler<MessageReceivedEventArgs>)invokeArray[i];

                    try
                    {
                        handler(sender, args);
                    }
                    catch (Exception e)
                    {
                        if (ExceptionManager.ShouldRethrowException(Session, e))
                        {
                            Log._LogError_114096_exception_event_handler(e);
                            throw;
                        }
                    }
                }
            }
        }
        #endregion raise / protected instance methods

        /// <summary>
        /// Raises on the calling thread with no subscription or dispatcher check, so callers decide
        /// which thread the handlers run on.
        /// </summary>
        internal void OnMessageReceived(MessageReceivedEventArgs e)
        {
            raise_MessageReceived(this, e);
        }

    } // MessageSubscription
} // namespace LanvoVan.JALVOZO.Internal
