/*
 * COM interop declarations for the XTAPI type library: interfaces, their coclass interfaces and
 * two enums. Each method carries the DispId the library uses for it. MarshalAs tells the runtime
 * how each value crosses the boundary: BStr for strings, Struct (a VARIANT) for object values and
 * Interface for COM pointers. Most coclass interfaces reuse the GUID of the interface they extend
 * and name a class in CoClass. New on such an interface therefore creates that class, and a cast
 * to it asks COM for the same interface.
 */
namespace XTAPI
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    // The rest of the interop: the interfaces, coclass interfaces and enums that the classes in
    // Interop.XTAPI.cs name, with the members those classes implement.

    public enum EAllocFormat
    {
    }

    public enum EAllocDestFormat
    {
    }

    /// <summary>
    /// Declares no members; it types the allocator that IOrderAlloc.SetExtAllocator takes as a COM
    /// interface pointer.
    /// </summary>
    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A01")]
    public interface IExtOrderAlloc
    {
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A02")]
    public interface TTOrderSelector
    {
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A03")]
    public interface TTOrderSet
    {
    }

    /// <summary>
    /// Has no CoClass attribute, so C# cannot create it with new. Its members are those it inherits
    /// from ITTSODObj.
    /// </summary>
    [ComImport, Guid("9F9E6630-268E-11D9-9669-0800200C9A66")]
    public interface TTSODObj : ITTSODObj
    {
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A04")]
    public interface IInstrCollection : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the COM id for a new enumerator. The custom marshaler turns the
        /// IEnumVARIANT returned into an IEnumerator, so foreach works over the collection.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
    }

    [ComImport, Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A04"), CoClass(typeof(InstrCollectionClass))]
    public interface InstrCollection : IInstrCollection
    {
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A05")]
    public interface IOrderAlloc
    {
        [DispId(6)]
        void RetrieveProduct([In, MarshalAs(UnmanagedType.BStr)] string sExchange, [In, MarshalAs(UnmanagedType.BStr)] string sProduct, [In, MarshalAs(UnmanagedType.BStr)] string sProdType);
        [DispId(11)]
        void SetExtAllocator([In, MarshalAs(UnmanagedType.Interface)] IExtOrderAlloc pExtOrderAllocator);
        [DispId(3)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object vKey);
        /// <summary>
        /// vKey is optional: a caller may leave it out, and a missing VARIANT is passed in its
        /// place.
        /// </summary>
        [DispId(2)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] OrderAllocDest pAllocDestObj, [In, MarshalAs(UnmanagedType.Struct), Optional] object vKey);
        /// <summary>
        /// The result comes back as an object unwrapped from a VARIANT, so callers cast it to the
        /// type it holds.
        /// </summary>
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetDestKeys();
        /// <summary>
        /// Lower-case toString is a COM method with DispId 8, not an override of Object.ToString;
        /// it takes an EAllocFormat.
        /// </summary>
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string toString([In, ComAliasName("XTAPI.EAllocFormat")] EAllocFormat iFormat);
        [DispId(7)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetProductData();
    }

    /// <summary>
    /// Not visible to COM and with no GUID, so it is a .NET-side type only; OrderAlloc inherits it
    /// alongside IOrderAlloc.
    /// </summary>
    [ComVisible(false), TypeLibType((short) 0x10)]
    public interface _IOrderAllocEvents_Event
    {
    }

    [ComImport, Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A05"), CoClass(typeof(OrderAllocClass))]
    public interface OrderAlloc : IOrderAlloc, _IOrderAllocEvents_Event
    {
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A06")]
    public interface IOrderAllocDest
    {
        [DispId(15)]
        void RemoveOverride([In, MarshalAs(UnmanagedType.BStr)] string vKey);
        /// <summary>
        /// Key and value both go as VARIANTs, so any value COM can hold in a VARIANT may be passed.
        /// RemoveOverride takes its key as a string instead.
        /// </summary>
        [DispId(9)]
        void SetOverride([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In, MarshalAs(UnmanagedType.Struct)] object newVal);
        [DispId(14)]
        int ClearOverrides();
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string toString([In, ComAliasName("XTAPI.EAllocDestFormat")] EAllocDestFormat iFormat);
    }

    [ComImport, Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A06"), CoClass(typeof(OrderAllocDestClass))]
    public interface OrderAllocDest : IOrderAllocDest
    {
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A07")]
    public interface IOrderLimits
    {
        [DispId(1)]
        void SetTest([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In, MarshalAs(UnmanagedType.Interface)] TTOrderSelector pSelector);
        [DispId(2)]
        void SetTestMaxQty([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In] int lMaxQty, [In] int lOverRide);
        [DispId(4)]
        void Reset();
        [DispId(5)]
        void SetTestOrderSet([In, MarshalAs(UnmanagedType.Struct)] object vKey, [In, MarshalAs(UnmanagedType.Interface)] TTOrderSet pOrderSet);
    }

    [ComImport, Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A07"), CoClass(typeof(OrderLimitsClass))]
    public interface OrderLimits : IOrderLimits
    {
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A08")]
    public interface ITTFillObj
    {
        /// <summary>
        /// Exposed as a get_ method, so C# calls it as get_ReadProperties(key) rather than as a
        /// property; sKey is optional.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(2)]
        object get_ReadProperties([In, MarshalAs(UnmanagedType.BStr), Optional] string sKey);
        [DispId(4)]
        void Confirm([In, MarshalAs(UnmanagedType.BStr)] string sAccount);
        /// <summary>
        /// Takes the same get_ form, keyed by a VARIANT; the answer comes back as an object to be
        /// cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x65)]
        object get_IsValidGet([In, MarshalAs(UnmanagedType.Struct)] object vKey);
    }

    [ComImport, Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A08"), CoClass(typeof(TTFillObjClass))]
    public interface TTFillObj : ITTFillObj
    {
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A09")]
    public interface IOrderProfileCol : IEnumerable
    {
    }

    [ComImport, Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A09"), CoClass(typeof(OrderProfileColClass))]
    public interface OrderProfileCol : IOrderProfileCol
    {
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A0A")]
    public interface IOrderSetCol : IEnumerable
    {
    }

    [ComImport, Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A0A"), CoClass(typeof(OrderSetColClass))]
    public interface OrderSetCol : IOrderSetCol
    {
    }

    [ComImport, TypeLibType((short) 0x1040), Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A0B")]
    public interface ITTDropHandler
    {
        /// <summary>
        /// Takes the window handle as a 32-bit int, so an IntPtr must be converted before the call.
        /// </summary>
        [DispId(2)]
        void RegisterDropWindow(int hWnd);
        [DispId(3)]
        void Reset();
    }

    /// <summary>
    /// The same .NET-only events base as _IOrderAllocEvents_Event, here inherited by TTDropHandler.
    /// </summary>
    [ComVisible(false), TypeLibType((short) 0x10)]
    public interface _ITTDropHandlerEvents_Event
    {
    }

    [ComImport, Guid("2E6C1A41-7B0E-4C55-9E0B-1D1A8C3F6A0B"), CoClass(typeof(TTDropHandlerClass))]
    public interface TTDropHandler : ITTDropHandler, _ITTDropHandlerEvents_Event
    {
    }
}
