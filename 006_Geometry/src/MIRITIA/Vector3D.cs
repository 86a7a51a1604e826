namespace MIRITIA
{
	/// <summary>
	/// Vector3D2 under the name GeometryTools uses; its members hand on to Vector3D2.
	/// </summary>
	public class Vector3D : MIRITIA.Geometry.Vector3D2
	{
		public Vector3D(double x, double y, double z) : base(x, y, z)
		{
		}

		public double Magnitude => System.Math.Sqrt(SquaredLength);

		/// <summary>Difference u - v.</summary>
		public static Vector3D c494f2ae72ebe88ffbea418d712bc7de2(Vector3D u, Vector3D v) => new Vector3D(u.X - v.X, u.Y - v.Y, u.Z - v.Z);

		/// <summary>Product v * t.</summary>
		public static Vector3D cac54e643f280fc4d4fb37882eb98eab1(Vector3D v, double t) => new Vector3D(v.X * t, v.Y * t, v.Z * t);

		/// <summary>Dot product with v.</summary>
		public double ce6e1d09577e3ba848e6d176532d24750(Vector3D v) => Dot(this, v);
	}
}
