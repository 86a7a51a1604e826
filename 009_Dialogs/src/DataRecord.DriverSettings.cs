namespace Dialogs
{
    /// <summary>
    /// The correction link settings under the names the receiver drivers use: the fix mode, the
    /// correction format and the service entry are this record's own fields; the settings below
    /// them are kept here.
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
        /// The receiver's id in the position report, and the revision and the interval it sends
        /// with it.
        /// </summary>
        public short DeviceId;

        public short Revision;

        public short Interval;

        /// <summary>
        /// The name of the radio channel list's record.
        /// </summary>
        public string Label = "";

        /// <summary>
        /// A note the receiver is given with its correction settings.
        /// </summary>
        public string Note = "";
    }
}
