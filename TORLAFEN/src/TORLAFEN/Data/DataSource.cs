/*
 * Defines the price data carried by the tagged serializer: single order-book levels and full
 * quotes whose nullable fields mean "not reported". Quote.UpdateDiff merges an incoming quote into
 * a target. It copies only fields that are present and differ from the current quote, and it nulls
 * the bid/ask fields the incoming quote flags in Cleared. Clone reuses that merge against an empty
 * quote, so any change to UpdateDiff also changes what a clone carries. ToString prints only the
 * fields that hold a value.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Microsoft.Win32;
using TORLAFEN.Protocol;
using ProtoSharp.Core;

namespace TORLAFEN.Data
{
    #region PriceLevel
    /// <summary>
    /// One order-book level; only Size and Price carry Tag attributes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
	public class PriceLevel
	{
		/// <summary>num of (round) lots (the unit is about number of lots)</summary>
		[Tag(1)]
		public uint Size;

		/// <summary>The price at which the number of bids or offers exist.</summary>
		[Tag(2)]
		public float Price;

		/// <summary> exchange id level (first appearance) occured, valid only for certain clients</summary>
		public string Exchange;

		/// <summary> exchange id level (first appearance) occured, valid only for certain clients</summary>
		public int ExchangeID;

		/// <summary>Index of server's database</summary>
		public int EntryNo;
		public override string ToString()
		{
			// Prints price, size and entry number, e.g. Price 1.5, Size 3, EntryNo 7 gives "1.5 3
			// at 7".
			return String.Format("{0} {1} at {2}", Price, Size, EntryNo);
		}

		internal PriceLevel Clone()
		{
			// The copy takes Price, Size and EntryNo only; Exchange and ExchangeID keep their
			// defaults of null and 0.
			return new PriceLevel { Price = Price, Size = Size, EntryNo = EntryNo };
		}
	}
    #endregion

    #region Quote
    /// <summary>
    /// A quote for one contract where a null field means the value was not part of this update, and
    /// Cleared marks bid/ask fields that UpdateDiff must empty rather than leave as they are.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
	public class Quote
	{
        #region Properties
        [Tag(1)]
        public int ContractID;

        [Tag(2)]
        public bool Pit;

        [Tag(3)]
        public double? LastPrice;

        [Tag(4)]
        public int? LastVol;        

        [Tag(5)]
        public DateTime? LastDateTime;

        /// <summary>total number of day contracts executed during the session. 
        /// The unit is about number of lots</summary>
        [Tag(6)]
        public int? TotalVol;

        [Tag(7)]
        public double? AskPrice;

        [Tag(8)]
        public int? AskVol;

        [Tag(9)]
        public double? BidPrice;

        [Tag(10)]
        public int? BidVol;

        [Tag(11)]
        public double? OpenPrice;

        [Tag(12)]
        public double? HighPrice;

        [Tag(13)]
        public double? LowPrice;

        [Tag(14)]
        public double? Change;

        [Tag(15)]
        public double? ChangePercent;

        /// <summary>Brief summary for a completed futures/options trading session</summary>
        [Tag(16)]
        public double? Settlement;

        /// <summary> number of outstanding FUTURES/OPTION contracts</summary>
        [Tag(17)]
        public int? OpenInterest;

        [Tag(18)]
        public DateTime? SettlementTimestamp;

        // For CME Only:
        [Tag(19)]
		public int? CumLastVol;		
        #endregion

		#region .For Commodity Trader only.
		/// <summary>For Commodity Trader only</summary>
		[Tag(100)]
		public bool OldPrice;

		/// <summary>For Commodity Trader only</summary>
		[Tag(101)]
		public bool Hidden;
		/// <summary>indicate MarketPriceImpl.OnFullQuote() or OnMinorPrice() to user</summary>
        public bool FullQuote;
		#endregion

		[Tag(300)]
		public PriceFields Cleared;

		public override string ToString()
		{
			// Output looks like "<Price ContractID=5 LastPrice=1.5 BidVol=2 />"; fields without a
			// value, and a Cleared of None, are left out.
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("<Price ContractID={0} ", ContractID);
			if (LastPrice.HasValue)
				sb.AppendFormat("LastPrice={0} ", LastPrice);
            if (LastVol.HasValue)
				sb.AppendFormat("LastVol={0} ", LastVol);
			if (CumLastVol.HasValue)
				sb.AppendFormat("CumLastVol={0} ", CumLastVol);
            if (LastDateTime.HasValue)
				sb.AppendFormat("LastDateTime={0} ", LastDateTime);
			if (TotalVol.HasValue)
				sb.AppendFormat("TotalVol={0} ", TotalVol);
			if (AskPrice.HasValue)
				sb.AppendFormat("AskPrice={0} ", AskPrice);
			if (AskVol.HasValue)
				sb.AppendFormat("AskVol={0} ", AskVol);
			if (BidPrice.HasValue)
				sb.AppendFormat("BidPrice={0} ", BidPrice);
			if (BidVol.HasValue)
				sb.AppendFormat("BidVol={0} ", BidVol);
			if (OpenPrice.HasValue)
				sb.AppendFormat("OpenPrice={0} ", OpenPrice);
			if (HighPrice.HasValue)
				sb.AppendFormat("HighPrice={0} ", HighPrice);
			if (LowPrice.HasValue)
				sb.AppendFormat("LowPrice={0} ", LowPrice);
			if (Change.HasValue)
				sb.AppendFormat("Change={0} ", Change);
			if (ChangePercent.HasValue)
				sb.AppendFormat("ChangePercent={0} ", ChangePercent);
			if (Settlement.HasValue)
				sb.AppendFormat("Settlement={0} ", Settlement);
			if (SettlementTimestamp.HasValue)
				sb.AppendFormat("SettlementTimestamp={0} ", SettlementTimestamp);
			if (OpenInterest.HasValue)
			    sb.AppendFormat("OpenInterest={0} ", OpenInterest);
			if (Cleared != PriceFields.None)
                sb.AppendFormat("Cleared={0} ", Cleared);
        
            sb.Append("/>");
			return sb.ToString();
		}

		/// <summary>Updates only those fields of "target" that have changed comparing to the fields of "value" relative to "src".
		/// This, in turn, agregates the partial quotes during finalization of the full quote before delivering to the user.
		/// target = this + (value - this)</summary>
		/// <param name="value"></param>
		/// <param name="target"></param>
		public void UpdateDiff(Quote value, Quote target)
		{
			// Cleared is rebuilt from scratch so flags from an earlier merge do not linger; only
			// the four ShouldBeCleaned calls below can set it again.
			target.Cleared = PriceFields.None;
			// Each Update writes value's field into target only when value has it and this quote
			// lacks it or holds a different one; a null in value never erases target.
			Update(LastPrice, value.LastPrice, ref target.LastPrice);
		    Update(LastVol, value.LastVol, ref target.LastVol);
		    Update(CumLastVol, value.CumLastVol, ref target.CumLastVol);
            Update(LastDateTime, value.LastDateTime, ref target.LastDateTime);
		    Update(TotalVol, value.TotalVol, ref target.TotalVol);

		    Update(AskPrice, value.AskPrice, ref target.AskPrice);
            // Runs after Update so an explicit clear wins: if value has no AskPrice but flags
            // AskPrice in Cleared, target's AskPrice is nulled and the flag is carried into
            // target.Cleared.
            ShouldBeCleaned(value.AskPrice, value.Cleared, PriceFields.AskPrice, ref target.Cleared, ref target.AskPrice);

            Update(AskVol, value.AskVol, ref target.AskVol);
            ShouldBeCleaned(value.AskVol, value.Cleared, PriceFields.AskVol, ref target.Cleared, ref target.AskVol);
            Update(BidPrice, value.BidPrice, ref target.BidPrice);
            ShouldBeCleaned(value.BidPrice, value.Cleared, PriceFields.BidPrice, ref target.Cleared, ref target.BidPrice);

            Update(BidVol, value.BidVol, ref target.BidVol);
            ShouldBeCleaned(value.BidVol, value.Cleared, PriceFields.BidVol, ref target.Cleared, ref target.BidVol);

            Update(OpenPrice, value.OpenPrice, ref target.OpenPrice);
            Update(HighPrice, value.HighPrice, ref target.HighPrice);
            Update(LowPrice, value.LowPrice, ref target.LowPrice);

            Update(Change, value.Change, ref target.Change);
            Update(ChangePercent, value.ChangePercent, ref target.ChangePercent);
            Update(OpenInterest, value.OpenInterest, ref target.OpenInterest);

            // Settlement is taken only when this quote has no settlement timestamp or value's
            // timestamp is strictly later; an equal or older timestamp leaves both Settlement and
            // SettlementTimestamp untouched.
            if (SettlementTimestamp == null || ((value.SettlementTimestamp != null) && SettlementTimestamp != null && SettlementTimestamp.Value < value.SettlementTimestamp.Value))
            {
                // The timestamp is copied as is, so when this quote has none, a null from value
                // also lands in target.
                target.SettlementTimestamp = value.SettlementTimestamp;
                Update(Settlement, value.Settlement, ref target.Settlement);
            }
        }

        /// <summary>
        /// The double and int overloads share one rule: a field is cleared only when value leaves
        /// it null and also has its flag in valueCleared; either condition alone changes nothing.
        /// </summary>
        private void ShouldBeCleaned(double? value, PriceFields valueCleared, PriceFields field, ref PriceFields targetCleared, ref double? target)
        {
            if ((value == null) && ((valueCleared & field) == field)) //the schedule has started - pre-open data should be ignored
            {
                targetCleared |= field;
                target = null;
            }
        }

        private void ShouldBeCleaned(int? value, PriceFields valueCleared, PriceFields field, ref PriceFields targetCleared, ref int? target)
        {
            if ((value == null) && ((valueCleared & field) == field)) //the schedule has started - pre-open data should be ignored
            {
                targetCleared |= field;
                target = null;                
            }
        }

		/// <summary>
		/// Compares with a tolerance instead of exact equality, so tiny floating-point noise does
		/// not count as a change.
		/// </summary>
		public static void Update(double? src, double? val, ref double? target)
		{
			if (val != null)
			{
				// Example: src 1.0 and val 1.0000005 differ by 5e-7, under eps, so target keeps
				// its old value; val 1.00001 would be written.
				if (src == null || IsDifferent(src.Value, val.Value))
				{
					target = val;
				}
			}
		}

		public static void Update<T>(T? src, T? val, ref T? target) where T : struct
		{
			if (val != null)
			{
                // Other structs, such as int and DateTime, compare by exact Equals.
                if (src == null || !src.Value.Equals(val.Value))
				{
					target = val;
				}
			}
		}

		/// <summary>
		/// Differences equal to or below this count as no change in IsDifferent.
		/// </summary>
		public const double eps = 0.000001;
        
        public static bool IsDifferent(double v1, double v2)
        {
            return Math.Abs(v1 - v2) > eps;
        }

		/// <summary>
		/// True only when both last trade time and last price are present.
		/// </summary>
		public bool HasTickFields { get { return LastDateTime != null && LastPrice != null; } }

		public bool HasDayFields
		{
			// True when any one of the five session-level fields is present.
			get { return HighPrice != null || LowPrice != null || OpenPrice != null || TotalVol != null || Settlement != null; }
		}

		public Quote Clone()
		{
            var clone = new Quote
                            {
                                ContractID = ContractID,
                                Pit = Pit
                            };
            // The clone acts as both base and target, and all its fields start null. So every
            // present field of this quote is copied, Cleared flags of empty bid/ask fields carry
            // over, and the settlement pair is copied. OldPrice, Hidden and FullQuote stay false.
            clone.UpdateDiff(this, clone);
			return clone;
		}
	}
    #endregion
}
