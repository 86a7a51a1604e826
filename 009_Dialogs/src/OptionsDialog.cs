/*
 * Shows an options dialog that edits an AppSettings object on two backstage tabs, general and
 * units. The constructor builds the controls, loads the localized text list, applies captions, and
 * then copies the settings into the editors. OkLabel_Click copies the editor values back with
 * saving suspended and saves once, while CancelLabel_Click only closes. Both handlers set
 * DialogResult before closing.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Dialogs
{
	public class OptionsDialog : BaseForm
	{
		/// <summary>
		/// May be null. LoadSettings and OkLabel_Click skip every read and write of it in that
		/// case, and the editors then keep their designer defaults.
		/// </summary>
		private AppSettings settings;
		/// <summary>
		/// Localized strings indexed through ValueTable lookups. It must be loaded before Localize
		/// or LoadSettings reads it.
		/// </summary>
		private string[] texts;
		private BackstageViewControl backstageView;
		private Panel bottomPanel;
		private BackstageViewClientControl generalClientControl;
		private BackstageViewTabItem generalTab;
		private LabelControl autoConnectLabel;
		private ToggleSwitch autoConnectSwitch;
		private Panel generalPanel;
		private Panel mainPanel;
		private LabelControl okLabel;
		private Panel buttonSeparator;
		private LabelControl cancelLabel;
		private Panel contentPanel;
		private Panel buttonPanel;
		private BackstageViewClientControl unitsClientControl;
		private Panel unitsPanel;
		private Panel unitsSeparator;
		private SpinEdit heightDigitsSpin;
		private LabelControl heightDigitsLabel;
		private SpinEdit distanceDigitsSpin;
		private LabelControl distanceDigitsLabel;
		private SpinEdit latLongSpin;
		private OwnerDrawImageComboBox angleUnitCombo;
		private LabelControl angleUnitLabel;
		private LabelControl latLongLabel;
		private BackstageViewTabItem unitsTab;
		private OwnerDrawImageComboBox distanceUnitCombo;
		private LabelControl distanceUnitLabel;
		private OwnerDrawImageComboBox languageCombo;
		private LabelControl languageLabel;
		private Panel generalSeparator;

		/// <summary>
		/// The order matters: controls must exist before Localize sets their text, and the settings
		/// field must be assigned before LoadSettings reads it.
		/// </summary>
		public OptionsDialog(AppSettings settings)
		{
			InitializeComponent();
			texts = LineSplitter.Load(ValueTable.GetInt(60431));
			Localize();
			this.settings = settings;
			LoadSettings();
		}

		/// <summary>
		/// Replaces the placeholder texts set in InitializeComponent with entries from texts.
		/// </summary>
		private void Localize()
		{
			Text = texts[ValueTable.GetInt(58971)];
			generalTab.Caption = texts[ValueTable.GetInt(58975)];
			unitsTab.Caption = texts[ValueTable.GetInt(58979)];
			autoConnectLabel.Text = texts[ValueTable.GetInt(58983)];
			distanceUnitLabel.Text = texts[ValueTable.GetInt(58987)];
			distanceDigitsLabel.Text = texts[ValueTable.GetInt(58991)];
			heightDigitsLabel.Text = texts[ValueTable.GetInt(58995)];
			latLongLabel.Text = texts[ValueTable.GetInt(58999)];
			angleUnitLabel.Text = texts[ValueTable.GetInt(59003)];
			languageLabel.Text = texts[ValueTable.GetInt(59007)];
		}

		private void LoadSettings()
		{
			// Overrides the designer's selection of unitsTab, so the dialog always opens on the
			// general tab.
			backstageView.SelectedTab = generalTab;

			string[] languageNames = null;
			string[] languageCodes = null;
			int languageIndex;
			// Fills two parallel arrays, display names and codes, and reports where
			// settings.Language sits among them.
			LineSplitter.GetLanguages(ref languageNames, ref languageCodes, settings.Language, out languageIndex);

			// Each item shows a name but stores the matching code as its value, so EditValue later
			// yields the code string that OkLabel_Click casts back.
			for (int i = ValueTable.GetInt(59011); i < languageNames.Length; i += ValueTable.GetInt(59019))
			{
				languageCombo.Properties.Items.Add(languageNames[i],
					languageCodes[i], ValueTable.GetInt(59015));
			}

			// Item values are real MeasureUnit and AngleUnit values. This lets assigning a setting
			// to EditValue select the matching item and lets the casts in OkLabel_Click unbox
			// them.
			ImageComboBoxItem item = new ImageComboBoxItem();

			item.Description = texts[ValueTable.GetInt(59023)];
			item.Value = (MeasureUnit)ValueTable.GetInt(59027);
			distanceUnitCombo.Properties.Items.Add(item);

			item = new ImageComboBoxItem();

			item.Description = texts[ValueTable.GetInt(59031)];
			item.Value = (MeasureUnit)ValueTable.GetInt(59035);
			distanceUnitCombo.Properties.Items.Add(item);

			item = new ImageComboBoxItem();

			item.Description = texts[ValueTable.GetInt(59039)];
			item.Value = (MeasureUnit)ValueTable.GetInt(59043);
			distanceUnitCombo.Properties.Items.Add(item);

			item = new ImageComboBoxItem();

			item.Description = texts[ValueTable.GetInt(59047)];
			item.Value = (AngleUnit)ValueTable.GetInt(59051);
			angleUnitCombo.Properties.Items.Add(item);

			item = new ImageComboBoxItem();

			item.Description = texts[ValueTable.GetInt(59055)];
			item.Value = (AngleUnit)ValueTable.GetInt(59059);
			angleUnitCombo.Properties.Items.Add(item);

			item = new ImageComboBoxItem();

			item.Description = texts[ValueTable.GetInt(59063)];
			item.Value = (AngleUnit)ValueTable.GetInt(59067);
			angleUnitCombo.Properties.Items.Add(item);

			if (settings != null)
			{
				autoConnectSwitch.IsOn = settings.AutoConnect;
				distanceUnitCombo.EditValue = settings.UnitsDistance;
				distanceDigitsSpin.Value = settings.DigitsDistance;
				heightDigitsSpin.Value = settings.DigitsHeight;
				// angleUnitCombo holds AngleUnit items and is bound to FormatLatLong, while
				// latLongSpin takes the digit count DigitsLatLong; OkLabel_Click writes them back
				// in the same pairing.
				angleUnitCombo.EditValue = settings.FormatLatLong;
				latLongSpin.Value = settings.DigitsLatLong;

				// When the reported index falls below the table threshold, a fixed fallback entry
				// is selected instead.
				if (languageIndex >= ValueTable.GetInt(59071))
				{
					languageCombo.SelectedIndex = languageIndex;
				}
				else
				{
					languageCombo.SelectedIndex = ValueTable.GetInt(59075);
				}
			}
		}

		private void OkLabel_Click(object sender, EventArgs e)
		{
			if (settings != null)
			{
				// A changed language code shows a message before anything is written.
				if (settings.Language != (string)languageCombo.EditValue)
				{
					new MessageDialog(null, texts[ValueTable.GetInt(59079)],
						(MessageDialog.MessageKind)ValueTable.GetInt(59083));
				}
				// The previous SuspendSave value is restored in finally, and Save then runs even
				// if an assignment throws.
				bool oldSuspendSave = settings.SuspendSave;
				settings.SuspendSave = ValueTable.GetInt(59087) != 0;
				try
				{
					settings.AutoConnect = autoConnectSwitch.IsOn;
					settings.Language = (string)languageCombo.EditValue;
					// Each cast expects EditValue to hold one of the enum values added in
					// LoadSettings.
					settings.UnitsDistance = (MeasureUnit)distanceUnitCombo.EditValue;
					// Converting the spin value from decimal to int drops any fractional part.
					settings.DigitsDistance = (int)distanceDigitsSpin.Value;
					settings.DigitsHeight = (int)heightDigitsSpin.Value;
					settings.FormatLatLong = (AngleUnit)angleUnitCombo.EditValue;
					settings.DigitsLatLong = (int)latLongSpin.Value;
				}
				finally
				{
					settings.SuspendSave = oldSuspendSave;
					settings.Save();
				}
			}
			// Set before Close so that a caller of ShowDialog receives it.
			DialogResult = (DialogResult)ValueTable.GetInt(59091);
			Close();
		}

		/// <summary>
		/// Leaves settings untouched. Edits made in the controls are simply discarded.
		/// </summary>
		private void CancelLabel_Click(object sender, EventArgs e)
		{
			DialogResult = (DialogResult)ValueTable.GetInt(59095);
			Close();
		}

		/// <summary>
		/// Builds the control tree between SuspendLayout/BeginInit and ResumeLayout/EndInit. It
		/// also wires the OK and cancel labels to their click handlers.
		/// </summary>
		private void InitializeComponent()
		{
			mainPanel = new Panel();
			contentPanel = new Panel();
			backstageView = new BackstageViewControl();
			generalClientControl = new BackstageViewClientControl();
			generalPanel = new Panel();
			languageCombo = new OwnerDrawImageComboBox();
			languageLabel = new LabelControl();
			generalSeparator = new Panel();
			autoConnectSwitch = new ToggleSwitch();
			autoConnectLabel = new LabelControl();
			unitsClientControl = new BackstageViewClientControl();
			unitsPanel = new Panel();
			distanceUnitCombo = new OwnerDrawImageComboBox();
			distanceUnitLabel = new LabelControl();
			unitsSeparator = new Panel();
			heightDigitsSpin = new SpinEdit();
			heightDigitsLabel = new LabelControl();
			distanceDigitsSpin = new SpinEdit();
			distanceDigitsLabel = new LabelControl();
			latLongSpin = new SpinEdit();
			angleUnitCombo = new OwnerDrawImageComboBox();
			angleUnitLabel = new LabelControl();
			latLongLabel = new LabelControl();
			generalTab = new BackstageViewTabItem();
			unitsTab = new BackstageViewTabItem();
			bottomPanel = new Panel();
			buttonPanel = new Panel();
			okLabel = new LabelControl();
			buttonSeparator = new Panel();
			cancelLabel = new LabelControl();
			mainPanel.SuspendLayout();
			contentPanel.SuspendLayout();
			((ISupportInitialize)backstageView).BeginInit();
			backstageView.SuspendLayout();
			generalClientControl.SuspendLayout();
			generalPanel.SuspendLayout();
			((ISupportInitialize)languageCombo.Properties).BeginInit();
			((ISupportInitialize)autoConnectSwitch.Properties).BeginInit();
			unitsClientControl.SuspendLayout();
			unitsPanel.SuspendLayout();
			((ISupportInitialize)distanceUnitCombo.Properties).BeginInit();
			((ISupportInitialize)heightDigitsSpin.Properties).BeginInit();
			((ISupportInitialize)distanceDigitsSpin.Properties).BeginInit();
			((ISupportInitialize)latLongSpin.Properties).BeginInit();
			((ISupportInitialize)angleUnitCombo.Properties).BeginInit();
			bottomPanel.SuspendLayout();
			buttonPanel.SuspendLayout();
			SuspendLayout();

			// mainPanel
			mainPanel.Controls.Add(contentPanel);
			mainPanel.Dock = (DockStyle)ValueTable.GetInt(59099);
			mainPanel.Location = new Point(ValueTable.GetInt(59103), ValueTable.GetInt(59107));
			mainPanel.Name = StringTable.Get(38338);
			mainPanel.Padding = new Padding(ValueTable.GetInt(59111));
			mainPanel.Size = new Size(ValueTable.GetInt(59115), ValueTable.GetInt(59119));
			mainPanel.TabIndex = ValueTable.GetInt(59123);

			// contentPanel
			contentPanel.BackColor = Color.FromArgb(ValueTable.GetInt(59127), ValueTable.GetInt(59131), ValueTable.GetInt(59135));
			contentPanel.Controls.Add(backstageView);
			contentPanel.Dock = (DockStyle)ValueTable.GetInt(59139);
			contentPanel.Location = new Point(ValueTable.GetInt(59143), ValueTable.GetInt(59147));
			contentPanel.Name = StringTable.Get(2656);
			contentPanel.Padding = new Padding(ValueTable.GetInt(59151));
			contentPanel.Size = new Size(ValueTable.GetInt(59155), ValueTable.GetInt(59159));
			contentPanel.TabIndex = ValueTable.GetInt(59163);

			// backstageView
			backstageView.Controls.Add(generalClientControl);
			backstageView.Controls.Add(unitsClientControl);
			backstageView.Dock = (DockStyle)ValueTable.GetInt(59167);
			backstageView.Items.Add(generalTab);
			backstageView.Items.Add(unitsTab);
			backstageView.LeftPaneMaxWidth = ValueTable.GetInt(59171);
			backstageView.LeftPaneMinWidth = ValueTable.GetInt(59175);
			backstageView.Location = new Point(ValueTable.GetInt(59179), ValueTable.GetInt(59183));
			backstageView.Name = StringTable.Get(50584);
			backstageView.SelectedTab = unitsTab;
			backstageView.SelectedTabIndex = ValueTable.GetInt(59187);
			backstageView.Size = new Size(ValueTable.GetInt(59191), ValueTable.GetInt(59195));
			backstageView.TabIndex = ValueTable.GetInt(59199);
			backstageView.Text = StringTable.Get(50615);

			// generalClientControl
			generalClientControl.Appearance.ForeColor = Color.FromArgb(ValueTable.GetInt(59203), ValueTable.GetInt(59207), ValueTable.GetInt(59211));
			generalClientControl.Appearance.Options.UseForeColor = ValueTable.GetInt(59215) != 0;
			generalClientControl.Controls.Add(generalPanel);
			generalClientControl.Location = new Point(ValueTable.GetInt(59219), ValueTable.GetInt(59223));
			generalClientControl.Name = StringTable.Get(50658);
			generalClientControl.Padding = new Padding(ValueTable.GetInt(59227), ValueTable.GetInt(59231), ValueTable.GetInt(59235), ValueTable.GetInt(59239));
			generalClientControl.Size = new Size(ValueTable.GetInt(59243), ValueTable.GetInt(59247));
			generalClientControl.TabIndex = ValueTable.GetInt(59251);

			// generalPanel
			generalPanel.BackColor = Color.FromArgb(ValueTable.GetInt(59255), ValueTable.GetInt(59259), ValueTable.GetInt(59263));
			generalPanel.Controls.Add(languageCombo);
			generalPanel.Controls.Add(languageLabel);
			generalPanel.Controls.Add(generalSeparator);
			generalPanel.Controls.Add(autoConnectSwitch);
			generalPanel.Controls.Add(autoConnectLabel);
			generalPanel.Dock = (DockStyle)ValueTable.GetInt(59267);
			generalPanel.Location = new Point(ValueTable.GetInt(59271), ValueTable.GetInt(59275));
			generalPanel.Name = StringTable.Get(39571);
			generalPanel.Size = new Size(ValueTable.GetInt(59279), ValueTable.GetInt(59283));
			generalPanel.TabIndex = ValueTable.GetInt(59287);

			// languageCombo
			languageCombo.Anchor = (AnchorStyles)ValueTable.GetInt(59291);
			languageCombo.Location = new Point(ValueTable.GetInt(59295), ValueTable.GetInt(59299));
			languageCombo.Name = StringTable.Get(50691);
			languageCombo.Properties.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59303));
			languageCombo.Properties.Appearance.Options.UseFont = ValueTable.GetInt(59307) != 0;
			EditorButton[] languageButtons = new EditorButton[ValueTable.GetInt(59311)];
			languageButtons[ValueTable.GetInt(59315)] = new EditorButton((ButtonPredefines)ValueTable.GetInt(59319));
			languageCombo.Properties.Buttons.AddRange(languageButtons);
			languageCombo.Properties.DropDownItemHeight = ValueTable.GetInt(59323);
			languageCombo.Size = new Size(ValueTable.GetInt(59327), ValueTable.GetInt(59331));
			languageCombo.TabIndex = ValueTable.GetInt(59335);

			// languageLabel
			languageLabel.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59339));
			languageLabel.Appearance.ForeColor = Color.Black;
			languageLabel.Appearance.Options.UseFont = ValueTable.GetInt(59343) != 0;
			languageLabel.Appearance.Options.UseForeColor = ValueTable.GetInt(59347) != 0;
			languageLabel.Location = new Point(ValueTable.GetInt(59351), ValueTable.GetInt(59355));
			languageLabel.Name = StringTable.Get(50712);
			languageLabel.Size = new Size(ValueTable.GetInt(59359), ValueTable.GetInt(59363));
			languageLabel.TabIndex = ValueTable.GetInt(59367);
			languageLabel.Text = StringTable.Get(50735);

			// generalSeparator
			generalSeparator.Anchor = (AnchorStyles)ValueTable.GetInt(59371);
			generalSeparator.BackColor = Color.DimGray;
			generalSeparator.Location = new Point(ValueTable.GetInt(59375), ValueTable.GetInt(59379));
			generalSeparator.Name = StringTable.Get(2334);
			generalSeparator.Size = new Size(ValueTable.GetInt(59383), ValueTable.GetInt(59387));
			generalSeparator.TabIndex = ValueTable.GetInt(59391);

			// autoConnectSwitch
			autoConnectSwitch.Anchor = (AnchorStyles)ValueTable.GetInt(59395);
			autoConnectSwitch.EditValue = ValueTable.GetInt(59399) != 0;
			autoConnectSwitch.Location = new Point(ValueTable.GetInt(59403), ValueTable.GetInt(59407));
			autoConnectSwitch.Name = StringTable.Get(50754);
			autoConnectSwitch.Properties.Appearance.ForeColor = Color.Black;
			autoConnectSwitch.Properties.Appearance.Options.UseForeColor = ValueTable.GetInt(59411) != 0;
			autoConnectSwitch.Properties.OffText = "";
			autoConnectSwitch.Properties.OnText = "";
			autoConnectSwitch.Properties.ShowText = ValueTable.GetInt(59415) != 0;
			autoConnectSwitch.Size = new Size(ValueTable.GetInt(59419), ValueTable.GetInt(59423));
			autoConnectSwitch.TabIndex = ValueTable.GetInt(59427);

			// autoConnectLabel
			autoConnectLabel.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59431));
			autoConnectLabel.Appearance.ForeColor = Color.Black;
			autoConnectLabel.Appearance.Options.UseFont = ValueTable.GetInt(59435) != 0;
			autoConnectLabel.Appearance.Options.UseForeColor = ValueTable.GetInt(59439) != 0;
			autoConnectLabel.Location = new Point(ValueTable.GetInt(59443), ValueTable.GetInt(59447));
			autoConnectLabel.Name = StringTable.Get(50781);
			autoConnectLabel.Size = new Size(ValueTable.GetInt(59451), ValueTable.GetInt(59455));
			autoConnectLabel.TabIndex = ValueTable.GetInt(59459);
			autoConnectLabel.Text = StringTable.Get(50810);

			// unitsClientControl
			unitsClientControl.Appearance.ForeColor = Color.FromArgb(ValueTable.GetInt(59463), ValueTable.GetInt(59467), ValueTable.GetInt(59471));
			unitsClientControl.Appearance.Options.UseForeColor = ValueTable.GetInt(59475) != 0;
			unitsClientControl.Controls.Add(unitsPanel);
			unitsClientControl.Location = new Point(ValueTable.GetInt(59479), ValueTable.GetInt(59483));
			unitsClientControl.Name = StringTable.Get(50851);
			unitsClientControl.Padding = new Padding(ValueTable.GetInt(59487), ValueTable.GetInt(59491), ValueTable.GetInt(59495), ValueTable.GetInt(59499));
			unitsClientControl.Size = new Size(ValueTable.GetInt(59503), ValueTable.GetInt(59507));
			unitsClientControl.TabIndex = ValueTable.GetInt(59511);

			// unitsPanel
			unitsPanel.BackColor = Color.FromArgb(ValueTable.GetInt(59515), ValueTable.GetInt(59519), ValueTable.GetInt(59523));
			unitsPanel.Controls.Add(distanceUnitCombo);
			unitsPanel.Controls.Add(distanceUnitLabel);
			unitsPanel.Controls.Add(unitsSeparator);
			unitsPanel.Controls.Add(heightDigitsSpin);
			unitsPanel.Controls.Add(heightDigitsLabel);
			unitsPanel.Controls.Add(distanceDigitsSpin);
			unitsPanel.Controls.Add(distanceDigitsLabel);
			unitsPanel.Controls.Add(latLongSpin);
			unitsPanel.Controls.Add(angleUnitCombo);
			unitsPanel.Controls.Add(angleUnitLabel);
			unitsPanel.Controls.Add(latLongLabel);
			unitsPanel.Dock = (DockStyle)ValueTable.GetInt(59527);
			unitsPanel.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59531));
			unitsPanel.Location = new Point(ValueTable.GetInt(59535), ValueTable.GetInt(59539));
			unitsPanel.Name = StringTable.Get(1217);
			unitsPanel.Size = new Size(ValueTable.GetInt(59543), ValueTable.GetInt(59547));
			unitsPanel.TabIndex = ValueTable.GetInt(59551);

			// distanceUnitCombo
			distanceUnitCombo.Anchor = (AnchorStyles)ValueTable.GetInt(59555);
			distanceUnitCombo.Location = new Point(ValueTable.GetInt(59559), ValueTable.GetInt(59563));
			distanceUnitCombo.Name = StringTable.Get(50870);
			distanceUnitCombo.Properties.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59567));
			distanceUnitCombo.Properties.Appearance.Options.UseFont = ValueTable.GetInt(59571) != 0;
			EditorButton[] distanceUnitButtons = new EditorButton[ValueTable.GetInt(59575)];
			distanceUnitButtons[ValueTable.GetInt(59579)] = new EditorButton((ButtonPredefines)ValueTable.GetInt(59583));
			distanceUnitCombo.Properties.Buttons.AddRange(distanceUnitButtons);
			distanceUnitCombo.Properties.DropDownItemHeight = ValueTable.GetInt(59587);
			distanceUnitCombo.Size = new Size(ValueTable.GetInt(59591), ValueTable.GetInt(59595));
			distanceUnitCombo.TabIndex = ValueTable.GetInt(59599);

			// distanceUnitLabel
			distanceUnitLabel.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59603));
			distanceUnitLabel.Appearance.ForeColor = Color.Black;
			distanceUnitLabel.Appearance.Options.UseFont = ValueTable.GetInt(59607) != 0;
			distanceUnitLabel.Appearance.Options.UseForeColor = ValueTable.GetInt(59611) != 0;
			distanceUnitLabel.Location = new Point(ValueTable.GetInt(59615), ValueTable.GetInt(59619));
			distanceUnitLabel.Name = StringTable.Get(50901);
			distanceUnitLabel.Size = new Size(ValueTable.GetInt(59623), ValueTable.GetInt(59627));
			distanceUnitLabel.TabIndex = ValueTable.GetInt(59631);
			distanceUnitLabel.Text = StringTable.Get(50934);

			// unitsSeparator
			unitsSeparator.Anchor = (AnchorStyles)ValueTable.GetInt(59635);
			unitsSeparator.BackColor = Color.DimGray;
			unitsSeparator.Location = new Point(ValueTable.GetInt(59639), ValueTable.GetInt(59643));
			unitsSeparator.Name = StringTable.Get(2669);
			unitsSeparator.Size = new Size(ValueTable.GetInt(59647), ValueTable.GetInt(59651));
			unitsSeparator.TabIndex = ValueTable.GetInt(59655);

			// heightDigitsSpin
			heightDigitsSpin.Anchor = (AnchorStyles)ValueTable.GetInt(59659);
			int[] heightDigitsValue = new int[ValueTable.GetInt(59663)];
			heightDigitsValue[ValueTable.GetInt(59667)] = ValueTable.GetInt(59671);
			heightDigitsSpin.EditValue = new decimal(heightDigitsValue);
			heightDigitsSpin.Location = new Point(ValueTable.GetInt(59675), ValueTable.GetInt(59679));
			heightDigitsSpin.Name = StringTable.Get(50965);
			heightDigitsSpin.Properties.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59683));
			heightDigitsSpin.Properties.Appearance.Options.UseFont = ValueTable.GetInt(59687) != 0;
			EditorButton[] heightDigitsButtons = new EditorButton[ValueTable.GetInt(59691)];
			heightDigitsButtons[ValueTable.GetInt(59695)] = new EditorButton((ButtonPredefines)ValueTable.GetInt(59699));
			heightDigitsSpin.Properties.Buttons.AddRange(heightDigitsButtons);
			heightDigitsSpin.Properties.IsFloatValue = ValueTable.GetInt(59703) != 0;
			heightDigitsSpin.Properties.Mask.EditMask = StringTable.Get(39273);
			int[] heightDigitsMax = new int[ValueTable.GetInt(59707)];
			heightDigitsMax[ValueTable.GetInt(59711)] = ValueTable.GetInt(59715);
			heightDigitsSpin.Properties.MaxValue = new decimal(heightDigitsMax);
			heightDigitsSpin.Size = new Size(ValueTable.GetInt(59719), ValueTable.GetInt(59723));
			heightDigitsSpin.TabIndex = ValueTable.GetInt(59727);

			// heightDigitsLabel
			heightDigitsLabel.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59731));
			heightDigitsLabel.Appearance.ForeColor = Color.Black;
			heightDigitsLabel.Appearance.Options.UseFont = ValueTable.GetInt(59735) != 0;
			heightDigitsLabel.Appearance.Options.UseForeColor = ValueTable.GetInt(59739) != 0;
			heightDigitsLabel.Location = new Point(ValueTable.GetInt(59743), ValueTable.GetInt(59747));
			heightDigitsLabel.Name = StringTable.Get(50994);
			heightDigitsLabel.Size = new Size(ValueTable.GetInt(59751), ValueTable.GetInt(59755));
			heightDigitsLabel.TabIndex = ValueTable.GetInt(59759);
			heightDigitsLabel.Text = StringTable.Get(51025);

			// distanceDigitsSpin
			distanceDigitsSpin.Anchor = (AnchorStyles)ValueTable.GetInt(59763);
			int[] distanceDigitsValue = new int[ValueTable.GetInt(59767)];
			distanceDigitsValue[ValueTable.GetInt(59771)] = ValueTable.GetInt(59775);
			distanceDigitsSpin.EditValue = new decimal(distanceDigitsValue);
			distanceDigitsSpin.Location = new Point(ValueTable.GetInt(59779), ValueTable.GetInt(59783));
			distanceDigitsSpin.Name = StringTable.Get(51060);
			distanceDigitsSpin.Properties.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59787));
			distanceDigitsSpin.Properties.Appearance.Options.UseFont = ValueTable.GetInt(59791) != 0;
			EditorButton[] distanceDigitsButtons = new EditorButton[ValueTable.GetInt(59795)];
			distanceDigitsButtons[ValueTable.GetInt(59799)] = new EditorButton((ButtonPredefines)ValueTable.GetInt(59803));
			distanceDigitsSpin.Properties.Buttons.AddRange(distanceDigitsButtons);
			distanceDigitsSpin.Properties.IsFloatValue = ValueTable.GetInt(59807) != 0;
			distanceDigitsSpin.Properties.Mask.EditMask = StringTable.Get(39273);
			int[] distanceDigitsMax = new int[ValueTable.GetInt(59811)];
			distanceDigitsMax[ValueTable.GetInt(59815)] = ValueTable.GetInt(59819);
			distanceDigitsSpin.Properties.MaxValue = new decimal(distanceDigitsMax);
			distanceDigitsSpin.Size = new Size(ValueTable.GetInt(59823), ValueTable.GetInt(59827));
			distanceDigitsSpin.TabIndex = ValueTable.GetInt(59831);

			// distanceDigitsLabel
			distanceDigitsLabel.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59835));
			distanceDigitsLabel.Appearance.ForeColor = Color.Black;
			distanceDigitsLabel.Appearance.Options.UseFont = ValueTable.GetInt(59839) != 0;
			distanceDigitsLabel.Appearance.Options.UseForeColor = ValueTable.GetInt(59843) != 0;
			distanceDigitsLabel.Location = new Point(ValueTable.GetInt(59847), ValueTable.GetInt(59851));
			distanceDigitsLabel.Name = StringTable.Get(51093);
			distanceDigitsLabel.Size = new Size(ValueTable.GetInt(59855), ValueTable.GetInt(59859));
			distanceDigitsLabel.TabIndex = ValueTable.GetInt(59863);
			distanceDigitsLabel.Text = StringTable.Get(51128);

			// latLongSpin
			latLongSpin.Anchor = (AnchorStyles)ValueTable.GetInt(59867);
			int[] latLongValue = new int[ValueTable.GetInt(59871)];
			latLongValue[ValueTable.GetInt(59875)] = ValueTable.GetInt(59879);
			latLongSpin.EditValue = new decimal(latLongValue);
			latLongSpin.Location = new Point(ValueTable.GetInt(59883), ValueTable.GetInt(59887));
			latLongSpin.Name = StringTable.Get(51161);
			latLongSpin.Properties.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59891));
			latLongSpin.Properties.Appearance.Options.UseFont = ValueTable.GetInt(59895) != 0;
			EditorButton[] latLongButtons = new EditorButton[ValueTable.GetInt(59899)];
			latLongButtons[ValueTable.GetInt(59903)] = new EditorButton((ButtonPredefines)ValueTable.GetInt(59907));
			latLongSpin.Properties.Buttons.AddRange(latLongButtons);
			latLongSpin.Properties.IsFloatValue = ValueTable.GetInt(59911) != 0;
			latLongSpin.Properties.Mask.EditMask = StringTable.Get(39273);
			int[] latLongMax = new int[ValueTable.GetInt(59915)];
			latLongMax[ValueTable.GetInt(59919)] = ValueTable.GetInt(59923);
			latLongSpin.Properties.MaxValue = new decimal(latLongMax);
			int[] latLongMin = new int[ValueTable.GetInt(59927)];
			latLongMin[ValueTable.GetInt(59931)] = ValueTable.GetInt(59935);
			latLongSpin.Properties.MinValue = new decimal(latLongMin);
			latLongSpin.Size = new Size(ValueTable.GetInt(59939), ValueTable.GetInt(59943));
			latLongSpin.TabIndex = ValueTable.GetInt(59947);

			// angleUnitCombo
			angleUnitCombo.Anchor = (AnchorStyles)ValueTable.GetInt(59951);
			angleUnitCombo.Location = new Point(ValueTable.GetInt(59955), ValueTable.GetInt(59959));
			angleUnitCombo.Name = StringTable.Get(51192);
			angleUnitCombo.Properties.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59963));
			angleUnitCombo.Properties.Appearance.Options.UseFont = ValueTable.GetInt(59967) != 0;
			EditorButton[] angleUnitButtons = new EditorButton[ValueTable.GetInt(59971)];
			angleUnitButtons[ValueTable.GetInt(59975)] = new EditorButton((ButtonPredefines)ValueTable.GetInt(59979));
			angleUnitCombo.Properties.Buttons.AddRange(angleUnitButtons);
			angleUnitCombo.Properties.DropDownItemHeight = ValueTable.GetInt(59983);
			angleUnitCombo.Size = new Size(ValueTable.GetInt(59987), ValueTable.GetInt(59991));
			angleUnitCombo.TabIndex = ValueTable.GetInt(59995);

			// angleUnitLabel
			angleUnitLabel.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(59999));
			angleUnitLabel.Appearance.ForeColor = Color.Black;
			angleUnitLabel.Appearance.Options.UseFont = ValueTable.GetInt(60003) != 0;
			angleUnitLabel.Appearance.Options.UseForeColor = ValueTable.GetInt(60007) != 0;
			angleUnitLabel.Location = new Point(ValueTable.GetInt(60011), ValueTable.GetInt(60015));
			angleUnitLabel.Name = StringTable.Get(51223);
			angleUnitLabel.Size = new Size(ValueTable.GetInt(60019), ValueTable.GetInt(60023));
			angleUnitLabel.TabIndex = ValueTable.GetInt(60027);
			angleUnitLabel.Text = StringTable.Get(51256);

			// latLongLabel
			latLongLabel.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(60031));
			latLongLabel.Appearance.ForeColor = Color.Black;
			latLongLabel.Appearance.Options.UseFont = ValueTable.GetInt(60035) != 0;
			latLongLabel.Appearance.Options.UseForeColor = ValueTable.GetInt(60039) != 0;
			latLongLabel.Location = new Point(ValueTable.GetInt(60043), ValueTable.GetInt(60047));
			latLongLabel.Name = StringTable.Get(51289);
			latLongLabel.Size = new Size(ValueTable.GetInt(60051), ValueTable.GetInt(60055));
			latLongLabel.TabIndex = ValueTable.GetInt(60059);
			latLongLabel.Text = StringTable.Get(51322);

			// generalTab
			generalTab.Caption = StringTable.Get(51355);
			generalTab.ContentControl = generalClientControl;
			generalTab.Name = StringTable.Get(51382);

			// unitsTab
			unitsTab.Caption = StringTable.Get(44691);
			unitsTab.ContentControl = unitsClientControl;
			unitsTab.Name = StringTable.Get(44730);
			unitsTab.Selected = ValueTable.GetInt(60063) != 0;

			// bottomPanel
			bottomPanel.BackColor = Color.FromArgb(ValueTable.GetInt(60067), ValueTable.GetInt(60071), ValueTable.GetInt(60075));
			bottomPanel.Controls.Add(buttonPanel);
			bottomPanel.Dock = (DockStyle)ValueTable.GetInt(60079);
			bottomPanel.Location = new Point(ValueTable.GetInt(60083), ValueTable.GetInt(60087));
			bottomPanel.Margin = new Padding(ValueTable.GetInt(60091));
			bottomPanel.Name = StringTable.Get(7206);
			bottomPanel.Padding = new Padding(ValueTable.GetInt(60095), ValueTable.GetInt(60099), ValueTable.GetInt(60103), ValueTable.GetInt(60107));
			bottomPanel.Size = new Size(ValueTable.GetInt(60111), ValueTable.GetInt(60115));
			bottomPanel.TabIndex = ValueTable.GetInt(60119);

			// buttonPanel
			buttonPanel.BackColor = Color.FromArgb(ValueTable.GetInt(60123), ValueTable.GetInt(60127), ValueTable.GetInt(60131));
			buttonPanel.Controls.Add(okLabel);
			buttonPanel.Controls.Add(buttonSeparator);
			buttonPanel.Controls.Add(cancelLabel);
			buttonPanel.Dock = (DockStyle)ValueTable.GetInt(60135);
			buttonPanel.Location = new Point(ValueTable.GetInt(60139), ValueTable.GetInt(60143));
			buttonPanel.Name = StringTable.Get(1180);
			buttonPanel.Padding = new Padding(ValueTable.GetInt(60147), ValueTable.GetInt(60151), ValueTable.GetInt(60155), ValueTable.GetInt(60159));
			buttonPanel.Size = new Size(ValueTable.GetInt(60163), ValueTable.GetInt(60167));
			buttonPanel.TabIndex = ValueTable.GetInt(60171);

			// okLabel
			okLabel.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(60175), (FontStyle)ValueTable.GetInt(60179));
			okLabel.Appearance.ForeColor = Color.White;
			okLabel.Appearance.Options.UseFont = ValueTable.GetInt(60183) != 0;
			okLabel.Appearance.Options.UseForeColor = ValueTable.GetInt(60187) != 0;
			okLabel.AppearanceHovered.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(60191), (FontStyle)ValueTable.GetInt(60195));
			okLabel.AppearanceHovered.ForeColor = Color.FromArgb(ValueTable.GetInt(60199), ValueTable.GetInt(60203), ValueTable.GetInt(60207));
			okLabel.AppearanceHovered.Options.UseFont = ValueTable.GetInt(60211) != 0;
			okLabel.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(60215) != 0;
			okLabel.Cursor = Cursors.Hand;
			okLabel.Dock = (DockStyle)ValueTable.GetInt(60219);
			okLabel.Location = new Point(ValueTable.GetInt(60223), ValueTable.GetInt(60227));
			okLabel.Name = StringTable.Get(39004);
			okLabel.Padding = new Padding(ValueTable.GetInt(60231), ValueTable.GetInt(60235), ValueTable.GetInt(60239), ValueTable.GetInt(60243));
			okLabel.Size = new Size(ValueTable.GetInt(60247), ValueTable.GetInt(60251));
			okLabel.TabIndex = ValueTable.GetInt(60255);
			okLabel.Text = StringTable.Get(7234);
			okLabel.Click += new EventHandler(OkLabel_Click);

			// buttonSeparator
			buttonSeparator.BackColor = Color.White;
			buttonSeparator.Dock = (DockStyle)ValueTable.GetInt(60259);
			buttonSeparator.Location = new Point(ValueTable.GetInt(60263), ValueTable.GetInt(60267));
			buttonSeparator.Margin = new Padding(ValueTable.GetInt(60271));
			buttonSeparator.Name = StringTable.Get(2246);
			buttonSeparator.Size = new Size(ValueTable.GetInt(60275), ValueTable.GetInt(60279));
			buttonSeparator.TabIndex = ValueTable.GetInt(60283);

			// cancelLabel
			cancelLabel.Appearance.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(60287), (FontStyle)ValueTable.GetInt(60291));
			cancelLabel.Appearance.ForeColor = Color.White;
			cancelLabel.Appearance.Options.UseFont = ValueTable.GetInt(60295) != 0;
			cancelLabel.Appearance.Options.UseForeColor = ValueTable.GetInt(60299) != 0;
			cancelLabel.AppearanceHovered.Font = new Font(StringTable.Get(943), ValueTable.GetFloat(60303), (FontStyle)ValueTable.GetInt(60307));
			cancelLabel.AppearanceHovered.ForeColor = Color.FromArgb(ValueTable.GetInt(60311), ValueTable.GetInt(60315), ValueTable.GetInt(60319));
			cancelLabel.AppearanceHovered.Options.UseFont = ValueTable.GetInt(60323) != 0;
			cancelLabel.AppearanceHovered.Options.UseForeColor = ValueTable.GetInt(60327) != 0;
			cancelLabel.Cursor = Cursors.Hand;
			cancelLabel.Dock = (DockStyle)ValueTable.GetInt(60331);
			cancelLabel.Location = new Point(ValueTable.GetInt(60335), ValueTable.GetInt(60339));
			cancelLabel.Name = StringTable.Get(1230);
			cancelLabel.Padding = new Padding(ValueTable.GetInt(60343), ValueTable.GetInt(60347), ValueTable.GetInt(60351), ValueTable.GetInt(60355));
			cancelLabel.Size = new Size(ValueTable.GetInt(60359), ValueTable.GetInt(60363));
			cancelLabel.TabIndex = ValueTable.GetInt(60367);
			cancelLabel.Text = StringTable.Get(1247);
			cancelLabel.Click += new EventHandler(CancelLabel_Click);

			// OptionsDialog
			Appearance.Options.UseFont = ValueTable.GetInt(60371) != 0;
			AutoScaleMode = (AutoScaleMode)ValueTable.GetInt(60375);
			ClientSize = new Size(ValueTable.GetInt(60379), ValueTable.GetInt(60383));
			Controls.Add(mainPanel);
			Controls.Add(bottomPanel);
			FormBorderStyle = (FormBorderStyle)ValueTable.GetInt(60387);
			Name = StringTable.Get(51417);
			Text = StringTable.Get(1163);
			mainPanel.ResumeLayout(ValueTable.GetInt(60391) != 0);
			contentPanel.ResumeLayout(ValueTable.GetInt(60395) != 0);
			((ISupportInitialize)backstageView).EndInit();
			backstageView.ResumeLayout(ValueTable.GetInt(60399) != 0);
			generalClientControl.ResumeLayout(ValueTable.GetInt(60403) != 0);
			generalPanel.ResumeLayout(ValueTable.GetInt(60407) != 0);
			generalPanel.PerformLayout();
			((ISupportInitialize)languageCombo.Properties).EndInit();
			((ISupportInitialize)autoConnectSwitch.Properties).EndInit();
			unitsClientControl.ResumeLayout(ValueTable.GetInt(60411) != 0);
			unitsPanel.ResumeLayout(ValueTable.GetInt(60415) != 0);
			unitsPanel.PerformLayout();
			((ISupportInitialize)distanceUnitCombo.Properties).EndInit();
			((ISupportInitialize)heightDigitsSpin.Properties).EndInit();
			((ISupportInitialize)distanceDigitsSpin.Properties).EndInit();
			((ISupportInitialize)latLongSpin.Properties).EndInit();
			((ISupportInitialize)angleUnitCombo.Properties).EndInit();
			bottomPanel.ResumeLayout(ValueTable.GetInt(60419) != 0);
			buttonPanel.ResumeLayout(ValueTable.GetInt(60423) != 0);
			buttonPanel.PerformLayout();
			ResumeLayout(ValueTable.GetInt(60427) != 0);
		}
	}
}
