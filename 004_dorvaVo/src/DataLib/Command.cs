/*
 * Wraps a provider DbCommand that a subclass supplies through InternalCommand, and passes text,
 * type, timeout, transaction, parameter creation and execution on to it. The generic connection is
 * kept beside the command, and setting it also sets the command's provider connection. Readers
 * returned by ExecuteReader are kept in _reader, which subclasses read through DataReader.
 * Execute() hands the wrapped command to the connection's Execute, which returns an IRecordset,
 * and the implicit operator lets a Command be passed wherever a DbCommand is expected.
 */
using System.Data;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace dorvaVo.DataLib
{
  public abstract class Command<ConnectionType> where ConnectionType : IConnection
  {
    #region Fields

    /// <summary>
    /// Null until a subclass assigns InternalCommand; every forwarding member dereferences it.
    /// </summary>
    protected DbCommand _command;
    protected ConnectionType _connection;
    /// <summary>
    /// Holds the last reader opened by ExecuteReader or ExecuteDbDataReader; each call replaces it,
    /// and nothing here closes it.
    /// </summary>
    protected DbDataReader _reader;
    protected ParameterCollection<DbParameter> _parameters;

    #endregion

    #region Constructors

    public Command()
    {
      _parameters = new ParameterCollection<DbParameter>(_command);
    }

    #endregion

    #region Methods

    public virtual void Cancel()
    {
      _command.Cancel();
    }

    protected virtual DbParameter CreateDbParameter()
    {
      return _command.CreateParameter();
    }

    public virtual DbParameter CreateParameter()
    {
      return _command.CreateParameter();
    }

    protected virtual DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
    {
      _reader = _command.ExecuteReader(behavior);
      return _reader;
    }

    public virtual int ExecuteNonQuery()
    {
      return _command.ExecuteNonQuery();
    }

    /// <summary>
    /// Forwards to the connection rather than to _command, so any DbCommand can be run;
    /// RecordsAffected receives what the connection reports.
    /// </summary>
    public virtual IRecordset Execute(DbCommand cmd, ref int RecordsAffected, ExecuteOptionEnum Options)
    {
      return _connection.Execute(cmd, ref RecordsAffected, Options);
    }

    public virtual DbDataReader ExecuteReader()
    {
      _reader = _command.ExecuteReader();
      return _reader;
    }

    public virtual DbDataReader ExecuteReader(CommandBehavior behavior)
    {
      _reader = _command.ExecuteReader(behavior);
      return _reader;
    }

    public virtual object ExecuteScalar()
    {
      return _command.ExecuteScalar();
    }

    public virtual void Prepare()
    {
      _command.Prepare();
    }

    /// <summary>
    /// Runs the command itself, with its parameters and CommandType, on the connection.
    /// </summary>
    public IRecordset Execute()
    {
      int recordsAffected = 0;
      // The count is local and thrown away; callers that need it use the overload that takes a ref
      // count.
      return Execute(_command, ref recordsAffected, ExecuteOptionEnum.adOptionUnspecified);
    }
    #endregion

    #region Properties

    protected DbDataReader DataReader
    {
      get
      {
        return _reader;
      }
    }

    protected DbCommand InternalCommand
    {
      get
      {
        return _command;
      }
      set
      {
        _command = value;
      }
    }

    public virtual string CommandText
    {
      get
      {
        return _command.CommandText;
      }
      set
      {
        _command.CommandText = value;
      }
    }

    public virtual ConnectionType Connection
    {
      get
      {
        return _connection;
      }
      // Keeps the provider command bound to the same DbConnection as the wrapper; clearing the
      // wrapper clears the command's connection too.
      set
      {
        _connection = value;
        if (value != null)
        {
          _command.Connection = _connection.DbConnection;
        }
        else
        {
          _command.Connection = null;
        }
      }
    }

    public virtual int CommandTimeout
    {
      get
      {
        return _command.CommandTimeout;
      }
      set
      {
        _command.CommandTimeout = value;
      }
    }

    public virtual CommandType CommandType
    {
      get
      {
        return _command.CommandType;
      }
      set
      {
        _command.CommandType = value;
      }
    }

    protected virtual DbConnection DbConnection
    {
      get
      {
        return _command.Connection;
      }
      set
      {
        _command.Connection = value;
      }
    }

    protected virtual ParameterCollection<DbParameter> DbParameterCollection
    {
      get
      {
        return _parameters;
      }
    }

    protected virtual DbTransaction DbTransaction
    {
      get
      {
        return _command.Transaction;
      }
      set
      {
        _command.Transaction = value;
      }
    }

    /// <summary>
    /// Always reports false and ignores writes.
    /// </summary>
    public virtual bool DesignTimeVisible
    {
      get
      {
        return false;
      }
      set
      {
      }
    }

    public virtual ParameterCollection<DbParameter> Parameters
    {
      get
      {
        return _parameters;
      }
    }

    public virtual DbTransaction Transaction
    {
      get
      {
        return _command.Transaction;
      }
      set
      {
        _command.Transaction = value;
      }
    }

    public virtual UpdateRowSource UpdatedRowSource
    {
      get
      {
        return _command.UpdatedRowSource;
      }
      set
      {
        _command.UpdatedRowSource = value;
      }
    }

    #endregion

    /// <summary>
    /// Returns the wrapped command itself, so changes made through either reference are shared.
    /// </summary>
    public static implicit operator DbCommand(Command<ConnectionType> comm)
    {
      return comm.InternalCommand;
    }
  }
}
