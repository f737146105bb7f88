/*
 * Declares COM interop contracts through which managed code reaches an external object model's
 * alias and axis collections, a single axis, and their event sinks. The two collection interfaces
 * are dual, so calls go either through the vtable or by DispId, and they share the same DispIds
 * for their common lookup, membership and editing members. Each collection is enumerated through
 * the standard new-enum member, indexed by a VARIANT identity, an Id string or an int position,
 * and edited with Add, the Remove variants and Clear. The event interfaces are dispatch-only sinks
 * that receive batches of added or deleted items, and the cancelation sink lets a handler return a
 * flag through a by-reference argument.
 */
namespace obneDor
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Member order matters for a dual interface because early-bound calls use vtable slots in
    /// declaration order, so inserting or reordering members here would call the wrong native
    /// method.
    /// </summary>
    [ComImport, Guid("77F789FF-EA8F-339A-91A8-1909E200D3BE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface _Aliases : IEnumerable
    {
        [DispId(0x22e)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22e)] get; }
        /// <summary>
        /// DispId -4 is the standard new-enum ID, and TypeLibFunc(1) marks the member restricted.
        /// The custom marshaler wraps the returned IEnumVARIANT as an IEnumerator, and 'new' makes
        /// foreach over _Aliases bind to this member rather than the inherited one.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(-4), TypeLibFunc(1)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound callers can index the collection
        /// directly; the identity travels as a VARIANT and the server decides how to read it.
        /// </summary>
        [DispId(0)]
        _Alias this[[MarshalAs(UnmanagedType.Struct), In] object identity] { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The get_ prefix with SpecialName stands for a property that takes an argument, which C#
        /// cannot declare, so it is called as an ordinary method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x22c)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Alias get_ItemById([MarshalAs(UnmanagedType.BStr), In] string Id);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22d), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Alias get_ItemByIndex([In] int Index);
        /// <summary>
        /// Reports presence as the return value and hands the item back through t, so one call
        /// covers both a Contains check and a lookup.
        /// </summary>
        [DispId(0x22f), MethodImpl(MethodImplOptions.InternalCall)]
        bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string Id, [Out, MarshalAs(UnmanagedType.Interface)] out _Alias t);
        /// <summary>
        /// Returns the item together with its position in idx, which fits get_ItemByIndex or
        /// RemoveByIndex.
        /// </summary>
        [DispId(0x230), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Alias ItemEx([In, MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        [DispId(0x231), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Id);
        /// <summary>
        /// Looks up by object reference rather than by Id string, as ContainsItem does below.
        /// </summary>
        [DispId(0x232), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOfItem([In, MarshalAs(UnmanagedType.Interface)] _Alias t);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x233)]
        bool Contains([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x234), MethodImpl(MethodImplOptions.InternalCall)]
        bool ContainsItem([In, MarshalAs(UnmanagedType.Interface)] _Alias t);
        /// <summary>
        /// Both kind strings are read-only descriptions supplied by the server.
        /// </summary>
        [DispId(0x1c8)]
        string ContainingElementKind { [DispId(0x1c8), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x1c9)]
        string TargetCollectionKind { [DispId(0x1c9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f3)]
        void Add([MarshalAs(UnmanagedType.Interface), In] _Alias Item);
        /// <summary>
        /// Takes the same VARIANT identity as the indexer; RemoveById and RemoveByIndex are the
        /// typed forms.
        /// </summary>
        [DispId(0x2f5), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Struct), In] object identity);
        [DispId(0x2f6), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveById([MarshalAs(UnmanagedType.BStr), In] string Id);
        [DispId(0x2f7), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveByIndex([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(760)]
        void Clear();
        /// <summary>
        /// MemberToAlias and AliasToMember translate in both directions between a member id and an
        /// alias name. These members and NewItem exist only on _Aliases, at DispIds outside the set
        /// shared with _Axes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8cf)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Alias MemberToAlias([MarshalAs(UnmanagedType.BStr), In] string strMemberId);
        [DispId(0x8d0), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Member AliasToMember([MarshalAs(UnmanagedType.BStr), In] string strAlias);
        /// <summary>
        /// Returns an _Alias built from the given member and alias name.
        /// </summary>
        [DispId(0x8d1), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Alias NewItem([MarshalAs(UnmanagedType.Interface), In] _Member Member, [MarshalAs(UnmanagedType.BStr), In] string aliasName);
    }

    /// <summary>
    /// A pure dispinterface: the source raises events through IDispatch::Invoke by DispId, so a
    /// managed sink must keep DispIds 0xff and 0x100 on its handlers for them to be reached.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("7B53D94E-5737-4F8E-AF18-3F91A0766378")]
    public interface _AliasesEvents
    {
        /// <summary>
        /// Each notification carries all added items in one AliasesArray rather than making one
        /// call per item.
        /// </summary>
        [DispId(0xff), MethodImpl(MethodImplOptions.InternalCall)]
        void OnAdd([MarshalAs(UnmanagedType.Interface), In] AliasesArray added);
        [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall)]
        void OnDelete([MarshalAs(UnmanagedType.Interface), In] AliasesArray deleted);
    }

    /// <summary>
    /// Mirrors _Aliases member for member up to Clear, with the same DispIds, but holds _Axis items
    /// and has no alias conversion or NewItem members.
    /// </summary>
    [ComImport, Guid("2BD5BB43-A331-4DB4-A046-B0F12FC3D56F"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface _Axes : IEnumerable
    {
        [DispId(0x22e)]
        int Count { [DispId(0x22e), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// This is the same restricted new-enum member as in _Aliases; the enumerator yields plain
        /// objects that callers cast to _Axis.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(1), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        [DispId(0)]
        _Axis this[[MarshalAs(UnmanagedType.Struct), In] object identity] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x22c), MethodImpl(MethodImplOptions.InternalCall), SpecialName]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Axis get_ItemById([MarshalAs(UnmanagedType.BStr), In] string Id);
        [SpecialName, DispId(0x22d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Axis get_ItemByIndex([In] int Index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22f)]
        bool TryGetValue([In, MarshalAs(UnmanagedType.BStr)] string Id, [Out, MarshalAs(UnmanagedType.Interface)] out _Axis t);
        [DispId(0x230), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        _Axis ItemEx([In, MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        [DispId(0x231), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x232), MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOfItem([In, MarshalAs(UnmanagedType.Interface)] _Axis t);
        [DispId(0x233), MethodImpl(MethodImplOptions.InternalCall)]
        bool Contains([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x234), MethodImpl(MethodImplOptions.InternalCall)]
        bool ContainsItem([In, MarshalAs(UnmanagedType.Interface)] _Axis t);
        [DispId(0x1c8)]
        string ContainingElementKind { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c8)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x1c9)]
        string TargetCollectionKind { [DispId(0x1c9), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f3)]
        void Add([MarshalAs(UnmanagedType.Interface), In] _Axis Item);
        [DispId(0x2f5), MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In, MarshalAs(UnmanagedType.Struct)] object identity);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2f6)]
        void RemoveById([In, MarshalAs(UnmanagedType.BStr)] string Id);
        [DispId(0x2f7), MethodImpl(MethodImplOptions.InternalCall)]
        void RemoveByIndex([In] int nIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(760)]
        void Clear();
    }

    /// <summary>
    /// A dispatch-only sink for _Axes that uses the same DispIds for OnAdd and OnDelete as
    /// _AliasesEvents.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("DA34BBE9-76D8-4BB2-8107-E5277A453439")]
    public interface _AxesEvents
    {
        [DispId(0xff), MethodImpl(MethodImplOptions.InternalCall)]
        void OnAdd([MarshalAs(UnmanagedType.Interface), In] AxesArray added);
        [DispId(0x100), MethodImpl(MethodImplOptions.InternalCall)]
        void OnDelete([In, MarshalAs(UnmanagedType.Interface)] AxesArray deleted);
    }

    /// <summary>
    /// An axis exposes its identity and metadata, the slice and dimensions it is tied to, and two
    /// settable options. DispIds here are per interface, so reusing 0x8cf to 0x8d1 from _Aliases
    /// causes no clash.
    /// </summary>
    [ComImport, Guid("B9F1FD1B-C64B-4432-BCEB-5F125E7DBB54"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    public interface _Axis : _Meta
    {
        [DispId(0xff)]
        string Id { [DispId(0xff), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x100)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x100)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x102)]
        MetaType MetaType { [DispId(0x102), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Crosses COM as an OLE Automation DATE and is converted to DateTime by the interop
        /// marshaler.
        /// </summary>
        [DispId(0x103)]
        DateTime LastUpdated { [DispId(0x103), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(0x8cf)]
        _Slice Slice { [DispId(0x8cf), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(0x8d0)]
        _SliceDimensions Dimensions { [DispId(0x8d0), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// HideEmptyEntries and ConstraintExpression are the only writable members of _Axis, and
        /// each assignment is a call into the server.
        /// </summary>
        [DispId(0x8d1)]
        bool HideEmptyEntries { [DispId(0x8d1), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d1)] [param: In] set; }
        [DispId(0x8d2)]
        string ConstraintExpression { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d2)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(0x8d2), MethodImpl(MethodImplOptions.InternalCall)] [param: MarshalAs(UnmanagedType.BStr), In] set; }
    }

    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("4ECF289A-D262-4F06-BE41-36F584ABECDB"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _CancelationEvent
    {
        /// <summary>
        /// isCanceled is [In, Out]: the handler receives the current value, and whatever it assigns
        /// is passed back to the raiser when the call returns. CancelationObject arrives as a
        /// VARIANT.
        /// </summary>
        [DispId(257), MethodImpl(MethodImplOptions.InternalCall)]
        void OnCancel([MarshalAs(UnmanagedType.Struct), In] object CancelationObject, [Out, In] ref bool isCanceled);
    }
}
