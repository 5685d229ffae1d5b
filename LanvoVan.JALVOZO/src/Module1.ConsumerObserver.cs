/*
 * Static interop helpers that let managed code work on native structures through raw pointers.
 * Most of them read or write the first pointer-sized or int-sized field of a native struct, or
 * forward a pointer to another helper under a reinterpreted type. Native trace text is routed into
 * the managed Log by severity. Feed connection keys are written with BinaryWriter and read back
 * with BinaryReader. Managed objects are kept reachable from native memory through GCHandle slots,
 * which must be allocated, then read or retargeted, then freed exactly once. The consumer and
 * trade observer callbacks have empty bodies, so events reaching them have no effect here.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using BrokerKey = LanvoVan.JALVOZO.BrokerKey;
using CustomerDefaults = LanvoVan.JALVOZO.CustomerDefaults;
using FeedConnectionKey = LanvoVan.JALVOZO.FeedConnectionKey;
using GatewayKey = LanvoVan.JALVOZO.GatewayKey;
using Log = LanvoVan.JALVOZO.Log;
using ManagedRunnable = LanvoVan.JALVOZO.ManagedRunnable;
using UnmanagedTraceAdapter = LanvoVan.JALVOZO.UnmanagedTraceAdapter;

internal partial class Module1
{
    /// <summary>
    /// Treats the bank as present when its first 8-byte field, the base pointer, is nonzero. The
    /// int is narrowed to a byte and compared so the result marshals as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasBankHandle(tt_smq_ns.detail.bck.Bank* a)
    {
        int v1;
        if (0L == *(long*)a)
        {
            v1 = 0;
        }
        else
        {
            v1 = 1;
        }

        return (byte)v1 != 0;
    }

    /// <summary>
    /// Locates 16-byte entries from the bank's base pointer. For example, offset 3 yields base +
    /// 48.
    /// </summary>
    internal static unsafe tt_smq_ns.memory_layout.StackEntry* GetStackEntryAt(tt_smq_ns.detail.bck.Bank* a, uint offset)
    {
        // The offset is widened to ulong before multiplying, so a large offset such as 0x10000000
        // gives 0x100000000 rather than wrapping in 32 bits.
        return (tt_smq_ns.memory_layout.StackEntry*)((long)(offset * 16UL) + *(long*)a);
    }

    /// <summary>
    /// Adds the offset in bytes to the base pointer stored in the first field, with no bounds check
    /// against any buffer size.
    /// </summary>
    internal static unsafe byte* GetByteAt(tt_smq_ns.detail.bcg.Bank* a, uint offset)
    {
        return (byte*)((long)(ulong)offset + *(long*)a);
    }

    /// <summary>
    /// Keeps only the low 24 bits of the first int. For example, 0x12345678 becomes 0x345678, and
    /// the top byte is discarded whatever its value.
    /// </summary>
    internal static unsafe uint ReadLow24Bits(tt_smq_ns.memory_layout.bcl* a)
    {
        return (uint)(*(int*)a & 16777215);
    }

    internal static unsafe tt_smq_ns.memory_layout.StackEntry* ReadStackEntryPointer(tt_smq_ns.detail.bbn* a)
    {
        return (tt_smq_ns.memory_layout.StackEntry*)(*(long*)a);
    }

    /// <summary>
    /// Returns false only when the first int is exactly -1. Every other value, including 0, counts
    /// as set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotMinusOne(tt_smq_ns.memory_layout.bcl* a)
    {
        int v1;
        if (-1 == *(int*)a)
        {
            v1 = 0;
        }
        else
        {
            v1 = 1;
        }

        return (byte)v1 != 0;
    }

    /// <summary>
    /// Identical to ReadStackEntryPointer: returns the first 8-byte field reinterpreted as an entry
    /// pointer, without dereferencing it.
    /// </summary>
    internal static unsafe tt_smq_ns.memory_layout.StackEntry* ReadStackEntryPointerAlt(tt_smq_ns.detail.bbn* a)
    {
        return (tt_smq_ns.memory_layout.StackEntry*)(*(long*)a);
    }

    /// <summary>
    /// Releases the Win32 semaphore whose handle is the first field of the wrapper.
    /// ReleaseSemaphore returns nonzero on success, so true means the count was raised.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryReleaseSemaphore(tt_coreutils_ns.TTSemaphore* a, uint count)
    {
        // The previous-count output pointer is passed as 0, so the old count is not retrieved. The
        // uint count is cast to int, so values above int.MaxValue wrap to negative before the
        // call.
        int v1 = ReleaseSemaphore(*(long*)a, (int)count, 0L);
        bool v2 = 0 != v1;
        bool v3;
        if (v2)
        {
            v3 = true;
        }
        else
        {
            v3 = false;
        }

        return v3;
    }

    /// <summary>
    /// Raises the event's semaphore by one and ignores the result, so a failed release goes
    /// unreported to the caller.
    /// </summary>
    internal static unsafe void SignalStackEvent(tt_smq_ns.StackEvent* a)
    {
        ReleaseSemaphore(*(long*)a, 1, 0L);
    }

    /// <summary>
    /// Both pool getters simply reinterpret the first 8-byte field of their holder as the
    /// shared-pool pointer.
    /// </summary>
    internal static unsafe tt_smq_ns.MMSharedPool* GetSharedPool(boost.BblHolder* a)
    {
        return (tt_smq_ns.MMSharedPool*)(*(long*)a);
    }

    internal static unsafe tt_smq_ns.MMSharedPool* GetPoolPointer(tt_smq_ns.SMQPoolPtr* a)
    {
        return (tt_smq_ns.MMSharedPool*)(*(long*)a);
    }

    /// <summary>
    /// The allocator argument is not used. Freeing the buffer depends only on the buffer pointer
    /// passed to FreePoolBuffer.
    /// </summary>
    internal static unsafe void DeallocateBuffer(tt_smq_ns.MMSharedPool.aqq.Allocator* a, tt_smq_ns.MMSharedPool.aqq* bufPtr)
    {
        FreePoolBuffer(bufPtr);
    }

    /// <summary>
    /// Zeroes the first 8 bytes, the slot that IsTagBitSet and GetFunctorPointerMasked read, and
    /// returns the same pointer so the call can be chained.
    /// </summary>
    internal static unsafe boost.function_base* ClearFunctionBase(boost.function_base* a)
    {
        *(long*)a = 0L;
        boost.function_base* v1 = (boost.function_base*)a;
        return (boost.function_base*)v1;
    }

    /// <summary>
    /// Dispatches the manager operation for a plain function pointer. The tag argument only selects
    /// this overload and is not read.
    /// </summary>
    internal static unsafe void InvokeFunctorManager(boost.detail.function.function_buffer* in_buffer, boost.detail.function.function_buffer* out_buffer, boost.detail.function.functor_manager_operation_type op, boost.detail.function.function_ptr_tag tag)
    {
        ManageFunctionPointer(in_buffer, out_buffer, op);
    }

    /// <summary>
    /// Tests bit 0 of the first word. Truncating to uint keeps that bit, so a word of 0x1001
    /// reports true and 0x1000 reports false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsTagBitSet(boost.function_base* a)
    {
        uint v1 = (uint)(*(long*)a);
        int v2 = (int)(v1 & 1U);
        bool v3 = 0 != v2;
        bool v4;
        if (v3)
        {
            v4 = true;
        }
        else
        {
            v4 = false;
        }

        return v4;
    }

    /// <summary>
    /// Clears bit 0 of the stored word to recover the functor pointer. The mask -2 is every bit
    /// except the lowest, so 0x1001 becomes 0x1000.
    /// </summary>
    internal static unsafe boost.detail.function.bcr* GetFunctorPointerMasked(boost.bcs* a)
    {
        long v1 = *(long*)a;
        return (boost.detail.function.bcr*)(v1 & -2L);
    }

    /// <summary>
    /// Returns the static clientConfigInfo when it is already set. Otherwise it returns whatever
    /// CreateDefaultClientConfig produces, and this method itself does not store that result.
    /// </summary>
    internal static unsafe ttm.client.cTTMClientConfigInfo* GetDefaultClientConfig()
    {
        if (clientConfigInfo != null)
        {
            return clientConfigInfo;
        }

        return CreateDefaultClientConfig();
    }

    /// <summary>
    /// Returns the pointer whose target is larger. Values are compared as unsigned, so 0xFFFFFFFF
    /// beats 1.
    /// </summary>
    internal static unsafe uint* PickLargerUintPointer(uint* _Left, uint* _Right)
    {
        uint* v1;
        // On a tie the left pointer is returned; for example, 5 against 5 picks _Left.
        if ((uint)(*(int*)_Left) >= (uint)(*(int*)_Right))
        {
            v1 = _Left;
        }
        else
        {
            v1 = _Right;
        }

        return v1;
    }

    /// <summary>
    /// The first byte of the properties acts as an enabled flag. When it is zero, nothing is
    /// written to the buffer.
    /// </summary>
    internal static unsafe void WriteStreamPropertiesIfEnabled(tt_stream_ns.StreamProperties* a, ttm.api.cTTMDataStreamingWriter* buffer)
    {
        if (*(byte*)a != 0)
        {
            WriteStreamProperties(a, buffer);
        }
    }

    internal static unsafe void AttachStreamable(tt_stream_ns.Stream* stream, sbyte* annotation, tt_stream_ns.Streamable* streamable)
    {
        AttachStreamableCore(stream, annotation, streamable);
    }

    /// <summary>
    /// Empty body: direction changes passed here have no effect.
    /// </summary>
    internal static unsafe void OnStreamDirectionChanged(tt_stream_ns.Stream* a, tt_stream_ns.Streamable.Direction b, norreza.Order* c)
    {
    }

    /// <summary>
    /// _mktime64 reads the struct as local time, normalises out-of-range fields in place, and
    /// returns -1 when the time cannot be represented.
    /// </summary>
    internal static unsafe long ConvertTmToEpoch(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Writes the gateway id first and then the broker id; ReadFeedConnectionKey consumes them in
    /// that same order.
    /// </summary>
    internal static void WriteFeedConnectionKey(BinaryWriter writer, FeedConnectionKey key)
    {
        GatewayKey v1 = key.GatewayKey;
        writer.Write(v1.m_id);
        BrokerKey v2 = key.BrokerKey;
        writer.Write(v2.m_id);
    }

    /// <summary>
    /// Writes the ids of a default-constructed key, so the stream carries the same two fields in
    /// the same order as WriteFeedConnectionKey.
    /// </summary>
    internal static void WriteDefaultFeedConnectionKey(BinaryWriter writer)
    {
        FeedConnectionKey v1 = default(FeedConnectionKey);
        FeedConnectionKey defaultKey = v1;
        GatewayKey v3 = defaultKey.GatewayKey;
        writer.Write(v3.m_id);
        BrokerKey v4 = defaultKey.BrokerKey;
        writer.Write(v4.m_id);
    }

    /// <summary>
    /// Reads an Int32 and then a UInt16 and passes them as the first two constructor arguments. The
    /// remaining arguments are fixed at 0, three empty strings, -1 and -1, so only the two ids come
    /// from the stream.
    /// </summary>
    internal static FeedConnectionKey ReadFeedConnectionKey(BinaryReader reader)
    {
        FeedConnectionKey v1 = new FeedConnectionKey(reader.ReadInt32(), reader.ReadUInt16(), 0, string.Empty, string.Empty, string.Empty, -1, -1);
        return v1;
    }

    /// <summary>
    /// Like the other ConvertTmToEpoch helpers, passes the struct to _mktime64 unchanged, so all of
    /// them yield the same value for the same input.
    /// </summary>
    internal static unsafe long ConvertTmToEpochSeconds(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    internal static unsafe long ConvertTmToEpochUtc(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Roots the runnable with a normal GCHandle and stores the handle's IntPtr in the first 8
    /// bytes of the native slot. The object stays alive until that handle is freed elsewhere.
    /// </summary>
    internal static unsafe msclr.InteropHandle* AllocateManagedRunnableHandle(msclr.InteropHandle* a, ManagedRunnable _ptr)
    {
        // A normal handle keeps the object from being collected but does not pin it, so only the
        // handle value, never the object's address, is stored.
        GCHandle v1 = GCHandle.Alloc(_ptr);
        IntPtr v2 = (IntPtr)v1;
        void* v3 = v2.ToPointer();
        *(long*)a = (long)v3;
        msclr.InteropHandle* v4 = (msclr.InteropHandle*)a;
        return (msclr.InteropHandle*)v4;
    }

    /// <summary>
    /// Recovers the runnable through GetGcRootTarget, which reads the handle that
    /// AllocateManagedRunnableHandle stored in the slot.
    /// </summary>
    internal static unsafe ManagedRunnable GetManagedRunnable(msclr.InteropHandle* a)
    {
        ManagedRunnable v1 = GetGcRootTarget((agz*)a);
        return v1;
    }

    /// <summary>
    /// True when the handle's target is non-null. The result is narrowed to a byte so it marshals
    /// as a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasManagedRunnable(msclr.InteropHandle* a)
    {
        ManagedRunnable v1 = GetGcRootTarget((agz*)a);
        int v2;
        if (v1 != null)
        {
            v2 = 1;
        }
        else
        {
            v2 = 0;
        }

        return (byte)v2 != 0;
    }

    internal static unsafe long ConvertTmToEpochLocal(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Converts native trace text to a managed string and routes it to the Log method matching its
    /// severity.
    /// </summary>
    internal static unsafe void ForwardTraceMessage(UnmanagedTraceAdapter* a, xt_monitor.ITrace.TraceLevelEnum eTraceLevel, sbyte* sMsg)
    {
        // A null message pointer is dropped silently, with nothing logged.
        if (sMsg != null)
        {
            // The string is built before the level is examined, so debug text is converted even
            // when debug logging turns out to be disabled.
            string str = new string(sMsg);
            switch (eTraceLevel)
            {
                case xt_monitor.ITrace.TraceLevelEnum.TL_C:
                    Log._LogError_114102_xtmonitor_log_critical(str);
                    break;
                case xt_monitor.ITrace.TraceLevelEnum.TL_E:
                    Log._LogError_114103_xtmonitor_log_error(str);
                    break;
                case xt_monitor.ITrace.TraceLevelEnum.TL_W:
                    Log._LogWarning_114104_xtmonitor_log_warning(str);
                    break;
                case xt_monitor.ITrace.TraceLevelEnum.TL_I:
                    Log._LogInfo_114105_xtmonitor_log_info(str);
                    break;
                // Debug messages are logged only when ShouldLog allows Debug severity for the
                // General category. The other levels are logged unconditionally.
                case xt_monitor.ITrace.TraceLevelEnum.TL_D:
                    if (!Log.ShouldLog(LanvoVan.Logging.Severity.Debug, Log.LogCategory.General))
                        break;

                    Log._LogDebug_114106_xtmonitor_log_debug(str);
                    break;
                // Any level outside the five named cases is logged as info rather than being
                // dropped.
                default:
                    Log._LogInfo_114105_xtmonitor_log_info(str);
                    break;
            }
        }
    }

    /// <summary>
    /// Always returns -1 cast to the enum, regardless of the adapter passed in.
    /// </summary>
    internal static unsafe xt_monitor.ITrace.TraceLevelEnum GetTraceLevel(UnmanagedTraceAdapter* a)
    {
        return (xt_monitor.ITrace.TraceLevelEnum)(-1);
    }

    /// <summary>
    /// This callback and every observer callback that follows, through OnContractStatusReceived,
    /// has an empty body except OnDeprecatedCallbackRegistered. Their parameters, including
    /// pUserData, are ignored.
    /// </summary>
    internal static unsafe void OnExchangeServerStateChanged(NativeContracts.XTConsumerObserver* a, int iExchangeID, [MarshalAs(UnmanagedType.U1)] bool bServerUp, in_addr* saServerIPaddr, void* pUserData)
    {
    }

    internal static unsafe void OnServerKeyReceived(NativeContracts.XTConsumerObserver* a, int iExchangeID, int iRequestID, sbyte* pServerKey, in_addr* saServerIPaddr, void* pUserData)
    {
    }

    internal static unsafe void OnServerAddressReceived(NativeContracts.XTConsumerObserver* a, int iExchangeID, int iRequestID, in_addr* saServerIPaddr, void* pUserData)
    {
    }

    /// <summary>
    /// Returns the callback pointer it was given, unchanged, and ignores all the identifying
    /// strings and ids.
    /// </summary>
    internal static unsafe NativeContracts.DeprecatedCallback* OnDeprecatedCallbackRegistered(NativeContracts.XTConsumerObserver* a, NativeContracts.DeprecatedCallback* b, int iExchangeID, int iRequestID, sbyte* cpszMember, sbyte* cpszGroup, sbyte* cpszTrader, void* pUserData)
    {
        NativeContracts.DeprecatedCallback* v1 = b;
        return (NativeContracts.DeprecatedCallback*)v1;
    }

    internal static unsafe void OnMemberDaysRemaining(NativeContracts.XTConsumerObserver* a, int iExchangeID, int iDays, sbyte* cpszMember, sbyte* cpszGroup, sbyte* cpszTrader, void* pUserData)
    {
    }

    internal static unsafe void OnExpirationDateReceived(NativeContracts.XTConsumerObserver* a, int iExchangeID, TmStruct* expirationDate, void* pUserData)
    {
    }

    internal static unsafe void OnRequestMessageReceived(NativeContracts.XTConsumerObserver* a, int iExchangeID, int iRequestID, sbyte* lpcszMsgText, void* pUserData)
    {
    }

    internal static unsafe void OnExpirationDateAndServer(NativeContracts.XTConsumerObserver* a, int iExchangeID, TmStruct* expirationDate, in_addr* saServerIPaddr, void* pUserData)
    {
    }

    internal static unsafe void OnRequestCompleted(NativeContracts.XTConsumerObserver* a, int iExchange, int iRequestID, void* pUserData)
    {
    }

    internal static unsafe void OnRequestAcknowledged(NativeContracts.XTConsumerObserver* a, int requestID, void* pUserData)
    {
    }

    internal static unsafe void OnExchangesReceived(NativeContracts.XTConsumerObserver* a, int iRequestID, NativeLayouts.bjq* exchanges, void* pUserData)
    {
    }

    internal static unsafe void OnMessageReceived(NativeContracts.XTConsumerObserver* a, NativeContracts.Message* message, void* pUserData)
    {
    }

    internal static unsafe void OnMessageReplyReceived(NativeContracts.XTConsumerObserver* a, NativeLayouts.StdString* message, NativeLayouts.StdString* replyHandle, void* pUserData)
    {
    }

    internal static unsafe void OnTradeStatusChanged(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, int iExchangeID, void* pUserData)
    {
    }

    internal static unsafe void OnProductStatusUpdated(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, int iExchangeID, NativeContracts.ProductID* productID, [MarshalAs(UnmanagedType.U1)] bool bIsUpdate, void* pUserData)
    {
    }

    internal static unsafe void OnProductStatusChanged(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, int iExchangeID, NativeContracts.ProductID* productID, [MarshalAs(UnmanagedType.U1)] bool bIsUpdate, void* pUserData)
    {
    }

    internal static unsafe void OnRfqcDataReceived(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, NativeContracts.ProductID* productID, NativeContracts.RFQC_Data* pRFQC_Data, void* pUserData)
    {
    }

    internal static unsafe void OnProductIdsReceived(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, int iExchangeID, NativeLayouts.bwr* productIDs, void* pUserData)
    {
    }

    internal static unsafe void OnExchangeReady(NativeContracts.XTTradeConsumerObserver* a, int iExchangeID, void* pUserData)
    {
    }

    internal static unsafe void OnProductIdReceived(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.ProductID* productID, void* pUserData)
    {
    }

    internal static unsafe void OnContractReceived(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Contract* contract, void* pUserData)
    {
    }

    internal static unsafe void OnConnectionEstablished(NativeContracts.XTTradeConsumerObserver* a, void* pUserData)
    {
    }

    internal static unsafe void OnExchangeTimesReceived(NativeContracts.XTTradeConsumerObserver* a, int exchId, TmStruct* exchTime, TmStruct* gwTime, void* pUserData)
    {
    }

    internal static unsafe void OnSyntheticContractReceived(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, NativeContracts.SyntheticContract* syntheticContract, void* pUserData)
    {
    }

    internal static unsafe void OnExchangeContractReceived(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, NativeContracts.ExchangeContract* exchangeContract, void* pUserData)
    {
    }

    internal static unsafe void OnContractPropertyChanged(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Contract* contract, NativeContracts.ContractPropertyType eType, void* pUserData)
    {
    }

    internal static unsafe void OnContractDataReceived(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, NativeContracts.Contract* contract, NativeContracts.ContractDataType eType, void* pUserData)
    {
    }

    /// <summary>
    /// Unlike its neighbours, this callback takes no pUserData argument.
    /// </summary>
    internal static unsafe void OnContractListReceived(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, NativeContracts.ContractListUpdate* contractList, NativeContracts.ContractDataType eType)
    {
    }

    internal static unsafe void OnContractDataUpdated(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, NativeContracts.Contract* contract, NativeContracts.ContractDataType eType, [MarshalAs(UnmanagedType.U1)] bool bIsUpdate, void* pUserData)
    {
    }

    internal static unsafe void OnTasDataReceived(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, NativeContracts.Contract* contract, NativeContracts.TAS_DataVector* dataVector, void* pUserData)
    {
    }

    internal static unsafe void OnContractCreatedState(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, [MarshalAs(UnmanagedType.U1)] bool bWasCreated, void* pUserData)
    {
    }

    internal static unsafe void OnContractStatusReceived(NativeContracts.XTTradeConsumerObserver* a, NativeContracts.Status* status, NativeContracts.Contract* contract, void* pUserData)
    {
    }

    /// <summary>
    /// Each DestroyTr1 wrapper reinterprets the pointer as its inner type and forwards it to the
    /// matching destroy helper. The address itself is not adjusted.
    /// </summary>
    internal static unsafe void DestroyTr1Caa(NativeLayouts.tr1.caa* a)
    {
        DestroyTr1Cej((NativeLayouts.tr1.cej*)a);
    }

    internal static unsafe void DestroyTr1Bzw(NativeLayouts.tr1.bzw* a)
    {
        DestroyTr1Cel((NativeLayouts.tr1.cel*)a);
    }

    internal static unsafe void DestroyTr1Cbn(NativeLayouts.tr1.cbn* a)
    {
        DestroyTr1Cet((NativeLayouts.tr1.cet*)a);
    }

    internal static unsafe void DestroyTr1Caf(NativeLayouts.tr1.caf* a)
    {
        DestroyTr1Cew((NativeLayouts.tr1.cew*)a);
    }

    internal static unsafe void DestroyTr1Cai(NativeLayouts.tr1.cai* a)
    {
        DestroyTr1Cez((NativeLayouts.tr1.cez*)a);
    }

    internal static unsafe void DestroyTr1Can(NativeLayouts.tr1.can* a)
    {
        DestroyTr1Cfc((NativeLayouts.tr1.cfc*)a);
    }

    internal static unsafe void DestroyTr1Cbz(NativeLayouts.tr1.cbz* a)
    {
        DestroyTr1Cfg((NativeLayouts.tr1.cfg*)a);
    }

    internal static unsafe void DestroyTr1Cas(NativeLayouts.tr1.cas* a)
    {
        DestroyTr1Cfj((NativeLayouts.tr1.cfj*)a);
    }

    internal static unsafe void DestroyTr1Cax(NativeLayouts.tr1.cax* a)
    {
        DestroyTr1Cfm((NativeLayouts.tr1.cfm*)a);
    }

    internal static unsafe void DestroyTr1Ccg(NativeLayouts.tr1.ccg* a)
    {
        DestroyTr1Ccy((NativeLayouts.tr1.ccy*)a);
    }

    internal static unsafe void DestroyTr1Cci(NativeLayouts.tr1.cci* a)
    {
        DestroyTr1Cdb((NativeLayouts.tr1.cdb*)a);
    }

    internal static unsafe void DestroyTr1Cck(NativeLayouts.tr1.cck* a)
    {
        DestroyTr1Cde((NativeLayouts.tr1.cde*)a);
    }

    internal static unsafe void DestroyTr1Ccm(NativeLayouts.tr1.ccm* a)
    {
        DestroyTr1Cdh((NativeLayouts.tr1.cdh*)a);
    }

    internal static unsafe void DestroyTr1Cco(NativeLayouts.tr1.cco* a)
    {
        DestroyTr1Cdk((NativeLayouts.tr1.cdk*)a);
    }

    internal static unsafe void DestroyTr1Ccq(NativeLayouts.tr1.ccq* a)
    {
        DestroyTr1Cdn((NativeLayouts.tr1.cdn*)a);
    }

    internal static unsafe void DestroyTr1Ccs(NativeLayouts.tr1.ccs* a)
    {
        DestroyTr1Cdq((NativeLayouts.tr1.cdq*)a);
    }

    internal static unsafe void DestroyTr1Ccu(NativeLayouts.tr1.ccu* a)
    {
        DestroyTr1Cdt((NativeLayouts.tr1.cdt*)a);
    }

    internal static unsafe void DestroyTr1Ccw(NativeLayouts.tr1.ccw* a)
    {
        DestroyTr1Cdw((NativeLayouts.tr1.cdw*)a);
    }

    /// <summary>
    /// Both Bxx accessors return the pointer held in the first field plus 24 bytes, so the two give
    /// the same address for the same argument.
    /// </summary>
    internal static unsafe NativeLayouts.cbs* GetBxxStorage(NativeLayouts.bxx* a)
    {
        return (NativeLayouts.cbs*)(*(long*)a + 24L);
    }

    /// <summary>
    /// Same computation as GetBxxStorage: first pointer field plus 24 bytes.
    /// </summary>
    internal static unsafe NativeLayouts.cbs* GetBxxBuffer(NativeLayouts.bxx* a)
    {
        return (NativeLayouts.cbs*)(*(long*)a + 24L);
    }

    /// <summary>
    /// This assignment operator, like the other SpecialName Assign helpers that take a and b,
    /// returns the destination without reading or copying from b.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeLayouts.cfw* AssignCfw(NativeLayouts.cfw* a, NativeLayouts.cfw* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cgc* AssignCgc(NativeLayouts.cgc* a, NativeLayouts.cgc* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cgk* AssignCgk(NativeLayouts.cgk* a, NativeLayouts.cgk* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cgr* AssignCgr(NativeLayouts.cgr* a, NativeLayouts.cgr* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cgz* AssignCgz(NativeLayouts.cgz* a, NativeLayouts.cgz* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.che* AssignChe(NativeLayouts.che* a, NativeLayouts.che* b)
    {
        return a;
    }

    /// <summary>
    /// Applies the same 24-byte offset from the first pointer field as the Bxx accessors.
    /// </summary>
    internal static unsafe NativeLayouts.cbs* GetByaStorage(NativeLayouts.NativeLayoutBlock8_61* a)
    {
        return (NativeLayouts.cbs*)(*(long*)a + 24L);
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cht* AssignCht(NativeLayouts.cht* a, NativeLayouts.cht* b)
    {
        return a;
    }

    /// <summary>
    /// A reinterpreting cast between tuple layouts; the address is returned unchanged.
    /// </summary>
    internal static unsafe NativeLayouts.tr1.cai* ToTr1CaiFromCco(NativeLayouts.tr1.cco* _Tuple)
    {
        return (NativeLayouts.tr1.cai*)_Tuple;
    }

    /// <summary>
    /// Like ToTr1CaiFromCco, returns the same address under a different type.
    /// </summary>
    internal static unsafe NativeLayouts.tr1.cai* ToTr1CaiFromCdk(NativeLayouts.tr1.cdk* _Nx)
    {
        return (NativeLayouts.tr1.cai*)_Nx;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.chl* AssignChl(NativeLayouts.chl* a, NativeLayouts.chl* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.chp* AssignChp(NativeLayouts.chp* a, NativeLayouts.chp* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.chr* AssignChr(NativeLayouts.chr* a, NativeLayouts.chr* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cih* AssignCih(NativeLayouts.cih* a, NativeLayouts.cih* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.chw* AssignChw(NativeLayouts.chw* a, NativeLayouts.chw* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.chy* AssignChy(NativeLayouts.chy* a, NativeLayouts.chy* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cia* AssignCia(NativeLayouts.cia* a, NativeLayouts.cia* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cic* AssignCic(NativeLayouts.cic* a, NativeLayouts.cic* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cim* AssignCim(NativeLayouts.cim* a, NativeLayouts.cim* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.clz* AssignClz(NativeLayouts.clz* a, NativeLayouts.clz* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cmb* AssignCmb(NativeLayouts.cmb* a, NativeLayouts.cmb* b)
    {
        return a;
    }

    /// <summary>
    /// The Tr1 assignment operators forward the copy to the helper for the inner layout and then
    /// return the destination so assignments can be chained.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeLayouts.tr1.ccg* AssignTr1Ccg(NativeLayouts.tr1.ccg* a, NativeLayouts.tr1.ccg* _Right)
    {
        // Both operands are reinterpreted as the inner layout at the same addresses; all copying
        // happens in AssignTr1Ccy.
        AssignTr1Ccy((NativeLayouts.tr1.ccy*)a, (NativeLayouts.tr1.ccy*)_Right);
        NativeLayouts.tr1.ccg* v3 = a;
        return (NativeLayouts.tr1.ccg*)v3;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.tr1.cci* AssignTr1Cci(NativeLayouts.tr1.cci* a, NativeLayouts.tr1.cci* _Right)
    {
        AssignTr1Cdb((NativeLayouts.tr1.cdb*)a, (NativeLayouts.tr1.cdb*)_Right);
        NativeLayouts.tr1.cci* v3 = a;
        return (NativeLayouts.tr1.cci*)v3;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.tr1.cck* AssignTr1Cck(NativeLayouts.tr1.cck* a, NativeLayouts.tr1.cck* _Right)
    {
        AssignTr1Cde((NativeLayouts.tr1.cde*)a, (NativeLayouts.tr1.cde*)_Right);
        NativeLayouts.tr1.cck* v3 = a;
        return (NativeLayouts.tr1.cck*)v3;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.tr1.ccm* AssignTr1Ccm(NativeLayouts.tr1.ccm* a, NativeLayouts.tr1.ccm* _Right)
    {
        AssignTr1Cdh((NativeLayouts.tr1.cdh*)a, (NativeLayouts.tr1.cdh*)_Right);
        NativeLayouts.tr1.ccm* v3 = a;
        return (NativeLayouts.tr1.ccm*)v3;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.tr1.cco* AssignTr1Cco(NativeLayouts.tr1.cco* a, NativeLayouts.tr1.cco* _Right)
    {
        AssignTr1Cdk((NativeLayouts.tr1.cdk*)a, (NativeLayouts.tr1.cdk*)_Right);
        NativeLayouts.tr1.cco* v3 = a;
        return (NativeLayouts.tr1.cco*)v3;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.tr1.ccq* AssignTr1Ccq(NativeLayouts.tr1.ccq* a, NativeLayouts.tr1.ccq* _Right)
    {
        AssignTr1Cdn((NativeLayouts.tr1.cdn*)a, (NativeLayouts.tr1.cdn*)_Right);
        NativeLayouts.tr1.ccq* v3 = a;
        return (NativeLayouts.tr1.ccq*)v3;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.tr1.ccs* AssignTr1Ccs(NativeLayouts.tr1.ccs* a, NativeLayouts.tr1.ccs* _Right)
    {
        AssignTr1Cdq((NativeLayouts.tr1.cdq*)a, (NativeLayouts.tr1.cdq*)_Right);
        NativeLayouts.tr1.ccs* v3 = a;
        return (NativeLayouts.tr1.ccs*)v3;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.tr1.ccu* AssignTr1Ccu(NativeLayouts.tr1.ccu* a, NativeLayouts.tr1.ccu* _Right)
    {
        AssignTr1Cdt((NativeLayouts.tr1.cdt*)a, (NativeLayouts.tr1.cdt*)_Right);
        NativeLayouts.tr1.ccu* v3 = a;
        return (NativeLayouts.tr1.ccu*)v3;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.tr1.ccw* AssignTr1Ccw(NativeLayouts.tr1.ccw* a, NativeLayouts.tr1.ccw* _Right)
    {
        AssignTr1Cdw((NativeLayouts.tr1.cdw*)a, (NativeLayouts.tr1.cdw*)_Right);
        NativeLayouts.tr1.ccw* v3 = a;
        return (NativeLayouts.tr1.ccw*)v3;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cmd* AssignCmd(NativeLayouts.cmd* a, NativeLayouts.cmd* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.cme* AssignCme(NativeLayouts.cme* a, NativeLayouts.cme* b)
    {
        return a;
    }

    /// <summary>
    /// Overwrites the first int with the new value and returns the same pointer for chaining.
    /// </summary>
    internal static unsafe NativeContracts.MarketType.Value* SetMarketTypeValue(NativeContracts.MarketType.Value* a, int newValue)
    {
        *(int*)a = newValue;
        return a;
    }

    /// <summary>
    /// Reads the first int of the market type value back out as a plain int.
    /// </summary>
    internal static unsafe int GetMarketTypeValue(NativeContracts.MarketType.Value* a)
    {
        return *(int*)a;
    }

    /// <summary>
    /// These further destroy wrappers follow the same pattern: reinterpret the pointer as its inner
    /// type and forward it.
    /// </summary>
    internal static unsafe void DestroyTr1Cay(NativeLayouts.tr1.cay* a)
    {
        DestroyTr1Ceh((NativeLayouts.tr1.ceh*)a);
    }

    internal static unsafe void DestroyTr1Cau(NativeLayouts.tr1.cau* a)
    {
        DestroyTr1Cef((NativeLayouts.tr1.cef*)a);
    }

    internal static unsafe void DestroyTr1Car(NativeLayouts.tr1.car* a)
    {
        DestroyTr1Cei((NativeLayouts.tr1.cei*)a);
    }

    internal static unsafe void DestroyTr1Cao(NativeLayouts.tr1.cao* a)
    {
        DestroyTr1Ceg((NativeLayouts.tr1.ceg*)a);
    }

    internal static unsafe void DestroyTr1Caj(NativeLayouts.tr1.caj* a)
    {
        DestroyTr1Ced((NativeLayouts.tr1.ced*)a);
    }

    internal static unsafe void DestroyTr1Zs(NativeLayouts.tr1.zs* a)
    {
        DestroyTr1Cee((NativeLayouts.tr1.cee*)a);
    }

    internal static unsafe void DestroyTr1Cae(NativeLayouts.tr1.cae* a)
    {
        DestroyTr1Cec((NativeLayouts.tr1.cec*)a);
    }

    internal static unsafe void DestroyTr1Cab(NativeLayouts.tr1.cab* a)
    {
        DestroyTr1Ceb((NativeLayouts.tr1.ceb*)a);
    }

    internal static unsafe void DestroyTr1Bzx(NativeLayouts.tr1.bzx* a)
    {
        DestroyTr1Cea((NativeLayouts.tr1.cea*)a);
    }

    /// <summary>
    /// Same _mktime64 call as the other ConvertTmToEpoch helpers, with no additional range check in
    /// this method.
    /// </summary>
    internal static unsafe long ConvertTmToEpochChecked(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Roots the collection with a normal GCHandle and stores GCHandle.ToIntPtr in the slot. The
    /// slot must later be released with FreeCustomerDefaultsHandle, or the collection stays
    /// reachable.
    /// </summary>
    internal static unsafe cna* AllocCustomerDefaultsHandle(cna* a, ReadOnlyCollection<CustomerDefaults.CustomerDefaultEntry> t)
    {
        // A normal handle keeps the collection from being collected; the collection is not pinned,
        // and only the handle value is stored.
        GCHandle handle = GCHandle.Alloc(t);
        var ptr = GCHandle.ToIntPtr(handle);
        *(void**)a = ptr.ToPointer();
        return (cna*)a;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the slot, frees it, and nulls the slot. After this the slot must
    /// not be read or freed again.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeCustomerDefaultsHandle(cna* a)
    {
        var ptr = new IntPtr(*(void**)a);
        var handle = (GCHandle)ptr;
        handle.Free();
        *(void**)a = null;
    }

    /// <summary>
    /// Casts the handle's target back to the collection. A null target yields null, and a target of
    /// another type throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ReadOnlyCollection<CustomerDefaults.CustomerDefaultEntry> GetCustomerDefaults(cna* a)
    {
        var ptr = new IntPtr(*(void**)a);
        var handle = (GCHandle)ptr;
        var t = (ReadOnlyCollection<CustomerDefaults.CustomerDefaultEntry>)handle.Target;
        return t;
    }

    /// <summary>
    /// Allocates a normal handle with a null target. SetHandleTarget can later place an entry in it
    /// without allocating a new handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe cnb* AllocEmptyHandle(cnb* a)
    {
        // Target can be set later only because this is a normal handle; the same handle value
        // stays in the slot throughout.
        GCHandle handle = GCHandle.Alloc(null);
        var ptr = GCHandle.ToIntPtr(handle);
        *(void**)a = ptr.ToPointer();
        return (cnb*)a;
    }

    /// <summary>
    /// Frees the handle and nulls the slot, as FreeCustomerDefaultsHandle does for collection
    /// handles.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeEmptyHandle(cnb* a)
    {
        var ptr = new IntPtr(*(void**)a);
        var handle = (GCHandle)ptr;
        handle.Free();
        *(void**)a = null;
    }

    /// <summary>
    /// Replaces the handle's target in place and returns the same slot. The handle value stored in
    /// the slot does not change.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe cnb* SetHandleTarget(cnb* a, CustomerDefaults.CustomerDefaultEntry t)
    {
        var ptr = new IntPtr(*(void**)a);
        var handle = (GCHandle)ptr;
        handle.Target = t;
        return (cnb*)a;
    }

    /// <summary>
    /// Returns null while no target has been set after AllocEmptyHandle.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe CustomerDefaults.CustomerDefaultEntry GetHandleTarget(cnb* a)
    {
        var ptr = new IntPtr(*(void**)a);
        var handle = (GCHandle)ptr;
        // The cast throws InvalidCastException if some other type was stored as the target.
        var t = (CustomerDefaults.CustomerDefaultEntry)handle.Target;
        return t;
    }

    /// <summary>
    /// Reads the first pointer field as the stored criteria key pointer, without dereferencing it.
    /// </summary>
    internal static unsafe ICriteriaKey* GetCriteriaKeyPointer(boost.cmz* a)
    {
        return (ICriteriaKey*)(*(ICriteriaKey**)a);
    }

    /// <summary>
    /// Swaps the two stored pointers through a temporary. Only the pointers move; neither key
    /// object is touched.
    /// </summary>
    internal static unsafe void SwapCriteriaKeys(ICriteriaKey** _Left, ICriteriaKey** _Right)
    {
        ICriteriaKey* v1 = *(ICriteriaKey**)_Left;
        *(ICriteriaKey**)_Left = *(ICriteriaKey**)_Right;
        *(ICriteriaKey**)_Right = v1;
    }

    /// <summary>
    /// Identity helper: returns the argument unchanged.
    /// </summary>
    internal static unsafe ICriteriaKey** GetCriteriaKeyArg(ICriteriaKey** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Both InitSpAny helpers return the destination untouched and ignore their second argument.
    /// </summary>
    internal static unsafe boost.detail.sp_any_pointer* InitSpAnyFromCmz(boost.detail.sp_any_pointer* a, boost.cmz* b)
    {
        return a;
    }

    internal static unsafe boost.detail.sp_any_pointer* InitSpAnyFromDefaultKey(boost.detail.sp_any_pointer* a, CDefaultKey* b)
    {
        return a;
    }

    /// <summary>
    /// Always returns null; neither argument is read.
    /// </summary>
    internal static unsafe void* GetNullTypeInfoPointer(boost.detail.cnc* a, type_info* b)
    {
        return null;
    }

    /// <summary>
    /// Overwrites the first int with the new exchange id value and returns the pointer for
    /// chaining.
    /// </summary>
    internal static unsafe NativeContracts.ExchangeIds.Value* SetExchangeIdsValue(NativeContracts.ExchangeIds.Value* a, int newValue)
    {
        *(int*)a = newValue;
        return a;
    }

    /// <summary>
    /// memchr scans at most _Count bytes for the byte value of *_Ch. It returns a pointer to the
    /// first match, or null if there is none, and a count of 0 always yields null.
    /// </summary>
    internal static unsafe sbyte* FindCharInBuffer(sbyte* _First, ulong _Count, sbyte* _Ch)
    {
        return (sbyte*)memchr(_First, *_Ch, _Count);
    }

    /// <summary>
    /// Another wrapper around the same _mktime64 call, with no extra checking in this method.
    /// </summary>
    internal static unsafe long ConvertTmToEpochSafe(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// Bitwise AND of the two codes as ints; for example, 6 and 3 give 2, so only bits present in
    /// both survive.
    /// </summary>
    internal static unsafe xt_interop.XTInfo.CommunicationErrorCodes BitwiseAndCommError(xt_interop.XTInfo.CommunicationErrorCodes* lhs, xt_interop.XTInfo.CommunicationErrorCodes* rhs)
    {
        return (xt_interop.XTInfo.CommunicationErrorCodes)(*(int*)lhs & *(int*)rhs);
    }

    /// <summary>
    /// Stores the flag as 1 or 0 in the first byte of the init info.
    /// </summary>
    internal static unsafe void SetDownloadAllFlag(strategyengine_ns.StrategyEngineFacadeInitInfo* a, [MarshalAs(UnmanagedType.U1)] bool bDownloadAll)
    {
        *(byte*)a = bDownloadAll ? (byte)1 : (byte)0;
    }

    /// <summary>
    /// Overwrites the options with the OR of both flags; for example, 1 and 4 store 5. Any previous
    /// value is discarded, not merged.
    /// </summary>
    internal static unsafe NativeContracts.FeedOptions* CombineFeedOptions(NativeContracts.FeedOptions* a, NativeContracts.FeedOptions.FeedOptionsEnum lhs, NativeContracts.FeedOptions.FeedOptionsEnum rhs)
    {
        *(int*)a = (int)lhs | (int)rhs;
        return a;
    }

    /// <summary>
    /// Replaces the whole options value with e; no earlier bits are kept.
    /// </summary>
    internal static unsafe NativeContracts.FeedOptions* SetFeedOptions(NativeContracts.FeedOptions* a, NativeContracts.FeedOptions.FeedOptionsEnum e)
    {
        *(int*)a = (int)e;
        return a;
    }

    internal static unsafe NativeContracts.FeedOptions.FeedOptionsEnum GetFeedOptions(NativeContracts.FeedOptions* a)
    {
        return (NativeContracts.FeedOptions.FeedOptionsEnum)(*(int*)a);
    }

    /// <summary>
    /// Empty body: neither the type nor the two ints are used.
    /// </summary>
    internal static unsafe void HandleAmlIntPair(NativeLayouts.AmlType* a, int* b, int* c)
    {
    }

    /// <summary>
    /// Like the other SpecialName Assign helpers, these three wrapper operators return a without
    /// copying anything from b.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeLayouts.NativeWrapperA* AssignCpm(NativeLayouts.NativeWrapperA* a, NativeLayouts.NativeWrapperA* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.NativeWrapperB* AssignCpp(NativeLayouts.NativeWrapperB* a, NativeLayouts.NativeWrapperB* b)
    {
        return a;
    }

    [SpecialName]
    internal static unsafe NativeLayouts.NativeWrapperC* AssignCpt(NativeLayouts.NativeWrapperC* a, NativeLayouts.NativeWrapperC* b)
    {
        return a;
    }

    /// <summary>
    /// Deletes the node with delete. The owning list pointer and the size argument are ignored.
    /// </summary>
    internal static unsafe void FreeListNode(NativeLayouts.cqm* a, NativeLayouts.cqn._Node* _Ptr, ulong _Unused)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Stores the node pointer in the iterator's first field. The list pointer is not recorded, so
    /// only the node identifies the position.
    /// </summary>
    internal static unsafe NativeLayouts.BaseStorage* InitListIterator(NativeLayouts.BaseStorage* a, NativeLayouts.cqn._Node* _Pnode, NativeLayouts.NodeList* _Plist)
    {
        *(void**)a = _Pnode;
        NativeLayouts.BaseStorage* v3 = a;
        return v3;
    }

    /// <summary>
    /// Iterators compare equal when their stored node pointers match, regardless of which list they
    /// came from.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorEqual(NativeLayouts.BaseStorage* a, NativeLayouts.BaseStorage* _Right)
    {
        return (byte)(*(NativeLayouts.cqn._Node**)a == *(NativeLayouts.cqn._Node**)_Right ? 1 : 0) != 0;
    }

    /// <summary>
    /// Exact inverse of IsIteratorEqual, using the same node-pointer comparison.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsIteratorNotEqual(NativeLayouts.BaseStorage* a, NativeLayouts.BaseStorage* _Right)
    {
        int v1;
        if (*(NativeLayouts.cqn._Node**)a != *(NativeLayouts.cqn._Node**)_Right)
        {
            v1 = 1;
        }
        else
        {
            v1 = 0;
        }

        return (byte)v1 != 0;
    }

    /// <summary>
    /// Reinterprets the node address as a pointer to a node pointer, without reading memory.
    /// </summary>
    internal static unsafe NativeLayouts.cqn._Node** CastToNodePointerPointer(NativeLayouts.cqn._Node* _Pnode)
    {
        return (NativeLayouts.cqn._Node**)_Pnode;
    }
}
