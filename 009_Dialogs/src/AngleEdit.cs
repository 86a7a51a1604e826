/*
 * Provides a DevExpress text-edit repository item that holds an angle as a double or float and
 * shows it in a chosen unit and mode. The static constructor registers the item once, adding it
 * with its control, view info and painter to the editor registry. Outgoing values pass through
 * azimuth normalisation and unit conversion before the base formats them. Typed text goes through
 * TryParseAngle back to a double. The Precision, Mode, Unit and UseSymbol settings are shared by
 * these paths, and Assign copies them between items.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraPrinting;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialogs
{
	[UserRepositoryItem("RegisterEditor")]
	public class AngleEdit : RepositoryItemTextEdit
	{
		public const string EditorName = "AngleEdit";

		/// <summary>
		/// Raised while the text is being edited, carrying the angle parsed from the new text.
		/// Assign copies the delegate to the target item.
		/// </summary>
		public event DoubleChangedHandler ValueChanged;

		protected int decimalPlaces;

		protected AngleMode mode;

		protected AngleUnit unit;

		protected bool useSymbol;

		/// <summary>
		/// Set to true whenever TryParseAngle cannot parse its text.
		/// </summary>
		protected bool lastParseFailed;

		static AngleEdit()
		{
			RegisterEditor();
		}

		public AngleEdit()
		{
			decimalPlaces = 2;
			mode = AngleMode.Normal;
			unit = AngleUnit.Degree;
			useSymbol = false;
			lastParseFailed = false;
			// The custom format type lets Precision put its "F" format string on EditFormat.
			base.EditFormat.FormatType = FormatType.Custom;
			Appearance.TextOptions.HAlignment = HorzAlignment.Far;
			Appearance.Options.UseTextOptions = true;
		}

		public override string EditorTypeName
		{
			get
			{
				return "AngleEdit";
			}
		}

		public static void RegisterEditor()
		{
			Image img = null;

			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("AngleEdit",
				typeof(AngleEditControl), typeof(AngleEdit), typeof(TextEditViewInfo),
				new TextEditPainter(), true, img));
		}

		public virtual int Precision
		{
			get
			{
				return decimalPlaces;
			}

			// Keeps EditFormat in step with the precision, so a value of 3 gives the format string
			// "F3".
			set
			{
				decimalPlaces = value;
				base.EditFormat.FormatString = "F" + decimalPlaces.ToString();
			}
		}

		public AngleMode Mode
		{
			get
			{
				return mode;
			}

			set
			{
				mode = value;
			}
		}

		public AngleUnit Unit
		{
			get
			{
				return unit;
			}

			set
			{
				unit = value;
			}
		}

		public bool UseSymbol
		{
			get
			{
				return useSymbol;
			}

			set
			{
				useSymbol = value;
			}
		}

		/// <summary>
		/// Copies the settings between BeginUpdate and EndUpdate so they arrive as one update. If
		/// item is not an AngleEdit, only the base settings are copied, and the finally block still
		/// ends the update.
		/// </summary>
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();

			try
			{
				base.Assign(item);
				AngleEdit source = item as AngleEdit;
				if (source == null)
					return;
				decimalPlaces = source.Precision;
				unit = source.Unit;
				mode = source.Mode;
				useSymbol = source.UseSymbol;
				// The target item shares the source's handlers.
				ValueChanged = source.ValueChanged;
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// Text longer than one character whose last letter is N or n is read as degrees with that
		/// letter removed, whatever Unit is set; for example, "45n" is parsed as "45" in degrees.
		/// Other text is parsed in Unit, after half-width normalisation when Unit is Dms. Returns
		/// false and sets lastParseFailed when the parser reports failure.
		/// </summary>
		protected bool TryParseAngle(string textVal, out double angle)
		{
			string text = textVal;
			angle = double.NaN;
			bool Parsed = false;
			bool Handled = false;
			if (text.Length > 1)
			{
				string upper = text.ToUpper();
				if (upper[upper.Length - 1] == 'N')
				{
					upper = upper.Substring(0, upper.Length - 1);
					angle = NumberParser.ParseAngle(upper, AngleUnit.Degree, mode, useSymbol, out Parsed);
					Handled = true;
				}
			}
			if (!Handled)
			{
				if (unit == AngleUnit.Dms)
				{
					text = TextHelper.Normalize(text, SymbolMode.HalfWidth);
				}
				angle = NumberParser.ParseAngle(text, unit, mode, useSymbol, out Parsed);
			}
			if (!Parsed)
			{
				lastParseFailed = true;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Converts a stored angle to the unit shown while editing. Dms converts as plain degrees.
		/// </summary>
		private double to_unit(double angle)
		{
			double result = 0.0;
			if(unit == AngleUnit.Dms)
			{
				result = AngleConverter.ToUnit(angle, AngleUnit.Degree);
			}
			else
			{
				result = AngleConverter.ToUnit(angle, unit);
			}
			return result;
		}

		/// <summary>
		/// Only double and float values are changed. In Azimuth mode they are turned into an
		/// azimuth and normalised by one radian turn, then converted by to_unit before the base
		/// formats them.
		/// </summary>
		protected override ConvertEditValueEventArgs DoFormatEditValue(object val)
		{
			if (val != null && (val is double || val is float))
			{
				double value;
				if (val is double) value = (double)val;
				else if (val is float) value = Convert.ToDouble(val);
				else value = double.NaN;
				if (mode == AngleMode.Azimuth)
				{
					value = AngleConverter.Normalize(AngleConverter.ToAzimuth(value), AngleUnit.Radian);
				}
				val = to_unit(value);
			}
			return base.DoFormatEditValue(val);
		}

		/// <summary>
		/// Text is replaced by the double that TryParseAngle returns, and that double goes to the
		/// base.
		/// </summary>
		protected override ConvertEditValueEventArgs DoParseEditValue(object val)
		{
			if (val is string)
			{
				double value = double.NaN;
				TryParseAngle((string)val, out value);
				val = value;
			}
			return base.DoParseEditValue(val);
		}

		/// <summary>
		/// Builds the display text for double and float values through FormatAngle. Other values
		/// are left to the base.
		/// </summary>
		protected override void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
		{
			if (e.Value != null && (e.Value is double || e.Value is float))
			{
				double value = double.NaN;
				if (e.Value is double)
				{
					value = (double)e.Value;
				}
				else if (e.Value is float)
				{
					value = Convert.ToSingle(e.Value);
				}
				if (unit == AngleUnit.Dms)
				{
					// Dms converts as degrees, as in to_unit.
					value = AngleConverter.ToDisplayUnit(value, AngleUnit.Degree);
				}
				else
				{
					value = AngleConverter.ToDisplayUnit(value, unit);
				}
				// Here normalisation comes after conversion to display units, so it is done by one
				// turn of the shown unit.
				if (mode == AngleMode.Azimuth)
				{
					value = AngleConverter.Normalize(AngleConverter.ToAzimuth(value), unit);
				}
				e.DisplayText = NumberParser.FormatAngle(value, unit, mode, decimalPlaces, useSymbol, true);
			}
			else
			{
				base.RaiseCustomDisplayText(e);
			}
		}

		protected override void RaiseEditValueChanging(ChangingEventArgs e)
		{
			// Fires ValueChanged only for non-empty text, and does so before the base raises its
			// own changing event.
			if (ValueChanged != null && e.NewValue is string && e.NewValue != null && ((string)e.NewValue).Length > 0 && ValueChanged != null)
			{
				double angle = double.NaN;
				TryParseAngle((string)e.NewValue, out angle);
				ValueChanged(angle);
			}
			base.RaiseEditValueChanging(e);
		}

		public override IVisualBrick GetBrick(PrintCellHelperInfo info)
		{
			// The brick from the base is used as a TextBrick, and its value is printed as the edit
			// text shows it, in the display unit with the editor's precision.
			TextBrick textBrick = base.GetBrick(info) as TextBrick;
            // Double and float values get the same azimuth and to_unit steps as DoFormatEditValue,
            // then text with Precision decimal places.
            if (textBrick.TextValue is double)
            {
				double num = (double)textBrick.TextValue;
				if (mode == AngleMode.Azimuth)
				{
					num = AngleConverter.Normalize(AngleConverter.ToAzimuth(num), AngleUnit.Radian);
				}
				num = to_unit(num);
                textBrick.TextValue = num;
                textBrick.Text = num.ToString("F" + decimalPlaces.ToString());
            }
			else if (textBrick.TextValue is float)
			{
				double num = Convert.ToDouble(textBrick.TextValue);
				if (mode == AngleMode.Azimuth)
				{
					num = AngleConverter.Normalize(AngleConverter.ToAzimuth(num), AngleUnit.Radian);
				}
				num = to_unit(num);
				textBrick.TextValue = num;
				textBrick.Text = num.ToString("F" + decimalPlaces.ToString());
			}
			return textBrick;
		}
	}
}
