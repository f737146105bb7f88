/*
 * Base list type for metadata arrays, plus an enumerator adapter. MetaArray<T> keeps its items in
 * the inherited list and answers them through three views: its own typed members, IArray<Api.Meta>
 * and IEnumerable<Api.Meta> for callers that only know Meta, and obneDor.MetaArray for COM.
 * ProxyEnumerator lets an enumerator over the subtype S be handed out as an enumerator over T.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using selroTo.Api;
using selroTo.ProxyObjects;

namespace selroTo.Arrays{
    /// <summary>
    /// Forwards every call to the source enumerator. Because S derives from T, Current only needs
    /// an implicit upcast.
    /// </summary>
    public class ProxyEnumerator<T,S> : IEnumerator< T >
        where S : T{
        protected IEnumerator<S> m_source;

        public ProxyEnumerator( IEnumerator<S> source ) {
            m_source = source;
        }


        #region IEnumerator<T> members

        object IEnumerator.Current {
            get {
                return m_source.Current;
            }
        }

        public bool MoveNext() {
            return m_source.MoveNext();
        }

        public void Reset() {
            m_source.Reset();
        }
        #endregion
        #region IDisposable members
        public T Current {
            get {
                return m_source.Current;
            }
        }

        /// <summary>
        /// Nothing is released here; the source enumerator is not disposed through this wrapper.
        /// </summary>
        void IDisposable.Dispose() {
        }
        #endregion



    }




    public class MetaArray<T> : Collection<T>, Api.MetaArray
        where T : class,Api.Meta {


        public MetaArray()
            : base() {
        }

        public MetaArray(int capacity)
            : base( capacity ) {
        }


        public MetaArray( IEnumerable< T > collection )
            : base( collection ) {
        }


        

        #region IFrontSync< Meta > members
        
        /// <summary>
        /// Casts to T before searching, so a Meta of another type throws InvalidCastException
        /// rather than giving false.
        /// </summary>
        bool IArray<Api.Meta >.Contains( Api.Meta item ) {
            return list.Contains( (T)item );
        }

        int IArray< Api.Meta >.IndexOf( Api.Meta item ) {
            return list.IndexOf( (T)item );
        }

        Api.Meta IArray< Api.Meta >.this[ int index ] {
            get { return list[ index ]; }
        }

        Api.Meta[] IArray<Api.Meta>.ToArray() {
            return list.ToArray();
        }

        #endregion

        #region IEnumerable< Meta > members

        /// <summary>
        /// Hands out the list's enumerator wrapped in ProxyEnumerator so that items come out typed
        /// as Api.Meta.
        /// </summary>
        IEnumerator<Api.Meta> IEnumerable< Api.Meta >.GetEnumerator() {
            return new ProxyEnumerator<Api.Meta, T>( list.GetEnumerator() );
        }

        #endregion

        #region obneDor.MetaArray Members
        /// <summary>
        /// COM arguments are cast through object to T; an object that does not implement T throws
        /// instead of returning false.
        /// </summary>
        bool obneDor.MetaArray.Contains( obneDor._Meta t ) {
            return base.Contains( (T)(object)t );
        }

        System.Collections.IEnumerator obneDor.MetaArray.GetEnumerator() {
            return base.GetEnumerator();
        }

        int obneDor.MetaArray.IndexOf( obneDor._Meta Item ) {
            return base.IndexOf( (T)(object)Item );
        }

        obneDor._Meta obneDor.MetaArray.this[ int Index ] {
            get {
                return (obneDor._Meta)(object)this[ Index ];
            }
        }
        #endregion

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            throw new Exception( "The method or operation is not implemented." );
        }
    }
    
}
