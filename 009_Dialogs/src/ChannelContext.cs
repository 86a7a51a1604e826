using System;
using System.Collections.Generic;

namespace Dialogs
{
    /// <summary>
    /// What a receiver driver knows of the receiver's current fix: the position, its quality, the
    /// dilutions of precision, the position errors, the satellites and the signal levels. The
    /// driver writes each reading here as it is parsed.
    /// </summary>
    public partial class ChannelContext
    {
        private Point3 position;
        private bool hasFix;
        private ValidityHandler validityChanged;
        private readonly List<Tile> satellites = new List<Tile>();

        public DateTime Timestamp;
        public SignalQuality Quality;
        public short QualityLevel;
        public short FixCount;
        public short SatelliteCount;
        public string BaseId = "";
        public float Pdop;
        public float Hdop;
        public float Vdop;
        public float Separation;
        public float RangeRms;
        public float LatitudeError;
        public float LongitudeError;
        public float AltitudeError;
        /// <summary>
        /// The two signal levels the receiver reports.
        /// </summary>
        public int Width;
        public int Height;

        public List<Tile> Satellites => satellites;

        /// <summary>
        /// A heading and a distance the driver is told from outside the sentences, each with
        /// whether it holds.
        /// </summary>
        public bool HasBearing;
        public double Bearing;
        public bool HasDistance;
        public double Distance;

        public void Write(bool hasBearing, double bearing, bool hasDistance, double distance)
        {
            HasBearing = hasBearing;
            Bearing = bearing;
            HasDistance = hasDistance;
            Distance = distance;
        }

        /// <summary>
        /// Forgets the fix and every reading, as before the first sentence.
        /// </summary>
        public void ResetState()
        {
            position = default(Point3);
            hasFix = false;
            validityChanged = null;
            satellites.Clear();
            Timestamp = default(DateTime);
            Quality = default(SignalQuality);
            QualityLevel = 0;
            FixCount = 0;
            SatelliteCount = 0;
            BaseId = "";
            Pdop = Hdop = Vdop = Separation = 0;
            RangeRms = LatitudeError = LongitudeError = AltitudeError = 0;
            Width = Height = 0;
        }

        /// <summary>
        /// The receiver has no fix; the handler of the last position check hears of it when the fix
        /// was valid until now.
        /// </summary>
        public void ClearPosition()
        {
            if (hasFix)
            {
                hasFix = false;
                if (validityChanged != null)
                {
                    validityChanged(false);
                }
            }
        }

        /// <summary>
        /// Takes a received position as the current fix. The handler hears when the fix becomes
        /// valid, and later when ClearPosition ends it; positions that follow a valid one are stored
        /// without a call.
        /// </summary>
        public void CheckPosition(double latitude, double longitude, double height, ValidityHandler onValidityChanged)
        {
            position = new Point3(latitude, longitude, height);
            validityChanged = onValidityChanged;
            if (!hasFix)
            {
                hasFix = true;
                if (onValidityChanged != null)
                {
                    onValidityChanged(true);
                }
            }
        }

        /// <summary>
        /// The current fix, and whether there is one. No grid conversion is made here, so converted
        /// is false and grid empty.
        /// </summary>
        public bool TryRead(out Point3 point, out bool converted, out ProfileFlags grid)
        {
            point = hasFix ? position : default(Point3);
            converted = false;
            grid = default(ProfileFlags);
            return hasFix;
        }

        /// <summary>
        /// Stores what a satellite view says of one satellite.
        /// </summary>
        public void UpdateSatellite(PrecisionClass system, int id, bool used, double elevation, double azimuth, int signal)
        {
            Tile satellite = satellites.Find(s => s.System == system && s.Id == id);
            if (satellite == null)
            {
                satellite = new Tile { System = system, Id = id };
                satellites.Add(satellite);
            }
            satellite.IsUsed = used;
            satellite.Elevation = elevation;
            satellite.Azimuth = azimuth;
            satellite.Signal = signal;
            satellite.IsReported = true;
        }

        /// <summary>
        /// Ends a sequence of satellite views of one system: its satellites that the sequence did
        /// not report are dropped.
        /// </summary>
        public void CompleteSatellites(PrecisionClass system)
        {
            satellites.RemoveAll(s => s.System == system && !s.IsReported);
            foreach (Tile satellite in satellites)
            {
                if (satellite.System == system)
                {
                    satellite.IsReported = false;
                }
            }
        }
    }
}
