/*
 * Adjusts point coordinates by iterative least squares from three kinds of observation: a
 * distance-style kind, a three-point angle and a two-point direction. It then derives accuracy
 * measures for each adjustable point. Callers register points and observations through the Add
 * methods and then call Solve. Solve reorders both lists and builds the weights. On each pass it
 * rebuilds the design matrix and misclosure vector from the current coordinates and solves the
 * normal equations. It then either adds the corrections or, once they are small, computes
 * residuals, Sigma0 and error ellipses. Almost every count, flag, threshold and scale factor is
 * read from EmbeddedData rather than written as a literal.
 */
using System;
using System.Collections.Generic;

namespace Geodesy {
    public class SketchSolver {
        private const int Offset = 50;
        /// <summary>
        /// Drives DegreesOfFreedom and the column count of the design matrix; it starts from
        /// EmbeddedData in Reset and grows only through AddPoint, not AddLinkedPoint.
        /// </summary>
        private int PointCount;
        private int LinkedPointCount;
        /// <summary>
        /// List position, not Node.Index, selects a point's columns in the design matrix and its
        /// block in the cofactor matrix.
        /// </summary>
        private List<Node> Points;
        /// <summary>
        /// List position selects the row in the design matrix, misclosure vector and weight matrix,
        /// so all three must be built after SortObservations has settled the order.
        /// </summary>
        private List<SketchConstraint> Observations;
        /// <summary>
        /// After a successful Solve this holds the a posteriori standard deviation, exposed through
        /// StepSize; Reset and Solve first reload it from EmbeddedData.
        /// </summary>
        private double Sigma0;
        /// <summary>
        /// Set from the loop counter of the converging pass plus a value read from EmbeddedData,
        /// and exposed through ResultIndex.
        /// </summary>
        private int Iterations;

        public SketchSolver() {
            // The lists are created before Reset because Reset clears them and would otherwise
            // dereference null.
            Points = new List<Node>();
            Observations = new List<SketchConstraint>();
            Reset();
        }

        /// <summary>
        /// Restores counters and result fields from EmbeddedData and empties both lists, so Node
        /// and SketchConstraint objects handed out earlier no longer take part in a solve.
        /// </summary>
        public void Reset() {
            PointCount = EmbeddedData.ReadInt32(152);
            LinkedPointCount = EmbeddedData.ReadInt32(156);
            Points.Clear();
            Observations.Clear();
            Sigma0 = EmbeddedData.ReadDouble(160);
            Iterations = EmbeddedData.ReadInt32(168);
        }

        /// <summary>
        /// Appends an unnamed point; the first Node argument is a flag read from EmbeddedData, and
        /// PointCount grows by a value read from EmbeddedData.
        /// </summary>
        public Node AddPoint(int index, double easting, double northing) {
            Node point = new Node(EmbeddedData.ReadInt32(172) != 0, index, "", easting, northing);
            Points.Add(point);
            PointCount += EmbeddedData.ReadInt32(176);
            return point;
        }

        /// <summary>
        /// Same as the unnamed overload but stores the given name; its flag and increment come from
        /// their own EmbeddedData offsets.
        /// </summary>
        public Node AddPoint(int index, string name, double easting, double northing) {
            Node point = new Node(EmbeddedData.ReadInt32(180) != 0, index, name, easting, northing);
            Points.Add(point);
            PointCount += EmbeddedData.ReadInt32(184);
            return point;
        }

        /// <summary>
        /// Goes into the same Points list as AddPoint, so the point is still found by
        /// GetPointDataIndexByIndex and gets columns by position, but only LinkedPointCount grows,
        /// leaving DegreesOfFreedom unchanged.
        /// </summary>
        public Node AddLinkedPoint(int index, double easting, double northing) {
            Node point = new Node(EmbeddedData.ReadInt32(188) != 0, index, "", easting, northing);
            Points.Add(point);
            LinkedPointCount += EmbeddedData.ReadInt32(192);
            return point;
        }

        /// <summary>
        /// Named variant of the overload above, with its own EmbeddedData offsets for the flag and
        /// increment.
        /// </summary>
        public Node AddLinkedPoint(int index, string name, double easting, double northing) {
            Node point = new Node(EmbeddedData.ReadInt32(196) != 0, index, name, easting, northing);
            Points.Add(point);
            LinkedPointCount += EmbeddedData.ReadInt32(200);
            return point;
        }

