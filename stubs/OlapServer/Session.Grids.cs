// OlapServer session, further jobs: transactions and their log, grids, slices with their rights, fact-security rules.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using selroTo.Api;
using selroTo.Tcp.DTO;
using selroTo.Tcp.Operations;
using Dto = selroTo.Tcp.DTO;

namespace OlapServer
{
    /// <summary>
    /// A saved view of a cube (its Owner): page and axes in the grid's own "dimension;members"
    /// form, hide flags and constraints.
    /// </summary>
    class Slice : Obj
    {
        public bool Locked, HideRows, HideColumns;
        public string RowConstraint = "", ColumnConstraint = "";
        public string[] Pages = new string[0], Rows = new string[0], Columns = new string[0];

        /*
         * In a cube's element of the database file, after its cells (slices and rules get new keys
         * on load):
         *   <slice name="View" locked="false" hideRows="true" hideColumns="false" rowConstraint="Revenue > 100" columnConstraint="">
         *     <page>Month;Jan</page> <row>Region;Big markets</row> <column>Measure;Revenue;Cost</column>
         *     <right principal="Readers" level="1"/>
         *   </slice>
         *   <rule name="No cost" state="0" text="Readers = None; Measure = Cost"/>     state: FactDataState
         */
        public static IEnumerable<XElement> Save(Database db, Cube c)
        {
            Func<string, string[], IEnumerable<XElement>> texts = (tag, list) => list.Select(t => new XElement(tag, t));
            return c.Slices.Select(s => new XElement("slice", new XAttribute("name", s.Name), new XAttribute("locked", s.Locked),
                    new XAttribute("hideRows", s.HideRows), new XAttribute("hideColumns", s.HideColumns),
                    new XAttribute("rowConstraint", s.RowConstraint), new XAttribute("columnConstraint", s.ColumnConstraint),
                    texts("page", s.Pages), texts("row", s.Rows), texts("column", s.Columns),
                    db.Rights.Where(r => r.TargetType == MetaType.Slice && r.Target == s.Id).Select(r => new XElement("right",
                        new XAttribute("principal", db.Principals.Find(p => p.UniqueKey == r.Principal).Name), new XAttribute("level", r.Level)))))
                .Concat(c.Rules.Select(x => new XElement("rule", new XAttribute("name", x.Name), new XAttribute("state", (int)x.State), new XAttribute("text", x.SecurityString))));
        }

        /// <summary>
        /// Reads the slices and rules of the file's cubes, once the principals are read.
        /// </summary>
        public static void Load(Database db, XElement x, List<Action> keyless)
        {
            foreach (XElement xc in x.Elements("cube"))
            {
                Cube c = db.Cubes.First(k => Database.Same(k.Name, (string)xc.Attribute("name")));
                foreach (XElement xs in xc.Elements("slice"))
                {
                    Func<string, string[]> texts = tag => xs.Elements(tag).Select(e => e.Value).ToArray();
                    Slice s = new Slice
                    {
                        Owner = c, Name = (string)xs.Attribute("name"), Locked = (bool?)xs.Attribute("locked") ?? false,
                        HideRows = (bool?)xs.Attribute("hideRows") ?? false, HideColumns = (bool?)xs.Attribute("hideColumns") ?? false,
                        RowConstraint = (string)xs.Attribute("rowConstraint") ?? "", ColumnConstraint = (string)xs.Attribute("columnConstraint") ?? "",
                        Pages = texts("page"), Rows = texts("row"), Columns = texts("column")
                    };
                    c.Slices.Add(s);
                    keyless.Add(() => s.Id = db.NewKey());
                    foreach (XElement xr in xs.Elements("right"))
                        keyless.Add(() => db.Rights.Add(new Right { Id = db.NewKey(), TargetType = MetaType.Slice, Target = s.Id,
                            Principal = db.Principal((string)xr.Attribute("principal")).UniqueKey, Level = (int)xr.Attribute("level") }));
                }
                foreach (XElement xr in xc.Elements("rule"))
                {
                    Dto.DataSecurity rule = new Dto.DataSecurity { Name = (string)xr.Attribute("name"), SecurityString = (string)xr.Attribute("text"), State = (SecurityLevel)(int)xr.Attribute("state") };
                    c.Rules.Add(rule);
                    keyless.Add(() => rule.UniqueKey = db.NewKey());
                }
            }
        }
    }

    /// <summary>
    /// One axis of a grid: its dimensions (cube positions), the members shown of each, the
    /// request's text for each, and the combinations shown (rows or columns).
    /// </summary>
    class Axis
    {
        public readonly List<int> Dims = new List<int>();
        public readonly List<List<Member>> Members = new List<List<Member>>();
        public readonly List<string> Texts = new List<string>();
        public bool Hide;
        public string Constraint;
        public List<Member[]> Shown = new List<Member[]>();
    }

    /// <summary>
    /// A grid of one session: the cube, a member for each cube dimension (the page; the axes'
    /// dimensions take their members from the rows and columns), the rows and columns.
    /// </summary>
    class View
    {
        public Cube Cube;
        /// <summary>
        /// The slice whose rights the grid reads through; null for the cube's own.
        /// </summary>
        public Slice Slice;
        public Member[] Page;
        public bool Hierarchy;
        public readonly Axis Rows = new Axis(), Columns = new Axis();
    }

