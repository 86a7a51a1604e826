using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Dialogs
{
    partial class ItemPickerDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private DevExpress.Utils.ImageCollection imageCollection;
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemPickerDialog));
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.itemsPanel = new System.Windows.Forms.Panel();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.titleLabel = new DevExpress.XtraEditors.LabelControl();
            this.footerPanel = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.closeLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.headerPanel.SuspendLayout();
            this.footerPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageCollection
            // 
            this.imageCollection.ImageSize = new System.Drawing.Size(ValueTable.GetInt32(13880), ValueTable.GetInt32(13884));
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(StringTable.GetString(7608))));
            // 
            // itemsPanel
            // 
            this.itemsPanel.BackColor = System.Drawing.Color.DimGray;
            this.itemsPanel.Dock = (System.Windows.Forms.DockStyle)ValueTable.GetInt32(13888);
            this.itemsPanel.Location = new System.Drawing.Point(ValueTable.GetInt32(13892), ValueTable.GetInt32(13896));
            this.itemsPanel.Name = StringTable.GetString(7647);
            this.itemsPanel.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt32(13900), ValueTable.GetInt32(13904), ValueTable.GetInt32(13908), ValueTable.GetInt32(13912));
            this.itemsPanel.Size = new System.Drawing.Size(ValueTable.GetInt32(13916), ValueTable.GetInt32(13920));
            this.itemsPanel.TabIndex = ValueTable.GetInt32(13924);
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.DimGray;
            this.headerPanel.Controls.Add(this.titleLabel);
            this.headerPanel.Dock = (System.Windows.Forms.DockStyle)ValueTable.GetInt32(13928);
            this.headerPanel.Location = new System.Drawing.Point(ValueTable.GetInt32(13932), ValueTable.GetInt32(13936));
            this.headerPanel.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt32(13940));
            this.headerPanel.Name = StringTable.GetString(705);
            this.headerPanel.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt32(13944));
            this.headerPanel.Size = new System.Drawing.Size(ValueTable.GetInt32(13948), ValueTable.GetInt32(13952));
            this.headerPanel.TabIndex = ValueTable.GetInt32(13956);
            // 
            // titleLabel
            // 
            this.titleLabel.Appearance.Font = new System.Drawing.Font(StringTable.GetString(943), ValueTable.GetSingle(13960), (System.Drawing.FontStyle)ValueTable.GetInt32(13964));
            this.titleLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt32(13968), ValueTable.GetInt32(13972), ValueTable.GetInt32(13976));
            this.titleLabel.Appearance.Options.UseFont = ValueTable.GetInt32(13980) != 0;
            this.titleLabel.Appearance.Options.UseForeColor = ValueTable.GetInt32(13984) != 0;
            this.titleLabel.AppearanceHovered.Font = new System.Drawing.Font(StringTable.GetString(943), ValueTable.GetSingle(13988), (System.Drawing.FontStyle)ValueTable.GetInt32(13992));
            this.titleLabel.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt32(13996), ValueTable.GetInt32(14000), ValueTable.GetInt32(14004));
            this.titleLabel.AppearanceHovered.Options.UseFont = ValueTable.GetInt32(14008) != 0;
            this.titleLabel.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt32(14012) != 0;
            this.titleLabel.Cursor = System.Windows.Forms.Cursors.Default;
            this.titleLabel.Dock = (System.Windows.Forms.DockStyle)ValueTable.GetInt32(14016);
            this.titleLabel.Location = new System.Drawing.Point(ValueTable.GetInt32(14020), ValueTable.GetInt32(14024));
            this.titleLabel.Name = StringTable.GetString(6620);
            this.titleLabel.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt32(14028), ValueTable.GetInt32(14032), ValueTable.GetInt32(14036), ValueTable.GetInt32(14040));
            this.titleLabel.Size = new System.Drawing.Size(ValueTable.GetInt32(14044), ValueTable.GetInt32(14048));
            this.titleLabel.TabIndex = ValueTable.GetInt32(14052);
            this.titleLabel.Text = StringTable.GetString(7662);
            // 
            // footerPanel
            // 
            this.footerPanel.BackColor = System.Drawing.Color.FromArgb(ValueTable.GetInt32(14056), ValueTable.GetInt32(14060), ValueTable.GetInt32(14064));
            this.footerPanel.Controls.Add(this.buttonPanel);
            this.footerPanel.Dock = (System.Windows.Forms.DockStyle)ValueTable.GetInt32(14068);
            this.footerPanel.Location = new System.Drawing.Point(ValueTable.GetInt32(14072), ValueTable.GetInt32(14076));
            this.footerPanel.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt32(14080));
            this.footerPanel.Name = StringTable.GetString(7206);
            this.footerPanel.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt32(14084), ValueTable.GetInt32(14088), ValueTable.GetInt32(14092), ValueTable.GetInt32(14096));
            this.footerPanel.Size = new System.Drawing.Size(ValueTable.GetInt32(14100), ValueTable.GetInt32(14104));
            this.footerPanel.TabIndex = ValueTable.GetInt32(14108);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = System.Drawing.Color.FromArgb(ValueTable.GetInt32(14112), ValueTable.GetInt32(14116), ValueTable.GetInt32(14120));
            this.buttonPanel.Controls.Add(this.closeLabel);
            this.buttonPanel.Dock = (System.Windows.Forms.DockStyle)ValueTable.GetInt32(14124);
            this.buttonPanel.Location = new System.Drawing.Point(ValueTable.GetInt32(14128), ValueTable.GetInt32(14132));
            this.buttonPanel.Name = StringTable.GetString(2656);
            this.buttonPanel.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt32(14136), ValueTable.GetInt32(14140), ValueTable.GetInt32(14144), ValueTable.GetInt32(14148));
            this.buttonPanel.Size = new System.Drawing.Size(ValueTable.GetInt32(14152), ValueTable.GetInt32(14156));
            this.buttonPanel.TabIndex = ValueTable.GetInt32(14160);
            // 
            // closeLabel
            // 
            this.closeLabel.Appearance.Font = new System.Drawing.Font(StringTable.GetString(943), ValueTable.GetSingle(14164), (System.Drawing.FontStyle)ValueTable.GetInt32(14168));
            this.closeLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.closeLabel.Appearance.Options.UseFont = ValueTable.GetInt32(14172) != 0;
            this.closeLabel.Appearance.Options.UseForeColor = ValueTable.GetInt32(14176) != 0;
            this.closeLabel.AppearanceHovered.Font = new System.Drawing.Font(StringTable.GetString(943), ValueTable.GetSingle(14180), (System.Drawing.FontStyle)ValueTable.GetInt32(14184));
            this.closeLabel.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt32(14188), ValueTable.GetInt32(14192), ValueTable.GetInt32(14196));
            this.closeLabel.AppearanceHovered.Options.UseFont = ValueTable.GetInt32(14200) != 0;
            this.closeLabel.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt32(14204) != 0;
            this.closeLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeLabel.Dock = (System.Windows.Forms.DockStyle)ValueTable.GetInt32(14208);
            this.closeLabel.Location = new System.Drawing.Point(ValueTable.GetInt32(14212), ValueTable.GetInt32(14216));
            this.closeLabel.Name = StringTable.GetString(1230);
            this.closeLabel.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt32(14220), ValueTable.GetInt32(14224), ValueTable.GetInt32(14228), ValueTable.GetInt32(14232));
            this.closeLabel.Size = new System.Drawing.Size(ValueTable.GetInt32(14236), ValueTable.GetInt32(14240));
            this.closeLabel.TabIndex = ValueTable.GetInt32(14244);
            this.closeLabel.Text = StringTable.GetString(7261);
            this.closeLabel.Click += new System.EventHandler(this.closeLabel_Click);
            // 
            // ItemPickerDialog
            // 
            this.Appearance.Options.UseFont = ValueTable.GetInt32(14248) != 0;
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ValueTable.GetInt32(14252);
            this.ClientSize = new System.Drawing.Size(ValueTable.GetInt32(14256), ValueTable.GetInt32(14260));
            this.Controls.Add(this.itemsPanel);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.footerPanel);
            this.Font = new System.Drawing.Font(StringTable.GetString(943), ValueTable.GetSingle(14264));
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)ValueTable.GetInt32(14268);
            this.Name = StringTable.GetString(7673);
            this.Text = StringTable.GetString(7716);
            this.Load += new System.EventHandler(this.ItemPickerDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.headerPanel.ResumeLayout(ValueTable.GetInt32(14272) != 0);
            this.headerPanel.PerformLayout();
            this.footerPanel.ResumeLayout(ValueTable.GetInt32(14276) != 0);
            this.buttonPanel.ResumeLayout(ValueTable.GetInt32(14280) != 0);
            this.buttonPanel.PerformLayout();
            this.ResumeLayout(ValueTable.GetInt32(14284) != 0);
        }
        #endregion

        private System.Windows.Forms.Panel itemsPanel;
        private System.Windows.Forms.Panel footerPanel;
        private DevExpress.XtraEditors.LabelControl closeLabel;
        private System.Windows.Forms.Panel headerPanel;
        private DevExpress.XtraEditors.LabelControl titleLabel;
        private System.Windows.Forms.Panel buttonPanel;
    }
}
