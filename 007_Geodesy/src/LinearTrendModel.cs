/*
 * Fits a correction to point correspondences, where each sample's delta is its Confidence minus
 * its Weight. The model predicts either a constant step or a plane over TargetX and TargetY
 * centred on their mean. Callers add samples with AddSample, call UpdateModel, which runs FitModel
 * and copies its outputs into the prediction fields, and then call TryPredict. FitModel chooses,
 * from the sample count and the UseSlope flag, between the single-sample delta, the mean delta, or
 * a least-squares solve built by _copyToMatrix from sums around the centroid that
 * _analyzeValueProfile computes. Initial and fallback values of all state come from EmbeddedData.
 */
using System;
using System.Collections.Generic;

namespace Geodesy
{
    public class LinearTrendModel
    {
        public const int StateNone = 0;
        public const int StateOne = 1;
        public const int StateTwo = 2;
        List<CorrespondencePair> tXValProf = null;
        Matrix A = null;
        Matrix B = null;
        /// <summary>
        /// After a fit these hold the mean TargetX and TargetY. TryPredict subtracts them so the
        /// plane coefficients apply to centred coordinates.
        /// </summary>
        double tGain = 0.0;
        double tOffset = 0.0;
        bool tFound = false;
        double tSlope = 0.0;
        bool tManual = false;
        /// <summary>
        /// UpdateModel sets these from FitModel's outputs. tManualGain multiplies centred x,
        /// tXManEigMin multiplies centred y, and tXManEigMax is the constant term, while tManual
        /// chooses this plane over tSlope.
        /// </summary>
        double tManualGain = 0.0;

        double tXManEigMin = 0;
        double tXManEigMax = 0;
        bool m_bManual_Bw;

