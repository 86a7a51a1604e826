/*
 * Paints a panel as two filled rectangles: one color over the region being repainted, then a
 * second color over an inner rectangle computed from the client size. The control styles and every
 * color and offset are read from ValueTable by key.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Dialogs {
    [ToolboxItem(true)]
    class FramedPanel : Panel {
        public FramedPanel() {
            // Drawing is hooked to the panel's own Paint event, so it runs every time that event
            // is raised for this control.
            Paint += new PaintEventHandler(OnPanelPaint);

            // Both the style flags and whether they are switched on come from ValueTable; the
            // second value becomes a bool by comparing it with zero.
            SetStyle((ControlStyles)ValueTable.GetInt32(14404), ValueTable.GetInt32(14408) != 0);
        }

        void OnPanelPaint(object sender, PaintEventArgs args) {
            // Filling only ClipRectangle repaints just the invalidated region, and the inner fill
            // below is then drawn over it.
            args.Graphics.FillRectangle(new SolidBrush(
                Color.FromArgb(
                            ValueTable.GetInt32(14364),
                            ValueTable.GetInt32(14368),
                            ValueTable.GetInt32(14372)
                        )), args.ClipRectangle);
            // Inset is measured from the client area, so a partial repaint draws the same frame
            // as a full one.
            Rectangle e = new Rectangle(
                        ValueTable.GetInt32(14376),
                        ValueTable.GetInt32(14380),
                        ClientRectangle.Width - ValueTable.GetInt32(14384),
                        ClientRectangle.Height - ValueTable.GetInt32(14388));
            // The inner rectangle's width and height subtract ValueTable amounts from the current
            // client size, so it follows the panel's size at each paint.
            args.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(ValueTable.GetInt32(14392), ValueTable.GetInt32(14396), ValueTable.GetInt32(14400))), e);
        }
    }
}
