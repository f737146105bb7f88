using System.IO;
using selroTo.Tcp.DTO;
using selroTo.Tcp.Operations;

namespace selroTo.Tcp.RW
{
	/// <summary>
	/// Reads the wire format that Writer writes. Little-endian, through the BinaryReader the
	/// connection hands in; bool is one byte; every enum is an Int32 (its number); a string is an
	/// Int32 byte count and then its ISO-8859-1 bytes (one per character), -1 for null; an array is
	/// an Int32 count and then its elements, -1 for null; a record is whatever its own Read takes.
	/// Only ReadBytes is raw, with no count. A stream that ends early throws EndOfStreamException.
	/// </summary>
	public class Reader
	{
		private readonly BinaryReader reader;

		public Reader(BinaryReader binaryReader)
		{
			reader = binaryReader;
		}

		#region Primitives

		public bool ReadBoolean() { return reader.ReadBoolean(); }
		public byte ReadByte() { return reader.ReadByte(); }
		public ushort ReadUInt16() { return reader.ReadUInt16(); }
		public int ReadInt32() { return reader.ReadInt32(); }
		public uint ReadUInt32() { return reader.ReadUInt32(); }
		public ulong ReadUInt64() { return reader.ReadUInt64(); }
		public double ReadDouble() { return reader.ReadDouble(); }

		/// <summary>
		/// Exactly count raw bytes.
		/// </summary>
		public byte[] ReadBytes(int count)
		{
			byte[] bytes = reader.ReadBytes(count);
			if (bytes.Length != count)
				throw new EndOfStreamException();
			return bytes;
		}

		public string ReadString()
		{
			int length = reader.ReadInt32();
			return length < 0 ? null : Writer.Latin1.GetString(ReadBytes(length));
		}

		#endregion

		#region Arrays

		private T[] ReadArray<T>(System.Func<T> read)
		{
			int count = reader.ReadInt32();
			if (count < 0)
				return null;
			T[] items = new T[count];
			for (int i = 0; i < count; i++)
				items[i] = read();
			return items;
		}

		public string[] ReadStringArray() { return ReadArray(ReadString); }
		public int[] ReadInt32Array() { return ReadArray(ReadInt32); }
		public uint[] ReadUInt32Array() { return ReadArray(ReadUInt32); }
		public uint[][] ReadUInt32ArrayArray() { return ReadArray(ReadUInt32Array); }
		public Api.AxisType[] ReadAxisTypeArray() { return ReadArray(ReadAxisType); }

		/// <summary>
		/// Any array of records, each filled by its own Read.
		/// </summary>
		public T[] ReadArray<T>() where T : IRead, new() { return ReadArray(Read<T>); }

		public Value[] ReadValueArray() { return ReadArray<Value>(); }
		public Label[] ReadLabelArray() { return ReadArray<Label>(); }
		public EdgeDimension[] ReadEdgeDimensionArray() { return ReadArray<EdgeDimension>(); }
		public CubeDimension[] ReadCubeDimensionArray() { return ReadArray<CubeDimension>(); }
		public RelationalFields[] ReadRelationalFieldsArray() { return ReadArray<RelationalFields>(); }
		public RelationalHierarchy[] ReadRelationalHierarchyArray() { return ReadArray<RelationalHierarchy>(); }
		public RelationalLink[] ReadRelationalLinkArray() { return ReadArray<RelationalLink>(); }
		public RollupItem[] ReadRollupItemArray() { return ReadArray<RollupItem>(); }
		public TransferCubeDimension[] ReadTransferCubeDimensionArray() { return ReadArray<TransferCubeDimension>(); }
		public RequestedPoint[] ReadRequestedPointArray(Api.Cube cube) { return ReadArray(() => Read(new RequestedPoint(cube))); }

		public FactPoint[] ReadFactPointArray()
		{
			return ReadArray(() => { FactPoint point = new FactPoint(); point.Read(this); return point; });
		}

		public GarroRen.Impl.UserSessionsArray ReadUserSessionArray()
		{
			GarroRen.Impl.UserSession[] sessions = ReadArray<GarroRen.Impl.UserSession>();
			if (sessions == null)
				return null;
			GarroRen.Impl.UserSessionsArray array = new GarroRen.Impl.UserSessionsArray();
			foreach (GarroRen.Impl.UserSession session in sessions)
				array.Add(session);
			return array;
		}

		#endregion

		#region Enums

