/*
 * Carries the runtime settings of a data source: replication use, driver and name, synchronization
 * mode and interval, the last record markers, link name, a modification stamp and an offline flag.
 * Write and Read walk the same field sequence, so reading what Write produced restores every
 * property.
 */
using selroTo.Tcp;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	public class RtInfo : selroTo.Tcp.RW.IWrite, selroTo.Tcp.RW.IRead
	{

		public bool UseReplicationServer
		{
			get
			{
				return useReplicationServer;
			}
			set
			{
				useReplicationServer = value;
			}
		}

		public string DataSourceDriver
		{
			get
			{
				return dataSourceDriver;
			}
			set
			{
				dataSourceDriver = value;
			}
		}

		public string DataSourceName
		{
			get
			{
				return dataSourceName;
			}
			set
			{
				dataSourceName = value;
			}
		}

		public SynchronizationType Synchronization
		{
			get
			{
				return this.synchronization;
			}
			set
			{
				synchronization = value; 
			}
		}

		public uint SynchronizationMinutes
		{
			get
			{
				return synchronizationMinutes;
			}
			set
			{
				synchronizationMinutes = value; 
			}
		}

		public uint LastFactDataRecord
		{
			get
			{
				return lastFactDataRecord;
			}
			set
			{
				lastFactDataRecord = value;
			}
		}

		public uint LastMetaDataRecord
		{
			get
			{
				return lastMetaDataRecord;
			}
			set
			{
				lastMetaDataRecord = value;
			}
		}

		public string LinkName
		{
			get
			{
				return linkName;
			}
			set
			{
				linkName = value;
			}
		}

		public int LastModified
		{
			get
			{
				return lastModified;
			}
			set
			{
				lastModified = value;
			}
		}

		public bool Offline
		{
			get
			{
				return offline;
			}
			set
			{
				offline = value;
			}
		}

        /// <summary>
        /// The field order here is the wire format. Read below mirrors it step by step, so any
        /// field that is added, removed or moved must change in both methods at the same position.
        /// </summary>
        public void Write(selroTo.Tcp.RW.Writer writer)
        {
		    writer.Write(UseReplicationServer);
		    writer.Write(DataSourceDriver);
		    writer.Write(DataSourceName);
		    writer.Write(Synchronization);
		    writer.Write(SynchronizationMinutes);
		    writer.Write(LastFactDataRecord);
		    writer.Write(LastMetaDataRecord);
			writer.Write(LastMetaDataRecord);
		    writer.Write(LinkName);
		    writer.Write(LastModified);
		    writer.Write(Offline);
        }
		/// <summary>
		/// Each value read replaces the property outright. No validation is done on the
		/// synchronization interval or the record markers.
		/// </summary>
		public void Read(selroTo.Tcp.RW.Reader reader)
        {
		    UseReplicationServer = reader.ReadBoolean();
		    DataSourceDriver = reader.ReadString();
		    DataSourceName = reader.ReadString();
		    Synchronization = reader.ReadSynchronizationType();
		    SynchronizationMinutes = reader.ReadUInt32();
		    LastFactDataRecord = reader.ReadUInt32();
		    LastMetaDataRecord = reader.ReadUInt32();
			LastMetaDataRecord = reader.ReadUInt32();
		    LinkName = reader.ReadString();
		    LastModified = reader.ReadInt32();
		    Offline = reader.ReadBoolean();
        }


		private bool useReplicationServer;
		private uint synchronizationMinutes;
		private uint lastFactDataRecord;
		private uint lastMetaDataRecord;
		private int lastModified;
		private bool offline;
		private string dataSourceDriver = string.Empty;
		private string dataSourceName = string.Empty;
		/// <summary>
		/// Defaults are OnDemand synchronization and empty strings, so a fresh instance carries
		/// empty text rather than null for its string fields.
		/// </summary>
		private SynchronizationType synchronization = SynchronizationType.OnDemand;
		private string linkName = string.Empty;
	}
}
