using System;

namespace Dialogs
{
    /// <summary>
    /// Angle conversions and comparisons.
    /// </summary>
    internal static class AngleConverter
    {
        /// <summary>
        /// Whether two values differ by no more than the tolerance.
        /// </summary>
        public static bool IsApproximately(double value, double other, double tolerance)
        {
            return Math.Abs(value - other) <= tolerance;
        }

        public static bool c99785a7a144622a7705c06e4997f45cc(double value, double other, double tolerance) => IsApproximately(value, other, tolerance);
    }
}
