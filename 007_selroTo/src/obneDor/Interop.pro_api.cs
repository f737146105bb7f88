/*
 * Declares managed COM interop views of two collection objects, one holding _CubeSubset items and
 * one holding _Cube items, plus one event interface for each collection that reports additions and
 * deletions. None of these members has a managed body: each carries
 * MethodImplOptions.InternalCall, so the runtime forwards every call to the underlying COM object.
 * Along the way it converts strings to BSTRs, object arguments to VARIANTs and items to interface
 * pointers. Both collection interfaces use the same DispIds for counting, enumeration, lookup,
 * membership, adding and removal, and _Cubes adds item creation and an extended removal after
 * those shared members.
 */
namespace obneDor
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// With ComImport and no InterfaceTypeAttribute, the interface is treated as dual. Early-bound
    /// calls therefore go through vtable slots in declaration order, and adding, removing or
    /// reordering members here shifts every later slot and misroutes calls into the COM object.
    /// TypeLibType 4288 is the sum of the Dual, NonExtensible and Dispatchable flags (64 + 128 +
    /// 4096).
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("A2E9B8D1-C94D-34F5-9285-D830B1C3E780")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface _CubeSubsets : System.Collections.IEnumerable
    {

        /// <summary>
        /// Count takes the first slot after the IDispatch methods, and DispId 558 is the name
        /// late-bound callers use for it. It is read-only, so the collection size changes only
        /// through the COM object's Add, Remove and Clear members.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(558)]
        int Count
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(558)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard new-enum identifier, and TypeLibFunc 1 marks the member
        /// restricted, so type-library browsers and script hosts do not list it. The custom
        /// marshaler wraps the IEnumVARIANT returned by the COM object in a managed IEnumerator,
        /// and `new` hides IEnumerable.GetEnumerator with this marshaled version. As a result,
        /// foreach over this interface walks the COM collection, yielding plain objects that must
        /// be cast to _CubeSubset.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType=@"System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator() ;

        /// <summary>
        /// DispId 0 makes this indexer the default member, so late-bound callers can index the
        /// collection object directly. The key is marshaled as a VARIANT (UnmanagedType.Struct), so
        /// any value convertible to a VARIANT is accepted, and how it is matched is up to the COM
        /// object. get_ItemById and get_ItemByIndex are the typed alternatives that take a BSTR and
        /// an int.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        _CubeSubset this[[global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object identity]
        {
            // The item comes back as an interface pointer that the runtime wraps for managed use.
            // There is no setter, so items cannot be replaced by index, only added or removed
            // through the methods below.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Despite its accessor-style name, this is declared as a method, so C# callers invoke it
        /// with parentheses. The Id string crosses as a BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(556)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeSubset get_ItemById([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        /// <summary>
        /// Index is passed by value as a 32-bit int. Its valid range and whether counting starts at
        /// zero or one are enforced by the COM object, not by this declaration.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(557)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeSubset get_ItemByIndex([global::System.Runtime.InteropServices.InAttribute()] int Index);

        /// <summary>
        /// The found flag is the return value, marshaled as a VARIANT_BOOL by default for COM
        /// interop, and the item arrives through the out parameter as an interface pointer. One
        /// call both tests for the Id and fetches the item.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(559)]
        bool TryGetValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out _CubeSubset t);

        /// <summary>
        /// Returns the item and writes its position to idx in the same round trip, so a caller that
        /// needs both does not have to follow up with IndexOf.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(560)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        _CubeSubset ItemEx([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, out int idx);

        /// <summary>
        /// Looks up a position by BSTR Id; IndexOfItem answers the same question for an interface
        /// pointer the caller already holds.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(561)]
        int IndexOf([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        /// <summary>
        /// Matching is done by the COM object on the passed interface pointer, so a wrapper
        /// obtained from another collection is compared however that object compares items.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(562)]
        int IndexOfItem([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] _CubeSubset t);

        /// <summary>
        /// Membership test by Id, returned as a VARIANT_BOOL-marshaled bool. It fetches no item,
        /// unlike TryGetValue.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(563)]
        bool Contains([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        /// <summary>
        /// Membership test for an item the caller already holds, passed as an interface pointer
        /// rather than an Id.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(564)]
        bool ContainsItem([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] _CubeSubset t);

        /// <summary>
        /// Read-only string returned as a BSTR and converted to a managed string on each read.
        /// There is no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(456)]
        string ContainingElementKind
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(456)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Same pattern as ContainingElementKind under DispId 457: a BSTR getter with no setter.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(457)]
        string TargetCollectionKind
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(457)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Takes an existing _CubeSubset interface pointer; unlike _Cubes, this collection declares
        /// no member that constructs items. DispIds 755 to 760 cover adding, removing and clearing
        /// and are reused with the same meaning in _Cubes.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(755)]
        void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] _CubeSubset Item);

        /// <summary>
        /// Takes the same VARIANT-marshaled key as the indexer, so any key the indexer accepts can
        /// be passed here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(757)]
        void Remove([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object identity);

        /// <summary>
        /// Typed removal by BSTR Id, the string counterpart of Remove.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(758)]
        void RemoveById([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        /// <summary>
        /// Typed removal by int position; the parameter is named nIndex here, but it crosses by
        /// value just like Index in get_ItemByIndex.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(759)]
        void RemoveByIndex([global::System.Runtime.InteropServices.InAttribute()] int nIndex);

        /// <summary>
        /// Clear occupies the last vtable slot of _CubeSubsets, so any new member must be appended
        /// after it to keep every existing slot in place.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(760)]
        void Clear();
    }

    /// <summary>
    /// InterfaceType 2 is InterfaceIsIDispatch, so calls go only through IDispatch::Invoke by
    /// DispId. Member order does not matter here, but the DispIds 255 and 256 must match those used
    /// when the events are raised. TypeLibType 4096 is the Dispatchable flag alone.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("20F75BA2-E1EB-4A23-B613-2422DAD4D183")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface _CubeSubsetsEvents
    {

        /// <summary>
        /// Carries the added items as a CubeSubsetsArray interface pointer rather than a single
        /// _CubeSubset. A sink implementing this interface is reached through DispId 255, so
        /// renaming the method does not break dispatch but changing the DispId does.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(255)]
        void OnAdd([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.CubeSubsetsArray added);

        /// <summary>
        /// Same shape as OnAdd under DispId 256, passing the deleted items as a CubeSubsetsArray
        /// interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(256)]
        void OnDelete([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.CubeSubsetsArray deleted);
    }

    /// <summary>
    /// Repeats the members of _CubeSubsets in the same order and with the same DispIds, but typed
    /// for _Cube. It then appends NewItem and RemoveEx. The interfaces have separate GUIDs and no
    /// inheritance between them, so a _Cubes pointer cannot be used as a _CubeSubsets one even
    /// though the shared members line up. The same vtable-order rule applies, and TypeLibType 4288
    /// again marks it dual, non-extensible and dispatchable.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("F1F4664D-799F-3DC8-8D1F-AA82F5046A71")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    public interface _Cubes : System.Collections.IEnumerable
    {

        /// <summary>
        /// DispIds are scoped to each interface, so reusing 558 from _CubeSubsets causes no clash.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(558)]
        int Count
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(558)]
            get;
        }

        /// <summary>
        /// Same DISPID_NEWENUM setup as in _CubeSubsets. Enumerated values arrive as objects and
        /// need a cast to _Cube.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType=@"System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new global::System.Collections.IEnumerator GetEnumerator() ;

        /// <summary>
        /// Default member taking a VARIANT key, matching the indexer of _CubeSubsets but returning
        /// a _Cube interface pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(0)]
        _Cube this[[global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object identity]
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Typed lookup by BSTR Id, returning a _Cube interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(556)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        _Cube get_ItemById([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        /// <summary>
        /// Typed lookup by int position; its range is checked by the COM object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(557)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        _Cube get_ItemByIndex([global::System.Runtime.InteropServices.InAttribute()] int Index);

        /// <summary>
        /// Returns the found flag and delivers the _Cube through the out parameter.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(559)]
        bool TryGetValue([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out _Cube t);

        /// <summary>
        /// Returns the item and writes its position to idx in one call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(560)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        _Cube ItemEx([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, out int idx);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(561)]
        int IndexOf([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(562)]
        int IndexOfItem([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] _Cube t);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(563)]
        bool Contains([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(564)]
        bool ContainsItem([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] _Cube t);

        [global::System.Runtime.InteropServices.DispIdAttribute(456)]
        string ContainingElementKind
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(456)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        [global::System.Runtime.InteropServices.DispIdAttribute(457)]
        string TargetCollectionKind
        {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispIdAttribute(457)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Accepts an existing _Cube interface pointer; NewItem is the member that takes a name and
        /// type instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(755)]
        void Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] _Cube Item);

        /// <summary>
        /// Removal by VARIANT key; RemoveEx is the same call with an extra flag.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(757)]
        void Remove([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object identity);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(758)]
        void RemoveById([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(759)]
        void RemoveByIndex([global::System.Runtime.InteropServices.InAttribute()] int nIndex);

        /// <summary>
        /// Clear is followed by the two members only _Cubes has, so their slots come after the
        /// shared layout.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(760)]
        void Clear();

        /// <summary>
        /// DispId 756 falls numerically between Add (755) and Remove (757), yet the member is
        /// declared last, so its vtable slot follows Clear. DispIds affect only late-bound calls,
        /// and declaration order fixes the early-bound slot. Name crosses as a BSTR and CubeType by
        /// value as its underlying integer, and the result is a _Cube interface pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(756)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        _Cube NewItem([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string Name, obneDor.CubeType CubeType);

        /// <summary>
        /// Takes the same VARIANT-marshaled identity as Remove plus a deleteAllSlices flag
        /// marshaled as a VARIANT_BOOL. DispId 2255 lies outside the 755-760 range of the other add
        /// and remove members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2255)]
        void RemoveEx([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object identity, [global::System.Runtime.InteropServices.InAttribute()] bool deleteAllSlices);
    }

    /// <summary>
    /// The IDispatch-only event interface for _Cubes, with the same DispIds 255 and 256 as
    /// _CubeSubsetsEvents but its own GUID and CubesArray payloads. A sink for one collection's
    /// events therefore does not match the other's interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(((short)(2)))]
    [global::System.Runtime.InteropServices.GuidAttribute("1D46F622-7F15-4D33-887E-B017490DA87E")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    public interface _CubesEvents
    {

        /// <summary>
        /// Receives the added cubes as one CubesArray interface pointer through DispId 255.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(255)]
        void OnAdd([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.CubesArray added);

        /// <summary>
        /// Receives the deleted cubes as one CubesArray interface pointer through DispId 256.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(256)]
        void OnDelete([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.CubesArray deleted);
    }
}
