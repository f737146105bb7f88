// OlapServer session, bulk transfers: metadata and fact data export and import over the bulk socket, cube transfer and rebuild, drill-through, and the monitor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using selroTo.Api;
using selroTo.Tcp.DTO;
using selroTo.Tcp.Operations;
using selroTo.Tcp.RW;
using Dto = selroTo.Tcp.DTO;

namespace OlapServer
{
    partial class Session
    {
        const string MetaNs = "urn:selroTo:metadata";
        /// <summary>
        /// The right levels by name, as MetaData.xsd writes them.
        /// </summary>
        static readonly string[] AccessNames = { "None", "Read", "Add", "Design" };
        static readonly List<Session> all = new List<Session>();
        static int lastId;
        static bool blockUsers;

        int id, thread;
        DateTime start;
        /// <summary>
        /// The operation this session runs with the server lock released (a bulk transfer).
        /// </summary>
        volatile string running;
        volatile bool cancel;

        /// <summary>
        /// Run calls this on the session's thread: the session joins the monitor's list.
        /// </summary>
        void Register()
        {
            id = Interlocked.Increment(ref lastId);
            thread = Thread.CurrentThread.ManagedThreadId;
            start = DateTime.Now;
            lock (all)
                all.Add(this);
        }

        /// <summary>
        /// The connected sessions working on a database (a monitor's connection has none), with the
        /// context of their last request.
        /// </summary>
        static List<KeyValuePair<Session, ConnectionContext>> Users()
        {
            lock (all)
            {
                all.RemoveAll(s => s.client.Client == null || !s.client.Client.Connected);
                return all.Select(s => new KeyValuePair<Session, ConnectionContext>(s, s.ctx))
                    .Where(p => p.Value != null && !string.IsNullOrEmpty(p.Value.DatabaseName)).ToList();
            }
        }

        static Session SessionOf(int id)
        {
            return Users().Select(p => p.Key).FirstOrDefault(s => s.id == id);
        }

        /// <summary>
        /// Ends the session: its next read finds the end of the stream.
        /// </summary>
        void Drop()
        {
            lock (all)
                all.Remove(this);
            try
            {
                client.Client.Shutdown(SocketShutdown.Both);
            }
            catch (ObjectDisposedException)
            {
                // closed meanwhile
            }
        }

        void Message(string text)
        {
            ConnectionContext c = ctx;
            Console.WriteLine("OlapServer: message to session " + id + (c == null ? "" : " (" + c.UserName + " on " + c.DatabaseName + ")") + ": " + text);
        }

        /// <summary>
        /// Runs a transfer on the bulk socket with the server lock released, so that a long
        /// transfer holds up no other session; the monitor sees it running meanwhile.
        /// </summary>
        T Unlocked<T>(OperationCode op, Func<T> transfer)
        {
            running = op.ToString();
            System.Threading.Monitor.Exit(server);
            try
            {
                return transfer();
            }
            finally
            {
                System.Threading.Monitor.Enter(server);
                running = null;
            }
        }

        /// <summary>
        /// A flag, then the reason when it is false.
        /// </summary>
        void Reply(string error)
        {
            w.Write(error == null);
            if (error != null)
                w.Write(error);
        }

        /// <summary>
        /// An export: the reply, the port of the bulk socket, the data on it, then the status.
        /// </summary>
        void Export(OperationCode op, string error, Func<byte[]> make)
        {
            byte[] data = error == null ? make() : null;
            Reply(error);
            if (error == null)
            {
                using (BulkChannel bulk = new BulkChannel(w))
                    Unlocked(op, () => bulk.Send(data));
                Reply(null);
            }
        }

        /// <summary>
        /// An import: the reply, the port of the bulk socket, the client's upload on it, then the
        /// log back on it; then (counted) the number imported and the status. A calculation
        /// cancelled while the upload runs imports nothing.
        /// </summary>
        void Import(OperationCode op, string error, Func<string, List<string>, int> apply, bool counted)
        {
            int count = 0;
            cancel = false;
            Reply(error);
            if (error != null)
                return;
            using (BulkChannel bulk = new BulkChannel(w))
            {
                string text = Encoding.UTF8.GetString(Unlocked(op, bulk.Receive)).TrimStart('\uFEFF');
                List<string> log = new List<string>();
                try
                {
                    if (cancel)
                        throw new OperationCanceledException("The import was canceled.");
                    count = apply(text, log);
                    log.Add(count + " imported");
                }
                catch (Exception e)
                {
                    if (!(e is XmlException || e is OperationCanceledException || e is FormatException))
                        throw;
                    log.Add(error = e.Message);
                }
                cancel = false;
                bulk.Send(Encoding.UTF8.GetBytes(string.Join("\r\n", log) + "\r\n"));
            }
            if (counted)
                w.Write(count);
            Reply(error);
        }

        static T Params<T>(byte[] xml) where T : new()
        {
            return xml.Length == 0 ? new T() : (T)new XmlSerializer(typeof(T)).Deserialize(new MemoryStream(xml));
        }

