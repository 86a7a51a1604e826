/*
 * Fits a two-dimensional transform that maps source points onto target points, then applies or
 * exports it. Callers add pairs with AddPair, then call Solve to set the shared fields
 * coefficientA, coefficientB, offsetX, offsetY and scale. TryTransform, ToMatrix and ToParameters
 * then read those fields. Solve fits by least squares over the matrices from BuildDesignMatrix and
 * BuildObservationVector, and may reduce the result to a pure rotation. Reset clears the pairs and
 * reloads every coefficient from embedded data.
 */
using System;
using System.Collections.Generic;

namespace Geodesy {
    
    public class PointSetAligner {
        
        /// <summary>
        /// Kept in insertion order; matrix rows are placed by list position, not by
        /// CorrespondencePair.Index.
        /// </summary>
        private List<CorrespondencePair> pairs;
        
        protected bool isValid;
        
        /// <summary>
        /// With coefficientB, this is the a and b of x' = a·x − b·y + offsetX and y' = b·x + a·y +
        /// offsetY, so the pair carries rotation and scale together.
        /// </summary>
        private double coefficientA;
        
        private double coefficientB;
        
        private double offsetX;
        
        private double offsetY;
        
        private double scale;
        
        protected bool useScale;
        
        private bool allowTwoPoint;
        
        public PointSetAligner() {
            useScale = EmbeddedData.ReadInt32(1660) != 0;
            allowTwoPoint = EmbeddedData.ReadInt32(1664) != 0;
            // The list must exist before Reset runs, because Reset clears it.
            pairs = new List<CorrespondencePair>();
            Reset();
        }
        
        /// <summary>
        /// Drops all pairs and reloads isValid, the four coefficients and scale from embedded data;
        /// the two option flags are left as they are.
        /// </summary>
        public virtual void Reset() {
            isValid = EmbeddedData.ReadInt32(1108) != 0;
            this.pairs.Clear();
            coefficientA = EmbeddedData.ReadDouble(1112);
            coefficientB = EmbeddedData.ReadDouble(1120);
            offsetX = EmbeddedData.ReadDouble(1128);
            offsetY = EmbeddedData.ReadDouble(1136);
            scale = EmbeddedData.ReadDouble(1144);
        }
        
        public double Scale {
            get {
                return scale;
            }
        }
        
        public void AddPair(int index, double sourceX, double sourceY, double targetX, double targetY) {
            // Weight, confidence and tolerance come from embedded data rather than from the
            // caller; the fit reads only the coordinates.
            CorrespondencePair pair = new CorrespondencePair(index, sourceX, sourceY, EmbeddedData.ReadDouble(1152), targetX, targetY, EmbeddedData.ReadDouble(1160), EmbeddedData.ReadDouble(1168));
            pairs.Add(pair);
            // Overwrites isValid with a stored flag on each addition, and that flag gates
            // TryTransform until Solve sets it again.
            isValid = EmbeddedData.ReadInt32(1176) != 0;
        }
        
        public bool IsValid {
            get {
                return isValid;
            }
        }
        
