/*
 * Models a 2D line segment as two mutable Point2D endpoints and answers measurement, parametric,
 * offset, extension, collinearity and intersection queries. Each intersection routine builds the
 * same three difference vectors (first's direction, second's direction, and first.Start minus
 * second.Start). It then calls UnitCross to compare the normalized directions against a threshold,
 * which decides between a crossing path and a parallel path. The parallel paths use
 * GetOverlapRange to place first's endpoints along second. Thresholds, array indices, default
 * values and result codes are all read from Constants, and the ToString separator comes from
 * ResourceStrings.
 */
#region Using Directives

using System;

using MIRITIA.Geometry;

#endregion //Using Directives

namespace Geometry
{
    //*********************************************************************************************

    public class LineSegment2D : ICloneable
    {
        #region Members

        /// <summary>
        /// Public mutable endpoints. The two-point constructor keeps the caller's references, so
        /// segments built from the same Point2D share it. The copy constructor clones both points
        /// instead.
        /// </summary>
        public Point2D Start;
        public Point2D End;
        #endregion //Members

        #region Constructors

        public LineSegment2D()
        {
            // Both endpoints take their coordinates from the Constants table rather than from
            // arguments.
            Start = new Point2D(Constants.GetDouble(10536), Constants.GetDouble(10544));
            End = new Point2D(Constants.GetDouble(10552), Constants.GetDouble(10560));
        }

        //-----------------------------------------------------------------------------------------

        public LineSegment2D(Point2D start, Point2D end)
        {
            // No copy is made, so Extend on this segment also moves the caller's point objects.
            Start = start;
            End = end;
        }

        //-----------------------------------------------------------------------------------------

        public LineSegment2D(double x1, double y1, double x2,
double y2)
        {
            Start = new Point2D(x1, y1);
            End = new Point2D(x2, y2);
        }

        //-----------------------------------------------------------------------------------------

        protected LineSegment2D(LineSegment2D other)
        {
            // Cloning keeps the copy independent, so Extend on one segment leaves the other's
            // points untouched.
            Start = (Point2D)other.Start.Clone();
            End = (Point2D)other.End.Clone();
        }

        //-----------------------------------------------------------------------------------------

        #endregion //Constructors

        #region Properties

        public Point2D MidPoint
        {
            get
            {
                // Adds the two endpoints and divides the sum by a table constant; the endpoints
                // themselves are not modified.
                return Point2D.Divide(Point2D.Add(Start, End), Constants.GetDouble(9288));
            }
        }

        //-----------------------------------------------------------------------------------------

        public double Length
        {
            // Length of End minus Start, equal to the length of GetDirection(this).
            get { return Point2D.Distance(Start, End); }
        }

        //-----------------------------------------------------------------------------------------

        public Vector2D FlippedDirection
        {
            get
            {
                // Negated End minus Start. For Start (1,2) and End (4,6) this gives (-3,-4), while
                // GetDirection gives (3,4).
                return new Vector2D(-(End.X - Start.X), -(End.Y - Start.Y));
            }
        }

        //-----------------------------------------------------------------------------------------

        public bool IsDegenerate
        {
            // Converts the Point2D.AreClose result to 0 or 1 and compares it with a table integer,
            // so the closeness tolerance belongs to Point2D.
            get { return (Point2D.AreClose(Start, End) ? 1 : 0) == Constants.GetInt(9296); }
        }

        //-----------------------------------------------------------------------------------------

        #endregion //Properties

        #region Methods

        //-----------------------------------------------------------------------------------------

        public virtual object Clone()
        {
            // Goes through the protected copy constructor, so the result owns cloned endpoints.
            return new LineSegment2D(this);
        }

        //-----------------------------------------------------------------------------------------

        public static Vector2D GetDirection(LineSegment2D segment)
        {
            // Not normalized; its length is the segment length. GetUnitDirection and AreCollinear
            // normalize it.
            return new Vector2D(segment.End.X - segment.Start.X, segment.End.Y - segment.Start.Y);
        }

