namespace Geometry
{
    /// <summary>
    /// Cubic spline through knots, evaluated at given positions (ContourBuilder).
    /// </summary>
    public class SplineInterpolator
    {
        /// <summary>
        /// Fits a cubic spline through (knots[i], values[i]), knots strictly increasing, at least
        /// two, and returns its values at each of the positions. With clamped the first
        /// derivatives at the ends are startSlope and endSlope; without it both ends are natural
        /// (second derivative zero). Positions outside the knots extend the end pieces.
        /// </summary>
        public double[] Interpolate(double[] knots, double[] values, double[] positions, double startSlope, double endSlope, bool clamped)
        {
            int n = knots.Length;
            double[] h = new double[n - 1];
            for (int i = 0; i < n - 1; i++)
            {
                h[i] = knots[i + 1] - knots[i];
            }

            // Tridiagonal system for the second derivatives m: sub[i] m[i-1] + diag[i] m[i] + sup[i] m[i+1] = rhs[i].
            double[] sub = new double[n], diag = new double[n], sup = new double[n], rhs = new double[n];
            diag[0] = 1.0;
            diag[n - 1] = 1.0;
            if (clamped)
            {
                diag[0] = 2.0 * h[0];
                sup[0] = h[0];
                rhs[0] = 6.0 * ((values[1] - values[0]) / h[0] - startSlope);
                sub[n - 1] = h[n - 2];
                diag[n - 1] = 2.0 * h[n - 2];
                rhs[n - 1] = 6.0 * (endSlope - (values[n - 1] - values[n - 2]) / h[n - 2]);
            }
            for (int i = 1; i < n - 1; i++)
            {
                sub[i] = h[i - 1];
                diag[i] = 2.0 * (h[i - 1] + h[i]);
                sup[i] = h[i];
                rhs[i] = 6.0 * ((values[i + 1] - values[i]) / h[i] - (values[i] - values[i - 1]) / h[i - 1]);
            }
            for (int i = 1; i < n; i++)
            {
                double factor = sub[i] / diag[i - 1];
                diag[i] -= factor * sup[i - 1];
                rhs[i] -= factor * rhs[i - 1];
            }
            double[] m = new double[n];
            m[n - 1] = rhs[n - 1] / diag[n - 1];
            for (int i = n - 2; i >= 0; i--)
            {
                m[i] = (rhs[i] - sup[i] * m[i + 1]) / diag[i];
            }

            double[] result = new double[positions.Length];
            for (int j = 0; j < positions.Length; j++)
            {
                double t = positions[j];
                int k = 0;
                while (k < n - 2 && t > knots[k + 1])
                {
                    k++;
                }
                double a = knots[k + 1] - t;
                double b = t - knots[k];
                result[j] = (m[k] * a * a * a + m[k + 1] * b * b * b) / (6.0 * h[k])
                    + (values[k] / h[k] - m[k] * h[k] / 6.0) * a
                    + (values[k + 1] / h[k] - m[k + 1] * h[k] / 6.0) * b;
            }
            return result;
        }
    }
}
