/*
 * Typed array wrappers over MetaArray<T>, one per kind of metadata, each exposing the same stored
 * items through an Api interface and a COM-visible obneDor interface. The COM members take obneDor
 * types, cast them through object to the matching Api type and call the base list operation. So an
 * argument whose runtime object does not also implement the Api type throws InvalidCastException
 * rather than giving false or -1. CubeMetaArray stores a narrower item type CT but also answers as
 * an array of the wider T, and the Cube* classes route their Api.*Array members through that wider
 * view. MetaCollection adds write access (Add, Remove, indexer set) on top of the read-only
 * arrays.
 */
using System;
using System.Collections.Generic;
using selroTo.Api;
using System.Collections;
using System.Runtime.InteropServices;
using selroTo.ProxyObjects;
using selroTo.Arrays;

namespace selroTo.Arrays{
    /// <summary>
    /// Holds items of type CT but also serves IArray&lt;T&gt; for the wider type T. Every CT is a
    /// T, so reads only need an implicit upcast, while lookups given a T must first check that the
    /// item really is a CT.
    /// </summary>
    public class CubeMetaArray< CT, T > : MetaArray< CT >, IArray< T > where CT : class, T where T: Meta{
        #region IArray<T> members

        /// <summary>
        /// A T that is not a CT cannot be in the list, so the type test answers false before the
        /// cast could throw. A null item fails the is test and also gives false.
        /// </summary>
        bool IArray<T>.Contains( T item ) {
            return item is CT && base.Contains( (CT)item );
        }

        /// <summary>
        /// Same type test as Contains: a T of another subtype, or null, gives -1 without searching
        /// the list.
        /// </summary>
        int IArray< T >.IndexOf( T item ) {
            if ( item is CT )
                return base.IndexOf( (CT)item );
            return -1;
        }

        /// <summary>
        /// Builds a new T[] with exactly Count slots and copies element by element, each CT stored
        /// as a T. For example, three items give a T[3] in list order, and writing into the
        /// returned array leaves the list unchanged.
        /// </summary>
        T[] IArray<T>.ToArray() {
            T[] xz = new T[ list.Count ];

            for ( int idx = 0; idx < list.Count; idx++ ) {
                xz[ idx ] = list[ idx ];
            }
            return xz;
        }

        /// <summary>
        /// Read-only through this view; index handling is whatever the base indexer does, with the
        /// result upcast to T.
        /// </summary>
        T  IArray<T>.this[ int index ] {
            get { return base[ index ]; }
        }

        #endregion

        #region IEnumerable< T > members
        /// <summary>
        /// Wraps the base enumerator in CubeTypeCastEnumerator so that callers iterating as
        /// IEnumerable&lt;T&gt; get the stored CT items typed as T.
        /// </summary>
        IEnumerator< T > IEnumerable< T >.GetEnumerator() {
            return new CubeTypeCastEnumerator< CT, T >( base.GetEnumerator() );
        }

        #endregion
    }

    /// <summary>
    /// Lets callers holding only the Api.Meta-typed ICollection add, remove and replace items. Each
    /// member casts the Api.Meta to T, so a null passes through the cast, and an item of another
    /// Meta type throws InvalidCastException before the list is touched.
    /// </summary>
    public class MetaCollection< T >: MetaArray< T >,Api.MetaCollection where T: class,Api.Meta {
        #region ICollection<Meta> members

        void Api.ICollection<Api.Meta>.Add( Api.Meta item ) {
            base.Add( (T)item );
        }

        bool Api.ICollection<Api.Meta>.Remove( Api.Meta item ) {
            return base.Remove( (T)item );
        }

        /// <summary>
        /// The getter hands back the stored T as Api.Meta; the setter uses the same checked cast as
        /// Add.
        /// </summary>
        Api.Meta Api.ICollection<Api.Meta>.this[ int index ] {
            get {
                return this[ index ];
            }
            set {
                this[index] = (T)value; 
            }
        }

        #endregion
    }
    
