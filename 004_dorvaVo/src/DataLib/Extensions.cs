/*
 * Adds classic ADO-style calls to ADO.NET connections and readers: opening with separate
 * credentials, and calls to begin, commit and roll back a transaction. A static dictionary tracks
 * the open transaction of each connection, so BeginTrans must come before CommitTrans or
 * RollbackTrans on the same connection object. Those two do nothing when no transaction is
 * tracked. The reader helpers list field positions.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using dorvaVo.DataLib.Helpers;

namespace dorvaVo.DataLib {
	public static class Extensions {
		#region ADO Vba Implementation

		private const string TRANNAME = "ADOTran";

		/// <summary>
		/// Shared by every connection in the process; it holds at most one transaction per
		/// connection.
		/// </summary>
		private static Dictionary<DbConnection, DbTransaction> _transactions = new Dictionary<DbConnection, DbTransaction>();

		public static void Open(this SqlConnection conn, string ConnectionString, string Username, string Password) {
			var builder = new SqlConnectionStringBuilder(ConnectionString) {
				UserID = Username,
				Password = Password
			};
			// An already open connection is left open as it is; the credentials are not applied to it.
			if(conn.State != ConnectionState.Open) {
				conn.ConnectionString = builder.ToString();
				conn.Open();
			}
		}

		/// <summary>
		/// Builds a fresh connection string from the DSN and credentials only; an already open
		/// connection is left untouched.
		/// </summary>
		public static void Open(this OdbcConnection conn, string dsn, string Username, string Password) {
			var builder = new OdbcConnectionStringBuilder();
			builder.Dsn = dsn;
			builder.Add("UID", Username);
			builder.Add("PWD", Password);
			if(conn.State != ConnectionState.Open) {
				conn.ConnectionString = builder.ToString();
				conn.Open();
			}
		}

		public static void BeginTrans(this DbConnection conn) {
			// Starting a second transaction on the same connection first rolls back the pending
			// one rather than nesting it.
			if(_transactions.ContainsKey(conn))
				RollbackTrans(conn);
			_transactions.Add(conn, conn.BeginTransaction());
		}

		public static void CommitTrans(this DbConnection conn) {
			if(_transactions.ContainsKey(conn)) {
				_transactions[conn].Commit();
				_transactions.Remove(conn);
			}
		}

		public static void RollbackTrans(this DbConnection conn) {
			if(_transactions.ContainsKey(conn)) {
				_transactions[conn].Rollback();
				_transactions.Remove(conn);
			}
		}

		public static IEnumerable<int> GetFields(this DbDataReader reader) {
			var retVal = new List<int>();
			for(int i = 0; i < reader.FieldCount; i++)
				retVal.Add(i);
			return retVal;
		}

		public static IEnumerable<FieldHelper> GetFieldHelpers(this DbDataReader reader) {
			var retVal = new List<FieldHelper>();
			for(int i = 0; i < reader.FieldCount; i++)
				retVal.Add(new FieldHelper(reader, i));
			return retVal;
		}

		#endregion
	}
}
