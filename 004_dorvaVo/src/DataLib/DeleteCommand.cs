using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace dorvaVo.DataLib
{
  public class DeleteCommand : RecordsetCommand
  {
    public DeleteCommand(IRecordset recordset, 
                          IEnumerable<DataRow> affectedRows, 
                          DbCommand command,
                          int expectedRecordsAffected) 
      : base(recordset, affectedRows, command, expectedRecordsAffected)
    { 
    }

    /// <summary>
    /// Fewer rows affected than expected means a row was changed or removed since it was read. This
    /// is recorded as a connection error, not thrown.
    /// </summary>
    protected override void ExecuteCommandAndUpdateRecordset()
    {
      //the scalar execute doesnt seem to work so we'll just read in the select statement 
      //that was appended to the end of our batch file
      using (DbDataReader rdr = this.Command.ExecuteReader())
      {
        if (rdr.RecordsAffected < this.ExpectedRecordsAffected) 
          this.Recordset.ActiveConnection.AddError("Row cannot be located for updating. Some values may have been changed since it was last read.");
      }
    }

    public override string ToString()
    {
      return this.GetFullQuery();
    }
  }
}
