/*
 * Defines a DevExpress TextEdit repository item for slopes, with the unit chosen by SlopeUnit and
 * the digits by DecimalPlaces. Its static constructor registers it under EditorName, paired with
 * SlopeEditor and the stock TextEdit view info and painter. Numbers go to edit and print text
 * through ConvertSlope. Display text uses a separate percentage or grads conversion in
 * RaiseCustomDisplayText. Text comes back through TryParseValue and NumberParser.ParseSlope, and
 * ValueChanged listeners get each typed value as it is parsed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraPrinting;

namespace Dialogs
{
  //////////////////////////////////////////////////////////////////////////
  // Editacni repozitory prvek pro zobrazovani a zadavani sklonu.
  /// <summary>
  /// Editing repositry element for the display and specifying slopes.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////
  [UserRepositoryItem("RegisterEditor")]
  public class SlopeEditRepositoryItem : RepositoryItemTextEdit
  {
    ///////////////////////////////////////////////////////////////////////
    // Registrace noveho editoru.
    ///////////////////////////////////////////////////////////////////////
    public const String EditorName = "SlopeEdit";

    static SlopeEditRepositoryItem()
    {
      // Runs before the first instance is built, so the editor name is registered before any item
      // exists.
      RegisterEditor();
    }

    /// <summary>
    /// Registers the editor.
    /// </summary>
    public static void RegisterEditor()
    {
      // Reference na ikonu.
      Image imageSource = null;
      // Registrace noveho editoru.
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, 
        typeof(SlopeEditor), typeof(SlopeEditRepositoryItem), 
        typeof(TextEditViewInfo), new TextEditPainter(), true, imageSource));
    }
    ///////////////////////////////////////////////////////////////////////

    // Pomocny ukazatel na udalost 'ValueChanged'.
    private DoubleChangedHandler valueChangedEvent;

    /// <summary>
    /// Fields come from ValueTable and are written directly, so FormatString stays unset until
    /// DecimalPlaces is assigned.
    /// </summary>
    public SlopeEditRepositoryItem()
      : base()
    {
      decimalPlaces = ValueTable.GetInt32(1292);
      slopeUnit = (global::AngleUnit)ValueTable.GetInt32(1296);

      // A custom format type lets the "n" format string from DecimalPlaces apply while editing.
      EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      Appearance.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)ValueTable.GetInt32(1304);
      // The alignment set above only applies while UseTextOptions is true.
      Appearance.Options.UseTextOptions = ValueTable.GetInt32(1308) != 0;
    }

    ///////////////////////////////////////////////////////////////////////
    // Deklarace udalosti.
    ///////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Declaration event.
    /// </summary>
    public event DoubleChangedHandler ValueChanged
    {
      // Handlers live in the private delegate so Assign can copy them and RaiseEditValueChanging
      // can test for null.
      add { valueChangedEvent += value; }
      remove { valueChangedEvent -= value; }
    }
    ///////////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////////
    // Nazev editoru.
    ///////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Name editor.
    /// </summary>
    public override string EditorTypeName
    {
      get { return EditorName; }
    }
    ///////////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////////
    // Pocet desetinnych cislic v zobrazeni.
    ///////////////////////////////////////////////////////////////////////
    protected int decimalPlaces;
    /// <summary>
    /// Decimal places in the display.
    /// </summary>
    public virtual int DecimalPlaces
    {
      get { return decimalPlaces; }
      set
      {
        // For example, 3 gives "n3", so a converted slope of 0.05 is edited as 0.050.
        decimalPlaces = value;
        // Vytvoreni formatovaciho retezce pro cisla.
        EditFormat.FormatString = "n" + decimalPlaces.ToString();
      }
    }
    ///////////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////////
    // Format zobrazeni sklonu.
    ///////////////////////////////////////////////////////////////////////
    protected global::AngleUnit slopeUnit;
    /// <summary>
    /// Format display slopes.
    /// </summary>
    public global::AngleUnit SlopeUnit
    {
      get { return slopeUnit; }
      set { slopeUnit = value; }
    }
    ///////////////////////////////////////////////////////////////////////

    public override void Assign(RepositoryItem item)
    {
      // The copy is bracketed by BeginUpdate and EndUpdate, and the finally block runs EndUpdate
      // even on the early return.
      BeginUpdate();
      try
      {
        base.Assign(item);
        SlopeEditRepositoryItem source = item as SlopeEditRepositoryItem;
        // A source of another repository type contributes only its base settings.
        if (source == null) return;
        decimalPlaces = source.DecimalPlaces;
        slopeUnit = source.SlopeUnit;
        // Both items then share one invocation list. Handlers added afterwards to either item stay
        // on that item alone.
        valueChangedEvent = source.valueChangedEvent;
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Parses with slopeUnit plus a second unit read from ValueTable. Unlike the angle item it sets
    /// no error flag and reports success only through its result.
    /// </summary>
    protected bool TryParseValue(string InputString, out Double Value)
    {
      string s = InputString;
      bool Result;

      Value = NumberParser.ParseSlope(s, slopeUnit, (AngleUnit)ValueTable.GetInt32(1200), out Result);
      if (!Result)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// DoFormatEditValue and GetBrick both use this conversion, so the edit value and the printed
    /// value match.
    /// </summary>
    private Double ConvertSlope(Double slope)
    {
      // Prevod sklonu podle nastaveni.
      return NumberParser.ConvertSlope(slope, slopeUnit);
    }

    /// <summary>
    /// A Double or float goes through ConvertSlope before the base class formats it with
    /// EditFormat. Any other type passes to the base class unchanged.
    /// </summary>
    protected override DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs DoFormatEditValue(object val)
    {
      if ((val != null) && ((val is Double) || (val is float)))
      {
        // Ziskani sklonu.
        Double Slope;
        if (val is Double)
          Slope = (Double)val;
        else if (val is float)
          Slope = System.Convert.ToDouble(val);
        else
          Slope = 0;

        // Prevod sklonu podle nastaveni.
        Slope = ConvertSlope(Slope);
        val = Slope;
      }

      return base.DoFormatEditValue(val);
    }

    /// <summary>
    /// Only strings are parsed, and the parsed number replaces the text whatever TryParseValue
    /// returns.
    /// </summary>
    protected override DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs DoParseEditValue(object val)
    {
      if (val is string)
      {
        Double v = 0;
        bool Ret = this.TryParseValue((string)val, out v);
        val = v;
      }

      return base.DoParseEditValue(val);
    }

    /// <summary>
    /// Display text does not use ConvertSlope. A percentage is divided by 100, so 12.5 becomes
    /// 0.125. Grads become tan(value·π/200), so 50 grads give tan(π/4) = 1. Any other unit keeps
    /// its value, and FormatSlope then builds the text.
    /// </summary>
    protected override void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
    {
      if ((e.Value != null) && ((e.Value is Double) || (e.Value is float)))
      {
        // Ziskani sklonu.
        Double Slope = 0;
        if (e.Value is Double)
          Slope = (Double)e.Value;
        else if (e.Value is float)
          Slope = System.Convert.ToSingle(e.Value);

        // Prevod sklonu pro zobrazeni.
        if (slopeUnit == global::AngleUnit.Percentage) 
        { // Procenta
          Slope /= 100;
        }
        else if (slopeUnit == global::AngleUnit.Grads) 
        { // Gony
          try
          {
            // 200 grads equal π radians, so the factor π/200 turns grads into radians before the
            // tangent is taken.
            Slope = Math.Tan(Slope * Math.PI / 200);
          }
          catch
          {
            Slope = 0;
          }
        }

        // Naformatovani pro zobrazeni.
        e.DisplayText = NumberParser.FormatSlope(Slope, slopeUnit, (AngleUnit)ValueTable.GetInt32(1272), decimalPlaces, ValueTable.GetInt32(1276) != 0);

        // Returning here skips the base call, so CustomDisplayText subscribers are not raised for
        // Double and float values.
        return;
      }

      base.RaiseCustomDisplayText(e);
    }

    /// <summary>
    /// Parses each non-empty typed text for ValueChanged listeners before the base class raises
    /// EditValueChanging. When no listener is attached, nothing is parsed.
    /// </summary>
    protected override void RaiseEditValueChanging(DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {
      // Pocita se jen pokud je priradena udalost 'ValueChanged'.
      if (valueChangedEvent != null)
      {
        if ((e.NewValue is string) && (e.NewValue != null))
        {
          if ((e.NewValue as string).Length > 0)
          {
            if (valueChangedEvent != null)
            {
              Double v = 0;
              // The parse result is dropped, so listeners get whatever ParseSlope left in v.
              this.TryParseValue((string)e.NewValue, out v);
              valueChangedEvent(v);
            }
          }
        }
      }

      // The base event is raised in every case, after the listeners.
      base.RaiseEditValueChanging(e);
    }

    /// <summary>
    /// Printed cells convert a Double or float through ConvertSlope and format it with the decimal
    /// places only, so print output follows the edit conversion rather than the display conversion.
    /// </summary>
    public override IVisualBrick GetBrick(PrintCellHelperInfo info)
    {
      // Ziskani definice TextBrick
      DevExpress.XtraPrinting.TextBrick Brick = base.GetBrick(info) as DevExpress.XtraPrinting.TextBrick;
      // Prepnuti na pozadovany format
      if (Brick.TextValue is Double)
      {
        double Slope = (Double)Brick.TextValue;
        // Prevod sklonu podle nastaveni
         Slope = ConvertSlope(Slope);

        Brick.TextValue = Slope;
        Brick.Text = Slope.ToString("n" + decimalPlaces.ToString());
      }
      else if (Brick.TextValue is float)
      {
        double Slope = Convert.ToDouble(Brick.TextValue);
        // Prevod sklonu podle nastaveni
        Slope = ConvertSlope(Slope);

        Brick.TextValue = Slope;
        Brick.Text = Slope.ToString("n" + decimalPlaces.ToString());
      }
      // A TextValue of any other type leaves the brick as the base class built it.
      return Brick;
    }
  }
}

/* EOF */
