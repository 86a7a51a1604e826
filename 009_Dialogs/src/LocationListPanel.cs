/*
 * Gives a list box custom drawing of location entries, each a LabelPanel. The constructor creates
 * the box with a fixed row height and single selection, and hooks OnDrawItem. The ListBox property
 * exposes it to the host. Each row gets a background that depends on selection, a divider line, an
 * icon for the mode, a bold title and a line of mode text.
 */
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

// ReSharper disable once CheckNamespace
namespace Dialogs
{
    internal class LocationListPanel
    {
        private StyledListBox listBox;

        public LocationListPanel()
        {
            listBox = new StyledListBox();
            // 56 pixels per row holds two lines of text, drawn at offsets 9 and 30 from the row
            // top.
            listBox.ItemHeight = 56;
            listBox.DrawItem += OnDrawItem;
            listBox.Font = new Font("Tahoma", 9.75f);
            listBox.SelectionMode = SelectionMode.One;
        }

        public StyledListBox ListBox => listBox;

        private void OnDrawItem(object sender,
            ListBoxDrawItemEventArgs e)
        {
            if (e != null)
                if (e.Item != null)
                {
                    // Every item must be a LabelPanel; any other item type makes this cast throw
                    // InvalidCastException.
                    var item = (LabelPanel)e.Item;
                    var bounds = e.Bounds;
                    if ((e.State & DevExpress.Utils.Drawing.DXDrawItemState.Selected) ==
                        DevExpress.Utils.Drawing.DXDrawItemState.Selected)
                        e.Cache.Paint.FillRectangle(e.Graphics,
                            new SolidBrush(Color.FromArgb(255, 242, 211)), e.Bounds);
                    else
                        e.Cache.Paint.FillRectangle(e.Graphics,
                            new SolidBrush(Color.FromArgb(247, 247, 247)), e.Bounds);

                    // Index 0 is skipped, so divider lines fall only between rows and never above
                    // the first.
                    if (e.Index > 0)
                        e.Graphics.DrawLine(new Pen(new SolidBrush(Color.LightGray)),
                            new Point(bounds.X, bounds.Top), new Point(bounds.X + bounds.Width, bounds.Top));
                    var iconPoint = new Point(e.Bounds.X + 3,
                        e.Bounds.Y + 8);
                    // Modes other than Rover and Base draw no icon, but the text is still
                    // indented.
                    switch (item.Mode)
                    {
                        case ProcessState.Rover:
                            e.Graphics.DrawImage(GpsIcons.ic_gps, iconPoint.X, iconPoint.Y, 22, 11);
                            break;
                        case ProcessState.Base:
                            e.Graphics.DrawImage(GpsIcons.ic_gpsBase, iconPoint.X, iconPoint.Y, 22, 11);
                            break;
                    }

                    var font = new Font(e.Appearance.Font.FontFamily.Name,
                        e.Appearance.Font.Size + 2, FontStyle.Bold);
                    var format = new StringFormat();
                    var textBounds = e.Bounds;
                    // Offset 30 clears the icon, which spans from X+3 to X+25 (22 pixels wide).
                    textBounds.X += 30;
                    textBounds.Y += 9;
                    e.Graphics.DrawString(item.Title, font, Brushes.Black, textBounds,
                        format);

                    font = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size);
                    format = new StringFormat();
                    textBounds = e.Bounds;
                    textBounds.X += 30;
                    textBounds.Y += 30;
                    e.Graphics.DrawString(item.DescribeMode(), font,
                        Brushes.DarkSlateGray, textBounds, format);
                    // Marking the event handled stops the control's default item painting from
                    // drawing over this custom rendering.
                    e.Handled = true;
                }
        }
    }
}
