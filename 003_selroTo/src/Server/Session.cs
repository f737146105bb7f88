/*
 * Holds the server state for one client: a TCP connection, a transaction created on demand, a
 * connection context and a hashtable of grid query slices. Each setter for a disposable member
 * disposes the value it replaces, so assigning null releases that member. Dispose relies on this
 * by nulling the members in turn. The finalizer path only marks the instance disposed and touches
 * no members.
 */
using System;
using System.Net.Sockets;

using selroTo.GarroRen.Impl;

namespace selroTo.Server
{

    internal class Session : IDisposable
    {
        private TcpConnection connection;
        private Transaction transaction;
        private selroTo.Tcp.DTO.ConnectionContext context;
        private System.Collections.Hashtable grids;
        #region Disposable
        private bool disposed;
        ~Session()
        {
            Dispose(false);
        }
        #endregion

        public TcpConnection Connection
        {
            get
            {
                return connection;
            }
            // Disposes the previous connection before storing the new one, so a connection
            // assigned here is owned by the session from then on.
            set
            {
                if (connection != null)
                {
                    connection.Dispose();
                }
                connection = value;
            }
        }
        public Transaction Transaction
        {
            get
            {
                // Created on first read, so callers never see null; a read after the transaction
                // has been set to null creates a fresh one.
                if (transaction == null)
                {
                    transaction = new Transaction();
                }
                return transaction;
            }
            set
            {
                if (transaction != null)
                {
                    transaction.Dispose();
                }
                transaction = value;
            }
        }
        public selroTo.Tcp.DTO.ConnectionContext Context
        {
            get
            {
                return context;
            }
            set
            {
                context = value;
            }
        }
        public System.Collections.Hashtable Grids
        {
            get
            {
                if (grids == null)
                {
                    grids = new System.Collections.Hashtable();
                }
                return grids;
            }
            set
            {
                // Every value in the old table is cast to QuerySlice and disposed before the new
                // table is stored.
                if (grids != null)
                {
                    foreach (selroTo.Grid.QuerySlice item in grids.Values)
                    {
                        item.Dispose();
                    }
                }
                grids = value;
            }
        }

        #region IDisposable
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases members, and only the first time; the setters do
            // the actual disposing.
            if (!disposed && disposing)
            {
                this.Transaction = null;
                this.Grids = null;
                this.Connection = null;
                this.Context = null;
            }
            disposed = true;
        }
        #endregion
    }
}
