using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Dialogs
{
    public class ItemPickerForm : BaseForm
    {
        private IItemStore itemStore;

        private List<LabelPanel> items;

        private LocationListPanel listPanel;

        private string[] texts;

        private IContainer components;

        private Panel listHostPanel;

        private Panel footerPanel;

        private Panel buttonBarPanel;

        private HoverLinkLabel closeLabel;

        private HoverLinkLabel removeLabel;

        private ImageCollection imageCollection;

        private Panel spacerPanel;

        public ItemPickerForm(IItemStore store, List<LabelPanel> items)
        {
            InitializeComponent();
            // The texts array must be filled before ApplyTexts, which indexes into it.
            this.texts = LineSplitter.Split(ValueTable.Get(49127));
            this.ApplyTexts();
            this.listPanel = new LocationListPanel();
            this.listPanel.ListBox.Dock = DockStyle.Fill;
            this.listHostPanel.Controls.Add(this.listPanel.ListBox);
            this.itemStore = store;
            this.items = items;
            this.BindItems();
        }

        private void ApplyTexts()
        {
            this.Text = this.texts[ValueTable.Get(48667)];
            this.removeLabel.Text = this.texts[ValueTable.Get(48671)];
            this.closeLabel.Text = this.texts[ValueTable.Get(48675)];
        }

        private void CloseLabel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void BindItems()
        {
            this.listPanel.ListBox.DataSource = this.items;
        }

        private void RemoveLabel_Click(object sender, EventArgs e)
        {
            int num = 0;
            if (this.listPanel.ListBox.SelectedItems != null)
            {
                num = this.listPanel.ListBox.SelectedItems.Count();
            }
            // Removal is offered only when at least one entry is selected and more than one entry
            // exists; with one entry left nothing is removed or saved.
            if (num > 0 && this.items.Count > 1)
            {
                string text;
                // A single selection names its entry's Title in the question; several selections
                // use one shared text.
                if (num == 1)
                {
                    text = this.texts[ValueTable.Get(48695)] + Separators.Default + ((LabelPanel)this.listPanel.ListBox.SelectedItem).Title;
                }
                else
                {
                    text = this.texts[ValueTable.Get(48699)];
                }
                MessageDialog dialog = new MessageDialog(null, text, MessageDialog.MessageKind.Question);
                if (dialog.ShowDialog() == DialogResult.Yes)
                {
                    List<LabelPanel> list = new List<LabelPanel>();
                    // SelectedItems is copied into a separate list first because removing from the
                    // bound list while enumerating the live selection would change that selection
                    // mid-loop.
                    foreach (LabelPanel item in this.listPanel.ListBox.SelectedItems)
                    {
                        list.Add(item);
                    }
                    foreach (LabelPanel item2 in list)
                    {
                        this.items.Remove(item2);
                    }
                    // The store receives the list after every confirmed removal, so it holds
                    // exactly what the dialog then shows.
                    this.itemStore.Save(this.items);
                    // The same list instance is assigned back as DataSource after the removals so
                    // the list box shows the remaining entries.
                    this.listPanel.ListBox.DataSource = this.items;
                }
            }
            // The remove link is re-enabled only while more than one entry remains, and this runs
            // even when the user answers no.
            this.removeLabel.Enabled = ((this.items.Count > 1) ? true : false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ItemPickerForm));
            this.imageCollection = new ImageCollection(this.components);
            this.listHostPanel = new Panel();
            this.footerPanel = new Panel();
            this.buttonBarPanel = new Panel();
            this.removeLabel = new HoverLinkLabel();
            this.spacerPanel = new Panel();
            this.closeLabel = new HoverLinkLabel();
            ((System.ComponentModel.ISupportInitialize)this.imageCollection).BeginInit();
            this.footerPanel.SuspendLayout();
            this.buttonBarPanel.SuspendLayout();
            base.SuspendLayout();
            this.imageCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)componentResourceManager.GetObject(".Z314.gwT");
            this.imageCollection.Images.SetKeyName(0, ".G316.png");
            this.imageCollection.Images.SetKeyName(1, ".G317.png");
            this.imageCollection.Images.SetKeyName(2, ".H318.png");
            this.listHostPanel.Dock = DockStyle.Fill;
            this.listHostPanel.Location = new System.Drawing.Point(0, 0);
            this.listHostPanel.Name = ".mdb5.panel";
            this.listHostPanel.Padding = new Padding(5);
            this.listHostPanel.Size = new System.Drawing.Size(275, 309);
            this.listHostPanel.TabIndex = 0;
            this.footerPanel.BackColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.footerPanel.Controls.Add(this.buttonBarPanel);
            this.footerPanel.Dock = DockStyle.Bottom;
            this.footerPanel.Location = new System.Drawing.Point(0, 309);
            this.footerPanel.Margin = new Padding(0);
            this.footerPanel.Name = ".mdb6.panel";
            this.footerPanel.Padding = new Padding(5, 4, 5, 4);
            this.footerPanel.Size = new System.Drawing.Size(275, 30);
            this.footerPanel.TabIndex = 9;
            this.buttonBarPanel.BackColor = System.Drawing.Color.FromArgb(229, 237, 238);
            this.buttonBarPanel.Controls.Add(this.removeLabel);
            this.buttonBarPanel.Controls.Add(this.spacerPanel);
            this.buttonBarPanel.Controls.Add(this.closeLabel);
            this.buttonBarPanel.Dock = DockStyle.Top;
            this.buttonBarPanel.Location = new System.Drawing.Point(5, 4);
            this.buttonBarPanel.Name = ".mdb7.panel";
            this.buttonBarPanel.Padding = new Padding(0, 3, 0, 3);
            this.buttonBarPanel.Size = new System.Drawing.Size(265, 22);
            this.buttonBarPanel.TabIndex = 3;
            this.removeLabel.Appearance.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Bold);
            this.removeLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.removeLabel.Appearance.Options.UseFont = true;
            this.removeLabel.Appearance.Options.UseForeColor = true;
            this.removeLabel.AppearanceDisabled.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Bold);
            this.removeLabel.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.removeLabel.AppearanceDisabled.Options.UseFont = true;
            this.removeLabel.AppearanceDisabled.Options.UseForeColor = true;
            this.removeLabel.AppearanceHovered.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Bold);
            this.removeLabel.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(36, 79, 93);
            this.removeLabel.AppearanceHovered.Options.UseFont = true;
            this.removeLabel.AppearanceHovered.Options.UseForeColor = true;
            this.removeLabel.Cursor = Cursors.Hand;
            this.removeLabel.Dock = DockStyle.Left;
            this.removeLabel.Location = new System.Drawing.Point(3, 3);
            this.removeLabel.Name = ".bdb2.label";
            this.removeLabel.Padding = new Padding(4, 0, 4, 0);
            this.removeLabel.Size = new System.Drawing.Size(72, 16);
            this.removeLabel.TabIndex = 1;
            this.removeLabel.Text = ".G318.label";
            this.removeLabel.Click += new System.EventHandler(RemoveLabel_Click);
            this.spacerPanel.BackColor = System.Drawing.Color.White;
            this.spacerPanel.Dock = DockStyle.Right;
            this.spacerPanel.Location = new System.Drawing.Point(75, 3);
            this.spacerPanel.Margin = new Padding(0);
            this.spacerPanel.Name = ".mde2.panel";
            this.spacerPanel.Size = new System.Drawing.Size(58, 16);
            this.spacerPanel.TabIndex = 4;
            this.closeLabel.Appearance.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Bold);
            this.closeLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.closeLabel.Appearance.Options.UseFont = true;
            this.closeLabel.Appearance.Options.UseForeColor = true;
            this.closeLabel.AppearanceDisabled.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Bold);
            this.closeLabel.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.closeLabel.AppearanceDisabled.Options.UseFont = true;
            this.closeLabel.AppearanceDisabled.Options.UseForeColor = true;
            this.closeLabel.AppearanceHovered.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Bold);
            this.closeLabel.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(36, 79, 93);
            this.closeLabel.AppearanceHovered.Options.UseFont = true;
            this.closeLabel.AppearanceHovered.Options.UseForeColor = true;
            this.closeLabel.Cursor = Cursors.Hand;
            this.closeLabel.Dock = DockStyle.Right;
            this.closeLabel.Location = new System.Drawing.Point(133, 3);
            this.closeLabel.Name = ".fdb3.label";
            this.closeLabel.Padding = new Padding(4, 0, 4, 0);
            this.closeLabel.Size = new System.Drawing.Size(129, 16);
            this.closeLabel.TabIndex = 2;
            this.closeLabel.Text = ".G319.label";
            this.closeLabel.Click += new System.EventHandler(CloseLabel_Click);
            base.Appearance.Options.UseFont = true;
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(275, 339);
            base.Controls.Add(this.listHostPanel);
            base.Controls.Add(this.footerPanel);
            base.Name = "Form";
            this.Text = "[MULTI-LAN][لقائمة خيارات الترجمة][Multi-language list for locales][مجموعه زبانها][Multi-localization liste][Menu de traduction][Übersetzter Belegcodeliste][Multi-lingual codelijst][Multi-lingual codelijst 10]";
            ((System.ComponentModel.ISupportInitialize)this.imageCollection).EndInit();
            this.footerPanel.ResumeLayout(performLayout: false);
            this.buttonBarPanel.ResumeLayout(performLayout: false);
            this.buttonBarPanel.PerformLayout();
            base.ResumeLayout(performLayout: false);
        }
    }
}
