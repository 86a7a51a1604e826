using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Dialogs {
    /// <summary>
    /// Image combo box whose drop-down rows are painted here with state colours, separators and
    /// text.
    /// </summary>
    [ToolboxItem(true)]
    class OwnerDrawImageComboBox : ImageComboBoxEdit {
        public OwnerDrawImageComboBox() {
            ((RepositoryItemComboBox)Properties).DropDownItemHeight = ValueTable.c60edb5428a18f710e295da473bf33906(14488);
            DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(OnDrawItem);
            Font = new Font(StringTable.c797427bf08bd7881241b13dd4829e829(943), ValueTable.cbbdf86c4de4a8621fc333acce8b32454(14492));
        }

        /// <summary>
        /// Row painting: background by state, a separator line, then text; Handled stops the
        /// default painting afterwards.
        /// </summary>
        void OnDrawItem(object sender, ListBoxDrawItemEventArgs args) {
            if (args != null) {
                Rectangle e = args.Bounds;
                // Masks the draw state and compares it with one value, choosing the highlighted
                // colour only on an exact match.
                if (((int)args.State & ValueTable.c60edb5428a18f710e295da473bf33906(14428)) == ValueTable.c60edb5428a18f710e295da473bf33906(14432)) {
                    args.Cache.Paint.FillRectangle(
                        args.Graphics, new SolidBrush(Color.FromArgb(
                                    ValueTable.c60edb5428a18f710e295da473bf33906(14436),
                                    ValueTable.c60edb5428a18f710e295da473bf33906(14440),
                                    ValueTable.c60edb5428a18f710e295da473bf33906(14444)
                                )), args.Bounds);
                } else {
                    args.Cache.Paint.FillRectangle(
                        args.Graphics, new SolidBrush(Color.FromArgb(
                                    ValueTable.c60edb5428a18f710e295da473bf33906(14448),
                                    ValueTable.c60edb5428a18f710e295da473bf33906(14452),
                                    ValueTable.c60edb5428a18f710e295da473bf33906(14456)
                                )), args.Bounds);
                }
                // Separator goes along the top edge of each row past the ValueTable index
                // threshold, so rows below it get no line above them.
                if (args.Index > ValueTable.c60edb5428a18f710e295da473bf33906(14460)) {
                    args.Graphics.DrawLine(new Pen(new SolidBrush(Color.LightGray)), new Point(e.X, e.Top),
                        new Point(e.X + e.Width, e.Top));
                }

                // Font is rebuilt from the appearance family and size, with only the style
                // overridden.
                Font drawFont = new Font(args.Appearance.Font.FontFamily.Name, args.Appearance.Font.Size, (FontStyle)ValueTable.c60edb5428a18f710e295da473bf33906(14464));
                StringFormat drawFormat = new StringFormat() {
                    Trimming = (StringTrimming)ValueTable.c60edb5428a18f710e295da473bf33906(14468),
                    FormatFlags = (StringFormatFlags)ValueTable.c60edb5428a18f710e295da473bf33906(14472)
                };
                Rectangle rectangle = args.Bounds;
                // Text rectangle is shifted right and down as padding but keeps its size, so it
                // can extend beyond the row bounds.
                rectangle.X += ValueTable.c60edb5428a18f710e295da473bf33906(14476);
                rectangle.Y += ValueTable.c60edb5428a18f710e295da473bf33906(14480);
                args.Graphics.DrawString(args.Item.ToString(), drawFont, Brushes.Black, rectangle, drawFormat);
                // If this evaluates to false the default painting also runs over this custom
                // drawing.
                args.Handled = ValueTable.c60edb5428a18f710e295da473bf33906(14484) != 0;
            }
        }
    }
}
