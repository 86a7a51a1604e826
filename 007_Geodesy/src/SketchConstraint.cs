namespace Geodesy
{
    /// <summary>
    /// One observation of a SketchSolver network. Type selects distance (the default value),
    /// angle or direction; distances and directions run from PointCLIndex to PointCRIndex, and
    /// an angle also names PointCCIndex.
    /// </summary>
    public class SketchConstraint
    {
        public CoordinateOrder Type;
        public int PointCLIndex;
        public int PointCCIndex;
        public int PointCRIndex;
        public double Value;
        public double Deviation;

        public SketchConstraint()
        {
        }

        public SketchConstraint(CoordinateOrder type, int pointCCIndex, int pointCLIndex, int pointCRIndex, double value, double deviation)
        {
            Type = type;
            PointCCIndex = pointCCIndex;
            PointCLIndex = pointCLIndex;
            PointCRIndex = pointCRIndex;
            Value = value;
            Deviation = deviation;
        }
    }
}
