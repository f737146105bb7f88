/*
 * Represents one cube of a database on the client side. It keeps the cube's descriptive and
 * relational-source settings, builds access-right groups lazily and caches grids by name. It
 * forwards every fact read, write, grid, drill-through, import, export and access query to the
 * connection's Proxy. Read fills the fields from a wire Reader and then builds fresh Dimensions,
 * Slices and FactSecurities. Write emits the same fields in the same order, so the two must be
 * changed together. Setters set IsModified, which stamps the time, and ApplyChanges sends one
 * Modify call and clears the flag.
 */
using System;
using System.Collections.Generic;
using selroTo.ProxyObjects;
using selroTo.Api;
using selroTo.Tcp.DTO;
using selroTo.Tcp.RW;
using p6 = selroTo.ProxyObjects;
using p7 = selroTo.Tcp.DTO;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Also acts as its own IReadCreator: an empty instance bound to a database hands out new empty
    /// cubes that Read then fills.
    /// </summary>
    internal class DBCube : ResettableObject, Api.Cube, IReadCreator
    {
        private string m_strDescription = String.Empty;
        private string m_strFormula = String.Empty;
        private string m_strDependencies = String.Empty;

        /// <summary>
        /// Grids opened through GridInit, keyed by grid name with the dictionary's default string
        /// comparison.
        /// </summary>
        private Dictionary<string, Grid> grids = new Dictionary<string, Grid>();

        private DB m_Database;

        private CubeDimensions m_Dimensions;
        internal CubeDimensions Dimensions { get { return m_Dimensions; } }

        private Slices m_Slices;
        internal Slices Slices { get { return m_Slices; } }

        private bool m_bUseDependencies;
        private bool m_bAccessDenied;

        /// <summary>
        /// This and the next constructor serve the read-creator path: they leave Dimensions, Slices
        /// and FactSecurities null until Read builds them, so those members cannot be used before
        /// Read.
        /// </summary>
        protected DBCube(DB db)
            : base(db.Connection, MetaType.Cube)
        { m_Database = db; }

        protected DBCube(DB db, string name)
            : base(db.Connection, name, MetaType.Cube)
        { m_Database = db; }

        /// <summary>
        /// Builds a new cube of the given type with its child collections ready at once, which is
        /// how DatabaseCubes.NewItem creates cubes.
        /// </summary>
        internal DBCube(DB db, string name, CubeType type)
            : base(db.Connection, name, MetaType.Cube)
        {
            m_Database = db;
            m_cubeType = type;

            m_Dimensions = new CubeDimensions(this);
            m_Slices = new Slices(this);
            m_FactSecurities = new FactSecurities(this);
        }

        private bool useAggregation = true;
        private string pushPullRanges = String.Empty;
        private bool pushZeros = true;
        private string platoCatalog = String.Empty;
        private string platoDatabase = String.Empty;
        private string sqlGeneratorDsnName = String.Empty;
        private p7.SyncType sqlGeneratorSyncType = p7.SyncType.OnDemand;
        private bool sqlGeneratorReadOnly = true;
        private string sqlRelationalTableDsnName = String.Empty;
        private string dsnUserName = String.Empty;
        private string dsnPassword = String.Empty;

        private CubeType m_cubeType;
        internal DB Database
        {
            get { return m_Database; }
            // Throws when a database is already set and throws NullReferenceException for null;
            // otherwise it takes the database's connection and rebuilds Dimensions so they belong
            // to the new database.
            set
            {
                if (m_Database != null)
                    throw new Exception("Set Database property can applied for free cubes.");

                if (value != null)
                {
                    m_Database = value;
                    m_connection = m_Database.Connection;

                    m_Dimensions = new CubeDimensions(this);
                }
                else
                    throw new NullReferenceException();
            }
        }
        public bool FromRelationalSource
        {
            // An empty SQL generator DSN name means false; any name of one or more characters
            // means true.
            get { return this.sqlGeneratorDsnName.Length > 0; }
        }
        selroTo.Api.Database Api.Cube.Database { get { return this.Database; } }
        selroTo.Api.CubeDimensions Api.Cube.Dimensions { get { return this.Dimensions; } }
        selroTo.Api.Slices Api.Cube.Slices { get { return Slices; } }
        public CubeType Type { get { return m_cubeType; } }

        public string Description
        {
            get { return m_strDescription; }
            set
            {
                // Once the object is modified every set assigns; otherwise only a value that
                // differs from the current one does. Null is stored as an empty string, so the
                // getter never returns null. Formula and Dependencies follow the same rule.
                if (IsModified || String.Compare(m_strDescription, value) != 0)
                {
                    m_strDescription = value == null ? String.Empty : value;
                    IsModified = true;
                }
            }
        }

        public string Formula
        {
            get { return m_strFormula; }
            set
            {
                if (IsModified || String.Compare(m_strFormula, value) != 0)
                {
                    m_strFormula = value == null ? String.Empty : value;
                    IsModified = true;
                }
            }
        }

        public string Dependencies
        {
            get { return m_strDependencies; }
            set
            {
                if (IsModified || String.Compare(m_strDependencies, value) != 0)
                {
                    m_strDependencies = value == null ? String.Empty : value;
                    IsModified = true;
                }
            }
        }

        public bool UseDependencies
        {
            get { return m_bUseDependencies; }
            set
            {
                // Same rule as the string setters: assign and mark modified when already modified
                // or when the value changes.
                if (IsModified || m_bUseDependencies != value)
                {
                    m_bUseDependencies = value;
                    IsModified = true;
                }
            }
        }

        public bool AccessDenied
        {
            get { return m_bAccessDenied; }
            set
            {
                if (IsModified || m_bAccessDenied != value)
                {
                    m_bAccessDenied = value;
                    IsModified = true;
                }
            }
        }

        private CubeAccessRightGroups groups;
        public selroTo.Api.CubeAccessRightGroups Groups
        {
            get 
            {
                // Built on first access from the database's security principals and reused
                // afterwards.
                if (groups == null)
                    groups = new CubeAccessRightGroups(this, Database.Security.Principals);

                return groups;
            }
        }

        FactSecurities m_FactSecurities;

        public selroTo.Api.FactSecurities SecurityRules { get { return m_FactSecurities; } }

        public selroTo.Api.Coordinate CreateCoordinate()
        {
            return new Coordinate(this);
        }

        public selroTo.Api.Coordinate CreateCoordinate(string[] memberNames, bool tryResolve)
        {
            return new Coordinate(this, memberNames, tryResolve);
        }

        public selroTo.Api.Coordinates CreateCoordinates()
        { return new Coordinates(this); }

        public IStringCollection CreateDrillThroughFields()
        { return new StringCollection(); }

        public selroTo.Api.Grid GridInit(
            string gridName, PageDimension[] pages
            , ColumnRowDimension[] columns, ColumnRowDimension[] rows
            , string sliceName
            , string rowConstraints, string columnConstraints
            , GridInitFlags initFlags)
        {
            selroTo.Api.Grid grid;
            // A grid already opened under this name is returned as is, and the pages, axes, slice,
            // constraints and flags of this call are then ignored.
            if (!TryGetGrid(gridName, out grid))
            {
                // The flag set is split into three booleans: for HideEmptyRows | HierarchyView the
                // server receives hierarchy view true, hide empty rows true and hide empty columns
                // false. Pages, columns and rows go by ref so the proxy can replace them.
                GridMetrics gridMetrics = ((selroToConnection)Connection).Proxy.GridInit(
                    gridName
                    , Name
                    , ref pages
                    , ref columns
                    , ref rows
                    , (initFlags & GridInitFlags.HierarchyView) == GridInitFlags.HierarchyView
                    , sliceName
                    , (initFlags & GridInitFlags.HideEmptyRows) == GridInitFlags.HideEmptyRows
                    , (initFlags & GridInitFlags.HideEmptyColumns) == GridInitFlags.HideEmptyColumns
                    , rowConstraints
                    , columnConstraints);

                grid = new Grid(
                                this
                                , gridName
                                , gridMetrics);

                // Caches the grid so later calls with the same name skip the server round trip; a
                // second Add under the same key would throw, which the lookup above prevents.
                grids.Add(gridName, (Grid)grid);
            }

            return grid;
        }

        public bool TryGetGrid(string gridName, out selroTo.Api.Grid grid)
        {
            grid = null;
            if (grids.ContainsKey(gridName))
                grid = grids[gridName];

            // True only when an entry exists under this name.
            return grid != null;
        }

        public Api.FactDataArray BulkReadData(selroTo.Api.Coordinates factPoints)
        { return ((selroToConnection)Connection).Proxy.BulkReadData(this, factPoints); }

        public FactValue Read(selroTo.Api.Coordinate factPoint)
        {
            return ((selroToConnection)Connection).Proxy.Read(Name, factPoint);
        }

        public void Write(selroTo.Api.Coordinate factPoint, FactValue factValue)
        { ((selroToConnection)Connection).Proxy.Write(Name, factPoint, factValue); }

        public Api.DrillThroughResult DrillThrough(selroTo.Api.Coordinate factPoint, DrillThroughFlags flags, IStringCollection drillThroughFields)
        { return ((selroToConnection)Connection).Proxy.DrillThrough(this, factPoint, flags, drillThroughFields); }

        public Api.FactData[] TableReadData(TableDimension[] tableDimensions)
        { return ((selroToConnection)Connection).Proxy.TableReadData(Name, ref tableDimensions); }

        public void ApplyChanges()
        {
            // Only a modified cube is sent. The flag is cleared after Modify returns, so a
            // throwing Modify leaves it set and a later call sends again.
            if (IsModified)
            {
                ((selroToConnection)Connection).Proxy.Modify<DBCube, DBCube>(this, null);
                this.IsModified = false;
            }
        }

        public void SynchronizeFromRelationalSource()
            { ((selroToConnection)Connection).Proxy.SynchronizeCubeFromRelationalSource(this); }

        public DimensionDrillThroughFields[] DrillThroughFields()
            { return ((selroToConnection)Connection).Proxy.DrillThroughFields(this); }

        public selroTo.Api.ImportFactDataInfo PrepareImportFactDataParam()
            { return PrepareImportFactDataParam(true); }

        public selroTo.Api.ImportFactDataInfo PrepareImportFactDataParam(bool loadAllDims)
        {
            p6.ImportFactDataInfo import = new p6.ImportFactDataInfo(this);
            // With loadAllDims every cube dimension is added as a destination, in Dimensions
            // order; with false the caller fills DestinationDimensions itself.
            if (loadAllDims)
                foreach (ProxyObjects.CubeDimension d in Dimensions)
                    import.DestinationDimensions.Add(
                        import.DestinationDimensions.NewItem(d));

            return import;
        }

        public int ImportFactData(selroTo.Api.ImportFactDataInfo importInfo)
            { return ((selroToConnection)Connection).Proxy.ImportFactData(importInfo); }

        public selroTo.Api.ExportFactDataInfo PrepareExportFactDataParam()
            { return PrepareExportFactDataParam(true); }

        public selroTo.Api.ExportFactDataInfo PrepareExportFactDataParam(bool loadAllDims)
        {
            p6.ExportFactDataInfo export = new p6.ExportFactDataInfo(this);
            // Same pattern as the import parameters: one export item per cube dimension when
            // loadAllDims is true, none otherwise.
            if (loadAllDims)
                foreach (ProxyObjects.CubeDimension d in Dimensions)
                    export.ExportInfo.Add(
                        export.ExportInfo.NewItem(d));

            return export;
        }

        public int ExportFactData(selroTo.Api.ExportFactDataInfo exportInfo)
            { return ((selroToConnection)m_connection).Proxy.ExportFactData(exportInfo); }

        public FactAccess GetAccessToPoint(selroTo.Api.Coordinate factPoint, Api.SecurityPrincipal principal)
            { return ((selroToConnection)m_connection).Proxy.GetAccessToPoint(this, principal, factPoint); }

        public override void Reset()
        {
            // Resets only the dimension cache; the cube's own fields and its cached grids keep
            // their values.
            m_Dimensions.Reset();
        }

        /// <summary>
        /// Dimension records as last read from the wire; an empty array until Read runs.
        /// </summary>
        internal selroTo.Tcp.DTO.CubeDimension[] DtoDimensions { get { return cubeDimensions; } }

        selroTo.Tcp.DTO.CubeDimension[] cubeDimensions = new selroTo.Tcp.DTO.CubeDimension[0];
        public override DateTime LastUpdated
        {
            get
            {
                // Takes the latest of the cube's own stamp and every dimension's: base T1 with
                // dimensions at T0 earlier and T2 later gives T2. The cube collection compares
                // this value when deciding whether to keep a cached cube.
                DateTime res = base.LastUpdated;
                foreach (selroTo.Api.CubeDimension dim in Dimensions)
                {
                    if (res < dim.LastUpdated)
                        res = dim.LastUpdated;
                }
                return res;
            }
        }

        public override bool IsModified
        {
            get
            {
                return m_nIsModified;
            }

            set
            {
                // Setting true stamps the update time through UpdateTimestamp; setting false
                // leaves the stamp as it is.
                m_nIsModified = value;
                if (m_nIsModified)
                    this.UpdateTimestamp();
            }
        }

        public override void Dump(IDumpWriter dumpWriter, string offset)
        {
            dumpWriter.Write(offset);
            dumpWriter.WriteLine(Text);
            // The dimensions are dumped one indentation level deeper than the cube's own line.
            Dimensions.Dump(dumpWriter, offset + "|\t");
        }

        public override void Write(selroTo.Tcp.RW.Writer writer)
        {
            // When the dimension collection has not been loaded, the records from the last Read
            // are written back unchanged; otherwise the live collection is serialized together
            // with the aggregation flag.
            if (Dimensions.EmptyCache)
                writer.Write(DtoDimensions);
            else
                writer.Write(Dimensions, useAggregation);

            // From here the order must match Read field for field, ending with the base fields.
            writer.Write(Type);
            writer.Write(useAggregation);
            writer.Write(Formula);

            writer.Write(pushPullRanges);
            writer.Write(UseDependencies);
            writer.Write(Dependencies);
            writer.Write(pushZeros);

            writer.Write(platoCatalog);
            writer.Write(platoDatabase);
            writer.Write(sqlGeneratorDsnName);
            writer.Write(sqlGeneratorSyncType);
            writer.Write(sqlGeneratorReadOnly);
            writer.Write(sqlRelationalTableDsnName);
            writer.Write(sqlRelationalTableCentralDimensionId);

            writer.Write(syncInterval);
            writer.Write(dsnUserName);
            writer.Write(dsnPassword);

            writer.Write(Description);
            writer.Write(AccessDenied);

            base.Write(writer);
        }

        uint sqlRelationalTableCentralDimensionId;
        uint syncInterval;
        public override void Read(selroTo.Tcp.RW.Reader reader)
        {
            cubeDimensions = reader.ReadCubeDimensionArray();
            m_cubeType = reader.ReadCubeType();
            useAggregation = reader.ReadBoolean();
            // Formula, UseDependencies, Dependencies and AccessDenied go through their setters, so
            // differing values mark the cube modified and stamp it; Description is stored straight
            // into its field.
            Formula = reader.ReadString();

            pushPullRanges = reader.ReadString();
            UseDependencies = reader.ReadBoolean();
            Dependencies = reader.ReadString();
            pushZeros = reader.ReadBoolean();

            platoCatalog = reader.ReadString();
            platoDatabase = reader.ReadString();
            sqlGeneratorDsnName = reader.ReadString();
            sqlGeneratorSyncType = reader.ReadSyncType();
            sqlGeneratorReadOnly = reader.ReadBoolean();
            sqlRelationalTableDsnName = reader.ReadString();
            sqlRelationalTableCentralDimensionId = reader.ReadUInt32();

            syncInterval = reader.ReadUInt32();
            dsnUserName = reader.ReadString();
            dsnPassword = reader.ReadString();

            m_strDescription = reader.ReadString();
            AccessDenied = reader.ReadBoolean();

            // The base fields come last, mirroring Write.
            base.Read(reader);

            // The cube's id is taken from its name once the base fields are read.
            m_strId = m_strName;

            // Child collections are created only after every field is read, so they start empty,
            // bound to this cube, and replace any earlier instances.
            m_Dimensions = new CubeDimensions(this);
            m_Slices = new Slices(this);
            m_FactSecurities = new FactSecurities(this);
        }

        /// <summary>
        /// Returns an empty cube that serves as the factory for MetaObjects reads; the overload
        /// below does the same with a name set.
        /// </summary>
        public static IReadCreator CreateReadCreator(DB db)
        { return new DBCube(db); }

        public static DBCube CreateReadCreator(DB db, string name)
        { return new DBCube(db, name); }

        /// <summary>
        /// Each call yields a new empty cube for the same database, to be filled by Read.
        /// </summary>
        public IRead CreateReader()
        { return new DBCube(this.Database); }
    }
}
