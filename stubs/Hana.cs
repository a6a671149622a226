// Stand-in for SAP's HANA client (namespace Sap.Data.Hana), which is not to be had here, nor a HANA server:
// each class hands on to SQLite, with the connection string's Database value naming the SQLite file.
using System.Data.Common;
using Microsoft.Data.Sqlite;
using Stubs;

namespace Sap.Data.Hana
{
    public class HanaConnection : SqliteConnection
    {
        public HanaConnection(string connectionString) : base(SqliteFile.ConnectionString(connectionString, "Database"))
        {
        }
    }

    public class HanaCommand : SqliteCommand
    {
        public HanaCommand(string commandText, HanaConnection connection) : base(commandText, connection)
        {
        }
    }

    public class HanaDataAdapter : DbDataAdapter
    {
        public HanaDataAdapter(HanaCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }

    /// <summary>
    /// Nothing here throws this. Errors arrive as SqliteException.
    /// </summary>
    public class HanaException : DbException
    {
    }
}
