/*
 * Static helpers that link managed objects to native memory and translate native codes into
 * managed values. Most helpers read or write the first 8 or 4 bytes of a native struct as a raw
 * address or an enum value. Iterator-style helpers pair up: an Assign call stores an address, Get
 * returns it, Advance moves it by a fixed stride, and the equality helpers compare two stored
 * addresses. Managed objects (dispatcher, profit/loss calculator, bridge owner) reach native code
 * as GCHandle addresses kept in a native slot. A create call fills that slot, get calls read from
 * it, and a release call frees the handle.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Returns null for a zero code, so callers must check the result for null before throwing. Any
    /// nonzero code becomes a SpreadException carrying both the code and the message.
    /// </summary>
    internal static System.Exception CreateSpreadException(LanvoVan.JALVOZO.Autospreader.ASReturnCodes returnCode, string msg)
    {
        if (returnCode != 0)
        {
            return new LanvoVan.JALVOZO.Autospreader.SpreadException(returnCode, msg);
        }
        return null;
    }

    /// <summary>
    /// Negative and unrecognised merge types fall through to DirectAndSpreads, the same result as
    /// ComputedSpreadsEnum. Values from zero up to and including DirectLegsEnum all map to
    /// DirectMarket, so the enum's ordering matters.
    /// </summary>
    internal static PriceSource.PriceSourceEnum MapGlobalMergeType(xt_ns.ContractHandler.GlobalMergeTypeEnum eMergeType)
    {
        // Only non-negative values reach the specific cases; a negative value skips every test and
        // takes the final default.
        if (eMergeType >= 0)
        {
            if (eMergeType <= xt_ns.ContractHandler.GlobalMergeTypeEnum.DirectLegsEnum)
            {
                return PriceSource.PriceSourceEnum.DirectMarket;
            }
            if (eMergeType == xt_ns.ContractHandler.GlobalMergeTypeEnum.ComputedSpreadsEnum)
            {
                return PriceSource.PriceSourceEnum.DirectAndSpreads;
            }
            if (eMergeType == xt_ns.ContractHandler.GlobalMergeTypeEnum.BoughtAndSoldLegsEnum)
            {
                return PriceSource.PriceSourceEnum.DirectAndSwitchedLegs;
            }
        }
        return PriceSource.PriceSourceEnum.DirectAndSpreads;
    }

    /// <summary>
    /// Frees the allocator object by passing it to DestroyZqAllocator.
    /// </summary>
    internal unsafe static void ReleaseStdObject(NativeLayouts.ZqAllocator* self)
    {
        DestroyZqAllocator(self);
    }

    /// <summary>
    /// Copies the 8-byte address held at the start of the allocator into destination and returns
    /// destination. The pointer is copied, not the memory it points to.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_10* CopyPointer(NativeLayouts.ZqAllocator* self, NativeLayouts.SizedBlock8_10* destination)
    {
        *(long*)destination = *(long*)self;
        return destination;
    }

    internal unsafe static void ReleaseTr1Buffer(NativeLayouts.tr1.Tr1Buffer* self)
    {
        ReleaseTr1BufferBase((NativeLayouts.tr1.Tr1BufferBase*)self);
    }

    /// <summary>
    /// Reads the first 8 bytes of the block as the address of the current element.
    /// </summary>
    internal unsafe static boost.ZrPointer* GetPointerValue(NativeLayouts.SizedBlock8_10* self)
    {
        return (boost.ZrPointer*)(*(long*)self);
    }

    /// <summary>
    /// Moves the stored address forward by 16 bytes in place and returns the same block, so a call
    /// can be chained with GetPointerValue to walk a sequence.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_10* AdvancePointer16(NativeLayouts.SizedBlock8_10* self)
    {
        *(long*)self = *(long*)self + 16L;
        return self;
    }

    /// <summary>
    /// Two iterators differ exactly when their stored 8-byte addresses differ; no container
    /// identity is compared.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualBqbIterator(NativeLayouts.ZrIterator* self, NativeLayouts.ZrIterator* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    /// <summary>
    /// Treats the first 8 bytes of the iterator as the address of a CSlopLevel pointer slot.
    /// </summary>
    internal unsafe static CSlopLevel** GetPointerTarget(NativeLayouts.SlopLevelIterator* self)
    {
        return (CSlopLevel**)(*(long*)self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualBqcIterator(NativeLayouts.SlopLevelIterator* self, NativeLayouts.SlopLevelIterator* _Right)
    {
        return *(long*)self != *(long*)_Right;
    }

    internal unsafe static void ReleaseTr1Handle(NativeLayouts.tr1.Tr1Handle* self)
    {
        ReleaseTr1HandleBase((NativeLayouts.tr1.Tr1HandleBase*)self);
    }

    /// <summary>
    /// Clears the base part first, then frees the memory only when bit 0 of flags is set. With
    /// flags 0 the object is emptied but its memory stays allocated. The returned pointer equals
    /// self in both cases, but after a freeing call it must not be dereferenced.
    /// </summary>
    internal unsafe static void* DestroyAndFree(NativeLayouts.tr1.Tr1Container* self, uint flags)
    {
        ClearTr1ContainerBase((NativeLayouts.tr1.Tr1ContainerBase*)self);
        if ((flags & 1u) != 0u)
        {
            @delete((void*)self);
        }
        return (void*)self;
    }

    internal unsafe static void ClearBuffer(NativeLayouts.SizedBlock32_07* self)
    {
    }

    /// <summary>
    /// Returns the allocator unchanged; the allocator carries no state these helpers copy.
    /// </summary>
    internal unsafe static NativeLayouts.BqdAllocator* GetSelf(NativeLayouts.BqdAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// Assignment between allocators copies nothing and just returns self.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeLayouts.BqdAllocator* GetSelf(NativeLayouts.BqdAllocator* self, NativeLayouts.BqdAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Stores _Parg as the iterator's address; _Pvector is accepted but never read, so the iterator
    /// records no owning container.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_10* AssignPointer(NativeLayouts.SizedBlock8_10* self, boost.ZrPointer* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static boost.ZrPointer* GetContainerPointer(NativeLayouts.ZrIterator* self)
    {
        return (boost.ZrPointer*)(*(long*)self);
    }

    /// <summary>
    /// Same 16-byte stride as AdvancePointer16, applied to a ZrIterator, so the two iterator kinds
    /// step over elements of the same size.
    /// </summary>
    internal unsafe static NativeLayouts.ZrIterator* AdvancePointerBy16(NativeLayouts.ZrIterator* self)
    {
        *(long*)self = *(long*)self + 16L;
        return self;
    }

    /// <summary>
    /// The comparison result passes through a byte of 0 or 1 before becoming a bool; it is true
    /// exactly when both stored addresses are equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEqualBqbIterator(NativeLayouts.ZrIterator* self, NativeLayouts.ZrIterator* _Right)
    {
        return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// SlopLevel iterators step 8 bytes, one pointer per element, unlike the 16-byte stride of
    /// ZrIterator.
    /// </summary>
    internal unsafe static NativeLayouts.SlopLevelIterator* AdvancePointer8(NativeLayouts.SlopLevelIterator* self)
    {
        *(long*)self = *(long*)self + 8L;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEqualBqcIterator(NativeLayouts.SlopLevelIterator* self, NativeLayouts.SlopLevelIterator* _Right)
    {
        return (byte)((*(long*)self == *(long*)_Right) ? 1 : 0) != 0;
    }

    /// <summary>
    /// count is not used; the whole block at _Ptr is released with a single delete.
    /// </summary>
    internal unsafe static void DeallocateNodes(NativeLayouts.BqdAllocator* self, boost.ZrPointer* _Ptr, ulong count)
    {
        @delete((void*)_Ptr);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeLayouts.NodeAllocator* AssignContainerPointer(NativeLayouts.NodeAllocator* self, NativeLayouts.NodeAllocator* other)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeLayouts.BquAllocator* AssignIterator(NativeLayouts.BquAllocator* self, NativeLayouts.BquAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Same as AssignPointer, but for ZrIterator: only _Parg is stored and the container argument
    /// is ignored.
    /// </summary>
    internal unsafe static NativeLayouts.ZrIterator* AssignPointerWithContainer(NativeLayouts.ZrIterator* self, boost.ZrPointer* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static void ResetBuffer(NativeLayouts.ZrIterator* self, NativeLayouts.ZrIterator* other)
    {
    }

    internal unsafe static void ResetIterator(NativeLayouts.SlopLevelIterator* self, NativeLayouts.SlopLevelIterator* other)
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeLayouts.RangeAllocator* AssignRange(NativeLayouts.RangeAllocator* self, NativeLayouts.RangeAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Supplies a default non-scalar iterator tag and forwards to the four-argument DeallocateRange
    /// overload, which does the work.
    /// </summary>
    internal unsafe static void DeallocateRange(boost.ZrPointer* _First, boost.ZrPointer* _Last, NativeLayouts.BqdAllocator* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        DeallocateRange(_First, _Last, _Al, tag);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeLayouts.ListAllocator* AssignList(NativeLayouts.ListAllocator* self, NativeLayouts.ListAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// The pointers are not read; the tag is a plain default value used to choose an overload.
    /// </summary>
    internal unsafe static NativeLayouts._Nonscalar_ptr_iterator_tag CreateDefaultTag(boost.ZrPointer* first, boost.ZrPointer* last)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        return tag;
    }

    /// <summary>
    /// Assignment is delegated to the base-handle assign with both pointers cast to the base type,
    /// and self is returned so calls can be chained.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeLayouts.tr1.Tr1Handle* AssignTr1Vector(NativeLayouts.tr1.Tr1Handle* self, NativeLayouts.tr1.Tr1Handle* _Right)
    {
        AssignTr1HandleBase((NativeLayouts.tr1.Tr1HandleBase*)self, (NativeLayouts.tr1.Tr1HandleBase*)_Right);
        return self;
    }

    internal unsafe static void ClearTr1Container(NativeLayouts.tr1.Tr1Container* self)
    {
        ClearTr1ContainerBase((NativeLayouts.tr1.Tr1ContainerBase*)self);
    }

    /// <summary>
    /// The enum helpers below each read or write the first 4 bytes of a native wrapper as an int.
    /// No range check is made, so any stored int converts to the enum even if no named member has
    /// that value.
    /// </summary>
    internal unsafe static xt_ns.UDPValidationErrorCodes.UDPValidationErrorCodesEnum GetValidationErrorCode(xt_ns.UDPValidationErrorCodes* self)
    {
        return (xt_ns.UDPValidationErrorCodes.UDPValidationErrorCodesEnum)(*(int*)self);
    }

    internal unsafe static xt_ns.UDPYieldType.UDPYieldTypeEnum GetYieldType(xt_ns.UDPYieldType* self)
    {
        return (xt_ns.UDPYieldType.UDPYieldTypeEnum)(*(int*)self);
    }

    /// <summary>
    /// Writes the enum as an int into the wrapper and returns it, so the call can initialise a
    /// value and pass it on in one expression.
    /// </summary>
    internal unsafe static xt_ns.UDPYieldType* SetYieldType(xt_ns.UDPYieldType* self, xt_ns.UDPYieldType.UDPYieldTypeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal unsafe static xt_ns.UDPPriceType.UDPPriceTypeEnum GetPriceType(xt_ns.UDPPriceType* self)
    {
        return (xt_ns.UDPPriceType.UDPPriceTypeEnum)(*(int*)self);
    }

    internal unsafe static xt_ns.UDPPriceType* SetPriceType(xt_ns.UDPPriceType* self, xt_ns.UDPPriceType.UDPPriceTypeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    /// <summary>
    /// Does exactly the same write as SetYieldType.
    /// </summary>
    internal unsafe static xt_ns.UDPYieldType* SetYieldTypeValue(xt_ns.UDPYieldType* self, xt_ns.UDPYieldType.UDPYieldTypeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    /// <summary>
    /// Stores a predefined market type as the int value of the wrapper.
    /// </summary>
    internal unsafe static xt_ns.MarketType.Value* SetMarketType(xt_ns.MarketType.Value* self, xt_ns.MarketType.Predefined predefinedValue)
    {
        *(int*)self = (int)predefinedValue;
        return self;
    }

    internal unsafe static xt_ns.ProductType.Value* SetProductType(xt_ns.ProductType.Value* self, xt_ns.ProductType.Predefined predefinedValue)
    {
        *(int*)self = (int)predefinedValue;
        return self;
    }

    internal unsafe static void ClearTr1Queue(NativeLayouts.tr1.Tr1Queue* self)
    {
        ClearTr1QueueBase((NativeLayouts.tr1.Tr1QueueBase*)self);
    }

    /// <summary>
    /// _mktime64 turns local broken-down time into 64-bit seconds since the epoch, may normalise
    /// the struct's fields in place, and returns -1 when the time cannot be represented.
    /// </summary>
    internal unsafe static long MakeTimeFromTm2(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Allocates a normal GCHandle, which keeps jalvoZo alive and findable from native code, and
    /// stores the handle's address in the bridge's first 8 bytes. The handle lives until
    /// ReleaseBridge passes the slot to ReleaseManagedHandle.
    /// </summary>
    internal unsafe static LanvoVan.JALVOZO.Autospreader.RalviVoBridge* CreateBridgeHandle(LanvoVan.JALVOZO.Autospreader.RalviVoBridge* self, LanvoVan.JALVOZO.JALVOZO jalvoZo)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(jalvoZo);
        *(long*)self = (long)intPtr.ToPointer();
        return self;
    }

    internal unsafe static void ReleaseBridge(LanvoVan.JALVOZO.Autospreader.RalviVoBridge* self)
    {
        ReleaseManagedHandle((ManagedHandle*)self);
    }

    /// <summary>
    /// self is not read; the request always goes through the connector of the current dispatcher.
    /// The status is written into the caller-supplied result, which is also returned.
    /// </summary>
    internal unsafe static xt_ns.ASReturnCodes* SendSpreadToConnector(LanvoVan.JALVOZO.Autospreader.RalviVoBridge* self, xt_ns.ASReturnCodes* result, CSpreadKey* key)
    {
        SendSpreadRequest(LanvoVan.JALVOZO.Dispatcher.Current.XTConnector.GetNativeXTConnector(), result, GetSpreadKey(key));
        return result;
    }

    /// <summary>
    /// An inserter holds only the address of its target vector; InsertSpread later reads that
    /// address back.
    /// </summary>
    internal unsafe static NativeLayouts.SpreadInserter* AssignSpreadContainer(NativeLayouts.SpreadInserter* self, NativeLayouts.SpreadVector* _Cont)
    {
        *(long*)self = (long)_Cont;
        return self;
    }

    /// <summary>
    /// Identical to AssignSpreadContainer.
    /// </summary>
    internal unsafe static NativeLayouts.SpreadInserter* AssignSpreadContainerAlt(NativeLayouts.SpreadInserter* self, NativeLayouts.SpreadVector* _Cont)
    {
        *(long*)self = (long)_Cont;
        return self;
    }

    internal unsafe static NativeLayouts.StdString* GetSpreadContainerPointer(NativeLayouts.SizedBlock8_21* self)
    {
        return (NativeLayouts.StdString*)(*(long*)self);
    }

    /// <summary>
    /// Pushes _Val onto the vector whose address was stored by AssignSpreadContainer. Calling this
    /// on an inserter that was never assigned would use whatever address is in its first 8 bytes.
    /// </summary>
    internal unsafe static NativeLayouts.SpreadInserter* InsertSpread(NativeLayouts.SpreadInserter* self, xt_ns.SpreadInfo* _Val)
    {
        PushSpread((NativeLayouts.SpreadVector*)(*(long*)self), _Val);
        return self;
    }

    /// <summary>
    /// Dereferencing and incrementing an inserter both leave it unchanged; the next InsertSpread
    /// still appends at the end of the vector.
    /// </summary>
    internal unsafe static NativeLayouts.SpreadInserter* ReturnSelfBsg(NativeLayouts.SpreadInserter* self)
    {
        return self;
    }

    internal unsafe static NativeLayouts.SpreadInserter* GetSelfSpread(NativeLayouts.SpreadInserter* self)
    {
        return self;
    }

    internal unsafe static void NoOpSpreadPair(NativeLayouts.SpreadVector* self, xt_ns.SpreadInfo* first, xt_ns.SpreadInfo* second)
    {
    }

    /// <summary>
    /// Returns a fixed constant as the largest element count, whatever the vector's state.
    /// </summary>
    internal unsafe static ulong GetMaxSize(NativeLayouts.SpreadVector* self)
    {
        return 109802048057794950uL;
    }

    internal unsafe static ulong GetMaxSizeDeque(NativeLayouts.SpreadAllocator* self)
    {
        return 109802048057794950uL;
    }

    internal unsafe static xt_ns.SpreadInfo* ReturnSpreadArg(xt_ns.SpreadInfo* _Arg)
    {
        return _Arg;
    }

    internal unsafe static xt_ns.SpreadInfo* ReturnSpreadValue(xt_ns.SpreadInfo* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// If _Pdest is null, nothing is built and the flag is set so the cleanup is skipped. Otherwise
    /// the spread is copy-built in place. If CopyConstructSpread throws, the flag stays false and
    /// the finally block calls the two-argument delete on the destination before the exception
    /// continues.
    /// </summary>
    internal unsafe static void ConstructSpreadAt(NativeLayouts.SpreadAllocator* _Alval, xt_ns.SpreadInfo* _Pdest, xt_ns.SpreadInfo* _Src)
    {
        xt_ns.SpreadInfo* ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpread(_Pdest, _Src);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)ptr, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Same build-or-clean-up sequence as ConstructSpreadAt, with _Ptr as the destination and _Val
    /// as the source.
    /// </summary>
    internal unsafe static void ConstructSpreadPointer(NativeLayouts.SpreadAllocator* self, xt_ns.SpreadInfo* _Ptr, xt_ns.SpreadInfo* _Val)
    {
        xt_ns.SpreadInfo* ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                CopyConstructSpread(_Ptr, _Val);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                @delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Builds copies of [_First, _Last) into raw memory at _Dest through the tagged overload and
    /// returns the position after the last copy.
    /// </summary>
    internal unsafe static xt_ns.SpreadInfo* CopySpreadRange(xt_ns.SpreadInfo* _First, xt_ns.SpreadInfo* _Last, xt_ns.SpreadInfo* _Dest, NativeLayouts.SpreadAllocator* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        return UninitializedCopySpreads(_First, _Last, _Dest, _Al, 0L, tag);
    }

    /// <summary>
    /// Always returns null, whatever self holds.
    /// </summary>
    internal unsafe static xt_ns.SpreadInfo* NullSpreadPointer(xt_ns.SpreadInfo* self)
    {
        return null;
    }

    /// <summary>
    /// Copies the node's leading 8-byte address into destination, giving an iterator that points
    /// where the node points.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_21* CopyIteratorValue(NativeLayouts.StringNode* self, NativeLayouts.SizedBlock8_21* destination)
    {
        *(long*)destination = *(long*)self;
        return destination;
    }

    /// <summary>
    /// Stores the string address; the container argument is ignored, as in the other Assign
    /// helpers.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_21* AssignSpreadIterator(NativeLayouts.SizedBlock8_21* self, NativeLayouts.StdString* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal unsafe static NativeLayouts.SgAllocator* ReturnSelfAxo(NativeLayouts.SgAllocator* self)
    {
        return self;
    }

    internal unsafe static long MakeTimeFromTm22(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Writes the P/L mode enum as an int into the wrapper's first 4 bytes.
    /// </summary>
    internal unsafe static xt_ns.OpenPLMode* SetOpenPLMode(xt_ns.OpenPLMode* self, xt_ns.OpenPLMode.OpenPLModeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal unsafe static void NoOpBtl(NativeLayouts.DequeIteratorBase* self)
    {
    }

    internal unsafe static void NoOpBtm(NativeLayouts.NativeBuffer* self)
    {
    }

    /// <summary>
    /// Same pattern as CreateDispatcherHandle: a normal GCHandle keeps the calculator alive until
    /// ReleaseProfitLossHandle frees it.
    /// </summary>
    internal unsafe static ProfitLossCalculatorHandle* CreateProfitLossHandle(ProfitLossCalculatorHandle* self, LanvoVan.JALVOZO.ProfitLossCalculator t)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)self = (long)intPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees the GCHandle whose address is in the slot, then zeroes the slot. The handle is freed
    /// only once this way, and afterwards the calculator can be collected. The getters must not be
    /// used on a released slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void ReleaseProfitLossHandle(ProfitLossCalculatorHandle* self)
    {
        System.IntPtr intPtr = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored address and casts its target back to the calculator.
    /// It relies on the slot having been filled by CreateProfitLossHandle and not yet released.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static LanvoVan.JALVOZO.ProfitLossCalculator GetProfitLossCalculator(ProfitLossCalculatorHandle* self)
    {
        System.IntPtr intPtr = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (LanvoVan.JALVOZO.ProfitLossCalculator)gCHandle.Target;
    }

    /// <summary>
    /// Same lookup as GetProfitLossCalculator.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static LanvoVan.JALVOZO.ProfitLossCalculator GetProfitLossCalculatorAlt(ProfitLossCalculatorHandle* self)
    {
        System.IntPtr intPtr = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (LanvoVan.JALVOZO.ProfitLossCalculator)gCHandle.Target;
    }

    internal unsafe static NativeLayouts.NativePair* GetSelfDeque(NativeLayouts.NativePair* self)
    {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal unsafe static NativeLayouts.NativePair* GetSelfDeque(NativeLayouts.NativePair* self, NativeLayouts.NativePair* other)
    {
        return self;
    }

    /// <summary>
    /// Returns a fixed constant as the largest element count for the deque.
    /// </summary>
    internal unsafe static ulong GetDequeMaxSize(NativeLayouts.FillDeque* self)
    {
        return 1152921504606846975uL;
    }

    /// <summary>
    /// count is ignored; the node block is released in one delete, as the map block is in
    /// DeallocateDequeMap.
    /// </summary>
    internal unsafe static void DeallocateDequeNode(NativeLayouts.NativePair* self, boost.FillRecord* _Ptr, ulong count)
    {
        @delete((void*)_Ptr);
    }

    internal unsafe static void DeallocateDequeMap(NativeLayouts.FillMapAllocator* self, boost.FillRecord** _Ptr, ulong count)
    {
        @delete((void*)_Ptr);
    }

    internal unsafe static ulong GetDequeMaxSizeAlt(NativeLayouts.NativePair* self)
    {
        return 1152921504606846975uL;
    }

    /// <summary>
    /// A null deque leaves the iterator's slot untouched, so it keeps its previous value. Otherwise
    /// the first 8 bytes of the deque are copied into the iterator.
    /// </summary>
    internal unsafe static void AssignDequeIterator(NativeLayouts.NativeBuffer* self, NativeLayouts.FillDeque* _Pdeque)
    {
        if (_Pdeque != null)
        {
            *(long*)self = *(long*)_Pdeque;
        }
    }

    internal unsafe static boost.FillRecord* ReturnSelfBoostPtr(boost.FillRecord* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// The map holds plain pointers, so destroying a range needs no per-element work.
    /// </summary>
    internal unsafe static void DestroyRange(boost.FillRecord** _First, boost.FillRecord** _Last, NativeLayouts.FillMapAllocator* _Al)
    {
    }

    internal unsafe static void DestroyPointer(NativeLayouts.FillMapAllocator* _Alval, boost.FillRecord** _Pdest)
    {
    }

    internal unsafe static NativeLayouts.FillMapAllocator* ReturnDequeSelf(NativeLayouts.FillMapAllocator* self, NativeLayouts.NativePair* other)
    {
        return self;
    }

    internal unsafe static NativeLayouts.ProxyAllocator* AssignDequeEnd(NativeLayouts.ProxyAllocator* self, NativeLayouts.NativePair* other)
    {
        return self;
    }

    internal unsafe static void ReleaseDequeMap(NativeLayouts.FillMapAllocator* self, boost.FillRecord** _Ptr)
    {
    }

    /// <summary>
    /// Returns a default scalar tag used to choose the overload for plain-pointer ranges; the range
    /// ends are not read.
    /// </summary>
    internal unsafe static NativeLayouts._Scalar_ptr_iterator_tag CreateScalarTag(boost.FillRecord** first, boost.FillRecord** last)
    {
        NativeLayouts._Scalar_ptr_iterator_tag tag = default(NativeLayouts._Scalar_ptr_iterator_tag);
        return tag;
    }

    internal unsafe static boost.FillRecord** NullBoostPointer(boost.FillRecord** self)
    {
        return null;
    }

    internal unsafe static void DestroyRange(boost.FillRecord** _First, boost.FillRecord** _Last, NativeLayouts.FillMapAllocator* _Al, NativeLayouts._Scalar_ptr_iterator_tag tag)
    {
    }

    internal unsafe static void ReleaseBoostPointer(boost.FillRecord** _Ptr)
    {
    }

    /// <summary>
    /// Releases the proxy block with one delete regardless of count.
    /// </summary>
    internal unsafe static void DeallocateContainerProxy(NativeLayouts.ProxyAllocator* self, NativeLayouts._Container_proxy* _Ptr, ulong count)
    {
        @delete((void*)_Ptr);
    }

    internal unsafe static void ReleaseContainerProxy(NativeLayouts._Container_proxy* _Ptr)
    {
    }

    internal unsafe static void ResetContainerProxy(NativeLayouts.ProxyAllocator* self, NativeLayouts._Container_proxy* _Ptr)
    {
    }

    internal unsafe static void DestroyContainerProxy(NativeLayouts.ProxyAllocator* _Alval, NativeLayouts._Container_proxy* _Pdest)
    {
    }

    internal unsafe static NativeLayouts._Container_proxy* ReturnContainerProxy(NativeLayouts._Container_proxy* _Arg)
    {
        return _Arg;
    }

    internal unsafe static void NoOpIteratorBase(NativeLayouts._Iterator_base12* self)
    {
    }

    /// <summary>
    /// As with AssignDequeIterator, a null parent leaves the iterator unchanged; otherwise the
    /// parent's first 8 bytes are copied.
    /// </summary>
    internal unsafe static void AssignIteratorParent(NativeLayouts._Iterator_base12* self, NativeLayouts._Container_base12* _Parent)
    {
        if (_Parent != null)
        {
            *(long*)self = *(long*)_Parent;
        }
    }

    internal unsafe static long MakeTimeFromTm3(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Reads the first 4 bytes of the P/L data as an int.
    /// </summary>
    internal unsafe static int GetPLDataValue(ofh_ns.PLData* self)
    {
        return *(int*)self;
    }

    internal unsafe static long MakeTimeFromTm4(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Returns null when the status's first int is 0, so only nonzero statuses yield an error
    /// object; callers must check for null.
    /// </summary>
    internal unsafe static LanvoVan.JALVOZO.AsyncOperationError CreateAsyncOperationError(xt_ns.Status* status)
    {
        if (*(int*)status != 0)
        {
            return new LanvoVan.JALVOZO.AsyncOperationError(status);
        }
        return null;
    }

    /// <summary>
    /// Wraps the id in a FeedRequest and returns an error only when that request reports IsError,
    /// otherwise null.
    /// </summary>
    internal static LanvoVan.JALVOZO.AsyncOperationError CreateFeedRequestError(int requestId)
    {
        LanvoVan.JALVOZO.FeedRequest feedRequest = new LanvoVan.JALVOZO.FeedRequest(requestId);
        if (feedRequest.IsError)
        {
            return new LanvoVan.JALVOZO.AsyncOperationError(feedRequest);
        }
        return null;
    }

    /// <summary>
    /// Same test as the int overload, applied to an existing request.
    /// </summary>
    internal static LanvoVan.JALVOZO.AsyncOperationError CreateFeedRequestError(LanvoVan.JALVOZO.FeedRequest request)
    {
        if (request.IsError)
        {
            return new LanvoVan.JALVOZO.AsyncOperationError(request);
        }
        return null;
    }

    internal unsafe static xt_ns.Status.StatusCodeEnum GetStatusCode(xt_ns.Status* self)
    {
        return (xt_ns.Status.StatusCodeEnum)(*(int*)self);
    }

    /// <summary>
    /// The switch is on hubEnum + 1, so input -1 maps to SystemError, 0 to Unknown and 1 to
    /// Success. Inputs 2 and 3 both give InvalidUsernameOrPassword, and 18 gives
    /// AppVersionComboNotAllowed. Any other value, including int.MaxValue (whose +1 wraps
    /// negative), gives UnspecifiedError.
    /// </summary>
    internal static LanvoVan.JALVOZO.AuthenticationResultCode MapAuthenticationResult(int hubEnum)
    {
        switch (hubEnum + 1)
        {
            case 0:
                return LanvoVan.JALVOZO.AuthenticationResultCode.SystemError;
            case 1:
                return LanvoVan.JALVOZO.AuthenticationResultCode.Unknown;
            case 2:
                return LanvoVan.JALVOZO.AuthenticationResultCode.Success;
            case 3:
            case 4:
                return LanvoVan.JALVOZO.AuthenticationResultCode.InvalidUsernameOrPassword;
            case 5:
                return LanvoVan.JALVOZO.AuthenticationResultCode.TooManyFailedAttempts;
            case 6:
                return LanvoVan.JALVOZO.AuthenticationResultCode.DontHavePermission;
            case 7:
                return LanvoVan.JALVOZO.AuthenticationResultCode.NotActive;
            case 8:
                return LanvoVan.JALVOZO.AuthenticationResultCode.TooManyDaysOfInactivity;
            case 9:
                return LanvoVan.JALVOZO.AuthenticationResultCode.MustResetPassword;
            case 10:
                return LanvoVan.JALVOZO.AuthenticationResultCode.PasswordHasExpired;
            case 11:
                return LanvoVan.JALVOZO.AuthenticationResultCode.SuccessWithMessage;
            case 12:
                return LanvoVan.JALVOZO.AuthenticationResultCode.AlreadyLoggedInOnMaxIps;
            case 13:
                return LanvoVan.JALVOZO.AuthenticationResultCode.TooSoonAfterSuccessfulAuthentication;
            case 14:
                return LanvoVan.JALVOZO.AuthenticationResultCode.FromNonMultibrokerClientToMultibrokerServer;
            case 15:
                return LanvoVan.JALVOZO.AuthenticationResultCode.FromMultibrokerClientToNonMultibrokerServer;
            case 16:
                return LanvoVan.JALVOZO.AuthenticationResultCode.NoUserGroupPermissions;
            case 17:
                return LanvoVan.JALVOZO.AuthenticationResultCode.ForceLogoffSwitchIsSet;
            case 18:
                return LanvoVan.JALVOZO.AuthenticationResultCode.EncryptionDecryptionFailed;
            case 19:
                return LanvoVan.JALVOZO.AuthenticationResultCode.AppVersionComboNotAllowed;
            default:
                return LanvoVan.JALVOZO.AuthenticationResultCode.UnspecifiedError;
        }
    }

    /// <summary>
    /// Reads the login code as an int and maps it with the same +1 offset and table as
    /// MapAuthenticationResult. For example, a stored 12 becomes case 13,
    /// TooSoonAfterSuccessfulConnection.
    /// </summary>
    internal unsafe static LanvoVan.JALVOZO.ConnectionResultCode MapConnectionResult(xt_ns.LoginResultCode* self)
    {
        switch (*(int*)self + 1)
        {
            case 0:
                return LanvoVan.JALVOZO.ConnectionResultCode.SystemError;
            case 1:
                return LanvoVan.JALVOZO.ConnectionResultCode.Unknown;
            case 2:
                return LanvoVan.JALVOZO.ConnectionResultCode.Success;
            case 3:
            case 4:
                return LanvoVan.JALVOZO.ConnectionResultCode.InvalidUsernameOrPassword;
            case 5:
                return LanvoVan.JALVOZO.ConnectionResultCode.TooManyFailedAttempts;
            case 6:
                return LanvoVan.JALVOZO.ConnectionResultCode.DontHavePermission;
            case 7:
                return LanvoVan.JALVOZO.ConnectionResultCode.NotActive;
            case 8:
                return LanvoVan.JALVOZO.ConnectionResultCode.TooManyDaysOfInactivity;
            case 9:
                return LanvoVan.JALVOZO.ConnectionResultCode.MustResetPassword;
            case 10:
                return LanvoVan.JALVOZO.ConnectionResultCode.PasswordHasExpired;
            case 11:
                return LanvoVan.JALVOZO.ConnectionResultCode.SuccessWithMessage;
            case 12:
                return LanvoVan.JALVOZO.ConnectionResultCode.AlreadyLoggedInOnMaxIps;
            case 13:
                return LanvoVan.JALVOZO.ConnectionResultCode.TooSoonAfterSuccessfulConnection;
            case 14:
                return LanvoVan.JALVOZO.ConnectionResultCode.FromNonMultibrokerClientToMultibrokerServer;
            case 15:
                return LanvoVan.JALVOZO.ConnectionResultCode.FromMultibrokerClientToNonMultibrokerServer;
            case 16:
                return LanvoVan.JALVOZO.ConnectionResultCode.NoUserGroupPermissions;
            case 17:
                return LanvoVan.JALVOZO.ConnectionResultCode.ForceLogoffSwitchIsSet;
            case 18:
                return LanvoVan.JALVOZO.ConnectionResultCode.EncryptionDecryptionFailed;
            case 19:
                return LanvoVan.JALVOZO.ConnectionResultCode.AppVersionComboNotAllowed;
            default:
                return LanvoVan.JALVOZO.ConnectionResultCode.UnspecifiedError;
        }
    }

    internal unsafe static int GetCryptoDHValue(TTI_CryptoDH.CryptoDH* self)
    {
        return *(int*)self;
    }

    /// <summary>
    /// Destroys the members, then frees the object only when bit 0 of flags is set; self is
    /// returned either way and must not be used after a freeing call.
    /// </summary>
    internal unsafe static void* DestroyCryptoDH(TTI_CryptoDH.CryptoDH* self, uint flags)
    {
        DestroyCryptoDHMembers(self);
        if ((flags & 1u) != 0u)
        {
            @delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Reads only the first byte, as a signed value.
    /// </summary>
    internal unsafe static sbyte GetTTDateValue(tt_coreutils_ns.TTDate* self)
    {
        return *(sbyte*)self;
    }

    internal unsafe static long MakeTimeFromTm5(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal unsafe static void NoOpObserver(LanvoVan.JALVOZO.DispatcherBoundNativeObserver* self)
    {
    }

    /// <summary>
    /// Pins the dispatcher's identity in a normal GCHandle and stores the handle's address in the
    /// slot for GetDispatcher to read later.
    /// </summary>
    internal unsafe static DispatcherHandle* CreateDispatcherHandle(DispatcherHandle* self, LanvoVan.JALVOZO.Dispatcher t)
    {
        System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)self = (long)intPtr.ToPointer();
        return self;
    }

    /// <summary>
    /// Frees the dispatcher's GCHandle and zeroes the slot; this must run exactly once per
    /// CreateDispatcherHandle.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal unsafe static void ReleaseDispatcherHandle(DispatcherHandle* self)
    {
        System.IntPtr intPtr = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gCHandle.Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Converts the stored address back to a GCHandle and casts its target to Dispatcher.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal unsafe static LanvoVan.JALVOZO.Dispatcher GetDispatcher(DispatcherHandle* self)
    {
        System.IntPtr intPtr = new System.IntPtr(*(long*)self);
        System.Runtime.InteropServices.GCHandle gCHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (LanvoVan.JALVOZO.Dispatcher)gCHandle.Target;
    }

    internal unsafe static long MakeTimeFromTm6(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal unsafe static long MakeTimeFromTm7(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal unsafe static NativeLayouts.StringValue._Bxty* ReturnBxty(NativeLayouts.StringValue._Bxty* _Arg)
    {
        return _Arg;
    }

    internal unsafe static ulong* ReturnUlongPointer(ulong* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Swaps the two 8-byte values through a temporary; if both arguments are the same address the
    /// value is unchanged.
    /// </summary>
    internal unsafe static void SwapUlong(ulong* _Left, ulong* _Right)
    {
        ulong num = (ulong)(*(long*)_Left);
        *(long*)_Left = *(long*)_Right;
        *(long*)_Right = (long)num;
    }

    /// <summary>
    /// Reinterprets the byte buffer as sbyte, with no copying, and forwards to the sbyte
    /// WriteBuffer overload, which gives the result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool WriteBuffer(NTLSStorage.FastStreamBuffer* self, byte* buffer, int size)
    {
        return WriteBuffer(self, (sbyte*)buffer, size);
    }

    /// <summary>
    /// Properties are written only when the first byte is nonzero; otherwise the buffer is not
    /// touched.
    /// </summary>
    internal unsafe static void FlushStreamProperties(tt_stream_ns.StreamProperties* self, NTLSStorage.FastStreamBuffer* buffer)
    {
        if (*(byte*)self != 0)
        {
            WriteStreamProperties(self, buffer);
        }
    }

    internal unsafe static void NoOpHeaderReader(ttm.message.cTTMHeaderReader* self)
    {
    }

    internal unsafe static void NoOpDataReader(ttm.message.cTTMDataMessageReader* self)
    {
    }

    internal unsafe static boost.noncopyable_.noncopyable* ReturnNoncopyable(boost.noncopyable_.noncopyable* self)
    {
        return self;
    }

    /// <summary>
    /// The writer's first 8 bytes are read as the address of the header it fills.
    /// </summary>
    internal unsafe static ttm.message.sTTMHeader* GetTTMHeader(ttm.message.cTTMHeaderWriter* self)
    {
        return (ttm.message.sTTMHeader*)(*(long*)self);
    }

    internal unsafe static void NoOpNoncopyable(boost.noncopyable_.noncopyable* self)
    {
    }

    internal unsafe static void NoOpHeaderWriter(ttm.message.cTTMHeaderWriter* self)
    {
    }

    internal unsafe static void NoOpDataWriter(ttm.message.cTTMDataMessageWriter* self)
    {
    }

    /// <summary>
    /// Returns the byte distance from the header to ptr, cut to 32 bits. A pointer 40 bytes past
    /// the header gives 40; a pointer before the header wraps to a large uint.
    /// </summary>
    internal unsafe static uint ComputeHeaderOffset(ttm.message.sIPCDataMessageHeader* self, byte* ptr)
    {
        return (uint)((long)ptr - (long)self);
    }

    /// <summary>
    /// Reverses the byte order of x. For 0x11223344: (0x3300 | 0x33440000) &lt;&lt; 8 gives
    /// 0x44330000, (x &gt;&gt; 8) &amp; 0xFF00 gives 0x2200, and (x &gt;&gt; 24) &amp; 0xFF gives
    /// 0x11, so the result is 0x44332211. The masks discard the sign bits that the arithmetic shift
    /// brings in for negative x.
    /// </summary>
    internal static int ReverseInt32Bytes(int x)
    {
        return ((x & 65280 | x << 16) << 8 | x >> 8 & 65280 | x >> 24 & 255);
    }

    /// <summary>
    /// Same byte reversal as ReverseInt32Bytes.
    /// </summary>
    internal static int ReverseInt32BytesAlt(int x)
    {
        return ((x & 65280 | x << 16) << 8 | x >> 8 & 65280 | x >> 24 & 255);
    }

    /// <summary>
    /// On equal values the left pointer wins; the pointer is returned, not the value.
    /// </summary>
    internal unsafe static uint* MaxUintPointer(uint* _Left, uint* _Right)
    {
        if (*_Left >= *_Right)
        {
            return _Left;
        }
        return _Right;
    }

    /// <summary>
    /// Zeroes the stored pool address without releasing anything it pointed to.
    /// </summary>
    internal unsafe static boost.BblHolder* ResetBoostPointer(boost.BblHolder* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static tt_coreutils_ns.detail.PoolPointerHolder* ResetBbmPointer(tt_coreutils_ns.detail.PoolPointerHolder* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static tt_smq_ns.SMQPoolPtr* ResetSmqPoolPointer(tt_smq_ns.SMQPoolPtr* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Each Release* below casts its pointer to QueueEntryPtr and hands it to the same
    /// ReleaseQueueEntryPtr, so all these entry kinds share one release path.
    /// </summary>
    internal unsafe static void ReleaseBufPtr(tt_smq_ns.MMSharedPool.BufPtrBase* self)
    {
        ReleaseQueueEntryPtr((tt_smq_ns.MMSharedPool.QueueEntryPtr*)self);
    }

    internal unsafe static void ReleaseQueueEntry(tt_smq_ns.MMSharedPool.OutboundEntryPtr* self)
    {
        ReleaseQueueEntryPtr((tt_smq_ns.MMSharedPool.QueueEntryPtr*)self);
    }

    internal unsafe static void ReleaseQueueEntryAlt(tt_smq_ns.MMSharedPool.InboundEntryPtr* self)
    {
        ReleaseQueueEntryPtr((tt_smq_ns.MMSharedPool.QueueEntryPtr*)self);
    }

    internal unsafe static void ReleaseMessagePtr(ttm.message.sIPCMessagePtr* self)
    {
        ReleaseQueueEntryPtr((tt_smq_ns.MMSharedPool.QueueEntryPtr*)self);
    }

    /// <summary>
    /// Exchanges the two held pool addresses through a temporary; neither pool is detached or
    /// attached.
    /// </summary>
    internal unsafe static void SwapPoolPointers(boost.BblHolder* self, boost.BblHolder* rhs)
    {
        tt_smq_ns.MMSharedPool* ptr = (tt_smq_ns.MMSharedPool*)(*(long*)self);
        *(long*)self = *(long*)rhs;
        *(long*)rhs = (long)ptr;
    }

    /// <summary>
    /// The order matters: DetachPoolPointer runs while self still holds the old pool, AssignBblPool
    /// then stores rhs, and AttachPoolPointer runs against rhs. Swapping the steps would detach or
    /// attach the wrong pool.
    /// </summary>
    internal unsafe static tt_coreutils_ns.detail.PoolPointerHolder* AssignPoolPointer(tt_coreutils_ns.detail.PoolPointerHolder* self, tt_smq_ns.MMSharedPool* rhs)
    {
        DetachPoolPointer(self);
        AssignBblPool((boost.BblHolder*)self, rhs);
        AttachPoolPointer(self);
        return self;
    }

    /// <summary>
    /// Same detach, assign, attach sequence as AssignPoolPointer, applied to an SMQ pool pointer
    /// through casts.
    /// </summary>
    internal unsafe static tt_smq_ns.SMQPoolPtr* AssignSmqPoolPointer(tt_smq_ns.SMQPoolPtr* self, tt_smq_ns.MMSharedPool* rhs)
    {
        DetachPoolPointer((tt_coreutils_ns.detail.PoolPointerHolder*)self);
        AssignBblPool((boost.BblHolder*)self, rhs);
        AttachPoolPointer((tt_coreutils_ns.detail.PoolPointerHolder*)self);
        return self;
    }

    /// <summary>
    /// A bank exists exactly when its first 8 bytes hold a nonzero address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasBank(tt_smq_ns.detail.SimpleBankArray.Bank* self)
    {
        int result;
        if (0L == *(long*)self)
        {
            result = 0;
        }
        else
        {
            result = 1;
        }
        return (byte)result != 0;
    }

    /// <summary>
    /// Entries are 48 bytes apart from the bank's base address; offset 3 resolves to base + 144.
    /// offset is widened to long before the multiply, so large offsets do not wrap in 32 bits.
    /// </summary>
    internal unsafe static tt_smq_ns.detail.DataBankInfo* GetDataBankInfo(tt_smq_ns.detail.DataBankArray.Bank* self, uint offset)
    {
        return (tt_smq_ns.detail.DataBankInfo*)((long)(offset * 48L) + *(long*)self);
    }

    /// <summary>
    /// Banks are 16 bytes apart from the array's base address; index 2 resolves to base + 32.
    /// </summary>
    internal unsafe static tt_smq_ns.detail.DataBankArray.Bank* GetBank(tt_smq_ns.detail.DataBankArray* self, byte index)
    {
        return (tt_smq_ns.detail.DataBankArray.Bank*)((long)((uint)index * 16L) + *(long*)self);
    }

    internal unsafe static tt_smq_ns.detail.DataBankArray* CastToBankPointer(tt_smq_ns.detail.DataBankManager* self)
    {
        return (tt_smq_ns.detail.DataBankArray*)self;
    }

    /// <summary>
    /// Stores the type identifier in the buffer's first 8 bytes.
    /// </summary>
    internal unsafe static void SetBufferTypeId(tt_smq_ns.memory_layout.BufferBase* self, ulong typeIdentifier)
    {
        *(long*)self = (long)typeIdentifier;
    }

    /// <summary>
    /// Returns 0 whatever self holds.
    /// </summary>
    internal unsafe static ushort GetBufPtrIndex(tt_smq_ns.MMSharedPool.BufPtrBase* self)
    {
        return 0;
    }

    internal unsafe static void NoOpWriteHeader(ttm.message.sIPCDataMessageHeader* self, tt_smq_ns.SMQPoolPtr* pool, void* data)
    {
    }

    internal unsafe static tt_smq_ns.SMQPoolPtr* CastToSmqPool(tt_smq_ns.MMSharedPool.QueueEntryPtr* self)
    {
        return (tt_smq_ns.SMQPoolPtr*)self;
    }

    /// <summary>
    /// Copies the first 4 bytes of src into self.
    /// </summary>
    internal unsafe static void CopyStackEntryIndex(tt_smq_ns.memory_layout.StackEntryIndex* self, tt_smq_ns.memory_layout.StackEntryIndex* src)
    {
        *(int*)self = *(int*)src;
    }
}
