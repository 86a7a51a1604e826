namespace Dialogs
{
    /// <summary>
    /// A position in the projected (grid) system, as the receiver drivers give it beside the
    /// geographic one.
    /// </summary>
    public struct ProfileFlags
    {
    }
}
