/*
 * Records which objects are touched during a transaction. While InTransaction is set, each
 * MetaType and object id pair passed to AddTransactionObject is appended once to an ArrayList, and
 * calls made while the flag is clear are ignored. Callers can read the list or replace it.
 */
using System;
using System.Collections;

using selroTo.Api;

namespace selroTo.Server
{
    internal class Transaction : IDisposable
    {
        public Transaction()
        {
        }
        ~Transaction()
        {
            Dispose(false);
        }

        #region Properties
        //InTransaction
        private bool inTransaction;
        public bool InTransaction
        {
            get
            {
                return inTransaction;
            }
            set
            {
                inTransaction = value;
            }
        }

        //TransactionObjects
        private ArrayList transactionObjects = new ArrayList();
        public ArrayList TransactionObjects
        {
            get
            {
                return transactionObjects;
            }
            set
            {
                // A null assignment is turned into an empty list, so the getter never returns
                // null.
                transactionObjects = value;
                if (transactionObjects == null)
                {
                    transactionObjects = new ArrayList();
                }
            }
        }
        #endregion

        #region Methods
        //AddTransactionObject
        public void AddTransactionObject(MetaType metaType, uint objectId)
        {
            if (InTransaction)
            {
                TransactionObject transactionObject = new TransactionObject(metaType, objectId);
                // Contains compares with TransactionObject's Equals, so whether two pairs count as
                // duplicates depends on how that type defines equality, and each add scans the
                // whole list.
                if (!transactionObjects.Contains(transactionObject))
                {
                    transactionObjects.Add(transactionObject);
                }
            }
        }
        #endregion

        #region Disposable
        private bool disposed;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
            }
            disposed = true;
        }
        #endregion
    }
}
