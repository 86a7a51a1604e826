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
        /// Whether two values are equal within a tolerance that grows with their size.
        /// </summary>
        public static bool IsApproximately(double value, double other) => Geometry.MathHelper.CompareWithTolerance(value, other) == 0;

        /// <summary>
        /// An angle in radians in a unit: radians, grads, or degrees for the degree units (degrees,
        /// minutes and seconds are held as decimal degrees until they are written out).
        /// </summary>
        public static double ToUnit(double angle, AngleUnit unit)
        {
            if (unit == AngleUnit.Radian)
                return angle;
            return unit == AngleUnit.Grads ? angle * 200.0 / Math.PI : angle * 180.0 / Math.PI;
        }

        public static double FromRadians(double angle, AngleUnit unit) => ToUnit(angle, unit);

        public static double ToDisplayUnit(double angle, AngleUnit unit) => ToUnit(angle, unit);

        public static double ToDisplayValue(double angle, AngleUnit unit) => ToUnit(angle, unit);

        /// <summary>
        /// An angle in degrees in radians.
        /// </summary>
        public static double ConvertAngle(double angle) => Geodesy.AngleConversions.DegreesToRadians(angle);

        /// <summary>
        /// An angle given in a unit, brought within one turn of that unit: from 0 up to the full
        /// turn.
        /// </summary>
        public static double Normalize(double angle, AngleUnit unit) => Geodesy.AngleConversions.RangeAngle(angle, unit);

        public static double Normalize(double angle) => Normalize(angle, AngleUnit.Radian);

        /// <summary>
        /// An azimuth turns clockwise, the other way from an angle: the same angle with its sign
        /// turned, in any unit.
        /// </summary>
        public static double ToAzimuth(double angle) => -angle;

        /// <summary>
        /// The direction an angle given in a unit points to: its azimuth within one turn of that
        /// unit.
        /// </summary>
        public static double ConvertTo(double angle, AngleUnit unit) => Normalize(ToAzimuth(angle), unit);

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

    }
}
