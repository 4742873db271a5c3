/*
 * Binds the generic Recordset to SQL Server. The base calls the factory overrides to get
 * connections, fields, commands, adapters and parameters. ExtendSchema adds a HasDefaultValue flag
 * per column by asking sys.columns about each base table. LinkTransaction puts generated commands
 * into the connection's pending transaction. Field and record changes are reported through
 * ADO-style events, and of these only WillChangeField lets a handler cancel. InitializeConnection
 * replaces or closes ActiveConnection the same way Command does.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using dorvaVo.Core;
using System.Linq;

namespace dorvaVo.DataLib.SqlClient
{
	[Serializable]
	public class Recordset : Recordset<Recordset, Connection,Fields,Field>
	{
		#region Constructors
		public Recordset() { }
        public Recordset(DataSet dataSet)
            : base(dataSet)
        {
            
        }
        #endregion Constructors
        /// <summary>
        /// Runs one query per distinct base table, then matches schema rows to the results by
        /// column name. Example: a join over Orders and Customers gives schema rows naming two
        /// tables, so two queries run and each Orders row is looked up only in the Orders result.
        /// Nothing is flagged when the connection is not open.
        /// </summary>
        protected override void ExtendSchema(Recordset<Recordset, Connection, Fields, Field> recordSet, DataTable schema)
        {
            // Check whether the connection is open
            if (recordSet.ActiveConnectionIsOpen == false) return;

            // Create command and set the transaction
            DbCommand command = recordSet.ActiveConnection.CreateCommand();

            // SqlClient refuses to run a command on a connection with a pending transaction unless
            // the command carries that transaction, so it is copied here before any query.
            if (recordSet.ActiveConnection.Transaction != null)
            {
                command.Transaction = recordSet.ActiveConnection.Transaction;
            }

            // Get the unique table names from the schema table
            List<string> tableNames = new List<string>();

            // Contains keeps each table name once, in first-seen order. Columns with no base table
            // contribute an empty name.
            foreach (DataRow schemaRow in schema.Rows)
            {
                string tableName = schemaRow[SchemaTableColumn.BaseTableName].ToString();
                if (!tableNames.Contains(tableName))
                    tableNames.Add(tableName);
            }

            // Only a SqlCommand can be handed to SqlDataAdapter; for any other command type no
            // column is flagged.
            if (command is SqlCommand)
            {
                SqlDataAdapter adapter = new SqlDataAdapter();
                Dictionary<string, DataTable> columnDataCache = new Dictionary<string, DataTable>();

                foreach (string tableName in tableNames)
                {
                    // Fill the column info structure for a particular table
                    command.CommandText = "SELECT name, object_definition(default_object_id) AS definition " +
                                            "FROM   sys.columns " +
                                            "WHERE    object_id = object_id(@tableName)";
                    // The parameters are cleared on each pass, so the one shared command carries
                    // only the current table's @tableName.
                    command.Parameters.Clear();
                    DbParameter tableNameParameter = command.CreateParameter();
                    tableNameParameter.ParameterName = "@tableName";
                    // The name is passed as a parameter and resolved by object_id on the server.
                    // object_definition gives NULL for a column with no default object.
                    tableNameParameter.Value = tableName;
                    command.Parameters.Add(tableNameParameter);
                    adapter.SelectCommand = command as SqlCommand;
                    DataTable dt = new DataTable(); 
                    // Fill leaves an already open connection open, so the same connection and
                    // transaction serve every table.
                    adapter.Fill(dt);
                    // Keyed by table name; the distinct list above keeps Add from meeting a
                    // duplicate key.
                    columnDataCache.Add(tableName, dt);
                }

                // Flag the columns that have a default value
                foreach (DataRow schemaRow in schema.Rows)
                {
                    string column = schemaRow[SchemaTableColumn.BaseColumnName].ToString();
                    string table = schemaRow[SchemaTableColumn.BaseTableName].ToString();

                    // Find the correct physical column description
                    for (int i=0;i < columnDataCache[table].Rows.Count;i++)
                    {
                        if (columnDataCache[table].Rows[i]["name"].ToString() == column)
                        {
                            object def = columnDataCache[table].Rows[i]["definition"];
                            // A DBNull definition means the column has no default bound.
                            if (!Convert.IsDBNull(def))
                            {
                                schemaRow[SchemaTableColumnExtended.HasDefaultValue] = true;
                            }
                            else
                            {
                                schemaRow[SchemaTableColumnExtended.HasDefaultValue] = false;
                            }

                            // The matched row is removed, so a later schema row naming the same
                            // column finds no match and keeps its HasDefaultValue as it was.
                            // Columns not found in the result are also left unchanged.
                            columnDataCache[table].Rows.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        protected override void LinkTransaction(IEnumerable<IRecordsetCommand> commands, Connection connection)
        {
            // With no pending transaction the commands are left as they are.
            if (connection.Transaction != null)
            {
                // Read once, so every command gets the same transaction object without repeating
                // the reflection lookup.
                SqlTransaction transaction = connection.Transaction;

                foreach (IRecordsetCommand command in commands)
                {
                    command.Command.Transaction = transaction;
                }
            }
        }

        public override DbParameter CreateParameterWithProviderDbType(string parameterName, int providerType, object value)
        {
            // providerType is cast directly to SqlDbType, so 8 becomes SqlDbType.Int. Size and
            // precision keep the SqlParameter defaults.
            return new System.Data.SqlClient.SqlParameter
            {
                ParameterName = parameterName,
                SqlDbType = (SqlDbType)providerType,
                Direction = ParameterDirection.Input,
                Value = value
            };
        }
        protected override Connection CreateConnection(string connectionString)
        {
            return new Connection(connectionString);
        }

        protected override Connection CreateConnection(DbCommand dbCommand)
        {
            // Wraps the command's existing connection object.
            return new Connection(dbCommand.Connection);
        }

        protected override Connection CreateConnection(DbConnection dbConnection)
        {
            return new Connection(dbConnection);
        }

        protected override Fields CreateFields()
        {
            return new Fields(this);
        }
        protected override DbCommand CreateProviderCommand()
        {
            return new System.Data.SqlClient.SqlCommand();
        }

        protected override DbDataAdapter CreateProviderDataAdapter()
        {
            return new SqlDataAdapter();
        }

        public void InitializeConnection(string connectionString)
        {
            // An empty string only closes an open active connection. Otherwise a new connection
            // replaces it and is opened.
            if (string.IsNullOrEmpty(connectionString))
            {
                if (ActiveConnectionIsOpen)
                    ActiveConnection.Close();
                return;
            }

            ActiveConnection = new Connection(connectionString);

            if (ActiveConnection.State != ConnectionState.Open)
                ActiveConnection.Open();
        }

        public void InitializeConnection(object connection)
        {
            if (connection == null)
            {
                if (ActiveConnectionIsOpen)
                    ActiveConnection.Close();
                return;
            }

            // The cast throws InvalidCastException unless given this library's SqlClient
            // Connection.
            ActiveConnection = (Connection)connection;

            if (ActiveConnection.State != ConnectionState.Open)
                ActiveConnection.Open();
        }

        #region Event Handlers

        #region WillChangeField
        /// <summary>
        /// Raised before a field's value is assigned; adStatusCancel keeps the old value.
        /// </summary>
        private WillChangeFieldEventHandler _willChangeField;
        public event WillChangeFieldEventHandler WillChangeField
        {
            add
            {
                _willChangeField += value;
            }
            remove
            {
                _willChangeField -= value;
            }
        }
        /// <summary>
        /// Handlers receive the field in a one-element array and may set e.adStatus. The result
        /// tells the caller whether to go ahead and is true unless a handler cancelled.
        /// </summary>
        public override bool OnWillChangeField(IField field)
        {
            EventStatusEnum status = EventStatusEnum.adStatusOK;
            // The constructor only copies status into the event, so the handler's answer is read
            // from e.adStatus, not from status.
            var e = new WillChangeFieldEvent(1, new[] { field }, ref status, this);
            _willChangeField?.Invoke(this, e);
            return e.adStatus != EventStatusEnum.adStatusCancel;
        }
        #endregion WillChangeField
        #region FieldChangeComplete
        private FieldChangeCompleteEventHandler _fieldChangeComplete;
        public event FieldChangeCompleteEventHandler FieldChangeComplete
        {
            add
            {
                _fieldChangeComplete += value;
            }
            remove
            {
                _fieldChangeComplete -= value;
            }
        }
        #endregion FieldChangeComplete
        #region WillChangeRecord
        private WillChangeRecordEventHandler _willChangeRecord;
        public event WillChangeRecordEventHandler WillChangeRecord
        {
            add
            {
                _willChangeRecord += value;
            }
            remove
            {
                _willChangeRecord -= value;
            }
        }
        #endregion WillChangeRecord
        #region RecordChangeComplete
        private RecordChangeCompleteEventHandler _recordChangeComplete;
        public event RecordChangeCompleteEventHandler RecordChangeComplete
        {
            add
            {
                _recordChangeComplete += value;
            }
            remove
            {
                _recordChangeComplete -= value;
            }
        }
        #endregion RecordChangeComplete
        #region RecordsetChangeComplete
        private RecordsetChangeCompleteEventHandler _recordsetChangeComplete;
        public event RecordsetChangeCompleteEventHandler RecordsetChangeComplete
        {
            add
            {
                _recordsetChangeComplete += value;
            }
            remove
            {
                _recordsetChangeComplete -= value;
            }
        }
        #endregion RecordsetChangeComplete
        /// <summary>
        /// Always reports adStatusOK with no error object.
        /// </summary>
        public override void OnFieldChangeComplete(IField field)
        {
            _fieldChangeComplete?.Invoke(this, new FieldChangeCompleteEvent(1, new[] { field }, null, EventStatusEnum.adStatusOK, this));
        }
        /// <summary>
        /// The event object is not read back after the handlers run, so the record and recordset
        /// notifications cannot be cancelled.
        /// </summary>
        protected override void OnWillChangeRecord(EventReasonEnum reason, int records)
        {
            _willChangeRecord?.Invoke(this, new WillChangeRecordEvent { adReason = reason, cRecords = records, adStatus = EventStatusEnum.adStatusOK, pRecordset = this });
        }
        protected override void OnRecordChangeComplete(EventReasonEnum reason, int records)
        {
            _recordChangeComplete?.Invoke(this, new RecordChangeCompleteEvent { adReason = reason, cRecords = records, adStatus = EventStatusEnum.adStatusOK, pRecordset = this });
        }
        protected override void OnRecordsetChangeComplete(EventReasonEnum reason)
        {
            _recordsetChangeComplete?.Invoke(this, new RecordsetChangeCompleteEvent { adReason = reason, adStatus = EventStatusEnum.adStatusOK, pRecordset = this });
        }
        #endregion Event Handlers
        #region Public Methods
        /// <summary>
        /// Explicit conversion that builds a recordset over the given DataSet.
        /// </summary>
        public static explicit operator Recordset(DataSet data)
        {
            return new Recordset(data);
        }
        #endregion Public Methods
    }

	#region ADO Events
	/// <summary>
	/// Event data for WillChangeField; handlers answer by writing adStatus on this object.
	/// </summary>
	public class WillChangeFieldEvent
	{
		public int cFields;
		public object fields;
		public EventStatusEnum adStatus;//ByRef
		public Recordset pRecordset;

		/// <summary>
		/// The ref parameter is only read, so assigning adStatus later does not change the caller's
		/// variable.
		/// </summary>
		public WillChangeFieldEvent(int cFields,
									object fields,
									ref EventStatusEnum adStatus,
									Recordset pRecordset)
		{
			this.cFields = cFields;
			this.fields = fields;
			this.adStatus = adStatus;
			this.pRecordset = pRecordset;
		}
	}

	public class FieldChangeCompleteEvent
	{
		public int cFields;
		public object fields;
		public Error pError;
		public EventStatusEnum adStatus;
		public Recordset pRecordset;

		public FieldChangeCompleteEvent(int cFields,
										object fields,
										Error pError,
										EventStatusEnum adStatus,
										Recordset pRecordset)
		{
			this.cFields = cFields;
			this.fields = fields;
			this.pError = pError;
			this.adStatus = adStatus;
			this.pRecordset = pRecordset;
		}
	}

	public class WillChangeRecordEvent
	{
		public EventReasonEnum adReason;
		public int cRecords;
		public EventStatusEnum adStatus;
		public Recordset pRecordset;
	}

	/// <summary>
	/// OnRecordChangeComplete leaves pError null and adStatus at adStatusOK.
	/// </summary>
	public class RecordChangeCompleteEvent
	{
		public EventReasonEnum adReason;
		public int cRecords;
		public Error pError;
		public EventStatusEnum adStatus;
		public Recordset pRecordset;
	}

	public class RecordsetChangeCompleteEvent
	{
		public EventReasonEnum adReason;
		public Error pError;
		public EventStatusEnum adStatus;
		public Recordset pRecordset;
	}
	#endregion
}
