/*
 * Describes how a dimension is built from relational tables: which table and fields supply
 * members, aliases, hierarchy, rollups and properties, how tables link, and settings for ordering
 * and drill-through. RelationalDimension gathers these, and each of the four smaller classes
 * carries one repeated piece of it. Each class serializes itself with Write and Read over the same
 * fields in the same order, and the outer Write and Read hand nested objects and arrays to the
 * writer and reader. Strings start empty and arrays start with no elements, so a new object can be
 * written without setting anything.
 */
using System;
using selroTo.Tcp.RW;

namespace selroTo.Tcp.DTO
{
	/// <summary>
	/// One link between two tables, tied to a cube by id and given as the source table and field
	/// and the target table and field.
	/// </summary>
	public class RelationalLink : IWrite, IRead
	{
		uint cubeId;

		public uint CubeId
		{
			get { return cubeId; }
			set { cubeId = value; } 
		}

		String fromTable = String.Empty;
		String toTable = String.Empty;
		String fromField = String.Empty;
		String toField = String.Empty;

		public String FromTable
		{
			get { return fromTable; }
			set { fromTable = value;}
		}

		public String ToTable
		{
			get { return toTable; }
			set { toTable = value;}
		}

		public String FromField
		{
			get { return fromField; }
			set { fromField = value;}
		}

		public String ToField
		{
			get { return toField; }
			set { toField = value;}
		}

		/// <summary>
		/// Cube id first, then from table, to table, from field, to field; Read follows the same
		/// order.
		/// </summary>
		public void Write(Writer writer)
		{
			writer.Write(CubeId);
			writer.Write(FromTable);
			writer.Write(ToTable);
			writer.Write(FromField);
			writer.Write(ToField);
		}

		public void Read(Reader reader)
		{
			CubeId = reader.ReadUInt32();
			FromTable = reader.ReadString();
			ToTable = reader.ReadString();
			FromField = reader.ReadString();
			ToField = reader.ReadString();
		}
	}

	/// <summary>
	/// A table name with a list of field names. RelationalDimension uses it once for members and in
	/// arrays for aliases and properties.
	/// </summary>
	public class RelationalFields : IWrite, IRead
	{
		string table = String.Empty;
		
		string[] fields = {};

		public string Table
		{
			get { return table; }
			set { table = value;}
		}

		public string[] Fields
		{
			get { return fields; }
			set { fields = value;}
		}

		public void Write(Writer writer)
		{
			writer.Write(Table);
			writer.Write(Fields);
		}

		public void Read(Reader reader)
		{
			Table = reader.ReadString();
			Fields = reader.ReadStringArray();
		}
	}

	/// <summary>
	/// Pairs a parent name with a field name.
	/// </summary>
	public class RelationalHierarchy : IWrite, IRead
	{
		String parentName = string.Empty;

		String fieldName = string.Empty;


		public string ParentName
		{
			get { return parentName; }
			set { parentName = value;}
		}

		public string FieldName
		{
			get { return fieldName; }
			set { fieldName = value;}
		}

		public void Write(Writer writer)
		{
			writer.Write(ParentName);
			writer.Write(FieldName);
		}
		
		public void Read(Reader reader)
		{
			ParentName = reader.ReadString();
			FieldName = reader.ReadString();
		}
	}

	/// <summary>
	/// A parent name with the names of the members rolled up under it.
	/// </summary>
	public class RollupItem : IWrite, IRead
	{
		String parentName = string.Empty;

		String[] rollupMembers = {};

		public string ParentName
		{
			get { return parentName; }
			set { parentName = value;}
		}

		public String[] RollupMembers
		{
			get { return rollupMembers; }
			set { rollupMembers = value;}
		}

		public void Write(Writer writer)
		{
			writer.Write(ParentName);
			writer.Write(RollupMembers);
		}

		public void Read(Reader reader)
		{
			ParentName = reader.ReadString();
			RollupMembers = reader.ReadStringArray();
		}
	}

	/// <summary>
	/// The full relational mapping for one dimension. Its properties only store values; none check
	/// ranges or tie one field to another. For example, HasDrillThroughMembers is sent whether or
	/// not DrillThroughMembers has entries.
	/// </summary>
	public class RelationalDimension : IWrite, IRead
	{
		private String tableName = string.Empty;
		private bool measureDimension = false;
		private String dimensionName = string.Empty;
		private bool totalMember = false;
		private bool allowDuplicates = false;
		private bool conditionalRetrieval = false;
		private String userDefinedSql = string.Empty;
		private bool allowEmptyMemberFields = false;
		private String emptyMemberName = string.Empty;
		private bool partialMemberFields = false;
		/// <summary>
		/// Start and end positions default to 1 and 255; nothing here checks that the start is not
		/// past the end.
		/// </summary>
		private int startPosition = 1;
		private int endPosition = 255;
		RelationalLink[] linkedTables = {};
		RelationalFields memberFields = new RelationalFields();
		RelationalFields[] aliasFields = {};
		RelationalHierarchy[] hierarchyFields = {};
		RollupItem[] rollups = {};
		private bool shared = false;
		/// <summary>
		/// Only stored and sent; changing other properties of this object does not set it.
		/// </summary>
		private bool modified = false;
		RelationalFields[] propertyFields = {};
		private bool orderBy = false;
		private String orderBySql = string.Empty;
		private bool hasDrillThroughMembers = false;
		string[] drillThroughMembers = {};
		/// <summary>
		/// Starts at -1, which is not a valid array index, until a value is set or read.
		/// </summary>
		private int keyAliasGroupIndex = -1;

		public string TableName
		{
			get { return tableName; }
			set { tableName = value;}
		}

