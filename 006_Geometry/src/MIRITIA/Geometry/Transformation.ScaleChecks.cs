using System;
using Geometry;

namespace MIRITIA.Geometry
{
    public partial class Transformation : ICloneable
    {
        /// <summary>
        /// Computes the Transformation which transforms vector1 into vector2 and vector10 into vector20 respectivelt
        /// </summary>
        /// <returns>false if the solution does not exist, true otherwise</returns>
        public bool RotateAboutLine(Point3D Translation1, Vector3D2 Vector1, Vector3D2 VectorNormal1, Vector3D2 Vector10, Point3D Translation2, Vector3D2 Vector2, Vector3D2 VectorNormal2, Vector3D2 Vector20)
        {
            // T1 maps the first frame (origin Translation1, axes Vector1, VectorNormal1, Vector10)
            // into the reference frame; the composite then shifts by -Translation2 and applies T2.
            Transformation T1 = new Transformation(Translation1, Vector1, VectorNormal1, Vector10);
            Transformation TN1 = new Transformation();
            TN1.GetTranslation(-Translation2.X, -Translation2.Y, -Translation2.Z);
            Transformation T2 = new Transformation();
            // T2 goes from the standard axes to the second frame; its result is what this method
            // returns, but the matrix is overwritten even when it is false.
            bool retVal = T2.TryInvert(Vector3D2.X_axis, Vector3D2.Y_axis, Vector3D2.Z_axis, Vector2, VectorNormal2, Vector20);
            // Multiply order matters: T1 runs first, then the translation, then T2. Swapping the
            // operands gives a different mapping.
            matrix = Multiply(Multiply(T2, TN1), T1).matrix;

            return retVal;
        }

        /// <summary>
        /// Builds two unit vectors that are orthogonal to V1 and to each other
        /// </summary>
        public static void BuildOrthonormalFrame(Vector3D2 V1, out Vector3D2 R1, out Vector3D2 R0)
        {
            bool isOk = V1.Normalize();
            // Any fixed vector that is not parallel to V1 works; irrational components make an
            // accidental alignment with common axis directions unlikely.
            Vector3D2 d = new Vector3D2(Math.Sqrt(2.0), Math.Sqrt(3.0), Math.Sqrt(5.0)); // arbitrary
            Vector3D2 cross = new Vector3D2(Math.Sqrt(7.0), Math.Sqrt(11.0), Math.Sqrt(13.0)); // another arbitrary

            // When V1 is close to the Z axis, crossing with the second vector could be poorly
            // conditioned for some inputs, so the first vector is used instead.
            if (Math.Abs(V1.X) < Point3D.EPSILON && Math.Abs(V1.Y) < Point3D.EPSILON)
                R1 = Vector3D2.Cross(d, V1);
            else
                R1 = Vector3D2.Cross(cross, V1);

            isOk = R1.Normalize();
            // V1 and R1 are unit and orthogonal, so their cross product is already unit length;
            // normalizing only removes rounding drift.
            R0 = Vector3D2.Cross(V1, R1);
            isOk = R0.Normalize();
        }

        /// <summary>
        /// Verify if scaling factor is homogeneous in the three axes
        /// </summary>
        /// <returns>true if homogeneous, false otherwise</returns>
        public bool IsUniformScale()
        {
            // Absolute values make mirrored axes count as uniform, so a scale of (2, -2, 2)
            // passes.
            double sx = System.Math.Abs(ScaleFactorX);
            double sy = System.Math.Abs(ScaleFactorY);
            double sz = System.Math.Abs(ScaleFactorZ);

            // With tolerance comparisons, sx close to sy and sy close to sz can still leave sx and
            // sz up to twice EPSILON apart.
            if (System.Math.Abs(sx - sy) < Point3D.EPSILON)
                return System.Math.Abs(sy - sz) < Point3D.EPSILON;
            else
                return false;
        }

        /// <summary>
        /// Verify if scaling factor is homogeneous in the plane perpendicular to the Z axis of the given frame
        /// </summary>
        /// <param name="axes">Frame whose Z axis selects the plane</param>
        /// <returns>true if homogeneous, false otherwise</returns>
        public bool IsUniformAlongAxis(AxisFrame axes)
        {
            double sx = System.Math.Abs(ScaleFactorX);
            double sy = System.Math.Abs(ScaleFactorY);
            double sz = System.Math.Abs(ScaleFactorZ);

            // Only exact matches with the three world axes are recognised; any other frame
            // orientation returns false even if the scale is uniform.
            if (Vector3D2.OpEquality(axes.Z_axis, Vector3D2.Z_axis))
                return System.Math.Abs(sx - sy) < Point3D.EPSILON;
            else
                if (Vector3D2.OpEquality(axes.Z_axis, Vector3D2.Y_axis))
                return System.Math.Abs(sx - sz) < Point3D.EPSILON;
            else
                    if (Vector3D2.OpEquality(axes.Z_axis, Vector3D2.X_axis))
                        return System.Math.Abs(sz - sy) < Point3D.EPSILON;
            else
                return false;
        }

        /// <summary>
        /// Verifies if the determinant of the submatrix 3x3 is below the tolerance
        /// </summary>
        /// <returns>true if the transformation is degenerate, false otherwise</returns>
        public bool IsDegenerate()
        {
            // The absolute value of the determinant is compared, so a mirroring transformation,
            // with a negative determinant, is not counted as degenerate.
            return System.Math.Abs(MatrixOperations.Determinant3x3(Matrix)) < Point3D.EPSILON;
        }

        /// <summary>
        /// Verifies if the scale factors in the three directions are relatively close to each other
        /// </summary>
        /// <returns>true if the scale factors are close, false otherwise</returns>
        public bool HasProportionalScales()
        {
            double sx = ScaleFactorX;
            double sy = ScaleFactorY;
            // The tolerance is relative to the larger magnitude; for example 1000 and 1000.0001
            // differ by 1e-7 relative. If both scales are zero, this divides by zero and gives
            // NaN, so the result is false.
            if (MathHelper.AreClose(sx, sy, System.Math.Max(System.Math.Abs(sx), System.Math.Abs(sy))))
            {
                double sz = ScaleFactorZ;
                return MathHelper.AreClose(sy, sz, System.Math.Max(System.Math.Abs(sy), System.Math.Abs(sz)));
            }
            else
                return false;
        }

        /// <summary>
        /// Returns a copy of the transformation with unit entries set, normalized and transposed
        /// </summary>
        /// <returns>New Transformation</returns>
        public Transformation CopyNormalized()
        {
            Transformation newTr = new Transformation(this);

            double[,] m = newTr.Matrix;
            int i = 0, j = 0;

            double[,] t = newTr.Matrix;
            int k = 2, l = 0;

            double temp;
            // All three writes go through the same array that the Matrix property returns, so they
            // set entries (0,0) and (2,0) to 1 before normalizing.
            newTr.Matrix[0, 0] = temp = 1.0;
            t[k, l] = temp = temp;
            m[i, j] = temp;

            bool isOk = newTr.Normalize();
            // Transposing after normalizing, not before, sets the order in which the two steps
            // apply to the copy.
            newTr.Transpose();

            return newTr;
        }
    }
}
