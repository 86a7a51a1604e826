/*
 * Shows the caller's ExtendedLookupKey list in a multi-select list box, lets the user add, edit
 * and delete entries through PageEditDialog and a MessageDialog confirmation, and paints each row
 * itself. The constructor first builds the controls, then loads the texts array and applies it to
 * the title and buttons, binds the list and hooks the paint handler. After every change the button
 * handlers re-assign the same list as DataSource, and the form closes with one of two dialog
 * results. The paint handler is unhooked again on FormClosed.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Dialogs
{
    public partial class ItemListForm : BaseForm
    {
        /// <summary>
        /// This holds the caller's own List reference, not a copy, so the Add, Remove and index
        /// replacement done by the button handlers change the caller's list directly.
        /// </summary>
        private List<ExtendedLookupKey> itemList = null;
        /// <summary>
        /// These lines come from LineSplitter.Split and are indexed by ValueTable values in
        /// ApplyTexts, DeleteButton_Click and ListBox_DrawItem; an index past the array's end
        /// throws IndexOutOfRangeException.
        /// </summary>
        private string[] texts;

        public ItemListForm(List<ExtendedLookupKey> items, ExtendedLookupKey selectedItem)
        {
            // This must come first, because ApplyTexts and BindItems write to controls it creates.
            InitializeComponent();
            texts = LineSplitter.Split(ValueTable.GetInt(54403));
            // Runs after InitializeComponent, so these texts replace the Text values set there.
            ApplyTexts();

            itemList = items;

            // The handler is subscribed before binding, so rows are custom-painted from the first
            // paint.
            listBoxControl1.DrawItem += ListBox_DrawItem;
            BindItems(selectedItem);
        }

        private void ApplyTexts()
        {
            this.Text = texts[ValueTable.GetInt(53387)];
            simpleButton5.Text = texts[ValueTable.GetInt(53391)];
            simpleButton4.Text = texts[ValueTable.GetInt(53395)];
            simpleButton2.Text = texts[ValueTable.GetInt(53399)];
            simpleButton1.Text = texts[ValueTable.GetInt(53403)];
            simpleButton3.Text = texts[ValueTable.GetInt(53407)];
        }

        private void ItemListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Undoes the subscription made in the constructor.
            listBoxControl1.DrawItem -= ListBox_DrawItem;
        }
        private void BindItems(ExtendedLookupKey selectedItem)
        {
            listBoxControl1.DataSource = itemList;
            listBoxControl1.SelectedItem = selectedItem;
        }
        private void AddButton_Click(object sender, EventArgs e)
        {
            // The dialog gets null instead of an existing key; its Result is appended only when
            // the dialog result, cast to int, equals the ValueTable value.
            using (PageEditDialog dialog = new PageEditDialog(null))
            {
                if ((int)dialog.ShowDialog() == ValueTable.GetInt(53411))
                {
                    itemList.Add(dialog.Result);

                    // The same list object is re-assigned after the change; the new last item is
                    // then selected, and the index scrolled to is derived from Count.
                    listBoxControl1.DataSource = itemList;
                    listBoxControl1.SelectedItem = itemList.Last();
                    listBoxControl1.MakeItemVisible(itemList.Count - ValueTable.GetInt(53415));
                }
            }
        }

        private void EditButton_Click(object sender, EventArgs e)
        {
            // The as cast yields null when nothing is selected, and that null goes to the dialog
            // just as in AddButton_Click.
            ExtendedLookupKey selectedKey = listBoxControl1.SelectedItem as ExtendedLookupKey;
            using (PageEditDialog dialog = new PageEditDialog(selectedKey))
            {
                if ((int)dialog.ShowDialog() == ValueTable.GetInt(53419))
                {
                    // IndexOf returns -1 when selectedKey is null or is no longer in the list, and
                    // the bound check below decides whether the replacement happens.
                    int index = itemList.IndexOf(selectedKey);

                    if (index >= ValueTable.GetInt(53423))
                    {
                        // Replacing in place keeps the row's position, so the same index is used
                        // to select the row and scroll to it.
                        itemList[index] = dialog.Result;

                        listBoxControl1.DataSource = itemList;
                        listBoxControl1.SelectedItem = itemList[index];
                        listBoxControl1.MakeItemVisible(index);
                    }
                }
            }
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            // This default stays in effect only when SelectedItems is null; otherwise LINQ Count()
            // over the selection replaces it.
            int selectedItemsCount = ValueTable.GetInt(53427);
            if (listBoxControl1.SelectedItems != null)
                selectedItemsCount = listBoxControl1.SelectedItems.Count();

            if (selectedItemsCount > ValueTable.GetInt(53431))
            {
                string message;
                // A single selection names the item's Key on a new line after the prompt, while
                // several selections get one generic text.
                if (selectedItemsCount == ValueTable.GetInt(53435))
                    message = texts[ValueTable.GetInt(53439)] + Separators.NewLine + (listBoxControl1.SelectedItem as ExtendedLookupKey).Key;
                else
                    message = texts[ValueTable.GetInt(53443)];

                MessageDialog confirmDialog = new MessageDialog(null, message, (MessageDialog.MessageKind)ValueTable.GetInt(53447));
                if ((int)confirmDialog.ShowDialog() == ValueTable.GetInt(53451))
                {
                    // The selection is copied out first, so the enumeration of SelectedItems ends
                    // before any item leaves the bound list.
                    List<ExtendedLookupKey> itemsToRemove = new List<ExtendedLookupKey>();
                    foreach (object item in listBoxControl1.SelectedItems)
                    {
                        ExtendedLookupKey key = (ExtendedLookupKey)item;
                        itemsToRemove.Add(key);
                    }

                    foreach(ExtendedLookupKey key in itemsToRemove)
                    {
                        // Remove drops only the first equal entry and reports false if there is
                        // none; its result is not used.
                        bool removed = itemList.Remove(key);
                    }

                    // Re-binding makes the list box show the shortened list.
                    listBoxControl1.DataSource = itemList;
                }
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // This button and IgnoreButton_Click differ only in the DialogResult they set before
            // Close, and that value is what the caller of ShowDialog gets back.
            DialogResult = (DialogResult)ValueTable.GetInt(53455);
            Close();
        }

        private void IgnoreButton_Click(object sender, EventArgs e)
        {
            DialogResult = (DialogResult)ValueTable.GetInt(53459);
            Close();
        }

        /// <summary>
        /// Paints one row from its ExtendedLookupKey: a background whose colour depends on
        /// selection, a separator above rows past an index threshold, an icon, then up to three
        /// text lines placed at fixed offsets from e.Bounds.
        /// </summary>
        private void ListBox_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            if (e != null)
            {
                if (e.Item != null)
                {
                    ExtendedLookupKey key = (ExtendedLookupKey)e.Item;
                    Rectangle rect = e.Bounds;

                    //color of back
                    if ((e.State & DevExpress.Utils.Drawing.ObjectState.Selected) == DevExpress.Utils.Drawing.ObjectState.Selected)
                        e.Cache.Paint.FillRectangle(e.Graphics, new SolidBrush(Color.FromArgb(ValueTable.GetInt(53471), ValueTable.GetInt(53475), ValueTable.GetInt(53479))), e.Bounds);
                    else
                        e.Cache.Paint.FillRectangle(e.Graphics, new SolidBrush(Color.FromArgb(ValueTable.GetInt(53483), ValueTable.GetInt(53487), ValueTable.GetInt(53491))), e.Bounds);

                    //separator line above the item
                    if (e.Index > ValueTable.GetInt(53495))
                        e.Graphics.DrawLine(new Pen(new SolidBrush(Color.LightGray)), new Point(rect.X, rect.Top), new Point(rect.X + rect.Width, rect.Top));

                    //image
                    Point imageLocation = new Point(e.Bounds.X + ValueTable.GetInt(53499),
                        e.Bounds.Y + ValueTable.GetInt(53503));

                    // The icon comes from imageCollection2 and is drawn at a fixed size, whatever
                    // the size of the stored image.
                    e.Graphics.DrawImage(imageCollection2.Images[ValueTable.GetInt(53507)], imageLocation.X, imageLocation.Y, ValueTable.GetInt(53511), ValueTable.GetInt(53515));

                    // These checks are independent ifs, so a Kind that matches none of the three
                    // values leaves kindText empty.
                    string kindText = "";
                    if ((int)key.Kind == 0) kindText = StringTable.Get(49049);
                    if ((int)key.Kind == ValueTable.GetInt(53519)) kindText = StringTable.Get(49064);
                    if ((int)key.Kind == ValueTable.GetInt(53523)) kindText = StringTable.Get(49075);

                    //draw texts
                    Font font_text = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size + ValueTable.GetFloat(53527), FontStyle.Bold);
                    StringFormat stringFormat = new StringFormat();
                    Rectangle rectDescription = e.Bounds;
                    rectDescription.X = rectDescription.X + ValueTable.GetInt(53535);
                    rectDescription.Y += ValueTable.GetInt(53539);
                    // The first line shows Key, a separator string and the kind label in a bold
                    // font a little larger than the appearance font.
                    e.Graphics.DrawString(key.Key + StringTable.Get(524) + kindText, font_text, Brushes.Black, rectDescription, stringFormat);
                    
                    font_text = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size);
                    stringFormat = new StringFormat();
                    rectDescription = e.Bounds;
                    rectDescription.X = rectDescription.X + ValueTable.GetInt(53543);
                    rectDescription.Y = rectDescription.Y + ValueTable.GetInt(53547);

                    // The prefix on the second line depends on whether Kind equals one value, and
                    // Group is appended after it.
                    string text = ((int)key.Kind == ValueTable.GetInt(53551)
                        ? texts[ValueTable.GetInt(53555)] + StringTable.Get(524)
                        : texts[ValueTable.GetInt(53559)] + StringTable.Get(524));
                    e.Graphics.DrawString(text + key.Group, font_text, Brushes.DarkSlateGray, rectDescription, stringFormat);

                    // Only two Kind values get the third, right-aligned line with the Label.
                    if ((int)key.Kind == 0
                        || (int)key.Kind == ValueTable.GetInt(53563))
                    {
                        font_text = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size, FontStyle.Bold);
                        stringFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Far
                        };

                        rectDescription = e.Bounds;
                        rectDescription.X = rectDescription.X - ValueTable.GetInt(53575);
                        rectDescription.Y = rectDescription.Y + ValueTable.GetInt(53579);
                        e.Graphics.DrawString(texts[ValueTable.GetInt(53583)] + StringTable.Get(524) + key.Label, font_text, Brushes.DarkSlateGray, rectDescription, stringFormat);
                    }

                    // When this is true, the list box skips its own painting of the row and keeps
                    // what was drawn above.
                    e.Handled = ValueTable.GetInt(53587) != 0;
                }
            }
        }
    }
}
