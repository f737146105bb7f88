/*
 * Declares managed bindings for COM interfaces from a type library: a metadata item (_Meta), a
 * member (_Member) that extends it with hierarchy, weight and edit state, and two keyed
 * collections (_Members and _MetaCollection) that find items by Id, index or a VARIANT identity.
 * Every member is an InternalCall on a ComImport interface, so the runtime forwards each call to
 * the underlying COM object and no logic runs in managed code. _MembersEvents,
 * _MetaCollectionEvents and _NotifyObject are dispatch-only interfaces that a COM source calls by
 * DispId to pass added or deleted items, or to signal deletion or update. _Member reaches other
 * members through Children, Parent and Parents, which return collection or array interfaces
 * declared alongside it.
 */
namespace obneDor {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// TypeLibType 4288 is 0x1000 + 0x80 + 0x40, which is FDispatchable, FNonExtensible and FDual,
    /// so callers can bind either through the vtable or through IDispatch. For a ComImport dual
    /// interface, the order of declarations below sets the vtable slot order, so reordering,
    /// inserting or removing members shifts every later slot and breaks calls into the COM object.
    /// </summary>
    [GuidAttribute("57206C3A-C205-314F-8C88-EFA894073D54")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface _Member : _Meta {
        
        /// <summary>
        /// COM interop does not flatten base interfaces into a derived vtable, so the four _Meta
        /// members are redeclared with "new", in the same order and with the same DispIds (255,
        /// 256, 258, 259), as the first slots of _Member.
        /// </summary>
        [DispIdAttribute(255)]
        new string Id {
            [DispIdAttribute(255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(256)]
        new string Name {
            [DispIdAttribute(256)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(258)]
        new MetaType MetaType {
            [DispIdAttribute(258)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(259)]
        new System.DateTime LastUpdated {
            [DispIdAttribute(259)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// IsModified and ApplyChanges sit next to each other in the vtable and at consecutive
        /// DispIds 1156 and 1157; whether a pending change exists and when it is committed is
        /// decided entirely by the COM object.
        /// </summary>
        [DispIdAttribute(1156)]
        bool IsModified {
            [DispIdAttribute(1156)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        [DispIdAttribute(1157)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ApplyChanges();
        
        [DispIdAttribute(2255)]
        int Level {
            [DispIdAttribute(2255)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Type is the only writable property on _Member; the setter passes the new MemberType
        /// value in to the COM object.
        /// </summary>
        [DispIdAttribute(2256)]
        MemberType Type {
            [DispIdAttribute(2256)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
            [DispIdAttribute(2256)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Children, Dimension and Parent are marshalled as interface pointers, so each call hands
        /// back a runtime-callable wrapper around whatever COM object the getter returns.
        /// </summary>
        [DispIdAttribute(2257)]
        _ReferencedMembers Children {
            [DispIdAttribute(2257)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(2258)]
        _Dimension Dimension {
            [DispIdAttribute(2258)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(2259)]
        double Weight {
            [DispIdAttribute(2259)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(2260)]
        _Member Parent {
            [DispIdAttribute(2260)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Parents returns a MembersArray, the same type that _MembersEvents passes to OnAdd and
        /// OnDelete, while Parent returns a single _Member.
        /// </summary>
        [DispIdAttribute(2261)]
        MembersArray Parents {
            [DispIdAttribute(2261)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// The new name goes out as a BSTR; any check on its value, and any effect on Id, happens
        /// inside the COM object.
        /// </summary>
        [DispIdAttribute(2262)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Rename([In()] [MarshalAs(UnmanagedType.BStr)] string newName);
        
        [DispIdAttribute(2263)]
        int MaxLevel {
            [DispIdAttribute(2263)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Uses the same dual, non-extensible flags as _Member, so slot order matters here as well.
    /// Items can be reached by a VARIANT identity through the indexer, by Id string, by integer
    /// index, or by an Id expression through Resolve, TryResolve and TryResolveSafe.
    /// </summary>
    [GuidAttribute("AA53F16B-333C-35DE-895F-5653AFC48296")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface _Members : System.Collections.IEnumerable {
        
        [DispIdAttribute(558)]
        int Count {
            [DispIdAttribute(558)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, and TypeLibFunc 1 marks the method restricted. The custom
        /// marshaler wraps the COM IEnumVARIANT in an IEnumerator, which lets foreach over a
        /// _Members instance work through the inherited IEnumerable. "new" keeps this COM-bound
        /// declaration in this interface's vtable instead of relying on the base IEnumerable slot.
        /// </summary>
        [TypeLibFuncAttribute(((short)(1)))]
        [DispIdAttribute(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 makes this indexer the default member. The identity is marshalled as a VARIANT,
        /// so the COM object, not the compiler, decides which argument types it accepts.
        /// </summary>
        [DispIdAttribute(0)]
        _Member this[[In()] [MarshalAs(UnmanagedType.Struct)] object identity] {
            [DispIdAttribute(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// SpecialName together with the get_ prefix declares these as accessor-style methods; they
        /// are called as methods from C#, with a BSTR id or an int index.
        /// </summary>
        [SpecialNameAttribute()]
        [DispIdAttribute(556)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        _Member get_ItemById([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [SpecialNameAttribute()]
        [DispIdAttribute(557)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        _Member get_ItemByIndex([In()] int Index);
        /// <summary>
        /// TryGetValue, ItemEx, IndexOf, IndexOfItem, Contains and ContainsItem each fill their own
        /// vtable slot at DispIds 559 to 564. Lookup by string Id and by item reference are
        /// separate entries and share no managed code.
        /// </summary>
        [DispIdAttribute(559)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool TryGetValue([In()] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] [Out()] out _Member t);
        /// <summary>
        /// idx is an out parameter, so the COM object sets it on return alongside the returned
        /// member.
        /// </summary>
        [DispIdAttribute(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        _Member ItemEx([In()] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        [DispIdAttribute(561)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IndexOf([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        [DispIdAttribute(562)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IndexOfItem([MarshalAs(UnmanagedType.Interface)] [In()] _Member t);
        [DispIdAttribute(563)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool Contains([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        [DispIdAttribute(564)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool ContainsItem([MarshalAs(UnmanagedType.Interface)] [In()] _Member t);
        
        [DispIdAttribute(456)]
        string ContainingElementKind {
            [DispIdAttribute(456)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(457)]
        string TargetCollectionKind {
            [DispIdAttribute(457)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        /// <summary>
        /// Add takes a _Member interface pointer, while Remove takes the same VARIANT identity that
        /// the indexer accepts; RemoveById and RemoveByIndex are the typed forms with a BSTR and an
        /// int.
        /// </summary>
        [DispIdAttribute(755)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Add([MarshalAs(UnmanagedType.Interface)] [In()] _Member Item);
        [DispIdAttribute(757)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Remove([MarshalAs(UnmanagedType.Struct)] [In()] object identity);
        [DispIdAttribute(758)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveById([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        [DispIdAttribute(759)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void RemoveByIndex([In()] int nIndex);
        [DispIdAttribute(760)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void Clear();
        /// <summary>
        /// Resolve, TryResolve and TryResolveSafe all take an Id expression as a BSTR and differ
        /// only in how they return a result: directly, or as a bool with an out member.
        /// </summary>
        [DispIdAttribute(1055)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        _Member Resolve([In()] [MarshalAs(UnmanagedType.BStr)] string idExpression);
        [DispIdAttribute(1056)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        _Member TryResolve([In()] [MarshalAs(UnmanagedType.BStr)] string idExpression);
        [DispIdAttribute(1057)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool TryResolveSafe([In()] [MarshalAs(UnmanagedType.BStr)] string idExpression, [MarshalAs(UnmanagedType.Interface)] [Out()] out _Member Item);
        /// <summary>
        /// NewItem is DispId 756 but sits after the lookup and removal members. Slot order follows
        /// declaration order, not DispId, so it must stay here.
        /// </summary>
        [DispIdAttribute(756)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        _Member NewItem([In()] [MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// DispIds are scoped to one interface, so reusing 2255 to 2257 here does not collide with
        /// _Member's Level, Type and Children. InsertAt places a member at an integer index,
        /// InsertBefore positions it by an Id string, and InsertBefore2 positions it relative to
        /// another member.
        /// </summary>
        [DispIdAttribute(2255)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void InsertAt([In()] int Index, [MarshalAs(UnmanagedType.Interface)] [In()] _Member Member);
        [DispIdAttribute(2256)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void InsertBefore([In()] [MarshalAs(UnmanagedType.BStr)] string beforeMemberId, [MarshalAs(UnmanagedType.Interface)] [In()] _Member Member);
        [DispIdAttribute(2257)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void InsertBefore2([MarshalAs(UnmanagedType.Interface)] [In()] _Member beforeMember, [MarshalAs(UnmanagedType.Interface)] [In()] _Member Member);
    }
    
    /// <summary>
    /// TypeLibType 4096 is FDispatchable alone, and InterfaceType 2 is InterfaceIsIDispatch. A COM
    /// source therefore calls these methods through IDispatch::Invoke by DispId, so the DispIds
    /// must match the source while declaration order does not matter.
    /// </summary>
    [GuidAttribute("F9856E79-71F3-401C-8E20-BEB4EB7589B8")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)(4096)))]
    [InterfaceTypeAttribute(((short)(2)))]
    public interface _MembersEvents {
        [DispIdAttribute(255)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnAdd([MarshalAs(UnmanagedType.Interface)] [In()] MembersArray added);
        [DispIdAttribute(256)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnDelete([MarshalAs(UnmanagedType.Interface)] [In()] MembersArray deleted);
    }
    
    /// <summary>
    /// Base interface for _Member. Because a ComImport derived interface does not inherit these
    /// slots, _Member must repeat all four properties in this same order.
    /// </summary>
    [GuidAttribute("901B5372-4582-453D-8C73-F1C225E9CE7E")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface _Meta {
        
        [DispIdAttribute(255)]
        string Id {
            [DispIdAttribute(255)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(256)]
        string Name {
            [DispIdAttribute(256)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(258)]
        MetaType MetaType {
            [DispIdAttribute(258)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(259)]
        System.DateTime LastUpdated {
            [DispIdAttribute(259)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Mirrors _Members for _Meta items, with the same DispIds for Count, enumeration, indexer and
    /// lookups. It omits the Add, Remove, Resolve and Insert members, so through this interface a
    /// caller can only read.
    /// </summary>
    [GuidAttribute("7B597126-ED83-4108-B9C6-8989375CD26D")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)(4288)))]
    public interface _MetaCollection : System.Collections.IEnumerable {
        
        [DispIdAttribute(558)]
        int Count {
            [DispIdAttribute(558)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [TypeLibFuncAttribute(((short)(1)))]
        [DispIdAttribute(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The default-member indexer again takes a VARIANT identity and returns a _Meta interface
        /// pointer.
        /// </summary>
        [DispIdAttribute(0)]
        _Meta this[[In()] [MarshalAs(UnmanagedType.Struct)] object identity] {
            [DispIdAttribute(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [SpecialNameAttribute()]
        [DispIdAttribute(556)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        _Meta get_ItemById([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        
        [SpecialNameAttribute()]
        [DispIdAttribute(557)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        _Meta get_ItemByIndex([In()] int Index);
        [DispIdAttribute(559)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool TryGetValue([In()] [MarshalAs(UnmanagedType.BStr)] string Id, [MarshalAs(UnmanagedType.Interface)] [Out()] out _Meta t);
        [DispIdAttribute(560)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        _Meta ItemEx([In()] [MarshalAs(UnmanagedType.BStr)] string Id, out int idx);
        [DispIdAttribute(561)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IndexOf([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        [DispIdAttribute(562)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        int IndexOfItem([MarshalAs(UnmanagedType.Interface)] [In()] _Meta t);
        [DispIdAttribute(563)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool Contains([In()] [MarshalAs(UnmanagedType.BStr)] string Id);
        [DispIdAttribute(564)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        bool ContainsItem([MarshalAs(UnmanagedType.Interface)] [In()] _Meta t);
        
        [DispIdAttribute(456)]
        string ContainingElementKind {
            [DispIdAttribute(456)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispIdAttribute(457)]
        string TargetCollectionKind {
            [DispIdAttribute(457)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImplAttribute(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Dispatch-only counterpart of _MembersEvents for _MetaCollection, passing a MetaArray of the
    /// affected items at DispIds 255 and 256.
    /// </summary>
    [GuidAttribute("A63346C1-3F77-4472-A50D-B431DFEA2E72")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)(4096)))]
    [InterfaceTypeAttribute(((short)(2)))]
    public interface _MetaCollectionEvents {
        [DispIdAttribute(255)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnMetaAdd([MarshalAs(UnmanagedType.Interface)] [In()] MetaArray added);
        [DispIdAttribute(256)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnMetaDelete([MarshalAs(UnmanagedType.Interface)] [In()] MetaArray deleted);
    }
    
    /// <summary>
    /// Dispatch-only interface with two parameterless callbacks, OnDeleted and OnUpdated, invoked
    /// by DispId 2255 and 2256.
    /// </summary>
    [GuidAttribute("7A6B2438-4F0F-4266-BD7F-7DDCAD878EAF")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((short)(4096)))]
    [InterfaceTypeAttribute(((short)(2)))]
    public interface _NotifyObject {
        [DispIdAttribute(2255)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnDeleted();
        [DispIdAttribute(2256)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnUpdated();
    }
}
