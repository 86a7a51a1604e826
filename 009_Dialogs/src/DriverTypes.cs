/*
 * Declares the shared vocabulary of a receiver driver and its dialogs. It holds enums for fix,
 * link, device and correction states, delegate signatures for the events that pass status,
 * sentences, data and progress, and two plain data structs. Several enums give a second name to an
 * existing value, so the two names compare equal and convert to the same number. The one piece of
 * logic is a string hash whose seed, start index, step and multiplier all come from ValueTable
 * rather than from literals.
 */
using System;

namespace Dialogs
{
    /// <summary>
    /// Stateless holder for the string hash; it has no instance members.
    /// </summary>
    internal sealed class HashHelper
    {
        /// <summary>
        /// Returns 0 for a null string. Otherwise it starts from a seed read from ValueTable, XORs
        /// each visited character into the running value and multiplies by a factor from the same
        /// table. Because each step feeds on the previous value, the result depends on the order of
        /// the characters as well as on which characters occur.
        /// </summary>
        internal static uint Hash32(string text)
        {
            uint hash = 0;
            // For an empty string the loop body never runs, so the result is the seed itself, not
            // 0.
            if (text != null)
            {
                hash = (uint)ValueTable.GetInt(62739);
                // The start index and stride are read from the table, so which characters take
                // part depends on those values; a start at or past the string's length leaves the
                // seed unchanged.
                for (int index = ValueTable.GetInt(62743); index < text.Length; index += ValueTable.GetInt(62751))
                    hash = (text[index] ^ hash) * (uint)ValueTable.GetInt(62747);
            }
            return hash;
        }
    }
    public enum FixMode
    {
        None,
        Single,
        Dgps,
        Float,
        Fixed,
    }
    public enum RunState
    {
        Idle,
        Starting,
        Running,
        Stopping,
        Stopped,
        LocalFile,
        GoogleDrive,
        DropBox,
        SkyDrive,
        /// <summary>
        /// The three aliases reuse the numbers of LocalFile, GoogleDrive and SkyDrive. Comparing
        /// with either name gives the same result, and ToString returns only one of the two names
        /// for such a value.
        /// </summary>
        MyComputer = LocalFile,
        Google = GoogleDrive,
        OneDrive = SkyDrive,
    }
    public delegate void ConnectedHandler();
    public enum EnableState
    {
        Disabled,
        Enabled,
    }
    public enum Constellation
    {
        None,
        Gps,
        Glonass,
        Galileo,
    }
    public enum LinkType
    {
        Unknown,
        Usb,
        Serial,
        Network,
        SystemError,
        CommsError,
        NewVersion,
        NetLost,
    }
    /// <summary>
    /// None is 0 and Verbose is 1, so HasFlag(LogOptions.None) is true for any value and cannot be
    /// used to test for "no options".
    /// </summary>
    [Flags]
    public enum LogOptions
    {
        None,
        Verbose,
    }
    public delegate void QualityChangedHandler(SignalQuality quality);
    public delegate string TextProvider();
    public enum DeviceState
    {
        Unknown,
        Initializing,
        Ready,
        Busy,
        Warning,
        Faulted,
        /// <summary>
        /// Each sort-order name shares a number with a device state; for example, DateDescending
        /// and Faulted are both 5, and Original and Unknown are both 0.
        /// </summary>
        Original = Unknown,
        DateDescending = Faulted,
        DateAscending = Warning,
        FileSizeDescending = Busy,
        FileSizeAscending = Ready,
    }
    public enum PrecisionClass
    {
        /// <summary>
        /// Numbering starts at 1, so default(PrecisionClass) is 0, which has no named member.
        /// </summary>
        Level1 = 1,
        Level2,
        Level3,
        Level4,
        Level5,
        Level6,
    }
    public delegate void DoubleChangedHandler(double newValue);
    public enum ErrorKind
    {
        None,
        Timeout,
        ConnectionLost,
        AuthFailed,
        InvalidData,
        ChecksumError,
        Overflow,
        Unknown,
        S1,
        S2,
        S3,
        S4,
        S5,
        S1G1,
        DEV,
        PREVIEW,
        QA,
        VALIDATION,
        PROD,
        New,
        Usb,
        Serial,
    }
    public enum TrackingState
    {
        Idle,
        Searching,
        Tracking,
        Fixed,
        Lost,
    }
    public delegate void StatusMessageHandler(string sMessage, bool IsAnError);
    public delegate void ReceiverHandler(string sReceiver);
    public struct SessionInfo
    {
        public string Label;
        public DateTime Timestamp;
        public long ByteCount;
    }
    public enum ReceiverRole
    {
        Idle,
        Rover,
        Base,
        Static,
    }
    public enum CorrectionFormat
    {
        RTCM3,
        RTCM2,
        RTCA,
        CMRPLUS,
        CMR,
        DGPS,
        LeicaProprietary,
        NovatelX,
        ZalnoLixX,
        RTCM3MSM,
        /// <summary>
        /// None sits at 10, so a field of this type left at its default holds RTCM3, not None.
        /// </summary>
        None,
        Absolute,
        Percent,
        Relative,
    }
    public delegate void Rtcm1021Handler(SimulationSettings rtcm1021);
    public delegate void DataReceivedHandler(byte[] data);
    public enum OnOffState
    {
        Disabled,
        Enabled,
        /// <summary>
        /// Off and On are other names for Disabled (0) and Enabled (1), so the pairs are
        /// interchangeable in comparisons and switches.
        /// </summary>
        Off = Disabled,
        On = Enabled,
    }
    public delegate void AntennaHeightHandler(double dAntennaHeight);
    public delegate void StartHandler();
    public delegate void SentenceHandler(string sentence);
    public delegate void CompletedHandler();
    public delegate void SatelliteHandler(Tile sat);
    public enum FlagState
    {
        Off,
        On,
    }
    public delegate void BatteryHandler(int batteryLevel);
    public delegate void RefreshHandler();
    public delegate void ErrorHandler(DownloadProgressEventArgs e);
    public delegate void StopHandler();
    internal enum PortMode
    {
        Client,
        Server,
        /// <summary>
        /// All aliases Client (0) and JPEGNRW aliases Server (1).
        /// </summary>
        All = Client,
        JPEGNRW = Server,
    }
    public enum ActivityState
    {
        Unknown,
        Active,
        Inactive,
        OK,
        BreakError,
        Checksum,
        CommsError,
    }
    public enum PriorityLevel
    {
        None,
        Low,
        Medium,
        High,
    }
    public enum AntennaRole
    {
        None,
        Primary,
        Secondary,
        Backup,
    }
    public enum SignalQuality
    {
        Poor,
        Weak,
        Fair,
        Good,
        VeryGood,
        Excellent,
    }
    public delegate void LogMessageHandler(string sMessage, bool IsAnError);
    public delegate bool GeodeticConverter(Point3 posGPS, out ProfileFlags posXYZ);
    public delegate void ResetHandler();
    public delegate void ProgressHandler(string caption, int iProgress);
    public delegate void TimeoutHandler();
    public enum CorrectionService
    {
        NTRIP,
        PPP,
        CSD,
        DYNAMICDNS,
    }
    public delegate void Rtcm1025Handler(SensorRecord rtcm1025);
    public delegate void NmeaHandler(string sentence);
    public enum LinkState
    {
        Unknown,
        Connected,
        Disconnected,
    }
    /// <summary>
    /// Stored as a short; Custom is 150, outside the 1 to 4 range of the fixed rates, and the
    /// members are listed in descending order.
    /// </summary>
    public enum UpdateRate : short
    {
        Rate4 = 4,
        Rate3 = 3,
        Rate2 = 2,
        Rate1 = 1,
        Custom = 150
    }
    public enum ProcessState
    {
        Unknown,
        Starting,
        Running,
        Paused,
        Stopped,
        Rover,
        Base,
    }
    /// <summary>
    /// Only the fields below take part in serialization. The read-only properties after them are
    /// computed from those fields and hold no state of their own.
    /// </summary>
    [System.Serializable]
    public struct ReceiverStatus
    {
        public short Week;
        public short Day;
        public short Hour;
        public bool IsValid;
        public bool IsReady;
        public bool IsLocked;
        public bool IsAlive;
        public bool HasFix;
        public short SatelliteCount;
        public Constellation ActiveConstellation;
        public FlagState SyncState;
        public bool IsEnabled;
        public bool IsRunning;
        public double Latitude;
        public double Longitude;
        public double Altitude;
        public bool IsAltitudeValid;

        // The names the profile wizard reads the status by: its satellite options and base position.
        public short Amount => Day;
        public short Rate => Hour;
        public bool Published => IsReady;
        public bool Locked => IsLocked;
        public bool Visible => IsAlive;
        public bool Enabled => IsValid;
        public bool Overwrite => HasFix;
        public double FileKey => Latitude;
        public double PathKey => Longitude;
        public double Reference => Altitude;
    }
    public delegate void DisconnectHandler();
    public delegate void EpochHandler(short iEpoch);
    public delegate void DialogHandler(string Caption, string Description);
    public enum StartupPhase
    {
        None,
        Boot,
        Init,
        Idle,
        Active,
        Wait,
        Retry,
        Done,
    }
    public delegate void MessageHandler(string sMessage);
    public enum MessageType
    {
        Unknown,
        Position,
        Velocity,
        Time,
        Status,
        Heartbeat,
        Version,
        Config,
        Satellites,
        Raw,
        Custom,
    }
    public delegate void Rtcm1023Handler(FieldGrid rtcm1023);
    public delegate void ValidityHandler(bool bGood);
}
