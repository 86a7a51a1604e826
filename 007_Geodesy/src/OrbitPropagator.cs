/*
 * Fits a three-dimensional similarity transform to point correspondences by iterative least
 * squares, then applies or exports it. The transform has three offsets, three rotation angles and
 * one scale. Callers add samples that pair a source point (SourceX, SourceY, Weight) with a target
 * point (TargetX, TargetY, Confidence), then call Update. Update seeds the parameters from two
 * samples, then repeats passes that relinearize around the current parameters, solve the normal
 * equations for corrections and add them, until the corrections fall under a threshold. The cached
 * rotation entries are shared state that every step reads, so ComputeRotation must run after any
 * change to the angles.
 */
using System;
using System.Collections.Generic;

namespace Geodesy
{
  public class OrbitPropagator
  {
    public const int OffsetXIndex = 0;
    public const int OffsetYIndex = 1;
    public const int OffsetZIndex = 2;
    public const int Angle1Index = 3;
    public const int Angle2Index = 4;
    public const int Angle3Index = 5;
    public const int ScaleIndex = 6;
    private const int MaxIterations = 50;
    private const double ConvergenceTolerance = 1E-05;
    /// <summary>
    /// Correspondences collected by AddSample and cleared by Reset; Update reads them by position,
    /// so their order decides which ones seed the initial values.
    /// </summary>
    private List<CorrespondencePair> samples;
    /// <summary>
    /// Cached rotation matrix entries derived from the three angles by ComputeRotation; Transform,
    /// the design matrix, the misclosure vector and GetTransformMatrix all read them, so they go
    /// stale if an angle changes without a recompute.
    /// </summary>
    private double r11;
    private double r12;
    private double r13;
    private double r21;
    private double r22;
    private double r23;
    private double r31;
    private double r32;
    private double r33;
    /// <summary>
    /// Current parameter estimates, overwritten at the start of each Update and moved by
    /// ApplyCorrections on every pass that has not converged.
    /// </summary>
    private double offsetX;
    private double offsetY;
    private double offsetZ;
    private double angle1;
    private double angle2;
    private double angle3;
    private double scale;
    private bool isReady;
    /// <summary>
    /// When set, the scale is replaced by a value from embedded data after seeding and after
    /// convergence, and GetTransformMatrix uses that value in place of the fitted scale.
    /// </summary>
    private bool fixedScale;

    public OrbitPropagator()
    {
      this.samples = new List<CorrespondencePair>();
      // The scale mode is read before Reset runs, and Reset leaves it alone, so clearing samples
      // does not change it.
      this.fixedScale = (EmbeddedData.ReadInt32(2624) != 0);
      this.Reset();
    }

    /// <summary>
    /// Empties the sample list so a new fit can start; parameters and the cached rotation keep
    /// their last values until the next Update or SetState.
    /// </summary>
    public void Reset()
    {
      this.samples.Clear();
      this.isReady = (EmbeddedData.ReadInt32(1668) != 0);
    }

    /// <summary>
    /// Appends one correspondence; when its tolerance is above the threshold in BuildWeightMatrix,
    /// the sample's weight is proportional to one over the tolerance squared.
    /// </summary>
    public void AddSample(int index, double sourceX, double sourceY, double weight, double targetX, double targetY, double confidence, double tolerance)
    {
      var sample = new CorrespondencePair(index, sourceX, sourceY, weight, targetX, targetY, confidence, tolerance);
      this.samples.Add(sample);
      this.isReady = (EmbeddedData.ReadInt32(1672) != 0);
    }

    /// <summary>
    /// Same as the other overload, but the tolerance comes from embedded data instead of from the
    /// caller.
    /// </summary>
    public void AddSample(int index, double sourceX, double sourceY, double weight, double targetX, double targetY, double confidence)
    {
      var sample = new CorrespondencePair(index, sourceX, sourceY, weight, targetX, targetY, confidence, EmbeddedData.ReadDouble(1676));
      this.samples.Add(sample);
      this.isReady = (EmbeddedData.ReadInt32(1684) != 0);
    }

