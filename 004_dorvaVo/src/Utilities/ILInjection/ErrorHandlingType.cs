using System.Reflection.Emit;
using System.Diagnostics.CodeAnalysis;

using dorvaVo.Utilities;
using dorvaVo.ILInjection.Classes.Emit;
using dorvaVo.ILInjection.Classes.Emit.Reader;

namespace dorvaVo.Utilities.ILInjection
{
    /// <summary>
    /// Helper type to indicate which type of Error Handling this is and under which <seealso cref="Instruction"/> / <seealso cref="OpCode"/> which was found.
    /// </summary>
    internal enum ErrorHandlingType
    {
        /// <summary>
        /// Marks the boundary found at an instruction: a block opening (Try, Catch, Finally) or the
        /// close of one (EndTry, EndCatch), which is why open and end kinds come in pairs.
        /// </summary>
        Try,
        Catch,
        Finally,
        EndTry,
        EndCatch
    }
}