        /// <summary>
        /// Projects a point onto the segment's direction d = End - Start, measuring from whichever
        /// endpoint is nearer by squared distance. Example: Start (0,0), End (4,0), point (1,3)
        /// gives |d|²=16. The point's squared distance is 10 to Start and 18 to End, so the Start
        /// branch runs: dot((1,3),(4,0))/16 = 0.25. If |d|² does not exceed the table threshold,
        /// the default from the table is returned unchanged.
        /// </summary>
        public double GetParameter(Point2D point)
        {
            Vector2D vector = Vector2D.Difference(End, Start);
            double vectorLengthSquared = vector.LengthSquared;
            Point2D lineStart = Start;
            Point2D lineEnd = End;
            Vector2D point2Vector = Vector2D.Difference(point, lineStart);
            Vector2D point2Vector2 = Vector2D.Difference(point, lineEnd);
            double scaleFactor = Constants.GetDouble(9300);
            if (vectorLengthSquared > Constants.GetDouble(9308))
            {
                if (point2Vector.LengthSquared <= point2Vector2.LengthSquared)
                {
                    scaleFactor = Vector2D.Dot(point2Vector, vector) / vectorLengthSquared;
                }
                else
                {
                    // Measured from End: a table constant plus the projection of point - End,
                    // divided by the same |d|².
                    scaleFactor = Constants.GetDouble(9316) + Vector2D.Dot(point2Vector2, vector) / vectorLengthSquared;
                }
            }
            return scaleFactor;
        }

        /// <summary>
        /// Clamps GetParameter's result: values below a lower table bound and values above an upper
        /// one are replaced by table constants. Values in between pass through.
        /// </summary>
        public double GetClampedParameter(Point2D point)
        {
            double scaleFactor = GetParameter(point);
            if (scaleFactor < Constants.GetDouble(9324))
            {
                scaleFactor = Constants.GetDouble(9332);
            }
            else if (scaleFactor > Constants.GetDouble(9340))
            {
                scaleFactor = Constants.GetDouble(9348);
            }
            return scaleFactor;
        }

        public Point2D PointAt(double parameter)
        {
            // The weight for Start is a table constant minus the parameter, and the weight for End
            // is the parameter itself.
            double complement = Constants.GetDouble(9356) - parameter;
            Point2D lineStart = Start;
            Point2D lineEnd = End;
            // When both endpoints share a coordinate, that coordinate is copied as is instead of
            // blended. An axis-aligned segment therefore yields points exactly on its line, free
            // of rounding.
            return new Point2D((lineStart.X == lineEnd.X ? lineStart.X : complement * lineStart.X + parameter * lineEnd.X), (lineStart.Y == lineEnd.Y ? lineStart.Y : complement * lineStart.Y + parameter * lineEnd.Y));
        }