    /// <summary>
    /// Returns a status code from embedded data that tells which exit was taken: too few samples, a
    /// failed design or misclosure build, convergence, or the loop running out. The iterations
    /// output counts the passes made.
    /// </summary>
    public int Update(bool useWeights, out int iterations)
    {
      int num = EmbeddedData.ReadInt32(1688);
      iterations = EmbeddedData.ReadInt32(1692);
      // Parameters are reset to embedded starting values on every call, so a previous fit is not
      // reused as a start; ComputeInitialValues then overwrites them when seeding succeeds.
      this.offsetX = EmbeddedData.ReadDouble(1696);
      this.offsetY = EmbeddedData.ReadDouble(1704);
      this.offsetZ = EmbeddedData.ReadDouble(1712);
      this.angle1 = EmbeddedData.ReadDouble(1720);
      this.angle2 = EmbeddedData.ReadDouble(1728);
      this.angle3 = EmbeddedData.ReadDouble(1736);
      this.scale = EmbeddedData.ReadDouble(1744);
      this.isReady = (EmbeddedData.ReadInt32(1752) != 0);
      if (this.samples.Count >= EmbeddedData.ReadInt32(1756))
      {
        bool initialized = this.ComputeInitialValues();
        // Both matrices are sized per sample from embedded multipliers; each sample contributes
        // the X, Y and Z equation rows that BuildDesignMatrix and BuildMisclosureVector fill.
        var design = new Matrix(this.samples.Count * EmbeddedData.ReadInt32(1760), EmbeddedData.ReadInt32(1764));
        var misclosure = new Matrix(this.samples.Count * EmbeddedData.ReadInt32(1768), EmbeddedData.ReadInt32(1772));
        Matrix normalInverse;
        Matrix transposed;
        Matrix normal;
        Matrix weights = null;
        if (useWeights)
        {
          // The weight matrix is square over all equation rows and starts filled with an embedded
          // default; BuildWeightMatrix then sets each sample's diagonal entries, and if it returns
          // false the passes run unweighted.
          weights = new Matrix(this.samples.Count * EmbeddedData.ReadInt32(1776), this.samples.Count * EmbeddedData.ReadInt32(1780), EmbeddedData.ReadDouble(1784));
          useWeights = this.BuildWeightMatrix(weights);
        }
        // Each pass relinearizes around the current parameters, so the design matrix and
        // misclosure vector are rebuilt every time rather than once.
        for (int index = EmbeddedData.ReadInt32(1792); index < EmbeddedData.ReadInt32(1832); index += EmbeddedData.ReadInt32(1828))
        {
          iterations = iterations + EmbeddedData.ReadInt32(1796);
          if (this.BuildDesignMatrix(design))
          {
            if (this.BuildMisclosureVector(misclosure))
            {
              transposed = design.Transpose();
              // Forms the normal matrix AᵀA, or AᵀWA when weights are in use, from the design
              // matrix A.
              normal = !useWeights ? transposed.Multiply(design) : transposed.Multiply(weights).Multiply(design);
              // With the next lines this yields corrections = (AᵀWA)⁻¹AᵀW·l, where l is the
              // misclosure vector; without weights the W factors drop out.
              normalInverse = normal.Inverse().Multiply(transposed);
              if (useWeights)
                normalInverse = normalInverse.Multiply(weights);
              Matrix corrections = normalInverse.Multiply(misclosure);
              // Corrections that pass the convergence test are not applied, since every entry
              // checked is already below the threshold; the counter, status code and ready flag
              // are set here, and a fixed scale is forced back in.
              if (this.IsConverged(corrections))
              {
                iterations = iterations - EmbeddedData.ReadInt32(1800);
                num = EmbeddedData.ReadInt32(1804);
                this.isReady = (EmbeddedData.ReadInt32(1808) != 0);
                if (this.fixedScale)
                  this.scale = EmbeddedData.ReadDouble(1812);
                break;
              }
              // Otherwise the corrections move the parameters and refresh the rotation before the
              // next pass.
              this.ApplyCorrections(corrections);
            }
            else
            {
              num = EmbeddedData.ReadInt32(1820);
              break;
            }
          }
          else
          {
            num = EmbeddedData.ReadInt32(1824);
            break;
          }
        }
      }
      else
        num = EmbeddedData.ReadInt32(1836);
      return num;
    }

