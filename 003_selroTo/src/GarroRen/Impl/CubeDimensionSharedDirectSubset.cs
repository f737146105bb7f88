/*
 * Wraps an existing subset for use under a cube dimension. Identity, metadata and internal id are
 * forwarded to the referenced subset, while the cube dimension and a member list built from the
 * given alias groups belong to this wrapper. Reset clears both the referenced subset and the
 * wrapper's members, and dumping writes a single line of text.
 */
using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
  internal class CubeDimensionSharedDirectSubset :
    ProxyObjects.NotifyObject, IResettable, CubeSubset, IInlineDumpObject
  {
    #region private data members
    protected CubeDimensionSharedDirect m_Dimension;
    protected Subset m_ReferencedSubset;
    protected CubeDimensionSharedDirectSubsetMembers m_Members;
		#endregion

    #region Implementation of InternalObject
    public uint InternalId
    {
      get
      {
        // Throws InvalidCastException if the referenced subset does not implement InternalObject.
        return ((InternalObject)this.m_ReferencedSubset).InternalId;
      }
    }
		#endregion

    #region Implementation of Identity
    public string Id
    {
      get
      {
        return m_ReferencedSubset.Id;
      }
    }

    public string Name
    {
      get
      {
        return m_ReferencedSubset.Name;
      }
    }
		#endregion

    #region Implementation of Meta
    public MetaType MetaType
    {
      get
      {
        return m_ReferencedSubset.MetaType;
      }
    }

    public DateTime LastUpdated
    {
      get { return this.m_ReferencedSubset.LastUpdated; }
    }
    #endregion

    #region Implementation of Resettable
    /// <summary>
    /// The referenced subset is reset first, then this wrapper's members.
    /// </summary>
    public void Reset()
    {
      ((IResettable)m_ReferencedSubset).Reset();
      m_Members.Reset();
    }
    #endregion

    #region Implementation of CubeSubset

    /// <summary>
    /// Both the Subset and the CubeSubset views return the same dimension object.
    /// </summary>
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


    #region public members
    public CubeDimensionSharedDirect Dimension
    {
      get { return m_Dimension; }
    }

    public CubeDimensionSharedDirectSubsetMembers Members
    {
      get { return m_Members; }
    }

    public Subset ReferencedSubset
    {
      get { return m_ReferencedSubset; }
    }

    /// <summary>
    /// Only the one-line text is written; members are not dumped, unlike in CubeSubset&lt;D, M&gt;.
    /// </summary>
    public void Dump(IDumpWriter dumpWriter, string offset)
    {
      dumpWriter.Write(offset);
      dumpWriter.WriteLine(this.Text);
    }


    #endregion
    #region IInlineDumpObject Members

    public string Text
    {
      get { return ProxyObjects.DumpHelper.DumpValueTypes(this); }
    }

    #endregion


    public CubeDimensionSharedDirectSubset(CubeDimensionSharedDirect dimension, CubeDimensionSharedDirectAliasGroups ags, Subset ref_subset)
    {
      this.m_Dimension = dimension;
      this.m_ReferencedSubset = ref_subset;
      // Members are created after both fields are set, so the wrapper they receive already has its
      // dimension and referenced subset.
      this.m_Members = new CubeDimensionSharedDirectSubsetMembers(this, ags);
    }
  }
}
