/*
 * Integration tests for the data library, run against a live SQL Server reached through the
 * DORVAVO_SQLSERVER connection string. Each test opens its own connection through Db and builds a
 * freshly named table seeded by Db.Items, so tests never share rows. The tests then drive
 * Connection, Recordset and Command and check the results with plain SQL through Db.Scalar on the
 * same connection. Because Db.Scalar uses that connection, it sees uncommitted work inside a
 * transaction, which the transaction tests rely on to show a change before and after rollback. The
 * last tests cover the Database class and the extension helpers on SqlConnection and on data
 * readers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using dorvaVo.DataLib;
using dorvaVo.DataLib.SqlClient;
using Xunit;

namespace dorvaVo.Tests
{
    /// <summary>
    /// The data jobs against the SQL Server stand-in that the README's test command starts; its
    /// connection string comes in DORVAVO_SQLSERVER.
    /// </summary>
    internal static class Db
    {
        /// <summary>
        /// Counter shared by all test threads; Items bumps it with Interlocked so tests running in
        /// parallel still get distinct numbers.
        /// </summary>
        private static int _tables;

        /// <summary>
        /// Read on every access, so a missing variable surfaces as an InvalidOperationException in
        /// the first test that touches the database, not at type load.
        /// </summary>
        public static string ConnectionString =>
            Environment.GetEnvironmentVariable("DORVAVO_SQLSERVER") ?? throw new InvalidOperationException("DORVAVO_SQLSERVER is not set: run the tests with tests/run");

        /// <summary>
        /// Returns an already opened Connection; callers own it and dispose it with using.
        /// </summary>
        public static Connection Open()
        {
            var connection = new Connection(ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// A new table with an identity key and three rows: bolt 3, nut 5 (price NULL), washer 7.
        /// </summary>
        public static string Items(Connection connection)
        {
            // The counter keeps names apart within a run and the six hex characters from a new
            // Guid keep them apart across runs, so one test's table never collides with another's,
            // e.g. "Items3_1a2b3c".
            string name = "Items" + Interlocked.Increment(ref _tables) + "_" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // IDENTITY(1,1) numbers the seeded rows 1, 2 and 3 in insert order, which later tests
            // rely on (id = 1 is bolt, the next added row gets id 4); qty defaults to 0 and price
            // may be NULL.
            connection.Execute($"CREATE TABLE {name} (id INT IDENTITY(1,1) PRIMARY KEY, name NVARCHAR(50) NOT NULL, qty INT NOT NULL DEFAULT 0, price DECIMAL(10,2) NULL)");
            // One batch of three inserts; the second leaves price out, so nut's price is NULL, the
            // case the DBNull checks read.
            connection.Execute($"INSERT {name} (name, qty, price) VALUES ('bolt', 3, 1.25); INSERT {name} (name, qty) VALUES ('nut', 5); INSERT {name} (name, qty, price) VALUES ('washer', 7, 0.5)");
            return name;
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query gives no rows.
        /// </summary>
        public static object Scalar(Connection connection, string sql)
        {
            Recordset rs = connection.Execute(sql);
            return rs.EOF ? null : rs.Fields[0].Value;
        }
    }

    public class ConnectionTests
    {
        [Fact]
        public void OpenExecutesAndReportsRecordsAffected()
        {
            using (var connection = Db.Open())
            {
                Assert.Equal(ConnectionState.Open, connection.State);
                string table = Db.Items(connection);
                int affected = 0;
                // The ref overload hands back the driver's affected-row count for the statement.
                connection.Execute($"INSERT {table} (name, qty) VALUES ('pin', 1)", ref affected);
                Assert.Equal(1, affected);
                // The seeded rows hold qty 3, 5 and 7 (pin holds 1), so qty > 4 matches nut and
                // washer: 2 rows.
                Assert.Equal(2, connection.ExecuteNonQuery($"UPDATE {table} SET qty = qty + 1 WHERE qty > 4"));

                Recordset rs = connection.Execute($"SELECT name FROM {table} ORDER BY id");
                // Three seeded rows plus the inserted pin give 4; the recordset is positioned on
                // the first row, bolt.
                Assert.Equal(4, rs.RecordCount);
                Assert.Equal("bolt", rs.Fields["name"].Value);
            }
        }

        [Fact]
        public void AFailingStatementIsRecordedInErrors()
        {
            using (var connection = Db.Open())
            {
                // A failing statement both throws the SqlException and leaves an entry in the
                // connection's Errors collection; Single requires exactly one entry at this point.
                Assert.Throws<SqlException>(() => connection.Execute("SELECT * FROM NoSuchTable"));
                Assert.True(connection.HasErrors);
                Assert.Contains("NoSuchTable", connection.Errors.Single().Description);
                Assert.Equal(208, connection.Errors.Single().NativeError);

                string table = Db.Items(connection);
                // Id 1 is already held by bolt; the test expects the insert to throw with number
                // 2627.
                var duplicate = Assert.Throws<SqlException>(() => connection.Execute($"INSERT {table} (id, name) VALUES (1, 'again')"));
                Assert.Equal(2627, duplicate.Number);
                // This insert leaves out name, which is NOT NULL without a default, so it must
                // throw with number 515.
                Assert.Equal(515, Assert.Throws<SqlException>(() => connection.Execute($"INSERT {table} (qty) VALUES (1)")).Number);
                // The text uses @qty but only @other is supplied, so the server has no value for
                // @qty and Execute must throw.
                var unsupplied = new Command { Connection = connection, CommandText = $"SELECT name FROM {table} WHERE qty = @qty" };
                unsupplied.Parameters.Add(new SqlParameter("@other", 1));
                Assert.Throws<SqlException>(() => unsupplied.Execute());
                // All three seeded rows remain, so none of the failed statements changed the
                // table.
                Assert.Equal(3L, Db.Scalar(connection, $"SELECT COUNT(*) FROM {table}"));
            }
        }

        [Fact]
        public void RollbackTransDiscardsAndCommitTransKeeps()
        {
            using (var connection = Db.Open())
            {
                string table = Db.Items(connection);
                // The first delete is rolled back, so the count stays 3; the second is committed,
                // leaving 2.
                connection.BeginTrans();
                connection.Execute($"DELETE FROM {table} WHERE name = 'bolt'");
                connection.RollbackTrans();
                Assert.Equal(3L, Db.Scalar(connection, $"SELECT COUNT(*) FROM {table}"));

                connection.BeginTrans();
                connection.Execute($"DELETE FROM {table} WHERE name = 'bolt'");
                connection.CommitTrans();
                Assert.Equal(2L, Db.Scalar(connection, $"SELECT COUNT(*) FROM {table}"));
                // A second CommitTrans with no transaction open must return without throwing, or
                // the test fails.
                connection.CommitTrans();
            }
        }
    }

    public class RecordsetTests
    {
        [Fact]
        public void WalksRowsAndReadsFields()
        {
            using (var connection = Db.Open())
            {
                string table = Db.Items(connection);
                var rs = new Recordset();
                // Opening a recordset positions it on the first row, so BOF is false and the
                // fields read bolt's values straight away.
                rs.Open($"SELECT id, name, qty, price FROM {table} ORDER BY id", connection);

                Assert.Equal(3, rs.RecordCount);
                Assert.False(rs.BOF);
                Assert.Equal("bolt", rs.Fields["name"].Value);
                // Ordinal 3 is price in the select list (id, name, qty, price), bolt's 1.25.
                Assert.Equal(1.25m, rs.Fields[3].Value);
                rs.MoveNext();
                Assert.Equal(5, rs.Fields["qty"].Value);
                Assert.Equal(DBNull.Value, rs.Fields["price"].Value);
                // For a NULL column GetValueOrDefault gives the default of the column's type, here
                // decimal 0; for the FLOAT column below it gives double 0.
                Assert.Equal(0m, rs.Fields["price"].GetValueOrDefault());
                rs.MoveLast();
                Assert.Equal("washer", rs.Fields[1].Value);
                // Moving past washer, the last row, sets EOF; from EOF the first MovePrevious
                // returns to washer and the second to nut.
                rs.MoveNext();
                Assert.True(rs.EOF);
                rs.MovePrevious();
                rs.MovePrevious();
                Assert.Equal("nut", rs.Fields["name"].Value);
                rs.MoveFirst();
                // MovePrevious from the first row sets BOF.
                rs.MovePrevious();
                Assert.True(rs.BOF);
                // Schema details come from the column definition: NVARCHAR(50) gives 50,
                // DECIMAL(10,2) gives precision 10 and scale 2.
                Assert.Equal(SqlDbType.NVarChar, rs.Fields["name"].ProviderDbType);
                Assert.Equal(50, rs.Fields["name"].DefinedSize);
                Assert.Equal(10, rs.Fields["price"].Precision);
                Assert.Equal(2, rs.Fields["price"].NumericScale);
                Assert.NotNull(rs.Fields["price"].Properties);

                // MoveFirst returns to bolt; each GetChunk call continues where the last stopped:
                // 2 characters give "bo", asking 3 when only 2 remain gives "lt", and a call after
                // the end gives null.
                rs.MoveFirst();
                Assert.Equal("bo", rs.Fields["name"].GetChunk(2));
                Assert.Equal("lt", rs.Fields["name"].GetChunk(3));
                Assert.Null(rs.Fields["name"].GetChunk(2));
                // The blob table name is derived from the seeded table's name, so it is unique as
                // well.
                connection.Execute($"CREATE TABLE Blob_{table} (data VARBINARY(10) NULL, ratio FLOAT NULL)");
                var insert = new Command { Connection = connection, CommandText = $"INSERT Blob_{table} (data) VALUES (@data)" };
                insert.Parameters.Add(new SqlParameter("@data", new byte[] { 1, 2, 3 }));
                insert.Execute();
                // Open may be called again on the same Recordset for a new query; it is then
                // positioned on the new result's first row.
                rs.Open($"SELECT data, ratio FROM Blob_{table}", connection);
                Assert.Equal(0d, rs.Fields[1].GetValueOrDefault());
                // Binary chunks work the same way on the three stored bytes: {1, 2}, then the
                // remaining {3}, then null.
                Assert.Equal(new byte[] { 1, 2 }, rs.Fields[0].GetChunk(2));
                Assert.Equal(new byte[] { 3 }, rs.Fields[0].GetChunk(2));
                Assert.Null(rs.Fields[0].GetChunk(2));
            }
        }

        [Fact]
        public void UpdateSavesChangesAddedAndDeletedRows()
        {
            using (var connection = Db.Open())
            {
                string table = Db.Items(connection);
                var rs = new Recordset();
                rs.Open($"SELECT id, name, qty, price FROM {table} ORDER BY id", connection);

                // Three pending changes (bolt's qty edited, nut deleted, a row added) are all
                // saved by the single Update call.
                rs.Fields["qty"].Value = 30;
                rs.MoveNext();
                rs.Delete();
                rs.AddNew();
                rs.Fields["name"].Value = "screw";
                rs.Update();

                Assert.False(connection.HasErrors);
                // After the insert the recordset holds the identity value the server assigned;
                // rows 1 to 3 are taken, so the new row is 4.
                Assert.Equal(4, rs.Fields["id"].Value);
                Assert.Equal(30, Db.Scalar(connection, $"SELECT qty FROM {table} WHERE name = 'bolt'"));
                Assert.Equal(0L, Db.Scalar(connection, $"SELECT COUNT(*) FROM {table} WHERE name = 'nut'"));
                // The added row gave no qty, so the server default 0 applies.
                Assert.Equal(0, Db.Scalar(connection, $"SELECT qty FROM {table} WHERE id = 4"));
                // 3 seeded - 1 deleted + 1 added = 3 rows left in the recordset.
                Assert.Equal(3, rs.RecordCount);
            }
        }

        [Fact]
        public void NullsAreSavedAndFindRowsOfATableWithoutAKey()
        {
            using (var connection = Db.Open())
            {
                // This table has no key, so Update and Delete must locate the row from its column
                // values, NULLs included.
                string table = "Loose_" + Guid.NewGuid().ToString("N").Substring(0, 6);
                connection.Execute($"CREATE TABLE {table} (name NVARCHAR(20) NULL, made DATETIME NULL, qty INT NULL)");
                connection.Execute($"INSERT {table} (name, made, qty) VALUES ('a', '2020-01-02 00:00:00.000', 1); INSERT {table} (name, qty) VALUES ('b', 2)");
                var rs = new Recordset();
                // ORDER BY qty puts 'a' (qty 1) first and 'b' (qty 2) second.
                rs.Open($"SELECT name, made, qty FROM {table} ORDER BY qty", connection);

                // Both null and DBNull.Value are accepted as a NULL assignment, and DBNull.Value
                // is what the field then reads.
                rs.Fields["name"].Value = null;
                rs.Fields["made"].Value = DBNull.Value;
                Assert.Equal(DBNull.Value, rs.Fields["made"].Value);
                rs.Update();
                Assert.Equal(1L, Db.Scalar(connection, $"SELECT COUNT(*) FROM {table} WHERE name IS NULL AND made IS NULL"));

                rs.MoveNext();
                rs.Fields["qty"].Value = 20;
                rs.Update();
                Assert.Equal(20, Db.Scalar(connection, $"SELECT qty FROM {table} WHERE name = 'b'"));
                // The first row now holds NULL in name and made, so deleting it needs a match on
                // those NULL columns; exactly one row remains.
                rs.MoveFirst();
                rs.Delete();
                rs.Update();
                Assert.False(connection.HasErrors);
                Assert.Equal(1L, Db.Scalar(connection, $"SELECT COUNT(*) FROM {table}"));
            }
        }

        [Fact]
        public void EventsAreRaisedAroundChangesAndCancelKeepsTheValue()
        {
            using (var connection = Db.Open())
            {
                string table = Db.Items(connection);
                var rs = new Recordset();
                var seen = new List<string>();
                // The handler cancels any change to qty through adStatusCancel, and the field then
                // keeps its old value; changes to other fields go through.
                rs.WillChangeField += (s, e) =>
                {
                    seen.Add("will field");
                    if (Equals(((IField[])e.fields)[0].Name, "qty")) e.adStatus = EventStatusEnum.adStatusCancel;
                };
                rs.FieldChangeComplete += (s, e) => seen.Add("field done");
                rs.WillChangeRecord += (s, e) => seen.Add("will " + e.adReason);
                rs.RecordChangeComplete += (s, e) => seen.Add("done " + e.adReason);
                rs.RecordsetChangeComplete += (s, e) => seen.Add("recordset " + e.adReason);
                rs.Open($"SELECT id, name, qty FROM {table} ORDER BY id", connection);

                // qty's change is cancelled, so it stays 3 and raises only "will field"; the name
                // change raises both "will field" and "field done".
                rs.Fields["qty"].Value = 50;
                Assert.Equal(3, rs.Fields["qty"].Value);
                rs.Fields["name"].Value = "rivet";
                Assert.Equal("rivet", rs.Fields["name"].Value);
                rs.Delete();
                rs.AddNew();
                rs.Update();
                rs.Close();
                // Expected order: the two field notifications, then a will/done pair for each of
                // Delete, AddNew and Update, and finally the Close notification.
                Assert.Equal(new[] { "will field", "will field", "field done", "will adRsnDelete", "done adRsnDelete",
                    "will adRsnAddNew", "done adRsnAddNew", "will adRsnUpdate", "done adRsnUpdate", "recordset adRsnClose" }, seen);
            }
        }

        [Fact]
        public void ARowChangedUnderneathIsRecordedAsAnError()
        {
            using (var connection = Db.Open())
            using (var other = Db.Open())
            {
                string table = Db.Items(connection);
                var rs = new Recordset();
                rs.Open($"SELECT id, name, qty FROM {table} ORDER BY id", connection);
                // A second connection deletes bolt after the recordset has loaded it, so the
                // recordset's bolt row no longer exists in the table.
                other.Execute($"DELETE FROM {table} WHERE name = 'bolt'");

                rs.Fields["qty"].Value = 1;
                // Update does not throw here: the failure to find the row is recorded in the
                // connection's Errors instead.
                rs.Update();
                Assert.Contains("Row cannot be located", connection.Errors.Single().Description);

                // The new row has no name, which is NOT NULL, so its insert fails as well: a
                // second error, the row stays in the Added state, and nothing with qty 9 reaches
                // the table.
                rs.AddNew();
                rs.Fields["qty"].Value = 9;
                rs.Update();
                Assert.Equal(2, connection.Errors.Count);
                Assert.Equal(DataRowState.Added, rs.CurrentRow.RowState);
                Assert.Equal(0L, Db.Scalar(connection, $"SELECT COUNT(*) FROM {table} WHERE qty = 9"));
            }
        }

        [Fact]
        public void UpdateInsideATransactionUsesTheConnectionsTransaction()
        {
            using (var connection = Db.Open())
            {
                string table = Db.Items(connection);
                connection.BeginTrans();
                var rs = new Recordset();
                rs.Open($"SELECT id, name, qty FROM {table} ORDER BY id", connection);
                rs.Fields["qty"].Value = 99;
                // The recordset's save joins the connection's open transaction, so the same
                // connection sees 99 and the rollback restores bolt's 3.
                rs.Update();
                Assert.Equal(99, Db.Scalar(connection, $"SELECT qty FROM {table} WHERE id = 1"));
                connection.RollbackTrans();
                Assert.Equal(3, Db.Scalar(connection, $"SELECT qty FROM {table} WHERE id = 1"));
            }
        }
    }

    public class CommandAndHelperTests
    {
        [Fact]
        public void CommandTakesParametersAndExecutes()
        {
            using (var connection = Db.Open())
            {
                string table = Db.Items(connection);
                var command = new Command { Connection = connection, CommandText = $"SELECT name FROM {table} WHERE qty > @min AND name <> @name ORDER BY id" };
                // The parameter is named without '@' yet binds to @min; with min 4 and name washer
                // excluded, only nut (qty 5) qualifies.
                command.Parameters.Add(command.CreateParameter("min", SqlDbType.Int, ParameterDirection.Input, 0, 4));
                command.Parameters.Add(new SqlParameter("@name", "washer"));
                Recordset rs = command.Execute();
                Assert.Equal(1, rs.RecordCount);
                Assert.Equal("nut", rs.Fields[0].Value);

                // A plain DbCommand converts to Command; parameters added through the wrapper
                // reach the underlying SqlCommand, which then finds washer (qty 7).
                System.Data.Common.DbCommand plain = new SqlCommand($"SELECT name FROM {table} WHERE qty = @qty", connection.DbConnection as SqlConnection);
                Command wrapped = plain;
                wrapped.Parameters.Add(new SqlParameter("@qty", 7));
                Assert.Equal("washer", plain.ExecuteScalar());

                var second = new Command();
                // InitializeConnection with null or an empty string must leave both types without
                // an exception.
                second.InitializeConnection((object)null);
                second.InitializeConnection("");
                new Recordset().InitializeConnection((object)null);
                new Recordset().InitializeConnection("");
                // With a connection string InitializeConnection opens a new connection; the test
                // closes it at the end because no using covers it.
                second.InitializeConnection(Db.ConnectionString);
                Assert.True(second.ConnectionIsOpen);
                Assert.Equal(3, second.Execute($"SELECT * FROM {table}").RecordCount);
                second.Connection.Close();
            }
        }

        [Fact]
        public void ACommandMadeBeforeBeginTransRunsInTheTransaction()
        {
            using (var connection = Db.Open())
            {
                string table = Db.Items(connection);
                var command = new Command { Connection = connection, CommandText = $"UPDATE {table} SET qty = @qty WHERE name = 'bolt'" };
                command.Parameters.Add(new SqlParameter("@qty", 40));
                // The command was built before BeginTrans but still runs inside the transaction
                // when executed through Command<Connection>, so the rollback restores bolt's qty
                // 3.
                connection.BeginTrans();
                ((Command<Connection>)command).Execute();
                Assert.Equal(40, Db.Scalar(connection, $"SELECT qty FROM {table} WHERE name = 'bolt'"));
                connection.RollbackTrans();
                Assert.Equal(3, Db.Scalar(connection, $"SELECT qty FROM {table} WHERE name = 'bolt'"));
            }
        }

        [Fact]
        public void DatabaseOpenRecordsetAndConnectionExtensions()
        {
            string table;
            // This connection is used only to create and seed the table; Database then opens its
            // own from the connection string.
            using (var connection = Db.Open())
                table = Db.Items(connection);

            var database = new Database { ConnectionString = Db.ConnectionString };
            Recordset rs = database.OpenRecordset($"SELECT name FROM {table} WHERE qty = 7");
            Assert.Equal("washer", rs.Fields["name"].Value);

            var builder = new SqlConnectionStringBuilder(Db.ConnectionString);
            using (var sql = new SqlConnection())
            {
                // The SqlConnection extension Open takes a user and password; the second call on
                // an already open connection must not throw.
                sql.Open(Db.ConnectionString, builder.UserID, builder.Password);
                sql.Open(Db.ConnectionString, builder.UserID, builder.Password);
                Assert.Equal(ConnectionState.Open, sql.State);

                sql.BeginTrans();
                // The delete is rolled back and the update committed, so washer ends with qty 8
                // and the other rows are unchanged.
                Exec(sql, $"DELETE FROM {table}");
                sql.RollbackTrans();
                sql.BeginTrans();
                Exec(sql, $"UPDATE {table} SET qty = 8 WHERE qty = 7");
                sql.CommitTrans();

                using (var cmd = new SqlCommand($"SELECT name, price FROM {table} WHERE qty = 8", sql))
                using (var reader = cmd.ExecuteReader())
                {
                    Assert.True(reader.Read());
                    // GetFieldHelpers yields one name/value helper per column of the reader's
                    // current row, in select-list order.
                    var fields = reader.GetFieldHelpers().ToList();
                    Assert.Equal(new[] { "name", "price" }, fields.Select(f => f.Name));
                    Assert.Equal("washer", fields[0].Value);
                    Assert.Equal(0.5m, fields[1].Value);
                }
            }
        }

        /// <summary>
        /// Runs a statement on a raw SqlConnection inside the transaction begun by the extension
        /// BeginTrans.
        /// </summary>
        private static void Exec(SqlConnection sql, string text)
        {
            using (var cmd = sql.CreateCommand())
            {
                cmd.CommandText = text;
                // Wrapping the SqlConnection in a Connection exposes the open transaction, which
                // SqlClient requires on a command run while a transaction is pending.
                cmd.Transaction = new Connection(sql).Transaction;
                cmd.ExecuteNonQuery();
            }
        }
    }
}
