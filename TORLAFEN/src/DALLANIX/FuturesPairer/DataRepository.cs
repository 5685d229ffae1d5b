/*
 * Abstracts data access: Load returns a DataLoad per PositionKey, Apply writes back a DataPatch,
 * and two methods look up sweep dates and currency rates.
 */
namespace DALLANIX.FuturesPairer
{
    internal interface DataRepository
    {
        DataLoad Load(PositionKey PositionKey);

        void Apply(DataPatch dataPatch);

        System.DateTime GetLastSweepBusinessDate(Transaction transaction);

        decimal GetCurrencyRate(int contractID);
    }
}
