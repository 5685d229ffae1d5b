/*
 * Converts enumeration values between native contract structures and the managed LanvoVan.JALVOZO
 * enums by treating the native storage as a single 32-bit integer. Each Read method dereferences
 * the pointer as an int and casts that number to the requested enum. Each Write method casts the
 * enum to int, stores it at the target, and returns that same pointer so the call can feed another
 * expression. The managed enums and the native nested *Enum types share one int slot per native
 * type, so either kind of writer pairs with either kind of reader, and members match purely by
 * number. The *Code readers instead reinterpret a norreza code pointer as an AgileNS buffer
 * pointer and hand it to a separate buffer reader. Callers must pass addresses with four readable
 * or writable bytes, and numbers outside an enum's named members pass through unchanged, as C#
 * enum casts allow.
 */
#pragma warning disable 1591

namespace NativeContracts
{
}

internal partial class Module1
{
  #region order modifiers
  /// <summary>
  /// Stores the native nested enum's number in the first four bytes at target, whatever the
  /// declared size of OrderModifiers, and returns target itself. Example: a member numbered 2
  /// leaves the int 2 at that address.
  /// </summary>
  internal static unsafe NativeContracts.OrderModifiers* WriteOrderModifiersEnum(
    NativeContracts.OrderModifiers* target,
    NativeContracts.OrderModifiers.OrderModifiersEnum value)
  {
    *(int*)target=(int)value;
    // Returning the input pointer unchanged is the pattern every Write method in this class
    // follows; no new memory is allocated or copied.
    return target;
  }

  /// <summary>
  /// Reads the slot that WriteOrderModifiersEnum fills. A write followed by this read gives back
  /// the same member, because both sides pass the number through with no conversion.
  /// </summary>
  internal static unsafe NativeContracts.OrderModifiers.OrderModifiersEnum ReadOrderModifiersEnum(
    NativeContracts.OrderModifiers* source)
  {
    // An int-to-enum cast accepts any number, so a slot holding a value with no named member comes
    // back as that bare number instead of raising an error.
    return (NativeContracts.OrderModifiers.OrderModifiersEnum)(*(int*)source);
  }
  #endregion

