namespace Dialogs
{
    /// <summary>
    /// The correction link settings a receiver driver reads from the receiver and sends back to
    /// it. The fix mode, correction format and service entry are this record's own fields under
    /// the names the drivers use; the rest of the settings are kept here.
    /// </summary>
    public partial class DataRecord
    {
        public FixMode Context { get { return kind; } set { kind = value; } }

        public FixMode ReportMode => kind;

        public LookupKey Lookup { get { return counter; } set { counter = value; } }

        public ExtendedLookupKey Subscription => accumulator;

        public ExtendedLookupKey CurrentSubscription => accumulator;

        public CorrectionFormat Correction { get { return mode; } set { mode = value; } }

        public CorrectionFormat ReportFormat => mode;

        public CorrectionFormat OutputFormat => mode;

        public CorrectionFormat Variant => mode;

        /// <summary>
        /// How the receiver reaches its correction source; it picks the device name of messages.
        /// </summary>
        public short Method;

        /// <summary>
        /// The receiver's id in the position report.
        /// </summary>
        public short DeviceId;

        public short Revision;

        /// <summary>
        /// The number of the radio channel list, and the list record itself: its id, whether it is
        /// in use, its frequency limits and its name. The list's values are held in payload.
        /// </summary>
        public short Count;

        public short RecordId;

        public bool Enabled;

        public short Lower;

        public short Upper;

        public string Label = "";

        public short Interval;

        /// <summary>
        /// A pair of settings with its switch, and a flagged value with its text.
        /// </summary>
        public bool PairEnabled;

        public string PairFirst = "";

        public string PairSecond = "";

        public bool FlagEnabled;

        public short FlagValue;

        public string FlagText = "";

        /// <summary>
        /// Whether name holds a name of its own rather than the receiver's placeholder.
        /// </summary>
        public bool HasName;

        public string Note = "";
    }
}
