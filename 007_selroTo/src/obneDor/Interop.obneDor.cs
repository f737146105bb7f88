#pragma warning disable 1591

namespace obneDor
{
    

    /// <summary>
    /// TypeLibType 4096 is TypeLibTypeFlags.FDispatchable, and InterfaceIsIDispatch makes the
    /// interface dispatch-only. A caller reaches OnAdd and OnDelete through IDispatch::Invoke by
    /// DispId, so those numbers, not the order of the methods, must match the COM side. The GUID is
    /// the interface ID the COM side asks for, so changing it breaks the match.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("F5815C11-C16A-4A2F-A1DC-FC1E8502F27E")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _AliasGroupsEvents
    {
        
        /// <summary>
        /// DispId 255 here has nothing to do with DispId 255 on _AliasGroup's Id, because dispatch
        /// ids only need to be unique within one interface. The added items arrive as a single
        /// AliasGroupsArray interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        void OnAdd([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.AliasGroupsArray added);
        
        /// <summary>
        /// Has the same shape as OnAdd under DispId 256. The parameter is In only, so a sink cannot
        /// hand a different pointer back to the caller.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        void OnDelete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.AliasGroupsArray deleted);
    }

    /// <summary>
    /// TypeLibType 4288 is 4096 + 128 + 64, that is FDispatchable, FNonExtensible and FDual. With
    /// no InterfaceType attribute the runtime treats the interface as dual, so early-bound calls
    /// use vtable slots in declaration order after the IDispatch methods. Inserting, removing or
    /// reordering a member shifts every later slot and makes calls land on the wrong COM method.
    /// Deriving from IEnumerable lets foreach walk the collection through GetEnumerator.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("996C8E53-9814-3A46-AB87-E26A661A1E27")]
    public interface _AliasGroups : System.Collections.IEnumerable
    {
        /// <summary>
        /// Each read of Count calls the COM getter again, because the managed side holds no copy.
        /// Reading it in a loop condition therefore costs one cross-boundary call per pass.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(558)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(558)]
            get;
        }

        /// <summary>
        /// DispId -4 is DISPID_NEWENUM, and TypeLibFunc 1 is FRestricted, which hides the member
        /// from macro languages. The COM side returns an IEnumVARIANT, and
        /// EnumeratorToEnumVariantMarshaler wraps it as an IEnumerator whose items come out as
        /// object and must be cast to _AliasGroup. The marshaler's assembly-qualified name is split
        /// over two string literals and must stay exact when the line is rewrapped. The new keyword
        /// hides IEnumerable.GetEnumerator so that this COM slot is the one bound.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// DispId 0 is DISPID_VALUE, which makes this indexer the collection's default member. The
        /// key is marshaled as a VARIANT, because UnmanagedType.Struct on object means VARIANT. One
        /// indexer therefore takes any key type, and the COM side decides how to interpret it.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._AliasGroup this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity]
        {
            // MarshalAs Interface returns a COM interface pointer, which the runtime wraps in a
            // runtime callable wrapper typed as _AliasGroup.
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            get;
        }

        /// <summary>
        /// The member has SpecialName and a get_ name but is declared as a method, so C# callers
        /// write get_ItemById(id). No ItemById property is declared to use instead. The id crosses
        /// as a BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(556)]
        obneDor._AliasGroup get_ItemById([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        /// <summary>
        /// Index crosses as a plain 32-bit int. The COM side decides whether counting starts at 0
        /// or 1 and how it handles an out-of-range value, and any failing HRESULT it returns is
        /// thrown.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(557)]
        obneDor._AliasGroup get_ItemByIndex([System.Runtime.InteropServices.InAttribute()] int Index);

        /// <summary>
        /// The bool is the COM method's retval and marshals as VARIANT_BOOL, since COM interop
        /// marshals bool that way by default. With OutAttribute only, nothing is sent in for t, and
        /// t carries whatever the COM side writes into it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(559)]
        bool TryGetValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out obneDor._AliasGroup t);

        /// <summary>
        /// Returns the item and its position in one call. idx has no OutAttribute, but a C# out
        /// parameter is marshaled out-only anyway.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(560)]
        obneDor._AliasGroup ItemEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, out int idx);

