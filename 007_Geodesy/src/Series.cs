/*
 * Sets up and solves a least-squares adjustment in which each Observation holds a value that is
 * either locked as known or left to be estimated, and each Placement ties two observations
 * together through their Index values (Lane and Slot) with an Offset and a Width. Series collects
 * both through its Add methods and counts unknown and fixed observations as they arrive. Fit sorts
 * unlocked observations ahead of locked ones, builds a design matrix A, an optional diagonal
 * weight matrix W and an observed column b from the placements, and solves (AᵀWA)⁻¹AᵀWb. The
 * solved column goes into each unlocked observation's Estimate, and the residuals give Spread and
 * each Deviation.
 */
using System;
using System.Collections.Generic;

namespace Geodesy
{
  /// <summary>
  /// Links the observation whose Index equals Lane to the one whose Index equals Slot;
  /// ComputeSelectors turns Offset into the observed value for this row, and ComputeWeights turns
  /// Width into this row's weight.
  /// </summary>
  [System.Serializable]
  public class Placement
  {
    public int Lane;
    public int Slot;
    public double Offset;
    public double Width;

    /// <summary>
    /// Fills every field from EmbeddedData reads rather than leaving the type defaults.
    /// </summary>
    public Placement()
    {
      Lane = EmbeddedData.ReadInt32(2628);
      Slot = EmbeddedData.ReadInt32(2632);
      Offset = EmbeddedData.ReadDouble(2636);
      Width = EmbeddedData.ReadDouble(2644);
    }

    public Placement(int lane, int slot, double offset, double width)
    {
      Lane = lane;
      Slot = slot;
      Offset = offset;
      Width = width;
    }
  }

  /// <summary>
  /// Only unlocked observations have Estimate and Deviation overwritten by Fit; locked ones keep
  /// their constructor values.
  /// </summary>
  public class Observation
  {
    public int Index;
    public string Label;
    public bool Locked;
    public double Value;
    public double Estimate;
    public double Deviation;

    public Observation()
    {
      Index = EmbeddedData.ReadInt32(2652);
      Label = "";
      Locked = EmbeddedData.ReadInt32(2656) != 0;
      Value = EmbeddedData.ReadDouble(2660);
      Estimate = EmbeddedData.ReadDouble(2668);
      Deviation = EmbeddedData.ReadDouble(2676);
    }

    public Observation(bool locked, int index, double value)
    {
      Index = index;
      Label = "";
      Locked = locked;
      Value = value;
      // These starting values stay in place for locked observations and for any fit that fails
      // before StoreEstimates runs.
      Estimate = EmbeddedData.ReadDouble(2684);
      Deviation = EmbeddedData.ReadDouble(2692);
    }

    public Observation(bool locked, int index, string label, double value)
    {
      Index = index;
      Label = label;
      Locked = locked;
      Value = value;
      Estimate = EmbeddedData.ReadDouble(2700);
      Deviation = EmbeddedData.ReadDouble(2708);
    }
  }

  public class Series
  {
    /// <summary>
    /// Sets the column count of the design matrix, and SetUnknowns uses list positions as columns,
    /// so it has to agree with how many unlocked observations sort to the front.
    /// </summary>
    private int unknownCount;
    private int fixedCount;

    private List<Observation> observations;    // Dofs
    private List<Placement> placements;    // Constraints

    private double spread;

    public Series()
    {
      observations = new List<Observation>();
      placements = new List<Placement>();
      // Reset clears the lists as well as the counters, so it can only run after both lists exist.
      Reset();
    }

    public void Reset()
    {
      unknownCount = EmbeddedData.ReadInt32(2716);
      fixedCount = EmbeddedData.ReadInt32(2720);

      observations.Clear();
      placements.Clear();
    }

    /// <summary>
    /// Redundancy, meaning constraints minus unknowns: with 5 placements and 3 unknowns it is 2.
    /// Fit needs it to reach a threshold, and ComputeDeviations divides by it.
    /// </summary>
    public int FreeCount { get { return (placements.Count - unknownCount); } }
    public double Spread { get { return spread; } }