  #region order source
  /// <summary>
  /// Converts in the native-to-managed direction for order sources. Members line up only by number:
  /// a stored 3 becomes whichever OrderSource member is numbered 3, so the native storage and the
  /// managed enum must keep the same numbering.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.OrderSource ReadOrderSource(
    NativeContracts.OrderSource* source)
  {
    return (LanvoVan.JALVOZO.OrderSource)(*(int*)source);
  }

  /// <summary>
  /// Converts in the managed-to-native direction. A ReadOrderSource call on the same address
  /// afterwards returns the member written here.
  /// </summary>
  internal static unsafe NativeContracts.OrderSource* WriteOrderSource(
    NativeContracts.OrderSource* target,
    LanvoVan.JALVOZO.OrderSource value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Unlike ReadOrderSource, this takes the code type from norreza and reads it through
  /// ReadOrderSourceCodeBuffer instead of dereferencing it directly. The pointer is reinterpreted
  /// as an AgileNS.OrderSourceCodeBuffer, so the two native types must share a layout at that
  /// address. The buffer reader's result is then cast to OrderSource by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.OrderSource ReadOrderSourceCode(
    norreza.AEnum_OrderSourceCodes* source)
  {
    // The cast changes only the pointer's static type. The buffer reader receives exactly the
    // address the caller passed.
    return (LanvoVan.JALVOZO.OrderSource)ReadOrderSourceCodeBuffer((AgileNS.OrderSourceCodeBuffer*)source);
  }
  #endregion

  #region order status
  /// <summary>
  /// Reads a status kept directly as an int at source. Statuses held in a norreza code structure go
  /// through ReadOrderStatusCode instead, which hands the pointer to a buffer reader rather than
  /// dereferencing it here.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.OrderStatus ReadOrderStatus(
    NativeContracts.OrderStatus* source)
  {
    return (LanvoVan.JALVOZO.OrderStatus)(*(int*)source);
  }

  /// <summary>
  /// Writes the status number at target. A following ReadOrderStatus on the same address returns
  /// the same member.
  /// </summary>
  internal static unsafe NativeContracts.OrderStatus* WriteOrderStatus(
    NativeContracts.OrderStatus* target,
    LanvoVan.JALVOZO.OrderStatus value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Reinterprets the norreza status code pointer as AgileNS.OrderStatusCodeBuffer, lets
  /// ReadOrderStatusCodeBuffer produce a number, and casts that number to OrderStatus. The result
  /// uses the same managed type as ReadOrderStatus, so callers get one OrderStatus whichever source
  /// the value came from.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.OrderStatus ReadOrderStatusCode(
    norreza.AEnum_OrderStatusCodes* source)
  {
    // This cast relies on the norreza and AgileNS types sharing a layout at this address. If
    // either type changes shape, the buffer reader reads the wrong bytes.
    return (LanvoVan.JALVOZO.OrderStatus)ReadOrderStatusCodeBuffer((AgileNS.OrderStatusCodeBuffer*)source);
  }
  #endregion

  #region order status modifier
  /// <summary>
  /// Returns the managed modifier whose number equals the int at source. Both
  /// WriteOrderStatusModifier and WriteOrderStatusModifierEnum fill that same int.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.OrderStatusModifier ReadOrderStatusModifier(
    NativeContracts.OrderStatusModifier* source)
  {
    return (LanvoVan.JALVOZO.OrderStatusModifier)(*(int*)source);
  }

  /// <summary>
  /// Stores the managed modifier's number. ReadOrderStatusModifier on the same address returns the
  /// member written.
  /// </summary>
  internal static unsafe NativeContracts.OrderStatusModifier* WriteOrderStatusModifier(
    NativeContracts.OrderStatusModifier* target,
    LanvoVan.JALVOZO.OrderStatusModifier value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Works the same way as ReadOrderStatusCode, but for status modifiers. The norreza pointer is
  /// handed to ReadOrderStatusModifierCodeBuffer as a buffer pointer, and the result is cast to
  /// OrderStatusModifier.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.OrderStatusModifier ReadOrderStatusModifierCode(
    norreza.AEnum_OrderStatusModifiers* source)
  {
    return (LanvoVan.JALVOZO.OrderStatusModifier)ReadOrderStatusModifierCodeBuffer((AgileNS.OrderStatusModifierCodeBuffer*)source);
  }

  /// <summary>
  /// Writes the native nested enum into the same four bytes that WriteOrderStatusModifier uses.
  /// ReadOrderStatusModifier can read a value stored here back as the managed type, matched by
  /// number.
  /// </summary>
  internal static unsafe NativeContracts.OrderStatusModifier* WriteOrderStatusModifierEnum(
    NativeContracts.OrderStatusModifier* target,
    NativeContracts.OrderStatusModifier.OrderStatusModifierEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region order type
  /// <summary>
  /// The native slot is named ExchangeOrderType but reads into the managed OrderType.
  /// ReadOrderTypeCode produces the same managed type from a norreza code buffer rather than from a
  /// direct slot.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.OrderType ReadExchangeOrderType(
    NativeContracts.ExchangeOrderType* source)
  {
    return (LanvoVan.JALVOZO.OrderType)(*(int*)source);
  }

  /// <summary>
  /// Inverse of ReadExchangeOrderType: an OrderType member numbered 4 stores 4, and reading the
  /// address back gives that member again.
  /// </summary>
  internal static unsafe NativeContracts.ExchangeOrderType* WriteExchangeOrderType(
    NativeContracts.ExchangeOrderType* target,
    LanvoVan.JALVOZO.OrderType value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Reads an order type code through ReadOrderTypeCodeBuffer after casting the norreza pointer
  /// to AgileNS.OrderTypeCodeBuffer. The result is cast to the same OrderType that
  /// ReadExchangeOrderType returns.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.OrderType ReadOrderTypeCode(
    norreza.AEnum_OrderTypeCodes* source)
  {
    return (LanvoVan.JALVOZO.OrderType)ReadOrderTypeCodeBuffer((AgileNS.OrderTypeCodeBuffer*)source);
  }
  #endregion

  #region trade state
  /// <summary>
  /// Trade state has four converters: a managed read and write plus a nested-enum write and read.
  /// All four act on one int slot, so any of the writers can be paired with any of the readers.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.TradeState ReadTradeState(
    NativeContracts.TradeState* source)
  {
    return (LanvoVan.JALVOZO.TradeState)(*(int*)source);
  }

  /// <summary>
  /// Stores the managed trade state's number. ReadTradeStateEnum would then see the native member
  /// with that same number.
  /// </summary>
  internal static unsafe NativeContracts.TradeState* WriteTradeState(
    NativeContracts.TradeState* target,
    LanvoVan.JALVOZO.TradeState value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Cross use works through the shared slot: writing the native member numbered 1 here and then
  /// calling ReadTradeState returns the managed member numbered 1.
  /// </summary>
  internal static unsafe NativeContracts.TradeState* WriteTradeStateEnum(
    NativeContracts.TradeState* target,
    NativeContracts.TradeState.TradeStateEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Reads the slot as the native nested enum, whichever writer filled it last.
  /// </summary>
  internal static unsafe NativeContracts.TradeState.TradeStateEnum ReadTradeStateEnum(
    NativeContracts.TradeState* source)
  {
    return (NativeContracts.TradeState.TradeStateEnum)(*(int*)source);
  }
  #endregion

  #region fill transaction
  /// <summary>
  /// Fill transactions are read from a direct int slot here, or from a norreza code buffer by
  /// ReadFillTransactionCode. Both paths return the same managed FillTransaction type.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.FillTransaction ReadFillTransaction(
    NativeContracts.FillTransaction* source)
  {
    return (LanvoVan.JALVOZO.FillTransaction)(*(int*)source);
  }

  /// <summary>
  /// Stores the managed fill transaction's number at target for any of the fill transaction readers
  /// to pick up.
  /// </summary>
  internal static unsafe NativeContracts.FillTransaction* WriteFillTransaction(
    NativeContracts.FillTransaction* target,
    LanvoVan.JALVOZO.FillTransaction value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// The helper names say FillTransaction, but the buffer reader and type it calls are named
  /// FillTrans. The norreza pointer is passed on as AgileNS.FillTransCodeBuffer.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.FillTransaction ReadFillTransactionCode(
    norreza.AEnum_FillTransCodes* source)
  {
    return (LanvoVan.JALVOZO.FillTransaction)ReadFillTransCodeBuffer((AgileNS.FillTransCodeBuffer*)source);
  }

  /// <summary>
  /// Writes into the same slot that WriteFillTransaction fills. Whichever writer runs last decides
  /// what ReadFillTransaction and ReadFillTransactionEnum return.
  /// </summary>
  internal static unsafe NativeContracts.FillTransaction* WriteFillTransactionEnum(
    NativeContracts.FillTransaction* target,
    NativeContracts.FillTransaction.FillTransactionEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Native nested-enum reader over the fill transaction slot; it sees the same number
  /// ReadFillTransaction would cast to the managed type.
  /// </summary>
  internal static unsafe NativeContracts.FillTransaction.FillTransactionEnum ReadFillTransactionEnum(
    NativeContracts.FillTransaction* source)
  {
    return (NativeContracts.FillTransaction.FillTransactionEnum)(*(int*)source);
  }
  #endregion

  #region partial fill
  /// <summary>
  /// Reads partial fills from a direct slot. ReadPartialFillCode is the counterpart that goes
  /// through a buffer reader instead.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.PartialFill ReadPartialFill(
    NativeContracts.PartialFill* source)
  {
    return (LanvoVan.JALVOZO.PartialFill)(*(int*)source);
  }

  /// <summary>
  /// Stores the partial fill number. A following ReadPartialFill on the same address returns the
  /// member written.
  /// </summary>
  internal static unsafe NativeContracts.PartialFill* WritePartialFill(
    NativeContracts.PartialFill* target,
    LanvoVan.JALVOZO.PartialFill value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Partial fill codes go through ReadPartFillCodeBuffer, with the norreza pointer
  /// reinterpreted as AgileNS.PartFillCodeBuffer. The returned number is cast to PartialFill.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.PartialFill ReadPartialFillCode(
    norreza.AEnum_PartFillCodes* source)
  {
    return (LanvoVan.JALVOZO.PartialFill)ReadPartFillCodeBuffer((AgileNS.PartFillCodeBuffer*)source);
  }
  #endregion

  #region price trigger
  /// <summary>
  /// Reads the trigger as a managed PriceTrigger. Values written through WritePriceTriggerEnum are
  /// read back here in the managed form, matched by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.PriceTrigger ReadPriceTrigger(
    NativeContracts.PriceTrigger* source)
  {
    return (LanvoVan.JALVOZO.PriceTrigger)(*(int*)source);
  }

  internal static unsafe NativeContracts.PriceTrigger* WritePriceTrigger(
    NativeContracts.PriceTrigger* target,
    LanvoVan.JALVOZO.PriceTrigger value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Writes the native nested PriceTriggerEnum. ReadPriceTrigger then maps the stored number to the
  /// managed member with that number.
  /// </summary>
  internal static unsafe NativeContracts.PriceTrigger* WritePriceTriggerEnum(
    NativeContracts.PriceTrigger* target,
    NativeContracts.PriceTrigger.PriceTriggerEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region limit price type
  /// <summary>
  /// The limit price type, quantity mode, trigger price type and price mode regions share one
  /// shape: a managed read, a managed write and a nested-enum write over the same int slot.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.LimitPriceType ReadLimitPriceType(
    NativeContracts.LimitPriceType* source)
  {
    return (LanvoVan.JALVOZO.LimitPriceType)(*(int*)source);
  }

  internal static unsafe NativeContracts.LimitPriceType* WriteLimitPriceType(
    NativeContracts.LimitPriceType* target,
    LanvoVan.JALVOZO.LimitPriceType value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// A nested-enum value stored here is visible to ReadLimitPriceType as the managed member with
  /// the same number; for example, native 2 reads as managed 2.
  /// </summary>
  internal static unsafe NativeContracts.LimitPriceType* WriteLimitPriceTypeEnum(
    NativeContracts.LimitPriceType* target,
    NativeContracts.LimitPriceType.LimitPriceTypeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region quantity mode
  internal static unsafe LanvoVan.JALVOZO.QuantityMode ReadQuantityMode(
    NativeContracts.QuantityMode* source)
  {
    return (LanvoVan.JALVOZO.QuantityMode)(*(int*)source);
  }

  /// <summary>
  /// Stores the managed quantity mode's number at target.
  /// </summary>
  internal static unsafe NativeContracts.QuantityMode* WriteQuantityMode(
    NativeContracts.QuantityMode* target,
    LanvoVan.JALVOZO.QuantityMode value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Uses the same slot as WriteQuantityMode. Whichever of the two runs last decides what
  /// ReadQuantityMode sees.
  /// </summary>
  internal static unsafe NativeContracts.QuantityMode* WriteQuantityModeEnum(
    NativeContracts.QuantityMode* target,
    NativeContracts.QuantityMode.QuantityModeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region trigger price type
  internal static unsafe LanvoVan.JALVOZO.TriggerPriceType ReadTriggerPriceType(
    NativeContracts.TriggerPriceType* source)
  {
    return (LanvoVan.JALVOZO.TriggerPriceType)(*(int*)source);
  }

  /// <summary>
  /// Stores the trigger price type number; ReadTriggerPriceType on the same address returns it.
  /// </summary>
  internal static unsafe NativeContracts.TriggerPriceType* WriteTriggerPriceType(
    NativeContracts.TriggerPriceType* target,
    LanvoVan.JALVOZO.TriggerPriceType value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Writes the nested enum into the trigger price type slot, readable afterwards as the managed
  /// TriggerPriceType.
  /// </summary>
  internal static unsafe NativeContracts.TriggerPriceType* WriteTriggerPriceTypeEnum(
    NativeContracts.TriggerPriceType* target,
    NativeContracts.TriggerPriceType.TriggerPriceTypeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region price mode
  /// <summary>
  /// Reads the price mode. After WritePriceModeEnum stores native member n, this returns the
  /// managed member numbered n.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.PriceMode ReadPriceMode(
    NativeContracts.PriceMode* source)
  {
    return (LanvoVan.JALVOZO.PriceMode)(*(int*)source);
  }

  internal static unsafe NativeContracts.PriceMode* WritePriceMode(
    NativeContracts.PriceMode* target,
    LanvoVan.JALVOZO.PriceMode value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.PriceMode* WritePriceModeEnum(
    NativeContracts.PriceMode* target,
    NativeContracts.PriceMode.PriceModeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region synthetic order modifier
  /// <summary>
  /// This region converts only between the managed enum and the native slot, in both directions.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.SyntheticOrderModifier ReadSyntheticOrderModifier(
    NativeContracts.SyntheticOrderModifier* source)
  {
    return (LanvoVan.JALVOZO.SyntheticOrderModifier)(*(int*)source);
  }

  internal static unsafe NativeContracts.SyntheticOrderModifier* WriteSyntheticOrderModifier(
    NativeContracts.SyntheticOrderModifier* target,
    LanvoVan.JALVOZO.SyntheticOrderModifier value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region reject immediate trigger
  /// <summary>
  /// Reads the reject-immediate-trigger setting as the managed enum, by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.RejectImmediateTrigger ReadRejectImmediateTrigger(
    NativeContracts.RejectImmediateTrigger* source)
  {
    return (LanvoVan.JALVOZO.RejectImmediateTrigger)(*(int*)source);
  }

  internal static unsafe NativeContracts.RejectImmediateTrigger* WriteRejectImmediateTrigger(
    NativeContracts.RejectImmediateTrigger* target,
    LanvoVan.JALVOZO.RejectImmediateTrigger value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Nested-enum writer for the same slot that WriteRejectImmediateTrigger fills.
  /// </summary>
  internal static unsafe NativeContracts.RejectImmediateTrigger* WriteRejectImmediateTriggerEnum(
    NativeContracts.RejectImmediateTrigger* target,
    NativeContracts.RejectImmediateTrigger.RejectImmediateTriggerEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region accumulate trigger quantity
  /// <summary>
  /// Reads the accumulate trigger quantity setting. Either writer below fills the slot it reads.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.AccumulateTriggerQuantity ReadAccumulateTriggerQuantity(
    NativeContracts.AccumulateTriggerQuantity* source)
  {
    return (LanvoVan.JALVOZO.AccumulateTriggerQuantity)(*(int*)source);
  }

  internal static unsafe NativeContracts.AccumulateTriggerQuantity* WriteAccumulateTriggerQuantity(
    NativeContracts.AccumulateTriggerQuantity* target,
    LanvoVan.JALVOZO.AccumulateTriggerQuantity value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Stores the native nested enum's number where ReadAccumulateTriggerQuantity will find it.
  /// </summary>
  internal static unsafe NativeContracts.AccumulateTriggerQuantity* WriteAccumulateTriggerQuantityEnum(
    NativeContracts.AccumulateTriggerQuantity* target,
    NativeContracts.AccumulateTriggerQuantity.AccumulateTriggerQuantityEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region slicer type
  /// <summary>
  /// Slicer types convert in both directions through the one int slot. A write followed by a read
  /// on the same address returns the member written.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.SlicerType ReadSlicerType(
    NativeContracts.SlicerType* source)
  {
    return (LanvoVan.JALVOZO.SlicerType)(*(int*)source);
  }

  internal static unsafe NativeContracts.SlicerType* WriteSlicerType(
    NativeContracts.SlicerType* target,
    LanvoVan.JALVOZO.SlicerType value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region leftover action
  /// <summary>
  /// Leftover handling uses two slots, LeftoverAction and LeftoverActionTime, each with its own
  /// read, write and nested-enum write. They are separate addresses and separate enums.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.LeftoverAction ReadLeftoverAction(
    NativeContracts.LeftoverAction* source)
  {
    return (LanvoVan.JALVOZO.LeftoverAction)(*(int*)source);
  }

  internal static unsafe NativeContracts.LeftoverAction* WriteLeftoverAction(
    NativeContracts.LeftoverAction* target,
    LanvoVan.JALVOZO.LeftoverAction value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.LeftoverAction* WriteLeftoverActionEnum(
    NativeContracts.LeftoverAction* target,
    NativeContracts.LeftoverAction.LeftoverActionEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Reads the timing slot that goes with LeftoverAction. Its number maps onto LeftoverActionTime
  /// by value, independently of the action slot.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.LeftoverActionTime ReadLeftoverActionTime(
    NativeContracts.LeftoverActionTime* source)
  {
    return (LanvoVan.JALVOZO.LeftoverActionTime)(*(int*)source);
  }

  internal static unsafe NativeContracts.LeftoverActionTime* WriteLeftoverActionTime(
    NativeContracts.LeftoverActionTime* target,
    LanvoVan.JALVOZO.LeftoverActionTime value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Writes the nested enum into the timing slot only; the action slot is untouched.
  /// </summary>
  internal static unsafe NativeContracts.LeftoverActionTime* WriteLeftoverActionTimeEnum(
    NativeContracts.LeftoverActionTime* target,
    NativeContracts.LeftoverActionTime.LeftoverActionTimeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region time units
  /// <summary>
  /// Time units convert both ways through a direct int slot. Example: writing the member numbered 0
  /// stores 0, which reads back as that same member.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.TimeUnits ReadTimeUnits(
    NativeContracts.TimeUnits* source)
  {
    return (LanvoVan.JALVOZO.TimeUnits)(*(int*)source);
  }

  internal static unsafe NativeContracts.TimeUnits* WriteTimeUnits(
    NativeContracts.TimeUnits* target,
    LanvoVan.JALVOZO.TimeUnits value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region quote quantity condition
  /// <summary>
  /// Reads the quote quantity condition as the managed enum by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.QuoteQuantityCondition ReadQuoteQuantityCondition(
    NativeContracts.QuoteQuantityCondition* source)
  {
    return (LanvoVan.JALVOZO.QuoteQuantityCondition)(*(int*)source);
  }

  internal static unsafe NativeContracts.QuoteQuantityCondition* WriteQuoteQuantityCondition(
    NativeContracts.QuoteQuantityCondition* target,
    LanvoVan.JALVOZO.QuoteQuantityCondition value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Shares its slot with WriteQuoteQuantityCondition, so ReadQuoteQuantityCondition sees values
  /// from either writer.
  /// </summary>
  internal static unsafe NativeContracts.QuoteQuantityCondition* WriteQuoteQuantityConditionEnum(
    NativeContracts.QuoteQuantityCondition* target,
    NativeContracts.QuoteQuantityCondition.QuoteQuantityConditionEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region synthetic order status
  /// <summary>
  /// Synthetic order status converts only between the managed enum and the native slot.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.SyntheticOrderStatus ReadSyntheticOrderStatus(
    NativeContracts.SyntheticOrderStatus* source)
  {
    return (LanvoVan.JALVOZO.SyntheticOrderStatus)(*(int*)source);
  }

  internal static unsafe NativeContracts.SyntheticOrderStatus* WriteSyntheticOrderStatus(
    NativeContracts.SyntheticOrderStatus* target,
    LanvoVan.JALVOZO.SyntheticOrderStatus value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region synthetic action code
  /// <summary>
  /// Reads the synthetic action code stored at source.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.SyntheticActionCode ReadSyntheticActionCode(
    NativeContracts.SyntheticActionCode* source)
  {
    return (LanvoVan.JALVOZO.SyntheticActionCode)(*(int*)source);
  }

  internal static unsafe NativeContracts.SyntheticActionCode* WriteSyntheticActionCode(
    NativeContracts.SyntheticActionCode* target,
    LanvoVan.JALVOZO.SyntheticActionCode value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// A native member written here reads back through ReadSyntheticActionCode as the managed member
  /// with the same number.
  /// </summary>
  internal static unsafe NativeContracts.SyntheticActionCode* WriteSyntheticActionCodeEnum(
    NativeContracts.SyntheticActionCode* target,
    NativeContracts.SyntheticActionCode.SyntheticActionCodeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region end time action
  /// <summary>
  /// Reads the end time action as the managed enum.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.EndTimeAction ReadEndTimeAction(
    NativeContracts.EndTimeAction* source)
  {
    return (LanvoVan.JALVOZO.EndTimeAction)(*(int*)source);
  }

  internal static unsafe NativeContracts.EndTimeAction* WriteEndTimeAction(
    NativeContracts.EndTimeAction* target,
    LanvoVan.JALVOZO.EndTimeAction value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Nested-enum writer for the end time action slot; the last of the two writers to run decides
  /// what is read.
  /// </summary>
  internal static unsafe NativeContracts.EndTimeAction* WriteEndTimeActionEnum(
    NativeContracts.EndTimeAction* target,
    NativeContracts.EndTimeAction.EndTimeActionEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region autospreader leg type
  /// <summary>
  /// Managed autospreader leg types sit under LanvoVan.JALVOZO.Autospreader while the native slot
  /// is in NativeContracts. The pairing is still purely by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.Autospreader.AutospreaderLegType ReadAutospreaderLegType(
    NativeContracts.AutospreaderLegType* source)
  {
    return (LanvoVan.JALVOZO.Autospreader.AutospreaderLegType)(*(int*)source);
  }

  internal static unsafe NativeContracts.AutospreaderLegType* WriteAutospreaderLegType(
    NativeContracts.AutospreaderLegType* target,
    LanvoVan.JALVOZO.Autospreader.AutospreaderLegType value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region order category
  /// <summary>
  /// Order category converts both ways through the one int slot.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.OrderCategory ReadOrderCategory(
    NativeContracts.OrderCategory* source)
  {
    return (LanvoVan.JALVOZO.OrderCategory)(*(int*)source);
  }

  internal static unsafe NativeContracts.OrderCategory* WriteOrderCategory(
    NativeContracts.OrderCategory* target,
    LanvoVan.JALVOZO.OrderCategory value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region open profit and loss mode
  /// <summary>
  /// Open profit and loss mode is read in two forms from the same slot: the native nested enum here
  /// and the managed OpenProfitLossMode in ReadOpenPLMode. Both see the same number.
  /// </summary>
  internal static unsafe NativeContracts.OpenPLMode.OpenPLModeEnum ReadOpenPLModeEnum(
    NativeContracts.OpenPLMode* source)
  {
    return (NativeContracts.OpenPLMode.OpenPLModeEnum)(*(int*)source);
  }

  /// <summary>
  /// The native name is OpenPLMode and the managed one OpenProfitLossMode. Values cross by number,
  /// so native 1 becomes managed member 1.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.OpenProfitLossMode ReadOpenPLMode(
    NativeContracts.OpenPLMode* source)
  {
    return (LanvoVan.JALVOZO.OpenProfitLossMode)(*(int*)source);
  }

  /// <summary>
  /// Writes a managed mode that ReadOpenPLModeEnum then sees as the native member with the same
  /// number.
  /// </summary>
  internal static unsafe NativeContracts.OpenPLMode* WriteOpenPLMode(
    NativeContracts.OpenPLMode* target,
    LanvoVan.JALVOZO.OpenProfitLossMode value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region profit and loss calculation type
  /// <summary>
  /// The calculation type has four converters: the nested-enum pair and the managed pair act on the
  /// same four bytes.
  /// </summary>
  internal static unsafe NativeContracts.PLCalcType* WritePLCalcTypeEnum(
    NativeContracts.PLCalcType* target,
    NativeContracts.PLCalcType.PLCalcTypeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.PLCalcType.PLCalcTypeEnum ReadPLCalcTypeEnum(
    NativeContracts.PLCalcType* source)
  {
    return (NativeContracts.PLCalcType.PLCalcTypeEnum)(*(int*)source);
  }

  /// <summary>
  /// Maps PLCalcType to the managed ProfitLossCalculationType by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.ProfitLossCalculationType ReadPLCalcType(
    NativeContracts.PLCalcType* source)
  {
    return (LanvoVan.JALVOZO.ProfitLossCalculationType)(*(int*)source);
  }

  internal static unsafe NativeContracts.PLCalcType* WritePLCalcType(
    NativeContracts.PLCalcType* target,
    LanvoVan.JALVOZO.ProfitLossCalculationType value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region autospreader return codes
  /// <summary>
  /// Autospreader return codes convert between the native nested enum, written here, and the
  /// managed Autospreader.ASReturnCodes. The managed type shares the name ASReturnCodes but lives
  /// in another namespace.
  /// </summary>
  internal static unsafe NativeContracts.ASReturnCodes* WriteASReturnCodesEnum(
    NativeContracts.ASReturnCodes* target,
    NativeContracts.ASReturnCodes.ASReturnCodesEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Reads the native return code slot as the managed Autospreader.ASReturnCodes.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.Autospreader.ASReturnCodes ReadASReturnCodes(
    NativeContracts.ASReturnCodes* source)
  {
    return (LanvoVan.JALVOZO.Autospreader.ASReturnCodes)(*(int*)source);
  }

  internal static unsafe NativeContracts.ASReturnCodes* WriteASReturnCodes(
    NativeContracts.ASReturnCodes* target,
    LanvoVan.JALVOZO.Autospreader.ASReturnCodes value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region pricing model
  /// <summary>
  /// Pricing model and LTPModel are separate native slots, each with its own read and write pair.
  /// Neither pair touches the other's address.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.PricingModel ReadPricingModel(
    NativeContracts.PricingModel* source)
  {
    return (LanvoVan.JALVOZO.PricingModel)(*(int*)source);
  }

  internal static unsafe NativeContracts.PricingModel* WritePricingModel(
    NativeContracts.PricingModel* target,
    LanvoVan.JALVOZO.PricingModel value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Reads the LTPModel slot as the managed LTPModel by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.LTPModel ReadLTPModel(
    NativeContracts.LTPModel* source)
  {
    return (LanvoVan.JALVOZO.LTPModel)(*(int*)source);
  }

  internal static unsafe NativeContracts.LTPModel* WriteLTPModel(
    NativeContracts.LTPModel* target,
    LanvoVan.JALVOZO.LTPModel value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region hedge type
  /// <summary>
  /// Hedge type has all four converters on one slot, so a hedge type written in either form reads
  /// back in either form.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.HedgeType ReadHedgeType(
    NativeContracts.HedgeType* source)
  {
    return (LanvoVan.JALVOZO.HedgeType)(*(int*)source);
  }

  internal static unsafe NativeContracts.HedgeType* WriteHedgeType(
    NativeContracts.HedgeType* target,
    LanvoVan.JALVOZO.HedgeType value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.HedgeType* WriteHedgeTypeEnum(
    NativeContracts.HedgeType* target,
    NativeContracts.HedgeType.HedgeTypeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.HedgeType.HedgeTypeEnum ReadHedgeTypeEnum(
    NativeContracts.HedgeType* source)
  {
    return (NativeContracts.HedgeType.HedgeTypeEnum)(*(int*)source);
  }
  #endregion

  #region user defined products
  /// <summary>
  /// User-defined product fields use three slots: day count type and coupon frequency have four
  /// converters each, and price type has a managed read and write.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.UDPDayCountType ReadUDPDayCountType(
    NativeContracts.UDPDayCountType* source)
  {
    return (LanvoVan.JALVOZO.UDPDayCountType)(*(int*)source);
  }

  internal static unsafe NativeContracts.UDPDayCountType* WriteUDPDayCountType(
    NativeContracts.UDPDayCountType* target,
    LanvoVan.JALVOZO.UDPDayCountType value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Writes the day count type's nested enum into the slot ReadUDPDayCountType also reads.
  /// </summary>
  internal static unsafe NativeContracts.UDPDayCountType* WriteUDPDayCountTypeEnum(
    NativeContracts.UDPDayCountType* target,
    NativeContracts.UDPDayCountType.UDPDayCountTypeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.UDPDayCountType.UDPDayCountTypeEnum ReadUDPDayCountTypeEnum(
    NativeContracts.UDPDayCountType* source)
  {
    return (NativeContracts.UDPDayCountType.UDPDayCountTypeEnum)(*(int*)source);
  }

  /// <summary>
  /// UDPCouponFreq and the CouponFrequency region at the end of the class are different native
  /// types with different slots. These converters act only on UDPCouponFreq.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.UDPCouponFreq ReadUDPCouponFreq(
    NativeContracts.UDPCouponFreq* source)
  {
    return (LanvoVan.JALVOZO.UDPCouponFreq)(*(int*)source);
  }

  internal static unsafe NativeContracts.UDPCouponFreq* WriteUDPCouponFreq(
    NativeContracts.UDPCouponFreq* target,
    LanvoVan.JALVOZO.UDPCouponFreq value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.UDPCouponFreq* WriteUDPCouponFreqEnum(
    NativeContracts.UDPCouponFreq* target,
    NativeContracts.UDPCouponFreq.UDPCouponFreqEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.UDPCouponFreq.UDPCouponFreqEnum ReadUDPCouponFreqEnum(
    NativeContracts.UDPCouponFreq* source)
  {
    return (NativeContracts.UDPCouponFreq.UDPCouponFreqEnum)(*(int*)source);
  }

  /// <summary>
  /// Reads the user-defined product price type by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.UDPPriceType ReadUDPPriceType(
    NativeContracts.UDPPriceType* source)
  {
    return (LanvoVan.JALVOZO.UDPPriceType)(*(int*)source);
  }

  internal static unsafe NativeContracts.UDPPriceType* WriteUDPPriceType(
    NativeContracts.UDPPriceType* target,
    LanvoVan.JALVOZO.UDPPriceType value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region algo order disconnect action
  /// <summary>
  /// Reads the algo order disconnect action as the managed enum.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.AlgoOrderDisconnectAction ReadAlgoOrderDisconnectAction(
    NativeContracts.AlgoOrderDisconnectAction* source)
  {
    return (LanvoVan.JALVOZO.AlgoOrderDisconnectAction)(*(int*)source);
  }

  internal static unsafe NativeContracts.AlgoOrderDisconnectAction* WriteAlgoOrderDisconnectAction(
    NativeContracts.AlgoOrderDisconnectAction* target,
    LanvoVan.JALVOZO.AlgoOrderDisconnectAction value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Shares its slot with WriteAlgoOrderDisconnectAction; ReadAlgoOrderDisconnectAction reads
  /// either writer's value.
  /// </summary>
  internal static unsafe NativeContracts.AlgoOrderDisconnectAction* WriteAlgoOrderDisconnectActionEnum(
    NativeContracts.AlgoOrderDisconnectAction* target,
    NativeContracts.AlgoOrderDisconnectAction.AlgoOrderDisconnectActionEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region related link type
  /// <summary>
  /// Related link type converts both ways, plus a nested-enum writer on the same slot.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.RelatedLinkType ReadRelatedLinkType(
    NativeContracts.RelatedLinkType* source)
  {
    return (LanvoVan.JALVOZO.RelatedLinkType)(*(int*)source);
  }

  internal static unsafe NativeContracts.RelatedLinkType* WriteRelatedLinkType(
    NativeContracts.RelatedLinkType* target,
    LanvoVan.JALVOZO.RelatedLinkType value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.RelatedLinkType* WriteRelatedLinkTypeEnum(
    NativeContracts.RelatedLinkType* target,
    NativeContracts.RelatedLinkType.RelatedLinkTypeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region reject reason details
  /// <summary>
  /// Reject reason details have all four converters over one int slot.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.RejectReasonDetails ReadRejectReasonDetails(
    NativeContracts.RejectReasonDetails* source)
  {
    return (LanvoVan.JALVOZO.RejectReasonDetails)(*(int*)source);
  }

  internal static unsafe NativeContracts.RejectReasonDetails* WriteRejectReasonDetails(
    NativeContracts.RejectReasonDetails* target,
    LanvoVan.JALVOZO.RejectReasonDetails value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.RejectReasonDetails* WriteRejectReasonDetailsEnum(
    NativeContracts.RejectReasonDetails* target,
    NativeContracts.RejectReasonDetails.RejectReasonDetailsEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Native-form reader; it sees the same number that ReadRejectReasonDetails casts to the managed
  /// type.
  /// </summary>
  internal static unsafe NativeContracts.RejectReasonDetails.RejectReasonDetailsEnum ReadRejectReasonDetailsEnum(
    NativeContracts.RejectReasonDetails* source)
  {
    return (NativeContracts.RejectReasonDetails.RejectReasonDetailsEnum)(*(int*)source);
  }
  #endregion

  #region spread definition launch
  /// <summary>
  /// The native type is PushSpreadDefReturnCode but the managed result is
  /// Autospreader.LaunchReturnCode. The two are tied only by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.Autospreader.LaunchReturnCode ReadPushSpreadDefReturnCode(
    NativeContracts.PushSpreadDefReturnCode* source)
  {
    return (LanvoVan.JALVOZO.Autospreader.LaunchReturnCode)(*(int*)source);
  }

  internal static unsafe NativeContracts.PushSpreadDefReturnCode* WritePushSpreadDefReturnCode(
    NativeContracts.PushSpreadDefReturnCode* target,
    LanvoVan.JALVOZO.Autospreader.LaunchReturnCode value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Nested-enum writer for the spread definition return code slot.
  /// </summary>
  internal static unsafe NativeContracts.PushSpreadDefReturnCode* WritePushSpreadDefReturnCodeEnum(
    NativeContracts.PushSpreadDefReturnCode* target,
    NativeContracts.PushSpreadDefReturnCode.PushSpreadDefReturnCodeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.PushSpreadDefReturnCode.PushSpreadDefReturnCodeEnum ReadPushSpreadDefReturnCodeEnum(
    NativeContracts.PushSpreadDefReturnCode* source)
  {
    return (NativeContracts.PushSpreadDefReturnCode.PushSpreadDefReturnCodeEnum)(*(int*)source);
  }
  #endregion

  #region status history
  /// <summary>
  /// Status history has all four converters over one slot.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.StatusHistory ReadStatusHistory(
    NativeContracts.StatusHistory* source)
  {
    return (LanvoVan.JALVOZO.StatusHistory)(*(int*)source);
  }

  internal static unsafe NativeContracts.StatusHistory* WriteStatusHistory(
    NativeContracts.StatusHistory* target,
    LanvoVan.JALVOZO.StatusHistory value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.StatusHistory* WriteStatusHistoryEnum(
    NativeContracts.StatusHistory* target,
    NativeContracts.StatusHistory.StatusHistoryEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.StatusHistory.StatusHistoryEnum ReadStatusHistoryEnum(
    NativeContracts.StatusHistory* source)
  {
    return (NativeContracts.StatusHistory.StatusHistoryEnum)(*(int*)source);
  }
  #endregion

  #region wholesale ids
  /// <summary>
  /// Wholesale IDs have all four converters over one slot. A value written in either form reads
  /// back in either form.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.WholesaleIDs ReadWholesaleIDs(
    NativeContracts.WholesaleIDs* source)
  {
    return (LanvoVan.JALVOZO.WholesaleIDs)(*(int*)source);
  }

  internal static unsafe NativeContracts.WholesaleIDs* WriteWholesaleIDs(
    NativeContracts.WholesaleIDs* target,
    LanvoVan.JALVOZO.WholesaleIDs value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.WholesaleIDs* WriteWholesaleIDsEnum(
    NativeContracts.WholesaleIDs* target,
    NativeContracts.WholesaleIDs.WholesaleIDsEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.WholesaleIDs.WholesaleIDsEnum ReadWholesaleIDsEnum(
    NativeContracts.WholesaleIDs* source)
  {
    return (NativeContracts.WholesaleIDs.WholesaleIDsEnum)(*(int*)source);
  }
  #endregion

  #region professional trade role
  /// <summary>
  /// Professional trade role, trade purpose and trade report type each carry four converters over
  /// one int slot: a nested-enum write and read, then a managed read and write.
  /// </summary>
  internal static unsafe NativeContracts.ProfTradeRole* WriteProfTradeRoleEnum(
    NativeContracts.ProfTradeRole* target,
    NativeContracts.ProfTradeRole.ProfTradeRoleEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.ProfTradeRole.ProfTradeRoleEnum ReadProfTradeRoleEnum(
    NativeContracts.ProfTradeRole* source)
  {
    return (NativeContracts.ProfTradeRole.ProfTradeRoleEnum)(*(int*)source);
  }

  /// <summary>
  /// Maps the native ProfTradeRole slot to the managed ProfTradeRole of the same name, by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.ProfTradeRole ReadProfTradeRole(
    NativeContracts.ProfTradeRole* source)
  {
    return (LanvoVan.JALVOZO.ProfTradeRole)(*(int*)source);
  }

  internal static unsafe NativeContracts.ProfTradeRole* WriteProfTradeRole(
    NativeContracts.ProfTradeRole* target,
    LanvoVan.JALVOZO.ProfTradeRole value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region trade purpose
  /// <summary>
  /// Stores the trade purpose's native nested enum number at target.
  /// </summary>
  internal static unsafe NativeContracts.TradePurpose* WriteTradePurposeEnum(
    NativeContracts.TradePurpose* target,
    NativeContracts.TradePurpose.TradePurposeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.TradePurpose.TradePurposeEnum ReadTradePurposeEnum(
    NativeContracts.TradePurpose* source)
  {
    return (NativeContracts.TradePurpose.TradePurposeEnum)(*(int*)source);
  }

  /// <summary>
  /// Reads the trade purpose slot as the managed enum.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.TradePurpose ReadTradePurpose(
    NativeContracts.TradePurpose* source)
  {
    return (LanvoVan.JALVOZO.TradePurpose)(*(int*)source);
  }

  internal static unsafe NativeContracts.TradePurpose* WriteTradePurpose(
    NativeContracts.TradePurpose* target,
    LanvoVan.JALVOZO.TradePurpose value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region trade report type
  /// <summary>
  /// Nested-enum writer for the trade report type slot.
  /// </summary>
  internal static unsafe NativeContracts.TradeReportType* WriteTradeReportTypeEnum(
    NativeContracts.TradeReportType* target,
    NativeContracts.TradeReportType.TradeReportTypeEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  internal static unsafe NativeContracts.TradeReportType.TradeReportTypeEnum ReadTradeReportTypeEnum(
    NativeContracts.TradeReportType* source)
  {
    return (NativeContracts.TradeReportType.TradeReportTypeEnum)(*(int*)source);
  }

  /// <summary>
  /// Reads the trade report type as the managed enum by number.
  /// </summary>
  internal static unsafe LanvoVan.JALVOZO.TradeReportType ReadTradeReportType(
    NativeContracts.TradeReportType* source)
  {
    return (LanvoVan.JALVOZO.TradeReportType)(*(int*)source);
  }

  internal static unsafe NativeContracts.TradeReportType* WriteTradeReportType(
    NativeContracts.TradeReportType* target,
    LanvoVan.JALVOZO.TradeReportType value)
  {
    *(int*)target=(int)value;
    return target;
  }
  #endregion

  #region coupon frequency
  /// <summary>
  /// Coupon frequency is converted here in its native nested-enum form, written and read back. The
  /// stored number is the member's number unchanged.
  /// </summary>
  internal static unsafe NativeContracts.CouponFrequency* WriteCouponFrequencyEnum(
    NativeContracts.CouponFrequency* target,
    NativeContracts.CouponFrequency.CouponFrequencyEnum value)
  {
    *(int*)target=(int)value;
    return target;
  }

  /// <summary>
  /// Reads the slot that WriteCouponFrequencyEnum fills. A number with no named member comes back
  /// as that bare number.
  /// </summary>
  internal static unsafe NativeContracts.CouponFrequency.CouponFrequencyEnum ReadCouponFrequencyEnum(
    NativeContracts.CouponFrequency* source)
  {
    return (NativeContracts.CouponFrequency.CouponFrequencyEnum)(*(int*)source);
  }
  #endregion
}
#pragma warning restore 1591
