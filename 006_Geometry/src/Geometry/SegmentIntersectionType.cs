namespace Geometry
{
    /// <summary>
    /// How two segments meet (LineSegment2D.Intersect). Its values come from the hidden pool, so
    /// no member is named here.
    /// </summary>
    public enum SegmentIntersectionType
    {
    }
}
