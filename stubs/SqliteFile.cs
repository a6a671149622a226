// Part of the stand-ins in stubs/: turns the connection string of a HANA or SQL Server connection
// into one for the SQLite file that its database value names.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace Stubs
{
    internal static class SqliteFile
    {
        public static string ConnectionString(string connectionString, string databaseKey)
        {
            // Key lookup ignores case.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return new SqliteConnectionStringBuilder { DataSource = (string)builder[databaseKey] }.ToString();
        }
    }
}
