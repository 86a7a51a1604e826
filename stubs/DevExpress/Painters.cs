// Stand-in for the DevExpress editor painters (not served here). Text and button editors are
// painted by their Windows Forms text box, so their painters hold nothing; a toggle switch is painted
// by the painter registered for its control.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter
    {
    }

    public class TextEditPainter : BaseEditPainter
    {
    }

    public class ButtonEditPainter : TextEditPainter
    {
    }

    public class ToggleSwitchPainter : BaseEditPainter
    {
        /// <summary>
        /// Paints the switch: a track twice as wide as it is high, placed by the glyph alignment,
        /// its button on the right half when on and on the left when off, and the on or off text
        /// on the other half in the button appearance's colour.
        /// </summary>
        public virtual void Draw(Graphics graphics, ToggleSwitch edit)
        {
            Rectangle bounds = edit.ClientRectangle;
            HorzAlignment alignment = edit.Properties.GlyphAlignment;
            int width = Math.Min(bounds.Width, bounds.Height * 2);
            int x = alignment == HorzAlignment.Center ? (bounds.Width - width) / 2 : alignment == HorzAlignment.Far ? bounds.Width - width : 0;
            Rectangle button = new Rectangle(edit.IsOn ? x + width / 2 : x, 0, width / 2, bounds.Height);
            Rectangle rest = new Rectangle(edit.IsOn ? x : x + width / 2, 0, width / 2, bounds.Height);
            graphics.FillRectangle(edit.IsOn ? SystemBrushes.Highlight : SystemBrushes.ControlDark, x, 0, width, bounds.Height);
            graphics.FillRectangle(SystemBrushes.Control, button);
            if (edit.Properties.ShowText)
            {
                AppearanceObject appearance = GetButtonAppearance(edit);
                Font font = appearance.Options.UseFont && appearance.Font != null ? appearance.Font : edit.Font;
                Color color = appearance.Options.UseForeColor ? appearance.ForeColor : edit.ForeColor;
                TextRenderer.DrawText(graphics, edit.IsOn ? edit.Properties.OnText : edit.Properties.OffText, font, rest, color, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }

        protected virtual AppearanceObject GetButtonAppearance(ToggleSwitch edit) => edit.Properties.Appearance;
    }
}