        /// <summary>
        /// The operations of this file; false for one it does not serve.
        /// </summary>
        bool Jobs(OperationCode op)
        {
            switch (op)
            {
                // metadata as XML (MetaData.xsd of XMLCleaner) and delimited, fact data
                case OperationCode.DO_EXPORTTOXML:
                    {
                        ExportParams p = Params<ExportParams>(r.ReadBytes(r.ReadInt32()));
                        // it holds the users' password hashes
                        Export(op, Admin() ? null : "Only an administrator exports the metadata as XML.", () =>
                        {
                            MemoryStream xml = new MemoryStream();
                            MetaDataXml(p.UseNamespace ? MetaNs : "").Save(xml);
                            return xml.ToArray();
                        });
                        break;
                    }
                case OperationCode.DO_IMPORTFROMXML:
                    {
                        ImportParams p = Params<ImportParams>(r.ReadBytes(r.ReadInt32()));
                        Import(op, Admin() ? null : "Only an administrator imports metadata.", (text, log) => ImportXml(XElement.Parse(text), p, log), false);
                        break;
                    }
                case OperationCode.DO_EXPORTMETADATA:
                    {
                        char t = (char)r.ReadByte();
                        int attribute = r.ReadInt32();
                        int[] dims = r.ReadInt32Array(), cubes = r.ReadInt32Array();
                        Export(op, LoggedIn(db) ? null : "No access to the database.", () => Encoding.UTF8.GetBytes(Delimited(t, attribute, dims, cubes)));
                        break;
                    }
                case OperationCode.DO_DBIMPORT_METADATA:
                    {
                        char t = (char)r.ReadByte();
                        Import(op, Admin() ? null : "Only an administrator imports metadata.", (text, log) => ImportLines(text, t, log, ImportDelimited), true);
                        break;
                    }
                case OperationCode.DO_EXPORTCUBE:
                    {
                        Cube c = C(r.ReadString());
                        TransferCubeData data = r.Read<TransferCubeData>();
                        List<string> lines = c == null || Access(MetaType.Cube, c.Id) < 1 ? null : FactLines(c, data);
                        w.Write(lines == null ? 0u : (uint)lines.Count);
                        if (lines == null || lines.Count == 0)
                        {
                            w.Write(lines == null ? "No access to the cube." : "The cube holds no values to export.");
                            break;
                        }
                        using (BulkChannel bulk = new BulkChannel(w))
                            Unlocked(op, () => bulk.Send(Encoding.UTF8.GetBytes(string.Join("", lines))));
                        w.Write((uint)lines.Count);
                        break;
                    }
                case OperationCode.DO_DBIMPORT_FACTDATA:
                    {
                        char t = (char)r.ReadByte();
                        uint cubeId = r.ReadUInt32();
                        Cube c = db == null ? null : db.Cubes.Find(x => x.Id == cubeId);
                        ImportOperation operation = (ImportOperation)r.ReadUInt16();
                        List<Tuple<Dim, ImportDimensionType, string[]>> columns = new List<Tuple<Dim, ImportDimensionType, string[]>>();
                        for (uint id; (id = r.ReadUInt32()) != uint.MaxValue; )
                        {
                            ImportDimensionType type = (ImportDimensionType)r.ReadInt32();
                            string[] exclude = new string[r.ReadByte() == 0 ? r.ReadInt32() : 0];
                            for (int i = 0; i < exclude.Length; i++)
                                exclude[i] = r.ReadString();
                            columns.Add(Tuple.Create(c == null ? null : c.Dims.Find(d => d.Id == id), type, exclude));
                        }
                        string error = c == null || Access(MetaType.Cube, c.Id) < 2 ? "No right to write to the cube." :
                            columns.Count != c.Dims.Count || columns.Select(x => x.Item1).Distinct().Count() != c.Dims.Count || columns.Any(x => x.Item1 == null) ?
                            "The file needs one column for each dimension of cube " + c.Name + "." : null;
                        Import(op, error, (text, log) =>
                        {
                            if (operation == ImportOperation.Clear)
                                c.Cells.Clear();
                            return ImportLines(text, t, log, f => ImportFact(c, columns, operation, f));
                        }, true);
                        break;
                    }

                // cube maintenance
                case OperationCode.DO_TRANSFERCUBE:
                    {
                        string source = r.ReadString(), destination = r.ReadString();
                        w.Write(Transfer(source, destination, r.Read<TransferCubeData>()));
                        break;
                    }
                case OperationCode.DO_CUBE_DATA_REBUILD:
                    // no relational source: nothing to rebuild from
                    r.ReadUInt32Array();
                    r.ReadBoolean();
                    r.ReadBoolean();
                    r.ReadBoolean();
                    w.Write(false);
                    break;
                case OperationCode.DO_UPDATECUBE:
                    {
                        uint cubeId = r.ReadUInt32();
                        w.Write(db != null && db.Cubes.Exists(c => c.Id == cubeId) ? OperationResult.RelTableDsnEmpty : OperationResult.MetadataNoCubeExistsException);
                        break;
                    }

                case OperationCode.DO_DRILLTHROUGH:
                    DrillThrough();
                    break;

                default:
                    return Monitor(op);
            }
            return true;
        }

        #region Metadata XML

