using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Rebuild options and outcome; metadata and hierarchies are rebuilt by default.
	/// </summary>
	public class RebuildCubeInfo : selroTo.Api.RebuildCubeInfo
	{
		private bool addMetaData = true;
		private bool rebuildHierarchies = true;
		private bool rebuildMetaData = true;
		/// <summary>
		/// The two record counts start at -1, which keeps "not reported" apart from a real count of
		/// zero.
		/// </summary>
		private int recordFailCount = -1;
		private int recordPassCount = -1;
		/// <summary>
		/// Success starts true and stays so unless something sets it to false.
		/// </summary>
		private bool success = true;
		private CubeReferences cubeRefs = new CubeReferences();
        
		public bool AddMetaData
		{
			get { return addMetaData; }
			set { addMetaData = value; }
		}
        
		public bool RebuildHierarchies
		{
			get { return rebuildHierarchies; }
			set { rebuildHierarchies = value; }
		}
        
		public bool RebuildMetaData
		{
			get { return rebuildMetaData; }
			set { rebuildMetaData = value; }
		}
        
		public int RecordFailCount
		{
			get { return recordFailCount; }
			set { recordFailCount = value; }
		}
        
		public int RecordPassCount
		{
			get { return recordPassCount; }
			set { recordPassCount = value; }
		}
        
		public bool Success
		{
			get { return success; }
			set { success = value; }
		}

		public virtual selroTo.Api.CubeReferences Cubes
		{
			get { return cubeRefs; }
		}
	}
}
