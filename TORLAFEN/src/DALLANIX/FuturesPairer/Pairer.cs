/*
 * Drives the pairing of futures transactions: each batch read from a TransactionSource is handed
 * to the dispatcher, paired by the algorithm against cached or loaded data for its account and
 * contract, and the resulting patch, with P&S and cost basis added, is written to the repository.
 * Each batch is then reported back to the source as completed, either successfully or not. The
 * cache, dispatcher and algorithm types are chosen through generic parameters and created by their
 * default constructors.
 */
using System;
using System.Collections.Generic;
using TORLAFEN;

namespace DALLANIX.FuturesPairer
{
	class Pairer<AlgorithmT, AlgorithmDataUnitT, TaskDispatcherT, CacheT, DataRepositoryT>
		where AlgorithmT : Algorithm<AlgorithmDataUnitT>, new()
		where AlgorithmDataUnitT : CacheItem<AccountAndContract>, AlgorithmDataUnit
		where TaskDispatcherT : TaskDispatcher, new()
		where CacheT : Cache<AccountAndContract, AlgorithmDataUnitT>, new()
		where DataRepositoryT : DataRepository
	{
		readonly AlgorithmT Algorithm = new AlgorithmT();
		readonly CacheT Cache = new CacheT();
		readonly TaskDispatcher TaskDispatcher = new TaskDispatcherT();

		protected readonly DataRepositoryT DataRepository;
		readonly TransactionSource TransactionSource;
		readonly Logger Logger;

		/// <summary>
		/// Preloads history from the repository by default.
		/// </summary>
		public Pairer(TransactionSource transactionSource, DataRepositoryT dataRepository, Logger logger)
			: this(transactionSource, dataRepository, logger, true)
		{
		}

		public Pairer(
			TransactionSource TransactionSource,
			DataRepositoryT DataRepository,
			Logger Logger,
			bool isPreloadFromDB)
		{
			this.TransactionSource = TransactionSource;
			this.DataRepository = DataRepository;
			this.Logger = Logger;
			this.Algorithm.SetLogger(Logger);
			this.isPreloadFromDB = isPreloadFromDB;
		}

		public void Process()
		{
			Logger.Info("Start reading transactions");
			foreach (TransactionBatch batch in TransactionSource.GetTransactions())
			{
				// A copy is made on each iteration so that a lambda run later on another thread
				// sees this batch, not a later value of the loop variable.
				var _batch = batch;
				TaskDispatcher.Dispatch
				(
					() => Process(_batch)
				);
			}

			Logger.Info("Stop reading transactions");
		}

		protected void Process(TransactionBatch batch)
		{
			using (Logger.Stack("session", batch.PositionKey))
			{
				// Any failure, including an empty batch, is logged and the batch is completed with
				// false rather than stopping the read loop.
				try
				{
					MakePairing(batch);
					TransactionSource.Complete(batch, true);
				}
				catch (Exception e)
				{
					Logger.Error(e);
					TransactionSource.Complete(batch, false);
				}
			}
		}

		#region Stats

		protected CostBasis GetCurrentCostBasis(PositionKey positionKey)
		{
			AlgorithmDataUnitT testData = GetInputData(positionKey);
			CostBasis cost = CalculateCost(testData.UnpairedTransactions);
			return cost;
		}

		void MakePairing(TransactionBatch batch)
		{
			//check time delay
			//3 sec
			var firstTransaction = batch.Transactions[0];
			// Lag behind the wall clock is logged only for non-bust fills, and only when it
			// exceeds three seconds.
			if (firstTransaction.IsBust == false)
			{
				double behind = (DateTime.Now - firstTransaction.ExecutionDateTime).TotalSeconds;
				if (behind > 3)
					Logger.Info("We are behind {0} seconds", behind);
			}

			AlgorithmDataUnitT tradingActivity = GetInputData(batch.PositionKey);
			DataPatch dataPatch = Algorithm.Pair(tradingActivity, batch);
			if (dataPatch.HasChanges)
			{
				// Cost basis is taken from the same data unit after Pair has run.
				dataPatch.PurchaseAndSalesDifference = CalculatePnS(dataPatch.NewPairs, dataPatch.DiscardedPairs, batch);
				dataPatch.CostBasis = CalculateCost(tradingActivity.UnpairedTransactions);
				dataPatch.AccountAndContract = batch.PositionKey.AccountAndContract;

				Logger.Debug("Cost Basis: {0:c}, P&S: {1:c} swept, {2:c} unswept", dataPatch.CostBasis.AvgPrice, dataPatch.PurchaseAndSalesDifference.Swept, dataPatch.PurchaseAndSalesDifference.Unswept);

				DataRepository.Apply(dataPatch);
			}
		}

		protected CostBasis CalculateCost(IEnumerable<Transaction> unpairedTransactions)
		{
			// Sells count as negative: buy 2 at 100 and sell 1 at 110 give net 1, value 90,
			// average price 90.
			long netPositionQty = 0;
			decimal totalNetPriceValue = 0;
			foreach (var tran in unpairedTransactions)
			{
				long qty = tran.UnpairedQty;
				if (tran.IsBuy == false)
					qty = -qty;
				netPositionQty += qty;
				totalNetPriceValue += qty * tran.Price;
			}

			// A flat position returns an empty CostBasis, which avoids division by zero.
			return
			netPositionQty == 0 ?
				new CostBasis() { } :
				new CostBasis()
				{
					NetPos = netPositionQty,
					AvgPrice = totalNetPriceValue / netPositionQty
				};
		}

		PurchaseAndSalesDifference CalculatePnS(IEnumerable<Pair> newPairs, IEnumerable<Pair> discardedPairs, TransactionBatch transactionBatch)
		{
			decimal conversionRate = DataRepository.GetCurrencyRate(transactionBatch.PositionKey.ContractID);
            
			// The P&S of each pair is computed with the contract's conversion rate before the
			// pairs are summed.
			foreach (Pair pair in newPairs.Concat(discardedPairs))
				pair.CalculatePurchaseAndSale(conversionRate);
			// Pairs whose latest business date is on or before the last sweep date count as swept,
			// and later ones as unswept; in each bucket, discarded pairs are subtracted from new
			// ones.
			DateTime datLastRunBusinesDate = DataRepository.GetLastSweepBusinessDate(transactionBatch.Transactions.First());
			var pns = new PurchaseAndSalesDifference()
			{
				Swept = GetSweptPairs(newPairs, datLastRunBusinesDate).Sum(x => x.PurchaseAndSale) - GetSweptPairs(discardedPairs, datLastRunBusinesDate).Sum(x => x.PurchaseAndSale),
				Unswept = GetUnsweptPairs(newPairs, datLastRunBusinesDate).Sum(x => x.PurchaseAndSale) - GetUnsweptPairs(discardedPairs, datLastRunBusinesDate).Sum(x => x.PurchaseAndSale)
			};
			return pns;
		}

		IEnumerable<Pair> GetSweptPairs(IEnumerable<Pair> pairs, DateTime datLastRunBusinesDate)
		{
			return pairs.Filter(x => x.LatestBusinessDate <= datLastRunBusinesDate);
		}

		IEnumerable<Pair> GetUnsweptPairs(IEnumerable<Pair> pairs, DateTime datLastRunBusinesDate)
		{
			return pairs.Filter(x => x.LatestBusinessDate > datLastRunBusinesDate);
		}

		#endregion

		#region Data

		private AlgorithmDataUnitT GetInputData(PositionKey positionKey)
		{
			AlgorithmDataUnitT loadResult = Cache.Get(positionKey.AccountAndContract);
			// Reload when nothing is cached or when the cached unit lacks data for this batch's
			// business day.
			if (loadResult == null || loadResult.IncompleteData(positionKey.BusinessDay))
			{
				DataLoad dataLoad = ObtainDataLoad(positionKey);
				
				loadResult = Algorithm.Preprocess(dataLoad);

				Cache.Set(loadResult);
			}
			return loadResult;
		}

		private DataLoad ObtainDataLoad(PositionKey positionKey)
		{
			// With preloading off, the algorithm starts from no transactions and no pairs.
			return
				isPreloadFromDB == false ?
					new DataLoad(positionKey, Tools.Empty<Transaction>(), Tools.Empty<Pair>())
					: DataRepository.Load(positionKey);
		}
		#endregion

		readonly bool isPreloadFromDB;
	}
}
