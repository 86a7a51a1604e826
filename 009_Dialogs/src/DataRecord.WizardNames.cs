namespace Dialogs
{
    public partial class DataRecord
    {
        // The names the profile wizard reads the record by.
        public FixMode Fix => kind;
        public LookupKey Page => counter;
        public ExtendedLookupKey Mode => accumulator;
        public TrackingState Tracking => layout;
        public string Path => title;
        public string Title => name;
        public string Description => description;
        public bool Archived => isDirty;
        public CorrectionFormat ReviewType => mode;
        public string Content => payload;
        public short Number => channel;
        public short Alignment => channel;
        public short Currency => width;
        public short EnableMode => height;
        public short DueDateMode => depth;
        public bool HasDueDate => isEnabled;
        public bool Taxed => isLocked;
        public string Discount => footer;
        public bool Preview => isSelected;
        public short PreviewCount => sortOrder;
        public string PreviewText => tag;

        /// <summary>
        /// The channel list (its values separated by one character), as the wizard edits it.
        /// </summary>
        public string Text
        {
            get => payload;
            set => payload = value;
        }
    }
}
