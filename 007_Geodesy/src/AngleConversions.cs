using System;

namespace Geodesy
{
    /// <summary>
    /// Angle conversions of the geodesy part. Results are radians, the unit GeodesyMath and the
    /// solvers compute in.
    /// </summary>
    public static class AngleConversions
    {
        /// <summary>
        /// Gradians (400 to the turn) to radians.
        /// </summary>
        public static double GradiansToRadians(double gradians)
        {
            return gradians * Math.PI / 200.0;
        }

        /// <summary>
        /// Degrees to radians.
        /// </summary>
        public static double DegreesToRadians(double degrees)
        {
            return degrees * Math.PI / 180.0;
        }

        /// <summary>
        /// Brings an angle into [0, one turn) of its unit: 400 for gradians, 360 for the degree
        /// units, 2π otherwise.
        /// </summary>
        public static double RangeAngle(double angle, AngleUnit unit)
        {
            double turn;
            switch (unit)
            {
                case AngleUnit.Grads:
                    turn = 400.0;
                    break;
                case AngleUnit.Degree:
                case AngleUnit.Dms:
                case AngleUnit.Degre_Minute:
                    turn = 360.0;
                    break;
                default:
                    turn = 2.0 * Math.PI;
                    break;
            }
            angle %= turn;
            if (angle < 0.0)
            {
                angle += turn;
            }
            return angle;
        }
    }
}
