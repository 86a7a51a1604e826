using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs
{
    // This dialog allows the user to select the user mode to work in.
    public class OptionSelectDialog : ItemPickerDialog
    {
		#region Properties SelectedOption
		// Here we track the option that the user has selected.
		private ErrorKind m_SelectedSDOption;
		/// <summary>
		/// Stays ErrorKind.None unless an item is clicked, so callers should check it as well as
		/// the dialog result.
		/// </summary>
		public ErrorKind SelectedOption 
		{
			get {return m_SelectedSDOption;}
		}
		#endregion        

        private System.ComponentModel.IContainer components;
        
        public OptionSelectDialog(string szMessageText)
            : base(szMessageText, false)
        {
			InitializeComponent();

            // Initialize
            m_SelectedSDOption = ErrorKind.None;

            InitializeOptionChoices();
        }

        void InitializeOptionChoices()
        {
            // Only one option is offered; its ErrorKind tag is what OnItemClick reads back.
            AddItem(StringTable.Get(50381), GpsIcons.ZM06, ErrorKind.New);
        }

		protected override void OnItemClick(object sender, EventArgs e)
		{
			// See which label got clicked --- pop off the Tag to learn the option chosen.
			if (sender != null)
			{
				// The clicked label's Tag must hold an ErrorKind, or the cast throws.
				m_SelectedSDOption = (ErrorKind)((LabelControl)sender).Tag;
				// An item tagged None is ignored and leaves the dialog open.
				if (m_SelectedSDOption != ErrorKind.None)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // OptionSelectDialog
            // 
            this.ClientSize = new System.Drawing.Size(ValueTable.Get(58895), ValueTable.Get(58899));
            this.Name = StringTable.Get(50414);
            this.Text = "Select User-Mode:";
            this.ResumeLayout(false);
        }
    }
}