        /// <summary>
        /// Both the direction and the deviation are passed through NumberParser.RangeAngle here.
        /// </summary>
        public SketchConstraint AddConstraint2(int fromIndex, int toIndex, double direction, double deviation) {
            // The type and the slot that the three-point overload fills with centerIndex are both
            // read from EmbeddedData, so the constraint carries only the caller's from and to
            // indices.
            direction = NumberParser.RangeAngle(direction);
            deviation = NumberParser.RangeAngle(deviation);
            SketchConstraint observation = new SketchConstraint((CoordinateOrder)EmbeddedData.ReadInt32(204), EmbeddedData.ReadInt32(208), fromIndex, toIndex, direction, deviation);
            Observations.Add(observation);
            return observation;
        }

        /// <summary>
        /// The type is read from EmbeddedData, and the angle is stored as given, with no RangeAngle
        /// call, unlike AddConstraint2.
        /// </summary>
        public SketchConstraint AddConstraint(int centerIndex, int fromIndex, int toIndex, double angle, double deviation) {
            SketchConstraint observation = new SketchConstraint((CoordinateOrder)EmbeddedData.ReadInt32(212), centerIndex, fromIndex, toIndex, angle, deviation);
            Observations.Add(observation);
            return observation;
        }

        /// <summary>
        /// Same argument layout as AddConstraint2, but distance and deviation are stored
        /// unnormalized; the type and the middle point slot come from EmbeddedData.
        /// </summary>
        public SketchConstraint AddConstraint(int fromIndex, int toIndex, double distance, double deviation) {
            SketchConstraint observation = new SketchConstraint((CoordinateOrder)EmbeddedData.ReadInt32(216), EmbeddedData.ReadInt32(220), fromIndex, toIndex, distance, deviation);
            Observations.Add(observation);
            return observation;
        }

        public int DegreesOfFreedom {
            get {
                // Observation count minus PointCount times a factor k read from EmbeddedData; with
                // 10 observations and PointCount 3 the result is 10 - 3k, and it goes negative
                // when there are too few observations.
                return Observations.Count - PointCount * EmbeddedData.ReadInt32(224);
            }
        }

        public double StepSize {
            get {
                // After a converged Solve this is the standard deviation of unit weight from
                // CorrectPointDataBy.
                return Sigma0;
            }
        }

        public int ResultIndex {
            get {
                // Solve changes this only when the corrections converge; otherwise it keeps the
                // value Solve loaded from EmbeddedData.
                return Iterations;
            }
        }

        /// <summary>
        /// Returns whether accuracy measures were computed. The flag, Iterations and Sigma0 are
        /// reloaded from EmbeddedData first, so a failed or skipped solve leaves those values.
        /// Nothing runs when DegreesOfFreedom is below a threshold read from EmbeddedData.
        /// </summary>
        public bool Solve(bool useWeights) {
            bool suc = EmbeddedData.ReadInt32(228) != 0;
            Iterations = EmbeddedData.ReadInt32(232);
            Sigma0 = EmbeddedData.ReadDouble(236);
            if (DegreesOfFreedom >= EmbeddedData.ReadInt32(244)) {
                // Any exception thrown inside is swallowed, so callers see only the returned flag.
                try {
                    // Both reorderings rewrite the contents of existing objects rather than list
                    // entries, so references returned by the Add methods may hold other entries'
                    // data afterwards; they must run before any matrix is filled by position.
                    MoveFreePointsToFront();
                    SortObservations();
                    Matrix weightMatrix = null;
                    if (useWeights) {
                        // Square in the observation count, with an initial value read from
                        // EmbeddedData; GetVarianceVector then overwrites only the diagonal.
                        weightMatrix = new Matrix(Observations.Count, Observations.Count, EmbeddedData.ReadDouble(248));
                        // A zero or negative deviation switches weighting off for the normal
                        // equations and for CorrectPointDataBy.
                        useWeights = GetVarianceVector(weightMatrix);
                    }
                    // Allocated once; each pass overwrites only the cells of adjustable points, so
                    // cells for points with IsFixed set keep what the constructor stored.
                    Matrix leftSide = new Matrix(Observations.Count, PointCount * EmbeddedData.ReadInt32(256));
                    // One column of misclosures, one row per observation.
                    Matrix rightSide = new Matrix(Observations.Count, EmbeddedData.ReadInt32(260));
                    Matrix transposed, normalMatrix, solution;
                    // Loop bounds and step come from EmbeddedData; if no pass converges, suc keeps
                    // its initial value and the coordinates hold every correction applied so far.
                    for (int i = EmbeddedData.ReadInt32(264); i < EmbeddedData.ReadInt32(276); i += EmbeddedData.ReadInt32(272)) {
                        // A failed fill, from an observation naming an index not in Points, ends
                        // the iteration with suc unchanged.
                        if (!FillLeftSide(leftSide)) {
                            break;
                        }
                        if (!FillRightSide(rightSide)) {
                            break;
                        }
                        // The next steps form x = inverse(A^T W A) A^T W l, or inverse(A^T A) A^T
                        // l when weighting is off; normalMatrix keeps A^T W A for the cofactor
                        // step.
                        transposed = leftSide.Transpose();
                        if (useWeights) {
                            normalMatrix = transposed.Multiply(weightMatrix);
                        } else {
                            normalMatrix = transposed;
                        }
                        normalMatrix = normalMatrix.Multiply(leftSide);
                        solution = normalMatrix.Inverted().Multiply(transposed);
                        if (useWeights) {
                            solution = solution.Multiply(weightMatrix);
                        }
                        solution = solution.Multiply(rightSide);
                        // Once every correction is below the threshold, this last solution is used
                        // only for residuals and is not added to the coordinates.
                        if (EstimatedPointDataOK(solution)) {
                            suc = CorrectPointDataBy(leftSide, solution, rightSide, useWeights ? weightMatrix : null, normalMatrix);
                            Iterations = i + EmbeddedData.ReadInt32(268);
                            break;
                        }
                        // Otherwise the corrections are added and the next pass relinearizes
                        // around the moved coordinates.
                        AddToPointDataToBePoned(solution);
                    }
                } catch {
                }
            }
            return suc;
        }

