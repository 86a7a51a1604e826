/*
 * Provides a numeric repository item for volumes that keeps values as doubles and shows them in a
 * chosen measure unit, cubic metres by default. Outgoing values are converted with
 * NumberParser.ToUnit before the base formats them. Incoming text is parsed by doFormat and
 * converted back with FromUnit. AllowEmptyInput maps onto AllowNullInput and decides two things:
 * whether Delete or Backspace clears the value, and whether empty text is refused while editing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Dialogs
{
	[UserRepositoryItem("RegisterEditor")]
	public class VolumeEdit : NumericEditBase
	{

		public const string EditorName = "VolumeEdit";
		private MeasureUnit mUnits;

		static VolumeEdit()
		{
			RegisterEditor();
		}

		public VolumeEdit()
		{
			mUnits = MeasureUnit.CubicMeter;
			KeyDown += new KeyEventHandler(VolumeEdit_KeyDown);
		}

		/// <summary>
		/// Acts only when empty input is allowed and the key is Delete or Backspace with no
		/// modifier, since KeyData includes modifier keys. The editor value becomes null and the
		/// key is marked handled.
		/// </summary>
		void VolumeEdit_KeyDown(object sender, KeyEventArgs e)
		{
			if (AllowEmptyInput)
			{
				if (e.KeyData == Keys.Delete || e.KeyData == Keys.Back)
				{
					if (sender is DevExpress.XtraEditors.BaseEdit editor)
					{
						editor.EditValue = null;
						e.Handled = true;
					}
				}
			}
		}

		public override string EditorTypeName
		{
			get
			{
				return VolumeEdit.EditorName;
			}
		}

		public MeasureUnit Unit
		{
			get { return mUnits; }
			set { mUnits = value; }
		}

		public bool AllowEmptyInput
		{
			get
			{
				// Reads false for both False and Default.
				return AllowNullInput == DevExpress.Utils.DefaultBoolean.True;
			}
			set
			{
				if(value)
				{
					AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
				}
				else
				{
					AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
				}
			}
		}

		/// <summary>
		/// Converts double and float values to the chosen unit. Other values pass to the base
		/// unchanged.
		/// </summary>
		protected override ConvertEditValueEventArgs DoFormatEditValue(object val)
		{
			if (val != null)
			{
				if (val is double)
				{
					val = NumberParser.ToUnit((double)val, mUnits);
				}
			}

			if (val != null)
			{
				if (val is float)
				{
					val = NumberParser.ToUnit(Convert.ToDouble(val), mUnits);
				}
			}

			return base.DoFormatEditValue(val);
		}

		protected override ConvertEditValueEventArgs DoParseEditValue(object val)
		{
			if (val is string)
			{
				double result = double.NaN;
				// If the unit conversion throws, the original text is passed on to the base.
				if (doFormat((string)val, out result))
				{
					val = result;
				}
			}

			return base.DoParseEditValue(val);
		}

		/// <summary>
		/// Parses the text with ParseDouble and converts it from the chosen unit. Returns false
		/// only when FromUnit throws, since ParseDouble sits outside the try.
		/// </summary>
		bool doFormat(string textValue, out double res)
		{
			res = NumberParser.ParseDouble(textValue);

			try
			{
				res = NumberParser.FromUnit(res, mUnits);

				return true;
			}
			catch
			{
				return false;
			}
		}

		public static void RegisterEditor()
		{
			System.Drawing.Image img = null;
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(VolumeEditControl),
				 typeof(VolumeEdit), typeof(TextEditViewInfo), 
				new TextEditPainter(), true, img));
		}

		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			try
			{
				base.Assign(item);
				VolumeEdit source = item as VolumeEdit;
				if (source == null) return;
				// Writes the base's precision field directly from the source.
				decimalPlaces = source.Precision;
				mUnits = source.Unit;
			}
			finally
			{
				EndUpdate();
			}
		}

		protected override void RaiseEditValueChanging(ChangingEventArgs e)
		{
			// When empty input is not allowed, empty text or a null value cancels the change, and
			// non-empty text is parsed and passed to OnValueChanging. When empty input is allowed,
			// the change goes straight to the base.
			if (!AllowEmptyInput)
			{
				if (e.NewValue is string)
				{
					if (e.NewValue == null || ((string)e.NewValue).Length <= 0)
					{
						e.Cancel = true;
					}
					else
					{
						double value = double.NaN;
						if (e.NewValue != null)
						{
							doFormat((string)e.NewValue, out value);
						}

						OnValueChanging(value);
					}
				}
				else
				{
					e.Cancel = (e.NewValue == null);
				}
			}

			base.RaiseEditValueChanging(e);
		}

		/// <summary>
		/// Double and float values are converted with FromUnit and formatted by FormatVolume with
		/// Precision. Null and other values use the base display text.
		/// </summary>
		protected override void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
		{
			if (e.Value != null)
			{
				if (e.Value is double)
				{
					double degreeVal = NumberParser.FromUnit((double)e.Value, mUnits);

					e.DisplayText = NumberParser.FormatVolume(degreeVal, mUnits, Precision, true);

					return;
				}
			}

			if (e.Value != null)
			{
				if (e.Value is float)
				{
					double degreeVal = NumberParser.FromUnit(Convert.ToDouble(e.Value), mUnits);

					e.DisplayText = NumberParser.FormatVolume(degreeVal, mUnits, Precision, true);

					return;
				}
			}

			base.RaiseCustomDisplayText(e);
		}

	}
}
