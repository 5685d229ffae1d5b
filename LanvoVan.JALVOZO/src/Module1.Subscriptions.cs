partial class Module1
{
	/// <summary>
	/// Entry point resolved from the running process image ("__Internal") with the C calling
	/// convention. The bool is marshalled as a single byte, and SetLastError lets callers read the
	/// native error code through Marshal.GetLastWin32Error right after the call.
	/// </summary>
	[global::System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	internal unsafe static extern int SetNativeFlag(sbyte* p0, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]bool p1);

	/// <summary>
	/// Also bound in-process. The DataBuffer helpers near the end pass it the pointer stored in the
	/// first field of an xt_ns.DataBuffer.
	/// </summary>
	[global::System.Runtime.InteropServices.DllImport("__Internal", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl, ExactSpelling = false, PreserveSig = true, SetLastError = true)]
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
	internal unsafe static extern void ReleaseNativeBuffer(void* p0);

	/// <summary>
	/// Builds one log line from a fixed category prefix followed by the message. Example: Fills
	/// with format "qty {0}" and args {5} gives "QX API Fills   | qty 5".
	/// </summary>
	internal static string FormatLogMessage(global::LanvoVan.JALVOZO.Log.LogCategory category, string format, params object[] formatArgs)
	{

		// 1024 is only the starting capacity. Longer messages make the builder grow; they are not
		// truncated.
		var stringBuilder = new global::System.Text.StringBuilder(1024);

		string logCategoryStr;

		// All four prefixes are 17 characters wide, so the bar separator lines up across
		// categories in the log.
		switch (category)
		{
			case LanvoVan.JALVOZO.Log.LogCategory.Orders:
				logCategoryStr = "QX API Orders  | ";
				break;
			case LanvoVan.JALVOZO.Log.LogCategory.Fills:
				logCategoryStr = "QX API Fills   | ";
				break;
			case LanvoVan.JALVOZO.Log.LogCategory.Prices:
				logCategoryStr = "QX API Prices  | ";
				break;
			// Unknown or out-of-range enum values share the General prefix through the default
			// label.
			case LanvoVan.JALVOZO.Log.LogCategory.General:
			default:
				logCategoryStr = "QX API General | ";
				break;
		}
		stringBuilder.Append(logCategoryStr);

		// A null array, passed explicitly, appends the format verbatim so its braces are not
		// parsed. A call with no extra arguments gets an empty params array, not null, so it still
		// goes through AppendFormat, and a placeholder such as {0} then throws FormatException.
		if (formatArgs != null)
		{
			stringBuilder.AppendFormat(format, formatArgs);
		}
		else
		{
			stringBuilder.Append(format);
		}

		return stringBuilder.ToString();
	}
	/// <summary>
	/// Runs the keyed value's destructor in place through its base layout. The storage itself is
	/// not freed here.
	/// </summary>
	internal unsafe static void DestroyElement(NativeLayouts.KeyedValue* value)
	{
		DestroyKeyedValue((NativeLayouts.KeyedValueBase*)value);
	}
	/// <summary>
	/// Looks up the key with FindNodeByKey and stores the returned node pointer in the first word
	/// of the caller-supplied iterator. The iterator is returned so calls can chain.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValueIterator* ConstructIteratorFromKey(NativeLayouts.KeyedValueTree* tree, NativeLayouts.KeyedValueIterator* result, NativeLayouts.StdString* _Keyval)
	{
		*(nint*)result = (nint)FindNodeByKey(tree, _Keyval);
		return result;
	}
	internal unsafe static NativeLayouts.NativeNoOpValue* IdentityAllocatorPtr(NativeLayouts.NativeNoOpValue* allocator)
	{
		return allocator;
	}
	/// <summary>
	/// The iterator's first word is a node address, and the stored value begins 24 bytes past it. A
	/// node at 0x1000 therefore yields a value pointer of 0x1018.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValue* GetIteratorValueAddress(NativeLayouts.KeyedValueIterator* iterator)
	{
		return (NativeLayouts.KeyedValue*)(*(byte**)iterator + 24L);
	}
	/// <summary>
	/// Two positions are equal only when their first pointer-sized words, the node addresses,
	/// match. Nothing else in the blocks is compared.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool AreSamePositions(NativeLayouts.NativeLayoutBlock8_50* position, NativeLayouts.NativeLayoutBlock8_50* _Right)
	{
		return (*(nint*)position) == (*(nint*)_Right);
	}
	/// <summary>
	/// Reads the node pointer held in the head's first word.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValueList._Node* GetHeadNode(NativeLayouts.KeyedValueNodeRef* head)
	{
		return *(NativeLayouts.KeyedValueList._Node**)head;
	}
	/// <summary>
	/// Constructs the value in place at the given storage from the key and the second argument,
	/// then returns the same address.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValue* InsertValueAt(NativeLayouts.KeyedValue* value, NativeLayouts.StdString* _Val1, NativeLayouts.StringNode* _Val2)
	{
		ConstructKeyedValue((NativeLayouts.KeyedValueBase*)value, _Val1, _Val2);
		return value;
	}
	/// <summary>
	/// Copying yields the destination unchanged; other is not read.
	/// </summary>
	[global::System.Runtime.CompilerServices.SpecialName]
	internal unsafe static NativeLayouts.NativeNoOpValue* CopyAllocatorPtr(NativeLayouts.NativeNoOpValue* allocator, NativeLayouts.NativeNoOpValue* other)
	{
		return allocator;
	}
	/// <summary>
	/// Frees the whole node block with one delete. The count is not consulted.
	/// </summary>
	internal unsafe static void FreeNodeBlock(NativeLayouts.KeyedValueNodeAllocator* allocator, NativeLayouts.KeyedValueList._Node* _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}
	/// <summary>
	/// Points the iterator at the node by writing it into the first word. The list argument is not
	/// stored.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValueIterator* InitIteratorAtNode(NativeLayouts.KeyedValueIterator* iterator, NativeLayouts.KeyedValueList._Node* _Pnode, NativeLayouts.NativeRecord32_30* _Plist)
	{
		*(NativeLayouts.KeyedValueList._Node**)iterator = _Pnode;
		return iterator;
	}
	/// <summary>
	/// Applies the same 24-byte offset as GetIteratorValueAddress, here to a position block's node
	/// address.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValue* GetPositionValueAddress(NativeLayouts.NativeLayoutBlock8_50* position)
	{
		return (NativeLayouts.KeyedValue*)(*(byte**)position + 24L);
	}
	/// <summary>
	/// Reinterprets the node's own address as a slot that holds a node pointer, so the node's first
	/// word can be read or written directly.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValueList._Node** NodeAsPointerSlot(NativeLayouts.KeyedValueList._Node* _Pnode)
	{
		return (NativeLayouts.KeyedValueList._Node**)_Pnode;
	}
	/// <summary>
	/// Only reads *_Parg. The list memory is not written, and the list pointer comes back as given.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValueList* ConstructListFromArg(NativeLayouts.KeyedValueList* list, NativeLayouts.QmValue* _Parg, NativeLayouts.NativeNoOpValue* _Al)
	{
		var _Arg = *_Parg;
		return list;
	}
	/// <summary>
	/// Writes the node into the position's first word, as InitIteratorAtNode does for iterators.
	/// </summary>
	internal unsafe static NativeLayouts.NativeLayoutBlock8_50* InitPositionAtNode(NativeLayouts.NativeLayoutBlock8_50* position, NativeLayouts.KeyedValueList._Node* _Pnode, NativeLayouts.NativeRecord32_30* _Plist)
	{
		*(NativeLayouts.KeyedValueList._Node**)position = _Pnode;
		return position;
	}
	/// <summary>
	/// Negation of AreSamePositions: true when the two node addresses differ.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool AreDifferentPositions(NativeLayouts.NativeLayoutBlock8_50* position, NativeLayouts.NativeLayoutBlock8_50* _Right)
	{
		return !(*(nint*)position == *(nint*)_Right);
	}
	/// <summary>
	/// The holder is returned as is; the by-value argument leaves it untouched.
	/// </summary>
	internal unsafe static NativeLayouts.QmArgument* ConstructFromArg(NativeLayouts.QmArgument* holder, NativeLayouts.QmValue _Parg)
	{
		return holder;
	}
	/// <summary>
	/// Delegates to ClearNodeRef on the same memory. A position block and a node ref must therefore
	/// share the leading node-pointer layout.
	/// </summary>
	internal unsafe static NativeLayouts.NativeLayoutBlock8_50* ClearPosition(NativeLayouts.NativeLayoutBlock8_50* position)
	{
		ClearNodeRef((NativeLayouts.KeyedValueNodeRef*)position);
		return position;
	}
	/// <summary>
	/// Performs the same node store as InitIteratorAtNode, on a head reference.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValueNodeRef* InitHeadAtNode(NativeLayouts.KeyedValueNodeRef* head, NativeLayouts.KeyedValueList._Node* _Pnode, NativeLayouts.NativeRecord32_30* _Plist)
	{
		*(NativeLayouts.KeyedValueList._Node**)head = _Pnode;
		return head;
	}
	internal unsafe static NativeLayouts.SgAllocator* ToSizeRef(NativeLayouts.StringNode* node, NativeLayouts.SgAllocator* allocator)
	{
		return allocator;
	}
	/// <summary>
	/// Reads the pointer stored at the start of the block and returns it typed as a string pointer.
	/// </summary>
	internal unsafe static NativeLayouts.StdString* GetBlockBase(NativeLayouts.SizedBlock8_21* block)
	{
		return *(NativeLayouts.StdString**)block;
	}
	/// <summary>
	/// Moves the stored pointer forward by 40 bytes, so a stored 0x1000 becomes 0x1028.
	/// GetBlockBase then returns the later address.
	/// </summary>
	internal unsafe static NativeLayouts.SizedBlock8_21* AdvanceBlock(NativeLayouts.SizedBlock8_21* block)
	{
		*(nint*)block += 40;
		return block;
	}
	/// <summary>
	/// BuyNode builds a node from _Val, with the tree viewed through its NativeRecord32_30 layout.
	/// InsertNodeAt then links that node at _Where, and result, as filled there, is returned.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValueIterator* InsertIteratorAt(NativeLayouts.KeyedValueTree* tree, NativeLayouts.KeyedValueIterator* result, NativeLayouts.NativeLayoutBlock8_50 _Where, NativeLayouts.KeyedValue* _Val)
	{
		InsertNodeAt(tree, result, _Where, BuyNode((NativeLayouts.NativeRecord32_30*)tree, _Val));
		return result;
	}
	/// <summary>
	/// Reinterprets the value address as a string pointer with no offset. Callers see whatever
	/// string sits at the start of the value.
	/// </summary>
	internal unsafe static NativeLayouts.StdString* AsBasePointer(NativeLayouts.KeyedValue* _Val)
	{
		return (NativeLayouts.StdString*)_Val;
	}
	internal unsafe static NativeLayouts.StringNode* ForwardSizeArg(NativeLayouts.StringNode* _Arg)
	{
		return _Arg;
	}
	internal unsafe static NativeLayouts.StringNode* IdentitySizeArg(NativeLayouts.StringNode* _Arg)
	{
		return _Arg;
	}
	internal unsafe static NativeLayouts.KeyedValue* IdentityValuePointer(NativeLayouts.KeyedValue* _Val)
	{
		return _Val;
	}
	/// <summary>
	/// Destroys the value in place and ignores the allocator argument. DestroyValueAt and
	/// DestroyPointee below do the same.
	/// </summary>
	internal unsafe static void DestroyAtPointer(NativeLayouts.NativeNoOpValue* _Alval, NativeLayouts.KeyedValue* _Pdest)
	{
		DestroyKeyedValue((NativeLayouts.KeyedValueBase*)_Pdest);
	}
	/// <summary>
	/// Returns allocator; source is not read.
	/// </summary>
	internal unsafe static NativeLayouts.KeyedValueNodeAllocator* ConstructNodeAllocator(NativeLayouts.KeyedValueNodeAllocator* allocator, NativeLayouts.NativeNoOpValue* source)
	{
		return allocator;
	}
	/// <summary>
	/// Reports any two allocators as unequal, whatever they point at.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool NeverEqualAllocators(NativeLayouts.SgAllocator* _Left, NativeLayouts.SgAllocator* _Right)
	{
		return false;
	}
	internal unsafe static void DestroyValueAt(NativeLayouts.NativeNoOpValue* allocator, NativeLayouts.KeyedValue* _Ptr)
	{
		DestroyKeyedValue((NativeLayouts.KeyedValueBase*)_Ptr);
	}
	/// <summary>
	/// Zeroes the node address so the position refers to no node. AreSamePositions then matches it
	/// only with other zeroed positions.
	/// </summary>
	internal unsafe static NativeLayouts.NativeLayoutBlock8_50* ResetPosition(NativeLayouts.NativeLayoutBlock8_50* position)
	{
		*(nint*)position = 0;
		return position;
	}
	/// <summary>
	/// Hands the block to FreeNodeRef as a node reference and returns the block pointer for
	/// chaining.
	/// </summary>
	internal unsafe static NativeLayouts.NativeLayoutBlock8_50* DeallocateHeadNode(NativeLayouts.NativeLayoutBlock8_50* position)
	{
		FreeNodeRef((NativeLayouts.KeyedValueNodeRef*)position);
		return position;
	}
	/// <summary>
	/// Returns a fixed element-count bound, independent of the tree passed in. GetMaxAllocatorSize
	/// returns the same number.
	/// </summary>
	internal unsafe static ulong GetMaxSize(NativeLayouts.KeyedValueTree* tree)
	{
		return 256204778801521550ul;
	}
	internal unsafe static NativeLayouts.KeyedValueIterator* DeallocateIterator(NativeLayouts.KeyedValueIterator* iterator)
	{
		FreeNodeRef((NativeLayouts.KeyedValueNodeRef*)iterator);
		return iterator;
	}
	internal unsafe static NativeLayouts.KeyedValueNodeRef* ResetHead(NativeLayouts.KeyedValueNodeRef* head)
	{
		*(nint*)head = 0;
		return head;
	}
	internal unsafe static ulong GetMaxAllocatorSize(NativeLayouts.NativeNoOpValue* allocator)
	{
		return 256204778801521550ul;
	}
	internal unsafe static NativeLayouts.KeyedValue* IdentityPointer(NativeLayouts.KeyedValue* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Opposite policy to NeverEqualAllocators: any pair compares equal.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool AlwaysEqualAllocators(NativeLayouts.SgAllocator* left, NativeLayouts.SgAllocator* right)
	{
		return true;
	}
	internal unsafe static void DestroyPointee(NativeLayouts.KeyedValue* _Ptr)
	{
		DestroyKeyedValue((NativeLayouts.KeyedValueBase*)_Ptr);
	}
	internal unsafe static NativeLayouts.KeyedValueIterator* IdentityIterator(NativeLayouts.KeyedValueIterator* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Destroys the value, then frees its memory only when bit 0 of flags is set. Flags 1 destroys
	/// and frees; flags 0 destroys only and leaves the storage with the caller. The pointer is
	/// returned either way, so after a free it must not be dereferenced.
	/// </summary>
	internal unsafe static void* DeleteWithFlags(NativeLayouts.KeyedValue* value, uint flags)
	{
		DestroyKeyedValue((NativeLayouts.KeyedValueBase*)value);
		if ((((uint)flags) & 1u) != 0u)
		{
			delete((void*)value);
		}
		return (void*)value;
	}
	internal unsafe static NativeLayouts.KeyedValueIterator* IdentityIteratorArg(NativeLayouts.KeyedValueIterator* _Arg)
	{
		return _Arg;
	}
	internal unsafe static NativeLayouts.StdString* IdentityKeyArg(NativeLayouts.StdString* _Arg)
	{
		return _Arg;
	}
	internal unsafe static NativeLayouts.StdString* IdentityKeyPointer(NativeLayouts.StdString* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Empty body: the range is not touched.
	/// </summary>
	internal unsafe static void NoOpRangeCopy(NativeLayouts.StringNode* node, NativeLayouts.StdString* first, NativeLayouts.StdString* last)
	{
	}
	/// <summary>
	/// Returns null whatever key is passed.
	/// </summary>
	internal unsafe static NativeLayouts.StdString* NullKeyPointer(NativeLayouts.StdString* key)
	{
		return default(NativeLayouts.StdString*);
	}
	/// <summary>
	/// Forwards to CopyRangeUncheckedCore with a literal 0 and a non-scalar iterator tag, and
	/// returns whatever the core returns.
	/// </summary>
	internal unsafe static NativeLayouts.StdString* CopyRangeUnchecked(NativeLayouts.StdString* _First, NativeLayouts.StdString* _Last, NativeLayouts.StdString* _Dest, NativeLayouts.SgAllocator* _Al)
	{
		return CopyRangeUncheckedCore(_First, _Last, _Dest, _Al, 0, default(NativeLayouts._Nonscalar_ptr_iterator_tag));
	}
	internal unsafe static NativeLayouts.StdString* IdentityRangePointer(NativeLayouts.StdString* _Arg)
	{
		return _Arg;
	}
	internal unsafe static NativeLayouts.StdString* IdentityRangeEnd(NativeLayouts.StdString* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Forwards like CopyRangeUnchecked, but to CopyRangeCheckedCore, which takes no extra integer.
	/// </summary>
	internal unsafe static NativeLayouts.StdString* CopyRangeChecked(NativeLayouts.StdString* _First, NativeLayouts.StdString* _Last, NativeLayouts.StdString* _Dest, NativeLayouts.SgAllocator* _Al)
	{
		return CopyRangeCheckedCore(_First, _Last, _Dest, _Al, default(NativeLayouts._Nonscalar_ptr_iterator_tag));
	}
	/// <summary>
	/// Empty handler: a synthetic-contract notification reaching this observer has no effect.
	/// </summary>
	internal unsafe static void NotifyAutospreaderSyntheticContract(global::LanvoVan.JALVOZO.AutospreaderInstrumentCache_NativeObserver* observer, xt_ns.Status* status, xt_ns.SyntheticContract* syntheticContract, void* context)
	{
	}

	/// <summary>
	/// GCHandle.Alloc creates a normal, unpinned handle that keeps the cache object reachable while
	/// only native code holds the slot. The handle's raw value is written into the slot's first
	/// word. Each call makes a new handle, so every allocation needs its own matching free.
	/// </summary>
	internal unsafe static AutospreaderCacheHandle* AllocateAutospreaderHandle(AutospreaderCacheHandle* handleSlot, global::LanvoVan.JALVOZO.AutospreaderInstrumentCache t)
	{
		var handle = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(void**)handleSlot = handle.ToPointer();
		return handleSlot;
	}
	/// <summary>
	/// Frees the handle stored in the slot, then zeroes the slot, so the object becomes
	/// collectable. A second free, or a GetAutospreaderCache call on the zeroed slot, throws
	/// InvalidOperationException from the GCHandle conversion.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecurityCritical]
	internal unsafe static void FreeAutospreaderHandle(AutospreaderCacheHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		gcHandle.Free();
		*(nint*)handleSlot = 0;
	}
	/// <summary>
	/// Rebuilds the GCHandle from the slot's first word and casts its target. An object of another
	/// type in the handle raises InvalidCastException.
	/// </summary>
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static global::LanvoVan.JALVOZO.AutospreaderInstrumentCache GetAutospreaderCache(AutospreaderCacheHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		return (global::LanvoVan.JALVOZO.AutospreaderInstrumentCache)gcHandle.Target;
	}
	/// <summary>
	/// _mktime64 reads the struct as local time and normalizes out-of-range fields in place. It
	/// returns seconds since the epoch as a 64-bit value, or -1 when the time cannot be
	/// represented. Every numbered ConvertTmToTime variant makes this same call.
	/// </summary>
	internal unsafe static long ConvertTmToTime1(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime2(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime3(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime4(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime5(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime6(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	/// <summary>
	/// Uses the same handle scheme as the autospreader cache: the subscription stays reachable
	/// while the slot holds its raw handle, until FreeGatewayHandle.
	/// </summary>
	internal unsafe static GatewayListHandle* AllocateGatewayHandle(GatewayListHandle* handleSlot, global::LanvoVan.JALVOZO.GatewayListSubscription t)
	{
		var handle = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(void**)handleSlot = handle.ToPointer();
		return handleSlot;
	}
	/// <summary>
	/// Mirrors FreeAutospreaderHandle: free, then zero the slot. It must run once per allocation.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecurityCritical]
	internal unsafe static void FreeGatewayHandle(GatewayListHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		gcHandle.Free();
		*(nint*)handleSlot = 0;
	}
	/// <summary>
	/// Valid only between AllocateGatewayHandle and FreeGatewayHandle. The cast fails for any other
	/// object type.
	/// </summary>
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static global::LanvoVan.JALVOZO.GatewayListSubscription GetGatewayListSubscription(GatewayListHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		return (global::LanvoVan.JALVOZO.GatewayListSubscription)gcHandle.Target;
	}
	/// <summary>
	/// Copies the vector's first word into the iterator, so iteration starts at the address stored
	/// there.
	/// </summary>
	internal unsafe static NativeLayouts.ExchangeIterator* CopyExchangeIterator(NativeLayouts.ExchangeVector* vector, NativeLayouts.ExchangeIterator* result)
	{
		*(nint*)result = *(nint*)vector;
		return result;
	}
	/// <summary>
	/// Returns the current element slot; dereference it to get the Exchange pointer.
	/// </summary>
	internal unsafe static xt_ns.Exchange** GetExchangeArray(NativeLayouts.ExchangeIterator* iterator)
	{
		return *(xt_ns.Exchange***)iterator;
	}
	/// <summary>
	/// Steps one slot forward. The iterator holds an Exchange**, and 8 bytes is one pointer in a
	/// 64-bit process, so 0x2000 becomes 0x2008.
	/// </summary>
	internal unsafe static NativeLayouts.ExchangeIterator* AdvanceExchangeIterator(NativeLayouts.ExchangeIterator* iterator)
	{
		*(nint*)iterator += 8;
		return iterator;
	}
	/// <summary>
	/// Compares only the stored slot addresses, as used for a loop-end test against another
	/// iterator.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool AreExchangeIteratorsNotEqual(NativeLayouts.ExchangeIterator* iterator, NativeLayouts.ExchangeIterator* _Right)
	{
		return !(*(nint*)iterator == *(nint*)_Right);
	}
	/// <summary>
	/// Makes the same copy as CopyExchangeIterator.
	/// </summary>
	internal unsafe static NativeLayouts.ExchangeIterator* CopyExchangeIteratorAlt(NativeLayouts.ExchangeVector* vector, NativeLayouts.ExchangeIterator* result)
	{
		*(nint*)result = *(nint*)vector;
		return result;
	}
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool AreExchangeIteratorsEqual(NativeLayouts.ExchangeIterator* iterator, NativeLayouts.ExchangeIterator* _Right)
	{
		return (*(nint*)iterator) == (*(nint*)_Right);
	}
	/// <summary>
	/// Stores only _Parg; the container argument is not kept.
	/// </summary>
	internal unsafe static NativeLayouts.ExchangeIterator* InitExchangeIterator(NativeLayouts.ExchangeIterator* iterator, xt_ns.Exchange** _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(xt_ns.Exchange***)iterator = _Parg;
		return iterator;
	}
	/// <summary>
	/// Empty: assignment leaves the iterator unchanged.
	/// </summary>
	internal unsafe static void NoOpExchangeAssign(NativeLayouts.ExchangeIterator* iterator, NativeLayouts.ExchangeIterator* other)
	{
	}
	/// <summary>
	/// This callback and the five that follow have empty bodies, so connection and license events
	/// reaching them do nothing here.
	/// </summary>
	internal unsafe static void RaiseConnectionDown(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.ConnectionDownEventArgs* eventArgs)
	{
	}
	internal unsafe static void RaiseConnectionUp(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.ConnectionUpEventArgs* eventArgs)
	{
	}
	internal unsafe static void RaiseInvalidLicense(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.InvalidLicenseEventArgs* eventArgs)
	{
	}
	internal unsafe static void RaiseNoLicense(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.NoLicenseEventArgs* eventArgs)
	{
	}
	internal unsafe static void RaiseServerLicenseExpire(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.ServerLicenseExpireEventArgs* eventArgs)
	{
	}
	internal unsafe static void RaiseLicenseExpire(ofh_ns.IOrderFillObserver* observer, ofh_ns.IOrderFillObserver.LicenseExpireEventArgs* eventArgs)
	{
	}
	/// <summary>
	/// Reads the first four bytes of the Exchange as an int.
	/// </summary>
	internal unsafe static int GetExchangeId(xt_ns.Exchange* exchange)
	{
		return *(int*)exchange;
	}
	internal unsafe static long ConvertTmToTime7(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime8(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime9(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime10(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	/// <summary>
	/// Writes the enum value as an int into the first four bytes and returns the same pointer for
	/// chaining.
	/// </summary>
	internal unsafe static xt_ns.ConnectionCapabilities* SetConnectionCapabilities(xt_ns.ConnectionCapabilities* capabilities, xt_ns.ConnectionCapabilities.ConnectionCapabilitiesEnum value)
	{
		*(int*)capabilities = (int)value;
		return capabilities;
	}
	/// <summary>
	/// Zeroes the first four bytes of the result.
	/// </summary>
	internal unsafe static xt_ns.RoutingResult* ClearRoutingResult(xt_ns.RoutingResult* result)
	{
		*(int*)result = 0;
		return result;
	}
	internal unsafe static long ConvertTmToTime11(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime12(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	/// <summary>
	/// Empty handler for exchange contracts; NotifyPriceFeedSyntheticContract is empty too.
	/// </summary>
	internal unsafe static void NotifyPriceFeedExchangeContract(global::LanvoVan.JALVOZO.PriceFeedInstrumentCache_NativeObserver* observer, xt_ns.Status* status, xt_ns.ExchangeContract* exchangeContract, void* context)
	{
	}
	internal unsafe static void NotifyPriceFeedSyntheticContract(global::LanvoVan.JALVOZO.PriceFeedInstrumentCache_NativeObserver* observer, xt_ns.Status* status, xt_ns.SyntheticContract* syntheticContract, void* context)
	{
	}

	/// <summary>
	/// Uses the same GCHandle slot scheme: the price-feed cache stays reachable until
	/// FreePriceFeedHandle frees and clears the slot.
	/// </summary>
	internal unsafe static PriceFeedCacheHandle* AllocatePriceFeedHandle(PriceFeedCacheHandle* handleSlot, global::LanvoVan.JALVOZO.PriceFeedInstrumentCache t)
	{
		var handle = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(void**)handleSlot = handle.ToPointer();
		return handleSlot;
	}
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecurityCritical]
	internal unsafe static void FreePriceFeedHandle(PriceFeedCacheHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		gcHandle.Free();
		*(nint*)handleSlot = 0;
	}
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static global::LanvoVan.JALVOZO.PriceFeedInstrumentCache GetPriceFeedCache(PriceFeedCacheHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		return (global::LanvoVan.JALVOZO.PriceFeedInstrumentCache)gcHandle.Target;
	}
	internal unsafe static long ConvertTmToTime13(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime14(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	/// <summary>
	/// Applies the same allocate, read and free-then-zero handle scheme to the shared instrument
	/// catalog subscription.
	/// </summary>
	internal unsafe static InstrumentCatalogHandle* AllocateCatalogHandle(InstrumentCatalogHandle* handleSlot, global::LanvoVan.JALVOZO.PriceFeedSharedInstrumentCatalogSubscription t)
	{
		var handle = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(void**)handleSlot = handle.ToPointer();
		return handleSlot;
	}
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecurityCritical]
	internal unsafe static void FreeCatalogHandle(InstrumentCatalogHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		gcHandle.Free();
		*(nint*)handleSlot = 0;
	}
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static global::LanvoVan.JALVOZO.PriceFeedSharedInstrumentCatalogSubscription GetCatalogSubscription(InstrumentCatalogHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		return (global::LanvoVan.JALVOZO.PriceFeedSharedInstrumentCatalogSubscription)gcHandle.Target;
	}
	/// <summary>
	/// Contract iterators follow the exchange iterator layout. The first word is copied from the
	/// vector, stepped 8 bytes per element and compared by address.
	/// </summary>
	internal unsafe static NativeLayouts.ContractIterator* CopyInstrumentIterator(NativeLayouts.ContractVector* vector, NativeLayouts.ContractIterator* result)
	{
		*(nint*)result = *(nint*)vector;
		return result;
	}
	internal unsafe static xt_ns.Contract** GetContractArray(NativeLayouts.ContractIterator* iterator)
	{
		return *(xt_ns.Contract***)iterator;
	}
	internal unsafe static NativeLayouts.ContractIterator* AdvanceContractIterator(NativeLayouts.ContractIterator* iterator)
	{
		*(nint*)iterator += 8;
		return iterator;
	}
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool AreContractIteratorsNotEqual(NativeLayouts.ContractIterator* iterator, NativeLayouts.ContractIterator* _Right)
	{
		return !(*(nint*)iterator == *(nint*)_Right);
	}
	internal unsafe static NativeLayouts.ContractIterator* CopyContractIteratorAlt(NativeLayouts.ContractVector* vector, NativeLayouts.ContractIterator* result)
	{
		*(nint*)result = *(nint*)vector;
		return result;
	}
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool AreContractIteratorsEqual(NativeLayouts.ContractIterator* iterator, NativeLayouts.ContractIterator* _Right)
	{
		return (*(nint*)iterator) == (*(nint*)_Right);
	}
	internal unsafe static NativeLayouts.ContractIterator* InitContractIterator(NativeLayouts.ContractIterator* iterator, xt_ns.Contract** _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(xt_ns.Contract***)iterator = _Parg;
		return iterator;
	}
	internal unsafe static void NoOpContractAssign(NativeLayouts.ContractIterator* iterator, NativeLayouts.ContractIterator* other)
	{
	}
	internal unsafe static long ConvertTmToTime15(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	/// <summary>
	/// Applies the same handle scheme to the shared product catalog subscription.
	/// </summary>
	internal unsafe static ProductCatalogHandle* AllocateProductCatalogHandle(ProductCatalogHandle* handleSlot, global::LanvoVan.JALVOZO.PriceFeedSharedProductCatalogSubscription t)
	{
		var handle = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(void**)handleSlot = handle.ToPointer();
		return handleSlot;
	}
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecurityCritical]
	internal unsafe static void FreeProductCatalogHandle(ProductCatalogHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		gcHandle.Free();
		*(nint*)handleSlot = 0;
	}
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static global::LanvoVan.JALVOZO.PriceFeedSharedProductCatalogSubscription GetProductCatalogSubscription(ProductCatalogHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		return (global::LanvoVan.JALVOZO.PriceFeedSharedProductCatalogSubscription)gcHandle.Target;
	}
	/// <summary>
	/// ProductID iterators use the same one-word layout and 8-byte step.
	/// </summary>
	internal unsafe static NativeLayouts.ProductIdIterator* CopyProductIterator(NativeLayouts.ProductIdVector* vector, NativeLayouts.ProductIdIterator* result)
	{
		*(nint*)result = *(nint*)vector;
		return result;
	}
	internal unsafe static xt_ns.ProductID** GetProductIdArray(NativeLayouts.ProductIdIterator* iterator)
	{
		return *(xt_ns.ProductID***)iterator;
	}
	internal unsafe static NativeLayouts.ProductIdIterator* AdvanceProductIterator(NativeLayouts.ProductIdIterator* iterator)
	{
		*(nint*)iterator += 8;
		return iterator;
	}
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool AreProductIteratorsNotEqual(NativeLayouts.ProductIdIterator* iterator, NativeLayouts.ProductIdIterator* _Right)
	{
		return !(*(nint*)iterator == *(nint*)_Right);
	}
	internal unsafe static NativeLayouts.ProductIdIterator* CopyProductIteratorAlt(NativeLayouts.ProductIdVector* vector, NativeLayouts.ProductIdIterator* result)
	{
		*(nint*)result = *(nint*)vector;
		return result;
	}
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool AreProductIteratorsEqual(NativeLayouts.ProductIdIterator* iterator, NativeLayouts.ProductIdIterator* _Right)
	{
		return (*(nint*)iterator) == (*(nint*)_Right);
	}
	internal unsafe static NativeLayouts.ProductIdIterator* InitProductIterator(NativeLayouts.ProductIdIterator* iterator, xt_ns.ProductID** _Parg, NativeLayouts._Container_base0* _Pvector)
	{
		*(xt_ns.ProductID***)iterator = _Parg;
		return iterator;
	}
	internal unsafe static void NoOpProductAssign(NativeLayouts.ProductIdIterator* iterator, NativeLayouts.ProductIdIterator* other)
	{
	}
	internal unsafe static long ConvertTmToTime16(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime17(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}

	/// <summary>
	/// Applies the same handle scheme to ProductListListener; free it exactly once after use.
	/// </summary>
	internal unsafe static ProductListHandle* AllocateProductListHandle(ProductListHandle* handleSlot, global::LanvoVan.JALVOZO.Internal.ProductListListener t)
	{
		var handle = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(void**)handleSlot = handle.ToPointer();
		return handleSlot;
	}
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecurityCritical]
	internal unsafe static void FreeProductListHandle(ProductListHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		gcHandle.Free();
		*(nint*)handleSlot = 0;
	}
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static global::LanvoVan.JALVOZO.Internal.ProductListListener GetProductListListener(ProductListHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		return (global::LanvoVan.JALVOZO.Internal.ProductListListener)gcHandle.Target;
	}
	/// <summary>
	/// Empty body: the vector and range are not modified.
	/// </summary>
	internal unsafe static void ReserveProductRange(NativeLayouts.ProductIdVector* vector, xt_ns.ProductID** first, xt_ns.ProductID** last)
	{
	}
	/// <summary>
	/// Empty: the set keeps its contents.
	/// </summary>
	internal unsafe static void ClearProductSet(NativeLayouts.ProductIdSet* set)
	{
	}
	internal unsafe static NativeLayouts.ProductIdAllocator* GetProductAllocator(NativeLayouts.ProductIdAllocator* allocator)
	{
		return allocator;
	}
	[global::System.Runtime.CompilerServices.SpecialName]
	internal unsafe static NativeLayouts.ProductIdAllocator* CopyProductAllocator(NativeLayouts.ProductIdAllocator* allocator, NativeLayouts.ProductIdAllocator* other)
	{
		return allocator;
	}
	/// <summary>
	/// Returns a fixed element-count bound, the same value as GetProductMaxAllocSize. The vector is
	/// not inspected.
	/// </summary>
	internal unsafe static ulong GetProductMaxSize(NativeLayouts.ProductIdVector* vector)
	{
		return 2305843009213693951ul;
	}
	internal unsafe static void ClearProductRange(NativeLayouts.ProductIdVector* vector, xt_ns.ProductID** _First, xt_ns.ProductID** _Last)
	{
	}
	/// <summary>
	/// Uses a single delete on the block start; count is ignored.
	/// </summary>
	internal unsafe static void FreeProductBlock(NativeLayouts.ProductIdAllocator* allocator, xt_ns.ProductID** _Ptr, ulong count)
	{
		delete((void*)_Ptr);
	}
	internal unsafe static ulong GetProductMaxAllocSize(NativeLayouts.ProductIdAllocator* allocator)
	{
		return 2305843009213693951ul;
	}
	internal unsafe static xt_ns.ProductID** IdentityProductIdPtr(xt_ns.ProductID** _Val)
	{
		return _Val;
	}
	internal unsafe static xt_ns.ProductID** IdentityProductIdArg(xt_ns.ProductID** _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Copies one ProductID pointer from *_Src into *_Pdest and skips the store when the
	/// destination is null. The success flag is set only after the copy, so the finally block calls
	/// delete on the destination only if the copy threw.
	/// </summary>
	internal unsafe static void ConstructProductElements(NativeLayouts.ProductIdAllocator* _Alval, xt_ns.ProductID** _Pdest, xt_ns.ProductID** _Src)
	{
		var _Pdest_ = _Pdest;
		bool success = false;
		try
		{
			if (_Pdest != null)
			{
				*_Pdest = *_Src;
			}
			success = true;
		}
		finally
		{
			if (!success)
			{
				delete((void*)_Pdest_, _Pdest);
			}
		}
	}
	/// <summary>
	/// Empty: the pointer elements in the range stay as they are, and their targets are not freed.
	/// </summary>
	internal unsafe static void DestroyProductRange(xt_ns.ProductID** _First, xt_ns.ProductID** _Last, NativeLayouts.ProductIdAllocator* _Al)
	{
	}
	/// <summary>
	/// Uses the same copy-with-flag pattern as ConstructProductElements, for a single element.
	/// </summary>
	internal unsafe static void ConstructProductAt(NativeLayouts.ProductIdAllocator* allocator, xt_ns.ProductID** _Ptr, xt_ns.ProductID** _Val)
	{
		var _Ptr_ = _Ptr;
		bool success = false;
		try
		{
			if (_Ptr != null)
			{
				*_Ptr = *_Val;
			}
			success = true;
		}
		finally
		{
			if (!success)
			{
				delete((void*)_Ptr_, _Ptr);
			}
		}
	}
	/// <summary>
	/// Returns the scalar tag whatever range is passed. DestroyProductRangeTagged, which receives
	/// it, is empty.
	/// </summary>
	internal unsafe static NativeLayouts._Scalar_ptr_iterator_tag GetProductIteratorTag(xt_ns.ProductID** first, xt_ns.ProductID** last)
	{
		return default(NativeLayouts._Scalar_ptr_iterator_tag);
	}
	internal unsafe static void DestroyProductRangeTagged(xt_ns.ProductID** _First, xt_ns.ProductID** _Last, NativeLayouts.ProductIdAllocator* _Al, NativeLayouts._Scalar_ptr_iterator_tag tag)
	{
	}
	/// <summary>
	/// Returns null regardless of input.
	/// </summary>
	internal unsafe static xt_ns.ProductID** NullProductIdPointer(xt_ns.ProductID** productId)
	{
		return null;
	}
	/// <summary>
	/// Stores the feature as an int in the first four bytes. GetContractFeature reads it back with
	/// the matching cast.
	/// </summary>
	internal unsafe static xt_ns.ContractFeature* SetContractFeature(xt_ns.ContractFeature* feature, xt_ns.ContractFeature.ContractFeatureEnum value)
	{
		*(int*)feature = (int)value;
		return feature;
	}
	internal unsafe static xt_ns.ContractFeature.ContractFeatureEnum GetContractFeature(xt_ns.ContractFeature* feature)
	{
		return (xt_ns.ContractFeature.ContractFeatureEnum)(*(int*)feature);
	}
	/// <summary>
	/// Performs the same int store for the OTC configuration type.
	/// </summary>
	internal unsafe static xt_ns.OTCConfigurationType* SetOtcConfigurationType(xt_ns.OTCConfigurationType* configurationType, xt_ns.OTCConfigurationType.OTCConfigurationTypeEnum value)
	{
		*(int*)configurationType = (int)value;
		return configurationType;
	}
	internal unsafe static long ConvertTmToTime18(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime19(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static long ConvertTmToTime20(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
	internal unsafe static NativeLayouts.NativeValue* IdentityAllocatorRef(NativeLayouts.NativeValue* allocator)
	{
		return allocator;
	}
	[global::System.Runtime.CompilerServices.SpecialName]
	internal unsafe static NativeLayouts.NativeValue* CopyAllocatorRef(NativeLayouts.NativeValue* allocator, NativeLayouts.NativeValue* other)
	{
		return allocator;
	}
	/// <summary>
	/// Reads *_Parg but returns value without writing to it.
	/// </summary>
	internal unsafe static NativeLayouts.AttachmentTreeValue* ConstructSizeFromArg(NativeLayouts.AttachmentTreeValue* value, NativeLayouts.ShortLess* _Parg, NativeLayouts.NativeValue* _Al)
	{
		var _Arg = *_Parg;
		return value;
	}
	internal unsafe static NativeLayouts.ShortLessHolder* ConstructFromArgValue(NativeLayouts.ShortLessHolder* holder, NativeLayouts.ShortLess _Parg)
	{
		return holder;
	}
	/// <summary>
	/// Constructs the attachment entry in place from the id and shared buffer through the base
	/// layout.
	/// </summary>
	internal unsafe static NativeLayouts.AttachmentEntry* InitAttachmentId(NativeLayouts.AttachmentEntry* entry, xt_ns.AgileStreamable.AttachmentId* _Val1, boost.SharedDataBuffer* _Val2)
	{
		ConstructAttachmentEntry((NativeLayouts.AttachmentEntryBase*)entry, _Val1, _Val2);
		return entry;
	}
	/// <summary>
	/// Buys a node for _Val from the map, seen through its NativeRecord32_22 layout. It passes that
	/// node with false to InsertAttachmentNode, which fills result.
	/// </summary>
	internal unsafe static NativeLayouts.AttachmentIterator* InsertAttachment(NativeLayouts.AttachmentMap* map, NativeLayouts.AttachmentIterator* result, NativeLayouts.AttachmentEntry* _Val)
	{
		InsertAttachmentNode(map, result, BuyAttachmentNode((NativeLayouts.NativeRecord32_22*)map, _Val), false);
		return result;
	}
	internal unsafe static NativeLayouts.AttachmentNodeAllocator* IdentityAllocatorCopy(NativeLayouts.AttachmentNodeAllocator* allocator, NativeLayouts.NativeValue* source)
	{
		return allocator;
	}
	/// <summary>
	/// ResetNodeHead runs on the buffer's own memory, so the buffer must begin with the node-head
	/// layout. ResetPointerBlock relies on the same.
	/// </summary>
	internal unsafe static NativeLayouts.AttachmentBuffer* ResetBufferHead(NativeLayouts.AttachmentBuffer* buffer)
	{
		ResetNodeHead((NativeLayouts.AttachmentNodeHead*)buffer);
		return buffer;
	}
	/// <summary>
	/// Returns a fixed bound independent of the map. GetAllocatorMaxSize returns the same number.
	/// </summary>
	internal unsafe static ulong GetAttachmentMaxSize(NativeLayouts.AttachmentMap* map)
	{
		return 768614336404564650ul;
	}
	internal unsafe static NativeLayouts.NativeLayoutBlock8_42* ResetPointerBlock(NativeLayouts.NativeLayoutBlock8_42* block)
	{
		ResetNodeHead((NativeLayouts.AttachmentNodeHead*)block);
		return block;
	}
	internal unsafe static ulong GetAllocatorMaxSize(NativeLayouts.NativeValue* allocator)
	{
		return 768614336404564650ul;
	}
	/// <summary>
	/// This and AssignAnyBuffer return the pointer unchanged; source and buffer are not read.
	/// </summary>
	internal unsafe static boost.detail.sp_any_pointer* AssignAnyPointer(boost.detail.sp_any_pointer* pointer, boost.SharedDataBuffer* source)
	{
		return pointer;
	}
	internal unsafe static boost.detail.sp_any_pointer* AssignAnyBuffer(boost.detail.sp_any_pointer* pointer, xt_ns.DataBuffer* buffer)
	{
		return pointer;
	}
	internal unsafe static xt_ns.AgileStreamable.AttachmentId* IdentityAttachmentIdPtr(xt_ns.AgileStreamable.AttachmentId* _Arg)
	{
		return _Arg;
	}
	internal unsafe static boost.SharedDataBuffer* IdentityCtzPtr(boost.SharedDataBuffer* _Arg)
	{
		return _Arg;
	}
	internal unsafe static NativeLayouts.AttachmentEntry* IdentityAttachmentBase(NativeLayouts.AttachmentEntry* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Views the entry's first bytes as a short. IsShortLess compares keys read this way.
	/// </summary>
	internal unsafe static short* CastToShortPointer(NativeLayouts.AttachmentEntry* _Val)
	{
		return (short*)_Val;
	}
	internal unsafe static NativeLayouts.AttachmentBuffer* IdentityBufferPtr(NativeLayouts.AttachmentBuffer* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Returns null for any type_info.
	/// </summary>
	internal unsafe static void* GetNullTypeInfoPtr(boost.detail.SharedCountDeleter* deleter, global::type_info* typeInfo)
	{
		return default(void*);
	}
	/// <summary>
	/// Null is accepted and skipped. Otherwise the pointer in the first field goes to
	/// ReleaseNativeBuffer before the struct is deleted; doing it the other way round would read
	/// freed memory.
	/// </summary>
	internal unsafe static void DisposeDataBuffer(xt_ns.DataBuffer* x)
	{
		if (x != null)
		{
			ReleaseNativeBuffer(*(sbyte**)x);
			delete((void*)x);
		}
	}
	/// <summary>
	/// Delegates to ConstructAttachmentCopy to build one entry at _Pdest from _Src.
	/// </summary>
	internal unsafe static void CopyAttachmentRange(NativeLayouts.NativeValue* _Alval, NativeLayouts.AttachmentEntry* _Pdest, NativeLayouts.AttachmentEntry* _Src)
	{
		ConstructAttachmentCopy(_Alval, _Pdest, _Src);
	}
	internal unsafe static NativeLayouts.AttachmentBuffer* IdentityBufferRef(NativeLayouts.AttachmentBuffer* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Always releases the inner native pointer, then frees the struct only when bit 0 of flags is
	/// set, as DeleteWithFlags does. The buffer must not be null, since its first field is read
	/// unconditionally.
	/// </summary>
	internal unsafe static void* DeleteDataBuffer(xt_ns.DataBuffer* buffer, uint flags)
	{
		ReleaseNativeBuffer(*(sbyte**)buffer);
		if ((((uint)flags) & 1u) != 0u)
		{
			delete((void*)buffer);
		}
		return (void*)buffer;
	}
	internal unsafe static short* IdentityShortPtr(short* _Arg)
	{
		return _Arg;
	}
	internal unsafe static boost.SharedDataBuffer* IdentityCtzRef(boost.SharedDataBuffer* _Arg)
	{
		return _Arg;
	}
	internal unsafe static short* IdentityShortRef(short* _Arg)
	{
		return _Arg;
	}
	internal unsafe static boost.SharedDataBuffer* IdentityCtzAlt(boost.SharedDataBuffer* _Arg)
	{
		return _Arg;
	}
	/// <summary>
	/// Releases only the inner native pointer; the DataBuffer struct stays allocated.
	/// </summary>
	internal unsafe static void ReleaseDataBuffer(xt_ns.DataBuffer* buffer)
	{
		ReleaseNativeBuffer(*(sbyte**)buffer);
	}
	/// <summary>
	/// Compares strictly after widening to int. Keys 3 and 5 give true; 5 and 3, or 3 and 3, give
	/// false, so equal keys count as equivalent in both directions.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool IsShortLess(NativeLayouts.ShortLess* comparer, short* _Left, short* _Right)
	{
		return ((int)(*_Left)) < ((int)(*_Right));
	}
	/// <summary>
	/// Runs DestroyAttachmentMap on the owner's address, so the map must sit at the start of the
	/// owner.
	/// </summary>
	internal unsafe static void ResetAaaObject(NativeLayouts.AttachmentMapOwner* owner)
	{
		DestroyAttachmentMap((NativeLayouts.AttachmentMap*)owner);
	}

	/// <summary>
	/// Applies the same handle scheme to MessageSubscription; pair it with FreeMessageHandle.
	/// </summary>
	internal unsafe static MessageSubscriptionHandle* AllocateMessageHandle(MessageSubscriptionHandle* handleSlot, global::LanvoVan.JALVOZO.Internal.MessageSubscription t)
	{
		var handle = (global::System.IntPtr)global::System.Runtime.InteropServices.GCHandle.Alloc(t);
		*(void**)handleSlot = handle.ToPointer();
		return handleSlot;
	}
	[global::System.Diagnostics.DebuggerStepThrough]
	[global::System.Security.SecurityCritical]
	internal unsafe static void FreeMessageHandle(MessageSubscriptionHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		gcHandle.Free();
		*(nint*)handleSlot = 0;
	}
	[global::System.Security.SecuritySafeCritical]
	internal unsafe static global::LanvoVan.JALVOZO.Internal.MessageSubscription GetMessageSubscription(MessageSubscriptionHandle* handleSlot)
	{
		var handle = new global::System.IntPtr(*(nint*)handleSlot);
		var gcHandle = (global::System.Runtime.InteropServices.GCHandle)handle;
		return (global::LanvoVan.JALVOZO.Internal.MessageSubscription)gcHandle.Target;
	}
	/// <summary>
	/// Stores the address returned by FindAttachmentByKey as a 64-bit integer in the result's first
	/// word.
	/// </summary>
	internal unsafe static NativeLayouts.NativeLayoutBlock8_42* ConstructPointerFromKey(NativeLayouts.AttachmentMap* map, NativeLayouts.NativeLayoutBlock8_42* result, short* _Keyval)
	{
		*(long*)result = (long)FindAttachmentByKey(map, _Keyval);
		return result;
	}
	internal unsafe static long ConvertTmToTime21(TmStruct* _Tm)
	{
		return _mktime64(_Tm);
	}
}
