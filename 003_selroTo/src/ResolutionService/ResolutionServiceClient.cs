/*
 * Looks up the port of a named instance. It resolves the machine, sends one QueryInstance datagram
 * to the resolution service port, and returns the reported port, or 0 when the reply could not be
 * read.
 */
using System.Net;
using System.Net.Sockets;


namespace  selroTo.ResolutionService
{
  public class ResolutionServiceClient
  {
    public static int DiscoverPortNumber(string machineName, int resolutionServicePortNumber, string instanceName) {
      Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);

      try {
        //
        // get the IP address for the machine we'll be probing
        //
        IPHostEntry entry = Dns.GetHostEntry(machineName);
        IPAddress ipAddress = null;

        // Takes the first IPv4 address in the host entry; IPv6 entries are skipped because the
        // socket is InterNetwork only.
        for (int i = 0; i <= entry.AddressList.GetUpperBound(0); i++) {
          if (entry.AddressList[i].AddressFamily == AddressFamily.InterNetwork) {
            ipAddress = entry.AddressList[i];
            break;
          }
        }
        IPEndPoint ipEndPoint = new IPEndPoint(ipAddress, resolutionServicePortNumber);

        socket.Connect(ipEndPoint);

        //
        // send it off
        //
        QueryInstanceOperation op = new QueryInstanceOperation(instanceName);
        op.Execute(socket);

        if (op.Result)
          return op.Instance.portNumber;

        return 0;

      } finally {
        socket.Close();
      }

    }
  }
}
