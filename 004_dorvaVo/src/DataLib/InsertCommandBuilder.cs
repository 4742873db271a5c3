/*
 * Supplies the insert-specific pieces to the recordset command builder: one InsertStatementBuilder
 * per row, and an InsertCommand that expects one affected row per statement builder, so three
 * builders mean three expected inserts.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace dorvaVo.DataLib {
	/// <summary>
	/// DataCommand Builder for a BlankRecordset object
	/// </summary>
	public class InsertCommandBuilder : RecordsetCommandBuilder {
		#region Methods

		protected override IRecordsetCommand CreateRecordsetCommand(IRecordset recordset, IEnumerable<DataRow> affectedRows, DbCommand dbCommand, IList<IStatementBuilder> statementBuilderList) {
			return new InsertCommand(recordset, affectedRows, dbCommand, statementBuilderList.Count);
		}

		protected override IStatementBuilder CreateStatementBuilder(TableInfo tableInfo, DataRow row) {
			return new InsertStatementBuilder(tableInfo, row);
		}
		#endregion
	}
}
