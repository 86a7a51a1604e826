namespace Geodesy
{
    /// <summary>
    /// One point of an adjustment: its coordinates, whether it is held fixed, and the accuracy
    /// figures a solve leaves on it. ModelSolver reads the same members under other names, which
    /// hand on to the plain ones.
    /// </summary>
    public class Node
    {
        public int Index;
        public string Name;
        public bool IsFixed;
        public bool IsElimated;
        public string Code;
        public double Easting;
        public double Northing;
        public double SigmaEasting;
        public double SigmaNorthing;
        public double EllipseAngle;
        public double SemiMajorAxis;
        public double SemiMinorAxis;

        public Node()
        {
            Name = "";
            Code = "";
        }

        public Node(bool isFixed, int index, string name, double easting, double northing) : this()
        {
            IsFixed = isFixed;
            Index = index;
            Name = name;
            Easting = easting;
            Northing = northing;
        }

        public bool c4d2046be0eaedaff9eaf42462f953da9 { get { return IsFixed; } }

        public int cb10e1a28517edf929c0cc46f16393315 { get { return Index; } }

        public double c2c3a804320c5bdfd99a9e98a2c006fdc { get { return Easting; } set { Easting = value; } }

        public double c186a8e0b8af2a8ecffe0fac87d370436 { get { return Easting; } }

        public double c7a58e5f90bcfc8b8a08cde1b800ab19b { get { return Northing; } set { Northing = value; } }

        public double c4fd5e11ef96a4efea23945f509f5ac17 { get { return Northing; } }

        public double cef422d3f648c7277984141bd07560ecd { set { SigmaEasting = value; } }

        public double cca183f11e8a623f3e73173dd2593de88 { set { SigmaNorthing = value; } }
    }
}
