/*
 * Resamples a polyline into a denser, spline-smoothed contour. The Point3D overload wraps each
 * input in a FlaggedPoint3D and hands it to the FlaggedPoint3D overload, which does all the work.
 * That overload parameterises the kept points by cumulative XY distance and fits separate splines
 * for X and Y. It samples both splines at parameters made by splitting each segment into a
 * length-dependent number of pieces. Z is not splined: each segment end keeps its point's Z, and
 * NaN samples in between are filled by linear interpolation along the parameter.
 */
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
		/// Only converts the input; the result comes entirely from the FlaggedPoint3D overload.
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

		public static List<FlaggedPoint3D> BuildContour(List<FlaggedPoint3D> points)
		{
			List<FlaggedPoint3D> list = new List<FlaggedPoint3D>();
			// Lists at or below this size threshold return an empty list.
			if (points.Count > Constants.GetInt32(3940))
			{
				int count = points.Count;
				bool flag = Constants.GetInt32(3944) != 0;
				// Measures the XY distance between two points taken by constant offsets from the
				// start and the end of the list. Below the tolerance, flag is reset from another
				// constant, and flag decides whether extra knots are added beyond both ends.
				if (GeometryTools.Distance(points[Constants.GetInt32(3948)].X, points[Constants.GetInt32(3952)].Y, points[count - Constants.GetInt32(3956)].X, points[count - Constants.GetInt32(3960)].Y) < Constants.GetDouble(3964))
				{
					flag = Constants.GetInt32(3972) != 0;
				}
				// These are parallel lists. list2 and list3 hold knot X and Y, and list4 holds
				// each knot's parameter. list5 holds the parameters where the splines are sampled,
				// and list6 holds each sample's Z, kept index-aligned with list5 and the output.
				List<double> list2 = new List<double>();
				List<double> list3 = new List<double>();
				List<double> list4 = new List<double>();
				List<double> list5 = new List<double>();
				List<double> list6 = new List<double>();
				double num = Constants.GetDouble(3976);
				double num3;
				FlaggedPoint3D current;
				if (flag)
				{
					// This leading knot gets a negative parameter, so the spline has data before
					// the start. It adds no sample, so list5 and list6 stay aligned with the
					// output.
					current = points[count - Constants.GetInt32(3984)];
					list2.Add(current.X);
					list3.Add(current.Y);
					num3 = GeometryTools.Distance(current.X, current.Y, points[count - Constants.GetInt32(3988)].X, points[count - Constants.GetInt32(3992)].Y);
					list4.Add(-num3);
				}
				current = points[Constants.GetInt32(3996)];
				list2.Add(current.X);
				list3.Add(current.Y);
				list4.Add(Constants.GetDouble(4000));
				list5.Add(Constants.GetDouble(4008));
				list6.Add(current.Z);
				FlaggedPoint3D previous = current;
				// A point closer than the tolerance to the last kept point is skipped, so it makes
				// no zero-length knot interval. previous and num advance only on kept points.
				for (int i = Constants.GetInt32(4016); i < count; i += Constants.GetInt32(4096))
				{
					current = points[i];
					num3 = GeometryTools.Distance(current.X, current.Y, previous.X, previous.Y);
					if (num3 >= Constants.GetDouble(4020))
					{
						list2.Add(current.X);
						list3.Add(current.Y);
						list4.Add(num + num3);
						int num4;
						// The segment length picks a piece count from banded thresholds. For
						// example, a length-4 segment in a band giving 4 pieces has num5 = 1, so
						// samples lie at num + j.
						if (num3 <= Constants.GetDouble(4028))
						{
							num4 = Constants.GetInt32(4036);
						}
						else if (num3 <= Constants.GetDouble(4040))
						{
							num4 = Constants.GetInt32(4048);
						}
						else if (num3 <= Constants.GetDouble(4052))
						{
							num4 = Constants.GetInt32(4060);
						}
						else if (num3 <= Constants.GetDouble(4064))
						{
							num4 = Constants.GetInt32(4072);
						}
						else
						{
							num4 = Constants.GetInt32(4076);
						}
						double num5 = num3 / num4;
						for (int j = Constants.GetInt32(4080); j <= num4; j += Constants.GetInt32(4092))
						{
							list5.Add(num + num5 * j);
							// Only the sample at the segment end carries the point's Z. Interior
							// samples get a constant Z, and any NaN among them is filled in the
							// final loop.
							if (j < num4)
							{
								list6.Add(Constants.GetDouble(4084));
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
					// This trailing knot sits past the total length num, mirroring the leading
					// knot.
					current = points[Constants.GetInt32(4100)];
					list2.Add(current.X);
					list3.Add(current.Y);
					num3 = GeometryTools.Distance(current.X, current.Y, points[Constants.GetInt32(4104)].X, points[Constants.GetInt32(4108)].Y);
					list4.Add(num + num3);
				}
				SplineInterpolator interpolatorX = new SplineInterpolator();
				// X and Y use the same knots and sample parameters, so array[k] and array2[k] form
				// output sample k.
				double[] array = interpolatorX.Interpolate(list4.ToArray(), list2.ToArray(), list5.ToArray(), Constants.GetDouble(4112), Constants.GetDouble(4120), Constants.GetInt32(4128) != 0);
				SplineInterpolator interpolatorY = new SplineInterpolator();
				double[] array2 = interpolatorY.Interpolate(list4.ToArray(), list3.ToArray(), list5.ToArray(), Constants.GetDouble(4132), Constants.GetDouble(4140), Constants.GetInt32(4148) != 0);
				int num6 = Constants.GetInt32(4152);
				for (int k = Constants.GetInt32(4156); k < array.Length; k += Constants.GetInt32(4180))
				{
					list.Add(new FlaggedPoint3D(array[k], array2[k], Constants.GetDouble(4160), Constants.GetInt32(4168) != 0));
					// num6 marks the last sample with a defined Z. When the next defined one
					// arrives, the samples between them get Z linearly interpolated against their
					// list5 parameters. Samples after the last defined Z keep the Z they were
					// constructed with.
					if (!double.IsNaN(list6[k]))
					{
						if (num6 >= Constants.GetInt32(4172))
						{
							for (int l = num6; l <= k; l += Constants.GetInt32(4176))
							{
								list[l].Z = GeometryTools.InterpolateLinear(list5[num6], list6[num6], list5[k], list6[k], list5[l]);
							}
						}
						num6 = k;
					}
				}
			}
			return list;
		}
	}
}
