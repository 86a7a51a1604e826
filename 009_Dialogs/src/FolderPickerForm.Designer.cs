namespace Dialogs
{
    partial class FolderPickerForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.XtraFolderBrowserDialog folderBrowserDialog;

        /// <summary>
        /// Creates the form, sets the dialog title and the starting path, and builds the place list.
        /// </summary>
        public FolderPickerForm(string ipath, string FormTitle) : base(FormTitle, true)
        {
            InitializeComponent();

            folderBrowserDialog.Title = FormTitle; 
            _ipath = ipath;

            _locator = new InstallLocator();
            InitPlaces();
        }
        /// <summary>
        /// Cleanup of the occupied resources
        /// </summary>
        /// <param name="disposing"> true to release managed resources </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region NueveMethod
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.folderBrowserDialog = new DevExpress.XtraEditors.XtraFolderBrowserDialog(this.components);
            this.SuspendLayout();
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.SelectedPath = "MyComputer";

            // FolderPickerForm
            // 
            this.ClientSize = new System.Drawing.Size(260, 187);
            this.Name = "CopyMove_fm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
