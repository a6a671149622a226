/*
 * Runs queries against SAP HANA through the Hana ADO.NET provider, opening a new connection for
 * each call. Both query methods build the connection string from the four properties, open the
 * connection, run the query text as given and close the connection when the using block ends. Any
 * failure surfaces as a ConnectionManagerException that wraps the original exception. Verbose log
 * lines mark each step, so the last message logged shows how far a failed call got.
 */
using FASTER.Application.Common;
using Sap.Data.Hana;
using System;
using System.Data;

namespace SAP.Inventory.DatabaseConnection
{
    public class SapHanaConnection : IConnectionType
    {
        public string Datasource { get; set; }
        public string Database { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }

        public SapHanaConnection(string datasource, string database, string username, string password)
        {
            Datasource = datasource;
            Database = database;
            Username = username;
            Password = password;
        }

        public string GetConnectionString()
        {
            // Values are inserted as they are, without quoting; for example, host h, database D,
            // user u and password p give Server=h;Database=D;UID=u;PWD=p;.
            return $"Server={Datasource};Database={Database};UID={Username};PWD={Password};";
        }

        public DataTable ReadRecords(string queryString)
        {
            Logger.Verbose("SAP HANA: ReadRecords Start.");
            DataSet dataSet = null;
            try
            {
                using (HanaConnection connection = new HanaConnection(GetConnectionString()))
                {
                    Logger.Verbose("SAP HANA: Successful in creating a HanaConnection object.");
                    connection.Open();
                    Logger.Verbose("SAP HANA: Opened the connection to Database.");

                    HanaCommand command = new HanaCommand(queryString, connection);
                    Logger.Verbose("SAP HANA: Successful in creating a HanaCommand object.");

                    using (HanaDataAdapter dataAdapter = new HanaDataAdapter(command))
                    {
                        Logger.Verbose("SAP HANA: Successful in creating a HanaDataAdapter object.");
                        dataSet = new DataSet();
                        // Fill loads each result set the query returns into its own table of the
                        // DataSet.
                        dataAdapter.Fill(dataSet);
                        Logger.Verbose("SAP HANA: Successfully filled dataset using HanaDataAdapter.Fill.");
                    }
                }
            }
            catch(HanaException hanaException)
            {
                throw new ConnectionManagerException("Encountered exception while reading records", hanaException);
            }
            catch(Exception ex)
            {
                throw new ConnectionManagerException("Encountered exception while reading records", ex);
            }

            Logger.Verbose("SAP HANA: ReadRecords End.");
            // Only the first result set is returned, and a query that yields none gives null
            // rather than an empty table, so callers must check for null.
            if (dataSet != null && dataSet.Tables.Count > 0)
            {
                return dataSet.Tables[0];
            }

            return null;
        }

        public void UpdateRecords(string queryString)
        {
            Logger.Verbose("SAP HANA: UpdateRecords Start.");
            try
            {
                using (HanaConnection connection = new HanaConnection(GetConnectionString()))
                {
                    Logger.Verbose("SAP HANA: Successful in creating a HanaConnection object.");
                    connection.Open();
                    Logger.Verbose("SAP HANA: Opened the connection to Database.");
                    HanaCommand command = new HanaCommand(queryString, connection);
                    Logger.Verbose("SAP HANA: Successful in creating a HanaCommand object.");
                    // The affected-row count that ExecuteNonQuery returns is discarded, so callers
                    // cannot tell whether any row changed.
                    command.ExecuteNonQuery();
                    Logger.Verbose("SAP HANA: Successfully updated records using HanaCommand.ExecuteNonQuery.");
                }
            }
            catch(HanaException hanaException)
            {
                throw new ConnectionManagerException("Encountered exception while updating records", hanaException);
            }
            catch(Exception ex)
            {
                throw new ConnectionManagerException("Encountered exception while updating records", ex);
            }
            // Reached only when no exception was thrown.
            Logger.Verbose("SAP HANA: UpdateRecords End.");
        }
    }
}
