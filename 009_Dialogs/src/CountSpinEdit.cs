using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Dialogs
{
    /// <summary>
    /// Settings of a CountSpinEdit: the decimals shown and the limits of its number (none while
    /// both are 0); while BlockNegative is set the number does not go below 0, and while
    /// AutoSelectText is set the whole number is selected when the editor is entered.
    /// </summary>
    public class RepositoryItemCountSpinEdit : RepositoryItemTextEdit
    {
        public int Decimals { get; set; }
        public bool BlockNegative { get; set; }
        public bool AutoSelectText { get; set; }
        public double MinValue { get; set; }
        public double MaxValue { get; set; }
    }

    /// <summary>
    /// A spin editor for a number; its edit value is a double, and a number being typed counts as
    /// soon as the value is read.
    /// </summary>
    public class CountSpinEdit : BaseEdit
    {
        private readonly NumericUpDown box = new NumericUpDown { Dock = DockStyle.Fill };

        public CountSpinEdit()
        {
            Size = new Size(100, box.PreferredHeight);
            Controls.Add(box);
            box.Enter += (sender, e) =>
            {
                if (Properties.AutoSelectText)
                {
                    box.Select(0, box.Text.Length);
                }
            };
        }

        public new RepositoryItemCountSpinEdit Properties => (RepositoryItemCountSpinEdit)base.Properties;

        public override object EditValue
        {
            get => (double)box.Value;
            set
            {
                ApplySettings();
                box.Value = Math.Max(box.Minimum, Math.Min(box.Maximum, Convert.ToDecimal(value ?? 0.0)));
                base.EditValue = (double)box.Value;
            }
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCountSpinEdit();

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            ApplySettings();
        }

        private void ApplySettings()
        {
            bool unlimited = Properties.MinValue == 0 && Properties.MaxValue == 0;
            box.Minimum = Properties.BlockNegative ? Math.Max(0m, (decimal)Properties.MinValue) : unlimited ? decimal.MinValue : (decimal)Properties.MinValue;
            box.Maximum = unlimited ? decimal.MaxValue : (decimal)Properties.MaxValue;
            box.DecimalPlaces = Properties.Decimals;
        }
    }
}
