/*
 * ID-keyed list of subscriptions that adds nothing to its base list.
 */
using TORLAFEN.API.Bases;

namespace TORLAFEN.API {
	
	public class SubscriptionList : IDList<Subscription> {
	}
}
