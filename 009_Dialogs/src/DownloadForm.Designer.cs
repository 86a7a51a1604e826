namespace Dialogs {
    public class DownloadForm : BaseForm {
        private RecordParserBase recordParser;
        private System.Collections.Generic.List<SessionInfo> sessions;
        private bool preventClose;
        private string[] texts;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel footerPanel;
        private System.Windows.Forms.Panel footerInnerPanel;
        private HoverLinkLabel restoreLink;
        private HoverLinkLabel closeLink;
        private System.Windows.Forms.Panel listContainerPanel;
        private System.Windows.Forms.Panel listPanel;
        private System.Windows.Forms.Panel separatorPanel;
        private DevExpress.Utils.ImageCollection imageCollection;
        private System.Windows.Forms.Panel progressPanel;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private StyledListBox sessionListBox;

        public DownloadForm(RecordParserBase parser) {
            InitializeComponent();
            texts = LineSplitter.GetLines(ValueTable.GetInt32(62135));
            ApplyTexts();
            sessionListBox.SelectionMode = (System.Windows.Forms.SelectionMode)ValueTable.GetInt32(62139);
            recordParser = parser;
            preventClose = ValueTable.GetInt32(62143) != 0;
            LoadSessions();
        }

        private void ApplyTexts() {
            this.Text = texts[ValueTable.GetInt32(61075)];
            restoreLink.Text = texts[ValueTable.GetInt32(61079)];
            closeLink.Text = texts[ValueTable.GetInt32(61083)];
        }

        private void LoadSessions() {
            progressPanel.Visible = ValueTable.GetInt32(61087) != 0;
            sessions = new System.Collections.Generic.List<SessionInfo>();
            if (recordParser.TryGetSessions(sessions)) {
                sessionListBox.DataSource = sessions;
            }
        }

        private void DownloadForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
            e.Cancel = preventClose;
        }

        private void CloseLink_Click(object sender, System.EventArgs e) {
            Close();
        }

        private void SessionListBox_DrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e) {
            if (e == null || e.Item == null) {
                return;
            }
            SessionInfo session = (SessionInfo)e.Item;
            System.Drawing.Rectangle bounds = e.Bounds;
            if (((int)e.State & ValueTable.GetInt32(61091)) == ValueTable.GetInt32(61095)) {
                e.Cache.Paint.FillRectangle(e.Graphics, new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(ValueTable.GetInt32(61099), ValueTable.GetInt32(61103), ValueTable.GetInt32(61107))), e.Bounds);
            } else {
                e.Cache.Paint.FillRectangle(e.Graphics, new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(ValueTable.GetInt32(61111), ValueTable.GetInt32(61115), ValueTable.GetInt32(61119))), e.Bounds);
            }
            if (e.Index > ValueTable.GetInt32(61123)) {
                e.Graphics.DrawLine(new System.Drawing.Pen(new System.Drawing.SolidBrush(System.Drawing.Color.LightGray)), new System.Drawing.Point(bounds.X, bounds.Top), new System.Drawing.Point(bounds.X + bounds.Width, bounds.Top));
            }

            System.Drawing.Point iconLocation = new System.Drawing.Point(e.Bounds.X + ValueTable.GetInt32(61127), e.Bounds.Y + ValueTable.GetInt32(61131));
            e.Graphics.DrawImage(imageCollection.Images[ValueTable.GetInt32(61135)], iconLocation.X, iconLocation.Y, ValueTable.GetInt32(61139), ValueTable.GetInt32(61143));

            System.Drawing.Font font = new System.Drawing.Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size + ValueTable.GetSingle(61147), (System.Drawing.FontStyle)ValueTable.GetInt32(61151));
            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            System.Drawing.Rectangle textBounds = e.Bounds;
            textBounds.X += ValueTable.GetInt32(61155);
            textBounds.Y += ValueTable.GetInt32(61159);
            e.Graphics.DrawString(session.Label, font, System.Drawing.Brushes.Black, textBounds, format);

            string sizeText = FormatSize(session.ByteCount);
            font = new System.Drawing.Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size, (System.Drawing.FontStyle)ValueTable.GetInt32(61163));
            format = new System.Drawing.StringFormat();
            textBounds = e.Bounds;
            textBounds.X += ValueTable.GetInt32(61167);
            textBounds.Y += ValueTable.GetInt32(61171);
            e.Graphics.DrawString(sizeText, font, System.Drawing.Brushes.DarkSlateGray, textBounds, format);

            font = new System.Drawing.Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size, (System.Drawing.FontStyle)ValueTable.GetInt32(61175));
            format = new System.Drawing.StringFormat() { Alignment = (System.Drawing.StringAlignment)ValueTable.GetInt32(61179) };
            textBounds = e.Bounds;
            textBounds.X -= ValueTable.GetInt32(61183);
            textBounds.Y += ValueTable.GetInt32(61187);
            e.Graphics.DrawString(session.Timestamp.ToString(), font, System.Drawing.Brushes.DarkSlateGray, textBounds, format);

            e.Handled = ValueTable.GetInt32(61191) != 0;
        }

        private string FormatSize(long bytes) {
            if (bytes < ValueTable.GetInt32(61195)) {
                return bytes.ToString(StringTable.Get(21228)) + StringTable.Get(49474);
            }
            if (bytes < System.Math.Pow(ValueTable.GetDouble(61199), ValueTable.GetDouble(61207))) {
                long kilobytes = bytes / ValueTable.GetInt32(61215);
                return kilobytes.ToString(StringTable.Get(21228)) + StringTable.Get(49487);
            }
            double scaled;
            if (bytes < System.Math.Pow(ValueTable.GetDouble(61219), ValueTable.GetDouble(61227))) {
                scaled = bytes / System.Math.Pow(ValueTable.GetDouble(61235), ValueTable.GetDouble(61243));
                return scaled.ToString(StringTable.Get(49502)) + StringTable.Get(49507);
            }
            if (bytes < System.Math.Pow(ValueTable.GetDouble(61251), ValueTable.GetDouble(61259))) {
                scaled = bytes / System.Math.Pow(ValueTable.GetDouble(61267), ValueTable.GetDouble(61275));
                return scaled.ToString(StringTable.Get(49502)) + StringTable.Get(49522);
            }
            return bytes.ToString(StringTable.Get(21228)) + StringTable.Get(49474);
        }

        private void RestoreLink_Click(object sender, System.EventArgs e) {
            if (sessionListBox.SelectedItem == null) {
                return;
            }
            SessionInfo session = (SessionInfo)sessionListBox.SelectedItem;
            if (session.Label.Length > ValueTable.GetInt32(61283)) {
                string[] parts = new string[ValueTable.GetInt32(61287)];
                parts[ValueTable.GetInt32(61291)] = texts[ValueTable.GetInt32(61295)];
                parts[ValueTable.GetInt32(61299)] = Separators.Delimiter;
                parts[ValueTable.GetInt32(61303)] = texts[ValueTable.GetInt32(61307)];
                parts[ValueTable.GetInt32(61311)] = Separators.Delimiter;
                parts[ValueTable.GetInt32(61315)] = session.Label;
                new MessageDialog(null, string.Concat(parts), (MessageDialog.MessageKind)ValueTable.GetInt32(61319));
                return;
            }
            byte flag;
            if (recordParser.TryReadFlag(out flag) && flag < ValueTable.GetInt32(61323)) {
                new MessageDialog(null, string.Concat(texts[ValueTable.GetInt32(61327)], Separators.Delimiter, texts[ValueTable.GetInt32(61331)]), (MessageDialog.MessageKind)ValueTable.GetInt32(61335));
                return;
            }
            using (LoginForm confirmation = new LoginForm()) {
                confirmation.ShowDialog();
                if ((int)confirmation.DialogResult == ValueTable.GetInt32(61339)) {
                    string[] question = new string[ValueTable.GetInt32(61343)];
                    question[ValueTable.GetInt32(61347)] = texts[ValueTable.GetInt32(61351)];
                    question[ValueTable.GetInt32(61355)] = Separators.Delimiter;
                    question[ValueTable.GetInt32(61359)] = texts[ValueTable.GetInt32(61363)];
                    question[ValueTable.GetInt32(61367)] = StringTable.Get(524);
                    question[ValueTable.GetInt32(61371)] = session.Label;
                    if ((int)new MessageDialog(null, string.Concat(question), (MessageDialog.MessageKind)ValueTable.GetInt32(61375)).ShowDialog() == ValueTable.GetInt32(61379)) {
                        new MessageDialog(null, string.Concat(texts[ValueTable.GetInt32(61383)], Separators.Delimiter, texts[ValueTable.GetInt32(61387)]), (MessageDialog.MessageKind)ValueTable.GetInt32(61391));
                        BeginOperation();
                        System.Windows.Forms.Application.UseWaitCursor = ValueTable.GetInt32(61395) != 0;
                        try {
                            if (recordParser.RestoreSession(session.Label)) {
                                new MessageDialog(null, string.Concat(texts[ValueTable.GetInt32(61399)], Separators.Delimiter, session.Label), (MessageDialog.MessageKind)ValueTable.GetInt32(61403));
                                DialogResult = (System.Windows.Forms.DialogResult)ValueTable.GetInt32(61407);
                            } else {
                                string[] failure = new string[ValueTable.GetInt32(61411)];
                                failure[ValueTable.GetInt32(61415)] = texts[ValueTable.GetInt32(61419)];
                                failure[ValueTable.GetInt32(61423)] = Separators.Delimiter;
                                failure[ValueTable.GetInt32(61427)] = texts[ValueTable.GetInt32(61431)];
                                failure[ValueTable.GetInt32(61435)] = Separators.Delimiter;
                                failure[ValueTable.GetInt32(61439)] = session.Label;
                                new MessageDialog(null, string.Concat(failure), (MessageDialog.MessageKind)ValueTable.GetInt32(61443));
                            }
                        } catch {
                        } finally {
                            System.Windows.Forms.Application.UseWaitCursor = ValueTable.GetInt32(61447) != 0;
                            EndOperation();
                        }
                    }
                }
            }
            if ((int)DialogResult == ValueTable.GetInt32(61451)) {
                Close();
            }
        }

        private void BeginOperation() {
            preventClose = ValueTable.GetInt32(61455) != 0;
            restoreLink.Enabled = ValueTable.GetInt32(61459) != 0;
            closeLink.Enabled = ValueTable.GetInt32(61463) != 0;
            restoreLink.Visible = ValueTable.GetInt32(61467) != 0;
            separatorPanel.Visible = ValueTable.GetInt32(61471) != 0;
            closeLink.Visible = ValueTable.GetInt32(61475) != 0;
            progressBar.Properties.Minimum = ValueTable.GetInt32(61479);
            progressBar.Properties.Maximum = ValueTable.GetInt32(61483);
            progressBar.Position = ValueTable.GetInt32(61487);
            progressPanel.Visible = ValueTable.GetInt32(61491) != 0;
            recordParser.ProgressChanged += new System.EventHandler(RecordParser_ProgressChanged);
        }

        private void EndOperation() {
            restoreLink.Enabled = ValueTable.GetInt32(61495) != 0;
            closeLink.Enabled = ValueTable.GetInt32(61499) != 0;
            restoreLink.Visible = ValueTable.GetInt32(61503) != 0;
            separatorPanel.Visible = ValueTable.GetInt32(61507) != 0;
            closeLink.Visible = ValueTable.GetInt32(61511) != 0;
            progressPanel.Visible = ValueTable.GetInt32(61515) != 0;
            recordParser.ProgressChanged -= new System.EventHandler(RecordParser_ProgressChanged);
            preventClose = ValueTable.GetInt32(61519) != 0;
        }

        private void RecordParser_ProgressChanged(object sender, System.EventArgs e) {
            progressBar.Position += ValueTable.GetInt32(61523);
            progressBar.Update();
        }

        private void ProgressBar_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e) {
            if (progressBar.Position == 0) {
                e.DisplayText = texts[ValueTable.GetInt32(61527)];
                return;
            }
            e.DisplayText = progressBar.Position.ToString() + StringTable.Get(549);
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadForm));
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.listContainerPanel = new System.Windows.Forms.Panel();
            this.listPanel = new System.Windows.Forms.Panel();
            this.sessionListBox = new Dialogs.StyledListBox();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.footerInnerPanel = new System.Windows.Forms.Panel();
            this.progressPanel = new System.Windows.Forms.Panel();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.restoreLink = new Dialogs.HoverLinkLabel();
            this.separatorPanel = new System.Windows.Forms.Panel();
            this.closeLink = new Dialogs.HoverLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.listContainerPanel.SuspendLayout();
            this.listPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sessionListBox)).BeginInit();
            this.footerPanel.SuspendLayout();
            this.footerInnerPanel.SuspendLayout();
            this.progressPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();

            // imageCollection
            this.imageCollection.ImageSize = new System.Drawing.Size(12, 12);
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("c108702804a4ef3cea2ba0863a16a0efa.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "wrench.png");

            // listContainerPanel
            this.listContainerPanel.Controls.Add(this.listPanel);
            this.listContainerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.listContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.listContainerPanel.Name = "c1bec84c9a3f4f35c1364180d29a4e72c";
            this.listContainerPanel.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt32(61555));
            this.listContainerPanel.Size = new System.Drawing.Size(317, 423);
            this.listContainerPanel.TabIndex = 0;

            // listPanel
            this.listPanel.BackColor = System.Drawing.Color.FromArgb(39, 42, 46);
            this.listPanel.Controls.Add(this.sessionListBox);
            this.listPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listPanel.Location = new System.Drawing.Point(0, 23);
            this.listPanel.Name = "c6c739330fc62d7fad4f7b7d913a90316";
            this.listPanel.Size = new System.Drawing.Size(317, 400);
            this.listPanel.TabIndex = 1;

            // sessionListBox
            this.sessionListBox.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.sessionListBox.Appearance.Options.UseFont = true;
            this.sessionListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sessionListBox.ItemHeight = 24;
            this.sessionListBox.Location = new System.Drawing.Point(0, 0);
            this.sessionListBox.Name = "c200f8b7b200c685a4a3f7f30727de87f";
            this.sessionListBox.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.sessionListBox.Size = new System.Drawing.Size(317, 400);
            this.sessionListBox.TabIndex = 0;
            this.sessionListBox.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.SessionListBox_DrawItem);

            // footerPanel
            this.footerPanel.BackColor = System.Drawing.Color.FromArgb(51, 57, 62);
            this.footerPanel.Controls.Add(this.footerInnerPanel);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(0, 423);
            this.footerPanel.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt32(61671));
            this.footerPanel.Name = "ce76fdbedae6be4b3d9b5f08881a3a01e";
            this.footerPanel.Padding = new System.Windows.Forms.Padding(39, 15, 39, 15);
            this.footerPanel.Size = new System.Drawing.Size(317, 67);
            this.footerPanel.TabIndex = 12;

            // footerInnerPanel
            this.footerInnerPanel.BackColor = System.Drawing.Color.FromArgb(51, 57, 62);
            this.footerInnerPanel.Controls.Add(this.progressPanel);
            this.footerInnerPanel.Controls.Add(this.restoreLink);
            this.footerInnerPanel.Controls.Add(this.separatorPanel);
            this.footerInnerPanel.Controls.Add(this.closeLink);
            this.footerInnerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerInnerPanel.Location = new System.Drawing.Point(39, 15);
            this.footerInnerPanel.Name = "c23306ba82436d905e9f777ea43819bae";
            this.footerInnerPanel.Padding = new System.Windows.Forms.Padding(15, 15, 15, 15);
            this.footerInnerPanel.Size = new System.Drawing.Size(239, 37);
            this.footerInnerPanel.TabIndex = 12;

            // progressPanel
            this.progressPanel.Controls.Add(this.progressBar);
            this.progressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressPanel.Location = new System.Drawing.Point(15, 15);
            this.progressPanel.Name = "c38d6ff1e11eab53ca6bf8709816c614e";
            this.progressPanel.Padding = new System.Windows.Forms.Padding(20, 5, 20, 5);
            this.progressPanel.Size = new System.Drawing.Size(209, 7);
            this.progressPanel.TabIndex = 5;
            this.progressPanel.Visible = false;

            // progressBar
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.EditValue = "";
            this.progressBar.Location = new System.Drawing.Point(20, 5);
            this.progressBar.MaximumSize = new System.Drawing.Size(0, 45);
            this.progressBar.Name = "c4d89fdbe2c85f96ab55921c242fe0a36";
            this.progressBar.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold);
            this.progressBar.Properties.PercentView = true;
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Properties.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.ProgressBar_CustomDisplayText);
            this.progressBar.ShowProgressInTaskBar = true;
            this.progressBar.Size = new System.Drawing.Size(169, 19);
            this.progressBar.TabIndex = 4;

            // restoreLink
            this.restoreLink.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.restoreLink.Appearance.ForeColor = System.Drawing.Color.White;
            this.restoreLink.Appearance.Options.UseFont = true;
            this.restoreLink.Appearance.Options.UseForeColor = true;
            this.restoreLink.AppearanceDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.restoreLink.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.restoreLink.AppearanceDisabled.Options.UseFont = true;
            this.restoreLink.AppearanceDisabled.Options.UseForeColor = true;
            this.restoreLink.AppearanceHovered.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.restoreLink.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(241, 135, 27);
            this.restoreLink.AppearanceHovered.Options.UseFont = true;
            this.restoreLink.AppearanceHovered.Options.UseForeColor = true;
            this.restoreLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.restoreLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.restoreLink.Location = new System.Drawing.Point(15, 0);
            this.restoreLink.Name = "cb4c4ceddeafe8edcbfedb80fe16eb693";
            this.restoreLink.Padding = new System.Windows.Forms.Padding(0, 15, 0, 15);
            this.restoreLink.Size = new System.Drawing.Size(209, 15);
            this.restoreLink.TabIndex = 2;
            this.restoreLink.Text = "Panel footer k1";
            this.restoreLink.Click += new System.EventHandler(this.RestoreLink_Click);

            // separatorPanel
            this.separatorPanel.BackColor = System.Drawing.Color.White;
            this.separatorPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.separatorPanel.Location = new System.Drawing.Point(15, 15);
            this.separatorPanel.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt32(61963));
            this.separatorPanel.Name = "c2f55ed546adad26cb5bd203f4f80ea73";
            this.separatorPanel.Size = new System.Drawing.Size(209, 7);
            this.separatorPanel.TabIndex = 6;

            // closeLink
            this.closeLink.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.closeLink.Appearance.ForeColor = System.Drawing.Color.White;
            this.closeLink.Appearance.Options.UseFont = true;
            this.closeLink.Appearance.Options.UseForeColor = true;
            this.closeLink.AppearanceDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.closeLink.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.closeLink.AppearanceDisabled.Options.UseFont = true;
            this.closeLink.AppearanceDisabled.Options.UseForeColor = true;
            this.closeLink.AppearanceHovered.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.closeLink.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(241, 135, 27);
            this.closeLink.AppearanceHovered.Options.UseFont = true;
            this.closeLink.AppearanceHovered.Options.UseForeColor = true;
            this.closeLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeLink.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.closeLink.Location = new System.Drawing.Point(15, 22);
            this.closeLink.Name = "c0d1dbf3c0c923b2e09d5949710071866";
            this.closeLink.Padding = new System.Windows.Forms.Padding(0, 15, 0, 15);
            this.closeLink.Size = new System.Drawing.Size(209, 15);
            this.closeLink.TabIndex = 2;
            this.closeLink.Text = "Panel footer k2";
            this.closeLink.Click += new System.EventHandler(this.CloseLink_Click);

            // DownloadForm
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(317, 490);
            this.Controls.Add(this.listContainerPanel);
            this.Controls.Add(this.footerPanel);
            this.MaximumSize = new System.Drawing.Size(333, 528);
            this.MinimumSize = new System.Drawing.Size(333, 166);
            this.Name = "Schermov2";
            this.Text = "Kies een herstelplan";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.listContainerPanel.ResumeLayout(false);
            this.listPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sessionListBox)).EndInit();
            this.footerPanel.ResumeLayout(false);
            this.footerInnerPanel.ResumeLayout(false);
            this.footerInnerPanel.PerformLayout();
            this.progressPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
