/*
 * Wraps a read-only view of a transaction list and stamps the local time at which the batch was
 * built.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;

using TORLAFEN;

namespace DALLANIX.FuturesPairer
{
	class TransactionBatch
	{
		public PositionKey PositionKey
		{
			get
			{
				// Taken from the first transaction, so a batch needs at least one, and the later
				// transactions are not checked against it.
				return Transactions[0].PositionKey;
			}
		}

		ReadOnlyCollection<Transaction> _Transactions;
		public ReadOnlyCollection<Transaction> Transactions
		{
			get { return _Transactions; }
			private set { _Transactions = value; }
		}

		public readonly DateTime ReadTimestamp = DateTime.Now;

		public TransactionBatch(IList<Transaction> transactions)
		{
			// The wrapper does not copy, so later changes to the passed list show through.
			Transactions = new ReadOnlyCollection<Transaction>(transactions);
		}

		public override string ToString()
		{
			return string.Format("{0}, {1} trans", PositionKey, Transactions.Count);
		}
	}
}
