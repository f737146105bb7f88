using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Settings for copying data from one cube to another; by default zero, aggregate and
	/// calculated cells are skipped.
	/// </summary>
	public class TransferCubeInfo : selroTo.Api.TransferCubeInfo, CubeTransition
	{
		protected CubeReference source, destination;
		protected selroTo.Api.TransferMethod transferMethod;
		protected bool skipZeros = true, skipAggregates = true, skipCalculated = true;
		protected string formula = string.Empty;

		/// <summary>
		/// Leaves source and destination null, so SourceCube and DestinationCube return null until
		/// the other constructor is used.
		/// </summary>
		public TransferCubeInfo() { }

		public TransferCubeInfo(Cube source, Cube destination)
		{
			this.source = new CubeReference(source);
			this.destination = new CubeReference(destination);
		}

		#region CubeTransition Members

		public selroTo.Api.TransferMethod TransferMethod
		{
			get { return transferMethod; }
			set { transferMethod = value; }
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
			get { return skipAggregates; }
			set { skipAggregates = value; }
		}

		public bool SkipCalculated
		{
			get { return skipCalculated; }
			set { skipCalculated = value; }
		}

		public string TransformationFormula
		{
			get { return formula; }
			// Null is stored as an empty string, so the getter never returns null.
			set { formula = (value == null) ? string.Empty : value; }
		}

		#endregion

		#region TransferCubeInfo Members

		public selroTo.Api.CubeReference SourceCube { get { return source; } }
		public selroTo.Api.CubeReference DestinationCube { get { return destination; } }

		#endregion
	}
}