        /// <summary>
        /// Classifies how two segments meet and returns a SegmentIntersectionType read from the
        /// table. Non-parallel segments report the crossing point in intersection. Parallel,
        /// collinear segments may report a single point, or a range from intersection to
        /// overlapEnd. Any outcome with no point leaves both outputs null. The tolerance is a
        /// distance used only in the non-parallel endpoint tests.
        /// </summary>
        public static SegmentIntersectionType Intersect(LineSegment2D first, LineSegment2D second, out Point2D intersection, out Point2D overlapEnd, double tolerance)
        {
            double[] deltaV1 = new double[Constants.GetInt(9364)];
            deltaV1[Constants.GetInt(9368)] = first.End.X - first.Start.X;
            deltaV1[Constants.GetInt(9372)] = first.End.Y - first.Start.Y;
            double[] deltaV2 = new double[Constants.GetInt(9376)];
            deltaV2[Constants.GetInt(9380)] = second.End.X - second.Start.X;
            deltaV2[Constants.GetInt(9384)] = second.End.Y - second.Start.Y;
            double[] deltaV3 = new double[Constants.GetInt(9388)];
            deltaV3[Constants.GetInt(9392)] = first.Start.X - second.Start.X;
            deltaV3[Constants.GetInt(9396)] = first.Start.Y - second.Start.Y;
            double[] uV1;
            double[] uV2;
            // UnitCross works on normalized copies, so d depends only on the angle between the
            // segments, not on their lengths. The unit vectors uV1 and uV2 are reused below.
            double d = Math.Abs(UnitCross(deltaV1, deltaV2, out uV1, out uV2));
            double newStart;
            double newEnd;
            if (d < Constants.GetDouble(9400))
            {
                // deltaC stays all zeros when the starts coincide (offset not above the
                // threshold). In that case both cross tests below give zero and the segments go on
                // to the overlap step.
                double[] deltaC = new double[Constants.GetInt(9408)];
                double d2 = Math.Sqrt(deltaV3[Constants.GetInt(9412)] * deltaV3[Constants.GetInt(9416)] + deltaV3[Constants.GetInt(9420)] * deltaV3[Constants.GetInt(9424)]);
                if (d2 > Constants.GetDouble(9428))
                {
                    deltaC[Constants.GetInt(9436)] = deltaV3[Constants.GetInt(9440)] / d2;
                    deltaC[Constants.GetInt(9444)] = deltaV3[Constants.GetInt(9448)] / d2;
                }
                double d3 = uV2[Constants.GetInt(9452)] * deltaC[Constants.GetInt(9456)] - uV2[Constants.GetInt(9460)] * deltaC[Constants.GetInt(9464)];
                // If either unit direction is not aligned with the normalized start offset, the
                // segments lie on separate parallel lines and the result is a no-point code.
                if (Math.Abs(uV1[Constants.GetInt(9468)] * deltaC[Constants.GetInt(9472)] - uV1[Constants.GetInt(9476)] * deltaC[Constants.GetInt(9480)]) > Constants.GetDouble(9484) || Math.Abs(d3) > Constants.GetDouble(9492))
                {
                    intersection = null;
                    overlapEnd = null;
                    return (SegmentIntersectionType)Constants.GetInt(9500);
                }
                double t0;
                double t1;
                // t0 and t1 are first's endpoints expressed as multiples of deltaV2 from
                // second.Start. A false result means the ranges do not overlap.
                if (!GetOverlapRange(first, second, deltaV2, deltaV3, uV2, out t0, out t1))
                {
                    intersection = null;
                    overlapEnd = null;
                    return (SegmentIntersectionType)Constants.GetInt(9504);
                }
                // Clamps the overlap into second's own parameter range using table bounds. Points
                // are then built from second.Start, because t0 and t1 are measured along second.
                newStart = ((t0 < Constants.GetDouble(9508)) ? Constants.GetDouble(9516) : t0);
                newEnd = ((t1 > Constants.GetDouble(9524)) ? Constants.GetDouble(9532) : t1);
                // An overlap shorter than the table threshold collapses to a single touching
                // point, and overlapEnd stays null.
                if (Math.Abs(newStart - newEnd) < Constants.GetDouble(9540))
                {
                    intersection = new Point2D(second.Start.X + newStart * deltaV2[Constants.GetInt(9548)], second.Start.Y + newStart * deltaV2[Constants.GetInt(9552)]);
                    overlapEnd = null;
                    return (SegmentIntersectionType)Constants.GetInt(9556);
                }
                intersection = new Point2D(second.Start.X + newStart * deltaV2[Constants.GetInt(9560)], second.Start.Y + newStart * deltaV2[Constants.GetInt(9564)]);
                overlapEnd = new Point2D(second.Start.X + newEnd * deltaV2[Constants.GetInt(9568)], second.Start.Y + newEnd * deltaV2[Constants.GetInt(9572)]);
                return (SegmentIntersectionType)Constants.GetInt(9576);
            }
            else
            {
                double crossV1 = deltaV1[Constants.GetInt(9580)] * deltaV2[Constants.GetInt(9584)] - deltaV1[Constants.GetInt(9588)] * deltaV2[Constants.GetInt(9592)];
                double crossDeltaV2V3 = deltaV2[Constants.GetInt(9596)] * deltaV3[Constants.GetInt(9600)] - deltaV2[Constants.GetInt(9604)] * deltaV3[Constants.GetInt(9608)];
                double crossDeltaV1V3 = deltaV1[Constants.GetInt(9612)] * deltaV3[Constants.GetInt(9616)] - deltaV1[Constants.GetInt(9620)] * deltaV3[Constants.GetInt(9624)];
                double t2 = crossDeltaV2V3 / crossV1;
                double V1LengthXY = Math.Sqrt(deltaV1[Constants.GetInt(9628)] * deltaV1[Constants.GetInt(9632)] + deltaV1[Constants.GetInt(9636)] * deltaV1[Constants.GetInt(9640)]);
                // Multiplying t2 by first's length turns it into a distance from first.Start.
                // Dividing by tolerance compares that distance to the tolerance, so the test is
                // scale-aware in real units.
                bool nearStart1 = Math.Abs(t2 * V1LengthXY) / tolerance < Constants.GetDouble(9644);
                bool nearEnd1 = Math.Abs(Constants.GetDouble(9652) - t2) * V1LengthXY / tolerance < Constants.GetDouble(9660);
                // Rejects only when t2 is outside the table range and the point is also not within
                // tolerance of either end of first. A slight overshoot at an endpoint is therefore
                // still accepted.
                if (!nearStart1 && !nearEnd1 && (t2 < Constants.GetDouble(9668) || t2 > Constants.GetDouble(9676)))
                {
                    intersection = null;
                    overlapEnd = null;
                    return (SegmentIntersectionType)Constants.GetInt(9684);
                }
                // Same test for second, with t3 as the parameter along second and second's length
                // for the distance conversion.
                double t3 = crossDeltaV1V3 / crossV1;
                double V2LengthXY = Math.Sqrt(deltaV2[Constants.GetInt(9688)] * deltaV2[Constants.GetInt(9692)] + deltaV2[Constants.GetInt(9696)] * deltaV2[Constants.GetInt(9700)]);
                bool nearStart2 = Math.Abs(t3 * V2LengthXY) / tolerance < Constants.GetDouble(9704);
                bool nearEnd2 = Math.Abs(Constants.GetDouble(9712) - t3) * V2LengthXY / tolerance < Constants.GetDouble(9720);
                if (!nearStart2 && !nearEnd2 && (t3 < Constants.GetDouble(9728) || t3 > Constants.GetDouble(9736)))
                {
                    intersection = null;
                    overlapEnd = null;
                    return (SegmentIntersectionType)Constants.GetInt(9744);
                }
                // The point is built along first even when it was accepted only because of
                // second's endpoint tolerance.
                intersection = new Point2D(first.Start.X + t2 * deltaV1[Constants.GetInt(9748)], first.Start.Y + t2 * deltaV1[Constants.GetInt(9752)]);
                overlapEnd = null;
                // True when the point is near first's start; otherwise nearEnd1 is compared with a
                // table integer. The same rule applies to second on the next line.
                bool atEndpoint1 = (nearStart1 ? Constants.GetInt(9760) : ((nearEnd1 ? 1 : 0) == Constants.GetInt(9756) ? 1 : 0)) != 0;
                bool atEndpoint2 = (nearStart2 ? Constants.GetInt(9768) : ((nearEnd2 ? 1 : 0) == Constants.GetInt(9764) ? 1 : 0)) != 0;
                // Separate codes for an endpoint of both segments, an endpoint of exactly one, and
                // an interior crossing.
                if (atEndpoint1 && atEndpoint2)
                {
                    return (SegmentIntersectionType)Constants.GetInt(9772);
                }
                if (atEndpoint1 || atEndpoint2)
                {
                    return (SegmentIntersectionType)Constants.GetInt(9776);
                }
                return (SegmentIntersectionType)Constants.GetInt(9780);
            }
        }

