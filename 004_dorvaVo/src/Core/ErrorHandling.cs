using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Microsoft.VisualBasic.CompilerServices;

namespace dorvaVo.Core
{
    /// <summary>
    /// Reports a call of a member that the runtime does not carry out; the caller goes on.
    /// </summary>
    public static class ErrorHandling
    {
        public static void NotImplementedHandler(string message)
        {
            Trace.WriteLine(message);
        }
    }

    public static class Utils
    {
        public const BindingFlags BindingFlags_All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static void NotImplemented(string message, params object[] args)
        {
            ErrorHandling.NotImplementedHandler(args.Length == 0 ? message : message + ": " + string.Join(", ", args));
        }

        public static void SetProperty(object obj, string name, object value)
        {
            obj.GetType().GetProperty(name, BindingFlags_All).SetValue(obj, value, null);
        }
    }

    /// <summary>
    /// The runtime's message texts, by name; "{0}" and on stand for the arguments, when given.
    /// </summary>
    public static class ResourceHelper
    {
        private static readonly Dictionary<string, string> Strings = new Dictionary<string, string>
        {
            { "ProcessNotFound", "Process '{0}' was not found." },
            { "Invalid_VBFixedString", "Length of a fixed-length string must be from 1 to 32767." },
        };

        public static string GetResourceString(string name, params string[] args)
        {
            return args.Length == 0 ? Strings[name] : string.Format(Strings[name], args);
        }
    }

    public static class ExceptionUtils
    {
        public static string GetExceptionString(string name)
        {
            return ResourceHelper.GetResourceString(name);
        }

        /// <summary>
        /// The classic Visual Basic error number of an exception, as the Err object maps it; Err
        /// goes on holding the error.
        /// </summary>
        public static int Number(this Exception ex)
        {
            ProjectData.SetProjectError(ex);
            return Microsoft.VisualBasic.Information.Err().Number;
        }
    }
}

namespace dorvaVo.VB6
{
    public static class Information
    {
        public static Microsoft.VisualBasic.ErrObject Err()
        {
            return Microsoft.VisualBasic.Information.Err();
        }
    }
}
