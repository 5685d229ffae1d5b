/*
 * Identifies a risk limit by provider ID and limit type, narrowed by optional scope fields such as
 * account, exchange, contract, underlying, contract kind, trader category and account type. Keys
 * are ordered field by field, and Equals relies on that ordering, so any two keys that compare as
 * zero are equal. The IsFit overloads test whether a key applies at one scope level;
 * RiskLimitDetailList.Find calls them from the narrowest scope to the broadest.
 */
using System;
using System.Collections.Generic;

namespace TORLAFEN.API
{
    public class RiskLimitDetailKey : IComparable<RiskLimitDetailKey>
    {
        /// <summary>
        /// Null domain objects become null IDs through `?.`, so an omitted scope stays unset rather
        /// than becoming 0.
        /// </summary>
        public RiskLimitDetailKey(Data.LimitType limitType, Account account, Data.AccountType? accountType, TraderCategory userCategory, 
            Contract contract, string underlying, Exchange exchange, Data.ContractKind? contractKind, int providerID)
        {
            AccountID = account?.ID;
            ExchangeID = exchange?.ID;
            ContractID = contract?.ID;
            Underlying = underlying;
            ProviderID = providerID;
            Type = limitType;
            ContractKind = contractKind;
            TraderCategoryID = userCategory?.ID;
            AccountType = accountType;
        }

        internal RiskLimitDetailKey(Protocol.RiskLimitDetail data)
        {
            ProviderID = data.ProviderId;
            AccountID = data.AccountId;
            ExchangeID = data.ExchangeId;
            ContractID = data.ContractId;
            Underlying = data.Underlying;
            ContractKind = data.ContractKind;
            TraderCategoryID = data.UserCategory;
            AccountType = data.AccountType;
            Type = data.Type;
        }



        public int? AccountID { get; private set; }

        public int? ExchangeID { get; private set; }

        public int? ContractID { get; private set; }

        public int? TraderCategoryID { get; private set; }

        public string Underlying { get; private set; }

        public Data.ContractKind? ContractKind { get; private set; }

        public Data.AccountType? AccountType { get; private set; }

        public int ProviderID { get; private set; }

        public Data.LimitType Type { get; private set; }


        /// <summary>
        /// Fields are compared in a fixed order: provider, account, exchange, contract kind,
        /// contract, underlying, type, trader category, account type. The first difference decides
        /// the result. Unset values compare as their default, so AccountID null equals AccountID 0.
        /// Example: AccountID 3 against null gives 3.CompareTo(0) = 1.
        /// </summary>
        public int CompareTo(RiskLimitDetailKey other)
        {
            int compareResult = ProviderID.CompareTo(other.ProviderID);
            if (compareResult == 0)
            {
                compareResult = AccountID.GetValueOrDefault().CompareTo(other.AccountID.GetValueOrDefault());
            }
            if (compareResult == 0)
            {
                compareResult = ExchangeID.GetValueOrDefault().CompareTo(other.ExchangeID.GetValueOrDefault());
            }
            if (compareResult == 0)
            {
                compareResult = ContractKind.GetValueOrDefault().CompareTo(other.ContractKind.GetValueOrDefault());
            }
            if (compareResult == 0)
            {
                compareResult = ContractID.GetValueOrDefault().CompareTo(other.ContractID.GetValueOrDefault());
            }
            if (compareResult == 0)
            {
                // A null underlying compares as an empty string, and String.CompareTo uses a
                // culture-sensitive comparison.
                compareResult = (Underlying ?? "").CompareTo(other.Underlying ?? "");
            }
            if (compareResult == 0)
            {
                compareResult = Type.CompareTo(other.Type);
            }
            if (compareResult == 0)
            {
                compareResult = TraderCategoryID.GetValueOrDefault().CompareTo(other.TraderCategoryID.GetValueOrDefault());
            }            
            if (compareResult == 0)
            {
                compareResult = AccountType.GetValueOrDefault().CompareTo(other.AccountType.GetValueOrDefault());
            }
            return compareResult;
        }

        public override bool Equals(object obj)
        {
            // Instances of a different runtime type are never equal, even with matching fields.
            return obj != null && GetType() == obj.GetType() && CompareTo((RiskLimitDetailKey)obj) == 0;
        }

        public override int GetHashCode()
        {
            // Hashing on AccountID alone stays consistent with Equals, because equal keys have
            // equal AccountID defaults. All keys for the same account share one hash value.
            return AccountID.GetValueOrDefault();
        }
        internal bool IsFit(Account account)
        {
            // With no account, the key fits only when it has no account, contract, exchange, kind,
            // underlying or account type. That makes it a provider-and-type-wide limit;
            // TraderCategoryID is not checked.
            if (account == null)
                return !AccountID.HasValue && 
                    !ContractID.HasValue && 
                    !ExchangeID.HasValue && 
                    !ContractKind.HasValue && 
                    string.IsNullOrEmpty(Underlying) && 
                    !AccountType.HasValue;
            // With an account, the key's AccountID must match, with unset treated as 0, and no
            // narrower scope may be set.
            return 
                account.ID == (AccountID ?? 0) && 
                !ContractID.HasValue && 
                !ExchangeID.HasValue && 
                !ContractKind.HasValue && 
                string.IsNullOrEmpty(Underlying) && 
                !AccountType.HasValue;
        }
        internal bool IsFit(Contract contract)
        {
            // Only the contract ID is matched, and an unset ContractID compares as 0; other scope
            // fields are ignored.
            return contract != null && contract.ID == (ContractID ?? 0);
        }
        internal bool IsFit(string baseSymbol)
        {
            // The `==` operator compares strings ordinally, so a null baseSymbol matches a null
            // Underlying but not an empty one.
            return baseSymbol == Underlying && !ContractID.HasValue;
        }
        internal bool IsFit(Exchange exchange, Data.ContractKind contractKind)
        {
            // A null exchange requires a key with no exchange. An unset ContractKind is compared
            // as the enum's zero value, and the key must name no contract or underlying.
            return (exchange == null && !ExchangeID.HasValue || exchange != null && exchange.ID == (ExchangeID ?? 0)) && 
                contractKind == (ContractKind ?? 0) && 
                !ContractID.HasValue && 
                string.IsNullOrEmpty(Underlying);
        }
    }
}
