namespace Telemetry
{
    /// <summary>
    /// String pool of this part; every read hands on to the program's string pool.
    /// </summary>
    internal static class StringTable
    {
        internal static string GetString(int offset) => App.Localization.StringPool.GetString(offset);
    }
}
