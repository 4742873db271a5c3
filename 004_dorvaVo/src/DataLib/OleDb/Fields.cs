#if !NETSTANDARD2_0_OR_GREATER
using System;
using System.Data.OleDb;

namespace dorvaVo.DataLib.OleDb;

[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class Fields : Fields<Field, OleDbType, Recordset>
{
    internal Fields( Recordset recordset ) : base( recordset )
    {
    }

    public override void Append( string name
                               , OleDbType dbType
                               , int definedSize = -1
                               , object val = null
                               )
    {
        Append( name
              , dbType.ToSystemType()
              , definedSize
              , val );
    }

    protected override Field CreateField( Int32 ordinal )
    {
        return new Field( Recordset
                        , ordinal );
    }
}
#endif
