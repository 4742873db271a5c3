/*
 * Tests for DataLib. The statement builders turn a changed DataRow and a key-info schema table
 * into INSERT, UPDATE or DELETE text with numbered parameters. TableInfo builds qualified table
 * names, and the tests also cover disconnected Recordset fields, DataView copies and parameter
 * merging. Each builder test first builds a TableInfo from the schema's first row, then feeds
 * every schema row through AddColumn before reading ToString and ParameterInfos.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using dorvaVo.DataLib;
using Xunit;

namespace dorvaVo.Tests
{
    public class StatementBuilderTests
    {
        /// <summary>
        /// A schema table as a key-info reader gives it, for [dbo].[Items] (id identity key, name,
        /// qty with a default).
        /// </summary>
        private static DataTable Schema(bool withKey)
        {
            var schema = new DataTable();
            foreach (var name in new[] { SchemaTableColumn.ColumnName, SchemaTableColumn.BaseColumnName, SchemaTableColumn.BaseTableName, SchemaTableColumn.BaseSchemaName, SchemaTableColumnExtended.BaseCatalogName })
                schema.Columns.Add(name, typeof(string));
            schema.Columns.Add(SchemaTableColumn.ProviderType, typeof(int));
            foreach (var name in new[] { SchemaTableColumn.IsKey, SchemaTableColumnExtended.IsAutoIncrement, SchemaTableColumnExtended.IsReadOnly, SchemaTableColumnExtended.AllowDBNull, SchemaTableColumnExtended.HasDefaultValue })
                schema.Columns.Add(name, typeof(bool));
            // Values follow the column order above: five names, the provider type, then IsKey,
            // IsAutoIncrement, IsReadOnly, AllowDBNull and HasDefaultValue. So id is key, identity
            // and read-only only when withKey is true; name allows nulls; qty does not, but has a
            // default.
            schema.Rows.Add("id", "id", "Items", "dbo", "", (int)SqlDbType.Int, withKey, withKey, withKey, false, false);
            schema.Rows.Add("name", "name", "Items", "dbo", "", (int)SqlDbType.NVarChar, false, false, false, true, false);
            schema.Rows.Add("qty", "qty", "Items", "dbo", "", (int)SqlDbType.Int, false, false, false, false, true);
            return schema;
        }

        private static DataRow Row(object id, object name, object qty)
        {
            var table = new DataTable();
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("qty", typeof(int));
            // Rows.Add returns the new row in the Added state.
            return table.Rows.Add(id, name, qty);
        }

        private static T Build<T>(T builder, DataTable schema) where T : StatementBuilder
        {
            for (int i = 0; i < schema.Rows.Count; i++)
                builder.AddColumn(i, schema.Rows[i], builder.ParameterInfos.Count);
            return builder;
        }

        private static TableInfo Info(DataTable schema, bool key, bool identity)
        {
            var info = new TableInfo(schema.Rows[0]);
            // The key and identity flags are set explicitly and override what the constructor read
            // from the schema row.
            info.SetHasPrimaryKey(key);
            info.SetHasAutoIncrementColumn(identity);
            return info;
        }

        [Fact]
        public void InsertSkipsReadOnlyColumnsAndNullsWithADefault()
        {
            var schema = Schema(true);
            var insert = Build(new InsertStatementBuilder(Info(schema, true, true), Row(DBNull.Value, "bolt", DBNull.Value)), schema);
            // The read-only id is skipped, and so is qty, which is null but has a default. Only
            // name is inserted. The identity table adds a SELECT that returns the new id.
            Assert.Equal("INSERT [dbo].[Items] ([name]) VALUES (@p0);SELECT COALESCE(SCOPE_IDENTITY(),@@IDENTITY) AS SCOPE_ID_COLUMN;", insert.ToString());
            Assert.Equal("bolt", insert.ParameterInfos[0].Value);

            insert = Build(new InsertStatementBuilder(Info(schema, true, false), Row(DBNull.Value, DBNull.Value, 4)), schema);
            // A null name is still inserted because its column allows nulls. Without identity, no
            // SELECT follows.
            Assert.Equal("INSERT [dbo].[Items] ([name], [qty]) VALUES (@p0, @p1);", insert.ToString());

            schema.Rows[2][SchemaTableColumnExtended.HasDefaultValue] = false;
            insert = Build(new InsertStatementBuilder(Info(schema, true, false), Row(DBNull.Value, "bolt", DBNull.Value)), schema);
            // A null qty without a default, in a column that does not allow nulls, makes the
            // statement invalid, and ToString gives "".
            Assert.False(insert.IsValid);
            Assert.Equal("", insert.ToString());
        }

        [Fact]
        public void UpdateSetsChangedColumnsAndFindsTheRowByKeyOrEveryColumn()
        {
            var schema = Schema(true);
            var row = Row(7, "bolt", 3);
            // AcceptChanges stores 7,"bolt",3 as the original values, so only name differs
            // afterwards.
            row.AcceptChanges();
            row["name"] = "nut";

            var update = Build(new UpdateStatementBuilder(Info(schema, true, true), row), schema);
            // The key is added first as @p0 with the original value 7; the new name follows as
            // @p1.
            Assert.Equal("UPDATE [dbo].[Items] SET [name]=@p1 WHERE [id]=@p0;", update.ToString());
            Assert.Equal(new object[] { 7, "nut" }, update.ParameterInfos.Select(p => p.Value));

            var keyless = Schema(false);
            update = Build(new UpdateStatementBuilder(Info(keyless, false, false), row), keyless);
            // Without a key, the row is found by every column's original value: @p2 holds "bolt",
            // not "nut", and @p3 holds 3.
            Assert.Equal("UPDATE [dbo].[Items] SET [name]=@p1 WHERE [id]=@p0 AND [name]=@p2 AND [qty]=@p3;", update.ToString());
            Assert.Equal(new object[] { 7, "nut", "bolt", 3 }, update.ParameterInfos.Select(p => p.Value));

            row.AcceptChanges();
            // After a second AcceptChanges nothing has changed, so the UPDATE is empty.
            Assert.Equal("", Build(new UpdateStatementBuilder(Info(schema, true, true), row), schema).ToString());
        }

        [Fact]
        public void DeleteFindsTheRowByKeyAndAnEmptyStatementIsInvalid()
        {
            var schema = Schema(true);
            var row = Row(7, "bolt", 3);
            row.AcceptChanges();
            row.Delete();
            var delete = Build(new DeleteStatementBuilder(Info(schema, true, true), row), schema);
            Assert.Equal("DELETE FROM [dbo].[Items] WHERE [id]=@p0;", delete.ToString());
            // The deleted row's key is read from its original version, 7.
            Assert.Equal(7, delete.ParameterInfos.Single().Value);

            // A builder that was given no columns has no WHERE clause and is invalid.
            var empty = new DeleteStatementBuilder(Info(schema, true, true), row);
            Assert.False(empty.IsValid);
            Assert.Equal("", empty.ToString());
        }

        [Fact]
        public void TableInfoQualifiesNames()
        {
            var schema = Schema(true);
            // An empty catalog is left out: [dbo].[Items]. Catalog "shop" gives
            // [shop].[dbo].[Items], and an empty schema then leaves ".." between catalog and
            // table.
            Assert.Equal("[dbo].[Items]", TableInfo.GetFullyQualifiedTableName(schema.Rows[0]));
            schema.Rows[0][SchemaTableColumnExtended.BaseCatalogName] = "shop";
            Assert.Equal("[shop].[dbo].[Items]", new TableInfo(schema.Rows[0]).FullyQualifiedTableName);
            schema.Rows[0][SchemaTableColumn.BaseSchemaName] = "";
            var info = new TableInfo(schema.Rows[0]);
            Assert.Equal("[shop]..[Items]", info.FullyQualifiedTableName);
            // Without the setters, the flags come from the row's IsKey and IsAutoIncrement, both
            // true here.
            Assert.True(info.HasPrimaryKey);
            Assert.True(info.HasAutoIncrementColumn);
        }
    }

    public class DisconnectedDataTests
    {
        [Fact]
        public void FieldsAppendOnAClosedRecordsetAndWithAValue()
        {
            var rs = new DataLib.SqlClient.Recordset();
            rs.Fields.Append("name", SqlDbType.NVarChar, 50);
            rs.Fields.Append("qty", typeof(int));
            Assert.True(rs.IsClosed);
            // While the recordset is closed, appending with a value (the fourth argument) throws.
            // After Open and AddNew, the same kind of call is accepted.
            Assert.Throws<Exception>(() => rs.Fields.Append("late", typeof(int), -1, 1));

            rs.Open();
            rs.AddNew();
            rs.Fields["name"].Value = "bolt";
            rs.Fields["qty"].Value = "3";
            rs.Fields.Append("price", typeof(decimal), -1, 2.5m);

            Assert.Equal(new[] { "name", "qty", "price" }, rs.Fields.Select(f => f.Name));
            Assert.Equal("bolt", rs.Fields[0].Value);
            // "3" was stored as the int 3, converted to the field's type.
            Assert.Equal(3, rs.Fields["qty"].Value);
            Assert.Equal(2.5m, rs.Fields["price"].Value);
            // NVarChar maps to string.
            Assert.Equal(typeof(string), rs.Fields["name"].DataType);
            // An unknown field name gives null rather than throwing.
            Assert.Null(rs.Fields["missing"]);
            Assert.Equal(1, rs.RecordCount);
        }

        [Fact]
        public void ToRelationalTableKeepsTheViewsOrderAndFilter()
        {
            var table = new DataTable("Items");
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("qty", typeof(int));
            table.Rows.Add("a", 3);
            table.Rows.Add("b", 1);
            table.Rows.Add("c", 2);
            // The filter keeps a (3) and c (2), and "qty DESC" orders them a, c, which the copy
            // must keep.
            var view = new DataView(table, "qty > 1", "qty DESC", DataViewRowState.CurrentRows);

            RelationalDataTable relational = view.ToRelationalTable("Copy");
            Assert.Equal("Copy", relational.ChildTable.TableName);
            Assert.Same(table, relational.ParentTable);
            Assert.Equal(new[] { "a", "c" }, relational.ChildTable.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            // Each link pairs a source row with its copy: the second copied row ("c") comes from
            // table.Rows[2].
            Assert.Same(table.Rows[2], relational.Rows[1].Parent);
            Assert.Same(relational.ChildTable.Rows[1], relational.Rows[1].Child);
        }

        [Fact]
        public void ParameterCollectionAddMergesANameWithAndWithoutAt()
        {
            var command = new DataLib.SqlClient.Command();
            command.Parameters.Add(new SqlParameter("qty", 1));
            // "qty" and "@qty" name the same parameter. The second Add replaces the value and
            // direction, and the name ends as "@qty".
            command.Parameters.Add(new SqlParameter("@qty", 2) { Direction = ParameterDirection.InputOutput });
            Assert.Single(command.Parameters);
            Assert.Equal("@qty", command.Parameters[0].ParameterName);
            Assert.Equal(2, command.Parameters["qty"].Value);
            Assert.Equal(ParameterDirection.InputOutput, command.Parameters["@qty"].Direction);
        }
    }
}
