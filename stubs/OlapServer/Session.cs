// OlapServer session: one client connection; reads each request as the client's operations write it and answers in the layout their Input reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using selroTo.Api;
using selroTo.Tcp.DTO;
using selroTo.Tcp.Operations;
using selroTo.Tcp.RW;
using Dto = selroTo.Tcp.DTO;

namespace OlapServer
{
    partial class Session
    {
        /// <summary>
        /// The requests sent without a connection context (ServerOperation, DO_CLOSEDB with the
        /// database name only, and the monitor's, each on a connection of its own).
        /// </summary>
        static readonly HashSet<OperationCode> NoContext = new HashSet<OperationCode>
        {
            OperationCode.DO_CLIENTTYPE, OperationCode.DO_CREATEDB, OperationCode.DO_SAVEDB, OperationCode.DO_GETDBNAMELIST,
            OperationCode.DO_RESTOREDBLISTS, OperationCode.DO_SETLOGTRANSACTIONS, OperationCode.DO_CLOSEDB,
            OperationCode.DO_GET_USER_SESSIONS, OperationCode.DO_DISCONNECT_USER_SESSION, OperationCode.DO_DISCONNECT_ALL_SESSIONS,
            OperationCode.DO_CANCEL_USER_SESSION_CALCULATION, OperationCode.DO_CANCEL_ALL_CALCULATIONS, OperationCode.DO_BROADCAST_MESSAGE,
            OperationCode.DO_SEND_CLIENT_MESSAGE, OperationCode.DO_GET_OPERATIONS_INFO, OperationCode.DO_GET_USER_THREAD_INFO,
            OperationCode.DO_IS_BLOCK_USERS, OperationCode.DO_SET_BLOCK_USERS, OperationCode.DO_SET_DESPERATE_MODE,
            OperationCode.DO_LOGGING_SET_MIN_DEBUG_MESSAGE_SEVERITY
        };
        const int AccessError = unchecked((int)0x80000040);

        readonly Server server;
        readonly TcpClient client;
        readonly bool log;
        Reader r;
        Writer w;
        /// <summary>
        /// Databases this connection created: it has every right on them while it builds them.
        /// </summary>
        readonly HashSet<Database> created = new HashSet<Database>();
        /// <summary>
        /// The user this connection logged in as, per database.
        /// </summary>
        readonly Dictionary<Database, uint> users = new Dictionary<Database, uint>();
        /// <summary>
        /// Point sets of BulkReadData by object reference: the cube and the cube position of
        /// each coordinate.
        /// </summary>
        readonly Dictionary<uint, Tuple<Cube, int[]>> pointSets = new Dictionary<uint, Tuple<Cube, int[]>>();
        ConnectionContext ctx;
        Database db;

        public Session(Server server, TcpClient client, bool log)
        {
            this.server = server;
            this.client = client;
            this.log = log;
        }

        public void Run()
        {
            Register();
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            NetworkStream stream = client.GetStream();
            r = new Reader(new BinaryReader(new BufferedStream(stream), latin1));
            w = new Writer(new BinaryWriter(new BufferedStream(stream), latin1));
            try
            {
                while (true)
                {
                    OperationCode op = r.ReadOperationCode();
                    ctx = NoContext.Contains(op) ? null : r.ReadConnectionContext();
                    lock (server)
                    {
                        db = ctx == null ? null : server.Find(ctx.DatabaseName);
                        if (log)
                            Console.WriteLine(op + (db == null ? "" : " " + db.Name));
                        Journal(op);
                        if (!Handle(op))
                        {
                            // nothing tells the length of an unknown request: the stream is lost
                            Console.Error.WriteLine("OlapServer: operation not served: " + op);
                            return;
                        }
                        Journaled(op);
                    }
                    w.Flush();
                }
            }
            catch (IOException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("OlapServer: " + e);
            }
            finally
            {
                lock (server)
                    server.Release(this);
                client.Close();
            }
        }

        #region Rights

        uint User
        {
            get
            {
                uint user;
                return db != null && created.Contains(db) ? Database.AdminUser : db != null && users.TryGetValue(db, out user) ? user : 0;
            }
        }

        bool LoggedIn(Database d)
        {
            return d != null && (!d.Secured || created.Contains(d) || users.ContainsKey(d));
        }

        bool Admin()
        {
            return LoggedIn(db) && db.IsAdmin(User);
        }

        int Access(MetaType type, uint target)
        {
            return LoggedIn(db) ? db.Access(User, type, target) : 0;
        }

        #endregion

        #region Lookups

        Dim D(string name)
        {
            Dim d = db == null ? null : db.Dims.Find(x => Database.Same(x.Name, name));
            return d != null && Access(MetaType.Dimension, d.Id) > 0 ? d : null;
        }

        static Member M(Dim d, string name)
        {
            return d == null ? null : d.Members.Find(m => Database.Same(m.Name, name));
        }

        Cube C(string name)
        {
            return db == null ? null : db.Cubes.Find(c => Database.Same(c.Name, name));
        }

        /// <summary>
        /// One member per cube dimension, in the cube's order; null when one is unknown.
        /// </summary>
        Member[] Point(Cube c, string[] names)
        {
            if (c == null || names == null || names.Length != c.Dims.Count)
                return null;
            Member[] at = c.Dims.Select((d, i) => Access(MetaType.Dimension, d.Id) > 0 ? M(d, names[i]) : null).ToArray();
            return at.Contains(null) ? null : at;
        }

        static uint IdOf(object o)
        {
            return o is Obj ? ((Obj)o).Id : o is BaseMetaData ? ((BaseMetaData)o).UniqueKey : ((Right)o).Id;
        }

        string NameOf(object o)
        {
            return o is Obj ? ((Obj)o).Name : o is BaseMetaData ? ((BaseMetaData)o).Name : db.Principals.Find(p => p.UniqueKey == ((Right)o).Principal).Name;
        }

