namespace Dialogs {
    partial class ItemListForm2
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemListForm2));
            panel3 = new System.Windows.Forms.Panel();
            panel4 = new System.Windows.Forms.Panel();
            btnOk = new HoverLinkLabel();
            panel16 = new System.Windows.Forms.Panel();
            btnCancel = new HoverLinkLabel();
            btnRemove = new HoverLinkLabel();
            panel12 = new System.Windows.Forms.Panel();
            btnEdit = new HoverLinkLabel();
            panel15 = new System.Windows.Forms.Panel();
            btnAdd = new HoverLinkLabel();
            panel7 = new System.Windows.Forms.Panel();
            lbxSensor = new StyledListBox();
            imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            panel3.SuspendLayout();
            panel4.SuspendLayout();
            panel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(lbxSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // panel3
            // 
            panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            panel3.Controls.Add(panel7);
            panel3.Controls.Add(panel4);
            panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            panel3.Location = new System.Drawing.Point(0, 0);
            panel3.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            panel3.Name = "panel3";
            panel3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            panel3.Size = new System.Drawing.Size(301, 398);
            panel3.TabIndex = 3;
            // 
            // panel4
            // 
            panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(243)))), ((int)(((byte)(255)))));
            panel4.Controls.Add(btnOk);
            panel4.Controls.Add(panel16);
            panel4.Controls.Add(btnCancel);
            panel4.Controls.Add(btnRemove);
            panel4.Controls.Add(panel12);
            panel4.Controls.Add(btnEdit);
            panel4.Controls.Add(panel15);
            panel4.Controls.Add(btnAdd);
            panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel4.Location = new System.Drawing.Point(0, 300);
            panel4.Name = "panel4";
            panel4.Padding = new System.Windows.Forms.Padding(54, 13, 54, 13);
            panel4.Size = new System.Drawing.Size(301, 98);
            panel4.TabIndex = 1;
            // 
            // btnOk
            // 
            btnOk.Appearance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnOk.Appearance.ForeColor = System.Drawing.Color.White;
            btnOk.Appearance.Options.UseFont = true;
            btnOk.Appearance.Options.UseForeColor = true;
            btnOk.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnOk.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            btnOk.AppearanceDisabled.Options.UseFont = true;
            btnOk.AppearanceDisabled.Options.UseForeColor = true;
            btnOk.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnOk.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(151)))), ((int)(((byte)(252)))));
            btnOk.AppearanceHovered.Options.UseFont = true;
            btnOk.AppearanceHovered.Options.UseForeColor = true;
            btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            btnOk.Dock = System.Windows.Forms.DockStyle.Left;
            btnOk.Location = new System.Drawing.Point(54, 13);
            btnOk.Name = "btnOk";
            btnOk.Padding = new System.Windows.Forms.Padding(13, 10, 13, 10);
            btnOk.Size = new System.Drawing.Size(83, 40);
            btnOk.TabIndex = 14;
            btnOk.Text = "Ok";
            btnOk.Click += new System.EventHandler(btnOk_Click);
            // 
            // panel16
            // 
            panel16.BackColor = System.Drawing.Color.White;
            panel16.Dock = System.Windows.Forms.DockStyle.Left;
            panel16.Location = new System.Drawing.Point(54, 13);
            panel16.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            panel16.Name = "panel16";
            panel16.Size = new System.Drawing.Size(2, 72);
            panel16.TabIndex = 26;
            // 
            // btnCancel
            // 
            btnCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnCancel.Appearance.ForeColor = System.Drawing.Color.White;
            btnCancel.Appearance.Options.UseFont = true;
            btnCancel.Appearance.Options.UseForeColor = true;
            btnCancel.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            btnCancel.AppearanceDisabled.Options.UseFont = true;
            btnCancel.AppearanceDisabled.Options.UseForeColor = true;
            btnCancel.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnCancel.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(151)))), ((int)(((byte)(252)))));
            btnCancel.AppearanceHovered.Options.UseFont = true;
            btnCancel.AppearanceHovered.Options.UseForeColor = true;
            btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            btnCancel.Location = new System.Drawing.Point(154, 13);
            btnCancel.Name = "btnCancel";
            btnCancel.Padding = new System.Windows.Forms.Padding(13, 10, 13, 10);
            btnCancel.Size = new System.Drawing.Size(93, 40);
            btnCancel.TabIndex = 13;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnRemove
            // 
            btnRemove.Appearance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnRemove.Appearance.ForeColor = System.Drawing.Color.White;
            btnRemove.Appearance.Options.UseFont = true;
            btnRemove.Appearance.Options.UseForeColor = true;
            btnRemove.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnRemove.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            btnRemove.AppearanceDisabled.Options.UseFont = true;
            btnRemove.AppearanceDisabled.Options.UseForeColor = true;
            btnRemove.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnRemove.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(151)))), ((int)(((byte)(252)))));
            btnRemove.AppearanceHovered.Options.UseFont = true;
            btnRemove.AppearanceHovered.Options.UseForeColor = true;
            btnRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            btnRemove.Dock = System.Windows.Forms.DockStyle.Left;
            btnRemove.Location = new System.Drawing.Point(56, 15);
            btnRemove.Name = "btnAdd";
            btnRemove.Padding = new System.Windows.Forms.Padding(13, 10, 13, 10);
            btnRemove.Size = new System.Drawing.Size(90, 40);
            btnRemove.TabIndex = 16;
            btnRemove.Text = "Add New";
            btnRemove.Click += new System.EventHandler(btnAdd_Click);
            // 
            // panel12
            // 
            panel12.BackColor = System.Drawing.Color.White;
            panel12.Dock = System.Windows.Forms.DockStyle.Left;
            panel12.Location = new System.Drawing.Point(56, 15);
            panel12.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            panel12.Name = "panel12";
            panel12.Size = new System.Drawing.Size(2, 68);
            panel12.TabIndex = 27;
            // 
            // btnEdit
            // 
            btnEdit.Appearance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnEdit.Appearance.ForeColor = System.Drawing.Color.White;
            btnEdit.Appearance.Options.UseFont = true;
            btnEdit.Appearance.Options.UseForeColor = true;
            btnEdit.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnEdit.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            btnEdit.AppearanceDisabled.Options.UseFont = true;
            btnEdit.AppearanceDisabled.Options.UseForeColor = true;
            btnEdit.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnEdit.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(151)))), ((int)(((byte)(252)))));
            btnEdit.AppearanceHovered.Options.UseFont = true;
            btnEdit.AppearanceHovered.Options.UseForeColor = true;
            btnEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            btnEdit.Dock = System.Windows.Forms.DockStyle.Left;
            btnEdit.Location = new System.Drawing.Point(149, 15);
            btnEdit.Name = "btnRemove";
            btnEdit.Padding = new System.Windows.Forms.Padding(13, 10, 13, 10);
            btnEdit.Size = new System.Drawing.Size(109, 40);
            btnEdit.TabIndex = 19;
            btnEdit.Text = "Remove";
            btnEdit.Click += new System.EventHandler(btnRemove_Click);
            // 
            // panel15
            // 
            panel15.BackColor = System.Drawing.Color.White;
            panel15.Dock = System.Windows.Forms.DockStyle.Left;
            panel15.Location = new System.Drawing.Point(146, 15);
            panel15.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            panel15.Name = "panel15";
            panel15.Size = new System.Drawing.Size(3, 68);
            panel15.TabIndex = 28;
            // 
            // btnAdd
            // 
            btnAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnAdd.Appearance.ForeColor = System.Drawing.Color.White;
            btnAdd.Appearance.Options.UseFont = true;
            btnAdd.Appearance.Options.UseForeColor = true;
            btnAdd.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnAdd.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            btnAdd.AppearanceDisabled.Options.UseFont = true;
            btnAdd.AppearanceDisabled.Options.UseForeColor = true;
            btnAdd.AppearanceHovered.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            btnAdd.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(151)))), ((int)(((byte)(252)))));
            btnAdd.AppearanceHovered.Options.UseFont = true;
            btnAdd.AppearanceHovered.Options.UseForeColor = true;
            btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            btnAdd.Dock = System.Windows.Forms.DockStyle.Left;
            btnAdd.Location = new System.Drawing.Point(258, 15);
            btnAdd.Name = "btnEdit";
            btnAdd.Padding = new System.Windows.Forms.Padding(13, 10, 13, 10);
            btnAdd.Size = new System.Drawing.Size(71, 40);
            btnAdd.TabIndex = 18;
            btnAdd.Text = "Edit";
            btnAdd.Click += new System.EventHandler(btnEdit_Click);
            // 
            // panel7
            // 
            panel7.Controls.Add(lbxSensor);
            panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            panel7.Location = new System.Drawing.Point(0, 3);
            panel7.Name = "panel7";
            panel7.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            panel7.Size = new System.Drawing.Size(301, 395);
            panel7.TabIndex = 0;
            // 
            // lbxSensor
            // 
            lbxSensor.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            lbxSensor.Appearance.Options.UseFont = true;
            lbxSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            lbxSensor.ItemHeight = 49;
            lbxSensor.Location = new System.Drawing.Point(4, 4);
            lbxSensor.Name = "lbxSensor";
            lbxSensor.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lbxSensor.Size = new System.Drawing.Size(293, 387);
            lbxSensor.TabIndex = 7;
            // 
            // imageCollection
            // 
            imageCollection.ImageSize = new System.Drawing.Size(16, 16);
            imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            imageCollection.Images.SetKeyName(0, "bulletGreen.png");
            // 
            // ItemListForm2
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(301, 398);
            this.Controls.Add(panel3);
            this.Name = "ItemListForm2";
            this.Text = "Sensors";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(SensorOrdering_FormClosed);

            panel3.ResumeLayout(false);
            panel4.ResumeLayout(false);
            panel4.PerformLayout();
            panel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(lbxSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollection)).EndInit();
            this.ResumeLayout(false);
			
        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private HoverLinkLabel btnOk;
        private System.Windows.Forms.Panel panel16;
        private HoverLinkLabel btnCancel;
        private HoverLinkLabel btnRemove;
        private System.Windows.Forms.Panel panel12;
        private HoverLinkLabel btnEdit;
        private System.Windows.Forms.Panel panel15;
        private HoverLinkLabel btnAdd;
        private System.Windows.Forms.Panel panel7;
        private StyledListBox lbxSensor;
        private DevExpress.Utils.ImageCollection imageCollection;
    }
}
