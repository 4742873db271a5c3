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

    /// <summary>
    /// The runtime's enums, with classic Visual Basic's names and values.
    /// </summary>
    public static class Enums
    {
        public enum AppWinStyle
        {
            Hide = 0,
            NormalFocus = 1,
            MinimizedFocus = 2,
            MaximizedFocus = 3,
            NormalNoFocus = 4,
            MinimizedNoFocus = 6
        }

        public enum StartMode
        {
            Standalone = 0,
            Automation = 1
        }

        /// <summary>
        /// Flags: the case values take the low two bits, so ProperCase is Uppercase | Lowercase.
        /// </summary>
        [Flags]
        public enum StringConversion
        {
            None = 0,
            Uppercase = 1,
            Lowercase = 2,
            ProperCase = 3,
            Wide = 4,
            Narrow = 8,
            Katakana = 16,
            Hiragana = 32,
            Unicode = 64,
            FromUnicode = 128,
            SimplifiedChinese = 256,
            TraditionalChinese = 512,
            LinguisticCasing = 1024
        }

        /// <summary>
        /// Buttons in the low 4 bits, the icon in the next 4, the default button in the next 4,
        /// options above.
        /// </summary>
        [Flags]
        public enum MsgBoxStyle
        {
            ApplicationModal = 0,
            OkOnly = 0,
            OkCancel = 1,
            AbortRetryIgnore = 2,
            YesNoCancel = 3,
            YesNo = 4,
            RetryCancel = 5,
            Critical = 16,
            Question = 32,
            Exclamation = 48,
            Information = 64,
            DefaultButton1 = 0,
            DefaultButton2 = 256,
            DefaultButton3 = 512,
            SystemModal = 4096
        }
    }
}
