// XMLA stand-in: a small MDX interpreter (SELECT with WITH MEMBER, axes, NON EMPTY, PROPERTIES, WHERE; UPDATE CUBE; transactions) writing MDDataSet.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace XmlaServer
{
	class Session
	{
		public string Id, Catalog;
		/// <summary>Cells written inside an open transaction, per cube; null when no transaction is open.</summary>
		public Dictionary<Cube, Dictionary<string, double>> Pending;
	}

	class Mdx
	{
		public static readonly XNamespace Md = "urn:schemas-microsoft-com:xml-analysis:mddataset", Empty = "urn:schemas-microsoft-com:xml-analysis:empty",
			Xsi = "http://www.w3.org/2001/XMLSchema-instance", Xsd = "http://www.w3.org/2001/XMLSchema", Engine = "http://schemas.microsoft.com/analysisservices/2003/engine";

		class Axis
		{
			public int Number;
			public bool NonEmpty;
			public List<Member[]> Tuples;
			public List<string> Properties = new List<string>();
		}

		readonly Catalog cat;
		readonly Session session;
		List<string> t;
		int p;
		Cube cube;
		Dictionary<string, double> cells;
		List<Member> calculated = new List<Member>();
		/// <summary>The coordinate a WITH member's expression is evaluated at (for CurrentMember).</summary>
		Dictionary<Hierarchy, Member> context;

		public Mdx(Catalog cat, Session session)
		{
			this.cat = cat;
			this.session = session;
		}

		public XElement Execute(string text)
		{
			t = Lex(text);
			p = 0;
			string k = t.Count == 0 ? "" : t[0].ToUpperInvariant();
			if (k == "BEGIN" || k == "COMMIT" || k == "ROLLBACK")
			{
				p++;
				Expect("TRANSACTION");
				if (session == null)
					throw new XmlaException("A transaction needs a session.");
				if ((k == "BEGIN") != (session.Pending == null))
					throw new XmlaException(k == "BEGIN" ? "A transaction is already open." : "There is no open transaction.");
				if (k == "COMMIT")
					foreach (KeyValuePair<Cube, Dictionary<string, double>> c in session.Pending)
						foreach (KeyValuePair<string, double> cell in c.Value)
							c.Key.Cells[cell.Key] = cell.Value;
				session.Pending = k == "BEGIN" ? new Dictionary<Cube, Dictionary<string, double>>() : null;
			}
			else if (k == "UPDATE")
				Update();
			else if (k != "")
				return Select();
			return new XElement(Empty + "root");
		}

		/// <summary>Evaluates a named set's expression in a cube.</summary>
		public List<Member[]> Set(Cube c, string expression)
		{
			cube = c;
			return ToSet(Sub(Lex(expression), null));
		}

		// UPDATE CUBE [c] SET (m1, m2, ...) = value: a leaf cell takes the value; a consolidated one spreads it equally.
		void Update()
		{
			p++;
			Is("CUBE");
			UseCube(t[p++]);
			if (!cube.WriteEnabled)
				throw new XmlaException("The cube '" + cube.Name + "' is not write-enabled.");
			Expect("SET");
			Member[] tuple = ToTuple(Expr());
			Expect("=");
			object v = null;
			try
			{
				v = Expr();
			}
			catch (XmlaException)
			{
			}
			if (!(v is double))
				throw new XmlaException("UPDATE CUBE needs a number as the new value.");
			Dictionary<Hierarchy, Member> c = Coordinate(tuple);
			if (c[cube.Measures].Formula != null)
				throw new XmlaException("A calculated member cannot be written.");
			Dictionary<string, double> target = cube.Cells;
			if (session != null && session.Pending != null && !session.Pending.TryGetValue(cube, out target))
				session.Pending[cube] = target = new Dictionary<string, double>();
			cube.Write(cube.CellHierarchies.Select(h => c[h]).ToArray(), (double)v, target);
		}

		XElement Select()
		{
			List<KeyValuePair<List<string>, List<string>>> with = new List<KeyValuePair<List<string>, List<string>>>();
			if (Is("WITH"))
				while (Is("MEMBER"))
				{
					int s = p;
					while (!Peek("AS"))
						p++;
					List<string> name = t.GetRange(s, p - s);
					p++;
					s = p;
					for (int depth = 0; p < t.Count && !(depth == 0 && (Peek("MEMBER") || Peek("SELECT"))); p++)
						depth += t[p] == "(" || t[p] == "{" ? 1 : t[p] == ")" || t[p] == "}" ? -1 : 0;
					with.Add(new KeyValuePair<List<string>, List<string>>(name, t.GetRange(s, p - s)));
				}
			Expect("SELECT");
			int from = p;
			for (int depth = 0; from < t.Count && !(depth == 0 && string.Equals(t[from], "FROM", StringComparison.OrdinalIgnoreCase)); from++)
				depth += t[from] == "(" || t[from] == "{" ? 1 : t[from] == ")" || t[from] == "}" ? -1 : 0;
			if (from + 1 >= t.Count)
				throw new XmlaException("The query has no FROM clause.");
			UseCube(t[from + 1]);
			foreach (KeyValuePair<List<string>, List<string>> w in with)
			{
				string un = w.Key.Count == 1 && !w.Key[0].StartsWith("[") ? "[Measures]." + Model.Bracket(w.Key[0]) : string.Concat(w.Key);
				Hierarchy h = w.Key.Count > 1 ? Hier(Lookup(string.Concat(w.Key.Take(w.Key.Count - 2)))) : cube.Measures;
				calculated.Add(new Member { Name = Unbracket(w.Key.Last()), UniqueName = un, Hierarchy = h, Type = 4, Formula = w.Value });
			}

			List<Axis> axes = new List<Axis>();
			while (!Peek("FROM"))
			{
				Axis a = new Axis { NonEmpty = Is("NON") };
				if (a.NonEmpty)
					Expect("EMPTY");
				a.Tuples = ToSet(Expr());
				if (Is("PROPERTIES"))
					do
						a.Properties.Add(Unbracket(t[p++]));
					while (Is(","));
				Expect("ON");
				string n = t[p++].ToUpperInvariant();
				if (n == "AXIS")
				{
					Expect("(");
					n = t[p++];
					Expect(")");
				}
				a.Number = n == "COLUMNS" ? 0 : n == "ROWS" ? 1 : n == "PAGES" ? 2 : int.Parse(n);
				axes.Add(a);
				if (!Is(","))
					break;
			}
			Expect("FROM");
			p++;
			Member[] slicer = Is("WHERE") ? ToTuple(Expr()) : new Member[0];
			if (p < t.Count)
				throw new XmlaException("Unexpected '" + t[p] + "' in the query.");
			axes.Sort((x, y) => x.Number.CompareTo(y.Number));
			for (int i = 0; i < axes.Count; i++)
				if (axes[i].Number != i)
					throw new XmlaException("Axis " + i + " is missing.");

			// NON EMPTY keeps the tuples that give a value with some tuple of the other axes.
			foreach (Axis a in axes.Where(x => x.NonEmpty))
				a.Tuples = a.Tuples.Where(tp => Combinations(axes.Select(x => x == a ? new List<Member[]> { tp } : x.Tuples).ToList())
					.Any(c => Value(slicer.Concat(c.SelectMany(m => m))) != null)).ToList();

			XElement cellData = new XElement(Md + "CellData");
			int ordinal = 0;
			foreach (List<Member[]> c in Combinations(axes.Select(x => x.Tuples).ToList()))
			{
				object v = Value(slicer.Concat(c.SelectMany(m => m)));
				if (v != null)
					cellData.Add(new XElement(Md + "Cell", new XAttribute("CellOrdinal", ordinal), new XElement(Md + "Value", new XAttribute(Xsi + "type",
						v is double ? "xsd:double" : v is int ? "xsd:int" : "xsd:string"), Text(v)), new XElement(Md + "FmtValue", Text(v))));
				ordinal++;
			}

			List<Hierarchy> onAxes = axes.SelectMany(a => a.Tuples.Count == 0 ? new Hierarchy[0] : a.Tuples[0].Select(m => m.Hierarchy)).ToList();
			Dictionary<Hierarchy, Member> where = Coordinate(slicer);
			Axis slicerAxis = new Axis { Tuples = new List<Member[]> { cube.Hierarchies.Where(h => !onAxes.Contains(h) && where[h] != null).Select(h => where[h]).ToArray() } };
			List<KeyValuePair<string, Axis>> named = axes.Select(a => new KeyValuePair<string, Axis>("Axis" + a.Number, a))
				.Concat(slicerAxis.Tuples[0].Length == 0 ? new KeyValuePair<string, Axis>[0] : new[] { new KeyValuePair<string, Axis>("SlicerAxis", slicerAxis) }).ToList();
			return new XElement(Md + "root", new XAttribute(XNamespace.Xmlns + "xsi", Xsi.NamespaceName), new XAttribute(XNamespace.Xmlns + "xsd", Xsd.NamespaceName),
				new XElement(Md + "OlapInfo",
					new XElement(Md + "CubeInfo", new XElement(Md + "Cube", new XElement(Md + "CubeName", cube.Name),
						new XElement(Engine + "LastDataUpdate", cube.DataUpdated.ToString("s")), new XElement(Engine + "LastSchemaUpdate", cube.SchemaUpdated.ToString("s")))),
					new XElement(Md + "AxesInfo", named.Select(a => new XElement(Md + "AxisInfo", new XAttribute("name", a.Key),
						a.Value.Tuples.Count == 0 ? null : a.Value.Tuples[0].Select(m => HierarchyInfo(m.Hierarchy, a.Value.Properties))))),
					new XElement(Md + "CellInfo", new XElement(Md + "Value", new XAttribute("name", "VALUE")), new XElement(Md + "FmtValue", new XAttribute("name", "FORMATTED_VALUE")))),
				new XElement(Md + "Axes", named.Select(a => new XElement(Md + "Axis", new XAttribute("name", a.Key), new XElement(Md + "Tuples",
					a.Value.Tuples.Select(tp => new XElement(Md + "Tuple", tp.Select(m => MemberXml(m, a.Value.Properties)))))))),
				cellData);
		}

		static readonly string[] Standard = { "UName:MEMBER_UNIQUE_NAME:string", "Caption:MEMBER_CAPTION:string", "LName:LEVEL_UNIQUE_NAME:string",
			"LNum:LEVEL_NUMBER:int", "DisplayInfo:DISPLAY_INFO:unsignedInt" };

		static XElement HierarchyInfo(Hierarchy h, List<string> properties)
		{
			return new XElement(Md + "HierarchyInfo", new XAttribute("name", h.UniqueName),
				Standard.Select(s => s.Split(':')).Concat(properties.Select(x => new[] { x, x, x == "MEMBER_TYPE" || x == "LEVEL_NUMBER" ? "int" : x == "CHILDREN_CARDINALITY" ? "unsignedInt" : "string" }))
				.Select(s => new XElement(Md + s[0], new XAttribute("name", h.UniqueName + "." + Model.Bracket(s[1])), new XAttribute("type", "xsd:" + s[2]))));
		}

		static XElement MemberXml(Member m, List<string> properties)
		{
			return new XElement(Md + "Member", new XAttribute("Hierarchy", m.Hierarchy.UniqueName), new XElement(Md + "UName", m.UniqueName),
				new XElement(Md + "Caption", m.Name), new XElement(Md + "LName", m.LevelUniqueName), new XElement(Md + "LNum", m.Level),
				new XElement(Md + "DisplayInfo", Math.Min(m.Children.Count, 0xFFFF)), properties.Select(x => new XElement(Md + x, Property(m, x))));
		}

		static object Property(Member m, string name)
		{
			string v;
			switch (name.ToUpperInvariant())
			{
				case "LEVEL_NUMBER": return m.Level;
				case "MEMBER_TYPE": return m.Type;
				case "CHILDREN_CARDINALITY": return m.Children.Count;
				case "MEMBER_NAME": case "MEMBER_CAPTION": case "CAPTION": case "NAME": return m.Name;
				case "MEMBER_UNIQUE_NAME": return m.UniqueName;
				case "PARENT_UNIQUE_NAME": return m.Parent == null ? null : m.Parent.UniqueName;
				default: return m.Properties.TryGetValue(name, out v) ? v : null;
			}
		}

		static IEnumerable<List<Member[]>> Combinations(List<List<Member[]>> sets)
		{
			IEnumerable<List<Member[]>> r = new[] { new List<Member[]>() };
			// Axis 0 varies fastest, as cell ordinals count.
			for (int i = sets.Count - 1; i >= 0; i--)
			{
				List<Member[]> s = sets[i];
				r = r.SelectMany(prefix => s.Select(tp => prefix.Concat(new[] { tp }).ToList())).ToList();
			}
			return r.Select(c => { c.Reverse(); return c; });
		}

		Dictionary<Hierarchy, Member> Coordinate(IEnumerable<Member> members)
		{
			Dictionary<Hierarchy, Member> c = cube.Hierarchies.ToDictionary(h => h, h => h.DefaultMember);
			foreach (Member m in members)
				c[m.Hierarchy] = m;
			return c;
		}

		/// <summary>The cell at the default members overridden by the given ones; a WITH member computes its expression there.</summary>
		object Value(IEnumerable<Member> members)
		{
			Dictionary<Hierarchy, Member> c = Coordinate(members);
			Member measure = c[cube.Measures];
			if (measure == null)
				return null;
			if (measure.Formula == null)
				return cube.Value(cube.CellHierarchies.Select(h => c[h]).ToArray(), cells);
			object v = Sub(measure.Formula, c);
			Member other = v as Member;
			return other != null ? Value(c.Values.Where(m => m.Hierarchy != other.Hierarchy).Concat(new[] { other })) : v;
		}

		void UseCube(string name)
		{
			cube = cat.Cube(Unbracket(name));
			cells = cube.Cells;
			Dictionary<string, double> pending;
			if (session != null && session.Pending != null && session.Pending.TryGetValue(cube, out pending))
			{
				cells = new Dictionary<string, double>(cube.Cells);
				foreach (KeyValuePair<string, double> c in pending)
					cells[c.Key] = c.Value;
			}
		}

		object Sub(List<string> tokens, Dictionary<Hierarchy, Member> at)
		{
			List<string> t0 = t;
			int p0 = p;
			Dictionary<Hierarchy, Member> c0 = context;
			try
			{
				t = tokens;
				p = 0;
				context = at;
				return Expr();
			}
			finally
			{
				t = t0;
				p = p0;
				context = c0;
			}
		}

		object Lookup(string uniqueName)
		{
			object o = calculated.FirstOrDefault(m => string.Equals(m.UniqueName, uniqueName, StringComparison.OrdinalIgnoreCase));
			return o ?? (cube.Index.TryGetValue(uniqueName, out o) ? o : null);
		}

		object Expr()
		{
			if (p >= t.Count)
				throw new XmlaException("The query ends too early.");
			string k = t[p++];
			object o;
			if (k == "{" || k == "(")
			{
				List<object> items = new List<object>();
				string close = k == "{" ? "}" : ")";
				if (!Is(close))
				{
					do
						items.Add(Expr());
					while (Is(","));
					Expect(close);
				}
				if (k == "{")
					o = items.SelectMany(ToSet).ToList();
				else
					o = items.Count == 1 ? items[0] : items.SelectMany(ToTuple).ToArray();
			}
			else if (k.StartsWith("\""))
				o = k.Substring(1);
			else if (char.IsDigit(k[0]) || k == "-")
				o = k == "-" ? -(double)Expr() : double.Parse(k, CultureInfo.InvariantCulture);
			else if (string.Equals(k, "SUBSET", StringComparison.OrdinalIgnoreCase))
			{
				Expect("(");
				List<Member[]> set = ToSet(Expr());
				Expect(",");
				int start = Convert.ToInt32(Expr());
				int count = Is(",") ? Convert.ToInt32(Expr()) : set.Count;
				Expect(")");
				o = set.Skip(start).Take(count).ToList();
			}
			else if (k.StartsWith("["))
			{
				List<string> names = new List<string> { k };
				while (Peek(".") && p + 1 < t.Count && t[p + 1].StartsWith("["))
				{
					names.Add(t[p + 1]);
					p += 2;
				}
				o = null;
				int used = 0;
				for (int i = 1; i <= names.Count; i++)
				{
					object x = Lookup(string.Join(".", names.Take(i)));
					if (x != null)
					{
						o = x;
						used = i;
					}
				}
				// As Analysis Services does, a name below a hierarchy or member may skip levels: [D].[H].[Leaf].
				for (; used > 0 && used < names.Count && (o is Hierarchy || o is Member); used++)
				{
					Member under = o as Member;
					o = Hier(o).Members.FirstOrDefault(m => m.Name == Unbracket(names[used]) && (under == null || under.IsSelfOrAncestorOf(m)));
					if (o == null)
						break;
				}
				string setExpression;
				if (o == null && names.Count == 1 && cube.Sets.TryGetValue(Unbracket(k), out setExpression))
				{
					o = ToSet(Sub(Lex(setExpression), context));
					used = 1;
				}
				if (used < names.Count)
					throw new XmlaException("The member '" + string.Join(".", names) + "' was not found in the cube '" + cube.Name + "'.");
			}
			else
			{
				o = calculated.FirstOrDefault(m => string.Equals(m.Name, k, StringComparison.OrdinalIgnoreCase));
				if (o == null)
					throw new XmlaException("The name '" + k + "' was not found in the cube '" + cube.Name + "'.");
			}

			while (Peek(".") && p + 1 < t.Count && char.IsLetter(t[p + 1][0]))
			{
				string f = t[p + 1].ToUpperInvariant();
				p += 2;
				Member m = o as Member;
				switch (f)
				{
					case "UNIQUENAME":
						o = m != null ? m.UniqueName : o is Hierarchy ? ((Hierarchy)o).UniqueName : Dim(o).UniqueName;
						break;
					case "NAME":
						o = m != null ? m.Name : o is Hierarchy ? ((Hierarchy)o).Name : Dim(o).Name;
						break;
					case "LEVELS":
						o = Hier(o).Levels;
						break;
					case "COUNT":
						o = ((ICollection)o).Count;
						break;
					case "DEFAULTMEMBER":
						o = Hier(o).DefaultMember;
						break;
					case "MEMBERS":
					case "ALLMEMBERS":
						o = Hier(o).Members.Select(x => new[] { x }).ToList();
						break;
					case "CHILDREN":
						o = Mem(o).Children.Select(x => new[] { x }).ToList();
						break;
					case "PARENT":
						o = Mem(o).Parent;
						break;
					case "CURRENTMEMBER":
						Hierarchy h = Hier(o);
						o = context != null && context.ContainsKey(h) ? context[h] : h.DefaultMember;
						break;
					case "PROPERTIES":
						Expect("(");
						string name = Convert.ToString(Expr(), CultureInfo.InvariantCulture);
						Expect(")");
						o = Property(Mem(o), name);
						break;
					default:
						throw new XmlaException("The function '" + f + "' is not supported.");
				}
			}
			return o;
		}

		static CubeDimension Dim(object o)
		{
			if (o is CubeDimension)
				return (CubeDimension)o;
			throw new XmlaException("A dimension was expected.");
		}

		static Hierarchy Hier(object o)
		{
			if (o is Hierarchy)
				return (Hierarchy)o;
			if (o is CubeDimension)
				return ((CubeDimension)o).Hierarchies[0];
			if (o is Member)
				return ((Member)o).Hierarchy;
			throw new XmlaException("A hierarchy was expected.");
		}

		static Member Mem(object o)
		{
			if (o is Member)
				return (Member)o;
			throw new XmlaException("A member was expected.");
		}

		static List<Member[]> ToSet(object o)
		{
			if (o is List<Member[]>)
				return (List<Member[]>)o;
			if (o is Member[])
				return new List<Member[]> { (Member[])o };
			if (o is Member)
				return new List<Member[]> { new[] { (Member)o } };
			throw new XmlaException("A set was expected.");
		}

		static Member[] ToTuple(object o)
		{
			if (o is Member[])
				return (Member[])o;
			if (o is Member)
				return new[] { (Member)o };
			if (o is List<Member[]> && ((List<Member[]>)o).Count == 1)
				return ((List<Member[]>)o)[0];
			throw new XmlaException("A tuple was expected.");
		}

		static string Text(object v)
		{
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}

		static string Unbracket(string name)
		{
			return name.StartsWith("[") ? name.Substring(1, name.Length - 2).Replace("]]", "]") : name;
		}

		bool Peek(string s)
		{
			return p < t.Count && string.Equals(t[p], s, StringComparison.OrdinalIgnoreCase);
		}

		bool Is(string s)
		{
			if (!Peek(s))
				return false;
			p++;
			return true;
		}

		void Expect(string s)
		{
			if (!Is(s))
				throw new XmlaException("'" + s + "' was expected" + (p < t.Count ? " instead of '" + t[p] + "'." : " at the end."));
		}

		/// <summary>Splits MDX into tokens: [bracketed names] (kept with "]]"), "strings (one leading quote), words, numbers, punctuation.</summary>
		static List<string> Lex(string s)
		{
			List<string> r = new List<string>();
			for (int i = 0; i < s.Length;)
			{
				char c = s[i];
				int j = i + 1;
				if (char.IsWhiteSpace(c))
				{
					i++;
					continue;
				}
				if (c == '[')
				{
					while (j < s.Length && (s[j] != ']' || j + 1 < s.Length && s[j + 1] == ']' && j++ > 0))
						j++;
					r.Add(s.Substring(i, ++j - i));
				}
				else if (c == '"')
				{
					StringBuilder b = new StringBuilder("\"");
					for (; j < s.Length && (s[j] != '"' || j + 1 < s.Length && s[j + 1] == '"' && j++ > 0); j++)
						b.Append(s[j]);
					r.Add(b.ToString());
					j++;
				}
				else if (char.IsLetterOrDigit(c) || c == '_' || c == '$')
				{
					while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '$' || char.IsDigit(c) && s[j] == '.'))
						j++;
					r.Add(s.Substring(i, j - i));
				}
				else
					r.Add(c.ToString());
				i = j;
			}
			return r;
		}
	}
}
