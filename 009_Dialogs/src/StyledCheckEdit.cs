using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs {
    /// <summary>
    /// Check box with a fixed check style and background colour, and black text.
    /// </summary>
    [ToolboxItem(true)]
    class StyledCheckEdit : CheckEdit {
        public StyledCheckEdit() {
            Properties.CheckStyle = (DevExpress.XtraEditors.Controls.CheckStyles)ValueTable.c60edb5428a18f710e295da473bf33906(14412);
            BackColor = Color.FromArgb(ValueTable.c60edb5428a18f710e295da473bf33906(14416), ValueTable.c60edb5428a18f710e295da473bf33906(14420), ValueTable.c60edb5428a18f710e295da473bf33906(14424));
            ForeColor = Color.Black;
        }
    }
}
