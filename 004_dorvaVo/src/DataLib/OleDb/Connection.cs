/*
 * Adapts the shared Connection<Recordset> base to OLE DB. The base gets its connection string
 * builder and connection from the two factory overrides. Provider exceptions passed to AddError
 * are split into one error entry per OleDbError.
 */
using System;
using System.Data.Common;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;

namespace dorvaVo.DataLib.OleDb
{
    [ExcludeFromCodeCoverage]
	public class Connection : Connection<Recordset>, IConnection
    {
        #region Constructors

		public Connection() : base(new OleDbConnection())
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
		#region Public Properties

		public string Provider
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}

		#endregion Public Properties

		#region Public Methods

		public override void AddError(DbException dbException)
		{
			// Casts to OleDbException, so any other DbException subtype passed here raises
			// InvalidCastException.
			AddError((OleDbException)dbException);
		}

		#endregion Public Methods

		#region Protected Methods

		protected override DbConnectionStringBuilder CreateConnectionStringBuilder()
		{
			return new OleDbConnectionStringBuilder();
		}

		protected override DbConnection CreateDbConnection()
		{
			return new OleDbConnection(ConnectionString);
		}

		/// <summary>
		/// Hides the base property with a typed view. It yields null when the underlying connection
		/// is not an OleDbConnection.
		/// </summary>
		protected OleDbConnection DbConnection
		{
			get
			{
				return base.DbConnection as OleDbConnection;
			}
		}

		public OleDbTransaction Transaction
		{
			get
			{
				var conn = DbConnection;

				throw new NotImplementedException();
			}
		}

		#endregion Protected Methods

		#region Private Methods

		private void AddError(OleDbException dbException)
		{
			foreach (OleDbError error in dbException.Errors)
			{
				// Each OleDbError becomes one entry with its own message, native error, source and
				// SQLState. The help link and HRESULT come from the outer exception.
				AddError(error.Message, 0, dbException.HelpLink, error.NativeError, dbException.ErrorCode, error.Source, error.SQLState);
			}
		}

		#endregion Private Methods
    }
}
