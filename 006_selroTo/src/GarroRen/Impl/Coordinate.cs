using System;
using System.Collections.Generic;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// One member per cube dimension, kept at the same index as that dimension in cube.Dimensions.
	/// </summary>
	public class Coordinate : Collection<CubeMember>, selroTo.Api.Coordinate
	{
		private Cube cube;

		public Coordinate(Cube cube)
		{
            this.cube = cube;
            // Fills one null slot per dimension so TryResolve can index by dimension position.
            list.AddRange(new CubeMember[cube.Dimensions.Count]);
		}

		/// <summary>
		/// Takes for each dimension, in dimension order, the first unused name that matches it.
		/// Each name is used only once. Throws ArgumentException as soon as a dimension has no
		/// match; leftover names are ignored.
		/// </summary>
		public Coordinate(Cube cube, string[] memberNames, bool tryResolve)
		{
            this.cube = cube;
            list.Capacity = cube.Dimensions.Count;
            List<string> src = new List<string>(memberNames);
            CubeMember mmbr;
            // tryResolve uses Members.TryResolve, which matches a name or an alias; otherwise only
            // the key lookup of TryGetValue is used.
            if (tryResolve)
            {
                for (int i = 0; i < cube.Dimensions.Count; ++i)
                {
                    mmbr = null;
                    for (int inm = 0; inm < src.Count; ++inm)
                        if (cube.Dimensions[i].Members.TryResolve(src[inm], out mmbr))
                        {
                            src.RemoveAt(inm);
                            break;
                        }
                    if (mmbr != null) list.Add(mmbr);
                    else throw new ArgumentException();
                }
            }
            else
            {
                for (int i = 0; i < cube.Dimensions.Count; ++i)
                {
                    mmbr = null;
                    for (int inm = 0; inm < src.Count; ++inm)
                        if (cube.Dimensions[i].Members.TryGetValue(src[inm], out mmbr))
                        {
                            src.RemoveAt(inm);
                            break;
                        }
                    if (mmbr != null) list.Add(mmbr);
                    else throw new ArgumentException();
                }
            }
		}

		#region Coordinate Members

		public Cube Cube { get { return cube; } }

		public override CubeMember this[int index]
		{
			get
			{
				return base[index];
			}
			set
			{
				base[index] = value;
			}
		}

        /// <summary>
        /// Like TryResolve, but throws when the member cannot be found.
        /// </summary>
        public void Resolve(CubeDimension dim, string memberNameOrAlias)
        {
            if (!TryResolve(dim, memberNameOrAlias))
                throw new garroRenException("exAbsentMemRef");
        }

		/// <summary>
		/// Fills a slot only while it is still null; a slot already set keeps its member and the
		/// call still returns true. Throws if the dimension is not part of the cube.
		/// </summary>
		public bool TryResolve(CubeDimension dim, string memberNameOrAlias)
        {
            int ix = cube.Dimensions.IndexOf(dim);
            if (ix < 0) throw new garroRenException("exAbsetDimRef");
            if (list[ix] == null)
            {
                CubeMember mmbr;
                if (!cube.Dimensions[ix].Members.TryResolve(memberNameOrAlias, out mmbr))
                    return false;
                list[ix] = mmbr;
            }
            return true;
        }

		#endregion
	}
}
