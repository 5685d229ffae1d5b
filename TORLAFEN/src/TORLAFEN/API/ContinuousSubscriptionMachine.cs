/*
 * Drives continuous-contract subscriptions. Subscribe checks that the base contract's product
 * calendar, the offsets needed for forward adjustment and the current chunk's real contract are
 * all known. For each missing piece it parks the subscription in _pendings under a typed key and
 * requests the data. When that data arrives, the Process methods remove the key and rerun
 * Subscribe for every parked subscription. Once nothing is missing, the subscription attaches to
 * the real sub-contract, copies its price, DOM and histogram with the final offset applied, and
 * schedules a re-subscribe at the chunk's stop date.
 */
using System;
using System.Collections.Generic;
using TORLAFEN.ContinuousContracts;
using TORLAFEN.Data;
using TORLAFEN.Data.Continuous.Slicers;
using TORLAFEN.Protocol;

namespace TORLAFEN.API
{
	internal class ContinuousSubscriptionMachine
	{
		private readonly Core _core;
		private readonly Scheduler _scheduler;
		/// <summary>
		/// A key holds an ID and a kind, so the same ID waiting for a calendar, a contract and
		/// offsets makes three separate entries.
		/// </summary>
		private readonly Dictionary<PendingKey, PendingParameters> _pendings = new BaseDictionary<PendingKey, PendingParameters>();

		public ContinuousSubscriptionMachine(Core core, Scheduler scheduler)
		{
			_core = core;
			_scheduler = scheduler;
		}

		/// <summary>
		/// The calendar argument is not read; only the base contract ID selects the waiting
		/// subscriptions.
		/// </summary>
		public void ProcessProductCalendar(ProductCalendarInfo calendar, BaseContract baseContract)
		{
			ProcessPendings(new PendingKey(baseContract.ID, PendingKeyType.Calendar));
		}

		public void ProcessContract(Contract contract)
		{
			ProcessPendings(new PendingKey(contract.ID, PendingKeyType.Contract));
		}

		public void ProcessOffsets(Contract contract)
		{
			ProcessPendings(new PendingKey(contract.ID, PendingKeyType.Offsets));
		}

		private void ProcessPendings(PendingKey key)
		{
			PendingParameters parameters;
			if (!_pendings.TryGetValue(key, out parameters)) 
				return;
			// The entry is removed and its list copied and cleared before replaying. A Subscribe
			// that has to wait again then creates a fresh entry instead of changing the list being
			// walked.
			_pendings.Remove(key);
			var contrinuousSubs = new List<ContinuousSubscription>(parameters.Subscriptions);
			parameters.Subscriptions.Clear();
			foreach (var sub in contrinuousSubs)
				Subscribe(sub, sub.IsPermanent);
		}

		public void Reset()
		{
			_pendings.Clear();
		}

