/*
 * Per-row flags stored in the ExtraDrillInfo column of drill-through tables: whether the record
 * has a point, whether it is editable, and whether it is a value record rather than the original
 * row.
 */
namespace selroTo.ReportingObjects
{
	public struct ExtraDrillInfo
	{
		private bool hasPoint;
		private bool editable;
		private bool isValue;

		public ExtraDrillInfo(bool hasPoint, bool editable, bool isValue)
		{
			this.hasPoint = hasPoint;
			this.editable = editable;
			this.isValue = isValue;
		}

		public bool HasPoint
		{
			get { return hasPoint; }
		}

		public bool Editable
		{
			get { return editable; }
		}

		public bool IsValue
		{
			get	{ return isValue;}
		}
	}
}
