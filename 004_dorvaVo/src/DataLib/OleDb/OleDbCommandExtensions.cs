#if !NETSTANDARD2_0_OR_GREATER
using System;
using System.Data;
using System.Data.OleDb;
using dorvaVo.Core;

namespace dorvaVo.DataLib.OleDb;

[System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
public static class OleDbCommandExtensions
{
    public static OleDbParameter CreateParameter( this OleDbCommand cmd
                                                , string name
                                                , OleDbType type
                                                , ParameterDirection direction
                                                , Int32 size
                                                , object? value
                                                )
    {
        var param = cmd.CreateParameter();

        param.ParameterName = name;
        param.OleDbType = type;
        param.Direction = direction;
        param.Size = size;
        param.Value = value;

        return param;
    }
}
#endif
