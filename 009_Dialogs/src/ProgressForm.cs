/*
 * Shows a DevExpress progress panel in a BaseForm, with the layout and appearance read entirely
 * from ValueTable and StringTable entries. Callers change the shown text through SetCaption. A
 * WinForms timer, enabled from a table value in the constructor, calls Application.DoEvents on
 * each tick to process pending window messages. On closing, the timer's enabled state is set from
 * another table value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace Dialogs
{
    public class ProgressForm : BaseForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private System.Windows.Forms.Timer timer;

        public ProgressForm()
        {
            InitializeComponent();
            this.timer.Enabled = ValueTable.GetInt32(13672) != 0;
        }

        public void SetCaption(string caption, string description)
        {
            this.progressPanel.Caption = caption;
            this.progressPanel.Description = description;
        }

        private void Timer_Tick(object sender, System.EventArgs e)
        {
            // If the tick arrives on another thread, the message pump is run on the form's UI
            // thread instead, and the method returns so DoEvents runs only once.
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => Application.DoEvents()));
                return;
            }
            Application.DoEvents();
        }

        private void ProgressForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            this.timer.Enabled = ValueTable.GetInt32(13560) != 0;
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

            this.timer.Interval = ValueTable.GetInt32(13564);
            this.timer.Tick += new System.EventHandler(this.Timer_Tick);
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Font = new System.Drawing.Font(StringTable.GetString(943), ValueTable.GetSingle(13568));
            this.progressPanel.Appearance.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt32(13572), ValueTable.GetInt32(13576), ValueTable.GetInt32(13580));
            this.progressPanel.Appearance.Options.UseBackColor = ValueTable.GetInt32(13584) != 0;
            this.progressPanel.Appearance.Options.UseFont = ValueTable.GetInt32(13588) != 0;
            this.progressPanel.Appearance.Options.UseForeColor = ValueTable.GetInt32(13592) != 0;
            this.progressPanel.BarAnimationElementThickness = ValueTable.GetInt32(13596);
            this.progressPanel.ContentAlignment = (System.Drawing.ContentAlignment)ValueTable.GetInt32(13600);
            this.progressPanel.Dock = (System.Windows.Forms.DockStyle)ValueTable.GetInt32(13604);
            this.progressPanel.Location = new System.Drawing.Point(ValueTable.GetInt32(13608), ValueTable.GetInt32(13612));
            this.progressPanel.Name = StringTable.GetString(7441);
            this.progressPanel.Size = new System.Drawing.Size(ValueTable.GetInt32(13616), ValueTable.GetInt32(13620));
            this.progressPanel.TabIndex = ValueTable.GetInt32(13624);
            this.progressPanel.WaitAnimationType = (DevExpress.Utils.Animation.WaitingAnimatorType)ValueTable.GetInt32(13628);
            base.Appearance.Options.UseFont = ValueTable.GetInt32(13632) != 0;
            base.AutoScaleDimensions = new System.Drawing.SizeF(ValueTable.GetSingle(13636), ValueTable.GetSingle(13640));
            base.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ValueTable.GetInt32(13644);
            base.ClientSize = new System.Drawing.Size(ValueTable.GetInt32(13648), ValueTable.GetInt32(13652));
            base.Controls.Add(this.progressPanel);
            base.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)ValueTable.GetInt32(13656);
            base.Name = StringTable.GetString(7464);
            base.Opacity = ValueTable.GetDouble(13660);
            this.Text = StringTable.GetString(7501);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProgressForm_FormClosing);
            base.ResumeLayout(ValueTable.GetInt32(13668) != 0);
        }
    }
}
