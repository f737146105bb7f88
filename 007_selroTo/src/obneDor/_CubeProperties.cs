/*
 * Declares the .NET view of a COM collection of cube properties, plus an event interface for it,
 * so .NET calls go straight to the COM object behind it. Reads go by VARIANT identity, by string
 * Id or by int position, and each returns a _CubeProperty; changes go through Add, the Remove
 * variants and Clear. No InterfaceType is set on _CubeProperties, so the runtime treats it as dual
 * and declaration order fixes the vtable slots: moving a member shifts every later slot and
 * misroutes calls.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
    [ComImport]
    [TypeLibType((short)4288)]
    [Guid("C4DA62DE-4BE2-3473-A8EF-0705871C2BB2")]
    public interface _CubeProperties : IEnumerable
    {
        /// <summary>
        /// No member has a managed body; ComImport with InternalCall makes the runtime forward each
        /// call to the COM object by its slot and DispId.
        /// </summary>
        [DispId(558)]
        int Count { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(558)]
        get; }

        /// <summary>
        /// Redeclared with new so the enumerator takes its own slot here; the named custom
        /// marshaler wraps the IEnumVARIANT returned by the COM object in a .NET IEnumerator, which
        /// foreach over the collection relies on.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((short)1)]
        [return:
        MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// The identity is marshaled as a VARIANT, so this one indexer can be passed a string or an
        /// integer; how that value is matched is up to the COM object.
        /// </summary>
        [DispId(0)]
        _CubeProperty this[[In] [MarshalAs(UnmanagedType.Struct)] object identity] { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(0)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        get; }

        /// <summary>
        /// These two SpecialName methods give typed lookups, one by BStr Id and one by plain int,
        /// so callers need not box the key into a VARIANT as the indexer requires.
        /// </summary>
        [SpecialName]
        [DispId(556)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        _CubeProperty get_ItemById([In] [MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(557)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        [SpecialName]
        _CubeProperty get_ItemByIndex([In] int Index);

        /// <summary>
        /// Reports through the bool whether the Id was found and passes the property back through
        /// the out parameter, in one call instead of Contains followed by a lookup.
        /// </summary>
        [DispId(559)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool TryGetValue([In] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _CubeProperty t);

        /// <summary>
        /// Returns the property and also hands back its position through idx in the same call.
        /// </summary>
        [DispId(560)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        _CubeProperty ItemEx([In] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);

        [DispId(561)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In] [MarshalAs(UnmanagedType.BStr)] string Id);

        /// <summary>
        /// IndexOfItem and ContainsItem take a _CubeProperty interface pointer, while IndexOf and
        /// Contains take its string Id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(562)]
        int IndexOfItem([In] [MarshalAs(UnmanagedType.Interface)] _CubeProperty t);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(563)]
        bool Contains([In] [MarshalAs(UnmanagedType.BStr)] string Id);

        [DispId(564)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool ContainsItem([In] [MarshalAs(UnmanagedType.Interface)] _CubeProperty t);

        [DispId(456)]
        string ContainingElementKind { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(456)]
        [return:
        MarshalAs(UnmanagedType.BStr)]
        get; }

        [DispId(457)]
        string TargetCollectionKind { [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(457)]
        [return:
        MarshalAs(UnmanagedType.BStr)]
        get; }

        /// <summary>
        /// Add, the three Remove forms and Clear change the collection held by the COM object;
        /// Remove takes the same VARIANT identity as the indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(755)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] _CubeProperty Item);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(757)]
        void Remove([In] [MarshalAs(UnmanagedType.Struct)] object identity);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(758)]
        void RemoveById([In] [MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(759)]
        void RemoveByIndex([In] int nIndex);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(760)]
        void Clear();

        /// <summary>
        /// Maps a member Id to a property and returns the _CubeProperty interface itself, not its
        /// Id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2255)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        _CubeProperty MemberToProperty([In] [MarshalAs(UnmanagedType.BStr)] string strMemberId);
    }

    /// <summary>
    /// Event interface for the collection: its two methods are matched by DispId, and each receives
    /// a CubePropertiesArray, one parameter named added and the other deleted.
    /// </summary>
    [ComImport]
    [Guid("0A66699B-BBDB-4A03-89D3-22076FD30711")]
    [InterfaceType(2)]
    [TypeLibType((short)4096)]
    public interface _CubePropertiesEvents
    {
        [DispId(255)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnAdd([In] [MarshalAs(UnmanagedType.Interface)] CubePropertiesArray added);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(256)]
        void OnDelete([In] [MarshalAs(UnmanagedType.Interface)] CubePropertiesArray deleted);
    }
}
