using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Geometry;
using MIRITIA.Geometry;
using Xunit;

namespace Tests
{
    public class GeometryPointTests
    {
        [Fact]
        public void Point3D_DistancesAndClosestPointOnSegment()
        {
            var p = new Point3D(0, 0, 0);
            Assert.Equal(3.0, Point3D.DistanceBetween(p, new Point3D(1, 2, 2)), 12);
            Assert.Equal(9.0, Point3D.SquaredDistance(p, new Point3D(1, 2, 2)), 12);

            var segment = new LineSegment { StartPoint = new Point3D(0, 0, 0), EndPoint = new Point3D(2, 0, 0) };
            Assert.Equal(new Point3D(1, 0, 0), new Point3D(1, 1, 5).ClosestPoint(segment));
            Assert.Equal(Math.Sqrt(26), new Point3D(1, 1, 5).DistanceTo(segment), 12);
            // Not clamped: beyond the end the foot stays on the line.
            Assert.Equal(new Point3D(5, 0, 0), new Point3D(5, 3, 0).ClosestPoint(segment));
            // A degenerate segment gives its start point.
            var dot = new LineSegment { StartPoint = new Point3D(1, 1, 1), EndPoint = new Point3D(1, 1, 1) };
            Assert.Equal(new Point3D(1, 1, 1), new Point3D(4, 5, 6).ClosestPoint(dot));
        }

        [Fact]
        public void Point3D_ToleranceEqualityBoxAndCoordinates()
        {
            Assert.True(new Point3D(1, 2, 3).Equals(new Point3D(1, 2, 3 + 1e-12)));
            Assert.False(new Point3D(1, 2, 3).Equals(new Point3D(1, 2, 3.001)));
            Assert.False(new Point3D(1, 2, 3).Equals(new Point3D(1.001, 2, 3)));
            Assert.True(Point3D.OpEquality(null, null));
            Assert.True(Point3D.OpInequality(null, new Point3D()));

            Assert.True(new Point3D(1, 1, 1).IsBetween(new Point3D(0, 0, 0), new Point3D(2, 2, 2)));
            Assert.False(new Point3D(2, 1, 1).IsBetween(new Point3D(0, 0, 0), new Point3D(2, 2, 2)));
            Assert.True(Point3D.IsWithinDistance(new Point3D(0, 0, 0), new Point3D(1e-9, 0, 0), 1.0));
            Assert.False(Point3D.IsWithinDistance(new Point3D(0, 0, 0), new Point3D(1e-7, 0, 0), 1.0));

            var q = new Point3D(1, -5, 3);
            Assert.Equal(5.0, q.MaximumCoordinate);
            Assert.Equal(new[] { 1.0, -5, 3 }, new[] { q[0], q[1], q[7] });
            Assert.Equal(new[] { 2.0, -10, 6 }, Point3D.OpMultiply(2, q).ToArray());
            Assert.Equal(new[] { 0.0, -6, 2 }, Point3D.OpSubtract(q, new Point3D(1, 1, 1)).ToArray());
            Assert.False(new Point3D(double.NaN, 0, 0).IsValid());
        }

        [Fact]
        public void Point3D_WriteToWritesThreeFloats()
        {
            var stream = new MemoryStream();
            new Point3D(1.5, -2, 3).WriteTo(new BinaryWriter(stream));
            var reader = new BinaryReader(new MemoryStream(stream.ToArray()));
            Assert.Equal(12, stream.Length);
            Assert.Equal(new[] { 1.5f, -2f, 3f }, new[] { reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle() });
        }

        [Fact]
        public void Point3D_TransformAppliesMatrixAndDividesByW()
        {
            var t = new Transformation();
            t.translate(1, 2, 3);
            var p = new Point3D(1, 1, 1);
            p.Transform(t);
            Assert.Equal(new[] { 2.0, 3, 4 }, p.ToArray());

            t.Matrix[3, 3] = 2;
            p = new Point3D(0, 0, 0);
            p.Transform(t);
            Assert.Equal(new[] { 0.5, 1, 1.5 }, p.ToArray());

            // A zero w gives the origin instead of infinities.
            t.Matrix[3, 3] = 0;
            p.Transform(t);
            Assert.Equal(new[] { 0.0, 0, 0 }, p.ToArray());
        }

