/*
 * A modal input dialog shows one of three editors: a text box, a unit-aware numeric box or a
 * numeric spin box, chosen by which constructor is called. The user's choice comes back through
 * DialogResult. Each constructor loads translated captions, shows its own editor, hides the other
 * two and calls SetTitle. Enter confirms and Escape cancels, through key handlers on the form, the
 * text box and the numeric box.
 */
using System;
using System.Windows.Forms;

namespace Dialogs
{
    public partial class InputDialog : BaseForm
    {
        MeasureUnit TypeOf;
        int TempoDefault;
        string[] Lang;

        /// <summary>
        /// This constructor does not call InitializeComponent, so every control field stays null
        /// and the properties below throw if used on an instance built this way.
        /// </summary>
        public InputDialog()
        {
        }

        public InputDialog(string Title, string value)
        {
            InitializeComponent();
            Lang = LineSplitter.ReadTranslate(LanguageKeys.InputBox);
            SetText();

            TextBox.Text = value;
            TextBox.Visible = true;
            NumberBox.Visible = false;
            MoneyBox.Visible = false;

            SetTitle(Title);
        }

        public InputDialog(string Title, double value, MeasureUnit Typeofbox, int tempo_default)
        {
            InitializeComponent();
            Lang = LineSplitter.ReadTranslate(LanguageKeys.InputBox);
            SetText();
            this.TypeOf = Typeofbox;
            this.TempoDefault = tempo_default;

            // tempo_default is used as the editor's decimal count, replacing the 0 set by the
            // designer.
            NumberBox.Properties.Decimals = tempo_default;
            NumberBox.Properties.Unit = Typeofbox;
            NumberBox.EditValue = value;

            TextBox.Visible = false;
            NumberBox.Visible = true;
            MoneyBox.Visible = false;

            SetTitle(Title);
        }

        public InputDialog(string Title, double value, int tempo_default)
        {
            InitializeComponent();
            Lang = LineSplitter.ReadTranslate(LanguageKeys.InputBox);
            SetText();
            this.TempoDefault = tempo_default;

            MoneyBox.Properties.Decimals = tempo_default;
            MoneyBox.EditValue = value;

            TextBox.Visible = false;
            NumberBox.Visible = false;
            MoneyBox.Visible = true;

            SetTitle(Title);
        }

        //Métodos
        #region Methods

        void SetText()
        {
            // Lang must already be loaded and hold at least five entries, since indexes 3 and 4
            // are read.
            ButtonSave.Text = Lang[3];
            ButtonCancel.Text = Lang[4];
        }

        void SetTitle(string Title)
        {
            LabelTTempo.Text = Title;
            // The handler is subscribed once per call, and each constructor calls SetTitle once.
            this.KeyDown += TextBox_KeyDown;
            this.Text = Application.ProductName.ToUpper();
            // All three editors share the text box's spot, and only the visible one is seen.
            NumberBox.Location = TextBox.Location;
            MoneyBox.Location = TextBox.Location;
        }

        public string InputText
        {
            set { TextBox.Text = value; }
            get { return TextBox.Text; }
        }

        public double FirstValue
        {
            set { NumberBox.EditValue = value; }
            // The cast unboxes EditValue, so it must hold a boxed double or an
            // InvalidCastException is thrown.
            get { return (double)NumberBox.EditValue; }
        }

        public double SecondValue
        {
            set { MoneyBox.EditValue = value; }
            get { return (double)MoneyBox.EditValue; }
        }
        #endregion

        //Eventos
        #region Events
        private void BtCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void BtSalvar_Click(object sender, EventArgs e)
        {
            // Confirming yields DialogResult.Yes, not OK, so callers must compare against Yes.
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                BtSalvar_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                BtCancelar_Click(null, null);
        }
        /// <summary>
        /// Forwards key presses from the text box and numeric box, so Enter and Escape also work
        /// while the focus is inside an editor.
        /// </summary>
        private void Teste(object sender, KeyEventArgs e)
        {
            TextBox_KeyDown(sender, e);
        }

        #endregion

    }
}
