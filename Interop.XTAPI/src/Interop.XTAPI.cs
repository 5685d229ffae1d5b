/*
 * Declares managed views of a COM type library so .NET code can call its objects. The interfaces
 * carry the dispatch IDs and marshalling rules. Each ComImport class names a COM class by GUID,
 * and its extern methods have no managed body: the runtime forwards each call to the COM object
 * that new creates. Strings cross as BSTRs and object parameters as VARIANTs. Collection classes
 * expose their DispId -4 enumerator as a .NET IEnumerator through a custom marshaler, and a getter
 * and setter that share one DispId form a single COM property.
 */
namespace XTAPI
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.CustomMarshalers;

#pragma warning disable 108

    /// <summary>
    /// TypeLibType 0x1040 combines the dual and dispatchable flags, so this interface can be called
    /// through its vtable or through IDispatch using the DispIds below. The GUID is the interface
    /// ID the runtime asks the COM object for, so it has to match the type library.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("9F9E6630-268E-11D9-9669-0800200C9A66")]
    public interface ITTSODObj
    {
        /// <summary>
        /// The result is a VARIANT, so it arrives as a boxed value whose runtime type is set by the
        /// COM side; sKey is optional and may be left out.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(4)]
        object get_ReadProperties([In, MarshalAs(UnmanagedType.BStr), Optional] string sKey);
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(5)]
        object get_WriteProperties([In, MarshalAs(UnmanagedType.BStr), Optional] string sKey);
        [DispId(6)]
        void Reset();
        [DispId(7)]
        void Set([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        /// <summary>
        /// get_SODType and set_SODType share DispId 0x65, making them the read and write halves of
        /// one COM property; the setter takes its value by ref, so callers pass a variable rather
        /// than a literal.
        /// </summary>
        [DispId(0x65)]
        int get_SODType();
        [DispId(0x65)]
        void set_SODType([In] ref int pVal);
    }

    [ComImport, Guid("F87CC130-268D-11D9-9669-0800200C9A66"), TypeLibType((short) 0x1040)]
    public interface ITTSODSet : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM new-enum member and TypeLibFunc(1) marks it restricted.
        /// The custom marshaler wraps the IEnumVARIANT returned by the COM object in a .NET
        /// IEnumerator, and its version-qualified assembly name has to resolve at run time for the
        /// call to succeed.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        /// <summary>
        /// All three filters are optional VARIANTs, so a caller may pass any subset of them.
        /// </summary>
        [DispId(3)]
        void DeleteAll([In, MarshalAs(UnmanagedType.Struct), Optional] object vMember, [In, MarshalAs(UnmanagedType.Struct), Optional] object vGroup, [In, MarshalAs(UnmanagedType.Struct), Optional] object vTrader);
        [DispId(4)]
        void DeleteRecord([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [DispId(5)]
        void Empty();
        /// <summary>
        /// Unlike DeleteAll, every retrieval filter here is a required BSTR string.
        /// </summary>
        [DispId(6)]
        void RetrieveByTrader([In, MarshalAs(UnmanagedType.BStr)] string sMember, [In, MarshalAs(UnmanagedType.BStr)] string sGroup, [In, MarshalAs(UnmanagedType.BStr)] string sTrader);
        [DispId(7)]
        void RemoveLocalRecord([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        [DispId(8)]
        void Save();
        /// <summary>
        /// The record crosses as a COM interface pointer, so the object passed must be one the COM
        /// side can query for that interface.
        /// </summary>
        [DispId(9)]
        void SetRecord([In, MarshalAs(UnmanagedType.Interface)] TTSODObj pSODRec);
        [DispId(0x65)]
        void RetrieveByAccount([In, MarshalAs(UnmanagedType.BStr)] string sAccount);
        [DispId(0x66)]
        void DeleteByAccount([In, MarshalAs(UnmanagedType.Struct), Optional] object vAccount);
        /// <summary>
        /// RetrieveType is another get/set pair sharing DispId 0x67, and its setter also takes the
        /// value by ref.
        /// </summary>
        [DispId(0x67)]
        int get_RetrieveType();
        [DispId(0x67)]
        void set_RetrieveType([In] ref int pVal);
        /// <summary>
        /// Extends the RetrieveByTrader parameter list with a fourth required BSTR filter.
        /// </summary>
        [DispId(0x69)]
        void RetrieveByTraderAndRiskAccount([In, MarshalAs(UnmanagedType.BStr)] string sMember, [In, MarshalAs(UnmanagedType.BStr)] string sGroup, [In, MarshalAs(UnmanagedType.BStr)] string sTrader, [In, MarshalAs(UnmanagedType.BStr)] string sRiskAccount);
        /// <summary>
        /// Follows the optional-VARIANT pattern of DeleteAll, with a fourth filter that may also be
        /// omitted.
        /// </summary>
        [DispId(0x6a)]
        void DeleteAllWithRiskAccount([In, MarshalAs(UnmanagedType.Struct), Optional] object vMember, [In, MarshalAs(UnmanagedType.Struct), Optional] object vGroup, [In, MarshalAs(UnmanagedType.Struct), Optional] object vTrader, [In, MarshalAs(UnmanagedType.Struct), Optional] object vRiskAccount);
    }

    /// <summary>
    /// TypeLibType 2 is the can-create flag. ClassInterface None stops the runtime from generating
    /// a class interface, so callers reach this class only through the interfaces it lists, and new
    /// on it activates the COM class with this GUID.
    /// </summary>
    [ComImport, Guid("63BA2AC1-481C-11D6-A27C-00B0D0F3CCA6"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2)]
    public class InstrCollectionClass : IInstrCollection, InstrCollection, IEnumerable
    {
        /// <summary>
        /// InternalCall together with extern means there is no managed body; the call goes to the
        /// COM object behind the runtime wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(1), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
    }

    /// <summary>
    /// ComSourceInterfaces names the COM event interface in a null-separated list ending in a
    /// double null. Together with _IOrderAllocEvents_Event, it lets .NET handlers subscribe to the
    /// object's events. TypeLibType 0x12 is can-create plus hidden.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("XTAPI._IOrderAllocEvents\0\0"), TypeLibType((short) 0x12), Guid("9CE07810-FDEE-49B0-90F3-2DED416DD641")]
    public class OrderAllocClass : IOrderAlloc, OrderAlloc, _IOrderAllocEvents_Event, IEnumerable
    {
        #region IEnumerable Members

        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        public virtual extern IEnumerator GetEnumerator();

        #endregion

        #region IOrderAlloc Members

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void RetrieveProduct([In, MarshalAs(UnmanagedType.BStr)] string sExchange, [In, MarshalAs(UnmanagedType.BStr)] string sProduct, [In, MarshalAs(UnmanagedType.BStr)] string sProdType);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SetExtAllocator([In, MarshalAs(UnmanagedType.Interface)] IExtOrderAlloc pExtOrderAllocator);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        /// <summary>
        /// The destination crosses as an interface pointer, and the VARIANT key is optional; Remove
        /// takes the same kind of VARIANT key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] OrderAllocDest pAllocDestObj, [In, MarshalAs(UnmanagedType.Struct), Optional] object vKey);
        /// <summary>
        /// Returns a VARIANT that the marshaler unwraps into a managed object, whose actual type
        /// the caller has to test before using it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetDestKeys();
        /// <summary>
        /// ComAliasName records that this int-based enum parameter comes from the type library's
        /// EAllocFormat alias; the BSTR result becomes a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string toString([In, ComAliasName("XTAPI.EAllocFormat")] EAllocFormat iFormat);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetProductData();

        #endregion
    }

    /// <summary>
    /// Marked can-create and hidden like OrderAllocClass, but no event source is declared, so it
    /// raises no events to .NET handlers.
    /// </summary>
    [ComImport, Guid("0B8F8B79-F2A0-4D37-9D23-A3AB964281A6"), TypeLibType((short) 0x12), ClassInterface(ClassInterfaceType.None)]
    public class OrderAllocDestClass : IOrderAllocDest, OrderAllocDest
    {
        /// <summary>
        /// RemoveOverride takes its key as a BSTR, while SetOverride below takes a VARIANT key, so
        /// the two calls do not share a key type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void RemoveOverride([In, MarshalAs(UnmanagedType.BStr)] string vKey);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void SetOverride([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern int ClearOverrides();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string toString([In, ComAliasName("XTAPI.EAllocDestFormat")] EAllocDestFormat iFormat);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType((short) 0x12), Guid("A2B6FD96-F8DA-11D6-A2D5-00B0D0F3CCA6")]
    public class OrderLimitsClass : IOrderLimits, OrderLimits
    {
        /// <summary>
        /// The key is a VARIANT and the selector crosses as an interface pointer, as with
        /// SetTestOrderSet below.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void SetTest([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In, MarshalAs(UnmanagedType.Interface)] TTOrderSelector pSelector);
        /// <summary>
        /// Both quantities are passed by value as 32-bit ints, with no ref semantics unlike the
        /// property setters above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void SetTestMaxQty([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] int lMaxQty, [In] int lOverRide);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Reset();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void SetTestOrderSet([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In, MarshalAs(UnmanagedType.Interface)] TTOrderSet pOrderSet);
    }

    /// <summary>
    /// Marked can-create only, without the hidden flag that the OrderAlloc classes carry.
    /// </summary>
    [ComImport, Guid("F5AF1C0A-76F4-11D6-A28D-00B0D0F3CCA6"), ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2)]
    public class TTFillObjClass : ITTFillObj, TTFillObj
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(2)]
        public virtual extern object get_ReadProperties([In, MarshalAs(UnmanagedType.BStr), Optional] string sKey);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Confirm([In, MarshalAs(UnmanagedType.BStr)] string sAccount);
        /// <summary>
        /// An indexed property getter: the VARIANT key is passed through and the result returns as
        /// a boxed object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x65)]
        public virtual extern object get_IsValidGet([In, MarshalAs(UnmanagedType.Struct)] object vKey);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType((short) 2), Guid("5BEC3C5F-6BF6-11D6-A28B-00B0D0F3CCA6")]
    public class OrderProfileColClass : IOrderProfileCol, OrderProfileCol, IEnumerable
    {
        #region IEnumerable Members

        /// <summary>
        /// Same restricted new-enum member and custom marshaler as InstrCollectionClass, which is
        /// what makes foreach work on this collection.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [TypeLibFunc(1)]
        public virtual extern IEnumerator GetEnumerator();

        #endregion
    }

    [ComImport, Guid("5BEC3C4F-6BF6-11D6-A28B-00B0D0F3CCA6"), TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None)]
    public class OrderSetColClass : IOrderSetCol, OrderSetCol, IEnumerable
    {
        #region IEnumerable Members

        /// <summary>
        /// Same enumerator pattern as the other collection classes; without the IEnumerable entry
        /// in the class list, foreach would not compile against this type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        #endregion
    }

    /// <summary>
    /// As with OrderAllocClass, events come from _ITTDropHandlerEvents through ComSourceInterfaces
    /// and the matching _Event interface.
    /// </summary>
    [ComImport, TypeLibType((short) 2), ClassInterface(ClassInterfaceType.None), Guid("95D3437C-D62D-11D6-A2C1-00B0D0F3CCA6"), ComSourceInterfaces("XTAPI._ITTDropHandlerEvents\0\0")]
    public class TTDropHandlerClass : ITTDropHandler, TTDropHandler, _ITTDropHandlerEvents_Event, IEnumerable
    {
        #region IEnumerable Members

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [TypeLibFunc(1)]
        public virtual extern IEnumerator GetEnumerator();

        #endregion

        #region ITTDropHandler Members

        /// <summary>
        /// The window handle is declared as a plain int, so a managed caller holding an IntPtr
        /// handle converts it before the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void RegisterDropWindow(int hWnd);

        /// <summary>
        /// Dispatched as DispId 3 on the COM object; the name matches OrderLimitsClass.Reset, but
        /// the two are separate members on different COM classes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void Reset();

        #endregion
    }

#pragma warning restore 108
}
