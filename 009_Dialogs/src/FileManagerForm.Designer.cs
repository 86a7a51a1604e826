namespace Dialogs
{
    partial class FileManagerForm
    {
        private System.ComponentModel.IContainer components;
        private global::System.Windows.Forms.Panel pnlBottom;
        private global::System.Windows.Forms.Panel pnlBottomButtons;
        private global::System.Windows.Forms.Panel pnlMain;
        private OwnerDrawImageComboBox cbbImageType;
        private DevExpress.XtraEditors.LabelControl lblRecentImageCapturingImageCount;
        private global::DevExpress.Utils.ImageCollection imgList;
        private global::System.Windows.Forms.Panel pnlToolbar;
        private global::System.Windows.Forms.Panel pnlSpacerLeft;
        private global::System.Windows.Forms.Panel pnlList;
        private DevExpress.XtraEditors.LabelControl lblSeparator;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private OwnerDrawImageComboBox cbbSortFile;
        private global::System.Windows.Forms.Panel pnlSort;
        private DevExpress.XtraEditors.ProgressBarControl progressBar;
        private global::System.Windows.Forms.Panel pnlProgress;
        private global::System.Windows.Forms.Panel pnlStatus;
        private global::System.Windows.Forms.Panel pnlFilter;
        private StyledListBox lstImageCapturingListbox;
        private DevExpress.XtraBars.BarButtonItem btiSelectAll;
        private DevExpress.XtraBars.BarButtonItem btiToggleSelection;
        private DevExpress.XtraBars.BarButtonItem btiUnselectAll;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage;
        private HoverLinkLabel btnRenameFile;
        private HoverLinkLabel btnPreview;
        private HoverLinkLabel btnClose;
        private HoverLinkLabel btnOpenFile;
        private global::System.Windows.Forms.Panel pnlSpacerRight;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileManagerForm));
            this.imgList = new DevExpress.Utils.ImageCollection(this.components);
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btiSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btiToggleSelection = new DevExpress.XtraBars.BarButtonItem();
            this.btiUnselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlList = new System.Windows.Forms.Panel();
            this.lstImageCapturingListbox = new StyledListBox();
            this.pnlToolbar = new System.Windows.Forms.Panel();
            this.btnOpenFile = new HoverLinkLabel();
            this.pnlSpacerRight = new System.Windows.Forms.Panel();
            this.btnRenameFile = new HoverLinkLabel();
            this.lblSeparator = new DevExpress.XtraEditors.LabelControl();
            this.pnlSort = new System.Windows.Forms.Panel();
            this.cbbSortFile = new OwnerDrawImageComboBox();
            this.pnlSpacerLeft = new System.Windows.Forms.Panel();
            this.btnPreview = new HoverLinkLabel();
            this.pnlStatus = new System.Windows.Forms.Panel();
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.cbbImageType = new OwnerDrawImageComboBox();
            this.lblRecentImageCapturingImageCount = new DevExpress.XtraEditors.LabelControl();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlBottomButtons = new System.Windows.Forms.Panel();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnClose = new HoverLinkLabel();
            this.ribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ((System.ComponentModel.ISupportInitialize)(this.imgList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.pnlMain.SuspendLayout();
            this.pnlList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstImageCapturingListbox)).BeginInit();
            this.pnlToolbar.SuspendLayout();
            this.pnlSort.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSortFile.Properties)).BeginInit();
            this.pnlStatus.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbImageType.Properties)).BeginInit();
            this.pnlBottom.SuspendLayout();
            this.pnlBottomButtons.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imgList
            // 
            this.imgList.ImageSize = new System.Drawing.Size(128, 128);
            this.imgList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("c108702804a4ef3cea2ba0863a16a0efa.ImageStream")));
            this.imgList.Images.SetKeyName(0, "download.png");
            this.imgList.Images.SetKeyName(1, "save.ico");
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btiSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btiToggleSelection),
            new DevExpress.XtraBars.LinkPersistInfo(this.btiUnselectAll, true)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // btiSelectAll
            // 
            this.btiSelectAll.Caption = "Select All";
            this.btiSelectAll.Id = 0;
            this.btiSelectAll.Name = "btiSelectAll";
            this.btiSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuItem_ItemClick);
            // 
            // btiToggleSelection
            // 
            this.btiToggleSelection.Caption = "Toggle Selection";
            this.btiToggleSelection.Id = 1;
            this.btiToggleSelection.Name = "btiToggleSelection";
            this.btiToggleSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuItem_ItemClick);
            // 
            // btiUnselectAll
            // 
            this.btiUnselectAll.Caption = "Unselect All";
            this.btiUnselectAll.Id = 2;
            this.btiUnselectAll.Name = "btiUnselectAll";
            this.btiUnselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.popupMenuItem_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btiSelectAll,
            this.btiToggleSelection,
            this.btiUnselectAll});
            this.barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(435, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 371);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(435, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 371);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(435, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 371);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlList);
            this.pnlMain.Controls.Add(this.pnlToolbar);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 15);
            this.pnlMain.Size = new System.Drawing.Size(435, 308);
            this.pnlMain.TabIndex = 25;
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.lstImageCapturingListbox);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 50);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(435, 243);
            this.pnlList.TabIndex = 1;
            // 
            // lstImageCapturingListbox
            // 
            this.lstImageCapturingListbox.Appearance.Font = new System.Drawing.Font("Arial", 9.5F);
            this.lstImageCapturingListbox.Appearance.Options.UseFont = true;
            this.lstImageCapturingListbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstImageCapturingListbox.ItemHeight = 40;
            this.lstImageCapturingListbox.Location = new System.Drawing.Point(0, 0);
            this.lstImageCapturingListbox.Name = "lstImageCapturingListbox";
            this.lstImageCapturingListbox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstImageCapturingListbox.Size = new System.Drawing.Size(435, 243);
            this.lstImageCapturingListbox.TabIndex = 2;
            this.lstImageCapturingListbox.SelectedIndexChanged += new System.EventHandler(this.lstImageCapturingListbox_SelectedIndexChanged);
            this.lstImageCapturingListbox.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(this.lstImageCapturingListbox_DrawItem);
            this.lstImageCapturingListbox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lstImageCapturingListbox_MouseUp);
            // 
            // pnlToolbar
            // 
            this.pnlToolbar.Controls.Add(this.btnOpenFile);
            this.pnlToolbar.Controls.Add(this.pnlSpacerRight);
            this.pnlToolbar.Controls.Add(this.btnRenameFile);
            this.pnlToolbar.Controls.Add(this.lblSeparator);
            this.pnlToolbar.Controls.Add(this.pnlSort);
            this.pnlToolbar.Controls.Add(this.pnlSpacerLeft);
            this.pnlToolbar.Controls.Add(this.btnPreview);
            this.pnlToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlToolbar.Location = new System.Drawing.Point(0, 0);
            this.pnlToolbar.Name = "pnlToolbar";
            this.pnlToolbar.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
            this.pnlToolbar.Size = new System.Drawing.Size(435, 125);
            this.pnlToolbar.TabIndex = 0;
            // 
            // btnOpenFile
            // 
            this.btnOpenFile.Appearance.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnOpenFile.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnOpenFile.Appearance.Options.UseFont = true;
            this.btnOpenFile.Appearance.Options.UseForeColor = true;
            this.btnOpenFile.AppearanceDisabled.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnOpenFile.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.btnOpenFile.AppearanceDisabled.Options.UseFont = true;
            this.btnOpenFile.AppearanceDisabled.Options.UseForeColor = true;
            this.btnOpenFile.AppearanceHovered.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnOpenFile.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(65, 167, 198);
            this.btnOpenFile.AppearanceHovered.Options.UseFont = true;
            this.btnOpenFile.AppearanceHovered.Options.UseForeColor = true;
            this.btnOpenFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenFile.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOpenFile.Location = new System.Drawing.Point(334, 50);
            this.btnOpenFile.Name = "btnOpenFile";
            this.btnOpenFile.Padding = new System.Windows.Forms.Padding(13, 0, 13, 0);
            this.btnOpenFile.Size = new System.Drawing.Size(101, 75);
            this.btnOpenFile.TabIndex = 8;
            this.btnOpenFile.Text = "Open";
            this.btnOpenFile.Click += new System.EventHandler(this.btnOpenFile_Click);
            // 
            // pnlSpacerRight
            // 
            this.pnlSpacerRight.BackColor = System.Drawing.Color.White;
            this.pnlSpacerRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSpacerRight.Location = new System.Drawing.Point(325, 50);
            this.pnlSpacerRight.Margin = new System.Windows.Forms.Padding(2);
            this.pnlSpacerRight.Name = "pnlSpacerRight";
            this.pnlSpacerRight.Size = new System.Drawing.Size(9, 75);
            this.pnlSpacerRight.TabIndex = 11;
            // 
            // btnRenameFile
            // 
            this.btnRenameFile.Appearance.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnRenameFile.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnRenameFile.Appearance.Options.UseFont = true;
            this.btnRenameFile.Appearance.Options.UseForeColor = true;
            this.btnRenameFile.AppearanceDisabled.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnRenameFile.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.btnRenameFile.AppearanceDisabled.Options.UseFont = true;
            this.btnRenameFile.AppearanceDisabled.Options.UseForeColor = true;
            this.btnRenameFile.AppearanceHovered.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnRenameFile.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(65, 167, 198);
            this.btnRenameFile.AppearanceHovered.Options.UseFont = true;
            this.btnRenameFile.AppearanceHovered.Options.UseForeColor = true;
            this.btnRenameFile.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRenameFile.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnRenameFile.Location = new System.Drawing.Point(232, 50);
            this.btnRenameFile.Name = "btnRenameFile";
            this.btnRenameFile.Padding = new System.Windows.Forms.Padding(14, 0, 14, 0);
            this.btnRenameFile.Size = new System.Drawing.Size(101, 75);
            this.btnRenameFile.TabIndex = 7;
            this.btnRenameFile.Text = "Rename";
            this.btnRenameFile.Click += new System.EventHandler(this.btnRenameFile_Click);
            // 
            // lblSeparator
            // 
            this.lblSeparator.Appearance.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblSeparator.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblSeparator.Appearance.Options.UseFont = true;
            this.lblSeparator.Appearance.Options.UseForeColor = true;
            this.lblSeparator.AppearanceDisabled.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblSeparator.AppearanceDisabled.Options.UseFont = true;
            this.lblSeparator.AppearanceHovered.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblSeparator.AppearanceHovered.Options.UseFont = true;
            this.lblSeparator.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblSeparator.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSeparator.Location = new System.Drawing.Point(221, 50);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Padding = new System.Windows.Forms.Padding(11, 0, 0, 0);
            this.lblSeparator.Size = new System.Drawing.Size(11, 75);
            this.lblSeparator.TabIndex = 8;
            this.lblSeparator.Text = "|";
            // 
            // pnlSort
            // 
            this.pnlSort.Controls.Add(this.cbbSortFile);
            this.pnlSort.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSort.Location = new System.Drawing.Point(0, 50);
            this.pnlSort.Name = "pnlSort";
            this.pnlSort.Padding = new System.Windows.Forms.Padding(11, 23, 0, 30);
            this.pnlSort.Size = new System.Drawing.Size(221, 75);
            this.pnlSort.TabIndex = 10;
            // 
            // cbbSortFile
            // 
            this.cbbSortFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbbSortFile.Location = new System.Drawing.Point(11, 23);
            this.cbbSortFile.MaximumSize = new System.Drawing.Size(400, 25);
            this.cbbSortFile.Name = "cbbSortFile";
            this.cbbSortFile.Properties.Appearance.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbbSortFile.Properties.Appearance.Options.UseFont = true;
            this.cbbSortFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbSortFile.Size = new System.Drawing.Size(210, 25);
            this.cbbSortFile.TabIndex = 0;
            this.cbbSortFile.SelectedIndexChanged += new System.EventHandler(this.cbbSortFile_SelectedIndexChanged);
            // 
            // pnlSpacerLeft
            // 
            this.pnlSpacerLeft.BackColor = System.Drawing.Color.White;
            this.pnlSpacerLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlSpacerLeft.Location = new System.Drawing.Point(221, 50);
            this.pnlSpacerLeft.Margin = new System.Windows.Forms.Padding(2);
            this.pnlSpacerLeft.Name = "pnlSpacerLeft";
            this.pnlSpacerLeft.Size = new System.Drawing.Size(11, 75);
            this.pnlSpacerLeft.TabIndex = 6;
            // 
            // btnPreview
            // 
            this.btnPreview.Appearance.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnPreview.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnPreview.Appearance.Options.UseFont = true;
            this.btnPreview.Appearance.Options.UseForeColor = true;
            this.btnPreview.AppearanceDisabled.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnPreview.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.btnPreview.AppearanceDisabled.Options.UseFont = true;
            this.btnPreview.AppearanceDisabled.Options.UseForeColor = true;
            this.btnPreview.AppearanceHovered.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnPreview.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(65, 167, 198);
            this.btnPreview.AppearanceHovered.Options.UseFont = true;
            this.btnPreview.AppearanceHovered.Options.UseForeColor = true;
            this.btnPreview.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPreview.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPreview.Location = new System.Drawing.Point(0, 50);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.btnPreview.Size = new System.Drawing.Size(101, 75);
            this.btnPreview.TabIndex = 5;
            this.btnPreview.Text = "Preview";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // pnlStatus
            // 
            this.pnlStatus.Controls.Add(this.pnlFilter);
            this.pnlStatus.Controls.Add(this.lblRecentImageCapturingImageCount);
            this.pnlStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlStatus.Location = new System.Drawing.Point(0, 308);
            this.pnlStatus.Name = "pnlStatus";
            this.pnlStatus.Size = new System.Drawing.Size(435, 49);
            this.pnlStatus.TabIndex = 0;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.cbbImageType);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.pnlFilter.Size = new System.Drawing.Size(178, 49);
            this.pnlFilter.TabIndex = 1;
            // 
            // cbbImageType
            // 
            this.cbbImageType.Dock = System.Windows.Forms.DockStyle.Top;
            this.cbbImageType.Location = new System.Drawing.Point(5, 14);
            this.cbbImageType.Name = "cbbImageType";
            this.cbbImageType.Properties.Appearance.Font = new System.Drawing.Font("Arial", 9.5F);
            this.cbbImageType.Properties.Appearance.Options.UseFont = true;
            this.cbbImageType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbbImageType.Properties.DropDownItemHeight = 40;
            this.cbbImageType.Size = new System.Drawing.Size(168, 20);
            this.cbbImageType.TabIndex = 1;
            this.cbbImageType.SelectedIndexChanged += new System.EventHandler(this.cbbImageType_SelectedIndexChanged);
            // 
            // lblRecentImageCapturingImageCount
            // 
            this.lblRecentImageCapturingImageCount.Appearance.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblRecentImageCapturingImageCount.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblRecentImageCapturingImageCount.Appearance.Options.UseFont = true;
            this.lblRecentImageCapturingImageCount.Appearance.Options.UseForeColor = true;
            this.lblRecentImageCapturingImageCount.AppearanceHovered.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.lblRecentImageCapturingImageCount.AppearanceHovered.Options.UseFont = true;
            this.lblRecentImageCapturingImageCount.Cursor = System.Windows.Forms.Cursors.Default;
            this.lblRecentImageCapturingImageCount.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblRecentImageCapturingImageCount.Location = new System.Drawing.Point(170, 0);
            this.lblRecentImageCapturingImageCount.Name = "lblRecentImageCapturingImageCount";
            this.lblRecentImageCapturingImageCount.Padding = new System.Windows.Forms.Padding(0, 10, 3, 10);
            this.lblRecentImageCapturingImageCount.Size = new System.Drawing.Size(265, 49);
            this.lblRecentImageCapturingImageCount.TabIndex = 0;
            this.lblRecentImageCapturingImageCount.Text = "Samsung T1  |";
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.pnlBottom.Controls.Add(this.pnlBottomButtons);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 327);
            this.pnlBottom.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Padding = new System.Windows.Forms.Padding(17, 20, 17, 15);
            this.pnlBottom.Size = new System.Drawing.Size(435, 44);
            this.pnlBottom.TabIndex = 1;
            // 
            // pnlBottomButtons
            // 
            this.pnlBottomButtons.BackColor = System.Drawing.Color.FromArgb(239, 239, 239);
            this.pnlBottomButtons.Controls.Add(this.pnlProgress);
            this.pnlBottomButtons.Controls.Add(this.btnClose);
            this.pnlBottomButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlBottomButtons.Location = new System.Drawing.Point(262, 20);
            this.pnlBottomButtons.Name = "pnlBottomButtons";
            this.pnlBottomButtons.Padding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.pnlBottomButtons.Size = new System.Drawing.Size(156, 9);
            this.pnlBottomButtons.TabIndex = 1;
            // 
            // pnlProgress
            // 
            this.pnlProgress.Controls.Add(this.progressBar);
            this.pnlProgress.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlProgress.Location = new System.Drawing.Point(20, 0);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Padding = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.pnlProgress.Size = new System.Drawing.Size(1, 9);
            this.pnlProgress.TabIndex = 4;
            this.pnlProgress.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar.EditValue = "";
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.MaximumSize = new System.Drawing.Size(0, 9);
            this.progressBar.Name = "progressBar";
            this.progressBar.Properties.Appearance.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.progressBar.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.ShowProgressInTaskBar = true;
            this.progressBar.Size = new System.Drawing.Size(1, 9);
            this.progressBar.TabIndex = 0;
            this.progressBar.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.progressBar_CustomDisplayText);
            // 
            // btnClose
            // 
            this.btnClose.Appearance.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnClose.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnClose.Appearance.Options.UseFont = true;
            this.btnClose.Appearance.Options.UseForeColor = true;
            this.btnClose.AppearanceDisabled.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnClose.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.btnClose.AppearanceDisabled.Options.UseFont = true;
            this.btnClose.AppearanceDisabled.Options.UseForeColor = true;
            this.btnClose.AppearanceHovered.Font = new System.Drawing.Font("Arial", 9.5F, System.Drawing.FontStyle.Bold);
            this.btnClose.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(65, 167, 198);
            this.btnClose.AppearanceHovered.Options.UseFont = true;
            this.btnClose.AppearanceHovered.Options.UseForeColor = true;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(20, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.btnClose.Size = new System.Drawing.Size(116, 9);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Cancel";
            this.btnClose.Click += new System.EventHandler(this.CommandButton_Click);
            // 
            // ribbonPage
            // 
            this.ribbonPage.Name = "ribbonPage";
            this.ribbonPage.Text = "ribbonPage";
            // 
            // FileManagerForm
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(435, 371);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlStatus);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimumSize = new System.Drawing.Size(430, 400);
            this.Name = "FileManagerForm";
            this.Text = "Zenith Monitoring";
            ((System.ComponentModel.ISupportInitialize)(this.imgList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.pnlMain.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstImageCapturingListbox)).EndInit();
            this.pnlToolbar.ResumeLayout(false);
            this.pnlToolbar.PerformLayout();
            this.pnlSort.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbSortFile.Properties)).EndInit();
            this.pnlStatus.ResumeLayout(false);
            this.pnlStatus.PerformLayout();
            this.pnlFilter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbbImageType.Properties)).EndInit();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottomButtons.ResumeLayout(false);
            this.pnlBottomButtons.PerformLayout();
            this.pnlProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
