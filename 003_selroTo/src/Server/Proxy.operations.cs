/*
 * Handles session-ending calls and bulk transfers. Disconnect, Unload, Detach and Disconect each
 * run their server operation in a try block and always dispose the current session in finally, so
 * the proxy must be opened again before further calls. Import and export methods get their streams
 * from Operation.CreateOutputStream or CreateInputStream, which report whether the stream was
 * created here. Only those created streams are disposed here. A server error whose message
 * contains "canceled" in any case is not raised.
 */
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

using selroTo.Utils;
using selroTo.Api;

using selroTo.GarroRen.Impl;
using selroTo.GarroRen;

using selroTo.Tcp.DTO;
using selroTo.Tcp.Operations;
using selroTo.ResolutionService;

namespace selroTo.Server
{
    public partial class Proxy
    {
        #region ISelroto Members

        /// <summary>
        /// Releases this user's connection to the database without closing the database. The
        /// session is disposed even if the request fails.
        /// </summary>
        public void Disconnect()
        {
            try
            {
                DisconnectUserToDatabaseOperation op = new DisconnectUserToDatabaseOperation();

                op.Execute(Connection, ConnectionContext);
            }
            finally
            {
                CurrentSession.Dispose();
            }
        }

        public void ResetServerCache()
        {
            ResetServerCacheOperation op = new ResetServerCacheOperation();
            op.Execute(Connection, ConnectionContext);
            if (!op.Success)
                OperationFailed();
        }

        /// <summary>
        /// The role check runs inside the try, so even a refused caller loses the session.
        /// </summary>
        public void Unload()
        {
            try
            {
                MustBeAdministrator();

                CloseDbOperation op = new CloseDbOperation();

                op.Execute(Connection, ConnectionContext);

                if (!op.IsClosed)
                {
                    OperationFailed();
                }
            }
            finally
            {
                CurrentSession.Dispose();
            }
        }

        /// <summary>
        /// The export parameters are serialized with XmlSerializer, reloaded and rewritten as UTF-8
        /// into memory. Those bytes travel with the request. An empty serialization sends an empty
        /// array.
        /// </summary>
        public void ExportMetaData(XmlExportMetaDataInfo exportParams)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(exportParams.ExportParams.GetType());
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            xmlSerializer.Serialize(stringWriter, exportParams.ExportParams);

            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

            String strsetting = stringWriter.ToString();
            if (strsetting.Length > 0)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(strsetting);
                XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);