        /// <summary>
        /// IndexOf looks up a position by the BSTR id. IndexOfItem below takes the item itself,
        /// which is marshaled as its COM interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(561)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(562)]
        int IndexOfItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._AliasGroup t);

        /// <summary>
        /// Contains and ContainsItem pair up the same way as IndexOf and IndexOfItem, one keyed by
        /// id and one by item. Both bool results marshal as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(563)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(564)]
        bool ContainsItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._AliasGroup t);

        /// <summary>
        /// ContainingElementKind and TargetCollectionKind come back as BSTRs. The same pair appears
        /// with the same DispIds, 456 and 457, in _AccessRights.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(456)]
        string ContainingElementKind
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(456)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(457)]
        string TargetCollectionKind
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(457)]
            get;
        }

        /// <summary>
        /// Add, Remove, RemoveById, RemoveByIndex and Clear change the collection on the COM side
        /// and return nothing, and a failure arrives as an exception. Once the collection changes,
        /// the COM side decides what an enumerator obtained earlier from GetEnumerator does.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(755)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._AliasGroup Item);

        /// <summary>
        /// Takes the identity as a VARIANT, in the same way as the indexer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(757)]
        void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(758)]
        void RemoveById([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        /// <summary>
        /// nIndex is a plain int, the same type as the Index parameter of get_ItemByIndex.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(759)]
        void RemoveByIndex([System.Runtime.InteropServices.InAttribute()] int nIndex);

        /// <summary>
        /// Clear has no parameters and no result, so the only sign of failure is a thrown
        /// exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(760)]
        void Clear();

        /// <summary>
        /// NewItem is declared last, although its DispId 756 lies between Add (755) and Remove
        /// (757). The vtable follows declaration order and DispIds serve only late binding, so
        /// moving this line to match the DispIds would shift its slot. It takes a name as a BSTR
        /// and returns an _AliasGroup pointer, and the COM side decides whether the collection also
        /// gains that item.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(756)]
        obneDor._AliasGroup NewItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Name);
    }

    /// <summary>
    /// TypeLibType 4288 makes this interface dual and non-extensible. It derives from _Meta, but a
    /// COM import interface gets vtable slots only for the members it declares itself. The members
    /// at the top are therefore laid out first and in this order, and reordering them shifts every
    /// slot that follows.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("73B0AAF6-8FE5-30C2-9E51-C533FD269548")]
    public interface _AliasGroup : _Meta
    {
        /// <summary>
        /// Id and Name are BSTR getters with DispIds 255 and 256. _Alias uses the same block of
        /// ids.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        string Id
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(255)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(256)]
        string Name
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(256)]
            get;
        }

        /// <summary>
        /// MetaType carries no MarshalAs, so the enum crosses as its underlying integer type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(258)]
        obneDor.MetaType MetaType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(258)]
            get;
        }

        /// <summary>
        /// System.DateTime marshals by default as an OLE Automation DATE, a floating-point day
        /// count. The value comes back with DateTimeKind.Unspecified, so any time-zone meaning must
        /// be agreed with the COM side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(259)]
        System.DateTime LastUpdated
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(259)]
            get;
        }

        /// <summary>
        /// MemberToAlias and AliasToMember convert in opposite directions. MemberToAlias takes a
        /// member id string and returns an alias string. AliasToMember takes an alias string and
        /// returns a _Member interface rather than an id.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2255)]
        string MemberToAlias([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strMemberId);

        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2256)]
        obneDor._Member AliasToMember([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string strAlias);

        /// <summary>
        /// Returns the alias collection as an _Aliases interface. _Alias below has a Group property
        /// of type _AliasGroup, which links back from an alias to a group.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2257)]
        obneDor._Aliases Aliases
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2257)]
            get;
        }

        /// <summary>
        /// Returns a _Dimension interface pointer. DispIds 2255 to 2258 belong to the members this
        /// interface adds after the shared 255–259 block.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2258)]
        obneDor._Dimension Dimension
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2258)]
            get;
        }
    }

    /// <summary>
    /// Has the same dispatch-only shape as _AliasGroupsEvents, but with its own GUID and with
    /// AccessRightsArray as the argument type.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4096)))]
    [System.Runtime.InteropServices.GuidAttribute("4B3DA857-A180-44C0-B3E6-40FB83E49AE0")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _AccessRightsEvents
    {
        
        /// <summary>
        /// The added rights arrive as one AccessRightsArray pointer under DispId 255.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        void OnAdd([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.AccessRightsArray added);
        
        /// <summary>
        /// The deleted rights arrive under DispId 256 as an In-only AccessRightsArray pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(256)]
        void OnDelete([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.AccessRightsArray deleted);
    }

    /// <summary>
    /// Uses the same dual collection layout and DispIds as _AliasGroups, but for _AccessRight
    /// items. It differs only in NewItem, which has DispId 2255 and a targetName parameter. Both
    /// interfaces derive only from IEnumerable, so code written against one cannot take the other.
    /// Each member must keep its position even where the two interfaces look interchangeable.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("DBC6A8AC-0EE6-408D-8730-B78369C51652")]
    public interface _AccessRights : System.Collections.IEnumerable
    {
        [System.Runtime.InteropServices.DispIdAttribute(558)]
        int Count
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(558)]
            get;
        }

        /// <summary>
        /// Uses the same IEnumVARIANT-to-IEnumerator bridge as _AliasGroups, and items come out as
        /// object to be cast to _AccessRight.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cus" +
            "tomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// This is the default member (DISPID_VALUE), keyed by a VARIANT identity and returning an
        /// _AccessRight pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._AccessRight this[[System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity]
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            get;
        }

        /// <summary>
        /// Called as a method, get_ItemById(id), with the id passed as a BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(556)]
        obneDor._AccessRight get_ItemById([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispIdAttribute(557)]
        obneDor._AccessRight get_ItemByIndex([System.Runtime.InteropServices.InAttribute()] int Index);

        /// <summary>
        /// t is out-only, and the bool result marshals as VARIANT_BOOL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(559)]
        bool TryGetValue([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] out obneDor._AccessRight t);

        /// <summary>
        /// idx is written by the COM side together with the returned item.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(560)]
        obneDor._AccessRight ItemEx([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id, out int idx);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(561)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(562)]
        int IndexOfItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._AccessRight t);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(563)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(564)]
        bool ContainsItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._AccessRight t);

        [System.Runtime.InteropServices.DispIdAttribute(456)]
        string ContainingElementKind
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(456)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(457)]
        string TargetCollectionKind
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(457)]
            get;
        }

        /// <summary>
        /// Add and the remove methods below change the COM collection and report failure only
        /// through a thrown exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(755)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._AccessRight Item);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(757)]
        void Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] object identity);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(758)]
        void RemoveById([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string Id);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(759)]
        void RemoveByIndex([System.Runtime.InteropServices.InAttribute()] int nIndex);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(760)]
        void Clear();

        /// <summary>
        /// NewItem here has DispId 2255, not 756 as in _AliasGroups, so a late-bound call by name
        /// resolves to a different id on each interface. Its parameter is targetName instead of
        /// Name.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2255)]
        obneDor._AccessRight NewItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string targetName);
    }

    /// <summary>
    /// This interface is dual and non-extensible and derives from _Meta. Its first four members
    /// repeat the Id, Name, MetaType and LastUpdated block of _AliasGroup with the same DispIds and
    /// order, and Member and Group follow.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("C04FD158-1369-3146-AA8D-FC75817BF574")]
    public interface _Alias : _Meta
    {
        [System.Runtime.InteropServices.DispIdAttribute(255)]
        string Id
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(255)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(256)]
        string Name
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(256)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(258)]
        obneDor.MetaType MetaType
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(258)]
            get;
        }

        [System.Runtime.InteropServices.DispIdAttribute(259)]
        System.DateTime LastUpdated
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(259)]
            get;
        }

        /// <summary>
        /// Member returns a _Member pointer, the same type that _AliasGroup.AliasToMember returns.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2255)]
        obneDor._Member Member
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2255)]
            get;
        }

        /// <summary>
        /// Group returns an _AliasGroup pointer, from which Aliases and MemberToAlias can be
        /// reached. Each read makes a COM call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2256)]
        obneDor._AliasGroup Group
        {
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(2256)]
            get;
        }
    }
}
#pragma warning restore 1591
