/*
 * Supplies the delete-specific parts to RecordsetCommandBuilder: a DeleteStatementBuilder for each
 * table and row, and a DeleteCommand whose expected affected count equals the number of statement
 * builders, so three builders expect 3.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace dorvaVo.DataLib
{
  public class DeleteCommandBuilder : RecordsetCommandBuilder
  {
    protected override IRecordsetCommand CreateRecordsetCommand(IRecordset recordset, IEnumerable<DataRow> affectedRows, DbCommand dbCommand, IList<IStatementBuilder> statementBuilderList)
    {
      return new DeleteCommand(recordset, affectedRows, dbCommand, statementBuilderList.Count); 
    }

    protected override IStatementBuilder CreateStatementBuilder(TableInfo tableInfo, DataRow row)
    {
      return new DeleteStatementBuilder(tableInfo, row);
    }
  }
}
