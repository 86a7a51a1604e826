using System.Collections.Generic;
using System.Xml.Serialization;
using MIRITIA;

namespace Geometry
{
	public class ContourBuilder
	{
		public ContourBuilder()
		{
		}

		/// <summary>
		/// Wraps each point in a FlaggedPoint3D and delegates to the main overload. The input order
		/// is kept.
		/// </summary>
		public static List<FlaggedPoint3D> BuildContour(List<MIRITIA.Geometry.Point3D> points)
		{
			List<FlaggedPoint3D> list = new List<FlaggedPoint3D>();
			using (List<MIRITIA.Geometry.Point3D>.Enumerator enumerator = points.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MIRITIA.Geometry.Point3D point3D = enumerator.Current;
					list.Add(new FlaggedPoint3D(point3D));
				}
			}
			return ContourBuilder.BuildContour(list);
		}

		/// <summary>
		/// The contour is parameterised by cumulative planar distance. X and Y are each
		/// spline-fitted against that distance. Z is then interpolated linearly between measured
		/// points.
		/// </summary>
		public static List<FlaggedPoint3D> BuildContour(List<FlaggedPoint3D> points)
		{
			List<FlaggedPoint3D> list = new List<FlaggedPoint3D>();
			if (points.Count > Constants.c60edb5428a18f710e295da473bf33906(3940))
			{
				int count = points.Count;
				bool flag = Constants.c60edb5428a18f710e295da473bf33906(3944) != 0;
				// If the first and last points lie within the tolerance in plan, the contour is
				// treated as closed. Extra wrap-around knots are then added at both ends.
				if (GeometryTools.c017bf9ef36df24e5d19e04af7c372910(points[Constants.c60edb5428a18f710e295da473bf33906(3948)].X, points[Constants.c60edb5428a18f710e295da473bf33906(3952)].Y, points[count - Constants.c60edb5428a18f710e295da473bf33906(3956)].X, points[count - Constants.c60edb5428a18f710e295da473bf33906(3960)].Y) < Constants.c433c2be4249630bc19be8be352d14a8b(3964))
				{
					flag = Constants.c60edb5428a18f710e295da473bf33906(3972) != 0;
				}
				List<double> list2 = new List<double>();
				List<double> list3 = new List<double>();
				List<double> list4 = new List<double>();
				List<double> list5 = new List<double>();
				List<double> list6 = new List<double>();
				double num = Constants.c433c2be4249630bc19be8be352d14a8b(3976);
				double num3;
				FlaggedPoint3D current;
				if (flag)
				{
					// For a closed contour, the last point is prepended at a negative distance so
					// the spline continues smoothly across the start.
					current = points[count - Constants.c60edb5428a18f710e295da473bf33906(3984)];
					list2.Add(current.X);
					list3.Add(current.Y);
					num3 = GeometryTools.c017bf9ef36df24e5d19e04af7c372910(current.X, current.Y, points[count - Constants.c60edb5428a18f710e295da473bf33906(3988)].X, points[count - Constants.c60edb5428a18f710e295da473bf33906(3992)].Y);
					list4.Add(-num3);
				}
				current = points[Constants.c60edb5428a18f710e295da473bf33906(3996)];
				list2.Add(current.X);
				list3.Add(current.Y);
				list4.Add(Constants.c433c2be4249630bc19be8be352d14a8b(4000));
				list5.Add(Constants.c433c2be4249630bc19be8be352d14a8b(4008));
				list6.Add(current.Z);
				FlaggedPoint3D previous = current;
				for (int i = Constants.c60edb5428a18f710e295da473bf33906(4016); i < count; i += Constants.c60edb5428a18f710e295da473bf33906(4096))
				{
					current = points[i];
					num3 = GeometryTools.c017bf9ef36df24e5d19e04af7c372910(current.X, current.Y, previous.X, previous.Y);
					// A point closer to the previous kept point than the tolerance is skipped.
					// This keeps the knot distances strictly increasing for the spline.
					if (num3 >= Constants.c433c2be4249630bc19be8be352d14a8b(4020))
					{
						list2.Add(current.X);
						list3.Add(current.Y);
						list4.Add(num + num3);
						int num4;
						// Longer segments are cut into more evaluation steps, so sample spacing
						// stays bounded as segment length grows.
						if (num3 <= Constants.c433c2be4249630bc19be8be352d14a8b(4028))
						{
							num4 = Constants.c60edb5428a18f710e295da473bf33906(4036);
						}
						else if (num3 <= Constants.c433c2be4249630bc19be8be352d14a8b(4040))
						{
							num4 = Constants.c60edb5428a18f710e295da473bf33906(4048);
						}
						else if (num3 <= Constants.c433c2be4249630bc19be8be352d14a8b(4052))
						{
							num4 = Constants.c60edb5428a18f710e295da473bf33906(4060);
						}
						else if (num3 <= Constants.c433c2be4249630bc19be8be352d14a8b(4064))
						{
							num4 = Constants.c60edb5428a18f710e295da473bf33906(4072);
						}
						else
						{
							num4 = Constants.c60edb5428a18f710e295da473bf33906(4076);
						}
						double num5 = num3 / num4;
						for (int j = Constants.c60edb5428a18f710e295da473bf33906(4080); j <= num4; j += Constants.c60edb5428a18f710e295da473bf33906(4092))
						{
							list5.Add(num + num5 * j);
							// Intermediate samples get a placeholder height. Only the sample that
							// lands exactly on a measured point carries its Z.
							if (j < num4)
							{
								list6.Add(Constants.c433c2be4249630bc19be8be352d14a8b(4084));
							}
							else
							{
								list6.Add(current.Z);
							}
						}
						num += num3;
						previous = current;
					}
				}
				if (flag)
				{
					// For a closed contour, the first point is appended past the final distance,
					// mirroring the prepended knot.
					current = points[Constants.c60edb5428a18f710e295da473bf33906(4100)];
					list2.Add(current.X);
					list3.Add(current.Y);
					num3 = GeometryTools.c017bf9ef36df24e5d19e04af7c372910(current.X, current.Y, points[Constants.c60edb5428a18f710e295da473bf33906(4104)].X, points[Constants.c60edb5428a18f710e295da473bf33906(4108)].Y);
					list4.Add(num + num3);
				}
				SplineInterpolator interpolatorX = new SplineInterpolator();
				// Both splines share the knots in list4 and the evaluation distances in list5, so
				// array and array2 line up index by index with list6.
				double[] array = interpolatorX.cc20f10f770b5055b99b8dbdbb831d037(list4.ToArray(), list2.ToArray(), list5.ToArray(), Constants.c433c2be4249630bc19be8be352d14a8b(4112), Constants.c433c2be4249630bc19be8be352d14a8b(4120), Constants.c60edb5428a18f710e295da473bf33906(4128) != 0);
				SplineInterpolator interpolatorY = new SplineInterpolator();
				double[] array2 = interpolatorY.cc20f10f770b5055b99b8dbdbb831d037(list4.ToArray(), list3.ToArray(), list5.ToArray(), Constants.c433c2be4249630bc19be8be352d14a8b(4132), Constants.c433c2be4249630bc19be8be352d14a8b(4140), Constants.c60edb5428a18f710e295da473bf33906(4148) != 0);
				int num6 = Constants.c60edb5428a18f710e295da473bf33906(4152);
				for (int k = Constants.c60edb5428a18f710e295da473bf33906(4156); k < array.Length; k += Constants.c60edb5428a18f710e295da473bf33906(4180))
				{
					list.Add(new FlaggedPoint3D(array[k], array2[k], Constants.c433c2be4249630bc19be8be352d14a8b(4160), Constants.c60edb5428a18f710e295da473bf33906(4168) != 0));
					// Whenever a sample has a real height, every sample back to the previous
					// measured one is filled linearly by distance. For example, heights 10 and 20
					// with a sample halfway along give 15.
					if (!double.IsNaN(list6[k]))
					{
						if (num6 >= Constants.c60edb5428a18f710e295da473bf33906(4172))
						{
							for (int l = num6; l <= k; l += Constants.c60edb5428a18f710e295da473bf33906(4176))
							{
								list[l].Z = GeometryTools.InterpolateLinear(list5[num6], list6[num6], list5[k], list6[k], list5[l]);
							}
						}
						// num6 holds the index of the last sample with a known height. Samples
						// before the first known height are never filled.
						num6 = k;
					}
				}
			}
			return list;
		}
	}
}
