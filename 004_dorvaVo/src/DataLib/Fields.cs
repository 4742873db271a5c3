/*
 * Holds the Field objects of a recordset, one per visible column, and resolves them by name,
 * position, boxed key or enum. The constructor takes the column count from the recordset's
 * DataTable, or from the open reader when no table exists. It skips columns the schema table flags
 * as hidden. Append adds a DataTable column and its Field together, and can fill in a value in the
 * current row.
 */
using System;
using System.Collections.Generic;
using dorvaVo.Core;

namespace dorvaVo.DataLib {
	public abstract class Fields<TField, TDbTypeEnum, TRecordset>
		: List<TField>, IFields, IFields<TField>
		where TField : class, IField, IField<TDbTypeEnum>
		where TDbTypeEnum : struct
		where TRecordset : IRecordset {
		#region Properties

		public TRecordset Recordset { get; private set; }

		public TField this[string columnName] {
			get {
				// The name is mapped to its column ordinal and the field with that Ordinal is
				// found, so hidden columns do not shift the match; an unknown name gives null.
				return Recordset.HasColumn(columnName) ?
						Find(f => f.Ordinal == Recordset.GetOrdinal(columnName)) :
						default(TField);
			}
		}

		public TField this[int ordinal] {
			get {
				// This is the list position, which equals the column ordinal only when no columns
				// were hidden.
				return base[ordinal];
			}
		}

		public TField this[object columnName] {
			get {
				// Only a boxed int selects by position; anything else, including a long or short,
				// is converted to a string and looked up as a name.
				return columnName is int ? this[(int)columnName] : this[Convert.ToString(columnName)];
			}
		}

		public TField this[System.Enum columnEnum] {
			get {
				return this[Convert.ToInt32(columnEnum)];
			}
		}

		IField IFields.this[int ordinal] {
			get {
				return this[ordinal] as IField;
			}
		}

		IField IFields.this[string columnName] {
			get {
				return this[columnName] as IField;
			}
		}


		IField IFields.this[object columnName] {
			get {
				return columnName is int ? this[(int)columnName] : this[Convert.ToString(columnName)] as IField;
			}
		}

		IField IFields.this[System.Enum columnEnum] {
			get {
				return this[columnEnum] as IField;
			}
		}

		#endregion

		internal Fields(TRecordset recordset) {
			Recordset = recordset;
			int colCount = 0;
			if(this.Recordset.Table != null)
				colCount = this.Recordset.Table.Columns.Count;
			else
			if(!this.Recordset.IsClosed)
				colCount = this.Recordset.FieldCount;
			for(int i = 0; i < colCount; i++) {
				bool isHidden = false;
				if(this.Recordset.SchemaTable != null)
					if(this.Recordset.SchemaTable.Columns.Contains(SchemaTableColumnExtended.IsHidden))
						isHidden = this.Recordset.SchemaTable.Rows[i][SchemaTableColumnExtended.IsHidden].ToBooleanOrDefault();
				if(!isHidden)
					Add(CreateField(i));
			}
		}

		protected abstract TField CreateField(int ordinal);

		public abstract void Append(string name, TDbTypeEnum dbType, int definedSize = -1, object fieldValue = null);

		public void Append(string name, Type type, int definedSize = -1, object fieldValue = null) {
			// Adding fields to an open server-side recordset is refused; closed recordsets accept
			// them.
			if(!Recordset.IsClosed && Recordset.CursorLocation == CursorLocationEnum.adUseServer)
				throw new Exception("Operation is not allowed in this context.");
			if(Recordset.Table == null)
				Recordset.InitializeRecordsetData();
			// Type.Missing, as passed for an omitted optional argument, counts the same as no
			// value.
			if(fieldValue == null || fieldValue.GetType() == Type.Missing.GetType())
				fieldValue = DBNull.Value;

			// A value can only be placed when the recordset is open.
			if(fieldValue != DBNull.Value && Recordset.IsClosed)
				throw new Exception("Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another.");
			var nCol = Recordset.Table.Columns.Add(name, type);
			base.Add(CreateField(nCol.Ordinal));
			//Modify max length of column so we can save large string
			if(type == typeof(string))
				nCol.MaxLength = definedSize;
			//if fieldValue is provided, set its value
			if(fieldValue != DBNull.Value) {
				//If no rows in table, add one
				if(Recordset.Table.Rows == null || Recordset.Table.Rows.Count == 0) {
					// An empty table gets one new row and the position moves to it, so the value
					// has a row to go into; otherwise the value goes into the row at the current
					// position.
					Recordset.Table.Rows.Add(Recordset.Table.NewRow());
					Recordset.AbsolutePosition = Recordset.Table.Rows.Count - 1;
				}
				//Set value of cell
				Recordset.Table.Rows[Recordset.AbsolutePosition][nCol] = fieldValue;
			}
		}

		public TField TryGet(string columnName) {
			if(Recordset.Table != null)
				if(Recordset.Table.Columns.Contains(columnName))
					return this[columnName];
			return default(TField);
		}

		/// <summary>
		/// Checks the position against the DataTable column count before indexing, and returns null
		/// when it is out of range or no table exists.
		/// </summary>
		public TField TryGet(int ordinal) {
			if(Recordset.Table != null)
				if(ordinal >= 0)
					if(Recordset.Table.Columns.Count > ordinal)
						return this[ordinal];
			return default(TField);
		}

		public TField TryGet(System.Enum columnEnum) {
			return TryGet(Convert.ToInt32(columnEnum));
		}

		IField IFields.TryGet(string columnName) {
			return TryGet(columnName);
		}

		IField IFields.TryGet(int ordinal) {
			return TryGet(ordinal);
		}

		IField IFields.TryGet(System.Enum columnEnum) {
			return TryGet(columnEnum);
		}

		public void Delete(int index) {
			Recordset.Table.Columns.RemoveAt(index);
		}
	}
}
