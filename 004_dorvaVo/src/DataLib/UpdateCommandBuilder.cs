/*
 * Plugs UPDATE generation into RecordsetCommandBuilder. Each row gets an UpdateStatementBuilder,
 * and the resulting command expects as many affected rows as there are statement builders.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

namespace dorvaVo.DataLib
{
	public class UpdateCommandBuilder : RecordsetCommandBuilder
	{
		protected override IRecordsetCommand CreateRecordsetCommand(IRecordset recordset, IEnumerable<DataRow> affectedRows, DbCommand dbCommand, IList<IStatementBuilder> statementBuilderList)
		{
			return new UpdateCommand(recordset, affectedRows, dbCommand, statementBuilderList.Count);
		}

		protected override IStatementBuilder CreateStatementBuilder(TableInfo tableInfo, DataRow row)
		{
			return new UpdateStatementBuilder(tableInfo, row);
		}
	}
}