        /// <summary>
        /// Expresses first.Start (via offset) and first.End (via endOffset) as multiples of
        /// second's direction, measured from second.Start. It divides by only one coordinate,
        /// chosen by the magnitude of a component of second's unit direction. The segments are
        /// assumed collinear here, so one coordinate is enough.
        /// </summary>
        private static bool GetOverlapRange(LineSegment2D first, LineSegment2D second, double[] direction, double[] offset, double[] unitDirection, out double t0, out double t1)
        {
            double[] endOffset = new double[Constants.GetInt(9784)];
            endOffset[Constants.GetInt(9788)] = first.End.X - second.Start.X;
            endOffset[Constants.GetInt(9792)] = first.End.Y - second.Start.Y;
            if (Math.Abs(unitDirection[Constants.GetInt(9796)]) > Constants.GetDouble(9800))
            {
                t0 = offset[Constants.GetInt(9808)] / direction[Constants.GetInt(9812)];
                t1 = endOffset[Constants.GetInt(9816)] / direction[Constants.GetInt(9820)];
            }
            else
            {
                t0 = offset[Constants.GetInt(9824)] / direction[Constants.GetInt(9828)];
                t1 = endOffset[Constants.GetInt(9832)] / direction[Constants.GetInt(9836)];
            }
            // first may point opposite to second. Swapping keeps t0 ≤ t1, so the range tests below
            // need not care about orientation.
            if (t0 > t1)
            {
                MathHelper.Swap(ref t0, ref t1);
            }
            // The result depends on comparing t0 and t1 with table bounds. When t0 is above its
            // bound, a fixed table flag is returned.
            if (t0 <= Constants.GetDouble(9840))
            {
                return (!(t1 >= Constants.GetDouble(9848)) ? 1 : 0) == Constants.GetInt(9856);
            }
            else
            {
                return Constants.GetInt(9860) != 0;
            }
        }

