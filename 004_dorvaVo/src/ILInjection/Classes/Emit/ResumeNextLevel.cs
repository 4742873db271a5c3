using dorvaVo.ILInjection.Classes.Emit.Reader;

using System.Reflection.Emit;

namespace dorvaVo.ILInjection.Classes.Emit
{
    /// <summary>
    /// Controls how "resume on error" handling is added to compiled methods; the numbers rise with
    /// how far into the method body the handling goes.
    /// </summary>
    public enum ResumeNextLevel
    {
        /// <summary>
        /// Will not intercept error handling.
        /// </summary>
        None = 0,
        /// <summary>
        /// Will place a simple try/catch in every method which contains OERs.
        /// </summary>
        SimpleTryCatch = 1,
        /// <summary>
        /// Will attempt to walk the managed CIL and put try/catch blocks within every other call.
        /// </summary>
        DeepTryCatch = 2,
        /// <summary>
        /// Will go really, really deep into the managed CIL... to learn how ILGenerator works.
        /// </summary>
        ILParseTesting = 3
    }
}