        public bool Solve(bool withScale) {
            bool flag = EmbeddedData.ReadInt32(1180) != 0;
            // Set before any work; if an exception is caught below, isValid keeps this value.
            isValid = EmbeddedData.ReadInt32(1184) != 0;
            try {
                double targetX;
                double targetY;
                double sourceX;
                double sourceY;
                double sumSourceY;
                double sumSourceX;
                double sumTargetY;
                double sumTargetX;
                double start;
                // When the pair count equals a stored count, no system is solved: a, b and scale
                // take stored values, and each offset is a target minus a source coordinate of
                // pairs picked by stored indices.
                if (pairs.Count == EmbeddedData.ReadInt32(1188)) {
                    coefficientA = EmbeddedData.ReadDouble(1192);
                    coefficientB = EmbeddedData.ReadDouble(1200);
                    offsetX = pairs[EmbeddedData.ReadInt32(1208)].TargetX - pairs[EmbeddedData.ReadInt32(1212)].SourceX;
                    offsetY = pairs[EmbeddedData.ReadInt32(1216)].TargetY - pairs[EmbeddedData.ReadInt32(1220)].SourceY;
                    scale = EmbeddedData.ReadDouble(1224);
                }
                else {
                    Matrix design = BuildDesignMatrix();
                    Matrix observations = BuildObservationVector();
                    Matrix transposed = design.Transpose();
                    // The normal equations (AᵀA)⁻¹Aᵀb give the least-squares solution; a, b and
                    // the offsets are read from it at stored positions.
                    Matrix solution = transposed.Multiply(design).Inverse().Multiply(transposed).Multiply(observations);
                    coefficientA = solution.GetValue(EmbeddedData.ReadInt32(1232), EmbeddedData.ReadInt32(1236));
                    coefficientB = solution.GetValue(EmbeddedData.ReadInt32(1240), EmbeddedData.ReadInt32(1244));
                    offsetX = solution.GetValue(EmbeddedData.ReadInt32(1248), EmbeddedData.ReadInt32(1252));
                    offsetY = solution.GetValue(EmbeddedData.ReadInt32(1256), EmbeddedData.ReadInt32(1260));
                    // Taken before a and b are replaced; for a = 3, b = 4 it is about 0.927 rad.
                    double angle = Math.Atan2(coefficientB, coefficientA);
                    // With scale, a and b are kept and scale is their length, so (3, 4) gives 5.
                    if (withScale)
                        scale = Math.Sqrt(coefficientA * coefficientA + coefficientB * coefficientB);
                    else {
                        // Without scale, (a, b) becomes the unit vector at the same angle, so (3,
                        // 4) turns into (0.6, 0.8). The fitted offsets then no longer match and
                        // are recomputed below.
                        coefficientA = Math.Cos(angle);
                        coefficientB = Math.Sin(angle);
                        scale = EmbeddedData.ReadDouble(1264);
                        // When AllowTwoPoint is set and the count equals a stored count, the
                        // offsets come from pairs picked by stored indices instead of from
                        // centroids.
                        if (allowTwoPoint && pairs.Count == EmbeddedData.ReadInt32(1272)) {
                            targetX = pairs[EmbeddedData.ReadInt32(1276)].TargetX;
                            targetY = pairs[EmbeddedData.ReadInt32(1280)].TargetY;
                            sourceX = pairs[EmbeddedData.ReadInt32(1284)].SourceX;
                            sourceY = pairs[EmbeddedData.ReadInt32(1288)].SourceY;
                            // Solving x' = a·x − b·y + offsetX for offsetX gives targetX −
                            // a·sourceX + b·sourceY, hence the plus sign; offsetY follows the same
                            // way from the y' formula.
                            offsetX = targetX - sourceX * coefficientA + sourceY * coefficientB;
                            offsetY = targetY - sourceY * coefficientA - sourceX * coefficientB;
                        }
                        else {
                            start = EmbeddedData.ReadDouble(1292);
                            sumSourceY = start;
                            sumSourceX = start;
                            sumTargetY = start;
                            sumTargetX = start;
                            // Visits pairs from a stored start index with a stored step, while the
                            // means below divide by the full pair count.
                            for (int i = EmbeddedData.ReadInt32(1300); i < pairs.Count; i += EmbeddedData.ReadInt32(1304)) {
                                sumTargetX = sumTargetX + pairs[i].TargetX;
                                sumTargetY = sumTargetY + pairs[i].TargetY;
                                sumSourceX = sumSourceX + pairs[i].SourceX;
                                sumSourceY = sumSourceY + pairs[i].SourceY;
                            }
                            sumTargetX = sumTargetX / pairs.Count;
                            sumTargetY = sumTargetY / pairs.Count;
                            sumSourceX = sumSourceX / pairs.Count;
                            sumSourceY = sumSourceY / pairs.Count;
                            // Maps the rotated source centroid onto the target centroid: a = 1, b
                            // = 0, source centroid (2, 3) and target centroid (5, 7) give offsets
                            // (3, 4).
                            offsetX = sumTargetX - sumSourceX * coefficientA + sumSourceY * coefficientB;
                            offsetY = sumTargetY - sumSourceY * coefficientA - sumSourceX * coefficientB;
                        }
                    }
                }
                isValid = EmbeddedData.ReadInt32(1308) != 0;
                flag = EmbeddedData.ReadInt32(1312) != 0;
            }
            catch {
                // Any exception in the fit lands here. Only the return flag changes, and
                // coefficients assigned before the throw keep their new values.
                flag = EmbeddedData.ReadInt32(1316) != 0;
            }
            return flag;
        }
        
        /// <summary>
        /// For each pair, one row holds sourceX and −sourceY and another, at a stored row offset,
        /// holds sourceY and sourceX, in the pattern of TryTransform's two formulas. Sizes, column
        /// positions and the constant cells come from embedded data.
        /// </summary>
        private Matrix BuildDesignMatrix() {
            CorrespondencePair pair;
            Matrix design = new Matrix(pairs.Count * EmbeddedData.ReadInt32(1320), EmbeddedData.ReadInt32(1324));
            int i = EmbeddedData.ReadInt32(1328);
            while (i < pairs.Count) {
                pair = pairs[i];
                design.SetValue(i * EmbeddedData.ReadInt32(1332), EmbeddedData.ReadInt32(1336), pair.SourceX);
                design.SetValue(i * EmbeddedData.ReadInt32(1340), EmbeddedData.ReadInt32(1344), -pair.SourceY);
                design.SetValue(i * EmbeddedData.ReadInt32(1348), EmbeddedData.ReadInt32(1352), EmbeddedData.ReadDouble(1356));
                design.SetValue(i * EmbeddedData.ReadInt32(1364), EmbeddedData.ReadInt32(1368), EmbeddedData.ReadDouble(1372));
                design.SetValue(i * EmbeddedData.ReadInt32(1380) + EmbeddedData.ReadInt32(1384), EmbeddedData.ReadInt32(1388), pair.SourceY);
                design.SetValue(i * EmbeddedData.ReadInt32(1392) + EmbeddedData.ReadInt32(1396), EmbeddedData.ReadInt32(1400), pair.SourceX);
                design.SetValue(i * EmbeddedData.ReadInt32(1404) + EmbeddedData.ReadInt32(1408), EmbeddedData.ReadInt32(1412), EmbeddedData.ReadDouble(1416));
                design.SetValue(i * EmbeddedData.ReadInt32(1424) + EmbeddedData.ReadInt32(1428), EmbeddedData.ReadInt32(1432), EmbeddedData.ReadDouble(1436));
                i = i + EmbeddedData.ReadInt32(1444);
            }
            return design;
        }
        
