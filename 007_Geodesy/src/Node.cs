namespace Geodesy
{
    /// <summary>
    /// One point of an adjustment: its coordinates, whether it is held fixed, and the accuracy
    /// figures a solve leaves on it.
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
    }
}
