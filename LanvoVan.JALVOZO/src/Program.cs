using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Reuses the shared buffer-base teardown by casting, so the BufferBase layout must sit at
    /// offset zero of the tr1 buffer for the right fields to be released.
    /// </summary>
    internal unsafe static void DisposeTr1Buffer(NativeLayouts.tr1.TrBuffer* self)
    {
        DisposeBufferBase((NativeLayouts.BufferBase*)self);
    }

    /// <summary>
    /// Same buffer-base teardown path as DisposeTr1Buffer, applied to a data-table map whose
    /// leading bytes are read as a BufferBase.
    /// </summary>
    internal unsafe static void DisposeDataTableMap(tt_datatable_ns.DataTableMap* self)
    {
        DisposeBufferBase((NativeLayouts.BufferBase*)self);
    }

    /// <summary>
    /// Returns self without reading other, so the target keeps its previous bytes; the returned
    /// pointer only allows chained use.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeLayouts.BatIterator* AssignBatIterator(NativeLayouts.BatIterator* self, NativeLayouts.BatIterator* other)
    {
        return self;
    }

    /// <summary>
    /// Stream underflow teardown goes through the shared exception disposer, which treats the
    /// struct's leading bytes as the exception base.
    /// </summary>
    internal unsafe static void DisposeStreamUnderflow(tt_stream_ns.StreamUnderflow* self)
    {
        DisposeException((NativeLayouts.exception*)self);
    }

    /// <summary>
    /// Reports the static checkedModeEnabled flag; the U1 marshalling makes the bool cross a native
    /// boundary as a single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsCheckedMode()
    {
        return checkedModeEnabled;
    }

    /// <summary>
    /// Construction writes nothing: the allocator tag is ignored and self comes back unchanged.
    /// </summary>
    internal unsafe static NativeLayouts.BbrAllocator* ConstructBbrFromAllocator(NativeLayouts.BbrAllocator* self, NativeLayouts.AllocatorTag _Parg)
    {
        return self;
    }

    /// <summary>
    /// Nothing is copied from other; the container keeps its own contents and is returned as is.
    /// </summary>
    internal unsafe static NativeLayouts.BbsContainer* AssignBbsFromBbt(NativeLayouts.BbsContainer* self, NativeLayouts.BbtAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Both the tag and the allocator arguments are ignored, so the container memory is left as the
    /// caller supplied it.
    /// </summary>
    internal unsafe static NativeLayouts.BbwContainer* ConstructBbwFromAllocator(NativeLayouts.BbwContainer* self, NativeLayouts.AllocatorTag* _Parg, NativeLayouts.BbtAllocator* _Al)
    {
        return self;
    }

    /// <summary>
    /// No field is copied; self is returned unchanged for chaining.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeLayouts.BbtAllocator* AssignBbt(NativeLayouts.BbtAllocator* self, NativeLayouts.BbtAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Returns the same address it was given, so the caller gets no separate copy.
    /// </summary>
    internal unsafe static NativeLayouts.BbtAllocator* CopyBbt(NativeLayouts.BbtAllocator* self)
    {
        return self;
    }

    /// <summary>
    /// Two wrappers are equal exactly when their first 8 bytes hold the same address; no other
    /// bytes of the block take part.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEqualPointer(NativeLayouts.NativeLayoutBlock8_74* self, NativeLayouts.NativeLayoutBlock8_74* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Exact negation of IsEqualPointer over the same leading 64-bit word.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualPointer(NativeLayouts.NativeLayoutBlock8_74* self, NativeLayouts.NativeLayoutBlock8_74* _Right)
    {
        return (*(long*)self != *(long*)_Right) ? true : false;
    }

    /// <summary>
    /// Reads the record's leading word as a node address; InitBcaFromNode writes that same word, so
    /// the two round-trip a _Node pointer unchanged.
    /// </summary>
    internal unsafe static NativeLayouts.BbwContainer._Node* GetBcaNode(NativeLayouts.NativeRecord8_05* self)
    {
        return (NativeLayouts.BbwContainer._Node*)(*(long*)self);
    }

    /// <summary>
    /// Empty body: destroying this value type leaves its memory untouched, so callers need no
    /// cleanup step per element.
    /// </summary>
    internal unsafe static void DestroyBcbValue(NativeLayouts.BcbValue* _Ptr)
    {
    }

    /// <summary>
    /// Construction writes nothing at _Ptr; the allocator is ignored.
    /// </summary>
    internal unsafe static void ConstructBcbValue(NativeLayouts.BbtAllocator* self, NativeLayouts.BcbValue* _Ptr)
    {
    }

    /// <summary>
    /// Moving writes nothing to _Pdest, so the destination keeps whatever bytes it already held.
    /// </summary>
    internal unsafe static void MoveBcbValue(NativeLayouts.BbtAllocator* _Alval, NativeLayouts.BcbValue* _Pdest)
    {
    }

    /// <summary>
    /// Identity helper returning the address it receives.
    /// </summary>
    internal unsafe static NativeLayouts.BcbValue* GetBcbValue(NativeLayouts.BcbValue* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Frees one node block with delete; the container and count arguments are not used, so count
    /// does not change how much is released.
    /// </summary>
    internal unsafe static void DeallocateBbwNode(NativeLayouts.BbsContainer* self, NativeLayouts.BbwContainer._Node* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Clears through ResetBcaToNull by reading this block as a NativeRecord8_05, which works only
    /// while both layouts keep their node address in the first 8 bytes.
    /// </summary>
    internal unsafe static NativeLayouts.NativeLayoutBlock8_74* ResetPeToNull(NativeLayouts.NativeLayoutBlock8_74* self)
    {
        ResetBcaToNull((NativeLayouts.NativeRecord8_05*)self);
        return self;
    }

    /// <summary>
    /// Stores the node address in the first 8 bytes; the list pointer is ignored, so the record
    /// keeps no link back to its container.
    /// </summary>
    internal unsafe static NativeLayouts.NativeRecord8_05* InitBcaFromNode(NativeLayouts.NativeRecord8_05* self, NativeLayouts.BbwContainer._Node* _Pnode, NativeLayouts.BbxList* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Same single-word store as InitBcaFromNode, so a block built here compares equal to one built
    /// there from the same node.
    /// </summary>
    internal unsafe static NativeLayouts.NativeLayoutBlock8_74* InitPeFromNode(NativeLayouts.NativeLayoutBlock8_74* self, NativeLayouts.BbwContainer._Node* _Pnode, NativeLayouts.BbxList* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Stores the node address as the iterator's only state; _Plist is not kept.
    /// </summary>
    internal unsafe static NativeLayouts.BccIterator* InitBccFromNode(NativeLayouts.BccIterator* self, NativeLayouts.BbwContainer._Node* _Pnode, NativeLayouts.BbxList* _Plist)
    {
        *(long*)self = (long)_Pnode;
        return self;
    }

    /// <summary>
    /// Reinterprets the node itself as a pointer to its link slot, so that slot must be the node's
    /// first member for the returned address to be right.
    /// </summary>
    internal unsafe static NativeLayouts.BbwContainer._Node** GetNodeLink(NativeLayouts.BbwContainer._Node* _Pnode)
    {
        return (NativeLayouts.BbwContainer._Node**)_Pnode;
    }

    /// <summary>
    /// Disposes by treating the container's start as a 32-byte block and forwarding to
    /// DisposeBbyBlock.
    /// </summary>
    internal unsafe static void DisposeBbz(NativeLayouts.BbzContainer* self)
    {
        DisposeBbyBlock((NativeLayouts.NativeLayoutBlock32_02*)self);
    }

    /// <summary>
    /// Reads the holder's leading 64-bit word as the pool pointer; a holder whose word is zero
    /// yields a null pool pointer.
    /// </summary>
    internal unsafe static tt_smq_ns.MMSharedPool* GetMMSharedPool(boost.BblHolder* self)
    {
        return (tt_smq_ns.MMSharedPool*)(*(long*)self);
    }

    /// <summary>
    /// Overflow teardown reuses the shared exception disposer through a base-layout cast.
    /// </summary>
    internal unsafe static void DisposeStreamOverflow(tt_stream_ns.StreamOverflow* self)
    {
        DisposeException((NativeLayouts.exception*)self);
    }

    /// <summary>
    /// Same exception-base teardown for the stream exception base type.
    /// </summary>
    internal unsafe static void DisposeStreamException(tt_stream_ns.StreamExceptionBase* self)
    {
        DisposeException((NativeLayouts.exception*)self);
    }

    /// <summary>
    /// logic_error teardown is the shared exception disposer applied at offset zero.
    /// </summary>
    internal unsafe static void DisposeLogicError(NativeLayouts.logic_error* self)
    {
        DisposeException((NativeLayouts.exception*)self);
    }

    /// <summary>
    /// Fixed limit that does not depend on self; GetAbcMaxSize reports the same value.
    /// </summary>
    internal unsafe static ulong GetAphMaxSize(NativeLayouts.AphAllocator* self)
    {
        return 209622091746699450uL;
    }

    /// <summary>
    /// Same fixed limit as GetAphMaxSize, whatever allocator is passed.
    /// </summary>
    internal unsafe static ulong GetAbcMaxSize(NativeLayouts.AbcAllocator* self)
    {
        return 209622091746699450uL;
    }

    /// <summary>
    /// Assignment copies nothing; self is returned unchanged.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeLayouts.AphAllocator* AssignAph(NativeLayouts.AphAllocator* self, NativeLayouts.AphAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Copies the container's leading address word into the iterator, so the iterator starts at
    /// whatever address the container keeps in its first field; target is returned.
    /// </summary>
    internal unsafe static NativeLayouts.OwIterator* CopyAbbToOw(NativeLayouts.AbbAllocator* self, NativeLayouts.OwIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// No fields are copied from other; returns self.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeLayouts.ApfAllocator* AssignApf(NativeLayouts.ApfAllocator* self, NativeLayouts.ApfAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// No fields are copied from other; returns self.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeLayouts.AgtAllocator* AssignAgt(NativeLayouts.AgtAllocator* self, NativeLayouts.AgtAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Seeds the short iterator from the first address word of the container, the same word
    /// GetShortAtPosition uses as its base.
    /// </summary>
    internal unsafe static NativeLayouts.OhIterator* CopyAaxToOh(NativeLayouts.AaxAllocator* self, NativeLayouts.OhIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// No fields are copied from other; returns self.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeLayouts.ApdAllocator* AssignApd(NativeLayouts.ApdAllocator* self, NativeLayouts.ApdAllocator* other)
    {
        return self;
    }

    /// <summary>
    /// Raw read of the holder's first word as a BasicOrder pointer; it matches GetBasicOrderFromWs
    /// word for word.
    /// </summary>
    internal unsafe static ofh_ns.BasicOrder* GetBasicOrderPointer(boost.OrderRecord* self)
    {
        return (ofh_ns.BasicOrder*)(*(long*)self);
    }

    /// <summary>
    /// Zeroing the only stored word leaves the count holding no pointer; self is returned for
    /// chaining.
    /// </summary>
    internal unsafe static boost.detail.shared_count* ResetSharedCount(boost.detail.shared_count* self)
    {
        *(long*)self = 0;
        return self;
    }

    /// <summary>
    /// The enum value is stored as a 32-bit int at offset zero; GetOrderSource reads the same int
    /// back, so set then get round-trips any value, named or not.
    /// </summary>
    internal unsafe static NativeContracts.OrderSource* SetOrderSource(NativeContracts.OrderSource* self, NativeContracts.OrderSource.OrderSourceEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    /// <summary>
    /// Casts whatever int is stored back to the enum without range checks, so an out-of-range
    /// stored value comes back as an unnamed enum value.
    /// </summary>
    internal unsafe static NativeContracts.OrderSource.OrderSourceEnum GetOrderSource(NativeContracts.OrderSource* self)
    {
        return (NativeContracts.OrderSource.OrderSourceEnum)(*(int*)self);
    }

    /// <summary>
    /// Writes the management id into the first 4 bytes of the login info; no other field changes.
    /// </summary>
    internal unsafe static void SetManagementId(NativeContracts.ServerLoginInfo* self, int mgtId)
    {
        *(int*)self = mgtId;
    }

    /// <summary>
    /// Copies the container's leading address into the connection iterator; target is returned.
    /// </summary>
    internal unsafe static NativeLayouts.OuIterator* CopyAbaToOu(NativeLayouts.AbaAllocator* self, NativeLayouts.OuIterator* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Empty: the iterator keeps its own address and nothing is taken from other.
    /// </summary>
    internal unsafe static void AssignOu(NativeLayouts.OuIterator* self, NativeLayouts.OuIterator* other)
    {
    }

    /// <summary>
    /// Equality of two connection iterators is equality of the addresses they hold.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEqualOu(NativeLayouts.OuIterator* self, NativeLayouts.OuIterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Negation of IsEqualOu over the same 64-bit word.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualOu(NativeLayouts.OuIterator* self, NativeLayouts.OuIterator* _Right)
    {
        return (*(long*)self != *(long*)_Right) ? true : false;
    }

    /// <summary>
    /// Steps one IConnectionInfo* slot, 8 bytes on a 64-bit process; a held address of 1000 becomes
    /// 1008.
    /// </summary>
    internal unsafe static NativeLayouts.OuIterator* IncrementOu(NativeLayouts.OuIterator* self)
    {
        *(long*)self += 8;
        return self;
    }

    /// <summary>
    /// Same 8-byte step as IncrementOu for the other iterator layout.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_44* IncrementNq(NativeLayouts.SizedBlock8_44* self)
    {
        *(long*)self += 8;
        return self;
    }

    /// <summary>
    /// Stores the slot address as the iterator state; _Pvector is not recorded.
    /// </summary>
    internal unsafe static NativeLayouts.OuIterator* InitOuFromConnections(NativeLayouts.OuIterator* self, NativeContracts.IConnectionInfo** _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Same single-word store as InitOuFromConnections for the SizedBlock8_44 layout.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_44* InitNqFromConnections(NativeLayouts.SizedBlock8_44* self, NativeContracts.IConnectionInfo** _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Copies the container's leading address into the iterator and returns target.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_44* CopyAbaToNq(NativeLayouts.AbaAllocator* self, NativeLayouts.SizedBlock8_44* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Returns the held slot address; dereferencing it yields one IConnectionInfo pointer.
    /// </summary>
    internal unsafe static NativeContracts.IConnectionInfo** GetConnectionsFromOu(NativeLayouts.OuIterator* self)
    {
        return (NativeContracts.IConnectionInfo**)(*(long*)self);
    }

    internal unsafe static NativeContracts.IConnectionInfo** GetConnectionsFromNq(NativeLayouts.SizedBlock8_44* self)
    {
        // Same read as GetConnectionsFromOu for the other layout.
        return (NativeContracts.IConnectionInfo**)(*(long*)self);
    }

    /// <summary>
    /// Empty: resetting this type writes nothing.
    /// </summary>
    internal unsafe static void ResetBds(NativeLayouts.BdsType* self)
    {
    }

    /// <summary>
    /// The scalar overload does nothing, so the pointed-to connection objects are not released by
    /// destroying a range of their pointers.
    /// </summary>
    internal unsafe static void DestroyConnectionRange(NativeContracts.IConnectionInfo** _First, NativeContracts.IConnectionInfo** _Last, NativeLayouts.AgtAllocator* _Al, NativeLayouts._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Returns an empty marker value that selects the scalar overload of DestroyConnectionRange;
    /// first and last are not read.
    /// </summary>
    internal unsafe static NativeLayouts._Scalar_ptr_iterator_tag GetConnectionIteratorTag(NativeContracts.IConnectionInfo** first, NativeContracts.IConnectionInfo** last)
    {
        return default(NativeLayouts._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Also empty; a range of connection pointers needs no per-element teardown here.
    /// </summary>
    internal unsafe static void DestroyConnectionRange(NativeContracts.IConnectionInfo** _First, NativeContracts.IConnectionInfo** _Last, NativeLayouts.AgtAllocator* _Al)
    {
    }

    /// <summary>
    /// Empty body: no connection pointers are copied between _First and _Last.
    /// </summary>
    internal unsafe static void UninitializedCopyConnections(NativeLayouts.AbaAllocator* self, NativeContracts.IConnectionInfo** _First, NativeContracts.IConnectionInfo** _Last)
    {
    }

    /// <summary>
    /// Frees the whole pointer array with one delete; count is not used.
    /// </summary>
    internal unsafe static void DeallocateConnections(NativeLayouts.AgtAllocator* self, NativeContracts.IConnectionInfo** _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Identity helper returning its argument.
    /// </summary>
    internal unsafe static ofh_ns.LegAccountInfo* GetLegAccountInfo(ofh_ns.LegAccountInfo* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Builds a non-scalar tag and forwards to the four-argument overload, so LegAccountInfo
    /// elements take the path for non-trivial elements.
    /// </summary>
    internal unsafe static ofh_ns.LegAccountInfo* CopyLegAccounts(ofh_ns.LegAccountInfo* _First, ofh_ns.LegAccountInfo* _Last, ofh_ns.LegAccountInfo* _Dest)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        return CopyLegAccounts(_First, _Last, _Dest, tag);
    }

    /// <summary>
    /// Moves the held address by 352 bytes per step, the stride this iterator uses over
    /// LegAccountInfo; _Off of 3 adds 1056, and a negative _Off moves back.
    /// </summary>
    internal unsafe static NativeLayouts.OwIterator* AdvanceOw(NativeLayouts.OwIterator* self, long _Off)
    {
        *(long*)self += 352L * _Off;
        return self;
    }

    /// <summary>
    /// Same 352-byte stride as AdvanceOw for the SizedBlock8_15 layout.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_15* AdvanceBdv(NativeLayouts.SizedBlock8_15* self, long _Off)
    {
        *(long*)self += 352L * _Off;
        return self;
    }

    /// <summary>
    /// Forwards to UninitializedCopyLegAccounts with a zero fifth argument and the non-scalar tag,
    /// and returns that call's result.
    /// </summary>
    internal unsafe static ofh_ns.LegAccountInfo* CopyLegAccountsAlloc(ofh_ns.LegAccountInfo* _First, ofh_ns.LegAccountInfo* _Last, ofh_ns.LegAccountInfo* _Dest, NativeLayouts.ApfAllocator* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        return UninitializedCopyLegAccounts(_First, _Last, _Dest, _Al, 0L, tag);
    }

    /// <summary>
    /// Fixed limit independent of self; GetAbbMaxSize returns the same value.
    /// </summary>
    internal unsafe static ulong GetApfMaxSize(NativeLayouts.ApfAllocator* self)
    {
        return 52405522936674862uL;
    }

    /// <summary>
    /// Same fixed limit as GetApfMaxSize.
    /// </summary>
    internal unsafe static ulong GetAbbMaxSize(NativeLayouts.AbbAllocator* self)
    {
        return 52405522936674862uL;
    }

    /// <summary>
    /// A null _Ptr counts as success and nothing is written. Otherwise CopyConstructLegAccount
    /// copies _Val into _Ptr; if it throws, success stays false and the finally calls delete with
    /// the destination address passed twice before the exception continues.
    /// </summary>
    internal unsafe static void ConstructLegAccountSafely(NativeLayouts.ApfAllocator* self, ofh_ns.LegAccountInfo* _Ptr, ofh_ns.LegAccountInfo* _Val)
    {
        ofh_ns.LegAccountInfo* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                CopyConstructLegAccount(_Ptr, _Val);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Identity helper returning its argument.
    /// </summary>
    internal unsafe static ofh_ns.LegAccountInfo* GetLegAccountPointer(ofh_ns.LegAccountInfo* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same guarded pattern as ConstructLegAccountSafely applied to _Pdest and _Src; the allocator
    /// argument is not used.
    /// </summary>
    internal unsafe static void AssignLegAccountSafely(NativeLayouts.ApfAllocator* _Alval, ofh_ns.LegAccountInfo* _Pdest, ofh_ns.LegAccountInfo* _Src)
    {
        ofh_ns.LegAccountInfo* ptr = _Pdest;
        bool success = false;
        try
        {
            if (_Pdest == null)
            {
                success = true;
            }
            else
            {
                CopyConstructLegAccount(_Pdest, _Src);
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Returns null regardless of self.
    /// </summary>
    internal unsafe static ofh_ns.LegAccountInfo* GetNullLegAccount(ofh_ns.LegAccountInfo* self)
    {
        return null;
    }

    /// <summary>
    /// Passes _First, _Count, _Pval, _Al, a zero and the non-scalar tag to
    /// UninitializedFillLegAccounts; nothing is returned.
    /// </summary>
    internal unsafe static void FillLegAccounts(ofh_ns.LegAccountInfo* _First, ulong _Count, ofh_ns.LegAccountInfo* _Pval, NativeLayouts.ApfAllocator* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        UninitializedFillLegAccounts(_First, _Count, _Pval, _Al, 0L, tag);
    }

    /// <summary>
    /// Copies the container's leading address into the SizedBlock8_15 iterator and returns target.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_15* CopyAbbToBdv(NativeLayouts.AbbAllocator* self, NativeLayouts.SizedBlock8_15* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// One-element step of 352 bytes, the same as AdvanceOw with _Off of 1.
    /// </summary>
    internal unsafe static NativeLayouts.OwIterator* IncrementOwBy352(NativeLayouts.OwIterator* self)
    {
        *(long*)self += 352L;
        return self;
    }

    /// <summary>
    /// Empty: the iterator is left as it was.
    /// </summary>
    internal unsafe static void AssignOw(NativeLayouts.OwIterator* self, NativeLayouts.OwIterator* other)
    {
    }

    /// <summary>
    /// Equal when both iterators hold the same LegAccountInfo address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEqualOw(NativeLayouts.OwIterator* self, NativeLayouts.OwIterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Negation of IsEqualOw over the same word.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualOw(NativeLayouts.OwIterator* self, NativeLayouts.OwIterator* _Right)
    {
        return (*(long*)self != *(long*)_Right) ? true : false;
    }

    /// <summary>
    /// Stores the element address as the iterator state; _Pvector is not kept.
    /// </summary>
    internal unsafe static NativeLayouts.OwIterator* InitOwFromLegs(NativeLayouts.OwIterator* self, ofh_ns.LegAccountInfo* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Same single-word store for the SizedBlock8_15 layout.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_15* InitBdvFromLegs(NativeLayouts.SizedBlock8_15* self, ofh_ns.LegAccountInfo* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Returns the held address as a LegAccountInfo pointer.
    /// </summary>
    internal unsafe static ofh_ns.LegAccountInfo* GetLegsFromOw(NativeLayouts.OwIterator* self)
    {
        return (ofh_ns.LegAccountInfo*)(*(long*)self);
    }

    /// <summary>
    /// Masks with 1023, keeping bits 0 through 9 and clearing all higher bits; a stored 5121
    /// becomes 1.
    /// </summary>
    internal unsafe static void ClearFlagBits(NativeLayouts.FlagsType* self)
    {
        *(int*)self &= 1023;
    }

    /// <summary>
    /// Identical masking to ClearFlagBits.
    /// </summary>
    internal unsafe static void ClearFlagBitsAgain(NativeLayouts.FlagsType* self)
    {
        *(int*)self &= 1023;
    }

    /// <summary>
    /// Stores the word and masks it only when it is nonzero; a zero word stays zero either way, so
    /// afterwards no bit above bit 9 is set. For example, 2048 is stored and then masked to 0.
    /// </summary>
    internal unsafe static void SetFlagWord(NativeLayouts.FlagsType* self, uint _Wordval)
    {
        *(int*)self = (int)_Wordval;
        if (_Wordval != 0)
        {
            *(int*)self &= 1023;
        }
    }

    /// <summary>
    /// Clears every flag bit; self is returned for chaining.
    /// </summary>
    internal unsafe static NativeLayouts.FlagsType* ResetFlags(NativeLayouts.FlagsType* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// The constant 10 equals the number of bits the 1023 mask keeps; self is not read.
    /// </summary>
    internal unsafe static ulong GetFlagsMaxSize(NativeLayouts.FlagsType* self)
    {
        return 10uL;
    }

    /// <summary>
    /// Zeroes the 32-bit value at offset zero and returns self.
    /// </summary>
    internal unsafe static NativeContracts.SyntheticOrderModifier* ResetSyntheticOrderModifier(NativeContracts.SyntheticOrderModifier* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Zeroes the 32-bit value at offset zero and returns self.
    /// </summary>
    internal unsafe static NativeContracts.SlicerType* ResetSlicerType(NativeContracts.SlicerType* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Adds _Pos times 2 bytes to the base address in the first word, so position 5 yields base
    /// plus 10; _Pos is not compared with any length, so the caller must keep it in range.
    /// </summary>
    internal unsafe static short* GetShortAtPosition(NativeLayouts.AaxAllocator* self, ulong _Pos)
    {
        return (short*)((long)(_Pos * 2) + *(long*)self);
    }

    /// <summary>
    /// Empty: nothing is copied from other.
    /// </summary>
    internal unsafe static void AssignOh(NativeLayouts.OhIterator* self, NativeLayouts.OhIterator* other)
    {
    }

    /// <summary>
    /// Equal when both hold the same short address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEqualOh(NativeLayouts.OhIterator* self, NativeLayouts.OhIterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Negation of IsEqualOh over the same word.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualOh(NativeLayouts.OhIterator* self, NativeLayouts.OhIterator* _Right)
    {
        return (*(long*)self != *(long*)_Right) ? true : false;
    }

    /// <summary>
    /// Stores the short address as the iterator state; _Pvector is ignored.
    /// </summary>
    internal unsafe static NativeLayouts.OhIterator* InitOhFromShorts(NativeLayouts.OhIterator* self, short* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Same single-word store for the SizedBlock8_16 layout.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_16* InitBefFromShorts(NativeLayouts.SizedBlock8_16* self, short* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Copies the container's leading address into target and returns target.
    /// </summary>
    internal unsafe static NativeLayouts.SizedBlock8_16* CopyAaxToBef(NativeLayouts.AaxAllocator* self, NativeLayouts.SizedBlock8_16* target)
    {
        *(long*)target = *(long*)self;
        return target;
    }

    /// <summary>
    /// Identity helper.
    /// </summary>
    internal unsafe static short* GetShortPointer(short* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies one 16-bit value when _Ptr is non-null; a null _Ptr is treated as success and nothing
    /// is written. The finally calls delete only if the copy did not complete.
    /// </summary>
    internal unsafe static void ConstructShortSafely(NativeLayouts.ApdAllocator* self, short* _Ptr, short* _Val)
    {
        short* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
            }
            else
            {
                *_Ptr = *_Val;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }

    /// <summary>
    /// Identity helper.
    /// </summary>
    internal unsafe static short* GetShortArgPointer(short* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Same guarded single-short copy as ConstructShortSafely, reading from _Src into _Pdest.
    /// </summary>
    internal unsafe static void AssignShortSafely(NativeLayouts.ApdAllocator* _Alval, short* _Pdest, short* _Src)
    {
        short* ptr = _Pdest;
        bool success = false;
        try
        {
            if (_Pdest == null)
            {
                success = true;
            }
            else
            {
                *_Pdest = *_Src;
                success = true;
            }
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Returns null regardless of self.
    /// </summary>
    internal unsafe static short* GetNullShortPointer(short* self)
    {
        return null;
    }

    /// <summary>
    /// Returns long.MaxValue as an unsigned limit; self is not read.
    /// </summary>
    internal unsafe static ulong GetApdMaxSize(NativeLayouts.ApdAllocator* self)
    {
        return 9223372036854775807uL;
    }

    /// <summary>
    /// Same limit as GetApdMaxSize.
    /// </summary>
    internal unsafe static ulong GetAaxMaxSize(NativeLayouts.AaxAllocator* self)
    {
        return 9223372036854775807uL;
    }

    /// <summary>
    /// Empty body: nothing is written between first and last.
    /// </summary>
    internal unsafe static void FillShorts(NativeLayouts.AaxAllocator* self, short* first, short* last)
    {
    }

    /// <summary>
    /// Same guarded copy, but the null case leaves from inside the try; the finally still runs on
    /// that return, and since success is set first, nothing is deleted. The void* and short* locals
    /// hold the same address for the delete call.
    /// </summary>
    internal unsafe static void ConstructShortWithCleanup(short* _Ptr, short* _Val)
    {
        void* ptr = (void*)_Ptr;
        short* ptr2 = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
                return;
            }
            *_Ptr = *_Val;
            success = true;
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr2, ptr);
            }
        }
    }

    /// <summary>
    /// Same logic as ConstructShortWithCleanup; the allocator argument is ignored.
    /// </summary>
    internal unsafe static void ConstructShortSafelyAlt(NativeLayouts.ApdAllocator* self, short* _Ptr, short* _Val)
    {
        void* ptr = (void*)_Ptr;
        short* ptr2 = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
                return;
            }
            *_Ptr = *_Val;
            success = true;
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr2, ptr);
            }
        }
    }

    /// <summary>
    /// Identity helper.
    /// </summary>
    internal unsafe static short* GetShortArg(short* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Assignment form of ConstructShortWithCleanup with an early return for null; the allocator is
    /// unused.
    /// </summary>
    internal unsafe static void AssignShortWithCleanup(NativeLayouts.ApdAllocator* _Alval, short* _Pdest, short* _Src)
    {
        void* ptr = (void*)_Pdest;
        short* ptr2 = _Pdest;
        bool success = false;
        try
        {
            if (_Pdest == null)
            {
                success = true;
                return;
            }
            *_Pdest = *_Src;
            success = true;
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr2, ptr);
            }
        }
    }

    /// <summary>
    /// Empty: resetting writes nothing.
    /// </summary>
    internal unsafe static void ResetBdt(NativeLayouts.SizedBlock32_17* self)
    {
    }

    /// <summary>
    /// Scalar overload: destroying a range of shorts does nothing.
    /// </summary>
    internal unsafe static void DestroyShortRange(short* _First, short* _Last, NativeLayouts.ApdAllocator* _Al, NativeLayouts._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Marker that selects the scalar overload; the pointers are not read.
    /// </summary>
    internal unsafe static NativeLayouts._Scalar_ptr_iterator_tag GetShortIteratorTag(short* first, short* last)
    {
        return default(NativeLayouts._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Also empty; shorts need no per-element teardown.
    /// </summary>
    internal unsafe static void DestroyShortRange(short* _First, short* _Last, NativeLayouts.ApdAllocator* _Al)
    {
    }

    /// <summary>
    /// Empty body: no elements are written.
    /// </summary>
    internal unsafe static void UninitializedFillShorts(NativeLayouts.AaxAllocator* self, short* _First, short* _Last)
    {
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal unsafe static void DeallocateShorts(NativeLayouts.ApdAllocator* self, short* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Empty: resetting writes nothing.
    /// </summary>
    internal unsafe static void ResetBdr(NativeLayouts.SizedBlock32_15* self)
    {
    }

    /// <summary>
    /// LegAccountInfo ranges get the non-scalar tag, unlike the short, int and connection ranges,
    /// which get the scalar one.
    /// </summary>
    internal unsafe static NativeLayouts._Nonscalar_ptr_iterator_tag GetLegAccountIteratorTag(ofh_ns.LegAccountInfo* first, ofh_ns.LegAccountInfo* last)
    {
        return default(NativeLayouts._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal unsafe static void DeallocateLegAccounts(NativeLayouts.ApfAllocator* self, ofh_ns.LegAccountInfo* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Resetting forwards entirely to DestroyAbbContents.
    /// </summary>
    internal unsafe static void ResetAbb(NativeLayouts.AbbAllocator* self)
    {
        DestroyAbbContents(self);
    }

    /// <summary>
    /// Empty: resetting writes nothing.
    /// </summary>
    internal unsafe static void ResetBdq(NativeLayouts.SizedBlock32_14* self)
    {
    }

    /// <summary>
    /// Empty: resetting writes nothing.
    /// </summary>
    internal unsafe static void ResetAxg(NativeLayouts.SizedBlock32_13* self)
    {
    }

    /// <summary>
    /// Child orders get the non-scalar tag, so their range teardown uses the element-destroying
    /// overload.
    /// </summary>
    internal unsafe static NativeLayouts._Nonscalar_ptr_iterator_tag GetChildOrderIteratorTag(ofh_ns.ChildOrderInfo* first, ofh_ns.ChildOrderInfo* last)
    {
        return default(NativeLayouts._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Forwards with a non-scalar tag so each ChildOrderInfo in the range is torn down by the
    /// four-argument overload.
    /// </summary>
    internal unsafe static void DestroyChildOrders(ofh_ns.ChildOrderInfo* _First, ofh_ns.ChildOrderInfo* _Last, NativeLayouts.AxhAllocator* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        DestroyChildOrders(_First, _Last, _Al, tag);
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal unsafe static void DeallocateChildOrders(NativeLayouts.AxhAllocator* self, ofh_ns.ChildOrderInfo* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Forwards entirely to DestroyAxjContents.
    /// </summary>
    internal unsafe static void DestroyAxj(NativeLayouts.AxjType* self)
    {
        DestroyAxjContents(self);
    }

    /// <summary>
    /// Always runs DestructChildrenOrderInfo first, then frees the memory only when bit 0 of flags
    /// is set: flags 0 tears down in place, flags 1 tears down and frees. The same address is
    /// returned either way, and after freeing it must not be dereferenced.
    /// </summary>
    internal unsafe static void* DeleteChildrenOrderInfo(ofh_ns.ChildrenOrderInfo* self, uint flags)
    {
        DestructChildrenOrderInfo(self);
        if ((flags & 1u) != 0)
        {
            delete((void*)self);
        }
        return (void*)self;
    }

    /// <summary>
    /// Runs the destructor in place without freeing the memory.
    /// </summary>
    internal unsafe static void DestroyChildrenOrderInfo(ofh_ns.ChildrenOrderInfo* _Ptr)
    {
        DestructChildrenOrderInfo(_Ptr);
    }

    /// <summary>
    /// In-place destruction; the allocator is not used.
    /// </summary>
    internal unsafe static void DestroyChildrenOrderInfoAlt(NativeLayouts.AphAllocator* self, ofh_ns.ChildrenOrderInfo* _Ptr)
    {
        DestructChildrenOrderInfo(_Ptr);
    }

    /// <summary>
    /// In-place destruction of _Pdest; the allocator is not used.
    /// </summary>
    internal unsafe static void DestroyChildrenOrderInfoAlt2(NativeLayouts.AphAllocator* _Alval, ofh_ns.ChildrenOrderInfo* _Pdest)
    {
        DestructChildrenOrderInfo(_Pdest);
    }

    /// <summary>
    /// Non-scalar marker for ChildrenOrderInfo ranges; the pointers are not read.
    /// </summary>
    internal unsafe static NativeLayouts._Nonscalar_ptr_iterator_tag GetChildrenOrderIteratorTag(ofh_ns.ChildrenOrderInfo* first, ofh_ns.ChildrenOrderInfo* last)
    {
        return default(NativeLayouts._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Forwards with the non-scalar tag so each element in the range goes through the destroying
    /// overload.
    /// </summary>
    internal unsafe static void DestroyChildrenOrderRange(ofh_ns.ChildrenOrderInfo* _First, ofh_ns.ChildrenOrderInfo* _Last, NativeLayouts.AphAllocator* _Al)
    {
        NativeLayouts._Nonscalar_ptr_iterator_tag tag = default(NativeLayouts._Nonscalar_ptr_iterator_tag);
        DestroyChildrenOrderRange(_First, _Last, _Al, tag);
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal unsafe static void DeallocateChildrenOrders(NativeLayouts.AphAllocator* self, ofh_ns.ChildrenOrderInfo* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Forwards entirely to DestroyAbcContents.
    /// </summary>
    internal unsafe static void DestroyAbc(NativeLayouts.AbcAllocator* self)
    {
        DestroyAbcContents(self);
    }

    /// <summary>
    /// Empty: resetting writes nothing.
    /// </summary>
    internal unsafe static void ResetBasicOrder(ofh_ns.BasicOrder* self)
    {
    }

    /// <summary>
    /// Reports false for every order; self is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsAutospreaderActive(ofh_ns.AutospreaderSyntheticOrder* self)
    {
        return false;
    }

    /// <summary>
    /// Returns the same fixed negative value without reading self; sentinels B and C and
    /// GetBasicOrderLegValue return it too.
    /// </summary>
    internal unsafe static int GetBasicOrderSentinelA(ofh_ns.BasicOrder* self)
    {
        return -268435456;
    }

    /// <summary>
    /// Same fixed value as GetBasicOrderSentinelA.
    /// </summary>
    internal unsafe static int GetBasicOrderSentinelB(ofh_ns.BasicOrder* self)
    {
        return -268435456;
    }

    /// <summary>
    /// Same fixed value as GetBasicOrderSentinelA.
    /// </summary>
    internal unsafe static int GetBasicOrderSentinelC(ofh_ns.BasicOrder* self)
    {
        return -268435456;
    }

    /// <summary>
    /// Same fixed value whatever the leg index is; leg is not range-checked or used.
    /// </summary>
    internal unsafe static int GetBasicOrderLegValue(ofh_ns.BasicOrder* self, ulong leg)
    {
        return -268435456;
    }

    /// <summary>
    /// Returns zero without reading self.
    /// </summary>
    internal unsafe static ulong GetBasicOrderZero(ofh_ns.BasicOrder* self)
    {
        return 0uL;
    }

    /// <summary>
    /// Returns true without reading self.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBasicOrderTrue(ofh_ns.BasicOrder* self)
    {
        return true;
    }

    /// <summary>
    /// Returns false without reading self.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBasicOrderFalse(ofh_ns.BasicOrder* self)
    {
        return false;
    }

    /// <summary>
    /// Writes 0 into the caller-supplied result and returns that pointer, so the result lives in
    /// the caller's storage, not in self.
    /// </summary>
    internal unsafe static NativeContracts.SyntheticOrderStatus* GetSyntheticOrderStatus(ofh_ns.AutospreaderSyntheticOrder* self, NativeContracts.SyntheticOrderStatus* result)
    {
        *(int*)result = 0;
        return result;
    }

    /// <summary>
    /// Empty: the status argument is not stored anywhere.
    /// </summary>
    internal unsafe static void SetSyntheticOrderStatus(ofh_ns.AutospreaderSyntheticOrder* self, NativeContracts.SyntheticOrderStatus status)
    {
    }

    /// <summary>
    /// Reports failure without touching the request or writing to message.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryAutospreaderUpdate(ofh_ns.AutospreaderSyntheticOrder* self, NativeLayouts.AarType* request, NativeLayouts.StdString* message)
    {
        return false;
    }

    /// <summary>
    /// Reports failure without reading the request.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryAutospreaderCancel(ofh_ns.AutospreaderSyntheticOrder* self, NativeLayouts.AarType* request)
    {
        return false;
    }

    /// <summary>
    /// Tears down the BasicOrder part at offset zero of the synthetic order.
    /// </summary>
    internal unsafe static void ResetSyntheticOrder(ofh_ns.SyntheticOrder* self)
    {
        DestructBasicOrder((ofh_ns.BasicOrder*)self);
    }

    /// <summary>
    /// Same raw first-word read as GetBasicOrderPointer.
    /// </summary>
    internal unsafe static ofh_ns.BasicOrder* GetBasicOrderFromWs(boost.OrderRecord* self)
    {
        return (ofh_ns.BasicOrder*)(*(long*)self);
    }

    /// <summary>
    /// Stores the action as a 32-bit int at offset zero; GetOrderAction reads it back.
    /// </summary>
    internal unsafe static NativeContracts.OrderAction* SetOrderAction(NativeContracts.OrderAction* self, NativeContracts.OrderAction.OrderActionEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    /// <summary>
    /// Stores the enum as a 32-bit int at offset zero and returns self.
    /// </summary>
    internal unsafe static NativeContracts.AvoidCrossing* SetAvoidCrossing(NativeContracts.AvoidCrossing* self, NativeContracts.AvoidCrossing.AvoidCrossingEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    /// <summary>
    /// Identical store to SetAvoidCrossing.
    /// </summary>
    internal unsafe static NativeContracts.AvoidCrossing* SetAvoidCrossingAlt(NativeContracts.AvoidCrossing* self, NativeContracts.AvoidCrossing.AvoidCrossingEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    /// <summary>
    /// Empty: nothing is copied from other.
    /// </summary>
    internal unsafe static void AssignNr(NativeLayouts.IntIterator* self, NativeLayouts.IntIterator* other)
    {
    }

    /// <summary>
    /// Equal when both hold the same int address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsEqualNr(NativeLayouts.IntIterator* self, NativeLayouts.IntIterator* _Right)
    {
        return *(long*)self == *(long*)_Right;
    }

    /// <summary>
    /// Negation of IsEqualNr over the same word.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsNotEqualNr(NativeLayouts.IntIterator* self, NativeLayouts.IntIterator* _Right)
    {
        return (*(long*)self != *(long*)_Right) ? true : false;
    }

    /// <summary>
    /// Stores the int address as the iterator state; _Pvector is ignored.
    /// </summary>
    internal unsafe static NativeLayouts.IntIterator* InitNrFromInts(NativeLayouts.IntIterator* self, int* _Parg, NativeLayouts._Container_base0* _Pvector)
    {
        *(long*)self = (long)_Parg;
        return self;
    }

    /// <summary>
    /// Scalar overload: destroying a range of ints does nothing.
    /// </summary>
    internal unsafe static void DestroyIntRange(int* _First, int* _Last, NativeLayouts.AxkAllocator* _Al, NativeLayouts._Scalar_ptr_iterator_tag tag)
    {
    }

    /// <summary>
    /// Marker that selects the scalar overload; the pointers are not read.
    /// </summary>
    internal unsafe static NativeLayouts._Scalar_ptr_iterator_tag GetIntIteratorTag(int* first, int* last)
    {
        return default(NativeLayouts._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Also empty; ints need no per-element teardown.
    /// </summary>
    internal unsafe static void DestroyIntRange(int* _First, int* _Last, NativeLayouts.AxkAllocator* _Al)
    {
    }

    /// <summary>
    /// Empty body: nothing is written between _First and _Last.
    /// </summary>
    internal unsafe static void FillInts(NativeLayouts.AmlType* self, int* _First, int* _Last)
    {
    }

    /// <summary>
    /// Frees the block with delete; count is not used.
    /// </summary>
    internal unsafe static void DeallocateInts(NativeLayouts.AxkAllocator* self, int* _Ptr, ulong count)
    {
        delete((void*)_Ptr);
    }

    /// <summary>
    /// Empty: resetting writes nothing.
    /// </summary>
    internal unsafe static void ResetBer(NativeLayouts.SizedBlock32_10* self)
    {
    }

    /// <summary>
    /// Identity helper.
    /// </summary>
    internal unsafe static NativeContracts.MessageRouterCommon.MsgSupportEnum* GetMsgSupportEnumPointer(NativeContracts.MessageRouterCommon.MsgSupportEnum* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Casts the stored 32-bit int back to the enum without range checks.
    /// </summary>
    internal unsafe static NativeContracts.OpenClose.OpenCloseEnum GetOpenCloseState(NativeContracts.OpenClose* self)
    {
        return (NativeContracts.OpenClose.OpenCloseEnum)(*(int*)self);
    }

    /// <summary>
    /// Stores the enum as a 32-bit int at offset zero and returns self.
    /// </summary>
    internal unsafe static NativeContracts.OpenClose* SetOpenCloseState(NativeContracts.OpenClose* self, NativeContracts.OpenClose.OpenCloseEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    /// <summary>
    /// Stores the predefined value's integer form as the restriction value.
    /// </summary>
    internal unsafe static NativeContracts.OrderRestriction.Value* SetRestrictionFromPredefined(NativeContracts.OrderRestriction.Value* self, NativeContracts.OrderRestriction.Predefined predefinedValue)
    {
        *(int*)self = (int)predefinedValue;
        return self;
    }

    /// <summary>
    /// Stores the fixed value 65 rather than taking one from an argument.
    /// </summary>
    internal unsafe static NativeContracts.OpenClose* SetOpenCloseOpen(NativeContracts.OpenClose* self)
    {
        *(int*)self = 65;
        return self;
    }

    /// <summary>
    /// Stores the fixed value 32 rather than taking one from an argument.
    /// </summary>
    internal unsafe static NativeContracts.OrderRestriction.Value* SetRestrictionNone(NativeContracts.OrderRestriction.Value* self)
    {
        *(int*)self = 32;
        return self;
    }

    /// <summary>
    /// Zeroes the account value and returns self.
    /// </summary>
    internal unsafe static NativeContracts.Account* ResetAccount(NativeContracts.Account* self)
    {
        *(int*)self = 0;
        return self;
    }

    /// <summary>
    /// Stores the enum as a 32-bit int at offset zero and returns self.
    /// </summary>
    internal unsafe static NativeContracts.Account* SetAccountType2(NativeContracts.Account* self, NativeContracts.Account.AccountEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    /// <summary>
    /// The destination size is fixed at 16 bytes whatever the buffer type holds; strncpy_s copies
    /// at most _Count characters plus a terminator and returns zero on success or an error code
    /// when the copy does not fit.
    /// </summary>
    internal unsafe static int CopyStringSafe(g.StringBuffer* _Dest, sbyte* _Source, ulong _Count)
    {
        return strncpy_s((sbyte*)_Dest, 16uL, _Source, _Count);
    }

    /// <summary>
    /// Reports every order as valid; self is not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBasicOrderValid(ofh_ns.BasicOrder* self)
    {
        return true;
    }

    /// <summary>
    /// Casts the stored 32-bit int to the category enum without range checks.
    /// </summary>
    internal unsafe static NativeContracts.OrderCategory.OrderCategoryEnum GetOrderCategory(NativeContracts.OrderCategory* self)
    {
        return (NativeContracts.OrderCategory.OrderCategoryEnum)(*(int*)self);
    }

    /// <summary>
    /// Forwards to SetCoreValue with false as the fourth argument and returns its result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TrySetCoreValue(CoreClass* self, short key, NativeLayouts.StdString* value)
    {
        return SetCoreValue(self, key, value, false);
    }

    /// <summary>
    /// Stores the src address itself, so the wrapper refers to the caller's BuySellCode instead of
    /// copying it.
    /// </summary>
    internal unsafe static norreza.AEnum_BuySellCodes_Wrapper* SetBuySellCode(norreza.AEnum_BuySellCodes_Wrapper* self, tt_agileenum_ns.BuySellCode* src)
    {
        *(long*)self = (long)src;
        return self;
    }

    /// <summary>
    /// Casts the stored 32-bit int to the status enum without range checks.
    /// </summary>
    internal unsafe static NativeContracts.OrderStatus.OrderStatusEnum GetOrderStatus(NativeContracts.OrderStatus* self)
    {
        return (NativeContracts.OrderStatus.OrderStatusEnum)(*(int*)self);
    }

    /// <summary>
    /// Reads back the int that SetOrderAction writes.
    /// </summary>
    internal unsafe static NativeContracts.OrderAction.OrderActionEnum GetOrderAction(NativeContracts.OrderAction* self)
    {
        return (NativeContracts.OrderAction.OrderActionEnum)(*(int*)self);
    }

    /// <summary>
    /// Casts the stored 32-bit int to the modifier enum without range checks.
    /// </summary>
    internal unsafe static NativeContracts.OrderStatusModifier.OrderStatusModifierEnum GetOrderStatusModifier(NativeContracts.OrderStatusModifier* self)
    {
        return (NativeContracts.OrderStatusModifier.OrderStatusModifierEnum)(*(int*)self);
    }

    /// <summary>
    /// Casts the stored 32-bit int to the features enum without range checks.
    /// </summary>
    internal unsafe static NativeContracts.HoldOrderFeatures.HoldOrderFeaturesEnum GetHoldOrderFeatures(NativeContracts.HoldOrderFeatures* self)
    {
        return (NativeContracts.HoldOrderFeatures.HoldOrderFeaturesEnum)(*(int*)self);
    }

    /// <summary>
    /// Stores the severity as a 32-bit int at offset zero and returns self.
    /// </summary>
    internal unsafe static NativeContracts.LoggerSeverity* SetLoggerSeverity(NativeContracts.LoggerSeverity* self, NativeContracts.LoggerSeverity.LoggerSeverityEnum eSeverity)
    {
        *(int*)self = (int)eSeverity;
        return self;
    }

    /// <summary>
    /// Stores the level as a 32-bit int at offset zero and returns self.
    /// </summary>
    internal unsafe static NativeContracts.LogLevel* SetLogLevel(NativeContracts.LogLevel* self, NativeContracts.LogLevel.LogLevelEnum e)
    {
        *(int*)self = (int)e;
        return self;
    }

    /// <summary>
    /// Copies the implementation pointer from _Right and then increases that pointer's reference
    /// count, so both locales share one reference-counted object.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeLayouts.locale* AssignLocale(NativeLayouts.locale* self, NativeLayouts.locale* _Right)
    {
        long num = *(long*)_Right;
        *(long*)self = num;
        IncrementLocaleReference(num);
        return self;
    }

    /// <summary>
    /// ios failure teardown reuses the shared exception disposer.
    /// </summary>
    internal unsafe static void DisposeIosFailure(NativeLayouts.ios_base.failure* self)
    {
        DisposeException((NativeLayouts.exception*)self);
    }

    /// <summary>
    /// system_error teardown reuses the shared exception disposer.
    /// </summary>
    internal unsafe static void DisposeSystemError(NativeLayouts.system_error* self)
    {
        DisposeException((NativeLayouts.exception*)self);
    }

    /// <summary>
    /// Reads orderFeedHolder as the address of an IOrderFeed pointer and returns the pointer stored
    /// there.
    /// </summary>
    internal unsafe static ofh_ns.IOrderFeed* GetOrderFeed()
    {
        return *(ofh_ns.IOrderFeed**)orderFeedHolder;
    }

    /// <summary>
    /// Subtracts the tick values and maps the sign to -1, 0 or 1; ticks of 100 and 40 give 60,
    /// which returns 1, and equal ticks return 0.
    /// </summary>
    internal unsafe static int CompareDates(NativeContracts.Date* self, NativeContracts.Date* rhs)
    {
        long num = GetDateTicks(self) - GetDateTicks(rhs);
        return (num >= 0) ? ((num <= 0) ? 0 : 1) : (-1);
    }

    /// <summary>
    /// _mktime64 turns the broken-down local time into a 64-bit time value, returns -1 when it
    /// cannot, and may normalize the fields of *_Tm.
    /// </summary>
    internal unsafe static long MakeTimeFromTm(TmStruct* _Tm)
    {
        return _mktime64(_Tm);
    }

    /// <summary>
    /// True only when the tick value is strictly positive; zero ticks give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsDatePositive(NativeContracts.Date* self)
    {
        return (GetDateTicks(self) > 0) ? true : false;
    }

    /// <summary>
    /// Fixed limit that does not depend on self.
    /// </summary>
    internal unsafe static ulong GetAxkMaxSize(NativeLayouts.AxkAllocator* self)
    {
        return 4611686018427387903uL;
    }

    /// <summary>
    /// Int form of the guarded single-element copy: a null _Ptr returns early as success, otherwise
    /// one 32-bit value is copied, and the finally deletes only if that copy did not complete.
    /// </summary>
    internal unsafe static void ConstructIntSafely(NativeLayouts.AxkAllocator* self, int* _Ptr, int* _Val)
    {
        int* ptr = _Ptr;
        bool success = false;
        try
        {
            if (_Ptr == null)
            {
                success = true;
                return;
            }
            *_Ptr = *_Val;
            success = true;
        }
        finally
        {
            if (!success)
            {
                delete((void*)ptr, (void*)_Ptr);
            }
        }
    }
}
