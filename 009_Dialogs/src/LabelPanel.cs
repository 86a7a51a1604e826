namespace Dialogs
{
    /// <summary>
    /// One entry of a list of receiver profiles: its title, its names, its place in the list,
    /// whether it is in use and the role it gives the receiver.
    /// </summary>
    [System.Serializable]
    public class LabelPanel
    {
        public string Title = "";
        public NameBundle Info = new NameBundle();
        public short Rank;
        public bool IsEnabled;
        public ProcessState Mode;

        /// <summary>
        /// The role of the entry, as the list shows it under the title.
        /// </summary>
        public string DescribeMode()
        {
            return Mode.ToString();
        }
    }
}
