namespace Dialogs
{
    public partial class CharacterRecord
    {
        // The names the profile wizard reads the record by: its correction link settings, its role,
        // its satellite options and base position (Status) and its antenna height (MeasureRange).
        public DataRecord Details => Position;
        public DataRecord Options => Position;
        public DataRecord Metadata => Position;
        public DataRecord Format => Position;
        public ProcessState State => Mode;
        public ReceiverStatus Shipping => Status;
        public ReceiverStatus FileLink => Status;
        public Measurement NoteLink => MeasureRange;
    }
}
