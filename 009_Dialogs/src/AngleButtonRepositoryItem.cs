/*
 * Defines a DevExpress ButtonEdit repository item that keeps angles as numbers and shows them as
 * text in a configured unit and mode. The static constructor registers the item with the editor
 * registry, pairing it with AngleButtonEditor and the stock ButtonEdit view info, painter and
 * accessibility classes. Going to text, DoFormatEditValue and GetBrick convert the value through
 * ConvertAngle and AngleConverter.FromRadians. RaiseCustomDisplayText converts it through
 * ToDisplayValue instead, and Direction mode adds a normalization step in each of these. Going
 * back, DoParseEditValue and RaiseEditValueChanging parse text with NumberParser through
 * TryParseValue. ValueChanged listeners get each typed value as it is parsed, and Assign copies
 * them along with the settings.
 */
using System;
using System.Windows.Forms;
using DevExpress.Accessibility;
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
  // Editacni repozitory prvek ButtonEdit pro zobrazovani a zadavani uhlu.
  /// <summary>
  /// Editing repositry element ButtonEdit for the display and specifying angles.
  /// </summary>
  //////////////////////////////////////////////////////////////////////////
  [UserRepositoryItem("RegisterEditor")]
  public class AngleButtonRepositoryItem : RepositoryItemButtonEdit
  {
    ///////////////////////////////////////////////////////////////////////
    // Registrace noveho editoru.
    ///////////////////////////////////////////////////////////////////////
    public const String EditorName = "AngleButtonEdit";

    /// <summary>
    /// The static constructor runs before the first instance is built, so the editor name is in the
    /// registry before any item of this type exists.
    /// </summary>
    static AngleButtonRepositoryItem()
    {
      // Adds an EditorClassInfo under EditorName that ties AngleButtonEditor to this item, so the
      // registry can create the editor from the name EditorTypeName returns.
      RegisterEditor();
    }

    /// <summary>
    /// Registers the editor.
    /// </summary>
    public static void RegisterEditor()
    {
      // Registrace noveho editoru.
      EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName,
        typeof(AngleButtonEditor), typeof(AngleButtonRepositoryItem),
        typeof(ButtonEditViewInfo), new ButtonEditPainter(), true, null,
        typeof(ButtonEditAccessible)));
    }
    ///////////////////////////////////////////////////////////////////////

    // Pomocny ukazatel na udalost 'ValueChanged'.
    private DoubleChangedHandler valueChangedEvent;

    /// <summary>
    /// Every setting starts from a ValueTable entry. The fields are written directly, so the
    /// DecimalPlaces setter does not run here, and EditFormat.FormatString is not built until
    /// DecimalPlaces is assigned.
    /// </summary>
    public AngleButtonRepositoryItem()
      : base()
    {
      decimalPlaces = ValueTable.GetInt32(1164);
      angleMode = (AngleMode)ValueTable.GetInt32(1168);
      unit = (AngleUnit)ValueTable.GetInt32(1172);
      hasParseError = ValueTable.GetInt32(1176) != 0;
      allowNegative = ValueTable.GetInt32(1180) != 0;

      // A custom format type lets the "n" format string built by DecimalPlaces apply to the number
      // shown while editing.
      EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      // The alignment only takes effect when UseTextOptions, set next, is true.
      Appearance.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)ValueTable.GetInt32(1188);
      Appearance.Options.UseTextOptions = ValueTable.GetInt32(1192) != 0;
    }

    ///////////////////////////////////////////////////////////////////////
    // Deklarace udalosti.
    ///////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Declaration event.
    /// </summary>
    public event DoubleChangedHandler ValueChanged
    {
      // Handlers are kept in the private delegate so Assign can copy the whole invocation list and
      // RaiseEditValueChanging can test it for null.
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
        // Setting the count also rebuilds the edit format. For example, 2 gives "n2", so 1234.5 is
        // edited as 1,234.50 under an English culture.
        decimalPlaces = value;
        // Vytvoreni formatovaciho retezce pro cisla.
        EditFormat.FormatString = "n" + decimalPlaces.ToString();
      }
    }
    ///////////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////////
    // Rezim uhlu.
    ///////////////////////////////////////////////////////////////////////
    protected AngleMode angleMode;
    /// <summary>
    /// Angle mode.
    /// </summary>
    public AngleMode AngleMode
    {
      get { return angleMode; }
      set { angleMode = value; }
    }
    ///////////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////////
    // Format zobrazeni uhlu.
    ///////////////////////////////////////////////////////////////////////
    protected AngleUnit unit;
    /// <summary>
    /// Format display angles.
    /// </summary>
    public AngleUnit Unit
    {
      get { return unit; }
      set { unit = value; }
    }
    ///////////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////////
    // Priznak chyby pri prevodu textu na cislo.
    ///////////////////////////////////////////////////////////////////////
    protected bool hasParseError;
    ///////////////////////////////////////////////////////////////////////

    ///////////////////////////////////////////////////////////////////////
    // Povoleni zapornych hodnot.
    ///////////////////////////////////////////////////////////////////////
    protected bool allowNegative;
    /// <summary>
    /// Allows negative values.
    /// </summary>
    public bool AllowNegative
    {
      get { return allowNegative; }
      set { allowNegative = value; }
    }
    ///////////////////////////////////////////////////////////////////////

    public override void Assign(RepositoryItem item)
    {
      // BeginUpdate and EndUpdate bracket the copy so base settings and angle fields arrive as one
      // change. The finally block makes EndUpdate run even when the method returns early.
      BeginUpdate();
      try
      {
        base.Assign(item);
        AngleButtonRepositoryItem source = item as AngleButtonRepositoryItem;
        // A source of any other repository type contributes only its base settings.
        if (source == null) return;
        // Fields are written directly, bypassing the DecimalPlaces setter.
        decimalPlaces = source.DecimalPlaces;
        angleMode = source.AngleMode;
        unit = source.Unit;
        allowNegative = source.AllowNegative;
        // The delegate instance is shared, so this item notifies the same handlers as the source.
        // A handler added later to either item is not seen by the other, because combining
        // delegates creates a new instance.
        valueChangedEvent = source.valueChangedEvent;
      }
      finally
      {
        EndUpdate();
      }
    }

    /// <summary>
    /// Parses text with the current unit, mode and negative-value rule. On failure it sets
    /// hasParseError and returns false, and Value keeps whatever NumberParser.ParseAngle returned.
    /// </summary>
    protected bool TryParseValue(string InputString, out Double Value)
    {
      string s = InputString;
      Value = 0;
      bool Result = false;

      // Text in any other unit reaches the parser unchanged.
      if (unit == AngleUnit.Grads)
        // Nahrazeni gradu symbolem
        s = TextHelper.ReplaceSymbols(s, SymbolMode.Grads);

      Value = NumberParser.ParseAngle(s, unit, angleMode, allowNegative, out Result);
      if (!Result)
      {
        hasParseError = true;
        return false;
      }

      return true;
    }

    /// <summary>
    /// Converts with AngleConverter.FromRadians. When unit equals one ValueTable entry, the target
    /// unit is read from a second entry instead of from unit itself.
    /// </summary>
    private Double ConvertAngle(Double angle)
    {
      if ((int)unit == ValueTable.GetInt32(1100))
        angle = AngleConverter.FromRadians(angle, (AngleUnit)ValueTable.GetInt32(1104));
      else
        angle = AngleConverter.FromRadians(angle, unit);

      return angle;
    }

    /// <summary>
    /// Turns a Double or float into the number shown while editing, and the base class then formats
    /// it with EditFormat. Values of any other type reach the base class as they are.
    /// </summary>
    protected override DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs DoFormatEditValue(object val)
    {
      if ((val != null) && ((val is Double) || (val is float)))
      {
        Double Angle;
        if (val is Double)
          Angle = (Double)val;
        else if (val is float)
          Angle = System.Convert.ToDouble(val);
        else
          Angle = 0;

        // Normalization and this conversion run before ConvertAngle, in the same order GetBrick
        // uses, so the edit value and the printed value agree.
        if (angleMode == AngleMode.Direction)
          Angle = AngleConverter.ConvertTo(AngleConverter.Normalize(Angle), (AngleUnit)ValueTable.GetInt32(1116));

        // Prevod uhlu podle nastaveni.
        Angle = ConvertAngle(Angle);
        val = Angle;
      }

      return base.DoFormatEditValue(val);
    }

    /// <summary>
    /// The result of TryParseValue is ignored, so unparsable text is passed on as NaN.
    /// </summary>
    protected override DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs DoParseEditValue(object val)
    {
      // Only strings are parsed, and the parsed number replaces the text. Any other value reaches
      // the base class untouched.
      if (val is string)
      {
        Double v = 0;
        bool Ret = this.TryParseValue((string)val, out v);
        val = v;
      }

      return base.DoParseEditValue(val);
    }

    /// <summary>
    /// Builds the text shown outside editing. The order differs from DoFormatEditValue:
    /// ToDisplayValue runs first, Direction normalization follows, and then
    /// NumberParser.FormatAngle builds the text from unit, mode, decimal places and the sign rule.
    /// </summary>
    protected override void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
    {
      if ((e.Value != null) && ((e.Value is Double) || (e.Value is float)))
      {
        Double Angle = 0;
        if (e.Value is Double)
          Angle = (Double)e.Value;
        else if (e.Value is float)
          Angle = System.Convert.ToSingle(e.Value);

        // Prevod uhlu podle nastaveni.
        if ((int)unit == ValueTable.GetInt32(1136))
          Angle = AngleConverter.ToDisplayValue(Angle, (AngleUnit)ValueTable.GetInt32(1140));
        else
          Angle = AngleConverter.ToDisplayValue(Angle, unit);

        if (angleMode == AngleMode.Direction)
          Angle = AngleConverter.ConvertTo(AngleConverter.Normalize(Angle), (AngleUnit)ValueTable.GetInt32(1144));

        // Naformatovani pro zobrazeni.
        e.DisplayText = NumberParser.FormatAngle(Angle, unit, angleMode, decimalPlaces, allowNegative, ValueTable.GetInt32(1148) != 0);

        // Returning here skips the base call, so CustomDisplayText subscribers are not raised for
        // Double and float values.
        return;
      }

      base.RaiseCustomDisplayText(e);
    }

    /// <summary>
    /// Sends each non-empty typed text to ValueChanged listeners as a parsed Double before the base
    /// class raises EditValueChanging. Nothing is parsed when no listener is attached, and empty
    /// text or a non-string value raises no ValueChanged.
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
              bool Ret = this.TryParseValue((string)e.NewValue, out v);
              // Listeners receive v whether or not parsing succeeded.
              valueChangedEvent(v);
            }
          }
        }
      }

      // The base EditValueChanging is raised in every case, after the listeners.
      base.RaiseEditValueChanging(e);
    }

    /// <summary>
    /// Printed cells convert the radian value as the edit text does, directions included, and
    /// format it with the decimal places only; symbols are not applied.
    /// </summary>
    public override IVisualBrick GetBrick(PrintCellHelperInfo info)
    {
      // Ziskani definice TextBrick
      DevExpress.XtraPrinting.TextBrick Brick = base.GetBrick(info) as DevExpress.XtraPrinting.TextBrick;
      // Prepnuti na pozadovany format
      if (Brick.TextValue is Double)
      {
        // The Double and float branches do the same work. Each writes both the converted number to
        // TextValue and its formatted text to Text; for example, 3 decimal places give format
        // "n3".
        double Angle = (Double)Brick.TextValue;
        // Prevod uhlu podle nastaveni
        if (angleMode == AngleMode.Direction)
          Angle = AngleConverter.ConvertTo(AngleConverter.Normalize(Angle), (AngleUnit)ValueTable.GetInt32(1116));
        Angle = ConvertAngle(Angle);
        // Ulozeni do tisku
        Brick.TextValue = Angle;
        Brick.Text = Angle.ToString("n" + decimalPlaces.ToString());
      }
      else if (Brick.TextValue is float) 
      {
        double Angle = Convert.ToDouble(Brick.TextValue);
        if (angleMode == AngleMode.Direction)
          Angle = AngleConverter.ConvertTo(AngleConverter.Normalize(Angle), (AngleUnit)ValueTable.GetInt32(1116));
        Angle = ConvertAngle(Angle);
        Brick.TextValue = Angle;
        Brick.Text = Angle.ToString("n" + decimalPlaces.ToString());
      }
      // A TextValue of any other type leaves the brick as base.GetBrick built it.
      return Brick;
    }
  }
}

/* EOF */