        /// <summary>
        /// Scans one column, whose index is read from EmbeddedData, from a start row with a step
        /// that are also read from it. It returns the initial flag unless some element's absolute
        /// value reaches the threshold; the first such element stops the scan.
        /// </summary>
        private bool EstimatedPointDataOK(Matrix solution) {
            bool suc = EmbeddedData.ReadInt32(280) != 0;
            int ii = EmbeddedData.ReadInt32(284);
            while (ii < solution.RowCount) {
                if (Math.Abs(solution.GetElement(ii, EmbeddedData.ReadInt32(288))) >= EmbeddedData.ReadDouble(292)) {
                    suc = EmbeddedData.ReadInt32(300) != 0;
                    break;
                }
                ii += EmbeddedData.ReadInt32(304);
            }
            return suc;
        }

        /// <summary>
        /// The Easting correction of the point at list position p sits at row p times a factor, and
        /// the Northing one at that row plus an offset, matching the columns FillLeftSide writes;
        /// points with IsFixed set are skipped.
        /// </summary>
        private void AddToPointDataToBePoned(Matrix solution) {
            Node point;
            int ii = EmbeddedData.ReadInt32(308);
            while (ii < Points.Count) {
                point = Points[ii];
                if (!point.IsFixed) {
                    point.Easting = point.Easting + solution.GetElement(ii * EmbeddedData.ReadInt32(312), EmbeddedData.ReadInt32(316));
                    point.Northing = point.Northing + solution.GetElement(ii * EmbeddedData.ReadInt32(320) + EmbeddedData.ReadInt32(324), EmbeddedData.ReadInt32(328));
                }
                ii += EmbeddedData.ReadInt32(332);
            }
        }

        /// <summary>
        /// Writes one diagonal weight per observation in list order: a constant over the squared
        /// deviation, so halving a deviation quadruples the weight. At or below the threshold the
        /// entry gets a constant and the flag is set, but the loop continues so every diagonal
        /// entry is written.
        /// </summary>
        private bool GetVarianceVector(Matrix weightMatrix) {
            bool suc = EmbeddedData.ReadInt32(336) != 0;
            SketchConstraint observation;
            for (int ii = EmbeddedData.ReadInt32(340); ii < Observations.Count; ii += EmbeddedData.ReadInt32(372)) {
                observation = Observations[ii];
                if (observation.Deviation > EmbeddedData.ReadDouble(344)) {
                    weightMatrix.SetElement(ii, ii, EmbeddedData.ReadDouble(352) / (observation.Deviation * observation.Deviation));
                } else {
                    weightMatrix.SetElement(ii, ii, EmbeddedData.ReadDouble(360));
                    suc = EmbeddedData.ReadInt32(368) != 0;
                }
            }
            return suc;
        }

