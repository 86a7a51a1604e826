using System;

namespace MIRITIA.Geometry
{
	/// <summary>
	/// The main part of Transformation: a 4x4 matrix applied to column vectors (x, y, z, w), with
	/// the translation in the last column.
	/// </summary>
	public partial class Transformation : ICloneable
	{
		double[,] matrix = new double[4, 4];

		/// <summary>
		/// The identity.
		/// </summary>
		public Transformation()
		{
			SetIdentity();
		}

		public Transformation(Transformation other)
		{
			matrix = (double[,])other.matrix.Clone();
		}

		/// <summary>
		/// Maps coordinates in the frame (origin, xAxis, yAxis, zAxis) to the coordinates that
		/// frame is given in: the axes are the columns, origin the translation.
		/// </summary>
		public Transformation(Point3D origin, Vector3D2 xAxis, Vector3D2 yAxis, Vector3D2 zAxis)
		{
			matrix = new double[,]
			{
				{ xAxis.X, yAxis.X, zAxis.X, origin.X },
				{ xAxis.Y, yAxis.Y, zAxis.Y, origin.Y },
				{ xAxis.Z, yAxis.Z, zAxis.Z, origin.Z },
				{ 0.0, 0.0, 0.0, 1.0 }
			};
		}

		/// <summary>
		/// The matrix itself, not a copy.
		/// </summary>
		public double[,] Matrix
		{
			get { return matrix; }
		}

		/// <summary>
		/// Length of the image of the X axis.
		/// </summary>
		public double ScaleFactorX
		{
			get { return ColumnLength(0); }
		}

		public double ScaleFactorY
		{
			get { return ColumnLength(1); }
		}

		public double ScaleFactorZ
		{
			get { return ColumnLength(2); }
		}

		double ColumnLength(int column)
		{
			return Math.Sqrt(matrix[0, column] * matrix[0, column] + matrix[1, column] * matrix[1, column] + matrix[2, column] * matrix[2, column]);
		}

		public object Clone()
		{
			return new Transformation(this);
		}

		public void SetIdentity()
		{
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					matrix[i, j] = i == j ? 1.0 : 0.0;
				}
			}
		}

		/// <summary>
		/// Sets the translation part to (x, y, z).
		/// </summary>
		public void translate(double x, double y, double z)
		{
			matrix[0, 3] = x;
			matrix[1, 3] = y;
			matrix[2, 3] = z;
		}

		public void GetTranslation(double x, double y, double z) => translate(x, y, z);

		/// <summary>
		/// Maps the axes fromX, fromY and fromZ onto toX, toY and toZ; false when the from axes
		/// are linearly dependent.
		/// </summary>
		public bool SetRotationAboutPoint(Vector3D2 fromX, Vector3D2 fromY, Vector3D2 fromZ, Vector3D2 toX, Vector3D2 toY, Vector3D2 toZ)
		{
			return TryInvert(toX, toY, toZ, fromX, fromY, fromZ);
		}

		/// <summary>
		/// Scales the three axis columns to unit length, which removes the scale factors; false
		/// and unchanged when one of them is zero.
		/// </summary>
		public bool Normalize()
		{
			double[] lengths = { ScaleFactorX, ScaleFactorY, ScaleFactorZ };
			if (lengths[0] == 0.0 || lengths[1] == 0.0 || lengths[2] == 0.0)
			{
				return false;
			}
			for (int j = 0; j < 3; j++)
			{
				for (int i = 0; i < 3; i++)
				{
					matrix[i, j] /= lengths[j];
				}
			}
			return true;
		}

		public void Transpose()
		{
			for (int i = 0; i < 4; i++)
			{
				for (int j = i + 1; j < 4; j++)
				{
					double temp = matrix[i, j];
					matrix[i, j] = matrix[j, i];
					matrix[j, i] = temp;
				}
			}
		}

		/// <summary>
		/// The product left * right: right applies first.
		/// </summary>
		public static Transformation OpMultiply(Transformation left, Transformation right)
		{
			Transformation result = new Transformation();
			for (int i = 0; i < 4; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					double sum = 0.0;
					for (int k = 0; k < 4; k++)
					{
						sum += left.matrix[i, k] * right.matrix[k, j];
					}
					result.matrix[i, j] = sum;
				}
			}
			return result;
		}

		public static Transformation Multiply(Transformation left, Transformation right) => OpMultiply(left, right);

		/// <summary>
		/// The matrix times (x, y, z, w).
		/// </summary>
		public double[] Transform(double x, double y, double z, double w)
		{
			double[] result = new double[4];
			for (int i = 0; i < 4; i++)
			{
				result[i] = matrix[i, 0] * x + matrix[i, 1] * y + matrix[i, 2] * z + matrix[i, 3] * w;
			}
			return result;
		}

	}
}
