using System.Data.Common;

namespace lorrevia.com.UCS.Central
{
    // An open connection that the caller (the central server) hands in; every read runs on it.
    public class UCSDBConnectOwner
    {
        private DbConnection m_Connection;

        public UCSDBConnectOwner(DbConnection inConnection)
        {
            m_Connection = inConnection;
        }

        public DbConnection Connection { get { return m_Connection; } }

        public DbTransaction Transaction { get; protected set; }

        public DbCommand CreateCommand(string inSQL)
        {
            DbCommand loCommand = m_Connection.CreateCommand();
            loCommand.CommandText = inSQL;
            loCommand.Transaction = Transaction;
            return loCommand;
        }
    }
}