        /// <summary>
        /// Writes the partial derivatives of each observation with respect to the Easting and
        /// Northing of every adjustable point it names. Observations whose Type matches no branch
        /// leave their row untouched. An unknown point index stops the scan and returns a flag from
        /// EmbeddedData.
        /// </summary>
        private bool FillLeftSide(Matrix leftSide) {
            bool suc = EmbeddedData.ReadInt32(376) != 0;
            int ccRow, clRow, crRow;
            double dist, crDist, ccDist;
            SketchConstraint observation;
            Node ccPointData, clPointData, crPointData;
            int ii = EmbeddedData.ReadInt32(380);
            while (ii < Observations.Count) {
                observation = Observations[ii];
                // Default type uses distance partials: for points (0,0) and (3,4), dist is 5, so
                // the first point gets -0.6 and -0.8 and the second +0.6 and +0.8.
                if (observation.Type == default(CoordinateOrder)) {
                    clRow = GetPointDataIndexByIndex(observation.PointCLIndex, out clPointData);
                    crRow = GetPointDataIndexByIndex(observation.PointCRIndex, out crPointData);
                    if (clRow >= EmbeddedData.ReadInt32(384) && crRow >= EmbeddedData.ReadInt32(388)) {
                        // Two coincident points give a zero dist, and the division then puts
                        // infinities or NaN into the row.
                        dist = Geometry.GeometryTools.Distance(clPointData.Easting, clPointData.Northing, crPointData.Easting, crPointData.Northing);
                        if (!clPointData.IsFixed) {
                            leftSide.SetElement(ii, clRow * EmbeddedData.ReadInt32(392), (clPointData.Easting - crPointData.Easting) / dist);
                            leftSide.SetElement(ii, clRow * EmbeddedData.ReadInt32(396) + EmbeddedData.ReadInt32(400), (clPointData.Northing - crPointData.Northing) / dist);
                        }
                        if (!crPointData.IsFixed) {
                            leftSide.SetElement(ii, crRow * EmbeddedData.ReadInt32(404), (crPointData.Easting - clPointData.Easting) / dist);
                            leftSide.SetElement(ii, crRow * EmbeddedData.ReadInt32(408) + EmbeddedData.ReadInt32(412), (crPointData.Northing - clPointData.Northing) / dist);
                        }
                    } else {
                        suc = EmbeddedData.ReadInt32(416) != 0;
                        break;
                    }
                } else if ((int)observation.Type == EmbeddedData.ReadInt32(420)) {
                    ccRow = GetPointDataIndexByIndex(observation.PointCCIndex, out ccPointData);
                    clRow = GetPointDataIndexByIndex(observation.PointCLIndex, out clPointData);
                    crRow = GetPointDataIndexByIndex(observation.PointCRIndex, out crPointData);
                    if (ccRow >= EmbeddedData.ReadInt32(424) && clRow >= EmbeddedData.ReadInt32(428) && crRow >= EmbeddedData.ReadInt32(432)) {
                        if (!ccPointData.IsFixed) {
                            // These sums of powers of coordinate differences use an exponent and
                            // scale factors read from EmbeddedData; they are recomputed per branch
                            // because any end may be skipped when its point has IsFixed set.
                            ccDist = Math.Pow(ccPointData.Easting - clPointData.Easting, EmbeddedData.ReadDouble(436)) + Math.Pow(ccPointData.Northing - clPointData.Northing, EmbeddedData.ReadDouble(444));
                            leftSide.SetElement(ii, ccRow * EmbeddedData.ReadInt32(452), (clPointData.Northing - ccPointData.Northing) / ccDist * EmbeddedData.ReadDouble(456));
                            leftSide.SetElement(ii, ccRow * EmbeddedData.ReadInt32(464) + EmbeddedData.ReadInt32(468), (ccPointData.Easting - clPointData.Easting) / ccDist * EmbeddedData.ReadDouble(472));
                        }
                        if (!clPointData.IsFixed) {
                            ccDist = Math.Pow(ccPointData.Easting - clPointData.Easting, EmbeddedData.ReadDouble(480)) + Math.Pow(ccPointData.Northing - clPointData.Northing, EmbeddedData.ReadDouble(488));
                            crDist = Math.Pow(crPointData.Easting - clPointData.Easting, EmbeddedData.ReadDouble(496)) + Math.Pow(crPointData.Northing - clPointData.Northing, EmbeddedData.ReadDouble(504));
                            leftSide.SetElement(ii, clRow * EmbeddedData.ReadInt32(512), ((clPointData.Northing - crPointData.Northing) / crDist - (clPointData.Northing - ccPointData.Northing) / ccDist) * EmbeddedData.ReadDouble(516));
                            leftSide.SetElement(ii, clRow * EmbeddedData.ReadInt32(524) + EmbeddedData.ReadInt32(528), ((crPointData.Easting - clPointData.Easting) / crDist - (ccPointData.Easting - clPointData.Easting) / ccDist) * EmbeddedData.ReadDouble(532));
                        }
                        if (!crPointData.IsFixed) {
                            crDist = Math.Pow(crPointData.Easting - clPointData.Easting, EmbeddedData.ReadDouble(540)) + Math.Pow(crPointData.Northing - clPointData.Northing, EmbeddedData.ReadDouble(548));
                            leftSide.SetElement(ii, crRow * EmbeddedData.ReadInt32(556), (crPointData.Northing - clPointData.Northing) / crDist * EmbeddedData.ReadDouble(560));
                            leftSide.SetElement(ii, crRow * EmbeddedData.ReadInt32(568) + EmbeddedData.ReadInt32(572), (clPointData.Easting - crPointData.Easting) / crDist * EmbeddedData.ReadDouble(576));
                        }
                    } else {
                        suc = EmbeddedData.ReadInt32(584) != 0;
                        break;
                    }
                } else if ((int)observation.Type == EmbeddedData.ReadInt32(588)) {
                    clRow = GetPointDataIndexByIndex(observation.PointCLIndex, out clPointData);
                    crRow = GetPointDataIndexByIndex(observation.PointCRIndex, out crPointData);
                    if (clRow >= EmbeddedData.ReadInt32(592) && crRow >= EmbeddedData.ReadInt32(596)) {
                        if (!clPointData.IsFixed) {
                            crDist = Math.Pow(clPointData.Easting - crPointData.Easting, EmbeddedData.ReadDouble(600)) + Math.Pow(clPointData.Northing - crPointData.Northing, EmbeddedData.ReadDouble(608));
                            leftSide.SetElement(ii, clRow * EmbeddedData.ReadInt32(616), (clPointData.Northing - crPointData.Northing) / crDist * EmbeddedData.ReadDouble(620));
                            leftSide.SetElement(ii, clRow * EmbeddedData.ReadInt32(628) + EmbeddedData.ReadInt32(632), (crPointData.Easting - clPointData.Easting) / crDist * EmbeddedData.ReadDouble(636));
                        }
                        if (!crPointData.IsFixed) {
                            crDist = Math.Pow(clPointData.Easting - crPointData.Easting, EmbeddedData.ReadDouble(644)) + Math.Pow(clPointData.Northing - crPointData.Northing, EmbeddedData.ReadDouble(652));
                            leftSide.SetElement(ii, crRow * EmbeddedData.ReadInt32(660), (crPointData.Northing - clPointData.Northing) / crDist * EmbeddedData.ReadDouble(664));
                            leftSide.SetElement(ii, crRow * EmbeddedData.ReadInt32(672) + EmbeddedData.ReadInt32(676), (clPointData.Easting - crPointData.Easting) / crDist * EmbeddedData.ReadDouble(680));
                        }
                    } else {
                        suc = EmbeddedData.ReadInt32(688) != 0;
                        break;
                    }
                }
                ii += EmbeddedData.ReadInt32(692);
            }
            return suc;
        }

