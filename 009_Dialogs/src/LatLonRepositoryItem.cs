/*
 * Provides a latitude/longitude grid and form editor built on AngleEdit. It registers itself under
 * the name "LatLonEdit" and keeps one extra setting of its own, ShowDirection, which is passed to
 * NumberParser.FormatCoordinate. Edit text is built with NumberParser.FormatAngle in degree-minute
 * style. Display text parses the string value back with TryParseAngle before formatting it as a
 * coordinate. Printing reformats numeric cell values in the same way.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.Drawing;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Repository;

namespace Dialogs
{
    /// <summary>
    /// The attribute names the static method that adds this editor to the editor registry.
    /// </summary>
    [UserRepositoryItem("RegisterLatLonEditor")]
    public class LatLonRepositoryItem : AngleEdit
    {
        public const string LatLonEditName = "LatLonEdit";
        private bool showDirection;

        public override string EditorTypeName => "LatLonEdit";

        /// <summary>
        /// A static constructor runs once, before the type is first used, so the editor is
        /// registered before any instance exists.
        /// </summary>
        static LatLonRepositoryItem()
        {
            RegisterLatLonEditor();
        }

        public static void RegisterLatLonEditor()
        {
            Image image = null;
            // The name passed here matches EditorTypeName, so a lookup by "LatLonEdit" resolves to
            // this repository item, the text-edit view info and the text-edit painter.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("LatLonEdit", typeof(FileBinding), typeof(LatLonRepositoryItem), typeof(TextEditViewInfo), new TextEditPainter(), true, image));
        }

        /// <summary>
        /// mode, unit, decimalPlaces and useSymbol are inherited from AngleEdit. With decimalPlaces
        /// at 3, the edit format string becomes "F3".
        /// </summary>
        public LatLonRepositoryItem()
        {
            mode = AngleMode.Minutes;
            unit = AngleUnit.Degre_Minute;
            decimalPlaces = 3;
            useSymbol = false;
            showDirection = true;
            base.EditFormat.FormatType = FormatType.Custom;
            base.EditFormat.FormatString = "F" + decimalPlaces;
        }

        public bool ShowDirection
        {
            get
            {
                return showDirection;
            }
            set
            {
                showDirection = value;
            }
        }

        /// <summary>
        /// The finally block pairs EndUpdate with BeginUpdate even on the early return. When the
        /// source is not a LatLonRepositoryItem, only the base settings are copied and
        /// showDirection keeps its current value.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                LatLonRepositoryItem obj = item as LatLonRepositoryItem;
                if (obj == null)
                {
                    return;
                }
                showDirection = obj.ShowDirection;
            }
            finally
            {
                EndUpdate();
            }
        }

        protected override ConvertEditValueEventArgs DoFormatEditValue(object val)
        {
            string text = "";
            if (unit == AngleUnit.Degre_Minute || unit == AngleUnit.Degre_Minute_Seconde)
            {
                if (unit == AngleUnit.Degre_Minute)
                {
                    text = NumberParser.FormatAngle(AngleConverter.ToUnit(Convert.ToDouble(val), AngleUnit.Degree), unit, mode, decimalPlaces, useSymbol, true);
                }
                else
                {
                    text = NumberParser.FormatAngle(AngleConverter.ToUnit(Convert.ToDouble(val), AngleUnit.Degree), AngleUnit.Degre_Minute_Seconde, mode, decimalPlaces, useSymbol, true);
                }
                lastParseFailed = true;
                return new ConvertEditValueEventArgs(text);
            }
            return base.DoFormatEditValue(val);
        }

        /// <summary>
        /// String values are parsed into degrees and then formatted as a coordinate, which honours
        /// showDirection. The parse result flag is not consulted, so the displayed value is
        /// whatever TryParseAngle wrote to degres. Non-string values use the base display text.
        /// </summary>
        protected override void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
        {
            if (e.Value != null && e.Value is string)
            {
                double degres = 0.0;
                bool flag = TryParseAngle((string)e.Value, out degres);
                e.DisplayText = NumberParser.FormatCoordinate(degres, unit, decimalPlaces, showDirection, true);
            }
            else
            {
                base.RaiseCustomDisplayText(e);
            }
        }

        /// <summary>
        /// Only double or float print values are rewritten: a float is widened to double, TextValue
        /// becomes the ConvertAngle result, and Text is the coordinate string. Any other value type
        /// leaves the brick as the base produced it.
        /// </summary>
        public override IVisualBrick GetBrick(PrintCellHelperInfo info)
        {
            TextBrick textBrick = base.GetBrick(info) as TextBrick;
            if (textBrick.TextValue is double)
            {
                double degres = (double)textBrick.TextValue;
                textBrick.TextValue = AngleConverter.ConvertAngle(degres);
                textBrick.Text = NumberParser.FormatCoordinate(degres, unit, decimalPlaces, showDirection, true);
            }
            else if (textBrick.TextValue is float)
            {
                double degres2 = Convert.ToDouble(textBrick.TextValue);
                textBrick.TextValue = AngleConverter.ConvertAngle(degres2);
                textBrick.Text = NumberParser.FormatCoordinate(degres2, unit, decimalPlaces, showDirection, true);
            }
            return textBrick;
        }
    }
}
