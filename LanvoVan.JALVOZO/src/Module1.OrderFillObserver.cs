/*
 * Bridges native structures and managed objects. Small helpers read or write raw fields through
 * pointer casts: 8-byte handles, 4-byte enum values and a 64-bit word. Groups of GCHandle helpers
 * keep managed finder and tracker objects behind native handle slots, and each group is used in
 * order: allocate into a slot, look up the target as often as needed, then free once. A large set
 * of callbacks take an IOrderFillObserver pointer. Those taking a Defunct pointer return it
 * unchanged; those taking event-argument pointers return nothing. Only OnUserHistoryRequested acts
 * on an argument, destroying the UserID it receives.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using boost;
using g;
using NativeLayouts;
using NativeContracts;
using ofh_ns;
using norreza;
using xt_singleton_helpers_ns;
using System.Diagnostics;
using System.Net;
using System.Security;
using static ofh_ns.IOrderFillObserver;

internal unsafe partial class Module1
{
	/// <summary>
	/// Reads the first 8 bytes at globalHandle as a long, and any nonzero bit pattern counts as
	/// present. U1 marshalling makes the returned bool a single byte on the native side.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasGlobalHandle()
	{
		return *(long*)globalHandle != 0L;
	}

	/// <summary>
	/// Initializes the storage in place by treating it as a NativeRecord8_21, then returns the same
	/// pointer so the call can be chained where a BaseStorage* is expected.
	/// </summary>
	internal static BaseStorage* InitializeViaBase(BaseStorage* storage)
	{
		InitializeRecord((NativeRecord8_21*)storage);
		return storage;
	}

	/// <summary>
	/// Stores the node pointer in the record's first 8 bytes, where GetNodePointer reads it back.
	/// _Plist is accepted but not stored, so the record keeps no link to a list.
	/// </summary>
	internal static NativeRecord8_21* SetNodePointer(NativeRecord8_21* record, NodeListStorage._Node* _Pnode, NodeList* _Plist)
	{
		*(NodeListStorage._Node**)record = _Pnode;
		return record;
	}

	/// <summary>
	/// Returns whatever the last SetNodePointer wrote into the record's first 8 bytes.
	/// </summary>
	internal static NodeListStorage._Node* GetNodePointer(NativeRecord8_21* record)
	{
		return *(NodeListStorage._Node**)record;
	}

	/// <summary>
	/// Copies one int from _Src into _Pdest; for example *_Src = 7 leaves *_Pdest = 7. A null
	/// destination skips the write and the method still returns normally.
	/// </summary>
	internal static void CopyConstructInt(AxkAllocator* _Alval, int* _Pdest, int* _Src)
	{
		int* target = _Pdest;
		bool constructed = false;
		try
		{
			if (_Pdest != null)
			{
				*_Pdest = *_Src;
			}
			// constructed becomes true only after the write completes, so the finally block
			// reaches delete only when reading _Src or writing _Pdest throws.
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				// target and _Pdest hold the same pointer here, and both are passed to delete on a
				// failed copy.
				delete(target, _Pdest);
			}
		}
	}

	internal static EngineType* IdentityEngineType(EngineType* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Takes no action on the slot or the pointer.
	/// </summary>
	internal static void ReleaseEngineSlot(EngineSlot* _Alval, EngineType* _Pdest)
	{
	}

	/// <summary>
	/// Sets the handle's first 8 bytes to zero and returns the same pointer. The Box, Ref and Alt
	/// variants below do the same for their own handle types.
	/// </summary>
	internal static OpaqueHandleE* ResetSlotHandle(OpaqueHandleE* handle)
	{
		*(long*)handle = 0L;
		return handle;
	}

	internal static OpaqueHandleD* ResetSlotHandleBox(OpaqueHandleD* handle)
	{
		*(long*)handle = 0L;
		return handle;
	}

	/// <summary>
	/// Same guarded copy as CopyConstructInt: a null _Ptr skips the write, and only an exception
	/// during the copy reaches the delete in finally.
	/// </summary>
	internal static void ConstructIntFromValue(AxkAllocator* allocator, int* _Ptr, int* _Val)
	{
		int* target = _Ptr;
		bool constructed = false;
		try
		{
			if (_Ptr != null)
			{
				*_Ptr = *_Val;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete(target, _Ptr);
			}
		}
	}

	internal static OpaqueHandleB* ResetSlotHandleRef(OpaqueHandleB* handle)
	{
		*(long*)handle = 0L;
		return handle;
	}

	internal static OpaqueHandleA* ResetSlotHandleAlt(OpaqueHandleA* handle)
	{
		*(long*)handle = 0L;
		return handle;
	}

	/// <summary>
	/// Neither this nor FreeEngineType touches its arguments.
	/// </summary>
	internal static void DestroyEngineAt(EngineSlot* slot, EngineType* _Ptr)
	{
	}

	internal static void FreeEngineType(EngineType* _Ptr)
	{
	}

	internal static int* PassThroughInt(int* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Ignores the argument and returns null.
	/// </summary>
	internal static int* NullIntPointer(int* value)
	{
		return null;
	}

	/// <summary>
	/// Writes the enum's underlying int into the first 4 bytes of mode, replacing the previous
	/// value, and returns mode for chaining.
	/// </summary>
	internal static OrderFeedMode* SetOrderFeedMode(OrderFeedMode* mode, OrderFeedMode.OrderFeedModeEnum value)
	{
		*(int*)mode = (int)value;
		return mode;
	}

	internal static AxkAllocator* IdentityAllocator(AxkAllocator* allocator)
	{
		return allocator;
	}

	/// <summary>
	/// strncpy_s treats the destination as 32 bytes and always leaves it null-terminated. If _Count
	/// characters plus the terminator do not fit, it reports a nonzero error code instead of
	/// writing past the buffer. A zero return means the copy succeeded.
	/// </summary>
	internal static int CopyStringToBuffer(FixedStringBuffer* _Dest, sbyte* _Source, ulong _Count)
	{
		return strncpy_s((sbyte*)_Dest, 32uL, _Source, _Count);
	}

	/// <summary>
	/// Stores the account enum as an int in the first 4 bytes; GetAccountType2 reads the same 4
	/// bytes back and casts them to the enum.
	/// </summary>
	internal static Account* SetAccountType(Account* account, Account.AccountEnum value)
	{
		*(int*)account = (int)value;
		return account;
	}

	internal static Account.AccountEnum GetAccountType2(Account* account)
	{
		return (Account.AccountEnum)(*(int*)account);
	}

	/// <summary>
	/// GetContractFinder and GetContractFinderHandle both forward to GetContractFinderInstance and
	/// do no other work.
	/// </summary>
	internal static ContractFinder* GetContractFinder()
	{
		return GetContractFinderInstance();
	}

	/// <summary>
	/// Neither notification reads the observer or the product info.
	/// </summary>
	internal static void NotifyContractFound(LanvoVan.JALVOZO.FindContract_NativeObserver* observer, ProductInfo* productInfo)
	{
	}

	internal static void NotifyContractLost(LanvoVan.JALVOZO.FindContract_NativeObserver* observer, ProductInfo* productInfo)
	{
	}

	/// <summary>
	/// GCHandle.Alloc creates a normal handle that keeps finder from being collected until
	/// FreeFindContractHandle runs. The slot stores the handle's IntPtr, not the object's address,
	/// so the GC moving finder does not invalidate it.
	/// </summary>
	internal static FindContractHandle* AllocateFindContractHandle(FindContractHandle* handle, LanvoVan.JALVOZO.FindContract finder)
	{
		IntPtr ptr = GCHandle.ToIntPtr(GCHandle.Alloc(finder));
		*(void**)handle = (void*)ptr;
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void FreeFindContractHandle(FindContractHandle* handle)
	{
		// Call once per allocation. The slot is nulled afterwards, so a second free or a later
		// lookup on the same slot fails in GCHandle.FromIntPtr with InvalidOperationException
		// rather than reusing a released handle.
		GCHandle gchandle = GCHandle.FromIntPtr((IntPtr)(*(void**)handle));
		gchandle.Free();
		*(void**)handle = null;
	}

	[SecuritySafeCritical]
	internal static LanvoVan.JALVOZO.FindContract GetFindContractTarget(FindContractHandle* handle)
	{
		// Turns the stored IntPtr back into a handle and casts its target; the object returned is
		// the one given to AllocateFindContractHandle.
		GCHandle gchandle = GCHandle.FromIntPtr((IntPtr)(*(void**)handle));
		return (LanvoVan.JALVOZO.FindContract)gchandle.Target;
	}

	internal static long ConvertTmToTime(TmStruct* _Tm)
	{
		// _mktime64 reads *_Tm as local time and returns seconds since the Unix epoch as a 64-bit
		// value, or -1 if it cannot convert. It may also normalize out-of-range fields in *_Tm.
		return _mktime64(_Tm);
	}

	internal static ContractFinder* GetContractFinderHandle()
	{
		return GetContractFinderInstance();
	}

	/// <summary>
	/// Both product notifications leave the observer, the info and userData untouched.
	/// </summary>
	internal static void NotifyProductFound(LanvoVan.JALVOZO.FindProduct_NativeObserver* observer, ContractInfo* contractInfo, StdString* userData)
	{
	}

	internal static void NotifyProductInfoFound(LanvoVan.JALVOZO.FindProduct_NativeObserver* observer, ProductInfo* productInfo, StdString* userData)
	{
	}

	/// <summary>
	/// Same lifecycle as the FindContract helpers: allocate into the slot, read the target with
	/// GetFindProductTarget, free once.
	/// </summary>
	internal static FindProductHandle* AllocateFindProductHandle(FindProductHandle* handle, LanvoVan.JALVOZO.FindProduct finder)
	{
		IntPtr ptr = GCHandle.ToIntPtr(GCHandle.Alloc(finder));
		*(void**)handle = (void*)ptr;
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeFindProductHandle(FindProductHandle* handle)
	{
		// Nulls the slot after freeing, so a repeated free fails in FromIntPtr instead of
		// releasing a handle twice.
		GCHandle gchandle = GCHandle.FromIntPtr((IntPtr)(*(void**)handle));
		gchandle.Free();
		*(void**)handle = null;
	}

	[SecuritySafeCritical]
	internal static LanvoVan.JALVOZO.FindProduct GetFindProductTarget(FindProductHandle* handle)
	{
		GCHandle gchandle = GCHandle.FromIntPtr((IntPtr)(*(void**)handle));
		return (LanvoVan.JALVOZO.FindProduct)gchandle.Target;
	}

	internal static IPAddress ConvertToIPAddress(in_addr* ip4)
	{
		// Reads the 4 address bytes as an int and rebuilds them with BitConverter, which uses
		// machine byte order. On a little-endian machine, memory bytes 10,0,0,1 read as 0x0100000A
		// and come back out as 10,0,0,1, giving 10.0.0.1.
		return new IPAddress(BitConverter.GetBytes((uint)(*(int*)ip4)));
	}

	/// <summary>
	/// Ignores the message and the user data.
	/// </summary>
	internal static void OnGatewayStatusMessage(LanvoVan.JALVOZO.GatewayStatusTracker_ChObserver* observer, Message* message, void* pUserData)
	{
	}

	internal static GatewayStatusHandle* AllocateGatewayStatusHandle(GatewayStatusHandle* handle, LanvoVan.JALVOZO.GatewayStatusTracker tracker)
	{
		// Keeps tracker alive through a normal GCHandle until FreeGatewayStatusHandle; the slot
		// holds only the handle's IntPtr.
		IntPtr ptr = GCHandle.ToIntPtr(GCHandle.Alloc(tracker));
		*(void**)handle = (void*)ptr;
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void FreeGatewayStatusHandle(GatewayStatusHandle* handle)
	{
		// After Free the slot is null, and any further lookup through GetGatewayStatusTracker
		// fails in FromIntPtr.
		GCHandle gchandle = GCHandle.FromIntPtr((IntPtr)(*(void**)handle));
		gchandle.Free();
		*(void**)handle = null;
	}

	[SecuritySafeCritical]
	internal static LanvoVan.JALVOZO.GatewayStatusTracker GetGatewayStatusTracker(GatewayStatusHandle* handle)
	{
		GCHandle gchandle = GCHandle.FromIntPtr((IntPtr)(*(void**)handle));
		return (LanvoVan.JALVOZO.GatewayStatusTracker)gchandle.Target;
	}

	/// <summary>
	/// Returns 64 for any argument without reading bits.
	/// </summary>
	internal static ulong GetWordBitCount(WordBits* bits)
	{
		return 64uL;
	}

	internal static WordBits* ParseStringFromPosition(WordBits* bits, StdString* _Str, ulong _Pos)
	{
		// All parsing happens in AssignBitsFromString with fixed trailing arguments, so _Pos is
		// not checked against the string length here; bits is returned for chaining.
		AssignBitsFromString(bits, _Str, _Pos, 18446744073709551615uL, 48, 49);
		return bits;
	}

	/// <summary>
	/// Writes all 64 bits of _Wordval; for example ulong.MaxValue is stored as the long -1, which
	/// has the same bit pattern.
	/// </summary>
	internal static void SetWordValue(WordBits* bits, ulong _Wordval)
	{
		*(long*)bits = (long)_Wordval;
	}

	/// <summary>
	/// Neither this nor ReleaseWordBuffer changes the stored word.
	/// </summary>
	internal static void ResetWordBuffer(WordBits* bits)
	{
	}

	internal static void ReleaseWordBuffer(WordBits* bits)
	{
	}

	/// <summary>
	/// Returns defunct as given without reading the observer or the event arguments. Every callback
	/// below that takes and returns a Defunct pointer does the same, apart from the UserID cleanup
	/// in OnUserHistoryRequested.
	/// </summary>
	internal static Defunct* OnRegisterUserFailed(IOrderFillObserver* observer, Defunct* defunct, RegisterUserFailedEventArgs* eventArgs)
	{
		return defunct;
	}

	internal static Defunct* OnRegisterUserTimeout(IOrderFillObserver* observer, Defunct* defunct, RegisterUserTimeoutEventArgs* eventArgs)
	{
		return defunct;
	}

	internal static Defunct* OnConnectionRequestAck(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, int requestId)
	{
		return defunct;
	}

	/// <summary>
	/// The CallbackSource argument is accepted but does not affect the result.
	/// </summary>
	internal static Defunct* OnSourcedConnectionRequest(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, IConnectionInfo* connectionInfo, int requestId)
	{
		return defunct;
	}

	internal static Defunct* OnMessageReceived(IOrderFillObserver* observer, Defunct* defunct, MessageBuffer* message, int requestID)
	{
		return defunct;
	}

	/// <summary>
	/// The bulk fill list is not walked; defunct comes straight back.
	/// </summary>
	internal static Defunct* OnBulkFillReceived(IOrderFillObserver* observer, Defunct* defunct, BulkFillList* bulkFill)
	{
		return defunct;
	}

	internal static Defunct* OnFillReceivedWithRequest(IOrderFillObserver* observer, Defunct* defunct, FillRecord* spFill, int nRequestID)
	{
		return defunct;
	}

	internal static Defunct* OnFillReceived(IOrderFillObserver* observer, Defunct* defunct, FillRecord* spFill)
	{
		return defunct;
	}

	internal static Defunct* OnFillUpdated(IOrderFillObserver* observer, Defunct* defunct, FillRecord* spUpdateFill)
	{
		return defunct;
	}

	internal static Defunct* OnFillSuperseded(IOrderFillObserver* observer, Defunct* defunct, FillRecord* spOldFill)
	{
		return defunct;
	}

	internal static Defunct* OnNewFillReceived(IOrderFillObserver* observer, Defunct* defunct, FillRecord* spNewFill)
	{
		return defunct;
	}

	/// <summary>
	/// The request id and the order record are both left unread.
	/// </summary>
	internal static Defunct* OnOrderReceived(IOrderFillObserver* observer, Defunct* defunct, OrderRecord* spOrder, int iRequestId)
	{
		return defunct;
	}

	internal static Defunct* OnFillConfirmed(IOrderFillObserver* observer, Defunct* defunct, FillRecord* spFill)
	{
		return defunct;
	}

	internal static Defunct* OnTradeReceived(IOrderFillObserver* observer, Defunct* defunct, Trade* trade)
	{
		return defunct;
	}

	internal static Defunct* OnTradeSettled(IOrderFillObserver* observer, Defunct* defunct, Trade* spTrade)
	{
		return defunct;
	}

	internal static Defunct* OnTradeFillEvent(IOrderFillObserver* observer, Defunct* defunct, Trade* trade, FillEventType fillEvent)
	{
		return defunct;
	}

	internal static Defunct* OnTradeAdded(IOrderFillObserver* observer, Defunct* defunct, Trade* trade)
	{
		return defunct;
	}

	internal static Defunct* OnTradeUpdated(IOrderFillObserver* observer, Defunct* defunct, Trade* trade)
	{
		return defunct;
	}

	internal static Defunct* OnTradeRemoved(IOrderFillObserver* observer, Defunct* defunct, Trade* trade)
	{
		return defunct;
	}

	internal static Defunct* OnTradeCancelled(IOrderFillObserver* observer, Defunct* defunct, Trade* trade)
	{
		return defunct;
	}

	internal static Defunct* OnConnectionRequestResult(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, int requestId)
	{
		return defunct;
	}

	internal static Defunct* OnOrderStatus(IOrderFillObserver* observer, Defunct* defunct, int iRequestId, OrderRecord* pOrder)
	{
		return defunct;
	}

	/// <summary>
	/// The two OnOrderAcknowledged overloads differ only in parameters, one adding a round-trip id,
	/// and both return defunct unchanged.
	/// </summary>
	internal static Defunct* OnOrderAcknowledged(IOrderFillObserver* observer, Defunct* defunct, int iRequestId, OrderRecord* pOrder)
	{
		return defunct;
	}

	internal static Defunct* OnOrderAcknowledged(IOrderFillObserver* observer, Defunct* defunct, OrderRecord* pOrder, TT_UUID* roundTripId, int requestId)
	{
		return defunct;
	}

	/// <summary>
	/// Neither the message text nor the stale order list is read.
	/// </summary>
	internal static Defunct* OnOrdersMessageReceived(IOrderFillObserver* observer, Defunct* defunct, MessageBuffer* lpcszMessage, int RequestID, StaleOrderList* pOrders)
	{
		return defunct;
	}

	internal static Defunct* OnSetUserNames(IOrderFillObserver* observer, Defunct* defunct, int iGatewayId, WrPointer* pSetUserNames)
	{
		return defunct;
	}

	internal static Defunct* OnSetUserNamesResponse(IOrderFillObserver* observer, Defunct* defunct, int iGatewayId, WrPointer* pSetUserNames)
	{
		return defunct;
	}

	internal static Defunct* OnExchangeExtraMessage(IOrderFillObserver* observer, Defunct* defunct, int iExchangeId, int iRequestId, MessageBuffer* pExtra)
	{
		return defunct;
	}

	internal static Defunct* OnExchangeExtraResponse(IOrderFillObserver* observer, Defunct* defunct, int iExchangeId, int iRequestId, MessageBuffer* pExtra)
	{
		return defunct;
	}

	internal static Defunct* OnProductReceived(IOrderFillObserver* observer, Defunct* defunct, ProductPointer* cpProduct)
	{
		return defunct;
	}

	internal static Defunct* OnMassQuoteReceived(IOrderFillObserver* observer, Defunct* defunct, MassQuotePointer* cpMassQuote)
	{
		return defunct;
	}

	internal static Defunct* OnMassQuoteMessage(IOrderFillObserver* observer, Defunct* defunct, MassQuotePointer* cpMassQuote, MessageBuffer* lpcszMsgText, int iRequestID)
	{
		return defunct;
	}

	internal static Defunct* OnQuoteMessage(IOrderFillObserver* observer, Defunct* defunct, QuotePointer* cpQuote, MessageBuffer* lpcszMsgText, int iRequestID)
	{
		return defunct;
	}

	internal static Defunct* OnSourcedRequestComplete(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, int iRequestId, int exchangeId)
	{
		return defunct;
	}

	/// <summary>
	/// Unlike the other callbacks, this one destroys the UserID it receives before returning, so
	/// the caller must not use user afterwards.
	/// </summary>
	internal static Defunct* OnUserHistoryRequested(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, int iExchangeId, int iDays, UserID* user)
	{
		DestroyUserId(user);
		return defunct;
	}

	internal static Defunct* OnServerAddressReceived(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, int iExchangeId, int iRequestId, in_addr IPAddress)
	{
		return defunct;
	}

	internal static Defunct* OnServerKeyAddressReceived(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, int iExchangeId, int iRequestId, ServerKey* serverKey, in_addr IPAddress)
	{
		return defunct;
	}

	/// <summary>
	/// bServerUp is marshalled as one byte; like the other arguments it does not change the
	/// returned pointer.
	/// </summary>
	internal static Defunct* OnServerStatusChanged(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, int iExchangeId, [MarshalAs(UnmanagedType.U1)] bool bServerUp, in_addr saServerIPaddr)
	{
		return defunct;
	}

	internal static Defunct* OnSessionStatus(IOrderFillObserver* observer, Defunct* defunct, int exchangeId, int sessionId)
	{
		return defunct;
	}

	/// <summary>
	/// This overload takes connection info in place of an exchange id and behaves the same as the
	/// one above.
	/// </summary>
	internal static Defunct* OnSessionStatus(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, int sessionId)
	{
		return defunct;
	}

	internal static Defunct* OnExchangeRequestResult(IOrderFillObserver* observer, Defunct* defunct, int iExchangeID, int iRequestID)
	{
		return defunct;
	}

	internal static Defunct* OnExchangeRequestResult(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, int iRequestID)
	{
		return defunct;
	}

	/// <summary>
	/// iNumExpectedOrders is not stored or checked.
	/// </summary>
	internal static Defunct* OnExpectedOrderCount(IOrderFillObserver* observer, Defunct* defunct, int iExchangeID, int iRequestID, int iNumExpectedOrders)
	{
		return defunct;
	}

	internal static Defunct* OnExpectedOrderCount(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, int iRequestID)
	{
		return defunct;
	}

	internal static Defunct* OnWorkupMessage(IOrderFillObserver* observer, Defunct* defunct, CumHandle* workupMessage)
	{
		return defunct;
	}

	internal static Defunct* OnWorkupMessage(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, CumHandle* workupMessage)
	{
		return defunct;
	}

	/// <summary>
	/// The three OnSnapshotReceived overloads, keyed by exchange id, by nothing extra, or by
	/// connection info, all return defunct unchanged.
	/// </summary>
	internal static Defunct* OnSnapshotReceived(IOrderFillObserver* observer, Defunct* defunct, CunHandle* spSnapshot, int iExchangeID)
	{
		return defunct;
	}

	internal static Defunct* OnSnapshotReceived(IOrderFillObserver* observer, Defunct* defunct, CunHandle* spSnapshot)
	{
		return defunct;
	}

	internal static Defunct* OnSnapshotReceived(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, CunHandle* spSnapshot)
	{
		return defunct;
	}

	internal static Defunct* OnExchangeDisconnected(IOrderFillObserver* observer, Defunct* defunct, int nExchangeID)
	{
		return defunct;
	}

	internal static Defunct* OnFillRequestResult(IOrderFillObserver* observer, Defunct* defunct, FillRecord* spFill)
	{
		return defunct;
	}

	/// <summary>
	/// This failure callback and the three void callbacks after it return nothing and leave the
	/// event arguments unread.
	/// </summary>
	internal static void OnRequestFillsFailed(IOrderFillObserver* observer, RequestFillsFailureEventArgs* eventArgs)
	{
	}

	internal static void OnRequestSodFailed(IOrderFillObserver* observer, RequestSODFailureEventArgs* eventArgs)
	{
	}

	internal static void OnRequestSessionIdFailed(IOrderFillObserver* observer, RequestSessionIdFailureEventArgs* eventArgs)
	{
	}

	internal static void OnOpenExchangeRetrying(IOrderFillObserver* observer, OpenExchangeRetryingEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// This overload returns defunct, while the one after it takes event arguments and returns
	/// nothing.
	/// </summary>
	internal static Defunct* OnMessageTextReceived(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, MessageTextPointer* pMessageText)
	{
		return defunct;
	}

	internal static void OnMessageTextReceived(IOrderFillObserver* observer, MessageTextEventArgs* eventArgs)
	{
	}

	internal static void OnRfqReplyReceived(IOrderFillObserver* observer, RFQCReplyEventArgs* eventArgs)
	{
	}

	internal static Defunct* OnRfqReplyReceived(IOrderFillObserver* observer, Defunct* defunct, int iExchangeId, int iRequestId, RfqReplyPointer* rfqcresvoid)
	{
		return defunct;
	}

	/// <summary>
	/// The RFQ, status code and message pointers are all passed in but not read.
	/// </summary>
	internal static Defunct* OnRfqReplyReceived(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, int requestId, CuqHandle* pRFQ, AEnum_RFQStatusCodes* rfqStatus, StdString* message)
	{
		return defunct;
	}

	internal static void OnSeriesCreateMessage(IOrderFillObserver* observer, RequestSeriesCreateMessageEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// bCreated is marshalled as a single byte; the returned pointer is the one passed in.
	/// </summary>
	internal static Defunct* OnSeriesCreateMessage(IOrderFillObserver* observer, Defunct* defunct, MessageBuffer* lpcszMsgText, int iOriginator, [MarshalAs(UnmanagedType.U1)] bool bCreated, int iRequestId)
	{
		return defunct;
	}

	internal static Defunct* OnSeriesCreateMessage(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, MessageBuffer* lpcszMsgTet, [MarshalAs(UnmanagedType.U1)] bool bCreated, int iRequestId)
	{
		return defunct;
	}

	internal static void OnUserMgtsDownloaded(IOrderFillObserver* observer, UserMGTsDownloadedEventArgs* eventArgs)
	{
	}

	internal static void OnUserLimitUpdated(IOrderFillObserver* observer, SOLMEDEXUserLimitUpdateEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// Returns defunct without reading cpUserInfo; the event-argument version above takes no
	/// action.
	/// </summary>
	internal static Defunct* OnUserLimitUpdated(IOrderFillObserver* observer, Defunct* defunct, UserInfoPointer* cpUserInfo)
	{
		return defunct;
	}

	internal static void OnTraderLimitUpdated(IOrderFillObserver* observer, TraderLimitUpdateEventArgs* eventArgs)
	{
	}

	internal static Defunct* OnTraderLimitUpdated(IOrderFillObserver* observer, Defunct* defunct, TraderPointer* cpTTTrader)
	{
		return defunct;
	}

	internal static void OnConnectionNotTradable(IOrderFillObserver* observer, ConnectionNotTradableEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// Both connection-tradability overloads ignore the connection info and the user-names pointer.
	/// </summary>
	internal static Defunct* OnConnectionNotTradable(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, WrPointer* pSetUserNames)
	{
		return defunct;
	}

	internal static void OnConnectionTradable(IOrderFillObserver* observer, ConnectionTradableEventArgs* eventArgs)
	{
	}

	internal static Defunct* OnConnectionTradable(IOrderFillObserver* observer, Defunct* defunct, IConnectionInfo* connectionInfo, WrPointer* pSetUserNames)
	{
		return defunct;
	}

	internal static void OnExchangeListReceived(IOrderFillObserver* observer, ExchangeListEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// isAvailable does not change the result; the returned pointer is always the one passed in.
	/// </summary>
	internal static Defunct* OnExchangeListReceived(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, int exchange, [MarshalAs(UnmanagedType.U1)] bool isAvailable)
	{
		return defunct;
	}

	internal static Defunct* OnSourceConnectionChanged(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, IConnectionInfo* connectionInfo)
	{
		return defunct;
	}

	internal static Defunct* OnServerKeyAddressChanged(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, IConnectionInfo* connectionInfo, ServerKey* serverKey, in_addr IPAddress)
	{
		return defunct;
	}

	internal static void OnSupportedGatewaysDownloaded(IOrderFillObserver* observer, SupportedGWsDownloadedFromSSEEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// The exchange-id and connection-info overloads of this callback behave the same.
	/// </summary>
	internal static Defunct* OnSupportedGatewaysDownloaded(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, int sseExchangeID)
	{
		return defunct;
	}

	internal static Defunct* OnSupportedGatewaysDownloaded(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, IConnectionInfo* connectionInfo)
	{
		return defunct;
	}

	internal static void OnRegisterUserOrders(IOrderFillObserver* observer, RegisterUserOrdersEventArgs* eventArgs)
	{
	}

	internal static void OnFirstLogin(IOrderFillObserver* observer, FirstLoginEventArgs* eventArgs)
	{
	}

	internal static void OnExchangeRulesReady(IOrderFillObserver* observer, ExchangeRulesReadyEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// Both OnExchangeRulesReady overloads return defunct unchanged, whatever the source.
	/// </summary>
	internal static Defunct* OnExchangeRulesReady(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, int exchangeID)
	{
		return defunct;
	}

	internal static Defunct* OnExchangeRulesReady(IOrderFillObserver* observer, Defunct* defunct, CallbackSource source, IConnectionInfo* connectionInfo)
	{
		return defunct;
	}

	internal static void OnRolloverCleanup(IOrderFillObserver* observer, RolloverCleanupEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// The disposed fills list is not walked; the two overloads differ only in whether an exchange
	/// id is passed.
	/// </summary>
	internal static Defunct* OnDisposedFillsReceived(IOrderFillObserver* observer, Defunct* defunct, int exchangeId, int sessionId, BulkFillList* disposedFills)
	{
		return defunct;
	}

	internal static Defunct* OnDisposedFillsReceived(IOrderFillObserver* observer, Defunct* defunct, int sessionId, BulkFillList* disposedFills)
	{
		return defunct;
	}

	internal static void OnOrderAccepted(IOrderFillObserver* observer, OrderAcceptEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// The order list and the callback time are not read, and defunct is returned as given.
	/// </summary>
	internal static Defunct* OnOrderAccepted(IOrderFillObserver* observer, Defunct* defunct, MessageBuffer* lpcszMessage, int RequestID, StaleOrderList* pOrders, Time* pCallbackTime)
	{
		return defunct;
	}
}
