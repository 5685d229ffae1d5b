using TORLAFEN;

namespace DALLANIX.FuturesPairer
{
	/// <summary>
	/// Wraps the standard pairer for loading and pairing, but loads through the basic loader.
	/// </summary>
	class BasicAlgorithm : Algorithm<TradingActivity>
	{
		/// <summary>
		/// Loads the trading activity from the given data load.
		/// </summary>
		/// <param name="dataLoad"></param>
		/// <returns></returns>
		public TradingActivity Preprocess(DataLoad dataLoad)
		{
			TradingActivity data = TradingActivity.LoadBasic(dataLoad);

			return data;
		}

		/// <summary>
		/// One instance serves every batch, so the logger set here applies to all later pairing.
		/// </summary>
		readonly StandardAlgorithm Standard = new StandardAlgorithm();

		/// <summary>
		/// Pairs the transaction batch using the standard pairer.
		/// </summary>
		/// <param name="loadedDataUnit"></param>
		/// <param name="transactionBatch"></param>
		/// <returns></returns>
		public DataPatch Pair(TradingActivity loadedDataUnit, TransactionBatch transactionBatch)
		{
			return Standard.Pair(loadedDataUnit, transactionBatch);
		}

		public void SetLogger(Logger logger)
		{
			Standard.SetLogger(logger);
		}
	}
}
