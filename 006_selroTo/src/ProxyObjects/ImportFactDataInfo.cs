/*
 * Holds the settings for importing fact data into a cube: the target cube, an import operation, a
 * field delimiter defaulting to tab, and per-dimension destination info built from the cube. Input
 * and log targets and cancellation come from BaseImportParams. The COM interface forwards to the
 * same members, turning the delimiter into a one-character string and converting the operation
 * enum by number.
 */
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using selroTo.Api;
using selroTo.Arrays;

namespace selroTo.ProxyObjects
{
	[ComVisible(true)]
	[ComSourceInterfaces(typeof(obneDor._CancelationEvent))]
	[ComDefaultInterface(typeof(obneDor._ImportFactDataInfo))]
	public class ImportFactDataInfo : BaseImportParams ,selroTo.Api.ImportFactDataInfo, obneDor._ImportFactDataInfo
	{
		selroTo.Api.Cube cube = null;
		char delimiter = '\t';
		/// <summary>
		/// Starts at the enum's zero value until set.
		/// </summary>
		ImportOperation importOperation;
		selroTo.Arrays.DestinationDimensionInfos destDimsInfo;

		/// <summary>
		/// The destination info is created once, here, from the cube, and has no setter.
		/// </summary>
		public ImportFactDataInfo(selroTo.Api.Cube cube)
		{
			this.cube = cube;
			destDimsInfo = new selroTo.Arrays.DestinationDimensionInfos(cube);
		}
		#region IDataInfo Members
		public selroTo.Api.Cube Cube
		{
			get
			{
				return cube;
			}
		}

		public ImportOperation Operation
		{
			get
			{
				return importOperation;
			}

			set
			{
				importOperation = value;
			}
		}

		public char Delimiter
		{
			get
			{
				return delimiter;
			}
			set
			{
				delimiter = value;
			}
		}

		public selroTo.Api.DestinationDimensionInfos DestinationDimensions
		{
			get
			{
				return destDimsInfo;
			}
		}

		#endregion

		#region _IDataInfo Members

		string obneDor._ImportFactDataInfo.Delimiter
		{
			get
			{
				return Delimiter.ToString();
			}
			set
			{
				// Keeps only the first character of the COM string; an empty string throws
				// IndexOutOfRangeException.
				Delimiter = value[0];
			}
		}

		string obneDor._ImportFactDataInfo.InputFile
		{
			get
			{
				return base.InputFile;
			}
			set
			{
				base.InputFile = value;
			}
		}

		string obneDor._ImportFactDataInfo.LogFile
		{
			get
			{
				return base.LogFile;
			}
			set
			{
				base.LogFile = value;
			}
		}

		obneDor._Cube obneDor._ImportFactDataInfo.Cube
		{
			get
			{
				return (obneDor._Cube)Cube;
			}
		}

		obneDor.DestinationDimensionInfos obneDor._ImportFactDataInfo.DestinationDimensions
		{
			get
			{
				return (obneDor.DestinationDimensionInfos)DestinationDimensions;
			}
		}

		obneDor.ImportOperation obneDor._ImportFactDataInfo.Operation
		{
			get
			{
				return (obneDor.ImportOperation)Operation;
			}
			set
			{
				Operation = (selroTo.Api.ImportOperation)value;
			}
		}

		#endregion
	}
}