    public Observation AddObservation(int index, double value)
    {
      // AddObservation and AddFixedObservation differ only in which stored locked flag they pass
      // and which counter they raise.
      Observation observation = new Observation(EmbeddedData.ReadInt32(2724) != 0, index, value);
      observations.Add(observation);
      unknownCount += EmbeddedData.ReadInt32(2728);
      return observation;
    }

    public Observation AddObservation(int index, string label, double value)
    {
      Observation observation = new Observation(EmbeddedData.ReadInt32(2732) != 0, index, label, value);
      observations.Add(observation);
      unknownCount += EmbeddedData.ReadInt32(2736);
      return observation;
    }

    public Observation AddFixedObservation(int index, double value)
    {
      Observation observation = new Observation(EmbeddedData.ReadInt32(2740) != 0, index, value);
      observations.Add(observation);
      fixedCount += EmbeddedData.ReadInt32(2744);
      return observation;
    }

    public Observation AddFixedObservation(int index, string label, double value)
    {
      Observation observation = new Observation(EmbeddedData.ReadInt32(2748) != 0, index, label, value);
      observations.Add(observation);
      fixedCount += EmbeddedData.ReadInt32(2752);
      return observation;
    }

    public Placement AddPlacement(int lane, int slot, double offset, double width)
    {
      Placement placement = new Placement(lane, slot, offset, width);
      placements.Add(placement);
      return placement;
    }

    /// <summary>
    /// Returns the success flag only when every stage completes; a missing observation stops the
    /// fit, and any exception from the matrix work is caught, leaving the initial flag.
    /// </summary>
    public bool Fit(bool useWeights)
    {
      bool result = EmbeddedData.ReadInt32(2756) != 0;

      if (FreeCount >= EmbeddedData.ReadInt32(2760))
      {
        try
        {
          // Sorting has to come first, because SetUnknowns, StoreEstimates and ComputeDeviations
          // treat an observation's list position as its matrix column or row.
          SortObservations();

          Matrix weights = null;
          if (useWeights)
          {
            weights = new Matrix(placements.Count, placements.Count, EmbeddedData.ReadDouble(2764));
            // If any placement's Width fails the threshold, the fit does not stop; it carries on
            // unweighted.
            useWeights = ComputeWeights(weights);
          }

          Matrix design = new Matrix(placements.Count, unknownCount);
          bool unknownsSet = SetUnknowns(design);            // select the unknown dofs

          if (unknownsSet)
          {
            Matrix observed = new Matrix(placements.Count, EmbeddedData.ReadInt32(2772));
            bool selectorsSet = ComputeSelectors(observed);

            if (selectorsSet)
            {
              Matrix transposed = design.Transpose();

              // Builds the normal matrix AᵀWA, with W left out when weighting is off.
              Matrix normal = transposed;
              if (useWeights)
              {
                normal = normal.Multiply(weights);
              }
              normal = normal.Multiply(design);

              // The solution column has one row per unknown, in the sorted observation order.
              Matrix solution = normal.Inverse().Multiply(transposed);
              if (useWeights)
              {
                solution = solution.Multiply(weights);
              }
              solution = solution.Multiply(observed);

              StoreEstimates(solution);
              // Passing normal lets ComputeDeviations invert it again to get the cofactor matrix.
              ComputeDeviations(design, solution, observed, useWeights ? weights : null, normal);

              result = EmbeddedData.ReadInt32(2776) != 0;
            }
          }
        }
        catch
        {
        }
      }

      return result;
    }

    /// <summary>
    /// Row i of the solution belongs to observation i only because sorting placed the unlocked
    /// observations first; locked ones are skipped.
    /// </summary>
    private void StoreEstimates(Matrix solution)
    {
      for (int i = EmbeddedData.ReadInt32(2780); i < observations.Count; i = i + EmbeddedData.ReadInt32(2788))
      {
        Observation observation = observations[i];
        if (!observation.Locked)
        {
          observation.Estimate = solution.GetValue(i, EmbeddedData.ReadInt32(2784));
        }
      }
    }

