// Stand-in for SQL Server (SqlConnection): SQLite through Microsoft.Data.Sqlite.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class SqlServerConnection : SqliteConnection
    {
        public SqlServerConnection(string inConnectionString) : base(inConnectionString)
        {
        }

        // Not CreateCommand: SQLite's own Commit goes through it.
        protected override DbCommand CreateDbCommand()
        {
            return new SqlServerCommand { Connection = this };
        }
    }
}