        [Fact]
        public void HomogeneousPoint_CartesianOperatorsAndTransform()
        {
            var h = new HomogeneousPoint(2, 4, 6, 2);
            Assert.Equal(new[] { 1.0, 2, 3 }, h.Cartesian.ToArray());
            h.Cartesian = new Point3D(1, 1, 1);
            Assert.Equal(new[] { 2.0, 2, 2, 2 }, h.ToArray());

            var sum = new HomogeneousPoint(1, 2, 3, 1) + new HomogeneousPoint(1, 0, 0, 1);
            Assert.Equal(new[] { 2.0, 2, 3, 2 }, sum.ToArray());
            Assert.Equal(new[] { 1.0, 1, 1.5, 1 }, (sum / 2).ToArray());
            Assert.Equal(new[] { 4.0, 4, 6, 4 }, (2.0 * sum).ToArray());
            Assert.Equal(new[] { 1.0, 2, 3, 0 }, (sum - new HomogeneousPoint(1, 0, 0, 2)).ToArray());
            Assert.Equal(Math.Sqrt(2), HomogeneousPoint.Distance(new HomogeneousPoint(1, 0, 0, 1), new HomogeneousPoint(2, 0, 0, 2)), 12);
            Assert.True(new HomogeneousPoint(1, 2, 3, 4) == new HomogeneousPoint(1, 2, 3, 4));
            Assert.True(new HomogeneousPoint(1, 2, 3, 4) != new HomogeneousPoint(1, 2, 3, 5));

            var t = new Transformation();
            t.translate(1, 0, 0);
            var moved = new HomogeneousPoint(1, 1, 1, 2);
            moved.Transform(t);
            Assert.Equal(new[] { 3.0, 1, 1, 2 }, moved.ToArray());
        }

        [Fact]
        public void PointRecords_KeepFlagAndDefaultUndefinedZ()
        {
            Assert.False(new FlaggedPoint3D(1, 2, 3, false).ToRecord().Z.IsDefined);
            Assert.True(new Point3D(1, 2, 3).ToRecord().Z.IsDefined);

            var undefined = new PointRecord(1, 2, 9, false);
            Assert.Equal(new[] { 1.0, 2, 0 }, MathHelper.ToPoint3DDehomogenized(undefined).ToArray());
            var flagged = MathHelper.ToPoint4D(undefined);
            Assert.Equal(new[] { 1.0, 2, 0 }, flagged.ToArray());
            Assert.False(flagged.IsEnabled);
            Assert.Equal(9.0, MathHelper.ToPoint3DDehomogenized(new PointRecord(1, 2, 9, true)).Z);
        }
    }

    public class GeometryVectorTests
    {
        [Fact]
        public void Vector2D_AnglesAndProducts()
        {
            Assert.Equal(Math.PI / 2, new Vector2D(0, 3).Angle, 12);
            Assert.Equal(Math.PI / 2, Vector2D.SignedAngleBetween(new Vector2D(2, 0), new Vector2D(0, 5)), 12);
            Assert.Equal(-Math.PI / 2, Vector2D.SignedAngleBetween(new Vector2D(0, 5), new Vector2D(2, 0)), 12);
            Assert.Equal(Math.PI / 3, Vector2D.AngleBetween(new Vector2D(1, 0), new Vector2D(0.5, Math.Sqrt(3) / 2)), 12);
            // The cosine is clamped inside [-1, 1], so a dot product past 1 still gives a number.
            Assert.Equal(0.0, Vector2D.AngleBetween(new Vector2D(2, 0), new Vector2D(1, 0)), 4);
            Assert.Equal(-2.0, Vector2D.Cross(new Vector2D(0, 1), new Vector2D(2, 0)));
            Assert.Equal(11.0, new Vector2D(1, 2) * new Vector2D(3, 4));
            Assert.Equal(new[] { 3.0, 4 }, new Vector2D(new Point2D(1, 1), new Point2D(4, 5)).ToArray());
            Assert.Equal(new[] { -3.0, -4 }, Vector2D.Difference(new Point2D(1, 1), new Point2D(4, 5)).ToArray());
        }

