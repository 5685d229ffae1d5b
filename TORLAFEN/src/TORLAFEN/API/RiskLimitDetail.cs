/*
 * Holds one risk limit entry: its key plus current, new and approved values. It also converts the
 * entry to and from the protocol form. The public constructor builds an entry locally, the
 * internal one reads a Protocol.RiskLimitDetail, and Serialize writes one back. IsMarginRelated
 * checks the key against contracts, accounts and base contracts in Core to decide whether the
 * entry belongs to the margin limits of provider ID 8.
 */
using System;
namespace TORLAFEN.API
{
    public class RiskLimitDetail
    {
        public readonly RiskLimitDetailKey Key;
        public RiskLimitDetail(RiskLimitDetailKey key, bool isApprove, bool isVirtual, double? value, double? newValue)
        {
            Key = key;
            Value = value;
            IsVirtual = isVirtual;
            NewValue = newValue;
            // ApproveValue copies newValue only when isApprove is true; otherwise it stays null.
            // Submitter stays null for entries built this way.
            if (isApprove)
                ApproveValue = newValue;
        }
        internal RiskLimitDetail(Protocol.RiskLimitDetail data)
        {
            Key = new RiskLimitDetailKey(data);
            Value = data.Value;
            ApproveValue = data.ApproveValue;
            NewValue = data.NewValue;
            IsVirtual = data.IsVirtual;
            Submitter = data.Submitter;
        }

        public double? Value { get; private set; }
        public double? ApproveValue { get; private set;}
        public double? NewValue { get; private set; }
        public bool IsVirtual { get; private set; }

        public string Submitter { get; private set; }

        /// <summary>
        /// Copies every key field and the three values into a new protocol record; Submitter is not
        /// among the fields written.
        /// </summary>
        internal Protocol.RiskLimitDetail Serialize()
        {
            return new Protocol.RiskLimitDetail 
            { 
                ProviderId = Key.ProviderID,
                AccountId = Key.AccountID, 
                ContractId = Key.ContractID,  
                ContractKind = Key.ContractKind,
                ExchangeId = Key.ExchangeID,
                Underlying = Key.Underlying,   
                UserCategory = Key.TraderCategoryID,                
                AccountType = Key.AccountType,
                Type = Key.Type,                                              
                Value = Value,
                ApproveValue = ApproveValue,
                NewValue = NewValue,
                IsVirtual = IsVirtual,
            };
        }
        /// <summary>
        /// True only for provider ID 8, type InitialMarginLeverage or DiscountMarginPosLimit, and a
        /// kind that is unset or ForexForward, with nothing in the key contradicting that. A
        /// contradiction is a contract whose base is not ForexForward, an account that is not
        /// Universal, an underlying whose base contract is not ForexForward, or a non-Universal
        /// account type. A lookup that returns null fails its `is` pattern and counts as no
        /// contradiction. Example: AccountID 5 resolving to a Universal account, with no other
        /// scope set, gives true.
        /// </summary>
        internal bool IsMarginRelated(Core core)
        {
            return 
                Key.ProviderID == 8 && 
                (Key.Type == Data.LimitType.InitialMarginLeverage || Key.Type == Data.LimitType.DiscountMarginPosLimit) && 
                (!Key.ContractKind.HasValue || Key.ContractKind.Value == Data.ContractKind.ForexForward) && 
                !(
                    Key.ContractID.HasValue && core.Contracts.GetContract(Key.ContractID.Value) is Contract contract && contract.BaseContract.ContractKind != Data.ContractKind.ForexForward || 
                    Key.AccountID.HasValue && core.Accounts[Key.AccountID.Value] is Account account && account.Type != Data.AccountType.Universal || 
                    !string.IsNullOrEmpty(Key.Underlying) && core.BaseContracts[Key.Underlying] is BaseContract baseContract && baseContract.ContractKind != Data.ContractKind.ForexForward || 
                    Key.AccountType.HasValue && Key.AccountType.Value != Data.AccountType.Universal
                );
        }
    }
}
