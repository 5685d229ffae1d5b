/*
 * Collects static helpers of Module1 in three groups: observer event entry points whose bodies are
 * empty or hand back their result pointer unchanged; thin wrappers over native memory that treat
 * iterators, list nodes and vector slots as raw 64-bit addresses; and forwarding calls into native
 * routines such as _mktime64, a delete export and short-named helpers like bafb, babk, bail and
 * bajy. No fields are declared here, so each method acts only on its arguments and on whatever the
 * native helpers it calls do with them. The list, company, connection and map iterators share one
 * layout. The first 8 bytes hold the current address, so initialising, comparing, dereferencing
 * and advancing all go through that one word. Only the two pointer-construct helpers check for
 * null; every other method uses its pointers as given.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// _mktime64 from the C runtime reads a broken-down local time and normalises out-of-range
	/// fields in place. It returns seconds since the epoch as a 64-bit value, or -1 when the time
	/// cannot be represented. The MakeTime wrappers below call it.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint = "_mktime64", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	internal static extern unsafe long _mktime64(TmStruct * p0);

	/// <summary>
	/// Binds to the runtime export named by EntryPoint and takes one untyped pointer. The node and
	/// array deallocation helpers below release memory through it, so that memory is freed by the
	/// native runtime rather than the garbage collector.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("msvcrt.dll", EntryPoint = "??3@YAXPEAX@Z", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
	internal static extern unsafe void delete(void* p0);

	/// <summary>
	/// Overloads that take an event-args pointer, like this one, have empty bodies. Neither
	/// observer nor eventArgs is read, so calling them has no effect.
	/// </summary>
	internal static unsafe void RaiseStaleInflightOrders(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.StaleInflightOrdersEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// Overloads that take a Defunct* result return that same pointer untouched and ignore every
	/// other argument, including the stale order list. A null result comes back as null.
	/// </summary>
	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseStaleInflightOrders(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, boost.StaleOrderList* staleInflightOrders)
	{
		return result;
	}

	internal static unsafe void RaiseOrderInflight(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.OrderInflightEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseOrderInflight(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, boost.StaleOrderList* inflightOrders)
	{
		return result;
	}

	internal static unsafe void RaiseLoginReject(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.LoginRejectEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseLoginReject(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, ofh_ns.IOrderFillObserver.CallbackSource source, xt_ns.IConnectionInfo* connectionInfo)
	{
		return result;
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseInvalidLicense(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, ofh_ns.IOrderFillObserver.CallbackSource source, xt_ns.IConnectionInfo* connectionInfo)
	{
		return result;
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseNoLicense(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, ofh_ns.IOrderFillObserver.CallbackSource source, xt_ns.IConnectionInfo* connectionInfo, ofh_ns.MessageBuffer* message)
	{
		return result;
	}

	/// <summary>
	/// date is passed by value and IPAddress as an in_addr struct, yet neither is read; only result
	/// is returned.
	/// </summary>
	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseServerLicenseExpire(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, ofh_ns.IOrderFillObserver.CallbackSource source, xt_ns.IConnectionInfo* connectionInfo, norreza.Date date, in_addr IPAddress)
	{
		return result;
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseLicenseExpire(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, ofh_ns.IOrderFillObserver.CallbackSource source, xt_ns.IConnectionInfo* connectionInfo, norreza.Date date)
	{
		return result;
	}

	internal static unsafe void RaiseFillConfirmationToOldServerTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillConfirmationToOldServerTimeoutEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseStartOfDayPositionsDownloadTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.StartOfDayPositionsDownloadTimeoutEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseStartOfDayPositionsDownloadTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo, int requestId)
	{
		return result;
	}

	internal static unsafe void RaiseFillsDownloadFromSequenceTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillsDownloadFromSequenceTimeoutEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseFillsDownloadFromSequenceTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo, int requestId)
	{
		return result;
	}

	internal static unsafe void RaiseFillsDownloadFromCurrentSessionTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillsDownloadFromCurrentSessionTimeoutEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseFillsDownloadFromCurrentSessionTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo, int requestId)
	{
		return result;
	}

	internal static unsafe void RaiseRfqTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.RFQTimeoutEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseRfqTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo, int requestId)
	{
		return result;
	}

	internal static unsafe void RaiseContractCreationTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.ContractCreationTimeoutEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseContractCreationTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo, int requestId)
	{
		return result;
	}

	internal static unsafe void RaiseFillModificationTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillModificationTimeoutEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseFillModificationTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo, int requestId)
	{
		return result;
	}

	internal static unsafe void RaiseOrderTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.OrderTimeoutEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// Neither roundTripId nor requestId is read; the caller gets back the result pointer it
	/// supplied.
	/// </summary>
	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseOrderTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo, TT_UUID* roundTripId, int requestId)
	{
		return result;
	}

	internal static unsafe void RaiseOrderDownloadTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.OrderDownloadTimeoutEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// This overload and the next differ only in identifying the request by exchange id or by
	/// connection. Both return result unchanged.
	/// </summary>
	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseOrderDownloadTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, int iRequestId, int nExchangeId)
	{
		return result;
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseOrderDownloadTimeout(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo, int iRequestId)
	{
		return result;
	}

	internal static unsafe void RaiseFillStatus(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillStatusEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseFillStatus(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, boost.FillStatusList* fillStatus)
	{
		return result;
	}

	internal static unsafe void RaiseRequestFillsBySok(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.RequestFillsBySOKEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseRequestFillsBySok(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, int nExchangeID, boost.FillsBySokList* spFillsBySOK)
	{
		return result;
	}

	/// <summary>
	/// Like the exchange-id overload above, this one never reads the fills list; result passes
	/// straight through.
	/// </summary>
	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseRequestFillsBySok(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo, boost.FillsBySokList* spFillsBySOK)
	{
		return result;
	}

	internal static unsafe void RaiseFillDownloadEnd(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillDownloadEndEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseFillDownloadEnd(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, int exchangeId)
	{
		return result;
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseFillDownloadEnd(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo)
	{
		return result;
	}

	internal static unsafe void RaiseFillDownloadStart(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillDownloadStartEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseFillDownloadStart(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, int exchangeId)
	{
		return result;
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseFillDownloadStart(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo)
	{
		return result;
	}

	internal static unsafe void RaiseFillCurrentSnapshot(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillCurrentSnapshotEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseFillCurrentSnapshot(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, boost.BulkFillList* bulkFill)
	{
		return result;
	}

	internal static unsafe void RaiseHistoricalFill(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.HistoricalFillEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseOrderFeedRealtimeFillAdded(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.OrderFeedRealtimeFillAddedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseGlobalManualFillAdded(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.GlobalManualFillAddedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseCaretakerFillRemoved(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.CaretakerFillRemovedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseLocalManualFillRemoved(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.LocalManualFillRemovedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseLocalManualFillAdded(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.LocalManualFillAddedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseSodFillRemoved(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.SODFillRemovedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseSodFillUpdated(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.SODFillUpdatedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseSodFillAdded(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.SODFillAddedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseExpiredFillAdded(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.ExpiredFillAddedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseFillFeedRealtimeFillAdded(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillFeedRealtimeFillAddedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseFillUpdated(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillUpdatedEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// Neither the update flag nor the new and old fill records are read; the method simply returns
	/// result.
	/// </summary>
	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseFillUpdated(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.FillUpdateFlag flag, boost.FillRecord* spNewFill, boost.FillRecord* spOldFill)
	{
		return result;
	}

	internal static unsafe void RaiseExpiredFillModification(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.ExpiredFillModificationEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseFillModification(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FillModificationEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseFirstRealtimeFillAdded(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.FirstRealtimeFillAddedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseWorkupOwner(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.WorkupOwnerEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseOpaqueDataReply(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.OpaqueDataReplyEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// A list iterator holds one node address in its first 8 bytes. Two iterators are therefore
	/// equal exactly when they point at the same node; the owning list is not compared.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ListIteratorEquals(NativeLayouts.NativeLayoutBlock8_42* self, NativeLayouts.NativeLayoutBlock8_42* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ListIteratorNotEquals(NativeLayouts.NativeLayoutBlock8_42* self, NativeLayouts.NativeLayoutBlock8_42* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// Reads the node address stored in the iterator's first word. No null or end-of-list check is
	/// made.
	/// </summary>
	internal static unsafe NativeLayouts.ctx._Node* GetListNode(NativeLayouts.cty* self)
	{
		return (NativeLayouts.ctx._Node*)*(long*)self;
	}

	/// <summary>
	/// Returns _Val as given; nothing is copied or moved.
	/// </summary>
	internal static unsafe NativeLayouts.cub* ForwardListValue(NativeLayouts.cub* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Frees the node through the native delete binding. count is not read, so each call releases
	/// the one block at _Ptr whatever count says.
	/// </summary>
	internal static unsafe void DeallocateListNode(NativeLayouts.cuf* self, NativeLayouts.ctx._Node* _Ptr, ulong count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Advancing is done by babk on the same storage reinterpreted as cty*. self is then returned
	/// so the advanced iterator can be used in the same expression.
	/// </summary>
	internal static unsafe NativeLayouts.NativeLayoutBlock8_42* IncrementListIterator(NativeLayouts.NativeLayoutBlock8_42* self)
	{
		babk((NativeLayouts.cty*)self);
		return self;
	}

	/// <summary>
	/// _Plist is not stored. The iterator keeps only the node address, which is why equality and
	/// dereference need nothing else.
	/// </summary>
	internal static unsafe NativeLayouts.cty* InitListConstIterator(NativeLayouts.cty* self, NativeLayouts.ctx._Node* _Pnode, NativeLayouts.NativeRecord32_22* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe NativeLayouts.NativeLayoutBlock8_42* InitListIterator(NativeLayouts.NativeLayoutBlock8_42* self, NativeLayouts.ctx._Node* _Pnode, NativeLayouts.NativeRecord32_22* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// Uses the same layout as the other list iterator initialisers: a single 64-bit word set to
	/// the node address.
	/// </summary>
	internal static unsafe NativeLayouts.cug* InitListUncheckedIterator(NativeLayouts.cug* self, NativeLayouts.ctx._Node* _Pnode, NativeLayouts.NativeRecord32_22* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	/// <summary>
	/// Reinterprets the node pointer as a pointer to a node pointer. The link read or written
	/// through the result is therefore the node's first 8 bytes.
	/// </summary>
	internal static unsafe NativeLayouts.ctx._Node** GetListNextRef(NativeLayouts.ctx._Node* _Pnode)
	{
		return (NativeLayouts.ctx._Node**)_Pnode;
	}

	/// <summary>
	/// Unlike the other Defunct overloads, this one has a side effect. babu is called on the data
	/// dictionary, reinterpreted as ctw*, before result is returned, so the dictionary must be
	/// valid memory for that call.
	/// </summary>
	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseOpaqueDataReply(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, xt_ns.IConnectionInfo* connectionInfo, NativeLayouts.aaa* dataDictionary)
	{
		babu((NativeLayouts.ctw*)dataDictionary);
		return result;
	}

	internal static unsafe void RaiseOrderDownloadEnd(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.OrderDownloadEndEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseOrderDownloadStart(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.OrderDownloadStartEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseDownloadOrder(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.DownloadOrderEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseDownloadOrder(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, int nExchangeID, int nRequestID, boost.OrderRecord* pOrder)
	{
		return result;
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseDownloadOrder(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, boost.OrderRecord* pOrder, int nRequestID)
	{
		return result;
	}

	internal static unsafe void RaiseOrderStatus(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.OrderStatusEventArgs* eventArgs)
	{
	}

	internal static unsafe ofh_ns.IOrderFillObserver.Defunct* RaiseOrderStatus(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.Defunct* result, boost.OrderRecord* spOrder, int iRequestId)
	{
		return result;
	}

	internal static unsafe void RaiseOrderBookSnapshotAllGateways(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.OrderBookSnapshotAllGatewaysEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseOrderBookSnapshotOneGateway(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.OrderBookSnapshotOneGatewayEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseUnmatchedFill(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.UnmatchedFillEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseTradeFillUpdate(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.TradeFillUpdateEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseTradeUnknownStatus(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.TradeUnknownStatusEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseTradeFilled(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.TradeFilledEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseTradeUpdated(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.TradeUpdatedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseTradeDeleted(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.TradeDeletedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseTradeRejected(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.TradeRejectedEventArgs* eventArgs)
	{
	}

	internal static unsafe void RaiseTradeAdded(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.TradeAddedEventArgs* eventArgs)
	{
	}

	/// <summary>
	/// Writes newValue into the first 4 bytes of self and returns self. No range check is made, so
	/// any int, for example -1, is stored as is.
	/// </summary>
	internal static unsafe xt_ns.ProductType.Value* SetProductType(xt_ns.ProductType.Value* self, int newValue)
	{
		*(int*)self = newValue;
		return self;
	}

	/// <summary>
	/// Stores the enum's underlying int in the tag's first 4 bytes, overwriting whatever was there.
	/// </summary>
	internal static unsafe xt_ns.GAL_Tag* SetGalTag(xt_ns.GAL_Tag* self, xt_ns.GAL_Tag.GAL_TagEnum e)
	{
		*(int*)self = (int)e;
		return self;
	}

	/// <summary>
	/// Combines the two values with bitwise OR. Values 0x1 and 0x4 give 0x5, and combining a value
	/// with itself leaves it unchanged.
	/// </summary>
	internal static ofh_ns.IOrderFillObserver.StatusCallbackEnum CombineStatusCallbacks(ofh_ns.IOrderFillObserver.StatusCallbackEnum lhs, ofh_ns.IOrderFillObserver.StatusCallbackEnum rhs)
	{
		return (ofh_ns.IOrderFillObserver.StatusCallbackEnum)((int)lhs | (int)rhs);
	}

	/// <summary>
	/// MakeTime1, MakeTime2 and MakeTime3 all forward the same pointer to _mktime64, so _Tm may be
	/// rewritten in place. For example, a day of 32 in January comes back normalised to 1 February.
	/// </summary>
	internal static unsafe long MakeTime1(TmStruct * _Tm)
	{
		return Module1._mktime64(_Tm);
	}

	internal static unsafe long MakeTime2(TmStruct * _Tm)
	{
		return Module1._mktime64(_Tm);
	}

	/// <summary>
	/// The NoOp listener helpers read nothing and return at once.
	/// </summary>
	internal static unsafe void UserListenerNoOp1(tt_usermanager.IUserManagerListener* listener)
	{
	}

	/// <summary>
	/// Only argument is used: it is reinterpreted as aha* and passed to bafb, while listener is
	/// ignored. UserListenerRelease2 to 9 and ReleaseSharedPointer do the same.
	/// </summary>
	internal static unsafe void UserListenerRelease1(tt_usermanager.IUserManagerListener* listener, NativeLayouts.tr1.ze* argument)
	{
		bafb((NativeLayouts.tr1.aha*)argument);
	}

	internal static unsafe void UserListenerNoOp2(tt_usermanager.IUserManagerListener* listener)
	{
	}

	internal static unsafe void UserListenerNoOp3(tt_usermanager.IUserManagerListener* listener)
	{
	}

	internal static unsafe void UserListenerRelease2(tt_usermanager.IUserManagerListener* listener, NativeLayouts.tr1.ze* argument)
	{
		bafb((NativeLayouts.tr1.aha*)argument);
	}

	internal static unsafe void UserListenerRelease3(tt_usermanager.IUserManagerListener* listener, NativeLayouts.tr1.ze* argument)
	{
		bafb((NativeLayouts.tr1.aha*)argument);
	}

	internal static unsafe void UserListenerRelease4(tt_usermanager.IUserManagerListener* listener, NativeLayouts.tr1.ze* argument)
	{
		bafb((NativeLayouts.tr1.aha*)argument);
	}

	internal static unsafe void UserListenerRelease5(tt_usermanager.IUserManagerListener* listener, NativeLayouts.tr1.ze* argument)
	{
		bafb((NativeLayouts.tr1.aha*)argument);
	}

	internal static unsafe void UserListenerRelease6(tt_usermanager.IUserManagerListener* listener, NativeLayouts.tr1.ze* argument)
	{
		bafb((NativeLayouts.tr1.aha*)argument);
	}

	internal static unsafe void UserListenerRelease7(tt_usermanager.IUserManagerListener* listener, NativeLayouts.tr1.ze* argument)
	{
		bafb((NativeLayouts.tr1.aha*)argument);
	}

	internal static unsafe void UserListenerRelease8(tt_usermanager.IUserManagerListener* listener, NativeLayouts.tr1.ze* argument)
	{
		bafb((NativeLayouts.tr1.aha*)argument);
	}

	internal static unsafe void UserListenerRelease9(tt_usermanager.IUserManagerListener* listener, NativeLayouts.tr1.ze* argument)
	{
		bafb((NativeLayouts.tr1.aha*)argument);
	}

	internal static unsafe void UserListenerNoOp4(tt_usermanager.IUserManagerListener* listener)
	{
	}

	internal static unsafe void UserListenerNoOp5(tt_usermanager.IUserManagerListener* listener)
	{
	}

	/// <summary>
	/// Copies the 8-byte address held in self into result and returns result, so both iterators
	/// then refer to the same entry.
	/// </summary>
	internal static unsafe NativeLayouts.cwm* CopyCompanyIterator(tt_usersetup.cwl* self, NativeLayouts.cwm* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// Reads the first 8 bytes of self as the company list address; no null check is made.
	/// </summary>
	internal static unsafe tt_usersetup.UserCompanyList* GetCompanyList(NativeLayouts.tr1.zt* self)
	{
		return (tt_usersetup.UserCompanyList*)*(long*)self;
	}

	internal static unsafe void ReleaseSharedPointer(NativeLayouts.tr1.ze* pointer)
	{
		bafb((NativeLayouts.tr1.aha*)pointer);
	}

	/// <summary>
	/// Turns the native handle word back into the managed instance. The long stored at handle is
	/// treated as a GCHandle value, and its Target is cast to JALVOZO. A zero value makes the
	/// conversion throw InvalidOperationException, and a target of another type throws
	/// InvalidCastException; a null target returns null.
	/// </summary>
	[System.Security.SecuritySafeCritical]
	internal static unsafe LanvoVan.JALVOZO.JALVOZO GetApiInstance(abg* handle)
	{
		IntPtr instPtr = new System.IntPtr((long)*(long*)handle);
		GCHandle hndl = (GCHandle)instPtr;
		return (LanvoVan.JALVOZO.JALVOZO)hndl.Target;
	}

	/// <summary>
	/// Dereferences the iterator: the stored address is the entry itself, with no offset added.
	/// </summary>
	internal static unsafe tt_usersetup.UserCompanyListEntry* GetCompanyEntry(NativeLayouts.cwm* self)
	{
		return (tt_usersetup.UserCompanyListEntry*)*(long*)self;
	}

	/// <summary>
	/// Moves the stored address forward by 232 bytes per call, so entries are read at that stride.
	/// An iterator at 0x1000 becomes 0x10E8 after one call.
	/// </summary>
	internal static unsafe NativeLayouts.cwm* AdvanceCompanyIterator(NativeLayouts.cwm* self)
	{
		*(long*)self = *(long*)self + 232L;
		return self;
	}

	/// <summary>
	/// Compares only the stored addresses. An iterator matches the end iterator only if repeated
	/// 232-byte steps land exactly on the end address.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CompanyIteratorNotEquals(NativeLayouts.cwm* self, NativeLayouts.cwm* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	/// <summary>
	/// Indexes an array of 8-byte slots whose base address is the first word of self. For example,
	/// _Pos 3 with base 0x2000 yields 0x2018. No bounds check is made.
	/// </summary>
	internal static unsafe void** GetVectorElement(NativeLayouts.bjp* self, ulong _Pos)
	{
		return (void**)((long)(_Pos * 8ul) + *(long*)self);
	}

	/// <summary>
	/// GetCompanyVectorBegin and GetCompanyVectorFirst both copy the first word of self into
	/// result, so they produce the same iterator.
	/// </summary>
	internal static unsafe NativeLayouts.cwm* GetCompanyVectorBegin(NativeLayouts.cwp* self, NativeLayouts.cwm* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// Reads the list address from the first 8 bytes of the shared pointer storage.
	/// </summary>
	internal static unsafe tt_usersetup.UserCompanyList* GetSharedCompanyList(NativeLayouts.tr1.cwq* self)
	{
		return (tt_usersetup.UserCompanyList*)*(long*)self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CompanyIteratorEquals(NativeLayouts.cwm* self, NativeLayouts.cwm* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	/// <summary>
	/// Empty: the range is not visited, and nothing is destroyed or freed.
	/// </summary>
	internal static unsafe void DestroyVectorRange(NativeLayouts.bjp* self, void** first, void** last)
	{
	}

	internal static unsafe void ReleaseCompanyVectorStorage(NativeLayouts.cwr* self)
	{
	}

	/// <summary>
	/// The InitAllocator overloads hold no state and each returns self; the copy form does not read
	/// other.
	/// </summary>
	internal static unsafe NativeLayouts.cwn* InitAllocator(NativeLayouts.cwn* self)
	{
		return self;
	}

	[System.Runtime.CompilerServices.SpecialName]
	internal static unsafe NativeLayouts.cwn* InitAllocator(NativeLayouts.cwn* self, NativeLayouts.cwn* other)
	{
		return self;
	}

	internal static unsafe NativeLayouts.cwm* GetCompanyVectorFirst(NativeLayouts.cwp* self, NativeLayouts.cwm* result)
	{
		*(long*)result = *(long*)self;
		return result;
	}

	/// <summary>
	/// Performs no check and reads neither iterator.
	/// </summary>
	internal static unsafe void CheckCompanyIterators(NativeLayouts.cwm* first, NativeLayouts.cwm* second)
	{
	}

	/// <summary>
	/// Returns a fixed bound without reading self. GetAllocatorMaxSize returns the same value.
	/// </summary>
	internal static unsafe ulong GetVectorMaxSize(NativeLayouts.bjp* self)
	{
		return 2305843009213693951ul;
	}

	internal static unsafe void DestroyVectorElements(NativeLayouts.bjp* self, void** _First, void** _Last)
	{
	}

	/// <summary>
	/// Releases the block at _Ptr through the native delete binding. count is not read.
	/// </summary>
	internal static unsafe void DeallocatePointerArray(NativeLayouts.cwn* self, void** _Ptr, ulong count)
	{
		Module1.delete((void*)_Ptr);
	}

	/// <summary>
	/// Stores the entry address as the iterator's only word; _Pvector is not kept.
	/// </summary>
	internal static unsafe NativeLayouts.cwm* InitCompanyIterator(NativeLayouts.cwm* self, tt_usersetup.UserCompanyListEntry* _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(long*)self = (long)_Parg;
		return self;
	}

	internal static unsafe ulong GetAllocatorMaxSize(NativeLayouts.cwn* self)
	{
		return 2305843009213693951ul;
	}

	/// <summary>
	/// ForwardPointer and MovePointer return their argument as given; nothing is copied.
	/// </summary>
	internal static unsafe void** ForwardPointer(void** _Val)
	{
		return _Val;
	}

	internal static unsafe void** MovePointer(void** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies one 8-byte pointer from _Src into the slot at _Pdest when _Pdest is not null. The
	/// flag is set only after the copy, so the finally block reaches delete only if the copy threw.
	/// On normal return, including with a null _Pdest, nothing is freed.
	/// </summary>
	internal static unsafe void ConstructPointer(NativeLayouts.cwn* _Alval, void** _Pdest, void** _Src)
	{
		void** ptrDeleter = _Pdest;
		bool deleterResetToFalse = false;
		try
		{
			if (_Pdest != null)
			{
				*(long*)_Pdest = *(long*)_Src;
			}

			deleterResetToFalse = true;
		}
		finally
		{
			if (!deleterResetToFalse) {
				Module1.delete((void*)ptrDeleter, (void*)_Pdest);
			}
		}
	}

	internal static unsafe void DestroyPointerRange(void** _First, void** _Last, NativeLayouts.cwn* _Al)
	{
	}

	/// <summary>
	/// Follows the same copy-then-flag pattern as ConstructPointer; the self argument is not read.
	/// </summary>
	internal static unsafe void ConstructPointerAt(NativeLayouts.cwn* self, void** _Ptr, void** _Val )
	{
		void** ptrDeleter = _Ptr;
		bool deleterResetToFalse = false;
		try
		{
			if (_Ptr != null)
			{
				*(long*)_Ptr = *(long*)_Val;
			}

			deleterResetToFalse = true;
		}
		finally
		{
			if (!deleterResetToFalse) {
				Module1.delete((void*)ptrDeleter, (void*)_Ptr);
			}
		}
	}

	/// <summary>
	/// Returns a default tag whatever the range. Its type matches the tag parameter of the
	/// four-argument DestroyPointerRange.
	/// </summary>
	internal static unsafe NativeLayouts._Scalar_ptr_iterator_tag GetPointerCategory(void** first, void** last )
	{
		NativeLayouts._Scalar_ptr_iterator_tag _Scalar_ptr_iterator_tag = default(NativeLayouts._Scalar_ptr_iterator_tag);
		return _Scalar_ptr_iterator_tag;
	}

	/// <summary>
	/// Empty: no element in the range is touched.
	/// </summary>
	internal static unsafe void DestroyPointerRange(void** _First, void** _Last, NativeLayouts.cwn* _Al, NativeLayouts._Scalar_ptr_iterator_tag tag)
	{
	}

	/// <summary>
	/// Returns null regardless of pointer.
	/// </summary>
	internal static unsafe void** GetNullPointer(void** pointer)
	{
		return null;
	}

	/// <summary>
	/// Passes self, reinterpreted as cwq*, to bagj.
	/// </summary>
	internal static unsafe void ReleaseCompanyListPointer(NativeLayouts.tr1.zt* self)
	{
		bagj((NativeLayouts.tr1.cwq*)self);
	}

	internal static unsafe void IgnoreBoolStruct(NativeLayouts._Bool_struct* self)
	{
	}

	internal static unsafe long MakeTime3(TmStruct * _Tm)
	{
		return Module1._mktime64(_Tm);
	}

	/// <summary>
	/// Hands the map storage to baha, reinterpreted as NativeLayoutBlock32_03*.
	/// </summary>
	internal static unsafe void DestroyConnectionMap(NativeLayouts.bpr* self)
	{
		baha((NativeLayouts.NativeLayoutBlock32_03*)self);
	}

	/// <summary>
	/// Returns the address 24 bytes past the node held in the iterator; for a node at 0x3000 the
	/// value is at 0x3018. GetConnectionValue computes the same offset.
	/// </summary>
	internal static unsafe NativeLayouts.brf* GetConnectionListValue(NativeLayouts.bre* self)
	{
		return (NativeLayouts.brf*)(*(long*)self + 24L);
	}

	/// <summary>
	/// Advances via baiq on the same storage and returns self.
	/// </summary>
	internal static unsafe NativeLayouts.bre* IncrementConnectionListIterator(NativeLayouts.bre* self)
	{
		baiq((NativeLayouts.NativeRecord8_06*)self);
		return self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ConnectionIteratorNotEquals(NativeLayouts.NativeLayoutBlock8_75* self, NativeLayouts.NativeLayoutBlock8_75* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool MapIteratorEquals(NativeLayouts.BplPointer* self, NativeLayouts.BplPointer* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	/// <summary>
	/// Returns true only when balf returns a negative number, which gives a strict order. Equal
	/// keys, where balf returns 0, compare false in both directions.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CompareConnectionKeys(NativeLayouts.bpm* self, xt_ns.ConnectionKey* _Left, xt_ns.ConnectionKey* _Right)
	{
		return balf(_Left, _Right) < 0;
	}

	/// <summary>
	/// Writes the address that bail returns for _Keyval into result's first word and returns
	/// result.
	/// </summary>
	internal static unsafe NativeLayouts.BplPointer* FindConnection(NativeLayouts.NativeLayoutBlock32_17* self, NativeLayouts.BplPointer* result, xt_ns.ConnectionKey* _Keyval)
	{
		*(long*)result = (long)bail(self, _Keyval);
		return result;
	}

	/// <summary>
	/// Keeps only the node address; _Plist is not stored.
	/// </summary>
	internal static unsafe NativeLayouts.bre* InitConnectionListIterator(NativeLayouts.bre* self, NativeLayouts.bqs._Node* _Pnode, NativeLayouts.bqt* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe NativeLayouts.brf* GetConnectionValue(NativeLayouts.NativeLayoutBlock8_75* self)
	{
		return (NativeLayouts.brf*)(*(long*)self + 24L);
	}

	internal static unsafe NativeLayouts.NativeLayoutBlock8_75* IncrementConnectionIterator(NativeLayouts.NativeLayoutBlock8_75* self)
	{
		baiq((NativeLayouts.NativeRecord8_06*)self);
		return self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool ConnectionIteratorEquals(NativeLayouts.NativeLayoutBlock8_75* self, NativeLayouts.NativeLayoutBlock8_75* _Right)
	{
		return *(long*)self == *(long*)_Right;
	}

	/// <summary>
	/// Map iterators use the same one-word layout, so MapIteratorEquals and MapIteratorNotEquals
	/// compare node addresses only.
	/// </summary>
	internal static unsafe NativeLayouts.BplPointer* InitMapIterator(NativeLayouts.BplPointer* self, NativeLayouts.bri._Node* _Pnode, NativeLayouts.bqx* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe NativeLayouts.bri._Node* GetMapNode(NativeLayouts.NativeRecord8_20* self)
	{
		return (NativeLayouts.bri._Node*)*(long*)self;
	}

	/// <summary>
	/// The link is the node's first 8 bytes, as with the list nodes above.
	/// </summary>
	internal static unsafe NativeLayouts.bqs._Node** GetConnectionNextRef(NativeLayouts.bqs._Node* _Pnode)
	{
		return (NativeLayouts.bqs._Node**)_Pnode;
	}

	/// <summary>
	/// DeallocateConnectionNode and DeallocateMapNode each free one node through delete; count is
	/// not read.
	/// </summary>
	internal static unsafe void DeallocateConnectionNode(NativeLayouts.brg* self, NativeLayouts.bqs._Node* _Ptr, ulong count)
	{
		Module1.delete((void*)_Ptr);
	}

	internal static unsafe xt_ns.ConnectionKey* ForwardConnectionKey(xt_ns.ConnectionKey* _Val)
	{
		return _Val;
	}

	internal static unsafe void DeallocateMapNode(NativeLayouts.brh* self, NativeLayouts.bri._Node* _Ptr, ulong count)
	{
		Module1.delete((void*)_Ptr);
	}

	internal static unsafe NativeLayouts.NativeLayoutBlock8_75* InitConnectionIterator(NativeLayouts.NativeLayoutBlock8_75* self, NativeLayouts.bqs._Node* _Pnode, NativeLayouts.bqt* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe NativeLayouts.NativeRecord8_20* InitMapNodeIterator(NativeLayouts.NativeRecord8_20* self, NativeLayouts.bri._Node* _Pnode, NativeLayouts.bqx* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	internal static unsafe NativeLayouts.bri._Node** GetMapNodeRef(NativeLayouts.bri._Node* _Pnode)
	{
		return (NativeLayouts.bri._Node**)_Pnode;
	}

	/// <summary>
	/// The record, map-node and connection initialisers all store _Pnode as their single word and
	/// drop the list pointer.
	/// </summary>
	internal static unsafe NativeLayouts.NativeRecord8_06* InitConnectionRecord(NativeLayouts.NativeRecord8_06* self, NativeLayouts.bqs._Node* _Pnode, NativeLayouts.bqt* _Plist)
	{
		*(long*)self = (long)_Pnode;
		return self;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool MapIteratorNotEquals(NativeLayouts.BplPointer* self, NativeLayouts.BplPointer* _Right)
	{
		return *(long*)self != *(long*)_Right;
	}

	internal static unsafe NativeLayouts.bqs._Node* GetConnectionRecordNode(NativeLayouts.NativeRecord8_06* self)
	{
		return (NativeLayouts.bqs._Node*)*(long*)self;
	}

	/// <summary>
	/// Steps forward through bajq. DecrementMapIterator steps back through bake on the same
	/// reinterpretation.
	/// </summary>
	internal static unsafe NativeLayouts.BplPointer* IncrementMapIterator(NativeLayouts.BplPointer* self)
	{
		bajq((NativeLayouts.NativeRecord8_20*)self);
		return self;
	}

	/// <summary>
	/// baki is called first with the map and _Val, and its return value is passed with result and
	/// false to bajy. result is not written here, so its contents are whatever bajy leaves.
	/// </summary>
	internal static unsafe NativeLayouts.cxo* InsertConnection(NativeLayouts.NativeLayoutBlock32_17* self, NativeLayouts.cxo* result, xt_ns.ConnectionKey* _Val)
	{
		Module1.bajy(self, result, Module1.baki((NativeLayouts.bqx*)self, _Val), false);
		return result;
	}

	internal static unsafe NativeLayouts.brf* ForwardConnectionValue(NativeLayouts.brf* _Val)
	{
		return _Val;
	}

	internal static unsafe xt_ns.ConnectionKey* MoveConnectionKey(xt_ns.ConnectionKey* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// The key destroy helpers are empty: nothing in the key is released.
	/// </summary>
	internal static unsafe void DestroyConnectionKey(NativeLayouts.BquAllocator* _Alval, xt_ns.ConnectionKey* _Pdest)
	{
	}

	internal static unsafe void DestroyConnectionKeyAt(NativeLayouts.BquAllocator* self, xt_ns.ConnectionKey* _Ptr)
	{
	}

	internal static unsafe NativeLayouts.BplPointer* DecrementMapIterator(NativeLayouts.BplPointer* self)
	{
		bake((NativeLayouts.NativeRecord8_20*)self);
		return self;
	}

	/// <summary>
	/// Returns a fixed bound without reading self. GetKeyAllocatorMaxSize returns the same value.
	/// </summary>
	internal static unsafe ulong GetMapMaxSize(NativeLayouts.NativeLayoutBlock32_17* self)
	{
		return 170803185867681033ul;
	}

	internal static unsafe ulong GetKeyAllocatorMaxSize(NativeLayouts.BquAllocator* self)
	{
		return 170803185867681033ul;
	}

	/// <summary>
	/// Returns _Arg unchanged.
	/// </summary>
	internal static unsafe xt_ns.ConnectionKey* ForwardKeyArgument(xt_ns.ConnectionKey* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void DestroyKey(xt_ns.ConnectionKey* _Ptr)
	{
	}
}
