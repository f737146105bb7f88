/*
 * Declares managed views of COM interfaces for collections of cubes, cube properties, property
 * groups, subsets, databases, database infos and destination dimensions, along with two
 * single-object interfaces and the CubeType enumeration. Every interface is marked ComImport with
 * a fixed GUID, so a caller casts a COM object it got elsewhere to one of these types, and the
 * runtime routes each call into that object instead of running C# code. The collection interfaces
 * share one member shape: a default indexer, IndexOf, Contains, Count and an enumerator. The
 * editable ones (CubeReferences, CubesCollection, DestinationDimensionInfos) add an indexer setter
 * plus RemoveAt, Add, Clear and Remove, and DestinationDimensionInfos also has a NewItem factory.
 * Items travel as COM interface pointers between these collections and the single-object
 * interfaces CubeReference and DestinationDimensionInfo, so GUIDs, DispIds and member order must
 * match the COM type library.
 */
namespace obneDor {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The type-library flags, GUID and ComImport together tell the runtime that a COM object
    /// implements this interface under that interface ID. Casting a COM object to this type makes
    /// the runtime ask it for that ID, and the cast throws InvalidCastException if the object does
    /// not expose it.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("8A85A969-7789-42D2-A432-CE01768C3EF2")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface CubePropertiesArray : System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId 0 makes this indexer the default member, which is what a late-bound client
        /// reaches without naming a member. There is only a getter, so properties can be read
        /// through this interface but not replaced.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._CubeProperty this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // The accessor repeats the DispId and carries InternalCall because the runtime binds
            // the accessor method, not the property. The returned pointer is marshaled as an
            // interface and wrapped in a runtime callable wrapper for managed code.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The item goes across as an interface pointer, so the search runs inside the COM object
        /// against the objects it holds. What index comes back for an item it does not hold is
        /// decided there, not by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(656)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._CubeProperty Item);

        /// <summary>
        /// The bool return has no MarshalAs, so the default COM interop rule for bool applies. A
        /// failing HRESULT from the object surfaces as an exception, not as a false result.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(660)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._CubeProperty t);

