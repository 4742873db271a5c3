using System;
using System.ComponentModel;
using System.Reflection;

namespace dorvaVo.Core
{
    /// <summary>
    /// Hidden from editor completion lists.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct SpcInfo
    {
        public short Count;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct TabInfo
    {
        public short Column;
    }

    /// <summary>
    /// Each mode except Any is a single bit, so modes can be tested by mask. Any is -1, which has
    /// every bit set.
    /// </summary>
    internal enum OpenModeTypes
    {
        Any = -1,
        Append = 8,
        Binary = 32,
        Input = 1,
        Output = 2,
        Random = 4,
    }

    internal interface IRecordEnum
    {
        bool Callback(FieldInfo FieldInfo, ref object Value);
    }
}
