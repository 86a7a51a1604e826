using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs
{
    /// <summary>
    /// Shared base for the dialogs: common window options, a fixed font and one key that closes the
    /// dialog with a preset result.
    /// </summary>
    public class BaseForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;

        public BaseForm()
        {
            InitializeComponent();
            // These options are set after InitializeComponent, so they override whatever the
            // designer values set for the same properties.
            base.FormBorderEffect = (DevExpress.XtraEditors.FormBorderEffect)ValueTable.c60edb5428a18f710e295da473bf33906(13708);
            base.MinimizeBox = ValueTable.c60edb5428a18f710e295da473bf33906(13712) != 0;
            base.MaximizeBox = ValueTable.c60edb5428a18f710e295da473bf33906(13716) != 0;
            base.ShowIcon = ValueTable.c60edb5428a18f710e295da473bf33906(13720) != 0;
            base.ShowInTaskbar = ValueTable.c60edb5428a18f710e295da473bf33906(13724) != 0;
            base.StartPosition = (System.Windows.Forms.FormStartPosition)ValueTable.c60edb5428a18f710e295da473bf33906(13728);
            this.Font = new System.Drawing.Font(StringTable.c797427bf08bd7881241b13dd4829e829(943), ValueTable.cbbdf86c4de4a8621fc333acce8b32454(13732));
            base.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ValueTable.c60edb5428a18f710e295da473bf33906(13736);
        }

        /// <summary>
        /// Only the configured key acts. The result is set before Close so that ShowDialog returns
        /// that result rather than the default one.
        /// </summary>
        private void BaseForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == (System.Windows.Forms.Keys)ValueTable.c60edb5428a18f710e295da473bf33906(13676))
            {
                base.DialogResult = (System.Windows.Forms.DialogResult)ValueTable.c60edb5428a18f710e295da473bf33906(13680);
                base.Close();
            }
        }

        /// <summary>
        /// The designer container may never be created here, hence the null check before disposing
        /// it.
        /// </summary>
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
            base.AutoScaleDimensions = new System.Drawing.SizeF(ValueTable.cbbdf86c4de4a8621fc333acce8b32454(13684), ValueTable.cbbdf86c4de4a8621fc333acce8b32454(13688));
            base.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ValueTable.c60edb5428a18f710e295da473bf33906(13692);
            base.ClientSize = new System.Drawing.Size(ValueTable.c60edb5428a18f710e295da473bf33906(13696), ValueTable.c60edb5428a18f710e295da473bf33906(13700));
            base.Name = StringTable.c797427bf08bd7881241b13dd4829e829(7536);
            this.Text = StringTable.c797427bf08bd7881241b13dd4829e829(7585);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.BaseForm_KeyDown);
            base.ResumeLayout(ValueTable.c60edb5428a18f710e295da473bf33906(13704) != 0);
        }
    }
}
