/*
 * These are thin unsafe helpers that let managed code read and write native order, fill, trade and
 * formatting structures by their raw memory layout. Enum wrappers are read or written as their
 * first 32-bit int. Smart-pointer and iterator handles are read as their first pointer-sized word,
 * and vector elements are addressed as base pointer plus index times a fixed element size. Managed
 * subscription and session objects reach native code through GCHandle slots that must be allocated
 * before they are read and freed once. Other helpers wrap Win32 critical sections and _mktime64
 * time conversion, check broker and company visibility, and log a rejected order before notifying
 * its observer.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1 {
	/// <summary>
	/// The cursor's first word is the base address of an array of 120-byte blocks, so _Pos 3
	/// resolves to base + 360. No bounds check is made, so _Pos must be below the element count the
	/// caller knows.
	/// </summary>
	internal static unsafe ofh_ns.AncestorBlock* GetAncestorBlockAt(NativeLayouts.CvfCursor* cursor, ulong _Pos)
	{
		return (ofh_ns.AncestorBlock*)(*(byte**)cursor + _Pos * 120ul);
	}

	/// <summary>
	/// Reads the first pointer-sized word of the slot as the order pointer. The slot is not locked
	/// or checked for expiry, so the caller must know the order is still alive.
	/// </summary>
	internal static unsafe ofh_ns.BasicOrder* ReadWeakSlot(boost.OrderRecord* slot)
	{
		return *(ofh_ns.BasicOrder**)slot;
	}

	/// <summary>
	/// Exchanges the two pointer values in place. Neither order is touched, so no ownership
	/// changes.
	/// </summary>
	internal static unsafe void SwapOrderRefs(ofh_ns.BasicOrder** _Left, ofh_ns.BasicOrder** _Right)
	{
		ofh_ns.BasicOrder* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe boost.detail.sp_any_pointer* AssignAnyPointer(boost.detail.sp_any_pointer* self, ofh_ns.BasicOrder* p)
	{
		return self;
	}

	internal static unsafe ofh_ns.BasicOrder** GetOrderRef(ofh_ns.BasicOrder** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void* GetDrvTypeInfo(boost.detail.DrvHandle* el, type_info* binfo)
	{
		return null;
	}

	/// <summary>
	/// _mktime64 treats the struct as local time, normalizes out-of-range fields in place (for
	/// example a minute of 75 becomes the next hour plus 15) and returns -1 if it cannot represent
	/// the time. A caller that reuses the struct therefore sees the normalized fields.
	/// </summary>
	internal static unsafe long ToUnixTime(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	internal static unsafe void SwapOrderHandles(ofh_ns.BasicOrder** _Left, ofh_ns.BasicOrder** _Right)
	{
		ofh_ns.BasicOrder* temp = *_Left;
		*_Left = *_Right;
		*_Right = temp;
	}

	internal static unsafe ofh_ns.BasicOrder** GetOrderHandle(ofh_ns.BasicOrder** _Arg)
	{
		return _Arg;
	}

	[SpecialName]
	internal static unsafe NativeLayouts.DsdHandle* AssignDsd(NativeLayouts.DsdHandle* right, NativeLayouts.DsdHandle* left)
	{
		return right;
	}

	[SpecialName]
	internal static unsafe NativeLayouts.DozHandle* AssignDoz(NativeLayouts.DozHandle* right, NativeLayouts.DozHandle* left)
	{
		return right;
	}

	/// <summary>
	/// The routing info pointer is reinterpreted as LegAccountInfo, so this relies on the routing
	/// info beginning with that layout and releases only what ReleaseLegAccountInfo releases.
	/// </summary>
	internal static unsafe void CancelChildOrderRouting(ofh_ns.ChildOrderRoutingInfo* info)
	{
		ReleaseLegAccountInfo((ofh_ns.LegAccountInfo*)info);
	}

	internal static unsafe long ToUnixTimeAlt(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	internal static unsafe boost.detail.sp_any_pointer* AssignDrlPointer(boost.detail.sp_any_pointer* self, boost.DrlHandle* p)
	{
		return self;
	}

	internal static unsafe boost.detail.sp_any_pointer* AssignSyntheticOrderPointer(boost.detail.sp_any_pointer* self, ofh_ns.SomSyntheticOrder* p)
	{
		return self;
	}

	internal static unsafe void* GetDswTypeInfo(boost.detail.DswHandle* el, type_info* binfo)
	{
		return null;
	}

	/// <summary>
	/// The getters below all read the wrapper's first four bytes as an int and cast it. No range
	/// check is made, so a stored value outside the defined members comes back as an undefined enum
	/// value rather than failing.
	/// </summary>
	internal static unsafe xt_ns.QuantityMode.QuantityModeEnum GetQuantityMode(xt_ns.QuantityMode* self)
	{
		return (xt_ns.QuantityMode.QuantityModeEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.QuoteQuantityCondition.QuoteQuantityConditionEnum GetQuoteQuantityCondition(xt_ns.QuoteQuantityCondition* self)
	{
		return (xt_ns.QuoteQuantityCondition.QuoteQuantityConditionEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.AccumulateTriggerQuantity.AccumulateTriggerQuantityEnum GetAccumulateTriggerQuantity(xt_ns.AccumulateTriggerQuantity* self)
	{
		return (xt_ns.AccumulateTriggerQuantity.AccumulateTriggerQuantityEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.RejectImmediateTrigger.RejectImmediateTriggerEnum GetRejectImmediateTrigger(xt_ns.RejectImmediateTrigger* self)
	{
		return (xt_ns.RejectImmediateTrigger.RejectImmediateTriggerEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.SyntheticActionCode.SyntheticActionCodeEnum GetSyntheticActionCode(xt_ns.SyntheticActionCode* self)
	{
		return (xt_ns.SyntheticActionCode.SyntheticActionCodeEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.LeftoverActionTime.LeftoverActionTimeEnum GetLeftoverActionTime(xt_ns.LeftoverActionTime* self)
	{
		return (xt_ns.LeftoverActionTime.LeftoverActionTimeEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.LeftoverAction.LeftoverActionEnum GetLeftoverAction(xt_ns.LeftoverAction* self)
	{
		return (xt_ns.LeftoverAction.LeftoverActionEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.PriceMode.PriceModeEnum GetPriceMode(xt_ns.PriceMode* self)
	{
		return (xt_ns.PriceMode.PriceModeEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.LimitPriceType.LimitPriceTypeEnum GetLimitPriceType(xt_ns.LimitPriceType* self)
	{
		return (xt_ns.LimitPriceType.LimitPriceTypeEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.TriggerPriceType.TriggerPriceTypeEnum GetTriggerPriceType(xt_ns.TriggerPriceType* self)
	{
		return (xt_ns.TriggerPriceType.TriggerPriceTypeEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.PriceTrigger.PriceTriggerEnum GetPriceTrigger(xt_ns.PriceTrigger* self)
	{
		return (xt_ns.PriceTrigger.PriceTriggerEnum)(*(int*)self);
	}

	internal static unsafe xt_ns.EndTimeAction.EndTimeActionEnum GetEndTimeAction(xt_ns.EndTimeAction* self)
	{
		return (xt_ns.EndTimeAction.EndTimeActionEnum)(*(int*)self);
	}

	/// <summary>
	/// Setters write the enum's int value into the wrapper's first four bytes and return the same
	/// pointer, so calls can be chained on one wrapper.
	/// </summary>
	internal static unsafe xt_ns.TimeUnits* SetTimeUnits(xt_ns.TimeUnits* self, xt_ns.TimeUnits.TimeUnitsEnum e)
	{
		*(int*)self = (int)e;
		return self;
	}

	internal static unsafe xt_ns.TimeUnits* SetTimeUnitsCopy(xt_ns.TimeUnits* self, xt_ns.TimeUnits.TimeUnitsEnum e)
	{
		*(int*)self = (int)e;
		return self;
	}

	internal static unsafe xt_ns.TimeUnits.TimeUnitsEnum GetTimeUnits(xt_ns.TimeUnits* self)
	{
		return (xt_ns.TimeUnits.TimeUnitsEnum)(*(int*)self);
	}

	internal static unsafe long ToUnixTimeSecondary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	/// <summary>
	/// Looks up the connection from the managed feed and delegates the release, always passing true
	/// as the third argument.
	/// </summary>
	internal static unsafe void ReleaseOrderFromFeed(ofh_ns.BasicOrder* order, LanvoVan.JALVOZO.OrderFeed orderFeed)
	{
		ReleaseOrderForConnection(order, orderFeed.ConnectionInfo, true);
	}

	/// <summary>
	/// The handle's first word holds the raw order pointer. Reading it does not change any
	/// reference count.
	/// </summary>
	internal static unsafe ofh_ns.BasicOrder* ReadBklOrder(boost.BklHandle* handle)
	{
		return *(ofh_ns.BasicOrder**)handle;
	}

	internal static unsafe void WriteCharToStream(tt_stream_ns.Stream* stream, tt_stream_ns.Streamable.Direction mode, char* value)
	{
	}

	internal static unsafe void WriteShortToStream(tt_stream_ns.Stream* stream, tt_stream_ns.Streamable.Direction mode, short* value)
	{
	}

	internal static unsafe void WriteDoubleToStream(tt_stream_ns.Stream* stream, tt_stream_ns.Streamable.Direction mode, double* value)
	{
	}

	internal static unsafe void WriteContainerToStream(tt_stream_ns.Stream* stream, tt_stream_ns.Streamable.Direction mode, tt_coreclass_ns.AggregateAgileContainer* value)
	{
	}

	internal static unsafe void WriteSByteToStream(tt_stream_ns.Stream* stream, tt_stream_ns.Streamable.Direction mode, sbyte* value)
	{
	}

	/// <summary>
	/// Only the first 16 bits are written, so the millisecond must fit in a short to round-trip.
	/// Valid values 0 to 999 always do.
	/// </summary>
	internal static unsafe void SetTTTimeMillisecond(tt_coreutils_ns.TTTime* self, int millisecond)
	{
		*(short*)self = (short)millisecond;
	}

	/// <summary>
	/// The day is narrowed to a single signed byte at the start of the date struct, so only values
	/// in -128..127 are stored as given. Calendar days 1 to 31 fit.
	/// </summary>
	internal static unsafe void SetTTDateDay(tt_coreutils_ns.TTDate* self, int day)
	{
		*(sbyte*)self = (sbyte)day;
	}

	internal static unsafe xt_ns.OrderHint.OrderHintEnum GetOrderHint2(xt_ns.OrderHint* self)
	{
		return (xt_ns.OrderHint.OrderHintEnum)(*(int*)self);
	}

	internal static unsafe void WriteIntToStream(tt_stream_ns.Stream* stream, tt_stream_ns.Streamable.Direction mode, int* value)
	{
	}

	internal static unsafe long ToUnixTimeTertiary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	/// <summary>
	/// Logs the rejection at debug level under the Orders category, then forwards it to the managed
	/// observer.
	/// </summary>
	internal static void NotifyOrderRejected(LanvoVan.JALVOZO.IOrderSubscriptionObserver managedObserver, string logId, LanvoVan.JALVOZO.Order order, string message, [MarshalAs(UnmanagedType.U1)] bool isJALVOZOGenerated)
	{
		// The guard keeps ToStringInCoreLogFormat from running when debug logging is off, because
		// formatting the order is the costly part.
		if (LanvoVan.JALVOZO.Log.ShouldLog(LanvoVan.Logging.Severity.Debug, LanvoVan.JALVOZO.Log.LogCategory.Orders))
		{
			LanvoVan.JALVOZO.Log._LogDebug_Orders_114137_OrderSub_order_rejected(logId, order.ToStringInCoreLogFormat(), message);
		}
		// The observer is notified whether or not logging happened. An exception it throws
		// propagates to the caller.
		managedObserver.OrderRejected(order, message, isJALVOZOGenerated);
	}

	/// <summary>
	/// GCHandle.Alloc creates a normal handle that keeps the subscription reachable from native
	/// memory until FreeOrdersSubscriptionHandle runs. The handle's IntPtr form is stored in the
	/// slot's first word.
	/// </summary>
	internal static unsafe OrdersSubscriptionHandle* AllocateOrdersSubscriptionHandle(OrdersSubscriptionHandle* handle, LanvoVan.JALVOZO.OrdersSubscription gcHandle)
	{
		*(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(gcHandle));
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeOrdersSubscriptionHandle(OrdersSubscriptionHandle* handle)
	{
		// The slot must still hold the value written by AllocateOrdersSubscriptionHandle. The slot
		// is zeroed after Free so it no longer carries the released handle's value.
		GCHandle gcHandle = GCHandle.FromIntPtr(*(IntPtr*)handle);
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the slot and casts its target. This is valid only between
	/// allocation and free of the same slot.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe LanvoVan.JALVOZO.OrdersSubscription GetOrdersSubscription(OrdersSubscriptionHandle* handle)
	{
		return (LanvoVan.JALVOZO.OrdersSubscription)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	internal static unsafe ofh_ns.WorkupOwnerMessage* ReadCumOwnerMessage(boost.CumHandle* handle)
	{
		return *(ofh_ns.WorkupOwnerMessage**)handle;
	}

	internal static unsafe NativeLayouts.DubIterator* ReadCunIterator(boost.CunHandle* handle)
	{
		return *(NativeLayouts.DubIterator**)handle;
	}

	/// <summary>
	/// Copies the single 8-byte position from one iterator layout to the other, so both end up
	/// referring to the same element.
	/// </summary>
	internal static unsafe NativeLayouts.DucIterator* AssignDucFromDub(NativeLayouts.DubIterator* source, NativeLayouts.DucIterator* _Left)
	{
		*(long*)_Left = *(long*)source;
		return _Left;
	}

	internal static unsafe ofh_ns.Trade* GetTradeFromIterator(NativeLayouts.DucIterator* self)
	{
		return *(ofh_ns.Trade**)self;
	}

	/// <summary>
	/// One step moves the stored address forward by 64 bytes, the size of one Trade element. From
	/// base B, two calls leave the iterator at B + 128.
	/// </summary>
	internal static unsafe NativeLayouts.DucIterator* AdvanceDucIterator(NativeLayouts.DucIterator* self)
	{
		*(long*)self = *(long*)self + 64L;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreDucIteratorsEqual(NativeLayouts.DucIterator* _Left, NativeLayouts.DucIterator* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	internal static unsafe norreza.RfqContext* GetRfqFromHandle(boost.CuqHandle* handle)
	{
		return *(norreza.RfqContext**)handle;
	}

	internal static unsafe void ReleaseWeakSlots(boost.OrderRecord*** slots)
	{
	}

	internal static unsafe NativeLayouts.DucIterator* AssignDucFromDubAlt(NativeLayouts.DubIterator* source, NativeLayouts.DucIterator* _Left)
	{
		*(long*)_Left = *(long*)source;
		return _Left;
	}

	/// <summary>
	/// Iterators are equal when their stored element addresses match exactly.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreDucIteratorsEqualAlt(NativeLayouts.DucIterator* _Left, NativeLayouts.DucIterator* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	/// <summary>
	/// Stores the element address in the iterator. The container pointer is not recorded, so later
	/// steps rely on the address alone.
	/// </summary>
	internal static unsafe NativeLayouts.DucIterator* InitDucIterator(NativeLayouts.DucIterator* self, ofh_ns.Trade* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(ofh_ns.Trade**)self = _Parg;
		return self;
	}

	internal static unsafe void NoOpDucAssign(NativeLayouts.DucIterator* _Left, NativeLayouts.DucIterator* _Right)
	{
	}

	internal static unsafe xt_ns.FillEventType.FillEventTypeEnum GetFillEventType(xt_ns.FillEventType* self)
	{
		return (xt_ns.FillEventType.FillEventTypeEnum)(*(int*)self);
	}

	/// <summary>
	/// The feed modifiers are combined as bit flags, so flags 1 and 4 give 5, and combining a value
	/// with itself leaves it unchanged.
	/// </summary>
	internal static ofh_ns.IOrderFillObserver.FeedModifiers CombineFeedModifiers(ofh_ns.IOrderFillObserver.FeedModifiers lhs, ofh_ns.IOrderFillObserver.FeedModifiers rhs)
	{
		return lhs | rhs;
	}

	internal static ofh_ns.IOrderFillObserver.OrderCallbackEnum CombineOrderCallbacks(ofh_ns.IOrderFillObserver.OrderCallbackEnum lhs, ofh_ns.IOrderFillObserver.OrderCallbackEnum rhs)
	{
		return lhs | rhs;
	}

	internal static unsafe long ToUnixTimeQuaternary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	internal static unsafe long ToUnixTimeQuinary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	internal static unsafe long ToUnixTimeSenary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	internal static unsafe ofh_ns.SomSyntheticOrder* GetSyntheticOrderFromDrz(boost.DrzHandle* handle)
	{
		return *(ofh_ns.SomSyntheticOrder**)handle;
	}

	internal static unsafe long ToUnixTimeSeptenary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	internal static unsafe long ToUnixTimeOctonary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	/// <summary>
	/// A plain numeric cast, so it is correct only while both enums give each rounding mode the
	/// same underlying value.
	/// </summary>
	internal static xt_ns.PriceCalculator.RoundingTypeEnum ToRoundingType(LanvoVan.JALVOZO.Rounding rounding)
	{
		return (xt_ns.PriceCalculator.RoundingTypeEnum)rounding;
	}

	internal static unsafe long ToUnixTimeNonary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	internal static unsafe long ToUnixTimeDenary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	/// <summary>
	/// Parses with the business layer's parser and the default name style, and returns its success
	/// flag.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TryParseProductName(norreza.ProdID* prod, NativeLayouts.StdString* sFmt)
	{
		return ParseProductName(GetBusinessLayer(), prod, sFmt, xt_fmt.NameStyle.Enum.Default);
	}

	internal static unsafe long ToUnixTimeUndenary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	internal static unsafe int GetProductTypeValue(xt_ns.ProductType.Value* a)
	{
		return *(int*)a;
	}

	/// <summary>
	/// An item is visible when it passes both restrictions independently.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanViewItem(ushort itemBroker, ushort itemCompany, ushort broker, [MarshalAs(UnmanagedType.U1)] bool canViewSingleBrokerDataOnly, ushort company, [MarshalAs(UnmanagedType.U1)] bool canViewSingleCompanyDataOnly)
	{
		// With the single-broker restriction off, any broker passes. With it on, only an exact
		// match does, so itemBroker 7 against broker 8 hides the item.
		bool brokerVisible = !canViewSingleBrokerDataOnly || itemBroker == broker;
		// The company test works the same way, so an item fails if either restriction is on and
		// its id differs.
		bool companyVisible = !canViewSingleCompanyDataOnly || itemCompany == company;
		return brokerVisible && companyVisible;
	}

	/// <summary>
	/// The allocator's first word is the array base, and each element takes 16 bytes, so _Pos 2
	/// gives base + 32.
	/// </summary>
	internal static unsafe boost.ZrPointer* GetZrAtIndex(NativeLayouts.ZqAllocator* allocator, ulong _Pos)
	{
		return (boost.ZrPointer*)(*(byte**)allocator + _Pos * 16ul);
	}

	internal static unsafe ofh_ns.Fill* GetFillFromHandle(boost.DwgHandle* handle)
	{
		return *(ofh_ns.Fill**)handle;
	}

	internal static unsafe void NoOpZqRange(NativeLayouts.ZqAllocator* allocator, boost.ZrPointer* _First, boost.ZrPointer* _Last)
	{
	}

	/// <summary>
	/// Returns a fixed ceiling that does not depend on the allocator's current state. The Bqd
	/// variant returns the same figure.
	/// </summary>
	internal static unsafe ulong GetZqMaxSize(NativeLayouts.ZqAllocator* allocator)
	{
		return 1152921504606846975ul;
	}

	internal static unsafe ulong GetBqdMaxSize(NativeLayouts.BqdAllocator* self)
	{
		return 1152921504606846975ul;
	}

	internal static unsafe boost.ZrPointer* GetZrValue(boost.ZrPointer* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Both construct and assign copy-construct into the destination, so the destination must not
	/// already hold a live value that needs destroying.
	/// </summary>
	internal static unsafe void ConstructZrAt(NativeLayouts.BqdAllocator* _Alval, boost.ZrPointer* _Pdest, boost.ZrPointer* _Src)
	{
		CopyConstructZr(_Pdest, _Src);
	}

	internal static unsafe void AssignZrAt(NativeLayouts.BqdAllocator* self, boost.ZrPointer* _Ptr, boost.ZrPointer* _Val)
	{
		CopyConstructZr(_Ptr, _Val);
	}

	internal static unsafe boost.ZrPointer* GetZrArg(boost.ZrPointer* _Arg)
	{
		return _Arg;
	}

	internal static unsafe boost.ZrPointer* GetZrArgAlt(boost.ZrPointer* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Forwards to the uninitialized copy with a zero argument and the non-scalar tag, so elements
	/// are copied one by one rather than by a bulk memory move. The return value comes from
	/// UninitializedCopyZr.
	/// </summary>
	internal static unsafe boost.ZrPointer* CopyZrRange(boost.ZrPointer* _First, boost.ZrPointer* _Last, boost.ZrPointer* _Dest, NativeLayouts.BqdAllocator* _Al)
	{
		return UninitializedCopyZr(_First, _Last, _Dest, _Al, 0L, new NativeLayouts._Nonscalar_ptr_iterator_tag());
	}

	internal static unsafe boost.ZrPointer* GetNullZr(boost.ZrPointer* _Ptr)
	{
		return null;
	}

	internal static unsafe boost.ZrPointer* GetZrPassthrough(boost.ZrPointer* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ThrowOutOfRange(NativeLayouts.out_of_range* e)
	{
		DestroyException((NativeLayouts.exception*)e);
	}

	internal static unsafe xt_ns.OpenClose* SetOpenClose(xt_ns.OpenClose* self, xt_ns.OpenClose.OpenCloseEnum e)
	{
		*(int*)self = (int)e;
		return self;
	}

	internal static unsafe long ToUnixTimeDuodenary(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	/// <summary>
	/// Same GCHandle scheme as the subscription slot: allocate once, read with GetInternalSession,
	/// then free once.
	/// </summary>
	internal static unsafe InternalSessionHandle* AllocateInternalSessionHandle(InternalSessionHandle* handle, LanvoVan.JALVOZO.Internal.InternalSession gcHandle)
	{
		*(IntPtr*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(gcHandle));
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeInternalSessionHandle(InternalSessionHandle* handle)
	{
		// The slot is zeroed after Free, so it no longer holds the released handle's value.
		GCHandle gcHandle = GCHandle.FromIntPtr(*(IntPtr*)handle);
		gcHandle.Free();
		*(long*)handle = 0L;
	}

	[SecuritySafeCritical]
	internal static unsafe LanvoVan.JALVOZO.Internal.InternalSession GetInternalSession(InternalSessionHandle* handle)
	{
		return (LanvoVan.JALVOZO.Internal.InternalSession)GCHandle.FromIntPtr(*(IntPtr*)handle).Target;
	}

	/// <summary>
	/// Leave must be called once for every Enter by the same thread. A Win32 critical section is
	/// recursive, so nested Enters need matching Leaves before another thread can enter.
	/// </summary>
	internal static unsafe void LeaveCriticalSectionWrapper(xt_ns.CriticalSection* e)
	{
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)e);
	}

	internal static unsafe void EnterCriticalSectionWrapper(xt_ns.CriticalSection* e)
	{
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)e);
	}

	internal static unsafe void DeleteCriticalSectionWrapper(xt_ns.CriticalSection* e)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)e);
	}

	/// <summary>
	/// Must run before the first Enter. DeleteCriticalSectionWrapper must come after the last Leave
	/// and before the memory is reused.
	/// </summary>
	internal static unsafe xt_ns.CriticalSection* InitializeCriticalSectionWrapper(xt_ns.CriticalSection* e)
	{
		InitializeCriticalSection((_RTL_CRITICAL_SECTION*)e);
		return e;
	}

	internal static unsafe long ToUnixTimeTredecimal(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	internal static unsafe void ThrowFormatError(boost.io.format_error* e)
	{
		DestroyException((NativeLayouts.exception*)e);
	}

	internal static unsafe void ThrowBadFormatString(boost.io.bad_format_string* e)
	{
		DestroyException((NativeLayouts.exception*)e);
	}

	internal static unsafe void ThrowTooFewArgs(boost.io.too_few_args* e)
	{
		DestroyException((NativeLayouts.exception*)e);
	}

	internal static unsafe void ThrowTooManyArgs(boost.io.too_many_args* e)
	{
		DestroyException((NativeLayouts.exception*)e);
	}

	/// <summary>
	/// The guard is reinterpreted as the map itself, so releasing the guard destroys the map it
	/// overlays.
	/// </summary>
	internal static unsafe void ReleaseDxuGuard(NativeLayouts.DxuGuard* guard)
	{
		DestroyDxzMap((NativeLayouts.DxzMap*)guard);
	}

	/// <summary>
	/// The routing provider answers below ignore their arguments: this check and the OBO check
	/// always return true, and the series and broker checks always return false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllowRouting(LanvoVan.JALVOZO.Internal.InternalSessionRoutingDataProvider* self)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DenySeriesRouting(LanvoVan.JALVOZO.Internal.InternalSessionRoutingDataProvider* self, NativeLayouts.StdString* strOrderTemplate, norreza.SeriesID* srs, IODCriteriaProxy* pProxy, xt_ns.ServerLoginInfo* pServerLoginInfo)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AllowOboRouting(LanvoVan.JALVOZO.Internal.InternalSessionRoutingDataProvider* self, NativeLayouts.StdString* oboUser, NativeLayouts.StdString* oboMGT, xt_ns.ServerLoginInfo* loginInfo)
	{
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool DenyBrokerRouting(LanvoVan.JALVOZO.Internal.InternalSessionRoutingDataProvider* self, NativeLayouts.StdString* oboUser, int exchangeId, ushort brokerId, NativeLayouts.StdString* member, NativeLayouts.StdString* group, NativeLayouts.StdString* trader)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreDxoIteratorsEqual(NativeLayouts.NativeLayoutBlock8_54* _Left, NativeLayouts.NativeLayoutBlock8_54* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	internal static unsafe NativeLayouts.DxvPointer* GetDxvAtOffset24(NativeLayouts.DydIterator* self)
	{
		return (NativeLayouts.DxvPointer*)(*(byte**)self + 24);
	}

	internal static unsafe void ClearDyeContainer(NativeLayouts.DyeVector* self)
	{
		DestroyDyeVector(self);
	}

	internal static unsafe void ClearDxyContainer(NativeLayouts.DxyContainer* container)
	{
		DestroyDxyContainer(container);
	}

	/// <summary>
	/// Frees the block whose address is held in the node's first word, not the node's own memory.
	/// </summary>
	internal static unsafe void DeleteDygNode(NativeLayouts.DygNode* node)
	{
		delete(*(void**)node);
	}

	/// <summary>
	/// Writes the node found for the key into the caller's iterator and returns that same iterator,
	/// so what a miss yields depends on FindNodeByKey.
	/// </summary>
	internal static unsafe NativeLayouts.NativeLayoutBlock8_54* FindDxoByKey(NativeLayouts.DxzMap* self, NativeLayouts.NativeLayoutBlock8_54* _Where, NativeLayouts.StdString* _Keyval)
	{
		*(void**)_Where = FindNodeByKey(self, _Keyval);
		return _Where;
	}

	internal static unsafe NativeLayouts.DyhAllocator* GetDyhAllocator(NativeLayouts.DyhAllocator* allocator)
	{
		return allocator;
	}

	internal static unsafe NativeLayouts.NativeLayoutBlock8_54* InitDxoFromNode(NativeLayouts.NativeLayoutBlock8_54* self, NativeLayouts.DylList._Node* _Pnode, NativeLayouts.NativeRecord32_34* _Plist)
	{
		*(NativeLayouts.DylList._Node**)self = _Pnode;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreDxoEqual(NativeLayouts.NativeLayoutBlock8_54* _Left, NativeLayouts.NativeLayoutBlock8_54* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal static unsafe NativeLayouts.DxvPointer* GetDxvAtOffset24Alt(NativeLayouts.DydIterator* self)
	{
		return (NativeLayouts.DxvPointer*)(*(byte**)self + 24);
	}

	internal static unsafe NativeLayouts.DylList._Node* GetDylNode(NativeLayouts.DydIterator* self)
	{
		return *(NativeLayouts.DylList._Node**)self;
	}

	internal static unsafe void NoOpDyo(NativeLayouts.SizedBlock32_06* block)
	{
	}

	/// <summary>
	/// The count is not consulted, and the whole node is released by a single delete. The Dyl and
	/// Dyt deallocators below behave the same way.
	/// </summary>
	internal static unsafe void DeallocateDyqNode(NativeLayouts.DypAllocator* allocator, NativeLayouts.DyqList._Node* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	[SpecialName]
	internal static unsafe NativeLayouts.DyhAllocator* AssignDyhAllocator(NativeLayouts.DyhAllocator* right, NativeLayouts.DyhAllocator* left)
	{
		return right;
	}

	internal static unsafe void DeallocateDylNode(NativeLayouts.DysAllocator* allocator, NativeLayouts.DylList._Node* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe NativeLayouts.DydIterator* InitDydFromNode(NativeLayouts.DydIterator* self, NativeLayouts.DylList._Node* _Pnode, NativeLayouts.NativeRecord32_34* _Plist)
	{
		*(NativeLayouts.DylList._Node**)self = _Pnode;
		return self;
	}

	internal static unsafe void DeallocateDytBlock(NativeLayouts.DyuAllocator* allocator, boost.io.detail.DytItem* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}

	internal static unsafe NativeLayouts.DyqList._Node** GetDyqNodeRef(NativeLayouts.DyqList._Node* _Pnode)
	{
		return (NativeLayouts.DyqList._Node**)_Pnode;
	}

	internal static unsafe NativeLayouts.DylList._Node** GetDylNodeRef(NativeLayouts.DylList._Node* _Pnode)
	{
		return (NativeLayouts.DylList._Node**)_Pnode;
	}

	internal static unsafe NativeLayouts.DylList* InitDylList(NativeLayouts.DylList* self, NativeLayouts.QmValue* _Parg, NativeLayouts.DyhAllocator* _Al)
	{
		return self;
	}

	internal static unsafe NativeLayouts.DyrIterator* InitDyrFromNode(NativeLayouts.DyrIterator* self, NativeLayouts.DylList._Node* _Pnode, NativeLayouts.NativeRecord32_34* _Plist)
	{
		*(NativeLayouts.DylList._Node**)self = _Pnode;
		return self;
	}

	internal static unsafe NativeLayouts.DywHolder* GetDywValue(NativeLayouts.DywHolder* self, NativeLayouts.QmValue _Parg)
	{
		return self;
	}

	/// <summary>
	/// Resets the iterator through the Dyd routine. This relies on both iterator kinds sharing the
	/// same layout.
	/// </summary>
	internal static unsafe NativeLayouts.NativeLayoutBlock8_54* ResetDxoIterator(NativeLayouts.NativeLayoutBlock8_54* _Ptr)
	{
		ResetDydIterator((NativeLayouts.DydIterator*)_Ptr);
		return _Ptr;
	}

	internal static unsafe NativeLayouts.locale* GetLocaleFromOptional(boost.optional_detail.OptionalBase* self, NativeLayouts.locale* p, boost.mpl.DxpTag tag)
	{
		return p;
	}

	internal static unsafe void* GetOptionalVoidPointer(boost.optional_detail.OptionalStorage* self)
	{
		return (void*)self;
	}

	internal static unsafe NativeLayouts.DxvPointer* InitDxvFromLogin(NativeLayouts.DxvPointer* self, sbyte** _Val1, xt_ns.ServerLoginInfo* _Val2)
	{
		ConstructDxwNode((NativeLayouts.DxwNode*)self, _Val1, _Val2);
		return self;
	}

	/// <summary>
	/// Builds a node holding a copy of _Val, then hands it to InsertDxwNode with false. The outcome
	/// is written into result, and that same pointer is returned.
	/// </summary>
	internal static unsafe NativeLayouts.DyyPair* FindDyyPair(NativeLayouts.DxzMap* self, NativeLayouts.DyyPair* result, NativeLayouts.DxvPointer* _Val)
	{
		NativeLayouts.DxwNode* node = BuildDxwNode((NativeLayouts.NativeRecord32_34*)self, _Val);
		InsertDxwNode(self, result, node, false);
		return result;
	}

	internal static unsafe boost.DxxVariant* AssignDxxFromProductType(boost.DxxVariant* self, xt_ns.ProductType.Value* x)
	{
		return AssignDxxFromProductTypeCore(self, x);
	}

	internal static unsafe boost.DxxVariant* AssignDxxFromString(boost.DxxVariant* self, sbyte** x)
	{
		return AssignDxxFromStringCore(self, x);
	}

	internal static unsafe NativeLayouts.StdString* GetStdStringFromDxv(NativeLayouts.DxvPointer* _Val)
	{
		return (NativeLayouts.StdString*)_Val;
	}

	internal static unsafe NativeLayouts.DxvPointer* GetDxvValue(NativeLayouts.DxvPointer* _Val)
	{
		return _Val;
	}

	internal static unsafe NativeLayouts.DysAllocator* AssignDysAllocator(NativeLayouts.DysAllocator* self, NativeLayouts.DyhAllocator* _Other)
	{
		return self;
	}

	/// <summary>
	/// Clears the flag's first byte. IsOptionalSet reads this same byte for optionals, so a cleared
	/// byte reads as empty.
	/// </summary>
	internal static unsafe boost.DyaFlag* ResetDyaFlag(boost.DyaFlag* flag)
	{
		*(sbyte*)flag = 0;
		return flag;
	}

	/// <summary>
	/// Each formatting item takes 152 bytes from the vector's base pointer, so _Pos 1 is base +
	/// 152. No bounds check is made.
	/// </summary>
	internal static unsafe boost.io.detail.DytItem* GetDytAtIndex(NativeLayouts.DyeVector* self, ulong _Pos)
	{
		return (boost.io.detail.DytItem*)(*(byte**)self + _Pos * 152ul);
	}

	/// <summary>
	/// Marks the optional as empty by zeroing its first byte. The contained value is not destroyed
	/// here.
	/// </summary>
	internal static unsafe boost.optional_detail.OptionalBase* ResetOptionalFlag(boost.optional_detail.OptionalBase* optional)
	{
		*(sbyte*)optional = 0;
		return optional;
	}

	internal static unsafe NativeLayouts.DzbComparer* GetDzbComparer(NativeLayouts.DzbComparer* _Ptr)
	{
		return _Ptr;
	}

	[SpecialName]
	internal static unsafe NativeLayouts.DzbComparer* AssignDzbComparer(NativeLayouts.DzbComparer* right, NativeLayouts.DzbComparer* left)
	{
		return right;
	}

	internal static unsafe NativeLayouts.DyrIterator* ResetDyrIterator(NativeLayouts.DyrIterator* _Ptr)
	{
		ResetDydIteratorAlt((NativeLayouts.DydIterator*)_Ptr);
		return _Ptr;
	}

	internal static unsafe NativeLayouts.DyuAllocator* GetDyuAllocator(NativeLayouts.DyuAllocator* _Ptr)
	{
		return _Ptr;
	}

	[SpecialName]
	internal static unsafe NativeLayouts.DyuAllocator* AssignDyuAllocator(NativeLayouts.DyuAllocator* right, NativeLayouts.DyuAllocator* left)
	{
		return right;
	}

	internal static unsafe ulong GetDxzMaxSize(NativeLayouts.DxzMap* self)
	{
		return 47058020596197835ul;
	}

	/// <summary>
	/// Rounds the bit count up to whole 32-bit words: 0 gives 0, 32 gives 1 and 33 gives 2.
	/// Addition binds before the shift, so the +31 does the rounding up.
	/// </summary>
	internal static ulong GetBitmapWordCount(ulong _Count)
	{
		return _Count + 31uL >> 5;
	}

	internal static unsafe NativeLayouts.NativeLayoutBlock8_54* ResetDxoIteratorAlt(NativeLayouts.NativeLayoutBlock8_54* _Ptr)
	{
		ResetDydIteratorAlt((NativeLayouts.DydIterator*)_Ptr);
		return _Ptr;
	}

	internal static unsafe ulong GetDyhMaxSize(NativeLayouts.DyhAllocator* self)
	{
		return 47058020596197835ul;
	}

	internal static unsafe xt_ns.ServerLoginInfo* GetServerLoginInfo(xt_ns.ServerLoginInfo* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeLayouts.DxvPointer* GetDxvArg(NativeLayouts.DxvPointer* _Arg)
	{
		return _Arg;
	}

	internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag CompareDytIterators(boost.io.detail.DytItem* _Right, boost.io.detail.DytItem* _Left)
	{
		return default(NativeLayouts._Nonscalar_ptr_iterator_tag);
	}

	internal static unsafe NativeLayouts.AfsHandle* AssignAfsFromDzb(NativeLayouts.AfsHandle* right, NativeLayouts.DzbComparer* left)
	{
		return right;
	}

	internal static unsafe NativeLayouts.DyrIterator* GetDyrArg(NativeLayouts.DyrIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe uint* GetUintValue(uint* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Member cleanup always runs. Bit 0 of flags then decides whether the memory itself is
	/// deleted, so flags 1 frees the object and flags 0 leaves its storage to the caller. Either
	/// way the original pointer is returned.
	/// </summary>
	internal static unsafe void* DestroyDxv(NativeLayouts.DxvPointer* pointer, uint flags)
	{
		DestroyDxvMembers(pointer);
		if ((flags & 1u) != 0u)
		{
			delete((void*)pointer);
		}
		return (void*)pointer;
	}

	internal static unsafe boost.io.detail.DytItem* GetDytAtIndexAlt(NativeLayouts.DyeVector* self, ulong _Pos)
	{
		return (boost.io.detail.DytItem*)(*(byte**)self + _Pos * 152ul);
	}

	/// <summary>
	/// Copies the vector's first word, its base pointer, into the iterator, so the iterator starts
	/// at element 0.
	/// </summary>
	internal static unsafe NativeLayouts.SizedBlock8_09* AssignDziFromDye(NativeLayouts.DyeVector* self, NativeLayouts.SizedBlock8_09* _Parg)
	{
		*(long*)_Parg = *(long*)self;
		return _Parg;
	}

	internal static long GetCurrentTimeTicks()
	{
		return ReadPreciseClock();
	}

	internal static unsafe uint* GetUintFromDzh(NativeLayouts.DzhHandle* handle)
	{
		return *(uint**)handle;
	}

	/// <summary>
	/// Any non-zero first byte counts as set. This is the byte that ResetOptionalFlag clears.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsOptionalSet(boost.optional_detail.OptionalBase* optional)
	{
		return *(byte*)optional != 0;
	}

	internal static unsafe ulong GetDyeMaxSize(NativeLayouts.DyeVector* self)
	{
		return 121360158379668102ul;
	}

	internal static unsafe void NoOpDyeRange(NativeLayouts.DyeVector* vector, boost.io.detail.DytItem* _First, boost.io.detail.DytItem* _Last)
	{
	}

	/// <summary>
	/// Moves the iterator through the Dxr routine, which relies on the two iterator layouts being
	/// the same.
	/// </summary>
	internal static unsafe NativeLayouts.DxsIterator* OffsetDxs(NativeLayouts.DxsIterator* self, long _Off)
	{
		OffsetDxr((NativeLayouts.DxrIterator*)self, _Off);
		return self;
	}

	internal static unsafe NativeLayouts.SizedBlock8_09* InitDziFromDyt(NativeLayouts.SizedBlock8_09* self, boost.io.detail.DytItem* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(boost.io.detail.DytItem**)self = _Parg;
		return self;
	}

	/// <summary>
	/// Moves by whole 152-byte items. A negative offset moves backward, so _Off -2 subtracts 304
	/// bytes. No range check is made.
	/// </summary>
	internal static unsafe NativeLayouts.SizedBlock8_09* OffsetDzi(NativeLayouts.SizedBlock8_09* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * 152L;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreDxqIteratorsEqual(NativeLayouts.DxqIterator* _Left, NativeLayouts.DxqIterator* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	internal static unsafe NativeLayouts.locale* GetLocaleFromOptionalAlt(boost.optional_detail.OptionalBase* self, NativeLayouts.locale* p, boost.mpl.DxpTag tag)
	{
		return p;
	}

	internal static unsafe ulong GetDyuMaxSize(NativeLayouts.DyuAllocator* self)
	{
		return 121360158379668102ul;
	}

	internal static unsafe NativeLayouts.DxqIterator* InitDxqFromDyt(NativeLayouts.DxqIterator* self, boost.io.detail.DytItem* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(boost.io.detail.DytItem**)self = _Parg;
		return self;
	}

	internal static unsafe NativeLayouts.DxqIterator* OffsetDxq(NativeLayouts.DxqIterator* self, long _Off)
	{
		*(long*)self = *(long*)self + _Off * 152L;
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool AreDxqEqual(NativeLayouts.DxqIterator* _Left, NativeLayouts.DxqIterator* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal static unsafe void* GetOptionalVoidPointerAlt(boost.optional_detail.OptionalStorage* self)
	{
		return (void*)self;
	}

	internal static unsafe void NoOpDxqAssign(NativeLayouts.DxqIterator* _Left, NativeLayouts.DxqIterator* _Right)
	{
	}

	/// <summary>
	/// Copy-constructs into the destination and deletes the destination storage if the copy throws.
	/// </summary>
	internal static unsafe void ConstructDxvAt(NativeLayouts.DyhAllocator* _Alval, NativeLayouts.DxvPointer* _Pdest, NativeLayouts.DxvPointer* _Src)
	{
		bool constructed = false;
		try
		{
			// A null destination skips the copy, but constructed still becomes true, so nothing is
			// deleted in that case.
			if (_Pdest != null)
			{
				CopyConstructDxv(_Pdest, _Src);
			}
			constructed = true;
		}
		finally
		{
			// The destination storage is deleted only when CopyConstructDxv threw before
			// constructed was set, and the exception then continues to propagate.
			if (!constructed)
			{
				delete((void*)_Pdest, (void*)_Pdest);
			}
		}
	}

	internal static unsafe NativeLayouts.BcvValue* GetBcvValue(NativeLayouts.BcvValue* x)
	{
		return x;
	}

	/// <summary>
	/// Returns the pointer to the larger value, and on a tie the left one, so 5 against 5 yields
	/// _Left.
	/// </summary>
	internal static unsafe ulong* MaxUlongPointer(ulong* _Left, ulong* _Right)
	{
		return (*_Left >= *_Right) ? _Left : _Right;
	}

	/// <summary>
	/// Destroys the item in place and does not release its memory. The allocator argument is not
	/// used.
	/// </summary>
	internal static unsafe void DeallocateDytAt(NativeLayouts.DyuAllocator* _Alval, boost.io.detail.DytItem* _Pdest)
	{
		DestroyDytItem(_Pdest);
	}

	internal static unsafe NativeLayouts.DyrIterator* GetDyrValue(NativeLayouts.DyrIterator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe uint* GetNullUintPointer(uint* value)
	{
		return null;
	}
}
