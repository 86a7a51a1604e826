using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraTreeList;

namespace Dialogs {
    /// <summary>
    /// Read-only tree list with custom focused row colour, fixed row height and filtering, sorting
    /// and column moving switched off.
    /// </summary>
    [ToolboxItem(true)]
    class StyledTreeList : TreeList {
        public StyledTreeList() {
            ViewStyle = (DevExpress.XtraTreeList.TreeListViewStyle)ValueTable.c60edb5428a18f710e295da473bf33906(14584);
            Appearance.FocusedRow.BackColor = Color.FromArgb(ValueTable.c60edb5428a18f710e295da473bf33906(14588), ValueTable.c60edb5428a18f710e295da473bf33906(14592), ValueTable.c60edb5428a18f710e295da473bf33906(14596));
            // The focused colour takes effect only while UseBackColor is set; the Row options
            // below control whether normal rows use their own appearance.
            Appearance.FocusedRow.Options.UseBackColor = ValueTable.c60edb5428a18f710e295da473bf33906(14600) != 0;
            Appearance.FocusedRow.Options.UseFont = ValueTable.c60edb5428a18f710e295da473bf33906(14604) != 0;
            Appearance.Row.Options.UseBackColor = ValueTable.c60edb5428a18f710e295da473bf33906(14608) != 0;
            Appearance.Row.Options.UseFont = ValueTable.c60edb5428a18f710e295da473bf33906(14612) != 0;
            Font = new Font(StringTable.c797427bf08bd7881241b13dd4829e829(943), ValueTable.cbbdf86c4de4a8621fc333acce8b32454(14616));
            // Row height is fixed, so larger font sizes can clip text.
            RowHeight = ValueTable.c60edb5428a18f710e295da473bf33906(14620);
            OptionsBehavior.Editable = ValueTable.c60edb5428a18f710e295da473bf33906(14624) != 0;
            OptionsCustomization.AllowFilter = ValueTable.c60edb5428a18f710e295da473bf33906(14628) != 0;
            OptionsCustomization.AllowSort = ValueTable.c60edb5428a18f710e295da473bf33906(14632) != 0;
            OptionsCustomization.AllowColumnMoving = ValueTable.c60edb5428a18f710e295da473bf33906(14636) != 0;
            OptionsSelection.EnableAppearanceFocusedCell = ValueTable.c60edb5428a18f710e295da473bf33906(14640) != 0;
            // DefaultBoolean is tri-state; the ValueTable entry must be a defined member such as
            // True, False or Default.
            OptionsView.ColumnHeaderAutoHeight = (DevExpress.Utils.DefaultBoolean)ValueTable.c60edb5428a18f710e295da473bf33906(14644);
            OptionsView.ShowColumns = ValueTable.c60edb5428a18f710e295da473bf33906(14648) != 0;
            OptionsView.ShowIndicator = ValueTable.c60edb5428a18f710e295da473bf33906(14652) != 0;
            // Header, indicator and root visibility settings together determine the horizontal
            // space left for cells.
            OptionsView.ShowRoot = ValueTable.c60edb5428a18f710e295da473bf33906(14656) != 0;
        }
    }
}
