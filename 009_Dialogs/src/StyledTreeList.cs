/*
 * Presets a DevExpress TreeList at construction. It sets the view style, focused-row color, font
 * and row height, plus switches for editing, filtering, sorting, column moving, focused-cell
 * highlighting, column headers, the row indicator and root lines. Every value is read from
 * ValueTable, so the tree's look and behavior depend only on those entries.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraTreeList;

namespace Dialogs {
    [ToolboxItem(true)]
    class StyledTreeList : TreeList {
        public StyledTreeList() {
            ViewStyle = (DevExpress.XtraTreeList.TreeListViewStyle)ValueTable.GetInt32(14584);
            Appearance.FocusedRow.BackColor = Color.FromArgb(ValueTable.GetInt32(14588), ValueTable.GetInt32(14592), ValueTable.GetInt32(14596));
            // The Use flags decide whether each appearance setting overrides the default, so the
            // focused-row color above has no effect unless UseBackColor ends up true.
            Appearance.FocusedRow.Options.UseBackColor = ValueTable.GetInt32(14600) != 0;
            Appearance.FocusedRow.Options.UseFont = ValueTable.GetInt32(14604) != 0;
            Appearance.Row.Options.UseBackColor = ValueTable.GetInt32(14608) != 0;
            Appearance.Row.Options.UseFont = ValueTable.GetInt32(14612) != 0;
            Font = new Font(StringTable.GetString(943), ValueTable.GetSingle(14616));
            RowHeight = ValueTable.GetInt32(14620);
            OptionsBehavior.Editable = ValueTable.GetInt32(14624) != 0;
            OptionsCustomization.AllowFilter = ValueTable.GetInt32(14628) != 0;
            OptionsCustomization.AllowSort = ValueTable.GetInt32(14632) != 0;
            OptionsCustomization.AllowColumnMoving = ValueTable.GetInt32(14636) != 0;
            OptionsSelection.EnableAppearanceFocusedCell = ValueTable.GetInt32(14640) != 0;
            // ColumnHeaderAutoHeight is a three-state DefaultBoolean, so the raw integer is cast
            // to that enum rather than compared with zero like the other options.
            OptionsView.ColumnHeaderAutoHeight = (DevExpress.Utils.DefaultBoolean)ValueTable.GetInt32(14644);
            OptionsView.ShowColumns = ValueTable.GetInt32(14648) != 0;
            OptionsView.ShowIndicator = ValueTable.GetInt32(14652) != 0;
            OptionsView.ShowRoot = ValueTable.GetInt32(14656) != 0;
        }
    }
}
