#if !NETSTANDARD2_0_OR_GREATER
using System;
using System.Data.OleDb;
using dorvaVo.Core;

namespace dorvaVo.DataLib.OleDb;

[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class Field : Field<OleDbType, Recordset>
{
    public Field()
    {
    }

    internal Field( Recordset recordset
                  , int ordinal
                  )
        : base( recordset
              , ordinal
              )
    {
    }

    public override object GetValueOrDefault()
    {
        var val = Value;
        if ( Convert.IsDBNull( val ) )
            switch ( ProviderDbType )
            {
                case OleDbType.BigInt:
                    return (long)0;
                case OleDbType.Binary:
                case OleDbType.VarBinary:
                    return Array.Empty<byte>();
                case OleDbType.Boolean:
                    return false;
                case OleDbType.BSTR:
                case OleDbType.Char:
                case OleDbType.WChar:
                case OleDbType.VarChar:
                case OleDbType.LongVarChar:
                case OleDbType.VarWChar:
                case OleDbType.LongVarWChar:
                    return string.Empty;
                case OleDbType.Date:
                case OleDbType.DBDate:
                case OleDbType.DBTime:
                case OleDbType.DBTimeStamp:
                    return default( DateTime );
                case OleDbType.Currency:
                case OleDbType.Decimal:
                case OleDbType.Numeric:
                    return decimal.Zero;
                case OleDbType.Double:
                    return 0d;
                case OleDbType.Integer:
                    return 0;

                case OleDbType.Single:
                    return 0f;
                case OleDbType.SmallInt:
                    return (short)0;
                case OleDbType.TinyInt:
                    return (byte)0;
                case OleDbType.Guid:
                    return default( Guid );
                case OleDbType.Variant:
                    return null;
            }

        return val;
    }

    public override OleDbType ProviderDbType
    {
        get
        {
            return (OleDbType)Recordset.SchemaTable.Rows[Ordinal][System.Data.Common.SchemaTableColumn.ProviderType]
               .ToInt32OrDefault( (int)OleDbType.IUnknown );
        }
    }
}
#endif
