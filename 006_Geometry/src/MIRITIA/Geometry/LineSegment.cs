namespace MIRITIA.Geometry
{
	/// <summary>
	/// A 3D segment between two points.
	/// </summary>
	public class LineSegment
	{
		public Point3D StartPoint { get; set; }

		public Point3D EndPoint { get; set; }
	}
}
