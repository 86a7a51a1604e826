/*
 * Fits a transformation that carries three basis vectors onto three target vectors, and writes it
 * into this object's shared matrix field. It builds one augmented linear system. The coefficients
 * are the basis vectors' pairwise dot products, and the right-hand sides are each basis vector
 * dotted with each target. Gauss-Jordan elimination then solves that system, with the row order
 * chosen from diagonal sizes. The method resets matrix before any test, so a call that stops early
 * leaves matrix reset rather than holding a previous transform. Only a run that gets through all
 * three pivots copies the solved block into matrix.
 */
using System;
using Geometry;

namespace MIRITIA.Geometry
{
  public partial class Transformation
  {
    /// <summary>
    /// The three target vectors share one coefficient block, so a single elimination solves for all
    /// of them at once.
    /// </summary>
    public bool TryInvert(Vector3D2 xTarget, Vector3D2 yTarget, Vector3D2 zTarget, Vector3D2 xBasis, Vector3D2 yBasis, Vector3D2 zBasis)
    {
      // The reset must come before the zero-pivot checks further down, because those checks return
      // without touching matrix again.
      SetIdentity();
      matrix[Constants.GetInt32(15760), Constants.GetInt32(15764)] = Constants.GetDouble(15768);

      // These three cross products fill both mirrored off-diagonal positions, so each is computed
      // once and stored twice.
      double xy = Vector3D2.Dot(xBasis, yBasis);
      double xz = Vector3D2.Dot(xBasis, zBasis);
      double yz = Vector3D2.Dot(yBasis, zBasis);

      // Rows: basis Gram matrix on the left, basis-against-target dot products on the right.
      double[,] system = new double[Constants.GetInt32(15776), Constants.GetInt32(15780)];
      system[Constants.GetInt32(15784), Constants.GetInt32(15788)] = Vector3D2.Dot(xBasis, xBasis);
      system[Constants.GetInt32(15792), Constants.GetInt32(15796)] = xy;
      system[Constants.GetInt32(15800), Constants.GetInt32(15804)] = xz;
      system[Constants.GetInt32(15808), Constants.GetInt32(15812)] = Vector3D2.Dot(xBasis, xTarget);
      system[Constants.GetInt32(15816), Constants.GetInt32(15820)] = Vector3D2.Dot(xBasis, yTarget);
      system[Constants.GetInt32(15824), Constants.GetInt32(15828)] = Vector3D2.Dot(xBasis, zTarget);
      system[Constants.GetInt32(15832), Constants.GetInt32(15836)] = xy;
      system[Constants.GetInt32(15840), Constants.GetInt32(15844)] = Vector3D2.Dot(yBasis, yBasis);
      system[Constants.GetInt32(15848), Constants.GetInt32(15852)] = yz;
      system[Constants.GetInt32(15856), Constants.GetInt32(15860)] = Vector3D2.Dot(yBasis, xTarget);
      system[Constants.GetInt32(15864), Constants.GetInt32(15868)] = Vector3D2.Dot(yBasis, yTarget);
      system[Constants.GetInt32(15872), Constants.GetInt32(15876)] = Vector3D2.Dot(yBasis, zTarget);
      system[Constants.GetInt32(15880), Constants.GetInt32(15884)] = xz;
      system[Constants.GetInt32(15888), Constants.GetInt32(15892)] = yz;
      system[Constants.GetInt32(15896), Constants.GetInt32(15900)] = Vector3D2.Dot(zBasis, zBasis);
      system[Constants.GetInt32(15904), Constants.GetInt32(15908)] = Vector3D2.Dot(zBasis, xTarget);
      system[Constants.GetInt32(15912), Constants.GetInt32(15916)] = Vector3D2.Dot(zBasis, yTarget);
      system[Constants.GetInt32(15920), Constants.GetInt32(15924)] = Vector3D2.Dot(zBasis, zTarget);

      // Pick the largest diagonal entry as the first pivot.
      int pivot = system[Constants.GetInt32(15928), Constants.GetInt32(15932)] >= system[Constants.GetInt32(15936), Constants.GetInt32(15940)]
        ? Constants.GetInt32(15948)
        : Constants.GetInt32(15944);
      // The first comparison picks the larger of two diagonals, and this test can replace it with
      // the third. Equal values keep the earlier choice because the test uses a strict
      // greater-than.
      if (system[Constants.GetInt32(15952), Constants.GetInt32(15956)] > system[pivot, pivot])
      {
        pivot = Constants.GetInt32(15960);
      }

      // The other two rows are found by stepping on from pivot and wrapping with a modulus. The
      // elimination below needs second, third and pivot to name the rows it updates.
      int second = (pivot + Constants.GetInt32(15964)) % Constants.GetInt32(15968);
      int third = (second + Constants.GetInt32(15972)) % Constants.GetInt32(15976);

      // This is an exact equality test against a stored constant. A pivot that is merely very
      // close to it still passes, and the division on the next step then goes ahead.
      if (system[pivot, pivot] == Constants.GetDouble(15980))
      {
        // Returning here leaves matrix as set at the top, with no solved entries copied in.
        return Constants.GetInt32(15988) != 0;
      }

      // Every entry in the pivot row is multiplied by one reciprocal, which takes a single
      // division instead of one per column.
      double factor = Constants.GetDouble(15992) / system[pivot, pivot];
      system[pivot, Constants.GetInt32(16000)] *= factor;
      system[pivot, Constants.GetInt32(16004)] *= factor;
      system[pivot, Constants.GetInt32(16008)] *= factor;
      system[pivot, Constants.GetInt32(16012)] *= factor;
      system[pivot, Constants.GetInt32(16016)] *= factor;
      system[pivot, Constants.GetInt32(16020)] *= factor;
      // The diagonal is overwritten after scaling so it holds the stored value exactly, not a
      // rounded product of the pivot and its reciprocal.
      system[pivot, pivot] = Constants.GetDouble(16024);

      // The row update is skipped when the entry already equals the stored constant, because
      // subtracting a multiple of the pivot row would change nothing.
      if (system[second, pivot] != Constants.GetDouble(16032))
      {
        // The pivot row was normalised just above, so adding this negated entry times that row
        // cancels the pivot column in the second row. For example, with a normalised pivot row
        // starting 1 and an entry of 0.4, the factor is -0.4 and the entry becomes 0.4 - 0.4 = 0.
        factor = -system[second, pivot];
        system[second, Constants.GetInt32(16040)] += factor * system[pivot, Constants.GetInt32(16044)];
        system[second, Constants.GetInt32(16048)] += factor * system[pivot, Constants.GetInt32(16052)];
        system[second, Constants.GetInt32(16056)] += factor * system[pivot, Constants.GetInt32(16060)];
        system[second, Constants.GetInt32(16064)] += factor * system[pivot, Constants.GetInt32(16068)];
        system[second, Constants.GetInt32(16072)] += factor * system[pivot, Constants.GetInt32(16076)];
        system[second, Constants.GetInt32(16080)] += factor * system[pivot, Constants.GetInt32(16084)];
        // The cancelled entry is assigned directly, so no rounding residue is left behind to
        // affect later comparisons.
        system[second, pivot] = Constants.GetDouble(16088);
      }

      // This is the same cancellation as above, applied to the third row.
      if (system[third, pivot] != Constants.GetDouble(16096))
      {
        factor = -system[third, pivot];
        system[third, Constants.GetInt32(16104)] += factor * system[pivot, Constants.GetInt32(16108)];
        system[third, Constants.GetInt32(16112)] += factor * system[pivot, Constants.GetInt32(16116)];
        system[third, Constants.GetInt32(16120)] += factor * system[pivot, Constants.GetInt32(16124)];
        system[third, Constants.GetInt32(16128)] += factor * system[pivot, Constants.GetInt32(16132)];
        system[third, Constants.GetInt32(16136)] += factor * system[pivot, Constants.GetInt32(16140)];
        system[third, Constants.GetInt32(16144)] += factor * system[pivot, Constants.GetInt32(16148)];
        system[third, pivot] = Constants.GetDouble(16152);
      }

      // Of the two remaining rows, take the one with the larger diagonal next.
      if (Math.Abs(system[second, second]) < Math.Abs(system[third, third]))
      {
        int swap = second;
        second = third;
        third = swap;
      }

      // A zero here means the remaining two rows cannot both be reduced. Returning now again
      // leaves matrix with only its reset values.
      if (system[second, second] == Constants.GetDouble(16160))
      {
        return Constants.GetInt32(16168) != 0;
      }

      // The second row is normalised exactly as the first pivot row was.
      factor = Constants.GetDouble(16172) / system[second, second];
      system[second, Constants.GetInt32(16180)] *= factor;
      system[second, Constants.GetInt32(16184)] *= factor;
      system[second, Constants.GetInt32(16188)] *= factor;
      system[second, Constants.GetInt32(16192)] *= factor;
      system[second, Constants.GetInt32(16196)] *= factor;
      system[second, Constants.GetInt32(16200)] *= factor;
      system[second, second] = Constants.GetDouble(16204);

      // This is Gauss-Jordan elimination rather than forward elimination only. The second pivot
      // column is cleared from the row above as well as from the row below.
      if (system[pivot, second] != Constants.GetDouble(16212))
      {
        factor = -system[pivot, second];
        system[pivot, Constants.GetInt32(16220)] += factor * system[second, Constants.GetInt32(16224)];
        system[pivot, Constants.GetInt32(16228)] += factor * system[second, Constants.GetInt32(16232)];
        system[pivot, Constants.GetInt32(16236)] += factor * system[second, Constants.GetInt32(16240)];
        system[pivot, Constants.GetInt32(16244)] += factor * system[second, Constants.GetInt32(16248)];
        system[pivot, Constants.GetInt32(16252)] += factor * system[second, Constants.GetInt32(16256)];
        system[pivot, Constants.GetInt32(16260)] += factor * system[second, Constants.GetInt32(16264)];
        system[pivot, second] = Constants.GetDouble(16268);
      }

      // Clearing the third row's entry leaves only its diagonal and right-hand side to settle.
      if (system[third, second] != Constants.GetDouble(16276))
      {
        factor = -system[third, second];
        system[third, Constants.GetInt32(16284)] += factor * system[second, Constants.GetInt32(16288)];
        system[third, Constants.GetInt32(16292)] += factor * system[second, Constants.GetInt32(16296)];
        system[third, Constants.GetInt32(16300)] += factor * system[second, Constants.GetInt32(16304)];
        system[third, Constants.GetInt32(16308)] += factor * system[second, Constants.GetInt32(16312)];
        system[third, Constants.GetInt32(16316)] += factor * system[second, Constants.GetInt32(16320)];
        system[third, Constants.GetInt32(16324)] += factor * system[second, Constants.GetInt32(16328)];
        system[third, second] = Constants.GetDouble(16332);
      }

      // The last diagonal is checked only after both earlier eliminations, since they are what
      // reduced it to its current value.
      if (system[third, third] == Constants.GetDouble(16340))
      {
        return Constants.GetInt32(16348) != 0;
      }

      // Normalising the third row makes its right-hand side the final solution for that row.
      factor = Constants.GetDouble(16352) / system[third, third];
      system[third, Constants.GetInt32(16360)] *= factor;
      system[third, Constants.GetInt32(16364)] *= factor;
      system[third, Constants.GetInt32(16368)] *= factor;
      system[third, Constants.GetInt32(16372)] *= factor;
      system[third, Constants.GetInt32(16376)] *= factor;
      system[third, Constants.GetInt32(16380)] *= factor;
      system[third, third] = Constants.GetDouble(16384);

      // This back-substitution removes the third column from the first pivot row. After it, that
      // row's right-hand entries are fully solved.
      if (system[pivot, third] != Constants.GetDouble(16392))
      {
        factor = -system[pivot, third];
        system[pivot, Constants.GetInt32(16400)] += factor * system[third, Constants.GetInt32(16404)];
        system[pivot, Constants.GetInt32(16408)] += factor * system[third, Constants.GetInt32(16412)];
        system[pivot, Constants.GetInt32(16416)] += factor * system[third, Constants.GetInt32(16420)];
        system[pivot, Constants.GetInt32(16424)] += factor * system[third, Constants.GetInt32(16428)];
        system[pivot, Constants.GetInt32(16432)] += factor * system[third, Constants.GetInt32(16436)];
        system[pivot, Constants.GetInt32(16440)] += factor * system[third, Constants.GetInt32(16444)];
        system[pivot, third] = Constants.GetDouble(16448);
      }

      // This back-substitution removes the third column from the second row, which completes the
      // reduction of the coefficient block.
      if (system[second, third] != Constants.GetDouble(16456))
      {
        factor = -system[second, third];
        system[second, Constants.GetInt32(16464)] += factor * system[third, Constants.GetInt32(16468)];
        system[second, Constants.GetInt32(16472)] += factor * system[third, Constants.GetInt32(16476)];
        system[second, Constants.GetInt32(16480)] += factor * system[third, Constants.GetInt32(16484)];
        system[second, Constants.GetInt32(16488)] += factor * system[third, Constants.GetInt32(16492)];
        system[second, Constants.GetInt32(16496)] += factor * system[third, Constants.GetInt32(16500)];
        system[second, Constants.GetInt32(16504)] += factor * system[third, Constants.GetInt32(16508)];
        system[second, third] = Constants.GetDouble(16512);
      }

      // The nine solved entries are copied from the right-hand block of system into matrix. The
      // block is the same no matter which pivot order was chosen, because elimination changes only
      // which row is reduced first, not which row each solution sits in.
      matrix[Constants.GetInt32(16520), Constants.GetInt32(16524)] = system[Constants.GetInt32(16528), Constants.GetInt32(16532)];
      matrix[Constants.GetInt32(16536), Constants.GetInt32(16540)] = system[Constants.GetInt32(16544), Constants.GetInt32(16548)];
      matrix[Constants.GetInt32(16552), Constants.GetInt32(16556)] = system[Constants.GetInt32(16560), Constants.GetInt32(16564)];
      matrix[Constants.GetInt32(16568), Constants.GetInt32(16572)] = system[Constants.GetInt32(16576), Constants.GetInt32(16580)];
      matrix[Constants.GetInt32(16584), Constants.GetInt32(16588)] = system[Constants.GetInt32(16592), Constants.GetInt32(16596)];
      matrix[Constants.GetInt32(16600), Constants.GetInt32(16604)] = system[Constants.GetInt32(16608), Constants.GetInt32(16612)];
      matrix[Constants.GetInt32(16616), Constants.GetInt32(16620)] = system[Constants.GetInt32(16624), Constants.GetInt32(16628)];
      matrix[Constants.GetInt32(16632), Constants.GetInt32(16636)] = system[Constants.GetInt32(16640), Constants.GetInt32(16644)];
      matrix[Constants.GetInt32(16648), Constants.GetInt32(16652)] = system[Constants.GetInt32(16656), Constants.GetInt32(16660)];
      // This is reached only after all three pivots passed their zero checks and the solved block
      // has been stored.
      return Constants.GetInt32(16664) != 0;
    }
  }
}
