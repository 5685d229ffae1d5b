internal partial class Module1
{
    /// <summary>
    /// Copies the OrderLeg range [_First, _Last) to _Dest by handing all three pointers to bfnm. A
    /// default _Nonscalar_ptr_iterator_tag is passed to choose that overload. The returned pointer
    /// is whatever bfnm returns.
    /// </summary>
    internal static unsafe NativeContracts.OrderLeg* CopyLegs(NativeContracts.OrderLeg* _First, NativeContracts.OrderLeg* _Last, NativeContracts.OrderLeg* _Dest)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default;
        return bfnm(_First, _Last, _Dest, tag);
    }

    /// <summary>
    /// Copy-constructs one OrderLeg at _Pdest from _Src through bezy. A null _Pdest makes the call
    /// a no-op, so a caller may pass an empty slot. _Alval is never read.
    /// </summary>
    internal static unsafe void ConstructLegSafely(NativeLayouts.few* _Alval, NativeContracts.OrderLeg* _Pdest, NativeContracts.OrderLeg* _Src)
    {
        NativeContracts.OrderLeg* target = _Pdest;
        if (_Pdest == null)
        {
            return;
        }

        // The flag shows whether bezy returned normally. The finally block reads it to tell a
        // throw apart from success, so nothing is released after a successful copy.
        bool constructed = false;
        try
        {
            bezy(_Pdest, _Src);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // This runs only when bezy threw before the flag was set. target and _Pdest hold
                // the same address, so both delete arguments name the slot that was being built.
                // The exception then keeps propagating.
                delete((void*)target, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// The stream, direction and streamable are all ignored and the body is empty, so the call
    /// changes nothing.
    /// </summary>
    internal static unsafe void ProcessStreamable(tt_stream_ns.Stream* stream, tt_stream_ns.Streamable.Direction direction, tt_stream_ns.Streamable* streamable)
    {
    }

    /// <summary>
    /// The body is empty. No TAS_PriceData in [_First, _Last) is changed, and the allocator is not
    /// used.
    /// </summary>
    internal static unsafe void ClearPriceRange(NativeContracts.TAS_PriceData* _First, NativeContracts.TAS_PriceData* _Last, NativeLayouts.fey* _Al)
    {
    }

    /// <summary>
    /// Same shape as CopyLegs, but it delegates to bfod instead of bfnm. Any difference between
    /// moving and copying the legs comes only from which of those two is called.
    /// </summary>
    internal static unsafe NativeContracts.OrderLeg* MoveLegs(NativeContracts.OrderLeg* _First, NativeContracts.OrderLeg* _Last, NativeContracts.OrderLeg* _Dest)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default;
        return bfod(_First, _Last, _Dest, tag);
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe tt_agileenum_ns.DebugValue* PassThroughDebugValue(tt_agileenum_ns.DebugValue* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The body is empty, so the DebugValue at _Pdest keeps its contents.
    /// </summary>
    internal static unsafe void ReleaseDebugValue(NativeLayouts.fia* _Alval, tt_agileenum_ns.DebugValue* _Pdest)
    {
    }

    /// <summary>
    /// Returns result as passed. The allocator is not read.
    /// </summary>
    internal static unsafe NativeLayouts.fno* ReturnAllocatorPointer(NativeLayouts.fno* result, NativeLayouts.fia* allocator)
    {
        return result;
    }

    /// <summary>
    /// Runs bfsa on the handle viewed as an fhd, then returns the same pointer so the call can be
    /// chained. ReleaseSlotHandle later frees the TLS index held in the handle's first int.
    /// </summary>
    internal static unsafe boost.asio.detail.fhc* InitSlotHandle(boost.asio.detail.fhc* handle)
    {
        bfsa((boost.asio.detail.fhd*)(handle));
        return handle;
    }

    internal static unsafe void ReleaseSlotHandle(boost.asio.detail.fhc* handle)
    {
        // Reads the handle's first 32-bit int as a TLS index and passes it to TlsFree. The
        // int-to-uint cast keeps the bit pattern, so -1 becomes 0xFFFFFFFF.
        TlsFree((uint)(*((int*)(handle) + 0)));
    }

    /// <summary>
    /// Same as InitSlotHandle, but for the key handle layout: bfsc runs on the fhl view and the
    /// same pointer is returned.
    /// </summary>
    internal static unsafe boost.asio.detail.fhk* InitKeyHandle(boost.asio.detail.fhk* handle)
    {
        bfsc((boost.asio.detail.fhl*)(handle));
        return handle;
    }

    internal static unsafe void ReleaseKeyHandle(boost.asio.detail.fhk* handle)
    {
        // Applies the same TLS release as ReleaseSlotHandle to the key handle layout, using the
        // index in its first int.
        TlsFree((uint)(*((int*)(handle) + 0)));
    }

    /// <summary>
    /// Reinterprets the license-type block as an AEnum_LICENSE_TYPE and hands it to bhsu. No other
    /// state is touched here.
    /// </summary>
    internal static unsafe void ResetLicenseType(norreza.detail.CProductLicenseTypeBlockCopyableBase* licenseType)
    {
        bhsu((norreza.AEnum_LICENSE_TYPE*)(licenseType));
    }

    /// <summary>
    /// Frees the TLS index stored in the first int of an fhd, the type InitSlotHandle passes to
    /// bfsa.
    /// </summary>
    internal static unsafe void FreeSlotHandle(boost.asio.detail.fhd* handle)
    {
        TlsFree((uint)(*((int*)(handle) + 0)));
    }

    /// <summary>
    /// Frees the TLS index stored in the first int of an fhl, the type InitKeyHandle passes to
    /// bfsc.
    /// </summary>
    internal static unsafe void FreeKeyHandle(boost.asio.detail.fhl* handle)
    {
        TlsFree((uint)(*((int*)(handle) + 0)));
    }

    /// <summary>
    /// The body is empty. Nothing at _Ptr is destroyed or freed, and the allocator is not used.
    /// </summary>
    internal static unsafe void DestroyDebugElement(NativeLayouts.fia* allocator, tt_agileenum_ns.DebugValue* _Ptr)
    {
    }

    /// <summary>
    /// Writes zero into the first byte of target whatever source holds, then returns target so
    /// assignments can chain. For example, a target byte of 1 with a source byte of 1 ends as 0.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.detail.fys* AssignBoolValue(boost.detail.fys* target, boost.detail.fys* source)
    {
        *(sbyte*)(target) = 0;
        return target;
    }

    /// <summary>
    /// Returns target without reading source or writing target, so target's bytes stay exactly as
    /// they were.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.fzq* CopyAssignHandle(NativeLayouts.fzq* target, NativeLayouts.fzq* source)
    {
        return target;
    }

    /// <summary>
    /// Same as CopyAssignHandle for the fzv layout: target is returned untouched and source is not
    /// read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.fzv* CopyAssignWrapper(NativeLayouts.fzv* target, NativeLayouts.fzv* source)
    {
        return target;
    }

    /// <summary>
    /// Returns true only for the ASCII codes 47 ('/') and 92 ('\'); every other byte gives false.
    /// For example, 'a' (97) and ':' (58) both return false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsPathSeparator(sbyte c)
    {
        switch (c)
        {
            case 47:
            case 92:
                return true;
            default:
                return false;
        }
    }

    /// <summary>
    /// Passes the address of ShutdownHookOne, whose body is empty, to _atexit_m.
    /// </summary>
    internal static unsafe void RegisterShutdownHookOne()
    {
        _atexit_m((delegate*<void>)(&ShutdownHookOne));
    }

    /// <summary>
    /// Passes the address of the empty ShutdownHookTwo to _atexit_m, like RegisterShutdownHookOne.
    /// </summary>
    internal static unsafe void RegisterShutdownHookTwo()
    {
        _atexit_m((delegate*<void>)(&ShutdownHookTwo));
    }

    /// <summary>
    /// Passes the address of the empty ShutdownHookThree to _atexit_m, like the two registrations
    /// above.
    /// </summary>
    internal static unsafe void RegisterShutdownHookThree()
    {
        _atexit_m((delegate*<void>)(&ShutdownHookThree));
    }

    /// <summary>
    /// This and the other PassThrough and Forward pointer methods return their argument unchanged
    /// and never dereference it.
    /// </summary>
    internal static unsafe int* PassThroughIntPointer(int* _Src)
    {
        return _Src;
    }

    internal static unsafe bool* PassThroughBoolPointer(bool* _Src)
    {
        return _Src;
    }

    internal static unsafe int* ForwardIntPointer(int* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Writes _Src into the pointer slot at _Dest and returns _Dest. If the slot held A and _Src is
    /// B, the slot holds B afterwards. _Dest must point at writable storage.
    /// </summary>
    internal static unsafe int** StoreIntPointer(int** _Dest, int* _Src)
    {
        *(int**)(_Dest) = _Src;
        return _Dest;
    }

    internal static unsafe bool* ForwardBoolPointer(bool* _Src)
    {
        return _Src;
    }

    /// <summary>
    /// Same slot write as StoreIntPointer, for a bool pointer.
    /// </summary>
    internal static unsafe bool** StoreBoolPointer(bool** _Dest, bool* _Src)
    {
        *(bool**)(_Dest) = _Src;
        return _Dest;
    }

    /// <summary>
    /// Ignores stream and passes the FastStreamBuffer and the black-box streamable to the bhtc
    /// overload for that buffer type.
    /// </summary>
    internal static unsafe void WriteBlackBoxToBuffer(tt_stream_ns.Stream* stream, NTLSStorage.FastStreamBuffer* buffer, tt_stream_ns.BlackBoxStreamable* bb)
    {
        bhtc(buffer, bb);
    }

    /// <summary>
    /// Same as WriteBlackBoxToBuffer, but the buffer is a cTTMDataStreamingWriter, so overload
    /// resolution picks a different bhtc. stream is again not read.
    /// </summary>
    internal static unsafe void WriteBlackBoxToWriter(tt_stream_ns.Stream* stream, ttm.api.cTTMDataStreamingWriter* buffer, tt_stream_ns.BlackBoxStreamable* bb)
    {
        bhtc(buffer, bb);
    }

    /// <summary>
    /// Copies IConnectionInfo pointers from the OuIterator range into _Dest through bfyq, passing
    /// allocator _Al and a default non-scalar tag. It returns bfyq's result.
    /// </summary>
    internal static unsafe NativeContracts.IConnectionInfo** CopyConnectionInfoRange(NativeLayouts.OuIterator _First, NativeLayouts.OuIterator _Last, NativeContracts.IConnectionInfo** _Dest, NativeLayouts.AgtAllocator* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default;
        return bfyq(_First, _Last, _Dest, _Al, tag);
    }

    /// <summary>
    /// Marks OrderLeg pointers as non-scalar. The default tag carries the choice through its type
    /// alone, and neither pointer is read.
    /// </summary>
    internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag LegIteratorTag(NativeContracts.OrderLeg* first, NativeContracts.OrderLeg* last)
    {
        return default;
    }

    /// <summary>
    /// Allocator-aware copy of the OrderLeg range through bfyr, tagged non-scalar like CopyLegs.
    /// </summary>
    internal static unsafe NativeContracts.OrderLeg* CopyLegsWithAllocator(NativeContracts.OrderLeg* _First, NativeContracts.OrderLeg* _Last, NativeContracts.OrderLeg* _Dest, NativeLayouts.few* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default;
        return bfyr(_First, _Last, _Dest, _Al, tag);
    }

    internal static unsafe NativeContracts.OrderLeg* PassThroughLeg(NativeContracts.OrderLeg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Follows the same steps as ConstructLegSafely. A null _Ptr returns at once, bezy builds the
    /// leg from _Val, and a throw from bezy triggers delete on the slot before the exception
    /// continues.
    /// </summary>
    internal static unsafe void ConstructLegInPlace(NativeLayouts.few* allocator, NativeContracts.OrderLeg* _Ptr, NativeContracts.OrderLeg* _Val)
    {
        NativeContracts.OrderLeg* target = _Ptr;
        if (_Ptr == null)
        {
            return;
        }

        bool constructed = false;
        try
        {
            bezy(_Ptr, _Val);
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

    /// <summary>
    /// Copies TAS_PriceData entries from the SizedBlock8_02 iterator range into _Dest through bfyt,
    /// with allocator _Al and a non-scalar tag.
    /// </summary>
    internal static unsafe NativeContracts.TAS_PriceData* CopyPriceDataRange(NativeLayouts.SizedBlock8_02 _First, NativeLayouts.SizedBlock8_02 _Last, NativeContracts.TAS_PriceData* _Dest, NativeLayouts.fey* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default;
        return bfyt(_First, _Last, _Dest, _Al, tag);
    }

    internal static unsafe NativeContracts.TAS_PriceData* PassThroughPriceData(NativeContracts.TAS_PriceData* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Non-scalar tag for TAS_PriceData pointers. Neither pointer is read.
    /// </summary>
    internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag PriceDataIteratorTag(NativeContracts.TAS_PriceData* first, NativeContracts.TAS_PriceData* last)
    {
        return default;
    }

    /// <summary>
    /// The body is empty: the range, the allocator and the tag are all ignored.
    /// </summary>
    internal static unsafe void ClearPriceRangeWithTag(NativeContracts.TAS_PriceData* _First, NativeContracts.TAS_PriceData* _Last, NativeLayouts.fey* _Al, NativeLayouts._Nonscalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Non-scalar tag for NetPosition pointers. Neither pointer is read.
    /// </summary>
    internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag NetPositionIteratorTag(norreza.NetPosition* first, norreza.NetPosition* last)
    {
        return default;
    }

    internal static unsafe tt_agileenum_ns.DebugValue* PassThroughDebugPointer(tt_agileenum_ns.DebugValue* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies a DebugValue by moving its first two bytes, one short, from _Src to _Pdest. Source
    /// bytes 0x34 0x12 arrive at the destination unchanged, and bytes past the first two are not
    /// touched. A null _Pdest returns before _Src is read.
    /// </summary>
    internal static unsafe void ConstructDebugValue(NativeLayouts.fia* _Alval, tt_agileenum_ns.DebugValue* _Pdest, tt_agileenum_ns.DebugValue* _Src)
    {
        tt_agileenum_ns.DebugValue* target = _Pdest;
        if (_Pdest == null)
        {
            return;
        }

        bool constructed = false;
        try
        {
            *(short*)(_Pdest) = *(short*)(_Src);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                // This runs only if reading _Src or writing _Pdest raised an exception before
                // constructed became true.
                delete((void*)target, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// The body is empty.
    /// </summary>
    internal static unsafe void DestroyDebugPointer(tt_agileenum_ns.DebugValue* _Ptr)
    {
    }

    /// <summary>
    /// The body is empty, so running the hook registered by RegisterShutdownHookThree changes no
    /// state.
    /// </summary>
    internal static void ShutdownHookThree()
    {
    }

    /// <summary>
    /// The body is empty, matching ShutdownHookThree.
    /// </summary>
    internal static void ShutdownHookTwo()
    {
    }

    /// <summary>
    /// The body is empty, matching the other two hooks.
    /// </summary>
    internal static void ShutdownHookOne()
    {
    }

    /// <summary>
    /// Returns value unchanged. ResetGbaPointer below has an empty body, as do ResetGbtPointer and
    /// ResetGbuPointer.
    /// </summary>
    internal static unsafe boost.asio.detail.gba* IdentityGbaPointer(boost.asio.detail.gba* value)
    {
        return value;
    }

    internal static unsafe void ResetGbaPointer(boost.asio.detail.gba* value)
    {
    }

    internal static unsafe boost.asio.detail.gbt* IdentityGbtPointer(boost.asio.detail.gbt* value)
    {
        return value;
    }

    internal static unsafe void ResetGbtPointer(boost.asio.detail.gbt* value)
    {
    }

    internal static unsafe boost.asio.detail.gbu* IdentityGbuPointer(boost.asio.detail.gbu* value)
    {
        return value;
    }

    internal static unsafe void ResetGbuPointer(boost.asio.detail.gbu* value)
    {
    }

    /// <summary>
    /// Bit 0 of flags decides whether the DebugValue's memory is deleted: flags 1 or 3 delete it,
    /// and 0 or 2 do not. The pointer is returned in both cases, so after a deletion the returned
    /// address must not be dereferenced.
    /// </summary>
    internal static unsafe void* ReleaseDebugWithFlags(tt_agileenum_ns.DebugValue* value, uint flags)
    {
        if ((flags & 1u) != 0)
        {
            delete((void*)value);
        }

        return (void*)value;
    }

    /// <summary>
    /// The body is empty, so the service id is left unchanged.
    /// </summary>
    internal static unsafe void ResetServiceId(boost.asio.io_service.id* id)
    {
    }

    /// <summary>
    /// Reinterprets both aci pointers as aqc and lets bfyb perform the assignment, then returns
    /// target for chaining.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.aci* AssignAciFromAqc(NativeLayouts.aci* target, NativeLayouts.aci* source)
    {
        bfyb((NativeLayouts.aqc*)(target), (NativeLayouts.aqc*)(source));
        return target;
    }

    /// <summary>
    /// This and each Reset…State method through ResetGcuState has an empty body and neither reads
    /// nor writes the object it is given.
    /// </summary>
    internal static unsafe void ResetDebugState(tt_agileenum_ns.DebugValue* value)
    {
    }

    internal static unsafe void ResetGceState(boost.gce* value)
    {
    }

    internal static unsafe void ResetGcmState(boost.gcm* value)
    {
    }

    internal static unsafe void ResetGcnState(boost.gcn* value)
    {
    }

    internal static unsafe void ResetGcoState(boost.gco* value)
    {
    }

    internal static unsafe void ResetGcpState(boost.gcp* value)
    {
    }

    internal static unsafe void ResetGcqState(boost.gcq* value)
    {
    }

    internal static unsafe void ResetGcrState(boost.gcr* value)
    {
    }

    internal static unsafe void ResetGcuState(tt_agileenum_ns.gcu* value)
    {
    }

    /// <summary>
    /// Returns target without dereferencing either pointer, so target keeps its bytes.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.gcs* AssignGcsRef(NativeLayouts.gcs* target, NativeLayouts.gcs* source)
    {
        return target;
    }

    /// <summary>
    /// Same as AssignGcsRef for the fws layout.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.fws* AssignFwsRef(NativeLayouts.fws* target, NativeLayouts.fws* source)
    {
        return target;
    }

    /// <summary>
    /// Marks int pointers as scalar, unlike the non-scalar tags used for OrderLeg and
    /// TAS_PriceData. Only the tag's type differs, and no pointer is read.
    /// </summary>
    internal static unsafe NativeLayouts._Scalar_ptr_iterator_tag IntIteratorTag(int* first, int* last)
    {
        return default;
    }

    /// <summary>
    /// Scalar tag for bool pointers, matching IntIteratorTag.
    /// </summary>
    internal static unsafe NativeLayouts._Scalar_ptr_iterator_tag BoolIteratorTag(bool* first, bool* last)
    {
        return default;
    }

    /// <summary>
    /// Non-scalar tag for copying from an OuIterator into IConnectionInfo pointer storage. Neither
    /// argument is read.
    /// </summary>
    internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag ConnectionInfoIteratorTag(NativeLayouts.OuIterator* iterator, NativeContracts.IConnectionInfo*** destination)
    {
        return default;
    }

    /// <summary>
    /// Non-scalar tag for copying from a SizedBlock8_02 iterator into TAS_PriceData storage.
    /// </summary>
    internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag PriceDataPointerIteratorTag(NativeLayouts.SizedBlock8_02* iterator, NativeContracts.TAS_PriceData** destination)
    {
        return default;
    }

    /// <summary>
    /// Forwards the allocator and destination to bhsy. No source value is given, so what ends up at
    /// _Pdest depends only on bhsy.
    /// </summary>
    internal static unsafe void ConstructProductGroup(NativeLayouts.bik* _Alval, norreza.AEnum_ProdGroups* _Pdest)
    {
        bhsy(_Alval, _Pdest);
    }

    /// <summary>
    /// The body is empty, so the price data at _Pdest is unchanged.
    /// </summary>
    internal static unsafe void ResetPriceData(NativeLayouts.fey* _Alval, NativeContracts.TAS_PriceData* _Pdest)
    {
    }

    internal static unsafe NativeContracts.OrderLeg* ForwardLegPointer(NativeContracts.OrderLeg* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same two-byte copy as ConstructDebugValue, with the parameters named _Ptr and _Val. The
    /// allocator is ignored.
    /// </summary>
    internal static unsafe void ConstructDebugValueInPlace(NativeLayouts.fia* allocator, tt_agileenum_ns.DebugValue* _Ptr, tt_agileenum_ns.DebugValue* _Val)
    {
        tt_agileenum_ns.DebugValue* target = _Ptr;
        if (_Ptr == null)
        {
            return;
        }

        bool constructed = false;
        try
        {
            *(short*)(_Ptr) = *(short*)(_Val);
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

    /// <summary>
    /// The body is empty: nothing at _Ptr is destroyed.
    /// </summary>
    internal static unsafe void DestroyPriceData(NativeLayouts.fey* allocator, NativeContracts.TAS_PriceData* _Ptr)
    {
    }

    /// <summary>
    /// Same as AssignBoolValue for the gdw layout: target's first byte becomes zero, source is
    /// ignored, and target is returned.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe boost.detail.gdw* AssignGdwFlag(boost.detail.gdw* target, boost.detail.gdw* source)
    {
        *(sbyte*)(target) = 0;
        return target;
    }

    /// <summary>
    /// Leaves the first byte at zero. Because the byte is read first, a byte that is already zero
    /// is not written. A value of 5 becomes 0, and 0 stays 0.
    /// </summary>
    internal static unsafe void ResetGdwFlag(boost.detail.gdw* flag)
    {
        if ((*(sbyte*)(flag)) != 0)
        {
            *(sbyte*)(flag) = 0;
        }
    }

    /// <summary>
    /// Same body as ResetGdwFlag, with the same outcome.
    /// </summary>
    internal static unsafe void ClearGdwFlag(boost.detail.gdw* flag)
    {
        if ((*(sbyte*)(flag)) != 0)
        {
            *(sbyte*)(flag) = 0;
        }
    }

    /// <summary>
    /// Bit 0 of flags gates deletion of the Threads block, as in ReleaseDebugWithFlags. No member
    /// cleanup runs before the delete.
    /// </summary>
    internal static unsafe void* ReleaseThreadsWithFlags(tt_smq_ns.detail.fwj.Threads* threads, uint flags)
    {
        if ((flags & 1u) != 0)
        {
            delete((void*)threads);
        }

        return (void*)threads;
    }

    /// <summary>
    /// Copies the first two bytes of src into target and returns target. This is the same copy as
    /// ConstructDebugValue, but without a null check, so target must be non-null.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe tt_agileenum_ns.DebugValue* AssignDebugFromSource(tt_agileenum_ns.DebugValue* target, tt_agileenum_ns.DebugValue* src)
    {
        *(short*)(target) = *(short*)(src);
        return target;
    }

    /// <summary>
    /// Copies one pointer-sized value from _Src into the slot at _Pdest. place and target both hold
    /// _Pdest's address and are the two arguments of the delete in the finally block. A null _Pdest
    /// returns before _Src is read.
    /// </summary>
    internal static unsafe void ConstructConnectionInfoSlot(NativeLayouts.AgtAllocator* _Alval, NativeContracts.IConnectionInfo** _Pdest, NativeContracts.IConnectionInfo** _Src)
    {
        NativeContracts.IConnectionInfo** target;
        void* place = (_Pdest);
        target = (_Pdest);
        if (_Pdest == null)
        {
            return;
        }

        bool constructed = false;
        try
        {
            *(NativeContracts.IConnectionInfo***)(_Pdest) = *(NativeContracts.IConnectionInfo***)(_Src);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, place);
            }
        }
    }

    /// <summary>
    /// The body is empty: the slot keeps its pointer.
    /// </summary>
    internal static unsafe void DestroyConnectionInfoSlot(NativeLayouts.AgtAllocator* _Alval, NativeContracts.IConnectionInfo** _Pdest)
    {
    }

    /// <summary>
    /// Copies AEnum_ProdGroups values from the ph iterator range into _Dest through bgaa, with
    /// allocator _Al and a non-scalar tag.
    /// </summary>
    internal static unsafe norreza.AEnum_ProdGroups* CopyProductGroupsRange(NativeLayouts.ph _First, NativeLayouts.ph _Last, norreza.AEnum_ProdGroups* _Dest, NativeLayouts.bik* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default;
        return bgaa(_First, _Last, _Dest, _Al, tag);
    }

    internal static unsafe void ResetPriceDataSlot(NativeContracts.TAS_PriceData* _Ptr)
    {
    }

    internal static unsafe void ResetThreadsState(tt_smq_ns.detail.fwj.Threads* threads)
    {
    }

    /// <summary>
    /// Deletes the TAS_PriceData memory only when bit 0 of flags is set, and returns the pointer
    /// either way.
    /// </summary>
    internal static unsafe void* ReleasePriceDataWithFlags(NativeContracts.TAS_PriceData* priceData, uint flags)
    {
        if ((flags & 1u) != 0)
        {
            delete((void*)priceData);
        }

        return (void*)priceData;
    }

    /// <summary>
    /// Same pointer-slot copy as ConstructConnectionInfoSlot. A null _Ptr is a no-op, and delete
    /// runs only if the copy throws.
    /// </summary>
    internal static unsafe void AssignConnectionInfoSlot(NativeLayouts.AgtAllocator* allocator, NativeContracts.IConnectionInfo** _Ptr, NativeContracts.IConnectionInfo** _Val)
    {
        NativeContracts.IConnectionInfo** target;
        void* place = (_Ptr);
        target = (_Ptr);
        if (_Ptr == null)
        {
            return;
        }

        bool constructed = false;
        try
        {
            *(NativeContracts.IConnectionInfo***)(_Ptr) = *(NativeContracts.IConnectionInfo***)(_Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, place);
            }
        }
    }

    /// <summary>
    /// The body is empty.
    /// </summary>
    internal static unsafe void ResetConnectionInfoSlot(NativeLayouts.AgtAllocator* allocator, NativeContracts.IConnectionInfo** _Ptr)
    {
    }

    /// <summary>
    /// Returns target without reading source.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.gdk* AssignGdkRef(NativeLayouts.gdk* target, NativeLayouts.gdk* source)
    {
        return target;
    }

    internal static unsafe NativeContracts.IConnectionInfo** ForwardConnectionInfoPointer(NativeContracts.IConnectionInfo** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Non-scalar tag for the ph iterator and AEnum_ProdGroups destination.
    /// </summary>
    internal static unsafe NativeLayouts._Nonscalar_ptr_iterator_tag ProductGroupsPointerTag(NativeLayouts.ph* iterator, norreza.AEnum_ProdGroups** destination)
    {
        return default;
    }

    /// <summary>
    /// Same guarded pointer-slot copy, without an allocator parameter.
    /// </summary>
    internal static unsafe void ConstructConnectionInfoCopy(NativeContracts.IConnectionInfo** _Ptr, NativeContracts.IConnectionInfo** _Val)
    {
        NativeContracts.IConnectionInfo** target;
        void* place = (_Ptr);
        target = (_Ptr);
        if (_Ptr == null)
        {
            return;
        }

        bool constructed = false;
        try
        {
            *(NativeContracts.IConnectionInfo***)(_Ptr) = *(NativeContracts.IConnectionInfo***)(_Val);
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)target, place);
            }
        }
    }

    /// <summary>
    /// The body is empty.
    /// </summary>
    internal static unsafe void ResetConnectionInfoPointer(NativeContracts.IConnectionInfo** _Ptr)
    {
    }

    /// <summary>
    /// Returns the AEnum_ProdGroups pointer held in the iterator's first field.
    /// </summary>
    internal static unsafe norreza.AEnum_ProdGroups* DereferenceProductGroups(NativeLayouts.ph* iterator)
    {
        return *(norreza.AEnum_ProdGroups**)(iterator);
    }

    /// <summary>
    /// Moves the iterator's stored pointer forward by 4 bytes and returns the iterator. A stored
    /// address of 0x1000 becomes 0x1004.
    /// </summary>
    internal static unsafe NativeLayouts.ph* AdvanceProductGroupsPointer(NativeLayouts.ph* iterator)
    {
        *(norreza.AEnum_ProdGroups**)(iterator) = (norreza.AEnum_ProdGroups*)((byte*)*(norreza.AEnum_ProdGroups**)(iterator) + 4);
        return iterator;
    }

    /// <summary>
    /// Builds a product group at _Pdest from _Src through bhsz, passing allocator _Alval.
    /// </summary>
    internal static unsafe void ConstructProductGroupCopy(NativeLayouts.bik* _Alval, norreza.AEnum_ProdGroups* _Pdest, norreza.AEnum_ProdGroups* _Src)
    {
        bhsz(_Alval, _Pdest, _Src);
    }

    internal static unsafe norreza.AEnum_ProdGroups* ForwardProductGroupsPointer(norreza.AEnum_ProdGroups* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reinterprets the ATLBlankModule as a CAtlModule and passes it to bfcy.
    /// </summary>
    internal static unsafe void TerminateAtlModule(xt_monitor.ATLBlankModule* module)
    {
        bfcy((ATL.CAtlModule*)(module));
    }

    /// <summary>
    /// The body is empty, so target is not changed from rhs.
    /// </summary>
    internal static unsafe void CopyNetPositionReply(norreza.NetPositionReply* target, norreza.NetPositionReply* rhs)
    {
    }

    /// <summary>
    /// This write method and the three below it have empty bodies, so no string or bytes reach the
    /// protocol object.
    /// </summary>
    internal static unsafe void WriteBinaryString(tt_stream_ns.BinaryProto* proto, tt_coreutils_ns.CharPtrWrapper* value, tt_stream_ns.Protocol.ProtocolStringSizeType* protocolStringSizeType)
    {
    }

    internal static unsafe void WriteBinaryBytes(tt_stream_ns.BinaryProto* proto, uint noctets, sbyte* value)
    {
    }

    internal static unsafe void WritePrettyString(tt_stream_ns.PrettyPrintProto* proto, tt_coreutils_ns.CharPtrWrapper* value, tt_stream_ns.Protocol.ProtocolStringSizeType* protocolStringSizeType)
    {
    }

    internal static unsafe void WritePrettyBytes(tt_stream_ns.PrettyPrintProto* proto, uint noctets, sbyte* value)
    {
    }

    /// <summary>
    /// Returns stream as passed. reply and direction are not read, so no data moves in either
    /// direction.
    /// </summary>
    internal static unsafe tt_stream_ns.Stream* ReturnNetPositionReplyStream(norreza.NetPositionReply* reply, tt_stream_ns.Stream* stream, tt_stream_ns.Streamable.Direction direction)
    {
        return stream;
    }

    /// <summary>
    /// Same as ReturnNetPositionReplyStream, for a TTOverUpdate.
    /// </summary>
    internal static unsafe tt_stream_ns.Stream* ReturnTTOverUpdateStream(norreza.TTOverUpdate* update, tt_stream_ns.Stream* stream, tt_stream_ns.Streamable.Direction direction)
    {
        return stream;
    }

    /// <summary>
    /// The body is empty.
    /// </summary>
    internal static unsafe void ResetBlindCarrier(norreza.BlindCarrier* carrier)
    {
    }

    /// <summary>
    /// Always calls bagz on data first, then deletes the memory only if bit 0 of flags is set. With
    /// flags 0, bagz still runs and the object stays allocated. data is returned either way.
    /// </summary>
    internal static unsafe void* ReleaseGatewayListDataWithFlags(LanvoVan.JALVOZO.GatewayListData* data, uint flags)
    {
        bagz(data);
        if ((flags & 1u) != 0)
        {
            delete((void*)data);
        }

        return (void*)data;
    }

    /// <summary>
    /// Same order as ReleaseGatewayListDataWithFlags: bagy runs first, and delete runs only for an
    /// odd flags value.
    /// </summary>
    internal static unsafe void* ReleaseLoginInfoWithFlags(tt_usersetup.LoginInfo* info, uint flags)
    {
        bagy(info);
        if ((flags & 1u) != 0)
        {
            delete((void*)info);
        }

        return (void*)info;
    }

    /// <summary>
    /// baeh runs first, then the entry is deleted only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* ReleaseUserInfoEntryWithFlags(tt_usersetup.UserInfoEntry* entry, uint flags)
    {
        baeh(entry);
        if ((flags & 1u) != 0)
        {
            delete((void*)entry);
        }

        return (void*)entry;
    }

    /// <summary>
    /// balu runs first, then the entry is deleted only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* ReleaseCheckVersionInfoWithFlags(tt_usersetup.CheckVersionInfoEntry* entry, uint flags)
    {
        balu(entry);
        if ((flags & 1u) != 0)
        {
            delete((void*)entry);
        }

        return (void*)entry;
    }

    /// <summary>
    /// Returns the LoginInfo pointer stored in the holder's first field. A holder whose field is
    /// null yields null.
    /// </summary>
    internal static unsafe tt_usersetup.LoginInfo* DereferenceLoginInfoPointer(NativeLayouts.tr1.bop* holder)
    {
        return *(tt_usersetup.LoginInfo**)(holder);
    }

    /// <summary>
    /// This and each Dereference method through DereferenceRiskAccountList reads the holder's first
    /// pointer-sized field and returns it under the element type. None of them checks the holder
    /// itself for null.
    /// </summary>
    internal static unsafe tt_usersetup.ServerInfoData* DereferenceServerInfoPointer(NativeLayouts.tr1.boo* holder)
    {
        return *(tt_usersetup.ServerInfoData**)(holder);
    }

    /// <summary>
    /// Copies the GatewayListEntry pointer from source's first field into result's first field and
    /// returns result. source is left unchanged.
    /// </summary>
    internal static unsafe NativeLayouts.hbd* CopyGatewayListIterator(NativeLayouts.faf* source, NativeLayouts.hbd* result)
    {
        *(tt_usersetup.GatewayListEntry**)(result) = *(tt_usersetup.GatewayListEntry**)(source);
        return result;
    }

    /// <summary>
    /// Same one-field copy as CopyGatewayListIterator, for customer-defaults iterators.
    /// </summary>
    internal static unsafe NativeLayouts.hbf* CopyCustomerDefaultsIterator(NativeLayouts.hbe* source, NativeLayouts.hbf* result)
    {
        *(tt_usersetup.CustomerDefaultsEntry**)(result) = *(tt_usersetup.CustomerDefaultsEntry**)(source);
        return result;
    }

    internal static unsafe tt_usersetup.GatewayListCollection* DereferenceGatewayListCollection(NativeLayouts.tr1.bor* holder)
    {
        return *(tt_usersetup.GatewayListCollection**)(holder);
    }

    internal static unsafe tt_usersetup.CustomerDefaultsCollection* DereferenceCustomerDefaultsCollection(NativeLayouts.tr1.bos* holder)
    {
        return *(tt_usersetup.CustomerDefaultsCollection**)(holder);
    }

    internal static unsafe tt_usersetup.UserInfoCollection* DereferenceUserInfoCollection(NativeLayouts.tr1.boq* holder)
    {
        return *(tt_usersetup.UserInfoCollection**)(holder);
    }

    internal static unsafe tt_usersetup.CheckVersionInfoEntry* DereferenceCheckVersionInfo(NativeLayouts.tr1.Tr1BotPointer* holder)
    {
        return *(tt_usersetup.CheckVersionInfoEntry**)(holder);
    }

    internal static unsafe tt_usersetup.RiskAccountList* DereferenceRiskAccountList(NativeLayouts.tr1.bou* holder)
    {
        return *(tt_usersetup.RiskAccountList**)(holder);
    }

    /// <summary>
    /// Reinterprets the slot as an hbq and passes it to bgfw.
    /// </summary>
    internal static unsafe void ResetRiskAccountSlot(NativeLayouts.tr1.hba* slot)
    {
        bgfw((NativeLayouts.tr1.hbq*)(slot));
    }

    /// <summary>
    /// Returns the UserInfoEntry pointer held in the iterator's first field.
    /// </summary>
    internal static unsafe tt_usersetup.UserInfoEntry* DereferenceUserInfoEntry(NativeLayouts.bpv* iterator)
    {
        return *(tt_usersetup.UserInfoEntry**)(iterator);
    }

    /// <summary>
    /// Views both pointers as NativeLayoutBlock32_03 and lets bgfy assign _Right into target, then
    /// returns target.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.bpr* AssignRiskAccountRef(NativeLayouts.bpr* target, NativeLayouts.bpr* _Right)
    {
        bgfy((NativeLayouts.NativeLayoutBlock32_03*)(target), (NativeLayouts.NativeLayoutBlock32_03*)(_Right));
        return target;
    }

    /// <summary>
    /// Same as AssignRiskAccountRef, using bggc on the NativeLayoutBlock32_17 view.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.bps* AssignRiskAccountIterator(NativeLayouts.bps* target, NativeLayouts.bps* _Right)
    {
        bggc((NativeLayouts.NativeLayoutBlock32_17*)(target), (NativeLayouts.NativeLayoutBlock32_17*)(_Right));
        return target;
    }

    /// <summary>
    /// Advances through bggh on the same memory viewed as a NativeRecord8_18, then returns the
    /// iterator for chaining.
    /// </summary>
    internal static unsafe NativeLayouts.NativeLayoutBlock8_87* IncrementNodeIterator(NativeLayouts.NativeLayoutBlock8_87* iterator)
    {
        bggh((NativeLayouts.NativeRecord8_18*)(iterator));
        return iterator;
    }

    /// <summary>
    /// Compares only the node pointers in the two iterators' first fields and returns true when
    /// they differ. NodeIteratorEquals below gives the opposite answer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NodeIteratorNotEqual(NativeLayouts.NativeLayoutBlock8_87* iterator, NativeLayouts.NativeLayoutBlock8_87* _Right)
    {
        return !(*(NativeLayouts.hbt._Node**)(iterator) == *(NativeLayouts.hbt._Node**)(_Right)) ? true : false;
    }

    /// <summary>
    /// Reads the node pointer from the iterator's first field and returns the address 24 bytes past
    /// it as a RiskAccountEntry. A node at 0x2000 gives 0x2018.
    /// </summary>
    internal static unsafe tt_usersetup.RiskAccountEntry* GetRiskAccountEntryAddress(NativeLayouts.NativeRecord8_18* iterator)
    {
        return (tt_usersetup.RiskAccountEntry*)(*(byte**)(iterator) + 24);
    }

    /// <summary>
    /// Stores the new handle's IntPtr value in the slot's first pointer-sized field. The other
    /// SolmeDexHub methods turn that value back into a GCHandle.
    /// </summary>
    internal static unsafe hbk* AllocateSolmeDexHubHandle(hbk* handle, LanvoVan.JALVOZO.SolmeDexHub t)
    {
        // The GCHandle allocated here keeps the hub object reachable and fixed to this handle
        // until FreeSolmeDexHubHandle runs. Each call allocates a new handle and overwrites the stored
        // one, so calling it twice on the same slot loses the first handle.
        System.IntPtr pointer = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(void**)(handle) = pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Reverses AllocateSolmeDexHubHandle: it turns the stored value back into a GCHandle, frees
    /// it, and nulls the slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeSolmeDexHubHandle(hbk* handle)
    {
        // The slot must hold a value stored by AllocateSolmeDexHubHandle. The conversion back to
        // GCHandle and the Free call both depend on that value being a live handle.
        System.IntPtr pointer = new System.IntPtr(*(void**)(handle));
        // Casting IntPtr to GCHandle throws InvalidOperationException for a zero value, so a
        // second call after the slot was nulled throws here.
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Free();
        *(void**)(handle) = null;
    }

    /// <summary>
    /// Replaces the object the existing handle refers to without allocating. The handle value in
    /// the slot stays the same.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe hbk* SetSolmeDexHubTarget(hbk* handle, LanvoVan.JALVOZO.SolmeDexHub t)
    {
        // The slot must hold a live handle value. After FreeSolmeDexHubHandle the slot is null,
        // and the cast below throws.
        System.IntPtr pointer = new System.IntPtr(*(void**)(handle));
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        gcHandle.Target = t;
        return handle;
    }

    /// <summary>
    /// If the handle's Target was set to null, this returns null, since the cast passes null
    /// through.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe LanvoVan.JALVOZO.SolmeDexHub GetSolmeDexHubTarget(hbk* handle)
    {
        // Reading Target gives back the object the handle currently refers to. The cast requires
        // that object to be a SolmeDexHub, and SetSolmeDexHubTarget keeps it one.
        System.IntPtr pointer = new System.IntPtr(*(void**)(handle));
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (LanvoVan.JALVOZO.SolmeDexHub)gcHandle.Target;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe LanvoVan.JALVOZO.SolmeDexHub GetSolmeDexHubTargetSafe(hbk* handle)
    {
        // This body is the same as GetSolmeDexHubTarget; the two differ only in name.
        System.IntPtr pointer = new System.IntPtr(*(void**)(handle));
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)pointer;
        return (LanvoVan.JALVOZO.SolmeDexHub)gcHandle.Target;
    }

    /// <summary>
    /// Returns the GatewayListEntry pointer held in the iterator.
    /// </summary>
    internal static unsafe tt_usersetup.GatewayListEntry* DereferenceGatewayListEntry(NativeLayouts.hbd* iterator)
    {
        return *(tt_usersetup.GatewayListEntry**)(iterator);
    }

    /// <summary>
    /// Moves the stored pointer forward by 640 bytes and returns the iterator. A stored address of
    /// 0x10000 becomes 0x10280.
    /// </summary>
    internal static unsafe NativeLayouts.hbd* AdvanceGatewayListIterator(NativeLayouts.hbd* iterator)
    {
        *(tt_usersetup.GatewayListEntry**)(iterator) = (tt_usersetup.GatewayListEntry*)((byte*)*(tt_usersetup.GatewayListEntry**)(iterator) + 640);
        return iterator;
    }

    /// <summary>
    /// Returns true when the two iterators' stored entry pointers differ.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GatewayListIteratorNotEqual(NativeLayouts.hbd* iterator, NativeLayouts.hbd* _Right)
    {
        return !(*(tt_usersetup.GatewayListEntry**)(iterator) == *(tt_usersetup.GatewayListEntry**)(_Right)) ? true : false;
    }

    /// <summary>
    /// Returns the CustomerDefaultsEntry pointer held in the iterator.
    /// </summary>
    internal static unsafe tt_usersetup.CustomerDefaultsEntry* DereferenceCustomerDefaultsEntry(NativeLayouts.hbf* iterator)
    {
        return *(tt_usersetup.CustomerDefaultsEntry**)(iterator);
    }

    /// <summary>
    /// Same 640-byte step as AdvanceGatewayListIterator, for customer-defaults entries.
    /// </summary>
    internal static unsafe NativeLayouts.hbf* AdvanceCustomerDefaultsIterator(NativeLayouts.hbf* iterator)
    {
        *(tt_usersetup.CustomerDefaultsEntry**)(iterator) = (tt_usersetup.CustomerDefaultsEntry*)((byte*)*(tt_usersetup.CustomerDefaultsEntry**)(iterator) + 640);
        return iterator;
    }

    /// <summary>
    /// Returns true when the stored entry pointers differ.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CustomerDefaultsIteratorNotEqual(NativeLayouts.hbf* iterator, NativeLayouts.hbf* _Right)
    {
        return !(*(tt_usersetup.CustomerDefaultsEntry**)(iterator) == *(tt_usersetup.CustomerDefaultsEntry**)(_Right)) ? true : false;
    }

    /// <summary>
    /// Reinterprets the iterator as an hbn and passes it to bgfh.
    /// </summary>
    internal static unsafe void ResetRiskAccountIterator(NativeLayouts.tr1.hbl* iterator)
    {
        bgfh((NativeLayouts.tr1.hbn*)(iterator));
    }

    /// <summary>
    /// This and each Dereference…Holder method through DereferenceRiskAccountHolder returns the
    /// pointer held in its holder's first field.
    /// </summary>
    internal static unsafe tt_usersetup.LoginInfo* DereferenceLoginInfoHolder(NativeLayouts.tr1.fil* holder)
    {
        return *(tt_usersetup.LoginInfo**)(holder);
    }

    internal static unsafe tt_usersetup.ServerInfoData* DereferenceServerInfoHolder(NativeLayouts.tr1.bsc* holder)
    {
        return *(tt_usersetup.ServerInfoData**)(holder);
    }

    internal static unsafe tt_usersetup.GatewayListCollection* DereferenceGatewayListHolder(NativeLayouts.tr1.fip* holder)
    {
        return *(tt_usersetup.GatewayListCollection**)(holder);
    }

    internal static unsafe tt_usersetup.CustomerDefaultsCollection* DereferenceCustomerDefaultsHolder(NativeLayouts.tr1.fiq* holder)
    {
        return *(tt_usersetup.CustomerDefaultsCollection**)(holder);
    }

    internal static unsafe tt_usersetup.UserInfoCollection* DereferenceUserInfoHolder(NativeLayouts.tr1.bqk* holder)
    {
        return *(tt_usersetup.UserInfoCollection**)(holder);
    }

    internal static unsafe tt_usersetup.CheckVersionInfoEntry* DereferenceCheckVersionHolder(NativeLayouts.tr1.Tr1CyuPointer* holder)
    {
        return *(tt_usersetup.CheckVersionInfoEntry**)(holder);
    }

    internal static unsafe tt_usersetup.RiskAccountList* DereferenceRiskAccountHolder(NativeLayouts.tr1.fiv* holder)
    {
        return *(tt_usersetup.RiskAccountList**)(holder);
    }

    /// <summary>
    /// Copies the UserInfoEntry pointer from the bpv source into the bov result and returns result.
    /// </summary>
    internal static unsafe NativeLayouts.bov* CopyUserInfoIterator(NativeLayouts.bpv* source, NativeLayouts.bov* result)
    {
        *(tt_usersetup.UserInfoEntry**)(result) = *(tt_usersetup.UserInfoEntry**)(source);
        return result;
    }

    /// <summary>
    /// Calls bggt with the tree and key, stores the pointer it returns in result's first field, and
    /// returns result.
    /// </summary>
    internal static unsafe NativeLayouts.bre* ConstructConnectionKeyNode(NativeLayouts.NativeLayoutBlock32_03* tree, NativeLayouts.bre* result, NativeContracts.ConnectionKey* _Keyval)
    {
        *(void**)(result) = bggt(tree, _Keyval);
        return result;
    }

    /// <summary>
    /// Unlike ConstructConnectionKeyNode, this lets bggs write into result directly, then returns
    /// result.
    /// </summary>
    internal static unsafe NativeLayouts.hbr* ConstructConnectionKeyIterator(NativeLayouts.NativeLayoutBlock32_03* tree, NativeLayouts.hbr* result, NativeContracts.ConnectionKey* _Keyval)
    {
        bggs(tree, result, _Keyval);
        return result;
    }

    /// <summary>
    /// Returns the allocator unchanged. ForwardNodeAllocatorB does the same for the BquAllocator
    /// type.
    /// </summary>
    internal static unsafe NativeLayouts.bqp* ForwardNodeAllocator(NativeLayouts.bqp* allocator)
    {
        return allocator;
    }

    internal static unsafe NativeLayouts.BquAllocator* ForwardNodeAllocatorB(NativeLayouts.BquAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Stores _Pnode as the iterator's node. _Plist is not stored, so the iterator keeps only the
    /// node pointer.
    /// </summary>
    internal static unsafe NativeLayouts.NativeLayoutBlock8_87* SetNodeIteratorTarget(NativeLayouts.NativeLayoutBlock8_87* iterator, NativeLayouts.hbt._Node* _Pnode, NativeLayouts.hbu* _Plist)
    {
        *(NativeLayouts.hbt._Node**)(iterator) = _Pnode;
        return iterator;
    }

    /// <summary>
    /// Returns true when both iterators hold the same node pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool NodeIteratorEquals(NativeLayouts.NativeLayoutBlock8_87* iterator, NativeLayouts.NativeLayoutBlock8_87* _Right)
    {
        return *(NativeLayouts.hbt._Node**)(iterator) == *(NativeLayouts.hbt._Node**)(_Right) ? true : false;
    }

    /// <summary>
    /// Same 24-byte offset from the stored node as GetRiskAccountEntryAddress.
    /// </summary>
    internal static unsafe tt_usersetup.RiskAccountEntry* GetRiskAccountEntryFromNode(NativeLayouts.NativeRecord8_18* iterator)
    {
        return (tt_usersetup.RiskAccountEntry*)(*(byte**)(iterator) + 24);
    }

    /// <summary>
    /// Stores _Parg in the iterator and ignores _Pvector.
    /// </summary>
    internal static unsafe NativeLayouts.hbd* SetGatewayListIteratorTarget(NativeLayouts.hbd* iterator, tt_usersetup.GatewayListEntry* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(tt_usersetup.GatewayListEntry**)(iterator) = _Parg;
        return iterator;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GatewayListIteratorEquals(NativeLayouts.hbd* iterator, NativeLayouts.hbd* _Right)
    {
        return *(tt_usersetup.GatewayListEntry**)(iterator) == *(tt_usersetup.GatewayListEntry**)(_Right) ? true : false;
    }

    /// <summary>
    /// Stores _Parg in the iterator and ignores _Pvector, as SetGatewayListIteratorTarget does.
    /// </summary>
    internal static unsafe NativeLayouts.hbf* SetCustomerDefaultsIteratorTarget(NativeLayouts.hbf* iterator, tt_usersetup.CustomerDefaultsEntry* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(tt_usersetup.CustomerDefaultsEntry**)(iterator) = _Parg;
        return iterator;
    }

    /// <summary>
    /// Returns true when both iterators hold the same entry pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CustomerDefaultsIteratorEquals(NativeLayouts.hbf* iterator, NativeLayouts.hbf* _Right)
    {
        return *(tt_usersetup.CustomerDefaultsEntry**)(iterator) == *(tt_usersetup.CustomerDefaultsEntry**)(_Right) ? true : false;
    }

    /// <summary>
    /// Returns the UserInfoEntry pointer held in the bov iterator.
    /// </summary>
    internal static unsafe tt_usersetup.UserInfoEntry* DereferenceUserInfoEntryIterator(NativeLayouts.bov* iterator)
    {
        return *(tt_usersetup.UserInfoEntry**)(iterator);
    }

    /// <summary>
    /// Returns pair unchanged. The tree is not read, and the same holds for ForwardPairRefB.
    /// </summary>
    internal static unsafe NativeLayouts.bpm* ForwardPairRef(NativeLayouts.NativeLayoutBlock32_03* tree, NativeLayouts.bpm* pair)
    {
        return pair;
    }

    internal static unsafe NativeLayouts.bpm* ForwardPairRefB(NativeLayouts.NativeLayoutBlock32_17* tree, NativeLayouts.bpm* pair)
    {
        return pair;
    }

    /// <summary>
    /// Reinterprets the node address as a pointer to a node pointer, so the node's first field can
    /// be read as a node pointer.
    /// </summary>
    internal static unsafe NativeLayouts.hbt._Node** CastNodeToPointer(NativeLayouts.hbt._Node* _Pnode)
    {
        return (NativeLayouts.hbt._Node**)(_Pnode);
    }

    /// <summary>
    /// Stores _Pnode in the iterator's first field. _Plist is ignored.
    /// </summary>
    internal static unsafe NativeLayouts.NativeRecord8_18* SetRiskAccountIteratorTarget(NativeLayouts.NativeRecord8_18* iterator, NativeLayouts.hbt._Node* _Pnode, NativeLayouts.hbu* _Plist)
    {
        *(NativeLayouts.hbt._Node**)(iterator) = _Pnode;
        return iterator;
    }

    /// <summary>
    /// The body is empty, so target keeps its pointer.
    /// </summary>
    internal static unsafe void AssignGatewayListIterator(NativeLayouts.hbd* target, NativeLayouts.hbd* source)
    {
    }

    /// <summary>
    /// The body is empty, so target keeps its pointer.
    /// </summary>
    internal static unsafe void AssignCustomerDefaultsIterator(NativeLayouts.hbf* target, NativeLayouts.hbf* source)
    {
    }

    /// <summary>
    /// Stores _Parg in the iterator and ignores _Pvector.
    /// </summary>
    internal static unsafe NativeLayouts.bov* SetUserInfoIteratorTarget(NativeLayouts.bov* iterator, tt_usersetup.UserInfoEntry* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(tt_usersetup.UserInfoEntry**)(iterator) = _Parg;
        return iterator;
    }

    /// <summary>
    /// Returns slot without writing to it. _Al is not read.
    /// </summary>
    internal static unsafe NativeLayouts.bqs* ConstructPairSlot(NativeLayouts.bqs* slot, NativeLayouts.bpm* _Parg, NativeLayouts.bqp* _Al)
    {
        NativeLayouts.bpm pair = *(NativeLayouts.bpm*)(_Parg);
        return slot;
    }

    /// <summary>
    /// Same as ConstructPairSlot for the bri and BquAllocator types.
    /// </summary>
    internal static unsafe NativeLayouts.bri* ConstructPairSlotB(NativeLayouts.bri* slot, NativeLayouts.bpm* _Parg, NativeLayouts.BquAllocator* _Al)
    {
        NativeLayouts.bpm pair = *(NativeLayouts.bpm*)(_Parg);
        return slot;
    }

    /// <summary>
    /// Returns target without reading source.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe NativeLayouts.hby* AssignHbyRef(NativeLayouts.hby* target, NativeLayouts.hby* source)
    {
        return target;
    }

    /// <summary>
    /// Returns node. The by-value _Parg is not stored.
    /// </summary>
    internal static unsafe NativeLayouts.brn* ForwardPairNode(NativeLayouts.brn* node, NativeLayouts.bpm _Parg)
    {
        return node;
    }

    internal static unsafe NativeLayouts.bro* ForwardPairNodeB(NativeLayouts.bro* node, NativeLayouts.bpm _Parg)
    {
        return node;
    }

    /// <summary>
    /// bgje runs first on the tree viewed as a bqt, with _Val. Its result is bgin's fourth
    /// argument, and bgin writes into result at position _Where. result is then returned.
    /// </summary>
    internal static unsafe NativeLayouts.bre* InsertConnectionKeyAt(NativeLayouts.NativeLayoutBlock32_03* tree, NativeLayouts.bre* result, NativeLayouts.NativeLayoutBlock8_75 _Where, NativeLayouts.brf* _Val)
    {
        bgin(tree, result, _Where, bgje((NativeLayouts.bqt*)(tree), _Val));
        return result;
    }

    /// <summary>
    /// Reinterprets the brf pointer as a ConnectionKey pointer without reading through it.
    /// </summary>
    internal static unsafe NativeContracts.ConnectionKey* CastToConnectionKey(NativeLayouts.brf* _Val)
    {
        return (NativeContracts.ConnectionKey*)(_Val);
    }

    internal static unsafe tt_usersetup.GatewayListEntry* ForwardGatewayListEntry(tt_usersetup.GatewayListEntry* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Exchanges the two stored pointers: left A and right B become left B and right A. The
    /// temporary is needed because the first write overwrites left's old value.
    /// </summary>
    internal static unsafe void SwapServerInfoPointers(tt_usersetup.ServerInfoData** _Left, tt_usersetup.ServerInfoData** _Right)
    {
        tt_usersetup.ServerInfoData* temporary = *(tt_usersetup.ServerInfoData**)(_Left);
        *(tt_usersetup.ServerInfoData**)(_Left) = *(tt_usersetup.ServerInfoData**)(_Right);
        *(tt_usersetup.ServerInfoData**)(_Right) = temporary;
    }

    /// <summary>
    /// Returns target. The allocator is not read, and ForwardAllocatorRefB does the same.
    /// </summary>
    internal static unsafe NativeLayouts.brg* ForwardAllocatorRef(NativeLayouts.brg* target, NativeLayouts.bqp* allocator)
    {
        return target;
    }

    internal static unsafe NativeLayouts.brh* ForwardAllocatorRefB(NativeLayouts.brh* target, NativeLayouts.BquAllocator* allocator)
    {
        return target;
    }

    /// <summary>
    /// Sets the node's first pointer field to null and returns the node.
    /// </summary>
    internal static unsafe NativeLayouts.NativeLayoutBlock8_75* ZeroNodeOffset(NativeLayouts.NativeLayoutBlock8_75* node)
    {
        *(NativeLayouts.NativeRecord8_06**)(node) = null;
        return node;
    }

    /// <summary>
    /// Unlike ZeroNodeOffset, this passes the node, viewed as a NativeRecord8_06, to bgiy instead
    /// of writing null itself.
    /// </summary>
    internal static unsafe NativeLayouts.NativeLayoutBlock8_75* ResetNodeOffset(NativeLayouts.NativeLayoutBlock8_75* node)
    {
        bgiy((NativeLayouts.NativeRecord8_06*)(node));
        return node;
    }

    /// <summary>
    /// Returns the same fixed constant for every tree. The tree pointer is not read.
    /// </summary>
    internal static unsafe ulong MaxAllocationSize(NativeLayouts.NativeLayoutBlock32_03* tree)
    {
        return 24530244778869084;
    }

    /// <summary>
    /// Passes the slot, viewed as a NativeRecord8_06, to bgiy, the same call ResetNodeOffset makes,
    /// then returns the slot.
    /// </summary>
    internal static unsafe NativeLayouts.bre* ResetNodeSlot(NativeLayouts.bre* slot)
    {
        bgiy((NativeLayouts.NativeRecord8_06*)(slot));
        return slot;
    }
}
