namespace Geometry
{
    /// <summary>
    /// String pool of 006_Geometry; every read hands on to the program's string pool.
    /// </summary>
    internal static class ResourceStrings
    {
        internal static string ReadString(int offset) => App.Localization.StringPool.GetString(offset);
    }
}
