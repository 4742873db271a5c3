/*
 * Wraps a SqlCommand in the library's Command<Connection> base and adds ADO-style Execute
 * overloads, a ParameterCollection bound to the same SqlCommand, and connection helpers. Setting
 * Connection copies that connection's pending transaction onto the inner command. Setting
 * CommandText or CommandType re-derives stored procedure parameters from the server once both are
 * in place. The Execute overloads that take text store it in CommandText first, so that refresh
 * happens before the command runs.
 */
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace dorvaVo.DataLib.SqlClient
{
	public class Command: Command<Connection>
	{
		private ParameterCollection _parameterCol;
			
		public Command()
			: base()
		{
			// The parameter collection must wrap this same SqlCommand, so that the parameters it
			// derives or holds are the ones sent at execution.
			_command = new SqlCommand();
			_parameterCol = new ParameterCollection(_command as SqlCommand);
		}

		public override Connection Connection
		{
			get { return base.Connection; }
			set
			{
				// The transaction is read from the new connection before base.Connection is set,
				// so the inner command joins a transaction already pending on that connection. A
				// null connection clears it.
				if (value != null)
				{
					InternalCommand.Transaction = value.Transaction;
				}
				else
				{
					InternalCommand.Transaction = null;
				}
				base.Connection = value;
			}
		}
		public SqlParameter CreateParameter(string name, SqlDbType type, ParameterDirection direction, int size, object value)
		{
			SqlParameter param = (SqlParameter)CreateParameter();
			param.ParameterName = name;
			param.SqlDbType = type;
			param.Direction = direction;
			param.Size = size;
			param.Value = value;
			return param;
		}
		public ParameterCollection Parameters
		{
			get { return _parameterCol; }
		}
		#region ADO Methods
		protected ParameterCollection DbParameterCollection
		{
			get { return _parameterCol; }
		}

		public Recordset Execute()
		{
			int recordsAffected = 0;

			// Runs whatever CommandText is already set. The affected-row count is not returned.
			return (Recordset)Execute(this, ref recordsAffected, ExecuteOptionEnum.adOptionUnspecified);
		}
		public Recordset Execute(string commandText)
		{
			int recordsAffected = 0;

			CommandText = commandText;

			return (Recordset)Execute(this, ref recordsAffected, ExecuteOptionEnum.adOptionUnspecified);
		}
		public Recordset Execute(string commandText, ref int recordsAffected)
		{
			CommandText = commandText;
			return (Recordset)Execute(this, ref recordsAffected, ExecuteOptionEnum.adOptionUnspecified);
		}
		public Recordset Execute(string commandText , ref int recordsAffected , ExecuteOptionEnum options)
		{
			CommandText = commandText;

			// Unlike the shorter overloads, this one passes the caller's options and sends the
			// command through the stored connection directly.
			return _connection.Execute(this , ref recordsAffected , options);
		}
		public override string CommandText
		{
			get { return base.CommandText; }
			set
			{
				base.CommandText = value;

				// Stored procedure parameters depend on the procedure name, so a new name
				// re-derives them. Refresh does nothing when the command has no connection.
				if (CommandType == CommandType.StoredProcedure)
				{
					Parameters.Refresh();
				}
			}
		}
		public bool ConnectionIsOpen
		{
			get { return (this.Connection != null && this.Connection.State == ConnectionState.Open); }
		}
		public void InitializeConnection(string connectionString)
		{
			// An empty string only closes an open connection.
			if (string.IsNullOrEmpty(connectionString))
			{
				if (ConnectionIsOpen)
					this.Connection.Close();
				return;
			}

			// Any non-empty string replaces the current connection with a new one and opens it.
			this.Connection = new Connection(connectionString);

			if (this.Connection.State != ConnectionState.Open)
				this.Connection.Open();
		}
		public void InitializeConnection(object connection)
		{
			if (connection == null)
			{
				if (ConnectionIsOpen)
					this.Connection.Close();
				return;
			}

			// The cast throws InvalidCastException for anything other than this library's
			// SqlClient Connection.
			this.Connection = (Connection)connection;

			if (this.Connection.State != ConnectionState.Open)
				this.Connection.Open();
		}
		public override CommandType CommandType
		{
			get { return base.CommandType; }
			set
			{
				base.CommandType = value;

				// Refreshing needs a procedure name. If the type is switched to StoredProcedure
				// before CommandText is set, the CommandText setter does the refresh instead.
				if (CommandType == CommandType.StoredProcedure && !string.IsNullOrEmpty(CommandText))
				{
					Parameters.Refresh();
				}
			}
		}
		public bool Prepared { get; set; }
		#endregion
		/// <summary>
		/// Wraps an existing DbCommand; the parameter collection wraps it too.
		/// </summary>
		public static implicit operator Command(DbCommand comm)
		{
			Command result = new Command();
			result.InternalCommand = comm;
			// The collection is rebuilt around the wrapped command, so Parameters reflects it
			// instead of the SqlCommand made by the constructor. 'as' gives null when comm is not
			// a SqlCommand.
			result._parameterCol = new ParameterCollection(comm as SqlCommand);
			return result;
		}
	}
}
