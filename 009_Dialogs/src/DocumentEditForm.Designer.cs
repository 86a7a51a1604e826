using System.Collections.Generic;
using System.Windows.Forms;

namespace Dialogs
{
    /// <summary>
    /// The profile wizard: it edits a copy of a receiver profile chosen from the saved ones, page by
    /// page (role, correction link, the link's settings, satellites and rate, base position), and
    /// gives the edited copy in Document when it closes with the confirmed result.
    /// </summary>
    public partial class DocumentEditForm : BaseForm
    {
        private RecordParserBase appContext;
        private AppSettings account;
        private CharacterRecord document;
        private string[] ResourceStrings;
        private List<LookupKey> itemRecords = new List<LookupKey>();
        private List<ExtendedLookupKey> layouts = new List<ExtendedLookupKey>();
        private List<NameBundle> linkRecords = new List<NameBundle>();
        private string documentText;
        private bool isReadOnly;
        private LocationListPanel listHost;
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.LabelControl Label01;
        private DevExpress.XtraEditors.LabelControl Label02;
        private DevExpress.XtraEditors.LabelControl Label03;
        private DevExpress.XtraEditors.LabelControl Label04;
        private DevExpress.XtraEditors.LabelControl Label05;
        private DevExpress.XtraEditors.LabelControl Label06;
        private DevExpress.XtraEditors.LabelControl Label07;
        private DevExpress.XtraEditors.LabelControl Label08;
        private DevExpress.XtraEditors.LabelControl Label09;
        private DevExpress.XtraEditors.LabelControl Label10;
        private DevExpress.XtraEditors.LabelControl Label11;
        private DevExpress.XtraEditors.LabelControl Label12;
        private DevExpress.XtraEditors.LabelControl Label13;
        private DevExpress.XtraEditors.LabelControl Label14;
        private DevExpress.XtraEditors.LabelControl Label15;
        private DevExpress.XtraEditors.LabelControl Label16;
        private DevExpress.XtraEditors.LabelControl Label17;
        private DevExpress.XtraEditors.LabelControl Label18;
        private DevExpress.XtraEditors.LabelControl Label19;
        private DevExpress.XtraEditors.LabelControl Label20;
        private DevExpress.XtraEditors.LabelControl Label21;
        private DevExpress.XtraEditors.LabelControl Label22;
        private DevExpress.XtraEditors.LabelControl Label23;
        private DevExpress.XtraEditors.LabelControl Label24;
        private DevExpress.XtraEditors.LabelControl Label25;
        private DevExpress.XtraEditors.LabelControl Label26;
        private DevExpress.XtraEditors.LabelControl Label27;
        private DevExpress.XtraEditors.LabelControl Label28;
        private DevExpress.XtraEditors.LabelControl Label29;
        private DevExpress.XtraEditors.LabelControl Label30;
        private DevExpress.XtraEditors.LabelControl Label31;
        private DevExpress.XtraEditors.LabelControl Label32;
        private DevExpress.XtraEditors.LabelControl Label33;
        private DevExpress.XtraEditors.LabelControl Label34;
        private DevExpress.XtraEditors.LabelControl Label35;
        private DevExpress.XtraEditors.LabelControl Label36;
        private DevExpress.XtraEditors.LabelControl Label37;
        private System.Windows.Forms.RadioButton InputControl01;
        private System.Windows.Forms.RadioButton InputControl02;
        private System.Windows.Forms.RadioButton InputControl03;
        private System.Windows.Forms.RadioButton InputControl04;
        private System.Windows.Forms.RadioButton InputControl05;
        private DevExpress.XtraEditors.CheckEdit InputControl06;
        private DevExpress.XtraEditors.CheckEdit InputControl07;
        private HoverLinkLabel ValueEditor01;
        private HoverLinkLabel ValueEditor02;
        private HoverLinkLabel ValueEditor03;
        private HoverLinkLabel ValueEditor04;
        private HoverLinkLabel ValueEditor05;
        private HoverLinkLabel ValueEditor06;
        private HoverLinkLabel ValueEditor07;
        private HoverLinkLabel ValueEditor08;
        private HoverLinkLabel ValueEditor09;
        private OwnerDrawImageComboBox alignCombo;
        private OwnerDrawImageComboBox currencyField;
        private OwnerDrawImageComboBox enableCombo;
        private OwnerDrawImageComboBox dueDateField;
        private OwnerDrawImageComboBox fileField;
        private OwnerDrawImageComboBox reviewField;
        private OwnerDrawImageComboBox buttonField;
        private OwnerDrawImageComboBox nameField;
        private OwnerDrawImageComboBox widthField;
        private OwnerDrawImageComboBox taxRateField;
        private OwnerDrawImageComboBox pageCombo;
        private OwnerDrawImageComboBox layoutCombo;
        private DevExpress.XtraEditors.ToggleSwitch publishSwitch;
        private DevExpress.XtraEditors.ToggleSwitch lockSwitch;
        private DevExpress.XtraEditors.ToggleSwitch visibleSwitch;
        private DevExpress.XtraEditors.ToggleSwitch enableSwitch;
        private DevExpress.XtraEditors.ToggleSwitch overwriteSwitch;
        private DevExpress.XtraEditors.ToggleSwitch dueDateSwitch;
        private DevExpress.XtraEditors.ToggleSwitch taxSwitch;
        private DevExpress.XtraEditors.ToggleSwitch reviewSwitch;
        private DevExpress.XtraEditors.ToggleSwitch previewSwitch;
        private DevExpress.XtraEditors.ToggleSwitch archiveSwitch;
        private DevExpress.XtraEditors.SpinEdit discountSpin;
        private DevExpress.XtraEditors.SpinEdit quantitySpin;
        private DevExpress.XtraEditors.SpinEdit previewCountSpin;
        private DevExpress.XtraEditors.SpinEdit shippingSpin;
        private DevExpress.XtraEditors.ButtonEdit pathEdit;
        private DevExpress.XtraEditors.TextEdit previewEdit;
        private DevExpress.XtraEditors.TextEdit descriptionEdit;
        private DevExpress.XtraEditors.TextEdit titleEdit;
        private FileBinding fileBinding;
        private FileBinding pathBinding;
        private DocumentBinding notesBinding;
        private DocumentBinding attachmentBinding;
        private DevExpress.XtraTab.XtraTabControl mainTabs;
        private DevExpress.XtraTab.XtraTabPage summaryTab;
        private DevExpress.XtraTab.XtraTabPage mainTab;
        private DevExpress.XtraTab.XtraTabPage secondaryTab;
        private DevExpress.XtraTab.XtraTabPage optionsTab;
        private DevExpress.XtraTab.XtraTabPage attachmentsTab;
        private DevExpress.XtraTab.XtraTabPage historyTab;
        private DevExpress.XtraTab.XtraTabPage thirdTab;
        private DevExpress.XtraTab.XtraTabPage notesTab;
        private System.Windows.Forms.Panel ContentPanel;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Panel optionsPanel2;
        private System.Windows.Forms.Panel shippingPanel;
        private System.Windows.Forms.Panel filePanel;
        private System.Windows.Forms.Panel fileRow;
        private System.Windows.Forms.Panel sizeRow;
        private System.Windows.Forms.Panel footerRow;
        private System.Windows.Forms.Panel pathPanel;
        private System.Windows.Forms.Panel buttonRow;

