using System;
using System.Collections.Generic;
using LanvoVan.JALVOZOInterop;
using renmetec_ns;
using System.Diagnostics;
using norreza;

namespace LanvoVan.JALVOZO
{
   /// ///
   /// Provides details about an instrument that may be needed by a developer
   /// when placing orders.
   /// This information is provided by the exchange a feed is connected to
   /// and is based on the session by session configuration of the instrument
   /// (which is why a trader could see different details for the same instrument
   /// in different sessions).
   /// ///
   [DebuggerDisplay("{Key}")]
   public partial class InstrumentDetails : IEquatable<InstrumentDetails>
   {
      /// <summary>
      /// Value the native details report for a field the exchange did not supply. DeliveryUnit and
      /// LotSize map it to 1 instead of returning it.
      /// </summary>
      private const int NativeDefaultInt = -268435456;

      /// <summary>
      /// Points into native memory outside the GC. Every native-backed property dereferences it, so
      /// it must be non-null before any of them is read.
      /// </summary>
      private unsafe SeriesID* m_pSeriesID;
      private InstrumentKey m_InstrumentKey;
      private bool m_IsSyntheticPriceModelYield;
      private static IEqualityComparer<InstrumentDetails> s_TickingEqualityComparer = new TickingEqualityComparer();

      /// <summary>
      /// Key is built from the native series here, so pSeriesID must already be valid when this
      /// constructor runs.
      /// </summary>
      internal unsafe InstrumentDetails(SeriesID* pSeriesID)
      {
         m_pSeriesID = pSeriesID;
         SetInstrumentKey();
         m_IsSyntheticPriceModelYield = false;
      }

      /// <summary>
      /// A null pointer is stored, but Key keeps its previous value. Native-backed properties must
      /// not be read until a non-null series is set again.
      /// </summary>
      internal unsafe void SetNativeSeriesID(SeriesID* pSeriesID)
      {
         m_pSeriesID = pSeriesID;
         if (null != pSeriesID)
         {
            SetInstrumentKey();
         }
      }

      internal unsafe SeriesID* GetNativeSeriesID()
      {
         return m_pSeriesID;
      }

      internal bool IsAutospreader
      {
         get { return Key.IsAutospreader; }
      }

      public InstrumentKey Key
      {
         get { return m_InstrumentKey; }
      }

      /// ///
      /// Determines whether this instance and a specified object have the same value.
      /// ///
      public override bool Equals(Object other)
      {
         InstrumentDetails otherID = other as InstrumentDetails;
         if (otherID != null)
         {
            return Equals(otherID);
         }
         return false;
      }

      /// ///
      /// Determines whether this instance and another specified InstrumentDetails object have the same value.
      /// ///
      ///Returns System.Boolean. true if other has the same value as this instance
      ///  according to the ticking equality comparer; otherwise, false.
      public virtual bool Equals(InstrumentDetails other)
      {
         // Equals, GetHashCode and == all go through the same comparer, so instances used as
         // dictionary keys hash and compare consistently.
         return s_TickingEqualityComparer.Equals(this, other);
      }

      /// ///
      /// Returns the hash code computed by the ticking equality comparer.
      /// ///
      public override int GetHashCode()
      {
         return s_TickingEqualityComparer.GetHashCode(this);
      }

      /// ///
      /// Determines whether two specifed InstrumentDetail objects are equal.
      /// ///
      ///The left-hand parameter of the operation - left and right are interchangeable.
      ///The right-hand parameter of the operation - right and left are interchangeable.
      ///Returns System.Boolean.  true if lhs.Equals(rhs) is true; otherwise, false.
      public static bool operator ==(InstrumentDetails lhs, InstrumentDetails rhs)
      {
         //
         // Returns true if the values of two InstrumentDetails objects are equal.
         //
         if (ReferenceEquals(lhs, rhs))
            return true;

         // Both-null was already handled by ReferenceEquals, so only one side can be null here.
         if (null == lhs || null == rhs)
            return false;

         return lhs.Equals(rhs);
      }

      /// ///
      /// Determines whether two specifed InstrumentDetails objects are not equal.
      /// ///
      /// The left-hand parameter of the operation - left and right are interchangeable.
      /// The right-hand parameter of the operation - right and left are interchangeable.
      ///Returns System.Boolean.  true if lhs.Equals(rhs) is false; otherwise, true.
      public static bool operator !=(InstrumentDetails lhs, InstrumentDetails rhs)
      {
         //
         // Returns true if the values of 2 InstrumentDetails are not equal.
         //
         return !(lhs == rhs);
      }

