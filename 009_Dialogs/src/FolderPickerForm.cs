/*
 * Lists places and opens a folder browser at the chosen place's start path. A click on a place
 * label reaches OnItemClick, which takes the RunState from the label's Tag and passes it to
 * PlaceSelect. PlaceSelect records Target and picks a start path for ShowBrowseDialog.
 * ShowBrowseDialog stores the chosen folder only when the browser returns OK. InitPlaces needs
 * _locator, so the constructor creates it first.
 */
using System;
using DevExpress.XtraEditors;

namespace Dialogs
{
    /// <summary>
    /// Dialog for choosing a target folder from a list of places.
    /// </summary>
    public partial class FolderPickerForm : ItemPickerDialog
    {
        public static string DefaultFolderName;

        //----- property ---->
        string _ipath;
        /// <summary>
        /// Shares _ipath with the constructor; it is used as the MyComputer start folder only if
        /// that directory exists.
        /// </summary>
        public string InitialPath
        {
            get { return _ipath; }
            set { _ipath = value; }
        }

        private string _selectedPath;
        /// <summary>
        /// Stays null until a browse ends with OK; a cancelled browse keeps the earlier value.
        /// </summary>
        public string SelectedPath
        {
            get { return _selectedPath; }
            set { _selectedPath = value; }
        }

        private RunState _target;
        /// <summary>
        /// Set on every place click, even when the browse that follows is cancelled.
        /// </summary>
        public RunState Target
        {
            get { return _target; }
        }

        private InstallLocator _locator;

        //----- Control for Places ---->
        public void InitPlaces()
        {
            //-- Mycomputer 
            AddItem(StringTable.Get(50205), GpsIcons.PC_32, RunState.MyComputer);

            //Dropbox
            if (_locator.HasPrimaryPath)
            {
                // Each extra place is added only when the locator reports the matching path, so
                // the list can hold one to four items.
                AddItem(StringTable.Get(50210), GpsIcons.DropBox_32, RunState.DropBox);
            }

            //Google Drive
            if (_locator.HasFallbackPath)
            {
                AddItem(StringTable.Get(50225), GpsIcons.google_drive_32, RunState.Google);
            }

            //One drive
            if (_locator.HasRegistryPath)
            {
                AddItem(StringTable.Get(50250), GpsIcons.skydrive_32, RunState.OneDrive);
            }
        }

        /// <summary>
        /// Place item click
        /// </summary>
        /// <param name="sender"> Event source </param>
        /// <param name="e"> Event data </param>
        protected override void OnItemClick(object sender, EventArgs e)
        {
            var btn = sender as LabelControl;
            // Senders that are not a LabelControl are ignored, and the Tag must hold a RunState or
            // the cast throws.
            if (btn != null)
            {
                PlaceSelect((RunState)btn.Tag);
            }
        }

        /// <summary>
        /// Check the folder selection of window control
        /// </summary>
        /// <param name="placeID">Location code </param>
        private void PlaceSelect(RunState placeID)
        {
            _target = placeID;

            //Start folder
            if (_target == RunState.MyComputer)
            {
                // A null, empty or missing _ipath falls back to the user's application data
                // folder.
                if (System.IO.Directory.Exists(_ipath))
                {
                    ShowBrowseDialog(_ipath);
                }
                else
                {
                    ShowBrowseDialog(System.Windows.Forms.Application.UserAppDataPath);
                }
                return;
            }

            //Dropbox
            if (_target == RunState.DropBox)
            {
                ShowBrowseDialog(_locator.PrimaryPath);
                return;
            }

            //Google Drive
            if (_target == RunState.Google)
            {
                ShowBrowseDialog(_locator.FallbackPath);
                return;
            }

            //One drive
            if (_target == RunState.OneDrive)
            {
                // Any other RunState opens no browser.
                ShowBrowseDialog(_locator.RegistryPath);
            }

        }

        private void ShowBrowseDialog(string startPath)
        {
            folderBrowserDialog.SelectedPath = startPath;

            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _selectedPath = folderBrowserDialog.SelectedPath;
                // Setting DialogResult closes this form when it is shown modally.
                DialogResult = System.Windows.Forms.DialogResult.OK;
            }
        }

    }
}
