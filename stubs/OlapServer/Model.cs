// OlapServer model: the databases held in memory (dimensions, members, cubes and cells, principals, rights), read from and written to plain XML files.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using selroTo.Api;
using Dto = selroTo.Tcp.DTO;

namespace OlapServer
{
    /// <summary>
    /// A named object of a database with its key.
    /// </summary>
    class Obj
    {
        public uint Id;
        public string Name = "";
        /// <summary>
        /// The dimension of a member, group or subset; the group of an entry.
        /// </summary>
        public Obj Owner;
    }

    class Link
    {
        public Member Member;
        public double Weight;
    }

    class Member : Obj
    {
        public readonly List<Link> Parents = new List<Link>(), Children = new List<Link>();

        public bool IsLeaf { get { return Children.Count == 0; } }

        /// <summary>
        /// Depth along the first parent: a root is on level 0.
        /// </summary>
        public int Level { get { return Parents.Count == 0 ? 0 : Parents[0].Member.Level + 1; } }

        /// <summary>
        /// Whether this member is the other one or lies below it, along any parent.
        /// </summary>
        public bool Within(Member top)
        {
            return this == top || Parents.Any(l => l.Member.Within(top));
        }
    }

    /// <summary>
    /// An alias (its text is the Name) or a property (its text is the Value) of one member.
    /// </summary>
    class Entry : Obj
    {
        public Member Member;
        public string Value = "";
    }

    /// <summary>
    /// An alias group or a property group.
    /// </summary>
    class Group : Obj
    {
        public readonly List<Entry> Entries = new List<Entry>();
    }

    class Subset : Obj
    {
        public readonly List<Member> Members = new List<Member>();
    }

    class Dim : Obj
    {
        /// <summary>
        /// The relational part and the description, as the client sent them.
        /// </summary>
        public Dto.Dimension Record = new Dto.Dimension();
        public readonly List<Member> Members = new List<Member>();
        public readonly List<Group> AliasGroups = new List<Group>(), PropertyGroups = new List<Group>();
        public readonly List<Subset> Subsets = new List<Subset>();

        public int MaxLevel { get { return Members.Count == 0 ? 0 : Members.Max(m => m.Level); } }
    }

    class Cube : Obj
    {
        /// <summary>
        /// The cube's settings as the client sent them; name, key and dimensions are kept apart.
        /// </summary>
        public Dto.Cube Record = new Dto.Cube();
        public readonly List<Dim> Dims = new List<Dim>();
        /// <summary>
        /// The base cells: member keys joined by ',' to a double or a string.
        /// </summary>
        public readonly Dictionary<string, object> Cells = new Dictionary<string, object>();
        /// <summary>
        /// The saved views and the fact-security rules (Session.Grids.cs).
        /// </summary>
        public readonly List<Slice> Slices = new List<Slice>();
        public readonly List<Dto.DataSecurity> Rules = new List<Dto.DataSecurity>();

        /// <summary>
        /// Gives the cube other dimensions; the cells, keyed by the old ones, are dropped.
        /// </summary>
        public void SetDims(List<Dim> dims)
        {
            if (Dims.SequenceEqual(dims))
                return;
            Dims.Clear();
            Dims.AddRange(dims);
            Cells.Clear();
        }