    /// <summary>
    /// Changing this after a fit leaves the stored scale as it is; it only affects later seeding,
    /// convergence handling and GetTransformMatrix.
    /// </summary>
    public bool FixedScale
    {
      get
      {
        return this.fixedScale;
      }
      set
      {
        this.fixedScale = value;
      }
    }

    public bool IsReady
    {
      get
      {
        return this.isReady;
      }
    }

    public double Scale
    {
      get
      {
        return this.scale;
      }
    }

    /// <summary>
    /// Recomputes the rotation from the current angles on every call, then maps the point as scale
    /// times the transposed rotation matrix times the point, plus the offsets. With all angles zero
    /// the rotation is identity, so scale 2, offsetX 10 and x = 3 give x = 16.
    /// </summary>
    public void Transform(ref double x, ref double y, ref double z)
    {
      this.ComputeRotation(this.angle1, this.angle2, this.angle3);
      double num1 = this.scale * (x * this.r11 + y * this.r21 + z * this.r31) + this.offsetX;
      double num2 = this.scale * (x * this.r12 + y * this.r22 + z * this.r32) + this.offsetY;
      double num3 = this.scale * (x * this.r13 + y * this.r23 + z * this.r33) + this.offsetZ;
      x = num1;
      y = num2;
      z = num3;
    }

    /// <summary>
    /// Walks the samples with index1 and the equation rows with num in step, writing each sample's
    /// entries on the diagonal at num and at two further offsets. A tolerance above the embedded
    /// threshold gives an embedded numerator over tolerance squared, so a tolerance of 0.5 gives
    /// four times the numerator; otherwise fixed embedded entries are used and the returned flag
    /// changes.
    /// </summary>
    private bool BuildWeightMatrix(Matrix weights)
    {
      bool flag = EmbeddedData.ReadInt32(1840) != 0;
      CorrespondencePair sample;
      int index1 = EmbeddedData.ReadInt32(1844);
      int num = EmbeddedData.ReadInt32(1848);
      while (num < this.samples.Count * EmbeddedData.ReadInt32(1952))
      {
        sample = this.samples[index1];
        if (sample.Tolerance > EmbeddedData.ReadDouble(1852))
        {
          weights.SetValue(num, num, EmbeddedData.ReadDouble(1860) / (sample.Tolerance * sample.Tolerance));
          weights.SetValue(num + EmbeddedData.ReadInt32(1868), num + EmbeddedData.ReadInt32(1872), EmbeddedData.ReadDouble(1876) / (sample.Tolerance * sample.Tolerance));
          weights.SetValue(num + EmbeddedData.ReadInt32(1884), num + EmbeddedData.ReadInt32(1888), EmbeddedData.ReadDouble(1892) / (sample.Tolerance * sample.Tolerance));
        }
        else
        {
          weights.SetValue(num, num, EmbeddedData.ReadDouble(1900));
          weights.SetValue(num + EmbeddedData.ReadInt32(1908), num + EmbeddedData.ReadInt32(1912), EmbeddedData.ReadDouble(1916));
          weights.SetValue(num + EmbeddedData.ReadInt32(1924), num + EmbeddedData.ReadInt32(1928), EmbeddedData.ReadDouble(1932));
          flag = EmbeddedData.ReadInt32(1940) != 0;
        }
        index1 = index1 + EmbeddedData.ReadInt32(1944);
        num = num + EmbeddedData.ReadInt32(1948);
      }
      return flag;
    }

