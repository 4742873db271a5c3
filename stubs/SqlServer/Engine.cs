// Stand-in for SQL Server: runs the requests of one client connection on SQLite
// (Microsoft.Data.Sqlite) and answers them in TDS tokens. It understands what dorvaVo's code and
// tests send: SET options, INSERT without INTO, SCOPE_IDENTITY()/@@IDENTITY, [bracketed] names,
// INT IDENTITY(1,1) PRIMARY KEY, the sys.columns query of SqlClient.Recordset.ExtendSchema, and
// the browse metadata (base table, base column, key, identity, read-only) of SET NO_BROWSETABLE ON.
using System.Data;
using System.Globalization;
using System.Numerics;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn;

public sealed class Engine : IDisposable
{
    private const byte Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;

    private readonly SqliteConnection _db;
    private SqliteTransaction _transaction;
    private long _transactionId;
    private bool _browse;

    public Engine(string database)
    {
        _db = new SqliteConnection($"Data Source={database};Default Timeout=30;Pooling=False");
        _db.Open();
        using var wal = _db.CreateCommand();
        wal.CommandText = "PRAGMA journal_mode=WAL;";
        wal.ExecuteNonQuery();
    }

    public void Dispose()
    {
        _transaction?.Dispose();
        _db.Dispose();
    }

    public byte[] Login(int packetSize)
    {
        var w = new Tokens();
        // The database is always reported as master because Login ignores the one the client asks
        // for; SQL Server switches to the requested database and reports that one.
        w.EnvChange(1, w2 => { w2.BVarChar("master"); w2.BVarChar("master"); });
        w.EnvChange(7, w2 => { w2.Byte(5); w2.Bytes(Tokens.Collation); w2.Byte(0); });
        w.EnvChange(4, w2 => { w2.BVarChar(packetSize.ToString()); w2.BVarChar(packetSize.ToString()); });
        w.Token(0xAD, w2 =>
        {
            w2.Byte(1);
            w2.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w2.BVarChar("Microsoft SQL Server");
            w2.Bytes(new byte[] { 12, 0, 0, 0 });
        });
        w.Done(Done, 0, 0, 0);
        return w.ToArray();
    }

    public byte[] Batch(byte[] message)
    {
        int p = BitConverter.ToInt32(message, 0);
        return Run(Encoding.Unicode.GetString(message, p, message.Length - p), new List<SqliteParameter>(), false);
    }