        /// <summary>
        /// The database as MetaData.xsd describes it: objects refer to each other by name; a
        /// password is the stored hash.
        /// </summary>
        XElement MetaDataXml(XNamespace ns)
        {
            Func<Obj, XAttribute[]> meta = o => new[] { new XAttribute("name", o.Name), new XAttribute("id", o.Id) };
            Func<uint, string> name = id => db.Principals.Find(p => p.UniqueKey == id).Name;
            Func<MetaType, uint, IEnumerable<XElement>> rights = (type, target) => db.Rights.Where(x => x.TargetType == type && x.Target == target)
                .Select(x => new XElement(ns + "Right", new XAttribute("group", name(x.Principal)), new XAttribute("access", AccessNames[Math.Min(x.Level, 3)])));
            List<Dto.SecurityGroup> named = db.Principals.Where(p => !string.IsNullOrEmpty(p.Name)).ToList();
            return new XElement(ns + "Database", new XAttribute("name", db.Name), new XAttribute("nextId", db.next),
                new XElement(ns + "Security", new XAttribute("secured", db.Secured),
                    named.Where(p => p.Type == PrincipalType.User).Select(p => new XElement(ns + "User", new XAttribute("name", p.Name), new XAttribute("id", p.UniqueKey),
                        new XAttribute("password", p.Password), new XAttribute("description", p.Description ?? ""))),
                    named.Where(p => p.Type == PrincipalType.Group).Select(g => new XElement(ns + "Group", new XAttribute("name", g.Name), new XAttribute("id", g.UniqueKey),
                        new XAttribute("description", g.Description ?? ""), db.Principals.Where(m => string.IsNullOrEmpty(m.Name) && m.UniqueKey != Database.NoSecurity && m.ParentGroupId == g.UniqueKey)
                            .Select(m => new XElement(ns + "UserRef", new XAttribute("name", name(m.UserId))))))),
                db.Dims.Select(d => new XElement(ns + "Dimension", meta(d), new XAttribute("description", d.Record.Description ?? ""),
                    d.Members.Select(m => new XElement(ns + "Member", meta(m), new XAttribute("type", m.IsLeaf ? "Detail" : "Aggregate"),
                        m.Children.Select(l => new XElement(ns + "Child", new XAttribute("name", l.Member.Name), new XAttribute("weight", l.Weight))))),
                    d.Subsets.Select(s => new XElement(ns + "Subset", meta(s), s.Members.Select(m => new XElement(ns + "MemberRef", new XAttribute("name", m.Name))))),
                    rights(MetaType.Dimension, d.Id))),
                db.Cubes.Select(c => new XElement(ns + "Cube", meta(c), new XAttribute("type", c.Record.CubeType),
                    c.Dims.Select(d => new XElement(ns + "DimensionRef", new XAttribute("name", d.Name))),
                    c.Rules.Select(x => new XElement(ns + "FactSecurity", new XAttribute("name", x.Name), new XAttribute("id", x.UniqueKey),
                        new XAttribute("rule", x.SecurityString), new XAttribute("state", (FactDataState)(int)x.State))), rights(MetaType.Cube, c.Id))));
        }

        /// <summary>
        /// A key from the file when asked for and still free, else a new one.
        /// </summary>
        uint Key(XElement e, ImportParams p)
        {
            uint id = p.ImportMetaObjectID ? (uint?)e.Attribute("id") ?? 0 : 0;
            if (id == 0 || db.Keys().Contains(id))
                return db.NewKey();
            db.next = Math.Max(db.next, id + 1);
            return id;
        }

