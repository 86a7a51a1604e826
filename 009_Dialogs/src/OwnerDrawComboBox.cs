/*
 * Owner-draws the items of a WinForms combo box. The constructor sets item height, draw mode,
 * visible item count and font, then hooks MeasureItem and DrawItem. Each draw fills the item's
 * bounds with one of two colors chosen by a state-bit test. Items past an index threshold get a
 * light gray line along their top edge, and the item's text is drawn in black inside an offset
 * rectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dialogs {
    [ToolboxItem(true)]
    class OwnerDrawComboBox : ComboBox {
        public OwnerDrawComboBox() {
            ItemHeight = ValueTable.GetInt32(14556);
            // DrawItem is raised only in an owner-draw mode, and MeasureItem only in the
            // variable-height one, so this ValueTable value decides which handlers actually run.
            DrawMode = (DrawMode)ValueTable.GetInt32(14560);
            MaxDropDownItems = ValueTable.GetInt32(14564);
            DrawItem += new DrawItemEventHandler(OnDrawItem);
            MeasureItem += new MeasureItemEventHandler(OnMeasureItem);
            Font = new Font(StringTable.GetString(943), ValueTable.GetSingle(14568));
        }

        void OnMeasureItem(object sender, MeasureItemEventArgs args) {
            // Every item gets the same height from ValueTable, regardless of its text.
            args.ItemHeight = ValueTable.GetInt32(14496);
        }

        void OnDrawItem(object sender, DrawItemEventArgs args) {
            if (args != null) {
                Rectangle e = args.Bounds;

                // The state is masked with one ValueTable value and compared with another. For
                // example, with mask 3 and expected 1, a state of 1 or 5 takes the first color but
                // a state of 3 does not.
                if (((int)args.State & ValueTable.GetInt32(14500)) == ValueTable.GetInt32(14504)) {
                    args.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(
                                    ValueTable.GetInt32(14508),
                                    ValueTable.GetInt32(14512),
                                    ValueTable.GetInt32(14516)
                                )), args.Bounds);
                } else {
                    args.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(
                                    ValueTable.GetInt32(14520),
                                    ValueTable.GetInt32(14524),
                                    ValueTable.GetInt32(14528)
                                )), args.Bounds);
                }

                // Items whose index exceeds the threshold get a line across their top. With a
                // threshold of 0, every item except the first is divided from the one above it.
                if (args.Index > ValueTable.GetInt32(14532)) {
                    args.Graphics.DrawLine(new Pen(new SolidBrush(Color.LightGray)), new Point(e.X, e.Top),
                        new Point(e.X + e.Width, e.Top));
                }

                // The drawing font keeps the combo's family and size but takes its style from
                // ValueTable.
                Font drawFont = new Font(args.Font.FontFamily.Name, args.Font.Size, (FontStyle)ValueTable.GetInt32(14536));
                StringFormat drawFormat = new StringFormat() {
                    Trimming = (StringTrimming)ValueTable.GetInt32(14540),
                    FormatFlags = (StringFormatFlags)ValueTable.GetInt32(14544)
                };
                Rectangle rectangle = args.Bounds;
                // Only the origin moves right and down; the width and height are kept from Bounds.
                rectangle.X += ValueTable.GetInt32(14548);
                rectangle.Y = rectangle.Y + ValueTable.GetInt32(14552);
                // DrawItem can be raised with Index -1, so text is drawn only for an index inside
                // Items, while the background above is still painted.
                if (args.Index >= 0 && args.Index < Items.Count) {
                    args.Graphics.DrawString(Items[args.Index].ToString(), drawFont, Brushes.Black, rectangle, drawFormat);
                }
            }
        }
    }
}
