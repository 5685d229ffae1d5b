/*
 * Adds contract-aware request handling on top of the layer chain: subclasses fill Contracts with
 * one info object per contract key. ExecuteRequest then answers requests that touch those
 * contracts itself and passes everything else to the next layer. When Enabled is true, orders for
 * fake contracts are rejected, price subscriptions toggle the contract's RTSubscribed state
 * through Subscribe and Unsubscribe, and history and unsubscribe-by-ID requests go to the virtual
 * hooks. When Enabled is false, every request is forwarded unchanged.
 */
using System;
using System.Collections.Generic;

using TORLAFEN.Data;
using TORLAFEN.Protocol;

namespace TORLAFEN.API.Layers
{
	/// <summary>
	/// Per-contract state kept by a data provider layer, keyed by contract ID and pit flag.
	/// </summary>
	public class DataProviderContractInfo
	{
		public DataProviderContractInfo(Contract.ContractKey contractKey, bool fake)
		{
			ContractKey = contractKey;
			Fake = fake;
		}
		public DataProviderContractInfo(int contractID, bool pit, bool fake) : this(new Contract.ContractKey(contractID, pit), fake) { }
		public readonly Contract.ContractKey ContractKey;
		/// <summary>
		/// Tracks whether a real-time price subscription is active. ExecuteRequest compares it with
		/// the requested state so that repeated subscribe or unsubscribe requests do nothing.
		/// </summary>
		public bool RTSubscribed = false;
		/// <summary>
		/// Orders for a fake contract are rejected by ExecuteRequest and never reach the next
		/// layer.
		/// </summary>
		public readonly bool Fake;
	}

	public abstract class DataProviderLayer<TContractInfo> : ExecutionLayer where TContractInfo : DataProviderContractInfo
	{
		/// <summary>
		/// Only contracts in this map are handled by this layer; requests for any other contract
		/// key fall through to the next layer.
		/// </summary>
		protected readonly Dictionary<Contract.ContractKey, TContractInfo> Contracts = new Dictionary<Contract.ContractKey, TContractInfo>();

		protected DataProviderLayer(ExecutionLayer next) : base(next) { }

		public override void ExecuteRequest(TORLAFEN.Protocol.ClientRequest request)
		{
			if (Enabled)
			{
				if (request.Order != null)
				{
					// Copied into a list because the batch may be walked twice: once to find a
					// fake contract and once to reject every order.
					var orderRequests = new List<TORLAFEN.Protocol.OrderRequest>(GetOrderRequests(request.Order));
					foreach (TORLAFEN.Protocol.OrderRequest r in orderRequests)
					{
						// A single fake contract rejects the whole batch, including orders for
						// real contracts, and nothing is forwarded.
						if (IsFakeContract(r.Order.ContractID, r.Order.Pit))
						{
							foreach (TORLAFEN.Protocol.OrderRequest o in orderRequests) PostOrderState(o.Order.ID, OrderState.Rejected, "Trading is not available for this contract");
							return;
						}
					}
				}
				else if (request.Price != null && request.Price.Type == SubscriptionType.Price)
				{
					TORLAFEN.Protocol.PriceRequest r = request.Price;
					TContractInfo ci;
					// A known contract consumes the request even when its subscription state
					// already matches. For example, a second Subscribe while RTSubscribed is true
					// is dropped silently.
					if (Contracts.TryGetValue(new Contract.ContractKey(r.ContractID, r.Pit), out ci))
					{
						if (ci.RTSubscribed != (r.Subscribe == SubscribeType.Subscribe))
						{
							if (r.Subscribe == SubscribeType.Subscribe)
								Subscribe(ci, SubscriptionType.Price);
							else
								Unsubscribe(ci, SubscriptionType.Price);
						}
						return;
					}
				}
				else if (request.Price != null && (request.Price.Subscribe == SubscribeType.Subscribe || request.Price.Subscribe == SubscribeType.Load))
				{
					TORLAFEN.Protocol.PriceRequest r = request.Price;
					TContractInfo ci;
					if (Contracts.TryGetValue(new Contract.ContractKey(r.ContractID, r.Pit), out ci))
					{
						HistoryRequest(ci, r);
						return;
					}
				}
				else if (request.Price != null && request.Price.Subscribe == SubscribeType.Unsubscribe)
				{
					// Forwarded unless a subclass recognises the subscription ID and returns true.
					if (Unsubscribe(request.Price.SubscriptionID)) return;
				}
			}
			base.ExecuteRequest(request);
		}

		protected virtual void HistoryRequest(TContractInfo ci, TORLAFEN.Protocol.PriceRequest r) { }

		protected virtual bool Unsubscribe(int subscriptionID)
		{
			return false;
		}

		protected virtual void Subscribe(TContractInfo ci, SubscriptionType subscriptionType)
		{ }
		protected virtual void Unsubscribe(TContractInfo ci, SubscriptionType subscriptionType)
		{ } 
		protected bool IsFakeContract(int contractID, bool pit)
		{
			TContractInfo ci;
			return Contracts.TryGetValue(new Contract.ContractKey(contractID, pit), out ci) && ci.Fake;
		}
		/// <summary>
		/// Calls Unsubscribe for every tracked contract, whatever its RTSubscribed state.
		/// </summary>
		protected void UnsubscribeAll()
		{
			foreach (TContractInfo ci in Contracts.Values) Unsubscribe(ci, (SubscriptionType)(-1));
		}
		protected abstract bool Enabled { get; }
	}
}
