/*
 * Supplies the cancellation check that the import and export parameter objects share, plus the
 * input and log targets for imports. CancelationParameter lets a caller stop work in two ways,
 * through the OnCancel event or a CancelFunction callback. IsContinue polls both on each read and
 * passes CancelationObject to each. BaseImportParams adds an input stream and a log stream, each
 * owned like the export output stream: closed when replaced and disposed once along with the
 * object. The file name properties are only stored.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using selroTo.Api;
namespace selroTo.ProxyObjects
{
	[ComVisible(false)]
	public class CancelationParameter : selroTo.Api.CancelationParameter
	{
		selroTo.Api.CancelationCallback cbCancel = null;
		object objCancel = null;
		event obneDor.CancelationCallback onCancel = null;
		protected CancelationParameter()
		{
		}

		public event obneDor.CancelationCallback OnCancel
		{
			add
			{
				onCancel += value;
			}

			remove
			{
				onCancel -= value;
			}
		}
	
		public selroTo.Api.CancelationCallback CancelFunction
		{
			get
			{
				return cbCancel;
			}

			set
			{
				cbCancel = value;
			}
		}

		public object CancelationObject
		{
			get
			{
				return objCancel;
			}
			set
			{
				objCancel = value;
			}
		}

		/// <summary>
		/// The event runs first. Handlers share one flag by ref, so a later handler sees and can
		/// overwrite what an earlier one set. A final true returns false without calling
		/// CancelFunction, and with no callback set the result is true.
		/// </summary>
		public bool IsContinue
		{
			get
			{
				bool bCancelated = false;
				if(onCancel != null)
				if(onCancel.GetInvocationList().Length > 0)
					onCancel.Invoke(CancelationObject, ref bCancelated);
				if(bCancelated)
					return false;
				if(CancelFunction == null)
					return true;
				return CancelFunction(CancelationObject);
			}
		}
	}

	[ComVisible(false)]
	public class BaseImportParams : CancelationParameter, selroTo.Api.BaseImportParams
	{
		private Stream inputStream;
		private Stream logStream;
		private bool disposed = false;
		private string inputFile = null;
		private string logFile = null;

		protected BaseImportParams()
		{
		}

		~BaseImportParams()
		{
			Dispose(false);
		}
		#region BaseImportParams Members
		public Stream InputStream
		{
			get
			{
				return inputStream;
			}
			set
			{
				if(inputStream != null)
					inputStream.Close();
				inputStream = value;
			}
		}
	
		public string InputFile
		{
			get
			{
				return inputFile;
			}
			set
			{
				inputFile = value;
			}
		}

		public Stream LogStream
		{
			get
			{
				return logStream;
			}
			set
			{
				if(logStream != null)
					logStream.Close();
				logStream = value;
			}
		}

		public string LogFile
		{
			get
			{
				return logFile;
			}
			set
			{
				logFile = value;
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
				if(inputStream != null)
					inputStream.Dispose();
				if(logStream != null)
					logStream.Dispose();
				inputStream = logStream = null;
				disposed = true;
			}
		}
		#endregion
	}
}
