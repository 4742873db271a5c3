/*
 * Opens a recordset from a SQL string, using a new SqlConnection built from ConnectionString on
 * each call and leaving all cursor, lock and execute options unspecified.
 */
using System.Data.SqlClient;

namespace dorvaVo.DataLib.SqlClient
{
	public class Database
	{
		public string ConnectionString{get ; set;}

		public Recordset OpenRecordset(string sql)
		{
			SqlConnection conn = new SqlConnection(ConnectionString);
			Recordset result = new Recordset();
			result.Open(sql, conn, CursorTypeEnum.adOpenUnspecified, LockTypeEnum.adLockUnspecified, ExecuteOptionEnum.adOptionUnspecified);
			return (result);
		}
	}
}
