using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.AccessControl;

/// <summary>
/// Form to select a fan
/// </summary>
public partial class ConfigurationForm : System.Windows.Forms.Form
{
	#region Windows Form Designer generated code

	/// <summary>
	/// Layout stays suspended until every control is configured, then resumes once.
	/// </summary>
	private void InitializeComponent()
	{
		this.Components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
		System.Windows.Forms.TreeNode allFansNode = new System.Windows.Forms.TreeNode("All Fans");
		this.ConfirmCheckBox = new CheckBox();
		this.MainTabControl = new TabControl();
		this.GeneralTab = new TabPage();
		this.DetailsGroupBox = new GroupBox();
		this.ConfigPanel = new Panel();
		this.BadgePictureBox = new PictureBox();
		this.StampPictureBox = new PictureBox();
		this.ElectricSupplyCombo = new ComboBox();
		this.LogoCaptionLabel = new Label();
		this.LogoSubtitleLabel = new Label();
		this.FooterLabelFive = new Label();
		this.BasicPressureUnitCombo = new UnitComboBox(this.Components);
		this.PressureBox = new TextBox();
		this.ConfigLabelOne = new Label();
		this.PrimaryToggle = new CollapsiblePanel(this.Components);
		this.LengthBox = new TextBox();
		this.CodeLabelTwo = new Label();
		this.CodeLabelThree = new Label();
		this.AirChangesBox = new TextBox();
		this.CodeLabelOne = new Label();
		this.UnitLabel = new Label();
		this.RoomVolumeBox = new TextBox();
		this.GridTextTwo = new TextBox();
		this.GridTextThree = new TextBox();
		this.SizeUnitCombo = new ComboBox();
		this.ProgressLabel = new Label();
		this.RoomTypeCombo = new ComboBox();
		this.SummaryLabel = new Label();
		this.StatusLabel = new Label();
		this.ActionPanel = new Panel();
		this.IconPictureBox = new PictureBox();
		this.ReviewLabel = new Label();
		this.LogoPictureBox = new PictureBox();
		this.ElectricalLabel = new Label();
		this.FooterLabelThree = new Label();
		this.FooterLabelFour = new Label();
		this.ApplicationCombo = new ComboBox();
		this.ActionLabel = new Label();
		this.FlowUnitCombo = new UnitComboBox(this.Components);
		this.FlowRateBox = new TextBox();
		this.ChoiceComboBox = new ComboBox();
		this.ChoiceLabel = new Label();
		this.ConfigGroupBox = new GroupBox();
		this.ProductTagBox = new TextBox();
		this.SearchLabel = new Label();
		this.AdvancedTab = new TabPage();
		this.OptionsFlowPanel = new FlowLayoutPanel();
		this.FooterPanel = new Panel();
		this.SearchHintLabel = new Label();
		this.LocationBox = new TextBox();
		this.PathLabel = new Label();
		this.DesignationBox = new TextBox();
		this.LeftPanel = new Panel();
		this.ReviewHintLabel = new Label();
		this.PressureUnitCombo = new UnitComboBox(this.Components);
		this.AirflowUnitCombo = new UnitComboBox(this.Components);
		this.FooterLabelOne = new Label();
		this.HintLabel = new Label();
		this.AirflowBox = new TextBox();
		this.DetailsLabel = new Label();
		this.DescriptionTextBox = new TextBox();
		this.FlowRateMirror = new TextBox();
		this.HeaderLabel = new Label();
		this.DesignModeBox = new ComboBox();
		this.LeftComboBox = new ComboBox();
		this.RightPanel = new Panel();
		this.ExportCaptionLabel = new Label();
		this.ExcludeCheckBox = new CheckBox();
		this.ReviewTextBox = new TextBox();
		this.ReviewCaptionLabel = new Label();
		this.EfficiencyTypeCombo = new ComboBox();
		this.ElectricVoltageCombo = new ComboBox();
		this.MinEfficiencyBox = new TextBox();
		this.NoteCaptionLabel = new Label();
		this.ConfigLabelThree = new Label();
		this.DiameterUnitCombo = new UnitComboBox(this.Components);
		this.ElectricFrequencyCombo = new ComboBox();
		this.DiameterToCombo = new ComboBox();
		this.DiameterFromCombo = new ComboBox();
		this.ConfigLabelTwo = new Label();
		this.SpeedUnitCombo = new UnitComboBox(this.Components);
		this.SpeedToCombo = new ComboBox();
		this.SpeedFromCombo = new ComboBox();
		this.FooterLabel = new Label();
		this.TitleLabel = new Label();
		this.NoteLabel = new Label();
		this.ElectricPhaseCombo = new ComboBox();
		this.ContentPanel = new Panel();
		this.ActiveCheckBox = new CheckBox();
		this.BcaComplianceCombo = new ComboBox();
		this.StateLabel = new Label();
		this.ModeLabel = new Label();
		this.ModelPanel = new Panel();
		this.ModelCombo = new ComboBox();
		this.OverflowCaptionLabel = new Label();
		this.SelectionRangeCombo = new ComboBox();
		this.OverflowLabel = new Label();
		this.StateToggle = new CollapsiblePanel(this.Components);
		this.WarningLabel = new Label();
		this.AirDensityBox = new TextBox();
		this.HumidityUnitCombo = new ComboBox();
		this.CaptionLabel = new Label();
		this.HumidityBox = new DefaultTextBox(this.Components);
		this.AltitudeUnitCombo = new ComboBox();
		this.AltitudeBox = new DefaultTextBox(this.Components);
		this.TemperatureUnitCombo = new ComboBox();
		this.TemperatureBox = new DefaultTextBox(this.Components);
		this.HelpLabel = new Label();
		this.DescriptionLabel = new Label();
		this.ValueLabel = new Label();
		this.CommitToggle = new CollapsiblePanel(this.Components);
		this.MinValueLabel = new Label();
		this.MaxValueLabel = new Label();
		this.ToleranceMaxBox = new TextBox();
		this.ToleranceMinBox = new TextBox();
		this.TagLabel = new Label();
		this.FilterModeCombo = new ComboBox();
		this.InfoLabel = new Label();
		this.EnabledCheckBox = new CheckBox();
		this.ModePanel = new CollapsiblePanel(this.Components);
		this.DistanceUnitCombo = new ComboBox();
		this.TargetToleranceBox = new TextBox();
		this.LayoutTable = new TableLayoutPanel();
		this.ExtraTextBoxTwo = new TextBox();
		this.ExtraTextBoxThree = new TextBox();
		this.ExtraTextBoxFour = new TextBox();
		this.ExtraTextBoxFive = new TextBox();
		this.ExtraTextBoxSix = new TextBox();
		this.ExtraTextBoxSeven = new TextBox();
		this.ExtraTextBoxEight = new TextBox();
		this.ExtraTextBoxNine = new TextBox();
		this.DiameterLabel = new Label();
		this.CountLabel = new Label();
		this.GridLabelThree = new Label();
		this.GridLabelFour = new Label();
		this.GridLabelFive = new Label();
		this.GridLabelSix = new Label();
		this.GridLabelSeven = new Label();
		this.GridLabelEight = new Label();
		this.SoundDistanceBox = new DefaultTextBox(this.Components);
		this.OwnerLabel = new Label();
		this.MaxSoundBox = new TextBox();
		this.RowLabelThree = new Label();
		this.ElevationLabel = new Label();
		this.MotorCapacityLabel = new Label();
		this.SettingsToggle = new CollapsiblePanel(this.Components);
		this.IncludeCheckBox = new CheckBox();
		this.ExportHintLabel = new Label();
		this.AdditionalMotorBox = new TextBox();
		this.ExportNoteLabel = new Label();
		this.InstallationBox = new ComboBox();
		this.AutoSaveCheckBox = new CheckBox();
		this.TargetLabel = new Label();
		this.MotorSpeedBox = new ComboBox();
		this.ProfileLabel = new Label();
		this.ImpellerBox = new ComboBox();
		this.MotorTypeCombo = new UnitComboBox(this.Components);
		this.ImpellerTypeBox = new ComboBox();
		this.MotorTypeLabel = new Label();
		this.AutoSaveToggle = new CollapsiblePanel(this.Components);
		this.ShowHiddenCheckBox = new CheckBox();
		this.ExportToggle = new CollapsiblePanel(this.Components);
		this.ExcludeCheckedList = new CheckedListBox();
		this.IncludeLabel = new Label();
		this.IncludeCheckedList = new CheckedListBox();
		this.ExcludeLabel = new Label();
		this.RangeToggle = new CollapsiblePanel(this.Components);
		this.AncillaryList = new CheckedListBox();
		this.ShowHiddenToggle = new CollapsiblePanel(this.Components);
		this.FilterLabel = new Label();
		this.ThemeLabel = new Label();
		this.ThemeHintLabel = new Label();
		this.MinValueTextBox = new TextBox();
		this.MaxValueTextBox = new TextBox();
		this.SelectionModeCombo = new ComboBox();
		this.SortLabel = new Label();
		this.GroupLabel = new Label();
		this.OverflowToggle = new CollapsiblePanel(this.Components);
		this.ExportNameTextBox = new TextBox();
		this.ExportNameLabel = new Label();
		this.ExportFormatTextBox = new TextBox();
		this.ExportFormatLabel = new Label();
		this.ExportPathTextBox = new TextBox();
		this.ExportPathLabel = new Label();
		this.ContextHelpProvider = new HelpProvider();
		this.FieldToolTip = new ToolTip(this.Components);
		this.ApplyButton = new Button();
		this.HelpLinkLabel = new LinkLabel();
		this.PreviewPictureBox = new PictureBox();
		this.PreviewPanel = new Panel();
		this.ExpandPanel = new Panel();
		this.StatusLinkLabel = new LinkLabel();
		this.ButtonPanel = new Panel();
		this.CancelButton = new Button();
		this.OkButton = new Button();
		this.LeftGroupBox = new GroupBox();
		this.BeltDrivenCheck = new CheckBox();
		this.BifurcatedCheck = new CheckBox();
		this.OverflowCheckBoxThree = new CheckBox();
		this.ModifiersGroup = new GroupBox();
		this.FanTreeView = new FanTreeView(this.Components);
		this.PreferencesLabel = new Label();
		this.PreferencesHintLabel = new Label();
		this.MainTabControl.SuspendLayout();
		this.GeneralTab.SuspendLayout();
		this.DetailsGroupBox.SuspendLayout();
		this.ConfigPanel.SuspendLayout();
		((ISupportInitialize)this.BadgePictureBox).BeginInit();
		((ISupportInitialize)this.StampPictureBox).BeginInit();
		this.PrimaryToggle.SuspendLayout();
		this.ActionPanel.SuspendLayout();
		((ISupportInitialize)this.IconPictureBox).BeginInit();
		((ISupportInitialize)this.LogoPictureBox).BeginInit();
		this.ConfigGroupBox.SuspendLayout();
		this.AdvancedTab.SuspendLayout();
		this.OptionsFlowPanel.SuspendLayout();
		this.FooterPanel.SuspendLayout();
		this.LeftPanel.SuspendLayout();
		this.RightPanel.SuspendLayout();
		this.ContentPanel.SuspendLayout();
		this.ModelPanel.SuspendLayout();
		this.StateToggle.SuspendLayout();
		this.CommitToggle.SuspendLayout();
		this.ModePanel.SuspendLayout();
		this.LayoutTable.SuspendLayout();
		this.SettingsToggle.SuspendLayout();
		this.AutoSaveToggle.SuspendLayout();
		this.ExportToggle.SuspendLayout();
		this.RangeToggle.SuspendLayout();
		this.ShowHiddenToggle.SuspendLayout();
		this.OverflowToggle.SuspendLayout();
		((ISupportInitialize)this.PreviewPictureBox).BeginInit();
		this.PreviewPanel.SuspendLayout();
		this.ExpandPanel.SuspendLayout();
		this.ButtonPanel.SuspendLayout();
		this.LeftGroupBox.SuspendLayout();
		this.ModifiersGroup.SuspendLayout();
		this.SuspendLayout();
		// chkExeMotors
		this.ConfirmCheckBox.AutoSize = true;
		this.ConfirmCheckBox.Location = new Point(112, -1);
		this.ConfirmCheckBox.Name = "chkExeMotors";
		this.ConfirmCheckBox.Size = new Size(127, 17);
		this.ConfirmCheckBox.TabIndex = 11;
		this.ConfirmCheckBox.Text = "Select with Ex motors";
		this.ConfirmCheckBox.UseVisualStyleBackColor = true;
		// tabSelectFan
		this.MainTabControl.Controls.Add(this.GeneralTab);
		this.MainTabControl.Controls.Add(this.AdvancedTab);
		this.MainTabControl.Dock = DockStyle.Fill;
		this.MainTabControl.Location = new Point(0, 0);
		this.MainTabControl.Name = "tabSelectFan";
		this.MainTabControl.Padding = new Point(20, 3);
		this.MainTabControl.SelectedIndex = 0;
		this.MainTabControl.Size = new Size(347, 414);
		this.MainTabControl.TabIndex = 0;
		this.MainTabControl.SelectedIndexChanged += new EventHandler(this.MainTabControl_SelectedIndexChanged);
		// tpgBasic
		this.GeneralTab.Controls.Add(this.DetailsGroupBox);
		this.GeneralTab.Controls.Add(this.ConfigGroupBox);
		this.GeneralTab.Location = new Point(4, 22);
		this.GeneralTab.Name = "tpgBasic";
		this.GeneralTab.Padding = new Padding(3);
		this.GeneralTab.Size = new Size(339, 388);
		this.GeneralTab.TabIndex = 0;
		this.GeneralTab.Text = "Basic";
		this.GeneralTab.UseVisualStyleBackColor = true;
		// grpRequirements
		this.DetailsGroupBox.Controls.Add(this.ConfigPanel);
		this.DetailsGroupBox.Controls.Add(this.PrimaryToggle);
		this.DetailsGroupBox.Controls.Add(this.ActionPanel);
		this.DetailsGroupBox.Location = new Point(6, 6);
		this.DetailsGroupBox.Name = "grpRequirements";
		this.DetailsGroupBox.Size = new Size(306, 343);
		this.DetailsGroupBox.TabIndex = 1;
		this.DetailsGroupBox.TabStop = false;
		this.DetailsGroupBox.Text = "Select by Requirements";
		// panel4
		this.ConfigPanel.BackColor = Color.Transparent;
		this.ConfigPanel.Controls.Add(this.BadgePictureBox);
		this.ConfigPanel.Controls.Add(this.StampPictureBox);
		this.ConfigPanel.Controls.Add(this.ElectricSupplyCombo);
		this.ConfigPanel.Controls.Add(this.LogoCaptionLabel);
		this.ConfigPanel.Controls.Add(this.LogoSubtitleLabel);
		this.ConfigPanel.Controls.Add(this.FooterLabelFive);
		this.ConfigPanel.Controls.Add(this.BasicPressureUnitCombo);
		this.ConfigPanel.Controls.Add(this.PressureBox);
		this.ConfigPanel.Controls.Add(this.ConfigLabelOne);
		this.ConfigPanel.Dock = DockStyle.Top;
		this.ConfigPanel.Location = new Point(3, 252);
		this.ConfigPanel.Name = "panel4";
		this.ConfigPanel.Size = new Size(300, 86);
		this.ConfigPanel.TabIndex = 11;
		// picHelpElectrical
		this.BadgePictureBox.Image = (Image)resources.GetObject("picHelpElectrical.Image");
		this.BadgePictureBox.Location = new Point(274, 62);
		this.BadgePictureBox.Name = "picHelpElectrical";
		this.BadgePictureBox.Size = new Size(16, 16);
		this.BadgePictureBox.SizeMode = PictureBoxSizeMode.Zoom;
		this.BadgePictureBox.TabIndex = 33;
		this.BadgePictureBox.TabStop = false;
		this.FieldToolTip.SetToolTip(this.BadgePictureBox, "Click for more information");
		this.BadgePictureBox.Click += new EventHandler(this.HelpPicture_Click);
		// picHelpPressure
		this.StampPictureBox.Image = (Image)resources.GetObject("picHelpPressure.Image");
		this.StampPictureBox.Location = new Point(274, 7);
		this.StampPictureBox.Name = "picHelpPressure";
		this.StampPictureBox.Size = new Size(16, 16);
		this.StampPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
		this.StampPictureBox.TabIndex = 32;
		this.StampPictureBox.TabStop = false;
		this.FieldToolTip.SetToolTip(this.StampPictureBox, "Click for more information");
		this.StampPictureBox.Click += new EventHandler(this.HelpPicture_Click);
		// cboElectricSupply
		this.ElectricSupplyCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ElectricSupplyCombo.FormattingEnabled = true;
		this.ElectricSupplyCombo.Location = new Point(68, 62);
		this.ElectricSupplyCombo.Name = "cboElectricSupply";
		this.ElectricSupplyCombo.Size = new Size(200, 21);
		this.ElectricSupplyCombo.TabIndex = 7;
		// label53
		this.LogoCaptionLabel.AutoSize = true;
		this.LogoCaptionLabel.Location = new Point(65, 46);
		this.LogoCaptionLabel.Name = "label53";
		this.LogoCaptionLabel.Size = new Size(177, 13);
		this.LogoCaptionLabel.TabIndex = 30;
		this.LogoCaptionLabel.Text = "Select the required electrical supply:";
		// label52
		this.LogoSubtitleLabel.AutoSize = true;
		this.LogoSubtitleLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		this.LogoSubtitleLabel.Location = new Point(10, 46);
		this.LogoSubtitleLabel.Name = "label52";
		this.LogoSubtitleLabel.Size = new Size(44, 13);
		this.LogoSubtitleLabel.TabIndex = 29;
		this.LogoSubtitleLabel.Text = "Step 4";
		// label51
		this.FooterLabelFive.AutoSize = true;
		this.FooterLabelFive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		this.FooterLabelFive.Location = new Point(10, 10);
		this.FooterLabelFive.Name = "label51";
		this.FooterLabelFive.Size = new Size(44, 13);
		this.FooterLabelFive.TabIndex = 25;
		this.FooterLabelFive.Text = "Step 3";
		// cboPressureUOMBasic
		this.BasicPressureUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.BasicPressureUnitCombo.FormattingEnabled = true;
		this.BasicPressureUnitCombo.IsUpdating = false;
		this.BasicPressureUnitCombo.Location = new Point(199, 6);
		this.BasicPressureUnitCombo.Name = "cboPressureUOMBasic";
		this.BasicPressureUnitCombo.Size = new Size(69, 21);
		this.BasicPressureUnitCombo.TabIndex = 6;
		this.FieldToolTip.SetToolTip(this.BasicPressureUnitCombo, "Hold Shift to convert Pressure");
		this.BasicPressureUnitCombo.SelectedIndexChanged += new EventHandler(this.PressureUnitCombo_SelectedIndexChanged);
		// txtPressureBasic
		this.PressureBox.Location = new Point(147, 7);
		this.PressureBox.Name = "txtPressureBasic";
		this.PressureBox.Size = new Size(46, 20);
		this.PressureBox.TabIndex = 5;
		this.PressureBox.TextChanged += new EventHandler(this.SyncPressure);
		// label20
		this.ConfigLabelOne.AutoSize = true;
		this.ConfigLabelOne.Location = new Point(65, 10);
		this.ConfigLabelOne.Name = "label20";
		this.ConfigLabelOne.Size = new Size(81, 13);
		this.ConfigLabelOne.TabIndex = 26;
		this.ConfigLabelOne.Text = "Static Pressure:";
		// cpnlCalcAirflow
		this.PrimaryToggle.BackColor = Color.FromArgb(187, 215, 254);
		this.PrimaryToggle.Controls.Add(this.LengthBox);
		this.PrimaryToggle.Controls.Add(this.CodeLabelTwo);
		this.PrimaryToggle.Controls.Add(this.CodeLabelThree);
		this.PrimaryToggle.Controls.Add(this.AirChangesBox);
		this.PrimaryToggle.Controls.Add(this.CodeLabelOne);
		this.PrimaryToggle.Controls.Add(this.UnitLabel);
		this.PrimaryToggle.Controls.Add(this.RoomVolumeBox);
		this.PrimaryToggle.Controls.Add(this.GridTextTwo);
		this.PrimaryToggle.Controls.Add(this.GridTextThree);
		this.PrimaryToggle.Controls.Add(this.SizeUnitCombo);
		this.PrimaryToggle.Controls.Add(this.ProgressLabel);
		this.PrimaryToggle.Controls.Add(this.RoomTypeCombo);
		this.PrimaryToggle.Controls.Add(this.SummaryLabel);
		this.PrimaryToggle.Controls.Add(this.StatusLabel);
		this.PrimaryToggle.DisplayPrintButton = false;
		this.PrimaryToggle.Dock = DockStyle.Top;
		this.PrimaryToggle.HelpTopic = "";
		this.PrimaryToggle.Location = new Point(3, 131);
		this.PrimaryToggle.Name = "cpnlCalcAirflow";
		this.PrimaryToggle.PanelSettingsKey = null;
		this.PrimaryToggle.PanelTitle = "Calculate Air Flow";
		this.PrimaryToggle.Size = new Size(300, 121);
		this.PrimaryToggle.TabIndex = 10;
		// txtSizeWidth
		this.LengthBox.Location = new Point(98, 25);
		this.LengthBox.Name = "txtSizeWidth";
		this.LengthBox.Size = new Size(32, 20);
		this.LengthBox.TabIndex = 11;
		this.LengthBox.TextChanged += new EventHandler(this.VolumeInput_Changed);
		// label43
		this.CodeLabelTwo.AutoSize = true;
		this.CodeLabelTwo.Location = new Point(181, 28);
		this.CodeLabelTwo.Name = "label43";
		this.CodeLabelTwo.Size = new Size(12, 13);
		this.CodeLabelTwo.TabIndex = 15;
		this.CodeLabelTwo.Text = "x";
		// label42
		this.CodeLabelThree.AutoSize = true;
		this.CodeLabelThree.Location = new Point(132, 28);
		this.CodeLabelThree.Name = "label42";
		this.CodeLabelThree.Size = new Size(12, 13);
		this.CodeLabelThree.TabIndex = 13;
		this.CodeLabelThree.Text = "x";
		// txtAirChanges
		this.AirChangesBox.Location = new Point(98, 97);
		this.AirChangesBox.Name = "txtAirChanges";
		this.AirChangesBox.Size = new Size(58, 20);
		this.AirChangesBox.TabIndex = 17;
		this.AirChangesBox.TextChanged += new EventHandler(this.FlowInput_Changed);
		// label33
		this.CodeLabelOne.AutoSize = true;
		this.CodeLabelOne.Location = new Point(13, 100);
		this.CodeLabelOne.Name = "label33";
		this.CodeLabelOne.Size = new Size(75, 13);
		this.CodeLabelOne.TabIndex = 23;
		this.CodeLabelOne.Text = "Changes p/hr:";
		// lblRoomVolUOM
		this.UnitLabel.AutoSize = true;
		this.UnitLabel.Location = new Point(162, 51);
		this.UnitLabel.Name = "lblRoomVolUOM";
		this.UnitLabel.Size = new Size(40, 13);
		this.UnitLabel.TabIndex = 20;
		this.UnitLabel.Text = "{UOM}";
		// txtRoomVol
		this.RoomVolumeBox.Location = new Point(98, 48);
		this.RoomVolumeBox.Name = "txtRoomVol";
		this.RoomVolumeBox.Size = new Size(58, 20);
		this.RoomVolumeBox.TabIndex = 15;
		this.RoomVolumeBox.TextChanged += new EventHandler(this.FlowInput_Changed);
		// txtSizeDepth
		this.GridTextTwo.Location = new Point(196, 25);
		this.GridTextTwo.Name = "txtSizeDepth";
		this.GridTextTwo.Size = new Size(32, 20);
		this.GridTextTwo.TabIndex = 13;
		this.GridTextTwo.TextChanged += new EventHandler(this.VolumeInput_Changed);
		// txtSizeHeight
		this.GridTextThree.Location = new Point(146, 25);
		this.GridTextThree.Name = "txtSizeHeight";
		this.GridTextThree.Size = new Size(32, 20);
		this.GridTextThree.TabIndex = 12;
		this.GridTextThree.TextChanged += new EventHandler(this.VolumeInput_Changed);
		// cboSizeUOM
		this.SizeUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.SizeUnitCombo.FormattingEnabled = true;
		this.SizeUnitCombo.Location = new Point(234, 24);
		this.SizeUnitCombo.Name = "cboSizeUOM";
		this.SizeUnitCombo.Size = new Size(56, 21);
		this.SizeUnitCombo.TabIndex = 14;
		this.SizeUnitCombo.SelectedIndexChanged += new EventHandler(this.VolumeInput_Changed);
		// label17
		this.ProgressLabel.AutoSize = true;
		this.ProgressLabel.Location = new Point(13, 27);
		this.ProgressLabel.Name = "label17";
		this.ProgressLabel.Size = new Size(61, 13);
		this.ProgressLabel.TabIndex = 11;
		this.ProgressLabel.Text = "Room Size:";
		// cboRoomType
		this.RoomTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.RoomTypeCombo.DropDownWidth = 200;
		this.RoomTypeCombo.FormattingEnabled = true;
		this.RoomTypeCombo.Location = new Point(98, 72);
		this.RoomTypeCombo.Name = "cboRoomType";
		this.RoomTypeCombo.Size = new Size(178, 21);
		this.RoomTypeCombo.TabIndex = 16;
		this.RoomTypeCombo.SelectedIndexChanged += new EventHandler(this.FanTypeCombo_SelectedIndexChanged);
		this.RoomTypeCombo.DropDown += new EventHandler(this.ComboBox_DropDown);
		// label15
		this.SummaryLabel.AutoSize = true;
		this.SummaryLabel.Location = new Point(13, 75);
		this.SummaryLabel.Name = "label15";
		this.SummaryLabel.Size = new Size(65, 13);
		this.SummaryLabel.TabIndex = 21;
		this.SummaryLabel.Text = "Room Type:";
		// label16
		this.StatusLabel.AutoSize = true;
		this.StatusLabel.Location = new Point(13, 51);
		this.StatusLabel.Name = "label16";
		this.StatusLabel.Size = new Size(76, 13);
		this.StatusLabel.TabIndex = 18;
		this.StatusLabel.Text = "Room Volume:";
		// panel3
		this.ActionPanel.BackColor = Color.Transparent;
		this.ActionPanel.Controls.Add(this.IconPictureBox);
		this.ActionPanel.Controls.Add(this.ReviewLabel);
		this.ActionPanel.Controls.Add(this.LogoPictureBox);
		this.ActionPanel.Controls.Add(this.ElectricalLabel);
		this.ActionPanel.Controls.Add(this.FooterLabelThree);
		this.ActionPanel.Controls.Add(this.FooterLabelFour);
		this.ActionPanel.Controls.Add(this.ApplicationCombo);
		this.ActionPanel.Controls.Add(this.ActionLabel);
		this.ActionPanel.Controls.Add(this.FlowUnitCombo);
		this.ActionPanel.Controls.Add(this.FlowRateBox);
		this.ActionPanel.Controls.Add(this.ChoiceComboBox);
		this.ActionPanel.Controls.Add(this.ChoiceLabel);
		this.ActionPanel.Dock = DockStyle.Top;
		this.ActionPanel.Location = new Point(3, 16);
		this.ActionPanel.Name = "panel3";
		this.ActionPanel.Size = new Size(300, 115);
		this.ActionPanel.TabIndex = 9;
		// picHelpAirflow
		this.IconPictureBox.Image = (Image)resources.GetObject("picHelpAirflow.Image");
		this.IconPictureBox.Location = new Point(274, 87);
		this.IconPictureBox.Name = "picHelpAirflow";
		this.IconPictureBox.Size = new Size(16, 16);
		this.IconPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
		this.IconPictureBox.TabIndex = 31;
		this.IconPictureBox.TabStop = false;
		this.FieldToolTip.SetToolTip(this.IconPictureBox, "Click for more information");
		this.IconPictureBox.Click += new EventHandler(this.HelpPicture_Click);
		// lblThrustUOMBasic
		this.ReviewLabel.AutoSize = true;
		this.ReviewLabel.Location = new Point(199, 90);
		this.ReviewLabel.Name = "lblThrustUOMBasic";
		this.ReviewLabel.Size = new Size(15, 13);
		this.ReviewLabel.TabIndex = 30;
		this.ReviewLabel.Text = "N";
		this.ReviewLabel.Visible = false;
		// picHelpApplication
		this.LogoPictureBox.Image = (Image)resources.GetObject("picHelpApplication.Image");
		this.LogoPictureBox.Location = new Point(274, 25);
		this.LogoPictureBox.Name = "picHelpApplication";
		this.LogoPictureBox.Size = new Size(16, 16);
		this.LogoPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
		this.LogoPictureBox.TabIndex = 29;
		this.LogoPictureBox.TabStop = false;
		this.FieldToolTip.SetToolTip(this.LogoPictureBox, "Click for more information");
		this.LogoPictureBox.Click += new EventHandler(this.HelpPicture_Click);
		// lblStep2
		this.ElectricalLabel.AutoSize = true;
		this.ElectricalLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		this.ElectricalLabel.Location = new Point(10, 57);
		this.ElectricalLabel.Name = "lblStep2";
		this.ElectricalLabel.Size = new Size(44, 13);
		this.ElectricalLabel.TabIndex = 5;
		this.ElectricalLabel.Text = "Step 2";
		// label50
		this.FooterLabelThree.AutoSize = true;
		this.FooterLabelThree.Location = new Point(65, 57);
		this.FooterLabelThree.MaximumSize = new Size(200, 0);
		this.FooterLabelThree.Name = "label50";
		this.FooterLabelThree.Size = new Size(173, 26);
		this.FooterLabelThree.TabIndex = 6;
		this.FooterLabelThree.Text = "Enter the required air flow/thrust or calculate it below:";
		// lblStep1
		this.FooterLabelFour.AutoSize = true;
		this.FooterLabelFour.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		this.FooterLabelFour.Location = new Point(10, 9);
		this.FooterLabelFour.Name = "lblStep1";
		this.FooterLabelFour.Size = new Size(44, 13);
		this.FooterLabelFour.TabIndex = 2;
		this.FooterLabelFour.Text = "Step 1";
		// cboApplication
		this.ApplicationCombo.DrawMode = DrawMode.OwnerDrawFixed;
		this.ApplicationCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ApplicationCombo.FormattingEnabled = true;
		this.ContextHelpProvider.SetHelpString(this.ApplicationCombo, "Pants pants pants");
		this.ApplicationCombo.Items.AddRange(new object[] {
			"All applications/purposes"});
		this.ApplicationCombo.Location = new Point(68, 25);
		this.ApplicationCombo.Name = "cboApplication";
		this.ContextHelpProvider.SetShowHelp(this.ApplicationCombo, true);
		this.ApplicationCombo.Size = new Size(200, 21);
		this.ApplicationCombo.TabIndex = 1;
		this.ApplicationCombo.DrawItem += new DrawItemEventHandler(this.ActionComboBox_DrawItem);
		this.ApplicationCombo.SelectedIndexChanged += new EventHandler(this.ActionComboBox_SelectionChangeCommitted);
		// label14
		this.ActionLabel.AutoSize = true;
		this.ActionLabel.Location = new Point(137, 89);
		this.ActionLabel.Name = "label14";
		this.ActionLabel.Size = new Size(10, 13);
		this.ActionLabel.TabIndex = 24;
		this.ActionLabel.Text = ":";
		// cboAirflowUOMBasic
		this.FlowUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.FlowUnitCombo.FormattingEnabled = true;
		this.FlowUnitCombo.IsUpdating = false;
		this.FlowUnitCombo.Location = new Point(199, 86);
		this.FlowUnitCombo.Name = "cboAirflowUOMBasic";
		this.FlowUnitCombo.Size = new Size(69, 21);
		this.FlowUnitCombo.TabIndex = 4;
		this.FieldToolTip.SetToolTip(this.FlowUnitCombo, "Hold Shift to convert Air flow");
		this.FlowUnitCombo.SelectedIndexChanged += new EventHandler(this.FlowUnitCombo_SelectedIndexChanged);
		// txtAirflowBasic
		this.FlowRateBox.Location = new Point(147, 87);
		this.FlowRateBox.Name = "txtAirflowBasic";
		this.FlowRateBox.Size = new Size(46, 20);
		this.FlowRateBox.TabIndex = 3;
		this.FlowRateBox.TextChanged += new EventHandler(this.SyncFlowRate);
		// cboAirflowTypeBasic
		this.ChoiceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ChoiceComboBox.FormattingEnabled = true;
		this.ChoiceComboBox.Items.AddRange(new object[] {
			"Air Flow",
			"Thrust"});
		this.ChoiceComboBox.Location = new Point(67, 87);
		this.ChoiceComboBox.Name = "cboAirflowTypeBasic";
		this.ChoiceComboBox.Size = new Size(64, 21);
		this.ChoiceComboBox.TabIndex = 2;
		this.ChoiceComboBox.SelectedIndexChanged += new EventHandler(this.ChoiceComboBox_SelectedIndexChanged);
		// label13
		this.ChoiceLabel.AutoSize = true;
		this.ChoiceLabel.Location = new Point(65, 9);
		this.ChoiceLabel.Name = "label13";
		this.ChoiceLabel.Size = new Size(163, 13);
		this.ChoiceLabel.TabIndex = 3;
		this.ChoiceLabel.Text = "Select the application for the fan:";
		// grpProductCode
		this.ConfigGroupBox.Controls.Add(this.ProductTagBox);
		this.ConfigGroupBox.Controls.Add(this.SearchLabel);
		this.ConfigGroupBox.Location = new Point(6, 355);
		this.ConfigGroupBox.Name = "grpProductCode";
		this.ConfigGroupBox.Size = new Size(306, 47);
		this.ConfigGroupBox.TabIndex = 32;
		this.ConfigGroupBox.TabStop = false;
		this.ConfigGroupBox.Text = "Search by Product Code";
		// txtProductCode
		this.ProductTagBox.Location = new Point(176, 13);
		this.ProductTagBox.Name = "txtProductCode";
		this.ProductTagBox.Size = new Size(114, 20);
		this.ProductTagBox.TabIndex = 8;
		// label56
		this.SearchLabel.AutoSize = true;
		this.SearchLabel.Location = new Point(10, 16);
		this.SearchLabel.Name = "label56";
		this.SearchLabel.Size = new Size(160, 13);
		this.SearchLabel.TabIndex = 33;
		this.SearchLabel.Text = "Looking for a particular product?";
		// tpgAdvanced
		this.AdvancedTab.Controls.Add(this.OptionsFlowPanel);
		this.AdvancedTab.Location = new Point(4, 22);
		this.AdvancedTab.Name = "tpgAdvanced";
		this.AdvancedTab.Size = new Size(339, 388);
		this.AdvancedTab.TabIndex = 1;
		this.AdvancedTab.Text = "Advanced";
		this.AdvancedTab.UseVisualStyleBackColor = true;
		// fpnlAdvanced
		this.OptionsFlowPanel.AutoScroll = true;
		this.OptionsFlowPanel.AutoScrollMargin = new Size(80, 80);
		this.OptionsFlowPanel.AutoSize = true;
		this.OptionsFlowPanel.Controls.Add(this.FooterPanel);
		this.OptionsFlowPanel.Controls.Add(this.LeftPanel);
		this.OptionsFlowPanel.Controls.Add(this.RightPanel);
		this.OptionsFlowPanel.Controls.Add(this.ContentPanel);
		this.OptionsFlowPanel.Controls.Add(this.ModelPanel);
		this.OptionsFlowPanel.Controls.Add(this.StateToggle);
		this.OptionsFlowPanel.Controls.Add(this.CommitToggle);
		this.OptionsFlowPanel.Controls.Add(this.ModePanel);
		this.OptionsFlowPanel.Controls.Add(this.SettingsToggle);
		this.OptionsFlowPanel.Controls.Add(this.AutoSaveToggle);
		this.OptionsFlowPanel.Controls.Add(this.ExportToggle);
		this.OptionsFlowPanel.Controls.Add(this.RangeToggle);
		this.OptionsFlowPanel.Controls.Add(this.ShowHiddenToggle);
		this.OptionsFlowPanel.Controls.Add(this.OverflowToggle);
		this.OptionsFlowPanel.Dock = DockStyle.Fill;
		this.OptionsFlowPanel.Location = new Point(0, 0);
		this.OptionsFlowPanel.Name = "fpnlAdvanced";
		this.OptionsFlowPanel.Padding = new Padding(1);
		this.OptionsFlowPanel.Size = new Size(339, 388);
		this.OptionsFlowPanel.TabIndex = 1;
		this.OptionsFlowPanel.MouseClick += new MouseEventHandler(this.OptionsFlowPanel_MouseClick);
		// pnlLocationDesignation
		this.FooterPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.FooterPanel.Controls.Add(this.SearchHintLabel);
		this.FooterPanel.Controls.Add(this.LocationBox);
		this.FooterPanel.Controls.Add(this.PathLabel);
		this.FooterPanel.Controls.Add(this.DesignationBox);
		this.FooterPanel.Location = new Point(4, 4);
		this.FooterPanel.Name = "pnlLocationDesignation";
		this.FooterPanel.Size = new Size(314, 28);
		this.FooterPanel.TabIndex = 1;
		// label1
		this.SearchHintLabel.AutoSize = true;
		this.SearchHintLabel.Location = new Point(8, 3);
		this.SearchHintLabel.MinimumSize = new Size(20, 20);
		this.SearchHintLabel.Name = "label1";
		this.SearchHintLabel.Size = new Size(51, 20);
		this.SearchHintLabel.TabIndex = 35;
		this.SearchHintLabel.Text = "Location:";
		this.SearchHintLabel.TextAlign = ContentAlignment.MiddleLeft;
		// txtLocation
		this.LocationBox.Location = new Point(62, 3);
		this.LocationBox.MaxLength = 22;
		this.LocationBox.Name = "txtLocation";
		this.LocationBox.Size = new Size(82, 20);
		this.LocationBox.TabIndex = 1;
		// label2
		this.PathLabel.AutoSize = true;
		this.PathLabel.Location = new Point(156, 3);
		this.PathLabel.MinimumSize = new Size(20, 20);
		this.PathLabel.Name = "label2";
		this.PathLabel.Size = new Size(66, 20);
		this.PathLabel.TabIndex = 37;
		this.PathLabel.Text = "Designation:";
		this.PathLabel.TextAlign = ContentAlignment.MiddleLeft;
		// txtDesignation
		this.DesignationBox.Location = new Point(224, 3);
		this.DesignationBox.MaxLength = 22;
		this.DesignationBox.Name = "txtDesignation";
		this.DesignationBox.Size = new Size(82, 20);
		this.DesignationBox.TabIndex = 2;
		// pnlDutyPoint
		this.LeftPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.LeftPanel.BackColor = Color.FromArgb(187, 215, 254);
		this.LeftPanel.Controls.Add(this.ReviewHintLabel);
		this.LeftPanel.Controls.Add(this.PressureUnitCombo);
		this.LeftPanel.Controls.Add(this.AirflowUnitCombo);
		this.LeftPanel.Controls.Add(this.FooterLabelOne);
		this.LeftPanel.Controls.Add(this.HintLabel);
		this.LeftPanel.Controls.Add(this.AirflowBox);
		this.LeftPanel.Controls.Add(this.DetailsLabel);
		this.LeftPanel.Controls.Add(this.DescriptionTextBox);
		this.LeftPanel.Controls.Add(this.FlowRateMirror);
		this.LeftPanel.Controls.Add(this.HeaderLabel);
		this.LeftPanel.Controls.Add(this.DesignModeBox);
		this.LeftPanel.Controls.Add(this.LeftComboBox);
		this.LeftPanel.Location = new Point(4, 38);
		this.LeftPanel.Name = "pnlDutyPoint";
		this.LeftPanel.Size = new Size(314, 53);
		this.LeftPanel.TabIndex = 2;
		// lblThrustUOMAdv
		this.ReviewHintLabel.AutoSize = true;
		this.ReviewHintLabel.Location = new Point(173, 6);
		this.ReviewHintLabel.Name = "lblThrustUOMAdv";
		this.ReviewHintLabel.Size = new Size(15, 13);
		this.ReviewHintLabel.TabIndex = 52;
		this.ReviewHintLabel.Text = "N";
		this.ReviewHintLabel.Visible = false;
		// cboPressureUOMAdv
		this.PressureUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.PressureUnitCombo.FormattingEnabled = true;
		this.PressureUnitCombo.IsUpdating = false;
		this.PressureUnitCombo.Location = new Point(172, 27);
		this.PressureUnitCombo.Name = "cboPressureUOMAdv";
		this.PressureUnitCombo.Size = new Size(67, 21);
		this.PressureUnitCombo.TabIndex = 51;
		this.FieldToolTip.SetToolTip(this.PressureUnitCombo, "F1 for help; hold Shift to convert Pressure");
		this.PressureUnitCombo.SelectedIndexChanged += new EventHandler(this.PressureUnitCombo_SelectedIndexChanged);
		// cboAirflowUOMAdv
		this.AirflowUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.AirflowUnitCombo.FormattingEnabled = true;
		this.AirflowUnitCombo.IsUpdating = false;
		this.AirflowUnitCombo.Location = new Point(172, 2);
		this.AirflowUnitCombo.Name = "cboAirflowUOMAdv";
		this.AirflowUnitCombo.Size = new Size(67, 21);
		this.AirflowUnitCombo.TabIndex = 50;
		this.FieldToolTip.SetToolTip(this.AirflowUnitCombo, "F1 for help; hold Shift to convert Air flow");
		this.AirflowUnitCombo.SelectedIndexChanged += new EventHandler(this.FlowUnitCombo_SelectedIndexChanged);
		// label11
		this.FooterLabelOne.AutoSize = true;
		this.FooterLabelOne.Location = new Point(96, 6);
		this.FooterLabelOne.Name = "label11";
		this.FooterLabelOne.Size = new Size(10, 13);
		this.FooterLabelOne.TabIndex = 40;
		this.FooterLabelOne.Text = ":";
		// lblAdditionalAirUOM
		this.HintLabel.AutoSize = true;
		this.HintLabel.Location = new Point(289, 6);
		this.HintLabel.Name = "lblAdditionalAirUOM";
		this.HintLabel.Size = new Size(15, 13);
		this.HintLabel.TabIndex = 45;
		this.HintLabel.Text = "%";
		// txtAdditionalAir
		this.AirflowBox.Location = new Point(256, 2);
		this.AirflowBox.MaxLength = 2;
		this.AirflowBox.Name = "txtAdditionalAir";
		this.AirflowBox.Size = new Size(31, 20);
		this.AirflowBox.TabIndex = 4;
		// lblAdditionalAir
		this.DetailsLabel.AutoSize = true;
		this.DetailsLabel.Location = new Point(243, 6);
		this.DetailsLabel.Name = "lblAdditionalAir";
		this.DetailsLabel.Size = new Size(13, 13);
		this.DetailsLabel.TabIndex = 43;
		this.DetailsLabel.Text = "+";
		// txtPressureAdv
		this.DescriptionTextBox.Location = new Point(112, 26);
		this.DescriptionTextBox.Name = "txtPressureAdv";
		this.DescriptionTextBox.Size = new Size(55, 20);
		this.DescriptionTextBox.TabIndex = 5;
		this.DescriptionTextBox.TextChanged += new EventHandler(this.SyncPressure);
		// txtAirflowAdv
		this.FlowRateMirror.Location = new Point(112, 3);
		this.FlowRateMirror.Name = "txtAirflowAdv";
		this.FlowRateMirror.Size = new Size(55, 20);
		this.FlowRateMirror.TabIndex = 3;
		this.FlowRateMirror.TextChanged += new EventHandler(this.SyncFlowRate);
		// lblPressure
		this.HeaderLabel.AutoSize = true;
		this.HeaderLabel.Location = new Point(62, 30);
		this.HeaderLabel.Name = "lblPressure";
		this.HeaderLabel.Size = new Size(51, 13);
		this.HeaderLabel.TabIndex = 47;
		this.HeaderLabel.Text = "Pressure:";
		this.HeaderLabel.DoubleClick += new EventHandler(this.UnlockOptions_DoubleClick);
		// cboPressureTypeAdv
		this.DesignModeBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.DesignModeBox.FormattingEnabled = true;
		this.DesignModeBox.Items.AddRange(new object[] {
			"Static",
			"Total"});
		this.DesignModeBox.Location = new Point(3, 27);
		this.DesignModeBox.Name = "cboPressureTypeAdv";
		this.DesignModeBox.Size = new Size(56, 21);
		this.DesignModeBox.TabIndex = 46;
		this.DesignModeBox.TabStop = false;
		// cboAirflowTypeAdv
		this.LeftComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.LeftComboBox.FormattingEnabled = true;
		this.LeftComboBox.Items.AddRange(new object[] {
			"Air Flow",
			"Thrust"});
		this.LeftComboBox.Location = new Point(3, 3);
		this.LeftComboBox.Name = "cboAirflowTypeAdv";
		this.LeftComboBox.Size = new Size(88, 21);
		this.LeftComboBox.TabIndex = 39;
		this.LeftComboBox.TabStop = false;
		this.LeftComboBox.SelectedIndexChanged += new EventHandler(this.ChoiceComboBox_SelectedIndexChanged);
		// pnlOptions
		this.RightPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.RightPanel.Controls.Add(this.ExportCaptionLabel);
		this.RightPanel.Controls.Add(this.ExcludeCheckBox);
		this.RightPanel.Controls.Add(this.ReviewTextBox);
		this.RightPanel.Controls.Add(this.ReviewCaptionLabel);
		this.RightPanel.Controls.Add(this.EfficiencyTypeCombo);
		this.RightPanel.Controls.Add(this.ElectricVoltageCombo);
		this.RightPanel.Controls.Add(this.MinEfficiencyBox);
		this.RightPanel.Controls.Add(this.NoteCaptionLabel);
		this.RightPanel.Controls.Add(this.ConfigLabelThree);
		this.RightPanel.Controls.Add(this.DiameterUnitCombo);
		this.RightPanel.Controls.Add(this.ElectricFrequencyCombo);
		this.RightPanel.Controls.Add(this.DiameterToCombo);
		this.RightPanel.Controls.Add(this.DiameterFromCombo);
		this.RightPanel.Controls.Add(this.ConfigLabelTwo);
		this.RightPanel.Controls.Add(this.SpeedUnitCombo);
		this.RightPanel.Controls.Add(this.SpeedToCombo);
		this.RightPanel.Controls.Add(this.SpeedFromCombo);
		this.RightPanel.Controls.Add(this.FooterLabel);
		this.RightPanel.Controls.Add(this.TitleLabel);
		this.RightPanel.Controls.Add(this.NoteLabel);
		this.RightPanel.Controls.Add(this.ElectricPhaseCombo);
		this.RightPanel.Location = new Point(4, 97);
		this.RightPanel.Name = "pnlOptions";
		this.RightPanel.Size = new Size(314, 146);
		this.RightPanel.TabIndex = 3;
		// label6
		this.ExportCaptionLabel.AutoSize = true;
		this.ExportCaptionLabel.Location = new Point(8, 127);
		this.ExportCaptionLabel.Name = "label6";
		this.ExportCaptionLabel.Size = new Size(70, 13);
		this.ExportCaptionLabel.TabIndex = 95;
		this.ExportCaptionLabel.Text = "Control Type:";
		// chkECOnly
		this.ExcludeCheckBox.AutoSize = true;
		this.ExcludeCheckBox.ForeColor = Color.Green;
		this.ExcludeCheckBox.Location = new Point(112, 126);
		this.ExcludeCheckBox.Name = "chkECOnly";
		this.ExcludeCheckBox.Size = new Size(166, 17);
		this.ExcludeCheckBox.TabIndex = 94;
		this.ExcludeCheckBox.Text = "EC/Demand Control fans only";
		this.ExcludeCheckBox.UseVisualStyleBackColor = true;
		// txtProductCodeAdv
		this.ReviewTextBox.Location = new Point(112, 100);
		this.ReviewTextBox.Name = "txtProductCodeAdv";
		this.ReviewTextBox.Size = new Size(135, 20);
		this.ReviewTextBox.TabIndex = 67;
		// label12
		this.ReviewCaptionLabel.AutoSize = true;
		this.ReviewCaptionLabel.Location = new Point(8, 103);
		this.ReviewCaptionLabel.Name = "label12";
		this.ReviewCaptionLabel.Size = new Size(90, 13);
		this.ReviewCaptionLabel.TabIndex = 66;
		this.ReviewCaptionLabel.Text = "By Product Code:";
		// cboEfficiencyType
		this.EfficiencyTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.EfficiencyTypeCombo.FormattingEnabled = true;
		this.EfficiencyTypeCombo.Location = new Point(174, 76);
		this.EfficiencyTypeCombo.Name = "cboEfficiencyType";
		this.EfficiencyTypeCombo.Size = new Size(69, 21);
		this.EfficiencyTypeCombo.TabIndex = 65;
		this.EfficiencyTypeCombo.TabStop = false;
		// cboElectricVoltage
		this.ElectricVoltageCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ElectricVoltageCombo.FormattingEnabled = true;
		this.ElectricVoltageCombo.Location = new Point(247, 52);
		this.ElectricVoltageCombo.Name = "cboElectricVoltage";
		this.ElectricVoltageCombo.Size = new Size(60, 21);
		this.ElectricVoltageCombo.TabIndex = 53;
		this.ElectricVoltageCombo.TabStop = false;
		// txtEfficiencyMin
		this.MinEfficiencyBox.Location = new Point(112, 76);
		this.MinEfficiencyBox.Name = "txtEfficiencyMin";
		this.MinEfficiencyBox.Size = new Size(55, 20);
		this.MinEfficiencyBox.TabIndex = 10;
		// label25
		this.NoteCaptionLabel.AutoSize = true;
		this.NoteCaptionLabel.Location = new Point(8, 79);
		this.NoteCaptionLabel.Name = "label25";
		this.NoteCaptionLabel.Size = new Size(100, 13);
		this.NoteCaptionLabel.TabIndex = 63;
		this.NoteCaptionLabel.Text = "Minimum Efficiency:";
		// label21
		this.ConfigLabelThree.AutoSize = true;
		this.ConfigLabelThree.Location = new Point(172, 30);
		this.ConfigLabelThree.Name = "label21";
		this.ConfigLabelThree.Size = new Size(16, 13);
		this.ConfigLabelThree.TabIndex = 60;
		this.ConfigLabelThree.Text = "to";
		// cboDiameterUOM
		this.DiameterUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.DiameterUnitCombo.FormattingEnabled = true;
		this.DiameterUnitCombo.IsUpdating = false;
		this.DiameterUnitCombo.Location = new Point(249, 27);
		this.DiameterUnitCombo.Name = "cboDiameterUOM";
		this.DiameterUnitCombo.Size = new Size(55, 21);
		this.DiameterUnitCombo.TabIndex = 62;
		this.DiameterUnitCombo.TabStop = false;
		this.DiameterUnitCombo.SelectedIndexChanged += new EventHandler(this.DiameterUnitCombo_SelectedIndexChanged);
		// cboElectricFreq
		this.ElectricFrequencyCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ElectricFrequencyCombo.FormattingEnabled = true;
		this.ElectricFrequencyCombo.Items.AddRange(new object[] {
			"50 Hz",
			"60 Hz"});
		this.ElectricFrequencyCombo.Location = new Point(188, 52);
		this.ElectricFrequencyCombo.Name = "cboElectricFreq";
		this.ElectricFrequencyCombo.Size = new Size(55, 21);
		this.ElectricFrequencyCombo.TabIndex = 52;
		this.ElectricFrequencyCombo.TabStop = false;
		this.ElectricFrequencyCombo.SelectedIndexChanged += new EventHandler(this.SupplyFilter_SelectedIndexChanged);
		// cboDiameterTo
		this.DiameterToCombo.FormattingEnabled = true;
		this.DiameterToCombo.Location = new Point(188, 27);
		this.DiameterToCombo.Name = "cboDiameterTo";
		this.DiameterToCombo.Size = new Size(55, 21);
		this.DiameterToCombo.TabIndex = 8;
		// cboDiameterFrom
		this.DiameterFromCombo.FormattingEnabled = true;
		this.DiameterFromCombo.Location = new Point(112, 27);
		this.DiameterFromCombo.Name = "cboDiameterFrom";
		this.DiameterFromCombo.Size = new Size(55, 21);
		this.DiameterFromCombo.TabIndex = 7;
		// label19
		this.ConfigLabelTwo.AutoSize = true;
		this.ConfigLabelTwo.Location = new Point(172, 6);
		this.ConfigLabelTwo.Name = "label19";
		this.ConfigLabelTwo.Size = new Size(16, 13);
		this.ConfigLabelTwo.TabIndex = 56;
		this.ConfigLabelTwo.Text = "to";
		// cboSpeedUOM
		this.SpeedUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.SpeedUnitCombo.FormattingEnabled = true;
		this.SpeedUnitCombo.IsUpdating = false;
		this.SpeedUnitCombo.Location = new Point(249, 3);
		this.SpeedUnitCombo.Name = "cboSpeedUOM";
		this.SpeedUnitCombo.Size = new Size(55, 21);
		this.SpeedUnitCombo.TabIndex = 57;
		this.SpeedUnitCombo.TabStop = false;
		this.SpeedUnitCombo.SelectedIndexChanged += new EventHandler(this.SpeedUnitCombo_SelectedIndexChanged);
		// cboSpeedTo
		this.SpeedToCombo.FormattingEnabled = true;
		this.SpeedToCombo.Location = new Point(188, 3);
		this.SpeedToCombo.Name = "cboSpeedTo";
		this.SpeedToCombo.Size = new Size(55, 21);
		this.SpeedToCombo.TabIndex = 6;
		// cboSpeedFrom
		this.SpeedFromCombo.FormattingEnabled = true;
		this.SpeedFromCombo.Location = new Point(112, 3);
		this.SpeedFromCombo.Name = "cboSpeedFrom";
		this.SpeedFromCombo.Size = new Size(55, 21);
		this.SpeedFromCombo.TabIndex = 5;
		// label9
		this.FooterLabel.AutoSize = true;
		this.FooterLabel.Location = new Point(8, 30);
		this.FooterLabel.Name = "label9";
		this.FooterLabel.Size = new Size(73, 13);
		this.FooterLabel.TabIndex = 58;
		this.FooterLabel.Text = "Fan Diameter:";
		// label8
		this.TitleLabel.AutoSize = true;
		this.TitleLabel.Location = new Point(8, 6);
		this.TitleLabel.Name = "label8";
		this.TitleLabel.Size = new Size(62, 13);
		this.TitleLabel.TabIndex = 54;
		this.TitleLabel.Text = "Fan Speed:";
		// label7
		this.NoteLabel.AutoSize = true;
		this.NoteLabel.Location = new Point(8, 55);
		this.NoteLabel.Name = "label7";
		this.NoteLabel.Size = new Size(88, 13);
		this.NoteLabel.TabIndex = 50;
		this.NoteLabel.Text = "Electrical Supply:";
		// cboElectricPhase
		this.ElectricPhaseCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ElectricPhaseCombo.FormattingEnabled = true;
		this.ElectricPhaseCombo.Items.AddRange(new object[] {
			"Any",
			"1 Phase",
			"3 Phase"});
		this.ElectricPhaseCombo.Location = new Point(111, 52);
		this.ElectricPhaseCombo.Name = "cboElectricPhase";
		this.ElectricPhaseCombo.Size = new Size(65, 21);
		this.ElectricPhaseCombo.TabIndex = 9;
		this.ElectricPhaseCombo.SelectedIndexChanged += new EventHandler(this.SupplyFilter_SelectedIndexChanged);
		// pnlMivatraOptions
		this.ContentPanel.Controls.Add(this.ActiveCheckBox);
		this.ContentPanel.Controls.Add(this.BcaComplianceCombo);
		this.ContentPanel.Controls.Add(this.StateLabel);
		this.ContentPanel.Controls.Add(this.ConfirmCheckBox);
		this.ContentPanel.Controls.Add(this.ModeLabel);
		this.ContentPanel.Location = new Point(4, 249);
		this.ContentPanel.Name = "pnlMivatraOptions";
		this.ContentPanel.Size = new Size(314, 63);
		this.ContentPanel.TabIndex = 4;
		// chkBCACompliant
		this.ActiveCheckBox.AutoSize = true;
		this.ActiveCheckBox.Location = new Point(111, 43);
		this.ActiveCheckBox.Name = "chkBCACompliant";
		this.ActiveCheckBox.Size = new Size(144, 17);
		this.ActiveCheckBox.TabIndex = 13;
		this.ActiveCheckBox.Text = "Compliant selections only";
		this.ActiveCheckBox.UseVisualStyleBackColor = true;
		// cboBCACompliance
		this.BcaComplianceCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.BcaComplianceCombo.FormattingEnabled = true;
		this.BcaComplianceCombo.Items.AddRange(new object[] {
			"2006 - 09",
			"2010 - 12 (without Filter)",
			"2010 - 12 (with Filter)",
			"2013 - 14 (without Filter)",
			"2013 - 14 (with Filter)"});
		this.BcaComplianceCombo.Location = new Point(111, 17);
		this.BcaComplianceCombo.Name = "cboBCACompliance";
		this.BcaComplianceCombo.Size = new Size(132, 21);
		this.BcaComplianceCombo.TabIndex = 12;
		// label22
		this.StateLabel.Location = new Point(8, 20);
		this.StateLabel.Name = "label22";
		this.StateLabel.Size = new Size(97, 27);
		this.StateLabel.TabIndex = 68;
		this.StateLabel.Text = "NCC/BCA Compliance:";
		// label10
		this.ModeLabel.AutoSize = true;
		this.ModeLabel.Location = new Point(8, 0);
		this.ModeLabel.Name = "label10";
		this.ModeLabel.Size = new Size(83, 13);
		this.ModeLabel.TabIndex = 66;
		this.ModeLabel.Text = "Explosion Proof:";
		// pnlIxnoniaOptions
		this.ModelPanel.Controls.Add(this.ModelCombo);
		this.ModelPanel.Controls.Add(this.OverflowCaptionLabel);
		this.ModelPanel.Controls.Add(this.SelectionRangeCombo);
		this.ModelPanel.Controls.Add(this.OverflowLabel);
		this.ModelPanel.Location = new Point(4, 318);
		this.ModelPanel.Name = "pnlIxnoniaOptions";
		this.ModelPanel.Size = new Size(314, 48);
		this.ModelPanel.TabIndex = 69;
		this.ModelPanel.Visible = false;
		// cboSpecialMode
		this.ModelCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ModelCombo.FormattingEnabled = true;
		this.ModelCombo.Location = new Point(111, 25);
		this.ModelCombo.Name = "cboSpecialMode";
		this.ModelCombo.Size = new Size(97, 21);
		this.ModelCombo.TabIndex = 70;
		this.ModelCombo.SelectedIndexChanged += new EventHandler(this.ModelCombo_SelectedIndexChanged);
		// label32
		this.OverflowCaptionLabel.AutoSize = true;
		this.OverflowCaptionLabel.Location = new Point(8, 28);
		this.OverflowCaptionLabel.Name = "label32";
		this.OverflowCaptionLabel.Size = new Size(75, 13);
		this.OverflowCaptionLabel.TabIndex = 69;
		this.OverflowCaptionLabel.Text = "Special Mode:";
		// cboSelectionRange
		this.SelectionRangeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.SelectionRangeCombo.FormattingEnabled = true;
		this.SelectionRangeCombo.Items.AddRange(new object[] {
			"HVAC only",
			"OEM"});
		this.SelectionRangeCombo.Location = new Point(111, 0);
		this.SelectionRangeCombo.Name = "cboSelectionRange";
		this.SelectionRangeCombo.Size = new Size(97, 21);
		this.SelectionRangeCombo.TabIndex = 68;
		this.SelectionRangeCombo.SelectedIndexChanged += new EventHandler(this.OverflowComboBox_SelectedIndexChanged);
		// label18
		this.OverflowLabel.AutoSize = true;
		this.OverflowLabel.Location = new Point(8, 3);
		this.OverflowLabel.Name = "label18";
		this.OverflowLabel.Size = new Size(89, 13);
		this.OverflowLabel.TabIndex = 67;
		this.OverflowLabel.Text = "Selection Range:";
		// cpnlAirDensity
		this.StateToggle.BackColor = SystemColors.ControlLight;
		this.StateToggle.Controls.Add(this.WarningLabel);
		this.StateToggle.Controls.Add(this.AirDensityBox);
		this.StateToggle.Controls.Add(this.HumidityUnitCombo);
		this.StateToggle.Controls.Add(this.CaptionLabel);
		this.StateToggle.Controls.Add(this.HumidityBox);
		this.StateToggle.Controls.Add(this.AltitudeUnitCombo);
		this.StateToggle.Controls.Add(this.AltitudeBox);
		this.StateToggle.Controls.Add(this.TemperatureUnitCombo);
		this.StateToggle.Controls.Add(this.TemperatureBox);
		this.StateToggle.Controls.Add(this.HelpLabel);
		this.StateToggle.Controls.Add(this.DescriptionLabel);
		this.StateToggle.Controls.Add(this.ValueLabel);
		this.StateToggle.DisplayPrintButton = false;
		this.StateToggle.Dock = DockStyle.Top;
		this.StateToggle.HelpTopic = "";
		this.StateToggle.Location = new Point(4, 372);
		this.StateToggle.Name = "cpnlAirDensity";
		this.StateToggle.PanelSettingsKey = null;
		this.StateToggle.PanelTitle = "Air Density Corrections";
		this.StateToggle.Size = new Size(314, 120);
		this.StateToggle.TabIndex = 5;
		// label27
		this.WarningLabel.AutoSize = true;
		this.WarningLabel.Location = new Point(173, 100);
		this.WarningLabel.Name = "label27";
		this.WarningLabel.Size = new Size(35, 13);
		this.WarningLabel.TabIndex = 82;
		this.WarningLabel.Text = "kg/m³";
		// txtAirDensity
		this.AirDensityBox.Location = new Point(112, 97);
		this.AirDensityBox.Name = "txtAirDensity";
		this.AirDensityBox.Size = new Size(55, 20);
		this.AirDensityBox.TabIndex = 81;
		this.AirDensityBox.Text = "1.204";
		// cboHumidityUOM
		this.HumidityUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.HumidityUnitCombo.FormattingEnabled = true;
		this.HumidityUnitCombo.Items.AddRange(new object[] {
			"%"});
		this.HumidityUnitCombo.Location = new Point(173, 74);
		this.HumidityUnitCombo.Name = "cboHumidityUOM";
		this.HumidityUnitCombo.Size = new Size(56, 21);
		this.HumidityUnitCombo.TabIndex = 79;
		// label26
		this.CaptionLabel.AutoSize = true;
		this.CaptionLabel.Location = new Point(8, 100);
		this.CaptionLabel.Name = "label26";
		this.CaptionLabel.Size = new Size(60, 13);
		this.CaptionLabel.TabIndex = 80;
		this.CaptionLabel.Text = "Air Density:";
		// txtHumidity
		this.HumidityBox.DefaultText = "0";
		this.HumidityBox.Font = new Font("Microsoft Sans Serif", 8.25f);
		this.HumidityBox.Location = new Point(112, 74);
		this.HumidityBox.Name = "txtHumidity";
		this.HumidityBox.Size = new Size(55, 20);
		this.HumidityBox.TabIndex = 78;
		this.HumidityBox.Text = "0";
		this.HumidityBox.TextChanged += new EventHandler(this.DensityInput_Changed);
		// cboAltitudeUOM
		this.AltitudeUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.AltitudeUnitCombo.FormattingEnabled = true;
		this.AltitudeUnitCombo.Location = new Point(173, 51);
		this.AltitudeUnitCombo.Name = "cboAltitudeUOM";
		this.AltitudeUnitCombo.Size = new Size(56, 21);
		this.AltitudeUnitCombo.TabIndex = 76;
		this.AltitudeUnitCombo.SelectedIndexChanged += new EventHandler(this.DensityInput_Changed);
		// txtAltitude
		this.AltitudeBox.DefaultText = "0";
		this.AltitudeBox.Font = new Font("Microsoft Sans Serif", 8.25f);
		this.AltitudeBox.Location = new Point(112, 51);
		this.AltitudeBox.Name = "txtAltitude";
		this.AltitudeBox.Size = new Size(55, 20);
		this.AltitudeBox.TabIndex = 75;
		this.AltitudeBox.Text = "0";
		this.AltitudeBox.TextChanged += new EventHandler(this.DensityInput_Changed);
		// cboTemperatureUOM
		this.TemperatureUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.TemperatureUnitCombo.FormattingEnabled = true;
		this.TemperatureUnitCombo.Location = new Point(173, 28);
		this.TemperatureUnitCombo.Name = "cboTemperatureUOM";
		this.TemperatureUnitCombo.Size = new Size(56, 21);
		this.TemperatureUnitCombo.TabIndex = 73;
		// txtTemperature
		this.TemperatureBox.DefaultText = "20";
		this.TemperatureBox.Font = new Font("Microsoft Sans Serif", 8.25f);
		this.TemperatureBox.Location = new Point(112, 28);
		this.TemperatureBox.Name = "txtTemperature";
		this.TemperatureBox.Size = new Size(55, 20);
		this.TemperatureBox.TabIndex = 72;
		this.TemperatureBox.Text = "20";
		this.TemperatureBox.TextChanged += new EventHandler(this.DensityInput_Changed);
		// label5
		this.HelpLabel.AutoSize = true;
		this.HelpLabel.Location = new Point(8, 77);
		this.HelpLabel.Name = "label5";
		this.HelpLabel.Size = new Size(50, 13);
		this.HelpLabel.TabIndex = 77;
		this.HelpLabel.Text = "Humidity:";
		// label4
		this.DescriptionLabel.AutoSize = true;
		this.DescriptionLabel.Location = new Point(8, 54);
		this.DescriptionLabel.Name = "label4";
		this.DescriptionLabel.Size = new Size(45, 13);
		this.DescriptionLabel.TabIndex = 74;
		this.DescriptionLabel.Text = "Altitude:";
		// label3
		this.ValueLabel.AutoSize = true;
		this.ValueLabel.Location = new Point(8, 31);
		this.ValueLabel.Name = "label3";
		this.ValueLabel.Size = new Size(101, 13);
		this.ValueLabel.TabIndex = 71;
		this.ValueLabel.Text = "Atmospheric Temp.:";
		// cpnlSelectionLimits
		this.CommitToggle.BackColor = SystemColors.ControlLight;
		this.CommitToggle.Controls.Add(this.MinValueLabel);
		this.CommitToggle.Controls.Add(this.MaxValueLabel);
		this.CommitToggle.Controls.Add(this.ToleranceMaxBox);
		this.CommitToggle.Controls.Add(this.ToleranceMinBox);
		this.CommitToggle.Controls.Add(this.TagLabel);
		this.CommitToggle.Controls.Add(this.FilterModeCombo);
		this.CommitToggle.Controls.Add(this.InfoLabel);
		this.CommitToggle.Controls.Add(this.EnabledCheckBox);
		this.CommitToggle.DisplayPrintButton = false;
		this.CommitToggle.Dock = DockStyle.Top;
		this.CommitToggle.HelpTopic = "";
		this.CommitToggle.Location = new Point(4, 498);
		this.CommitToggle.Name = "cpnlSelectionLimits";
		this.CommitToggle.PanelSettingsKey = null;
		this.CommitToggle.PanelTitle = "Selection Limits";
		this.CommitToggle.Size = new Size(314, 94);
		this.CommitToggle.TabIndex = 6;
		// label55
		this.MinValueLabel.AutoSize = true;
		this.MinValueLabel.Location = new Point(232, 53);
		this.MinValueLabel.Name = "label55";
		this.MinValueLabel.Size = new Size(15, 13);
		this.MinValueLabel.TabIndex = 89;
		this.MinValueLabel.Text = "%";
		// label54
		this.MaxValueLabel.AutoSize = true;
		this.MaxValueLabel.Location = new Point(156, 53);
		this.MaxValueLabel.Name = "label54";
		this.MaxValueLabel.Size = new Size(27, 13);
		this.MaxValueLabel.TabIndex = 87;
		this.MaxValueLabel.Text = "% to";
		// txtToleranceMax
		this.ToleranceMaxBox.Location = new Point(188, 50);
		this.ToleranceMaxBox.Name = "txtToleranceMax";
		this.ToleranceMaxBox.Size = new Size(40, 20);
		this.ToleranceMaxBox.TabIndex = 88;
		this.ToleranceMaxBox.Text = "120";
		// txtToleranceMin
		this.ToleranceMinBox.Location = new Point(113, 50);
		this.ToleranceMinBox.Name = "txtToleranceMin";
		this.ToleranceMinBox.Size = new Size(40, 20);
		this.ToleranceMinBox.TabIndex = 86;
		this.ToleranceMinBox.Text = "100";
		// label24
		this.TagLabel.AutoSize = true;
		this.TagLabel.Location = new Point(9, 53);
		this.TagLabel.Name = "label24";
		this.TagLabel.Size = new Size(83, 13);
		this.TagLabel.TabIndex = 85;
		this.TagLabel.Text = "Duty Tolerance:";
		// cboFilterMode
		this.FilterModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.FilterModeCombo.FormattingEnabled = true;
		this.FilterModeCombo.Items.AddRange(new object[] {
			"All valid selections",
			"All safe selections",
			"Only ideal selections"});
		this.FilterModeCombo.Location = new Point(113, 25);
		this.FilterModeCombo.Name = "cboFilterMode";
		this.FilterModeCombo.Size = new Size(168, 21);
		this.FilterModeCombo.TabIndex = 84;
		// label23
		this.InfoLabel.AutoSize = true;
		this.InfoLabel.Location = new Point(8, 28);
		this.InfoLabel.Name = "label23";
		this.InfoLabel.Size = new Size(62, 13);
		this.InfoLabel.TabIndex = 83;
		this.InfoLabel.Text = "Filter Mode:";
		// chkIncObsolete
		this.EnabledCheckBox.AutoSize = true;
		this.EnabledCheckBox.Location = new Point(116, 74);
		this.EnabledCheckBox.Name = "chkIncObsolete";
		this.EnabledCheckBox.Size = new Size(151, 17);
		this.EnabledCheckBox.TabIndex = 90;
		this.EnabledCheckBox.Text = "Include Obsolete Products";
		this.EnabledCheckBox.UseVisualStyleBackColor = true;
		// cpnlSoundLevel
		this.ModePanel.BackColor = SystemColors.ControlLight;
		this.ModePanel.Controls.Add(this.DistanceUnitCombo);
		this.ModePanel.Controls.Add(this.TargetToleranceBox);
		this.ModePanel.Controls.Add(this.LayoutTable);
		this.ModePanel.Controls.Add(this.SoundDistanceBox);
		this.ModePanel.Controls.Add(this.OwnerLabel);
		this.ModePanel.Controls.Add(this.MaxSoundBox);
		this.ModePanel.Controls.Add(this.RowLabelThree);
		this.ModePanel.Controls.Add(this.ElevationLabel);
		this.ModePanel.Controls.Add(this.MotorCapacityLabel);
		this.ModePanel.DisplayPrintButton = false;
		this.ModePanel.Dock = DockStyle.Top;
		this.ModePanel.HelpTopic = "";
		this.ModePanel.Location = new Point(4, 598);
		this.ModePanel.Name = "cpnlSoundLevel";
		this.ModePanel.PanelSettingsKey = null;
		this.ModePanel.PanelTitle = "Sound Level Requirements";
		this.ModePanel.Size = new Size(314, 118);
		this.ModePanel.TabIndex = 13;
		// cboDistanceUOM
		this.DistanceUnitCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.DistanceUnitCombo.FormattingEnabled = true;
		this.DistanceUnitCombo.Location = new Point(248, 24);
		this.DistanceUnitCombo.Name = "cboDistanceUOM";
		this.DistanceUnitCombo.Size = new Size(56, 21);
		this.DistanceUnitCombo.TabIndex = 95;
		// txtTargetTol
		this.TargetToleranceBox.Location = new Point(112, 95);
		this.TargetToleranceBox.Name = "txtTargetTol";
		this.TargetToleranceBox.Size = new Size(41, 20);
		this.TargetToleranceBox.TabIndex = 98;
		// tableLayoutPanel1
		this.LayoutTable.ColumnCount = 8;
		this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
		this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
		this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
		this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
		this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
		this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
		this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
		this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.5f));
		this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
		this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
		this.LayoutTable.Controls.Add(this.ExtraTextBoxTwo, 7, 1);
		this.LayoutTable.Controls.Add(this.ExtraTextBoxThree, 6, 1);
		this.LayoutTable.Controls.Add(this.ExtraTextBoxFour, 5, 1);
		this.LayoutTable.Controls.Add(this.ExtraTextBoxFive, 4, 1);
		this.LayoutTable.Controls.Add(this.ExtraTextBoxSix, 3, 1);
		this.LayoutTable.Controls.Add(this.ExtraTextBoxSeven, 2, 1);
		this.LayoutTable.Controls.Add(this.ExtraTextBoxEight, 1, 1);
		this.LayoutTable.Controls.Add(this.ExtraTextBoxNine, 0, 1);
		this.LayoutTable.Controls.Add(this.DiameterLabel, 7, 0);
		this.LayoutTable.Controls.Add(this.CountLabel, 6, 0);
		this.LayoutTable.Controls.Add(this.GridLabelThree, 5, 0);
		this.LayoutTable.Controls.Add(this.GridLabelFour, 4, 0);
		this.LayoutTable.Controls.Add(this.GridLabelFive, 3, 0);
		this.LayoutTable.Controls.Add(this.GridLabelSix, 2, 0);
		this.LayoutTable.Controls.Add(this.GridLabelSeven, 1, 0);
		this.LayoutTable.Controls.Add(this.GridLabelEight, 0, 0);
		this.LayoutTable.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
		this.LayoutTable.Location = new Point(85, 47);
		this.LayoutTable.Margin = new Padding(0, 50, 0, 0);
		this.LayoutTable.Name = "tableLayoutPanel1";
		this.LayoutTable.RowCount = 2;
		this.LayoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
		this.LayoutTable.RowStyles.Add(new RowStyle(SizeType.Percent, 50f));
		this.LayoutTable.Size = new Size(225, 45);
		this.LayoutTable.TabIndex = 15;
		// txtTarget8k
		this.ExtraTextBoxTwo.Location = new Point(199, 25);
		this.ExtraTextBoxTwo.Name = "txtTarget8k";
		this.ExtraTextBoxTwo.Size = new Size(23, 20);
		this.ExtraTextBoxTwo.TabIndex = 16;
		this.ExtraTextBoxTwo.Enter += new EventHandler(this.SelectAllText);
		// txtTarget4k
		this.ExtraTextBoxThree.Location = new Point(171, 25);
		this.ExtraTextBoxThree.Name = "txtTarget4k";
		this.ExtraTextBoxThree.Size = new Size(22, 20);
		this.ExtraTextBoxThree.TabIndex = 15;
		this.ExtraTextBoxThree.Enter += new EventHandler(this.SelectAllText);
		// txtTarget2k
		this.ExtraTextBoxFour.Location = new Point(143, 25);
		this.ExtraTextBoxFour.Name = "txtTarget2k";
		this.ExtraTextBoxFour.Size = new Size(22, 20);
		this.ExtraTextBoxFour.TabIndex = 14;
		this.ExtraTextBoxFour.Enter += new EventHandler(this.SelectAllText);
		// txtTarget1k
		this.ExtraTextBoxFive.Location = new Point(115, 25);
		this.ExtraTextBoxFive.Name = "txtTarget1k";
		this.ExtraTextBoxFive.Size = new Size(22, 20);
		this.ExtraTextBoxFive.TabIndex = 13;
		this.ExtraTextBoxFive.Enter += new EventHandler(this.SelectAllText);
		// txtTarget500
		this.ExtraTextBoxSix.Location = new Point(87, 25);
		this.ExtraTextBoxSix.Name = "txtTarget500";
		this.ExtraTextBoxSix.Size = new Size(22, 20);
		this.ExtraTextBoxSix.TabIndex = 12;
		this.ExtraTextBoxSix.Enter += new EventHandler(this.SelectAllText);
		// txtTarget250
		this.ExtraTextBoxSeven.Location = new Point(59, 25);
		this.ExtraTextBoxSeven.Name = "txtTarget250";
		this.ExtraTextBoxSeven.Size = new Size(22, 20);
		this.ExtraTextBoxSeven.TabIndex = 11;
		this.ExtraTextBoxSeven.Enter += new EventHandler(this.SelectAllText);
		// txtTarget125
		this.ExtraTextBoxEight.Location = new Point(31, 25);
		this.ExtraTextBoxEight.Name = "txtTarget125";
		this.ExtraTextBoxEight.Size = new Size(22, 20);
		this.ExtraTextBoxEight.TabIndex = 10;
		this.ExtraTextBoxEight.Enter += new EventHandler(this.SelectAllText);
		// txtTarget63
		this.ExtraTextBoxNine.Location = new Point(3, 25);
		this.ExtraTextBoxNine.Name = "txtTarget63";
		this.ExtraTextBoxNine.Size = new Size(22, 20);
		this.ExtraTextBoxNine.TabIndex = 9;
		this.ExtraTextBoxNine.Enter += new EventHandler(this.SelectAllText);
		// label34
		this.DiameterLabel.AutoSize = true;
		this.DiameterLabel.BackColor = Color.White;
		this.DiameterLabel.BorderStyle = BorderStyle.FixedSingle;
		this.DiameterLabel.Dock = DockStyle.Fill;
		this.DiameterLabel.Location = new Point(198, 2);
		this.DiameterLabel.Margin = new Padding(2);
		this.DiameterLabel.Name = "label34";
		this.DiameterLabel.Size = new Size(25, 18);
		this.DiameterLabel.TabIndex = 8;
		this.DiameterLabel.Text = "8k";
		this.DiameterLabel.TextAlign = ContentAlignment.MiddleCenter;
		// label35
		this.CountLabel.AutoSize = true;
		this.CountLabel.BackColor = Color.White;
		this.CountLabel.BorderStyle = BorderStyle.FixedSingle;
		this.CountLabel.Dock = DockStyle.Fill;
		this.CountLabel.Location = new Point(170, 2);
		this.CountLabel.Margin = new Padding(2);
		this.CountLabel.Name = "label35";
		this.CountLabel.Size = new Size(24, 18);
		this.CountLabel.TabIndex = 7;
		this.CountLabel.Text = "4k";
		this.CountLabel.TextAlign = ContentAlignment.MiddleCenter;
		// label36
		this.GridLabelThree.AutoSize = true;
		this.GridLabelThree.BackColor = Color.White;
		this.GridLabelThree.BorderStyle = BorderStyle.FixedSingle;
		this.GridLabelThree.Dock = DockStyle.Fill;
		this.GridLabelThree.Location = new Point(142, 2);
		this.GridLabelThree.Margin = new Padding(2);
		this.GridLabelThree.Name = "label36";
		this.GridLabelThree.Size = new Size(24, 18);
		this.GridLabelThree.TabIndex = 6;
		this.GridLabelThree.Text = "2k";
		this.GridLabelThree.TextAlign = ContentAlignment.MiddleCenter;
		// label37
		this.GridLabelFour.AutoSize = true;
		this.GridLabelFour.BackColor = Color.White;
		this.GridLabelFour.BorderStyle = BorderStyle.FixedSingle;
		this.GridLabelFour.Dock = DockStyle.Fill;
		this.GridLabelFour.Location = new Point(114, 2);
		this.GridLabelFour.Margin = new Padding(2);
		this.GridLabelFour.Name = "label37";
		this.GridLabelFour.Size = new Size(24, 18);
		this.GridLabelFour.TabIndex = 5;
		this.GridLabelFour.Text = "1k";
		this.GridLabelFour.TextAlign = ContentAlignment.MiddleCenter;
		// label38
		this.GridLabelFive.AutoSize = true;
		this.GridLabelFive.BackColor = Color.White;
		this.GridLabelFive.BorderStyle = BorderStyle.FixedSingle;
		this.GridLabelFive.Dock = DockStyle.Fill;
		this.GridLabelFive.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		this.GridLabelFive.Location = new Point(86, 2);
		this.GridLabelFive.Margin = new Padding(2);
		this.GridLabelFive.Name = "label38";
		this.GridLabelFive.Size = new Size(24, 18);
		this.GridLabelFive.TabIndex = 4;
		this.GridLabelFive.Text = "500";
		this.GridLabelFive.TextAlign = ContentAlignment.MiddleCenter;
		// label39
		this.GridLabelSix.AutoSize = true;
		this.GridLabelSix.BackColor = Color.White;
		this.GridLabelSix.BorderStyle = BorderStyle.FixedSingle;
		this.GridLabelSix.Dock = DockStyle.Fill;
		this.GridLabelSix.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		this.GridLabelSix.Location = new Point(58, 2);
		this.GridLabelSix.Margin = new Padding(2);
		this.GridLabelSix.Name = "label39";
		this.GridLabelSix.Size = new Size(24, 18);
		this.GridLabelSix.TabIndex = 3;
		this.GridLabelSix.Text = "250";
		this.GridLabelSix.TextAlign = ContentAlignment.MiddleCenter;
		// label40
		this.GridLabelSeven.AutoSize = true;
		this.GridLabelSeven.BackColor = Color.White;
		this.GridLabelSeven.BorderStyle = BorderStyle.FixedSingle;
		this.GridLabelSeven.Dock = DockStyle.Fill;
		this.GridLabelSeven.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
		this.GridLabelSeven.Location = new Point(30, 2);
		this.GridLabelSeven.Margin = new Padding(2);
		this.GridLabelSeven.Name = "label40";
		this.GridLabelSeven.Size = new Size(24, 18);
		this.GridLabelSeven.TabIndex = 2;
		this.GridLabelSeven.Text = "125";
		this.GridLabelSeven.TextAlign = ContentAlignment.MiddleCenter;
		// label41
		this.GridLabelEight.AutoSize = true;
		this.GridLabelEight.BackColor = Color.White;
		this.GridLabelEight.BorderStyle = BorderStyle.FixedSingle;
		this.GridLabelEight.Dock = DockStyle.Fill;
		this.GridLabelEight.Location = new Point(2, 2);
		this.GridLabelEight.Margin = new Padding(2);
		this.GridLabelEight.Name = "label41";
		this.GridLabelEight.Size = new Size(24, 18);
		this.GridLabelEight.TabIndex = 1;
		this.GridLabelEight.Text = "63";
		this.GridLabelEight.TextAlign = ContentAlignment.MiddleCenter;
		// txtSoundDistance
		this.SoundDistanceBox.DefaultText = "3";
		this.SoundDistanceBox.Font = new Font("Microsoft Sans Serif", 8.25f);
		this.SoundDistanceBox.Location = new Point(215, 25);
		this.SoundDistanceBox.Name = "txtSoundDistance";
		this.SoundDistanceBox.Size = new Size(28, 20);
		this.SoundDistanceBox.TabIndex = 94;
		this.SoundDistanceBox.Text = "3";
		// label31
		this.OwnerLabel.AutoSize = true;
		this.OwnerLabel.Location = new Point(170, 28);
		this.OwnerLabel.Name = "label31";
		this.OwnerLabel.Size = new Size(47, 13);
		this.OwnerLabel.TabIndex = 93;
		this.OwnerLabel.Text = "dB(A) @";
		// txtSoundMax
		this.MaxSoundBox.Location = new Point(126, 25);
		this.MaxSoundBox.Name = "txtSoundMax";
		this.MaxSoundBox.Size = new Size(41, 20);
		this.MaxSoundBox.TabIndex = 92;
		// label30
		this.RowLabelThree.AutoSize = true;
		this.RowLabelThree.Location = new Point(3, 28);
		this.RowLabelThree.Name = "label30";
		this.RowLabelThree.Size = new Size(117, 13);
		this.RowLabelThree.TabIndex = 91;
		this.RowLabelThree.Text = "Maximum Sound Level:";
		// label29
		this.ElevationLabel.Location = new Point(3, 47);
		this.ElevationLabel.Name = "label29";
		this.ElevationLabel.Size = new Size(74, 26);
		this.ElevationLabel.TabIndex = 96;
		this.ElevationLabel.Text = "Target Inlet Sound Power:";
		// label28
		this.MotorCapacityLabel.AutoSize = true;
		this.MotorCapacityLabel.Location = new Point(3, 95);
		this.MotorCapacityLabel.Name = "label28";
		this.MotorCapacityLabel.Size = new Size(58, 13);
		this.MotorCapacityLabel.TabIndex = 97;
		this.MotorCapacityLabel.Text = "Tolerance:";
		// cpnlAdjPitch
		this.SettingsToggle.BackColor = SystemColors.ControlLight;
		this.SettingsToggle.Controls.Add(this.IncludeCheckBox);
		this.SettingsToggle.Controls.Add(this.ExportHintLabel);
		this.SettingsToggle.Controls.Add(this.AdditionalMotorBox);
		this.SettingsToggle.Controls.Add(this.ExportNoteLabel);
		this.SettingsToggle.Controls.Add(this.InstallationBox);
		this.SettingsToggle.Controls.Add(this.AutoSaveCheckBox);
		this.SettingsToggle.Controls.Add(this.TargetLabel);
		this.SettingsToggle.Controls.Add(this.MotorSpeedBox);
		this.SettingsToggle.Controls.Add(this.ProfileLabel);
		this.SettingsToggle.Controls.Add(this.ImpellerBox);
		this.SettingsToggle.Controls.Add(this.MotorTypeCombo);
		this.SettingsToggle.Controls.Add(this.ImpellerTypeBox);
		this.SettingsToggle.Controls.Add(this.MotorTypeLabel);
		this.SettingsToggle.DisplayPrintButton = false;
		this.SettingsToggle.Dock = DockStyle.Top;
		this.SettingsToggle.HelpTopic = "::/source/fan/fan-adjpitch.htm";
		this.SettingsToggle.Location = new Point(4, 722);
		this.SettingsToggle.Name = "cpnlAdjPitch";
		this.SettingsToggle.PanelSettingsKey = null;
		this.SettingsToggle.PanelTitle = "Adjustable Pitch Options";
		this.SettingsToggle.Size = new Size(314, 182);
		this.SettingsToggle.TabIndex = 7;
		// chkUseAirStream
		this.IncludeCheckBox.AutoSize = true;
		this.IncludeCheckBox.Checked = true;
		this.IncludeCheckBox.CheckState = CheckState.Checked;
		this.IncludeCheckBox.Location = new Point(41, 157);
		this.IncludeCheckBox.Name = "chkUseAirStream";
		this.IncludeCheckBox.Size = new Size(234, 17);
		this.IncludeCheckBox.TabIndex = 114;
		this.IncludeCheckBox.Text = "Use motor Air Stream rating (when available)";
		this.IncludeCheckBox.UseVisualStyleBackColor = true;
		// label61
		this.ExportHintLabel.AutoSize = true;
		this.ExportHintLabel.Location = new Point(185, 134);
		this.ExportHintLabel.Name = "label61";
		this.ExportHintLabel.Size = new Size(15, 13);
		this.ExportHintLabel.TabIndex = 113;
		this.ExportHintLabel.Text = "%";
		// txtMotorAdditional
		this.AdditionalMotorBox.Location = new Point(140, 131);
		this.AdditionalMotorBox.Name = "txtMotorAdditional";
		this.AdditionalMotorBox.Size = new Size(41, 20);
		this.AdditionalMotorBox.TabIndex = 112;
		// label60
		this.ExportNoteLabel.AutoSize = true;
		this.ExportNoteLabel.Location = new Point(4, 134);
		this.ExportNoteLabel.Name = "label60";
		this.ExportNoteLabel.Size = new Size(130, 13);
		this.ExportNoteLabel.TabIndex = 111;
		this.ExportNoteLabel.Text = "Additional Motor Capacity:";
		// cboInstallation
		this.InstallationBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.InstallationBox.FormattingEnabled = true;
		this.InstallationBox.Items.AddRange(new object[] {
			"Default for fan",
			"A - Free Inlet/Free Outlet",
			"B - Free Inlet/Ducted Outlet",
			"C - Ducted Inlet/Free Outlet",
			"D - Ducted Inlet/Ducted Outlet"});
		this.InstallationBox.Location = new Point(112, 25);
		this.InstallationBox.Name = "cboInstallation";
		this.InstallationBox.Size = new Size(194, 21);
		this.InstallationBox.TabIndex = 100;
		this.FieldToolTip.SetToolTip(this.InstallationBox, "Default will use the installation type most commonly associated with the fan");
		// chkWindmilling
		this.AutoSaveCheckBox.AutoSize = true;
		this.AutoSaveCheckBox.Location = new Point(41, 50);
		this.AutoSaveCheckBox.Name = "chkWindmilling";
		this.AutoSaveCheckBox.Size = new Size(126, 17);
		this.AutoSaveCheckBox.TabIndex = 101;
		this.AutoSaveCheckBox.Text = "Calculate Windmilling";
		this.AutoSaveCheckBox.UseVisualStyleBackColor = true;
		// label46
		this.TargetLabel.AutoSize = true;
		this.TargetLabel.Location = new Point(3, 28);
		this.TargetLabel.Name = "label46";
		this.TargetLabel.Size = new Size(87, 13);
		this.TargetLabel.TabIndex = 99;
		this.TargetLabel.Text = "Installation Type:";
		// cboMotorSpeeds
		this.MotorSpeedBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.MotorSpeedBox.FormattingEnabled = true;
		this.MotorSpeedBox.Location = new Point(200, 99);
		this.MotorSpeedBox.Name = "cboMotorSpeeds";
		this.MotorSpeedBox.Size = new Size(106, 21);
		this.MotorSpeedBox.TabIndex = 110;
		// label47
		this.ProfileLabel.AutoSize = true;
		this.ProfileLabel.Location = new Point(3, 102);
		this.ProfileLabel.Name = "label47";
		this.ProfileLabel.Size = new Size(66, 26);
		this.ProfileLabel.TabIndex = 108;
		this.ProfileLabel.Text = "Motor Type/\r\nSpeeds:";
		// cboImpMaterial
		this.ImpellerBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ImpellerBox.FormattingEnabled = true;
		this.ImpellerBox.Location = new Point(199, 75);
		this.ImpellerBox.Name = "cboImpMaterial";
		this.ImpellerBox.Size = new Size(107, 21);
		this.ImpellerBox.TabIndex = 107;
		// cboMotorType
		this.MotorTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.MotorTypeCombo.FormattingEnabled = true;
		this.MotorTypeCombo.IsUpdating = false;
		this.MotorTypeCombo.Location = new Point(85, 99);
		this.MotorTypeCombo.Name = "cboMotorType";
		this.MotorTypeCombo.Size = new Size(109, 21);
		this.MotorTypeCombo.TabIndex = 109;
		this.MotorTypeCombo.SelectedIndexChanged += new EventHandler(this.MotorTypeCombo_SelectedIndexChanged);
		// cboImpellerType
		this.ImpellerTypeBox.DropDownStyle = ComboBoxStyle.DropDownList;
		this.ImpellerTypeBox.FormattingEnabled = true;
		this.ImpellerTypeBox.Location = new Point(85, 75);
		this.ImpellerTypeBox.Name = "cboImpellerType";
		this.ImpellerTypeBox.Size = new Size(109, 21);
		this.ImpellerTypeBox.TabIndex = 106;
		this.ImpellerTypeBox.SelectedIndexChanged += new EventHandler(this.ImpellerTypeBox_SelectedIndexChanged);
		// label44
		this.MotorTypeLabel.AutoSize = true;
		this.MotorTypeLabel.Location = new Point(4, 70);
		this.MotorTypeLabel.Name = "label44";
		this.MotorTypeLabel.Size = new Size(75, 26);
		this.MotorTypeLabel.TabIndex = 105;
		this.MotorTypeLabel.Text = "Impeller Type/\r\nMaterial:";
		// cpnlCentrif
		this.AutoSaveToggle.BackColor = SystemColors.ControlLight;
		this.AutoSaveToggle.Controls.Add(this.ShowHiddenCheckBox);
		this.AutoSaveToggle.DisplayPrintButton = false;
		this.AutoSaveToggle.Dock = DockStyle.Top;
		this.AutoSaveToggle.HelpTopic = "";
		this.AutoSaveToggle.Location = new Point(4, 910);
		this.AutoSaveToggle.Name = "cpnlCentrif";
		this.AutoSaveToggle.PanelSettingsKey = null;
		this.AutoSaveToggle.PanelTitle = "Centrifugal Blower Options";
		this.AutoSaveToggle.Size = new Size(314, 46);
		this.AutoSaveToggle.TabIndex = 8;
		this.AutoSaveToggle.Visible = false;
		// chkCentrif110
		this.ShowHiddenCheckBox.AutoSize = true;
		this.ShowHiddenCheckBox.Location = new Point(112, 27);
		this.ShowHiddenCheckBox.Name = "chkCentrif110";
		this.ShowHiddenCheckBox.Size = new Size(128, 17);
		this.ShowHiddenCheckBox.TabIndex = 112;
		this.ShowHiddenCheckBox.Text = "Select for 110% width";
		this.ShowHiddenCheckBox.UseVisualStyleBackColor = true;
		// cpnlSilencers
		this.ExportToggle.BackColor = SystemColors.ControlLight;
		this.ExportToggle.Controls.Add(this.ExcludeCheckedList);
		this.ExportToggle.Controls.Add(this.IncludeLabel);
		this.ExportToggle.Controls.Add(this.IncludeCheckedList);
		this.ExportToggle.Controls.Add(this.ExcludeLabel);
		this.ExportToggle.DisplayPrintButton = false;
		this.ExportToggle.Dock = DockStyle.Top;
		this.ExportToggle.HelpTopic = "";
		this.ExportToggle.Location = new Point(4, 962);
		this.ExportToggle.Name = "cpnlSilencers";
		this.ExportToggle.PanelSettingsKey = null;
		this.ExportToggle.PanelTitle = "Silencers";
		this.ExportToggle.Size = new Size(314, 165);
		this.ExportToggle.TabIndex = 71;
		// clstSilencerOutlet
		this.ExcludeCheckedList.CheckOnClick = true;
		this.ExcludeCheckedList.FormattingEnabled = true;
		this.ExcludeCheckedList.Location = new Point(112, 94);
		this.ExcludeCheckedList.Name = "clstSilencerOutlet";
		this.ExcludeCheckedList.Size = new Size(168, 64);
		this.ExcludeCheckedList.TabIndex = 115;
		// label63
		this.IncludeLabel.AutoSize = true;
		this.IncludeLabel.Location = new Point(4, 98);
		this.IncludeLabel.Name = "label63";
		this.IncludeLabel.Size = new Size(62, 13);
		this.IncludeLabel.TabIndex = 116;
		this.IncludeLabel.Text = "Outlet Side:";
		// clstSilencerInlet
		this.IncludeCheckedList.CheckOnClick = true;
		this.IncludeCheckedList.FormattingEnabled = true;
		this.IncludeCheckedList.Location = new Point(112, 24);
		this.IncludeCheckedList.Name = "clstSilencerInlet";
		this.IncludeCheckedList.Size = new Size(168, 64);
		this.IncludeCheckedList.TabIndex = 113;
		// label62
		this.ExcludeLabel.AutoSize = true;
		this.ExcludeLabel.Location = new Point(4, 28);
		this.ExcludeLabel.Name = "label62";
		this.ExcludeLabel.Size = new Size(54, 13);
		this.ExcludeLabel.TabIndex = 114;
		this.ExcludeLabel.Text = "Inlet Side:";
		// cpnlAncillaries
		this.RangeToggle.BackColor = SystemColors.ControlLight;
		this.RangeToggle.Controls.Add(this.AncillaryList);
		this.RangeToggle.DisplayPrintButton = false;
		this.RangeToggle.Dock = DockStyle.Top;
		this.RangeToggle.HelpTopic = "";
		this.RangeToggle.Location = new Point(4, 1133);
		this.RangeToggle.Name = "cpnlAncillaries";
		this.RangeToggle.PanelSettingsKey = null;
		this.RangeToggle.PanelTitle = "Ancillaries";
		this.RangeToggle.Size = new Size(314, 122);
		this.RangeToggle.TabIndex = 9;
		// lstAncillaries
		this.AncillaryList.CheckOnClick = true;
		this.AncillaryList.FormattingEnabled = true;
		this.AncillaryList.Location = new Point(112, 24);
		this.AncillaryList.Name = "lstAncillaries";
		this.AncillaryList.Size = new Size(168, 94);
		this.AncillaryList.TabIndex = 113;
		this.AncillaryList.ItemCheck += new ItemCheckEventHandler(this.AncillaryList_ItemCheck);
		// cpnlVariableSpeed
		this.ShowHiddenToggle.BackColor = SystemColors.ControlLight;
		this.ShowHiddenToggle.Controls.Add(this.FilterLabel);
		this.ShowHiddenToggle.Controls.Add(this.ThemeLabel);
		this.ShowHiddenToggle.Controls.Add(this.ThemeHintLabel);
		this.ShowHiddenToggle.Controls.Add(this.MinValueTextBox);
		this.ShowHiddenToggle.Controls.Add(this.MaxValueTextBox);
		this.ShowHiddenToggle.Controls.Add(this.SelectionModeCombo);
		this.ShowHiddenToggle.Controls.Add(this.SortLabel);
		this.ShowHiddenToggle.Controls.Add(this.GroupLabel);
		this.ShowHiddenToggle.DisplayPrintButton = false;
		this.ShowHiddenToggle.Dock = DockStyle.Top;
		this.ShowHiddenToggle.HelpTopic = "";
		this.ShowHiddenToggle.Location = new Point(4, 1261);
		this.ShowHiddenToggle.Name = "cpnlVariableSpeed";
		this.ShowHiddenToggle.PanelSettingsKey = null;
		this.ShowHiddenToggle.PanelTitle = "Variable Speed (VSD)/Belt Drive Selection";
		this.ShowHiddenToggle.Size = new Size(314, 78);
		this.ShowHiddenToggle.TabIndex = 10;
		// label45
		this.FilterLabel.AutoSize = true;
		this.FilterLabel.Location = new Point(180, 53);
		this.FilterLabel.Name = "label45";
		this.FilterLabel.Size = new Size(51, 13);
		this.FilterLabel.TabIndex = 119;
		this.FilterLabel.Text = "Pressure:";
		// lblPressureUOMLow
		this.ThemeLabel.AutoSize = true;
		this.ThemeLabel.Location = new Point(272, 53);
		this.ThemeLabel.Name = "lblPressureUOMLow";
		this.ThemeLabel.Size = new Size(40, 13);
		this.ThemeLabel.TabIndex = 121;
		this.ThemeLabel.Text = "{UOM}";
		// lblAirflowUOMLow
		this.ThemeHintLabel.AutoSize = true;
		this.ThemeHintLabel.Location = new Point(154, 53);
		this.ThemeHintLabel.Name = "lblAirflowUOMLow";
		this.ThemeHintLabel.Size = new Size(40, 13);
		this.ThemeHintLabel.TabIndex = 27;
		this.ThemeHintLabel.Text = "{UOM}";
		// txtPressureLow
		this.MinValueTextBox.Location = new Point(235, 50);
		this.MinValueTextBox.Name = "txtPressureLow";
		this.MinValueTextBox.Size = new Size(36, 20);
		this.MinValueTextBox.TabIndex = 120;
		// txtAirflowLow
		this.MaxValueTextBox.Location = new Point(112, 50);
		this.MaxValueTextBox.Name = "txtAirflowLow";
		this.MaxValueTextBox.Size = new Size(41, 20);
		this.MaxValueTextBox.TabIndex = 117;
		// cboSelectionMode
		this.SelectionModeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
		this.SelectionModeCombo.FormattingEnabled = true;
		this.SelectionModeCombo.Location = new Point(112, 25);
		this.SelectionModeCombo.Name = "cboSelectionMode";
		this.SelectionModeCombo.Size = new Size(188, 21);
		this.SelectionModeCombo.TabIndex = 115;
		// label48
		this.SortLabel.AutoSize = true;
		this.SortLabel.Location = new Point(4, 53);
		this.SortLabel.Name = "label48";
		this.SortLabel.Size = new Size(104, 13);
		this.SortLabel.TabIndex = 116;
		this.SortLabel.Text = "Low Speed Air Flow:";
		// label49
		this.GroupLabel.AutoSize = true;
		this.GroupLabel.Location = new Point(3, 28);
		this.GroupLabel.Name = "label49";
		this.GroupLabel.Size = new Size(84, 13);
		this.GroupLabel.TabIndex = 114;
		this.GroupLabel.Text = "Selection Mode:";
		// cpnlAdjustments
		this.OverflowToggle.BackColor = SystemColors.ControlLight;
		this.OverflowToggle.Controls.Add(this.ExportNameTextBox);
		this.OverflowToggle.Controls.Add(this.ExportNameLabel);
		this.OverflowToggle.Controls.Add(this.ExportFormatTextBox);
		this.OverflowToggle.Controls.Add(this.ExportFormatLabel);
		this.OverflowToggle.Controls.Add(this.ExportPathTextBox);
		this.OverflowToggle.Controls.Add(this.ExportPathLabel);
		this.OverflowToggle.DisplayPrintButton = false;
		this.OverflowToggle.Dock = DockStyle.Top;
		this.OverflowToggle.HelpTopic = "";
		this.OverflowToggle.Location = new Point(4, 1345);
		this.OverflowToggle.Name = "cpnlAdjustments";
		this.OverflowToggle.PanelSettingsKey = null;
		this.OverflowToggle.PanelTitle = "Curve Adjustments";
		this.OverflowToggle.Size = new Size(314, 46);
		this.OverflowToggle.TabIndex = 70;
		this.OverflowToggle.Visible = false;
		// txtAdjPower
		this.ExportNameTextBox.Location = new Point(265, 23);
		this.ExportNameTextBox.Name = "txtAdjPower";
		this.ExportNameTextBox.Size = new Size(35, 20);
		this.ExportNameTextBox.TabIndex = 6;
		this.ExportNameTextBox.Text = "1";
		// label59
		this.ExportNameLabel.AutoSize = true;
		this.ExportNameLabel.Location = new Point(221, 26);
		this.ExportNameLabel.Name = "label59";
		this.ExportNameLabel.Size = new Size(40, 13);
		this.ExportNameLabel.TabIndex = 7;
		this.ExportNameLabel.Text = "Power:";
		// txtAdjPressure
		this.ExportFormatTextBox.Location = new Point(166, 23);
		this.ExportFormatTextBox.Name = "txtAdjPressure";
		this.ExportFormatTextBox.Size = new Size(35, 20);
		this.ExportFormatTextBox.TabIndex = 4;
		this.ExportFormatTextBox.Text = "1";
		// label58
		this.ExportFormatLabel.AutoSize = true;
		this.ExportFormatLabel.Location = new Point(115, 26);
		this.ExportFormatLabel.Name = "label58";
		this.ExportFormatLabel.Size = new Size(51, 13);
		this.ExportFormatLabel.TabIndex = 5;
		this.ExportFormatLabel.Text = "Pressure:";
		// txtAdjAirFlow
		this.ExportPathTextBox.Location = new Point(65, 23);
		this.ExportPathTextBox.Name = "txtAdjAirFlow";
		this.ExportPathTextBox.Size = new Size(35, 20);
		this.ExportPathTextBox.TabIndex = 2;
		this.ExportPathTextBox.Text = "1";
		// label57
		this.ExportPathLabel.AutoSize = true;
		this.ExportPathLabel.Location = new Point(17, 26);
		this.ExportPathLabel.Name = "label57";
		this.ExportPathLabel.Size = new Size(47, 13);
		this.ExportPathLabel.TabIndex = 3;
		this.ExportPathLabel.Text = "Air Flow:";
		// btnPrint
		this.ApplyButton.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
		this.ApplyButton.BackColor = Color.FromArgb(0, 192, 0);
		this.ApplyButton.FlatStyle = FlatStyle.Flat;
		this.ApplyButton.Image = (Image)resources.GetObject("btnPrint.Image");
		this.ApplyButton.Location = new Point(131, -1);
		this.ApplyButton.Name = "btnPrint";
		this.ApplyButton.Size = new Size(25, 20);
		this.ApplyButton.TabIndex = 4;
		this.ApplyButton.UseVisualStyleBackColor = false;
		// lblHeader
		this.HelpLinkLabel.AutoSize = true;
		this.HelpLinkLabel.BackColor = Color.Transparent;
		this.HelpLinkLabel.Location = new Point(15, 3);
		this.HelpLinkLabel.Name = "lblHeader";
		this.HelpLinkLabel.Size = new Size(47, 13);
		this.HelpLinkLabel.TabIndex = 0;
		this.HelpLinkLabel.TabStop = true;
		this.HelpLinkLabel.Text = "Heading";
		this.HelpLinkLabel.VisitedLinkColor = Color.Orange;
		// picExpand
		this.PreviewPictureBox.Image = (Image)resources.GetObject("picExpand.Image");
		this.PreviewPictureBox.Location = new Point(5, 5);
		this.PreviewPictureBox.Margin = new Padding(0);
		this.PreviewPictureBox.Name = "picExpand";
		this.PreviewPictureBox.Size = new Size(9, 9);
		this.PreviewPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
		this.PreviewPictureBox.TabIndex = 0;
		this.PreviewPictureBox.TabStop = false;
		// pnlLeft
		this.PreviewPanel.Controls.Add(this.MainTabControl);
		this.PreviewPanel.Controls.Add(this.ExpandPanel);
		this.PreviewPanel.Dock = DockStyle.Left;
		this.PreviewPanel.Location = new Point(5, 5);
		this.PreviewPanel.Name = "pnlLeft";
		this.PreviewPanel.Size = new Size(347, 434);
		this.PreviewPanel.TabIndex = 12;
		// pnlExpand
		this.ExpandPanel.AutoSize = true;
		this.ExpandPanel.BackgroundImage = (Image)resources.GetObject("pnlExpand.BackgroundImage");
		this.ExpandPanel.BorderStyle = BorderStyle.FixedSingle;
		this.ExpandPanel.Controls.Add(this.StatusLinkLabel);
		this.ExpandPanel.Dock = DockStyle.Bottom;
		this.ExpandPanel.Location = new Point(0, 414);
		this.ExpandPanel.MinimumSize = new Size(200, 20);
		this.ExpandPanel.Name = "pnlExpand";
		this.ExpandPanel.Size = new Size(347, 20);
		this.ExpandPanel.TabIndex = 3;
		this.ExpandPanel.Visible = false;
		this.ExpandPanel.Click += new EventHandler(this.ExpandPanel_Click);
		// lnkExpand
		this.StatusLinkLabel.AutoSize = true;
		this.StatusLinkLabel.BackColor = Color.Transparent;
		this.StatusLinkLabel.Location = new Point(149, 3);
		this.StatusLinkLabel.Name = "lnkExpand";
		this.StatusLinkLabel.Size = new Size(43, 13);
		this.StatusLinkLabel.TabIndex = 1;
		this.StatusLinkLabel.TabStop = true;
		this.StatusLinkLabel.Text = "Expand";
		this.StatusLinkLabel.VisitedLinkColor = Color.Orange;
		this.StatusLinkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.ExpandLink_LinkClicked);
		// panel5
		this.ButtonPanel.Controls.Add(this.CancelButton);
		this.ButtonPanel.Controls.Add(this.OkButton);
		this.ButtonPanel.Dock = DockStyle.Bottom;
		this.ButtonPanel.Location = new Point(352, 397);
		this.ButtonPanel.Name = "panel5";
		this.ButtonPanel.Size = new Size(190, 42);
		this.ButtonPanel.TabIndex = 13;
		// btnReset
		this.CancelButton.DialogResult = DialogResult.Cancel;
		this.CancelButton.Location = new Point(119, 7);
		this.CancelButton.Name = "btnReset";
		this.CancelButton.Size = new Size(70, 28);
		this.CancelButton.TabIndex = 10;
		this.CancelButton.Text = "Reset";
		this.CancelButton.UseVisualStyleBackColor = true;
		this.CancelButton.Click += new EventHandler(this.ResetButton_Click);
		// btnSelect
		this.OkButton.Location = new Point(2, 7);
		this.OkButton.Name = "btnSelect";
		this.OkButton.Size = new Size(111, 28);
		this.OkButton.TabIndex = 9;
		this.OkButton.Text = "Search for Fans";
		this.OkButton.UseVisualStyleBackColor = true;
		this.OkButton.Click += new EventHandler(this.RunSelection);
		// grpOptions
		this.LeftGroupBox.Controls.Add(this.BeltDrivenCheck);
		this.LeftGroupBox.Controls.Add(this.BifurcatedCheck);
		this.LeftGroupBox.Controls.Add(this.OverflowCheckBoxThree);
		this.LeftGroupBox.Dock = DockStyle.Bottom;
		this.LeftGroupBox.Location = new Point(352, 350);
		this.LeftGroupBox.Name = "grpOptions";
		this.LeftGroupBox.Size = new Size(190, 47);
		this.LeftGroupBox.TabIndex = 36;
		this.LeftGroupBox.TabStop = false;
		this.LeftGroupBox.Text = "Options";
		// chkBelt
		this.BeltDrivenCheck.AutoSize = true;
		this.BeltDrivenCheck.Location = new Point(140, 19);
		this.BeltDrivenCheck.Name = "chkBelt";
		this.BeltDrivenCheck.Size = new Size(44, 17);
		this.BeltDrivenCheck.TabIndex = 93;
		this.BeltDrivenCheck.Text = "Belt";
		this.BeltDrivenCheck.UseVisualStyleBackColor = true;
		// chkBifurcated
		this.BifurcatedCheck.AutoSize = true;
		this.BifurcatedCheck.Location = new Point(64, 19);
		this.BifurcatedCheck.Name = "chkBifurcated";
		this.BifurcatedCheck.Size = new Size(74, 17);
		this.BifurcatedCheck.TabIndex = 92;
		this.BifurcatedCheck.Text = "Bifurcated";
		this.BifurcatedCheck.UseVisualStyleBackColor = true;
		// chkTwin
		this.OverflowCheckBoxThree.AutoSize = true;
		this.OverflowCheckBoxThree.Location = new Point(9, 19);
		this.OverflowCheckBoxThree.Name = "chkTwin";
		this.OverflowCheckBoxThree.Size = new Size(49, 17);
		this.OverflowCheckBoxThree.TabIndex = 91;
		this.OverflowCheckBoxThree.Text = "Twin";
		this.OverflowCheckBoxThree.UseVisualStyleBackColor = true;
		// grpMounting
		this.ModifiersGroup.Controls.Add(this.FanTreeView);
		this.ModifiersGroup.Controls.Add(this.PreferencesLabel);
		this.ModifiersGroup.Controls.Add(this.PreferencesHintLabel);
		this.ModifiersGroup.Dock = DockStyle.Fill;
		this.ModifiersGroup.Location = new Point(352, 5);
		this.ModifiersGroup.Name = "grpMounting";
		this.ModifiersGroup.Padding = new Padding(3, 3, 3, 10);
		this.ModifiersGroup.Size = new Size(190, 345);
		this.ModifiersGroup.TabIndex = 37;
		this.ModifiersGroup.TabStop = false;
		this.ModifiersGroup.Text = "Mounting Type";
		// tvwMounting
		this.FanTreeView.CheckBoxes = true;
		this.FanTreeView.Dock = DockStyle.Fill;
		this.FanTreeView.ItemHeight = 16;
		this.FanTreeView.Location = new Point(3, 16);
		this.FanTreeView.Name = "tvwMounting";
		allFansNode.Checked = true;
		allFansNode.Name = "tndAllFans";
		allFansNode.Text = "All Fans";
		this.FanTreeView.Nodes.AddRange(new TreeNode[] {
			allFansNode});
		this.FanTreeView.ShowPlusMinus = false;
		this.FanTreeView.ShowRootLines = false;
		this.FanTreeView.Size = new Size(184, 319);
		this.FanTreeView.TabIndex = 35;
		this.FanTreeView.NodeMouseHover += new TreeNodeMouseHoverEventHandler(this.FanTreeView_NodeMouseHover);
		this.FanTreeView.MouseMove += new MouseEventHandler(this.FanTreeView_MouseMove);
		this.FanTreeView.MouseLeave += new EventHandler(this.FanTreeView_MouseLeave);
		// lblMounting
		this.PreferencesLabel.AutoSize = true;
		this.PreferencesLabel.Location = new Point(53, 0);
		this.PreferencesLabel.Name = "lblMounting";
		this.PreferencesLabel.Size = new Size(126, 13);
		this.PreferencesLabel.TabIndex = 21;
		this.PreferencesLabel.Text = "Choose mounting type(s):";
		// lblStep5
		this.PreferencesHintLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
		this.PreferencesHintLabel.Location = new Point(6, 0);
		this.PreferencesHintLabel.Name = "lblStep5";
		this.PreferencesHintLabel.Size = new Size(95, 13);
		this.PreferencesHintLabel.TabIndex = 34;
		this.PreferencesHintLabel.Text = "Step 5";
		// SelectFan
		this.AcceptButton = this.OkButton;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = SystemColors.Control;
		this.ClientSize = new Size(547, 444);
		this.Controls.Add(this.ModifiersGroup);
		this.Controls.Add(this.LeftGroupBox);
		this.Controls.Add(this.ButtonPanel);
		this.Controls.Add(this.PreviewPanel);
		this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		this.Name = "SelectFan";
		this.Opacity = 0.5;
		this.Padding = new Padding(5);
		this.Text = "Select Fan";
		this.TransparencyKey = Color.Fuchsia;
		this.Deactivate += new EventHandler(this.ConfigurationForm_Deactivate);
		this.Load += new EventHandler(this.ConfigurationForm_Load);
		this.Shown += new EventHandler(this.ConfigurationForm_Shown);
		this.FormClosing += new FormClosingEventHandler(this.ConfigurationForm_FormClosing);
		this.ResizeEnd += new EventHandler(this.ConfigurationForm_Resize);
		this.MainTabControl.ResumeLayout(false);
		this.GeneralTab.ResumeLayout(false);
		this.DetailsGroupBox.ResumeLayout(false);
		this.ConfigPanel.ResumeLayout(false);
		this.ConfigPanel.PerformLayout();
		((ISupportInitialize)this.BadgePictureBox).EndInit();
		((ISupportInitialize)this.StampPictureBox).EndInit();
		this.PrimaryToggle.ResumeLayout(false);
		this.PrimaryToggle.PerformLayout();
		this.ActionPanel.ResumeLayout(false);
		this.ActionPanel.PerformLayout();
		((ISupportInitialize)this.IconPictureBox).EndInit();
		((ISupportInitialize)this.LogoPictureBox).EndInit();
		this.ConfigGroupBox.ResumeLayout(false);
		this.ConfigGroupBox.PerformLayout();
		this.AdvancedTab.ResumeLayout(false);
		this.AdvancedTab.PerformLayout();
		this.OptionsFlowPanel.ResumeLayout(false);
		this.FooterPanel.ResumeLayout(false);
		this.FooterPanel.PerformLayout();
		this.LeftPanel.ResumeLayout(false);
		this.LeftPanel.PerformLayout();
		this.RightPanel.ResumeLayout(false);
		this.RightPanel.PerformLayout();
		this.ContentPanel.ResumeLayout(false);
		this.ContentPanel.PerformLayout();
		this.ModelPanel.ResumeLayout(false);
		this.ModelPanel.PerformLayout();
		this.StateToggle.ResumeLayout(false);
		this.StateToggle.PerformLayout();
		this.CommitToggle.ResumeLayout(false);
		this.CommitToggle.PerformLayout();
		this.ModePanel.ResumeLayout(false);
		this.ModePanel.PerformLayout();
		this.LayoutTable.ResumeLayout(false);
		this.LayoutTable.PerformLayout();
		this.SettingsToggle.ResumeLayout(false);
		this.SettingsToggle.PerformLayout();
		this.AutoSaveToggle.ResumeLayout(false);
		this.AutoSaveToggle.PerformLayout();
		this.ExportToggle.ResumeLayout(false);
		this.ExportToggle.PerformLayout();
		this.RangeToggle.ResumeLayout(false);
		this.RangeToggle.PerformLayout();
		this.ShowHiddenToggle.ResumeLayout(false);
		this.ShowHiddenToggle.PerformLayout();
		this.OverflowToggle.ResumeLayout(false);
		this.OverflowToggle.PerformLayout();
		((ISupportInitialize)this.PreviewPictureBox).EndInit();
		this.PreviewPanel.ResumeLayout(false);
		this.PreviewPanel.PerformLayout();
		this.ExpandPanel.ResumeLayout(false);
		this.ExpandPanel.PerformLayout();
		this.ButtonPanel.ResumeLayout(false);
		this.LeftGroupBox.ResumeLayout(false);
		this.LeftGroupBox.PerformLayout();
		this.ModifiersGroup.ResumeLayout(false);
		this.ModifiersGroup.PerformLayout();
		this.ResumeLayout(false);
	}

	#endregion
}
