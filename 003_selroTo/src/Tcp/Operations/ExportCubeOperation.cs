/*
 * Exports a cube's data into a caller-supplied stream over a second TCP connection. Output sends
 * the cube name and the transfer settings. After base.Execute, a nonzero record count means a port
 * number follows on the main connection. Data is then copied from a socket opened to that port on
 * the same host, and Input runs again to read the final count. Any exception during the transfer
 * zeroes the count and stores the exception message as the error.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.IO;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using selroTo.GarroRen.Impl;

namespace selroTo.Tcp.Operations
{
    public class ExportCubeOperation : Operation
	{
        #region Fields

        private readonly String cubeName;
        private readonly TransferCubeData transferCubeData;
        private readonly Stream outputStream;

		#endregion
		#region Return values

        private UInt32 recordCount;

		#endregion
		#region Constructor

		public ExportCubeOperation(String cubeName, 
            TransferCubeData transferCubeData,
            Stream outputStream)
            : base(OperationCode.DO_EXPORTCUBE)
		{
            // These checks throw NullReferenceException rather than ArgumentNullException, and an
            // empty cube name is rejected the same way as null.
            if (cubeName == null || cubeName.Length == 0)
                throw new NullReferenceException("cubeName cannot be null or empty.");
            if (transferCubeData == null)
                throw new NullReferenceException("transferCubeData cannot be null.");
            if (outputStream == null)
                throw new NullReferenceException("destStream cannot be null.");

            this.cubeName = cubeName;
            this.transferCubeData = transferCubeData;
            this.outputStream = outputStream;
		}
		#endregion
		#region Properties

        public UInt32 RecordCount { get { return recordCount; } }

        /// <summary>
        /// Success is derived from the count alone, so an export of zero records reports as
        /// failure.
        /// </summary>
        public bool Result { get { return recordCount != 0; } }

		#endregion
		#region Methods

        protected override void Output(Writer writer)
        {
            writer.Write(cubeName);
            writer.Write(transferCubeData);
        }

        public override void Execute(TcpConnection connection, ConnectionContext context)
        {
            base.Execute(connection, context);

            // Result reflects the count read during base.Execute, because nothing else sets
            // recordCount. Zero means the error text has already been read and no transfer port
            // follows.
            if (!this.Result)
                return;

            UInt16 transferPort = connection.Reader.ReadUInt16();
            IPEndPoint ipEndPoint = new IPEndPoint(connection.HostAddress, transferPort);

            try
            {
                using (Socket transferSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    transferSocket.Connect(ipEndPoint);

                    SocketStream transferStream = new SocketStream(transferSocket, null, null, null, null);

                    // Data is copied in chunks of 16,384 bytes until a read returns 0. That read
                    // ends the loop after a final zero-length write.
                    int bufferSize = 1024 * 16;

                    byte[] buffer = new byte[bufferSize];
                    int bytesRead = bufferSize;

                    while (bytesRead > 0)
                    {
                        bytesRead = transferStream.Read(buffer, 0, bufferSize);
                        this.outputStream.Write(buffer, 0, bytesRead);
                    }
                }

                // This second Input call reads the final record count and overwrites the first. A
                // zero here also reads the error string.
                this.Input(connection.Reader);
            }
            catch (Exception ex)
            {
                recordCount = 0;
                this.errorMessage = ex.Message;
            }
        }

        protected override void Input(Reader reader)
        {
            recordCount = reader.ReadUInt32();

            if (recordCount == 0)
                this.errorMessage = reader.ReadString();
        }
		#endregion	
    }
}
