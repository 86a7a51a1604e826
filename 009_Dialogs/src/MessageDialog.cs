/*
 * Builds and shows a modal message box on a DevExpress form. The constructor loads the button
 * captions, picks an icon from the message kind and a width from the message length, and then
 * hides the buttons that kind does not use. Each button click stores a DialogResult and closes the
 * form, and KeyDown closes it from the keyboard for every kind except Question. Info, Error and
 * Critical dialogs are shown modally inside the constructor, while Question and Warning dialogs
 * are only built and not shown here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Dialogs
{
	public class MessageDialog : BaseForm
	{
		public MessageDialog(IWin32Window owner, string message, MessageDialog.MessageKind kind)
		{
			this.InitializeComponent();
			// The caption array needs at least five entries, because indices 0, 1 and 4 are read
			// here and in InitButtonLanguage.
			this.buttonTexts = LineSplitter.Split(ValueTable.GetInt32(15340));
			this.InitButtonLanguage();
			this.messageKind = kind;
			base.KeyDown += this.MessageDialog_KeyDown;
			base.Text = Application.ProductName.ToUpper();
			this.lblMessage.Text = message;
			MessageDialog.MessageKind currentKind = this.messageKind;
			// Image indices follow the key names set in InitializeComponent: 0 error, 1
			// information, 2 question and 3 warning. Critical shares the question icon.
			if (currentKind == MessageDialog.MessageKind.Info)
			{
				this.pBoxIcon.Image = this.imgCollection.Images[1];
			}
			else if (currentKind == MessageDialog.MessageKind.Error)
			{
				this.pBoxIcon.Image = this.imgCollection.Images[0];
			}
			else if (currentKind == MessageDialog.MessageKind.Warning)
			{
				this.pBoxIcon.Image = this.imgCollection.Images[3];
			}
			else if (currentKind == MessageDialog.MessageKind.Question || currentKind == MessageDialog.MessageKind.Critical)
			{
				this.pBoxIcon.Image = this.imgCollection.Images[2];
			}
			// Thresholds are checked from largest down, so the first match wins. For example, a
			// 300-character message passes 241, which gives a width of 420 and 20 extra pixels of
			// height.
			int length = message.Length;
			if (length > 601)
			{
				base.Width = 540;
				base.Height += 180;
			}
			else if (length > 481)
			{
				base.Width = 500;
				base.Height += 120;
			}
			else if (length > 351)
			{
				base.Width = 460;
				base.Height += 60;
			}
			else if (length > 241)
			{
				base.Width = 420;
				base.Height += 20;
			}
			else if (length > 121)
			{
				base.Width = 340;
			}
			else if (length > 40)
			{
				base.Width = 295;
			}
			else
			{
				base.Width = 250;
			}
			// Kinds other than Question and Critical keep only btnYes, stretched across the button
			// panel with the OK caption, but clicking it still returns DialogResult.Yes. Question
			// hides OK, and Critical keeps all three buttons.
			if (this.messageKind != MessageDialog.MessageKind.Question && this.messageKind != MessageDialog.MessageKind.Critical)
			{
				this.panelYes.Visible = false;
				this.panelNo.Visible = false;
				this.btnNo.Visible = false;
				this.btnOK.Visible = false;
				this.btnYes.Text = this.buttonTexts[4];
				this.btnYes.Dock = DockStyle.Fill;
				this.btnYes.AutoSizeMode = LabelAutoSizeMode.None;
				this.btnYes.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
				this.btnYes.Padding = new Padding(1, 3, 1, 3);
			}
			else if (this.messageKind == MessageDialog.MessageKind.Question)
			{
				this.panelNo.Visible = false;
				this.btnOK.Visible = false;
			}
			if (this.messageKind != MessageDialog.MessageKind.Question && this.messageKind != MessageDialog.MessageKind.Warning)
			{
				DialogResult dialogResult = base.ShowDialog(owner);
			}
		}

		private void MessageDialog_KeyDown(object sender, KeyEventArgs e)
		{
			// Question dialogs ignore these keys, so the user has to click Yes or No to answer.
			if (this.messageKind != MessageDialog.MessageKind.Question && (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space))
			{
				base.Close();
			}
		}

		private void InitButtonLanguage()
		{
			this.btnYes.Text = this.buttonTexts[0];
			this.btnNo.Text = this.buttonTexts[1];
			this.btnOK.Text = this.buttonTexts[4];
		}

		private void btnYes_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Yes;
			base.Close();
		}

		private void btnNo_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.No;
			base.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
			base.Close();
		}

		/// <summary>
		/// Switching TopMost off, pumping pending messages and switching it back on makes the
		/// window re-enter the top-most order once it is first shown.
		/// </summary>
		private void MessageDialog_Shown(object sender, EventArgs e)
		{
			base.TopMost = false;
			Application.DoEvents();
			base.TopMost = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(MessageDialog));
			this.panelMain = new Panel();
			this.panelButtons = new Panel();
			this.btnYes = new LabelControl();
			this.panelYes = new Panel();
			this.btnNo = new LabelControl();
			this.panelNo = new Panel();
			this.btnOK = new LabelControl();
			this.pnlTitle = new Panel();
			this.lblMessage = new LabelControl();
			this.pnlCauseIcon = new Panel();
			this.pBoxIcon = new PictureBox();
			this.imgCollection = new ImageCollection(this.components);
			this.panelMain.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.pnlTitle.SuspendLayout();
			this.pnlCauseIcon.SuspendLayout();
			((ISupportInitialize)this.pBoxIcon).BeginInit();
			((ISupportInitialize)this.imgCollection).BeginInit();
			base.SuspendLayout();
			this.panelMain.BackColor = Color.FromArgb(0, 144, 166);
			this.panelMain.Controls.Add(this.panelButtons);
			this.panelMain.Dock = DockStyle.Left;
			this.panelMain.Location = new Point(0, 0);
			this.panelMain.Margin = new Padding(0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Padding = new Padding(8, 8, 4, 8);
			this.panelMain.Size = new Size(121, 153);
			this.panelMain.TabIndex = 0;
			this.panelButtons.BackColor = Color.FromArgb(229, 239, 255);
			this.panelButtons.Controls.Add(this.btnYes);
			this.panelButtons.Controls.Add(this.panelYes);
			this.panelButtons.Controls.Add(this.btnNo);
			this.panelButtons.Controls.Add(this.panelNo);
			this.panelButtons.Controls.Add(this.btnOK);
			this.panelButtons.Dock = DockStyle.Fill;
			this.panelButtons.Location = new Point(8, 8);
			this.panelButtons.Name = "PanelButtons";
			this.panelButtons.Padding = new Padding(4);
			this.panelButtons.Size = new Size(109, 137);
			this.panelButtons.TabIndex = 0;
			this.btnYes.Appearance.Font = new Font("맑은 고딕", 12f, FontStyle.Bold);
			this.btnYes.Appearance.ForeColor = Color.White;
			this.btnYes.Appearance.Options.UseFont = true;
			this.btnYes.Appearance.Options.UseForeColor = true;
			this.btnYes.AppearanceHovered.Font = new Font("맑은 고딕", 12f, FontStyle.Bold);
			this.btnYes.AppearanceHovered.ForeColor = Color.FromArgb(255, 192, 128);
			this.btnYes.AppearanceHovered.Options.UseFont = true;
			this.btnYes.AppearanceHovered.Options.UseForeColor = true;
			this.btnYes.Cursor = Cursors.Hand;
			this.btnYes.Dock = DockStyle.Top;
			this.btnYes.Location = new Point(4, 122);
			this.btnYes.Name = "btn_Yes";
			this.btnYes.Padding = new Padding(1, 3, 1, 3);
			this.btnYes.Size = new Size(101, 25);
			this.btnYes.TabIndex = 7;
			this.btnYes.Text = "Yes";
			this.btnYes.Click += this.btnYes_Click;
			this.panelYes.BackColor = Color.White;
			this.panelYes.Dock = DockStyle.Top;
			this.panelYes.Location = new Point(4, 117);
			this.panelYes.Margin = new Padding(0);
			this.panelYes.Name = "panelYes";
			this.panelYes.Size = new Size(101, 5);
			this.panelYes.TabIndex = 4;
			this.btnNo.Appearance.Font = new Font("맑은 고딕", 12f, FontStyle.Bold);
			this.btnNo.Appearance.ForeColor = Color.White;
			this.btnNo.Appearance.Options.UseFont = true;
			this.btnNo.Appearance.Options.UseForeColor = true;
			this.btnNo.AppearanceHovered.Font = new Font("맑은 고딕", 12f, FontStyle.Bold);
			this.btnNo.AppearanceHovered.ForeColor = Color.FromArgb(255, 192, 128);
			this.btnNo.AppearanceHovered.Options.UseFont = true;
			this.btnNo.AppearanceHovered.Options.UseForeColor = true;
			this.btnNo.Cursor = Cursors.Hand;
			this.btnNo.Dock = DockStyle.Top;
			this.btnNo.Location = new Point(4, 92);
			this.btnNo.Name = "btn_No";
			this.btnNo.Padding = new Padding(1, 3, 1, 3);
			this.btnNo.Size = new Size(101, 25);
			this.btnNo.TabIndex = 6;
			this.btnNo.Text = "No";
			this.btnNo.Click += this.btnNo_Click;
			this.panelNo.BackColor = Color.White;
			this.panelNo.Dock = DockStyle.Top;
			this.panelNo.Location = new Point(4, 87);
			this.panelNo.Margin = new Padding(0);
			this.panelNo.Name = "panelNo";
			this.panelNo.Size = new Size(101, 5);
			this.panelNo.TabIndex = 3;
			this.btnOK.Appearance.Font = new Font("맑은 고딕", 12f, FontStyle.Bold);
			this.btnOK.Appearance.ForeColor = Color.White;
			this.btnOK.Appearance.Options.UseFont = true;
			this.btnOK.Appearance.Options.UseForeColor = true;
			this.btnOK.AppearanceHovered.Font = new Font("맑은 고딕", 12f, FontStyle.Bold);
			this.btnOK.AppearanceHovered.ForeColor = Color.FromArgb(255, 192, 128);
			this.btnOK.AppearanceHovered.Options.UseFont = true;
			this.btnOK.AppearanceHovered.Options.UseForeColor = true;
			this.btnOK.Cursor = Cursors.Hand;
			this.btnOK.Dock = DockStyle.Top;
			this.btnOK.Location = new Point(4, 62);
			this.btnOK.Name = "btn_OK";
			this.btnOK.Padding = new Padding(1, 3, 1, 3);
			this.btnOK.Size = new Size(101, 25);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.Click += this.btnOK_Click;
			this.pnlTitle.Controls.Add(this.lblMessage);
			this.pnlTitle.Controls.Add(this.pnlCauseIcon);
			this.pnlTitle.Dock = DockStyle.Fill;
			this.pnlTitle.Location = new Point(121, 0);
			this.pnlTitle.Name = "pnlTitle";
			this.pnlTitle.Size = new Size(418, 153);
			this.pnlTitle.TabIndex = 1;
			this.lblMessage.Appearance.Font = new Font("맑은 고딕", 12f, FontStyle.Bold);
			this.lblMessage.Appearance.ForeColor = Color.White;
			this.lblMessage.Appearance.Options.UseFont = true;
			this.lblMessage.Appearance.Options.UseForeColor = true;
			this.lblMessage.Appearance.Options.UseTextOptions = true;
			this.lblMessage.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.lblMessage.Appearance.TextOptions.Trimming = Trimming.Character;
			this.lblMessage.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			this.lblMessage.Appearance.TextOptions.WordWrap = WordWrap.Wrap;
			this.lblMessage.AppearanceHovered.Font = new Font("맑은 고딕", 12f, FontStyle.Bold);
			this.lblMessage.AppearanceHovered.Options.UseFont = true;
			this.lblMessage.AutoSizeMode = LabelAutoSizeMode.None;
			this.lblMessage.Cursor = Cursors.Default;
			this.lblMessage.Dock = DockStyle.Fill;
			this.lblMessage.Location = new Point(165, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Padding = new Padding(16, 16, 12, 16);
			this.lblMessage.Size = new Size(253, 153);
			this.lblMessage.TabIndex = 1;
			this.lblMessage.Text = "Message";
			this.pnlCauseIcon.Controls.Add(this.pBoxIcon);
			this.pnlCauseIcon.Dock = DockStyle.Left;
			this.pnlCauseIcon.Location = new Point(0, 0);
			this.pnlCauseIcon.Name = "pnlCauseIcon";
			this.pnlCauseIcon.Size = new Size(165, 153);
			this.pnlCauseIcon.TabIndex = 0;
			this.pBoxIcon.Location = new Point(26, 53);
			this.pBoxIcon.Name = "pBoxIcon";
			this.pBoxIcon.Size = new Size(46, 46);
			this.pBoxIcon.TabIndex = 0;
			this.pBoxIcon.TabStop = false;
			this.imgCollection.ImageSize = new Size(50, 50);
			this.imgCollection.ImageStream = (ImageCollectionStreamer)componentResourceManager.GetObject("imgCollection.ImageStream");
			this.imgCollection.Images.SetKeyName(0, "error_icon_50dp.png");
			this.imgCollection.Images.SetKeyName(1, "information_icon_50dp.png");
			this.imgCollection.Images.SetKeyName(2, "question_icon_50dp.png");
			this.imgCollection.Images.SetKeyName(3, "warning_icon_50dp.png");
			base.Appearance.Options.UseFont = true;
			base.AutoScaleMode = AutoScaleMode.None;
			base.ClientSize = new Size(539, 153);
			base.Controls.Add(this.pnlTitle);
			base.Controls.Add(this.panelMain);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.Name = "ImportantMessageBox";
			this.Text = "Message";
			this.Shown += this.MessageDialog_Shown;
			this.panelMain.ResumeLayout(false);
			this.panelButtons.ResumeLayout(false);
			this.panelButtons.PerformLayout();
			this.pnlTitle.ResumeLayout(false);
			this.pnlCauseIcon.ResumeLayout(false);
			((ISupportInitialize)this.pBoxIcon).EndInit();
			((ISupportInitialize)this.imgCollection).EndInit();
			base.ResumeLayout(false);
		}

		private MessageDialog.MessageKind messageKind;

		private string[] buttonTexts;

		private IContainer components;

		private Panel panelMain;

		private LabelControl btnYes;

		private LabelControl btnNo;

		private Panel panelYes;

		private Panel pnlTitle;

		private LabelControl lblMessage;

		private Panel pnlCauseIcon;

		private PictureBox pBoxIcon;

		private ImageCollection imgCollection;

		private Panel panelButtons;

		private Panel panelNo;

		private LabelControl btnOK;

		/// <summary>
		/// Information and YesNo are aliases with the same values as Info and Question, so every
		/// comparison above treats them alike.
		/// </summary>
		public enum MessageKind
		{
			Info,
			Warning,
			Error,
			Question,
			Critical,
			Information = Info,
			YesNo = Question
		}
	}
}
