namespace Dialogs
{
    /// <summary>
    /// What a receiver profile records: the log file, which data go into it, whether logging
    /// starts by itself, and the rate (an UpdateRate value).
    /// </summary>
    public class OutputSettings
    {
        public string FileName = "";
        public bool LogRaw;
        public bool LogPositions;
        public bool LogEvents;
        public bool LogMeasurements;
        public bool LogAuto;
        public short Rate;
    }
}
