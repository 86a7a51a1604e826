namespace Dialogs
{
    // A file dialog that starts out with a given file name.
    public class SingleFileDialog : FileSelectDialog
    {
        /// <summary>
        /// The load or save mode comes from a configured value rather than a parameter.
        /// </summary>
        public SingleFileDialog(string strFileName, string strPromptText, string strInitialDir, string strFilter, string strDefaultExt)
            : base(ValueTable.Get(58851) != 0, strInitialDir, strPromptText, strFilter, strDefaultExt)
        {
            // Set after the base constructor so LaunchSaveDialog can offer this name as the
            // starting file name.
            FileName = strFileName;
        }
    }
}
