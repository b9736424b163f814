#pragma warning disable 1591

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class ConfigurationForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Control references used throughout the form. The constructor dereferences the
    /// CollapsiblePanel fields right after InitializeComponent, so each of those must be non-null
    /// by then. Otherwise construction throws and the partly built form is disposed.
    /// </summary>
    private System.Windows.Forms.TabControl MainTabControl;
    private System.Windows.Forms.TabPage GeneralTab;
    private System.Windows.Forms.TabPage AdvancedTab;
    private System.Windows.Forms.FlowLayoutPanel OptionsFlowPanel;
    private System.Windows.Forms.Panel LeftPanel;
    private System.Windows.Forms.ComboBox LeftComboBox;
    private System.Windows.Forms.Panel RightPanel;
    private System.Windows.Forms.ComboBox DesignModeBox;
    private System.Windows.Forms.Label HeaderLabel;
    private System.Windows.Forms.Label FooterLabel;
    private System.Windows.Forms.Label TitleLabel;
    private System.Windows.Forms.Label NoteLabel;
    private System.Windows.Forms.TextBox FlowRateMirror;
    private System.Windows.Forms.TextBox DescriptionTextBox;
    private System.Windows.Forms.GroupBox DetailsGroupBox;
    private System.Windows.Forms.Label DetailsLabel;
    private System.Windows.Forms.TextBox AirflowBox;
    private System.Windows.Forms.HelpProvider ContextHelpProvider;
    /// <summary>
    /// The first CollapsiblePanel section the constructor collapses. The nine SetExpanded calls
    /// there run in a fixed order, and a throw in any one of them leaves the later sections in
    /// their built state.
    /// </summary>
    private CollapsiblePanel PrimaryToggle;
    private System.Windows.Forms.Label SummaryLabel;
    private System.Windows.Forms.Label StatusLabel;
    private System.Windows.Forms.Label ProgressLabel;
    private System.Windows.Forms.Panel ActionPanel;
    private System.Windows.Forms.ComboBox ApplicationCombo;
    private System.Windows.Forms.Label ActionLabel;
    private UnitComboBox FlowUnitCombo;
    private System.Windows.Forms.TextBox FlowRateBox;
    private System.Windows.Forms.ComboBox ChoiceComboBox;
    private System.Windows.Forms.Label ChoiceLabel;
    private System.Windows.Forms.Label HintLabel;
    private System.Windows.Forms.GroupBox ConfigGroupBox;
    private System.Windows.Forms.Panel ConfigPanel;
    private UnitComboBox BasicPressureUnitCombo;
    private System.Windows.Forms.TextBox PressureBox;
    private System.Windows.Forms.Label ConfigLabelOne;
    private System.Windows.Forms.Label ConfigLabelTwo;
    private System.Windows.Forms.Label ConfigLabelThree;
    private UnitComboBox SpeedUnitCombo;
    private System.Windows.Forms.ComboBox SpeedToCombo;
    private System.Windows.Forms.ComboBox SpeedFromCombo;
    private UnitComboBox DiameterUnitCombo;
    private System.Windows.Forms.ComboBox DiameterToCombo;
    private System.Windows.Forms.ComboBox DiameterFromCombo;
    private System.Windows.Forms.ComboBox ElectricVoltageCombo;
    private System.Windows.Forms.ComboBox ElectricFrequencyCombo;
    private System.Windows.Forms.ComboBox ElectricPhaseCombo;
    private System.Windows.Forms.Panel ContentPanel;
    private System.Windows.Forms.CheckBox ActiveCheckBox;
    private System.Windows.Forms.Label StateLabel;
    private System.Windows.Forms.Label ModeLabel;
    private CollapsiblePanel StateToggle;
    private System.Windows.Forms.Label HelpLabel;
    private System.Windows.Forms.Label DescriptionLabel;
    private System.Windows.Forms.Label ValueLabel;
    private System.Windows.Forms.ComboBox HumidityUnitCombo;
    private DefaultTextBox HumidityBox;
    private System.Windows.Forms.ComboBox AltitudeUnitCombo;
    private DefaultTextBox AltitudeBox;
    private System.Windows.Forms.ComboBox TemperatureUnitCombo;
    private DefaultTextBox TemperatureBox;
    private CollapsiblePanel CommitToggle;
    private System.Windows.Forms.Label InfoLabel;
    private System.Windows.Forms.Label WarningLabel;
    private System.Windows.Forms.TextBox AirDensityBox;
    private System.Windows.Forms.Label CaptionLabel;
    /// <summary>
    /// Despite the Panel suffix this is a CollapsiblePanel like the Toggle fields, and the
    /// constructor collapses it along with them.
    /// </summary>
    private CollapsiblePanel ModePanel;
    private System.Windows.Forms.Label MotorCapacityLabel;
    private System.Windows.Forms.Label ElevationLabel;
    private System.Windows.Forms.Label RowLabelThree;
    private System.Windows.Forms.ComboBox FilterModeCombo;
    private DefaultTextBox SoundDistanceBox;
    private System.Windows.Forms.Label OwnerLabel;
    private System.Windows.Forms.TextBox MaxSoundBox;
    private System.Windows.Forms.TableLayoutPanel LayoutTable;
    private System.Windows.Forms.Label DiameterLabel;
    private System.Windows.Forms.Label CountLabel;
    private System.Windows.Forms.Label GridLabelThree;
    private System.Windows.Forms.Label GridLabelFour;
    private System.Windows.Forms.Label GridLabelFive;
    private System.Windows.Forms.Label GridLabelSix;
    private System.Windows.Forms.Label GridLabelSeven;
    private System.Windows.Forms.Label GridLabelEight;
    private System.Windows.Forms.ComboBox RoomTypeCombo;
    private System.Windows.Forms.TextBox RoomVolumeBox;
    private System.Windows.Forms.TextBox GridTextTwo;
    private System.Windows.Forms.TextBox GridTextThree;
    private System.Windows.Forms.ComboBox SizeUnitCombo;
    private System.Windows.Forms.TextBox LengthBox;
    private System.Windows.Forms.Label UnitLabel;
    private System.Windows.Forms.TextBox AirChangesBox;
    private System.Windows.Forms.Label CodeLabelOne;
    private System.Windows.Forms.Label CodeLabelTwo;
    private System.Windows.Forms.Label CodeLabelThree;
    private System.Windows.Forms.TextBox TargetToleranceBox;
    private System.Windows.Forms.TextBox ExtraTextBoxTwo;
    private System.Windows.Forms.TextBox ExtraTextBoxThree;
    private System.Windows.Forms.TextBox ExtraTextBoxFour;
    private System.Windows.Forms.TextBox ExtraTextBoxFive;
    private System.Windows.Forms.TextBox ExtraTextBoxSix;
    private System.Windows.Forms.TextBox ExtraTextBoxSeven;
    private System.Windows.Forms.TextBox ExtraTextBoxEight;
    private System.Windows.Forms.TextBox ExtraTextBoxNine;
    private CollapsiblePanel SettingsToggle;
    private System.Windows.Forms.ComboBox InstallationBox;
    private System.Windows.Forms.ComboBox ImpellerTypeBox;
    private System.Windows.Forms.Label MotorTypeLabel;
    private System.Windows.Forms.Label TargetLabel;
    private System.Windows.Forms.ToolTip FieldToolTip;
    private System.Windows.Forms.CheckBox EnabledCheckBox;
    private System.Windows.Forms.ComboBox ImpellerBox;
    private System.Windows.Forms.ComboBox MotorSpeedBox;
    private UnitComboBox MotorTypeCombo;
    private System.Windows.Forms.Label ProfileLabel;
    private System.Windows.Forms.Panel FooterPanel;
    private System.Windows.Forms.Label FooterLabelOne;
    private System.Windows.Forms.Label ElectricalLabel;
    private System.Windows.Forms.Label FooterLabelThree;
    private System.Windows.Forms.Label FooterLabelFour;
    private System.Windows.Forms.Label FooterLabelFive;
    private System.Windows.Forms.PictureBox LogoPictureBox;
    private System.Windows.Forms.Label LogoCaptionLabel;
    private System.Windows.Forms.Label LogoSubtitleLabel;
    private System.Windows.Forms.ComboBox ElectricSupplyCombo;
    private System.Windows.Forms.TextBox ProductTagBox;
    private System.Windows.Forms.Label SearchLabel;
    private System.Windows.Forms.Label SearchHintLabel;
    private System.Windows.Forms.TextBox LocationBox;
    private System.Windows.Forms.Label PathLabel;
    private System.Windows.Forms.TextBox DesignationBox;
    private System.Windows.Forms.ComboBox EfficiencyTypeCombo;
    private System.Windows.Forms.TextBox MinEfficiencyBox;
    private System.Windows.Forms.Label NoteCaptionLabel;
    private System.Windows.Forms.TextBox ToleranceMinBox;
    private System.Windows.Forms.Label TagLabel;
    private System.Windows.Forms.CheckBox AutoSaveCheckBox;
    private CollapsiblePanel AutoSaveToggle;
    private System.Windows.Forms.CheckBox ShowHiddenCheckBox;
    private CollapsiblePanel ShowHiddenToggle;
    private System.Windows.Forms.ComboBox SelectionModeCombo;
    private System.Windows.Forms.Label SortLabel;
    private System.Windows.Forms.Label GroupLabel;
    private System.Windows.Forms.Label FilterLabel;
    private System.Windows.Forms.TextBox MinValueTextBox;
    private System.Windows.Forms.TextBox MaxValueTextBox;
    private System.Windows.Forms.Label MinValueLabel;
    private System.Windows.Forms.Label MaxValueLabel;
    private System.Windows.Forms.TextBox ToleranceMaxBox;
    private CollapsiblePanel RangeToggle;
    private System.Windows.Forms.CheckedListBox AncillaryList;
    private System.Windows.Forms.Button ApplyButton;
    private System.Windows.Forms.LinkLabel HelpLinkLabel;
    private System.Windows.Forms.PictureBox PreviewPictureBox;
    private System.Windows.Forms.Panel PreviewPanel;
    private System.Windows.Forms.Panel ButtonPanel;
    private System.Windows.Forms.Button CancelButton;
    private System.Windows.Forms.Button OkButton;
    private System.Windows.Forms.ComboBox BcaComplianceCombo;
    private System.Windows.Forms.Label ThemeLabel;
    private System.Windows.Forms.Label ThemeHintLabel;
    private System.Windows.Forms.ComboBox DistanceUnitCombo;
    private System.Windows.Forms.Panel ExpandPanel;
    private System.Windows.Forms.LinkLabel StatusLinkLabel;
    private System.Windows.Forms.CheckBox ConfirmCheckBox;
    private UnitComboBox AirflowUnitCombo;
    private UnitComboBox PressureUnitCombo;
    private System.Windows.Forms.Label ReviewLabel;
    private System.Windows.Forms.Label ReviewHintLabel;
    private System.Windows.Forms.TextBox ReviewTextBox;
    private System.Windows.Forms.Label ReviewCaptionLabel;
    private System.Windows.Forms.PictureBox IconPictureBox;
    private System.Windows.Forms.PictureBox BadgePictureBox;
    private System.Windows.Forms.PictureBox StampPictureBox;
    private System.Windows.Forms.GroupBox LeftGroupBox;
    private System.Windows.Forms.GroupBox ModifiersGroup;
    /// <summary>
    /// The field has the same name as its type, FanTreeView. C# permits this, so inside this class
    /// FanTreeView can mean either the field or the type, depending on whether it is used as a
    /// value or as a type.
    /// </summary>
    private FanTreeView FanTreeView;
    private System.Windows.Forms.Label PreferencesLabel;
    private System.Windows.Forms.Label PreferencesHintLabel;
    private System.Windows.Forms.Panel ModelPanel;
    private System.Windows.Forms.ComboBox SelectionRangeCombo;
    private System.Windows.Forms.Label OverflowLabel;
    private System.Windows.Forms.CheckBox BeltDrivenCheck;
    private System.Windows.Forms.CheckBox BifurcatedCheck;
    private System.Windows.Forms.CheckBox OverflowCheckBoxThree;
    private System.Windows.Forms.ComboBox ModelCombo;
    private System.Windows.Forms.Label OverflowCaptionLabel;
    /// <summary>
    /// OverflowToggle is the one CollapsiblePanel field not passed to SetExpanded in the
    /// constructor, so it opens in whatever state it has after InitializeComponent.
    /// </summary>
    private CollapsiblePanel OverflowToggle;
    private System.Windows.Forms.TextBox ExportPathTextBox;
    private System.Windows.Forms.Label ExportPathLabel;
    private System.Windows.Forms.TextBox ExportNameTextBox;
    private System.Windows.Forms.Label ExportNameLabel;
    private System.Windows.Forms.TextBox ExportFormatTextBox;
    private System.Windows.Forms.Label ExportFormatLabel;
    private System.Windows.Forms.Label ExportHintLabel;
    private System.Windows.Forms.TextBox AdditionalMotorBox;
    private System.Windows.Forms.Label ExportNoteLabel;
    private CollapsiblePanel ExportToggle;
    private System.Windows.Forms.CheckedListBox IncludeCheckedList;
    private System.Windows.Forms.CheckedListBox ExcludeCheckedList;
    private System.Windows.Forms.Label IncludeLabel;
    private System.Windows.Forms.Label ExcludeLabel;
    private System.Windows.Forms.CheckBox IncludeCheckBox;
    private System.Windows.Forms.CheckBox ExcludeCheckBox;
    private System.Windows.Forms.Label ExportCaptionLabel;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer Components;

    /// <summary>
    /// These fields hold form state beyond the listed controls. The constructor does not set them,
    /// so each starts at its default value (null, or zero for Count) unless InitializeComponent
    /// assigns it.
    /// </summary>
    private AncillaryCatalog Catalog;
    private System.Windows.Forms.TreeNode RootNode;
    /// <summary>
    /// Region wraps a GDI+ handle and implements IDisposable, so whatever code assigns this field
    /// owns its disposal. DisposeComponents does not touch it.
    /// </summary>
    private System.Drawing.Region ClipRegion;
    private System.Windows.Forms.TextBox[] InputBoxes;
    private MotorModel PresetList;
    private int Count;

    /// <summary>
    /// Either returns a fully initialized form or disposes it and lets the exception escape. There
    /// is no catch, so any exception from InitializeComponent or a SetExpanded call still reaches
    /// the caller, who never receives a reference to the failed instance.
    /// </summary>
    public ConfigurationForm()
    {
        // Stays false until the last SetExpanded call returns. The finally block reads it to tell
        // a normal exit from an exception.
        bool initialized = false;
        try
        {
            // Must run first, because it has to provide the panel instances that the SetExpanded
            // calls below dereference. Reordering these steps would throw a NullReferenceException
            // and trigger the cleanup path.
            InitializeComponent();
            // Collapses each section so the dialog opens with them closed. For example, if the
            // fifth call throws, the first four sections are already collapsed, the remaining four
            // are untouched, and the whole form is then disposed.
            PrimaryToggle.SetExpanded(false);
            StateToggle.SetExpanded(false);
            CommitToggle.SetExpanded(false);
            ModePanel.SetExpanded(false);
            SettingsToggle.SetExpanded(false);
            AutoSaveToggle.SetExpanded(false);
            ExportToggle.SetExpanded(false);
            RangeToggle.SetExpanded(false);
            ShowHiddenToggle.SetExpanded(false);
            // This is the last statement in the try block, so a throw at any earlier step,
            // including the final SetExpanded call, leaves the flag false.
            initialized = true;
        }
        finally
        {
            // Only the failure path disposes here. On success, ownership passes to the caller, who
            // disposes the form in the usual way when it is closed or no longer needed.
            if (!initialized)
            {
                // Calls the Form base implementation directly with disposing set to true. This
                // releases the window handle and any child controls created so far, and the base
                // prefix skips any Dispose override declared for this class.
                base.Dispose(true);
            }
        }
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    private void DisposeComponents()
    {
        // Guards against a form whose container was never created. Without this check, a null
        // Components field would raise a NullReferenceException during cleanup.
        if (Components != null)
        {
            // For the standard Container class, this disposes every component the container holds.
            // The field is not cleared afterwards, so a second call reaches the same container
            // again.
            Components.Dispose();
        }
    }
}

#pragma warning restore 1591
