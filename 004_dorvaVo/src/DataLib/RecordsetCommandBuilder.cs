/*
 * Turns one kind of changed rows into one batch command. The base table is found from the schema,
 * and one statement builder per row collects that table's columns. Rows whose builder is not valid
 * are dropped. The remaining builders have their statement texts joined and their parameters
 * added, and then a provider command object is made over the kept rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using dorvaVo.Core;

namespace dorvaVo.DataLib
{
  /// <summary>
  /// Builds one command for a set of changed rows: a statement per row, all in one batch.
  /// </summary>
  public abstract class RecordsetCommandBuilder
  {
    protected abstract IRecordsetCommand CreateRecordsetCommand(IRecordset recordset, IEnumerable<DataRow> affectedRows, DbCommand dbCommand, IList<IStatementBuilder> statementBuilderList);

    protected abstract IStatementBuilder CreateStatementBuilder(TableInfo tableInfo, DataRow row);

    /// <summary>
    /// Fills dbCommand with the statements for rows, over the base table of the recordset's first
    /// column. Gives null when no row makes a valid statement.
    /// </summary>
    public IRecordsetCommand BuildCommand(IRecordset recordset, DbCommand dbCommand, IEnumerable<DataRow> rows)
    {
      var schemaRows = recordset.SchemaTable.Rows.Cast<DataRow>().ToList();
      // The first schema row naming a base table decides the table; columns of other tables, as
      // from a join, are skipped below.
      var tableRow = schemaRows.FirstOrDefault(r => !string.IsNullOrWhiteSpace(r[SchemaTableColumn.BaseTableName].ToString()));
      if (tableRow == null)
        return null;
      string tableName = tableRow[SchemaTableColumn.BaseTableName].ToString();
      var tableInfo = new TableInfo(tableRow);
      tableInfo.SetHasPrimaryKey(schemaRows.Any(r => r[SchemaTableColumn.IsKey].ToBooleanOrDefault()));
      tableInfo.SetHasAutoIncrementColumn(schemaRows.Any(r => r[SchemaTableColumnExtended.IsAutoIncrement].ToBooleanOrDefault()));

      var builders = new List<IStatementBuilder>();
      int parameterCount = 0;
      foreach (DataRow row in rows)
      {
        IStatementBuilder builder = CreateStatementBuilder(tableInfo, row);
        for (int i = 0; i < schemaRows.Count; i++)
        {
          if (schemaRows[i][SchemaTableColumn.BaseTableName].ToString() == tableName)
            builder.AddColumn(i, schemaRows[i], parameterCount + builder.ParameterInfos.Count);
        }
        // A skipped row is left out of AffectedRows. For an added row, Update then records an
        // error and does not accept it.
        if (!builder.IsValid)
          continue;
        builders.Add(builder);
        parameterCount += builder.ParameterInfos.Count;
      }
      if (builders.Count == 0)
        return null;

      dbCommand.CommandText = string.Join(" ", builders.Select(b => b.ToString()));
      // Parameters go in builder order, matching the offsets given to AddColumn.
      foreach (IParameterInfo info in builders.SelectMany(b => b.ParameterInfos))
        dbCommand.Parameters.Add(recordset.CreateParameterWithProviderDbType(info.ParameterName, info.ProviderType, info.Value));
      return CreateRecordsetCommand(recordset, builders.Select(b => b.Row).ToList(), dbCommand, builders);
    }
  }
}