        /// <summary>
        /// The objects of a type under the parent the hints name (hint1 the dimension or target,
        /// hint2 the group or parent member, hint3 the subset); null when the caller may not see them.
        /// </summary>
        List<object> Scope(MetaType type, MetaType from, uint hint1, uint hint2, uint hint3)
        {
            if (!LoggedIn(db))
                return null;
            Dim d = db.Dims.Find(x => x.Id == hint1);
            if (d != null && Access(MetaType.Dimension, d.Id) < 1)
                return null;
            IEnumerable<object> all = null;
            switch (type)
            {
                case MetaType.Cube:
                    all = db.Cubes;
                    break;
                case MetaType.Dimension:
                    all = db.Dims;
                    break;
                case MetaType.Member:
                    if (d == null)
                        all = db.Dims.Where(x => Access(MetaType.Dimension, x.Id) > 0).SelectMany(x => x.Members);
                    else if (from == MetaType.Hierarchy)
                        all = d.Members.Where(m => m.Parents.Count == 0);
                    else if (from == MetaType.Subset)
                        all = d.Subsets.Where(s => s.Id == hint3).SelectMany(s => s.Members);
                    else if (from == MetaType.Children || from == MetaType.Member)
                        all = d.Members.Where(m => m.Id == hint2).SelectMany(m => m.Children.Select(l => l.Member));
                    else
                        all = d.Members;
                    break;
                case MetaType.AliasGroup:
                    all = d == null ? null : d.AliasGroups;
                    break;
                case MetaType.PropertyGroup:
                    all = d == null ? null : d.PropertyGroups;
                    break;
                case MetaType.Subset:
                    all = d == null ? null : d.Subsets;
                    break;
                case MetaType.Alias:
                case MetaType.Property:
                    // under a dimension and group, or under a group alone (hint1)
                    all = (d != null ? (type == MetaType.Alias ? d.AliasGroups : d.PropertyGroups).Where(g => hint2 == 0 || g.Id == hint2) :
                        db.Dims.SelectMany(x => type == MetaType.Alias ? x.AliasGroups : x.PropertyGroups).Where(g => g.Id == hint1)).SelectMany(g => g.Entries);
                    break;
                case MetaType.SecurityGroup:
                    all = db.Principals;
                    break;
                case MetaType.MetaSecurity:
                    all = db.Rights.Where(x => x.Target == hint1 && x.TargetType == from);
                    break;
                case MetaType.Slice:
                    all = Slices();
                    break;
                case MetaType.DataSecurity:
                    all = db.Cubes.Where(c => c.Id == hint1).SelectMany(c => c.Rules);
                    break;
            }
            return all == null ? new List<object>() : all.ToList();
        }

        #endregion

        #region Records

        /// <summary>
        /// The base metadata tail: name, time, key, modified by, owner, user defined, type.
        /// </summary>
        void Tail(string name, uint id, MetaType type)
        {
            if (name != null)
                w.Write(name);
            w.Write(0u);
            w.Write(id);
            w.Write(0u);
            w.Write(0u);
            w.Write(0u);
            w.Write(type);
        }

        /// <summary>
        /// A metadata record in the layout the client reads for the type, with the sections its
        /// property mask asks for.
        /// </summary>
        void Record(MetaType type, object o, uint mask)
        {
            switch (type)
            {
                case MetaType.Cube:
                    {
                        Cube c = (Cube)o;
                        Dto.Cube rec = c.Record;
                        rec.Name = c.Name;
                        rec.UniqueKey = c.Id;
                        rec.MetaType = MetaType.Cube;
                        rec.CubeDimensions = c.Dims.Select(d => new Dto.CubeDimension(d.Id, true)).ToArray();
                        rec.AccessDenied = Access(MetaType.Cube, c.Id) < 1;
                        rec.Write(w);
                        break;
                    }
                case MetaType.Dimension:
                    {
                        Dim d = (Dim)o;
                        d.Record.Name = d.Name;
                        d.Record.UniqueKey = d.Id;
                        d.Record.MetaType = MetaType.Dimension;
                        d.Record.Write(w);
                        if ((mask & 1) != 0)
                            w.Write((uint)d.MaxLevel);
                        break;
                    }
                case MetaType.Member:
                    {
                        Member m = (Member)o;
                        new Dto.Member
                        {
                            DimensionId = m.Owner.Id,
                            Weight = m.Parents.Count == 0 ? 1 : m.Parents[0].Weight,
                            IsAggregate = !m.IsLeaf,
                            IsPersistent = true,
                            Name = m.Name,
                            UniqueKey = m.Id
                        }.Write(w);
                        if ((mask & 1) != 0)
                            w.Write(m.Level);
                        break;
                    }
                case MetaType.AliasGroup:
                    new Dto.AliasGroup { DimensionId = ((Group)o).Owner.Id, Name = ((Group)o).Name, UniqueKey = ((Group)o).Id }.Write(w);
                    break;
                case MetaType.PropertyGroup:
                    new Dto.PropertyGroup { DimensionId = ((Group)o).Owner.Id, Name = ((Group)o).Name, UniqueKey = ((Group)o).Id }.Write(w);
                    break;
                case MetaType.Alias:
                case MetaType.Property:
                    {
                        Entry e = (Entry)o;
                        w.Write(e.Owner.Id);
                        w.Write(e.Member.Id);
                        if (type == MetaType.Property)
                            w.Write(e.Value);
                        // a property's tail has no name
                        Tail(type == MetaType.Alias ? e.Name : null, e.Id, type);
                        if ((mask & 1) != 0)
                            Record(MetaType.Member, e.Member, 1);
                        break;
                    }
                case MetaType.Subset:
                    {
                        Subset s = (Subset)o;
                        w.Write(s.Owner.Id);
                        w.Write(0u);
                        w.Write(0);
                        w.Write(0u);
                        w.Write(s.Members.Select(m => m.Id).ToArray());
                        Tail(s.Name, s.Id, type);
                        break;
                    }
                case MetaType.SecurityGroup:
                    ((Dto.SecurityGroup)o).Write(w);
                    break;
                case MetaType.MetaSecurity:
                    {
                        Right right = (Right)o;
                        new MetaObjectSecurity { GroupId = (int)right.Principal, Level = (SecurityLevel)right.Level, Name = NameOf(right), UniqueKey = right.Id }.Write(w);
                        break;
                    }
                case MetaType.Slice:
                    SliceRecord((Slice)o);
                    break;
                case MetaType.DataSecurity:
                    ((Dto.DataSecurity)o).Write(w);
                    break;
            }
        }

