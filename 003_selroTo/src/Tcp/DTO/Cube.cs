/*
 * Carries a cube's settings between the TCP layer and the rest of the program as a serializable
 * object built on BaseMetaData. A cube can be filled in three ways: from a DBCube, by hand through
 * AddDimension and the setters, or from the stream by Read. Write and Read handle the same fields
 * in the same order and both finish with the base class. The two must therefore be changed
 * together, because a field added to one and not the other shifts every later value. Dimensions
 * are kept in an untyped list and handed out as a fresh typed array.
 */
using System;
using System.Collections;
using selroTo.Tcp.RW;
using selroTo.Api;
using selroTo.GarroRen.Impl;

namespace selroTo.Tcp.DTO
{
	public class Cube : BaseMetaData
	{
        private CubeType cubeType;
        /// <summary>
        /// Defaults to true. AddDimension copies the current value into each CubeDimension it
        /// makes, so changing this later does not alter dimensions already added.
        /// </summary>
        private bool useAggregation = true;
        private string formula = String.Empty;
        private string pushPullRanges = String.Empty;
        private bool useDependencies;
        private string dependencies = String.Empty;
        private bool pushZeros = true;
        private uint sqlRelationalTableCentralDimensionId;
        private string platoCatalog = String.Empty;
        private string platoDatabase = String.Empty;
        private string sqlGeneratorDsnName = String.Empty;
        private SyncType sqlGeneratorSyncType = SyncType.OnDemand;
        private bool sqlGeneratorReadOnly = true;
        private string sqlRelationalTableDsnName = String.Empty;
        private uint syncInterval;
        private string dsnUserName = string.Empty;
        private string dsnPassword = String.Empty;
        private string description = string.Empty;
        private bool accessDenied = false;

        /// <summary>
        /// The two paths that fill this list, AddDimension and the CubeDimensions setter, only put
        /// CubeDimension objects in it, which the typed ToArray in the getter relies on.
        /// </summary>
        private ArrayList cubeDimensions = new ArrayList();

        public Cube()
            : base(MetaType.Cube)
        {
        }

        /// <summary>
        /// Copies name, type, description, dependency settings and the access flag from the
        /// database cube, then adds one dimension per entry by its internal id. UseAggregation is
        /// not taken from the source, so each dimension is built with the default of true; a null
        /// dimension list leaves the cube with none.
        /// </summary>
        internal Cube(DBCube cube)
            : base(MetaType.Cube)
        {
            Name = cube.Name;
            CubeType = cube.Type;
            Description = cube.Description;
            Dependencies = cube.Dependencies;
            UseDependencies = cube.UseDependencies;
            accessDenied = cube.AccessDenied;
            if (cube.Dimensions != null)
                foreach (ResettableObject dim in cube.Dimensions)
                    AddDimension(dim.InternalId);
        }

        /// <summary>
        /// Builds a CubeDimension from the id and the current UseAggregation and adds it only if
        /// the list holds no equal one. ArrayList.Contains goes through CubeDimension's Equals, so
        /// what counts as a duplicate is decided there.
        /// </summary>
        public void AddDimension(uint dimensionId)
        {
            CubeDimension cd = new CubeDimension(dimensionId, UseAggregation);
            if (!cubeDimensions.Contains(cd))
                cubeDimensions.Add(cd);
        }

        public CubeDimension[] CubeDimensions
        {
            get
            {
                // ToArray copies the list, so each call returns a new array and changing that
                // array does not change the cube.
                return (CubeDimension[])cubeDimensions.ToArray(typeof(CubeDimension));
            }
            set
            {
                // Replaces the whole list without the duplicate check that AddDimension applies; a
                // null array makes the ArrayList constructor throw.
                cubeDimensions = new ArrayList(value);
            }
        }

        public CubeType CubeType
        {
            get { return cubeType; }
            set { cubeType = value; }
        }

        public bool UseAggregation
        {
            get { return useAggregation; }
            set { useAggregation = value; }
        }

        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }

        public string PushPullRanges
        {
            get { return pushPullRanges; }
            set { pushPullRanges = value; }
        }

        public bool UseDependencies
        {
            get { return useDependencies; }
            set { useDependencies = value; }
        }

        public string Dependencies
        {
            get { return dependencies; }
            set { dependencies = value; }
        }

