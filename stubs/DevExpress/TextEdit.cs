// Stand-in for the DevExpress editor controls BaseEdit, TextEdit and ButtonEdit (not served here).
// An editor holds an edit value; its repository item (the one registered for the control's class)
// turns the value into the display text, shown while the editor has no focus, and into the edit text,
// shown while it has; typed text becomes the edit value, and is converted back when the editor is
// validated (on leaving it). A button editor shows a button beside the text that raises ButtonClick.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : Control
    {
        private RepositoryItem properties;
        private object editValue;

        public RepositoryItem Properties
        {
            get
            {
                if (properties == null)
                {
                    properties = EditorRegistrationInfo.Default.CreateRepositoryItem(GetType()) ?? CreateRepositoryItem();
                    properties.OwnerEdit = this;
                    properties.PropertiesChanged += (sender, e) => OnPropertiesChanged();
                }
                return properties;
            }
        }

        /// <summary>
        /// The value edited; a new value goes through the repository item's EditValueChanging
        /// first, and is not taken when that cancels it.
        /// </summary>
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value) || !Properties.AcceptsChange(editValue, value))
                {
                    return;
                }
                editValue = value;
                OnEditValueChanged();
            }
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging
        {
            add => Properties.EditValueChanging += value;
            remove => Properties.EditValueChanging -= value;
        }

        /// <summary>
        /// The settings of an editor class that is not registered.
        /// </summary>
        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();

        protected virtual void OnEditValueChanged() => EditValueChanged?.Invoke(this, EventArgs.Empty);

        protected virtual void OnPropertiesChanged()
        {
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            Properties.Load();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Properties.RaiseKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            Properties.RaiseKeyPress(e);
        }
    }

    public class TextEdit : BaseEdit
    {
        private readonly TextBox box = new TextBox { Dock = DockStyle.Fill };
        private bool showing;
        private bool typing;

        public TextEdit()
        {
            Size = new Size(100, box.PreferredHeight);
            Controls.Add(box);
            box.TextChanged += (sender, e) => OnBoxTextChanged();
            box.KeyDown += (sender, e) => OnKeyDown(e);
            box.KeyPress += (sender, e) => OnKeyPress(e);
            box.GotFocus += (sender, e) => ShowText();
            box.LostFocus += (sender, e) => DoValidate();
        }

        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        public override string Text
        {
            get => box.Text;
            set => box.Text = value;
        }

        public int SelectionLength
        {
            get => box.SelectionLength;
            set => box.SelectionLength = value;
        }

        /// <summary>
        /// Converts the typed text into the edit value through the repository item, and shows the
        /// value's text again.
        /// </summary>
        public bool DoValidate()
        {
            EditValue = Properties.ParseEditValue(EditValue);
            ShowText();
            return true;
        }

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            box.Focus();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            AppearanceObject appearance = Properties.Appearance;
            if (appearance.Options.UseFont && appearance.Font != null)
            {
                box.Font = appearance.Font;
            }
            if (appearance.Options.UseTextOptions)
            {
                box.TextAlign = appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            }
            box.PasswordChar = Properties.PasswordChar;
            ShowText();
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (!typing)
            {
                ShowText();
            }
        }

        protected override void OnPropertiesChanged() => ShowText();

        private void OnBoxTextChanged()
        {
            if (showing)
            {
                return;
            }
            typing = true;
            EditValue = box.Text;
            typing = false;
            if (!Equals(EditValue, box.Text))
            {
                ShowText();
            }
        }

        private void ShowText()
        {
            showing = true;
            box.Text = box.Focused ? Properties.GetEditText(EditValue) : Properties.GetDisplayText(EditValue);
            showing = false;
        }
    }

    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
            Button button = new Button { Dock = DockStyle.Right, Width = 24, Text = "..." };
            button.Click += (sender, e) => ButtonClick?.Invoke(this, new ButtonPressedEventArgs(Properties.Buttons.Count > 0 ? Properties.Buttons[0] : new EditorButton(ButtonPredefines.Ellipsis)));
            Controls.Add(button);
        }

        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        /// <summary>
        /// Raised when the editor's button is clicked, with its first button.
        /// </summary>
        public event ButtonPressedEventHandler ButtonClick;

        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
    }
}
