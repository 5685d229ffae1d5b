using System;
using System.Collections.Generic;


namespace LanvoVan.JALVOZO.Tradebook
{
    /// <summary>
    /// The NoneFilterOrderFillTracker.Observer interface specifies the observer interface that other classes must 
    /// implement should they wish to observe changes on the NoneFilterOrderFillTracker. An observer is one who is 
    /// peaking into an object externally to see its contents and do something based on those contents. The observer 
    /// does not have permission to change the state of the observed object.
    /// </summary>
    internal interface INoneFilterOrderFillTrackerObserver
    {
        #region Orders

        /// <summary>
        /// Used to indentify a new order seen through the order feed.
        /// </summary>
        /// <param name="order">The new order received through the order data update.</param>
        /// <param name="message">Message string.</param>
        /// <param name="inCancelReplace">True indicates this was an add due to a replace being split up, false otherwise (we should fire off the add event in this case)</param>
        void OnOrderAdded(Order order, String message, bool inCancelReplace);

        /// <summary>
        /// Used to add orders from an IOrderBook when a snapshot becomes available after connection
        /// </summary>
        /// <param name="orders">All the orders from the IOrderBook</param>
        void OnOrderBookDownload(IList<Order> orders);

        /// <summary>
        /// Sent when showing updates to an order.
        /// </summary>
        /// <param name="newOrder">The order that holds changes to what was passed in as the oldorder. If a valid changed was not given
        /// from OrderFeed this may be null.</param>
        /// <param name="oldOrder">The order that is being updated that did not change either because there were no changes or because the order
        /// was simply modified to add a key or something. This should not be null.</param>
        /// <param name="message">Message string.</param>
        void OnOrderUpdated(Order newOrder, Order oldOrder, String message);

        /// <summary>
        /// Sent when a delete for an order is sent.
        /// </summary>
        /// <param name="deletedUpdate">The order that contains the valid delete information. This may be null if OrderFeed spat out junk. It's really
        /// best not to rely on this parameter to be anything other than ignored since it is somewhat useless and is only still here for legacy reasons. In
        /// any case if you care about the contents of the deleted order confirm deletedUpdate is not null before using it.</param>
        /// <param name="oldOrder">The order being deleted. This should not be null.</param>
        /// <param name="message">Message string.</param>
        /// <param name="inCancelReplace">True indicates this was a deleted due to a replace split up, false otherwise (we should fire off the deletd event in this case)</param>
        void OnOrderDeleted(Order deletedUpdate, Order oldOrder, String message, bool inCancelReplace);

        /// <summary>
        /// Sent when a fill update is processed and this order is touched in any way (whether regular update or stream fill, etc)
        /// </summary>
        /// <param name="newOrder">The new order to be updated. This is maually update by this DLL. Please note that some fields will be missing
        /// as this is a manual update.</param>
        /// <param name="oldOrder">The old order to be updated. This is the raw order passed up through the OrderFeed.</param>
        /// <param name="fill"> The raw fill passed to us. If the fillType was price stream this will be null</param>
        /// <param name="fillType"> What kind of fill event this is [see enum].</param>
        /// <param name="message">Message string.</param>
        void OnOrderFilled(Order newOrder, Order oldOrder, Fill fill, FillType fillType, String message);

        /// <summary>
        /// Sent when an order is rejected.
        /// </summary>
        /// <param name="order">The order attempting to be rejected (a copy of the original).</param>
        /// <param name="message">Message string.</param>
        void OnOrderRejected(Order order, String message);

        /// <summary>
        /// Sent when an order status is unknown
        /// </summary>
        /// <param name="order">The order whose status is unknown (a copy of the original).</param>
        /// <param name="message">Message string.</param>
        void OnOrderStatusUnknown(Order order, String message);

        /// <summary>
        /// Sent when we receive an OwnerUpdate for an order
        /// </summary>
        /// <param name="message">Message string.</param>
        /// <param name="isOwner">A flag representing whether the user owns the update received</param>
        void OnOrderWorkupOwnerUpdated(String message, bool isOwner);

        /// <summary>
        /// Called when the OrderFillTracker orders snapshot must be reset
        /// </summary>
        /// <param name="orders">The collection of orders to use for the snapshot reset</param>
        void OnOrderFillTrackerResetOrdersSnapshot(ICollection<Order> orders);

