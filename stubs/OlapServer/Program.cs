// OlapServer: a stand-in for the OLAP database server of the TCP provider (selroTo), on 127.0.0.1 only: TCP requests and the UDP instance lookup on one port.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace OlapServer
{
    static class Program
    {
        /// <summary>
        /// OlapServer.exe [--port N] [--data DIR] [--instance NAME] [--log]
        /// </summary>
        static int Main(string[] args)
        {
            int port = 34323;
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), instance = "OLAP";
            bool log = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--data": data = args[++i]; break;
                    case "--instance": instance = args[++i]; break;
                    case "--log": log = true; break;
                    default:
                        Console.Error.WriteLine("usage: OlapServer.exe [--port N] [--data DIR] [--instance NAME] [--log]");
                        return 2;
                }
            }
            Server server = new Server(data);
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
            new Thread(() => Resolve(udp, instance, port)) { IsBackground = true }.Start();
            Console.WriteLine("OlapServer on 127.0.0.1:" + port + ", instance " + instance + ", data " + Path.GetFullPath(data));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(new Session(server, client, log).Run) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Answers the resolution service's QueryInstance datagram with this server's port when
        /// the instance name is its own.
        /// </summary>
        static void Resolve(UdpClient udp, string instance, int port)
        {
            while (true)
            {
                IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                string request = Encoding.ASCII.GetString(udp.Receive(ref from));
                Match name = Regex.Match(request, "<sat:instanceName>(.*?)</sat:instanceName>");
                if (!name.Success || !string.Equals(SecurityElement.Escape(instance), name.Groups[1].Value, StringComparison.OrdinalIgnoreCase))
                    continue;
                string reply = "<?xml version='1.0' encoding='utf-8'?><soap:Envelope xmlns:soap='http://schemas.xmlsoap.org/soap/envelope/'><soap:Body>" +
                    "<sat:QueryInstanceResponse xmlns:sat='http://webservices.vendor.example/ResolutionService/2003/10'><sat:instance>" +
                    "<sat:instanceName>" + name.Groups[1].Value + "</sat:instanceName><sat:version><sat:majorVersion>7</sat:majorVersion>" +
                    "<sat:minorVersion>1</sat:minorVersion><sat:microVersion>3</sat:microVersion></sat:version>" +
                    "<sat:portNumber>" + port + "</sat:portNumber></sat:instance></sat:QueryInstanceResponse></soap:Body></soap:Envelope>";
                byte[] bytes = Encoding.ASCII.GetBytes(reply);
                udp.Send(bytes, bytes.Length, from);
            }
        }
    }

    /// <summary>
    /// The databases: those in use in memory, the others as files in the data folder.
    /// </summary>
    class Server
    {
        readonly string dir;
        readonly List<Database> loaded = new List<Database>();

        public Server(string dir)
        {
            this.dir = dir;
            Directory.CreateDirectory(dir);
        }

        public Database Find(string name)
        {
            Database db = loaded.Find(d => Database.Same(d.Name, name));
            string path = string.IsNullOrEmpty(name) ? null : Path.Combine(dir, name + ".xml");
            if (db == null && path != null && File.Exists(path))
                loaded.Add(db = Database.Load(path));
            return db;
        }

        /// <summary>
        /// The database of a file the client names.
        /// </summary>
        public Database Open(string file)
        {
            Database db = loaded.Find(d => string.Equals(Path.GetFullPath(d.Path), Path.GetFullPath(file))) ?? Find(Path.GetFileNameWithoutExtension(file));
            if (db == null && File.Exists(file))
                loaded.Add(db = Database.Load(file));
            return db;
        }

        public string[] Names()
        {
            return loaded.Select(d => d.Name).Concat(Directory.GetFiles(dir, "*.xml").Select(Path.GetFileNameWithoutExtension))
                .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n).ToArray();
        }

        /// <summary>
        /// A new empty database, saved to the file given or into the data folder. Given the file of
        /// the database of that name (as Open finds it), the new one replaces it in its file.
        /// </summary>
        public Database Create(string name, string file)
        {
            Database old = string.IsNullOrEmpty(file) ? null : Open(file);
            if (string.IsNullOrEmpty(name) || old != null && !Database.Same(old.Name, name) || old == null && Find(name) != null)
                return null;
            loaded.Remove(old);
            Database db = new Database { Name = name, Path = old != null ? old.Path : string.IsNullOrEmpty(file) ? Path.Combine(dir, name + ".xml") : file };
            loaded.Add(db);
            return db;
        }

        /// <summary>
        /// Takes the database out of memory; what was not saved is lost.
        /// </summary>
        public bool Close(string name)
        {
            return loaded.RemoveAll(d => Database.Same(d.Name, name)) > 0;
        }

        public void Release(Session session)
        {
            foreach (Database db in loaded)
                foreach (string key in db.Locks.Where(l => l.Value == session).Select(l => l.Key).ToList())
                    db.Locks.Remove(key);
        }
    }
}
