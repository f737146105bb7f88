/*
 * Builds a member's parents list by taking the parent ids the member reports and finding each one
 * in the dimension's member tree, for both database and cube dimensions. A root with the id is
 * taken first, the subtrees of the other roots are then searched depth first, and a match with a
 * higher Level wins. An id that cannot be found raises exMemberDisalignment.
 */
namespace selroTo.GarroRen.Impl
{
	using selroTo.Api;

	static class HierarchyMemberFinder
	{
		internal static void Parents(Dimension dimension, InternalMember member, ref Arrays.MembersArray array)
		{
			// Works only while the caller's array is null, so each caller's result is computed
			// once and then kept.
			if (null == array) {
				array = new Arrays.MembersArray();
				string[] parentsIds = member.ParentsIds;
				// A new array is empty, so the loop is skipped only when the member reports no
				// parent ids.
				if (array.Count != parentsIds.Length) {
					Member m;
					foreach (string id in parentsIds) {
						if (FindInHierarchy(dimension, id, out m)) {
							array.Add(m);
						} else {
							throw new garroRenException("exMemberDisalignment");
						}
					}
				}
			}
		}

		internal static void Parents(CubeDimension dimension, InternalMember member, ref Arrays.CubeMembersArray array)
		{
			if (null == array) {
				array = new Arrays.CubeMembersArray();
				string[] parentsIds = member.ParentsIds;
				if (array.Count != parentsIds.Length) {
					CubeMember m;
					foreach (string id in parentsIds) {
						if (FindInHierarchy(dimension, id, out m)) {
							array.Add(m);
						} else {
							throw new garroRenException("exMemberDisalignment");
						}
					}
				}
			}
		}

        static bool FindInHierarchy(Dimension dim, string name, out Member member)
        {
			// A root with this id is the first candidate. The loop then searches below every other
			// root and keeps a match whose Level is higher than the current one, so when Levels
			// are equal the first match found stays.
			dim.Roots.TryGetValue(name, out member);
			Member m;
			foreach (Member i in dim.Roots) {
                if (!ReferenceEquals(member, i)) {
                    if (FindInHierarchy(i, name, out m)) {
                        if (null == member || member.Level < m.Level) member = m;
                    }
                }
			}
			return null != member;
        }

        static bool FindInHierarchy(CubeDimension dim, string name, out CubeMember member)
        {
			dim.Roots.TryGetValue(name, out member);
			CubeMember m;
			foreach (CubeMember i in dim.Roots) {
                if (!ReferenceEquals(member, i)) {
                    if (FindInHierarchy(i, name, out m)) {
                        if (null == member || member.Level < m.Level) member = m;
                    }
                }
			}
			return null != member;
        }

        static bool FindInHierarchy(Member parent, string name, out Member member)
        {
            // Direct children are checked before any deeper level, and the first subtree that has
            // a match ends the search.
            if (parent.Children.TryGetValue(name, out member)) return true;
			foreach (Member i in parent.Children) {
                if (FindInHierarchy(i, name, out member)) return true;
			}
			return false;
        }

        static bool FindInHierarchy(CubeMember parent, string name, out CubeMember member)
        {
            if (parent.Children.TryGetValue(name, out member)) return true;
			foreach (CubeMember i in parent.Children) {
                if (FindInHierarchy(i, name, out member)) return true;
			}
			return false;
        }
	}
}
