namespace TORLAFEN.API
{
    using System;
    using TORLAFEN.API.Bases;
    using TORLAFEN.Data;

    public class State : OrderChild
    {
        private readonly string _comments;
        private readonly OrderState _orderState;

        internal const int UndefinedID = 0;

        /// <summary>
        /// Builds a state not yet stored: it gets UndefinedID (0) and the current UTC time, and
        /// Comments stays null.
        /// </summary>
        internal State(OrderState NewOrderState, Order order)
            : base(UndefinedID, order)
        {            
            _orderState = NewOrderState;
            Timestamp = DateTime.UtcNow;
        }

        /// <summary>
        /// Builds from a data record, keeping its ID and timestamp; null comments become empty.
        /// </summary>
        internal State(TORLAFEN.Data.State state, Order order)
            : base(state.ID, order)
        {            
            this._orderState = state.NewState;
            this.Timestamp = state.Timestamp;
            this._comments = state.Comments ?? string.Empty;
        }

        /// <summary>
        /// New Order State.
        /// </summary>
        public OrderState OrderState
        {
            get { return _orderState; }
        }

        /// <summary>
        /// The time the state was modified.
        /// </summary>
        public DateTime Timestamp { get; internal set; }
        /// <summary>
        /// Any comments attached to the state.
        /// </summary>
        public string Comments
        {
            get { return _comments; }
        }

        /// <summary>
        /// Returns a String that represents the current OrderState and Comments as well, if they are defined.            
        /// </summary>
        /// <returns>A String that represents the current OrderState and Comments as well, if they are defined.</returns>
        public override string ToString()
        {
            // Comments follow after one space only when non-empty, so a null or empty value adds
            // nothing.
            string result = _orderState + (!string.IsNullOrEmpty(_comments) ? " " + _comments : "");
            return result;
        }
    }
}
