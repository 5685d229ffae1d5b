/*
 * Defines a pairing contract: Preprocess turns a DataLoad into a data unit, which Pair combines
 * with a TransactionBatch to produce a DataPatch.
 */
using System.Collections.Generic;

namespace DALLANIX.FuturesPairer
{
    internal interface AlgorithmDataUnit
    {
        bool IncompleteData(System.DateTime businessDay);
        IEnumerable<Transaction> UnpairedTransactions { get; }
    }

    internal interface Algorithm<AlgorithmDataUnitT>
    {
        AlgorithmDataUnitT Preprocess(DataLoad dataLoad);

        DataPatch Pair(AlgorithmDataUnitT loadedDataUnit, TransactionBatch transactionBatch);

        void SetLogger(Logger logger);
    }
}
