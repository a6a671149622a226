/*
 * Runs queries against Microsoft SQL Server through OLE DB with the SQLOLEDB provider. It opens a
 * new connection for each call and wraps any failure in a ConnectionManagerException. Unlike the
 * HANA backend, it logs only the start and end of each call.
 */
using FASTER.Application.Common;
using System;
using System.Data;
using System.Data.OleDb;

namespace SAP.Inventory.DatabaseConnection
{
    public class SqlConnection : IConnectionType
    {
        public string Datasource { get; set; }
        public string Database { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public SqlConnection(string datasource, string database, string username, string password)
        {
            Datasource = datasource;
            Database = database;
            Username = username;
            Password = password;
        }

        public string GetConnectionString()
        {
            // For example, datasource srv, database Inv, user u and password p give Data
            // Source=srv;Initial Catalog=Inv;Password=p;Persist Security Info=True;User
            // ID=u;MultipleActiveResultSets=true;Provider=SQLOLEDB.
            return $"Data Source={Datasource};Initial Catalog={Database};Password={Password};" +
                $"Persist Security Info=True;User ID={Username};MultipleActiveResultSets=true;Provider=SQLOLEDB";
        }

        public DataTable ReadRecords(string queryString)
        {
            Logger.Verbose("MS SQL: ReadRecords Start.");
            DataSet dataSet = null;
            using (OleDbConnection connection = new OleDbConnection(GetConnectionString()))
            {
                // The try sits inside the using block, so the connection is disposed once the
                // wrapped exception leaves the block.
                try
                {
                    connection.Open();
                    using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter(new OleDbCommand(queryString, connection)))
                    {
                        dataSet = new DataSet();
                        dataAdapter.Fill(dataSet);
                    }
                }
                catch (Exception ex)
                {
                    throw new ConnectionManagerException("Encountered exception while reading records", ex);
                }
            }
            Logger.Verbose("MS SQL: ReadRecords End.");
            // Returns only the first result table, or null when the query produced none.
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                return dataSet.Tables[0];
            }

            return null;
        }

        public void UpdateRecords(string queryString)
        {
            Logger.Verbose("MS SQL: UpdateRecords Start.");

            using (OleDbConnection connection = new OleDbConnection(GetConnectionString()))
            {
                try
                {
                    connection.Open();

                    OleDbCommand command = new OleDbCommand(queryString, connection);
                    // The affected-row count is ignored, so a statement that changes no rows still
                    // counts as success.
                    command.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // Every exception type, provider errors included, gets the same message, with
                    // the original kept as the inner exception.
                    throw new ConnectionManagerException("Encountered exception while updating records", ex);
                }
            }
            Logger.Verbose("MS SQL: UpdateRecords End.");
        }
    }
}