        /// <summary>
        /// Builds observed minus computed from the current coordinates, using the same row order
        /// and the same not-found handling as FillLeftSide.
        /// </summary>
        private bool FillRightSide(Matrix rightSide) {
            bool suc = EmbeddedData.ReadInt32(696) != 0;
            int clRow, crRow;
            double a, observed, computed;
            SketchConstraint observation;
            Node ccPointData, clPointData, crPointData;
            int ii = EmbeddedData.ReadInt32(700);
            while (ii < Observations.Count) {
                observation = Observations[ii];
                if (observation.Type == default(CoordinateOrder)) {
                    clRow = GetPointDataIndexByIndex(observation.PointCLIndex, out clPointData);
                    crRow = GetPointDataIndexByIndex(observation.PointCRIndex, out crPointData);
                    if (clRow >= EmbeddedData.ReadInt32(704) && crRow >= EmbeddedData.ReadInt32(708)) {
                        // Points (0,0) and (3,4) with a stored value of 5.02 give 0.02.
                        rightSide.SetElement(ii, EmbeddedData.ReadInt32(712), observation.Value - Geometry.GeometryTools.Distance(clPointData.Easting, clPointData.Northing, crPointData.Easting, crPointData.Northing));
                    } else {
                        suc = EmbeddedData.ReadInt32(716) != 0;
                        break;
                    }
                } else if ((int)observation.Type == EmbeddedData.ReadInt32(720)) {
                    int ccRow = GetPointDataIndexByIndex(observation.PointCCIndex, out ccPointData);
                    clRow = GetPointDataIndexByIndex(observation.PointCLIndex, out clPointData);
                    crRow = GetPointDataIndexByIndex(observation.PointCRIndex, out crPointData);
                    if (ccRow >= EmbeddedData.ReadInt32(724) && clRow >= EmbeddedData.ReadInt32(728) && crRow >= EmbeddedData.ReadInt32(732)) {
                        // Atan2(dEasting, dNorthing) measures from the Northing axis toward
                        // Easting, so a point due east gives pi/2. The angle is the azimuth to the
                        // PointCR point minus the azimuth to the PointCC point, normalized in a
                        // unit read from EmbeddedData.
                        a = Math.Atan2(crPointData.Easting - clPointData.Easting, crPointData.Northing - clPointData.Northing) - Math.Atan2(ccPointData.Easting - clPointData.Easting, ccPointData.Northing - clPointData.Northing);
                        a = AngleConversions.RangeAngle(a, (AngleUnit)EmbeddedData.ReadInt32(736));
                        observed = observation.Value;
                        computed = a;
                        // When the two differ by more than a threshold, one side is shifted by a
                        // constant: observed if it exceeds its bound, otherwise computed if it
                        // exceeds its own, so at most one side moves.
                        if (Math.Abs(observed - computed) > EmbeddedData.ReadDouble(740)) {
                            if (observed > EmbeddedData.ReadDouble(748)) {
                                observed -= EmbeddedData.ReadDouble(756);
                            } else if (computed > EmbeddedData.ReadDouble(764)) {
                                computed -= EmbeddedData.ReadDouble(772);
                            }
                        }
                        // The difference is scaled by a factor read from EmbeddedData before it is
                        // stored.
                        rightSide.SetElement(ii, EmbeddedData.ReadInt32(780), (observed - computed) * EmbeddedData.ReadDouble(784));
                    } else {
                        suc = EmbeddedData.ReadInt32(792) != 0;
                        break;
                    }
                } else if ((int)observation.Type == EmbeddedData.ReadInt32(796)) {
                    clRow = GetPointDataIndexByIndex(observation.PointCLIndex, out clPointData);
                    crRow = GetPointDataIndexByIndex(observation.PointCRIndex, out crPointData);
                    if (clRow >= EmbeddedData.ReadInt32(800) && crRow >= EmbeddedData.ReadInt32(804)) {
                        // Azimuth from the PointCL point to the PointCR point; the check below
                        // reuses the angle branch's EmbeddedData thresholds and shift.
                        a = Math.Atan2(crPointData.Easting - clPointData.Easting, crPointData.Northing - clPointData.Northing);
                        a = AngleConversions.RangeAngle(a, (AngleUnit)EmbeddedData.ReadInt32(808));
                        observed = observation.Value;
                        computed = a;
                        if (Math.Abs(observed - computed) > EmbeddedData.ReadDouble(740)) {
                            if (observed > EmbeddedData.ReadDouble(748)) {
                                observed -= EmbeddedData.ReadDouble(756);
                            } else if (computed > EmbeddedData.ReadDouble(764)) {
                                computed -= EmbeddedData.ReadDouble(772);
                            }
                        }
                        rightSide.SetElement(ii, EmbeddedData.ReadInt32(812), (observed - computed) * EmbeddedData.ReadDouble(816));
                    } else {
                        suc = EmbeddedData.ReadInt32(824) != 0;
                        break;
                    }
                }
                ii += EmbeddedData.ReadInt32(828);
            }
            return suc;
        }

