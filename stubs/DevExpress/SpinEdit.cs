// Stand-in for DevExpress.XtraEditors.SpinEdit (not served here): a numeric up-down editor whose edit
// value is its decimal value, kept within the minimum and maximum (no limits while both are 0).
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public bool IsFloatValue { get; set; } = true;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    public class SpinEdit : BaseEdit
    {
        private readonly NumericUpDown box = new NumericUpDown { Dock = DockStyle.Fill };

        public SpinEdit()
        {
            Size = new Size(100, box.PreferredHeight);
            Controls.Add(box);
            ApplyLimits();
            box.ValueChanged += (sender, e) => EditValue = box.Value;
        }

        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        public decimal Value
        {
            get => box.Value;
            set => EditValue = value;
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ApplyLimits();
            box.DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
            if (Properties.Appearance.Options.UseFont && Properties.Appearance.Font != null)
            {
                box.Font = Properties.Appearance.Font;
            }
        }

        protected override void OnEditValueChanged()
        {
            ApplyLimits();
            box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, Convert.ToDecimal(EditValue ?? 0m)));
            base.OnEditValueChanged();
        }

        private void ApplyLimits()
        {
            bool unlimited = Properties.MinValue == 0m && Properties.MaxValue == 0m;
            box.Minimum = unlimited ? decimal.MinValue : Properties.MinValue;
            box.Maximum = unlimited ? decimal.MaxValue : Properties.MaxValue;
        }
    }
}
