/*
 * Shows one silencer selection in a tool window and lets the user price it, annotate it, pick its
 * ancillaries and attach it or its ancillaries to proforma job sheets. LoadSilencerSpec is the
 * entry point: it reads Tag, which must hold a SilencerDataSheet (a fresh selection) or a
 * QuoteItem (a scheduled item), and binds the controls to that object and its sheet and product.
 * The ten ancillary rows are driven by parallel arrays indexed by row; PopulateAncillaries
 * rebuilds them from silencerSheet.Ancillaries and SaveAncillaries writes them back, so every edit
 * path calls Save then Populate. The isLoading and isLoadingProforma flags stop change handlers
 * from writing back while the code itself fills controls. DEBUG is defined so the Debug.Print
 * calls in the plan handlers are compiled in.
 */
#define DEBUG

using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

public partial class DetailListForm : Form {

	/// <summary>
	/// Designer-created controls; the constructor gathers the sound grids and the first ancillary
	/// row into the index-ordered arrays declared further down.
	/// </summary>
	private FlowLayoutPanel flowLayoutPanel1;
	private Button btnAddTo;
	private Button btnPrint;
	private Button btnWebsite;
	private Button btnExportSpec;
	private Panel pnlContainer;
	private CollapsiblePanel cpnlDrawing;
	private CollapsiblePanel cpnlSound;
	private TableLayoutPanel tpnlRegenData;
	private Label label12;
	private Label label11;
	private Label label10;
	private Label label9;
	private Label label8;
	private Label label7;
	private Label label6;
	private Label label5;
	private Label label4;
	private Label lblRegenNoise;
	private CollapsiblePanel cpnlNominal;
	private SplitContainer splitContainer1;
	private PictureBox picProduct;
	private FlowLayoutPanel pnlNominalTop;
	private TextBox txtProductCode;
	private Label label1;
	private TextBox txtLocation;
	private Label label2;
	private TextBox txtDesignation;
	private Label lblVolume;
	private Label lblDiameter;
	private Label lblMaxDrop;
	private Label lblLength;
	private Label lblHeight;
	private Label lblWeight;
	private TextBox txtHeight;
	private TextBox txtWeight;
	/// <summary>
	/// DefaultTextBox raises a _Deleted event, which is wired to txtNominal_Deleted for the three
	/// requirement boxes.
	/// </summary>
	private DefaultTextBox txtMaxDrop;
	private DefaultTextBox txtVolume;
	private TextBox txtVelocity;
	private TextBox txtDiameter;
	private TextBox txtType;
	private TextBox txtRaName;
	private TextBox txtRaDba;
	private TextBox txtRa8k;
	private TextBox txtRa4k;
	private TextBox txtRa2k;
	private TextBox txtRa1k;
	private TextBox txtRa500;
	private TextBox txtRa250;
	private TextBox txtRa125;
	private TextBox txtRa63;
	private TextBox txtRrName;
	private TextBox txtRrDba;
	private TextBox txtRr63;
	private TextBox txtRr125;
	private TextBox txtRr250;
	private TextBox txtRr500;
	private TextBox txtRr1k;
	private TextBox txtRr2k;
	private TextBox txtRr4k;
	private TextBox txtRr8k;
	private Label lblVelocity;
	private Panel pnlWarning;
	private Label lblWarning;
	private CollapsiblePanel cpnlPricing;
	/// <summary>
	/// UnitComboBox exposes PreviousSelectedIndex, which cboPlan_SelectedIndexChanged uses to tell
	/// whether the plan has just left its first entry.
	/// </summary>
	private UnitComboBox cboPlan;
	private CollapsiblePanel cpnlProforma;
	private Label lblAncilPerUnit;
	private TextBox txtAncilPrice;
	private Label lblPricePerUnit;
	private TextBox txtPricePer;
	private TextBox txtSubTotal;
	private Label lblSubTotal;
	private Label lblQuantity;
	private TextBox txtQuantity;
	private TextBox txtTotalPer;
	private Label lblTotalPerUnit;
	private Label lblFreightCost;
	private TextBox txtFreightPerc;
	private TextBox txtAdjPrice;
	private Label lblAdjPrice;
	private Label lblPricePlan;
	private TextBox txtTaxPerc;
	private TextBox txtTotalPrice;
	private Label lblTaxName;
	private Label lblTaxCurrency;
	private CollapsiblePanel cpnlNotes;
	private TextBox txtNotes;
	private CollapsiblePanel cpnlAncillaries;
	private Label label13;
	private FlowLayoutPanel flowLayoutPanel2;
	private ToolTip toolTip1;
	private TextBox txtAncilQty1;
	private ComboBox cboAncil1;
	private CheckBox chkAncil1;
	private ComboBox cboAncilGroup;
	private TextBox txtAncilPrice1;
	private Label lblAncilQuantity1;
	private Label lblAncilPrice1;
	private Button btnAddAncil;
	private TableLayoutPanel tpnlInsertionData;
	private TextBox txtIrDba;
	private TextBox txtIr63;
	private TextBox txtIr125;
	private TextBox txtIr250;
	private TextBox txtIr500;
	private TextBox txtIr1k;
	private TextBox txtIr2k;
	private TextBox txtIr4k;
	private TextBox txtIr8k;
	private TextBox textBox11;
	private TextBox txtIaDba;
	private TextBox txtIa8k;
	private TextBox txtIa4k;
	private TextBox txtIa2k;
	private TextBox txtIa1k;
	private TextBox txtIa500;
	private TextBox txtIa250;
	private TextBox txtIa125;
	private Label label15;
	private Label label16;
	private Label label17;
	private Label label18;
	private Label label19;
	private Label label20;
	private Label label21;
	private Label label23;
	private Label lblInsertionLoss;
	private TextBox txtIa63;
	private TextBox txtIaName;
	private FlowLayoutPanel flowLayoutPanel3;
	private Label label25;
	private TextBox txtISoundDist;
	private TextBox txtLength;
	private DefaultTextBox txtLoss;
	private Label lblLoss;
	private CheckBox chkAlternative;
	private Label lblProductCode;
	private Button btnSave;
	private Button btnCancel;
	private PictureBox picDrawing;
	private Button btnDrawingSave;
	private Button btnDrawingZoom;
	private SaveFileDialog saveFileDialog1;
	private Button btnAncilRemove;
	private Label label14;
	private ComboBox cbDespatchDates;
	private TextBox txtOrderNo;
	private Label label22;
	private Label label27;
	private TextBox txtProformaComment;
	private Button btnAddToAnalysis;
	private CheckBox chkProforma1;
	private ComboBox cbAncilDespatchDate1;
	private Panel pnlChangeCase;
	private Button btnTitleCase;
	private Button btnUpperCase;
	private Button btnLowerCase;
	private Panel pnlTextNote;
	private TextBox txtExtDia;
	private Label lblExtDia;
	private Label lblSubmittedWarning;
	private Label lblNoteLength;
	private Label lblAncillaryPricingPlan;
	private ComboBox cboAncilPlan;
	private ErrorProvider errorProvider1;
	private Panel pnlPlanSync;
	private Label label50;
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Filled from AddCategoryForm after the user picks the "( Add New Category )" entry.
	/// </summary>
	public AncillaryRange NewAncillaryRange;

	/// <summary>
	/// The category returned by AddCategoryForm; it is added to the project catalog only when it is
	/// not already there.
	/// </summary>
	public AncillaryCategory NewAncillaryCategory;

	/// <summary>
	/// Index into UnitConverter.FlowUnits, read in LoadSilencerSpec; values shown are converted
	/// from unit 0 into it, and txtNominal_Deleted converts typed values back to unit 0.
	/// </summary>
	private int airflowUnit;

	/// <summary>
	/// Index into UnitConverter.PressureUnits; unit 0 is shown as whole numbers, any other unit
	/// with two decimals.
	/// </summary>
	private int pressureUnit;

	/// <summary>
	/// Set by txtNotes_KeyDown when Enter is pressed, so the next KeyPress is swallowed and the
	/// notes box receives no line break.
	/// </summary>
	private bool suppressEnterKey;

	/// <summary>
	/// True while the form fills controls itself; cboAncil_TextChanged,
	/// cbAncilDespatchDate_SelectedIndexChanged and txtPricePer_Changed skip their work while it is
	/// set.
	/// </summary>
	private bool isLoading;

	/// <summary>
	/// True while LoadProformaSelection rebuilds cbDespatchDates, so its change handler does not
	/// reassign the item.
	/// </summary>
	private bool isLoadingProforma;

	/// <summary>
	/// The three case flags are set together by the case buttons so that at most one is true;
	/// ApplyCaseMode checks them in upper, lower, title order.
	/// </summary>
	private bool upperCaseMode;

	private bool lowerCaseMode;

	private bool titleCaseMode;

	/// <summary>
	/// Full height of the Sound Data panel, taken in the Load handler and restored before the
	/// regenerated noise rows are hidden.
	/// </summary>
	private int soundPanelHeight;

	/// <summary>
	/// Snapshot from QuoteItem.Duplicate taken in LoadSilencerSpec; btnCancel_Click puts it back
	/// into the schedule in place of the edited item.
	/// </summary>
	private QuoteItem originalItem;

	/// <summary>
	/// Panels whose expanded and print flags are stored on close, each under its PanelSettingsKey.
	/// </summary>
	private CollapsiblePanel[] allPanels;

	private CollapsiblePanel[] editablePanels;

	/// <summary>
	/// The four sound arrays are indexed by octave band, 0 for 63 Hz up to 7 for 8 kHz, the same
	/// order as SoundLevels, RegenNoise and the requirement arrays.
	/// </summary>
	private TextBox[] insertionAchievedBoxes;

	private TextBox[] insertionRequiredBoxes;

	private TextBox[] regenAchievedBoxes;

	private TextBox[] regenRequiredBoxes;

	/// <summary>
	/// The data sheet being shown; for a QuoteItem it is the item's own Selection, for a data sheet
	/// Tag it is the result of Copy().
	/// </summary>
	private SilencerDataSheet silencerSheet;

	/// <summary>
	/// The sheet's Product, refreshed in LoadSilencerSpec and btnWebsite_Click.
	/// </summary>
	private SilencerProduct silencerProduct;

	/// <summary>
	/// The eight ancillary arrays describe one row per index; PopulateAncillaries and
	/// SaveAncillaries rely on index i meaning the same row in each.
	/// </summary>
	private CheckBox[] ancillaryCheckBoxes;

	private ComboBox[] ancillaryCombos;

	private TextBox[] ancillaryQuantityBoxes;

	private TextBox[] ancillaryPriceBoxes;

	private Label[] ancillaryQuantityLabels;

	private Label[] ancillaryPriceLabels;

	/// <summary>
	/// Each remove button's Tag holds the AncillarySelection of its row, set in
	/// PopulateAncillaries.
	/// </summary>
	private Button[] ancillaryRemoveButtons;

	/// <summary>
	/// Each despatch combo's Tag holds its row's AncillarySelection, which
	/// cbAncilDespatchDate_SelectedIndexChanged updates.
	/// </summary>
	private ComboBox[] ancillaryDespatchCombos;

	/// <summary>
	/// Builds the designer layout, groups controls into the index arrays and creates ancillary rows
	/// 1 to 9 as copies of designer row 0.
	/// </summary>
	public DetailListForm() {
		this.InitializeComponent();
		// Order here is the order in which DetailListForm_FormClosing stores panel states.
		this.allPanels = new CollapsiblePanel[6];
		this.allPanels[0] = this.cpnlNominal;
		this.allPanels[1] = this.cpnlSound;
		this.allPanels[2] = this.cpnlDrawing;
		this.allPanels[3] = this.cpnlPricing;
		this.allPanels[4] = this.cpnlNotes;
		this.allPanels[5] = this.cpnlAncillaries;
		this.editablePanels = new CollapsiblePanel[2];
		this.editablePanels[0] = this.cpnlPricing;
		this.editablePanels[1] = this.cpnlNotes;
		// Band order 63, 125, 250, 500, 1k, 2k, 4k, 8k matches array index 0 to 7 used in
		// ShowWarningsAndSoundData and the text-changed handlers.
		this.insertionAchievedBoxes = new TextBox[8];
		this.insertionAchievedBoxes[0] = this.txtIa63;
		this.insertionAchievedBoxes[1] = this.txtIa125;
		this.insertionAchievedBoxes[2] = this.txtIa250;
		this.insertionAchievedBoxes[3] = this.txtIa500;
		this.insertionAchievedBoxes[4] = this.txtIa1k;
		this.insertionAchievedBoxes[5] = this.txtIa2k;
		this.insertionAchievedBoxes[6] = this.txtIa4k;
		this.insertionAchievedBoxes[7] = this.txtIa8k;
		this.insertionRequiredBoxes = new TextBox[8];
		this.insertionRequiredBoxes[0] = this.txtIr63;
		this.insertionRequiredBoxes[1] = this.txtIr125;
		this.insertionRequiredBoxes[2] = this.txtIr250;
		this.insertionRequiredBoxes[3] = this.txtIr500;
		this.insertionRequiredBoxes[4] = this.txtIr1k;
		this.insertionRequiredBoxes[5] = this.txtIr2k;
		this.insertionRequiredBoxes[6] = this.txtIr4k;
		this.insertionRequiredBoxes[7] = this.txtIr8k;
		this.regenAchievedBoxes = new TextBox[8];
		this.regenAchievedBoxes[0] = this.txtRa63;
		this.regenAchievedBoxes[1] = this.txtRa125;
		this.regenAchievedBoxes[2] = this.txtRa250;
		this.regenAchievedBoxes[3] = this.txtRa500;
		this.regenAchievedBoxes[4] = this.txtRa1k;
		this.regenAchievedBoxes[5] = this.txtRa2k;
		this.regenAchievedBoxes[6] = this.txtRa4k;
		this.regenAchievedBoxes[7] = this.txtRa8k;
		this.regenRequiredBoxes = new TextBox[8];
		this.regenRequiredBoxes[0] = this.txtRr63;
		this.regenRequiredBoxes[1] = this.txtRr125;
		this.regenRequiredBoxes[2] = this.txtRr250;
		this.regenRequiredBoxes[3] = this.txtRr500;
		this.regenRequiredBoxes[4] = this.txtRr1k;
		this.regenRequiredBoxes[5] = this.txtRr2k;
		this.regenRequiredBoxes[6] = this.txtRr4k;
		this.regenRequiredBoxes[7] = this.txtRr8k;
		// Ten rows in all, indexes 0 to 9; several methods test for row 9 as the last one.
		this.ancillaryCheckBoxes = new CheckBox[10];
		this.ancillaryCombos = new ComboBox[10];
		this.ancillaryQuantityBoxes = new TextBox[10];
		this.ancillaryPriceBoxes = new TextBox[10];
		this.ancillaryPriceLabels = new Label[10];
		this.ancillaryQuantityLabels = new Label[10];
		this.ancillaryRemoveButtons = new Button[10];
		this.ancillaryDespatchCombos = new ComboBox[10];
		// Row 0 comes from the designer, so every later row can copy its position and size from
		// the row before.
		this.ancillaryCheckBoxes[0] = this.chkAncil1;
		this.ancillaryCombos[0] = this.cboAncil1;
		this.ancillaryQuantityBoxes[0] = this.txtAncilQty1;
		this.ancillaryPriceBoxes[0] = this.txtAncilPrice1;
		this.ancillaryPriceLabels[0] = this.lblAncilPrice1;
		this.ancillaryQuantityLabels[0] = this.lblAncilQuantity1;
		this.ancillaryRemoveButtons[0] = this.btnAncilRemove;
		this.ancillaryDespatchCombos[0] = this.cbAncilDespatchDate1;
		// Row 0's SelectedIndexChanged is wired in InitializeComponent, so only autocomplete and
		// TextChanged are added for it here.
		this.ancillaryCombos[0].AutoCompleteMode = AutoCompleteMode.Suggest;
		this.ancillaryCombos[0].AutoCompleteSource = AutoCompleteSource.ListItems;
		this.ancillaryCombos[0].TextChanged += this.cboAncil_TextChanged;
		// Tab indexes for the created rows count up from 0 in creation order.
		int tabIndex = 0;
		// Each new row copies its neighbour's left edge and sits 25 pixels lower; for example row
		// 1 of a row-0 checkbox at top 28 lands at top 53.
		for (int i = 1; i < this.ancillaryCheckBoxes.Length; i++) {
			this.ancillaryCheckBoxes[i] = new CheckBox();
			this.ancillaryCheckBoxes[i].AutoSize = true;
			this.ancillaryCheckBoxes[i].Location = new Point(this.ancillaryCheckBoxes[i - 1].Left, this.ancillaryCheckBoxes[i - 1].Top + 25);
			this.ancillaryCheckBoxes[i].Name = "chkAncil" + (i + 1).ToString();
			this.ancillaryCheckBoxes[i].Size = this.ancillaryCheckBoxes[i - 1].Size;
			// The checkbox caption is a placeholder copied from row 0; PopulateAncillaries or
			// btnAddAncil_Click replaces it with a category description.
			this.ancillaryCheckBoxes[i].Text = this.ancillaryCheckBoxes[i - 1].Text;
			this.ancillaryCheckBoxes[i].UseVisualStyleBackColor = true;
			this.ancillaryCheckBoxes[i].TabIndex = tabIndex++;
			this.ancillaryCombos[i] = new ComboBox();
			this.ancillaryCombos[i].FormattingEnabled = true;
			this.ancillaryCombos[i].Location = new Point(this.ancillaryCombos[i - 1].Left, this.ancillaryCombos[i - 1].Top + 25);
			this.ancillaryCombos[i].Name = "cboAncil" + (i + 1).ToString();
			this.ancillaryCombos[i].Size = this.ancillaryCombos[i - 1].Size;
			this.ancillaryCombos[i].SelectedIndexChanged += this.cboAncil_SelectedIndexChanged;
			this.ancillaryCombos[i].TextChanged += this.cboAncil_TextChanged;
			this.ancillaryCombos[i].TabIndex = tabIndex++;
			this.ancillaryCombos[i].AutoCompleteMode = AutoCompleteMode.Suggest;
			this.ancillaryCombos[i].AutoCompleteSource = AutoCompleteSource.ListItems;
			this.ancillaryDespatchCombos[i] = new ComboBox();
			this.ancillaryDespatchCombos[i].FormattingEnabled = true;
			// Despatch combos are drop-down lists, so only the listed items (blank, next proforma,
			// job sheets) can be chosen.
			this.ancillaryDespatchCombos[i].DropDownStyle = ComboBoxStyle.DropDownList;
			this.ancillaryDespatchCombos[i].Location = new Point(this.ancillaryDespatchCombos[i - 1].Left, this.ancillaryDespatchCombos[i - 1].Top + 25);
			this.ancillaryDespatchCombos[i].Name = "cbAncilDespatchDate" + (i + 1).ToString();
			this.ancillaryDespatchCombos[i].Size = this.ancillaryDespatchCombos[i - 1].Size;
			this.ancillaryDespatchCombos[i].SelectedIndexChanged += this.cbAncilDespatchDate_SelectedIndexChanged;
			this.ancillaryDespatchCombos[i].TabIndex = tabIndex++;
			this.ancillaryPriceBoxes[i] = new TextBox();
			this.ancillaryPriceBoxes[i].Location = new Point(this.ancillaryPriceBoxes[i - 1].Left, this.ancillaryPriceBoxes[i - 1].Top + 25);
			this.ancillaryPriceBoxes[i].Name = "txtAncilPrice" + (i + 1).ToString();
			this.ancillaryPriceBoxes[i].Size = this.ancillaryPriceBoxes[i - 1].Size;
			this.ancillaryPriceBoxes[i].TabIndex = tabIndex++;
			this.ancillaryQuantityBoxes[i] = new TextBox();
			this.ancillaryQuantityBoxes[i].Location = new Point(this.ancillaryQuantityBoxes[i - 1].Left, this.ancillaryQuantityBoxes[i - 1].Top + 25);
			this.ancillaryQuantityBoxes[i].Name = "txtAncilQty" + (i + 1).ToString();
			this.ancillaryQuantityBoxes[i].Size = this.ancillaryQuantityBoxes[i - 1].Size;
			this.ancillaryQuantityBoxes[i].TabIndex = tabIndex++;
			this.ancillaryPriceLabels[i] = new Label();
			this.ancillaryPriceLabels[i].AutoSize = true;
			this.ancillaryPriceLabels[i].Location = new Point(this.ancillaryPriceLabels[i - 1].Left, this.ancillaryPriceLabels[i - 1].Top + 25);
			this.ancillaryPriceLabels[i].Name = "lblAncilPrice" + (i + 1).ToString();
			this.ancillaryPriceLabels[i].Size = new Size(13, 13);
			this.ancillaryPriceLabels[i].Text = "$";
			this.ancillaryPriceLabels[i].TabIndex = tabIndex++;
			this.ancillaryQuantityLabels[i] = new Label();
			this.ancillaryQuantityLabels[i].AutoSize = true;
			this.ancillaryQuantityLabels[i].Location = new Point(this.ancillaryQuantityLabels[i - 1].Left, this.ancillaryQuantityLabels[i - 1].Top + 25);
			this.ancillaryQuantityLabels[i].Name = "lblAncilQuantity" + (i + 1).ToString();
			this.ancillaryQuantityLabels[i].Size = new Size(13, 13);
			this.ancillaryQuantityLabels[i].Text = "x";
			this.ancillaryQuantityLabels[i].TabIndex = tabIndex++;
			this.ancillaryRemoveButtons[i] = new Button();
			this.ancillaryRemoveButtons[i].AutoSize = false;
			this.ancillaryRemoveButtons[i].Location = new Point(this.ancillaryRemoveButtons[i - 1].Left, this.ancillaryRemoveButtons[i - 1].Top + 25);
			this.ancillaryRemoveButtons[i].Name = "btnAncilRemove" + (i + 1).ToString();
			this.ancillaryRemoveButtons[i].Size = this.ancillaryRemoveButtons[i - 1].Size;
			this.ancillaryRemoveButtons[i].Text = "-";
			this.ancillaryRemoveButtons[i].Click += this.btnAncilRemove_Click;
			this.ancillaryRemoveButtons[i].TabIndex = tabIndex++;
			// The created controls become children of the Ancillaries panel so they scroll and
			// collapse with it.
			this.cpnlAncillaries.Controls.Add(this.ancillaryCheckBoxes[i]);
			this.cpnlAncillaries.Controls.Add(this.ancillaryCombos[i]);
			this.cpnlAncillaries.Controls.Add(this.ancillaryQuantityBoxes[i]);
			this.cpnlAncillaries.Controls.Add(this.ancillaryPriceBoxes[i]);
			this.cpnlAncillaries.Controls.Add(this.ancillaryPriceLabels[i]);
			this.cpnlAncillaries.Controls.Add(this.ancillaryQuantityLabels[i]);
			this.cpnlAncillaries.Controls.Add(this.ancillaryRemoveButtons[i]);
			this.cpnlAncillaries.Controls.Add(this.ancillaryDespatchCombos[i]);
		}
		// Only Nominal Data starts expanded; Ancillaries is not set here.
		this.cpnlNominal.SetExpanded(true);
		this.cpnlSound.SetExpanded(false);
		this.cpnlDrawing.SetExpanded(false);
		this.cpnlPricing.SetExpanded(false);
		this.cpnlNotes.SetExpanded(false);
		this.picProduct.Image = null;
		this.upperCaseMode = false;
		this.lowerCaseMode = false;
		// Title case is the starting mode, so LoadSilencerSpec's call to ApplyCaseMode title-cases
		// the notes.
		this.titleCaseMode = true;
	}

