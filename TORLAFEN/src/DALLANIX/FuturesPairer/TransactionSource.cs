/*
 * Yields TransactionBatch sequences; Complete takes a batch back together with a success flag to
 * report its outcome.
 */
using System.Collections.Generic;

namespace DALLANIX.FuturesPairer
{
    internal interface TransactionSource
    {
        IEnumerable<TransactionBatch> GetTransactions();

        void Complete(TransactionBatch transactionBatch, bool successful);
    }
}