		public OperationCode ReadOperationCode() { return (OperationCode)reader.ReadInt32(); }
		public OperationResult ReadOperationResult() { return (OperationResult)reader.ReadInt32(); }
		public RtResult ReadRtResult() { return (RtResult)reader.ReadInt32(); }
		public Api.MetaType ReadMetaType() { return (Api.MetaType)reader.ReadInt32(); }
		public Api.SecurityLevel ReadSecurityLevel() { return (Api.SecurityLevel)reader.ReadInt32(); }
		public Api.CubeType ReadCubeType() { return (Api.CubeType)reader.ReadInt32(); }
		public Api.AxisType ReadAxisType() { return (Api.AxisType)reader.ReadInt32(); }
		public Api.PrincipalType ReadSecurityGroupType() { return (Api.PrincipalType)reader.ReadInt32(); }
		public Api.TransferMethod ReadTransferMethod() { return (Api.TransferMethod)reader.ReadInt32(); }
		public MetaOperation ReadMetaOperation() { return (MetaOperation)reader.ReadInt32(); }
		public HierarchyOperation ReadHierarchyOperation() { return (HierarchyOperation)reader.ReadInt32(); }
		public ClientType ReadClientType() { return (ClientType)reader.ReadInt32(); }
		public RtConnectType ReadRtConnectType() { return (RtConnectType)reader.ReadInt32(); }
		public SyncType ReadSyncType() { return (SyncType)reader.ReadInt32(); }
		public SynchronizationType ReadSynchronizationType() { return (SynchronizationType)reader.ReadInt32(); }
		public GarroRen.Impl.SubsetType ReadSubsetType() { return (GarroRen.Impl.SubsetType)reader.ReadInt32(); }
		public TransferRange ReadTransferRange() { return (TransferRange)reader.ReadInt32(); }
		public DimensionLocation ReadDimensionLocation() { return (DimensionLocation)reader.ReadInt32(); }
		public ValueType ReadValueType() { return (ValueType)reader.ReadInt32(); }
		public VariantType ReadVariantType() { return (VariantType)reader.ReadInt32(); }

		#endregion

		#region Records

		/// <summary>
		/// Any record with a parameterless constructor, filled by its own Read.
		/// </summary>
		public T Read<T>() where T : IRead, new() { return Read(new T()); }

		private T Read<T>(T record) where T : IRead
		{
			record.Read(this);
			return record;
		}

		public ConnectionContext ReadConnectionContext() { return Read<ConnectionContext>(); }
		public Value ReadValue() { return Read<Value>(); }
		public Variant ReadVariant() { return Read<Variant>(); }
		public ParserError ReadParserError() { return Read<ParserError>(); }
		public RtInfo ReadRtInfo() { return Read<RtInfo>(); }
		public DispPoint ReadDispPoint() { return Read<DispPoint>(); }
		public IndexRange ReadIndexRange() { return Read<IndexRange>(); }
		public RelationalDimension ReadRelationalDimension() { return Read<RelationalDimension>(); }
		public RelationalFields ReadRelationalFields() { return Read<RelationalFields>(); }
		public DrillThroughInfo ReadDrillThroughInfo(Api.Cube cube) { return Read(new DrillThroughInfo(cube)); }

		public Edge ReadEdge()
		{
			Edge edge = new Edge();
			edge.Read(this);
			return edge;
		}

		/// <summary>
		/// The form Writer.Write(Api.DrillThroughRecord) sends; the point's members are looked up in
		/// the cube by id.
		/// </summary>
		public GarroRen.Impl.DrillThroughRecord ReadDrillThroughRecord(Api.Cube cube)
		{
			GarroRen.Impl.DrillThroughRecord record = new GarroRen.Impl.DrillThroughRecord(cube);
			record.Type = (Api.DrillThroughRecordType)reader.ReadInt32();
			record.Editable = ReadBoolean();
			record.Val = (Api.FactValue)ReadValue();
			record.SetCoordinateByIDs(ReadUInt32Array());
			foreach (GarroRen.Impl.DrillThroughDetail detail in ReadArray(() => new GarroRen.Impl.DrillThroughDetail() { Field = ReadString(), Val = ReadString(), Dimension = ReadBoolean() }))
				record.Details.Add(detail);
			return record;
		}

		public GarroRen.Impl.DrillThroughRecords ReadDrillThroughRecordArray(Api.Cube cube)
		{
			GarroRen.Impl.DrillThroughRecord[] records = ReadArray(() => ReadDrillThroughRecord(cube));
			if (records == null)
				return null;
			GarroRen.Impl.DrillThroughRecords array = new GarroRen.Impl.DrillThroughRecords();
			foreach (GarroRen.Impl.DrillThroughRecord record in records)
				array.Add(record);
			return array;
		}

		public BaseMetaData ReadMetaObject(Api.MetaType metaType)
		{
			return ReadMetaObject(metaType, 0);
		}

		/// <summary>
		/// The metadata record of the given type, with the optional sections the mask asks for.
		/// </summary>
		public BaseMetaData ReadMetaObject(Api.MetaType metaType, uint propertyMask)
		{
			switch (metaType)
			{
				case Api.MetaType.Cube: return Read(new Cube());
				case Api.MetaType.Dimension: return Read(new Dimension(propertyMask));
				case Api.MetaType.Member: return Read(new Member(propertyMask));
				case Api.MetaType.AliasGroup: return Read(new AliasGroup());
				case Api.MetaType.Alias: return Read(new Alias(propertyMask));
				case Api.MetaType.PropertyGroup: return Read(new PropertyGroup());
				case Api.MetaType.SecurityGroup: return Read(new SecurityGroup());
				case Api.MetaType.MetaSecurity: return Read(new MetaObjectSecurity(propertyMask));
				case Api.MetaType.DataSecurity: return Read(new DataSecurity(propertyMask));
				default: throw new System.NotSupportedException("No metadata record is read for " + metaType + ".");
			}
		}

		#endregion
	}
}
