/*
 * Provides a button editor for a numeric value that is shown and typed in a selectable angleUnit
 * with a configurable number of decimals. Text is parsed with NumberParser.ParseValue and
 * converted back for editing with NumberParser.ConvertToUnit. Display text is computed separately
 * in RaiseCustomDisplayText, where two units get their own conversions. While text is being typed,
 * RaiseEditValueChanging pushes the parsed double to ValueChanged subscribers. Assign copies the
 * unit, the decimals and those subscribers, so copies of the item raise the same handlers.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.Accessibility;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;

namespace Dialogs
{
    [UserRepositoryItem("RegisterSlopeButtonEditor")]
    public class SlopeButtonRepositoryItem : RepositoryItemButtonEdit
    {
        public const string SlopeButtonEditName = "SlopeButtonEdit";
        protected int decimalPlaces;
        protected global::AngleUnit angleUnit;

        /// <summary>
        /// Raised with the parsed double each time the pending edit value is a non-empty string.
        /// </summary>
        public event DoubleChangedHandler ValueChanged;

        /// <summary>
        /// The type name is this item's lookup name among registered editors.
        /// </summary>
        public override string EditorTypeName => SlopeButtonEditName;

        static SlopeButtonRepositoryItem()
        {
            RegisterSlopeButtonEditor();
        }

        public static void RegisterSlopeButtonEditor()
        {
            // Registration uses the same name returned by EditorTypeName, and pairs the item with
            // SlopeButtonEditControl, the button-edit view info, the painter and the accessibility
            // object.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(SlopeButtonEditName, typeof(SlopeButtonEditControl), typeof(SlopeButtonRepositoryItem), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true, null, typeof(ButtonEditAccessible)));
        }

        /// <summary>
        /// UseTextOptions must be true, otherwise the centered HAlignment is not applied to the
        /// text.
        /// </summary>
        public SlopeButtonRepositoryItem()
        {
            decimalPlaces = 2;
            angleUnit = global::AngleUnit.Régression;
            EditFormat.FormatType = FormatType.Custom;
            Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            Appearance.Options.UseTextOptions = true;
        }

        /// <summary>
        /// The setter keeps EditFormat.FormatString in step with the value; for example, 4 gives
        /// "F4". The constructor writes the field directly, so the format string is only set when
        /// this setter runs.
        /// </summary>
        public virtual int DecimalPlaces
        {
            get
            {
                return decimalPlaces;
            }
            set
            {
                decimalPlaces = value;
                base.EditFormat.FormatString = "F" + decimalPlaces;
            }
        }

        public global::AngleUnit AngleUnit
        {
            get
            {
                return angleUnit;
            }
            set
            {
                angleUnit = value;
            }
        }

        /// <summary>
        /// Copying ValueChanged means the target invokes the source's handler list as it stands at
        /// the time of assignment. When the source is another item type, only the base settings are
        /// copied.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                SlopeButtonRepositoryItem source;
                object obj = source = item as SlopeButtonRepositoryItem;
                if (obj == null)
                {
                    return;
                }
                decimalPlaces = source.DecimalPlaces;
                angleUnit = source.AngleUnit;
                ValueChanged = source.ValueChanged;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// value always receives what ParseValue returned, even when parsing fails. Only the return
        /// value tells the caller whether it can be trusted.
        /// </summary>
        protected bool TryParseValue(string text, out double value)
        {
            string input = text;
            bool parsed = false;
            value = NumberParser.ParseValue(input, angleUnit, AngleUnit.Degre, out parsed);
            if (!parsed)
            {
                return false;
            }
            return true;
        }

        private double ConvertToUnit(double value)
        {
            return NumberParser.ConvertToUnit(value, angleUnit);
        }

        protected override ConvertEditValueEventArgs DoFormatEditValue(object val)
        {
            if (val != null && (val is double || val is float))
            {
                // The outer check guarantees a double or a float here. A float such as 1.5f is
                // widened to 1.5 before it is converted into angleUnit.
                double value = ((!(val is double)) ? ((val is float) ? Convert.ToDouble(val) : 0.0) : ((double)val));
                val = ConvertToUnit(value);
            }
            return base.DoFormatEditValue(val);
        }

        /// <summary>
        /// The parse flag is ignored, so the edit value becomes whatever ParseValue produced for
        /// the text. Non-string values pass through unchanged.
        /// </summary>
        protected override ConvertEditValueEventArgs DoParseEditValue(object val)
        {
            if (val is string)
            {
                double valDbl = 0.0;
                bool b = TryParseValue((string)val, out valDbl);
                val = valDbl;
            }
            return base.DoParseEditValue(val);
        }

        /// <summary>
        /// Screen text uses its own conversion rather than ConvertToUnit. For Régression the value
        /// is divided by 3, so 6.0 shows as 2.0. For Zénith it is the tangent of the value read as
        /// degrees, so 45 shows as about 1.0. Other units are formatted as stored.
        /// </summary>
        protected override void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
        {
            if (e.Value != null && (e.Value is double || e.Value is float))
            {
                double num = 0.0;
                if (e.Value is double)
                {
                    num = (double)e.Value;
                }
                else if (e.Value is float)
                {
                    num = Convert.ToSingle(e.Value);
                }
                if (angleUnit == global::AngleUnit.Régression)
                {
                    num /= 3.0;
                }
                else if (angleUnit == global::AngleUnit.Zénith)
                {
                    try
                    {
                        num = Math.Tan(num * 3.1415926535897931 / 180.0);
                    }
                    catch
                    {
                        num = 0.0;
                    }
                }
                e.DisplayText = NumberParser.FormatValue(num, angleUnit, AngleUnit.Degre_Decimal, decimalPlaces, true);
            }
            else
            {
                base.RaiseCustomDisplayText(e);
            }
        }

        /// <summary>
        /// The handler is invoked before the base event, so it sees the parsed value even if a
        /// subscriber to the base event later cancels the change. Empty strings and non-string
        /// values do not raise it.
        /// </summary>
        protected override void RaiseEditValueChanging(ChangingEventArgs e)
        {
            if (ValueChanged != null)
            {
                if (e.NewValue is string)
                {
                    if (e.NewValue != null && ((string)e.NewValue).Length > 0 && ValueChanged != null)
                    {
                        double d = 0.0;
                        bool flag = TryParseValue((string)e.NewValue, out d);
                        ValueChanged(d);
                    }
                }
            }
            base.RaiseEditValueChanging(e);
        }

        /// <summary>
        /// Printing, unlike screen display, uses ConvertToUnit and plain fixed-point text. For
        /// example, with decimalPlaces at 2, a converted 12.3456 prints as "12.35". Other value
        /// types keep the base brick.
        /// </summary>
        public override IVisualBrick GetBrick(PrintCellHelperInfo info)
        {
            TextBrick textBrick = base.GetBrick(info) as TextBrick;
            if (textBrick.TextValue is double)
            {
                double num = (double)textBrick.TextValue;
                num = NumberParser.ConvertToUnit(num, angleUnit);
                textBrick.TextValue = num;
                textBrick.Text = num.ToString("F" + decimalPlaces);
            }
            else if (textBrick.TextValue is float)
            {
                double num2 = Convert.ToDouble(textBrick.TextValue);
                num2 = NumberParser.ConvertToUnit(num2, angleUnit);
                textBrick.TextValue = num2;
                textBrick.Text = num2.ToString("F" + decimalPlaces);
            }
            return textBrick;
        }
    }
}
