using System;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using System.Windows.Forms;

namespace Dialogs
{
    #region DistanceButtonEdit

    /// <summary>
    /// Implements Distance Button Edit
    /// </summary>
    [UserRepositoryItem("RegisterEditor")]
    public partial class DistanceButtonEdit : ButtonEditBase2
    {
        #region Members
        /// <summary>
        /// Name of this editor
        /// </summary>
        public const string DistanceEditorName = "DistanceButtonEdit";

        /// <summary>
        /// Backing store field for <see cref="Unit">Unit</see>
        /// </summary>
        private MeasureUnit _DistanceType;

        /// <summary>
        /// Backing store field for <see cref="Offset"/>
        /// </summary>
        private OffsetOptions _DistanceDegreeOffset;

        #endregion

        #region Constructor

        /// <summary>
        /// Registration runs once per type, before the first instance or static member is used, so
        /// the editor is known to the editor registry before any form or grid asks for it by name.
        /// </summary>
        static DistanceButtonEdit()
        {
            // Called from the static constructor so the entry is added only once; calling
            // RegisterEditor again adds a second entry.
            RegisterEditor();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public DistanceButtonEdit()
        {
            // The starting unit comes from the value table rather than a literal; Assign or the
            // Unit setter can replace it later.
            _DistanceType = (MeasureUnit)ValueTable.GetInt(744);
            // Offset is never null after construction; the Offset setter keeps that rule by
            // replacing null with a new default instance.
            _DistanceDegreeOffset = new OffsetOptions();

        }

        #endregion
        #region Registration

        /// <summary>
        /// Registers this editor
        /// </summary>
        public static void RegisterEditor()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(StringTable.GetString(219), typeof(DocumentBinding), typeof(DistanceButtonEdit), typeof(DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo), new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), ValueTable.GetInt(664) != 0, null,
            typeof(DevExpress.Accessibility.ButtonEditAccessible)));

        }

        #endregion

        #region OnKeyDown method
        private void DistanceButtonEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Clearing by key is only allowed when the editor accepts null; otherwise the key
            // falls through to normal handling.
            if (AllowNullEntry)
            {
                if ((int)e.KeyData == ValueTable.GetInt(668) || (int)e.KeyData == ValueTable.GetInt(672))
                {
                    DocumentBinding txtEdit = sender as DocumentBinding;
                    if (txtEdit != null && txtEdit.SelectionLength > ValueTable.GetInt(676))
                    {
                        // Only a selection that covers the whole text clears the value, so
                        // deleting part of the number still edits it as text.
                        if (txtEdit.SelectionLength == txtEdit.Text.Length)
                        {
                            txtEdit.EditValue = null;
                            e.Handled = ValueTable.GetInt(680) != 0;
                        }
                    }
                }
            }
        }
        #endregion
        #region Overrides

        /// <summary>
        /// The name used to identify this editor
        /// </summary>
        public override string EditorTypeName
        {
            get { return StringTable.GetString(219); }
        }


        /// <summary>
        /// Gets or sets the distance type
        /// </summary>
        public MeasureUnit Unit
        {
            get { return _DistanceType; }
            set { _DistanceType = value; }
        }


        /// <summary>
        /// Gets or sets if this control accepts null as an edit value.
        /// </summary>
        public bool AllowNullEntry
        {
            // AllowNullEntry is derived from AllowNullInput and has no field of its own, so
            // setting either one changes both.
            get { return (int)AllowNullInput == ValueTable.GetInt(684); }
            set
            {
                if (value)
                    AllowNullInput = (DevExpress.Utils.DefaultBoolean)ValueTable.GetInt(688);
                else
                    AllowNullInput = (DevExpress.Utils.DefaultBoolean)ValueTable.GetInt(692);
            }
        }

        /// <summary>
        /// Handles the FormatEditValue event. Applies the offset and converts the edit value to the distance unit.
        /// </summary>
        protected override ConvertEditValueEventArgs DoFormatEditValue(object val)
        {
            if (val != null && val is double)
            {
                // The offset is added in stored metric units before conversion. For example, with
                // offset 2 a stored 8 is shown as the unit value of 10, which reverses the
                // subtraction in DoParseEditValue.
                val = NumberParser.ConvertMetricDegreeToDistance((double)val + _DistanceDegreeOffset.Offset, Unit);
            }
            else if (val != null && val is float)
            {
                // Float values take the same path as doubles once widened, so both stored types
                // display alike.
                val = NumberParser.ConvertMetricDegreeToDistance(Convert.ToDouble(val) + _DistanceDegreeOffset.Offset, Unit);
            }

            return base.DoFormatEditValue(val);

        }


        /// <summary>
        /// Handles the ParseEditValue event. 
        /// Converts the string edit value into a double then removes the Degree offset
        /// </summary>
        protected override ConvertEditValueEventArgs DoParseEditValue(object val)
        {
            if (val is string)
            {
                double result = 0.0;
                if (TryParse((string)val, out result))
                {
                    // This is the inverse of DoFormatEditValue: the entered value is converted to
                    // metric first, then the offset is removed. With offset 2, an entry worth 10
                    // is stored as 8.
                    result = result - _DistanceDegreeOffset.Offset;

                    // Clamping happens after the offset is removed, so the limits apply to the
                    // stored metric value and not to the number shown. Only one limit is checked,
                    // and the minimum is checked first.
                    if (DegreeClampingMinimumLimit && (result < MinimumDegreesMetric))
                        result = MinimumDegreesMetric;
                    else if (DegreeClampingMaximumLimit && (result > MaximumDegreesMetric))
                        result = MaximumDegreesMetric;

                    val = result;
                }
            }
            // Text that fails to parse reaches the base class still as a string.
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
            // The text is parsed first, outside the try, so an exception from this call is not
            // caught here and reaches the caller.
            doubleValue = NumberParser.ConvertDistanceToMetricDegrees(stringValue);
            try
            {
                // This second step applies the current Unit to the parsed number. Only a failure
                // in this step is turned into the failure result.
                doubleValue = NumberParser.ConvertDistanceToMetricDegrees(doubleValue, Unit);
                return ValueTable.GetInt(704) != 0;
            }
            catch
            {
                return ValueTable.GetInt(708) != 0;
            }
        }


        #region Copy&Paste

        /// <summary>
        /// Assigns the data of the passed editor to this instance,
        /// including the custom events.
        /// </summary>
        public override void Assign(RepositoryItem item)
        {
            // BeginUpdate and EndUpdate surround the copy so that property-change notifications
            // are held until every field has been set.
            BeginUpdate();
            try
            {
                base.Assign(item);
                DistanceButtonEdit source = item as DistanceButtonEdit;

                // When the source is a different item type, only the base properties are copied;
                // the finally block still calls EndUpdate.
                if (source == null) return;

                _DecimalPlaces = source.DecimalPlaces;
                _DistanceType = source.Unit;
                // The offset object is taken from the source as a reference, so it is not copied
                // here.
                _DistanceDegreeOffset = source._DistanceDegreeOffset ;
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
            // Empty or null edits are checked only when null entry is off; otherwise every value
            // goes straight to the base.
            if (!AllowNullEntry)
            {
                if (e.NewValue is string)
                {
                    // A string no longer than the value-table length counts as empty, and the edit
                    // is cancelled or allowed by the table flag.
                    if (e.NewValue == null || ((string)e.NewValue).Length <= ValueTable.GetInt(712))
                    {
                        e.Cancel = ValueTable.GetInt(716) != 0;
                    }
                    else
                    {
                        double temp = 0.0;
                        if (e.NewValue != null)
                        {
                            bool retValue = TryParse((string)e.NewValue, out temp);
                            // The offset is removed just as in DoParseEditValue, so the range
                            // check sees the value that would be stored.
                            temp = temp - _DistanceDegreeOffset.Offset;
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
            // The base event is raised even when Cancel is set, so handlers still see the change
            // and its Cancel flag.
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
                // The value is converted with Unit and then formatted with _DistanceType. They are
                // the same field, so the text follows the current unit and DecimalPlaces.
                double dbl = NumberParser.ConvertDistanceToMetricDegrees((double)e.Value, Unit);
                e.DisplayText = NumberParser.ConvertMetricDegreeToDistance(dbl, _DistanceType, DecimalPlaces, ValueTable.GetInt(728) != 0);
            }
            else if (e.Value != null && (e.Value is float))
            {
                double dbl = NumberParser.ConvertDistanceToMetricDegrees(Convert.ToDouble(e.Value), Unit);
                e.DisplayText = NumberParser.ConvertMetricDegreeToDistance(dbl, _DistanceType, DecimalPlaces, ValueTable.GetInt(732) != 0);
            }
            else
                base.RaiseCustomDisplayText(e);

        }


        /// <summary>
        /// Returns a Print Brick for the DistanceButtonEdit, used when printing / exporting
        /// the Grid (PivotGrid or TreeList) that the editor is a member of. Overriden: This
        /// method returns a brick with the converted, rounded and offset value of the editor.
        /// </summary>
        public override DevExpress.XtraPrinting.IVisualBrick GetBrick(
          DevExpress.XtraEditors.PrintCellHelperInfo info)
        {
            // This works on the base brick's TextValue, which holds the raw stored value and not
            // the display text.
            var brick = base.GetBrick(info) as DevExpress.XtraPrinting.TextBrick;
            // The value-table default is used when the cell value is neither float nor double.
            double ticks = ValueTable.GetDouble(736);

            if (brick.TextValue is float)
            {
                ticks = Convert.ToDouble(brick.TextValue);
            }
            else if (brick.TextValue is double)
            {
                ticks = (double)brick.TextValue;
            }
            // The offset is added in stored metric units before conversion and rounding, as in
            // DoFormatEditValue.
            ticks += _DistanceDegreeOffset.Offset;

            ticks = Math.Round(NumberParser.ConvertMetricDegreeToDistance(ticks, Unit), _DecimalPlaces);

            brick.TextValue = ticks;
            // The format string is built from a table prefix plus the decimal count, so that the
            // printed text has _DecimalPlaces digits.
            brick.Text = ticks.ToString(StringTable.GetString(479) + _DecimalPlaces.ToString());

            // Return
            return brick;
        }
        #endregion

        #region DegreeOffset

        /// <summary>
        /// Gets or sets the offset options to use for this editor.
        /// </summary>
        public OffsetOptions Offset
        {
            get { return _DistanceDegreeOffset; }
            set
            {
                // Null is replaced with a new default instance, so Offset.Offset can always be
                // read without a null check.
                if (value == null)
                {
                    _DistanceDegreeOffset = new OffsetOptions();
                }
                else
                {
                    _DistanceDegreeOffset = value;
                }
            }
        }
        #endregion
    }

    #endregion
}