        /// <summary>
        /// The wizard for the connected receiver, with the user's settings and the saved profiles
        /// to start from.
        /// </summary>
        public DocumentEditForm(RecordParserBase appContext, AppSettings account, List<LabelPanel> profiles)
        {
            InitializeComponent();
            this.ResourceStrings = LineSplitter.ReadTranslate(LanguageKeys.DocumentEdit);
            this.ApplyLocalizedText();
            this.appContext = appContext;
            this.account = account;
            this.listHost = new LocationListPanel();
            this.listHost.ListBox.Dock = DockStyle.Fill;
            this.listHost.ListBox.DoubleClick += new System.EventHandler(this.OnListSelectionChanged);
            this.summaryTab.Controls.Add(this.listHost.ListBox);
            this.listHost.ListBox.DataSource = profiles;
        }

        /// <summary>
        /// The profile as the wizard left it.
        /// </summary>
        public CharacterRecord Document => this.document;

        /// <summary>
        /// A copy of the entry holding what the wizard's pages show: the settings of the chosen
        /// correction link are taken from that link's page.
        /// </summary>
        private CharacterRecord CreateWorkingCopy(CharacterRecord entry)
        {
            CharacterRecord copy = entry.DeepCopy();
            DataRecord details = copy.Details;
            details.kind = this.SelectedFormat;
            details.counter = this.SelectedPage;
            details.accumulator = this.SelectedLayout;
            details.layout = this.SelectedCategory;
            details.title = this.pathEdit.Text;
            details.isDirty = this.archiveSwitch.IsOn;
            details.name = this.titleEdit.Text;
            details.description = this.descriptionEdit.Text;
            details.isSelected = this.previewSwitch.IsOn;
            details.sortOrder = System.Convert.ToInt16(this.previewCountSpin.EditValue);
            details.tag = this.previewEdit.Text;
            details.width = this.SelectedMonth;
            details.height = System.Convert.ToInt16(this.enableCombo.EditValue);
            details.depth = System.Convert.ToInt16(this.dueDateField.EditValue);
            details.isEnabled = this.dueDateSwitch.IsOn;
            copy.Metadata.Text = this.documentText;
            switch (this.SelectedFormat)
            {
                case FixMode.Dgps:
                    details.mode = this.SelectedRegion;
                    details.channel = System.Convert.ToInt16(this.alignCombo.EditValue);
                    details.isLocked = this.taxSwitch.IsOn;
                    details.footer = System.Convert.ToInt32(this.discountSpin.EditValue).ToString();
                    break;
                case FixMode.Float:
                    details.mode = this.HeightMode;
                    details.channel = System.Convert.ToInt16(this.fileField.EditValue);
                    details.isLocked = this.reviewSwitch.IsOn;
                    details.footer = System.Convert.ToInt32(this.quantitySpin.EditValue).ToString();
                    break;
                case FixMode.Single:
                case FixMode.Fixed:
                    details.mode = this.SelectedOwner;
                    break;
            }
            copy.Status.Day = System.Convert.ToInt16(this.shippingSpin.EditValue);
            copy.Status.Hour = this.SelectedYear;
            copy.Status.IsReady = this.publishSwitch.IsOn;
            copy.Status.IsLocked = this.lockSwitch.IsOn;
            copy.Status.IsAlive = this.visibleSwitch.IsOn;
            copy.Status.IsValid = this.enableSwitch.IsOn;
            copy.Status.HasFix = this.overwriteSwitch.IsOn;
            copy.Status.Latitude = System.Convert.ToDouble(this.fileBinding.EditValue);
            copy.Status.Longitude = System.Convert.ToDouble(this.pathBinding.EditValue);
            copy.Status.Altitude = System.Convert.ToDouble(this.attachmentBinding.EditValue);
            copy.MeasureRange.Value = System.Convert.ToDouble(this.notesBinding.EditValue);
            return copy;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Label01 = new DevExpress.XtraEditors.LabelControl();
            this.Label02 = new DevExpress.XtraEditors.LabelControl();
            this.Label03 = new DevExpress.XtraEditors.LabelControl();
            this.Label04 = new DevExpress.XtraEditors.LabelControl();
            this.Label05 = new DevExpress.XtraEditors.LabelControl();
            this.Label06 = new DevExpress.XtraEditors.LabelControl();
            this.Label07 = new DevExpress.XtraEditors.LabelControl();
            this.Label08 = new DevExpress.XtraEditors.LabelControl();
            this.Label09 = new DevExpress.XtraEditors.LabelControl();
            this.Label10 = new DevExpress.XtraEditors.LabelControl();
            this.Label11 = new DevExpress.XtraEditors.LabelControl();
            this.Label12 = new DevExpress.XtraEditors.LabelControl();
            this.Label13 = new DevExpress.XtraEditors.LabelControl();
            this.Label14 = new DevExpress.XtraEditors.LabelControl();
            this.Label15 = new DevExpress.XtraEditors.LabelControl();
            this.Label16 = new DevExpress.XtraEditors.LabelControl();
            this.Label17 = new DevExpress.XtraEditors.LabelControl();
            this.Label18 = new DevExpress.XtraEditors.LabelControl();
            this.Label19 = new DevExpress.XtraEditors.LabelControl();
            this.Label20 = new DevExpress.XtraEditors.LabelControl();
            this.Label21 = new DevExpress.XtraEditors.LabelControl();
            this.Label22 = new DevExpress.XtraEditors.LabelControl();
            this.Label23 = new DevExpress.XtraEditors.LabelControl();
            this.Label24 = new DevExpress.XtraEditors.LabelControl();
            this.Label25 = new DevExpress.XtraEditors.LabelControl();
            this.Label26 = new DevExpress.XtraEditors.LabelControl();
            this.Label27 = new DevExpress.XtraEditors.LabelControl();
            this.Label28 = new DevExpress.XtraEditors.LabelControl();
            this.Label29 = new DevExpress.XtraEditors.LabelControl();
            this.Label30 = new DevExpress.XtraEditors.LabelControl();
            this.Label31 = new DevExpress.XtraEditors.LabelControl();
            this.Label32 = new DevExpress.XtraEditors.LabelControl();
            this.Label33 = new DevExpress.XtraEditors.LabelControl();
            this.Label34 = new DevExpress.XtraEditors.LabelControl();
            this.Label35 = new DevExpress.XtraEditors.LabelControl();
            this.Label36 = new DevExpress.XtraEditors.LabelControl();
            this.Label37 = new DevExpress.XtraEditors.LabelControl();
            this.InputControl01 = new System.Windows.Forms.RadioButton();
            this.InputControl02 = new System.Windows.Forms.RadioButton();
            this.InputControl03 = new System.Windows.Forms.RadioButton();
            this.InputControl04 = new System.Windows.Forms.RadioButton();
            this.InputControl05 = new System.Windows.Forms.RadioButton();
            this.InputControl06 = new DevExpress.XtraEditors.CheckEdit();
            this.InputControl07 = new DevExpress.XtraEditors.CheckEdit();
            this.ValueEditor01 = new HoverLinkLabel();
            this.ValueEditor02 = new HoverLinkLabel();
            this.ValueEditor03 = new HoverLinkLabel();
            this.ValueEditor04 = new HoverLinkLabel();
            this.ValueEditor05 = new HoverLinkLabel();
            this.ValueEditor06 = new HoverLinkLabel();
            this.ValueEditor07 = new HoverLinkLabel();
            this.ValueEditor08 = new HoverLinkLabel();
            this.ValueEditor09 = new HoverLinkLabel();
            this.alignCombo = new OwnerDrawImageComboBox();
            this.currencyField = new OwnerDrawImageComboBox();
            this.enableCombo = new OwnerDrawImageComboBox();
            this.dueDateField = new OwnerDrawImageComboBox();
            this.fileField = new OwnerDrawImageComboBox();
            this.reviewField = new OwnerDrawImageComboBox();
            this.buttonField = new OwnerDrawImageComboBox();
            this.nameField = new OwnerDrawImageComboBox();
            this.widthField = new OwnerDrawImageComboBox();
            this.taxRateField = new OwnerDrawImageComboBox();
            this.pageCombo = new OwnerDrawImageComboBox();
            this.layoutCombo = new OwnerDrawImageComboBox();
            this.publishSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.lockSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.visibleSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.enableSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.overwriteSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.dueDateSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.taxSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.reviewSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.previewSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.archiveSwitch = new DevExpress.XtraEditors.ToggleSwitch();
            this.discountSpin = new DevExpress.XtraEditors.SpinEdit();
            this.quantitySpin = new DevExpress.XtraEditors.SpinEdit();
            this.previewCountSpin = new DevExpress.XtraEditors.SpinEdit();
            this.shippingSpin = new DevExpress.XtraEditors.SpinEdit();
            this.pathEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.previewEdit = new DevExpress.XtraEditors.TextEdit();
            this.descriptionEdit = new DevExpress.XtraEditors.TextEdit();
            this.titleEdit = new DevExpress.XtraEditors.TextEdit();
            this.fileBinding = new FileBinding();
            this.pathBinding = new FileBinding();
            this.notesBinding = new DocumentBinding();
            this.attachmentBinding = new DocumentBinding();
            this.mainTabs = new DevExpress.XtraTab.XtraTabControl();
            this.summaryTab = new DevExpress.XtraTab.XtraTabPage();
            this.mainTab = new DevExpress.XtraTab.XtraTabPage();
            this.secondaryTab = new DevExpress.XtraTab.XtraTabPage();
            this.optionsTab = new DevExpress.XtraTab.XtraTabPage();
            this.attachmentsTab = new DevExpress.XtraTab.XtraTabPage();
            this.historyTab = new DevExpress.XtraTab.XtraTabPage();
            this.thirdTab = new DevExpress.XtraTab.XtraTabPage();
            this.notesTab = new DevExpress.XtraTab.XtraTabPage();
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.optionsPanel2 = new System.Windows.Forms.Panel();
            this.shippingPanel = new System.Windows.Forms.Panel();
            this.filePanel = new System.Windows.Forms.Panel();
            this.fileRow = new System.Windows.Forms.Panel();
            this.sizeRow = new System.Windows.Forms.Panel();
            this.footerRow = new System.Windows.Forms.Panel();
            this.pathPanel = new System.Windows.Forms.Panel();
            this.buttonRow = new System.Windows.Forms.Panel();
            this.mainTabs.SuspendLayout();
            this.SuspendLayout();
            // 
            // Label01
            // 
            this.Label01.Location = new System.Drawing.Point(10, 4);
            this.Label01.Name = "Label01";
            // 
            // Label02
            // 
            this.Label02.Location = new System.Drawing.Point(10, 4);
            this.Label02.Name = "Label02";
            // 
            // Label03
            // 
            this.Label03.Location = new System.Drawing.Point(10, 8);
            this.Label03.Name = "Label03";
            // 
            // Label04
            // 
            this.Label04.Location = new System.Drawing.Point(10, 36);
            this.Label04.Name = "Label04";
            // 
            // Label05
            // 
            this.Label05.Location = new System.Drawing.Point(10, 64);
            this.Label05.Name = "Label05";
            // 
            // Label06
            // 
            this.Label06.Location = new System.Drawing.Point(10, 92);
            this.Label06.Name = "Label06";
            // 
            // Label07
            // 
            this.Label07.Location = new System.Drawing.Point(10, 184);
            this.Label07.Name = "Label07";
            // 
            // Label08
            // 
            this.Label08.Location = new System.Drawing.Point(10, 212);
            this.Label08.Name = "Label08";
            // 
            // Label09
            // 
            this.Label09.Location = new System.Drawing.Point(10, 156);
            this.Label09.Name = "Label09";
            // 
            // Label10
            // 
            this.Label10.Location = new System.Drawing.Point(10, 44);
            this.Label10.Name = "Label10";
            // 
            // Label11
            // 
            this.Label11.Location = new System.Drawing.Point(10, 16);
            this.Label11.Name = "Label11";
            // 
            // Label12
            // 
            this.Label12.Location = new System.Drawing.Point(10, 128);
            this.Label12.Name = "Label12";
            // 
            // Label13
            // 
            this.Label13.Location = new System.Drawing.Point(10, 4);
            this.Label13.Name = "Label13";
            // 
            // Label14
            // 
            this.Label14.Location = new System.Drawing.Point(10, 4);
            this.Label14.Name = "Label14";
            // 
            // Label15
            // 
            this.Label15.Location = new System.Drawing.Point(10, 72);
            this.Label15.Name = "Label15";
            // 
            // Label16
            // 
            this.Label16.Location = new System.Drawing.Point(10, 44);
            this.Label16.Name = "Label16";
            // 
            // Label17
            // 
            this.Label17.Location = new System.Drawing.Point(10, 100);
            this.Label17.Name = "Label17";
            // 
            // Label18
            // 
            this.Label18.Location = new System.Drawing.Point(10, 12);
            this.Label18.Name = "Label18";
            // 
            // Label19
            // 
            this.Label19.Location = new System.Drawing.Point(10, 12);
            this.Label19.Name = "Label19";
            // 
            // Label20
            // 
            this.Label20.Location = new System.Drawing.Point(10, 212);
            this.Label20.Name = "Label20";
            // 
            // Label21
            // 
            this.Label21.Location = new System.Drawing.Point(10, 184);
            this.Label21.Name = "Label21";
            // 
            // Label22
            // 
            this.Label22.Location = new System.Drawing.Point(10, 156);
            this.Label22.Name = "Label22";
            // 
            // Label23
            // 
            this.Label23.Location = new System.Drawing.Point(10, 128);
            this.Label23.Name = "Label23";
            // 
            // Label24
            // 
            this.Label24.Location = new System.Drawing.Point(10, 72);
            this.Label24.Name = "Label24";
            // 
            // Label25
            // 
            this.Label25.Location = new System.Drawing.Point(10, 44);
            this.Label25.Name = "Label25";
            // 
            // Label26
            // 
            this.Label26.Location = new System.Drawing.Point(10, 16);
            this.Label26.Name = "Label26";
            // 
            // Label27
            // 
            this.Label27.Dock = System.Windows.Forms.DockStyle.Top;
            this.Label27.Padding = new System.Windows.Forms.Padding(10);
            this.Label27.Name = "Label27";
            // 
            // Label28
            // 
            this.Label28.Location = new System.Drawing.Point(10, 100);
            this.Label28.Name = "Label28";
            // 
            // Label29
            // 
            this.Label29.Location = new System.Drawing.Point(10, 4);
            this.Label29.Name = "Label29";
            // 
            // Label30
            // 
            this.Label30.Location = new System.Drawing.Point(10, 60);
            this.Label30.Name = "Label30";
            // 
            // Label31
            // 
            this.Label31.Location = new System.Drawing.Point(10, 4);
            this.Label31.Name = "Label31";
            // 
            // Label32
            // 
            this.Label32.Location = new System.Drawing.Point(10, 32);
            this.Label32.Name = "Label32";
            // 
            // Label33
            // 
            this.Label33.Location = new System.Drawing.Point(10, 16);
            this.Label33.Name = "Label33";
            // 
            // Label34
            // 
            this.Label34.Location = new System.Drawing.Point(10, 12);
            this.Label34.Name = "Label34";
            // 
            // Label35
            // 
            this.Label35.Location = new System.Drawing.Point(10, 296);
            this.Label35.Name = "Label35";
            // 
            // Label36
            // 
            this.Label36.Location = new System.Drawing.Point(10, 268);
            this.Label36.Name = "Label36";
            // 
            // Label37
            // 
            this.Label37.Location = new System.Drawing.Point(10, 240);
            this.Label37.Name = "Label37";
            // 
            // InputControl01
            // 
            this.InputControl01.Location = new System.Drawing.Point(0, 48);
            this.InputControl01.Size = new System.Drawing.Size(400, 16);
            this.InputControl01.Name = "InputControl01";
            // 
            // InputControl02
            // 
            this.InputControl02.Location = new System.Drawing.Point(0, 64);
            this.InputControl02.Size = new System.Drawing.Size(400, 16);
            this.InputControl02.Name = "InputControl02";
            // 
            // InputControl03
            // 
            this.InputControl03.Location = new System.Drawing.Point(0, 32);
            this.InputControl03.Size = new System.Drawing.Size(400, 16);
            this.InputControl03.Name = "InputControl03";
            // 
            // InputControl04
            // 
            this.InputControl04.Location = new System.Drawing.Point(0, 16);
            this.InputControl04.Size = new System.Drawing.Size(400, 16);
            this.InputControl04.Name = "InputControl04";
            // 
            // InputControl05
            // 
            this.InputControl05.Location = new System.Drawing.Point(0, 0);
            this.InputControl05.Size = new System.Drawing.Size(400, 16);
            this.InputControl05.Name = "InputControl05";
            // 
            // InputControl06
            // 
            this.InputControl06.Location = new System.Drawing.Point(20, 70);
            this.InputControl06.Size = new System.Drawing.Size(400, 24);
            this.InputControl06.Name = "InputControl06";
            this.InputControl06.CheckedChanged += new System.EventHandler(this.UpdateOptionsLayout);
            // 
            // InputControl07
            // 
            this.InputControl07.Location = new System.Drawing.Point(20, 40);
            this.InputControl07.Size = new System.Drawing.Size(400, 24);
            this.InputControl07.Name = "InputControl07";
            this.InputControl07.CheckedChanged += new System.EventHandler(this.UpdateOptionsLayout);
            // 
            // ValueEditor01
            // 
            this.ValueEditor01.Location = new System.Drawing.Point(380, 400);
            this.ValueEditor01.Size = new System.Drawing.Size(60, 18);
            this.ValueEditor01.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ValueEditor01.Name = "ValueEditor01";
            this.ValueEditor01.Click += new System.EventHandler(this.OnCloseClicked);
            // 
            // ValueEditor02
            // 
            this.ValueEditor02.Location = new System.Drawing.Point(310, 400);
            this.ValueEditor02.Size = new System.Drawing.Size(60, 18);
            this.ValueEditor02.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ValueEditor02.Name = "ValueEditor02";
            this.ValueEditor02.Click += new System.EventHandler(this.OnPageChanged);
            // 
            // ValueEditor03
            // 
            this.ValueEditor03.Location = new System.Drawing.Point(360, 44);
            this.ValueEditor03.Size = new System.Drawing.Size(60, 18);
            this.ValueEditor03.Name = "ValueEditor03";
            this.ValueEditor03.Click += new System.EventHandler(this.EditLayoutsClick);
            // 
            // ValueEditor04
            // 
            this.ValueEditor04.Location = new System.Drawing.Point(360, 16);
            this.ValueEditor04.Size = new System.Drawing.Size(60, 18);
            this.ValueEditor04.Name = "ValueEditor04";
            this.ValueEditor04.Click += new System.EventHandler(this.EditPagesClick);
            // 
            // ValueEditor05
            // 
            this.ValueEditor05.Location = new System.Drawing.Point(360, 16);
            this.ValueEditor05.Size = new System.Drawing.Size(60, 18);
            this.ValueEditor05.Name = "ValueEditor05";
            this.ValueEditor05.Click += new System.EventHandler(this.RenameClick);
            // 
            // ValueEditor06
            // 
            this.ValueEditor06.Location = new System.Drawing.Point(360, 136);
            this.ValueEditor06.Size = new System.Drawing.Size(80, 18);
            this.ValueEditor06.Name = "ValueEditor06";
            this.ValueEditor06.Click += new System.EventHandler(this.SwitchChanged);
            // 
            // ValueEditor07
            // 
            this.ValueEditor07.Location = new System.Drawing.Point(240, 400);
            this.ValueEditor07.Size = new System.Drawing.Size(60, 18);
            this.ValueEditor07.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ValueEditor07.Name = "ValueEditor07";
            this.ValueEditor07.Click += new System.EventHandler(this.OnBackClicked);
            // 
            // ValueEditor08
            // 
            this.ValueEditor08.Location = new System.Drawing.Point(360, 72);
            this.ValueEditor08.Size = new System.Drawing.Size(60, 18);
            this.ValueEditor08.Name = "ValueEditor08";
            this.ValueEditor08.Click += new System.EventHandler(this.ToggleEnabledClick);
            // 
            // ValueEditor09
            // 
            this.ValueEditor09.Location = new System.Drawing.Point(430, 16);
            this.ValueEditor09.Size = new System.Drawing.Size(60, 18);
            this.ValueEditor09.Name = "ValueEditor09";
            this.ValueEditor09.Click += new System.EventHandler(this.OnImportClicked);
            // 
            // alignCombo
            // 
            this.alignCombo.Location = new System.Drawing.Point(150, 12);
            this.alignCombo.Size = new System.Drawing.Size(200, 24);
            this.alignCombo.Name = "alignCombo";
            // 
            // currencyField
            // 
            this.currencyField.Location = new System.Drawing.Point(150, 40);
            this.currencyField.Size = new System.Drawing.Size(200, 24);
            this.currencyField.Name = "currencyField";
            this.currencyField.SelectionChangeCommitted += new System.EventHandler(this.ApplySwitchState);
            // 
            // enableCombo
            // 
            this.enableCombo.Location = new System.Drawing.Point(150, 68);
            this.enableCombo.Size = new System.Drawing.Size(200, 24);
            this.enableCombo.Name = "enableCombo";
            // 
            // dueDateField
            // 
            this.dueDateField.Location = new System.Drawing.Point(150, 96);
            this.dueDateField.Size = new System.Drawing.Size(200, 24);
            this.dueDateField.Name = "dueDateField";
            // 
            // fileField
            // 
            this.fileField.Location = new System.Drawing.Point(150, 12);
            this.fileField.Size = new System.Drawing.Size(200, 24);
            this.fileField.Name = "fileField";
            // 
            // reviewField
            // 
            this.reviewField.Location = new System.Drawing.Point(150, 40);
            this.reviewField.Size = new System.Drawing.Size(200, 24);
            this.reviewField.Name = "reviewField";
            this.reviewField.SelectedIndexChanged += new System.EventHandler(this.UpdateHeightLimits);
            // 
            // buttonField
            // 
            this.buttonField.Location = new System.Drawing.Point(150, 0);
            this.buttonField.Size = new System.Drawing.Size(200, 24);
            this.buttonField.Name = "buttonField";
            // 
            // nameField
            // 
            this.nameField.Location = new System.Drawing.Point(150, 0);
            this.nameField.Size = new System.Drawing.Size(200, 24);
            this.nameField.Name = "nameField";
            // 
            // widthField
            // 
            this.widthField.Location = new System.Drawing.Point(150, 124);
            this.widthField.Size = new System.Drawing.Size(200, 24);
            this.widthField.Name = "widthField";
            // 
            // taxRateField
            // 
            this.taxRateField.Location = new System.Drawing.Point(150, 152);
            this.taxRateField.Size = new System.Drawing.Size(200, 24);
            this.taxRateField.Name = "taxRateField";
            this.taxRateField.SelectedIndexChanged += new System.EventHandler(this.UpdateWidthLimits);
            // 
            // pageCombo
            // 
            this.pageCombo.Location = new System.Drawing.Point(150, 12);
            this.pageCombo.Size = new System.Drawing.Size(200, 24);
            this.pageCombo.Name = "pageCombo";
            // 
            // layoutCombo
            // 
            this.layoutCombo.Location = new System.Drawing.Point(150, 40);
            this.layoutCombo.Size = new System.Drawing.Size(200, 24);
            this.layoutCombo.Name = "layoutCombo";
            this.layoutCombo.SelectedIndexChanged += new System.EventHandler(this.OnSourceChanged);
            // 
            // publishSwitch
            // 
            this.publishSwitch.Location = new System.Drawing.Point(150, 4);
            this.publishSwitch.Size = new System.Drawing.Size(200, 24);
            this.publishSwitch.Name = "publishSwitch";
            // 
            // lockSwitch
            // 
            this.lockSwitch.Location = new System.Drawing.Point(150, 32);
            this.lockSwitch.Size = new System.Drawing.Size(200, 24);
            this.lockSwitch.Name = "lockSwitch";
            // 
            // visibleSwitch
            // 
            this.visibleSwitch.Location = new System.Drawing.Point(150, 60);
            this.visibleSwitch.Size = new System.Drawing.Size(200, 24);
            this.visibleSwitch.Name = "visibleSwitch";
            // 
            // enableSwitch
            // 
            this.enableSwitch.Location = new System.Drawing.Point(150, 88);
            this.enableSwitch.Size = new System.Drawing.Size(200, 24);
            this.enableSwitch.Name = "enableSwitch";
            // 
            // overwriteSwitch
            // 
            this.overwriteSwitch.Location = new System.Drawing.Point(150, 8);
            this.overwriteSwitch.Size = new System.Drawing.Size(200, 24);
            this.overwriteSwitch.Name = "overwriteSwitch";
            // 
            // dueDateSwitch
            // 
            this.dueDateSwitch.Location = new System.Drawing.Point(150, 124);
            this.dueDateSwitch.Size = new System.Drawing.Size(200, 24);
            this.dueDateSwitch.Name = "dueDateSwitch";
            this.dueDateSwitch.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ValidateChanging);
            // 
            // taxSwitch
            // 
            this.taxSwitch.Location = new System.Drawing.Point(150, 180);
            this.taxSwitch.Size = new System.Drawing.Size(200, 24);
            this.taxSwitch.Name = "taxSwitch";
            this.taxSwitch.EditValueChanged += new System.EventHandler(this.OnRefreshClicked);
            // 
            // reviewSwitch
            // 
            this.reviewSwitch.Location = new System.Drawing.Point(150, 68);
            this.reviewSwitch.Size = new System.Drawing.Size(200, 24);
            this.reviewSwitch.Name = "reviewSwitch";
            this.reviewSwitch.EditValueChanged += new System.EventHandler(this.OnRefreshClicked);
            // 
            // previewSwitch
            // 
            this.previewSwitch.Location = new System.Drawing.Point(150, 236);
            this.previewSwitch.Size = new System.Drawing.Size(200, 24);
            this.previewSwitch.Name = "previewSwitch";
            this.previewSwitch.EditValueChanged += new System.EventHandler(this.OnRefreshClicked);
            // 
            // archiveSwitch
            // 
            this.archiveSwitch.Location = new System.Drawing.Point(150, 152);
            this.archiveSwitch.Size = new System.Drawing.Size(200, 24);
            this.archiveSwitch.Name = "archiveSwitch";
            this.archiveSwitch.EditValueChanged += new System.EventHandler(this.OnRefreshClicked);
            // 
            // discountSpin
            // 
            this.discountSpin.Location = new System.Drawing.Point(150, 208);
            this.discountSpin.Size = new System.Drawing.Size(200, 24);
            this.discountSpin.Name = "discountSpin";
            // 
            // quantitySpin
            // 
            this.quantitySpin.Location = new System.Drawing.Point(150, 96);
            this.quantitySpin.Size = new System.Drawing.Size(200, 24);
            this.quantitySpin.Name = "quantitySpin";
            // 
            // previewCountSpin
            // 
            this.previewCountSpin.Location = new System.Drawing.Point(150, 264);
            this.previewCountSpin.Size = new System.Drawing.Size(200, 24);
            this.previewCountSpin.Name = "previewCountSpin";
            // 
            // shippingSpin
            // 
            this.shippingSpin.Location = new System.Drawing.Point(150, 0);
            this.shippingSpin.Size = new System.Drawing.Size(200, 24);
            this.shippingSpin.Name = "shippingSpin";
            // 
            // pathEdit
            // 
            this.pathEdit.Location = new System.Drawing.Point(150, 0);
            this.pathEdit.Size = new System.Drawing.Size(200, 24);
            this.pathEdit.Name = "pathEdit";
            this.pathEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnBrowseButtonClick);
            // 
            // previewEdit
            // 
            this.previewEdit.Location = new System.Drawing.Point(150, 292);
            this.previewEdit.Size = new System.Drawing.Size(200, 24);
            this.previewEdit.Name = "previewEdit";
            // 
            // descriptionEdit
            // 
            this.descriptionEdit.Location = new System.Drawing.Point(150, 208);
            this.descriptionEdit.Size = new System.Drawing.Size(200, 24);
            this.descriptionEdit.Name = "descriptionEdit";
            // 
            // titleEdit
            // 
            this.titleEdit.Location = new System.Drawing.Point(150, 180);
            this.titleEdit.Size = new System.Drawing.Size(200, 24);
            this.titleEdit.Name = "titleEdit";
            // 
            // fileBinding
            // 
            this.fileBinding.Location = new System.Drawing.Point(150, 0);
            this.fileBinding.Size = new System.Drawing.Size(200, 24);
            this.fileBinding.Name = "fileBinding";
            // 
            // pathBinding
            // 
            this.pathBinding.Location = new System.Drawing.Point(150, 28);
            this.pathBinding.Size = new System.Drawing.Size(200, 24);
            this.pathBinding.Name = "pathBinding";
            // 
            // notesBinding
            // 
            this.notesBinding.Location = new System.Drawing.Point(150, 0);
            this.notesBinding.Size = new System.Drawing.Size(200, 24);
            this.notesBinding.Name = "notesBinding";
            // 
            // attachmentBinding
            // 
            this.attachmentBinding.Location = new System.Drawing.Point(150, 56);
            this.attachmentBinding.Size = new System.Drawing.Size(200, 24);
            this.attachmentBinding.Name = "attachmentBinding";
            // 
            // summaryTab
            // 
            this.summaryTab.Name = "summaryTab";
            // 
            // mainTab
            // 
            this.mainTab.Controls.Add(this.Label18);
            this.mainTab.Controls.Add(this.InputControl07);
            this.mainTab.Controls.Add(this.InputControl06);
            this.mainTab.Name = "mainTab";
            // 
            // secondaryTab
            // 
            this.secondaryTab.Controls.Add(this.Label19);
            this.secondaryTab.Controls.Add(this.optionsPanel2);
            this.secondaryTab.Name = "secondaryTab";
            // 
            // optionsTab
            // 
            this.optionsTab.Controls.Add(this.Label26);
            this.optionsTab.Controls.Add(this.alignCombo);
            this.optionsTab.Controls.Add(this.ValueEditor05);
            this.optionsTab.Controls.Add(this.ValueEditor09);
            this.optionsTab.Controls.Add(this.Label25);
            this.optionsTab.Controls.Add(this.currencyField);
            this.optionsTab.Controls.Add(this.Label24);
            this.optionsTab.Controls.Add(this.enableCombo);
            this.optionsTab.Controls.Add(this.ValueEditor08);
            this.optionsTab.Controls.Add(this.Label28);
            this.optionsTab.Controls.Add(this.dueDateField);
            this.optionsTab.Controls.Add(this.Label23);
            this.optionsTab.Controls.Add(this.dueDateSwitch);
            this.optionsTab.Controls.Add(this.Label22);
            this.optionsTab.Controls.Add(this.taxRateField);
            this.optionsTab.Controls.Add(this.Label21);
            this.optionsTab.Controls.Add(this.taxSwitch);
            this.optionsTab.Controls.Add(this.Label20);
            this.optionsTab.Controls.Add(this.discountSpin);
            this.optionsTab.Name = "optionsTab";
            // 
            // attachmentsTab
            // 
            this.attachmentsTab.Controls.Add(this.Label33);
            this.attachmentsTab.Controls.Add(this.fileField);
            this.attachmentsTab.Controls.Add(this.Label16);
            this.attachmentsTab.Controls.Add(this.reviewField);
            this.attachmentsTab.Controls.Add(this.Label15);
            this.attachmentsTab.Controls.Add(this.reviewSwitch);
            this.attachmentsTab.Controls.Add(this.Label17);
            this.attachmentsTab.Controls.Add(this.quantitySpin);
            this.attachmentsTab.Name = "attachmentsTab";
            // 
            // historyTab
            // 
            this.historyTab.Controls.Add(this.Label11);
            this.historyTab.Controls.Add(this.pageCombo);
            this.historyTab.Controls.Add(this.ValueEditor04);
            this.historyTab.Controls.Add(this.Label10);
            this.historyTab.Controls.Add(this.layoutCombo);
            this.historyTab.Controls.Add(this.ValueEditor03);
            this.historyTab.Controls.Add(this.pathPanel);
            this.historyTab.Controls.Add(this.buttonRow);
            this.historyTab.Controls.Add(this.Label12);
            this.historyTab.Controls.Add(this.widthField);
            this.historyTab.Controls.Add(this.Label09);
            this.historyTab.Controls.Add(this.archiveSwitch);
            this.historyTab.Controls.Add(this.Label07);
            this.historyTab.Controls.Add(this.titleEdit);
            this.historyTab.Controls.Add(this.Label08);
            this.historyTab.Controls.Add(this.descriptionEdit);
            this.historyTab.Controls.Add(this.Label37);
            this.historyTab.Controls.Add(this.previewSwitch);
            this.historyTab.Controls.Add(this.Label36);
            this.historyTab.Controls.Add(this.previewCountSpin);
            this.historyTab.Controls.Add(this.Label35);
            this.historyTab.Controls.Add(this.previewEdit);
            this.historyTab.Name = "historyTab";
            // 
            // thirdTab
            // 
            this.thirdTab.Controls.Add(this.mainPanel);
            this.thirdTab.Controls.Add(this.bottomPanel);
            this.thirdTab.Controls.Add(this.shippingPanel);
            this.thirdTab.Controls.Add(this.Label27);
            this.thirdTab.Name = "thirdTab";
            // 
            // notesTab
            // 
            this.notesTab.Controls.Add(this.ContentPanel);
            this.notesTab.Name = "notesTab";
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.fileRow);
            this.ContentPanel.Controls.Add(this.filePanel);
            this.ContentPanel.Controls.Add(this.ValueEditor06);
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Name = "ContentPanel";
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.footerRow);
            this.mainPanel.Controls.Add(this.sizeRow);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Name = "mainPanel";
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.Label34);
            this.bottomPanel.Controls.Add(this.overwriteSwitch);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Size = new System.Drawing.Size(460, 40);
            this.bottomPanel.Visible = false;
            this.bottomPanel.Name = "bottomPanel";
            // 
            // optionsPanel2
            // 
            this.optionsPanel2.Controls.Add(this.InputControl05);
            this.optionsPanel2.Controls.Add(this.InputControl04);
            this.optionsPanel2.Controls.Add(this.InputControl03);
            this.optionsPanel2.Controls.Add(this.InputControl01);
            this.optionsPanel2.Controls.Add(this.InputControl02);
            this.optionsPanel2.Location = new System.Drawing.Point(20, 40);
            this.optionsPanel2.Size = new System.Drawing.Size(400, 96);
            this.optionsPanel2.Name = "optionsPanel2";
            // 
            // shippingPanel
            // 
            this.shippingPanel.Controls.Add(this.Label03);
            this.shippingPanel.Controls.Add(this.publishSwitch);
            this.shippingPanel.Controls.Add(this.Label04);
            this.shippingPanel.Controls.Add(this.lockSwitch);
            this.shippingPanel.Controls.Add(this.Label05);
            this.shippingPanel.Controls.Add(this.visibleSwitch);
            this.shippingPanel.Controls.Add(this.Label06);
            this.shippingPanel.Controls.Add(this.enableSwitch);
            this.shippingPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.shippingPanel.Size = new System.Drawing.Size(460, 120);
            this.shippingPanel.Name = "shippingPanel";
            // 
            // filePanel
            // 
            this.filePanel.Controls.Add(this.Label31);
            this.filePanel.Controls.Add(this.fileBinding);
            this.filePanel.Controls.Add(this.Label32);
            this.filePanel.Controls.Add(this.pathBinding);
            this.filePanel.Controls.Add(this.Label30);
            this.filePanel.Controls.Add(this.attachmentBinding);
            this.filePanel.Location = new System.Drawing.Point(0, 44);
            this.filePanel.Size = new System.Drawing.Size(440, 84);
            this.filePanel.Name = "filePanel";
            // 
            // fileRow
            // 
            this.fileRow.Controls.Add(this.Label29);
            this.fileRow.Controls.Add(this.notesBinding);
            this.fileRow.Location = new System.Drawing.Point(0, 12);
            this.fileRow.Size = new System.Drawing.Size(440, 28);
            this.fileRow.Name = "fileRow";
            // 
            // sizeRow
            // 
            this.sizeRow.Controls.Add(this.Label01);
            this.sizeRow.Controls.Add(this.shippingSpin);
            this.sizeRow.Dock = System.Windows.Forms.DockStyle.Top;
            this.sizeRow.Size = new System.Drawing.Size(460, 28);
            this.sizeRow.Name = "sizeRow";
            // 
            // footerRow
            // 
            this.footerRow.Controls.Add(this.Label02);
            this.footerRow.Controls.Add(this.nameField);
            this.footerRow.Dock = System.Windows.Forms.DockStyle.Top;
            this.footerRow.Size = new System.Drawing.Size(460, 28);
            this.footerRow.Name = "footerRow";
            // 
            // pathPanel
            // 
            this.pathPanel.Controls.Add(this.Label13);
            this.pathPanel.Controls.Add(this.pathEdit);
            this.pathPanel.Location = new System.Drawing.Point(0, 68);
            this.pathPanel.Size = new System.Drawing.Size(440, 28);
            this.pathPanel.Name = "pathPanel";
            // 
            // buttonRow
            // 
            this.buttonRow.Controls.Add(this.Label14);
            this.buttonRow.Controls.Add(this.buttonField);
            this.buttonRow.Location = new System.Drawing.Point(0, 96);
            this.buttonRow.Size = new System.Drawing.Size(440, 28);
            this.buttonRow.Name = "buttonRow";
            // 
            // mainTabs
            // 
            this.mainTabs.Location = new System.Drawing.Point(0, 0);
            this.mainTabs.Size = new System.Drawing.Size(460, 390);
            this.mainTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.mainTabs.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.mainTabs.Name = "mainTabs";
            this.mainTabs.TabPages.AddRange(new System.Windows.Forms.TabPage[] {
            this.summaryTab,
            this.mainTab,
            this.secondaryTab,
            this.optionsTab,
            this.attachmentsTab,
            this.historyTab,
            this.thirdTab,
            this.notesTab});
            // 
            // DocumentEditForm
            // 
            this.ClientSize = new System.Drawing.Size(460, 430);
            this.Controls.Add(this.mainTabs);
            this.Controls.Add(this.ValueEditor07);
            this.Controls.Add(this.ValueEditor02);
            this.Controls.Add(this.ValueEditor01);
            this.Name = "DocumentEditForm";
            this.Load += new System.EventHandler(this.RefreshOnChange);
            this.mainTabs.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