		public bool MeasureDimension
		{
			get { return measureDimension; }
			set { measureDimension = value;}
		}

		public string DimensionName
		{
			get { return dimensionName; }
			set { dimensionName = value;}
		}

		public bool TotalMember
		{
			get { return totalMember; }
			set { totalMember = value;}
		}

		public bool AllowDuplicates
		{
			get { return allowDuplicates; }
			set { allowDuplicates = value;}
		}

		public bool ConditionalRetrieval
		{
			get { return conditionalRetrieval; }
			set { conditionalRetrieval = value;}
		}

		public string UserDefinedSql
		{
			get { return userDefinedSql; }
			set { userDefinedSql = value;}
		}

		public bool AllowEmptyMemberFields
		{
			get { return allowEmptyMemberFields; }
			set { allowEmptyMemberFields = value;}
		}

		public string EmptyMemberName
		{
			get { return emptyMemberName; }
			set { emptyMemberName = value;}
		}

		public bool PartialMemberFields
		{
			get { return partialMemberFields; }
			set { partialMemberFields = value;}
		}

		public int StartPosition
		{
			get { return startPosition; }
			set { startPosition = value;}
		}

		public int EndPosition
		{
			get { return endPosition; }
			set { endPosition = value;}
		}

		public RelationalLink[] LinkedTables
		{
			get { return linkedTables; }
			set { linkedTables = value;}
		}

		public RelationalFields MemberFields
		{
			get { return memberFields; }
			set { memberFields = value;}
		}

		public RelationalFields[] AliasFields
		{
			get { return aliasFields; }
			set { aliasFields = value;}
		}

		public RelationalHierarchy[] HierarchyFields
		{
			get { return hierarchyFields; }
			set { hierarchyFields = value;}
		}

		public RollupItem[] Rollups
		{
			get { return rollups; }
			set { rollups = value;}
		}

		public bool Shared
		{
			get { return shared; }
			set { shared = value;}
		}

		public bool Modified
		{
			get { return modified; }
			set { modified = value;}
		}
		public RelationalFields[] PropertyFields
		{
			get { return propertyFields; }
			set { propertyFields = value;}
		}

		public bool OrderBy
		{
			get { return orderBy; }
			set { orderBy = value;}
		}

		public string OrderBySql
		{
			get { return orderBySql; }
			set { orderBySql = value;}
		}

		public bool HasDrillThroughMembers
		{
			get { return hasDrillThroughMembers; }
			set { hasDrillThroughMembers = value;}
		}

		public string[] DrillThroughMembers
		{
			get { return drillThroughMembers; }
			set { drillThroughMembers = value;}
		}

		public int KeyAliasGroupIndex
		{
			get { return keyAliasGroupIndex; }
			set { keyAliasGroupIndex = value;}
		}

		/// <summary>
		/// Writes 25 values in a fixed order, mixing strings, booleans, signed 32-bit integers, one
		/// nested object and arrays. Read must take them in the same order and with the same types.
		/// </summary>
		public void Write(Writer writer)
		{
			writer.Write(TableName);
			writer.Write(MeasureDimension);
			writer.Write(DimensionName);
			writer.Write(TotalMember);
			writer.Write(AllowDuplicates);
			writer.Write(ConditionalRetrieval);
			writer.Write(UserDefinedSql);
			writer.Write(AllowEmptyMemberFields);
			writer.Write(EmptyMemberName);
			writer.Write(PartialMemberFields);
			// The two positions, and later KeyAliasGroupIndex, go out as signed integers, matching
			// ReadInt32 below.
			writer.Write(StartPosition);
			writer.Write(EndPosition);
			writer.Write(LinkedTables);
			// A single nested object, not an array, unlike the alias and property fields that use
			// the same type.
			writer.Write(MemberFields);
			writer.Write(AliasFields);
			writer.Write(HierarchyFields);
			writer.Write(Rollups);
			writer.Write(Shared);
			writer.Write(Modified);
			writer.Write(PropertyFields);
			writer.Write(OrderBy);
			writer.Write(OrderBySql);
			writer.Write(HasDrillThroughMembers);
			writer.Write(DrillThroughMembers);
			writer.Write(KeyAliasGroupIndex);
		}

		/// <summary>
		/// Each setter replaces the current value, so after a read the arrays and MemberFields come
		/// from the stream, not from the defaults.
		/// </summary>
		public void Read(Reader reader)
		{
			TableName = reader.ReadString();
			MeasureDimension = reader.ReadBoolean();
			DimensionName = reader.ReadString();
			TotalMember = reader.ReadBoolean();
			AllowDuplicates = reader.ReadBoolean();
			ConditionalRetrieval = reader.ReadBoolean();
			UserDefinedSql = reader.ReadString();
			AllowEmptyMemberFields = reader.ReadBoolean();
			EmptyMemberName = reader.ReadString();
			PartialMemberFields = reader.ReadBoolean();
			StartPosition = reader.ReadInt32();
			EndPosition = reader.ReadInt32();
			LinkedTables = reader.ReadRelationalLinkArray();
			MemberFields = reader.ReadRelationalFields();
			AliasFields = reader.ReadRelationalFieldsArray();
			HierarchyFields = reader.ReadRelationalHierarchyArray();
			Rollups = reader.ReadRollupItemArray();
			Shared = reader.ReadBoolean();
			Modified = reader.ReadBoolean();
			PropertyFields = reader.ReadRelationalFieldsArray();
			OrderBy = reader.ReadBoolean();
			OrderBySql = reader.ReadString();
			HasDrillThroughMembers = reader.ReadBoolean();
			DrillThroughMembers = reader.ReadStringArray();
			KeyAliasGroupIndex = reader.ReadInt32();
		}
	}
}
