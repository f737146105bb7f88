using System;
using System.Net.Sockets;

namespace selroTo.Tcp.RW
{
	/// <summary>
	/// The secondary ("bulk") socket of export and import. Raw bytes both ways, no framing: the
	/// sender ends its data by shutting down its sending side, so Read returns 0 at the end.
	/// Before each read and each written chunk the matching callback (if any) is asked whether to
	/// go on; false cancels the operation.
	/// </summary>
	public class SocketStream
	{
		/// <summary>
		/// Returns false to cancel; gets the control object given for its direction.
		/// </summary>
		public delegate bool CancelationFn(object cancelationCtl);

		private readonly Socket socket;
		private readonly CancelationFn readCancel;
		private readonly object readCancelCtl;
		private readonly CancelationFn writeCancel;
		private object writeCancelCtl;

		public SocketStream(Socket socket, CancelationFn readCancel, object readCancelCtl, CancelationFn writeCancel, object writeCancelCtl)
		{
			this.socket = socket;
			this.readCancel = readCancel;
			this.readCancelCtl = readCancelCtl;
			this.writeCancel = writeCancel;
			this.writeCancelCtl = writeCancelCtl;
		}

		public void SetWriteCancelCtl(object writeCancelCtl)
		{
			this.writeCancelCtl = writeCancelCtl;
		}

		/// <summary>
		/// Reads what has arrived, up to count bytes, waiting for at least one; 0 means the other
		/// side has ended its data.
		/// </summary>
		public int Read(byte[] buffer, int offset, int count)
		{
			if (count == 0)
				return 0;
			if (readCancel != null && !readCancel(readCancelCtl))
				RaiseOperationCanceledException();
			return socket.Receive(buffer, offset, count, SocketFlags.None);
		}

		/// <summary>
		/// Sends all count bytes; a zero count ends the data sent (end of stream).
		/// </summary>
		public void Write(byte[] buffer, int offset, int count)
		{
			if (count == 0)
			{
				socket.Shutdown(SocketShutdown.Send);
				return;
			}
			if (writeCancel != null && !writeCancel(writeCancelCtl))
				RaiseOperationCanceledException();
			while (count > 0)
			{
				int sent = socket.Send(buffer, offset, count, SocketFlags.None);
				offset += sent;
				count -= sent;
			}
		}

		public bool Poll(int microSeconds, SelectMode mode)
		{
			return socket.Poll(microSeconds, mode);
		}

		public void RaiseOperationCanceledException()
		{
			throw new OperationCanceledException("The operation was canceled.");
		}
	}
}