        /// <summary>
        /// Residuals v = A x - l use the final corrections; Sigma0 starts as v^T W v, or v^T v when
        /// weightMatrix is null. Per-point results are written only when that sum is a number.
        /// </summary>
        private bool CorrectPointDataBy(Matrix leftSide, Matrix solution, Matrix rightSide, Matrix weightMatrix, Matrix normalMatrix) {
            bool suc = EmbeddedData.ReadInt32(832) != 0;
            Matrix v = leftSide.Multiply(solution).Subtract(rightSide);
            if (!ReferenceEquals(weightMatrix, null)) {
                Sigma0 = v.Transpose().Multiply(weightMatrix).Multiply(v).GetElement(EmbeddedData.ReadInt32(836), EmbeddedData.ReadInt32(840));
            } else {
                Sigma0 = v.Transpose().Multiply(v).GetElement(EmbeddedData.ReadInt32(844), EmbeddedData.ReadInt32(848));
            }
            // NaN passes through Math.Abs unchanged, so a NaN sum skips all point updates and
            // returns the initial flag.
            if (!double.IsNaN(Math.Abs(Sigma0))) {
                if (DegreesOfFreedom > EmbeddedData.ReadInt32(852)) {
                    // A sum of 0.08 over 8 degrees of freedom gives sqrt(0.01) = 0.1.
                    Sigma0 = Math.Sqrt(Sigma0 / DegreesOfFreedom);
                } else {
                    Sigma0 = EmbeddedData.ReadDouble(856);
                }
                // The normal matrix is inverted again to get the cofactor matrix, whose diagonal
                // blocks sit at the same positions as each point's design-matrix columns.
                Matrix cofactor = normalMatrix.Inverted();
                double t, qMajor, qMinor;
                Node point;
                int ii = EmbeddedData.ReadInt32(864);
                while (ii < Points.Count) {
                    point = Points[ii];
                    if (!point.IsFixed) {
                        // Each coordinate's standard deviation is Sigma0 times the square root of
                        // its diagonal cofactor.
                        point.SigmaEasting = Sigma0 * Math.Sqrt(cofactor.GetElement(ii * EmbeddedData.ReadInt32(868), ii * EmbeddedData.ReadInt32(872)));
                        point.SigmaNorthing = Sigma0 * Math.Sqrt(cofactor.GetElement(ii * EmbeddedData.ReadInt32(876) + EmbeddedData.ReadInt32(880), ii * EmbeddedData.ReadInt32(884) + EmbeddedData.ReadInt32(888)));
                        // t divides the Easting-Northing cross cofactor by the difference of the
                        // two diagonals; equal diagonals give infinity, which Math.Atan maps to
                        // pi/2, or NaN when the cross term is also zero.
                        t = EmbeddedData.ReadDouble(892) * cofactor.GetElement(ii * EmbeddedData.ReadInt32(900), ii * EmbeddedData.ReadInt32(904) + EmbeddedData.ReadInt32(908)) / (cofactor.GetElement(ii * EmbeddedData.ReadInt32(912) + EmbeddedData.ReadInt32(916), ii * EmbeddedData.ReadInt32(920) + EmbeddedData.ReadInt32(924)) - cofactor.GetElement(ii * EmbeddedData.ReadInt32(928), ii * EmbeddedData.ReadInt32(932)));
                        point.EllipseAngle = Math.Atan(t) / EmbeddedData.ReadDouble(936);
                        // qMajor and qMinor rotate the point's cofactor block by EllipseAngle, and
                        // a negative value would make the square root below NaN.
                        qMajor = cofactor.GetElement(ii * EmbeddedData.ReadInt32(944), ii * EmbeddedData.ReadInt32(948)) * Math.Sin(point.EllipseAngle) * Math.Sin(point.EllipseAngle) + EmbeddedData.ReadDouble(952) * cofactor.GetElement(ii * EmbeddedData.ReadInt32(960), ii * EmbeddedData.ReadInt32(964) + EmbeddedData.ReadInt32(968)) * Math.Cos(point.EllipseAngle) * Math.Sin(point.EllipseAngle) + cofactor.GetElement(ii * EmbeddedData.ReadInt32(972) + EmbeddedData.ReadInt32(976), ii * EmbeddedData.ReadInt32(980) + EmbeddedData.ReadInt32(984)) * Math.Cos(point.EllipseAngle) * Math.Cos(point.EllipseAngle);
                        qMinor = cofactor.GetElement(ii * EmbeddedData.ReadInt32(988), ii * EmbeddedData.ReadInt32(992)) * Math.Cos(point.EllipseAngle) * Math.Cos(point.EllipseAngle) - EmbeddedData.ReadDouble(996) * cofactor.GetElement(ii * EmbeddedData.ReadInt32(1004), ii * EmbeddedData.ReadInt32(1008) + EmbeddedData.ReadInt32(1012)) * Math.Cos(point.EllipseAngle) * Math.Sin(point.EllipseAngle) + cofactor.GetElement(ii * EmbeddedData.ReadInt32(1016) + EmbeddedData.ReadInt32(1020), ii * EmbeddedData.ReadInt32(1024) + EmbeddedData.ReadInt32(1028)) * Math.Sin(point.EllipseAngle) * Math.Sin(point.EllipseAngle);
                        point.SemiMajorAxis = Sigma0 * Math.Sqrt(qMajor);
                        point.SemiMinorAxis = Sigma0 * Math.Sqrt(qMinor);
                    }
                    ii += EmbeddedData.ReadInt32(1032);
                }
                // Success is reported only after every adjustable point has been processed.
                suc = EmbeddedData.ReadInt32(1036) != 0;
            }
            return suc;
        }

