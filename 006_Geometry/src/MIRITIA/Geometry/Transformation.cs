using System;
using Geometry;

namespace MIRITIA.Geometry {

	
	/// <summary>
	/// A class to represent 3D transformations 
	/// </summary>
	public partial class Transformation : ICloneable {

		/// <summary>
		/// Initialize to a transformation that maps the axes fromX, fromY and fromZ placed at
		/// fromOrigin onto the axes toX, toY and toZ placed at toOrigin.
		/// </summary>
		/// <param name="fromOrigin"></param>
		/// <param name="fromX"></param>
		/// <param name="fromY"></param>
		/// <param name="fromZ"></param>
		/// <param name="toOrigin"></param>
		/// <param name="toX"></param>
		/// <param name="toY"></param>
		/// <param name="toZ"></param>
		public void SetRotationAboutPoint(Point3D fromOrigin, Vector3D2 fromX, Vector3D2 fromY, Vector3D2 fromZ, Point3D toOrigin, Vector3D2 toX, Vector3D2 toY, Vector3D2 toZ) {
			
			// translate the source origin to the origin
			Transformation temp1 = new Transformation();
			// The translation is negated so that fromOrigin lands at zero before the axes are
			// mapped.
			temp1.translate(-fromOrigin.X, -fromOrigin.Y, -fromOrigin.Z);

			// map the source axes onto the target axes
			Transformation temp2 = new Transformation();
			temp2.SetRotationAboutPoint(fromX, fromY, fromZ, toX, toY, toZ);

			// translate the origin to the target origin
			Transformation temp3 = new Transformation();
			temp3.translate(toOrigin.X, toOrigin.Y, toOrigin.Z);

			// The rightmost factor applies first, since translations sit in the last column: a
			// point is moved by temp1, then mapped by temp2, then moved by temp3. Swapping the
			// factors would map the axes about the world origin instead of fromOrigin.
			matrix = OpMultiply(OpMultiply(temp3, temp2), temp1).matrix;

		}


		/// <summary>
		/// Initialize from the point and the direction held by an axis frame
		/// </summary>
		/// <param name="inPoints"></param>
		public void SetRotation(AxisFrame inPoints) {
			this.SetRotation(inPoints.origin, inPoints.xvect);
		}

		/// <summary>
		/// Initialize to the transformation defined by a point and a direction vector
		/// </summary>
		/// <param name="origin"></param>
		/// <param name="xvect"></param>
		public void SetRotation(Point3D origin, Vector3D2 xvect) {
			
			bool normalise = xvect.Normalize();
			
			// The translation column is xvect scaled by its dot product with origin and a
			// constant. For example, with xvect (1,0,0) and origin (2,5,7) the dot product is 2,
			// so only xv.X is nonzero.
			Vector3D2 xv = Vector3D2.OpMultiply(Constants.GetDouble(13576) * (xvect.X * origin.X + xvect.Y * origin.Y + xvect.Z * origin.Z), xvect);
			
			// The upper 3x3 block depends only on the components of xvect as left by Normalize.
			matrix[0, 0] = Constants.GetDouble(13592) - Constants.GetDouble(13600) * xvect.X * xvect.X;
			matrix[0, 1] = Constants.GetDouble(13616) * xvect.X * xvect.Y;
			matrix[0, 2] = Constants.GetDouble(13632) * xvect.X * xvect.Z;
			matrix[0, 3] = xv.X;
			matrix[1, 0] = Constants.GetDouble(13656) * xvect.Y * xvect.X;
			matrix[1, 1] = Constants.GetDouble(13672) - Constants.GetDouble(13680) * xvect.Y * xvect.Y;
			matrix[1, 2] = Constants.GetDouble(13696) * xvect.Y * xvect.Z;
			matrix[1, 3] = xv.Y;
			matrix[2, 0] = Constants.GetDouble(13720) * xvect.Z * xvect.X;
			matrix[2, 1] = Constants.GetDouble(13736) * xvect.Z * xvect.Y;
			matrix[2, 2] = Constants.GetDouble(13752) - Constants.GetDouble(13760) * xvect.Z * xvect.Z;
			matrix[2, 3] = xv.Z;
			// The bottom row stays 0,0,0,1 so the matrix remains an affine transform.
			matrix[3, 0] = 0.0;
			matrix[3, 1] = 0.0;
			matrix[3, 2] = 0.0;
			matrix[3, 3] = 1.0;
		}
	}
	
}