        [Fact]
        public void Vector2D_LengthAndNormalizeLeaveZeroVectorAlone()
        {
            var v = new Vector2D(3, 4);
            Assert.Equal(5.0, v.Length);
            v.Length = 10;
            Assert.Equal(new[] { 6.0, 8 }, v.ToArray());
            Assert.True(v.TryNormalize());
            Assert.Equal(0.6, v.X, 12);
            Assert.True(v.IsUnit);

            var zero = new Vector2D(0, 0);
            zero.Length = 10;
            Assert.False(zero.TryNormalize());
            Assert.True(zero.IsZero);
        }

        [Fact]
        public void Vector2D_DirectionTests()
        {
            var x = Vector2D.AxisX;
            Assert.True(Vector2D.IsSameDirection(x, new Vector2D(1, 0)));
            Assert.False(Vector2D.IsSameDirection(x, new Vector2D(2, 0)));
            Assert.True(Vector2D.IsOpposite(x, new Vector2D(-1, 0)));
            Assert.True(Vector2D.IsParallel(x, new Vector2D(-1, 0)));
            Assert.False(Vector2D.IsParallel(x, Vector2D.AxisY));
            Assert.True(Vector2D.IsPerpendicular(x, Vector2D.AxisY));
            Assert.True(Vector2D.IsPerpendicular(x, new Vector2D(0.01, 1), 0.1));
        }
    }

    public class GeometryHelperTests
    {
        [Fact]
        public void MathHelper_ParseFormatCompareClampSwap()
        {
            Assert.Equal(12.0, MathHelper.ParseDouble("12."));
            Assert.Equal(-1500.0, MathHelper.ParseDouble("-1.5e3"));
            Assert.Throws<FormatException>(() => MathHelper.ParseDouble("12m"));
            Assert.Equal("1.25", MathHelper.FormatInvariant(1.25));

            Assert.Equal(0, MathHelper.CompareWithTolerance(1.0, 1.0 + 1e-12));
            Assert.Equal(-1, MathHelper.CompareWithTolerance(1.0, 1.001));
            Assert.Equal(1, MathHelper.CompareWithTolerance(2.0, 1.0));
            Assert.Equal(0, MathHelper.CompareWithTolerance(0.1, 1.0, 1.05));
            Assert.Equal(-1, MathHelper.CompareWithTolerance(0.01, 1.0, 1.05));
            Assert.True(MathHelper.AreClose(1000, 1000 + 1e-8, 1000));
            Assert.False(MathHelper.AreClose(1000, 1000.001, 1000));

            int low = -3, high = 12, inside = 4;
            MathHelper.Clamp(0, ref low, 10);
            MathHelper.Clamp(0, ref high, 10);
            MathHelper.Clamp(0, ref inside, 10);
            Assert.Equal(new[] { 0, 10, 4 }, new[] { low, high, inside });
            MathHelper.Swap(ref low, ref high);
            Assert.Equal(new[] { 10, 0 }, new[] { low, high });
        }

        [Fact]
        public void MathHelper_IsCounterClockwiseTellsTheOrientation()
        {
            var ccw = new List<Point3D> { new Point3D(0, 0), new Point3D(10, 0), new Point3D(10, 10), new Point3D(0, 10) };
            Assert.True(MathHelper.IsCounterClockwise(ccw));
            Assert.True(MathHelper.IsCounterClockwise(ccw.Select(p => new FlaggedPoint3D(p)).ToList()));
            ccw.Reverse();
            Assert.False(MathHelper.IsCounterClockwise(ccw));
            Assert.False(MathHelper.IsCounterClockwise(ccw.Select(p => new FlaggedPoint3D(p)).ToList()));
        }

