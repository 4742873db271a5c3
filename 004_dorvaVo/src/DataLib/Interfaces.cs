/*
 * Contracts that tie the recordset to its connection and to the saving of its rows. A connection
 * executes text or commands into a recordset and collects failures through AddError. A recordset
 * exposes its rows as Table, with a cursor over them, and its columns as SchemaTable. On Update,
 * command builders turn changed rows into statement builders, whose parameter infos become one
 * recordset command per kind of change. That command runs and reports which rows it saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace dorvaVo.DataLib
{
  public interface IConnection
  {
    IRecordset Execute(string commandText);
    IRecordset Execute(string commandText, ref int recordsAffected);
    IRecordset Execute(string commandText, ref int recordsAffected, ExecuteOptionEnum options);
    IRecordset Execute(DbCommand command, ref int recordsAffected, ExecuteOptionEnum options);
    DbCommand CreateCommand();
    DbConnection DbConnection { get; }
    ConnectionState State { get; }
    void AddError(DbException dbException);
    /// <summary>
    /// The defaults let a caller record a plain message, as Update does for each added row it could
    /// not save.
    /// </summary>
    void AddError(string description, int helpContextId = 0, string helpFile = "", int nativeError = 0, int number = 0, string source = "", string sqlState = "");
  }

  /// <summary>
  /// The typed members hide the untyped ones, so a caller gets the provider's own recordset type;
  /// the hidden IConnection members still have to be implemented.
  /// </summary>
  public interface IConnection<TRecordset> : IConnection where TRecordset : IRecordset
  {
    new TRecordset Execute(string commandText);
    new TRecordset Execute(string commandText, ref int recordsAffected);
    new TRecordset Execute(string commandText, ref int recordsAffected, ExecuteOptionEnum options);
    new TRecordset Execute(DbCommand command, ref int recordsAffected, ExecuteOptionEnum options);
  }

  public interface IRecordset
  {
    void Open(string source, IConnection activeConnection, CursorTypeEnum cursorType, LockTypeEnum lockType, ExecuteOptionEnum options);
    void Open(DbCommand command, IConnection activeConnection, CursorTypeEnum cursorType, LockTypeEnum lockType, ExecuteOptionEnum options);
    int UpdatedCount { get; }
    IConnection ActiveConnection { get; }
    DataTable SchemaTable { get; }
    DataTable Table { get; }
    /// <summary>
    /// Recordset gives Table.Rows[AbsolutePosition], which throws when the cursor sits at BOF (-1)
    /// or EOF (Rows.Count).
    /// </summary>
    DataRow CurrentRow { get; }
    object GetValue(int ordinal);
    Type GetFieldType(int ordinal);
    int GetOrdinal(string name);
    bool HasColumn(string name);
    bool IsClosed { get; }
    int FieldCount { get; }
    CursorLocationEnum CursorLocation { get; set; }
    int AbsolutePosition { get; set; }
    IFields Fields { get; }
    void InitializeRecordsetData();
    void RefreshTableDataReader();
    IRecordset Parent { get; }
    bool PendingUpdates { get; set; }
    DbParameter CreateParameterWithProviderDbType(string parameterName, int providerType, object value);
    /// <summary>
    /// Recordset's base gives true; false means a handler cancelled the change to the field.
    /// </summary>
    bool OnWillChangeField(IField field);
    void OnFieldChangeComplete(IField field);
  }

  public interface IField
  {
    string Name { get; }
    object Value { get; set; }
    Type DataType { get; }
    int Ordinal { get; }
    object OriginalValue { get; }
    object GetValueOrDefault();
  }

  public interface IField<TDbTypeEnum> where TDbTypeEnum : struct
  {
    TDbTypeEnum ProviderDbType { get; }
  }

  public interface IFields
  {
    IField this[int ordinal] { get; }
    IField this[string columnName] { get; }
    IField this[object columnName] { get; }
    IField this[Enum columnEnum] { get; }
    IField TryGet(string columnName);
    IField TryGet(int ordinal);
    IField TryGet(Enum columnEnum);
    int Count { get; }
  }

  public interface IFields<TField>
  {
    TField this[int ordinal] { get; }
    TField this[string columnName] { get; }
  }

  public interface IError
  {
    string Description { get; }
    int HelpContext { get; }
    string HelpFile { get; }
    int NativeError { get; }
    int Number { get; }
    string Source { get; }
    string SQLState { get; }
  }

  public interface IErrors
  {
    IError this[int index] { get; }
    void Add(IError item);
    int Count { get; }
  }

  public interface IParameterInfo
  {
    string ParameterName { get; }
    int ProviderType { get; }
    object Value { get; }
    bool AllowDbNull { get; }
  }

  public interface IStatementBuilder
  {
    TableInfo TableInfo { get; }
    DataRow Row { get; }
    bool IsValid { get; }
    IList<IParameterInfo> ParameterInfos { get; }
    /// <summary>
    /// parameterCount is the number of parameters the batch holds before this column. For example,
    /// it is 4 when an earlier row added 3 and this row has added 1.
    /// </summary>
    void AddColumn(int columnIndex, DataRow schemaRow, int parameterCount);
  }

  public interface IRecordsetCommand
  {
    IRecordset Recordset { get; }
    /// <summary>
    /// Update treats added rows missing from here as unsaved: it records an error for each one and
    /// leaves them unaccepted.
    /// </summary>
    IEnumerable<DataRow> AffectedRows { get; }
    DbCommand Command { get; }
    int ExpectedRecordsAffected { get; }
    void Execute();
    string GetFullQuery();
  }
}
