/*
 * Declares managed views of COM interfaces for a cube model. There are two collections, one of
 * dimensions and one of members, plus a member interface that links back to its dimension, its
 * parent and its children, and two callback interfaces that are handed CubeDimensionsArray or
 * CubeMembersArray objects on add and delete. No logic runs here: every call goes through the
 * runtime's COM wrapper to an object created elsewhere, so GUIDs, dispatch ids, member order and
 * marshaling attributes must match the server's definitions. The two collections share one
 * numbering of dispatch ids, so a layout change in one usually has to be mirrored in the other. No
 * member opts into raw HRESULT returns, so a failing server call always reaches managed code as an
 * exception.
 */
using System;
using System.Collections.Generic;
using obneDor;

namespace obneDor
{
    /// <summary>
    /// No interface type is given, so the runtime treats this as a dual interface and binds calls
    /// by vtable slot in declaration order as well as by dispatch id. Inserting, removing or
    /// reordering members shifts every later slot and sends calls to the wrong server method. The
    /// GUID is the interface id the runtime requests from the COM object when a reference is cast
    /// to this type.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("9938A3B2-2C76-304F-B22C-D8405E6A56AC")]
    [System.Runtime.InteropServices.TypeLibType((short)4288)]
    public interface _CubeDimensions : System.Collections.IEnumerable
    {
        /// <summary>
        /// Count uses dispatch id 558, which _CubeMembers.Count also uses but writes in hexadecimal
        /// as 0x22e.
        /// </summary>
        [System.Runtime.InteropServices.DispId(558)]
        int Count
        {
            // An InternalCall with no body is how members of a ComImport interface are declared;
            // the runtime supplies the call into the COM object.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(558)]
            get;
        }

        /// <summary>
        /// GetEnumerator is redeclared with new because a ComImport interface gets no slot from
        /// IEnumerable. This gives the enumerator its own slot here at dispatch id -4, the id COM
        /// automation reserves for collection enumerators. The return marshaler turns the COM
        /// enumerator into an IEnumerator so that foreach works, and the CustomMarshalers assembly
        /// named by its full name must be loadable when an enumerator is first requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4)]
        [System.Runtime.InteropServices.TypeLibFunc((short)1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// Dispatch id 0 makes the indexer the default member. Its key is marshaled as a VARIANT,
        /// so any boxed value can be passed; which key kinds are accepted, and what happens on a
        /// missing key, is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        _CubeDimension this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; }

        /// <summary>
        /// get_ItemById and get_ItemByIndex have accessor-style names and SpecialName, but no
        /// property wraps them, so C# callers use them as ordinary methods. They are typed
        /// alternatives to the object-keyed indexer, and the id crosses as a BSTR.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(556)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeDimension get_ItemById([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        /// <summary>
        /// The index is an int passed by value, and nothing in this declaration fixes its valid
        /// range. An index the server rejects comes back as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(557)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeDimension get_ItemByIndex([System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// The bool reports only whether the lookup found the id, and the item arrives through the
        /// out parameter as an interface pointer. A failing HRESULT is still thrown rather than
        /// turned into false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(559)]
        bool TryGetValue([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out _CubeDimension t);
        /// <summary>
        /// ItemEx returns the item and reports its position through idx in one call, instead of
        /// needing a separate IndexOf call across the COM boundary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(560)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeDimension ItemEx([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, out int idx);
        /// <summary>
        /// IndexOf looks an item up by id string, while IndexOfItem below takes the item reference
        /// itself. Matching a reference depends on the server's idea of identity, not on managed
        /// equality.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(561)]
        int IndexOf([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(562)]
        int IndexOfItem([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] _CubeDimension t);
        /// <summary>
        /// Contains and ContainsItem pair up in the same way as IndexOf and IndexOfItem, one keyed
        /// by id and the other by the item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(563)]
        bool Contains([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        /// <summary>
        /// The lookup members fill dispatch ids 556 to 564 without a gap, from 556 for get_ItemById
        /// to 564 for ContainsItem.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(564)]
        bool ContainsItem([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] _CubeDimension t);
        /// <summary>
        /// ContainingElementKind and TargetCollectionKind are read-only BSTR strings at ids 456 and
        /// 457; nothing here limits their values.
        /// </summary>
        [System.Runtime.InteropServices.DispId(456)]
        string ContainingElementKind
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(456)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispId(457)]
        string TargetCollectionKind
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(457)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Add, NewItem and the removal members use the block 755 to 760. NewItem has id 756 but is
        /// declared last, so its vtable slot comes after Clear even though its id lies between Add
        /// and Remove.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(755)]
        void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] _CubeDimension Item);
        /// <summary>
        /// Like the indexer, Remove takes its key as a VARIANT, so the same kinds of boxed key
        /// values can be passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(757)]
        void Remove([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity);
        /// <summary>
        /// RemoveById and RemoveByIndex are the typed forms of Remove, taking a BSTR id or an int
        /// index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(758)]
        void RemoveById([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(759)]
        void RemoveByIndex([System.Runtime.InteropServices.In] int nIndex);
        /// <summary>
        /// Clear uses id 760, which _CubeMembers.Clear also uses, written there in decimal among
        /// hexadecimal ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(760)]
        void Clear();
        /// <summary>
        /// NewItem takes only a name and returns the created dimension as an interface pointer;
        /// this declaration alone does not show whether the result is already part of the
        /// collection.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(756)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeDimension NewItem([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// Callback interface for the dimension collection. Unlike the collection interfaces, it gives
    /// an explicit interface type argument. A managed class that implements it to receive
    /// notifications must keep these ids and signatures unchanged, because they are how the COM
    /// side identifies each callback.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.InterfaceType(2)]
    [System.Runtime.InteropServices.Guid("0BC3F93F-DFF0-48CF-B0DE-8B0FE3F0A2A4")]
    [System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface _CubeDimensionsEvents
    {
        /// <summary>
        /// OnAdd receives all added dimensions in a single CubeDimensionsArray interface rather
        /// than in one call per item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(255)]
        void OnAdd([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CubeDimensionsArray added);
        /// <summary>
        /// OnDelete has the same shape at 256, directly after OnAdd's 255, and _CubeMembersEvents
        /// reuses both ids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(256)]
        void OnDelete([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CubeDimensionsArray deleted);
    }


    /// <summary>
    /// Dual interface for one member. Although it extends _Meta, a base interface contributes no
    /// slots to a ComImport interface, so the vtable is exactly the members below in declaration
    /// order. The ids form three runs: 0xff to 0x103 for identity, 0x484 and 0x485 for change
    /// state, and 0x8cf to 0x8d7 for the member's own data.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)4288)]
    [System.Runtime.InteropServices.Guid("37E11DE8-F00E-31A0-9455-0718D18B41B8")]
    public interface _CubeMember : _Meta
    {
        /// <summary>
        /// Id at 0xff (255) and Name at 0x100 (256) are read-only BSTR strings; Name has no setter
        /// here, and the only call declared that changes a name is Rename.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0xff)]
        string Id
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0xff)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispId(0x100)]
        string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x100)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// MetaType has no MarshalAs, so the enum crosses as its underlying integer value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x102)]
        MetaType MetaType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x102)]
            get;
        }

        /// <summary>
        /// By default a DateTime crosses as a COM DATE value, so LastUpdated is converted on every
        /// read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x103)]
        System.DateTime LastUpdated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x103)]
            get;
        }

