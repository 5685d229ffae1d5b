// Declarations of the native structures and namespaces the managed layer names; the native core is not in this project.
// Generated from the names the code uses: opaque unless a member is used.
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

[NativeCppClass] internal unsafe partial struct AEnum_RFQStatusCodes { }
[NativeCppClass]
internal unsafe partial struct ATL
{
	[NativeCppClass] internal unsafe partial struct CAtlModule { }
	[NativeCppClass] internal unsafe partial struct CAtlReleaseManagedClassFactories { }
	[NativeCppClass] internal unsafe partial struct CComBSTR { }
	[NativeCppClass] internal unsafe partial struct CComCriticalSection { }
	[NativeCppClass]
	internal unsafe partial struct CComTypeInfoHolder
	{
		[NativeCppClass] internal unsafe partial struct stringdispid { }
	}
	[NativeCppClass] internal unsafe partial struct CComVariant { }
	[NativeCppClass] internal unsafe partial struct CHandle { }
	[NativeCppClass] internal unsafe partial struct CStringData { }
	[NativeCppClass] internal unsafe partial struct _ATL_MODULE70 { }
	[NativeCppClass] internal unsafe partial struct abp { }
	[NativeCppClass] internal unsafe partial struct abq { }
}
[NativeCppClass]
internal unsafe partial struct Account
{
	/// <summary>
	/// AccountEnum declares no named members, so its only named value is the default 0; any other
	/// value has to be produced by casting an integer.
	/// </summary>
	internal enum AccountEnum { }
}
[NativeCppClass]
internal unsafe partial struct AgileNS
{
	[NativeCppClass] internal unsafe partial struct FillTransCodeBuffer { }
	[NativeCppClass] internal unsafe partial struct OrderSourceCodeBuffer { }
	[NativeCppClass] internal unsafe partial struct OrderStatusCodeBuffer { }
	[NativeCppClass] internal unsafe partial struct OrderStatusModifierCodeBuffer { }
	[NativeCppClass] internal unsafe partial struct OrderTypeCodeBuffer { }
	[NativeCppClass] internal unsafe partial struct PartFillCodeBuffer { }
}
[NativeCppClass] internal unsafe partial struct AutospreaderCacheHandle { }
[NativeCppClass] internal unsafe partial struct AutotoolsCommonCriteriaProxy { }
[NativeCppClass] internal unsafe partial struct AutotoolsCriteriaProxy { }
[NativeCppClass]
internal unsafe partial struct CAutospreaderEngine
{
	/// <summary>
	/// ASFeatureEnum is the type of the third argument to GatewayUserConfig.getUintSetting, which
	/// ties feature lookups to this engine type.
	/// </summary>
	internal enum ASFeatureEnum
	{
		/// <summary>
		/// As the first and only member, ASFeatureEnum_BrokerSnipe implicitly has the value 0, so
		/// it equals default(ASFeatureEnum).
		/// </summary>
		ASFeatureEnum_BrokerSnipe,
	}
}
[NativeCppClass] internal unsafe partial struct CDefaultKey { }
[NativeCppClass] internal unsafe partial struct CImpliedsParams { }
[NativeCppClass] internal unsafe partial struct CSlopLevel { }
[NativeCppClass] internal unsafe partial struct CSpreadLegParams { }
[NativeCppClass]
internal unsafe partial struct CSpreadParams
{
	/// <summary>
	/// Every CSpreadParams method is static and takes the target object as its first pointer
	/// argument, so each call needs a spread-params pointer, such as one from
	/// NativeModule.FindSpreadParams. As written, this one returns 0.
	/// </summary>
	internal static unsafe int GetBaseNumerator(CSpreadParams* p0) { return default(int); }
	/// <summary>
	/// As written, this returns 0. A caller that divides by this value gets a DivideByZeroException
	/// in integer arithmetic, or infinity or NaN in double arithmetic.
	/// </summary>
	internal static unsafe int GetBaseDenominator(CSpreadParams* p0) { return default(int); }
	/// <summary>
	/// The body returns false, so a caller that branches on it takes the disabled path.
	/// </summary>
	internal static unsafe bool IsQueueHolderEnabled(CSpreadParams* p0) { return default(bool); }
	/// <summary>
	/// This getter and GetCalculatedDenominator form a second numerator and denominator pair beside
	/// the Base pair. Both return 0 here, so the zero-denominator caution on GetBaseDenominator
	/// applies to them too.
	/// </summary>
	internal static unsafe int GetCalculatedNumerator(CSpreadParams* p0) { return default(int); }
	internal static unsafe int GetCalculatedDenominator(CSpreadParams* p0) { return default(int); }
	/// <summary>
	/// GetDecimals and GetPrecision return separate int values for the same spread; both are 0 as
	/// written.
	/// </summary>
	internal static unsafe int GetDecimals(CSpreadParams* p0) { return default(int); }
	internal static unsafe int GetPrecision(CSpreadParams* p0) { return default(int); }
	/// <summary>
	/// The body is empty, so it has no effect on the leg count that GetLegCount reports.
	/// </summary>
	internal static unsafe void RemoveAllLegs(CSpreadParams* p0) { }
	/// <summary>
	/// This method takes only the params pointer and returns nothing, so any result it produces can
	/// only be read back through the getters on the same object.
	/// </summary>
	internal static unsafe void Recalculate(CSpreadParams* p0) { }
	/// <summary>
	/// Legs are addressed by an unsigned position (p1), while GetLegCount returns an int. A loop
	/// that uses the count as a bound must convert between the two types.
	/// </summary>
	internal static unsafe void InsertLeg(CSpreadParams* p0, uint p1, CSpreadLegParams* p2) { }
	/// <summary>
	/// RemoveLeg uses the same uint position scheme as InsertLeg and GetLeg.
	/// </summary>
	internal static unsafe void RemoveLeg(CSpreadParams* p0, uint p1) { }
	/// <summary>
	/// As written, this returns 0, so a loop such as for (uint i = 0; i &lt; (uint)GetLegCount(p);
	/// i++) runs no iterations.
	/// </summary>
	internal static unsafe int GetLegCount(CSpreadParams* p0) { return default(int); }
	/// <summary>
	/// The body returns a null CSpreadLegParams pointer. Callers must check for null before passing
	/// the result to NativeModule.GetLegSeriesID, GetLegGatewayId or SetLegUDP.
	/// </summary>
	internal static unsafe CSpreadLegParams* GetLeg(CSpreadParams* p0, uint p1) { return default(CSpreadLegParams*); }
	/// <summary>
	/// The body returns false.
	/// </summary>
	internal static unsafe bool IsYieldSpread(CSpreadParams* p0) { return default(bool); }
	/// <summary>
	/// This takes only the params pointer and returns nothing.
	/// </summary>
	internal static unsafe void DetachRiskManager(CSpreadParams* p0) { }
}
[NativeCppClass] internal unsafe partial struct ConnectionNotTradableEventArgs { }
[NativeCppClass] internal unsafe partial struct ConnectionTradableEventArgs { }
[NativeCppClass] internal unsafe partial struct ContractFinder { }
[NativeCppClass] internal unsafe partial struct ContractHandlerObserver { }
[NativeCppClass] internal unsafe partial struct CoreClass { }
[NativeCppClass] internal unsafe partial struct DispatcherHandle { }
[NativeCppClass] internal unsafe partial struct EngineSlot { }
[StructLayout(LayoutKind.Sequential, Size = 80)] [NativeCppClass] internal unsafe partial struct EnvironmentNativeObserver
{
}
[NativeCppClass] internal unsafe partial struct ExchangeListEventArgs { }
[NativeCppClass] internal unsafe partial struct ExchangeRulesReadyEventArgs { }
[NativeCppClass] internal unsafe partial struct FillObserverRoot { }
[NativeCppClass] internal unsafe partial struct FindContractHandle { }
[NativeCppClass] internal unsafe partial struct FindProductHandle { }
[NativeCppClass] internal unsafe partial struct FirstLoginEventArgs { }
[NativeCppClass] internal unsafe partial struct FixedStringBuffer { }
[NativeCppClass] internal unsafe partial struct GatewayListHandle { }
[NativeCppClass] internal unsafe partial struct GatewayStatusHandle { }
internal static unsafe partial class GatewayUserConfig
{
	/// <summary>
	/// The return type is bool even though the name mentions a uint; no uint value comes back
	/// through the signature, which has no out or ref parameter. As written, it returns false for
	/// every argument.
	/// </summary>
	internal static unsafe bool getUintSetting(void* p0, int p1, CAutospreaderEngine.ASFeatureEnum p2) { return default(bool); }
}
[NativeCppClass] internal unsafe partial struct HINSTANCE__ { }
[NativeCppClass] internal unsafe partial struct IAutospreaderEngineContext { }
[NativeCppClass] internal unsafe partial struct ICriteriaKey { }
[NativeCppClass] internal unsafe partial struct IODCriteriaProxy { }
[NativeCppClass] internal unsafe partial struct IPLObserver { }
[NativeCppClass] internal unsafe partial struct InstrumentCatalogHandle { }
[NativeCppClass] internal unsafe partial struct InternalFillsSubscriptionRoot { }
[NativeCppClass] internal unsafe partial struct InternalSessionHandle { }
[NativeCppClass] internal unsafe partial struct ManagedHandle { }
[NativeCppClass] internal unsafe partial struct MassQuotePointer { }
[NativeCppClass] internal unsafe partial struct MessageSubscriptionHandle { }
[NativeCppClass] internal unsafe partial struct MessageTextEventArgs { }
[NativeCppClass] internal unsafe partial struct MessageTextPointer { }
[NativeCppClass]
internal unsafe partial struct NTLSStorage
{
	[NativeCppClass] internal unsafe partial struct FastStreamBuffer { }
}
internal static unsafe partial class NativeMethods
{
	/// <summary>
	/// Both arguments are CSpreadKey pointers of the same type, so swapping them still compiles.
	/// The argument order has to be kept by the caller.
	/// </summary>
	internal static unsafe void CopyConstructSpreadKey(CSpreadKey* p0, CSpreadKey* p1) { }
	/// <summary>
	/// This takes a single CSpreadKey pointer and returns nothing.
	/// </summary>
	internal static unsafe void DestroySpreadKey(CSpreadKey* p0) { }
	/// <summary>
	/// This has the same two-pointer shape as CopyConstructSpreadKey, applied to xt_interop.XTInfo;
	/// swapped arguments still compile.
	/// </summary>
	internal static unsafe void CopyConstructInfo(xt_interop.XTInfo* p0, xt_interop.XTInfo* p1) { }
	internal static unsafe void DestroyInfo(xt_interop.XTInfo* p0) { }
	/// <summary>
	/// ReleaseBklHandle and the Delete overload below both take a boost.BklHandle pointer.
	/// </summary>
	internal static unsafe void ReleaseBklHandle(boost.BklHandle* p0) { }
	/// <summary>
	/// Delete is overloaded on boost.BklHandle* and boost.OrderRecord*, and the pointer's static
	/// type picks the overload. A bare null literal matches both overloads, so it fails to compile
	/// unless it is cast.
	/// </summary>
	internal static unsafe void Delete(boost.BklHandle* p0) { }
	/// <summary>
	/// This is the OrderRecord counterpart of ReleaseBklHandle, taking a boost.OrderRecord pointer.
	/// </summary>
	internal static unsafe void ReleaseOrderRecord(boost.OrderRecord* p0) { }
	internal static unsafe void Delete(boost.OrderRecord* p0) { }
	/// <summary>
	/// The settlement and close price getters each read one int from a NativeContracts.Contract
	/// pointer. Every one of them returns 0 as written.
	/// </summary>
	internal static unsafe int GetSettlementPricePrecision(NativeContracts.Contract* p0) { return default(int); }
	internal static unsafe int GetSettlementPriceDecimals(NativeContracts.Contract* p0) { return default(int); }
	internal static unsafe int GetClosePricePrecision(NativeContracts.Contract* p0) { return default(int); }
	internal static unsafe int GetClosePriceDecimals(NativeContracts.Contract* p0) { return default(int); }
	/// <summary>
	/// The body returns false, so any code guarded by this check skips creating the environment
	/// observer.
	/// </summary>
	internal static unsafe bool IsEnvironmentObserverEnabled() { return default(bool); }
	/// <summary>
	/// This returns a typed EnvironmentNativeObserver pointer for a byte count.
	/// EnvironmentNativeObserver's layout attribute gives it a size of 80 bytes, so
	/// (ulong)sizeof(EnvironmentNativeObserver) is the natural argument. As written, the result is
	/// null.
	/// </summary>
	internal static unsafe EnvironmentNativeObserver* OperatorNew(ulong p0) { return default(EnvironmentNativeObserver*); }
	/// <summary>
	/// The method returns p0 unchanged, so ConstructEnvironmentObserver(OperatorNew(n), session,
	/// dispatcher) yields the same pointer OperatorNew gave back, including a null one.
	/// </summary>
	internal static unsafe EnvironmentNativeObserver* ConstructEnvironmentObserver(EnvironmentNativeObserver* p0, LanvoVan.JALVOZO.Session p1, LanvoVan.JALVOZO.Dispatcher p2) { return p0; }
	/// <summary>
	/// This takes the observer pointer that OperatorNew and ConstructEnvironmentObserver produce.
	/// </summary>
	internal static unsafe void OperatorDelete(EnvironmentNativeObserver* p0) { }
	/// <summary>
	/// Entries are keyed by a long and a short id, and the text result goes into the caller's
	/// NativeLayouts.StdString. The bool result reports the outcome and is false as written.
	/// </summary>
	internal static unsafe bool GetUserData(long p0, short p1, NativeLayouts.StdString* p2, bool p3) { return default(bool); }
	/// <summary>
	/// The id list is written into a caller-supplied NativeLayouts.AaxAllocator rather than
	/// returned. The body returns false.
	/// </summary>
	internal static unsafe bool GetUserDataIds(long p0, NativeLayouts.AaxAllocator* p1) { return default(bool); }
	/// <summary>
	/// HasUserData and RemoveUserData use the same long and short key as GetUserData; both return
	/// false here.
	/// </summary>
	internal static unsafe bool HasUserData(long p0, short p1) { return default(bool); }
	internal static unsafe bool RemoveUserData(long p0, short p1) { return default(bool); }
}
internal static unsafe partial class NativeModule
{
	/// <summary>
	/// Each of the four native object types has a Destroy method and a matching Delete overload.
	/// Delete is chosen by the pointer's static type.
	/// </summary>
	internal static unsafe void DestroyBkx(boost.BkxNativeObject* p0) { }
	internal static unsafe void Delete(boost.BkxNativeObject* p0) { }
	internal static unsafe void DestroyCvd(boost.CvdNativeObject* p0) { }
	internal static unsafe void Delete(boost.CvdNativeObject* p0) { }
	internal static unsafe void DestroyCve(boost.CveNativeObject* p0) { }
	internal static unsafe void Delete(boost.CveNativeObject* p0) { }
	internal static unsafe void DestroyCvc(boost.CvcNativeObject* p0) { }
	internal static unsafe void Delete(boost.CvcNativeObject* p0) { }
	/// <summary>
	/// The byte count here is an int, while NativeMethods.OperatorNew takes a ulong. The result is
	/// typed as a StartableWorkerEventQueue pointer and is null as written.
	/// </summary>
	internal static unsafe NativeContracts.StartableWorkerEventQueue* OperatorNew(int p0) { return default(NativeContracts.StartableWorkerEventQueue*); }
	/// <summary>
	/// The parameter is void*, and every pointer type converts to void* implicitly, so any pointer
	/// can be passed without a cast.
	/// </summary>
	internal static unsafe void OperatorDelete(void* p0) { }
	/// <summary>
	/// Stop, Start and Run each take the queue pointer that ConstructStartableWorkerEventQueue
	/// returns.
	/// </summary>
	internal static unsafe void StopStartableWorkerEventQueue(NativeContracts.StartableWorkerEventQueue* p0) { }
	internal static unsafe void StartStartableWorkerEventQueue(NativeContracts.StartableWorkerEventQueue* p0) { }
	internal static unsafe void RunStartableWorkerEventQueue(NativeContracts.StartableWorkerEventQueue* p0) { }
	/// <summary>
	/// This takes managed GatewayStatusTracker and Dispatcher objects and returns a native observer
	/// pointer. TrackPriceServerStatus takes that pointer type as its first argument.
	/// </summary>
	internal static unsafe LanvoVan.JALVOZO.GatewayStatusTracker_ChObserver* NewChObserver(LanvoVan.JALVOZO.GatewayStatusTracker p0, LanvoVan.JALVOZO.Dispatcher p1) { return default(LanvoVan.JALVOZO.GatewayStatusTracker_ChObserver*); }
	/// <summary>
	/// This classifies an int code and returns false for every input as written.
	/// </summary>
	internal static unsafe bool IsFeedRequestError(int p0) { return default(bool); }
	/// <summary>
	/// GetFieldDouble and GetFieldUInt64 read a NativeContracts.Field pointer as different numeric
	/// types; both return 0.
	/// </summary>
	internal static unsafe double GetFieldDouble(NativeContracts.Field* p0) { return default(double); }
	/// <summary>
	/// Like ConstructEnvironmentObserver, this returns p0 unchanged, so it can be nested around
	/// OperatorNew(int).
	/// </summary>
	internal static unsafe NativeContracts.StartableWorkerEventQueue* ConstructStartableWorkerEventQueue(NativeContracts.StartableWorkerEventQueue* p0) { return p0; }
	/// <summary>
	/// Each of these seven Fill predicates takes a Fill pointer, and all of them return false here.
	/// A fill therefore matches none of the categories.
	/// </summary>
	internal static unsafe bool IsAutospreaderLegFill(OrderFeedHandling.Fill* p0) { return default(bool); }
	internal static unsafe bool IsAutospreaderSyntheticFill(OrderFeedHandling.Fill* p0) { return default(bool); }
	internal static unsafe bool IsSSEChildFill(OrderFeedHandling.Fill* p0) { return default(bool); }
	internal static unsafe bool IsSniperLegFill(OrderFeedHandling.Fill* p0) { return default(bool); }
	internal static unsafe bool IsHedgeFill(OrderFeedHandling.Fill* p0) { return default(bool); }
	internal static unsafe bool IsQuotingFill(OrderFeedHandling.Fill* p0) { return default(bool); }
	internal static unsafe bool IsExchangeSpreadLegFill(OrderFeedHandling.Fill* p0) { return default(bool); }
	/// <summary>
	/// The result is null as written, so callers need a null check before passing it to
	/// ReleaseOrderRecord or DestroyOrderRecord.
	/// </summary>
	internal static unsafe boost.OrderRecord* CreateOrderRecord(norreza.Order* p0, NativeContracts.IConnectionInfo* p1) { return default(boost.OrderRecord*); }
	/// <summary>
	/// The user name arrives as a managed string.
	/// </summary>
	internal static unsafe void SetOrderMonitoringUserName(ofh_ns.BasicOrder* p0, string p1) { }
	/// <summary>
	/// The byte length comes back through the out parameter, which the language requires to be
	/// assigned; here it is set to 0. The buffer pointer returned is null.
	/// </summary>
	internal static unsafe byte* SerializeOrder(norreza.Order* p0, out int p1) { p1 = default; return default(byte*); }
	/// <summary>
	/// This returns null, which is also the value AddFillObserver, StartFillFeed and StartOrderFeed
	/// would then receive.
	/// </summary>
	internal static unsafe OrderFeedHandling.IOrderFeed* GetOrderFeed() { return default(OrderFeedHandling.IOrderFeed*); }
	/// <summary>
	/// This returns null as a managed string, so callers that call string methods on it need a null
	/// check.
	/// </summary>
	internal static unsafe string GetHostGatewayId() { return default(string); }
	/// <summary>
	/// Each finalize and shutdown method takes no arguments and has an empty body, so the order in
	/// which they are called has no effect as written.
	/// </summary>
	internal static unsafe void FinalizeLoggers() { }
	internal static unsafe void FinalizeCore() { }
	internal static unsafe void FinalizeXTConfig() { }
	internal static unsafe void FinalizeDradaTia() { }
	internal static unsafe void FinalizeLoginBase() { }
	internal static unsafe void ShutdownContractHandler() { }
	internal static unsafe void UninitializeProcessEnvironment() { }
	/// <summary>
	/// The body is empty.
	/// </summary>
	internal static unsafe void StartPoolThreads() { }
	/// <summary>
	/// This returns a null untyped pointer.
	/// </summary>
	internal static unsafe void* GetApiThreadsManager() { return default(void*); }
	/// <summary>
	/// GetCompanyName and GetBrokerName return an sbyte* for a ushort id, and both return null
	/// here. Reading text from them, for example with new string(p), depends on that pointer.
	/// </summary>
	internal static unsafe sbyte* GetCompanyName(ushort p0) { return default(sbyte*); }
	internal static unsafe sbyte* GetBrokerName(ushort p0) { return default(sbyte*); }
	/// <summary>
	/// This writes into the caller's SeriesID from three ints and two strings. CreateSeriesID is
	/// another source of a SeriesID pointer.
	/// </summary>
	internal static unsafe void PopulateSeriesID(norreza.SeriesID* p0, int p1, int p2, int p3, string p4, string p5) { }
	/// <summary>
	/// The connector is an untyped pointer, and it is what WriteXTAuditTrail takes as its first
	/// argument.
	/// </summary>
	internal static unsafe void* CreateXTConnector() { return default(void*); }
	/// <summary>
	/// The int result is 0 as written.
	/// </summary>
	internal static unsafe int WriteXTAuditTrail(void* p0, string p1, string p2) { return default(int); }
	/// <summary>
	/// This reads an int code from an _EXCEPTION_POINTERS pointer.
	/// </summary>
	internal static unsafe int GetExceptionCode(_EXCEPTION_POINTERS* p0) { return default(int); }
	/// <summary>
	/// The three order field values are passed as sbyte pointers.
	/// </summary>
	internal static unsafe void InitializeOrderFields(ofh_ns.BasicOrder* p0, sbyte* p1, sbyte* p2, sbyte* p3) { }
	/// <summary>
	/// The two currency arguments are strings, and the rate returned is 0.0 as written. A caller
	/// that divides by it gets infinity or NaN.
	/// </summary>
	internal static unsafe double GetConversionRate(string p0, string p1) { return default(double); }
	/// <summary>
	/// This returns a null XTObserver pointer.
	/// </summary>
	internal static unsafe LanvoVan.JALVOZO.XTObserver* CreateContractObserver(NativeContracts.Contract* p0) { return default(LanvoVan.JALVOZO.XTObserver*); }
	/// <summary>
	/// The three depth queries share the signature (contract, int, int) -&gt; int, and each returns
	/// 0.
	/// </summary>
	internal static unsafe int GetMaxDepthLevel(NativeContracts.Contract* p0, int p1, int p2) { return default(int); }
	internal static unsafe int GetMaxDepthLevelOfMerge(NativeContracts.Contract* p0, int p1, int p2) { return default(int); }
	internal static unsafe int GetLargestCurrentDepthLevelOfMerge(NativeContracts.Contract* p0, int p1, int p2) { return default(int); }
	/// <summary>
	/// GetFieldIdCount and GetFieldIdAt take the same first five arguments, and GetFieldIdAt adds
	/// an index. With a count of 0, an index loop over GetFieldIdAt makes no calls.
	/// </summary>
	internal static unsafe int GetFieldIdCount(NativeContracts.Contract* p0, int p1, int p2, int p3, bool p4) { return default(int); }
	/// <summary>
	/// The result is default(FieldId), returned by value.
	/// </summary>
	internal static unsafe LanvoVan.JALVOZO.FieldId GetFieldIdAt(NativeContracts.Contract* p0, int p1, int p2, int p3, bool p4, int p5) { return default(LanvoVan.JALVOZO.FieldId); }
	/// <summary>
	/// This returns a null sbyte pointer for an xt_exception, named through global:: to refer to
	/// the top-level struct of that name.
	/// </summary>
	internal static unsafe sbyte* GetExceptionMessage(global::xt_exception* p0) { return default(sbyte*); }
	/// <summary>
	/// AddMessageObserver returns a null observer, and that is the value RemoveMessageObserver
	/// would later receive.
	/// </summary>
	internal static unsafe OrderFeedHandling.IOrderFillObserver* AddMessageObserver() { return default(OrderFeedHandling.IOrderFillObserver*); }
	internal static unsafe void RemoveMessageObserver(OrderFeedHandling.IOrderFillObserver* p0) { }
	/// <summary>
	/// The native observer pointer is passed in and the int argument qualifies the request; nothing
	/// is returned.
	/// </summary>
	internal static unsafe void RequestProducts(LanvoVan.JALVOZO.SharedProductCatalogSubscription_NativeObserver* p0, int p1) { }
	internal static unsafe void RequestContracts(LanvoVan.JALVOZO.SharedInstrumentCatalogSubscription_NativeObserver* p0, int p1, int p2, int p3, string p4) { }
	/// <summary>
	/// The observer pointer returned here is what RemoveFillObserver takes as its second argument,
	/// together with the same feed. It is null as written.
	/// </summary>
	internal static unsafe OrderFeedHandling.IOrderFillObserver* AddFillObserver(OrderFeedHandling.IOrderFeed* p0, bool p1) { return default(OrderFeedHandling.IOrderFillObserver*); }
	internal static unsafe void RemoveFillObserver(OrderFeedHandling.IOrderFeed* p0, OrderFeedHandling.IOrderFillObserver* p1) { }
	internal static unsafe void StartFillFeed(OrderFeedHandling.IOrderFeed* p0) { }
	internal static unsafe void StartOrderFeed(OrderFeedHandling.IOrderFeed* p0) { }
	/// <summary>
	/// The only input is a string.
	/// </summary>
	internal static unsafe void PopulateReadyConnections(string p0) { }
	/// <summary>
	/// This takes a BasicOrder pointer from the ofh_ns group and returns nothing.
	/// </summary>
	internal static unsafe void SetMarketOrderType(ofh_ns.BasicOrder* p0) { }
	internal static unsafe ulong GetFieldUInt64(NativeContracts.Field* p0) { return default(ulong); }
	/// <summary>
	/// This maps a BklHandle pointer to a SeriesID pointer and returns null here.
	/// </summary>
	internal static unsafe norreza.SeriesID* GetResponseSeriesID(boost.BklHandle* p0) { return default(norreza.SeriesID*); }
	/// <summary>
	/// Legs are indexed by int here, unlike CSpreadParams, which uses uint. GetLegCount returns 0,
	/// so index loops bounded by it make no calls to GetLegContract or GetLegRatio.
	/// </summary>
	internal static unsafe NativeContracts.Contract* GetLegContract(NativeContracts.LegList* p0, int p1) { return default(NativeContracts.Contract*); }
	internal static unsafe int GetLegCount(NativeContracts.LegList* p0) { return default(int); }
	internal static unsafe int GetLegRatio(NativeContracts.LegList* p0, int p1) { return default(int); }
	/// <summary>
	/// The feature is an int code, and the result is false as written.
	/// </summary>
	internal static unsafe bool IsContractFeatureSupported(NativeContracts.Contract* p0, int p1) { return default(bool); }
	/// <summary>
	/// The profile is an untyped pointer, and the OrderRecord returned is null.
	/// </summary>
	internal static unsafe boost.OrderRecord* CreateOrderRecordFromProfile(void* p0) { return default(boost.OrderRecord*); }
	internal static unsafe norreza.SeriesID* CreateSeriesID() { return default(norreza.SeriesID*); }
	/// <summary>
	/// GetGatewayListEntryBrokerId returns a ushort and GetGatewayListEntryGatewayId returns an
	/// int; both read from the same GatewayListEntry pointer.
	/// </summary>
	internal static unsafe ushort GetGatewayListEntryBrokerId(tt_usersetup.GatewayListEntry* p0) { return default(ushort); }
	/// <summary>
	/// Register and Unregister take the same observer pointer type.
	/// </summary>
	internal static unsafe void RegisterProductListObserver(LanvoVan.JALVOZO.Internal.ProductListListener_NativeObserver* p0) { }
	internal static unsafe void UnregisterProductListObserver(LanvoVan.JALVOZO.Internal.ProductListListener_NativeObserver* p0) { }
	/// <summary>
	/// The ushort-free signature takes a uint and a string.
	/// </summary>
	internal static unsafe void WriteMiniDump(uint p0, string p1) { }
	internal static unsafe void FindProduct(LanvoVan.JALVOZO.FindProduct_NativeObserver* p0, int p1, int p2, string p3) { }
	/// <summary>
	/// This is the order-feed counterpart of NewChObserver, with the same two managed arguments.
	/// Its result is the type LoginAndTrackOrderFill expects.
	/// </summary>
	internal static unsafe LanvoVan.JALVOZO.GatewayStatusTracker_OfhObserver* NewOfhObserver(LanvoVan.JALVOZO.GatewayStatusTracker p0, LanvoVan.JALVOZO.Dispatcher p1) { return default(LanvoVan.JALVOZO.GatewayStatusTracker_OfhObserver*); }
	internal static unsafe void TrackPriceServerStatus(LanvoVan.JALVOZO.GatewayStatusTracker_ChObserver* p0, int p1) { }
	internal static unsafe void LoginAndTrackOrderFill(LanvoVan.JALVOZO.GatewayStatusTracker_OfhObserver* p0, int p1, string p2) { }
	/// <summary>
	/// This writes into the caller's ServerLoginInfo from an int, a ushort and three strings.
	/// </summary>
	internal static unsafe void FillServerLoginInfo(NativeContracts.ServerLoginInfo* p0, int p1, ushort p2, string p3, string p4, string p5) { }
	internal static unsafe int GetGatewayListEntryGatewayId(tt_usersetup.GatewayListEntry* p0) { return default(int); }
	/// <summary>
	/// The double pointer here matches the return type of GetLegGatewayId, so
	/// GetConnectionGatewayId(GetLegGatewayId(leg)) type-checks directly. This returns 0.
	/// </summary>
	internal static unsafe int GetConnectionGatewayId(NativeContracts.IConnectionInfo** p0) { return default(int); }
	/// <summary>
	/// The address comes back as a uint, and it is 0 here.
	/// </summary>
	internal static unsafe uint GetLocalIP() { return default(uint); }
	/// <summary>
	/// FillProductInfo and FillProdID take the same four trailing arguments and write into
	/// different caller-owned targets.
	/// </summary>
	internal static unsafe void FillProductInfo(NativeContracts.ProductInfo* p0, int p1, int p2, int p3, string p4) { }
	internal static unsafe void FillProdID(norreza.ProdID* p0, int p1, int p2, int p3, string p4) { }
	/// <summary>
	/// The fill is confirmed with a string, and a text pointer comes back through the sbyte**
	/// argument. The body writes nothing through that argument and returns false.
	/// </summary>
	internal static unsafe bool ConfirmFill(OrderFeedHandling.Fill* p0, string p1, sbyte** p2) { return default(bool); }
	/// <summary>
	/// This static pointer field is shared by all callers and starts as null because no initializer
	/// is shown. Passing it to CAutospreaderEngine_GetConnectionInfo before it is set passes null.
	/// </summary>
	internal static unsafe CAutospreaderEngine* AutospreaderEngine;
	internal static unsafe NativeContracts.IConnectionInfo* CAutospreaderEngine_GetConnectionInfo(CAutospreaderEngine* p0) { return default(NativeContracts.IConnectionInfo*); }
	/// <summary>
	/// This reads the hold flag through ofh_ns.BasicOrder, whereas boost_ns.IsOrderOnHold takes
	/// OrderFeedHandling.BasicOrder; the two pointer types are not interchangeable.
	/// </summary>
	internal static unsafe bool BasicOrder_GetIsOnHold(ofh_ns.BasicOrder* p0) { return default(bool); }
	internal static unsafe void AutospreaderSyntheticOrder_SetForceDeleteHedges(ofh_ns.AutospreaderSyntheticOrder* p0, bool p1) { }
	/// <summary>
	/// The CSpreadParams pointer returned by this lookup on two strings is what the CSpreadParams
	/// getters and CreateAutospreaderSpread take. It is null as written.
	/// </summary>
	internal static unsafe CSpreadParams* FindSpreadParams(string p0, string p1) { return default(CSpreadParams*); }
	/// <summary>
	/// The result is default(ASReturnCodes), the enum's 0 value.
	/// </summary>
	internal static unsafe LanvoVan.JALVOZO.Autospreader.ASReturnCodes SendAutospreaderOrder(ofh_ns.AutospreaderSyntheticOrder* p0) { return default(LanvoVan.JALVOZO.Autospreader.ASReturnCodes); }
	/// <summary>
	/// SpreadObserver pointers from this method feed IsSpreadReady, IsSpreadTradable,
	/// IsSpreadLaunched, LaunchSpread and DeleteSpreadObserver. It returns null here.
	/// </summary>
	internal static unsafe SpreadObserver* CreateSpreadObserver(string p0, string p1) { return default(SpreadObserver*); }
	internal static unsafe bool IsSpreadReady(SpreadObserver* p0) { return default(bool); }
	/// <summary>
	/// IsSpreadTradable, IsSpreadLaunched and LaunchSpread add an int argument, and the two checks
	/// return false.
	/// </summary>
	internal static unsafe bool IsSpreadTradable(SpreadObserver* p0, int p1) { return default(bool); }
	internal static unsafe bool IsSpreadLaunched(SpreadObserver* p0, int p1) { return default(bool); }
	/// <summary>
	/// The result is default(LaunchReturnCode), the 0 value of that enum.
	/// </summary>
	internal static unsafe LanvoVan.JALVOZO.Autospreader.LaunchReturnCode LaunchSpread(SpreadObserver* p0, int p1) { return default(LanvoVan.JALVOZO.Autospreader.LaunchReturnCode); }
	internal static unsafe void DeleteSpreadObserver(SpreadObserver* p0) { }
	/// <summary>
	/// Both leg-order accessors take an AutospreaderLegOrder pointer. The type accessor returns
	/// default(AutospreaderLegType), and the id accessor returns a null sbyte pointer.
	/// </summary>
	internal static unsafe LanvoVan.JALVOZO.Autospreader.AutospreaderLegType GetLegOrderType(OrderFeedHandling.AutospreaderLegOrder* p0) { return default(LanvoVan.JALVOZO.Autospreader.AutospreaderLegType); }
	internal static unsafe sbyte* GetLegOrderSpreadId(OrderFeedHandling.AutospreaderLegOrder* p0) { return default(sbyte*); }
	/// <summary>
	/// The modifier comes back by value as default(SyntheticOrderModifier).
	/// </summary>
	internal static unsafe LanvoVan.JALVOZO.SyntheticOrderModifier GetSyntheticOrderModifier(ofh_ns.AutospreaderSyntheticOrder* p0) { return default(LanvoVan.JALVOZO.SyntheticOrderModifier); }
	/// <summary>
	/// This leg-level SeriesID pointer is the first argument every NativePriceCalculator method
	/// takes. It is null as written.
	/// </summary>
	internal static unsafe norreza.SeriesID* GetLegSeriesID(CSpreadLegParams* p0) { return default(norreza.SeriesID*); }
	internal static unsafe NativeContracts.IConnectionInfo** GetLegGatewayId(CSpreadLegParams* p0) { return default(NativeContracts.IConnectionInfo**); }
	internal static unsafe void SetLegUDP(CSpreadLegParams* p0, bool p1) { }
	internal static unsafe void SetDeleteAllChildOrders(ofh_ns.BasicOrder* p0, bool p1) { }
	/// <summary>
	/// The result is reported through the FindContract observer passed in, not through a return
	/// value.
	/// </summary>
	internal static unsafe void CreateAutospreaderSpread(LanvoVan.JALVOZO.FindContract_NativeObserver* p0, CSpreadParams* p1) { }
}
internal static unsafe partial class NativePriceCalculator
{
	/// <summary>
	/// Each price conversion takes a SeriesID pointer first. Apart from PriceDoubleToTickAsDouble,
	/// each also takes a PriceCalculator.RoundingTypeEnum that selects the rounding mode.
	/// </summary>
	internal static unsafe double GetPriceAsDouble(OrderFeedHandling.Fill* p0) { return default(double); }
	/// <summary>
	/// The body returns false for every price.
	/// </summary>
	internal static unsafe bool IsTradablePrice(norreza.SeriesID* p0, int p1) { return default(bool); }
	internal static unsafe int ConvertPriceIntToInt(norreza.SeriesID* p0, int p1, int p2, NativeContracts.PriceCalculator.RoundingTypeEnum p3) { return default(int); }
	/// <summary>
	/// Every int conversion returns 0 here. So ConvertPriceTicksToInt(s, ConvertPriceIntToTicks(s,
	/// 125, r, a, b), r, a, b) yields 0 rather than 125.
	/// </summary>
	internal static unsafe int ConvertPriceIntToTicks(norreza.SeriesID* p0, int p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2, int p3, int p4) { return default(int); }
	internal static unsafe int ConvertPriceTicksToInt(norreza.SeriesID* p0, int p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2, int p3, int p4) { return default(int); }
	internal static unsafe int ConvertPriceDoubleToTicks(norreza.SeriesID* p0, double p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2, int p3, int p4) { return default(int); }
	/// <summary>
	/// The double conversions return 0.0.
	/// </summary>
	internal static unsafe double ConvertPriceDoubleToDouble(norreza.SeriesID* p0, double p1, int p2, NativeContracts.PriceCalculator.RoundingTypeEnum p3) { return default(double); }
	internal static unsafe double PriceDoubleToTickAsDouble(norreza.SeriesID* p0, double p1, int p2, int p3) { return default(double); }
	/// <summary>
	/// ConvertQuantityFlowToInt and ConvertQuantityIntToFlow have the same shape in opposite
	/// directions. Both return 0, so a round trip loses the input.
	/// </summary>
	internal static unsafe int ConvertQuantityFlowToInt(norreza.SeriesID* p0, int p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2) { return default(int); }
	internal static unsafe int ConvertQuantityIntToFlow(norreza.SeriesID* p0, int p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2) { return default(int); }
	/// <summary>
	/// Both string conversions return null, so formatting callers need a null check.
	/// </summary>
	internal static unsafe string ConvertPriceDoubleToString(norreza.SeriesID* p0, double p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2) { return default(string); }
	internal static unsafe string ConvertPriceStringToString(norreza.SeriesID* p0, string p1, int p2, NativeContracts.PriceCalculator.RoundingTypeEnum p3) { return default(string); }
	/// <summary>
	/// Parsing a string to int, ticks or double yields 0 or 0.0 as written, whatever the text.
	/// </summary>
	internal static unsafe int ConvertPriceStringToInt(norreza.SeriesID* p0, string p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2, int p3, int p4) { return default(int); }
	internal static unsafe int ConvertPriceStringToTicks(norreza.SeriesID* p0, string p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2, int p3, int p4) { return default(int); }
	internal static unsafe double ConvertPriceStringToDouble(norreza.SeriesID* p0, string p1, NativeContracts.PriceCalculator.RoundingTypeEnum p2) { return default(double); }
}
[NativeCppClass] internal unsafe partial struct NativeRecord8_21 { }
[NativeCppClass] internal unsafe partial struct NativeSmartPointer { }
internal static unsafe partial class NativeTimeFunctions
{
	/// <summary>
	/// Reset takes only the Time pointer, while Set writes four int parts into it.
	/// </summary>
	internal static unsafe void Reset(NativeContracts.Time* p0) { }
	internal static unsafe void Set(NativeContracts.Time* p0, int p1, int p2, int p3, int p4) { }
}
[NativeCppClass]
internal unsafe partial struct NodeListStorage
{
	[NativeCppClass] internal unsafe partial struct _Node { }
}
[NativeCppClass] internal unsafe partial struct OpaqueHandleA { }
[NativeCppClass] internal unsafe partial struct OpaqueHandleB { }
[NativeCppClass] internal unsafe partial struct OpaqueHandleD { }
[NativeCppClass] internal unsafe partial struct OpaqueHandleE { }
[NativeCppClass] internal unsafe partial struct OpenExchangeRetryingEventArgs { }
[NativeCppClass] internal unsafe partial struct OrderAcceptEventArgs { }
internal static unsafe partial class OrderAgileHelper
{
	/// <summary>
	/// The ids are meant to be added to the caller's List, but the empty body leaves the list as it
	/// was.
	/// </summary>
	internal static unsafe void GetOTC_AgileIdList(norreza.Order* p0, System.Collections.Generic.List<int> p1) { }
	/// <summary>
	/// Each typed getter looks up a short id and returns false with the out value at its type's
	/// default, '\0' for a char. Callers should read the out value only when the result is true.
	/// </summary>
	internal static unsafe bool GetOTC_AgileChar(norreza.Order* p0, short p1, out char p2) { p2 = default; return default(bool); }
	internal static unsafe bool GetOTC_AgileInt16(norreza.Order* p0, short p1, out short p2) { p2 = default; return default(bool); }
	internal static unsafe bool GetOTC_AgileInt32(norreza.Order* p0, short p1, out int p2) { p2 = default; return default(bool); }
	internal static unsafe bool GetOTC_AgileInt64(norreza.Order* p0, short p1, out long p2) { p2 = default; return default(bool); }
	internal static unsafe bool GetOTC_AgileDouble(norreza.Order* p0, short p1, out double p2) { p2 = default; return default(bool); }
	/// <summary>
	/// On a false result the out string is null.
	/// </summary>
	internal static unsafe bool GetOTC_AgileString(norreza.Order* p0, short p1, out string p2) { p2 = default; return default(bool); }
}
[NativeCppClass] internal unsafe partial struct OrderDefaultEntriesRoot { }
[NativeCppClass] internal unsafe partial struct OrderDefaultEntryRoot { }
[NativeCppClass]
internal unsafe partial struct OrderFeedMode
{
	/// <summary>
	/// OrderFeedModeEnum has no named members, so only its default 0 or cast values exist.
	/// </summary>
	internal enum OrderFeedModeEnum { }
}
internal static unsafe partial class OrderPassingStateNative
{
	/// <summary>
	/// Both arguments share one pointer type, so reversed arguments still compile.
	/// </summary>
	internal static unsafe void Copy(norreza.AEnum_OrderPassingState* p0, norreza.AEnum_OrderPassingState* p1) { }
	internal static unsafe void Initialize(norreza.AEnum_OrderPassingState* p0) { }
}
[NativeCppClass] internal unsafe partial struct OrdersSubscriptionHandle { }
[NativeCppClass] internal unsafe partial struct PriceFeedCacheHandle { }
[NativeCppClass]
internal unsafe partial struct PriceSource
{
	/// <summary>
	/// PriceSourceEnum has three members with the implicit values 0, 1 and 2 in declaration order.
	/// </summary>
	internal enum PriceSourceEnum
	{
		/// <summary>
		/// DirectMarket is 0, so it is default(PriceSourceEnum).
		/// </summary>
		DirectMarket,
		DirectAndSpreads,
		DirectAndSwitchedLegs,
	}
}
[NativeCppClass] internal unsafe partial struct ProductCatalogHandle { }
[NativeCppClass] internal unsafe partial struct ProductListHandle { }
[NativeCppClass] internal unsafe partial struct ProductPointer { }
[NativeCppClass] internal unsafe partial struct ProfitLossCalculatorHandle { }
[NativeCppClass] internal unsafe partial struct QuotePointer { }
[NativeCppClass] internal unsafe partial struct RFQCReplyEventArgs { }
[NativeCppClass] internal unsafe partial struct RegisterUserFailedEventArgs { }
[NativeCppClass] internal unsafe partial struct RegisterUserOrdersEventArgs { }
[NativeCppClass] internal unsafe partial struct RegisterUserTimeoutEventArgs { }
[NativeCppClass] internal unsafe partial struct RequestFillsFailureEventArgs { }
[NativeCppClass] internal unsafe partial struct RequestSODFailureEventArgs { }
[NativeCppClass] internal unsafe partial struct RequestSeriesCreateMessageEventArgs { }
[NativeCppClass] internal unsafe partial struct RequestSessionIdFailureEventArgs { }
[NativeCppClass] internal unsafe partial struct RfqReplyPointer { }
[NativeCppClass] internal unsafe partial struct RolloverCleanupEventArgs { }
[NativeCppClass] internal unsafe partial struct SOLMEDEXUserLimitUpdateEventArgs { }
[NativeCppClass] internal unsafe partial struct ServerKey { }
[NativeCppClass] internal unsafe partial struct SpreadObserver { }
[NativeCppClass] internal unsafe partial struct SupportedGWsDownloadedFromSSEEventArgs { }
[NativeCppClass]
internal unsafe partial struct TTI_CryptoDH
{
	[NativeCppClass] internal unsafe partial struct CryptoDH { }
}
[NativeCppClass] internal unsafe partial struct TT_UUID { }
internal static unsafe partial class TimerFacade
{
	/// <summary>
	/// The lowercase method takes no arguments and has an empty body.
	/// </summary>
	internal static unsafe void shutdown() { }
}
[NativeCppClass] internal unsafe partial struct TmStruct { }
[NativeCppClass] internal unsafe partial struct TraderLimitUpdateEventArgs { }
[NativeCppClass] internal unsafe partial struct TraderPointer { }
internal static unsafe partial class UnsafeNativeMethods
{
	/// <summary>
	/// Together, this and NativeModule.GetLegCount let a contract's legs be enumerated, though the
	/// list pointer is null as written.
	/// </summary>
	internal static unsafe NativeContracts.LegList* Contract_nativeLegList(NativeContracts.Contract* p0) { return default(NativeContracts.LegList*); }
	/// <summary>
	/// This takes a managed subscription and dispatcher, and the pointer it returns matches the
	/// first parameter of NativeModule.RequestContracts.
	/// </summary>
	internal static unsafe LanvoVan.JALVOZO.SharedInstrumentCatalogSubscription_NativeObserver* new_SharedInstrumentCatalogSubscription_NativeObserver(LanvoVan.JALVOZO.PriceFeedSharedInstrumentCatalogSubscription p0, LanvoVan.JALVOZO.Dispatcher p1) { return default(LanvoVan.JALVOZO.SharedInstrumentCatalogSubscription_NativeObserver*); }
	/// <summary>
	/// This returns a null SeriesID pointer, so it cannot yet feed NativePriceCalculator without a
	/// null check.
	/// </summary>
	internal static unsafe norreza.SeriesID* Contract_key(NativeContracts.Contract* p0) { return default(norreza.SeriesID*); }
}
[NativeCppClass] internal unsafe partial struct UserID { }
[NativeCppClass] internal unsafe partial struct UserInfoPointer { }
[NativeCppClass] internal unsafe partial struct UserMGTsDownloadedEventArgs { }
[NativeCppClass] internal unsafe partial struct WordBits { }
[NativeCppClass] internal unsafe partial struct XTraderHandle { }
[NativeCppClass] internal unsafe partial struct _EXCEPTION_POINTERS { }
[NativeCppClass] internal unsafe partial struct _RTL_CRITICAL_SECTION { }
[NativeCppClass] internal unsafe partial struct _variant_t { }
[NativeCppClass] internal unsafe partial struct abg { }
[NativeCppClass] internal unsafe partial struct agz { }
internal static unsafe partial class boost_ns
{
	/// <summary>
	/// FillRecord and OrderRecord each have a destroy method. delete takes void*, so any pointer
	/// converts to it implicitly.
	/// </summary>
	internal static unsafe void DestroyFillRecord(boost.FillRecord* p0) { }
	internal static unsafe void delete(void* p0) { }
	internal static unsafe void DestroyOrderRecord(boost.OrderRecord* p0) { }
	/// <summary>
	/// The four state checks each take an OrderFeedHandling.BasicOrder pointer and return false, so
	/// an order reads as not held, not rejected, not expired and not staged.
	/// </summary>
	internal static unsafe bool IsOrderOnHold(OrderFeedHandling.BasicOrder* p0) { return default(bool); }
	internal static unsafe bool IsOrderHoldInRejected(OrderFeedHandling.BasicOrder* p0) { return default(bool); }
	internal static unsafe bool IsOrderExpired(OrderFeedHandling.BasicOrder* p0) { return default(bool); }
	internal static unsafe bool IsOrderStagedDescendant(OrderFeedHandling.BasicOrder* p0) { return default(bool); }
}
[NativeCppClass] internal unsafe partial struct cna { }
[NativeCppClass] internal unsafe partial struct cnb { }
[NativeCppClass] internal unsafe partial struct dde { }
[NativeCppClass] internal unsafe partial struct ddq { }
[NativeCppClass] internal unsafe partial struct ecy { }
[NativeCppClass] internal unsafe partial struct edx { }
[NativeCppClass] internal unsafe partial struct hbk { }
[NativeCppClass] internal unsafe partial struct in_addr { }
internal static unsafe partial class module_globals
{
	/// <summary>
	/// bhia returns false for every SeriesID pointer.
	/// </summary>
	internal static unsafe bool bhia(norreza.SeriesID* p0) { return default(bool); }
	/// <summary>
	/// The int flow is checked against the SeriesID, and the result is false as written.
	/// </summary>
	internal static unsafe bool IsValidFlow(norreza.SeriesID* p0, int p1) { return default(bool); }
}
[NativeCppClass] internal unsafe partial struct tagVARIANT { }
internal static unsafe partial class tt_cs_jalvozo
{
	/// <summary>
	/// A new empty List is built on every call, so callers never get null and can enumerate the
	/// result at once. Changes to one returned list are never seen in another.
	/// </summary>
	internal static unsafe System.Collections.Generic.IList<LanvoVan.JALVOZO.Order> GetOrderListFromSnapshot(LanvoVan.JALVOZO.Session p0, boost.CunHandle* p1) { return new System.Collections.Generic.List<LanvoVan.JALVOZO.Order>(); }
}
[NativeCppClass] internal unsafe partial struct type_info { }
[NativeCppClass] internal unsafe partial struct xt_exception { }
