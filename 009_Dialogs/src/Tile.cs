namespace Dialogs
{
    /// <summary>
    /// One tracked satellite, as a SatelliteHandler passes it on.
    /// </summary>
    public class Tile
    {
    }
}
