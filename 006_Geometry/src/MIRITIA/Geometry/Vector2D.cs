namespace MIRITIA.Geometry
{
    #region Using Directives

    using System;
    using System.ComponentModel;

    #endregion

    /// <summary>
    /// Vector math with some common methods.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(global::Geometry.Vector2DConverter))]
    public class Vector2D : Point2D
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2D"/> class.
        /// </summary>
        public Vector2D()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2D"/> class.
        /// </summary>
        /// <param name="vx">
        /// The vx.
        /// </param>
        /// <param name="vy">
        /// The vy.
        /// </param>
        public Vector2D(double vx, double vy)
            : base(vx, vy)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2D"/> class.
        /// </summary>
        /// <param name="p1">
        /// The p 1.
        /// </param>
        /// <param name="p2">
        /// The p 2.
        /// </param>
        public Vector2D(Point2D p1, Point2D p2)
        {
            // The result points from p1 to p2. For example, p1=(1,1) and p2=(4,5) give (3,4).
            this.X = p2.X - p1.X;
            this.Y = p2.Y - p1.Y;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2D"/> class.
        /// </summary>
        /// <param name="pt">
        /// The pt.
        /// </param>
        public Vector2D(double[] pt)
        {
            // pt must hold at least two elements. Any elements beyond the second are ignored.
            this.X = pt[0];
            this.Y = pt[1];
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Vector2D"/> class.
        /// </summary>
        /// <param name="to">
        /// The to.
        /// </param>
        protected Vector2D(Vector2D to)
            : base(to)
        {
        }

        #endregion

        #region Properties

        [Browsable(false)]
        public bool IsUnit
        {
            get
            {
                // Tolerance check on the length, so a vector normalized with rounding error still
                // counts as unit length.
                return Math.Abs(1.0d - this.Length) < Constants.Epsilon2;
            }
        }

        [Browsable(false)]
        public bool IsZero
        {
            get
            {
                // Uses the same Epsilon2 threshold that TryNormalize applies before it refuses to
                // normalize.
                return this.Length < Constants.Epsilon2;
            }
        }

        /// <summary>
        /// Gets or sets the length of the vector.  Setting the length has no effect on a zero-length vector.
        /// </summary>
        [Browsable(false)]
        public double Length
        {
            get
            {
                return Math.Sqrt((this.X * this.X) + (this.Y * this.Y));
            }

            set
            {
                double length = Math.Sqrt((this.X * this.X) + (this.Y * this.Y));

                // Rescaling a vector of near-zero length would divide by a tiny value, so in that
                // case the vector is left unchanged. This test uses Epsilon, while IsZero uses
                // Epsilon2.
                if (length > Constants.Epsilon)
                {
                    this.X = this.X * (value / length);
                    this.Y = this.Y * (value / length);
                }
            }
        }

        /// <summary>
        /// Gets the squared length.
        /// </summary>
        /// <value>The squared length.</value>
        [Browsable(false)]
        public double LengthSquared
        {
            get
            {
                // Avoids the square root, which makes it cheaper for comparing lengths.
                return (this.X * this.X) + (this.Y * this.Y);
            }
        }

        /// <summary>
        /// Gets The AxisX.
        /// </summary>
        /// <value>The AxisX.</value>
        public static Vector2D AxisX
        {
            get
            {
                // Each call returns a new instance, so a caller that changes the result does not
                // affect later calls.
                return new Vector2D(1.0, 0.0);
            }
        }

        public static Vector2D AxisY
        {
            get
            {
                return new Vector2D(0.0, 1.0);
            }
        }


        /// <summary>
        /// Gets The angle.
        /// </summary>
        /// <value>The angle.</value>
        [Browsable(false)]
        public double Angle
        {
            get
            {
                // Result is in (-PI, PI], measured from the positive X axis.
                return Math.Atan2(this.Y, this.X);
            }
        }
        #endregion

        #region Methods

        #region Public Methods

        /// <summary>
        /// Creates a copy of this vector.
        /// </summary>
        /// <returns>With deep copy of all values</returns>
        public override object Clone()
        {
            // Uses the protected copy constructor, so the clone is a Vector2D and not a Point2D.
            return new Vector2D(this);
        }

        #region Static

        /// <summary>
        /// Multiplies the vector by a scalar.
        /// </summary>
        /// <param name="d">
        /// The scalar.
        /// </param>
        /// <param name="p2">
        /// The vector.
        /// </param>
        /// <returns>
        /// A new <see cref="Vector2D"/>.
        /// </returns>
        public static Vector2D operator *(double d, Vector2D p2)
        {
            // Returns a new vector and leaves p2 unchanged, unlike Negate and FlipSign.
            return new Vector2D(d * p2.X, d * p2.Y);
        }

        public static Vector2D operator *(Vector2D p2, double d)
        {
            return new Vector2D(d * p2.X, d * p2.Y);
        }

        /// <summary>
        /// p1 - p2
        /// </summary>
        /// <param name="p1">
        /// The p 1.
        /// </param>
        /// <param name="p2">
        /// The p 2.
        /// </param>
        /// <returns>
        /// A new <see cref="Vector2D"/>.
        /// </returns>
        public static Vector2D Difference(Point2D p1, Point2D p2)
        {
            // The order is p1 minus p2, so the result points from p2 to p1. This is the reverse of
            // the (p1, p2) constructor.
            return new Vector2D(p1.X - p2.X, p1.Y - p2.Y);
        }

        public static Vector2D Sum(Point2D p1, Point2D p2)
        {
            return new Vector2D(p1.X + p2.X, p1.Y + p2.Y);
        }

        public bool TryNormalize()
        {
            double length = Math.Sqrt((this.X * this.X) + (this.Y * this.Y));

            // Returns false and leaves X and Y unchanged when the length is at or below Epsilon2.
            // For example, (3, 4) becomes (0.6, 0.8) and the method returns true.
            if (length > Constants.Epsilon2)
            {
                this.X = this.X / length;
                this.Y = this.Y / length;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Changes this instance in place.
        /// </summary>
        public void Negate()
        {
            X = -X;
            Y = -Y;
        }

        /// <summary>
        /// Computes the angle between u and v in the range [0, PI].
        /// </summary>
        /// <param name="u">The u.</param>
        /// <param name="v">The v.</param>
        /// <returns></returns>
        public static double AngleBetween(Vector2D u, Vector2D v)
        {
            double d = u * v;
            // The dot product is clamped just inside [-1, 1] so Acos never gets a value pushed
            // past 1 by rounding, which would return NaN. Because the bound is 1 - Epsilon, the
            // result never reaches exactly 0 or PI. The inputs are expected to be unit vectors,
            // since the dot product is used as the cosine without dividing by the lengths.
            global::Geometry.MathHelper.Clamp(-(1 - Constants.Epsilon), ref d, 1 - Constants.Epsilon);
            return Math.Acos(d);
        }

        /// <summary>
        /// Computes the signed angle from u to v.
        /// </summary>
        /// <param name="u">The u.</param>
        /// <param name="v">The v.</param>
        /// <returns></returns>
        public static double SignedAngleBetween(Vector2D u, Vector2D v)
        {
            // Atan2 of the cross and dot products gives a result in (-PI, PI], positive when v is
            // counter-clockwise from u. It does not depend on the lengths of the vectors. For
            // example, u=(1,0) and v=(0,1) give PI/2.
            return Math.Atan2(Cross(u, v), Dot(u, v));
        }

        /// <summary>
        /// Computes the cross product of u and v.
        /// </summary>
        /// <param name="u">The u.</param>
        /// <param name="v">The v.</param>
        /// <returns></returns>
        public static double Cross(Vector2D u, Vector2D v)
        {
            // This is the z part of the 3D cross product. Its sign shows the turn direction from u
            // to v.
            return u.X * v.Y - u.Y * v.X;
        }


        /// <summary>
        /// Subtracts p2 from p1.
        /// </summary>
        /// <param name="p1">
        /// The p 1.
        /// </param>
        /// <param name="p2">
        /// The p 2.
        /// </param>
        /// <returns>
        /// A new <see cref="Vector2D"/>.
        /// </returns>
        public static Vector2D operator -(Vector2D p1, Vector2D p2)
        {
            return new Vector2D(p1.X - p2.X, p1.Y - p2.Y);
        }

        public static Vector2D operator +(Vector2D p1, Vector2D p2)
        {
            return new Vector2D(p1.X + p2.X, p1.Y + p2.Y);
        }

        public static double Dot(Vector2D u, Vector2D v)
        {
            return u.X * v.X + u.Y * v.Y;
        }

        // Scalar product of a and b.
        public static double operator *(Vector2D a, Vector2D b)
        {
            return a.X * b.X + a.Y * b.Y;
        }

        public static double Dot(Vector2D p1, Point2D p2)
        {
            return p1.X * p2.X + p1.Y * p2.Y;
        }

        public static double Dot(Point2D p1, Vector2D p2)
        {
            return p1.X * p2.X + p1.Y * p2.Y;
        }
        /// <summary>
        /// Sets this instance to 0,0.
        /// </summary>
        public void SetUniform()
        {
            // Resets both coordinates to zero. After this, IsZero is true and setting Length has
            // no effect.
            X = Y = 0.0d;
        }


        /// <summary>
        /// Determines whether u and v point in the same direction.
        /// </summary>
        /// <param name="u">The u.</param>
        /// <param name="v">The v.</param>
        /// <returns></returns>
        public static bool IsSameDirection(Vector2D u, Vector2D v)
        {
            return IsSameDirection(u, v, Constants.Epsilon);
        }

        public static bool IsSameDirection(Vector2D u, Vector2D v, double epsilon)
        {
            // u and v must be unit vectors, because the dot product is read directly as the
            // cosine. For example, (2, 0) and (1, 0) give 2, so they fail this test even though
            // they point the same way.
            return Math.Abs(1.0d - u * v) < epsilon;
        }

        public static bool IsOpposite(Vector2D u, Vector2D v)
        {
            return IsOpposite(u, v, Constants.Epsilon);
        }

        public static bool IsOpposite(Vector2D u, Vector2D v, double epsilon)
        {
            // A result of true requires unit vectors whose dot product is close to -1. Vectors of
            // other lengths fail even when they point opposite ways.
            return Math.Abs(u * v + 1.0d) < epsilon;
        }

        public static bool IsParallel(Vector2D u, Vector2D v)
        {
            return IsParallel(u, v, Constants.Epsilon);
        }

        public static bool IsParallel(Vector2D u, Vector2D v, double epsilon)
        {
            // Accepts both the same and the opposite direction by comparing |cos| with 1. The same
            // unit-length rule applies.
            return Math.Abs(Math.Abs(u * v) - 1.0d) < epsilon;
        }

        public static bool IsPerpendicular(Vector2D u, Vector2D v)
        {
            return IsPerpendicular(u, v, Constants.Epsilon);
        }

        public static bool IsPerpendicular(Vector2D u, Vector2D v, double epsilon)
        {
            // For unit vectors this is a test on the cosine. For longer vectors the tolerance is
            // effectively scaled down by the product of their lengths.
            return Math.Abs(u * v) < epsilon;
        }

        public override string ToString()
        {
            // The length is recomputed on every call.
            return String.Format("({0}, {1})[{2}]", X, Y, Length);
        }

        /// <summary>
        /// Has the same effect as Negate and also changes this instance in place.
        /// </summary>
        public void FlipSign()
        {
            X = -X;
            Y = -Y;
        }
        #endregion

        #endregion
        #endregion
    }
}
