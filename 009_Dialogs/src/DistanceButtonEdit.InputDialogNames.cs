namespace Dialogs
{
    /// <summary>
    /// The settings of the distance editor under the names the number prompt (InputDialog) sets
    /// them by.
    /// </summary>
    public partial class DistanceButtonEdit
    {
        public bool AutoSelectText
        {
            get => AutoSelect;
            set => AutoSelect = value;
        }

        public bool BlockNegative
        {
            get => !AllowNegative;
            set => AllowNegative = !value;
        }

        public bool AllowEmptyValue { get; set; }
    }
}
