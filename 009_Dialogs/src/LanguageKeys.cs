namespace Dialogs
{
    /// <summary>
    /// Phrase groups named by key rather than by number.
    /// </summary>
    public enum LanguageKeys
    {
        InputBox,
        DocumentEdit
    }
}