    /// <summary>
    /// COM-visible list of Api.Server whose default COM interface is obneDor.ServersArray. Servers
    /// builds one-item instances of it to announce newly added servers.
    /// </summary>
    [ComDefaultInterface( typeof( obneDor.ServersArray ) )]
    [ComVisible( true )]
    public class ServersArray : MetaArray<Api.Server> , Api.ServersArray, obneDor.ServersArray {

        public ServersArray() {
        }

        #region obneDor.ServersArray Members
        /// <summary>
        /// The cast through object compiles even though obneDor._Server and Api.Server are
        /// unrelated types. At run time it succeeds only when the COM-side object also implements
        /// Api.Server; otherwise it throws InvalidCastException instead of returning false.
        /// </summary>
        bool obneDor.ServersArray.Contains( obneDor._Server item ) {
            return base.Contains( (Api.Server)(object)item );
        }

        int obneDor.ServersArray.IndexOf( obneDor._Server item ) {
            return base.IndexOf( (Api.Server)(object)item );
        }

        /// <summary>
        /// Returns the stored Api.Server viewed as obneDor._Server; a stored item that does not
        /// implement that COM interface throws InvalidCastException when read.
        /// </summary>
        obneDor._Server obneDor.ServersArray.this[ int index ] {
            get {
                return (obneDor._Server)(object)this[ index ];
            }
        }

        /// <summary>
        /// COM clients get the base class's non-generic enumerator unchanged.
        /// </summary>
        IEnumerator obneDor.ServersArray.GetEnumerator() {
            return base.GetEnumerator();
        }

        #endregion
    }
    
    
    /// <summary>
    /// Same pattern as ServersArray for Api.Database items, exposed to COM as
    /// obneDor.DatabasesArray. Each member relies on the stored objects implementing both
    /// interfaces.
    /// </summary>
    [ComDefaultInterface( typeof( obneDor.DatabasesArray ) )]
    [ComVisible( true )]
    public class DatabasesArray : MetaArray<Api.Database>, Api.DatabasesArray, obneDor.DatabasesArray {

        #region obneDor.DatabasesArray Members

        bool obneDor.DatabasesArray.Contains( obneDor._Database item ) {
            return base.Contains( (Api.Database)(object)item );
        }

        int obneDor.DatabasesArray.IndexOf( obneDor._Database item ) {
            return base.IndexOf( (Api.Database)(object)item );
        }

        obneDor._Database obneDor.DatabasesArray.this[ int index ] {
            get {
                return (obneDor._Database)(object)this[ index ];
            }
        }

        IEnumerator obneDor.DatabasesArray.GetEnumerator() {
            return base.GetEnumerator();
        }

        #endregion
    }

	/// <summary>
	/// Same pattern as ServersArray for Api.DatabaseInfo items.
	/// </summary>
	[ComDefaultInterface( typeof( obneDor.DatabasesInfoArray ) )]
	[ComVisible( true )]
	public class DatabasesInfoArray : MetaArray<Api.DatabaseInfo>, Api.DatabasesInfoArray, obneDor.DatabasesInfoArray {

        #region obneDor.DatabasesInfoArray Members

        bool obneDor.DatabasesInfoArray.Contains( obneDor._DatabaseInfo item ) {
            return base.Contains( (Api.DatabaseInfo)(object)item );
        }

        int obneDor.DatabasesInfoArray.IndexOf( obneDor._DatabaseInfo item ) {
            return base.IndexOf( (Api.DatabaseInfo)(object)item );
        }

        obneDor._DatabaseInfo obneDor.DatabasesInfoArray.this[ int index ] {
            get {
                return (obneDor._DatabaseInfo)(object)this[ index ];
            }
        }

        IEnumerator obneDor.DatabasesInfoArray.GetEnumerator() {
            return base.GetEnumerator();
        }

        #endregion
    }

	/// <summary>
	/// Same pattern as ServersArray for Api.Alias items.
	/// </summary>
	[ComDefaultInterface( typeof( obneDor.AliasesArray ) )]
	[ComVisible( true )]
	public class AliasesArray : MetaArray<Api.Alias>, Api.AliasesArray, obneDor.AliasesArray {

        #region obneDor.AliasesArray Members

        bool obneDor.AliasesArray.Contains( obneDor._Alias item ) {
            return base.Contains( (Api.Alias)(object)item );
        }

