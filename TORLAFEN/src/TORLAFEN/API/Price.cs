/*
 * Holds a market-data snapshot for one instrument, built from a data-layer Quote, from a single
 * timestamped rate, or by copying another Price. Fields is a bit set that records which values
 * have actually been received, and readers such as MidPrice check it rather than treating 0 as
 * missing. Update merges a quote into the snapshot: only values present in the quote overwrite
 * earlier ones, and bid and ask values can also be cleared back to 0. The delta shifts the last,
 * ask, bid, open, high and low prices, but not settlement or change, and Clone uses the copy
 * constructor to produce a shifted copy.
 */
using System;
using TORLAFEN.Data;

using Quote = TORLAFEN.Data.Quote;

namespace TORLAFEN.API
{
   public class Price : MarshalByRefObject
   {
      double _lastPrice;
      int _lastVol;
      int _cumLastVol;
      double _askPrice;
      int _askVol;
      double _bidPrice;
      int _bidVol;
      int _totalVol;
      DateTime _lastDateTime;
      double _openPrice;
      double _highPrice;
      double _lowPrice;
      double _change;
      double _changePercent;
      double _settlement;
      DateTime _settlementDateTime;
      int _openInterest;
      bool _hidden;

      /// <summary>
      /// Presence bits for the values below; a value whose bit is clear holds 0 or an earlier
      /// value, so consumers test this first.
      /// </summary>
      PriceFields _fields;
      
      internal Price(Quote price, float delta = 0f)
      {
         Update(price, delta);
      }

      internal Price(DateTime timestamp, double rate)
      {
         LastPrice = rate;
         LastDateTime = timestamp;
         // Only the last price and its time are marked present; every other value stays at its
         // default.
         Fields = PriceFields.LastPrice | PriceFields.LastDateTime;
      }

      internal Price(Price price, float delta = 0f)
      {
         // Fields is copied unchanged, so a shifted copy reports the same set of received values.
         Fields = price.Fields;
         // Prices equal to 0 stay 0 instead of being shifted, while volumes, change values and
         // settlement are copied without the delta.
         LastPrice = ApplyDelta(price.LastPrice, delta);
         LastVol = price.LastVol;
         CumLastVol = price.CumLastVol;
         AskPrice = ApplyDelta(price.AskPrice, delta);
         AskVol = price.AskVol;
         BidPrice = ApplyDelta(price.BidPrice, delta);
         BidVol = price.BidVol;
         TotalVol = price.TotalVol;
         LastDateTime = price.LastDateTime;
         OpenPrice = ApplyDelta(price.OpenPrice, delta);
         HighPrice = ApplyDelta(price.HighPrice, delta);
         LowPrice = ApplyDelta(price.LowPrice, delta);
         Change = price.Change;
         ChangePercent = price.ChangePercent;
         OpenInterest = price.OpenInterest;
         Settlement = price.Settlement;
         SettlementDateTime = price.SettlementDateTime;
         Hidden = price.Hidden;
      }
      
      public double LastPrice
      {
         get { return _lastPrice; }
         private set { _lastPrice = value; }
      }

      public int LastVol
      {
         get { return _lastVol; }
         private set { _lastVol = value; }
      }

      public int CumLastVol
      {
         get { return _cumLastVol; }
         private set { _cumLastVol = value; }
      }

      public double AskPrice
      {
         get { return _askPrice; }
         private set { _askPrice = value; }
      }

      public int AskVol
      {
         get { return _askVol; }
         private set { _askVol = value; }
      }

      public double BidPrice
      {
         get { return _bidPrice; }
         private set { _bidPrice = value; }
      }

      public int BidVol
      {
         get { return _bidVol; }
         private set { _bidVol = value; }
      }

      public int TotalVol
      {
         get { return _totalVol; }
         private set { _totalVol = value; }
      }

      public DateTime LastDateTime
      {
         get { return _lastDateTime; }
         private set { _lastDateTime = value; }
      }

      public double OpenPrice
      {
         get { return _openPrice; }
         private set { _openPrice = value; }
      }

      public double HighPrice
      {
         get { return _highPrice; }
         private set { _highPrice = value; }
      }

      public double LowPrice
      {
         get { return _lowPrice; }
         private set { _lowPrice = value; }
      }

      public double Change
      {
         get { return _change; }
         private set { _change = value; }
      }

      public double ChangePercent
      {
         get { return _changePercent; }
         private set { _changePercent = value; }
      }

      /// <summary>
      /// Returns 0 whatever the quote held; the other obsolete members below behave the same way.
      /// </summary>
      [Obsolete]
      public double PrevPrice
      {
         get { return 0; }
      }

      public double Settlement
      {
         get { return _settlement; }
         private set { _settlement = value; }
      }

      public DateTime SettlementDateTime
      {
         get { return _settlementDateTime; }
         private set { _settlementDateTime = value; }
      }

      public int OpenInterest
      {
         get { return _openInterest; }
         private set { _openInterest = value; }
      }

      public bool Hidden
      {
         get { return _hidden; }
         private set { _hidden = value; }
      }

      [Obsolete]
      public double ImpliedVolatility
      {
         get { return 0; }
      }

      [Obsolete]
      public double Vega
      {
         get { return 0; }
      }

      [Obsolete]
      public double Theta
      {
         get { return 0; }
      }

      [Obsolete]
      public double Gamma
      {
         get { return 0; }
      }

      [Obsolete]
      public double Delta
      {
         get { return 0; }
      }

      public PriceFields Fields
      {
         get { return _fields; }
         private set { _fields = value; }
      }

