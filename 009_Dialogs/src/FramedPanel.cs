using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Dialogs {
    /// <summary>
    /// Panel that paints its own background and an inset inner rectangle, giving a frame effect.
    /// </summary>
    [ToolboxItem(true)]
    class FramedPanel : Panel {
        public FramedPanel() {
            Paint += new PaintEventHandler(OnPanelPaint);

            // Control style flags come from ValueTable; changing them can alter how the panel
            // repaints on resize.
            SetStyle((ControlStyles)ValueTable.c60edb5428a18f710e295da473bf33906(14404), ValueTable.c60edb5428a18f710e295da473bf33906(14408) != 0);
        }

        /// <summary>
        /// Outer fill covers the clip rectangle, then the inner fill is drawn on top, so the order
        /// decides which colour shows.
        /// </summary>
        void OnPanelPaint(object sender, PaintEventArgs args) {
            args.Graphics.FillRectangle(new SolidBrush(
                Color.FromArgb(
                            ValueTable.c60edb5428a18f710e295da473bf33906(14364),
                            ValueTable.c60edb5428a18f710e295da473bf33906(14368),
                            ValueTable.c60edb5428a18f710e295da473bf33906(14372)
                        )), args.ClipRectangle);
            // Inset is measured from the client area, so a partial repaint draws the same frame
            // as a full one.
            Rectangle e = new Rectangle(
                        ValueTable.c60edb5428a18f710e295da473bf33906(14376),
                        ValueTable.c60edb5428a18f710e295da473bf33906(14380),
                        ClientRectangle.Width - ValueTable.c60edb5428a18f710e295da473bf33906(14384),
                        ClientRectangle.Height - ValueTable.c60edb5428a18f710e295da473bf33906(14388));
            args.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(ValueTable.c60edb5428a18f710e295da473bf33906(14392), ValueTable.c60edb5428a18f710e295da473bf33906(14396), ValueTable.c60edb5428a18f710e295da473bf33906(14400))), e);
        }
    }
}
