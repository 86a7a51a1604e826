using System;

namespace MIRITIA.Geometry {
	#region RGB point

	/// <summary>
	/// A 3D point that carries color information around.
	/// </summary>
	[Serializable]
	public class PointRGB : Point3D{
		/// <summary>
		/// The higher-order constructor
		/// </summary>
		public PointRGB(double xx, double yy, double zz, byte red, byte grn, byte blu)
			: base(xx,yy,zz)
		{
			R = red; G = grn; B = blu;
		}
		/// <summary>
		/// The higher-order constructor
		/// </summary>
		public PointRGB(Point3D p, byte red,byte grn,byte blu)
			: base(p) 
		{
			R = red; G = grn; B = blu;
		}
		/// <summary>
		/// Copy-constructor
		/// </summary>
		protected PointRGB(PointRGB p)
			: base(p) 
		{
			R = p.R; G = p.G; B = p.B;
		}
		/// <summary>
		/// Returns a clone
		/// </summary>
		public override object Clone()
		{
			// The copy constructor copies the colour too, so the clone keeps R, G and B.
			return new PointRGB(this);
		}

		public byte R {get;set;}
		public byte G {get;set;}
		public byte B {get;set;}

		public override string ToString()
		{
			// Only the base text is returned, so the colour does not appear.
			return base.ToString();
		}
	}

	#endregion

}
