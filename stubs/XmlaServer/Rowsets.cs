// XMLA stand-in: the Discover schema rowsets (columns, rows from the model, restriction filtering, XML with inline XSD).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace XmlaServer
{
	static class Rowsets
	{
		static readonly XNamespace Rs = "urn:schemas-microsoft-com:xml-analysis:rowset", Xsd = "http://www.w3.org/2001/XMLSchema",
			Xsi = "http://www.w3.org/2001/XMLSchema-instance", Sql = "urn:schemas-microsoft-com:xml-sql";

		/// <summary>Columns of each rowset; a suffix gives the XSD type (default string): i int, b boolean, d dateTime,
		/// s short, us unsignedShort, ui unsignedInt.</summary>
		static readonly Dictionary<string, string> Columns = new Dictionary<string, string>
		{
			{ "DISCOVER_PROPERTIES", "PropertyName PropertyDescription PropertyType PropertyAccessType IsRequired:b Value" },
			{ "DISCOVER_DATASOURCES", "DataSourceName DataSourceDescription URL DataSourceInfo ProviderName ProviderType AuthenticationMode" },
			{ "DBSCHEMA_CATALOGS", "CATALOG_NAME DESCRIPTION ROLES DATE_MODIFIED:d" },
			{ "MDSCHEMA_CUBES", "CATALOG_NAME SCHEMA_NAME CUBE_NAME CUBE_TYPE LAST_SCHEMA_UPDATE:d LAST_DATA_UPDATE:d DESCRIPTION IS_DRILLTHROUGH_ENABLED:b IS_LINKABLE:b IS_WRITE_ENABLED:b IS_SQL_ENABLED:b CUBE_CAPTION BASE_CUBE_NAME CUBE_SOURCE:us" },
			{ "MDSCHEMA_DIMENSIONS", "CATALOG_NAME SCHEMA_NAME CUBE_NAME DIMENSION_NAME DIMENSION_UNIQUE_NAME DIMENSION_CAPTION DIMENSION_ORDINAL:ui DIMENSION_TYPE:s DIMENSION_CARDINALITY:ui DEFAULT_HIERARCHY DESCRIPTION IS_VIRTUAL:b IS_READWRITE:b DIMENSION_UNIQUE_SETTINGS:i DIMENSION_MASTER_UNIQUE_NAME DIMENSION_IS_VISIBLE:b" },
			{ "MDSCHEMA_HIERARCHIES", "CATALOG_NAME SCHEMA_NAME CUBE_NAME DIMENSION_UNIQUE_NAME HIERARCHY_NAME HIERARCHY_UNIQUE_NAME HIERARCHY_CAPTION DIMENSION_TYPE:s HIERARCHY_CARDINALITY:ui DEFAULT_MEMBER ALL_MEMBER DESCRIPTION STRUCTURE:s IS_VIRTUAL:b IS_READWRITE:b DIMENSION_UNIQUE_SETTINGS:i DIMENSION_IS_VISIBLE:b HIERARCHY_ORDINAL:ui DIMENSION_IS_SHARED:b HIERARCHY_IS_VISIBLE:b HIERARCHY_ORIGIN:us HIERARCHY_DISPLAY_FOLDER INSTANCE_SELECTION:us GROUPING_BEHAVIOR:s STRUCTURE_TYPE" },
			{ "MDSCHEMA_LEVELS", "CATALOG_NAME SCHEMA_NAME CUBE_NAME DIMENSION_UNIQUE_NAME HIERARCHY_UNIQUE_NAME LEVEL_NAME LEVEL_UNIQUE_NAME LEVEL_CAPTION LEVEL_NUMBER:ui LEVEL_CARDINALITY:ui LEVEL_TYPE:i DESCRIPTION CUSTOM_ROLLUP_SETTINGS:i LEVEL_UNIQUE_SETTINGS:i LEVEL_IS_VISIBLE:b LEVEL_ORIGIN:us" },
			{ "MDSCHEMA_MEMBERS", "CATALOG_NAME SCHEMA_NAME CUBE_NAME DIMENSION_UNIQUE_NAME HIERARCHY_UNIQUE_NAME LEVEL_UNIQUE_NAME LEVEL_NUMBER:ui MEMBER_ORDINAL:ui MEMBER_NAME MEMBER_UNIQUE_NAME MEMBER_TYPE:i MEMBER_CAPTION CHILDREN_CARDINALITY:ui PARENT_LEVEL:ui PARENT_UNIQUE_NAME PARENT_COUNT:ui DESCRIPTION" },
			{ "MDSCHEMA_MEASURES", "CATALOG_NAME SCHEMA_NAME CUBE_NAME MEASURE_NAME MEASURE_UNIQUE_NAME MEASURE_CAPTION MEASURE_AGGREGATOR:i DATA_TYPE:us DESCRIPTION MEASURE_IS_VISIBLE:b MEASUREGROUP_NAME MEASURE_DISPLAY_FOLDER" },
			{ "MDSCHEMA_PROPERTIES", "CATALOG_NAME SCHEMA_NAME CUBE_NAME DIMENSION_UNIQUE_NAME HIERARCHY_UNIQUE_NAME LEVEL_UNIQUE_NAME MEMBER_UNIQUE_NAME PROPERTY_TYPE:s PROPERTY_NAME PROPERTY_CAPTION DATA_TYPE:us DESCRIPTION PROPERTY_CONTENT_TYPE:s PROPERTY_IS_VISIBLE:b" },
			{ "MDSCHEMA_SETS", "CATALOG_NAME SCHEMA_NAME CUBE_NAME SET_NAME SCOPE:i DESCRIPTION EXPRESSION DIMENSIONS SET_CAPTION SET_DISPLAY_FOLDER SET_EVALUATION_CONTEXT:i HIERARCHY_UNIQUE_NAME" },
		};

		static readonly Dictionary<string, string> Types = new Dictionary<string, string>
		{ { "i", "int" }, { "b", "boolean" }, { "d", "dateTime" }, { "s", "short" }, { "us", "unsignedShort" }, { "ui", "unsignedInt" } };

		/// <summary>Answers one Discover request as a rowset element.</summary>
		public static XElement Discover(string type, Dictionary<string, string> r, Catalog cat, string catalogName, string url)
		{
			string cols;
			if (!Columns.TryGetValue(type, out cols))
				throw new XmlaException("The '" + type + "' request type is not supported.");
			if (r.ContainsKey("CATALOG_NAME") && !string.Equals(r["CATALOG_NAME"], cat.Name, StringComparison.OrdinalIgnoreCase))
				throw new XmlaException("The database '" + r["CATALOG_NAME"] + "' does not exist.");
			List<string[]> columns = cols.Split(' ').Select(c => c.Split(':')).ToList();
			IEnumerable<Dictionary<string, object>> rows = Rows(type, r, cat, catalogName, url);
			// Restrictions that name a column filter on it; CUBE_SOURCE, TREE_OP and MEMBER_UNIQUE_NAME are applied in Rows.
			foreach (KeyValuePair<string, string> f in r.Where(f => f.Key != "CUBE_SOURCE" && f.Key != "MEMBER_UNIQUE_NAME" && columns.Any(c => c[0] == f.Key)))
				rows = rows.Where(row => row.ContainsKey(f.Key) && string.Equals(Text(row[f.Key]), f.Value, StringComparison.OrdinalIgnoreCase));

			XElement seq = new XElement(Xsd + "sequence", columns.Select(c => new XElement(Xsd + "element", new XAttribute(Sql + "field", c[0]),
				new XAttribute("name", c[0]), new XAttribute("type", "xsd:" + (c.Length > 1 ? Types[c[1]] : "string")), new XAttribute("minOccurs", 0))));
			XElement schema = new XElement(Xsd + "schema", new XAttribute("targetNamespace", Rs.NamespaceName), new XAttribute(XNamespace.Xmlns + "sql", Sql.NamespaceName),
				new XAttribute("elementFormDefault", "qualified"),
				new XElement(Xsd + "element", new XAttribute("name", "root"), new XElement(Xsd + "complexType", new XElement(Xsd + "sequence",
					new XElement(Xsd + "element", new XAttribute("name", "row"), new XAttribute("type", "row"), new XAttribute("minOccurs", 0), new XAttribute("maxOccurs", "unbounded"))))),
				new XElement(Xsd + "complexType", new XAttribute("name", "row"), seq));
			return new XElement(Rs + "root", new XAttribute(XNamespace.Xmlns + "xsd", Xsd.NamespaceName), new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName), schema,
				rows.Select(row => new XElement(Rs + "row", columns.Where(c => row.ContainsKey(c[0]) && row[c[0]] != null).Select(c => new XElement(Rs + c[0], Text(row[c[0]]))))));
		}

		static string Text(object v)
		{
			if (v is bool)
				return (bool)v ? "true" : "false";
			if (v is DateTime)
				return ((DateTime)v).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		static Dictionary<string, object> Row(params object[] kv)
		{
			Dictionary<string, object> d = new Dictionary<string, object>();
			for (int i = 0; i < kv.Length; i += 2)
				d[(string)kv[i]] = kv[i + 1];
			return d;
		}

		static IEnumerable<Dictionary<string, object>> Rows(string type, Dictionary<string, string> r, Catalog cat, string catalogName, string url)
		{
			string s;
			int source = r.TryGetValue("CUBE_SOURCE", out s) ? int.Parse(s) : 1;
			IEnumerable<Cube> cubes = cat.Cubes.Where(c => (c.Source & source) != 0);
			switch (type)
			{
				case "DISCOVER_PROPERTIES":
					return new[] { Row("PropertyName", "Catalog", "Value", catalogName), Row("PropertyName", "DBMSVersion", "Value", "15.0.0.0"),
						Row("PropertyName", "ProviderVersion", "Value", "15.0.0.0"), Row("PropertyName", "ServerName", "Value", "XmlaServer"),
						Row("PropertyName", "ProviderName", "Value", "XmlaServer"), Row("PropertyName", "DataSourceInfo", "Value", url) }
						.Select(p => { p["PropertyDescription"] = p["PropertyName"]; p["PropertyType"] = "string"; p["PropertyAccessType"] = "Read"; p["IsRequired"] = false; return p; });
				case "DISCOVER_DATASOURCES":
					return new[] { Row("DataSourceName", "XmlaServer", "DataSourceDescription", "XMLA stand-in", "URL", url, "DataSourceInfo", url,
						"ProviderName", "XmlaServer", "ProviderType", "MDP", "AuthenticationMode", "Unauthenticated") };
				case "DBSCHEMA_CATALOGS":
					return new[] { Row("CATALOG_NAME", cat.Name, "DESCRIPTION", cat.Description, "DATE_MODIFIED", cat.Modified) };
				case "MDSCHEMA_CUBES":
					return cubes.Select(c => Row("CATALOG_NAME", cat.Name, "CUBE_NAME", c.Name, "CUBE_TYPE", c.IsDimensionCube ? "DIMENSION" : "CUBE",
						"LAST_SCHEMA_UPDATE", c.SchemaUpdated, "LAST_DATA_UPDATE", c.DataUpdated, "DESCRIPTION", c.Description, "IS_DRILLTHROUGH_ENABLED", false,
						"IS_LINKABLE", false, "IS_WRITE_ENABLED", c.WriteEnabled, "IS_SQL_ENABLED", false, "CUBE_CAPTION", c.Name, "CUBE_SOURCE", c.Source));
				case "MDSCHEMA_DIMENSIONS":
					return cubes.SelectMany(c => c.Dimensions.Where(d => !(c.IsDimensionCube && d.IsMeasures)).Select(d => Row("CATALOG_NAME", cat.Name, "CUBE_NAME", c.Name,
						"DIMENSION_NAME", d.Name, "DIMENSION_UNIQUE_NAME", d.UniqueName, "DIMENSION_CAPTION", d.Name, "DIMENSION_ORDINAL", c.Dimensions.IndexOf(d),
						"DIMENSION_TYPE", d.IsMeasures ? 2 : 3, "DIMENSION_CARDINALITY", d.Hierarchies[0].Members.Count, "DEFAULT_HIERARCHY", d.Hierarchies[0].UniqueName,
						"DESCRIPTION", "", "IS_VIRTUAL", false, "IS_READWRITE", c.WriteEnabled, "DIMENSION_UNIQUE_SETTINGS", 1,
						"DIMENSION_MASTER_UNIQUE_NAME", d.Source == null ? null : Model.Bracket(d.Source.Name), "DIMENSION_IS_VISIBLE", true)));
				case "MDSCHEMA_HIERARCHIES":
					return cubes.SelectMany(c => c.Dimensions.Where(d => !(c.IsDimensionCube && d.IsMeasures)).SelectMany(d => d.Hierarchies.Select(h => Row(
						"CATALOG_NAME", cat.Name, "CUBE_NAME", c.Name, "DIMENSION_UNIQUE_NAME", d.UniqueName, "HIERARCHY_NAME", h.Name,
						"HIERARCHY_UNIQUE_NAME", h.UniqueName, "HIERARCHY_CAPTION", h.Name, "DIMENSION_TYPE", d.IsMeasures ? 2 : 3, "HIERARCHY_CARDINALITY", h.Members.Count,
						"DEFAULT_MEMBER", h.DefaultMember == null ? null : h.DefaultMember.UniqueName, "ALL_MEMBER", h.All == null ? null : h.All.UniqueName,
						"DESCRIPTION", "", "STRUCTURE", 0, "IS_VIRTUAL", false, "IS_READWRITE", c.WriteEnabled, "DIMENSION_UNIQUE_SETTINGS", 1, "DIMENSION_IS_VISIBLE", true,
						"HIERARCHY_ORDINAL", d.Hierarchies.IndexOf(h), "DIMENSION_IS_SHARED", true, "HIERARCHY_IS_VISIBLE", true, "HIERARCHY_ORIGIN", 1,
						"HIERARCHY_DISPLAY_FOLDER", "", "INSTANCE_SELECTION", 0, "GROUPING_BEHAVIOR", 1, "STRUCTURE_TYPE", "Natural"))));
				case "MDSCHEMA_LEVELS":
					return cubes.SelectMany(c => c.Hierarchies.Where(h => !(c.IsDimensionCube && h.IsMeasures)).SelectMany(h => h.Levels.Select((l, i) => Row(
						"CATALOG_NAME", cat.Name, "CUBE_NAME", c.Name, "DIMENSION_UNIQUE_NAME", h.Dimension.UniqueName, "HIERARCHY_UNIQUE_NAME", h.UniqueName,
						"LEVEL_NAME", l, "LEVEL_UNIQUE_NAME", h.LevelUniqueName(i), "LEVEL_CAPTION", l, "LEVEL_NUMBER", i,
						"LEVEL_CARDINALITY", h.Members.Count(m => m.Level == i), "LEVEL_TYPE", h.All != null && i == 0 ? 1 : 0, "DESCRIPTION", "",
						"CUSTOM_ROLLUP_SETTINGS", 0, "LEVEL_UNIQUE_SETTINGS", 0, "LEVEL_IS_VISIBLE", true, "LEVEL_ORIGIN", 1))));
				case "MDSCHEMA_MEMBERS":
				case "MDSCHEMA_MEASURES":
					bool measures = type == "MDSCHEMA_MEASURES";
					IEnumerable<Member> members = cubes.SelectMany(c => c.Hierarchies.Where(h => h.IsMeasures == measures || !measures && !c.IsDimensionCube)
						.SelectMany(h => Tree(h.Members, r)));
					if (measures)
						return members.Select(m => Row("CATALOG_NAME", cat.Name, "CUBE_NAME", CubeOf(cat, m).Name, "MEASURE_NAME", m.Name, "MEASURE_UNIQUE_NAME", m.UniqueName,
							"MEASURE_CAPTION", m.Name, "MEASURE_AGGREGATOR", 1, "DATA_TYPE", 5, "DESCRIPTION", "", "MEASURE_IS_VISIBLE", true, "MEASUREGROUP_NAME", CubeOf(cat, m).Name, "MEASURE_DISPLAY_FOLDER", ""));
					return members.Select(m => Row("CATALOG_NAME", cat.Name, "CUBE_NAME", CubeOf(cat, m).Name, "DIMENSION_UNIQUE_NAME", m.Hierarchy.Dimension.UniqueName,
						"HIERARCHY_UNIQUE_NAME", m.Hierarchy.UniqueName, "LEVEL_UNIQUE_NAME", m.LevelUniqueName, "LEVEL_NUMBER", m.Level,
						"MEMBER_ORDINAL", m.Hierarchy.Members.IndexOf(m), "MEMBER_NAME", m.Name, "MEMBER_UNIQUE_NAME", m.UniqueName, "MEMBER_TYPE", m.Type,
						"MEMBER_CAPTION", m.Name, "CHILDREN_CARDINALITY", m.Children.Count, "PARENT_LEVEL", m.Parent == null ? 0 : m.Parent.Level,
						"PARENT_UNIQUE_NAME", m.Parent == null ? null : m.Parent.UniqueName, "PARENT_COUNT", m.Parent == null ? 0 : 1, "DESCRIPTION", ""));
				case "MDSCHEMA_PROPERTIES":
					return cubes.SelectMany(c => c.Hierarchies.Where(h => !h.IsMeasures).SelectMany(h => h.Dimension.Source.Properties.Select(p => Row(
						"CATALOG_NAME", cat.Name, "CUBE_NAME", c.Name, "DIMENSION_UNIQUE_NAME", h.Dimension.UniqueName, "HIERARCHY_UNIQUE_NAME", h.UniqueName,
						"LEVEL_UNIQUE_NAME", h.LevelUniqueName(h.Levels.Count - 1), "PROPERTY_TYPE", 1, "PROPERTY_NAME", p, "PROPERTY_CAPTION", p,
						"DATA_TYPE", 130, "DESCRIPTION", "", "PROPERTY_CONTENT_TYPE", 0, "PROPERTY_IS_VISIBLE", true))));
				default: // MDSCHEMA_SETS
					return cubes.SelectMany(c => c.Sets.Select(set => Row("CATALOG_NAME", cat.Name, "CUBE_NAME", c.Name, "SET_NAME", set.Key, "SCOPE", 1,
						"DESCRIPTION", "", "EXPRESSION", set.Value, "DIMENSIONS", SetHierarchy(cat, c, set.Value).UniqueName, "SET_CAPTION", set.Key,
						"SET_DISPLAY_FOLDER", "", "SET_EVALUATION_CONTEXT", 1, "HIERARCHY_UNIQUE_NAME", SetHierarchy(cat, c, set.Value).UniqueName)));
			}
		}

		static Cube CubeOf(Catalog cat, Member m)
		{
			return cat.Cubes.First(c => c.Dimensions.Contains(m.Hierarchy.Dimension));
		}

		static Hierarchy SetHierarchy(Catalog cat, Cube c, string expression)
		{
			return new Mdx(cat, null).Set(c, expression)[0][0].Hierarchy;
		}

		/// <summary>MEMBER_UNIQUE_NAME with TREE_OP (1 children, 2 siblings, 4 parent, 8 self, 16 descendants, 32 ancestors;
		/// default self) picks members relative to the named one.</summary>
		static IEnumerable<Member> Tree(List<Member> members, Dictionary<string, string> r)
		{
			string name, op;
			if (!r.TryGetValue("MEMBER_UNIQUE_NAME", out name))
				return members;
			Member x = members.FirstOrDefault(m => string.Equals(m.UniqueName, name, StringComparison.OrdinalIgnoreCase));
			if (x == null)
				return new Member[0];
			int t = r.TryGetValue("TREE_OP", out op) ? int.Parse(op) : 8;
			return members.Where(m => (t & 1) != 0 && m.Parent == x || (t & 2) != 0 && m != x && m.Parent == x.Parent && m.Level == x.Level
				|| (t & 4) != 0 && x.Parent == m || (t & 8) != 0 && m == x || (t & 16) != 0 && m != x && x.IsSelfOrAncestorOf(m)
				|| (t & 32) != 0 && m != x && m.IsSelfOrAncestorOf(x));
		}
	}
}
