namespace MIRITIA.Geometry
{
	/// <summary>
	/// A coordinate frame: an origin and its axis directions.
	/// </summary>
	public class AxisFrame
	{
		public Point3D origin;
		public Vector3D2 xvect;
		public Vector3D2 Z_axis;

		/// <summary>
		/// Distance from the point to the frame's origin.
		/// </summary>
		public double DistanceTo(Point3D point)
		{
			return Point3D.DistanceBetween(origin, point);
		}

		/// <summary>
		/// A plane through origin with the given normal; the cast to Vector3D2 gives the normal.
		/// </summary>
		public class Plane
		{
			public Point3D origin;
			public Vector3D2 normal;

			/// <summary>
			/// Distance of the point from the plane, positive on the side the normal points to,
			/// in units of the normal's length.
			/// </summary>
			public double SignedDistance(Point3D point)
			{
				return Vector3D2.Dot(normal, Vector3D2.FromPoints(point, origin));
			}

			public static explicit operator Vector3D2(Plane plane)
			{
				return plane.normal;
			}
		}
	}
}
