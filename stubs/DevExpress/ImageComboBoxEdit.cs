// Stand-in for DevExpress.XtraEditors.ImageComboBoxEdit (not served here): a drop-down list of image
// combo items whose edit value is the value of the chosen item; it draws its items itself, first
// offering each one to the DrawItem handlers.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ImageComboBoxEdit : ComboBox
    {
        public ImageComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            DrawMode = DrawMode.OwnerDrawFixed;
            Properties = new RepositoryItemImageComboBox { Owner = this, OwnerEdit = this };
        }

        public RepositoryItemImageComboBox Properties { get; }

        /// <summary>
        /// The value of the chosen item; setting it chooses the first item of that value, or none.
        /// </summary>
        public object EditValue
        {
            get => (SelectedItem as ComboBoxItem)?.Value;
            set
            {
                int index = -1;
                for (int i = 0; i < Items.Count && index < 0; i++)
                {
                    if (Equals((Items[i] as ComboBoxItem)?.Value, value))
                    {
                        index = i;
                    }
                }
                SelectedIndex = index;
            }
        }

        public new event ListBoxDrawItemEventHandler DrawItem;

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                ListBoxDrawItemEventArgs.Raise(DrawItem, this, e, Items[e.Index], Properties.Appearance, Font);
            }
        }
    }
}
