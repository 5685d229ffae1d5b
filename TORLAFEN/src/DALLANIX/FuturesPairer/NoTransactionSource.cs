/*
 * A transaction source that supplies nothing: asking for batches throws, and completing a batch
 * does nothing.
 */
using System;
using System.Collections.Generic;

using TORLAFEN;

namespace DALLANIX.FuturesPairer
{
	class NoTransactionSource : TransactionSource
	{
		public IEnumerable<TransactionBatch> GetTransactions()
		{
			throw new NotSupportedException();
		}

		public void Complete(TransactionBatch transactionBatch, bool successful)
		{
			// nothing to do
		}
	}
}
