using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Helper class for comparing float values with a precision.
    /// </summary>
    public static class FloatUtil
    {
        /// <summary>
        /// Determines whether two float values are the same.
        /// </summary>
        /// <param name="a">
        /// The first value.
        /// </param>
        /// <param name="b">
        /// The second value.
        /// </param>
        /// <param name="tolerance">
        /// The range of tolerance.
        /// </param>
        /// <returns>
        /// True, if the values are the same; otherwise false.
        /// </returns>
        public static bool IsEqual(float a, float b, float tolerance = 0.001F)
        {
            // The comparison is strictly less than. With the default 0.001, 1.0 and 1.0009 are
            // equal but 1.0 and 1.002 are not. A NaN operand always gives false.
            return Math.Abs(a - b) < tolerance;
        }

        /// <summary>
        /// Determines whether one float values are greater than the other.
        /// </summary>
        /// <param name="a">
        /// The first value.
        /// </param>
        /// <param name="b">
        /// The second value.
        /// </param>
        /// <returns>
        /// True, if the length is greater; otherwise false.
        /// </returns>
        public static bool IsGreater(float a, float b)
        {
            // This is a plain comparison without tolerance, so 1.0005 counts as greater than 1.0
            // even though IsEqual treats them as the same.
            return a > b;
        }

        /// <summary>
        /// Determines whether one float values are less than the other.
        /// </summary>
        /// <param name="a">
        /// The first value.
        /// </param>
        /// <param name="b">
        /// The second value.
        /// </param>
        /// <returns>
        /// True, if the length is less; otherwise false.
        /// </returns>
        public static bool IsLess(float a, float b)
        {
            // This also has no tolerance, and it is false whenever either value is NaN.
            return a < b;
        }
    }
}
