// Stand-in for Excel: formulas (read, calculated, moved with their cells), addresses, and values as Excel keeps them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel
{
	/// <summary>
	/// A formula is a number, a string, TRUE/FALSE, a reference (A1, $A$1, A1:B3, Sheet1!A1, [Book1]Sheet1!$A$1,
	/// 'My Sheet'!A1), a defined name, a leading sign, or a call: VALUE(x) or a function of a registered add-in.
	/// A reference evaluates to a RangeClass. Error values are Excel's int codes.
	/// </summary>
	internal class Fx
	{
		internal const int ErrRef = -2146826265, ErrName = -2146826259, ErrValue = -2146826273, ErrNA = -2146826246;
		static readonly Dictionary<int, string> Errors = new Dictionary<int, string> { { ErrRef, "#REF!" }, { ErrName, "#NAME?" }, { ErrValue, "#VALUE!" }, { ErrNA, "#N/A" } };

		static readonly Regex Token = new Regex(@"\G\s*(?:(?<str>""(?:[^""]|"""")*"")|(?<err>#REF!|#NAME\?|#VALUE!|#N/A)|(?<num>\d+(?:\.\d*)?(?:[eE][-+]?\d+)?)" +
			@"|(?:(?<sh>'(?:[^']|'')+'|\[[^\]]+\][^!'""\s(),]+|[A-Za-z_][\w.]*)!)?(?:(?<ref>\$?[A-Za-z]{1,3}\$?\d+(?::\$?[A-Za-z]{1,3}\$?\d+)?)(?![\w(.!])|(?<id>[A-Za-z_][\w.]*))" +
			@"|(?<p>[(),+-]))");
		static readonly Regex CellRef = new Regex(@"(\$?)([A-Za-z]{1,3})(\$?)(\d+)");

		readonly WorksheetClass m_Ws;
		readonly List<Match> m_T;
		readonly bool m_Calls;
		int m_P;
		static int s_Depth;

		Fx(WorksheetClass ws, List<Match> tokens, bool calls) { m_Ws = ws; m_T = tokens; m_Calls = calls; }

		static List<Match> Lex(string text)
		{
			List<Match> list = new List<Match>();
			int i = 0;
			for (Match m; (m = Token.Match(text, i)).Success; i += m.Length)
				list.Add(m);
			return text.Substring(i).Trim().Length == 0 ? list : null;
		}

		/// <summary>Evaluates a formula without its "=" on a sheet; calls = false allows no function (an address or name).</summary>
		internal static object Eval(WorksheetClass ws, string text, bool calls)
		{
			List<Match> tokens = Lex(text);
			if (tokens == null || tokens.Count == 0 || s_Depth > 20)
				return ErrName;
			Fx fx = new Fx(ws, tokens, calls);
			s_Depth++;
			try
			{
				object v = fx.Expr();
				return fx.m_P == tokens.Count ? v : ErrName;
			}
			catch (FormatException)
			{
				return ErrName;
			}
			finally
			{
				s_Depth--;
			}
		}

		Match Next()
		{
			if (m_P >= m_T.Count)
				throw new FormatException();
			return m_T[m_P++];
		}

		bool Peek(string p) { return m_P < m_T.Count && m_T[m_P].Groups["p"].Value == p; }

		object Expr()
		{
			Match t = Next();
			string p = t.Groups["p"].Value;
			if (p == "-" || p == "+")
			{
				object v = Value(Expr());
				return p == "-" && v is double ? -(double)v : v;
			}
			if (p == "(")
			{
				object v = Expr();
				if (Next().Groups["p"].Value != ")")
					throw new FormatException();
				return v;
			}
			if (t.Groups["str"].Success)
				return t.Groups["str"].Value.Substring(1, t.Groups["str"].Length - 2).Replace("\"\"", "\"");
			if (t.Groups["num"].Success)
				return double.Parse(t.Groups["num"].Value, CultureInfo.InvariantCulture);
			if (t.Groups["err"].Success)
				return Code(t.Groups["err"].Value);
			bool qualified = t.Groups["sh"].Success;
			WorksheetClass ws = qualified ? Sheet(m_Ws, t.Groups["sh"].Value) : m_Ws;
			if (ws == null)
				return ErrRef;
			if (t.Groups["ref"].Success)
			{
				int[] v = Parse(t.Groups["ref"].Value, new bool[4]);
				return new RangeClass(ws, v[0], v[1], v[2], v[3]);
			}
			string id = t.Groups["id"].Value;
			if (id.Length == 0)
				throw new FormatException();
			if (!qualified && Peek("("))
			{
				m_P++;
				List<object> args = new List<object>();
				while (!(args.Count == 0 && Peek(")")))
				{
					args.Add(Peek(",") || Peek(")") ? Missing.Value : Expr());
					if (Peek(")"))
						break;
					if (Next().Groups["p"].Value != ",")
						throw new FormatException();
				}
				m_P++;
				return m_Calls ? Call(id, args) : ErrName;
			}
			if (!qualified && (id.Equals("TRUE", StringComparison.OrdinalIgnoreCase) || id.Equals("FALSE", StringComparison.OrdinalIgnoreCase)))
				return id.Length == 4;
			NameClass name = ws.Book.NameList.Find(n => n.Name.Equals(ws.Name + "!" + id, StringComparison.OrdinalIgnoreCase))
				?? (qualified ? null : ws.Book.NameList.Find(n => n.Name.Equals(id, StringComparison.OrdinalIgnoreCase)));
			return name == null ? ErrName : Eval(ws, name.RefersTo.TrimStart('='), m_Calls);
		}

		/// <summary>A single cell's value (calculated first where a pass needs it); a bigger range is #VALUE!.</summary>
		static object Value(object v)
		{
			RangeClass r = v as RangeClass;
			if (r != null)
				return r.Row == r.LastRow && r.Column == r.LastCol ? r.Ws.Book.App.ValueAt(r.Ws, r.Row, r.Column) : ErrValue;
			return v == Missing.Value ? null : v;
		}

		/// <summary>The value a cell shows for a formula's result.</summary>
		internal static object Result(object v)
		{
			return Value(v) ?? 0.0;
		}

		object Call(string id, List<object> args)
		{
			if (id.Equals("VALUE", StringComparison.OrdinalIgnoreCase) && args.Count == 1)
			{
				object v = Value(args[0]);
				double d;
				return v == null ? 0.0 : v is double || v is int ? v
					: v is string && double.TryParse((string)v, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d) ? (object)d : ErrValue;
			}
			foreach (object fn in m_Ws.Book.App.AddIns)
				foreach (MethodInfo m in fn.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
				{
					if (!m.Name.Equals(id, StringComparison.OrdinalIgnoreCase))
						continue;
					MethodInfo im = Declared(fn.GetType(), m);
					ParameterInfo[] ps = im.GetParameters();
					object[] values = new object[ps.Length];
					if (args.Count > ps.Length)
						return ErrValue;
					for (int i = 0; i < ps.Length; i++)
						if (!Argument(i < args.Count ? args[i] : Missing.Value, ps[i], out values[i]))
							return ErrValue;
					try
					{
						return Returned(im.Invoke(fn, values));
					}
					catch (Exception e) when (e is TargetInvocationException || e is ArgumentException)
					{
						return ErrValue;
					}
				}
			return ErrName;
		}

		/// <summary>The method as the add-in's interface declares it (with its parameters' defaults), else itself.</summary>
		static MethodInfo Declared(Type type, MethodInfo m)
		{
			foreach (Type i in type.GetInterfaces())
			{
				InterfaceMapping map = type.GetInterfaceMap(i);
				int k = Array.IndexOf(map.TargetMethods, m);
				if (k >= 0)
					return map.InterfaceMethods[k];
			}
			return m;
		}

		/// <summary>
		/// An argument as Excel hands it to an Automation add-in: a Range where the parameter takes a Range or an
		/// object and a reference is given, else the value converted to the parameter's type; an omitted one is the
		/// declared default, or Type.Missing for an object. False when it cannot be converted.
		/// </summary>
		static bool Argument(object a, ParameterInfo p, out object v)
		{
			Type t = p.ParameterType;
			RangeClass r = a as RangeClass;
			v = null;
			if (a == Missing.Value)
			{
				object d = p.IsOptional ? p.DefaultValue : DBNull.Value;
				v = d != DBNull.Value && d != Missing.Value ? d : t == typeof(object) ? Type.Missing : t.IsValueType ? Activator.CreateInstance(t) : null;
				return true;
			}
			if (t.IsAssignableFrom(typeof(RangeClass)) && (r != null || t == typeof(object)))
			{
				if (r != null)
					r.Ws.Book.App.Prepare(r);
				v = a;
				return true;
			}
			object x = Value(a);
			if (x is int)
				return false;
			try
			{
				v = t == typeof(string) ? (x is bool ? ((bool)x ? "TRUE" : "FALSE") : Convert.ToString(x, CultureInfo.CurrentCulture) ?? "")
					: t == typeof(bool) && x is string ? bool.Parse((string)x) : Convert.ChangeType(x ?? 0.0, t, CultureInfo.CurrentCulture);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>A function's result as a cell keeps it: numbers become doubles, text and truth values stay.</summary>
		static object Returned(object r)
		{
			if (r == null || r is DBNull)
				return null;
			TypeCode tc = Type.GetTypeCode(r.GetType());
			return r is string || r is bool || r is RangeClass ? r : tc >= TypeCode.SByte && tc <= TypeCode.Decimal ? (object)Convert.ToDouble(r) : ErrValue;
		}

		#region values
		/// <summary>What a cell keeps for a value typed or set by code; an Excel error code stays an error.</summary>
		internal static object Input(object x)
		{
			string s = x as string;
			double d;
			if (x == null || x is DBNull || s == "")
				return null;
			if (s != null)
				return s[0] == '\'' ? s.Substring(1) : double.TryParse(s, NumberStyles.Float, CultureInfo.CurrentCulture, out d) ? (object)d
					: s.Equals("TRUE", StringComparison.OrdinalIgnoreCase) ? true : s.Equals("FALSE", StringComparison.OrdinalIgnoreCase) ? (object)false : s;
			if (x is bool || x is int && Errors.ContainsKey((int)x))
				return x;
			if (x is DateTime)
				return ((DateTime)x).ToOADate();
			TypeCode tc = Type.GetTypeCode(x.GetType());
			return tc >= TypeCode.SByte && tc <= TypeCode.Decimal ? (object)Convert.ToDouble(x) : x.ToString();
		}

		/// <summary>Element (i, j) of a 2-D array (or j of a 1-D one) whatever its bounds; #N/A past its end.</summary>
		internal static object Element(Array a, int i, int j)
		{
			if (a.Rank == 1)
				return j < a.Length ? a.GetValue(a.GetLowerBound(0) + j) : ErrNA;
			return i < a.GetLength(0) && j < a.GetLength(1) ? a.GetValue(a.GetLowerBound(0) + i, a.GetLowerBound(1) + j) : ErrNA;
		}

		static string Plain(object v)
		{
			return v == null ? "" : v is int ? Errors[(int)v] : v is bool ? ((bool)v ? "TRUE" : "FALSE") : v is double ? ((double)v).ToString("R", CultureInfo.InvariantCulture) : (string)v;
		}

		internal static object FormulaText(Cell c) { return c == null ? "" : c.Formula ?? Plain(c.Value); }

		/// <summary>The shown text: General, or the format's section for positive;negative;zero;text (an empty one shows nothing).</summary>
		internal static object Text(Cell c)
		{
			if (c == null || c.Value == null || c.Value is int || c.Value is bool)
				return c == null ? "" : Plain(c.Value);
			string[] sec = c.Format == "General" ? new string[0] : c.Format.Split(';');
			if (c.Value is string)
				return sec.Length > 3 ? sec[3].Replace("@", (string)c.Value) : c.Value;
			double d = (double)c.Value;
			int k = d > 0 || sec.Length < 2 ? 0 : d < 0 ? 1 : sec.Length > 2 ? 2 : 0;
			if (sec.Length == 0 || sec[k] == "General")
				return d.ToString(CultureInfo.CurrentCulture);
			return sec[k].Length == 0 ? "" : (k == 1 ? -d : d).ToString(sec[k], CultureInfo.CurrentCulture);
		}

		static int Code(string text)
		{
			foreach (KeyValuePair<int, string> e in Errors)
				if (e.Value == text)
					return e.Key;
			return ErrValue;
		}
		#endregion

		#region references and addresses
		internal static string Col(int c)
		{
			string s = "";
			for (; c > 0; c = (c - 1) / 26)
				s = (char)('A' + (c - 1) % 26) + s;
			return s;
		}

		/// <summary>Row and column of both corners of "A1" or "$A$1:B3"; abs gets each one's "$".</summary>
		static int[] Parse(string text, bool[] abs)
		{
			MatchCollection ms = CellRef.Matches(text);
			int[] v = new int[4];
			for (int k = 0; k < 2; k++)
			{
				Match m = ms[Math.Min(k, ms.Count - 1)];
				v[2 * k] = int.Parse(m.Groups[4].Value);
				foreach (char ch in m.Groups[2].Value.ToUpperInvariant())
					v[2 * k + 1] = v[2 * k + 1] * 26 + ch - 'A' + 1;
				abs[2 * k] = m.Groups[3].Length > 0;
				abs[2 * k + 1] = m.Groups[1].Length > 0;
			}
			return v;
		}

		/// <summary>The sheet a prefix such as Sheet1, 'My Sheet' or [Book1]Sheet1 names, seen from a sheet; null if none.</summary>
		static WorksheetClass Sheet(WorksheetClass from, string prefix)
		{
			if (prefix.StartsWith("'"))
				prefix = prefix.Substring(1, prefix.Length - 2).Replace("''", "'");
			WorkbookClass book = from.Book;
			if (prefix.StartsWith("["))
			{
				string name = prefix.Substring(1, prefix.IndexOf(']') - 1);
				book = from.Book.App.Books.Find(b => b.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
				prefix = prefix.Substring(prefix.IndexOf(']') + 1);
			}
			return book == null ? null : book.Sheets.Find(s => s.Name.Equals(prefix, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>Rewrites each reference of a formula; edit gets the referenced sheet and the corners, false makes it #REF!.</summary>
		static string Rewrite(WorksheetClass ws, string formula, Func<WorksheetClass, int[], bool[], bool> edit)
		{
			List<Match> tokens = Lex(formula.Substring(1));
			if (tokens == null)
				return formula;
			StringBuilder sb = new StringBuilder();
			int at = 1;
			foreach (Match m in tokens)
			{
				Group sh = m.Groups["sh"], rf = m.Groups["ref"];
				WorksheetClass target = sh.Success ? Sheet(ws, sh.Value) : ws;
				if (!rf.Success || target == null)
					continue;
				bool[] abs = new bool[4];
				int[] v = Parse(rf.Value, abs);
				bool kept = edit(target, v, abs);
				int from = kept || !sh.Success ? rf.Index + 1 : sh.Index + 1;
				sb.Append(formula, at, from - at);
				sb.Append(!kept ? "#REF!" : Corner(v[0], v[1], abs[0], abs[1]) + (rf.Value.Contains(":") ? ":" + Corner(v[2], v[3], abs[2], abs[3]) : ""));
				at = rf.Index + 1 + rf.Length;
			}
			return "=" + sb + formula.Substring(at);
		}

		/// <summary>A formula pasted (or filled) dr rows and dc columns away: its relative references move with it.</summary>
		internal static string Move(WorksheetClass ws, string formula, int dr, int dc)
		{
			if (dr == 0 && dc == 0)
				return formula;
			return Rewrite(ws, formula, (target, v, abs) =>
			{
				for (int k = 0; k < 4; k++)
					if (!abs[k])
						v[k] += k % 2 == 0 ? dr : dc;
				return Math.Min(v[0], v[2]) >= 1 && Math.Min(v[1], v[3]) >= 1 && Math.Max(v[0], v[2]) <= WorksheetClass.MaxRow && Math.Max(v[1], v[3]) <= WorksheetClass.MaxCol;
			});
		}

		/// <summary>A formula after cells of a sheet were inserted or deleted: its references to them follow.</summary>
		internal static string Adjust(WorksheetClass ws, string formula, WorksheetClass shifted, Shift s)
		{
			return Rewrite(ws, formula, (target, v, abs) => target != shifted || s.Apply(ref v[0], ref v[1], ref v[2], ref v[3]));
		}

		static string Corner(int r, int c, bool absR, bool absC)
		{
			return (absC ? "$" : "") + Col(c) + (absR ? "$" : "") + r;
		}

		/// <summary>A1 or R1C1 address; ext 1 puts the sheet before it, 2 the book and sheet; relative R1C1 counts from rel (else A1).</summary>
		internal static string Address(RangeClass r, bool rowAbs, bool colAbs, bool r1c1, int ext, RangeClass rel)
		{
			int br = rel == null ? 1 : rel.Row, bc = rel == null ? 1 : rel.Column;
			Func<int, int, bool, string> rc = (n, b, a) => a ? n.ToString() : n == b ? "" : "[" + (n - b) + "]";
			Func<int, int, string> part = (row, col) => r1c1 ? "R" + rc(row, br, rowAbs) + "C" + rc(col, bc, colAbs) : Corner(row, col, rowAbs, colAbs);
			string a1 = part(r.Row, r.Column) + (r.Row == r.LastRow && r.Column == r.LastCol ? "" : ":" + part(r.LastRow, r.LastCol));
			if (ext == 0)
				return a1;
			string prefix = (ext == 2 ? "[" + r.Ws.Book.Name + "]" : "") + r.Ws.Name;
			return (Regex.IsMatch(prefix, @"^(\[[\w.]+\])?[A-Za-z_][\w.]*$") ? prefix : "'" + prefix.Replace("'", "''") + "'") + "!" + a1;
		}
		#endregion
	}
}
