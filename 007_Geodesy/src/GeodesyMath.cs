/*
 * Converts between geodetic latitude, longitude and height and Earth-centred Cartesian coordinates
 * on an ellipsoid, and estimates the ground distance between two geodetic positions. Angles go
 * straight into Sin, Cos and Atan2, so they are in radians. Each short overload reads its
 * constants from EmbeddedData at fixed byte offsets and forwards them to the overload that takes
 * them explicitly. Callers with their own ellipsoid can call those explicit overloads directly.
 */
using System;

namespace Geodesy
{
    public static class GeodesyMath
    {
        /// <summary>
        /// Equatorial radius in metres, equal to the WGS 84 semi-major axis; the conversions below
        /// read their axis from embedded data instead.
        /// </summary>
        public const Double EarthRadius = 6.378137E6;

        public static EcefPoint ToEcef(GeodeticPoint point)
        {
            // Eccentricity squared is derived from the stored flattening f as (value at 5092)·f −
            // f², whereas ToGeodetic squares a stored eccentricity.
            Double flattening = EmbeddedData.ReadDouble(5084);
            Double eccentricitySquared = EmbeddedData.ReadDouble(5092) * flattening - flattening * flattening;

            return GeodesyMath.ToEcef(point, EmbeddedData.ReadDouble(5100), eccentricitySquared);
        }
        public static EcefPoint ToEcef(GeodeticPoint point, Double semiMajorAxis, Double eccentricitySquared)
        {
            EcefPoint result;

            // Shared by N and Z so that both use the same latitude term; for latitude 0 the sine
            // term vanishes and this is just the square root of the constant at 5108.
            Double denominator = System.Math.Sqrt(EmbeddedData.ReadDouble(5108) - eccentricitySquared * System.Math.Sin(point.Latitude) * System.Math.Sin(point.Latitude));
            // Prime-vertical radius plus height; X and Y both use (N + h)·cos φ and differ only by
            // cos λ versus sin λ, so longitude 0 gives Y = 0.
            double ChiPrime = semiMajorAxis / denominator + point.Height;

            result.X = ChiPrime * System.Math.Cos(point.Latitude) * System.Math.Cos(point.Longitude);
            result.Y = ChiPrime * System.Math.Cos(point.Latitude) * System.Math.Sin(point.Longitude);
            // Z uses a shorter radius scaled by (constant at 5116 − e²) because the ellipsoid is
            // flattened at the poles; at latitude 0, sin φ is 0 and Z is 0.
            result.Z = (semiMajorAxis * (EmbeddedData.ReadDouble(5116) - eccentricitySquared) / denominator + point.Height) * System.Math.Sin(point.Latitude);

            return result;
        }

        public static GeodeticPoint ToGeodetic(EcefPoint point)
        {
            Double semiMajorAxis = EmbeddedData.ReadDouble(5124);
            Double eccentricity = EmbeddedData.ReadDouble(5132);

            return GeodesyMath.ToGeodetic(point, semiMajorAxis, eccentricity * eccentricity);
        }
        public static GeodeticPoint ToGeodetic(EcefPoint point, Double semiMajorAxis, Double eccentricitySquared)
        {
            GeodeticPoint result = default(GeodeticPoint);

            // A closed-form inversion with no iteration: it derives the semi-minor axis b and the
            // second-eccentricity ratio, takes an auxiliary angle from Z and the horizontal
            // distance, and corrects it once to latitude.
            Double semiMinorAxis = System.Math.Sqrt(semiMajorAxis * semiMajorAxis * (EmbeddedData.ReadDouble(5140) - eccentricitySquared));
            Double quo = System.Math.Sqrt((semiMajorAxis * semiMajorAxis - semiMinorAxis * semiMinorAxis) / (semiMinorAxis * semiMinorAxis));
            // Despite its name, sin holds √(X² + Y²), the distance from the Z axis.
            Double sin = System.Math.Sqrt(point.X * point.X + point.Y * point.Y);
            double EAtan2 = System.Math.Atan2(semiMajorAxis * point.Z, semiMinorAxis * sin);

            // Atan2 gives longitude in (−π, π]; with X and Y both zero it returns 0.
            result.Longitude = System.Math.Atan2(point.Y, point.X);
            result.Latitude = System.Math.Atan2(point.Z + quo * quo * semiMinorAxis * System.Math.Sin(EAtan2) * System.Math.Sin(EAtan2) * System.Math.Sin(EAtan2), sin - eccentricitySquared * semiMajorAxis * System.Math.Cos(EAtan2) * System.Math.Cos(EAtan2) * System.Math.Cos(EAtan2));

            Double chiPrime = semiMajorAxis / System.Math.Sqrt(EmbeddedData.ReadDouble(5148) - eccentricitySquared * System.Math.Sin(result.Latitude) * System.Math.Sin(result.Latitude));

            // Height is the horizontal distance divided by cos φ, minus the prime-vertical radius
            // at the computed latitude.
            result.Height = sin / System.Math.Cos(result.Latitude) - chiPrime;

            return result;
        }

        public static Double GroundDistance(GeodeticPoint from, GeodeticPoint to)
        {
            return GeodesyMath.GroundDistance(from.Latitude, from.Longitude, to.Latitude, to.Longitude);
        }

        public static Double GroundDistance(Double fromLatitude, Double fromLongitude, Double toLatitude, Double toLongitude)
        {
            // The distance is an equirectangular approximation: the longitude gap is shrunk by a
            // cosine of the latitude sum over the constant at 5172, combined with the latitude gap
            // by Pythagoras, and scaled by the constant at 5180.
            Double toBeRounded = toLatitude - fromLatitude;
            Double deltaLongitude = toLongitude - fromLongitude;

            // A distance is computed only when at least one gap reaches its threshold; otherwise
            // the fixed value at 5188 is returned. Example: from (0, 0) to (0, d) with d over the
            // threshold gives |d·cos 0|·s = d·s.
            if (System.Math.Abs(toBeRounded) >= EmbeddedData.ReadDouble(5156) || System.Math.Abs(deltaLongitude) >= EmbeddedData.ReadDouble(5164))
            {
                deltaLongitude = deltaLongitude * System.Math.Cos((toLatitude + fromLatitude) / EmbeddedData.ReadDouble(5172));
                return System.Math.Abs(System.Math.Sqrt(deltaLongitude * deltaLongitude + toBeRounded * toBeRounded) * EmbeddedData.ReadDouble(5180));
            }
            return EmbeddedData.ReadDouble(5188);
        }
    }
}