        [Fact]
        public void MathHelper_IntersectLinesAndPlane()
        {
            double t1, t2;
            Point3D hit;
            Assert.Equal(0, MathHelper.IntersectLines(new Point3D(0, 0, 0), new Vector3D2(1, 0, 0), new Point3D(2, -1, 1), new Vector3D2(0, 1, 0), out t1, out t2, out hit));
            Assert.Equal(new[] { 2.0, 1 }, new[] { t1, t2 });
            Assert.Equal(new Point3D(2, 0, 0), hit);
            Assert.Equal(1, MathHelper.IntersectLines(new Point3D(0, 0, 0), new Vector3D2(1, 0, 0), new Point3D(0, 1, 0), new Vector3D2(-2, 0, 0), out t1, out t2, out hit));
            Assert.Null(hit);

            var plane = new AxisFrame.Plane { origin = new Point3D(0, 0, 2), normal = new Vector3D2(0, 0, 1) };
            Assert.True(MathHelper.TryIntersectPlane(new Point3D(1, 1, 0), new Point3D(1, 1, 1), plane, out hit));
            Assert.Equal(new Point3D(1, 1, 2), hit);
            Assert.False(MathHelper.TryIntersectPlane(new Point3D(0, 0, 0), new Point3D(1, 0, 0), plane, out hit));
        }

        [Fact]
        public void GeometryTools_BoundsStatisticsAndInterpolation()
        {
            var r = GeometryTools.MergeBounds(new PointRecord(3, -1, 0, true), new PointRecord(1, 4, 0, true));
            GeometryTools.ExpandBounds(ref r, 5, 0);
            GeometryTools.ExpandBounds(ref r, new PointRecord(2, -2, 0, true));
            Assert.Equal(new[] { 1.0, -2, 5, 4 }, new[] { r.mnx, r.mny, r.mxx, r.mxy });
            var box = new BoundingBox();
            GeometryTools.ExpandBounds(ref box, new Point3D(1, -1, 2));
            Assert.Equal(new[] { 0.0, -1, 0, 1, 0, 2 }, new[] { box.mnx, box.mny, box.mnz, box.mxx, box.mxy, box.mxz });

            Assert.Equal(15.0, GeometryTools.InterpolateLinear(0, 10, 2, 20, 1));
            Assert.Equal(10.0, GeometryTools.InterpolateLinear(1, 10, 1, 20, 5));
            Assert.Equal(1.0, GeometryTools.StandardDeviation(new List<double> { 2, 4 }));
            Assert.Equal(0.0, GeometryTools.StandardDeviation(new List<double> { 7 }));
            Assert.Equal(new[] { 1, 1, 120 }, new[] { GeometryTools.Factorial(-2), GeometryTools.Factorial(0), GeometryTools.Factorial(5) });
            Assert.Equal(2432902008176640000.0, GeometryTools.FactorialDouble(20));
        }

        [Fact]
        public void GeometryTools_PlaneEquationAndHeightWithAndWithoutOffset()
        {
            PointRecord a = new PointRecord(0, 0, 1, true), b = new PointRecord(1, 0, 3, true), c = new PointRecord(0, 1, 4, true);
            double A, B, C, D;
            GeometryTools.ComputePlaneEquation(a, b, c, out A, out B, out C, out D);
            Assert.Equal(new[] { -2.0, -3, 1, -1 }, new[] { A, B, C, D });
            GeometryTools.ComputePlaneEquation(new Point3D(0, 0, 1), new Point3D(1, 0, 3), new Point3D(0, 1, 4), out A, out B, out C, out D);
            Assert.Equal(-1.0, D);
            Assert.Equal(6.0, GeometryTools.EvaluateHeight(1, 1, 2, 3, 1));
            try
            {
                GeometryTools.useOffset = true;
                GeometryTools.offsetX = 1;
                GeometryTools.offsetY = 1;
                // The points are shifted by (-1, -1) first, which gives the example above again.
                GeometryTools.ComputePlaneEquation(new PointRecord(1, 1, 1, true), new PointRecord(2, 1, 3, true), new PointRecord(1, 2, 4, true), out A, out B, out C, out D);
                Assert.Equal(new[] { -2.0, -3, 1, -1 }, new[] { A, B, C, D });
                Assert.Equal(1.0, GeometryTools.EvaluateHeight(1, 1, 2, 3, 1));
            }
            finally
            {
                GeometryTools.useOffset = false;
            }
        }

