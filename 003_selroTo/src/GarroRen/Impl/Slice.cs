/*
 * Represents a slice of a cube, with its lock flag, row and column axes, page condition and
 * access-right groups. Slices read from the server start without a cube: Read stores only the
 * cube's internal id and builds the axes from the stream. The Cube setter later attaches the
 * matching cube and creates the page condition. Write sends the same fields in the order Read
 * expects, taking axis settings from the current axis objects. Marking a slice modified also
 * refreshes its cube's timestamp.
 */
using System;
using selroTo.Api;

namespace selroTo.GarroRen.Impl
{
	/// <summary>
	/// Summary description for Slice.
	/// </summary>
  internal class Slice : ResettableObject, selroTo.Api.Slice, selroTo.Tcp.RW.IReadCreator
	{
    DBCube m_cube;
		bool			m_locked;
		Axes			m_axes;
    SlicingCondition m_condition;

    /// <summary>
    /// Cube id taken from Read; stays 0 for slices constructed with a cube.
    /// </summary>
    private uint cubeId;

    public Slice(DBCube cube)
      : base(cube.Connection, MetaType.Slice)
    {
      this.init(cube);
    }

    public Slice(DBCube cube, string name)
      : base(cube.Connection, name, MetaType.Slice)
    {
      this.init(cube);
    }

    private void init(DBCube cube)
    {
      this.m_cube = cube;
      this.m_axes = new Axes(this);
      this.m_condition = new SlicingCondition(this);
    }

    #region IReadCreator Members
    /// <summary>
    /// Prefers the attached cube's id and falls back to the one read from the stream.
    /// </summary>
    internal uint CubeId
    {
      get {
        if (m_cube != null)
        {
          return m_cube.InternalId;
        }
        return cubeId;
      }
    }

    public DBCube Cube
    {
      get { return m_cube; }
      set
      {
        // Only a slice read from the stream, with a nonzero cube id, can be given a cube.
        if (cubeId == 0)
        {
          throw new System.AccessViolationException();
        }
        if (value == null)
        {
          throw new ArgumentNullException();
        }
        // The cube must be the one whose id was read. For example, a slice read with cube id 7
        // rejects a cube with id 8.
        if (cubeId != value.InternalId)
        {
          throw new ArgumentException();
        }
        // The cube is attached once; later valid assignments change nothing.
        if (m_cube == null)
        {
          m_cube = value;
          // Recreated so the condition's id uses this slice's id, which Read has set by now.
          this.m_condition = new SlicingCondition(this);
        }
      }
    }

    public SlicingCondition Page
    {
      get { return this.m_condition; }
    }

    Cube selroTo.Api.Slice.Cube
    {
      get { return this.Cube; }
    }

    selroTo.Api.SliceAccessRightGroups selroTo.Api.Slice.Groups
    {
      get
      {
        return this.Groups;
      }
    }

    #endregion

    #region ISlice Members
    public bool		Locked						{ get { return m_locked; } }
    public selroTo.Api.Axes		Axes				{ get { return m_axes; } }
    selroTo.Api.SlicingCondition		selroTo.Api.Slice.Page		{ get { return this.Page; } }
    #endregion

    #region System.Object members
    #endregion

    #region ResettableObject Members
    public override void Dump(IDumpWriter dumpWriter, string offset)
    {
      dumpWriter.WriteLine(offset + "Dump not implemented");
    }

    public override void Reset()
    {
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
          m_cube.UpdateTimestamp();
        }
      }
    }
    #endregion

    /// <summary>
    /// Used by the read creators. Cube, axes and page condition stay unset until Read and the Cube
    /// setter supply them.
    /// </summary>
    protected Slice(Api.Connection conn)
      : base(conn, MetaType.Slice)
    {
    }

    selroTo.Api.SliceAccessRightGroups groups = null;
    public selroTo.Api.SliceAccessRightGroups Groups
    {
      get
      {
        // Built on first access from the cube's database security principals, so a cube must be
        // attached by then.
        if (groups == null)
        {
          groups = new SliceAccessRightGroups(this, m_cube.Database.Security.Principals);
        }
        return groups;
      }
    }

    /// <summary>
    /// The dimensions of one axis as the server keeps them for this slice: name, page member and
    /// subset name of each (field positions count from 1); none while the server has no such slice.
    /// </summary>
    internal string[][] ReadAxis(AxisType axis)
    {
      // A slice without an id is not on the server yet, so the server is not queried.
      if (string.IsNullOrEmpty(this.Id) || m_cube == null)
        return new string[0][];
      selroTo.Server.Proxy proxy = ((selroToConnection)m_connection).Proxy;
      string[][] dims = new string[proxy.SliceFieldDimensionCount(m_cube.Name, Name, axis)][];
      for (int i = 0; i < dims.Length; i++)
      {
        // Field positions count from 1, so a count of 2 asks for positions 1 and 2.
        string n = proxy.SliceFieldDimensionName(m_cube.Name, Name, axis, i + 1);
        dims[i] = new string[] { n, proxy.SlicePageMemberName(m_cube.Name, Name, n), proxy.SliceSubsetName(m_cube.Name, Name, n) };
      }
      return dims;
    }

    #region internal Reader/Writer

    public override void Read(Tcp.RW.Reader reader)
    {
      // The order must match Write: cube id, lock flag, row and column constraints, row and column
      // hide flags, then the base fields.
      this.cubeId = reader.ReadUInt32();

      m_locked = (reader.ReadUInt16() != 0);

      string rowConstraint = reader.ReadString();
      string colConstraint = reader.ReadString();

      bool hideRow = (reader.ReadUInt16() != 0);
      bool hideCol = (reader.ReadUInt16() != 0);

      base.Read(reader);
      // A slice's id is its name.
      this.m_strId = this.m_strName;
      // Replaces the axes built by the constructor with ones seeded from the stream.
      this.m_axes = new Axes(this, hideRow, rowConstraint, hideCol, colConstraint);
    }


    public override void Write(Tcp.RW.Writer writer)
    {
      // Needs an attached cube; the stored cube id is not used here.
      writer.Write(this.Cube.InternalId);

      writer.Write((UInt16)(m_locked ? 1 : 0));

      writer.Write(this.m_axes.RowConstraint);
      writer.Write(this.m_axes.ColConstraint);
      writer.Write((UInt16)(this.m_axes.HideRow ? 1 : 0));
      writer.Write((UInt16)(this.m_axes.HideCol ? 1 : 0));

      base.Write(writer);
    }

    public static Tcp.RW.IReadCreator CreateReadCreator(Connection connection)
    {
      return new Slice(connection);
    }

    public Tcp.RW.IRead CreateReader()
    {
      return new Slice(this.m_connection);
    }


    #endregion
  }
}
