using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Dialogs
{
    #region AreaEdit

    /// <summary>
    /// Implements AreaEdit
    /// </summary>
    [UserRepositoryItem("RegisterEditor")]
    public class AreaEdit : NumericEditBase
    {
        #region Members
        /// <summary>
        /// Name of this editor
        /// </summary>
        public const string AreaEditorName = "AreaEdit";

        /// <summary>
        /// Backing store field for <see cref="Unit">Unit</see>
        /// </summary>
        private MeasureUnit _DistanceType;

        #endregion

        #region Constructor

        /// <summary>
        /// The static constructor registers the editor once per type, before first use.
        /// </summary>
        static AreaEdit()
        {
            RegisterEditor();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AreaEdit()
        {
            // The starting unit comes from the value table; Assign or the Unit setter can replace
            // it later.
            _DistanceType = (MeasureUnit)ValueTable.GetInt(824);
            // Unlike the distance editor, this handler is attached in the constructor.
            KeyDown += new KeyEventHandler(AreaEdit_KeyDown);
        }

        #endregion

        #region OnKeyDown method
        private void AreaEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (AllowNullEntry)
            {
                if ((int)e.KeyData == ValueTable.GetInt(748) || (int)e.KeyData == ValueTable.GetInt(752))
                {
                    // The value is cleared whatever the selection is, unlike the distance editor,
                    // which needs the whole text selected.
                    if (sender is BaseEdit txtEdit)
                    {
                        txtEdit.EditValue = null;
                        e.Handled = ValueTable.GetInt(756) != 0;
                    }
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// The name used to identify this editor
        /// </summary>
        public override string EditorTypeName => StringTable.GetString(256);


        /// <summary>
        /// Gets or sets the distance type
        /// </summary>
        public MeasureUnit Unit
        {
            get => _DistanceType;
            set => _DistanceType = value;
        }


        /// <summary>
        /// Gets or sets if this control accepts null as an edit value.
        /// </summary>
        public bool AllowNullEntry
        {
            get => (int)AllowNullInput == ValueTable.GetInt(760);
            set
            {
                if (value)
                    AllowNullInput = (DevExpress.Utils.DefaultBoolean)ValueTable.GetInt(764);
                else
                    AllowNullInput = (DevExpress.Utils.DefaultBoolean)ValueTable.GetInt(768);
            }
        }

        /// <summary>
        /// Handles the FormatEditValue event. Converts the edit value to the distance unit.
        /// </summary>
        protected override ConvertEditValueEventArgs DoFormatEditValue(object val)
        {
            // No offset is applied here; area values are converted with Unit only.
            if (val is double)
            {
                val = NumberParser.ConvertMetricDegreeToDistance((double)val, Unit);
            }
            // This is a separate if and not an else, so the second test runs on the value produced
            // by the first branch.
            if (val is float)
            {
                val = NumberParser.ConvertMetricDegreeToDistance(Convert.ToDouble(val), Unit);
            }

            return base.DoFormatEditValue(val);
        }


        /// <summary>
        /// Handles the ParseEditValue event.
        /// Converts the string edit value into a double.
        /// </summary>
        protected override ConvertEditValueEventArgs DoParseEditValue(object val)
        {
            if (val is string)
            {
                double result = 0.0;
                // On failure the string is passed on unchanged for the base class to handle.
                if (TryParse((string)val, out result))
                {
                    val = result;
                }
            }

            return base.DoParseEditValue(val);

        }


        /// <summary>
        /// Tries to convert the string into a double. 
        /// If the conversion is successful it stores the double in the second parameter
        /// </summary>
        /// <param name="stringValue"></param>
        /// <param name="doubleValue"></param>
        /// <returns></returns>
        private bool TryParse(string stringValue, out double doubleValue)
        {
            // The parse step sits outside the try, so its exceptions are not caught here; only the
            // unit conversion below is caught.
            doubleValue = NumberParser.ConvertDistanceToMetricDegrees(stringValue);
            try
            {
                doubleValue = NumberParser.ConvertDistanceToMetricDegrees(doubleValue, Unit);
                return ValueTable.GetInt(780) != 0;
            }
            catch
            {
                return ValueTable.GetInt(784) != 0;
            }
        }


        /// <summary>
        /// Registers this editor
        /// </summary>
        public static void RegisterEditor()
        {
            Image img = null;
            // The image is null, so the registry shows no icon for this editor. The text view info
            // and painter are used, not the button-edit ones.
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(StringTable.GetString(256), typeof(AreaEditControl), typeof(AreaEdit), typeof(DevExpress.XtraEditors.ViewInfo.TextEditViewInfo), new DevExpress.XtraEditors.Drawing.TextEditPainter(), ValueTable.GetInt(788) != 0, img));
        }


        #region Copy&Paste

        /// <summary>
        /// Assigns the data of the passed editor to this instance,
        /// including the custom events.
        /// </summary>
        public override void Assign(DevExpress.XtraEditors.Repository.RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                AreaEdit source = item as AreaEdit;

                // When the source is a different item type, only base properties are copied, and
                // EndUpdate still runs.
                if (source == null) return;

                // Area has no offset, so the decimal places and unit are the only extra state to
                // copy.
                _DecimalPlaces = source.DecimalPlaces;
                _DistanceType = source.Unit;

            }
            finally
            {
                EndUpdate();
            }
        }
        #endregion



        /// <summary>
        /// Raises the EditValueChanging event. Allows you to cancel the event.
        /// </summary>
        /// <param name="e">an EditValueChangingEventArgs that contains the event data.</param>
        protected override void RaiseEditValueChanging(DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (!AllowNullEntry)
            {
                if (e.NewValue is string)
                {
                    // A string no longer than the value-table length counts as empty, and the
                    // table flag decides whether to cancel.
                    if (e.NewValue == null || ((string)e.NewValue).Length <= ValueTable.GetInt(792))
                    {
                        e.Cancel = ValueTable.GetInt(796) != 0;
                    }
                    else
                    {
                        double temp = 0.0;
                        if (e.NewValue != null)
                        {
                            // The parse result is ignored; on failure temp holds whatever the
                            // parse step produced and is still range-checked.
                            _ = TryParse((string)e.NewValue, out temp);
                        }

                        CheckDegreeRange(temp);
                    }
                }
                else
                {
                    // A value that is not a string is cancelled only when it is null.
                    e.Cancel = (e.NewValue == null);
                }
            }
            // The base event is raised even when the edit is cancelled.
            base.RaiseEditValueChanging(e);
        }


        /// <summary>
        /// Raises the CustomDisplayText event.
        /// </summary>
        /// <param name="e">
        /// a CustomDisplayTextEventArgs  object that contains the event data.
        /// </param>
        protected override void RaiseCustomDisplayText(DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value != null && (e.Value is double))
            {
                double dbl = NumberParser.ConvertDistanceToMetricDegrees((double)e.Value, Unit);
                // Area text is built by the area formatter using a display format taken from the
                // table; both branches use the same unit and decimal places.
                e.DisplayText = NumberParser.ConvertMetricDegreeToAreaDistance(dbl, _DistanceType, DecimalPlaces, ValueTable.GetInt(808) != 0, (AreaDisplayFormat)ValueTable.GetInt(812));
            }
            else if (e.Value != null && (e.Value is float))
            {
                double dbl = NumberParser.ConvertDistanceToMetricDegrees(Convert.ToDouble(e.Value), Unit);
                e.DisplayText = NumberParser.ConvertMetricDegreeToAreaDistance(dbl, _DistanceType, DecimalPlaces, ValueTable.GetInt(816) != 0, (AreaDisplayFormat)ValueTable.GetInt(820));
            }
            else
                base.RaiseCustomDisplayText(e);

        }

        #endregion
    }

    #endregion
}
