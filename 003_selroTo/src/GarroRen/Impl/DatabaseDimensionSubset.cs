/*
 * Represents a subset of a database dimension and reads and writes it in the server's binary
 * format. Each instance owns a member list built from the dimension's alias groups. The
 * read-creator methods make blank instances bound to the same dimension, which Read then fills,
 * setting the id from the name it reads. Marking the subset modified also refreshes the
 * dimension's timestamp.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
  internal class DatabaseDimensionSubset : ResettableObject, Subset, selroTo.Tcp.RW.IReadCreator
  {
    protected DatabaseDimension m_Dimension;
    protected DatabaseDimensionSubsetMembers m_Members;

    #region CubeSubset Members
    Dimension Subset.Dimension
    {
      get { return m_Dimension; }
    }

    ReferencedMembers Subset.Members
    {
      get { return m_Members; }
    }

    #endregion

    public override void Reset()
    {
      m_Members.Reset();
    }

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

    public DatabaseDimension Dimension
    {
      get { return m_Dimension; }
    }

    public DatabaseDimensionSubsetMembers Members
    {
      get { return m_Members; }
    }

    public override void Dump(IDumpWriter dumpWriter, string offset)
    {
      dumpWriter.Write(offset);
      dumpWriter.WriteLine(Text);
      this.Members.Dump(dumpWriter, offset + "|\t");
    }

    public DatabaseDimensionSubset(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags, SubsetInfo info)
      : base(dimension.Connection, info, MetaType.Subset)
    {
      this.m_Dimension = dimension;
      this.m_Members = new DatabaseDimensionSubsetMembers(this, ags);
    }

    public DatabaseDimensionSubset(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags, string name)
      : base(dimension.Connection, name, MetaType.Subset)
    {
      this.m_Dimension = dimension;
      this.m_Members = new DatabaseDimensionSubsetMembers(this, ags);
    }

    /// <summary>
    /// Blank instance, used by the read-creator methods before Read fills it.
    /// </summary>
    public DatabaseDimensionSubset(DatabaseDimension dimension, DatabaseDimensionAliasGroups ags)
      : base(dimension.Connection, MetaType.Subset)
    {
      this.m_Dimension = dimension;
      this.m_Members = new DatabaseDimensionSubsetMembers(this, ags);
    }

		#region internal Reader/Writer

    /// <summary>
    /// Field order: dimension internal id, default page member id, subset type, member list, then
    /// the base fields.
    /// </summary>
    public override void Write(Tcp.RW.Writer writer)
    {
      writer.Write(this.m_Dimension.InternalId);
      writer.Write(this.defaultPageMemberId);

      writer.Write(this.subsetType);
      // The cast goes through object, so whether m_Members is an ICollection<InternalObject> is
      // checked only at run time.
      writer.Write((System.Collections.Generic.ICollection<InternalObject>) (object)this.m_Members);
      base.Write(writer);
    }

    /// <summary>
    /// These hold values taken from Read. defaultPageMemberId and subsetType are also sent by
    /// Write.
    /// </summary>
    uint defaultPageMemberId = 0;
    SubsetType subsetType;
    uint reserved = 0;
    public override void Read(Tcp.RW.Reader reader)
    {
      // The dimension id and the member id array are read to advance the stream and then
      // discarded; members are not filled from them.
      reader.ReadUInt32();          //id of dimension
      this.defaultPageMemberId  = reader.ReadUInt32();
      this.subsetType           = reader.ReadSubsetType();
      this.reserved             = reader.ReadUInt32();
      reader.ReadUInt32Array();
      base.Read(reader);
      // The subset's id is its name as read from the stream.
      this.m_strId = this.m_strName;
    }

    internal static Tcp.RW.IReadCreator CreateReadCreator(DatabaseDimension dimension)
    {
      return new DatabaseDimensionSubset(dimension, dimension.AliasGroups);
    }

    /// <summary>
    /// Returns a new blank subset on the same dimension rather than this instance.
    /// </summary>
    public Tcp.RW.IRead CreateReader()
    {
      return new DatabaseDimensionSubset(this.m_Dimension, this.m_Dimension.AliasGroups);
    }



		#endregion
	}
}
