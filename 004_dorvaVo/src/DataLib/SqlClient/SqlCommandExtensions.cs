/*
 * Adds a CreateParameter extension on Command that builds a SqlParameter with name, type,
 * direction, size and value in one call.
 */
namespace dorvaVo.DataLib.SqlClient
{
	using System.Data;
	using System.Data.SqlClient;

	public static class SqlCommandExtensions
	{
		/// <summary>
		/// Written as cmd.CreateParameter(...) with these arguments, the call binds to Command's
		/// own instance method of the same signature, which does the same steps.
		/// </summary>
		public static SqlParameter CreateParameter(this Command cmd, string name, SqlDbType type, ParameterDirection direction, int size, object value)
		{
			SqlParameter param = (SqlParameter)cmd.CreateParameter();
			param.ParameterName = name;
			param.SqlDbType = type;
			param.Direction = direction;
			param.Size = size;
			param.Value = value;
			return param;
		}
	}
}