        /// <summary>
        /// Reads the record of an edit request; a property, subset or slice comes in the layout
        /// of its client class, which has no record of its own.
        /// </summary>
        object ReadRecord(MetaType type)
        {
            switch (type)
            {
                case MetaType.Property:
                    {
                        Entry e = new Entry { Owner = new Obj { Id = r.ReadUInt32() }, Member = new Member { Id = r.ReadUInt32() }, Value = r.ReadString() };
                        r.ReadUInt32();
                        e.Id = r.ReadUInt32();
                        r.ReadUInt32();
                        r.ReadUInt32();
                        r.ReadUInt32();
                        r.ReadMetaType();
                        return e;
                    }
                case MetaType.Subset:
                    r.ReadUInt32();
                    r.ReadUInt32();
                    r.ReadInt32();
                    r.ReadUInt32Array();
                    return r.Read<BaseMetaData>();
                case MetaType.Slice:
                    return ReadSlice();
                default:
                    return r.ReadMetaObject(type, 0);
            }
        }

        static Value ErrorValue(int code)
        {
            MemoryStream bytes = new MemoryStream();
            BinaryWriter raw = new BinaryWriter(bytes);
            raw.Write((int)Dto.ValueType.ERR);
            raw.Write((long)(uint)code);
            bytes.Position = 0;
            return new Reader(new BinaryReader(bytes)).ReadValue();
        }

        /// <summary>
        /// The cell at a point with its flags; no member or no right gives an error value.
        /// </summary>
        FactPoint Fact(Cube c, Member[] at, uint[] coordinates, Slice slice = null)
        {
            FactPoint point = new FactPoint { Coordinates = coordinates };
            int access = c == null ? 0 : CellAccess(c, at, slice);
            if (at == null || access < 1)
            {
                point.Value = ErrorValue(at == null ? 4 : AccessError);
                point.AccessDenied = at != null;
                return point;
            }
            object v = c.Value(at);
            point.Value = v is string ? new Value((string)v) : v == null ? new Value() : new Value((double)v);
            point.Aggregate = !at.All(m => m.IsLeaf);
            point.Editable = !point.Aggregate && access > 1;
            return point;
        }

        static Variant Variant(object v)
        {
            return v is string ? new Variant((string)v) : new Variant(v == null ? 0.0 : (double)v);
        }

        static Variant ErrorVariant()
        {
            return new Variant { Type = VariantType.VT_ERROR };
        }

        #endregion

        /// <summary>
        /// The name at a place (from 1) of a list: a flag, then the name as a text or a variant.
        /// </summary>
        void Nth(IEnumerable<Obj> list, uint index, bool variant = false)
        {
            Obj o = list == null || index == 0 ? null : list.Skip((int)index - 1).FirstOrDefault();
            w.Write(o != null);
            if (o != null && variant)
                new Variant(o.Name).Write(w);
            else if (o != null)
                w.Write(o.Name);
        }

