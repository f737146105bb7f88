/*
 * Builds the request payload for moving or exporting fact data between cubes. Each
 * TransferCubeDimension names a dimension, whether it belongs to the source or the destination
 * cube, and either all of its members or an explicit subset of member ids. TransferCubeData
 * bundles those entries with the skip flags, the transformation formula and the export file name.
 * Its constructors flatten the API transfer and export descriptions into this form, and Write and
 * Read move it in one fixed order.
 */
using selroTo.Api;
using selroTo.Tcp;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	/// <summary>
	/// One dimension's part of a transfer. The constructors below fill MemberIds only for SUBSET;
	/// with ALL it stays the empty array.
	/// </summary>
	public class TransferCubeDimension : selroTo.Tcp.RW.IWrite, selroTo.Tcp.RW.IRead
	{

		public uint DimensionId
		{
			get
			{
				return dimensionId;
			}
			set
			{
				dimensionId = value;
			}
		}

		public TransferRange TransferRange
		{
			get
			{
				return transferRange;
			}
			set
			{
				transferRange = value;
			}
		}

		public DimensionLocation Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		public uint[] MemberIds
		{
			get
			{
				return memberIds;
			}
			set
			{
				memberIds = value;
			}
		}

		/// <summary>
		/// The field order here is the wire format, and Read mirrors it one to one.
		/// </summary>
		public void Write(selroTo.Tcp.RW.Writer writer)
		{
			writer.Write(DimensionId);
			writer.Write(TransferRange);
			writer.Write(Location);
			writer.Write(MemberIds);
		}

		public void Read(selroTo.Tcp.RW.Reader reader)
		{
			DimensionId = reader.ReadUInt32();
			TransferRange = reader.ReadTransferRange();
			Location = reader.ReadDimensionLocation();
			MemberIds = reader.ReadUInt32Array();
		}

		private uint dimensionId;
		private TransferRange transferRange;
		private DimensionLocation location = DimensionLocation.DESTINATIONCUBE;
		private uint[] memberIds = new uint[0];
	}

	public class TransferCubeData : selroTo.Tcp.RW.IWrite, selroTo.Tcp.RW.IRead
	{
		public TransferCubeData()
			: base()
		{ }
		
		/// <summary>
		/// Copies the settings that transfers and exports share. The dimension list is filled by
		/// the public constructors that chain here.
		/// </summary>
		protected TransferCubeData(CubeTransition param)
			: this()
		{
			this.TransferMethod = param.TransferMethod;
			this.SkipZeros = param.SkipZeros;
			this.SkipAggregates = param.SkipAggregates;
			this.SkipCalculated = param.SkipCalculated;		
			this.TransformationFormula = param.TransformationFormula;		
		}

		public TransferCubeData(TransferCubeInfo transferParam) 
			: this( (CubeTransition) transferParam)
		{
			// Source dimensions fill the array first and destination dimensions follow, sharing
			// one counter. With 3 source and 2 destination dimensions, indices 0-2 are SOURCECUBE
			// and indices 3-4 are DESTINATIONCUBE.
			int dimensionsCounter = 0;
			this.TransferCubeDimensions = new TransferCubeDimension[transferParam.SourceCube.Dimensions.Count + transferParam.DestinationCube.Dimensions.Count];
					
			foreach(DimensionReference sourceDimension in transferParam.SourceCube.Dimensions)
			{
				TransferCubeDimension dimension = new TransferCubeDimension();
				dimension.DimensionId = ((selroTo.GarroRen.InternalObject)sourceDimension.Dimension).InternalId;
				dimension.Location = DimensionLocation.SOURCECUBE;				
				// A null or empty member list means the whole dimension (ALL). Otherwise the
				// members' internal ids are copied in list order as a SUBSET.
				if (sourceDimension.Members != null && sourceDimension.Members.Count > 0 )				
				{
					dimension.TransferRange = TransferRange.SUBSET;
					dimension.MemberIds = new uint[sourceDimension.Members.Count];
					for(int mem=0;mem<sourceDimension.Members.Count;mem++)
						dimension.MemberIds[mem] = ((selroTo.GarroRen.InternalObject)sourceDimension.Members[mem]).InternalId;
				}
				else
				{
					dimension.TransferRange = TransferRange.ALL;					
				}

				this.TransferCubeDimensions[dimensionsCounter++] = dimension;
			}
			
			// Follows the same rules as the source loop, but each entry is tagged DESTINATIONCUBE.
			foreach(DimensionReference destinationDimension in transferParam.DestinationCube.Dimensions)
			{
				TransferCubeDimension dimension = new TransferCubeDimension();
				dimension.DimensionId = ((selroTo.GarroRen.InternalObject)destinationDimension.Dimension).InternalId;
				dimension.Location = DimensionLocation.DESTINATIONCUBE;
				if (destinationDimension.Members != null && destinationDimension.Members.Count > 0 )				
				{
					dimension.TransferRange = TransferRange.SUBSET;
					dimension.MemberIds = new uint[destinationDimension.Members.Count];
					for(int mem=0;mem<destinationDimension.Members.Count;mem++)
						dimension.MemberIds[mem] = ((selroTo.GarroRen.InternalObject)destinationDimension.Members[mem]).InternalId;
				}
				else
				{
					dimension.TransferRange = TransferRange.ALL;					
				
				}

				this.TransferCubeDimensions[dimensionsCounter++] = dimension;
			}

		}

		/// <summary>
		/// An export reads from one cube only, so every entry is tagged SOURCECUBE. An empty member
		/// list again means ALL.
		/// </summary>
		public TransferCubeData(ExportFactDataInfo exportParam)
			: this( (CubeTransition) exportParam)
		{
			this.TransferCubeDimensions = new TransferCubeDimension[exportParam.ExportInfo.Count];
			int dimensionsCounter = 0;
			foreach(CubeDimensionExportInfo dimExportInfo in exportParam.ExportInfo)
			{
				TransferCubeDimension dimension = new TransferCubeDimension();
				dimension.DimensionId = ((selroTo.GarroRen.InternalObject)dimExportInfo.Dimension).InternalId;
				dimension.Location = DimensionLocation.SOURCECUBE;
				if (dimExportInfo.Members.Count > 0)
				{
					dimension.TransferRange = TransferRange.SUBSET;					
					dimension.MemberIds = new uint[dimExportInfo.Members.Count];
					for (int mem=0; mem<dimension.MemberIds.Length; mem++)
						dimension.MemberIds[mem] = ((selroTo.GarroRen.InternalObject)dimExportInfo.Members[mem]).InternalId;
				}
				else
				{
					dimension.TransferRange = TransferRange.ALL;					
				}

				this.TransferCubeDimensions[dimensionsCounter++] = dimension;

			}

		}
		

		public TransferMethod TransferMethod
		{
			get
			{
				return transferMethod;
			}
			set
			{
				transferMethod = value;
			}
		}

		public bool SkipZeros
		{
			get
			{
				return skipZeros;
			}
			set
			{
				skipZeros = value;
			}
		}

		public bool SkipAggregates
		{
			get
			{
				return skipAggregates;
			}
			set
			{
				skipAggregates = value;
			}
		}

		public bool SkipCalculated
		{
			get
			{
				return skipCalculated;
			}
			set
			{
				skipCalculated = value;
			}
		}

		public string TransformationFormula
		{
			get
			{
				return transformationFormula;
			}
			set
			{
				transformationFormula = value;
			}
		}

		public string ExportFileName
		{
			get
			{
				return exportFileName;
			}
			set
			{
				exportFileName = value;
			}
		}

		public TransferCubeDimension[] TransferCubeDimensions
		{
			get
			{
				return transferCubeDimensions;
			}
			set
			{
				transferCubeDimensions = value;
			}
		}

		public void Write(selroTo.Tcp.RW.Writer writer)
		{
			writer.Write(TransferMethod);
			writer.Write(SkipZeros);					
			writer.Write(SkipAggregates);				
			writer.Write(SkipCalculated);
			writer.Write(TransformationFormula);		
			// No constructor here sets ExportFileName, so it is sent empty unless a caller assigns
			// it.
			writer.Write(ExportFileName);
			writer.Write(this.TransferCubeDimensions);
		}

		public void Read(selroTo.Tcp.RW.Reader reader)
		{
			TransferMethod = reader.ReadTransferMethod();
			SkipZeros = reader.ReadBoolean();
			SkipAggregates = reader.ReadBoolean();
			SkipCalculated = reader.ReadBoolean();
			TransformationFormula = reader.ReadString();
			ExportFileName = reader.ReadString();
			TransferCubeDimensions = reader.ReadTransferCubeDimensionArray();
		}

		private TransferMethod transferMethod;
		/// <summary>
		/// The skip flags default to true only for the parameterless constructor. The
		/// CubeTransition-based constructors overwrite them from their parameter.
		/// </summary>
		private bool skipZeros = true;
		private bool skipAggregates = true;
		private bool skipCalculated = true;
		private string transformationFormula = string.Empty;
		private string exportFileName = string.Empty;
		private TransferCubeDimension[] transferCubeDimensions = new TransferCubeDimension[0];
    }
}