    /// <summary>
    /// sp_executesql: @stmt, @params, then the values.
    /// </summary>
    public byte[] Rpc(byte[] message)
    {
        int p = BitConverter.ToInt32(message, 0);
        ushort nameLength = BitConverter.ToUInt16(message, p);
        p += 2;
        string procedure;
        if (nameLength == 0xFFFF)
        {
            procedure = BitConverter.ToUInt16(message, p) == 10 ? "sp_executesql" : "proc " + BitConverter.ToUInt16(message, p);
            p += 2;
        }
        else
        {
            procedure = Encoding.Unicode.GetString(message, p, nameLength * 2);
            p += nameLength * 2;
        }
        p += 2;
        var values = new List<(string Name, object Value)>();
        while (p < message.Length && message[p] != 0x80 && message[p] != 0xFF)
        {
            int nameChars = message[p++];
            string name = Encoding.Unicode.GetString(message, p, nameChars * 2);
            p += nameChars * 2 + 1;
            values.Add((name, ReadValue(message, ref p)));
        }
        // Only sp_executesql is run, and every other procedure gets error 2812, which SQL Server
        // gives only for a procedure that does not exist.
        if (!procedure.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
        {
            var w = new Tokens();
            w.Error(2812, $"Could not find stored procedure '{procedure}'.");
            w.Done(DoneProc, DoneError, 0, 0);
            return w.ToArray();
        }
        // The @params declarations are never checked against the values, unlike in SQL Server, so
        // each value keeps the type it arrived with.
        var parameters = values.Skip(2).Select(v => new SqliteParameter(v.Name, v.Value ?? DBNull.Value)).ToList();
        return Run((string)values[0].Value, parameters, true);
    }

    /// <summary>
    /// Transaction-manager requests: begin (5), commit (7), rollback (8).
    /// </summary>
    public byte[] Transaction(byte[] message)
    {
        int p = BitConverter.ToInt32(message, 0);
        ushort request = BitConverter.ToUInt16(message, p);
        var w = new Tokens();
        byte[] descriptor = BitConverter.GetBytes(_transactionId);
        switch (request)
        {
            case 5:
                _transaction = _db.BeginTransaction();
                descriptor = BitConverter.GetBytes(++_transactionId);
                w.EnvChange(8, w2 => { w2.Byte(8); w2.Bytes(descriptor); w2.Byte(0); });
                break;
            case 7:
            case 8:
                if (request == 7)
                    _transaction?.Commit();
                else
                    _transaction?.Rollback();
                _transaction?.Dispose();
                _transaction = null;
                w.EnvChange((byte)(request == 7 ? 9 : 10), w2 => { w2.Byte(0); w2.Byte(8); w2.Bytes(descriptor); });
                break;
        }
        w.Done(Done, 0, 0, 0);
        return w.ToArray();
    }

    private byte[] Run(string sql, List<SqliteParameter> parameters, bool rpc)
    {
        var w = new Tokens();
        // SqlClient adds its SET options around the text without semicolons of their own.
        sql = Regex.Replace(sql, @"\s+(?=SET\s+(NO_BROWSETABLE|FMTONLY)\b)", ";", RegexOptions.IgnoreCase);
        var statements = Split(sql).Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
        byte done = rpc ? DoneInProc : Done;
        bool failed = false;
        // The first failing statement ends the batch, while SQL Server goes on after many
        // statement-level errors, such as a constraint violation.
        for (int i = 0; i < statements.Count && !failed; i++)
        {
            ushort more = rpc || i < statements.Count - 1 ? DoneMore : (ushort)0;
            try
            {
                Execute(statements[i], parameters, w, done, more);
            }
            catch (Exception e)
            {
                w.Error(ErrorNumber(e.Message), e.Message);
                w.Done(done, (ushort)(DoneError | (rpc ? DoneMore : 0)), 0, 0);
                failed = true;
            }
        }
        if (rpc)
        {
            // The return status is always 0, even when a statement failed.
            w.Byte(0x79);
            w.Bytes(BitConverter.GetBytes(0));
            w.Done(DoneProc, failed ? DoneError : (ushort)0, 0, 0);
        }
        else if (statements.Count == 0)
            w.Done(Done, 0, 0, 0);
        return w.ToArray();
    }

    /// <summary>
    /// The number SQL Server gives for the failures SQLite reports; 50000 for the others.
    /// </summary>
    internal static int ErrorNumber(string message) =>
        message.Contains("no such table") ? 208 : message.Contains("no such column") ? 207 : message.Contains("syntax error") ? 102
        : message.Contains("NOT NULL constraint") ? 515 : message.Contains("UNIQUE constraint") ? 2627 : 50000;

    private void Execute(string statement, List<SqliteParameter> parameters, Tokens w, byte done, ushort more)
    {
        if (Regex.IsMatch(statement, @"^SET\s", RegexOptions.IgnoreCase))
        {
            var browse = Regex.Match(statement, @"NO_BROWSETABLE\s+(ON|OFF)", RegexOptions.IgnoreCase);
            if (browse.Success)
                _browse = browse.Groups[1].Value.Equals("ON", StringComparison.OrdinalIgnoreCase);
            w.Done(done, more, 0, 0);
            return;
        }
        using var command = _db.CreateCommand();
        command.CommandText = Translate(statement);
        command.Transaction = _transaction;
        foreach (var parameter in parameters)
            command.Parameters.Add(new SqliteParameter(parameter.ParameterName, parameter.Value));
        using var reader = command.ExecuteReader();
        string verb = statement.Split(null, 2)[0].ToUpperInvariant();
        if (reader.FieldCount == 0)
        {
            ushort curCmd = verb switch { "INSERT" => 0xC3, "DELETE" => 0xC4, "UPDATE" => 0xC5, _ => 0 };
            w.Done(done, (ushort)(more | (curCmd != 0 ? DoneCount : 0)), curCmd, curCmd != 0 ? reader.RecordsAffected : 0);
            return;
        }
        DataTable schema = reader.GetSchemaTable();
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var values = new object[reader.FieldCount];
            reader.GetValues(values);
            rows.Add(values);
        }
        var columns = schema.Rows.Cast<DataRow>().Select((r, i) => Column.From(r, rows.Select(v => v[i]), DeclaredType(r))).ToList();
        w.ColMetadata(columns);
        if (_browse)
            w.BrowseInfo(columns);
        foreach (var row in rows)
            w.Row(columns, row);
        w.Done(done, (ushort)(more | DoneCount), 0xC1, rows.Count);
    }