      internal double MidPrice
      {
         get
         {
            // For example, ask 101.5 and bid 101.0 both present give 101.25. With only one side
            // present, that side is returned. With neither, LastPrice is returned even if its own
            // bit is clear.
            bool hasAskPrice = (Fields & PriceFields.AskPrice) != 0;
            bool hasBidPrice = (Fields & PriceFields.BidPrice) != 0;

            if (hasAskPrice && hasBidPrice)
            {
               return (AskPrice + BidPrice) / 2;
            }

            if (hasAskPrice)
            {
               return AskPrice;
            }

            if (hasBidPrice)
            {
               return BidPrice;
            }

            return LastPrice;
         }
      }

      internal Price Clone(float delta = 0f)
      {
         var p = new Price(this, delta);
         return p;
      }

      double ApplyDelta(double originalPrice, float delta)
      {
         // A price that Tools.EqualDouble matches to 0 is treated as unset and returned as is. For
         // example, ask 0 with delta 0.5 stays 0, while ask 100 becomes 100.5.
         if (Tools.EqualDouble(originalPrice, 0))
         {
            return originalPrice;
         }
         return originalPrice + delta;
      }


      internal void Update(Quote price, float delta = 0f)
      {
         // A member without a value means it was not sent, so the stored value and its bit are
         // kept from earlier updates.
         if (price.LastPrice.HasValue)
         {
            // Unlike the copy constructor, Update adds the delta even when the incoming price is
            // 0.
            LastPrice = price.LastPrice.Value + delta;
            Fields |= PriceFields.LastPrice;
         }
      
         if (price.LastVol.HasValue)
         {
            LastVol = price.LastVol.Value;
            Fields |= PriceFields.LastVol;
         }

         if (price.CumLastVol.HasValue)
         {
            CumLastVol = price.CumLastVol.Value;
            Fields |= PriceFields.CumLastVol;
         }

         if (price.AskPrice.HasValue)
         {
            AskPrice = price.AskPrice.Value + delta;
            Fields |= PriceFields.AskPrice;
         }
         else if ((price.Cleared & PriceFields.AskPrice) == PriceFields.AskPrice)
         {
            // When the quote lacks an ask price but sets the AskPrice bit in Cleared, the ask is
            // zeroed and its bit turned off. Only the bid and ask prices and volumes can be
            // cleared this way.
            AskPrice = 0;
            // XOR runs only after confirming the bit is set, because XOR on a clear bit would set
            // it.
            if ((Fields & PriceFields.AskPrice) == PriceFields.AskPrice)
            {
               Fields ^= PriceFields.AskPrice;
            }
         }

         if (price.AskVol.HasValue)
         {
            AskVol = price.AskVol.Value;
            Fields |= PriceFields.AskVol;
         }
         else if ((price.Cleared & PriceFields.AskVol) == PriceFields.AskVol)
         {
            AskVol = 0;
            if ((Fields & PriceFields.AskVol) == PriceFields.AskVol)
            {
               Fields ^= PriceFields.AskVol;
            }
         }

         if (price.BidPrice.HasValue)
         {
            BidPrice = price.BidPrice.Value + delta;
            Fields |= PriceFields.BidPrice;
         }
         else if ((price.Cleared & PriceFields.BidPrice) == PriceFields.BidPrice)
         {
            BidPrice = 0;
            if ((Fields & PriceFields.BidPrice) == PriceFields.BidPrice)
            {
               Fields ^= PriceFields.BidPrice;
            }
         }

         if (price.BidVol.HasValue)
         {
            BidVol = price.BidVol.Value;
            Fields |= PriceFields.BidVol;
         }
         else if ((price.Cleared & PriceFields.BidVol) == PriceFields.BidVol)
         {
            BidVol = 0;
            if ((Fields & PriceFields.BidVol) == PriceFields.BidVol)
            {
               Fields ^= PriceFields.BidVol;
            }
         }

         if (price.TotalVol.HasValue)
         {
            TotalVol = price.TotalVol.Value;
            Fields |= PriceFields.TotalVol;
         }

         if (price.LastDateTime.HasValue)
         {
            LastDateTime = price.LastDateTime.Value;
            Fields |= PriceFields.LastDateTime;
         }

         if (price.OpenPrice.HasValue)
         {
            OpenPrice = price.OpenPrice.Value + delta;
            Fields |= PriceFields.OpenPrice;
         }

         if (price.HighPrice.HasValue)
         {
            HighPrice = price.HighPrice.Value + delta;
            Fields |= PriceFields.HighPrice;
         }

         if (price.LowPrice.HasValue)
         {
            LowPrice = price.LowPrice.Value + delta;
            Fields |= PriceFields.LowPrice;
         }

         if (price.Change.HasValue)
         {
            Change = price.Change.Value;
            Fields |= PriceFields.Change;
         }

         if (price.ChangePercent.HasValue)
         {
            ChangePercent = price.ChangePercent.Value;
            Fields |= PriceFields.ChangePercent;
         }

         if (price.OpenInterest.HasValue)
         {
            OpenInterest = price.OpenInterest.Value;
            Fields |= PriceFields.OpenInterest;
         }

         if (price.Settlement.HasValue)
         {
            Settlement = price.Settlement.Value;
            // The settlement time has no bit of its own and falls back to DateTime.MinValue.
            // Settlement also takes no delta, unlike the other prices.
            SettlementDateTime = price.SettlementTimestamp.HasValue ? price.SettlementTimestamp.Value : DateTime.MinValue;
            Fields |= PriceFields.Settlement;
         }

         // OldPrice follows each quote: its bit is set or cleared every time, while most other
         // bits stay set once received.
         if (price.OldPrice)
         {
            Fields |= PriceFields.OldPrice;
         }
         else
         {
            Fields &= ~PriceFields.OldPrice;
         }

         // Hidden is overwritten on every update with no presence check.
         Hidden = price.Hidden;
      }
   }
}
