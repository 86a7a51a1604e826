/*
 * Lets the user enter or edit an ExtendedLookupKey. The constructor loads a caption list, labels
 * the controls, and copies an optional source key into the editors. The selected kind decides
 * whether the path panel or the detail panel is visible, and whether Result reads Group from
 * pathEdit or from groupEdit. OkLink_Click checks the required fields before closing with
 * DialogResult.OK. Result builds a new key from the editors each time it is read.
 */
using System;
using System.Windows.Forms;

namespace Dialogs
{
    public class PageEditDialog : BaseForm
    {
        /// <summary>
        /// Caption strings split from one ValueTable entry. ApplyCaptions, FillFields and the
        /// warnings all index into it, so it must be filled before any of them runs.
        /// </summary>
        private string[] captions;
        private System.ComponentModel.IContainer components;

        public PageEditDialog(ExtendedLookupKey source)
        {
            InitializeComponent();

            // This must come before the title lookup and before ApplyCaptions and FillFields,
            // because all three read captions by index.
            this.captions = LineSplitter.GetLines(ValueTable.GetInt(40171));

            // The title caption depends only on whether a source key was passed; a null source
            // also leaves every editor at its designer default.
            if (source == null)
                this.Text = this.captions[ValueTable.GetInt(40175)];
            else
                this.Text = this.captions[ValueTable.GetInt(40179)];

            ApplyCaptions();
            FillFields(source);
            
        }

        public ExtendedLookupKey Result
        {
            get
            {
                // A new instance is built on every read, so changes made to one returned key do
                // not reach the dialog.
                ExtendedLookupKey key = new ExtendedLookupKey();
                key.Key = this.keyEdit.Text;
                key.Kind = this.SelectedKind;
                // Group comes from only one of the two editors, chosen by kind. The other editor's
                // text is dropped even though FillFields copies the source Group into both.
                if ((int)this.SelectedKind == ValueTable.GetInt(39043))
                    key.Group = this.pathEdit.Text;
                else
                    key.Group = this.groupEdit.Text;
                key.Label = this.labelEdit.Text;
                key.Value = this.valueEdit.Text;
                key.Locale = this.localeEdit.Text;
                return key;
            }
        }

        public CorrectionService SelectedKind
        {
            get
            {
                // With nothing selected, the kind falls back to a ValueTable value instead of
                // failing on a null item.
                if (this.kindComboBox.SelectedItem != null)
                    return (CorrectionService)((DevExpress.XtraEditors.Controls.ComboBoxItem)this.kindComboBox.SelectedItem).Value;
                else
                    return (CorrectionService)ValueTable.GetInt(39047);
            }
        }

        private void ApplyCaptions()
        {
            // Replaces the designer's placeholder texts, so the text shown at run time comes only
            // from captions.
            this.keyCaption.Text = this.captions[ValueTable.GetInt(39051)];
            this.kindCaption.Text = this.captions[ValueTable.GetInt(39055)];
            this.localeCaption.Text = this.captions[ValueTable.GetInt(39059)];
            this.groupCaption.Text = this.captions[ValueTable.GetInt(39063)];
            this.valueCaption.Text = this.captions[ValueTable.GetInt(39067)];
            this.labelCaption.Text = this.captions[ValueTable.GetInt(39071)];
            this.pathCaption.Text = this.captions[ValueTable.GetInt(39075)];
            this.okLink.Text = this.captions[ValueTable.GetInt(39079)];
            this.cancelLink.Text = this.captions[ValueTable.GetInt(39083)];
        }

