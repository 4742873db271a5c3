/*
 * Keeps VB-style error state in process-wide static properties. Initialize overloads fill these
 * from an exception or from explicit values, GlobalExceptionInstance copies them into an object,
 * and Clear resets them. A fixed-string field attribute checks its length and reports bad values
 * through this same error state. SetErrorObject and ClearErrorObject write instead to the object
 * returned by Information.Err().
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Security;
using System.Windows.Forms;

namespace dorvaVo.Core
{
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = false)]
    public sealed class VBFixedStringAttribute : Attribute
    {
        private int m_Length;

        public VBFixedStringAttribute(int Length)
        {
            // Lengths must lie in 1 to 32767 (0x7fff); for example 0 or 40000 is reported through
            // GlobalException.
            if ((Length < 1) | (Length > 0x7fff))
            {
                GlobalException.ThrowGlobalException(new ArgumentException(ExceptionUtils.GetExceptionString("Invalid_VBFixedString")));
            }
            m_Length = Length;
        }


        public int Length
        {
            [TargetedPatchingOptOut("Performance critical to inline this type of method across NGen image boundaries")]
            get
            {
                return m_Length;
            }
        }
    }
}


namespace dorvaVo.Core
{
    /// <summary>
    /// Copies GlobalException's values at construction time; later changes to the static properties
    /// do not affect an existing instance.
    /// </summary>
    public class GlobalExceptionInstance
    {
        public int Number { get; set; }
        public string HelpFile { get; set; }
        public int HelpContext { get; set; }
        public string Description { get; set; }
        public string Source { get; set; }
        public int LastDllError { get; set; }
        public int Line { get; set; }

        public GlobalExceptionInstance()
        {
            Number = GlobalException.Number;
            HelpFile = GlobalException.HelpFile;
            HelpContext = GlobalException.HelpContext;
            Description = GlobalException.Description;
            Source = GlobalException.Source;
            LastDllError = GlobalException.LastDllError;
            Line = GlobalException.Line;
        }
    }

    public static class GlobalException
    {
        /// <summary>
        /// Passes the exception to Initialize. CallerLineNumber is filled at the call site, so Line
        /// records the line of that call inside this method, not the caller's line.
        /// </summary>
        public static void ThrowGlobalException(Exception ex)
        {
            GlobalException.Initialize(ex);
        }

        static public int Number
        {
            get;
            set;
        }

        static public string HelpFile
        {
            get;
            set;
        }

        static public int HelpContext
        {
            get;
            set;
        }

        static public string Description
        {
            get;
            set;
        }

        static public string Source
        {
            get;
            set;
        }
        static public int Line
        {
            get;
            set;
        }
        /// <summary>
        /// No Initialize overload and not Clear writes Erl, so it keeps whatever a caller last
        /// assigned.
        /// </summary>
        static public int Erl
        {
            get;
            set;
        }
        static public int LastDllError
        {
            // Read live from Marshal.GetLastWin32Error on every access, so snapshots taken at
            // different times may differ even without Initialize.
            get { return Marshal.GetLastWin32Error(); }
        }

        internal static Exception inner { get; set; }

        public static void Initialize(System.Exception ex,[CallerLineNumber]int lineNumber = 0)
        {
            // This overload sets only inner, Description, Number and Line; Source, HelpFile and
            // HelpContext keep their previous values.
            inner = ex;
            Description = ex.Message;
            Number = ex.Number();
            Line = lineNumber;
        }

        public static void Initialize(int Number, string Message, object Source, object HelpFile, object HelpContext,[CallerLineNumber]int lineNumber = 0)
        {
            GlobalException.Number = Number;
            GlobalException.Source = Source != null ? Source.ToString() : "";
            GlobalException.HelpFile = HelpFile != null ? HelpFile.ToString() : "";
            // A non-null HelpContext must be a boxed int, because the unboxing cast throws
            // InvalidCastException for other types such as a long.
            GlobalException.HelpContext = HelpContext != null ? (int)HelpContext : 0;
            Description = Message;
            Line = lineNumber;
        }

        public static void Initialize(int Number, string Message, object Source, object HelpFile, object HelpContext, Exception Inner, [CallerLineNumber] int lineNumber = 0)
        {
            // Sets inner first, because the delegated overload leaves it unchanged.
            inner = Inner;
            Initialize(Number, Message, Source, HelpFile, HelpContext, lineNumber);
        }


        public static GlobalExceptionInstance Instance
        {
            get
            {
                return new GlobalExceptionInstance();
            }
        }

        public static void Clear()
        {
            // Passing null as Inner and 0 as the line resets inner, so ToString reports Empty
            // afterwards.
            Initialize(0, "", null, null, null, null, 0);
        }

        public new static string ToString()
        {
            return inner == null ? "Empty" : string.Format("{0}: {1}", Number, Description);
        }

        public static void Throw(int Number, object Source, object Description)
        {
            // A null Source or Description becomes empty text, so Throw(5, null, "bad") gives the
            // message "Exception - 5,  bad".
            throw new Exception(string.Format("Exception - {0}, {1} {2}", Number, Source ?? "", Description ?? ""));
        }

        public static void ClearErrorObject()
        {
            dorvaVo.VB6.Information.Err().Number = 0;
            dorvaVo.VB6.Information.Err().Description = null;
        }

        public static void SetErrorObject(Exception exc)
        {
            dorvaVo.VB6.Information.Err().Description = exc.Message;
            // Uses the fixed number 101; the overload below takes the number from the caller.
            dorvaVo.VB6.Information.Err().Number = 101;
            dorvaVo.VB6.Information.Err().Source = exc.Source;
        }

        public static void SetErrorObject(Exception exc, int errNumber)
        {
            dorvaVo.VB6.Information.Err().Description = exc.Message;
            dorvaVo.VB6.Information.Err().Number = errNumber;
            dorvaVo.VB6.Information.Err().Source = exc.Source;
        }
    }
}
