using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace selroTo.ResolutionService
{
  public abstract class Operation
  {
    /// <summary>
    /// Sends one ASCII request datagram and blocks up to 10 seconds for one reply datagram, then
    /// hands it to ProcessResponse.
    /// </summary>
    public void Execute(Socket socket) {

      string request = GenerateRequest();

      byte[] outBuff = Encoding.ASCII.GetBytes(request);

      //
      // send it
      //
      socket.Send(outBuff);

      //
      // wait for a response
      //
      EndPoint receiveEndPoint = new IPEndPoint(IPAddress.Any,0);

      //
      // get the receive buffer size
      //
      byte[] receiveBufferSize = socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 4);
      // Sizes the buffer to the socket receive buffer so a whole datagram fits.
      int bufferSize = BitConverter.ToInt32(receiveBufferSize, 0);

      byte[] inBuff = new byte[bufferSize];

      //
      // Specifying whether or not we wait will change where the udp protocol exceptions
      // are reported. If we don't wait, we'll always get no exceptions even when there are
      // really errors. Then the failure will occur at receive time.
      //
      socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 10000);

      //
      // get the response
      //
      int receiveLen = socket.ReceiveFrom(inBuff, ref receiveEndPoint);

      // Decodes only the received bytes, not the whole buffer.
      string response = Encoding.ASCII.GetString(inBuff, 0, receiveLen);

      ProcessResponse(response);

    }

    protected abstract string GenerateRequest();


    protected abstract void ProcessResponse(string response);

  }
}
