/*
 * Records one user's market-data entitlement for a trade month, optionally tied to one exchange,
 * with its subscription, software and entitlement types. SplitByType turns a combined subscription
 * into records of a single type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DataFeedEntitlement : IDEntity
    {
        [Tag(10)]
        public int UserID;
        [Tag(11)]
        public DateTime TradeMonth;
        [Tag(12)]
        public DataFeedEntitlementSubscriptionType SubscriptionType;
        [Tag(13)]
        public int SoftwareID;
        [Tag(14)]
        public DataFeedEntitlementType EntitlementType;

        /// <summary> The ExchangeID key indicates a data feed entitlement for a particular exchange in addition to the UserID. </summary>
        [Tag(30)]
        public int ExchangeID;

        /// <summary>
        /// Lazy iterator. Only a SubscriptionType exactly equal to TopOfBook | DOM is split: it
        /// yields a shallow copy set to DOM, then a copy set to TopOfBook. Any other value,
        /// including that pair with extra flags, yields this same instance. The copies are made
        /// during enumeration, and each enumeration creates new ones.
        /// </summary>
        public IEnumerable<DataFeedEntitlement> SplitByType()
        {
            if (SubscriptionType == (DataFeedEntitlementSubscriptionType.TopOfBook | DataFeedEntitlementSubscriptionType.DOM))
            {
                DataFeedEntitlement res;
                res = MemberwiseClone() as DataFeedEntitlement;
                res.SubscriptionType = DataFeedEntitlementSubscriptionType.DOM;
                yield return res;
                res = MemberwiseClone() as DataFeedEntitlement;
                res.SubscriptionType = DataFeedEntitlementSubscriptionType.TopOfBook;
                yield return res;
                yield break;
            }
            yield return this;
        }
    }
}