        public static string Key(Member[] at)
        {
            return string.Join(",", at.Select(m => m.Id.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// A base cell is what was stored (null when empty); a consolidated cell is the weighted
        /// sum of the cells of its children along the first consolidated coordinate.
        /// </summary>
        public object Value(Member[] at)
        {
            for (int i = 0; i < at.Length; i++)
            {
                if (at[i].IsLeaf)
                    continue;
                double sum = 0;
                foreach (Link child in at[i].Children)
                {
                    Member[] sub = (Member[])at.Clone();
                    sub[i] = child.Member;
                    object v = Value(sub);
                    if (v is double)
                        sum += child.Weight * (double)v;
                }
                return sum;
            }
            object value;
            Cells.TryGetValue(Key(at), out value);
            return value;
        }
    }

    /// <summary>
    /// The right of a user or group on a cube, dimension or slice: 0 none, 1 read, 2 or more write.
    /// </summary>
    class Right
    {
        public uint Id, Target, Principal;
        public MetaType TargetType;
        public int Level;
    }

    class Database
    {
        public const uint AdminUser = 0xFFFFFFFF, AdminGroup = 0xFFFFFFFE, NoSecurity = 0xFFFFFFFD, OpAdminGroup = 0xFFFFFFFB;
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public string Name, Path;
        public readonly List<Dim> Dims = new List<Dim>();
        public readonly List<Cube> Cubes = new List<Cube>();
        /// <summary>
        /// Users, groups, memberships (no name; ParentGroupId and UserId) and the NoSecurity
        /// marker, in the wire's own record.
        /// </summary>
        public readonly List<Dto.SecurityGroup> Principals = new List<Dto.SecurityGroup>();
        public readonly List<Right> Rights = new List<Right>();
        /// <summary>
        /// Objects opened for edit: "type:key" to the session holding them.
        /// </summary>
        public readonly Dictionary<string, object> Locks = new Dictionary<string, object>();
        internal uint next = 1;

        public uint NewKey()
        {
            return next++;
        }

        public bool Secured { get { return !Principals.Exists(p => p.UniqueKey == NoSecurity); } }

        public static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        public static uint Hash(string password)
        {
            // the client's own hash (internal to the provider assembly)
            Type type = typeof(Dto.Value).Assembly.GetType("selroTo.Utils.HashAlgorithm");
            return (uint)type.GetMethod("ComputeHash").Invoke(Activator.CreateInstance(type, true), new object[] { password ?? "" });
        }

        public Dto.SecurityGroup Principal(string name)
        {
            return Principals.Find(p => p.Name != "" && Same(p.Name, name));
        }

        public bool IsMember(uint user, uint group)
        {
            return user == group || Principals.Exists(p => p.Name == "" && p.UserId == user && p.ParentGroupId == group);
        }

        public bool IsAdmin(uint user)
        {
            return !Secured || user == AdminUser || IsMember(user, AdminGroup);
        }

        /// <summary>
        /// The highest right the user holds on the target, himself or through a group.
        /// </summary>
        public int Access(uint user, MetaType type, uint target)
        {
            if (IsAdmin(user))
                return 3;
            return Rights.Where(r => r.TargetType == type && r.Target == target && IsMember(user, r.Principal)).Select(r => r.Level).DefaultIfEmpty(0).Max();
        }

        public static void Link(Member parent, Member child, double weight)
        {
            parent.Children.Add(new Link { Member = child, Weight = weight });
            child.Parents.Add(new Link { Member = parent, Weight = weight });
        }

        public static void Unlink(Member parent, Member child)
        {
            parent.Children.RemoveAll(l => l.Member == child);
            child.Parents.RemoveAll(l => l.Member == parent);
        }

        /*
         * The file of a database (its name is the file's name), one XML document; keys ("id") are
         * optional and given on load when missing; names are looked up ignoring case; lists are
         * joined by ';':
         * <database secured="false">
         *   <dimension id="1" name="Region" description="...">
         *     <member name="World"/>
         *     <member name="Europe" parents="World:1"/>                   parent:weight;...
         *     <aliasGroup name="Codes"><entry member="Europe" name="EU"/></aliasGroup>
         *     <propertyGroup name="Manager"><entry member="Europe" value="Ann"/></propertyGroup>
         *     <subset name="Big" members="Europe;America"/>
         *   </dimension>
         *   <cube name="Sales" type="NumericOnly" description="" dimensions="Region;Product">
         *     <cell at="France;Apples" value="12.5"/>                       or text="..."
         *     <slice .../> <rule .../>                                      see Slice.Save
         *   </cube>
         *   <principal type="User" name="ann" password="clear text"/>       saved as hash="..."
         *   <principal type="Group" name="Readers" description=""/>
         *   <membership group="Readers" user="ann"/>
         *   <right type="Cube" on="Sales" principal="Readers" level="1"/>   0 none, 1 read, 2 write
         * </database>
         * A database with secured="true" asks for a user and password; otherwise anyone is an
         * administrator.
         */
        public static Database Load(string path)
        {
            XElement x = XElement.Load(path);
            Database db = new Database { Name = System.IO.Path.GetFileNameWithoutExtension(path), Path = path };
            List<Action> keyless = new List<Action>();
            Func<Obj, XElement, Obj> named = (o, e) =>
            {
                o.Name = (string)e.Attribute("name") ?? "";
                o.Id = (uint?)e.Attribute("id") ?? 0;
                if (o.Id == 0)
                    keyless.Add(() => o.Id = db.NewKey());
                return o;
            };
            foreach (XElement xd in x.Elements("dimension"))
            {
                Dim d = (Dim)named(new Dim(), xd);
                Func<Obj, XElement, Obj> owned = (o, e) => { o.Owner = d; return named(o, e); };
                d.Record.Description = (string)xd.Attribute("description") ?? "";
                db.Dims.Add(d);
                foreach (XElement xm in xd.Elements("member"))
                    d.Members.Add((Member)owned(new Member(), xm));
                foreach (XElement xm in xd.Elements("member"))
                    foreach (string link in Split((string)xm.Attribute("parents")))
                    {
                        string[] pw = link.Split(':');
                        Link(db.Find(d, pw[0]), db.Find(d, (string)xm.Attribute("name")), pw.Length > 1 ? double.Parse(pw[1], Inv) : 1);
                    }
                foreach (XElement xg in xd.Elements())
                {
                    List<Group> groups = xg.Name == "aliasGroup" ? d.AliasGroups : xg.Name == "propertyGroup" ? d.PropertyGroups : null;
                    if (groups == null)
                        continue;
                    Group g = (Group)owned(new Group(), xg);
                    groups.Add(g);
                    foreach (XElement xe in xg.Elements("entry"))
                    {
                        Entry e = (Entry)named(new Entry { Owner = g }, xe);
                        e.Member = db.Find(d, (string)xe.Attribute("member"));
                        e.Value = (string)xe.Attribute("value") ?? "";
                        g.Entries.Add(e);
                    }
                }
                foreach (XElement xs in xd.Elements("subset"))
                {
                    Subset s = (Subset)owned(new Subset(), xs);
                    s.Members.AddRange(Split((string)xs.Attribute("members")).Select(n => db.Find(d, n)));
                    d.Subsets.Add(s);
                }
            }
            foreach (XElement xc in x.Elements("cube"))
            {
                Cube c = (Cube)named(new Cube(), xc);
                c.Record.CubeType = (CubeType)Enum.Parse(typeof(CubeType), (string)xc.Attribute("type") ?? "NumericOnly");
                c.Record.Description = (string)xc.Attribute("description") ?? "";
                c.Dims.AddRange(Split((string)xc.Attribute("dimensions")).Select(n => db.Dims.First(d => Same(d.Name, n))));
                db.Cubes.Add(c);
                foreach (XElement cell in xc.Elements("cell"))
                {
                    string[] at = Split((string)cell.Attribute("at"));
                    Member[] point = c.Dims.Select((d, i) => db.Find(d, at[i])).ToArray();
                    object value = cell.Attribute("text") != null ? (object)(string)cell.Attribute("text") : double.Parse((string)cell.Attribute("value"), Inv);
                    keyless.Add(() => c.Cells[Cube.Key(point)] = value);
                }
            }
            foreach (XElement xp in x.Elements("principal"))
            {
                Dto.SecurityGroup p = new Dto.SecurityGroup
                {
                    Name = (string)xp.Attribute("name"),
                    Type = (PrincipalType)Enum.Parse(typeof(PrincipalType), (string)xp.Attribute("type")),
                    Description = (string)xp.Attribute("description") ?? "",
                    Password = xp.Attribute("hash") != null ? (uint)xp.Attribute("hash") : Hash((string)xp.Attribute("password")),
                    UniqueKey = (uint?)xp.Attribute("id") ?? 0
                };
                if (p.UniqueKey == 0)
                    keyless.Add(() => p.UniqueKey = db.NewKey());
                db.Principals.Add(p);
            }
            foreach (XElement xm in x.Elements("membership"))
            {
                Dto.SecurityGroup m = new Dto.SecurityGroup { Type = PrincipalType.Group, UniqueKey = (uint?)xm.Attribute("id") ?? 0 };
                keyless.Add(() =>
                {
                    m.ParentGroupId = db.Principal((string)xm.Attribute("group")).UniqueKey;
                    m.UserId = db.Principal((string)xm.Attribute("user")).UniqueKey;
                    if (m.UniqueKey == 0)
                        m.UniqueKey = db.NewKey();
                });
                db.Principals.Add(m);
            }
            foreach (XElement xr in x.Elements("right"))
            {
                Right r = new Right { TargetType = (MetaType)Enum.Parse(typeof(MetaType), (string)xr.Attribute("type")), Level = (int)xr.Attribute("level") };
                string on = (string)xr.Attribute("on");
                keyless.Add(() =>
                {
                    r.Id = db.NewKey();
                    r.Target = r.TargetType == MetaType.Cube ? db.Cubes.First(c => Same(c.Name, on)).Id : db.Dims.First(d => Same(d.Name, on)).Id;
                    r.Principal = db.Principal((string)xr.Attribute("principal")).UniqueKey;
                });
                db.Rights.Add(r);
            }
            Slice.Load(db, x, keyless);
            if (!(bool?)x.Attribute("secured") ?? true)
                db.Principals.Add(new Dto.SecurityGroup { Type = PrincipalType.Neither, UniqueKey = NoSecurity });
            db.next = db.Keys().Where(k => k < 0xFFFFFFF0).DefaultIfEmpty(0u).Max() + 1;
            keyless.ForEach(a => a());
            return db;
        }

        /// <summary>
        /// The keys in use: of the dimensions and what they hold, of the cubes and the principals.
        /// </summary>
        public IEnumerable<uint> Keys()
        {
            return Dims.SelectMany(d => new Obj[] { d }.Concat(d.Members).Concat(d.AliasGroups).Concat(d.PropertyGroups)
                .Concat(d.AliasGroups.Concat(d.PropertyGroups).SelectMany(g => g.Entries)).Concat(d.Subsets)).Concat(Cubes).Select(o => o.Id)
                .Concat(Principals.Select(p => p.UniqueKey));
        }

        Member Find(Dim d, string name)
        {
            Member m = d.Members.Find(x => Same(x.Name, name));
            if (m == null)
                throw new InvalidDataException("No member " + name + " in " + d.Name);
            return m;
        }

        static string[] Split(string list)
        {
            return string.IsNullOrEmpty(list) ? new string[0] : list.Split(';');
        }

        static XAttribute[] Named(Obj o)
        {
            return new[] { new XAttribute("id", o.Id), new XAttribute("name", o.Name) };
        }

        static XElement Entries(string tag, Group g)
        {
            return new XElement(tag, Named(g), g.Entries.Select(e => new XElement("entry", Named(e), new XAttribute("member", e.Member.Name), new XAttribute("value", e.Value))));
        }

        public void Save()
        {
            Func<uint, string> principal = id => Principals.Find(p => p.UniqueKey == id).Name;
            XElement x = new XElement("database", new XAttribute("secured", Secured),
                Dims.Select(d => new XElement("dimension", Named(d), new XAttribute("description", d.Record.Description ?? ""),
                    d.Members.Select(m => new XElement("member", Named(m), m.Parents.Count == 0 ? null :
                        new XAttribute("parents", string.Join(";", m.Parents.Select(l => l.Member.Name + ":" + l.Weight.ToString("R", Inv)))))),
                    d.AliasGroups.Select(g => Entries("aliasGroup", g)),
                    d.PropertyGroups.Select(g => Entries("propertyGroup", g)),
                    d.Subsets.Select(s => new XElement("subset", Named(s), new XAttribute("members", string.Join(";", s.Members.Select(m => m.Name))))))),
                Cubes.Select(c => new XElement("cube", Named(c), new XAttribute("type", c.Record.CubeType), new XAttribute("description", c.Record.Description ?? ""),
                    new XAttribute("dimensions", string.Join(";", c.Dims.Select(d => d.Name))),
                    c.Cells.Select(cell => new XElement("cell",
                        new XAttribute("at", string.Join(";", cell.Key.Split(',').Select((k, i) => c.Dims[i].Members.First(m => m.Id == uint.Parse(k)).Name))),
                        cell.Value is string ? new XAttribute("text", cell.Value) : new XAttribute("value", ((double)cell.Value).ToString("R", Inv)))),
                    Slice.Save(this, c))),
                Principals.Where(p => p.Name != "").Select(p => new XElement("principal", new XAttribute("id", p.UniqueKey), new XAttribute("type", p.Type),
                    new XAttribute("name", p.Name), new XAttribute("description", p.Description ?? ""), new XAttribute("hash", p.Password))),
                Principals.Where(p => p.Name == "" && p.UniqueKey != NoSecurity).Select(p => new XElement("membership", new XAttribute("id", p.UniqueKey),
                    new XAttribute("group", principal(p.ParentGroupId)), new XAttribute("user", principal(p.UserId)))),
                Rights.Where(r => r.TargetType != MetaType.Slice).Select(r => new XElement("right", new XAttribute("type", r.TargetType), new XAttribute("level", r.Level), new XAttribute("principal", principal(r.Principal)),
                    new XAttribute("on", r.TargetType == MetaType.Cube ? Cubes.Find(c => c.Id == r.Target).Name : Dims.Find(d => d.Id == r.Target).Name))));
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(Path)));
            x.Save(Path);
        }
    }
}
