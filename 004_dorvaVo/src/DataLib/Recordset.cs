using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace dorvaVo.DataLib
{
  /// <summary>
  /// The recordset: the rows a command returns, held in Table, with a cursor over them, and the
  /// saving of changed rows by Update. SchemaTable is the command's column metadata; for a
  /// recordset built from fields or a DataSet it is read from Table itself. AbsolutePosition is
  /// the index of the current row in Table.Rows; deleted rows are stepped over.
  /// </summary>
  [Serializable]
  public abstract class Recordset<TRecordset, TConnection, TFields, TField> : IRecordset
    where TRecordset : class, IRecordset, new()
    where TConnection : Connection<TRecordset>
    where TFields : class, IFields
    where TField : class, IField
  {
    private DataTable _schemaTable;
    private bool _schemaFromCommand;
    private bool _open;
    private TFields _fields;

    protected Recordset()
    {
      AbsolutePosition = -1;
      CursorLocation = CursorLocationEnum.adUseClient;
    }

    protected Recordset(DataSet dataSet) : this()
    {
      Load(dataSet.Tables[0], null);
    }

    #region Properties

    public TConnection ActiveConnection { get; set; }

    IConnection IRecordset.ActiveConnection => ActiveConnection;

    public bool ActiveConnectionIsOpen => ActiveConnection != null && ActiveConnection.State == ConnectionState.Open;

    public DataTable Table { get; private set; }

    public DataTable SchemaTable => _schemaTable;

    /// <summary>
    /// The rows the last command affected; -1 for a SELECT.
    /// </summary>
    public int UpdatedCount { get; private set; }

    public CursorLocationEnum CursorLocation { get; set; }

    public int AbsolutePosition { get; set; }

    public IRecordset Parent { get; set; }

    public bool PendingUpdates { get; set; }

    public TFields Fields => _fields == null ? (_fields = CreateFields()) : _fields;

    IFields IRecordset.Fields => Fields;

    public bool IsClosed => !_open;

    public ConnectionState State => _open ? ConnectionState.Open : ConnectionState.Closed;

    public int FieldCount => Table == null ? 0 : Table.Columns.Count;

    public DataRow CurrentRow => Table.Rows[AbsolutePosition];

    public int RecordCount => Table == null ? 0 : Table.Rows.Cast<DataRow>().Count(r => r.RowState != DataRowState.Deleted);

    public bool BOF => AbsolutePosition < 0 || RecordCount == 0;

    public bool EOF => Table == null || AbsolutePosition >= Table.Rows.Count || RecordCount == 0;

    #endregion

    #region Open and Close

    public void Open(string source, TConnection activeConnection, CursorTypeEnum cursorType = CursorTypeEnum.adOpenUnspecified, LockTypeEnum lockType = LockTypeEnum.adLockUnspecified, ExecuteOptionEnum options = ExecuteOptionEnum.adOptionUnspecified)
    {
      ActiveConnection = activeConnection;
      if (!ActiveConnectionIsOpen)
        ActiveConnection.Open();
      // CreateCommand enlists the connection's transaction.
      DbCommand command = ActiveConnection.CreateCommand();
      command.CommandText = source;
      command.CommandTimeout = ActiveConnection.CommandTimeout;
      Open(command, ActiveConnection, cursorType, lockType, options);
    }

    public void Open(string source, string connectionString, CursorTypeEnum cursorType = CursorTypeEnum.adOpenUnspecified, LockTypeEnum lockType = LockTypeEnum.adLockUnspecified, ExecuteOptionEnum options = ExecuteOptionEnum.adOptionUnspecified)
    {
      Open(source, CreateConnection(connectionString), cursorType, lockType, options);
    }

    public void Open(string source, DbConnection connection, CursorTypeEnum cursorType = CursorTypeEnum.adOpenUnspecified, LockTypeEnum lockType = LockTypeEnum.adLockUnspecified, ExecuteOptionEnum options = ExecuteOptionEnum.adOptionUnspecified)
    {
      Open(source, CreateConnection(connection), cursorType, lockType, options);
    }

    public void Open(DbCommand command, CursorTypeEnum cursorType = CursorTypeEnum.adOpenUnspecified, LockTypeEnum lockType = LockTypeEnum.adLockUnspecified, ExecuteOptionEnum options = ExecuteOptionEnum.adOptionUnspecified)
    {
      Open(command, CreateConnection(command), cursorType, lockType, options);
    }

    /// <summary>
    /// Runs the command and keeps its rows and column metadata. A failure is recorded in the
    /// connection's Errors and thrown on.
    /// </summary>
    public void Open(DbCommand command, TConnection activeConnection, CursorTypeEnum cursorType = CursorTypeEnum.adOpenUnspecified, LockTypeEnum lockType = LockTypeEnum.adLockUnspecified, ExecuteOptionEnum options = ExecuteOptionEnum.adOptionUnspecified)
    {
      ActiveConnection = activeConnection;
      if (!ActiveConnectionIsOpen)
        ActiveConnection.Open();
      if (command.Connection == null)
        command.Connection = ActiveConnection.DbConnection;
      // A command runs in the transaction its connection has now, whenever it was assigned.
      if (ActiveConnection.DbTransaction != null)
        command.Transaction = ActiveConnection.DbTransaction;

      DataTable schema = null, table = null;
      try
      {
        using (DbDataReader reader = command.ExecuteReader(CommandBehavior.KeyInfo))
        {
          schema = reader.GetSchemaTable();
          if (schema != null)
          {
            table = new DataTable();
            table.Load(reader);
          }
          reader.Close();
          UpdatedCount = reader.RecordsAffected;
        }
      }
      catch (DbException e)
      {
        ActiveConnection.AddError(e);
        throw;
      }
      Load(table, schema);
      if (schema != null)
        ExtendSchema(this, schema);
    }

    void IRecordset.Open(string source, IConnection activeConnection, CursorTypeEnum cursorType, LockTypeEnum lockType, ExecuteOptionEnum options)
    {
      Open(source, (TConnection)activeConnection, cursorType, lockType, options);
    }

    void IRecordset.Open(DbCommand command, IConnection activeConnection, CursorTypeEnum cursorType, LockTypeEnum lockType, ExecuteOptionEnum options)
    {
      Open(command, (TConnection)activeConnection, cursorType, lockType, options);
    }

    /// <summary>
    /// Opens a recordset made from appended fields.
    /// </summary>
    public void Open()
    {
      if (Table == null)
        InitializeRecordsetData();
      _open = true;
      MoveFirst();
    }

    public void Close()
    {
      Table = null;
      _schemaTable = null;
      _fields = null;
      _open = false;
      AbsolutePosition = -1;
      OnRecordsetChangeComplete(EventReasonEnum.adRsnClose);
    }

    /// <summary>
    /// Gives the recordset an empty table of its own, for fields to be appended to; it stays
    /// closed.
    /// </summary>
    public void InitializeRecordsetData()
    {
      Table = new DataTable();
      _schemaFromCommand = false;
      Table.Columns.CollectionChanged += (s, e) => RefreshTableDataReader();
      RefreshTableDataReader();
    }

    /// <summary>
    /// Reads the schema of a recordset that no command filled anew from its table.
    /// </summary>
    public void RefreshTableDataReader()
    {
      if (Table != null && !_schemaFromCommand)
        _schemaTable = Table.CreateDataReader().GetSchemaTable();
    }

    /// <summary>
    /// The table holds the rows as read, with none of the database's constraints, so rows can be
    /// added and edited freely until Update saves them.
    /// </summary>
    private void Load(DataTable table, DataTable schema)
    {
      _fields = null;
      _open = table != null || schema != null;
      Table = table;
      _schemaTable = schema;
      _schemaFromCommand = schema != null;
      if (table != null)
      {
        table.PrimaryKey = null;
        table.Constraints.Clear();
        foreach (DataColumn column in table.Columns)
        {
          column.AllowDBNull = true;
          column.ReadOnly = false;
          column.AutoIncrement = false;
          column.MaxLength = -1;
        }
      }
      if (schema != null && !schema.Columns.Contains(SchemaTableColumnExtended.HasDefaultValue))
        schema.Columns.Add(SchemaTableColumnExtended.HasDefaultValue, typeof(bool));
      RefreshTableDataReader();
      AbsolutePosition = -1;
      if (table != null)
        MoveFirst();
    }

    #endregion

    #region Cursor

    public void MoveFirst()
    {
      AbsolutePosition = NextRow(0, 1);
    }

    public void MoveLast()
    {
      AbsolutePosition = NextRow(Table.Rows.Count - 1, -1);
    }

    public void MoveNext()
    {
      AbsolutePosition = NextRow(AbsolutePosition + 1, 1);
    }

    public void MovePrevious()
    {
      AbsolutePosition = NextRow(AbsolutePosition - 1, -1);
    }

    /// <summary>
    /// The first row from start in the direction of step that is not deleted; past the end that
    /// is Rows.Count (EOF), before the start -1 (BOF).
    /// </summary>
    private int NextRow(int start, int step)
    {
      for (int i = start; i >= 0 && i < Table.Rows.Count; i += step)
      {
        if (Table.Rows[i].RowState != DataRowState.Deleted)
          return i;
      }
      return step > 0 ? Table.Rows.Count : -1;
    }

    #endregion

    #region Values

    public object GetValue(int ordinal)
    {
      return CurrentRow[ordinal];
    }

    public Type GetFieldType(int ordinal)
    {
      return Table.Columns[ordinal].DataType;
    }

    public int GetOrdinal(string name)
    {
      return Table.Columns.IndexOf(name);
    }

    public bool HasColumn(string name)
    {
      return Table != null && Table.Columns.Contains(name);
    }

    #endregion

    #region Changes

    public void AddNew()
    {
      if (Table == null)
        InitializeRecordsetData();
      OnWillChangeRecord(EventReasonEnum.adRsnAddNew, 1);
      Table.Rows.Add(Table.NewRow());
      AbsolutePosition = Table.Rows.Count - 1;
      OnRecordChangeComplete(EventReasonEnum.adRsnAddNew, 1);
    }

    public void Delete()
    {
      OnWillChangeRecord(EventReasonEnum.adRsnDelete, 1);
      CurrentRow.Delete();
      OnRecordChangeComplete(EventReasonEnum.adRsnDelete, 1);
    }

    /// <summary>
    /// Saves deleted, changed and added rows, in that order, each kind as one batch on the active
    /// connection, and accepts them. An added row that makes no valid INSERT (a required column
    /// left empty) is not saved: it is recorded in the connection's Errors and stays unaccepted.
    /// A recordset with no connection only accepts them.
    /// </summary>
    public void Update()
    {
      if (Table == null)
        return;
      int changed = Table.Rows.Cast<DataRow>().Count(r => r.RowState != DataRowState.Unchanged);
      OnWillChangeRecord(EventReasonEnum.adRsnUpdate, changed);
      var unsaved = new List<DataRow>();
      if (ActiveConnection != null)
      {
        var commands = new List<IRecordsetCommand>();
        AddCommand(commands, new DeleteCommandBuilder(), DataRowState.Deleted);
        AddCommand(commands, new UpdateCommandBuilder(), DataRowState.Modified);
        AddCommand(commands, new InsertCommandBuilder(), DataRowState.Added);
        unsaved = Table.Rows.Cast<DataRow>().Where(r => r.RowState == DataRowState.Added).Except(commands.SelectMany(c => c.AffectedRows)).ToList();
        foreach (DataRow row in unsaved)
          ActiveConnection.AddError("There was an error inserting new rows into the database.");
        LinkTransaction(commands, ActiveConnection);
        try
        {
          foreach (IRecordsetCommand command in commands)
            command.Execute();
        }
        catch (DbException e)
        {
          ActiveConnection.AddError(e);
          throw;
        }
      }
      // Accepting drops the deleted rows, so the cursor is put back on the row it was on.
      DataRow current = AbsolutePosition >= 0 && AbsolutePosition < Table.Rows.Count ? Table.Rows[AbsolutePosition] : null;
      foreach (DataRow row in Table.Rows.Cast<DataRow>().Except(unsaved).ToList())
        row.AcceptChanges();
      if (current != null && current.RowState != DataRowState.Detached)
        AbsolutePosition = Table.Rows.IndexOf(current);
      PendingUpdates = false;
      OnRecordChangeComplete(EventReasonEnum.adRsnUpdate, changed);
    }

    private void AddCommand(List<IRecordsetCommand> commands, RecordsetCommandBuilder builder, DataRowState state)
    {
      var rows = Table.Rows.Cast<DataRow>().Where(r => r.RowState == state).ToList();
      if (rows.Count == 0)
        return;
      DbCommand command = CreateProviderCommand();
      command.Connection = ActiveConnection.DbConnection;
      command.CommandTimeout = ActiveConnection.CommandTimeout;
      IRecordsetCommand recordsetCommand = builder.BuildCommand(this, command, rows);
      if (recordsetCommand != null)
        commands.Add(recordsetCommand);
    }

    #endregion

    #region Provider hooks

    /// <summary>
    /// Called before and after a field's value is assigned, around AddNew, Delete and Update, and
    /// after Close; a provider's recordset raises its ADO events here. OnWillChangeField gives
    /// false when a handler cancelled the change.
    /// </summary>
    public virtual bool OnWillChangeField(IField field) => true;

    public virtual void OnFieldChangeComplete(IField field) { }

    protected virtual void OnWillChangeRecord(EventReasonEnum reason, int records) { }

    protected virtual void OnRecordChangeComplete(EventReasonEnum reason, int records) { }

    protected virtual void OnRecordsetChangeComplete(EventReasonEnum reason) { }

    /// <summary>
    /// Adds what the provider knows beyond the reader's schema, such as HasDefaultValue.
    /// </summary>
    protected virtual void ExtendSchema(Recordset<TRecordset, TConnection, TFields, TField> recordSet, DataTable schema)
    {
    }

    /// <summary>
    /// Gives the generated commands the connection's pending transaction.
    /// </summary>
    protected abstract void LinkTransaction(IEnumerable<IRecordsetCommand> commands, TConnection connection);

    public abstract DbParameter CreateParameterWithProviderDbType(string parameterName, int providerType, object value);

    protected abstract TConnection CreateConnection(string connectionString);

    protected abstract TConnection CreateConnection(DbCommand dbCommand);

    protected abstract TConnection CreateConnection(DbConnection dbConnection);

    protected abstract TFields CreateFields();

    protected abstract DbCommand CreateProviderCommand();

    protected abstract DbDataAdapter CreateProviderDataAdapter();

    #endregion
  }
}
