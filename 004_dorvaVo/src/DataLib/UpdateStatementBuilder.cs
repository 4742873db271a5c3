using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using dorvaVo.Core;

namespace dorvaVo.DataLib
{
	/// <summary>
	/// Builds one UPDATE for one row. SET takes current values and WHERE takes original values.
	/// </summary>
	public class UpdateStatementBuilder : StatementBuilder
	{
		public UpdateStatementBuilder(TableInfo tableInfo = null, DataRow row = null)
			: base(tableInfo, row)
		{ 
			SetClause = new List<string>();
			WhereClause = new List<string>();
		}

		public override bool IsValid
		{
			get
			{
				// An UPDATE with nothing to set, or with no WHERE, would be pointless or would hit
				// every row. ToString then returns an empty string.
				return SetClause.Any() && WhereClause.Any();
			}
		}

		public IList<string> SetClause { get; private set; }

		public IList<string> WhereClause { get; private set; }

		public override void AddColumn(int columnIndex, DataRow schemaRow, int parameterCount)
		{
			// Construct the query using the ORIGINAL column value for the WHERE clause
			//  because this is what the database can possibly be looking for.
			// Construct the query using CURRENT column value for the SET clause
			//  because this should be the value we want to update to.

			var providerType = ConversionHelper.ToInt32OrDefault(schemaRow[SchemaTableColumn.ProviderType], 0);

			// Make sure column is not read only (computed column)
			// Use .Equals to compare since the columns can be arrays (TIMESTAMP column) and != only returns true for 2 exactly identical references.
			var currentValue = Row[columnIndex, DataRowVersion.Current];
			var originalValue = Row[columnIndex, DataRowVersion.Original];

			// Only writable columns whose value actually changed go into SET. The null check on
			// the original value keeps Equals from being called on null.
			if (!ConversionHelper.ToBooleanOrDefault(schemaRow[SchemaTableColumnExtended.IsReadOnly], false) && currentValue != originalValue && (originalValue != null && !originalValue.Equals(currentValue)))
			{
				parameterCount = AddToQueryClauseAndCreateParameterInfo(schemaRow, providerType, currentValue, SetClause, parameterCount, "[{0}]={1}");
			}

			// Whether we add the column to the WHERE clause
			var useParameterInWhereClause = false;

			var isPrimaryKeyColumn = ConversionHelper.ToBooleanOrDefault(schemaRow[SchemaTableColumn.IsKey], false);

			// With a primary key, only key columns locate the row.
			if (TableInfo.HasPrimaryKey && isPrimaryKeyColumn)
			{
				// Use the column as a parameter if the key column only
				useParameterInWhereClause = true;
			}
			else if (!TableInfo.HasPrimaryKey)
			{
				// Table does not have a primary key
				// ALL columns must be used as parameters including long columns
				useParameterInWhereClause = true;
			}

			if (useParameterInWhereClause)
				parameterCount = AddToWhereClause(schemaRow, providerType, originalValue, WhereClause, parameterCount);
		}

		public override string ToString()
		{
			if (!IsValid)
				return string.Empty;

			return $"UPDATE {TableInfo.FullyQualifiedTableName} SET {string.Join(COMMA_DELIMITER, SetClause)} WHERE {string.Join(AND_DELIMITER, WhereClause)};";
		}
	}
}
