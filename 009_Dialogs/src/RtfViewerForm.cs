using System;
using System.IO;
using System.Windows.Forms;

namespace Dialogs
{
    /// <summary>
    /// Shows the release notes of an update and asks whether to install it: Yes or No.
    /// </summary>
    public class RtfViewerForm : BaseForm
    {
        private readonly RichTextBox notesBox = new RichTextBox();
        private readonly Button btnYes = new Button();
        private readonly Button btnNo = new Button();
        private readonly FlowLayoutPanel panelButtons = new FlowLayoutPanel();

        /// <summary>
        /// The notes are those of the given language; the buttons take the message dialog's
        /// Yes and No texts.
        /// </summary>
        public RtfViewerForm(string language)
        {
            string[] buttonTexts = LineSplitter.Split(ValueTable.GetInt32(15340));
            notesBox.Dock = DockStyle.Fill;
            notesBox.ReadOnly = true;
            btnYes.Text = buttonTexts[0];
            btnYes.DialogResult = DialogResult.Yes;
            btnNo.Text = buttonTexts[1];
            btnNo.DialogResult = DialogResult.No;
            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.FlowDirection = FlowDirection.RightToLeft;
            panelButtons.AutoSize = true;
            panelButtons.Controls.Add(btnNo);
            panelButtons.Controls.Add(btnYes);
            Controls.Add(notesBox);
            Controls.Add(panelButtons);
            ClientSize = new System.Drawing.Size(480, 360);
        }

        /// <summary>
        /// The caption names the version; without notes the box stays empty.
        /// </summary>
        public void LoadRtf(string caption, Version version, MemoryStream notes)
        {
            Text = caption + " " + version;
            if (notes != null)
            {
                notesBox.LoadFile(notes, RichTextBoxStreamType.RichText);
            }
        }
    }
}