        bool Handle(OperationCode op)
        {
            switch (op)
            {
                // sessions and databases
                case OperationCode.DO_CLIENTTYPE:
                    r.ReadClientType();
                    w.Write(true);
                    break;
                case OperationCode.DO_SETVERSION:
                    r.ReadUInt64();
                    w.Write(true);
                    break;
                case OperationCode.DO_OPENDB:
                    {
                        Database d = string.IsNullOrEmpty(ctx.FileName) ? db : server.Open(ctx.FileName);
                        if (d == null)
                        {
                            w.Write(OperationResult.MetadataNoFileException);
                            break;
                        }
                        ctx.DatabaseName = d.Name;
                        ctx.UserId = 0;
                        w.Write(OperationResult.NoError);
                        ctx.Write(w);
                        break;
                    }
                case OperationCode.OLAP_ISSECUREDATABASE:
                    new Variant(db != null && db.Secured).Write(w);
                    break;
                case OperationCode.DO_VALIDATEUSER:
                    {
                        string name = r.ReadString(), password = r.ReadString();
                        Dto.SecurityGroup user = db == null ? null : db.Principals.Find(p => p.Type == PrincipalType.User && p.Name != "" && Database.Same(p.Name, name));
                        bool valid = user != null && user.Password == Database.Hash(password);
                        // the first user checked is the one logged in (a later check, as for a
                        // password change, does not log in another)
                        if (valid && !users.ContainsKey(db))
                            users[db] = user.UniqueKey;
                        w.Write(valid ? user.UniqueKey : 0u);
                        break;
                    }
                case OperationCode.DO_CONNECTUSERTODB:
                    // while the monitor blocks users, only administrators connect
                    w.Write(LoggedIn(db) && (!blockUsers || Admin()));
                    break;
                case OperationCode.DO_DISCONNECTUSERTODB:
                    server.Release(this);
                    w.Write(true);
                    break;
                case OperationCode.DO_OPENRTCONNECTION:
                    // no replication server
                    w.Write(false);
                    w.Write(RtResult.NoError);
                    break;
                case OperationCode.DO_SETIGNORERESCHAR:
                    r.ReadBoolean();
                    w.Write(db != null);
                    break;
                case OperationCode.DO_GETDBNAMELIST:
                    w.Write((ushort)1);
                    w.Write(server.Names());
                    break;
                case OperationCode.DO_CREATEDB:
                    {
                        Database d = server.Create(r.ReadString(), r.ReadString());
                        if (d != null)
                            created.Add(d);
                        w.Write(d != null);
                        break;
                    }
                case OperationCode.DO_SAVEDB:
                    {
                        Database d = server.Find(r.ReadString());
                        r.ReadBoolean();
                        bool save = LoggedIn(d);
                        if (save)
                            d.Save();
                        w.Write(save);
                        break;
                    }
                case OperationCode.DO_CLOSEDB:
                    w.Write((ushort)(server.Close(r.ReadString()) ? 1 : 0));
                    break;

                // metadata
                case OperationCode.DO_DATAREQUEST_EX:
                    {
                        MetaType type = r.ReadMetaType();
                        uint start = r.ReadUInt32(), count = r.ReadUInt32(), hint1 = r.ReadUInt32(), hint2 = r.ReadUInt32();
                        MetaType from = r.ReadMetaType();
                        uint hint3 = r.ReadUInt32(), mask = r.ReadUInt32();
                        List<object> list = Scope(type, from, hint1, hint2, hint3);
                        w.Write((ushort)(list == null ? 0 : 1));
                        if (list == null)
                            break;
                        list = list.Skip((int)start).Take((int)count).ToList();
                        w.Write(list.Count);
                        list.ForEach(o => Record(type, o, mask));
                        break;
                    }
                case OperationCode.DO_METAOBJECTFROMNAME:
                case OperationCode.DO_RETRIEVE_OBJECT_BYNAME:
                    {
                        MetaType type = r.ReadMetaType();
                        string name = r.ReadString();
                        uint hint1 = r.ReadUInt32(), hint2 = r.ReadUInt32(), hint3 = r.ReadUInt32(), mask = r.ReadUInt32();
                        List<object> list = Scope(type, MetaType.Database, hint1, hint2, hint3);
                        object o = list == null ? null : list.Find(x => Database.Same(NameOf(x), name));
                        w.Write(o != null);
                        if (o != null)
                            Record(type, o, mask);
                        break;
                    }
                case OperationCode.DO_METAOBJECTFROMID:
                    {
                        MetaType type = r.ReadMetaType();
                        uint id = r.ReadUInt32(), hint1 = r.ReadUInt32(), hint2 = r.ReadUInt32();
                        List<object> list = Scope(type, MetaType.Database, hint1, hint2, 0);
                        object o = list == null ? null : list.Find(x => IdOf(x) == id);
                        w.Write(o != null);
                        if (o != null)
                            Record(type, o, 0);
                        break;
                    }
                case OperationCode.DO_IDFROMNAME:
                    {
                        MetaType type = r.ReadMetaType();
                        uint hint = r.ReadUInt32();
                        string name = r.ReadString();
                        List<object> list = type == MetaType.Database || type == MetaType.UnDefined ? null : Scope(type, MetaType.Database, hint, 0, 0);
                        object o = list == null ? null : list.Find(x => Database.Same(NameOf(x), name));
                        // the database itself (also the ping) has key 1
                        w.Write(o != null ? IdOf(o) : list == null && db != null && Database.Same(db.Name, name) ? 1u : 0u);
                        break;
                    }
                case OperationCode.DO_NAMEFROMID:
                    {
                        MetaType type = r.ReadMetaType();
                        uint id = r.ReadUInt32(), hint = r.ReadUInt32();
                        List<object> list = Scope(type, MetaType.Database, hint, 0, 0);
                        object o = list == null ? null : list.Find(x => IdOf(x) == id);
                        w.Write(o != null);
                        w.Write(o == null ? "" : NameOf(o));
                        break;
                    }
                case OperationCode.DO_METACOUNT:
                    {
                        MetaType type = r.ReadMetaType();
                        List<object> list = Scope(type, MetaType.Database, r.ReadUInt32(), 0, 0);
                        w.Write(list == null ? uint.MaxValue : (uint)list.Count);
                        break;
                    }
                case OperationCode.DO_OLAPDIMMAXLEVEL:
                    {
                        Dim d = D(r.ReadString());
                        w.Write(d == null ? uint.MaxValue : (uint)d.MaxLevel);
                        break;
                    }
                case OperationCode.OLAP_MEMBERLEVEL:
                    {
                        Member m = M(D(r.ReadString()), r.ReadString());
                        w.Write(m == null ? uint.MaxValue : (uint)m.Level);
                        break;
                    }
                case OperationCode.DO_OLAPPARENTCOUNT:
                case OperationCode.DO_OLAPCHILDCOUNT:
                    {
                        Member m = M(D(r.ReadString()), r.ReadString());
                        w.Write(m == null ? uint.MaxValue : (uint)(op == OperationCode.DO_OLAPPARENTCOUNT ? m.Parents : m.Children).Count);
                        break;
                    }
                case OperationCode.DO_OLAPPARENT:
                case OperationCode.DO_OLAPCHILD:
                    {
                        // the index counts from 1
                        Member m = M(D(r.ReadString()), r.ReadString());
                        int index = (int)r.ReadUInt32() - 1;
                        List<Link> links = m == null ? null : op == OperationCode.DO_OLAPPARENT ? m.Parents : m.Children;
                        bool ok = links != null && index >= 0 && index < links.Count;
                        w.Write(ok);
                        if (ok)
                            w.Write(links[index].Member.Name);
                        break;
                    }
                // the lists read by index, which counts from 1
                case OperationCode.DO_OLAPDIMENSION:
                    Nth(LoggedIn(db) ? db.Dims : null, r.ReadUInt32());
                    break;
                case OperationCode.OLAP_CUBEDIMCNT:
                    {
                        Cube c = C(r.ReadString());
                        w.Write(c == null ? uint.MaxValue : (uint)c.Dims.Count);
                        break;
                    }
                case OperationCode.DO_OLAPCUBEDIMENSION:
                    {
                        Cube c = C(r.ReadString());
                        Nth(c == null ? null : c.Dims, r.ReadUInt32());
                        break;
                    }
                case OperationCode.DO_OLAPMEMBER:
                    {
                        Dim d = D(r.ReadString());
                        Nth(d == null ? null : d.Members, r.ReadUInt32());
                        break;
                    }
                case OperationCode.OLAP_ROOTCNT:
                    {
                        Dim d = D(r.ReadString());
                        w.Write(d == null ? uint.MaxValue : (uint)d.Members.Count(m => m.Parents.Count == 0));
                        break;
                    }
                case OperationCode.OLAP_ROOT:
                    {
                        Dim d = D(r.ReadString());
                        Nth(d == null ? null : d.Members.Where(m => m.Parents.Count == 0), r.ReadUInt32());
                        break;
                    }
                case OperationCode.DO_OLAPMEMBERTYPE:
                    {
                        Member m = M(D(r.ReadString()), r.ReadString());
                        w.Write(m != null);
                        if (m != null)
                            w.Write((m.IsLeaf ? MemberType.Detail : MemberType.Aggregate).ToString());
                        break;
                    }
                case OperationCode.OLAP_WEIGHT:
                    {
                        Dim d = D(r.ReadString());
                        Member parent = M(d, r.ReadString()), child = M(d, r.ReadString());
                        Link link = child == null ? null : child.Parents.Find(l => l.Member == parent);
                        w.Write(link == null ? -999.0 : link.Weight);
                        break;
                    }
                case OperationCode.OLAP_ALIASGROUP:
                    {
                        Dim d = D(r.ReadString());
                        Nth(d == null ? null : d.AliasGroups, r.ReadUInt32());
                        break;
                    }
                case OperationCode.OLAP_ALIAS:
                    {
                        Dim d = D(r.ReadString());
                        string group = r.ReadString();
                        Group g = d == null ? null : d.AliasGroups.Find(x => Database.Same(x.Name, group));
                        Nth(g == null ? null : g.Entries, r.ReadUInt32());
                        break;
                    }
                case OperationCode.DO_OLAPALIASTOMEMBER:
                    {
                        Dim d = D(r.ReadString());
                        string group = r.ReadString(), alias = r.ReadString();
                        Entry e = d == null ? null : d.AliasGroups.Where(g => Database.Same(g.Name, group)).SelectMany(g => g.Entries).FirstOrDefault(x => Database.Same(x.Name, alias));
                        w.Write(e != null);
                        if (e != null)
                            w.Write(e.Member.Name);
                        break;
                    }
                case OperationCode.OLAP_PROPGRPCNT:
                    {
                        Dim d = D(r.ReadString());
                        (d != null ? new Variant(d.PropertyGroups.Count) : new Variant()).Write(w);
                        break;
                    }
                case OperationCode.OLAP_PROPGRP:
                    {
                        Dim d = D(r.ReadString());
                        int index = (int)r.ReadUInt32() - 1;
                        (d != null && index >= 0 && index < d.PropertyGroups.Count ? new Variant(d.PropertyGroups[index].Name) : new Variant()).Write(w);
                        break;
                    }
                case OperationCode.OLAP_MEMBERPROPERTY:
                    {
                        Dim d = D(r.ReadString());
                        Member m = M(d, r.ReadString());
                        string group = r.ReadString();
                        Group g = d == null ? null : d.PropertyGroups.Find(x => Database.Same(x.Name, group));
                        Entry e = g == null ? null : g.Entries.Find(x => x.Member == m);
                        // no value is an empty text
                        (m == null || g == null ? new Variant() : new Variant(e == null ? "" : e.Value)).Write(w);
                        break;
                    }
                case OperationCode.OLAP_SUBSETCNT:
                    {
                        Dim d = D(r.ReadString());
                        w.Write(d != null);
                        if (d != null)
                            new Variant(d.Subsets.Count).Write(w);
                        break;
                    }
                case OperationCode.OLAP_SUBSET:
                    {
                        Dim d = D(r.ReadString());
                        Nth(d == null ? null : d.Subsets, r.ReadUInt32(), true);
                        break;
                    }
                case OperationCode.OLAP_SUBSETMEMCNT:
                case OperationCode.OLAP_SUBSETMEMBER:
                    {
                        Dim d = D(r.ReadString());
                        string name = r.ReadString();
                        Subset s = d == null ? null : d.Subsets.Find(x => Database.Same(x.Name, name));
                        if (op == OperationCode.OLAP_SUBSETMEMBER)
                        {
                            Nth(s == null ? null : s.Members, r.ReadUInt32(), true);
                            break;
                        }
                        w.Write(s != null);
                        if (s != null)
                            new Variant(s.Members.Count).Write(w);
                        break;
                    }

                // cell values
                case OperationCode.DO_OLAPREAD:
                    {
                        Cube c = C(r.ReadString());
                        Member[] at = Point(c, r.ReadStringArray());
                        w.Write(true);
                        (at == null || CellAccess(c, at) < 1 ? ErrorVariant() : Variant(c.Value(at))).Write(w);
                        break;
                    }
                case OperationCode.DO_OLAPWRITE:
                    {
                        Cube c = C(r.ReadString());
                        Variant value = r.ReadVariant();
                        r.ReadInt32();
                        string[] names = new string[r.ReadInt32() + 1];
                        for (int i = 0; i < names.Length; i++)
                            names[i] = r.ReadString();
                        Member[] at = Point(c, names);
                        // only a base cell takes a value; a text only in an alphanumeric cube
                        bool ok = at != null && at.All(m => m.IsLeaf) && CellAccess(c, at) > 1 &&
                            (value.Type == VariantType.VT_R8 || value.Type == VariantType.VT_BSTR && c.Record.CubeType == CubeType.AlphaNumeric);
                        w.Write(ok);
                        if (!ok)
                            break;
                        object v = value.Type == VariantType.VT_R8 ? (object)(double)value : (string)value;
                        Log(c, at, v);
                        c.Cells[Cube.Key(at)] = v;
                        value.Write(w);
                        break;
                    }
                case OperationCode.DO_NEWQUERYPOINTS:
                    {
                        uint cubeId = r.ReadUInt32();
                        uint[] dims = r.ReadUInt32Array();
                        r.ReadBoolean();
                        Cube c = db == null ? null : db.Cubes.Find(x => x.Id == cubeId);
                        if (c != null)
                            pointSets[ctx.ObjectReference] = Tuple.Create(c, dims.Select(id => c.Dims.FindIndex(d => d.Id == id)).ToArray());
                        w.Write(c == null ? OperationResult.MetadataNoCubeExistsException : OperationResult.NoError);
                        break;
                    }
                case OperationCode.DO_GETVALUELIST:
                    {
                        uint[][] points = r.ReadUInt32ArrayArray();
                        Tuple<Cube, int[]> set;
                        bool ok = pointSets.TryGetValue(ctx.ObjectReference, out set) && !set.Item2.Contains(-1);
                        w.Write(ok);
                        if (!ok)
                            break;
                        Cube c = set.Item1;
                        List<FactPoint> facts = points.Select(ids =>
                        {
                            Member[] at = new Member[c.Dims.Count];
                            for (int i = 0; i < ids.Length && i < set.Item2.Length; i++)
                                at[set.Item2[i]] = c.Dims[set.Item2[i]].Members.Find(m => m.Id == ids[i]);
                            return Fact(c, at.Contains(null) ? null : at, ids);
                        }).ToList();
                        // a fact point for each value that is not an error
                        w.Write(facts.Select(f => f.Value).ToArray());
                        w.Write(facts.Where(f => f.Value.Type != Dto.ValueType.ERR).ToArray());
                        break;
                    }
                case OperationCode.DO_DELETEQUERYPOINTS:
                    w.Write(pointSets.Remove(ctx.ObjectReference));
                    break;
                case OperationCode.DO_OLAPTABLE:
                    Table(C(r.ReadString()), r.ReadStringArray(), r.ReadAxisTypeArray());
                    break;

                // edits
                case OperationCode.DO_ADMINISTRATOR:
                    w.Write(Admin());
                    break;
                case OperationCode.DO_OPERATIONAL_ADMINISTRATOR:
                    w.Write(Admin() || LoggedIn(db) && db.IsMember(User, Database.OpAdminGroup));
                    break;
                case OperationCode.DO_BUILDUNIQUEKEY:
                    w.Write(db == null ? 0u : db.NewKey());
                    break;
                case OperationCode.DO_ISEDITABLE:
                    {
                        string key = r.ReadMetaType() + ":" + r.ReadUInt32();
                        object holder;
                        w.Write(db != null && db.Locks.TryGetValue(key, out holder) && holder == this ? OperationResult.NoError : OperationResult.MetadataNotEditable);
                        break;
                    }
                case OperationCode.DO_OPENMETAOBJECT:
                    {
                        MetaType type = r.ReadMetaType();
                        uint id = r.ReadUInt32();
                        bool checkSecurity = r.ReadBoolean();
                        r.ReadSecurityLevel();
                        r.ReadBoolean();
                        r.ReadBoolean();
                        object holder;
                        string key = type + ":" + id;
                        OperationResult result = !LoggedIn(db) ? OperationResult.MetadataNoPrivsException :
                            db.Locks.TryGetValue(key, out holder) && holder != this ? OperationResult.MetadataLocked :
                            checkSecurity && !Admin() && !(type == MetaType.SecurityGroup && id == User) ? OperationResult.MetadataNoPrivsException : OperationResult.NoError;
                        if (result == OperationResult.NoError)
                            db.Locks[key] = this;
                        w.Write(result);
                        break;
                    }
                case OperationCode.DO_UPDATEMETAOBJECT:
                case OperationCode.DO_CANCELMETAOBJECT:
                    {
                        // edits take effect when sent; this closes the object (a cancel undoes them: Journaled)
                        string key = r.ReadMetaType() + ":" + r.ReadUInt32();
                        object holder;
                        if (db != null && db.Locks.TryGetValue(key, out holder) && holder == this)
                            db.Locks.Remove(key);
                        w.Write(OperationResult.NoError);
                        break;
                    }
                case OperationCode.DO_EDITMETAOBJECT:
                case OperationCode.DO_METAEDIT:
                    {
                        MetaType type = r.ReadMetaType();
                        MetaOperation edit = r.ReadMetaOperation();
                        uint parent = r.ReadUInt32();
                        object record = ReadRecord(type);
                        r.ReadUInt32();
                        r.ReadUInt32();
                        w.Write(Edit(type, edit, parent, record));
                        break;
                    }
                case OperationCode.DO_EDITCHILDINHIEARCHY:
                    {
                        MetaOperation edit = r.ReadMetaOperation();
                        r.ReadHierarchyOperation();
                        uint dimId = r.ReadUInt32();
                        string parent = r.ReadString(), child = r.ReadString();
                        r.ReadString();
                        w.Write(EditChild(edit, dimId, parent, child, r.ReadDouble()));
                        break;
                    }
                case OperationCode.DO_EDITSECURITYFORMETAOBJECT:
                    {
                        MetaType type = r.ReadMetaType();
                        MetaOperation edit = r.ReadMetaOperation();
                        uint target = r.ReadUInt32();
                        w.Write(EditRight(type, edit, target, (MetaObjectSecurity)r.ReadMetaObject(MetaType.MetaSecurity)));
                        break;
                    }
                case OperationCode.DO_SAVEDIMENSIONSUBSET:
                case OperationCode.DO_DELETEDIMENSIONSUBSET:
                case OperationCode.DO_ADDMEMBERTOSUBSET:
                case OperationCode.DO_DELETEMEMBERFROMSUBSET:
                    {
                        if (op == OperationCode.DO_SAVEDIMENSIONSUBSET)
                            r.ReadUInt32();
                        uint dimId = r.ReadUInt32();
                        string subset = r.ReadString();
                        string member = op == OperationCode.DO_ADDMEMBERTOSUBSET || op == OperationCode.DO_DELETEMEMBERFROMSUBSET ? r.ReadString() : null;
                        string after = op == OperationCode.DO_ADDMEMBERTOSUBSET ? r.ReadString() : null;
                        w.Write(EditSubset(op, dimId, subset, member, after));
                        break;
                    }

                // security
                case OperationCode.OLAP_FACTSECURITYPRIV:
                    {
                        Cube c = C(r.ReadString());
                        string name = r.ReadString();
                        Dto.SecurityGroup principal = db == null ? null : db.Principal(name);
                        // the point: a text array
                        Member[] at = Point(c, ReadTexts());
                        int access = at == null || principal == null || !Admin() ? -1 : CellAccess(c, at, principal.UniqueKey);
                        (access < 0 ? new Variant() : new Variant(access == 0 ? "None" : access == 1 ? "Read" : "Write")).Write(w);
                        break;
                    }
                case OperationCode.DO_SETLOGTRANSACTIONS:
                case OperationCode.DO_RESTOREDBLISTS:
                case OperationCode.DO_EXPORTTRANSLOG:
                    return HandleTransactionLog(op);
                case OperationCode.DO_NEWQUERYSLICE2:
                case OperationCode.DO_QUERYSLICEEDGES:
                case OperationCode.DO_QUERYSLICEHI:
                case OperationCode.DO_NEWQUERYSLICEAREA:
                case OperationCode.DO_DELETEQUERYSLICEAREA:
                case OperationCode.DO_QUERYSLICEEXPAND:
                case OperationCode.DO_COMPILEGRIDCONSTRAINTS:
                case OperationCode.DO_SAVESLICEFROMQUERY:
                case OperationCode.DO_DELETEQUERYSLICE:
                    return HandleGrid(op);
                case OperationCode.DO_OLAPSLICEAXISCOUNT:
                case OperationCode.DO_OLAPSLICEAXISDIMENSIONNAME:
                case OperationCode.DO_OLAPSLICEPAGEMEMBER:
                case OperationCode.DO_OLAPSLICESUBSETNAME:
                    return HandleSlice(op);
                case OperationCode.OLAP_CANADDDIMENSIONSANDCUBES:
                    {
                        string name = r.ReadString();
                        Dto.SecurityGroup principal = db == null ? null : db.Principal(name);
                        (principal == null ? new Variant() : new Variant(db.IsAdmin(principal.UniqueKey))).Write(w);
                        break;
                    }
                default:
                    return Jobs(op);
            }
            return true;
        }

