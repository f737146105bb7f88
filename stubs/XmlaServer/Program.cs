// XMLA stand-in: the HTTP listener on 127.0.0.1, SOAP Discover/Execute, sessions, AMO Process commands and SOAP faults.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace XmlaServer
{
	static class Program
	{
		static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Xmla = "urn:schemas-microsoft-com:xml-analysis";
		static readonly Dictionary<string, Session> sessions = new Dictionary<string, Session>();
		static Catalog catalog;

		static int Main(string[] args)
		{
			int port = 8089;
			string model = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "model.xml");
			for (int i = 0; i + 1 < args.Length; i += 2)
				if (args[i] == "--port")
					port = int.Parse(args[i + 1]);
				else if (args[i] == "--model")
					model = args[i + 1];
			catalog = Model.Load(model);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Prefixes.Add("http://localhost:" + port + "/");
			listener.Start();
			Console.WriteLine("XMLA stand-in: catalog '" + catalog.Name + "' on http://127.0.0.1:" + port + "/");
			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				string answer;
				try
				{
					answer = Handle(XDocument.Load(ctx.Request.InputStream), "http://127.0.0.1:" + port + "/");
				}
				catch (Exception e)
				{
					Console.WriteLine("  fault: " + e.Message);
					answer = Envelope(null, new XElement(Soap + "Fault", new XElement("faultcode", "XMLAnalysisError.0xc10a0004"), new XElement("faultstring", e.Message),
						new XElement("detail", new XElement(Xmla + "Error", new XAttribute("ErrorCode", "3238658052"), new XAttribute("Description", e.Message),
							new XAttribute("Source", "XmlaServer"), new XAttribute("HelpFile", "")))));
				}
				byte[] body = Encoding.UTF8.GetBytes(answer);
				ctx.Response.ContentType = "text/xml";
				ctx.Response.ContentLength64 = body.Length;
				ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			}
		}

		static string Envelope(XElement header, XElement body)
		{
			return new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap.NamespaceName),
				header == null ? null : new XElement(Soap + "Header", header), new XElement(Soap + "Body", body))).ToString(SaveOptions.DisableFormatting);
		}

		static Dictionary<string, string> List(XElement x)
		{
			return x == null ? new Dictionary<string, string>() : x.Elements().GroupBy(e => e.Name.LocalName).ToDictionary(g => g.Key, g => g.First().Value);
		}

		static string Handle(XDocument request, string url)
		{
			XElement header = request.Root.Element(Soap + "Header"), call = request.Root.Element(Soap + "Body").Elements().First();
			XElement begin = header == null ? null : header.Elements().FirstOrDefault(e => e.Name.LocalName == "BeginSession");
			XElement sessionXml = header == null ? null : header.Elements().FirstOrDefault(e => e.Name.LocalName == "Session" || e.Name.LocalName == "EndSession");
			Dictionary<string, string> properties = List(call.Descendants().FirstOrDefault(e => e.Name.LocalName == "PropertyList"));
			Session session = null;
			if (sessionXml != null && !sessions.TryGetValue((string)sessionXml.Attribute("SessionId") ?? "", out session))
				throw new XmlaException("The session '" + (string)sessionXml.Attribute("SessionId") + "' was not found.");
			if (begin != null)
			{
				session = new Session { Id = Guid.NewGuid().ToString().ToUpperInvariant() };
				sessions[session.Id] = session;
			}
			string catalogProperty;
			if (session != null && properties.TryGetValue("Catalog", out catalogProperty))
				session.Catalog = catalogProperty;
			string catalogName = properties.TryGetValue("Catalog", out catalogProperty) ? catalogProperty : session != null && session.Catalog != null ? session.Catalog : catalog.Name;

			XElement result;
			string what;
			if (call.Name.LocalName == "Discover")
			{
				XElement restrictions = call.Descendants().FirstOrDefault(e => e.Name.LocalName == "RestrictionList");
				what = call.Elements().First(e => e.Name.LocalName == "RequestType").Value;
				Dictionary<string, string> r = List(restrictions);
				what += " " + string.Join(", ", r.Select(x => x.Key + "=" + x.Value));
				Console.WriteLine(what);
				result = Rowsets.Discover(call.Elements().First(e => e.Name.LocalName == "RequestType").Value, r, catalog, catalogName, url);
			}
			else
			{
				XElement command = call.Elements().First(e => e.Name.LocalName == "Command").Elements().FirstOrDefault();
				what = command == null ? "" : command.Name.LocalName == "Statement" ? command.Value.Trim() : command.ToString(SaveOptions.DisableFormatting);
				Console.WriteLine("Execute " + what + (begin != null ? " [BeginSession]" : sessionXml != null && sessionXml.Name.LocalName == "EndSession" ? " [EndSession]" : ""));
				if (!string.Equals(catalogName, catalog.Name, StringComparison.OrdinalIgnoreCase))
					throw new XmlaException("The database '" + catalogName + "' does not exist.");
				if (command != null && command.Name.LocalName == "Process")
					result = Process(command);
				else
					result = new Mdx(catalog, session).Execute(command == null ? "" : command.Value);
			}
			if (sessionXml != null && sessionXml.Name.LocalName == "EndSession")
				sessions.Remove(session.Id);
			XElement answerHeader = session == null || sessionXml != null && sessionXml.Name.LocalName == "EndSession" ? null
				: new XElement(Xmla + "Session", new XAttribute("SessionId", session.Id));
			return Envelope(answerHeader, new XElement(Xmla + call.Name.LocalName + "Response", new XElement(Xmla + "return", result)));
		}

		/// <summary>An AMO Process command: the cube (or database dimension) counts as processed now.</summary>
		static XElement Process(XElement command)
		{
			XElement obj = command.Elements().First(e => e.Name.LocalName == "Object");
			string type = command.Elements().First(e => e.Name.LocalName == "Type").Value;
			Func<string, string> id = n => obj.Elements().Where(e => e.Name.LocalName == n).Select(e => e.Value).FirstOrDefault();
			if (!string.Equals(id("DatabaseID"), catalog.Name, StringComparison.OrdinalIgnoreCase))
				throw new XmlaException("The database '" + id("DatabaseID") + "' does not exist.");
			if (type != "ProcessFull" && type != "ProcessAdd" && type != "ProcessData")
				throw new XmlaException("The process type '" + type + "' is not supported.");
			Cube cube = catalog.Cube(id("CubeID") ?? "$" + id("DimensionID"));
			cube.SchemaUpdated = cube.DataUpdated = DateTime.Now;
			return new XElement(Mdx.Empty + "root");
		}
	}
}
