// Stand-in for DevExpress.XtraEditors.ToggleSwitch (not served here): an on/off editor that a click
// turns over, painted by the painter registered for its class (the plain toggle-switch painter when
// none is).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ToggleSwitch : BaseEdit
    {
        private static readonly ToggleSwitchPainter DefaultPainter = new ToggleSwitchPainter();

        public ToggleSwitch()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Size = new Size(95, 24);
        }

        public new RepositoryItemToggleSwitch Properties => (RepositoryItemToggleSwitch)base.Properties;

        public bool IsOn
        {
            get => EditValue is bool on && on;
            set => EditValue = value;
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemToggleSwitch();

        protected override void OnClick(EventArgs e)
        {
            IsOn = !IsOn;
            base.OnClick(e);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Invalidate();
        }

        protected override void OnPropertiesChanged() => Invalidate();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ToggleSwitchPainter painter = EditorRegistrationInfo.Default.Editors.FindByEditorType(GetType())?.Painter as ToggleSwitchPainter;
            (painter ?? DefaultPainter).Draw(e.Graphics, this);
        }
    }
}
