using System;
using selroTo.Api.FactoryHelper;
using System.Runtime.InteropServices;

namespace selroTo.Api {
	/// <summary>
	/// Transfer method type
	/// </summary>
	[ComVisible(false)]
	public enum TransferMethod
	{
		/// <summary>
		/// The members have no explicit values, so they are numbered 0 to 3 in the order shown;
		/// reordering them changes those values.
		/// </summary>
		Set,
		Accumulate,
		Clear,
		Transform
	}

	/// <summary>
	/// Transfer cube info
	/// </summary>
	[ComVisible(false)]
	public interface TransferCubeInfo : selroTo.Api.CubeTransition
	{
		/// <summary>
		/// Reference to source cube
		/// </summary>
		CubeReference SourceCube
		{
			get;
		}

		/// <summary>
		/// Reference to destination cube
		/// </summary>
		CubeReference DestinationCube
		{
			// Both source and destination are read-only references.
			get;
		}
	}

	/// <summary>
	/// Xml export meta data info
	/// </summary>
	[ComVisible(false)]
	public interface XmlExportMetaDataInfo : IDisposable, selroTo.Api.CancelationParameter, selroTo.Api.BaseExportParams
	{
		/// <summary>
		/// Gets the export parameters
		/// </summary>
		ExportParams ExportParams
		{
			// IDisposable is inherited, so callers should dispose these parameters once the export
			// is done.
			get;
		}
	}
}
