namespace Dialogs
{
    /// <summary>
    /// How an area editor writes an area; the callers name no format but the one in the settings.
    /// </summary>
    public enum AreaDisplayFormat
    {
        Default
    }
}
