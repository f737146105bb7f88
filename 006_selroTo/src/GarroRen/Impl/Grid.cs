/*
 * A client-side handle to a grid that the server keeps under its name. Every operation sends that
 * name, with its arguments, through the cube connection's proxy and returns the proxy's result.
 * The object holds no grid data beyond the name, the size given at creation and the owning cube.
 */
using System;
using selroTo.ProxyObjects;
using selroTo.Arrays;
using selroTo.Api;
using selroTo.GarroRen;
using selroTo.GarroRen.Impl;


namespace selroTo.GarroRen.Impl
{
	class Grid : NotifyObject, selroTo.Api.Grid
	{
        DBCube cube;

        private selroTo.Api.GridMetrics size;
        private string name;

        /// <summary>
        /// Set when the object is created and never updated here, so it records creation time
        /// rather than the grid's last change.
        /// </summary>
        private DateTime m_lastUpdated = DateTime.Now;

        internal Grid(DBCube cube, string name, selroTo.Api.GridMetrics size)
        {
            this.cube = cube;
            this.name = name;
            this.size = size;
        }

        /// <summary>
        /// The cast runs on each access and throws if the cube's connection is not a
        /// selroToConnection.
        /// </summary>
        protected selroToConnection Connection { get { return (selroToConnection)cube.Connection; } }

        #region Grid Members

        public Api.Cube Cube
        {
            get { return cube; }
        }

        /// <summary>
        /// Asks the server to free the grid with this name; this object keeps its name and size
        /// afterwards.
        /// </summary>
        public void Free()
        {
            Connection.Proxy.GridFree(Name);
        }

        public Api.GridDimension[] ColumnDimensionMembers(Api.IndexRange indexRange)
        {
            return Connection.Proxy.GridColumnDimensionMembers(Name, indexRange);
        }

        public int ExpandColumns(int columnIndex, int rowIndex)
        {
            return Connection.Proxy.GridExpandColumns(Name, columnIndex, rowIndex);
        }

        public int ExpandRows(int columnIndex, int rowIndex)
        {
            return Connection.Proxy.GridExpandRows(Name, columnIndex, rowIndex);
        }

        public Api.FactData[] ReadData(Api.IndexRange columnIndexRange, Api.IndexRange rowIndexRange)
        {
            return Connection.Proxy.GridReadData(Name, columnIndexRange, rowIndexRange);
        }

        public Api.GridDimension[] RowDimensionMembers(Api.IndexRange indexRange)
        {
            return Connection.Proxy.GridRowDimensionMembers(Name, indexRange);
        }

        public void Save(string sliceName)
        {
            Connection.Proxy.GridSave(Name, sliceName);
        }

        public Api.ValidationStatus ValidateColumnConstraints(string columnConstraints)
        {
            return Connection.Proxy.GridValidateColumnConstraints(Name, columnConstraints);
        }

        public Api.ValidationStatus ValidateRowConstraints(string rowConstraints)
        {
            return Connection.Proxy.GridValidateRowConstraints(Name, rowConstraints);
        }

        /// <summary>
        /// Holds the metrics passed to the constructor; expanding rows or columns does not update
        /// it here.
        /// </summary>
        public Api.GridMetrics Size
        {
            get { return size; }
        }

        #endregion

        #region Meta Members

        /// <summary>
        /// Id and Name both return the grid name, which is the key sent with every proxy call.
        /// </summary>
        public string Id { get { return name; } }

        public string Name { get { return name; } }

        public MetaType MetaType { get { return MetaType.UnDefined; } }

        public DateTime LastUpdated { get { return m_lastUpdated; } }
        #endregion
    }
}
