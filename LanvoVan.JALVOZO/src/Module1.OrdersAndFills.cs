/*
 * Connects managed objects and native order, fill and fill-map structures through raw pointers.
 * Managed objects reach native memory as GCHandles whose 64-bit value sits in the first eight
 * bytes of a root struct: a Create helper allocates and stores the handle, a Get helper casts the
 * target back, and a Free helper releases it and zeroes the root. Native records are read through
 * first-field casts and fixed byte strides. Enum wrappers are read and written as 4-byte ints or
 * single signed bytes. The change-tracking setters update a value and raise a dirty flag that the
 * caller shares across calls. Fill-map iterators are handled as one node pointer, with each node's
 * entry 24 bytes into the node.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using LanvoVan.JALVOZO;
using LanvoVan.JALVOZO.CustomerDefaults;

internal partial class Module1
{
    /// <summary>
    /// Turns the stored 64-bit value back into a GCHandle, frees it, then zeroes the root so the
    /// slot reads as empty. After that, converting the root again hands IntPtr.Zero to the GCHandle
    /// conversion, which throws InvalidOperationException. A second free, or a get after the free,
    /// therefore fails loudly instead of using a released handle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeEntriesHandle(OrderDefaultEntriesRoot* pTA)
    {
        IntPtr intPtr = new IntPtr(*(long*)pTA);
        System.Runtime.InteropServices.GCHandle value = (System.Runtime.InteropServices.GCHandle)intPtr;
        value.Free();
        *(long*)pTA = 0L;
    }

    /// <summary>
    /// Same release sequence as FreeEntriesHandle, for a single-entry root made by
    /// CreateEntryHandle. The entry object is kept reachable from native memory only while this
    /// handle is alive.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeEntryHandle(OrderDefaultEntryRoot* pTA)
    {
        IntPtr intPtr = new IntPtr(*(long*)pTA);
        System.Runtime.InteropServices.GCHandle value = (System.Runtime.InteropServices.GCHandle)intPtr;
        value.Free();
        *(long*)pTA = 0L;
    }

    /// <summary>
    /// Replaces the object the existing handle refers to without allocating a new handle, so the
    /// root value written by CreateEntryHandle stays the same. The root must already hold a live
    /// handle; on a zeroed root the conversion throws.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe OrderDefaultEntryRoot* SetEntryHandleTarget(OrderDefaultEntryRoot* pTA, OrderDefaultEntry t)
    {
        IntPtr intPtr = new IntPtr(*(long*)pTA);
        System.Runtime.InteropServices.GCHandle value = (System.Runtime.InteropServices.GCHandle)intPtr;
        value.Target = (object)t;
        return pTA;
    }

    /// <summary>
    /// Returns the handle's current target cast to OrderDefaultEntry. Between CreateEntryHandle and
    /// the first SetEntryHandleTarget this is null, because the handle was allocated around null. A
    /// target of any other type throws InvalidCastException at the cast.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe OrderDefaultEntry GetEntryFromHandle(OrderDefaultEntryRoot* pTA)
    {
        IntPtr intPtr = new IntPtr(*(long*)pTA);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (OrderDefaultEntry)gcHandle.Target;
    }

    /// <summary>
    /// Allocates a handle with no target and writes its value into the first eight bytes of the
    /// root. It is filled by SetEntryHandleTarget and released by FreeEntryHandle; without that
    /// free, the handle stays allocated.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe OrderDefaultEntryRoot* CreateEntryHandle(OrderDefaultEntryRoot* pTA)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(long*)pTA = intPtr.ToInt64();
        return pTA;
    }

    internal static unsafe ushort ReadIteratorStatus(OrderDefaultsIterator* iterator)
    {
        return 0;
    }
    /// <summary>
    /// Allocates a handle around the collection, which keeps the collection reachable until
    /// FreeEntriesHandle runs. Any handle value already in the root is overwritten without being
    /// freed, so the root should be empty when this is called.
    /// </summary>
    internal static unsafe OrderDefaultEntriesRoot* StoreEntriesHandle(OrderDefaultEntriesRoot* a, ReadOnlyCollection<OrderDefaultEntry> t)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)t);
        *(long*)a = intPtr.ToInt64();
        return a;
    }
    /// <summary>
    /// Reads the collection back from a root written by StoreEntriesHandle. The caller gets the
    /// same collection instance the handle holds.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ReadOnlyCollection<OrderDefaultEntry> GetEntriesFromHandle(OrderDefaultEntriesRoot* a)
    {
        IntPtr intPtr = new IntPtr(*(long*)a);
        System.Runtime.InteropServices.GCHandle h = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (ReadOnlyCollection<OrderDefaultEntry>)h.Target;
    }

    /// <summary>
    /// Each ConvertTmToTime64 variant in this class has the same body: it passes the tm pointer to
    /// _mktime64 and returns that result unchanged.
    /// </summary>
    internal static unsafe long ConvertTmToTime64(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe long ConvertTmToTime64Second(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe long ConvertTmToTime64Third(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Reads neither argument and returns a as passed, so the any-pointer slot keeps its previous
    /// contents. The other InitAnyPointerFrom helpers here do the same.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* InitAnyPointerFromBasicOrderHandle(boost.detail.sp_any_pointer* a, boost.BklHandle* b)
    {
        return a;
    }

    internal static unsafe boost.detail.sp_any_pointer* InitAnyPointerFromAlgoChildOrder(boost.detail.sp_any_pointer* a, ofh_ns.AlgoExchangeChildOrder* b)
    {
        return a;
    }

    /// <summary>
    /// Returns null for any type_info. GetAlgoSyntheticOrderDeleter and GetDomTypeInfo return null
    /// in the same way.
    /// </summary>
    internal static unsafe void* GetBasicOrderDeleter(boost.detail.BasicOrderCountedImpl* a, type_info* b)
    {
        return null;
    }

    internal static unsafe long ConvertTmToTime64Fourth(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// The handle's first pointer-sized field is the order pointer, so reading it as a BasicOrder**
    /// yields the order. No count or ownership is changed.
    /// </summary>
    internal static unsafe ofh_ns.BasicOrder* GetBasicOrder(boost.BklHandle* a)
    {
        return *(ofh_ns.BasicOrder**)a;
    }

    internal static unsafe ofh_ns.AlgoSyntheticOrder* GetAlgoSyntheticOrderFromPointer(boost.AlgoSyntheticOrderPointer* a)
    {
        return *(ofh_ns.AlgoSyntheticOrder**)a;
    }

    internal static unsafe long ConvertTmToTime64Fifth(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe boost.detail.sp_any_pointer* InitAnyPointerFromAlgoSyntheticOrderHandle(boost.detail.sp_any_pointer* a, boost.AlgoSyntheticOrderSharedPointer* b)
    {
        return a;
    }

    internal static unsafe boost.detail.sp_any_pointer* InitAnyPointerFromAlgoSyntheticOrder(boost.detail.sp_any_pointer* a, ofh_ns.AlgoSyntheticOrder* b)
    {
        return a;
    }

    internal static unsafe void* GetAlgoSyntheticOrderDeleter(boost.detail.AlgoSyntheticOrderCountedImpl* a, type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Enum wrappers here hold their value as a 4-byte int at offset 0. The cast does no range
    /// check, so a stored number with no named member comes back as an unnamed enum value.
    /// </summary>
    internal static unsafe NativeContracts.AlgoOrderDisconnectAction.AlgoOrderDisconnectActionEnum GetAlgoOrderDisconnectAction(NativeContracts.AlgoOrderDisconnectAction* a)
    {
        return (NativeContracts.AlgoOrderDisconnectAction.AlgoOrderDisconnectActionEnum)(*(int*)a);
    }

    /// <summary>
    /// Writes newValue into oldValue and sets isDirty only when the stored bytes differ. The flag
    /// is set and never cleared here, so one flag can collect changes across several setter calls.
    /// For example, with old false and new true, old becomes true and dirty becomes true; a later
    /// call with equal values leaves dirty true.
    /// </summary>
    internal static unsafe void SetBoolIfChanged(bool* oldValue, bool* newValue, bool* isDirty)
    {
        byte value = *(byte*)newValue;
        if (*(byte*)oldValue != value)
        {
            *(byte*)oldValue = value;
            *isDirty = true;
        }
    }

    /// <summary>
    /// Same compare-then-write rule for ints. Old 5 and new 5 changes nothing; old 5 and new 7
    /// stores 7 and sets the flag.
    /// </summary>
    internal static unsafe void SetIntIfChanged(int* oldValue, int* newValue, bool* isDirty)
    {
        int value = *newValue;
        if (*oldValue != value)
        {
            *oldValue = value;
            *isDirty = true;
        }
    }

    internal static unsafe void SetLongIfChanged(long* oldValue, long* newValue, bool* isDirty)
    {
        long value = *newValue;
        if (*oldValue != value)
        {
            *oldValue = value;
            *isDirty = true;
        }
    }

    internal static unsafe long ConvertTmToTime64Sixth(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe NativeContracts.AutospreaderLegType.AutospreaderLegTypeEnum GetAutospreaderLegType(NativeContracts.AutospreaderLegType* a)
    {
        return (NativeContracts.AutospreaderLegType.AutospreaderLegTypeEnum)(*(int*)a);
    }

    /// <summary>
    /// Writes the enum as a 4-byte int and returns the wrapper so the call can be chained. The
    /// other Set helpers for int-backed enums work the same way.
    /// </summary>
    internal static unsafe NativeContracts.AutospreaderLegType* SetAutospreaderLegType(NativeContracts.AutospreaderLegType* a, NativeContracts.AutospreaderLegType.AutospreaderLegTypeEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    /// <summary>
    /// Copies the first int of the leg order info into the wrapper, which relies on the leg type
    /// being the leading 4 bytes of ASLegOrderInfo.
    /// </summary>
    internal static unsafe NativeContracts.AutospreaderLegType* CopyAutospreaderLegType(ofh_ns.ASLegOrderInfo* a, NativeContracts.AutospreaderLegType* b)
    {
        *(int*)b = *(int*)a;
        return b;
    }

    internal static unsafe long ConvertTmToTime64Seventh(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Reads the array base from the first field and skips iOrder plus one elements of 48 bytes
    /// each. For example, iOrder 0 gives base + 48 and iOrder 2 gives base + 144. There is no
    /// bounds check, so the caller must keep iOrder + 1 inside the array.
    /// </summary>
    internal static unsafe NativeLayouts.StdString* GetChildrenOrderInfoNext(ofh_ns.ChildrenOrderInfo* a, ulong iOrder)
    {
        return (NativeLayouts.StdString*)(*(byte**)a + (iOrder + 1ul) * 48ul);
    }

    /// <summary>
    /// Indexes from the stored base with a 48-byte stride; _Pos 3 lands at base + 144. The caller
    /// must keep _Pos within the array.
    /// </summary>
    internal static unsafe ofh_ns.ChildOrderInfo* GetChildOrderInfoAt(NativeLayouts.AxjType* a, ulong _Pos)
    {
        return (ofh_ns.ChildOrderInfo*)(*(byte**)a + _Pos * 48ul);
    }

    internal static unsafe NativeLayouts.StdString* GetChildrenOrderInfoBase(ofh_ns.ChildrenOrderInfo* a)
    {
        return *(NativeLayouts.StdString**)a;
    }

    /// <summary>
    /// Same indexing with an 88-byte stride; _Pos 2 lands at base + 176.
    /// </summary>
    internal static unsafe ofh_ns.ChildrenOrderInfo* GetChildrenOrderInfoAt(NativeLayouts.AbcAllocator* a, ulong _Pos)
    {
        return (ofh_ns.ChildrenOrderInfo*)(*(byte**)a + _Pos * 88ul);
    }

    internal static unsafe long ConvertTmToTime64Eighth(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe int* ReturnIntPointer(int* _Val)
    {
        return _Val;
    }

    internal static unsafe boost.detail.sp_any_pointer* InitAnyPointerFromOrderHandle(boost.detail.sp_any_pointer* a, boost.OrderPointer* b)
    {
        return a;
    }

    internal static unsafe void SetShortIfChanged(short* oldValue, short* newValue, bool* isDirty)
    {
        short value = *newValue;
        if (*oldValue != value)
        {
            *oldValue = value;
            *isDirty = true;
        }
    }

    /// <summary>
    /// The arithmetic counts in ints, so _Pos 3 lands 12 bytes past the base pointer stored at a.
    /// </summary>
    internal static unsafe int* GetIntAt(NativeLayouts.AmlType* a, ulong _Pos)
    {
        return *(int**)a + _Pos;
    }

    internal static unsafe long ConvertTmToTime64Ninth(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// This and GetSyntheticOrderAlternate read the same leading pointer field and return identical
    /// results.
    /// </summary>
    internal static unsafe ofh_ns.SyntheticOrder* GetSyntheticOrder(boost.SyntheticOrderPointer* a)
    {
        return *(ofh_ns.SyntheticOrder**)a;
    }

    internal static unsafe ofh_ns.SyntheticOrder* GetSyntheticOrderAlternate(boost.SyntheticOrderPointer* a)
    {
        return *(ofh_ns.SyntheticOrder**)a;
    }

    internal static unsafe ofh_ns.AlgoSyntheticOrder* GetAlgoSyntheticOrder(boost.AlgoSyntheticOrderSharedPointer* a)
    {
        return *(ofh_ns.AlgoSyntheticOrder**)a;
    }

    internal static unsafe ofh_ns.AlgoSyntheticOrder* GetAlgoSyntheticOrderAlternate(boost.AlgoSyntheticOrderSharedPointer* a)
    {
        return *(ofh_ns.AlgoSyntheticOrder**)a;
    }

    internal static unsafe NativeContracts.SlicerType* SetSlicerType(NativeContracts.SlicerType* a, NativeContracts.SlicerType.SlicerTypeEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    internal static unsafe NativeContracts.SlicerType.SlicerTypeEnum GetSlicerType(NativeContracts.SlicerType* a)
    {
        return (NativeContracts.SlicerType.SlicerTypeEnum)(*(int*)a);
    }

    internal static unsafe NativeContracts.SyntheticOrderModifier* SetSyntheticOrderModifier(NativeContracts.SyntheticOrderModifier* a, NativeContracts.SyntheticOrderModifier.SyntheticOrderModifierEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    internal static unsafe NativeContracts.SyntheticOrderModifier.SyntheticOrderModifierEnum GetSyntheticOrderModifier(NativeContracts.SyntheticOrderModifier* a)
    {
        return (NativeContracts.SyntheticOrderModifier.SyntheticOrderModifierEnum)(*(int*)a);
    }

    internal static unsafe NativeContracts.SyntheticOrderStatus* SetSyntheticOrderStatus(NativeContracts.SyntheticOrderStatus* a, NativeContracts.SyntheticOrderStatus.SyntheticOrderStatusEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    internal static unsafe NativeContracts.SyntheticOrderStatus.SyntheticOrderStatusEnum GetSyntheticOrderStatus(NativeContracts.SyntheticOrderStatus* a)
    {
        return (NativeContracts.SyntheticOrderStatus.SyntheticOrderStatusEnum)(*(int*)a);
    }

    internal static unsafe NativeContracts.OrderCategory* SetOrderCategory(NativeContracts.OrderCategory* a, NativeContracts.OrderCategory.OrderCategoryEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    /// <summary>
    /// Compares the wrapper's stored int with the raw enum value and writes only on a change,
    /// setting isDirty the same way SetIntIfChanged does.
    /// </summary>
    internal static unsafe void SetOrderCategoryIfChanged(NativeContracts.OrderCategory* oldValue, NativeContracts.OrderCategory.OrderCategoryEnum* newValue, bool* isDirty)
    {
        int value = *(int*)newValue;
        if (*(int*)oldValue != value)
        {
            *(int*)oldValue = value;
            *isDirty = true;
        }
    }

    internal static unsafe NativeContracts.ChildManagedStatus* SetChildManagedStatus(NativeContracts.ChildManagedStatus* a, NativeContracts.ChildManagedStatus.ChildManagedStatusEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    /// <summary>
    /// Returns its argument unchanged, like the other Forward helpers in this class.
    /// </summary>
    internal static unsafe NativeLayouts.StdString* ForwardStdString(NativeLayouts.StdString* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeContracts.OrderClassType.OrderClassTypeEnum GetOrderClassType(NativeContracts.OrderClassType* a)
    {
        return (NativeContracts.OrderClassType.OrderClassTypeEnum)(*(int*)a);
    }

    /// <summary>
    /// Delegates to IsBasicOrderWorking; the U1 return marshaling makes the bool a single byte when
    /// it crosses to native code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBasicOrderActive(ofh_ns.BasicOrder* a)
    {
        return IsBasicOrderWorking(a);
    }

    internal static unsafe int GetOrderRestrictionValue(NativeContracts.OrderRestriction.Value* a)
    {
        return *(int*)a;
    }

    internal static unsafe NativeContracts.RelatedLinkType.RelatedLinkTypeEnum GetRelatedLinkType(NativeContracts.RelatedLinkType* a)
    {
        return (NativeContracts.RelatedLinkType.RelatedLinkTypeEnum)(*(int*)a);
    }

    /// <summary>
    /// The code is one signed byte, widened with its sign before the comparison with the enum's int
    /// value. A stored byte 0xFF therefore equals an enum value of -1, not 255.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBuySellCodeEqual(tt_agileenum_ns.BuySellCode* a, norreza.BuySellCodesEnum rhs)
    {
        return *(sbyte*)a == (int)rhs;
    }

    internal static unsafe NativeContracts.OrderStatus* SetOrderStatus(NativeContracts.OrderStatus* a, NativeContracts.OrderStatus.OrderStatusEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    internal static unsafe NativeContracts.HoldOrderFeatures* SetHoldOrderFeatures(NativeContracts.HoldOrderFeatures* a, NativeContracts.HoldOrderFeatures.HoldOrderFeaturesEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    internal static unsafe NativeContracts.ExchangeOrderType* SetExchangeOrderType(NativeContracts.ExchangeOrderType* a, NativeContracts.ExchangeOrderType.ExchangeOrderTypeEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    internal static unsafe NativeContracts.ExchangeOrderType.ExchangeOrderTypeEnum GetExchangeOrderType(NativeContracts.ExchangeOrderType* a)
    {
        return (NativeContracts.ExchangeOrderType.ExchangeOrderTypeEnum)(*(int*)a);
    }

    /// <summary>
    /// Passes 64 as the destination capacity, so strncpy_s bounds the copy by the buffer size as
    /// well as by _Count. Its return code is passed back unchanged.
    /// </summary>
    internal static unsafe int CopyStringToBuffer64(g.CharBuffer64* _Dest, sbyte* _Source, ulong _Count)
    {
        return strncpy_s((sbyte*)_Dest, 64ul, _Source, _Count);
    }

    internal static unsafe NativeContracts.BuySell* SetBuySell(NativeContracts.BuySell* a, NativeContracts.BuySell.BuySellEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    internal static unsafe NativeContracts.BuySell.BuySellEnum GetBuySell2(NativeContracts.BuySell* a)
    {
        return (NativeContracts.BuySell.BuySellEnum)(*(int*)a);
    }

    internal static unsafe long ConvertTmToTime64Eleventh(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Copies the first eight bytes of a into b and returns b.
    /// </summary>
    internal static unsafe NativeLayouts.OhIterator* CopyStdOh(NativeLayouts.AaxAllocator* a, NativeLayouts.OhIterator* b)
    {
        *(long*)b = *(long*)a;
        return b;
    }

    internal static unsafe ofh_ns.Fill* GetFill(boost.FillRecord* a)
    {
        return *(ofh_ns.Fill**)a;
    }

    /// <summary>
    /// Each TryGet wrapper here calls its typed TryGet...Value counterpart with the fourth argument
    /// fixed to false and returns that method's result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetAggregateContainer(CoreClass* a, short key, tt_coreclass_ns.AggregateAgileContainer* value)
    {
        return TryGetAggregateContainerValue(a, key, value, false);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetChar(CoreClass* a, short key, char* value)
    {
        return TryGetCharValue(a, key, value, false);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetShort(CoreClass* a, short key, short* value)
    {
        return TryGetShortValue(a, key, value, false);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetLong(CoreClass* a, short key, long* value)
    {
        return TryGetLongValue(a, key, value, false);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetDouble(CoreClass* a, short key, double* value)
    {
        return TryGetDoubleValue(a, key, value, false);
    }

    /// <summary>
    /// Stores the address of the long, not its value, so the long must stay valid until the wrapper
    /// has been written. GetEightByteIntegerValue and the WriteLong helpers read that address back.
    /// </summary>
    internal static unsafe tt_stream_ns.detail.EightByteIntegerWrapper* SetEightByteIntegerWrapper(tt_stream_ns.detail.EightByteIntegerWrapper* a, long* t)
    {
        *(long**)a = t;
        return a;
    }

    /// <summary>
    /// The stream argument is not used; only the buffer and the value reach WriteCharValue. The
    /// other ToBuffer and ToReader write helpers follow the same pattern.
    /// </summary>
    internal static unsafe void WriteCharToBuffer(tt_stream_ns.Stream* stream, NTLSStorage.FastStreamBuffer* buffer, char* value)
    {
        WriteCharValue(buffer, value);
    }

    internal static unsafe void WriteCharToReader(tt_stream_ns.Stream* stream, ttm.api.cTTMDataStreamingReader* buffer, char* value)
    {
        WriteCharValue(buffer, value);
    }

    internal static unsafe void WriteShortToBuffer(tt_stream_ns.Stream* stream, NTLSStorage.FastStreamBuffer* buffer, short* value)
    {
        WriteShortValue(buffer, value);
    }

    internal static unsafe void WriteShortToReader(tt_stream_ns.Stream* stream, ttm.api.cTTMDataStreamingReader* buffer, short* value)
    {
        WriteShortValue(buffer, value);
    }

    internal static unsafe void WriteEightByteIntegerWrapper(tt_stream_ns.Stream* a, tt_stream_ns.detail.EightByteIntegerWrapper* value)
    {
        WriteEightByteIntegerValue(a, value);
    }

    internal static unsafe void WriteDoubleToBuffer(tt_stream_ns.Stream* stream, NTLSStorage.FastStreamBuffer* buffer, double* value)
    {
        WriteDoubleValue(buffer, value);
    }

    internal static unsafe void WriteDoubleToReader(tt_stream_ns.Stream* stream, ttm.api.cTTMDataStreamingReader* buffer, double* value)
    {
        WriteDoubleValue(buffer, value);
    }

    /// <summary>
    /// Takes the long pointer held in the wrapper's first field and passes that pointer, not the
    /// value, to WriteLongValue.
    /// </summary>
    internal static unsafe void WriteLongToBuffer(tt_stream_ns.Stream* stream, NTLSStorage.FastStreamBuffer* buffer, tt_stream_ns.detail.EightByteIntegerWrapper* eightByteIntegerWrapper)
    {
        WriteLongValue(buffer, *(long**)eightByteIntegerWrapper);
    }

    internal static unsafe void WriteLongToReader(tt_stream_ns.Stream* stream, ttm.api.cTTMDataStreamingReader* buffer, tt_stream_ns.detail.EightByteIntegerWrapper* eightByteIntegerWrapper)
    {
        WriteLongValue(buffer, *(long**)eightByteIntegerWrapper);
    }

    internal static unsafe long* GetEightByteIntegerValue(tt_stream_ns.detail.EightByteIntegerWrapper* a)
    {
        return *(long**)a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetInt(CoreClass* a, short key, int* value)
    {
        return TryGetIntValue(a, key, value, false);
    }

    internal static unsafe NativeLayouts.ApdAllocator* ReturnApdAllocator(NativeLayouts.ApdAllocator* a)
    {
        return a;
    }

    /// <summary>
    /// Treats the aggregate container as a CoreClass at the same address and reads it from the
    /// stream. WriteAggregateContainer does the same for writing.
    /// </summary>
    internal static unsafe void ReadAggregateContainer(tt_coreclass_ns.AggregateAgileContainer* a, tt_stream_ns.FasterWireStreamBase* stream)
    {
        ReadCoreClass((CoreClass*)a, stream);
    }

    internal static unsafe void WriteAggregateContainer(tt_coreclass_ns.AggregateAgileContainer* a, tt_stream_ns.FasterWireStreamBase* stream)
    {
        WriteCoreClass((CoreClass*)a, stream);
    }

    internal static unsafe norreza.BuySellCodesEnum GetBuySellCode(tt_agileenum_ns.BuySellCode* a)
    {
        return (norreza.BuySellCodesEnum)(*(sbyte*)a);
    }

    internal static unsafe norreza.BuySellCodesEnum GetBuySellCodeAlternate(tt_agileenum_ns.BuySellCode* a)
    {
        return (norreza.BuySellCodesEnum)(*(sbyte*)a);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSeriesCombCodeEqual(tt_agileenum_ns.DebugValue* a, norreza.SeriesCombCodesEnum rhs)
    {
        return *(short*)a == (int)rhs;
    }

    /// <summary>
    /// Widens the 2-byte value at y and compares it with the 4-byte value at x, so 5 and 5 compare
    /// equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsSeriesCombCodeDifferent(tt_agileenum_ns.DebugValue* y, norreza.SeriesCombCodesEnum* x)
    {
        return *(short*)y != *(int*)x;
    }

    internal static unsafe long ConvertTmToTime64Twelfth(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Narrows the enum to one signed byte, so a value of 200 would be stored as -56.
    /// SetBuySellCode and SetBuySellCodeFromInt narrow the same way.
    /// </summary>
    internal static unsafe tt_agileenum_ns.PriceDisplayFormatHandle* SetPriceDisplayType(tt_agileenum_ns.PriceDisplayFormatHandle* a, NativeContracts.PriceDisplayType.PriceDisplayTypeEnum t)
    {
        *(sbyte*)a = (sbyte)t;
        return a;
    }

    internal static unsafe boost.detail.sp_any_pointer* InitAnyPointerFromFillRecord(boost.detail.sp_any_pointer* a, boost.FillRecord* b)
    {
        return a;
    }

    internal static unsafe boost.detail.sp_any_pointer* InitAnyPointerFromFill(boost.detail.sp_any_pointer* a, ofh_ns.Fill* b)
    {
        return a;
    }

    internal static unsafe void* GetDomTypeInfo(boost.detail.FillCountedImpl* a, type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Does nothing for null. Otherwise it runs DestructFill and then frees the memory, so the
    /// pointer must not be used afterward.
    /// </summary>
    internal static unsafe void DeleteFill(ofh_ns.Fill* x)
    {
        if (x != null)
        {
            DestructFill(x);
            delete((void*)x);
        }
    }

    /// <summary>
    /// Always runs DestructFill, and bit 0 of b decides whether the memory is also freed: b = 1
    /// destructs and frees, b = 0 only destructs. The same address is returned either way, and
    /// after a free it must not be dereferenced.
    /// </summary>
    internal static unsafe void* DestroyFill(ofh_ns.Fill* a, uint b)
    {
        DestructFill(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe int CopyStringToBuffer26(g.CharBuffer26* _Dest, sbyte* _Source, ulong _Count)
    {
        return strncpy_s((sbyte*)_Dest, 26ul, _Source, _Count);
    }

    internal static unsafe NativeContracts.PartialFill* SetPartialFill(NativeContracts.PartialFill* a, NativeContracts.PartialFill.PartialFillEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    internal static unsafe NativeContracts.PartialFill.PartialFillEnum GetPartialFill(NativeContracts.PartialFill* a)
    {
        return (NativeContracts.PartialFill.PartialFillEnum)(*(int*)a);
    }

    internal static unsafe tt_agileenum_ns.BuySellCode* SetBuySellCode(tt_agileenum_ns.BuySellCode* a, NativeContracts.BuySell.BuySellEnum t)
    {
        *(sbyte*)a = (sbyte)t;
        return a;
    }

    /// <summary>
    /// Returns a without copying anything from b.
    /// </summary>
    internal static unsafe NativeLayouts.EmptyAllocator* AssignEmptyAllocator(NativeLayouts.EmptyAllocator* a, NativeLayouts.EmptyAllocator* b)
    {
        return a;
    }

    internal static unsafe void SetBuySellCodeRaw(tt_agileenum_ns.BuySellCode* a, sbyte rhs)
    {
        *(sbyte*)a = rhs;
    }

    internal static unsafe void SetBuySellCodeFromInt(tt_agileenum_ns.BuySellCode* a, int rhs, boost.EnableIfDummy* unused)
    {
        *(sbyte*)a = (sbyte)rhs;
    }

    internal static unsafe void FreeSbyte(sbyte* x)
    {
        ReleaseNativeBuffer((void*)x);
    }

    /// <summary>
    /// Frees the buffer and nulls the caller's pointer, so later code sees null instead of a
    /// released address.
    /// </summary>
    internal static unsafe void FreeAndNullSbyte(sbyte** pTA)
    {
        ReleaseNativeBuffer(*pTA);
        *pTA = null;
    }

    internal static unsafe long ConvertTmToTime64Thirteenth(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe long ConvertTmToTime64Fourteenth(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// The event args begin with the Fill pointer. Both the start-of-day event and the
    /// first-realtime event pass it to HandleFillAdded, so the two kinds are handled identically.
    /// </summary>
    internal static unsafe void OnSodFillAdded(FillsSubscriptionNativeObserver* a, ofh_ns.IOrderFillObserver.SODFillAddedEventArgs* eventArgs)
    {
        HandleFillAdded(a, *(ofh_ns.Fill**)eventArgs);
    }

    internal static unsafe void OnFirstRealtimeFillAdded(FillsSubscriptionNativeObserver* a, ofh_ns.IOrderFillObserver.FirstRealtimeFillAddedEventArgs* eventArgs)
    {
        HandleFillAdded(a, *(ofh_ns.Fill**)eventArgs);
    }

    /// <summary>
    /// Casts the base to the full FillMap at the same address before destroying it, which relies on
    /// the base being the map's leading part.
    /// </summary>
    internal static unsafe void DestroyFillMapBase(NativeLayouts.FillMapBase* a)
    {
        DestroyFillMap((NativeLayouts.FillMap*)a);
    }

    internal static unsafe void DestroyFillListBase(NativeLayouts.FillListBase* a)
    {
    }

    internal static unsafe void DestroyDequeIteratorBase(NativeLayouts.DequeIteratorBase* a)
    {
    }

    /// <summary>
    /// The fills subscription and the fill observer use the same handle lifecycle as the
    /// order-default entries: Create allocates and stores, Get casts the target back, and Free
    /// releases and zeroes.
    /// </summary>
    internal static unsafe InternalFillsSubscriptionRoot* CreateInternalFillsHandle(InternalFillsSubscriptionRoot* pTA, InternalFillsSubscription t)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)t);
        *(long*)pTA = intPtr.ToInt64();
        return pTA;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeInternalFillsHandle(InternalFillsSubscriptionRoot* pTA)
    {
        IntPtr intPtr = new IntPtr(*(long*)pTA);
        System.Runtime.InteropServices.GCHandle value = (System.Runtime.InteropServices.GCHandle)intPtr;
        value.Free();
        *(long*)pTA = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe InternalFillsSubscription GetInternalFillsSubscription(InternalFillsSubscriptionRoot* pTA)
    {
        IntPtr intPtr = new IntPtr(*(long*)pTA);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (InternalFillsSubscription)gcHandle.Target;
    }

    internal static unsafe FillObserverRoot* CreateFillObserverHandle(FillObserverRoot* pTA, IFillSubscriptionObserver t)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((object)t);
        *(long*)pTA = intPtr.ToInt64();
        return pTA;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeFillObserverHandle(FillObserverRoot* pTA)
    {
        IntPtr intPtr = new IntPtr(*(long*)pTA);
        System.Runtime.InteropServices.GCHandle value = (System.Runtime.InteropServices.GCHandle)intPtr;
        value.Free();
        *(long*)pTA = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe IFillSubscriptionObserver GetFillObserver(FillObserverRoot* pTA)
    {
        IntPtr intPtr = new IntPtr(*(long*)pTA);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (IFillSubscriptionObserver)gcHandle.Target;
    }

    /// <summary>
    /// An iterator here is one node pointer in its first eight bytes, so two iterators are equal
    /// exactly when they point at the same node.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorEqual(NativeLayouts.NativeLayoutBlock8_45* a, NativeLayouts.NativeLayoutBlock8_45* _Right)
    {
        return *(long*)a == *(long*)_Right;
    }

    internal static unsafe void ReleaseFillRecordArray(boost.FillRecord*** a)
    {
    }

    /// <summary>
    /// Writes the node that FindLowerBound returns for _Keyval into b, then returns b.
    /// </summary>
    internal static unsafe NativeLayouts.FillMapIterator* FindInsertPosition(NativeLayouts.FillMap* a, NativeLayouts.FillMapIterator* b, NativeLayouts.StdString* _Keyval)
    {
        *(NativeLayouts.FillMapTree._Node**)b = FindLowerBound(a, _Keyval);
        return b;
    }

    internal static unsafe NativeLayouts.FillMapIterator* SetTreeIteratorNode(NativeLayouts.FillMapIterator* a, NativeLayouts.FillMapTree._Node* _Pnode, NativeLayouts.NativeRecord32_25* _Plist)
    {
        *(NativeLayouts.FillMapTree._Node**)a = _Pnode;
        return a;
    }

    /// <summary>
    /// The map entry starts 24 bytes into the node; GetIteratorValue uses the same offset, so the
    /// two must change together.
    /// </summary>
    internal static unsafe NativeLayouts.FillMapEntry* GetTreeIteratorValue(NativeLayouts.FillMapIterator* a)
    {
        return (NativeLayouts.FillMapEntry*)(*(byte**)a + 24);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorEqualAlternate(NativeLayouts.NativeLayoutBlock8_45* a, NativeLayouts.NativeLayoutBlock8_45* _Right)
    {
        return *(long*)a == *(long*)_Right;
    }

    internal static unsafe NativeLayouts.FillMapTree._Node* GetReverseIteratorNode(NativeLayouts.FillMapReverseIterator* a)
    {
        return *(NativeLayouts.FillMapTree._Node**)a;
    }

    internal static unsafe NativeLayouts.FillMapEntryAllocator* AssignEntryAllocator(NativeLayouts.FillMapEntryAllocator* a, NativeLayouts.FillMapEntryAllocator* b)
    {
        return a;
    }

    /// <summary>
    /// Frees only the node pointer; the allocator and count arguments are ignored.
    /// </summary>
    internal static unsafe void DeallocateNode(NativeLayouts.FillMapNodeAllocator* a, NativeLayouts.FillMapTree._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe NativeLayouts.NativeLayoutBlock8_45* SetIteratorNode(NativeLayouts.NativeLayoutBlock8_45* a, NativeLayouts.FillMapTree._Node* _Pnode, NativeLayouts.NativeRecord32_25* _Plist)
    {
        *(NativeLayouts.FillMapTree._Node**)a = _Pnode;
        return a;
    }

    internal static unsafe NativeLayouts.FillMapEntry* GetIteratorValue(NativeLayouts.NativeLayoutBlock8_45* a)
    {
        return (NativeLayouts.FillMapEntry*)(*(byte**)a + 24);
    }

    /// <summary>
    /// Returns the node's own address, because the left child pointer is the node's first field.
    /// </summary>
    internal static unsafe NativeLayouts.FillMapTree._Node** GetLeftChildSlot(NativeLayouts.FillMapTree._Node* _Pnode)
    {
        return (NativeLayouts.FillMapTree._Node**)_Pnode;
    }

    internal static unsafe NativeLayouts.FillMapTree* InitFillMapTree(NativeLayouts.FillMapTree* a, NativeLayouts.QmValue* _Parg, NativeLayouts.FillMapEntryAllocator* _Al)
    {
        return a;
    }

    /// <summary>
    /// Copies the deque's first eight bytes into the iterator only when a deque is given. A null
    /// deque leaves the iterator as it was.
    /// </summary>
    internal static unsafe void AdoptDeque(NativeLayouts.DequeIteratorBase* a, NativeLayouts.FillDeque* _Pdeque)
    {
        if (_Pdeque != null)
        {
            *(long*)a = *(long*)_Pdeque;
        }
    }

    internal static unsafe NativeLayouts.FillMapReverseIterator* SetReverseIteratorNode(NativeLayouts.FillMapReverseIterator* a, NativeLayouts.FillMapTree._Node* _Pnode, NativeLayouts.NativeRecord32_25* _Plist)
    {
        *(NativeLayouts.FillMapTree._Node**)a = _Pnode;
        return a;
    }

    internal static unsafe NativeLayouts.FillMapAllocatorBase* InitFillMapAllocatorBase(NativeLayouts.FillMapAllocatorBase* a, NativeLayouts.QmValue _Parg)
    {
        return a;
    }

    /// <summary>
    /// Forward and reverse iterators both keep their node pointer at offset 0, so the
    /// reverse-iterator reset routine works on either.
    /// </summary>
    internal static unsafe NativeLayouts.NativeLayoutBlock8_45* ResetIteratorNode(NativeLayouts.NativeLayoutBlock8_45* a)
    {
        ResetReverseIterator((NativeLayouts.FillMapReverseIterator*)a);
        return a;
    }

    /// <summary>
    /// BuyNode builds a node from _Val first. InsertNode then links that node at _Where and writes
    /// the resulting iterator into b.
    /// </summary>
    internal static unsafe NativeLayouts.FillMapIterator* InsertValueAt(NativeLayouts.FillMap* a, NativeLayouts.FillMapIterator* b, NativeLayouts.NativeLayoutBlock8_45 _Where, NativeLayouts.FillMapEntrySource* _Val)
    {
        InsertNode(a, b, _Where, BuyNode((NativeLayouts.NativeRecord32_25*)a, _Val));
        return b;
    }

    /// <summary>
    /// Three-step swap through a temporary; passing the same slot twice leaves it unchanged.
    /// </summary>
    internal static unsafe void SwapOriginalRiskModificationData(ofh_ns.OriginalRiskModificationData** _Left, ofh_ns.OriginalRiskModificationData** _Right)
    {
        ofh_ns.OriginalRiskModificationData* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// The key is the entry's first member, so the entry address is also the key address.
    /// </summary>
    internal static unsafe NativeLayouts.StdString* GetEntryKey(NativeLayouts.FillMapEntry* _Val)
    {
        return (NativeLayouts.StdString*)_Val;
    }

    internal static unsafe ofh_ns.FillMod* ForwardFillMod(ofh_ns.FillMod* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.FillMapEntry* ForwardEntry(NativeLayouts.FillMapEntry* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeLayouts.FillMapNodeAllocator* InitNodeAllocator(NativeLayouts.FillMapNodeAllocator* a, NativeLayouts.FillMapEntryAllocator* b)
    {
        return a;
    }

    /// <summary>
    /// Writing zero leaves the iterator pointing at no node.
    /// </summary>
    internal static unsafe NativeLayouts.NativeLayoutBlock8_45* ClearIteratorNode(NativeLayouts.NativeLayoutBlock8_45* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe NativeLayouts.NativeLayoutBlock8_45* ClearIterator(NativeLayouts.NativeLayoutBlock8_45* a)
    {
        ClearReverseIterator((NativeLayouts.FillMapReverseIterator*)a);
        return a;
    }

    /// <summary>
    /// Returns a fixed constant whatever the map. GetAllocatorMaxSize returns the same number, so
    /// keep the two in step.
    /// </summary>
    internal static unsafe ulong GetMaxSize(NativeLayouts.FillMap* a)
    {
        return 209622091746699450ul;
    }

    internal static unsafe NativeLayouts.FillMapIterator* ClearTreeIterator(NativeLayouts.FillMapIterator* a)
    {
        ClearReverseIterator((NativeLayouts.FillMapReverseIterator*)a);
        return a;
    }

    internal static unsafe NativeLayouts.FillMapReverseIterator* ClearReverseIteratorNode(NativeLayouts.FillMapReverseIterator* a)
    {
        *(long*)a = 0L;
        return a;
    }

    internal static unsafe ulong GetAllocatorMaxSize(NativeLayouts.FillMapEntryAllocator* a)
    {
        return 209622091746699450ul;
    }

    internal static unsafe NativeLayouts.FillMapEntrySource* ForwardEntrySource(NativeLayouts.FillMapEntrySource* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ofh_ns.OriginalRiskModificationData** ForwardRiskModificationData(ofh_ns.OriginalRiskModificationData** _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeLayouts.FillMapIterator* ForwardTreeIterator(NativeLayouts.FillMapIterator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same scheme as DestroyFill: DestructEntry always runs, and bit 0 of b decides whether the
    /// entry's memory is also freed.
    /// </summary>
    internal static unsafe void* DestroyValueNode(NativeLayouts.FillMapEntry* a, uint b)
    {
        DestructEntry(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// If ConstructEntry throws, constructed is still false, so the finally block calls the
    /// two-argument delete on the destination; the exception then keeps propagating, since nothing
    /// catches it. A null destination skips construction but still counts as success, so nothing is
    /// deleted. ConstructValueGuardedAlternate repeats this logic.
    /// </summary>
    internal static unsafe void ConstructValueGuarded(NativeLayouts.FillMapEntryAllocator* _Alval, NativeLayouts.FillMapEntry* _Pdest, NativeLayouts.FillMapEntrySource* _Src)
    {
        NativeLayouts.FillMapEntry* target = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                ConstructEntry(_Pdest, _Src);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, (void*)_Pdest);
            }
        }
    }

    internal static unsafe NativeLayouts.FillMapIterator* ForwardTreeIteratorAlternate(NativeLayouts.FillMapIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ConstructValueGuardedAlternate(NativeLayouts.FillMapEntryAllocator* a, NativeLayouts.FillMapEntry* _Ptr, NativeLayouts.FillMapEntrySource* _Val)
    {
        NativeLayouts.FillMapEntry* target = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                ConstructEntry(_Ptr, _Val);
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, (void*)_Ptr);
            }
        }
    }

    internal static unsafe ofh_ns.FillMod* ForwardFillModAlternate(ofh_ns.FillMod* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ofh_ns.Fill** ForwardFillPointer(ofh_ns.Fill** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void SwapFills(ofh_ns.Fill** _Left, ofh_ns.Fill** _Right)
    {
        ofh_ns.Fill* temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }

    /// <summary>
    /// Bitwise OR of the flag values, so the result holds every bit set in either input, and
    /// combining a flag with itself returns it unchanged.
    /// </summary>
    internal static ofh_ns.IOrderFillObserver.FillCallbackEnum CombineFillCallbacks(ofh_ns.IOrderFillObserver.FillCallbackEnum lhs, ofh_ns.IOrderFillObserver.FillCallbackEnum rhs)
    {
        return lhs | rhs;
    }

    internal static unsafe long ConvertTmToTime64Tenth(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }
}
