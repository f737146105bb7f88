/*
 * Client-side operations for database-wide work: status queries, exports and imports of metadata,
 * fact data, XML and the transaction log, and single-cell reads. The simple classes exchange a
 * short request and reply over the main connection through Output and Input. The export and import
 * classes add a second phase. After a successful first reply, the server sends a ushort port, and
 * the client opens a new TCP socket to the same host on that port and streams data over it. The
 * client then reads a closing status from the main connection. A client-side exception in that
 * phase overrides the server's status and clears the server-side error flag.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using System.Net;
using System.Net.Sockets;
using selroTo.GarroRen.Impl;
using selroTo.Api;
using selroTo.GarroRen;
using selroTo.ProxyObjects;

namespace selroTo.Tcp.Operations
{
	public class GetDatabaseRtInfoOperation : Operation
	{
		bool result;
		RtInfo rtInfo;

		public GetDatabaseRtInfoOperation()
			: base(OperationCode.DO_GETUPDEINFO)
		{
		}

		protected override void Output(Writer writer)
		{
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			// RtInfo is read from the reply only after a true flag, so after false it keeps its
			// default value.
			if (result == true)
			{
				rtInfo = reader.ReadRtInfo();
			}
		}
		
		public bool Result
		{
			get
			{
				return result;
			}
		}
		public RtInfo RtInfo
		{
			get
			{
				return rtInfo;
			}
		}


	}

	/// <summary>
	/// Sends the requested RtConnectType as the whole payload and reads back a single boolean.
	/// </summary>
	public class IsRtConnectionOpenOperation : Operation
	{
		private readonly RtConnectType rtConnectType;
		bool result;

		public IsRtConnectionOpenOperation(RtConnectType rtConnectType)
			: base(OperationCode.DO_ISRTCONNECTIONOPEN)
		{
			this.rtConnectType = rtConnectType;
		}

		protected override void Output(Writer writer)
		{
			writer.Write(rtConnectType);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
		}
		
		public bool Result
		{
			get
			{
				return result;
			}
		}
	}

	/// <summary>
	/// The request has no payload, and Result holds the server's one boolean reply.
	/// </summary>
	public class RtMetaRecExistsOperation : Operation
	{
		bool result;

		public RtMetaRecExistsOperation()
			: base(OperationCode.DO_RTMETARECORDSEXISTS)
		{
		}

		protected override void Output(Writer writer)
		{
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
		}
		
		public bool Result
		{
			get
			{
				return result;
			}
		}
	}

	/// <summary>
	/// Streams an XML export into m_outStream. The request is not sent through Output; Execute
	/// writes it itself, with the opaque parameter bytes in place of a typed payload.
	/// </summary>
	public class DbExportToXMLOperation : Operation
	{

		protected readonly byte[] m_bytesParams;
		protected bool m_result;
		protected string	m_strErrorMessage;
		/// <summary>
		/// Starts true and turns false only when the client side of the transfer throws, so it says
		/// something only when Result is false.
		/// </summary>
		protected bool m_bServerSideError;

		protected Stream m_outStream;
		protected SocketStream.CancelationFn m_fnCancelation;
		protected object m_objCancelationCtl;

		public DbExportToXMLOperation(byte[] bytesParams, Stream outStream, SocketStream.CancelationFn fnCancelation, object objCancelationCtl)
			: base(OperationCode.DO_EXPORTTOXML)
		{
			m_bytesParams = bytesParams;
			m_outStream = outStream;
			m_fnCancelation = fnCancelation;
			m_objCancelationCtl = objCancelationCtl;
			m_bServerSideError = true;
		}

		/// <summary>
		/// Output and Input are empty because Execute writes the request and reads every reply
		/// itself.
		/// </summary>
		protected override void Output(Writer writer)
		{
		}

		protected override void Input(Reader reader)
		{
		}

		public override void Execute(TcpConnection connection, ConnectionContext context)
		{
			// Writes the header by hand: code, context, then the parameter bytes through
			// WriteString. The flush makes the server see the request before the client blocks on
			// its reply.
			connection.Writer.Write(Code);
			connection.Writer.Write(context);
			connection.Writer.WriteString (m_bytesParams);
			connection.Writer.Flush ();
			m_result = connection.Reader.ReadBoolean ();
			// A false first reply carries an error text and no port, so Execute returns before
			// trying to read one.
			if (!m_result) {
				errorMessage = connection.Reader.ReadString ();
				return;
			}
			// The server names a port for the data transfer, and the client connects back to the
			// same host address on it.
			ushort socketNumber = connection.Reader.ReadUInt16 ();
			IPEndPoint remoteEndPoint = new IPEndPoint (connection.HostAddress, socketNumber);
			Exception exception = null;
			try {
				using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)) {
					socket.Connect (remoteEndPoint);
					SocketStream stream = new SocketStream (socket, m_fnCancelation, m_objCancelationCtl, null, null);
					int sizeOfBuffer = 16384;
					byte[] buffer = new byte[sizeOfBuffer];

					int size = sizeOfBuffer;
					// size starts at the buffer length only so the loop is entered; the loop ends
					// once a read returns 0. Each chunk goes to m_outStream when one was given;
					// otherwise it is read and dropped. If 40,000 bytes arrive in full chunks, the
					// reads return 16384, 16384, 7232 and then 0.
					while (size > 0) {
						size = stream.Read (buffer, 0, sizeOfBuffer);
						if (m_outStream != null) {
							m_outStream.Write (buffer, 0, size);
						}
					}
				}
			} catch (Exception err) {
				// The failure is kept rather than thrown, so the closing status below is still
				// read from the main connection and both channels stay in step.
				exception = err;
				m_bServerSideError = false;
			}
			// Closing status, read after the using block has closed the data socket. A false value
			// is followed by another error string.
			m_result = connection.Reader.ReadBoolean ();
			if (!m_result) {
				errorMessage = connection.Reader.ReadString ();
			}
			// A client-side exception wins over what the server reported: Result becomes false and
			// the exception message replaces the server text.
			if (exception != null) {
				m_result = false;
				errorMessage = exception.Message;
			}
		}

		// ---------------------------------
		// Properties

		public bool Result {
			get {
				return m_result;
			}
		}

		// ---------------------------------
		// Methods

		public bool IsServerSideError ()
		{
			return m_bServerSideError;
		}

	}

	/// <summary>
	/// Exports metadata as delimited text into m_outStream. The request goes out through Output and
	/// base.Execute, followed by the same port-and-stream transfer as the XML export.
	/// </summary>
	public class DbExportMetadataOperation : Operation
	{

		protected char m_delimiter;
		protected int m_attribute;
		protected int[] m_dimensions;
		protected int[] m_cubes;

		protected bool m_result;
		protected string	m_strErrorMessage;
		protected bool m_bServerSideError;

		protected Stream m_outStream;
		protected SocketStream.CancelationFn m_fnCancelation;
		protected object m_objCancelationCtl;

		public DbExportMetadataOperation (Stream outStream, char delimiter, int attribute, int[] dimensions, int[] cubes, 
			SocketStream.CancelationFn fnCancelation, object objCancelationCtl)
			: base(OperationCode.DO_EXPORTMETADATA)
		{
			m_outStream = outStream;
			m_delimiter = delimiter;
			m_attribute = attribute;
			m_dimensions = dimensions;
			m_cubes = cubes;

			m_fnCancelation = fnCancelation;
			m_objCancelationCtl = objCancelationCtl;
			m_bServerSideError = true;
		}

		/// <summary>
		/// Builds the id arrays by casting each dimension and cube to InternalObject and narrowing
		/// InternalId to int. An element of another type makes the cast throw InvalidCastException.
		/// </summary>
		public DbExportMetadataOperation(Stream outStream, ProxyObjects.ExportMetaDataInfo exportParams, 
			SocketStream.CancelationFn fnCancelation, object objCancelationCtl)
			: base(OperationCode.DO_EXPORTMETADATA)
		{
			m_outStream = outStream;
			m_delimiter = exportParams.Delimiter;
			m_attribute = (int)exportParams.Attribute;

			m_dimensions = new int[exportParams.Dimensions.Count];
			for (int i = 0; i < m_dimensions.Length; i++) {
				m_dimensions [i] = (int)((InternalObject)exportParams.Dimensions [i]).InternalId;
			}

			m_cubes = new int[exportParams.Cubes.Count];
			for (int i = 0; i < m_cubes.Length; i++) {
				m_cubes [i] = (int)((InternalObject)exportParams.Cubes [i]).InternalId;
			}

			m_fnCancelation = fnCancelation;
			m_objCancelationCtl = objCancelationCtl;
			m_bServerSideError = true;
		}

		protected override void Output(Writer writer)
		{
			// Field order is delimiter byte, attribute, dimension ids, cube ids. Convert.ToByte
			// throws OverflowException for a delimiter above 255.
			writer.Write (Convert.ToByte (m_delimiter));
			writer.Write (m_attribute);
			writer.Write(m_dimensions);
			writer.Write (m_cubes);
		}

		protected override void Input(Reader reader)
		{
			// Reads a status flag and, when it is false, an error string. Execute also calls this
			// directly to read the closing status.
			m_result = reader.ReadBoolean();
			if (!m_result) {
				errorMessage = reader.ReadString ();
			}
		}

		public override void Execute(TcpConnection connection, ConnectionContext context)
		{
			// Result reads m_result, which Input sets. When it is false, no port is read and the
			// transfer is skipped.
			base.Execute(connection, context);
			if (!Result)
				return;

			ushort socketNumber = connection.Reader.ReadUInt16();
			IPEndPoint remoteEndPoint = new IPEndPoint(connection.HostAddress, socketNumber);
			Exception exception = null;
			try
			{
				using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
				{
					socket.Connect(remoteEndPoint);
					SocketStream stream = new SocketStream(socket, m_fnCancelation, m_objCancelationCtl, null, null);

					int sizeOfBuffer = 16384;
					byte[] buffer = new byte[sizeOfBuffer];

					int size = sizeOfBuffer;
					while (size > 0)
					{
						size = stream.Read(buffer, 0, sizeOfBuffer);
						if (m_outStream != null)
						{
							m_outStream.Write(buffer, 0, size);
						}
					}
				}
			}
			catch (Exception err)
			{
				exception = err;
				m_bServerSideError = false;
			}
			// Reuses Input for the closing status on the main connection, which overwrites
			// m_result from the first reply.
			this.Input(connection.Reader);
			if (exception != null)
			{
				m_result = false;
				errorMessage = exception.Message;
			}
		}

		// ---------------------------------
		// Properties

		public bool Result {
			get {
				return m_result;
			}
		}

		public bool IsServerSideError {
			get {
				return m_bServerSideError;
			}
		}
	}

	/// <summary>
	/// Shared import flow for delimited metadata and fact data. It uploads inStream over a data
	/// socket, then copies the server's log output into logStream until a read returns 0. Finally
	/// it reads the count of imported values and a closing status. Subclasses choose the operation
	/// code and may extend Output.
	/// </summary>
	public class DbBaseImportDataOperation : Operation
	{
		private const int buffer_length = 16384;

		protected bool result;
		protected char delimiter;
		protected Stream inStream;
		protected Stream logStream;
		protected object objCancelationCtl;
		/// <summary>
		/// Stays -1 until a transfer has run, and also stays -1 after a false first reply, because
		/// Execute returns before the count is read.
		/// </summary>
		private int countImportedValues = -1;

		/// <summary>
		/// True unless the client side of the transfer throws, the same rule as in the export
		/// classes.
		/// </summary>
		protected bool isServerSideError = true;

		public DbBaseImportDataOperation(Stream inStream, Stream logStream, char delimiter, 
			SocketStream.CancelationFn fnCancelation, 
			object objCancelationCtl, 
			OperationCode code)
			: base(code, fnCancelation)
		{
			this.inStream = inStream;
			this.logStream = logStream;
			this.delimiter = delimiter;
			this.objCancelationCtl = objCancelationCtl;
		}

		// Properties
		public bool Result
		{
			get
			{
				return result;
			}
		}
		public bool IsServerSideError
		{
			get
			{
				return isServerSideError;
			}
		}
		public int CountImportedValues
		{
			get
			{
				return countImportedValues;
			}
		}

		public override void Execute(TcpConnection connection, ConnectionContext context)
		{
			base.Execute(connection, context);
			if (!Result)
				return;

			ushort socketNumber = connection.Reader.ReadUInt16();
			IPEndPoint remoteEndPoint = new IPEndPoint(connection.HostAddress, socketNumber);
			string clientErrorMessage = null;

			try
			{
				using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
				{
					socket.Connect(remoteEndPoint);
					// Read cancellation goes through LoggingCancelationFn and write cancellation
					// through ImportCancelationFn. The stream itself is set as the write control
					// object because ImportCancelationFn casts its argument to SocketStream in
					// order to drain it.
					SocketStream ReadWriteSocketStream = new SocketStream(socket, LoggingCancelationFn, null, ImportCancelationFn, null);
					ReadWriteSocketStream.SetWriteCancelCtl(ReadWriteSocketStream);

					byte[] buffer = new byte[buffer_length];
					int size = buffer_length;
					// A zero-byte read is taken as the end of input.
					while (size > 0)
					{
						// A read of 0 ends the loop, and empty chunks are never written, so the
						// only zero-length write is the end marker below.
						size = inStream.Read(buffer, 0, buffer_length);
						if (size != 0)
						{
							ReadWriteSocketStream.Write(buffer, 0, size);
						}
					}
					// send eos
					ReadWriteSocketStream.Write(buffer, 0, 0);

					// Collects the server log until a read returns 0. Cancellation is checked on
					// every pass, including passes where Poll finds nothing, so a cancel is
					// noticed even while the server is silent.
					while (true)
					{
						if (!LoggingCancelationFn(this))
						{
							ReadWriteSocketStream.RaiseOperationCanceledException();
						}
						try
						{
							// A short poll sends the loop back to the cancellation check instead
							// of blocking in Read.
							if (!ReadWriteSocketStream.Poll(1, SelectMode.SelectRead))
							{
								continue;
							}
						}
						catch (SocketException err)
						{
							// Error code 10035 means try the poll again; any other socket error
							// leaves the loop and is caught below as a client-side failure.
							if (err.ErrorCode == 10035)
							{
								continue;
							}
							else
							{
								throw;
							}
						}
						size = ReadWriteSocketStream.Read(buffer, 0, buffer_length);
						if (logStream != null)
						{
							// The chunk is logged before the size test, so the final read adds a
							// 0-byte write to logStream.
							logStream.Write(buffer, 0, size);
						}
						if (size == 0)
						{
							break;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Records the client failure but carries on, so the count and the closing status
				// are still read from the main connection.
				result = false;
				isServerSideError = false;
				errorMessage = ex.Message;
				clientErrorMessage = ex.Message;
			}
			// The server sends the count of imported values before the closing status. It is read
			// even after a client-side failure, which keeps the main connection in step.
			countImportedValues = connection.Reader.ReadInt32();

			this.Input(connection.Reader);
			// A client-side error overrides the server's closing status and message.
			if (clientErrorMessage != null)
			{
				result = false;
				errorMessage = clientErrorMessage;
			}
		}

		protected override void Output(Writer writer)
		{
			// The base request is only the delimiter as one byte; Convert.ToByte throws for
			// characters above 255.
			writer.Write(Convert.ToByte(delimiter));
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			if (!result)
			{
				errorMessage = reader.ReadString();
			}
		}

		/// <summary>
		/// Write-side cancel hook. It returns false as soon as the caller's cancel function returns
		/// false. Otherwise it drains, with zero-timeout polls, whatever the server has already
		/// sent into logStream, so log output is captured while the upload is still running, and
		/// then returns true.
		/// </summary>
		protected bool ImportCancelationFn(object obj)
		{
			if (fnCancelation != null && !fnCancelation(this.objCancelationCtl))
			{
				return false;
			}
			int sizeOfBuffer = buffer_length;
			byte[] buffer = new byte[sizeOfBuffer];
			SocketStream socket = obj as SocketStream;
			while (socket.Poll(0, SelectMode.SelectRead))
			{
				if (fnCancelation != null && !fnCancelation(this.objCancelationCtl))
				{
					return false;
				}
				int size;
				try
				{
					size = socket.Read(buffer, 0, sizeOfBuffer);
				}
				catch (SocketException err)
				{
					// Error code 10035 skips to the next poll; any other socket error propagates
					// out of the hook.
					if (err.ErrorCode == 10035)
					{
						continue;
					}
					else
					{
						throw;
					}
				}
				if (logStream != null)
				{
					logStream.Write(buffer, 0, size);
				}
			}
			return true;
		}

		/// <summary>
		/// Read-side cancel hook. It ignores its argument and returns false only when the caller's
		/// cancel function, given objCancelationCtl, returns false; with no cancel function it
		/// returns true.
		/// </summary>
		protected bool LoggingCancelationFn(object obj)
		{
			if (fnCancelation != null && !fnCancelation(this.objCancelationCtl))
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Metadata import, using the base Output (delimiter only) and the base flow under the metadata
	/// import code.
	/// </summary>
	public class DbImportMetaDataOperation : DbBaseImportDataOperation
	{
		public DbImportMetaDataOperation(Stream inStream, Stream logStream, char delimiter,
			SocketStream.CancelationFn fnCancelation, object objCancelationCtl)
			: base(inStream, logStream, delimiter, fnCancelation, objCancelationCtl, OperationCode.DO_DBIMPORT_METADATA)
		{
		}
	}

	/// <summary>
	/// Fact-data import. The delimiter comes from importInfo, and Output appends the target cube,
	/// the operation and the destination dimensions.
	/// </summary>
	public class DbImportFactDataOperation : DbBaseImportDataOperation
	{
		private Api.ImportFactDataInfo importInfo;

		public DbImportFactDataOperation(Stream inputStream, Stream logStream, Api.ImportFactDataInfo importInfo,
			SocketStream.CancelationFn fnCancelation, object objCancelationCtl) 
			: base(inputStream, logStream, importInfo.Delimiter, fnCancelation, objCancelationCtl, OperationCode.DO_DBIMPORT_FACTDATA)
		{
			this.importInfo = importInfo;
		}


		protected override void Output(Writer writer)
		{
			base.Output(writer);
			// -1 marks the end of the dimension list and is written in every branch, so the
			// request always ends the same way.
			int end = -1;
			if (importInfo != null)
			{
				writer.Write(((GarroRen.InternalObject)importInfo.Cube).InternalId);
				// The Operation value is narrowed to ushort on the wire.
				writer.Write((ushort)importInfo.Operation);
				if (importInfo.DestinationDimensions.Count > 0)
				{
					foreach (Api.DestinationDimensionInfo dim in importInfo.DestinationDimensions)
					{
						writer.Write(((GarroRen.InternalObject)dim.Dimension).InternalId);
						writer.Write((int)dim.ImportType);
						// Flag byte 0 means an exclusion list follows as a count and member ids; 1
						// means there is none. For one dimension with two excluded members the
						// tail reads: dimension id, import type, 0, 2, id1, id2, -1.
						if (dim.ExludeMembers.Count != 0)
						{
							writer.Write((byte)0);
							writer.Write(dim.ExludeMembers.Count);
							// The collection is walked as a plain IEnumerable, and each element is
							// cast to Api.CubeMember to get its Id.
							foreach (Meta member in (System.Collections.IEnumerable)dim.ExludeMembers)
							{
								writer.Write(((Api.CubeMember)member).Id);
							}
						}
						else
						{
							writer.Write((byte)1);
						}

					}
					writer.Write(end);
				}
				else
				{
					writer.Write(end);
				}
			}
			else
			{
				writer.Write(end);
			}
		}

	}

	/// <summary>
	/// Imports XML. Like the XML export, it writes its own request with opaque parameter bytes. It
	/// then uploads m_inputStream over a data socket and copies the server log into
	/// m_outputLogStream, polling the raw Socket where the base import class uses SocketStream.
	/// </summary>
	public class DbImportFromXMLOperation : Operation
	{
		
		protected readonly byte[] m_bytesParams;
		protected bool m_result;
		protected bool m_bServerSideError;

		protected Stream m_inputStream;
		protected Stream m_outputLogStream;
		protected SocketStream.CancelationFn m_fnCancelation;
		protected object m_objCancelationCtl;

		public DbImportFromXMLOperation(byte[] bytesParams, Stream inputStream, Stream outputLogStream,
			SocketStream.CancelationFn fnCancelation, object objCancelation)
			: base(OperationCode.DO_IMPORTFROMXML)
		{
			m_bytesParams = bytesParams;
			m_inputStream = inputStream;
			m_fnCancelation = fnCancelation;
			m_objCancelationCtl = objCancelation;
			m_outputLogStream = outputLogStream;
			m_bServerSideError = true;
		}

		protected override void Output(Writer writer)
		{
		}

		protected override void Input(Reader reader)
		{
		}

		public override void Execute(TcpConnection connection, ConnectionContext context)
		{
			connection.Writer.Write(Code);
			connection.Writer.Write(context);
			connection.Writer.WriteString (m_bytesParams);
			connection.Writer.Flush ();
			m_result = connection.Reader.ReadBoolean ();
			if (!m_result) {
				errorMessage = connection.Reader.ReadString ();
				return;
			}
			ushort socketNumber = connection.Reader.ReadUInt16 ();
			IPEndPoint remoteEndPoint = new IPEndPoint (connection.HostAddress, socketNumber);
			Exception exception = null;
			try {
				using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)) {
					socket.Connect (remoteEndPoint);
					// Read cancellation is LoggingCancelationFn with this as control. Write
					// cancellation is ImportCancelationFn with the raw socket, which that method
					// casts back to Socket to drain.
					SocketStream stream = new SocketStream (socket, LoggingCancelationFn, this, 
						ImportCancelationFn, socket);
					int sizeOfBuffer = 16384;
					byte[] buffer = new byte[sizeOfBuffer];

					// send file
					int size = sizeOfBuffer;
					while (size > 0) {
						size = m_inputStream.Read (buffer, 0, sizeOfBuffer);
						if (size != 0) {
							stream.Write (buffer, 0, size);
						}
					}
					// send eos
					stream.Write (buffer, 0, 0);

					// read log
					while(true)
					{
						if (!LoggingCancelationFn(this))
						{
							stream.RaiseOperationCanceledException();
						}
						int length = 0;
						try
						{
							// Socket.Poll waits at most 1 microsecond, so the loop returns quickly
							// to the cancellation check.
							if (!socket.Poll(1, SelectMode.SelectRead))
							{
								continue;
							}
							// Reads no more than Available, capped at the buffer size. With 20,000
							// bytes pending, length is 16384 on this pass and the rest comes on
							// later passes.
							length = socket.Available;
							if (length > sizeOfBuffer)
							{
								length = sizeOfBuffer;
							}
						}
						catch (SocketException err)
						{
							if (err.ErrorCode == 10035)
							{
								continue;
							}
							else
							{
								throw;
							}
						}
						size = stream.Read(buffer, 0, length);
						if (m_outputLogStream != null)
						{
							m_outputLogStream.Write(buffer, 0, size);
						}
						if (size == 0)
						{
							break;
						}
					}
				}
			} catch (Exception err) {
				exception = err;
				m_bServerSideError = false;
			}
			// Unlike the base import flow, no count precedes the closing status here.
			m_result = connection.Reader.ReadBoolean ();
			if (!m_result) {
				errorMessage = connection.Reader.ReadString ();
			}
			if (exception != null) {
				m_result = false;
				errorMessage = exception.Message;
			}
		}

		// ---------------------------------
		// Properties

		public bool Result {
			get {
				return m_result;
			}
		}

		// ---------------------------------
		// Methods

		public bool IsServerSideError ()
		{
			return m_bServerSideError;
		}

		/// <summary>
		/// Draining hook like the one in the base import class, but it reads straight from the
		/// Socket with Receive, sized by Available capped at 16384.
		/// </summary>
		protected bool ImportCancelationFn (object objCancelationCtl)
		{
			if (m_fnCancelation != null && !m_fnCancelation (m_objCancelationCtl)) {
				return false;
			}
			int sizeOfBuffer = 16384;
			byte[] buffer = new byte[sizeOfBuffer];
			Socket socket = objCancelationCtl as Socket;
			while (socket.Poll (0, SelectMode.SelectRead)) {
				if (m_fnCancelation != null && !m_fnCancelation (m_objCancelationCtl)) {
					return false;
				}
				int length = socket.Available;
				if (length > sizeOfBuffer) {
					length = sizeOfBuffer;
				}
				try {
					length = socket.Receive (buffer, 0, length, SocketFlags.None);
				} catch (SocketException err) {
				if (err.ErrorCode == 10035) {
						continue;
					} else {
						throw;
					}
				}
				if (m_outputLogStream != null) {
					m_outputLogStream.Write (buffer, 0, length);
				}
			}
			return true;
		}

		protected bool LoggingCancelationFn (object objCancelationCtl)
		{
			if (m_fnCancelation != null && !m_fnCancelation (m_objCancelationCtl)) {
				return false;
			}
			return true;
		}

	}

	/// <summary>
	/// Exports transaction log entries between two int times, filtered by cube and user names, over
	/// the same two-phase port transfer as the metadata export.
	/// </summary>
	public class DbExportTransLogOperation : Operation
	{

		protected int m_theStartTime;
		protected int m_theEndTime;
		protected bool m_result;
		protected string	m_strErrorMessage;
		protected bool m_bServerSideError;

		protected Stream m_outStream;
		protected SocketStream.CancelationFn m_fnCancelation;
		protected object m_objCancelationCtl;

		// Arrays
		// cubes
		protected string[] m_strCubeArray = new string[0];
		// users
		protected string[] m_strUserArray = new string[0];

		public DbExportTransLogOperation(Stream outStream, int dtStartTime, int dtEndTime,
			string[] CubeArray, string[] UserArray, 
			SocketStream.CancelationFn fnCancelation, object objCancelationCtl)
			: base(OperationCode.DO_EXPORTTRANSLOG)
		{
			m_outStream = outStream;
			m_theStartTime = dtStartTime;
			m_theEndTime = dtEndTime;

			m_strCubeArray = CubeArray;
			m_strUserArray = UserArray;
			
			m_fnCancelation = fnCancelation;
			m_objCancelationCtl = objCancelationCtl;
			m_bServerSideError = true;
		}

		public DbExportTransLogOperation(Stream outStream, Api.ExportTransactionLogInfo exportParams, 
			SocketStream.CancelationFn fnCancelation, object objCancelationCtl)
			: base(OperationCode.DO_EXPORTTRANSLOG)
		{
			m_outStream = outStream;
			m_theStartTime = exportParams.StartTime;
			m_theEndTime = exportParams.EndTime;

			// Cube and user names are copied into arrays in list order.
			m_strCubeArray = exportParams.Cubes.ToArray();
			m_strUserArray = exportParams.Users.ToArray();

			m_fnCancelation = fnCancelation;
			m_objCancelationCtl = objCancelationCtl;
			m_bServerSideError = true;
		}

		protected override void Output(Writer writer)
		{
			// Field order is start time, end time, cube names, user names.
			writer.Write (m_theStartTime);
			writer.Write (m_theEndTime);
			writer.Write (m_strCubeArray);
			writer.Write (m_strUserArray);
		}

		protected override void Input(Reader reader)
		{
			m_result = reader.ReadBoolean();
			if (!m_result) {
				errorMessage = reader.ReadString ();
			}
		}

		public override void Execute(TcpConnection connection, ConnectionContext context)
		{
			base.Execute(connection, context);
			if (!Result)
				return;

			ushort socketNumber = connection.Reader.ReadUInt16();
			IPEndPoint remoteEndPoint = new IPEndPoint(connection.HostAddress, socketNumber);
			Exception exception = null;
			try
			{
				using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
				{
					socket.Connect(remoteEndPoint);
					SocketStream stream = new SocketStream(socket, m_fnCancelation, m_objCancelationCtl, null, null);

					int sizeOfBuffer = 16384;
					byte[] buffer = new byte[sizeOfBuffer];

					int size = sizeOfBuffer;
					while (size > 0)
					{
						size = stream.Read(buffer, 0, sizeOfBuffer);
						if (m_outStream != null)
						{
							m_outStream.Write(buffer, 0, size);
						}
					}
				}
			}
			catch (Exception err)
			{
				exception = err;
				m_bServerSideError = false;
			}
			// The closing status is read through Input again once the data socket has closed.
			this.Input(connection.Reader);
			if (exception != null)
			{
				m_result = false;
				errorMessage = exception.Message;
			}
		}

		// ---------------------------------
		// Properties

		public bool Result {
			get {
				return m_result;
			}
		}
		public bool IsServerSideError {
			get {
				return m_bServerSideError;
			}
		}
	}
	
	/// <summary>
	/// The request has no payload, and Result is the single boolean reply.
	/// </summary>
	public class ReadFromLogTableOperation : Operation
	{
		bool result;

		public ReadFromLogTableOperation()
			: base(OperationCode.DO_READFROMLOGTABLE)
		{
		}

		protected override void Output(Writer writer)
		{
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
		}
		
		public bool Result
		{
			get
			{
				return result;
			}
		}
	}

	/// <summary>
	/// Reads one cell. It sends the cube name and the coordinate as member names, and receives a
	/// flag followed by a Variant only when the flag is true.
	/// </summary>
	public class OlapReadOperation : Operation
	{
		private readonly string cubeName;
		private readonly string[] factPoint;
		private bool result;
		private Variant factData;

		public OlapReadOperation(string cubeName, string[] factPoint)
			: base(OperationCode.DO_OLAPREAD)
		{
			this.cubeName = cubeName;
			this.factPoint = factPoint;
		}

		public OlapReadOperation(string cubeName, Api.Coordinate factPoint)
			: base(OperationCode.DO_OLAPREAD)
		{
			this.cubeName = cubeName;
			// One name per coordinate position in the same order, so a three-member coordinate
			// becomes a three-element name array.
			this.factPoint = new string[factPoint.Count];
			for (int i = 0; i < factPoint.Count; i++)
			{
				this.factPoint[i] = factPoint[i].Name;
			}
		}

		protected override void Output(Writer writer)
		{
			writer.Write(cubeName);
			writer.Write(factPoint);
		}

		protected override void Input(Reader reader)
		{
			result = reader.ReadBoolean();
			// FactData keeps its default after a false reply.
			if (result)
			{
				factData = reader.ReadVariant();
			}
		}

		public bool Result
		{
			get
			{
				return result;
			}
		}

		public Variant FactData
		{
			get
			{
				return factData;
			}
		}
	}
}
