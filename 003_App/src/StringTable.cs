namespace App
{
    /// <summary>
    /// String pool of this part; every read hands on to the program's string pool.
    /// </summary>
    internal static class StringTable
    {
        internal static string ReadString(int offset) => App.Localization.StringPool.GetString(offset);
    }
}