        /// <summary>
        /// The cells of a table: the i-th field lists members (tab-separated) of the i-th cube
        /// dimension, one for each header position of its axis, so the fields of an axis pair up
        /// by position; rows vary slowest, then columns; a page field takes its first member.
        /// </summary>
        void Table(Cube c, string[] fields, AxisType[] positions)
        {
            List<FactPoint> facts = new List<FactPoint>();
            if (c != null && fields.Length == c.Dims.Count && positions.Length == fields.Length)
            {
                List<Member>[] choices = c.Dims.Select((d, i) => fields[i].Split('\t').Select(n => Access(MetaType.Dimension, d.Id) > 0 ? M(d, n) : null)
                    .Take(positions[i] == AxisType.Page ? 1 : int.MaxValue).ToList()).ToArray();
                Func<AxisType, int> count = a => Enumerable.Range(0, fields.Length).Where(i => positions[i] == a).Select(i => choices[i].Count).DefaultIfEmpty(1).Min();
                for (int row = 0; row < count(AxisType.Row); row++)
                    for (int column = 0; column < count(AxisType.Column); column++)
                    {
                        Member[] at = choices.Select((m, i) => m[positions[i] == AxisType.Row ? row : positions[i] == AxisType.Column ? column : 0]).ToArray();
                        facts.Add(Fact(c, at.Contains(null) ? null : at, at.Select(m => m == null ? 0u : m.Id).ToArray()));
                    }
            }
            w.Write(true);
            w.Write(facts.Select(f => f.Value).ToArray());
            w.Write(facts.ToArray());
        }

