/*
 * Holds an account's margin figures, together with a request that carries hypothetical positions
 * and orders and a slot for the resulting margin. PortfolioMargin stores its account in the
 * inherited ID and sums another margin's amounts through Add. It prints NetOptionValue and
 * PreTradeCashReq as Unknown when their size exceeds half of InfiniteOptionsCost.
 */
using System;
using System.ComponentModel;
using TORLAFEN.Protocol;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PortfolioMargin : IDEntity
    {
        public int AccountID 
        { 
            get { return ID; } 
            set { ID = value; }
        }
        
        /// <summary>
        /// Sentinel size; ToString treats NetOptionValue or PreTradeCashReq above half of it in
        /// magnitude, 5e8, as Unknown, e.g. -1e9 prints Unknown.
        /// </summary>
        public const double InfiniteOptionsCost = 1e9;
        
        [Tag(2)]
        public double Initial;

        [Tag(3)]
        public double Maintenance;

        [Tag(4)]
        public double NetOptionValue;

        [Tag(5)]
        public bool Hypothetical;

        [Tag(6)]
        public double PreTradeCashReq;

        [Tag(7)]
        public double RiskValue;

        public override string ToString()
        {
            bool isNetOptionValueInf = Math.Abs(NetOptionValue) > InfiniteOptionsCost / 2;
            bool isPreTradeCashReqInf = Math.Abs(PreTradeCashReq) > InfiniteOptionsCost / 2;

            string netOVstr = isNetOptionValueInf ? "Unknown" : NetOptionValue.ToString("c"); ;
            string pretradeCashStr = isPreTradeCashReqInf ? "Unknown" : PreTradeCashReq.ToString("c");

            // The placeholders start at index 1, so AccountID as argument 0 is not printed;
            // amounts use the current culture's currency format.
            return string.Format("Initial: {1:c} Maintenance: {2:c} NetOptionValue {3} PreTradeCashReq {4}", AccountID, Initial, Maintenance, netOVstr, pretradeCashStr);
        }

        /// <summary>
        /// Adds the five amounts field by field; Hypothetical and the ID stay as they are. A sum
        /// such as 1e9 + 2000 still exceeds 5e8 and prints Unknown.
        /// </summary>
        public void Add(PortfolioMargin another)
        {
            Initial += another.Initial;
            Maintenance += another.Maintenance;
            NetOptionValue += another.NetOptionValue;
            PreTradeCashReq += another.PreTradeCashReq;
            RiskValue += another.RiskValue;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class MarginCalculator
    {
        [Tag(1)]
        public int RequestID;

        [Tag(2)]
        public int AccountID;

        [Tag(3)]
        public System.Collections.Generic.List<HypoPosition> Positions;

        [Tag(4)]
        public System.Collections.Generic.List<HypoOrder> Orders;

        /// <summary>
        /// Slot for the margin figures that belong to this request.
        /// </summary>
        [Tag(10)]
        public PortfolioMargin Result;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HypoOrder
    {
        [Tag(1)]
        public int ContractID;

        [Tag(2)]
        public int SellQty;

        [Tag(3)]
        public int BuyQty;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HypoPosition
    {
        [Tag(1)]
        public int ContractID;

        [Tag(2)]
        public int MinValue;

        [Tag(3)]
        public int MaxValue;
    }
}