    /// <summary>
    /// Fills, for each sample, the partial derivatives of its predicted X, Y and Z with respect to
    /// the parameters, evaluated at the current angles and scale. The entry holding the rotated
    /// source point without the scale is the derivative with respect to scale, since scale times
    /// that point differentiates to the point itself. The angle terms are multiplied by the scale,
    /// and the other entries get constants from embedded data. The return value comes from embedded
    /// data, not from the matrix contents.
    /// </summary>
    private bool BuildDesignMatrix(Matrix design)
    {
      for (int index = EmbeddedData.ReadInt32(1956); index < this.samples.Count; index += EmbeddedData.ReadInt32(2144))
      {
        CorrespondencePair sample = this.samples[index];
        int num2 = index * EmbeddedData.ReadInt32(1960);
        design.SetValue(num2, EmbeddedData.ReadInt32(1964), this.r11 * sample.SourceX + this.r21 * sample.SourceY + this.r31 * sample.Weight);
        design.SetValue(num2, EmbeddedData.ReadInt32(1968), EmbeddedData.ReadDouble(1972));
        design.SetValue(num2, EmbeddedData.ReadInt32(1980), this.scale * (-Math.Sin(this.angle2) * Math.Cos(this.angle3) * sample.SourceX + Math.Sin(this.angle2) * Math.Sin(this.angle3) * sample.SourceY + Math.Cos(this.angle2) * sample.Weight));
        design.SetValue(num2, EmbeddedData.ReadInt32(1984), this.scale * (this.r21 * sample.SourceX - this.r11 * sample.SourceY));
        design.SetValue(num2, EmbeddedData.ReadInt32(1988), EmbeddedData.ReadDouble(1992));
        design.SetValue(num2, EmbeddedData.ReadInt32(2000), EmbeddedData.ReadDouble(2004));
        design.SetValue(num2, EmbeddedData.ReadInt32(2012), EmbeddedData.ReadDouble(2016));
        int num3 = index * EmbeddedData.ReadInt32(2024) + EmbeddedData.ReadInt32(2028);
        design.SetValue(num3, EmbeddedData.ReadInt32(2032), this.r12 * sample.SourceX + this.r22 * sample.SourceY + this.r32 * sample.Weight);
        design.SetValue(num3, EmbeddedData.ReadInt32(2036), -this.scale * (this.r13 * sample.SourceX + this.r23 * sample.SourceY + this.r33 * sample.Weight));
        design.SetValue(num3, EmbeddedData.ReadInt32(2040), this.scale * (Math.Sin(this.angle1) * Math.Cos(this.angle2) * Math.Cos(this.angle3) * sample.SourceX - Math.Sin(this.angle1) * Math.Cos(this.angle2) * Math.Sin(this.angle3) * sample.SourceY + Math.Sin(this.angle1) * Math.Sin(this.angle2) * sample.Weight));
        design.SetValue(num3, EmbeddedData.ReadInt32(2044), this.scale * (this.r22 * sample.SourceX - this.r12 * sample.SourceY));
        design.SetValue(num3, EmbeddedData.ReadInt32(2048), EmbeddedData.ReadDouble(2052));
        design.SetValue(num3, EmbeddedData.ReadInt32(2060), EmbeddedData.ReadDouble(2064));
        design.SetValue(num3, EmbeddedData.ReadInt32(2072), EmbeddedData.ReadDouble(2076));
        int num4 = index * EmbeddedData.ReadInt32(2084) + EmbeddedData.ReadInt32(2088);
        design.SetValue(num4, EmbeddedData.ReadInt32(2092), this.r13 * sample.SourceX + this.r23 * sample.SourceY + this.r33 * sample.Weight);
        design.SetValue(num4, EmbeddedData.ReadInt32(2096), this.scale * (this.r12 * sample.SourceX + this.r22 * sample.SourceY + this.r32 * sample.Weight));
        design.SetValue(num4, EmbeddedData.ReadInt32(2100), this.scale * (-Math.Cos(this.angle1) * Math.Cos(this.angle2) * Math.Cos(this.angle3) * sample.SourceX + Math.Cos(this.angle1) * Math.Cos(this.angle2) * Math.Sin(this.angle3) * sample.SourceY - Math.Cos(this.angle1) * Math.Sin(this.angle2) * sample.Weight));
        design.SetValue(num4, EmbeddedData.ReadInt32(2104), this.scale * (this.r23 * sample.SourceX - this.r13 * sample.SourceY));
        design.SetValue(num4, EmbeddedData.ReadInt32(2108), EmbeddedData.ReadDouble(2112));
        design.SetValue(num4, EmbeddedData.ReadInt32(2120), EmbeddedData.ReadDouble(2124));
        design.SetValue(num4, EmbeddedData.ReadInt32(2132), EmbeddedData.ReadDouble(2136));
      }
      return EmbeddedData.ReadInt32(2148) != 0;
    }