    partial class Session
    {
        /// <summary>
        /// The requests that change metadata or a cell, whose changes join the session's journal.
        /// </summary>
        static readonly HashSet<OperationCode> Edits = new HashSet<OperationCode>
        {
            OperationCode.DO_EDITMETAOBJECT, OperationCode.DO_METAEDIT, OperationCode.DO_EDITCHILDINHIEARCHY,
            OperationCode.DO_EDITSECURITYFORMETAOBJECT, OperationCode.DO_SAVEDIMENSIONSUBSET, OperationCode.DO_DELETEDIMENSIONSUBSET,
            OperationCode.DO_ADDMEMBERTOSUBSET, OperationCode.DO_DELETEMEMBERFROMSUBSET, OperationCode.DO_OLAPWRITE
        };
        static readonly MethodInfo Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        /// <summary>
        /// The databases whose cell writes are logged (to a ".log" file beside the database's).
        /// </summary>
        static readonly HashSet<string> logged = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The parts of the database (see Parts) this session changed since its last update or cancel: for each,
        /// the copy of the database (none for a cell) and the part's state from before its first change, and its
        /// state after its last one.
        /// </summary>
        readonly Dictionary<string, Tuple<Database, object[], object[]>> journal = new Dictionary<string, Tuple<Database, object[], object[]>>();
        /// <summary>
        /// The copy of the database from before the edit in hand.
        /// </summary>
        Database before;
        /// <summary>
        /// Grids by object reference.
        /// </summary>
        readonly Dictionary<uint, View> views = new Dictionary<uint, View>();

        #region Transactions

        /// <summary>
        /// Before a request: an edit takes a copy of the database.
        /// </summary>
        void Journal(OperationCode op)
        {
            before = db != null && Edits.Contains(op) ? Copy(db) : null;
        }

        /// <summary>
        /// After a request: the parts an edit changed join the journal; a cancel puts back each part that is still
        /// as this session left it (the other sessions' changes stay); an update that leaves this session no
        /// object open ends the journal.
        /// </summary>
        void Journaled(OperationCode op)
        {
            if (before != null)
            {
                Dictionary<string, object[]> was = Parts(before), now = Parts(db);
                foreach (string part in was.Keys.Union(now.Keys))
                    if (!Alike(State(was, part), State(now, part)))
                        journal[part] = journal.ContainsKey(part) ? Tuple.Create(journal[part].Item1, journal[part].Item2, State(now, part)) :
                            Tuple.Create(part[0] == 'V' ? null : before, State(was, part), State(now, part));
            }
            if (db == null)
                return;
            if (op == OperationCode.DO_CANCELMETAOBJECT)
            {
                Dictionary<string, object[]> now = Parts(db);
                // cubes before their cells
                foreach (KeyValuePair<string, Tuple<Database, object[], object[]>> part in journal.OrderBy(p => p.Key, StringComparer.Ordinal))
                    if (Alike(State(now, part.Key), part.Value.Item3))
                        Put(part.Key, part.Value.Item1, part.Value.Item2);
                foreach (Cube c in db.Cubes)
                    for (int i = 0; i < c.Dims.Count; i++)
                        c.Dims[i] = db.Dims.Find(d => d.Id == c.Dims[i].Id) ?? c.Dims[i];
                journal.Clear();
            }
            else if (op == OperationCode.DO_UPDATEMETAOBJECT && !db.Locks.Values.Contains(this))
                journal.Clear();
        }

        /// <summary>
        /// The parts of a database a cancel puts back one by one, each with its state: dimensions ("D" and the
        /// key), cubes without their cells ("C"), principals ("P"), rights ("R") and cells ("V", the cube's key
        /// and the point). A record as the client sent it counts by its identity (an edit replaces it).
        /// </summary>
        static Dictionary<string, object[]> Parts(Database d)
        {
            Dictionary<string, object[]> parts = new Dictionary<string, object[]>();
            // a list goes with its length, so that lists in a row stay apart
            Func<IEnumerable<object>, IEnumerable<object>> list = items => { object[] all = items.ToArray(); return new object[] { all.Length }.Concat(all); };
            Func<Group, IEnumerable<object>> group = g => list(new object[] { g.Id, g.Name }.Concat(g.Entries.SelectMany(e => new object[] { e.Id, e.Name, e.Member.Id, e.Value })));
            Func<List<Link>, IEnumerable<object>> links = ls => list(ls.SelectMany(l => new object[] { l.Member.Id, l.Weight }));
            foreach (Dim x in d.Dims)
                parts["D" + x.Id] = new object[] { x.Name, x.Record }.Concat(list(x.Members.SelectMany(m => new object[] { m.Id, m.Name }.Concat(links(m.Parents)).Concat(links(m.Children)))))
                    .Concat(list(x.AliasGroups.SelectMany(group))).Concat(list(x.PropertyGroups.SelectMany(group)))
                    .Concat(list(x.Subsets.SelectMany(s => list(new object[] { s.Id, s.Name }.Concat(s.Members.Select(m => (object)m.Id)))))).ToArray();
            foreach (Cube c in d.Cubes)
            {
                parts["C" + c.Id] = new object[] { c.Name, c.Record }.Concat(list(c.Dims.Select(x => (object)x.Id))).Concat(list(c.Rules))
                    .Concat(list(c.Slices.SelectMany(s => new object[] { s.Id, s.Name, s.Locked, s.HideRows, s.HideColumns, s.RowConstraint, s.ColumnConstraint }
                        .Concat(list(s.Pages)).Concat(list(s.Rows)).Concat(list(s.Columns))))).ToArray();
                foreach (KeyValuePair<string, object> cell in c.Cells)
                    parts["V" + c.Id + ":" + cell.Key] = new[] { cell.Value };
            }
            foreach (Dto.SecurityGroup p in d.Principals)
                parts["P" + p.UniqueKey] = new object[] { p.Name, p.Type, p.Description, p.Password, p.UserId, p.ParentGroupId };
            foreach (Right r in d.Rights)
                parts["R" + r.Id] = new object[] { r };
            return parts;
        }

