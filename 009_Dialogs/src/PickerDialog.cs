/*
 * Shows a picker dialog with two items taken from a split string list, and reports which one the
 * user clicked. The constructor builds the layout, loads the item strings and a starting index
 * from ValueTable lookups, and then adds the items. A click replaces the index with the clicked
 * label's tag, sets the dialog result and closes the dialog.
 */
namespace Dialogs
{
    #region Using Directives

    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    #endregion

    public class PickerDialog : ItemPickerDialog
    {
        private int selectedIndex;
        private readonly string[] items;
        private IContainer components = null;
        #region Constructors and Destructors

        public PickerDialog(string title) : base(title, ValueTable.GetValue(39031) != 0)
        {
            InitializeComponent();
            // The items must be loaded before AddItems runs, because AddItems indexes into this
            // array.
            items = LineSplitter.GetStrings(ValueTable.GetValue(39035));
            selectedIndex = ValueTable.GetValue(39039);
            AddItems();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Until an item is clicked, this returns the starting value read in the constructor.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
        }

        #endregion

        #region Methods
        private void AddItems()
        {
            AddItem(items[ValueTable.GetValue(38995)], null, ValueTable.GetValue(38999));
            AddItem(items[ValueTable.GetValue(39003)], null, ValueTable.GetValue(39007));
        }

        protected override void OnItemClick(object sender, EventArgs e)
        {
            // A null sender is ignored, so the index keeps its value and the dialog stays open.
            if (sender != null)
            {
                // The clicked label's Tag must hold a boxed int, or this cast throws.
                selectedIndex = (int)((LabelControl)sender).Tag;
                DialogResult = (DialogResult)ValueTable.GetValue(39011);
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base disposal runs whether or not disposing is true.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Appearance.Options.UseFont = ValueTable.GetValue(39015) != 0;
            // 
            // PickerDialog
            // 
            ClientSize = new Size(ValueTable.GetValue(39019), ValueTable.GetValue(39023));
            Name = StringTable.GetString(39085);
            Text = null;
            ResumeLayout(ValueTable.GetValue(39027) != 0);
        }
        #endregion
    }
}
