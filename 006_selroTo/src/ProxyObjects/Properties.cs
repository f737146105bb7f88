/*
 * Wraps an inner property collection so that every item handed out is a Property proxy tied to a
 * dimension, a property group and this collection, and exposes it to both .NET and COM. The
 * generic base ProxyMetaCollection learns how to wrap inner items through CreateProxyItem and how
 * to adapt COM event handlers through CreateThunk. The explicit _Properties members map COM calls
 * onto the .NET members, casting between the COM and .NET item types.
 */
namespace selroTo.ProxyObjects {
    using System;
    using selroTo.Arrays;
    using selroTo.Api;
    using obneDor;
    using System.Runtime.InteropServices;

    [ComDefaultInterface(typeof(_Properties))]
    [ComSourceInterfaces(typeof(_PropertiesEvents))]
    [ComVisible(true)]
    public class Properties : ProxyMetaCollection<Property, selroTo.Arrays.PropertiesArray, selroTo.Api.Properties, selroTo.Api.PropertiesArray, NotifyPropertiesCollectionHandler, selroTo.Api.Property>, selroTo.Api.Properties, _Properties {
        private PropertyGroup propGroup;
        private Dimension dimension;
        /// <summary>
        /// Leaves dimension and propGroup null, so proxies created afterwards receive null for
        /// both.
        /// </summary>
        public Properties() {
        }
        public Properties(Dimension dimension, PropertyGroup propGroup, selroTo.Api.Properties wrappedProperties) : base(wrappedProperties) {
            this.dimension = dimension;
            this.propGroup = propGroup;
        }
        internal new selroTo.Api.Properties WrappedObject {
            get {
                return base.WrappedObject;
            }
            set {
                base.WrappedObject = value;
            }
        }
        /// <summary>
        /// Looks the id up through the base collection and returns null, not an exception, when it
        /// is absent.
        /// </summary>
        public selroTo.Api.Property MemberToProperty(string strMemberId) {
            selroTo.Api.Property property;
            if (base.TryGetValue(strMemberId, out property)) {
                return property;
            }
            return null;
        }
        public selroTo.Api.Property NewItem(selroTo.Api.Member member, string value) {
            // The member must be a proxy: its wrapped inner member is what the inner collection's
            // NewItem receives, and the inner result is then wrapped in a new Property.
            MetaProxy.MustBeProxy(member);
            return new Property(this.dimension, this.propGroup, this, this.WrappedObject.NewItem((selroTo.Api.Member) ((MetaProxy) member).WrappedObject, value));
        }
        protected override selroTo.Api.NotifyCollectionHandler<selroTo.Api.PropertiesArray> CreateThunk(NotifyPropertiesCollectionHandler h) {
            // Thunk keeps the COM handler and, when the inner collection raises an event with a
            // PropertiesArray, passes it on cast to the COM array type.
            return new selroTo.Api.NotifyCollectionHandler<selroTo.Api.PropertiesArray>(new Thunk(h).Function);
        }
        protected override selroTo.Api.Property CreateProxyItem(selroTo.Api.Property wrappedProperty) {
            return new Property(this.dimension, this.propGroup, this, wrappedProperty);
        }
        #region _Properties Members
        /// <summary>
        /// The casts in these COM members work only on objects that implement both the COM and .NET
        /// item interfaces; any other object throws InvalidCastException.
        /// </summary>
        bool _Properties.ContainsItem(_Property t) {
            return this.Contains((selroTo.Api.Property) t);
        }
        int _Properties.IndexOfItem(_Property t) {
            return this.IndexOf((selroTo.Api.Property) t);
        }
        _Property _Properties.ItemEx(string Id, out int idx) {
            return (_Property) this.ItemEx(Id, out idx);
        }
        bool _Properties.TryGetValue(string Id, out _Property t) {
            selroTo.Api.Property property;
            bool retValue = this.TryGetValue(Id, out property);
            t = (_Property) property;
            return retValue;
        }
        #region Properties
        _Property _Properties.get_ItemById(string Id) {
            return (_Property) this[Id];
        }
        _Property _Properties.get_ItemByIndex(int Index) {
            return (_Property) this[Index];
        }
        [System.Runtime.CompilerServices.SpecialName]
        _Property _Properties.get_Item(object identity) {
            // A string is treated as an id and anything else as an index: the string 2 looks up
            // the item whose id is 2, while the number 2.0 becomes index 2 through
            // Convert.ToInt32.
            if ((identity is string)) {
                return ((_Properties) this).get_ItemById(((string) identity));
            }
            return ((_Properties) this).get_ItemByIndex(Convert.ToInt32(identity));
        }
        #endregion
        #region IEnumerable Members
        System.Collections.IEnumerator _Properties.GetEnumerator() {
            return this.GetEnumerator();
        }
        #endregion
        _Property _Properties.MemberToProperty(string strMemberId) {
            return (_Property) this.MemberToProperty(strMemberId);
        }
        void _Properties.Add(_Property Item) {
            this.Add((selroTo.Api.Property) Item);
        }
        void _Properties.RemoveById(string Id) {
            // Removes by id through the string overload of RemoveAt.
            this.RemoveAt(Id);
        }
        void _Properties.RemoveByIndex(int nIndex) {
            this.RemoveAt(nIndex);
        }
        public event NotifyPropertiesCollectionHandler OnAdd {
            add {
                // COM handlers are registered through the base collection rather than stored on
                // this class.
                this.Bind_OnAddComHandler(value);
            }
            remove {
                this.Revoke_OnAddComHandler(value);
            }
        }
        public event NotifyPropertiesCollectionHandler OnDelete {
            add {
                this.Bind_OnDeleteComHandler(value);
            }
            remove {
                this.Revoke_OnDeleteComHandler(value);
            }
        }
        _Property _Properties.NewItem(_Member Member, string Value) {
            return (_Property) this.NewItem((selroTo.Api.Member) Member, Value);
        }
        #endregion
        private class Thunk {
            private NotifyPropertiesCollectionHandler inner;
            public Thunk(NotifyPropertiesCollectionHandler h) {
                this.inner = h;
            }
            public void Function(selroTo.Api.PropertiesArray items) {
                this.inner(((obneDor.PropertiesArray) items));
            }
        }
    }
}
