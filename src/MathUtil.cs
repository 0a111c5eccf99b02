using System;

namespace bqcutil
{
    public static class MathUtil
    {
        public static bool equalWithinEpsilon(float a, float b)
        {
            bool retVal = false;
            // Single.Epsilon is the smallest positive float, so only a zero difference meets this
            // test.
            if ( Math.Abs(a - b) < Single.Epsilon)
            {
                retVal = true;
            }
            return retVal;
        }
    }
}
