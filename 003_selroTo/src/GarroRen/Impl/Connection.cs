using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.IO;
using selroTo.Tcp.RW;

namespace selroTo.GarroRen.Impl
{
    /// <summary>
    /// Owns one TCP connection to the server. All protocol traffic goes through the Reader and
    /// Writer built over this socket.
    /// </summary>
    public class TcpConnection : IDisposable
    {
        private Socket socket;
        private IPAddress hostAddress;

        private NetworkStream socketStream;
        private BinaryReader binaryReader;
        private BufferedStream sendBufferedStream;
        private BufferedStream recvBufferedStream;
        private BinaryWriter binaryWriter;
        private Reader reader;
        private Writer writer;

        private bool disposed;

        /// <summary>
        /// A full host "host:port" names the server's port: the host is left without it, and the
        /// port takes it. Any other host stays as it is, and so does the port.
        /// </summary>
        internal static void SplitPort(ref string host, ref int port)
        {
            int colon = host.LastIndexOf(':'), hostPort;
            if (colon > 0 && int.TryParse(host.Substring(colon + 1), out hostPort))
            {
                port = hostPort;
                host = host.Substring(0, colon);
            }
        }

        public TcpConnection(string fullHost, int port)
        {
            SplitPort(ref fullHost, ref port);
            IPHostEntry hostEntry = Dns.GetHostEntry(fullHost);

            // Find an IPv4 address
            for (int i = 0; i <= hostEntry.AddressList.GetUpperBound(0); i++)
            {
                // The socket below is created for IPv4 only, so the first InterNetwork address is
                // used and any later ones are ignored.
                if (hostEntry.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                {
                    this.hostAddress = hostEntry.AddressList[i];
                    break;
                }
            }

            IPEndPoint endPoint = new IPEndPoint(hostAddress, port);
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.Connect(endPoint);
            // The stream does not own the socket. Closing the socket in Dispose is what ends the
            // connection.
            this.socketStream = new NetworkStream(socket,false);

            // ISO-8859-1 maps each character from 0 to 255 to exactly one byte, so text read and
            // written by the binary reader and writer takes one byte per character.
            Encoding encoding = Encoding.GetEncoding("ISO-8859-1");

            // The receive buffer is sized to the OS receive buffer, read as a 4-byte int. For
            // example, an option value of 8192 gives an 8192-byte read buffer.
            byte[] bChunk = socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveBuffer, 4);
            int chunkSize = BitConverter.ToInt32(bChunk, 0);

            this.recvBufferedStream = new BufferedStream(socketStream, chunkSize);
            this.binaryReader = new BinaryReader(recvBufferedStream, encoding);

            // The send buffer is sized the same way. Bytes written stay in this buffer until it
            // fills or is flushed.
            bChunk = socket.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendBuffer, 4);
            chunkSize = BitConverter.ToInt32(bChunk, 0);
            
            this.sendBufferedStream = new BufferedStream(socketStream, chunkSize);
            this.binaryWriter = new BinaryWriter(sendBufferedStream, encoding);

            reader = new Reader(binaryReader);
            writer = new Writer(binaryWriter);
        }

        ~TcpConnection()
        {
            Dispose(false);
        }

        /// <summary>
        /// Implement IDisposable.
        /// Do not make this method virtual.
        /// A derived class should not be able to override this method.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Take yourself off the Finalization queue
            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the 
        // runtime from inside the finalizer and you should not reference 
        // other objects. Only unmanaged resources can be disposed.
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                if (this.socket != null)
                {
                    // Setting the field to null stops a second Dispose call from closing it again.
                    socket.Close();
                    socket = null;
                }
            }
            disposed = true;
        }

        public IPAddress HostAddress
        {
            get
            {
                return this.hostAddress;
            }
        }

        public Reader Reader
        {
            get
            {
                return reader;
            }
        }

        public Writer Writer
        {
            get
            {
                return writer;
            }
        }
    }
}
