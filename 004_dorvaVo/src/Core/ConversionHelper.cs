/*
 * Converts loosely typed values (objects, strings, DBNull, dates, colors and Windows Forms
 * controls) into strings, numbers, dates and booleans using Visual Basic style rules. It also maps
 * Windows Forms cursors and right-to-left settings to and from integer codes. Many of the
 * conversion methods first pass the value through ProperObject, which swaps a control for its
 * Text. They also use IsOfType, which walks base types by full name and caches each answer in a
 * shared concurrent dictionary. StrConv resolves a culture from a locale ID, builds LCMapString
 * flags from the requested conversion bits and sends them to the kernel32 LCMapString or
 * LCMapStringA import, chosen by whether the culture's ANSI code page is single-byte. The
 * default-member helpers pick a control's DefaultProperty, then Value, Text or the first writable
 * property, for SetDefaultValue and GetDefault.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace dorvaVo.Core
{
    /// <summary>
    /// Static so its methods can be extension methods on object, string, double, int and bool?; the
    /// only state it holds is the IsOfType cache at the bottom.
    /// </summary>
    public static class ConversionHelper
    {
        /// <summary>
        /// LCMapString flag values, as StrConv, CheckValidCulture and ProperCaseString pass them.
        /// </summary>
        internal const int LCMAP_TRADITIONAL_CHINESE = 67108864;
        internal const int LCMAP_SIMPLIFIED_CHINESE = 33554432;
        internal const int LCMAP_UPPERCASE = 512;
        internal const int LCMAP_LOWERCASE = 256;
        internal const int LCMAP_FULLWIDTH = 8388608;
        internal const int LCMAP_HALFWIDTH = 4194304;
        internal const int LCMAP_KATAKANA = 2097152;
        internal const int LCMAP_HIRAGANA = 1048576;

        /// <summary>
        /// Unicode-or-ANSI import used for single-byte code pages; the destination is passed by ref
        /// so the mapped text written into the preallocated string is marshaled back to the caller.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "LCMapString", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern int LCMapString(int Locale, int dwMapFlags, ref string lpSrcStr, int cchSrc, ref string lpDestStr, int cchDest);

        /// <summary>
        /// ANSI import working on raw bytes in the culture's code page; a null destination with
        /// size 0 asks only for the needed byte count, which is how the multi-byte path sizes its
        /// buffer before the real call.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "LCMapStringA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        internal static extern int LCMapStringA(int Locale, int dwMapFlags, byte[] lpSrcStr, int cchSrc, byte[] lpDestStr, int cchDest);

        /// <summary>
        /// Takes a character code through ToInt, so 65, 65.0 and "65" all give "A"; null or a
        /// non-numeric non-string value gives code 0.
        /// </summary>
        public static string Chr(object val)
        {
            return ConversionHelper.ToCharStr(val);
        }

        /// <summary>
        /// Splits data into entries, drops empty ones, and splits each entry into a name and a
        /// value written as a child of Root; for example "a=1;b=2" with ";" and "=" gives Root
        /// elements a=1 and b=2. Only the text between the first and second value delimiter is
        /// kept, so "a=1=2" stores "1". An entry with no value delimiter, a name that is not a
        /// valid XML name or a null data string throws inside the try and the method returns "".
        /// </summary>
        public static string SerializeToXml(string data, string elementDelimiter, string valueDelimiter)
        {
            string result = "";
            MemoryStream memoryStream = new MemoryStream();
            XDocument doc = new XDocument();
            try
            {
                XElement root = new XElement("Root");
                string[] elements = data.Split(new string[] { elementDelimiter }, StringSplitOptions.RemoveEmptyEntries);
                doc.Add(root);
                foreach (string text in elements)
                {
                    string[] parts = text.Split(new string[] { valueDelimiter }, StringSplitOptions.None);
                    XElement element = new XElement(parts[0]);
                    element.Value = parts[1];
                    root.Add(element);
                }
                // Saving to a stream and reading it back keeps the XML declaration, which
                // XDocument.ToString would leave out; the Seek is needed because Save leaves the
                // position at the end, and ReadToEnd would otherwise return "".
                doc.Save(memoryStream);
                memoryStream.Seek(0L, SeekOrigin.Begin);
                StreamReader streamReader = new StreamReader(memoryStream);
                result = streamReader.ReadToEnd();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Writes only public fields, never properties, sorted by name so the element order is
        /// stable, under an element named after the runtime type's short name. Each value goes
        /// through ToStr, so null fields become empty elements and enum fields their integer value.
        /// A name that is not a valid XML name, such as a generic type name with a backtick, throws
        /// and the method returns "".
        /// </summary>
        public static string SerializeToXml(object obj)
        {
            string result = "";
            MemoryStream memoryStream = new MemoryStream();
            XDocument xDocument = new XDocument();
            try
            {
                if (obj == null)
                {
                    return "";
                }
                Type type = obj.GetType();
                XElement root = new XElement(type.Name);
                xDocument.Add(root);
                foreach (FieldInfo fieldInfo in from f in type.GetFields()
                                                orderby f.Name
                                                select f)
                {
                    XElement element = new XElement(fieldInfo.Name);
                    element.Value = ConversionHelper.ToStr(fieldInfo.GetValue(obj));
                    root.Add(element);
                }
                xDocument.Save(memoryStream);
                memoryStream.Seek(0L, SeekOrigin.Begin);
                StreamReader streamReader = new StreamReader(memoryStream);
                result = streamReader.ReadToEnd();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// ASCII decoding, so any byte above 127 comes out as '?'.
        /// </summary>
        public static string ByteArrayToStr(byte[] bytes)
        {
            return new ASCIIEncoding().GetString(bytes);
        }

        /// <summary>
        /// DBNull gives the type's empty value: "" for text, zero for numbers.
        /// </summary>
        public static T DBNullToValue<T>(object val)
        {
            Type type = typeof(T);
            if (val is DBNull)
            {
                return type == typeof(string) ? (T)(object)"" : default(T);
            }
            // Only int, double, short and float are converted before the cast; for any other T the
            // value is unboxed as is, so a boxed int requested as long throws
            // InvalidCastException, while "12" requested as int is parsed by Convert into 12.
            if (type == typeof(int))
            {
                val = Convert.ToInt32(val);
            }
            else if (type == typeof(double))
            {
                val = Convert.ToDouble(val);
            }
            else if (type == typeof(short))
            {
                val = Convert.ToInt16(val);
            }
            else if (type == typeof(float))
            {
                val = Convert.ToSingle(val);
            }
            return (T)((object)val);
        }

        /// <summary>
        /// Adds one hour when isDayLightSavings is false and nothing when it is true, so 10:00 with
        /// false gives 11:00 and with true stays 10:00.
        /// </summary>
        internal static DateTime dlsTime(DateTime theTime, bool isDayLightSavings)
        {
            if (isDayLightSavings)
            {
                return theTime.AddHours(0.0);
            }
            return theTime.AddHours(1.0);
        }

        [ExcludeFromCodeCoverage]
        public static DateTime dlsTime(DateTime theTime)
        {
            // The flag comes from the local time zone of the machine running the code, evaluated
            // at theTime itself.
            return ConversionHelper.dlsTime(theTime, TimeZone.CurrentTimeZone.IsDaylightSavingTime(theTime));
        }

        public static T[,] Get2DArray<T>(object[,] oldArray)
        {
            if (oldArray == null)
            {
                return null;
            }
            // Sizes come from upper bounds plus one, and Array.Copy treats both arrays as flat in
            // row-major order, so element [r,c] lands at [r,c]; each element is unboxed or cast to
            // T, and one of another type throws InvalidCastException.
            int rows = oldArray.GetUpperBound(0) + 1;
            int columns = oldArray.GetUpperBound(1) + 1;
            T[,] array = new T[rows, columns];
            Array.Copy(oldArray, array, oldArray.Length);
            return array;
        }

        public static int VarPtr(object obj)
        {
            return 0;
        }

        [ExcludeFromCodeCoverage]
        public static int VarPtrArray(object obj)
        {
            return 0;
        }

        [ExcludeFromCodeCoverage]
        public static int VarPtrStringArray(object obj)
        {
            return 0;
        }

        public static DateTime makeDateFromDateAndHour(string theDate, string theHour)
        {
            // Only the calendar day of theDate is kept, parsed with the current culture; the hour
            // comes from theHour with minutes and seconds set to zero, so "14" gives 14:00:00, and
            // an hour outside 0-23 throws ArgumentOutOfRangeException from the DateTime
            // constructor.
            DateTime dateTime = Convert.ToDateTime(theDate);
            return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, Convert.ToInt32(theHour), 0, 0);
        }

        /// <summary>
        /// Strings are true whenever non-empty, so "False" and "0" both give true; numbers are true
        /// when non-zero and DateTime when not MinValue. Other types such as byte, uint or char
        /// fail the Debug.Assert in debug builds and return false.
        /// </summary>
        public static bool ObjectToBoolean(object val)
        {
            if (val == null)
            {
                return false;
            }
            Type type = val.GetType();
            if (type == typeof(bool))
            {
                return Convert.ToBoolean(val);
            }
            if (type == typeof(string))
            {
                return !string.IsNullOrEmpty(Convert.ToString(val));
            }
            if (type == typeof(short) || type == typeof(int) || type == typeof(long) || type == typeof(float) || type == typeof(decimal) || type == typeof(double))
            {
                return Convert.ToDouble(val) != 0.0;
            }
            if (type == typeof(DateTime))
            {
                return Convert.ToDateTime(val) != DateTime.MinValue;
            }
            Debug.Assert(false, "unknown conversion to bool");
            return false;
        }

        /// <summary>
        /// Pins obj and returns its address truncated to 32 bits. The pin is released before the
        /// address is returned, and Alloc throws for objects that cannot be pinned.
        /// </summary>
        public static int ObjPtr(object obj)
        {
            GCHandle handle = GCHandle.Alloc(obj, GCHandleType.Pinned);
            // unchecked keeps the low 32 bits of a 64-bit address instead of throwing
            // OverflowException.
            int address = unchecked((int)handle.AddrOfPinnedObject().ToInt64());
            handle.Free();
            return address;
        }

        public static int StrPtr(string str)
        {
            // A string can be pinned, so this gives the address of its first character, truncated
            // to 32 bits like ObjPtr.
            return ConversionHelper.ObjPtr(str);
        }

        public static byte[] StrToByteArray(string str)
        {
            // One byte per character; characters above 127 become '?' (63), and ToUnicode and
            // FromUnicode inherit that loss because they start from these bytes.
            ASCIIEncoding asciiencoding = new ASCIIEncoding();
            return asciiencoding.GetBytes(str);
        }

        public static string ToShortDate(object theDate)
        {
            // Values that are neither DateTime nor string keep DateTimeHelper.MinDate and get
            // formatted as it, while only an unparsable string gives "".
            DateTime dateTime = DateTimeHelper.MinDate;
            if (theDate is DateTime)
            {
                dateTime = Convert.ToDateTime(theDate);
            }
            else if (theDate is string)
            {
                if (!DateTime.TryParse(Convert.ToString(theDate), out dateTime))
                {
                    return string.Empty;
                }
            }
            // Text is parsed with the current culture but always printed with the en-US short date
            // pattern, so the output does not follow the machine's date format.
            DateTimeFormatInfo dateTimeFormat = new CultureInfo("en-US", false).DateTimeFormat;
            return dateTime.ToString("d", dateTimeFormat);
        }

        public static DateTime ToDateTime(this double exp)
        {
            // OLE Automation date: the whole part counts days from the OA base day and the
            // fraction is the time of day, so adding 0.25 adds 6:00; values outside the supported
            // range throw ArgumentException.
            return DateTime.FromOADate(exp);
        }

        public static DateTime ToDateTime(this int exp)
        {
            // Whole days only, so the time is always midnight.
            return DateTime.FromOADate(exp);
        }

        public static DateTime ToDateTime(this object exp)
        {
            if (exp is DBNull)
            {
                return DateTimeHelper.MinDate;
            }
            if (exp == null)
            {
                return DateTimeHelper.MinDate;
            }
            // A TimeSpan is treated as a time of day on MinDate; a negative span is moved forward
            // one day, so -1 hour gives MinDate plus 23 hours.
            if (exp is TimeSpan)
            {
                DateTime dateTime = DateTimeHelper.MinDate + (TimeSpan)exp;
                if (((TimeSpan)exp).TotalMilliseconds < 0.0)
                {
                    dateTime = dateTime.AddDays(1.0);
                }
                return Convert.ToDateTime(dateTime);
            }
            // Only null-or-empty text maps to MinDate; whitespace such as "  " goes on to
            // Convert.ToDateTime and throws FormatException.
            if (exp is string && string.IsNullOrEmpty(ConversionHelper.ToStr(exp)))
            {
                return DateTimeHelper.MinDate;
            }
            // Strings are parsed with the current culture; a boxed double reaching this overload
            // throws InvalidCastException, unlike ToDateTime(double), which the compiler picks
            // only for a static double.
            return Convert.ToDateTime(exp);
        }

        public static string ToUnicode(byte[] bytes, int lcid = 0)
        {
            // Reads the bytes as UTF-16 little-endian, two bytes per character.
            return Encoding.Unicode.GetString(bytes);
        }

        public static string ToUnicode(string s, int lcid = 0)
        {
            // ASCII-encodes s and then pairs the bytes into UTF-16 code units, so "AB" (0x41,
            // 0x42) becomes the single character U+4241.
            return ConversionHelper.ToUnicode(ConversionHelper.StrToByteArray(s), lcid);
        }

        public static string FromUnicode(byte[] bytes, int lcid = 0)
        {
            // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on .NET
            // Core and later.
            return Encoding.Default.GetString(bytes);
        }

        public static string FromUnicode(string s, int lcid = 0)
        {
            // After the ASCII step every byte is below 128, which decodes to the same characters
            // under either default encoding, so plain ASCII text comes back unchanged and other
            // characters come back as '?'.
            return ConversionHelper.FromUnicode(ConversionHelper.StrToByteArray(s), lcid);
        }

        public static bool IsObject(object Expression)
        {
            // Any reference type other than DBNull gives true, strings included; boxed value types
            // such as int, DateTime or an enum give false.
            if (Expression == null || Expression is DBNull)
            {
                return false;
            }
            return !(Expression is ValueType);
        }

        public static Image ToPicture(object source)
        {
            ErrorHandling.NotImplementedHandler("STUB_TODO: stubbed [dorvaVo.Core].ConversionHelper.ToPicture");
            return null;
        }

        private static CultureInfo GetCultureInfo(int LocaleID = 0, bool nullIfInvalid = true)
        {
            CultureInfo cultureInfo = null;
            // 0 and 1 both mean the current thread's culture; any other ID keeps only its low 16
            // bits, so 0x00010409 is looked up as 0x0409.
            if (LocaleID == 0 || LocaleID == 1)
            {
                cultureInfo = Thread.CurrentThread.CurrentCulture;
            }
            else
            {
                try
                {
                    cultureInfo = new CultureInfo(LocaleID & 65535);
                }
                catch (StackOverflowException ex)
                {
                    throw ex;
                }
                catch (OutOfMemoryException ex2)
                {
                    throw ex2;
                }
                catch (ThreadAbortException ex3)
                {
                    throw ex3;
                }
                catch (Exception)
                {
                    if (nullIfInvalid)
                    {
                        return null;
                    }
                    throw new CultureNotFoundException(string.Format("The culter with localId {0} was not found", LocaleID));
                }
            }
            return cultureInfo;
        }

        internal static bool IsValidCodePage(int codepage)
        {
            bool result = false;
            try
            {
                // An unknown or unsupported code page makes GetEncoding throw, which the last
                // catch turns into false.
                if (Encoding.GetEncoding(codepage) != null)
                {
                    result = true;
                }
            }
            catch (StackOverflowException ex)
            {
                throw ex;
            }
            catch (OutOfMemoryException ex2)
            {
                throw ex2;
            }
            catch (ThreadAbortException ex3)
            {
                throw ex3;
            }
            catch (Exception)
            {
            }
            return result;
        }

        private static int CheckValidCulture(Enums.StringConversion Conversion, CultureInfo culture)
        {
            // Returns just the Chinese script flag: 0 when neither Chinese bit is set, the
            // simplified or traditional flag for one of them, and an exception for both or when
            // code page 936 or 950 is unavailable; the culture only affects the exception
            // messages.
            int lcid = culture.LCID;
            int mapFlags = 0;
            switch (Conversion & (Enums.StringConversion.SimplifiedChinese | Enums.StringConversion.TraditionalChinese))
            {
                case Enums.StringConversion.None:
                    return mapFlags;
                case Enums.StringConversion.SimplifiedChinese | Enums.StringConversion.TraditionalChinese:
                    throw new InvalidOperationException(string.Format("Cannot use conversion {0} with {1} - {2}", Conversion, culture.DisplayName, culture.LCID));
                case Enums.StringConversion.SimplifiedChinese:
                    if (!ConversionHelper.IsValidCodePage(936) || !ConversionHelper.IsValidCodePage(950))
                    {
                        throw new InvalidOperationException(string.Format("Cannot use conversion {0} with {1} - {2}", Conversion, culture.DisplayName, culture.LCID));
                    }
                    mapFlags |= LCMAP_SIMPLIFIED_CHINESE;
                    break;
                case Enums.StringConversion.TraditionalChinese:
                    if (!ConversionHelper.IsValidCodePage(936) || !ConversionHelper.IsValidCodePage(950))
                    {
                        throw new InvalidOperationException(string.Format("Cannot use conversion {0} with {1} - {2}", Conversion, culture.DisplayName, culture.LCID));
                    }
                    mapFlags |= LCMAP_TRADITIONAL_CHINESE;
                    break;
            }
            return mapFlags;
        }

        internal static string LCMapString(CultureInfo loc, int dwMapFlags, string sSrc)
        {
            int length;
            // Null and empty input return "" without any native call.
            int sourceLength = checked((sSrc != null) ? sSrc.Length : 0);
            if (sourceLength == 0)
            {
                return "";
            }
            int lcid = loc.LCID;
            // The culture's ANSI code page decides the path: single-byte code pages use the string
            // import, others encode to bytes, size the output with one call and fill it with a
            // second.
            Encoding encoding = Encoding.GetEncoding(loc.TextInfo.ANSICodePage);
            string mapped;
            if (encoding.IsSingleByte)
            {
                // The output string is preallocated to the input length, which is the buffer size
                // the native call writes into.
                mapped = new string(' ', sourceLength);
                length = ConversionHelper.LCMapString(lcid, dwMapFlags, ref sSrc, sourceLength, ref mapped, sourceLength);
            }
            else
            {
                byte[] bytes = encoding.GetBytes(sSrc);
                length = ConversionHelper.LCMapStringA(lcid, dwMapFlags, bytes, bytes.Length, null, 0);
                // length is the size returned by the sizing call; the checked arithmetic makes a
                // failed (0) sizing call give an empty buffer.
                byte[] buffer = new byte[checked(length - 1 + 1)];
                length = ConversionHelper.LCMapStringA(lcid, dwMapFlags, bytes, bytes.Length, buffer, length);
                // The filled bytes are decoded back with the same code page they were encoded
                // with.
                mapped = encoding.GetString(buffer);
            }
            return mapped;
        }

        /// <summary>
        /// Lowercases through LCMapString (LCMAP_LOWERCASE) with any width, kana or script flags, then
        /// title-cases with the culture's rules, so "HELLO WORLD" becomes "Hello World".
        /// </summary>
        private static string ProperCaseString(CultureInfo loc, int dwMapFlags, string sSrc)
        {
            if (checked((sSrc != null) ? sSrc.Length : 0) == 0)
            {
                return "";
            }
            StringBuilder stringBuilder = new StringBuilder(ConversionHelper.LCMapString(loc, dwMapFlags | LCMAP_LOWERCASE, sSrc));
            // TextInfo.ToTitleCase leaves words that are entirely uppercase as they are, which is
            // why the text is lowercased first.
            return loc.TextInfo.ToTitleCase(stringBuilder.ToString());
        }

        /// <summary>
        /// Resolves the culture (an unknown locale throws, because nullIfInvalid is false),
        /// replaces LocaleID with that culture's LCID and starts mapFlags from the Chinese flag
        /// given by CheckValidCulture. Casing, width and kana bits then add LCMapString flags after
        /// checks on the language value. The result comes from ToUnicode or FromUnicode, from
        /// ProperCaseString, from str unchanged when no flag is set, or from LCMapString.
        /// </summary>
        public static string StrConv(this string str, Enums.StringConversion Conversion, int LocaleID = 0)
        {
            string result = "";
            CultureInfo cultureInfo = ConversionHelper.GetCultureInfo(LocaleID, false);
            LocaleID = cultureInfo.LCID;
            int mapFlags = ConversionHelper.CheckValidCulture(Conversion, cultureInfo);
            // Low 16 bits of the LCID; the kana and width checks below compare it with 17, 18 and
            // 4.
            int language = LocaleID & 65535;
            try
            {
                // A request that is exactly Uppercase or exactly Lowercase returns through
                // TextInfo at once and skips every later check; when other bits come with it, the
                // casing becomes an LCMapString flag instead.
                switch (Conversion & Enums.StringConversion.ProperCase)
                {
                    case Enums.StringConversion.None:
                        // LinguisticCasing without any casing bit throws.
                        if ((Conversion & Enums.StringConversion.LinguisticCasing) != Enums.StringConversion.None)
                        {
                            throw new InvalidOperationException(string.Format("The linguqistic casing cannot be used in this manner {0} and with {1} - {2}", Conversion, cultureInfo.DisplayName, cultureInfo.LCID));
                        }
                        break;
                    case Enums.StringConversion.Uppercase:
                        if (Conversion == Enums.StringConversion.Uppercase)
                        {
                            return cultureInfo.TextInfo.ToUpper(str);
                        }
                        mapFlags |= LCMAP_UPPERCASE;
                        break;
                    case Enums.StringConversion.Lowercase:
                        if (Conversion == Enums.StringConversion.Lowercase)
                        {
                            return cultureInfo.TextInfo.ToLower(str);
                        }
                        mapFlags |= LCMAP_LOWERCASE;
                        break;
                    case Enums.StringConversion.ProperCase:
                        // ProperCase clears the flags gathered so far, so a Chinese script flag is
                        // dropped, while width and kana flags added below still apply.
                        mapFlags = 0;
                        break;
                }
                // Kana needs language 17 and a locale that GetCultureInfo can build without error;
                // width needs language 17, 18 or 4. Both checks run before the bits are looked at
                // in detail.
                if ((Conversion & (Enums.StringConversion.Katakana | Enums.StringConversion.Hiragana)) != Enums.StringConversion.None && (language != 17 || ConversionHelper.GetCultureInfo(LocaleID, true) == null))
                {
                    throw new InvalidOperationException(string.Format("Japanese not supported with this conversion {0}", Conversion));
                }
                if ((Conversion & (Enums.StringConversion.Wide | Enums.StringConversion.Narrow)) != Enums.StringConversion.None && language != 17 && language != 18 && language != 4)
                {
                    throw new InvalidOperationException(string.Format("Wide and Narrow not supported with this conversion {0} and  with {1} - {2}", Conversion, cultureInfo.DisplayName, cultureInfo.LCID));
                }
                // Wide adds the full-width flag, Narrow the half-width flag, and both together
                // throw.
                Enums.StringConversion stringConversion = Conversion & (Enums.StringConversion.Wide | Enums.StringConversion.Narrow);
                switch (stringConversion)
                {
                    case Enums.StringConversion.Wide:
                        mapFlags |= LCMAP_FULLWIDTH;
                        break;
                    case Enums.StringConversion.Narrow:
                        mapFlags |= LCMAP_HALFWIDTH;
                        break;
                    case Enums.StringConversion.Wide | Enums.StringConversion.Narrow:
                        throw new InvalidOperationException(string.Format("Wide and Narrow together are not supported with this conversion {0} and  with {1} - {2}", Conversion, cultureInfo.DisplayName, cultureInfo.LCID));
                }
                Enums.StringConversion kanaConversion = Conversion & (Enums.StringConversion.Katakana | Enums.StringConversion.Hiragana);
                if (kanaConversion != Enums.StringConversion.None)
                {
                    // Both kana bits together throw; exactly one adds its flag.
                    if (kanaConversion == (Enums.StringConversion.Katakana | Enums.StringConversion.Hiragana))
                    {
                        throw new InvalidOperationException("Cannot use Katakana or Hiragana this way");
                    }
                    if (kanaConversion == Enums.StringConversion.Katakana)
                    {
                        mapFlags |= LCMAP_KATAKANA;
                    }
                    if (kanaConversion == Enums.StringConversion.Hiragana)
                    {
                        mapFlags |= LCMAP_HIRAGANA;
                    }
                }
                // Unicode and FromUnicode ignore every flag built above and return the byte-level
                // conversion; both together return "", the initial result.
                if ((Conversion & (Enums.StringConversion.Unicode | Enums.StringConversion.FromUnicode)) != Enums.StringConversion.None)
                {
                    switch (Conversion & (Enums.StringConversion.Unicode | Enums.StringConversion.FromUnicode))
                    {
                        case Enums.StringConversion.FromUnicode:
                            return ConversionHelper.FromUnicode(str, LocaleID);
                        case Enums.StringConversion.Unicode:
                            return ConversionHelper.ToUnicode(str, LocaleID);
                        default:
                            return result;
                    }
                }
                if ((Conversion & Enums.StringConversion.ProperCase) == Enums.StringConversion.ProperCase)
                {
                    // ProperCaseString adds the lowercase flag to whatever width or kana flags
                    // remain and then title-cases the result.
                    result = ConversionHelper.ProperCaseString(cultureInfo, mapFlags, str);
                }
                else if (mapFlags == 0)
                {
                    result = str;
                }
                else
                {
                    result = ConversionHelper.LCMapString(cultureInfo, mapFlags, str);
                }
            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }

        public static double Val(this object obj)
        {
            // Strings use the Visual Basic Val parser, which reads the leading number and stops at
            // the first character it can't use, so "12abc" gives 12 and "abc" gives 0; every other
            // value goes through ToDbl.
            if (obj is string) return Microsoft.VisualBasic.Conversion.Val((string)obj);
            return ConversionHelper.ToDbl(obj);
        }

        /// <summary>
        /// The ToChar character as a one-character string, so 65 gives "A".
        /// </summary>
        public static string ToCharStr(this object obj)
        {
            return ConversionHelper.ToChar(obj).ToString();
        }

        /// <summary>
        /// Same result as ToCharStr.
        /// </summary>
        public static string Char(this object obj)
        {
            return ConversionHelper.ToChar(obj).ToString();
        }

        public static char ToChar(this object obj)
        {
            // The int from ToInt is cast to char, which in an unchecked context keeps only the low
            // 16 bits, so 65601 gives 'A' (65601 - 65536 = 65) and -1 gives U+FFFF.
            return (char)ConversionHelper.ToInt(obj);
        }

        /// <summary>
        /// Numbers come out with a leading space when not negative and without the zero before the
        /// point, so 5 gives " 5", 0.5 gives " .5" and -0.5 gives "-.5". DBNull gives "Null", and
        /// other non-numeric types throw.
        /// </summary>
        public static string Str(this object obj)
        {
            if (obj is DateTime || obj is bool)
            {
                return ConversionHelper.ToStr(obj);
            }
            if (obj is DBNull)
            {
                return "Null";
            }
            // Strings pass even when not numeric, because Val turns text such as "12abc" into 12,
            // which prints as " 12".
            if (!(obj is string) && !InformationHelper.IsNumeric(obj))
            {
                throw new InvalidOperationException();
            }
            double value = ConversionHelper.Val(obj);
            // ToStr formats the double with the current culture, so where the decimal separator is
            // a comma 0.5 prints "0,5", the "0." test misses, and the result is " 0,5".
            string text = ConversionHelper.ToStr(value);
            if (text.StartsWith("0.") || text.StartsWith("-0."))
            {
                // The first '0' in the text is the one before the point in both "0." and "-0.", so
                // "-0.5" becomes "-.5".
                text = text.Remove(text.IndexOf('0'), 1);
            }
            if (text.Length > 0 && !text.StartsWith("-"))
            {
                text = " " + text;
            }
            return text;
        }

        [DebuggerStepThrough]
        public static string[] ToStrArray(this object[] obj)
        {
            // Each element goes through ToStr, so null elements become ""; a null array makes the
            // LINQ Select throw ArgumentNullException.
            return (from x in obj
                    select ConversionHelper.ToStr(x)).ToArray<string>();
        }

        [DebuggerStepThrough]
        public static int[] ToIntArray(this object[] obj)
        {
            // Each element goes through ToInt, so null or non-numeric elements become 0; a null
            // array throws ArgumentNullException.
            return (from x in obj
                    select ConversionHelper.ToInt(x)).ToArray<int>();
        }

        public static string ToStr(this object obj)
        {
            // A Windows Forms control is replaced by its Text here, so ToStr of a TextBox returns
            // what the user typed.
            obj = obj.ProperObject();
            if (obj == null || Convert.IsDBNull(obj))
            {
                return "";
            }
            if (obj is Enum)
            {
                // Unboxing to int works only for an int-based enum; an enum with another
                // underlying type such as long or byte throws InvalidCastException.
                return Convert.ToString((int)obj);
            }
            if (obj is bool)
            {
                return obj.ToString();
            }
            if (obj is decimal)
            {
                // G29 prints all significant digits without trailing zeros, so 1.50m gives "1.5".
                return ((decimal)obj).ToString("G29");
            }
            if (obj is DateTime)
            {
                // The OA value picks the format. Below 1.0, which covers the OA base day itself
                // and any earlier date, only the time is printed, so midnight on that day gives
                // "12:00:00 AM". A whole value prints the current culture's short date. Anything
                // else prints the full date and time.
                DateTime dateTime = obj.ToDateTime();
                double oaDate = dateTime.ToOADate();
                bool noTimePart = Math.Abs(oaDate % 1.0) < double.Epsilon;
                bool timeOnly = oaDate < 1.0;
                if (timeOnly)
                {
                    return dateTime.ToString("h:mm:ss tt");
                }
                if (noTimePart)
                {
                    return dateTime.ToShortDateString();
                }
                return dateTime.ToString();
            }
            // Numbers and other values use the current culture's formatting.
            return Convert.ToString(obj);
        }

        public static int ToInt(this object obj)
        {
            obj = obj.ProperObject();
            // A System.Drawing.Color, or any type deriving from a type with that full name, gives
            // its packed ARGB value through reflection.
            if (obj.IsOfType("System.Drawing.Color"))
            {
                Type type = obj.GetType();
                MethodInfo method = type.GetMethod("ToArgb");
                return (int)method.Invoke(obj, new object[0]);
            }
            if (obj is DateTime && obj != null)
            {
                // Whole days of the OA date; the time of day is dropped by the floor.
                return (int)Math.Floor(((DateTime)obj).ToOADate());
            }
            if (obj is string)
            {
                double number = 0.0;
                // An unparsable string leaves number at 0; Convert.ToInt32 then rounds half to even,
                // so "2.5" gives 2 and "3.5" gives 4.
                double.TryParse((string)obj, out number);
                obj = number;
            }
            else
            {
                // Null, DBNull and values that IsNumeric rejects give 0; numeric values go through
                // IConvertible.ToInt32, which rounds half to even and throws OverflowException
                // outside int range.
                if (obj == null || Convert.IsDBNull(obj) || !InformationHelper.IsNumeric(obj))
                {
                    return 0;
                }
                return ((IConvertible)obj).ToInt32(null);
            }
            // Reached only for strings; a parsed value outside int range, such as "1e20", throws
            // OverflowException here.
            return Convert.ToInt32(obj);
        }

        /// <summary>
        /// Codes 0 to 15; 0, 4 and any unknown code give Default, 11 and 13 both give WaitCursor,
        /// and 5 and 15 both give SizeAll.
        /// </summary>
        public static Cursor MousePointer(int nMouse)
        {
            switch (nMouse)
            {
                case 0:
                    return Cursors.Default;
                case 1:
                    return Cursors.Arrow;
                case 2:
                    return Cursors.Cross;
                case 3:
                    return Cursors.IBeam;
                case 4:
                    return Cursors.Default;
                case 5:
                    return Cursors.SizeAll;
                case 6:
                    return Cursors.SizeNESW;
                case 7:
                    return Cursors.SizeNS;
                case 8:
                    return Cursors.SizeNWSE;
                case 9:
                    return Cursors.SizeWE;
                case 10:
                    return Cursors.UpArrow;
                case 11:
                    return Cursors.WaitCursor;
                case 12:
                    return Cursors.No;
                case 13:
                    return Cursors.WaitCursor;
                case 14:
                    return Cursors.Help;
                case 15:
                    return Cursors.SizeAll;
                default:
                    return Cursors.Default;
            }
        }

        private static string GetCursorString(Cursor cursor)
        {
            // The Cursor type converter returns the name of a standard cursor, so comparing these
            // strings matches standard cursors by name.
            return TypeDescriptor.GetConverter(typeof(Cursor)).ConvertToString(cursor);
        }

        /// <summary>
        /// Inverse of MousePointer by converter string, with 99 when no listed cursor matches.
        /// Codes that share a cursor come back as the first one checked, so MousePointer(4) maps
        /// back to 0, MousePointer(13) to 11 and MousePointer(15) to 5.
        /// </summary>
        public static int CursorToInt(Cursor cursor)
        {
            string cursorString = ConversionHelper.GetCursorString(cursor);
            if (cursorString == ConversionHelper.GetCursorString(Cursors.Default))
            {
                return 0;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.Arrow))
            {
                return 1;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.Cross))
            {
                return 2;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.IBeam))
            {
                return 3;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.SizeAll))
            {
                return 5;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.SizeNESW))
            {
                return 6;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.SizeNS))
            {
                return 7;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.SizeNWSE))
            {
                return 8;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.SizeWE))
            {
                return 9;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.UpArrow))
            {
                return 10;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.WaitCursor))
            {
                return 11;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.No))
            {
                return 12;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.WaitCursor))
            {
                return 13;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.Help))
            {
                return 14;
            }
            if (cursorString == ConversionHelper.GetCursorString(Cursors.SizeAll))
            {
                return 15;
            }
            return 99;
        }

        public static long ToLng(this object obj)
        {
            obj = obj.ProperObject();
            // A Color gives its ARGB value widened to long, so opaque colors, whose alpha byte is
            // set, come out negative.
            if (obj.IsOfType("System.Drawing.Color"))
            {
                Type type = obj.GetType();
                MethodInfo method = type.GetMethod("ToArgb");
                return Convert.ToInt64(method.Invoke(obj, new object[0]));
            }
            if (obj is DateTime && obj != null)
            {
                return (long)Math.Floor(((DateTime)obj).ToOADate());
            }
            // Unlike ToInt there is no string branch: a string that IsNumeric accepts goes to
            // IConvertible.ToInt64, which takes integer text only, so such a string holding "2.5"
            // would throw FormatException.
            if (obj == null || Convert.IsDBNull(obj) || !InformationHelper.IsNumeric(obj))
            {
                return 0L;
            }
            return ((IConvertible)obj).ToInt64(null);
        }

        public static double ToDbl(this object obj)
        {
            obj = obj.ProperObject();
            if (obj is DateTime && obj != null)
            {
                // The full OA value, time fraction included, unlike ToInt and ToLng, which floor
                // it.
                return ((DateTime)obj).ToOADate();
            }
            if (obj == null || Convert.IsDBNull(obj) || !InformationHelper.IsNumeric(obj))
            {
                return 0.0;
            }
            return ((IConvertible)obj).ToDouble(null);
        }

        public static byte ToByte(this object obj)
        {
            obj = obj.ProperObject();
            if (obj.IsOfType("System.Drawing.Color"))
            {
                Type type = obj.GetType();
                // Only the red channel R of a Color is returned, not its ARGB value.
                PropertyInfo property = type.GetProperty("R");
                return (byte)property.GetValue(obj, new object[0]);
            }
            if (obj == null || Convert.IsDBNull(obj) || !InformationHelper.IsNumeric(obj))
            {
                return 0;
            }
            // Values outside 0-255 throw OverflowException, and fractions round half to even, so
            // 2.5 gives 2.
            return ((IConvertible)obj).ToByte(null);
        }

        public static decimal ToDec(this object obj)
        {
            obj = obj.ProperObject();
            if (obj.IsOfType("System.Drawing.Color"))
            {
                Type type = obj.GetType();
                MethodInfo method = type.GetMethod("ToArgb");
                // ARGB as a decimal, so opaque white gives -1.
                return Convert.ToDecimal(method.Invoke(obj, new object[0]));
            }
            if (obj == null || Convert.IsDBNull(obj) || !InformationHelper.IsNumeric(obj))
            {
                return decimal.Zero;
            }
            return ((IConvertible)obj).ToDecimal(null);
        }

        public static DateTime ToDate(this object obj)
        {
            obj = obj.ProperObject();
            // Numbers give default(DateTime) rather than an OA conversion; other values are parsed
            // from their ToString with the current culture.
            if (obj == null || Convert.IsDBNull(obj) || InformationHelper.IsNumeric(obj))
            {
                return default(DateTime);
            }
            string str = obj.ToString();
            DateTime result;
            // On failure TryParse sets result to default(DateTime), which is what gets returned.
            DateTime.TryParse(str, out result);
            return result;
        }

        public static float ToSng(this object obj)
        {
            obj = obj.ProperObject();
            if (obj.IsOfType("System.Drawing.Color"))
            {
                Type type = obj.GetType();
                MethodInfo method = type.GetMethod("ToArgb");
                return Convert.ToSingle(method.Invoke(obj, new object[0]));
            }
            if (obj is DateTime && obj != null)
            {
                // A float keeps about 7 significant digits, so an OA date near 45000 is rounded to
                // steps of 2^-8 days, about 5.6 minutes.
                return (float)((DateTime)obj).ToOADate();
            }
            if (obj == null || Convert.IsDBNull(obj) || !InformationHelper.IsNumeric(obj))
            {
                return 0f;
            }
            return ((IConvertible)obj).ToSingle(null);
        }

        public static short ToShort(this object value)
        {
            // Skips ProperObject and the numeric check: null gives 0, strings must hold an integer
            // in short range or throw, and doubles round half to even.
            return Convert.ToInt16(value);
        }

        public static int ToInt(this bool? boolean)
        {
            // Null and false give 0, true gives 1.
            return boolean.GetValueOrDefault() ? 1 : 0;
        }

        public static bool ToBool(this object obj)
        {
            obj = obj.ProperObject();
            if (obj == null || Convert.IsDBNull(obj))
            {
                return false;
            }
            string text = obj as string;
            // Strings "0" and "" give false and "1" gives true. Any other value goes to
            // Convert.ToBoolean, which accepts "True" or "False" in any case and non-zero numbers
            // as true, and throws FormatException for other text such as "yes".
            if (!(text == "0") && !(text == ""))
            {
                if (text == "1")
                {
                    return true;
                }
                return Convert.ToBoolean(obj);
            }
            return false;
        }

        internal static object ProperObject(this object obj)
        {
            if (obj != null)
            {
                Type type = obj.GetType();
                // Controls are matched by full type name through IsOfType, so any control subclass
                // qualifies; the result is its Text, usually a string.
                if (obj.IsOfType("System.Windows.Forms.Control"))
                {
                    PropertyInfo property = type.GetProperty("Text");
                    if (property != null)
                    {
                        try
                        {
                            // If the Text getter throws, the catch falls through and the control
                            // itself is returned.
                            return property.GetValue(obj, new object[0]);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// True when obj's type, or one of its base types, has the full name typeName. The result
        /// is cached per runtime type and name, in a dictionary safe for concurrent use.
        /// </summary>
        public static bool IsOfType(this object obj, string typeName)
        {
            if (obj == null)
            {
                return false;
            }
            Type type = obj.GetType();
            // The key joins the assembly-qualified type name, "|" and the requested name, so types
            // with the same full name from different assemblies get separate entries.
            string key = type.AssemblyQualifiedName + "|" + typeName;
            // Entries are only ever added, never removed, so a key found here can still be read on
            // the next line.
            if (ConversionHelper._isAssignable.ContainsKey(key))
            {
                return ConversionHelper._isAssignable[key];
            }
            bool found = false;
            for (Type current = type; current != null && !found; current = current.BaseType)
            {
                // Only full names are compared, so interfaces never match, and a type from another
                // assembly with the same full name does.
                found = current.FullName == typeName;
            }
            ConversionHelper._isAssignable[key] = found;
            return found;
        }

        public static bool ToBooleanOrDefault(this object value, bool defaultValue = false)
        {
            // Null throws NullReferenceException instead of returning defaultValue; otherwise
            // bool.TryParse accepts only "True" or "False" text, ignoring case and surrounding
            // whitespace, so "1" gives defaultValue.
            if (value == null)
            {
                throw new NullReferenceException();
            }
            bool result;
            if (bool.TryParse(value.ToString(), out result))
            {
                return result;
            }
            return defaultValue;
        }

        public static byte ToByteOrDefault(this object value, byte defaultValue = 0)
        {
            if (value == null)
            {
                throw new NullReferenceException();
            }
            byte result;
            // Text outside 0-255, such as "256" or "-1", fails TryParse and gives defaultValue.
            if (byte.TryParse(value.ToString(), out result))
            {
                return result;
            }
            return defaultValue;
        }

        public static int ToInt32OrDefault(this object value, int defaultValue = 0)
        {
            if (value == null)
            {
                throw new NullReferenceException();
            }
            int result;
            // A double 2.5 has the text "2.5" or "2,5", which int.TryParse rejects, so fractional
            // numbers give defaultValue rather than a rounded value.
            if (int.TryParse(value.ToString(), out result))
            {
                return result;
            }
            return defaultValue;
        }

        [DebuggerStepThrough]
        public static string GetTypeName(this object obj)
        {
            if (obj == null)
            {
                return "Nothing";
            }
            // Short type name without namespace, such as "String"; null gives "Nothing".
            return obj.GetType().Name;
        }

        [DebuggerStepThrough]
        public static double ToVal(this object obj)
        {
            // Unlike Val, strings are not sent to the Visual Basic parser but go through ToDbl.
            return ConversionHelper.ToDbl(obj);
        }

        public static RightToLeft GetDirection(bool rightToLeft)
        {
            return rightToLeft ? RightToLeft.Yes : RightToLeft.No;
        }

        public static bool FromDirection(RightToLeft value)
        {
            // RightToLeft.Inherit counts as false, and GetDirection never produces it.
            return value == RightToLeft.Yes;
        }

        internal static MemberInfo GetDefaultMember(object ctl)
        {
            if (ctl == null)
            {
                return null;
            }
            Type type = ctl.GetType();
            return ConversionHelper.GetDefaultMember(type);
        }

        /// <summary>
        /// Picks a property in this order: the one named by DefaultPropertyAttribute, if it exists
        /// with no index parameters; then a property named Value; then Text; then the first
        /// writable public property in reflection order. Returns null when none qualifies.
        /// </summary>
        internal static MemberInfo GetDefaultMember(Type type)
        {
            MemberInfo memberInfo = null;
            // The attribute is looked up on the type alone first and then along its inheritance
            // chain.
            DefaultPropertyAttribute defProp = type.GetCustomAttribute<DefaultPropertyAttribute>(false) ?? type.GetCustomAttribute<DefaultPropertyAttribute>(true);
            if (defProp != null)
            {
                memberInfo = (from i in type.GetProperties()
                              where i.Name == defProp.Name && i.GetIndexParameters().Length == 0
                              select i).FirstOrDefault<PropertyInfo>();
            }
            if (memberInfo == null)
            {
                memberInfo = (type.GetProperty("Value") ?? type.GetProperty("Text")) ?? (from i in type.GetProperties()
                                                                                         where i.CanWrite
                                                                                         select i).FirstOrDefault<PropertyInfo>();
            }
            return memberInfo;
        }

        public static void SetDefaultValue(object ctl, object v)
        {
            MemberInfo defaultMember = ConversionHelper.GetDefaultMember(ctl);
            if (defaultMember == null)
            {
                return;
            }
            PropertyInfo propertyInfo = defaultMember as PropertyInfo;
            if (propertyInfo == null)
            {
                throw new NotSupportedException("Default values are not supported on non property members");
            }
            // The conversion runs outside the try, so a value that can't be converted, such as
            // "abc" for an int property, throws FormatException, while an exception from the
            // setter itself is caught and ignored.
            object value = Convert.ChangeType(v, propertyInfo.PropertyType);
            try
            {
                propertyInfo.SetValue(ctl, value);
            }
            catch (Exception)
            {
            }
        }

        public static object GetDefault(Control ctl)
        {
            MemberInfo defaultMember = ConversionHelper.GetDefaultMember(ctl);
            if (defaultMember == null)
            {
                return null;
            }
            PropertyInfo propertyInfo = defaultMember as PropertyInfo;
            if (propertyInfo == null)
            {
                throw new NotSupportedException("Default values are not supported on non property members");
            }
            // Reads the same property that SetDefaultValue writes; an exception from the getter
            // reaches the caller.
            return propertyInfo.GetValue(ctl);
        }

        /// <summary>
        /// Shared by all threads and never cleared, so it grows by one entry for each distinct pair
        /// of runtime type and requested name.
        /// </summary>
        private static System.Collections.Concurrent.ConcurrentDictionary<string, bool> _isAssignable = new System.Collections.Concurrent.ConcurrentDictionary<string, bool>();
    }
}
