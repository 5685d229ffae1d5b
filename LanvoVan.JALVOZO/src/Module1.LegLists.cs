internal partial class Module1
{
internal static unsafe ulong GetMaxSize(NativeLayouts.cvp* self)
{
    return 329406144173384850UL;
}
/// <summary>
/// Returns self unchanged without reading other, so after this assignment the target still holds
/// what it held before.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe NativeLayouts.ebh* OperatorAssignPointer(NativeLayouts.ebh* self, NativeLayouts.ebh* other)
{
    return self;
}
/// <summary>
/// Casts the block to cvv, hands it to bdzq, then returns the same pointer so the call can be
/// chained.
/// </summary>
internal static unsafe NativeLayouts.NativeLayoutBlock8_44* ClearBase(NativeLayouts.NativeLayoutBlock8_44* self)
{
    bdzq((NativeLayouts.cvv*)self);
    return self;
}
internal static unsafe NativeLayouts.cvu* InitializeFromAllocator(NativeLayouts.cvu* self, NativeLayouts.QmValue* _Parg, NativeLayouts.ebh* _Al)
{
    // Reading *_Parg is the only work done here, so _Parg must point to readable memory; self
    // comes back unchanged.
    NativeLayouts.QmValue Arg = *_Parg;
    return self;
}
/// <summary>
/// Returns the same fixed constant as GetMaxSize, GetLegListMaxSize and GetLegAllocatorMaxSize,
/// whatever self holds.
/// </summary>
internal static unsafe ulong GetMaxAllocationCount(NativeLayouts.ebh* self)
{
    return 329406144173384850UL;
}
/// <summary>
/// Compares only the first 8 bytes of each block, read as a stored address; the rest of the block
/// takes no part in the result.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsNotEqualPointer(NativeLayouts.NativeLayoutBlock8_44* self, NativeLayouts.NativeLayoutBlock8_44* _Right)
{
    return *(long*)self != *(long*)_Right;
}
internal static unsafe NativeLayouts.cvw* AdoptAllocator(NativeLayouts.cvw* self, NativeLayouts.QmValue _Parg)
{
    return self;
}
/// <summary>
/// Mirror of ClearBase: casts to cvv, passes the block to bdzu and returns the same pointer.
/// </summary>
internal static unsafe NativeLayouts.NativeLayoutBlock8_44* DestroyBase(NativeLayouts.NativeLayoutBlock8_44* self)
{
    bdzu((NativeLayouts.cvv*)self);
    return self;
}
/// <summary>
/// Each SetAnyPointerFrom overload ignores pointer and returns self untouched; they differ only in
/// the pointee type they accept.
/// </summary>
internal static unsafe boost.detail.sp_any_pointer* SetAnyPointerFromDeleter(boost.detail.sp_any_pointer* self, boost.CvdNativeObject* pointer)
{
    return self;
}
internal static unsafe boost.detail.sp_any_pointer* SetAnyPointerFromHistory(boost.detail.sp_any_pointer* self, ofh_ns.SourceHistoryDetails* pointer)
{
    return self;
}
internal static unsafe boost.detail.sp_any_pointer* SetAnyPointerFromTracker(boost.detail.sp_any_pointer* self, boost.CveNativeObject* pointer)
{
    return self;
}
internal static unsafe boost.detail.sp_any_pointer* SetAnyPointerFromRoutingData(boost.detail.sp_any_pointer* self, LanvoVan.JALVOZO.Internal.AllRoutingDataProvidersByBlockId* pointer)
{
    return self;
}
internal static unsafe boost.detail.sp_any_pointer* SetAnyPointerFromCounter(boost.detail.sp_any_pointer* self, boost.CvcNativeObject* pointer)
{
    return self;
}
internal static unsafe boost.detail.sp_any_pointer* SetAnyPointerFromSentinel(boost.detail.sp_any_pointer* self, NativeLayouts.StdString* pointer)
{
    return self;
}
internal static unsafe boost.detail.sp_any_pointer* SetAnyPointerFromBinder(boost.detail.sp_any_pointer* self, boost.BkxNativeObject* pointer)
{
    return self;
}
internal static unsafe boost.detail.sp_any_pointer* SetAnyPointerFromSessionProvider(boost.detail.sp_any_pointer* self, LanvoVan.JALVOZO.Internal.InternalSessionRoutingDataProvider* pointer)
{
    return self;
}
/// <summary>
/// ReturnSelfPointer, ForwardBlockPointer, ForwardBlockAddress and the other Return overloads below
/// hand back their argument unchanged.
/// </summary>
internal static unsafe NativeLayouts.eaz* ReturnSelfPointer(NativeLayouts.eaz* _Arg)
{
    return _Arg;
}
internal static unsafe ofh_ns.AncestorBlock* ForwardBlockPointer(ofh_ns.AncestorBlock* _Arg)
{
    return _Arg;
}
/// <summary>
/// Builds the block at _Ptr from _Val through beba. A null _Ptr sets Flag and returns with nothing
/// built; success also sets Flag, so the finally block releases the storage only when beba throws
/// before Flag is set, passing the saved copy _Ptr2 and _Ptr to the two-argument delete.
/// </summary>
internal static unsafe void ConstructBlockAt(NativeLayouts.ebc* self, ofh_ns.AncestorBlock* _Ptr, ofh_ns.AncestorBlock* _Val)
{
    ofh_ns.AncestorBlock* _Ptr2 = _Ptr;
    bool Flag = false;
    try
    {
        if (_Ptr == null)
        {
            Flag = true;
            return;
        }
        beba(_Ptr, _Val);
        Flag = true;
    }
    finally
    {
        if (!Flag)
        {
            delete((void*)_Ptr2, (void*)_Ptr);
        }
    }
}
internal static unsafe ofh_ns.AncestorBlock* ForwardBlockAddress(ofh_ns.AncestorBlock* _Arg)
{
    return _Arg;
}
/// <summary>
/// Forwards the range bounds, destination and allocator to bebt together with a zero and a default
/// nonscalar-pointer tag, and returns whatever bebt returns.
/// </summary>
internal static unsafe ofh_ns.AncestorBlock* CopyBlocksUninitialized(ofh_ns.AncestorBlock* _First, ofh_ns.AncestorBlock* _Last, ofh_ns.AncestorBlock* _Dest, NativeLayouts.ebc* _Al)
{
    NativeLayouts._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
    return bebt(_First, _Last, _Dest, _Al, 0L, _Nonscalar_ptr_iterator_tag);
}
/// <summary>
/// The tag carries no data; the two bounds are not read.
/// </summary>
internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag GetBlockIteratorTag(ofh_ns.AncestorBlock* _First, ofh_ns.AncestorBlock* _Last)
{
    return default(NativeLayouts._Nonscalar_ptr_iterator_tag);
}
/// <summary>
/// Same guarded pattern as ConstructBlockAt with no allocator argument; the second delete argument
/// is the untyped copy ptr taken before the try.
/// </summary>
internal static unsafe void ConstructBlockInPlace(ofh_ns.AncestorBlock* _Ptr, ofh_ns.AncestorBlock* _Val)
{
    ofh_ns.AncestorBlock* _Ptr2 = _Ptr;
    void* ptr = (void*)_Ptr;
    bool Flag = false;
    try
    {
        if (_Ptr == null)
        {
            Flag = true;
            return;
        }
        beba(_Ptr, _Val);
        Flag = true;
    }
    finally
    {
        if (!Flag)
        {
            delete((void*)_Ptr2, ptr);
        }
    }
}
/// <summary>
/// Passes the storage, cast to ebp, to bebd and frees no memory itself; ReleaseStorage below does
/// the same.
/// </summary>
internal static unsafe void ReleaseStorageBase(NativeLayouts.cvr* _Ptr)
{
    bebd((NativeLayouts.ebp*)_Ptr);
}
internal static unsafe NativeLayouts.cvq* ReturnIterator(NativeLayouts.cvq* _Arg)
{
    return _Arg;
}
internal static unsafe NativeLayouts.ebf* AssignEmptyHolder(NativeLayouts.ebf* self, NativeLayouts.ebh* other)
{
    return self;
}
/// <summary>
/// Always runs bebd first; only bit 0 of flags also frees self's memory. With flags 3 bit 0 is set
/// and self is freed; with flags 2 it is not. The same address is returned in both cases.
/// </summary>
internal static unsafe void* ReleaseAndFreeStorage(NativeLayouts.cvr* self, uint flags)
{
    bebd((NativeLayouts.ebp*)self);
    if ((flags & 1u) != 0u)
    {
        delete((void*)self);
    }
    return (void*)self;
}
internal static unsafe void ReleaseStorage(NativeLayouts.cvr* self)
{
    bebd((NativeLayouts.ebp*)self);
}
/// <summary>
/// Returns null for any requested type.
/// </summary>
internal static unsafe void* GetNullTypedPointer(boost.detail.ebq* self, type_info* type)
{
    return null;
}
internal static unsafe ofh_ns.AncestorBlock* GetNullBlockPointer(ofh_ns.AncestorBlock* block)
{
    return null;
}
internal static unsafe NativeLayouts.cvq* ReturnIteratorCopy(NativeLayouts.cvq* _Arg)
{
    return _Arg;
}
/// <summary>
/// Copies _Src into _Pdest through beba. A null _Pdest returns with nothing written, and the
/// finally block frees the target only if beba throws before Flag is set.
/// </summary>
internal static unsafe void AssignBlockAt(NativeLayouts.ebc* _Alval, ofh_ns.AncestorBlock* _Pdest, ofh_ns.AncestorBlock* _Src)
{
    ofh_ns.AncestorBlock* _Pdest2 = _Pdest;
    bool Flag = false;
    try
    {
        if (_Pdest == null)
        {
            Flag = true;
            return;
        }
        beba(_Pdest, _Src);
        Flag = true;
    }
    finally
    {
        if (!Flag)
        {
            delete((void*)_Pdest2, (void*)_Pdest);
        }
    }
}
/// <summary>
/// Identical in flow to AssignBlockAt: a null target is skipped and a throwing beba leads to the
/// delete in the finally block.
/// </summary>
internal static unsafe void PlacementConstructBlock(NativeLayouts.ebc* _Alval, ofh_ns.AncestorBlock* _Ptr, ofh_ns.AncestorBlock* _Val)
{
    ofh_ns.AncestorBlock* _Ptr2 = _Ptr;
    bool Flag = false;
    try
    {
        if (_Ptr == null)
        {
            Flag = true;
            return;
        }
        beba(_Ptr, _Val);
        Flag = true;
    }
    finally
    {
        if (!Flag)
        {
            delete((void*)_Ptr2, (void*)_Ptr);
        }
    }
}
internal static unsafe ofh_ns.AncestorBlock* ReturnBlockReference(ofh_ns.AncestorBlock* _Arg)
{
    return _Arg;
}
internal static unsafe boost.BkxNativeObject* ReturnBoostPointer(boost.BkxNativeObject* _Arg)
{
    return _Arg;
}
/// <summary>
/// Casts to the norreza layout of the same type, passes it to bhqo, and returns the original
/// pointer.
/// </summary>
internal static unsafe ofh_ns.SourceHistoryDetails* DestroySourceHistory(ofh_ns.SourceHistoryDetails* self)
{
    bhqo((norreza.SourceHistoryDetails*)self);
    return self;
}
internal static unsafe NativeLayouts.StdString** GetPointerSlot(NativeLayouts.StdString** _Arg)
{
    return _Arg;
}
/// <summary>
/// Swaps the 8-byte values held in the two slots through a temporary; if both arguments are the
/// same slot, the value is left as it was.
/// </summary>
internal static unsafe void SwapPointers(NativeLayouts.StdString** _Left, NativeLayouts.StdString** _Right)
{
    NativeLayouts.StdString* pSource = (NativeLayouts.StdString*)(*(long*)_Left);
    *(long*)_Left = *(long*)_Right;
    *(long*)_Right = (long)pSource;
}
/// <summary>
/// Has an empty body, so the target iterator keeps its position.
/// </summary>
internal static unsafe void CopyIteratorNoOp(NativeLayouts.oz* self, NativeLayouts.oz* other)
{
}
/// <summary>
/// Two iterators are equal when their stored 8-byte positions match.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsEqualIterator(NativeLayouts.oz* self, NativeLayouts.oz* _Right)
{
    return *(long*)self == *(long*)_Right;
}
/// <summary>
/// Writes the enum's integer value into the first 4 bytes and returns self for chaining.
/// </summary>
internal static unsafe NativeContracts.OrderCategory* SetOrderCategory2(NativeContracts.OrderCategory* self, NativeContracts.OrderCategory.OrderCategoryEnum value)
{
    *(int*)self = (int)value;
    return self;
}
/// <summary>
/// Zeroes the first 4 bytes of the flags value.
/// </summary>
internal static unsafe NativeLayouts.FlagsType* ResetToZero(NativeLayouts.FlagsType* self)
{
    *(int*)self = 0;
    return self;
}
internal static unsafe NativeLayouts.ApfAllocator* ReturnAllocatorReference(NativeLayouts.ApfAllocator* self)
{
    return self;
}
internal static unsafe NativeLayouts.AphAllocator* ReturnAllocatorHandle(NativeLayouts.AphAllocator* self)
{
    return self;
}
/// <summary>
/// Reads the first 8 bytes of the iterator as the address of the current block.
/// </summary>
internal static unsafe ofh_ns.AncestorBlock* GetBlockFromIterator(NativeLayouts.oz* self)
{
    return (ofh_ns.AncestorBlock*)(*(long*)self);
}
/// <summary>
/// Stores only _Parg as the position; _Pvector is accepted but never read.
/// </summary>
internal static unsafe NativeLayouts.oz* SetIteratorBlock(NativeLayouts.oz* self, ofh_ns.AncestorBlock* _Parg, NativeLayouts._Container_base0* _Pvector)
{
    *(long*)self = (long)_Parg;
    return self;
}
/// <summary>
/// Copies the cursor's stored position into the caller's buffer and returns that buffer, so the
/// result lives in memory the caller owns.
/// </summary>
internal static unsafe NativeLayouts.oz* CopyIteratorValue(NativeLayouts.CvfCursor* self, NativeLayouts.oz* result)
{
    *(long*)result = *(long*)self;
    return result;
}
/// <summary>
/// Passes both objects, cast to the norreza layout, to bhrb with self first and the source second.
/// </summary>
internal static unsafe void CopySourceHistory(ofh_ns.SourceHistoryDetails* self, ofh_ns.SourceHistoryDetails* sourceHistoryDetails)
{
    bhrb((norreza.SourceHistoryDetails*)self, (norreza.SourceHistoryDetails*)sourceHistoryDetails);
}
internal static unsafe NativeContracts.OrderClassType* SetOrderClassType(NativeContracts.OrderClassType* self, NativeContracts.OrderClassType.OrderClassTypeEnum value)
{
    *(int*)self = (int)value;
    return self;
}
/// <summary>
/// Calls the C runtime _mktime64, which reads the struct as local time, may normalise its
/// out-of-range fields in place, and returns -1 when the time cannot be represented.
/// </summary>
internal static unsafe long ConvertTmToTime22(TmStruct* _Tm)
{
    return _mktime64(_Tm);
}
/// <summary>
/// A reference match with the shared empty list gets a new List, so later additions by the caller
/// go into a list of its own and the shared instance stays empty. Any other list, even a different
/// empty one, is returned as it is.
/// </summary>
internal static System.Collections.Generic.IList<LanvoVan.JALVOZO.OrderProfileBase> ReplaceWithEmptyOrderList(System.Collections.Generic.IList<LanvoVan.JALVOZO.OrderProfileBase> currentFailedOrders, System.Collections.Generic.IList<LanvoVan.JALVOZO.OrderProfileBase> emptyOrderProfileList)
{
    if (object.ReferenceEquals(currentFailedOrders, emptyOrderProfileList))
    {
        return new System.Collections.Generic.List<LanvoVan.JALVOZO.OrderProfileBase>();
    }
    return currentFailedOrders;
}
/// <summary>
/// Reads the array base from the first 8 bytes of self and adds _Pos times 8, one pointer per slot.
/// With a base of 4096 and _Pos 3 the slot is at 4120. The code never compares _Pos with a size, so
/// the caller must keep it inside the array.
/// </summary>
internal static unsafe ofh_ns.BasicOrder** GetBasicOrderSlot(NativeLayouts.AarType* self, ulong _Pos)
{
    return (ofh_ns.BasicOrder**)(long)(_Pos * 8UL + (ulong)(*(long*)self));
}
/// <summary>
/// GCHandle.Alloc with the default Normal type keeps session reachable by the garbage collector
/// until the handle is freed. This lets native memory hold the raw 8-byte handle value in the slot
/// while the session stays alive.
/// </summary>
internal static unsafe ecy* AllocateSessionHandle(ecy* handle, LanvoVan.JALVOZO.Session session)
{
    System.IntPtr num = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(session);
    *(long*)handle = (long)num.ToPointer();
    return handle;
}
/// <summary>
/// Turns the stored value back into a GCHandle and frees it, so the session can be collected again.
/// The slot is then zeroed so it no longer holds the released handle value.
/// </summary>
[System.Diagnostics.DebuggerStepThrough]
[System.Security.SecurityCritical]
internal static unsafe void FreeSessionHandle(ecy* handle)
{
    nint num = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
    gCHandle.Free();
    *(long*)handle = 0L;
}
/// <summary>
/// Rebuilds the GCHandle from the slot and casts its Target to Session. The slot must hold a handle
/// from AllocateSessionHandle that FreeSessionHandle has not yet released.
/// </summary>
[System.Security.SecuritySafeCritical]
internal static unsafe LanvoVan.JALVOZO.Session GetSessionFromHandle(ecy* handle)
{
    nint num = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
    return (LanvoVan.JALVOZO.Session)gCHandle.Target;
}
/// <summary>
/// Performs exactly the same steps as GetSessionFromHandle.
/// </summary>
[System.Security.SecuritySafeCritical]
internal static unsafe LanvoVan.JALVOZO.Session ReadSessionFromHandle(ecy* handle)
{
    nint num = new System.IntPtr(*(long*)handle);
    System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)num;
    return (LanvoVan.JALVOZO.Session)gCHandle.Target;
}
/// <summary>
/// Reads the iterator's first 8 bytes as the address of the current FullLeg.
/// </summary>
internal static unsafe norreza.FullLeg* GetFullLegFromIterator(NativeLayouts.SizedBlock8_23* self)
{
    return (norreza.FullLeg*)(*(long*)self);
}
/// <summary>
/// Moves the stored address forward by 408 bytes, one FullLeg element. Starting from 8192, three
/// calls give 9416.
/// </summary>
internal static unsafe NativeLayouts.SizedBlock8_23* AdvanceFullLegIterator(NativeLayouts.SizedBlock8_23* self)
{
    *(long*)self = *(long*)self + 408L;
    return self;
}
/// <summary>
/// Compares the stored cursor addresses; only the first 8 bytes are read.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsNotEqualFullLeg(NativeLayouts.ect* self, NativeLayouts.ect* _Right)
{
    return *(long*)self != *(long*)_Right;
}
/// <summary>
/// Hands the iterator to begb; DestroyFullLegListIterator does the same with bego.
/// </summary>
internal static unsafe void DestroyLegListIterator(NativeLayouts.ecx* self)
{
    begb(self);
}
internal static unsafe norreza.LegList* GetLegFromIterator(NativeLayouts.SizedBlock8_25* self)
{
    return (norreza.LegList*)(*(long*)self);
}
internal static unsafe void DestroyFullLegListIterator(NativeLayouts.ecw* self)
{
    bego(self);
}
internal static unsafe norreza.FullLegList* GetFullLegListFromIterator(NativeLayouts.SizedBlock8_24* self)
{
    return (norreza.FullLegList*)(*(long*)self);
}
internal static unsafe void DestroyOrderRoutingSet(NativeLayouts.edb* self)
{
    begx(self);
}
/// <summary>
/// Uses a 48-byte stride from the base stored in self: with a base of 1000 and _Pos 2, the result
/// is 1096.
/// </summary>
internal static unsafe ofh_ns.OrderRoutingResult* GetOrderRoutingResultAt(NativeLayouts.edb* self, ulong _Pos)
{
    return (ofh_ns.OrderRoutingResult*)(long)(_Pos * 48UL + (ulong)(*(long*)self));
}
/// <summary>
/// Reads the node address stored in self and adds 24, giving a location 24 bytes into the node,
/// typed as StdString.
/// </summary>
internal static unsafe NativeLayouts.StdString* GetNodeValueAddress(NativeLayouts.NativeLayoutBlock8_81* self)
{
    return (NativeLayouts.StdString*)(*(long*)self + 24L);
}
/// <summary>
/// Has an empty body, so nothing is copied from the range.
/// </summary>
internal static unsafe void CopyLegListPointerRange(NativeLayouts.ada* self, norreza.LegList** first, norreza.LegList** last)
{
}
internal static unsafe NativeLayouts.LegAllocator* ReturnLegListAllocator(NativeLayouts.LegAllocator* self)
{
    return self;
}
internal static unsafe norreza.FullLeg* GetFullLegFromCursor(NativeLayouts.ect* self)
{
    return (norreza.FullLeg*)(*(long*)self);
}
/// <summary>
/// Uses the same 408-byte element size as AdvanceFullLegIterator; both step over FullLeg elements,
/// so the two sizes must stay the same.
/// </summary>
internal static unsafe NativeLayouts.ect* AdvanceFullLegCursor(NativeLayouts.ect* self)
{
    *(long*)self = *(long*)self + 408L;
    return self;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsEqualFullLegCursor(NativeLayouts.ect* self, NativeLayouts.ect* _Right)
{
    return *(long*)self == *(long*)_Right;
}
/// <summary>
/// Returns the same constant as GetMaxSize.
/// </summary>
internal static unsafe ulong GetLegListMaxSize(NativeLayouts.ecx* self)
{
    return 329406144173384850UL;
}
internal static unsafe void NoOpReleaseLegSet(NativeLayouts.SizedBlock32_30* self)
{
}
internal static unsafe NativeLayouts.edc* ReturnLegAllocator(NativeLayouts.edc* self)
{
    return self;
}
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe NativeLayouts.edc* AssignLegAllocator(NativeLayouts.edc* self, NativeLayouts.edc* other)
{
    return self;
}
/// <summary>
/// count is not read; the whole block is released with the one-argument delete.
/// </summary>
internal static unsafe void DeallocateLegList(NativeLayouts.edc* self, norreza.LegList* _Ptr, ulong count)
{
    delete((void*)_Ptr);
}
/// <summary>
/// Stores _Parg as the position and ignores _Pvector, as SetIteratorBlock does.
/// </summary>
internal static unsafe NativeLayouts.SizedBlock8_25* SetLegListIterator(NativeLayouts.SizedBlock8_25* self, norreza.LegList* _Parg, NativeLayouts._Container_base0* _Pvector)
{
    *(long*)self = (long)_Parg;
    return self;
}
internal static unsafe norreza.LegList* GetLegListFromCursor(NativeLayouts.ecf* self)
{
    return (norreza.LegList*)(*(long*)self);
}
/// <summary>
/// Returns a different fixed constant from the LegList bound; GetFullLegAllocatorMaxSize returns
/// the same value.
/// </summary>
internal static unsafe ulong GetFullLegListMaxSize(NativeLayouts.ecw* self)
{
    return 209622091746699450UL;
}
internal static unsafe void NoOpReleaseFullLegSet(NativeLayouts.SizedBlock32_28* self)
{
}
internal static unsafe NativeLayouts.ede* ReturnFullLegAllocator(NativeLayouts.ede* self)
{
    return self;
}
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe NativeLayouts.ede* AssignFullLegAllocator(NativeLayouts.ede* self, NativeLayouts.ede* other)
{
    return self;
}
/// <summary>
/// Like DeallocateLegList: count is ignored and a single delete frees _Ptr.
/// </summary>
internal static unsafe void DeallocateFullLegList(NativeLayouts.ede* self, norreza.FullLegList* _Ptr, ulong count)
{
    delete((void*)_Ptr);
}
internal static unsafe NativeLayouts.SizedBlock8_24* SetFullLegListIterator(NativeLayouts.SizedBlock8_24* self, norreza.FullLegList* _Parg, NativeLayouts._Container_base0* _Pvector)
{
    *(long*)self = (long)_Parg;
    return self;
}
internal static unsafe norreza.FullLegList* GetFullLegListFromCursor(NativeLayouts.ecg* self)
{
    return (norreza.FullLegList*)(*(long*)self);
}
internal static unsafe void NoOpReleaseOrderSet(NativeLayouts.SizedBlock32_16* self)
{
}
internal static unsafe NativeLayouts.edg* ReturnOrderRoutingAllocator(NativeLayouts.edg* self)
{
    return self;
}
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe NativeLayouts.edg* AssignOrderRoutingAllocator(NativeLayouts.edg* self, NativeLayouts.edg* other)
{
    return self;
}
internal static unsafe void NoOpAssignFullLegCursor(NativeLayouts.ect* self, NativeLayouts.ect* other)
{
}
internal static unsafe ulong GetLegAllocatorMaxSize(NativeLayouts.edc* self)
{
    return 329406144173384850UL;
}
internal static unsafe NativeLayouts.ecf* SetLegListCursor(NativeLayouts.ecf* self, norreza.LegList* _Parg, NativeLayouts._Container_base0* _Pvector)
{
    *(long*)self = (long)_Parg;
    return self;
}
internal static unsafe ulong GetFullLegAllocatorMaxSize(NativeLayouts.ede* self)
{
    return 209622091746699450UL;
}
internal static unsafe NativeLayouts.ecg* SetFullLegListCursor(NativeLayouts.ecg* self, norreza.FullLegList* _Parg, NativeLayouts._Container_base0* _Pvector)
{
    *(long*)self = (long)_Parg;
    return self;
}
/// <summary>
/// count is ignored here as well; _Ptr is freed with one delete.
/// </summary>
internal static unsafe void DeallocateOrderRoutingResult(NativeLayouts.edg* self, ofh_ns.OrderRoutingResult* _Ptr, ulong count)
{
    delete((void*)_Ptr);
}
/// <summary>
/// Passes the container first and the iterator second to bhri; DetachFullLegIterator follows the
/// same order with bhrj.
/// </summary>
internal static unsafe NativeLayouts.SizedBlock8_23* AttachFullLegIterator(NativeLayouts.SizedBlock8_23* self, NativeLayouts.dch* _Cont)
{
    bhri(_Cont, self);
    return self;
}
internal static unsafe NativeLayouts.SizedBlock8_23* DetachFullLegIterator(NativeLayouts.SizedBlock8_23* self, NativeLayouts.dch* _Cont)
{
    bhrj(_Cont, self);
    return self;
}
/// <summary>
/// _Where is passed by value, while result is handed to beif and then returned, so the caller reads
/// the outcome from its own buffer.
/// </summary>
internal static unsafe NativeLayouts.SizedBlock8_25* InsertLegListElement(NativeLayouts.ecx* self, NativeLayouts.SizedBlock8_25* result, NativeLayouts.ecf _Where, norreza.LegList* _Val)
{
    beif(self, result, _Where, _Val);
    return result;
}
/// <summary>
/// Same shape as InsertLegListElement, forwarding to beih for FullLegList elements.
/// </summary>
internal static unsafe NativeLayouts.SizedBlock8_24* InsertFullLegListElement(NativeLayouts.ecw* self, NativeLayouts.SizedBlock8_24* result, NativeLayouts.ecg _Where, norreza.FullLegList* _Val)
{
    beih(self, result, _Where, _Val);
    return result;
}
internal static unsafe ofh_ns.BasicOrder** ReturnBasicOrderSlot(ofh_ns.BasicOrder** _Val)
{
    return _Val;
}
/// <summary>
/// Copies one 8-byte pointer from _Src into _Pdest; a null _Pdest returns with nothing written. The
/// finally block deletes only if the copy throws before Flag is set.
/// </summary>
internal static unsafe void AssignBasicOrderSlot(NativeLayouts.OrderAllocator* _Alval, ofh_ns.BasicOrder** _Pdest, ofh_ns.BasicOrder** _Src)
{
    ofh_ns.BasicOrder** _Pdest2 = _Pdest;
    bool Flag = false;
    try
    {
        if (_Pdest == null)
        {
            Flag = true;
            return;
        }
        *(long*)_Pdest = *(long*)_Src;
        Flag = true;
    }
    finally
    {
        if (!Flag)
        {
            delete((void*)_Pdest2, (void*)_Pdest);
        }
    }
}
internal static unsafe norreza.LegList** ReturnLegListSlot(norreza.LegList** _Val)
{
    return _Val;
}
internal static unsafe norreza.LegList** ReturnLegListSlotArg(norreza.LegList** _Arg)
{
    return _Arg;
}
/// <summary>
/// Same guarded 8-byte copy as AssignBasicOrderSlot, applied to a LegList pointer slot.
/// </summary>
internal static unsafe void AssignLegListSlot(NativeLayouts.LegAllocator* _Alval, norreza.LegList** _Pdest, norreza.LegList** _Src)
{
    norreza.LegList** _Pdest2 = _Pdest;
    bool Flag = false;
    try
    {
        if (_Pdest == null)
        {
            Flag = true;
            return;
        }
        *(long*)_Pdest = *(long*)_Src;
        Flag = true;
    }
    finally
    {
        if (!Flag)
        {
            delete((void*)_Pdest2, (void*)_Pdest);
        }
    }
}
/// <summary>
/// Forwards the bounds and allocator to beia with a default nonscalar-pointer tag.
/// </summary>
internal static unsafe void DestroyOrderRoutingRange(ofh_ns.OrderRoutingResult* _First, ofh_ns.OrderRoutingResult* _Last, NativeLayouts.edg* _Al)
{
    NativeLayouts._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
    beia(_First, _Last, _Al, _Nonscalar_ptr_iterator_tag);
}
/// <summary>
/// Same guarded pattern: a null _Ptr skips the write, and otherwise the pointer value from _Val is
/// stored.
/// </summary>
internal static unsafe void ConstructLegListSlot(NativeLayouts.LegAllocator* _Alval, norreza.LegList** _Ptr, norreza.LegList** _Val)
{
    norreza.LegList** _Ptr2 = _Ptr;
    bool Flag = false;
    try
    {
        if (_Ptr == null)
        {
            Flag = true;
            return;
        }
        *(long*)_Ptr = *(long*)_Val;
        Flag = true;
    }
    finally
    {
        if (!Flag)
        {
            delete((void*)_Ptr2, (void*)_Ptr);
        }
    }
}
internal static unsafe norreza.LegList* ReturnLegListAddress(norreza.LegList* _Arg)
{
    return _Arg;
}
internal static unsafe norreza.FullLegList* ReturnFullLegListAddress(norreza.FullLegList* _Arg)
{
    return _Arg;
}
internal static unsafe ofh_ns.BasicOrder** ReturnBasicOrderAddress(ofh_ns.BasicOrder** _Arg)
{
    return _Arg;
}
/// <summary>
/// Same guarded 8-byte store, for a BasicOrder pointer slot.
/// </summary>
internal static unsafe void ConstructBasicOrderSlot(NativeLayouts.OrderAllocator* _Alval, ofh_ns.BasicOrder** _Ptr, ofh_ns.BasicOrder** _Val)
{
    ofh_ns.BasicOrder** _Ptr2 = _Ptr;
    bool Flag = false;
    try
    {
        if (_Ptr == null)
        {
            Flag = true;
            return;
        }
        *(long*)_Ptr = *(long*)_Val;
        Flag = true;
    }
    finally
    {
        if (!Flag)
        {
            delete((void*)_Ptr2, (void*)_Ptr);
        }
    }
}
/// <summary>
/// Forwards to bejt with a zero and a default tag; CopyFullLegListRange does the same through bejv.
/// </summary>
internal static unsafe norreza.LegList* CopyLegListRange(norreza.LegList* _First, norreza.LegList* _Last, norreza.LegList* _Dest, NativeLayouts.edc* _Al)
{
    NativeLayouts._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
    return bejt(_First, _Last, _Dest, _Al, 0L, _Nonscalar_ptr_iterator_tag);
}
internal static unsafe norreza.FullLegList* CopyFullLegListRange(norreza.FullLegList* _First, norreza.FullLegList* _Last, norreza.FullLegList* _Dest, NativeLayouts.ede* _Al)
{
    NativeLayouts._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
    return bejv(_First, _Last, _Dest, _Al, 0L, _Nonscalar_ptr_iterator_tag);
}
internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag GetLegListIteratorTag(norreza.LegList* _First, norreza.LegList* _Last)
{
    return default(NativeLayouts._Nonscalar_ptr_iterator_tag);
}
internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag GetFullLegListIteratorTag(norreza.FullLegList* _First, norreza.FullLegList* _Last)
{
    return default(NativeLayouts._Nonscalar_ptr_iterator_tag);
}
internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag GetOrderRoutingIteratorTag(ofh_ns.OrderRoutingResult* _First, ofh_ns.OrderRoutingResult* _Last)
{
    return default(NativeLayouts._Nonscalar_ptr_iterator_tag);
}
/// <summary>
/// Forwards the value to beiy; AssignFullLegListValue uses bejb.
/// </summary>
internal static unsafe void AssignLegListValue(NativeLayouts.ecx* self, norreza.LegList* _Val)
{
    beiy(self, _Val);
}
internal static unsafe NativeLayouts.SizedBlock8_25* CopyLegListIterator(NativeLayouts.ecx* self, NativeLayouts.SizedBlock8_25* result)
{
    *(long*)result = *(long*)self;
    return result;
}
internal static unsafe void AssignFullLegListValue(NativeLayouts.ecw* self, norreza.FullLegList* _Val)
{
    bejb(self, _Val);
}
internal static unsafe NativeLayouts.SizedBlock8_24* CopyFullLegListIterator(NativeLayouts.ecw* self, NativeLayouts.SizedBlock8_24* result)
{
    *(long*)result = *(long*)self;
    return result;
}
/// <summary>
/// Moves by 56 bytes per LegList element; _Off 2 adds 112, and a negative _Off moves backward.
/// </summary>
internal static unsafe NativeLayouts.SizedBlock8_25* AdvanceLegListIterator(NativeLayouts.SizedBlock8_25* self, long _Off)
{
    *(long*)self = *(long*)self + _Off * 56L;
    return self;
}
/// <summary>
/// Multiplies by -56, so Retreat(n) equals Advance(-n); _Off 2 subtracts 112.
/// </summary>
internal static unsafe NativeLayouts.SizedBlock8_25* RetreatLegListIterator(NativeLayouts.SizedBlock8_25* self, long _Off)
{
    *(long*)self = *(long*)self + _Off * -56L;
    return self;
}
/// <summary>
/// FullLegList elements are 88 bytes apart, so _Off 3 adds 264.
/// </summary>
internal static unsafe NativeLayouts.SizedBlock8_24* AdvanceFullLegListIterator(NativeLayouts.SizedBlock8_24* self, long _Off)
{
    *(long*)self = *(long*)self + _Off * 88L;
    return self;
}
/// <summary>
/// Retreat(n) equals AdvanceFullLegListIterator(-n) at the 88-byte step.
/// </summary>
internal static unsafe NativeLayouts.SizedBlock8_24* RetreatFullLegListIterator(NativeLayouts.SizedBlock8_24* self, long _Off)
{
    *(long*)self = *(long*)self + _Off * -88L;
    return self;
}
/// <summary>
/// Has an empty body, so the range is left as it is.
/// </summary>
internal static unsafe void NoOpMoveLegList(NativeLayouts.ecx* self, norreza.LegList* first, norreza.LegList* last)
{
}
/// <summary>
/// The cursor uses the same 56-byte step as the LegList iterator.
/// </summary>
internal static unsafe NativeLayouts.ecf* AdvanceLegListCursor(NativeLayouts.ecf* self, long _Off)
{
    *(long*)self = *(long*)self + _Off * 56L;
    return self;
}
internal static unsafe void NoOpMoveFullLegList(NativeLayouts.ecw* self, norreza.FullLegList* first, norreza.FullLegList* last)
{
}
/// <summary>
/// Uses the same 88-byte step as the FullLegList iterator.
/// </summary>
internal static unsafe NativeLayouts.ecg* AdvanceFullLegListCursor(NativeLayouts.ecg* self, long _Off)
{
    *(long*)self = *(long*)self + _Off * 88L;
    return self;
}
/// <summary>
/// These GetNull overloads return null without reading their argument.
/// </summary>
internal static unsafe norreza.LegList** GetNullLegListSlot(norreza.LegList** slot)
{
    return null;
}
internal static unsafe norreza.LegList* GetNullLegList(norreza.LegList* list)
{
    return null;
}
internal static unsafe norreza.FullLegList* GetNullFullLegList(norreza.FullLegList* list)
{
    return null;
}
/// <summary>
/// Forwards the allocator and target to bhrk.
/// </summary>
internal static unsafe void DestroyFullLeg(NativeLayouts.NativeCopyForwarder* _Alval, norreza.FullLeg* _Pdest)
{
    bhrk(_Alval, _Pdest);
}
internal static unsafe norreza.LegList* ReturnLegListPointer(norreza.LegList* _Val)
{
    return _Val;
}
internal static unsafe norreza.FullLegList* ReturnFullLegListPointer(norreza.FullLegList* _Val)
{
    return _Val;
}
/// <summary>
/// Cursor comparisons here and below read only the stored 8-byte addresses.
/// </summary>
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsNotEqualLegListCursor(NativeLayouts.ecf* self, NativeLayouts.ecf* _Right)
{
    return *(long*)self != *(long*)_Right;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsNotEqualFullLegListCursor(NativeLayouts.ecg* self, NativeLayouts.ecg* _Right)
{
    return *(long*)self != *(long*)_Right;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsEqualLegListCursor(NativeLayouts.ecf* self, NativeLayouts.ecf* _Right)
{
    return *(long*)self == *(long*)_Right;
}
[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
internal static unsafe bool IsEqualFullLegListCursor(NativeLayouts.ecg* self, NativeLayouts.ecg* _Right)
{
    return *(long*)self == *(long*)_Right;
}
internal static unsafe void NoOpSwapLegListCursor(NativeLayouts.ecf* self, NativeLayouts.ecf* other)
{
}
internal static unsafe void NoOpSwapFullLegListCursor(NativeLayouts.ecg* self, NativeLayouts.ecg* other)
{
}
/// <summary>
/// Returns the tag pointer; the iterator is not read.
/// </summary>
internal static unsafe NativeLayouts.random_access_iterator_tag* ReturnRandomAccessTag(NativeLayouts.random_access_iterator_tag* tag, NativeLayouts.SizedBlock8_25* iterator)
{
    return tag;
}
/// <summary>
/// Passes the three bounds to beli with two zero arguments; the tag is not passed on.
/// </summary>
internal static unsafe void SortLegListRange(norreza.LegList* _First, norreza.LegList* _Mid, norreza.LegList* _Last, NativeLayouts.random_access_iterator_tag tag)
{
    beli(_First, _Mid, _Last, 0L, 0L);
}
/// <summary>
/// Updates _Where in place at 56 bytes per element and returns nothing.
/// </summary>
internal static unsafe void AdvanceLegListWhere(NativeLayouts.SizedBlock8_25* _Where, long _Off)
{
    *(long*)_Where = *(long*)_Where + _Off * 56L;
}
internal static unsafe NativeLayouts.random_access_iterator_tag* ReturnRandomAccessTagFull(NativeLayouts.random_access_iterator_tag* tag, NativeLayouts.SizedBlock8_24* iterator)
{
    return tag;
}
internal static unsafe void SortFullLegListRange(norreza.FullLegList* _First, norreza.FullLegList* _Mid, norreza.FullLegList* _Last, NativeLayouts.random_access_iterator_tag tag)
{
    belm(_First, _Mid, _Last, 0L, 0L);
}
/// <summary>
/// Updates _Where in place at 88 bytes per element.
/// </summary>
internal static unsafe void AdvanceFullLegListWhere(NativeLayouts.SizedBlock8_24* _Where, long _Off)
{
    *(long*)_Where = *(long*)_Where + _Off * 88L;
}
internal static unsafe norreza.LegList* GetLegListValue(NativeLayouts.SizedBlock8_25* self)
{
    return (norreza.LegList*)(*(long*)self);
}
internal static unsafe norreza.FullLegList* GetFullLegListValue(NativeLayouts.SizedBlock8_24* self)
{
    return (norreza.FullLegList*)(*(long*)self);
}
internal static unsafe long* GetNullLegListAddress(norreza.LegList* list)
{
    return null;
}
/// <summary>
/// The tag is not read; the step is 56 bytes per element as in AdvanceLegListWhere.
/// </summary>
internal static unsafe void AdvanceLegListIteratorTagged(NativeLayouts.SizedBlock8_25* _Where, long _Off, NativeLayouts.random_access_iterator_tag tag)
{
    *(long*)_Where = *(long*)_Where + _Off * 56L;
}
internal static unsafe long* GetNullFullLegListAddress(norreza.FullLegList* list)
{
    return null;
}
/// <summary>
/// The tag is not read; the step is 88 bytes per element.
/// </summary>
internal static unsafe void AdvanceFullLegListIteratorTagged(NativeLayouts.SizedBlock8_24* _Where, long _Off, NativeLayouts.random_access_iterator_tag tag)
{
    *(long*)_Where = *(long*)_Where + _Off * 88L;
}
/// <summary>
/// Takes both cursors by value and forwards them, with the destination and allocator, to belv with
/// a default tag.
/// </summary>
internal static unsafe norreza.FullLeg* CopyFullLegRange(NativeLayouts.ect _First, NativeLayouts.ect _Last, norreza.FullLeg* _Dest, NativeLayouts.NativeCopyForwarder* _Al)
{
    NativeLayouts._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
    return belv(_First, _Last, _Dest, _Al, _Nonscalar_ptr_iterator_tag);
}
/// <summary>
/// Divides the byte distance by 56 to count elements: addresses 1560 and 1000 are 560 bytes apart,
/// giving 10. If self lies before _Right, the result is negative, and C# division truncates toward
/// zero.
/// </summary>
internal static unsafe long CountLegListBetween(NativeLayouts.SizedBlock8_25* self, NativeLayouts.ecf* _Right)
{
    return (*(long*)self - *(long*)_Right) / 56L;
}
/// <summary>
/// Same count at 88 bytes per element: a gap of 880 bytes gives 10.
/// </summary>
internal static unsafe long CountFullLegListBetween(NativeLayouts.SizedBlock8_24* self, NativeLayouts.ecg* _Right)
{
    return (*(long*)self - *(long*)_Right) / 88L;
}
internal static unsafe long CountLegListCursorBetween(NativeLayouts.ecf* self, NativeLayouts.ecf* _Right)
{
    return (*(long*)self - *(long*)_Right) / 56L;
}
internal static unsafe long CountFullLegListCursorBetween(NativeLayouts.ecg* self, NativeLayouts.ecg* _Right)
{
    return (*(long*)self - *(long*)_Right) / 88L;
}
internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag GetFullLegIteratorTag(NativeLayouts.ect* iterator, norreza.FullLeg** destination)
{
    return default(NativeLayouts._Nonscalar_ptr_iterator_tag);
}
/// <summary>
/// Forwards the allocator, target and source to bhrl.
/// </summary>
internal static unsafe void ConstructFullLeg(NativeLayouts.NativeCopyForwarder* _Alval, norreza.FullLeg* _Pdest, norreza.FullLeg* _Src)
{
    bhrl(_Alval, _Pdest, _Src);
}
internal static unsafe norreza.LegList* ReturnLegListReference(norreza.LegList* _Arg)
{
    return _Arg;
}
internal static unsafe norreza.FullLegList* ReturnFullLegListReference(norreza.FullLegList* _Arg)
{
    return _Arg;
}
internal static unsafe norreza.FullLeg* ReturnFullLegReference(norreza.FullLeg* _Arg)
{
    return _Arg;
}
/// <summary>
/// Returns a fixed constant; GetAttachmentContainerMaxSize returns the same one.
/// </summary>
internal static unsafe ulong GetAttachmentMaxSize(NativeLayouts.bfk* self)
{
    return 1152921504606846975UL;
}
internal static unsafe ulong GetAttachmentContainerMaxSize(NativeLayouts.bfi* self)
{
    return 1152921504606846975UL;
}
/// <summary>
/// Attachments are 16 bytes apart, so each call moves the position one element.
/// </summary>
internal static unsafe NativeLayouts.nc* AdvanceAttachmentIterator(NativeLayouts.nc* self)
{
    *(long*)self = *(long*)self + 16L;
    return self;
}
internal static unsafe tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* ReturnAgileAttachment(tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* _Arg)
{
    return _Arg;
}
internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag GetAttachmentIteratorTag(NativeLayouts.nc* iterator, tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment** destination)
{
    return default(NativeLayouts._Nonscalar_ptr_iterator_tag);
}
/// <summary>
/// Forwards the cursors by value, together with the destination and allocator, to bemq with a
/// default tag.
/// </summary>
internal static unsafe tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* CopyAgileAttachmentRange(NativeLayouts.nc _First, NativeLayouts.nc _Last, tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* _Dest, NativeLayouts.bfk* _Al)
{
    NativeLayouts._Nonscalar_ptr_iterator_tag _Nonscalar_ptr_iterator_tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
    return bemq(_First, _Last, _Dest, _Al, _Nonscalar_ptr_iterator_tag);
}
/// <summary>
/// Copies the container's first 8 bytes into result and returns result.
/// </summary>
internal static unsafe NativeLayouts.nc* CopyAttachmentIterator(NativeLayouts.bfi* self, NativeLayouts.nc* result)
{
    *(long*)result = *(long*)self;
    return result;
}
/// <summary>
/// Any existing container is destroyed and freed, and self is zeroed, before a new 32-byte block is
/// built from source by bemw. If bemw throws, the finally block frees the new block, the final
/// store is skipped, and self stays zero instead of holding freed memory.
/// </summary>
internal static unsafe void ReallocateAttachments(tt_coreclass_ns.AgileAttachmentContainer* self, NativeLayouts.bfi* source)
{
    NativeLayouts.bfi* _Ptr;
    NativeLayouts.bfi* ptr;
    long num = *(long*)self;
    if (0L != num)
    {
        ptr = (NativeLayouts.bfi*)num;
        DestroyAttachmentContainer(ptr);
        delete((void*)ptr);
        *(long*)self = 0L;
    }
    _Ptr = (NativeLayouts.bfi*)@new(32UL);
    bool Flag = false;
    NativeLayouts.bfi* ptr2;
    try
    {
        if (_Ptr != null)
        {
            ptr2 = bemw(_Ptr, source);
            Flag = true;
        }
        else
        {
            // When @new returns null, self ends up holding null.
            ptr2 = null;
            Flag = true;
        }
    }
    finally
    {
        if (!Flag)
        {
            delete((void*)_Ptr);
        }
    }
    *(long*)self = (long)ptr2;
}
/// <summary>
/// The identity check comes first because ReallocateAttachments destroys self's container before
/// copying from source, so with self equal to other the source would be gone before use. A
/// non-empty other is copied through ReallocateAttachments, while an empty one clears self by
/// destroying and freeing its container and zeroing the field.
/// </summary>
[System.Runtime.CompilerServices.SpecialName]
internal static unsafe tt_coreclass_ns.AgileAttachmentContainer* AssignAttachmentContainer(tt_coreclass_ns.AgileAttachmentContainer* self, tt_coreclass_ns.AgileAttachmentContainer* other)
{
    if (self == other)
    {
        return self;
    }
    ulong num = (ulong)(*(long*)other);
    if (num != 0UL)
    {
        ReallocateAttachments(self, (NativeLayouts.bfi*)num);
    }
    else if (*(long*)self != 0L)
    {
        DestroyAttachmentContainer((NativeLayouts.bfi*)(*(long*)self));
        delete((void*)(*(long*)self));
        *(long*)self = 0L;
    }
    return self;
}
/// <summary>
/// Uses a 40-byte stride from the stored base, so _Pos 3 is 120 bytes past it.
/// </summary>
internal static unsafe NativeLayouts.StdString* GetCrossOrderEntryAt(NativeLayouts.StringNode* self, ulong _Pos)
{
    return (NativeLayouts.StdString*)(long)(_Pos * 40UL + (ulong)(*(long*)self));
}
/// <summary>
/// Zeroes the first 4 bytes of the flag.
/// </summary>
internal static unsafe NativeContracts.CrossOrderFlag* ResetCrossOrderFlag(NativeContracts.CrossOrderFlag* self)
{
    *(int*)self = 0;
    return self;
}
/// <summary>
/// Reads the first 4 bytes as the enum; an integer outside the named members passes through
/// unchanged.
/// </summary>
internal static unsafe NativeContracts.AvoidCrossing.AvoidCrossingEnum GetAvoidCrossingValue(NativeContracts.AvoidCrossing* self)
{
    return (NativeContracts.AvoidCrossing.AvoidCrossingEnum)(*(int*)self);
}
}