        //-----------------------------------------------------------------------------------------

        private static double UnitCross(double[] first, double[] second, out double[] unitFirst, out double[] unitSecond)
        {
            unitFirst = new double[Constants.GetInt(9864)];
            unitSecond = new double[Constants.GetInt(9868)];
            double C1LengthXY = Math.Sqrt(first[Constants.GetInt(9872)] * first[Constants.GetInt(9876)] + first[Constants.GetInt(9880)] * first[Constants.GetInt(9884)]);
            if (C1LengthXY > Constants.GetDouble(9888))
            {
                unitFirst[Constants.GetInt(9896)] = first[Constants.GetInt(9900)] / C1LengthXY;
                unitFirst[Constants.GetInt(9904)] = first[Constants.GetInt(9908)] / C1LengthXY;
            }
            double C2LengthXY = Math.Sqrt(second[Constants.GetInt(9912)] * second[Constants.GetInt(9916)] + second[Constants.GetInt(9920)] * second[Constants.GetInt(9924)]);
            if (C2LengthXY > Constants.GetDouble(9928))
            {
                unitSecond[Constants.GetInt(9936)] = second[Constants.GetInt(9940)] / C2LengthXY;
                unitSecond[Constants.GetInt(9944)] = second[Constants.GetInt(9948)] / C2LengthXY;
            }
            return unitFirst[Constants.GetInt(9952)] * unitSecond[Constants.GetInt(9956)] - unitFirst[Constants.GetInt(9960)] * unitSecond[Constants.GetInt(9964)];
        }

