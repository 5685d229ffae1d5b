/*
 * Provides the static helpers that native code in this assembly calls through raw pointers. Most
 * Environment and Context callbacks ignore their arguments and return fixed values such as null,
 * zero, false, true or -1. A few read shared native state through routines such as bgts, bgul and
 * avcd. The string helpers convert between multibyte and UTF-16 text with MultiByteToWideChar and
 * WideCharToMultiByte, and compare text with _mbscmp. The GCHandle helpers keep a JALVOZO or
 * ManagedRunnable object reachable while a native slot holds its handle as a plain pointer, so
 * each Alloc needs exactly one matching Free. Most of the iterator helpers treat the first
 * pointer-sized word of a struct as its whole state, so copying, stepping and comparing all act on
 * that one word.
 */
using LanvoVan.JALVOZO;
using LanvoVan.JALVOZO.Autospreader;
using System;
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// Takes the flag and returns without storing it, so the engine context is the same whether
    /// true or false is passed.
    /// </summary>
    internal static unsafe void IgnoreEngineContextFlag(IAutospreaderEngineContext *context, [MarshalAs(UnmanagedType.U1)] bool value) {
        return;
    }

    internal static unsafe void IgnoreEngineContextSecondFlag(IAutospreaderEngineContext *context, [MarshalAs(UnmanagedType.U1)] bool value) {
        return;
    }

    /// <summary>
    /// Hands native callers a null name, so any caller must check for null before reading
    /// characters.
    /// </summary>
    internal static unsafe sbyte *EnvironmentGetName(se_ns.IEnvironment *environment) {
        return null;
    }

    /// <summary>
    /// Discards the user name, so a later EnvironmentAcceptsUser or EnvironmentGetName call does
    /// not see it.
    /// </summary>
    internal static unsafe void EnvironmentSetUserName(se_ns.IEnvironment *environment, NativeLayouts.StdString *userName) {
        return;
    }

    /// <summary>
    /// Returns true for every environment and user name, so no user is rejected by this check.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EnvironmentAcceptsUser(se_ns.IEnvironment *environment, NativeLayouts.StdString *userNamer) {
        return true;
    }

    /// <summary>
    /// Order-status, order and message notifications below all return at once, so nothing is
    /// recorded or forwarded for them.
    /// </summary>
    internal static unsafe void EnvironmentOnOrderStatus(se_ns.IEnvironment *environment, int value, ofh_ns.SyntheticOrder *order, ofh_ns.OrderStatusMsgStreamable *status) {
        return;
    }

    internal static unsafe void EnvironmentOnOrder(se_ns.IEnvironment *environment, norreza.Order *order) {
        return;
    }

    internal static unsafe void EnvironmentOnMessage(se_ns.IEnvironment *environment, int value, NativeLayouts.StdString *message) {
        return;
    }

    /// <summary>
    /// Never resolves a trader: result is left unwritten and false comes back, so callers must not
    /// read result after this call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EnvironmentResolveTrader(se_ns.IEnvironment *environment, NativeContracts.MemberGroupTrader *source, int number, ushort id, NativeContracts.MemberGroupTrader *result) {
        return false;
    }

    /// <summary>
    /// Reports failure for every name, and none of the four output strings or result is written.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EnvironmentResolveTraderByName(se_ns.IEnvironment *environment, NativeLayouts.StdString *name, int number, ushort id, NativeLayouts.StdString *first, NativeLayouts.StdString *second, NativeLayouts.StdString *third, NativeLayouts.StdString *fourth, NativeContracts.MemberGroupTrader *result) {
        return false;
    }

    internal static unsafe void EnvironmentSetValue(se_ns.IEnvironment *environment, ulong value) {
        return;
    }

    /// <summary>
    /// Returns no persistence object; callers must handle null before they dereference it.
    /// </summary>
    internal static unsafe ofh_ns.ConnectionPersistence* EnvironmentGetConnectionPersistence(se_ns.IEnvironment *environment) {
        return null;
    }

    internal static unsafe void EnvironmentQueryTrades(se_ns.IEnvironment *environment, NativeContracts.ContractInfo *contract, NativeContracts.XTTradeConsumer *consumer, NativeLayouts.yv *pOut) {
        return;
    }

    /// <summary>
    /// Always reports zero, and EnvironmentSetCount discards its value, so a count that is set is
    /// not read back here.
    /// </summary>
    internal static unsafe int EnvironmentGetCount(se_ns.IEnvironment *environment) {
        return 0;
    }

    internal static unsafe void EnvironmentSetCount(se_ns.IEnvironment *environment, int value) {
        return;
    }

    /// <summary>
    /// The MgtINI and impersonation manager getters both return null for any context.
    /// </summary>
    internal static unsafe NativeContracts.MgtINI* ContextGetMgtIni(AutospreaderAPIContext *context) {
        return null;
    }

    internal static unsafe se_ns.IImpersonationManager* ContextGetImpersonationManager(AutospreaderAPIContext *context) {
        return null;
    }

    /// <summary>
    /// Sent, changed and removed notifications for synthetic orders are accepted and dropped
    /// without touching the order.
    /// </summary>
    internal static unsafe void ContextOnSyntheticOrderSent(AutospreaderAPIContext *context, int value, ofh_ns.SyntheticOrder *order) {
        return;
    }

    internal static unsafe void ContextOnSyntheticOrderChanged(AutospreaderAPIContext *context, int value, ofh_ns.SyntheticOrder *order) {
        return;
    }

    internal static unsafe void ContextOnSyntheticOrderRemoved(AutospreaderAPIContext *context, int value, ofh_ns.SyntheticOrder *order) {
        return;
    }

    /// <summary>
    /// Returns -1 instead of a real index, so a caller that indexes with the result must test for
    /// the negative value first.
    /// </summary>
    internal static unsafe int ContextGetIndex(AutospreaderAPIContext *context) {
        return -1;
    }

    /// <summary>
    /// No engine is returned for any engineType, including valid ones.
    /// </summary>
    internal static unsafe se_ns.IEngine* ContextGetEngine(AutospreaderAPIContext *context, NativeContracts.EngineType engineType) {
        return null;
    }

    /// <summary>
    /// Overload without the int argument; like the three-argument form it returns without acting.
    /// </summary>
    internal static unsafe void ContextOnSyntheticOrderRemoved(AutospreaderAPIContext *context, ofh_ns.SyntheticOrder *order) {
        return;
    }

    /// <summary>
    /// Treats every exchange id as available, including negative or unknown ones.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ContextIsExchangeAvailable(AutospreaderAPIContext *context, int iExchange) {
        return true;
    }

    /// <summary>
    /// Counts the UTF-16 units that _str needs, plus one slot for a terminator. Calling
    /// MultiByteToWideChar with a null output buffer and size 0 returns the needed length without
    /// converting anything. For example, _count 5 that converts to 5 units returns 6. _count 0
    /// gives length 0 and no exception, so the result is 1. A zero length for a non-empty input
    /// means the conversion failed and raises ArgumentException. Counts above Int32.MaxValue are
    /// rejected first, because the cast to int would otherwise wrap.
    /// </summary>
    internal static unsafe ulong GetWideCharCount(sbyte *_str, ulong _count) {
        if ((ulong)_count > 2147483647ul) {
            throw new ArgumentOutOfRangeException("Size of string exceeds INT_MAX.");
        } else {
            ulong length;
            length = (ulong)MultiByteToWideChar(3u, 0u, _str, (int)_count, null, 0);
            if ((ulong)length == 0ul) {
                if ((ulong)_count != 0ul) {
                    throw new ArgumentException("Conversion from MultiByte to WideChar failed.  Please check the content of the string and/or locale settings.");
                }
            }

            return (ulong)length + 1ul;
        }
    }

    /// <summary>
    /// Returns true only for a non-null delegate whose invocation list has at least one entry. A
    /// null delegate, meaning no handlers are attached, returns false without calling
    /// GetInvocationList.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasSubscribers(Delegate del) {
        Delegate[] evtList;
        if (del == null) {
            return false;
        }

        evtList = del.GetInvocationList();
        if (evtList != null && evtList.Length > 0) {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Reads the bytes up to the first zero byte. A null pointer becomes an empty string instead of
    /// null, so callers never receive null from this method.
    /// </summary>
    internal static unsafe string ToManagedString(sbyte *pChar) {
        string result;
        if (pChar != null) {
            result = new string(pChar);
        } else {
            result = string.Empty;
        }

        return result;
    }

    /// <summary>
    /// The two criteria proxies are freed by different routines: aveu for the plain proxy and avet
    /// for the common proxy, which is cast to the plain type first.
    /// </summary>
    internal static unsafe void FreeCriteriaProxy(AutotoolsCriteriaProxy *proxy) {
        aveu(proxy);
    }

    internal static unsafe void FreeCommonCriteriaProxy(AutotoolsCommonCriteriaProxy *proxy) {
        avet((AutotoolsCriteriaProxy *)proxy);
    }

    /// <summary>
    /// Reports that no broker id is available and leaves brokerId unwritten.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ContextTryGetBrokerId(AutospreaderAPIContext *context, ushort *brokerId) {
        return false;
    }

    /// <summary>
    /// Ignores context and dereferences the pointer stored at avcd, so every context gets the same
    /// order feed.
    /// </summary>
    internal static unsafe ofh_ns.IOrderFeed* ContextGetOrderFeed(AutospreaderAPIContext *context) {
        return *(ofh_ns.IOrderFeed**)avcd;
    }

    /// <summary>
    /// Both order-log callbacks discard threadId, order and msg.
    /// </summary>
    internal static unsafe void ContextLogOrderInfo(AutospreaderAPIContext *context, int threadId, ofh_ns.SyntheticOrder *order, sbyte *msg) {
        return;
    }

    internal static unsafe void ContextLogOrderError(AutospreaderAPIContext *context, int threadId, ofh_ns.SyntheticOrder *order, sbyte *msg) {
        return;
    }

    internal static unsafe void ContextRefresh(AutospreaderAPIContext *context) {
        return;
    }

    internal static unsafe void ContextSetFilePath(AutospreaderAPIContext *context, NativeLayouts.StdString *sFilePath) {
        return;
    }

    /// <summary>
    /// Reports ready for every context, so callers that wait on this check go on at once.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ContextIsReady(AutospreaderAPIContext *context) {
        return true;
    }

    /// <summary>
    /// Succeeds only when bgts() is true and bgsn accepts the object from bgul(). In that case the
    /// string from bgso is copied into userName by axsh, with start 0 and the maximum ulong count.
    /// Then bgsm receives userName and companyId. On failure both outputs are left as the caller
    /// passed them.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ContextTryGetUserInfo(AutospreaderAPIContext *context, NativeLayouts.StdString *userName, ushort *companyId) {
        if (bgts() && bgsn(bgul())) {
            NativeLayouts.StdString *offset;
            offset = bgso(bgul());
            axsh(userName, offset, 0ul, 18446744073709551615ul);
            bgsm(bgul(), userName, companyId);
            return true;
        }

        return false;
    }

    /// <summary>
    /// OBOInfo objects and aas entries are both destroyed through avjn after a cast to acv, so the
    /// two types must share that layout.
    /// </summary>
    internal static unsafe void DestroyOboInfo(tt_usermanager.OBOInfo *info) {
        avjn((NativeLayouts.acv *)info);
    }

    internal static unsafe void DestroyAasEntry(NativeLayouts.aas *entry) {
        avjn((NativeLayouts.acv *)entry);
    }

    internal static unsafe void ContextShowMessage(AutospreaderAPIContext *context, NativeLayouts.StdString *strMessage) {
        return;
    }

    /// <summary>
    /// The value getter returns 0, the connection mode getter returns mode 0, and the connection
    /// info getter returns null, for any context.
    /// </summary>
    internal static unsafe ulong ContextGetValue(AutospreaderAPIContext *context) {
        return 0ul;
    }

    /// <summary>
    /// Spread order submission and connection creation return without using their arguments, and
    /// creationCallback is never invoked.
    /// </summary>
    internal static unsafe void ContextSubmitSpreadOrders(AutospreaderAPIContext *context, NativeLayouts.bjs *orders, NativeContracts.ExchangeContractInfo *info, sbyte *spreadId, int spreadExchId) {
        return;
    }

    internal static unsafe se_ns.IEnvironment.ConnectionMode ContextGetConnectionMode(AutospreaderAPIContext *context) {
        return (se_ns.IEnvironment.ConnectionMode)0;
    }

    internal static unsafe void ContextCreateConnection(AutospreaderAPIContext *context, NativeContracts.BrokerGatewayPair brokerGateway, NativeLayouts.StdString *userName, sbyte *member, sbyte *group, sbyte *trader, boost.aau *creationCallback) {
        return;
    }

    internal static unsafe NativeContracts.IConnectionInfo* ContextGetConnectionInfo(AutospreaderAPIContext *context, int exchangeId) {
        return null;
    }

    /// <summary>
    /// Copies only the first pointer word of the container into result, which then serves as an
    /// iterator over it.
    /// </summary>
    internal static unsafe NativeLayouts.OuIterator *CopyAbaIterator(NativeLayouts.AbaAllocator *self, NativeLayouts.OuIterator *result) {
        *(void **)result = *(void **)self;
        return result;
    }

    /// <summary>
    /// The fill pointer is the first word of the record.
    /// </summary>
    internal static unsafe ofh_ns.Fill* GetFillPointer(boost.FillRecord *record) {
        return *(ofh_ns.Fill**)record;
    }

    /// <summary>
    /// Allocates a normal GCHandle so the JALVOZO object stays reachable while native code holds
    /// only the raw pointer written into handle. Each call must be matched by exactly one
    /// FreeApiHandle, or the object is never collected.
    /// </summary>
    internal static unsafe abg *AllocateApiHandle(abg *handle, LanvoVan.JALVOZO.JALVOZO t) {
        IntPtr h = (IntPtr)GCHandle.Alloc(t);
        *(void**)handle = h.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the handle stored in the slot and then nulls the slot, so the slot no longer refers to
    /// the freed handle. A second call would rebuild a GCHandle from the null pointer.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeApiHandle(abg *handle) {
        IntPtr hObject = new IntPtr(*(void**)(handle));
        GCHandle gch = (GCHandle)hObject;
        gch.Free();
        *(void**)handle = null;
    }

    /// <summary>
    /// Recovers the JALVOZO object from the pointer in the slot. It is valid only between
    /// AllocateApiHandle and FreeApiHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe LanvoVan.JALVOZO.JALVOZO GetApiTarget(abg *handle) {
        IntPtr hObject = new IntPtr(*(void**)(handle));
        GCHandle gch = (GCHandle)hObject;
        return (LanvoVan.JALVOZO.JALVOZO)(gch.Target);
    }

    /// <summary>
    /// Computes the byte size for _size UTF-16 units. Sizes up to Int64.MaxValue are doubled, so 10
    /// units become 20 bytes. Larger sizes are set to UInt64.MaxValue, because doubling them would
    /// wrap to a small number. The pointer that bgwa returns is stored as the slot's first word.
    /// </summary>
    internal static unsafe msclr.interop.details.InteropDetailsSlot *InitWideStorage(msclr.interop.details.InteropDetailsSlot *slot, ulong _size) {
        ulong byteCount;
        if (_size <= 9223372036854775807ul) {
            byteCount = _size * (ulong)2ul;
        } else {
            byteCount = 18446744073709551615ul;
        }

        *(void **)slot = bgwa(byteCount);
        return slot;
    }

    /// <summary>
    /// Passes the pointer stored by InitWideStorage to ReleaseNativeBuffer. The slot keeps that
    /// pointer, so it must not be used afterwards.
    /// </summary>
    internal static unsafe void ReleaseWideStorage(msclr.interop.details.InteropDetailsSlot *slot) {
        ReleaseNativeBuffer(*(void **)slot);
        return;
    }

    internal static unsafe char *GetWideStorage(msclr.interop.details.InteropDetailsSlot *slot) {
        return *(char **)slot;
    }

    /// <summary>
    /// Unlike InitWideStorage, the size goes to bgwa unscaled, because narrow storage is counted in
    /// bytes.
    /// </summary>
    internal static unsafe msclr.interop.details.InteropDetailsEntry *InitNarrowStorage(msclr.interop.details.InteropDetailsEntry *entry, ulong _size) {
        *(void **)entry = bgwa(_size);
        return entry;
    }

    internal static unsafe void ReleaseNarrowStorage(msclr.interop.details.InteropDetailsEntry *entry) {
        ReleaseNativeBuffer(*(void **)entry);
        return;
    }

    internal static unsafe sbyte *GetNarrowStorage(msclr.interop.details.InteropDetailsEntry *entry) {
        return *(sbyte **)entry;
    }

    /// <summary>
    /// Hands the buffer to the caller and nulls the slot, so the caller becomes responsible for
    /// releasing it and the slot no longer refers to it.
    /// </summary>
    internal static unsafe sbyte *DetachNarrowStorage(msclr.interop.details.InteropDetailsEntry *entry) {
        void *pData;
        pData = *(void **)entry;
        *(void **)entry = null;
        return (sbyte *)pData;
    }

    /// <summary>
    /// Only str2's pointer is checked: when it is null, axrv is called with a fixed code before the
    /// comparison. Equality means _mbscmp returns zero, comparing as multibyte text.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsEqual(ATL.abp *str1, ATL.abp *str2) {
        sbyte *psz;
        psz = *(sbyte **)str2;
        if (psz == null) {
            axrv(-2147467259);
        }

        return _mbscmp(*(byte **)str1, (byte *)psz) == 0;
    }

    /// <summary>
    /// The character data pointer is the string object's first word. GetStringHeader finds the
    /// header 24 bytes before it.
    /// </summary>
    internal static unsafe sbyte *GetStringData(ATL.abq *str) {
        return *(sbyte **)str;
    }

    /// <summary>
    /// Moves the ManagedRunnable from _right into a new handle written into self. _right keeps its
    /// own handle, but its Target is set to null, so that handle still needs FreeRunnableRoot. Any
    /// code that reads _right afterwards gets null.
    /// </summary>
    internal static unsafe msclr.InteropHandle *MoveManagedRunnableHandle(msclr.InteropHandle *self, msclr.InteropHandle *_right) {
        ManagedRunnable runnable;
        runnable = GetRunnableTarget((agz *)_right);
        SetRunnableTarget((agz *)_right, null);
        IntPtr h = (IntPtr)GCHandle.Alloc(runnable);
        *(void**)self = h.ToPointer();
        return self;
    }

    /// <summary>
    /// Each map type is destroyed by its own routine after a cast to the matching layout type, so
    /// the cast pairs must stay in step with those routines.
    /// </summary>
    internal static unsafe void DestroyZfMap(NativeLayouts.tr1.zf *map) {
        avlu((NativeLayouts.tr1.ahd *)map);
    }

    internal static unsafe void DestroyZjMap(NativeLayouts.tr1.zj *map) {
        avlw((NativeLayouts.tr1.ahf *)map);
    }

    internal static unsafe void DestroyZkMap(NativeLayouts.tr1.zk *map) {
        avly((NativeLayouts.tr1.ahg *)map);
    }

    internal static unsafe void DestroyAcqMap(NativeLayouts.tr1.acq *map) {
        avma((NativeLayouts.tr1.ahl *)map);
    }

    /// <summary>
    /// Copies the first word of act into the iterator block.
    /// </summary>
    internal static unsafe NativeLayouts.SizedBlock8_28 *CopyActIterator(NativeLayouts.act *self, NativeLayouts.SizedBlock8_28 *result) {
        *(void **)result = *(void **)self;
        return result;
    }

    /// <summary>
    /// The MGTFields pointer is read from the first word of the pointer wrapper.
    /// </summary>
    internal static unsafe tt_usermanager.MGTFields *GetMgtFields(boost.ZrPointer *pointer) {
        return *(tt_usermanager.MGTFields**)pointer;
    }

    internal static unsafe void DestroyAeh(NativeLayouts.aeh *self) {
        avmt(self);
    }

    /// <summary>
    /// The value lives 24 bytes past the node address that the iterator holds. GetAcwNodeValue and
    /// GetYaValue use the same offset, so they rely on the same node layout.
    /// </summary>
    internal static unsafe NativeLayouts.afb *GetAcwValue(NativeLayouts.acw *self) {
        return (NativeLayouts.afb *)(*(byte **)self + 24);
    }

    /// <summary>
    /// Ya iterators are compared by their first word only, so two iterators are equal when they
    /// point at the same node.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool YaNotEqual(NativeLayouts.NativeLayoutBlock8_51 *self, NativeLayouts.NativeLayoutBlock8_51 *_Right) {
        return !(*(void **)self == *(void **)_Right);
    }

    internal static unsafe tt_usermanager.OBOUserMGTAndAccounts *GetOboUser(NativeLayouts.SizedBlock8_28 *self) {
        return *(tt_usermanager.OBOUserMGTAndAccounts**)self;
    }

    /// <summary>
    /// Steps the stored pointer forward by 160 bytes. AdvanceAfc uses the same stride, so both
    /// iterator types walk the same element size.
    /// </summary>
    internal static unsafe NativeLayouts.SizedBlock8_28 *AdvanceOboUser(NativeLayouts.SizedBlock8_28 *self) {
        *(byte **)self = *(byte **)self + 160;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AfcNotEqual(NativeLayouts.afc *self, NativeLayouts.afc *_Right) {
        return !(*(void **)self == *(void **)_Right);
    }

    /// <summary>
    /// Each set type is destroyed through its own routine after a cast to its layout type.
    /// </summary>
    internal static unsafe void DestroyAfkSet(NativeLayouts.tr1.afk *set) {
        avkj((NativeLayouts.tr1.afy *)set);
    }

    internal static unsafe void DestroyAfmSet(NativeLayouts.tr1.afm *set) {
        avkl((NativeLayouts.tr1.agb *)set);
    }

    internal static unsafe void DestroyAfoSet(NativeLayouts.tr1.afo *set) {
        avkn((NativeLayouts.tr1.agf *)set);
    }

    /// <summary>
    /// Assignment is delegated to avng through the BufferBase cast. AssignTrBuffer uses the same
    /// routine, so both types share the BufferBase layout.
    /// </summary>
    internal static unsafe tt_datatable_ns.DataTableMap *AssignDataTableMap(tt_datatable_ns.DataTableMap *self, tt_datatable_ns.DataTableMap *other) {
        avng((NativeLayouts.BufferBase *)self, (NativeLayouts.BufferBase *)other);
        return self;
    }

    /// <summary>
    /// The map is cast to DataTableMsg and destroyed by awug.
    /// </summary>
    internal static unsafe void DestroyDataTableMsgMap(NativeLayouts.tr1.agm *map) {
        awug((tt_datatable_ns.DataTableMsg *)map);
    }

    internal static unsafe NativeLayouts.afd *AssignAfd(NativeLayouts.afd *self, NativeLayouts.afd *other) {
        return self;
    }

    internal static unsafe NativeLayouts.tr1.TrBuffer *AssignTrBuffer(NativeLayouts.tr1.TrBuffer *self, NativeLayouts.tr1.TrBuffer *_Right) {
        avng((NativeLayouts.BufferBase *)self, (NativeLayouts.BufferBase *)_Right);
        return self;
    }

    internal static unsafe NativeLayouts.AgtAllocator* GetAgtAllocator(NativeLayouts.AgtAllocator *self) {
        return self;
    }

    internal static unsafe void DestroySizedBlock32_12(NativeLayouts.SizedBlock32_12 *self) {
        return;
    }

    internal static unsafe NativeLayouts.OrderAllocator *AssignOrderAllocator(NativeLayouts.OrderAllocator *self, NativeLayouts.OrderAllocator *other) {
        return self;
    }

    /// <summary>
    /// Copies the first word of the allocator into the iterator.
    /// </summary>
    internal static unsafe NativeLayouts.OyIterator *CopyAbcIterator(NativeLayouts.AbcAllocator *self, NativeLayouts.OyIterator *result) {
        *(void **)result = *(void **)self;
        return result;
    }

    internal static unsafe NativeLayouts.afh* AssignAfh(NativeLayouts.afh *self, NativeLayouts.afh *other) {
        return self;
    }

    /// <summary>
    /// Returns _mbscmp's ordering: negative, zero or positive. psz is checked for null the same way
    /// StringsEqual checks str2.
    /// </summary>
    internal static unsafe int CompareString(ATL.abp *str, sbyte *psz) {
        int ret;
        if (psz == null) {
            axrv(-2147467259);
        }

        ret = _mbscmp(*(byte **)str, (byte *)psz);
        return ret;
    }

    /// <summary>
    /// The header sits 24 bytes before the character pointer stored in str.
    /// </summary>
    internal static unsafe ATL.CStringData *GetStringHeader(ATL.abq *str) {
        return (ATL.CStringData *)(*(byte **)str - 24);
    }

    /// <summary>
    /// Takes the runnable out of the handle and clears the handle's Target. The handle itself stays
    /// allocated, and the caller now holds the only reference that this slot kept alive.
    /// </summary>
    internal static unsafe ManagedRunnable ReleaseManagedRunnable(msclr.InteropHandle *handle) {
        ManagedRunnable runnable = GetRunnableTarget((agz *)handle);
        SetRunnableTarget((agz *)handle, null);
        return runnable;
    }

    /// <summary>
    /// Works like AllocateApiHandle but for ManagedRunnable: it allocates a normal handle and
    /// stores its pointer as the slot's first word.
    /// </summary>
    internal static unsafe agz *AllocateRunnableRoot(agz *root, ManagedRunnable t) {
        IntPtr h = (IntPtr)GCHandle.Alloc(t);
        *(void**)root = h.ToPointer();
        return root;
    }

    /// <summary>
    /// Frees the runnable handle and nulls the slot. Any Target that is still set becomes
    /// collectable.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeRunnableRoot(agz *root) {
        IntPtr hObject = new IntPtr(*(void**)(root));
        GCHandle gch = (GCHandle)hObject;
        gch.Free();
        *(void**)root = null;
    }

    /// <summary>
    /// Reads the Target of the stored handle, which is null after ReleaseManagedRunnable or
    /// MoveManagedRunnableHandle.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe ManagedRunnable GetRunnableTarget(agz *root) {
        IntPtr hObject = new IntPtr(*(void**)(root));
        GCHandle gch = (GCHandle)hObject;
        return (ManagedRunnable)(gch.Target);
    }

    /// <summary>
    /// Writes the node that avoa finds for _Keyval into result and returns result for chaining.
    /// </summary>
    internal static unsafe NativeLayouts.acw* FindAcw(NativeLayouts.acv *self, NativeLayouts.acw *result, NativeLayouts.StdString *_Keyval) {
        *(void **)result = avoa(self, _Keyval);
        return result;
    }

    internal static unsafe NativeLayouts.ahr *GetAhr(NativeLayouts.ahr *self) {
        return self;
    }

    internal static unsafe void DestroySizedBlock32_29(NativeLayouts.SizedBlock32_29 *self) {
        return;
    }

    internal static unsafe NativeLayouts.LegAllocator *AssignLegAllocator(NativeLayouts.LegAllocator *self, NativeLayouts.LegAllocator *other) {
        return self;
    }

    internal static unsafe void DestroyAhx(NativeLayouts.ahx *self) {
        return;
    }

    internal static unsafe NativeLayouts.AfsHandle *AssignAfsHandle(NativeLayouts.AfsHandle *self, NativeLayouts.AfsHandle *other) {
        return self;
    }

    /// <summary>
    /// Copies the first word of aeh into the xy iterator.
    /// </summary>
    internal static unsafe NativeLayouts.xy *CopyAehIterator(NativeLayouts.aeh *self, NativeLayouts.xy *result) {
        *(void **)result = *(void **)self;
        return result;
    }

    internal static unsafe void DestroySizedBlock32_02(NativeLayouts.SizedBlock32_02 *self) {
        return;
    }

    internal static unsafe NativeLayouts.afw *AssignAfw(NativeLayouts.afw *self, NativeLayouts.afw *other) {
        return self;
    }

    /// <summary>
    /// Only the node pointer is stored; _Plist is not recorded, so the iterator keeps no link to
    /// its list.
    /// </summary>
    internal static unsafe NativeLayouts.acw *InitAcwIterator(NativeLayouts.acw *self, NativeLayouts.ahv._Node* _Pnode, NativeLayouts.NativeRecord32_31* _Plist) {
        *(void **)self = _Pnode;
        return self;
    }

    /// <summary>
    /// Same 24-byte value offset as GetAcwValue.
    /// </summary>
    internal static unsafe NativeLayouts.afb *GetAcwNodeValue(NativeLayouts.acw *self) {
        return (NativeLayouts.afb *)(*(byte **)self + 24);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool YaEqual(NativeLayouts.NativeLayoutBlock8_51 *self, NativeLayouts.NativeLayoutBlock8_51 *_Right) {
        return *(void **)self == *(void **)_Right;
    }

    /// <summary>
    /// The ajc iterator's node pointer is its first word.
    /// </summary>
    internal static unsafe NativeLayouts.ahv._Node* GetAjcNode(NativeLayouts.ajc *self) {
        return *(NativeLayouts.ahv._Node**)self;
    }

    /// <summary>
    /// Stores the element pointer and ignores _Pvector, so the iterator does not know which vector
    /// it belongs to.
    /// </summary>
    internal static unsafe NativeLayouts.SizedBlock8_28 *InitOboUserIterator(NativeLayouts.SizedBlock8_28 *self, tt_usermanager.OBOUserMGTAndAccounts *_Parg, NativeLayouts._Container_base0 *_Pvector) {
        *(tt_usermanager.OBOUserMGTAndAccounts**)self = _Parg;
        return self;
    }

    internal static unsafe tt_usermanager.OBOUserMGTAndAccounts *ReadOboUser(NativeLayouts.SizedBlock8_28 *self) {
        return *(tt_usermanager.OBOUserMGTAndAccounts**)self;
    }

    /// <summary>
    /// Uses the same 160-byte step as AdvanceOboUser, and GetAfcUser reads the pointer that this
    /// advances.
    /// </summary>
    internal static unsafe NativeLayouts.afc *AdvanceAfc(NativeLayouts.afc *self) {
        *(byte **)self = *(byte **)self + 160;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AfcEqual(NativeLayouts.afc *self, NativeLayouts.afc *_Right) {
        return *(void **)self == *(void **)_Right;
    }

    /// <summary>
    /// Fixed upper bound on element count. GetOrderAllocatorMaxSize returns the same value for the
    /// matching allocator.
    /// </summary>
    internal static unsafe ulong GetAarMaxSize(NativeLayouts.AarType *self) {
        return 2305843009213693951ul;
    }

    internal static unsafe void DestroyBasicOrderRange(NativeLayouts.AarType *self, ofh_ns.BasicOrder **_First, ofh_ns.BasicOrder **_Last) {
        return;
    }

    /// <summary>
    /// Frees the whole array with one delete of _Ptr, whatever count is.
    /// </summary>
    internal static unsafe void DeallocateBasicOrders(NativeLayouts.OrderAllocator *self, ofh_ns.BasicOrder **_Ptr, ulong count) {
        delete((void *)_Ptr);
    }

    /// <summary>
    /// Finds the instance that holds resource nID through awrr, the same lookup that
    /// FindResourceInstance performs. If no instance is found, it returns 0 without touching str.
    /// Otherwise it returns avnm's result.
    /// </summary>
    internal static unsafe int LoadStringResource(ATL.abp *str, uint nID) {
        HINSTANCE__ *hInst;
        int ret;
        hInst = awrr(nID, 0);
        if (hInst == null) {
            ret = 0;
        } else {
            ret = avnm(str, hInst, nID);
        }

        return ret;
    }

    internal static unsafe sbyte *GetStringBuffer(ATL.abq *str) {
        return *(sbyte **)str;
    }

    /// <summary>
    /// Replaces the Target of the existing handle without allocating a new one. Setting null is how
    /// ReleaseManagedRunnable and MoveManagedRunnableHandle empty a slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe agz *SetRunnableTarget(agz *root, ManagedRunnable t) {
        IntPtr hObject = new IntPtr(*(void**)(root));
        GCHandle gch = (GCHandle)hObject;
        gch.Target = t;
        return root;
    }

    internal static unsafe NativeLayouts.ahn *AssignAhn(NativeLayouts.ahn *self, NativeLayouts.ahn *other) {
        return self;
    }

    internal static unsafe NativeLayouts.ahr *AssignAhr(NativeLayouts.ahr *self, NativeLayouts.ahr *other) {
        return self;
    }

    internal static unsafe void DeallocateAhvNode(NativeLayouts.aki *self, NativeLayouts.ahv._Node* _Ptr, ulong count) {
        delete((void *)_Ptr);
    }

    /// <summary>
    /// Leg-list containers and the leg allocator share this bound, and the uint containers below
    /// share a larger one.
    /// </summary>
    internal static unsafe ulong GetAdaMaxSize(NativeLayouts.ada *self) {
        return 2305843009213693951ul;
    }

    internal static unsafe void DestroyLegListRange(NativeLayouts.ada *self, norreza.LegList** _First, norreza.LegList** _Last) {
        return;
    }

    internal static unsafe void DeallocateLegLists(NativeLayouts.LegAllocator *self, norreza.LegList** _Ptr, ulong count) {
        delete((void *)_Ptr);
    }

    internal static unsafe ulong GetAdbMaxSize(NativeLayouts.adb *self) {
        return 4611686018427387903ul;
    }

    internal static unsafe void DestroyUIntRange(NativeLayouts.adb *self, uint *_First, uint *_Last) {
        return;
    }

    internal static unsafe void DeallocateUInts(NativeLayouts.AfsHandle *self, uint *_Ptr, ulong count) {
        delete((void *)_Ptr);
    }

    internal static unsafe NativeLayouts.ajl *AssignAjl(NativeLayouts.ajl *self, NativeLayouts.ajl *other) {
        return self;
    }

    /// <summary>
    /// aeh and afw report the same bound.
    /// </summary>
    internal static unsafe ulong GetAehMaxSize(NativeLayouts.aeh *self) {
        return 230584300921369395ul;
    }

    internal static unsafe void DeallocateImpliedsParams(NativeLayouts.afw *self, CImpliedsParams *_Ptr, ulong count) {
        delete((void *)_Ptr);
    }

    internal static unsafe NativeLayouts.air *AssignAir(NativeLayouts.air *self, NativeLayouts.air *other) {
        return self;
    }

    internal static unsafe NativeLayouts.NativeLayoutBlock8_51* InitYaIterator(NativeLayouts.NativeLayoutBlock8_51 *self, NativeLayouts.ahv._Node* _Pnode, NativeLayouts.NativeRecord32_31* _Plist) {
        *(void **)self = _Pnode;
        return self;
    }

    internal static unsafe NativeLayouts.afb *GetYaValue(NativeLayouts.NativeLayoutBlock8_51 *self) {
        return (NativeLayouts.afb *)(*(byte **)self + 24);
    }

    internal static unsafe NativeLayouts.afc *InitAfcIterator(NativeLayouts.afc *self, tt_usermanager.OBOUserMGTAndAccounts *_Parg, NativeLayouts._Container_base0 *_Pvector) {
        *(tt_usermanager.OBOUserMGTAndAccounts**)self = _Parg;
        return self;
    }

    internal static unsafe tt_usermanager.OBOUserMGTAndAccounts *GetAfcUser(NativeLayouts.afc *self) {
        return *(tt_usermanager.OBOUserMGTAndAccounts**)self;
    }

    internal static unsafe void ReleaseAfcRange(NativeLayouts.afc *self, NativeLayouts.afc *other) {
        return;
    }

    /// <summary>
    /// Compares two multibyte strings with no null checks, unlike CompareString.
    /// </summary>
    internal static unsafe int CompareMultiByte(sbyte *pszA, sbyte *pszB) {
        return _mbscmp((byte *)pszA, (byte *)pszB);
    }

    /// <summary>
    /// Stores the CImpliedsParams element pointer and ignores _Pvector.
    /// </summary>
    internal static unsafe NativeLayouts.xy *InitImpliedsIterator(NativeLayouts.xy *self, CImpliedsParams *_Parg, NativeLayouts._Container_base0 *_Pvector) {
        *(CImpliedsParams**)self = _Parg;
        return self;
    }

    internal static unsafe NativeLayouts.Allocator *GetBufferAllocator(NativeLayouts.BufferBase *self, NativeLayouts.Allocator *result) {
        return result;
    }

    internal static unsafe ulong GetOrderAllocatorMaxSize(NativeLayouts.OrderAllocator *self) {
        return 2305843009213693951ul;
    }

    /// <summary>
    /// memcpy_s checks nChars against nDestLen before copying. The source and destination must not
    /// overlap; MoveChars covers that case.
    /// </summary>
    internal static unsafe void CopyChars(sbyte *pchDest, ulong nDestLen, sbyte *pchSrc, int nChars) {
        memcpy_s(pchDest, nDestLen, pchSrc, (ulong)nChars);
        return;
    }

    /// <summary>
    /// Calls axrv with a fixed code. The return after it is reached only if axrv comes back.
    /// </summary>
    internal static void ThrowOutOfMemory() {
        axrv(-2147024882);
        return;
    }

    internal static unsafe NativeLayouts.ajs *AssignAjs(NativeLayouts.ajs *self, NativeLayouts.ajs *other) {
        return self;
    }

    internal static unsafe NativeLayouts.ajx *AssignAjx(NativeLayouts.ajx *self, NativeLayouts.ajx *other) {
        return self;
    }

    /// <summary>
    /// Reinterprets the node's start as an array of node pointers, which gives access to its link
    /// fields.
    /// </summary>
    internal static unsafe NativeLayouts.ahv._Node** GetNodeLinks(NativeLayouts.ahv._Node* _Pnode) {
        return (NativeLayouts.ahv._Node**)_Pnode;
    }

    internal static unsafe NativeLayouts.ahv* ConstructAhv(NativeLayouts.ahv *self, NativeLayouts.QmValue *_Parg, NativeLayouts.ahr *_Al) {
        NativeLayouts.QmValue value;
        value = *_Parg;
        return self;
    }

    internal static unsafe ulong GetLegAllocatorMaxSize(NativeLayouts.LegAllocator *self) {
        return 2305843009213693951ul;
    }

    internal static unsafe ulong GetAfsMaxSize(NativeLayouts.AfsHandle *self) {
        return 4611686018427387903ul;
    }

    internal static unsafe ulong GetAfwMaxSize(NativeLayouts.afw *self) {
        return 230584300921369395ul;
    }

    /// <summary>
    /// Only the node pointer is kept; _Plist is not stored.
    /// </summary>
    internal static unsafe NativeLayouts.ajc *InitAjcIterator(NativeLayouts.ajc *self, NativeLayouts.ahv._Node* _Pnode, NativeLayouts.NativeRecord32_31* _Plist) {
        *(NativeLayouts.ahv._Node**)self = _Pnode;
        return self;
    }

    /// <summary>
    /// Same lookup that LoadStringResource runs before it loads a string.
    /// </summary>
    internal static unsafe HINSTANCE__ *FindResourceInstance(uint nID) {
        return awrr(nID, 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XyNotEqual(NativeLayouts.xy *self, NativeLayouts.xy *_Right) {
        return !(*(void **)self == *(void **)_Right);
    }

    internal static unsafe NativeLayouts.Allocator *AssignAllocator(NativeLayouts.Allocator *self, NativeLayouts.Allocator *other) {
        return self;
    }

    internal static unsafe NativeLayouts.Allocator *GetTreeAllocator(NativeLayouts.TreeAllocatorRef *self, NativeLayouts.Allocator *result) {
        return result;
    }

    /// <summary>
    /// Fill and insert on YeRange are delegated to avrv and avtk.
    /// </summary>
    internal static unsafe void FillYeRange(NativeLayouts.YeRange *self, ulong _Count, NativeLayouts.YeValue* _Val) {
        avrv(self, _Count, _Val);
    }

    internal static unsafe NativeLayouts.YeAllocator *AssignYeAllocator(NativeLayouts.YeAllocator *self, NativeLayouts.YeAllocator *other) {
        return self;
    }

    internal static unsafe NativeLayouts.alp *ConstructAlp(NativeLayouts.alp *self, NativeLayouts.QmValue _Parg) {
        return self;
    }

    internal static unsafe NativeLayouts.yf *CopyAdaIterator(NativeLayouts.ada *self, NativeLayouts.yf *result) {
        *(void **)result = *(void **)self;
        return result;
    }

    internal static unsafe NativeLayouts.yg *CopyAdbIterator(NativeLayouts.adb *self, NativeLayouts.yg *result) {
        *(void **)result = *(void **)self;
        return result;
    }

    /// <summary>
    /// Initialises the Ya iterator through avsd after a cast to ajc, so the two iterator types
    /// share a layout.
    /// </summary>
    internal static unsafe NativeLayouts.NativeLayoutBlock8_51 *ConstructYaIterator(NativeLayouts.NativeLayoutBlock8_51 *self) {
        avsd((NativeLayouts.ajc *)self);
        return self;
    }

    /// <summary>
    /// A null output buffer and size 0 make WideCharToMultiByte return the byte count needed.
    /// ConvertToMultiByte uses the same code page, so that count fits the buffer it fills.
    /// </summary>
    internal static unsafe int GetMultiByteLength(char *pszSource, int nLength) {
        return WideCharToMultiByte(3u, 0u, pszSource, nLength, null, 0, null, null);
    }

    /// <summary>
    /// Writes at most nDestLength bytes into pszDest. It adds no terminator unless nSrcLength
    /// includes one.
    /// </summary>
    internal static unsafe void ConvertToMultiByte(sbyte *pszDest, int nDestLength, char *pszSrc, int nSrcLength) {
        WideCharToMultiByte(3u, 0u, pszSrc, nSrcLength, pszDest, nDestLength, null, null);
        return;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XyEqual(NativeLayouts.xy *self, NativeLayouts.xy *_Right) {
        return *(void **)self == *(void **)_Right;
    }

    /// <summary>
    /// Both overloads copy the allocator reference's first word into the iterator and differ only
    /// in iterator type.
    /// </summary>
    internal static unsafe NativeLayouts.YeValue *CopyTreeIterator(NativeLayouts.TreeAllocatorRef *self, NativeLayouts.YeValue *result) {
        *(void **)result = *(void **)self;
        return result;
    }

    internal static unsafe NativeLayouts.yd *CopyTreeIterator(NativeLayouts.TreeAllocatorRef *self, NativeLayouts.yd *result) {
        *(void **)result = *(void **)self;
        return result;
    }

    internal static unsafe NativeLayouts.alz *ConstructAlz(NativeLayouts.alz *self, NativeLayouts.Allocator *_Al) {
        return self;
    }

    /// <summary>
    /// Ye and Yd nodes hold their value 16 bytes past the node address, unlike the 24-byte offset
    /// of the acw and Ya nodes.
    /// </summary>
    internal static unsafe NativeLayouts.aly *GetYeNodeValue(NativeLayouts.YeValue *self) {
        return (NativeLayouts.aly *)(*(byte **)self + 16);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool YdEqual(NativeLayouts.yd *self, NativeLayouts.yd *_Right) {
        return *(void **)self == *(void **)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool YdNotEqual(NativeLayouts.yd *self, NativeLayouts.yd *_Right) {
        return !(*(void **)self == *(void **)_Right);
    }

    /// <summary>
    /// memmove_s allows overlapping source and destination, with the same bounds check against
    /// nDestLen as CopyChars.
    /// </summary>
    internal static unsafe void MoveChars(sbyte *pchDest, ulong nDestLen, sbyte *pchSrc, int nChars) {
        memmove_s(pchDest, nDestLen, pchSrc, (ulong)nChars);
        return;
    }

    internal static unsafe void ReleaseXyRange(NativeLayouts.xy *self, NativeLayouts.xy *other) {
        return;
    }

    /// <summary>
    /// The leg-list and uint iterators store only the element pointer and ignore _Pvector.
    /// </summary>
    internal static unsafe NativeLayouts.yf *InitLegListIterator(NativeLayouts.yf *self, norreza.LegList** _Parg, NativeLayouts._Container_base0 *_Pvector) {
        *(norreza.LegList***)self = _Parg;
        return self;
    }

    internal static unsafe NativeLayouts.yg *InitUIntIterator(NativeLayouts.yg *self, uint *_Parg, NativeLayouts._Container_base0 *_Pvector) {
        *(uint**)self = _Parg;
        return self;
    }

    internal static unsafe NativeLayouts.SizedBlock8_17 *CopyYeRangeIterator(NativeLayouts.YeRange *self, NativeLayouts.SizedBlock8_17 *result) {
        *(void **)result = *(void **)self;
        return result;
    }

    /// <summary>
    /// Inserts _Count copies of *_Val at _Where through avtk.
    /// </summary>
    internal static unsafe void InsertYeValues(NativeLayouts.YeRange *self, NativeLayouts.yk _Where, ulong _Count, NativeLayouts.YeValue* _Val) {
        avtk(self, _Where, _Count, _Val);
    }

    internal static unsafe NativeLayouts.YeValue *InitYeIterator(NativeLayouts.YeValue *self, NativeLayouts.alz._Node* _Pnode, NativeLayouts.AllPointer* _Plist) {
        *(NativeLayouts.alz._Node**)self = _Pnode;
        return self;
    }

    internal static unsafe NativeLayouts.yd *InitYdIterator(NativeLayouts.yd *self, NativeLayouts.alz._Node* _Pnode, NativeLayouts.AllPointer* _Plist) {
        *(NativeLayouts.alz._Node**)self = _Pnode;
        return self;
    }

    internal static unsafe NativeLayouts.aly *GetYdNodeValue(NativeLayouts.yd *self) {
        return (NativeLayouts.aly *)(*(byte **)self + 16);
    }

    /// <summary>
    /// The key hash comes from axna through a cast of self to bhj.
    /// </summary>
    internal static unsafe ulong HashKey(NativeLayouts.alb *self, NativeLayouts.StdString *_Keyval) {
        return axna((NativeLayouts.bhj *)self, _Keyval);
    }

    internal static unsafe ulong GetYeRangeMaxSize(NativeLayouts.YeRange *self) {
        return 2305843009213693951ul;
    }

    internal static unsafe NativeLayouts.amf *InitAmfIterator(NativeLayouts.amf *self, NativeLayouts.alz._Node* _Pnode, NativeLayouts.AllPointer* _Plist) {
        *(NativeLayouts.alz._Node**)self = _Pnode;
        return self;
    }

    internal static unsafe NativeLayouts.alz._Node* GetAmfNode(NativeLayouts.amf *self) {
        return *(NativeLayouts.alz._Node**)self;
    }

    internal static unsafe NativeLayouts.SizedBlock8_17 *InitSizedBlockIterator(NativeLayouts.SizedBlock8_17 *self, NativeLayouts.YeValue* _Parg, NativeLayouts._Container_base0 *_Pvector) {
        *(NativeLayouts.YeValue**)self = _Parg;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool YkNotEqual(NativeLayouts.yk *self, NativeLayouts.yk *_Right) {
        return !(*(void **)self == *(void **)_Right);
    }

    /// <summary>
    /// Fixed node-count bound for the tree allocator.
    /// </summary>
    internal static unsafe ulong GetTreeMaxSize(NativeLayouts.TreeAllocatorRef *self) {
        return 76861433640456465ul;
    }

    /// <summary>
    /// Indexes an 8-byte stride from the stored base pointer: position 3 gives base plus 24 bytes.
    /// No bounds check is made against the range's length.
    /// </summary>
    internal static unsafe NativeLayouts.YeValue *GetYeAt(NativeLayouts.YeRange *self, ulong _Pos) {
        return (NativeLayouts.YeValue *)(*(byte **)self + (long)((ulong)_Pos * (ulong)8ul));
    }

    internal static unsafe void DestroyYeRange(NativeLayouts.YeRange *self, NativeLayouts.YeValue *first, NativeLayouts.YeValue *last) {
        return;
    }

    internal static unsafe ulong GetYeAllocatorMaxSize(NativeLayouts.YeAllocator *self) {
        return 2305843009213693951ul;
    }

    /// <summary>
    /// Stores the element pointer; YkEqual and YkNotEqual then compare that word.
    /// </summary>
    internal static unsafe NativeLayouts.yk *InitYkIterator(NativeLayouts.yk *self, NativeLayouts.YeValue* _Parg, NativeLayouts._Container_base0 *_Pvector) {
        *(NativeLayouts.YeValue**)self = _Parg;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool YkEqual(NativeLayouts.yk *self, NativeLayouts.yk *_Right) {
        return *(void **)self == *(void **)_Right;
    }
} //Module1