        [System.Runtime.InteropServices.DispId(0x484)]
        bool IsModified
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x484)]
            get;
        }

        /// <summary>
        /// ApplyChanges takes and returns nothing, so any outcome other than success is visible
        /// only as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x485)]
        void ApplyChanges();
        /// <summary>
        /// Level and MaxLevel are plain ints read from the server; nothing here fixes their
        /// starting value or range.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x8cf)]
        int Level
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x8cf)]
            get;
        }

        /// <summary>
        /// Type is the only writable property on this interface. Its getter and setter share id
        /// 0x8d0, and the setter's value is marked In, so it is sent to the server and not copied
        /// back.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x8d0)]
        MemberType Type
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x8d0)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x8d0)]
            [param: System.Runtime.InteropServices.In]
            set;
        }

        /// <summary>
        /// Children returns _ReferencedCubeMembers, a different collection type from _CubeMembers,
        /// so the lookup members declared below do not apply to it through this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x8d1)]
        _ReferencedCubeMembers Children
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x8d1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Dimension links the member back to a _CubeDimension, the same type that _CubeDimensions
        /// holds.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x8d2)]
        _CubeDimension Dimension
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x8d2)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Weight crosses as a double with no conversion.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x8d3)]
        double Weight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x8d3)]
            get;
        }

        /// <summary>
        /// Parent and Parents sit at consecutive ids 0x8d4 and 0x8d5, one returning a single member
        /// and the other a CubeMembersArray; nothing here says how the two relate when there is
        /// more than one parent.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x8d4)]
        _CubeMember Parent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x8d4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        [System.Runtime.InteropServices.DispId(0x8d5)]
        CubeMembersArray Parents
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x8d5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Rename passes the new name as a BSTR and returns nothing; a rejected name reaches the
        /// caller as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x8d6)]
        void Rename([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string newName);

        /// <summary>
        /// MaxLevel at 0x8d7 holds the last slot, so new members must be added after it to keep
        /// every earlier slot in place.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x8d7)]
        int MaxLevel
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x8d7)]
            get;
        }

    }

    /// <summary>
    /// Dual collection of members. It mirrors _CubeDimensions with _CubeMember as the item type and
    /// the same dispatch ids written in hexadecimal. It has no NewItem and instead adds three
    /// members that resolve an id expression.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeLibType((short)4288)]
    [System.Runtime.InteropServices.Guid("5A679155-5F79-326F-922A-6470B836AE4B")]
    public interface _CubeMembers : System.Collections.IEnumerable
    {
        /// <summary>
        /// 0x22e is 558, the same id as _CubeDimensions.Count.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x22e)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x22e)]
            get;
        }

        /// <summary>
        /// As in _CubeDimensions, the new redeclaration gives the enumerator its own slot at id -4.
        /// The plain literal 1 picks the same short constructor of TypeLibFunc as the (short)1 cast
        /// used there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(-4), System.Runtime.InteropServices.TypeLibFunc(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        /// <summary>
        /// The default-member indexer at id 0 returns a _CubeMember; its VARIANT key follows the
        /// same rules as the dimension indexer's.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0)]
        _CubeMember this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity] { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get; }

        /// <summary>
        /// 0x22c is 556 and 0x22d is 557, matching get_ItemById and get_ItemByIndex on
        /// _CubeDimensions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(0x22c)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeMember get_ItemById([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Runtime.InteropServices.DispId(0x22d)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeMember get_ItemByIndex([System.Runtime.InteropServices.In] int Index);

        /// <summary>
        /// TryGetValue is at 0x22f, which is 559; as before, the bool reports only the lookup and
        /// server failures are still thrown.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x22f)]
        bool TryGetValue([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out _CubeMember t);
        /// <summary>
        /// ItemEx is written in decimal as 560, which is 0x230, so the run from 0x22c to 0x234 has
        /// no gap.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(560)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeMember ItemEx([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, out int idx);
        /// <summary>
        /// IndexOf at 0x231 (561) looks up by id string, and IndexOfItem at 0x232 (562) looks up by
        /// reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x231)]
        int IndexOf([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x232)]
        int IndexOfItem([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] _CubeMember t);
        /// <summary>
        /// Contains at 0x233 (563) and ContainsItem at 0x234 (564) close the lookup run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x233)]
        bool Contains([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x234)]
        bool ContainsItem([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] _CubeMember t);
        /// <summary>
        /// 0x1c8 and 0x1c9 are 456 and 457, the same ids as the kind strings on _CubeDimensions.
        /// </summary>
        [System.Runtime.InteropServices.DispId(0x1c8)]
        string ContainingElementKind
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x1c8)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [System.Runtime.InteropServices.DispId(0x1c9)]
        string TargetCollectionKind
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispId(0x1c9)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// 0x2f3 is 755. Id 0x2f4 (756), NewItem's id on the dimension collection, has no member
        /// here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x2f3)]
        void Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] _CubeMember Item);
        /// <summary>
        /// Remove at 0x2f5 (757) takes a VARIANT key like the indexer, and RemoveById and
        /// RemoveByIndex follow at 0x2f6 and 0x2f7.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x2f5)]
        void Remove([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x2f6)]
        void RemoveById([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x2f7)]
        void RemoveByIndex([System.Runtime.InteropServices.In] int nIndex);
        /// <summary>
        /// 760 is 0x2f8, so Clear continues the removal run directly after RemoveByIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(760)]
        void Clear();
        /// <summary>
        /// Three members resolve an id expression rather than a plain id. Resolve and TryResolve
        /// both return the member directly, while TryResolveSafe reports the outcome as a bool and
        /// returns the member through an out parameter. What each does when an expression does not
        /// resolve is decided by the server.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x41f)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeMember Resolve([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string idExpression);
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x420)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeMember TryResolve([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string idExpression);
        /// <summary>
        /// TryResolveSafe at 0x421 ends the run that starts with Resolve at 0x41f, which is 1055.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x421)]
        bool TryResolveSafe([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string idExpression, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] out _CubeMember Item);
    }

    /// <summary>
    /// Callback interface for the member collection, built like _CubeDimensionsEvents with the same
    /// explicit interface type argument and the same callback ids.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("3210334D-A09A-443F-A973-43B2A77A7AA2")]
    [System.Runtime.InteropServices.InterfaceType(2)]
    [System.Runtime.InteropServices.TypeLibType((short)4096)]
    public interface _CubeMembersEvents
    {
        /// <summary>
        /// OnAdd at 255 receives the added members as one CubeMembersArray interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(255)]
        void OnAdd([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CubeMembersArray added);
        /// <summary>
        /// OnDelete at 256 receives the deleted members in the same form, so a managed sink must
        /// keep both ids as declared here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(256)]
        void OnDelete([System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CubeMembersArray deleted);
    }
}
