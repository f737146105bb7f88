using System;
using System.Collections;
using selroTo.Api;

namespace selroTo.ReportingObjects
{
	/// <summary>
	/// Holds one member id per cube dimension, indexed by dimension position, so a cell point can
	/// be built up by dimension id.
	/// </summary>
	public class Coordinates
	{
		private  Cube m_Cube;
		protected Hashtable m_htDims;
		protected string[] m_aFactPoint;

		/// <summary>
		/// The dimension-id table maps each id to its position in the cube's dimension order; a
		/// duplicate id would make Hashtable.Add throw.
		/// </summary>
		public Coordinates(Cube cube)
		{
			m_Cube = cube; 
			// Create Hashtable to have quick check of the dimensions
			m_htDims = new Hashtable(m_Cube.Dimensions.Count);
			// Create array of the fact point
			m_aFactPoint = new string[m_Cube.Dimensions.Count];
			int i = 0;
			foreach (Dimension dim in m_Cube.Dimensions)
				m_htDims.Add(dim.Id, i++);
		}


		/// <summary>
		/// Shares the source's array rather than copying it, so later edits through either object
		/// show in both.
		/// </summary>
		internal Coordinates(Coordinates source) : this(source.Cube)
		{
			m_aFactPoint = source.m_aFactPoint;
			
			// Only a fully filled source is accepted.
			if (!CheckCorrect())
				throw new ReportException("exCoordEmptySource");
		}


		public Cube Cube
		{
			get 
			{
				return m_Cube;
			}
		}

		public bool IsCorrect
		{
			get
			{
				return CheckCorrect();
			}
		}

		/// <summary>
		/// Unknown dimension ids read as an empty string and are ignored on write.
		/// </summary>
		public string this[string index]
		{
			get
			{
				if (m_htDims[index] != null)
					return m_aFactPoint[(int)m_htDims[index]];

				return String.Empty;
			}
			set
			{
				if (m_htDims[index] != null)
					m_aFactPoint[(int)m_htDims[index]] = value;
			}
		}

		/// <summary>
		/// Dimensions with no id stay unset in the returned point.
		/// </summary>
		public Coordinate FactPoint
		{
			get
			{
				Coordinate p = m_Cube.CreateCoordinate();

				// Construct the point
				for (int i = 0; i < m_aFactPoint.Length; ++i)
				{
					string id = m_aFactPoint[i];
					
					if (!String.IsNullOrEmpty(id))
						p[i] = m_Cube.Dimensions[i].Members[id];
				}                    
				return p;
			}
		}

		/// <summary>
		/// Returns the live array, so changes made by callers alter this object.
		/// </summary>
		public string[] FactPointArray
		{
			get
			{
				return m_aFactPoint;
			}
		}

		/// <summary>
		/// Each value must be a Meta; keys that are not dimension ids are skipped by the indexer.
		/// </summary>
		public void BulkInit(Hashtable ht)
		{
			if (ht == null)
				return;

			foreach (string i in ht.Keys) 
			{
				this[i] = ((Meta)ht[i]).Id;
			}
		}


		/// <summary>
		/// Every dimension must have a non-blank id, so a cube with no dimensions counts as
		/// correct.
		/// </summary>
		private bool CheckCorrect()
		{
			bool bResult = true;
			
			foreach (string s in m_aFactPoint)
				if (s == null || s.Trim().Length == 0)
					{
						bResult = false;
						break;
					}
			return bResult;
		}

		#region Overloads of Object
		// in order for the hashtable to work correctly, we must overload these two methods
		
		public override bool Equals(Object obj)
		{
			//check for null, and two different types
			if (obj == null || this.GetType() != obj.GetType()) 
				return false;
			
			//cast it to the correct type now that we know it is safe
			Coordinates r = ((Coordinates)obj);

			// Cubes are compared by reference; the arrays have equal length because both follow
			// the same cube's dimension count.
			if (r != null && r.Cube == m_Cube)
			{
				for (int i = 0; i < this.m_aFactPoint.Length; i++)
				{
					if (this.m_aFactPoint[i] != r.m_aFactPoint[i])
						return false;
				}
			}
			else
				return false;

			return true; 
		}

		/// <summary>
		/// XOR of the ids ignores their order, so points holding the same ids in different
		/// dimensions hash alike, while Equals still tells them apart.
		/// </summary>
		public override int GetHashCode()
		{
			int nRetVal = 0;

			for (int i = 0; i < this.m_aFactPoint.Length; i++)
				if (m_aFactPoint[i] != null)
					nRetVal ^= m_aFactPoint[i].GetHashCode();
				
			return nRetVal;
		}
		#endregion
	}
}