        /// <summary>
        /// Reads the metadata XML into the database: an object is matched by name and, with
        /// ReplaceSameName, takes the file's definition (else it is kept); the security list is
        /// read with ReplaceSecurityList. Returns the number of objects read.
        /// </summary>
        int ImportXml(XElement x, ImportParams p, List<string> log)
        {
            XNamespace ns = x.Name.Namespace;
            int count = 0;
            Func<XElement, string> name = e => (string)e.Attribute("name");
            Func<string, XElement, bool> keep = (what, e) =>
            {
                if (!p.ReplaceSameName)
                    log.Add(what + " " + name(e) + " exists: kept");
                return !p.ReplaceSameName;
            };
            Action<MetaType, uint, XElement> rights = (type, target, parent) =>
            {
                foreach (XElement xr in parent.Elements(ns + "Right"))
                {
                    Dto.SecurityGroup principal = db.Principal((string)xr.Attribute("group"));
                    if (principal == null)
                    {
                        log.Add("No user or group " + (string)xr.Attribute("group") + " for a right on " + name(parent));
                        continue;
                    }
                    db.Rights.RemoveAll(r => r.TargetType == type && r.Target == target && r.Principal == principal.UniqueKey);
                    db.Rights.Add(new Right { Id = db.NewKey(), TargetType = type, Target = target, Principal = principal.UniqueKey, Level = Array.IndexOf(AccessNames, (string)xr.Attribute("access")) });
                }
            };
            XElement security = x.Element(ns + "Security");
            if (security != null && p.ReplaceSecurityList)
            {
                foreach (XElement xp in security.Elements(ns + "User").Concat(security.Elements(ns + "Group")))
                {
                    PrincipalType type = xp.Name.LocalName == "User" ? PrincipalType.User : PrincipalType.Group;
                    Dto.SecurityGroup old = db.Principals.Find(q => q.Type == type && !string.IsNullOrEmpty(q.Name) && Database.Same(q.Name, name(xp)));
                    if (old != null && keep(type.ToString(), xp))
                        continue;
                    if (old == null)
                        db.Principals.Add(old = new Dto.SecurityGroup { Type = type, Name = name(xp), UniqueKey = Key(xp, p), ParentGroupId = uint.MaxValue });
                    old.Description = (string)xp.Attribute("description") ?? "";
                    old.Password = (uint?)xp.Attribute("password") ?? old.Password;
                    count++;
                }
                foreach (XElement xg in security.Elements(ns + "Group"))
                    foreach (XElement xu in xg.Elements(ns + "UserRef"))
                    {
                        Dto.SecurityGroup group = db.Principal(name(xg)), user = db.Principal(name(xu));
                        if (user == null)
                            log.Add("No user " + name(xu) + " for group " + name(xg));
                        else if (!db.IsMember(user.UniqueKey, group.UniqueKey))
                            db.Principals.Add(new Dto.SecurityGroup { Type = PrincipalType.Group, ParentGroupId = group.UniqueKey, UserId = user.UniqueKey, UniqueKey = db.NewKey() });
                    }
                bool secured = (bool)security.Attribute("secured");
                if (secured && !db.Secured)
                    db.Principals.RemoveAll(q => q.UniqueKey == Database.NoSecurity);
                else if (!secured && db.Secured)
                    db.Principals.Add(new Dto.SecurityGroup { Type = PrincipalType.Neither, UniqueKey = Database.NoSecurity });
            }
            foreach (XElement xd in x.Elements(ns + "Dimension"))
            {
                Dim d = db.Dims.Find(o => Database.Same(o.Name, name(xd)));
                if (d != null && keep("Dimension", xd))
                    continue;
                if (d == null)
                    db.Dims.Add(d = new Dim { Id = Key(xd, p), Name = name(xd) });
                d.Record.Description = (string)xd.Attribute("description") ?? "";
                foreach (XElement xm in xd.Elements(ns + "Member").Where(e => M(d, name(e)) == null))
                    d.Members.Add(new Member { Id = Key(xm, p), Name = name(xm), Owner = d });
                // a parent lists its children: they replace those it had
                foreach (XElement xm in xd.Elements(ns + "Member"))
                {
                    Member parent = M(d, name(xm));
                    parent.Children.ToList().ForEach(l => Database.Unlink(parent, l.Member));
                    foreach (XElement xc in xm.Elements(ns + "Child"))
                        if (M(d, name(xc)) == null)
                            log.Add("No member " + name(xc) + " under " + parent.Name + " in " + d.Name);
                        else
                            Database.Link(parent, M(d, name(xc)), (double)xc.Attribute("weight"));
                }
                foreach (XElement xs in xd.Elements(ns + "Subset"))
                {
                    Subset s = d.Subsets.Find(o => Database.Same(o.Name, name(xs)));
                    if (s == null)
                        d.Subsets.Add(s = new Subset { Id = Key(xs, p), Name = name(xs), Owner = d });
                    s.Members.Clear();
                    s.Members.AddRange(xs.Elements(ns + "MemberRef").Select(e => M(d, name(e))).Where(m => m != null));
                }
                rights(MetaType.Dimension, d.Id, xd);
                log.Add("Dimension " + d.Name + ": " + d.Members.Count + " members");
                count++;
            }
            foreach (XElement xc in x.Elements(ns + "Cube"))
            {
                List<Dim> dims = xc.Elements(ns + "DimensionRef").Select(e => db.Dims.Find(o => Database.Same(o.Name, name(e)))).ToList();
                Cube c = C(name(xc));
                if (dims.Contains(null))
                {
                    log.Add("Cube " + name(xc) + ": a dimension is missing");
                    continue;
                }
                if (c != null && keep("Cube", xc))
                    continue;
                if (c == null)
                    db.Cubes.Add(c = new Cube { Id = Key(xc, p), Name = name(xc) });
                c.Record.CubeType = (CubeType)Enum.Parse(typeof(CubeType), (string)xc.Attribute("type"));
                c.SetDims(dims);
                // a rule takes the place of the cube's rule of its name
                foreach (XElement xf in xc.Elements(ns + "FactSecurity"))
                {
                    c.Rules.RemoveAll(o => Database.Same(o.Name, name(xf)));
                    OperationResult added = EditRule(MetaOperation.Added, c, new Dto.DataSecurity { Name = name(xf), SecurityString = (string)xf.Attribute("rule"),
                        State = (SecurityLevel)(int)Enum.Parse(typeof(FactDataState), (string)xf.Attribute("state")), UniqueKey = Key(xf, p) });
                    if (added != OperationResult.NoError)
                        log.Add("Rule " + name(xf) + " of cube " + c.Name + ": " + added);
                }
                rights(MetaType.Cube, c.Id, xc);
                log.Add("Cube " + c.Name + ": " + string.Join(", ", dims.Select(d => d.Name)));
                count++;
            }
            if (p.ImportNextId && x.Attribute("nextId") != null)
                db.next = (uint)Math.Max(db.next, Math.Min((long)x.Attribute("nextId"), 0xFFFFFFF0));
            return count;
        }

        #endregion

        #region Delimited metadata and fact data

