/*
 * A base DevExpress dialog form. InitializeComponent sets scaling, client size, name and caption
 * and wires the key handler; the constructor then sets the border effect, window buttons, taskbar
 * visibility, start position, font and scale mode from ValueTable and StringTable entries.
 * Pressing the configured key closes the form with a configured DialogResult.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs
{
    public class BaseForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;

        public BaseForm()
        {
            InitializeComponent();
            base.FormBorderEffect = (DevExpress.XtraEditors.FormBorderEffect)ValueTable.GetInt32(13708);
            base.MinimizeBox = ValueTable.GetInt32(13712) != 0;
            base.MaximizeBox = ValueTable.GetInt32(13716) != 0;
            base.ShowIcon = ValueTable.GetInt32(13720) != 0;
            base.ShowInTaskbar = ValueTable.GetInt32(13724) != 0;
            base.StartPosition = (System.Windows.Forms.FormStartPosition)ValueTable.GetInt32(13728);
            this.Font = new System.Drawing.Font(StringTable.GetString(943), ValueTable.GetSingle(13732));
            // AutoScaleMode was already set in InitializeComponent from a different table entry;
            // this later assignment is the one that stays in effect.
            base.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ValueTable.GetInt32(13736);
        }

        private void BaseForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Any other key is ignored and the form stays open.
            if (e.KeyCode == (System.Windows.Forms.Keys)ValueTable.GetInt32(13676))
            {
                base.DialogResult = (System.Windows.Forms.DialogResult)ValueTable.GetInt32(13680);
                base.Close();
            }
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
            base.SuspendLayout();
            base.AutoScaleDimensions = new System.Drawing.SizeF(ValueTable.GetSingle(13684), ValueTable.GetSingle(13688));
            base.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ValueTable.GetInt32(13692);
            base.ClientSize = new System.Drawing.Size(ValueTable.GetInt32(13696), ValueTable.GetInt32(13700));
            base.Name = StringTable.GetString(7536);
            this.Text = StringTable.GetString(7585);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BaseForm_KeyDown);
            base.ResumeLayout(ValueTable.GetInt32(13704) != 0);
        }
    }
}
