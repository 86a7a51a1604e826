/*
 * Fits planes through three points and uses them afterwards. One pair of methods gives a height
 * function z = A·x + B·y + C, and another pair gives the general form A·x + B·y + C·z + D = 0. The
 * remaining methods get heights, signed distances and projections from those coefficients. The
 * Point3D overloads convert their inputs and delegate to the PointRecord versions. The fitting and
 * height methods share the class's useOffset, offsetX and offsetY state: coefficients are fitted
 * in the shifted frame and heights are read in it, so the offset must not change in between.
 */
using System;

using MIRITIA;
using MIRITIA.Geometry;

namespace Geometry
{
    public static partial class GeometryTools
    {
        #region Public methods

        /// <summary>
        /// Solves the system [x y 1]·(A, B, C) = z by Cramer's rule, dividing each numerator
        /// determinant by the shared determinant. The result is set from Constants and is replaced
        /// only when the determinant differs from the constant it is checked against. In the other
        /// case the outputs are filled from Constants.
        /// </summary>
        public static Boolean TryComputePlaneCoefficients(
            PointRecord point1,
            PointRecord point2,
            PointRecord point3,
            out Double coefficientA,
            out Double coefficientB,
            out Double coefficientC
        )
        {
            Boolean result = Constants.GetInt32(3692) != 0;
            #region Debug code
            // Only X and Y are shifted, so A and B come out the same as without the shift, while C
            // becomes the height at the shifted origin. EvaluateHeight repeats the shift to match.
            if (useOffset)
            {
                point1.X -= offsetX;
                point1.Y -= offsetY;
                point2.X -= offsetX;
                point2.Y -= offsetY;
                point3.X -= offsetX;
                point3.Y -= offsetY;
            }
            #endregion

            Double determinant, numeratorA;

            // This is twice the signed area of the triangle projected onto the XY plane, and it is
            // zero when the points are collinear in plan view.
            determinant = point1.X * (point2.Y - point3.Y) +
                point2.X * (point3.Y - point1.Y) +
                point3.X * (point1.Y - point2.Y);

            // Same determinant with the X column replaced by elevations, giving A.
            numeratorA = point1.Elevation.Value * (point2.Y - point3.Y) +
                point2.Elevation.Value * (point3.Y - point1.Y) +
                point3.Elevation.Value * (point1.Y - point2.Y);

            Double numeratorB, numeratorC;

            // X column kept and Y column replaced by elevations, giving B.
            numeratorB = point1.X * (point2.Elevation.Value - point3.Elevation.Value) +
                point2.X * (point3.Elevation.Value - point1.Elevation.Value) +
                point3.X * (point1.Elevation.Value - point2.Elevation.Value);

            // Full determinant of the x, y and z columns, giving C. Example: (0,0,1), (1,0,3) and
            // (0,1,4) give determinant 1 and numerators 2, 3 and 1, so z = 2x + 3y + 1, which
            // reproduces 3 and 4 at the second and third points.
            numeratorC = point1.X * (
                point2.Y * point3.Elevation.Value -
                point3.Y * point2.Elevation.Value) +
                point2.X * (
                point3.Y * point1.Elevation.Value -
                point1.Y * point3.Elevation.Value) +
                point3.X * (
                point1.Y * point2.Elevation.Value -
                point2.Y * point1.Elevation.Value
            );

            if (determinant != Constants.GetDouble(3696))
            {
                coefficientA = numeratorA / determinant;
                coefficientB = numeratorB / determinant;
                coefficientC = numeratorC / determinant;
                result = Constants.GetInt32(3704) != 0;
            }
            else
            {
                coefficientA = Constants.GetDouble(3708);
                coefficientB = Constants.GetDouble(3716);
                coefficientC = Constants.GetDouble(3724);
            }
            #region Debug code
            // Adds the offset back so the points hold their original X and Y again, while the
            // coefficients stay in the shifted frame.
            if (useOffset)
            {
                point1.X = point1.X + offsetX;
                point1.Y = point1.Y + offsetY;
                point2.X = point2.X + offsetX;
                point2.Y = point2.Y + offsetY;
                point3.X = point3.X + offsetX;
                point3.Y = point3.Y + offsetY;
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Converts each Point3D with MathHelper.ToProjectivePoint and delegates, so the offset
        /// handling and the determinant check stay in one place.
        /// </summary>
        public static Boolean TryComputePlaneCoefficients(
            Point3D point1,
            Point3D point2,
            Point3D point3,
            out Double coefficientA,
            out Double coefficientB,
            out Double coefficientC
        )
        {
            return TryComputePlaneCoefficients(
                MathHelper.ToProjectivePoint(point1),
                MathHelper.ToProjectivePoint(point2),
                MathHelper.ToProjectivePoint(point3),
                out coefficientA, out coefficientB, out coefficientC
            );
        }

        /// <summary>
        /// Builds the normal (A, B, C) from the points' coordinate differences and sets D to minus
        /// the x, y, z determinant. Unlike TryComputePlaneCoefficients there is no check, and
        /// collinear points give an all-zero normal.
        /// </summary>
        public static void ComputePlaneEquation(
            PointRecord point1,
            PointRecord point2,
            PointRecord point3,
            out Double coefficientA,
            out Double coefficientB,
            out Double coefficientC,
            out Double coefficientD
        )
        {
            #region Debug code
            if (useOffset)
            {
                point1.X -= offsetX;
                point1.Y -= offsetY;
                point2.X -= offsetX;
                point2.Y -= offsetY;
                point3.X -= offsetX;
                point3.Y -= offsetY;
            }
            #endregion
            coefficientA =
                point1.Y * (point2.Elevation.Value - point3.Elevation.Value) +
                point2.Y * (point3.Elevation.Value - point1.Elevation.Value) +
                point3.Y * (point1.Elevation.Value - point2.Elevation.Value);

            coefficientB =
                point1.Elevation.Value * (point2.X - point3.X) +
                point2.Elevation.Value * (point3.X - point1.X) +
                point3.Elevation.Value * (point1.X - point2.X);

            // C equals the determinant used by TryComputePlaneCoefficients. It is zero when the
            // points are collinear in plan view, which makes the plane vertical.
            coefficientC =
                point1.X * (point2.Y - point3.Y) +
                point2.X * (point3.Y - point1.Y) +
                point3.X * (point1.Y - point2.Y);

            // Example with (0,0,1), (1,0,3) and (0,1,4): A = −2, B = −3, C = 1 and D = −1. That
            // gives −2x − 3y + z − 1 = 0, the same plane as z = 2x + 3y + 1.
            coefficientD = -(
                point1.X * (point2.Y * point3.Elevation.Value - point3.Y * point2.Elevation.Value) +
                point2.X * (point3.Y * point1.Elevation.Value - point1.Y * point3.Elevation.Value) +
                point3.X * (point1.Y * point2.Elevation.Value - point2.Y * point1.Elevation.Value)
                );
            #region Debug code
            if (useOffset)
            {
                point1.X = point1.X + offsetX;
                point1.Y = point1.Y + offsetY;
                point2.X = point2.X + offsetX;
                point2.Y = point2.Y + offsetY;
                point3.X = point3.X + offsetX;
                point3.Y = point3.Y + offsetY;
            }
            #endregion
        }

        /// <summary>
        /// Converts each Point3D and delegates, so the offset shift is applied once, in the
        /// PointRecord overload.
        /// </summary>
        public static void ComputePlaneEquation(
            Point3D point1,
            Point3D point2,
            Point3D point3,
            out Double coefficientA,
            out Double coefficientB,
            out Double coefficientC,
            out Double coefficientD
        )
        {
            ComputePlaneEquation(
                MathHelper.ToProjectivePoint(point1),
                MathHelper.ToProjectivePoint(point2),
                MathHelper.ToProjectivePoint(point3),
                out coefficientA,
                out coefficientB,
                out coefficientC,
                out coefficientD
            );
        }

        /// <summary>
        /// Evaluates z = A·x + B·y + C with coefficients from TryComputePlaneCoefficients. The
        /// query point gets the same shift as the fitted points because C belongs to the shifted
        /// frame. With the example coefficients 2, 3 and 1, the point (1, 1) gives 6.
        /// </summary>
        public static Double EvaluateHeight(
            Double x, Double y,
            Double coefficientA, Double coefficientB, Double coefficientC
        )
        {
            #region Debug code
            if (useOffset)
            {
                x -= offsetX;
                y -= offsetY;
            }
            #endregion
            return coefficientA * x + coefficientB * y + coefficientC;
        }
        /// <summary>
        /// Rearranges the general form to z = (−A·x − B·y − D) / C, with the same shift as
        /// ComputePlaneEquation. It divides only when DoubleComparer finds C unequal to the
        /// constant it is compared with; otherwise it returns a constant. Example: (−2, −3, 1, −1)
        /// at (1, 1) gives 6.
        /// </summary>
        public static Double SolveHeightOnPlane(
            Double x, Double y,
            Double coefficientA, Double coefficientB, Double coefficientC, Double coefficientD
        )
        {
            #region Debug code
            if (useOffset)
            {
                x -= offsetX;
                y -= offsetY;
            }
            #endregion
            return !DoubleComparer.AreEqual(coefficientC, Constants.GetDouble(3732)) ?
                   (-coefficientA * x - coefficientB * y - coefficientD)
                   / coefficientC :
                   Constants.GetDouble(3740);
        }

        /// <summary>
        /// Divides A·x + B·y + C·z + D by the normal's length, so the result is positive on the
        /// side the normal points to. The squared length is compared to a constant before the
        /// square root is taken, and on failure distance keeps its initial constant. No offset is
        /// applied here. Example: (−2, −3, 1, −1) with the point (0, 0, 2) gives 1 / √14.
        /// </summary>
        public static Boolean TryGetSignedDistance(
            Double x, Double y, Double z,
            Double coefficientA, Double coefficientB, Double coefficientC, Double coefficientD,
            out Double distance
        )
        {
            distance = Constants.GetDouble(3748);

            Double length = coefficientA * coefficientA + coefficientB * coefficientB + coefficientC * coefficientC;
            if (length > Constants.GetDouble(3756))
            {
                length = Math.Sqrt( length );
                distance = (coefficientA * x + coefficientB *
                                                        y + coefficientC *
                                                        z + coefficientD) / length;
                return Constants.GetInt32(3764) != 0;
            }
            return Constants.GetInt32(3768) != 0;
        }

        /// <summary>
        /// Moves the point along the normal by its signed distance, which places it on the plane.
        /// Example: the plane z = 1 as (0, 0, 1, −1) with the point (5, 5, 3) gives distance 2 and
        /// projection (5, 5, 1). If TryGetSignedDistance fails, the outputs are constants.
        /// </summary>
        public static Boolean TryProjectOntoPlane(
            Double x, Double y, Double z,
            Double coefficientA, Double coefficientB, Double coefficientC, Double coefficientD,
            out Double projectedX, out Double projectedY, out Double projectedZ
        )
        {
            Boolean hasDistance =
                TryGetSignedDistance(
                    x, y, z,
                    coefficientA, coefficientB, coefficientC, coefficientD,
                    out Double distance);
            if (hasDistance)
            {
                Vector3D normal = new Vector3D( coefficientA, coefficientB, coefficientC );
                // The normal is normalized because distance is already divided by the normal's
                // length. Scaling the raw normal would move the point by the wrong amount.
                normal.Normalize();

                projectedX = x - normal.X * distance;
                projectedY = y - normal.Y * distance;
                projectedZ = z - normal.Z * distance;

                return Constants.GetInt32(3772) != 0;
            }
            projectedX = Constants.GetDouble(3776);
            projectedY = Constants.GetDouble(3784);
            projectedZ = Constants.GetDouble(3792);
            return Constants.GetInt32(3800) != 0;
        }
        #endregion
    }
}