        /// <summary>
        /// Adds, changes or removes a named object of a list; the record's key names it.
        /// </summary>
        OperationResult Named<T>(List<T> list, MetaOperation edit, BaseMetaData record, Func<T> make, Action<T> update, Action<T> removed) where T : Obj
        {
            T o = list.Find(x => x.Id == record.UniqueKey), same = list.Find(x => Database.Same(x.Name, record.Name));
            if (edit == MetaOperation.Added)
            {
                if (same != null || o != null)
                    return OperationResult.MetadataObjectExists;
                if (string.IsNullOrEmpty(record.Name))
                    return OperationResult.MetadataBadNameException;
                o = make();
                o.Id = record.UniqueKey != 0 ? record.UniqueKey : db.NewKey();
                o.Name = record.Name;
                update(o);
                list.Add(o);
                return OperationResult.NoError;
            }
            if (o == null)
                return OperationResult.MetadataNotFound;
            if (edit == MetaOperation.Deleted)
            {
                list.Remove(o);
                removed(o);
                return OperationResult.NoError;
            }
            if (same != null && same != o)
                return OperationResult.MetadataObjectExists;
            if (!string.IsNullOrEmpty(record.Name))
                o.Name = record.Name;
            update(o);
            return OperationResult.NoError;
        }

        OperationResult Edit(MetaType type, MetaOperation edit, uint parent, object record)
        {
            Dto.SecurityGroup principal = record as Dto.SecurityGroup;
            // a user may change his own record (his password)
            bool own = principal != null && edit == MetaOperation.Modified && principal.UniqueKey == User && LoggedIn(db);
            if (!Admin() && !own)
                return OperationResult.MetadataNoPrivsException;
            Dim d = db.Dims.Find(x => x.Id == parent);
            switch (type)
            {
                case MetaType.Dimension:
                    return Named(db.Dims, edit, (BaseMetaData)record, () => new Dim(), x => x.Record = (Dto.Dimension)record, x => db.Rights.RemoveAll(r => r.Target == x.Id));
                case MetaType.Cube:
                    {
                        Dto.Cube rec = (Dto.Cube)record;
                        List<Dim> dims = rec.CubeDimensions.Select(cd => db.Dims.Find(x => x.Id == cd.DimensionId)).ToList();
                        if (edit != MetaOperation.Deleted && dims.Contains(null))
                            return OperationResult.MetadataNoDimExistsException;
                        return Named(db.Cubes, edit, rec, () => new Cube(), c =>
                        {
                            c.Record = rec;
                            c.SetDims(dims);
                        }, c => db.Rights.RemoveAll(r => r.Target == c.Id));
                    }
                case MetaType.Member:
                    if (d == null)
                        return OperationResult.MetadataNoDimExistsException;
                    return Named(d.Members, edit, (BaseMetaData)record, () => new Member { Owner = d }, m => { }, m =>
                    {
                        m.Parents.ToList().ForEach(l => Database.Unlink(l.Member, m));
                        m.Children.ToList().ForEach(l => Database.Unlink(m, l.Member));
                        d.Subsets.ForEach(s => s.Members.Remove(m));
                        d.AliasGroups.Concat(d.PropertyGroups).ToList().ForEach(g => g.Entries.RemoveAll(e => e.Member == m));
                        string id = m.Id.ToString();
                        foreach (Cube c in db.Cubes.Where(c => c.Dims.Contains(d)))
                            foreach (string key in c.Cells.Keys.Where(k => k.Split(',')[c.Dims.IndexOf(d)] == id).ToList())
                                c.Cells.Remove(key);
                    });
                case MetaType.AliasGroup:
                case MetaType.PropertyGroup:
                    if (d == null)
                        return OperationResult.MetadataNoDimExistsException;
                    return Named(type == MetaType.AliasGroup ? d.AliasGroups : d.PropertyGroups, edit, (BaseMetaData)record, () => new Group { Owner = d }, g => { }, g => { });
                case MetaType.Alias:
                    {
                        Dto.Alias alias = (Dto.Alias)record;
                        Group g = d == null ? null : d.AliasGroups.Find(x => x.Id == alias.GroupId);
                        Member m = d == null ? null : d.Members.Find(x => x.Id == alias.MemberId);
                        if (g == null || m == null)
                            return OperationResult.MetadataNoAliasExistsException;
                        if (edit == MetaOperation.Added && g.Entries.Exists(e => e.Member == m))
                            return OperationResult.MetadataDupAliasException;
                        return Named(g.Entries, edit, alias, () => new Entry { Owner = g }, e => e.Member = m, e => { });
                    }
                case MetaType.Property:
                    {
                        Entry property = (Entry)record;
                        Group g = d == null ? null : d.PropertyGroups.Find(x => x.Id == property.Owner.Id);
                        Member m = d == null ? null : d.Members.Find(x => x.Id == property.Member.Id);
                        if (g == null || m == null)
                            return OperationResult.MetadataNotFound;
                        // one value per member and group
                        g.Entries.RemoveAll(e => e.Member == m);
                        if (edit != MetaOperation.Deleted)
                            g.Entries.Add(new Entry { Id = property.Id != 0 ? property.Id : db.NewKey(), Owner = g, Member = m, Value = property.Value });
                        return OperationResult.NoError;
                    }
                case MetaType.SecurityGroup:
                    return EditPrincipal(edit, principal);
                case MetaType.Slice:
                case MetaType.DataSecurity:
                    return EditCubePart(type, edit, parent, record);
                default:
                    return OperationResult.UnsupportedMetadataType;
            }
        }

