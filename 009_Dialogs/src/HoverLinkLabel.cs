/*
 * Sets up a DevExpress label to look like a link, with a hand cursor and three appearance states:
 * normal, disabled and hovered. Each state gets its own font, built from the same StringTable
 * family name with a ValueTable size and style, plus a fore color.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Dialogs {
    [ToolboxItem(true)]
    class HoverLinkLabel : LabelControl {
        public HoverLinkLabel() {
            Cursor = System.Windows.Forms.Cursors.Hand;
            Appearance.Font = new Font(StringTable.GetString(943), ValueTable.GetSingle(14304), (FontStyle)ValueTable.GetInt32(14308));
            Appearance.ForeColor = Color.White;
            // Each UseFont and UseForeColor flag decides whether the matching appearance value
            // overrides the default; a nonzero ValueTable entry turns it on.
            Appearance.Options.UseFont = ValueTable.GetInt32(14312) != 0;
            Appearance.Options.UseForeColor = ValueTable.GetInt32(14316) != 0;

            AppearanceDisabled.Font = new Font(StringTable.GetString(943), ValueTable.GetSingle(14320), (FontStyle)ValueTable.GetInt32(14324));
            AppearanceDisabled.ForeColor = Color.Silver;
            AppearanceDisabled.Options.UseFont = ValueTable.GetInt32(14328) != 0;
            AppearanceDisabled.Options.UseForeColor = ValueTable.GetInt32(14332) != 0;

            // The hovered state has its own font size and style, so the text can change size or
            // weight while the pointer is over it.
            AppearanceHovered.Font = new Font(StringTable.GetString(943), ValueTable.GetSingle(14336), (FontStyle)ValueTable.GetInt32(14340));
            // The hover color is built from three ValueTable entries used as red, green and blue.
            AppearanceHovered.ForeColor = Color.FromArgb(ValueTable.GetInt32(14344), ValueTable.GetInt32(14348), ValueTable.GetInt32(14352));
            AppearanceHovered.Options.UseFont = ValueTable.GetInt32(14356) != 0;
            AppearanceHovered.Options.UseForeColor = ValueTable.GetInt32(14360) != 0;
        }

        void InitializeComponent() {
            SuspendLayout();

            ResumeLayout(ValueTable.GetInt32(14300) != 0);
        }
    }
}
