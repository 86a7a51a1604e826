/*
 * Keeps a sparse vector as a list of index/value entries sorted by index, with summing inserts,
 * row deletion that shifts the later indices, and dot products against dense arrays. HullBuilder
 * finds the overlap region of two polygons. It collects each polygon's vertices that lie inside
 * the other, then the crossings of every edge of the first polygon with every edge of the second.
 * Points within 1E-06 in both X and Y of one already collected are skipped. The result is ordered
 * by angle around the centroid of the collected points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIRITIA.Geometry;

namespace Geometry
{
    /// <summary>
    /// Equality looks only at Index, so List.IndexOf on SparseEntry finds an entry by its row
    /// whatever its Value.
    /// </summary>
    public struct SparseEntry : IEquatable<SparseEntry>
    {
        public int Index;
        public double Value;

        public SparseEntry(int index, double value)
        {
            this.Index = index;
            this.Value = value;
        }

        public bool Equals(SparseEntry other)
        {
            return this.Index == other.Index;
        }

        public override string ToString()
        {
            return ("");
        }
    }

    public class SparseVector
    {
        public bool IsDirty;
        public double Tolerance;
        public List<SparseEntry> Entries;

        public SparseVector(int arrayLength)
        {
            // arrayLength only reserves capacity; the list still starts with no entries.
            this.Entries = new List<SparseEntry>(arrayLength);

            this.IsDirty = false;

            this.Tolerance = 0.0;
        }

        public SparseVector()
        {
            this.Entries = new List<SparseEntry>();

            this.IsDirty = false;

            this.Tolerance = 0.0;
        }

        public SparseEntry this[int row]
        {
            get
            {
                // The Value 0.0 here plays no part in the lookup, because equality compares Index
                // only.
                SparseEntry nonZeroPoint = new SparseEntry(row, 0.0);
                int index = this.Entries.IndexOf(nonZeroPoint);
                if (index == -1)
                {
                    // When no entry has the row, the caller gets an entry with Index 0 and Value
                    // 0.0.
                    nonZeroPoint.Index = 0;
                    return nonZeroPoint;
                }
                else
                {
                    SparseEntry item = this.Entries[index];
                    return item;
                }
            }
        }

        public void Accumulate(int row, double value)
        {
            // Entries stay in ascending Index order. A new row goes in before the first larger
            // index, for example 3 into indices 1,4 gives 1,3,4. An existing row has value added
            // to its stored Value.
            SparseEntry newItem = new SparseEntry(row, value);
            int index = this.Entries.IndexOf(newItem);
            if (index == -1)
            {
                int count = this.Entries.Count;

                for (int i = 0; i < count; i++)
                {
                    SparseEntry item = this.Entries[i];

                    if (item.Index > newItem.Index)
                    {
                        this.Entries.Insert(i, newItem);
                        break;
                    }
                }

                // An unchanged count means no larger index was found, so the new entry belongs at
                // the end.
                if (this.Entries.Count == count)
                {
                    this.Entries.Add(newItem);
                }
            }
            else
            {
                this.Entries[index] = new SparseEntry(newItem.Index, this.Entries[index].Value + value);
            }
        }

        /// <summary>
        /// Deletes the row and moves every higher index down by one. For example, Remove(5) on
        /// indices 2,5,7 gives 2,6.
        /// </summary>
        public void Remove(int row)
        {
            SparseEntry sp = new SparseEntry(row, 0.0);
            int index = this.Entries.IndexOf(sp);
            if (index == -1)
            {
                // Because the list is sorted, the last entry has the largest index; if it is not
                // above row, there is nothing to shift.
                if (this.Entries.Count > 0 && this.Entries[this.Entries.Count - 1].Index > row)
                {
                    for (int i = 0; i < this.Entries.Count; i++)
                    {
                        SparseEntry item = this.Entries[i];
                        if (item.Index > row) this.Entries[i] = new SparseEntry(item.Index - 1, item.Value);
                    }
                }
            }
            else
            {
                // Shifting first is harmless because only Index values change, not positions, so
                // index still points at the removed row.
                for (int i = 0; i < this.Entries.Count; i++)
                {
                    SparseEntry item = this.Entries[i];

                    if (item.Index > row)
                    {
                        this.Entries[i] = new SparseEntry(item.Index - 1, item.Value);
                    }
                }

                this.Entries.RemoveAt(index);
            }
        }

        /// <summary>
        /// arrayB must be longer than the largest stored Index.
        /// </summary>
        public double Dot(double[] arrayB)
        {
            double Sum = 0.0;
            for (int i = 0, count = this.Entries.Count; i < count; i++)
            {
                SparseEntry np = this.Entries[i];
                Sum += np.Value * arrayB[np.Index];
            }
            return Sum;
        }

        /// <summary>
        /// 稀疏矩阵的乘法  矩阵A的行  矩阵A  矩阵B的行  矩阵B 矩阵B转置后的行数
        /// </summary>
        public double DotSparseRow(int iRow, int[] indexA, List<int> rowB, List<double> matrixB, double[] arrayB)
        {
            double Sum = 0.0;
            // Reads a compressed-row layout in which row iRow occupies positions indexA[iRow] up
            // to indexA[iRow+1]-1 of matrixB, and rowB gives each value's column in arrayB. For
            // example, indexA {0,2,3} with iRow 0 sums positions 0 and 1. The entries of this
            // vector are not used.
            for (int i = 0, count = indexA[iRow + 1] - indexA[iRow]; i < count; i++)
            {
                Sum += matrixB[indexA[iRow] + i] * arrayB[rowB[indexA[iRow] + i]];
            }
            return Sum;
        }

        public override string ToString()
        {

            return ("");
        }
    }

    public partial class HullBuilder
    {
        /// <summary>
        /// The result comes only from vertices found inside the other polygon and from edge
        /// crossings, each added once within 1E-06 in X and Y.
        /// </summary>
        public Point3D[] BuildHull(List<Point3D> endPoints, List<Point3D> inPoints)
        {
            List<Point3D> points = new List<Point3D>();

            foreach (var pt in endPoints)
            {
                if (IsInsidePolygon(pt, inPoints))
                {
                    Connect2PointPlus(points, pt);
                }
            }

            foreach (var pt in inPoints)
            {
                if (IsInsidePolygon(pt, endPoints))
                {
                    Connect2PointPlus(points, pt);
                }
            }

            int count = 0;
            int subCount = 1;
            // subCount trails count by one and wraps to 0 at the end, so the closing edge from the
            // last vertex back to the first is also tested. With 3 points the edges are (0,1),
            // (1,2) and (2,0).
            while (count < endPoints.Count)
            {
                Connect2Point(points, GetIntersectsWithRegion(endPoints[count], endPoints[subCount], inPoints));
                count += 1;
                subCount = count + 1 == endPoints.Count ? 0 : count + 1;
            }

            return OrderPointsByReferencePoint(points);
        }

        private Point3D[] OrderPointsByReferencePoint(List<Point3D> Points)
        {
            var origin = new
            {
                x = 0.0,
                y = 0.0
            };

            // Sums X and Y of all points and then divides by the count to get their centroid.
            foreach (Point2D pt in Points)
            {
                origin = new
                {
                    x = origin.x + pt.X,
                    y = origin.y + pt.Y
                };
            }

            origin = new
            {
                x = origin.x / Points.Count,
                y = origin.y / Points.Count
            };

            // Atan2 gives angles in (-π, π], so points come out counterclockwise around the
            // centroid, starting near the negative X direction. An empty list gives an empty
            // array.
            return Points.OrderBy(pt => System.Math.Atan2(pt.Y - origin.y, pt.X - origin.x)).ToArray();
        }

        /// <summary>
        /// 判断一个点是否在多边形内
        /// </summary>
        public bool IsInsidePolygon(Point2D ptTest, List<Point3D> ptPolygon)
        {
            bool bHit = false;
            int i, j;

            // Ray casting: j trails i, so the first edge tested joins the last vertex to the
            // first, and each edge that crosses the horizontal ray toward +X flips bHit. An odd
            // number of crossings means inside.
            for (i = 0, j = ptPolygon.Count - 1; i < ptPolygon.Count; j = i++)
            {
                // Only edges whose ends lie on opposite sides of ptTest.Y get through, so the
                // division below never has a zero denominator.
                if (ptPolygon[i].Y > ptTest.Y != ptPolygon[j].Y > ptTest.Y)
                {
                    // The right side is the X where the edge meets the horizontal line through
                    // ptTest; the crossing counts only if it lies to the right of the point.
                    if (ptTest.X < (ptPolygon[j].X - ptPolygon[i].X) * (ptTest.Y - ptPolygon[i].Y) / (ptPolygon[j].Y - ptPolygon[i].Y) + ptPolygon[i].X)
                    {
                        bHit = !bHit;
                    }
                }
            }
            return bHit;
        }

        private List<Point3D> GetIntersectsWithRegion(Point3D first, Point3D end, List<Point3D> points)
        {
            List<Point3D> intersects = new List<Point3D>();

            int count = 0;

            // Each edge of points is tested, including the wrapped edge from the last vertex to
            // the first. A null result means that edge gives no intersection, and every point kept
            // gets Z 0.0.
            while (count < points.Count)
            {
                int subCount = count + 1 == points.Count ? 0 : count + 1;

                Point2D pt = GetIntersectWithLine(first, end, points[count], points[subCount]);

                if (pt != null)
                {
                    intersects.Add(new Point3D(pt.X, pt.Y, 0.0));
                }

                count += 1;
            }

            return intersects;
        }

        private void Connect2PointPlus(List<Point3D> points, Point3D connectPoint)
        {
            bool dupliePointExist = false;

            foreach (Point3D dupliePoint in points)
            {
                // Z is ignored, so points with matching X and Y within 1E-06 count as duplicates.
                if (DoubleComparer.IsDoubleEqual(dupliePoint.X, connectPoint.X, 1E-06))
                {
                    if (DoubleComparer.IsDoubleEqual(dupliePoint.Y, connectPoint.Y, 1E-06))
                    {
                        dupliePointExist = true;
                        break;
                    }
                }
            }

            if (!dupliePointExist)
            {
                points.Add(connectPoint);
            }
        }

        private void Connect2Point(List<Point3D> points, List<Point3D> connectPoints)
        {
            foreach (Point3D dupliePoint in connectPoints)
            {
                bool dupliePointExist = false;

                foreach (Point3D point in points)
                {
                    if (DoubleComparer.IsDoubleEqual(point.X, dupliePoint.X, 1E-06))
                    {
                        if (DoubleComparer.IsDoubleEqual(point.Y, dupliePoint.Y, 1E-06))
                        {
                            dupliePointExist = true;
                            break;
                        }
                    }
                }

                // Each point added is checked against later ones, so duplicates inside
                // connectPoints are also dropped.
                if (!dupliePointExist)
                {
                    points.Add(dupliePoint);
                }
            }
        }
    }
}