        /*
         * Delimited metadata, one object a line, fields split by the client's delimiter:
         *   DIMENSION name description
         *   MEMBER dimension member                      (in the dimension's order)
         *   CHILD dimension parent child weight
         *   ALIAS dimension group member alias           (with the Aliases flag)
         *   PROPERTY dimension group member value
         *   SUBSET dimension subset member...
         *   CUBE name type dimension...
         *   FORMULA cube formula                         (with the Formulas flag)
         * Fact data: a member of each cube dimension, then the value (a number in invariant form,
         * or a text), split by tabs on export and by the client's delimiter on import.
         */
        string Delimited(char t, int attribute, int[] dimIds, int[] cubeIds)
        {
            bool all = dimIds.Length == 0 && cubeIds.Length == 0;
            StringBuilder text = new StringBuilder();
            Action<IEnumerable<object>> line = fields => text.Append(string.Join(t.ToString(), fields)).Append("\r\n");
            foreach (Dim d in db.Dims.Where(x => all || dimIds.Contains((int)x.Id)))
            {
                line(new object[] { "DIMENSION", d.Name, d.Record.Description });
                d.Members.ForEach(m => line(new object[] { "MEMBER", d.Name, m.Name }));
                foreach (Member m in d.Members)
                    m.Children.ForEach(l => line(new object[] { "CHILD", d.Name, m.Name, l.Member.Name, l.Weight.ToString("R", Inv) }));
                foreach (Group g in (attribute & 1) != 0 ? d.AliasGroups : new List<Group>())
                    g.Entries.ForEach(e => line(new object[] { "ALIAS", d.Name, g.Name, e.Member.Name, e.Name }));
                foreach (Group g in d.PropertyGroups)
                    g.Entries.ForEach(e => line(new object[] { "PROPERTY", d.Name, g.Name, e.Member.Name, e.Value }));
                d.Subsets.ForEach(s => line(new object[] { "SUBSET", d.Name, s.Name }.Concat(s.Members.Select(m => m.Name))));
            }
            foreach (Cube c in db.Cubes.Where(x => all || cubeIds.Contains((int)x.Id)))
            {
                line(new object[] { "CUBE", c.Name, c.Record.CubeType }.Concat(c.Dims.Select(d => d.Name)));
                if ((attribute & 2) != 0 && !string.IsNullOrEmpty(c.Record.Formula))
                    line(new object[] { "FORMULA", c.Name, c.Record.Formula });
            }
            return text.ToString();
        }

        /// <summary>
        /// Applies each line that is not empty; a line that fails goes to the log with its number.
        /// </summary>
        static int ImportLines(string text, char t, List<string> log, Func<string[], string> apply)
        {
            int count = 0, n = 0;
            foreach (string raw in text.Split('\n'))
            {
                string[] f = raw.TrimEnd('\r').Split(t);
                n++;
                if (f.Length == 1 && f[0] == "")
                    continue;
                string error;
                try
                {
                    error = apply(f);
                }
                catch (Exception e)
                {
                    if (!(e is IndexOutOfRangeException || e is FormatException || e is ArgumentException))
                        throw;
                    error = "incomplete or wrong line";
                }
                if (error == null)
                    count++;
                else
                    log.Add("line " + n + ": " + error);
            }
            return count;
        }

        string ImportDelimited(string[] f)
        {
            Dim d = db.Dims.Find(x => Database.Same(x.Name, f[1]));
            switch (f[0])
            {
                case "DIMENSION":
                    if (d == null)
                        db.Dims.Add(d = new Dim { Id = db.NewKey(), Name = f[1] });
                    d.Record.Description = f.Length > 2 ? f[2] : "";
                    return null;
                case "CUBE":
                    {
                        List<Dim> dims = f.Skip(3).Select(n => db.Dims.Find(x => Database.Same(x.Name, n))).ToList();
                        Cube c = C(f[1]);
                        if (dims.Contains(null))
                            return "a dimension of cube " + f[1] + " is missing";
                        if (c == null)
                            db.Cubes.Add(c = new Cube { Id = db.NewKey(), Name = f[1] });
                        c.Record.CubeType = (CubeType)Enum.Parse(typeof(CubeType), f[2]);
                        c.SetDims(dims);
                        return null;
                    }
                case "FORMULA":
                    if (C(f[1]) == null)
                        return "no cube " + f[1];
                    C(f[1]).Record.Formula = f[2];
                    return null;
            }
            if (d == null)
                return "no dimension " + f[1];
            Member m = f.Length > 2 ? M(d, f[f[0] == "ALIAS" || f[0] == "PROPERTY" ? 3 : 2]) : null;
            switch (f[0])
            {
                case "MEMBER":
                    if (m == null)
                        d.Members.Add(new Member { Id = db.NewKey(), Name = f[2], Owner = d });
                    return null;
                case "CHILD":
                    {
                        Member child = M(d, f[3]);
                        if (m == null || child == null)
                            return "no member " + (m == null ? f[2] : f[3]) + " in " + d.Name;
                        // a link already there takes the new weight
                        Database.Unlink(m, child);
                        Database.Link(m, child, double.Parse(f[4], Inv));
                        return null;
                    }
                case "ALIAS":
                case "PROPERTY":
                    {
                        List<Group> groups = f[0] == "ALIAS" ? d.AliasGroups : d.PropertyGroups;
                        Group g = groups.Find(x => Database.Same(x.Name, f[2]));
                        if (m == null)
                            return "no member " + f[3] + " in " + d.Name;
                        if (g == null)
                            groups.Add(g = new Group { Id = db.NewKey(), Name = f[2], Owner = d });
                        g.Entries.RemoveAll(e => e.Member == m);
                        g.Entries.Add(new Entry { Id = db.NewKey(), Owner = g, Member = m, Name = f[0] == "ALIAS" ? f[4] : "", Value = f[0] == "ALIAS" ? "" : f[4] });
                        return null;
                    }
                case "SUBSET":
                    {
                        List<Member> members = f.Skip(3).Select(n => M(d, n)).ToList();
                        Subset s = d.Subsets.Find(x => Database.Same(x.Name, f[2]));
                        if (members.Contains(null))
                            return "a member of subset " + f[2] + " is missing";
                        if (s == null)
                            d.Subsets.Add(s = new Subset { Id = db.NewKey(), Name = f[2], Owner = d });
                        s.Members.Clear();
                        s.Members.AddRange(members);
                        return null;
                    }
            }
            return "unknown kind " + f[0];
        }

