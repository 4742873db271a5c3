/*
 * Exposes one column of the recordset's current row as an ADO-style field. Name, size, precision
 * and scale are read from the recordset's schema table row at this field's Ordinal, while values
 * come from the current DataRow. Writing Value converts the input to the column type, edits the
 * DataRow, refreshes the recordset's reader and flags the parent for pending updates, with the
 * recordset's will-change and change-complete hooks around it. GetChunk keeps a per-row offset so
 * a large value can be read piece by piece.
 */
using System;
using System.Diagnostics;
using System.Data.Common;
using System.Data;
using System.Linq;
using dorvaVo.Core;

namespace dorvaVo.DataLib {
	public abstract class Field<TDbTypeEnum, TRecordset> : IField, IField<TDbTypeEnum>
		where TDbTypeEnum : struct
		where TRecordset : IRecordset {
		#region Properties
		/// <summary>
		/// Returned by CleanValue when a date column is given text that DateTime.TryParse cannot
		/// read.
		/// </summary>
		internal static readonly DateTime _minDate = new DateTime(1899, 12, 30);
		protected TRecordset Recordset { get; set; }

		/// <summary>
		/// Determine the data type of the field.
		/// </summary>
		public Type DataType {
			get {
				return Recordset.GetFieldType(Ordinal);
			}
		}
		public int ActualSize {
			get {
				var fieldType = Recordset.GetFieldType(Ordinal);
				// Only string columns report a length; a null or DBNull value gives 0, and any
				// other column type gives -1.
				if(fieldType == typeof(string)) {
					var val = Recordset.GetValue(Ordinal) as string;
					return val == null ? 0 : val.Length;
				}
				else
					return -1;
			}
		}
		public int DefinedSize {
			get {
				return (int)Recordset.SchemaTable.Rows[Ordinal][SchemaTableColumn.ColumnSize];
			}
		}
		public string Name {
			get {
				return Recordset.SchemaTable.Rows[Ordinal][SchemaTableColumn.ColumnName].ToString();
			}
		}
		public byte NumericScale {
			get { return Recordset.SchemaTable.Rows[Ordinal][SchemaTableColumn.NumericScale].ToByteOrDefault(); }
			set { Recordset.SchemaTable.Rows[Ordinal][SchemaTableColumn.NumericScale] = value; }
		}
		public int Ordinal { get; private set; }
		/// <summary>
		/// Returns value of the Field in Orginial Cache
		/// </summary>
		public object OriginalValue {
			get {
				// Rows added since the last AcceptChanges have no Original version, so null is
				// returned for them.
				return Recordset.CurrentRow.HasVersion(DataRowVersion.Original) ?
					Recordset.CurrentRow[Ordinal, DataRowVersion.Original] : null;
			}
		}
		public byte Precision {
			get { return Recordset.SchemaTable.Rows[Ordinal][SchemaTableColumn.NumericPrecision].ToByteOrDefault(); }
			set { Recordset.SchemaTable.Rows[Ordinal][SchemaTableColumn.NumericPrecision] = value; }
		}
		public object UnderlyingValue {
			get { throw new NotImplementedException("RTL_TODO: DataLIb.Field.UnderlyingNalue"); }
		}
		public object Value {
			get {
				return Recordset.GetValue(Ordinal);
			}
			set {
				var oValue = value;
				// Server-side cursors reject writes with an exception before any hook is raised.
				if(Recordset.CursorLocation == CursorLocationEnum.adUseServer)
					throw new Exception("Current Recordset does not support updating.");
				if(oValue == null) oValue = DBNull.Value;
				// A handler of the recordset's WillChangeField event may cancel the change.
				if(!Recordset.OnWillChangeField(this)) return;
				// Assigning a value equal to the current one does nothing, so no pending update is
				// flagged. DBNull is stored as it is, as NULL.
				if(!Recordset.CurrentRow[Ordinal].Equals(oValue)) {
					// Text for a date column is parsed first, then the result is converted to the
					// field's type; for example, the string "false" for a bool column becomes
					// false.
					if(!(oValue is DBNull))
						oValue = ConvertToType(CleanValue(oValue), Recordset.Fields[Ordinal].DataType);
					Recordset.CurrentRow.BeginEdit();
					Recordset.CurrentRow[Ordinal] = oValue;
					Recordset.CurrentRow.EndEdit();
					Recordset.RefreshTableDataReader();
					if(Recordset.Parent != null) {
						Recordset.Parent.PendingUpdates = true;
					}
				}
				// Raised even when the value was unchanged, but not when the will-change hook
				// cancelled.
				Recordset.OnFieldChangeComplete(this);
			}
		}

		private object ConvertToType(object obj, Type toType) {
			if(obj.GetType() == toType) return obj;
			object retVal = obj;
			// Text that bool.TryParse rejects goes through ConversionHelper.ToVal, where zero
			// means false and any other result means true.
			if(retVal is string && toType == typeof(bool)) {
				bool b;
				if(bool.TryParse(retVal as string, out b))
					retVal = b;
				else
					retVal = ConversionHelper.ToVal(retVal) == 0 ? false : true;
			}

			if(retVal.GetType() == toType) return retVal;
			// If Convert.ChangeType throws, the message goes to debug output and the value is
			// returned unconverted.
			try {
				retVal = Convert.ChangeType(retVal, toType);
			}
			catch(Exception e) {
				Debug.WriteLine(e.Message);
			}

			return retVal;
		}

		private object CleanValue(object val) {
			if(DataType == typeof(DateTime)) {
				DateTime dt;
				if(DateTime.TryParse(val.ToString(), out dt))
					return dt;
				else
					return _minDate;
			}
			else
				return val;
		}

		#endregion

		public Field() { }
		internal Field(TRecordset recordset, int ordinal) {
			Recordset = recordset;
			Ordinal = ordinal;
		}

		public override string ToString() {
			return Name + " - " + Value.ToString();
		}

		public int Status { get; set; }

		public int Attributes { get; set; }

		private DataRow _chunkRow;
		private int _chunkOffset;

		/// <summary>
		/// The next Length characters of a text value, or bytes of a binary one, call after call on
		/// the same row; null when nothing is left.
		/// </summary>
		public object GetChunk(int Length) {
			// The offset restarts whenever the recordset has moved to a different DataRow
			// instance.
			if(_chunkRow != Recordset.CurrentRow) {
				_chunkRow = Recordset.CurrentRow;
				_chunkOffset = 0;
			}
			var value = Value;
			var bytes = value as byte[];
			string text = bytes == null ? ConversionHelper.ToStr(value) : null;
			int size = bytes != null ? bytes.Length : text.Length;
			if(_chunkOffset >= size) return null;
			// For the text "abcdefg" and Length 3, successive calls return "abc", "def", "g", then
			// null.
			int count = Math.Min(Length, size - _chunkOffset);
			object chunk = bytes != null ? (object)bytes.Skip(_chunkOffset).Take(count).ToArray() : text.Substring(_chunkOffset, count);
			_chunkOffset += count;
			return chunk;
		}

		public abstract TDbTypeEnum ProviderDbType { get; }
		public abstract object GetValueOrDefault();
	}
}
