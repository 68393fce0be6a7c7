// Stand-in for SQL Server (SqlCommand): takes out the table hint that SQLite does not know.
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public class SqlServerCommand : SqliteCommand
    {
        public override string CommandText
        {
            get { return base.CommandText; }
            set { base.CommandText = value == null ? null : value.Replace(" with (TABLOCKX)", ""); }
        }
    }
}
