namespace Dialogs
{
    /// <summary>
    /// What a receiver profile records: the log file, which data go into it, whether logging
    /// starts by itself, and the rate (an UpdateRate value). The drivers also keep here the
    /// receiver's modem type, the level and status code it reports, whether a note goes with a
    /// position report, and whether the receiver's own options are applied.
    /// </summary>
    [System.Serializable]
    public class OutputSettings
    {
        public string FileName = "";
        public bool LogRaw;
        public bool LogPositions;
        public bool LogEvents;
        public bool LogMeasurements;
        public bool LogAuto;
        public short Rate;
        public short modemType;
        public short Level;
        public short StatusCode;
        public bool AttachNote;
        public bool IsEnabled;
    }
}
