using System;

namespace Geometry
{
    /// <summary>
    /// Tolerant comparison of two numbers.
    /// </summary>
    public static class DoubleComparer
    {
        public static bool AreEqual(double a, double b) => IsDoubleEqual(a, b, MIRITIA.Geometry.Point2D.EPSILON);

        public static bool IsDoubleEqual(double a, double b, double tolerance)
        {
            return Math.Abs(a - b) <= tolerance;
        }
    }
}
