// Stand-in for AMO: Server, databases, cubes, dimensions, hierarchies and Process, read and sent over XMLA (Discover/Execute).
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Microsoft.AnalysisServices
{
	public enum ProcessType
	{
		ProcessFull,
		ProcessAdd,
		ProcessData
	}

	/// <summary>Named by a using alias in 006; it has no members.</summary>
	public class Axis
	{
	}

	public class ConnectionException : Exception
	{
		public ConnectionException(string message, Exception inner) : base(message, inner)
		{
		}
	}

	public class Server : IDisposable
	{
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Xmla = "urn:schemas-microsoft-com:xml-analysis",
			Rowset = "urn:schemas-microsoft-com:xml-analysis:rowset";
		string url, sessionId;
		DatabaseCollection databases;

		/// <summary>Connects to the XMLA server named by the connection string's Data Source (an http URL) and reads its databases.</summary>
		public void Connect(string connectionString)
		{
			Connect(connectionString, null);
		}

		/// <summary>As Connect(string), with every request sent inside the given server session.</summary>
		public void Connect(string connectionString, string sessionId)
		{
			DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = connectionString };
			object source;
			url = b.TryGetValue("Data Source", out source) ? Convert.ToString(source) : "";
			this.sessionId = sessionId;
			if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				throw new ConnectionException("Only http data sources can be reached: '" + url + "'.", null);
			try
			{
				databases = new DatabaseCollection(Discover("DBSCHEMA_CATALOGS").Select(r => new Database(this, r["CATALOG_NAME"])));
			}
			catch (WebException e)
			{
				throw new ConnectionException("A connection cannot be made to '" + url + "'.", e);
			}
		}

		public DatabaseCollection Databases
		{
			get { return databases; }
		}

		public void Dispose()
		{
			databases = null;
		}

		internal List<Dictionary<string, string>> Discover(string type, params string[] restrictions)
		{
			XElement list = new XElement(Xmla + "RestrictionList");
			for (int i = 0; i < restrictions.Length; i += 2)
				list.Add(new XElement(Xmla + restrictions[i], restrictions[i + 1]));
			XElement rows = Send("Discover", new XElement(Xmla + "Discover", new XElement(Xmla + "RequestType", type),
				new XElement(Xmla + "Restrictions", list), new XElement(Xmla + "Properties", new XElement(Xmla + "PropertyList"))));
			return rows.Descendants(Rowset + "row").Select(r => r.Elements().ToDictionary(e => e.Name.LocalName, e => e.Value)).ToList();
		}

		internal void Execute(XElement command)
		{
			Send("Execute", new XElement(Xmla + "Execute", new XElement(Xmla + "Command", command),
				new XElement(Xmla + "Properties", new XElement(Xmla + "PropertyList"))));
		}

		XElement Send(string action, XElement call)
		{
			XElement envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
				sessionId == null ? null : new XElement(Soap + "Header", new XElement(Xmla + "Session", new XAttribute("SessionId", sessionId))),
				new XElement(Soap + "Body", call));
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "POST";
			request.ContentType = "text/xml";
			request.Headers["SOAPAction"] = "urn:schemas-microsoft-com:xml-analysis:" + action;
			byte[] body = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
			using (Stream s = request.GetRequestStream())
				s.Write(body, 0, body.Length);
			XElement answer;
			using (WebResponse response = request.GetResponse())
			using (Stream s = response.GetResponseStream())
				answer = XElement.Load(s);
			XElement fault = answer.Descendants(Soap + "Fault").FirstOrDefault();
			if (fault != null)
				throw new InvalidOperationException((string)fault.Element("faultstring"));
			return answer;
		}

		internal static DateTime Date(string text)
		{
			return DateTime.Parse(text, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>A list of named objects; IndexOfName gives -1 for an unknown name.</summary>
	public class ModelCollection<T>
	{
		readonly List<T> items;
		readonly Func<T, string> name;

		internal ModelCollection(IEnumerable<T> items, Func<T, string> name)
		{
			this.items = items.ToList();
			this.name = name;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public T this[int index]
		{
			get { return items[index]; }
		}

		public T this[string name]
		{
			get
			{
				int i = IndexOfName(name);
				if (i < 0)
					throw new ArgumentException("'" + name + "' is not in the collection.");
				return items[i];
			}
		}

		public int IndexOfName(string name)
		{
			return items.FindIndex(x => this.name(x) == name);
		}
	}

	public sealed class DatabaseCollection : ModelCollection<Database>
	{
		internal DatabaseCollection(IEnumerable<Database> items) : base(items, x => x.Name)
		{
		}
	}

	public sealed class CubeCollection : ModelCollection<Cube>
	{
		internal CubeCollection(IEnumerable<Cube> items) : base(items, x => x.Name)
		{
		}
	}

	public sealed class DimensionCollection : ModelCollection<Dimension>
	{
		internal DimensionCollection(IEnumerable<Dimension> items) : base(items, x => x.Name)
		{
		}
	}

	public sealed class CubeDimensionCollection : ModelCollection<CubeDimension>
	{
		internal CubeDimensionCollection(IEnumerable<CubeDimension> items) : base(items, x => x.Name)
		{
		}
	}

	public sealed class CubeHierarchyCollection : ModelCollection<CubeHierarchy>
	{
		internal CubeHierarchyCollection(IEnumerable<CubeHierarchy> items) : base(items, x => x.Hierarchy.Name)
		{
		}
	}

	public class Database
	{
		readonly Server server;
		CubeCollection cubes;
		DimensionCollection dimensions;

		internal Database(Server server, string name)
		{
			this.server = server;
			Name = name;
		}

		public string Name { get; private set; }

		internal Server Server
		{
			get { return server; }
		}

		/// <summary>The cubes (MDSCHEMA_CUBES, CUBE_SOURCE 1), read once.</summary>
		public CubeCollection Cubes
		{
			get
			{
				return cubes ?? (cubes = new CubeCollection(server.Discover("MDSCHEMA_CUBES", "CATALOG_NAME", Name, "CUBE_SOURCE", "1")
					.Select(r => new Cube(this, r["CUBE_NAME"], Server.Date(r["LAST_SCHEMA_UPDATE"])))));
			}
		}

		/// <summary>The database dimensions, from their dimension cubes (MDSCHEMA_CUBES, CUBE_SOURCE 2, "$name"), read once.</summary>
		public DimensionCollection Dimensions
		{
			get
			{
				return dimensions ?? (dimensions = new DimensionCollection(server.Discover("MDSCHEMA_CUBES", "CATALOG_NAME", Name, "CUBE_SOURCE", "2")
					.Select(r => new Dimension(r["CUBE_NAME"].TrimStart('$'), Server.Date(r["LAST_SCHEMA_UPDATE"])))));
			}
		}
	}

	public class Cube
	{
		readonly Database database;
		CubeDimensionCollection dimensions;

		internal Cube(Database database, string name, DateTime lastSchemaUpdate)
		{
			this.database = database;
			Name = name;
			LastSchemaUpdate = lastSchemaUpdate;
		}

		public string Name { get; private set; }
		public DateTime LastSchemaUpdate { get; private set; }

		/// <summary>The cube's dimensions but measures (MDSCHEMA_DIMENSIONS); each names its database dimension in
		/// DIMENSION_MASTER_UNIQUE_NAME.</summary>
		public CubeDimensionCollection Dimensions
		{
			get
			{
				return dimensions ?? (dimensions = new CubeDimensionCollection(database.Server.Discover("MDSCHEMA_DIMENSIONS", "CATALOG_NAME", database.Name, "CUBE_NAME", Name)
					.Where(r => r["DIMENSION_TYPE"] != "2").Select(r => new CubeDimension(this, r["DIMENSION_NAME"], r["DIMENSION_UNIQUE_NAME"],
						database.Dimensions[r.ContainsKey("DIMENSION_MASTER_UNIQUE_NAME") ? r["DIMENSION_MASTER_UNIQUE_NAME"].Trim('[', ']') : r["DIMENSION_NAME"]]))));
			}
		}

		internal Database Database
		{
			get { return database; }
		}

		/// <summary>Sends an XMLA Process command for this cube and waits for the server to finish it.</summary>
		public void Process(ProcessType type)
		{
			XNamespace engine = "http://schemas.microsoft.com/analysisservices/2003/engine";
			database.Server.Execute(new XElement(engine + "Process", new XElement(engine + "Type", type.ToString()),
				new XElement(engine + "Object", new XElement(engine + "DatabaseID", database.Name), new XElement(engine + "CubeID", Name))));
		}
	}

	public class CubeDimension
	{
		readonly Cube cube;
		readonly string uniqueName;
		CubeHierarchyCollection hierarchies;

		internal CubeDimension(Cube cube, string name, string uniqueName, Dimension dimension)
		{
			this.cube = cube;
			this.uniqueName = uniqueName;
			Name = name;
			Dimension = dimension;
		}

		public string Name { get; private set; }
		public Dimension Dimension { get; private set; }

		/// <summary>The cube dimension's hierarchies (MDSCHEMA_HIERARCHIES), in hierarchy order.</summary>
		public CubeHierarchyCollection Hierarchies
		{
			get
			{
				return hierarchies ?? (hierarchies = new CubeHierarchyCollection(cube.Database.Server.Discover("MDSCHEMA_HIERARCHIES", "CATALOG_NAME", cube.Database.Name,
					"CUBE_NAME", cube.Name, "DIMENSION_UNIQUE_NAME", uniqueName).OrderBy(r => int.Parse(r["HIERARCHY_ORDINAL"]))
					.Select(r => new CubeHierarchy(new Hierarchy(r["HIERARCHY_NAME"])))));
			}
		}
	}

	public class CubeHierarchy
	{
		internal CubeHierarchy(Hierarchy hierarchy)
		{
			Hierarchy = hierarchy;
		}

		public Hierarchy Hierarchy { get; private set; }
	}

	public class Hierarchy
	{
		internal Hierarchy(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
	}

	public class Dimension
	{
		internal Dimension(string name, DateTime lastSchemaUpdate)
		{
			Name = name;
			LastSchemaUpdate = lastSchemaUpdate;
		}

		public string Name { get; private set; }
		public DateTime LastSchemaUpdate { get; private set; }
	}
}
