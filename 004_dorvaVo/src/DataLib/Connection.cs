/*
 * Base for provider connections: a subclass supplies the DbConnectionStringBuilder that holds the
 * settings and the DbConnection, which is created lazily on the first read of DbConnection. Each
 * Open path writes the connection string into the provider connection, opens it, and then runs SET
 * ARITHABORT ON on it. Execute overloads create a new TRecordset, let it open itself against this
 * connection, and copy its UpdatedCount into recordsAffected. BeginTrans keeps a single
 * transaction that CreateCommand attaches to each new command until CommitTrans or RollbackTrans
 * clears it, and AddError fills the Errors list that HasErrors reads.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace dorvaVo.DataLib
{
  public abstract class Connection<TRecordset> : IConnection<TRecordset>, IConnection, IDisposable where TRecordset : class, IRecordset, new()
  {
    private const string CONNECT_TIMEOUT = "Connect Timeout";
    private const int DEFAULT_COMMAND_TIMEOUT = 120;
    private const int DEFAULT_CONNECTION_TIMEOUT = 15;

    private DbConnection _dbConnection = null;
    private bool _disposed = false;
    private DbTransaction _transaction = null;

    /// <summary>
    /// Properties must exist before the timeouts are set, because ConnectionTimeout is stored in it
    /// under the Connect Timeout key.
    /// </summary>
    public Connection()
    {
      Properties = CreateConnectionStringBuilder();
      CommandTimeout = DEFAULT_COMMAND_TIMEOUT;
      ConnectionTimeout = DEFAULT_CONNECTION_TIMEOUT;
      this.Errors = new Errors();
    }

    public Connection(string connectionString) : this()
    {
      // Assigning a builder's ConnectionString replaces all of its keys, so the 15-second Connect
      // Timeout set by this() remains only if connectionString sets it again.
      Properties.ConnectionString = connectionString;
    }

    public Connection(DbConnection connection) : this(connection.ConnectionString)
    {
      // Because the given connection is adopted here, the DbConnection getter never calls
      // CreateDbConnection for this instance.
      _dbConnection = connection;
    }
    //Other

    public String DefaultDatabase { get; set; }

    //Methods

    public abstract void AddError(DbException dbException);

    /// <summary>
    /// Uses Unspecified isolation, so the provider's default applies and the IsolationLevel
    /// property plays no part. The method returns 0 in every case, and a second call overwrites
    /// _transaction.
    /// </summary>
    public int BeginTrans()
    {
      if (DbConnection != null)
        _transaction = DbConnection.BeginTransaction(System.Data.IsolationLevel.Unspecified);
      return 0;
    }

    public void Close()
    {
      if (DbConnection.State != ConnectionState.Closed)
        DbConnection.Close();
    }

    public void CommitTrans()
    {
      if (DbConnection != null)
      {
        if (_transaction != null)
        {
          _transaction.Commit();
          DisposeTransaction();
        }
      }
    }

    /// <summary>
    /// Commands made here join the stored transaction if there is one, so they must be created
    /// after BeginTrans to take part in it.
    /// </summary>
    public DbCommand CreateCommand()
    {
      DbCommand command = DbConnection.CreateCommand();
      if (_transaction != null)
      {
        command.Transaction = _transaction;
      }
      return command;
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    IRecordset IConnection.Execute(string commandText)
    {
      return Execute(commandText);
    }

    IRecordset IConnection.Execute(string commandText, ref int recordsAffected)
    {
      return Execute(commandText, ref recordsAffected);
    }

    IRecordset IConnection.Execute(string commandText, ref int recordsAffected, ExecuteOptionEnum options)
    {
      return Execute(commandText, ref recordsAffected, options);
    }

    IRecordset IConnection.Execute(DbCommand command, ref int recordsAffected, ExecuteOptionEnum options)
    {
      return Execute(command, ref recordsAffected, options);
    }

    public TRecordset Execute(string commandText)
    {
      int rowsAffected = 0;
      return this.Execute(commandText, ref rowsAffected, ExecuteOptionEnum.adOptionUnspecified);
    }

    public TRecordset Execute(string commandText, ref int recordsAffected)
    {
      return this.Execute(commandText, ref recordsAffected, ExecuteOptionEnum.adOptionUnspecified);
    }

    /// <summary>
    /// The recordset does the work; recordsAffected is set from its UpdatedCount once Open returns.
    /// </summary>
    public TRecordset Execute(string commandText, ref int recordsAffected, ExecuteOptionEnum options)
    {
      TRecordset rs = new TRecordset();

      rs.Open(commandText, this, CursorTypeEnum.adOpenUnspecified, LockTypeEnum.adLockUnspecified, options);
      recordsAffected = rs.UpdatedCount;

      return rs;
    }

    public TRecordset Execute(DbCommand command, ref int recordsAffected, ExecuteOptionEnum options)
    {
      TRecordset rs = new TRecordset();

      rs.Open(command, this, CursorTypeEnum.adOpenUnspecified, LockTypeEnum.adLockUnspecified, options);
      recordsAffected = rs.UpdatedCount;


      return rs;
    }

    /// <summary>
    /// Starts from a fresh builder, so keys set earlier, including Connect Timeout, are dropped;
    /// only the user, password and data source are then set.
    /// </summary>
    public virtual void Open(string dbName, string uid, string pwd)
    {
      Properties = CreateConnectionStringBuilder();
      Properties["User Id"] = uid;
      Properties["Password"] = pwd;
      Properties["Data Source"] = dbName;

      Open(Properties.ConnectionString);
    }

    public void Open(string connStr)
    {
      Properties.ConnectionString = connStr;
      DbConnection.ConnectionString = connStr;
      DbConnection.Open();

      SetArithAbort();
    }

    public TRecordset OpenSchema(SchemaEnum Schema, object Restrictions, object SchemaID)
    {
      throw new NotImplementedException("RTL_TODO: DataLib.Connection.OpenSchema");
    }

    /// <summary>
    /// Only a null string is rejected; an empty one goes on to the provider's Open.
    /// </summary>
    public void Open()
    {
      if (Properties.ConnectionString == null)
      {
        throw new Exception("You must specify a connection string");
      }
      else
      {
        DbConnection.ConnectionString = Properties.ConnectionString;
      }
      DbConnection.Open();

      SetArithAbort();
    }

    /// <summary>
    /// Runs on the connection that was just opened; all three Open paths call it after Open
    /// succeeds, so each session starts with ARITHABORT on.
    /// </summary>
    private void SetArithAbort()
    {
      DbCommand cmd = DbConnection.CreateCommand();
      cmd.CommandText = "SET ARITHABORT ON";
      cmd.CommandType = CommandType.Text;
      cmd.Connection = DbConnection;
      cmd.ExecuteNonQuery();
      cmd.Dispose();
    }

    /// <summary>
    /// Ends the transaction only by disposing it; with no transaction it does nothing.
    /// </summary>
    public void RollbackTrans()
    {
      if (_transaction != null)
      {
        DisposeTransaction();
        _transaction = null;
      }
    }

    /// <summary>
    /// _disposed turns repeat calls into no-ops; with disposing false nothing is released and only
    /// the flag is set.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (_disposed)
        return;

      if (disposing)
        DbConnection.Dispose();

      _disposed = true;
    }

    private void DisposeTransaction()
    {
      _transaction.Dispose();
      _transaction = null;
    }

    //Properties
    public int CommandTimeout { get; set; }
    protected abstract DbConnectionStringBuilder CreateConnectionStringBuilder();
    protected abstract DbConnection CreateDbConnection();
    public string ConnectionString
    {
      get
      {
        return Properties.ConnectionString;
      }
      set
      {
        Properties.ConnectionString = value;
      }
    }
    public int ConnectionTimeout
    {
      get
      {
        // The stored value is cast straight to int, so it must be present in Properties and boxed
        // as an int.
        return (int)Properties[CONNECT_TIMEOUT];
      }
      set
      {
        Properties[CONNECT_TIMEOUT] = value;
      }
    }
    /// <summary>
    /// Creates the provider's connection on first use. While the connection is closed, every read
    /// copies the current ConnectionString into it; once open, it is left as it is.
    /// </summary>
    public DbConnection DbConnection
    {
      get
      {
        if (_dbConnection == null)
          _dbConnection = CreateDbConnection();
        else if (_dbConnection.State == ConnectionState.Closed)
          _dbConnection.ConnectionString = ConnectionString;
        return _dbConnection;
      }
    }
    /// <summary>
    /// The transaction BeginTrans started, until it is committed or rolled back.
    /// </summary>
    public DbTransaction DbTransaction => _transaction;
    public Errors Errors { get; private set; }
    public bool HasErrors
    {
      get
      {
        // True once any error has been added; nothing here removes entries.
        return Errors.Any();
      }
    }
    public DbConnectionStringBuilder Properties { get; set; }
    public ConnectionState State { get { return DbConnection.State; } }
    //Other
    public CursorLocationEnum CursorLocation { get; set; }
    /// <summary>
    /// Reads and writes raw keys of Properties, the same builder that ConnectionString uses; values
    /// are stored as strings.
    /// </summary>
    public string this[string key]
    {
      get
      {
        return Properties[key].ToString();
      }
      set
      {
        Properties[key] = Convert.ToString(value);
      }
    }
    #region IConnection Interface

    public String Version { get; set; }
    public IsolationLevelEnum IsolationLevel { get; set; }
    public String Provider { get; set; }

    public void AddError(string description, int helpContextId = 0, string helpFile = "", int nativeError = 0, int number = 0, string source = "", string sqlState = "")
    {
      this.Errors.Add(new Error(description, helpContextId, helpFile, nativeError, number, source, sqlState));
    }

    #endregion
  }

}
