/*
 * Opens a recordset from a SQL string over OLE DB. Each call builds a new OleDbConnection from
 * ConnectionString and leaves the cursor, lock and execute options unspecified.
 */
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;

namespace dorvaVo.DataLib.OleDb
{
	[ExcludeFromCodeCoverage]
	public class Database
	{
		public string ConnectionString{get ; set;}

		public Recordset OpenRecordset(string sql)
		{
			OleDbConnection conn = new OleDbConnection(ConnectionString);
			Recordset result = new Recordset();
			result.Open(sql, conn, CursorTypeEnum.adOpenUnspecified, LockTypeEnum.adLockUnspecified, ExecuteOptionEnum.adOptionUnspecified);
			return (result);
		}
	}

}
