/*
 * Owner-draws the drop-down items of a DevExpress ImageComboBoxEdit, using the same pattern as
 * OwnerDrawComboBox. Each item gets a state-dependent background, a light gray top line past an
 * index threshold, and black text in an offset rectangle. The drop-down row height and the font
 * are set in the constructor from ValueTable and StringTable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Dialogs {
    [ToolboxItem(true)]
    class OwnerDrawImageComboBox : ImageComboBoxEdit {
        public OwnerDrawImageComboBox() {
            ((RepositoryItemComboBox)Properties).DropDownItemHeight = ValueTable.GetInt32(14488);
            DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(OnDrawItem);
            Font = new Font(StringTable.GetString(943), ValueTable.GetSingle(14492));
        }

        void OnDrawItem(object sender, ListBoxDrawItemEventArgs args) {
            if (args != null) {
                Rectangle e = args.Bounds;
                // This is the same mask-and-compare state test as the WinForms combo, but with its
                // own ValueTable keys, so the bits and colors can differ between the two.
                if (((int)args.State & ValueTable.GetInt32(14428)) == ValueTable.GetInt32(14432)) {
                    args.Cache.Paint.FillRectangle(
                        args.Graphics, new SolidBrush(Color.FromArgb(
                                    ValueTable.GetInt32(14436),
                                    ValueTable.GetInt32(14440),
                                    ValueTable.GetInt32(14444)
                                )), args.Bounds);
                } else {
                    args.Cache.Paint.FillRectangle(
                        args.Graphics, new SolidBrush(Color.FromArgb(
                                    ValueTable.GetInt32(14448),
                                    ValueTable.GetInt32(14452),
                                    ValueTable.GetInt32(14456)
                                )), args.Bounds);
                }
                if (args.Index > ValueTable.GetInt32(14460)) {
                    args.Graphics.DrawLine(new Pen(new SolidBrush(Color.LightGray)), new Point(e.X, e.Top),
                        new Point(e.X + e.Width, e.Top));
                }

                // The font's family and size come from the item's appearance rather than from the
                // control's Font.
                Font drawFont = new Font(args.Appearance.Font.FontFamily.Name, args.Appearance.Font.Size, (FontStyle)ValueTable.GetInt32(14464));
                StringFormat drawFormat = new StringFormat() {
                    Trimming = (StringTrimming)ValueTable.GetInt32(14468),
                    FormatFlags = (StringFormatFlags)ValueTable.GetInt32(14472)
                };
                Rectangle rectangle = args.Bounds;
                rectangle.X += ValueTable.GetInt32(14476);
                rectangle.Y += ValueTable.GetInt32(14480);
                // The text is the item object's own ToString, taken directly from the event rather
                // than looked up by index.
                args.Graphics.DrawString(args.Item.ToString(), drawFont, Brushes.Black, rectangle, drawFormat);
                // Handled tells the editor whether to skip its own item painting; unless the
                // ValueTable entry is nonzero, default drawing is not suppressed.
                args.Handled = ValueTable.GetInt32(14484) != 0;
            }
        }
    }
}