        /// <summary>
        /// Linear search for the first Node whose Index equals id, returning its list position and
        /// the Node; with no match it returns the start value from EmbeddedData and null, and with
        /// duplicate indices only the first is found.
        /// </summary>
        private int GetPointDataIndexByIndex(int id, out Node pointData) {
            int suc = EmbeddedData.ReadInt32(1040);
            pointData = null;
            Node point;
            int ii = EmbeddedData.ReadInt32(1044);
            while (ii < Points.Count) {
                point = Points[ii];
                if (point.Index == id) {
                    pointData = point;
                    suc = ii;
                    break;
                }
                ii += EmbeddedData.ReadInt32(1048);
            }
            return suc;
        }

        /// <summary>
        /// While the node at a position has IsFixed set, its contents are exchanged with a later
        /// node without it, gathering adjustable points at the front; after a swap, point reflects
        /// the new content, so later candidates are left alone.
        /// </summary>
        private void MoveFreePointsToFront() {
            Node point, pointX;
            int i = EmbeddedData.ReadInt32(1052);
            while (i < Points.Count - EmbeddedData.ReadInt32(1068)) {
                point = Points[i];
                int j = i + EmbeddedData.ReadInt32(1056);
                while (j < Points.Count) {
                    pointX = Points[j];
                    if (point.IsFixed) {
                        if (!pointX.IsFixed) {
                            SwapPoints(point, pointX);
                        }
                    }
                    j += EmbeddedData.ReadInt32(1060);
                }
                i += EmbeddedData.ReadInt32(1064);
            }
        }

