/*
 * Declares the .NET view of a COM collection of cube property groups and its event interface, with
 * the same layout of lookups and edits as the property collection but typed to _CubePropertyGroup.
 * Items can be reached by VARIANT identity, string Id or int position, tested by Id or by object,
 * and added, removed or cleared. The collection interface is dual, so its member order fixes
 * vtable slots; the event interface is called by DispId.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace obneDor
{
    [Guid("E6B22032-7FC5-336D-85AE-CE433E04A29E")]
    [TypeLibType((short)4288)]
    [ComImport]
    public interface _CubePropertyGroups : IEnumerable
    {
        /// <summary>
        /// Every method here is bodiless: the runtime routes each call to the COM object through
        /// ComImport and InternalCall.
        /// </summary>
        [DispId(558)]
        int Count { [DispId(558)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// The custom marshaler turns the IEnumVARIANT from the COM object into a .NET IEnumerator;
        /// without the new redeclaration the inherited IEnumerable method would have no slot of its
        /// own here.
        /// </summary>
        [return:
        MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [TypeLibFunc((short)1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        new IEnumerator GetEnumerator();

        /// <summary>
        /// Takes the key as a VARIANT, so either a string or an integer can be passed in the same
        /// call.
        /// </summary>
        [DispId(0)]
        _CubePropertyGroup this[[In] [MarshalAs(UnmanagedType.Struct)] object identity] { [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        get; }

        /// <summary>
        /// Typed lookups by BStr Id and by int position, avoiding the VARIANT conversion of the
        /// indexer.
        /// </summary>
        [SpecialName]
        [DispId(556)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        _CubePropertyGroup get_ItemById([In] [MarshalAs(UnmanagedType.BStr)] string Id);

        [SpecialName]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        [DispId(557)]
        _CubePropertyGroup get_ItemByIndex([In] int Index);

        /// <summary>
        /// Combines the found check and the fetch: the bool says whether the Id matched and the out
        /// parameter carries the group.
        /// </summary>
        [DispId(559)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool TryGetValue([In] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] out _CubePropertyGroup t);

        /// <summary>
        /// Returns the group and also hands back its position through idx.
        /// </summary>
        [DispId(560)]
        [return:
        MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        _CubePropertyGroup ItemEx([In] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);

        /// <summary>
        /// IndexOf and Contains search by string Id; IndexOfItem and ContainsItem search by a
        /// _CubePropertyGroup interface pointer.
        /// </summary>
        [DispId(561)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IndexOf([In] [MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(562)]
        int IndexOfItem([In] [MarshalAs(UnmanagedType.Interface)] _CubePropertyGroup t);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(563)]
        bool Contains([In] [MarshalAs(UnmanagedType.BStr)] string Id);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(564)]
        bool ContainsItem([In] [MarshalAs(UnmanagedType.Interface)] _CubePropertyGroup t);

        /// <summary>
        /// Both kind properties come back as BStr strings and cannot be set through this interface.
        /// </summary>
        [DispId(456)]
        string ContainingElementKind { [DispId(456)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return:
        MarshalAs(UnmanagedType.BStr)]
        get; }

        [DispId(457)]
        string TargetCollectionKind { [return:
        MarshalAs(UnmanagedType.BStr)]
        [DispId(457)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        get; }

        /// <summary>
        /// Add, Remove, RemoveById, RemoveByIndex and Clear change the collection held on the COM
        /// side; Remove accepts the same VARIANT identity as the indexer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(755)]
        void Add([In] [MarshalAs(UnmanagedType.Interface)] _CubePropertyGroup Item);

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
    }

    /// <summary>
    /// Event interface for the group collection; each method is matched by DispId and receives a
    /// CubePropertyGroupsArray, one parameter named added and the other deleted.
    /// </summary>
    [ComImport]
    [TypeLibType((short)4096)]
    [InterfaceType(2)]
    [Guid("90D445F7-0935-45B2-A188-892DF7589AF5")]
    public interface _CubePropertyGroupsEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(255)]
        void OnAdd([In] [MarshalAs(UnmanagedType.Interface)] CubePropertyGroupsArray added);

        [DispId(256)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnDelete([In] [MarshalAs(UnmanagedType.Interface)] CubePropertyGroupsArray deleted);
    }
}
