using System;
using Microsoft.VisualBasic;

namespace dorvaVo.Core
{
    public static class StringHelper
    {
        /// <summary>
        /// The text from a 0-based position to the end; "" past the end.
        /// </summary>
        public static string Substr(string str, int start)
        {
            return start >= Strings.Len(str) ? "" : str.Substring(start);
        }

        public static string TrimL(string str)
        {
            return Strings.LTrim(str);
        }

        public static string ToStr(object obj)
        {
            return ConversionHelper.ToStr(obj);
        }

        public static int Len(string str)
        {
            return Strings.Len(str);
        }

        public static string Right(string str, int length)
        {
            return Strings.Right(str, length);
        }
    }

    public static class InformationHelper
    {
        public static bool IsNumeric(object obj)
        {
            return Information.IsNumeric(obj);
        }
    }

    public static class DateTimeHelper
    {
        /// <summary>
        /// Classic Visual Basic's zero date, 30 Dec 1899 (OLE Automation date 0).
        /// </summary>
        public static readonly DateTime MinDate = DateTime.FromOADate(0);
    }
}
