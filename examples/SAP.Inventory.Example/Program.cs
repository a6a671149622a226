/*
 * Runs each statement given after the first two arguments against the database those two arguments
 * choose. It prints the rows of SELECT statements and passes every other statement to
 * UpdateRecords; with only two arguments, nothing runs.
 */
using SAP.Inventory.Application;
using SAP.Inventory.DatabaseConnection;
using System;
using System.Data;

namespace SAP.Inventory.Example
{
    // Usage: dotnet run --project examples/SAP.Inventory.Example -- <SapHana|MsSql> <database file> "<statement>" ...
    public static class Program
    {
        public static void Main(string[] args)
        {
            ConnectionManager.SetDatabaseDetails(Enum.Parse<DataSourceType>(args[0]), "localhost", args[1], "inventory", "secret");
            foreach (string statement in args[2..])
            {
                try
                {
                    // Trimming and ignoring case make "  select ..." count as a read too.
                    if (statement.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase))
                    {
                        foreach (DataRow row in ConnectionManager.ReadRecords(statement).Rows)
                        {
                            Console.WriteLine(string.Join(" | ", row.ItemArray));
                        }
                    }
                    else
                    {
                        ConnectionManager.UpdateRecords(statement);
                    }
                }
                catch (ConnectionManagerException ex)
                {
                    // Catching per statement reports a failure and still runs the later
                    // statements.
                    Console.WriteLine($"{ex.Message}: {ex.InnerException.Message}");
                }
            }
        }
    }
}