        [Fact]
        public void GeometryTools_BuildSegmentPointsRectangles()
        {
            // Centred on p0: a segment of length 5 gives a 10 by 10 square.
            var square = GeometryTools.BuildSegmentPoints(true, false, new PointRecord(0, 0, 0, true), new PointRecord(5, 0, 0, true), new PointRecord());
            Assert.Equal(new[] { -5.0, -5, 5, -5, 5, 5, -5, 5 }, square.Take(4).SelectMany(p => new[] { p.X, p.Y }).Select(v => Math.Round(v, 9)));

            // With tangents the rectangle spans the chord and the height of the arc through t1.
            var arc = GeometryTools.BuildSegmentPoints(false, true, new Point3D(0, 0, 7), new Point3D(4, 0, 7), new Point3D(2, 2, 0));
            Assert.Equal(new[] { 0.0, 0, 4, 0, 4, 2, 0, 2 }, arc.Take(4).SelectMany(p => new[] { p.X, p.Y }).Select(v => Math.Round(v, 9)));
            Assert.Equal(7.0, arc[2].Z);
            // The arc through (4, -2) bends below the chord, past its centre.
            var below = GeometryTools.BuildSegmentPoints(false, true, new Point3D(0, 0), new Point3D(4, 0), new Point3D(4, -2));
            Assert.Equal(-1 - Math.Sqrt(5), below[2].Y, 9);
        }

        [Fact]
        public void GeometryTools_IsPointInPolygonCountsProbeCrossings()
        {
            var square = new List<PointRecord> { new PointRecord(0, 0, 0, true), new PointRecord(10, 0, 0, true), new PointRecord(10, 10, 0, true), new PointRecord(0, 10, 0, true) };
            // An odd number of crossings on the probe segment means inside, an even one outside.
            Assert.True(GeometryTools.IsPointInPolygon(square, new PointRecord(5, 5, 0, true), 100.0));
            Assert.False(GeometryTools.IsPointInPolygon(square, new PointRecord(15, 5, 0, true), 100.0));
            Assert.False(GeometryTools.IsPointInPolygon(square, new PointRecord(-3, 5, 0, true), 20.0));
            // The closing edge is tested when the outline is open, and not repeated when it is closed.
            Assert.True(GeometryTools.IsPointInPolygon(square, new PointRecord(-0.5, 5, 0, true)));
            square.Add(square[0]);
            Assert.True(GeometryTools.IsPointInPolygon(square, new PointRecord(-0.5, 5, 0, true)));
        }
    }

    public class GeometryStructureTests
    {
        [Fact]
        public void LineSegment2D_LengthDirectionAndIndependentClone()
        {
            var segment = new LineSegment2D(1, 1, 4, 5);
            Assert.Equal(5.0, segment.Length);
            Assert.Equal(new[] { 3.0, 4 }, LineSegment2D.GetDirection(segment).ToArray());
            Assert.Equal(new[] { 0.6, 0.8 }, segment.GetUnitDirection().ToArray().Select(v => Math.Round(v, 12)));
            Assert.Equal(new[] { -3.0, -4 }, segment.FlippedDirection.ToArray());
            var copy = (LineSegment2D)segment.Clone();
            copy.Start.X = 9;
            Assert.Equal(1.0, segment.Start.X);
        }

        static SparseVector Sparse(params double[] indexValuePairs)
        {
            var v = new SparseVector(4);
            for (int i = 0; i < indexValuePairs.Length; i += 2)
            {
                v.Accumulate((int)indexValuePairs[i], indexValuePairs[i + 1]);
            }
            return v;
        }

        [Fact]
        public void SparseVector_AccumulateKeepsIndicesSortedAndSums()
        {
            var v = Sparse(5, 1, 2, 2, 7, 3, 5, 4);
            Assert.Equal(new[] { 2, 5, 7 }, v.Entries.Select(e => e.Index));
            Assert.Equal(5.0, v[5].Value);
            Assert.Equal(0, v[6].Index);
            Assert.Equal(2 * 1 + 5 * 10 + 3 * 100.0, v.Dot(new double[] { 0, 0, 1, 0, 0, 10, 0, 100 }));
            var made = new SparseVector();
            made.Accumulate(3, 1.5);
            Assert.Equal(1.5, made[3].Value);
        }

