/// <summary>
/// Numeric pool of 006_Geometry, in the global namespace so that both Geometry and
/// MIRITIA.Geometry reach it; every read hands on to the program's constant pool.
/// </summary>
internal static class Constants
{
    /// <summary>
    /// Named tolerances of Vector2D. They are not pool reads and their values are not in the
    /// first commit: these are plain small tolerances chosen here.
    /// </summary>
    internal const double Epsilon = 1E-10;

    internal const double Epsilon2 = 1E-12;

    internal static int GetInt(int offset) => App.Localization.ConstantPool.GetInt32(offset);

    internal static int GetInt32(int offset) => App.Localization.ConstantPool.GetInt32(offset);

    internal static double GetDouble(int offset) => App.Localization.ConstantPool.GetDouble(offset);

}
