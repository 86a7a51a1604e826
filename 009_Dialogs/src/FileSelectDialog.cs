/*
 * Shows a row of storage locations: local disk always, plus up to three more that InstallLocator
 * reports. Clicking one opens a DevExpress open or save file dialog rooted at that location's
 * folder. The constructor's bLoad flag decides open versus save for every click. The chosen file,
 * file list, directory and location are kept in fields that the properties expose after the dialog
 * closes. The last accepted directory is reused as the local-disk starting folder, and the Shown
 * handler clicks local disk itself when the panel count matches a configured value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using Microsoft.Win32;

namespace Dialogs
{
    // This dialog allows the user to choose a location from one of our cloud
	// services or their local disk.
	public class FileSelectDialog : ItemPickerDialog
	{
        /// <summary>
        /// True makes every click launch the open dialog, false the save dialog; it is fixed at
        /// construction.
        /// </summary>
        bool m_bLoad;
        bool m_bMultiselect;
        string m_strSelectedFile;
        /// <summary>
        /// Filled only when the open dialog ran with Multiselect on; in that case m_strSelectedFile
        /// keeps its earlier value.
        /// </summary>
        string[] m_straSelectedFiles;
        string m_strFilter;
        string m_strDefaultExt;
        /// <summary>
        /// Starting folder for local disk; overwritten with the directory of each accepted file so
        /// the next local open or save starts there.
        /// </summary>
        string m_strDlgInitialDir;
        /// <summary>
        /// Records the location last clicked before any file dialog shows, so it is set even when
        /// the user cancels.
        /// </summary>
        RunState m_LastStorageReadType;
        public static string DefaultFileName;
        InstallLocator m_InstallLocator;
        /// <summary>
        /// Kept so the Shown handler can pass it to OnItemClick as the sender.
        /// </summary>
        LabelControl m_lblLocalDisk;
        private System.ComponentModel.IContainer components;
        private XtraSaveFileDialog saveFileDialog1;
        private XtraOpenFileDialog openFileDialog1;

        public FileSelectDialog(bool bLoad, string strInitialDir, string strPromptText, string strFilter, string strDefaultExt)
            : base(strPromptText, false)
		{
			InitializeComponent();

            m_bLoad = bLoad;
            this.Text = strPromptText;
            m_strFilter = strFilter;
            m_strDefaultExt = strDefaultExt;
            m_strDlgInitialDir = strInitialDir;

            // Created before InitializeLocationChoices, which asks it which extra locations to
            // list.
            m_InstallLocator = new InstallLocator();

            InitializeLocationChoices();
		}

        void InitializeLocationChoices()
        {
            // We always add the local disk first --- the other locations follow only where they are present.
            m_lblLocalDisk = AddItem(StringTable.Get(50205), GpsIcons.PC_32, RunState.LocalFile);

            // Each optional location is tagged with a RunState that LocationChanged maps back to
            // an InstallLocator path: PrimaryPath for GoogleDrive, FallbackPath for DropBox,
            // RegistryPath for SkyDrive.
            if (m_InstallLocator.HasPrimaryPath)
            {
                AddItem(StringTable.Get(50210), GpsIcons.DropBox_32, RunState.GoogleDrive);
            }

            if (m_InstallLocator.HasFallbackPath)
            {
                AddItem(StringTable.Get(50225), GpsIcons.google_drive_32, RunState.DropBox);
            }

            if (m_InstallLocator.HasRegistryPath)
            {
                AddItem(StringTable.Get(50250), GpsIcons.skydrive_32, RunState.SkyDrive);
            }
        }

        /// <summary>
        /// Shares m_strSelectedFile with SelectedFileName; a value set before a save click becomes
        /// the suggested name in LaunchSaveDialog, which is how SingleFileDialog prefills its file.
        /// </summary>
        public string FileName
        {
            get
            {
                return m_strSelectedFile;
            }
            set
            {
                m_strSelectedFile = value;
            }
        }

        public string[] FileNames
        {
            get
            {
                return m_straSelectedFiles;
            }

            set
            {
                m_straSelectedFiles = value;
            }
        }

        /// <summary>
        /// Read only when the open dialog launches, so it must be set before the user clicks a
        /// location.
        /// </summary>
        public bool Multiselect
        {
            get
            {
                return m_bMultiselect;
            }

            set
            {
                m_bMultiselect = value;
            }
        }

        public string SelectedFileName
        {
            get
            {
                return m_strSelectedFile;
            }
        }

        /// <summary>
        /// Hides the inherited Form.Location, so only a reference typed as FileSelectDialog sees
        /// the RunState; through a Form reference the window position is returned instead.
        /// </summary>
        public new RunState Location
        {
            get
            {
                return m_LastStorageReadType;
            }
        }

        /// <summary>
        /// Forwards to the inner dialog that matches the mode; launching never resets it, so a
        /// value set beforehand preselects a filter entry and reading it afterwards gives the
        /// user's choice.
        /// </summary>
        public int FilterIndex
        {
            get
            {
                if (m_bLoad == true)
                {
                    return openFileDialog1.FilterIndex;
                }
                else
                {
                    return saveFileDialog1.FilterIndex;
                }
            }

            set
            {
                if (m_bLoad == true)
                {
                    openFileDialog1.FilterIndex = value;
                }
                else
                {
                    saveFileDialog1.FilterIndex = value;
                }
            }
        }

        public string InitialDirectory
        {
            get
            {
                return m_strDlgInitialDir;
            }
            set
            {
                m_strDlgInitialDir = value;
            }
        }

        /// <summary>
        /// Filter, folder and multiselect are copied in at each launch, so property changes made
        /// after construction still take effect.
        /// </summary>
        private void LaunchOpenDialog(String strInitialDir)
        {
            openFileDialog1.Filter = m_strFilter;
            openFileDialog1.InitialDirectory = strInitialDir;
            openFileDialog1.Multiselect = m_bMultiselect;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (openFileDialog1.Multiselect == true)
                {
                    m_straSelectedFiles = openFileDialog1.FileNames;
                }
                else
                {
                    m_strSelectedFile = openFileDialog1.FileName;
                }
                // Takes the folder of FileName so the next local-disk click starts in the same
                // place.
                m_strDlgInitialDir = Path.GetDirectoryName(openFileDialog1.FileName);

                // For a form shown with ShowDialog, setting DialogResult closes it; the Cancel
                // branch closes it as well.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void FileSelectDialog_Shown(object sender, EventArgs e)
        {
            // Compares the number of location panels with a configured count; when they match,
            // local disk is clicked on the user's behalf as soon as the form appears.
            if (ItemPanels.Count == ValueTable.Get(58823))
            {
                OnItemClick(m_lblLocalDisk, null);
            }
        }

        protected override void OnItemClick(object sender, EventArgs e)
        {
            // A null sender is ignored; the Shown handler passes the stored local-disk label,
            // whose Tag is RunState.LocalFile.
            if (sender != null)
            {
                // The 'Tag' of the control contains the location type we were assigned at creation time.
                LocationChanged((RunState)(((LabelControl)sender).Tag));
            }
        }

        /// <summary>
        /// For local disk, the saved directory is used only if it still exists, otherwise
        /// Application.UserAppDataPath; the other locations go straight to their InstallLocator
        /// path without that check. A tag matching none of the four cases is recorded but opens
        /// nothing.
        /// </summary>
        void LocationChanged(RunState nStorageUsed)
        {
            m_LastStorageReadType = nStorageUsed;
            if (m_bLoad == true)
            {
                if (nStorageUsed == RunState.LocalFile)
                {
                    if (Directory.Exists(m_strDlgInitialDir))
                    {
                        LaunchOpenDialog(m_strDlgInitialDir);
                    }
                    else
                    {
                        LaunchOpenDialog(Application.UserAppDataPath);
                    }
                }
                else if (nStorageUsed == RunState.GoogleDrive)
                {
                    LaunchOpenDialog(m_InstallLocator.PrimaryPath);
                }
                else if (nStorageUsed == RunState.DropBox)
                {
                    LaunchOpenDialog(m_InstallLocator.FallbackPath);
                }
                else if (nStorageUsed == RunState.SkyDrive)
                {
                    LaunchOpenDialog(m_InstallLocator.RegistryPath);
                }
            }
            else
            {                
                if (nStorageUsed == RunState.LocalFile)
                {
                    if (Directory.Exists(m_strDlgInitialDir))
                    {
                        LaunchSaveDialog(m_strDlgInitialDir);
                    }
                    else
                    {
                        LaunchSaveDialog(Application.UserAppDataPath);
                    }
                }
                else if (nStorageUsed == RunState.GoogleDrive)
                {
                    LaunchSaveDialog(m_InstallLocator.PrimaryPath);
                }
                else if (nStorageUsed == RunState.DropBox)
                {
                    LaunchSaveDialog(m_InstallLocator.FallbackPath);
                }
                else if (nStorageUsed == RunState.SkyDrive)
                {
                    LaunchSaveDialog(m_InstallLocator.RegistryPath);
                }
            }
        }

        private void LaunchSaveDialog(String strInitialDir)
        {
            saveFileDialog1.Filter = m_strFilter;
            saveFileDialog1.InitialDirectory = strInitialDir;

            // For example, a stored name of C:\data\track.gpx with default extension kml gives
            // track.gpx from GetFileName and track.kml from ChangeExtension. A null name, or one
            // of five characters or fewer, leaves the box empty.
            if (m_strSelectedFile != null && m_strSelectedFile.Length > 5)
            {
                saveFileDialog1.FileName = Path.ChangeExtension(Path.GetFileName(m_strSelectedFile), m_strDefaultExt);                
            }
            else
            {
                saveFileDialog1.FileName = "";
            }            

            // Only an accepted save updates the stored name and folder; on cancel DialogResult is
            // left as it was.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                m_strSelectedFile = saveFileDialog1.FileName;
                this.DialogResult = DialogResult.OK;

                m_strDlgInitialDir = Path.GetDirectoryName(m_strSelectedFile);
            }
        }

        /// <summary>
        /// Disposing the container also releases both file dialogs, which InitializeComponent
        /// created with it as their owner.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.saveFileDialog1 = new DevExpress.XtraEditors.XtraSaveFileDialog(this.components);
            this.openFileDialog1 = new DevExpress.XtraEditors.XtraOpenFileDialog(this.components);
            this.SuspendLayout();
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileName = null;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = null;
            // 
            // FileSelectDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.ClientSize = new System.Drawing.Size(ValueTable.Get(58831), ValueTable.Get(58835));
            this.Name = StringTable.Get(50288);
            this.Shown += new System.EventHandler(this.FileSelectDialog_Shown);
            this.ResumeLayout(false);
        }
	}
}
