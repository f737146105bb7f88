/*
 * Declares .NET views of COM dual, dispatchable interfaces, so that managed code can call objects
 * implemented on the COM side through these types. Four read-only typed collections share one
 * shape: a default indexer, IndexOf, Contains, Count and an enumerator. Coordinate has the same
 * shape, adds an indexer setter, and can resolve members by dimension. The remaining types are
 * export and import parameter holders, a connection, an axis enum and a cancelation callback
 * delegate. Each collection declares the same dispatch ids for the same kind of member, so
 * late-bound callers can treat these collections alike.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace obneDor
{
    /// <summary>
    /// COM array of access rights
    /// </summary>
    [ComImport]
    [Guid("3614525A-4B28-45B0-855D-AA61C37846E3")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface AccessRightsArray : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes the indexer the default member, so late-bound clients can index the
        /// collection object directly. The returned element is marshaled as a COM interface pointer
        /// rather than a VARIANT.
        /// </summary>
        [DispId(0)]
        _AccessRight this[[In] int Index]
        {
            // The accessor repeats DispId 0, so the property get is dispatched under the same id
            // as the indexer itself.
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Ids 656, 660 and 661 recur unchanged in every collection interface in this file, so code
        /// that calls by dispatch id can use one table for all of them.
        /// </summary>
        [DispId(656)]
        int IndexOf([In] [MarshalAs(UnmanagedType.Interface)] _AccessRight Item);
        [DispId(660)]
        bool Contains([In] [MarshalAs(UnmanagedType.Interface)] _AccessRight t);
        /// <summary>
        /// Count has a getter only, so callers cannot resize the collection through this interface.
        /// </summary>
        [DispId(661)]
        int Count
        {
            [DispId(661)]
            get;
        }
        /// <summary>
        /// DispId -4 is the standard COM id for the new-enumerator member, and FRestricted hides it
        /// from type-library browsers. The custom marshaler wraps the returned COM enumerator as a
        /// .NET IEnumerator, so foreach works. Marking the method new redeclares the inherited
        /// IEnumerable method so that it carries these attributes.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// COM array of alias groups
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("06024682-0883-45E6-A56F-161234805810")]
    public interface AliasGroupsArray : IEnumerable
    {
        [DispId(0)]
        _AliasGroup this[[In] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(656)]
        int IndexOf([In] [MarshalAs(UnmanagedType.Interface)] _AliasGroup Item);
        [DispId(660)]
        bool Contains([In] [MarshalAs(UnmanagedType.Interface)] _AliasGroup t);
        [DispId(661)]
        int Count
        {
            [DispId(661)]
            get;
        }
        /// <summary>
        /// Same enumerator binding as in the other collections. If the marshaler assembly named in
        /// MarshalType cannot be loaded, enumeration fails while indexing still works.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// COM array of aliases
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("2BDB2F57-7F53-4264-A900-7A19CB858925")]
    public interface AliasesArray : IEnumerable
    {
        [DispId(0)]
        _Alias this[[In] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(656)]
        int IndexOf([In] [MarshalAs(UnmanagedType.Interface)] _Alias Item);
        [DispId(660)]
        bool Contains([In] [MarshalAs(UnmanagedType.Interface)] _Alias t);
        [DispId(661)]
        int Count
        {
            [DispId(661)]
            get;
        }
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// COM array of axes
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("EF006629-8CAC-48CB-BAEE-A7FF7894B70B")]
    public interface AxesArray : IEnumerable
    {
        [DispId(0)]
        _Axis this[[In] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(656)]
        int IndexOf([In] [MarshalAs(UnmanagedType.Interface)] _Axis Item);
        [DispId(660)]
        bool Contains([In] [MarshalAs(UnmanagedType.Interface)] _Axis t);
        [DispId(661)]
        int Count
        {
            [DispId(661)]
            get;
        }
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }

    /// <summary>
    /// Type of a slice axis
    /// </summary>
    [Guid("999FAAC5-5DFC-4526-A36F-D146D1136A33")]
    public enum AxisType
    {
        /// <summary>
        /// The explicit values are the integers that cross the COM boundary, so renumbering or
        /// reordering the members would change their meaning for the other side.
        /// </summary>
        AxisType_Page = 0,
        AxisType_Column = 1,
        AxisType_Row = 2,
    }

    /// <summary>
    /// COM base parameters of an export
    /// </summary>
    [ComImport]
    [Guid("12EFD774-1105-44AF-8338-249775E60F0D")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface BaseExportParams
    {
        /// <summary>
        /// The getter and setter share DispId 2255, and both marshal the path as a BSTR.
        /// </summary>
        [DispId(2255)]
        string OutputFile
        {
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2255)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// UnmanagedType.Struct on an object maps to a VARIANT, so the property can hold any value
        /// that COM can carry in a VARIANT.
        /// </summary>
        [DispId(2256)]
        object CancelationObject
        {
            [DispId(2256)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(2256)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    /// <summary>
    /// COM base parameters of an import
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("41DBC427-2A11-43FA-8189-E241B5C108C0")]
    public interface BaseImportParams
    {
        /// <summary>
        /// Dispatch ids are scoped to each interface, so 2255 here does not collide with
        /// OutputFile. CancelationObject moves to 2257 in this interface, though, so it cannot be
        /// reached by the same id as in BaseExportParams.
        /// </summary>
        [DispId(2255)]
        string InputFile
        {
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2255)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        [DispId(2256)]
        string LogFile
        {
            [DispId(2256)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(2256)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        /// <summary>
        /// Marshaled as a VARIANT, like the export counterpart. Its id is one higher because
        /// LogFile occupies 2256.
        /// </summary>
        [DispId(2257)]
        object CancelationObject
        {
            [DispId(2257)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [DispId(2257)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    /// <summary>
    /// Callback asking whether a running operation should be canceled
    /// </summary>
    [ComVisible(true)]
    public delegate void CancelationCallback(object objCancelationCtl, ref bool cancel);

    /// <summary>
    /// COM connection to a database
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    [Guid("619A727B-56AF-37CD-9E5F-168AEFB9DA09")]
    public interface Connection
    {
        /// <summary>
        /// Connection does not inherit IDisposable, so a using statement will not compile against
        /// it. Dispose must be called explicitly and is dispatched by id 856.
        /// </summary>
        [DispId(856)]
        void Dispose();
        [DispId(2255)]
        void Connect();
        [DispId(2256)]
        void Disconnect();
        /// <summary>
        /// HostName, DatabaseName and UserName are get-only BSTR properties. This interface offers
        /// no way to change them on an existing connection.
        /// </summary>
        [DispId(2257)]
        string HostName
        {
            [DispId(2257)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(2258)]
        string DatabaseName
        {
            [DispId(2258)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(2259)]
        string UserName
        {
            [DispId(2259)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(2260)]
        Provider Provider
        {
            [DispId(2260)]
            get;
        }
        [DispId(2261)]
        void EnsureConnect();
    }

    /// <summary>
    /// COM coordinate of a cube cell
    /// </summary>
    [ComImport]
    [Guid("9D4A1294-67DB-44CA-A3CC-EB74963C190D")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface Coordinate : IEnumerable
    {
        /// <summary>
        /// Unlike the other collections, this indexer also has a setter, so the member at a given
        /// position can be replaced in place. Values go in as interface pointers.
        /// </summary>
        [DispId(0)]
        _CubeMember this[[In] int Index]
        {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [DispId(0)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        [DispId(656)]
        int IndexOf([In] [MarshalAs(UnmanagedType.Interface)] _CubeMember Item);
        [DispId(660)]
        bool Contains([In] [MarshalAs(UnmanagedType.Interface)] _CubeMember t);
        [DispId(661)]
        int Count
        {
            [DispId(661)]
            get;
        }
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Cube follows the shared collection ids with its own id range starting at 2255.
        /// </summary>
        [DispId(2255)]
        _Cube Cube
        {
            [DispId(2255)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        /// <summary>
        /// Both the dimension and a string holding either a member name or an alias are passed in.
        /// This overload returns nothing, so the caller gets no result value from the call itself.
        /// </summary>
        [DispId(2256)]
        void Resolve([In] [MarshalAs(UnmanagedType.Interface)] _CubeDimension dim, [In] [MarshalAs(UnmanagedType.BStr)] string memberNameOrAlias);
        /// <summary>
        /// Takes the same arguments as Resolve but returns a bool, which lets callers branch on the
        /// outcome instead of relying on a void call.
        /// </summary>
        [DispId(2257)]
        bool TryResolve([In] [MarshalAs(UnmanagedType.Interface)] _CubeDimension dim, [In] [MarshalAs(UnmanagedType.BStr)] string memberNameOrAlias);
        /// <summary>
        /// Clear is exposed alongside the setter, so a Coordinate can be emptied and reused instead
        /// of being obtained anew.
        /// </summary>
        [DispId(2258)]
        void Clear();
    }
}
