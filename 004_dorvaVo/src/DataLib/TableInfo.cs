/*
 * Describes the base table behind a schema-table row: bracketed catalog, schema and table name
 * parts, plus primary key and auto-increment flags. GetFullyQualifiedTableName joins the parts
 * into a name usable in SQL text. The flags start from the given row and can be changed later
 * through the internal setters.
 */
using System.Data;
using System.Data.Common;
using dorvaVo.Core;

namespace dorvaVo.DataLib
{
	public class TableInfo
	{
		public TableInfo(DataRow schemaRow)
			: this()
		{
			// Each part carries its own trailing separator, so plain concatenation builds the
			// name; the table part has none.
			CatalogName = GetSchemaValue(schemaRow, SchemaTableColumnExtended.BaseCatalogName, ".");
			SchemaName = GetSchemaValue(schemaRow, SchemaTableColumn.BaseSchemaName, ".");
			TableName = GetSchemaValue(schemaRow, SchemaTableColumn.BaseTableName, string.Empty);

			// A catalog without a schema gets a bare '.', giving SQL Server's default-schema form.
			// Example: catalog Shop and table Orders give '[Shop].' + '.' + '[Orders]' =
			// '[Shop]..[Orders]'.
			if (!string.IsNullOrWhiteSpace(CatalogName) && string.IsNullOrWhiteSpace(SchemaName))
				SchemaName = ".";

			// Reflects only the column in this row, so a table whose key is another column stays
			// false until SetHasPrimaryKey is called.
			if (ConversionHelper.ToBooleanOrDefault(schemaRow[SchemaTableColumn.IsKey], false))
				HasPrimaryKey = true;

			if (ConversionHelper.ToBooleanOrDefault(schemaRow[SchemaTableColumnExtended.IsAutoIncrement], false))
				HasAutoIncrementColumn = true;
		}

		#region Constructors

		private TableInfo()
		{
			CatalogName = string.Empty;
			SchemaName = string.Empty;
			TableName = string.Empty;
			HasPrimaryKey = false;
			HasAutoIncrementColumn = false;
		}

		#endregion Constructors

		#region Public Properties

		public string CatalogName { get; private set; }

		public string FullyQualifiedTableName => GetFullyQualifiedTableName(CatalogName, SchemaName, TableName);

		public bool HasAutoIncrementColumn { get; private set; }

		public bool HasPrimaryKey { get; private set; }

		public string SchemaName { get; private set; }

		public string TableName { get; private set; }
		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Applies the same part and separator rules as the constructor, without building an
		/// instance.
		/// </summary>
		public static string GetFullyQualifiedTableName(DataRow schemaRow)
		{
			var catalogName = string.Empty;
			var schemaName = string.Empty;
			var tableName = string.Empty;

			catalogName = GetSchemaValue(schemaRow, SchemaTableColumnExtended.BaseCatalogName, ".");
			schemaName = GetSchemaValue(schemaRow, SchemaTableColumn.BaseSchemaName, ".");
			tableName = GetSchemaValue(schemaRow, SchemaTableColumn.BaseTableName, string.Empty);

			if (!string.IsNullOrWhiteSpace(catalogName) && string.IsNullOrWhiteSpace(schemaName))
				schemaName = ".";

			return GetFullyQualifiedTableName(catalogName, schemaName, tableName);
		}

		#endregion Public Methods

		#region Internal Methods

		internal void SetHasAutoIncrementColumn(bool value)
		{
			HasAutoIncrementColumn = value;
		}

		internal void SetHasPrimaryKey(bool value)
		{
			HasPrimaryKey = value;
		}

		#endregion Internal Methods

		#region Private Methods

		/// <summary>
		/// Example: '[Shop].', '[dbo].' and '[Orders]' give '[Shop].[dbo].[Orders]'. With no
		/// catalog or schema the result is just '[Orders]'.
		/// </summary>
		private static string GetFullyQualifiedTableName(string catalogName, string schemaName, string tableName)
		{
			return $"{catalogName}{schemaName}{tableName}";
		}

		/// <summary>
		/// Blank, whitespace or DBNull values give an empty part, so missing levels drop out of the
		/// name. Any other value is wrapped in brackets and followed by the separator.
		/// </summary>
		private static string GetSchemaValue(DataRow schemaRow, string columnName, string separator)
		{
			if (!string.IsNullOrWhiteSpace(schemaRow[columnName].ToString()))
				return $"[{schemaRow[columnName]}]{separator}";

			return string.Empty;
		}

		#endregion Private Methods
	}
}
