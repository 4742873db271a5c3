/*
 * Builds an INSERT statement for one DataRow from the current values of its columns. AddColumn
 * adds a bracketed column name and a value placeholder for each writable column and creates
 * parameter info in the same order, so column and parameter positions line up. IsValid rejects a
 * statement with no columns, or with DBNull bound to a non-nullable column; ToString then yields
 * an empty string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using dorvaVo.Core;

namespace dorvaVo.DataLib {
	/// <summary>
	/// SQL Insert Statement Builder
	/// </summary>
	public class InsertStatementBuilder : StatementBuilder {
		public IList<string> ColumnList { get; private set; }
		public IList<string> ValueList { get; private set; }
		
		public override bool IsValid {
			get {
				bool hasColumns = ColumnList.Any();
				bool hasValues = ValueList.Any();
				// A parameter passes when its column allows NULL or its value is not DBNull.
				bool nullsAllowed = ParameterInfos.All(p => p.AllowDbNull || !Convert.IsDBNull(p.Value));
				bool isValid = hasColumns && hasValues && nullsAllowed;
				if(!isValid) {
					if(!hasColumns) Debug.WriteLine("Insert Invalid: does not have column list");
					if(!hasValues) Debug.WriteLine("Insert Invalid: does not have values");
					if(!nullsAllowed) {
						// Pairs each failing parameter with its column by position, which relies
						// on ColumnList and ParameterInfos being filled together.
						var ps = string.Join(",", ParameterInfos.Where(p => !p.AllowDbNull && Convert.IsDBNull(p.Value)).Select(p => ColumnList[ParameterInfos.IndexOf(p)] + " - " + p.ToString()).ToList());
						Debug.WriteLine("Insert Invalid: DBNull value with AllowDBNull false (" + ps + ")");
					}
				}
				return isValid;
			}
		}

		public InsertStatementBuilder(TableInfo tableInfo, DataRow row) : base(tableInfo, row) {
			ColumnList = new List<string>();
			ValueList = new List<string>();
		}

		public override string ToString() {
			if(!IsValid)
				return string.Empty;
			var queryTemplate = "";
			// With an identity column, a SELECT returning the new id is appended; InsertCommand
			// reads the id from the first column of that result set.
			if(TableInfo.HasAutoIncrementColumn) {
				queryTemplate = "INSERT {0} ({1}) VALUES ({2});SELECT COALESCE(SCOPE_IDENTITY(),@@IDENTITY) AS SCOPE_ID_COLUMN;";
			}
			else {
				queryTemplate = "INSERT {0} ({1}) VALUES ({2});";
			}
			return string.Format(queryTemplate, TableInfo.FullyQualifiedTableName, string.Join(COMMA_DELIMITER, ColumnList), string.Join(COMMA_DELIMITER, ValueList));
		}

		public override void AddColumn(int columnIndex, DataRow schemaRow, int parameterCount) {
			// Columns the schema marks read-only are left out of the statement entirely.
			if(schemaRow[SchemaTableColumnExtended.IsReadOnly].ToBooleanOrDefault())
				return;
			int columnType = schemaRow[SchemaTableColumn.ProviderType].ToInt32OrDefault();
			var dCol = Row.Table.Columns[columnIndex];
			// The Current version holds the values that were set on the new row.
			object fieldValue = Row[columnIndex, DataRowVersion.Current];
			bool isNullable = schemaRow[SchemaTableColumnExtended.AllowDBNull].ToBooleanOrDefault();
			bool hasDefault = schemaRow[SchemaTableColumnExtended.HasDefaultValue].ToBooleanOrDefault();
			// if value is null, column does not allow null and has a default, then just skip it,
			// and the DBMS will supply the default
			if(Convert.IsDBNull(fieldValue) && !isNullable && hasDefault) return;

			string columnName = schemaRow[SchemaTableColumn.BaseColumnName].ToString();
			ColumnList.Add(string.Format("[{0}]", columnName));
			parameterCount = AddToQueryClauseAndCreateParameterInfo(schemaRow, columnType, fieldValue, ValueList, parameterCount, "{1}");
		}
	}
}
