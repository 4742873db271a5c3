/*
 * Field collection for SqlClient recordsets. Appends by SqlDbType are translated to a CLR type
 * through ToSystemType, and each created Field is bound to the owning recordset and its ordinal.
 */
using System.Data;
using System.Data.SqlClient;

namespace dorvaVo.DataLib.SqlClient
{
	public class Fields : Fields<Field,SqlDbType,Recordset>
	{
		internal Fields(Recordset recordset) : base(recordset) 
		{
		}
		public override void Append(string name, SqlDbType dbType, int definedSize = -1, object val = null)
		{
			 Append(name, dbType.ToSystemType(), definedSize, val);
		}
		protected override Field CreateField(int ordinal)
		{
			return new Field(Recordset, ordinal);
		}
		public void Update()
		{

		}
	}
}
