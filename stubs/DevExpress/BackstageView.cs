// Stand-in for DevExpress.XtraBars.Ribbon's backstage view (not served here): a control with a column of
// tab captions on the left and the selected tab's content control filling the rest.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewClientControl : Panel
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class BackstageViewTabItem : Component
    {
        private bool selected;

        internal BackstageViewControl Owner { get; set; }

        public string Caption { get; set; }
        public string Name { get; set; }
        public BackstageViewClientControl ContentControl { get; set; }

        public bool Selected
        {
            get => selected;
            set
            {
                selected = value;
                if (value && Owner != null)
                {
                    Owner.SelectedTab = this;
                }
            }
        }
    }

    public class BackstageViewItemCollection : List<BackstageViewTabItem>
    {
        private readonly BackstageViewControl owner;

        internal BackstageViewItemCollection(BackstageViewControl owner)
        {
            this.owner = owner;
        }

        public new void Add(BackstageViewTabItem item)
        {
            item.Owner = owner;
            base.Add(item);
            owner.Invalidate();
        }
    }

    public class BackstageViewControl : Control, ISupportInitialize
    {
        private const int CaptionHeight = 32;
        private BackstageViewTabItem selectedTab;

        public BackstageViewControl()
        {
            Items = new BackstageViewItemCollection(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public BackstageViewItemCollection Items { get; }
        public int LeftPaneMaxWidth { get; set; } = 200;
        public int LeftPaneMinWidth { get; set; } = 100;

        private int LeftPaneWidth => Math.Max(LeftPaneMinWidth, Math.Min(LeftPaneMaxWidth, Width / 4));

        public BackstageViewTabItem SelectedTab
        {
            get => selectedTab;
            set
            {
                selectedTab = value;
                foreach (BackstageViewTabItem item in Items)
                {
                    if (item.ContentControl != null)
                    {
                        item.ContentControl.Visible = item == value;
                    }
                }
                PerformLayout();
                Invalidate();
            }
        }

        public int SelectedTabIndex
        {
            get => Items.IndexOf(selectedTab);
            set => SelectedTab = value >= 0 && value < Items.Count ? Items[value] : null;
        }

        public void BeginInit() { }

        public void EndInit() => SelectedTab = selectedTab;

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (selectedTab?.ContentControl != null)
            {
                selectedTab.ContentControl.Bounds = new Rectangle(LeftPaneWidth, 0, Math.Max(0, Width - LeftPaneWidth), Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle bounds = new Rectangle(0, i * CaptionHeight, LeftPaneWidth, CaptionHeight);
                if (Items[i] == selectedTab)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                }
                TextRenderer.DrawText(e.Graphics, Items[i].Caption, Font, bounds, Items[i] == selectedTab ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int index = e.Y / CaptionHeight;
            if (e.X < LeftPaneWidth && index < Items.Count)
            {
                SelectedTab = Items[index];
            }
        }
    }
}
