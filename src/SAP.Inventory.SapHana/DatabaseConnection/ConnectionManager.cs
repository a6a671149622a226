/*
 * Holds one process-wide database backend chosen at setup and forwards read and update queries to
 * it. SetDatabaseDetails must run before ReadRecords or UpdateRecords, since both call through the
 * shared field.
 */
using SAP.Inventory.Application;
using System.Data;

namespace SAP.Inventory.DatabaseConnection
{
    public static class ConnectionManager
    {
        /// <summary>
        /// Null until the first SetDatabaseDetails call, then replaced by each later call that
        /// matches a case.
        /// </summary>
        private static IConnectionType _connectionType = null;

        public static void SetDatabaseDetails(DataSourceType dataSourceType, string datasource, string database,
            string username, string password)
        {
            // A type value with no matching case leaves the previously chosen backend in place.
            switch (dataSourceType)
            {
                case DataSourceType.SapHana:
                    _connectionType = new SapHanaConnection(datasource, database, username, password);
                    break;

                case DataSourceType.MsSql:
                    _connectionType = new SqlConnection(datasource, database, username, password);
                    break;
            }
        }

        public static DataTable ReadRecords(string queryString)
        {
            return _connectionType.ReadRecords(queryString);
        }

        public static void UpdateRecords(string queryString)
        {
            _connectionType.UpdateRecords(queryString);
        }
    }
}
