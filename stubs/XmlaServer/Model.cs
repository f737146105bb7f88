// XMLA stand-in: the model read from the model file (catalog, dimensions, cubes, members, named sets, cell store).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace XmlaServer
{
	class Member
	{
		public string Name, UniqueName;
		public Hierarchy Hierarchy;
		public Member Parent;
		public List<Member> Children = new List<Member>();
		public int Level;
		/// <summary>MEMBER_TYPE: 1 regular, 2 All, 3 measure, 4 formula (a WITH member).</summary>
		public int Type = 1;
		public Dictionary<string, string> Properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		/// <summary>Tokens of a WITH member's expression; null for stored members.</summary>
		public List<string> Formula;

		public string LevelUniqueName { get { return Hierarchy.LevelUniqueName(Level); } }

		public bool IsSelfOrAncestorOf(Member m)
		{
			for (; m != null; m = m.Parent)
				if (m == this)
					return true;
			return false;
		}

		public IEnumerable<Member> Leaves()
		{
			return Children.Count == 0 ? new[] { this } : Children.SelectMany(c => c.Leaves());
		}
	}

	class Hierarchy
	{
		public string Name, UniqueName;
		public CubeDimension Dimension;
		public List<string> Levels = new List<string>();
		/// <summary>Every member in hierarchy order (parents before their children).</summary>
		public List<Member> Members = new List<Member>();
		public Member All;

		public Member DefaultMember { get { return All ?? Members.FirstOrDefault(); } }
		public bool IsMeasures { get { return Dimension.IsMeasures; } }

		public string LevelUniqueName(int level)
		{
			return IsMeasures ? "[Measures].[MeasuresLevel]" : UniqueName + "." + Model.Bracket(Levels[level]);
		}

		public Member Add(string name, Member parent, int type)
		{
			Member m = new Member { Name = name, Hierarchy = this, Parent = parent, Type = type, Level = parent == null ? 0 : parent.Level + 1 };
			m.UniqueName = (parent == null || parent == All ? UniqueName : parent.UniqueName) + "." + Model.Bracket(name);
			if (parent != null)
				parent.Children.Add(m);
			Members.Add(m);
			return m;
		}
	}

	class CubeDimension
	{
		public string Name, UniqueName;
		public Dimension Source;
		public bool IsMeasures;
		public List<Hierarchy> Hierarchies = new List<Hierarchy>();
	}

	class Dimension
	{
		public string Name;
		public DateTime Updated;
		public XElement Xml;
		public List<string> Properties;
	}

	class Cube
	{
		public string Name, Description;
		public bool IsDimensionCube, WriteEnabled;
		public DateTime SchemaUpdated, DataUpdated;
		public List<CubeDimension> Dimensions = new List<CubeDimension>();
		/// <summary>Named sets: name to MDX set expression.</summary>
		public Dictionary<string, string> Sets = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		/// <summary>Dimensions, hierarchies and members by unique name.</summary>
		public Dictionary<string, object> Index = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
		/// <summary>Leaf cells: key = leaf unique names of CellHierarchies (measure last) joined by '|'.</summary>
		public Dictionary<string, double> Cells = new Dictionary<string, double>();

		public int Source { get { return IsDimensionCube ? 2 : 1; } }
		public Hierarchy Measures { get { return Dimensions[0].Hierarchies[0]; } }
		public IEnumerable<Hierarchy> Hierarchies { get { return Dimensions.SelectMany(d => d.Hierarchies); } }
		/// <summary>The hierarchies that address a cell: the first of each dimension, measures last.</summary>
		public List<Hierarchy> CellHierarchies { get { return Dimensions.Skip(1).Select(d => d.Hierarchies[0]).Concat(new[] { Measures }).ToList(); } }

		public CubeDimension AddDimension(string name, Dimension source, bool measures)
		{
			CubeDimension cd = new CubeDimension { Name = name, UniqueName = Model.Bracket(name), Source = source, IsMeasures = measures };
			Dimensions.Add(cd);
			Index[cd.UniqueName] = cd;
			if (measures)
			{
				Hierarchy mh = new Hierarchy { Name = "Measures", UniqueName = "[Measures]", Dimension = cd };
				mh.Levels.Add("MeasuresLevel");
				cd.Hierarchies.Add(mh);
				Index[mh.UniqueName] = mh;
				return cd;
			}
			foreach (XElement hx in source.Xml.Elements("hierarchy"))
			{
				Hierarchy h = new Hierarchy { Name = (string)hx.Attribute("name"), Dimension = cd };
				h.UniqueName = cd.UniqueName + "." + Model.Bracket(h.Name);
				if (hx.Attribute("all") != null)
				{
					h.Levels.Add("(All)");
					h.All = h.Add((string)hx.Attribute("all"), null, 2);
				}
				h.Levels.AddRange(((string)hx.Attribute("levels")).Split(','));
				AddMembers(h, hx, h.All);
				cd.Hierarchies.Add(h);
				Index[h.UniqueName] = h;
				foreach (Member m in h.Members)
					Index[m.UniqueName] = m;
			}
			return cd;
		}

		static void AddMembers(Hierarchy h, XElement parentXml, Member parent)
		{
			foreach (XElement mx in parentXml.Elements("member"))
			{
				Member m = h.Add((string)mx.Attribute("name"), parent, 1);
				foreach (XAttribute a in mx.Attributes().Where(a => a.Name != "name"))
					m.Properties[a.Name.LocalName] = a.Value;
				AddMembers(h, mx, m);
			}
		}

		public Member AddMeasure(string name)
		{
			Member m = Measures.Add(name, null, 3);
			Index[m.UniqueName] = m;
			return m;
		}

		/// <summary>The value at a full coordinate: the sum of the leaf cells below it, or null when there is none.</summary>
		public double? Value(Member[] coordinate, Dictionary<string, double> cells)
		{
			double sum = 0;
			bool any = false;
			foreach (KeyValuePair<string, double> c in cells)
			{
				string[] leaves = c.Key.Split('|');
				bool inside = true;
				for (int i = 0; i < leaves.Length && inside; i++)
					inside = coordinate[i].IsSelfOrAncestorOf((Member)Index[leaves[i]]);
				if (inside)
				{
					sum += c.Value;
					any = true;
				}
			}
			return any ? sum : (double?)null;
		}

		/// <summary>Writes a value at a coordinate; a consolidated coordinate spreads it equally over its leaf cells.</summary>
		public void Write(Member[] coordinate, double value, Dictionary<string, double> target)
		{
			IEnumerable<string> keys = new[] { "" };
			foreach (Member m in coordinate)
			{
				List<Member> leaves = m.Leaves().ToList();
				keys = keys.SelectMany(k => leaves.Select(l => k.Length == 0 ? l.UniqueName : k + "|" + l.UniqueName)).ToList();
			}
			List<string> all = keys.ToList();
			foreach (string k in all)
				target[k] = value / all.Count;
		}
	}

	class Catalog
	{
		public string Name, Description;
		public DateTime Modified;
		public List<Dimension> Dimensions = new List<Dimension>();
		/// <summary>The cubes, then one "$name" dimension cube per database dimension.</summary>
		public List<Cube> Cubes = new List<Cube>();

		public Cube Cube(string name)
		{
			Cube c = Cubes.FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
			if (c == null)
				throw new XmlaException("The cube '" + name + "' was not found in the catalog '" + Name + "'.");
			return c;
		}
	}

	static class Model
	{
		public static string Bracket(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}

		static DateTime Date(XElement x)
		{
			XAttribute a = x.Attribute("updated");
			return a == null ? new DateTime(2024, 1, 1) : DateTime.Parse(a.Value, CultureInfo.InvariantCulture);
		}

		public static Catalog Load(string file)
		{
			XElement root = XElement.Load(file);
			Catalog cat = new Catalog { Name = (string)root.Attribute("name"), Description = (string)root.Attribute("description"), Modified = Date(root) };
			foreach (XElement dx in root.Elements("dimension"))
				cat.Dimensions.Add(new Dimension
				{
					Name = (string)dx.Attribute("name"), Updated = Date(dx), Xml = dx,
					Properties = dx.Elements("property").Select(p => (string)p.Attribute("name")).ToList()
				});
			foreach (XElement cx in root.Elements("cube"))
			{
				Cube cube = new Cube
				{
					Name = (string)cx.Attribute("name"), Description = (string)cx.Attribute("description") ?? "",
					WriteEnabled = (bool?)cx.Attribute("writeEnabled") ?? false, SchemaUpdated = Date(cx), DataUpdated = Date(cx)
				};
				cube.AddDimension("Measures", null, true);
				foreach (XElement mx in cx.Elements("measure"))
					cube.AddMeasure((string)mx.Attribute("name"));
				foreach (XElement dx in cx.Elements("dimension"))
				{
					string source = (string)dx.Attribute("source") ?? (string)dx.Attribute("name");
					cube.AddDimension((string)dx.Attribute("name"), cat.Dimensions.First(d => d.Name == source), false);
				}
				foreach (XElement sx in cx.Elements("set"))
					cube.Sets[(string)sx.Attribute("name")] = sx.Value;
				List<Hierarchy> ch = cube.CellHierarchies;
				foreach (XElement cellx in cx.Elements("cell"))
					foreach (Member measure in cube.Measures.Members)
					{
						XAttribute v = cellx.Attribute(measure.Name);
						if (v == null)
							continue;
						IEnumerable<string> leaves = ch.Take(ch.Count - 1).Select(h => h.Members.First(
							m => m.Children.Count == 0 && m.Name == (string)cellx.Attribute(h.Dimension.Name)).UniqueName);
						cube.Cells[string.Join("|", leaves.Concat(new[] { measure.UniqueName }))] = double.Parse(v.Value, CultureInfo.InvariantCulture);
					}
				cat.Cubes.Add(cube);
			}
			foreach (Dimension d in cat.Dimensions)
			{
				Cube dc = new Cube { Name = "$" + d.Name, IsDimensionCube = true, SchemaUpdated = d.Updated, DataUpdated = d.Updated };
				dc.AddDimension("Measures", null, true);
				dc.AddDimension(d.Name, d, false);
				cat.Cubes.Add(dc);
			}
			return cat;
		}
	}

	class XmlaException : Exception
	{
		public XmlaException(string message) : base(message)
		{
		}
	}
}
