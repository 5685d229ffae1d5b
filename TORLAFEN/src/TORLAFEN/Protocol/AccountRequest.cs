/*
 * Defines the account protocol message: an AccountOperation plus optional payloads (account and
 * old account, balance, position, currency rate, compound position group, loading state) and
 * broadcast data such as margin lists, account data, portfolio and calculator margins,
 * credentials, balance sheets and contract margins. Tag numbers, not declaration order, identify
 * the fields; 105 and 108 sit between the 1000-range tags. BalanceSheet batches lists of balances
 * and positions, while PositionBalanceUpdate pairs one balance with one position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TORLAFEN.Data;
using ProtoSharp.Core;

namespace TORLAFEN.Protocol
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AccountRequest
    {
        [Tag(1)]
        public AccountOperation Operation;

        [Tag(2)]
        public Account Account;

        [Tag(3)]
        public Balance Balance;

        [Tag(4)]
        public Position Position;

        [Tag(5)]
        public Account OldAccount;

        [Tag(6)]
        public CurrencyRate CurrencyRate;

        [Tag(7)]
        public CompoundPositionGroup CompoundPositionGroup;

        [Tag(10)]
        public ProviderLoadingState LoadingState;

        #region Broadcast messages

        [Tag(104)]
        public List<Margin> Margins;

        [Tag(1000)]
        public AccountData AccountData;

        [Tag(1001)]
        public PortfolioMargin SpanMargin;

        [Tag(1002)]
        public MarginCalculator MarginCalculator;

        [Tag(105)]
        public ExternalAccountCredentials ExternalAccountCredentials;

        [Tag(1003)]
        public BalanceSheet BalanceSheet;

        [Tag(108)]
        public int ContractID;

        [Tag(109)]
        public List<ContractMargin> ContractMargins;

        /// <summary>
        /// Nullable, so a missing revert time stays distinct from a default DateTime.
        /// </summary>
        [Tag(110)]
        public DateTime? CashAdjustmentRevertTime;
        #endregion
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BalanceSheet
    {
        [Tag(1)]
        public List<Balance> Balances;

        [Tag(2)]
        public List<Position> Positions;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PositionBalanceUpdate
    {
        [Tag(1)]
        public Balance Balance;

        [Tag(2)]
        public Position Position;
    }
}
