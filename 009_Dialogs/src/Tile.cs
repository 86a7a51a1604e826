namespace Dialogs
{
    /// <summary>
    /// One tracked satellite, as a SatelliteHandler passes it on.
    /// </summary>
    public class Tile
    {
        public PrecisionClass System;
        public int Id;
        /// <summary>
        /// Whether the receiver uses the satellite in its fix.
        /// </summary>
        public bool IsUsed;
        public double Elevation;
        public double Azimuth;
        public int Signal;
        /// <summary>
        /// Set when a satellite view reports the satellite, cleared when its system's list is
        /// completed; a satellite not reported again by then is dropped.
        /// </summary>
        public bool IsReported;
    }
}
