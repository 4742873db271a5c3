/*
 * Runs a batched insert command and copies database-generated identity values back into the
 * inserted DataRows. With an auto-increment column, each inserted row is paired in order with one
 * result set whose first column holds the new id. Otherwise the provider's affected-row count is
 * used. When fewer rows than expected are counted, an error is added to the active connection
 * instead of an exception being thrown.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using dorvaVo.Core;

namespace dorvaVo.DataLib {
	/// <summary>
	/// Command that inserts recordset rows into the database.
	/// </summary>
	public class InsertCommand : RecordsetCommand {
		public InsertCommand(IRecordset recordset, IEnumerable<DataRow> affectedRows, DbCommand command, int expectedRecordsAffected) : base(recordset, affectedRows, command, expectedRecordsAffected) { }

		protected override void ExecuteCommandAndUpdateRecordset() {
			var idList = new List<DataRow>();
			using(var reader = Command.ExecuteReader()) {
				if(AffectedRows.Any()) {
					var autoCol = AutoIncrementColumn(Recordset);
					int recordCount = 0;
					if(autoCol > -1) {
						foreach(var row in AffectedRows) {
							if(reader.Read()) {
								var newId = reader.GetValue(0);
								row[autoCol] = newId;
								recordCount++;
							}
							// Each statement's identity SELECT yields its own result set, so the
							// reader advances once per row; if the results run out first, the
							// remaining rows keep their values.
							if(!reader.NextResult())
								break;
						}
					}
					else
						recordCount = reader.RecordsAffected;

					if(recordCount < ExpectedRecordsAffected)
						Recordset.ActiveConnection.AddError(
							"There was an error inserting new rows into the database.",
							0, "", 0, 0, "", "");
				}
			}
		}

		/// <summary>
		/// Returns the schema row index of the first auto-increment column, or -1; that index is
		/// used directly as the DataRow column index.
		/// </summary>
		internal int AutoIncrementColumn(IRecordset recordset) {
			int cnt = 0;
			foreach(DataRow r in recordset.SchemaTable.Rows) {
				if(r[SchemaTableColumnExtended.IsAutoIncrement].ToBooleanOrDefault()) {
					return cnt;
				}
				cnt++;
			}
			return -1;
		}

		#region Overrides of Object

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString() {
			return GetFullQuery();
		}

		#endregion

	}
}