        /// <summary>
        /// Unmatched fill event is sent when a fill is received and no matching order can be found for it by the same fill id, w_order_key, or the combination of
        /// symbol, price, buy/sell, and origin tag.
        /// </summary>
        /// <param name="fill">The fill that caused the unmatched fill event.</param>
        void OnUnmatchedFill(Fill fill);

        #endregion Orders

        #region Fills

        /// <summary>
        /// Handles converting the initial order fill snapshot into individual add events.
        /// </summary>
        /// <param name="fills">A collection of all the fills that need to be converted into add events.</param>
        void OnFillBookDownload(IList<Fill> fills);

        /// <summary>
        /// Called when the OrderFillTracker fills snapshot must be reset
        /// </summary>
        /// <param name="fills">The collection of fills to use for the snapshot reset</param>
        void OnOrderFillTrackerResetFillsSnapshot(ICollection<Fill> fills);

        /// <summary>
        ///  Used to indentify a new fill seen through the realtime fill feed.
        /// </summary>
        /// <param name="fill">The new fill received through the fill data update.</param>
        void OnFillAdded(Fill fill);

        /// <summary>
        /// Used to indentify a delete seen through the realtime fill feed.
        /// </summary>
        /// <param name="fill">The deleted fill received through the fill data update.</param>
        void OnFillDeleted(Fill fill);

        /// <summary>
        /// Used to let a user to indentify the end of the fills download
        /// </summary>
        /// <param name="feedConnectionKey"> the feed connection id asoociated with this fill messgae</param>
        void OnFillListEnd(FeedConnectionKey feedConnectionKey);

        /// <summary>
        /// Used to let a user to indentify the start of the fills download
        /// </summary>
        /// <param name="feedConnectionKey"> the feed connection id asoociated with this fill messgae</param>
        void OnFillListStart(FeedConnectionKey feedConnectionKey);

        /// <summary>
        /// Used to indentify a price/quantity/fill delete amend seen through the realtime fill feed.
        /// </summary>
        /// <param name="flag">Describes what amend operation was made on this fill</param>
        /// <param name="newFill">The new fill received through the fill data update.</param>
        /// <param name="oldFill">The old fill received through the fill data update.</param>
        void OnFillAmended(FillUpdateFlag flag, Fill newFill, Fill oldFill);

        #endregion Fills

        /// <summary>
        /// Called when fix session has roll over
        /// </summary>
        /// <param name="feedConnectionKey">The feed connection key associated with this fill message</param>
        /// <param name="sessionId">The fix session id</param>
        /// <param name="disposedFills">Disposed (not confirmed) fills</param>
        void OnRollover(FeedConnectionKey feedConnectionKey, int sessionId, IList<Fill> disposedFills);

        /// <summary>
        /// Called when confirm fill has failed. This can happen when sending a confirm fill request for a Price Pledge fill that belongs to a
        /// flow other than X_TRADER_FLOW.
        /// </summary>
        /// <param name="fill"></param>
        /// <param name="msg"></param>
        void OnConfirmFillFailed(Fill fill, String msg);

        /// <summary>
        /// Called when an order times out while in the pending state.
        /// 
        /// Here's some further explanation.
        /// 
        /// After calling an action on an order we register it with a timeout handler so that we can be sure that we're notified 
        /// in the event that the action times out.  Currently three actions are registered for timeouts, Add Order, Change Order
        /// and Cancel Order.
        /// 
        /// Once an order is registered with a timeout handler, it will become one of two states, Processed or Timedout, depending 
        /// on whether the timeout triggered or the order completed its action succesfully.  In the case that the action times out,
        /// we'll notify our listeners that the order timed out via this method.
        /// 
        /// An order completes its action successfully when we receive the appropriate order update for that action.  For Adding an
        /// order this is acknowledgement or reject of the order, for order change (replace) this is where the replace happens 
        /// successfully, and for cancel, we receive a Delete order update.  The timeout handler takes care of the clean up in these
        /// 3 events.
        /// </summary>
        /// <param name="timedOutOrder">Copy of the pending order that timedout, or null if there are no pending orders related to 
        /// this update</param>
        void OnOrderTimeout(Order timedOutOrder);
    }
}