        /// <summary>
        /// Intersects the infinite lines through the two segments, with no check that the point
        /// lies within either segment. When the directions are parallel within the threshold,
        /// intersection is null and a table flag is returned.
        /// </summary>
        public static bool IntersectLines(LineSegment2D first, LineSegment2D second, out Point2D intersection)
        {
            double[] deltaV = new double[Constants.GetInt(9968)];
            deltaV[Constants.GetInt(9972)] = first.End.X - first.Start.X;
            deltaV[Constants.GetInt(9976)] = first.End.Y - first.Start.Y;
            double[] perpV = new double[Constants.GetInt(9980)];
            perpV[Constants.GetInt(9984)] = second.End.X - second.Start.X;
            perpV[Constants.GetInt(9988)] = second.End.Y - second.Start.Y;
            double[] deltaV2C1 = new double[Constants.GetInt(9992)];
            deltaV2C1[Constants.GetInt(9996)] = first.Start.X - second.Start.X;
            deltaV2C1[Constants.GetInt(10000)] = first.Start.Y - second.Start.Y;
            double[] u1;
            double[] u2;
            double denom = Math.Abs(UnitCross(deltaV, perpV, out u1, out u2));
            if (denom < Constants.GetDouble(10004))
            {
                intersection = null;
                return Constants.GetInt(10012) != 0;
            }
            double crossV1V2 = deltaV[Constants.GetInt(10016)] * perpV[Constants.GetInt(10020)] - deltaV[Constants.GetInt(10024)] * perpV[Constants.GetInt(10028)];
            double crossV2C1 = perpV[Constants.GetInt(10032)] * deltaV2C1[Constants.GetInt(10036)] - perpV[Constants.GetInt(10040)] * deltaV2C1[Constants.GetInt(10044)];
            // t is the parameter along first, so the point lies on first's line at first.Start + t
            // * deltaV.
            double t = crossV2C1 / crossV1V2;
            intersection = new Point2D(first.Start.X + t * deltaV[Constants.GetInt(10048)], first.Start.Y + t * deltaV[Constants.GetInt(10052)]);
            return Constants.GetInt(10056) != 0;
        }

        /// <summary>
        /// Accepts a crossing only when both parameters from GetIntersection lie strictly between
        /// table bounds, and clears intersection otherwise. In the parallel case no point exists,
        /// so GetIntersection's own flag is passed through.
        /// </summary>
        public static bool Intersect(LineSegment2D first, LineSegment2D second, out Point2D intersection)
        {
            double firstParameter;
            double secondParameter;
            bool found = GetIntersection(first, second, out firstParameter, out secondParameter, out intersection);
            if (Point2D.AreEqual(intersection, null))
            {
                return found;
            }
            if (firstParameter > Constants.GetDouble(10060))
            {
                if (firstParameter < Constants.GetDouble(10068) && secondParameter > Constants.GetDouble(10076) && secondParameter < Constants.GetDouble(10084))
                {
                    return Constants.GetInt(10092) != 0;
                }
            }
            intersection = null;
            return Constants.GetInt(10096) != 0;
        }