        int obneDor.AliasesArray.IndexOf( obneDor._Alias item ) {
            return base.IndexOf( (Api.Alias)(object)item );
        }

        obneDor._Alias obneDor.AliasesArray.this[ int index ] {
            get {
                return (obneDor._Alias)(object)this[ index ];
            }
        }

        IEnumerator obneDor.AliasesArray.GetEnumerator() {
            return base.GetEnumerator();
        }
        #endregion
    }
	
	/// <summary>
	/// Stores Api.CubeAlias items but must also satisfy Api.AliasesArray, whose members are typed
	/// by Api.Alias. Those members are answered through the IArray&lt;Api.Alias&gt; view inherited
	/// from CubeMetaArray.
	/// </summary>
	[ComDefaultInterface( typeof( obneDor.CubeAliasesArray ) )]
	[ComVisible( true )]
	public class CubeAliasesArray : CubeMetaArray<Api.CubeAlias,Api.Alias>, Api.CubeAliasesArray, obneDor.CubeAliasesArray {

        #region AliasesArray Members

        /// <summary>
        /// The interface cast selects CubeMetaArray's explicit ToArray, so the caller gets the
        /// fresh Api.Alias[] copy it builds.
        /// </summary>
        Api.Alias[] Api.AliasesArray.ToArray()
        {
            return ((Api.IArray<Api.Alias>)this).ToArray();
        }

        IEnumerator<Api.Alias> Api.AliasesArray.GetEnumerator()
        {
            // The interface cast routes to CubeMetaArray's explicit IEnumerable<Api.Alias>
            // implementation, which wraps the base enumerator.
            return ((IEnumerable<Api.Alias>)this).GetEnumerator();
        }

        Api.Alias Api.AliasesArray.this[int index]
        {
            get { return ((Api.IArray<Api.Alias>)this)[index]; }
        }

        #endregion

        #region obneDor.CubeAliasesArray Members

        /// <summary>
        /// Unlike the Api.Alias lookups inherited from CubeMetaArray, this COM path casts
        /// unconditionally. A COM object that is not an Api.CubeAlias therefore throws
        /// InvalidCastException instead of giving false.
        /// </summary>
        bool obneDor.CubeAliasesArray.Contains( obneDor._CubeAlias item ) {
            return base.Contains( (Api.CubeAlias)(object)item );
        }

        int obneDor.CubeAliasesArray.IndexOf( obneDor._CubeAlias item ) {
            return base.IndexOf( (Api.CubeAlias)(object)item );
        }

        obneDor._CubeAlias obneDor.CubeAliasesArray.this[ int index ] {
            get {
                return (obneDor._CubeAlias)(object)this[ index ];
            }
        }

        IEnumerator obneDor.CubeAliasesArray.GetEnumerator() {
            return base.GetEnumerator();
        }
        #endregion
    }
	
	/// <summary>
	/// Same pattern as ServersArray for Api.AliasGroup items.
	/// </summary>
	[ComDefaultInterface( typeof( obneDor.AliasGroupsArray ) )]
	[ComVisible( true )]
	public class AliasGroupsArray : MetaArray<Api.AliasGroup>, Api.AliasGroupsArray, obneDor.AliasGroupsArray {

        #region obneDor.AliasGroupsArray Members

        bool obneDor.AliasGroupsArray.Contains( obneDor._AliasGroup item ) {
            return base.Contains( (Api.AliasGroup)(object)item );
        }

        int obneDor.AliasGroupsArray.IndexOf( obneDor._AliasGroup item ) {
            return base.IndexOf( (Api.AliasGroup)(object)item );
        }

        obneDor._AliasGroup obneDor.AliasGroupsArray.this[ int index ] {
            get {
                return (obneDor._AliasGroup)(object)this[ index ];
            }
        }

        IEnumerator obneDor.AliasGroupsArray.GetEnumerator() {
            return base.GetEnumerator();
        }

        #endregion
    }