        /// <summary>
        /// Exchanges Index, Name, IsFixed, IsElimated, Code, Easting and Northing; other fields,
        /// such as the sigma and ellipse results, stay with the object.
        /// </summary>
        private void SwapPoints(Node pA, Node pB) {
            Node tmpPoint = new Node();
            tmpPoint.Index = pA.Index;
            tmpPoint.Name = pA.Name;
            tmpPoint.IsFixed = pA.IsFixed;
            tmpPoint.IsElimated = pA.IsElimated;
            tmpPoint.Code = pA.Code;
            tmpPoint.Easting = pA.Easting;
            tmpPoint.Northing = pA.Northing;
            pA.Index = pB.Index;
            pA.Name = pB.Name;
            pA.IsFixed = pB.IsFixed;
            pA.IsElimated = pB.IsElimated;
            pA.Code = pB.Code;
            pA.Easting = pB.Easting;
            pA.Northing = pB.Northing;
            pB.Index = tmpPoint.Index;
            pB.Name = tmpPoint.Name;
            pB.IsFixed = tmpPoint.IsFixed;
            pB.IsElimated = tmpPoint.IsElimated;
            pB.Code = tmpPoint.Code;
            pB.Easting = tmpPoint.Easting;
            pB.Northing = tmpPoint.Northing;
        }

        /// <summary>
        /// Swaps contents when an earlier observation has one of two types read from EmbeddedData
        /// and a later one has the default type, or when a third and fourth read type meet. Since
        /// observation keeps pointing at the same object, later comparisons see the swapped-in
        /// content.
        /// </summary>
        private void SortObservations() {
            SketchConstraint observation, observationX;
            int i = EmbeddedData.ReadInt32(1072);
            while (i < Observations.Count - EmbeddedData.ReadInt32(1104)) {
                observation = Observations[i];
                int j = i + EmbeddedData.ReadInt32(1076);
                while (j < Observations.Count) {
                    observationX = Observations[j];
                    if ((int)observation.Type == EmbeddedData.ReadInt32(1080) && observationX.Type == default(CoordinateOrder)) {
                        SwapObservations(observation, observationX);
                    } else if ((int)observation.Type == EmbeddedData.ReadInt32(1084) && observationX.Type == default(CoordinateOrder)) {
                        SwapObservations(observation, observationX);
                    } else if ((int)observation.Type == EmbeddedData.ReadInt32(1088) && (int)observationX.Type == EmbeddedData.ReadInt32(1092)) {
                        SwapObservations(observation, observationX);
                    }
                    j += EmbeddedData.ReadInt32(1096);
                }
                i += EmbeddedData.ReadInt32(1100);
            }
        }

        /// <summary>
        /// Every field the solver reads moves together, so each observation's point indices, value
        /// and deviation, and therefore its weight and misclosure, stay consistent.
        /// </summary>
        private void SwapObservations(SketchConstraint pA, SketchConstraint pB) {
            SketchConstraint tmpObservation = new SketchConstraint();
            tmpObservation.Type = pA.Type;
            tmpObservation.PointCLIndex = pA.PointCLIndex;
            tmpObservation.PointCCIndex = pA.PointCCIndex;
            tmpObservation.PointCRIndex = pA.PointCRIndex;
            tmpObservation.Value = pA.Value;
            tmpObservation.Deviation = pA.Deviation;
            pA.Type = pB.Type;
            pA.PointCLIndex = pB.PointCLIndex;
            pA.PointCCIndex = pB.PointCCIndex;
            pA.PointCRIndex = pB.PointCRIndex;
            pA.Value = pB.Value;
            pA.Deviation = pB.Deviation;
            pB.Type = tmpObservation.Type;
            pB.PointCLIndex = tmpObservation.PointCLIndex;
            pB.PointCCIndex = tmpObservation.PointCCIndex;
            pB.PointCRIndex = tmpObservation.PointCRIndex;
            pB.Value = tmpObservation.Value;
            pB.Deviation = tmpObservation.Deviation;
        }
    }
}
