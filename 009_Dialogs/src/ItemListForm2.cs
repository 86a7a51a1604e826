/*
 * Lets the user maintain a list of LookupKey entries in place: it shows them in an owner-drawn
 * list box, opens a RecordEditDialog to edit the selected entry or create a new one, removes the
 * selected entries after a yes/no prompt, and closes with OK or Cancel. The constructor's list is
 * changed directly, so the caller sees every edit whichever button closes the form. After each
 * change the list box data source is set again to the same list to refresh it. Labels come from a
 * text table loaded in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs
{
    public partial class ItemListForm2 : BaseForm
    {
        /// <summary>
        /// The caller's list itself, not a copy; adding, replacing and removing all act on it.
        /// </summary>
        private List<LookupKey> sensors;
        /// <summary>
        /// Display strings split from one ValueTable entry; ApplyTexts and the remove prompt index
        /// into it with further ValueTable values.
        /// </summary>
        private string[] texts;

        public ItemListForm2(List<LookupKey> sensors, LookupKey selectedValue)
        {
            InitializeComponent();
            // texts must be filled before ApplyTexts, which reads from it.
            texts = LineSplitter.Split(ValueTable.GetInt(55379));
            ApplyTexts();

            this.sensors = sensors;

            // Custom row painting; the same handler is detached again in
            // SensorOrdering_FormClosed.
            lbxSensor.DrawItem += new ListBoxDrawItemEventHandler(SensorOrdering_DrawItem);
            SetSource(selectedValue);
        }

        private void ApplyTexts()
        {
            this.Text = texts[ValueTable.GetInt(54407)];
            btnAdd.Text = texts[ValueTable.GetInt(54411)];
            btnRemove.Text = texts[ValueTable.GetInt(54415)];
            btnOk.Text = texts[ValueTable.GetInt(54419)];
            btnCancel.Text = texts[ValueTable.GetInt(54423)];
        }

        void SensorOrdering_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.lbxSensor.DrawItem -= new ListBoxDrawItemEventHandler(SensorOrdering_DrawItem);
        }

        /// <summary>
        /// Populate data source, ensure the selectedValue is also selected.
        /// </summary>
        /// <param name="selectedValue">Sensor selected by the user before form opens.</param>
        private void SetSource(LookupKey selectedValue)
        {
            lbxSensor.DataSource = sensors;
            lbxSensor.SelectedItem = selectedValue;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            RecordEditDialog sde = null;
            try
            {
                // Selection mode allows several rows, but only the single SelectedItem is passed
                // to the dialog.
                LookupKey s = (LookupKey)lbxSensor.SelectedItem;

                sde = new RecordEditDialog(s);
                if (sde.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // If s is not found in the list (for example when nothing was selected), ix is
                    // -1 and the dialog's result is dropped.
                    int ix = sensors.IndexOf(s);
                    if (ix >= 0)
                    {
                        sensors[ix] = sde.Data;
                        // Setting the same list again refreshes the binding; selection and scroll
                        // then move to the replaced entry.
                        lbxSensor.DataSource = sensors;
                        lbxSensor.SelectedItem = sensors[ix];
                        lbxSensor.MakeItemVisible(ix);
                    }
                }
            }
            finally
            {
                if (sde != null) sde.Dispose();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            RecordEditDialog sde = null;
            try
            {
                // A null record opens the dialog for a new entry; the result is appended, so its
                // index is Count - 1.
                sde = new RecordEditDialog(null);
                if (sde.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    sensors.Add(sde.Data);
                    lbxSensor.DataSource = sensors;
                    lbxSensor.SelectedItem = sensors.Last();
                    lbxSensor.MakeItemVisible(sensors.Count - 1);
                }
            }
            finally
            {
                if (sde != null) sde.Dispose();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int selectedCount = 0;
            // Count() here is the LINQ extension, enumerating the selected items.
            if (lbxSensor.SelectedItems != null)
                selectedCount = lbxSensor.SelectedItems.Count();
            
            if (selectedCount > 0)
            {
                string selectedSensors;
                // One selected entry is named by its Key under a heading text; several use a
                // single generic text.
                if (selectedCount == 1)
                {
                    selectedSensors = texts[ValueTable.GetInt(54455)]
                    + Separators.NewLine + ((LookupKey)lbxSensor.SelectedItem).Key;
                }
                else
                {
                    selectedSensors = texts[ValueTable.GetInt(54459)];
                }
                MessageDialog dialog = new MessageDialog(null, selectedSensors, MessageDialog.MessageKind.YesNo);
                var result = dialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    // The selection is copied first, so the removal loop does not enumerate the
                    // list box's live selection while the bound list shrinks.
                    List<LookupKey> selected = new List<LookupKey>();
                    foreach (LookupKey s in lbxSensor.SelectedItems)
                    {
                        selected.Add(s);
                    }
                    foreach (LookupKey s in selected)
                    {
                        sensors.Remove(s);
                    }
                    lbxSensor.DataSource = sensors;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult lets a ShowDialog caller tell OK from Cancel.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Paint light blue highlighting behind selected items
        /// </summary>
        private void SensorOrdering_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            if (e != null && e.Item != null)
            {
                var item = (LookupKey)e.Item;

                Rectangle bounds = e.Bounds;

                // The whole row is filled, blue when selected and white otherwise, so no default
                // background shows through.
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Cache.Paint.FillRectangle(e.Graphics, new SolidBrush(Color.FromArgb(148, 170, 235)), e.Bounds);
                }
                else
                {
                    e.Cache.Paint.FillRectangle(e.Graphics, new SolidBrush(Color.FromArgb(255, 255, 255)), e.Bounds);

                }

                // Each row but the first gets a light gray line on its top edge, giving one
                // separator between each pair of rows.
                if (e.Index > 0)
                {
                    e.Graphics.DrawLine(new Pen(new SolidBrush(Color.LightGray)), new Point(bounds.X, bounds.Top), new Point(bounds.X + bounds.Width, bounds.Top));
                }

                // An 18 by 18 icon sits 18 px in and 9 px down from the row's top-left corner.
                Point p = new Point(e.Bounds.X + 18, e.Bounds.Y + 9);
                e.Graphics.DrawImage(imageCollection.Images[3], p.X, p.Y, 18, 18);

                // Key is drawn two points larger at 9 px down and Category in the base size at 28
                // px down, both 48 px in, past the icon; with the 9-point base font that is 11 and
                // 9 points, stacked within the 49 px row height.
                Font font1 = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size + 2, FontStyle.Regular);
                StringFormat sf1 = new StringFormat();
                Rectangle bounds1 = e.Bounds;

                bounds1.X = bounds1.X + 48;
                bounds1.Y = bounds1.Y + 9;
                e.Graphics.DrawString(item.Key, font1, Brushes.Black, bounds1, sf1);

                font1 = new Font(e.Appearance.Font.FontFamily.Name, e.Appearance.Font.Size, FontStyle.Regular);
                sf1 = new StringFormat();
                bounds1 = e.Bounds;
                bounds1.X = bounds1.X + 48;
                bounds1.Y = bounds1.Y + 28;

                e.Graphics.DrawString(item.Category, font1, Brushes.DarkSlateGray, bounds1, sf1);
                // Marking the event handled stops the list box's own item drawing on top of this
                // one.
                e.Handled = true;
            }
        }
    }
}