	/// <summary>
	/// Stores Api.CubeAliasGroup items and answers Api.AliasGroupsArray through the wider
	/// IArray&lt;Api.AliasGroup&gt; view, as CubeAliasesArray does for aliases.
	/// </summary>
	[ComDefaultInterface( typeof( obneDor.CubeAliasGroupsArray ) )]
	[ComVisible( true )]
	public class CubeAliasGroupsArray : CubeMetaArray<Api.CubeAliasGroup, Api.AliasGroup>, Api.CubeAliasGroupsArray, obneDor.CubeAliasGroupsArray {

        #region AliasGroupsArray Members

		/// <summary>
		/// Returns the new Api.AliasGroup[] built by CubeMetaArray's explicit ToArray.
		/// </summary>
		Api.AliasGroup[] Api.AliasGroupsArray.ToArray()
		{
			return ((Api.IArray<Api.AliasGroup>)this).ToArray();
		}

        IEnumerator<Api.AliasGroup> Api.AliasGroupsArray.GetEnumerator()
        {
            return ((IEnumerable<Api.AliasGroup>)this).GetEnumerator();
        }

        Api.AliasGroup Api.AliasGroupsArray.this[int index]
        {
            get { return ((Api.IArray<Api.AliasGroup>)this)[index]; }
        }

        #endregion

        #region obneDor.CubeAliasGroupsArray Members

        /// <summary>
        /// Unconditional cast, as in the other COM lookups: a non-CubeAliasGroup argument throws
        /// rather than giving false.
        /// </summary>
        bool obneDor.CubeAliasGroupsArray.Contains( obneDor._CubeAliasGroup item ) {
            return base.Contains( (Api.CubeAliasGroup)(object)item );
        }

        int obneDor.CubeAliasGroupsArray.IndexOf( obneDor._CubeAliasGroup item ) {
            return base.IndexOf( (Api.CubeAliasGroup)(object)item );
        }

        obneDor._CubeAliasGroup obneDor.CubeAliasGroupsArray.this[ int index ] {
            get {
                return (obneDor._CubeAliasGroup)(object)this[ index ];
            }
        }

        IEnumerator obneDor.CubeAliasGroupsArray.GetEnumerator() {
            return base.GetEnumerator();
        }

        #endregion

    }

	/// <summary>
	/// Read-only COM-visible list of Api.Cube items; CubesCollection below is the writable
	/// counterpart.
	/// </summary>
	[ComDefaultInterface( typeof( obneDor.CubesArray ) )]
	[ComVisible( true )]
	public class CubesArray : MetaArray<Api.Cube>, Api.CubesArray, obneDor.CubesArray {

		public CubesArray()
			: base() {

		}

        #region obneDor.CubesArray Members

        bool obneDor.CubesArray.Contains( obneDor._Cube item ) {
            return base.Contains( (Api.Cube)(object)item );
        }

        int obneDor.CubesArray.IndexOf( obneDor._Cube item ) {
            return base.IndexOf( (Api.Cube)(object)item );
        }

        obneDor._Cube obneDor.CubesArray.this[ int index ] {
            get {
                return (obneDor._Cube)(object)this[ index ];
            }
        }

        IEnumerator obneDor.CubesArray.GetEnumerator() {
            return base.GetEnumerator();
        }

        #endregion
    }

	/// <summary>
	/// Writable cube list. MetaCollection supplies Add, Remove and a settable indexer for Api.Meta
	/// callers, and this class adds the same operations for COM clients passing obneDor._Cube.
	/// </summary>
	[ComDefaultInterface( typeof( obneDor.CubesCollection ) )]
	[ComVisible( true )]
	public class CubesCollection: MetaCollection< Api.Cube >, Api.CubesCollection, obneDor.CubesCollection {

		public CubesCollection()
			: base() {
		}

        #region obneDor.CubesCollection Members

        bool obneDor.CubesCollection.Contains( obneDor._Cube item ) {
            return base.Contains( (Api.Cube)(object)item );
        }

        int obneDor.CubesCollection.IndexOf( obneDor._Cube item ) {
            return base.IndexOf( (Api.Cube)(object)item );
        }

