/*
 * Adjusts the coordinates of primary nodes by iterative least squares against observations stored
 * as secondary nodes. Callers Reset, add primaries and secondaries, then call TrySolve. Each
 * secondary names a primary through its Index, and FindPrimary resolves that to a list position,
 * which fixes the primary's columns in the design matrix and rows in the correction vector. Each
 * iteration rebuilds the design matrix and misclosure vector from current coordinates and solves
 * the normal equations. It stops with accuracy figures once every correction is small, or else
 * adds the corrections to the non-fixed primaries and repeats.
 */
using System.Collections.Generic;
using System;
namespace Geodesy
{
	public class ModelSolver
	{
		private const int IterationLimit = 50;
		/// <summary>
		/// Counter raised by AddPrimary and used for matrix sizes and Surplus; it is kept apart
		/// from primaryNodes.Count, and only Reset sets it back.
		/// </summary>
		private int primaryCount;
		private List<Node> primaryNodes;
		private List<Node> secondaryNodes;
		public ModelSolver()
		{
			primaryNodes = new List<Node>();
			secondaryNodes = new List<Node>();
			Reset();
		}
		public void Reset()
		{
			primaryCount = EmbeddedData.ReadInt32(3440);
			primaryNodes.Clear();
			secondaryNodes.Clear();
		}
		public Node AddPrimary(double x, double y)
		{
			Node node = new Node(EmbeddedData.ReadInt32(3444) != 0, EmbeddedData.ReadInt32(3448), "", x, y);
			primaryNodes.Add(node);
			primaryCount += EmbeddedData.ReadInt32(3452);
			return node;
		}
		public Node AddSecondary(double x, double y)
		{
			Node node = new Node(EmbeddedData.ReadInt32(3456) != 0, EmbeddedData.ReadInt32(3460), "", x, y);
			secondaryNodes.Add(node);
			return node;
		}
		/// <summary>
		/// Redundancy of the adjustment: observations minus unknowns, each primary contributing a
		/// fixed number of unknowns. TrySolve needs it at or above an embedded minimum, and
		/// ComputeAccuracy divides by it.
		/// </summary>
		public int Surplus
		{
			get
			{
				return secondaryNodes.Count - primaryCount * EmbeddedData.ReadInt32(3464);
			}
		}
		public bool TrySolve()
		{
			// Stays at its embedded default when the surplus is too small, the loop ends without
			// convergence, a build step fails, or any exception inside is swallowed by the empty
			// catch.
			bool result = EmbeddedData.ReadInt32(3468) != 0;
			if (Surplus >= EmbeddedData.ReadInt32(3472))
			{
				try
				{
					// Always null here, so ComputeAccuracy takes its unweighted branch.
					Matrix weights = null;
					// Both matrices are allocated once and refilled on every iteration, with one
					// row per secondary node.
					Matrix design = new Matrix(secondaryNodes.Count, primaryCount * EmbeddedData.ReadInt32(3476));
					Matrix misclosure = new Matrix(secondaryNodes.Count, EmbeddedData.ReadInt32(3480));
					for (int i = EmbeddedData.ReadInt32(3484); i < EmbeddedData.ReadInt32(3492); i += EmbeddedData.ReadInt32(3488))
					{
						if (!BuildDesignMatrix(design))
						{
							break;
						}
						if (!BuildMisclosureVector(misclosure))
						{
							break;
						}
						Matrix transposed = design.Transpose();
						Matrix normal = transposed;
						normal = normal.Multiply(design);
						// Solves the normal equations, corrections = (A^T A)^-1 A^T l, giving a
						// column with one entry per unknown.
						Matrix corrections = normal.Inverse().Multiply(transposed);
						corrections = corrections.Multiply(misclosure);
						// On convergence the last, negligible corrections are used for accuracy
						// but not applied, so coordinates keep their previous values.
						if (IsConverged(corrections))
						{
							result = ComputeAccuracy(design, corrections, misclosure, weights, normal);
							break;
						}
						ApplyCorrections(corrections);
					}
				}
				catch
				{
				}
			}
			return result;
		}
		/// <summary>
		/// True only when every correction's magnitude is below the embedded tolerance; the first
		/// large one ends the scan.
		/// </summary>
		private bool IsConverged(Matrix corrections)
		{
			bool result = EmbeddedData.ReadInt32(3496) != 0;
			for (int i = EmbeddedData.ReadInt32(3500); i < corrections.RowCount; i += EmbeddedData.ReadInt32(3520))
			{
				if (Math.Abs(corrections.GetValue(i, EmbeddedData.ReadInt32(3504))) >= EmbeddedData.ReadDouble(3508))
				{
					result = (EmbeddedData.ReadInt32(3516) != 0);
					break;
				}
			}
			return result;
		}
		private void ApplyCorrections(Matrix corrections)
		{
			for (int i = EmbeddedData.ReadInt32(3524); i < primaryNodes.Count; i += EmbeddedData.ReadInt32(3548))
			{
				Node node = primaryNodes[i];
				// Fixed nodes are skipped but still own their rows, so correction indices stay
				// aligned with list positions.
				if (!node.IsFixed)
				{
					node.Easting = node.Easting + corrections.GetValue(i * EmbeddedData.ReadInt32(3528), EmbeddedData.ReadInt32(3532));
					node.Northing = node.Northing + corrections.GetValue(i * EmbeddedData.ReadInt32(3536) + EmbeddedData.ReadInt32(3540), EmbeddedData.ReadInt32(3544));
				}
			}
		}
		/// <summary>
		/// Writes two cells per secondary row, in the column pair of its primary; cells not written
		/// keep what the matrix held before. The returned flag never changes from its embedded
		/// value.
		/// </summary>
		private bool BuildDesignMatrix(Matrix design)
		{
			bool result = EmbeddedData.ReadInt32(3552) != 0;
			for (int i = EmbeddedData.ReadInt32(3556); i < secondaryNodes.Count; i += EmbeddedData.ReadInt32(3576))
			{
				Node node = secondaryNodes[i];
				Node primary;
				int index = FindPrimary(node.Index, out primary);
				design.SetValue(i, index * EmbeddedData.ReadInt32(3528) + EmbeddedData.ReadInt32(3560), -node.Easting);
				design.SetValue(i, index * EmbeddedData.ReadInt32(3528) + EmbeddedData.ReadInt32(3564), EmbeddedData.ReadDouble(3568));
			}
			return result;
		}
		private bool BuildMisclosureVector(Matrix misclosure)
		{
			bool result = EmbeddedData.ReadInt32(3580) != 0;
			for (int i = EmbeddedData.ReadInt32(3584); i < secondaryNodes.Count; i += EmbeddedData.ReadInt32(3592))
			{
				Node node = secondaryNodes[i];
				Node primary;
				FindPrimary(node.Index, out primary);
				// Uses the current primary coordinates, so misclosures shrink as corrections are
				// applied. An Index with no matching primary leaves primary null, and the
				// dereference throws, which TrySolve's catch turns into a failed solve.
				misclosure.SetValue(i, EmbeddedData.ReadInt32(3588), primary.Easting * node.Easting + primary.Northing - node.Northing);
			}
			return result;
		}
		private bool ComputeAccuracy(Matrix design, Matrix corrections, Matrix misclosure, Matrix weights, Matrix normal)
		{
			bool result = EmbeddedData.ReadInt32(3596) != 0;
			// Residuals v = A x - l from the final corrections.
			Matrix residuals = design.Multiply(corrections).Subtract(misclosure);
			double value;
			if (weights != null)
			{
				value = residuals.Transpose().Multiply(weights).Multiply(residuals).GetValue(EmbeddedData.ReadInt32(3600), EmbeddedData.ReadInt32(3604));
			}
			else
			{
				value = residuals.Transpose().Multiply(residuals).GetValue(EmbeddedData.ReadInt32(3608), EmbeddedData.ReadInt32(3612));
			}
			// A NaN sum of squares skips all accuracy output and leaves the default result.
			if (!double.IsNaN(Math.Abs(value)))
			{
				// Reference standard deviation is sqrt(v^T v / surplus); for example, a sum of 8
				// with a surplus of 2 gives 2. When the surplus is not above the embedded
				// threshold, an embedded fallback is used instead.
				if (Surplus > EmbeddedData.ReadInt32(3616))
				{
					value = Math.Sqrt(value / Surplus);
				}
				else
				{
					value = EmbeddedData.ReadDouble(3620);
				}
				// The diagonal of the inverse normal matrix gives each unknown's cofactor; scaled
				// by the reference deviation, it yields each non-fixed node's easting and northing
				// sigmas.
				Matrix cofactor = normal.Inverse();
				for (int i = EmbeddedData.ReadInt32(3628); i < primaryNodes.Count; i += EmbeddedData.ReadInt32(3656))
				{
					Node node = primaryNodes[i];
					if (!node.IsFixed)
					{
						node.SigmaEasting = value * Math.Sqrt(cofactor.GetValue(i * EmbeddedData.ReadInt32(3632), i * EmbeddedData.ReadInt32(3636)));
						node.SigmaNorthing = value * Math.Sqrt(cofactor.GetValue(i * EmbeddedData.ReadInt32(3640) + EmbeddedData.ReadInt32(3644), i * EmbeddedData.ReadInt32(3648) + EmbeddedData.ReadInt32(3652)));
					}
				}
				result = (EmbeddedData.ReadInt32(3660) != 0);
			}
			return result;
		}
		/// <summary>
		/// Linear search by Index that returns the list position and sets node; with no match it
		/// returns the embedded default and node stays null. Duplicate Index values resolve to the
		/// first.
		/// </summary>
		private int FindPrimary(int id, out Node node)
		{
			int result = EmbeddedData.ReadInt32(3664);
			node = null;
			for (int i = EmbeddedData.ReadInt32(3668); i < primaryNodes.Count; i += EmbeddedData.ReadInt32(3672))
			{
				Node candidate = primaryNodes[i];
				if (candidate.Index == id)
				{
					node = candidate;
					result = i;
					break;
				}
			}
			return result;
		}
	}
}
