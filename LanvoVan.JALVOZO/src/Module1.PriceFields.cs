/*
 * Bridges managed wrappers to native memory layouts through small unsafe helpers. Most helpers
 * read or write the first field of a native struct as an int, sbyte, short or 64-bit address, step
 * raw element addresses by fixed byte strides, or forward a reinterpreted pointer to a native
 * routine. Managed subscriptions and the X_TRADER object are handed to native code through
 * GCHandle slots, which must be stored, then read, then freed once, in that order. A few purely
 * managed helpers map trace levels to logging severities, write a missing-user-name audit warning
 * and prune dated log files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;
using LanvoVan.JALVOZO;
using Severity = LanvoVan.Logging.Severity;

internal partial class Module1
{
    /// <summary>
    /// Binds the native cdecl export named aveg; SetLastError asks the marshaller to capture the
    /// native error code after each call so Marshal.GetLastWin32Error can read it afterwards.
    /// </summary>
    [DllImport("__Internal", EntryPoint = "aveg", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    internal extern static unsafe NativeContracts.ConnectionKey* aveg(NativeContracts.ConnectionKey* p0, ushort p1, ushort p2, int p3, sbyte* p4, sbyte* p5, sbyte* p6);

    // Functions

    internal static unsafe NativeLayouts.BplPointer* ReturnBplPointer(NativeLayouts.BplPointer* _Arg)
    {
        // Identity helper that hands back the same pointer unchanged.
        return _Arg;
    }

    /// <summary>
    /// Runs aveg on a non-null destination key and passes the destination to delete only if that
    /// call throws, before the exception propagates. A null destination does nothing, and no
    /// cleanup runs.
    /// </summary>
    internal static unsafe void CopyConnectionKeyOrCleanup(NativeLayouts.BquAllocator* _Alval, NativeContracts.ConnectionKey* _Pdest, NativeContracts.ConnectionKey* _Src)
    {
        NativeContracts.ConnectionKey* ptr = _Pdest;
        // Stays false until aveg returns normally, so reaching the finally block with false means
        // aveg threw.
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                aveg(_Pdest, _Src);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, (void*)_Pdest);
            }
        }
    }

    internal static unsafe NativeLayouts.BplPointer* ReturnBplPointerAlt(NativeLayouts.BplPointer* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Uses the same guarded pattern as CopyConnectionKeyOrCleanup: a null target is a no-op, and
    /// the target goes to delete only when aveg throws.
    /// </summary>
    internal static unsafe void AssignConnectionKeySafe(NativeLayouts.BquAllocator* allocator, NativeContracts.ConnectionKey* _Ptr, NativeContracts.ConnectionKey* _Val)
    {
        NativeContracts.ConnectionKey* ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                aveg(_Ptr, _Val);
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Derives strict less-than from the three-way result of balf. A negative value means self
    /// orders first, while zero or a positive value gives false, so a key is never less than an
    /// equal key.
    /// </summary>
    internal static unsafe bool IsConnectionKeyLess(NativeContracts.ConnectionKey* self, NativeContracts.ConnectionKey* rhs)
    {
        return balf(self, rhs) < 0;
    }

    internal static unsafe long ConvertTmToUnixTimeA(TmStruct* _Tm)
    {
        // The C runtime's _mktime64 reads the struct as local time and returns seconds since the
        // Unix epoch as a 64-bit value, or -1 when the time cannot be represented. It also
        // normalizes out-of-range fields in place, so the caller's struct may change. The lettered
        // variants below forward the same way.
        return _mktime64(_Tm);
    }

    internal static unsafe bool* ReturnBoolPointer(bool* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Empty body: disposing through this overload leaves the pointee untouched.
    /// </summary>
    internal static unsafe void DisposeVoidPointer(void* self)
    {
    }

    /// <summary>
    /// Builds an audit-trail warning that names the current process, the credential's MGT value and
    /// the connection key, and writes it at Warning severity through the api's WriteAuditTrail.
    /// </summary>
    internal static void WarnMissingUserName(LanvoVan.JALVOZO.XTraderModeJALVOZO api, LanvoVan.JALVOZO.Credentials credential, LanvoVan.JALVOZO.FeedConnectionKey connectionKey)
    {
        Process currentProcess;
        int id;
        string processName;
        object[] formatArgs;

        // Fallback values used when the process lookup below fails, so the warning is still
        // written with "<unknown>" and -1 instead of being lost.
        processName = "<unknown>";
        id = -1;
        try
        {
            // Any exception from the process query is swallowed. Values already assigned keep
            // them, so a failure after Id was read still reports the real id, with "<unknown>" as
            // the name.
            currentProcess = Process.GetCurrentProcess();
            id = currentProcess.Id;
            processName = currentProcess.ProcessName;
        }
        catch (Exception)
        {
        }

        // Example: a process named Trader with id 4120 produces "TT API application Trader (4120)
        // is unable to use ...". The connection key appears through its ToString.
        formatArgs = new object[4] { processName, id, credential.MGT, connectionKey };
        string message = string.Format("TT API application {0} ({1}) is unable to use {2} for {3} because X_TRADER did not provide a user name.", formatArgs);

        api.WriteAuditTrail(AuditTrailSeverity.Warning, message);
    }

    internal static unsafe NativeLayouts.ZpPointer* ReadPointerValue(boost.WrPointer* self)
    {
        // Reads the first pointer-sized field of the wrapper and reinterprets it as the pointee
        // type; an empty wrapper yields null.
        return (NativeLayouts.ZpPointer*)(*(void**)self);
    }

    internal static unsafe void ConvertTr1CygToCyv(NativeLayouts.tr1.Tr1CygPointer* self)
    {
        // Reinterprets the same address as the other layout type and hands it to bamk, so both
        // layouts must begin with the same memory for the cast to hold.
        bamk((NativeLayouts.tr1.Tr1CyvPointer*)self);
    }

    internal static unsafe XTraderHandle* StoreXTraderHandle(XTraderHandle* self, LanvoVan.JALVOZO.XTraderModeJALVOZO t)
    {
        // GCHandle.Alloc creates a normal, unpinned handle that keeps the object alive until it is
        // freed; its integer value goes into the first 8 bytes of the slot. Call FreeXTraderHandle
        // before storing into the same slot again, or the earlier handle is overwritten and never
        // released.
        IntPtr ptr = (IntPtr)GCHandle.Alloc(t);
        *(long*)self = (long)ptr;
        return self;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeXTraderHandle(XTraderHandle* self)
    {
        // Rebuilds the GCHandle from the stored 64-bit value, frees it so the object can be
        // collected, then zeroes the slot. The slot must hold a live handle from
        // StoreXTraderHandle; converting the zero left by an earlier free is rejected by GCHandle
        // with InvalidOperationException.
        IntPtr ptr = new IntPtr(*(long*)self);
        GCHandle handle = (GCHandle)ptr;
        handle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe LanvoVan.JALVOZO.XTraderModeJALVOZO GetXTraderFromHandle(XTraderHandle* self)
    {
        // Reads the object back without freeing the handle, so this can be called any number of
        // times between store and free; the cast throws InvalidCastException if the handle targets
        // some other type.
        IntPtr ptr = new IntPtr(*(long*)self);
        GCHandle handle = (GCHandle)ptr;
        return (XTraderModeJALVOZO)handle.Target;
    }

    internal static unsafe void ForwardCyeToCza(NativeLayouts.tr1.Tr1CyePointer* self)
    {
        // Forwards the same address to bamo under the other layout type.
        bamo((NativeLayouts.tr1.Tr1CzaPointer*)self);
    }

    internal static unsafe NativeLayouts.cyw._Node** CastCywNodePointer(NativeLayouts.cyw._Node* _Pnode)
    {
        // Treats the node's address as the address of its first field, a node pointer, so
        // dereferencing the result reads or writes that field.
        return (NativeLayouts.cyw._Node**)_Pnode;
    }

    internal static unsafe NativeLayouts.cyy._Node** CastCyyNodePointer(NativeLayouts.cyy._Node* _Pnode)
    {
        return (NativeLayouts.cyy._Node**)_Pnode;
    }

    internal static unsafe void SwapObserverPointers(xt_monitor.IXTMonitorObserver** _Left, xt_monitor.IXTMonitorObserver** _Right)
    {
        // Three-step swap through a temporary; both slots must be valid, and swapping a slot with
        // itself leaves it unchanged.
        xt_monitor.IXTMonitorObserver* ptr = *_Left;
        *_Left = *_Right;
        *_Right = ptr;
    }

    internal static unsafe boost.detail.sp_any_pointer* ReturnSpAnyPointer(boost.detail.sp_any_pointer* pointer, LanvoVan.JALVOZO.XTMonitorBridge* bridge)
    {
        // Returns the pointer argument unchanged; the bridge argument plays no part in the result.
        return pointer;
    }

    internal static unsafe xt_monitor.IXTMonitorObserver** ReturnObserverPointer(xt_monitor.IXTMonitorObserver** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* GetNullTypeInfoPointer(boost.detail.czd* self, type_info* typeInfo)
    {
        // Returns null whatever type_info is passed.
        return null;
    }

    internal static unsafe void ForwardCyeWithTrace(NativeLayouts.tr1.Tr1CyePointer* self, LanvoVan.JALVOZO.UnmanagedTraceAdapter* _Px, NativeLayouts.tr1._Ref_count_base* _Rx)
    {
        // Casts self to the other layout and the trace adapter to the ITrace layout before
        // forwarding them with the ref-count block, so the adapter must begin with an
        // ITrace-compatible layout.
        bano((NativeLayouts.tr1.Tr1CzaPointer*)self, (xt_monitor.ITrace*)_Px, _Rx);
    }

    internal static unsafe void NoOpVoidPair(void* first, void* second)
    {
    }

    internal static unsafe void* GetNullRefCountTypeInfo(NativeLayouts.tr1._Ref_count_base* self, type_info* typeInfo)
    {
        // Returns null for every type_info, like GetNullTypeInfoPointer.
        return null;
    }

    internal static unsafe void ForwardBotToCyu(NativeLayouts.tr1.Tr1BotPointer* self)
    {
        // Forwards the same address to baoo under the other layout type.
        baoo((NativeLayouts.tr1.Tr1CyuPointer*)self);
    }

    internal static unsafe long ConvertTmToUnixTimeB(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe long ConvertTmToUnixTimeC(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe long ConvertTmToUnixTimeD(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Enum wrapper setters like this one store the enum as a 4-byte int in the wrapper's first
    /// field and return self so calls can be chained.
    /// </summary>
    internal static unsafe NativeContracts.FieldDisplayFormat* SetFieldDisplayFormat(NativeContracts.FieldDisplayFormat* self, NativeContracts.FieldDisplayFormat.FieldDisplayFormatEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe NativeContracts.ExtFieldType.ExtFieldTypeEnum GetExtFieldType(NativeContracts.ExtFieldType* self)
    {
        // Reads back the int written by SetExtFieldType with no range check, so any stored int
        // returns as an enum value, even one with no named member.
        return (NativeContracts.ExtFieldType.ExtFieldTypeEnum)(*(int*)self);
    }

    internal static unsafe NativeContracts.ExtFieldType* SetExtFieldType(NativeContracts.ExtFieldType* self, NativeContracts.ExtFieldType.ExtFieldTypeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe NativeContracts.FieldMergeSource* SetFieldMergeSource(NativeContracts.FieldMergeSource* self, NativeContracts.FieldMergeSource.FieldMergeSourceEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe NativeContracts.FieldChangeDirection* SetFieldChangeDirection(NativeContracts.FieldChangeDirection* self, NativeContracts.FieldChangeDirection.FieldChangeDirectionEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe NativeContracts.FieldID.FieldIDEnum GetFieldIdValue(NativeContracts.FieldID* self)
    {
        return (NativeContracts.FieldID.FieldIDEnum)(*(int*)self);
    }

    internal static unsafe void DisposeGatewayCreds(NativeContracts.GatewayCreds* self)
    {
    }

    internal static void NoOpInitializer()
    {
    }

    /// <summary>
    /// Empty body: the file name, line and method name are accepted and dropped, so nothing is
    /// recorded through this path.
    /// </summary>
    internal static unsafe void TraceCallSite(NativeContracts.ContextBoundObject* self, sbyte* pFileName, int line, sbyte* pMethodName)
    {
    }

    internal static unsafe NativeContracts.ContractMarketDepthType* SetContractMarketDepthType(NativeContracts.ContractMarketDepthType* self, NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe NativeContracts.Field* GetInsideMktField(NativeContracts.InsideMkt* self, NativeContracts.FieldID.FieldIDEnum eFieldID)
    {
        // Treats the inside-market object as MktData and asks baqu for the field with the given
        // id, passing 0 as the final argument.
        return baqu((NativeContracts.MktData*)self, eFieldID, 0);
    }

    internal static unsafe long ConvertTmToUnixTimeE(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe void DisposeAgileEnumDah(tt_agileenum_ns.PriceDisplayTypeHandle* self)
    {
    }

    internal static unsafe void DisposeBoostDai(boost.dai* self)
    {
    }

    internal static unsafe void DisposeBoostDaj(boost.daj* self)
    {
    }

    internal static unsafe void DisposeBoostDak(boost.dak* self)
    {
    }

    internal static unsafe void DisposeBoostDal(boost.dal* self)
    {
    }

    internal static unsafe void DisposeBoostDam(boost.dam* self)
    {
    }

    internal static unsafe void DisposeBoostDan(boost.dan* self)
    {
    }

    internal static unsafe void DisposeBoostDao(boost.dao* self)
    {
    }

    internal static unsafe void DisposeAgileEnumDap(tt_agileenum_ns.dap* self)
    {
    }

    internal static unsafe bool SetPriceDisplayTypeField(CoreClass* coreObj, tt_agileenum_ns.PriceDisplayTypeHandle* val)
    {
        // Passes the fixed key 1037 and false to barl; SetPriceDisplayTypeByKey makes the same
        // call with a caller-supplied key.
        return barl(coreObj, 1037, val, false);
    }

    /// <summary>
    /// Agile-enum handles hold their value in a single signed byte. The enum is converted to int
    /// and then narrowed, so only values from -128 to 127 survive unchanged; in an unchecked
    /// context 200 is stored as -56.
    /// </summary>
    internal static unsafe tt_agileenum_ns.PriceDisplayTypeHandle* SetPriceDisplayTypeValue(tt_agileenum_ns.PriceDisplayTypeHandle* self, norreza.PriceDisplayTypesEnum value)
    {
        *(sbyte*)self = (sbyte)(int)value;
        return self;
    }

    internal static unsafe bool SetPriceDisplayTypeByKey(CoreClass* coreObj, short key, tt_agileenum_ns.PriceDisplayTypeHandle* value)
    {
        return barl(coreObj, key, value, false);
    }

    internal static unsafe void AssignPriceDisplayType(tt_agileenum_ns.PriceDisplayTypeHandle* self, norreza.PriceDisplayTypesEnum value)
    {
        *(sbyte*)self = (sbyte)(int)value;
    }

    internal static unsafe tt_agileenum_ns.PriceDisplayTypeHandle* SetPriceDisplayRawValue(tt_agileenum_ns.PriceDisplayTypeHandle* self, int value)
    {
        *(sbyte*)self = (sbyte)value;
        return self;
    }

    /// <summary>
    /// The value is narrowed to its low byte; the tag does not affect what is stored.
    /// </summary>
    internal static unsafe void SetSByteFromInt(tt_agileenum_ns.PriceDisplayTypeHandle* self, int rhs, boost.bjt* tag)
    {
        *(sbyte*)self = (sbyte)rhs;
    }

    internal static unsafe void SetSByteValue(tt_agileenum_ns.PriceDisplayTypeHandle* self, sbyte rhs)
    {
        *(sbyte*)self = rhs;
    }

    internal static unsafe void ReadIntFromStreamBuffer(tt_stream_ns.Stream* stream, NTLSStorage.FastStreamBuffer* buffer, int* value)
    {
        // Forwards the buffer and the int destination to bart, which fills the value.
        bart(buffer, value);
    }

    internal static unsafe void ReadIntFromStreamReader(tt_stream_ns.Stream* stream, ttm.api.cTTMDataStreamingReader* buffer, int* value)
    {
        bart(buffer, value);
    }

    internal static unsafe void DisposePriceDisplayAccessor(norreza.NPriceDisplayTypesData.PriceDisplayTypesLocalDataAccessor* self)
    {
    }

    internal static unsafe long ConvertTmToUnixTimeF(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe ofh_ns.BasicOrder* ReadBasicOrderPointer(boost.BklHandle* self)
    {
        return (ofh_ns.BasicOrder*)(*(void**)self);
    }

    internal static unsafe void DisposeAgileEnumDau(tt_agileenum_ns.NativeValueBlob* self)
    {
    }

    internal static unsafe void DisposeBoostDav(boost.dav* self)
    {
    }

    internal static unsafe void DisposeBoostDaw(boost.daw* self)
    {
    }

    internal static unsafe void DisposeBoostDax(boost.dax* self)
    {
    }

    internal static unsafe void DisposeBoostDaz(boost.daz* self)
    {
    }

    internal static unsafe void DisposeBoostDba(boost.dba* self)
    {
    }

    internal static unsafe void DisposeBoostDbb(boost.dbb* self)
    {
    }

    internal static unsafe void DisposeBoostDbc(boost.dbc* self)
    {
    }

    internal static unsafe void DisposeAgileEnumDbe(tt_agileenum_ns.dbe* self)
    {
    }

    /// <summary>
    /// Copies only the one-byte code from src into self. IsCallPutCodeEqual then reports the two
    /// blobs equal whenever that byte matches, whatever follows it.
    /// </summary>
    internal static unsafe tt_agileenum_ns.NativeValueBlob* CopyCallPutCode(tt_agileenum_ns.NativeValueBlob* self, tt_agileenum_ns.NativeValueBlob* src)
    {
        *(sbyte*)self = *(sbyte*)src;
        return self;
    }

    internal static unsafe bool IsCallPutCodeEqual(tt_agileenum_ns.NativeValueBlob* self, tt_agileenum_ns.NativeValueBlob* rhs)
    {
        return *(sbyte*)self == *(sbyte*)rhs;
    }

    internal static unsafe norreza.CallPutCodesEnum GetCallPutCodeA(tt_agileenum_ns.NativeValueBlob* self)
    {
        return (norreza.CallPutCodesEnum)(*(sbyte*)self);
    }

    internal static unsafe norreza.PriceDisplayTypesEnum GetPriceDisplayTypeA(tt_agileenum_ns.PriceDisplayTypeHandle* self)
    {
        // Reads the signed byte written by the setters above back as the enum, unchecked against
        // named members.
        return (norreza.PriceDisplayTypesEnum)(*(sbyte*)self);
    }

    internal static unsafe NativeLayouts.bcz* FindCharInString(NativeLayouts.bcz* _Istr, sbyte* _Ch)
    {
        return brbc(_Istr, _Ch);
    }

    internal static unsafe norreza.CallPutCodesEnum GetCallPutCodeB(tt_agileenum_ns.NativeValueBlob* self)
    {
        return (norreza.CallPutCodesEnum)(*(sbyte*)self);
    }

    internal static unsafe norreza.PriceDisplayTypesEnum GetPriceDisplayTypeB(tt_agileenum_ns.PriceDisplayTypeHandle* self)
    {
        return (norreza.PriceDisplayTypesEnum)(*(sbyte*)self);
    }

    internal static unsafe NativeLayouts.bcz* ReturnBczPointer(NativeLayouts.bcz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void DisposeCallPutAccessor(norreza.NCallPutCodesData.CallPutCodesLocalDataAccessor* self)
    {
    }

    /// <summary>
    /// Translates mode bits into a different bit set. If bit 1 is set the result starts at 0,
    /// otherwise at 4; a clear bit 2 adds 2, bit 8 carries over as 8, and bit 4 becomes 0x10.
    /// Examples: mode 1 gives 2, mode 2 gives 4, mode 3 gives 0, and mode 0x0D (1|4|8) gives
    /// 2|8|0x10 = 0x1A. Other input bits have no effect.
    /// </summary>
    internal static unsafe int ComputeOpenModeFlags(NativeLayouts.bdb* self, int _Mode)
    {
        int baseFlags;
        int flags = 0;
        if ((_Mode & 1) != 0)
        {
            baseFlags = flags;
        }
        else
        {
            baseFlags = 4;
        }
        flags = baseFlags;
        if ((_Mode & 2) == 0)
        {
            flags |= 2;
        }
        if ((_Mode & 8) != 0)
        {
            flags |= 8;
        }
        if ((_Mode & 4) != 0)
        {
            flags |= 0x10;
        }
        return flags;
    }

    internal static unsafe bool IsIntEqual(int* _Left, int* _Right)
    {
        return *_Left == *_Right;
    }

    internal static unsafe int GetMinusOne()
    {
        return -1;
    }

    internal static unsafe sbyte ReadSByteFromInt(int* _Meta)
    {
        // Keeps only the low byte of the int; for example, 0x1FF becomes -1.
        return (sbyte)(*_Meta);
    }

    internal static unsafe NativeContracts.ContractNameFormat.ContractNameFormatEnum GetContractNameFormat(NativeContracts.ContractNameFormat* self)
    {
        return (NativeContracts.ContractNameFormat.ContractNameFormatEnum)(*(int*)self);
    }

    internal static unsafe short ReadSeriesIdShort(norreza.SeriesID.GwInternalData* self)
    {
        // Reads the first two bytes of the series data as a short.
        return *(short*)self;
    }

    internal static unsafe norreza.AEnum_SeriesCombCodes_Wrapper* SetSeriesCombCodesWrapper(norreza.AEnum_SeriesCombCodes_Wrapper* self, tt_agileenum_ns.DebugValue* src)
    {
        *(long*)self = (long)src;
        return self;
    }

    internal static unsafe norreza.AEnum_PriceDisplayTypes_Wrapper* SetPriceDisplayTypesWrapper(norreza.AEnum_PriceDisplayTypes_Wrapper* self, tt_agileenum_ns.PriceDisplayTypeHandle* src)
    {
        *(long*)self = (long)src;
        return self;
    }

    internal static unsafe norreza.AEnum_PriceDisplayFormat_Wrapper* SetPriceDisplayFormatWrapper(norreza.AEnum_PriceDisplayFormat_Wrapper* self, tt_agileenum_ns.PriceDisplayFormatHandle* src)
    {
        *(long*)self = (long)src;
        return self;
    }

    internal static unsafe norreza.AEnum_CallPutCodes_Wrapper* SetCallPutCodesWrapper(norreza.AEnum_CallPutCodes_Wrapper* self, tt_agileenum_ns.NativeValueBlob* src)
    {
        *(long*)self = (long)src;
        return self;
    }

    internal static unsafe long ConvertTmToUnixTimeM(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe long ConvertTmToUnixTimeN(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe NativeLayouts.PmIterator* CopyPmFromDci(NativeLayouts.dci* source, NativeLayouts.PmIterator* result)
    {
        *(long*)result = *(long*)source;
        return result;
    }

    internal static unsafe NativeContracts.OrderLeg* GetLegFromPm(NativeLayouts.PmIterator* self)
    {
        // The current address is itself the OrderLeg pointer; nothing is dereferenced to get it.
        return (NativeContracts.OrderLeg*)(*(long*)self);
    }

    internal static unsafe NativeLayouts.PmIterator* AdvancePm(NativeLayouts.PmIterator* self)
    {
        *(long*)self = *(long*)self + 64L;
        return self;
    }

    internal static unsafe NativeLayouts.PmIterator* SetPmLeg(NativeLayouts.PmIterator* self, NativeContracts.OrderLeg* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe void NoOpPmAssign(NativeLayouts.PmIterator* self, NativeLayouts.PmIterator* other)
    {
    }

    internal static unsafe bool IsPmEqual(NativeLayouts.PmIterator* self, NativeLayouts.PmIterator* _Right)
    {
        // Equality is address identity: two iterators match only when they hold the same leg
        // address.
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe bool IsPmNotEqual(NativeLayouts.PmIterator* self, NativeLayouts.PmIterator* _Right)
    {
        // Negation of the address test in IsPmEqual.
        return (*(long*)self == *(long*)_Right) == false;
    }

    internal static unsafe tt_agileenum_ns.NativeValueBlob* SetCallPutCodeValue(tt_agileenum_ns.NativeValueBlob* self, int t)
    {
        *(sbyte*)self = (sbyte)t;
        return self;
    }

    internal static unsafe tt_agileenum_ns.PriceDisplayFormatHandle* SetPriceDisplayFormatValue(tt_agileenum_ns.PriceDisplayFormatHandle* self, int t)
    {
        *(sbyte*)self = (sbyte)t;
        return self;
    }

    internal static unsafe tt_agileenum_ns.PriceDisplayTypeHandle* SetPriceDisplayTypeRaw(tt_agileenum_ns.PriceDisplayTypeHandle* self, int t)
    {
        *(sbyte*)self = (sbyte)t;
        return self;
    }

    internal static unsafe tt_agileenum_ns.DebugValue* SetSeriesCombCodeValue(tt_agileenum_ns.DebugValue* self, int t)
    {
        *(short*)self = (short)t;
        return self;
    }

    internal static unsafe void SetCallPutCodeFromInt(tt_agileenum_ns.NativeValueBlob* self, int rhs, boost.bjt* tag)
    {
        *(sbyte*)self = (sbyte)rhs;
    }

    internal static unsafe void SetPriceDisplayFormatFromInt(tt_agileenum_ns.PriceDisplayFormatHandle* self, int rhs, boost.bjt* tag)
    {
        *(sbyte*)self = (sbyte)rhs;
    }

    internal static unsafe void SetCallPutCodeSByte(tt_agileenum_ns.NativeValueBlob* self, sbyte rhs)
    {
        *(sbyte*)self = rhs;
    }

    internal static unsafe void SetPriceDisplayFormatSByte(tt_agileenum_ns.PriceDisplayFormatHandle* self, sbyte rhs)
    {
        *(sbyte*)self = rhs;
    }

    internal static unsafe void SetSeriesCombCodeShort(tt_agileenum_ns.DebugValue* self, short rhs)
    {
        *(short*)self = rhs;
    }

    internal static unsafe void SetSeriesCombCodeFromInt(tt_agileenum_ns.DebugValue* self, int rhs, boost.dcq* tag)
    {
        *(short*)self = (short)rhs;
    }

    internal static unsafe long ConvertTmToUnixTimeG(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe long ConvertTmToUnixTimeH(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe dde* StorePriceSubscriptionHandle(dde* self, LanvoVan.JALVOZO.PriceSubscription t)
    {
        // Follows the same slot protocol as StoreXTraderHandle for price subscriptions: allocate
        // here, read with GetPriceSubscriptionFromHandle any number of times, then release once
        // with FreePriceSubscriptionHandle.
        IntPtr ptr = (IntPtr)GCHandle.Alloc(t);
        *(long*)self = (long)ptr;
        return self;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreePriceSubscriptionHandle(dde* self)
    {
        // The slot must hold a live handle from StorePriceSubscriptionHandle; it is zeroed after
        // the free.
        IntPtr ptr = new IntPtr(*(long*)self);
        GCHandle handle = (GCHandle)ptr;
        handle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe LanvoVan.JALVOZO.PriceSubscription GetPriceSubscriptionFromHandle(dde* self)
    {
        IntPtr ptr = new IntPtr(*(long*)self);
        GCHandle handle = (GCHandle)ptr;
        // The cast throws InvalidCastException if the handle targets something other than a
        // PriceSubscription.
        return (PriceSubscription)handle.Target;
    }

    internal static unsafe NativeContracts.ContractDataType.ContractDataTypeEnum GetContractDataType(NativeContracts.ContractDataType* self)
    {
        return (NativeContracts.ContractDataType.ContractDataTypeEnum)(*(int*)self);
    }

    internal static unsafe NativeContracts.ContractPropertyType.ContractPropertyTypeEnum GetContractPropertyType(NativeContracts.ContractPropertyType* self)
    {
        return (NativeContracts.ContractPropertyType.ContractPropertyTypeEnum)(*(int*)self);
    }

    internal static unsafe long ConvertTmToUnixTimeI(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Chooses the stored depth value from two inputs. Market depth gives 1 for a Raw merge and 2
    /// for any other merge; any other depth type gives 3 for Raw and 4 otherwise. For example,
    /// Market with a non-Raw merge writes 2 into the first int of self.
    /// </summary>
    internal static unsafe NativeContracts.ContractMarketDepthType* SetMarketDepthTypeFromMerge(NativeContracts.ContractMarketDepthType* self, MergeType mergeType, DepthType depthType)
    {
        NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum depthValue;
        if (depthType == DepthType.Market)
        {
            NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum aggregatedChoice;
            if (mergeType != MergeType.Raw)
            {
                aggregatedChoice = (NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum)2;
            }
            else
            {
                aggregatedChoice = (NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum)1;
            }
            NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum aggregatedValue = aggregatedChoice;
            *(int*)self = (int)aggregatedValue;
            return self;
        }
        NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum otherChoice;
        if (mergeType != MergeType.Raw)
        {
            otherChoice = (NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum)4;
        }
        else
        {
            otherChoice = (NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum)3;
        }
        depthValue = otherChoice;
        *(int*)self = (int)depthValue;
        return self;
    }

    internal static unsafe NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum GetContractMarketDepthType(NativeContracts.ContractMarketDepthType* self)
    {
        return (NativeContracts.ContractMarketDepthType.ContractMarketDepthTypeEnum)(*(int*)self);
    }

    internal static void NoOpVoidInit()
    {
    }

    internal static unsafe NativeContracts.FieldID* SetFieldId(NativeContracts.FieldID* self, NativeContracts.FieldID.FieldIDEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe long ConvertTmToUnixTimeJ(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe NativeContracts.OrderQuantitiesSubscriptionType* SetOrderQuantitiesSubscriptionType(NativeContracts.OrderQuantitiesSubscriptionType* self, NativeContracts.OrderQuantitiesSubscriptionType.OrderQuantitiesSubscriptionTypeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe NativeContracts.PIQ_SubscriptionType* SetPiqSubscriptionType(NativeContracts.PIQ_SubscriptionType* self, NativeContracts.PIQ_SubscriptionType.PIQ_SubscriptionTypeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe NativeContracts.VAP_SubscriptionType* SetVapSubscriptionType(NativeContracts.VAP_SubscriptionType* self, NativeContracts.VAP_SubscriptionType.VAP_SubscriptionTypeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe NativeContracts.MergingSubscriptionType* SetMergingSubscriptionType(NativeContracts.MergingSubscriptionType* self, NativeContracts.MergingSubscriptionType.MergingSubscriptionTypeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe NativeContracts.ImpliedPricesSubscriptionType* SetImpliedPricesSubscriptionType(NativeContracts.ImpliedPricesSubscriptionType* self, NativeContracts.ImpliedPricesSubscriptionType.ImpliedPricesSubscriptionTypeEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    internal static unsafe NativeContracts.ImpliedPricesSubscriptionType.ImpliedPricesSubscriptionTypeEnum GetImpliedPricesSubscriptionType(NativeContracts.ImpliedPricesSubscriptionType* self)
    {
        return (NativeContracts.ImpliedPricesSubscriptionType.ImpliedPricesSubscriptionTypeEnum)(*(int*)self);
    }

    internal static unsafe long ConvertTmToUnixTimeK(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Empty body: time-and-sales updates routed here are ignored, whatever the status, data type
    /// or update flag.
    /// </summary>
    internal static unsafe void OnTimeAndSalesNativeUpdate(LanvoVan.JALVOZO.TimeAndSalesSubscriptionNativeObserver* self, NativeContracts.Status* status, NativeContracts.Contract* contract, NativeContracts.ContractDataType eType, bool bIsUpdate, void* pUserData)
    {
    }

    internal static unsafe NativeLayouts.SizedBlock8_01* CopyDdpFromDdo(NativeLayouts.ddo* source, NativeLayouts.SizedBlock8_01* result)
    {
        *(long*)result = *(long*)source;
        return result;
    }

    internal static unsafe ddq* StoreTimeAndSalesHandle(ddq* self, LanvoVan.JALVOZO.TimeAndSalesSubscription t)
    {
        // Uses the same GCHandle slot protocol as the other Store helpers, here for time-and-sales
        // subscriptions; pair it with a single FreeTimeAndSalesHandle.
        IntPtr ptr = (IntPtr)GCHandle.Alloc(t);
        *(long*)self = (long)ptr;
        return self;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeTimeAndSalesHandle(ddq* self)
    {
        // Expects a live handle from StoreTimeAndSalesHandle and zeroes the slot once it is freed.
        IntPtr ptr = new IntPtr(*(long*)self);
        GCHandle handle = (GCHandle)ptr;
        handle.Free();
        *(long*)self = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe LanvoVan.JALVOZO.TimeAndSalesSubscription GetTimeAndSalesFromHandle(ddq* self)
    {
        IntPtr ptr = new IntPtr(*(long*)self);
        GCHandle handle = (GCHandle)ptr;
        return (TimeAndSalesSubscription)handle.Target;
    }

    internal static unsafe NativeContracts.TAS_Data* GetTasDataA(NativeLayouts.SizedBlock8_01* self)
    {
        // The stored address is returned directly as the TAS_Data pointer; GetTasDataB below
        // returns it the same way.
        return (NativeContracts.TAS_Data*)(*(long*)self);
    }

    internal static unsafe NativeContracts.TAS_Data* GetTasDataB(NativeLayouts.SizedBlock8_01* self)
    {
        return (NativeContracts.TAS_Data*)(*(long*)self);
    }

    internal static unsafe NativeLayouts.SizedBlock8_01* AdvanceDdp(NativeLayouts.SizedBlock8_01* self)
    {
        *(long*)self = *(long*)self + 72L;
        return self;
    }

    internal static unsafe bool IsDdpNotEqual(NativeLayouts.SizedBlock8_01* self, NativeLayouts.SizedBlock8_01* _Right)
    {
        // Position comparison by raw address, negated.
        return (*(long*)self == *(long*)_Right) == false;
    }

    internal static unsafe NativeLayouts.SizedBlock8_01* SetDdpTasData(NativeLayouts.SizedBlock8_01* self, NativeContracts.TAS_Data* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe bool IsDdpEqual(NativeLayouts.SizedBlock8_01* self, NativeLayouts.SizedBlock8_01* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe void NoOpDdpAssign(NativeLayouts.SizedBlock8_01* self, NativeLayouts.SizedBlock8_01* other)
    {
    }

    internal static unsafe NativeContracts.TAS_PriceData* GetTasPriceData(NativeLayouts.SizedBlock8_02* self)
    {
        // The stored address itself is the TAS_PriceData pointer.
        return (NativeContracts.TAS_PriceData*)(*(long*)self);
    }

    internal static unsafe void NoOpOvAssign(NativeLayouts.SizedBlock8_02* self, NativeLayouts.SizedBlock8_02* other)
    {
    }

    internal static unsafe bool IsOvEqual(NativeLayouts.SizedBlock8_02* self, NativeLayouts.SizedBlock8_02* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    internal static unsafe bool IsOvNotEqual(NativeLayouts.SizedBlock8_02* self, NativeLayouts.SizedBlock8_02* _Right)
    {
        return (*(long*)self == *(long*)_Right) == false;
    }

    internal static unsafe NativeLayouts.SizedBlock8_02* AdvanceOv(NativeLayouts.SizedBlock8_02* self)
    {
        *(long*)self = *(long*)self + 8L;
        return self;
    }

    internal static unsafe NativeLayouts.SizedBlock8_02* SetOvPriceData(NativeLayouts.SizedBlock8_02* self, NativeContracts.TAS_PriceData* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    internal static unsafe NativeLayouts.SizedBlock8_02* CopyOvFromDdr(NativeLayouts.ddr* source, NativeLayouts.SizedBlock8_02* result)
    {
        *(long*)result = *(long*)source;
        return result;
    }

    internal static unsafe long ConvertTmToUnixTimeL(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// The checks run in order, and each later match overrides the earlier result. SourceLevels
    /// values are cumulative masks (Error contains Critical, Warning contains Error, and so on), so
    /// the most verbose level present wins. Off (0), Critical and Error yield the value cast from
    /// -1; Warning yields Warning; Information yields Info; Verbose and All yield Debug. A value
    /// with none of these bits, such as ActivityTracing alone, keeps the Info default.
    /// </summary>
    internal static Severity ConvertSourceLevelToSeverity(SourceLevels sourceLevel)
    {
        Severity severity = Severity.Info;
        if ((int)sourceLevel == 0 ||
            (sourceLevel & SourceLevels.Critical) == SourceLevels.Critical ||
            (sourceLevel & SourceLevels.Error) == SourceLevels.Error)
        {
            severity = (Severity)(-1);
        }
        if ((sourceLevel & SourceLevels.Warning) == SourceLevels.Warning)
        {
            severity = Severity.Warning;
        }
        if ((sourceLevel & SourceLevels.Information) == SourceLevels.Information)
        {
            severity = Severity.Info;
        }
        if ((sourceLevel & SourceLevels.Verbose) == SourceLevels.Verbose)
        {
            severity = Severity.Debug;
        }
        return severity;
    }

    /// <summary>
    /// Deletes files in logFileDir whose names embed a yyyy-MM-dd date more than daysToKeep days
    /// before today's local midnight. Every failure is swallowed at both the directory and the
    /// per-file level, so a missing directory or a locked file never reaches the caller.
    /// </summary>
    internal static void DeleteOldDatedLogFiles(string logFileDir, string namePrefixPattern, string extension, int daysToKeep)
    {
        try
        {
            var today = DateTime.Now;
            // The cutoff is the start of today in local time, so the time of day the cleanup runs
            // does not change which files qualify.
            var cutoff = new DateTime(today.Year, today.Month, today.Day);

            // namePrefixPattern and extension go into the regex as given, so regex characters in
            // them act as pattern syntax. With prefix app and extension log, a name such as
            // app_YYYY-MM-DD.log matches and the Date group captures the date part. Match is not
            // anchored, so the pattern can also be found inside a longer name.
            string pattern = namePrefixPattern + @"_(?<Date>\d{4}-\d{2}-\d{2})\." + extension;
            var pathNameRegex = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);

            var logDir = new DirectoryInfo(logFileDir);

            // The wildcard narrows candidates by extension only; the regex does the real
            // filtering.
            foreach (var file in logDir.EnumerateFiles("*." + extension))
            {
                try
                {
                    var match = pathNameRegex.Match(file.Name);
                    if (match.Success)
                    {
                        // Digits that form no real date, such as month 13, make ParseExact throw;
                        // the inner catch then skips only that file.
                        var lastBackupDate = DateTime.ParseExact(match.Groups["Date"].Value, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                        // The comparison is strict. With daysToKeep 7, a file dated ten days ago
                        // has date plus seven three days before the cutoff and is deleted, while
                        // one dated exactly seven days ago lands on the cutoff and is kept. A
                        // daysToKeep of zero deletes every matching file dated before today.
                        if (lastBackupDate.AddDays(daysToKeep) < cutoff)
                        {
                            file.Delete();
                        }
                    }
                }
                catch (Exception)
                {
                    /* Ignore any errors deleting individual files. */
                }
            }
        }
        catch (Exception)
        {
            /* Ignore any errors to avoid impacting normal operation. */
        }
    }

    internal static unsafe void ForwardDdvToDdw(NativeLayouts.ddv* self)
    {
        // Forwards the same address to bazy under the ddw layout type.
        bazy((NativeLayouts.ddw*)self);
    }
}