        static object[] State(Dictionary<string, object[]> parts, string part)
        {
            object[] state;
            return parts.TryGetValue(part, out state) ? state : null;
        }

        static bool Alike(object[] a, object[] b)
        {
            return a == null || b == null ? a == b : a.SequenceEqual(b);
        }

        /// <summary>
        /// Puts a part back as the copy holds it, or takes it away where the copy has none; a cell takes its
        /// value from before.
        /// </summary>
        void Put(string part, Database from, object[] before)
        {
            string[] key = part.Substring(1).Split(new[] { ':' }, 2);
            Predicate<Obj> same = o => o.Id.ToString(Inv) == key[0];
            Cube now = db.Cubes.Find(same);
            switch (part[0])
            {
                case 'C':
                    Cube was = from.Cubes.Find(same);
                    Put(db.Cubes, from.Cubes, same);
                    // the cells stay, each is a part of its own
                    if (now != null && was != null)
                    {
                        was.Cells.Clear();
                        foreach (KeyValuePair<string, object> cell in now.Cells)
                            was.Cells.Add(cell.Key, cell.Value);
                    }
                    break;
                case 'D':
                    Put(db.Dims, from.Dims, same);
                    break;
                case 'P':
                    Put(db.Principals, from.Principals, p => p.UniqueKey.ToString(Inv) == key[0]);
                    break;
                case 'R':
                    Put(db.Rights, from.Rights, r => r.Id.ToString(Inv) == key[0]);
                    break;
                default:
                    if (now != null && before != null)
                        now.Cells[key[1]] = before[0];
                    else if (now != null)
                        now.Cells.Remove(key[1]);
                    break;
            }
        }

        static void Put<T>(List<T> to, List<T> from, Predicate<T> part)
        {
            int at = to.FindIndex(part), was = from.FindIndex(part);
            if (at >= 0)
                to.RemoveAt(at);
            if (was >= 0)
                to.Insert(at >= 0 ? at : Math.Min(was, to.Count), from[was]);
        }

        /// <summary>
        /// A copy of the database's objects; records that edits replace are shared.
        /// </summary>
        static Database Copy(Database db)
        {
            Database copy = new Database { Name = db.Name, Path = db.Path };
            Dictionary<Obj, Obj> map = new Dictionary<Obj, Obj>();
            Func<Obj, Obj, Obj> add = (o, c) => map[o] = c;
            Func<List<Link>, IEnumerable<Link>> links = list => list.Select(l => new Link { Member = (Member)map[l.Member], Weight = l.Weight });
            foreach (Dim d in db.Dims)
            {
                Dim nd = (Dim)add(d, new Dim { Id = d.Id, Name = d.Name, Record = d.Record });
                copy.Dims.Add(nd);
                nd.Members.AddRange(d.Members.Select(m => (Member)add(m, new Member { Id = m.Id, Name = m.Name, Owner = nd })));
                foreach (Member m in d.Members)
                {
                    ((Member)map[m]).Parents.AddRange(links(m.Parents));
                    ((Member)map[m]).Children.AddRange(links(m.Children));
                }
                Func<Group, Group> group = g =>
                {
                    Group ng = new Group { Id = g.Id, Name = g.Name, Owner = nd };
                    ng.Entries.AddRange(g.Entries.Select(e => new Entry { Id = e.Id, Name = e.Name, Owner = ng, Member = (Member)map[e.Member], Value = e.Value }));
                    return ng;
                };
                nd.AliasGroups.AddRange(d.AliasGroups.Select(group));
                nd.PropertyGroups.AddRange(d.PropertyGroups.Select(group));
                foreach (Subset s in d.Subsets)
                {
                    Subset ns = new Subset { Id = s.Id, Name = s.Name, Owner = nd };
                    ns.Members.AddRange(s.Members.Select(m => (Member)map[m]));
                    nd.Subsets.Add(ns);
                }
            }
            foreach (Cube c in db.Cubes)
            {
                Cube nc = new Cube { Id = c.Id, Name = c.Name, Record = c.Record };
                nc.Dims.AddRange(c.Dims.Select(d => (Dim)map[d]));
                foreach (KeyValuePair<string, object> cell in c.Cells)
                    nc.Cells.Add(cell.Key, cell.Value);
                nc.Slices.AddRange(c.Slices.Select(s => { Slice ns = (Slice)Clone.Invoke(s, null); ns.Owner = nc; return ns; }));
                nc.Rules.AddRange(c.Rules);
                copy.Cubes.Add(nc);
            }
            copy.Principals.AddRange(db.Principals.Select(p => (Dto.SecurityGroup)Clone.Invoke(p, null)));
            copy.Rights.AddRange(db.Rights);
            return copy;
        }

        string LogPath(Database d)
        {
            return Path.ChangeExtension(d.Path, ".log");
        }

        /// <summary>
        /// The log's entries: Unix time, user, cube, the point's members (';'), old value, new value.
        /// </summary>
        List<string[]> LogEntries(Database d)
        {
            return d == null || !File.Exists(LogPath(d)) ? new List<string[]>() : File.ReadAllLines(LogPath(d)).Select(l => l.Split('\t')).ToList();
        }

