/*
 * Wraps a Comparison delegate as a Comparer, so delegate-based ordering works where a Comparer
 * object is required.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace dorvaVo.Core
{
    public class Comparer2<T> : System.Collections.Generic.Comparer<T>
    {
        private readonly Comparison<T> _compareFunction;

        public Comparer2(Comparison<T> comparison)
        {
            // Failing here keeps Compare from invoking a null delegate later.
            if (comparison == null) throw new ArgumentNullException("comparison");
            _compareFunction = comparison;
        }

        public override int Compare(T arg1, T arg2)
        {
            return _compareFunction(arg1, arg2);
        }
    }
}
