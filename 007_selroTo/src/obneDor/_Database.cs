/*
 * Declares COM interop interfaces through which managed code drives a database object hosted by a
 * COM server. Through them it reads the object's identity and state, reaches its cubes,
 * dimensions, connection and security objects, and runs transactions, metadata import and export,
 * cube rebuild and transfer. Every member is marked InternalCall with the Runtime code type, so
 * the runtime's COM layer supplies each body and forwards the call to the COM object, and no
 * managed logic runs here. Several operations pair a Prepare method with an operation that accepts
 * exactly the parameter type the Prepare method returns. The two event interfaces are
 * dispatch-only and bind by DispId.
 */
namespace obneDor
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// No InterfaceType is given, so the runtime treats this dual interface as InterfaceIsDual and
    /// lays out the vtable in declaration order; inserting or reordering members would shift slots
    /// and invoke the wrong COM method.
    /// </summary>
    [ComImport, Guid("61411B41-DFED-3B5C-9698-FEAFEF9CA859"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _Database : _Meta
    {
        /// <summary>
        /// Id, Name, MetaType and LastUpdated are declared again even though the interface extends
        /// _Meta, because a ComImport interface's vtable holds only the members it declares itself;
        /// keeping them first keeps them in the leading slots.
        /// </summary>
        [DispId(0xff)]
        string Id { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0xff)] get; }
        [DispId(0x100)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x100)] get; }
        [DispId(0x102)]
        obneDor.MetaType MetaType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x102)] get; }
        [DispId(0x103)]
        System.DateTime LastUpdated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x103)] get; }
        [DispId(0x358), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Dispose();
        [DispId(0x8cf)]
        obneDor.Security Security { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8cf)] get; }
        [DispId(0x8d0)]
        bool IsConnected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8d0)] get; }
        [DispId(0x8d1)]
        obneDor.Connection Connection { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8d1)] get; }
        [DispId(0x8d2)]
        obneDor._Cubes Cubes { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8d2)] get; }
        [DispId(0x8d3)]
        obneDor._Dimensions Dimensions { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8d3)] get; }
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from any of these calls surfaces as a
        /// managed exception instead of a return code.
        /// </summary>
        [DispId(0x8d4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Refresh();
        [DispId(0x8d5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Backup();
        [DispId(0x8d6)]
        bool LogTransaction { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8d6)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8d6)] [param: In] set; }
        [DispId(0x8d7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool StartTransaction();
        [DispId(0x8d8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CommitTransaction();
        [DispId(0x8d9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CancelTransaction();
        [DispId(0x8da)]
        bool AllowReservedCharacters { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8da)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8da)] [param: In] set; }
        /// <summary>
        /// CanSynchronizeWithReplicationServer is a read-only query that sits next to
        /// SynchronizeWithReplicationServer, which performs the action.
        /// </summary>
        [DispId(0x8db)]
        bool CanSynchronizeWithReplicationServer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8db)] get; }
        [DispId(0x8dc), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SynchronizeWithReplicationServer();
        [DispId(0x8dd), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CancelCalculation();
        [DispId(0x8de), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExportMetaDataToXml([In, MarshalAs(UnmanagedType.Interface)] obneDor._XmlExportMetaDataInfo xmlImportParams);
        [DispId(0x8df), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ImportMetaDataFromXml([In, MarshalAs(UnmanagedType.Interface)] obneDor._XmlImportMetaDataInfo ImportParams);
        [DispId(0x8e0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        obneDor.RebuildCubeInfo PrepareRebuildCubeParam();
        [DispId(0x8e1), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RebuildCubeFromRelationalSource([In, MarshalAs(UnmanagedType.Interface)] obneDor.RebuildCubeInfo param);
        [DispId(0x8e2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        obneDor.TransferCubeInfo PrepareTransferCubeParam([In, MarshalAs(UnmanagedType.Interface)] obneDor._Cube source, [In, MarshalAs(UnmanagedType.Interface)] obneDor._Cube destination);
        [DispId(0x8e3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void TransferCube([In, MarshalAs(UnmanagedType.Interface)] obneDor.TransferCubeInfo TransferCube);
        [DispId(0x8e4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Save();
        /// <summary>
        /// Takes the _ImportMetaDataInfo type that PrepareImportMetaDataParam returns.
        /// </summary>
        [DispId(0x8e5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ImportMetaData([In, MarshalAs(UnmanagedType.Interface)] obneDor._ImportMetaDataInfo ImportParams);
        /// <summary>
        /// Takes the _ExportMetaDataInfo type that PrepareExportMetaDataParam returns.
        /// </summary>
        [DispId(0x8e6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExportMetaData([In, MarshalAs(UnmanagedType.Interface)] obneDor._ExportMetaDataInfo ExportParams);
        [DispId(0x8e7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        obneDor._XmlExportMetaDataInfo PrepareXmlExportMetaDataParam();
        [DispId(0x8e8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        obneDor._XmlImportMetaDataInfo PrepareXmlImportMetaDataParam();
        [DispId(0x8e9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        obneDor._ExportMetaDataInfo PrepareExportMetaDataParam();
        [DispId(0x8ea), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        obneDor._ImportMetaDataInfo PrepareImportMetaDataParam();
        [DispId(0x8eb), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Rename([In, MarshalAs(UnmanagedType.BStr)] string newName);
        [DispId(0x8ec), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Unload();
        [DispId(0x8ed), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ResetServerCache();
        [DispId(0x8ee), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ExportTransactionLog([In, MarshalAs(UnmanagedType.Interface)] obneDor._ExportTransactionLogInfo ExportParams);
        [DispId(0x8ef), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        obneDor._ExportTransactionLogInfo PrepareExportTransactionLogParam();
    }

    /// <summary>
    /// Because this is InterfaceIsIDispatch, calls go only through IDispatch by DispId, so member
    /// order does not bind but each DispId must match the id the source fires. DispIds are scoped
    /// per interface, so reusing 0x8cf and 0x8d0 from _Database causes no clash.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("29575134-B699-4F2E-AB3D-41598BE5FD84"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DatabaseEvents
    {
        [DispId(0x8cf), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnUpdated();
        /// <summary>
        /// Receives the database being closed as an interface pointer, together with a VARIANT_BOOL
        /// flag named isDisconnected.
        /// </summary>
        [DispId(0x8d0), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnClosed([In, MarshalAs(UnmanagedType.Interface)] obneDor._Database db, [In] bool isDisconnected);
    }

    /// <summary>
    /// A dual interface that repeats the same four leading members in the same order before adding
    /// Server.
    /// </summary>
    [ComImport, Guid("64F3D19E-9B4F-4BE9-AD81-A13400758ACD"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _DatabaseInfo : _Meta
    {
        [DispId(0xff)]
        string Id { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0xff)] get; }
        [DispId(0x100)]
        string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x100)] get; }
        [DispId(0x102)]
        obneDor.MetaType MetaType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x102)] get; }
        [DispId(0x103)]
        System.DateTime LastUpdated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x103)] get; }
        /// <summary>
        /// Returns the owning _Server as a wrapped COM interface pointer.
        /// </summary>
        [DispId(0x8cf)]
        obneDor._Server Server { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [DispId(0x8cf)] get; }
    }

    /// <summary>
    /// A dispatch-only event interface whose callbacks each carry a DatabasesArray interface
    /// pointer.
    /// </summary>
    [ComImport, Guid("34F6892F-A458-4046-B2BE-42FB6F77C3AF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _DatabasesEvents
    {
        /// <summary>
        /// These DispIds number this interface's events and are unrelated to Id and Name in
        /// _Database.
        /// </summary>
        [DispId(0xff), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnAdd([In, MarshalAs(UnmanagedType.Interface)] obneDor.DatabasesArray added);
        [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void OnDelete([In, MarshalAs(UnmanagedType.Interface)] obneDor.DatabasesArray deleted);
    }
}