        /// <summary>
        /// Solves for the parameters of the crossing along first and along second. Both parameters
        /// are preset from the table, so callers on the parallel path get those defaults. Only the
        /// non-parallel path produces a point, and it is built along first.
        /// </summary>
        public static bool GetIntersection(LineSegment2D first, LineSegment2D second, out double firstParameter, out double secondParameter, out Point2D intersection)
        {
            firstParameter = Constants.GetDouble(10100);
            secondParameter = Constants.GetDouble(10108);
            double[] deltaV = new double[Constants.GetInt(10116)];
            deltaV[Constants.GetInt(10120)] = first.End.X - first.Start.X;
            deltaV[Constants.GetInt(10124)] = first.End.Y - first.Start.Y;
            double[] uC = new double[Constants.GetInt(10128)];
            uC[Constants.GetInt(10132)] = second.End.X - second.Start.X;
            uC[Constants.GetInt(10136)] = second.End.Y - second.Start.Y;
            double[] C1C2 = new double[Constants.GetInt(10140)];
            C1C2[Constants.GetInt(10144)] = first.Start.X - second.Start.X;
            C1C2[Constants.GetInt(10148)] = first.Start.Y - second.Start.Y;
            double[] uV;
            double[] uC2;
            if (Math.Abs(UnitCross(deltaV, uC, out uV, out uC2)) >= Constants.GetDouble(10152))
            {
                double crossV1V2 = deltaV[Constants.GetInt(10160)] * uC[Constants.GetInt(10164)] - deltaV[Constants.GetInt(10168)] * uC[Constants.GetInt(10172)];
                double crossC1C2V2 = uC[Constants.GetInt(10176)] * C1C2[Constants.GetInt(10180)] - uC[Constants.GetInt(10184)] * C1C2[Constants.GetInt(10188)];
                double crossC1C2V1 = deltaV[Constants.GetInt(10192)] * C1C2[Constants.GetInt(10196)] - deltaV[Constants.GetInt(10200)] * C1C2[Constants.GetInt(10204)];
                firstParameter = crossC1C2V2 / crossV1V2;
                secondParameter = crossC1C2V1 / crossV1V2;
                intersection = new Point2D(first.Start.X + firstParameter * deltaV[Constants.GetInt(10208)], first.Start.Y + firstParameter * deltaV[Constants.GetInt(10212)]);
                return Constants.GetInt(10216) != 0;
            }
            // Parallel directions: no point is reported. What remains is whether the segments are
            // collinear and overlapping.
            intersection = null;
            double[] deltaC = new double[Constants.GetInt(10220)];
            double C1C2Length = Math.Sqrt(C1C2[Constants.GetInt(10224)] * C1C2[Constants.GetInt(10228)] + C1C2[Constants.GetInt(10232)] * C1C2[Constants.GetInt(10236)]);
            if (C1C2Length > Constants.GetDouble(10240))
            {
                deltaC[Constants.GetInt(10248)] = C1C2[Constants.GetInt(10252)] / C1C2Length;
                deltaC[Constants.GetInt(10256)] = C1C2[Constants.GetInt(10260)] / C1C2Length;
                double crossUV = uC2[Constants.GetInt(10264)] * deltaC[Constants.GetInt(10268)] - uC2[Constants.GetInt(10272)] * deltaC[Constants.GetInt(10276)];
                if (Math.Abs(uV[Constants.GetInt(10280)] * deltaC[Constants.GetInt(10284)] - uV[Constants.GetInt(10288)] * deltaC[Constants.GetInt(10292)]) <= Constants.GetDouble(10296) && Math.Abs(crossUV) <= Constants.GetDouble(10304))
                {
                    double ta, tb;
                    // The overlap range is computed but discarded, so only GetOverlapRange's flag
                    // reaches the caller.
                    return GetOverlapRange(first, second, uC, C1C2, uC2, out ta, out tb);
                }
                return Constants.GetInt(10312) != 0;
            }
            // Coincident starts skip the collinearity test and return a fixed table flag.
            return Constants.GetInt(10316) != 0;
        }

        /// <summary>
        /// Like the bool Intersect, but also keeps the point when one parameter is strictly inside
        /// its range and the other lies in a near-end band. This accepts segments that touch at an
        /// endpoint.
        /// </summary>
        public static bool IntersectTouching(LineSegment2D first, LineSegment2D second, out Point2D intersection)
        {
            double t1;
            double t2;
            bool found = GetIntersection(first, second, out t1, out t2, out intersection);
            if (Point2D.AreEqual(intersection, null))
            {
                return found;
            }
            // When t1 is not above the lower bound, validity is a table flag rather than a
            // comparison. The same holds for t2.
            bool isValidT1 = t1 > Constants.GetDouble(10320) ? t1 < Constants.GetDouble(10328) : Constants.GetInt(10336) != 0;
            bool isValidT2 = t2 > Constants.GetDouble(10340) ? t2 < Constants.GetDouble(10348) : Constants.GetInt(10356) != 0;
            if (isValidT1 && isValidT2)
            {
                return Constants.GetInt(10360) != 0;
            }
            // nearEndT1 is true for t1 inside the first table interval; otherwise it uses the
            // second interval's test, and the same applies to t2.
            bool nearEndT1 = (t1 > Constants.GetDouble(10364) && t1 < Constants.GetDouble(10372)) ? Constants.GetInt(10400) != 0 : (t1 > Constants.GetDouble(10380) ? t1 < Constants.GetDouble(10388) : Constants.GetInt(10396) != 0);
            bool nearEndT2 = (t2 > Constants.GetDouble(10404) && t2 < Constants.GetDouble(10412)) ? Constants.GetInt(10440) != 0 : (t2 > Constants.GetDouble(10420) ? t2 < Constants.GetDouble(10428) : Constants.GetInt(10436) != 0);
            if ((isValidT1 && nearEndT2) || (nearEndT1 && isValidT2))
            {
                return Constants.GetInt(10444) != 0;
            }
            intersection = null;
            return Constants.GetInt(10448) != 0;
        }

