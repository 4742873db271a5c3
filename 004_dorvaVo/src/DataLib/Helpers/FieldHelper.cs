/*
 * Exposes one column of a DbDataReader's current row by ordinal, reading its name and value from
 * the reader at each access.
 */
using System;
using System.Data.Common;

namespace dorvaVo.DataLib.Helpers;

public class FieldHelper
{
    private int _ordinal;
    private DbDataReader _reader = null;

    internal FieldHelper( DbDataReader reader
                        , int ordinal
                        )
    {
        _reader = reader;
        _ordinal = ordinal;
    }

    public string Name
    {
        get { return _reader.GetName( _ordinal ); }
    }

    public object Value
    {
        get
        {
            object val = _reader[_ordinal];

            // Database nulls come back as plain null rather than DBNull.
            if ( val is DBNull ) return null;

            return val;
        }
    }
}
