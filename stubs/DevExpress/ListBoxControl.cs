// Stand-in for DevExpress.XtraEditors.ListBoxControl and the owner-drawn item painting it shares with
// the combo boxes (not served here): a Windows Forms list box that always draws its items itself,
// first offering each one to the DrawItem handlers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Drawing
{
    [System.Flags]
    public enum DXDrawItemState { None = 0, Selected = 1 }

    [System.Flags]
    public enum ObjectState { Normal = 0, Selected = 1 }

    public class XPaint
    {
        public void FillRectangle(Graphics graphics, Brush brush, Rectangle rectangle) => graphics.FillRectangle(brush, rectangle);
    }

    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }
        public XPaint Paint { get; } = new XPaint();
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// The state of a drawn item. Callers test its Selected flag against the Windows Forms item
    /// state and against both DevExpress state enums, so it combines with each of them.
    /// </summary>
    public struct ListBoxDrawItemState
    {
        private readonly DrawItemState state;

        public ListBoxDrawItemState(DrawItemState state)
        {
            this.state = state;
        }

        private bool Selected => (state & DrawItemState.Selected) != 0;

        public static explicit operator int(ListBoxDrawItemState value) => (int)value.state;

        public static DrawItemState operator &(ListBoxDrawItemState value, DrawItemState flags) => value.state & flags;

        public static DXDrawItemState operator &(ListBoxDrawItemState value, DXDrawItemState flags) => value.Selected ? flags & DXDrawItemState.Selected : DXDrawItemState.None;

        public static ObjectState operator &(ListBoxDrawItemState value, ObjectState flags) => value.Selected ? flags & ObjectState.Selected : ObjectState.Normal;
    }

    public class ListBoxDrawItemEventArgs : System.EventArgs
    {
        public ListBoxDrawItemEventArgs(Graphics graphics, AppearanceObject appearance, Rectangle bounds, object item, int index, DrawItemState state)
        {
            Graphics = graphics;
            Cache = new GraphicsCache(graphics);
            Appearance = appearance;
            Bounds = bounds;
            Item = item;
            Index = index;
            State = new ListBoxDrawItemState(state);
        }

        public Graphics Graphics { get; }
        public GraphicsCache Cache { get; }
        public AppearanceObject Appearance { get; }
        public Rectangle Bounds { get; }
        public object Item { get; }
        public int Index { get; }
        public ListBoxDrawItemState State { get; }

        /// <summary>
        /// Set by a handler that has drawn the item; the control then draws nothing more.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Raises the handlers for one item of an owner-drawn Windows Forms list, and draws the item
        /// plainly when none has.
        /// </summary>
        internal static void Raise(ListBoxDrawItemEventHandler handlers, object sender, DrawItemEventArgs e, object item, AppearanceObject appearance, Font font)
        {
            AppearanceObject drawn = new AppearanceObject { Font = appearance.Options.UseFont && appearance.Font != null ? appearance.Font : font, ForeColor = e.ForeColor, BackColor = e.BackColor };
            ListBoxDrawItemEventArgs args = new ListBoxDrawItemEventArgs(e.Graphics, drawn, e.Bounds, item, e.Index, e.State);
            handlers?.Invoke(sender, args);
            if (!args.Handled)
            {
                e.DrawBackground();
                TextRenderer.DrawText(e.Graphics, item?.ToString(), drawn.Font, e.Bounds, e.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                e.DrawFocusRectangle();
            }
        }
    }

    public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            IntegralHeight = false;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>
        /// The list shown; setting it again, even to the same list, shows its items anew.
        /// </summary>
        public new object DataSource
        {
            get => base.DataSource;
            set
            {
                base.DataSource = null;
                base.DataSource = value;
            }
        }

        public new List<object> SelectedItems => base.SelectedItems.Cast<object>().ToList();

        public new event ListBoxDrawItemEventHandler DrawItem;

        public void MakeItemVisible(int index)
        {
            if (index >= 0 && index < Items.Count)
            {
                TopIndex = index;
            }
        }

        public void SelectAll()
        {
            for (int index = 0; index < Items.Count; index++)
            {
                SetSelected(index, true);
            }
        }

        public void UnSelectAll() => ClearSelected();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                ListBoxDrawItemEventArgs.Raise(DrawItem, this, e, Items[e.Index], Appearance, Font);
            }
        }
    }
}
