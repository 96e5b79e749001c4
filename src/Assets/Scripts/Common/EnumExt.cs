/*
 * Provides a HasFlag extension that tests whether every bit of one enum value is set in another.
 */
using System;

namespace Assets.Scripts.Common
{
    public static class EnumExt
    {
        public static bool HasFlag(this Enum variable, Enum value)
        {
            if (variable == null)
            {
                return false;
            }

            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            //// Not as good as the .NET 4 version of this function, but should be good enough
            if (!Enum.IsDefined(variable.GetType(), value))
            {
                // Reached when value is not a named member of variable's enum type, for example a
                // combination like Overwrite | WithSubDirs that has no name of its own.
                throw new ArgumentException(string.Format(
                    "Enumeration type mismatch.  The flag is of type '{0}', was expecting '{1}'.",
                    value.GetType(), variable.GetType()));
            }

            // Example: a variable of 3 and a value of 2 give 3 & 2 == 2, so the result is true; a
            // value of 4 gives 0, so the result is false.
            var valueBits = Convert.ToUInt64(value);
            return ((Convert.ToUInt64(variable) & valueBits) == valueBits);
        }
    }
}
