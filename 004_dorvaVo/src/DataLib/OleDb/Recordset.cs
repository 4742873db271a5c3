#if !NETSTANDARD2_0_OR_GREATER
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace dorvaVo.DataLib.OleDb;

[Serializable]
[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public class Recordset : Recordset<Recordset, Connection, Fields, Field>
{
    public Recordset()
    {
    }

    protected override void LinkTransaction( IEnumerable<IRecordsetCommand> commands
                                           , Connection connection
                                           )
    {
    }

    public override DbParameter CreateParameterWithProviderDbType( string parameterName
                                                                 , int providerType
                                                                 , object? value
                                                                 )
    {
        return new OleDbParameter
               {
                   ParameterName = parameterName
                        , OleDbType = (OleDbType)providerType
                        , Direction = ParameterDirection.Input
                        , Value = value
               };
    }

    protected override Connection CreateConnection( string connectionString )
    {
        return new( connectionString );
    }

    protected override Connection CreateConnection( DbCommand dbCommand )
    {
        return new( dbCommand.Connection );
    }

    protected override Connection CreateConnection( DbConnection dbConnection )
    {
        return new( dbConnection );
    }

    protected override Fields CreateFields()
    {
        return new( this );
    }

    protected override DbCommand CreateProviderCommand()
    {
        return new OleDbCommand();
    }

    protected override DbDataAdapter CreateProviderDataAdapter()
    {
        return new OleDbDataAdapter();
    }
}
#endif
