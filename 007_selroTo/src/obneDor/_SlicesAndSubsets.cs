/*
 * Declares COM interfaces through which managed code calls objects that live outside the runtime:
 * two collections with matching member sets, the item interfaces they hand out, a string list, two
 * event interfaces and a set of export settings. Every member is an InternalCall on a ComImport
 * interface, so the runtime forwards each call to the COM object and runs no C# body. Callers move
 * from a collection to an item and from an item to further interfaces such as _SliceDimensions or
 * _ReferencedMembers, one interop call per step. Early-bound calls depend on the order in which
 * members are declared, because that order fixes vtable slots. Late-bound script callers depend
 * only on the DispId values.
 */
namespace obneDor
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// With no InterfaceType attribute, a ComImport interface is treated as dual, so the members
    /// below take vtable slots after IDispatch's in exactly the order written. Inserting, deleting
    /// or reordering a member shifts every later slot and sends early-bound calls to the wrong
    /// native method. Late-bound callers go by DispId and are unaffected. FNonExtensible tells
    /// automation clients that the object adds no members at run time beyond those described.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("50B8922B-8666-41A8-8FE2-AFDB59A0E03C")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _Slices : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// The item count is read through an interop call on each access. A loop bound read once
        /// can differ from the live value if Add, Remove or Clear run in the meantime.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(558)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(558)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is the automation id for a new-enumerator member, which For Each in script and
        /// foreach in C# look for, and FRestricted hides it from macro users. The custom marshaler
        /// wraps the IEnumVARIANT from the COM object in a managed IEnumerator. The new modifier
        /// replaces IEnumerable.GetEnumerator, so foreach uses this marshaled version. Each element
        /// is typed object, so a _Slice loop variable casts it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 makes this the default member, so script code can write slices(x) without
        /// naming it. The key is marshaled as a VARIANT, so any value convertible to one can be
        /// passed. The native side decides which kinds of key it accepts and what happens when
        /// nothing matches.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._Slice this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Looks up an item by a string Id sent as a BSTR; a null C# string arrives as a null BSTR.
        /// The get_ prefix and SpecialName flag give it the shape of a property getter that takes
        /// an argument. Late-bound callers reach it as DispId 556.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(556)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        obneDor._Slice get_ItemById([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        
        /// <summary>
        /// Looks up an item by plain int position. Whether positions start at 0 or 1, and what
        /// happens outside the range given by Count, is decided by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(557)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        obneDor._Slice get_ItemByIndex([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// t carries only OutAttribute, so nothing is sent in for it; the COM object fills it and
        /// the bool reports the outcome. On false, treat t as unset.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(559)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool TryGetValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out obneDor._Slice t);
        
        /// <summary>
        /// Returns the item for Id and also fills the int idx, so both values come back in a single
        /// interop call. The out keyword alone makes idx output-only to the marshaler.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(560)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        obneDor._Slice ItemEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, out int idx);
        
        /// <summary>
        /// Maps a string Id to an int. The value that signals an unknown Id is chosen on the native
        /// side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(561)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        
        /// <summary>
        /// Same kind of lookup as IndexOf, but keyed by the item itself, passed as a _Slice
        /// interface pointer. The COM object decides how two items compare as equal.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(562)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOfItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Slice t);
        
        /// <summary>
        /// A membership test that returns only a bool. When the item is needed afterwards,
        /// TryGetValue answers the same question and hands back the item in one call rather than
        /// two.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(563)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        
        /// <summary>
        /// A membership test keyed by the item reference rather than its Id, mirroring IndexOfItem.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(564)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ContainsItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Slice t);
        
        /// <summary>
        /// Read-only BSTR property. DispIds 456 and 457 appear with the same names on _Subsets, so
        /// late-bound code can read both properties from either collection using the same ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(456)]
        string ContainingElementKind
        {
            [System.Runtime.InteropServices.DispIdAttribute(456)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// There is no setter, so assigning this property through the interface does not compile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(457)]
        string TargetCollectionKind
        {
            [System.Runtime.InteropServices.DispIdAttribute(457)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Takes an existing _Slice as an interface pointer; NewItem is the member that starts from
        /// a Name instead. The editing members Add, Remove, RemoveById, RemoveByIndex and Clear use
        /// DispIds 755 and 757 to 760 on both _Slices and _Subsets.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(755)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Slice Item);
        
        /// <summary>
        /// Removal keyed by a VARIANT, the same parameter type as the default indexer. RemoveById
        /// and RemoveByIndex fix the argument to a BSTR or an int at compile time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(757)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity);
        
        [System.Runtime.InteropServices.DispIdAttribute(758)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveById([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        
        /// <summary>
        /// Removal by int position, the same kind of value get_ItemByIndex takes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(759)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveByIndex([System.Runtime.InteropServices.InAttribute()] int nIndex);
        
        /// <summary>
        /// Removes everything in one interop call instead of a loop of RemoveByIndex calls.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(760)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Creates a _Slice from a Name and returns it as an interface pointer. Its DispId 756 sits
        /// inside the editing block, whereas _Subsets.NewItem uses 2255, so late-bound code must
        /// look this id up per interface rather than reuse one value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(756)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        obneDor._Slice NewItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
    }
    
    /// <summary>
    /// A pure dispatch interface: calls arrive only through IDispatch.Invoke and are matched by
    /// DispId. Member order therefore has no effect here, but ids 255 and 256 must match the ids
    /// the firing side uses. An implementing object receives a SlicesArray argument on each call.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("58F6D36D-7159-4E76-AAAB-C86A031B8496")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _SlicesEvents
    {
        
        /// <summary>
        /// DispId 255 is called with the added argument. The same id is used by OnAdd in
        /// _SubsetsEvents.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnAdd([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.SlicesArray added);
        
        /// <summary>
        /// DispId 256 is called with the deleted argument; _SubsetsEvents uses the same id for its
        /// OnDelete.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDelete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.SlicesArray deleted);
    }
    
    /// <summary>
    /// A dual interface deriving from _Meta. In a ComImport interface, vtable slots follow this
    /// interface's own declarations in order. Id, Name, MetaType and LastUpdated are therefore
    /// declared here first, followed by Slice and Dimensions. Keep that order, or early-bound calls
    /// will reach the wrong slot.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("856296CA-CC7C-44E9-9859-23EF60BA4D2F")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _SlicingCondition : _Meta
    {
        
        /// <summary>
        /// BSTR, read-only. The leading members use DispIds 255, 256, 258 and 259, leaving 257
        /// unused, and _Subset uses the same four ids for the same four names.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        string Id
        {
            [System.Runtime.InteropServices.DispIdAttribute(255)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(256)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returned as a plain enum, with no MarshalAs needed, because an enum marshals as its
        /// underlying integer type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(258)]
        obneDor.MetaType MetaType
        {
            [System.Runtime.InteropServices.DispIdAttribute(258)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// A System.DateTime crosses COM as an OLE Automation DATE, a double counting days. The
        /// value therefore has that format's range and precision, and it arrives with
        /// DateTimeKind.Unspecified.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        System.DateTime LastUpdated
        {
            [System.Runtime.InteropServices.DispIdAttribute(259)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a _Slice interface pointer. Each read is a separate interop call, so keep the
        /// reference in a local when it is used repeatedly.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2255)]
        obneDor._Slice Slice
        {
            [System.Runtime.InteropServices.DispIdAttribute(2255)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a _SliceDimensions interface pointer. _Subset uses the same DispIds 2255 and
        /// 2256 for its own pair of members, which return different interfaces.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2256)]
        obneDor._SliceDimensions Dimensions
        {
            [System.Runtime.InteropServices.DispIdAttribute(2256)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// A dual interface over strings addressed by int position. Each element crosses as a BSTR, so
    /// every indexer read produces a new managed string. Its DispIds, 656 to 662 for the named
    /// members, do not follow declaration order, which is allowed: the vtable follows the
    /// declarations and late binding follows the ids. Unlike the indexers on _Slices and _Subsets,
    /// this one is writable.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B23E8EB1-A362-421B-A769-8A343B4EE3A6")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _StringCollection : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// Default member at DispId 0, so script code can write list(i). The getter and setter
        /// share the id and are told apart by the dispatch call as a property get or a property
        /// put.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        string this[[System.Runtime.InteropServices.InAttribute()] int Index]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The new string goes in as an in-only BSTR; nothing comes back from the set.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Searches by string value. The result that means not found is chosen by the COM object;
        /// Contains returns a bool for a string argument instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(656)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item);
        
        [System.Runtime.InteropServices.DispIdAttribute(660)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string t);
        
        /// <summary>
        /// Read through COM on each access. Positions passed to the indexer and RemoveAt are best
        /// checked against a fresh value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(661)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(661)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// The same enumerator arrangement as on _Slices, using DispId -4, hidden by FRestricted
        /// and wrapped by the custom marshaler. Here each element arrives as an object holding a
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Removal by position. It returns nothing, unlike Remove, which takes a value and returns
        /// a bool.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(657)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAt([System.Runtime.InteropServices.InAttribute()] int nIndex);
        
        /// <summary>
        /// Sends one string as an in-only BSTR; no result comes back.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(658)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item);
        
        /// <summary>
        /// Empties the list in one interop call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(659)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Removal by value, with a bool result produced by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(662)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Item);
    }
    
    /// <summary>
    /// A dual interface deriving from _Meta. It opens with the same four members, in the same order
    /// and with the same DispIds as _SlicingCondition, then adds a _Dimension and a
    /// _ReferencedMembers. Code written for both interfaces can rely only on those first four,
    /// because the members at 2255 and 2256 return different interfaces in each.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("667DDA4D-5B84-3409-846D-C3C6DC594D82")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _Subset : _Meta
    {
        
        /// <summary>
        /// A BSTR Id, declared at the same position and DispId as on _SlicingCondition.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        string Id
        {
            [System.Runtime.InteropServices.DispIdAttribute(255)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// BSTR, read-only through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        string Name
        {
            [System.Runtime.InteropServices.DispIdAttribute(256)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// An enum returned by value, marshaled as its underlying integer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(258)]
        obneDor.MetaType MetaType
        {
            [System.Runtime.InteropServices.DispIdAttribute(258)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Uses the same DATE marshaling as _SlicingCondition.LastUpdated, so it arrives with
        /// DateTimeKind.Unspecified.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        System.DateTime LastUpdated
        {
            [System.Runtime.InteropServices.DispIdAttribute(259)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a single _Dimension interface pointer. _SlicingCondition uses this DispId for a
        /// _SliceDimensions instead.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2255)]
        obneDor._Dimension Dimension
        {
            [System.Runtime.InteropServices.DispIdAttribute(2255)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Returns a _ReferencedMembers interface pointer, fetched through a new interop call on
        /// each read.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2256)]
        obneDor._ReferencedMembers Members
        {
            [System.Runtime.InteropServices.DispIdAttribute(2256)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// A dual collection with the same member order and DispIds as _Slices, except that items are
    /// _Subset and NewItem uses 2255. Because the slot layouts match member for member, a change to
    /// one member list normally needs the same change in the other.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("A2F25369-A6F5-3373-8DA9-2660CDCA034A")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _Subsets : System.Collections.IEnumerable
    {
        
        /// <summary>
        /// The count is read through COM on each access, as on _Slices.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(558)]
        int Count
        {
            [System.Runtime.InteropServices.DispIdAttribute(558)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId -4 enumerator, wrapped by the custom marshaler. Elements arrive as object and are
        /// cast to _Subset by a typed foreach.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Default member keyed by a VARIANT. Script code can call subsets(x), and the native side
        /// decides which key kinds it accepts.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._Subset this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity]
        {
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// String lookup sent as a BSTR at DispId 556, matching _Slices.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(556)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        obneDor._Subset get_ItemById([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        
        /// <summary>
        /// Int position lookup; the native side sets the valid range and the starting value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(557)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        obneDor._Subset get_ItemByIndex([System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// t is output-only and is filled by the COM object. Treat it as unset when the result is
        /// false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(559)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool TryGetValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out obneDor._Subset t);
        
        /// <summary>
        /// Returns the item and fills idx in a single interop call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(560)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        obneDor._Subset ItemEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, out int idx);
        
        /// <summary>
        /// Maps a string Id to an int. The native side chooses the not-found value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(561)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        
        /// <summary>
        /// Lookup keyed by a _Subset interface pointer; the COM object decides equality.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(562)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOfItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Subset t);
        
        /// <summary>
        /// A bool-only membership test. Prefer TryGetValue when the item is wanted too.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(563)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        
        /// <summary>
        /// A membership test by item reference, mirroring IndexOfItem.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(564)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool ContainsItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Subset t);
        
        /// <summary>
        /// Read-only BSTR at the same DispId 456 as on _Slices.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(456)]
        string ContainingElementKind
        {
            [System.Runtime.InteropServices.DispIdAttribute(456)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Read-only BSTR at DispId 457; no setter is declared.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(457)]
        string TargetCollectionKind
        {
            [System.Runtime.InteropServices.DispIdAttribute(457)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Adds an existing _Subset passed as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(755)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Subset Item);
        
        /// <summary>
        /// Removal keyed by a VARIANT. RemoveById and RemoveByIndex are the forms typed as BSTR and
        /// int.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(757)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity);
        
        /// <summary>
        /// Removal by string Id sent as a BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(758)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveById([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);
        
        /// <summary>
        /// Removal by int position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(759)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveByIndex([System.Runtime.InteropServices.InAttribute()] int nIndex);
        
        /// <summary>
        /// Removes all items in one interop call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(760)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Creates a _Subset from a Name. Early-bound callers are unaffected by its DispId of 2255,
        /// since it holds the last slot just as NewItem does in _Slices. Late-bound callers must
        /// use 2255 here rather than 756.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2255)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        obneDor._Subset NewItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
    }
    
    /// <summary>
    /// A dispatch-only event interface with the same ids, 255 and 256, as _SlicesEvents, carrying a
    /// SubsetsArray instead. The order of its attributes differs from _SlicesEvents, but attribute
    /// order has no effect.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("E48E06DC-7C3D-4F89-B7E7-EAC57751187D")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _SubsetsEvents
    {
        
        /// <summary>
        /// DispId 255 is called with the added argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnAdd([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.SubsetsArray added);
        
        /// <summary>
        /// DispId 256 is called with the deleted argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void OnDelete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.SubsetsArray deleted);
    }
    
    /// <summary>
    /// A dual interface deriving from obneDor.BaseExportParams, with three read/write properties.
    /// Within each property the getter and setter share a DispId, and the vtable holds get before
    /// set, in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("424A5156-EA6E-4C8C-9E8F-8C33EC88D463")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface _XmlExportMetaDataInfo : obneDor.BaseExportParams
    {
        
        /// <summary>
        /// A BSTR in both directions. A null string is sent as a null BSTR.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2255)]
        string OutputFile
        {
            [System.Runtime.InteropServices.DispIdAttribute(2255)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2255)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Typed object and marshaled as a VARIANT, so any VARIANT-convertible value can be stored.
        /// A null reference becomes an empty VARIANT, and other managed objects are passed as
        /// IDispatch or IUnknown wrappers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2256)]
        object CancelationObject
        {
            [System.Runtime.InteropServices.DispIdAttribute(2256)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2256)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A BSTR property at DispId 2275. DispIds need not be contiguous, and the gap after 2256
        /// has no effect on vtable layout.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2275)]
        string ExportParams
        {
            [System.Runtime.InteropServices.DispIdAttribute(2275)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2275)]
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
    }
}