    /// <summary>
    /// The type as the column's table declares it, with its length or precision (NVARCHAR(10)),
    /// which the reader's schema leaves out.
    /// </summary>
    private string DeclaredType(DataRow schema)
    {
        if (schema["BaseTableName"] is not string table || table.Length == 0)
            return null;
        using var command = _db.CreateCommand();
        command.CommandText = "SELECT type FROM pragma_table_info(@table) WHERE name = @column";
        command.Transaction = _transaction;
        command.Parameters.AddWithValue("@table", table);
        command.Parameters.AddWithValue("@column", schema["BaseColumnName"]);
        return command.ExecuteScalar() as string;
    }

    /// <summary>
    /// The T-SQL that dorvaVo sends, in SQLite's dialect.
    /// </summary>
    internal static string Translate(string sql)
    {
        // Any statement reading FROM sys.columns is answered with the names and SQLite default
        // expressions of the table named by @tableName, whatever its select list or filter says;
        // SQL Server runs the query as written.
        if (Regex.IsMatch(sql, @"\bFROM\s+sys\.columns\b", RegexOptions.IgnoreCase))
            return "SELECT name, dflt_value AS definition FROM pragma_table_info(@tableName)";
        sql = Regex.Replace(sql, @"^INSERT\s+(?!INTO\b)", "INSERT INTO ", RegexOptions.IgnoreCase);
        // Both become last_insert_rowid(), so the difference SQL Server makes between the current
        // scope and inserts made by triggers is lost.
        sql = Regex.Replace(sql, @"SCOPE_IDENTITY\(\)|@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
        // Seed and increment are dropped: here IDENTITY(100,5) numbers rows 1, 2, 3, where SQL
        // Server gives 100, 105, 110.
        sql = Regex.Replace(sql, @"\bINT(EGER)?\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        return sql;
    }

    /// <summary>
    /// Splits a batch at the semicolons outside quotes and brackets.
    /// </summary>
    internal static IEnumerable<string> Split(string sql)
    {
        var current = new StringBuilder();
        char close = '\0';
        foreach (char c in sql)
        {
            if (close != '\0')
            {
                if (c == close) close = '\0';
            }
            else if (c == '\'' || c == '"') close = c;
            else if (c == '[') close = ']';
            else if (c == ';')
            {
                yield return current.ToString();
                current.Clear();
                continue;
            }
            current.Append(c);
        }
        yield return current.ToString();
    }

    /// <summary>
    /// Reads one RPC parameter's TYPE_INFO and value, as a value SQLite takes.
    /// </summary>
    private static object ReadValue(byte[] m, ref int p)
    {
        byte type = m[p++];
        int fixedLength = type switch { 0x1F => 0, 0x30 or 0x32 => 1, 0x34 => 2, 0x38 or 0x3B or 0x3A or 0x7A => 4, 0x3D or 0x3E or 0x3C or 0x7F => 8, _ => -1 };
        int length;
        byte scale = 0;
        if (fixedLength >= 0)
            length = fixedLength;
        else if (type is 0xE7 or 0xEF or 0xA7 or 0xAF or 0xA5 or 0xAD)
        {
            ushort maxLength = BitConverter.ToUInt16(m, p);
            p += 2;
            if (type is 0xE7 or 0xEF or 0xA7 or 0xAF)
                p += 5;
            byte[] bytes;
            if (maxLength == 0xFFFF)
            {
                ulong total = BitConverter.ToUInt64(m, p);
                p += 8;
                if (total == ulong.MaxValue)
                    return null;
                var plp = new MemoryStream();
                for (int chunk; (chunk = BitConverter.ToInt32(m, p)) != 0; p += chunk)
                {
                    p += 4;
                    plp.Write(m, p, chunk);
                }
                p += 4;
                bytes = plp.ToArray();
            }
            else
            {
                ushort valueLength = BitConverter.ToUInt16(m, p);
                p += 2;
                if (valueLength == 0xFFFF)
                    return null;
                bytes = m.AsSpan(p, valueLength).ToArray();
                p += valueLength;
            }
            return type switch
            {
                0xE7 or 0xEF => Encoding.Unicode.GetString(bytes),
                0xA7 or 0xAF => Encoding.Latin1.GetString(bytes),
                _ => bytes,
            };
        }
        else
        {
            if (type is 0x29 or 0x2A or 0x2B)
                scale = m[p++];
            else if (type != 0x28)
                p++;
            if (type is 0x6A or 0x6C)
            {
                p++;
                scale = m[p++];
            }
            length = m[p++];
            if (length == 0)
                return null;
        }
        var v = m.AsSpan(p, length);
        p += length;
        switch (type)
        {
            case 0x3B:
                return (double)BitConverter.ToSingle(v);
            case 0x3E:
                return BitConverter.ToDouble(v);
            case 0x6D:
                return length == 4 ? BitConverter.ToSingle(v) : BitConverter.ToDouble(v);
            case 0x32:
            case 0x68:
                return v[0] != 0 ? 1L : 0L;
            case 0x3C:
            case 0x7A:
            case 0x6E:
                // Money here, and decimals below, are handed to SQLite as doubles, so digits past
                // about 15 significant ones are lost, where SQL Server keeps them exact.
                long money = length == 4 ? BitConverter.ToInt32(v) : (long)BitConverter.ToUInt32(v) | (long)BitConverter.ToInt32(v) << 32;
                return (double)(money / 10000m);
            case 0x3D:
            case 0x6F:
                if (length == 4)
                    return Text(new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(v)).AddMinutes(BitConverter.ToUInt16(v[2..])));
                return Text(new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(v)).AddMilliseconds(BitConverter.ToUInt32(v[4..]) / 0.3));
            case 0x6A:
            case 0x6C:
                var magnitude = new BigInteger(v[1..], isUnsigned: true);
                return (double)((decimal)magnitude / (decimal)Math.Pow(10, scale)) * (v[0] == 1 ? 1 : -1);
            case 0x24:
                return new Guid(v).ToString();
            case 0x28:
                return Date(v).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            case 0x29:
            case 0x2A:
            case 0x2B:
                int timeLength = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                var time = new BigInteger(v[..timeLength], isUnsigned: true);
                DateTime date = type == 0x29 ? DateTime.MinValue : Date(v[timeLength..]);
                return Text(date.AddTicks((long)(time * BigInteger.Pow(10, 7 - scale))));
            default:
                return length switch { 1 => (long)v[0], 2 => BitConverter.ToInt16(v), 4 => BitConverter.ToInt32(v), _ => BitConverter.ToInt64(v) };
        }
    }

