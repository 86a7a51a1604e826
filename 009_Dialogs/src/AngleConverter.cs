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

        /// <summary>
        /// Splits an angle in degrees into whole degrees, whole minutes and seconds rounded to the
        /// given number of decimals; a rounding up to 60 seconds carries into the minutes, and 60
        /// minutes into the degrees. The degrees carry the sign of the angle; minutes and seconds
        /// are never negative.
        /// </summary>
        public static void ToDegMinSec(double angle, int decimals, out double degrees, out double minutes, out double seconds)
        {
            double value = Math.Abs(angle);
            degrees = Math.Floor(value);
            minutes = Math.Floor((value - degrees) * 60.0);
            seconds = Math.Round(((value - degrees) * 60.0 - minutes) * 60.0, decimals);
            if (seconds >= 60.0)
            {
                seconds -= 60.0;
                minutes += 1.0;
            }
            if (minutes >= 60.0)
            {
                minutes -= 60.0;
                degrees += 1.0;
            }
            if (angle < 0)
            {
                degrees = -degrees;
            }
        }

        public static bool c99785a7a144622a7705c06e4997f45cc(double value, double other, double tolerance) => IsApproximately(value, other, tolerance);
    }
}
