// Stand-in for OLE DB with SQL Server (namespace System.Data.OleDb), which works on Windows only, and no SQL Server
// runs here: each class hands on to SQLite, with the connection string's Initial Catalog value naming the SQLite file.
using System.Data.Common;
using Microsoft.Data.Sqlite;
using Stubs;

namespace System.Data.OleDb
{
    public class OleDbConnection : SqliteConnection
    {
        public OleDbConnection(string connectionString) : base(SqliteFile.ConnectionString(connectionString, "Initial Catalog"))
        {
        }
    }

    public class OleDbCommand : SqliteCommand
    {
        public OleDbCommand(string commandText, OleDbConnection connection) : base(commandText, connection)
        {
        }
    }

    /// <summary>
    /// Errors arrive as SqliteException, not OleDbException.
    /// </summary>
    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
