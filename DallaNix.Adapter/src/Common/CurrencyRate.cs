/*
 * Holds one conversion rate between two currencies as fixed values: the constructor sets master,
 * target and rate, and nothing in this type changes them afterwards.
 */
namespace DallaNix.Adapter.Common
{
    public sealed class CurrencyRate : ICurrencyRate
    {
        public CurrencyRate(string aMasterCurrency, string aTargetCurrency, double aCurrentRate)
        {
            MasterCurrency = aMasterCurrency;
            TargetCurrency = aTargetCurrency;
            CurrentRate = aCurrentRate;
        }

        public string MasterCurrency { get; private set; }

        public string TargetCurrency { get; private set; }

        public double CurrentRate { get; private set; }
    }
}