        /// <summary>
        /// Uses TryNormalize, so a zero-length segment gives whatever that method leaves in place.
        /// </summary>
        public Vector2D GetUnitDirection()
        {
            Vector2D direction = new Vector2D(End.X - Start.X, End.Y - Start.Y);
            direction.TryNormalize();
            return direction;
        }

        public LineSegment2D Offset(double distance)
        {
            // The z component of the 3D vector comes from the table, so that value affects the
            // normalized x and y.
            Vector3D2 direction3D = new Vector3D2(End.X - Start.X, End.Y - Start.Y, Constants.GetDouble(10452));
            direction3D.TryNormalize();
            // (y, -x) is perpendicular to (x, y). For a segment pointing along +X it points toward
            // -Y, so positive distances move to the right of Start→End. Both endpoints shift by
            // the same vector, so the result is parallel to this segment.
            Vector2D offsetVector = new Vector2D(direction3D.Y, -direction3D.X) * distance;
            return new LineSegment2D(Point2D.Add(Start, offsetVector), Point2D.Add(End, offsetVector));
        }

        public override string ToString()
        {
            // Endpoints joined by a separator read from ResourceStrings.
            return Start.ToString() + ResourceStrings.ReadString(483) + End.ToString();
        }

        public void Extend(double startExtension, double endExtension)
        {
            // The direction is taken once, before either endpoint moves, so the end extension uses
            // the original orientation. Negative values shorten the segment.
            Vector2D direction = Vector2D.Difference(End, Start);
            direction.TryNormalize();
            if (startExtension != Constants.GetDouble(10460))
            {
                Point2D newStart = Point2D.Subtract(Start, startExtension * direction);
                // Writes into the existing Start object rather than replacing it, so any segment
                // sharing this Point2D moves too.
                Start.X = newStart.X;
                Start.Y = newStart.Y;
            }
            if (endExtension != Constants.GetDouble(10468))
            {
                Point2D newEnd = Point2D.Add(End, endExtension * direction);
                End.X = newEnd.X;
                End.Y = newEnd.Y;
            }
        }

        /// <summary>
        /// First checks that the normalized directions have a cross product close to a table value.
        /// Then it checks that the offset from first.Start to second.Start is either close to a
        /// table length or aligned with second's direction. Each test uses table tolerances.
        /// </summary>
        public static bool AreCollinear(LineSegment2D first, LineSegment2D second)
        {
            Vector2D firstDirection = GetDirection(first);
            Vector2D secondDirection = GetDirection(second);
            firstDirection.TryNormalize();
            secondDirection.TryNormalize();
            if (MathHelper.AreClose(Constants.GetDouble(10476), Vector2D.Cross(firstDirection, secondDirection), Constants.GetDouble(10484)))
            {
                Vector2D startOffset = new Vector2D(first.Start, second.Start);
                if (MathHelper.AreClose(Constants.GetDouble(10492), startOffset.Length, Constants.GetDouble(10500)))
                {
                    return Constants.GetInt(10508) != 0;
                }
                // The offset is normalized before its cross test, so the check depends on the
                // angle only, not on how far apart the starts are.
                startOffset.TryNormalize();
                if (MathHelper.AreClose(Constants.GetDouble(10512), Vector2D.Cross(startOffset, secondDirection), Constants.GetDouble(10520)))
                {
                    return Constants.GetInt(10528) != 0;
                }
            }
            return Constants.GetInt(10532) != 0;
        }

        #endregion //Methods
    }

    //*********************************************************************************************
}
