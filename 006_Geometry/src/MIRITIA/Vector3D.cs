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
		public static Vector3D Subtract(Vector3D u, Vector3D v) => new Vector3D(u.X - v.X, u.Y - v.Y, u.Z - v.Z);

		/// <summary>Product v * t.</summary>
		public static Vector3D Multiply(Vector3D v, double t) => new Vector3D(v.X * t, v.Y * t, v.Z * t);

		/// <summary>Dot product with v.</summary>
		public double DotProduct(Vector3D v) => Dot(this, v);
	}
}
