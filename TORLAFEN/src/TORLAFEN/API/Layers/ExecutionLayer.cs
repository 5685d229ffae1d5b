/*
 * Defines the base of a chain of layers. A request enters the front layer and travels toward the
 * bottom through ExecuteRequest, NextLayer by NextLayer, and the same forwarding applies to
 * Connect, Disconnect, MainThreadPump, GetConfiguration and Dispose. Responses travel the other
 * way: assigning NextLayer subscribes this layer to the lower layer's ResponseReceived event, and
 * by default OnUpstreamResponseReceived raises this layer's own event. Helpers let a layer answer
 * orders itself by posting synthetic state and fill responses through the client's
 * ThreadingPolicy. TORLAFENClient must therefore be set before any of those helpers run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORLAFEN.Data;
using TORLAFEN.Protocol;

namespace TORLAFEN.API.Layers
{
	public abstract class ExecutionLayer
	{
		#region Public interface

		private ExecutionLayer nextLayer;
		private TORLAFENClient client;

		protected ExecutionLayer(ExecutionLayer nextLayer)
		{
			// Goes through the setter so that the response subscription to the next layer is made
			// at once.
			NextLayer = nextLayer;
			if (m_Control == null)
			{
				// m_Control is an instance field, so each new layer creates its own control here.
				m_Control = new System.Windows.Forms.Control();
				m_Control.CreateControl();
			}
		}

		protected internal ExecutionLayer NextLayer
		{
			get
			{
				return nextLayer;
			}

			set
			{
				// Detaching from the old layer first keeps a replaced layer from still delivering
				// responses to this one.
				if (nextLayer != null)
				{
					nextLayer.ResponseReceived -= OnUpstreamResponseReceived;
				}

				nextLayer = value;

				if (nextLayer != null)
				{
					nextLayer.ResponseReceived += OnUpstreamResponseReceived;
				}
			}
		}

		protected internal TORLAFENClient TORLAFENClient
		{
			get
			{
				return client;
			}

			set
			{
				// OnClientSet runs only when the value actually changes; assigning the same client
				// twice calls it once.
				if (client != value)
				{
					client = value;
					OnClientSet(client);
				}
			}
		}

		/// <summary>
		/// Throws if TORLAFENClient has not been set yet.
		/// </summary>
		protected internal ThreadingPolicy ThreadingPolicy
		{
			get
			{
				return TORLAFENClient.ThreadingPolicy;
			}
		}
		
		protected internal System.Windows.Forms.Control m_Control;

		public event ResponseReceivedEvent ResponseReceived;
        
		protected virtual void OnClientSet(TORLAFENClient client) 
        { }	

		/// <summary>
		/// Disposes the whole chain below this layer, one level after another.
		/// </summary>
		protected internal virtual void Dispose()
		{
			if (NextLayer != null)
			{
				NextLayer.Dispose();
			}
		}

		#region Calls from up the layer

		/// <summary>
		/// Default pass-through; an override that does not call the base stops responses from
		/// reaching the layers above.
		/// </summary>
		protected virtual void OnUpstreamResponseReceived(TORLAFEN.Protocol.ClientResponse response) 
		{
			SendResponseUp(response);
		}

		protected void SendResponseUp(TORLAFEN.Protocol.ClientResponse response) 
		{
			if (ResponseReceived != null)
			{
				ResponseReceived(response);
			}
		}

		/// <summary>
		/// With no next layer the request is dropped silently.
		/// </summary>
		public virtual void ExecuteRequest(TORLAFEN.Protocol.ClientRequest request)
		{
			if (NextLayer != null)
			{
				NextLayer.ExecuteRequest(request); 
			}
		}
		#endregion Calls from up the layer

		#region Calls to down the layer

		public virtual void MainThreadPump()
		{
			if (NextLayer != null)
			{
				NextLayer.MainThreadPump(); 
			}
		}

		public virtual void Connect()
		{
			if (NextLayer != null)
			{
				NextLayer.Connect(); 
			}
		}

		public virtual void Disconnect() 
		{
			if (NextLayer != null) 
			{
				NextLayer.Disconnect();
			}
		}

		public virtual object GetConfiguration(Type configurationType)
		{
			// Returns null when no layer down the chain supplies the type, so the generic overload
			// then casts null to T.
			return NextLayer != null ? NextLayer.GetConfiguration(configurationType) : null;
		}

		public T GetConfiguration<T>()
		{
			return (T)GetConfiguration(typeof(T));
		}

		#endregion Calls to down the layer

		protected delegate void InvokeDelegate();

		/// <summary>
		/// Never returns less than 1, even when the sequence is empty or every ID is lower. For
		/// example, IDs {3, 7} give 7 and an empty list gives 1.
		/// </summary>
		protected int FindMaxID<T>(IEnumerable<T> arrayList) where T:IDEntity
		{
			int maxID = 1;
			foreach (T item in arrayList)
				maxID = Math.Max(maxID, item.ID);
			return maxID;
		}

		protected int FindMaxBaseContractID(IEnumerable<Data.BaseContract> arrayList)
		{
			return FindMaxID(arrayList);
		}

		protected int FindMaxContractID(IEnumerable<Data.Contract> arrayList)
		{
			return FindMaxID(arrayList);
		}

        #endregion public interface

        protected void Invoke(InvokeDelegate id) 
		{
			// Queues the delegate instead of running it, so state and fill responses arrive later,
			// on whatever thread the policy uses.
			ThreadingPolicy.Post(new APIAction(() => id()));
		}

		protected void PostOrderState(int orderID, OrderState state, string comment)
		{
			Invoke(() => SendOrderState(orderID, state, comment) );
		}

		protected void PostOrderFill(int orderID, FillType fillType, int contractID, int qty, double price)
		{
			Invoke(() => SendOrderFill(orderID, fillType, contractID, qty, price));
		}

		private void SendOrderFill(int orderID, FillType fillType, int contractID, int qty, double price)
		{
			SendResponseUp(new TORLAFEN.Protocol.ClientResponse()
				{
					Order = new TORLAFEN.Protocol.OrderRequest()
						{
							Fill = new TORLAFEN.Data.Fill()
								{
									ID = ++orderStateIdCounter,
									Timestamp = DateTime.UtcNow,
									OrderID = orderID,
									Quantity = qty,
									Price = price,
									ContractID = contractID,
									FillType = fillType,
									Active = true
								}
						}
				});
			
		}
		protected void SendOrderState(int orderID, OrderState state, string comment)
		{
			SendResponseUp(new TORLAFEN.Protocol.ClientResponse()
				{
					Order = new TORLAFEN.Protocol.OrderRequest()
						{
							State = new TORLAFEN.Data.State()
							{
								OrderID = orderID,
								NewState = state,
								Comments = comment,
								ID = ++orderStateIdCounter,
								Timestamp = DateTime.UtcNow
							}
						}
				});
		}

		/// <summary>
		/// Lazily yields the request itself when it carries an order, then each nested request. A
		/// request with neither yields nothing.
		/// </summary>
		protected IEnumerable<TORLAFEN.Protocol.OrderRequest> GetOrderRequests(TORLAFEN.Protocol.OrderRequest request)
		{
			if (request.Order != null)
			{
				yield return request;
			}
			if (request.OrderRequests != null)
			{
				foreach (TORLAFEN.Protocol.OrderRequest r in request.OrderRequests)
				{
					yield return r;
				}
			}
		}
		protected int orderStateIdCounter = 1;

    }
}
