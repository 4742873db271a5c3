/*
 * Maps DbType, SqlDbType and OleDbType values to the CLR types their values use. The DbType
 * overload handles only the cases it lists and returns null for the rest, while the SqlDbType and
 * OleDbType overloads fall back to typeof(object).
 */
using System.Data;

namespace dorvaVo.DataLib
{
  public static class DbTypeExtensions
  {
    /// <summary>
    /// Only Date maps to DateTime here; DbType.DateTime, DbType.Guid, DbType.Byte and the other
    /// unlisted values return null, so callers must handle a null type.
    /// </summary>
    public static System.Type ToSystemType(this DbType dbType)
    {
      System.Type type = null;
      switch (dbType)
      {
        // Both Unicode and ANSI strings map to string.
        case DbType.String:
        case DbType.AnsiString:
          type = typeof(string);
          break;
        case DbType.Date:
          type = typeof(System.DateTime);
          break;
        case DbType.Int16:
          type = typeof(short);
          break;
        case DbType.Int32:
          type = typeof(int);
          break;
        case DbType.Int64:
          type = typeof(long);
          break;
        case DbType.Decimal:
          type = typeof(decimal);
          break;
        case DbType.Double:
          type = typeof(double);
          break;
        case DbType.Single:
          type = typeof(float);
          break;
        case DbType.Boolean:
          type = typeof(bool);
          break;
      }

      return type;
    }

    /// <summary>
    /// SqlDbTypes with no CLR counterpart here give object.
    /// </summary>
    public static System.Type ToSystemType(this SqlDbType dbType)
    {
      switch (dbType)
      {
        case SqlDbType.BigInt: return typeof(long);
        // Timestamp is grouped with the binary types, so it maps to byte[] rather than to a date.
        case SqlDbType.Binary:
        case SqlDbType.Image:
        case SqlDbType.Timestamp:
        case SqlDbType.VarBinary: return typeof(byte[]);
        case SqlDbType.Bit: return typeof(bool);
        // Every character type, fixed or variable, plus Xml, maps to string.
        case SqlDbType.Char:
        case SqlDbType.NChar:
        case SqlDbType.NText:
        case SqlDbType.NVarChar:
        case SqlDbType.Text:
        case SqlDbType.VarChar:
        case SqlDbType.Xml: return typeof(string);
        // Every date-bearing type except DateTimeOffset maps to DateTime; Time alone maps to
        // TimeSpan.
        case SqlDbType.Date:
        case SqlDbType.DateTime:
        case SqlDbType.DateTime2:
        case SqlDbType.SmallDateTime: return typeof(System.DateTime);
        case SqlDbType.DateTimeOffset: return typeof(System.DateTimeOffset);
        case SqlDbType.Time: return typeof(System.TimeSpan);
        // Money and SmallMoney share decimal with Decimal.
        case SqlDbType.Decimal:
        case SqlDbType.Money:
        case SqlDbType.SmallMoney: return typeof(decimal);
        case SqlDbType.Float: return typeof(double);
        case SqlDbType.Int: return typeof(int);
        case SqlDbType.Real: return typeof(float);
        case SqlDbType.SmallInt: return typeof(short);
        // SQL TinyInt maps to the unsigned byte, unlike OleDbType.TinyInt below, which maps to
        // sbyte.
        case SqlDbType.TinyInt: return typeof(byte);
        case SqlDbType.UniqueIdentifier: return typeof(System.Guid);
        // Any SqlDbType not listed, such as Variant, Udt or Structured, yields object.
        default: return typeof(object);
      }
    }

    /// <summary>
    /// OleDbTypes with no CLR counterpart here give object.
    /// </summary>
    public static System.Type ToSystemType(this System.Data.OleDb.OleDbType dbType)
    {
      switch (dbType)
      {
        case System.Data.OleDb.OleDbType.BigInt: return typeof(long);
        case System.Data.OleDb.OleDbType.Binary:
        case System.Data.OleDb.OleDbType.LongVarBinary:
        case System.Data.OleDb.OleDbType.VarBinary: return typeof(byte[]);
        case System.Data.OleDb.OleDbType.Boolean: return typeof(bool);
        case System.Data.OleDb.OleDbType.BSTR:
        case System.Data.OleDb.OleDbType.Char:
        case System.Data.OleDb.OleDbType.LongVarChar:
        case System.Data.OleDb.OleDbType.LongVarWChar:
        case System.Data.OleDb.OleDbType.VarChar:
        case System.Data.OleDb.OleDbType.VarWChar:
        case System.Data.OleDb.OleDbType.WChar: return typeof(string);
        // Filetime also maps to DateTime; DBTime alone maps to TimeSpan.
        case System.Data.OleDb.OleDbType.Date:
        case System.Data.OleDb.OleDbType.DBDate:
        case System.Data.OleDb.OleDbType.DBTimeStamp:
        case System.Data.OleDb.OleDbType.Filetime: return typeof(System.DateTime);
        case System.Data.OleDb.OleDbType.DBTime: return typeof(System.TimeSpan);
        // Currency, Numeric and VarNumeric all map to decimal.
        case System.Data.OleDb.OleDbType.Currency:
        case System.Data.OleDb.OleDbType.Decimal:
        case System.Data.OleDb.OleDbType.Numeric:
        case System.Data.OleDb.OleDbType.VarNumeric: return typeof(decimal);
        case System.Data.OleDb.OleDbType.Double: return typeof(double);
        case System.Data.OleDb.OleDbType.Guid: return typeof(System.Guid);
        case System.Data.OleDb.OleDbType.Integer: return typeof(int);
        case System.Data.OleDb.OleDbType.Single: return typeof(float);
        case System.Data.OleDb.OleDbType.SmallInt: return typeof(short);
        // OleDb separates signed and unsigned tiny integers: TinyInt gives sbyte and
        // UnsignedTinyInt gives byte.
        case System.Data.OleDb.OleDbType.TinyInt: return typeof(sbyte);
        case System.Data.OleDb.OleDbType.UnsignedBigInt: return typeof(ulong);
        case System.Data.OleDb.OleDbType.UnsignedInt: return typeof(uint);
        case System.Data.OleDb.OleDbType.UnsignedSmallInt: return typeof(ushort);
        case System.Data.OleDb.OleDbType.UnsignedTinyInt: return typeof(byte);
        // OleDbTypes not listed, such as Variant, Error, IUnknown, IDispatch or PropVariant, yield
        // object.
        default: return typeof(object);
      }
    }
  }
}
