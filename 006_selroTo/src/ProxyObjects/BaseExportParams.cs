/*
 * Holds the output target for export parameter objects, either a stream or a file name, on top of
 * the cancellation support it inherits; the object owns any stream assigned to it, closing it when
 * replaced and disposing it once on disposal or finalization.
 */
using System;
using System.IO;
using selroTo.Api;
using System.Runtime.InteropServices;

namespace selroTo.ProxyObjects
{
	[ComVisible(false)]
	public class BaseExportParams : CancelationParameter, selroTo.Api.BaseExportParams
	{
		private Stream outputStream;
		private string outputFile = null;
		private bool disposed = false;

		protected BaseExportParams()
		{
		}

		~BaseExportParams()
		{
			Dispose(false);
		}
		#region BaseExportParams Members
		public Stream OutputStream
		{
			get
			{
				return outputStream;
			}
			set
			{
				// Replacing the stream, even with null, closes the previous one.
				if(outputStream != null)
					outputStream.Close();
				outputStream = value;
			}
		}
	
		public string OutputFile
		{
			get
			{
				return outputFile;
			}
			set
			{
				outputFile = value;
			}
		}
		#endregion
		#region IDisposable Members
		void IDisposable.Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool	disposing)
		{
			if(!disposed)
			{
				if(outputStream != null)
					outputStream.Dispose();
				outputStream = null;
				disposed = true;
			}
		}
		#endregion
	}
}