        #region initalization
        public LinearTrendModel()
        {
            A = null;
            B = null;
            tGain = EmbeddedData.ReadDouble(3420);
            tOffset = EmbeddedData.ReadDouble(3428);
            m_bManual_Bw = EmbeddedData.ReadInt32(3436) != 0;
            tXValProf = new List<CorrespondencePair>();
            Reset();
        }
        /// <summary>
        /// Drops all samples and reloads the fit state from the payload. tGain and tOffset keep
        /// their values, since only the constructor and a fit set them.
        /// </summary>
        public void Reset()
        {
            tXValProf.Clear();
            tFound = EmbeddedData.ReadInt32(2968) != 0;
            tSlope = EmbeddedData.ReadDouble(2972);
            tManual = EmbeddedData.ReadInt32(2980) != 0;
            tManualGain = EmbeddedData.ReadDouble(2984);
            tXManEigMin = EmbeddedData.ReadDouble(2992);
            tXManEigMax = EmbeddedData.ReadDouble(3000);
        }
       #endregion initalization
        #region Publics
        /// <summary>
        /// Each new sample also resets tFound from the payload, so a model fitted earlier may stop
        /// predicting until UpdateModel runs again.
        /// </summary>
        public void AddSample(int _iIndex, double _dSourceX, double _dSourceY, double _dWeight, double _dTargetX, double _dTargetY, double _dConfidence)
        {
            CorrespondencePair oVH = new CorrespondencePair(_iIndex, _dSourceX, _dSourceY, _dWeight, _dTargetX, _dTargetY, _dConfidence, EmbeddedData.ReadDouble(3008));
            tXValProf.Add(oVH);
            tFound = EmbeddedData.ReadInt32(3016) != 0;
        }
        public bool UpdateModel()
        {
            // The out arguments alias the fields, so FitModel overwrites tManual and the plane
            // coefficients as soon as it starts, even when it fails. The else branch then calls
            // Reset, which restores them from the payload and also clears every sample.
            if (FitModel(out tManual, out tManualGain, out tXManEigMin, out tXManEigMax))
            {
                tFound = EmbeddedData.ReadInt32(3020) != 0;
            }
            else
            {
                tFound = EmbeddedData.ReadInt32(3024) != 0;
                Reset();
            }
            return tFound;
        }
        /// <summary>
        /// Adds the model's correction to _dBase. For example, with means 3 and 1, coefficients 0.5
        /// and 2, constant 1, _dBase 10 and point (5, 2), the plane branch gives 10 + (2 × 0.5 + 1
        /// × 2 + 1) = 14. Without a fit, target keeps its payload default.
        /// </summary>
        public bool TryPredict(double _dX, double _dY, double _dBase, out double target)
        {
            target = EmbeddedData.ReadDouble(3028);

            if (tFound)
            {
                if (tManual)
                {
                    target = _dBase + (((_dX - tGain) * tManualGain) + ((_dY - tOffset) * tXManEigMin) + tXManEigMax);
                }
                else
                {
                    target = _dBase + tSlope;
                }
                return EmbeddedData.ReadInt32(3036) != 0;
            }
            else
            {
                return EmbeddedData.ReadInt32(3040) != 0;
            }
        }
        public bool FitModel(out bool _bDir, out double _dTrgPos, out double _a, out double _b)
        {
            bool blRtn = EmbeddedData.ReadInt32(3044) != 0;
            // This must be read before _bDir is assigned. When called from UpdateModel, _bDir is
            // tManual itself, so a later read would see the payload value instead of the UseSlope
            // setting.
            bool bUseSlope = tManual;
            tSlope = EmbeddedData.ReadDouble(3048);
            _bDir = EmbeddedData.ReadInt32(3056) != 0;
            _dTrgPos = EmbeddedData.ReadDouble(3060);
            _a = EmbeddedData.ReadDouble(3068);
            _b = EmbeddedData.ReadDouble(3076);
            tGain = EmbeddedData.ReadDouble(3084);
            tOffset = EmbeddedData.ReadDouble(3092);
            // Recomputes the centroid into tGain and tOffset before any branch, so the centred
            // sums below use the current samples.
            _analyzeValueProfile();

            if (tXValProf.Count >= EmbeddedData.ReadInt32(3100))
            {
                if (tXValProf.Count == EmbeddedData.ReadInt32(3104))
                {
                    tSlope = tXValProf[EmbeddedData.ReadInt32(3108)].Confidence - tXValProf[EmbeddedData.ReadInt32(3112)].Weight;
                    blRtn = EmbeddedData.ReadInt32(3116) != 0;
                }
                else if (tXValProf.Count == EmbeddedData.ReadInt32(3120) || !bUseSlope)
                {
                    tSlope = EmbeddedData.ReadDouble(3124);
                    for (int i = EmbeddedData.ReadInt32(3132); i < tXValProf.Count; i += EmbeddedData.ReadInt32(3136))
                    {
                        tSlope += (tXValProf[i].Confidence - tXValProf[i].Weight);
                    }
                    tSlope /= tXValProf.Count;
                    blRtn = EmbeddedData.ReadInt32(3140) != 0;
                }
                else
                {
                    try
                    {
                        _copyToMatrix();

                        // (AᵀA)⁻¹AᵀB is the least-squares solution of A·x = B. The three values
                        // taken from lm become the plane's x factor, y factor and constant, in
                        // that order, as TryPredict uses them.
                        Matrix at = A.transpose();
                        Matrix lm = at.calculateProduct(A).calculateInverse().calculateProduct(at)
                            .calculateProduct(B);
                        _bDir = EmbeddedData.ReadInt32(3144) != 0;
                        _dTrgPos = lm.getValueOf(EmbeddedData.ReadInt32(3148), EmbeddedData.ReadInt32(3152));
                        _a = lm.getValueOf(EmbeddedData.ReadInt32(3156), EmbeddedData.ReadInt32(3160));
                        _b = lm.getValueOf(EmbeddedData.ReadInt32(3164), EmbeddedData.ReadInt32(3168));
                        blRtn = EmbeddedData.ReadInt32(3172) != 0;
                    }
                    catch { }
                }
            }
            return blRtn;
        }
        #endregion Publics
        #region Privates
        /// <summary>
        /// Sums TargetX and TargetY over the visited samples and divides by the visit count,
        /// leaving the centroid in tGain and tOffset. When the count does not exceed the stored
        /// threshold, the raw sums stay. The returned count is ignored by FitModel.
        /// </summary>
        private int _analyzeValueProfile()
        {
            int cnt = EmbeddedData.ReadInt32(3176);
            tGain = EmbeddedData.ReadDouble(3180);
            tOffset = EmbeddedData.ReadDouble(3188);
            int idx1 = EmbeddedData.ReadInt32(3196);

            while (idx1 < tXValProf.Count)
            {
                tGain += tXValProf[idx1].TargetX;
                tOffset += tXValProf[idx1].TargetY;
                cnt += EmbeddedData.ReadInt32(3200);
                idx1 += EmbeddedData.ReadInt32(3204);
            }
            if (cnt > EmbeddedData.ReadInt32(3208))
            {
                tGain /= cnt;
                tOffset /= cnt;
            }
            return cnt;
        }
        /// <summary>
        /// Disposes any previous A and B, then fills A with sums of centred coordinates and B with
        /// sums taken against each sample's delta, which is Confidence minus Weight.
        /// </summary>
        private void _copyToMatrix()
        {
            if (A != null)
            {
                A.Dispose();
            }

            if (B != null)
            {
                B.Dispose();
            }

            A = new Matrix(EmbeddedData.ReadInt32(3212), EmbeddedData.ReadInt32(3216));
            double xsum = EmbeddedData.ReadDouble(3220);
            double ysum = EmbeddedData.ReadDouble(3228);
            double dsum = EmbeddedData.ReadDouble(3236);
            double xxsum = EmbeddedData.ReadDouble(3244);
            double xysum = EmbeddedData.ReadDouble(3252);
            double xdsum = EmbeddedData.ReadDouble(3260);
            double yysum = EmbeddedData.ReadDouble(3268);
            double ydsum = EmbeddedData.ReadDouble(3276);
            double delta = EmbeddedData.ReadDouble(3284);
            int idx2 = EmbeddedData.ReadInt32(3292);

            while (idx2 < tXValProf.Count)
            {
                delta = tXValProf[idx2].Confidence - tXValProf[idx2].Weight;
                xsum += tXValProf[idx2].TargetX - tGain;
                ysum += tXValProf[idx2].TargetY - tOffset;
                dsum += delta;
                // The squared-style sums use Math.Pow with a stored exponent, while the cross sums
                // use plain products of the centred values.
                xxsum += Math.Pow(tXValProf[idx2].TargetX - tGain, EmbeddedData.ReadDouble(3296));
                xysum += (tXValProf[idx2].TargetX - tGain) * (tXValProf[idx2].TargetY - tOffset);
                xdsum += (tXValProf[idx2].TargetX - tGain) * delta;
                yysum += Math.Pow(tXValProf[idx2].TargetY - tOffset, EmbeddedData.ReadDouble(3304));
                ydsum += (tXValProf[idx2].TargetY - tOffset) * delta;
                idx2 += EmbeddedData.ReadInt32(3312);
            }

            // The nine entries repeat xysum, xsum and ysum in mirrored places, in the pattern of
            // plane-fit normal equations, with the sample count as the last entry. B receives the
            // matching right-hand sums.
            A.setValueOf(EmbeddedData.ReadInt32(3316), EmbeddedData.ReadInt32(3320), xxsum);
            A.setValueOf(EmbeddedData.ReadInt32(3324), EmbeddedData.ReadInt32(3328), xysum);
            A.setValueOf(EmbeddedData.ReadInt32(3332), EmbeddedData.ReadInt32(3336), xsum);
            A.setValueOf(EmbeddedData.ReadInt32(3340), EmbeddedData.ReadInt32(3344), xysum);
            A.setValueOf(EmbeddedData.ReadInt32(3348), EmbeddedData.ReadInt32(3352), yysum);
            A.setValueOf(EmbeddedData.ReadInt32(3356), EmbeddedData.ReadInt32(3360), ysum);
            A.setValueOf(EmbeddedData.ReadInt32(3364), EmbeddedData.ReadInt32(3368), xsum);
            A.setValueOf(EmbeddedData.ReadInt32(3372), EmbeddedData.ReadInt32(3376), ysum);
            A.setValueOf(EmbeddedData.ReadInt32(3380), EmbeddedData.ReadInt32(3384), (double)tXValProf.Count);
            B = new Matrix(EmbeddedData.ReadInt32(3388), EmbeddedData.ReadInt32(3392));
            B.setValueOf(EmbeddedData.ReadInt32(3396), EmbeddedData.ReadInt32(3400), xdsum);
            B.setValueOf(EmbeddedData.ReadInt32(3404), EmbeddedData.ReadInt32(3408), ydsum);
            B.setValueOf(EmbeddedData.ReadInt32(3412), EmbeddedData.ReadInt32(3416), dsum);
        }
        #endregion Privates

        #region properties
        /// <summary>
        /// Holds the single-sample or mean delta from the last fit, or the payload value after
        /// Reset or a failed fit.
        /// </summary>
        public double AverageStep
        {
            get
            {
                return tSlope;
            }
        }
        /// <summary>
        /// This property is write-only. The next FitModel reads it to choose between averaging and
        /// the plane fit, and TryPredict reads it until UpdateModel replaces it.
        /// </summary>
        public bool UseSlope
        {
            set
            {
                tManual = value;
            }
        }
        #endregion properties
    }
}