        [Fact]
        public void SparseVector_RemoveShiftsLaterIndices()
        {
            var v = Sparse(2, 1, 5, 2, 8, 3);
            v.Remove(5);
            Assert.Equal(new[] { 2, 7 }, v.Entries.Select(e => e.Index));
            v.Remove(4);
            Assert.Equal(new[] { 2, 6 }, v.Entries.Select(e => e.Index));
            v.Remove(0);
            Assert.Equal(new[] { 1, 5 }, v.Entries.Select(e => e.Index));
            v.Remove(9);
            Assert.Equal(new[] { 1, 5 }, v.Entries.Select(e => e.Index));
        }

        [Fact]
        public void SparseVector_DotSparseRowReadsTheRowsOwnEntries()
        {
            // Rows [1 2 0] and [0 0 3] in compressed rows: row starts, column indices, values.
            int[] rowStarts = { 0, 2, 3 };
            var columns = new List<int> { 0, 1, 2 };
            var values = new List<double> { 1, 2, 3 };
            double[] x = { 10, 20, 30 };
            Assert.Equal(50.0, new SparseVector().DotSparseRow(0, rowStarts, columns, values, x));
            Assert.Equal(90.0, new SparseVector().DotSparseRow(1, rowStarts, columns, values, x));
        }

        [Fact]
        public void HullBuilder_OverlapOfTwoSquares()
        {
            var a = new List<Point3D> { new Point3D(0, 0), new Point3D(2, 0), new Point3D(2, 2), new Point3D(0, 2) };
            var b = new List<Point3D> { new Point3D(1, 1), new Point3D(3, 1), new Point3D(3, 3), new Point3D(1, 3) };
            var hull = new HullBuilder().BuildHull(a, b);
            Assert.Equal(new[] { 1.0, 1, 2, 1, 2, 2, 1, 2 }, hull.SelectMany(p => new[] { p.X, p.Y }));

            var far = b.Select(p => new Point3D(p.X + 10, p.Y)).ToList();
            Assert.Empty(new HullBuilder().BuildHull(a, far));
            Assert.True(new HullBuilder().IsInsidePolygon(new Point2D(1, 1), a));
            Assert.False(new HullBuilder().IsInsidePolygon(new Point2D(1, 3), a));
        }

        [Fact]
        public void Transformation_ScaleTests()
        {
            var t = new Transformation();
            t.Matrix[0, 0] = 2;
            t.Matrix[1, 1] = -2;
            t.Matrix[2, 2] = 2;
            Assert.True(t.IsUniformScale());
            Assert.True(t.HasProportionalScales());
            t.Matrix[2, 2] = 3;
            Assert.False(t.IsUniformScale());
            Assert.False(t.HasProportionalScales());
            Assert.True(t.IsUniformAlongAxis(new AxisFrame { Z_axis = Vector3D2.Z_axis }));
            Assert.False(t.IsUniformAlongAxis(new AxisFrame { Z_axis = Vector3D2.X_axis }));
            Assert.False(t.IsUniformAlongAxis(new AxisFrame { Z_axis = new Vector3D2(1, 1, 0) }));
        }

        [Fact]
        public void Transformation_CopyNormalizedAndOrthonormalFrame()
        {
            var t = new Transformation();
            t.Matrix[1, 1] = 4;
            t.Matrix[0, 3] = 5;
            var copy = t.CopyNormalized();
            // (0,0) and (2,0) are set to 1, the axis columns scaled to unit length, then transposed.
            Assert.Equal(1 / Math.Sqrt(2), copy.Matrix[0, 2], 12);
            Assert.Equal(1.0, copy.Matrix[1, 1]);
            Assert.Equal(5.0, copy.Matrix[3, 0]);
            Assert.Equal(4.0, t.Matrix[1, 1]);

            foreach (var v in new[] { new Vector3D2(0, 0, 3), new Vector3D2(1, 2, 3) })
            {
                Vector3D2 r1, r0;
                Transformation.BuildOrthonormalFrame(v, out r1, out r0);
                Assert.Equal(1.0, r1.SquaredLength, 12);
                Assert.Equal(1.0, r0.SquaredLength, 12);
                Assert.Equal(0.0, Vector3D2.Dot(v, r1), 12);
                Assert.Equal(0.0, Vector3D2.Dot(v, r0), 12);
                Assert.Equal(0.0, Vector3D2.Dot(r1, r0), 12);
            }
        }
    }
}
