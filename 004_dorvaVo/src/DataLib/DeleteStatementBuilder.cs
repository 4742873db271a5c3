/*
 * Builds a DELETE statement for one DataRow, matching the row by the values it had when loaded.
 * Key columns become WHERE conditions joined by AND, or every column does when the table has no
 * primary key. ToString returns an empty string until at least one condition exists, so a
 * statement with no WHERE clause is never produced.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using dorvaVo.Core;

namespace dorvaVo.DataLib {
	/// <summary>
	/// SQL Delete Statement Builder
	/// </summary>
	public class DeleteStatementBuilder : StatementBuilder {
		public IList<string> WhereClause { get; private set; }

		public override bool IsValid { get { return WhereClause.Any(); } }

		public DeleteStatementBuilder(dorvaVo.DataLib.TableInfo tableInfo, System.Data.DataRow row) : base(tableInfo, row) {
			WhereClause = new List<string>();
		}

		public override string ToString() {
			if(!IsValid)
				return string.Empty;
			return string.Format("DELETE FROM {0} WHERE {1};", TableInfo.FullyQualifiedTableName, string.Join(AND_DELIMITER, WhereClause));
		}

		public override void AddColumn(int columnIndex, DataRow schemaRow, int parameterCount) {
			int columnType = schemaRow[SchemaTableColumn.ProviderType].ToInt32OrDefault();
			// The Original version is read because a deleted DataRow no longer has a Current
			// version.
			object fieldValue = Row[columnIndex, DataRowVersion.Original];
			if(!TableInfo.HasPrimaryKey || schemaRow[SchemaTableColumn.IsKey].ToBooleanOrDefault())
				parameterCount = AddToWhereClause(schemaRow, columnType, fieldValue, WhereClause, parameterCount);
		}
	}
}
