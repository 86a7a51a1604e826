using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Media;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs
{
    /// <summary>
    /// The main window of the program: it connects the receiver, shows its status, opens the
    /// dialogs that work on it, and checks for program updates.
    /// </summary>
    public class MainForm : XtraForm
    {
        /// <summary>
        /// The user's settings; the program loads them before the window exists.
        /// </summary>
        public static AppSettings _MyRegistry;

        /// <summary>
        /// The receiver model setting that names the family AuthTokenHandler drives; any other
        /// model is driven by ActivationValidator.
        /// </summary>
        private const int AuthTokenModelId = 0;

        private RecordParserBase driver;
        private PageTreePanel statusTree;
        private CorrectionTreeView correctionTree;
        private EntityTreeView entityTree;

        private MenuStrip mainMenu;
        private ToolStripMenuItem receiverMenu;
        private ToolStripMenuItem connectItem;
        private ToolStripMenuItem disconnectItem;
        private ToolStripMenuItem outputItem;
        private ToolStripMenuItem foldersItem;
        private ToolStripMenuItem filesItem;
        private ToolStripMenuItem profilesItem;
        private ToolStripMenuItem quoteItem;
        private ToolStripMenuItem sessionItem;
        private ToolStripMenuItem removeProfilesItem;
        private ToolStripMenuItem toolsMenu;
        private ToolStripMenuItem optionsItem;
        private ToolStripMenuItem userModeItem;
        private ToolStripMenuItem helpMenu;
        private ToolStripMenuItem updateItem;
        private TableLayoutPanel treePanel;
        private TextBox consoleBox;

        public MainForm()
        {
            InitializeComponent();
            consoleBox.Visible = _MyRegistry.ViewConsole;
            consoleBox.Height = _MyRegistry.LogDataPanelHeight;
            SetConnected(false);
        }

        private void InitializeComponent()
        {
            mainMenu = new MenuStrip();
            receiverMenu = new ToolStripMenuItem("Receiver");
            connectItem = new ToolStripMenuItem("Connect...", null, OnConnectClick);
            disconnectItem = new ToolStripMenuItem("Disconnect", null, OnDisconnectClick);
            outputItem = new ToolStripMenuItem("NMEA output...", null, OnOutputClick);
            foldersItem = new ToolStripMenuItem("Folders...", null, OnFoldersClick);
            filesItem = new ToolStripMenuItem("Files...", null, OnFilesClick);
            profilesItem = new ToolStripMenuItem("Profiles...", null, OnProfilesClick);
            quoteItem = new ToolStripMenuItem("Distances...", null, OnQuoteClick);
            sessionItem = new ToolStripMenuItem("Restore session...", null, OnSessionClick);
            removeProfilesItem = new ToolStripMenuItem("Remove profiles...", null, OnRemoveProfilesClick);
            toolsMenu = new ToolStripMenuItem("Tools");
            optionsItem = new ToolStripMenuItem("Options...", null, OnOptionsClick);
            userModeItem = new ToolStripMenuItem("User mode...", null, OnUserModeClick);
            helpMenu = new ToolStripMenuItem("Help");
            updateItem = new ToolStripMenuItem("Check for updates...", null, OnUpdateClick);
            treePanel = new TableLayoutPanel();
            consoleBox = new TextBox();
            SuspendLayout();
            receiverMenu.DropDownItems.AddRange(new ToolStripItem[] { connectItem, disconnectItem, outputItem, foldersItem, filesItem, profilesItem, quoteItem, sessionItem, removeProfilesItem });
            toolsMenu.DropDownItems.AddRange(new ToolStripItem[] { optionsItem, userModeItem });
            helpMenu.DropDownItems.Add(updateItem);
            mainMenu.Items.AddRange(new ToolStripItem[] { receiverMenu, toolsMenu, helpMenu });
            treePanel.ColumnCount = 3;
            treePanel.RowCount = 1;
            treePanel.Dock = DockStyle.Fill;
            for (int i = 0; i < 3; i++)
            {
                treePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F / 3));
            }
            consoleBox.Dock = DockStyle.Bottom;
            consoleBox.Multiline = true;
            consoleBox.ReadOnly = true;
            consoleBox.ScrollBars = ScrollBars.Vertical;
            ClientSize = new System.Drawing.Size(900, 600);
            Controls.Add(treePanel);
            Controls.Add(consoleBox);
            Controls.Add(mainMenu);
            MainMenuStrip = mainMenu;
            Text = Application.ProductName;
            Load += OnLoad;
            FormClosing += OnFormClosing;
            ResumeLayout(false);
            PerformLayout();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            if (_MyRegistry.AutoConnect && _MyRegistry.LastConnection != ConnectionType.None)
            {
                Connect(_MyRegistry.LastConnection);
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            Disconnect();
            _MyRegistry.Save();
        }

        private void SetConnected(bool connected)
        {
            connectItem.Enabled = !connected;
            foreach (ToolStripMenuItem item in new[] { disconnectItem, outputItem, foldersItem, filesItem, profilesItem, quoteItem, sessionItem })
            {
                item.Enabled = connected;
            }
        }

        private void OnConnectClick(object sender, EventArgs e)
        {
            using (DeviceSelectDialog dialog = new DeviceSelectDialog(connectItem.Text))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    _MyRegistry.LastConnection = dialog.SelectedDevice;
                    Connect(dialog.SelectedDevice);
                }
            }
        }

        /// <summary>
        /// Opens the receiver on the last port or device used; without one, the first serial port
        /// or the first Bluetooth device found is taken, and kept for the next time whether or not
        /// the link opens.
        /// </summary>
        private void Connect(ConnectionType connection)
        {
            ItemInfo info = new ItemInfo { Connection = connection };
            if (connection == ConnectionType.Serial)
            {
                string[] ports = SerialPort.GetPortNames();
                info.Code = _MyRegistry.LastComUsed != "" || ports.Length == 0 ? _MyRegistry.LastComUsed : ports[0];
                info.Count = AuthTokenHandler.BaudRate;
                info.Width = (short)AuthTokenHandler.DataParity;
                info.Height = AuthTokenHandler.DataBits;
                info.Depth = (short)AuthTokenHandler.StopBitsSetting;
            }
            else
            {
                info.DisplayName = "";
                info.Description = _MyRegistry.LastBtAddressUsed;
                if (info.Description == "")
                {
                    List<string> names = new List<string>();
                    List<string> addresses = new List<string>();
                    new App.SerialLink().GetAvailableDevices(names, addresses);
                    info.Description = addresses.Count > 0 ? addresses[0] : "";
                }
                info.Icon = "";
            }
            driver = _MyRegistry.LastReceiverModelId == AuthTokenModelId ? (RecordParserBase)new AuthTokenHandler(true) : new ActivationValidator(true);
            driver.LogMessage += OnLogMessage;
            driver.NmeaReceived += OnNmeaReceived;
            driver.Saving += OnLinkQuiet;
            driver.ApplySettings(info, false);
            if (connection == ConnectionType.Serial)
            {
                _MyRegistry.LastComUsed = info.Code;
            }
            else
            {
                _MyRegistry.LastBtAddressUsed = info.Description;
            }
            ShowTrees();
            SetConnected(true);
        }

        private void ShowTrees()
        {
            if (statusTree == null)
            {
                statusTree = new PageTreePanel(_MyRegistry);
                correctionTree = new CorrectionTreeView(_MyRegistry);
                entityTree = new EntityTreeView();
                foreach (Control tree in new Control[] { statusTree.Tree, correctionTree.Tree, entityTree.TreeList })
                {
                    tree.Dock = DockStyle.Fill;
                    treePanel.Controls.Add(tree);
                }
            }
            statusTree.Source = driver;
            correctionTree.Settings = driver;
            entityTree.Entity = driver;
            correctionTree.Populate();
            entityTree.LoadDetails();
        }

        private void OnDisconnectClick(object sender, EventArgs e)
        {
            Disconnect();
        }

        private void Disconnect()
        {
            if (driver == null)
            {
                return;
            }
            driver.ClosePort(false);
            driver.ReleasePort(true);
            driver = null;
            statusTree.ClearNodes();
            correctionTree.Clear(true);
            entityTree.ClearTree();
            SetConnected(false);
        }

        private void OnNmeaReceived(string sentence)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                statusTree.RebuildNodes();
                AppendConsole(sentence);
            }));
        }

        private void OnLogMessage(string message, bool isAnError)
        {
            BeginInvoke((MethodInvoker)(() => AppendConsole(message)));
        }

        /// <summary>
        /// The link went quiet: the status tree shows nothing until data comes again.
        /// </summary>
        private void OnLinkQuiet()
        {
            BeginInvoke((MethodInvoker)(() => statusTree.ClearNodes()));
        }

        private void AppendConsole(string text)
        {
            if (!consoleBox.Visible)
            {
                return;
            }
            int caret = consoleBox.SelectionStart;
            consoleBox.AppendText(text + Environment.NewLine);
            if (!_MyRegistry.LogDataPanelAutoscroll)
            {
                consoleBox.Select(caret, 0);
                consoleBox.ScrollToCaret();
            }
        }

        private void OnOutputClick(object sender, EventArgs e)
        {
            using (OptionsDialog2 dialog = new OptionsDialog2(driver, _MyRegistry))
            {
                dialog.ShowDialog(this);
            }
        }

        private void OnFoldersClick(object sender, EventArgs e)
        {
            using (PageListDialog dialog = new PageListDialog(driver))
            {
                dialog.ShowDialog(this);
            }
        }

        private void OnFilesClick(object sender, EventArgs e)
        {
            using (FileManagerForm form = new FileManagerForm(driver, _MyRegistry, PlayDoneSound))
            {
                form.ShowDialog(this);
            }
        }

        private static bool PlayDoneSound()
        {
            SystemSounds.Asterisk.Play();
            return true;
        }

        /// <summary>
        /// The profile chosen or made in the wizard is saved and sent to the receiver, with the
        /// wait window showing the receiver's progress.
        /// </summary>
        private void OnProfilesClick(object sender, EventArgs e)
        {
            IItemStore store = new IItemStore();
            List<LabelPanel> profiles;
            store.Load(out profiles);
            using (DocumentEditForm wizard = new DocumentEditForm(driver, _MyRegistry, profiles))
            {
                DialogResult result = wizard.ShowDialog(this);
                if (result != (DialogResult)ValueTable.GetInt32(42111) && result != (DialogResult)ValueTable.GetInt32(42131))
                {
                    return;
                }
                store.Apply(wizard.Document);
                using (ProgressForm progress = new ProgressForm())
                {
                    progress.Show(this);
                    driver.CanHandle(wizard.Document, progress.SetCaption);
                    progress.Close();
                }
            }
        }

        private void OnRemoveProfilesClick(object sender, EventArgs e)
        {
            IItemStore store = new IItemStore();
            List<LabelPanel> profiles;
            store.Load(out profiles);
            using (ItemPickerForm form = new ItemPickerForm(store, profiles))
            {
                form.ShowDialog(this);
            }
        }

        private void OnQuoteClick(object sender, EventArgs e)
        {
            using (QuoteForm form = new QuoteForm(driver, _MyRegistry.UnitsDistance, _MyRegistry.DigitsDistance))
            {
                form.ShowDialog(this);
            }
        }

        private void OnSessionClick(object sender, EventArgs e)
        {
            using (DownloadForm form = new DownloadForm(driver))
            {
                form.ShowDialog(this);
            }
        }

        private void OnOptionsClick(object sender, EventArgs e)
        {
            using (OptionsDialog dialog = new OptionsDialog(_MyRegistry))
            {
                dialog.ShowDialog(this);
            }
        }

        private void OnUserModeClick(object sender, EventArgs e)
        {
            using (OptionSelectDialog dialog = new OptionSelectDialog(userModeItem.Text))
            {
                dialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks the update server for a newer version; when there is one, its release notes are
        /// shown, and on Yes it is downloaded while the wait window shows the bytes received;
        /// closing the window cancels the download. A finished download is installed as at the
        /// start.
        /// </summary>
        private void OnUpdateClick(object sender, EventArgs e)
        {
            string profile = PathProvider.GetUserProfilePath();
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            if (!UpdateManager.RunUpdateCheck(profile, version, UpdateManager.BaseUrl)
                || !UpdateManager.DownloadAndInstall(this, Application.ProductName, profile, version, UpdateManager.BaseUrl, _MyRegistry.Language))
            {
                return;
            }
            ActivityState state;
            using (ProgressForm progress = new ProgressForm())
            {
                progress.FormClosing += (s, args) => UpdateManager.ClearCancel();
                progress.Show(this);
                state = UpdateManager.DownloadUpdate(Application.ProductName, profile, UpdateManager.BaseUrl, p =>
                {
                    progress.SetCaption(Application.ProductName, p.BytesReceived + " / " + p.TotalBytes);
                    Application.DoEvents();
                });
                if (!progress.IsDisposed)
                {
                    progress.Close();
                }
            }
            if (state == ActivityState.OK && UpdateManager.ConfirmAndLaunchUpdate(Application.ProductName, profile))
            {
                Close();
            }
        }
    }
}
