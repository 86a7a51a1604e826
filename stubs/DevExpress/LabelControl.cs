// Stand-in for DevExpress.XtraEditors.LabelControl (not served here): a label that paints its text with
// its appearance, the hovered appearance while the mouse is over it and the disabled one while it is
// disabled, and the appearance's image at its alignment.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class LabelControl : Label
    {
        private bool hovered;

        public LabelControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();

        public LabelAutoSizeMode AutoSizeMode
        {
            get => AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None;
            set => AutoSize = value != LabelAutoSizeMode.None;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hovered = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hovered = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            AppearanceObject state = !Enabled ? AppearanceDisabled : hovered ? AppearanceHovered : null;
            Font font = (state?.Options.UseFont == true ? state.Font : null) ?? (Appearance.Options.UseFont ? Appearance.Font : null) ?? Font;
            Color color = state?.Options.UseForeColor == true ? state.ForeColor : Appearance.Options.UseForeColor ? Appearance.ForeColor : ForeColor;
            Rectangle bounds = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            AppearanceObject imageSource = state != null && state.ImageList != null ? state : Appearance;
            Image image = (imageSource.ImageList as ImageCollection)?.Images[imageSource.ImageIndex];
            if (image != null)
            {
                e.Graphics.DrawImage(image, imageSource.ImageAlign == ContentAlignment.MiddleRight ? bounds.Right - image.Width : bounds.Left, bounds.Top + (bounds.Height - image.Height) / 2);
            }
            TextRenderer.DrawText(e.Graphics, Text, font, bounds, color, Flags(Appearance.TextOptions));
        }

        private static TextFormatFlags Flags(TextOptions options)
        {
            TextFormatFlags flags = options.WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            flags |= options.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : options.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            flags |= options.VAlignment == VertAlignment.Center ? TextFormatFlags.VerticalCenter : options.VAlignment == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.Top;
            if (options.Trimming == Trimming.EllipsisCharacter || options.Trimming == Trimming.EllipsisWord)
            {
                flags |= TextFormatFlags.EndEllipsis;
            }
            return flags;
        }
    }
}
