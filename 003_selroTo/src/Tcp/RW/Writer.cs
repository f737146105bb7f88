using System.Collections.Generic;
using System.IO;
using System.Text;
using selroTo.GarroRen;
using selroTo.Tcp.DTO;
using selroTo.Tcp.Operations;

namespace selroTo.Tcp.RW
{
	/// <summary>
	/// Writes the wire format that Reader reads back. Little-endian, through the BinaryWriter the
	/// connection hands in; bool is one byte; every enum is an Int32 (its number); a string is an
	/// Int32 byte count and then its ISO-8859-1 bytes (one per character), -1 for null; an array is
	/// an Int32 count and then its elements, -1 for null; a record is whatever its own Write sends.
	/// Only Write(byte[]) is raw, with no count.
	/// </summary>
	public class Writer
	{
		internal static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

		private readonly BinaryWriter writer;

		public Writer(BinaryWriter binaryWriter)
		{
			writer = binaryWriter;
		}

		/// <summary>
		/// Sends everything buffered so far; the reply can only come after it.
		/// </summary>
		public void Flush()
		{
			writer.Flush();
		}

		#region Primitives

		public void Write(bool value) { writer.Write(value); }
		public void Write(byte value) { writer.Write(value); }
		public void Write(ushort value) { writer.Write(value); }
		public void Write(int value) { writer.Write(value); }
		public void Write(uint value) { writer.Write(value); }
		public void Write(ulong value) { writer.Write(value); }
		public void Write(double value) { writer.Write(value); }

		/// <summary>
		/// Raw bytes with no count: the fixed-size payloads of Value and Variant.
		/// </summary>
		public void Write(byte[] rawBytes) { writer.Write(rawBytes); }

		public void Write(string value)
		{
			WriteString(value == null ? null : Latin1.GetBytes(value));
		}

		/// <summary>
		/// Bytes in the form of a string (Int32 count, then the bytes), e.g. the UTF-8 XML parameters
		/// of export and import. Reader.ReadBytes(Reader.ReadInt32()) reads them back.
		/// </summary>
		public void WriteString(byte[] bytes)
		{
			writer.Write(bytes == null ? -1 : bytes.Length);
			if (bytes != null)
				writer.Write(bytes);
		}

		#endregion

		#region Arrays

		private void WriteArray<T>(ICollection<T> items, System.Action<T> write)
		{
			writer.Write(items == null ? -1 : items.Count);
			if (items != null)
				foreach (T item in items)
					write(item);
		}

		public void Write(string[] values) { WriteArray(values, Write); }
		public void Write(int[] values) { WriteArray(values, Write); }
		public void Write(uint[] values) { WriteArray(values, Write); }
		public void Write(uint[][] values) { WriteArray(values, Write); }
		public void Write(Api.AxisType[] values) { WriteArray(values, Write); }

		/// <summary>
		/// Any array of records: CubeDimension, Label, EdgeDimension, Value, RequestedPoint...
		/// </summary>
		public void Write<T>(T[] records) where T : IWrite { WriteArray(records, record => record.Write(this)); }

		public void Write(FactPoint[] points) { WriteArray(points, point => point.Write(this)); }

		/// <summary>
		/// A subset's members, as the UInt32 array of their ids.
		/// </summary>
		public void Write(IEnumerable<InternalObject> objects)
		{
			List<uint> ids = new List<uint>();
			foreach (InternalObject obj in objects)
				ids.Add(obj.InternalId);
			Write(ids.ToArray());
		}

		/// <summary>
		/// A cube's dimensions as loaded, in the form of Write(CubeDimension[]).
		/// </summary>
		internal void Write(GarroRen.Impl.CubeDimensions dimensions, bool useAggregation)
		{
			List<CubeDimension> dtos = new List<CubeDimension>();
			foreach (Api.CubeDimension dimension in dimensions)
				dtos.Add(new CubeDimension(((InternalObject)dimension).InternalId, useAggregation));
			Write(dtos.ToArray());
		}

		#endregion

		#region Enums

		public void Write(OperationCode value) { writer.Write((int)value); }
		public void Write(OperationResult value) { writer.Write((int)value); }
		public void Write(RtResult value) { writer.Write((int)value); }
		public void Write(Api.MetaType value) { writer.Write((int)value); }
		public void Write(Api.SecurityLevel value) { writer.Write((int)value); }
		public void Write(Api.CubeType value) { writer.Write((int)value); }
		public void Write(Api.AxisType value) { writer.Write((int)value); }
		public void Write(Api.PrincipalType value) { writer.Write((int)value); }
		public void Write(Api.TransferMethod value) { writer.Write((int)value); }
		public void Write(MetaOperation value) { writer.Write((int)value); }
		public void Write(HierarchyOperation value) { writer.Write((int)value); }
		public void Write(ClientType value) { writer.Write((int)value); }
		public void Write(RtConnectType value) { writer.Write((int)value); }
		public void Write(SyncType value) { writer.Write((int)value); }
		public void Write(SynchronizationType value) { writer.Write((int)value); }
		public void Write(GarroRen.Impl.SubsetType value) { writer.Write((int)value); }
		public void Write(TransferRange value) { writer.Write((int)value); }
		public void Write(DimensionLocation value) { writer.Write((int)value); }
		public void Write(ValueType value) { writer.Write((int)value); }
		public void Write(VariantType value) { writer.Write((int)value); }

		#endregion

		#region Records

		public void Write(IWrite record) { record.Write(this); }

		public void Write(Edge edge) { edge.Write(this); }

		/// <summary>
		/// A drill-through record: Int32 type, bool editable, its value as a Value record, the ids of
		/// its point's members (UInt32 array), then its details (Int32 count; each field name, value
		/// and a bool telling a dimension field).
		/// </summary>
		public void Write(Api.DrillThroughRecord record)
		{
			writer.Write((int)record.Type);
			Write(record.Editable);
			Write((Value)record.Val);
			List<uint> ids = new List<uint>();
			foreach (Api.CubeMember member in record.Point)
				ids.Add(((InternalObject)member).InternalId);
			Write(ids.ToArray());
			List<Api.DrillThroughDetail> details = new List<Api.DrillThroughDetail>(record.Details);
			WriteArray(details, detail => { Write(detail.Field); Write(detail.Val); Write(detail.Dimension); });
		}

		public void Write(Api.DrillThroughRecords records)
		{
			WriteArray(records == null ? null : new List<Api.DrillThroughRecord>(records), Write);
		}

		#endregion
	}
}
