using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
namespace Dialogs {
    public partial class DocumentEditForm : BaseForm {
        /// <summary>
        /// Sets the title and every caption before the width check at the end, because that check
        /// reads control sizes that may change with the new text.
        /// </summary>
        private void ApplyLocalizedText() {
            // Keys are taken from ValueTable by number and looked up in ResourceStrings, so every
            // numbered entry must resolve to a key present in the table for each language in use.
            this.Text = ResourceStrings[ValueTable.GetValue(40991)];
            this.Label18.Text = ResourceStrings[ValueTable.GetValue(40995)];
            this.InputControl07.Text = ResourceStrings[ValueTable.GetValue(40999)];
            this.InputControl06.Text = ResourceStrings[ValueTable.GetValue(41003)];
            this.Label19.Text = ResourceStrings[ValueTable.GetValue(41007)];
            this.InputControl05.Text = ResourceStrings[ValueTable.GetValue(41011)];
            this.InputControl03.Text = ResourceStrings[ValueTable.GetValue(41015)];
            this.InputControl01.Text = ResourceStrings[ValueTable.GetValue(41019)];
            this.InputControl04.Text = ResourceStrings[ValueTable.GetValue(41023)];
            this.InputControl02.Text = ResourceStrings[ValueTable.GetValue(41027)];
            this.Label27.Text = ResourceStrings[ValueTable.GetValue(41031)];
            this.Label01.Text = ResourceStrings[ValueTable.GetValue(41035)];
            this.Label06.Text = ResourceStrings[ValueTable.GetValue(41039)];
            this.Label05.Text = ResourceStrings[ValueTable.GetValue(41043)];
            this.Label04.Text = ResourceStrings[ValueTable.GetValue(41047)];
            this.Label03.Text = ResourceStrings[ValueTable.GetValue(41051)];
            this.Label34.Text = ResourceStrings[ValueTable.GetValue(41055)];
            this.Label02.Text = ResourceStrings[ValueTable.GetValue(41059)];
            this.Label26.Text = ResourceStrings[ValueTable.GetValue(41063)];
            this.Label25.Text = ResourceStrings[ValueTable.GetValue(41067)];
            this.Label24.Text = ResourceStrings[ValueTable.GetValue(41071)];
            this.Label28.Text = ResourceStrings[ValueTable.GetValue(41075)];
            this.Label23.Text = ResourceStrings[ValueTable.GetValue(41079)];
            this.Label22.Text = ResourceStrings[ValueTable.GetValue(41083)];
            this.Label21.Text = ResourceStrings[ValueTable.GetValue(41087)];
            this.Label20.Text = ResourceStrings[ValueTable.GetValue(41091)];
            // The ValueEditor controls get their captions from the same table as the labels and
            // input controls.
            this.ValueEditor05.Text = ResourceStrings[ValueTable.GetValue(41095)];
            this.ValueEditor08.Text = ResourceStrings[ValueTable.GetValue(41099)];
            this.Label37.Text = ResourceStrings[ValueTable.GetValue(41103)];
            this.Label36.Text = ResourceStrings[ValueTable.GetValue(41107)];
            this.Label35.Text = ResourceStrings[ValueTable.GetValue(41111)];
            this.Label11.Text = ResourceStrings[ValueTable.GetValue(41115)];
            this.Label10.Text = ResourceStrings[ValueTable.GetValue(41119)];
            this.Label13.Text = ResourceStrings[ValueTable.GetValue(41123)];
            this.Label14.Text = ResourceStrings[ValueTable.GetValue(41127)];
            this.Label12.Text = ResourceStrings[ValueTable.GetValue(41131)];
            this.Label09.Text = ResourceStrings[ValueTable.GetValue(41135)];
            this.Label08.Text = ResourceStrings[ValueTable.GetValue(41139)];
            this.Label07.Text = ResourceStrings[ValueTable.GetValue(41143)];
            this.ValueEditor04.Text = ResourceStrings[ValueTable.GetValue(41147)];
            this.ValueEditor03.Text = ResourceStrings[ValueTable.GetValue(41151)];
            this.Label33.Text = ResourceStrings[ValueTable.GetValue(41155)];
            this.Label16.Text = ResourceStrings[ValueTable.GetValue(41159)];
            this.Label15.Text = ResourceStrings[ValueTable.GetValue(41163)];
            this.Label17.Text = ResourceStrings[ValueTable.GetValue(41167)];
            this.Label29.Text = ResourceStrings[ValueTable.GetValue(41171)];
            this.Label31.Text = ResourceStrings[ValueTable.GetValue(41175)];
            this.Label32.Text = ResourceStrings[ValueTable.GetValue(41179)];
            this.Label30.Text = ResourceStrings[ValueTable.GetValue(41183)];
            this.ValueEditor06.Text = ResourceStrings[ValueTable.GetValue(41187)];
            this.ValueEditor07.Text = ResourceStrings[ValueTable.GetValue(41191)];
            this.ValueEditor02.Text = ResourceStrings[ValueTable.GetValue(41195)];
            this.ValueEditor01.Text = ResourceStrings[ValueTable.GetValue(41199)];
            this.ValueEditor09.Text = ResourceStrings[ValueTable.GetValue(41203)];
            // ValueEditor06 is pushed back only when its right edge (Location.X + Width) passes
            // the panel width less a margin read from ValueTable; its Y never changes. Example:
            // with a panel 400 wide, a margin of 10, X = 300 and Width = 120, the edge is 420,
            // which is past 390, so the control moves.
            if (this.ValueEditor06.Location.X + this.ValueEditor06.Size.Width > this.ContentPanel.Size.Width - ValueTable.GetValue(41207)) {
                // The new X keeps the control's right edge a second ValueTable amount inside the
                // panel. With the numbers above and that amount also 10, X becomes 400 - 120 - 10
                // = 270. Nothing stops X from going below zero when the control is wider than the
                // panel.
                this.ValueEditor06.Location = new Point(this.ContentPanel.Size.Width - this.ValueEditor06.Size.Width - ValueTable.GetValue(41211), this.ValueEditor06.Location.Y);
            }
        }
    }
}
