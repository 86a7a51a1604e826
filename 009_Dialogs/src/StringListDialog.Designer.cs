namespace Dialogs {
    using System.ComponentModel;
    using System.Windows.Forms;
    
    
    public class StringListDialog : BaseForm {
        
        private DevExpress.XtraTreeList.Columns.TreeListColumn indexColumn;
        
        private DevExpress.XtraTreeList.Columns.TreeListColumn valueColumn;
        
        private string[] values;
        
        private AppSettings settings;
        
        private string[] texts;
        
        private IContainer components;
        
        private Panel headerPanel;
        
        private Panel buttonPanel;
        
        private HoverLinkLabel confirmLink;
        
        private Panel leftSpacerPanel;
        
        private HoverLinkLabel cancelLink;
        
        private Panel listPanel;
        
        private StyledTreeList valueTreeList;
        
        private DevExpress.XtraEditors.Repository.PersistentRepository persistentRepository;
        
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit valueTextEdit;
        
        private HoverLinkLabel deleteLink;
        
        private Panel rightSpacerPanel;
        
        private HoverLinkLabel addLink;
        
        public StringListDialog(string valueText, AppSettings settings) {
            this.InitializeComponent();
            this.texts = LineSplitter.LoadLines(ValueTable.GetInt(56375));
            this.ApplyTexts();
            this.values = null;
            if ((valueText != null)) {
                if ((valueText.Length > ValueTable.GetInt(56379))) {
                    char[] separators = new char[ValueTable.GetInt(56383)];
                    separators[ValueTable.GetInt(56387)] = ((char)(ValueTable.GetInt(56391)));
                    this.values = valueText.Split(separators);
                }
            }
            this.settings = settings;
            this.SetupTreeList();
        }
        
        private void ApplyTexts() {
            this.Text = this.texts[ValueTable.GetInt(55383)];
            this.confirmLink.Text = this.texts[ValueTable.GetInt(55387)];
            this.cancelLink.Text = this.texts[ValueTable.GetInt(55391)];
            this.addLink.Text = this.texts[ValueTable.GetInt(55395)];
            this.deleteLink.Text = this.texts[ValueTable.GetInt(55399)];
        }
        
        public string JoinedValues {
            get {
                return this.BuildJoinedValues();
            }
        }
        
        private void SetupTreeList() {
            this.valueTextEdit.Mask.EditMask = StringTable.Get(5190);
            this.valueTreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(55403), ValueTable.GetInt(55407), ValueTable.GetInt(55411));
            this.valueTreeList.OptionsView.ShowColumns = (ValueTable.GetInt(55415) != 0);
            this.valueTreeList.OptionsBehavior.Editable = (ValueTable.GetInt(55419) != 0);
            this.valueTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
            this.valueTreeList.OptionsSelection.MultiSelect = (ValueTable.GetInt(55423) != 0);
            this.valueTreeList.OptionsSelection.MultiSelectMode = ((DevExpress.XtraTreeList.TreeListMultiSelectMode)(ValueTable.GetInt(55427)));
            this.indexColumn = this.valueTreeList.Columns.Add();
            this.indexColumn.Caption = this.texts[ValueTable.GetInt(55431)];
            this.indexColumn.Width = ValueTable.GetInt(55435);
            this.indexColumn.AppearanceCell.Options.UseFont = (ValueTable.GetInt(55439) != 0);
            this.indexColumn.AppearanceCell.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)(ValueTable.GetInt(55443)));
            this.indexColumn.AppearanceCell.ForeColor = System.Drawing.Color.Black;
            this.indexColumn.AppearanceHeader.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)(ValueTable.GetInt(55447)));
            this.indexColumn.AppearanceHeader.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55451), ((System.Drawing.FontStyle)(ValueTable.GetInt(55455))));
            this.indexColumn.AppearanceHeader.ForeColor = System.Drawing.Color.Black;
            this.indexColumn.Visible = (ValueTable.GetInt(55459) != 0);
            this.indexColumn.OptionsColumn.AllowEdit = (ValueTable.GetInt(55463) != 0);
            this.valueColumn = this.valueTreeList.Columns.Add();
            this.valueColumn.Caption = this.texts[ValueTable.GetInt(55467)];
            this.valueColumn.Width = ValueTable.GetInt(55471);
            this.valueColumn.AppearanceCell.Options.UseFont = (ValueTable.GetInt(55475) != 0);
            this.valueColumn.AppearanceCell.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)(ValueTable.GetInt(55479)));
            this.valueColumn.AppearanceHeader.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)(ValueTable.GetInt(55483)));
            this.valueColumn.AppearanceHeader.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55487), ((System.Drawing.FontStyle)(ValueTable.GetInt(55491))));
            this.valueColumn.AppearanceHeader.ForeColor = System.Drawing.Color.Black;
            this.valueColumn.ColumnEdit = this.valueTextEdit;
            this.valueColumn.Visible = (ValueTable.GetInt(55495) != 0);
            if ((this.values != null)) {
                for (int index = ValueTable.GetInt(55499); (index < this.values.Length); index = (index + ValueTable.GetInt(55503))) {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = this.valueTreeList.Nodes.Add(new object[0]);
                    node.SetValue(this.indexColumn, index.ToString());
                    node.SetValue(this.valueColumn, this.values[index]);
                }
            }
        }
        
        private void OnCustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e) {
            if ((e.Column == this.indexColumn)) {
                e.Graphics.FillRectangle(System.Drawing.Brushes.LightGray, e.Bounds);
            }
        }
        
        private string BuildJoinedValues() {
            string result = "";
            if ((this.valueTreeList.Nodes != null)) {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in this.valueTreeList.Nodes) {
                    if ((node.GetValue(this.valueColumn) != null)) {
                        string value = System.Convert.ToString(node.GetValue(this.valueColumn));
                        if ((result == "")) {
                            result = value;
                        }
                        else {
                            result = (result + (StringTable.Get(19472) + value));
                        }
                    }
                }
            }
            return result;
        }
        
        private bool ValidateValues() {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in this.valueTreeList.Nodes) {
                double value = System.Convert.ToDouble(node.GetValue(this.valueColumn));
                if (((value < ValueTable.GetDouble(55507)) 
                            || (value > ValueTable.GetDouble(55515)))) {
                    new MessageDialog(null, this.texts[ValueTable.GetInt(55523)], ((MessageDialog.MessageKind)(ValueTable.GetInt(55527))));
                    this.valueTreeList.FocusedNode = node;
                    return (ValueTable.GetInt(55531) != 0);
                }
            }
            return (ValueTable.GetInt(55535) != 0);
        }
        
        private void OnValueKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            if (((e.KeyChar < ValueTable.GetInt(55539)) 
                        || (e.KeyChar > ValueTable.GetInt(55543)))) {
                if (((e.KeyChar != ValueTable.GetInt(55547)) 
                            && (e.KeyChar != ValueTable.GetInt(55551)))) {
                    e.Handled = (ValueTable.GetInt(55555) != 0);
                }
            }
        }
        
        private void OnCancelClick(object sender, System.EventArgs e) {
            this.DialogResult = ((DialogResult)(ValueTable.GetInt(55559)));
            this.Close();
        }
        
        private void OnConfirmClick(object sender, System.EventArgs e) {
            if (this.ValidateValues()) {
                this.DialogResult = ((DialogResult)(ValueTable.GetInt(55563)));
                this.Close();
            }
        }
        
        private void OnAddClick(object sender, System.EventArgs e) {
            double value = ValueTable.GetDouble(55567);
            InputDialog inputDialog = new InputDialog(this.texts[ValueTable.GetInt(55575)], value, ValueTable.GetInt(55579));
            if ((inputDialog.ShowDialog() == ((DialogResult)(ValueTable.GetInt(55583))))) {
                value = inputDialog.SecondValue;
                DevExpress.XtraTreeList.Nodes.TreeListNode node = this.valueTreeList.Nodes.Add(new object[0]);
                node.SetValue(this.indexColumn, (this.valueTreeList.Nodes.Count - ValueTable.GetInt(55587)));
                node.SetValue(this.valueColumn, value);
            }
        }
        
        private void OnDeleteClick(object sender, System.EventArgs e) {
            MessageDialog confirmDialog = new MessageDialog(null, this.texts[ValueTable.GetInt(55591)], ((MessageDialog.MessageKind)(ValueTable.GetInt(55595))));
            if ((confirmDialog.ShowDialog() == ((DialogResult)(ValueTable.GetInt(55599))))) {
                this.valueTreeList.DeleteSelectedNodes();
                int index = ValueTable.GetInt(55603);
                while ((index < this.valueTreeList.Nodes.Count)) {
                    this.valueTreeList.Nodes[index].SetValue(this.indexColumn, index.ToString());
                    index = (index + ValueTable.GetInt(55607));
                }
            }
        }
        
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.deleteLink = new HoverLinkLabel();
            this.rightSpacerPanel = new System.Windows.Forms.Panel();
            this.addLink = new HoverLinkLabel();
            this.confirmLink = new HoverLinkLabel();
            this.leftSpacerPanel = new System.Windows.Forms.Panel();
            this.cancelLink = new HoverLinkLabel();
            this.listPanel = new System.Windows.Forms.Panel();
            this.valueTreeList = new StyledTreeList();
            this.persistentRepository = new DevExpress.XtraEditors.Repository.PersistentRepository(this.components);
            this.valueTextEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.headerPanel.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.listPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTextEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(55611), ValueTable.GetInt(55615), ValueTable.GetInt(55619));
            this.headerPanel.Controls.Add(this.buttonPanel);
            this.headerPanel.Dock = ((System.Windows.Forms.DockStyle)(ValueTable.GetInt(55623)));
            this.headerPanel.Location = new System.Drawing.Point(ValueTable.GetInt(55627), ValueTable.GetInt(55631));
            this.headerPanel.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt(55635));
            this.headerPanel.Name = StringTable.Get(1217);
            this.headerPanel.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(55639), ValueTable.GetInt(55643), ValueTable.GetInt(55647), ValueTable.GetInt(55651));
            this.headerPanel.Size = new System.Drawing.Size(ValueTable.GetInt(55655), ValueTable.GetInt(55659));
            this.headerPanel.TabIndex = ValueTable.GetInt(55663);
            // 
            // buttonPanel
            // 
            this.buttonPanel.BackColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(55667), ValueTable.GetInt(55671), ValueTable.GetInt(55675));
            this.buttonPanel.Controls.Add(this.deleteLink);
            this.buttonPanel.Controls.Add(this.rightSpacerPanel);
            this.buttonPanel.Controls.Add(this.addLink);
            this.buttonPanel.Controls.Add(this.confirmLink);
            this.buttonPanel.Controls.Add(this.leftSpacerPanel);
            this.buttonPanel.Controls.Add(this.cancelLink);
            this.buttonPanel.Dock = ((System.Windows.Forms.DockStyle)(ValueTable.GetInt(55679)));
            this.buttonPanel.Location = new System.Drawing.Point(ValueTable.GetInt(55683), ValueTable.GetInt(55687));
            this.buttonPanel.Name = StringTable.Get(2656);
            this.buttonPanel.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(55691), ValueTable.GetInt(55695), ValueTable.GetInt(55699), ValueTable.GetInt(55703));
            this.buttonPanel.Size = new System.Drawing.Size(ValueTable.GetInt(55707), ValueTable.GetInt(55711));
            this.buttonPanel.TabIndex = ValueTable.GetInt(55715);
            // 
            // deleteLink
            // 
            this.deleteLink.Appearance.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55719), ((System.Drawing.FontStyle)(ValueTable.GetInt(55723))));
            this.deleteLink.Appearance.ForeColor = System.Drawing.Color.White;
            this.deleteLink.Appearance.Options.UseFont = (ValueTable.GetInt(55727) != 0);
            this.deleteLink.Appearance.Options.UseForeColor = (ValueTable.GetInt(55731) != 0);
            this.deleteLink.AppearanceDisabled.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55735), ((System.Drawing.FontStyle)(ValueTable.GetInt(55739))));
            this.deleteLink.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.deleteLink.AppearanceDisabled.Options.UseFont = (ValueTable.GetInt(55743) != 0);
            this.deleteLink.AppearanceDisabled.Options.UseForeColor = (ValueTable.GetInt(55747) != 0);
            this.deleteLink.AppearanceHovered.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55751), ((System.Drawing.FontStyle)(ValueTable.GetInt(55755))));
            this.deleteLink.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(55759), ValueTable.GetInt(55763), ValueTable.GetInt(55767));
            this.deleteLink.AppearanceHovered.Options.UseFont = (ValueTable.GetInt(55771) != 0);
            this.deleteLink.AppearanceHovered.Options.UseForeColor = (ValueTable.GetInt(55775) != 0);
            this.deleteLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.deleteLink.Dock = ((System.Windows.Forms.DockStyle)(ValueTable.GetInt(55779)));
            this.deleteLink.Location = new System.Drawing.Point(ValueTable.GetInt(55783), ValueTable.GetInt(55787));
            this.deleteLink.Name = StringTable.Get(49115);
            this.deleteLink.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(55791), ValueTable.GetInt(55795), ValueTable.GetInt(55799), ValueTable.GetInt(55803));
            this.deleteLink.Size = new System.Drawing.Size(ValueTable.GetInt(55807), ValueTable.GetInt(55811));
            this.deleteLink.TabIndex = ValueTable.GetInt(55815);
            this.deleteLink.Text = StringTable.Get(44869);
            this.deleteLink.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // rightSpacerPanel
            // 
            this.rightSpacerPanel.BackColor = System.Drawing.Color.White;
            this.rightSpacerPanel.Dock = ((System.Windows.Forms.DockStyle)(ValueTable.GetInt(55819)));
            this.rightSpacerPanel.Location = new System.Drawing.Point(ValueTable.GetInt(55823), ValueTable.GetInt(55827));
            this.rightSpacerPanel.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt(55831));
            this.rightSpacerPanel.Name = StringTable.Get(2669);
            this.rightSpacerPanel.Size = new System.Drawing.Size(ValueTable.GetInt(55835), ValueTable.GetInt(55839));
            this.rightSpacerPanel.TabIndex = ValueTable.GetInt(55843);
            // 
            // addLink
            // 
            this.addLink.Appearance.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55847), ((System.Drawing.FontStyle)(ValueTable.GetInt(55851))));
            this.addLink.Appearance.ForeColor = System.Drawing.Color.White;
            this.addLink.Appearance.Options.UseFont = (ValueTable.GetInt(55855) != 0);
            this.addLink.Appearance.Options.UseForeColor = (ValueTable.GetInt(55859) != 0);
            this.addLink.AppearanceDisabled.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55863), ((System.Drawing.FontStyle)(ValueTable.GetInt(55867))));
            this.addLink.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.addLink.AppearanceDisabled.Options.UseFont = (ValueTable.GetInt(55871) != 0);
            this.addLink.AppearanceDisabled.Options.UseForeColor = (ValueTable.GetInt(55875) != 0);
            this.addLink.AppearanceHovered.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55879), ((System.Drawing.FontStyle)(ValueTable.GetInt(55883))));
            this.addLink.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(55887), ValueTable.GetInt(55891), ValueTable.GetInt(55895));
            this.addLink.AppearanceHovered.Options.UseFont = (ValueTable.GetInt(55899) != 0);
            this.addLink.AppearanceHovered.Options.UseForeColor = (ValueTable.GetInt(55903) != 0);
            this.addLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.addLink.Dock = ((System.Windows.Forms.DockStyle)(ValueTable.GetInt(55907)));
            this.addLink.Location = new System.Drawing.Point(ValueTable.GetInt(55911), ValueTable.GetInt(55915));
            this.addLink.Name = StringTable.Get(37655);
            this.addLink.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(55919), ValueTable.GetInt(55923), ValueTable.GetInt(55927), ValueTable.GetInt(55931));
            this.addLink.Size = new System.Drawing.Size(ValueTable.GetInt(55935), ValueTable.GetInt(55939));
            this.addLink.TabIndex = ValueTable.GetInt(55943);
            this.addLink.Text = StringTable.Get(49158);
            this.addLink.Click += new System.EventHandler(this.OnAddClick);
            // 
            // confirmLink
            // 
            this.confirmLink.Appearance.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55947), ((System.Drawing.FontStyle)(ValueTable.GetInt(55951))));
            this.confirmLink.Appearance.ForeColor = System.Drawing.Color.White;
            this.confirmLink.Appearance.Options.UseFont = (ValueTable.GetInt(55955) != 0);
            this.confirmLink.Appearance.Options.UseForeColor = (ValueTable.GetInt(55959) != 0);
            this.confirmLink.AppearanceDisabled.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55963), ((System.Drawing.FontStyle)(ValueTable.GetInt(55967))));
            this.confirmLink.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.confirmLink.AppearanceDisabled.Options.UseFont = (ValueTable.GetInt(55971) != 0);
            this.confirmLink.AppearanceDisabled.Options.UseForeColor = (ValueTable.GetInt(55975) != 0);
            this.confirmLink.AppearanceHovered.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(55979), ((System.Drawing.FontStyle)(ValueTable.GetInt(55983))));
            this.confirmLink.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(55987), ValueTable.GetInt(55991), ValueTable.GetInt(55995));
            this.confirmLink.AppearanceHovered.Options.UseFont = (ValueTable.GetInt(55999) != 0);
            this.confirmLink.AppearanceHovered.Options.UseForeColor = (ValueTable.GetInt(56003) != 0);
            this.confirmLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.confirmLink.Dock = ((System.Windows.Forms.DockStyle)(ValueTable.GetInt(56007)));
            this.confirmLink.Location = new System.Drawing.Point(ValueTable.GetInt(56011), ValueTable.GetInt(56015));
            this.confirmLink.Name = StringTable.Get(39004);
            this.confirmLink.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(56019), ValueTable.GetInt(56023), ValueTable.GetInt(56027), ValueTable.GetInt(56031));
            this.confirmLink.Size = new System.Drawing.Size(ValueTable.GetInt(56035), ValueTable.GetInt(56039));
            this.confirmLink.TabIndex = ValueTable.GetInt(56043);
            this.confirmLink.Text = StringTable.Get(7234);
            this.confirmLink.Click += new System.EventHandler(this.OnConfirmClick);
            // 
            // leftSpacerPanel
            // 
            this.leftSpacerPanel.BackColor = System.Drawing.Color.White;
            this.leftSpacerPanel.Dock = ((System.Windows.Forms.DockStyle)(ValueTable.GetInt(56047)));
            this.leftSpacerPanel.Location = new System.Drawing.Point(ValueTable.GetInt(56051), ValueTable.GetInt(56055));
            this.leftSpacerPanel.Margin = new System.Windows.Forms.Padding(ValueTable.GetInt(56059));
            this.leftSpacerPanel.Name = StringTable.Get(1180);
            this.leftSpacerPanel.Size = new System.Drawing.Size(ValueTable.GetInt(56063), ValueTable.GetInt(56067));
            this.leftSpacerPanel.TabIndex = ValueTable.GetInt(56071);
            // 
            // cancelLink
            // 
            this.cancelLink.Appearance.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(56075), ((System.Drawing.FontStyle)(ValueTable.GetInt(56079))));
            this.cancelLink.Appearance.ForeColor = System.Drawing.Color.White;
            this.cancelLink.Appearance.Options.UseFont = (ValueTable.GetInt(56083) != 0);
            this.cancelLink.Appearance.Options.UseForeColor = (ValueTable.GetInt(56087) != 0);
            this.cancelLink.AppearanceDisabled.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(56091), ((System.Drawing.FontStyle)(ValueTable.GetInt(56095))));
            this.cancelLink.AppearanceDisabled.ForeColor = System.Drawing.Color.Silver;
            this.cancelLink.AppearanceDisabled.Options.UseFont = (ValueTable.GetInt(56099) != 0);
            this.cancelLink.AppearanceDisabled.Options.UseForeColor = (ValueTable.GetInt(56103) != 0);
            this.cancelLink.AppearanceHovered.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(56107), ((System.Drawing.FontStyle)(ValueTable.GetInt(56111))));
            this.cancelLink.AppearanceHovered.ForeColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(56115), ValueTable.GetInt(56119), ValueTable.GetInt(56123));
            this.cancelLink.AppearanceHovered.Options.UseFont = (ValueTable.GetInt(56127) != 0);
            this.cancelLink.AppearanceHovered.Options.UseForeColor = (ValueTable.GetInt(56131) != 0);
            this.cancelLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cancelLink.Dock = ((System.Windows.Forms.DockStyle)(ValueTable.GetInt(56135)));
            this.cancelLink.Location = new System.Drawing.Point(ValueTable.GetInt(56139), ValueTable.GetInt(56143));
            this.cancelLink.Name = StringTable.Get(7751);
            this.cancelLink.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(56147), ValueTable.GetInt(56151), ValueTable.GetInt(56155), ValueTable.GetInt(56159));
            this.cancelLink.Size = new System.Drawing.Size(ValueTable.GetInt(56163), ValueTable.GetInt(56167));
            this.cancelLink.TabIndex = ValueTable.GetInt(56171);
            this.cancelLink.Text = StringTable.Get(7261);
            this.cancelLink.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // listPanel
            // 
            this.listPanel.Controls.Add(this.valueTreeList);
            this.listPanel.Dock = ((System.Windows.Forms.DockStyle)(ValueTable.GetInt(56175)));
            this.listPanel.Location = new System.Drawing.Point(ValueTable.GetInt(56179), ValueTable.GetInt(56183));
            this.listPanel.Name = StringTable.Get(38704);
            this.listPanel.Padding = new System.Windows.Forms.Padding(ValueTable.GetInt(56187));
            this.listPanel.Size = new System.Drawing.Size(ValueTable.GetInt(56191), ValueTable.GetInt(56195));
            this.listPanel.TabIndex = ValueTable.GetInt(56199);
            // 
            // valueTreeList
            // 
            this.valueTreeList.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(ValueTable.GetInt(56203), ValueTable.GetInt(56207), ValueTable.GetInt(56211));
            this.valueTreeList.Appearance.FocusedRow.Options.UseBackColor = (ValueTable.GetInt(56215) != 0);
            this.valueTreeList.Appearance.FocusedRow.Options.UseFont = (ValueTable.GetInt(56219) != 0);
            this.valueTreeList.Appearance.Row.Options.UseBackColor = (ValueTable.GetInt(56223) != 0);
            this.valueTreeList.Appearance.Row.Options.UseFont = (ValueTable.GetInt(56227) != 0);
            this.valueTreeList.DataSource = null;
            this.valueTreeList.Dock = ((System.Windows.Forms.DockStyle)(ValueTable.GetInt(56231)));
            this.valueTreeList.Font = new System.Drawing.Font(StringTable.Get(943), ValueTable.GetFloat(56235));
            this.valueTreeList.Location = new System.Drawing.Point(ValueTable.GetInt(56239), ValueTable.GetInt(56243));
            this.valueTreeList.Name = StringTable.Get(49323);
            this.valueTreeList.OptionsBehavior.Editable = (ValueTable.GetInt(56247) != 0);
            this.valueTreeList.OptionsCustomization.AllowColumnMoving = (ValueTable.GetInt(56251) != 0);
            this.valueTreeList.OptionsCustomization.AllowFilter = (ValueTable.GetInt(56255) != 0);
            this.valueTreeList.OptionsCustomization.AllowSort = (ValueTable.GetInt(56259) != 0);
            this.valueTreeList.OptionsSelection.EnableAppearanceFocusedCell = (ValueTable.GetInt(56263) != 0);
            this.valueTreeList.OptionsView.ColumnHeaderAutoHeight = ((DevExpress.Utils.DefaultBoolean)(ValueTable.GetInt(56267)));
            this.valueTreeList.OptionsView.ShowColumns = (ValueTable.GetInt(56271) != 0);
            this.valueTreeList.OptionsView.ShowIndicator = (ValueTable.GetInt(56275) != 0);
            this.valueTreeList.OptionsView.ShowRoot = (ValueTable.GetInt(56279) != 0);
            this.valueTreeList.RowHeight = ValueTable.GetInt(56283);
            this.valueTreeList.Size = new System.Drawing.Size(ValueTable.GetInt(56287), ValueTable.GetInt(56291));
            this.valueTreeList.TabIndex = ValueTable.GetInt(56295);
            this.valueTreeList.ViewStyle = ((DevExpress.XtraTreeList.TreeListViewStyle)(ValueTable.GetInt(56299)));
            // 
            // persistentRepository
            // 
            DevExpress.XtraEditors.Repository.RepositoryItem[] repositoryItems = new DevExpress.XtraEditors.Repository.RepositoryItem[ValueTable.GetInt(56303)];
            repositoryItems[ValueTable.GetInt(56307)] = this.valueTextEdit;
            this.persistentRepository.Items.AddRange(repositoryItems);
            // 
            // valueTextEdit
            // 
            this.valueTextEdit.AllowMouseWheel = (ValueTable.GetInt(56311) != 0);
            this.valueTextEdit.Appearance.Options.UseTextOptions = (ValueTable.GetInt(56315) != 0);
            this.valueTextEdit.Appearance.TextOptions.HAlignment = ((DevExpress.Utils.HorzAlignment)(ValueTable.GetInt(56319)));
            this.valueTextEdit.Appearance.TextOptions.VAlignment = ((DevExpress.Utils.VertAlignment)(ValueTable.GetInt(56323)));
            this.valueTextEdit.Mask.EditMask = StringTable.Get(49344);
            this.valueTextEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(ValueTable.GetInt(56327)));
            this.valueTextEdit.Mask.UseMaskAsDisplayFormat = (ValueTable.GetInt(56331) != 0);
            this.valueTextEdit.Name = StringTable.Get(49349);
            this.valueTextEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnValueKeyPress);
            // 
            // StringListDialog
            // 
            this.Appearance.Options.UseFont = (ValueTable.GetInt(56335) != 0);
            this.AutoScaleDimensions = new System.Drawing.SizeF(ValueTable.GetFloat(56339), ValueTable.GetFloat(56343));
            this.AutoScaleMode = ((System.Windows.Forms.AutoScaleMode)(ValueTable.GetInt(56347)));
            this.ClientSize = new System.Drawing.Size(ValueTable.GetInt(56351), ValueTable.GetInt(56355));
            this.Controls.Add(this.listPanel);
            this.Controls.Add(this.headerPanel);
            this.Name = StringTable.Get(49384);
            this.Text = StringTable.Get(49419);
            this.headerPanel.ResumeLayout((ValueTable.GetInt(56359) != 0));
            this.buttonPanel.ResumeLayout((ValueTable.GetInt(56363) != 0));
            this.buttonPanel.PerformLayout();
            this.listPanel.ResumeLayout((ValueTable.GetInt(56367) != 0));
            ((System.ComponentModel.ISupportInitialize)(this.valueTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueTextEdit)).EndInit();
            this.ResumeLayout((ValueTable.GetInt(56371) != 0));
        }
    }
}