    /// <summary>
    /// Writes, for each sample, observed minus predicted target coordinates under the current
    /// parameters, using the same mapping as Transform; a TargetX of 16 against a predicted 15
    /// stores 1. These residuals are what the solved corrections try to remove.
    /// </summary>
    private bool BuildMisclosureVector(Matrix misclosure)
    {
      for (int index = EmbeddedData.ReadInt32(2152); index < this.samples.Count; index += EmbeddedData.ReadInt32(2188))
      {
        CorrespondencePair sample = this.samples[index];
        int num2 = index * EmbeddedData.ReadInt32(2156);
        misclosure.SetValue(num2, EmbeddedData.ReadInt32(2160), sample.TargetX - (this.scale * (this.r11 * sample.SourceX + this.r21 * sample.SourceY + this.r31 * sample.Weight) + this.offsetX));
        int num3 = index * EmbeddedData.ReadInt32(2164) + EmbeddedData.ReadInt32(2168);
        misclosure.SetValue(num3, EmbeddedData.ReadInt32(2172), sample.TargetY - (this.scale * (this.r12 * sample.SourceX + this.r22 * sample.SourceY + this.r32 * sample.Weight) + this.offsetY));
        int num4 = index * EmbeddedData.ReadInt32(2176) + EmbeddedData.ReadInt32(2180);
        misclosure.SetValue(num4, EmbeddedData.ReadInt32(2184), sample.Confidence - (this.scale * (this.r13 * sample.SourceX + this.r23 * sample.SourceY + this.r33 * sample.Weight) + this.offsetZ));
      }
      return EmbeddedData.ReadInt32(2192) != 0;
    }

    /// <summary>
    /// Adds each correction to its parameter, then refreshes the cached rotation so the next design
    /// matrix and misclosure vector use the new angles. The row each parameter reads comes from
    /// embedded data and has to match the column layout of BuildDesignMatrix.
    /// </summary>
    private void ApplyCorrections(Matrix corrections)
    {
      this.scale += corrections.GetValue(EmbeddedData.ReadInt32(2196), EmbeddedData.ReadInt32(2200));
      this.angle1 += corrections.GetValue(EmbeddedData.ReadInt32(2204), EmbeddedData.ReadInt32(2208));
      this.angle2 += corrections.GetValue(EmbeddedData.ReadInt32(2212), EmbeddedData.ReadInt32(2216));
      this.angle3 += corrections.GetValue(EmbeddedData.ReadInt32(2220), EmbeddedData.ReadInt32(2224));
      this.offsetX += corrections.GetValue(EmbeddedData.ReadInt32(2228), EmbeddedData.ReadInt32(2232));
      this.offsetY += corrections.GetValue(EmbeddedData.ReadInt32(2236), EmbeddedData.ReadInt32(2240));
      this.offsetZ += corrections.GetValue(EmbeddedData.ReadInt32(2244), EmbeddedData.ReadInt32(2248));
      this.ComputeRotation(this.angle1, this.angle2, this.angle3);
    }