        private void FillFields(ExtendedLookupKey source)
        {
            DevExpress.XtraEditors.Controls.ImageComboBoxItem item = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            item.Description = this.captions[ValueTable.GetInt(39087)];
            item.Value = (CorrectionService)ValueTable.GetInt(39091);
            // The three kind items are added here at run time; the designer adds none.
            int index1 = this.kindComboBox.Properties.Items.Add(item);

            item = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            item.Description = this.captions[ValueTable.GetInt(39095)];
            item.Value = (CorrectionService)ValueTable.GetInt(39099);
            int index2 = this.kindComboBox.Properties.Items.Add(item);

            item = new DevExpress.XtraEditors.Controls.ImageComboBoxItem();
            item.Description = this.captions[ValueTable.GetInt(39103)];
            item.Value = (CorrectionService)ValueTable.GetInt(39107);
            int index3 = this.kindComboBox.Properties.Items.Add(item);

            this.kindComboBox.EditValue = null;   //Clear First
            // Gives a new entry a default kind. When a source is given, the assignment further
            // down overrides it.
            this.kindComboBox.EditValue = (CorrectionService)ValueTable.GetInt(39111);

            if (source != null)
            {
                this.keyEdit.Text = source.Key;
                // Group is copied into both groupEdit and pathEdit, so it is already present in
                // whichever panel the kind makes visible.
                this.groupEdit.Text = source.Group;
                this.pathEdit.Text = source.Group;
                this.labelEdit.Text = source.Label;
                this.valueEdit.Text = source.Value;
                this.localeEdit.Text = source.Locale;

                this.kindComboBox.EditValue = source.Kind;
            }
        }

        private void KindComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows exactly one of the two panels; the other is hidden.
            bool isPathKind = (int)this.SelectedKind == ValueTable.GetInt(39115);

            this.pathPanel.Visible = isPathKind;
            this.detailPanel.Visible = !isPathKind;
        }

