using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace dorvaVo.DataLib
{
  /// <summary>
  /// One batch of statements that saves a set of changed rows of a recordset.
  /// </summary>
  public abstract class RecordsetCommand : IRecordsetCommand
  {
    protected RecordsetCommand(IRecordset recordset, IEnumerable<DataRow> affectedRows, DbCommand command, int expectedRecordsAffected)
    {
      Recordset = recordset;
      AffectedRows = affectedRows;
      Command = command;
      ExpectedRecordsAffected = expectedRecordsAffected;
    }

    public IRecordset Recordset { get; private set; }

    public IEnumerable<DataRow> AffectedRows { get; private set; }

    public DbCommand Command { get; private set; }

    public int ExpectedRecordsAffected { get; private set; }

    public void Execute()
    {
      ExecuteCommandAndUpdateRecordset();
    }

    protected abstract void ExecuteCommandAndUpdateRecordset();

    /// <summary>
    /// The command text followed by its parameters and their values, for logs.
    /// </summary>
    public string GetFullQuery()
    {
      return Command.CommandText + " -- " + string.Join(", ", Command.Parameters.Cast<DbParameter>().Select(p => p.ParameterName + "=" + p.Value));
    }
  }
}