        /// <summary>
        /// The members of each cube dimension that a transfer or export takes: those listed for it,
        /// else all; with base cells only, leaves only.
        /// </summary>
        static List<Member>[] Choices(Cube c, IEnumerable<TransferCubeDimension> listed, bool leaves)
        {
            return c.Dims.Select(d =>
            {
                TransferCubeDimension t = listed.FirstOrDefault(x => x.DimensionId == d.Id);
                IEnumerable<Member> members = t == null || t.TransferRange == TransferRange.ALL ? d.Members : t.MemberIds.Select(id => d.Members.Find(m => m.Id == id)).Where(m => m != null);
                return members.Where(m => !leaves || m.IsLeaf).ToList();
            }).ToArray();
        }

        /// <summary>
        /// Every point of one member from each list, the last list varying fastest.
        /// </summary>
        static IEnumerable<Member[]> Product(List<Member>[] choices)
        {
            int[] at = new int[choices.Length];
            if (choices.Any(x => x.Count == 0))
                yield break;
            while (true)
            {
                yield return at.Select((k, i) => choices[i][k]).ToArray();
                int j = choices.Length - 1;
                while (j >= 0 && ++at[j] == choices[j].Count)
                    at[j--] = 0;
                if (j < 0)
                    yield break;
            }
        }

        /// <summary>
        /// A cell's value as text: a number in invariant form; none is empty.
        /// </summary>
        static string Text(object value)
        {
            return value is double ? ((double)value).ToString("R", Inv) : (string)value ?? "";
        }

        List<string> FactLines(Cube c, TransferCubeData data)
        {
            List<string> lines = new List<string>();
            foreach (Member[] at in Product(Choices(c, data.TransferCubeDimensions.Where(t => t.Location == DimensionLocation.SOURCECUBE), data.SkipAggregates)))
            {
                object v = c.Value(at);
                if (v != null && !(data.SkipZeros && v is double && (double)v == 0))
                    lines.Add(string.Join("\t", at.Select(m => m.Name).Concat(new[] { Text(v) })) + "\r\n");
            }
            return lines;
        }

        /// <summary>
        /// One line of fact data: the columns follow the client's destination dimensions; a member
        /// the dimension lacks is added as a root unless the column takes members of the cube only.
        /// </summary>
        string ImportFact(Cube c, List<Tuple<Dim, ImportDimensionType, string[]>> columns, ImportOperation operation, string[] f)
        {
            if (f.Length != columns.Count + 1)
                return "expected " + (columns.Count + 1) + " fields";
            Member[] at = new Member[columns.Count];
            for (int i = 0; i < columns.Count; i++)
            {
                Dim d = columns[i].Item1;
                if (columns[i].Item3.Any(x => Database.Same(x, f[i])))
                    return "member " + f[i] + " excluded";
                Member m = M(d, f[i]);
                if (m == null && columns[i].Item2 == ImportDimensionType.Cube)
                    return "no member " + f[i] + " in " + d.Name;
                if (m == null)
                    d.Members.Add(m = new Member { Id = db.NewKey(), Name = f[i], Owner = d });
                at[c.Dims.IndexOf(d)] = m;
            }
            if (!at.All(m => m.IsLeaf))
                return "a consolidated cell takes no value";
            double number;
            object old, value = double.TryParse(f[f.Length - 1], NumberStyles.Float, Inv, out number) ? (object)number : f[f.Length - 1];
            if (value is string && c.Record.CubeType != CubeType.AlphaNumeric)
                return "not a number: " + value;
            if (operation == ImportOperation.Accumulate && value is double && c.Cells.TryGetValue(Cube.Key(at), out old) && old is double)
                value = (double)old + number;
            c.Cells[Cube.Key(at)] = value;
            return null;
        }

        #endregion

        /// <summary>
        /// Copies the base cells of the source cube (in the connection's database) into the
        /// destination cube: a cube of that name in the same database, or for a transfer between
        /// databases, one in another database on the server that has the destination dimensions.
        /// A destination dimension takes the member of the same name from the source dimension of
        /// its name, or the member listed for it; source dimensions it lacks are summed over.
        /// </summary>
        bool Transfer(string source, string destination, TransferCubeData data)
        {
            TransferCubeDimension[] to = data.TransferCubeDimensions.Where(t => t.Location == DimensionLocation.DESTINATIONCUBE).ToArray();
            Cube src = C(source), dst = null;
            if (src == null || Access(MetaType.Cube, src.Id) < 1 || data.TransferMethod == TransferMethod.Transform)
                return false;
            Database home = db;
            foreach (Database other in new[] { db }.Concat(server.Names().Select(server.Find).Where(x => x != null && x != home)))
            {
                db = other;
                dst = db.Cubes.Find(x => Database.Same(x.Name, destination) && x != src && to.All(t => x.Dims.Exists(d => d.Id == t.DimensionId)));
                if (dst != null && Access(MetaType.Cube, dst.Id) > 1)
                    break;
                dst = null;
            }
            db = home;
            if (dst == null)
                return false;
            Member[] given = dst.Dims.Select(d => to.Where(t => t.DimensionId == d.Id && t.TransferRange == TransferRange.SUBSET)
                .Select(t => d.Members.Find(m => m.Id == t.MemberIds[0])).FirstOrDefault()).ToArray();
            int[] from = dst.Dims.Select(d => src.Dims.FindIndex(s => Database.Same(s.Name, d.Name))).ToArray();
            if (from.Where((k, i) => k < 0 && given[i] == null).Any())
                return false;
            Dictionary<string, object> moved = new Dictionary<string, object>();
            foreach (Member[] at in Product(Choices(src, data.TransferCubeDimensions.Where(t => t.Location == DimensionLocation.SOURCECUBE), true)))
            {
                object v = src.Value(at), sum;
                Member[] point = dst.Dims.Select((d, i) => from[i] < 0 ? given[i] : M(d, at[from[i]].Name)).ToArray();
                if (v == null || data.SkipZeros && v is double && (double)v == 0 || point.Contains(null) || !point.All(m => m.IsLeaf) ||
                    v is string && dst.Record.CubeType != CubeType.AlphaNumeric)
                    continue;
                string key = Cube.Key(point);
                moved[key] = moved.TryGetValue(key, out sum) && sum is double && v is double ? (double)sum + (double)v : v;
            }
            if (data.TransferMethod == TransferMethod.Clear)
                dst.Cells.Clear();
            foreach (KeyValuePair<string, object> cell in moved)
            {
                object old;
                dst.Cells[cell.Key] = data.TransferMethod == TransferMethod.Accumulate && cell.Value is double && dst.Cells.TryGetValue(cell.Key, out old) && old is double
                    ? (double)old + (double)cell.Value : cell.Value;
            }
            return true;
        }

