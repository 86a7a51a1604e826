using System.ComponentModel;

namespace Geometry
{
    /// <summary>
    /// Shows a Point3D as an expandable X, Y, Z property in a property grid.
    /// </summary>
    public class Point3DConverter : ExpandableObjectConverter
    {
    }

    /// <summary>
    /// Shows a Vector2D as an expandable X, Y property in a property grid.
    /// </summary>
    public class Vector2DConverter : ExpandableObjectConverter
    {
    }
}