        public bool PushZeros
        {
            get { return pushZeros; }
            set { pushZeros = value; }
        }

        public string PlatoCatalog
        {
            get { return platoCatalog; }
            set { platoCatalog = value; }
        }

        public string PlatoDatabase
        {
            get { return platoDatabase; }
            set { platoDatabase = value; }
        }

        public string SqlGeneratorDsnName
        {
            get { return sqlGeneratorDsnName; }
            set { sqlGeneratorDsnName = value; }
        }

        public SyncType SqlGeneratorSyncType
        {
            get { return sqlGeneratorSyncType; }
            set { sqlGeneratorSyncType = value; }
        }

        public bool SqlGeneratorReadOnly
        {
            get { return sqlGeneratorReadOnly; }
            set { sqlGeneratorReadOnly = value; }
        }

        public string SqlRelationalTableDsnName
        {
            get { return sqlRelationalTableDsnName; }
            set { sqlRelationalTableDsnName = value; }
        }

        public uint SqlRelationalTableCentralDimensionId
        {
            get { return sqlRelationalTableCentralDimensionId; }
            set { sqlRelationalTableCentralDimensionId = value; }
        }

        public uint SyncInterval
        {
            get { return syncInterval; }
            set { syncInterval = value; }
        }

        public string DsnUserName
        {
            get { return dsnUserName; }
            set { dsnUserName = value; }
        }

        public string DsnPassword
        {
            get { return dsnPassword; }
            set { dsnPassword = value; }
        }

        public bool FromRelationalSource
        {
            // True once a generator data source name is set: an empty name gives false and any
            // non-empty name gives true. A null name makes the Length call throw.
            get { return SqlGeneratorDsnName.Length > 0; }
        }

        public String Description
        {
            get { return description; }
            set { description = value; }
        }

        public bool AccessDenied
        {
            get { return accessDenied; }
            set { accessDenied = value; }
        }

        /// <summary>
        /// Writes the cube's own fields first and the base class fields last; Read below must take
        /// them in exactly this order and with matching types.
        /// </summary>
        public override void Write(Writer writer)
        {
            // Goes through the getter, so the writer receives a copy of the dimension list.
            writer.Write(CubeDimensions);
            writer.Write(CubeType);
            writer.Write(UseAggregation);
            writer.Write(Formula);
            writer.Write(PushPullRanges);
            writer.Write(UseDependencies);
            writer.Write(Dependencies);
            writer.Write(PushZeros);

            writer.Write(PlatoCatalog);
            writer.Write(PlatoDatabase);

            writer.Write(SqlGeneratorDsnName);
            writer.Write(SqlGeneratorSyncType);
            writer.Write(SqlGeneratorReadOnly);
            writer.Write(SqlRelationalTableDsnName);
            writer.Write(SqlRelationalTableCentralDimensionId);
            writer.Write(SyncInterval);

            writer.Write(DsnUserName);
            writer.Write(DsnPassword);
            writer.Write(Description);

            writer.Write(AccessDenied);
            // The base part follows the cube fields, so a reader meets the cube data before the
            // shared metadata.
            base.Write(writer);
        }

        public override void Read(Reader reader)
        {
            // Assigning through the setter swaps in a new list, dropping any dimensions added
            // before the read.
            CubeDimensions = reader.ReadCubeDimensionArray();
            CubeType = reader.ReadCubeType();
            UseAggregation = reader.ReadBoolean();
            Formula = reader.ReadString();
            PushPullRanges = reader.ReadString();
            UseDependencies = reader.ReadBoolean();
            Dependencies = reader.ReadString();
            PushZeros = reader.ReadBoolean();

            PlatoCatalog = reader.ReadString();
            PlatoDatabase = reader.ReadString();

            SqlGeneratorDsnName = reader.ReadString();
            SqlGeneratorSyncType = reader.ReadSyncType();
            SqlGeneratorReadOnly = reader.ReadBoolean();
            SqlRelationalTableDsnName = reader.ReadString();
            SqlRelationalTableCentralDimensionId = reader.ReadUInt32();
            SyncInterval = reader.ReadUInt32();

            DsnUserName = reader.ReadString();
            DsnPassword = reader.ReadString();
            Description = reader.ReadString();
            AccessDenied = reader.ReadBoolean();

            // Must stay last to match Write.
            base.Read(reader);
        }
	}
}