        OperationResult EditPrincipal(MetaOperation edit, Dto.SecurityGroup record)
        {
            Dto.SecurityGroup old = db.Principals.Find(p => p.UniqueKey == record.UniqueKey);
            if (edit == MetaOperation.Added)
            {
                bool membership = record.Name == "" && record.UniqueKey != Database.NoSecurity;
                if (old != null || record.Name != "" && db.Principals.Exists(p => p.Type == record.Type && Database.Same(p.Name, record.Name)))
                    return OperationResult.MetadataObjectExists;
                if (membership && (!db.Principals.Exists(p => p.Name != "" && p.UniqueKey == record.UserId) || !db.Principals.Exists(p => p.Name != "" && p.UniqueKey == record.ParentGroupId)))
                    return OperationResult.MetadataNotFound;
                if (membership && db.IsMember(record.UserId, record.ParentGroupId))
                    return OperationResult.MetadataObjectExists;
                if (record.UniqueKey == 0)
                    record.UniqueKey = db.NewKey();
                db.Principals.Add(record);
                return OperationResult.NoError;
            }
            if (old == null)
                return OperationResult.MetadataNotFound;
            if (edit == MetaOperation.Deleted)
            {
                db.Principals.Remove(old);
                if (old.Name != "")
                {
                    db.Principals.RemoveAll(p => p.Name == "" && p.UniqueKey != Database.NoSecurity && (p.UserId == old.UniqueKey || p.ParentGroupId == old.UniqueKey));
                    db.Rights.RemoveAll(x => x.Principal == old.UniqueKey);
                }
                return OperationResult.NoError;
            }
            if (!string.IsNullOrEmpty(record.Name))
                old.Name = record.Name;
            old.Description = record.Description;
            // a record sent without a password hash keeps the old one
            if (record.Password != 0)
                old.Password = record.Password;
            return OperationResult.NoError;
        }