        /// <summary>
        /// Places each pair's TargetX and TargetY at the rows BuildDesignMatrix uses for that pair,
        /// so the two layouts must stay in step.
        /// </summary>
        private Matrix BuildObservationVector() {
            Matrix observations = new Matrix(pairs.Count * EmbeddedData.ReadInt32(1448), EmbeddedData.ReadInt32(1452));
            int i = EmbeddedData.ReadInt32(1456);
            while (i < pairs.Count) {
                observations.SetValue(i * EmbeddedData.ReadInt32(1460), EmbeddedData.ReadInt32(1464), pairs[i].TargetX);
                observations.SetValue(i * EmbeddedData.ReadInt32(1468) + EmbeddedData.ReadInt32(1472), EmbeddedData.ReadInt32(1476), pairs[i].TargetY);
                i = i + EmbeddedData.ReadInt32(1480);
            }
            return observations;
        }
        
        /// <summary>
        /// When isValid is unset, x and y are left untouched. Both results go to locals first
        /// because the y formula needs the original x: a = 0, b = 1 and zero offsets turn (1, 0)
        /// into (0, 1).
        /// </summary>
        public bool TryTransform(ref double x, ref double y) {
            bool flag;
            double transformedX;
            double transformedY;
            if (isValid) {
                transformedX = x * coefficientA - y * coefficientB + offsetX;
                transformedY = y * coefficientA + x * coefficientB + offsetY;
                x = transformedX;
                y = transformedY;
                flag = EmbeddedData.ReadInt32(1484) != 0;
            }
            else
                flag = EmbeddedData.ReadInt32(1488) != 0;
            return flag;
        }
        
        public bool UseScale {
            get {
                return useScale;
            }
            set {
                useScale = value;
            }
        }
        
        public bool AllowTwoPoint {
            get {
                return allowTwoPoint;
            }
            set {
                allowTwoPoint = value;
            }
        }
        
        public int PairCount {
            get {
                return pairs.Count;
            }
        }
        
        /// <summary>
        /// a, −b and offsetX are written as one group and b, a and offsetY as another, as in
        /// TryTransform; the array length, slot positions and remaining values come from embedded
        /// data.
        /// </summary>
        public double[] ToMatrix() {
            double[] result = new double[EmbeddedData.ReadInt32(1492)];
            result[EmbeddedData.ReadInt32(1496)] = coefficientA;
            result[EmbeddedData.ReadInt32(1500)] = -coefficientB;
            result[EmbeddedData.ReadInt32(1504)] = EmbeddedData.ReadDouble(1508);
            result[EmbeddedData.ReadInt32(1516)] = offsetX;
            result[EmbeddedData.ReadInt32(1520)] = coefficientB;
            result[EmbeddedData.ReadInt32(1524)] = coefficientA;
            result[EmbeddedData.ReadInt32(1528)] = EmbeddedData.ReadDouble(1532);
            result[EmbeddedData.ReadInt32(1540)] = offsetY;
            result[EmbeddedData.ReadInt32(1544)] = EmbeddedData.ReadDouble(1548);
            result[EmbeddedData.ReadInt32(1556)] = EmbeddedData.ReadDouble(1560);
            result[EmbeddedData.ReadInt32(1568)] = EmbeddedData.ReadDouble(1572);
            result[EmbeddedData.ReadInt32(1580)] = EmbeddedData.ReadDouble(1584);
            result[EmbeddedData.ReadInt32(1592)] = EmbeddedData.ReadDouble(1596);
            result[EmbeddedData.ReadInt32(1604)] = EmbeddedData.ReadDouble(1608);
            result[EmbeddedData.ReadInt32(1616)] = EmbeddedData.ReadDouble(1620);
            result[EmbeddedData.ReadInt32(1628)] = EmbeddedData.ReadDouble(1632);
            return result;
        }
        
        /// <summary>
        /// The angle is recomputed as atan2(b, a), in radians between −π and π, so it reflects
        /// whichever branch of Solve ran.
        /// </summary>
        public double[] ToParameters() {
            double[] result = new double[EmbeddedData.ReadInt32(1640)];
            result[EmbeddedData.ReadInt32(1644)] = offsetX;
            result[EmbeddedData.ReadInt32(1648)] = offsetY;
            result[EmbeddedData.ReadInt32(1652)] = Math.Atan2(coefficientB, coefficientA);
            result[EmbeddedData.ReadInt32(1656)] = scale;
            return result;
        }
    }
}
