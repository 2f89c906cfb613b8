/*
 * Declares a COM view of an Excel range that exposes only the range's value. The value is read and
 * written through late-bound IDispatch calls.
 */
namespace Microsoft.Office.Interop.Excel {
    using System.Runtime.InteropServices;

    using System.Collections;
    using System;
    
    
    /// <summary>
    /// ComImport with TypeIdentifier makes this local interface equivalent to any interop type with
    /// the same GUID. InterfaceIsIDispatch routes every call through IDispatch by DISPID, so only
    /// the DispId values matter, not member order.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.GuidAttribute("00020846-0000-0000-C000-000000000046")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface Range : System.Collections.IEnumerable {
        /// <summary>
        /// IndexerName shows this indexer to callers as Value, and DispId 6 selects the member
        /// Excel invokes. The optional argument travels as a VARIANT and may be omitted.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerNameAttribute("Value")]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        object this[[System.Runtime.InteropServices.OptionalAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.InAttribute()] object RangeValueDataType] {
            // The runtime supplies the body and returns the cell content as a VARIANT unwrapped to
            // object.
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // The assigned object is marshalled in as a VARIANT, with the same optional format
            // argument.
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig | System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.OptionalAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
