/*
 * Gathers the settings for exporting a cube's fact data: the cube, a transfer method, three skip
 * flags that start true, a transformation formula that starts empty, and per-dimension export info
 * built from the cube. It inherits the output stream or file and cancellation from
 * BaseExportParams. Its COM interface forwards to the same properties, converting TransferMethod
 * by number and casting the cube and collection to their COM types.
 */
using System;
using System.Runtime.InteropServices;
using selroTo.Api;
using selroTo.Arrays;
namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(obneDor._CancelationEvent))]
	[ComDefaultInterface(typeof(obneDor._ExportFactDataInfo))]
	public class ExportFactDataInfo : BaseExportParams,
										selroTo.Api.ExportFactDataInfo, obneDor._ExportFactDataInfo
	{
		selroTo.Api.Cube cube = null;
		/// <summary>
		/// Left at the enum's zero value until set.
		/// </summary>
		TransferMethod transferMethod;
		bool skipZeros = true;
		bool skipAggregates = true;
		bool skipCalculated = true;
		string transformationFormula = string.Empty;
		
		selroTo.Arrays.CubeDimensionExportInfosCollection exportInfo;
		public ExportFactDataInfo(selroTo.Api.Cube cube)
		{
			// A null cube is rejected at once with a NullReferenceException, before the export
			// info collection is built from it.
			if(cube == null)
				throw new NullReferenceException();
			this.cube = cube;
			exportInfo = new selroTo.Arrays.CubeDimensionExportInfosCollection(cube);
		}
		#region IDataInfo Members
		public selroTo.Api.Cube Cube
		{
			get
			{
				return cube;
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
		public selroTo.Api.CubeDimensionExportInfosCollection ExportInfo
		{
			get
			{
				return exportInfo;
			}
		}
		#endregion

		#region _ExportFactDataInfo Members

		string obneDor._ExportFactDataInfo.OutputFile
		{
			get
			{
				// The COM OutputFile goes to the inherited property, so both interfaces see one
				// value.
				return base.OutputFile;
			}
			set
			{
				base.OutputFile = value;
			}
		}

		obneDor._Cube obneDor._ExportFactDataInfo.Cube
		{
			get
			{
				return (obneDor._Cube)Cube;
			}
		}

		obneDor.CubeDimensionExportInfosCollection obneDor._ExportFactDataInfo.ExportInfo
		{
			get
			{
				return (obneDor.CubeDimensionExportInfosCollection)ExportInfo;
			}
		}

		obneDor.TransferMethod obneDor._ExportFactDataInfo.TransferMethod
		{
			get
			{
				return (obneDor.TransferMethod)TransferMethod;
			}
			set
			{
				TransferMethod = (selroTo.Api.TransferMethod)value;
			}
		}

		#endregion
	}
}
