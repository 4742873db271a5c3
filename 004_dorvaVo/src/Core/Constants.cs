/*
 * Holds shared constants for the library; it currently exposes only vbObjectError, using the
 * classic Visual Basic name and value as a compile-time int.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Dynamic;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Security.Principal;
using MS = Microsoft;

namespace dorvaVo.Core
{
    public static class Constants
    {
        public const int vbObjectError = -2147221504;
    }

}
