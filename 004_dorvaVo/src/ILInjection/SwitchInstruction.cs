/*
 * Instruction subclass holding a list of integer case values, which starts empty.
 */
using System.Collections.Generic;
using dorvaVo.ILInjection.Classes.Emit;

namespace dorvaVo.ILInjection
{
    // ReSharper disable once UnusedType.Global
    internal class SwitchInstruction : ILInstruction
    {
        internal SwitchInstruction()
        {
            Cases = new List<int>();
        }

        internal List<int> Cases { get; set; }
    }
}
