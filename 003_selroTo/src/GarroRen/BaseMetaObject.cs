using System;

using selroTo.ProxyObjects;
using selroTo.Tcp.RW;

namespace selroTo.GarroRen
{
      public abstract  class BaseMetaObject : NotifyObject, IWrite, IRead, Identity, selroTo.Api.Meta, InternalObject,RWHelper
        {
            protected uint modificationTime;
            protected uint modifiedBy;
            protected uint owner;
            protected uint userDefined;
            protected uint propertyMask=0;
            public abstract string Name { get; set; }
            public abstract uint InternalId { get; set; }
		    public abstract DateTime LastUpdated { get; set; }
            public abstract selroTo.Api.MetaType MetaType { get; set; }

            public abstract void LoadIdFromName();

			public BaseMetaObject()
				: this(0)
			{ }
			protected BaseMetaObject(uint propertyMask)
			{ this.propertyMask= propertyMask; }    
            public  uint UserDefined
            {
                get { return this.userDefined; }
                set { this.userDefined=value; } 
            }

            public uint PropertyMask
            {
                get { return propertyMask; }   
            }

            /// <summary>
            /// Field order here is the wire layout; Read must consume the same fields in the same
            /// order.
            /// </summary>
            public virtual void Write(selroTo.Tcp.RW.Writer writer)
            {
                writer.Write(Name);
                writer.Write(modificationTime);
                writer.Write(InternalId);
                writer.Write(modifiedBy);
                writer.Write(owner);
                writer.Write(UserDefined);
                writer.Write(MetaType);
            }

            public virtual void Read(selroTo.Tcp.RW.Reader reader)
            {
                Name = reader.ReadString();
                modificationTime = reader.ReadUInt32();
                InternalId = reader.ReadUInt32();
                modifiedBy = reader.ReadUInt32();
                owner = reader.ReadUInt32();
                UserDefined = reader.ReadUInt32();
                MetaType = reader.ReadMetaType();
                // Extra property blocks follow the fixed fields only when the mask has bits set; a
                // zero mask reads nothing more.
                if (propertyMask != 0)
                {
                    MetaScanner(reader, propertyMask);
                }
                // Timestamp arrives as Unix time and is converted after all fields are consumed.
                LastUpdated = Server.Converter.FromUnixTimeToDateTime(modificationTime);
            }
            /// <summary>
            /// Walks the mask from bit 1 upward and calls InputReader once per set bit, lowest
            /// first, e.g. mask 5 reads bit 1 then bit 4; the loop stops once no higher bits
            /// remain.
            /// </summary>
            protected void MetaScanner(Tcp.RW.Reader reader, uint propertyMask)
            {
                for (uint flag = propertyMask, bit = 1; flag != 0; flag = (flag >> 1), bit = (bit << 1))
                {
                    if ((propertyMask & bit) != 0)
                    {
                        InputReader(reader, bit);
                    }
                }
            }
            /// <summary>
            /// Subclasses override to read the block for one flag; the base reads nothing.
            /// </summary>
            protected virtual void InputReader(Tcp.RW.Reader reader, uint  metaFlag)
            {

            }
            #region Identity Members

            public virtual string Id
            {
                get { return this.Name; }
            }
            #endregion
    }
}
