/*
 * Formatter bases that Contract.ToString fetches from an IFormatProvider for each family (futures,
 * options, compound) to render a Contract as text.
 */
namespace TORLAFEN.Data
{
    public abstract class ContractInfo
    {
        public abstract string ContractToString(Contract contract);
    }

    public abstract class FuturesContractInfo : ContractInfo
    {
    }

    public abstract class OptionsContractInfo : ContractInfo
    {
    }

    public abstract class CompoundContractInfo : ContractInfo
    {
    }
}
