/*
 * Wraps one server data-feed entitlement, resolving its exchange through the client's exchange
 * list and turning the subscription-type flags into DOM and top-of-book answers.
 */
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    public class DataFeedEntitlement: IDObject
    {
        private readonly TORLAFENClient _client;
        private readonly TORLAFEN.Data.DataFeedEntitlement _data;

        internal DataFeedEntitlement(TORLAFENClient client, TORLAFEN.Data.DataFeedEntitlement data)
            : base(data.ID)
        {
            _client = client;
            _data = data;
        }

        public TORLAFEN.Data.DataFeedEntitlementType EntitlementType
        {
            get { return _data.EntitlementType; }
        }

        public Exchange Exchange
        {
            // Looks up the exchange by ID on each read rather than caching it.
            get { return _client.Exchanges[_data.ExchangeID]; }
        }

        public bool DOM
        {
            get
            {
                // True for All, or whenever the DOM flag is set among any others.
                return _data.SubscriptionType == DataFeedEntitlementSubscriptionType.All
                       || (_data.SubscriptionType & DataFeedEntitlementSubscriptionType.DOM) == DataFeedEntitlementSubscriptionType.DOM;
            }
        }

        public bool TopOfBook
        {
            get
            {
                // Depth of market implies top of book, so All, the DOM flag or the TopOfBook flag
                // each grant it.
                return _data.SubscriptionType == DataFeedEntitlementSubscriptionType.All
                       || (_data.SubscriptionType & DataFeedEntitlementSubscriptionType.DOM) == DataFeedEntitlementSubscriptionType.DOM
                       || (_data.SubscriptionType & DataFeedEntitlementSubscriptionType.TopOfBook) == DataFeedEntitlementSubscriptionType.TopOfBook;
            }
        }
    }
}