        #region Drill-through

        static IEnumerable<Member> Leaves(Member m)
        {
            return m.IsLeaf ? new[] { m } : m.Children.SelectMany(l => Leaves(l.Member)).Distinct();
        }

        /// <summary>
        /// A drill-through record (Writer.Write(Api.DrillThroughRecord)): its details name the member
        /// of each cube dimension, or of the dimensions the client asked for as fields.
        /// </summary>
        void DrillRecord(Cube c, Member[] at, DrillThroughRecordType type, DispSelectedRange range)
        {
            uint[] ids = at.Select(m => m.Id).ToArray();
            FactPoint f = Fact(c, at, ids);
            w.Write((int)type);
            w.Write(f.Editable);
            w.Write(f.Value);
            w.Write(ids);
            List<Dim> fields = range.HasDrillThroughFields ? range.DrillThroughFields.Select(n => c.Dims.Find(d => Database.Same(d.Name, n))).Where(d => d != null).ToList() : c.Dims;
            w.Write(fields.Count);
            foreach (Dim d in fields)
            {
                w.Write(d.Name);
                w.Write(at[c.Dims.IndexOf(d)].Name);
                w.Write(true);
            }
        }

        /// <summary>
        /// DO_DRILLTHROUGH: for each point asked for, the point itself and the base cells under it
        /// that hold a value. There is no relational source to drill into.
        /// </summary>
        void DrillThrough()
        {
            uint cubeId = r.ReadUInt32();
            DispSelectedRange range = r.Read<DispSelectedRange>();
            bool relational = r.ReadBoolean();
            Cube c = db == null ? null : db.Cubes.Find(x => x.Id == cubeId);
            List<Member[]> points = c == null ? null : range.Points.Select(ids => c.Dims.Select(d =>
            {
                int i = Array.IndexOf(range.DimensionIds, d.Id);
                return i < 0 || i >= ids.Length ? null : d.Members.Find(m => m.Id == ids[i]);
            }).ToArray()).ToList();
            bool ok = c != null && !relational && Access(MetaType.Cube, c.Id) > 0 && points.All(p => !p.Contains(null));
            w.Write(ok);
            if (!ok)
                return;
            w.Write(c.Dims.Select(d => d.Id).ToArray());
            w.Write(points.Count);
            foreach (Member[] at in points)
            {
                w.Write(at.Select(m => m.Id).ToArray());
                DrillRecord(c, at, DrillThroughRecordType.OriginalPoint, range);
                // no aggregates, no rollups
                w.Write(0);
                w.Write(0);
                List<Member[]> values = Product(at.Select(m => Leaves(m).ToList()).ToArray()).Where(p => c.Value(p) != null).ToList();
                w.Write(values.Count);
                values.ForEach(p => DrillRecord(c, p, DrillThroughRecordType.DetailPoint, range));
            }
        }

        #endregion