    /// <summary>
    /// Scans the corrections row by row in one column and stops at the first entry whose magnitude
    /// reaches the embedded threshold, returning the embedded flag for that case; otherwise the
    /// starting flag is returned.
    /// </summary>
    private bool IsConverged(Matrix corrections)
    {
      bool flag = EmbeddedData.ReadInt32(2252) != 0;
      for (int index = EmbeddedData.ReadInt32(2256); index < corrections.RowCount; index += EmbeddedData.ReadInt32(2276))
      {
        if (Math.Abs(corrections.GetValue(index, EmbeddedData.ReadInt32(2260))) >= EmbeddedData.ReadDouble(2264))
        {
          flag = EmbeddedData.ReadInt32(2272) != 0;
          break;
        }
      }
      return flag;
    }

    /// <summary>
    /// Seeds the parameters from two samples when enough samples exist, with angle1 and angle2
    /// starting at embedded values. angle3 is the target heading minus the source heading of the
    /// line from the first point to the second: a target line along +Y and a source line along +X
    /// give π/2 before wrapping. Scale is the ratio of target to source separation, so 10 and 5
    /// give 2, and the offsets make the first point map exactly onto its target.
    /// </summary>
    private bool ComputeInitialValues()
    {
      bool flag = EmbeddedData.ReadInt32(2280) != 0;
      if (this.samples.Count >= EmbeddedData.ReadInt32(2284))
      {
        this.angle1 = EmbeddedData.ReadDouble(2288);
        this.angle2 = EmbeddedData.ReadDouble(2296);
        CorrespondencePair projPoint1 = this.samples[EmbeddedData.ReadInt32(2304)];
        CorrespondencePair projPoint2 = this.samples[EmbeddedData.ReadInt32(2308)];
        CorrespondencePair projPoint3 = this.samples[EmbeddedData.ReadInt32(2312)];
        // A pair too close in SourceY or TargetY is changed by swapping in another sample, first
        // for the second point and then for the first; if the pair is still too close, seeding
        // reports failure.
        if (Math.Abs(projPoint1.SourceY - projPoint2.SourceY) <= EmbeddedData.ReadDouble(2316) || Math.Abs(projPoint1.TargetY - projPoint2.TargetY) <= EmbeddedData.ReadDouble(2324))
          projPoint2 = this.samples[EmbeddedData.ReadInt32(2332)];
        if (Math.Abs(projPoint1.SourceY - projPoint2.SourceY) <= EmbeddedData.ReadDouble(2336) || Math.Abs(projPoint1.TargetY - projPoint2.TargetY) <= EmbeddedData.ReadDouble(2344))
          projPoint1 = this.samples[EmbeddedData.ReadInt32(2352)];
        if (Math.Abs(projPoint1.SourceY - projPoint2.SourceY) <= EmbeddedData.ReadDouble(2356) || Math.Abs(projPoint1.TargetY - projPoint2.TargetY) <= EmbeddedData.ReadDouble(2364))
        {
          flag = EmbeddedData.ReadInt32(2372) != 0;
        }
        else
        {
          this.angle3 = Math.Atan2(projPoint2.TargetY - projPoint1.TargetY, projPoint2.TargetX - projPoint1.TargetX) - Math.Atan2(projPoint2.SourceY - projPoint1.SourceY, projPoint2.SourceX - projPoint1.SourceX);
          // Wraps angle3 by subtracting or adding an embedded amount when it falls outside the
          // embedded bounds.
          if (this.angle3 > EmbeddedData.ReadDouble(2376))
            this.angle3 -= EmbeddedData.ReadDouble(2384);
          else if (this.angle3 < EmbeddedData.ReadDouble(2392))
            this.angle3 += EmbeddedData.ReadDouble(2400);
          double num1 = Math.Sqrt(Math.Pow(projPoint2.TargetX - projPoint1.TargetX, EmbeddedData.ReadDouble(2408)) + Math.Pow(projPoint2.TargetY - projPoint1.TargetY, EmbeddedData.ReadDouble(2416)) + Math.Pow(projPoint2.Confidence - projPoint1.Confidence, EmbeddedData.ReadDouble(2424)));
          double num2 = Math.Sqrt(Math.Pow(projPoint2.SourceX - projPoint1.SourceX, EmbeddedData.ReadDouble(2432)) + Math.Pow(projPoint2.SourceY - projPoint1.SourceY, EmbeddedData.ReadDouble(2440)) + Math.Pow(projPoint2.Weight - projPoint1.Weight, EmbeddedData.ReadDouble(2448)));
          // A near-zero source separation would make the scale ratio blow up, so seeding reports
          // failure instead.
          if (Math.Abs(num2) <= EmbeddedData.ReadDouble(2456))
          {
            flag = EmbeddedData.ReadInt32(2464) != 0;
          }
          else
          {
            this.scale = num1 / num2;
            if (fixedScale)
              this.scale = EmbeddedData.ReadDouble(2468);
            // The rotation has to be current before the offsets are solved, because each offset is
            // the first target coordinate minus the mapped first source point.
            this.ComputeRotation(this.angle1, this.angle2, this.angle3);
            this.offsetX = projPoint1.TargetX - this.scale * (this.r11 * projPoint1.SourceX + this.r21 * projPoint1.SourceY + this.r31 * projPoint1.Weight);
            this.offsetY = projPoint1.TargetY - this.scale * (this.r12 * projPoint1.SourceX + this.r22 * projPoint1.SourceY + this.r32 * projPoint1.Weight);
            this.offsetZ = projPoint1.Confidence - this.scale * (this.r13 * projPoint1.SourceX + this.r23 * projPoint1.SourceY + this.r33 * projPoint1.Weight);
            flag = EmbeddedData.ReadInt32(2476) != 0;
          }
        }
      }
      return flag;
    }