                xmlDoc.Save(xmlWriter);
            }
			bool bInternal;
			System.IO.Stream outputStream = Tcp.Operations.Operation.CreateOutputStream(exportParams.OutputStream, exportParams.OutputFile, out bInternal);
			try
			{
				DbExportToXMLOperation op = new DbExportToXMLOperation(memoryStream.ToArray(), outputStream, new selroTo.Tcp.RW.SocketStream.CancelationFn(CancelationCallbackThunk), exportParams);
				op.Execute(Connection, ConnectionContext);
                // Errors that mention cancellation are treated as a user cancel and end quietly.
                if (!op.Result && op.ErrorMessage.ToLower().IndexOf("canceled") == -1)
				{
                    SelrotoException.RaiseFailedException(op.ErrorMessage, op.IsServerSideError());
				}
			}
			finally
			{
				if (bInternal)
				{
					outputStream.Dispose();
				}
			}
        }

        /// <summary>
        /// Only parameter objects of the concrete ProxyObjects type are accepted; any other type
        /// throws ArgumentException.
        /// </summary>
        public void ExportMetaData(ExportMetaDataInfo exportParams)
        {
            ProxyObjects.ExportMetaDataInfo detailedExportParams = exportParams as ProxyObjects.ExportMetaDataInfo;

            if (null == detailedExportParams)
                throw new ArgumentException("exportParams should be issued by selroTo provider");

			bool bInternal;
			System.IO.Stream outputSteam = Tcp.Operations.Operation.CreateOutputStream(detailedExportParams.OutputStream, detailedExportParams.OutputFile, out bInternal);
			try
			{
				DbExportMetadataOperation op = new DbExportMetadataOperation(outputSteam, detailedExportParams, new selroTo.Tcp.RW.SocketStream.CancelationFn(CancelationCallbackThunk), detailedExportParams);

				op.Execute(Connection, ConnectionContext);
                if (!op.Result && op.ErrorMessage.ToLower().IndexOf("canceled") == -1)
				{
                    SelrotoException.RaiseFailedException(op.ErrorMessage, op.IsServerSideError);
				}
			}
			finally
			{
				if (bInternal)
				{
					outputSteam.Dispose();
				}
			}
        }

        public void ExportTransactionLog(ExportTransactionLogInfo exportParams)
        {
			bool bInternal;
			System.IO.Stream outputStream = Tcp.Operations.Operation.CreateOutputStream(exportParams.OutputStream, exportParams.OutputFile, out bInternal);
			try
			{
				DbExportTransLogOperation op = new DbExportTransLogOperation(outputStream, exportParams, new selroTo.Tcp.RW.SocketStream.CancelationFn(CancelationCallbackThunk), exportParams);

				op.Execute(Connection, ConnectionContext);
                // Unlike the other transfers, a failed result with an empty message is also
                // ignored.
                if (!op.Result && op.ErrorMessage.Length > 0 && op.ErrorMessage.ToLower().IndexOf("canceled") == -1) 
				{
                    SelrotoException.RaiseFailedException(op.ErrorMessage, op.IsServerSideError);
				}
			}
			finally
			{
				if (bInternal)
				{
					outputStream.Dispose();
				}
			}
        }


        /// <summary>
        /// Opens the log output first, then the input. Both are disposed in finally only when
        /// created here.
        /// </summary>
        public void ImportMetaData(ImportMetaDataInfo importParams)
        {
			bool bInternal1;
			System.IO.Stream outputStream = Tcp.Operations.Operation.CreateOutputStream(importParams.LogStream, importParams.LogFile, out bInternal1);
			bool bInternal2;
			System.IO.Stream inputStream = Tcp.Operations.Operation.CreateInputStream(importParams.InputStream, importParams.InputFile, out bInternal2);
			
			try
			{
				DbImportMetaDataOperation op = new DbImportMetaDataOperation(inputStream, outputStream, importParams.Delimiter, new selroTo.Tcp.RW.SocketStream.CancelationFn(CancelationCallbackThunk), importParams);

				op.Execute(Connection, ConnectionContext);
                if (!op.Result && op.ErrorMessage.ToLower().IndexOf("canceled") == -1)
				{
                    SelrotoException.RaiseFailedException(op.ErrorMessage, op.IsServerSideError);
				}
			}
			finally
			{
				if (bInternal1)
				{
					outputStream.Dispose();
				}
				if (bInternal2)
				{
					inputStream.Dispose();
				}
			}
        }

        /// <summary>
        /// Like the XML export, the import parameters are serialized and rewritten as UTF-8 bytes,
        /// then sent ahead of the input stream.
        /// </summary>
        public void ImportMetaData(XmlImportMetaDataInfo importParams)
        {
            XmlSerializer xmlSerializer = new XmlSerializer(typeof(ImportParams));
            System.IO.StringWriter stringWriter = new System.IO.StringWriter();
            xmlSerializer.Serialize(stringWriter, importParams.ImportParams);
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
            String strsetting = stringWriter.ToString();
            if (strsetting.Length > 0)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(strsetting);
                XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);
                xmlDoc.Save(xmlWriter);
            }

			bool bInternal1;
			System.IO.Stream outputStream = Tcp.Operations.Operation.CreateOutputStream(importParams.LogStream, importParams.LogFile, out bInternal1);
			bool bInternal2;
			System.IO.Stream inputStream = Tcp.Operations.Operation.CreateInputStream(importParams.InputStream, importParams.InputFile, out bInternal2);
			try
			{
				DbImportFromXMLOperation op = new DbImportFromXMLOperation(memoryStream.ToArray(), inputStream, outputStream, new selroTo.Tcp.RW.SocketStream.CancelationFn(CancelationCallbackThunk), importParams);
				op.Execute(Connection, ConnectionContext);
                if (!op.Result && op.ErrorMessage.ToLower().IndexOf("canceled") == -1)
				{
					SelrotoException.RaiseFailedException(op.ErrorMessage, op.IsServerSideError());
				}
			}
			finally
			{
				if (bInternal1)
				{
					outputStream.Dispose();
				}
				if (bInternal2)
				{
					inputStream.Dispose();
				}
			}
        }

        /// <summary>
        /// With saveChanges, commits any pending transaction and saves first. It always closes the
        /// database on the server, unlike Close, which closes only a local database.
        /// </summary>
        public void Detach(bool saveChanges)
        {
            try
            {
                if (saveChanges)
                {
                    CommitTransaction();
                    Save();
                }

                CloseDbOperation op = new CloseDbOperation();
                op.Execute(Connection, ConnectionContext);
                if (!op.IsClosed)
                {
                    OperationFailed();
                }
            }
            finally
            {
                CurrentSession.Dispose();
            }
        }

        /// <summary>
        /// Same as Detach, but disconnects only this user and leaves the database open.
        /// CreateDatabase uses it before reopening a secure database.
        /// </summary>
        public void Disconect(bool saveChanges)
        {
            try
            {
                if (saveChanges)
                {
                    CommitTransaction();
                    Save();
                }

                DisconnectUserToDatabaseOperation op = new DisconnectUserToDatabaseOperation();
                op.Execute(Connection, ConnectionContext);
            }
            finally
            {
                CurrentSession.Dispose();
            }
        }

        /// <summary>
        /// Copies the rebuild outcome and record pass and fail counts into the caller's parameter
        /// object; failure is not raised.
        /// </summary>
        internal void RebuildCubeFromRelationalSource(GarroRen.Impl.RebuildCubeInfo param)
        {
            RebuildCubesOperation op = new RebuildCubesOperation(param);
            op.Execute(Connection, ConnectionContext);

            param.Success = op.Result;
            param.RecordPassCount = op.TotalRecordCountPass;
            param.RecordFailCount = op.TotalRecordCountFail;
        }

        /// <summary>
        /// Sends source and destination cube names with the transfer options; a false result raises
        /// Failed.
        /// </summary>
        internal void TransferCube(Api.TransferCubeInfo transferParameters)
        {
            TransferCubeData data = new TransferCubeData(transferParameters);

            TransferCubeOperation op = new TransferCubeOperation(transferParameters.SourceCube.Cube.Name, transferParameters.DestinationCube.Cube.Name, data);
            op.Execute(Connection, ConnectionContext);

            if (!op.Result)
            {
                OperationFailed();
            }
        }

        /// <summary>
        /// Returns the server's record count, cast to int; a failed export raises Failed.
        /// </summary>
        internal int ExportFactData(ExportFactDataInfo exportInfo)
        {
            TransferCubeData data = new TransferCubeData(exportInfo);
            int recordCount = 0;

			bool bInternal;
			System.IO.Stream outputStream = Tcp.Operations.Operation.CreateOutputStream(exportInfo.OutputStream, exportInfo.OutputFile, out bInternal);
			try
			{
				ExportCubeOperation op = new ExportCubeOperation(exportInfo.Cube.Name, data, outputStream);
				op.Execute(Connection, ConnectionContext);

				if (!op.Result)
				{
					OperationFailed();
				}
				else
				{
					recordCount = (int)op.RecordCount;
				}
			}
			finally
			{
				if (bInternal)
				{
					outputStream.Dispose();
				}
			}

            return recordCount;
        }

        /// <summary>
        /// Returns the imported value count even when the server reports a cancellation.
        /// </summary>
        internal int ImportFactData(ImportFactDataInfo importInfo)
        {
			bool bInternal1;
			System.IO.Stream outputStream = Tcp.Operations.Operation.CreateOutputStream(importInfo.LogStream, importInfo.LogFile, out bInternal1);
			bool bInternal2;
			System.IO.Stream inputStream = Tcp.Operations.Operation.CreateInputStream(importInfo.InputStream, importInfo.InputFile, out bInternal2);

			try
			{
				DbImportFactDataOperation op = new DbImportFactDataOperation(inputStream, outputStream, importInfo, new selroTo.Tcp.RW.SocketStream.CancelationFn(CancelationCallbackThunk), importInfo);

				op.Execute(Connection, ConnectionContext);
                if (!op.Result && op.ErrorMessage.ToLower().IndexOf("canceled") == -1)
				{
                    SelrotoException.RaiseFailedException(op.ErrorMessage, op.IsServerSideError);
				}

				return op.CountImportedValues;
			}
			finally
			{
				if (bInternal1)
				{
					outputStream.Dispose();
				}
				if (bInternal2)
				{
					inputStream.Dispose();
				}
			}
        }

        /// <summary>
        /// Slices are deleted one by one under the cube before the cube itself is deleted through
        /// the parentless path.
        /// </summary>
        internal void Delete(DBCube cube, bool deleteAllSlices)
        {
            if (deleteAllSlices)
            {
                foreach (GarroRen.Impl.Slice slice in cube.Slices)
                {
                    Delete(slice, cube);
                }
            }

            Delete(cube, (DBCube)null);
        }

        /// <summary>
        /// Asks the server to refresh the cube from its relational source; any result other than
        /// NoError raises Failed.
        /// </summary>
        internal void SynchronizeCubeFromRelationalSource(Api.Cube cube)
        {
            UpdateCubeOperation op = new UpdateCubeOperation(((InternalObject)cube).InternalId);
            op.Execute(Connection, ConnectionContext);

            if (OperationResult.NoError != op.Result)
            {
                OperationFailed();
            }
        }

        #endregion
    }
}