		public void Subscribe(ContinuousSubscription subscription, bool isPermanent)
		{
			var contract = subscription.Contract;
			var baseContract = contract.BaseContract;
			var calendar = baseContract.ProductCalendar;

			subscription.IsPermanent = isPermanent;
			// Both the calendar check and the offsets check run even when the first one fails, so
			// two requests can be outstanding at once.
			bool resume = true;

			subscription.PendingCalendarID = 0;
			if (calendar == null)
			{
				subscription.PendingCalendarID = baseContract.ID;
				var pendingKey = new PendingKey(subscription.PendingCalendarID, PendingKeyType.Calendar);
				PendingParameters parameters;
				// Any earlier entry for this subscription under the key is removed first, so
				// calling Subscribe again does not list it twice.
				CleanPendingItem(subscription.ID, pendingKey);
				if (_pendings.TryGetValue(pendingKey, out parameters))
					parameters.Subscriptions.Add(subscription);
				else
					_pendings[pendingKey] = new PendingParameters(subscription, isPermanent);
				_core.Client.RequestProductCalendar(baseContract);
				resume = false;
			}

			var offsets = baseContract.ContinuousOffsets;
			// Offsets are only waited for when the rule uses forward price adjustment.
			if(offsets == null && baseContract.ContinuousContractRule.Adjustment == SplicingRulePriceAdjustment.Forward)
			{
				subscription.PendingOffsetsID = contract.ID;
				var pendingKey = new PendingKey(subscription.PendingOffsetsID, PendingKeyType.Offsets);
				PendingParameters parameters;
				CleanPendingItem(subscription.ID, pendingKey);
				if (_pendings.TryGetValue(pendingKey, out parameters))
					parameters.Subscriptions.Add(subscription);
				else
					_pendings[pendingKey] = new PendingParameters(subscription, isPermanent);
				_core.RequestContinuousContractOffsets(contract);
				resume = false;
			}

			Contract subContract = null;

			Slicer slicer = null;
			var index = 0;
			if(resume)
			{
				var stopTime = baseContract.StopTime;
				// The slicer cuts the calendar up to the stop time into chunks according to the
				// rule. GetIndex picks the chunk for the current time.
				slicer = Slicer.Create(calendar.Source, stopTime, baseContract.ContinuousContractRule.Rule);
				index = slicer.GetIndex(DateTime.Now);
				// An index past the last chunk is logged, and the method returns without
				// subscribing or parking the subscription.
				if (index >= slicer.Chunks.Length)
				{
					_core.WriteLog("Continuous Contracts: incorrect index");
					return;
				}
				var cm = slicer.Chunks[index].ContractMonth;
				subContract = _core.Contracts.GetContract(cm.ID);
				// PendingContractID is non-zero only while the chunk's contract month has not been
				// loaded.
				subscription.PendingContractID = subContract == null ? cm.ID : 0;
				if (subContract == null)
				{
					var pendingKey = new PendingKey(subscription.PendingContractID, PendingKeyType.Contract);
					PendingParameters parameters;
					if (_pendings.TryGetValue(pendingKey, out parameters))
						parameters.Subscriptions.Add(subscription);
					else
						_pendings[pendingKey] = new PendingParameters(subscription, isPermanent);

					// The lookup name is the base symbol plus the month-year code. When the
					// contract arrives, ProcessContract replays the subscription.
					var name = baseContract.Symbol + TORLAFEN.Data.Contract.GetMonthYear(cm.ExpirationMonth);
					_core.Client.SymbolLookup(name);
					resume = false;
				}
			}


			if (!resume) return;

			subscription.SubContract = subContract;
			subscription.ParentContract = contract;
			subscription.Subscribe(subContract, isPermanent);

			// The continuous contract gets the sub-contract's current price, DOM and histogram,
			// shifted by FinalOffset, before any new update arrives.
			if (subContract.CurrentPrice != null)
				_core.StoreContractPrice(contract, subContract.CurrentPrice, contract.BaseContract.FinalOffset);
			if (subContract.DOM != null)
				contract.DOM = subContract.DOM.Clone(contract.BaseContract.FinalOffset);
			if (subContract.Histogram != null)
				contract.Histogram = new Histogram(subContract.Histogram, contract.BaseContract.FinalOffset);
			// At the chunk's stop date the offsets are cleared, so a forward-adjusted rule fetches
			// fresh ones. UpdateSubscription is then posted through the threading policy to move
			// to the next chunk.
			_scheduler.Add(subscription.MakeSwitchTask(slicer.Chunks[index].StopDate, () =>
			{
				contract.BaseContract.ContinuousOffsets = null;
				_core.ThreadingPolicy.Post(new APIAction(() => UpdateSubscription(subscription, isPermanent)));

				return true;
			}));
		}

		public void Unsubscribe(ContinuousSubscription subscription)
		{
			// The switch task is stopped first, so a pending chunk switch does not re-subscribe
			// after the unsubscribe.
			subscription.StopTask();
			CleanPendingItem(subscription.ID, new PendingKey(subscription.PendingCalendarID, PendingKeyType.Calendar));
			CleanPendingItem(subscription.ID, new PendingKey(subscription.PendingContractID, PendingKeyType.Contract));
			CleanPendingItem(subscription.ID, new PendingKey(subscription.PendingOffsetsID, PendingKeyType.Offsets));

			var subContract = subscription.SubContract;
			// A subscription that never reached a real contract only needed its pending entries
			// cleared.
			if (subContract == null)
				return;
			// ParentContract is cleared before unsubscribing because its setter writes through
			// SubContract.
			subscription.ParentContract = null;
			subscription.Unsubscribe(subContract, false);
		}

		private void CleanPendingItem(int subscriptionID, PendingKey key)
		{
			PendingParameters parameters;
			if (!_pendings.TryGetValue(key, out parameters))
				return;
			// Walking backwards keeps RemoveAt from skipping items. An emptied list stays in the
			// dictionary.
			for (int i = parameters.Subscriptions.Count - 1; i >= 0; --i)
				if (parameters.Subscriptions[i].ID == subscriptionID)
					parameters.Subscriptions.RemoveAt(i);
		}

		public void UpdateSubscription(ContinuousSubscription subscription, bool isPermanent)
		{
			// Recomputes the chunk from scratch, which is how the scheduled switch moves to the
			// next contract month.
			Unsubscribe(subscription);
			Subscribe(subscription, isPermanent);
		}

		private struct PendingKey: IEquatable<PendingKey>
		{
			private readonly int _id;
			private readonly PendingKeyType _keyType;

			public PendingKey(int id, PendingKeyType keyType)
			{
				_id = id;
				_keyType = keyType;
			}

			public bool Equals(PendingKey other)
			{
				return _id == other._id && _keyType == other._keyType;
			}
		}

		private enum PendingKeyType
		{
			Calendar,
			Contract,
			Offsets
		}

		/// <summary>
		/// Several subscriptions can wait on one key. IsPermanent keeps the flag of the
		/// subscription that created the entry.
		/// </summary>
		private struct PendingParameters
		{
			public readonly bool IsPermanent;
			public readonly List<ContinuousSubscription> Subscriptions;

			public PendingParameters(ContinuousSubscription subscription, bool isPermanent)
			{
				Subscriptions = new List<ContinuousSubscription> { subscription };
				IsPermanent = isPermanent;
			}
		}
	}
}
