/*
 * Supplies SQL Server type information to the generic Field. ProviderDbType reads the column's
 * provider type from the recordset's schema table by ordinal. GetValueOrDefault uses that type to
 * turn a database NULL into a typed CLR default.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace dorvaVo.DataLib.SqlClient
{
	public class Field : Field<SqlDbType,Recordset>
	{
		private System.Data.PropertyCollection _properties;

		#region Constructors
		public Field() : base()
		{
			// Each field owns its own empty property bag, created the same way in both
			// constructors.
			_properties = new System.Data.PropertyCollection();
		}
		internal Field(Recordset recordset, int ordinal) : base(recordset, ordinal) 
		{
			_properties = new System.Data.PropertyCollection();
		}
		#endregion Constructors

		public override object GetValueOrDefault()
		{
			object value = Value;

			// Example: NULL in an Int column gives (int)0, in a Timestamp column an 8-byte zero
			// array, and in a Variant column null. Types not listed, such as Time, Udt or
			// Structured, fall through and return DBNull.Value unchanged.
			if (Convert.IsDBNull(value))
			{
				switch (ProviderDbType)
				{
					case SqlDbType.BigInt:
						return (long) 0;
					case SqlDbType.Binary:
					case SqlDbType.Image:
					case SqlDbType.VarBinary:
						return new byte[0];
					case SqlDbType.Bit:
						return false;
					case SqlDbType.Char:
					case SqlDbType.NChar:
					case SqlDbType.NText:
					case SqlDbType.NVarChar:
					case SqlDbType.Text:
					case SqlDbType.VarChar:
					case SqlDbType.Xml:
						return "";
					case SqlDbType.DateTime:
					case SqlDbType.SmallDateTime:
					case SqlDbType.Date:
					case SqlDbType.DateTime2:
						return new DateTime();
					case SqlDbType.DateTimeOffset:
						 return new DateTimeOffset();
					case SqlDbType.Decimal:
					case SqlDbType.Money:
					case SqlDbType.SmallMoney:
						return (decimal) 0;
					case SqlDbType.Int:
						return (int) 0;
					case SqlDbType.Float:
						return (double) 0;
					case SqlDbType.Real:
						return (float) 0;
						case SqlDbType.SmallInt:
						return (short) 0;
					case SqlDbType.Timestamp:
						return new byte[8];
					case SqlDbType.TinyInt:
						return (byte) 0;
					case SqlDbType.UniqueIdentifier:
						return new Guid();
					case SqlDbType.Variant:
						return null;
				}
			}

			return value;
		}

		#region Public Properties
		public override SqlDbType ProviderDbType
		{
			get
			{
				// A missing or non-numeric provider type maps to Variant, so GetValueOrDefault
				// then yields null for a NULL value.
				return (SqlDbType) dorvaVo.Core.ConversionHelper.ToInt32OrDefault(Recordset.SchemaTable.Rows[Ordinal][SchemaTableColumn.ProviderType], (int) SqlDbType.Variant);
			}
		}
		public void AppendChunk(object data)
		{
			dorvaVo.Core.Utils.NotImplemented("TODO: Implement AppendChunk", "data", data);
		}
		#endregion 

		public System.Data.PropertyCollection Properties
		{
			get { return _properties;}
		}
	}
}
