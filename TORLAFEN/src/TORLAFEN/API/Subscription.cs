/*
 * Describes one price-data subscription for a contract and builds the PriceRequest messages that
 * subscribe and unsubscribe it. An instance is built either from separate fields (start, end,
 * amount, interval, type) through a chain of constructors ending at the eight-argument one, or
 * from a Duration and a BarDescription that then fill the request themselves. Each instance takes
 * the next ID from a static counter. Once LastUpdate is set, it replaces the start date, so a
 * resubscribe continues from the last received data.
 */
using System;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;
using TORLAFEN.Data.Continuous;
using TORLAFEN.Protocol;

namespace TORLAFEN.API
{
	public class Subscription : IDObject
	{
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public readonly int Amount;
		public readonly Contract Contract;
		public readonly Currency Currency;
		public readonly DateTime End;
		public readonly bool IgnoreSessionBoundaries;

		public readonly int IntInterval;
		public readonly DateTime Start;
#pragma warning disable 1591
		public readonly SubscriptionType Type;
#pragma warning restore 1591
		public readonly bool Updatable;

		/// <summary>
		/// Set by a continuous histogram subscription on the real contract's histogram subscription
		/// to point back to it, and cleared again when it unsubscribes.
		/// </summary>
		internal Subscription ParentHistorgramSubscription;

		/// <summary>
		/// Starts at 1 and is incremented once per constructed instance.
		/// </summary>
		private static int _nextID = 1;

		/// <summary>
		/// Open-ended live subscription: start and end are DateTime.MaxValue, interval 0,
		/// updatable.
		/// </summary>
		internal Subscription(Contract contract, SubscriptionType type)
			: this(contract, DateTime.MaxValue, DateTime.MaxValue, 0, true, type)
		{
		}

		internal Subscription(Contract contract, DateTime start, DateTime end, int interval, bool updatable,
		                      SubscriptionType type)
			: this(contract, start, end, 0, interval, updatable, type, false)
		{
		}

		/// <summary>
		/// Replaces the currency that the constructor chain took from the contract.
		/// </summary>
		internal Subscription(Currency currency, Contract contract, DateTime start, DateTime end, int interval,
		                      bool updatable,
		                      SubscriptionType type)
			: this(contract, start, end, interval, updatable, type)
		{
			Currency = currency;
		}

		/// <summary>
		/// Amount-based form: both start and end take the end date.
		/// </summary>
		internal Subscription(Contract contract, DateTime end, int amount, int interval, bool updatable, SubscriptionType type)
			: this(contract, end, end, amount, interval, updatable, type, false)
		{
		}

		internal Subscription(Contract contract, DateTime start, DateTime end, int interval, bool updatable, SubscriptionType type,
		                      bool ignoreSessionBoundaries)
			: this(contract, start, end, 0, interval, updatable, type, ignoreSessionBoundaries)
		{
		}

		internal Subscription(Contract contract, DateTime end, int amount, int interval, bool updatable,
		                      SubscriptionType type, bool ignoreSessionBoundaries)
			: this(contract, end, end, amount, interval, updatable, type, ignoreSessionBoundaries)
		{
		}

		internal DateTime LastUpdate = DateTime.MinValue;

		internal Subscription(Contract contract, DateTime start, DateTime end, int amount, int interval, bool updatable,
												  SubscriptionType type, bool ignoreSessionBoundaries)
			: base(GetNextID()) {
			Contract = contract;
			// A null contract is accepted here. Valid then returns false, and ToSubscribeReq
			// throws.
			if (Contract != null)
				Currency = Contract.Currency;
			Start = start;
			End = end;
			Amount = amount;
			IntInterval = interval;
			Updatable = updatable;
			Type = type;
			IgnoreSessionBoundaries = ignoreSessionBoundaries;
		}