    /// <summary>
    /// Every entry is a product of sines and cosines of the three angles, and with all angles zero
    /// the result is the identity matrix. The results are only cached in the r fields, so callers
    /// must invoke this after changing any angle.
    /// </summary>
    private void ComputeRotation(double omega, double phi, double kappa)
    {
      this.r11 = Math.Cos(phi) * Math.Cos(kappa);
      this.r12 = Math.Sin(omega) * Math.Sin(phi) * Math.Cos(kappa) + Math.Cos(omega) * Math.Sin(kappa);
      this.r13 = -Math.Cos(omega) * Math.Sin(phi) * Math.Cos(kappa) + Math.Sin(omega) * Math.Sin(kappa);
      this.r21 = -Math.Cos(phi) * Math.Sin(kappa);
      this.r22 = -Math.Sin(omega) * Math.Sin(phi) * Math.Sin(kappa) + Math.Cos(omega) * Math.Cos(kappa);
      this.r23 = Math.Cos(omega) * Math.Sin(phi) * Math.Sin(kappa) + Math.Sin(omega) * Math.Cos(kappa);
      this.r31 = Math.Sin(phi);
      this.r32 = -Math.Sin(omega) * Math.Cos(phi);
      this.r33 = Math.Cos(omega) * Math.Cos(phi);
    }

    /// <summary>
    /// Copies out whatever parameters the last Update, seeding or SetState left.
    /// </summary>
    public void GetState(out double offsetX, out double offsetY, out double offsetZ, out double angle1, out double angle2, out double angle3, out double scale)
    {
      offsetX = this.offsetX;
      offsetY = this.offsetY;
      offsetZ = this.offsetZ;
      angle1 = this.angle1;
      angle2 = this.angle2;
      angle3 = this.angle3;
      scale = this.scale;
    }

