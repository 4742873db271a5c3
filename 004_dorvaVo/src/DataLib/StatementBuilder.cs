using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using dorvaVo.Core;

namespace dorvaVo.DataLib
{
  /// <summary>
  /// Builds one SQL statement for one row; every value goes in as a parameter named @p and a
  /// number that runs on across the statements of one command.
  /// </summary>
  public abstract class StatementBuilder : IStatementBuilder
  {
    public const string COMMA_DELIMITER = ", ";
    public const string AND_DELIMITER = " AND ";

    protected StatementBuilder(TableInfo tableInfo, DataRow row)
    {
      TableInfo = tableInfo;
      Row = row;
      ParameterInfos = new List<IParameterInfo>();
    }

    public TableInfo TableInfo { get; private set; }

    public DataRow Row { get; private set; }

    public IList<IParameterInfo> ParameterInfos { get; private set; }

    public abstract bool IsValid { get; }

    public abstract void AddColumn(int columnIndex, DataRow schemaRow, int parameterCount);

    /// <summary>
    /// Adds format, with {0} the bracketless column name and {1} the parameter name, to clause,
    /// records the parameter's value and returns the next parameter number.
    /// </summary>
    protected int AddToQueryClauseAndCreateParameterInfo(DataRow schemaRow, int providerType, object value, IList<string> clause, int parameterCount, string format)
    {
      string parameterName = "@p" + parameterCount;
      clause.Add(string.Format(format, schemaRow[SchemaTableColumn.BaseColumnName], parameterName));
      ParameterInfos.Add(new ParameterInfo(parameterName, providerType, value, schemaRow[SchemaTableColumnExtended.AllowDBNull].ToBooleanOrDefault()));
      return parameterCount + 1;
    }

    /// <summary>
    /// Adds "[column]=@pN" to a WHERE clause; a NULL value, which never equals a parameter, is
    /// matched with IS NULL and takes no parameter.
    /// </summary>
    protected int AddToWhereClause(DataRow schemaRow, int providerType, object value, IList<string> clause, int parameterCount)
    {
      if (!System.Convert.IsDBNull(value))
        return AddToQueryClauseAndCreateParameterInfo(schemaRow, providerType, value, clause, parameterCount, "[{0}]={1}");
      clause.Add(string.Format("[{0}] IS NULL", schemaRow[SchemaTableColumn.BaseColumnName]));
      return parameterCount;
    }
  }
}
