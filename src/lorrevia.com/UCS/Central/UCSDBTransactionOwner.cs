/*
 * Wraps a transaction begun on the handed-in connection. Commands made through the base class's
 * CreateCommand join it because the constructor sets Transaction.
 */
using System;
using System.Data.Common;

namespace lorrevia.com.UCS.Central
{
    // A transaction on the handed-in connection; Dispose rolls back what was not committed.
    public class UCSDBTransactionOwner : UCSDBConnectOwner, IDisposable
    {
        private bool m_IsCommitted;

        public UCSDBTransactionOwner(DbConnection inConnection) : base(inConnection)
        {
            Transaction = inConnection.BeginTransaction();
        }

        public void Commit()
        {
            Transaction.Commit();
            m_IsCommitted = true;
        }

        public void Dispose()
        {
            // Without a prior Commit, Dispose rolls back. After Commit it only disposes the
            // transaction.
            if (!m_IsCommitted)
                Transaction.Rollback();
            Transaction.Dispose();
        }
    }
}
