/*
 * Links a buy transaction to a sell transaction for a quantity and holds the purchase-and-sales
 * amount at a given currency rate. A pair starts either from stored Ids, which the setters or
 * DataLoad.PreparePairs later join to objects, or from two live transactions. Discard and Archive
 * both remove the pair from each transaction's pair list. Archive first moves the quantity into
 * HiddenPairedQty, while Discard marks the pair and lets the quantity go. Equality looks only at
 * the two Ids.
 */
using System;


namespace DALLANIX.FuturesPairer
{
	class Pair
	{
		#region Fields

		private bool mbDiscarded;
		private int miBuyTransactionId;
		private Transaction _BuyTransaction = null;
		private Transaction _SellTransaction = null;
		private decimal mdCurrencyExchangeRate;
		private bool mbIsNew;
		private decimal mdPurchaseAndSale;
		private long mlQuantity;
		private int miSellTransactionId;

		#endregion Fields


		#region Constructors (2)

		public Pair(int iBuyTransactionId, int iSellTransactionId, long lQuantity, decimal dPurchaseAndSale, decimal dCurrencyExchangeRate, bool bIsNew)
		{
			mbIsNew = false;
			miBuyTransactionId = iBuyTransactionId;
			miSellTransactionId = iSellTransactionId;
			mlQuantity = lQuantity;
			mdPurchaseAndSale = dPurchaseAndSale;
			mdCurrencyExchangeRate = dCurrencyExchangeRate;
			mbIsNew = bIsNew;
		}

		/// <summary>
		/// Takes the smaller unpaired quantity: a buy with 5 left and a sell with 3 left give a
		/// pair of 3. This constructor does not add the pair to either transaction's list;
		/// Transaction.PairWith does that.
		/// </summary>
		public Pair(Transaction bought, Transaction sold)
		{
			BuyTransaction = bought;
			SellTransaction = sold;
			Quantity = Math.Min(bought.UnpairedQty, sold.UnpairedQty);
			CurrencyExchangeRate = 0;
			PurchaseAndSale = 0;
		}

		#endregion Constructors

		#region overrides
		/// <summary>
		/// Pairs with the same buy and sell Ids are equal even if their quantities differ, and
		/// List.Remove and IndexOf in Transaction rely on this.
		/// </summary>
		public override bool Equals(object obj)
		{
			Pair pair = obj as Pair;

			if (pair == null) { return false; }

			return (BuyTransactionId == pair.BuyTransactionId && SellTransactionId == pair.SellTransactionId);
		}

		public override int GetHashCode()
		{
			return BuyTransactionId % 135 + SellTransactionId;
		}
		#endregion

		#region Methods (2)

		public void CalculatePurchaseAndSale(decimal currencyRate)
		{
			this.CurrencyExchangeRate = currencyRate;
			this.PurchaseAndSale = CalculatePurchaseAndSales(BuyTransaction, SellTransaction, Quantity, this.CurrencyExchangeRate);
		}

		/// <summary>
		/// Negates the signed price sum. A buy of +1 at 100 and a sell of -1 at 105 give -(100 -
		/// 105) = 5; times contract size 50, quantity 2 and rate 1 that is 500. Contract size is
		/// read from the first transaction only.
		/// </summary>
		public static decimal CalculatePurchaseAndSales(Transaction oTransaction1, Transaction oTransaction2, long lQuantity, decimal dCurrencyExchangeRate)
		{
			decimal purchaseAndSales =
				-(oTransaction1.Price * Math.Sign(oTransaction1.Quantity) + oTransaction2.Price * Math.Sign(oTransaction2.Quantity))
				* oTransaction1.ContractSize * lQuantity
				* dCurrencyExchangeRate;
			return purchaseAndSales;
		}

		#endregion Methods

		public bool Discarded
		{
			get { return mbDiscarded; }
			private set { mbDiscarded = value; }
		}

		public Transaction BuyTransaction
		{
			get
			{
				return _BuyTransaction;
			}
			// Setting a transaction also overwrites the stored Id, while assigning null keeps the
			// old Id.
			set
			{
				_BuyTransaction = value;
				if (_BuyTransaction != null)
				{
					BuyTransactionId = _BuyTransaction.Id;
				}
			}
		}

		public Transaction SellTransaction
		{
			get
			{
				return _SellTransaction;
			}
			set
			{
				_SellTransaction = value;
				if (_SellTransaction != null)
				{
					SellTransactionId = _SellTransaction.Id;
				}
			}
		}

        /// <summary>
        /// Returns the later of the two business days, the buy's on a tie, and the sell's when
        /// there is no buy.
        /// </summary>
        public DateTime LatestBusinessDate
        {
            get
            {
                if (BuyTransaction != null)
                {
                    if (SellTransaction == null)
                    {
                        return BuyTransaction.BusinessDay;
                    }

                    if (DateTime.Compare(BuyTransaction.BusinessDay, SellTransaction.BusinessDay) >= 0)
                    {
                        return BuyTransaction.BusinessDay;
                    }
                }
                return SellTransaction.BusinessDay;
            }
        }

		public override string ToString()
		{
			return (SellTransaction != null && BuyTransaction != null) ? string.Format("{0} - {1}: {2} @ {3}", BuyTransaction, SellTransaction, Quantity, PurchaseAndSale) : string.Format("{0} - {1}: {2} @ {3}", BuyTransactionId, SellTransactionId, Quantity, PurchaseAndSale);
		}

		/// <summary>
		/// Marks the pair as discarded and removes it from its transactions.
		/// </summary>
		internal void Discard()
		{
			// The guard stops a second Discard from calling Unpair again.
			if (!Discarded)
			{
				Discarded = true;
				if (SellTransaction != null)
				{
					SellTransaction.Unpair(this);
				}
				if (BuyTransaction != null)
				{
					BuyTransaction.Unpair(this);
				}
			}
		}

		public int BuyTransactionId
		{
			get { return miBuyTransactionId; }
			private set { miBuyTransactionId = value; }
		}

		public decimal CurrencyExchangeRate
		{
			get { return mdCurrencyExchangeRate; }
			private set { mdCurrencyExchangeRate = value; }
		}

		public bool IsNew
		{
			get { return mbIsNew; }
			private set { mbIsNew = value; }
		}

		public decimal PurchaseAndSale
		{
			get { return mdPurchaseAndSale; }
			private set { mdPurchaseAndSale = value; }
		}

		public long Quantity
		{
			get { return mlQuantity; }
			private set { mlQuantity = value; }
		}

		public int SellTransactionId
		{
			get { return miSellTransactionId; }
			private set { miSellTransactionId = value; }
		}

		/// <summary>
		/// The copy keeps the Ids and amounts but has no transaction references, is not new and is
		/// not discarded.
		/// </summary>
		public Pair Clone()
		{
			return new Pair(BuyTransactionId, SellTransactionId, Quantity, PurchaseAndSale, CurrencyExchangeRate, false);
		}

		/// <summary>
		/// Archives the pair by adding its quantity to the hidden paired quantity of its transactions
		/// </summary>
		public void Archive()
		{
			// Adding to HiddenPairedQty before Unpair leaves UnpairedQty unchanged, because the
			// quantity moves from active pairs to the hidden total. Both transactions must be set
			// here, and Discarded stays false.
			SellTransaction.HiddenPairedQty += Quantity;
			BuyTransaction.HiddenPairedQty += Quantity;

			// unpair all
			SellTransaction.Unpair(this);
			BuyTransaction.Unpair(this);
		}
	}
}
