using System;

using selroTo.Tcp.DTO;
using selroTo.Tcp.Operations;
using selroTo.Api;
using selroTo.GarroRen.Impl;

namespace selroTo.Grid
{
    /// <summary>
    /// Client handle for one query slice on the server, addressed through the context. Every call
    /// runs over the shared connection, and disposing deletes the slice on the server.
    /// </summary>
    internal class QuerySlice : IDisposable
    {
        private readonly TcpConnection connection;

        private readonly ConnectionContext context;

        private readonly uint cubeId;

        private Edge rowEdge;
        private Edge columnEdge;
        private Edge pageEdge;

        private bool disposed;

        /// <summary>
        /// Constructing this object creates the slice on the server. The edges are not loaded here,
        /// so the edge properties stay null until SetEdges is called.
        /// </summary>
        public QuerySlice(TcpConnection connection, ConnectionContext context, uint cubeId, PageDimension[] pages, ColumnRowDimension[] columns, ColumnRowDimension[] rows, bool hierarchyView, string sliceName, bool hideEmptyRows, bool hideEmptyColumns, string rowConstraints, string columnConstraints)
        {
            this.connection = connection;
            this.context = context;
            this.cubeId = cubeId;

            // Each dimension is sent as a "x;y" string. Pages become "dimensionId;memberId", and
            // columns and rows become "dimensionName;subsetName".
            NewQuerySlice2Operation operation = new NewQuerySlice2Operation(cubeId,
                                                                               (Variant) ToStringArray(pages),
                                                                               (Variant) ToStringArray(columns),
                                                                               (Variant) ToStringArray(rows),
                                                                               hierarchyView,
                                                                               sliceName,
                                                                               hideEmptyRows,
                                                                               hideEmptyColumns,
                                                                               rowConstraints,
                                                                               columnConstraints);

            operation.Execute(connection, context);
        }

        ~QuerySlice()
        {
            Dispose(false);
        }

        /// <summary>
        /// Replaces all three cached edges with the ones the server reports now.
        /// </summary>
        public void SetEdges()
        {
            QuerySliceEdgesOperation operation = new QuerySliceEdgesOperation();
            operation.Execute(this.connection, this.context);
            this.rowEdge = operation.RowEdge;
            this.columnEdge = operation.ColumnEdge;
            this.pageEdge = operation.PageEdge;
        }

        public void Write(DispPoint dispPoint, Value val)
        {
            QuerySliceWriteOperation operation = new QuerySliceWriteOperation(dispPoint, val);
            operation.Execute(this.connection, this.context);  
        }

        /// <summary>
        /// Returns the ColumnRowCount reported by the server. Zero means nothing changed, and the
        /// cached edges are kept.
        /// </summary>
        public uint Expand(uint dimensionId, uint memberIndex, bool expand)
        {
            QuerySliceExpandOperation operation = new QuerySliceExpandOperation(dimensionId, memberIndex, expand);
            operation.Execute(this.connection, this.context);
            
            // now get the edges if something changed
            if (operation.ColumnRowCount > 0)
            {
                // Edges are reloaded only after a change, so they match the new expanded or
                // collapsed layout.
                this.SetEdges();
            }
            return operation.ColumnRowCount;
        }

        public FactPoint[] ReadData(DispPoint low, DispPoint high)
        {
            FactPoint[] factPoints = null;

            // The read goes through a temporary area object. The cloned context has this slice as
            // its parent and gets a fresh object reference, so this slice's own context is left
            // unchanged.
            ConnectionContext newContext = (ConnectionContext) this.context.Clone();
            newContext.ParentObjectReference = this.context.ObjectReference;
            newContext.ObjectReference = Registry.ApplicationUniqueId.Next;


            NewQuerySliceAreaOperation operation = new NewQuerySliceAreaOperation(low, high);
            operation.Execute(this.connection, newContext);

            // When the server reports failure, null is returned rather than an empty array.
            if (operation.Result)
            {
                factPoints = operation.FactPoints;
            }

            // The area is deleted with the same cloned context so that the delete addresses the
            // same reference. This happens whether or not the read succeeded.
            DeleteQuerySliceAreaOperation dqsao = new DeleteQuerySliceAreaOperation();
            dqsao.Execute(this.connection, newContext);

            return factPoints; 
        }

        public DispPoint High()
        {
            QuerySliceHiOperation operation = new QuerySliceHiOperation();
            operation.Execute(this.connection, this.context);
            return operation.High;
        }

        /// <summary>
        /// Gets the row edge for the query slice
        /// </summary>
        public Edge RowEdge
        {
            get
            {
                return this.rowEdge;
            }
        }

        /// <summary>
        /// Gets the column edge for the query slice
        /// </summary>
        public Edge ColumnEdge
        {
            get
            {
                return this.columnEdge;
            }
        }

        /// <summary>
        /// Gets the page edge for the query slice
        /// </summary>
        public Edge PageEdge
        {
            get
            {
                return this.pageEdge;
            }
        }

        public uint CubeId
        {
            get
            {
                return this.cubeId;
            }
        }

        public uint ObjectReference
        {
            get
            {
                return this.context.ObjectReference;
            }
        }

        #region Dispose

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
            if (!this.disposed && disposing)
            {
                // Deletes the slice on the server. The disposed flag makes this run at most once.
                DeleteQuerySliceOperation operation = new DeleteQuerySliceOperation();
                operation.Execute(connection, context);
            }
            disposed = true;
        }
        #endregion

        /// <summary>
        /// Pages must not be null. Output order matches input order, and an empty array gives an
        /// empty array.
        /// </summary>
        private static string[] ToStringArray(PageDimension[] pages)
        {
            string[] result = new string[pages.Length];
            int i = 0;

            foreach (PageDimension page in pages)
            {
                // For example, dimension 3 and member 17 give "3;17".
                result[i] = page.dimensionId + ";" + page.memberId;
                i++;
            }
            return result;
        }

        private static string[] ToStringArray(ColumnRowDimension[] columnRows)
        {
            string[] result = new string[columnRows.Length];
            int i = 0;

            foreach (ColumnRowDimension columnRow in columnRows)
            {
                // For example, dimension "Time" and subset "Months" give "Time;Months".
                result[i] = columnRow.dimensionName + ";" + columnRow.subsetName;
                i++;
            }
            return result;
        }
     }
}
