/*
 * Declares managed views of COM interfaces for a security model: collections of groups, users and
 * group memberships, a user object, and an event interface for group additions and deletions. Each
 * member call goes through the runtime's COM wrapper. That wrapper marshals strings as BSTRs,
 * object keys as VARIANTs and items as interface pointers. The three collection interfaces share
 * one shape: count, enumeration, lookup by key, id or index, membership tests, and add, remove and
 * clear. They differ only in item type and in the creation method each declares last.
 */
namespace obneDor
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    using System.Collections;

    /// <summary>
    /// Type library flags 0x10c0 mark the interface as dual, non-extensible and dispatchable. With
    /// no InterfaceType attribute the runtime treats it as dual, so members map to vtable slots in
    /// declaration order after the IDispatch methods. Reordering, inserting or removing members
    /// here would call the wrong native function, while dispatch clients bind by the DispId values
    /// instead.
    /// </summary>
    [Guid("7BDCA892-6C16-4BC5-874D-D57092EAAE05"), TypeLibType((short) 0x10c0), ComImport]
    public interface _SecurityGroupUsers : IEnumerable
    {
        /// <summary>
        /// Count uses DispId 0x22e in all three collections, so dispatch clients can treat them
        /// alike.
        /// </summary>
        [DispId(0x22e)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22e)] get; }
        /// <summary>
        /// DispId -4 is the standard new-enumerator id. The custom marshaler wraps the native
        /// IEnumVARIANT as an IEnumerator so foreach works, and TypeLibFunc flag 1 marks the member
        /// restricted. It is declared with new so it takes a slot in this interface's own layout.
        /// </summary>
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// Default member with DispId 0. The key is passed as a VARIANT, so the COM object decides
        /// how to read it; use get_ItemById or get_ItemByIndex when the key type must be explicit.
        /// </summary>
        [DispId(0)]
        _SecurityGroupUser this[[In, MarshalAs(UnmanagedType.Struct)] object identity] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// Typed alternatives to the indexer: one keyed by string id, the other by integer
        /// position.
        /// </summary>
        [DispId(0x22c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityGroupUser get_ItemById([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityGroupUser get_ItemByIndex([In] int Index);
        /// <summary>
        /// Reports a hit or miss in the bool result, so a caller can skip a separate Contains call
        /// before get_ItemById.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22f)]
        bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _SecurityGroupUser t);
        /// <summary>
        /// Returns the item and, through idx, its position in a single call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x230)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityGroupUser ItemEx([In, MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        /// <summary>
        /// IndexOf takes an id and IndexOfItem an interface reference; Contains and ContainsItem
        /// follow the same pairing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x231)]
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x232), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOfItem([In, MarshalAs(UnmanagedType.Interface)] _SecurityGroupUser t);
        [DispId(0x233), MethodImpl(MethodImplOptions.InternalCall)]
        bool Contains([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x234), MethodImpl(MethodImplOptions.InternalCall)]
        bool ContainsItem([In, MarshalAs(UnmanagedType.Interface)] _SecurityGroupUser t);
        [DispId(0x1c8)]
        string ContainingElementKind { [DispId(0x1c8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x1c9)]
        string TargetCollectionKind { [DispId(0x1c9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Add takes an existing item interface and returns nothing.
        /// </summary>
        [DispId(0x2f3), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] _SecurityGroupUser Item);
        /// <summary>
        /// Remove takes the same VARIANT key as the indexer, while RemoveById and RemoveByIndex fix
        /// the key type.
        /// </summary>
        [DispId(0x2f5), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object identity);
        [DispId(0x2f6), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveById([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x2f7), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveByIndex([In] int nIndex);
        [DispId(0x2f8), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Takes a name instead of an item and returns an item interface, unlike Add.
        /// </summary>
        [DispId(0x483), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityGroupUser AddByName([In, MarshalAs(UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// Same layout as _SecurityGroupUsers but with _SecurityGroup items; every matching member
    /// keeps the same DispId, so the slot order must stay aligned too.
    /// </summary>
    [Guid("0846662E-0507-407A-8460-17FEC2FF09F3"), TypeLibType((short) 0x10c0), ComImport]
    public interface _SecurityGroups : IEnumerable
    {
        /// <summary>
        /// Same DispId 0x22e as the other collections' Count.
        /// </summary>
        [DispId(0x22e)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22e)] get; }
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        _SecurityGroup this[[In, MarshalAs(UnmanagedType.Struct)] object identity] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x22c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityGroup get_ItemById([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x22d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityGroup get_ItemByIndex([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22f)]
        bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _SecurityGroup t);
        /// <summary>
        /// DispId 560 is decimal for 0x230, the same id ItemEx uses in _SecurityGroupUsers.
        /// </summary>
        [DispId(560), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityGroup ItemEx([In, MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        [DispId(0x231), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x232), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOfItem([In, MarshalAs(UnmanagedType.Interface)] _SecurityGroup t);
        [DispId(0x233), MethodImpl(MethodImplOptions.InternalCall)]
        bool Contains([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x234)]
        bool ContainsItem([In, MarshalAs(UnmanagedType.Interface)] _SecurityGroup t);
        [DispId(0x1c8)]
        string ContainingElementKind { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c8)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x1c9)]
        string TargetCollectionKind { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c9)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f3)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] _SecurityGroup Item);
        [DispId(0x2f5), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object identity);
        [DispId(0x2f6), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveById([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f7)]
        void RemoveByIndex([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f8)]
        void Clear();
        /// <summary>
        /// Takes a group name and a password and returns a group interface. DispId 0x8cf is scoped
        /// to this interface and does not clash with the same number on _SecurityUser.Database.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityGroup NewItem([In, MarshalAs(UnmanagedType.BStr)] string groupName, [In, MarshalAs(UnmanagedType.BStr)] string password);
    }

    /// <summary>
    /// Dispatch-only event interface (flag 0x1000, IDispatch type). Callbacks arrive through
    /// IDispatch::Invoke by DispId, so a sink implementing it must keep 0xff for OnAdd and 0x100
    /// for OnDelete.
    /// </summary>
    [ComImport, Guid("D0AC0552-C905-47F3-856A-BE15D512F9A3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType((short) 0x1000)]
    public interface _SecurityGroupsEvents
    {
        /// <summary>
        /// Each call carries the affected groups as one SecurityGroupsArray rather than one call
        /// per group.
        /// </summary>
        [DispId(0xff), MethodImpl(MethodImplOptions.InternalCall)]
        void OnAdd([In, MarshalAs(UnmanagedType.Interface)] SecurityGroupsArray added);
        [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall)]
        void OnDelete([In, MarshalAs(UnmanagedType.Interface)] SecurityGroupsArray deleted);
    }

    /// <summary>
    /// User object extending _Meta, dual like the collections, so its vtable order follows the
    /// declarations here.
    /// </summary>
    [Guid("F1D1E9C6-B431-426B-A937-3FDA960B94EE"), TypeLibType((short) 0x10c0), ComImport]
    public interface _SecurityUser : _Meta
    {
        /// <summary>
        /// Id, Name, MetaType and LastUpdated are read-only; LastUpdated comes back as a managed
        /// DateTime.
        /// </summary>
        [DispId(0xff)]
        string Id { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xff)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x100)]
        string Name { [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x102)]
        MetaType MetaType { [DispId(0x102), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x103)]
        DateTime LastUpdated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x103)] get; }
        /// <summary>
        /// IsModified and ApplyChanges take no arguments; both work on the COM object's own state.
        /// </summary>
        [DispId(0x484)]
        bool IsModified { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x484)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x485)]
        void ApplyChanges();
        /// <summary>
        /// Returns the owning database as an interface pointer.
        /// </summary>
        [DispId(0x8cf)]
        _Database Database { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x8d3)]
        bool CanAddDimensionsAndCubes { [DispId(0x8d3), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Type is a PrincipalType value, separate from the MetaType property above.
        /// </summary>
        [DispId(0x8d4)]
        PrincipalType Type { [DispId(0x8d4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Description is the only settable property in this file. Its get and put share DispId
        /// 0x8d5, as COM property accessors do.
        /// </summary>
        [DispId(0x8d5)]
        string Description { [DispId(0x8d5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x8d5), MethodImpl(MethodImplOptions.InternalCall)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Takes the old password alongside the new one, both passed as BSTRs.
        /// </summary>
        [DispId(0x8d6), MethodImpl(MethodImplOptions.InternalCall)]
        void ChangePassword([In, MarshalAs(UnmanagedType.BStr)] string oldPassword, [In, MarshalAs(UnmanagedType.BStr)] string newPassword);
        /// <summary>
        /// Rename takes the new name as its only argument and returns nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d8)]
        void Rename([In, MarshalAs(UnmanagedType.BStr)] string newName);
    }

    /// <summary>
    /// Users collection with the same shared layout and DispIds as the group collections.
    /// </summary>
    [Guid("F4D019AC-403F-46FB-96B9-82C5AF496267"), TypeLibType((short) 0x10c0), ComImport]
    public interface _SecurityUsers : IEnumerable
    {
        [DispId(0x22e)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22e)] get; }
        [DispId(-4), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc((short) 1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        _SecurityUser this[[In, MarshalAs(UnmanagedType.Struct)] object identity] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x22c), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityUser get_ItemById([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x22d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityUser get_ItemByIndex([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22f)]
        bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _SecurityUser t);
        /// <summary>
        /// DispId 560 again equals 0x230, matching ItemEx in the other collections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityUser ItemEx([In, MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        [DispId(0x231), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x232)]
        int IndexOfItem([In, MarshalAs(UnmanagedType.Interface)] _SecurityUser t);
        [DispId(0x233), MethodImpl(MethodImplOptions.InternalCall)]
        bool Contains([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x234), MethodImpl(MethodImplOptions.InternalCall)]
        bool ContainsItem([In, MarshalAs(UnmanagedType.Interface)] _SecurityUser t);
        [DispId(0x1c8)]
        string ContainingElementKind { [DispId(0x1c8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x1c9)]
        string TargetCollectionKind { [DispId(0x1c9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x2f3), MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In, MarshalAs(UnmanagedType.Interface)] _SecurityUser Item);
        [DispId(0x2f5), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object identity);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f6)]
        void RemoveById([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f7)]
        void RemoveByIndex([In] int nIndex);
        [DispId(0x2f8), MethodImpl(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Mirrors _SecurityGroups.NewItem with a user name and password, under the same DispId
        /// 0x8cf.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _SecurityUser NewItem([In, MarshalAs(UnmanagedType.BStr)] string UserName, [In, MarshalAs(UnmanagedType.BStr)] string password);
    }
}
