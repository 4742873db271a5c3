/*
 * Runs a batch of UPDATE statements for a recordset and compares the server's affected-row count
 * with how many rows were expected to change.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace dorvaVo.DataLib
{
	public class UpdateCommand : RecordsetCommand
	{
		public UpdateCommand(IRecordset recordset, IEnumerable<DataRow> affectedRows, DbCommand command, int expectedRecordsAffected)
			: base(recordset, affectedRows, command, expectedRecordsAffected)
		{
		}

		protected override void ExecuteCommandAndUpdateRecordset()
		{
			using (DbDataReader reader = Command.ExecuteReader())
			{
				// Fewer rows than expected means some WHERE clause matched nothing, so an error is
				// added on the connection instead of throwing. Example: three statements are
				// expected and two rows are reported.
				if (reader.RecordsAffected < ExpectedRecordsAffected)
				{
					Recordset.ActiveConnection.AddError("Row cannot be located for updating. Some values may have been changed since it was last read.", 0, "", 0, 0, "", "");
				}
			}
		}

		public override string ToString()
		{
			return GetFullQuery();
		}
	}
}
