/*
 * A borderless password dialog: it closes with OK only when the trimmed input equals a fixed
 * constant, and otherwise shows an error and stays open. The constructor builds the controls,
 * loads the localized lines once, then fills the labels by index and sets the title. F1 or the OK
 * label confirms, and Escape or the cancel label cancels, whether the keys come from the form or
 * from the password box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Dialogs {
    /// <summary>
    /// 老板密码窗体
    /// </summary>
    public class LoginForm : BaseForm {
        /// <summary>
        /// Compared against the trimmed input in OnConfirm.
        /// </summary>
        private const string BossPassword = "<BOSS_PASSWORD>";

        /// <summary>
        /// Filled once in the constructor; ApplyLanguage and the error path in OnConfirm index into
        /// it.
        /// </summary>
        private string[] languageTexts;

        public LoginForm() {
            InitializeComponent();
            KeyDown += Form_KeyDown;

            // Must run before ApplyLanguage, which reads languageTexts by index.
            languageTexts = LineSplitter.GetLines(ValueTable.GetInt32(13556));
            ApplyLanguage();
            ApplyTitle();
        }

        /// <summary>
        /// 画面多语言
        /// </summary>
        private void ApplyLanguage() {
            labOPInfo.Text = languageTexts[ValueTable.GetInt32(13056)];
            labCancel.Text = languageTexts[ValueTable.GetInt32(13060)];
            labOK.Text = languageTexts[ValueTable.GetInt32(13064)];
        }

        private void ApplyTitle() {
            // Replaces the designer's title with the upper-cased product name.
            Text = Application.ProductName.ToUpper();
        }

        public string Password {
            get => txt_Password.Text;
            set => txt_Password.Text = value;
        }

        private void Form_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.F1) {
                // Null arguments are passed because neither handler reads sender or e.
                OnConfirm(null, null);
            } else if (e.KeyCode == Keys.Escape) {
                OnCancel(null, null);
            }
        }

        private void OnConfirm(object sender, EventArgs e) {
            // Trim drops only leading and trailing whitespace; string == compares ordinally and is
            // case-sensitive.
            if (txt_Password.Text.Trim() == BossPassword) {
                DialogResult = DialogResult.OK;
                Close();
            }
            else {
                // The dialog stays open and DialogResult is left unchanged, so the user can retry.
                new MessageDialog(null, languageTexts[ValueTable.GetInt32(13080)], MessageDialog.MessageKind.Error);
            }
        }

        private void OnCancel(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void txt_Password_KeyDown(object sender, KeyEventArgs e) {
            // Routes the text box's key presses through the same F1/Escape handling.
            Form_KeyDown(sender, e);
        }

        #region Designer
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        private Panel panelControl3;
        private LabelControl labCancel;
        private LabelControl labOK;
        private Panel panelControl8;
        private Panel panelControl1;
        private LabelControl labOPInfo;
        private ImageCollection img;
        private Panel panelControl2;
        private DevExpress.XtraEditors.TextEdit txt_Password;

        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.img = new ImageCollection(this.components);
            this.panelControl1 = new System.Windows.Forms.Panel();
            this.txt_Password = new DevExpress.XtraEditors.TextEdit();
            this.labOPInfo = new LabelControl();
            this.panelControl3 = new System.Windows.Forms.Panel();
            this.panelControl2 = new System.Windows.Forms.Panel();
            this.labCancel = new LabelControl();
            this.panelControl8 = new System.Windows.Forms.Panel();
            this.labOK = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.img)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Password.Properties)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // img
            // 
            this.img.ImageSize = new System.Drawing.Size(137, 137);
            this.img.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icon.ImageStream")));
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.txt_Password);
            this.panelControl1.Controls.Add(this.labOPInfo);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(85, 62);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(246, 38);
            this.panelControl1.TabIndex = 2;
            // 
            // txt_Password
            // 
            this.txt_Password.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txt_Password.Location = new System.Drawing.Point(7, 8);
            this.txt_Password.Name = "txt_Password";
            this.txt_Password.Properties.Appearance.Font = new System.Drawing.Font("微软雅黑", 12.2F);
            this.txt_Password.Properties.Appearance.Options.UseFont = true;
            this.txt_Password.Properties.PasswordChar = '*';
            this.txt_Password.Size = new System.Drawing.Size(237, 24);
            this.txt_Password.TabIndex = 4;
            this.txt_Password.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txt_Password_KeyDown);
            // 
            // labOPInfo
            // 
            this.labOPInfo.Appearance.Font = new System.Drawing.Font("微软雅黑", 13.8F, System.Drawing.FontStyle.Bold);
            this.labOPInfo.Appearance.ForeColor = System.Drawing.Color.White;
            this.labOPInfo.Appearance.Options.UseFont = true;
            this.labOPInfo.Appearance.Options.UseForeColor = true;
            this.labOPInfo.Appearance.Options.UseTextOptions = true;
            this.labOPInfo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labOPInfo.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.labOPInfo.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labOPInfo.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labOPInfo.AppearanceHovered.Font = new System.Drawing.Font("微软雅黑", 13.8F, System.Drawing.FontStyle.Bold);
            this.labOPInfo.AppearanceHovered.Options.UseFont = true;
            this.labOPInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.labOPInfo.Location = new System.Drawing.Point(100, 107);
            this.labOPInfo.Name = "labOPInfo";
            this.labOPInfo.Size = new System.Drawing.Size(232, 22);
            this.labOPInfo.TabIndex = 0;
            this.labOPInfo.Text = "管理员密码";
            // 
            // panelControl3
            // 
            this.panelControl3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(53)))), ((int)(((byte)(58)))));
            this.panelControl3.Controls.Add(this.panelControl2);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(5, 5);
            this.panelControl3.Margin = new System.Windows.Forms.Padding(3);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(2, 5, 2, 5);
            this.panelControl3.Size = new System.Drawing.Size(415, 57);
            this.panelControl3.TabIndex = 0;
            // 
            // panelControl2
            // 
            this.panelControl2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(33)))), ((int)(((byte)(36)))));
            this.panelControl2.Controls.Add(this.labCancel);
            this.panelControl2.Controls.Add(this.panelControl8);
            this.panelControl2.Controls.Add(this.labOK);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl2.Location = new System.Drawing.Point(2, 5);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Padding = new System.Windows.Forms.Padding(5);
            this.panelControl2.Size = new System.Drawing.Size(411, 45);
            this.panelControl2.TabIndex = 0;
            // 
            // labCancel
            // 
            this.labCancel.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Bold);
            this.labCancel.Appearance.ForeColor = System.Drawing.Color.White;
            this.labCancel.Appearance.Options.UseFont = true;
            this.labCancel.Appearance.Options.UseForeColor = true;
            this.labCancel.AppearanceHovered.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Bold);
            this.labCancel.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(227)))), ((int)(((byte)(201)))));
            this.labCancel.AppearanceHovered.Options.UseFont = true;
            this.labCancel.AppearanceHovered.Options.UseForeColor = true;
            this.labCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labCancel.Location = new System.Drawing.Point(257, 5);
            this.labCancel.Name = "labCancel";
            this.labCancel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.labCancel.Size = new System.Drawing.Size(65, 35);
            this.labCancel.TabIndex = 3;
            this.labCancel.Text = "取消（Esc）";
            this.labCancel.Click += new System.EventHandler(this.OnCancel);
            // 
            // panelControl8
            // 
            this.panelControl8.BackColor = System.Drawing.Color.White;
            this.panelControl8.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl8.Location = new System.Drawing.Point(48, 5);
            this.panelControl8.Margin = new System.Windows.Forms.Padding(0);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(1, 35);
            this.panelControl8.TabIndex = 0;
            // 
            // labOK
            // 
            this.labOK.Appearance.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Bold);
            this.labOK.Appearance.ForeColor = System.Drawing.Color.White;
            this.labOK.Appearance.Options.UseFont = true;
            this.labOK.Appearance.Options.UseForeColor = true;
            this.labOK.AppearanceHovered.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Bold);
            this.labOK.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(227)))), ((int)(((byte)(201)))));
            this.labOK.AppearanceHovered.Options.UseFont = true;
            this.labOK.AppearanceHovered.Options.UseForeColor = true;
            this.labOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labOK.Dock = System.Windows.Forms.DockStyle.Left;
            this.labOK.Location = new System.Drawing.Point(50, 5);
            this.labOK.Name = "labOK";
            this.labOK.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.labOK.Size = new System.Drawing.Size(65, 35);
            this.labOK.TabIndex = 2;
            this.labOK.Text = "确认（F1）";
            this.labOK.Click += new System.EventHandler(this.OnConfirm);
            // 
            // LoginForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(415, 112);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LoginForm";
            this.Text = "老板密码";
            ((System.ComponentModel.ISupportInitialize)(this.img)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txt_Password.Properties)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
