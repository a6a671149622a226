/*
 * Checks ConnectionManager with both data source types, each test first pointing it at a fresh
 * database file in the temp directory. The tests cover writes showing up in later reads, failures
 * reaching the caller wrapped in ConnectionManagerException, and ReadRecords returning null for a
 * statement that has no result set.
 */
using Microsoft.Data.Sqlite;
using SAP.Inventory.Application;
using SAP.Inventory.DatabaseConnection;
using System;
using System.Data;
using System.IO;
using Xunit;

namespace SAP.Inventory.SapHana.Tests
{
    // ConnectionManager is static: the tests of this one class run one after another.
    public class ConnectionManagerTests
    {
        private static string UseNewDatabase(DataSourceType dataSourceType)
        {
            // A new Guid in the name keeps each test, and each InlineData case, off the file of
            // any other run.
            string database = Path.Combine(Path.GetTempPath(), $"inventory-{Guid.NewGuid()}.db");
            ConnectionManager.SetDatabaseDetails(dataSourceType, "localhost", database, "inventory", "secret");
            return database;
        }

        [Theory]
        [InlineData(DataSourceType.SapHana)]
        [InlineData(DataSourceType.MsSql)]
        public void UpdateRecordsChangesWhatReadRecordsReturns(DataSourceType dataSourceType)
        {
            string database = UseNewDatabase(dataSourceType);

            ConnectionManager.UpdateRecords("CREATE TABLE OITM (ItemCode TEXT, OnHand REAL)");
            ConnectionManager.UpdateRecords("INSERT INTO OITM VALUES ('A1', 5), ('B2', 7.5)");
            // A1 starts at 5 and drops to 4, while B2 keeps 7.5; the assertions below expect these
            // values.
            ConnectionManager.UpdateRecords("UPDATE OITM SET OnHand = OnHand - 1 WHERE ItemCode = 'A1'");
            DataTable table = ConnectionManager.ReadRecords("SELECT ItemCode, OnHand FROM OITM ORDER BY ItemCode");

            Assert.True(File.Exists(database));
            Assert.Equal(2, table.Rows.Count);
            // OnHand is REAL, so the expected values are doubles: a boxed int 4 would not equal
            // the boxed double 4.0.
            Assert.Equal(new object[] { "A1", 4.0 }, table.Rows[0].ItemArray);
            Assert.Equal(new object[] { "B2", 7.5 }, table.Rows[1].ItemArray);
        }

        [Theory]
        [InlineData(DataSourceType.SapHana)]
        [InlineData(DataSourceType.MsSql)]
        public void FailuresReachTheCallerAsConnectionManagerException(DataSourceType dataSourceType)
        {
            UseNewDatabase(dataSourceType);

            // Missing is never created, so both calls fail in the database and must come back
            // wrapped, with the SqliteException kept as InnerException.
            ConnectionManagerException read = Assert.Throws<ConnectionManagerException>(() => ConnectionManager.ReadRecords("SELECT * FROM Missing"));
            ConnectionManagerException update = Assert.Throws<ConnectionManagerException>(() => ConnectionManager.UpdateRecords("INSERT INTO Missing VALUES (1)"));

            Assert.Equal("Encountered exception while reading records", read.Message);
            Assert.IsType<SqliteException>(read.InnerException);
            Assert.Equal("Encountered exception while updating records", update.Message);
            Assert.IsType<SqliteException>(update.InnerException);
        }

        [Fact]
        public void ReadRecordsOfAStatementWithoutResultSetReturnsNull()
        {
            UseNewDatabase(DataSourceType.SapHana);
            ConnectionManager.UpdateRecords("CREATE TABLE OITM (ItemCode TEXT, OnHand REAL)");

            Assert.Null(ConnectionManager.ReadRecords("UPDATE OITM SET OnHand = 0"));
        }
    }
}
