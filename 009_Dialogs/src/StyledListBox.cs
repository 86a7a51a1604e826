/*
 * Gives a DevExpress list box a fixed back color built from three ValueTable components at
 * construction.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;

namespace Dialogs {
    [ToolboxItem(true)]
    class StyledListBox : ListBoxControl {
        public StyledListBox() {
            BackColor = Color.FromArgb(ValueTable.GetInt32(14572), ValueTable.GetInt32(14576), ValueTable.GetInt32(14580));
        }
    }
}
