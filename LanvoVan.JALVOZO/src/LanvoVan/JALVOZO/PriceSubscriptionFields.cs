/*
 * Exposes the market data of one price subscription as typed Field objects, addressed by field ID,
 * depth level and depth type. The depth type comes from the subscription's price data setting and
 * the merge mode from its merging flag, and both are read again on every call. General lookups
 * below MAX_PRE_CREATED_DEPTH_LEVELS return Field objects built once per level and depth type and
 * kept in per-instance jagged arrays. Deeper levels and every typed GetXxxField getter build a new
 * object per call. Members that use the unmanaged contract pointer return -1 or an empty array
 * when that pointer is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanvoVan.JALVOZO
{
  /// <summary>
  /// Represents a bunch of fields and their values from a price subscription.
  /// </summary>
  public sealed partial class PriceSubscriptionFields 
    : DispatcherObject
  {
    /// <summary>Gets the price subscription.</summary>
    public PriceSubscription Subscription
    {
      // Every other member reaches the instrument, the settings and the contract through this
      // reference, so results follow the subscription's state at the moment of each call.
      get { return m_subscription; }
    }

    /// <summary>
    /// Gets the <see cref="Instrument"/> for which the price data subscription updates belong to.
    /// </summary>
    public Instrument Instrument
    {
      // Read through the subscription on each access rather than cached, so it reports whatever
      // instrument the subscription holds when called.
      get { return m_subscription.Instrument; }
    }

    /// <summary>
    /// Gets the instrument attributes for the <see cref="Instrument"/>. The instrument attributes
    /// are convenient to those applications that needs to connect child components to instruments 
    /// dynamically.
    /// </summary>
    public InstrumentDetails InstrumentDetails
    {
      // Two-step lookup from subscription to instrument to its details; unlike the contract-based
      // members below, no null check guards the instrument.
      get { return m_subscription.Instrument.InstrumentDetails; }
    }

    /// <summary>
    /// Gets the instrument's settlement price precision, or -1 if no contract is available.
    /// </summary>
    public unsafe int SettlementPricePrecision
    {
      get
      {
        // A null contract pointer short-circuits to -1 before any native call, so -1 means "no
        // contract" and never comes from the native side through this path.
        if (Contract == null)
          return -1;
        int precision = NativeMethods.GetSettlementPricePrecision(Contract);
        // Keeps this instance reachable until the native call has returned, so it cannot be
        // collected while the raw contract pointer read through it is still in use.
        GC.KeepAlive(this);
        return precision;
      }
    }

    /// <summary>
    /// Gets the instrument's settlement price decimals, or -1 if no contract is available.
    /// </summary>
    public unsafe int SettlementPriceDecimals
    {
      get
      {
        // Same null-contract guard as the precision properties: -1 is returned without touching
        // native code.
        if (Contract == null)
          return -1;
        int decimals = NativeMethods.GetSettlementPriceDecimals(Contract);
        // Holds this object alive past the native read of the decimals through the raw pointer.
        GC.KeepAlive(this);
        return decimals;
      }
    }

    /// <summary>
    /// Gets the instrument's close price precision, or -1 if no contract is available.
    /// </summary>
    public unsafe int ClosePricePrecision
    {
      get
      {
        // Close price values mirror the settlement pair above: -1 when no contract pointer is
        // present.
        if (Contract == null)
          return -1;
        int precision = NativeMethods.GetClosePricePrecision(Contract);
        // Prevents collection of this instance before the native precision call on the contract
        // pointer finishes.
        GC.KeepAlive(this);
        return precision;
      }
    }

    /// <summary>
    /// Gets the instrument's close price decimals, or -1 if no contract is available.
    /// </summary>
    public unsafe int ClosePriceDecimals
    {
      get
      {
        // Null contract gives -1 here too, so all four precision and decimals properties share one
        // sentinel.
        if (Contract == null)
          return -1;
        int decimals = NativeMethods.GetClosePriceDecimals(Contract);
        // Reachability guard for the native decimals call, as in the other three properties.
        GC.KeepAlive(this);
        return decimals;
      }
    }

    /// <summary>
    /// Internal lookup fixed at depth level 0: indexes the cached row for the given depth type by
    /// the numeric field ID. An ID that has no case in generated_GetField gets a null slot, so null
    /// is returned for it.
    /// </summary>
    internal Field GetField(FieldId fieldId, DepthType depthType)
    {
      return preCreateFields(0, depthType)[(int)fieldId];
    }

    internal Field GetField(FieldId fieldId, int depthLevel, DepthType depthType)
    {
      // Negative levels are rejected before any array access, because the cache below is indexed
      // by level.
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");
      // Levels 0 through MAX_PRE_CREATED_DEPTH_LEVELS - 1 (0 to 4 with the value 5) come from the
      // cache. Level 3 therefore returns the same object on every call, while level 7 goes to the
      // factory and gets a fresh object each time.
      if (depthLevel < MAX_PRE_CREATED_DEPTH_LEVELS)
      {
        return preCreateFields(depthLevel, depthType)[(int)fieldId];
      }
      else
      {
        // The factory result is not stored, so deep-level lookups allocate on each call and yield
        // null for an ID the switch does not cover.
        return generated_GetField(fieldId, depthLevel, depthType);
      }
    }

    /// <summary>
    /// Gets the value of the field identified by the given field ID and depth level.
    /// </summary>
    /// <param name="fieldId">An unique field ID for the field in interest.</param>
    /// <param name="depthLevel">
    /// The depth level for the field identified by <paramref name="fieldId"/>.
    /// </param>
    /// <returns>A field.</returns>
    /// <remarks>
    /// Although <paramref name="depthLevel"/> should be a non-negative integer, the API
    /// accepts any signed integer. Clients should extract the field by using <see cref="for"/>
    /// construct. Fields with their <see cref="Field.Exists"/> properties equal to false should
    /// be ignored since the API won't fill in the actual data for those fields.
    /// </remarks>
    /// <seealso cref="Field.Exists"/>
    public Field GetField(FieldId fieldId, int depthLevel)
    {
      // Uses the depth type in force on the subscription at call time. A negative depthLevel
      // surfaces as ArgumentOutOfRangeException from the internal overload, so it does not reach
      // the cache.
      return GetField(fieldId, depthLevel, getDepthTypeFromSubscription());
    }

    /// <summary>
    /// Gets the value of the field identified by the given field ID.
    /// </summary>
    /// <param name="fieldId">An unique field ID for the field in interest.</param>
    /// <returns>A field.</returns>
    public Field GetField(FieldId fieldId)
    {
      // Resolves through the level-0 cache row, so repeated calls with the same ID and depth type
      // return the same object.
      return GetField(fieldId, getDepthTypeFromSubscription());
    }

    /// <summary>
    /// Gets the value of the field identified by the given field ID and depth level.
    /// </summary>
    /// <param name="fieldId">An unique field ID for the field in interest.</param>
    /// <param name="depthLevel">
    /// The depth level for the field identified by <paramref name="fieldId"/>.
    /// </param>
    /// <returns>A field.</returns>
    public Field this[FieldId fieldId, int depthLevel]
    {
      // Takes the same path as GetField(fieldId, depthLevel), so the indexer and the method hand
      // back the identical cached object for levels below the pre-created limit.
      get { return GetField(fieldId, depthLevel, getDepthTypeFromSubscription()); }
    }

    /// <summary>
    /// Gets the value of the field identified by the given field ID.
    /// </summary>
    /// <param name="fieldId">An unique field ID for the field in interest.</param>
    /// <returns>A field.</returns>
    public Field this[FieldId fieldId]
    {
      // Equivalent to GetField(fieldId): depth level 0 from the cache for the current depth type.
      get { return GetField(fieldId, getDepthTypeFromSubscription()); }
    }

    /// <summary>
    /// Gets the maximum depth level for fields with depth level searching capabilities identified by
    /// <paramref name="fieldId"/>. The maximum depth level could be adjusted by client applications 
    /// by calling <see cref="PriceSubscription.SetDepthLevel(uint)"/> on the price subscription 
    /// where the fields come from.
    /// </summary>
    /// <param name="fieldId">An unique field ID for the field in interest.</param>
    /// <returns>The maximum depth level.</returns>
    /// <seealso cref="PriceSubscription.SetDepthLevel(uint)"/>
    public int GetMaxDepthLevel(FieldId fieldId)
    {
      // Supplies the subscription's current depth type to the overload keyed by field ID and depth
      // type.
      return GetMaxDepthLevel(fieldId, getDepthTypeFromSubscription());
    }

    /// <summary>
    /// Gets the maximum depth level among all fields with depth level searching capabilities. The 
    /// maximum depth level could be adjusted by client applications by calling 
    /// <see cref="PriceSubscription.SetDepthLevel(uint)"/> on the price subscription where the fields
    /// come from.
    /// </summary>
    /// <returns>The maximum depth level.</returns>
    /// <seealso cref="PriceSubscription.SetDepthLevel(uint)"/>
    public int GetMaxDepthLevel()
    {
      // Calls the overload keyed by merge mode and depth type instead of by a field ID; the merge
      // mode comes from the subscription's merging flag.
      return GetMaxDepthLevel(getMergeTypeFromSubscription(), getDepthTypeFromSubscription());
    }

    /// <summary>
    /// Gets the largest depth level among fields with depth level searching capabilities identified 
    /// by <paramref name="fieldId"/>. The largest depth level reported by a field is the innermost 
    /// depth level that the field has for each field update.
    /// 
    /// <para>
    /// For example, <see cref="FieldId.DirectAskPrice"/> field contains a new value at depth 
    /// level zero. But that same field contains a valid old value at depth level three.  In that
    /// case, <see cref="GetLargestCurrentDepthLevel(FieldId)"/> returns zero for 
    /// <see cref="FieldId.DirectAskPrice"/>. 
    /// </para>
    /// </summary>
    /// <param name="fieldId">An unique field ID for the field in interest.</param>
    /// <returns>The largest depth level.</returns>
    public int GetLargestCurrentDepthLevel(FieldId fieldId)
    {
      // Forwards the field ID together with the depth type read from the subscription's price data
      // setting.
      return GetLargestCurrentDepthLevel(fieldId, getDepthTypeFromSubscription());
    }

    /// <summary>
    /// Gets the largest depth level among all fields with depth level searching capabilities. The
    /// largest depth level reported by a field is the innermost depth level that the field has for 
    /// each field update.
    /// 
    /// <para>
    /// For example, <see cref="FieldId.DirectAskPrice"/> field contains a new value at depth 
    /// level zero. But that same field contains a valid old value at depth level three.  In that
    /// case, <see cref="GetLargestCurrentDepthLevel()"/> returns zero for  
    /// <see cref="FieldId.DirectAskPrice"/>. 
    /// </para>
    /// </summary>
    /// <returns>The largest depth level.</returns>
    public int GetLargestCurrentDepthLevel()
    {
      // Like GetMaxDepthLevel(), this passes the merge mode and depth type, so it spans every
      // field of that merge mode.
      return GetLargestCurrentDepthLevel(getMergeTypeFromSubscription(), getDepthTypeFromSubscription());
    }

    /// <summary>
    /// Gets the array of field IDs for all fields, update or not, available in the instance
    /// of <see cref="PriceSubscriptionFields"/> instance.
    /// </summary>
    /// <returns>An array of field IDs.</returns>
    public FieldId[] GetFieldIds()
    {
      // Level 0 is the case that always concatenates both the merged and the raw ID lists,
      // whatever the merging flag.
      return GetFieldIds(0);
    }

    /// <summary>
    /// Gets the array of field IDs for all fields, update or not, available in the instance
    /// of <see cref="PriceSubscriptionFields"/> instance for the given <paramref name="depthLevel"/>
    /// </summary>
    /// <param name="depthLevel">
    /// The zero-based depth level for all the fields of interest in the underlying 
    /// <see cref="PriceSubscription.Instrument"/>.
    /// </param>
    /// <returns>
    /// An array of field IDs, or an empty array if <paramref name="depthLevel"/> is negative
    /// or no contract is available.
    /// </returns>
    /// <seealso cref="PriceSubscription.Instrument"/>
    public unsafe FieldId[] GetFieldIds(int depthLevel)
    {
      // A negative level or a null contract both fall to the empty-array return at the end instead
      // of throwing, unlike GetField.
      if (depthLevel >= 0 && Contract != null)
      {
        // The merging flag decides whether levels above 0 also report merged IDs.
        MergeType mergeType = m_subscription.Settings.Merging ? MergeType.Merged : MergeType.Raw;
        FieldId[] fieldIds;
        // Level 0 always gathers both ID sets; deeper levels gather both only when merging is on.
        // With merging off, level 2 takes the else branch and returns raw IDs only, while level 0
        // still combines both.
        if (depthLevel == 0 || mergeType == MergeType.Merged)
        {
          FieldId[] fieldIdMerged = GetFieldIds(depthLevel, MergeType.Merged, getDepthTypeFromSubscription());
          FieldId[] fieldIdRaw = GetFieldIds(depthLevel, MergeType.Raw, getDepthTypeFromSubscription());

          // Merged IDs go first, raw IDs after them: with 3 merged and 5 raw IDs the result holds
          // 8 entries, merged at indices 0 to 2 and raw at 3 to 7. No de-duplication is done, so
          // an ID present in both lists appears twice.
          fieldIds = new FieldId[fieldIdRaw.Length + fieldIdMerged.Length];
          fieldIdMerged.CopyTo(fieldIds, 0);
          fieldIdRaw.CopyTo(fieldIds, fieldIdMerged.Length);
        }
        else
        {
          fieldIds = GetFieldIds(depthLevel, MergeType.Raw, getDepthTypeFromSubscription());
        }
        // Keeps this instance reachable until both ID lists have been built and combined.
        GC.KeepAlive(this);
        return fieldIds;
      }
      // A zero-length array, never null, so callers can loop over the result without a null check.
      return new FieldId[0];
    }

    /// <summary>
    /// Gets the array of field IDs for only fields that have been updated.
    /// </summary>
    /// <returns>An array of field IDs.</returns>
    public FieldId[] GetChangedFieldIds()
    {
      // Level 0 again, which combines merged and raw changes regardless of the merging flag.
      return GetChangedFieldIds(0);
    }

    /// <summary>
    /// Gets the array of field IDs for fields at the given <paramref name="depthLevel"/>.
    /// </summary>
    /// <param name="depthLevel">
    /// The depth level for the fields in interest from 
    /// <see cref="Instrument"/>.
    /// </param>
    /// <returns>An array of field IDs.</returns>
    public unsafe FieldId[] GetChangedFieldIds(int depthLevel)
    {
      // Mirrors GetFieldIds(int) step for step but asks the changed-ID overloads; negative levels
      // and a null contract give an empty array.
      if (depthLevel >= 0 && Contract != null)
      {
        MergeType mergeType = m_subscription.Settings.Merging ? MergeType.Merged : MergeType.Raw;
        FieldId[] fieldIds;
        // Same branch rule as GetFieldIds: level 0, or merging on, collects both merged and raw
        // changes.
        if (depthLevel == 0 || mergeType == MergeType.Merged)
        {
          FieldId[] fieldIdMerged = GetChangedFieldIds(depthLevel, MergeType.Merged, getDepthTypeFromSubscription());
          FieldId[] fieldIdRaw = GetChangedFieldIds(depthLevel, MergeType.Raw, getDepthTypeFromSubscription());

          // Merged changes first, raw changes after, with no removal of IDs reported by both.
          fieldIds = new FieldId[fieldIdRaw.Length + fieldIdMerged.Length];
          fieldIdMerged.CopyTo(fieldIds, 0);
          fieldIdRaw.CopyTo(fieldIds, fieldIdMerged.Length);
        }
        else
        {
          // With merging off above level 0, only raw changes are reported.
          fieldIds = GetChangedFieldIds(depthLevel, MergeType.Raw, getDepthTypeFromSubscription());
        }
        // Reachability guard, as in GetFieldIds, kept until the result is ready.
        GC.KeepAlive(this);
        return fieldIds;
      }
      // Empty result for a negative level or a missing contract.
      return new FieldId[0];
    }

    /// <summary>
    /// Gets the XT API unmanaged contract instance.
    /// </summary>
    internal unsafe NativeContracts.Contract* Contract
    {
      // Raw unmanaged pointer held by the subscription; it may be null, which the precision,
      // decimals and field-ID members test before use.
      get { return m_subscription.Contract; }
    }

    private DepthType getDepthTypeFromSubscription()
    {
      // Only PriceSubscriptionType.DetailedDepth maps to Detailed; every other price data setting
      // maps to Market.
      return m_subscription.Settings.PriceData == PriceSubscriptionType.DetailedDepth ? DepthType.Detailed : DepthType.Market;
    }

    private MergeType getMergeTypeFromSubscription()
    {
      // True merging flag gives Merged, false gives Raw; the same expression also appears inline
      // in GetFieldIds and GetChangedFieldIds.
      MergeType mergeType = m_subscription.Settings.Merging ? MergeType.Merged : MergeType.Raw;
      return mergeType;
    }

    /// <summary>
    /// Maps each field ID to the Field subclass for its value kind: prices to PriceField,
    /// quantities to QuantityField, counts, counterparties and IDs to UInt64Field, status and state
    /// fields to EnumField, and two single cases noted below. Each call allocates a new object
    /// bound to this instance, the ID, the level and the depth type.
    /// </summary>
    private Field generated_GetField(FieldId fieldId, int depthLevel, DepthType depthType)
    {
      // Remains null for any ID without a case, and that null is what the caller receives.
      Field field = null;
      
      switch (fieldId)
      {
        case FieldId.DirectBidPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.DirectBidQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.DirectBidCount:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.DirectBidCounterparty:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.DirectAskPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.DirectAskQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.DirectAskCount:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.DirectAskCounterparty:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.LastTradedPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.TotalTradedQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.LastTradedQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.HighPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.LowPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.OpenPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.ClosePrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.SettlementPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.ImpliedBidPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.ImpliedBidQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.ImpliedAskPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.ImpliedAskQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.SeriesStatus:
          // Status and state fields use the generic EnumField, with the enum type given as the
          // type argument.
          field = new EnumField<TradingStatus>(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.UpperLimitPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.LowerLimitPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.MarketSide:
          field = new EnumField<WorkupState>(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.ImbalanceQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.OtcTradePrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.OtcTradeQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.BestBidId:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.BestAskId:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.WorkupPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.WorkupState:
          field = new EnumField<WorkupState>(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.CurrentSessionId:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.SessionRollover:
          // The only BooleanField case in the switch.
          field = new BooleanField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.IndicativeClosePrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.IndicativeOpenPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.IndicativeOpenQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.IndicativeBidPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.IndicativeBidQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.IndicativeAskPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.IndicativeAskQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.IndicativeSettlPrc:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.BidMarketQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.AskMarketQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.CalculatedImpliedBidPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.CalculatedImpliedBidQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.CalculatedImpliedAskPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.CalculatedImpliedAskQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.BestBidPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.BestBidQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.MergedBidCount:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.MergedBidCounterparty:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.BestAskPrice:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.BestAskQuantity:
          field = new QuantityField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.MergedAskCount:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.MergedAskCounterparty:
          field = new UInt64Field(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.NetChange:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.NetChangePercent:
          // The only DoubleField case in the switch.
          field = new DoubleField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.SettlementPriceUnits:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.ReserveDays:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.TradePresentValue:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.SettlePresentValue:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.ForwardRate:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
        case FieldId.ForwardPresentValue:
          field = new PriceField(this, fieldId, depthLevel, depthType);
          break;
      }
      return field;
    }

    /// <summary>
    /// Number of depth levels whose Field objects are cached per depth type; levels at or above it
    /// are built on demand by the factory.
    /// </summary>
    private static int MAX_PRE_CREATED_DEPTH_LEVELS = 5;

    private Field[] preCreateFields(int depthLevel, DepthType depthType)
    {
      // Market and detailed depth keep separate caches, so one field ID and level can map to two
      // different objects depending on the subscription's current depth type. The chosen outer
      // array must hold at least depthLevel + 1 rows; GetField keeps depthLevel below
      // MAX_PRE_CREATED_DEPTH_LEVELS before calling.
      Field[][] fieldArray = depthType == DepthType.Market ? m_cachedMarketDepthFields : m_cachedDetailedDepthFields;
      Field[] fields = fieldArray[depthLevel];
      // Lazy fill: the first request for a level and depth type builds the whole row, and later
      // requests reuse it.
      if (fields == null)
      {
        // Sized as the largest enum value plus one so any field ID can index it directly; with a
        // largest value of 60 the row has 61 slots, and numbers the enum skips stay null.
        fields = new Field[s_maxFieldIdValue + 1];
        fieldArray[depthLevel] = fields;

        // Every defined field ID is created, including ones never asked for, so the first lookup
        // at a level pays for the whole row.
        for (int i = 0; i <  s_allFieldIds.Length; ++i)
        {
          FieldId fid = s_allFieldIds[i];

          // Slots for IDs without a factory case receive null here.
          fields[(int)fid] = generated_GetField(fid, depthLevel, depthType);
        }
      }
      return fields;
    }

    /// <summary>
    /// Runs once before the type is first used and fills the two statics that preCreateFields
    /// relies on for sizing and iteration.
    /// </summary>
    static PriceSubscriptionFields()
    {
      // Enum.GetValues returns every defined FieldId value, which drives both the ID list and the
      // maximum.
      Array fieldIds = Enum.GetValues(typeof(FieldId));

      s_allFieldIds = new FieldId[fieldIds.Length];

      // determine max field id value so that we
      // do not have to generate fields dynamically

      int index = 0;
      foreach (FieldId fieldId in fieldIds)
      {
        // s_maxFieldIdValue starts at the default 0 of a static int, so the computed maximum is
        // never below 0.
        s_maxFieldIdValue = Math.Max((int)fieldId, s_maxFieldIdValue);
        s_allFieldIds[index++] = fieldId;
      }
    }

    /// <summary>
    /// Source of the instrument, settings and contract pointer for every member.
    /// </summary>
    private PriceSubscription m_subscription;
    /// <summary>
    /// Rows indexed by depth level, each row indexed by numeric field ID; rows are filled lazily by
    /// preCreateFields for market depth.
    /// </summary>
    private Field[][] m_cachedMarketDepthFields;
    /// <summary>
    /// Same layout as the market cache, used when the subscription asks for detailed depth.
    /// </summary>
    private Field[][] m_cachedDetailedDepthFields;

    /// <summary>
    /// Largest numeric FieldId value; each cached row has this many slots plus one.
    /// </summary>
    private static int s_maxFieldIdValue;
    /// <summary>
    /// Every defined FieldId, in Enum.GetValues order; iterated when a cache row is filled.
    /// </summary>
    private static FieldId[] s_allFieldIds;

    #region DirectBidPrice getter

    /// <summary>
    /// Typed shortcuts come in two shapes: per-level fields take a depth level and reject
    /// negatives, single-value fields take none and use level 0. Unlike GetField, each call builds
    /// a new field object instead of returning the cached one.
    /// </summary>
    public PriceField GetDirectBidPriceField()
    {
      // The parameterless form is the level-0 case of the overload below.
      return GetDirectBidPriceField(0);
    }

    /// <summary>
    /// No upper bound is checked; any non-negative level is passed on to the new field.
    /// </summary>
    public PriceField GetDirectBidPriceField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      // The field is built with the depth type in force at this call, read just before
      // construction.
      return new PriceField(this, FieldId.DirectBidPrice, depthLevel, depthType);
    }
    #endregion
    #region DirectBidQuantity getter

    /// <summary>
    /// Returns QuantityField, the same type the factory switch picks for DirectBidQuantity, so
    /// casting a GetField result to this type agrees.
    /// </summary>
    public QuantityField GetDirectBidQuantityField()
    {
      return GetDirectBidQuantityField(0);
    }

    /// <summary>
    /// Negative levels throw ArgumentOutOfRangeException before the depth type is read.
    /// </summary>
    public QuantityField GetDirectBidQuantityField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.DirectBidQuantity, depthLevel, depthType);
    }
    #endregion
    #region DirectBidCount getter

    /// <summary>
    /// Count fields use UInt64Field, matching the factory switch.
    /// </summary>
    public UInt64Field GetDirectBidCountField()
    {
      return GetDirectBidCountField(0);
    }

    /// <summary>
    /// Same guard and construction as the other per-level getters, for DirectBidCount.
    /// </summary>
    public UInt64Field GetDirectBidCountField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.DirectBidCount, depthLevel, depthType);
    }
    #endregion
    #region DirectBidCounterparty getter

    /// <summary>
    /// Counterparty values are read as UInt64Field, as in the factory.
    /// </summary>
    public UInt64Field GetDirectBidCounterpartyField()
    {
      return GetDirectBidCounterpartyField(0);
    }

    /// <summary>
    /// Builds a new UInt64Field per call for the requested level.
    /// </summary>
    public UInt64Field GetDirectBidCounterpartyField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.DirectBidCounterparty, depthLevel, depthType);
    }
    #endregion
    #region DirectAskPrice getter

    /// <summary>
    /// Ask side counterpart of GetDirectBidPriceField, defaulting to level 0.
    /// </summary>
    public PriceField GetDirectAskPriceField()
    {
      return GetDirectAskPriceField(0);
    }

    /// <summary>
    /// Any non-negative level is accepted; levels beyond the cache limit are fine here because no
    /// cache is used.
    /// </summary>
    public PriceField GetDirectAskPriceField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.DirectAskPrice, depthLevel, depthType);
    }
    #endregion
    #region DirectAskQuantity getter

    /// <summary>
    /// Defaults to depth level 0 through the overload below.
    /// </summary>
    public QuantityField GetDirectAskQuantityField()
    {
      return GetDirectAskQuantityField(0);
    }

    /// <summary>
    /// New QuantityField per call, with the level checked for negatives first.
    /// </summary>
    public QuantityField GetDirectAskQuantityField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.DirectAskQuantity, depthLevel, depthType);
    }
    #endregion
    #region DirectAskCount getter

    /// <summary>
    /// UInt64Field, as the factory switch builds for DirectAskCount.
    /// </summary>
    public UInt64Field GetDirectAskCountField()
    {
      return GetDirectAskCountField(0);
    }

    /// <summary>
    /// Negative level check precedes construction.
    /// </summary>
    public UInt64Field GetDirectAskCountField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.DirectAskCount, depthLevel, depthType);
    }
    #endregion
    #region DirectAskCounterparty getter

    /// <summary>
    /// Level-0 shortcut for the ask counterparty field.
    /// </summary>
    public UInt64Field GetDirectAskCounterpartyField()
    {
      return GetDirectAskCounterpartyField(0);
    }

    /// <summary>
    /// Returns a fresh UInt64Field bound to the given level and current depth type.
    /// </summary>
    public UInt64Field GetDirectAskCounterpartyField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.DirectAskCounterparty, depthLevel, depthType);
    }
    #endregion
    #region LastTradedPrice getter

    /// <summary>
    /// No depth parameter: single-value fields like this one are pinned to level 0.
    /// </summary>
    public PriceField GetLastTradedPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.LastTradedPrice, 0, depthType);
    }
    #endregion
    #region TotalTradedQuantity getter

    /// <summary>
    /// Level 0 only; a new QuantityField on each call.
    /// </summary>
    public QuantityField GetTotalTradedQuantityField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.TotalTradedQuantity, 0, depthType);
    }
    #endregion
    #region LastTradedQuantity getter

    /// <summary>
    /// Level-0 QuantityField, matching the factory type.
    /// </summary>
    public QuantityField GetLastTradedQuantityField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.LastTradedQuantity, 0, depthType);
    }
    #endregion
    #region HighPrice getter

    /// <summary>
    /// Level-0 PriceField; no validation is needed because no level is taken.
    /// </summary>
    public PriceField GetHighPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.HighPrice, 0, depthType);
    }
    #endregion
    #region LowPrice getter

    /// <summary>
    /// Same level-0 pattern as GetHighPriceField.
    /// </summary>
    public PriceField GetLowPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.LowPrice, 0, depthType);
    }
    #endregion
    #region OpenPrice getter

    /// <summary>
    /// Level-0 PriceField for the open price.
    /// </summary>
    public PriceField GetOpenPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.OpenPrice, 0, depthType);
    }
    #endregion
    #region ClosePrice getter

    /// <summary>
    /// Level-0 PriceField; the matching precision and decimals are exposed by ClosePricePrecision
    /// and ClosePriceDecimals.
    /// </summary>
    public PriceField GetClosePriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.ClosePrice, 0, depthType);
    }
    #endregion
    #region SettlementPrice getter

    /// <summary>
    /// Level-0 PriceField; see SettlementPricePrecision and SettlementPriceDecimals for its
    /// formatting values.
    /// </summary>
    public PriceField GetSettlementPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.SettlementPrice, 0, depthType);
    }
    #endregion
    #region ImpliedBidPrice getter

    /// <summary>
    /// Implied prices are per-level, so this shortcut forwards level 0 to the overload.
    /// </summary>
    public PriceField GetImpliedBidPriceField()
    {
      return GetImpliedBidPriceField(0);
    }

    /// <summary>
    /// Rejects negative levels before building the field.
    /// </summary>
    public PriceField GetImpliedBidPriceField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.ImpliedBidPrice, depthLevel, depthType);
    }
    #endregion
    #region ImpliedBidQuantity getter

    /// <summary>
    /// Level-0 shortcut for the implied bid quantity.
    /// </summary>
    public QuantityField GetImpliedBidQuantityField()
    {
      return GetImpliedBidQuantityField(0);
    }

    /// <summary>
    /// New QuantityField for the requested level.
    /// </summary>
    public QuantityField GetImpliedBidQuantityField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.ImpliedBidQuantity, depthLevel, depthType);
    }
    #endregion
    #region ImpliedAskPrice getter

    /// <summary>
    /// Implied ask price at level 0.
    /// </summary>
    public PriceField GetImpliedAskPriceField()
    {
      return GetImpliedAskPriceField(0);
    }

    /// <summary>
    /// Same guard and construction as the implied bid price getter.
    /// </summary>
    public PriceField GetImpliedAskPriceField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.ImpliedAskPrice, depthLevel, depthType);
    }
    #endregion
    #region ImpliedAskQuantity getter

    /// <summary>
    /// Level-0 shortcut for the implied ask quantity.
    /// </summary>
    public QuantityField GetImpliedAskQuantityField()
    {
      return GetImpliedAskQuantityField(0);
    }

    /// <summary>
    /// Any non-negative level accepted; no cache is consulted.
    /// </summary>
    public QuantityField GetImpliedAskQuantityField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.ImpliedAskQuantity, depthLevel, depthType);
    }
    #endregion
    #region SeriesStatus getter

    /// <summary>
    /// EnumField&lt;TradingStatus&gt;, the same closed generic type the factory uses for
    /// SeriesStatus.
    /// </summary>
    public EnumField<TradingStatus> GetSeriesStatusField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new EnumField<TradingStatus>(this, FieldId.SeriesStatus, 0, depthType);
    }
    #endregion
    #region UpperLimitPrice getter

    /// <summary>
    /// Level-0 PriceField for the upper limit.
    /// </summary>
    public PriceField GetUpperLimitPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.UpperLimitPrice, 0, depthType);
    }
    #endregion
    #region LowerLimitPrice getter

    /// <summary>
    /// Level-0 PriceField for the lower limit.
    /// </summary>
    public PriceField GetLowerLimitPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.LowerLimitPrice, 0, depthType);
    }
    #endregion
    #region MarketSide getter

    /// <summary>
    /// EnumField&lt;WorkupState&gt;, matching the type the factory switch builds for MarketSide.
    /// </summary>
    public EnumField<WorkupState> GetMarketSideField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new EnumField<WorkupState>(this, FieldId.MarketSide, 0, depthType);
    }
    #endregion
    #region ImbalanceQuantity getter

    /// <summary>
    /// Level-0 QuantityField, as in the factory.
    /// </summary>
    public QuantityField GetImbalanceQuantityField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.ImbalanceQuantity, 0, depthType);
    }
    #endregion
    #region OtcTradePrice getter

    /// <summary>
    /// Level-0 PriceField for OTC trades.
    /// </summary>
    public PriceField GetOtcTradePriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.OtcTradePrice, 0, depthType);
    }
    #endregion
    #region OtcTradeQuantity getter

    /// <summary>
    /// Level-0 QuantityField for OTC trades.
    /// </summary>
    public QuantityField GetOtcTradeQuantityField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.OtcTradeQuantity, 0, depthType);
    }
    #endregion
    #region BestBidId getter

    /// <summary>
    /// ID values are read as UInt64Field at level 0.
    /// </summary>
    public UInt64Field GetBestBidIdField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.BestBidId, 0, depthType);
    }
    #endregion
    #region BestAskId getter

    /// <summary>
    /// Ask side counterpart of GetBestBidIdField.
    /// </summary>
    public UInt64Field GetBestAskIdField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.BestAskId, 0, depthType);
    }
    #endregion
    #region WorkupPrice getter

    /// <summary>
    /// Level-0 PriceField for the workup price.
    /// </summary>
    public PriceField GetWorkupPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.WorkupPrice, 0, depthType);
    }
    #endregion
    #region WorkupState getter

    /// <summary>
    /// EnumField&lt;WorkupState&gt;, the same type as in the factory.
    /// </summary>
    public EnumField<WorkupState> GetWorkupStateField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new EnumField<WorkupState>(this, FieldId.WorkupState, 0, depthType);
    }
    #endregion
    #region CurrentSessionId getter

    /// <summary>
    /// Session ID read as UInt64Field at level 0.
    /// </summary>
    public UInt64Field GetCurrentSessionIdField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.CurrentSessionId, 0, depthType);
    }
    #endregion
    #region SessionRollover getter

    /// <summary>
    /// The one typed getter returning BooleanField.
    /// </summary>
    public BooleanField GetSessionRolloverField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new BooleanField(this, FieldId.SessionRollover, 0, depthType);
    }
    #endregion
    #region IndicativeClosePrice getter

    /// <summary>
    /// Indicative values are single-level fields built at level 0.
    /// </summary>
    public PriceField GetIndicativeClosePriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.IndicativeClosePrice, 0, depthType);
    }
    #endregion
    #region IndicativeOpenPrice getter

    /// <summary>
    /// Level-0 PriceField for the indicative open price.
    /// </summary>
    public PriceField GetIndicativeOpenPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.IndicativeOpenPrice, 0, depthType);
    }
    #endregion
    #region IndicativeOpenQuantity getter

    /// <summary>
    /// Level-0 QuantityField paired with the indicative open price.
    /// </summary>
    public QuantityField GetIndicativeOpenQuantityField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.IndicativeOpenQuantity, 0, depthType);
    }
    #endregion
    #region IndicativeBidPrice getter

    /// <summary>
    /// Indicative bid price at level 0 only, unlike the per-level direct and implied bids.
    /// </summary>
    public PriceField GetIndicativeBidPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.IndicativeBidPrice, 0, depthType);
    }
    #endregion
    #region IndicativeBidQuantity getter

    /// <summary>
    /// Level-0 QuantityField for the indicative bid side.
    /// </summary>
    public QuantityField GetIndicativeBidQuantityField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.IndicativeBidQuantity, 0, depthType);
    }
    #endregion
    #region IndicativeAskPrice getter

    /// <summary>
    /// Indicative ask price at level 0.
    /// </summary>
    public PriceField GetIndicativeAskPriceField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.IndicativeAskPrice, 0, depthType);
    }
    #endregion
    #region IndicativeAskQuantity getter

    /// <summary>
    /// Level-0 QuantityField for the indicative ask side.
    /// </summary>
    public QuantityField GetIndicativeAskQuantityField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.IndicativeAskQuantity, 0, depthType);
    }
    #endregion
    #region IndicativeSettlPrc getter

    /// <summary>
    /// Level-0 PriceField for IndicativeSettlPrc.
    /// </summary>
    public PriceField GetIndicativeSettlPrcField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.IndicativeSettlPrc, 0, depthType);
    }
    #endregion
    #region BidMarketQuantity getter

    /// <summary>
    /// Level-0 QuantityField for BidMarketQuantity.
    /// </summary>
    public QuantityField GetBidMarketQuantityField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.BidMarketQuantity, 0, depthType);
    }
    #endregion
    #region AskMarketQuantity getter

    /// <summary>
    /// Ask side counterpart of GetBidMarketQuantityField.
    /// </summary>
    public QuantityField GetAskMarketQuantityField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.AskMarketQuantity, 0, depthType);
    }
    #endregion
    #region CalculatedImpliedBidPrice getter

    /// <summary>
    /// Calculated implied values are per-level; this forwards level 0.
    /// </summary>
    public PriceField GetCalculatedImpliedBidPriceField()
    {
      return GetCalculatedImpliedBidPriceField(0);
    }

    /// <summary>
    /// Negative levels throw; otherwise a new PriceField is built.
    /// </summary>
    public PriceField GetCalculatedImpliedBidPriceField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.CalculatedImpliedBidPrice, depthLevel, depthType);
    }
    #endregion
    #region CalculatedImpliedBidQuantity getter

    /// <summary>
    /// Level-0 shortcut for the calculated implied bid quantity.
    /// </summary>
    public QuantityField GetCalculatedImpliedBidQuantityField()
    {
      return GetCalculatedImpliedBidQuantityField(0);
    }

    /// <summary>
    /// Same guard and construction pattern as the other per-level getters.
    /// </summary>
    public QuantityField GetCalculatedImpliedBidQuantityField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.CalculatedImpliedBidQuantity, depthLevel, depthType);
    }
    #endregion
    #region CalculatedImpliedAskPrice getter

    /// <summary>
    /// Calculated implied ask price at level 0.
    /// </summary>
    public PriceField GetCalculatedImpliedAskPriceField()
    {
      return GetCalculatedImpliedAskPriceField(0);
    }

    /// <summary>
    /// Rejects negative levels, then builds the field for the current depth type.
    /// </summary>
    public PriceField GetCalculatedImpliedAskPriceField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.CalculatedImpliedAskPrice, depthLevel, depthType);
    }
    #endregion
    #region CalculatedImpliedAskQuantity getter

    /// <summary>
    /// Level-0 shortcut for the calculated implied ask quantity.
    /// </summary>
    public QuantityField GetCalculatedImpliedAskQuantityField()
    {
      return GetCalculatedImpliedAskQuantityField(0);
    }

    /// <summary>
    /// New QuantityField per call for the requested level.
    /// </summary>
    public QuantityField GetCalculatedImpliedAskQuantityField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.CalculatedImpliedAskQuantity, depthLevel, depthType);
    }
    #endregion
    #region BestBidPrice getter

    /// <summary>
    /// Best bid price defaults to level 0 through the overload.
    /// </summary>
    public PriceField GetBestBidPriceField()
    {
      return GetBestBidPriceField(0);
    }

    /// <summary>
    /// Per-level PriceField; no upper level limit is checked.
    /// </summary>
    public PriceField GetBestBidPriceField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.BestBidPrice, depthLevel, depthType);
    }
    #endregion
    #region BestBidQuantity getter

    /// <summary>
    /// Level-0 shortcut for the best bid quantity.
    /// </summary>
    public QuantityField GetBestBidQuantityField()
    {
      return GetBestBidQuantityField(0);
    }

    /// <summary>
    /// Same negative-level guard as the other per-level getters.
    /// </summary>
    public QuantityField GetBestBidQuantityField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.BestBidQuantity, depthLevel, depthType);
    }
    #endregion
    #region MergedBidCount getter

    /// <summary>
    /// Merged counts use UInt64Field, like the direct counts.
    /// </summary>
    public UInt64Field GetMergedBidCountField()
    {
      return GetMergedBidCountField(0);
    }

    /// <summary>
    /// Builds a fresh UInt64Field per call for the level.
    /// </summary>
    public UInt64Field GetMergedBidCountField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.MergedBidCount, depthLevel, depthType);
    }
    #endregion
    #region MergedBidCounterparty getter

    /// <summary>
    /// Level-0 shortcut for the merged bid counterparty.
    /// </summary>
    public UInt64Field GetMergedBidCounterpartyField()
    {
      return GetMergedBidCounterpartyField(0);
    }

    /// <summary>
    /// Rejects negative levels before reading the depth type.
    /// </summary>
    public UInt64Field GetMergedBidCounterpartyField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.MergedBidCounterparty, depthLevel, depthType);
    }
    #endregion
    #region BestAskPrice getter

    /// <summary>
    /// Ask side counterpart of GetBestBidPriceField.
    /// </summary>
    public PriceField GetBestAskPriceField()
    {
      return GetBestAskPriceField(0);
    }

    /// <summary>
    /// Per-level PriceField for the best ask.
    /// </summary>
    public PriceField GetBestAskPriceField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.BestAskPrice, depthLevel, depthType);
    }
    #endregion
    #region BestAskQuantity getter

    /// <summary>
    /// Level-0 shortcut for the best ask quantity.
    /// </summary>
    public QuantityField GetBestAskQuantityField()
    {
      return GetBestAskQuantityField(0);
    }

    /// <summary>
    /// New QuantityField per call, checked for negative levels.
    /// </summary>
    public QuantityField GetBestAskQuantityField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new QuantityField(this, FieldId.BestAskQuantity, depthLevel, depthType);
    }
    #endregion
    #region MergedAskCount getter

    /// <summary>
    /// Merged ask count as UInt64Field, defaulting to level 0.
    /// </summary>
    public UInt64Field GetMergedAskCountField()
    {
      return GetMergedAskCountField(0);
    }

    /// <summary>
    /// Same guard and construction as GetMergedBidCountField.
    /// </summary>
    public UInt64Field GetMergedAskCountField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.MergedAskCount, depthLevel, depthType);
    }
    #endregion
    #region MergedAskCounterparty getter

    /// <summary>
    /// Level-0 shortcut for the merged ask counterparty.
    /// </summary>
    public UInt64Field GetMergedAskCounterpartyField()
    {
      return GetMergedAskCounterpartyField(0);
    }

    /// <summary>
    /// Any non-negative level is accepted and passed to the new field.
    /// </summary>
    public UInt64Field GetMergedAskCounterpartyField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new UInt64Field(this, FieldId.MergedAskCounterparty, depthLevel, depthType);
    }
    #endregion
    #region NetChange getter

    /// <summary>
    /// Level-0 PriceField for the net change.
    /// </summary>
    public PriceField GetNetChangeField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.NetChange, 0, depthType);
    }
    #endregion
    #region NetChangePercent getter

    /// <summary>
    /// The one typed getter returning DoubleField, matching the factory's single DoubleField case.
    /// </summary>
    public DoubleField GetNetChangePercentField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new DoubleField(this, FieldId.NetChangePercent, 0, depthType);
    }
    #endregion
    #region SettlementPriceUnits getter

    /// <summary>
    /// Level-0 PriceField, as the factory builds for SettlementPriceUnits.
    /// </summary>
    public PriceField GetSettlementPriceUnitsField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.SettlementPriceUnits, 0, depthType);
    }
    #endregion
    #region ReserveDays getter

    /// <summary>
    /// Level-0 PriceField, the same type the factory switch uses for ReserveDays.
    /// </summary>
    public PriceField GetReserveDaysField()
    {
      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.ReserveDays, 0, depthType);
    }
    #endregion
    #region TradePresentValue getter

    /// <summary>
    /// Present value fields are per-level; this forwards level 0.
    /// </summary>
    public PriceField GetTradePresentValueField()
    {
      return GetTradePresentValueField(0);
    }

    /// <summary>
    /// Rejects negative levels before building the PriceField.
    /// </summary>
    public PriceField GetTradePresentValueField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.TradePresentValue, depthLevel, depthType);
    }
    #endregion
    #region SettlePresentValue getter

    /// <summary>
    /// Level-0 shortcut for the settlement present value.
    /// </summary>
    public PriceField GetSettlePresentValueField()
    {
      return GetSettlePresentValueField(0);
    }

    /// <summary>
    /// Same guard and construction as GetTradePresentValueField.
    /// </summary>
    public PriceField GetSettlePresentValueField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.SettlePresentValue, depthLevel, depthType);
    }
    #endregion
    #region ForwardRate getter

    /// <summary>
    /// Forward rate at level 0 through the overload.
    /// </summary>
    public PriceField GetForwardRateField()
    {
      return GetForwardRateField(0);
    }

    /// <summary>
    /// Per-level PriceField with the usual negative-level check.
    /// </summary>
    public PriceField GetForwardRateField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.ForwardRate, depthLevel, depthType);
    }
    #endregion
    #region ForwardPresentValue getter

    /// <summary>
    /// Level-0 shortcut for the forward present value.
    /// </summary>
    public PriceField GetForwardPresentValueField()
    {
      return GetForwardPresentValueField(0);
    }

    /// <summary>
    /// Last of the typed getters: negative levels throw, otherwise a new PriceField is built for
    /// the level and the current depth type.
    /// </summary>
    public PriceField GetForwardPresentValueField(int depthLevel)
    {
      if (depthLevel < 0)
        throw new ArgumentOutOfRangeException("depthLevel", "Depth level cannot be negative");

      DepthType depthType = getDepthTypeFromSubscription();

      return new PriceField(this, FieldId.ForwardPresentValue, depthLevel, depthType);
    }
    #endregion
  } // PriceSubscriptionFields 
}
