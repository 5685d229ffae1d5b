// Stand-ins for the native functions of the core that the managed layer calls through Module1; the core is not in this project.
// Written in Module1's own pattern: a pointer passed in comes back, anything else gives its default value.
using System;

internal partial class Module1
{
    internal static unsafe ContractHandlerObserver* @new(int p0) { return default(ContractHandlerObserver*); }
    internal static unsafe NativeLayouts.bfi* @new(ulong p0) { return default(NativeLayouts.bfi*); }
    /// <summary>
    /// A static pointer field with no initializer reads as null until some code stores a category
    /// in it; MiscCategory, NetworkCategory, SystemCategory, AnlaCategory and AriyCategory start
    /// the same way.
    /// </summary>
    internal static unsafe boost.system.error_category* AnuzCategory;
    /// <summary>
    /// Hands back p0 untouched and reads neither p1 nor p2, so AppendString(AppendString(s, 3,
    /// 'x'), 2, 'y') returns s with its contents as before.
    /// </summary>
    internal static unsafe NativeLayouts.StdString* AppendString(NativeLayouts.StdString* p0, ulong p1, sbyte p2) { return p0; }
    /// <summary>
    /// Stores nothing: after the call, the holder at p0 does not refer to the pool at p1.
    /// </summary>
    internal static unsafe void AssignBblPool(boost.BblHolder* p0, tt_smq_ns.MMSharedPool* p1) { }
    /// <summary>
    /// Writes no bits: the WordBits at p0 keeps its prior contents whatever the other five
    /// arguments are.
    /// </summary>
    internal static unsafe void AssignBitsFromString(WordBits* p0, NativeLayouts.StdString* p1, ulong p2, ulong p3, int p4, int p5) { }
    /// <summary>
    /// Copies nothing from p1 into p0; each Assign method shown here leaves its destination exactly
    /// as it was.
    /// </summary>
    internal static unsafe void AssignDdr(NativeLayouts.ddr* p0, NativeLayouts.ddr* p1) { }
    /// <summary>
    /// Returns the variant pointer it was given without reading the product type at p1, so the
    /// result never reflects that type.
    /// </summary>
    internal static unsafe boost.DxxVariant* AssignDxxFromProductTypeCore(boost.DxxVariant* p0, xt_ns.ProductType.Value* p1) { return p0; }
    /// <summary>
    /// p1 points to a C string pointer, but it is dereferenced at neither level, so a null p1 goes
    /// through without a fault.
    /// </summary>
    internal static unsafe boost.DxxVariant* AssignDxxFromStringCore(boost.DxxVariant* p0, sbyte** p1) { return p0; }
    internal static unsafe void AssignEwyBlock(NativeLayouts.NativeLayoutBlock32_11* p0, NativeLayouts.NativeLayoutBlock32_11* p1) { }
    internal static unsafe void AssignFbh(NativeLayouts.tr1.fbh* p0, NativeLayouts.tr1.fbh* p1) { }
    internal static unsafe void AssignFld(NativeLayouts.tr1.fld* p0, NativeLayouts.tr1.fld* p1) { }
    internal static unsafe void AssignFunctionObject(boost.eqo* p0, boost.eqo* p1) { }
    internal static unsafe void AssignTr1Ccy(NativeLayouts.tr1.ccy* p0, NativeLayouts.tr1.ccy* p1) { }
    internal static unsafe void AssignTr1Cdb(NativeLayouts.tr1.cdb* p0, NativeLayouts.tr1.cdb* p1) { }
    internal static unsafe void AssignTr1Cde(NativeLayouts.tr1.cde* p0, NativeLayouts.tr1.cde* p1) { }
    internal static unsafe void AssignTr1Cdh(NativeLayouts.tr1.cdh* p0, NativeLayouts.tr1.cdh* p1) { }
    internal static unsafe void AssignTr1Cdk(NativeLayouts.tr1.cdk* p0, NativeLayouts.tr1.cdk* p1) { }
    internal static unsafe void AssignTr1Cdn(NativeLayouts.tr1.cdn* p0, NativeLayouts.tr1.cdn* p1) { }
    internal static unsafe void AssignTr1Cdq(NativeLayouts.tr1.cdq* p0, NativeLayouts.tr1.cdq* p1) { }
    internal static unsafe void AssignTr1Cdt(NativeLayouts.tr1.cdt* p0, NativeLayouts.tr1.cdt* p1) { }
    internal static unsafe void AssignTr1Cdw(NativeLayouts.tr1.cdw* p0, NativeLayouts.tr1.cdw* p1) { }
    internal static unsafe void AssignTr1HandleBase(NativeLayouts.tr1.Tr1HandleBase* p0, NativeLayouts.tr1.Tr1HandleBase* p1) { }
    /// <summary>
    /// Attaching changes no field of the holder, and DetachPoolPointer is also empty, so the
    /// holder's state stays the same whether or not the calls are paired.
    /// </summary>
    internal static unsafe void AttachPoolPointer(tt_coreutils_ns.detail.PoolPointerHolder* p0) { }
    /// <summary>
    /// Neither the name at p1 nor the streamable at p2 is written to the stream at p0.
    /// </summary>
    internal static unsafe void AttachStreamableCore(tt_stream_ns.Stream* p0, sbyte* p1, tt_stream_ns.Streamable* p2) { }
    /// <summary>
    /// Returns a null node for any record and pointer; InsertDxwNode accepts such a value as well,
    /// since its body reads none of its arguments.
    /// </summary>
    internal static unsafe NativeLayouts.DxwNode* BuildDxwNode(NativeLayouts.NativeRecord32_34* p0, NativeLayouts.DxvPointer* p1) { return default(NativeLayouts.DxwNode*); }
    /// <summary>
    /// BuyNode overloads are picked by both pointer types: a NativeRecord32_25 with a
    /// FillMapEntrySource selects this one, and the same record with another NativeRecord32_25
    /// selects the later one. Every version returns null and allocates nothing.
    /// </summary>
    internal static unsafe void* BuyNode(NativeLayouts.NativeRecord32_25* p0, NativeLayouts.FillMapEntrySource* p1) { return default(void*); }
    internal static unsafe void CleanupAtlModule(ATL.CAtlModule* p0) { }
    /// <summary>
    /// None of the Clear methods shown here touch their argument, so a container, node or iterator
    /// keeps its entries and links after the call.
    /// </summary>
    internal static unsafe void ClearDciEntries(NativeLayouts.dci* p0) { }
    internal static unsafe void ClearEwoEntries(NativeLayouts.ewo* p0) { }
    internal static unsafe void ClearFsrNode(NativeLayouts.NativeRecord8_14* p0) { }
    internal static unsafe void ClearNodeRef(NativeLayouts.KeyedValueNodeRef* p0) { }
    internal static unsafe void ClearOperationQueue(boost.asio.detail.fhf* p0) { }
    internal static unsafe void ClearReverseIterator(NativeLayouts.FillMapReverseIterator* p0) { }
    internal static unsafe void ClearTr1ContainerBase(NativeLayouts.tr1.Tr1ContainerBase* p0) { }
    internal static unsafe void ClearTr1QueueBase(NativeLayouts.tr1.Tr1QueueBase* p0) { }
    /// <summary>
    /// Returns 0 for any handle and closes nothing; in Win32 terms 0 is the failure value, and
    /// GetLastError here also returns 0.
    /// </summary>
    internal static unsafe int CloseHandle(void* p0) { return default(int); }
    /// <summary>
    /// Constructs nothing at p0 from the entries at p1 and p2, so the memory at p0 keeps whatever
    /// bytes it held, initialized or not.
    /// </summary>
    internal static unsafe void ConstructAttachmentCopy(NativeLayouts.NativeValue* p0, NativeLayouts.AttachmentEntry* p1, NativeLayouts.AttachmentEntry* p2) { }
    internal static unsafe void ConstructAttachmentEntry(NativeLayouts.AttachmentEntryBase* p0, xt_ns.AgileStreamable.AttachmentId* p1, boost.SharedDataBuffer* p2) { }
    internal static unsafe void ConstructDxwNode(NativeLayouts.DxwNode* p0, sbyte** p1, xt_ns.ServerLoginInfo* p2) { }
    internal static unsafe void ConstructEntry(NativeLayouts.FillMapEntry* p0, NativeLayouts.FillMapEntrySource* p1) { }
    internal static unsafe void ConstructKeyedValue(NativeLayouts.KeyedValueBase* p0, NativeLayouts.StdString* p1, NativeLayouts.StringNode* p2) { }
    /// <summary>
    /// The CopyConstruct methods write nothing to p0, so the copy target keeps its prior bytes.
    /// </summary>
    internal static unsafe void CopyConstructDxv(NativeLayouts.DxvPointer* p0, NativeLayouts.DxvPointer* p1) { }
    internal static unsafe void CopyConstructLegAccount(ofh_ns.LegAccountInfo* p0, ofh_ns.LegAccountInfo* p1) { }
    internal static unsafe void CopyConstructSpread(xt_ns.SpreadInfo* p0, xt_ns.SpreadInfo* p1) { }
    internal static unsafe void CopyConstructZr(boost.ZrPointer* p0, boost.ZrPointer* p1) { }
    /// <summary>
    /// Returns p0, the first of the three pointers, not p2; the tag struct is taken by value and is
    /// not read.
    /// </summary>
    internal static unsafe ofh_ns.LegAccountInfo* CopyLegAccounts(ofh_ns.LegAccountInfo* p0, ofh_ns.LegAccountInfo* p1, ofh_ns.LegAccountInfo* p2, NativeLayouts._Nonscalar_ptr_iterator_tag p3) { return p0; }
    /// <summary>
    /// Gives back p0 with no string copied; CopyRangeUncheckedCore differs only by an extra int p4
    /// and behaves the same way.
    /// </summary>
    internal static unsafe NativeLayouts.StdString* CopyRangeCheckedCore(NativeLayouts.StdString* p0, NativeLayouts.StdString* p1, NativeLayouts.StdString* p2, NativeLayouts.SgAllocator* p3, NativeLayouts._Nonscalar_ptr_iterator_tag p4) { return p0; }
    internal static unsafe NativeLayouts.StdString* CopyRangeUncheckedCore(NativeLayouts.StdString* p0, NativeLayouts.StdString* p1, NativeLayouts.StdString* p2, NativeLayouts.SgAllocator* p3, int p4, NativeLayouts._Nonscalar_ptr_iterator_tag p5) { return p0; }
    /// <summary>
    /// Returns a null Exception for any status; C# code that throws that result raises a
    /// NullReferenceException instead.
    /// </summary>
    internal static unsafe System.Exception CreateAsyncOperationError(NativeContracts.Status* p0) { return default(System.Exception); }
    /// <summary>
    /// Returns null and leaves the clientConfigInfo field as it was; this body does not link the
    /// two.
    /// </summary>
    internal static unsafe ttm.client.cTTMClientConfigInfo* CreateDefaultClientConfig() { return default(ttm.client.cTTMClientConfigInfo*); }
    /// <summary>
    /// Frees nothing between p0 and p1, and the allocator at p2 is not called.
    /// </summary>
    internal static unsafe void DeallocateRange(boost.ZrPointer* p0, boost.ZrPointer* p1, NativeLayouts.BqdAllocator* p2, NativeLayouts._Nonscalar_ptr_iterator_tag p3) { }
    internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0) { }
    /// <summary>
    /// Each Destroy method shown here leaves its argument intact: no member teardown runs and no
    /// memory is returned, so calling one twice on the same pointer is as empty as calling it once.
    /// </summary>
    internal static unsafe void DestroyAbbContents(NativeLayouts.AbbAllocator* p0) { }
    internal static unsafe void DestroyAbcContents(NativeLayouts.AbcAllocator* p0) { }
    internal static unsafe void DestroyAttachmentMap(NativeLayouts.AttachmentMap* p0) { }
    internal static unsafe void DestroyAxjContents(NativeLayouts.AxjType* p0) { }
    internal static unsafe void DestroyChildOrders(ofh_ns.ChildOrderInfo* p0, ofh_ns.ChildOrderInfo* p1, NativeLayouts.AxhAllocator* p2, NativeLayouts._Nonscalar_ptr_iterator_tag p3) { }
    internal static unsafe void DestroyChildrenOrderRange(ofh_ns.ChildrenOrderInfo* p0, ofh_ns.ChildrenOrderInfo* p1, NativeLayouts.AphAllocator* p2, NativeLayouts._Nonscalar_ptr_iterator_tag p3) { }
    internal static unsafe void DestroyCryptoDHMembers(TTI_CryptoDH.CryptoDH* p0) { }
    internal static unsafe void DestroyDxvMembers(NativeLayouts.DxvPointer* p0) { }
    internal static unsafe void DestroyDxyContainer(NativeLayouts.DxyContainer* p0) { }
    internal static unsafe void DestroyDxzMap(NativeLayouts.DxzMap* p0) { }
    internal static unsafe void DestroyDyeVector(NativeLayouts.DyeVector* p0) { }
    internal static unsafe void DestroyDytItem(boost.io.detail.DytItem* p0) { }
    /// <summary>
    /// DestroyException, DisposeException and ReleaseException take the same exception pointer
    /// type, and all three leave it as it was.
    /// </summary>
    internal static unsafe void DestroyException(NativeLayouts.exception* p0) { }
    internal static unsafe void DestroyFillMap(NativeLayouts.FillMap* p0) { }
    internal static unsafe void DestroyKeyedValue(NativeLayouts.KeyedValueBase* p0) { }
    internal static unsafe void DestroyStreamable(tt_stream_ns.Streamable* p0) { }
    internal static unsafe void DestroyTr1Ccy(NativeLayouts.tr1.ccy* p0) { }
    internal static unsafe void DestroyTr1Cdb(NativeLayouts.tr1.cdb* p0) { }
    internal static unsafe void DestroyTr1Cde(NativeLayouts.tr1.cde* p0) { }
    internal static unsafe void DestroyTr1Cdh(NativeLayouts.tr1.cdh* p0) { }
    internal static unsafe void DestroyTr1Cdk(NativeLayouts.tr1.cdk* p0) { }
    internal static unsafe void DestroyTr1Cdn(NativeLayouts.tr1.cdn* p0) { }
    internal static unsafe void DestroyTr1Cdq(NativeLayouts.tr1.cdq* p0) { }
    internal static unsafe void DestroyTr1Cdt(NativeLayouts.tr1.cdt* p0) { }
    internal static unsafe void DestroyTr1Cdw(NativeLayouts.tr1.cdw* p0) { }
    internal static unsafe void DestroyTr1Cea(NativeLayouts.tr1.cea* p0) { }
    internal static unsafe void DestroyTr1Ceb(NativeLayouts.tr1.ceb* p0) { }
    internal static unsafe void DestroyTr1Cec(NativeLayouts.tr1.cec* p0) { }
    internal static unsafe void DestroyTr1Ced(NativeLayouts.tr1.ced* p0) { }
    internal static unsafe void DestroyTr1Cee(NativeLayouts.tr1.cee* p0) { }
    /// <summary>
    /// The tr1 Destroy methods differ by name as well as by type, so each call names the layout it
    /// targets; none of them reads its pointer, so even null is accepted.
    /// </summary>
    internal static unsafe void DestroyTr1Cef(NativeLayouts.tr1.cef* p0) { }
    internal static unsafe void DestroyTr1Ceg(NativeLayouts.tr1.ceg* p0) { }
    internal static unsafe void DestroyTr1Ceh(NativeLayouts.tr1.ceh* p0) { }
    internal static unsafe void DestroyTr1Cei(NativeLayouts.tr1.cei* p0) { }
    internal static unsafe void DestroyTr1Cej(NativeLayouts.tr1.cej* p0) { }
    internal static unsafe void DestroyTr1Cel(NativeLayouts.tr1.cel* p0) { }
    internal static unsafe void DestroyTr1Cet(NativeLayouts.tr1.cet* p0) { }
    internal static unsafe void DestroyTr1Cew(NativeLayouts.tr1.cew* p0) { }
    internal static unsafe void DestroyTr1Cez(NativeLayouts.tr1.cez* p0) { }
    internal static unsafe void DestroyTr1Cfc(NativeLayouts.tr1.cfc* p0) { }
    internal static unsafe void DestroyTr1Cfg(NativeLayouts.tr1.cfg* p0) { }
    internal static unsafe void DestroyTr1Cfj(NativeLayouts.tr1.cfj* p0) { }
    internal static unsafe void DestroyTr1Cfm(NativeLayouts.tr1.cfm* p0) { }
    internal static unsafe void DestroyUserId(UserID* p0) { }
    internal static unsafe void DestroyZqAllocator(NativeLayouts.ZqAllocator* p0) { }
    /// <summary>
    /// Runs no field teardown on the order, so the order's memory and contents outlast the call.
    /// </summary>
    internal static unsafe void DestructBasicOrder(ofh_ns.BasicOrder* p0) { }
    internal static unsafe void DestructBuffer(NativeLayouts.bfi* p0) { }
    internal static unsafe void DestructChildrenOrderInfo(ofh_ns.ChildrenOrderInfo* p0) { }
    internal static unsafe void DestructEntry(NativeLayouts.FillMapEntry* p0) { }
    /// <summary>
    /// The fill at p0 is left whole; DestructEntry and DestructChildrenOrderInfo behave the same
    /// way.
    /// </summary>
    internal static unsafe void DestructFill(ofh_ns.Fill* p0) { }
    internal static unsafe void DetachPoolPointer(tt_coreutils_ns.detail.PoolPointerHolder* p0) { }
    internal static unsafe void DisposeBbyBlock(NativeLayouts.NativeLayoutBlock32_02* p0) { }
    internal static unsafe void DisposeBufferBase(NativeLayouts.BufferBase* p0) { }
    internal static unsafe void DisposeException(NativeLayouts.exception* p0) { }
    /// <summary>
    /// DeleteCriticalSection, InitializeCriticalSection, EnterCriticalSection and
    /// LeaveCriticalSection all have empty bodies, so paired Enter and Leave calls give no mutual
    /// exclusion between threads.
    /// </summary>
    internal static unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0) { }
    /// <summary>
    /// An untyped pointer field with no initializer, so it holds null until some code stores an
    /// address in it.
    /// </summary>
    internal static unsafe void* ErrorReportHook;
    /// <summary>
    /// Returns 0L for every key, including a null key pointer, since neither the map nor the key is
    /// read.
    /// </summary>
    internal static unsafe long FindAttachmentByKey(NativeLayouts.AttachmentMap* p0, short* p1) { return default(long); }
    /// <summary>
    /// Returns a null tree node for any string key, so the result is the same for an empty map and
    /// a full one.
    /// </summary>
    internal static unsafe NativeLayouts.FillMapTree._Node* FindLowerBound(NativeLayouts.FillMap* p0, NativeLayouts.StdString* p1) { return default(NativeLayouts.FillMapTree._Node*); }
    /// <summary>
    /// The FindNodeByKey overloads are told apart by the container pointer type: DxzMap gives the
    /// void* version and KeyedValueTree the nint version. Both yield zero, which for nint is
    /// (nint)0.
    /// </summary>
    internal static unsafe void* FindNodeByKey(NativeLayouts.DxzMap* p0, NativeLayouts.StdString* p1) { return default(void*); }
    internal static unsafe nint FindNodeByKey(NativeLayouts.KeyedValueTree* p0, NativeLayouts.StdString* p1) { return default(nint); }
    internal static unsafe void FreeNodeRef(NativeLayouts.KeyedValueNodeRef* p0) { }
    internal static unsafe void FreePoolBuffer(tt_smq_ns.MMSharedPool.aqq* p0) { }
    /// <summary>
    /// Returns null on every call, so no two calls ever yield one shared finder instance.
    /// </summary>
    internal static unsafe ContractFinder* GetContractFinderInstance() { return default(ContractFinder*); }
    /// <summary>
    /// Returns 0 for any date; two different dates both give 0.
    /// </summary>
    internal static unsafe int GetDateTicks(NativeContracts.Date* p0) { return default(int); }
    /// <summary>
    /// Returns 0, which in Win32 terms reads as no error, whatever call failed before it.
    /// </summary>
    internal static unsafe uint GetLastError() { return default(uint); }
    /// <summary>
    /// Returns null rather than the value of the SystemCategory field; here the two are
    /// independent.
    /// </summary>
    internal static unsafe boost.system.error_category* GetSystemCategoryInstance() { return default(boost.system.error_category*); }
    /// <summary>
    /// The fill at p1 is not passed on to the observer at p0, so this call does no fill-added work.
    /// </summary>
    internal static unsafe void HandleFillAdded(LanvoVan.JALVOZO.FillsSubscriptionNativeObserver* p0, ofh_ns.Fill* p1) { }
    /// <summary>
    /// The locale arrives as a long value, and no count is changed.
    /// </summary>
    internal static unsafe void IncrementLocaleReference(long p0) { }
    internal static unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0) { }
    /// <summary>
    /// The record at p0 is not written, so its fields hold whatever the memory already contained.
    /// </summary>
    internal static unsafe void InitializeRecord(NativeRecord8_21* p0) { }
    /// <summary>
    /// Inserts nothing: the map at p0 keeps its size whether the bool is true or false.
    /// </summary>
    internal static unsafe void InsertDxwNode(NativeLayouts.DxzMap* p0, NativeLayouts.DyyPair* p1, NativeLayouts.DxwNode* p2, bool p3) { }
    /// <summary>
    /// Returns false for every order, because the order's fields are never read.
    /// </summary>
    internal static unsafe bool IsBasicOrderWorking(ofh_ns.BasicOrder* p0) { return default(bool); }
    internal static unsafe void JALVOZOSession_unsubscribe_UserSubscriptionReplies(LanvoVan.JALVOZO.Internal.OnRegisterUserListener_NativeObserver* p0) { }
    internal static unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0) { }
    /// <summary>
    /// No operation is carried out for any value of p2, so neither function buffer changes.
    /// </summary>
    internal static unsafe void ManageFunctionPointer(boost.detail.function.function_buffer* p0, boost.detail.function.function_buffer* p1, boost.detail.function.functor_manager_operation_type p2) { }
    internal static unsafe boost.system.error_category* MiscCategory;
    /// <summary>
    /// Returns 0 and leaves the output at p4 unwritten, whatever the other arguments are.
    /// </summary>
    internal static unsafe ulong MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, void* p4, int p5) { return default(ulong); }
    /// <summary>
    /// Takes no argument and changes no state in this class.
    /// </summary>
    internal static unsafe void NativeSetAPILicense() { }
    internal static unsafe boost.system.error_category* NetworkCategory;
    /// <summary>
    /// The iterator at p0 is not moved: an offset of 5 or of -5 leaves it where it was.
    /// </summary>
    internal static unsafe void OffsetDxr(NativeLayouts.DxrIterator* p0, long p1) { }
    /// <summary>
    /// The spread vector at p0 keeps its length, and p1 is not copied in.
    /// </summary>
    internal static unsafe void PushSpread(NativeLayouts.SpreadVector* p0, xt_ns.SpreadInfo* p1) { }
    /// <summary>
    /// Returns normally for any code and flags, so the code after the call keeps running.
    /// </summary>
    internal static unsafe void RaiseException(uint p0, uint p1, uint p2, void* p3) { }
    /// <summary>
    /// ReadCoreClass and WriteCoreClass neither read from nor write to the stream, so a write
    /// followed by a read carries none of the object's values across.
    /// </summary>
    internal static unsafe void ReadCoreClass(CoreClass* p0, tt_stream_ns.FasterWireStreamBase* p1) { }
    /// <summary>
    /// Each Read…CodeBuffer method returns the default of its return type without reading the
    /// buffer; ReadOrderStatusCodeBuffer, for example, gives default(OrderStatus) for every buffer.
    /// </summary>
    internal static unsafe LanvoVan.JALVOZO.FillTransaction ReadFillTransCodeBuffer(AgileNS.FillTransCodeBuffer* p0) { return default(LanvoVan.JALVOZO.FillTransaction); }
    internal static unsafe LanvoVan.JALVOZO.OrderSource ReadOrderSourceCodeBuffer(AgileNS.OrderSourceCodeBuffer* p0) { return default(LanvoVan.JALVOZO.OrderSource); }
    internal static unsafe LanvoVan.JALVOZO.OrderStatus ReadOrderStatusCodeBuffer(AgileNS.OrderStatusCodeBuffer* p0) { return default(LanvoVan.JALVOZO.OrderStatus); }
    internal static unsafe LanvoVan.JALVOZO.OrderStatusModifier ReadOrderStatusModifierCodeBuffer(AgileNS.OrderStatusModifierCodeBuffer* p0) { return default(LanvoVan.JALVOZO.OrderStatusModifier); }
    internal static unsafe LanvoVan.JALVOZO.OrderType ReadOrderTypeCodeBuffer(AgileNS.OrderTypeCodeBuffer* p0) { return default(LanvoVan.JALVOZO.OrderType); }
    internal static unsafe LanvoVan.JALVOZO.PartialFill ReadPartFillCodeBuffer(AgileNS.PartFillCodeBuffer* p0) { return default(LanvoVan.JALVOZO.PartialFill); }
    /// <summary>
    /// Returns 0 on each call, so the difference between two readings is always 0.
    /// </summary>
    internal static unsafe long ReadPreciseClock() { return default(long); }
    internal static unsafe void ReleaseAqc(NativeLayouts.aqc* p0) { }
    internal static unsafe void ReleaseException(NativeLayouts.exception* p0) { }
    internal static unsafe void ReleaseLegAccountInfo(ofh_ns.LegAccountInfo* p0) { }
    internal static unsafe void ReleaseManagedHandle(ManagedHandle* p0) { }
    /// <summary>
    /// Nothing about the order or the connection changes, whatever the bool p2 says.
    /// </summary>
    internal static unsafe void ReleaseOrderForConnection(ofh_ns.BasicOrder* p0, NativeContracts.IConnectionInfo* p1, bool p2) { }
    internal static unsafe void ReleaseQueueEntryPtr(tt_smq_ns.MMSharedPool.QueueEntryPtr* p0) { }
    /// <summary>
    /// Returns 0 and adds no count; the semaphore handle arrives as a long rather than as a
    /// pointer.
    /// </summary>
    internal static unsafe int ReleaseSemaphore(long p0, int p1, long p2) { return default(int); }
    internal static unsafe void ReleaseTr1BufferBase(NativeLayouts.tr1.Tr1BufferBase* p0) { }
    internal static unsafe void ReleaseTr1HandleBase(NativeLayouts.tr1.Tr1HandleBase* p0) { }
    /// <summary>
    /// Reports nothing: neither the error code at p0 nor the text at p1 is read.
    /// </summary>
    internal static unsafe void ReportErrorCodeCore(boost.system.error_code* p0, sbyte* p1) { }
    internal static unsafe void ResetBcaToNull(NativeLayouts.NativeRecord8_05* p0) { }
    /// <summary>
    /// ResetDydIterator and ResetDydIteratorAlt have the same signature, and both leave the
    /// iterator as it was.
    /// </summary>
    internal static unsafe void ResetDydIteratorAlt(NativeLayouts.DydIterator* p0) { }
    internal static unsafe void ResetDydIterator(NativeLayouts.DydIterator* p0) { }
    internal static unsafe void ResetNodeHead(NativeLayouts.AttachmentNodeHead* p0) { }
    internal static unsafe void ResetReverseIterator(NativeLayouts.FillMapReverseIterator* p0) { }
    /// <summary>
    /// Returns false for every key id and value, and the object at p0 keeps its old value.
    /// </summary>
    internal static unsafe bool SetCoreValue(CoreClass* p0, short p1, NativeLayouts.StdString* p2, bool p3) { return default(bool); }
    /// <summary>
    /// Frees nothing; a null result from SysAllocStringByteLen can be passed too, since the pointer
    /// is not read.
    /// </summary>
    internal static unsafe void SysFreeString(char* p0) { }
    internal static unsafe boost.system.error_category* SystemCategory;
    /// <summary>
    /// The slot index p0 is not released, and nothing is returned.
    /// </summary>
    internal static unsafe void TlsFree(uint p0) { }
    /// <summary>
    /// Each TryGet method returns false and never writes through its out pointer, so after int v =
    /// 7; TryGetIntValue(obj, id, &amp;v, false) the variable still holds 7.
    /// </summary>
    internal static unsafe bool TryGetAggregateContainerValue(CoreClass* p0, short p1, tt_coreclass_ns.AggregateAgileContainer* p2, bool p3) { return default(bool); }
    internal static unsafe bool TryGetCharValue(CoreClass* p0, short p1, char* p2, bool p3) { return default(bool); }
    internal static unsafe bool TryGetDoubleValue(CoreClass* p0, short p1, double* p2, bool p3) { return default(bool); }
    internal static unsafe bool TryGetIntValue(CoreClass* p0, short p1, int* p2, bool p3) { return default(bool); }
    internal static unsafe bool TryGetLongValue(CoreClass* p0, short p1, long* p2, bool p3) { return default(bool); }
    internal static unsafe bool TryGetShortValue(CoreClass* p0, short p1, short* p2, bool p3) { return default(bool); }
    /// <summary>
    /// Returns p0 rather than a pointer past copied elements; no element is copied and the long p4
    /// is not read.
    /// </summary>
    internal static unsafe ofh_ns.LegAccountInfo* UninitializedCopyLegAccounts(ofh_ns.LegAccountInfo* p0, ofh_ns.LegAccountInfo* p1, ofh_ns.LegAccountInfo* p2, NativeLayouts.ApfAllocator* p3, long p4, NativeLayouts._Nonscalar_ptr_iterator_tag p5) { return p0; }
    /// <summary>
    /// The spread and Zr versions have the same shape and also return p0.
    /// </summary>
    internal static unsafe xt_ns.SpreadInfo* UninitializedCopySpreads(xt_ns.SpreadInfo* p0, xt_ns.SpreadInfo* p1, xt_ns.SpreadInfo* p2, NativeLayouts.SpreadAllocator* p3, long p4, NativeLayouts._Nonscalar_ptr_iterator_tag p5) { return p0; }
    internal static unsafe boost.ZrPointer* UninitializedCopyZr(boost.ZrPointer* p0, boost.ZrPointer* p1, boost.ZrPointer* p2, NativeLayouts.BqdAllocator* p3, long p4, NativeLayouts._Nonscalar_ptr_iterator_tag p5) { return p0; }
    /// <summary>
    /// Fills no element: neither the count p1 nor the value at p2 is used, so the range at p0 stays
    /// unwritten.
    /// </summary>
    internal static unsafe void UninitializedFillLegAccounts(ofh_ns.LegAccountInfo* p0, ulong p1, ofh_ns.LegAccountInfo* p2, NativeLayouts.ApfAllocator* p3, long p4, NativeLayouts._Nonscalar_ptr_iterator_tag p5) { }
    /// <summary>
    /// Returns 0 and leaves the destination variant unchanged.
    /// </summary>
    internal static unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1) { return default(int); }
    /// <summary>
    /// Does not set up the variant; its bytes keep whatever the memory held.
    /// </summary>
    internal static unsafe void VariantInit(tagVARIANT* p0) { }
    /// <summary>
    /// Returns false for any buffer and length, and no bytes are appended.
    /// </summary>
    internal static unsafe bool WriteBuffer(NTLSStorage.FastStreamBuffer* p0, sbyte* p1, int p2) { return default(bool); }
    /// <summary>
    /// The Write overloads are chosen by the first pointer type: a FastStreamBuffer* picks one
    /// version and a cTTMDataStreamingReader* the other. Neither version reads the value pointer.
    /// </summary>
    internal static unsafe void WriteCharValue(NTLSStorage.FastStreamBuffer* p0, char* p1) { }
    internal static unsafe void WriteCharValue(ttm.api.cTTMDataStreamingReader* p0, char* p1) { }
    internal static unsafe void WriteCoreClass(CoreClass* p0, tt_stream_ns.FasterWireStreamBase* p1) { }
    internal static unsafe void WriteDoubleValue(NTLSStorage.FastStreamBuffer* p0, double* p1) { }
    internal static unsafe void WriteDoubleValue(ttm.api.cTTMDataStreamingReader* p0, double* p1) { }
    /// <summary>
    /// Writes nothing for the eight-byte wrapper at p1.
    /// </summary>
    internal static unsafe void WriteEightByteIntegerValue(tt_stream_ns.Stream* p0, tt_stream_ns.detail.EightByteIntegerWrapper* p1) { }
    internal static unsafe void WriteLongValue(NTLSStorage.FastStreamBuffer* p0, long* p1) { }
    internal static unsafe void WriteLongValue(ttm.api.cTTMDataStreamingReader* p0, long* p1) { }
    internal static unsafe void WriteShortValue(NTLSStorage.FastStreamBuffer* p0, short* p1) { }
    internal static unsafe void WriteShortValue(ttm.api.cTTMDataStreamingReader* p0, short* p1) { }
    /// <summary>
    /// The WriteStreamProperties overloads differ only in destination type; neither writes the
    /// properties at p0.
    /// </summary>
    internal static unsafe void WriteStreamProperties(tt_stream_ns.StreamProperties* p0, NTLSStorage.FastStreamBuffer* p1) { }
    internal static unsafe void WriteStreamProperties(tt_stream_ns.StreamProperties* p0, ttm.api.cTTMDataStreamingWriter* p1) { }
    internal static unsafe void __ExceptionPtrCopy(void* p0, void* p1) { }
    /// <summary>
    /// The function pointer is neither stored nor called, so _atexit_m(&amp;AtExitCleanup)
    /// registers nothing, and AtExitCleanup does not run at exit because of this call.
    /// </summary>
    internal static unsafe void _atexit_m(delegate*<void> p0) { }
    /// <summary>
    /// Returns without throwing for any error code.
    /// </summary>
    internal static unsafe void _com_issue_error(int p0) { }
    /// <summary>
    /// Returns 0 for any two byte strings, which is the value a comparison of this kind uses for
    /// equal strings.
    /// </summary>
    internal static unsafe int _mbscmp(byte* p0, byte* p1) { return default(int); }
    /// <summary>
    /// A pointer-to-pointer field with no initializer: it reads as null, so it must be set before
    /// any code reads the feed pointer it holds.
    /// </summary>
    internal static unsafe ofh_ns.IOrderFeed** avcd;
    /// <summary>
    /// Copies no key from p1 to p0, so both ConnectionKey structs keep their values.
    /// </summary>
    internal static unsafe void aveg(NativeContracts.ConnectionKey* p0, NativeContracts.ConnectionKey* p1) { }
    internal static unsafe void avej(boost.WrPointer* p0) { }
    /// <summary>
    /// avet and aveu have the same signature, and both leave the proxy unchanged.
    /// </summary>
    internal static unsafe void avet(AutotoolsCriteriaProxy* p0) { }
    internal static unsafe void aveu(AutotoolsCriteriaProxy* p0) { }
    internal static unsafe void avjn(NativeLayouts.acv* p0) { }
    internal static unsafe void avkj(NativeLayouts.tr1.afy* p0) { }
    internal static unsafe void avkl(NativeLayouts.tr1.agb* p0) { }
    internal static unsafe void avkn(NativeLayouts.tr1.agf* p0) { }
    /// <summary>
    /// Each of the tr1 layout methods from avkj to avma takes one pointer and does nothing with it.
    /// </summary>
    internal static unsafe void avlu(NativeLayouts.tr1.ahd* p0) { }
    internal static unsafe void avlw(NativeLayouts.tr1.ahf* p0) { }
    internal static unsafe void avly(NativeLayouts.tr1.ahg* p0) { }
    internal static unsafe void avma(NativeLayouts.tr1.ahl* p0) { }
    internal static unsafe void avmt(NativeLayouts.aeh* p0) { }
    /// <summary>
    /// Nothing is moved from one buffer base to the other.
    /// </summary>
    internal static unsafe void avng(NativeLayouts.BufferBase* p0, NativeLayouts.BufferBase* p1) { }
    /// <summary>
    /// Returns 0 for any module, instance and id.
    /// </summary>
    internal static unsafe int avnm(ATL.abp* p0, HINSTANCE__* p1, uint p2) { return default(int); }
    /// <summary>
    /// Returns null for any string key.
    /// </summary>
    internal static unsafe void* avoa(NativeLayouts.acv* p0, NativeLayouts.StdString* p1) { return default(void*); }
    /// <summary>
    /// Writes no value into the range at p0, and the count p1 is not read.
    /// </summary>
    internal static unsafe void avrv(NativeLayouts.YeRange* p0, ulong p1, NativeLayouts.YeValue* p2) { }
    internal static unsafe void avsd(NativeLayouts.ajc* p0) { }
    /// <summary>
    /// Same as avrv, with the extra position p1 passed by value and also not read.
    /// </summary>
    internal static unsafe void avtk(NativeLayouts.YeRange* p0, NativeLayouts.yk p1, ulong p2, NativeLayouts.YeValue* p3) { }
    /// <summary>
    /// Returns a null instance handle for any arguments.
    /// </summary>
    internal static unsafe HINSTANCE__* awrr(uint p0, int p1) { return default(HINSTANCE__*); }
    internal static unsafe void awug(tt_datatable_ns.DataTableMsg* p0) { }
    /// <summary>
    /// Returns 0UL for any key.
    /// </summary>
    internal static unsafe ulong axna(NativeLayouts.bhj* p0, NativeLayouts.StdString* p1) { return default(ulong); }
    internal static unsafe void axrv(int p0) { }
    /// <summary>
    /// The string at p0 keeps its contents, whatever ulong values are passed.
    /// </summary>
    internal static unsafe void axsh(NativeLayouts.StdString* p0, NativeLayouts.StdString* p1, ulong p2, ulong p3) { }
    internal static unsafe void babk(NativeLayouts.cty* p0) { }
    internal static unsafe void babu(NativeLayouts.ctw* p0) { }
    internal static unsafe void baeh(tt_usersetup.UserInfoEntry* p0) { }
    internal static unsafe void bafb(NativeLayouts.tr1.aha* p0) { }
    internal static unsafe void bagj(NativeLayouts.tr1.cwq* p0) { }
    internal static unsafe void bagy(tt_usersetup.LoginInfo* p0) { }
    /// <summary>
    /// The GatewayListData at p0 is left as it was.
    /// </summary>
    internal static unsafe void bagz(LanvoVan.JALVOZO.GatewayListData* p0) { }
    internal static unsafe void baha(NativeLayouts.NativeLayoutBlock32_03* p0) { }
    /// <summary>
    /// Returns 0L for any block and key.
    /// </summary>
    internal static unsafe long bail(NativeLayouts.NativeLayoutBlock32_17* p0, xt_ns.ConnectionKey* p1) { return default(long); }
    internal static unsafe void baiq(NativeLayouts.NativeRecord8_06* p0) { }
    internal static unsafe void bajq(NativeLayouts.NativeRecord8_20* p0) { }
    internal static unsafe void bake(NativeLayouts.NativeRecord8_20* p0) { }
    /// <summary>
    /// Both balf overloads return 0 for any pair. Which one binds depends on whether both keys are
    /// NativeContracts or both are xt_ns ConnectionKey pointers; a mix of the two types matches
    /// neither.
    /// </summary>
    internal static unsafe int balf(NativeContracts.ConnectionKey* p0, NativeContracts.ConnectionKey* p1) { return default(int); }
    internal static unsafe int balf(xt_ns.ConnectionKey* p0, xt_ns.ConnectionKey* p1) { return default(int); }
    internal static unsafe void balu(tt_usersetup.CheckVersionInfoEntry* p0) { }
    internal static unsafe void bamk(NativeLayouts.tr1.Tr1CyvPointer* p0) { }
    internal static unsafe void bamo(NativeLayouts.tr1.Tr1CzaPointer* p0) { }
    internal static unsafe void bano(NativeLayouts.tr1.Tr1CzaPointer* p0, xt_monitor.ITrace* p1, NativeLayouts.tr1._Ref_count_base* p2) { }
    internal static unsafe void baol(NativeSmartPointer* p0) { }
    internal static unsafe void baoo(NativeLayouts.tr1.Tr1CyuPointer* p0) { }
    /// <summary>
    /// Returns a null field pointer for any field id and int.
    /// </summary>
    internal static unsafe NativeContracts.Field* baqu(NativeContracts.MktData* p0, NativeContracts.FieldID.FieldIDEnum p1, int p2) { return default(NativeContracts.Field*); }
    /// <summary>
    /// The barl overloads differ in the type of p1: a short variable binds the short version, and
    /// an int, including a literal such as 5, binds the int version. Both return false and leave
    /// the handle unwritten.
    /// </summary>
    internal static unsafe bool barl(CoreClass* p0, int p1, tt_agileenum_ns.PriceDisplayTypeHandle* p2, bool p3) { return default(bool); }
    internal static unsafe bool barl(CoreClass* p0, short p1, tt_agileenum_ns.PriceDisplayTypeHandle* p2, bool p3) { return default(bool); }
    /// <summary>
    /// Neither bart overload writes an int value to its stream.
    /// </summary>
    internal static unsafe void bart(NTLSStorage.FastStreamBuffer* p0, int* p1) { }
    internal static unsafe void bart(ttm.api.cTTMDataStreamingReader* p0, int* p1) { }
    internal static unsafe void bazy(NativeLayouts.ddw* p0) { }
    /// <summary>
    /// Returns p0 without storing the subscription or the dispatcher, so this call keeps no
    /// reference to either; bbfi then does nothing with the same pointer.
    /// </summary>
    internal static unsafe LanvoVan.JALVOZO.OfhObserver* bbfh(LanvoVan.JALVOZO.OfhObserver* p0, LanvoVan.JALVOZO.GatewayListSubscription p1, LanvoVan.JALVOZO.Dispatcher p2) { return p0; }
    internal static unsafe void bbfi(LanvoVan.JALVOZO.OfhObserver* p0) { }
    /// <summary>
    /// bbfn and bbfo mirror bbfh and bbfi for ContractHandlerObserver: the first returns p0
    /// unchanged and the second has no effect.
    /// </summary>
    internal static unsafe ContractHandlerObserver* bbfn(ContractHandlerObserver* p0, LanvoVan.JALVOZO.GatewayListSubscription p1, LanvoVan.JALVOZO.Dispatcher p2) { return p0; }
    internal static unsafe void bbfo(ContractHandlerObserver* p0) { }
    internal static unsafe void bdzq(NativeLayouts.cvv* p0) { }
    internal static unsafe void bdzu(NativeLayouts.cvv* p0) { }
    /// <summary>
    /// Copies nothing between the two ancestor blocks.
    /// </summary>
    internal static unsafe void beba(ofh_ns.AncestorBlock* p0, ofh_ns.AncestorBlock* p1) { }
    internal static unsafe void bebd(NativeLayouts.ebp* p0) { }
    /// <summary>
    /// Returns p0, not p2, and no ancestor block is copied.
    /// </summary>
    internal static unsafe ofh_ns.AncestorBlock* bebt(ofh_ns.AncestorBlock* p0, ofh_ns.AncestorBlock* p1, ofh_ns.AncestorBlock* p2, NativeLayouts.ebc* p3, long p4, NativeLayouts._Nonscalar_ptr_iterator_tag p5) { return p0; }
    internal static unsafe void begb(NativeLayouts.ecx* p0) { }
    internal static unsafe void bego(NativeLayouts.ecw* p0) { }
    internal static unsafe void begx(NativeLayouts.edb* p0) { }
    internal static unsafe void beia(ofh_ns.OrderRoutingResult* p0, ofh_ns.OrderRoutingResult* p1, NativeLayouts.edg* p2, NativeLayouts._Nonscalar_ptr_iterator_tag p3) { }
    /// <summary>
    /// beif and beih leave the containers at p0 as they were for any leg list; beiy and bejb do the
    /// same.
    /// </summary>
    internal static unsafe void beif(NativeLayouts.ecx* p0, NativeLayouts.SizedBlock8_25* p1, NativeLayouts.ecf p2, norreza.LegList* p3) { }
    internal static unsafe void beih(NativeLayouts.ecw* p0, NativeLayouts.SizedBlock8_24* p1, NativeLayouts.ecg p2, norreza.FullLegList* p3) { }
    internal static unsafe void beiy(NativeLayouts.ecx* p0, norreza.LegList* p1) { }
    internal static unsafe void bejb(NativeLayouts.ecw* p0, norreza.FullLegList* p1) { }
    /// <summary>
    /// bejt and bejv return p0; neither the allocator nor the count is read.
    /// </summary>
    internal static unsafe norreza.LegList* bejt(norreza.LegList* p0, norreza.LegList* p1, norreza.LegList* p2, NativeLayouts.edc* p3, long p4, NativeLayouts._Nonscalar_ptr_iterator_tag p5) { return p0; }
    internal static unsafe norreza.FullLegList* bejv(norreza.FullLegList* p0, norreza.FullLegList* p1, norreza.FullLegList* p2, NativeLayouts.ede* p3, long p4, NativeLayouts._Nonscalar_ptr_iterator_tag p5) { return p0; }
    /// <summary>
    /// beli and belm move no elements for any pair of long offsets.
    /// </summary>
    internal static unsafe void beli(norreza.LegList* p0, norreza.LegList* p1, norreza.LegList* p2, long p3, long p4) { }
    internal static unsafe void belm(norreza.FullLegList* p0, norreza.FullLegList* p1, norreza.FullLegList* p2, long p3, long p4) { }
    /// <summary>
    /// Returns null rather than p2, which is not read.
    /// </summary>
    internal static unsafe norreza.FullLeg* belv(NativeLayouts.ect p0, NativeLayouts.ect p1, norreza.FullLeg* p2, NativeLayouts.NativeCopyForwarder* p3, NativeLayouts._Nonscalar_ptr_iterator_tag p4) { return default(norreza.FullLeg*); }
    /// <summary>
    /// Returns null for any attachment range.
    /// </summary>
    internal static unsafe tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* bemq(NativeLayouts.nc p0, NativeLayouts.nc p1, tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment* p2, NativeLayouts.bfk* p3, NativeLayouts._Nonscalar_ptr_iterator_tag p4) { return default(tt_coreclass_ns.AgileAttachmentContainer.AgileAttachment*); }
    /// <summary>
    /// Returns p0, and the buffer at p1 is not copied in.
    /// </summary>
    internal static unsafe NativeLayouts.bfi* bemw(NativeLayouts.bfi* p0, NativeLayouts.bfi* p1) { return p0; }
    internal static unsafe void DestroyAttachmentContainer(NativeLayouts.bfi* p0) { }
    internal static unsafe void bezy(NativeContracts.OrderLeg* p0, NativeContracts.OrderLeg* p1) { }
    internal static unsafe void bfcy(ATL.CAtlModule* p0) { }
    /// <summary>
    /// bfnm and bfod both return p0 for any three leg pointers.
    /// </summary>
    internal static unsafe NativeContracts.OrderLeg* bfnm(NativeContracts.OrderLeg* p0, NativeContracts.OrderLeg* p1, NativeContracts.OrderLeg* p2, NativeLayouts._Nonscalar_ptr_iterator_tag p3) { return p0; }
    internal static unsafe NativeContracts.OrderLeg* bfod(NativeContracts.OrderLeg* p0, NativeContracts.OrderLeg* p1, NativeContracts.OrderLeg* p2, NativeLayouts._Nonscalar_ptr_iterator_tag p3) { return p0; }
    internal static unsafe void bfsa(boost.asio.detail.fhd* p0) { }
    internal static unsafe void bfsc(boost.asio.detail.fhl* p0) { }
    internal static unsafe void bfyb(NativeLayouts.aqc* p0, NativeLayouts.aqc* p1) { }
    /// <summary>
    /// Returns a null pointer-to-pointer, not p2.
    /// </summary>
    internal static unsafe NativeContracts.IConnectionInfo** bfyq(NativeLayouts.OuIterator p0, NativeLayouts.OuIterator p1, NativeContracts.IConnectionInfo** p2, NativeLayouts.AgtAllocator* p3, NativeLayouts._Nonscalar_ptr_iterator_tag p4) { return default(NativeContracts.IConnectionInfo**); }
    /// <summary>
    /// Returns p0 and does not use the allocator at p3.
    /// </summary>
    internal static unsafe NativeContracts.OrderLeg* bfyr(NativeContracts.OrderLeg* p0, NativeContracts.OrderLeg* p1, NativeContracts.OrderLeg* p2, NativeLayouts.few* p3, NativeLayouts._Nonscalar_ptr_iterator_tag p4) { return p0; }
    /// <summary>
    /// Returns null price data for any range.
    /// </summary>
    internal static unsafe NativeContracts.TAS_PriceData* bfyt(NativeLayouts.SizedBlock8_02 p0, NativeLayouts.SizedBlock8_02 p1, NativeContracts.TAS_PriceData* p2, NativeLayouts.fey* p3, NativeLayouts._Nonscalar_ptr_iterator_tag p4) { return default(NativeContracts.TAS_PriceData*); }
    internal static unsafe norreza.AEnum_ProdGroups* bgaa(NativeLayouts.ph p0, NativeLayouts.ph p1, norreza.AEnum_ProdGroups* p2, NativeLayouts.bik* p3, NativeLayouts._Nonscalar_ptr_iterator_tag p4) { return default(norreza.AEnum_ProdGroups*); }
    internal static unsafe void bgfh(NativeLayouts.tr1.hbn* p0) { }
    internal static unsafe void bgfw(NativeLayouts.tr1.hbq* p0) { }
    /// <summary>
    /// bgfy and bggc copy nothing between blocks of the same layout.
    /// </summary>
    internal static unsafe void bgfy(NativeLayouts.NativeLayoutBlock32_03* p0, NativeLayouts.NativeLayoutBlock32_03* p1) { }
    internal static unsafe void bggc(NativeLayouts.NativeLayoutBlock32_17* p0, NativeLayouts.NativeLayoutBlock32_17* p1) { }
    internal static unsafe void bggh(NativeLayouts.NativeRecord8_18* p0) { }
    /// <summary>
    /// Inserts no entry for the connection key at p2.
    /// </summary>
    internal static unsafe void bggs(NativeLayouts.NativeLayoutBlock32_03* p0, NativeLayouts.hbr* p1, NativeContracts.ConnectionKey* p2) { }
    /// <summary>
    /// Returns null for any key, so a lookup never finds an entry.
    /// </summary>
    internal static unsafe void* bggt(NativeLayouts.NativeLayoutBlock32_03* p0, NativeContracts.ConnectionKey* p1) { return default(void*); }
    internal static unsafe void bgiy(NativeLayouts.NativeRecord8_06* p0) { }
    /// <summary>
    /// Returns false on each call.
    /// </summary>
    internal static unsafe bool bgts() { return default(bool); }
    /// <summary>
    /// Returns null for any ulong, including 0, and nothing is allocated.
    /// </summary>
    internal static unsafe void* bgwa(ulong p0) { return default(void*); }
    /// <summary>
    /// Returns null for any int; Order.ToText in this document turns a null like this into
    /// string.Empty instead of reading through it.
    /// </summary>
    internal static unsafe sbyte* GetGatewayAlias(int p0) { return default(sbyte*); }
    internal static unsafe sbyte* GetGatewayName(int p0) { return default(sbyte*); }
    /// <summary>
    /// Returns null, and no currency code is read.
    /// </summary>
    internal static unsafe sbyte* GetPrimaryCurrencyCode() { return default(sbyte*); }
    /// <summary>
    /// Returns false on each call.
    /// </summary>
    internal static unsafe bool IsLocalModeEnabled() { return default(bool); }
    internal static unsafe void bhbz(long p0) { }
    /// <summary>
    /// Returns false for any pointer, including null.
    /// </summary>
    internal static unsafe bool bhcq(void* p0) { return default(bool); }
    /// <summary>
    /// Returns null for any series id.
    /// </summary>
    internal static unsafe void* bhcr(norreza.SeriesID* p0) { return default(void*); }
    internal static unsafe void bhqo(norreza.SourceHistoryDetails* p0) { }
    /// <summary>
    /// Nothing is copied between the two history details.
    /// </summary>
    internal static unsafe void bhrb(norreza.SourceHistoryDetails* p0, norreza.SourceHistoryDetails* p1) { }
    internal static unsafe void bhri(NativeLayouts.dch* p0, NativeLayouts.SizedBlock8_23* p1) { }
    internal static unsafe void bhrj(NativeLayouts.dch* p0, NativeLayouts.SizedBlock8_23* p1) { }
    /// <summary>
    /// bhrk and bhrl leave the forwarder and the legs unchanged.
    /// </summary>
    internal static unsafe void bhrk(NativeLayouts.NativeCopyForwarder* p0, norreza.FullLeg* p1) { }
    internal static unsafe void bhrl(NativeLayouts.NativeCopyForwarder* p0, norreza.FullLeg* p1, norreza.FullLeg* p2) { }
    internal static unsafe void bhsu(norreza.AEnum_LICENSE_TYPE* p0) { }
    internal static unsafe void bhsy(NativeLayouts.bik* p0, norreza.AEnum_ProdGroups* p1) { }
    internal static unsafe void bhsz(NativeLayouts.bik* p0, norreza.AEnum_ProdGroups* p1, norreza.AEnum_ProdGroups* p2) { }
    /// <summary>
    /// The bhtc overloads differ by stream type, and neither writes anything of the streamable.
    /// </summary>
    internal static unsafe void bhtc(NTLSStorage.FastStreamBuffer* p0, tt_stream_ns.BlackBoxStreamable* p1) { }
    internal static unsafe void bhtc(ttm.api.cTTMDataStreamingWriter* p0, tt_stream_ns.BlackBoxStreamable* p1) { }
    /// <summary>
    /// Returns p0 without reading the text at p1.
    /// </summary>
    internal static unsafe NativeLayouts.bcz* brbc(NativeLayouts.bcz* p0, sbyte* p1) { return p0; }
    /// <summary>
    /// A static bool with no initializer, so it is false until some code sets it;
    /// s_bAskUserWhenExceptionUnhandled starts false the same way.
    /// </summary>
    internal static bool checkedModeEnabled;
    /// <summary>
    /// Null at start, and CreateDefaultClientConfig does not fill it.
    /// </summary>
    internal static unsafe ttm.client.cTTMClientConfigInfo* clientConfigInfo;
    /// <summary>
    /// Returns null, so no event queue is handed out.
    /// </summary>
    internal static unsafe NativeContracts.EventQueue* getXTMonitorQueue() { return default(NativeContracts.EventQueue*); }
    /// <summary>
    /// A pointer to a long with no initializer, so it is null until assigned.
    /// </summary>
    internal static unsafe long* globalHandle;
    /// <summary>
    /// Returns 0 for every input; htonl(1) and htonl(0x01020304) both give 0.
    /// </summary>
    internal static unsafe uint htonl(uint p0) { return default(uint); }
    /// <summary>
    /// Returns p0 itself, whatever byte p1 and length p2 are given, because the buffer is not
    /// scanned.
    /// </summary>
    internal static unsafe sbyte* memchr(sbyte* p0, sbyte p1, ulong p2) { return p0; }
    /// <summary>
    /// Copies no bytes, so the destination keeps its contents whatever the sizes p1 and p3 are.
    /// </summary>
    internal static unsafe void memcpy_s(sbyte* p0, ulong p1, sbyte* p2, ulong p3) { }
    internal static unsafe void memmove_s(sbyte* p0, ulong p1, sbyte* p2, ulong p3) { }
    /// <summary>
    /// Moves nothing and returns a null char*, not the destination p0.
    /// </summary>
    internal static unsafe char* memmove(void* p0, void* p1, ulong p2) { return default(char*); }
    /// <summary>
    /// Like avcd, a pointer-to-pointer field that stays null until set.
    /// </summary>
    internal static unsafe ofh_ns.IOrderFeed** orderFeedHolder;
    internal static bool s_bAskUserWhenExceptionUnhandled;
    /// <summary>
    /// Copies nothing into p0, and the text at p2 is not read.
    /// </summary>
    internal static unsafe void strcpy_s(sbyte* p0, ulong p1, sbyte* p2) { }
    /// <summary>
    /// Returns 0 and copies no characters.
    /// </summary>
    internal static unsafe int strncpy_s(sbyte* p0, ulong p1, sbyte* p2, ulong p3) { return default(int); }
    /// <summary>
    /// Frees neither pointer.
    /// </summary>
    internal static unsafe void delete(void* p0, void* p1) { }
    internal static unsafe boost.system.error_category* AnlaCategory;
    internal static unsafe boost.system.error_category* AriyCategory;
    /// <summary>
    /// Not unsafe and takes no arguments; its body is empty, so calling it at any time changes
    /// nothing.
    /// </summary>
    internal static void AtExitCleanup() { }
    /// <summary>
    /// Returns null and allocates no node for the attachment entry.
    /// </summary>
    internal static unsafe void* BuyAttachmentNode(NativeLayouts.NativeRecord32_22* p0, NativeLayouts.AttachmentEntry* p1) { return default(void*); }
    /// <summary>
    /// The overload for a NativeRecord32_30 with a KeyedValue; like the other BuyNode versions, it
    /// returns null.
    /// </summary>
    internal static unsafe void* BuyNode(NativeLayouts.NativeRecord32_30* p0, NativeLayouts.KeyedValue* p1) { return default(void*); }
    internal static unsafe void* BuyNode(NativeLayouts.NativeRecord32_25* p0, NativeLayouts.NativeRecord32_25* p1) { return default(void*); }
    /// <summary>
    /// Returns null on each call.
    /// </summary>
    internal static unsafe void* GetBusinessLayer() { return default(void*); }
    /// <summary>
    /// Returns null, as GetSystemCategoryInstance does.
    /// </summary>
    internal static unsafe boost.system.error_category* GetGenericCategoryInstance() { return default(boost.system.error_category*); }
    /// <summary>
    /// Returns the key pointer it was given.
    /// </summary>
    internal static unsafe CSpreadKey* GetSpreadKey(CSpreadKey* p0) { return p0; }
    /// <summary>
    /// InsertAttachmentNode, InsertNode and InsertNodeAt add nothing to their containers, and the
    /// node pointer passed in is not linked in.
    /// </summary>
    internal static unsafe void InsertAttachmentNode(NativeLayouts.AttachmentMap* p0, NativeLayouts.AttachmentIterator* p1, void* p2, bool p3) { }
    internal static unsafe void InsertNode(NativeLayouts.FillMap* p0, NativeLayouts.FillMapIterator* p1, NativeLayouts.NativeLayoutBlock8_45 p2, void* p3) { }
    internal static unsafe void InsertNodeAt(NativeLayouts.KeyedValueTree* p0, NativeLayouts.KeyedValueIterator* p1, NativeLayouts.NativeLayoutBlock8_50 p2, void* p3) { }
    /// <summary>
    /// Returns false and leaves the output string at p2 unwritten for every name style.
    /// </summary>
    internal static unsafe bool ParseProductName(void* p0, norreza.ProdID* p1, NativeLayouts.StdString* p2, xt_fmt.NameStyle.Enum p3) { return default(bool); }
    /// <summary>
    /// Sends nothing and leaves the return codes at p1 as they were.
    /// </summary>
    internal static unsafe void SendSpreadRequest(void* p0, xt_ns.ASReturnCodes* p1, CSpreadKey* p2) { }
    /// <summary>
    /// Returns null for any text and length, and nothing is allocated.
    /// </summary>
    internal static unsafe char* SysAllocStringByteLen(sbyte* p0, uint p1) { return default(char*); }
    /// <summary>
    /// Returns 0 for any string, including null.
    /// </summary>
    internal static unsafe uint SysStringByteLen(char* p0) { return default(uint); }
    /// <summary>
    /// Returns 0, writes no bytes to p4 and leaves the int at p7 unwritten.
    /// </summary>
    internal static unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7) { return default(int); }
    /// <summary>
    /// Inserts nothing into the block at p0 for either value of p3.
    /// </summary>
    internal static unsafe void bajy(NativeLayouts.NativeLayoutBlock32_17* p0, NativeLayouts.cxo* p1, void* p2, bool p3) { }
    /// <summary>
    /// Returns null for any connection key.
    /// </summary>
    internal static unsafe void* baki(NativeLayouts.bqx* p0, xt_ns.ConnectionKey* p1) { return default(void*); }
    internal static unsafe void bgin(NativeLayouts.NativeLayoutBlock32_03* p0, NativeLayouts.bre* p1, NativeLayouts.NativeLayoutBlock8_75 p2, void* p3) { }
    /// <summary>
    /// Returns null for any pair.
    /// </summary>
    internal static unsafe void* bgje(NativeLayouts.bqt* p0, NativeLayouts.brf* p1) { return default(void*); }
    /// <summary>
    /// Writes nothing to the string at p1 or to the ushort at p2.
    /// </summary>
    internal static unsafe void bgsm(void* p0, NativeLayouts.StdString* p1, ushort* p2) { }
    /// <summary>
    /// Returns false for any pointer.
    /// </summary>
    internal static unsafe bool bgsn(void* p0) { return default(bool); }
    /// <summary>
    /// Returns a null string pointer.
    /// </summary>
    internal static unsafe NativeLayouts.StdString* bgso(void* p0) { return default(NativeLayouts.StdString*); }
    /// <summary>
    /// Takes no arguments and returns null on each call.
    /// </summary>
    internal static unsafe void* bgul() { return default(void*); }
}
