/*
 * Values for the recordset's options and event hooks. Recordset starts with CursorLocation
 * adUseClient, and its Open overloads default cursor type, lock type and options to the
 * Unspecified members (-1). AddNew, Delete, Update and Close pass adRsnAddNew, adRsnDelete,
 * adRsnUpdate and adRsnClose to the provider hooks. SchemaTableColumnExtended names the
 * schema-table columns that the recordset and the command builder read or add.
 */
namespace dorvaVo.DataLib
{
  // ADO's enums, with ADO's names and values.

  public enum ExecuteOptionEnum
  {
    /// <summary>
    /// The values below are single bits, so options can be ORed: adAsyncExecute |
    /// adExecuteNoRecords gives 0x90. With no Flags attribute, such a sum prints as its number.
    /// </summary>
    adOptionUnspecified = -1,
    adAsyncExecute = 0x10,
    adAsyncFetch = 0x20,
    adAsyncFetchNonBlocking = 0x40,
    adExecuteNoRecords = 0x80,
    adExecuteStream = 0x400,
    adExecuteRecord = 0x800
  }

  public enum CursorTypeEnum
  {
    adOpenUnspecified = -1,
    adOpenForwardOnly = 0,
    adOpenKeyset = 1,
    adOpenDynamic = 2,
    adOpenStatic = 3
  }

  public enum LockTypeEnum
  {
    adLockUnspecified = -1,
    adLockReadOnly = 1,
    adLockPessimistic = 2,
    adLockOptimistic = 3,
    adLockBatchOptimistic = 4
  }

  public enum CursorLocationEnum
  {
    adUseNone = 1,
    adUseServer = 2,
    adUseClient = 3,
    /// <summary>
    /// It shares 3 with adUseClient, so the two compare equal and cannot be told apart once set.
    /// </summary>
    adUseClientBatch = 3
  }

  public enum IsolationLevelEnum
  {
    adXactUnspecified = -1,
    adXactChaos = 0x10,
    /// <summary>
    /// Paired names share one value: Browse with ReadUncommitted, CursorStability with
    /// ReadCommitted, and Isolated with Serializable. A stored level keeps no trace of which name
    /// was used.
    /// </summary>
    adXactReadUncommitted = 0x100,
    adXactBrowse = 0x100,
    adXactCursorStability = 0x1000,
    adXactReadCommitted = 0x1000,
    adXactRepeatableRead = 0x10000,
    adXactSerializable = 0x100000,
    adXactIsolated = 0x100000
  }

  public enum SchemaEnum
  {
    adSchemaProviderSpecific = -1,
    adSchemaAsserts = 0,
    adSchemaCatalogs = 1,
    adSchemaCharacterSets = 2,
    adSchemaCollations = 3,
    adSchemaColumns = 4,
    adSchemaCheckConstraints = 5,
    adSchemaConstraintColumnUsage = 6,
    adSchemaConstraintTableUsage = 7,
    adSchemaKeyColumnUsage = 8,
    adSchemaReferentialConstraints = 9,
    adSchemaTableConstraints = 10,
    adSchemaColumnsDomainUsage = 11,
    adSchemaIndexes = 12,
    adSchemaColumnPrivileges = 13,
    adSchemaTablePrivileges = 14,
    adSchemaUsagePrivileges = 15,
    adSchemaProcedures = 16,
    adSchemaSchemata = 17,
    adSchemaSQLLanguages = 18,
    adSchemaStatistics = 19,
    adSchemaTables = 20,
    adSchemaTranslations = 21,
    adSchemaProviderTypes = 22,
    adSchemaViews = 23,
    adSchemaViewColumnUsage = 24,
    adSchemaViewTableUsage = 25,
    adSchemaProcedureParameters = 26,
    adSchemaForeignKeys = 27,
    adSchemaPrimaryKeys = 28,
    adSchemaProcedureColumns = 29
  }

  public enum EventStatusEnum
  {
    adStatusOK = 1,
    adStatusErrorsOccurred = 2,
    adStatusCantDeny = 3,
    adStatusCancel = 4,
    adStatusUnwantedEvent = 5
  }

  public enum EventReasonEnum
  {
    adRsnAddNew = 1,
    adRsnDelete = 2,
    adRsnUpdate = 3,
    adRsnUndoUpdate = 4,
    adRsnUndoAddNew = 5,
    adRsnUndoDelete = 6,
    adRsnRequery = 7,
    adRsnResynch = 8,
    adRsnClose = 9,
    adRsnMove = 10,
    adRsnFirstChange = 11,
    adRsnMoveFirst = 12,
    adRsnMoveNext = 13,
    adRsnMovePrevious = 14,
    adRsnMoveLast = 15
  }

  /// <summary>
  /// Schema-table column names read beyond SchemaTableColumn.
  /// </summary>
  public static class SchemaTableColumnExtended
  {
    public const string IsHidden = "IsHidden";
    public const string IsAutoIncrement = "IsAutoIncrement";
    public const string IsReadOnly = "IsReadOnly";
    public const string AllowDBNull = "AllowDBNull";
    public const string BaseCatalogName = "BaseCatalogName";
    /// <summary>
    /// Recordset.Load adds this column as bool to a command's schema when it is missing. Its values
    /// stay empty unless ExtendSchema fills them.
    /// </summary>
    public const string HasDefaultValue = "HasDefaultValue";
  }
}
