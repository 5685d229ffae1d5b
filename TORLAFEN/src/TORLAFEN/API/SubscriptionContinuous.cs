/*
 * Subscription variants for continuous contracts, one each for price, DOM and histogram data.
 * ContinuousSubscriptionMachine picks the real sub-contract and calls Subscribe or Unsubscribe
 * here, which forward to the matching Core call. The base class holds the pending IDs the machine
 * uses for cleanup and a single switch task; making a new task stops the previous one.
 * ParentContract links the sub-contract back to the continuous contract through price- or
 * DOM-specific fields, while the histogram variant links through ParentHistorgramSubscription.
 */
using System;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
	internal abstract class ContinuousSubscription : Subscription
	{
        public abstract Contract ParentContract { get; set; }
		private Task _switchTask;

		/// <summary>
		/// Built open-ended and updatable, with start and end at DateTime.MaxValue and interval 0.
		/// </summary>
		protected ContinuousSubscription(Core core, Contract contract, SubscriptionType subscriptionType) : base(contract, DateTime.MaxValue, DateTime.MaxValue,0, true, subscriptionType)
		{
			Core = core;
		}

		public bool IsPermanent { get; set; }
		public Contract SubContract { get; set; }
		protected Core Core { get; private set; }
		public int PendingCalendarID { get; set; }
		public int PendingContractID { get; set; }
		public int PendingOffsetsID { get; set; }

		public abstract void Subscribe(Contract contract, bool isPermanent);
		public abstract void Unsubscribe(Contract contract, bool isPermanent);

		/// <summary>
		/// A task already scheduled from an earlier Subscribe is stopped before it is replaced, so
		/// only the newest task keeps a real execution date.
		/// </summary>
		public ScheduledTask MakeSwitchTask(DateTime executionDate, MyFunc<bool> action)
		{
			if (_switchTask != null)
				_switchTask.Stop();
			return _switchTask = new Task(executionDate, action);
		}

		public bool StopTask()
		{
			if (_switchTask != null)
				_switchTask.Stop();

			return true;
		}

		private class Task : ScheduledTask
		{
			private DateTime _execDate;

			/// <summary>
			/// The task runs once, at the given date, which Next returns.
			/// </summary>
			public Task(DateTime executionDate, MyFunc<bool> action) : base("switch continuous subscription", System.TimeSpan.Zero, action) {
				_execDate = executionDate;
			}

			public override DateTime Next {
				get { return _execDate; }
			}

			/// <summary>
			/// Stopping pushes Next to DateTime.MaxValue instead of removing the task from the
			/// scheduler.
			/// </summary>
			public void Stop()
			{
				_execDate = DateTime.MaxValue;
			}
		}
	}

	internal class PriceContinuousSubscription : ContinuousSubscription
	{
		public PriceContinuousSubscription(Core core, Contract contract) : base(core, contract, SubscriptionType.Price)
		{
		}

        public override Contract ParentContract
        {
            // Both accessors do nothing without a SubContract, which is why the machine sets
            // SubContract before ParentContract.
            get { return SubContract != null ? SubContract.ParentPriceContinuousContract : null; }
            set
            {
                if (SubContract != null)
                    SubContract.ParentPriceContinuousContract = value;
            }
        }

		public override void Subscribe(Contract contract, bool isPermanent)
		{
			// Only the price variant passes isPermanent on; the DOM and histogram variants ignore
			// it.
			Core.DoSubscription(true, contract, isPermanent);
		}

		public override void Unsubscribe(Contract contract, bool isPermanent)
		{
			Core.DoSubscription(false, contract, isPermanent);
		}
	}

	internal class DOMContinuousSubscription : ContinuousSubscription
	{
		public DOMContinuousSubscription(Core core, Contract contract) : base(core, contract, SubscriptionType.DOM)
		{
		}

        public override Contract ParentContract
        {
            get { return SubContract != null ? SubContract.ParentDOMContinuousContract : null; }
            set
            {
                if (SubContract != null)
                    SubContract.ParentDOMContinuousContract = value;
            }
        }

		public override void Subscribe(Contract contract, bool isPermanent)
		{
			Core.DoDOMSubscription(contract, true);
		}

		public override void Unsubscribe(Contract contract, bool isPermanent)
		{
			Core.DoDOMSubscription(contract, false);
		}
	}

	internal class HistogramContinuousSubscription : ContinuousSubscription
	{
		public HistogramContinuousSubscription(Core core, Contract contract) : base(core, contract, SubscriptionType.Histogram)
		{
		}

        public override Contract ParentContract
        {
            get { return null; }
            set { }
        }

		public override void Subscribe(Contract contract, bool isPermanent)
		{
			Core.DoHistogramSubscription(contract, true);
			// The back-link is set only when the subscribed contract is not continuous and already
			// has a histogram subscription.
			if(contract.IsContinuous || contract.HistogramSubscription == null)
				return;
			contract.HistogramSubscription.ParentHistorgramSubscription = this;
            
		}

		public override void Unsubscribe(Contract contract, bool isPermanent)
		{
            if (Contract.HistogramSubscription != null)
		        Contract.HistogramSubscription.ParentHistorgramSubscription = null;
			Core.DoHistogramSubscription(contract, false);
		}
	}
}