    /// <summary>
    /// Diagonal entry i becomes a constant divided by that placement's Width, so a wider placement
    /// counts for less; a rejected row keeps the matrix's initial value and marks the result as
    /// failed.
    /// </summary>
    private bool ComputeWeights(Matrix weights)
    {
      bool result = EmbeddedData.ReadInt32(2792) != 0;

      for (int i = EmbeddedData.ReadInt32(2796); i < placements.Count; i += EmbeddedData.ReadInt32(2820))
      {
        Placement placement = placements[i];
        if (placement.Width > EmbeddedData.ReadDouble(2800))
        {
          weights.SetValue(i, i, EmbeddedData.ReadDouble(2808) / placement.Width);
        }
        else
        {
          result = EmbeddedData.ReadInt32(2816) != 0;
        }
      }

      return result;
    }

    /// <summary>
    /// Builds b by moving the value of a locked end to the known side. For example, a locked first
    /// end with Value 10 and Offset 2.5 gives 12.5, and a locked second end with Value 4 and Offset
    /// 2.5 gives -1.5.
    /// </summary>
    private bool ComputeSelectors(Matrix observed)
    {
      bool result = EmbeddedData.ReadInt32(2824) != 0;

      for (int i = EmbeddedData.ReadInt32(2828); i < placements.Count; i += EmbeddedData.ReadInt32(2856))
      {
        Observation first, second;
        Placement placement = placements[i];
        int firstIndex = FindObservation(placement.Lane, out first);
        int secondIndex = FindObservation(placement.Slot, out second);

        if (firstIndex >= EmbeddedData.ReadInt32(2832) && secondIndex >= EmbeddedData.ReadInt32(2836))  // found both dofs associated to this constraint
        {
          double selector;
          if (first.Locked && !second.Locked)
          {
            selector = first.Value + placement.Offset;
          }
          else if (!first.Locked && second.Locked)
          {
            selector = placement.Offset - second.Value;
          }
          else if (!first.Locked && !second.Locked)
          {
            selector = placement.Offset;
          }
          else
          {
            selector = EmbeddedData.ReadDouble(2840);
          }

          observed.SetValue(i, EmbeddedData.ReadInt32(2848), selector);
        }
        else
        {
          result = EmbeddedData.ReadInt32(2852) != 0;
        }
      }

      return result;
    }

    /// <summary>
    /// For each placement row, the columns of its unlocked ends get stored coefficients; a locked
    /// end adds no column because its value already went into b through ComputeSelectors.
    /// </summary>
    private bool SetUnknowns(Matrix design) // Set Unknown Dofs
    {
      bool result = EmbeddedData.ReadInt32(2860) != 0;

      for (int i = EmbeddedData.ReadInt32(2864); i < placements.Count; i += EmbeddedData.ReadInt32(2896)) // all constraints
      {
        Observation first, second;
        Placement placement = placements[i];
        int firstIndex = FindObservation(placement.Lane, out first);
        int secondIndex = FindObservation(placement.Slot, out second);

        if (firstIndex >= EmbeddedData.ReadInt32(2868) && secondIndex >= EmbeddedData.ReadInt32(2872))  // found both dofs associated to this constraint
        {
          if (!first.Locked)
          {
            // The column is the observation's sorted list position, which has to be below
            // unknownCount for the write to fit the matrix.
            design.SetValue(i, firstIndex, EmbeddedData.ReadDouble(2876));
          }
          if (!second.Locked)
          {
            design.SetValue(i, secondIndex, EmbeddedData.ReadDouble(2884));
          }
        }
        else
        {
          result = EmbeddedData.ReadInt32(2892) != 0;
        }
      }
      return result;
    }