        OperationResult EditChild(MetaOperation edit, uint dimId, string parentName, string childName, double weight)
        {
            Dim d = db == null ? null : db.Dims.Find(x => x.Id == dimId);
            Member child = M(d, childName), parent = string.IsNullOrEmpty(parentName) ? null : M(d, parentName);
            if (child == null || parent == null && !string.IsNullOrEmpty(parentName))
                return OperationResult.MetadataNoMemExistsException;
            if (!Admin())
                return OperationResult.MetadataNoPrivsException;
            Link link = parent == null ? null : child.Parents.Find(l => l.Member == parent);
            if (edit == MetaOperation.Deleted)
            {
                if (parent != null)
                    Database.Unlink(parent, child);
                return OperationResult.NoError;
            }
            if (link != null)
            {
                // a new weight for the link
                link.Weight = weight;
                parent.Children.Find(l => l.Member == child).Weight = weight;
                return OperationResult.NoError;
            }
            if (parent != null && parent.Within(child))
                return OperationResult.MetadataRecHierErrorException;
            // a changed member moves under its new parent
            if (edit == MetaOperation.Modified)
                child.Parents.ToList().ForEach(l => Database.Unlink(l.Member, child));
            if (parent != null)
                Database.Link(parent, child, weight);
            return OperationResult.NoError;
        }

        OperationResult EditRight(MetaType type, MetaOperation edit, uint target, MetaObjectSecurity record)
        {
            if (!Admin())
                return OperationResult.MetadataNoPrivsException;
            bool exists = type == MetaType.Cube ? db.Cubes.Exists(c => c.Id == target) : type == MetaType.Slice ? db.Cubes.Exists(c => c.Slices.Exists(x => x.Id == target)) :
                db.Dims.Exists(d => d.Id == target);
            if (!exists || !db.Principals.Exists(p => p.Name != "" && p.UniqueKey == (uint)record.GroupId))
                return OperationResult.MetadataNotFound;
            db.Rights.RemoveAll(x => x.TargetType == type && x.Target == target && x.Principal == (uint)record.GroupId);
            if (edit != MetaOperation.Deleted)
                db.Rights.Add(new Right { Id = db.NewKey(), TargetType = type, Target = target, Principal = (uint)record.GroupId, Level = (int)record.Level });
            return OperationResult.NoError;
        }

        OperationResult EditSubset(OperationCode op, uint dimId, string name, string memberName, string after)
        {
            Dim d = db == null ? null : db.Dims.Find(x => x.Id == dimId);
            if (d == null)
                return OperationResult.MetadataNoDimExistsException;
            if (!Admin())
                return OperationResult.MetadataNoPrivsException;
            Subset s = d.Subsets.Find(x => Database.Same(x.Name, name));
            if (op == OperationCode.DO_SAVEDIMENSIONSUBSET)
            {
                if (s != null)
                    return OperationResult.MetadataObjectExists;
                d.Subsets.Add(new Subset { Id = db.NewKey(), Name = name, Owner = d });
                return OperationResult.NoError;
            }
            if (s == null)
                return OperationResult.MetadataNoSubsetExistsException;
            if (op == OperationCode.DO_DELETEDIMENSIONSUBSET)
            {
                d.Subsets.Remove(s);
                return OperationResult.NoError;
            }
            Member m = M(d, memberName);
            if (m == null)
                return OperationResult.MetadataNoMemExistsException;
            if (op == OperationCode.DO_DELETEMEMBERFROMSUBSET)
                return s.Members.Remove(m) ? OperationResult.NoError : OperationResult.MetadataSubsetErrorException;
            if (s.Members.Contains(m))
                return OperationResult.MetadataObjectExists;
            s.Members.Insert(string.IsNullOrEmpty(after) ? s.Members.Count : s.Members.IndexOf(M(d, after)) + 1, m);
            return OperationResult.NoError;
        }
    }
}
