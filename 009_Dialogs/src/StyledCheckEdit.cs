/*
 * Sets a DevExpress check box's check style and back color from ValueTable at construction, with
 * black text, and leaves all other behavior to CheckEdit.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs {
    [ToolboxItem(true)]
    class StyledCheckEdit : CheckEdit {
        public StyledCheckEdit() {
            Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)ValueTable.GetInt32(14412);
            BackColor = Color.FromArgb(ValueTable.GetInt32(14416), ValueTable.GetInt32(14420), ValueTable.GetInt32(14424));
            ForeColor = Color.Black;
        }
    }
}
