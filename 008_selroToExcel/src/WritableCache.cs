/*
 * WritableCache records which fact points of each cube are editable, as a per-cube Hashtable from
 * FPKey to true. FPKey wraps an int array, with a hash computed once at construction and equality
 * checked element by element. The Coordinate overloads build that array by hashing each member's
 * Id.
 */
namespace selroTo.Excel
{
	using System.Collections;
	using Api;

	internal class FPKey
	{
		int[] m_Data;
		int m_nHashCode;

		/// <summary>
		/// The array is kept by reference, so changing it later would leave the stored hash out of
		/// date.
		/// </summary>
		public FPKey(int[] aMemberIdxs)
		{
			m_Data = aMemberIdxs;
			CalcHash(aMemberIdxs);
		}

		/// <summary>
		/// Both length and order count. For [2,5]: start at 2, then 2*3+2=8, then sum 7 and
		/// 8*(6&lt;&lt;1)+7=103. An empty array hashes to 0.
		/// </summary>
		private void CalcHash(int[] aNumbers)
		{
			int nLen = aNumbers.Length;
			m_nHashCode = nLen;

			int nSum = 0;
			for (int i = 0; i < nLen; i++)
			{
				nSum += aNumbers[i];
				m_nHashCode = m_nHashCode * ((aNumbers[i] + 1) << i) + nSum;
			}
		}
		#region Overrides 

		public override int GetHashCode()
		{
			return m_nHashCode;
		}

		public override bool Equals(object obj)
		{
			FPKey pKey = obj as FPKey;

			if (pKey == null)
				return false;

			int nCount = m_Data.Length;
			if (nCount != pKey.m_Data.Length)
				return false;

			for (int i = 0; i < nCount; i++)
			{
				if (m_Data[i] != pKey.m_Data[i])
					return false;
			}

			return true;
		}
		#endregion
	}

	internal class WritableCache  
	{
		private Hashtable m_htCubeToWritable;

		public WritableCache()
		{
			m_htCubeToWritable = new Hashtable();
		}

		public void Renew()
		{
	       m_htCubeToWritable.Clear();
		}

		public void SetWritable(Cube c, Coordinate fdp, FactData fdValue)
		{
			// Non-editable values are skipped, so only editable points are ever recorded.
			if (!fdValue.Editable)
				return;

			int[]  memberHash = FillKey(fdp);
			this.SetWritable(c, memberHash, fdValue);
		}
		
		public void SetWritable(Cube c, int[] iaMemberHash, FactData fdValue)
		{
			if (!fdValue.Editable)
				return;

			int[] memberHash   = iaMemberHash;

			// The per-cube table is created on the first editable value for that cube.
			Hashtable htMemberWritable = m_htCubeToWritable[c] as Hashtable;

			if (htMemberWritable == null)
			{
				htMemberWritable = new Hashtable();
				this.m_htCubeToWritable.Add(c, htMemberWritable);
			}

			FPKey pKey = new FPKey(memberHash);

			// Adding a point that is already present does nothing.
			if (!htMemberWritable.ContainsKey(pKey))
				htMemberWritable.Add(pKey, true);
		}

		private int[] FillKey (Coordinate cp)
		{
			int[] keys = new int[cp.Count];

			for (int i=0; i<cp.Count; i++)
			{
				Member cm = cp[i];
				// A null member contributes 0 to the key.
				keys[i] = (cm == null) ?  0 : cm.Id.GetHashCode();
			}

			return keys;
		}

		/// <summary>
		/// A cube that has no recorded editable points is never writable.
		/// </summary>
		public bool IsWritable(Cube c, Coordinate fdp)
		{
			Hashtable htMemberWritable = m_htCubeToWritable[c] as Hashtable;
			if (htMemberWritable == null)
				return false;

			int [] memberHash= FillKey(fdp);
			FPKey pKey = new FPKey(memberHash);

			if (htMemberWritable.ContainsKey(pKey))
				return true;

			return false;
		}
	}
}