        /// <summary>
        /// The monitor's requests: sessions, their threads and running operations, disconnecting,
        /// messages, blocking users and cancelling calculations.
        /// </summary>
        bool Monitor(OperationCode op)
        {
            switch (op)
            {
                case OperationCode.DO_GET_USER_SESSIONS:
                    {
                        List<KeyValuePair<Session, ConnectionContext>> users = Users();
                        w.Write(true);
                        w.Write(users.Count);
                        foreach (KeyValuePair<Session, ConnectionContext> u in users)
                        {
                            w.Write(u.Value.UserName ?? "");
                            w.Write((int)u.Value.UserId);
                            w.Write(u.Key.id);
                            w.Write(u.Key.start.ToString("s", Inv));
                            w.Write(u.Value.DatabaseName);
                        }
                        break;
                    }
                case OperationCode.DO_GET_USER_THREAD_INFO:
                    {
                        // the user and the thread of each session
                        List<KeyValuePair<Session, ConnectionContext>> users = Users();
                        w.Write(true);
                        w.Write(users.Count);
                        foreach (KeyValuePair<Session, ConnectionContext> u in users)
                        {
                            w.Write(u.Value.UserName ?? "");
                            w.Write(u.Key.thread);
                        }
                        break;
                    }
                case OperationCode.DO_GET_OPERATIONS_INFO:
                    {
                        int flags = r.ReadInt32();
                        w.Write(true);
                        if ((flags & 1) != 0)
                        {
                            w.Write(1);
                            foreach (KeyValuePair<Session, ConnectionContext> u in Users())
                            {
                                string running = u.Key.running;
                                if (running == null)
                                    continue;
                                byte[] name = Encoding.ASCII.GetBytes(running), user = Encoding.ASCII.GetBytes(u.Value.UserName ?? "");
                                byte[] packet = BitConverter.GetBytes(u.Key.thread).Concat(BitConverter.GetBytes(name.Length)).Concat(name)
                                    .Concat(BitConverter.GetBytes(user.Length)).Concat(user).ToArray();
                                w.Write(packet.Length);
                                w.Write(packet);
                            }
                            w.Write(0);
                        }
                        // every other request runs under the server lock, taken by this one: none waits
                        if ((flags & 2) != 0)
                        {
                            w.Write(2);
                            w.Write(0);
                        }
                        w.Write(0);
                        break;
                    }
                case OperationCode.DO_DISCONNECT_USER_SESSION:
                    {
                        Session s = SessionOf(r.Read<selroTo.GarroRen.Impl.UserSession>().SessionId);
                        if (s != null)
                            s.Drop();
                        w.Write(s != null);
                        break;
                    }
                case OperationCode.DO_DISCONNECT_ALL_SESSIONS:
                    {
                        int delay = r.ReadInt32();
                        List<Session> users = Users().Select(u => u.Key).ToList();
                        Action drop = () => users.ForEach(s => s.Drop());
                        if (delay <= 0)
                            drop();
                        else
                            new Thread(() => { Thread.Sleep(delay * 1000); drop(); }) { IsBackground = true }.Start();
                        w.Write(true);
                        break;
                    }
                case OperationCode.DO_CANCEL_USER_SESSION_CALCULATION:
                    {
                        int userId = r.ReadInt32();
                        Session s = SessionOf(r.ReadInt32());
                        bool found = s != null && s.ctx != null && (int)s.ctx.UserId == userId;
                        if (found)
                            s.cancel = true;
                        w.Write(found);
                        break;
                    }
                case OperationCode.DO_CANCEL_ALL_CALCULATIONS:
                    Users().ForEach(u => u.Key.cancel = true);
                    w.Write(true);
                    break;
                case OperationCode.DO_CANCELCALCULATION:
                    // Database.CancelCalculation: the calculations of this user on this database,
                    // on his other connections (this one runs none while it asks)
                    Users().Where(u => u.Key != this && u.Value.UserId == ctx.UserId && u.Value.UserName == ctx.UserName &&
                        Database.Same(u.Value.DatabaseName, ctx.DatabaseName)).ToList().ForEach(u => u.Key.cancel = true);
                    w.Write(LoggedIn(db));
                    break;
                case OperationCode.DO_BROADCAST_MESSAGE:
                    {
                        string text = r.ReadString();
                        Users().ForEach(u => u.Key.Message(text));
                        w.Write(true);
                        break;
                    }
                case OperationCode.DO_SEND_CLIENT_MESSAGE:
                    {
                        Session s = SessionOf(r.Read<selroTo.GarroRen.Impl.UserSession>().SessionId);
                        string text = r.ReadString();
                        if (s != null)
                            s.Message(text);
                        w.Write(s != null);
                        break;
                    }
                case OperationCode.DO_IS_BLOCK_USERS:
                    w.Write(blockUsers);
                    break;
                case OperationCode.DO_SET_BLOCK_USERS:
                    // the reply is the state before
                    w.Write(blockUsers);
                    blockUsers = r.ReadBoolean();
                    break;
                case OperationCode.DO_SET_DESPERATE_MODE:
                case OperationCode.DO_LOGGING_SET_MIN_DEBUG_MESSAGE_SEVERITY:
                    // nothing in this server depends on the mode (bool) or the log level (Int32)
                    if (op == OperationCode.DO_SET_DESPERATE_MODE)
                        r.ReadBoolean();
                    else
                        r.ReadInt32();
                    w.Write(true);
                    break;
                default:
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// The secondary ("bulk") socket of one export or import: a listener on a free port of
    /// 127.0.0.1 whose port goes to the client on the main connection; raw bytes, each side ending
    /// its data by shutting down its sending side (the client's SocketStream).
    /// </summary>
    sealed class BulkChannel : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        Socket socket;

        public BulkChannel(Writer w)
        {
            listener.Start();
            w.Write((ushort)((IPEndPoint)listener.LocalEndpoint).Port);
            w.Flush();
        }

        Socket Socket
        {
            get
            {
                if (socket == null && !listener.Server.Poll(30000000, SelectMode.SelectRead))
                    throw new IOException("The client did not open the bulk socket.");
                return socket ?? (socket = listener.AcceptSocket());
            }
        }

        /// <summary>
        /// What the client sends until it ends its data.
        /// </summary>
        public byte[] Receive()
        {
            MemoryStream data = new MemoryStream();
            byte[] buffer = new byte[16384];
            for (int n; (n = Socket.Receive(buffer)) > 0; )
                data.Write(buffer, 0, n);
            return data.ToArray();
        }

        public int Send(byte[] data)
        {
            for (int sent = 0; sent < data.Length; )
                sent += Socket.Send(data, sent, data.Length - sent, SocketFlags.None);
            Socket.Shutdown(SocketShutdown.Send);
            return data.Length;
        }

        public void Dispose()
        {
            if (socket != null)
                socket.Close();
            listener.Stop();
        }
    }
}
