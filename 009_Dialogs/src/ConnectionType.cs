namespace Dialogs
{
    /// <summary>
    /// How the receiver is connected.
    /// </summary>
    public enum ConnectionType
    {
        None,
        Serial,
        Bluetooth
    }
}