        /// <summary>
        /// Logs a cell write, before it is done, when the database's writes are logged.
        /// </summary>
        void Log(Cube c, Member[] at, object value)
        {
            if (!logged.Contains(db.Path))
                return;
            Dto.SecurityGroup user = db.Principals.Find(p => p.Name != "" && p.UniqueKey == User);
            string[] entry = { ((int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString(Inv), user != null ? user.Name : ctx.UserName, c.Name,
                string.Join(";", at.Select(m => m.Name)), Text(c.Value(at)), Text(value) };
            File.AppendAllText(LogPath(db), string.Join("\t", entry) + "\n");
        }

        bool HandleTransactionLog(OperationCode op)
        {
            switch (op)
            {
                case OperationCode.DO_SETLOGTRANSACTIONS:
                    {
                        Database d = server.Find(r.ReadString());
                        bool on = r.ReadBoolean();
                        if (d != null && on)
                            logged.Add(d.Path);
                        else if (d != null)
                            logged.Remove(d.Path);
                        w.Write(d != null);
                        break;
                    }
                case OperationCode.DO_RESTOREDBLISTS:
                    {
                        List<string[]> entries = LogEntries(server.Find(r.ReadString()));
                        foreach (int field in new[] { 2, 1 })
                        {
                            string[] names = entries.Select(e => e[field]).Distinct().ToArray();
                            w.Write((uint)names.Length);
                            Array.ForEach(names, w.Write);
                        }
                        break;
                    }
                case OperationCode.DO_EXPORTTRANSLOG:
                    {
                        int start = r.ReadInt32(), end = r.ReadInt32();
                        string[] cubes = r.ReadStringArray(), users = r.ReadStringArray();
                        // times in Unix seconds, 0 for no bound; an empty list takes every name
                        Func<string[], string, bool> within = (list, name) => list == null || list.Length == 0 || list.Contains(name, StringComparer.OrdinalIgnoreCase);
                        IEnumerable<string> lines = LogEntries(db).Where(e => (start == 0 || int.Parse(e[0]) >= start) && (end == 0 || int.Parse(e[0]) <= end) &&
                            within(cubes, e[2]) && within(users, e[1])).Select(e => string.Join("\t", e) + "\n");
                        Export(op, Admin() ? null : "Only an administrator may export the transaction log.", () => Encoding.UTF8.GetBytes(string.Concat(lines)));
                        break;
                    }
                default:
                    return false;
            }
            return true;
        }

        #endregion

        #region Grids

        /// <summary>
        /// The texts of a string-array variant.
        /// </summary>
        string[] ReadTexts()
        {
            r.ReadVariantType();
            string[] texts = new string[r.ReadInt32()];
            for (int i = 0; i < texts.Length; i++)
                texts[i] = r.ReadString();
            return texts;
        }

        /// <summary>
        /// The parts of "dimension;member;member" (a ';' of a name doubled).
        /// </summary>
        static List<string> Parts(string text)
        {
            return Regex.Split(text ?? "", "(?<!;);(?!;)|(?<=;;);(?!;)").Select(p => p.Replace(";;", ";")).ToList();
        }

        /// <summary>
        /// The members an axis text names: a subset's, the listed ones, or the roots for none.
        /// </summary>
        static List<Member> Listed(Dim d, List<string> names)
        {
            Subset s = names.Count == 1 ? d.Subsets.Find(x => Database.Same(x.Name, names[0])) : null;
            if (s != null || names.Count == 1 && names[0] == "")
                return s != null ? s.Members.ToList() : d.Members.Where(m => m.Parents.Count == 0).ToList();
            List<Member> list = names.Select(n => M(d, n)).ToList();
            return list.Contains(null) ? null : list;
        }

        bool Fill(View v, Axis a, string[] texts, bool hide, string constraint)
        {
            a.Hide = hide;
            a.Constraint = constraint ?? "";
            foreach (string text in texts)
            {
                List<string> parts = Parts(text);
                Dim d = D(parts[0]);
                List<Member> list = d == null ? null : Listed(d, parts.Skip(1).ToList());
                if (list == null || a.Dims.Contains(v.Cube.Dims.IndexOf(d)) || !v.Cube.Dims.Contains(d))
                    return false;
                a.Dims.Add(v.Cube.Dims.IndexOf(d));
                a.Members.Add(list);
                a.Texts.Add(text);
            }
            return true;
        }

        View NewView(uint cubeId, string[] pages, string[] columns, string[] rows, bool hierarchy, string sliceName, bool hideRows, bool hideColumns,
            string rowConstraint, string columnConstraint)
        {
            Cube c = LoggedIn(db) ? db.Cubes.Find(x => x.Id == cubeId) : null;
            if (c == null)
                return null;
            View v = new View { Cube = c, Hierarchy = hierarchy, Slice = c.Slices.Find(s => Database.Same(s.Name, sliceName)) };
            // a slice named and no axes given: the grid of the slice
            if (v.Slice != null && pages.Length + columns.Length + rows.Length == 0)
            {
                Slice s = v.Slice;
                pages = s.Pages;
                rows = s.Rows;
                columns = s.Columns;
                hideRows |= s.HideRows;
                hideColumns |= s.HideColumns;
                rowConstraint = string.IsNullOrEmpty(rowConstraint) ? s.RowConstraint : rowConstraint;
                columnConstraint = string.IsNullOrEmpty(columnConstraint) ? s.ColumnConstraint : columnConstraint;
            }
            // a dimension on no axis stands at its first root, or at the page member given
            v.Page = c.Dims.Select(d => d.Members.FirstOrDefault(m => m.Parents.Count == 0)).ToArray();
            foreach (List<string> page in pages.Select(Parts))
            {
                Dim d = D(page[0]);
                Member m = page.Count == 2 ? M(d, page[1]) : null;
                if (m == null || !c.Dims.Contains(d))
                    return null;
                v.Page[c.Dims.IndexOf(d)] = m;
            }
            string error;
            if (!Fill(v, v.Rows, rows, hideRows, rowConstraint) || !Fill(v, v.Columns, columns, hideColumns, columnConstraint) ||
                Clauses(v, v.Rows, out error) == null || Clauses(v, v.Columns, out error) == null)
                return null;
            Layout(v);
            return v;
        }

        /// <summary>
        /// The point of the cell of a row and a column.
        /// </summary>
        static Member[] At(View v, Member[] row, Member[] column)
        {
            Member[] at = (Member[])v.Page.Clone();
            for (int i = 0; i < row.Length; i++)
                at[v.Rows.Dims[i]] = row[i];
            for (int i = 0; i < column.Length; i++)
                at[v.Columns.Dims[i]] = column[i];
            return at;
        }

        static bool Empty(object value)
        {
            return value == null || value is double && (double)value == 0 || value as string == "";
        }

        /// <summary>
        /// The clauses "member op number" (joined by "and") of an axis' constraint, on the members
        /// of the other axis' innermost dimension; null with the error when the text does not compile.
        /// </summary>
        static List<Tuple<Member, string, double>> Clauses(View v, Axis a, out string error)
        {
            List<Tuple<Member, string, double>> clauses = new List<Tuple<Member, string, double>>();
            Axis other = a == v.Rows ? v.Columns : v.Rows;
            error = null;
            if (string.IsNullOrEmpty(a.Constraint))
                return clauses;
            Dim d = other.Dims.Count == 0 ? null : v.Cube.Dims[other.Dims[other.Dims.Count - 1]];
            foreach (string clause in Regex.Split(a.Constraint, @"\s+and\s+", RegexOptions.IgnoreCase))
            {
                Match m = Regex.Match(clause, @"^\s*\[?(.+?)\]?\s*(<=|>=|<>|=|<|>)\s*(-?\d+(?:\.\d+)?)\s*$");
                Member member = m.Success && d != null ? M(d, m.Groups[1].Value) : null;
                if (member == null)
                {
                    error = !m.Success ? "Expected: member operator number, at '" + clause.Trim() + "'" :
                        "'" + m.Groups[1].Value + "' is not a member of " + (d == null ? "the other axis" : d.Name);
                    return null;
                }
                clauses.Add(Tuple.Create(member, m.Groups[2].Value, double.Parse(m.Groups[3].Value, Inv)));
            }
            return clauses;
        }

        /// <summary>
        /// Whether an entry of an axis passes its constraint, against the other axis' entries.
        /// </summary>
        static bool Passes(View v, Axis a, Member[] entry, Member[] other)
        {
            string error;
            foreach (Tuple<Member, string, double> clause in Clauses(v, a, out error))
            {
                Member[] at = other.ToArray();
                at[at.Length - 1] = clause.Item1;
                object value = a == v.Rows ? v.Cube.Value(At(v, entry, at)) : v.Cube.Value(At(v, at, entry));
                double x = value is double ? (double)value : 0, y = clause.Item3;
                bool ok = clause.Item2 == "<" ? x < y : clause.Item2 == "<=" ? x <= y : clause.Item2 == ">" ? x > y : clause.Item2 == ">=" ? x >= y :
                    clause.Item2 == "=" ? x == y : x != y;
                if (!ok)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// The rows and columns shown: the combinations that pass the constraints and, when the
        /// axis hides empty entries, have a cell that is not empty (nor zero).
        /// </summary>
        static void Layout(View v)
        {
            List<Member[]> rows = Product(v.Rows.Members.ToArray()).ToList(), columns = Product(v.Columns.Members.ToArray()).ToList();
            Member[] firstColumn = columns.FirstOrDefault() ?? v.Columns.Members.Select(l => l.FirstOrDefault()).ToArray();
            Member[] firstRow = rows.FirstOrDefault() ?? v.Rows.Members.Select(l => l.FirstOrDefault()).ToArray();
            rows = rows.Where(row => Passes(v, v.Rows, row, firstColumn) && (!v.Rows.Hide || columns.Any(column => !Empty(v.Cube.Value(At(v, row, column)))))).ToList();
            columns = columns.Where(column => Passes(v, v.Columns, column, firstRow) && (!v.Columns.Hide || rows.Any(row => !Empty(v.Cube.Value(At(v, row, column)))))).ToList();
            v.Rows.Shown = rows;
            v.Columns.Shown = columns;
        }

        /// <summary>
        /// An edge: for each dimension of the axis, innermost first, a label for each run of
        /// entries that agree up to that dimension.
        /// </summary>
        static Edge Edge(View v, Axis a)
        {
            List<Member[]> shown = a.Shown;
            return new Edge
            {
                Dimensions = a.Dims.Select((pos, k) =>
                {
                    List<Label> labels = new List<Label>();
                    for (int t = 0; t < shown.Count; t++)
                        if (t > 0 && Enumerable.Range(0, k + 1).All(i => shown[t][i] == shown[t - 1][i]))
                            labels[labels.Count - 1].IndexRange.stopIndex = (uint)t;
                        else
                            labels.Add(new Label { MemberId = shown[t][k].Id, IndexRange = new Dto.IndexRange { startIndex = (uint)t, stopIndex = (uint)t } });
                    return new EdgeDimension { DimensionId = v.Cube.Dims[pos].Id, Labels = labels.ToArray() };
                }).Reverse().ToArray()
            };
        }

        /// <summary>
        /// Shows (or hides) the children of the member at an index of the axis holding the
        /// dimension, in a hierarchy view; the axis' new number of entries, 0 for no change.
        /// </summary>
        static uint Expand(View v, uint dimId, uint index, bool expand)
        {
            Axis a = v.Rows.Dims.Any(i => v.Cube.Dims[i].Id == dimId) ? v.Rows : v.Columns;
            int k = a.Dims.FindIndex(i => v.Cube.Dims[i].Id == dimId);
            if (!v.Hierarchy || k < 0 || index >= a.Shown.Count)
                return 0;
            Member m = a.Shown[(int)index][k];
            List<Member> list = a.Members[k];
            List<Member> children = m.Children.Select(l => l.Member).Where(x => !list.Contains(x)).ToList();
            if (expand && children.Count > 0)
                list.InsertRange(list.IndexOf(m) + 1, children);
            else if (expand || list.RemoveAll(x => x != m && x.Within(m)) == 0)
                return 0;
            Layout(v);
            return (uint)Math.Max(a.Shown.Count, 1);
        }

        /// <summary>
        /// An axis as text for a slice: as requested while unchanged, else its members.
        /// </summary>
        static string[] Texts(View v, Axis a)
        {
            return a.Dims.Select((pos, k) =>
            {
                Dim d = v.Cube.Dims[pos];
                List<string> parts = Parts(a.Texts[k]);
                return Listed(d, parts.Skip(1).ToList()).SequenceEqual(a.Members[k]) ? a.Texts[k] :
                    string.Join(";", new[] { d.Name }.Concat(a.Members[k].Select(m => m.Name.Replace(";", ";;"))));
            }).ToArray();
        }

        bool HandleGrid(OperationCode op)
        {
            View v;
            views.TryGetValue(op == OperationCode.DO_NEWQUERYSLICEAREA || op == OperationCode.DO_DELETEQUERYSLICEAREA ? ctx.ParentObjectReference : ctx.ObjectReference, out v);
            switch (op)
            {
                case OperationCode.DO_NEWQUERYSLICE2:
                    {
                        uint cubeId = r.ReadUInt32();
                        string[] pages = ReadTexts(), columns = ReadTexts(), rows = ReadTexts();
                        bool hierarchy = r.ReadBoolean();
                        string slice = r.ReadString();
                        bool hideRows = r.ReadBoolean(), hideColumns = r.ReadBoolean();
                        v = NewView(cubeId, pages, columns, rows, hierarchy, slice, hideRows, hideColumns, r.ReadString(), r.ReadString());
                        views.Remove(ctx.ObjectReference);
                        if (v != null)
                            views.Add(ctx.ObjectReference, v);
                        w.Write(v != null);
                        break;
                    }
                case OperationCode.DO_QUERYSLICEEDGES:
                    w.Write(v != null);
                    if (v == null)
                        break;
                    new Edge
                    {
                        Dimensions = Enumerable.Range(0, v.Page.Length).Where(i => !v.Rows.Dims.Contains(i) && !v.Columns.Dims.Contains(i)).Select(i => new EdgeDimension
                        {
                            DimensionId = v.Cube.Dims[i].Id,
                            Labels = new[] { new Label { MemberId = v.Page[i].Id } }
                        }).ToArray()
                    }.Write(w);
                    Edge(v, v.Rows).Write(w);
                    Edge(v, v.Columns).Write(w);
                    break;
                case OperationCode.DO_QUERYSLICEHI:
                    new DispPoint(v == null ? 0 : (uint)v.Columns.Shown.Count, v == null ? 0 : (uint)v.Rows.Shown.Count).Write(w);
                    break;
                case OperationCode.DO_NEWQUERYSLICEAREA:
                    {
                        DispPoint low = r.ReadDispPoint(), high = r.ReadDispPoint();
                        bool ok = v != null && high.X <= v.Columns.Shown.Count && high.Y <= v.Rows.Shown.Count;
                        w.Write(ok);
                        if (!ok)
                            break;
                        // row by row
                        List<FactPoint> facts = new List<FactPoint>();
                        for (int y = (int)low.Y; y < high.Y; y++)
                            for (int x = (int)low.X; x < high.X; x++)
                            {
                                Member[] at = At(v, v.Rows.Shown[y], v.Columns.Shown[x]);
                                facts.Add(Fact(v.Cube, at, at.Select(m => m.Id).ToArray(), v.Slice));
                            }
                        w.Write(facts.ToArray());
                        break;
                    }
                case OperationCode.DO_DELETEQUERYSLICEAREA:
                    w.Write(v != null);
                    break;
                case OperationCode.DO_QUERYSLICEEXPAND:
                    {
                        uint dimId = r.ReadUInt32(), index = r.ReadUInt32();
                        bool expand = r.ReadBoolean();
                        w.Write(v == null ? 0 : Expand(v, dimId, index, expand));
                        break;
                    }
                case OperationCode.DO_COMPILEGRIDCONSTRAINTS:
                    {
                        uint cubeId = r.ReadUInt32(), dimId = r.ReadUInt32();
                        bool isRow = r.ReadBoolean();
                        string text = r.ReadString(), error = "There is no such cube.";
                        Cube c = LoggedIn(db) ? db.Cubes.Find(x => x.Id == cubeId) : null;
                        if (c != null)
                        {
                            // the constraint of an axis facing the dimension (sent under the connection's context)
                            View test = new View { Cube = c };
                            Axis a = isRow ? test.Rows : test.Columns;
                            (isRow ? test.Columns : test.Rows).Dims.AddRange(c.Dims.Select((d, i) => i).Where(i => c.Dims[i].Id == dimId));
                            a.Constraint = text;
                            Clauses(test, a, out error);
                        }
                        new ParserError { LineNumber = 1, Text = error ?? "", IsValid = error == null }.Write(w);
                        break;
                    }
                case OperationCode.DO_SAVESLICEFROMQUERY:
                    {
                        uint cubeId = r.ReadUInt32(), reference = r.ReadUInt32();
                        string name = r.ReadString();
                        views.TryGetValue(reference, out v);
                        if (v == null || string.IsNullOrEmpty(name) || !Admin())
                        {
                            w.Write(v == null ? OperationResult.MetadataNotFound : Admin() ? OperationResult.MetadataBadNameException : OperationResult.MetadataNoPrivsException);
                            break;
                        }
                        Slice s = v.Cube.Slices.Find(x => Database.Same(x.Name, name));
                        if (s == null)
                            v.Cube.Slices.Add(s = new Slice { Id = db.NewKey(), Name = name, Owner = v.Cube });
                        s.Pages = Enumerable.Range(0, v.Page.Length).Where(i => !v.Rows.Dims.Contains(i) && !v.Columns.Dims.Contains(i))
                            .Select(i => v.Cube.Dims[i].Name + ";" + v.Page[i].Name.Replace(";", ";;")).ToArray();
                        s.Rows = Texts(v, v.Rows);
                        s.Columns = Texts(v, v.Columns);
                        s.HideRows = v.Rows.Hide;
                        s.HideColumns = v.Columns.Hide;
                        s.RowConstraint = v.Rows.Constraint;
                        s.ColumnConstraint = v.Columns.Constraint;
                        w.Write(OperationResult.NoError);
                        break;
                    }
                case OperationCode.DO_DELETEQUERYSLICE:
                    w.Write(views.Remove(ctx.ObjectReference));
                    break;
                default:
                    return false;
            }
            return true;
        }

        #endregion

        #region Slices

        /// <summary>
        /// The slices of the cubes the user may read.
        /// </summary>
        IEnumerable<object> Slices()
        {
            return db.Cubes.Where(c => Access(MetaType.Cube, c.Id) > 0).SelectMany(c => c.Slices);
        }

        void SliceRecord(Slice s)
        {
            w.Write(s.Owner.Id);
            w.Write((ushort)(s.Locked ? 1 : 0));
            w.Write(s.RowConstraint);
            w.Write(s.ColumnConstraint);
            w.Write((ushort)(s.HideRows ? 1 : 0));
            w.Write((ushort)(s.HideColumns ? 1 : 0));
            Tail(s.Name, s.Id, MetaType.Slice);
        }

        /// <summary>
        /// A slice record as the client writes it: the settings of a new or changed slice.
        /// </summary>
        Slice ReadSlice()
        {
            Slice s = new Slice { Owner = new Obj { Id = r.ReadUInt32() }, Locked = r.ReadUInt16() != 0, RowConstraint = r.ReadString() ?? "", ColumnConstraint = r.ReadString() ?? "" };
            s.HideRows = r.ReadUInt16() != 0;
            s.HideColumns = r.ReadUInt16() != 0;
            BaseMetaData tail = r.Read<BaseMetaData>();
            s.Id = tail.UniqueKey;
            s.Name = tail.Name;
            return s;
        }

        /// <summary>
        /// The axis of a slice's dimension, its texts; null when the slice does not have it.
        /// </summary>
        static List<string> SliceDimension(Slice s, string dimension, out bool page)
        {
            List<string> parts = s.Pages.Concat(s.Rows).Concat(s.Columns).Select(Parts).FirstOrDefault(p => Database.Same(p[0], dimension));
            page = parts != null && s.Pages.Select(Parts).Any(p => Database.Same(p[0], dimension));
            return parts;
        }

        bool HandleSlice(OperationCode op)
        {
            Cube c = C(r.ReadString());
            string name = r.ReadString();
            Slice s = c == null || Access(MetaType.Cube, c.Id) < 1 ? null : c.Slices.Find(x => Database.Same(x.Name, name));
            string[] axis = null;
            if (op == OperationCode.DO_OLAPSLICEAXISCOUNT || op == OperationCode.DO_OLAPSLICEAXISDIMENSIONNAME)
            {
                AxisType type = r.ReadAxisType();
                axis = s == null ? null : (type == AxisType.Page ? s.Pages : type == AxisType.Row ? s.Rows : s.Columns).Select(t => Parts(t)[0]).ToArray();
            }
            switch (op)
            {
                case OperationCode.DO_OLAPSLICEAXISCOUNT:
                    (axis == null ? new Variant() : new Variant(axis.Length)).Write(w);
                    break;
                case OperationCode.DO_OLAPSLICEAXISDIMENSIONNAME:
                    {
                        int index = (int)r.ReadUInt32() - 1;
                        (axis != null && index >= 0 && index < axis.Length ? new Variant(axis[index]) : new Variant()).Write(w);
                        break;
                    }
                case OperationCode.DO_OLAPSLICEPAGEMEMBER:
                case OperationCode.DO_OLAPSLICESUBSETNAME:
                    {
                        // the page member, or an axis' first member; the subset an axis shows
                        bool page;
                        List<string> parts = s == null ? null : SliceDimension(s, r.ReadString(), out page);
                        Dim d = parts == null ? null : D(parts[0]);
                        List<Member> members = d == null ? null : Listed(d, parts.Skip(1).ToList());
                        string text = op == OperationCode.DO_OLAPSLICEPAGEMEMBER ? (members == null ? "" : members.Select(m => m.Name).FirstOrDefault() ?? "") :
                            d != null && parts.Count == 2 && d.Subsets.Exists(x => Database.Same(x.Name, parts[1])) ? parts[1] : "";
                        (s == null ? new Variant() : new Variant(text)).Write(w);
                        break;
                    }
                default:
                    return false;
            }
            return true;
        }

        #endregion

        #region Rights and rules

        /// <summary>
        /// A rule "principal = None|Read|Write; dimension = member, member; ..." of a cube: the
        /// principal's key, the level, and for each cube dimension the members whose cells (and
        /// their children's) it covers, null for all; null when the text does not compile.
        /// </summary>
        Tuple<uint, int, List<Member>[]> Rule(Cube c, string text)
        {
            string[] parts = (text ?? "").Split(';');
            string[] head = parts[0].Split('=');
            int level = head.Length == 2 ? Array.FindIndex(new[] { "none", "read", "write" }, x => Database.Same(x, head[1].Trim())) : -1;
            Dto.SecurityGroup principal = head.Length == 2 ? db.Principal(head[0].Trim()) : null;
            if (principal == null || level < 0)
                return null;
            List<Member>[] ranges = new List<Member>[c.Dims.Count];
            foreach (string[] range in parts.Skip(1).Where(p => p.Trim() != "").Select(p => p.Split('=')))
            {
                int i = range.Length == 2 ? c.Dims.FindIndex(d => Database.Same(d.Name, range[0].Trim())) : -1;
                List<Member> members = i < 0 ? null : range[1].Split(',').Select(n => M(c.Dims[i], n.Trim())).ToList();
                if (members == null || members.Contains(null))
                    return null;
                ranges[i] = members;
            }
            return Tuple.Create(principal.UniqueKey, level, ranges);
        }

        /// <summary>
        /// A user's access to a cell: his right on the cube, or on the slice read through when he
        /// holds one there, lowered by the cube's rules that name him (or his group) and cover the
        /// cell; a rule with a state (locked, reserved, committed) lets read at most.
        /// </summary>
        int CellAccess(Cube c, Member[] at, uint user, Slice slice = null)
        {
            if (!LoggedIn(db))
                return 0;
            IEnumerable<Right> through = slice == null || db.IsAdmin(user) ? Enumerable.Empty<Right>() :
                db.Rights.Where(x => x.TargetType == MetaType.Slice && x.Target == slice.Id && db.IsMember(user, x.Principal));
            int access = through.Any() ? through.Max(x => x.Level) : db.Access(user, MetaType.Cube, c.Id);
            foreach (Dto.DataSecurity rec in at == null ? new List<Dto.DataSecurity>() : c.Rules)
            {
                Tuple<uint, int, List<Member>[]> rule = Rule(c, rec.SecurityString);
                if (rule != null && db.IsMember(user, rule.Item1) && rule.Item3.Select((list, i) => list == null || list.Any(top => at[i].Within(top))).All(x => x))
                    access = Math.Min(access, Math.Min(rule.Item2, rec.State == (SecurityLevel)FactDataState.Unlock ? 3 : 1));
            }
            return access;
        }

        int CellAccess(Cube c, Member[] at, Slice slice = null)
        {
            return CellAccess(c, at, User, slice);
        }

        OperationResult EditRule(MetaOperation edit, Cube c, Dto.DataSecurity rec)
        {
            Dto.DataSecurity old = c.Rules.Find(x => x.UniqueKey == rec.UniqueKey), same = c.Rules.Find(x => Database.Same(x.Name, rec.Name));
            if (edit != MetaOperation.Added && old == null)
                return OperationResult.MetadataNotFound;
            if (edit == MetaOperation.Deleted)
            {
                c.Rules.Remove(old);
                return OperationResult.NoError;
            }
            if (same != null && same != old || edit == MetaOperation.Added && old != null)
                return OperationResult.MetadataObjectExists;
            Tuple<uint, int, List<Member>[]> rule = Rule(c, rec.SecurityString);
            if (string.IsNullOrEmpty(rec.Name) || rule == null)
                return OperationResult.MetadataBadNameException;
            rec.GroupId = (int)rule.Item1;
            rec.Level = (SecurityLevel)rule.Item2;
            if (rec.UniqueKey == 0)
                rec.UniqueKey = db.NewKey();
            if (old != null)
                c.Rules[c.Rules.IndexOf(old)] = rec;
            else
                c.Rules.Add(rec);
            return OperationResult.NoError;
        }

        /// <summary>
        /// Edits of slices and rules, under a cube (the parent).
        /// </summary>
        OperationResult EditCubePart(MetaType type, MetaOperation edit, uint parent, object record)
        {
            Cube c = db.Cubes.Find(x => x.Id == parent);
            if (c == null)
                return OperationResult.MetadataNoCubeExistsException;
            if (type == MetaType.DataSecurity)
                return EditRule(edit, c, (Dto.DataSecurity)record);
            Slice s = (Slice)record;
            return Named(c.Slices, edit, new BaseMetaData { Name = s.Name, UniqueKey = s.Id }, () => new Slice { Owner = c }, x =>
            {
                x.Locked = s.Locked;
                x.HideRows = s.HideRows;
                x.HideColumns = s.HideColumns;
                x.RowConstraint = s.RowConstraint;
                x.ColumnConstraint = s.ColumnConstraint;
            }, x => db.Rights.RemoveAll(right => right.TargetType == MetaType.Slice && right.Target == x.Id));
        }

        #endregion
    }
}
