using System;
using selroTo.Tcp.RW;
using selroTo.Tcp;
using selroTo.Api;
using selroTo.Arrays;
using selroTo.ProxyObjects;

namespace selroTo.GarroRen.Impl {
    #region ResettableObject

    /// <summary>
    /// implements an <C>Object</C> that is cached in the client-side -dlls
    /// </summary>
    public abstract class ResettableObject
        : NotifyObject
        , IResettableObject {

        /// <summary>
        /// Defaults to empty strings so Name and Id are never null unless a constructor passes
        /// null.
        /// </summary>
        protected string m_strName = String.Empty;
        protected string m_strId = String.Empty;
        protected Connection m_connection;
        protected uint m_nId;
        protected bool m_nIsModified;
        protected MetaType m_metaType = MetaType.UnDefined;
        /// <summary>
        /// Starts at construction time; Read replaces it with the server's modification time.
        /// </summary>
        protected DateTime m_lastUpdated = DateTime.Now;
        /// <summary>
        /// Initialisation. Don't forget to call this constructor in the derived class.
        /// </summary>
        public ResettableObject(Connection connection, string name, MetaType metaType) {
            m_connection = connection;
            m_strName = name;
            m_metaType = metaType;
        }

        public ResettableObject(Connection connection,
                                string id,
                                string name,
                                uint intId,
                                MetaType metaType) {
            m_connection = connection;
            m_strId = id;
            m_strName = name;
            m_nId = intId;
            m_metaType = metaType;
        }

        public ResettableObject(Connection connection, MetaType metaType) {
            m_connection = connection;
            m_metaType = metaType;
        }

        /// <summary>
        /// Copies the name, Id and internal Id from the given identity.
        /// </summary>
        public ResettableObject(Connection connection, Identity i, MetaType metaType) {
            m_connection = connection;
            m_strName = i.Name;
            m_strId = i.Id;
            m_nId = i.InternalId;
            m_metaType = metaType;
        }
        
        /// <summary>
        /// A non-zero mask makes Read also load the optional properties selected by its bits.
        /// </summary>
        protected ResettableObject(Connection connection, uint propertyMask, MetaType metaType) {
            m_connection = connection;
            this.propertyMask = propertyMask;
            m_metaType = metaType;}


        #region Read-only Properties

        #region Meta

        /// <summary>
        /// the connection interface that object belongs to
        /// </summary>
        public Connection Connection {
            get {
                return m_connection;
            }
        }

        /// <summary>
        /// the internal ID that this object bears
        /// this member should be treated as const!!!
        /// returns 0, if the object is not identified by an internal ID
        /// </summary>
        public virtual uint InternalId {
            get { return m_nId; }
            set { m_nId = value; }
        }

        /// <summary>
        /// returns the object's ID if the object is identified by 
        /// an ID, otherwise an empty String
        /// this member should be treated as const!!!
        /// </summary>
        public string Id {
            get { return m_strId; }
            set { m_strId = value; } 
        }

        /// <summary>
        /// the object's denominator
        /// this member should be treated as const!!!
        /// </summary>
        public string Name {
            get {
                return m_strName;
            }
        }

        /// <summary>
        /// the concrete type of the object
        /// this member should be treated as const!!!
        /// </summary>
        public MetaType MetaType {
            get {
                return m_metaType;
            }
        }

        public virtual DateTime LastUpdated {
            get {
                return m_lastUpdated;
            }
        }

        /// <summary>
        /// changes teh name of the meta
        /// </summary>
        /// <param name="newName"></param>
        public void Rename(string newName) {
            // Only a real change marks the object modified, so renaming to the same name has no
            // side effects.
            if(String.Compare(m_strName, newName) != 0) {
                m_strName = newName;
                IsModified = true;}
        }

        /// <summary>
        /// set last update timestamp to the current time
        /// </summary>
        public void UpdateTimestamp() {
            m_lastUpdated = DateTime.Now;}

        #endregion

        #endregion

        #region IDumpObject
        
        /// <summary>
        /// provides a rudimentary dump possibility for a Meta
        /// </summary>
        public virtual string Text {
            get {
                return DumpHelper.DumpValueTypes(this); }}
        #endregion

        #region IWriteObject Member

        protected uint propertyMask;

        #region IWriteObject Interface Implementation

        public uint PropertyMask {
            get { return propertyMask; }
        }

        /// <summary>
        /// Field order here must match the order Read consumes.
        /// </summary>
        public virtual void Write(Writer writer) {
            writer.Write(m_strName);
            writer.Write(modificationTime);
            writer.Write(m_nId);
            writer.Write(modifiedBy);
            writer.Write(owner);
            writer.Write(userDefined);
            writer.Write(m_metaType);
        }

        #endregion

        /// <summary>
        /// Implements <C>IRead</C> interface.
        /// You may overwrite this function to read additional data, 
        /// but don't forget to call this one.
        /// </summary>
        /// <param name="reader"></param>
        public virtual void Read(Reader reader) {
            m_strName = reader.ReadString();
            modificationTime = reader.ReadUInt32();
            m_nId = reader.ReadUInt32();
            modifiedBy = reader.ReadUInt32();
            owner = reader.ReadUInt32();
            userDefined = reader.ReadUInt32();
            m_metaType = reader.ReadMetaType();
            // Optional properties follow the fixed fields in ascending bit order.
            if(this.propertyMask != 0) {
                MetaScanner (reader, this.propertyMask);}
            // modificationTime is a Unix timestamp from the server.
            m_lastUpdated = selroTo.Server.Converter.FromUnixTimeToDateTime(modificationTime);
        }

        /// <summary>
        /// Don't use this method directly! This method is for selroTo internal purpose.
        /// </summary>
        protected void MetaScanner(Reader reader, uint propertyMask) {
            // i1 only bounds the loop: it is shifted right until no higher set bit remains, while
            // i2 walks each bit position. For example, a mask of 0x5 calls InputReader with 1 and
            // then 4, and stops after three steps.
            uint i1 = propertyMask;
            uint i2 = 1;
            while(i1 != 0) {
                if((propertyMask & i2) != 0) {
                    InputReader(reader, i2);}
                i1 = i1 >> 1;
                i2 = i2 << 1;}
        }

        private uint modificationTime;
        protected uint modifiedBy;
        protected uint owner;
        private uint userDefined;

        /// <summary>
        /// Don't use this method directly! 
        /// This method is for selroTo internal purpose. It will be called while 
        /// the wrapper object is filling.
        /// </summary>
        protected virtual void InputReader(Reader reader, uint metaFlag) {}
        #endregion

        #region LoadIdFromName

        /// <summary>
        /// LoadIdFromName
        /// </summary>
        public void LoadIdFromName() {
            // Objects identified by name use the name as their Id.
            m_strId = m_strName;}

        #endregion
   
        #region Property: Modified

        /// <summary>
        /// returns true if and only if object may have been modified
        /// </summary>
        public abstract bool IsModified { get; set; }

        #endregion

        public abstract void Dump(IDumpWriter dumpWriter, string offset);

        public abstract void Reset();

    }

    #endregion
}
