/*
 * Adapts Connection<Recordset> to SQL Server through SqlConnection and adds helpers used across
 * SqlClient. Transaction finds the transaction pending on the connection. The ExecuteNonQuery
 * wrappers return only the affected-row count. The ConnectionString setter turns on
 * MultipleActiveResultSets unless the caller set it. Command and Recordset read Transaction to
 * bind their commands to work already in progress.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace dorvaVo.DataLib.SqlClient
{
    public class Connection : Connection<Recordset>
	{
		public static int LastRecordCount;

		#region Constructors

		public Connection()
			: base(new SqlConnection())
		{
		}

		public Connection(DbConnection connection)
			: base(connection)
		{
		}

		public Connection(Connection connection)
			: base(connection.ConnectionString)
		{
		}

		public Connection(string connectionString)
			: base(connectionString)
		{
		}

		#endregion Constructors

		#region Public Methods

		public override void AddError(DbException dbException)
		{
			// Casts to SqlException, so another DbException subtype raises InvalidCastException.
			AddError((SqlException) dbException);
		}

		#endregion Public Methods

		#region Protected Methods

		protected override DbConnectionStringBuilder CreateConnectionStringBuilder()
		{
			return new SqlConnectionStringBuilder();
		}

		protected override DbConnection CreateDbConnection()
		{
			return new SqlConnection(ConnectionString);
		}

		protected SqlConnection DbConnection
		{
			get
			{
				return base.DbConnection as SqlConnection;
			}
		}

		/// <summary>
		/// Gives null when the underlying connection is not a SqlConnection.
		/// </summary>
		public static explicit operator SqlConnection(Connection conn)
		{
			return conn.DbConnection;
		}

		/// <summary>
		/// SqlClient keeps the active transaction in non-public members. Reflection walks
		/// SqlConnection.InnerConnection, then its AvailableInternalTransaction, then that object's
		/// Parent, which is the public SqlTransaction. This lets commands join a transaction begun
		/// elsewhere on the connection without holding a reference to it.
		/// </summary>
		public SqlTransaction Transaction
		{
			get
			{
				// Return no transaction when there is no underlying connection
				if (DbConnection == null)
					return null;

				var type = DbConnection.GetType();
				object innerConnection = type.GetProperty("InnerConnection", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(DbConnection, null);

				var availableTransaction = innerConnection.GetType().GetProperty("AvailableInternalTransaction", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);

				// When the inner connection's type has no such property, no transaction is
				// reported.
				if (availableTransaction == null)
					return null;

				var sqlInternalTransaction = availableTransaction.GetValue(innerConnection, null);

				if (sqlInternalTransaction != null)
				{
					var parent = sqlInternalTransaction.GetType().GetProperty("Parent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(sqlInternalTransaction, null);

					return (SqlTransaction) parent;
				}

				return null;
			}
		}

		#endregion Protected Methods

		#region Private Methods

		private void AddError(SqlException dbException)
		{
			foreach (SqlError error in dbException.Errors)
			{
				// Writes one entry per SqlError, using its Number as the native error and its
				// State as the SQL state string.
				AddError(error.Message, 0, dbException.HelpLink, error.Number, dbException.ErrorCode, error.Source, error.State.ToString());
			}
		}
		public virtual int ExecuteNonQuery(string sql)
		{
			int recordsAffected = 0;
			// The recordset from Execute is not kept; only the count filled in through the ref
			// argument is returned.
			Execute(sql, ref recordsAffected, ExecuteOptionEnum.adOptionUnspecified);
			return(recordsAffected);
		}
		public virtual int ExecuteNonQuery(string sql, ExecuteOptionEnum option)
		{
			int recordsAffected = 0;
			Execute(sql, ref recordsAffected, option);
			return (recordsAffected);
		}

		public override string ToString()
		{
			if (DbConnection == null)
				return "";
			// Returns an empty string when there is no underlying connection, otherwise the stored
			// connection string.
			return Properties.ConnectionString;
		}

		public string ConnectionString
		{
			get
			{
				return Properties.ConnectionString;
			}
			set
			{
				// Parses the caller's string so the key can be checked. Example:
				// 'Server=s;Database=d' gets MultipleActiveResultSets=True added, while a string
				// that already names the key keeps the caller's value.
				DbConnectionStringBuilder connSetting = new DbConnectionStringBuilder();
				connSetting.ConnectionString = value;

				if (!connSetting.ContainsKey("MultipleActiveResultSets"))
				connSetting.Add("MultipleActiveResultSets",true);

				Properties.ConnectionString = connSetting.ConnectionString;
			}
		}


		#endregion Private Methods
	}
}
