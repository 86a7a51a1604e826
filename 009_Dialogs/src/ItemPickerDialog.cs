/*
 * Builds a picker form whose entries are added at run time: each AddItem call stacks a panel
 * holding a clickable, image-bearing label inside the items panel and records that panel in
 * ItemPanels. Clicks on any entry go to the virtual OnItemClick, which subclasses override, while
 * the close label sets a DialogResult and closes. On Load, separators are added to the recorded
 * panels and the form height is recomputed from the item count, so items must be added before the
 * form loads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Dialogs
{
    public partial class ItemPickerDialog : BaseForm
    {
        /// <summary>
        /// Outer panel of each AddItem call, in call order; Load reads it for separators and the
        /// height.
        /// </summary>
        protected List<System.Windows.Forms.Panel> ItemPanels;
        string[] captions;

        public ItemPickerDialog()
        {
            InitializeComponent();
            // ApplyCaptions indexes this array, so it must be filled first or the call throws.
            captions = LineSplitter.GetLines(ValueTable.GetInt32(14288));
            ApplyCaptions();
            ItemPanels = new List<Panel>();
            // Clears whatever title text InitializeComponent set.
            titleLabel.Text = "";
        }

        public ItemPickerDialog(string title, bool hideHeader = false)
        {
            InitializeComponent();
            captions = LineSplitter.GetLines(ValueTable.GetInt32(14288));
            ApplyCaptions();
            ItemPanels = new List<Panel>();
            titleLabel.Text = title;

            // Height is zeroed as well as hidden because Load adds headerPanel.Height to the form
            // height even when the panel is invisible.
            if (hideHeader)
            {
                headerPanel.Visible = false;
                headerPanel.Height = 0;
            }
        }

        void ApplyCaptions()
        {
            closeLabel.Text = captions[ValueTable.GetInt32(13740)];
        }

        public LabelControl AddItem(string text, Image image, object tag)
        {
            // The image is added first so the image indexes below, computed from the image count,
            // can include it.
            imageCollection.AddImage(image);
            var itemPanel = new System.Windows.Forms.Panel();
            itemPanel.Dock = (DockStyle)ValueTable.GetInt32(13744);
            itemPanel.Size = new Size(ValueTable.GetInt32(13748), ValueTable.GetInt32(13752));
            itemPanel.BackColor = Color.DimGray;
            itemsPanel.Controls.Add(itemPanel);
            // Child index sets z-order, which decides where a docked panel sits among its docked
            // siblings.
            itemsPanel.Controls.SetChildIndex(itemPanel, ValueTable.GetInt32(13756));

            var innerPanel = new System.Windows.Forms.Panel();
            innerPanel.Dock = (DockStyle)ValueTable.GetInt32(13760);
            innerPanel.Size = new Size(ValueTable.GetInt32(13764), ValueTable.GetInt32(13768));
            innerPanel.Padding = new Padding(ValueTable.GetInt32(13772), ValueTable.GetInt32(13776), ValueTable.GetInt32(13780), ValueTable.GetInt32(13784));
            innerPanel.BackColor = Color.DimGray;
            itemPanel.Controls.Add(innerPanel);

            LabelControl label = new LabelControl();
            // A null text throws here.
            label.Text = text.ToUpper();
            label.Dock = (DockStyle)ValueTable.GetInt32(13788);
            label.Cursor = System.Windows.Forms.Cursors.Hand;
            label.AutoSizeMode = (LabelAutoSizeMode)ValueTable.GetInt32(13792);
            // The caller's object rides on the label so OnItemClick can read it from the sender.
            label.Tag = tag;
            label.Click += OnItemClick;
            label.Appearance.ImageList = imageCollection;
            label.Appearance.ImageIndex = imageCollection.Images.Count - ValueTable.GetInt32(13796);
            label.Appearance.ImageAlign = (ContentAlignment)ValueTable.GetInt32(13800);
            label.Appearance.ForeColor = Color.White;
            label.Appearance.Font = new Font(StringTable.GetString(943), ValueTable.GetSingle(13804), (FontStyle)ValueTable.GetInt32(13808));
            label.Appearance.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)ValueTable.GetInt32(13812);

            label.AppearanceHovered.ImageList = imageCollection;
            label.AppearanceHovered.ImageIndex = imageCollection.Images.Count - ValueTable.GetInt32(13816);
            label.AppearanceHovered.ImageAlign = (ContentAlignment)ValueTable.GetInt32(13820);
            label.AppearanceHovered.Font = new Font(StringTable.GetString(943), ValueTable.GetSingle(13824), (FontStyle)ValueTable.GetInt32(13828));
            label.AppearanceHovered.ForeColor = Color.FromArgb(ValueTable.GetInt32(13832), ValueTable.GetInt32(13836), ValueTable.GetInt32(13840));
            label.AppearanceHovered.TextOptions.HAlignment = (DevExpress.Utils.HorzAlignment)ValueTable.GetInt32(13844);
            innerPanel.Controls.Add(label);

            ItemPanels.Add(itemPanel);
            // The label is returned so callers can restyle it or wire extra handlers.
            return label;
        }

        /// <summary>
        /// Does nothing here; sender is the clicked LabelControl, whose Tag holds the object given
        /// to AddItem.
        /// </summary>
        protected virtual void OnItemClick(object sender, EventArgs e)
        {
        }

        private void closeLabel_Click(object sender, EventArgs e)
        {
            // Set before Close so a ShowDialog caller receives it.
            DialogResult = (DialogResult)ValueTable.GetInt32(13848);
            Close();
        }
        private void ItemPickerDialog_Load(object sender, EventArgs e)
        {
            // Runs once on Load, so items added after the form loads get no separator and do not
            // count toward the height.
            for (int i = ValueTable.GetInt32(13852); i < ItemPanels.Count - ValueTable.GetInt32(13872); i += ValueTable.GetInt32(13868))
            {
                var separator = new System.Windows.Forms.Panel();
                separator.Dock = (DockStyle)ValueTable.GetInt32(13856);
                separator.BackColor = Color.White;
                separator.Size = new Size(ValueTable.GetInt32(13860), ValueTable.GetInt32(13864));
                ItemPanels[i].Controls.Add(separator);
            }
            // Keeps width and sums item rows, header and footer: for example 3 items at 40 each
            // with a 30 header and 50 footer give 200.
            Size = new Size(Size.Width, ItemPanels.Count * ValueTable.GetInt32(13876) + headerPanel.Height + footerPanel.Height);
        }
    }
}
