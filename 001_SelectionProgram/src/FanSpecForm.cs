/*
 * Gathers the form's controls into arrays so that other code can reach related controls by index
 * instead of by name. The constructor runs InitializeComponent and needs every designer field to
 * be set by the time it returns, because it reads each field straight away. It then fills
 * fixed-order arrays of sections and text boxes and builds ten parallel rows of ancillary
 * controls. Row 0 is made of designer controls. Rows 1 to 9 are created in code: each copies the
 * row above, sits 25 pixels lower, takes the next tab indices and is added to AncillaryPanel.
 * Last, it sets which sections start open and gives three flags their first values.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using SelectionProgram;

public partial class FanSpecForm : System.Windows.Forms.Form
{
    private System.Windows.Forms.FlowLayoutPanel ButtonFlowPanel;

    private System.Windows.Forms.Button FirstButton;

    private System.Windows.Forms.Button SecondButton;

    private System.Windows.Forms.Button ThirdButton;

    private System.Windows.Forms.Panel ScrollPanel;

    private CollapsiblePanel HeaderSection;

    private CollapsiblePanel DetailsSection;

    private System.Windows.Forms.TableLayoutPanel LayoutGrid;

    private System.Windows.Forms.Label TitleLabel1;

    private System.Windows.Forms.Label TitleLabel2;

    private System.Windows.Forms.Label TitleLabel3;

    private System.Windows.Forms.Label TitleLabel4;

    private System.Windows.Forms.Label TitleLabel5;

    private System.Windows.Forms.Label TitleLabel6;

    private System.Windows.Forms.Label TitleLabel7;

    private System.Windows.Forms.Label TitleLabel8;

    private System.Windows.Forms.Label TitleLabel9;

    private System.Windows.Forms.Label TitleLabel10;

    private CollapsiblePanel SummarySection;

    /// <summary>
    /// Slot 1 of ExpandablePanels, and one of the two sections the constructor opens.
    /// </summary>
    private CollapsiblePanel PaymentSection;

    /// <summary>
    /// Slot 0 of ExpandablePanels; the constructor opens it.
    /// </summary>
    private CollapsiblePanel TotalsSection;

    private System.Windows.Forms.SplitContainer MainSplitContainer;

    private System.Windows.Forms.PictureBox LogoPictureBox;

    private System.Windows.Forms.SplitContainer PerformanceSplitContainer;

    private System.Windows.Forms.SplitContainer InnerSplitContainer;

    private System.Windows.Forms.Label FieldLabel1;

    private System.Windows.Forms.Label FieldLabel2;

    private System.Windows.Forms.Label FieldLabel3;

    private System.Windows.Forms.Label FieldLabel4;

    private System.Windows.Forms.Label FieldLabel5;

    private System.Windows.Forms.Label FieldLabel6;

    private System.Windows.Forms.Label FieldLabel7;

    private System.Windows.Forms.Label FieldLabel8;

    private System.Windows.Forms.Label FieldLabel9;

    private System.Windows.Forms.Label FieldLabel10;

    private System.Windows.Forms.Label FieldLabel11;

    private System.Windows.Forms.Label FieldLabel12;

    private System.Windows.Forms.TextBox FieldBox1;

    private System.Windows.Forms.TextBox FieldBox2;

    private System.Windows.Forms.TextBox FieldBox3;

    private System.Windows.Forms.TextBox FieldBox4;

    private System.Windows.Forms.TextBox FieldBox5;

    private System.Windows.Forms.TextBox FieldBox6;

    private System.Windows.Forms.TextBox FieldBox7;

    private System.Windows.Forms.TextBox FieldBox8;

    private System.Windows.Forms.TextBox FieldBox9;

    private System.Windows.Forms.TextBox FieldBox10;

    private System.Windows.Forms.TextBox DiameterBox;

    private System.Windows.Forms.TextBox FieldBox12;

    private System.Windows.Forms.Label FieldLabel13;

    private System.Windows.Forms.GroupBox OptionsGroup;

    private System.Windows.Forms.Label OptionLabel1;

    private System.Windows.Forms.Label OptionLabel2;

    private System.Windows.Forms.Label OptionLabel3;

    private System.Windows.Forms.GroupBox DetailsGroup;

    private System.Windows.Forms.Label DetailLabel1;

    private System.Windows.Forms.Label DetailLabel2;

    private System.Windows.Forms.Label DetailLabel3;

    private System.Windows.Forms.Label DetailLabel4;

    private System.Windows.Forms.Label DetailLabel5;

    private System.Windows.Forms.TextBox DetailBox1;

    private System.Windows.Forms.TextBox DetailBox2;

    private System.Windows.Forms.TextBox DetailBox3;

    private System.Windows.Forms.TextBox DetailBox4;

    private System.Windows.Forms.TextBox DetailBox5;

    private System.Windows.Forms.TextBox DetailBox6;

    private System.Windows.Forms.TextBox DetailBox7;

    private System.Windows.Forms.TextBox DetailBox8;

    private System.Windows.Forms.TextBox DetailBox9;

    private System.Windows.Forms.TextBox DetailBox10;

    private System.Windows.Forms.TextBox DetailBox11;

    private System.Windows.Forms.TextBox DetailBox12;

    private System.Windows.Forms.TextBox DetailBox13;

    private System.Windows.Forms.TextBox DetailBox14;

    private System.Windows.Forms.TextBox DetailBox15;

    private System.Windows.Forms.TextBox DetailBox16;

    private System.Windows.Forms.TextBox DetailBox17;

    private System.Windows.Forms.TextBox DetailBox18;

    private System.Windows.Forms.TextBox DetailBox19;

    private System.Windows.Forms.TextBox DetailBox20;

    private System.Windows.Forms.TextBox DetailBox21;

    private System.Windows.Forms.TextBox DetailBox22;

    private System.Windows.Forms.Label DetailLabel6;

    private System.Windows.Forms.Label BladesLabel;

    private System.Windows.Forms.Panel DetailPanel;

    private System.Windows.Forms.Label SubtitleLabel;

    /// <summary>
    /// Slot 0 of ToggleSectionArray; it starts collapsed.
    /// </summary>
    private CollapsiblePanel ItemSection;

    private UnitComboBox StatusIndicatorHost;

    private System.Windows.Forms.Label DetailLabel9;

    private System.Windows.Forms.TextBox DetailBox23;

    private System.Windows.Forms.Label DetailLabel10;

    private System.Windows.Forms.TextBox DetailBox24;

    private System.Windows.Forms.TextBox DetailBox25;

    private System.Windows.Forms.Label SubTotalLabel;

    private System.Windows.Forms.Label DetailLabel12;

    private System.Windows.Forms.TextBox DetailBox26;

    private System.Windows.Forms.TextBox DetailBox27;

    private System.Windows.Forms.Label DetailLabel13;

    private System.Windows.Forms.Label DetailLabel14;

    private System.Windows.Forms.TextBox DetailBox28;

    private System.Windows.Forms.TextBox DetailBox29;

    private System.Windows.Forms.Label DetailLabel15;

    private System.Windows.Forms.Label DetailLabel16;

    private System.Windows.Forms.TextBox DetailBox30;

    private System.Windows.Forms.TextBox DetailBox31;

    private System.Windows.Forms.Label DetailLabel17;

    private System.Windows.Forms.Label DetailLabel18;

    /// <summary>
    /// Slot 1 of ToggleSectionArray; it starts collapsed.
    /// </summary>
    private CollapsiblePanel AncillarySection;

    private System.Windows.Forms.TextBox DetailBox32;

    /// <summary>
    /// Holds the generated ancillary rows 1 to 9, which are added to its Controls collection. Their
    /// locations are copied from row 0 and read as coordinates inside this panel. It is also slot 5
    /// of ExpandablePanels, but the constructor sets no expanded state for it.
    /// </summary>
    private CollapsiblePanel AncillaryPanel;

    private CurvePictureBox AncillaryOptionCatalog;

    private System.Windows.Forms.TextBox DetailBox33;

    private System.Windows.Forms.TextBox DetailBox34;

    private DefaultTextBox PrimaryRecord;

    private DefaultTextBox DetailsPanel;

    private System.Windows.Forms.TextBox DetailBox35;

    private System.Windows.Forms.TextBox DetailBox36;

    private System.Windows.Forms.Label DetailLabel19;

    private System.Windows.Forms.TextBox DetailBox37;

    private System.Windows.Forms.TextBox DetailBox38;

    private System.Windows.Forms.TextBox DetailBox39;

    private System.Windows.Forms.TextBox DetailBox40;

    private System.Windows.Forms.TextBox DetailBox41;

    private System.Windows.Forms.TextBox DetailBox42;

    private System.Windows.Forms.TextBox DetailBox43;

    private System.Windows.Forms.TextBox DetailBox44;

    private System.Windows.Forms.TextBox SoundDistanceBox;

    private System.Windows.Forms.Label DetailLabel20;

    private System.Windows.Forms.FlowLayoutPanel AdditionalFlowPanel;

    private System.Windows.Forms.TextBox DetailBox46;

    private CurvePictureBox PerformanceBox;

    private System.Windows.Forms.ComboBox PrimaryCombo;

    private System.Windows.Forms.ToolTip HintToolTip;

    private System.Windows.Forms.TextBox QuantityBox;

    private System.Windows.Forms.ComboBox AncillaryCombo1;

    /// <summary>
    /// Row 0 check box. Each generated check box copies its text, and its size and left edge are
    /// passed down the rows.
    /// </summary>
    private System.Windows.Forms.CheckBox AncillaryCheck1;

    /// <summary>
    /// This combo box is not put into AncillaryDateCombos; row 0 of that array is
    /// AncillaryDateCombo2.
    /// </summary>
    private System.Windows.Forms.ComboBox AncillaryDateCombo1;

    private System.Windows.Forms.TextBox AncillaryPriceBox1;

    /// <summary>
    /// Held in AncillaryLabels[0]. Generated rows take their position from it and use the text "x".
    /// </summary>
    private System.Windows.Forms.Label AncillaryCountLabel1;

    /// <summary>
    /// Held in AncillaryPriceLabels[0]. Generated rows take their position from it and use the text
    /// "$".
    /// </summary>
    private System.Windows.Forms.Label AncillaryQuantityLabel1;

    /// <summary>
    /// Slot 6 of ExpandablePanels; the constructor leaves its expanded state as it finds it.
    /// </summary>
    private CollapsiblePanel ReceiptSection;

    private CollapsiblePanel ConnectionPanel;

    private System.Windows.Forms.TextBox DetailBox47;

    private System.Windows.Forms.Label DetailLabel21;

    private System.Windows.Forms.Label DetailLabel22;

    private System.Windows.Forms.TextBox DaysPerYearBox;

    private System.Windows.Forms.TextBox CostPerKwBox;

    private System.Windows.Forms.Label DetailLabel23;

    private System.Windows.Forms.TextBox DetailBox50;

    private System.Windows.Forms.Label DetailLabel24;

    private System.Windows.Forms.Button AddAncillaryButton;

    private System.Windows.Forms.SaveFileDialog DrawingSaveDialog;

    private System.Windows.Forms.Button BrowseButton;

    private System.Windows.Forms.PictureBox PreviewPictureBox;

    private System.Windows.Forms.Button PrintButton;

    private System.Windows.Forms.Button CloseButton;

    private System.Windows.Forms.Label DetailLabel25;

    private System.Windows.Forms.Label DetailLabel26;

    private System.Windows.Forms.TextBox DetailBox51;

    private System.Windows.Forms.TextBox DetailBox52;

    private System.Windows.Forms.Button ActionButton1;

    private System.Windows.Forms.Button ActionButton2;

    private System.Windows.Forms.Button ActionButton3;

    private System.Windows.Forms.FlowLayoutPanel OptionsFlowPanel;

    private System.Windows.Forms.Label DetailLabel27;

    private System.Windows.Forms.TextBox DescriptionBox;

    private System.Windows.Forms.Label DesignationLabel;

    private System.Windows.Forms.TextBox DetailBox54;

    private System.Windows.Forms.CheckBox DetailCheck1;

    private System.Windows.Forms.Label MotorPowerLabel;

    private System.Windows.Forms.TrackBar SpeedTrackBar;

    private System.Windows.Forms.TextBox DetailBox55;

    private System.Windows.Forms.Button ConfirmButton;

    private System.Windows.Forms.Button CancelButton;

    private System.Windows.Forms.FolderBrowserDialog FolderBrowserDialogBox;

    private System.Windows.Forms.TabControl MainTabControl;

    private System.Windows.Forms.TabPage MainTabPage;

    private System.Windows.Forms.TabControl InnerTabControl;

    private System.Windows.Forms.TabPage InnerTabPage1;

    private System.Windows.Forms.TabPage InnerTabPage2;

    private System.Windows.Forms.TabControl SecondaryTabs;

    private System.Windows.Forms.TabPage ThirdTabPage;

    private System.Windows.Forms.Panel TabPanel;

    private System.Windows.Forms.Label TabLabel;

    private System.Windows.Forms.TabPage TabPageGeneral;

    private System.Windows.Forms.GroupBox LinkGroup;

    private System.Windows.Forms.Label LinkLabel1;

    private System.Windows.Forms.TextBox LinkBox1;

    private System.Windows.Forms.Label LinkLabel2;

    private System.Windows.Forms.TextBox LinkBox2;

    private System.Windows.Forms.Label LinkLabel3;

    private System.Windows.Forms.TextBox LinkBox3;

    /// <summary>
    /// Row 0 remove button. Generated "-" buttons copy its size and are stacked 25 pixels apart
    /// below it.
    /// </summary>
    private System.Windows.Forms.Button RemoveButton;

    private System.Windows.Forms.TextBox DetailBox56;

    private System.Windows.Forms.Label DetailLabel30;

    private System.Windows.Forms.LinkLabel HelpLink;

    private System.Windows.Forms.ContextMenuStrip ItemContextMenu;

    private System.Windows.Forms.ToolStripMenuItem ContextMenuItem1;

    private System.Windows.Forms.ToolStripMenuItem AlternateViewItem;

    private System.Windows.Forms.ComboBox DetailCombo2;

    private System.Windows.Forms.Label DetailLabel31;

    private System.Windows.Forms.Label DetailLabel32;

    private System.Windows.Forms.TextBox DetailBox57;

    private System.Windows.Forms.Label DetailLabel33;

    private System.Windows.Forms.TextBox DetailBox58;

    private System.Windows.Forms.Label DetailLabel34;

    private System.Windows.Forms.Button ExtraButton;

    private System.Windows.Forms.Panel ExtraPanel;

    private System.Windows.Forms.Panel SecondaryPanel;

    private System.Windows.Forms.Label DetailLabel35;

    private System.Windows.Forms.Label DetailLabel36;

    private System.Windows.Forms.Label DetailLabel37;

    private System.Windows.Forms.CheckBox DetailCheck2;

    /// <summary>
    /// Row 0 date combo. Its TabIndex is the number the generated rows count up from.
    /// </summary>
    private System.Windows.Forms.ComboBox AncillaryDateCombo2;

    private System.Windows.Forms.Panel ChildPanel;

    private System.Windows.Forms.GroupBox GroupBox1;

    private System.Windows.Forms.GroupBox GroupBox2;

    private System.Windows.Forms.ComboBox DetailCombo3;

    private System.Windows.Forms.ComboBox DetailCombo4;

    private System.Windows.Forms.FlowLayoutPanel ChildFlowPanel;

    private System.Windows.Forms.GroupBox GroupBox3;

    private System.Windows.Forms.Label DetailLabel38;

    private System.Windows.Forms.GroupBox GroupBox4;

    private System.Windows.Forms.ComboBox DetailCombo5;

    private System.Windows.Forms.ComboBox DetailCombo6;

    private System.Windows.Forms.TextBox DetailBox59;

    private System.Windows.Forms.Label DetailLabel39;

    private System.Windows.Forms.TextBox DetailBox60;

    private System.Windows.Forms.Button FooterButton1;

    private System.Windows.Forms.Button FooterButton2;

    private System.Windows.Forms.Button FooterButton3;

    private System.Windows.Forms.Panel FooterPanel1;

    private System.Windows.Forms.Panel FooterPanel2;

    private System.Windows.Forms.Label DetailLabel40;

    private System.Windows.Forms.TextBox DetailBox61;

    private System.Windows.Forms.Label DetailLabel41;

    private System.Windows.Forms.Label DetailLabel42;

    private System.Windows.Forms.FlowLayoutPanel ColumnFlowPanel;

    private System.Windows.Forms.Label DetailLabel43;

    private System.Windows.Forms.TextBox DetailBox62;

    private System.Windows.Forms.Label DetailLabel44;

    private System.Windows.Forms.TextBox DetailBox63;

    private System.Windows.Forms.Label DetailLabel45;

    private System.Windows.Forms.Label DetailLabel46;

    private System.Windows.Forms.Label DetailLabel47;

    private System.Windows.Forms.Label DetailLabel48;

    private System.Windows.Forms.Label DetailLabel49;

    private System.Windows.Forms.Label DetailLabel50;

    /// <summary>
    /// Slot 7 of ExpandablePanels; it starts collapsed.
    /// </summary>
    private CollapsiblePanel ConfigPanel;

    private System.Windows.Forms.SplitContainer ContentSplitter;

    private System.Windows.Forms.GroupBox ExtraGroup;

    private System.Windows.Forms.Label ExtraLabel1;

    private System.Windows.Forms.TextBox ExtraBox1;

    private System.Windows.Forms.Label ExtraLabel2;

    private System.Windows.Forms.TextBox ExtraBox2;

    private System.Windows.Forms.TextBox ExtraBox3;

    private System.Windows.Forms.Label ExtraLabel3;

    private System.Windows.Forms.TextBox ExtraBox4;

    private System.Windows.Forms.Label ExtraLabel4;

    private System.Windows.Forms.Label ExtraLabel5;

    private CurvePictureBox ExtraOptionCatalog;

    private System.Windows.Forms.ComboBox ExtraCombo;

    private System.Windows.Forms.TextBox ExtraBox5;

    private System.Windows.Forms.Label ExtraLabel6;

    private System.Windows.Forms.TextBox ExtraBox6;

    private System.Windows.Forms.Label ExtraLabel7;

    private System.Windows.Forms.TextBox ExtraBox7;

    private System.Windows.Forms.TextBox ExtraBox8;

    private System.Windows.Forms.Label ExtraLabel8;

    private System.Windows.Forms.TextBox ExtraBox9;

    private System.Windows.Forms.Label ExtraLabel9;

    private System.Windows.Forms.TextBox ExtraBox10;

    private System.Windows.Forms.TextBox ExtraBox11;

    private System.Windows.Forms.Label ExtraLabel10;

    private System.Windows.Forms.Label ExtraLabel11;

    private System.Windows.Forms.GroupBox ExtraGroup2;

    private System.Windows.Forms.TextBox ExtraBox12;

    private System.Windows.Forms.TextBox ExtraBox13;

    private System.Windows.Forms.Label ExtraLabel12;

    private System.Windows.Forms.Label ExtraLabel13;

    private System.Windows.Forms.Label ExtraLabel14;

    private System.Windows.Forms.Label ExtraLabel15;

    private System.Windows.Forms.Panel ExtraPanel2;

    private System.Windows.Forms.TextBox ExtraBox14;

    private System.Windows.Forms.TextBox ExtraBox15;

    private System.Windows.Forms.TextBox ExtraBox16;

    private System.Windows.Forms.TextBox ExtraBox17;

    private System.Windows.Forms.TextBox ExtraBox18;

    private System.Windows.Forms.TextBox ExtraBox19;

    private System.Windows.Forms.TextBox ExtraBox20;

    private System.Windows.Forms.TextBox ExtraBox21;

    private System.Windows.Forms.TextBox ExtraBox22;

    private System.Windows.Forms.TextBox ExtraBox23;

    private System.Windows.Forms.Label ExtraLabel16;

    private System.Windows.Forms.Label ExtraLabel17;

    private System.Windows.Forms.TextBox ExtraBox24;

    private System.Windows.Forms.FlowLayoutPanel DataFlowPanel;

    private System.Windows.Forms.Label ExtraLabel18;

    private System.Windows.Forms.Label DataLabel;

    private System.Windows.Forms.TextBox DataBox;

    private System.Windows.Forms.Label DataUnitLabel;

    private System.Windows.Forms.TextBox DataValueBox;

    private System.Windows.Forms.Label ExtraLabel21;

    private System.Windows.Forms.Label ExtraLabel22;

    private System.Windows.Forms.PictureBox ExtraPicture1;

    private System.Windows.Forms.Label ExtraLabel23;

    private System.Windows.Forms.PictureBox ExtraPicture2;

    private System.Windows.Forms.PictureBox ExtraPicture3;

    private System.Windows.Forms.Label ExtraLabel24;

    private System.Windows.Forms.ComboBox ExtraCombo2;

    private System.Windows.Forms.Label ExtraLabel25;

    private System.Windows.Forms.PictureBox ExtraPicture4;

    private System.Windows.Forms.Label ExtraLabel26;

    private System.Windows.Forms.Label ExtraLabel27;

    private System.Windows.Forms.PictureBox ExtraPicture5;

    private System.Windows.Forms.Label ExtraLabel28;

    private System.Windows.Forms.Label ExtraLabel29;

    private System.Windows.Forms.PictureBox ExtraPicture6;

    private System.Windows.Forms.Panel ExtraPanel3;

    private System.Windows.Forms.Label ExtraLabel30;

    private System.Windows.Forms.ComboBox ExtraCombo3;

    private System.Windows.Forms.Label ExtraLabel31;

    private System.Windows.Forms.Label ExtraLabel32;

    private System.Windows.Forms.ComboBox ExtraCombo4;

    private System.Windows.Forms.ErrorProvider InputErrorProvider;

    private System.Windows.Forms.Panel ExtraPanel4;

    private System.Windows.Forms.Label ExtraLabel33;

    /// <summary>
    /// Owns the components registered with it, and DisposeComponents releases them. It stays null
    /// when nothing was registered, so callers must check it first.
    /// </summary>
    private System.ComponentModel.IContainer ComponentContainer;

    #region "Designer Generated Code "

    /// <summary>
    /// Disposes only the container and whatever it holds. The null check avoids a
    /// NullReferenceException when no container was created.
    /// </summary>
    private void DisposeComponents()
    {
        if (ComponentContainer != null)
        {
            ComponentContainer.Dispose();
        }
    }

    #endregion

    public AncillaryRange ServiceClient;
    public AncillaryCategory ConfigHolder;

    /// <summary>
    /// None of these integers is set by the constructor, so each starts at zero.
    /// </summary>
    private int CurrentRowIndex;
    private int RowCount;
    private int ColumnCount;
    private int SelectedIndex;
    private int LastIndex;
    private int PendingCount;
    private int ErrorCount;
    private bool IsLoaded;
    private int ActiveIndex;
    private bool EnterPressed;
    private System.Drawing.Point LastClickLocation;
    /// <summary>
    /// IsBusy, IsLongNote and IsMediumNote are set at the end of the constructor. IsValid keeps the
    /// default false.
    /// </summary>
    private bool IsBusy;
    private bool IsLongNote;
    private bool IsMediumNote;
    private bool IsValid;

    /// <summary>
    /// Eight sections in a fixed order: Totals, Payment, Summary, Details, Header, AncillaryPanel,
    /// Receipt, Config. Code that indexes this array depends on that order.
    /// </summary>
    private CollapsiblePanel[] ExpandablePanels;
    /// <summary>
    /// Two sections, ItemSection at 0 and AncillarySection at 1.
    /// </summary>
    private CollapsiblePanel[] ToggleSectionArray;

    /// <summary>
    /// Filled in descending order, so slot 0 is DetailBox10 and slot 7 is DetailBox3.
    /// </summary>
    private TextBox[] LowerLimitBoxes;
    /// <summary>
    /// Filled in ascending order: slot 0 is DetailBox14 and slot 7 is DetailBox21.
    /// </summary>
    private TextBox[] SecondaryBoxArray;
    /// <summary>
    /// Filled in descending order: slot 0 is ExtraBox21 and slot 7 is ExtraBox14.
    /// </summary>
    private TextBox[] TertiaryBoxArray;

    private FanSelection SettingsStoreField;
    private ProductModel FanSelection;
    private FanCurveChart DrawingBuilder;
    private DxfReader ReportWriterField;
    private FanSelectionLine ItemTemplate;

    private ItemGroup[] AncillaryRowArray;

    /// <summary>
    /// The eight ancillary arrays run in parallel. Index i in each one belongs to the same row, and
    /// every array has the same length, set in the constructor.
    /// </summary>
    private CheckBox[] AncillaryCheckBoxes;
    private ComboBox[] AncillaryComboBoxes;
    private TextBox[] AncillaryQuantityBoxes;
    private TextBox[] AncillaryPriceBoxes;

    private Label[] AncillaryLabels;
    private Label[] AncillaryPriceLabels;
    /// <summary>
    /// Generated buttons all send Click to RemoveAncillary, so one handler serves rows 1 to 9.
    /// </summary>
    private Button[] AncillaryRemoveButtons;
    /// <summary>
    /// Slot 0 is AncillaryDateCombo2. Slots 1 to 9 are DropDownList combos created in the
    /// constructor.
    /// </summary>
    private ComboBox[] AncillaryDateCombos;
    private bool IsInitialized;

    private bool IsLoading;
    private double TotalAmount;

    #region "Designer Generated Code "

    /// <summary>
    /// Work that depends on the designer controls has to come after InitializeComponent, because
    /// until it runs every control field is null.
    /// </summary>
    public FanSpecForm() : base()
    {
        // This call is required by the Windows Form Designer.

        InitializeComponent();

        // The slot order set here fixes what each index of ExpandablePanels means.
        CollapsiblePanel[] panels = new CollapsiblePanel[8];

        panels[0] = TotalsSection;

        panels[1] = PaymentSection;

        panels[2] = SummarySection;

        panels[3] = DetailsSection;

        panels[4] = HeaderSection;

        panels[5] = AncillaryPanel;

        panels[6] = ReceiptSection;

        panels[7] = ConfigPanel;

        ExpandablePanels = panels;

        // Reusing the local variable does not touch ExpandablePanels, which still refers to the
        // first array.
        panels = new CollapsiblePanel[2];

        panels[0] = ItemSection;

        panels[1] = AncillarySection;

        ToggleSectionArray = panels;

        // The boxes go in from highest number to lowest. For example, LowerLimitBoxes[0] is
        // DetailBox10 and LowerLimitBoxes[3] is DetailBox7.
        TextBox[] boxes = new TextBox[8];

        boxes[0] = DetailBox10;

        boxes[1] = DetailBox9;

        boxes[2] = DetailBox8;

        boxes[3] = DetailBox7;

        boxes[4] = DetailBox6;

        boxes[5] = DetailBox5;

        boxes[6] = DetailBox4;

        boxes[7] = DetailBox3;

        LowerLimitBoxes = boxes;

        // A new array is made so that the earlier one assigned to LowerLimitBoxes is not
        // overwritten.
        boxes = new TextBox[8];

        boxes[0] = DetailBox14;

        boxes[1] = DetailBox15;

        boxes[2] = DetailBox16;

        boxes[3] = DetailBox17;

        boxes[4] = DetailBox18;

        boxes[5] = DetailBox19;

        boxes[6] = DetailBox20;

        boxes[7] = DetailBox21;

        SecondaryBoxArray = boxes;

        // Again in descending order: TertiaryBoxArray[0] is ExtraBox21 and TertiaryBoxArray[7] is
        // ExtraBox14.
        boxes = new TextBox[8];

        boxes[0] = ExtraBox21;

        boxes[1] = ExtraBox20;

        boxes[2] = ExtraBox19;

        boxes[3] = ExtraBox18;

        boxes[4] = ExtraBox17;

        boxes[5] = ExtraBox16;

        boxes[6] = ExtraBox15;

        boxes[7] = ExtraBox14;

        TertiaryBoxArray = boxes;

        // This number of ancillary rows sizes all eight arrays and ends the loop below. Row 0
        // always exists, and every row after it sits 25 pixels lower, so the last of the 10 rows
        // is 225 pixels below row 0.
        int count = 10;

        AncillaryCheckBoxes = new System.Windows.Forms.CheckBox[count];

        AncillaryComboBoxes = new System.Windows.Forms.ComboBox[count];

        AncillaryQuantityBoxes = new System.Windows.Forms.TextBox[count];

        AncillaryPriceBoxes = new System.Windows.Forms.TextBox[count];

        AncillaryPriceLabels = new System.Windows.Forms.Label[count];

        AncillaryLabels = new System.Windows.Forms.Label[count];

        AncillaryRemoveButtons = new System.Windows.Forms.Button[count];

        AncillaryDateCombos = new System.Windows.Forms.ComboBox[count];

        // Row 0 is made of designer controls. The loop reads them for position and size, so all of
        // them must be non-null by now.
        AncillaryCheckBoxes[0] = AncillaryCheck1;

        AncillaryComboBoxes[0] = AncillaryCombo1;

        AncillaryQuantityBoxes[0] = QuantityBox;

        AncillaryPriceBoxes[0] = AncillaryPriceBox1;

        // Generated rows give AncillaryPriceLabels the text "$" and AncillaryLabels the text "x".
        // In row 0 those slots hold AncillaryQuantityLabel1 and AncillaryCountLabel1, whose
        // positions the generated labels copy.
        AncillaryPriceLabels[0] = AncillaryQuantityLabel1;

        AncillaryLabels[0] = AncillaryCountLabel1;

        // Row 0's remove button is RemoveButton. Its Click handler is not attached here.
        AncillaryRemoveButtons[0] = RemoveButton;

        // The date combo for row 0 is AncillaryDateCombo2, not AncillaryDateCombo1.
        AncillaryDateCombos[0] = AncillaryDateCombo2;

        // Row 0's combo suggests entries from its own list as the user types, the same as the
        // generated combos. Its TextChanged goes to NormalizeSelection.
        AncillaryComboBoxes[0].AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;

        AncillaryComboBoxes[0].AutoCompleteSource = AutoCompleteSource.ListItems;

        AncillaryComboBoxes[0].TextChanged += new System.EventHandler(NormalizeSelection);

        // A running counter that starts after row 0's date combo. Each generated row uses eight
        // numbers. If the start were 40, row 1 would take 41 to 48 and row 2 would take 49 to 56.
        int tabIndex = AncillaryDateCombo2.TabIndex;

        // Starts at 1 because row 0 already exists. It must run upward, since each row copies
        // geometry from index - 1, which has to be built already.
        for (int index = 1; index < AncillaryCheckBoxes.Length; index++)
        {
            AncillaryCheckBoxes[index] = new System.Windows.Forms.CheckBox();

            // chkAncil

            AncillaryCheckBoxes[index].AutoSize = true;

            // Same left edge as the row above and 25 pixels lower, so the rows stack into a
            // column.
            AncillaryCheckBoxes[index].Location = new System.Drawing.Point(AncillaryCheckBoxes[index - 1].Left, AncillaryCheckBoxes[index - 1].Top + 25);

            // Names count from 1 while array slots count from 0. Slot 1 is named "chkAncil2".
            AncillaryCheckBoxes[index].Name = "chkAncil" + (index + 1);

            AncillaryCheckBoxes[index].Size = AncillaryCheckBoxes[index - 1].Size;

            // Copying from the previous row means every generated check box ends up with row 0's
            // text.
            AncillaryCheckBoxes[index].Text = AncillaryCheckBoxes[index - 1].Text;

            // Every generated check box sends CheckedChanged to HandleLoad.
            AncillaryCheckBoxes[index].CheckedChanged += new System.EventHandler(HandleLoad);

            AncillaryCheckBoxes[index].UseVisualStyleBackColor = true;

            tabIndex = tabIndex + 1;

            AncillaryCheckBoxes[index].TabIndex = tabIndex;

            AncillaryComboBoxes[index] = new System.Windows.Forms.ComboBox();

            // cboAncil

            AncillaryComboBoxes[index].FormattingEnabled = true;

            // Position and size follow the combo in the row above, using the same 25-pixel step as
            // the check boxes.
            AncillaryComboBoxes[index].Location = new System.Drawing.Point(AncillaryComboBoxes[index - 1].Left, AncillaryComboBoxes[index - 1].Top + 25);

            AncillaryComboBoxes[index].Name = "cboAncil" + (index + 1);

            AncillaryComboBoxes[index].Size = AncillaryComboBoxes[index - 1].Size;

            // Generated combos send SelectedIndexChanged to OnAncillaryComboChanged and
            // TextChanged to NormalizeSelection. The constructor gives row 0 only the TextChanged
            // handler.
            AncillaryComboBoxes[index].SelectedIndexChanged += new System.EventHandler(OnAncillaryComboChanged);

            AncillaryComboBoxes[index].TextChanged += new System.EventHandler(NormalizeSelection);

            tabIndex = tabIndex + 1;

            AncillaryComboBoxes[index].TabIndex = tabIndex;

            // Suggest mode with ListItems as the source offers matches from the combo's own Items
            // as the user types.
            AncillaryComboBoxes[index].AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;

            AncillaryComboBoxes[index].AutoCompleteSource = AutoCompleteSource.ListItems;

            AncillaryDateCombos[index] = new System.Windows.Forms.ComboBox();

            AncillaryDateCombos[index].FormattingEnabled = true;

            // Placed under the date combo of the row above, starting from AncillaryDateCombo2 for
            // row 1.
            AncillaryDateCombos[index].Location = new System.Drawing.Point(AncillaryDateCombos[index - 1].Left, AncillaryDateCombos[index - 1].Top + 25);

            AncillaryDateCombos[index].Name = "cbAncilDespatchDate" + (index + 1);

            AncillaryDateCombos[index].Size = AncillaryDateCombos[index - 1].Size;

            // DropDownList lets the user pick only a listed item and not type free text, unlike
            // the ancillary combos above it.
            AncillaryDateCombos[index].DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;

            // Changing the selected date in any generated row calls AncillarySheetChanged.
            AncillaryDateCombos[index].SelectedIndexChanged += new System.EventHandler(AncillarySheetChanged);

            tabIndex = tabIndex + 1;

            AncillaryDateCombos[index].TabIndex = tabIndex;

            // txtAncilPrice

            AncillaryPriceBoxes[index] = new System.Windows.Forms.TextBox();

            // The price box is placed under the price box of the row above, starting from
            // AncillaryPriceBox1.
            AncillaryPriceBoxes[index].Location = new System.Drawing.Point(AncillaryPriceBoxes[index - 1].Left, AncillaryPriceBoxes[index - 1].Top + 25);

            AncillaryPriceBoxes[index].Name = "txtAncilPrice" + (index + 1);

            AncillaryPriceBoxes[index].Size = AncillaryPriceBoxes[index - 1].Size;

            tabIndex = tabIndex + 1;

            AncillaryPriceBoxes[index].TabIndex = tabIndex;

            // txtAncilQty

            AncillaryQuantityBoxes[index] = new System.Windows.Forms.TextBox();

            // The quantity box is placed under QuantityBox's column, going down from the row
            // above.
            AncillaryQuantityBoxes[index].Location = new System.Drawing.Point(AncillaryQuantityBoxes[index - 1].Left, AncillaryQuantityBoxes[index - 1].Top + 25);

            AncillaryQuantityBoxes[index].Name = "txtAncilQty" + (index + 1);

            AncillaryQuantityBoxes[index].Size = AncillaryQuantityBoxes[index - 1].Size;

            tabIndex = tabIndex + 1;

            AncillaryQuantityBoxes[index].TabIndex = tabIndex;

            // lblAncilPrice

            AncillaryPriceLabels[index] = new System.Windows.Forms.Label();

            // With AutoSize on, the label resizes to fit its text, so the fixed 13 by 13 size set
            // next is only where it starts.
            AncillaryPriceLabels[index].AutoSize = true;

            AncillaryPriceLabels[index].Location = new System.Drawing.Point(AncillaryPriceLabels[index - 1].Left, AncillaryPriceLabels[index - 1].Top + 25);

            AncillaryPriceLabels[index].Name = "lblAncilPrice" + (index + 1);

            AncillaryPriceLabels[index].Size = new System.Drawing.Size(13, 13);

            // Each generated price label shows "$" and is not copied from row 0's label.
            AncillaryPriceLabels[index].Text = "$";

            // Labels also take a number, which is why the counter moves forward eight times per
            // row and not six.
            tabIndex = tabIndex + 1;

            AncillaryPriceLabels[index].TabIndex = tabIndex;

            // lblAncilQuantity

            AncillaryLabels[index] = new System.Windows.Forms.Label();

            AncillaryLabels[index].AutoSize = true;

            AncillaryLabels[index].Location = new System.Drawing.Point(AncillaryLabels[index - 1].Left, AncillaryLabels[index - 1].Top + 25);

            AncillaryLabels[index].Name = "lblAncilQuantity" + (index + 1);

            AncillaryLabels[index].Size = new System.Drawing.Size(13, 13);

            // Each generated quantity label shows "x".
            AncillaryLabels[index].Text = "x";

            tabIndex = tabIndex + 1;

            AncillaryLabels[index].TabIndex = tabIndex;

            // btnRemoveAncil

            AncillaryRemoveButtons[index] = new System.Windows.Forms.Button();

            // With AutoSize off, the size copied from the row above is kept, so every generated
            // button matches RemoveButton.
            AncillaryRemoveButtons[index].AutoSize = false;

            AncillaryRemoveButtons[index].Location = new System.Drawing.Point(AncillaryRemoveButtons[index - 1].Left, AncillaryRemoveButtons[index - 1].Top + 25);

            AncillaryRemoveButtons[index].Name = "btnRemoveAncil" + (index + 1);

            AncillaryRemoveButtons[index].Size = AncillaryRemoveButtons[index - 1].Size;

            // Generated remove buttons show "-" whatever text RemoveButton has.
            AncillaryRemoveButtons[index].Text = "-";

            AncillaryRemoveButtons[index].Click += new System.EventHandler(RemoveAncillary);

            tabIndex = tabIndex + 1;

            AncillaryRemoveButtons[index].TabIndex = tabIndex;

            // A control only appears once it is added to a parent. All eight controls of each
            // generated row go into AncillaryPanel.
            AncillaryPanel.Controls.Add(AncillaryCheckBoxes[index]);

            AncillaryPanel.Controls.Add(AncillaryComboBoxes[index]);

            AncillaryPanel.Controls.Add(AncillaryQuantityBoxes[index]);

            AncillaryPanel.Controls.Add(AncillaryPriceBoxes[index]);

            AncillaryPanel.Controls.Add(AncillaryPriceLabels[index]);

            AncillaryPanel.Controls.Add(AncillaryLabels[index]);

            AncillaryPanel.Controls.Add(AncillaryRemoveButtons[index]);

            AncillaryPanel.Controls.Add(AncillaryDateCombos[index]);
        }

        // Totals and Payment start open. Summary, Details, Header, Item, Ancillary and Config
        // start collapsed.
        TotalsSection.SetExpanded(true);

        PaymentSection.SetExpanded(true);

        SummarySection.SetExpanded(false);

        DetailsSection.SetExpanded(false);

        HeaderSection.SetExpanded(false);

        ItemSection.SetExpanded(false);

        AncillarySection.SetExpanded(false);

        // AncillaryPanel and ReceiptSection get no SetExpanded call, so they keep whatever state
        // they already had.
        ConfigPanel.SetExpanded(false);

        // Only these three flags get explicit values. The other bools stay false and the integers
        // stay zero.
        IsBusy = false;

        IsLongNote = false;

        IsMediumNote = true;
    }

    #endregion
}
