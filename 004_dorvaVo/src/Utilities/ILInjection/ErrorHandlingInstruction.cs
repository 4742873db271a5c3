/*
 * Marks a try, catch, finally or block end among the IL instructions. It is flagged as not being
 * IL code. ToString renders the pseudo-source text for its kind.
 */
using System.Reflection.Emit;
using dorvaVo.ILInjection.Classes.Emit;

namespace dorvaVo.Utilities.ILInjection
{
    // ReSharper disable once UnusedType.Global
    internal class ErrorHandlingInstruction : ILInstruction
    {
        public ErrorHandlingInstruction()
        {
            IsILCode = false;
        }

        public ErrorHandlingType ErrorHandlingType { get; internal set; }

        public override string ToString()
        {
            switch ( ErrorHandlingType )
            {
                case ErrorHandlingType.Try:
                    return "try {";
                case ErrorHandlingType.Catch:
                    return "catch () {";
                case ErrorHandlingType.Finally:
                    return "finally {";
                case ErrorHandlingType.EndTry:
                    return "} //end Try";
                case ErrorHandlingType.EndCatch:
                    return "} //end catch";
                // Any kind without a case here renders as an empty string.
                default: 
                    return "";
            }
        }
    }
}