    private void ComputeDeviations(Matrix design, Matrix solution, Matrix observed, Matrix weights, Matrix normal)
    {
      // Residuals r = A·x − b, one per placement.
      Matrix residuals = design.Multiply(solution).Subtract(observed);
      if (weights != null)
      {
        // Spread first holds rᵀWr, or rᵀr when unweighted, read from the single cell of the 1×1
        // product.
        spread = residuals.Transpose().Multiply(weights).Multiply(residuals).GetValue(EmbeddedData.ReadInt32(2900), EmbeddedData.ReadInt32(2904));
      }
      else
      {
        spread = residuals.Transpose().Multiply(residuals).GetValue(EmbeddedData.ReadInt32(2908), EmbeddedData.ReadInt32(2912));
      }

      if (FreeCount > EmbeddedData.ReadInt32(2916))
      {
        // For example, rᵀr = 8 with FreeCount 2 gives sqrt(8 / 2) = 2.
        spread = Math.Sqrt(spread / FreeCount);
      }
      else
      {
        // A stored constant replaces the division whenever the redundancy does not exceed the
        // threshold.
        spread = EmbeddedData.ReadDouble(2920);
      }

      Matrix cofactors = normal.Inverse();

      for (int i = EmbeddedData.ReadInt32(2928); i < observations.Count; i = i + EmbeddedData.ReadInt32(2932))
      {
        Observation observation = observations[i];
        if (!observation.Locked)
        {
          // Deviation is spread times the square root of the matching cofactor diagonal; spread 2
          // and cofactor 0.25 give 1.
          observation.Deviation = spread * Math.Sqrt(cofactors.GetValue(i, i));
        }
      }
    }

    /// <summary>
    /// A linear search that returns the list position of the first observation with a matching
    /// Index, so duplicate Index values resolve to the earliest one. With no match, it returns the
    /// stored position value and found stays null.
    /// </summary>
    private int FindObservation(int index, out Observation found)
    {
      int position = EmbeddedData.ReadInt32(2936);

      found = null;

      int i;
      Observation candidate;

      for (i = EmbeddedData.ReadInt32(2940); i < observations.Count; i += EmbeddedData.ReadInt32(2944))
      {
        candidate = observations[i];
        if (candidate.Index == index)
        {
          found = candidate;
          position = i;
          break;
        }
      }

      return position;
    }

    /// <summary>
    /// Whenever a locked observation sits before an unlocked one, their contents are exchanged, so
    /// afterwards every unlocked observation comes before every locked one; the relative order
    /// inside each group can change.
    /// </summary>
    private void SortObservations()
    {
      Observation first, second;

      for (int i = EmbeddedData.ReadInt32(2948); i < (observations.Count - EmbeddedData.ReadInt32(2964)); i += EmbeddedData.ReadInt32(2960))
      {
        first = observations[i];

        for (int j = (i + EmbeddedData.ReadInt32(2952)); j < observations.Count; j += EmbeddedData.ReadInt32(2956))
        {
          second = observations[j];

          if (first.Locked)
          {
            if (!second.Locked)
            {
              SwapObservations(first, second);
            }
          }
        }
      }
    }

    /// <summary>
    /// Swaps field contents rather than list entries, so an Observation reference returned by an
    /// Add method can describe a different observation after Fit.
    /// </summary>
    private void SwapObservations(Observation first, Observation second)
    {
      Observation copy = new Observation();
      copy.Locked = first.Locked;
      copy.Index = first.Index;
      copy.Label = first.Label;
      copy.Value = first.Value;
      copy.Deviation = first.Deviation;
      copy.Estimate = first.Estimate;

      if (copy != null)
      {
        first.Index = second.Index;
        first.Label = second.Label;
        first.Value = second.Value;
        first.Estimate = second.Estimate;
        first.Locked = second.Locked;
        first.Deviation = second.Deviation;

        second.Index = copy.Index;
        second.Label = copy.Label;
        second.Value = copy.Value;
        second.Estimate = copy.Estimate;
        second.Locked = copy.Locked;
        second.Deviation = copy.Deviation;
      }
    }
  }
}
