/*
 * Slice operations. Each class writes its constructor arguments from Output in a fixed order,
 * reads the server's reply in Input and exposes it through read-only properties.
 * QuerySliceEdgesOperation and DeleteQuerySliceOperation send no payload. The Olap slice classes
 * send a cube name and a slice name first, then their own selector, and get back a single Variant.
 */
using System.Net.Sockets;

using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;
using selroTo.Api;
using selroTo.ProxyObjects;
using selroTo.GarroRen;


namespace selroTo.Tcp.Operations
{
	/// <summary>
	/// Fetches the three edges of the query slice. The reply is a flag followed, only when it is
	/// true, by the page, row and column edges.
	/// </summary>
	public class QuerySliceEdgesOperation : Operation
	{
		bool result;
		Edge pageEdge;
		Edge rowEdge;
		Edge columnEdge;

		public QuerySliceEdgesOperation(): base(OperationCode.DO_QUERYSLICEEDGES)
		{
		}

		protected override void Output(Writer writer)
		{
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			if(result)
			{
				// Edges are taken in stream order, so reordering these reads would assign them to
				// the wrong properties. After a false flag, all three keep their defaults.
				pageEdge = reader.ReadEdge();
				rowEdge = reader.ReadEdge();
				columnEdge = reader.ReadEdge();
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}

		public Edge PageEdge
		{
			get
			{
				return pageEdge;
			}
		}

		public Edge RowEdge
		{
			get
			{
				return rowEdge;
			}
		}

		public Edge ColumnEdge
		{
			get
			{
				return columnEdge;
			}
		}
	}

	/// <summary>
	/// The request has no payload, and Result is the server's single boolean.
	/// </summary>
	public class DeleteQuerySliceOperation : Operation
	{
		bool result;

		public DeleteQuerySliceOperation() : base(OperationCode.DO_DELETEQUERYSLICE)
		{
		}

		protected override void Output(Writer writer)
		{
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}
	}

	/// <summary>
	/// Returns the count for one slice axis as a Variant. There is no separate success flag, so
	/// that Variant is the whole reply.
	/// </summary>
	public class OlapSliceAxisCountOperation : Operation
	{
		private readonly string cubeName;
		private readonly string sliceName;
		private readonly AxisType fieldPosition;
		private Variant axisCount;

		public OlapSliceAxisCountOperation(string cubeName, string sliceName, AxisType fieldPosition)
			: base(OperationCode.DO_OLAPSLICEAXISCOUNT)
		{
			this.cubeName = cubeName;
			this.sliceName = sliceName;
			this.fieldPosition = fieldPosition;
		}

		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(sliceName);
			// The axis goes last, after the cube and slice names.
			writer.Write(fieldPosition);
		}

		protected override void Input(Reader reader)
		{
			axisCount = reader.ReadVariant();
		}

		public Variant AxisCount
		{
			get
			{
				return axisCount;
			}
		}
	}

	public class OlapSliceAxisDimensionNameOperation : Operation
	{
		private readonly string cubeName;
		private readonly string sliceName;
		private readonly AxisType fieldPosition;
		/// <summary>
		/// Index of the dimension on the chosen axis, written as a uint after the axis value.
		/// </summary>
		private readonly uint dimensionIndex;
		private Variant dimensionName;

		public OlapSliceAxisDimensionNameOperation(string cubeName, string sliceName, AxisType fieldPosition,
			uint dimensionIndex)
			: base(OperationCode.DO_OLAPSLICEAXISDIMENSIONNAME)
		{
			this.cubeName = cubeName;
			this.sliceName = sliceName;
			this.fieldPosition = fieldPosition;
			this.dimensionIndex = dimensionIndex;
		}

		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(sliceName);
			writer.Write(fieldPosition);
			writer.Write(dimensionIndex);
		}

		protected override void Input(Reader reader)
		{
			dimensionName = reader.ReadVariant();
		}

		public Variant DimensionName
		{
			get
			{
				return dimensionName;
			}
		}
	}

	/// <summary>
	/// Sends cube, slice and dimension names and receives the page member name as a Variant.
	/// </summary>
	public class OlapSlicePageMemberOperation : Operation
	{
		private readonly string cubeName;
		private readonly string sliceName;
		private readonly string dimensionName;
		private Variant memberName;

		public OlapSlicePageMemberOperation(string cubeName, string sliceName, string dimensionName)
			: base(OperationCode.DO_OLAPSLICEPAGEMEMBER)
		{
			this.cubeName = cubeName;
			this.sliceName = sliceName;
			this.dimensionName = dimensionName;
		}

		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(sliceName);
			writer.Write(dimensionName);
		}

		protected override void Input(Reader reader)
		{
			memberName = reader.ReadVariant();
		}

		public Variant MemberName
		{
			get
			{
				return memberName;
			}
		}
	}

	/// <summary>
	/// Uses the same request layout as the page-member query (cube, slice and dimension names) and
	/// receives the subset name as a Variant.
	/// </summary>
	public class OlapSliceSubsetNameOperation : Operation
	{
		private readonly string cubeName;
		private readonly string sliceName;
		private readonly string dimensionName;
		private Variant subsetName;

		public OlapSliceSubsetNameOperation(string cubeName, string sliceName, string dimensionName)
			: base(OperationCode.DO_OLAPSLICESUBSETNAME)
		{
			this.cubeName = cubeName;
			this.sliceName = sliceName;
			this.dimensionName = dimensionName;
		}

		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(sliceName);
			writer.Write(dimensionName);
		}

		protected override void Input(Reader reader)
		{
			subsetName = reader.ReadVariant();
		}

		public Variant SubsetName
		{
			get
			{
				return subsetName;
			}
		}
	}
}