		internal Subscription(Contract contract, Duration duration, BarDescription description) : base(GetNextID()) {
			Duration = duration;
			BarDescription = description;
			Contract = contract;
			if (Contract != null)
				Currency = Contract.Currency;

			// Only an open-ended duration is updatable. A date duration copies both dates, and an
			// amount duration copies the amount and uses its end date for both. Any other Duration
			// leaves Start and End at their defaults.
			Updatable = duration.IsOpenEnd;
			var dateDuration = duration as Duration.DateDuration;
			if (dateDuration != null) {
				Start = dateDuration.StartDate;
				End = dateDuration.EndDate;
			} else {
				var amountDuration = duration as Duration.AmountDuration;
				if (amountDuration != null) {
					Amount = amountDuration.Amount;
					Start = amountDuration.EndDate;
					End = amountDuration.EndDate;
				}
			}
			IntInterval = description.Interval;
			Type = description.SubscriptionType;
			var sessionBoundariesDescription = description as SessionBoundariesBarDescription;
			if (sessionBoundariesDescription != null)
				IgnoreSessionBoundaries = sessionBoundariesDescription.IsIgnoreSessionBoundaries;
		}

		public  Duration Duration { get; private set; }

		public BarDescription BarDescription { get; private set; }

		[Obsolete]
		public TimeSpan Interval {
			get {
				// Bar intervals are minutes, e.g. IntInterval 5 gives five minutes. Tick bars map
				// to ticks and volume bars to milliseconds. Every other type gives zero.
				switch (Type) {
					case SubscriptionType.Bar:
						return TimeSpan.FromMinutes(IntInterval);
					case SubscriptionType.TickBar:
						return TimeSpan.FromTicks(IntInterval);
					case SubscriptionType.VolumeBar:
						return TimeSpan.FromMilliseconds(IntInterval);
					default:
						return TimeSpan.Zero;
				}
			}
		}

		/// <summary>
		/// Needs a contract and a request that Tools.ValidPriceRequest accepts.
		/// </summary>
		internal virtual bool Valid { get { return Contract != null && Tools.ValidPriceRequest(ToSubscribeReq()); } }

		internal static int GetNextID()
		{
			return _nextID++;
		}

		internal virtual PriceRequest ToSubscribeReq() {
			if (Contract == null) throw new ArgumentException("Subscription contract cannot be null");
			// With both Duration and BarDescription set, the request is filled by them. Otherwise
			// the fields are used: a non-updatable subscription asks for an interval, the start is
			// LastUpdate once set, and an end of DateTime.MaxValue on a non-updatable request is
			// moved back one second. Continuous contracts also carry their base contract's full
			// rule.
			return Duration != null && BarDescription != null ? ToSubscribeReqInternal() :
				new PriceRequest {
					ContractID = Contract.ID,
					Pit = Contract != null && Contract.Pit,
					SubscriptionID = ID,
					Type = Type,
					Subscribe = Updatable ? SubscribeType.Subscribe : SubscribeType.Interval,
					StartDate = LastUpdate == DateTime.MinValue ? Start : LastUpdate,
					EndDate = !Updatable && End == DateTime.MaxValue ? End - TimeSpan.FromSeconds(1) : End,
					Amount = Amount,
					Interval = IntInterval,
					IgnoreSessionBoundaries = IgnoreSessionBoundaries,
					ContinuousContractRule = Contract.IsContinuous ? ContinuousContractRule.ToContinuousContractRule(Contract.BaseContract.ContinuousContractRule) : null
			};
		}

		private PriceRequest ToSubscribeReqInternal() {
			var request = new PriceRequest
				{
					ContractID = Contract.ID,
					Pit = Contract != null && Contract.Pit,
					SubscriptionID = ID,
					ContinuousContractRule = Contract.IsContinuous ? ContinuousContractRule.ToContinuousContractRule(Contract.BaseContract.ContinuousContractRule) : null
				};
			// Duration sets the dates, and it receives LastUpdate so it can resume; BarDescription
			// sets the bar type and interval.
			Duration.FillSubscribe(request, LastUpdate);
			BarDescription.FillSubscribe(request);
			return request;
		}

		internal virtual PriceRequest ToUnsubscribeReq() {
			var request = new PriceRequest {
				ContractID = Contract.ID,
				Pit = Contract != null && Contract.Pit,
				SubscriptionID = ID,
				Subscribe = SubscribeType.Unsubscribe
			};

			// The unsubscribe request carries its type information from whichever style built the
			// subscription.
			if(Duration != null && BarDescription != null)
				BarDescription.FillUnsubscribe(request);
			else {
				request.Type = Type;
				request.IgnoreSessionBoundaries = IgnoreSessionBoundaries;
			}

			return request;
		}
	}
}
