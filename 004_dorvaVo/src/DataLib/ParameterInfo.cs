/*
 * Records one statement parameter's name, provider type code, value and nullability for later
 * validation and display.
 */
using System;
using System.Data;

namespace dorvaVo.DataLib {
	public class ParameterInfo : IParameterInfo
	{
		public ParameterInfo(string parameterName, int providerType, object value, bool allowNull) {
			ParameterName = parameterName;
			ProviderType = providerType;
			Value = value;
			AllowDbNull = allowNull;
		}

		public string ParameterName { get; private set; }

		public int ProviderType { get; private set; }

		public object Value { get; private set; }

		public bool AllowDbNull { get; private set; }

		#region Overrides of Object

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString() {
			// For example, "@p0", nullable, value 5 and type code 8 give "@p0 - nullable - 5 -
			// Int"; DBNull and null print as DBNULL and NULL.
			var s = ParameterName;
			s += AllowDbNull ? " - nullable" : "";
			var v = "";
			if(Value == DBNull.Value)
				v = "DBNULL";
			else
				if(Value == null)
				v = "NULL";
			else
				v = Value.ToString();
			s += " - " + v;
			// The provider type code is printed as its SqlDbType name; a code outside that enum
			// prints as the number.
			s += " - " + ((SqlDbType)ProviderType).ToString();
			return s;
		}

		#endregion
	}
}
