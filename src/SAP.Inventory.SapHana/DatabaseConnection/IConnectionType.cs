/*
 * Contract each backend meets: it holds login details, builds a connection string and runs
 * queries.
 */
using System.Data;

namespace SAP.Inventory.DatabaseConnection
{
    interface IConnectionType
    {
        string Datasource { get; set; }
        string Database { get; set; }
        string Username { get; set; }
        string Password { get; set; }
        string GetConnectionString();
        DataTable ReadRecords(string queryString);
        void UpdateRecords(string queryString);
    }
}