	/// <summary>
	/// Releases the designer container and every component registered with it (tool tip, error
	/// provider, collapsible panels).
	/// </summary>
	private void DisposeComponents() {
		if (this.components != null) {
			this.components.Dispose();
		}
	}

	/// <summary>
	/// Creates and lays out all designer controls and wires their event handlers; the row-indexed
	/// arrays are filled afterwards in the constructor.
	/// </summary>
	private void InitializeComponent() {
		this.components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DetailListForm));
		this.flowLayoutPanel1 = new FlowLayoutPanel();
		this.btnAddTo = new Button();
		this.btnSave = new Button();
		this.btnCancel = new Button();
		this.btnPrint = new Button();
		this.btnWebsite = new Button();
		this.btnExportSpec = new Button();
		this.btnAddToAnalysis = new Button();
		this.pnlWarning = new Panel();
		this.lblWarning = new Label();
		this.pnlContainer = new Panel();
		this.cpnlProforma = new CollapsiblePanel(this.components);
		this.label27 = new Label();
		this.txtProformaComment = new TextBox();
		this.label14 = new Label();
		this.cbDespatchDates = new ComboBox();
		this.txtOrderNo = new TextBox();
		this.label22 = new Label();
		this.cpnlAncillaries = new CollapsiblePanel(this.components);
		this.cbAncilDespatchDate1 = new ComboBox();
		this.chkProforma1 = new CheckBox();
		this.btnAncilRemove = new Button();
		this.txtAncilPrice1 = new TextBox();
		this.lblAncilQuantity1 = new Label();
		this.lblAncilPrice1 = new Label();
		this.cboAncil1 = new ComboBox();
		this.cboAncilGroup = new ComboBox();
		this.chkAncil1 = new CheckBox();
		this.btnAddAncil = new Button();
		this.txtAncilQty1 = new TextBox();
		this.cpnlNotes = new CollapsiblePanel(this.components);
		this.pnlChangeCase = new Panel();
		this.lblNoteLength = new Label();
		this.lblSubmittedWarning = new Label();
		this.btnTitleCase = new Button();
		this.btnUpperCase = new Button();
		this.btnLowerCase = new Button();
		this.pnlTextNote = new Panel();
		this.txtNotes = new TextBox();
		this.cpnlDrawing = new CollapsiblePanel(this.components);
		this.btnDrawingSave = new Button();
		this.btnDrawingZoom = new Button();
		this.picDrawing = new PictureBox();
		this.cpnlSound = new CollapsiblePanel(this.components);
		this.tpnlInsertionData = new TableLayoutPanel();
		this.txtIrDba = new TextBox();
		this.txtIr63 = new TextBox();
		this.txtIr125 = new TextBox();
		this.txtIr250 = new TextBox();
		this.txtIr500 = new TextBox();
		this.txtIr1k = new TextBox();
		this.txtIr2k = new TextBox();
		this.txtIr4k = new TextBox();
		this.txtIr8k = new TextBox();
		this.textBox11 = new TextBox();
		this.txtIaDba = new TextBox();
		this.txtIa8k = new TextBox();
		this.txtIa4k = new TextBox();
		this.txtIa2k = new TextBox();
		this.txtIa1k = new TextBox();
		this.txtIa500 = new TextBox();
		this.txtIa250 = new TextBox();
		this.txtIa125 = new TextBox();
		this.label15 = new Label();
		this.label16 = new Label();
		this.label17 = new Label();
		this.label18 = new Label();
		this.label19 = new Label();
		this.label20 = new Label();
		this.label21 = new Label();
		this.label23 = new Label();
		this.lblInsertionLoss = new Label();
		this.txtIa63 = new TextBox();
		this.txtIaName = new TextBox();
		this.flowLayoutPanel3 = new FlowLayoutPanel();
		this.label25 = new Label();
		this.txtISoundDist = new TextBox();
		this.tpnlRegenData = new TableLayoutPanel();
		this.txtRrDba = new TextBox();
		this.txtRr63 = new TextBox();
		this.txtRr125 = new TextBox();
		this.txtRr250 = new TextBox();
		this.txtRr500 = new TextBox();
		this.txtRr1k = new TextBox();
		this.txtRr2k = new TextBox();
		this.txtRr4k = new TextBox();
		this.txtRr8k = new TextBox();
		this.txtRrName = new TextBox();
		this.txtRaDba = new TextBox();
		this.txtRa8k = new TextBox();
		this.txtRa4k = new TextBox();
		this.txtRa2k = new TextBox();
		this.txtRa1k = new TextBox();
		this.txtRa500 = new TextBox();
		this.txtRa250 = new TextBox();
		this.txtRa125 = new TextBox();
		this.label11 = new Label();
		this.label10 = new Label();
		this.label9 = new Label();
		this.label8 = new Label();
		this.label7 = new Label();
		this.label6 = new Label();
		this.label5 = new Label();
		this.label4 = new Label();
		this.lblRegenNoise = new Label();
		this.txtRaName = new TextBox();
		this.flowLayoutPanel2 = new FlowLayoutPanel();
		this.label13 = new Label();
		this.txtRa63 = new TextBox();
		this.cpnlPricing = new CollapsiblePanel(this.components);
		this.lblAncillaryPricingPlan = new Label();
		this.pnlPlanSync = new Panel();
		this.label50 = new Label();
		this.cboAncilPlan = new ComboBox();
		this.lblFreightCost = new Label();
		this.txtFreightPerc = new TextBox();
		this.txtAdjPrice = new TextBox();
		this.txtTaxPerc = new TextBox();
		this.txtTotalPrice = new TextBox();
		this.lblTaxName = new Label();
		this.txtSubTotal = new TextBox();
		this.lblQuantity = new Label();
		this.txtTotalPer = new TextBox();
		this.txtQuantity = new TextBox();
		this.lblTotalPerUnit = new Label();
		this.lblAdjPrice = new Label();
		this.lblSubTotal = new Label();
		this.lblPricePlan = new Label();
		this.txtAncilPrice = new TextBox();
		this.cboPlan = new UnitComboBox(this.components);
		this.lblAncilPerUnit = new Label();
		this.lblPricePerUnit = new Label();
		this.txtPricePer = new TextBox();
		this.lblTaxCurrency = new Label();
		this.cpnlNominal = new CollapsiblePanel(this.components);
		this.splitContainer1 = new SplitContainer();
		this.picProduct = new PictureBox();
		this.txtExtDia = new TextBox();
		this.lblExtDia = new Label();
		this.lblProductCode = new Label();
		this.txtLoss = new DefaultTextBox(this.components);
		this.lblLoss = new Label();
		this.txtProductCode = new TextBox();
		this.txtLength = new TextBox();
		this.txtHeight = new TextBox();
		this.txtVelocity = new TextBox();
		this.lblVelocity = new Label();
		this.txtWeight = new TextBox();
		this.txtMaxDrop = new DefaultTextBox(this.components);
		this.txtVolume = new DefaultTextBox(this.components);
		this.txtDiameter = new TextBox();
		this.txtType = new TextBox();
		this.lblWeight = new Label();
		this.lblMaxDrop = new Label();
		this.lblLength = new Label();
		this.lblHeight = new Label();
		this.lblVolume = new Label();
		this.lblDiameter = new Label();
		this.pnlNominalTop = new FlowLayoutPanel();
		this.label1 = new Label();
		this.txtLocation = new TextBox();
		this.label2 = new Label();
		this.txtDesignation = new TextBox();
		this.chkAlternative = new CheckBox();
		this.label12 = new Label();
		this.toolTip1 = new ToolTip(this.components);
		this.saveFileDialog1 = new SaveFileDialog();
		this.errorProvider1 = new ErrorProvider(this.components);
		this.flowLayoutPanel1.SuspendLayout();
		this.pnlWarning.SuspendLayout();
		this.pnlContainer.SuspendLayout();
		this.cpnlProforma.SuspendLayout();
		this.cpnlAncillaries.SuspendLayout();
		this.cpnlNotes.SuspendLayout();
		this.pnlChangeCase.SuspendLayout();
		this.pnlTextNote.SuspendLayout();
		this.cpnlDrawing.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.picDrawing)).BeginInit();
		this.cpnlSound.SuspendLayout();
		this.tpnlInsertionData.SuspendLayout();
		this.flowLayoutPanel3.SuspendLayout();
		this.tpnlRegenData.SuspendLayout();
		this.flowLayoutPanel2.SuspendLayout();
		this.cpnlPricing.SuspendLayout();
		this.pnlPlanSync.SuspendLayout();
		this.cpnlNominal.SuspendLayout();
		this.splitContainer1.Panel1.SuspendLayout();
		this.splitContainer1.Panel2.SuspendLayout();
		this.splitContainer1.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.picProduct)).BeginInit();
		this.pnlNominalTop.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
		this.SuspendLayout();
		// 
		// flowLayoutPanel1
		// 
		this.flowLayoutPanel1.AutoSize = true;
		this.flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.flowLayoutPanel1.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("flowLayoutPanel1.BackgroundImage")));
		this.flowLayoutPanel1.Controls.Add(this.btnAddTo);
		this.flowLayoutPanel1.Controls.Add(this.btnSave);
		this.flowLayoutPanel1.Controls.Add(this.btnCancel);
		this.flowLayoutPanel1.Controls.Add(this.btnPrint);
		this.flowLayoutPanel1.Controls.Add(this.btnWebsite);
		this.flowLayoutPanel1.Controls.Add(this.btnExportSpec);
		this.flowLayoutPanel1.Controls.Add(this.btnAddToAnalysis);
		this.flowLayoutPanel1.Dock = DockStyle.Top;
		this.flowLayoutPanel1.Location = new Point(0, 0);
		this.flowLayoutPanel1.Name = "flowLayoutPanel1";
		this.flowLayoutPanel1.Size = new Size(436, 57);
		this.flowLayoutPanel1.TabIndex = 12;
		// 
		// btnAddTo
		// 
		this.btnAddTo.ImageAlign = ContentAlignment.MiddleLeft;
		this.btnAddTo.Location = new Point(3, 3);
		this.btnAddTo.Name = "btnAddTo";
		this.btnAddTo.Size = new Size(107, 22);
		this.btnAddTo.TabIndex = 1;
		this.btnAddTo.Text = "Add to Schedule";
		this.btnAddTo.UseVisualStyleBackColor = true;
		this.btnAddTo.Click += this.btnAddTo_Click;
		// 
		// btnSave
		// 
		this.btnSave.Location = new Point(116, 3);
		this.btnSave.Name = "btnSave";
		this.btnSave.Size = new Size(58, 23);
		this.btnSave.TabIndex = 2;
		this.btnSave.Text = "Update";
		this.btnSave.UseVisualStyleBackColor = true;
		this.btnSave.Click += this.btnSave_Click;
		// 
		// btnCancel
		// 
		this.btnCancel.Location = new Point(180, 3);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new Size(61, 23);
		this.btnCancel.TabIndex = 3;
		this.btnCancel.Text = "Cancel";
		this.btnCancel.UseVisualStyleBackColor = true;
		this.btnCancel.Click += this.btnCancel_Click;
		// 
		// btnPrint
		// 
		this.btnPrint.ImageAlign = ContentAlignment.MiddleLeft;
		this.btnPrint.Location = new Point(247, 3);
		this.btnPrint.Name = "btnPrint";
		this.btnPrint.Size = new Size(62, 22);
		this.btnPrint.TabIndex = 4;
		this.btnPrint.Text = "Print";
		this.btnPrint.UseVisualStyleBackColor = true;
		this.btnPrint.Click += this.btnPrint_Click;
		// 
		// btnWebsite
		// 
		this.btnWebsite.ImageAlign = ContentAlignment.MiddleLeft;
		this.btnWebsite.Location = new Point(315, 3);
		this.btnWebsite.Name = "btnWebsite";
		this.btnWebsite.Size = new Size(107, 22);
		this.btnWebsite.TabIndex = 5;
		this.btnWebsite.Text = "View on Website";
		this.btnWebsite.UseVisualStyleBackColor = true;
		this.btnWebsite.Click += this.btnWebsite_Click;
		// 
		// btnExportSpec
		// 
		this.btnExportSpec.ImageAlign = ContentAlignment.MiddleLeft;
		this.btnExportSpec.Location = new Point(3, 32);
		this.btnExportSpec.Name = "btnExportSpec";
		this.btnExportSpec.Size = new Size(107, 22);
		this.btnExportSpec.TabIndex = 6;
		this.btnExportSpec.Text = "Export Spec.";
		this.btnExportSpec.UseVisualStyleBackColor = true;
		this.btnExportSpec.Click += this.btnExportSpec_Click;
		// 
		// btnAddToAnalysis
		// 
		this.btnAddToAnalysis.ImageAlign = ContentAlignment.MiddleLeft;
		this.btnAddToAnalysis.Location = new Point(116, 32);
		this.btnAddToAnalysis.Name = "btnAddToAnalysis";
		this.btnAddToAnalysis.Size = new Size(107, 22);
		this.btnAddToAnalysis.TabIndex = 7;
		this.btnAddToAnalysis.Text = "Add To Analysis";
		this.btnAddToAnalysis.UseVisualStyleBackColor = true;
		this.btnAddToAnalysis.Click += this.btnAddToAnalysis_Click;
		// 
		// pnlWarning
		// 
		this.pnlWarning.BackColor = Color.FromArgb(255, 255, 192);
		this.pnlWarning.BorderStyle = BorderStyle.FixedSingle;
		this.pnlWarning.Controls.Add(this.lblWarning);
		this.pnlWarning.Dock = DockStyle.Top;
		this.pnlWarning.Location = new Point(0, 57);
		this.pnlWarning.Name = "pnlWarning";
		this.pnlWarning.Size = new Size(436, 21);
		this.pnlWarning.TabIndex = 0;
		this.pnlWarning.Visible = false;
		// 
		// lblWarning
		// 
		this.lblWarning.ImageAlign = ContentAlignment.MiddleLeft;
		this.lblWarning.Location = new Point(21, 2);
		this.lblWarning.Name = "lblWarning";
		this.lblWarning.Size = new Size(395, 17);
		this.lblWarning.TabIndex = 0;
		this.lblWarning.Text = "#";
		this.lblWarning.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// pnlContainer
		// 
		this.pnlContainer.AutoScroll = true;
		this.pnlContainer.Controls.Add(this.cpnlProforma);
		this.pnlContainer.Controls.Add(this.cpnlAncillaries);
		this.pnlContainer.Controls.Add(this.cpnlNotes);
		this.pnlContainer.Controls.Add(this.cpnlDrawing);
		this.pnlContainer.Controls.Add(this.cpnlSound);
		this.pnlContainer.Controls.Add(this.cpnlPricing);
		this.pnlContainer.Controls.Add(this.cpnlNominal);
		this.pnlContainer.Controls.Add(this.pnlNominalTop);
		this.pnlContainer.Dock = DockStyle.Fill;
		this.pnlContainer.Location = new Point(0, 78);
		this.pnlContainer.Name = "pnlContainer";
		this.pnlContainer.Size = new Size(436, 588);
		this.pnlContainer.TabIndex = 18;
		// 
		// cpnlProforma
		// 
		this.cpnlProforma.BackColor = SystemColors.ControlLight;
		this.cpnlProforma.Controls.Add(this.label27);
		this.cpnlProforma.Controls.Add(this.txtProformaComment);
		this.cpnlProforma.Controls.Add(this.label14);
		this.cpnlProforma.Controls.Add(this.cbDespatchDates);
		this.cpnlProforma.Controls.Add(this.txtOrderNo);
		this.cpnlProforma.Controls.Add(this.label22);
		this.cpnlProforma.DisplayPrintButton = true;
		this.cpnlProforma.Dock = DockStyle.Top;
		this.cpnlProforma.HelpTopic = "";
		this.cpnlProforma.Location = new Point(0, 944);
		this.cpnlProforma.Name = "cpnlProforma";
		this.cpnlProforma.PanelSettingsKey = null;
		this.cpnlProforma.PanelTitle = "Order Details";
		this.cpnlProforma.Size = new Size(419, 88);
		this.cpnlProforma.TabIndex = 86;
		// 
		// label27
		// 
		this.label27.AutoSize = true;
		this.label27.Location = new Point(209, 61);
		this.label27.Name = "label27";
		this.label27.Size = new Size(54, 13);
		this.label27.TabIndex = 19;
		this.label27.Text = "Comment:";
		// 
		// txtProformaComment
		// 
		this.txtProformaComment.Location = new Point(265, 58);
		this.txtProformaComment.Name = "txtProformaComment";
		this.txtProformaComment.Size = new Size(156, 20);
		this.txtProformaComment.TabIndex = 89;
		// 
		// label14
		// 
		this.label14.AutoSize = true;
		this.label14.Location = new Point(17, 31);
		this.label14.Name = "label14";
		this.label14.Size = new Size(82, 13);
		this.label14.TabIndex = 6;
		this.label14.Text = "Despatch Date:";
		// 
		// cbDespatchDates
		// 
		this.cbDespatchDates.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cbDespatchDates.FormattingEnabled = true;
		this.cbDespatchDates.Location = new Point(116, 31);
		this.cbDespatchDates.Name = "cbDespatchDates";
		this.cbDespatchDates.Size = new Size(156, 21);
		this.cbDespatchDates.TabIndex = 87;
		this.cbDespatchDates.SelectedIndexChanged += this.cbDespatchDates_SelectedIndexChanged;
		// 
		// txtOrderNo
		// 
		this.txtOrderNo.Location = new Point(116, 58);
		this.txtOrderNo.Name = "txtOrderNo";
		this.txtOrderNo.Size = new Size(85, 20);
		this.txtOrderNo.TabIndex = 88;
		// 
		// label22
		// 
		this.label22.AutoSize = true;
		this.label22.Location = new Point(17, 58);
		this.label22.Name = "label22";
		this.label22.Size = new Size(96, 13);
		this.label22.TabIndex = 8;
		this.label22.Text = "Order Job Number:";
		// 
		// cpnlAncillaries
		// 
		this.cpnlAncillaries.BackColor = SystemColors.ControlLight;
		this.cpnlAncillaries.Controls.Add(this.cbAncilDespatchDate1);
		this.cpnlAncillaries.Controls.Add(this.chkProforma1);
		this.cpnlAncillaries.Controls.Add(this.btnAncilRemove);
		this.cpnlAncillaries.Controls.Add(this.txtAncilPrice1);
		this.cpnlAncillaries.Controls.Add(this.lblAncilQuantity1);
		this.cpnlAncillaries.Controls.Add(this.lblAncilPrice1);
		this.cpnlAncillaries.Controls.Add(this.cboAncil1);
		this.cpnlAncillaries.Controls.Add(this.cboAncilGroup);
		this.cpnlAncillaries.Controls.Add(this.chkAncil1);
		this.cpnlAncillaries.Controls.Add(this.btnAddAncil);
		this.cpnlAncillaries.Controls.Add(this.txtAncilQty1);
		this.cpnlAncillaries.DisplayPrintButton = false;
		this.cpnlAncillaries.Dock = DockStyle.Top;
		this.cpnlAncillaries.HelpTopic = "";
		this.cpnlAncillaries.Location = new Point(0, 861);
		this.cpnlAncillaries.Name = "cpnlAncillaries";
		this.cpnlAncillaries.PanelSettingsKey = "SilAncil";
		this.cpnlAncillaries.PanelTitle = "Ancillaries";
		this.cpnlAncillaries.Size = new Size(419, 83);
		this.cpnlAncillaries.TabIndex = 78;
		// 
		// cbAncilDespatchDate1
		// 
		this.cbAncilDespatchDate1.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cbAncilDespatchDate1.FormattingEnabled = true;
		this.cbAncilDespatchDate1.Location = new Point(396, 25);
		this.cbAncilDespatchDate1.Name = "cbAncilDespatchDate1";
		this.cbAncilDespatchDate1.Size = new Size(125, 21);
		this.cbAncilDespatchDate1.TabIndex = 85;
		this.cbAncilDespatchDate1.SelectedIndexChanged += this.cbAncilDespatchDate_SelectedIndexChanged;
		// 
		// chkProforma1
		// 
		this.chkProforma1.AutoSize = true;
		this.chkProforma1.Location = new Point(396, 26);
		this.chkProforma1.Name = "chkProforma1";
		this.chkProforma1.Size = new Size(125, 17);
		this.chkProforma1.TabIndex = 41;
		this.chkProforma1.Text = "Add to next Proforma";
		this.chkProforma1.UseVisualStyleBackColor = true;
		this.chkProforma1.Visible = false;
		// 
		// btnAncilRemove
		// 
		this.btnAncilRemove.Location = new Point(375, 25);
		this.btnAncilRemove.Name = "btnAncilRemove";
		this.btnAncilRemove.Size = new Size(16, 20);
		this.btnAncilRemove.TabIndex = 84;
		this.btnAncilRemove.Text = "-";
		this.btnAncilRemove.UseVisualStyleBackColor = true;
		this.btnAncilRemove.Click += this.btnAncilRemove_Click;
		// 
		// txtAncilPrice1
		// 
		this.txtAncilPrice1.Location = new Point(285, 26);
		this.txtAncilPrice1.Name = "txtAncilPrice1";
		this.txtAncilPrice1.Size = new Size(38, 20);
		this.txtAncilPrice1.TabIndex = 83;
		// 
		// lblAncilQuantity1
		// 
		this.lblAncilQuantity1.AutoSize = true;
		this.lblAncilQuantity1.Location = new Point(327, 28);
		this.lblAncilQuantity1.Name = "lblAncilQuantity1";
		this.lblAncilQuantity1.Size = new Size(12, 13);
		this.lblAncilQuantity1.TabIndex = 35;
		this.lblAncilQuantity1.Text = "x";
		// 
		// lblAncilPrice1
		// 
		this.lblAncilPrice1.AutoSize = true;
		this.lblAncilPrice1.Location = new Point(273, 29);
		this.lblAncilPrice1.Name = "lblAncilPrice1";
		this.lblAncilPrice1.Size = new Size(13, 13);
		this.lblAncilPrice1.TabIndex = 34;
		this.lblAncilPrice1.Text = "$";
		// 
		// cboAncil1
		// 
		this.cboAncil1.FormattingEnabled = true;
		this.cboAncil1.Location = new Point(154, 26);
		this.cboAncil1.Name = "cboAncil1";
		this.cboAncil1.Size = new Size(117, 21);
		this.cboAncil1.TabIndex = 81;
		this.cboAncil1.SelectedIndexChanged += this.cboAncil_SelectedIndexChanged;
		// 
		// cboAncilGroup
		// 
		this.cboAncilGroup.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cboAncilGroup.FormattingEnabled = true;
		this.cboAncilGroup.Location = new Point(22, 51);
		this.cboAncilGroup.Name = "cboAncilGroup";
		this.cboAncilGroup.Size = new Size(125, 21);
		this.cboAncilGroup.TabIndex = 80;
		this.cboAncilGroup.SelectedIndexChanged += this.cboAncilGroup_SelectedIndexChanged;
		// 
		// chkAncil1
		// 
		this.chkAncil1.AutoSize = true;
		this.chkAncil1.Location = new Point(4, 28);
		this.chkAncil1.Name = "chkAncil1";
		this.chkAncil1.Size = new Size(100, 17);
		this.chkAncil1.TabIndex = 79;
		this.chkAncil1.Text = "#Group Name#";
		this.chkAncil1.UseVisualStyleBackColor = true;
		// 
		// btnAddAncil
		// 
		this.btnAddAncil.Location = new Point(374, 25);
		this.btnAddAncil.Name = "btnAddAncil";
		this.btnAddAncil.Size = new Size(16, 20);
		this.btnAddAncil.TabIndex = 37;
		this.btnAddAncil.Text = "+";
		this.btnAddAncil.UseVisualStyleBackColor = true;
		this.btnAddAncil.Click += this.btnAddAncil_Click;
		// 
		// txtAncilQty1
		// 
		this.txtAncilQty1.Location = new Point(340, 26);
		this.txtAncilQty1.Name = "txtAncilQty1";
		this.txtAncilQty1.Size = new Size(29, 20);
		this.txtAncilQty1.TabIndex = 82;
		// 
		// cpnlNotes
		// 
		this.cpnlNotes.BackColor = SystemColors.ControlLight;
		this.cpnlNotes.Controls.Add(this.pnlChangeCase);
		this.cpnlNotes.Controls.Add(this.pnlTextNote);
		this.cpnlNotes.DisplayPrintButton = false;
		this.cpnlNotes.Dock = DockStyle.Top;
		this.cpnlNotes.HelpTopic = "";
		this.cpnlNotes.Location = new Point(0, 775);
		this.cpnlNotes.Name = "cpnlNotes";
		this.cpnlNotes.PanelSettingsKey = "SilNotes";
		this.cpnlNotes.PanelTitle = "Notes";
		this.cpnlNotes.Size = new Size(419, 86);
		this.cpnlNotes.TabIndex = 76;
		// 
		// pnlChangeCase
		// 
		this.pnlChangeCase.Controls.Add(this.lblNoteLength);
		this.pnlChangeCase.Controls.Add(this.lblSubmittedWarning);
		this.pnlChangeCase.Controls.Add(this.btnTitleCase);
		this.pnlChangeCase.Controls.Add(this.btnUpperCase);
		this.pnlChangeCase.Controls.Add(this.btnLowerCase);
		this.pnlChangeCase.Dock = DockStyle.Bottom;
		this.pnlChangeCase.Location = new Point(0, 26);
		this.pnlChangeCase.Name = "pnlChangeCase";
		this.pnlChangeCase.Size = new Size(419, 24);
		this.pnlChangeCase.TabIndex = 52;
		// 
		// lblNoteLength
		// 
		this.lblNoteLength.AutoSize = true;
		this.lblNoteLength.Location = new Point(97, 6);
		this.lblNoteLength.Name = "lblNoteLength";
		this.lblNoteLength.Size = new Size(43, 13);
		this.lblNoteLength.TabIndex = 52;
		this.lblNoteLength.Text = "Length:";
		this.lblNoteLength.Visible = false;
		// 
		// lblSubmittedWarning
		// 
		this.lblSubmittedWarning.ImageAlign = ContentAlignment.MiddleLeft;
		this.lblSubmittedWarning.Location = new Point(166, 2);
		this.lblSubmittedWarning.Name = "lblSubmittedWarning";
		this.lblSubmittedWarning.Size = new Size(274, 17);
		this.lblSubmittedWarning.TabIndex = 38;
		this.lblSubmittedWarning.Text = "Warning:";
		this.lblSubmittedWarning.TextAlign = ContentAlignment.MiddleCenter;
		this.lblSubmittedWarning.Visible = false;
		// 
		// btnTitleCase
		// 
		this.btnTitleCase.BackgroundImageLayout = ImageLayout.Stretch;
		this.btnTitleCase.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.btnTitleCase.Image = ((global::System.Drawing.Image)(resources.GetObject("btnTitleCase.Image")));
		this.btnTitleCase.Location = new Point(1, 3);
		this.btnTitleCase.Name = "btnTitleCase";
		this.btnTitleCase.Size = new Size(26, 18);
		this.btnTitleCase.TabIndex = 2;
		this.toolTip1.SetToolTip(this.btnTitleCase, "Title Case - Maximum Length is 120");
		this.btnTitleCase.UseVisualStyleBackColor = true;
		this.btnTitleCase.Click += this.btnTitleCase_Click;
		// 
		// btnUpperCase
		// 
		this.btnUpperCase.BackgroundImageLayout = ImageLayout.Stretch;
		this.btnUpperCase.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.btnUpperCase.Image = ((global::System.Drawing.Image)(resources.GetObject("btnUpperCase.Image")));
		this.btnUpperCase.Location = new Point(32, 3);
		this.btnUpperCase.Name = "btnUpperCase";
		this.btnUpperCase.Size = new Size(26, 18);
		this.btnUpperCase.TabIndex = 0;
		this.toolTip1.SetToolTip(this.btnUpperCase, "Upper Case - Maximum Length is 96");
		this.btnUpperCase.UseVisualStyleBackColor = true;
		this.btnUpperCase.Click += this.btnUpperCase_Click;
		// 
		// btnLowerCase
		// 
		this.btnLowerCase.Font = new Font("Microsoft Sans Serif", 6F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.btnLowerCase.Image = ((global::System.Drawing.Image)(resources.GetObject("btnLowerCase.Image")));
		this.btnLowerCase.Location = new Point(64, 3);
		this.btnLowerCase.Name = "btnLowerCase";
		this.btnLowerCase.Size = new Size(26, 18);
		this.btnLowerCase.TabIndex = 1;
		this.toolTip1.SetToolTip(this.btnLowerCase, "Lower Case - Maximum Length is 135");
		this.btnLowerCase.UseVisualStyleBackColor = true;
		this.btnLowerCase.Click += this.btnLowerCase_Click;
		// 
		// pnlTextNote
		// 
		this.pnlTextNote.Controls.Add(this.txtNotes);
		this.pnlTextNote.Dock = DockStyle.Bottom;
		this.pnlTextNote.Location = new Point(0, 50);
		this.pnlTextNote.Name = "pnlTextNote";
		this.pnlTextNote.Size = new Size(419, 36);
		this.pnlTextNote.TabIndex = 53;
		// 
		// txtNotes
		// 
		this.txtNotes.Dock = DockStyle.Fill;
		this.txtNotes.Location = new Point(0, 0);
		this.txtNotes.MaxLength = 135;
		this.txtNotes.Multiline = true;
		this.txtNotes.Name = "txtNotes";
		this.txtNotes.Size = new Size(419, 36);
		this.txtNotes.TabIndex = 77;
		this.txtNotes.TextChanged += this.txtNotes_TextChanged;
		this.txtNotes.KeyDown += this.txtNotes_KeyDown;
		this.txtNotes.KeyPress += this.txtNotes_KeyPress;
		// 
		// cpnlDrawing
		// 
		this.cpnlDrawing.BackColor = SystemColors.WindowFrame;
		this.cpnlDrawing.Controls.Add(this.btnDrawingSave);
		this.cpnlDrawing.Controls.Add(this.btnDrawingZoom);
		this.cpnlDrawing.Controls.Add(this.picDrawing);
		this.cpnlDrawing.DisplayPrintButton = true;
		this.cpnlDrawing.Dock = DockStyle.Top;
		this.cpnlDrawing.HelpTopic = "";
		this.cpnlDrawing.Location = new Point(0, 581);
		this.cpnlDrawing.Name = "cpnlDrawing";
		this.cpnlDrawing.PanelSettingsKey = "SilDrawing";
		this.cpnlDrawing.PanelTitle = "Drawing";
		this.cpnlDrawing.Size = new Size(419, 194);
		this.cpnlDrawing.TabIndex = 75;
		// 
		// btnDrawingSave
		// 
		this.btnDrawingSave.Image = ((global::System.Drawing.Image)(resources.GetObject("btnDrawingSave.Image")));
		this.btnDrawingSave.Location = new Point(363, 23);
		this.btnDrawingSave.Name = "btnDrawingSave";
		this.btnDrawingSave.Size = new Size(23, 24);
		this.btnDrawingSave.TabIndex = 50;
		this.btnDrawingSave.UseVisualStyleBackColor = true;
		this.btnDrawingSave.Visible = false;
		this.btnDrawingSave.Click += this.btnDrawingSave_Click;
		// 
		// btnDrawingZoom
		// 
		this.btnDrawingZoom.Image = ((global::System.Drawing.Image)(resources.GetObject("btnDrawingZoom.Image")));
		this.btnDrawingZoom.Location = new Point(386, 23);
		this.btnDrawingZoom.Name = "btnDrawingZoom";
		this.btnDrawingZoom.Size = new Size(23, 24);
		this.btnDrawingZoom.TabIndex = 49;
		this.btnDrawingZoom.UseVisualStyleBackColor = true;
		this.btnDrawingZoom.Visible = false;
		this.btnDrawingZoom.Click += this.btnDrawingZoom_Click;
		// 
		// picDrawing
		// 
		this.picDrawing.Location = new Point(12, 23);
		this.picDrawing.Name = "picDrawing";
		this.picDrawing.Size = new Size(398, 165);
		this.picDrawing.SizeMode = PictureBoxSizeMode.AutoSize;
		this.picDrawing.TabIndex = 2;
		this.picDrawing.TabStop = false;
		// 
		// cpnlSound
		// 
		this.cpnlSound.BackColor = SystemColors.ControlLight;
		this.cpnlSound.Controls.Add(this.tpnlInsertionData);
		this.cpnlSound.Controls.Add(this.tpnlRegenData);
		this.cpnlSound.DisplayPrintButton = false;
		this.cpnlSound.Dock = DockStyle.Top;
		this.cpnlSound.HelpTopic = "";
		this.cpnlSound.Location = new Point(0, 386);
		this.cpnlSound.Name = "cpnlSound";
		this.cpnlSound.PanelSettingsKey = "SilSound";
		this.cpnlSound.PanelTitle = "Sound Data";
		this.cpnlSound.Size = new Size(419, 195);
		this.cpnlSound.TabIndex = 35;
		// 
		// tpnlInsertionData
		// 
		this.tpnlInsertionData.ColumnCount = 10;
		this.tpnlInsertionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19F));
		this.tpnlInsertionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlInsertionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlInsertionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlInsertionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlInsertionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlInsertionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlInsertionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlInsertionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlInsertionData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17F));
		this.tpnlInsertionData.Controls.Add(this.txtIrDba, 9, 2);
		this.tpnlInsertionData.Controls.Add(this.txtIr63, 1, 2);
		this.tpnlInsertionData.Controls.Add(this.txtIr125, 2, 2);
		this.tpnlInsertionData.Controls.Add(this.txtIr250, 3, 2);
		this.tpnlInsertionData.Controls.Add(this.txtIr500, 4, 2);
		this.tpnlInsertionData.Controls.Add(this.txtIr1k, 5, 2);
		this.tpnlInsertionData.Controls.Add(this.txtIr2k, 6, 2);
		this.tpnlInsertionData.Controls.Add(this.txtIr4k, 7, 2);
		this.tpnlInsertionData.Controls.Add(this.txtIr8k, 8, 2);
		this.tpnlInsertionData.Controls.Add(this.textBox11, 0, 2);
		this.tpnlInsertionData.Controls.Add(this.txtIaDba, 9, 1);
		this.tpnlInsertionData.Controls.Add(this.txtIa8k, 8, 1);
		this.tpnlInsertionData.Controls.Add(this.txtIa4k, 7, 1);
		this.tpnlInsertionData.Controls.Add(this.txtIa2k, 6, 1);
		this.tpnlInsertionData.Controls.Add(this.txtIa1k, 5, 1);
		this.tpnlInsertionData.Controls.Add(this.txtIa500, 4, 1);
		this.tpnlInsertionData.Controls.Add(this.txtIa250, 3, 1);
		this.tpnlInsertionData.Controls.Add(this.txtIa125, 2, 1);
		this.tpnlInsertionData.Controls.Add(this.label15, 8, 0);
		this.tpnlInsertionData.Controls.Add(this.label16, 7, 0);
		this.tpnlInsertionData.Controls.Add(this.label17, 6, 0);
		this.tpnlInsertionData.Controls.Add(this.label18, 5, 0);
		this.tpnlInsertionData.Controls.Add(this.label19, 4, 0);
		this.tpnlInsertionData.Controls.Add(this.label20, 3, 0);
		this.tpnlInsertionData.Controls.Add(this.label21, 2, 0);
		this.tpnlInsertionData.Controls.Add(this.label23, 1, 0);
		this.tpnlInsertionData.Controls.Add(this.lblInsertionLoss, 0, 0);
		this.tpnlInsertionData.Controls.Add(this.txtIa63, 1, 1);
		this.tpnlInsertionData.Controls.Add(this.txtIaName, 0, 1);
		this.tpnlInsertionData.Controls.Add(this.flowLayoutPanel3, 9, 0);
		this.tpnlInsertionData.Dock = DockStyle.Bottom;
		this.tpnlInsertionData.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
		this.tpnlInsertionData.Location = new Point(0, 21);
		this.tpnlInsertionData.Margin = new Padding(0, 50, 0, 0);
		this.tpnlInsertionData.Name = "tpnlInsertionData";
		this.tpnlInsertionData.RowCount = 3;
		this.tpnlInsertionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
		this.tpnlInsertionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
		this.tpnlInsertionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
		this.tpnlInsertionData.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
		this.tpnlInsertionData.Size = new Size(419, 87);
		this.tpnlInsertionData.TabIndex = 6;
		// 
		// txtIrDba
		// 
		this.txtIrDba.Anchor = AnchorStyles.Top;
		this.txtIrDba.Location = new Point(367, 62);
		this.txtIrDba.MaxLength = 3;
		this.txtIrDba.Name = "txtIrDba";
		this.txtIrDba.ReadOnly = true;
		this.txtIrDba.Size = new Size(27, 20);
		this.txtIrDba.TabIndex = 55;
		this.txtIrDba.Visible = false;
		// 
		// txtIr63
		// 
		this.txtIr63.Location = new Point(82, 62);
		this.txtIr63.Name = "txtIr63";
		this.txtIr63.ReadOnly = true;
		this.txtIr63.Size = new Size(26, 20);
		this.txtIr63.TabIndex = 47;
		// 
		// txtIr125
		// 
		this.txtIr125.Location = new Point(115, 62);
		this.txtIr125.MaxLength = 3;
		this.txtIr125.Name = "txtIr125";
		this.txtIr125.ReadOnly = true;
		this.txtIr125.Size = new Size(26, 20);
		this.txtIr125.TabIndex = 48;
		// 
		// txtIr250
		// 
		this.txtIr250.Location = new Point(148, 62);
		this.txtIr250.MaxLength = 3;
		this.txtIr250.Name = "txtIr250";
		this.txtIr250.ReadOnly = true;
		this.txtIr250.Size = new Size(26, 20);
		this.txtIr250.TabIndex = 49;
		// 
		// txtIr500
		// 
		this.txtIr500.Location = new Point(181, 62);
		this.txtIr500.MaxLength = 3;
		this.txtIr500.Name = "txtIr500";
		this.txtIr500.ReadOnly = true;
		this.txtIr500.Size = new Size(26, 20);
		this.txtIr500.TabIndex = 50;
		// 
		// txtIr1k
		// 
		this.txtIr1k.Location = new Point(214, 62);
		this.txtIr1k.MaxLength = 3;
		this.txtIr1k.Name = "txtIr1k";
		this.txtIr1k.ReadOnly = true;
		this.txtIr1k.Size = new Size(26, 20);
		this.txtIr1k.TabIndex = 51;
		// 
		// txtIr2k
		// 
		this.txtIr2k.Location = new Point(247, 62);
		this.txtIr2k.MaxLength = 3;
		this.txtIr2k.Name = "txtIr2k";
		this.txtIr2k.ReadOnly = true;
		this.txtIr2k.Size = new Size(26, 20);
		this.txtIr2k.TabIndex = 52;
		// 
		// txtIr4k
		// 
		this.txtIr4k.Location = new Point(280, 62);
		this.txtIr4k.MaxLength = 3;
		this.txtIr4k.Name = "txtIr4k";
		this.txtIr4k.ReadOnly = true;
		this.txtIr4k.Size = new Size(26, 20);
		this.txtIr4k.TabIndex = 53;
		// 
		// txtIr8k
		// 
		this.txtIr8k.Location = new Point(313, 62);
		this.txtIr8k.MaxLength = 3;
		this.txtIr8k.Name = "txtIr8k";
		this.txtIr8k.ReadOnly = true;
		this.txtIr8k.Size = new Size(26, 20);
		this.txtIr8k.TabIndex = 54;
		// 
		// textBox11
		// 
		this.textBox11.Dock = DockStyle.Fill;
		this.textBox11.Location = new Point(3, 62);
		this.textBox11.Name = "textBox11";
		this.textBox11.ReadOnly = true;
		this.textBox11.Size = new Size(73, 20);
		this.textBox11.TabIndex = 37;
		this.textBox11.Text = "Required";
		this.textBox11.TextAlign = HorizontalAlignment.Center;
		// 
		// txtIaDba
		// 
		this.txtIaDba.Anchor = AnchorStyles.Top;
		this.txtIaDba.Location = new Point(367, 38);
		this.txtIaDba.MaxLength = 3;
		this.txtIaDba.Name = "txtIaDba";
		this.txtIaDba.ReadOnly = true;
		this.txtIaDba.Size = new Size(27, 20);
		this.txtIaDba.TabIndex = 46;
		this.txtIaDba.Visible = false;
		// 
		// txtIa8k
		// 
		this.txtIa8k.Location = new Point(313, 38);
		this.txtIa8k.Name = "txtIa8k";
		this.txtIa8k.ReadOnly = true;
		this.txtIa8k.Size = new Size(26, 20);
		this.txtIa8k.TabIndex = 45;
		this.txtIa8k.TextChanged += this.txtIa_TextChanged;
		// 
		// txtIa4k
		// 
		this.txtIa4k.Location = new Point(280, 38);
		this.txtIa4k.MaxLength = 3;
		this.txtIa4k.Name = "txtIa4k";
		this.txtIa4k.ReadOnly = true;
		this.txtIa4k.Size = new Size(26, 20);
		this.txtIa4k.TabIndex = 44;
		this.txtIa4k.TextChanged += this.txtIa_TextChanged;
		// 
		// txtIa2k
		// 
		this.txtIa2k.Location = new Point(247, 38);
		this.txtIa2k.MaxLength = 3;
		this.txtIa2k.Name = "txtIa2k";
		this.txtIa2k.ReadOnly = true;
		this.txtIa2k.Size = new Size(26, 20);
		this.txtIa2k.TabIndex = 43;
		this.txtIa2k.TextChanged += this.txtIa_TextChanged;
		// 
		// txtIa1k
		// 
		this.txtIa1k.Location = new Point(214, 38);
		this.txtIa1k.MaxLength = 3;
		this.txtIa1k.Name = "txtIa1k";
		this.txtIa1k.ReadOnly = true;
		this.txtIa1k.Size = new Size(26, 20);
		this.txtIa1k.TabIndex = 42;
		this.txtIa1k.TextChanged += this.txtIa_TextChanged;
		// 
		// txtIa500
		// 
		this.txtIa500.Location = new Point(181, 38);
		this.txtIa500.MaxLength = 3;
		this.txtIa500.Name = "txtIa500";
		this.txtIa500.ReadOnly = true;
		this.txtIa500.Size = new Size(26, 20);
		this.txtIa500.TabIndex = 41;
		this.txtIa500.TextChanged += this.txtIa_TextChanged;
		// 
		// txtIa250
		// 
		this.txtIa250.Location = new Point(148, 38);
		this.txtIa250.MaxLength = 3;
		this.txtIa250.Name = "txtIa250";
		this.txtIa250.ReadOnly = true;
		this.txtIa250.Size = new Size(26, 20);
		this.txtIa250.TabIndex = 40;
		this.txtIa250.TextChanged += this.txtIa_TextChanged;
		// 
		// txtIa125
		// 
		this.txtIa125.Location = new Point(115, 38);
		this.txtIa125.MaxLength = 3;
		this.txtIa125.Name = "txtIa125";
		this.txtIa125.ReadOnly = true;
		this.txtIa125.Size = new Size(26, 20);
		this.txtIa125.TabIndex = 39;
		this.txtIa125.TextChanged += this.txtIa_TextChanged;
		// 
		// label15
		// 
		this.label15.AutoSize = true;
		this.label15.BackColor = Color.White;
		this.label15.BorderStyle = BorderStyle.FixedSingle;
		this.label15.Dock = DockStyle.Fill;
		this.label15.Location = new Point(313, 3);
		this.label15.Margin = new Padding(3);
		this.label15.Name = "label15";
		this.label15.Size = new Size(27, 29);
		this.label15.TabIndex = 8;
		this.label15.Text = "8k";
		this.label15.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label16
		// 
		this.label16.AutoSize = true;
		this.label16.BackColor = Color.White;
		this.label16.BorderStyle = BorderStyle.FixedSingle;
		this.label16.Dock = DockStyle.Fill;
		this.label16.Location = new Point(280, 3);
		this.label16.Margin = new Padding(3);
		this.label16.Name = "label16";
		this.label16.Size = new Size(27, 29);
		this.label16.TabIndex = 7;
		this.label16.Text = "4k";
		this.label16.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label17
		// 
		this.label17.AutoSize = true;
		this.label17.BackColor = Color.White;
		this.label17.BorderStyle = BorderStyle.FixedSingle;
		this.label17.Dock = DockStyle.Fill;
		this.label17.Location = new Point(247, 3);
		this.label17.Margin = new Padding(3);
		this.label17.Name = "label17";
		this.label17.Size = new Size(27, 29);
		this.label17.TabIndex = 6;
		this.label17.Text = "2k";
		this.label17.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label18
		// 
		this.label18.AutoSize = true;
		this.label18.BackColor = Color.White;
		this.label18.BorderStyle = BorderStyle.FixedSingle;
		this.label18.Dock = DockStyle.Fill;
		this.label18.Location = new Point(214, 3);
		this.label18.Margin = new Padding(3);
		this.label18.Name = "label18";
		this.label18.Size = new Size(27, 29);
		this.label18.TabIndex = 5;
		this.label18.Text = "1k";
		this.label18.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label19
		// 
		this.label19.AutoSize = true;
		this.label19.BackColor = Color.White;
		this.label19.BorderStyle = BorderStyle.FixedSingle;
		this.label19.Dock = DockStyle.Fill;
		this.label19.Location = new Point(181, 3);
		this.label19.Margin = new Padding(3);
		this.label19.Name = "label19";
		this.label19.Size = new Size(27, 29);
		this.label19.TabIndex = 4;
		this.label19.Text = "500";
		this.label19.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label20
		// 
		this.label20.AutoSize = true;
		this.label20.BackColor = Color.White;
		this.label20.BorderStyle = BorderStyle.FixedSingle;
		this.label20.Dock = DockStyle.Fill;
		this.label20.Location = new Point(148, 3);
		this.label20.Margin = new Padding(3);
		this.label20.Name = "label20";
		this.label20.Size = new Size(27, 29);
		this.label20.TabIndex = 3;
		this.label20.Text = "250";
		this.label20.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label21
		// 
		this.label21.AutoSize = true;
		this.label21.BackColor = Color.White;
		this.label21.BorderStyle = BorderStyle.FixedSingle;
		this.label21.Dock = DockStyle.Fill;
		this.label21.Location = new Point(115, 3);
		this.label21.Margin = new Padding(3);
		this.label21.Name = "label21";
		this.label21.Size = new Size(27, 29);
		this.label21.TabIndex = 2;
		this.label21.Text = "125";
		this.label21.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label23
		// 
		this.label23.AutoSize = true;
		this.label23.BackColor = Color.White;
		this.label23.BorderStyle = BorderStyle.FixedSingle;
		this.label23.Dock = DockStyle.Fill;
		this.label23.Location = new Point(82, 3);
		this.label23.Margin = new Padding(3);
		this.label23.Name = "label23";
		this.label23.Size = new Size(27, 29);
		this.label23.TabIndex = 1;
		this.label23.Text = "63";
		this.label23.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// lblInsertionLoss
		// 
		this.lblInsertionLoss.AutoSize = true;
		this.lblInsertionLoss.BackColor = Color.White;
		this.lblInsertionLoss.BorderStyle = BorderStyle.FixedSingle;
		this.lblInsertionLoss.Dock = DockStyle.Fill;
		this.lblInsertionLoss.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.lblInsertionLoss.Location = new Point(3, 3);
		this.lblInsertionLoss.Margin = new Padding(3);
		this.lblInsertionLoss.Name = "lblInsertionLoss";
		this.lblInsertionLoss.Size = new Size(73, 29);
		this.lblInsertionLoss.TabIndex = 0;
		this.lblInsertionLoss.Text = "Insertion Loss";
		this.lblInsertionLoss.TextAlign = ContentAlignment.MiddleCenter;
		this.lblInsertionLoss.DoubleClick += this.lblInsertionLoss_DoubleClick;
		// 
		// txtIa63
		// 
		this.txtIa63.Location = new Point(82, 38);
		this.txtIa63.MaxLength = 3;
		this.txtIa63.Name = "txtIa63";
		this.txtIa63.ReadOnly = true;
		this.txtIa63.Size = new Size(26, 20);
		this.txtIa63.TabIndex = 38;
		this.txtIa63.TextChanged += this.txtIa_TextChanged;
		// 
		// txtIaName
		// 
		this.txtIaName.Dock = DockStyle.Fill;
		this.txtIaName.Location = new Point(3, 38);
		this.txtIaName.Name = "txtIaName";
		this.txtIaName.ReadOnly = true;
		this.txtIaName.Size = new Size(73, 20);
		this.txtIaName.TabIndex = 36;
		this.txtIaName.Text = "Achieved";
		this.txtIaName.TextAlign = HorizontalAlignment.Center;
		// 
		// flowLayoutPanel3
		// 
		this.flowLayoutPanel3.AutoSize = true;
		this.flowLayoutPanel3.BackColor = Color.White;
		this.flowLayoutPanel3.BorderStyle = BorderStyle.FixedSingle;
		this.flowLayoutPanel3.Controls.Add(this.label25);
		this.flowLayoutPanel3.Controls.Add(this.txtISoundDist);
		this.flowLayoutPanel3.Dock = DockStyle.Fill;
		this.flowLayoutPanel3.Location = new Point(346, 3);
		this.flowLayoutPanel3.Name = "flowLayoutPanel3";
		this.flowLayoutPanel3.Size = new Size(70, 29);
		this.flowLayoutPanel3.TabIndex = 32;
		// 
		// label25
		// 
		this.label25.AutoSize = true;
		this.label25.BackColor = Color.White;
		this.label25.Dock = DockStyle.Fill;
		this.label25.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.label25.Location = new Point(0, 0);
		this.label25.Margin = new Padding(0);
		this.label25.Name = "label25";
		this.label25.Size = new Size(42, 20);
		this.label25.TabIndex = 9;
		this.label25.Text = "dB(A) @ ";
		this.label25.TextAlign = ContentAlignment.MiddleCenter;
		this.label25.Visible = false;
		// 
		// txtISoundDist
		// 
		this.txtISoundDist.BorderStyle = BorderStyle.FixedSingle;
		this.txtISoundDist.Location = new Point(42, 0);
		this.txtISoundDist.Margin = new Padding(0);
		this.txtISoundDist.MaxLength = 4;
		this.txtISoundDist.Name = "txtISoundDist";
		this.txtISoundDist.Size = new Size(20, 20);
		this.txtISoundDist.TabIndex = 84;
		this.txtISoundDist.Text = "3";
		this.txtISoundDist.Visible = false;
		// 
		// tpnlRegenData
		// 
		this.tpnlRegenData.ColumnCount = 10;
		this.tpnlRegenData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 19F));
		this.tpnlRegenData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlRegenData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlRegenData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlRegenData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlRegenData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlRegenData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlRegenData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlRegenData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 8F));
		this.tpnlRegenData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 17F));
		this.tpnlRegenData.Controls.Add(this.txtRrDba, 9, 2);
		this.tpnlRegenData.Controls.Add(this.txtRr63, 1, 2);
		this.tpnlRegenData.Controls.Add(this.txtRr125, 2, 2);
		this.tpnlRegenData.Controls.Add(this.txtRr250, 3, 2);
		this.tpnlRegenData.Controls.Add(this.txtRr500, 4, 2);
		this.tpnlRegenData.Controls.Add(this.txtRr1k, 5, 2);
		this.tpnlRegenData.Controls.Add(this.txtRr2k, 6, 2);
		this.tpnlRegenData.Controls.Add(this.txtRr4k, 7, 2);
		this.tpnlRegenData.Controls.Add(this.txtRr8k, 8, 2);
		this.tpnlRegenData.Controls.Add(this.txtRrName, 0, 2);
		this.tpnlRegenData.Controls.Add(this.txtRaDba, 9, 1);
		this.tpnlRegenData.Controls.Add(this.txtRa8k, 8, 1);
		this.tpnlRegenData.Controls.Add(this.txtRa4k, 7, 1);
		this.tpnlRegenData.Controls.Add(this.txtRa2k, 6, 1);
		this.tpnlRegenData.Controls.Add(this.txtRa1k, 5, 1);
		this.tpnlRegenData.Controls.Add(this.txtRa500, 4, 1);
		this.tpnlRegenData.Controls.Add(this.txtRa250, 3, 1);
		this.tpnlRegenData.Controls.Add(this.txtRa125, 2, 1);
		this.tpnlRegenData.Controls.Add(this.label11, 8, 0);
		this.tpnlRegenData.Controls.Add(this.label10, 7, 0);
		this.tpnlRegenData.Controls.Add(this.label9, 6, 0);
		this.tpnlRegenData.Controls.Add(this.label8, 5, 0);
		this.tpnlRegenData.Controls.Add(this.label7, 4, 0);
		this.tpnlRegenData.Controls.Add(this.label6, 3, 0);
		this.tpnlRegenData.Controls.Add(this.label5, 2, 0);
		this.tpnlRegenData.Controls.Add(this.label4, 1, 0);
		this.tpnlRegenData.Controls.Add(this.lblRegenNoise, 0, 0);
		this.tpnlRegenData.Controls.Add(this.txtRaName, 0, 1);
		this.tpnlRegenData.Controls.Add(this.flowLayoutPanel2, 9, 0);
		this.tpnlRegenData.Controls.Add(this.txtRa63, 1, 1);
		this.tpnlRegenData.Dock = DockStyle.Bottom;
		this.tpnlRegenData.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
		this.tpnlRegenData.Location = new Point(0, 108);
		this.tpnlRegenData.Margin = new Padding(0, 50, 0, 0);
		this.tpnlRegenData.Name = "tpnlRegenData";
		this.tpnlRegenData.RowCount = 3;
		this.tpnlRegenData.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
		this.tpnlRegenData.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
		this.tpnlRegenData.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
		this.tpnlRegenData.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
		this.tpnlRegenData.Size = new Size(419, 87);
		this.tpnlRegenData.TabIndex = 5;
		// 
		// txtRrDba
		// 
		this.txtRrDba.Anchor = AnchorStyles.Top;
		this.txtRrDba.Location = new Point(367, 62);
		this.txtRrDba.MaxLength = 3;
		this.txtRrDba.Name = "txtRrDba";
		this.txtRrDba.ReadOnly = true;
		this.txtRrDba.Size = new Size(27, 20);
		this.txtRrDba.TabIndex = 74;
		// 
		// txtRr63
		// 
		this.txtRr63.Location = new Point(82, 62);
		this.txtRr63.Name = "txtRr63";
		this.txtRr63.ReadOnly = true;
		this.txtRr63.Size = new Size(26, 20);
		this.txtRr63.TabIndex = 66;
		// 
		// txtRr125
		// 
		this.txtRr125.Location = new Point(115, 62);
		this.txtRr125.MaxLength = 3;
		this.txtRr125.Name = "txtRr125";
		this.txtRr125.ReadOnly = true;
		this.txtRr125.Size = new Size(26, 20);
		this.txtRr125.TabIndex = 67;
		// 
		// txtRr250
		// 
		this.txtRr250.Location = new Point(148, 62);
		this.txtRr250.MaxLength = 3;
		this.txtRr250.Name = "txtRr250";
		this.txtRr250.ReadOnly = true;
		this.txtRr250.Size = new Size(26, 20);
		this.txtRr250.TabIndex = 68;
		// 
		// txtRr500
		// 
		this.txtRr500.Location = new Point(181, 62);
		this.txtRr500.MaxLength = 3;
		this.txtRr500.Name = "txtRr500";
		this.txtRr500.ReadOnly = true;
		this.txtRr500.Size = new Size(26, 20);
		this.txtRr500.TabIndex = 69;
		// 
		// txtRr1k
		// 
		this.txtRr1k.Location = new Point(214, 62);
		this.txtRr1k.MaxLength = 3;
		this.txtRr1k.Name = "txtRr1k";
		this.txtRr1k.ReadOnly = true;
		this.txtRr1k.Size = new Size(26, 20);
		this.txtRr1k.TabIndex = 70;
		// 
		// txtRr2k
		// 
		this.txtRr2k.Location = new Point(247, 62);
		this.txtRr2k.MaxLength = 3;
		this.txtRr2k.Name = "txtRr2k";
		this.txtRr2k.ReadOnly = true;
		this.txtRr2k.Size = new Size(26, 20);
		this.txtRr2k.TabIndex = 71;
		// 
		// txtRr4k
		// 
		this.txtRr4k.Location = new Point(280, 62);
		this.txtRr4k.MaxLength = 3;
		this.txtRr4k.Name = "txtRr4k";
		this.txtRr4k.ReadOnly = true;
		this.txtRr4k.Size = new Size(26, 20);
		this.txtRr4k.TabIndex = 72;
		// 
		// txtRr8k
		// 
		this.txtRr8k.Location = new Point(313, 62);
		this.txtRr8k.MaxLength = 3;
		this.txtRr8k.Name = "txtRr8k";
		this.txtRr8k.ReadOnly = true;
		this.txtRr8k.Size = new Size(26, 20);
		this.txtRr8k.TabIndex = 73;
		// 
		// txtRrName
		// 
		this.txtRrName.Dock = DockStyle.Fill;
		this.txtRrName.Location = new Point(3, 62);
		this.txtRrName.Name = "txtRrName";
		this.txtRrName.ReadOnly = true;
		this.txtRrName.Size = new Size(73, 20);
		this.txtRrName.TabIndex = 83;
		this.txtRrName.Text = "Required";
		this.txtRrName.TextAlign = HorizontalAlignment.Center;
		// 
		// txtRaDba
		// 
		this.txtRaDba.Anchor = AnchorStyles.Top;
		this.txtRaDba.Location = new Point(367, 38);
		this.txtRaDba.MaxLength = 3;
		this.txtRaDba.Name = "txtRaDba";
		this.txtRaDba.ReadOnly = true;
		this.txtRaDba.Size = new Size(27, 20);
		this.txtRaDba.TabIndex = 65;
		// 
		// txtRa8k
		// 
		this.txtRa8k.Location = new Point(313, 38);
		this.txtRa8k.Name = "txtRa8k";
		this.txtRa8k.ReadOnly = true;
		this.txtRa8k.Size = new Size(26, 20);
		this.txtRa8k.TabIndex = 64;
		this.txtRa8k.DoubleClick += this.txtRa_Changed;
		this.txtRa8k.TextChanged += this.txtRa_Changed;
		// 
		// txtRa4k
		// 
		this.txtRa4k.Location = new Point(280, 38);
		this.txtRa4k.MaxLength = 3;
		this.txtRa4k.Name = "txtRa4k";
		this.txtRa4k.ReadOnly = true;
		this.txtRa4k.Size = new Size(26, 20);
		this.txtRa4k.TabIndex = 63;
		this.txtRa4k.DoubleClick += this.txtRa_Changed;
		this.txtRa4k.TextChanged += this.txtRa_Changed;
		// 
		// txtRa2k
		// 
		this.txtRa2k.Location = new Point(247, 38);
		this.txtRa2k.MaxLength = 3;
		this.txtRa2k.Name = "txtRa2k";
		this.txtRa2k.ReadOnly = true;
		this.txtRa2k.Size = new Size(26, 20);
		this.txtRa2k.TabIndex = 62;
		this.txtRa2k.DoubleClick += this.txtRa_Changed;
		this.txtRa2k.TextChanged += this.txtRa_Changed;
		// 
		// txtRa1k
		// 
		this.txtRa1k.Location = new Point(214, 38);
		this.txtRa1k.MaxLength = 3;
		this.txtRa1k.Name = "txtRa1k";
		this.txtRa1k.ReadOnly = true;
		this.txtRa1k.Size = new Size(26, 20);
		this.txtRa1k.TabIndex = 61;
		this.txtRa1k.DoubleClick += this.txtRa_Changed;
		this.txtRa1k.TextChanged += this.txtRa_Changed;
		// 
		// txtRa500
		// 
		this.txtRa500.Location = new Point(181, 38);
		this.txtRa500.MaxLength = 3;
		this.txtRa500.Name = "txtRa500";
		this.txtRa500.ReadOnly = true;
		this.txtRa500.Size = new Size(26, 20);
		this.txtRa500.TabIndex = 60;
		this.txtRa500.DoubleClick += this.txtRa_Changed;
		this.txtRa500.TextChanged += this.txtRa_Changed;
		// 
		// txtRa250
		// 
		this.txtRa250.Location = new Point(148, 38);
		this.txtRa250.MaxLength = 3;
		this.txtRa250.Name = "txtRa250";
		this.txtRa250.ReadOnly = true;
		this.txtRa250.Size = new Size(26, 20);
		this.txtRa250.TabIndex = 59;
		this.txtRa250.DoubleClick += this.txtRa_Changed;
		this.txtRa250.TextChanged += this.txtRa_Changed;
		// 
		// txtRa125
		// 
		this.txtRa125.Location = new Point(115, 38);
		this.txtRa125.MaxLength = 3;
		this.txtRa125.Name = "txtRa125";
		this.txtRa125.ReadOnly = true;
		this.txtRa125.Size = new Size(26, 20);
		this.txtRa125.TabIndex = 58;
		this.txtRa125.DoubleClick += this.lblRegenNoise_DoubleClick;
		this.txtRa125.TextChanged += this.txtRa_Changed;
		// 
		// label11
		// 
		this.label11.AutoSize = true;
		this.label11.BackColor = Color.White;
		this.label11.BorderStyle = BorderStyle.FixedSingle;
		this.label11.Dock = DockStyle.Fill;
		this.label11.Location = new Point(313, 3);
		this.label11.Margin = new Padding(3);
		this.label11.Name = "label11";
		this.label11.Size = new Size(27, 29);
		this.label11.TabIndex = 8;
		this.label11.Text = "8k";
		this.label11.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label10
		// 
		this.label10.AutoSize = true;
		this.label10.BackColor = Color.White;
		this.label10.BorderStyle = BorderStyle.FixedSingle;
		this.label10.Dock = DockStyle.Fill;
		this.label10.Location = new Point(280, 3);
		this.label10.Margin = new Padding(3);
		this.label10.Name = "label10";
		this.label10.Size = new Size(27, 29);
		this.label10.TabIndex = 7;
		this.label10.Text = "4k";
		this.label10.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label9
		// 
		this.label9.AutoSize = true;
		this.label9.BackColor = Color.White;
		this.label9.BorderStyle = BorderStyle.FixedSingle;
		this.label9.Dock = DockStyle.Fill;
		this.label9.Location = new Point(247, 3);
		this.label9.Margin = new Padding(3);
		this.label9.Name = "label9";
		this.label9.Size = new Size(27, 29);
		this.label9.TabIndex = 6;
		this.label9.Text = "2k";
		this.label9.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label8
		// 
		this.label8.AutoSize = true;
		this.label8.BackColor = Color.White;
		this.label8.BorderStyle = BorderStyle.FixedSingle;
		this.label8.Dock = DockStyle.Fill;
		this.label8.Location = new Point(214, 3);
		this.label8.Margin = new Padding(3);
		this.label8.Name = "label8";
		this.label8.Size = new Size(27, 29);
		this.label8.TabIndex = 5;
		this.label8.Text = "1k";
		this.label8.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label7
		// 
		this.label7.AutoSize = true;
		this.label7.BackColor = Color.White;
		this.label7.BorderStyle = BorderStyle.FixedSingle;
		this.label7.Dock = DockStyle.Fill;
		this.label7.Location = new Point(181, 3);
		this.label7.Margin = new Padding(3);
		this.label7.Name = "label7";
		this.label7.Size = new Size(27, 29);
		this.label7.TabIndex = 4;
		this.label7.Text = "500";
		this.label7.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label6
		// 
		this.label6.AutoSize = true;
		this.label6.BackColor = Color.White;
		this.label6.BorderStyle = BorderStyle.FixedSingle;
		this.label6.Dock = DockStyle.Fill;
		this.label6.Location = new Point(148, 3);
		this.label6.Margin = new Padding(3);
		this.label6.Name = "label6";
		this.label6.Size = new Size(27, 29);
		this.label6.TabIndex = 3;
		this.label6.Text = "250";
		this.label6.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label5
		// 
		this.label5.AutoSize = true;
		this.label5.BackColor = Color.White;
		this.label5.BorderStyle = BorderStyle.FixedSingle;
		this.label5.Dock = DockStyle.Fill;
		this.label5.Location = new Point(115, 3);
		this.label5.Margin = new Padding(3);
		this.label5.Name = "label5";
		this.label5.Size = new Size(27, 29);
		this.label5.TabIndex = 2;
		this.label5.Text = "125";
		this.label5.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// label4
		// 
		this.label4.AutoSize = true;
		this.label4.BackColor = Color.White;
		this.label4.BorderStyle = BorderStyle.FixedSingle;
		this.label4.Dock = DockStyle.Fill;
		this.label4.Location = new Point(82, 3);
		this.label4.Margin = new Padding(3);
		this.label4.Name = "label4";
		this.label4.Size = new Size(27, 29);
		this.label4.TabIndex = 1;
		this.label4.Text = "63";
		this.label4.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// lblRegenNoise
		// 
		this.lblRegenNoise.AutoSize = true;
		this.lblRegenNoise.BackColor = Color.White;
		this.lblRegenNoise.BorderStyle = BorderStyle.FixedSingle;
		this.lblRegenNoise.Dock = DockStyle.Fill;
		this.lblRegenNoise.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.lblRegenNoise.Location = new Point(3, 3);
		this.lblRegenNoise.Margin = new Padding(3);
		this.lblRegenNoise.Name = "lblRegenNoise";
		this.lblRegenNoise.Size = new Size(73, 29);
		this.lblRegenNoise.TabIndex = 0;
		this.lblRegenNoise.Text = "Regenerated Noise";
		this.lblRegenNoise.TextAlign = ContentAlignment.MiddleCenter;
		this.lblRegenNoise.DoubleClick += this.lblRegenNoise_DoubleClick;
		// 
		// txtRaName
		// 
		this.txtRaName.Dock = DockStyle.Fill;
		this.txtRaName.Location = new Point(3, 38);
		this.txtRaName.Name = "txtRaName";
		this.txtRaName.ReadOnly = true;
		this.txtRaName.Size = new Size(73, 20);
		this.txtRaName.TabIndex = 56;
		this.txtRaName.Text = "Achieved";
		this.txtRaName.TextAlign = HorizontalAlignment.Center;
		// 
		// flowLayoutPanel2
		// 
		this.flowLayoutPanel2.AutoSize = true;
		this.flowLayoutPanel2.BackColor = Color.White;
		this.flowLayoutPanel2.BorderStyle = BorderStyle.FixedSingle;
		this.flowLayoutPanel2.Controls.Add(this.label13);
		this.flowLayoutPanel2.Dock = DockStyle.Fill;
		this.flowLayoutPanel2.Location = new Point(346, 3);
		this.flowLayoutPanel2.Name = "flowLayoutPanel2";
		this.flowLayoutPanel2.Size = new Size(70, 29);
		this.flowLayoutPanel2.TabIndex = 32;
		// 
		// label13
		// 
		this.label13.BackColor = Color.White;
		this.label13.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.label13.Location = new Point(0, 0);
		this.label13.Margin = new Padding(0);
		this.label13.Name = "label13";
		this.label13.Size = new Size(54, 28);
		this.label13.TabIndex = 11;
		this.label13.Text = "dBW";
		this.label13.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// txtRa63
		// 
		this.txtRa63.Location = new Point(82, 38);
		this.txtRa63.MaxLength = 3;
		this.txtRa63.Name = "txtRa63";
		this.txtRa63.ReadOnly = true;
		this.txtRa63.Size = new Size(26, 20);
		this.txtRa63.TabIndex = 57;
		this.txtRa63.DoubleClick += this.txtRa_Changed;
		this.txtRa63.TextChanged += this.txtRa_Changed;
		// 
		// cpnlPricing
		// 
		this.cpnlPricing.BackColor = SystemColors.ControlLight;
		this.cpnlPricing.Controls.Add(this.lblAncillaryPricingPlan);
		this.cpnlPricing.Controls.Add(this.pnlPlanSync);
		this.cpnlPricing.Controls.Add(this.cboAncilPlan);
		this.cpnlPricing.Controls.Add(this.lblFreightCost);
		this.cpnlPricing.Controls.Add(this.txtFreightPerc);
		this.cpnlPricing.Controls.Add(this.txtAdjPrice);
		this.cpnlPricing.Controls.Add(this.txtTaxPerc);
		this.cpnlPricing.Controls.Add(this.txtTotalPrice);
		this.cpnlPricing.Controls.Add(this.lblTaxName);
		this.cpnlPricing.Controls.Add(this.txtSubTotal);
		this.cpnlPricing.Controls.Add(this.lblQuantity);
		this.cpnlPricing.Controls.Add(this.txtTotalPer);
		this.cpnlPricing.Controls.Add(this.txtQuantity);
		this.cpnlPricing.Controls.Add(this.lblTotalPerUnit);
		this.cpnlPricing.Controls.Add(this.lblAdjPrice);
		this.cpnlPricing.Controls.Add(this.lblSubTotal);
		this.cpnlPricing.Controls.Add(this.lblPricePlan);
		this.cpnlPricing.Controls.Add(this.txtAncilPrice);
		this.cpnlPricing.Controls.Add(this.cboPlan);
		this.cpnlPricing.Controls.Add(this.lblAncilPerUnit);
		this.cpnlPricing.Controls.Add(this.lblPricePerUnit);
		this.cpnlPricing.Controls.Add(this.txtPricePer);
		this.cpnlPricing.Controls.Add(this.lblTaxCurrency);
		this.cpnlPricing.DisplayPrintButton = false;
		this.cpnlPricing.Dock = DockStyle.Top;
		this.cpnlPricing.HelpTopic = "";
		this.cpnlPricing.Location = new Point(0, 223);
		this.cpnlPricing.Name = "cpnlPricing";
		this.cpnlPricing.PanelSettingsKey = "SilPricing";
		this.cpnlPricing.PanelTitle = "Pricing";
		this.cpnlPricing.Size = new Size(419, 163);
		this.cpnlPricing.TabIndex = 23;
		// 
		// lblAncillaryPricingPlan
		// 
		this.lblAncillaryPricingPlan.AutoSize = true;
		this.lblAncillaryPricingPlan.Location = new Point(9, 91);
		this.lblAncillaryPricingPlan.MinimumSize = new Size(80, 19);
		this.lblAncillaryPricingPlan.Name = "lblAncillaryPricingPlan";
		this.lblAncillaryPricingPlan.Size = new Size(131, 19);
		this.lblAncillaryPricingPlan.TabIndex = 64;
		this.lblAncillaryPricingPlan.Text = "Pricing Plan for Ancillaries:";
		this.lblAncillaryPricingPlan.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// pnlPlanSync
		// 
		this.pnlPlanSync.BackColor = Color.FromArgb(255, 255, 192);
		this.pnlPlanSync.BorderStyle = BorderStyle.FixedSingle;
		this.pnlPlanSync.Controls.Add(this.label50);
		this.pnlPlanSync.Location = new Point(223, 122);
		this.pnlPlanSync.Name = "pnlPlanSync";
		this.pnlPlanSync.Size = new Size(161, 35);
		this.pnlPlanSync.TabIndex = 248;
		// 
		// label50
		// 
		this.label50.AutoSize = true;
		this.label50.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		this.label50.Image = ((global::System.Drawing.Image)(resources.GetObject("label50.Image")));
		this.label50.ImageAlign = ContentAlignment.MiddleLeft;
		this.label50.Location = new Point(6, 0);
		this.label50.MinimumSize = new Size(150, 28);
		this.label50.Name = "label50";
		this.label50.Size = new Size(150, 28);
		this.label50.TabIndex = 10;
		this.label50.Text = "Ancil Pricing Plan was\r\nupdated to the same.";
		this.label50.TextAlign = ContentAlignment.MiddleCenter;
		// 
		// cboAncilPlan
		// 
		this.cboAncilPlan.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cboAncilPlan.FormattingEnabled = true;
		this.cboAncilPlan.Items.AddRange(new object[] {
            "F",
            "G",
            "H",
            "I",
            "J"});
		this.cboAncilPlan.Location = new Point(145, 89);
		this.cboAncilPlan.Name = "cboAncilPlan";
		this.cboAncilPlan.Size = new Size(63, 21);
		this.cboAncilPlan.TabIndex = 63;
		this.cboAncilPlan.SelectionChangeCommitted += this.cboAncilPlan_SelectionChangeCommitted;
		// 
		// lblFreightCost
		// 
		this.lblFreightCost.AutoSize = true;
		this.lblFreightCost.Location = new Point(9, 135);
		this.lblFreightCost.MinimumSize = new Size(80, 19);
		this.lblFreightCost.Name = "lblFreightCost";
		this.lblFreightCost.Size = new Size(80, 19);
		this.lblFreightCost.TabIndex = 51;
		this.lblFreightCost.Text = "Freight Cost: %";
		this.lblFreightCost.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// txtFreightPerc
		// 
		this.txtFreightPerc.Location = new Point(145, 134);
		this.txtFreightPerc.Name = "txtFreightPerc";
		this.txtFreightPerc.Size = new Size(45, 20);
		this.txtFreightPerc.TabIndex = 29;
		// 
		// txtAdjPrice
		// 
		this.txtAdjPrice.Location = new Point(145, 115);
		this.txtAdjPrice.Name = "txtAdjPrice";
		this.txtAdjPrice.ReadOnly = true;
		this.txtAdjPrice.Size = new Size(45, 20);
		this.txtAdjPrice.TabIndex = 28;
		// 
		// txtTaxPerc
		// 
		this.txtTaxPerc.Location = new Point(264, 93);
		this.txtTaxPerc.Name = "txtTaxPerc";
		this.txtTaxPerc.Size = new Size(45, 20);
		this.txtTaxPerc.TabIndex = 30;
		// 
		// txtTotalPrice
		// 
		this.txtTotalPrice.Location = new Point(331, 93);
		this.txtTotalPrice.Name = "txtTotalPrice";
		this.txtTotalPrice.ReadOnly = true;
		this.txtTotalPrice.Size = new Size(45, 20);
		this.txtTotalPrice.TabIndex = 34;
		// 
		// lblTaxName
		// 
		this.lblTaxName.AutoSize = true;
		this.lblTaxName.Location = new Point(215, 94);
		this.lblTaxName.MinimumSize = new Size(80, 19);
		this.lblTaxName.Name = "lblTaxName";
		this.lblTaxName.Size = new Size(80, 19);
		this.lblTaxName.TabIndex = 59;
		this.lblTaxName.Text = "{TAX} %:";
		this.lblTaxName.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// txtSubTotal
		// 
		this.txtSubTotal.Location = new Point(331, 70);
		this.txtSubTotal.Name = "txtSubTotal";
		this.txtSubTotal.ReadOnly = true;
		this.txtSubTotal.Size = new Size(45, 20);
		this.txtSubTotal.TabIndex = 33;
		// 
		// lblQuantity
		// 
		this.lblQuantity.AutoSize = true;
		this.lblQuantity.Location = new Point(215, 48);
		this.lblQuantity.MinimumSize = new Size(80, 19);
		this.lblQuantity.Name = "lblQuantity";
		this.lblQuantity.Size = new Size(80, 19);
		this.lblQuantity.TabIndex = 55;
		this.lblQuantity.Text = "Quantity:";
		this.lblQuantity.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// txtTotalPer
		// 
		this.txtTotalPer.Location = new Point(331, 24);
		this.txtTotalPer.Name = "txtTotalPer";
		this.txtTotalPer.ReadOnly = true;
		this.txtTotalPer.Size = new Size(45, 20);
		this.txtTotalPer.TabIndex = 31;
		// 
		// txtQuantity
		// 
		this.txtQuantity.Location = new Point(331, 47);
		this.txtQuantity.Name = "txtQuantity";
		this.txtQuantity.Size = new Size(45, 20);
		this.txtQuantity.TabIndex = 32;
		// 
		// lblTotalPerUnit
		// 
		this.lblTotalPerUnit.AutoSize = true;
		this.lblTotalPerUnit.Location = new Point(215, 25);
		this.lblTotalPerUnit.MinimumSize = new Size(80, 19);
		this.lblTotalPerUnit.Name = "lblTotalPerUnit";
		this.lblTotalPerUnit.Size = new Size(83, 19);
		this.lblTotalPerUnit.TabIndex = 53;
		this.lblTotalPerUnit.Text = "Total per Unit: $";
		this.lblTotalPerUnit.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// lblAdjPrice
		// 
		this.lblAdjPrice.AutoSize = true;
		this.lblAdjPrice.Location = new Point(9, 116);
		this.lblAdjPrice.MinimumSize = new Size(80, 19);
		this.lblAdjPrice.Name = "lblAdjPrice";
		this.lblAdjPrice.Size = new Size(87, 19);
		this.lblAdjPrice.TabIndex = 49;
		this.lblAdjPrice.Text = "Adjusted Price: $";
		this.lblAdjPrice.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// lblSubTotal
		// 
		this.lblSubTotal.AutoSize = true;
		this.lblSubTotal.Location = new Point(215, 71);
		this.lblSubTotal.MinimumSize = new Size(80, 19);
		this.lblSubTotal.Name = "lblSubTotal";
		this.lblSubTotal.Size = new Size(80, 19);
		this.lblSubTotal.TabIndex = 57;
		this.lblSubTotal.Text = "Sub Total: $";
		this.lblSubTotal.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// lblPricePlan
		// 
		this.lblPricePlan.AutoSize = true;
		this.lblPricePlan.Location = new Point(9, 46);
		this.lblPricePlan.MinimumSize = new Size(80, 19);
		this.lblPricePlan.Name = "lblPricePlan";
		this.lblPricePlan.Size = new Size(122, 19);
		this.lblPricePlan.TabIndex = 47;
		this.lblPricePlan.Text = "Pricing Plan for Silencer:";
		this.lblPricePlan.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// txtAncilPrice
		// 
		this.txtAncilPrice.Location = new Point(145, 71);
		this.txtAncilPrice.Name = "txtAncilPrice";
		this.txtAncilPrice.ReadOnly = true;
		this.txtAncilPrice.Size = new Size(45, 20);
		this.txtAncilPrice.TabIndex = 25;
		this.txtAncilPrice.Text = "0";
		// 
		// cboPlan
		// 
		this.cboPlan.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cboPlan.FormattingEnabled = true;
		this.cboPlan.IsUpdating = false;
		this.cboPlan.Items.AddRange(new object[] {
            "F",
            "G",
            "H",
            "I",
            "J"});
		this.cboPlan.Location = new Point(146, 45);
		this.cboPlan.Name = "cboPlan";
		this.cboPlan.Size = new Size(63, 21);
		this.cboPlan.TabIndex = 27;
		this.cboPlan.SelectionChangeCommitted += this.cboPlan_SelectionChangeCommitted;
		this.cboPlan.SelectedIndexChanged += this.cboPlan_SelectedIndexChanged;
		// 
		// lblAncilPerUnit
		// 
		this.lblAncilPerUnit.AutoSize = true;
		this.lblAncilPerUnit.Location = new Point(9, 72);
		this.lblAncilPerUnit.MinimumSize = new Size(80, 19);
		this.lblAncilPerUnit.Name = "lblAncilPerUnit";
		this.lblAncilPerUnit.Size = new Size(106, 19);
		this.lblAncilPerUnit.TabIndex = 45;
		this.lblAncilPerUnit.Text = "Ancillaries per Unit: $";
		this.lblAncilPerUnit.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// lblPricePerUnit
		// 
		this.lblPricePerUnit.AutoSize = true;
		this.lblPricePerUnit.Location = new Point(9, 25);
		this.lblPricePerUnit.MinimumSize = new Size(80, 19);
		this.lblPricePerUnit.Name = "lblPricePerUnit";
		this.lblPricePerUnit.Size = new Size(83, 19);
		this.lblPricePerUnit.TabIndex = 43;
		this.lblPricePerUnit.Text = "Price per Unit: $";
		this.lblPricePerUnit.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// txtPricePer
		// 
		this.txtPricePer.Location = new Point(145, 24);
		this.txtPricePer.Name = "txtPricePer";
		this.txtPricePer.Size = new Size(45, 20);
		this.txtPricePer.TabIndex = 24;
		this.txtPricePer.TextChanged += this.txtPricePer_Changed;
		this.txtPricePer.Validated += this.txtPricePer_Changed;
		// 
		// lblTaxCurrency
		// 
		this.lblTaxCurrency.AutoSize = true;
		this.lblTaxCurrency.Location = new Point(313, 93);
		this.lblTaxCurrency.MinimumSize = new Size(80, 19);
		this.lblTaxCurrency.Name = "lblTaxCurrency";
		this.lblTaxCurrency.Size = new Size(80, 19);
		this.lblTaxCurrency.TabIndex = 61;
		this.lblTaxCurrency.Text = "$";
		this.lblTaxCurrency.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// cpnlNominal
		// 
		this.cpnlNominal.BackColor = SystemColors.ControlLight;
		this.cpnlNominal.Controls.Add(this.splitContainer1);
		this.cpnlNominal.DisplayPrintButton = false;
		this.cpnlNominal.Dock = DockStyle.Top;
		this.cpnlNominal.HelpTopic = "";
		this.cpnlNominal.Location = new Point(0, 29);
		this.cpnlNominal.Name = "cpnlNominal";
		this.cpnlNominal.PanelSettingsKey = "SilNominal";
		this.cpnlNominal.PanelTitle = "Nominal Data";
		this.cpnlNominal.Size = new Size(419, 194);
		this.cpnlNominal.TabIndex = 11;
		// 
		// splitContainer1
		// 
		this.splitContainer1.Dock = DockStyle.Bottom;
		this.splitContainer1.Location = new Point(0, 23);
		this.splitContainer1.Name = "splitContainer1";
		// 
		// splitContainer1.Panel1
		// 
		this.splitContainer1.Panel1.Controls.Add(this.picProduct);
		// 
		// splitContainer1.Panel2
		// 
		this.splitContainer1.Panel2.Controls.Add(this.txtExtDia);
		this.splitContainer1.Panel2.Controls.Add(this.lblExtDia);
		this.splitContainer1.Panel2.Controls.Add(this.lblProductCode);
		this.splitContainer1.Panel2.Controls.Add(this.txtLoss);
		this.splitContainer1.Panel2.Controls.Add(this.lblLoss);
		this.splitContainer1.Panel2.Controls.Add(this.txtProductCode);
		this.splitContainer1.Panel2.Controls.Add(this.txtLength);
		this.splitContainer1.Panel2.Controls.Add(this.txtHeight);
		this.splitContainer1.Panel2.Controls.Add(this.txtVelocity);
		this.splitContainer1.Panel2.Controls.Add(this.lblVelocity);
		this.splitContainer1.Panel2.Controls.Add(this.txtWeight);
		this.splitContainer1.Panel2.Controls.Add(this.txtMaxDrop);
		this.splitContainer1.Panel2.Controls.Add(this.txtVolume);
		this.splitContainer1.Panel2.Controls.Add(this.txtDiameter);
		this.splitContainer1.Panel2.Controls.Add(this.txtType);
		this.splitContainer1.Panel2.Controls.Add(this.lblWeight);
		this.splitContainer1.Panel2.Controls.Add(this.lblMaxDrop);
		this.splitContainer1.Panel2.Controls.Add(this.lblLength);
		this.splitContainer1.Panel2.Controls.Add(this.lblHeight);
		this.splitContainer1.Panel2.Controls.Add(this.lblVolume);
		this.splitContainer1.Panel2.Controls.Add(this.lblDiameter);
		this.splitContainer1.Size = new Size(419, 171);
		this.splitContainer1.SplitterDistance = 148;
		this.splitContainer1.TabIndex = 7;
		// 
		// picProduct
		// 
		this.picProduct.BackColor = Color.FromArgb(184, 188, 211);
		this.picProduct.Dock = DockStyle.Fill;
		this.picProduct.Location = new Point(0, 0);
		this.picProduct.Name = "picProduct";
		this.picProduct.Size = new Size(148, 171);
		this.picProduct.SizeMode = PictureBoxSizeMode.Zoom;
		this.picProduct.TabIndex = 0;
		this.picProduct.TabStop = false;
		// 
		// txtExtDia
		// 
		this.txtExtDia.Location = new Point(214, 68);
		this.txtExtDia.Name = "txtExtDia";
		this.txtExtDia.ReadOnly = true;
		this.txtExtDia.Size = new Size(45, 20);
		this.txtExtDia.TabIndex = 20;
		// 
		// lblExtDia
		// 
		this.lblExtDia.AutoSize = true;
		this.lblExtDia.Location = new Point(139, 69);
		this.lblExtDia.MinimumSize = new Size(80, 19);
		this.lblExtDia.Name = "lblExtDia";
		this.lblExtDia.Size = new Size(80, 19);
		this.lblExtDia.TabIndex = 55;
		this.lblExtDia.Text = "Ext Dia: (mm)";
		this.lblExtDia.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// lblProductCode
		// 
		this.lblProductCode.AutoSize = true;
		this.lblProductCode.Location = new Point(-1, 0);
		this.lblProductCode.MinimumSize = new Size(80, 19);
		this.lblProductCode.Name = "lblProductCode";
		this.lblProductCode.Size = new Size(86, 19);
		this.lblProductCode.TabIndex = 54;
		this.lblProductCode.Text = "Catalogue Code:";
		this.lblProductCode.TextAlign = ContentAlignment.MiddleLeft;
		this.lblProductCode.DoubleClick += this.lblProductCode_DoubleClick;
		// 
		// txtLoss
		// 
		this.txtLoss.DefaultText = null;
		this.txtLoss.Location = new Point(214, 142);
		this.txtLoss.MaxLength = 4;
		this.txtLoss.Name = "txtLoss";
		this.txtLoss.ReadOnly = true;
		this.txtLoss.Size = new Size(45, 20);
		this.txtLoss.TabIndex = 22;
		this.txtLoss._Deleted += this.txtNominal_Deleted;
		// 
		// lblLoss
		// 
		this.lblLoss.AutoSize = true;
		this.lblLoss.Location = new Point(139, 142);
		this.lblLoss.MinimumSize = new Size(40, 19);
		this.lblLoss.Name = "lblLoss";
		this.lblLoss.Size = new Size(69, 19);
		this.lblLoss.TabIndex = 53;
		this.lblLoss.Text = "Loss : (UOM)";
		this.lblLoss.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// txtProductCode
		// 
		this.txtProductCode.Location = new Point(85, 0);
		this.txtProductCode.MaxLength = 30;
		this.txtProductCode.MinimumSize = new Size(128, 20);
		this.txtProductCode.Name = "txtProductCode";
		this.txtProductCode.ReadOnly = true;
		this.txtProductCode.Size = new Size(128, 20);
		this.txtProductCode.TabIndex = 12;
		this.txtProductCode.Text = "RT17A-100-100";
		// 
		// txtLength
		// 
		this.txtLength.Location = new Point(85, 91);
		this.txtLength.MaxLength = 4;
		this.txtLength.Name = "txtLength";
		this.txtLength.ReadOnly = true;
		this.txtLength.Size = new Size(45, 20);
		this.txtLength.TabIndex = 16;
		this.txtLength.Text = "350";
		// 
		// txtHeight
		// 
		this.txtHeight.Location = new Point(85, 69);
		this.txtHeight.MaxLength = 4;
		this.txtHeight.Name = "txtHeight";
		this.txtHeight.ReadOnly = true;
		this.txtHeight.Size = new Size(45, 20);
		this.txtHeight.TabIndex = 15;
		this.txtHeight.Text = "550";
		// 
		// txtVelocity
		// 
		this.txtVelocity.Location = new Point(214, 120);
		this.txtVelocity.MaxLength = 4;
		this.txtVelocity.Name = "txtVelocity";
		this.txtVelocity.ReadOnly = true;
		this.txtVelocity.Size = new Size(45, 20);
		this.txtVelocity.TabIndex = 21;
		// 
		// lblVelocity
		// 
		this.lblVelocity.Location = new Point(139, 111);
		this.lblVelocity.MinimumSize = new Size(40, 19);
		this.lblVelocity.Name = "lblVelocity";
		this.lblVelocity.Size = new Size(74, 28);
		this.lblVelocity.TabIndex = 51;
		this.lblVelocity.Text = "Passage Velocity (m/s):";
		this.lblVelocity.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// txtWeight
		// 
		this.txtWeight.Location = new Point(214, 45);
		this.txtWeight.Name = "txtWeight";
		this.txtWeight.ReadOnly = true;
		this.txtWeight.Size = new Size(45, 20);
		this.txtWeight.TabIndex = 19;
		// 
		// txtMaxDrop
		// 
		this.txtMaxDrop.DefaultText = null;
		this.txtMaxDrop.Location = new Point(85, 143);
		this.txtMaxDrop.Name = "txtMaxDrop";
		this.txtMaxDrop.ReadOnly = true;
		this.txtMaxDrop.Size = new Size(45, 20);
		this.txtMaxDrop.TabIndex = 18;
		this.txtMaxDrop._Deleted += this.txtNominal_Deleted;
		// 
		// txtVolume
		// 
		this.txtVolume.DefaultText = null;
		this.txtVolume.Location = new Point(85, 121);
		this.txtVolume.Name = "txtVolume";
		this.txtVolume.ReadOnly = true;
		this.txtVolume.Size = new Size(45, 20);
		this.txtVolume.TabIndex = 17;
		this.txtVolume._Deleted += this.txtNominal_Deleted;
		// 
		// txtDiameter
		// 
		this.txtDiameter.Location = new Point(85, 46);
		this.txtDiameter.MaxLength = 4;
		this.txtDiameter.Name = "txtDiameter";
		this.txtDiameter.ReadOnly = true;
		this.txtDiameter.Size = new Size(45, 20);
		this.txtDiameter.TabIndex = 14;
		this.txtDiameter.Text = "400";
		// 
		// txtType
		// 
		this.txtType.Location = new Point(3, 22);
		this.txtType.Name = "txtType";
		this.txtType.ReadOnly = true;
		this.txtType.Size = new Size(257, 20);
		this.txtType.TabIndex = 13;
		// 
		// lblWeight
		// 
		this.lblWeight.AutoSize = true;
		this.lblWeight.Location = new Point(139, 46);
		this.lblWeight.MinimumSize = new Size(80, 19);
		this.lblWeight.Name = "lblWeight";
		this.lblWeight.Size = new Size(80, 19);
		this.lblWeight.TabIndex = 35;
		this.lblWeight.Text = "Weight: (kg)";
		this.lblWeight.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// lblMaxDrop
		// 
		this.lblMaxDrop.AutoSize = true;
		this.lblMaxDrop.Location = new Point(-1, 143);
		this.lblMaxDrop.MinimumSize = new Size(80, 19);
		this.lblMaxDrop.Name = "lblMaxDrop";
		this.lblMaxDrop.Size = new Size(90, 19);
		this.lblMaxDrop.TabIndex = 33;
		this.lblMaxDrop.Text = "Max Drop: (UOM)";
		this.lblMaxDrop.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// lblLength
		// 
		this.lblLength.AutoSize = true;
		this.lblLength.Location = new Point(-1, 92);
		this.lblLength.MinimumSize = new Size(40, 19);
		this.lblLength.Name = "lblLength";
		this.lblLength.Size = new Size(43, 19);
		this.lblLength.TabIndex = 30;
		this.lblLength.Text = "Length:";
		this.lblLength.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// lblHeight
		// 
		this.lblHeight.AutoSize = true;
		this.lblHeight.Location = new Point(-1, 69);
		this.lblHeight.MinimumSize = new Size(40, 19);
		this.lblHeight.Name = "lblHeight";
		this.lblHeight.Size = new Size(41, 19);
		this.lblHeight.TabIndex = 28;
		this.lblHeight.Text = "Height:";
		this.lblHeight.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// lblVolume
		// 
		this.lblVolume.AutoSize = true;
		this.lblVolume.Location = new Point(-1, 121);
		this.lblVolume.MinimumSize = new Size(40, 19);
		this.lblVolume.Name = "lblVolume";
		this.lblVolume.Size = new Size(79, 19);
		this.lblVolume.TabIndex = 27;
		this.lblVolume.Text = "Volume: (UOM)";
		this.lblVolume.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// lblDiameter
		// 
		this.lblDiameter.AutoSize = true;
		this.lblDiameter.Location = new Point(-1, 46);
		this.lblDiameter.MinimumSize = new Size(80, 19);
		this.lblDiameter.Name = "lblDiameter";
		this.lblDiameter.Size = new Size(80, 19);
		this.lblDiameter.TabIndex = 0;
		this.lblDiameter.Text = "Diameter: (mm)";
		this.lblDiameter.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// pnlNominalTop
		// 
		this.pnlNominalTop.Controls.Add(this.label1);
		this.pnlNominalTop.Controls.Add(this.txtLocation);
		this.pnlNominalTop.Controls.Add(this.label2);
		this.pnlNominalTop.Controls.Add(this.txtDesignation);
		this.pnlNominalTop.Controls.Add(this.chkAlternative);
		this.pnlNominalTop.Dock = DockStyle.Top;
		this.pnlNominalTop.Location = new Point(0, 0);
		this.pnlNominalTop.Name = "pnlNominalTop";
		this.pnlNominalTop.Size = new Size(419, 29);
		this.pnlNominalTop.TabIndex = 8;
		this.pnlNominalTop.WrapContents = false;
		// 
		// label1
		// 
		this.label1.AutoSize = true;
		this.label1.Location = new Point(3, 0);
		this.label1.MinimumSize = new Size(20, 20);
		this.label1.Name = "label1";
		this.label1.Size = new Size(51, 20);
		this.label1.TabIndex = 6;
		this.label1.Text = "Location:";
		this.label1.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// txtLocation
		// 
		this.txtLocation.Location = new Point(60, 3);
		this.txtLocation.MaxLength = 22;
		this.txtLocation.Name = "txtLocation";
		this.txtLocation.Size = new Size(85, 20);
		this.txtLocation.TabIndex = 8;
		// 
		// label2
		// 
		this.label2.AutoSize = true;
		this.label2.Location = new Point(151, 0);
		this.label2.MinimumSize = new Size(20, 20);
		this.label2.Name = "label2";
		this.label2.Size = new Size(66, 20);
		this.label2.TabIndex = 7;
		this.label2.Text = "Designation:";
		this.label2.TextAlign = ContentAlignment.MiddleLeft;
		// 
		// txtDesignation
		// 
		this.txtDesignation.Location = new Point(223, 3);
		this.txtDesignation.MaxLength = 22;
		this.txtDesignation.Name = "txtDesignation";
		this.txtDesignation.Size = new Size(85, 20);
		this.txtDesignation.TabIndex = 9;
		// 
		// chkAlternative
		// 
		this.chkAlternative.AutoSize = true;
		this.chkAlternative.CheckAlign = ContentAlignment.MiddleRight;
		this.chkAlternative.Location = new Point(314, 3);
		this.chkAlternative.Name = "chkAlternative";
		this.chkAlternative.Size = new Size(76, 17);
		this.chkAlternative.TabIndex = 10;
		this.chkAlternative.Text = "Alternative";
		this.chkAlternative.UseVisualStyleBackColor = true;
		// 
		// label12
		// 
		this.label12.Location = new Point(0, 0);
		this.label12.Name = "label12";
		this.label12.Size = new Size(100, 23);
		this.label12.TabIndex = 0;
		// 
		// saveFileDialog1
		// 
		this.saveFileDialog1.DefaultExt = "pdf";
		// 
		// errorProvider1
		// 
		this.errorProvider1.ContainerControl = this;
		// 
		// SilencerSpec
		// 
		this.AutoScaleDimensions = new SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(436, 666);
		this.Controls.Add(this.pnlContainer);
		this.Controls.Add(this.pnlWarning);
		this.Controls.Add(this.flowLayoutPanel1);
		this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
		this.Name = "SilencerSpec";
		this.Opacity = 0.5D;
		this.StartPosition = FormStartPosition.Manual;
		this.Text = "SilencerSpec";
		this.TransparencyKey = SystemColors.Control;
		this.Load += this.DetailListForm_Load;
		this.FormClosing += this.DetailListForm_FormClosing;
		this.flowLayoutPanel1.ResumeLayout(false);
		this.pnlWarning.ResumeLayout(false);
		this.pnlContainer.ResumeLayout(false);
		this.cpnlProforma.ResumeLayout(false);
		this.cpnlProforma.PerformLayout();
		this.cpnlAncillaries.ResumeLayout(false);
		this.cpnlAncillaries.PerformLayout();
		this.cpnlNotes.ResumeLayout(false);
		this.cpnlNotes.PerformLayout();
		this.pnlChangeCase.ResumeLayout(false);
		this.pnlChangeCase.PerformLayout();
		this.pnlTextNote.ResumeLayout(false);
		this.pnlTextNote.PerformLayout();
		this.cpnlDrawing.ResumeLayout(false);
		this.cpnlDrawing.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.picDrawing)).EndInit();
		this.cpnlSound.ResumeLayout(false);
		this.cpnlSound.PerformLayout();
		this.tpnlInsertionData.ResumeLayout(false);
		this.tpnlInsertionData.PerformLayout();
		this.flowLayoutPanel3.ResumeLayout(false);
		this.flowLayoutPanel3.PerformLayout();
		this.tpnlRegenData.ResumeLayout(false);
		this.tpnlRegenData.PerformLayout();
		this.flowLayoutPanel2.ResumeLayout(false);
		this.cpnlPricing.ResumeLayout(false);
		this.cpnlPricing.PerformLayout();
		this.pnlPlanSync.ResumeLayout(false);
		this.pnlPlanSync.PerformLayout();
		this.cpnlNominal.ResumeLayout(false);
		this.cpnlNominal.PerformLayout();
		this.splitContainer1.Panel1.ResumeLayout(false);
		this.splitContainer1.Panel2.ResumeLayout(false);
		this.splitContainer1.Panel2.PerformLayout();
		this.splitContainer1.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.picProduct)).EndInit();
		this.pnlNominalTop.ResumeLayout(false);
		this.pnlNominalTop.PerformLayout();
		((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// Writes each visible ancillary row back into silencerSheet.Ancillaries, then removes entries
	/// with a repeated category. Call it before PopulateAncillaries, which rebuilds the rows from
	/// the list and would discard unsaved edits.
	/// </summary>
	public void SaveAncillaries() {
		// Counts rows that overwrite existing list entries, so filled rows replace entries from
		// index 0 upward in row order.
		int replaceIndex = 0;
		for (int i = 0; i < this.ancillaryCheckBoxes.Length; i++) {
			// Hidden rows hold no ancillary; PopulateAncillaries shows only rows 0 to Count.
			if (!this.ancillaryCheckBoxes[i].Visible) {
				continue;
			}
			// Null when the combo holds typed text or the separator string instead of a listed
			// selection.
			AncillarySelection selection = this.ancillaryCombos[i].SelectedItem as AncillarySelection;
			// Typed text with no matching list item becomes a new selection under the row's
			// category.
			if (selection == null && this.ancillaryCombos[i].Text.Length > 0) {
				AncillaryCategory category;
				// cboAncilGroup.Tag holds the index of the blank add row, whose category is the
				// one chosen in cboAncilGroup rather than the checkbox Tag.
				if (i == (int)this.cboAncilGroup.Tag) {
					category = this.cboAncilGroup.SelectedItem as AncillaryCategory;
				}
				else {
					category = this.ancillaryCheckBoxes[i].Tag as AncillaryCategory;
				}
				if (category != null) {
					// The typed text is the new selection's code, and the category description is
					// copied so PopulateAncillaries can caption the row later.
					selection = new AncillarySelection(this.ancillaryCombos[i].Text, category.CategoryCode);
					selection.ParentRange.CategoryDescription = category.Description;
				}
			}
			if (selection != null) {
				// The list receives the CloneItem result with this row's check state, quantity and
				// price written onto it.
				selection = selection.CloneItem();
				selection.Selected = this.ancillaryCheckBoxes[i].Checked;
				selection.Quantity = NumberUtilities.ParseRoundedInt(this.ancillaryQuantityBoxes[i].Text);
				selection.Price = NumberUtilities.ParseDouble(this.ancillaryPriceBoxes[i].Text);
				// A row at or beyond the list length appends; others overwrite. Example: two
				// entries and rows 0 to 2 filled, rows 0 and 1 overwrite indexes 0 and 1, row 2 (2
				// >= 2) is added.
				if (i >= this.silencerSheet.Ancillaries.Count) {
					this.silencerSheet.Ancillaries.Add(selection);
				}
				else {
					this.silencerSheet.Ancillaries[replaceIndex] = selection;
					replaceIndex++;
				}
				// An unticked ancillary loses its proforma job sheet link, comment and extra
				// information.
				if (!selection.Selected) {
					selection.PJSheetID = 0;
					selection.PJSheetComment = string.Empty;
					selection.AdditionalInformation = string.Empty;
				}
			}
		}
		// Keeps one entry per category, so saving the add row for a category already present does
		// not leave two rows for it.
		this.RemoveDuplicateCategories();
	}

	/// <summary>
	/// Returns true when any of the quote's proforma job sheets with this id has a non-zero
	/// IsSubmitted; a quote with no sheet list, or no matching sheet, gives false.
	/// </summary>
	public bool IsPjsIdSubmitted(int pjsId) {
		bool submitted = false;
		QuoteItem item = (QuoteItem)this.Tag;
		if (item.ParentPart.ParentQuote.ProformaJobs != null) {
			for (int i = 0; i < item.ParentPart.ParentQuote.ProformaJobs.Count; i++) {
				ProformaJobSheet sheet = item.ParentPart.ParentQuote.ProformaJobs[i] as ProformaJobSheet;
				if (pjsId == sheet.PjsID && sheet.IsSubmitted != 0) {
					submitted = true;
				}
			}
		}
		return submitted;
	}

	/// <summary>
	/// Rewrites the notes text in the current case mode; setting Text raises txtNotes_TextChanged,
	/// which refreshes the length label and warning.
	/// </summary>
	public void ApplyCaseMode() {
		if (this.upperCaseMode) {
			this.txtNotes.Text = this.txtNotes.Text.ToUpper();
		}
		else if (this.lowerCaseMode) {
			this.txtNotes.Text = this.txtNotes.Text.ToLower();
		}
		else if (this.titleCaseMode) {
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			TextInfo textInfo = culture.TextInfo;
			// The text is lowered first because ToTitleCase leaves words that are entirely upper
			// case unchanged; "HELLO world" becomes "hello world" and then "Hello World".
			this.txtNotes.Text = textInfo.ToTitleCase(this.txtNotes.Text.ToLower());
		}
	}

	/// <summary>
	/// Keeps the first entry for each non-empty AncilCategory and removes later entries with the
	/// same category; entries with an empty category are never removed.
	/// </summary>
	public void RemoveDuplicateCategories() {
		ArrayList categories = new ArrayList();
		for (int i = 0; i < this.silencerSheet.Ancillaries.Count; i++) {
			AncillarySelection selection = this.silencerSheet.Ancillaries[i] as AncillarySelection;
			if (!string.IsNullOrEmpty(selection.ParentRange.AncilCategory) && !categories.Contains(selection.ParentRange.AncilCategory)) {
				categories.Add(selection.ParentRange.AncilCategory);
			}
			else if (!string.IsNullOrEmpty(selection.ParentRange.AncilCategory) && categories.Contains(selection.ParentRange.AncilCategory)) {
				this.silencerSheet.Ancillaries.Remove(selection);
			}
		}
	}

	/// <summary>
	/// Hides every control of all ten ancillary rows without touching their contents.
	/// </summary>
	public void HideAncillaryRows() {
		for (int i = 0; i < this.ancillaryCheckBoxes.Length; i++) {
			this.ancillaryCheckBoxes[i].Visible = false;
			this.ancillaryCombos[i].Visible = false;
			this.ancillaryPriceBoxes[i].Visible = false;
			this.ancillaryPriceLabels[i].Visible = false;
			this.ancillaryQuantityLabels[i].Visible = false;
			this.ancillaryQuantityBoxes[i].Visible = false;
			this.ancillaryRemoveButtons[i].Visible = false;
			this.ancillaryDespatchCombos[i].Visible = false;
		}
	}

	/// <summary>
	/// Puts nominal data and achieved sound values back to read-only, the state that the
	/// double-click handlers on the product code and grid labels undo in database mode.
	/// </summary>
	public void LockSoundData() {
		this.SetBoundTextBoxesReadOnly(this.cpnlNominal, true);
		for (int i = 0; i < 8; i++) {
			this.insertionAchievedBoxes[i].ReadOnly = true;
			this.insertionAchievedBoxes[i].BackColor = SystemColors.Control;
		}
		for (int j = 0; j < 8; j++) {
			this.regenAchievedBoxes[j].ReadOnly = true;
		}
	}

	/// <summary>
	/// Sets the warning bar, switches the nominal layout between round and rectangular, and fills
	/// the insertion loss and regenerated noise grids from the product and sheet.
	/// </summary>
	private void ShowWarningsAndSoundData() {
		// The one-character placeholder keeps the bar hidden, because it is shown only for text
		// longer than one character.
		this.lblWarning.Text = "#";
		// A non-standard product takes priority over the nominal-data warning.
		if (this.silencerProduct.NonStandard) {
			this.lblWarning.Text = "Warning: Data shown is for a non-standard product";
		}
		else if (this.silencerSheet.IsNominal) {
			this.lblWarning.Text = "Warning: Data shown is nominal - enter more criteria for accurate detail.";
		}
		this.pnlWarning.Visible = this.lblWarning.Text.Length > 1;
		// Model type 'C' shows external diameter instead of height and labels the width field as
		// diameter.
		if (this.silencerProduct.Range.ModelType == 'C') {
			this.lblHeight.Visible = false;
			this.txtHeight.Visible = false;
			this.lblExtDia.Visible = true;
			this.txtExtDia.Visible = true;
			this.lblDiameter.Text = "Diameter (mm)";
		}
		else {
			this.lblHeight.Visible = true;
			this.txtHeight.Visible = true;
			this.lblExtDia.Visible = false;
			this.txtExtDia.Visible = false;
			this.lblDiameter.Text = "Width (mm)";
		}
		for (int j = 0; j < 8; j++) {
			// A level of zero or less shows "-" rather than a number.
			if (this.silencerProduct.SoundLevels[j] > 0) {
				this.insertionAchievedBoxes[j].Text = this.silencerProduct.SoundLevels[j].ToString();
			}
			else {
				this.insertionAchievedBoxes[j].Text = "-";
			}
			if (this.silencerSheet.Requirements.RequiredLoss[j] > 0) {
				this.insertionRequiredBoxes[j].Text = this.silencerSheet.Requirements.RequiredLoss[j].ToString();
			}
			else {
				this.insertionRequiredBoxes[j].Text = "-";
			}
			// Achieved loss is highlighted when it falls short of the requirement; required 20
			// against achieved 15 turns the box yellow.
			if (this.silencerSheet.Requirements.RequiredLoss[j] > this.silencerProduct.SoundLevels[j]) {
				this.insertionAchievedBoxes[j].BackColor = Color.Yellow;
			}
			else {
				this.insertionAchievedBoxes[j].BackColor = SystemColors.Control;
			}
		}
		// The full height is restored first, so repeated calls do not shrink the panel each time
		// the regen grid is hidden.
		this.cpnlSound.SetContentHeight(this.soundPanelHeight);
		// Only model type 'R' shows the regenerated noise grid; every other type hides it and the
		// panel loses its height.
		if (this.silencerProduct.Range.ModelType != 'R') {
			this.tpnlRegenData.Visible = false;
			this.cpnlSound.SetContentHeight(this.cpnlSound.PanelHeight - this.tpnlRegenData.Height);
		}
		else {
			this.tpnlRegenData.Visible = true;
			for (int i = 0; i < 8; i++) {
				if (this.silencerSheet.RegenNoise[i] > 0) {
					this.regenAchievedBoxes[i].Text = this.silencerSheet.RegenNoise[i].ToString();
				}
				else {
					this.regenAchievedBoxes[i].Text = "-";
				}
				if (this.silencerSheet.Requirements.RequiredRegenNoise[i] > 0) {
					this.regenRequiredBoxes[i].Text = this.silencerSheet.Requirements.RequiredRegenNoise[i].ToString();
				}
				else {
					this.regenRequiredBoxes[i].Text = "-";
				}
				// Regen is flagged when achieved noise exceeds a positive requirement; required 40
				// against achieved 45 is yellow, while a requirement of 0 is never flagged.
				if (this.silencerSheet.Requirements.RequiredRegenNoise[i] < this.silencerSheet.RegenNoise[i]
							&& this.silencerSheet.Requirements.RequiredRegenNoise[i] > 0) {
					this.regenAchievedBoxes[i].BackColor = Color.Yellow;
				}
				else {
					this.regenAchievedBoxes[i].BackColor = SystemColors.Control;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the ancillary rows from silencerSheet.Ancillaries: one row per entry, followed by a
	/// blank add row at index Count whose category is chosen in cboAncilGroup. Categories already
	/// used are removed from the add list.
	/// </summary>
	private void PopulateAncillaries(AncillaryCatalog catalog) {
		MainForm mainForm = (MainForm)this.MdiParent;
		// Component categories from the catalog, sorted; each one used by an existing row is
		// removed, and the rest fill cboAncilGroup.
		ArrayList categories = new ArrayList(catalog.GetCategories(AncillaryCategory.CategoryGroup.Component));
		// Entry appended to cboAncilGroup whose description cboAncilGroup_SelectedIndexChanged
		// matches to open the add-category dialog.
		AncillaryCategory newCategory = new AncillaryCategory(AncillaryCategory.CategoryGroup.Component, "NewCategory");
		newCategory.Description = "( Add New Category )";
		categories.Sort();
		this.btnAddAncil.Visible = true;
		int ancillaryIndex = 0;
		// Stops the combo text and despatch handlers from acting on the values set below.
		this.isLoading = true;
		int panelHeight = this.cpnlAncillaries.PanelHeight;
		AncillaryItem foundItem = null;
		// Every row is hidden, enabled and emptied first, so rows left over from an earlier,
		// longer list disappear.
		for (int j = 0; j < this.ancillaryCheckBoxes.Length; j++) {
			this.ancillaryCheckBoxes[j].Visible = false;
			this.ancillaryCombos[j].Visible = false;
			this.ancillaryQuantityBoxes[j].Visible = false;
			this.ancillaryPriceBoxes[j].Visible = false;
			this.ancillaryQuantityLabels[j].Visible = false;
			this.ancillaryPriceLabels[j].Visible = false;
			this.ancillaryRemoveButtons[j].Visible = false;
			this.ancillaryDespatchCombos[j].Visible = false;
			this.ancillaryCheckBoxes[j].Enabled = true;
			this.ancillaryQuantityBoxes[j].Enabled = true;
			this.ancillaryPriceLabels[j].Enabled = true;
			this.ancillaryPriceBoxes[j].Enabled = true;
			this.ancillaryCombos[j].Enabled = true;
			this.ancillaryRemoveButtons[j].Enabled = true;
			this.ancillaryCombos[j].Items.Clear();
		}
		this.cboAncilGroup.Visible = false;
		for (int i = 0; i < this.ancillaryCheckBoxes.Length; i++) {
			// Rows above Count are skipped; with three entries rows 0 to 2 show them, row 3 is the
			// add row and rows 4 to 9 stay hidden.
			if (i > this.silencerSheet.Ancillaries.Count) {
				continue;
			}
			this.ancillaryCheckBoxes[i].Visible = true;
			this.ancillaryCombos[i].Visible = true;
			this.ancillaryQuantityBoxes[i].Visible = true;
			this.ancillaryPriceBoxes[i].Visible = true;
			this.ancillaryQuantityLabels[i].Visible = true;
			this.ancillaryPriceLabels[i].Text = mainForm.Project.OutputCurrencySymbol;
			this.ancillaryPriceLabels[i].Visible = true;
			// Remove buttons appear only for a quote item; despatch combos only for a quote item
			// whose ParentQuote.Silencers.Status is 1 while the database is in use.
			if (this.Tag.GetType() == typeof(QuoteItem)) {
				this.ancillaryRemoveButtons[i].Visible = true;
				// Despatch date combos appear only for a quote item whose ParentQuote.Silencers.Status is
				// 1 while the database is in use.
				if (((QuoteItem)this.Tag).ParentPart.ParentQuote.Silencers.Status == 1 && mainForm.useDatabase) {
					this.ancillaryDespatchCombos[i].Visible = true;
				}
				else {
					this.ancillaryDespatchCombos[i].Visible = false;
				}
			}
			else if (this.Tag.GetType() == typeof(SilencerDataSheet)) {
				this.ancillaryRemoveButtons[i].Visible = false;
				this.ancillaryDespatchCombos[i].Visible = false;
			}
			this.ancillaryCombos[i].Items.Clear();
			this.ancillaryCombos[i].Text = string.Empty;
			// Rows below Count show stored entries; ancillaryIndex advances with i, so row i shows
			// entry i.
			if (i < this.silencerSheet.Ancillaries.Count) {
				object entry = this.silencerSheet.Ancillaries[ancillaryIndex];
				ancillaryIndex++;
				AncillarySelection selection = entry as AncillarySelection;
				AncillaryCategory category = catalog.FindAncillaryCategory(selection.ParentRange.AncilCategory);
				// A category missing from the catalog is rebuilt from the entry, captioned from
				// CategoryDescription or, when that is empty, from the range description.
				if (category == null) {
					category = new AncillaryCategory(AncillaryCategory.CategoryGroup.Component, selection.ParentRange.AncilCategory);
					category.Description = selection.ParentRange.CategoryDescription;
					if (string.IsNullOrEmpty(selection.ParentRange.CategoryDescription)) {
						category.Description = selection.ParentRange.Description;
					}
				}
				if (!string.IsNullOrEmpty(category.Description)) {
					// Ampersands are doubled because a checkbox caption treats a single & as a
					// mnemonic marker.
					this.ancillaryCheckBoxes[i].Text = category.Description.Replace("&", "&&");
				}
				else if (!string.IsNullOrEmpty(category.CategoryCode)) {
					this.ancillaryCheckBoxes[i].Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(category.CategoryCode.ToLower());
				}
				this.ancillaryCheckBoxes[i].Tag = category;
				// Removing the used category keeps it out of the add list, so it cannot be added
				// twice.
				categories.Remove(category);
				this.ancillaryCombos[i].Items.Clear();
				// The current selection is the first item and is selected, so the row opens
				// showing it.
				this.ancillaryCombos[i].Items.Add(selection);
				this.ancillaryCombos[i].Tag = selection;
				this.ancillaryCombos[i].SelectedItem = selection;
				this.ancillaryCheckBoxes[i].Checked = selection.Selected;
				ArrayList availableRanges = new ArrayList();
				ArrayList unavailableRanges = new ArrayList();
				// Other items of the category are split: those that FindSilencerAncillary reports
				// for this product go above the separator, those it reports as zero go below; the
				// current code is listed once only.
				if (category.GetItems().Length > 0) {
					for (int k = 0; k < category.GetItems().Length; k++) {
						AncillarySelection range = category.GetItems()[k];
						if (range.AncillaryCode != null
									&& !selection.AncillaryCode.Equals(range.AncillaryCode)
									&& range.FindSilencerAncillary(this.silencerSheet.Product, ref foundItem) > 0) {
							availableRanges.Add(range);
						}
						else if (range.AncillaryCode != null
									&& range.FindSilencerAncillary(this.silencerSheet.Product, ref foundItem) == 0) {
							unavailableRanges.Add(range);
						}
					}
				}
				for (int k = 0; k < availableRanges.Count; k++) {
					this.ancillaryCombos[i].Items.Add(availableRanges[k]);
				}
				// cboAncil_TextChanged swaps this separator for a placeholder selection before
				// matching typed text.
				this.ancillaryCombos[i].Items.Add("---------------");
				for (int k = 0; k < unavailableRanges.Count; k++) {
					this.ancillaryCombos[i].Items.Add(unavailableRanges[k]);
				}
				this.ancillaryQuantityBoxes[i].Text = selection.Quantity.ToString();
				this.ancillaryPriceLabels[i].Text = mainForm.Project.OutputCurrencySymbol;
				// Prices are shown rounded to whole units.
				this.ancillaryPriceBoxes[i].Text = selection.Price.ToString("0");
				this.ancillaryRemoveButtons[i].Tag = selection;
				this.btnAddAncil.Top = this.ancillaryCheckBoxes[i].Top;
				// When the tenth row holds the last of ten entries its remove button is hidden.
				if (i == (this.silencerSheet.Ancillaries.Count - 1) && i == 9) {
					this.ancillaryRemoveButtons[i].Visible = false;
				}
				if (this.Tag.GetType() == typeof(QuoteItem) && mainForm.useDatabase) {
					QuoteItem item = (QuoteItem)this.Tag;
					// A row stays assignable when it is linked to an unsubmitted sheet, or
					// unlinked while the quote status is 1. Its list is blank, "Add to next
					// proforma", its own sheet and the other unsubmitted sheets, matching indexes
					// 0 and 1 in the despatch handler.
					if ((selection.PJSheetID != 0 && !item.ParentPart.ParentQuote.IsProformaSubmitted(selection.PJSheetID))
								|| (item.ParentPart.ParentQuote.Silencers.Status == 1 && selection.PJSheetID == 0)) {
						this.ancillaryDespatchCombos[i].Items.Clear();
						this.ancillaryDespatchCombos[i].Items.Add(string.Empty);
						this.ancillaryDespatchCombos[i].Items.Add("Add to next proforma");
						this.ancillaryDespatchCombos[i].Visible = true;
						this.ancillaryDespatchCombos[i].Tag = selection;
						for (int k = 0; k < item.ParentPart.ParentQuote.ProformaJobs.Count; k++) {
							ProformaJobSheet sheet = item.ParentPart.ParentQuote.ProformaJobs[k] as ProformaJobSheet;
							if (selection.PJSheetID == sheet.PjsID) {
								this.ancillaryDespatchCombos[i].Items.Add(sheet);
								this.ancillaryDespatchCombos[i].SelectedItem = sheet;
							}
							else if (selection.PJSheetID != sheet.PjsID && sheet.IsSubmitted == 0) {
								this.ancillaryDespatchCombos[i].Items.Add(sheet);
							}
						}
					}
					else if (selection.PJSheetID != 0 && item.ParentPart.ParentQuote.IsProformaSubmitted(selection.PJSheetID)) {
						this.ancillaryDespatchCombos[i].Items.Clear();
						this.ancillaryDespatchCombos[i].Tag = selection;
						this.ancillaryDespatchCombos[i].Visible = true;
						this.ancillaryCheckBoxes[i].Enabled = false;
						this.ancillaryQuantityBoxes[i].Enabled = false;
						this.ancillaryPriceLabels[i].Enabled = false;
						this.ancillaryPriceBoxes[i].Enabled = false;
						this.ancillaryCombos[i].Enabled = false;
						this.ancillaryRemoveButtons[i].Enabled = false;
						for (int k = 0; k < item.ParentPart.ParentQuote.ProformaJobs.Count; k++) {
							ProformaJobSheet sheet = item.ParentPart.ParentQuote.ProformaJobs[k] as ProformaJobSheet;
							if (selection.PJSheetID == sheet.PjsID) {
								this.ancillaryDespatchCombos[i].Items.Add(sheet);
								this.ancillaryDespatchCombos[i].SelectedItem = sheet;
								break;
							}
						}
					}
				}
			}
			// The panel height follows the last row processed: its top plus twice its height.
			panelHeight = this.ancillaryCheckBoxes[i].Top + (this.ancillaryCheckBoxes[i].Height * 2);
			// The add row: cboAncilGroup moves onto it and its Tag records the row index that
			// SaveAncillaries and btnAddAncil_Click read back.
			if (i == this.silencerSheet.Ancillaries.Count) {
				this.cboAncilGroup.Visible = true;
				this.cboAncilGroup.Tag = i;
				this.cboAncilGroup.Top = this.ancillaryCheckBoxes[i].Top;
				this.cboAncilGroup.Items.Clear();
				this.cboAncilGroup.Items.AddRange(categories.ToArray());
				this.ancillaryCombos[i].Text = "";
				this.ancillaryQuantityBoxes[i].Text = "0";
				this.ancillaryPriceBoxes[i].Text = "0";
				this.ancillaryCheckBoxes[i].Checked = false;
				this.ancillaryRemoveButtons[i].Visible = false;
				this.ancillaryDespatchCombos[i].Visible = false;
				this.btnAddAncil.Top = this.ancillaryCheckBoxes[i].Top;
				this.ancillaryPriceLabels[i].Text = mainForm.Project.OutputCurrencySymbol;
			}
			// The add button hides when no categories remain or at row 9; the last processed row
			// decides its final state.
			if (this.cboAncilGroup.Items.Count == 0 || i == 9) {
				this.btnAddAncil.Visible = false;
			}
			else {
				this.btnAddAncil.Visible = true;
			}
		}
		this.cpnlAncillaries.SetContentHeight(panelHeight);
		// The add-category entry is appended after the real categories, if it is not already in
		// the list.
		if (!this.cboAncilGroup.Items.Contains(newCategory)) {
			this.cboAncilGroup.Items.Insert(this.cboAncilGroup.Items.Count, newCategory);
		}
		this.isLoading = false;
	}

	/// <summary>
	/// Fills the Order Details panel for a quote item. The despatch list holds the item's own job
	/// sheet and every unsubmitted sheet, plus a blank and "Add to next proforma" entry at indexes
	/// 0 and 1 unless the item's sheet is submitted.
	/// </summary>
	private void LoadProformaSelection() {
		QuoteItem item = (QuoteItem)this.Tag;
		ProformaJobSheet currentSheet = null;
		// The panel shows only for parts with status code 1; it is still filled for the rest.
		this.cpnlProforma.Visible = item.ParentPart.StatusCode == 1;
		this.cbDespatchDates.Items.Clear();
		this.cbDespatchDates.Text = "";
		this.txtOrderNo.Text = "";
		this.txtProformaComment.Text = "";
		this.cpnlProforma.Enabled = true;
		item.RaiseOnNew = false;
		this.txtOrderNo.ReadOnly = false;
		this.cbDespatchDates.Enabled = true;
		this.txtProformaComment.ReadOnly = false;
		// Set before items change so cbDespatchDates_SelectedIndexChanged ignores the changes made
		// here.
		this.isLoadingProforma = true;
		if (item.ParentPart.ParentQuote.ProformaJobs != null) {
			for (int i = 0; i < item.ParentPart.ParentQuote.ProformaJobs.Count; i++) {
				ProformaJobSheet sheet = item.ParentPart.ParentQuote.ProformaJobs[i] as ProformaJobSheet;
				// The item's own sheet is listed even when submitted; other sheets only while
				// IsSubmitted is 0.
				if (item.PJSheetID == sheet.PjsID) {
					currentSheet = sheet;
					this.cbDespatchDates.Items.Add(sheet);
				}
				else if (item.PJSheetID != sheet.PjsID && sheet.IsSubmitted == 0) {
					this.cbDespatchDates.Items.Add(sheet);
				}
			}
			// Unsubmitted own sheet: the two fixed entries are inserted before it and it stays
			// selected with its order number.
			if (currentSheet != null && currentSheet.IsSubmitted == 0) {
				this.cbDespatchDates.Items.Insert(0, string.Empty);
				this.cbDespatchDates.Items.Insert(1, "Add to next proforma");
				this.cbDespatchDates.SelectedItem = currentSheet;
				this.txtOrderNo.Text = currentSheet.OrderNumber;
			}
			else if (currentSheet != null && currentSheet.IsSubmitted != 0) {
				this.cbDespatchDates.SelectedItem = currentSheet;
				this.txtOrderNo.Text = currentSheet.OrderNumber;
				this.txtOrderNo.ReadOnly = true;
				this.cbDespatchDates.Enabled = false;
				this.txtProformaComment.ReadOnly = true;
				this.cpnlProforma.BackColor = SystemColors.ControlLight;
				this.cpnlProforma.ForeColor = SystemColors.WindowText;
			}
			else if (currentSheet == null) {
				this.cbDespatchDates.Items.Insert(0, string.Empty);
				this.cbDespatchDates.Items.Insert(1, "Add to next proforma");
			}
		}
		// OnPropertyChanged writes the comment back to Tag as each key is typed.
		this.txtProformaComment.DataBindings.Add(new Binding("Text", this.Tag, "PJSheetComment", false, DataSourceUpdateMode.OnPropertyChanged));
		this.isLoadingProforma = false;
	}

	/// <summary>
	/// Walks the whole control tree under parent and sets ReadOnly on every text box that has at
	/// least one data binding.
	/// </summary>
	private void SetBoundTextBoxesReadOnly(Control parent, bool readOnly) {
		if (parent == null) {
			return;
		}
		IEnumerator enumerator = parent.Controls.GetEnumerator();
		while (enumerator.MoveNext()) {
			try {
				Control child = (Control)enumerator.Current;
				if (child.DataBindings.Count > 0) {
					TextBox textBox = enumerator.Current as TextBox;
					if (textBox != null) {
						textBox.ReadOnly = readOnly;
					}
				}
				// Recursion reaches text boxes nested in panels and split containers, such as the
				// nominal fields inside splitContainer1.
				this.SetBoundTextBoxesReadOnly(child, readOnly);
			}
			catch (InvalidCastException) {
			}
		}
		// The three requirement boxes are set directly because they show DefaultText rather than a
		// binding; this runs at every level of the recursion.
		this.txtVolume.ReadOnly = readOnly;
		this.txtMaxDrop.ReadOnly = readOnly;
		this.txtLoss.ReadOnly = readOnly;
	}

	/// <summary>
	/// Keeps the Sound Data panel's full height, which ShowWarningsAndSoundData gives it back
	/// before it takes off the regenerated noise rows for a model that has none.
	/// </summary>
	private void DetailListForm_Load(object sender, EventArgs e) {
		this.soundPanelHeight = this.cpnlSound.PanelHeight;
	}

	/// <summary>
	/// Stores each panel's expanded and print flags in the main form under keys such as
	/// "SilNotes.Expanded"; cpnlProforma is not in allPanels, so its state is not stored.
	/// </summary>
	private void DetailListForm_FormClosing(object sender, FormClosingEventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		for (int i = 0; i < this.allPanels.Length; i++) {
			mainForm.SetPanelVisible(this.allPanels[i].PanelSettingsKey + ".Expanded", this.allPanels[i].IsExpanded());
			mainForm.SetPanelVisible(this.allPanels[i].PanelSettingsKey + ".Print", this.allPanels[i].IsMarkedForPrint());
		}
	}

	/// <summary>
	/// Opens the product's web link through Process.Start when the link is not empty; the button is
	/// hidden in LoadSilencerSpec when there is no link.
	/// </summary>
	private void btnWebsite_Click(object sender, EventArgs e) {
		this.silencerProduct = this.silencerSheet.Product;
		if (!string.IsNullOrEmpty(this.silencerProduct.WebLink)) {
			Process process = new Process();
			process.StartInfo = new ProcessStartInfo(this.silencerProduct.WebLink);
			process.Start();
		}
	}

	/// <summary>
	/// Binds the whole form to Tag. A SilencerDataSheet opens in add mode with "Add to Schedule" or
	/// "Replace in Schedule"; a QuoteItem opens in edit mode with pricing bindings, Update and
	/// Cancel. MdiParent must be the MainForm.
	/// </summary>
	public void LoadSilencerSpec() {
		this.isLoading = true;
		MainForm mainForm = (MainForm)this.MdiParent;
		// Locks sound data first, so a form reused for another item starts read-only again.
		this.LockSoundData();
		mainForm.ClearDataBindings(this);
		this.pnlPlanSync.Visible = false;
		this.airflowUnit = mainForm.GetUnitSetting("Airflow");
		this.pressureUnit = mainForm.GetUnitSetting("Pressure");
		this.ApplyCaseMode();
		if (this.Tag.GetType() == typeof(SilencerDataSheet)) {
			// The form edits the sheet returned by Copy(); btnAddTo_Click later wraps that sheet
			// in a new QuoteItem.
			this.silencerSheet = ((SilencerDataSheet)this.Tag).Copy();
			this.silencerProduct = this.silencerSheet.Product;
			// No current part means the new item is appended; otherwise it replaces that part, as
			// in btnAddTo_Click.
			if (mainForm.Project.Silencers.CurrentPart == null) {
				this.btnAddTo.Text = "Add to Schedule";
			}
			else {
				this.btnAddTo.Text = "Replace in Schedule";
			}
			this.btnAddTo.Visible = true;
			this.btnSave.Visible = false;
			this.btnCancel.Visible = false;
			this.txtLocation.Text = this.silencerSheet.Requirements.Location;
			this.txtDesignation.Text = this.silencerSheet.Requirements.Designation;
			this.cpnlProforma.Visible = false;
		}
		else if (this.Tag.GetType() == typeof(QuoteItem)) {
			// The snapshot is taken before any binding so Cancel can restore the item as it was.
			this.originalItem = ((QuoteItem)this.Tag).Duplicate();
			this.silencerSheet = ((QuoteItem)this.Tag).Selection;
			this.silencerProduct = this.silencerSheet.Product;
			this.btnAddTo.Visible = false;
			this.btnSave.Visible = true;
			this.btnCancel.Visible = true;
			this.lblTaxName.Visible = mainForm.showTax;
			this.txtTaxPerc.Visible = mainForm.showTax;
			this.lblTaxCurrency.Visible = mainForm.showTax;
			this.txtTotalPrice.Visible = mainForm.showTax;
			this.chkAlternative.DataBindings.Add(new Binding("Checked", this.Tag, "IsAlternative"));
			this.cboPlan.Items.Clear();
			// Five plan entries start at the part's first plan letter; with 'F' and PlanCosts[0]
			// of 10 the first reads "F - 10%". SelectedIndex 0 to 4 is bound to Plan and
			// AncilPlan.
			for (int i = 0; i < 5; i++) {
				this.cboPlan.Items.Add((char)(this.originalItem.ParentPart.FirstPlanLetter + i) + " - " + this.originalItem.ParentPart.PlanCosts[i] + "%");
			}
			this.cboAncilPlan.Items.Clear();
			for (int i = 0; i < 5; i++) {
				this.cboAncilPlan.Items.Add((char)(this.originalItem.ParentPart.FirstPlanLetter + i) + " - " + this.originalItem.ParentPart.PlanCosts[i] + "%");
			}
			// Without the database the box edits AdjustedPricePerUnit, and txtPricePer_Changed
			// turns it into a markup; with the database it edits PriceEach.
			if (!mainForm.useDatabase) {
				this.txtPricePer.DataBindings.Add(new Binding("Text", this.Tag, "AdjustedPricePerUnit"));
			}
			else {
				this.txtPricePer.DataBindings.Add(new Binding("Text", this.Tag, "PriceEach"));
			}
			this.cboPlan.DataBindings.Add(new Binding("SelectedIndex", this.Tag, "Plan"));
			this.cboAncilPlan.DataBindings.Add(new Binding("SelectedIndex", this.Tag, "AncilPlan"));
			this.txtFreightPerc.DataBindings.Add(new Binding("Text", this.Tag, "FreightPerc"));
			this.txtQuantity.DataBindings.Add(new Binding("Text", this.Tag, "Quantity"));
			this.txtTaxPerc.DataBindings.Add(new Binding("Text", this.Tag, "TaxPerc"));
			this.txtNotes.DataBindings.Add(new Binding("Text", this.Tag, "ItemNotes"));
			this.UpdatePriceLabels();
			if (mainForm.useDatabase) {
				this.LoadProformaSelection();
			}
		}
		else {
			MessageBox.Show("Unhandled " + this.Tag.GetType().ToString());
			return;
		}
		this.btnWebsite.Visible = !string.IsNullOrEmpty(this.silencerProduct.WebLink);
		this.Text = this.silencerProduct.ProductCode;
		// Both pictures come from the product range, given the application's Resources folder
		// path.
		this.picProduct.Image = this.silencerProduct.Range.a(mainForm.GetAppDirectory() + "\\Resources\\");
		this.picDrawing.Image = this.silencerProduct.Range.c(mainForm.GetAppDirectory() + "\\Resources\\");
		this.txtProductCode.DataBindings.Add(new Binding("Text", this.silencerProduct, "ProductCode"));
		this.txtType.DataBindings.Add(new Binding("Text", this.silencerProduct.Range, "FullDescription"));
		this.txtLocation.DataBindings.Add(new Binding("Text", this.silencerSheet, "Location"));
		this.txtDesignation.DataBindings.Add(new Binding("Text", this.silencerSheet, "Designation"));
		mainForm.AddBinding(this.txtDiameter, "Text", this.silencerProduct, "ExtWidth");
		mainForm.AddBinding(this.txtHeight, "Text", this.silencerProduct, "Height");
		mainForm.AddBinding(this.txtLength, "Text", this.silencerProduct, "Length");
		mainForm.AddBinding(this.txtWeight, "Text", this.silencerProduct, "Weight");
		mainForm.AddBinding(this.txtExtDia, "Text", this.silencerProduct, "ExtDiameter");
		// Requirement values are shown converted from unit 0 into the user's units: airflow with
		// one decimal, pressures whole in unit 0 and with two decimals otherwise.
		this.lblVolume.Text = "Volume: (" + UnitConverter.FlowUnits[this.airflowUnit] + ")";
		this.txtVolume.DefaultText = UnitConverter.ConvertFlowRate(this.silencerSheet.Requirements.Airflow, 0, this.airflowUnit).ToString("0.0");
		this.lblMaxDrop.Text = "Max Drop: (" + UnitConverter.PressureUnits[this.pressureUnit] + ")";
		if (this.pressureUnit == 0) {
			this.txtMaxDrop.DefaultText = UnitConverter.ConvertPressure(this.silencerSheet.Requirements.PressureDrop, 0, this.pressureUnit).ToString("0");
		}
		else {
			this.txtMaxDrop.DefaultText = UnitConverter.ConvertPressure(this.silencerSheet.Requirements.PressureDrop, 0, this.pressureUnit).ToString("0.00");
		}
		this.lblLoss.Text = "Loss: (" + UnitConverter.PressureUnits[this.pressureUnit] + ")";
		if (this.pressureUnit == 0) {
			this.txtLoss.DefaultText = UnitConverter.ConvertPressure(this.silencerSheet.PressureLoss, 0, this.pressureUnit).ToString("0");
		}
		else {
			this.txtLoss.DefaultText = UnitConverter.ConvertPressure(this.silencerSheet.PressureLoss, 0, this.pressureUnit).ToString("0.00");
		}
		mainForm.AddBinding(this.txtVelocity, "Text", this.silencerSheet, "AirVelocity");
		// Order matters: the grids fill first, duplicate categories are removed before the rows
		// are built, and the nominal boxes are locked last.
		this.ShowWarningsAndSoundData();
		this.RemoveDuplicateCategories();
		this.PopulateAncillaries(mainForm.GetProjectData());
		this.SetBoundTextBoxesReadOnly(this.cpnlNominal, true);
		this.isLoading = false;
	}

	/// <summary>
	/// Refreshes the read-only price boxes from the quote item's pricing methods; does nothing for
	/// a data sheet Tag. Amounts use two decimals when the quote shows decimals, otherwise whole
	/// numbers.
	/// </summary>
	public void UpdatePriceLabels() {
		if (this.Tag.GetType() == typeof(QuoteItem)) {
			QuoteItem item = (QuoteItem)this.Tag;
			string format = "0";
			if (item.ParentPart.ParentQuote.ShowDecimal) {
				format = "0.00";
			}
			this.txtAncilPrice.Text = item.GetBaseCost(false).ToString(format);
			this.txtAdjPrice.Text = item.GetSellPrice(true).ToString(format);
			this.txtTotalPer.Text = item.GetPriceWithFreight(true).ToString(format);
			this.txtSubTotal.Text = item.GetExtendedPrice(true).ToString(format);
			// Tax is applied to the extended price; an extended price of 1000 with TaxPerc 20
			// gives 1000 × 120 / 100 = 1200.
			double totalWithTax = (item.GetExtendedPrice(true) * (100 + item.TaxPerc)) / 100;
			this.txtTotalPrice.Text = totalWithTax.ToString(format);
			MainForm mainForm = (MainForm)this.MdiParent;
			// In database mode the error icon is cleared, then set on the adjusted price with the
			// product's minimum price whenever IsMinimumPriceMet returns true.
			if (mainForm.useDatabase) {
				this.errorProvider1.Clear();
				if (item.IsMinimumPriceMet()) {
					this.errorProvider1.SetError(this.txtAdjPrice, "Minimum Sell Price: " + item.Selection.Product.MinimumPrice);
				}
			}
		}
	}

	/// <summary>
	/// Fills the regen dB(A) totals for achieved and required noise; a distance that does not parse
	/// does nothing, and one below 1 only shows a message.
	/// </summary>
	public void CalculateAtDistance() {
		double distance;
		if (double.TryParse(this.txtISoundDist.Text, out distance)) {
			if (distance < 1) {
				MessageBox.Show("Cannot calculate at a distance of less than 1m.");
			}
			else {
				this.txtRaDba.Text = NumberUtilities.ComputeCombinedLevel(this.silencerSheet.RegenNoise, 0).ToString();
				this.txtRrDba.Text = NumberUtilities.ComputeCombinedLevel(this.silencerSheet.Requirements.RequiredRegenNoise, 0).ToString();
			}
		}
	}

	/// <summary>
	/// SaveAncillaries runs first so the row edits are in silencerSheet before it is wrapped in a
	/// new QuoteItem and added to or replacing the current part.
	/// </summary>
	private void btnAddTo_Click(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		this.SaveAncillaries();
		QuoteItem item = new QuoteItem(this.silencerSheet, this.txtLocation.Text, this.txtDesignation.Text);
		// Without the database or existing data the new item starts with a price of zero.
		if (!mainForm.useDatabase && !mainForm.hasExistingData) {
			item.PriceEach = 0;
		}
		item.IsAlternative = this.chkAlternative.Checked;
		if (mainForm.Project.Silencers.CurrentPart == null) {
			mainForm.Project.Silencers.AddPart(item);
		}
		else {
			mainForm.Project.Silencers.ReplacePart(mainForm.Project.Silencers.CurrentPart, item);
		}
		mainForm.ShowProductList(item);
		if (mainForm.useDatabase) {
			// In database mode the new schedule item is opened for editing straight away.
			mainForm.ShowDetailList(item);
		}
	}

	/// <summary>
	/// Stores the rows, rebuilds them so duplicates and empty rows drop out, refreshes prices and
	/// marks the project unsaved.
	/// </summary>
	private void btnSave_Click(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		this.SaveAncillaries();
		this.PopulateAncillaries(mainForm.GetProjectData());
		this.UpdatePriceLabels();
		mainForm.Project.IsUnsaved = true;
		if (mainForm.Project != null) {
			mainForm.Project.DataType = typeof(QuoteItem);
		}
		mainForm.ShowProductSelection();
		this.LockSoundData();
	}

	/// <summary>
	/// Builds a PDF data sheet in a temporary file and opens it; every exception is caught and
	/// shown, so CloseProgress always runs.
	/// </summary>
	private void btnPrint_Click(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		// GetTempFileName creates an empty .tmp file; the PDF is saved beside it under the same
		// name with a .pdf extension.
		string fileName = Path.GetTempFileName().Replace(".tmp", ".pdf");
		mainForm.ShowProgress();
		try {
			PdfDocument document = new PdfDocument();
			mainForm.SetItemSelected(document, false);
			// The drawing is included only when the Drawing panel is marked for print.
			this.silencerSheet.DrawDataSheet(document, mainForm.GetAppDirectory() + "\\Resources\\" + this.silencerProduct.Range.DrawingFile, this.cpnlDrawing.IsMarkedForPrint());
			mainForm.AddItem(document);
			if (document.SaveToFile(fileName)) {
				Process.Start(fileName);
			}
			else {
				MessageBox.Show("Could not save file: " + fileName, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		catch (AccessViolationException ex) {
			MessageBox.Show("A memory error occured while creating the PDF. Please retry or contact support.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			// Holding Shift while closing the message also shows the exception details.
			if (Control.ModifierKeys == Keys.Shift) {
				MessageBox.Show(ex.ToString() + "\n\n" + ex.StackTrace);
			}
		}
		catch (Win32Exception) {
			MessageBox.Show("Could not open file: " + fileName + "; make sure you have a PDF reader installed.", "Product Selection Program", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand);
		}
		catch (Exception) {
			MessageBox.Show("An unknown exception has occured. Please restart the application.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		mainForm.CloseProgress();
	}

	/// <summary>
	/// A newly chosen ancillary fills its row's quantity and price; a missing selection or a zero
	/// quantity defaults the quantity to 1, and a missing selection gives price 0.
	/// </summary>
	private void cboAncil_SelectedIndexChanged(object sender, EventArgs e) {
		ComboBox combo = (ComboBox)sender;
		if (combo.SelectedIndex == -1) {
			combo.Text = "";
		}
		int row = Array.IndexOf(this.ancillaryCombos, combo);
		if (row != -1) {
			AncillarySelection selection = combo.SelectedItem as AncillarySelection;
			if (selection == null || selection.Quantity == 0) {
				this.ancillaryQuantityBoxes[row].Text = "1";
			}
			else {
				this.ancillaryQuantityBoxes[row].Text = selection.Quantity.ToString();
			}
			if (selection == null) {
				this.ancillaryPriceBoxes[row].Text = "0";
			}
			else {
				this.ancillaryPriceBoxes[row].Text = selection.Price.ToString("0");
			}
		}
		// The caret moves to the end so typing carries on after an autocomplete match.
		if (combo.Text.Length > 0) {
			combo.SelectionStart = combo.Text.Length;
		}
	}

	/// <summary>
	/// Opens the export dialog modally for the current sheet.
	/// </summary>
	private void btnExportSpec_Click(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		ExportSpecificationDialog dialog = new ExportSpecificationDialog(this.silencerSheet, mainForm);
		dialog.StartPosition = FormStartPosition.CenterScreen;
		dialog.ShowDialog();
	}

	/// <summary>
	/// For a quote item the snapshot from LoadSilencerSpec replaces the edited item in the
	/// schedule; a data sheet is simply closed.
	/// </summary>
	private void btnCancel_Click(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		if (this.Tag.GetType() == typeof(QuoteItem)) {
			mainForm.Project.Silencers.ReplacePart((QuoteItem)this.Tag, this.originalItem);
			mainForm.ShowProductList(this.originalItem);
		}
		this.Close();
	}

	/// <summary>
	/// Confirms the category picked for the add row, opens the next row for the following category,
	/// then saves and rebuilds the rows.
	/// </summary>
	private void btnAddAncil_Click(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		if (this.cboAncilGroup.SelectedIndex == -1) {
			MessageBox.Show("Please select an ancillary category before adding a new one.");
		}
		else {
			int row = (int)this.cboAncilGroup.Tag;
			// Row 9 is the last row, so there must be a row after the add row to move to.
			if (row < 9) {
				AncillaryCategory category = this.cboAncilGroup.SelectedItem as AncillaryCategory;
				this.ancillaryCheckBoxes[row].Text = category.Description;
				this.ancillaryCheckBoxes[row].Tag = category;
				row = row + 1;
				this.cboAncilGroup.Tag = row;
				this.cboAncilGroup.Top = this.ancillaryCheckBoxes[row].Top;
				this.cboAncilGroup.SelectedIndex = -1;
				this.cboAncilGroup.Items.Remove(category);
				// These layout steps are followed by PopulateAncillaries, which redraws every row
				// from the saved list.
				this.ancillaryCheckBoxes[row].Visible = true;
				this.ancillaryCombos[row].Visible = true;
				this.ancillaryQuantityBoxes[row].Visible = true;
				this.ancillaryPriceBoxes[row].Visible = true;
				this.ancillaryQuantityLabels[row].Visible = true;
				this.ancillaryPriceLabels[row].Visible = true;
				this.ancillaryRemoveButtons[row - 1].Visible = true;
				this.cpnlAncillaries.SetContentHeight(this.ancillaryCheckBoxes[row].Top + (this.ancillaryCheckBoxes[row].Height * 2));
				this.btnAddAncil.Top = this.ancillaryCheckBoxes[row].Top;
				// One item left means only the add-category entry remains, so no real category can
				// be added.
				if (this.cboAncilGroup.Items.Count == 1) {
					this.btnAddAncil.Visible = false;
				}
				// A row with no item chosen or typed produces no entry in SaveAncillaries, so the
				// rebuild shows only rows that have one.
				this.SaveAncillaries();
				this.PopulateAncillaries(mainForm.GetProjectData());
			}
		}
	}

	/// <summary>
	/// A real category fills the add row's combo with that category's items; the add-category entry
	/// opens AddCategoryForm and registers the returned category in the project catalog.
	/// </summary>
	private void cboAncilGroup_SelectedIndexChanged(object sender, EventArgs e) {
		AncillaryCategory category = null;
		if (this.cboAncilGroup.SelectedItem != null
					&& this.cboAncilGroup.SelectedItem.GetType() == typeof(AncillaryCategory)) {
			category = this.cboAncilGroup.SelectedItem as AncillaryCategory;
		}
		if (this.cboAncilGroup.SelectedItem != null
					&& category.Description != "( Add New Category )") {
			// The Tag is the add row index set in PopulateAncillaries and advanced by
			// btnAddAncil_Click.
			int row = int.Parse(this.cboAncilGroup.Tag.ToString());
			this.ancillaryCombos[row].Items.Clear();
			if (this.cboAncilGroup.SelectedIndex != -1) {
				this.ancillaryCombos[row].Items.AddRange((this.cboAncilGroup.SelectedItem as AncillaryCategory).GetItems());
				this.ancillaryCombos[row].Text = "";
			}
		}
		else if (this.cboAncilGroup.SelectedItem != null
					&& category.Description == "( Add New Category )") {
			MainForm mainForm = (MainForm)this.MdiParent;
			AddCategoryForm dialog = new AddCategoryForm(AncillaryCategory.CategoryGroup.Component);
			dialog.Owner = this;
			dialog.StartPosition = FormStartPosition.CenterScreen;
			dialog.ShowDialog();
			this.NewAncillaryCategory = dialog.ancilCategory;
			this.NewAncillaryRange = dialog.ancilRange;
			AncillaryCatalog catalog = mainForm.GetProjectData();
			if (this.NewAncillaryCategory != null
						&& !catalog.Categories.Contains(this.NewAncillaryCategory)) {
				// The new category is stored in the catalog list and registered in both its
				// category and item tables.
				catalog.Categories.Add(this.NewAncillaryCategory);
				catalog.RegisterCategory(this.NewAncillaryCategory, catalog.CategoryTable, AncillaryCategory.CategoryGroup.Component);
				catalog.RegisterCategory(this.NewAncillaryCategory, catalog.ItemTable, AncillaryCategory.CategoryGroup.Component);
				this.PopulateAncillaries(catalog);
				// Selecting the new category raises this handler again, which now takes the first
				// branch and fills the row.
				this.cboAncilGroup.SelectedItem = this.NewAncillaryCategory;
			}
		}
	}

	private void btnDrawingZoom_Click(object sender, EventArgs e) {
	}

	/// <summary>
	/// Copies the product drawing file from the Resources folder to the path chosen in the save
	/// dialog, if the file exists.
	/// </summary>
	private void btnDrawingSave_Click(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		this.saveFileDialog1.Filter = "BMP Files (*.bmp)|*.bmp";
		if (this.saveFileDialog1.ShowDialog() == DialogResult.OK) {
			string drawingPath = mainForm.GetAppDirectory() + "\\Resources\\" + this.silencerProduct.DrawingFile;
			if (File.Exists(drawingPath)) {
				File.Copy(drawingPath, this.saveFileDialog1.FileName);
			}
		}
	}

	/// <summary>
	/// Removes the row's selection from the sheet after a Yes answer and rebuilds the rows; No and
	/// Cancel leave it.
	/// </summary>
	private void btnAncilRemove_Click(object sender, EventArgs e) {
		if (MessageBox.Show("Are you sure you wish to entirely remove this ancillary?", "Product Selection Program", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes) {
			Button button = (Button)sender;
			MainForm mainForm = (MainForm)this.MdiParent;
			AncillarySelection selection = button.Tag as AncillarySelection;
			this.silencerSheet.Ancillaries.Remove(selection);
			this.PopulateAncillaries(mainForm.GetProjectData());
		}
	}

	/// <summary>
	/// Swallows the character of an Enter press flagged in KeyDown, so the multiline notes box gets
	/// no line breaks.
	/// </summary>
	private void txtNotes_KeyPress(object sender, KeyPressEventArgs e) {
		if (this.suppressEnterKey) {
			e.Handled = true;
		}
	}

	private void txtNotes_KeyDown(object sender, KeyEventArgs e) {
		// Reset on every key so only the Enter key's own KeyPress is swallowed.
		this.suppressEnterKey = false;
		if (e.KeyCode == Keys.Return) {
			this.suppressEnterKey = true;
		}
	}

	/// <summary>
	/// Assigns the quote item to a job sheet, to nothing (index 0) or to the next proforma (index
	/// 1). On choosing a sheet it can also move the item's ticked ancillaries to it after asking
	/// the user.
	/// </summary>
	private void cbDespatchDates_SelectedIndexChanged(object sender, EventArgs e) {
		const string addUnassignedQuestion = "Do you want to add unassigned ancillaries to this proforma?";
		const string changeDateQuestion = "Do you want to change the date of all the ancillaries?";
		if (this.isLoadingProforma) {
			return;
		}
		if (this.cbDespatchDates.SelectedItem != null
					&& this.cbDespatchDates.SelectedItem.GetType() == typeof(ProformaJobSheet)) {
			ProformaJobSheet sheet = this.cbDespatchDates.SelectedItem as ProformaJobSheet;
			QuoteItem item = (QuoteItem)this.Tag;
			item.PJSheetID = sheet.PjsID;
			this.txtOrderNo.Text = sheet.OrderNumber;
			item.RaiseOnNew = false;
			if (item.Selection.Ancillaries.Count > 0) {
				MainForm mainForm = (MainForm)this.MdiParent;
				string question = null;
				// An unassigned ticked ancillary picks the add question and ends the search;
				// otherwise any ticked assigned ancillary picks the change question.
				for (int j = 0; j < item.Selection.Ancillaries.Count; j++) {
					AncillarySelection selection = item.Selection.Ancillaries[j] as AncillarySelection;
					if (selection.Selected && selection.PJSheetID == 0) {
						question = addUnassignedQuestion;
						break;
					}
					if (selection.Selected && selection.PJSheetID != 0) {
						question = changeDateQuestion;
					}
				}
				if (!string.IsNullOrEmpty(question)
							&& MessageBox.Show(question, "Product Selection Program", MessageBoxButtons.YesNoCancel) == DialogResult.Yes) {
					// Change: ticked ancillaries on unsubmitted sheets, and unassigned ticked
					// ones, move to the chosen sheet; those on submitted sheets stay.
					if (question.Equals(changeDateQuestion)) {
						for (int i = 0; i < item.Selection.Ancillaries.Count; i++) {
							AncillarySelection selection = item.Selection.Ancillaries[i] as AncillarySelection;
							if (selection.Selected && selection.PJSheetID != 0
										&& !((QuoteItem)this.Tag).ParentPart.ParentQuote.IsProformaSubmitted(selection.PJSheetID)) {
								selection.PJSheetID = sheet.PjsID;
							}
							else if (selection.Selected && selection.PJSheetID == 0) {
								selection.PJSheetID = sheet.PjsID;
							}
						}
					}
					else if (question.Equals(addUnassignedQuestion)) {
						for (int i = 0; i < item.Selection.Ancillaries.Count; i++) {
							AncillarySelection selection = item.Selection.Ancillaries[i] as AncillarySelection;
							if (selection.Selected && selection.PJSheetID == 0) {
								selection.PJSheetID = sheet.PjsID;
							}
						}
					}
					// The rows are rebuilt so their despatch combos show the new assignments.
					this.PopulateAncillaries(mainForm.GetProjectData());
				}
			}
		}
		else if (this.cbDespatchDates.SelectedIndex == 0) {
			QuoteItem item = (QuoteItem)this.Tag;
			item.PJSheetID = 0;
			item.PJSheetComment = string.Empty;
			this.txtOrderNo.Text = string.Empty;
			item.RaiseOnNew = false;
		}
		else if (this.cbDespatchDates.SelectedIndex == 1) {
			QuoteItem item = (QuoteItem)this.Tag;
			item.PJSheetID = 0;
			item.PJSheetComment = string.Empty;
			this.txtOrderNo.Text = string.Empty;
			item.RaiseOnNew = true;
		}
	}

	private void btnAddToAnalysis_Click(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		mainForm.ShowAcousticForm(this.silencerSheet);
	}

	/// <summary>
	/// In database mode this marks the product non-standard, shows the warning and unlocks every
	/// bound text box on the form.
	/// </summary>
	private void lblProductCode_DoubleClick(object sender, EventArgs e) {
		this.isLoading = true;
		MainForm mainForm = (MainForm)this.MdiParent;
		if (mainForm.useDatabase) {
			MessageBox.Show("Changing silencer data may result in a non-standard product!");
			this.silencerProduct.NonStandard = true;
			this.ShowWarningsAndSoundData();
			this.SetBoundTextBoxesReadOnly(this, false);
		}
		this.isLoading = false;
	}

	/// <summary>
	/// Updates the row's AncillarySelection, held in the combo's Tag, from the chosen despatch
	/// entry; skipped while rows are being built.
	/// </summary>
	private void cbAncilDespatchDate_SelectedIndexChanged(object sender, EventArgs e) {
		if (this.isLoading) {
			return;
		}
		ComboBox combo = (ComboBox)sender;
		if (combo.SelectedItem != null
					&& combo.SelectedItem.GetType() == typeof(ProformaJobSheet)) {
			ProformaJobSheet sheet = combo.SelectedItem as ProformaJobSheet;
			AncillarySelection selection = (AncillarySelection)combo.Tag;
			selection.PJSheetID = sheet.PjsID;
		}
		else if (combo.SelectedIndex == 1) {
			AncillarySelection selection = (AncillarySelection)combo.Tag;
			selection.PJSheetID = 0;
			selection.PJSheetComment = string.Empty;
			selection.RaiseOnNew = true;
		}
		else {
			AncillarySelection selection = (AncillarySelection)combo.Tag;
			selection.PJSheetID = 0;
			selection.PJSheetComment = string.Empty;
			selection.RaiseOnNew = false;
		}
	}

	/// <summary>
	/// When the silencer plan leaves its first entry while the ancillary plan is still on its
	/// first, the ancillary plan follows. Example: both at index 0, the user picks index 2, and the
	/// ancillary plan becomes 2.
	/// </summary>
	private void cboPlan_SelectedIndexChanged(object sender, EventArgs e) {
		Debug.Print("cboPlan_SelectedIndexChanged");
		if (this.cboPlan.PreviousSelectedIndex == 0
					&& this.cboAncilPlan.SelectedIndex == 0) {
			this.cboAncilPlan.SelectedIndex = this.cboPlan.SelectedIndex;
			// WriteValue pushes the new index into AncilPlan at once, and the notice tells the
			// user the ancillary plan changed too.
			this.cboAncilPlan.DataBindings["SelectedIndex"].WriteValue();
			this.pnlPlanSync.Visible = true;
		}
	}

	/// <summary>
	/// In database mode the achieved insertion loss boxes become editable and white; LockSoundData
	/// reverses this.
	/// </summary>
	private void lblInsertionLoss_DoubleClick(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		if (mainForm.useDatabase) {
			for (int i = 0; i < 8; i++) {
				this.insertionAchievedBoxes[i].ReadOnly = false;
				this.insertionAchievedBoxes[i].BackColor = SystemColors.Window;
			}
		}
	}

	/// <summary>
	/// Stores a typed band value into the product's SoundLevels at the box's band index; text that
	/// is not a whole number, such as "-", is ignored.
	/// </summary>
	private void txtIa_TextChanged(object sender, EventArgs e) {
		int value;
		if (int.TryParse(((TextBox)sender).Text, out value)) {
			for (int i = 0; i < 8; i++) {
				if (this.insertionAchievedBoxes[i] == sender) {
					this.silencerProduct.SoundLevels[i] = value;
					this.CalculateAtDistance();
				}
			}
		}
	}

	/// <summary>
	/// In database mode the achieved regen boxes become editable; LockSoundData reverses this.
	/// </summary>
	private void lblRegenNoise_DoubleClick(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		if (mainForm.useDatabase) {
			for (int i = 0; i < 8; i++) {
				this.regenAchievedBoxes[i].ReadOnly = false;
			}
		}
	}

	/// <summary>
	/// Stores a whole-number band value into the sheet's RegenNoise at the box's band index; also
	/// wired to DoubleClick, where it rewrites the same value.
	/// </summary>
	private void txtRa_Changed(object sender, EventArgs e) {
		int value;
		if (int.TryParse(((TextBox)sender).Text, out value)) {
			for (int i = 0; i < 8; i++) {
				if (this.regenAchievedBoxes[i] == sender) {
					this.silencerSheet.RegenNoise[i] = value;
				}
			}
		}
	}

	/// <summary>
	/// The three case buttons share one pattern: set the mode, recase the notes, then show the
	/// warning when the text exceeds that mode's limit (title 120, upper 96, lower 135, as in their
	/// tooltips).
	/// </summary>
	private void btnTitleCase_Click(object sender, EventArgs e) {
		this.upperCaseMode = false;
		this.lowerCaseMode = false;
		this.titleCaseMode = true;
		// ApplyCaseMode raises txtNotes_TextChanged, which judges against 96; the check below then
		// decides the warning, so a 100-character note hides it here.
		this.ApplyCaseMode();
		if (this.Tag.GetType() == typeof(QuoteItem)) {
			QuoteItem item = (QuoteItem)this.Tag;
			if (this.txtNotes.Text.Length > 120) {
				this.lblSubmittedWarning.Visible = true;
				// The notes are written to ItemNotes whether or not the limit is exceeded.
				item.ItemNotes = this.txtNotes.Text;
			}
			else {
				this.lblSubmittedWarning.Visible = false;
				item.ItemNotes = this.txtNotes.Text;
			}
		}
	}

	private void btnUpperCase_Click(object sender, EventArgs e) {
		this.upperCaseMode = true;
		this.lowerCaseMode = false;
		this.titleCaseMode = false;
		this.ApplyCaseMode();
		if (this.Tag.GetType() == typeof(QuoteItem)) {
			QuoteItem item = (QuoteItem)this.Tag;
			if (this.txtNotes.Text.Length > 96) {
				this.lblSubmittedWarning.Visible = true;
				item.ItemNotes = this.txtNotes.Text;
			}
			else {
				this.lblSubmittedWarning.Visible = false;
				item.ItemNotes = this.txtNotes.Text;
			}
		}
	}

	private void btnLowerCase_Click(object sender, EventArgs e) {
		this.upperCaseMode = false;
		this.lowerCaseMode = true;
		this.titleCaseMode = false;
		this.ApplyCaseMode();
		if (this.Tag.GetType() == typeof(QuoteItem)) {
			QuoteItem item = (QuoteItem)this.Tag;
			if (this.txtNotes.Text.Length > 135) {
				this.lblSubmittedWarning.Visible = true;
				item.ItemNotes = this.txtNotes.Text;
			}
			else {
				this.lblSubmittedWarning.Visible = false;
				item.ItemNotes = this.txtNotes.Text;
			}
		}
	}

	/// <summary>
	/// Shows the note length whenever the note has text, and warns once it is longer than 96
	/// characters.
	/// </summary>
	private void txtNotes_TextChanged(object sender, EventArgs e) {
		this.lblNoteLength.Text = "Length:" + this.txtNotes.Text.Length;
		this.lblNoteLength.Visible = this.txtNotes.Text.Length > 0;
		if (this.txtNotes.Text.Length > 96) {
			this.lblSubmittedWarning.Text = "    This note might not fit in the quote";
			this.lblSubmittedWarning.Visible = true;
		}
		else {
			this.lblSubmittedWarning.Visible = false;
		}
	}

	/// <summary>
	/// Without the database, a price typed for a quote item sets the item's markup, except while
	/// loading; prices are refreshed on every change and on validation.
	/// </summary>
	private void txtPricePer_Changed(object sender, EventArgs e) {
		MainForm mainForm = (MainForm)this.MdiParent;
		QuoteItem item = this.Tag as QuoteItem;
		if (!mainForm.useDatabase && item != null && !this.isLoading) {
			item.SetPriceFromMarkup(NumberUtilities.ParseDouble(this.txtPricePer.Text));
		}
		this.UpdatePriceLabels();
	}

	/// <summary>
	/// Writes the three requirement boxes back into the sheet in unit 0, only when all three parse
	/// as numbers; the pressure loss is cut to a whole number, so 2.7 is stored as 2.
	/// </summary>
	private void txtNominal_Deleted(object sender, EventArgs e) {
		double airflow;
		double pressureDrop;
		double pressureLoss;
		if (double.TryParse(this.txtVolume.Text, out airflow)
					&& double.TryParse(this.txtMaxDrop.Text, out pressureDrop)
					&& double.TryParse(this.txtLoss.Text, out pressureLoss)) {
			this.silencerSheet.Requirements.Airflow = UnitConverter.ConvertFlowRate(airflow, this.airflowUnit, 0);
			this.silencerSheet.Requirements.PressureDrop = UnitConverter.ConvertPressure(pressureDrop, this.pressureUnit, 0);
			this.silencerSheet.PressureLoss = (int)UnitConverter.ConvertPressure(pressureLoss, this.pressureUnit, 0);
		}
	}

	/// <summary>
	/// Selects the first item of the combo that matches the typed text, upper-cased and trimmed.
	/// Selecting raises SelectedIndexChanged, which resets the row's quantity and price. Any
	/// exception is swallowed.
	/// </summary>
	private void cboAncil_TextChanged(object sender, EventArgs e) {
		try {
			if (!this.isLoading) {
				ComboBox combo = (ComboBox)sender;
				AncillarySelection.SetFilter(combo.Text.ToUpper().Trim());
				ArrayList items = new ArrayList(combo.Items);
				// The separator is a string, and copying it into an AncillarySelection array would
				// fail, so it is replaced by a placeholder selection first.
				int index = items.IndexOf("---------------");
				if (index > -1) {
					items[index] = new AncillarySelection("---------------", "");
				}
				AncillarySelection[] selections = new AncillarySelection[combo.Items.Count];
				items.CopyTo(selections, 0);
				index = Array.FindIndex(selections, new Predicate<AncillarySelection>(AncillarySelection.MatchesFilter));
				if (index >= 0) {
					combo.SelectedIndex = index;
				}
			}
		}
		catch (Exception) {
		}
	}

	/// <summary>
	/// SelectionChangeCommitted is raised only by user choices, so the index is written to the
	/// bound item at once and the sync notice is hidden.
	/// </summary>
	private void cboAncilPlan_SelectionChangeCommitted(object sender, EventArgs e) {
		Debug.Print("cboAncilPlan_SelectionChangeCommitted");
		this.cboAncilPlan.DataBindings["SelectedIndex"].WriteValue();
		this.pnlPlanSync.Visible = false;
		this.UpdatePriceLabels();
	}

	/// <summary>
	/// Writes a user-chosen silencer plan straight into the bound item; the automatic ancillary
	/// plan update happens in cboPlan_SelectedIndexChanged.
	/// </summary>
	private void cboPlan_SelectionChangeCommitted(object sender, EventArgs e) {
		Debug.Print("cboPlan_SelectionChangeCommitted");
		this.cboPlan.DataBindings["SelectedIndex"].WriteValue();
		this.pnlPlanSync.Visible = false;
		this.UpdatePriceLabels();
	}

	/// <summary>
	/// When disposing, designer components are released and the base form is always disposed
	/// afterwards, even if releasing them throws.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if (disposing) {
			try {
				this.DisposeComponents();
			}
			finally {
				base.Dispose(true);
			}
		}
		else {
			base.Dispose(false);
		}
	}
}