        obneDor._Cube obneDor.CubesCollection.this[ int index ] {
            get {
                return (obneDor._Cube)(object)this[ index ];
            }
            // The setter stores the COM object only if it also implements Api.Cube; otherwise the
            // cast throws before the slot is replaced.
            set {
                this[ index ] = (Api.Cube)(object)value;
            }
        }

        IEnumerator obneDor.CubesCollection.GetEnumerator() {
            return base.GetEnumerator();
        }

        /// <summary>
        /// Uses the same checked cast as the indexer setter, so nothing is added when the cast
        /// fails.
        /// </summary>
        void obneDor.CubesCollection.Add( obneDor._Cube Item ) {
            Add( (Api.Cube)(object)Item );
        }

        bool obneDor.CubesCollection.Remove( obneDor._Cube Item ) {
            return base.Remove( (Api.Cube)(object)Item );
        }

        #endregion
    }

	/// <summary>
	/// Same pattern as ServersArray for Api.Dimension items.
	/// </summary>
	[ComDefaultInterface( typeof( obneDor.DimensionsArray ) )]
	[ComVisible( true )]
	public class DimensionsArray : MetaArray<Api.Dimension>, Api.DimensionsArray, obneDor.DimensionsArray {

        #region obneDor.DimensionsArray Members

        bool obneDor.DimensionsArray.Contains( obneDor._Dimension item ) {
            return base.Contains( (Api.Dimension)(object)item );
        }

        int obneDor.DimensionsArray.IndexOf( obneDor._Dimension item ) {
            return base.IndexOf( (Api.Dimension)(object)item );
        }

        obneDor._Dimension obneDor.DimensionsArray.this[ int index ] {
            get {
                return (obneDor._Dimension)(object)this[ index ];
            }
        }

        IEnumerator obneDor.DimensionsArray.GetEnumerator() {
            return base.GetEnumerator();
        }

        #endregion
    }

	/// <summary>
	/// Stores Api.CubeDimension items and also answers Api.DimensionsArray, whose members are typed
	/// by Api.Dimension.
	/// </summary>
	[ComDefaultInterface( typeof( obneDor.CubeDimensionsArray ) )]
	[ComVisible( true )]
	public class CubeDimensionsArray : CubeMetaArray< Api.CubeDimension, Api.Dimension >, Api.CubeDimensionsArray, obneDor.CubeDimensionsArray {

        #region DimensionsArray Members

        /// <summary>
        /// Goes through the IArray&lt;Api.CubeDimension&gt; view. The array that view builds is
        /// handed back as Api.Dimension[] by array reference conversion, not copied again.
        /// </summary>
        Api.Dimension[] Api.DimensionsArray.ToArray()
        {
            return ((Api.IArray<Api.CubeDimension>)this).ToArray();
        }

        /// <summary>
        /// Enumeration uses CubeMetaArray's IEnumerable&lt;Api.Dimension&gt; implementation.
        /// </summary>
        IEnumerator<Api.Dimension> Api.DimensionsArray.GetEnumerator()
        {
            return ((IEnumerable<Api.Dimension>)this).GetEnumerator();
        }

        Api.Dimension Api.DimensionsArray.this[int index]
        {
            // Reads through the CubeDimension view and upcasts the element to Api.Dimension.
            get { return ((Api.IArray<Api.CubeDimension>)this)[index]; }
        }

        #endregion

        #region obneDor.CubeDimensionsArray Members

        /// <summary>
        /// Unconditional cast, as in the other COM lookups: a non-CubeDimension argument throws
        /// rather than giving false.
        /// </summary>
        bool obneDor.CubeDimensionsArray.Contains( obneDor._CubeDimension item ) {
            return base.Contains( (Api.CubeDimension)(object)item );
        }

        int obneDor.CubeDimensionsArray.IndexOf( obneDor._CubeDimension item ) {
            return base.IndexOf( (Api.CubeDimension)(object)item );
        }

        obneDor._CubeDimension obneDor.CubeDimensionsArray.this[ int index ] {
            get {
                return (obneDor._CubeDimension)(object)this[ index ];
            }
        }

        IEnumerator obneDor.CubeDimensionsArray.GetEnumerator() {
            return base.GetEnumerator();
        }

        #endregion
    }

}
