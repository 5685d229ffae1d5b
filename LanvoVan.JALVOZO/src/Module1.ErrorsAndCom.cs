/*
 * Provides raw-pointer helpers that treat native structures as fixed memory slots, most often the
 * first 8 bytes read or written as a pointer or handle. Owned buffers are released by destroying
 * the object, deleting its memory and then zeroing the slot. Move-style assignments read the
 * source slot, zero it and store the value in the target, so exactly one owner holds the pointer.
 * A listener is kept in a GCHandle whose address lives in a slot; it must be stored before it is
 * read or freed. Other helpers forward error-category, HRESULT, VARIANT, BSTR, Win32 handle, time
 * and string work to native routines, and many simply return self.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
internal partial class Module1
{
    /// <summary>
    /// Reads the container's first 8 bytes as the owned buffer pointer. When it is non-null, the
    /// buffer is destroyed, its memory deleted and the slot zeroed. A second call then sees null
    /// and does nothing.
    /// </summary>
    internal unsafe static void ReleaseAgileAttachment(tt_coreclass_ns.AgileAttachmentContainer* self)
    {
        NativeLayouts.bfi* buffer = (NativeLayouts.bfi*)(*(long*)self);
        if (buffer != null)
        {
            // Destruction must come before delete, because the object's contents are torn down
            // while its memory is still valid.
            DestructBuffer(buffer);
            delete((void*)buffer);
            *(long*)self = 0L;
        }
    }
    
    /// <summary>
    /// Reinterprets the first 4 bytes as the enum. An integer outside the declared members still
    /// casts without error and comes back as a raw value.
    /// </summary>
    internal unsafe static NativeContracts.RoutingResult.RoutingResultEnum GetRoutingResultCode(NativeContracts.RoutingResult* self)
    {
        return ((NativeContracts.RoutingResult.RoutingResultEnum)(*(int*)self));
    }
    
    /// <summary>
    /// The iterator's whole state is the element address in its first 8 bytes.
    /// </summary>
    internal unsafe static tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* ReadAttachmentPointer(NativeLayouts.nc* self)
    {
        return (tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment*)(*(long*)self);
    }
    
    internal unsafe static void InitIteratorState(NativeLayouts.nc* self, NativeLayouts.nc* other)
    {
    }
    
    /// <summary>
    /// Two iterators are equal exactly when they hold the same element address, for example two
    /// iterators both made from the same _Parg.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal unsafe static bool IsIteratorEqual(NativeLayouts.nc* self, NativeLayouts.nc* _Right)
    {
        return (*(long*)self) == (*(long*)_Right);
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal unsafe static bool IsIteratorNotEqual(NativeLayouts.nc* self, NativeLayouts.nc* _Right)
    {
        return (*(long*)self) != (*(long*)_Right);
    }
    
    /// <summary>
    /// Stores the element address as the iterator's only state. _Pvector is not read, so no link to
    /// a container is kept.
    /// </summary>
    internal unsafe static NativeLayouts.nc* MakeIterator(NativeLayouts.nc* self, tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        (*(long*)self) = (long)_Parg;
        return self;
    }
    
    internal unsafe static void ClearAllocatorState(NativeLayouts.SizedBlock32_35* self)
    {
    }
    
    /// <summary>
    /// Neither range pointer is read. Every call returns a default tag value.
    /// </summary>
    internal unsafe static NativeLayouts._Nonscalar_ptr_iterator_tag GetIteratorTag(tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* first, tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* last)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = new NativeLayouts._Nonscalar_ptr_iterator_tag();
        return tag;
    }
    
    /// <summary>
    /// Frees the block with a single delete. The count argument is not used.
    /// </summary>
    internal unsafe static void DeallocateAttachment(NativeLayouts.bfk* self, tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }
    
    internal unsafe static void ReleaseBuffer(NativeLayouts.bfi* self)
    {
        DestructBuffer(self);
    }
    
    /// <summary>
    /// Bit 0 of flags picks destroy-and-free over destroy-only. With flags 1 the memory is deleted,
    /// and the returned pointer must not be dereferenced. With flags 0 the returned pointer still
    /// addresses valid, destroyed memory.
    /// </summary>
    internal unsafe static void* ReleaseBufferWithFlag(NativeLayouts.bfi* self, uint flags)
    {
        DestructBuffer(self);
        if ((((flags & 1u) != 0))) {
            delete((void*)self);
        }
        return ((void*)self);
    }
    
    /// <summary>
    /// Unlike ReleaseBufferPointer, this leaves the caller's own pointer variable unchanged after
    /// deleting.
    /// </summary>
    internal unsafe static void DestroyBufferIfNotNull(NativeLayouts.bfi* x)
    {
        if ((x != null)) {
            DestructBuffer(x);
            delete((void*)x);
        }
    }
    
    /// <summary>
    /// Takes the address of the caller's pointer so that it can set it to null after freeing. This
    /// makes a repeated call a no-op.
    /// </summary>
    internal unsafe static void ReleaseBufferPointer(NativeLayouts.bfi** pT)
    {
        NativeLayouts.bfi* buffer = (NativeLayouts.bfi*)(*(long*)pT);
        if (buffer != null)
        {
            DestructBuffer(buffer);
            delete((void*)buffer);
            *(long*)pT = 0L;
        }
    }
    
    /// <summary>
    /// Uses the same destroy-delete-zero sequence as ReleaseAgileAttachment on the container's
    /// first slot.
    /// </summary>
    internal unsafe static void ResetAttachmentContainer(tt_coreclass_ns.AgileAttachmentContainer* self)
    {
        NativeLayouts.bfi* buffer = (NativeLayouts.bfi*)(*(long*)self);
        if (buffer != null)
        {
            DestructBuffer(buffer);
            delete((void*)buffer);
            *(long*)self = 0L;
        }
    }
    
    /// <summary>
    /// _mktime64 reads the tm as local time and may normalize out-of-range fields in place; for
    /// example, tm_mday 32 in January rolls into February. It returns -1 when the time can't be
    /// represented.
    /// </summary>
    internal unsafe static long ConvertTmToTime23(TmStruct* _Tm)
    {
        return unchecked((long)(_mktime64(_Tm)));
    }
    
    /// <summary>
    /// GCHandle.Alloc with the default Normal type keeps listener reachable from native memory
    /// until FreeListenerHandle runs. Only the handle's integer value is stored in the slot, and
    /// every Alloc must be matched by exactly one Free.
    /// </summary>
    internal unsafe static edx* StoreConnectionReadyListener(edx* self, global::LanvoVan.JALVOZO.ConnectionReadyListener listener)
    {
        IntPtr handle = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc((System.Object)listener);
        (*(long*)self) = (long)handle;
        return self;
    }
    
    [System.Security.SecurityCriticalAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal unsafe static void FreeListenerHandle(edx* self)
    {
        // Rebuilds the GCHandle from the stored integer. A zero slot, such as after an earlier
        // free, makes this cast throw InvalidOperationException.
        IntPtr handlePointer = new IntPtr((*(long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        // Zeroing after Free turns a later Get or Free into an exception instead of a use of a
        // released handle.
        handle.Free();
        (*(long*)self) = (long)0;
    }
    
    [System.Security.SecuritySafeCriticalAttribute()]
    internal unsafe static global::LanvoVan.JALVOZO.ConnectionReadyListener GetConnectionReadyListener(edx* self)
    {
        // Works only while the slot holds a live handle created by StoreConnectionReadyListener
        // and not yet freed.
        IntPtr handlePointer = new IntPtr((*(long*)self));
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (global::LanvoVan.JALVOZO.ConnectionReadyListener)handle.Target;
    }
    
    /// <summary>
    /// Both accessors read the object's first 8 bytes as a pointer without checking for null.
    /// </summary>
    internal unsafe static NativeContracts.TraderInfo* GetTraderInfoPointer(boost.bjn* self)
    {
        return (NativeContracts.TraderInfo*)((*(long*)self));
    }
    
    internal unsafe static NativeContracts.UserInfo* GetUserInfoPointer(boost.bjo* self)
    {
        return (NativeContracts.UserInfo*)((*(long*)self));
    }
    
    /// <summary>
    /// Calls the same _mktime64 as ConvertTmToTime23, so both return identical results for the same
    /// tm.
    /// </summary>
    internal unsafe static long ConvertTmToUtcTime(TmStruct* _Tm)
    {
        return unchecked((long)(_mktime64(_Tm)));
    }
    
    /// <summary>
    /// Goes through the same _mktime64 call as the other tm conversions.
    /// </summary>
    internal unsafe static long ConvertTmToLocalTime(TmStruct* _Tm)
    {
        return unchecked((long)(_mktime64(_Tm)));
    }
    
    internal unsafe static long ConvertTmToEpoch2(TmStruct* _Tm)
    {
        return unchecked((long)(_mktime64(_Tm)));
    }
    
    /// <summary>
    /// Returns self so that assignments can be chained.
    /// </summary>
    internal unsafe static NativeLayouts._Exception_ptr* AssignExceptionPtr(NativeLayouts._Exception_ptr* self, NativeLayouts._Exception_ptr* _Rhs)
    {
        __ExceptionPtrCopy((void*)self, (void*)_Rhs);
        return self;
    }
    
    /// <summary>
    /// The count is in 2-byte chars, so 5 chars move 10 bytes. memmove copes with overlapping
    /// ranges.
    /// </summary>
    internal unsafe static char* wmemmove(char* _S1, char* _S2, ulong _N)
    {
        return (char*)memmove((void*)_S1, (void*)_S2, _N * 2ul);
    }
    
    /// <summary>
    /// Uses the same doubling of count to bytes as wmemmove, so 3 chars become 6 bytes.
    /// </summary>
    internal unsafe static char* CopyWideCharCount(char* _First1, char* _First2, ulong _Count)
    {
        return (char*)memmove((void*)_First1, (void*)_First2, _Count * 2ul);
    }
    
    internal unsafe static void CopyWideChar(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }
    
    /// <summary>
    /// other is not read. The result is always self unchanged.
    /// </summary>
    internal unsafe static NativeLayouts.eft* AssignEft(NativeLayouts.eft* self, NativeLayouts.eft* other)
    {
        return self;
    }
    
    /// <summary>
    /// Casts to the base exception layout and hands it to ReleaseException. Nothing is thrown here.
    /// </summary>
    internal unsafe static void ThrowOverflowError(NativeLayouts.overflow_error* self)
    {
        ReleaseException(((NativeLayouts.exception*)self));
    }
    
    /// <summary>
    /// A zero first slot means no target is stored. AssignEqo and AssignEhe write zero to that same
    /// slot before assigning.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal unsafe static bool IsFunctionBaseEmpty(boost.function_base* self)
    {
        return (*(long*)self) == 0L;
    }
    
    /// <summary>
    /// Passes through the same base-exception cast and ReleaseException path as ThrowOverflowError.
    /// </summary>
    internal unsafe static void ThrowBadWeakPtr(boost.bad_weak_ptr* self)
    {
        ReleaseException(((NativeLayouts.exception*)self));
    }
    
    /// <summary>
    /// Returns the same pointer as GetSystemCategory.
    /// </summary>
    internal unsafe static boost.system.error_category* GetGenericErrorCategory()
    {
        return GetSystemCategoryInstance();
    }
    
    /// <summary>
    /// AnlaCategory and AriyCategory take the generic instance, while the other category fields set
    /// here take the system instance.
    /// </summary>
    internal unsafe static void InitializeAnlaCategory()
    {
        AnlaCategory = GetGenericCategoryInstance();
    }
    
    internal unsafe static void InitializeAriyCategory()
    {
        AriyCategory = GetGenericCategoryInstance();
    }
    
    internal unsafe static void InitializeAnuzCategory()
    {
        AnuzCategory = GetSystemCategoryInstance();
    }
    
    /// <summary>
    /// The code value sits in the first 4 bytes. ReportErrorCode tests this same slot against zero.
    /// </summary>
    internal unsafe static int GetErrorCodeValue(boost.system.error_code* self)
    {
        return (*(int*)self);
    }
    
    internal static void InitializeStreamModule()
    {
    }
    
    internal unsafe static void InitializeProtocol(tt_stream_ns.Protocol* self)
    {
    }
    
    internal unsafe static void WriteProtocolBuffer(tt_stream_ns.Protocol* self, NativeLayouts.StdString* buffer)
    {
    }
    
    internal unsafe static void WriteStreamable(tt_stream_ns.Protocol* self, sbyte* name, tt_stream_ns.Streamable* value)
    {
    }
    
    internal unsafe static void WriteStreamable(tt_stream_ns.Protocol* self, NativeLayouts.StdString* name, tt_stream_ns.Streamable* value)
    {
    }
    
    internal unsafe static void ReadProtocolStreamable(tt_stream_ns.Protocol* self, tt_stream_ns.Streamable* value)
    {
    }
    
    internal unsafe static void FinalizeProtocol(tt_stream_ns.Protocol* self)
    {
    }
    
    /// <summary>
    /// Copies only the first 4 bytes of the queue id.
    /// </summary>
    internal unsafe static tt_smq_ns.memory_layout.QID* AssignQueueId(tt_smq_ns.memory_layout.QID* self, tt_smq_ns.memory_layout.QID* rhs)
    {
        (*(uint*)self) = (*(uint*)rhs);
        return self;
    }
    
    /// <summary>
    /// Writing a terminator to the first byte makes the subject an empty C string. Later bytes keep
    /// their old values.
    /// </summary>
    internal unsafe static ttm.message.cMulticastSubject* ClearMulticastSubject(ttm.message.cMulticastSubject* self)
    {
        (*(sbyte*)self) = 0;
        return self;
    }
    
    internal unsafe static ttm.message.cMulticastSubject* AssignMulticastSubject(ttm.message.cMulticastSubject* self, ttm.message.cMulticastSubject* rhs)
    {
        // 128 is the destination size given to strcpy_s. A source of 128 or more chars can't fit
        // with its terminator, and strcpy_s reports an error instead of copying part of it.
        strcpy_s(((sbyte*)self), 128ul, ((sbyte*)rhs));
        return self;
    }
    
    internal unsafe static ttm.message.cMulticastSubject* CopyMulticastSubject(ttm.message.cMulticastSubject* self, ttm.message.cMulticastSubject* rhs)
    {
        strcpy_s(((sbyte*)self), 128ul, ((sbyte*)rhs));
        return self;
    }
    
    internal unsafe static void SetMulticastSubject(ttm.message.cMulticastSubject* self, sbyte* Subject)
    {
        // The same 128-byte limit applies to a raw C string source.
        strcpy_s(((sbyte*)self), 128ul, Subject);
    }
    
    internal unsafe static void DestroyCallable(ttm.ipc.detail.cCallable* self)
    {
    }
    
    internal unsafe static void CopyCallableTo(ttm.ipc.detail.cCallable* self, void* dst)
    {
    }
    
    /// <summary>
    /// Neither self nor direction is used. The stream comes back untouched.
    /// </summary>
    internal unsafe static tt_stream_ns.Stream* PassThroughStream(tt_stream_ns.RawStreamable* self, tt_stream_ns.Stream* stream, tt_stream_ns.Streamable.Direction direction)
    {
        return stream;
    }
    
    internal unsafe static void DestroyRawStreamable(tt_stream_ns.RawStreamable* self)
    {
        // Reinterprets the object as its base Streamable and destroys it through that layout.
        DestroyStreamable(((tt_stream_ns.Streamable*)self));
    }
    
    internal unsafe static NTLSStorage.FastStreamBuffer* CastToFastStreamBuffer(tt_stream_ns.BlackBoxStreamable* self)
    {
        return ((NTLSStorage.FastStreamBuffer*)self);
    }
    
    /// <summary>
    /// Reads the source pointer into a local before zeroing the source. If self and rhs are the
    /// same object, the value is written back and survives.
    /// </summary>
    internal unsafe static tt_stream_ns.detail.PooledFastStreamBufferHolder* AssignPooledBufferHolder(tt_stream_ns.detail.PooledFastStreamBufferHolder* self, tt_stream_ns.detail.PooledFastStreamBufferHolder* rhs)
    {
        NTLSStorage.FastStreamBuffer* _Ptr = (NTLSStorage.FastStreamBuffer*)(*(long*)rhs);
        ((*(long*)rhs)) = (long)0;
        ((*(long*)self)) = (long)_Ptr;
        return self;
    }
    
    /// <summary>
    /// Only a nonzero code is reported, and only while ErrorReportHook is set. For example, code 0
    /// or a null hook skips ReportErrorCodeCore.
    /// </summary>
    internal unsafe static void ReportErrorCode(boost.system.error_code* err, sbyte* location)
    {
        if ((0 != (*(int*)err) && ErrorReportHook != null)) {
            ReportErrorCodeCore(err, location);
        }
    }
    
    internal unsafe static boost.system.error_category* GetSystemCategory()
    {
        return GetSystemCategoryInstance();
    }
    
    /// <summary>
    /// GetNetworkCategory and GetMiscCategory return the same system instance as GetSystemCategory.
    /// </summary>
    internal unsafe static boost.system.error_category* GetNetworkCategory()
    {
        return GetSystemCategoryInstance();
    }
    
    internal unsafe static boost.system.error_category* GetMiscCategory()
    {
        return GetSystemCategoryInstance();
    }
    
    /// <summary>
    /// Each of these three initializers fills its static field from GetSystemCategoryInstance.
    /// </summary>
    internal unsafe static void InitializeNetworkCategory()
    {
        NetworkCategory = GetSystemCategoryInstance();
    }
    
    internal unsafe static void InitializeMiscCategory()
    {
        MiscCategory = GetSystemCategoryInstance();
    }
    
    internal unsafe static void InitializeSystemCategory()
    {
        SystemCategory = GetSystemCategoryInstance();
    }
    
    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal unsafe static boost.asio.io_service.id* GetServiceId(boost.asio.io_service.id* self)
    {
        return self;
    }
    
    /// <summary>
    /// Like the other Throw* helpers below, this casts to the base exception layout and calls
    /// ReleaseException.
    /// </summary>
    internal unsafe static void ThrowInvalidServiceOwner(boost.asio.invalid_service_owner* self)
    {
        ReleaseException(((NativeLayouts.exception*)self));
    }
    internal unsafe static void ThrowServiceAlreadyExists(boost.asio.service_already_exists* self)
    {
        ReleaseException(((NativeLayouts.exception*)self));
    }
    internal unsafe static void ThrowBadWeekday(boost.gregorian.bad_weekday* self)
    {
        ReleaseException(((NativeLayouts.exception*)self));
    }
    internal unsafe static void ThrowBadDayOfYear(boost.gregorian.bad_day_of_year* self)
    {
        ReleaseException(((NativeLayouts.exception*)self));
    }
    
    internal unsafe static void ThrowBadDayOfMonth(boost.gregorian.bad_day_of_month* self)
    {
        ReleaseException(((NativeLayouts.exception*)self));
    }
    
    internal unsafe static void ThrowBadYear(boost.gregorian.bad_year* self)
    {
        ReleaseException(((NativeLayouts.exception*)self));
    }
    
    internal unsafe static void ThrowBadMonth(boost.gregorian.bad_month* self)
    {
        ReleaseException(((NativeLayouts.exception*)self));
    }
    
    internal unsafe static void ResetCombCodesAccessor(norreza.NSeriesCombCodesData.SeriesCombCodesLocalDataAccessor* self)
    {
    }
    /// <summary>
    /// HRESULTs signal failure with the sign bit. So E_FAIL, which is negative, raises a COM error,
    /// while S_FALSE (1) and S_OK (0) pass.
    /// </summary>
    internal static void ThrowIfFailed(int hr)
    {
        if (hr < 0) {
            _com_issue_error(hr);
        }
    }
    
    /// <summary>
    /// VariantInit first marks self as empty, so VariantCopy, which clears its destination, has
    /// nothing in it to free.
    /// </summary>
    internal unsafe static _variant_t* AssignVariant(_variant_t* self, _variant_t* varSrc)
    {
        VariantInit((tagVARIANT*)self);
        // A negative result is raised through _com_issue_error, so self is returned only after a
        // successful copy.
        int _hr = VariantCopy((tagVARIANT*)self, (tagVARIANT*)varSrc);
        if (_hr < 0) {
            _com_issue_error(_hr);
        }
        return self;
    }
    
    /// <summary>
    /// Reinterprets the layout as aqc and delegates to ReleaseAqc.
    /// </summary>
    internal unsafe static void ReleaseAqcPointer(NativeLayouts.aci* self)
    {
        ReleaseAqc(((NativeLayouts.aqc*)self));
    }
    internal unsafe static NativeLayouts.tr1._Ignore* GetIgnoreReference(NativeLayouts.tr1._Ignore* self)
    {
        return self;
    }
    
    /// <summary>
    /// Writes the constant 500 into the first 4 bytes and returns self.
    /// </summary>
    internal unsafe static NativeContracts.CombinationType* SetCombinationTypeDefault(NativeContracts.CombinationType* self)
    {
        (*(int*)self) = 500;
        return self;
    }
    
    internal static void ReserveEmptyStage()
    {
    }
    
    internal unsafe static void ResetTasPriceData(NativeContracts.TAS_PriceData* self)
    {
    }
    
    /// <summary>
    /// Reinterprets both objects as ddr and delegates to AssignDdr.
    /// </summary>
    internal unsafe static NativeContracts.TAS_WithInsideMarket* AssignWithInsideMarket(NativeContracts.TAS_WithInsideMarket* self, NativeContracts.TAS_WithInsideMarket* other)
    {
        AssignDdr((NativeLayouts.ddr*)self, (NativeLayouts.ddr*)other);
        return self;
    }
    
    /// <summary>
    /// Delegates through the fbh layout, as AssignEms does.
    /// </summary>
    internal unsafe static NativeContracts.fe.emr* AssignEmr(NativeContracts.fe.emr* self, NativeContracts.fe.emr* other)
    {
        AssignFbh((NativeLayouts.tr1.fbh*)self, (NativeLayouts.tr1.fbh*)other);
        return self;
    }
    
    /// <summary>
    /// No exception arguments are passed: the argument count is 0 and the array is null.
    /// </summary>
    internal unsafe static void RaiseWin32Exception(uint dwExceptionCode, uint dwExceptionFlags)
    {
        RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
    }
    
    internal unsafe static void InitCriticalSection(ATL.CComCriticalSection* self)
    {
    }
    
    /// <summary>
    /// Always returns 0, whatever DeleteCriticalSection does.
    /// </summary>
    internal unsafe static int DeleteCriticalSectionSafe(ATL.CComCriticalSection* self)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)self);
        return 0;
    }
    
    /// <summary>
    /// Makes an independent copy of the BSTR that the caller must free. Copying by byte length
    /// keeps embedded nulls and odd byte counts. A null BSTR gives null instead of an allocation.
    /// </summary>
    internal unsafe static char* CopyComBstr(ATL.CComBSTR* self)
    {
        char* bstr = (char*)(*(long*)self);
        if (bstr == null) {
            return null;
        }
        return SysAllocStringByteLen((sbyte*)bstr, SysStringByteLen(bstr));
    }
    
    /// <summary>
    /// Only a null BSTR pointer counts as empty. A non-null, zero-length BSTR returns false.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal unsafe static bool IsComBstrEmpty(ATL.CComBSTR* self)
    {
        return (*(long*)self) == 0L;
    }
    
    /// <summary>
    /// Frees the BSTR but leaves the slot pointing at it.
    /// </summary>
    internal unsafe static void FreeComBstr(ATL.CComBSTR* self)
    {
        SysFreeString((char*)(*(long*)self));
    }
    
    /// <summary>
    /// Returns the HRESULT from VariantCopy unchanged. No error is raised here, unlike
    /// AssignVariant.
    /// </summary>
    internal unsafe static int CopyComVariant(ATL.CComVariant* self, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)self, pSrc);
    }
    
    /// <summary>
    /// Moves the handle: the source slot is zeroed so that only self owns it. The local copy keeps
    /// self-assignment intact.
    /// </summary>
    internal unsafe static ATL.CHandle* AssignHandle(ATL.CHandle* self, ATL.CHandle* h)
    {
        void* handle = (void*)(*(long*)h);
        ((*(long*)h)) = (long)0;
        (*(long*)self) = (long)handle;
        return self;
    }
    
    internal unsafe static void SetHandleValue(ATL.CHandle* self, void* h)
    {
        (*(long*)self) = (long)h;
    }
    
    /// <summary>
    /// Hands ownership to the caller and zeroes the slot, so self no longer refers to the handle.
    /// </summary>
    internal unsafe static void* ReleaseHandleValue(ATL.CHandle* self)
    {
        long handle = (*(long*)self);
        ((*(long*)self)) = (long)0;
        return (void*)handle;
    }
    
    internal unsafe static ATL.CAtlReleaseManagedClassFactories* GetReleaseManagedFactories(ATL.CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }
    
    /// <summary>
    /// Registers AtExitCleanup with _atexit_m as a function pointer to run at exit.
    /// </summary>
    internal unsafe static void RegisterAtExitCallback()
    {
        _atexit_m((delegate*<void>)&AtExitCleanup);
    }
    
    internal unsafe static void FinalizeAtlModule(ATL.CAtlModule* self)
    {
        CleanupAtlModule(self);
    }
    
    internal unsafe static void ResetAtlModule(ATL._ATL_MODULE70* self)
    {
    }
    
    /// <summary>
    /// Frees the BSTR held in the first slot and leaves that pointer in place.
    /// </summary>
    internal unsafe static void FreeStringDispId(ATL.CComTypeInfoHolder.stringdispid* self)
    {
        SysFreeString((char*)(*(long*)self));
    }
    
    internal unsafe static NativeLayouts.StdString* AppendChar(NativeLayouts.StdString* self, sbyte _Ch)
    {
        // Appends one copy of _Ch through AppendString's count-and-char form.
        return AppendString(self, 1ul, _Ch);
    }
    
    /// <summary>
    /// Each Pass* helper below returns its argument unchanged.
    /// </summary>
    internal unsafe static boost.eof* PassEof(boost.eof* self)
    {
        return self;
    }
    
    internal unsafe static boost.eog* PassEog(boost.eog* self)
    {
        return self;
    }
    
    internal unsafe static boost.eoh* PassEoh(boost.eoh* self)
    {
        return self;
    }
    
    internal unsafe static boost.eoi* PassEoi(boost.eoi* self)
    {
        return self;
    }
    
    internal unsafe static boost.eoj* PassEoj(boost.eoj* self)
    {
        return self;
    }
    
    internal unsafe static boost.eok* PassEok(boost.eok* self)
    {
        return self;
    }
    
    internal unsafe static boost.eol* PassEol(boost.eol* self)
    {
        return self;
    }
    
    internal unsafe static boost.eom* PassEom(boost.eom* self)
    {
        return self;
    }
    
    internal unsafe static boost.eon* PassEon(boost.eon* self)
    {
        return self;
    }
    
    /// <summary>
    /// Zeroing the first slot first makes AssignFunctionObject see an empty target. It then copies
    /// source into the same memory viewed as eqo.
    /// </summary>
    internal unsafe static boost.ehe* AssignEhe(boost.ehe* self, boost.ehe* source)
    {
        (*(long*)self) = (long)0;
        AssignFunctionObject(((boost.eqo*)self), (boost.eqo*)source);
        return self;
    }
    
    /// <summary>
    /// htonl stores big-endian order. On a little-endian host, 0x01020304 is written as the bytes
    /// 01 02 03 04.
    /// </summary>
    internal unsafe static void WriteNetworkUint(ttm.net.eqr* self, uint val)
    {
        (*(uint*)self) = htonl(val);
    }
    
    /// <summary>
    /// Uses the same move pattern as AssignPooledBufferHolder, with the source left null and self
    /// taking the pointer.
    /// </summary>
    internal unsafe static NativeLayouts.erb* AssignErb(NativeLayouts.erb* self, NativeLayouts.erb* _Right)
    {
        NTLSStorage.FastStreamBuffer* _Ptr = (NTLSStorage.FastStreamBuffer*)(*(long*)_Right);
        ((*(long*)_Right)) = (long)0;
        ((*(long*)self)) = (long)_Ptr;
        return self;
    }
    
    /// <summary>
    /// Returns the buffer and zeroes the slot, so the caller becomes the owner.
    /// </summary>
    internal unsafe static NTLSStorage.FastStreamBuffer* ReleaseErbBuffer(NativeLayouts.erb* self)
    {
        long buffer = (*(long*)self);
        ((*(long*)self)) = (long)0;
        return ((NTLSStorage.FastStreamBuffer*)buffer);
    }
    
    /// <summary>
    /// Moves the char pointer and leaves _Right null.
    /// </summary>
    internal unsafe static NativeLayouts.eid* AssignEid(NativeLayouts.eid* self, NativeLayouts.eid* _Right)
    {
        sbyte* _Ptr = (sbyte*)(*(long*)_Right);
        ((*(long*)_Right)) = (long)0;
        ((*(long*)self)) = (long)_Ptr;
        return self;
    }
    
    /// <summary>
    /// Deletes the buffer but does not zero the slot. ReleaseEidBuffer, by contrast, gives the
    /// pointer away and clears it.
    /// </summary>
    internal unsafe static void DeleteEidPointer(NativeLayouts.eid* self)
    {
        delete((void*)(*(long*)self));
    }
    
    internal unsafe static sbyte* ReleaseEidBuffer(NativeLayouts.eid* self)
    {
        long buffer = (*(long*)self);
        ((*(long*)self)) = (long)0;
        return ((sbyte*)buffer);
    }
    
    internal unsafe static void ClearEwo(NativeLayouts.ewo* self)
    {
        ClearEwoEntries(self);
    }
    
    /// <summary>
    /// Reinterprets both objects as NativeLayoutBlock32_11 and delegates to AssignEwyBlock.
    /// </summary>
    internal unsafe static NativeLayouts.ekz* AssignEkz(NativeLayouts.ekz* self, NativeLayouts.ekz* _Right)
    {
        AssignEwyBlock(((NativeLayouts.NativeLayoutBlock32_11*)self), ((NativeLayouts.NativeLayoutBlock32_11*)_Right));
        return self;
    }
    
    internal unsafe static void ClearDci(NativeLayouts.dci* self)
    {
        ClearDciEntries(self);
    }
    
    internal unsafe static NativeLayouts.tr1.ems* AssignEms(NativeLayouts.tr1.ems* self, NativeLayouts.tr1.ems* _Right)
    {
        AssignFbh((NativeLayouts.tr1.fbh*)self, (NativeLayouts.tr1.fbh*)_Right);
        return self;
    }
    
    /// <summary>
    /// Delegates to AssignFld through the fld layout.
    /// </summary>
    internal unsafe static NativeLayouts.tr1.fbq* AssignFbq(NativeLayouts.tr1.fbq* self, NativeLayouts.tr1.fbq* _Right)
    {
        AssignFld(((NativeLayouts.tr1.fld*)self), ((NativeLayouts.tr1.fld*)_Right));
        return self;
    }
    
    /// <summary>
    /// Reinterprets the operations list as fhf and clears it with ClearOperationQueue.
    /// </summary>
    internal unsafe static void ClearOperations(boost.asio.detail.eix.operations* self)
    {
        ClearOperationQueue(((boost.asio.detail.fhf*)self));
    }
    
    internal unsafe static void ResetFegState(NativeLayouts.feg* self)
    {
    }
    internal unsafe static void ResetFeqState(NativeLayouts.feq* self)
    {
    }
    
    /// <summary>
    /// The allocator argument is not read, and self is returned unchanged.
    /// </summary>
    internal unsafe static NativeLayouts.bjh* ConstructBjh(NativeLayouts.bjh* self, NativeLayouts.bjf* _Al)
    {
        return self;
    }
    
    internal unsafe static void DestroyBjh(NativeLayouts.bjh* self)
    {
    }
    
    /// <summary>
    /// Like the other same-type Assign helpers below that only return self, other is never read.
    /// </summary>
    internal unsafe static NativeLayouts.fdk* AssignFdk(NativeLayouts.fdk* self, NativeLayouts.fdk* other)
    {
        return self;
    }
    
    /// <summary>
    /// Zeroes the first slot before AssignFunctionObject, the same order as AssignEhe.
    /// </summary>
    internal unsafe static boost.eqo* AssignEqo(boost.eqo* self, boost.eqo* source)
    {
        (*(long*)self) = (long)0;
        AssignFunctionObject(self, source);
        return self;
    }
    
    /// <summary>
    /// Stores only the buffer pointer. _Dt is passed by value and not kept.
    /// </summary>
    internal unsafe static NativeLayouts.fgq* InitFgq(NativeLayouts.fgq* self, NTLSStorage.FastStreamBuffer* _Ptr, NativeLayouts.og _Dt)
    {
        (*(long*)self) = (long)_Ptr;
        return self;
    }
    
    /// <summary>
    /// The og view shares self's address, so it overlays the same memory as the stored pointer.
    /// </summary>
    internal unsafe static NativeLayouts.og* GetFgqOg(NativeLayouts.fgq* self)
    {
        return ((NativeLayouts.og*)self);
    }
    
    internal unsafe static NativeLayouts.fdn* AssignFdn(NativeLayouts.fdn* self, NativeLayouts.fdn* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fdq* AssignFdq(NativeLayouts.fdq* self, NativeLayouts.fdq* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fdx* AssignFdx(NativeLayouts.fdx* self, NativeLayouts.fdx* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fdz* AssignFdz(NativeLayouts.fdz* self, NativeLayouts.fdz* other)
    {
        return self;
    }
    
    internal unsafe static void ResetFhz(NativeLayouts.SizedBlock32_31* self)
    {
    }
    
    internal unsafe static NativeLayouts.fei* GetFeiReference(NativeLayouts.fei* self)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fei* AssignFei(NativeLayouts.fei* self, NativeLayouts.fei* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fek* AssignFek(NativeLayouts.fek* self, NativeLayouts.fek* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fem* AssignFem(NativeLayouts.fem* self, NativeLayouts.fem* other)
    {
        return self;
    }
    
    internal unsafe static void ResetFjw(NativeLayouts.fjw* self)
    {
    }
    
    internal unsafe static NativeLayouts.few* GetFewReference(NativeLayouts.few* self)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.few* AssignFew(NativeLayouts.few* self, NativeLayouts.few* other)
    {
        return self;
    }
    
    /// <summary>
    /// Frees the array with one delete. The count argument is ignored, as in the other Deallocate
    /// helpers.
    /// </summary>
    internal unsafe static void DeallocateLegPointer(NativeLayouts.few* self, NativeContracts.OrderLeg* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }
    
    /// <summary>
    /// Returns a fixed bound and never reads self. GetFeyMaxSize, GetAbaMaxSize and GetAgtMaxSize
    /// return the same value.
    /// </summary>
    internal unsafe static ulong GetDdrMaxSize(NativeLayouts.ddr* self)
    {
        return 2305843009213693951ul;
    }
    
    /// <summary>
    /// No elements are copied from the range, and neither end is read.
    /// </summary>
    internal unsafe static void AssignDdrRange(NativeLayouts.ddr* self, NativeContracts.TAS_PriceData* _First, NativeContracts.TAS_PriceData* _Last)
    {
    }
    
    internal unsafe static void ResetFjx(NativeLayouts.fjx* self)
    {
    }
    
    internal unsafe static NativeLayouts.fey* AssignFey(NativeLayouts.fey* self, NativeLayouts.fey* other)
    {
        return self;
    }
    
    internal unsafe static void DeallocateTasPriceData(NativeLayouts.fey* self, NativeContracts.TAS_PriceData* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }
    
    internal unsafe static NativeLayouts.ffa* AssignFfa(NativeLayouts.ffa* self, NativeLayouts.ffa* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.ffc* AssignFfc(NativeLayouts.ffc* self, NativeLayouts.ffc* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.ffe* AssignFfe(NativeLayouts.ffe* self, NativeLayouts.ffe* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.ffg* AssignFfg(NativeLayouts.ffg* self, NativeLayouts.ffg* other)
    {
        return self;
    }
    
    /// <summary>
    /// Converts a value to big-endian order without storing it. WriteNetworkUint writes the same
    /// result into a structure.
    /// </summary>
    internal static uint ToNetworkOrder(uint val)
    {
        return htonl(val);
    }
    
    internal unsafe static void DeallocateBjfChars(NativeLayouts.bjf* self, char* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }
    
    internal unsafe static NativeLayouts.ffw* AssignFfw(NativeLayouts.ffw* self, NativeLayouts.ffw* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fga* AssignFga(NativeLayouts.fga* self, NativeLayouts.fga* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fge* AssignFge(NativeLayouts.fge* self, NativeLayouts.fge* other)
    {
        return self;
    }
    
    /// <summary>
    /// Masks off the lowest bit of the stored value before using it as a pointer. For example, a
    /// stored 0x1001 yields 0x1000.
    /// </summary>
    internal unsafe static boost.detail.function.fmn* GetFunctionPointerFromEqo(boost.eqo* self)
    {
        return (boost.detail.function.fmn*)((*(long*)self) & (-2L));
    }
    
    internal unsafe static NativeLayouts.flx* AssignFlx(NativeLayouts.flx* self, NativeLayouts.flx* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fgy* AssignFgy(NativeLayouts.fgy* self, NativeLayouts.fgy* other)
    {
        return self;
    }
    
    internal unsafe static void DeallocateNetPosition(NativeLayouts.fei* self, norreza.NetPosition* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }
    
    /// <summary>
    /// self is not read. The caller's result buffer comes back as given.
    /// </summary>
    internal unsafe static NativeLayouts.qj* ConvertEwyToQj(NativeLayouts.NativeLayoutBlock32_11* self, NativeLayouts.qj* result)
    {
        return result;
    }
    
    internal unsafe static NativeLayouts.fia* AssignFia(NativeLayouts.fia* self, NativeLayouts.fia* other)
    {
        return self;
    }
    
    internal unsafe static void DeallocateFnpNode(NativeLayouts.fno* self, NativeLayouts.fnp._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }
    
    internal unsafe static NativeLayouts.fif* AssignFif(NativeLayouts.fif* self, NativeLayouts.fif* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fji* AssignFji(NativeLayouts.fji* self, NativeLayouts.fji* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fjm* AssignFjm(NativeLayouts.fjm* self, NativeLayouts.fjm* other)
    {
        return self;
    }
    
    internal unsafe static ulong GetAbaMaxSize(NativeLayouts.AbaAllocator* self)
    {
        return 2305843009213693951ul;
    }
    
    /// <summary>
    /// Copies the 8-byte first slot from source into target and returns target.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_45* CopyDciToFom(NativeLayouts.dci* source, NativeLayouts.SizedBlock8_45* target)
    {
        (*(long*)target) = (long)(*(long*)source);
        return target;
    }
    
    /// <summary>
    /// GetDciMaxSize and GetFewMaxSize return this smaller fixed bound.
    /// </summary>
    internal unsafe static ulong GetDciMaxSize(NativeLayouts.dci* self)
    {
        return 288230376151711743ul;
    }
    
    internal unsafe static ulong GetFeyMaxSize(NativeLayouts.fey* self)
    {
        return 2305843009213693951ul;
    }
    
    internal unsafe static NativeLayouts.fkb* AssignFkb(NativeLayouts.fkb* self, NativeLayouts.fkb* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fkg* AssignFkg(NativeLayouts.fkg* self, NativeLayouts.fkg* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fkl* AssignFkl(NativeLayouts.fkl* self, NativeLayouts.fkl* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fkw* AssignFkw(NativeLayouts.fkw* self, NativeLayouts.fkw* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fle* AssignFle(NativeLayouts.fle* self, NativeLayouts.fle* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fli* AssignFli(NativeLayouts.fli* self, NativeLayouts.fli* other)
    {
        return self;
    }
    
    /// <summary>
    /// Fixed bound, one less than long.MaxValue.
    /// </summary>
    internal unsafe static ulong GetAavMaxSize(NativeLayouts.aav* self)
    {
        return 9223372036854775806ul;
    }
    
    internal unsafe static NativeLayouts.fmb* AssignFmb(NativeLayouts.fmb* self, NativeLayouts.fmb* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fmo* AssignFmo(NativeLayouts.fmo* self, NativeLayouts.fmo* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fmt* AssignFmt(NativeLayouts.fmt* self, NativeLayouts.fmt* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fpl* AssignFpl(NativeLayouts.fpl* self, NativeLayouts.fpl* other)
    {
        return self;
    }
    
    /// <summary>
    /// Reinterprets the node as a pointer-to-pointer, so dereferencing the result reads the node's
    /// first 8 bytes.
    /// </summary>
    internal unsafe static NativeLayouts.fnp._Node** CastToNodePointer(NativeLayouts.fnp._Node* _Pnode)
    {
        return ((NativeLayouts.fnp._Node**)_Pnode);
    }
    
    /// <summary>
    /// Neither _Parg nor _Al is read. self is returned as is.
    /// </summary>
    internal unsafe static NativeLayouts.fnp* ConstructFnp(NativeLayouts.fnp* self, NativeLayouts.qj* _Parg, NativeLayouts.fia* _Al)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fnv* AssignFnv(NativeLayouts.fnv* self, NativeLayouts.fnv* other)
    {
        return self;
    }
    
    internal unsafe static ulong GetAgtMaxSize(NativeLayouts.AgtAllocator* self)
    {
        return 2305843009213693951ul;
    }
    
    internal unsafe static NativeLayouts.fpo* AssignFpo(NativeLayouts.fpo* self, NativeLayouts.fpo* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fpr* AssignFpr(NativeLayouts.fpr* self, NativeLayouts.fpr* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fpu* AssignFpu(NativeLayouts.fpu* self, NativeLayouts.fpu* other)
    {
        return self;
    }
    
    internal unsafe static ulong GetFewMaxSize(NativeLayouts.few* self)
    {
        return 288230376151711743ul;
    }
    
    /// <summary>
    /// Compares the first 8 bytes of each object.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal unsafe static bool IsPhNotEqual(NativeLayouts.ph* self, NativeLayouts.ph* _Right)
    {
        return (*(long*)self) != (*(long*)_Right);
    }
    
    /// <summary>
    /// Stores the node pointer as the whole iterator state. _Plist is ignored, matching
    /// ConstructFsr's layout.
    /// </summary>
    internal unsafe static NativeLayouts.NativeLayoutBlock8_83* ConstructPi(NativeLayouts.NativeLayoutBlock8_83* self, NativeLayouts.fnp._Node* _Pnode, NativeLayouts.fid* _Plist)
    {
        (*(long*)self) = (long)_Pnode;
        return self;
    }
    
    /// <summary>
    /// Equality means the same node address, for example two iterators built from the same _Pnode.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal unsafe static bool IsPiEqual(NativeLayouts.NativeLayoutBlock8_83* self, NativeLayouts.NativeLayoutBlock8_83* _Right)
    {
        return (*(long*)self) == (*(long*)_Right);
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal unsafe static bool IsPiNotEqual(NativeLayouts.NativeLayoutBlock8_83* self, NativeLayouts.NativeLayoutBlock8_83* _Right)
    {
        return (*(long*)self) != (*(long*)_Right);
    }
    
    /// <summary>
    /// Stores the element pointer in the first slot. The _Pvector argument is ignored.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_45* ConstructFom(NativeLayouts.SizedBlock8_45* self, NativeContracts.OrderLeg* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        (*(long*)self) = (long)_Parg;
        return self;
    }
    
    /// <summary>
    /// Equals long.MaxValue.
    /// </summary>
    internal unsafe static ulong GetBjfMaxSize(NativeLayouts.bjf* self)
    {
        return 9223372036854775807ul;
    }
    
    /// <summary>
    /// _Parg is passed by value and not stored.
    /// </summary>
    internal unsafe static NativeLayouts.frt* ConstructFrt(NativeLayouts.frt* self, NativeLayouts.qj _Parg)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fqs* AssignFqs(NativeLayouts.fqs* self, NativeLayouts.fqs* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.fqz* AssignFqz(NativeLayouts.fqz* self, NativeLayouts.fqz* other)
    {
        return self;
    }
    
    internal unsafe static NativeLayouts.frg* AssignFrg(NativeLayouts.frg* self, NativeLayouts.frg* other)
    {
        return self;
    }
    
    [return: MarshalAsAttribute(UnmanagedType.U1)]
    internal unsafe static bool IsPhEqual(NativeLayouts.ph* self, NativeLayouts.ph* _Right)
    {
        return (*(long*)self) == (*(long*)_Right);
    }
    
    /// <summary>
    /// ClearPi and ConstructFsr both use a layout whose first slot is the node pointer. This lets
    /// ClearFsrNode act on the same memory.
    /// </summary>
    internal unsafe static NativeLayouts.NativeLayoutBlock8_83* ClearPi(NativeLayouts.NativeLayoutBlock8_83* self)
    {
        ClearFsrNode(((NativeLayouts.NativeRecord8_14*)self));
        return self;
    }
    
    internal unsafe static NativeLayouts.NativeRecord8_14* ConstructFsr(NativeLayouts.NativeRecord8_14* self, NativeLayouts.fnp._Node* _Pnode, NativeLayouts.fid* _Plist)
    {
        (*(long*)self) = (long)_Pnode;
        return self;
    }
    
    internal unsafe static NativeLayouts.fnp._Node* GetFsrNode(NativeLayouts.NativeRecord8_14* self)
    {
        // Returns the node address written by ConstructFsr or ConstructPi.
        return ((NativeLayouts.fnp._Node*)(*(long*)self));
    }
    
    internal unsafe static void ResetPh(NativeLayouts.ph* self, NativeLayouts.ph* other)
    {
    }
    
    /// <summary>
    /// Returns 0 for success or an empty slot, and otherwise the Win32 error code. The slot is
    /// zeroed before the result is checked, so a failed close is never retried on the same handle.
    /// </summary>
    internal unsafe static uint CloseWin32Handle(tt_coreutils_ns.ftq* self)
    {
        void* handle = (void*)(*(long*)self);
        if (handle != null)
        {
            int result = CloseHandle(handle);
            (*(long*)self) = (long)0;
            // Only a result of exactly 1 counts as success. Any other value returns GetLastError.
            if (1 == result) {
                return 0u;
            }
            return GetLastError();
        }
        return 0u;
    }
    
    /// <summary>
    /// Picks _Right only when it is strictly larger, so a tie such as 7 and 7 returns _Left.
    /// </summary>
    internal unsafe static ushort* GetLargerUshortPointer(ushort* _Left, ushort* _Right)
    {
        return (((uint)(*_Right) > (uint)(*_Left))? _Right : _Left);
    }
    
    /// <summary>
    /// Returns its argument unchanged, as ForwardOg does.
    /// </summary>
    internal unsafe static NativeLayouts.erb* ForwardErb(NativeLayouts.erb* _Arg)
    {
        return _Arg;
    }
    
    internal unsafe static NativeLayouts.og* ForwardOg(NativeLayouts.og* _Arg)
    {
        return _Arg;
    }
}
