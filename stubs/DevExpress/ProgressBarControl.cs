// Stand-in for DevExpress.XtraEditors.ProgressBarControl (not served here): a bar filled by its position
// between minimum and maximum (a position outside is kept at the nearer end), with the position or its
// percentage as title text, which CustomDisplayText may change.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public bool PercentView { get; set; } = true;
        public bool ShowTitle { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public class ProgressBarControl : BaseEdit
    {
        private int position;

        public ProgressBarControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

        public bool ShowProgressInTaskBar { get; set; }

        public int Position
        {
            get => position;
            set
            {
                position = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value));
                Invalidate();
            }
        }

        public event CustomDisplayTextEventHandler CustomDisplayText
        {
            add => Properties.CustomDisplayText += value;
            remove => Properties.CustomDisplayText -= value;
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemProgressBar();

        protected override void OnPaint(PaintEventArgs e)
        {
            int range = Properties.Maximum - Properties.Minimum;
            int done = range > 0 ? (position - Properties.Minimum) * 100 / range : 0;
            e.Graphics.FillRectangle(SystemBrushes.Window, ClientRectangle);
            e.Graphics.FillRectangle(SystemBrushes.Highlight, 0, 0, ClientSize.Width * done / 100, ClientSize.Height);
            if (Properties.ShowTitle)
            {
                string text = Properties.GetDisplayText(Properties.PercentView ? done : position);
                TextRenderer.DrawText(e.Graphics, text, Properties.Appearance.Font ?? Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
