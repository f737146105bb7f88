/*
 * Provides the request and response skeleton for server calls. Execute sends the operation code
 * and the connection context, lets the subclass write its request in Output, flushes, and then
 * lets the subclass parse the reply in Input. Input can record failure in the protected success
 * and errorMessage fields. Helper supplies count-prefixed list readers, and the stream factories
 * let a call target either a caller's stream or a file.
 */
using System;
using System.Net.Sockets;
using System.IO;
using System.Collections;
using selroTo;
using selroTo.Api;
using selroTo.Tcp;
using selroTo.Tcp.RW;
using selroTo.Tcp.DTO;
using selroTo.GarroRen;
using selroTo.GarroRen.Impl;

namespace selroTo.Tcp.Operations
{
	internal class Helper
	{
		public static ArrayList ReadMetaObjects(selroTo.Tcp.RW.Reader reader, MetaType metaType)
		{
			return ReadMetaObjects(reader, metaType, 0);
		}

		public static ArrayList ReadMetaObjects(selroTo.Tcp.RW.Reader reader, MetaType metaType, uint propertyMask)
		{

			// A negative count is clamped to 0 and yields an empty list. Each item is read for the
			// given meta type and property mask.
			int count = Math.Max(reader.ReadInt32(), 0);
			ArrayList returnArray = new ArrayList(count);
			
			for (int i=0;i<count;i++)
			{
				returnArray.Add(reader.ReadMetaObject(metaType, propertyMask));
			}

			return returnArray;
		}

		/// <summary>
		/// Uses the same count-prefixed layout, but each item comes from a fresh object made by the
		/// creator. The cast to T throws if the creator makes a different type.
		/// </summary>
		public static System.Collections.Generic.List<T> ReadMetaObjects<T> (selroTo.Tcp.RW.IReadCreator readCreator, selroTo.Tcp.RW.Reader reader) where T : selroTo.Tcp.RW.IRead
		{
            int count = Math.Max(reader.ReadInt32(), 0);
            System.Collections.Generic.List<T> metaObjects = new System.Collections.Generic.List<T> (count);
			
			for (int i=0;i<count;i++)
			{
				IRead obj = readCreator.CreateReader ();
				obj.Read(reader);
				metaObjects.Add ((T) obj);
			}

			return metaObjects;
        }
    }
	
	public abstract class Operation
	{
		public Operation(OperationCode code)
		{
			this.code = code;
		}
        
		public Operation(OperationCode code, SocketStream.CancelationFn fnCancelation)
			: this(code){
			this.fnCancelation = fnCancelation;
        }

		public OperationCode Code
		{
			get
			{
				return code;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}
		}

		public bool Success
		{
			get
			{
				return success;
			}
		}

		/// <summary>
		/// A caller-supplied stream is returned as is with disposable false, so the caller keeps
		/// ownership. Otherwise the file is created or truncated, and disposable tells the caller
		/// to dispose the new stream.
		/// </summary>
		public static Stream CreateOutputStream (Stream stream, string file, out bool disposable)
		{
			if (stream != null)
			{
				disposable = false;
				return stream;
			}

			disposable = true;
			return new FileStream(file, FileMode.Create);
		}

		/// <summary>
		/// Follows the same ownership rule as CreateOutputStream. Here FileMode.Open throws if the
		/// file does not exist.
		/// </summary>
		public static Stream CreateInputStream (Stream stream, string file, out bool disposable)
		{
			if (stream != null)
			{
				disposable = false;
				return stream;
			}

			disposable = true;
			return new FileStream(file, FileMode.Open);
		}

		public virtual void Execute(TcpConnection connection, ConnectionContext context)
		{
			// The code and the context precede the request body. Flush comes before Input so the
			// buffered request bytes are sent before the reply is read.
			connection.Writer.Write(this.Code);
			connection.Writer.Write(context);

			Output(connection.Writer);
			connection.Writer.Flush();

			Input(connection.Reader);
		}

		/// <summary>
		/// Returns false only when a cancellation callback is set and that callback returns false.
		/// With no callback, the operation always continues.
		/// </summary>
		protected bool CancelationFn(object objCancelationCtl)
		{
			if (fnCancelation != null)
			{
				if(!fnCancelation(objCancelationCtl))
					return false;
			}

			return true;
		}
		
		protected abstract void Output(selroTo.Tcp.RW.Writer writer);
		protected abstract void Input(selroTo.Tcp.RW.Reader reader);

		private readonly OperationCode code;
		protected SocketStream.CancelationFn fnCancelation;
		protected string errorMessage = string.Empty;		
		/// <summary>
		/// Operations start out successful with an empty message; the fields are protected so that
		/// subclasses can record a failure.
		/// </summary>
		protected bool success = true;
	}

}
