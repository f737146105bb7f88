/*
 * Generic base for subsets of a cube dimension, typed by dimension D and member collection M.
 * Subclasses must fill m_Members, which starts null; Reset and Dump both use it. Marking the
 * subset modified also refreshes the dimension's timestamp.
 */
using System.Net.Sockets;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
  internal abstract class CubeSubset<D, M> :
    ResettableObject, CubeSubset
    where D : ResettableObject, selroTo.Api.CubeDimension
    where M : class, ReferencedCubeMembers
  {
    protected D m_Dimension;
    /// <summary>
    /// Must be assigned by a subclass before Reset or Dump is called.
    /// </summary>
    protected M m_Members = null;

    #region Implementation of CubeSubset
    Dimension Subset.Dimension
    {
      get
      {
        return this.m_Dimension;
      }
    }

    CubeDimension CubeSubset.Dimension 
    {
      get { return this.m_Dimension; }
    }

    ReferencedMembers Subset.Members 
    {
      get
      {
        return this.m_Members;
      } 
    }

    ReferencedCubeMembers CubeSubset.Members 
    { 
      get { return this.m_Members; } 
    }
		#endregion

    public CubeSubset(D dimension, Identity i)
      : base(dimension.Connection, i, MetaType.Subset)
    {
      m_Dimension = dimension;
    }

    /// <summary>
    /// Only the members are reset; the subset's own identity is left as it is.
    /// </summary>
    public override void Reset()
    {
      ((IResettable)m_Members).Reset();
    }

    #region public members
    public D Dimension
    { 
      get { return m_Dimension; } 
    }

    public M Members 
    {
      get { return m_Members; } 
    }

    /// <summary>
    /// The header line is followed by the members, indented one more level with "|\t".
    /// </summary>
    public override void Dump(IDumpWriter dumpWriter, string offset)
    {
      dumpWriter.Write(offset);
      dumpWriter.WriteLine(this.Text);
      ((IDumpCollection)this.Members).Dump(dumpWriter, offset + "|\t");
    }

    #endregion
    public override bool IsModified
    {
      get
      {
        return m_nIsModified;
      }
      set
      {
        m_nIsModified = value;

        if (m_nIsModified)
        {
          UpdateTimestamp();
          m_Dimension.UpdateTimestamp();
        }
      }
    }

  }
}
