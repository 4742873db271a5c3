using System.Data;

namespace dorvaVo.DataLib
{
  public static class DbTypeExtensions
  {
    /// <summary>
    /// DbTypes that are not listed here give null.
    /// </summary>
    public static System.Type ToSystemType(this DbType dbType)
    {
      System.Type type = null;
      switch (dbType)
      {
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
  }
}
