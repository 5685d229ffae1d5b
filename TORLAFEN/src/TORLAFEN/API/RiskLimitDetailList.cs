/*
 * Stores risk limits keyed by RiskLimitDetailKey, built from domain entries or protocol records
 * and updated one record at a time. Find first narrows the list to limits of one provider, type
 * and account. It then tries broader scopes in turn until a key fits. Select returns a filtered
 * copy built through the domain-entry constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TORLAFEN.API.Bases;
using TORLAFEN.Data;

namespace TORLAFEN.API
{
    /// <summary>
    /// Represents list of risk limits
    /// </summary>
    public class RiskLimitDetailList : KeyedList<RiskLimitDetailKey, RiskLimitDetail>
    {  
        internal RiskLimitDetailList()
        {
        }
        internal RiskLimitDetailList(IEnumerable<RiskLimitDetail> riskLimits)
        {
            IEnumerator<RiskLimitDetail> enumerator = riskLimits.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var rl = enumerator.Current;
                    Update(rl.Key, rl);
                }
            }
            finally { if (enumerator != null) enumerator.Dispose(); }
        }
        internal RiskLimitDetailList(IEnumerable<Protocol.RiskLimitDetail> list) 
        {
            IEnumerator<Protocol.RiskLimitDetail> enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var item = enumerator.Current;
                    var rl = new RiskLimitDetail(item);
                    Update(rl.Key, rl);
                }
            }
            finally { if (enumerator != null) enumerator.Dispose(); }
        }

        internal void Update(Protocol.RiskLimitDetail item)
        {
            var riskLimit = new RiskLimitDetail(item); 
            // A record whose NewValue and Value are both null is treated as a deletion, so its key
            // is removed instead of stored.
            if (riskLimit.NewValue != null || riskLimit.Value != null)
                Update(riskLimit.Key, riskLimit);
            else
                this.Remove(riskLimit.Key);
        }
        /// <summary>
        /// For a contract, the scopes are tried in this order: exact contract ID, base symbol, base
        /// exchange with base kind, any exchange with base kind, base exchange with Unknown kind,
        /// then the account-wide key. Example: with account A and contract C whose base symbol is
        /// "X", a limit keyed to "X" wins over an account-wide one, and the first fit found is
        /// returned.
        /// </summary>
        internal RiskLimitDetail Find(Account account, Contract contract, int riskProviderID, LimitType limitType)
        {
            // A null account keeps only keys without AccountID. Otherwise the key's AccountID,
            // with unset treated as 0, must equal the account's ID.
            var limits = Tools.ToList<RiskLimitDetail>(Tools.Filter(Values, rl=>rl.Key.Type == limitType && rl.Key.ProviderID==riskProviderID && (account == null && !rl.Key.AccountID.HasValue || account != null && account.ID == (rl.Key.AccountID ?? 0))));
            RiskLimitDetail limit = Tools.First<RiskLimitDetail>(limits, rl => rl.Key.IsFit(contract));
            if (limit == null)
            {
                if (contract!=null)
                {
                    limit = Tools.First<RiskLimitDetail>(limits, rl => rl.Key.IsFit(contract.BaseContract.Symbol));
                    if (limit == null)
                        limit = Tools.First<RiskLimitDetail>(limits, rl => rl.Key.IsFit(contract.BaseContract.Exchange, contract.BaseContract.ContractKind));
                    if (limit == null)
                        limit = Tools.First<RiskLimitDetail>(limits, rl => rl.Key.IsFit(null, contract.BaseContract.ContractKind));
                    if (limit == null)
                        limit = Tools.First<RiskLimitDetail>(limits, rl => rl.Key.IsFit(contract.BaseContract.Exchange, Data.ContractKind.Unknown));
                    if (limit == null)
                        limit = Tools.First<RiskLimitDetail>(limits, rl => rl.Key.IsFit(account));

                    // When nothing fits for a specific account, the whole search repeats with a
                    // null account so that account-free limits apply. The repeat ends because it
                    // passes no account.
                    if (limit == null && account != null)
                        limit = Find(null, contract, riskProviderID, limitType);
                }
                else
                    limit = Tools.First<RiskLimitDetail>(limits, rl => rl.Key.IsFit(account));
            }
            return limit;
        }
        internal RiskLimitDetailList Select(Predicate<RiskLimitDetail> predicate)
        {
            // Filters this list's entries and builds a new list from them; the original list is
            // not changed.
            return new RiskLimitDetailList(Tools.Filter(this, predicate));

        }
    }
}
