// Stand-in for the DevExpress.XtraEditors.Controls event arguments, items and buttons of the editors
// (not served here).
using System;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// A value on its way between the edit value and the text of an editor.
    /// </summary>
    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public bool Handled { get; set; }
    }

    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value;
            DisplayText = displayText;
        }

        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    /// <summary>
    /// An edit value about to change; setting Cancel keeps the old one.
    /// </summary>
    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public enum CheckStyles { Standard, Radio }

    public enum ButtonPredefines { Combo, Ellipsis, Glyph }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    /// <summary>
    /// An item of a combo box: the value it stands for, shown by its text.
    /// </summary>
    public class ComboBoxItem
    {
        public ComboBoxItem()
        {
        }

        public ComboBoxItem(object value)
        {
            Value = value;
        }

        public object Value { get; set; }

        public override string ToString() => Convert.ToString(Value) ?? "";
    }

    /// <summary>
    /// A combo box item with a description shown in place of the value, and an image.
    /// </summary>
    public class ImageComboBoxItem : ComboBoxItem
    {
        public string Description { get; set; }
        public int ImageIndex { get; set; } = -1;

        public override string ToString() => Description ?? base.ToString();
    }
}
