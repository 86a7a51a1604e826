namespace Dialogs
{
    /// <summary>
    /// String pool of the dialogs; every read hands on to the program's string pool.
    /// </summary>
    internal static class StringTable
    {
        internal static string Get(int offset) => App.Localization.StringPool.GetString(offset);
        internal static string GetString(int offset) => App.Localization.StringPool.GetString(offset);
    }
}
