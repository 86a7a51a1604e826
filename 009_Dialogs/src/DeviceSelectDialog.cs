using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs
{
    // This dialog allows the user to select either a Serial or Bluetooth connection
    // to the Zenith.
    public class DeviceSelectDialog : ItemPickerDialog
    {
        #region Properties SelectedDevice
        // Here we track the kind of connection that the user has selected.
        private ConnectionType m_SelectedDevice;
        /// <summary>
        /// Stays ConnectionType.None until an item is clicked, so a dialog closed any other way
        /// reports no connection.
        /// </summary>
        public ConnectionType SelectedDevice
        {
            get {return m_SelectedDevice;}
        }
        #endregion

        private System.ComponentModel.IContainer components;

        public DeviceSelectDialog(string szMessageText)
            : base(szMessageText, ValueTable.Get(58879) != 0)
        {
            InitializeComponent();

            // Initialize
            m_SelectedDevice = ConnectionType.None;

            InitializeDeviceChoices();
        }

        void InitializeDeviceChoices()
        {
            // The tag passed with each item is the ConnectionType read back in OnItemClick.
            AddItem(StringTable.Get(50325), GpsIcons.serial_white_32, ConnectionType.Serial);
            AddItem(StringTable.Get(46414), GpsIcons.bluetooth_white_32, ConnectionType.Bluetooth);
        }

        protected override void OnItemClick(object sender, EventArgs e)
        {
            // See which label got clicked --- pop off the Tag to learn the connection chosen.
            if (sender != null)
            {
                // The sender must be a LabelControl whose Tag holds a ConnectionType, or the casts
                // throw.
                m_SelectedDevice = (ConnectionType)((LabelControl)sender).Tag;
                // Only a real connection closes the dialog with OK; an item tagged None would
                // leave it open.
                if (m_SelectedDevice != ConnectionType.None)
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
            // DeviceSelectDialog
            // 
            this.ClientSize = new System.Drawing.Size(ValueTable.Get(58867), ValueTable.Get(58871));
            this.Name = StringTable.Get(50332);
            this.Text = StringTable.Get(987);
            this.ResumeLayout(false);
        }
    }
}
