/*
 * Adds a simulated EUR/USD instrument. When an initialization response comes up the chain,
 * TestLayer clears its tracked contracts and appends an exchange, group, base contract and
 * contract to the response data. It records that contract as a fake contract before passing the
 * response on. A subscription starts a 100 ms Windows Forms timer whose ticks send a random-walk
 * quote for every subscribed contract. Enabled returns false, so DataProviderLayer forwards all
 * requests unchanged.
 */
using System;
using TORLAFEN.Data;
using TORLAFEN.Protocol;

namespace TORLAFEN.API.Layers
{
	internal class TestContractInfo : DataProviderContractInfo
	{
		public double lastPrice = 1.48;
		public int lastVol = 1;
		/// <summary>
		/// A negative contract ID marks a pit contract: ID -5 becomes key (5, pit). The contract is
		/// always fake.
		/// </summary>
		public TestContractInfo(TORLAFEN.Data.Contract contract) : base(Math.Abs(contract.ID), contract.ID<0, true)
		{
		}
	}

	internal class TestLayer : DataProviderLayer<TestContractInfo>
	{
		public TestLayer(ExecutionLayer next) : base (next)
		{
			timer.Tick += new EventHandler(timer_Tick);
			timer.Enabled = false;
			timer.Interval = 100;
		}

		protected override void OnUpstreamResponseReceived(TORLAFEN.Protocol.ClientResponse response)
		{
			if (response.InitializationResponse != null)
			{
				UnsubscribeAll();
				Contracts.Clear();

				TORLAFEN.Protocol.APIData data = response.InitializationResponse;

				TORLAFEN.Data.Exchange exchange = new TORLAFEN.Data.Exchange();
				// Scaling the current maximum ID by 10 keeps the new ID above every existing one.
				// For example, a maximum of 7 gives 70, and an empty list gives 10.
				exchange.ID = FindMaxID(data.Exchanges)*10;
				exchange.Name = "FOREX";
				data.Exchanges.Add(exchange);

				TORLAFEN.Data.ContractGroup group = new TORLAFEN.Data.ContractGroup();
				group.ID = FindMaxID(data.ContractGroups)*10;
				group.Name = "Forex";
				data.ContractGroups.Add(group);

				TORLAFEN.Data.BaseContract bc = new TORLAFEN.Data.BaseContract();
				bc.ContractSize = 100000.0;
				
				// locating currency
				foreach(TORLAFEN.Data.Currency c in data.Currencies)
					if (c.Name == "USD")
					{
						// Takes the first currency named USD; when none exists, CurrencyID keeps
						// its default.
						bc.CurrencyID = c.ID;
						break;
					}
				bc.Description = "EUR/USD simulation";
				bc.ExchangeID = exchange.ID;
				bc.GroupID = group.ID;
				bc.ID = FindMaxBaseContractID(data.BaseContracts)*10;
				bc.PriceFormat = 4;
				bc.PriceMultiplier = 0;
				bc.Symbol = "EUR/USD";
				bc.Type = ContractType.Electronic;
				bc.Kind = 5;
				data.BaseContracts.Add(bc);

				TORLAFEN.Data.Contract contract = new TORLAFEN.Data.Contract();
				contract.BaseContractID = bc.ID;
				contract.ExpirationDate = new DateTime(DateTime.Today.Year, 12, 31);
				contract.ExpirationMonth = 812;
				contract.TickSize = 0.0001;
				// Scaled by 100 and never below 100, so the ID stays positive and matches the
				// non-pit key added below.
				contract.ID = FindMaxContractID(data.Contracts)*100;
				data.Contracts.Add(contract);
				Contracts.Add(new Contract.ContractKey(contract.ID, false), new TestContractInfo(contract));
			}

			base.OnUpstreamResponseReceived(response);
		}

		protected override void Subscribe(TestContractInfo ci, SubscriptionType subscriptionType)
		{
			ci.RTSubscribed = true;
			timer.Enabled = true;
		}

		/// <summary>
		/// The timer is left running; clearing the flag only makes later ticks skip this contract.
		/// </summary>
		protected override void Unsubscribe(TestContractInfo ci, SubscriptionType subscriptionType)
		{
			ci.RTSubscribed = false;
		}
		protected override bool Enabled { get { return false; } }

		private void timer_Tick(object sender, EventArgs e)
		{
			foreach(TestContractInfo ci in Contracts.Values)
			{
				if (ci.RTSubscribed)
				{
					TORLAFEN.Protocol.ClientResponse response = new TORLAFEN.Protocol.ClientResponse();
					response.Price = new TORLAFEN.Protocol.PriceResponse();
					response.Price.Quote = new Quote();
					response.Price.Quote.ContractID = ci.ContractKey.ContractID;
					response.Price.Quote.Pit = false;
					// The step is a whole number from -3 to 3 scaled to 0.0001 units. For example,
					// NextDouble 0.9 gives 2.4, which rounds to 2, so 1.48 becomes 1.4802.
					response.Price.Quote.LastPrice = (ci.lastPrice += Math.Round(rnd.NextDouble()*6-3)/10000);
					response.Price.Quote.LastVol = ci.lastVol++;
					SendResponseUp(response);
				}
			}
		}

		/// <summary>
		/// A Windows Forms timer, so ticks run on the thread that pumps the message loop.
		/// </summary>
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		System.Random rnd = new System.Random();
	}
}
