/*
 * Adapts the older selroTo cube API to Analysis Services. ADOMD.NET handles schema rowsets and MDX
 * queries, and AMO handles cube metadata and processing. OpenServer must run first: it opens the
 * ADOMD connection, then joins AMO to the same session and looks up amo_Database, which many
 * lookups read. Metadata calls build a restriction collection, wrap the returned schema rowset in
 * a small typed class and turn each row into an info object; a null or empty cube name switches
 * every lookup to the database's dimension cubes. Data calls write MDX text, run it and convert
 * cells to FactData, and grid cell sets stay cached by grid name between GridInit and GridFree.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text;
using Microsoft.AnalysisServices;
using Microsoft.AnalysisServices.AdomdClient;
using selroTo.Api.Old;
using selroTo.Api;

namespace selroTo.Ado
{
	public class Proxy: selroTo.Api.Old.ISelroto, IDisposable
	{
        /// <summary>
        /// Compared case-insensitively with a whole hierarchy name to choose the measures rowset
        /// over the members rowset, and used as a prefix test on fact point members to place a
        /// measure on axis 0 instead of in the slicer.
        /// </summary>
        public static string MEASURES_ID = "[Measures]";
        /// <summary>
        /// Collects hierarchies into one MDX query that returns, per hierarchy, its unique name and
        /// its level count. Callers add hierarchies, then call one Execute overload once, because
        /// Execute appends the SELECT clause to the accumulated WITH text.
        /// </summary>
        internal class HierarchiesMaxLevelsQueryBuilder
        {
            /// <summary>
            /// Column handles read by Add(DataRow, int); the single-hierarchy constructor leaves
            /// this null and only uses the string overload of Add.
            /// </summary>
            protected HierarchiesRowSet m_hs;
            /// <summary>
            /// Cube named in the FROM clause; GetHierarchiesMaxLevels also uses it as the key that
            /// groups hierarchies into one query.
            /// </summary>
            internal readonly string Cube;
            protected AdomdConnection m_connection;

            /// <summary>
            /// Grows into the WITH clause, one pair of calculated members per added hierarchy.
            /// </summary>
            protected StringBuilder m_query = new StringBuilder("WITH");
            /// <summary>
            /// Comma-separated list of the calculated member names placed on axis 0, in the order
            /// they were added.
            /// </summary>
            protected StringBuilder m_cols = new StringBuilder();
    
            internal HierarchiesMaxLevelsQueryBuilder(AdomdConnection connection, string cube, HierarchiesRowSet hs)
            {
                m_connection = connection;
                Cube = cube;
                m_hs = hs;
            }
    
            /// <summary>
            /// With no cube name, ConstructCubeName turns "[Product].[Color]" into "$Product", so
            /// the hierarchy is queried in its dimension's cube. Slot 0 is used, which is why
            /// Execute() reads cell 1.
            /// </summary>
            internal HierarchiesMaxLevelsQueryBuilder(AdomdConnection connection, string cube, string hierarchy)
            {
                m_connection = connection;
                Cube = ConstructCubeName(cube, hierarchy);
                bool measures = string.Compare(hierarchy, Proxy.MEASURES_ID, true) == 0;
                Add(hierarchy, measures, 0);
            }
    
            /// <summary>
            /// Reads the hierarchy unique name and dimension type from a hierarchies row. i must be
            /// unique within one builder because it names _H{i} and _M{i}; GetHierarchiesMaxLevels
            /// passes the row index, which is unique across all builders as well.
            /// </summary>
            internal void Add(DataRow r, int i)
            {
                string Id = Convert.ToString(r[m_hs.Id]);
                Int32 dim_type = Convert.ToInt32(r[m_hs.dim_type]);
                bool Measures = dim_type == Proxy.DimensionsRowSet.TYPE_MEASURE;
                Add(Id, Measures, i);
            }
    
            /// <summary>
            /// Cells come back in SELECT order, so an even position holds a hierarchy's unique name
            /// and the next odd one its level count. E.g. cells [Time].[Calendar], 3,
            /// [Product].[Color], 2 add two entries. Dictionary.Add throws ArgumentException if a
            /// name is already in mls.
            /// </summary>
            internal void Execute(Dictionary<string, int> mls)
            {
                using(AdomdCommand cmd = m_connection.CreateCommand())
                {
                    CellCollection cc = Execute(cmd);
                    for(int i = 0; i < cc.Count; i+=2)
                    {
                        string Id = Convert.ToString(cc[i].Value);
                        Int32 MaxLevel = Convert.ToInt32(cc[i+1].Value);
                        mls.Add(Id, MaxLevel);
                    }
                }
            }                           

            /// <summary>
            /// Single-hierarchy form: cell 0 is the unique name and cell 1 the level count, which
            /// is 0 for the measures hierarchy.
            /// </summary>
            internal int Execute()
            {
                using (AdomdCommand cmd = m_connection.CreateCommand())
                {
                    CellCollection cc = Execute(cmd);
                    int MaxLevel = Convert.ToInt32(cc[1].Value);
                    return MaxLevel;
                }
            }

            /// <summary>
            /// For Id "[Time].[Calendar]" and i 2 this appends " MEMBER _H2 AS
            /// [Time].[Calendar].uniquename MEMBER _M2 AS [Time].[Calendar].Levels.Count" and adds
            /// "_H2,_M2" to the column list, after a comma if pairs already exist. A measures
            /// hierarchy gets the constant 0 instead of a level count.
            /// </summary>
            protected void Add(string Id, bool Measures, int i)
            {
                m_query.AppendFormat(" MEMBER _H{0} AS {1}.uniquename", i, Id);
                if (Measures)
                {
                    m_query.AppendFormat(" MEMBER _M{0} AS 0", i);
                }
                else
                {
                    m_query.AppendFormat(" MEMBER _M{0} AS {1}.Levels.Count", i, Id);
                }

                if (m_cols.Length > 0)
                {
                    m_cols.Append(',');
                }
                m_cols.AppendFormat("_H{0},_M{0}", i);
            }

            /// <summary>
            /// Completes the text as "WITH ... SELECT {_H0,_M0,...} ON 0 FROM [cube]", doubling any
            /// ']' in the cube name, and runs it on the given command. "}}" in the format string
            /// writes a single '}'.
            /// </summary>
            protected CellCollection Execute(AdomdCommand cmd)
            {
                m_query.Append(" SELECT {");
                m_query.Append(m_cols.ToString());
                m_query.AppendFormat("}} ON 0 FROM [{0}]", Proxy.EscapeBracketed(Cube));
                cmd.CommandText = m_query.ToString();
                CellSet cs = cmd.ExecuteCellSet();
                CellCollection cc = cs.Cells;
                return cc;
            }
        }

        /// <summary>
        /// Thrown by Hierarchy and Cube when a lookup expected to match one row matches several;
        /// its Message is fixed.
        /// </summary>
        private class AmbigousMemberException: SystemException
        {
            public AmbigousMemberException()
            {
            }
            public override string Message
            {
                get
                {
                    return "Ambigous Member";
                }
            }
        }

        /// <summary>
        /// Runs one schema rowset query and keeps its rows plus the columns holding id and caption
        /// and, for members only, type, child count and level. For MDSCHEMA_MEASURES the
        /// member-only columns are null, and any other schema source leaves every column null.
        /// </summary>
        private  class MembersRowSet
        {
            private SchemaSource ss;
            private DataRowCollection rows;
            
            // COMMON
            public readonly DataColumn Id;
            public readonly DataColumn Name;
            
            // MEMBER ONLY
            public readonly DataColumn type;
            public readonly DataColumn children_cardinality;
            public readonly DataColumn level;

            /// <summary>
            /// Rowset column names; Name is read from the caption columns rather than the plain
            /// name columns.
            /// </summary>
            static string MEMBER_UNIQUE_NAME = "MEMBER_UNIQUE_NAME";
            static string MEMBER_NAME = "MEMBER_CAPTION";

            static string MEASURE_NAME = "MEASURE_CAPTION";
            
            static string MEMBER_TYPE = "MEMBER_TYPE";
            static string CHILDREN_CARDINALITY = "CHILDREN_CARDINALITY";
            static string LEVEL_NUMBER = "LEVEL_NUMBER";

            static string MEASURE_UNIQUE_NAME = "MEASURE_UNIQUE_NAME";
            
            /// <summary>
            /// The rowset is fetched at once; the restriction collection, built by the Get* methods
            /// below, decides which rows come back.
            /// </summary>
            public MembersRowSet(AdomdConnection adomd_connection, SchemaSource ss, AdomdRestrictionCollection rc)
            {
                this.ss = ss;
                DataSet ds = adomd_connection.GetSchemaDataSet(ss.ToString(), rc);
                rows = ds.Tables[0].Rows;

                DataColumnCollection cols = ds.Tables[0].Columns;                
                switch(ss)
                {
                    case SchemaSource.MDSCHEMA_MEMBERS:
                    
                        Id = cols[MEMBER_UNIQUE_NAME];
                        Name = cols[MEMBER_NAME];
                        type = cols[MEMBER_TYPE];
                        children_cardinality = cols[CHILDREN_CARDINALITY];
                        level = cols[LEVEL_NUMBER];
                        break;

                    case SchemaSource.MDSCHEMA_MEASURES:

                        Id = cols[MEASURE_UNIQUE_NAME];
                        Name = cols[MEASURE_NAME];
                        type = null;
                        children_cardinality = null;
                        level = null;
                        break;
                }
            }            
            /// <summary>
            /// Lets CreateMemberInfo choose between MemberInfo and MeasureInfo for each row.
            /// </summary>
            public SchemaSource SchemaSource 
            {
                get
                { 
                    return ss;
                }
            }

            public int Count
            {
                get
                {
                    return rows.Count;
                }
            }

            public DataRow Row(int i)
            {
                return rows[i];
            }
        }

        /// <summary>
        /// Same pattern over MDSCHEMA_PROPERTIES: Id is the property's name column and Name its
        /// caption, both handed to PropertyGroupInfo.
        /// </summary>
        private class PropertiesRowSet
        {
            private SchemaSource ss;
            private DataRowCollection rows;

            public readonly DataColumn Id;
            public readonly DataColumn Name;
            public readonly DataColumn type;

            static string PROPERTY_UNIQUE_NAME = "PROPERTY_NAME";
            static string PROPERTY_NAME = "PROPERTY_CAPTION";

            static string PROPERTY_TYPE = "PROPERTY_TYPE";

            public PropertiesRowSet(AdomdConnection adomd_connection, SchemaSource ss, AdomdRestrictionCollection rc)
            {
                this.ss = ss;
                DataSet ds = adomd_connection.GetSchemaDataSet(ss.ToString(), rc);
                rows = ds.Tables[0].Rows;

                DataColumnCollection cols = ds.Tables[0].Columns;
                Id = cols[PROPERTY_UNIQUE_NAME];
                Name = cols[PROPERTY_NAME];
                type = cols[PROPERTY_TYPE];
            }

            public int Count
            {
                get
                {
                    return rows.Count;
                }
            }

            public DataRow Row(int i)
            {
                return rows[i];
            }
        }

        /// <summary>
        /// Dimensions of one cube, or of the dimension cubes when the restrictions ask for
        /// CUBE_SOURCE 2; Hierarhies reads id, caption, ordinal and type from it.
        /// </summary>
        private  class DimensionsRowSet
        {
            private DataRowCollection rows;
            public readonly DataColumn Id;
            public readonly DataColumn Name;
            public readonly DataColumn ordinal;
            public readonly DataColumn type;
            
            static string NAME = "DIMENSION_CAPTION";
            static string UNIQUE_NAME = "DIMENSION_UNIQUE_NAME";
            static string ORDINAL_NUMBER = "DIMENSION_ORDINAL";
            static string TYPE = "DIMENSION_TYPE";
            /// <summary>
            /// DIMENSION_TYPE value of the measures dimension; rows with it are skipped in global
            /// listings.
            /// </summary>
            public static int TYPE_MEASURE = 2;

            public DimensionsRowSet(AdomdConnection adomd_connection, AdomdRestrictionCollection rc)
            {
                DataSet ds = adomd_connection.GetSchemaDataSet(SchemaSource.MDSCHEMA_DIMENSIONS.ToString(), rc);
                rows = ds.Tables[0].Rows;
                DataColumnCollection cols = ds.Tables[0].Columns;
                Id = cols[UNIQUE_NAME];
                Name = cols[NAME];
                ordinal = cols[ORDINAL_NUMBER];
                type = cols[TYPE];
            }

            public int Count
            {
                get
                {
                    return rows.Count;
                }
            }

            public DataRow Row(int i)
            {
                return rows[i];
            }            
        }

        /// <summary>
        /// Hierarchy rows carry the owning dimension's unique name and type, the writeback flag and
        /// the unique name of the ALL member (root). dim_type and type both map to DIMENSION_TYPE,
        /// so either can be used to spot the measures hierarchy.
        /// </summary>
        internal  class HierarchiesRowSet
        {
            private DataRowCollection rows;
            public readonly DataColumn Id;
            public readonly DataColumn Name;
            public readonly DataColumn ordinal;
            public readonly DataColumn dim_name;
            public readonly DataColumn dim_type;
            public readonly DataColumn description;
            public readonly DataColumn write_enabled;
            public readonly DataColumn root;
            public readonly DataColumn type;

            static string NAME = "HIERARCHY_CAPTION";
            static string UNIQUE_NAME = "HIERARCHY_UNIQUE_NAME";
            static string DIMENSION_UNIQUE_NAME = "DIMENSION_UNIQUE_NAME";
            static string DIMENSION_TYPE = "DIMENSION_TYPE";
            
            static string ORDINAL_NUMBER = "HIERARCHY_ORDINAL";
            static string DESCRIPTION = "DESCRIPTION";
            static string WRITE_ENABLED = "IS_READWRITE";
            static string ROOT = "ALL_MEMBER";
            
            static string TYPE = "DIMENSION_TYPE";
            /// <summary>
            /// Same value as DimensionsRowSet.TYPE_MEASURE; CreateDimensionInfo compares the
            /// hierarchy row's type with it.
            /// </summary>
            public static int MD_DIMTYPE_MEASURE = 2;

            public HierarchiesRowSet(AdomdConnection adomd_connection, AdomdRestrictionCollection rc)
            {
                DataSet ds = adomd_connection.GetSchemaDataSet(SchemaSource.MDSCHEMA_HIERARCHIES.ToString(), rc);
                rows = ds.Tables[0].Rows;
                DataColumnCollection cols = ds.Tables[0].Columns;
                Id = cols[UNIQUE_NAME];
                Name = cols[NAME];
                ordinal = cols[ORDINAL_NUMBER];
                dim_name = cols[DIMENSION_UNIQUE_NAME];
                dim_type = cols[DIMENSION_TYPE];
                description = cols[DESCRIPTION];
                write_enabled = cols[WRITE_ENABLED];
                root = cols[ROOT];
                type = cols[TYPE];
            }

            public int Count
            {
                get
                {
                    return rows.Count;
                }
            }

            public DataRow Row(int i)
            {
                return rows[i];
            }
        }        

        /// <summary>
        /// Only the row count of MDSCHEMA_LEVELS is exposed.
        /// </summary>
        private  class LevelsRowSet
        {
            private DataRowCollection rows;

            public LevelsRowSet(AdomdConnection adomd_connection, AdomdRestrictionCollection rc)
            {
                DataSet ds =
                    adomd_connection.GetSchemaDataSet(SchemaSource.MDSCHEMA_LEVELS.ToString(), rc);
                rows = ds.Tables[0].Rows;
            }

            public int Count
            {
                get
                {
                    return rows.Count;
                }
            }
        }        

        /// <summary>
        /// Cube rows restricted to the connection's catalog and to CUBE_SOURCE 1, so dimension
        /// cubes are left out; the public constructors select either all cubes or one CUBE_NAME.
        /// </summary>
        private  class CubesRowSet
        {
            /// <summary>
            /// CUBE_SOURCE restriction values used across the file: 1 for regular cubes and 2 for
            /// dimension cubes. An empty cube name in the Get* methods selects 2.
            /// </summary>
            public static int SOURCE_CUBE = 1;
            public static int SOURCE_DIMENSION = 2;

            private DataRowCollection rows;

            public readonly DataColumn Id;
            public readonly DataColumn Name;
            public readonly DataColumn description;
            public readonly DataColumn write_enabled;
            public readonly DataColumn last_updated;

            static string NAME = "CUBE_CAPTION";
            static string UNIQUE_NAME = "CUBE_NAME";
            
            static string DESCRIPTION = "DESCRIPTION";
            static string WRITE_ENABLED = "IS_WRITE_ENABLED";
            static string LAST_UPDATED = "LAST_SCHEMA_UPDATE";

            /// <summary>
            /// Adds the catalog and source restrictions in place and returns the same collection,
            /// so the call can sit inside a constructor initializer.
            /// </summary>
            protected static AdomdRestrictionCollection PrepareRestrictions(AdomdConnection adomd_connection, AdomdRestrictionCollection rc)
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_SOURCE", SOURCE_CUBE);
                return rc;
            }

            /// <summary>
            /// Calls the two-argument overload first, then narrows the result to one cube name.
            /// </summary>
            protected static AdomdRestrictionCollection PrepareRestrictions(AdomdConnection adomd_connection, AdomdRestrictionCollection rc, string cubeName)
            {
                PrepareRestrictions(adomd_connection, rc);
                rc.Add("CUBE_NAME", cubeName);
                return rc;
            }
            /// <summary>
            /// Protected, so outside code goes through the public constructors, which always supply
            /// the restrictions.
            /// </summary>
            protected CubesRowSet(AdomdConnection adomd_connection, AdomdRestrictionCollection rc)
            {
                DataSet ds = adomd_connection.GetSchemaDataSet(SchemaSource.MDSCHEMA_CUBES.ToString(), rc);
                rows = ds.Tables[0].Rows;
    
                DataColumnCollection cols = ds.Tables[0].Columns;
                Id = cols[UNIQUE_NAME];
                Name = cols[NAME];
                description = cols[DESCRIPTION];
                write_enabled = cols[WRITE_ENABLED];
                last_updated = cols[LAST_UPDATED];
            }

            public CubesRowSet(AdomdConnection adomd_connection)
                :
                this(adomd_connection, PrepareRestrictions(adomd_connection, new AdomdRestrictionCollection()))
            {
            }

            public CubesRowSet(AdomdConnection adomd_connection, string cubeName)
                :
                this(
                        adomd_connection,
                        PrepareRestrictions(adomd_connection, new AdomdRestrictionCollection(), cubeName)
                    )
            {
            }            

            public int Count
            {
                get
                {
                    return rows.Count;
                }
            }

            public DataRow Row(int i)
            {
                return rows[i];
            }
        }

        /// <summary>
        /// Created here but opened only by OpenServer, and disposed and set to null by
        /// Dispose(true). Every query uses it, and its Database property supplies CATALOG_NAME in
        /// each restriction.
        /// </summary>
        private AdomdConnection adomd_connection = new AdomdConnection();
        /// <summary>
        /// Null until OpenServer finds it by the catalog name of the open ADOMD connection. Sharing
        /// info, cube accessors, the default-member subset query and cube processing all read it.
        /// </summary>
        private Microsoft.AnalysisServices.Database amo_Database;
        /// <summary>
        /// AMO server object that OpenServer joins to the ADOMD session.
        /// </summary>
        private Microsoft.AnalysisServices.Server amo_connection = new Microsoft.AnalysisServices.Server();

		/// <summary>
		/// Set after the first Dispose call, so later calls skip the release.
		/// </summary>
		protected bool disposed;

        /// <summary>
        /// Connection string of the local server, read by GetServerNames.
        /// </summary>
        protected static string LOCAL_DATA_SOURCE = "Data Source=\".\"";

        /// <summary>
        /// Cell sets of open grids, keyed by grid name. GridInit adds one, and a name already
        /// present makes Dictionary.Add throw ArgumentException. The grid readers look it up,
        /// throwing KeyNotFoundException for an unknown name, and GridFree removes it.
        /// </summary>
        Dictionary<string, CellSet> grids = new Dictionary<string, CellSet>();

        /// <summary>
        /// Appended after an axis set so each member on that axis carries its level number, member
        /// type and child count; the spaces at both ends let it sit between the set and ON.
        /// </summary>
        protected static string OBLIGATORY_PROPSET = " PROPERTIES [LEVEL_NUMBER], [MEMBER_TYPE], [CHILDREN_CARDINALITY] ";
        internal readonly uint InsertAtEnd = uint.MaxValue;

        public Proxy() : base()
        {
        }
        
        /// <summary>
        /// Finalizer path: passing false keeps the method from touching the managed ADOMD
        /// connection.
        /// </summary>
        ~Proxy()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the connection and suppresses the finalizer, which would otherwise run
        /// Dispose(false) later.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the ADOMD connection at most once and sets the field to null, so a second call,
        /// or Close after Dispose, does nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if(disposing)
                {
                    if(adomd_connection != null)
                    {
                        adomd_connection.Dispose();
                        adomd_connection = null;
                    }
                }
            }
            disposed = true;
        }


        /// <summary>
        /// Opens a separate AMO connection to fullHost without a catalog; the caller owns the
        /// returned Server and must dispose it, as GetDatabaseNames does.
        /// </summary>
        private  Microsoft.AnalysisServices.Server CreateServerObject(string fullHost)
        {
            string constring = string.Format("Data Source=\"{0}\"", fullHost);
            Microsoft.AnalysisServices.Server s = new Microsoft.AnalysisServices.Server();
            s.Connect(constring);
            return s;
        }

        /// <summary>
        /// Chooses the info class from the rowset's schema source. Measures use only the id and
        /// caption columns, and a source other than members or measures yields null.
        /// </summary>
        private static selroTo.GarroRen.Impl.MemberInfo CreateMemberInfo(DataRow r, SchemaSource ss, DataColumn Id, DataColumn Name, DataColumn type, DataColumn cc, DataColumn level, CubeDimensionSharingInfo share)
        {
            switch (ss)
            {
                case SchemaSource.MDSCHEMA_MEMBERS:
                    return new MemberInfo(r, Id, Name, type, cc, level, share);

                case SchemaSource.MDSCHEMA_MEASURES:
                    return new MeasureInfo(r, Id, Name);

                default:
                    return null;
            }
        }

        private static PropertyGroupInfo CreatePropertyInfo(DataRow r, DataColumn Id, DataColumn Name, CubeDimensionSharingInfo share)
        {
            return new PropertyGroupInfo(r, Id, Name, share);
        }

        /// <summary>
        /// Same choice for a member taken from a cell set, based on its MemberTypeEnum: measures
        /// become MeasureInfo, all other members become MemberInfo with the sharing info.
        /// </summary>
        private static selroTo.GarroRen.Impl.MemberInfo CreateMemberInfo(Microsoft.AnalysisServices.AdomdClient.Member m, CubeDimensionSharingInfo share)
        {
            return m.Type == MemberTypeEnum.Measure ?
            (selroTo.GarroRen.Impl.MemberInfo)new MeasureInfo(m) :
            (selroTo.GarroRen.Impl.MemberInfo)new MemberInfo(m, share);
        }

        /// <summary>
        /// Every cell is reported as editable, not aggregated and not access-denied; only the value
        /// comes from the cell.
        /// </summary>
        private FactData Cell2FactData(Cell c)
        {
            FactData fd = new FactData();
            fd.AccessDenied = false;
            fd.Aggregate = false;
            fd.Editable = true;
            fd.Formula = false;
            fd.RelationalPartial = false;
            fd.RelationalReadOnly = false;
            fd.Vola = false;
            // A value FactValue.Convert rejects does not abort the read: the cell becomes a string
            // such as "!Error:" followed by the exception message, so one bad cell does not lose
            // the rest of a table.
            try
            {
                fd.FactValue = FactValue.Convert(c.Value);
            }
            catch (Exception ex)
            {
                FactValue v = new FactValue();
                v.Discriminator = FactValueType.String;
                v.StringValue = "!Error:" + ex.Message;
                fd.FactValue = v;
            }
            return fd;
        }

        /// <summary>
        /// Trims, then strips one pair of outer brackets: " [Time] " gives "Time" and "Time" stays
        /// as it is. An empty or all-blank input makes id[0] throw IndexOutOfRangeException.
        /// </summary>
        public static string ParseSingleIdExpr(string ID)
        {
            string id = ID.Trim();
            if (id[0] == '[' && id[id.Length - 1] == ']')
            {
                id = id.Substring(1, id.Length - 2);
            }
            return id;
        }

        /// <summary>
        /// Brackets ID and appends the tail parts from tail_start on, each after a dot and as
        /// given: ("Time", {"x", "Y1", "Q1"}, 1) gives "[Time].Y1.Q1". The builder capacity is only
        /// an initial size.
        /// </summary>
        public static string MakeIdExpr(string ID, string[] tail, int tail_start)
        {
            int tailSize = tail.Length - tail_start;
            StringBuilder mdxPart = new StringBuilder(ID.Length + 2 + tailSize);
            mdxPart.Append('[');
            mdxPart.Append(ID);
            mdxPart.Append(']');
            for (int i = tail_start; i < tail.Length; i++)
            {
                mdxPart.Append('.');
                mdxPart.Append(tail[i]);
            }
            return mdxPart.ToString();
        }

        /// <summary>
        /// Doubles ']' as MDX bracketed names require: "A]B" becomes "A]]B" and can then sit inside
        /// [ ]. Null stays null.
        /// </summary>
        private static string EscapeBracketed(string name)
        {
            return name == null ? null : name.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles '"' for use inside an MDX double-quoted string, as in the Properties call built
        /// by CubeDimProperties.
        /// </summary>
        private static string EscapeQuoted(string text)
        {
            return text == null ? null : text.Replace("\"", "\"\"");
        }

        /// <summary>
        /// Splits an MDX name at dots that lie outside brackets, trimming each part and keeping its
        /// brackets: "[Time].[Y.1] . [Q1]" gives "[Time]", "[Y.1]" and "[Q1]". On '[' the scan
        /// resumes just after the next ']'. A name without such dots gives a single part.
        /// </summary>
        public static string[] ParseQualifiers(string strId)
        {
            ArrayList qualifiers = new ArrayList();

            string Id;
            int last_pos = 0;
            int pos = 0;

            while ((pos = strId.IndexOfAny(new char[]{'.', '['}, pos)) != -1)
            {
                switch (strId[pos])
                {
                    case '.':
                        Id = strId.Substring(last_pos, pos - last_pos);
                        qualifiers.Add(Id.Trim());
                        ++pos;
                        last_pos = pos;
                        break;

                    case '[':
                        pos = strId.IndexOf(']', pos) + 1;
                        break;

                    default:
                        break;
                }
            }

            Id = strId.Substring(last_pos, strId.Length - last_pos);
            qualifiers.Add(Id.Trim());
            return (string[])qualifiers.ToArray(typeof(string));
        }

        /// <summary>
        /// Builds a prefix from the first part of a member id and its middle parts: "[Dim].[H].[M]"
        /// gives "[Dim].[H]". An id with fewer than two parts gives null. The middle parts are
        /// appended one after another with nothing between them.
        /// </summary>
        private static string ParseQualifiers(string dimensionGroupName, string memberID)
        {
            string[] names = ParseQualifiers(memberID);
            string name0 = ParseSingleIdExpr(names[0]);
            if (names.Length < 2)
            {
                return null;
            }
            else
            {
                // Initial capacity: the first name, two brackets and a dot, plus the lengths of
                // the middle parts.
                int cupacity = name0.Length + 3;
                for (int i = 1; i < names.Length - 1; ++i)
                {
                    cupacity += names[i].Length;
                }
                StringBuilder sb = new StringBuilder(cupacity);
                sb.Append('[');
                sb.Append(name0);
                sb.Append("].");
                for (int i = 1; i < names.Length - 1; ++i)
                {
                    sb.Append(names[i]);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Replaces everything before the second top-level dot with newHierarhyId and keeps the
        /// rest: ("[Dim].[H].[M]", "[Dim].[H2]") gives "[Dim].[H2].[M]". Dots inside brackets are
        /// skipped as in ParseQualifiers, and an id with fewer than two such dots gives null.
        /// </summary>
        public static string ChangeId(string memberID, string newHierarhyId)
        {
            int pos = 0;
            int dotsCount = 0;
            while ((pos = memberID.IndexOfAny(new char[] { '.', '[' }, pos)) != -1)
            {
                switch (memberID[pos])
                {
                    case '.':
                        if (++dotsCount == 2) // second dot
                        {
                            return newHierarhyId + memberID.Substring(pos, memberID.Length - pos);
                        }
                        ++pos;
                        break;

                    case '[':
                        pos = memberID.IndexOf(']', pos) + 1;
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// Takes the first part of a dimension or hierarchy name, removes its brackets and prefixes
        /// '$': "[Product].[Color]" gives "$Product", the name under which Analysis Services
        /// exposes a dimension as a cube.
        /// </summary>
        public static string CubeNameFromDimOrHierarhy(string dimOrHierarhyname)
        {
            string[] names = ParseQualifiers(dimOrHierarhyname);
            string name0 = ParseSingleIdExpr(names[0]);
            StringBuilder cubeName = new StringBuilder(1 + name0.Length);
            cubeName.Append('$');
            cubeName.Append(name0);
            return cubeName.ToString();
        }

        /// <summary>
        /// With no cube name the members come from the dimension cubes; otherwise they come from
        /// the named cube. For the measures hierarchy the measures rowset is queried with no
        /// hierarchy restriction, so every measure in scope is returned.
        /// </summary>
        private MembersRowSet GetHierarchyMembers(string cubeName, string hierarchyName)
        {
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();

            if (string.IsNullOrEmpty(cubeName))
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
            }
            else
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_NAME", cubeName);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
            }

            bool measures = string.Compare(hierarchyName, MEASURES_ID, true) == 0;

            if(measures)
            {
                return new MembersRowSet(adomd_connection, SchemaSource.MDSCHEMA_MEASURES, rc);
            }

            rc.Add("HIERARCHY_UNIQUE_NAME", hierarchyName);
            return new MembersRowSet(adomd_connection, SchemaSource.MDSCHEMA_MEMBERS, rc);
        }

        /// <summary>
        /// Looks up one member by unique name. Measures are matched on MEASURE_UNIQUE_NAME; other
        /// members are matched on MEMBER_UNIQUE_NAME and the hierarchy. The rowset overload then
        /// picks the row.
        /// </summary>
        private selroTo.GarroRen.Impl.MemberInfo GetUniqueHierarchyMember(string cubeName, string hierarchyName, string memberID, CubeDimensionSharingInfo share)
        {
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();

            if(string.IsNullOrEmpty(cubeName))
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
            }
            else
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_NAME", cubeName);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
            }

            MembersRowSet mrs;
            bool measures = string.Compare(hierarchyName, MEASURES_ID, true) == 0;
            if(measures)
            {
                rc.Add("MEASURE_UNIQUE_NAME", memberID);
                mrs = new MembersRowSet(adomd_connection, SchemaSource.MDSCHEMA_MEASURES, rc);
            }
            else
            {
                rc.Add ("MEMBER_UNIQUE_NAME", memberID);
                rc.Add ("HIERARCHY_UNIQUE_NAME", hierarchyName);
                mrs = new MembersRowSet(adomd_connection, SchemaSource.MDSCHEMA_MEMBERS, rc);
            }
            return GetUniqueHierarchyMember(mrs, cubeName, hierarchyName, memberID, share);
        }

        /// <summary>
        /// Member properties of one hierarchy, with PROPERTY_TYPE restricted to 1 here and in
        /// GetProperty.
        /// </summary>
        private PropertiesRowSet GetProperties(string cubeName, string hierarchyName)
        {
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();

            if(string.IsNullOrEmpty(cubeName))
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
            }
            else
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_NAME", cubeName);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
            }

            rc.Add("HIERARCHY_UNIQUE_NAME", hierarchyName);
            rc.Add("PROPERTY_TYPE", 1);    	
            
            return new PropertiesRowSet(adomd_connection, SchemaSource.MDSCHEMA_PROPERTIES, rc);
		}

        /// <summary>
        /// Same restrictions as GetProperties, narrowed further by PROPERTY_NAME.
        /// </summary>
        private PropertiesRowSet GetProperty(string cubeName, string hierarchyName, string propertyName)
        {
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();

            if(string.IsNullOrEmpty(cubeName))
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
            }
            else
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_NAME", cubeName);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
            }

            rc.Add("PROPERTY_NAME", propertyName);
            rc.Add("HIERARCHY_UNIQUE_NAME", hierarchyName);
            rc.Add("PROPERTY_TYPE", 1);
            
            return new PropertiesRowSet(adomd_connection, SchemaSource.MDSCHEMA_PROPERTIES, rc);
		}

		/// <summary>
		/// Restricts hierarchies by dimension and hierarchy together; the dimension name is
		/// bracketed here, so callers pass it without brackets.
		/// </summary>
		private HierarchiesRowSet GetDimensionHierarchy(string cubeName, string dimensionName, string hierarhyId)
		{
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();

			if (string.IsNullOrEmpty(cubeName))
            {
				rc.Add("CATALOG_NAME", adomd_connection.Database);
				rc.Add("DIMENSION_UNIQUE_NAME", "[" + dimensionName + "]");
                rc.Add("HIERARCHY_UNIQUE_NAME", hierarhyId);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
            }
            else
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_NAME", cubeName);
				rc.Add("DIMENSION_UNIQUE_NAME", "[" + dimensionName + "]");
                rc.Add("HIERARCHY_UNIQUE_NAME", hierarhyId);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
			}

			return new HierarchiesRowSet(adomd_connection, rc);
		}

        /// <summary>
        /// All dimensions of a cube, or of every dimension cube in the catalog when cubeName is
        /// null or empty.
        /// </summary>
        private DimensionsRowSet GetDimensions(string cubeName)
        {
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();

            if (string.IsNullOrEmpty(cubeName))
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
            }
            else
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_NAME", cubeName);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
            }

            return new DimensionsRowSet(adomd_connection, rc);
        }

        /// <summary>
        /// One hierarchy by unique name; Hierarchy treats several rows as ambiguous and none as
        /// missing.
        /// </summary>
        private HierarchiesRowSet GetHierarchy(string cubeName, string hierarhyName)
        {
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();

            if(string.IsNullOrEmpty(cubeName))
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
            }
            else
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_NAME", cubeName);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
            }

            rc.Add("HIERARCHY_UNIQUE_NAME", hierarhyName);
            return new HierarchiesRowSet(adomd_connection, rc);
        }

        /// <summary>
        /// All hierarchies of a cube or of every dimension cube. The same rows feed
        /// GetHierarchiesMaxLevels and PopulateHierarhies, so both see identical hierarchy ids.
        /// </summary>
        private HierarchiesRowSet GetHierarhies(string cubeName)
        {
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();

            if (string.IsNullOrEmpty(cubeName))
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
            }
            else
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_NAME", cubeName);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
            }
            return new HierarchiesRowSet(adomd_connection, rc);
        }

        /// <summary>
        /// Gets the level count of every hierarchy in hs with as few queries as possible. For a
        /// cube, one builder collects all hierarchies, and the measures hierarchy gets 0. Globally,
        /// each hierarchy must be queried in its own dimension cube, so builders are grouped by the
        /// '$' name and measures rows are skipped. E.g. hierarchies of [Time] and [Product] give
        /// two queries, against [$Time] and [$Product]. The map goes from hierarchy unique name to
        /// level count.
        /// </summary>
        private Dictionary<string, int> GetHierarchiesMaxLevels(string cubeName, HierarchiesRowSet hs)
        {
            Dictionary<string, HierarchiesMaxLevelsQueryBuilder> queries = 
                new Dictionary<string, HierarchiesMaxLevelsQueryBuilder>();

            if(string.IsNullOrEmpty(cubeName))
            {
                for (int i = 0; i < hs.Count; i++)
                {
                    DataRow r = hs.Row(i);
                    Int32 dim_type = Convert.ToInt32(r[hs.dim_type]);
                    if (dim_type == DimensionsRowSet.TYPE_MEASURE)
                        continue;

                    string dim_name = r[hs.dim_name].ToString();
                    string hm_cubeName = CubeNameFromDimOrHierarhy(dim_name);
                    HierarchiesMaxLevelsQueryBuilder qb;
                    
                    // Reuses the builder of a dimension cube already seen, so its hierarchies
                    // share one query.
                    if (!queries.TryGetValue(hm_cubeName, out qb))
                    {
                        qb = new HierarchiesMaxLevelsQueryBuilder(adomd_connection, hm_cubeName, hs);
                        queries.Add(qb.Cube, qb);
                    }

                    qb.Add(r, i);
                }
            }
            else
            {
                HierarchiesMaxLevelsQueryBuilder qb = new HierarchiesMaxLevelsQueryBuilder(adomd_connection, cubeName, hs);
                queries.Add(qb.Cube, qb);
                for (int i = 0; i < hs.Count; i++)
                {
                    DataRow r = hs.Row(i);
                    qb.Add(r, i);
                }
            }

            Dictionary<string, int> mls = new Dictionary<string, int>();
            foreach(HierarchiesMaxLevelsQueryBuilder qb in queries.Values)
            {
                qb.Execute(mls);
            }
            return mls;
        }
        
        /// <summary>
        /// Runs a one-hierarchy builder; with no cube name it queries the hierarchy's '$' dimension
        /// cube.
        /// </summary>
        private int GetHierarchyMaxLevel(string cubeName, string hierarhyName)
        {
            HierarchiesMaxLevelsQueryBuilder qb =
                new HierarchiesMaxLevelsQueryBuilder(adomd_connection, cubeName, hierarhyName);
            return qb.Execute();
        }

        /// <summary>
        /// Levels of one hierarchy, restricted like the other lookups.
        /// </summary>
        private LevelsRowSet GetHierarchyLevels(string cubeName, string hierarhyName)
        {
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();

            if(string.IsNullOrEmpty(cubeName))
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
            }
            else
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_NAME", cubeName);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
            }

            rc.Add("HIERARCHY_UNIQUE_NAME", hierarhyName);
            return new LevelsRowSet(adomd_connection, rc);
        }


        /// <summary>
        /// Children of one member through TREE_OP. For the measures hierarchy the same restrictions
        /// go to the measures rowset instead, without HIERARCHY_UNIQUE_NAME.
        /// </summary>
        private MembersRowSet GetMemberChildren(string cubeName, string hierarchyName, string memberId)
        {
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();

            rc.Add("CATALOG_NAME", adomd_connection.Database);
            rc.Add("MEMBER_UNIQUE_NAME", memberId);
            rc.Add("TREE_OP", 1);  /* MDTREEOP_CHILDREN */

            if (string.IsNullOrEmpty(cubeName))
            {
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
            }
            else
            {
                rc.Add("CUBE_NAME", cubeName);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
            }

            bool measures = string.Compare(hierarchyName, MEASURES_ID, true) == 0;

            if(measures)
            {
                return new MembersRowSet(adomd_connection, SchemaSource.MDSCHEMA_MEASURES, rc);
            }
            else
            {
                rc.Add("HIERARCHY_UNIQUE_NAME", hierarchyName);
                return new MembersRowSet(adomd_connection, SchemaSource.MDSCHEMA_MEMBERS, rc);
            }
		}

        /// <summary>
        /// Named sets of a hierarchy from MDSCHEMA_SETS, returned as the raw DataSet for Subsets to
        /// read.
        /// </summary>
        private DataSet GetHierarchySubsets(string cubeName, string hierarchyId)
        {
            AdomdRestrictionCollection rc = new AdomdRestrictionCollection();
            rc.Add("HIERARCHY_UNIQUE_NAME", hierarchyId);

            if (string.IsNullOrEmpty(cubeName))
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_DIMENSION);
				
            }
            else
            {
                rc.Add("CATALOG_NAME", adomd_connection.Database);
                rc.Add("CUBE_NAME", cubeName);
                rc.Add("CUBE_SOURCE", CubesRowSet.SOURCE_CUBE);
            }

            return adomd_connection.GetSchemaDataSet("MDSCHEMA_SETS", rc);   
		}

        /// <summary>
        /// Picks the row for memberID. No rows give null, and a single row is taken whatever its
        /// id. With several rows, they are indexed by unique name and the exact memberID is taken.
        /// Then a memberID not among them throws KeyNotFoundException, and two rows with the same
        /// id throw ArgumentException.
        /// </summary>
        private selroTo.GarroRen.Impl.MemberInfo GetUniqueHierarchyMember(MembersRowSet rs, string cubeName, string dimensionName, string memberID, CubeDimensionSharingInfo share)
		{
            if (rs.Count == 0)
            {
                return null;
            }

            DataRow r;

            if (rs.Count > 1)
			{
                Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>(rs.Count);
                for(int i = 0; i < rs.Count; i++)
                {
                    DataRow r1 = rs.Row(i);
                    rows.Add(r1[rs.Id].ToString(), r1);
                }

                r = rows[memberID];
			}
            else
            {
                r = rs.Row(0);
            }

            selroTo.GarroRen.Impl.MemberInfo mi = CreateMemberInfo(r, rs.SchemaSource, rs.Id, rs.Name, rs.type, rs.children_cardinality, rs.level, share);
            return mi;
        }

        /// <summary>
        /// One info object per row, in rowset order; the array has the rowset's length even where a
        /// row yields null.
        /// </summary>
        private selroTo.GarroRen.Impl.MemberInfo[] HierarchyMembers(MembersRowSet rs, CubeDimensionSharingInfo share)
        {
            selroTo.GarroRen.Impl.MemberInfo[] rv = new selroTo.GarroRen.Impl.MemberInfo[rs.Count];

            for (int i = 0, n = rs.Count; i < n; ++i)
            {
                DataRow r = rs.Row(i);
                selroTo.GarroRen.Impl.MemberInfo mi = CreateMemberInfo(r, rs.SchemaSource, rs.Id, rs.Name, rs.type, rs.children_cardinality, rs.level, share);
                rv[i] = mi;
            }

            return rv;
        }

		/// <summary>
		/// Loads one hierarchy together with its level count. Several matches throw
		/// AmbigousMemberException and none gives null, which the public wrappers either return or
		/// dereference.
		/// </summary>
		private selroTo.Api.Old.DimensionInfo Hierarchy(string cubeName, string hierarhyName)
        {
            HierarchiesRowSet hs = GetHierarchy(cubeName, hierarhyName);
            if(hs.Count > 1)
            {
                throw new AmbigousMemberException();
            }

            if(hs.Count == 0)
            {
                return null;
            }

            bool global = string.IsNullOrEmpty(cubeName);
            int max_level = GetHierarchyMaxLevel(cubeName, hierarhyName);

            return CreateDimensionInfo(hs, hs.Row(0), max_level, global, cubeName);
        }

        /// <summary>
        /// Lists hierarchies ordered by dimension ordinal, then by hierarchy ordinal within each
        /// dimension. Each dimension gets one SortedList, stored under its ordinal in
        /// ArraysByOrdinal and under its unique name in ArraysByDimensionName. PopulateHierarhies
        /// fills the lists through the name map, and the final loop reads them back through the
        /// ordinal map. E.g. [Time] at ordinal 2 and [Product] at ordinal 1 put Product's
        /// hierarchies first.
        /// </summary>
        private Array Hierarhies(string cubeName)
        {
            DimensionsRowSet ds = GetDimensions(cubeName);
            HierarchiesRowSet hs = GetHierarhies(cubeName);
            Dictionary<string, int>  mls = GetHierarchiesMaxLevels(cubeName, hs);
            
            // for correct ordering by ordinal
            SortedList<int, SortedList<int, selroTo.Api.Old.DimensionInfo>> ArraysByOrdinal =
                new SortedList<int, SortedList<int, selroTo.Api.Old.DimensionInfo>>(ds.Count);

            SortedList<string, SortedList<int, selroTo.Api.Old.DimensionInfo>> ArraysByDimensionName =
                new SortedList<string, SortedList<int, selroTo.Api.Old.DimensionInfo>>(ds.Count);

            bool global = string.IsNullOrEmpty(cubeName);
            

            for (int i = 0; i < ds.Count; ++i)
            {
                DataRow dim = ds.Row(i);

                string DimensionId = dim[ds.Id].ToString();
                string DimensionName = dim[ds.Name].ToString();

                int DimensionOrdinal;

                // Global listings skip the measures dimension, as GetHierarchiesMaxLevels and
                // PopulateHierarhies do.
                if (global)
                {
                    Int32 dim_type = Convert.ToInt32(dim[ds.type]);
                    if (dim_type == DimensionsRowSet.TYPE_MEASURE)
                    {
                        continue;
                    }

                    // global dimension don't have ordinal
                    DimensionOrdinal = i;
                }
                else
                {
                    DimensionOrdinal = Convert.ToInt32(dim[ds.ordinal]);
                }

                
                SortedList<int, selroTo.Api.Old.DimensionInfo> sl =
                    new SortedList<int, selroTo.Api.Old.DimensionInfo>();
                
                // SortedList.Add throws ArgumentException on a repeated ordinal or a repeated
                // dimension id.
                ArraysByOrdinal.Add(DimensionOrdinal, sl);
                ArraysByDimensionName.Add(DimensionId, sl);
            }

            int hierarchiesCount = PopulateHierarhies(ArraysByDimensionName, hs, mls, global, cubeName);

            // The element type follows the mode, so the casts in Dimensions and CubeDimensions
            // succeed.
            Array hierarhiesArray =
                global ?
                    (Array)new selroTo.Api.Old.DimensionInfo[hierarchiesCount] :
                    (Array)new selroTo.Api.Old.CubeDimensionInfo[hierarchiesCount];

            // order the results
            
            int k = 0;
            foreach (SortedList<int, selroTo.Api.Old.DimensionInfo> ha in ArraysByOrdinal.Values)
            {
                foreach (selroTo.Api.Old.DimensionInfo hierarhy in ha.Values)
                {
                    hierarhiesArray.SetValue(hierarhy, k);
                    ++k;
                }
            }

            return hierarhiesArray;            
        }

        /// <summary>
        /// Adds an info object for each hierarchy row to its dimension's list, keyed by hierarchy
        /// ordinal, and returns how many were added, which sizes the result array. The dimension's
        /// list and the hierarchy's entry in mls must both exist, else KeyNotFoundException; a
        /// repeated hierarchy ordinal within one dimension throws ArgumentException.
        /// </summary>
        private int PopulateHierarhies(SortedList<string, SortedList<int, selroTo.Api.Old.DimensionInfo>> grouped_by_dim, 
            HierarchiesRowSet hs, Dictionary<string, int> mls, bool global, string cubeName)
        {

            int h_count = 0;

            for (int i = 0; i < hs.Count; ++i)
            {
                DataRow h = hs.Row(i);

                if (global) 
                {
                    Int32 dim_type = Convert.ToInt32(h[hs.dim_type]);

                    if (dim_type == DimensionsRowSet.TYPE_MEASURE)
                    {
                        continue;
                    }
                }

                string hierarhyId = h[hs.Id].ToString();
                string DimensionName = h[hs.dim_name].ToString();
                int hierarhyOrdinal = Convert.ToInt32(h[hs.ordinal]);

                
                SortedList<int, selroTo.Api.Old.DimensionInfo> ha = grouped_by_dim[DimensionName];
                ha.Add(hierarhyOrdinal, CreateDimensionInfo(hs, h, mls[hierarhyId], global, cubeName));
                ++h_count;
            }

            return h_count;
        }

        /// <summary>
        /// Builds the info for one hierarchy row. The measures hierarchy becomes MeasuresInfo
        /// carrying the cube's last schema update from AMO. Other hierarchies get sharing info from
        /// AMO and, when the row names an ALL member, that member as root. A DBNull ALL_MEMBER
        /// converts to an empty string and so gives no root. Global listings produce DimensionInfo,
        /// cube listings CubeDimensionInfo.
        /// </summary>
        private selroTo.Api.Old.DimensionInfo CreateDimensionInfo(HierarchiesRowSet rs, DataRow r, int max_level, bool global, string cubeName)
        {
            string Id = r[rs.Id].ToString();
            string Name = r[rs.Name].ToString();
            string description = r[rs.description].ToString();

            bool edit_enabled = Convert.ToBoolean(r[rs.write_enabled]);
            string members_root_id = r[rs.root].ToString();

            int dim_type = Convert.ToInt32(r[rs.type]);

            if(dim_type == HierarchiesRowSet.MD_DIMTYPE_MEASURE)
            {
                CubeAccessor c = new CubeAccessor(amo_Database, cubeName);
                return new MeasuresInfo(Id, Name, description, c.Cube.LastSchemaUpdate);
            }


            CubeDimensionSharingInfo share = new CubeDimensionSharingInfo(amo_Database, cubeName, Id);

            selroTo.GarroRen.Impl.MemberInfo root =
                (members_root_id != null && members_root_id != string.Empty) ?
                  GetUniqueHierarchyMember(cubeName, Id, members_root_id, share) :
                  null;

            if (global)
            {
                return new DimensionInfo(Id, Name, description, max_level, edit_enabled, share.LastUpdated, root);
            }

            return new CubeDimensionInfo(Id, Name, description, max_level, edit_enabled, root, share);
        }

        /// <summary>
        /// Appends one SubsetInfo per MDSCHEMA_SETS row to ar and returns the same list.
        /// </summary>
        private static ArrayList Subsets(DataSet ds, ArrayList ar)
        {
            DataRowCollection rows = ds.Tables[0].Rows;
            DataColumnCollection cols = ds.Tables[0].Columns;

            DataColumn Id = cols[SubsetInfo.MDSCHEMA_UNIQUE_SUBSET_NAME];
            DataColumn Name = cols[SubsetInfo.MDSCHEMA_SUBSET_NAME];

            for (int i = 0; i < rows.Count; ++i)
            {
                DataRow r = rows[i];
                ar.Add(new SubsetInfo(r, Id, Name));
            }

            return ar;
        }

        /// <summary>
        /// Returns the tuples on axis 0 of a query whose axis 1 is the empty set.
        /// </summary>
        private TupleCollection GetSubsetTuples(
            string cubeName,
            string dimensionName,
            string subsetName,
            int startItem, int itemCount)
        {
            StringBuilder mdx_builder = new StringBuilder();

            // Without a subset name the query returns just the default member of the dimension's
            // first AMO hierarchy, found in the named cube.
            if (subsetName == null || subsetName == string.Empty)
            {
                CubeDimensionCollection dims = amo_Database.Cubes[amo_Database.Cubes.IndexOfName(cubeName)].Dimensions;
                Microsoft.AnalysisServices.CubeDimension d = dims[dims.IndexOfName(dimensionName)];
                Microsoft.AnalysisServices.Hierarchy h = d.Hierarchies[0].Hierarchy;
                // For dimension Product with hierarchy Color in cube Sales this writes "SELECT
                // [Product].[Color].DefaultMember PROPERTIES ... ON 0, {} ON 1 FROM [Sales]";
                // "{{}}" in the format yields "{}".
                mdx_builder.AppendFormat("SELECT [{0}].[{1}].DefaultMember" + OBLIGATORY_PROPSET + "ON 0, {{}} ON 1 FROM [{2}]", EscapeBracketed(dimensionName), EscapeBracketed(h.Name), EscapeBracketed(cubeName));
            }
            else
            {
                // The MDX SUBSET start is zero-based. Example: start 10 with count 5 returns items
                // 10 through 14.
                // A negative count (callers pass -1 for all) leaves the count out: to the set's end.
                mdx_builder.AppendFormat("SELECT SUBSET([{0}], {2}" + (itemCount < 0 ? "" : ", {3}") + ")" + OBLIGATORY_PROPSET + "ON 0, {{}} ON 1 FROM [{1}]", EscapeBracketed(subsetName), EscapeBracketed(cubeName), startItem, itemCount);
            }
                    
            // The tuples are read from the cell set inside the using block that owns the command.
            using (AdomdCommand cmd = adomd_connection.CreateCommand())
            {
                cmd.CommandText = mdx_builder.ToString();
                CellSet cs = cmd.ExecuteCellSet();
                Microsoft.AnalysisServices.AdomdClient.Axis a = cs.Axes[0];
                Microsoft.AnalysisServices.AdomdClient.Set set = a.Set;
                TupleCollection tuples = set.Tuples;
                return tuples;
            }
        }

        /// <summary>
        /// Zips the member lists of all dimensions into tuples, with tuple i taking member i from
        /// each: A {a1,a2} and B {b1,b2} give "(a1,b1),(a2,b2)". The count comes from the first
        /// dimension, so at least one dimension is required and every other dimension needs at
        /// least as many names.
        /// </summary>
        public static void AppendAxisMDX(StringBuilder s, TableDimension[] mbrs_dims)
        {
            for (int i = 0, cnt = mbrs_dims[0].memberNames.Length; i < cnt; ++i)
            {
                if (i > 0)
                {
                    s.Append(",(");
                }
                else
                {
                    s.Append('(');
                }
                for (int k = 0; k < mbrs_dims.Length; ++k)
                {
                    TableDimension dim = mbrs_dims[k];
                    if (k > 0)
                    {
                        s.Append(',');
                    }
                    s.Append(dim.memberNames[i]);
                }
                s.Append(")");
            }
        }

        /// <summary>
        /// "Sales" stays "Sales"; a null or empty cube with "[Product].[Color]" gives "$Product".
        /// </summary>
        public static string ConstructCubeName(string cubeName, string hierarchyName)
        {
            return string.IsNullOrEmpty(cubeName) ?
                CubeNameFromDimOrHierarhy(hierarchyName) : cubeName;
        }

        /// <summary>
        /// Writes every member of every page dimension as one comma list for the WHERE tuple: {p1}
        /// and {q1} give "p1,q1".
        /// </summary>
        public static void AppendSlicingConditionMDX(StringBuilder s, TableDimension[] mbrs_dims)
        {
            for (int i = 0; i < mbrs_dims.Length; ++i)
            {
                TableDimension dim = mbrs_dims[i];
                if (i > 0)
                {
                    s.Append(',');
                }
                for (int k = 0; k < dim.memberNames.Length; ++k)
                {
                    if (k > 0)
                    {
                        s.Append(',');
                    }
                    s.Append(dim.memberNames[k]);
                }
            }
        }

        /// <summary>
        /// Here a ColumnRowDimension's subsetName carries member ids separated by ';':
        /// "[A].[x];[A].[y]" gives two names on that axis.
        /// </summary>
        private TableDimension[] ToTableDimensions(ColumnRowDimension[] dims)
        {
            TableDimension[] rv = new TableDimension[dims.Length];
            for (int i = 0; i < dims.Length; ++i)
            {
                ColumnRowDimension dim = dims[i];
                TableDimension tdim =
                    new TableDimension()
                    {
                        memberNames = dim.subsetName.Split(';')
                    };
                rv[i] = tdim;
            }
            return rv;
        }

        /// <summary>
        /// Each page contributes exactly one member; column and row dimensions are expanded by
        /// ToTableDimensions before the shared builder runs.
        /// </summary>
        private string ConstructMDX(string cubeName, PageDimension[] pages, ColumnRowDimension[] cols_dims, ColumnRowDimension[] rows_dims, bool hideEmptyColumns, bool hideEmptyRows)
        {
            TableDimension[] pge_dims = new TableDimension[pages.Length];
            for (int i = 0; i < pages.Length; ++i)
            {
                PageDimension page = pages[i];
                TableDimension tdim =
                    new TableDimension()
                    {
                        memberNames = new string[] { page.memberId }
                    };
                pge_dims[i] = tdim;
            }

            TableDimension[] col_dims = ToTableDimensions(cols_dims);
            TableDimension[] row_dims = ToTableDimensions(rows_dims);
            return ConstructMDX(cubeName, pge_dims, col_dims, row_dims, hideEmptyColumns, hideEmptyRows);
        }

        /// <summary>
        /// Produces "SELECT [NON EMPTY] {cols} ON 0, [NON EMPTY] {rows} ON 1 FROM [cube] [WHERE
        /// (pages)]". Columns are always axis 0 and rows axis 1, which the grid readers rely on.
        /// </summary>
        private string ConstructMDX(string cubeName, TableDimension[] page_dims, TableDimension[] cols_dims, TableDimension[] rows_dims, bool hideEmptyColumns, bool hideEmptyRows)
        {
            StringBuilder mdx_builder = new StringBuilder();

            if (hideEmptyColumns)
            {
                mdx_builder.Append("SELECT NON EMPTY {");
            }
            else
            {
                mdx_builder.Append("SELECT {");
            }
            
            // Column and row dimension arrays must each hold at least one entry, because
            // AppendAxisMDX reads the first one to count tuples.
            AppendAxisMDX(mdx_builder, cols_dims);


            if (hideEmptyRows)
            {
                mdx_builder.Append("} ON 0, NON EMPTY {");
            }
            else
            {
                mdx_builder.Append("} ON 0, {");
            }

            AppendAxisMDX(mdx_builder, rows_dims);
            mdx_builder.Append("} ON 1");

            // WHERE
            mdx_builder.Append(" FROM [");
            mdx_builder.Append(EscapeBracketed(cubeName));
            mdx_builder.Append("]");
            // No page dimension, no WHERE: an empty slicer "()" is not MDX.
            if (page_dims.Length > 0)
            {
                mdx_builder.Append(" WHERE (");
                AppendSlicingConditionMDX(mdx_builder, page_dims);
                mdx_builder.Append(")");
            }
            
            return mdx_builder.ToString();
        }

        /// <summary>
        /// Builds a one-cell query for a fact point. s must start empty, because each measure is
        /// inserted at index 7, just after "SELECT ". E.g. {"[Measures].[Sales]", "[Time].[Y1]",
        /// "[Product].[P]"} with cube Sales gives "SELECT [Measures].[Sales] on 0 FROM [Sales]
        /// WHERE  ([Time].[Y1],[Product].[P])". Measures are spotted by a case-insensitive
        /// "[Measures]" prefix.
        /// </summary>
        private string ConstructMDX(StringBuilder s, string cubeName, string[] factPoint)
        {
            s.Append("SELECT FROM [");
            s.Append(EscapeBracketed(cubeName));
            s.Append("] WHERE ");
            s.Append(" (");
            
            // Becomes true after the first slicer member is written; every later member is then
            // preceded by a comma.
            bool firstSlicer = false;
            for(int i = 0, n = factPoint.Length; i < n; ++i)
            {
                string member = factPoint[i];
                if (string.Compare(member, 0, MEASURES_ID, 0, MEASURES_ID.Length, true) == 0)
                {
                    s.Insert(7, member + " on 0 ");
                }
                else
                {
                    if (firstSlicer)
                    {
                        s.Append(",");
                    }
                    else
                    {
                        firstSlicer = true;
                    }
                    s.Append(factPoint[i]);
                }
            }
            
            s.Append(")");

            return s.ToString();
        }

        /// <summary>
        /// Turns a slice of axis tuples into one GridDimension per tuple position, stored in
        /// reverse, so the last member of each tuple lands at index 0. Only tuples startIndex to
        /// stopIndex-1 are copied. firstInGroup compares each member with the one at the same
        /// position in the previous tuple, including the tuple just before the range, so group
        /// starts agree however the axis is paged. E.g. (A,x), (A,y), (B,x) give true, false, true
        /// at the first position.
        /// </summary>
        private GridDimension[] GetHierarchyMembers(TupleCollection tl, IndexRange indexRange)
        {
            if (tl.Count == 0)
            {
                return new GridDimension[0];
            }

            int deep = tl[0].Members.Count;
            GridDimension[] rv = new GridDimension[deep];

            for (int deep_i = 0, rvi = deep - 1; deep_i < deep; ++deep_i, --rvi)
            {
                GridDimension h =
                    new GridDimension()
                    {
                        dimensionName = tl[0].Members[deep_i].ParentLevel.ParentHierarchy.ParentDimension.Name,
                        members = new GridDimensionMember[indexRange.stopIndex - indexRange.startIndex]
                    };

                Microsoft.AnalysisServices.AdomdClient.Member prev =
                    indexRange.startIndex > 0 ? tl[indexRange.startIndex - 1].Members[deep_i] : null;
                
                for (int mi = indexRange.startIndex, rmi = 0; mi < indexRange.stopIndex; ++mi, ++rmi)
                {
                    Microsoft.AnalysisServices.AdomdClient.Member m = tl[mi].Members[deep_i];
                    GridDimensionMember r = new GridDimensionMember();
                    // Loads the member's properties before IsAggregate and LevelDepth are read.
                    m.FetchAllProperties();

                    r.firstInGroup = (mi == 0 || prev.UniqueName != m.UniqueName);
                    r.isAggregate = MemberInfo.IsAggregate(m);
                    r.memberLevel = m.LevelDepth;
                    r.memberID = m.UniqueName;

                    h.members[rmi] = r;
                    prev = m;  // save pointer
                }

                rv[rvi] = h;
            }

            return rv;
        }

        /// <summary>
        /// Clears and reuses the caller's builder, then returns only the value of the single cell.
        /// </summary>
        private FactValue ReadFactValue(StringBuilder s, string cubeName, string[] factPoint)
        {
            s.Length = 0;
            string mdx = ConstructMDX(s, cubeName, factPoint);
            using (AdomdCommand cmd = adomd_connection.CreateCommand())
            {
                cmd.CommandText = mdx;
                CellSet cs = cmd.ExecuteCellSet();
                CellCollection cc = cs.Cells;
                return Cell2FactData(cc[0]).FactValue;
            }
        }

        /// <summary>
        /// Like ReadFactValue, but returns the whole FactData with its flags.
        /// </summary>
        private FactData ReadFactData(StringBuilder s, string cubeName, string[] factPoint)
        {
            s.Length = 0;
            string mdx = ConstructMDX(s, cubeName, factPoint);
            using (AdomdCommand cmd = adomd_connection.CreateCommand())
            {
                cmd.CommandText = mdx;
                CellSet cs = cmd.ExecuteCellSet();
                CellCollection cc = cs.Cells;
                return Cell2FactData(cc[0]);
            }
        }

        public void CreateDatabase(string fullHost, string DatabaseName, string fileName, string userName, string password, bool isSecuredDb)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Needs an existing hierarchy: Hierarchy returns null for an unknown name, and reading
        /// description then throws NullReferenceException.
        /// </summary>
        public string CubeDimensionDescription(string cubeName, string dimensionName)
        {
            return Hierarchy(cubeName, dimensionName).description;
        }

        public void CancelCalculation()
        {
            throw new NotSupportedException();
        }

        public FactData[] GridReadData(string gridName, IndexRange columnIndexRange, IndexRange rowIndexRange)
        {
            throw new NotSupportedException();
        }

        public ValidationStatus GridValidateColumnConstraints(string gridName, string columnConstraints)
        {
            throw new NotSupportedException();
        }

        public ValidationStatus GridValidateRowConstraints(string gridName, string rowConstraints)
        {
            throw new NotSupportedException();
        }

        public int GridExpandColumns(string gridName, int columnIndex, int rowIndex)
        {
            throw new NotSupportedException();
        }

        public int GridExpandRows(string gridName, int columnIndex, int rowIndex)
        {
            throw new NotSupportedException();
        }

        public void GridSave(string gridName, string sliceName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Axis 1 of the cached cell set holds the rows, as ConstructMDX lays them out; the grid
        /// must be open.
        /// </summary>
        public GridDimension[] GridRowDimensionMembers(string gridName, IndexRange indexRange)
        {
            CellSet gridCset = grids[gridName];
            return GetHierarchyMembers(gridCset.Axes[1].Set.Tuples, indexRange);
        }

        /// <summary>
        /// Axis 0 holds the columns.
        /// </summary>
        public GridDimension[] GridColumnDimensionMembers(string gridName, IndexRange indexRange)
        {
            CellSet gridCset = grids[gridName];
            return GetHierarchyMembers(gridCset.Axes[0].Set.Tuples, indexRange);
        }
        public void GridFree(string gridName)
        {
            grids.Remove(gridName);
        }

        /// <summary>
        /// Runs the grid query once and caches the whole cell set under gridName; the metrics are
        /// the tuple counts of axis 0 (columns) and axis 1 (rows). The member readers work from
        /// this cache until GridFree.
        /// </summary>
        public GridMetrics GridInit(string gridName, string cubeName, ref selroTo.Api.PageDimension[] pages, ref selroTo.Api.ColumnRowDimension[] columns, ref selroTo.Api.ColumnRowDimension[] rows, bool hierarchyView, string sliceName, bool hideEmptyRows, bool hideEmptyColumns, string rowConstraints, string columnConstraints)
        {
            GridMetrics rv = new GridMetrics();
            string mdx = ConstructMDX(cubeName, pages, columns, rows, hideEmptyColumns, hideEmptyRows);
            using (AdomdCommand cmd = adomd_connection.CreateCommand())
            {
                cmd.CommandText = mdx;
                CellSet cs = cmd.ExecuteCellSet();                
                grids.Add(gridName, cs);
                rv.columnCount = cs.Axes[0].Set.Tuples.Count;
                rv.rowCount = cs.Axes[1].Set.Tuples.Count;
            }
            return rv;
        }

        public void SynchronizeWithReplicationServer()
        {
            throw new NotSupportedException();
        }

        public bool CanSynchronizeWithReplicationServer()
        {
            return false;
        }

        public DimensionDrillThroughFields[] DrillThroughFields(string cubeName)
        {
            throw new NotSupportedException();
        }

        public void AllowReservedCharacters(bool allowReservedCharacters)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Reprocesses the cube's data through AMO, so OpenServer must have set amo_Database first.
        /// </summary>
        public void SynchronizeCubeFromRelationalSource(string cubeName)
        {
            Microsoft.AnalysisServices.Cube c = amo_Database.Cubes[amo_Database.Cubes.IndexOfName(cubeName)];
            c.Process(ProcessType.ProcessData);
        }

        public selroTo.GarroRen.Impl.MemberInfo[] SubsetMembers(string dimensionName, string subsetName, int startItem, int itemCount)
        {
            return CubeDimSubsetMembers(null, dimensionName, subsetName, startItem, itemCount);
        }

        /// <summary>
        /// Each result comes from the first member of one tuple returned by GetSubsetTuples, in
        /// tuple order.
        /// </summary>
        public selroTo.GarroRen.Impl.MemberInfo[] CubeDimSubsetMembers(string cubeName, string dimensionName, string subsetName, int startItem, int itemCount)
        {
            TupleCollection tuples = GetSubsetTuples(cubeName, dimensionName, subsetName, startItem, itemCount);
            CubeDimensionSharingInfo share = new CubeDimensionSharingInfo(amo_Database, cubeName, dimensionName);
            selroTo.GarroRen.Impl.MemberInfo[] rv = new selroTo.GarroRen.Impl.MemberInfo[tuples.Count];
            for (int i = 0; i < rv.Length; ++i)
            {
                Microsoft.AnalysisServices.AdomdClient.Tuple t = tuples[i];
                rv[i] = CreateMemberInfo(t.Members[0], share);
            }
            return rv;
        }

        public selroTo.GarroRen.Impl.MemberInfo[] Children(string dimensionName, string memberName)
        {
            return CubeDimMemberChildren(null, dimensionName, memberName);
        }
        
        /// <summary>
        /// Sharing info comes from AMO for the cube, or from the global dimension when cubeName is
        /// null, and is attached to every child.
        /// </summary>
        public selroTo.GarroRen.Impl.MemberInfo[] CubeDimMemberChildren(string cubeName, string dimensionName, string memberName)
        {
            CubeDimensionSharingInfo share = new CubeDimensionSharingInfo(amo_Database, cubeName, dimensionName);
            return HierarchyMembers(GetMemberChildren(cubeName, dimensionName, memberName), share); 
        }
        
        public selroTo.GarroRen.Impl.PropertyGroupInfo[] PropertyGroups(string dimensionName)
        {
            return CubeDimPropertyGroups(null, dimensionName);
        }

        /// <summary>
        /// One PropertyGroupInfo per property row of the hierarchy, in rowset order, all sharing
        /// one sharing-info object.
        /// </summary>
        public selroTo.GarroRen.Impl.PropertyGroupInfo[] CubeDimPropertyGroups(string cubeName, string dimensionName)
        {
            CubeDimensionSharingInfo share = new CubeDimensionSharingInfo(amo_Database, cubeName, dimensionName);
			PropertiesRowSet rs = GetProperties(cubeName, dimensionName);
			PropertyGroupInfo[] groups = new PropertyGroupInfo[rs.Count];
            for (int i = 0, n = rs.Count; i < n; ++i)
            {
                groups[i] = CreatePropertyInfo(rs.Row(i), rs.Id, rs.Name, share);
            }
            return groups;
        }

        public selroTo.Api.Old.PropertyMemberInfo[] Properties(string dimensionName, string propertyGroupName)
        {
            return CubeDimProperties(null, dimensionName, propertyGroupName);
        }

        /// <summary>
        /// Reads one property for every member with a single query, in which a calculated member
        /// Val returns that property of each row member. E.g. dimension [Product] and group Color
        /// with no cube give "WITH MEMBER Val AS [Product].CurrentMember.Properties("Color") SELECT
        /// Val on 0, NON EMPTY [Product].Members PROPERTIES ... ON 1 FROM [$Product]". NON EMPTY
        /// drops members whose value is empty.
        /// </summary>
        public selroTo.Api.Old.PropertyMemberInfo[] CubeDimProperties(string cubeName, string dimensionName, string propertyGroupName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("WITH MEMBER Val AS ");
            sb.Append(dimensionName);
			sb.Append(".CurrentMember.Properties(\"");
            sb.Append(EscapeQuoted(propertyGroupName));            
            sb.Append("\") ");
            sb.Append("SELECT Val on 0, NON EMPTY ");
            sb.Append(dimensionName);            
            sb.Append(".Members" + OBLIGATORY_PROPSET + "ON 1 FROM [");
            sb.Append(EscapeBracketed(ConstructCubeName(cubeName, dimensionName)));
            sb.Append(']');

			selroTo.Api.Old.PropertyMemberInfo[] rv;

			using (AdomdCommand cmd = adomd_connection.CreateCommand())
			{
				cmd.CommandText = sb.ToString();
                CellSet cs = cmd.ExecuteCellSet();
                CellCollection cc = cs.Cells;
				// With a single column there is one cell per row tuple, so cell i belongs to tuple
				// i.
				rv = new selroTo.Api.Old.PropertyMemberInfo[cc.Count];
                TupleCollection tlc = cs.Axes[1].Set.Tuples;
                CubeDimensionSharingInfo share = new CubeDimensionSharingInfo(amo_Database, cubeName, dimensionName);
				for (int i = 0, n = tlc.Count; i < n; ++i)
				{
                    Microsoft.AnalysisServices.AdomdClient.Tuple t = tlc[i];
                    rv[i] = new PropertyMemberInfo(cc[i], t.Members[0], share);
				}
			}
			return rv;
        }

        public void WriteAliasNameToCube(string dimensionName, string aliasGroupName, int memberIndex, string cubeName, ref string[] factPoint)
        {
            throw new NotSupportedException();
        }

        public void ChangePassword(string userName, string oldPassword, string newPassword)
        {
            throw new NotSupportedException();
        }

        public void SetTransactionLogging(string DatabaseName, bool logTransactions)
        {
            throw new NotSupportedException();
        }

        public void GetTransactionLogLists(string DatabaseName, out string[] Cubes, out string[] Users)
        {
            throw new NotSupportedException();
        }

        public bool CancelTransaction()
        {
            throw new NotSupportedException();
        }

        public bool CommitTransaction()
        {
            throw new NotSupportedException();
        }

        public bool StartTransaction()
        {
            throw new NotSupportedException();
        }

        public void DeleteDimension(string dimensionName)
        {
            throw new NotSupportedException();
        }

        public void DeleteCube(string cubeName, bool deleteAllSlices)
        {
            throw new NotSupportedException();
        }

        public string FactSecurityMemberName(string cubeName, int rangeIndex, int dimensionIndex, int memberIndex)
        {
            throw new NotSupportedException();
        }
        public int FactSecurityMemberCount(string cubeName, int rangeIndex, int dimensionIndex)
        {
            throw new NotSupportedException();
        }

        public string[] FactSecurityRangeMembers(string cubeName, int rangeIndex, int dimensionIndex)
        {
            throw new NotSupportedException();
        }

        public bool CanAddDimensionsAndCubes(string principalName)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always reports true; any assigned value is ignored.
        /// </summary>
        public bool IsSecureDatabase
        {
            get
            {
                return true; // No need for analysis services
            }
        
            set
            {
            }
        }

        /// <summary>
        /// Releases the ADOMD connection and leaves the field null, so the object is not reopened
        /// afterwards. The finalizer is not suppressed here, but it later finds disposed already
        /// set.
        /// </summary>
        public void Close(bool saveChanges)
        {
            Dispose(true); // Free all resources
        }

        public bool Ping()
        {
            return true;
        }
        
        /// <summary>
        /// Sorts the dimensions onto columns, rows and pages by fieldPosition, dropping any other
        /// position, then runs one query without NON EMPTY and returns all its cells. Cell set
        /// ordinals run along the columns first, so with 3 columns cell 4 is row 1, column 1.
        /// </summary>
        public FactData[] TableReadData(string cubeName, ref TableDimension[] tableDimensions)
        {
            List<TableDimension> cols_dims = new List<TableDimension>();
            List<TableDimension> rows_dims = new List<TableDimension>();
            List<TableDimension> page_dims = new List<TableDimension>();

            for (int i = 0; i < tableDimensions.Length; ++i)
            {
                TableDimension dim = tableDimensions[i];
                switch (dim.fieldPosition)
                {
                        case AxisType.Column:
                        cols_dims.Add(dim);
                        break;

                    case AxisType.Row:
                        rows_dims.Add(dim);
                        break;

                    case AxisType.Page:
                        page_dims.Add(dim);
                        break;
                }
            }

            string mdx = ConstructMDX(cubeName, page_dims.ToArray(), cols_dims.ToArray(), rows_dims.ToArray(), false, false);
            FactData[] dataArray;

            using (AdomdCommand cmd = adomd_connection.CreateCommand())
            {
                cmd.CommandText = mdx;
                CellSet cs = cmd.ExecuteCellSet();
                CellCollection cc = cs.Cells;
                dataArray = new FactData[cc.Count];
                for (int i = 0, n = cc.Count; i < n; ++i)
                {
                    dataArray[i] = Cell2FactData(cs[i]);
                }
            }
            
            return dataArray;
        }
        
        public selroTo.GarroRen.Impl.SubsetInfo[] Subsets(string dimensionName)
        {
            return CubeDimSubsets(null, dimensionName);
        }
        
        /// <summary>
        /// Named sets are listed only for a cube; a null or empty cubeName returns an empty array.
        /// </summary>
        public selroTo.GarroRen.Impl.SubsetInfo[] CubeDimSubsets(string cubeName, string dimensionName)
        {
            ArrayList ar = new ArrayList();

            if (cubeName != null && cubeName != string.Empty)
            {
                Subsets(GetHierarchySubsets(cubeName, dimensionName), ar);
            }
        
            return (SubsetInfo[])ar.ToArray(typeof(SubsetInfo));
        }

        public void DeleteHierarchy(selroTo.Api.Member member)
        {
            throw new NotSupportedException();
        }

        public void AddHierarchy(string dimensionName, string parentName, string childName, string afterItemName, double weight)
        {
            throw new NotSupportedException();
        }

        public void AddCubeDimHierarchy(string cubeName, string dimensionName, string parentName, string childName, string afterItemName, double weight)
        {
            throw new NotSupportedException();
        }

		/// <summary>
		/// Global dimensions are looked up as hierarchies of the dimension cubes.
		/// </summary>
		public selroTo.Api.Old.DimensionInfo Dimension(string dimensionName)
		{
			return Hierarchy(null, dimensionName);
		}

        /// <summary>
        /// The cast holds because Hierarhies builds a DimensionInfo[] when no cube is given.
        /// </summary>
        public selroTo.Api.Old.DimensionInfo[] Dimensions()
        {
            return (selroTo.Api.Old.DimensionInfo[])Hierarhies(null);
        }

        public selroTo.Api.Old.CubeDimensionInfo CubeDimension(string cubeName, string dimensionName)
        {
            return (selroTo.Api.Old.CubeDimensionInfo)Hierarchy(cubeName, dimensionName);
        }

        /// <summary>
        /// The cast holds because Hierarhies builds a CubeDimensionInfo[] when a cube is given.
        /// </summary>
        public selroTo.Api.Old.CubeDimensionInfo[] CubeDimensions(string cubeName)
        {
            return (selroTo.Api.Old.CubeDimensionInfo[])Hierarhies(cubeName);
        }

        public selroTo.Api.Old.AliasMemberInfo[] Aliases(string dimensionName, string aliasGroupName)
        {
            return new selroTo.Api.Old.AliasMemberInfo[0];
        }

        public selroTo.Api.Old.AliasMemberInfo[] CubeDimAliases(string cubeName, string dimensionName, string aliasGroupName)
        {
            return new selroTo.Api.Old.AliasMemberInfo[0];
        }

        public selroTo.GarroRen.Impl.MemberInfo[] Roots(string dimensionName)
        {
            return CubeDimRoots(null, dimensionName);
        }

        /// <summary>
        /// Returns the hierarchy's ALL member as the only root. The array is empty when the
        /// hierarchy is missing, has no ALL member or its info is not an IRoot.
        /// </summary>
        public selroTo.GarroRen.Impl.MemberInfo[] CubeDimRoots(string cubeName, string dimensionName)
        {
            IRoot di = Hierarchy(cubeName, dimensionName) as IRoot;
            if (di == null || di.root == null)
            {
                return new selroTo.GarroRen.Impl.MemberInfo[0];
            }
            selroTo.GarroRen.Impl.MemberInfo[] rv = new selroTo.GarroRen.Impl.MemberInfo[1];
            rv[0] = di.root;
            return rv;
        }

        /// <summary>
        /// Checks for no rows before several, so an unknown cube gives null and a name matching
        /// several rows throws AmbigousMemberException.
        /// </summary>
        public selroTo.Api.Old.CubeInfo Cube(string cubeId)
        {
            CubesRowSet cs = new CubesRowSet(adomd_connection, cubeId);
            if (cs.Count == 0)
            {
                return null;
            }

            if(cs.Count > 1)
            {
                throw new AmbigousMemberException();
            }

            DataRow r = cs.Row(0);
            return new CubeInfo(r, cs.Id, cs.Name, cs.description, cs.write_enabled, cs.last_updated);
        }

        public selroTo.Api.Old.CubeInfo[] Cubes()
        {
            CubesRowSet cs = new CubesRowSet(adomd_connection);
            selroTo.Api.Old.CubeInfo[] rv = new selroTo.Api.Old.CubeInfo[cs.Count];
            for (int i = 0, n = cs.Count; i < n; ++i)
            {
                DataRow r = cs.Row(i);
                rv[i] = new CubeInfo(r, cs.Id, cs.Name, cs.description, cs.write_enabled, cs.last_updated);
            }
            return rv;
        }

        public selroTo.GarroRen.Impl.MemberInfo[] DimensionMembers(string dimensionName)
        {
            return CubeDimensionMembers(null, dimensionName);
        }

        /// <summary>
        /// All members of a hierarchy, or all measures for [Measures], each carrying the
        /// hierarchy's sharing info.
        /// </summary>
        public selroTo.GarroRen.Impl.MemberInfo[] CubeDimensionMembers(string cubeName, string dimensionName)
        {
            CubeDimensionSharingInfo share = new CubeDimensionSharingInfo(amo_Database, cubeName, dimensionName);
            return HierarchyMembers(GetHierarchyMembers(cubeName, dimensionName), share);
        }

        public selroTo.GarroRen.Impl.AliasGroupInfo[] AliasGroups(string dimensionName)
        {
            // not supported
            return new selroTo.GarroRen.Impl.AliasGroupInfo[0];
        }

        public selroTo.GarroRen.Impl.AliasGroupInfo[] CubeDimAliasGroups(string cubeName, string dimensionName)
        {
            // not supported
            return new selroTo.GarroRen.Impl.AliasGroupInfo[0];
        }

        public bool IsParentOf(string dimensionName, string childName, string parentName)
        {
            throw new NotSupportedException();
        }

        public selroTo.GarroRen.Impl.MemberInfo Member(string dimensionName, string memberName)
        {
            return CubeDimMember(null, dimensionName, memberName);
        }

        /// <summary>
        /// One member by unique name, or null when no row matches.
        /// </summary>
        public selroTo.GarroRen.Impl.MemberInfo CubeDimMember(string cubeName, string dimensionName, string memberName)
        {
            CubeDimensionSharingInfo share = new CubeDimensionSharingInfo(amo_Database, cubeName, dimensionName);
            return GetUniqueHierarchyMember(cubeName, dimensionName, memberName, share);
        }

        /// <summary>
        /// Level count of a global hierarchy, read from its '$' dimension cube; 0 for the measures
        /// hierarchy.
        /// </summary>
        public int DimensionMaxLevel(string dimensionName)
        {
            return GetHierarchyMaxLevel(null, dimensionName);
        }

        public void Backup()
        {
            throw new NotSupportedException();
        }

        public void Save()
        {
            throw new NotSupportedException();
        }

        public void OpenFile(string fullHost, string fileName, string userName, string password)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Uses Windows integrated security unless a user name is given, then that user and password. The ADOMD
        /// connection must open first, because AMO then joins the same server session through its
        /// session id.
        /// </summary>
        public void OpenServer(string fullHost, string DatabaseName, string userName, string password)
        {
            StringBuilder constring = new StringBuilder(256);
            // E.g. host srv and catalog Sales with no user give Data
            // Source="srv";Catalog="Sales";Integrated Security="SSPI".
            constring.AppendFormat("Data Source=\"{0}\";Catalog=\"{1}\"", fullHost, DatabaseName);
            if (string.IsNullOrEmpty(userName))
                constring.AppendFormat(";Integrated Security=\"SSPI\"", DatabaseName);
            else
                constring.AppendFormat(";User ID=\"{0}\";Password=\"{1}\"", userName, password);

            adomd_connection.ConnectionString = constring.ToString();
            adomd_connection.Open();
        
            amo_connection.Connect(adomd_connection.ConnectionString, adomd_connection.SessionID);
            // The database is found by the catalog the opened ADOMD connection reports.
            amo_Database = amo_connection.Databases[adomd_connection.Database];
        }

        public void Open(string fullHost, string DatabaseName, string fileName, string userName, string password)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Lists the data sources known to the local server, taking the first column of each row.
        /// The DataSet is a disconnected copy, so its rows can still be read after the connection
        /// is disposed. Any failure, such as no local server, gives an empty array.
        /// </summary>
        public static System.Collections.Generic.ICollection<string> GetServerNames()
        {
            try
            {
                List<string> ar = new List<string>();
                DataRowCollection rows;

                using (AdomdConnection localds_connection = new AdomdConnection(LOCAL_DATA_SOURCE))
                {
                    localds_connection.Open();
                    DataSet ds = localds_connection.GetSchemaDataSet(AdomdSchemaGuid.DataSources, null);
                    rows = ds.Tables[0].Rows;
                }

                for (int i = 0, n = rows.Count; i < n; ++i)
                {
                    ar.Add(rows[i][0].ToString());
                }
                return ar;
            }
            catch
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Names of all databases on fullHost through a temporary AMO connection. A
        /// ConnectionException gives an empty array; other exceptions propagate.
        /// </summary>
        internal string[] GetDatabaseNames(string fullHost)
		{
            string[] rv;
			try
            {
				using (Microsoft.AnalysisServices.Server s = CreateServerObject(fullHost))
				{
					rv = new string[s.Databases.Count];
					for (int i = 0; i < rv.Length; ++i)
					{
						rv[i] = s.Databases[i].Name;
					}
				}
            }
			catch (Microsoft.AnalysisServices.ConnectionException)
			{
				rv = new string[0];
			}            
			return rv;
		}

        public void ImportMetaData(ImportMetaDataInfo importParams)
        {
            throw new NotSupportedException();
        }

        public void ImportMetaData(XmlImportMetaDataInfo importParams)
        {
            throw new NotSupportedException();
        }

        public void ExportMetaData(XmlExportMetaDataInfo exportParams)
        {
            throw new NotSupportedException();
        }

        public void ExportMetaData(ExportMetaDataInfo exportParams)
        {
            throw new NotSupportedException();
        }

        public void ExportTransactionLog(ExportTransactionLogInfo exportParams)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Disconnect and Unload both end the object's use through Close.
        /// </summary>
        public void Disconnect()
        {
            Close(true);
        }

        public void Unload()
        {
            Close(true);
        }

        public void ResetServerCache()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Chooses the processing type: RebuildMetaData wins and gives ProcessFull, otherwise
        /// AddMetaData gives ProcessAdd, otherwise ProcessData. Each listed cube is processed in
        /// turn by name. The success flag and zero counts are set only after every cube finishes,
        /// so an exception from Process leaves them unset by this method.
        /// </summary>
        internal void RebuildCubeFromRelationalSource(selroTo.GarroRen.Impl.RebuildCubeInfo param)
        {
            ProcessType pt =
                param.RebuildMetaData ?
                ProcessType.ProcessFull :
                param.AddMetaData ?
                ProcessType.ProcessAdd : ProcessType.ProcessData;

            foreach (selroTo.Api.Cube c in param.Cubes)
            {
                Microsoft.AnalysisServices.Cube cb = amo_Database.Cubes[amo_Database.Cubes.IndexOfName(c.Name)];
                cb.Process(pt);
            }
            param.Success = true;
            param.RecordFailCount = 0;
            param.RecordPassCount = 0;
        }

        internal selroTo.GarroRen.Impl.Slice[] Slices()
        {
            // not supported
            return new selroTo.GarroRen.Impl.Slice[0];
        }

        public void Delete(selroTo.Api.Member member)
        {
			throw new NotSupportedException();
        }

        internal string[] Parents(string dimId, string memberId)
        {
            return new string[0]; //not supported
        }

        internal selroTo.Arrays.CubeMembersArray Parents(selroTo.Api.CubeMember member)
        {
            return new selroTo.Arrays.CubeMembersArray(); //not supported
        }

        internal void AddItem(selroTo.Api.Subset subset)
        {
            throw new NotSupportedException();
        }

        internal void Delete(selroTo.Api.Subset subset)
        {
            throw new NotSupportedException();
        }

        internal void DeleteReference(selroTo.Api.Subset subset, selroTo.Api.Member member)
        {
            throw new NotSupportedException();
        }

        internal void AddItem(selroTo.Api.PropertyGroup group)
        {
            throw new NotSupportedException();
        }

        internal void AddItem(selroTo.Api.Property group)
        {
            throw new NotSupportedException();
        }

        internal void AddItem(selroTo.Api.Meta item)
        {
            throw new NotSupportedException();
        }

        internal void AddItem(selroTo.Api.Member member, uint beforeMemberId)
        {
            throw new NotSupportedException();
        }

        internal void Delete(selroTo.Api.Meta item)
        {
            throw new NotSupportedException();
        }

        internal void ApplyChanges(selroTo.Api.Meta item)
        {
            throw new NotSupportedException();
        }

        internal void AddToHierarchy(selroTo.Api.Member member)
        {
            throw new NotSupportedException();
        }

        internal void AddReferenceItem(selroTo.Api.Subset subset, selroTo.Api.Member member)
        {
            throw new NotSupportedException();
        }

        internal void TransferCube(selroTo.Api.TransferCubeInfo transferCube)
        {
            throw new NotSupportedException();
        }

        internal int ImportFactData(selroTo.Api.ImportFactDataInfo importInfo)
        {
            throw new NotSupportedException();
        }

        internal int ExportFactData(selroTo.Api.ExportFactDataInfo exportInfo)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Runs one single-cell query per fact point, all sharing one StringBuilder. The id array
        /// is sized from the first point and reused, so every point must have the same member count
        /// as the first.
        /// </summary>
        public FactDataArray BulkReadData(selroTo.Api.Cube cube, Coordinates factPoints)
        {
            selroTo.GarroRen.Impl.FactDataArray rv = new selroTo.GarroRen.Impl.FactDataArray();
            string[] memberIds = null;
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < factPoints.Count; i++)
            {
                if (memberIds == null)
                {
                    memberIds = new string[factPoints[i].Count];
                }
                for (int j = 0; j < factPoints[i].Count; j++)
                {
                    memberIds[j] = factPoints[i][j].Id;
                }
                rv.Add(ReadFactData(s, cube.Name, memberIds));
            }
            return rv;
        }

        /// <summary>
        /// Sends "UPDATE CUBE [c] SET (m1,m2) = value" with the value's number written invariantly.
        /// </summary>
        public void Write(string cubeName, Coordinate factPoint, FactValue factValue)
        {
            StringBuilder s = new StringBuilder();
            s.Append("UPDATE CUBE [");
            s.Append(EscapeBracketed(cubeName));
            s.Append("] SET ");
            s.Append(" (");
            for (int i = 0, n = factPoint.Count; i < n; ++i)
            {
                if (i > 0)
                {
                    s.Append(",");
                }
                s.Append(factPoint[i]);
            }
            s.Append(") = ");
            // Invariant formatting keeps '.' as the decimal point: 1234.5 is written as 1234.5
            // even under a culture that uses a comma.
            s.Append(((double)factValue).ToString(System.Globalization.CultureInfo.InvariantCulture));

            using (AdomdCommand cmd = adomd_connection.CreateCommand())
            {
                cmd.CommandText = s.ToString();
                // The update runs inside a transaction that is committed only when ExecuteNonQuery
                // returns without throwing.
                using (AdomdTransaction trans = adomd_connection.BeginTransaction())
                {
                    cmd.ExecuteNonQuery();
                    trans.Commit();
                }
            }
        }      

        /// <summary>
        /// Collects the coordinate's member ids and reads the value of the single cell through
        /// ReadFactValue.
        /// </summary>
        public FactValue Read(string cubeName, Coordinate factPoint)
        {
            StringBuilder s = new StringBuilder();
            string[] memberIds = new string[factPoint.Count];
            for (int i = 0; i < factPoint.Count; i++)
            {
                memberIds[i] = factPoint[i].Id;
            }

            return ReadFactValue(s, cubeName, memberIds);
        }

        public DrillThroughResult DrillThrough(selroTo.Api.Cube apiCube, Coordinate factPoint, DrillThroughFlags flags, IStringCollection drillThroughFields)
        {
            throw new System.NotSupportedException();
        }

        public FactAccess GetAccessToPoint(selroTo.Api.Meta target, selroTo.Api.SecurityPrincipal principal, Coordinate factPoint)
        {
            throw new System.NotSupportedException();
        }


    }
}
