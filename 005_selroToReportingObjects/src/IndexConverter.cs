/*
 * Maps an index within a range to an index at a lower level. ToLower subtracts the Delta of each
 * child range whose internal upper index lies below the index. For a member node it first adds the
 * node's internal lower index and hierarchy shift. ToFirstBottom repeats this through each
 * following link.
 */
namespace selroTo.ReportingObjects
{
	internal class IndexConverter
	{
		public static long ToLower(RangeBase range, long nIndex)
		{
			long result;

			if (range is ChainRange)
			{
				result = nIndex;
				if (range.ChildRanges != null)
				{
					foreach (RangeBase rnge in range.ChildRanges)
					{
						if (rnge.InternalUpperIndex < nIndex)
							result -= rnge.Delta;
					}
				}
				return result;
			}

			MemberNode mn = range as MemberNode;
			result = mn.InternalLowerIndex + mn.HierShift + nIndex;
			if (mn.ChildRanges != null)
			{
				foreach (RangeBase rnge in mn.ChildRanges)
				{
					if (rnge.InternalUpperIndex < nIndex)
						result -= rnge.Delta;
				}
			}

			return result;
		}

		public static long ToFirstBottom(RangeBase range, long nIndex)
		{
			long res = ToLower(range, nIndex);
			ReportDimensionChain chain = range.Chain;
			while (chain.Next != null)
			{
				chain = chain.Next;
				// Scales by the next link's member count before converting, e.g. index 2 with 3
				// members becomes ToLower of 6.
				res = ToLower(chain.TopRange, res*chain.TopRange.MemberCount);
			}

			return res;
		}

		public static long ToLastBottom(RangeBase range, long nIndex)
		{
			return 0;
		}

		public static long ToUpper(RangeBase range, long nIndex)
		{
			return 0;
		}
	}
}