    private static DateTime Date(ReadOnlySpan<byte> v) => DateTime.MinValue.AddDays(v[0] | v[1] << 8 | v[2] << 16);

    private static string Text(DateTime value) => value.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
}

/// <summary>
/// A result column: its TDS type and the metadata of its base column.
/// </summary>
public sealed class Column
{
    public string Name, BaseTable, BaseColumn;
    public byte Type;
    public int Length;
    public byte Precision, Scale;
    public bool Nullable, Identity, Key, Expression;

    /// <summary>
    /// A column without nulls goes as SQL Server sends it, in the fixed-length form of its type.
    /// </summary>
    public byte FixedType => Nullable ? (byte)0 : Type switch { 0x26 => Length == 8 ? (byte)0x7F : (byte)0x38, 0x6D => (byte)0x3E, 0x68 => (byte)0x32, 0x6F => (byte)0x3D, _ => (byte)0 };

    public static Column From(DataRow schema, IEnumerable<object> values, string declaredType)
    {
        var column = new Column
        {
            Name = schema["ColumnName"].ToString(),
            BaseTable = schema["BaseTableName"] as string,
            BaseColumn = schema["BaseColumnName"] as string,
            Nullable = !(schema["AllowDBNull"] is false) && !(schema["IsKey"] is true),
            Identity = schema["IsAutoIncrement"] is true,
            Key = schema["IsKey"] is true,
        };
        column.Expression = string.IsNullOrEmpty(column.BaseTable);
        string declared = (column.Expression ? "" : declaredType ?? schema["DataTypeName"] as string ?? "").ToUpperInvariant();
        object sample = values.FirstOrDefault(v => v is not DBNull);
        if (declared.Length == 0)
            declared = sample switch { long => "BIGINT", double => "FLOAT", byte[] => "BLOB", _ => "NVARCHAR" };
        // The declared length, or precision and scale: NVARCHAR(10), DECIMAL(10,2).
        var size = Regex.Match(declared, @"\(\s*(\d+)\s*(?:,\s*(\d+)\s*)?\)");
        int declaredLength = size.Success ? int.Parse(size.Groups[1].Value) : 0;
        // The TDS type is guessed from words in the declared type, so every character column goes
        // back as NVARCHAR and every DATE or TIME column as DATETIME, where SQL Server reports the
        // declared type.
        if (declared.Contains("INT"))
            (column.Type, column.Length) = (0x26, declared.Contains("BIGINT") ? 8 : 4);
        else if (declared.Contains("CHAR") || declared.Contains("TEXT") || declared.Contains("CLOB"))
            (column.Type, column.Length) = (0xE7, values.Any(v => v is string s && s.Length > 4000) || declaredLength > 4000 ? 0xFFFF : declaredLength > 0 ? declaredLength * 2 : 8000);
        else if (declared.Contains("REAL") || declared.Contains("FLOA") || declared.Contains("DOUB"))
            (column.Type, column.Length) = (0x6D, 8);
        else if (declared.Contains("DEC") || declared.Contains("NUM") || declared.Contains("MONEY"))
        {
            (column.Type, column.Length) = (0x6C, 17);
            column.Precision = (byte)(declaredLength > 0 ? declaredLength : 38);
            column.Scale = size.Groups[2].Success ? byte.Parse(size.Groups[2].Value) : (byte)values.Where(v => v is not DBNull).Select(v => (decimal.GetBits(Convert.ToDecimal(v, CultureInfo.InvariantCulture))[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
        }
        else if (declared.Contains("BIT") || declared.Contains("BOOL"))
            (column.Type, column.Length) = (0x68, 1);
        else if (declared.Contains("DATE") || declared.Contains("TIME"))
            (column.Type, column.Length) = (0x6F, 8);
        else if (declared.Contains("BLOB") || declared.Contains("BINARY") || declared.Contains("IMAGE"))
            (column.Type, column.Length) = (0xA5, declaredLength is > 0 and <= 8000 ? declaredLength : 8000);
        else
            (column.Type, column.Length) = (0xE7, 8000);
        return column;
    }
}

/// <summary>
/// Writes TDS tokens.
/// </summary>
public sealed class Tokens
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    private readonly MemoryStream _out = new();

    public byte[] ToArray() => _out.ToArray();

    public void Byte(byte value) => _out.WriteByte(value);

    public void Bytes(byte[] value) => _out.Write(value);

    public void UShort(int value) => Bytes(BitConverter.GetBytes((ushort)value));

    public void BVarChar(string value)
    {
        Byte((byte)(value ?? "").Length);
        Bytes(Encoding.Unicode.GetBytes(value ?? ""));
    }

    public void USVarChar(string value)
    {
        UShort(value.Length);
        Bytes(Encoding.Unicode.GetBytes(value));
    }

    /// <summary>
    /// A token with a two-byte length before its body.
    /// </summary>
    public void Token(byte token, Action<Tokens> body)
    {
        var inner = new Tokens();
        body(inner);
        Byte(token);
        byte[] bytes = inner.ToArray();
        UShort(bytes.Length);
        Bytes(bytes);
    }

    public void EnvChange(byte type, Action<Tokens> values) => Token(0xE3, w => { w.Byte(type); values(w); });

    public void Done(byte token, ushort status, ushort curCmd, long count)
    {
        Byte(token);
        UShort(status);
        UShort(curCmd);
        Bytes(BitConverter.GetBytes(count));
    }

    public void Error(int number, string message) => Token(0xAA, w =>
    {
        w.Bytes(BitConverter.GetBytes(number));
        w.Byte(1);
        w.Byte(16);
        w.USVarChar(message);
        w.BVarChar("dorvaVo-sqlserver");
        w.BVarChar("");
        w.Bytes(BitConverter.GetBytes(1));
    });

    public void ColMetadata(List<Column> columns)
    {
        Byte(0x81);
        UShort(columns.Count);
        foreach (var c in columns)
        {
            Bytes(new byte[4]);
            bool readOnly = c.Identity || c.Expression;
            UShort((c.Nullable ? 0x01 : 0) | (readOnly ? 0 : 2) << 2 | (c.Identity ? 0x10 : 0) | (c.Expression ? 0x20 : 0));
            Byte(c.FixedType != 0 ? c.FixedType : c.Type);
            if (c.FixedType != 0)
            {
            }
            else if (c.Type is 0xE7 or 0xA5)
            {
                UShort(c.Length);
                if (c.Type == 0xE7)
                    Bytes(Collation);
            }
            else
            {
                Byte((byte)c.Length);
                if (c.Type == 0x6C)
                {
                    Byte(c.Precision);
                    Byte(c.Scale);
                }
            }
            BVarChar(c.Name);
        }
    }

    /// <summary>
    /// TABNAME and COLINFO: which base table and column each result column comes from.
    /// </summary>
    public void BrowseInfo(List<Column> columns)
    {
        var tables = columns.Where(c => !c.Expression).Select(c => c.BaseTable).Distinct().ToList();
        Token(0xA4, w =>
        {
            foreach (string table in tables)
            {
                w.Byte(1);
                w.USVarChar(table);
            }
        });
        Token(0xA5, w =>
        {
            for (int i = 0; i < columns.Count; i++)
            {
                var c = columns[i];
                bool renamed = !c.Expression && c.BaseColumn != c.Name;
                w.Byte((byte)(i + 1));
                w.Byte((byte)(c.Expression ? 0 : tables.IndexOf(c.BaseTable) + 1));
                w.Byte((byte)((c.Expression ? 0x04 : 0) | (c.Key ? 0x08 : 0) | (renamed ? 0x20 : 0)));
                if (renamed)
                    w.BVarChar(c.BaseColumn);
            }
        });
    }

    public void Row(List<Column> columns, object[] values)
    {
        Byte(0xD1);
        for (int i = 0; i < columns.Count; i++)
            Value(columns[i], values[i]);
    }

    private void Value(Column c, object value)
    {
        bool isNull = value is DBNull or null;
        switch (c.Type)
        {
            case 0xE7:
            case 0xA5:
                if (isNull)
                {
                    if (c.Length == 0xFFFF)
                        Bytes(BitConverter.GetBytes(ulong.MaxValue));
                    else
                        UShort(0xFFFF);
                    return;
                }
                byte[] bytes = c.Type == 0xA5 ? value as byte[] ?? Encoding.UTF8.GetBytes(value.ToString())
                    : Encoding.Unicode.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture));
                if (c.Length == 0xFFFF)
                {
                    Bytes(BitConverter.GetBytes((ulong)bytes.Length));
                    if (bytes.Length > 0)
                    {
                        Bytes(BitConverter.GetBytes(bytes.Length));
                        Bytes(bytes);
                    }
                    Bytes(BitConverter.GetBytes(0));
                }
                else
                {
                    UShort(bytes.Length);
                    Bytes(bytes);
                }
                return;
        }
        if (isNull)
        {
            Byte(0);
            return;
        }
        if (c.FixedType == 0)
            Byte((byte)c.Length);
        switch (c.Type)
        {
            case 0x26:
                long integer = Convert.ToInt64(value, CultureInfo.InvariantCulture);
                Bytes(c.Length == 8 ? BitConverter.GetBytes(integer) : BitConverter.GetBytes((int)integer));
                break;
            case 0x6D:
                Bytes(BitConverter.GetBytes(Convert.ToDouble(value, CultureInfo.InvariantCulture)));
                break;
            case 0x68:
                Byte((byte)(Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0 ? 1 : 0));
                break;
            case 0x6F:
                DateTime date = value is string text ? DateTime.Parse(text, CultureInfo.InvariantCulture) : Convert.ToDateTime(value, CultureInfo.InvariantCulture);
                Bytes(BitConverter.GetBytes((date.Date - new DateTime(1900, 1, 1)).Days));
                Bytes(BitConverter.GetBytes((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3)));
                break;
            case 0x6C:
                decimal number = Math.Round(Convert.ToDecimal(value, CultureInfo.InvariantCulture), c.Scale);
                Byte((byte)(number < 0 ? 0 : 1));
                var magnitude = new BigInteger(Math.Abs(number) * (decimal)Math.Pow(10, c.Scale));
                var digits = new byte[16];
                magnitude.TryWriteBytes(digits, out _, isUnsigned: true);
                Bytes(digits);
                break;
        }
    }
}
