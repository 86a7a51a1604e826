using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace Dialogs
{
    /// <summary>
    /// Wait dialog built on BaseForm, so it inherits the shared window options and the key that
    /// closes it with a result.
    /// </summary>
    public class ProgressForm : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private System.Windows.Forms.Timer timer;

        public ProgressForm()
        {
            InitializeComponent();
            this.timer.Enabled = ValueTable.c60edb5428a18f710e295da473bf33906(13672) != 0;
        }

        public void SetCaption(string caption, string description)
        {
            this.progressPanel.Caption = caption;
            this.progressPanel.Description = description;
        }

        /// <summary>
        /// Pumps pending messages on each tick so the dialog keeps repainting and animating while
        /// the caller holds the UI thread. A tick from another thread is marshalled back to the
        /// form's thread first.
        /// </summary>
        private void Timer_Tick(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => Application.DoEvents()));
                return;
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Stops the timer on close so no tick pumps messages for a form that is going away.
        /// </summary>
        private void ProgressForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.timer.Enabled = ValueTable.c60edb5428a18f710e295da473bf33906(13560) != 0;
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
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            base.SuspendLayout();

            this.timer.Interval = ValueTable.c60edb5428a18f710e295da473bf33906(13564);
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Font = new System.Drawing.Font(StringTable.c797427bf08bd7881241b13dd4829e829(943), ValueTable.cbbdf86c4de4a8621fc333acce8b32454(13568));
            this.progressPanel.Appearance.ForeColor = System.Drawing.Color.FromArgb(ValueTable.c60edb5428a18f710e295da473bf33906(13572), ValueTable.c60edb5428a18f710e295da473bf33906(13576), ValueTable.c60edb5428a18f710e295da473bf33906(13580));
            this.progressPanel.Appearance.Options.UseBackColor = ValueTable.c60edb5428a18f710e295da473bf33906(13584) != 0;
            this.progressPanel.Appearance.Options.UseFont = ValueTable.c60edb5428a18f710e295da473bf33906(13588) != 0;
            this.progressPanel.Appearance.Options.UseForeColor = ValueTable.c60edb5428a18f710e295da473bf33906(13592) != 0;
            this.progressPanel.BarAnimationElementThickness = ValueTable.c60edb5428a18f710e295da473bf33906(13596);
            this.progressPanel.ContentAlignment = (System.Drawing.ContentAlignment)ValueTable.c60edb5428a18f710e295da473bf33906(13600);
            this.progressPanel.Dock = (System.Windows.Forms.DockStyle)ValueTable.c60edb5428a18f710e295da473bf33906(13604);
            this.progressPanel.Location = new System.Drawing.Point(ValueTable.c60edb5428a18f710e295da473bf33906(13608), ValueTable.c60edb5428a18f710e295da473bf33906(13612));
            this.progressPanel.Name = StringTable.c797427bf08bd7881241b13dd4829e829(7441);
            this.progressPanel.Size = new System.Drawing.Size(ValueTable.c60edb5428a18f710e295da473bf33906(13616), ValueTable.c60edb5428a18f710e295da473bf33906(13620));
            this.progressPanel.TabIndex = ValueTable.c60edb5428a18f710e295da473bf33906(13624);
            this.progressPanel.WaitAnimationType = (DevExpress.Utils.Animation.WaitingAnimatorType)ValueTable.c60edb5428a18f710e295da473bf33906(13628);
            base.Appearance.Options.UseFont = ValueTable.c60edb5428a18f710e295da473bf33906(13632) != 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(ValueTable.cbbdf86c4de4a8621fc333acce8b32454(13636), ValueTable.cbbdf86c4de4a8621fc333acce8b32454(13640));
            base.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ValueTable.c60edb5428a18f710e295da473bf33906(13644);
            base.ClientSize = new System.Drawing.Size(ValueTable.c60edb5428a18f710e295da473bf33906(13648), ValueTable.c60edb5428a18f710e295da473bf33906(13652));
            base.Controls.Add(this.progressPanel);
            base.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)ValueTable.c60edb5428a18f710e295da473bf33906(13656);
            base.Name = StringTable.c797427bf08bd7881241b13dd4829e829(7464);
            base.Opacity = ValueTable.c433c2be4249630bc19be8be352d14a8b(13660);
            this.Text = StringTable.c797427bf08bd7881241b13dd4829e829(7501);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressForm_FormClosing);
            base.ResumeLayout(ValueTable.c60edb5428a18f710e295da473bf33906(13668) != 0);
        }
    }
}