        private void OkLink_Click(object sender, EventArgs e)
        {
            // Checks run in order: key first, then either path or group depending on kind. The
            // first empty field gets a warning and focus, and the method returns without setting
            // DialogResult, so the dialog stays open. Whitespace-only text counts as empty.
            if (this.keyEdit.Text == null 
                || this.keyEdit.Text.Trim().Length == 0)
            {
                new MessageDialog(null, 
                    this.captions[ValueTable.GetInt(39123)],
                    MessageDialog.MessageKind.Warning);
                this.keyEdit.Focus();
                return;
            }

            if ((int)this.SelectedKind == ValueTable.GetInt(39131))
            {
                if (this.pathEdit.Text == null
                    || this.pathEdit.Text.Trim().Length == 0)
                {
                    new MessageDialog(null, 
                        this.captions[ValueTable.GetInt(39135)],
                        MessageDialog.MessageKind.Warning);
                    this.pathEdit.Focus();
                    return;
                }
            }
            else
            {
                if (this.groupEdit.Text == null
                    || this.groupEdit.Text.Trim().Length == 0)
                {
                    new MessageDialog(null, 
                        this.captions[ValueTable.GetInt(39143)],
                        MessageDialog.MessageKind.Warning);
                    this.groupEdit.Focus();
                    return;
                }
            }

            // DialogResult is set only after every check has passed.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void CancelLink_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void PathEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true drops the key. For example, 'a' is neither a digit nor a
            // control character, so it is rejected. '7' and Backspace, which is a control
            // character, pass through. Pasted text does not raise KeyPress.
            e.Handled = !char.IsDigit(e.KeyChar) && char.IsControl(e.KeyChar) == false;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and wires the four event handlers this class uses. pathPanel
        /// fills the space below the top-docked header and detail panels, and the constructor then
        /// sets which panel is visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.contentPanel = new System.Windows.Forms.Panel();
            this.innerPanel = new System.Windows.Forms.Panel();
            this.pathPanel = new System.Windows.Forms.Panel();
            this.pathCaption = new DevExpress.XtraEditors.LabelControl();
            this.pathEdit = new DevExpress.XtraEditors.TextEdit();
            this.detailPanel = new System.Windows.Forms.Panel();
            this.labelEdit = new DevExpress.XtraEditors.SpinEdit();
            this.labelCaption = new DevExpress.XtraEditors.LabelControl();
            this.localeCaption = new DevExpress.XtraEditors.LabelControl();
            this.localeEdit = new DevExpress.XtraEditors.TextEdit();
            this.groupCaption = new DevExpress.XtraEditors.LabelControl();
            this.groupEdit = new DevExpress.XtraEditors.TextEdit();
            this.valueEdit = new DevExpress.XtraEditors.TextEdit();
            this.valueCaption = new DevExpress.XtraEditors.LabelControl();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.kindCaption = new DevExpress.XtraEditors.LabelControl();
            this.keyCaption = new DevExpress.XtraEditors.LabelControl();
            this.keyEdit = new DevExpress.XtraEditors.TextEdit();
            this.kindComboBox = new OwnerDrawImageComboBox();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.okLink = new HoverLinkLabel();
            this.separatorPanel = new System.Windows.Forms.Panel();
            this.cancelLink = new HoverLinkLabel();
            this.contentPanel.SuspendLayout();
            this.innerPanel.SuspendLayout();
            this.pathPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pathEdit.Properties)).BeginInit();
            this.detailPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.localeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueEdit.Properties)).BeginInit();
            this.headerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.keyEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.kindComboBox.Properties)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.innerPanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(4);
            this.contentPanel.Size = new System.Drawing.Size(404, 245);
            this.contentPanel.TabIndex = 7;
            // 
            // innerPanel
            // 
            this.innerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.innerPanel.Controls.Add(this.pathPanel);
            this.innerPanel.Controls.Add(this.detailPanel);
            this.innerPanel.Controls.Add(this.headerPanel);
            this.innerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.innerPanel.Location = new System.Drawing.Point(4, 3);
            this.innerPanel.Name = "innerPanel";
            this.innerPanel.Size = new System.Drawing.Size(396, 239);
            this.innerPanel.TabIndex = 0;
            // 
            // pathPanel
            // 
            this.pathPanel.Controls.Add(this.pathCaption);
            this.pathPanel.Controls.Add(this.pathEdit);
            this.pathPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pathPanel.Location = new System.Drawing.Point(0, 94);
            this.pathPanel.Name = "pathPanel";
            this.pathPanel.Size = new System.Drawing.Size(396, 145);
            this.pathPanel.TabIndex = 16;
            // 
            // pathCaption
            // 
            this.pathCaption.Appearance.Font = new System.Drawing.Font("PMingLiU", 10F);
            this.pathCaption.Appearance.ForeColor = System.Drawing.Color.Black;
            this.pathCaption.Appearance.Options.UseFont = true;
            this.pathCaption.Appearance.Options.UseForeColor = true;
            this.pathCaption.Location = new System.Drawing.Point(13, 7);
            this.pathCaption.Name = "pathCaption";
            this.pathCaption.Size = new System.Drawing.Size(50, 17);
            this.pathCaption.TabIndex = 0;
            this.pathCaption.Text = "Path：";
            // 
            // pathEdit
            // 
            this.pathEdit.EditValue = "";
            this.pathEdit.Location = new System.Drawing.Point(14, 30);
            this.pathEdit.Name = "pathEdit";
            this.pathEdit.Properties.Appearance.Font = new System.Drawing.Font("PMingLiU", 9.75F);
            this.pathEdit.Properties.Appearance.Options.UseFont = true;
            this.pathEdit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.pathEdit.Size = new System.Drawing.Size(360, 24);
            this.pathEdit.TabIndex = 0;
            this.pathEdit.KeyPress += PathEdit_KeyPress;
            // 
            // detailPanel
            // 
            this.detailPanel.Controls.Add(this.labelEdit);
            this.detailPanel.Controls.Add(this.labelCaption);
            this.detailPanel.Controls.Add(this.localeCaption);
            this.detailPanel.Controls.Add(this.localeEdit);
            this.detailPanel.Controls.Add(this.groupCaption);
            this.detailPanel.Controls.Add(this.groupEdit);
            this.detailPanel.Controls.Add(this.valueEdit);
            this.detailPanel.Controls.Add(this.valueCaption);
            this.detailPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.detailPanel.Location = new System.Drawing.Point(0, 36);
            this.detailPanel.Name = "detailPanel";
            this.detailPanel.Size = new System.Drawing.Size(396, 58);
            this.detailPanel.TabIndex = 13;
            // 
            // labelEdit
            // 
            this.labelEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.labelEdit.Location = new System.Drawing.Point(137, 136);
            this.labelEdit.Name = "labelEdit";
            this.labelEdit.Properties.Appearance.Font = new System.Drawing.Font("PMingLiU", 9.75F);
            this.labelEdit.Properties.Appearance.Options.UseFont = true;
            this.labelEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.labelEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.labelEdit.Properties.IsFloatValue = false;
            this.labelEdit.Properties.Mask.EditMask = "f1";
            this.labelEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.labelEdit.Size = new System.Drawing.Size(135, 24);
            this.labelEdit.TabIndex = 6;
            // 
            // labelCaption
            // 
            this.labelCaption.Appearance.Font = new System.Drawing.Font("PMingLiU", 10F);
            this.labelCaption.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelCaption.Appearance.Options.UseFont = true;
            this.labelCaption.Appearance.Options.UseForeColor = true;
            this.labelCaption.Location = new System.Drawing.Point(13, 140);
            this.labelCaption.Name = "labelCaption";
            this.labelCaption.Size = new System.Drawing.Size(104, 17);
            this.labelCaption.TabIndex = 4;
            this.labelCaption.Text = "Sampling Rate：";
            // 
            // localeCaption
            // 
            this.localeCaption.Appearance.Font = new System.Drawing.Font("PMingLiU", 10F);
            this.localeCaption.Appearance.ForeColor = System.Drawing.Color.Black;
            this.localeCaption.Appearance.Options.UseFont = true;
            this.localeCaption.Appearance.Options.UseForeColor = true;
            this.localeCaption.Location = new System.Drawing.Point(13, 98);
            this.localeCaption.Name = "localeCaption";
            this.localeCaption.Size = new System.Drawing.Size(91, 17);
            this.localeCaption.TabIndex = 2;
            this.localeCaption.Text = "Temperature：";
            // 
            // localeEdit
            // 
            this.localeEdit.EditValue = "";
            this.localeEdit.Location = new System.Drawing.Point(127, 94);
            this.localeEdit.Name = "localeEdit";
            this.localeEdit.Properties.Appearance.Font = new System.Drawing.Font("PMingLiU", 9.75F);
            this.localeEdit.Properties.Appearance.Options.UseFont = true;
            this.localeEdit.Size = new System.Drawing.Size(145, 24);
            this.localeEdit.TabIndex = 3;
            // 
            // groupCaption
            // 
            this.groupCaption.Appearance.Font = new System.Drawing.Font("PMingLiU", 10F);
            this.groupCaption.Appearance.ForeColor = System.Drawing.Color.Black;
            this.groupCaption.Appearance.Options.UseFont = true;
            this.groupCaption.Appearance.Options.UseForeColor = true;
            this.groupCaption.Location = new System.Drawing.Point(13, 56);
            this.groupCaption.Name = "groupCaption";
            this.groupCaption.Size = new System.Drawing.Size(98, 17);
            this.groupCaption.TabIndex = 0;
            this.groupCaption.Text = "Storage Rate：";
            // 
            // groupEdit
            // 
            this.groupEdit.EditValue = "";
            this.groupEdit.Location = new System.Drawing.Point(127, 52);
            this.groupEdit.Name = "groupEdit";
            this.groupEdit.Properties.Appearance.Font = new System.Drawing.Font("PMingLiU", 9.75F);
            this.groupEdit.Properties.Appearance.Options.UseFont = true;
            this.groupEdit.Size = new System.Drawing.Size(154, 24);
            this.groupEdit.TabIndex = 1;
            // 
            // valueEdit
            // 
            this.valueEdit.EditValue = "";
            this.valueEdit.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.valueEdit.Location = new System.Drawing.Point(136, 11);
            this.valueEdit.Name = "valueEdit";
            this.valueEdit.Properties.Appearance.Font = new System.Drawing.Font("PMingLiU", 9.75F);
            this.valueEdit.Properties.Appearance.Options.UseFont = true;
            this.valueEdit.Size = new System.Drawing.Size(84, 24);
            this.valueEdit.TabIndex = 7;
            // 
            // valueCaption
            // 
            this.valueCaption.Appearance.Font = new System.Drawing.Font("PMingLiU", 10F);
            this.valueCaption.Appearance.ForeColor = System.Drawing.Color.Black;
            this.valueCaption.Appearance.Options.UseFont = true;
            this.valueCaption.Appearance.Options.UseForeColor = true;
            this.valueCaption.Location = new System.Drawing.Point(13, 14);
            this.valueCaption.Name = "valueCaption";
            this.valueCaption.Size = new System.Drawing.Size(112, 17);
            this.valueCaption.TabIndex = 6;
            this.valueCaption.Text = "file backup name：";
            // 
            // headerPanel
            // 
            this.headerPanel.Controls.Add(this.kindCaption);
            this.headerPanel.Controls.Add(this.keyCaption);
            this.headerPanel.Controls.Add(this.keyEdit);
            this.headerPanel.Controls.Add(this.kindComboBox);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.Size = new System.Drawing.Size(396, 36);
            this.headerPanel.TabIndex = 10;
            // 
            // kindCaption
            // 
            this.kindCaption.Appearance.Font = new System.Drawing.Font("PMingLiU", 10F);
            this.kindCaption.Appearance.ForeColor = System.Drawing.Color.Black;
            this.kindCaption.Appearance.Options.UseFont = true;
            this.kindCaption.Appearance.Options.UseForeColor = true;
            this.kindCaption.Location = new System.Drawing.Point(13, 57);
            this.kindCaption.Name = "kindCaption";
            this.kindCaption.Size = new System.Drawing.Size(26, 17);
            this.kindCaption.TabIndex = 6;
            this.kindCaption.Text = "File：";
            // 
            // keyCaption
            // 
            this.keyCaption.Appearance.Font = new System.Drawing.Font("PMingLiU", 10F);
            this.keyCaption.Appearance.ForeColor = System.Drawing.Color.Black;
            this.keyCaption.Appearance.Options.UseFont = true;
            this.keyCaption.Appearance.Options.UseForeColor = true;
            this.keyCaption.Location = new System.Drawing.Point(13, 14);
            this.keyCaption.Name = "keyCaption";
            this.keyCaption.Size = new System.Drawing.Size(98, 17);
            this.keyCaption.TabIndex = 0;
            this.keyCaption.Text = "Data Record Ｕnit：";
            // 
            // keyEdit
            // 
            this.keyEdit.EditValue = "";
            this.keyEdit.Location = new System.Drawing.Point(136, 11);
            this.keyEdit.Name = "keyEdit";
            this.keyEdit.Properties.Appearance.Font = new System.Drawing.Font("PMingLiU", 9.75F);
            this.keyEdit.Properties.Appearance.Options.UseFont = true;
            this.keyEdit.Size = new System.Drawing.Size(156, 24);
            this.keyEdit.TabIndex = 1;
            // 
            // kindComboBox
            // 
            this.kindComboBox.Location = new System.Drawing.Point(136, 54);
            this.kindComboBox.Name = "kindComboBox";
            this.kindComboBox.Properties.Appearance.Font = new System.Drawing.Font("PMingLiU", 9.75F);
            this.kindComboBox.Properties.Appearance.Options.UseFont = true;
            this.kindComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.kindComboBox.Properties.DropDownItemHeight = 20;
            this.kindComboBox.Size = new System.Drawing.Size(113, 24);
            this.kindComboBox.TabIndex = 4;
            this.kindComboBox.SelectedIndexChanged += KindComboBox_SelectedIndexChanged;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.bottomPanel.Controls.Add(this.buttonPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 251);
            this.bottomPanel.Margin = new System.Windows.Forms.Padding(0);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.bottomPanel.Size = new System.Drawing.Size(404, 40);
            this.bottomPanel.TabIndex = 9;
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(204)))), ((int)(((byte)(255)))));
            this.buttonPanel.Controls.Add(this.okLink);
            this.buttonPanel.Controls.Add(this.separatorPanel);
            this.buttonPanel.Controls.Add(this.cancelLink);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonPanel.Location = new System.Drawing.Point(0, 2);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.buttonPanel.Size = new System.Drawing.Size(404, 38);
            this.buttonPanel.TabIndex = 8;
            // 
            // okLink
            // 
            this.okLink.Appearance.Font = new System.Drawing.Font("PMingLiU", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.okLink.Appearance.ForeColor = System.Drawing.Color.White;
            this.okLink.Appearance.Options.UseFont = true;
            this.okLink.Appearance.Options.UseForeColor = true;
            this.okLink.AppearanceDisabled.Font = new System.Drawing.Font("PMingLiU", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.okLink.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.okLink.AppearanceDisabled.Options.UseFont = true;
            this.okLink.AppearanceDisabled.Options.UseForeColor = true;
            this.okLink.AppearanceHovered.Font = new System.Drawing.Font("PMingLiU", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.okLink.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(255)))), ((int)(((byte)(178)))));
            this.okLink.AppearanceHovered.Options.UseFont = true;
            this.okLink.AppearanceHovered.Options.UseForeColor = true;
            this.okLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.okLink.Dock = System.Windows.Forms.DockStyle.Left;
            this.okLink.Location = new System.Drawing.Point(4, 3);
            this.okLink.Name = "okLink";
            this.okLink.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.okLink.Size = new System.Drawing.Size(60, 32);
            this.okLink.TabIndex = 6;
            this.okLink.Text = "OK";
            this.okLink.Click += OkLink_Click;
            // 
            // separatorPanel
            // 
            this.separatorPanel.BackColor = System.Drawing.Color.White;
            this.separatorPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.separatorPanel.Location = new System.Drawing.Point(344, 3);
            this.separatorPanel.Margin = new System.Windows.Forms.Padding(0);
            this.separatorPanel.Name = "separatorPanel";
            this.separatorPanel.Size = new System.Drawing.Size(2, 32);
            this.separatorPanel.TabIndex = 7;
            // 
            // cancelLink
            // 
            this.cancelLink.Appearance.Font = new System.Drawing.Font("PMingLiU", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.cancelLink.Appearance.ForeColor = System.Drawing.Color.White;
            this.cancelLink.Appearance.Options.UseFont = true;
            this.cancelLink.Appearance.Options.UseForeColor = true;
            this.cancelLink.AppearanceDisabled.Font = new System.Drawing.Font("PMingLiU", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.cancelLink.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.cancelLink.AppearanceDisabled.Options.UseFont = true;
            this.cancelLink.AppearanceDisabled.Options.UseForeColor = true;
            this.cancelLink.AppearanceHovered.Font = new System.Drawing.Font("PMingLiU", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))));
            this.cancelLink.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(77)))), ((int)(((byte)(255)))), ((int)(((byte)(178)))));
            this.cancelLink.AppearanceHovered.Options.UseFont = true;
            this.cancelLink.AppearanceHovered.Options.UseForeColor = true;
            this.cancelLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelLink.Dock = System.Windows.Forms.DockStyle.Right;
            this.cancelLink.Location = new System.Drawing.Point(346, 3);
            this.cancelLink.Name = "cancelLink";
            this.cancelLink.Padding = new System.Windows.Forms.Padding(5, 5, 5, 5);
            this.cancelLink.Size = new System.Drawing.Size(54, 32);
            this.cancelLink.TabIndex = 5;
            this.cancelLink.Text = "Cancel";
            this.cancelLink.Click += CancelLink_Click;
            // 
            // PageEditDialog
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(404, 291);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.bottomPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "TemperatureControlledUnitForm";
            this.Text = "Temperature Controlled Unit";
            this.contentPanel.ResumeLayout(false);
            this.innerPanel.ResumeLayout(false);
            this.pathPanel.ResumeLayout(false);
            this.pathPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pathEdit.Properties)).EndInit();
            this.detailPanel.ResumeLayout(false);
            this.detailPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.labelEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.localeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueEdit.Properties)).EndInit();
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.keyEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.kindComboBox.Properties)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.buttonPanel.ResumeLayout(false);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel buttonPanel;
        private HoverLinkLabel okLink;
        private System.Windows.Forms.Panel separatorPanel;
        private HoverLinkLabel cancelLink;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Panel innerPanel;
        private System.Windows.Forms.Panel headerPanel;
        private DevExpress.XtraEditors.TextEdit keyEdit;
        private DevExpress.XtraEditors.LabelControl valueCaption;
        private DevExpress.XtraEditors.LabelControl keyCaption;
        private DevExpress.XtraEditors.TextEdit valueEdit;
        private DevExpress.XtraEditors.TextEdit groupEdit;
        private DevExpress.XtraEditors.LabelControl groupCaption;
        private DevExpress.XtraEditors.LabelControl localeCaption;
        private DevExpress.XtraEditors.TextEdit localeEdit;
        private DevExpress.XtraEditors.LabelControl labelCaption;
        /// <summary>
        /// The kind list in this combo box is filled by FillFields, not here.
        /// </summary>
        private OwnerDrawImageComboBox kindComboBox;
        private System.Windows.Forms.Panel pathPanel;
        private DevExpress.XtraEditors.LabelControl pathCaption;
        private DevExpress.XtraEditors.TextEdit pathEdit;
        private System.Windows.Forms.Panel detailPanel;
        private DevExpress.XtraEditors.LabelControl kindCaption;
        private DevExpress.XtraEditors.SpinEdit labelEdit;
    }
}