    /// <summary>
    /// Packs the seven parameters into an array whose length and slot positions come from embedded
    /// data.
    /// </summary>
    public double[] GetStateVector()
    {
      double[] numArray = new double[EmbeddedData.ReadInt32(2480)];
      numArray[EmbeddedData.ReadInt32(2484)] = this.offsetX;
      numArray[EmbeddedData.ReadInt32(2488)] = this.offsetY;
      numArray[EmbeddedData.ReadInt32(2492)] = this.offsetZ;
      numArray[EmbeddedData.ReadInt32(2496)] = this.angle1;
      numArray[EmbeddedData.ReadInt32(2500)] = this.angle2;
      numArray[EmbeddedData.ReadInt32(2504)] = this.angle3;
      numArray[EmbeddedData.ReadInt32(2508)] = this.scale;
      return numArray;
    }

    /// <summary>
    /// Exports the transform as a flat array. Each rotation entry is multiplied by the fitted
    /// scale, or by an embedded value when fixedScale is set, with the off-diagonal entries negated
    /// and the diagonal kept. The offsets take their own slots, and four more slots are filled from
    /// embedded data.
    /// </summary>
    public double[] GetTransformMatrix()
    {
      double[] numArray = new double[EmbeddedData.ReadInt32(2512)];
      double num = EmbeddedData.ReadDouble(2516);
      if (!this.fixedScale)
      {
        num = this.scale;
      }
      numArray[EmbeddedData.ReadInt32(2524)] = this.r11 * num;
      numArray[EmbeddedData.ReadInt32(2528)] = -this.r12 * num;
      numArray[EmbeddedData.ReadInt32(2532)] = -this.r13 * num;
      numArray[EmbeddedData.ReadInt32(2536)] = this.offsetX;
      numArray[EmbeddedData.ReadInt32(2540)] = -this.r21 * num;
      numArray[EmbeddedData.ReadInt32(2544)] = this.r22 * num;
      numArray[EmbeddedData.ReadInt32(2548)] = -this.r23 * num;
      numArray[EmbeddedData.ReadInt32(2552)] = this.offsetY;
      numArray[EmbeddedData.ReadInt32(2556)] = -this.r31 * num;
      numArray[EmbeddedData.ReadInt32(2560)] = -this.r32 * num;
      numArray[EmbeddedData.ReadInt32(2564)] = this.r33 * num;
      numArray[EmbeddedData.ReadInt32(2568)] = this.offsetZ;
      numArray[EmbeddedData.ReadInt32(2572)] = EmbeddedData.ReadDouble(2576);
      numArray[EmbeddedData.ReadInt32(2584)] = EmbeddedData.ReadDouble(2588);
      numArray[EmbeddedData.ReadInt32(2596)] = EmbeddedData.ReadDouble(2600);
      numArray[EmbeddedData.ReadInt32(2608)] = EmbeddedData.ReadDouble(2612);
      return numArray;
    }

    /// <summary>
    /// Loads parameters directly without fitting, and refreshes the rotation so Transform and
    /// GetTransformMatrix agree with the new angles; the ready flag comes from embedded data.
    /// </summary>
    public void SetState(double offsetX, double offsetY, double offsetZ, double angle1, double angle2, double angle3, double scale)
    {
      this.offsetX = offsetX;
      this.offsetY = offsetY;
      this.offsetZ = offsetZ;
      this.angle1 = angle1;
      this.angle2 = angle2;
      this.angle3 = angle3;
      this.scale = scale;
      this.ComputeRotation(this.angle1, this.angle2, this.angle3);
      this.isReady = (EmbeddedData.ReadInt32(2620) != 0);
    }
  }
}
