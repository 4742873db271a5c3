/*
 * Parameter collection tied to one SqlCommand. Refresh asks the server for a stored procedure's
 * parameters through SqlCommandBuilder.DeriveParameters, opening a closed connection first and
 * leaving it open.
 */
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;

namespace dorvaVo.DataLib.SqlClient
{
    public class ParameterCollection : ParameterCollection<SqlParameter>
    {
		private SqlCommand _command;
			
		public ParameterCollection(SqlCommand command)
			: base(command)
		{
			_command = command;
		}

		public override void Refresh()
		{
			// Without a connection there is nothing to query, so the existing parameters stay as
			// they are.
			if (_command.Connection == null)
				return;

			if (_command.Connection.State == ConnectionState.Closed)
			{
				_command.Connection.Open();
			}

			SqlCommandBuilder.DeriveParameters(_command);
		}
	}
}
