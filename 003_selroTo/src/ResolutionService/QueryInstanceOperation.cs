/*
 * Asks a resolution service which port a named instance listens on, using the datagram exchange in
 * Operation.Execute. GenerateRequest builds a SOAP QueryInstance envelope around the escaped name.
 * Execute sends it and hands the reply text to ProcessResponse, which fills the instance profile
 * from fixed XPath locations. Callers read Result first and use Instance only when it is true, as
 * ResolutionServiceClient does.
 */
using System.Net.Sockets;
using System.Security;
using System.Text;
using System.Xml;


namespace selroTo.ResolutionService
{
  public class QueryInstanceOperation : Operation
  {
    readonly string instanceName;

    private bool result;
    
    private InstanceProfile instance;

    public QueryInstanceOperation(string instanceName) {
      this.instanceName = instanceName;
    }

    protected override string GenerateRequest() {

      StringBuilder sb = new StringBuilder();

      // SecurityElement.Escape replaces XML special characters, so a name such as a<b becomes
      // a&lt;b and cannot break the envelope.
      sb.AppendFormat("<?xml version='1.0' encoding='utf-8'?><soap:Envelope xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:xsd='http://www.w3.org/2001/XMLSchema' xmlns:soap='http://schemas.xmlsoap.org/soap/envelope/'><soap:Body><sat:QueryInstance xmlns:sat='http://webservices.vendor.example/ResolutionService/2003/10'><sat:instanceName>{0}</sat:instanceName></sat:QueryInstance></soap:Body></soap:Envelope>", SecurityElement.Escape(instanceName));

      return sb.ToString();
    }

    protected override void ProcessResponse(string response) {

      // Result starts true and is cleared by the catch below, so any exception while parsing or
      // reading a node marks the whole reply as failed.
      result = true;

      try {

        //
        // Build the XMLDocument
        //
        XmlDocument doc = new XmlDocument();
        // With no resolver, LoadXml does not fetch external DTDs or entities named in the reply.
        doc.XmlResolver = null;
        doc.LoadXml(response);

        //
        // Build the NameSpaceManager so we can search for nodes
        //
        XmlNamespaceManager nsMgr = new XmlNamespaceManager(doc.NameTable);
        nsMgr.AddNamespace("soap","http://schemas.xmlsoap.org/soap/envelope/");
        nsMgr.AddNamespace("sat","http://webservices.vendor.example/ResolutionService/2003/10");
      
        //
        // find the top of tree
        //
        XmlElement rootNode=doc.DocumentElement;

        // SelectSingleNode returns null for a missing element, so the InnerText read throws and
        // lands in the catch; the same holds for every lookup below.
        XmlElement instanceNode=(XmlElement)rootNode.SelectSingleNode("/soap:Envelope/soap:Body/sat:QueryInstanceResponse/sat:instance/sat:instanceName",nsMgr);
        instance.instanceName = instanceNode.InnerText;
        //
        // Major version
        //

        XmlElement majorVersionNode=(XmlElement)rootNode.SelectSingleNode("/soap:Envelope/soap:Body/sat:QueryInstanceResponse/sat:instance/sat:version/sat:majorVersion",nsMgr);
        // int.Parse throws on non-numeric or out-of-range text, which also sets Result to false.
        instance.version.majorVersion = int.Parse(majorVersionNode.InnerText);

        //
        // Minor version
        //
        XmlElement minorVersionNode=(XmlElement)rootNode.SelectSingleNode("/soap:Envelope/soap:Body/sat:QueryInstanceResponse/sat:instance/sat:version/sat:minorVersion",nsMgr);
        instance.version.minorVersion = int.Parse(minorVersionNode.InnerText);
      
        //
        // Micro version
        //
        XmlElement microVersionNode=(XmlElement)rootNode.SelectSingleNode("/soap:Envelope/soap:Body/sat:QueryInstanceResponse/sat:instance/sat:version/sat:microVersion",nsMgr);
        instance.version.microVersion = int.Parse(microVersionNode.InnerText);

        //
        // port number
        //
        XmlElement portNumberNode=(XmlElement)rootNode.SelectSingleNode("/soap:Envelope/soap:Body/sat:QueryInstanceResponse/sat:instance/sat:portNumber",nsMgr);
        instance.portNumber = int.Parse(portNumberNode.InnerText);
      
      } catch {
        result = false;
      }
    }

    public bool Result {
      get {
        return result;
      }
    }

    public InstanceProfile Instance {
      get {
        return instance;
      }
    }
  }
}