      /// ///
      /// Provides the IEqualityComparer used to compare InstrumentDetails objects.
      /// ///
      public static IEqualityComparer<InstrumentDetails> TickingEqualityComparer
      {
         get { return s_TickingEqualityComparer; }
      }

      /// ///
      /// Indicates whether the native details mark this instrument as traded in flow.
      /// ///
      public unsafe bool IsTradedInFlow
      {
         get
         {
            bool result = m_pSeriesID->get_Details().get_IsTradedInFlow();
            // Keeps this object reachable until the native read returns, so native cleanup tied to
            // collection cannot run while the pointer is in use.
            GC.KeepAlive(this);
            return result;
         }
      }

      /// ///
      /// Provides the exchange multiplier on this instrument which indicates how much
      /// each tick is worth.
      /// If the instrument is not traded in flow or the exchange doesn't distribute
      /// the value, this methods returns 1.
      /// ///
      public unsafe int DeliveryUnit
      {
         get
         {
            int moneyPointUnit = 1;
            // The delivery unit is read only for flow-traded instruments. For example, a
            // flow-traded native 50 gives 50, an unset value gives 1, and a non-flow instrument
            // always gives 1.
            if (m_pSeriesID->get_Details().get_IsTradedInFlow())
            {
               moneyPointUnit = m_pSeriesID->get_Details().get_DeliveryUnit();
               moneyPointUnit = (moneyPointUnit != NativeDefaultInt) ? moneyPointUnit : 1;
            }
            GC.KeepAlive(this);
            return moneyPointUnit;
         }
      }

      /// ///
      /// Provides the all-or-none trade increment for this instrument, which
      /// dictates the "LotSize" multiplying factor for this instrument during
      /// order entry (OrderProfile.OrderQty = 2L * LotSize).
      /// A value of 1 specifies that the instrument can be used to trade simple lots.
      /// A value >= 2 specifies that the instrument can be used to trade only"all-or-none" lots.
      /// If the exchange doesn't distribute the lot size, this methods returns 1.
      /// ///
      public unsafe int LotSize
      {
         get
         {
            int iPointUnit = m_pSeriesID->get_Details().get_LotSize();
            // For example, a native 5 gives 5 and an unset value gives 1, so callers never see the
            // sentinel.
            int lotSize = (iPointUnit != NativeDefaultInt) ? iPointUnit : 1;
            GC.KeepAlive(this);
            return lotSize;
         }
      }

      /// ///
      /// Provides the monetary value on a tick increment on this instrument which indicates how much
      /// each tick is worth.
      /// ///
      public unsafe double TickValue
      {
         get
         {
            double result = m_pSeriesID->get_Details().get_TickValue();
            GC.KeepAlive(this);
            return result;
         }
      }

      /// ///
      /// The smallest tick (point) value for the instrument as named by the exchange.
      /// Valid values for a fractional price type are given only in a denominator form.
      /// <example>512 = 1/512
      /// 64 = 1/64
      /// 10 = 1/10
      /// 1 = 1</example>
      /// ///
      public unsafe int SmallestTickIncrement
      {
         get
         { 
            int tickIncrement = m_pSeriesID->get_Details().get_SmallestTickIncrement();
            GC.KeepAlive(this);
            return tickIncrement;
         }
      }

      /// ///
      /// Indicates whether or not the instrument has all of the possible prices it
      /// can be traded at listed (for example, all the increments are listed) and so
      /// false doesn't mean it can't be traded at those levels, just that they aren't
      /// all listed in this instrument's PriceList.
      /// ///
      public unsafe bool HasAllTicksTradable
      {
         get
         {
            bool result = m_pSeriesID->get_Details().get_AllTicksTradable();
            GC.KeepAlive(this);
            return result;
         }
      }
      /// <summary>
      /// Raw native value, returned without the sentinel mapping that LotSize applies.
      /// </summary>
      internal unsafe int ActualTickSize
      {
         get
         {
            int result = m_pSeriesID->get_Details().get_ActualTickSize();
            GC.KeepAlive(this);
            return result;
         }
      }
      /// <summary>
      /// Purely managed flag. It starts false in the constructor and is independent of the native
      /// series.
      /// </summary>
      internal bool IsSyntheticPriceModelYield
      {
         get
         {
            return m_IsSyntheticPriceModelYield;
         }
         set
         {
            m_IsSyntheticPriceModelYield = value;
         }
      }
   }
}