        /// <summary>
        /// Count uses DispId 661 in every collection interface here, so late-bound code can ask any
        /// of these collections for its size the same way.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(661)]
        int Count {
            // With no setter, the size changes only inside the COM object. This interface has no
            // member that adds or removes properties.
            [System.Runtime.InteropServices.DispIdAttribute(661)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// DispId -4 is the standard COM identifier for a collection's enumerator. The custom
        /// marshaler converts the COM enumerator the object returns into a .NET IEnumerator, which
        /// is what lets foreach run over this interface.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Has the same read-only shape as CubePropertiesArray, but for _CubePropertyGroup items and
    /// under its own GUID. An object that exposes one of the two interfaces need not expose the
    /// other.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("9CB14D6F-C1E9-4564-BC66-59B9827CE079")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface CubePropertyGroupsArray : System.Collections.IEnumerable {
        
        /// <summary>
        /// Index is passed by value and marked In. Its valid range, and what happens outside it,
        /// are enforced by the COM object, and any failure comes back as an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._CubePropertyGroup this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // Each read of the indexer is a separate call into the COM object and returns a
            // wrapper around the interface pointer it hands back.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// IndexOf takes the same _CubePropertyGroup type that the indexer returns, so an item
        /// fetched from this array can be passed straight back to find its position.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(656)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._CubePropertyGroup Item);

        /// <summary>
        /// Contains compares inside the COM object as well, so whether two wrappers count as the
        /// same group depends on that object's own comparison.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(660)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._CubePropertyGroup t);

        /// <summary>
        /// Count and the indexer give a second way to walk the groups besides the enumerator. Each
        /// read of Count is a fresh call across to the object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(661)]
        int Count {
            // Read-only: the group list cannot be resized through this interface.
            [System.Runtime.InteropServices.DispIdAttribute(661)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The new modifier hides IEnumerable.GetEnumerator so that this declaration, with its
        /// DispId and custom marshaler, is the one used. Because of that, foreach on a variable of
        /// this interface type binds here.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Pairs one cube with a DimensionsReferences object. Both properties are get-only, so neither
    /// target can be changed through this interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("3A464ACC-36CF-4516-9BEF-D6927D2C41BC")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface CubeReference {
        
        /// <summary>
        /// DispIds only need to be unique within one interface. That is why
        /// DestinationDimensionInfo and DestinationDimensionInfos can reuse 2255 for unrelated
        /// members.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2255)]
        obneDor._Cube Cube {
            // The cube comes back as an interface pointer, so it is the live COM object, not a
            // snapshot of its data.
            [System.Runtime.InteropServices.DispIdAttribute(2255)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dimensions returns DimensionsReferences, a type declared elsewhere in this namespace.
        /// The reference itself cannot be swapped through this interface.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2256)]
        obneDor.DimensionsReferences Dimensions {
            // The getter shares DispId 2256 with its property, as get accessors do throughout this
            // file.
            [System.Runtime.InteropServices.DispIdAttribute(2256)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// An editable list of _Cube. Its first members match the read-only arrays, and the mutators
    /// come after GetEnumerator. The runtime lays out calls in declaration order, so that order has
    /// to stay as it is to line up with the COM interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("4D184C4A-C570-4E93-80DD-17CBEA26B695")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface CubeReferences : System.Collections.IEnumerable {
        
        /// <summary>
        /// Both get and put sit under DispId 0, so assigning to an index replaces an entry through
        /// the COM object's put accessor.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._Cube this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // The getter returns the cube as an interface pointer wrapped for managed use.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The param: target applies In and the interface marshaling to the setter's hidden
            // value argument, which is how the new cube reaches the collection.
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// The cube is handed over as an interface pointer and located by the COM object itself.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(656)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Cube Item);

        /// <summary>
        /// The bool uses default COM marshaling. An error inside the object raises an exception
        /// instead of returning false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(660)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Cube t);

        /// <summary>
        /// Count reflects Add, Remove, RemoveAt and Clear only as the COM object reports it,
        /// because it is read live on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(661)]
        int Count {
            // Count has no setter; the size changes only through the mutators declared below.
            [System.Runtime.InteropServices.DispIdAttribute(661)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The enumerator is converted from the COM enumerator the object returns. Changing the
        /// list while a foreach is running depends on how the COM object handles it.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// RemoveAt takes an int position. Whether later entries shift, and what an out-of-range
        /// value does, are decided by the COM object, and any failing HRESULT surfaces as an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(657)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAt([System.Runtime.InteropServices.InAttribute()] int nIndex);

        /// <summary>
        /// Add passes the cube as an interface pointer. Whether the same cube may appear twice is
        /// up to the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(658)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Cube Item);

        /// <summary>
        /// Clear takes no arguments and returns nothing, so success shows only as the absence of an
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(659)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Remove takes the item, not a position, so a caller holding a cube does not need IndexOf
        /// first. The meaning of the returned bool is set by the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(662)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Cube Item);
    }
    
    /// <summary>
    /// A read-only list of _CubeSubset with the same member set and DispIds as the other array
    /// interfaces.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("B194356E-F600-4E92-A312-4FD5CE50299B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface CubeSubsetsArray : System.Collections.IEnumerable {
        
        /// <summary>
        /// Get-only default member: subsets are read here and cannot be replaced.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._CubeSubset this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // Returns the subset as an interface pointer wrapped for managed code.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Lookup happens inside the COM object, with the subset passed as an interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(656)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._CubeSubset Item);

        /// <summary>
        /// Default bool marshaling applies; errors raise exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(660)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._CubeSubset t);

        /// <summary>
        /// Same DispId 661 as Count in the sibling collections.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(661)]
        int Count {
            // Each read crosses into the COM object.
            [System.Runtime.InteropServices.DispIdAttribute(661)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// foreach binds here through the new modifier, and the custom marshaler adapts the COM
        /// enumerator.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// The enum's values cross to COM as integers, so the numbers 0 and 1 must not be renumbered.
    /// The GUID identifies the enum in the type library.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("7B3B37EC-5AD8-4668-80D9-11F5E8E5DA3C")]
    public enum CubeType {
        
        /// <summary>
        /// Zero is also the value a default-initialized CubeType field holds in .NET, so an unset
        /// value reads as CubeType_AlphaNumeric.
        /// </summary>
        CubeType_AlphaNumeric = 0,
        
        /// <summary>
        /// Any integer other than 0 or 1 arriving from COM still converts to CubeType without
        /// error, because C# enums are not range-checked.
        /// </summary>
        CubeType_NumericOnly = 1,
    }
    
    /// <summary>
    /// A read-only list of _Cube. CubesCollection and CubeReferences hold the same item type and
    /// add mutators, so which one is in hand decides whether the list can be edited.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("6D81C0B0-093C-4279-BE6C-CFA0A1C16395")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface CubesArray : System.Collections.IEnumerable {
        
        /// <summary>
        /// Get-only: cubes can be read by index but not replaced here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._Cube this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // The cube returns as an interface pointer in a runtime callable wrapper.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The cube's position is determined inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(656)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Cube Item);

        /// <summary>
        /// Default COM bool marshaling; a failing HRESULT becomes an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(660)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Cube t);

        /// <summary>
        /// Count is read live from the object on each access.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(661)]
        int Count {
            // With no setter, only the COM object changes the size.
            [System.Runtime.InteropServices.DispIdAttribute(661)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Hides the base GetEnumerator so this attributed version is the one foreach uses.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Declares the same members as CubeReferences, in the same order and with the same DispIds,
    /// but under a different GUID. They are separate COM interfaces, and an object exposing one
    /// need not answer to the other.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("BC1833E2-8878-4086-B6BB-F4BA92468B41")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface CubesCollection : System.Collections.IEnumerable {
        
        /// <summary>
        /// The default indexer with get and put, both under DispId 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._Cube this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // Reading an index returns the live cube as an interface pointer.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The value argument is marked In and marshaled as an interface, so the cube passes
            // into the collection by reference.
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Lookup by item happens inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(656)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Cube Item);

        /// <summary>
        /// Default bool marshaling applies; an error throws instead of returning false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(660)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Cube t);

        /// <summary>
        /// Reflects edits made through Add, Remove, RemoveAt and Clear as the COM object reports
        /// them.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(661)]
        int Count {
            // Each access is a separate call across to the COM object.
            [System.Runtime.InteropServices.DispIdAttribute(661)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The enumerator is adapted from COM by the custom marshaler. It sits before the mutators,
        /// matching the layout CubeReferences uses.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Removes by position. Out-of-range behaviour and index shifting belong to the COM object,
        /// and failures surface as exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(657)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAt([System.Runtime.InteropServices.InAttribute()] int nIndex);

        /// <summary>
        /// Hands the cube over as an interface pointer; the COM object decides whether duplicates
        /// are allowed.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(658)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Cube Item);

        /// <summary>
        /// No return value, so only an exception signals failure.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(659)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();

        /// <summary>
        /// Removes by item instead of position. The COM object defines what the returned bool
        /// means.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(662)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Cube Item);
    }
    
    /// <summary>
    /// A read-only list of _Database items with the standard array members.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("1688178E-FAD2-4046-BA27-43AC07916B47")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface DatabasesArray : System.Collections.IEnumerable {
        
        /// <summary>
        /// Get-only default member for reading databases by index.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._Database this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // Returns the database as an interface pointer wrapped for managed use.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Finds a database's position inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(656)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Database Item);

        /// <summary>
        /// Default COM bool marshaling; errors raise exceptions.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(660)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._Database t);

        /// <summary>
        /// Shares DispId 661 with every other Count in this namespace.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(661)]
        int Count {
            // Read live on each access.
            [System.Runtime.InteropServices.DispIdAttribute(661)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The custom marshaler turns the COM enumerator into an IEnumerator for foreach.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// A read-only list of _DatabaseInfo. It is a separate interface from DatabasesArray, so
    /// database infos and databases are not interchangeable items.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("21C8DCD7-C2F4-4032-8B82-2B137CE5373D")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface DatabasesInfoArray : System.Collections.IEnumerable {
        
        /// <summary>
        /// Get-only: infos can be read by index but not replaced.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor._DatabaseInfo this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // Each read is a call into the COM object returning an interface pointer.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The position lookup runs inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(656)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._DatabaseInfo Item);

        /// <summary>
        /// Default bool marshaling; failures throw.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(660)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._DatabaseInfo t);

        /// <summary>
        /// Count is not cached here; each read asks the object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(661)]
        int Count {
            // No setter, so the size cannot be changed through this interface.
            [System.Runtime.InteropServices.DispIdAttribute(661)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// The new modifier makes this attributed enumerator the one foreach binds to.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Describes one target dimension: the dimension itself (read-only), an ImportDimensionType
    /// that can be read and set, and a CubeMembersCollection named ExludeMembers. Instances come
    /// from DestinationDimensionInfos, for example through its NewItem method.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("A6EBE565-F061-4784-9749-84688BEA771B")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface DestinationDimensionInfo {
        
        /// <summary>
        /// The dimension cannot be changed after the info exists; only ImportType is writable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2255)]
        obneDor._CubeDimension Dimension {
            // Returns the _CubeDimension as an interface pointer.
            [System.Runtime.InteropServices.DispIdAttribute(2255)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// ImportType is the only read-write property in this file that is not an indexer. It
        /// carries no MarshalAs, so default marshaling for ImportDimensionType applies.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2256)]
        obneDor.ImportDimensionType ImportType {
            // Get and put share DispId 2256, as COM property pairs do.
            [System.Runtime.InteropServices.DispIdAttribute(2256)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter's value is marked In only; the COM object stores or rejects it, and a
            // rejection surfaces as an exception.
            [param: System.Runtime.InteropServices.InAttribute()]
            [System.Runtime.InteropServices.DispIdAttribute(2256)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Only a getter exists, so the collection object cannot be swapped. Its contents are
        /// changed, if at all, through the returned CubeMembersCollection.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2257)]
        obneDor.CubeMembersCollection ExludeMembers {
            // Returns the member collection as an interface pointer, so edits made through it act
            // on the COM object's own collection.
            [System.Runtime.InteropServices.DispIdAttribute(2257)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// An editable list of DestinationDimensionInfo with the standard members in the standard
    /// order, followed by NewItem. Because NewItem is declared last, it must stay after Remove to
    /// keep the layout aligned with the COM interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4288)))]
    [System.Runtime.InteropServices.GuidAttribute("392FCC91-E74C-4FFA-9DBF-2CDB632D84E5")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface DestinationDimensionInfos : System.Collections.IEnumerable {
        
        /// <summary>
        /// Default indexer with get and put under DispId 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        obneDor.DestinationDimensionInfo this[[System.Runtime.InteropServices.InAttribute()] int Index] {
            // Returns an item as the DestinationDimensionInfo interface declared above.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The param: target marks the setter's value as In and interface-marshaled, so the
            // replacement item is passed by reference.
            [param: System.Runtime.InteropServices.InAttribute()]
            [param: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// The item is located inside the COM object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(656)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int IndexOf([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.DestinationDimensionInfo Item);
        
        /// <summary>
        /// Default bool marshaling; an error throws instead of returning false.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(660)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Contains([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.DestinationDimensionInfo t);
        
        /// <summary>
        /// Shares DispId 661 with the other Count properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(661)]
        int Count {
            // Read live from the object each time.
            [System.Runtime.InteropServices.DispIdAttribute(661)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// foreach binds to this attributed enumerator through the new modifier.
        /// </summary>
        [System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Position-based removal; range checks and index shifting are the COM object's to define.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(657)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveAt([System.Runtime.InteropServices.InAttribute()] int nIndex);
        
        /// <summary>
        /// Adds an existing item. Whether the same item may be added twice is decided by the COM
        /// object.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(658)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Add([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.DestinationDimensionInfo Item);
        
        /// <summary>
        /// Returns nothing, so success is known only by the lack of an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(659)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// Removes by item. The COM object sets what the returned bool means.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(662)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        bool Remove([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor.DestinationDimensionInfo Item);
        
        /// <summary>
        /// NewItem takes a _CubeDimension and returns a DestinationDimensionInfo built by the COM
        /// object for it. It is the only member here that produces one from a dimension. Whether
        /// the new item is also placed in this list is not set by this declaration.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2255)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        obneDor.DestinationDimensionInfo NewItem([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] obneDor._CubeDimension dim);
    }
}
