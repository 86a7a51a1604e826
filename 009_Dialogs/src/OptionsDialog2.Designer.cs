namespace Dialogs
{
    partial class OptionsDialog2
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel ButtonsBackgroundPanel;
        private System.Windows.Forms.Panel ButtonsPanel;
        private System.Windows.Forms.Panel ButtonsLinePanel;
        private System.Windows.Forms.Panel BackgroundPanel;
        private System.Windows.Forms.Panel ContentPanel;
        private DevExpress.XtraEditors.LabelControl lblGll;
        private DevExpress.XtraEditors.LabelControl lblGsv;
        private DevExpress.XtraEditors.LabelControl lblGsa;
        private DevExpress.XtraEditors.LabelControl lblPort;
        private DevExpress.XtraEditors.LabelControl lblGga;
        private DevExpress.XtraEditors.LabelControl lblBaudRate;
        private DevExpress.XtraEditors.LabelControl lblZda;
        private DevExpress.XtraEditors.LabelControl lblRmc;
        private System.Windows.Forms.Panel BorderPanel;
        private DevExpress.XtraEditors.LabelControl lblMessagesTitle;
        private DevExpress.XtraEditors.LabelControl lblConnectionTitle;
        private System.Windows.Forms.Panel SeparatorPanel;
        private OwnerDrawImageComboBox BaudRateComboBox;
        private OwnerDrawImageComboBox PortComboBox;
        private OwnerDrawImageComboBox ZdaComboBox;
        private OwnerDrawImageComboBox GsvComboBox;
        private OwnerDrawImageComboBox GllComboBox;
        private OwnerDrawImageComboBox RmcComboBox;
        private OwnerDrawImageComboBox GsaComboBox;
        private OwnerDrawImageComboBox GgaComboBox;
        private OwnerDrawImageComboBox GstComboBox;
        private DevExpress.XtraEditors.LabelControl lblGst;
        private OwnerDrawImageComboBox VtgComboBox;
        private DevExpress.XtraEditors.LabelControl lblVtg;
        private HoverLinkLabel cmdOK;
        private HoverLinkLabel cmdCannel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDialog2));
            ButtonsBackgroundPanel = new System.Windows.Forms.Panel();
            ButtonsPanel = new System.Windows.Forms.Panel();
            ButtonsLinePanel = new System.Windows.Forms.Panel();
            BackgroundPanel = new System.Windows.Forms.Panel();
            BorderPanel = new System.Windows.Forms.Panel();
            ContentPanel = new System.Windows.Forms.Panel();
            VtgComboBox = new OwnerDrawImageComboBox();
            lblVtg = new DevExpress.XtraEditors.LabelControl();
            GstComboBox = new OwnerDrawImageComboBox();
            lblGst = new DevExpress.XtraEditors.LabelControl();
            BaudRateComboBox = new OwnerDrawImageComboBox();
            PortComboBox = new OwnerDrawImageComboBox();
            ZdaComboBox = new OwnerDrawImageComboBox();
            GsvComboBox = new OwnerDrawImageComboBox();
            GllComboBox = new OwnerDrawImageComboBox();
            RmcComboBox = new OwnerDrawImageComboBox();
            GsaComboBox = new OwnerDrawImageComboBox();
            GgaComboBox = new OwnerDrawImageComboBox();
            lblMessagesTitle = new DevExpress.XtraEditors.LabelControl();
            lblConnectionTitle = new DevExpress.XtraEditors.LabelControl();
            SeparatorPanel = new System.Windows.Forms.Panel();
            lblZda = new DevExpress.XtraEditors.LabelControl();
            lblRmc = new DevExpress.XtraEditors.LabelControl();
            lblGll = new DevExpress.XtraEditors.LabelControl();
            lblGsv = new DevExpress.XtraEditors.LabelControl();
            lblGsa = new DevExpress.XtraEditors.LabelControl();
            lblPort = new DevExpress.XtraEditors.LabelControl();
            lblGga = new DevExpress.XtraEditors.LabelControl();
            lblBaudRate = new DevExpress.XtraEditors.LabelControl();
            cmdOK = new HoverLinkLabel();
            cmdCannel = new HoverLinkLabel();
            ButtonsBackgroundPanel.SuspendLayout();
            ButtonsPanel.SuspendLayout();
            BackgroundPanel.SuspendLayout();
            BorderPanel.SuspendLayout();
            ContentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)VtgComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GstComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BaudRateComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PortComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ZdaComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GsvComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GllComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)RmcComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GsaComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)GgaComboBox.Properties).BeginInit();
            SuspendLayout();
            // 
            // ButtonsBackgroundPanel
            // 
            ButtonsBackgroundPanel.BackColor = System.Drawing.Color.FromArgb(80, 147, 182);
            ButtonsBackgroundPanel.Controls.Add(ButtonsPanel);
            resources.ApplyResources(ButtonsBackgroundPanel, "ButtonsBackgroundPanel");
            ButtonsBackgroundPanel.Name = "ButtonsBackgroundPanel";
            // 
            // ButtonsPanel
            // 
            ButtonsPanel.BackColor = System.Drawing.Color.FromArgb(100, 181, 225);
            ButtonsPanel.Controls.Add(cmdOK);
            ButtonsPanel.Controls.Add(ButtonsLinePanel);
            ButtonsPanel.Controls.Add(cmdCannel);
            resources.ApplyResources(ButtonsPanel, "ButtonsPanel");
            ButtonsPanel.Name = "ButtonsPanel";
            // 
            // ButtonsLinePanel
            // 
            ButtonsLinePanel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(ButtonsLinePanel, "ButtonsLinePanel");
            ButtonsLinePanel.Name = "ButtonsLinePanel";
            // 
            // BackgroundPanel
            // 
            BackgroundPanel.Controls.Add(BorderPanel);
            resources.ApplyResources(BackgroundPanel, "BackgroundPanel");
            BackgroundPanel.Name = "BackgroundPanel";
            // 
            // BorderPanel
            // 
            BorderPanel.BackColor = System.Drawing.Color.FromArgb(80, 147, 182);
            BorderPanel.Controls.Add(ContentPanel);
            resources.ApplyResources(BorderPanel, "BorderPanel");
            BorderPanel.ForeColor = System.Drawing.Color.FromArgb(80, 147, 182);
            BorderPanel.Name = "BorderPanel";
            // 
            // ContentPanel
            // 
            ContentPanel.BackColor = System.Drawing.Color.FromArgb(100, 181, 225);
            ContentPanel.Controls.Add(VtgComboBox);
            ContentPanel.Controls.Add(lblVtg);
            ContentPanel.Controls.Add(GstComboBox);
            ContentPanel.Controls.Add(lblGst);
            ContentPanel.Controls.Add(BaudRateComboBox);
            ContentPanel.Controls.Add(PortComboBox);
            ContentPanel.Controls.Add(ZdaComboBox);
            ContentPanel.Controls.Add(GsvComboBox);
            ContentPanel.Controls.Add(GllComboBox);
            ContentPanel.Controls.Add(RmcComboBox);
            ContentPanel.Controls.Add(GsaComboBox);
            ContentPanel.Controls.Add(GgaComboBox);
            ContentPanel.Controls.Add(lblMessagesTitle);
            ContentPanel.Controls.Add(lblConnectionTitle);
            ContentPanel.Controls.Add(SeparatorPanel);
            ContentPanel.Controls.Add(lblZda);
            ContentPanel.Controls.Add(lblRmc);
            ContentPanel.Controls.Add(lblGll);
            ContentPanel.Controls.Add(lblGsv);
            ContentPanel.Controls.Add(lblGsa);
            ContentPanel.Controls.Add(lblPort);
            ContentPanel.Controls.Add(lblGga);
            ContentPanel.Controls.Add(lblBaudRate);
            resources.ApplyResources(ContentPanel, "ContentPanel");
            ContentPanel.Name = "ContentPanel";
            // 
            // VtgComboBox
            // 
            resources.ApplyResources(VtgComboBox, "VtgComboBox");
            VtgComboBox.Name = "VtgComboBox";
            VtgComboBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("VtgComboBox.Properties.Appearance.Font");
            VtgComboBox.Properties.Appearance.Options.UseFont = true;
            VtgComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resource.ButtonPredefines")) });
            VtgComboBox.Properties.DropDownItemHeight = 40;
            // 
            // lblVtg
            // 
            lblVtg.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblVtg.Appearance.Font");
            lblVtg.Appearance.Options.UseFont = true;
            lblVtg.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblVtg, "lblVtg");
            lblVtg.Name = "lblVtg";
            // 
            // GstComboBox
            // 
            resources.ApplyResources(GstComboBox, "GstComboBox");
            GstComboBox.Name = "GstComboBox";
            GstComboBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("GstComboBox.Properties.Appearance.Font");
            GstComboBox.Properties.Appearance.Options.UseFont = true;
            GstComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resource.ButtonPredefines1")) });
            GstComboBox.Properties.DropDownItemHeight = 40;
            // 
            // lblGst
            // 
            lblGst.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblGst.Appearance.Font");
            lblGst.Appearance.Options.UseFont = true;
            lblGst.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblGst, "lblGst");
            lblGst.Name = "lblGst";
            // 
            // BaudRateComboBox
            // 
            resources.ApplyResources(BaudRateComboBox, "BaudRateComboBox");
            BaudRateComboBox.Name = "BaudRateComboBox";
            BaudRateComboBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("BaudRateComboBox.Properties.Appearance.Font");
            BaudRateComboBox.Properties.Appearance.Options.UseFont = true;
            BaudRateComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resource.ButtonPredefines2")) });
            BaudRateComboBox.Properties.DropDownItemHeight = 40;
            // 
            // PortComboBox
            // 
            resources.ApplyResources(PortComboBox, "PortComboBox");
            PortComboBox.Name = "PortComboBox";
            PortComboBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("PortComboBox.Properties.Appearance.Font");
            PortComboBox.Properties.Appearance.Options.UseFont = true;
            PortComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resource.ButtonPredefines3")) });
            PortComboBox.Properties.DropDownItemHeight = 40;
            // 
            // ZdaComboBox
            // 
            resources.ApplyResources(ZdaComboBox, "ZdaComboBox");
            ZdaComboBox.Name = "ZdaComboBox";
            ZdaComboBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("ZdaComboBox.Properties.Appearance.Font");
            ZdaComboBox.Properties.Appearance.Options.UseFont = true;
            ZdaComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resource.ButtonPredefines4")) });
            ZdaComboBox.Properties.DropDownItemHeight = 40;
            // 
            // GsvComboBox
            // 
            resources.ApplyResources(GsvComboBox, "GsvComboBox");
            GsvComboBox.Name = "GsvComboBox";
            GsvComboBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("GsvComboBox.Properties.Appearance.Font");
            GsvComboBox.Properties.Appearance.Options.UseFont = true;
            GsvComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resource.ButtonPredefines5")) });
            GsvComboBox.Properties.DropDownItemHeight = 40;
            // 
            // GllComboBox
            // 
            resources.ApplyResources(GllComboBox, "GllComboBox");
            GllComboBox.Name = "GllComboBox";
            GllComboBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("GllComboBox.Properties.Appearance.Font");
            GllComboBox.Properties.Appearance.Options.UseFont = true;
            GllComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resource.ButtonPredefines6")) });
            GllComboBox.Properties.DropDownItemHeight = 40;
            // 
            // RmcComboBox
            // 
            resources.ApplyResources(RmcComboBox, "RmcComboBox");
            RmcComboBox.Name = "RmcComboBox";
            RmcComboBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("RmcComboBox.Properties.Appearance.Font");
            RmcComboBox.Properties.Appearance.Options.UseFont = true;
            RmcComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resource.ButtonPredefines7")) });
            RmcComboBox.Properties.DropDownItemHeight = 40;
            // 
            // GsaComboBox
            // 
            resources.ApplyResources(GsaComboBox, "GsaComboBox");
            GsaComboBox.Name = "GsaComboBox";
            GsaComboBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("GsaComboBox.Properties.Appearance.Font");
            GsaComboBox.Properties.Appearance.Options.UseFont = true;
            GsaComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resource.ButtonPredefines8")) });
            GsaComboBox.Properties.DropDownItemHeight = 40;
            // 
            // GgaComboBox
            // 
            resources.ApplyResources(GgaComboBox, "GgaComboBox");
            GgaComboBox.Name = "GgaComboBox";
            GgaComboBox.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("GgaComboBox.Properties.Appearance.Font");
            GgaComboBox.Properties.Appearance.Options.UseFont = true;
            GgaComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)resources.GetObject("resource.ButtonPredefines9")) });
            GgaComboBox.Properties.DropDownItemHeight = 40;
            // 
            // lblMessagesTitle
            // 
            lblMessagesTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblMessagesTitle.Appearance.Font");
            lblMessagesTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(80, 147, 182);
            lblMessagesTitle.Appearance.Options.UseFont = true;
            lblMessagesTitle.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblMessagesTitle, "lblMessagesTitle");
            lblMessagesTitle.Name = "lblMessagesTitle";
            // 
            // lblConnectionTitle
            // 
            lblConnectionTitle.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblConnectionTitle.Appearance.Font");
            lblConnectionTitle.Appearance.ForeColor = System.Drawing.Color.FromArgb(80, 147, 182);
            lblConnectionTitle.Appearance.Options.UseFont = true;
            lblConnectionTitle.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblConnectionTitle, "lblConnectionTitle");
            lblConnectionTitle.Name = "lblConnectionTitle";
            // 
            // SeparatorPanel
            // 
            SeparatorPanel.BackColor = System.Drawing.Color.DimGray;
            resources.ApplyResources(SeparatorPanel, "SeparatorPanel");
            SeparatorPanel.Name = "SeparatorPanel";
            // 
            // lblZda
            // 
            lblZda.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblZda.Appearance.Font");
            lblZda.Appearance.Options.UseFont = true;
            lblZda.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblZda, "lblZda");
            lblZda.Name = "lblZda";
            // 
            // lblRmc
            // 
            lblRmc.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblRmc.Appearance.Font");
            lblRmc.Appearance.Options.UseFont = true;
            lblRmc.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblRmc, "lblRmc");
            lblRmc.Name = "lblRmc";
            // 
            // lblGll
            // 
            lblGll.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblGll.Appearance.Font");
            lblGll.Appearance.Options.UseFont = true;
            lblGll.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblGll, "lblGll");
            lblGll.Name = "lblGll";
            // 
            // lblGsv
            // 
            lblGsv.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblGsv.Appearance.Font");
            lblGsv.Appearance.Options.UseFont = true;
            lblGsv.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblGsv, "lblGsv");
            lblGsv.Name = "lblGsv";
            // 
            // lblGsa
            // 
            lblGsa.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblGsa.Appearance.Font");
            lblGsa.Appearance.Options.UseFont = true;
            lblGsa.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblGsa, "lblGsa");
            lblGsa.Name = "lblGsa";
            // 
            // lblPort
            // 
            lblPort.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblPort.Appearance.Font");
            lblPort.Appearance.Options.UseFont = true;
            lblPort.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblPort, "lblPort");
            lblPort.Name = "lblPort";
            // 
            // lblGga
            // 
            lblGga.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblGga.Appearance.Font");
            lblGga.Appearance.Options.UseFont = true;
            lblGga.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblGga, "lblGga");
            lblGga.Name = "lblGga";
            // 
            // lblBaudRate
            // 
            lblBaudRate.Appearance.Font = (System.Drawing.Font)resources.GetObject("lblBaudRate.Appearance.Font");
            lblBaudRate.Appearance.Options.UseFont = true;
            lblBaudRate.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(lblBaudRate, "lblBaudRate");
            lblBaudRate.Name = "lblBaudRate";
            // 
            // cmdOK
            // 
            cmdOK.Appearance.Font = (System.Drawing.Font)resources.GetObject("cmdOK.Appearance.Font");
            cmdOK.Appearance.ForeColor = System.Drawing.Color.White;
            cmdOK.Appearance.Options.UseFont = true;
            cmdOK.Appearance.Options.UseForeColor = true;
            cmdOK.Appearance.Options.UseTextOptions = true;
            cmdOK.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            cmdOK.AppearanceDisabled.Font = (System.Drawing.Font)resources.GetObject("cmdOK.AppearanceDisabled.Font");
            cmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            cmdOK.AppearanceDisabled.Options.UseFont = true;
            cmdOK.AppearanceDisabled.Options.UseForeColor = true;
            cmdOK.AppearanceHovered.Font = (System.Drawing.Font)resources.GetObject("cmdOK.AppearanceHovered.Font");
            cmdOK.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(80, 147, 182);
            cmdOK.AppearanceHovered.Options.UseFont = true;
            cmdOK.AppearanceHovered.Options.UseForeColor = true;
            cmdOK.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(cmdOK, "cmdOK");
            cmdOK.Name = "cmdOK";
            cmdOK.Click += cmdOK_Click;
            // 
            // cmdCannel
            // 
            cmdCannel.Appearance.Font = (System.Drawing.Font)resources.GetObject("cmdCannel.Appearance.Font");
            cmdCannel.Appearance.ForeColor = System.Drawing.Color.White;
            cmdCannel.Appearance.Options.UseFont = true;
            cmdCannel.Appearance.Options.UseForeColor = true;
            cmdCannel.Appearance.Options.UseTextOptions = true;
            cmdCannel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            cmdCannel.AppearanceDisabled.Font = (System.Drawing.Font)resources.GetObject("cmdCannel.AppearanceDisabled.Font");
            cmdCannel.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            cmdCannel.AppearanceDisabled.Options.UseFont = true;
            cmdCannel.AppearanceDisabled.Options.UseForeColor = true;
            cmdCannel.AppearanceHovered.Font = (System.Drawing.Font)resources.GetObject("cmdCannel.AppearanceHovered.Font");
            cmdCannel.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(80, 147, 182);
            cmdCannel.AppearanceHovered.Options.UseFont = true;
            cmdCannel.AppearanceHovered.Options.UseForeColor = true;
            cmdCannel.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(cmdCannel, "cmdCannel");
            cmdCannel.Name = "cmdCannel";
            cmdCannel.Click += cmdCannel_Click;
            // 
            // OptionsDialog2
            // 
            Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(BackgroundPanel);
            Controls.Add(ButtonsBackgroundPanel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Name = "OptionsDialog2";
            ButtonsBackgroundPanel.ResumeLayout(false);
            ButtonsPanel.ResumeLayout(false);
            ButtonsPanel.PerformLayout();
            BackgroundPanel.ResumeLayout(false);
            BorderPanel.ResumeLayout(false);
            ContentPanel.ResumeLayout(false);
            ContentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)VtgComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)GstComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)BaudRateComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)PortComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ZdaComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)GsvComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)GllComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)RmcComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)GsaComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)GgaComboBox.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
