/*
 * Edits the proforma job sheets of one quote. The sheets are listed in cbPJSheets, the header
 * controls are data-bound to the current ProformaJobSheet, and RefreshScheduleItems turns the
 * quote's fan lines, silencer items, other items and their ticked ancillaries into rows of
 * lvwScheduleItems, with totals. Three ArrayLists carry the staged objects between the gather,
 * render, add and remove steps, and IsSettingValues keeps the combo handlers quiet during
 * programmatic changes. Saving inserts or updates a proforma_job row and stamps each listed object
 * with the sheet's PjsID, and submitting writes an import file or a PDF. CurrentProject,
 * AncillaryCatalog and connectionMonitor are read by the Load handler, so they must be set before
 * the form is shown.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.Odbc;
using System.Configuration;

public partial class ProformaDialog : Form
{
    GroupBox groupBox1;
    Label label1;
    ComboBox cbPJSheets;
    #region Form Elements

    TextBox txtJobNo;
    TextBox txtSalesMan;
    TextBox txtOrderNo;
    Label label4;
    Label label7;
    Label label5;
    RadioButton radMivatra;
    RadioButton radClient;

    #endregion

    private ColumnHeader ColumnHeader1;

    private ColumnHeader ColumnHeader2;
    private ColumnHeader ColumnHeader3;
    private ColumnHeader ColumnHeader4;
    private ColumnHeader ColumnHeader5;
    private ColumnHeader ColumnHeader6;
    private ColumnHeader ColumnHeader7;
    private GroupBox groupBox6;
    private TabControl tabScheduleItems;
    private GroupBox groupBox2;
    private Button btnNew;
    private Button btnSave;
    private Button btnSubmit;

    private SaveFileDialog saveFilename;
    /// <summary>
    /// Opened on demand by IsConnectedToDistrib for the customer, job number, sales person and
    /// stock code checks, and closed when the form closes.
    /// </summary>
    public OdbcConnection DistribConnection;
    /// <summary>
    /// Receives the proforma_job insert, the update and the Submitted change, and is also passed to
    /// LoadSalesPerson. This form never opens it, so it must already be open when a save or submit
    /// runs.
    /// </summary>
    public OdbcConnection ProformaConnection;
    /// <summary>
    /// Fan lines and ancillaries of fan lines that are staged for the current sheet. Both types can
    /// appear in it, and RefreshScheduleItems tells them apart by their exact runtime type.
    /// </summary>
    public ArrayList SelectedItems;
    /// <summary>
    /// Silencer items (QuoteItem) and their ancillaries that are staged for the current sheet. They
    /// are handled the same way as SelectedItems, but for the Silencers group.
    /// </summary>
    public ArrayList RoundingHelper;
    /// <summary>
    /// QuoteLine entries from the OtherItems group that are staged for the current sheet. These
    /// entries carry no ancillaries.
    /// </summary>
    public ArrayList SelectedEvaluations;
    public int ProformaStore;
    /// <summary>
    /// Number of item rows rendered by the last RefreshScheduleItems, not counting the quote header
    /// row.
    /// </summary>
    public int ItemCount;
    /// <summary>
    /// The owner form. It clears data bindings and supplies the freight code setting, maxRecords
    /// and the isDirty flag that gates validation and auto import. It also shows the progress
    /// display and reopens connections after a failed save.
    /// </summary>
    public MainForm connectionMonitor;
    /// <summary>
    /// Asked to save the whole schedule after a proforma save, when the user agrees.
    /// </summary>
    public ProductListForm scheduleSaver;
    /// <summary>
    /// Form position and size, captured at ResizeBegin. Form_ResizeEnd divides the new size by the
    /// saved size to get WidthScale and HeightScale.
    /// </summary>
    public int SavedLeft;
    public int SavedTop;
    public int OriginalWidth;
    public int OriginalHeight;
    public float WidthScale;
    public float HeightScale;
    /// <summary>
    /// Font size handed to DrawItems for the PDF. Load sets it to 7.5, and RefreshScheduleItems
    /// drops it to 7 when any code, designation, comment or duty text is longer than 19 characters.
    /// Nothing raises it again while the dialog lives.
    /// </summary>
    public float SmallTextSize;
    /// <summary>
    /// Categories ticked in lstAncillaries, rebuilt without duplicates on each Add click.
    /// </summary>
    public ArrayList CheckedAncillaries;
    /// <summary>
    /// Set by ValidateProformaSheet whenever lblWarning is raised. btnSubmit_Click refuses auto
    /// import while it is true, and btnSave_Click and btnNew_Click clear it.
    /// </summary>
    public bool WarningShown;
    /// <summary>
    /// Caret position saved on key down, shared by the delivery address box and the notes box. A
    /// value of 0 means no snapshot is pending.
    /// </summary>
    public int CaretPosition;
    /// <summary>
    /// Text of the box as it was before the current key. It is restored when a line grows too long.
    /// </summary>
    public string LastValidText;
    /// <summary>
    /// Count of rows whose ancillary additional information is shown, that is, neither empty nor
    /// "-". Each refresh recounts it.
    /// </summary>
    public int AdditionalInfoCount;
    /// <summary>
    /// Set when the refresh puts the missing-information message into lblSubmittedWarning.
    /// </summary>
    public bool AdditionalInfoWarningShown;
    public AncillaryCatalog AncillaryCatalog;

    private Button btnMarkFittedItems;
    /// <summary>
    /// True while code changes the controls. cbPJSheets_SelectedIndexChanged and
    /// cbWareHouses_SelectedIndexChanged do nothing while it is set.
    /// </summary>
    private bool IsSettingValues;
    DateTimePicker dtpOrderDate;
    private Label label2;

    Panel pnlNotes;
    private Panel pnlSchedule;
    private Panel pnlProformaDetails;
    private Label label17;
    private GroupBox groupBox5;
    GroupBox groupBox4;
    private Button btnAdd;
    private CheckedListBox lstAncillaries;
    private System.Windows.Forms.Label lblIncompleteProductCodes;
    private GroupBox groupBox3;
    TextBox txtAccount;
    private RadioButton radCash;
    private RadioButton radAccount;
    TextBox txtPhone;
    private Label label8;
    private TabPage tpgFans;
    private Label lblCommentWarning;
    private Label lblWarning;
    Label lblFreight;
    Label lblTotal;
    Label label3;
    TextBox txtTotal;
    TextBox txtFreight;
    TextBox txtOrderValue;
    TextBox txtOrderPercentage;
    Label lblOrderValue;
    private Label label18;
    Label label16;
    Label label15;
    ListView lvwScheduleItems;
    private ColumnHeader colPart;
    private ColumnHeader colManufCode;
    private ColumnHeader colUnitMark;
    private ColumnHeader colComment;
    ColumnHeader colAdditionalInfo;
    private ColumnHeader colQty;
    private ColumnHeader colUnitPrice;
    private ColumnHeader colTotal;
    TextBox txtCustomerAddress;
    TextBox txtContactName;
    private Label label9;
    private GroupBox groupBox7;
    private Label label10;
    private Label label11;
    private Label label12;
    ComboBox cbDeliveryInstructions;
    TextBox txtCustomerName;
    private DateTimePicker dtpDespatchDate;
    TextBox txtDeliveryAddress;
    private Label label19;
    TextBox txtNotes;
    private Label label6;
    private Label lblSubmittedWarning;
    private GroupBox gbNotes;
    private Button btnPreview;
    private ContextMenuStrip contextMenuStrip1;
    private Label label13;
    TextBox txtCourier;
    private CheckBox cbAutoImport;
    ToolTip tTip;
    ContextMenuStrip logTypecontextMenuStrip;
    ToolStripMenuItem cmsRemove;
    ToolStripMenuItem AddComment;
    private Label label14;
    TextBox txtSpecialInstructions;
    ComboBox cbWareHouses;
    private Label lblWareHouses;
    /// <summary>
    /// The project's output currency as found when CurrentProject was set. It is restored on
    /// closing.
    /// </summary>
    string CurrencyID;
    /// <summary>
    /// Combo index that LoadProformaSheets reselects. A value of -1 selects the last sheet.
    /// </summary>
    private int CurrentProformaID;
    private GroupBox gbSpecialInstructions;
    private IContainer components = null;
    ToolStripMenuItem AdditionalInformation;
    private Label lblAccountName;
    CollapsiblePanel pnlInstructions;

    /// <summary>
    /// The quote being edited, read throughout the dialog. CurrentProject must set it before any
    /// other use.
    /// </summary>
    private QuoteProject m_Project;
    /// <summary>
    /// Backing field for CurrentProformaSheet. CreateProformaSheet writes to it directly.
    /// </summary>
    private ProformaJobSheet m_CurrentProformaSheet;

    #region Initialization

    /// <summary>
    /// Builds the controls and the empty staging lists. If InitializeComponent throws, the partly
    /// built form is disposed and the exception is passed on.
    /// </summary>
    public ProformaDialog()
    {
        try
        {
            InitializeComponent();
            CheckedAncillaries = new System.Collections.ArrayList();
            SelectedItems = new System.Collections.ArrayList();
            RoundingHelper = new System.Collections.ArrayList();
            SelectedEvaluations = new ArrayList();
        }
        catch (Exception)
        {
            base.Dispose(true);
            throw;
        }
    }
    #endregion

    #region Dispose Method
    /// <summary>
    /// Managed parts are released only on an explicit Dispose, not from a finalizer. These parts
    /// are the component container, which holds the tool tip, the context menus and the collapsible
    /// panel.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            ReleaseManagedResources();
        }
        base.Dispose(disposing);
    }

    private void ReleaseManagedResources()
    {
        if (components != null)
        {
            components.Dispose();
        }
    }

    #endregion
    /// <summary>
    /// Designer layout. The item list's columns are, by index: product code, PA, unit mark,
    /// comment, additional info, quantity, unit price and total. The code reads SubItems[3] as the
    /// comment and SubItems[4] as the additional info, so these columns and the order of the
    /// SubItems.Add calls in RefreshScheduleItems must stay in step. The additional-information
    /// menu entry is named cmsAddAdditionalInformation, which is the key
    /// lvwScheduleItems_MouseClick looks it up by.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProformaDialog));
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.label1 = new System.Windows.Forms.Label();
        this.cbPJSheets = new System.Windows.Forms.ComboBox();
        this.txtJobNo = new System.Windows.Forms.TextBox();
        this.txtSalesMan = new System.Windows.Forms.TextBox();
        this.txtOrderNo = new System.Windows.Forms.TextBox();
        this.label4 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.radMivatra = new System.Windows.Forms.RadioButton();
        this.radClient = new System.Windows.Forms.RadioButton();
        this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader3 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader4 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader5 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader6 = new System.Windows.Forms.ColumnHeader();
        this.ColumnHeader7 = new System.Windows.Forms.ColumnHeader();
        this.groupBox6 = new System.Windows.Forms.GroupBox();
        this.pnlSchedule = new System.Windows.Forms.Panel();
        this.tabScheduleItems = new System.Windows.Forms.TabControl();
        this.tpgFans = new System.Windows.Forms.TabPage();
        this.lvwScheduleItems = new System.Windows.Forms.ListView();
        this.colPart = new System.Windows.Forms.ColumnHeader();
        this.colManufCode = new System.Windows.Forms.ColumnHeader();
        this.colUnitMark = new System.Windows.Forms.ColumnHeader();
        this.colComment = new System.Windows.Forms.ColumnHeader();
        this.colAdditionalInfo = new System.Windows.Forms.ColumnHeader();
        this.colQty = new System.Windows.Forms.ColumnHeader();
        this.colUnitPrice = new System.Windows.Forms.ColumnHeader();
        this.colTotal = new System.Windows.Forms.ColumnHeader();
        this.pnlNotes = new System.Windows.Forms.Panel();
        this.btnMarkFittedItems = new System.Windows.Forms.Button();
        this.lblTotal = new System.Windows.Forms.Label();
        this.lblIncompleteProductCodes = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.txtFreight = new System.Windows.Forms.TextBox();
        this.lblSubmittedWarning = new System.Windows.Forms.Label();
        this.lblCommentWarning = new System.Windows.Forms.Label();
        this.txtTotal = new System.Windows.Forms.TextBox();
        this.lblWarning = new System.Windows.Forms.Label();
        this.txtOrderValue = new System.Windows.Forms.TextBox();
        this.lblFreight = new System.Windows.Forms.Label();
        this.lblOrderValue = new System.Windows.Forms.Label();
        this.txtOrderPercentage = new System.Windows.Forms.TextBox();
        this.label17 = new System.Windows.Forms.Label();
        this.label18 = new System.Windows.Forms.Label();
        this.label16 = new System.Windows.Forms.Label();
        this.label15 = new System.Windows.Forms.Label();
        this.pnlProformaDetails = new System.Windows.Forms.Panel();
        this.txtCourier = new System.Windows.Forms.TextBox();
        this.label13 = new System.Windows.Forms.Label();
        this.cbWareHouses = new System.Windows.Forms.ComboBox();
        this.lblWareHouses = new System.Windows.Forms.Label();
        this.txtCustomerName = new System.Windows.Forms.TextBox();
        this.label19 = new System.Windows.Forms.Label();
        this.groupBox4 = new System.Windows.Forms.GroupBox();
        this.btnAdd = new System.Windows.Forms.Button();
        this.lstAncillaries = new System.Windows.Forms.CheckedListBox();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.lblAccountName = new System.Windows.Forms.Label();
        this.txtAccount = new System.Windows.Forms.TextBox();
        this.radCash = new System.Windows.Forms.RadioButton();
        this.radAccount = new System.Windows.Forms.RadioButton();
        this.txtPhone = new System.Windows.Forms.TextBox();
        this.label8 = new System.Windows.Forms.Label();
        this.txtContactName = new System.Windows.Forms.TextBox();
        this.cbDeliveryInstructions = new System.Windows.Forms.ComboBox();
        this.txtCustomerAddress = new System.Windows.Forms.TextBox();
        this.dtpDespatchDate = new System.Windows.Forms.DateTimePicker();
        this.label9 = new System.Windows.Forms.Label();
        this.label12 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.label11 = new System.Windows.Forms.Label();
        this.txtDeliveryAddress = new System.Windows.Forms.TextBox();
        this.label10 = new System.Windows.Forms.Label();
        this.dtpOrderDate = new System.Windows.Forms.DateTimePicker();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.label2 = new System.Windows.Forms.Label();
        this.groupBox7 = new System.Windows.Forms.GroupBox();
        this.btnNew = new System.Windows.Forms.Button();
        this.btnSave = new System.Windows.Forms.Button();
        this.btnPreview = new System.Windows.Forms.Button();
        this.cbAutoImport = new System.Windows.Forms.CheckBox();
        this.btnSubmit = new System.Windows.Forms.Button();
        this.saveFilename = new System.Windows.Forms.SaveFileDialog();
        this.logTypecontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.cmsRemove = new System.Windows.Forms.ToolStripMenuItem();
        this.AddComment = new System.Windows.Forms.ToolStripMenuItem();
        this.AdditionalInformation = new System.Windows.Forms.ToolStripMenuItem();
        this.tTip = new System.Windows.Forms.ToolTip(this.components);
        this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.pnlInstructions = new CollapsiblePanel(this.components);
        this.gbNotes = new System.Windows.Forms.GroupBox();
        this.txtNotes = new System.Windows.Forms.TextBox();
        this.gbSpecialInstructions = new System.Windows.Forms.GroupBox();
        this.label14 = new System.Windows.Forms.Label();
        this.txtSpecialInstructions = new System.Windows.Forms.TextBox();
        this.groupBox1.SuspendLayout();
        this.groupBox6.SuspendLayout();
        this.pnlSchedule.SuspendLayout();
        this.tabScheduleItems.SuspendLayout();
        this.tpgFans.SuspendLayout();
        this.pnlNotes.SuspendLayout();
        this.pnlProformaDetails.SuspendLayout();
        this.groupBox4.SuspendLayout();
        this.groupBox3.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox7.SuspendLayout();
        this.logTypecontextMenuStrip.SuspendLayout();
        this.pnlInstructions.SuspendLayout();
        this.gbNotes.SuspendLayout();
        this.gbSpecialInstructions.SuspendLayout();
        this.SuspendLayout();
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.label1);
        this.groupBox1.Controls.Add(this.cbPJSheets);
        this.groupBox1.Location = new System.Drawing.Point(4, 10);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Size = new System.Drawing.Size(274, 49);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Text = "Available Profoma Job Sheets";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(7, 22);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(77, 13);
        this.label1.TabIndex = 1;
        this.label1.Text = "PJS Numbers :";
        // 
        // cbPJSheets
        // 
        this.cbPJSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbPJSheets.FormattingEnabled = true;
        this.cbPJSheets.Location = new System.Drawing.Point(96, 19);
        this.cbPJSheets.Name = "cbPJSheets";
        this.cbPJSheets.Size = new System.Drawing.Size(166, 21);
        this.cbPJSheets.TabIndex = 0;
        this.cbPJSheets.SelectedIndexChanged += new System.EventHandler(this.cbPJSheets_SelectedIndexChanged);
        // 
        // txtJobNo
        // 
        this.txtJobNo.Location = new System.Drawing.Point(77, 59);
        this.txtJobNo.MaxLength = 20;
        this.txtJobNo.Name = "txtJobNo";
        this.txtJobNo.Size = new System.Drawing.Size(133, 20);
        this.txtJobNo.TabIndex = 25;
        // 
        // txtSalesMan
        // 
        this.txtSalesMan.Location = new System.Drawing.Point(77, 4);
        this.txtSalesMan.MaxLength = 20;
        this.txtSalesMan.Name = "txtSalesMan";
        this.txtSalesMan.Size = new System.Drawing.Size(133, 20);
        this.txtSalesMan.TabIndex = 23;
        // 
        // txtOrderNo
        // 
        this.txtOrderNo.Location = new System.Drawing.Point(77, 31);
        this.txtOrderNo.MaxLength = 20;
        this.txtOrderNo.Name = "txtOrderNo";
        this.txtOrderNo.Size = new System.Drawing.Size(133, 20);
        this.txtOrderNo.TabIndex = 24;
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(11, 60);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(64, 13);
        this.label4.TabIndex = 26;
        this.label4.Text = "Our Job No:";
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(3, 7);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(72, 13);
        this.label7.TabIndex = 22;
        this.label7.Text = "Sales Person:";
        // 
        // label5
        // 
        this.label5.Location = new System.Drawing.Point(22, 25);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(56, 29);
        this.label5.TabIndex = 24;
        this.label5.Text = "Customer Order No:";
        // 
        // radMivatra
        // 
        this.radMivatra.AutoSize = true;
        this.radMivatra.Location = new System.Drawing.Point(112, 14);
        this.radMivatra.Name = "radMivatra";
        this.radMivatra.Size = new System.Drawing.Size(64, 17);
        this.radMivatra.TabIndex = 27;
        this.radMivatra.Text = "Mivatra";
        this.radMivatra.UseVisualStyleBackColor = true;
        // 
        // radClient
        // 
        this.radClient.AutoSize = true;
        this.radClient.Checked = true;
        this.radClient.Location = new System.Drawing.Point(32, 14);
        this.radClient.Name = "radClient";
        this.radClient.Size = new System.Drawing.Size(54, 17);
        this.radClient.TabIndex = 27;
        this.radClient.TabStop = true;
        this.radClient.Text = "Client ";
        this.radClient.UseVisualStyleBackColor = true;
        // 
        // ColumnHeader1
        // 
        this.ColumnHeader1.DisplayIndex = 0;
        this.ColumnHeader1.Text = "Product Code";
        this.ColumnHeader1.Width = 114;
        // 
        // ColumnHeader2
        // 
        this.ColumnHeader2.DisplayIndex = 1;
        this.ColumnHeader2.Text = "PA";
        // 
        // ColumnHeader3
        // 
        this.ColumnHeader3.DisplayIndex = 2;
        this.ColumnHeader3.Text = "Unit Mark";
        this.ColumnHeader3.Width = 94;
        // 
        // ColumnHeader4
        // 
        this.ColumnHeader4.DisplayIndex = 3;
        this.ColumnHeader4.Text = "Comment";
        this.ColumnHeader4.Width = 185;
        // 
        // ColumnHeader5
        // 
        this.ColumnHeader5.DisplayIndex = 4;
        this.ColumnHeader5.Text = "Quantity";
        // 
        // ColumnHeader6
        // 
        this.ColumnHeader6.DisplayIndex = 5;
        this.ColumnHeader6.Text = "$Unit Price";
        this.ColumnHeader6.Width = 95;
        // 
        // ColumnHeader7
        // 
        this.ColumnHeader7.DisplayIndex = 6;
        this.ColumnHeader7.Text = "$Total";
        this.ColumnHeader7.Width = 96;
        // 
        // groupBox6
        // 
        this.groupBox6.Controls.Add(this.pnlSchedule);
        this.groupBox6.Controls.Add(this.pnlProformaDetails);
        this.groupBox6.Dock = System.Windows.Forms.DockStyle.Fill;
        this.groupBox6.Location = new System.Drawing.Point(0, 64);
        this.groupBox6.Name = "groupBox6";
        this.groupBox6.Size = new System.Drawing.Size(813, 486);
        this.groupBox6.TabIndex = 16;
        this.groupBox6.TabStop = false;
        this.groupBox6.Text = "Proforma Job Sheet Details";
        // 
        // pnlSchedule
        // 
        this.pnlSchedule.Controls.Add(this.tabScheduleItems);
        this.pnlSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
        this.pnlSchedule.Location = new System.Drawing.Point(3, 221);
        this.pnlSchedule.Name = "pnlSchedule";
        this.pnlSchedule.Size = new System.Drawing.Size(807, 262);
        this.pnlSchedule.TabIndex = 0;
        // 
        // tabScheduleItems
        // 
        this.tabScheduleItems.Controls.Add(this.tpgFans);
        this.tabScheduleItems.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tabScheduleItems.Location = new System.Drawing.Point(0, 0);
        this.tabScheduleItems.Name = "tabScheduleItems";
        this.tabScheduleItems.SelectedIndex = 0;
        this.tabScheduleItems.Size = new System.Drawing.Size(807, 262);
        this.tabScheduleItems.TabIndex = 50;
        // 
        // tpgFans
        // 
        this.tpgFans.Controls.Add(this.lvwScheduleItems);
        this.tpgFans.Controls.Add(this.pnlNotes);
        this.tpgFans.Controls.Add(this.label17);
        this.tpgFans.Controls.Add(this.label18);
        this.tpgFans.Controls.Add(this.label16);
        this.tpgFans.Controls.Add(this.label15);
        this.tpgFans.Location = new System.Drawing.Point(4, 22);
        this.tpgFans.Name = "tpgFans";
        this.tpgFans.Padding = new System.Windows.Forms.Padding(3);
        this.tpgFans.Size = new System.Drawing.Size(799, 236);
        this.tpgFans.TabIndex = 0;
        this.tpgFans.Text = "Items";
        this.tpgFans.UseVisualStyleBackColor = true;
        // 
        // lvwScheduleItems
        // 
        this.lvwScheduleItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPart,
            this.colManufCode,
            this.colUnitMark,
            this.colComment,
            this.colAdditionalInfo,
            this.colQty,
            this.colUnitPrice,
            this.colTotal});
        this.lvwScheduleItems.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lvwScheduleItems.FullRowSelect = true;
        this.lvwScheduleItems.GridLines = true;
        this.lvwScheduleItems.Location = new System.Drawing.Point(3, 3);
        this.lvwScheduleItems.Name = "lvwScheduleItems";
        this.lvwScheduleItems.Size = new System.Drawing.Size(793, 146);
        this.lvwScheduleItems.TabIndex = 42;
        this.lvwScheduleItems.UseCompatibleStateImageBehavior = false;
        this.lvwScheduleItems.View = System.Windows.Forms.View.Details;
        this.lvwScheduleItems.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvwScheduleItems_MouseClick);
        // 
        // colPart
        // 
        this.colPart.Text = "Product Code";
        this.colPart.Width = 112;
        // 
        // colManufCode
        // 
        this.colManufCode.Text = "PA";
        // 
        // colUnitMark
        // 
        this.colUnitMark.Text = "Unit Mark";
        this.colUnitMark.Width = 94;
        // 
        // colComment
        // 
        this.colComment.Text = "Comment";
        this.colComment.Width = 164;
        // 
        // colAdditionalInfo
        // 
        this.colAdditionalInfo.Text = "Additional Info";
        this.colAdditionalInfo.Width = 88;
        // 
        // colQty
        // 
        this.colQty.Text = "Quantity";
        this.colQty.Width = 54;
        // 
        // colUnitPrice
        // 
        this.colUnitPrice.Text = "$Unit Price";
        this.colUnitPrice.Width = 97;
        // 
        // colTotal
        // 
        this.colTotal.Text = "$Total";
        this.colTotal.Width = 94;
        // 
        // pnlNotes
        // 
        this.pnlNotes.Controls.Add(this.btnMarkFittedItems);
        this.pnlNotes.Controls.Add(this.lblTotal);
        this.pnlNotes.Controls.Add(this.lblIncompleteProductCodes);
        this.pnlNotes.Controls.Add(this.label3);
        this.pnlNotes.Controls.Add(this.txtFreight);
        this.pnlNotes.Controls.Add(this.lblSubmittedWarning);
        this.pnlNotes.Controls.Add(this.lblCommentWarning);
        this.pnlNotes.Controls.Add(this.txtTotal);
        this.pnlNotes.Controls.Add(this.lblWarning);
        this.pnlNotes.Controls.Add(this.txtOrderValue);
        this.pnlNotes.Controls.Add(this.lblFreight);
        this.pnlNotes.Controls.Add(this.lblOrderValue);
        this.pnlNotes.Controls.Add(this.txtOrderPercentage);
        this.pnlNotes.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlNotes.Location = new System.Drawing.Point(3, 149);
        this.pnlNotes.Name = "pnlNotes";
        this.pnlNotes.Size = new System.Drawing.Size(793, 84);
        this.pnlNotes.TabIndex = 0;
        // 
        // btnMarkFittedItems
        // 
        this.btnMarkFittedItems.Location = new System.Drawing.Point(479, 3);
        this.btnMarkFittedItems.Name = "btnMarkFittedItems";
        this.btnMarkFittedItems.Size = new System.Drawing.Size(107, 23);
        this.btnMarkFittedItems.TabIndex = 22;
        this.btnMarkFittedItems.Text = "Mark all as Fitted";
        this.btnMarkFittedItems.UseVisualStyleBackColor = true;
        this.btnMarkFittedItems.Click += new System.EventHandler(this.btnMarkFittedItems_Click);
        // 
        // lblTotal
        // 
        this.lblTotal.AutoSize = true;
        this.lblTotal.Location = new System.Drawing.Point(615, 7);
        this.lblTotal.Name = "lblTotal";
        this.lblTotal.Size = new System.Drawing.Size(40, 13);
        this.lblTotal.TabIndex = 17;
        this.lblTotal.Text = "Total $";
        // 
        // lblIncompleteProductCodes
        // 
        this.lblIncompleteProductCodes.Image = ((System.Drawing.Image)(resources.GetObject("lblIncompleteProductCodes.Image")));
        this.lblIncompleteProductCodes.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblIncompleteProductCodes.Location = new System.Drawing.Point(6, 57);
        this.lblIncompleteProductCodes.Name = "lblIncompleteProductCodes";
        this.lblIncompleteProductCodes.Size = new System.Drawing.Size(421, 20);
        this.lblIncompleteProductCodes.TabIndex = 37;
        this.lblIncompleteProductCodes.Text = "Warning: Some Products codes have ? or Badcode , please check those items";
        this.lblIncompleteProductCodes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lblIncompleteProductCodes.Visible = false;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(421, 46);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(97, 13);
        this.label3.TabIndex = 35;
        this.label3.Text = "Order Percentage :";
        // 
        // txtFreight
        // 
        this.txtFreight.Location = new System.Drawing.Point(671, 28);
        this.txtFreight.Name = "txtFreight";
        this.txtFreight.Size = new System.Drawing.Size(99, 20);
        this.txtFreight.TabIndex = 43;
        this.txtFreight.TextChanged += new System.EventHandler(this.txtFreight_TextChanged);
        // 
        // lblSubmittedWarning
        // 
        this.lblSubmittedWarning.Image = ((System.Drawing.Image)(resources.GetObject("lblSubmittedWarning.Image")));
        this.lblSubmittedWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblSubmittedWarning.Location = new System.Drawing.Point(4, 4);
        this.lblSubmittedWarning.Name = "lblSubmittedWarning";
        this.lblSubmittedWarning.Size = new System.Drawing.Size(606, 18);
        this.lblSubmittedWarning.TabIndex = 36;
        this.lblSubmittedWarning.Text = "        Please Note: Proforma has already been submitted";
        this.lblSubmittedWarning.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // lblCommentWarning
        // 
        this.lblCommentWarning.Image = ((System.Drawing.Image)(resources.GetObject("lblCommentWarning.Image")));
        this.lblCommentWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblCommentWarning.Location = new System.Drawing.Point(5, 41);
        this.lblCommentWarning.Name = "lblCommentWarning";
        this.lblCommentWarning.Size = new System.Drawing.Size(400, 17);
        this.lblCommentWarning.TabIndex = 35;
        this.lblCommentWarning.Text = "Warning: Item Comment text length should not be more than 30 characters";
        this.lblCommentWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lblCommentWarning.Visible = false;
        // 
        // txtTotal
        // 
        this.txtTotal.Location = new System.Drawing.Point(671, 4);
        this.txtTotal.Name = "txtTotal";
        this.txtTotal.ReadOnly = true;
        this.txtTotal.Size = new System.Drawing.Size(99, 20);
        this.txtTotal.TabIndex = 42;
        // 
        // lblWarning
        // 
        this.lblWarning.Image = ((System.Drawing.Image)(resources.GetObject("lblWarning.Image")));
        this.lblWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblWarning.Location = new System.Drawing.Point(5, 22);
        this.lblWarning.Name = "lblWarning";
        this.lblWarning.Size = new System.Drawing.Size(379, 17);
        this.lblWarning.TabIndex = 34;
        this.lblWarning.Text = "Warning: Unit mark text length should not be more than 30 characters";
        this.lblWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lblWarning.Visible = false;
        // 
        // txtOrderValue
        // 
        this.txtOrderValue.Location = new System.Drawing.Point(671, 53);
        this.txtOrderValue.Name = "txtFanOrderValue";
        this.txtOrderValue.ReadOnly = true;
        this.txtOrderValue.Size = new System.Drawing.Size(99, 20);
        this.txtOrderValue.TabIndex = 44;
        // 
        // lblFreight
        // 
        this.lblFreight.AutoSize = true;
        this.lblFreight.Location = new System.Drawing.Point(607, 32);
        this.lblFreight.Name = "lblFreight";
        this.lblFreight.Size = new System.Drawing.Size(48, 13);
        this.lblFreight.TabIndex = 18;
        this.lblFreight.Text = "Freight $";
        // 
        // lblOrderValue
        // 
        this.lblOrderValue.AutoSize = true;
        this.lblOrderValue.Location = new System.Drawing.Point(588, 57);
        this.lblOrderValue.Name = "lblOrderValue";
        this.lblOrderValue.Size = new System.Drawing.Size(69, 13);
        this.lblOrderValue.TabIndex = 20;
        this.lblOrderValue.Text = "Order Value$";
        // 
        // txtOrderPercentage
        // 
        this.txtOrderPercentage.Location = new System.Drawing.Point(523, 43);
        this.txtOrderPercentage.Name = "txtOrderPercentage";
        this.txtOrderPercentage.Size = new System.Drawing.Size(45, 20);
        this.txtOrderPercentage.TabIndex = 28;
        // 
        // label17
        // 
        this.label17.AutoSize = true;
        this.label17.Location = new System.Drawing.Point(509, 205);
        this.label17.Name = "label17";
        this.label17.Size = new System.Drawing.Size(0, 13);
        this.label17.TabIndex = 11;
        // 
        // label18
        // 
        this.label18.AutoSize = true;
        this.label18.Location = new System.Drawing.Point(528, 229);
        this.label18.Name = "label18";
        this.label18.Size = new System.Drawing.Size(0, 13);
        this.label18.TabIndex = 13;
        // 
        // label16
        // 
        this.label16.AutoSize = true;
        this.label16.Location = new System.Drawing.Point(555, 200);
        this.label16.Name = "label16";
        this.label16.Size = new System.Drawing.Size(0, 13);
        this.label16.TabIndex = 9;
        // 
        // label15
        // 
        this.label15.AutoSize = true;
        this.label15.Location = new System.Drawing.Point(563, 172);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(0, 13);
        this.label15.TabIndex = 7;
        // 
        // pnlProformaDetails
        // 
        this.pnlProformaDetails.Controls.Add(this.txtCourier);
        this.pnlProformaDetails.Controls.Add(this.label13);
        this.pnlProformaDetails.Controls.Add(this.cbWareHouses);
        this.pnlProformaDetails.Controls.Add(this.lblWareHouses);
        this.pnlProformaDetails.Controls.Add(this.txtCustomerName);
        this.pnlProformaDetails.Controls.Add(this.label19);
        this.pnlProformaDetails.Controls.Add(this.groupBox4);
        this.pnlProformaDetails.Controls.Add(this.groupBox3);
        this.pnlProformaDetails.Controls.Add(this.txtPhone);
        this.pnlProformaDetails.Controls.Add(this.label8);
        this.pnlProformaDetails.Controls.Add(this.txtContactName);
        this.pnlProformaDetails.Controls.Add(this.cbDeliveryInstructions);
        this.pnlProformaDetails.Controls.Add(this.txtCustomerAddress);
        this.pnlProformaDetails.Controls.Add(this.dtpDespatchDate);
        this.pnlProformaDetails.Controls.Add(this.label9);
        this.pnlProformaDetails.Controls.Add(this.label12);
        this.pnlProformaDetails.Controls.Add(this.label6);
        this.pnlProformaDetails.Controls.Add(this.label11);
        this.pnlProformaDetails.Controls.Add(this.txtDeliveryAddress);
        this.pnlProformaDetails.Controls.Add(this.label10);
        this.pnlProformaDetails.Controls.Add(this.label7);
        this.pnlProformaDetails.Controls.Add(this.label5);
        this.pnlProformaDetails.Controls.Add(this.label4);
        this.pnlProformaDetails.Controls.Add(this.txtOrderNo);
        this.pnlProformaDetails.Controls.Add(this.txtSalesMan);
        this.pnlProformaDetails.Controls.Add(this.txtJobNo);
        this.pnlProformaDetails.Controls.Add(this.dtpOrderDate);
        this.pnlProformaDetails.Controls.Add(this.groupBox2);
        this.pnlProformaDetails.Controls.Add(this.label2);
        this.pnlProformaDetails.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlProformaDetails.Location = new System.Drawing.Point(3, 16);
        this.pnlProformaDetails.Name = "pnlProformaDetails";
        this.pnlProformaDetails.Size = new System.Drawing.Size(807, 205);
        this.pnlProformaDetails.TabIndex = 0;
        // 
        // txtCourier
        // 
        this.txtCourier.Location = new System.Drawing.Point(601, 114);
        this.txtCourier.MaxLength = 15;
        this.txtCourier.Name = "txtCourier";
        this.txtCourier.Size = new System.Drawing.Size(199, 20);
        this.txtCourier.TabIndex = 58;
        // 
        // label13
        // 
        this.label13.AutoSize = true;
        this.label13.Location = new System.Drawing.Point(535, 117);
        this.label13.Name = "label13";
        this.label13.Size = new System.Drawing.Size(43, 13);
        this.label13.TabIndex = 57;
        this.label13.Text = "Courier:";
        // 
        // cbWareHouses
        // 
        this.cbWareHouses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbWareHouses.FormattingEnabled = true;
        this.cbWareHouses.Location = new System.Drawing.Point(662, 177);
        this.cbWareHouses.MaxLength = 10;
        this.cbWareHouses.Name = "cbWareHouses";
        this.cbWareHouses.Size = new System.Drawing.Size(133, 21);
        this.cbWareHouses.TabIndex = 55;
        this.cbWareHouses.SelectedIndexChanged += new System.EventHandler(this.cbWareHouses_SelectedIndexChanged);
        // 
        // lblWareHouses
        // 
        this.lblWareHouses.AutoSize = true;
        this.lblWareHouses.Location = new System.Drawing.Point(535, 180);
        this.lblWareHouses.Name = "lblWareHouses";
        this.lblWareHouses.Size = new System.Drawing.Size(114, 13);
        this.lblWareHouses.TabIndex = 54;
        this.lblWareHouses.Text = "Despatch Warehouse:";
        // 
        // txtCustomerName
        // 
        this.txtCustomerName.Location = new System.Drawing.Point(334, 7);
        this.txtCustomerName.MaxLength = 60;
        this.txtCustomerName.Name = "txtCustomerName";
        this.txtCustomerName.Size = new System.Drawing.Size(179, 20);
        this.txtCustomerName.TabIndex = 30;
        // 
        // label19
        // 
        this.label19.AutoSize = true;
        this.label19.Location = new System.Drawing.Point(243, 12);
        this.label19.Name = "label19";
        this.label19.Size = new System.Drawing.Size(85, 13);
        this.label19.TabIndex = 53;
        this.label19.Text = "Customer Name:";
        // 
        // groupBox4
        // 
        this.groupBox4.Controls.Add(this.btnAdd);
        this.groupBox4.Controls.Add(this.lstAncillaries);
        this.groupBox4.Location = new System.Drawing.Point(11, 114);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Size = new System.Drawing.Size(236, 85);
        this.groupBox4.TabIndex = 52;
        this.groupBox4.TabStop = false;
        this.groupBox4.Text = "Add Ancillary Categories :";
        // 
        // btnAdd
        // 
        this.btnAdd.Location = new System.Drawing.Point(185, 22);
        this.btnAdd.Name = "btnAdd";
        this.btnAdd.Size = new System.Drawing.Size(45, 20);
        this.btnAdd.TabIndex = 41;
        this.btnAdd.Text = "Add";
        this.btnAdd.UseVisualStyleBackColor = true;
        this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
        // 
        // lstAncillaries
        // 
        this.lstAncillaries.CheckOnClick = true;
        this.lstAncillaries.FormattingEnabled = true;
        this.lstAncillaries.Location = new System.Drawing.Point(11, 18);
        this.lstAncillaries.Name = "lstAncillaries";
        this.lstAncillaries.Size = new System.Drawing.Size(168, 64);
        this.lstAncillaries.TabIndex = 40;
        // 
        // groupBox3
        // 
        this.groupBox3.Controls.Add(this.lblAccountName);
        this.groupBox3.Controls.Add(this.txtAccount);
        this.groupBox3.Controls.Add(this.radCash);
        this.groupBox3.Controls.Add(this.radAccount);
        this.groupBox3.Location = new System.Drawing.Point(256, 139);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Size = new System.Drawing.Size(257, 60);
        this.groupBox3.TabIndex = 34;
        this.groupBox3.TabStop = false;
        this.groupBox3.Text = "Payment Method :";
        // 
        // lblAccountName
        // 
        this.lblAccountName.AutoSize = true;
        this.lblAccountName.Location = new System.Drawing.Point(18, 37);
        this.lblAccountName.Name = "lblAccountName";
        this.lblAccountName.Size = new System.Drawing.Size(13, 13);
        this.lblAccountName.TabIndex = 36;
        this.lblAccountName.Text = "[]";
        this.lblAccountName.Visible = false;
        // 
        // txtAccount
        // 
        this.txtAccount.Location = new System.Drawing.Point(154, 14);
        this.txtAccount.MaxLength = 6;
        this.txtAccount.Name = "txtAccount";
        this.txtAccount.Size = new System.Drawing.Size(88, 20);
        this.txtAccount.TabIndex = 35;
        // 
        // radCash
        // 
        this.radCash.AutoSize = true;
        this.radCash.Location = new System.Drawing.Point(21, 17);
        this.radCash.Name = "radCash";
        this.radCash.Size = new System.Drawing.Size(57, 17);
        this.radCash.TabIndex = 34;
        this.radCash.Text = "C.O.D.";
        this.radCash.UseVisualStyleBackColor = true;
        // 
        // radAccount
        // 
        this.radAccount.AutoSize = true;
        this.radAccount.Location = new System.Drawing.Point(83, 17);
        this.radAccount.Name = "radAccount";
        this.radAccount.Size = new System.Drawing.Size(65, 17);
        this.radAccount.TabIndex = 34;
        this.radAccount.Text = "Account";
        this.radAccount.UseVisualStyleBackColor = true;
        // 
        // txtPhone
        // 
        this.txtPhone.Location = new System.Drawing.Point(334, 113);
        this.txtPhone.MaxLength = 25;
        this.txtPhone.Name = "txtPhone";
        this.txtPhone.Size = new System.Drawing.Size(179, 20);
        this.txtPhone.TabIndex = 33;
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Location = new System.Drawing.Point(284, 113);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(44, 13);
        this.label8.TabIndex = 42;
        this.label8.Text = "Phone :";
        // 
        // txtContactName
        // 
        this.txtContactName.Location = new System.Drawing.Point(334, 87);
        this.txtContactName.MaxLength = 20;
        this.txtContactName.Name = "txtContactName";
        this.txtContactName.Size = new System.Drawing.Size(179, 20);
        this.txtContactName.TabIndex = 32;
        // 
        // cbDeliveryInstructions
        // 
        this.cbDeliveryInstructions.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbDeliveryInstructions.FormattingEnabled = true;
        this.cbDeliveryInstructions.Location = new System.Drawing.Point(601, 88);
        this.cbDeliveryInstructions.Name = "cbDeliveryInstructions";
        this.cbDeliveryInstructions.Size = new System.Drawing.Size(199, 21);
        this.cbDeliveryInstructions.TabIndex = 39;
        // 
        // txtCustomerAddress
        // 
        this.txtCustomerAddress.Location = new System.Drawing.Point(334, 32);
        this.txtCustomerAddress.MaxLength = 80;
        this.txtCustomerAddress.Multiline = true;
        this.txtCustomerAddress.Name = "txtCustomerAddress";
        this.txtCustomerAddress.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.txtCustomerAddress.Size = new System.Drawing.Size(179, 49);
        this.txtCustomerAddress.TabIndex = 31;
        this.txtCustomerAddress.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtCsutomerAddress_MouseClick);
        this.txtCustomerAddress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtCsutomerAddress_MouseDown);
        this.txtCustomerAddress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtCsutomerAddress_MouseUp);
        // 
        // dtpDespatchDate
        // 
        this.dtpDespatchDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dtpDespatchDate.Location = new System.Drawing.Point(601, 63);
        this.dtpDespatchDate.Name = "dtpDespatchDate";
        this.dtpDespatchDate.Size = new System.Drawing.Size(199, 20);
        this.dtpDespatchDate.TabIndex = 38;
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(247, 90);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(81, 13);
        this.label9.TabIndex = 46;
        this.label9.Text = "Contact Name :";
        // 
        // label12
        // 
        this.label12.AutoSize = true;
        this.label12.Location = new System.Drawing.Point(535, 91);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(67, 13);
        this.label12.TabIndex = 47;
        this.label12.Text = "Instructions :";
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(274, 35);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(54, 13);
        this.label6.TabIndex = 39;
        this.label6.Text = " Address :";
        // 
        // label11
        // 
        this.label11.Location = new System.Drawing.Point(535, 59);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(58, 32);
        this.label11.TabIndex = 45;
        this.label11.Text = "Despatch Date :";
        // 
        // txtDeliveryAddress
        // 
        this.txtDeliveryAddress.Location = new System.Drawing.Point(601, 4);
        this.txtDeliveryAddress.MaxLength = 80;
        this.txtDeliveryAddress.Multiline = true;
        this.txtDeliveryAddress.Name = "txtDeliveryAddress";
        this.txtDeliveryAddress.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.txtDeliveryAddress.Size = new System.Drawing.Size(199, 49);
        this.txtDeliveryAddress.TabIndex = 37;
        this.tTip.SetToolTip(this.txtDeliveryAddress, "Maximum of 26 characters per line");
        this.txtDeliveryAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAddress_KeyDown);
        this.txtDeliveryAddress.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDeliveryAddress_KeyUp);
        this.txtDeliveryAddress.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtDeliveryAddress_MouseClick);
        this.txtDeliveryAddress.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtDeliveryAddress_MouseDown);
        this.txtDeliveryAddress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtDeliveryAddress_MouseUp);
        // 
        // label10
        // 
        this.label10.Location = new System.Drawing.Point(535, 7);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(54, 30);
        this.label10.TabIndex = 40;
        this.label10.Text = "Delivery Address : ";
        this.tTip.SetToolTip(this.label10, "Maximum of 26 characters per line");
        // 
        // dtpOrderDate
        // 
        this.dtpOrderDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dtpOrderDate.Location = new System.Drawing.Point(77, 87);
        this.dtpOrderDate.Name = "dtpOrderDate";
        this.dtpOrderDate.Size = new System.Drawing.Size(131, 20);
        this.dtpOrderDate.TabIndex = 26;
        // 
        // groupBox2
        // 
        this.groupBox2.Controls.Add(this.radClient);
        this.groupBox2.Controls.Add(this.radMivatra);
        this.groupBox2.Location = new System.Drawing.Point(601, 137);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Size = new System.Drawing.Size(194, 34);
        this.groupBox2.TabIndex = 27;
        this.groupBox2.TabStop = false;
        this.groupBox2.Text = "Delivery Charge :";
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(13, 90);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(62, 13);
        this.label2.TabIndex = 32;
        this.label2.Text = "Order Date:";
        // 
        // groupBox7
        // 
        this.groupBox7.Controls.Add(this.groupBox1);
        this.groupBox7.Controls.Add(this.btnNew);
        this.groupBox7.Controls.Add(this.btnSave);
        this.groupBox7.Controls.Add(this.btnPreview);
        this.groupBox7.Controls.Add(this.cbAutoImport);
        this.groupBox7.Controls.Add(this.btnSubmit);
        this.groupBox7.Dock = System.Windows.Forms.DockStyle.Top;
        this.groupBox7.Location = new System.Drawing.Point(0, 0);
        this.groupBox7.Name = "groupBox7";
        this.groupBox7.Size = new System.Drawing.Size(813, 64);
        this.groupBox7.TabIndex = 1;
        this.groupBox7.TabStop = false;
        // 
        // btnNew
        // 
        this.btnNew.Location = new System.Drawing.Point(328, 12);
        this.btnNew.Name = "btnNew";
        this.btnNew.Size = new System.Drawing.Size(101, 23);
        this.btnNew.TabIndex = 17;
        this.btnNew.Text = "Create New ";
        this.btnNew.UseVisualStyleBackColor = true;
        this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
        // 
        // btnSave
        // 
        this.btnSave.Location = new System.Drawing.Point(455, 12);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(99, 23);
        this.btnSave.TabIndex = 18;
        this.btnSave.Text = "Save";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // btnPreview
        // 
        this.btnPreview.Location = new System.Drawing.Point(560, 12);
        this.btnPreview.Name = "btnPreview";
        this.btnPreview.Size = new System.Drawing.Size(101, 23);
        this.btnPreview.TabIndex = 21;
        this.btnPreview.Text = "Preview";
        this.btnPreview.UseVisualStyleBackColor = true;
        this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
        // 
        // cbAutoImport
        // 
        this.cbAutoImport.AutoSize = true;
        this.cbAutoImport.Checked = true;
        this.cbAutoImport.CheckState = System.Windows.Forms.CheckState.Checked;
        this.cbAutoImport.Location = new System.Drawing.Point(686, 38);
        this.cbAutoImport.Name = "cbAutoImport";
        this.cbAutoImport.Size = new System.Drawing.Size(80, 17);
        this.cbAutoImport.TabIndex = 20;
        this.cbAutoImport.Text = "Auto Import";
        this.cbAutoImport.UseVisualStyleBackColor = true;
        // 
        // btnSubmit
        // 
        this.btnSubmit.Location = new System.Drawing.Point(679, 12);
        this.btnSubmit.Name = "btnSubmit";
        this.btnSubmit.Size = new System.Drawing.Size(99, 23);
        this.btnSubmit.TabIndex = 19;
        this.btnSubmit.Text = "Submit";
        this.btnSubmit.UseVisualStyleBackColor = true;
        this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
        // 
        // saveFilename
        // 
        this.saveFilename.Filter = "PDF files (*.pdf)|*.pdf";
        // 
        // logTypecontextMenuStrip
        // 
        this.logTypecontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsRemove,
            this.AddComment,
            this.AdditionalInformation});
        this.logTypecontextMenuStrip.Name = "logTypecontextMenuStrip";
        this.logTypecontextMenuStrip.Size = new System.Drawing.Size(226, 70);
        this.logTypecontextMenuStrip.Text = "Action";
        // 
        // cmsRemove
        // 
        this.cmsRemove.Name = "cmsRemoveItem";
        this.cmsRemove.Size = new System.Drawing.Size(225, 22);
        this.cmsRemove.Text = "Remove Item";
        this.cmsRemove.Click += new System.EventHandler(this.cmsRemove_Click);
        // 
        // AddComment
        // 
        this.AddComment.Name = "cmsAddComment";
        this.AddComment.Size = new System.Drawing.Size(225, 22);
        this.AddComment.Text = "Add a Comment";
        this.AddComment.Click += new System.EventHandler(this.AddComment_Click);
        // 
        // AdditionalInformation
        // 
        this.AdditionalInformation.Name = "cmsAddAdditionalInformation";
        this.AdditionalInformation.Size = new System.Drawing.Size(225, 22);
        this.AdditionalInformation.Text = "Enter Additional Information";
        this.AdditionalInformation.Click += new System.EventHandler(this.AdditionalInformation_Click);
        // 
        // contextMenuStrip1
        // 
        this.contextMenuStrip1.Name = "contextMenuStrip1";
        this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
        // 
        // pnlInstructions
        // 
        this.pnlInstructions.BackColor = System.Drawing.SystemColors.Control;
        this.pnlInstructions.Controls.Add(this.gbNotes);
        this.pnlInstructions.Controls.Add(this.gbSpecialInstructions);
        this.pnlInstructions.DisplayPrintButton = false;
        this.pnlInstructions.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlInstructions.HelpTopic = "";
        this.pnlInstructions.Location = new System.Drawing.Point(0, 550);
        this.pnlInstructions.Name = "pnlInstructions";
        this.pnlInstructions.Padding = new System.Windows.Forms.Padding(5);
        this.pnlInstructions.PanelSettingsKey = null;
        this.pnlInstructions.PanelTitle = "Instructions";
        this.pnlInstructions.Size = new System.Drawing.Size(813, 101);
        this.pnlInstructions.TabIndex = 53;
        // 
        // gbNotes
        // 
        this.gbNotes.Controls.Add(this.txtNotes);
        this.gbNotes.Location = new System.Drawing.Point(4, 23);
        this.gbNotes.Name = "gbNotes";
        this.gbNotes.Size = new System.Drawing.Size(388, 78);
        this.gbNotes.TabIndex = 39;
        this.gbNotes.TabStop = false;
        this.gbNotes.Text = "General Notes for Delivery/Manufacture";
        // 
        // txtNotes
        // 
        this.txtNotes.Dock = System.Windows.Forms.DockStyle.Fill;
        this.txtNotes.Location = new System.Drawing.Point(3, 16);
        this.txtNotes.MaxLength = 500;
        this.txtNotes.Multiline = true;
        this.txtNotes.Name = "txtNotes";
        this.txtNotes.Size = new System.Drawing.Size(382, 59);
        this.txtNotes.TabIndex = 47;
        this.txtNotes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtNotes_KeyDown);
        this.txtNotes.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNotes_KeyUp);
        this.txtNotes.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtNotes_MouseClick);
        this.txtNotes.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtNotes_MouseDown);
        this.txtNotes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtNotes_MouseUp);
        // 
        // gbSpecialInstructions
        // 
        this.gbSpecialInstructions.Controls.Add(this.label14);
        this.gbSpecialInstructions.Controls.Add(this.txtSpecialInstructions);
        this.gbSpecialInstructions.Location = new System.Drawing.Point(395, 23);
        this.gbSpecialInstructions.Name = "gbSpecialInstructions";
        this.gbSpecialInstructions.Size = new System.Drawing.Size(377, 78);
        this.gbSpecialInstructions.TabIndex = 38;
        this.gbSpecialInstructions.TabStop = false;
        this.gbSpecialInstructions.Text = "Instructions for Special Order Products (if applicable)";
        // 
        // label14
        // 
        this.label14.AutoSize = true;
        this.label14.Dock = System.Windows.Forms.DockStyle.Top;
        this.label14.Location = new System.Drawing.Point(3, 16);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(307, 13);
        this.label14.TabIndex = 47;
        this.label14.Text = "Instructions here will require a manual Proforma sheet to be sent";
        // 
        // txtSpecialInstructions
        // 
        this.txtSpecialInstructions.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.txtSpecialInstructions.Location = new System.Drawing.Point(3, 32);
        this.txtSpecialInstructions.MaxLength = 500;
        this.txtSpecialInstructions.Multiline = true;
        this.txtSpecialInstructions.Name = "txtSpecialInstructions";
        this.txtSpecialInstructions.Size = new System.Drawing.Size(371, 43);
        this.txtSpecialInstructions.TabIndex = 46;
        // 
        // ProformaDialog
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(813, 651);
        this.Controls.Add(this.groupBox6);
        this.Controls.Add(this.pnlInstructions);
        this.Controls.Add(this.groupBox7);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = "ProformaDialog";
        this.Text = "Proforma Job Sheet";
        this.Load += new System.EventHandler(this.NewJobSchedule_Load);
        this.ResizeBegin += new System.EventHandler(this.Form_ResizeBegin);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProformaDialog_FormClosing);
        this.ResizeEnd += new System.EventHandler(this.Form_ResizeEnd);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox6.ResumeLayout(false);
        this.pnlSchedule.ResumeLayout(false);
        this.tabScheduleItems.ResumeLayout(false);
        this.tpgFans.ResumeLayout(false);
        this.tpgFans.PerformLayout();
        this.pnlNotes.ResumeLayout(false);
        this.pnlNotes.PerformLayout();
        this.pnlProformaDetails.ResumeLayout(false);
        this.pnlProformaDetails.PerformLayout();
        this.groupBox4.ResumeLayout(false);
        this.groupBox3.ResumeLayout(false);
        this.groupBox3.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox2.PerformLayout();
        this.groupBox7.ResumeLayout(false);
        this.groupBox7.PerformLayout();
        this.logTypecontextMenuStrip.ResumeLayout(false);
        this.pnlInstructions.ResumeLayout(false);
        this.pnlInstructions.PerformLayout();
        this.gbNotes.ResumeLayout(false);
        this.gbNotes.PerformLayout();
        this.gbSpecialInstructions.ResumeLayout(false);
        this.gbSpecialInstructions.PerformLayout();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Set-only. It stores the project's output currency in CurrencyID and switches the project to
    /// its default currency while the dialog is open; ProformaDialog_FormClosing puts CurrencyID
    /// back. It must be set before anything reads CurrentProformaSheet, because the lazy creation
    /// of the sheet reads m_Project.
    /// </summary>
    public QuoteProject CurrentProject { set { m_Project = value; CurrencyID = m_Project.OutputCurrency; m_Project.OutputCurrency = m_Project.DefaultCurrency; } }
    /// <summary>
    /// Creates a sheet on first read when none is set, so callers never get null. The created sheet
    /// takes its QuoteID and freight from the project, so CurrentProject must already be set.
    /// </summary>
    public ProformaJobSheet CurrentProformaSheet { get { if (m_CurrentProformaSheet == null) { CreateProformaSheet(); } return m_CurrentProformaSheet; } set { m_CurrentProformaSheet = value; } }

    #region Proforma Subroutines

    /// <summary>
    /// Rebuilds the item list and the totals from scratch. It first gathers into the staging lists
    /// every item and ticked ancillary whose PJSheetID equals the PjsID of the current saved sheet.
    /// It then adds the quote header row and renders fans, silencers and other items in that order.
    /// Last, it fills the total, freight, order value and percentage boxes. The warning labels are
    /// reset at the start, and any row that trips one raises it.
    /// </summary>
    private void RefreshScheduleItems()
    {
        // Sum of the extended prices of the rendered rows, before freight.
        double Total = 0;
        // Summed cost of the quote groups with Status 1, the base for the order percentage.
        double totalPrice = 0;
        // Always 0. Formatting it with ".00" gives the decimal separator and two zeros, the tail
        // appended to whole-number prices.
        double fix0 = 0;
        double d4;
        int CList;
        int OC;
        int CPart;
        FanSelectionLine CItem;
        QuoteItem PartItem;
        QuoteLine CEvapItem;
        AncillarySelection Accessory;
        ListViewItem Row;
        string CItemDes;
        string PjsComment;
        string strPartDes;
        string strUnitMark;
        // Set when a row needs required additional information that is missing. It drives the
        // red-row message at the end.
        bool LastVal = false;

        // Raised for the whole rebuild, so that clearing cbPJSheets further down does not run its
        // selection handler.
        IsSettingValues = true;
        lvwScheduleItems.Items.Clear();
        ItemCount = 0;
        lblWarning.Visible = false;
        lblCommentWarning.Visible = false;
        lblIncompleteProductCodes.Visible = false;
        // The fitted-items button is offered only while the sheet is unsubmitted (IsSubmitted 0).
        // A value of 1 means manual submission and 2 means automatic submission.
        if (CurrentProformaSheet.IsSubmitted == 0)
        {
            btnMarkFittedItems.Visible = true;
        }
        else
        {
            btnMarkFittedItems.Visible = false;
        }

        AdditionalInfoCount = 0;
        AdditionalInfoWarningShown = false;
        if (CurrentProformaSheet.IsSubmitted == 1)
        {
            lblSubmittedWarning.Text = "    Please Note: Proforma has been manually submitted";
        }
        else if (CurrentProformaSheet.IsSubmitted == 2)
        {
            lblSubmittedWarning.Text = "    Please Note: Proforma has been auto submitted";
        }
        // Any IsSubmitted above 0 shows the label, with the wording chosen above.
        if (CurrentProformaSheet.IsSubmitted > 0)
        {
            lblSubmittedWarning.Visible = true;
        }
        else { lblSubmittedWarning.Visible = false; }

        // Gather step. For a saved sheet (PjsID not 0), each fan line carrying the sheet's ID and
        // each of its ticked ancillaries carrying it is added once. For a new sheet nothing is
        // gathered, and the lists keep what Load or btnAdd_Click staged.
        for (CList = 0; CList <= m_Project.Fans.Parts.Count - 1; CList++)
        {
            CItem = (FanSelectionLine)m_Project.Fans.Parts[CList];
            if (CItem.PJSheetID == CurrentProformaSheet.PjsID && CurrentProformaSheet.PjsID != 0)
            {
                if (!SelectedItems.Contains(CItem))
                { SelectedItems.Add(CItem); }
            }
            // Ancillaries are matched on their own PJSheetID, so an ancillary can sit on this
            // sheet while its fan line is on another.
            for (OC = 0; OC <= CItem.Selection.Ancillaries.Count - 1; OC++)
            {
                Accessory = (AncillarySelection)CItem.Selection.Ancillaries[OC];
                if (Accessory.PJSheetID == CurrentProformaSheet.PjsID && CurrentProformaSheet.PjsID != 0 && Accessory.Selected == true)
                {
                    if (!SelectedItems.Contains(Accessory))
                    { SelectedItems.Add(Accessory); }
                }
            }
        }
        // The same gathering for the Silencers group, into RoundingHelper.
        for (CPart = 0; CPart <= m_Project.Silencers.Parts.Count - 1; CPart++)
        {
            PartItem = (QuoteItem)m_Project.Silencers.Parts[CPart];
            if (PartItem.PJSheetID == CurrentProformaSheet.PjsID && CurrentProformaSheet.PjsID != 0)
            {
                if (!RoundingHelper.Contains(PartItem))
                { RoundingHelper.Add(PartItem); }
            }

            for (OC = 0; OC <= PartItem.Selection.Ancillaries.Count - 1; OC++)
            {
                Accessory = (AncillarySelection)PartItem.Selection.Ancillaries[OC];
                if (Accessory.PJSheetID == CurrentProformaSheet.PjsID && CurrentProformaSheet.PjsID != 0 && Accessory.Selected == true)
                {
                    if (!RoundingHelper.Contains(Accessory))
                    { RoundingHelper.Add(Accessory); }
                }
            }
        }

        // Other items have no ancillaries, so only the line itself is matched.
        for (CPart = 0; CPart <= m_Project.OtherItems.Parts.Count - 1; CPart++)
        {
            CEvapItem = (QuoteLine)m_Project.OtherItems.Parts[CPart];
            if (CEvapItem.PJSheetID == CurrentProformaSheet.PjsID && CurrentProformaSheet.PjsID != 0)
            {
                if (!SelectedEvaluations.Contains(CEvapItem))
                { SelectedEvaluations.Add(CEvapItem); }
            }
        }

        // Header row: it has no Tag, "+" in the code column and the quote number in the comment
        // column. Every loop that reads row Tags starts at index 1 to step over it.
        Row = new ListViewItem();
        Row.Text = "+";
        Row.SubItems.Add(string.Empty);
        Row.SubItems.Add(string.Empty);
        Row.SubItems.Add("QUOTE " + m_Project.QuoteNumber);
        Row.SubItems.Add(string.Empty);
        Row.SubItems.Add(string.Empty);
        Row.SubItems.Add(string.Empty);

        lvwScheduleItems.Items.Add(Row);
        // When items are staged for a new sheet, the combo may still show the last saved sheet
        // selected by LoadProformaSheets. It is cleared to show that the list belongs to no saved
        // sheet.
        if ((SelectedItems.Count > 0 || RoundingHelper.Count > 0 || SelectedEvaluations.Count > 0) && CurrentProformaSheet.PjsID == 0)
        {
            cbPJSheets.SelectedIndex = -1;
            cbPJSheets.SelectedText = string.Empty;
        }

        // Designation of the last main line rendered. An ancillary row shows its parent's
        // designation only when it differs from this, so a run of rows for one unit shows it once.
        strPartDes = string.Empty;
        // Render fan lines and fan ancillaries in staging order.
        for (CPart = 0; CPart <= (SelectedItems.Count - 1); CPart++)
        {
            Row = new ListViewItem();
            if (typeof(FanSelectionLine) == SelectedItems[CPart].GetType())
            {
                CItem = (FanSelectionLine)SelectedItems[CPart];
                strUnitMark = string.Empty;
                // Evaluated as (on this sheet and not RaiseOnNew) or (RaiseOnNew and the sheet is
                // new). A staged unassigned line has PJSheetID 0, which equals the PjsID 0 of a
                // new sheet, so it passes the first test.
                if (CItem.PJSheetID == CurrentProformaSheet.PjsID && CItem.RaiseOnNew == false || (CItem.RaiseOnNew == true && CurrentProformaSheet.PjsID == 0))
                {
                    // Pitch-type ranges show the model's manufacturing code, falling back to the
                    // line's product code, and put the pitch in the PA column.
                    if (CItem.Selection.Model.Range.IsAxialPitch())
                    {
                        CentrifugalFan fan = CItem.Selection.Model as CentrifugalFan;
                        Row.Text = fan.ManufacturingCode;

                        if (System.String.IsNullOrEmpty(fan.ManufacturingCode))
                        {
                            Row.Text = CItem.ProductCode;
                        }

                        // Any row can raise the incomplete-codes warning. Only the reset at the
                        // top of the next rebuild lowers it.
                        if (Row.Text.Contains("?") || Row.Text.Contains("#BADCODE#"))
                        {
                            lblIncompleteProductCodes.Visible = true;
                        }

                        // One text longer than 19 characters is enough to shrink the PDF font for
                        // every later preview or submission.
                        if (Row.Text.Length > 19)
                        {
                            SmallTextSize = 7;
                        }

                        int ID = fan.Pitch;
                        Row.SubItems.Add(ID.ToString());

                        if (fan.SelectedForm - 65 >= 0)
                        {
                            strUnitMark = "FORM: " + fan.SelectedForm.ToString();
                        }
                    }
                    else
                    {
                        Row.Text = CItem.ProductCode;

                        if (CItem.ProductCode.Contains("?") || CItem.ProductCode.Contains("#BADCODE#"))
                        {
                            lblIncompleteProductCodes.Visible = true;
                        }
                        if (CItem.ProductCode.Length > 19)
                        {
                            SmallTextSize = 7;
                        }

                        Row.SubItems.Add(string.Empty);
                    }
                    if (string.IsNullOrEmpty(CItem.Designation))
                    { CItemDes = string.Empty; }
                    else
                    { CItemDes = CItem.Designation; }
                    if (!string.IsNullOrEmpty(CItem.PJSheetComment))
                    { PjsComment = CItem.PJSheetComment; }
                    else
                    { PjsComment = string.Empty; }

                    // The unit-mark column (index 2) holds the designation.
                    Row.SubItems.Add(CItemDes);
                    strPartDes = CItemDes;
                    if (CItemDes.Length > 19 || PjsComment.Length > 19)
                    {
                        SmallTextSize = 7;
                    }

                    // The unit-mark warning triggers above 34 characters here. The comment check
                    // runs only in the else branch, that is, once the unit-mark warning is already
                    // showing.
                    if (!lblWarning.Visible)
                    {
                        lblWarning.Visible = (CItemDes.Length > 34) ? true : false;
                        lblWarning.Text = "Warning: Unit mark text length should not be more than 30 characters";
                    }
                    else if (!lblCommentWarning.Visible)
                    {
                        lblCommentWarning.Visible = (PjsComment.Length > 32) ? true : false;
                    }
                    // For special-type ranges ('S'), the duty is put in front of the comment, for
                    // example "1200L/s @250Pa " for a flow of 1200 and a pressure of 250. It is
                    // skipped when the comment already contains that text. Because SavePJS stores
                    // the shown comment, a reload then does not repeat the duty.
                    if (CItem.Selection.Model.Range.SpecialType == 'S')
                    {
                        double PanelFlow = UnitConverter.ConvertFlowRate(CItem.Selection.Duty.Flow, 0, 3);
                        double PanelPressure = CItem.Selection.Duty.Pressure;
                        string dutyText = PanelFlow.ToString() + "L/s @" + PanelPressure.ToString() + "Pa";
                        if (!PjsComment.Contains(dutyText)) { Row.SubItems.Add(dutyText + " " + PjsComment); }
                        else { Row.SubItems.Add(PjsComment); }
                        if (dutyText.Length > 19)
                        {
                            SmallTextSize = 7;
                        }
                    }
                    else
                    {
                        Row.SubItems.Add(PjsComment);
                    }
                    // Additional-info column: "FORM: ..." for pitch fans that passed the form
                    // check above, empty otherwise.
                    Row.SubItems.Add(strUnitMark);
                    int intQty = CItem.Quantity;
                    Row.SubItems.Add(intQty.ToString());

                    // With ShowDecimal off, prices are rounded to whole units and given a ".00"
                    // tail, so 1234.56 shows as 1235.00. With ShowDecimal on, two decimals are
                    // kept.
                    if (m_Project.ShowDecimal == false)
                    {
                        Row.SubItems.Add(CItem.GetSellPrice(false).ToString("0") + fix0.ToString(".00"));
                    }
                    else
                    {
                        Row.SubItems.Add(CItem.GetSellPrice(false).ToString("0.00"));
                    }

                    if (m_Project.ShowDecimal == false)
                    {
                        Row.SubItems.Add(CItem.GetExtendedPrice(false).ToString("0") + fix0.ToString(".00"));
                    }
                    else
                    {
                        Row.SubItems.Add(CItem.GetExtendedPrice(false).ToString("0.00"));
                    }

                    lvwScheduleItems.Items.Add(Row);
                    // The Tag links the row back to its quote object. The save, remove, comment
                    // and additional-info actions all work through it.
                    Row.Tag = CItem;
                    ItemCount = ItemCount + 1;
                    Total = Total + CItem.GetExtendedPrice(false);
                }
            }
            else if (typeof(AncillarySelection) == SelectedItems[CPart].GetType())
            {
                // Fan ancillary. Its parent is found by searching the ancillaries of every fan
                // line, and an ancillary with no parent among the fans is not rendered.
                var Ancil = (AncillarySelection)SelectedItems[CPart];
                FanSelectionLine parentLine = null;
                bool AccessoryIsParent = false;
                for (CList = 0; CList <= m_Project.Fans.Parts.Count - 1; CList++)
                {
                    parentLine = (FanSelectionLine)m_Project.Fans.Parts[CList];
                    if (parentLine.Selection.Ancillaries.Contains(Ancil))
                    {
                        AccessoryIsParent = true;
                        break;
                    }
                }
                if (AccessoryIsParent == true)
                {
                    Row.Text = Ancil.AncillaryCode;

                    // Applies to ranges that define an additional-info field. A text field (type
                    // 1) with no value turns the row red and sets LastVal. A yes/no field (type 0)
                    // with no value gets the range's default written into the ancillary, so the
                    // render itself changes the data.
                    if (!string.IsNullOrEmpty(Ancil.ParentRange.AdditionalInfoField))
                    {
                        if (Ancil.ParentRange.AdditionalInfoFieldType == 1 && string.IsNullOrEmpty(Ancil.AdditionalInformation))
                        {
                            Row.BackColor = System.Drawing.Color.Red;
                            LastVal = true;
                        }
                        else if (string.IsNullOrEmpty(Ancil.AdditionalInformation) && Ancil.ParentRange.AdditionalInfoFieldType == 0)
                        {
                            AddUpdatePJSAncillaryAdditionalInformation(Ancil, Ancil.ParentRange.AdditionalInfoDefaultValue, null);
                        }
                    }

                    if (Ancil.AncillaryCode.Contains("?"))
                    {
                        lblIncompleteProductCodes.Visible = true;
                    }

                    Row.SubItems.Add(string.Empty);
                    if (string.IsNullOrEmpty(parentLine.Designation))
                    { CItemDes = string.Empty; }
                    else
                    { CItemDes = parentLine.Designation; }
                    // The designation is shown only when it differs from that of the previous main
                    // row.
                    if (CItemDes != strPartDes)
                    { Row.SubItems.Add(CItemDes); }
                    else
                    { Row.SubItems.Add(string.Empty); }
                    if (string.IsNullOrEmpty(Ancil.PJSheetComment))
                    { PjsComment = string.Empty; }
                    else
                    { PjsComment = Ancil.PJSheetComment; }

                    if (PjsComment.Length > 19 || Ancil.AncillaryCode.Length > 19)
                    {
                        SmallTextSize = 7;
                    }

                    if (!lblCommentWarning.Visible)
                    {
                        lblCommentWarning.Visible = (PjsComment.Length > 32) ? true : false;
                    }

                    Row.SubItems.Add(PjsComment);
                    // The additional info is shown unless it is empty or "-", the marker a yes/no
                    // field stores for No.
                    if (string.IsNullOrEmpty(Ancil.AdditionalInformation) == false && Ancil.AdditionalInformation != "-")
                    {
                        Row.SubItems.Add(Ancil.AdditionalInformation);
                        AdditionalInfoCount++;
                    }
                    else
                    {
                        Row.SubItems.Add(string.Empty);
                    }
                    // Quantity is the per-unit quantity times the parent's quantity, so 2 per unit
                    // on a line of 3 shows 6.
                    int intQty = Ancil.Quantity * parentLine.Quantity;
                    Row.SubItems.Add(intQty.ToString());

                    // The unit price is the list price less the parent part's plan-cost percentage
                    // for the line's ancillary plan. A price of 200 with a plan value of 15 gives
                    // 200 - 30 = 170.
                    d4 = Ancil.Price - Ancil.Price * (parentLine.ParentPart.PlanCosts[parentLine.AncilPlan] / 100d);

                    if (m_Project.ShowDecimal == false)
                    {
                        // Without decimals the unit price is rounded half away from zero, so 170.5
                        // becomes 171. The row total is then 171 x 6 = 1026 for the quantity
                        // above.
                        d4 = (int)Math.Round(d4, MidpointRounding.AwayFromZero);
                    }
                    else
                    {
                        d4 = Math.Round(d4, 2);
                    }
                    // Always written with two decimals. When ShowDecimal is off, d4 is already
                    // whole and shows as 171.00.
                    Row.SubItems.Add(d4.ToString("0.00"));

                    if (m_Project.ShowDecimal == false)
                    {
                        Row.SubItems.Add((d4 * Ancil.Quantity * parentLine.Quantity).ToString("0") + fix0.ToString(".00"));
                    }
                    else
                    {
                        Row.SubItems.Add((d4 * Ancil.Quantity * parentLine.Quantity).ToString("0.00"));
                    }

                    Row.Tag = Ancil;
                    lvwScheduleItems.Items.Add(Row);
                    ItemCount = ItemCount + 1;

                    // The same rounded unit price feeds the running total.
                    Total = Total + (d4 * parentLine.Quantity * Ancil.Quantity);
                }
            }
        }

        // Render silencer items and their ancillaries, by the same rules as the fan loop.
        for (CPart = 0; CPart <= RoundingHelper.Count - 1; CPart++)
        {
            Row = new ListViewItem();

            // Types are compared exactly rather than with is, so a derived type does not take the
            // QuoteItem branch.
            if (typeof(QuoteItem) == RoundingHelper[CPart].GetType())
            {
                var CAncItem = (QuoteItem)RoundingHelper[CPart];
                if (CAncItem.PJSheetID == CurrentProformaSheet.PjsID && CAncItem.RaiseOnNew == false || (CAncItem.RaiseOnNew == true && CurrentProformaSheet.PjsID == 0))
                {
                    Row.Text = CAncItem.ProductCode;
                    if (CAncItem.ProductCode.Contains("?"))
                    {
                        lblIncompleteProductCodes.Visible = true;
                    }
                    Row.SubItems.Add(string.Empty);
                    if (string.IsNullOrEmpty(CAncItem.Designation))
                    { CItemDes = string.Empty; }
                    else
                    { CItemDes = CAncItem.Designation; }
                    if (string.IsNullOrEmpty(CAncItem.PJSheetComment))
                    { PjsComment = string.Empty; }
                    else
                    { PjsComment = CAncItem.PJSheetComment; }

                    if (CItemDes.Length > 19 || PjsComment.Length > 19 || CAncItem.ProductCode.Length > 19)
                    {
                        SmallTextSize = 7;
                    }

                    // The same 34-character unit-mark limit as the fan rows.
                    if (!lblWarning.Visible)
                    {
                        lblWarning.Visible = (CItemDes.Length > 34) ? true : false;
                        lblWarning.Text = "Warning: Unit mark text length should not be more than 30 characters";
                    }
                    else if (!lblCommentWarning.Visible)
                    {
                        lblCommentWarning.Visible = (PjsComment.Length > 32) ? true : false;
                    }
                    Row.SubItems.Add(CItemDes);
                    strPartDes = CItemDes;
                    Row.SubItems.Add(PjsComment);
                    Row.SubItems.Add(string.Empty);
                    int intQty = CAncItem.Quantity;
                    Row.SubItems.Add(intQty.ToString());
                    if (m_Project.ShowDecimal == false)
                    {
                        Row.SubItems.Add(CAncItem.GetSellPrice(false).ToString("0") + fix0.ToString(".00"));
                    }
                    else
                    {
                        Row.SubItems.Add(CAncItem.GetSellPrice(false).ToString("0.00"));
                    }

                    if (m_Project.ShowDecimal == false)
                    {
                        Row.SubItems.Add(CAncItem.GetExtendedPrice(false).ToString("0") + fix0.ToString(".00"));
                    }
                    else
                    {
                        Row.SubItems.Add(CAncItem.GetExtendedPrice(false).ToString("0.00"));
                    }
                    lvwScheduleItems.Items.Add(Row);
                    Row.Tag = CAncItem;
                    ItemCount = ItemCount + 1;
                    Total = Total + CAncItem.GetExtendedPrice(false);
                }
            }
            else if (typeof(AncillarySelection) == RoundingHelper[CPart].GetType())
            {
                // Silencer ancillary. It is rendered only if a silencer item owns it and it is
                // still ticked. parentDesignation keeps the owner's designation for the repeat
                // check.
                bool AccessoryIsParent = false;
                var Ancil = (AncillarySelection)RoundingHelper[CPart];
                QuoteItem CAncilItem = null;
                string parentDesignation = null;
                for (CList = 0; CList <= m_Project.Silencers.Parts.Count - 1; CList++)
                {
                    CAncilItem = (QuoteItem)m_Project.Silencers.Parts[CList];
                    if (CAncilItem.Selection.Ancillaries.Contains(Ancil))
                    {
                        if (string.IsNullOrEmpty(CAncilItem.Designation))
                        { parentDesignation = string.Empty; }
                        else
                        { parentDesignation = CAncilItem.Designation; }
                        AccessoryIsParent = true;
                        break;
                    }
                }
                if (AccessoryIsParent == true && Ancil.Selected == true)
                {
                    Row.Text = Ancil.AncillaryCode;

                    if (!string.IsNullOrEmpty(Ancil.ParentRange.AdditionalInfoField))
                    {
                        if (Ancil.ParentRange.AdditionalInfoFieldType == 1 && string.IsNullOrEmpty(Ancil.AdditionalInformation))
                        {
                            Row.BackColor = System.Drawing.Color.Red;
                            LastVal = true;
                        }
                        else if (string.IsNullOrEmpty(Ancil.AdditionalInformation) && Ancil.ParentRange.AdditionalInfoFieldType == 0)
                        {
                            AddUpdatePJSAncillaryAdditionalInformation(Ancil, Ancil.ParentRange.AdditionalInfoDefaultValue, null);
                        }
                    }

                    if (Ancil.AncillaryCode.Contains("?"))
                    {
                        lblIncompleteProductCodes.Visible = true;
                    }

                    Row.SubItems.Add(string.Empty);
                    // The comparison uses parentDesignation, but the shown text is read from the
                    // owning item again.
                    if (parentDesignation != strPartDes)
                    { Row.SubItems.Add(CAncilItem.Designation); }
                    else
                    { Row.SubItems.Add(string.Empty); }
                    if (string.IsNullOrEmpty(Ancil.PJSheetComment))
                    { PjsComment = string.Empty; }
                    else
                    { PjsComment = Ancil.PJSheetComment; }

                    if (PjsComment.Length > 19 || Ancil.AncillaryCode.Length > 19)
                    {
                        SmallTextSize = 7;
                    }

                    if (!lblCommentWarning.Visible)
                    {
                        lblCommentWarning.Visible = (PjsComment.Length > 32) ? true : false;
                    }
                    Row.SubItems.Add(PjsComment);
                    if (Ancil.AdditionalInformation != "-" && string.IsNullOrEmpty(Ancil.AdditionalInformation) == false)
                    {
                        Row.SubItems.Add(Ancil.AdditionalInformation);
                        AdditionalInfoCount++;
                    }
                    else
                    {
                        Row.SubItems.Add(string.Empty);
                    }
                    int intQty = Ancil.Quantity * CAncilItem.Quantity;
                    Row.SubItems.Add(intQty.ToString());

                    // The same plan-cost discount as for fan ancillaries, taken from the silencer
                    // item's parent part and ancillary plan.
                    d4 = Ancil.Price - Ancil.Price * (CAncilItem.ParentPart.PlanCosts[CAncilItem.AncilPlan] / 100d);

                    // Here the unit price text follows ShowDecimal: a whole number with a ".00"
                    // tail, or two decimals.
                    if (m_Project.ShowDecimal == false)
                    {
                        d4 = (int)Math.Round(d4, MidpointRounding.AwayFromZero);
                        Row.SubItems.Add(d4.ToString("0") + fix0.ToString(".00"));
                    }
                    else
                    {
                        d4 = Math.Round(d4, 2);
                        Row.SubItems.Add(d4.ToString("0.00"));
                    }

                    if (m_Project.ShowDecimal == false)
                    {
                        Row.SubItems.Add((d4 * Ancil.Quantity * CAncilItem.Quantity).ToString("0") + fix0.ToString(".00"));
                    }
                    else
                    {
                        Row.SubItems.Add((d4 * Ancil.Quantity * CAncilItem.Quantity).ToString("0.00"));
                    }

                    lvwScheduleItems.Items.Add(Row);
                    Row.Tag = Ancil;
                    Total = Total + (d4 * Ancil.Quantity * CAncilItem.Quantity);
                    ItemCount = ItemCount + 1;
                }
            }
        }

        // Render the other items. They have no ancillaries.
        for (CPart = 0; CPart <= SelectedEvaluations.Count - 1; CPart++)
        {
            Row = new ListViewItem();

            if (typeof(QuoteLine) == SelectedEvaluations[CPart].GetType())
            {
                var CAncItem = (QuoteLine)SelectedEvaluations[CPart];
                if (CAncItem.PJSheetID == CurrentProformaSheet.PjsID && CAncItem.RaiseOnNew == false || (CAncItem.RaiseOnNew == true && CurrentProformaSheet.PjsID == 0))
                {
                    Row.Text = CAncItem.ProductCode;
                    if (CAncItem.ProductCode.Contains("?") || CAncItem.ProductCode.Contains("#BADCODE#"))
                    {
                        lblIncompleteProductCodes.Visible = true;
                    }
                    Row.SubItems.Add(string.Empty);
                    if (string.IsNullOrEmpty(CAncItem.Designation))
                    { CItemDes = string.Empty; }
                    else
                    { CItemDes = CAncItem.Designation; }
                    if (string.IsNullOrEmpty(CAncItem.PJSheetComment))
                    { PjsComment = string.Empty; }
                    else { PjsComment = CAncItem.PJSheetComment; }

                    Row.SubItems.Add(CItemDes);
                    strPartDes = CItemDes;
                    if (CItemDes.Length > 19 || PjsComment.Length > 19 || CAncItem.ProductCode.Length > 19)
                    {
                        SmallTextSize = 7;
                    }

                    // For other items the limits are 30 characters for both unit mark and comment,
                    // against 34 and 32 for the other rows.
                    if (!lblWarning.Visible)
                    {
                        lblWarning.Visible = (CItemDes.Length > 30) ? true : false;
                        lblWarning.Text = "Warning: Unit mark text length should not be more than 30 characters";
                    }
                    else if (!lblCommentWarning.Visible)
                    {
                        lblCommentWarning.Visible = (PjsComment.Length > 30) ? true : false;
                    }
                    Row.SubItems.Add(PjsComment);
                    Row.SubItems.Add(string.Empty);
                    int intQty = CAncItem.Quantity;
                    Row.SubItems.Add(intQty.ToString());
                    if (m_Project.ShowDecimal == false)
                    {
                        Row.SubItems.Add(CAncItem.GetSellPrice(false).ToString("0") + fix0.ToString(".00"));
                    }
                    else
                    {
                        Row.SubItems.Add(CAncItem.GetSellPrice(false).ToString("0.00"));
                    }

                    if (m_Project.ShowDecimal == false)
                    {
                        Row.SubItems.Add(CAncItem.GetExtendedPrice(false).ToString("0") + fix0.ToString(".00"));
                    }
                    else
                    {
                        Row.SubItems.Add(CAncItem.GetExtendedPrice(false).ToString("0.00"));
                    }
                    lvwScheduleItems.Items.Add(Row);
                    Row.Tag = CAncItem;
                    ItemCount = ItemCount + 1;
                    Total = Total + CAncItem.GetExtendedPrice(false);
                }
            }
        }

        // Format "00" pads to at least two digits, so a total of 5 shows as 05.00.
        if (m_Project.ShowDecimal == false)
        {
            this.txtTotal.Text = Total.ToString("00") + fix0.ToString(".00");
        }
        else
        {
            this.txtTotal.Text = Total.ToString("00.00");
        }
        // When this changes the text, txtFreight_TextChanged runs and writes an unformatted order
        // value. The next line replaces it with the formatted one.
        this.txtFreight.Text = CurrentProformaSheet.Freight.ToString("00.00");
        this.txtOrderValue.Text = (Total + CurrentProformaSheet.Freight).ToString("00.00");

        // Base for the order percentage: the summed part cost of every group with Status 1.
        if (m_Project.Fans.Status == 1)
        {
            totalPrice = m_Project.Fans.GetPartCost(true);
        }

        if (m_Project.Silencers.Status == 1)
        {
            totalPrice += m_Project.Silencers.GetPartCost(true);
        }

        if (m_Project.OtherItems.Status == 1)
        {
            totalPrice += m_Project.OtherItems.GetPartCost(true);
        }

        // Items worth 2500 on a quote costing 10000 give "25.0%". When no group is active,
        // totalPrice is 0 and the double division yields infinity or NaN in the text rather than
        // an exception.
        double OrderPercentage = Total / totalPrice * 100;
        this.txtOrderPercentage.Text = OrderPercentage.ToString("0.0") + "%";
        if (txtOrderPercentage.Text.Equals("100"))
        {
            cbAutoImport.Visible = false;
        }
        // The missing-information message reuses lblSubmittedWarning, so the message of a
        // submitted sheet takes precedence.
        if (lblSubmittedWarning.Visible == false && LastVal == true)
        {
            lblSubmittedWarning.Text = "      Some items require additional information; Please review the items highlighted in red.";
            lblSubmittedWarning.Visible = true;
            AdditionalInfoWarningShown = true;
        }
        else if (lblSubmittedWarning.Visible == false && LastVal == false)
        {
            lblSubmittedWarning.Visible = false;
        }
        IsSettingValues = false;
    }

    /// <summary>
    /// Binds the header controls two-way to CurrentProformaSheet, so every property change updates
    /// the sheet. The sales person is copied, not bound. The method then settles the warehouse and
    /// import path, and sets the fitted-items button from the submitted state.
    /// </summary>
    private void BindProformaControls()
    {
        // Old bindings are dropped through connectionMonitor first. WinForms refuses a second
        // binding of the same control property, and the old bindings would still point at the
        // previous sheet.
        connectionMonitor.ClearDataBindings(this);
        txtSalesMan.Text = CurrentProformaSheet.m_Project.SalesPerson;
        txtOrderNo.DataBindings.Add("Text", CurrentProformaSheet, "OrderNumber", false, DataSourceUpdateMode.OnPropertyChanged);
        txtJobNo.DataBindings.Add("Text", CurrentProformaSheet, "JobNo", false, DataSourceUpdateMode.OnPropertyChanged);
        txtCustomerAddress.DataBindings.Add("Text", CurrentProformaSheet, "CustomerAddress", false, DataSourceUpdateMode.OnPropertyChanged);
        txtContactName.DataBindings.Add("Text", CurrentProformaSheet, "Contact_Name", false, DataSourceUpdateMode.OnPropertyChanged);
        txtPhone.DataBindings.Add("Text", CurrentProformaSheet, "Phone", false, DataSourceUpdateMode.OnPropertyChanged);
        txtDeliveryAddress.DataBindings.Add("Text", CurrentProformaSheet, "DeliveryAddress", false, DataSourceUpdateMode.OnPropertyChanged);
        // The dates are bound by Value: Mono's DateTimePicker reads Text only in its own display
        // format, so a date pushed as text throws.
        dtpDespatchDate.DataBindings.Add("Value", CurrentProformaSheet, "DespatchDate", false, DataSourceUpdateMode.OnPropertyChanged);
        dtpOrderDate.DataBindings.Add("Value", CurrentProformaSheet, "Order_Date", false, DataSourceUpdateMode.OnPropertyChanged);
        cbDeliveryInstructions.DataBindings.Add("SelectedIndex", CurrentProformaSheet, "DeliveryInstructions", false, DataSourceUpdateMode.OnPropertyChanged);
        txtSpecialInstructions.DataBindings.Add("Text", CurrentProformaSheet, "Special_Instructions", false, DataSourceUpdateMode.OnPropertyChanged);
        txtAccount.DataBindings.Add("Text", CurrentProformaSheet, "Account", false, DataSourceUpdateMode.OnPropertyChanged);
        // Each delivery-charge button is bound to its own flag. SaveProformaSheet also derives
        // DeliveryCharge from these buttons.
        radClient.DataBindings.Add("Checked", CurrentProformaSheet, "DChargeClient", false, DataSourceUpdateMode.OnPropertyChanged);
        radMivatra.DataBindings.Add("Checked", CurrentProformaSheet, "DChargeMivatra", false, DataSourceUpdateMode.OnPropertyChanged);
        txtCustomerName.DataBindings.Add("Text", CurrentProformaSheet, "CustomerName", false, DataSourceUpdateMode.OnPropertyChanged);
        txtFreight.DataBindings.Add("Text", CurrentProformaSheet, "Freight", false, DataSourceUpdateMode.OnPropertyChanged);
        radCash.DataBindings.Add("Checked", CurrentProformaSheet, "PMethodCash", false, DataSourceUpdateMode.OnPropertyChanged);
        radAccount.DataBindings.Add("Checked", CurrentProformaSheet, "PMethodAccount", false, DataSourceUpdateMode.OnPropertyChanged);
        txtNotes.DataBindings.Add("Text", CurrentProformaSheet, "Notes", false, DataSourceUpdateMode.OnPropertyChanged);
        txtCourier.DataBindings.Add("Text", CurrentProformaSheet, "Courier", false, DataSourceUpdateMode.OnPropertyChanged);
        // Raised so that choosing a warehouse below does not run
        // cbWareHouses_SelectedIndexChanged. The import path is set here instead.
        this.IsSettingValues = true;
        // A stored warehouse name selects the ConfigItem whose name matches it and takes that
        // item's value as the import path. With no match, the combo and the path stay as they
        // were.
        if (cbWareHouses.Items.Count > 0 && !string.IsNullOrEmpty(CurrentProformaSheet.WareHouse))
        {
            //setting index based on the warehouse property.
            for (int i = 0; i < cbWareHouses.Items.Count; i++)
            {
                var item = cbWareHouses.Items[i] as ConfigItem;

                if (CurrentProformaSheet.WareHouse == item.propertyItemName)
                {
                    cbWareHouses.SelectedIndex = i;
                    CurrentProformaSheet.ImportPath = item.propertyItemValue;
                    break;
                }
            }
        }
        else
        {
            // No stored warehouse. The first entry is chosen when the sheet lacks either a
            // warehouse or an import path.
            if (cbWareHouses.Items.Count > 0)
            {
                if (string.IsNullOrEmpty(CurrentProformaSheet.WareHouse) || string.IsNullOrEmpty(CurrentProformaSheet.ImportPath))
                {
                    cbWareHouses.SelectedIndex = 0;
                    CurrentProformaSheet.ImportPath = (cbWareHouses.Items[0] as ConfigItem).propertyItemValue;
                    CurrentProformaSheet.WareHouse = (cbWareHouses.Items[0] as ConfigItem).propertyItemName;
                }
            }
            else if (cbWareHouses.Visible == false && ConfigurationManager.AppSettings["AutoExportPath"] != null)
            { CurrentProformaSheet.ImportPath = ConfigurationManager.AppSettings["AutoExportPath"].ToString(); }
        }

        if (CurrentProformaSheet.IsSubmitted == 0)
        {
            btnMarkFittedItems.Visible = true;
        }
        else
        {
            btnMarkFittedItems.Visible = false;
        }

        IsSettingValues = false;
    }

    /// <summary>
    /// Creates a new proforma sheet for the current quote, taking over the freight that is not yet
    /// assigned to other proforma sheets and the customer purchase order number.
    /// </summary>
    private ProformaJobSheet CreateProformaSheet()
    {
        m_CurrentProformaSheet = new ProformaJobSheet();
        m_CurrentProformaSheet.QuoteID = m_Project.QuoteID;
        m_CurrentProformaSheet.m_Project = m_Project;
        // Freight already spread over the existing sheets; the new sheet takes what is left. With
        // quote freight of 300 and sheets holding 100 and 150, it gets 50. If nothing is left,
        // Freight keeps its default.
        double totalfreight = SumFreightCharges();

        if (m_Project.FreightCharges - totalfreight > 0)
        {
            m_CurrentProformaSheet.Freight = m_Project.FreightCharges - totalfreight;
        }
        // The freight code comes from the owner's setting when an owner is present.
        if (connectionMonitor != null)
        { m_CurrentProformaSheet.FreightCode = connectionMonitor.freightSetting; }
        if (!string.IsNullOrEmpty(m_Project.CustomerPurchaseOrderNumber))
        { m_CurrentProformaSheet.OrderNumber = m_Project.CustomerPurchaseOrderNumber; }
        return m_CurrentProformaSheet;
    }

    /// <summary>Adds the item to list when it is on no sheet yet, with its ticked ancillaries that are on none.</summary>
    private static void StageUnassigned(PricedItem item, ArrayList ancillaries, ArrayList list)
    {
        // An item already on a sheet contributes none of its ancillaries here, not even ones that
        // are on no sheet.
        if (item.PJSheetID != 0)
        {
            return;
        }
        list.Add(item);
        foreach (AncillarySelection Accessory in ancillaries)
        {
            if (Accessory.Selected && Accessory.PJSheetID == 0)
            { list.Add(Accessory); }
        }
    }

    /// <summary>
    /// Lists the quote's sheets and shows the last one. Items that are on no sheet yet, with their
    /// ticked ancillaries, are staged on a new sheet instead, as is a quote without sheets.
    /// </summary>
    private void NewJobSchedule_Load(object sender, EventArgs e)
    {
        int CPart;
        // 7.5 is the largest size at which a price such as 3400.00 fits its 40-pt cell.
        SmallTextSize = 7.5f;
        // Bound by index to DeliveryInstructions, so the methods are listed in their stored order.
        cbDeliveryInstructions.Items.AddRange(ProformaJobSheet.DeliveryMethods);
        // No warehouse list is kept: with the combo hidden, BindProformaControls takes the import
        // path from AutoExportPath.
        cbWareHouses.Visible = false;
        lblWareHouses.Visible = false;
        // The categories come from AncillaryCatalog, which must be set before the form loads.
        LoadAncillaryCategories();
        // -1 makes LoadProformaSheets select the last sheet. Its IsSettingValues guard keeps that
        // selection from running the combo handler.
        CurrentProformaID = -1;
        LoadProformaSheets();
        // Fans and silencers are staged together with their unassigned ticked ancillaries; other
        // items are staged on their own.
        foreach (FanSelectionLine CItem in m_Project.Fans.Parts)
        {
            StageUnassigned(CItem, CItem.Selection.Ancillaries, SelectedItems);
        }
        foreach (QuoteItem PartItem in m_Project.Silencers.Parts)
        {
            StageUnassigned(PartItem, PartItem.Selection.Ancillaries, RoundingHelper);
        }
        for (CPart = 0; CPart <= m_Project.OtherItems.Parts.Count - 1; CPart++)
        {
            QuoteLine CEvapItem = (QuoteLine)m_Project.OtherItems.Parts[CPart];
            if (CEvapItem.PJSheetID == 0)
            { SelectedEvaluations.Add(CEvapItem); }
        }
        // A new sheet is started when anything is unassigned or no sheet exists, even though the
        // combo may show the last sheet. Otherwise the last sheet is opened.
        if (SelectedItems.Count > 0 || RoundingHelper.Count > 0 || SelectedEvaluations.Count > 0 || cbPJSheets.SelectedItem == null)
        {
            CurrentProformaSheet = CreateProformaSheet();
            CurrentProformaSheet.DespatchDate = GetDate();
            FillDefaultDetails();
        }
        else
        {
            CurrentProformaSheet = (ProformaJobSheet)cbPJSheets.SelectedItem;
        }
        BindProformaControls();
        RefreshScheduleItems();
        // Auto import is offered only when the owner's isDirty flag is set and the sheet is
        // unsubmitted. Preview is offered only for a saved, unsubmitted sheet.
        cbAutoImport.Visible = connectionMonitor.isDirty && CurrentProformaSheet.IsSubmitted == 0;
        btnPreview.Visible = CurrentProformaSheet.PjsID != 0 && CurrentProformaSheet.IsSubmitted == 0;
    }

    /// <summary>
    /// Refills the combo with the quote's sheets, numbers them 1, 2 and so on in list order, and
    /// selects the remembered index or the last one. It ends with IsSettingValues false, whatever
    /// the value was on entry.
    /// </summary>
    private void LoadProformaSheets()
    {
        ProformaJobSheet sheet;
        IsSettingValues = true;
        cbPJSheets.Items.Clear();
        if (m_Project.ProformaJobs != null && m_Project.ProformaJobs.Count > 0)
        {
            for (int i = 0; i <= m_Project.ProformaJobs.Count - 1; i++)
            {
                sheet = (ProformaJobSheet)m_Project.ProformaJobs[i];
                sheet.ProformaNumber = i + 1;
                cbPJSheets.Items.Add(sheet);
            }

            if (CurrentProformaID != -1)
            {
                // The index remembered by btnSave_Click for a sheet that was already saved.
                cbPJSheets.SelectedIndex = CurrentProformaID;
            }
            else
            {
                cbPJSheets.SelectedIndex = cbPJSheets.Items.Count - 1;
            }
        }

        IsSettingValues = false;
    }

    /// <summary>
    /// After a proforma save, offers to save the whole schedule. More than one row means at least
    /// one item row besides the header. With only the header, the sheet list is just reloaded.
    /// </summary>
    private void SaveScheduleAndRefresh()
    {
        IsSettingValues = true;
        if (lvwScheduleItems.Items.Count > 1)
        {
            if (MessageBox.Show("Do you want to save your Schedule?", "Product Selection Program", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                m_Project.IsProbabilitySet = true;
                scheduleSaver.SaveSchedule();
                LoadProformaSheets();
                // LoadProformaSheets leaves IsSettingValues false, so this assignment is not
                // shielded. If it changes the selection, cbPJSheets_SelectedIndexChanged runs.
                cbPJSheets.SelectedItem = CurrentProformaSheet;
            }
            else
            {
                // No or Cancel leaves the project marked unsaved and the combo not reloaded.
                m_Project.IsUnsaved = true;
            }
        }
        else
        {
            LoadProformaSheets();
            cbPJSheets.SelectedItem = CurrentProformaSheet;
        }
        IsSettingValues = false;
    }

    /// <summary>
    /// Saves the sheet and rebuilds the list. When the owner is dirty and the sheet is unsubmitted,
    /// it also validates against the distribution database. It then shows Preview only for a saved,
    /// unsubmitted sheet.
    /// </summary>
    private void btnSave_Click(object sender, EventArgs e)
    {
        WarningShown = false;
        // -1 asks LoadProformaSheets for the last entry, which is where a newly inserted sheet
        // lands. A sheet that was already saved keeps its current combo index.
        CurrentProformaID = -1;

        if (CurrentProformaSheet != null && CurrentProformaSheet.PjsID != 0)
        {
            CurrentProformaID = cbPJSheets.SelectedIndex;
        }
        SaveProformaSheet();
        RefreshScheduleItems();
        if (CurrentProformaSheet.IsSubmitted == 0 && connectionMonitor.isDirty)
        {
            // Sets WarningShown, which btnSubmit_Click reads right after this handler returns.
            ValidateProformaSheet();
        }

        if (CurrentProformaSheet.PjsID != 0 && CurrentProformaSheet.IsSubmitted == 0)
        {
            btnPreview.Visible = true;
        }
        else
        {
            btnPreview.Visible = false;
        }
    }

    /// <summary>
    /// Saves the sheet, then submits it: with auto import the import file is written (Submitted
    /// 2), otherwise the user saves the sheet as a PDF to send on by hand (Submitted 1).
    /// </summary>
    private void btnSubmit_Click(object sender, EventArgs e)
    {
        // 1 means manual and 2 automatic. The value is written to the sheet and to the Submitted
        // column only after the chosen path succeeds.
        int submitted = 1;
        if (CurrentProformaSheet.IsSubmitted != 0)
        {
            System.Windows.Forms.MessageBox.Show("This Proforma has already been submitted", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        btnSave_Click(sender, e);
        // A new sheet that failed a save check keeps PjsID 0; a save error hides the dialog.
        if (CurrentProformaSheet.PjsID == 0 || !this.Visible)
        {
            return;
        }
        if (cbAutoImport.Visible && cbAutoImport.Checked)
        {
            // Only a sheet that passed the distribution database checks is imported.
            if (WarningShown)
            {
                System.Windows.Forms.MessageBox.Show(lblWarning.Text + "\n\nPlease correct the sheet, or clear Auto Import to submit manually.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!TestIF())
            {
                return;
            }
            submitted = 2;
        }
        else if (!PreviewPJS(false))
        {
            return;
        }
        CurrentProformaSheet.IsSubmitted = submitted;
        // ODBC parameters are positional: the ? markers take the values in the order they are
        // added, and the names are ignored.
        OdbcCommand cmd = new OdbcCommand("UPDATE proforma_job SET Submitted = ? WHERE ID = ?", ProformaConnection);
        cmd.Parameters.AddWithValue("@Submitted", submitted);
        cmd.Parameters.AddWithValue("@ID", CurrentProformaSheet.PjsID);
        cmd.ExecuteNonQuery();
        // Rebuilt so that the submitted message shows and the fitted-items button hides.
        RefreshScheduleItems();
        cbAutoImport.Visible = false;
        btnPreview.Visible = false;
    }

    /// <summary>
    /// Opens the chosen sheet unless the change is programmatic. If the current sheet is unsaved,
    /// the user must answer Yes first.
    /// </summary>
    private void cbPJSheets_SelectedIndexChanged(object sender, EventArgs e)
    {
        if ((!CurrentProformaSheet.IsUnsaved && !IsSettingValues) || (!IsSettingValues && MessageBox.Show("Your Proforma has not been saved. Do you really want to open other Proforma?", "Product Selection Program", MessageBoxButtons.YesNoCancel) == DialogResult.Yes))
        {
            connectionMonitor.ClearDataBindings(this);
            CurrentProformaSheet = (ProformaJobSheet)cbPJSheets.SelectedItem;
            // Fan and silencer staging is emptied so that RefreshScheduleItems regathers it from
            // PJSheetID. SelectedEvaluations is left as it is.
            SelectedItems.Clear();
            RoundingHelper.Clear();
            BindProformaControls();
            RefreshScheduleItems();
            cbAutoImport.Visible = connectionMonitor.isDirty && CurrentProformaSheet.IsSubmitted == 0;
            btnPreview.Visible = CurrentProformaSheet.PjsID != 0 && CurrentProformaSheet.IsSubmitted == 0;
        }
    }

    /// <summary>
    /// Starts a fresh, unsaved sheet with default details. All three staging lists are emptied, and
    /// RefreshScheduleItems gathers nothing for PjsID 0, so the new sheet lists only the header
    /// until btnAdd_Click stages ancillaries.
    /// </summary>
    private void btnNew_Click(object sender, EventArgs e)
    {
        if (!CurrentProformaSheet.IsUnsaved || MessageBox.Show("Your Proforma has not been saved. Do you really want to create a new Proforma?", "Product Selection Program", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
        {
            // Keeps the combo reset below from running the selection handler.
            IsSettingValues = true;
            CurrentProformaSheet = CreateProformaSheet();
            CurrentProformaSheet.DespatchDate = GetDate();
            FillDefaultDetails();
            SelectedItems.Clear();
            RoundingHelper.Clear();
            SelectedEvaluations.Clear();
            cbAutoImport.Visible = connectionMonitor.isDirty && CurrentProformaSheet.IsSubmitted == 0;
            cbPJSheets.SelectedIndex = -1;
            cbPJSheets.SelectedText = string.Empty;
            IsSettingValues = false;
            WarningShown = false;
            BindProformaControls();
            RefreshScheduleItems();
        }
    }

    /// <summary>
    /// Fills the customer details from the last proforma sheet of the quote, or else from the quote's contractor.
    /// </summary>
    private void FillDefaultDetails()
    {
        // The last sheet's details take priority over the contractor's. Account is copied only
        // when the last sheet has one.
        if (m_Project.ProformaJobs != null && m_Project.ProformaJobs.Count > 0)
        {
            ProformaJobSheet lastSheet = (ProformaJobSheet)m_Project.ProformaJobs[m_Project.ProformaJobs.Count - 1];
            CurrentProformaSheet.DeliveryAddress = lastSheet.DeliveryAddress;
            CurrentProformaSheet.CustomerAddress = lastSheet.CustomerAddress;
            CurrentProformaSheet.Contact_Name = lastSheet.Contact_Name;
            CurrentProformaSheet.OrderNumber = lastSheet.OrderNumber;
            CurrentProformaSheet.Phone = lastSheet.Phone;
            CurrentProformaSheet.CustomerName = lastSheet.CustomerName;
            CurrentProformaSheet.DeliveryCharge = lastSheet.DeliveryCharge;
            if (!string.IsNullOrEmpty(lastSheet.Account))
            {
                CurrentProformaSheet.Account = lastSheet.Account;
            }
            CurrentProformaSheet.PaymentMethod = lastSheet.PaymentMethod;
            CurrentProformaSheet.PMethodAccount = lastSheet.PMethodAccount;
            CurrentProformaSheet.DChargeClient = lastSheet.DChargeClient;
            CurrentProformaSheet.DChargeMivatra = lastSheet.DChargeMivatra;
            CurrentProformaSheet.Special_Instructions = lastSheet.Special_Instructions;
        }
        else if (m_Project.PrimaryContractor != null)
        {
            var contractor = m_Project.PrimaryContractor;
            // Where_To_mail picks the customer address: 0 uses the contractor's delivery address
            // and 1 its customer address. Any other value leaves the address as it was.
            if (contractor.DeliveryAddress != null && contractor.Where_To_mail == 0)
            {
                CurrentProformaSheet.CustomerAddress = contractor.DeliveryAddress.LocalAddress;
            }
            else if (contractor.CustomerAddress != null && contractor.Where_To_mail == 1)
            {
                CurrentProformaSheet.CustomerAddress = contractor.CustomerAddress.LocalAddress;
            }
            if (contractor.DeliveryAddress != null)
            {
                CurrentProformaSheet.DeliveryAddress = contractor.DeliveryAddress.LocalAddress;
            }
            CurrentProformaSheet.Contact_Name = contractor.ContactPerson;
            CurrentProformaSheet.Phone = contractor.PhoneNumber;
            CurrentProformaSheet.Account = contractor.AccountNumber;
            // An empty account number is looked up by company name in the distribution database.
            // On failure it stays empty.
            if (string.IsNullOrEmpty(CurrentProformaSheet.Account))
            {
                CurrentProformaSheet.Account = GetCustomerAccount(contractor.Contractor);
            }
            CurrentProformaSheet.CustomerName = contractor.Contractor;
            // The purchase order number fills the order number only while it is still empty.
            if (string.IsNullOrEmpty(CurrentProformaSheet.OrderNumber) && !string.IsNullOrEmpty(m_Project.CustomerPurchaseOrderNumber))
            {
                CurrentProformaSheet.OrderNumber = m_Project.CustomerPurchaseOrderNumber;
            }
        }
    }

    /// <summary>
    /// Sum of Freight over all of the quote's sheets, or 0 when there are none. It includes the
    /// current sheet once that sheet has been saved and added to ProformaJobs.
    /// </summary>
    public double SumFreightCharges()
    {
        double totalFreight = 0;
        if (m_Project.ProformaJobs != null && m_Project.ProformaJobs.Count > 0)
        {
            for (int i = 0; i <= m_Project.ProformaJobs.Count - 1; i++)
            {
                totalFreight = totalFreight + ((ProformaJobSheet)m_Project.ProformaJobs[i]).Freight;
            }
        }
        return totalFreight;
    }

    /// <summary>
    /// Edits the comment column (index 3) of the first selected row and writes the new comment to
    /// the row's quote object, chosen by exact type. Only the project's unsaved flag changes here;
    /// the sheet is saved later through SavePJS, which reads the same column.
    /// </summary>
    private void AddComment_Click(System.Object sender, System.EventArgs e)
    {
        string commentValue = null;
        QuoteLine item;
        AncillarySelection ancillaryItem;
        QuoteItem partItem;
        FanSelectionLine priceItem;
        if (lvwScheduleItems.SelectedItems.Count > 0 && CurrentProformaSheet.IsSubmitted == 0)
        {
            if (string.IsNullOrEmpty(lvwScheduleItems.SelectedItems[0].SubItems[3].Text))
            { commentValue = string.Empty; }
            else
            { commentValue = lvwScheduleItems.SelectedItems[0].SubItems[3].Text; }
            // The current comment is passed in for editing, with 30 as the input box's limit
            // argument.
            if (MainForm.ShowInputBox("Selection Program", "Enter Comment:", ref commentValue, 30) == DialogResult.OK)
            {
                // The header row has no Tag, so its comment is never stored.
                if ((lvwScheduleItems.SelectedItems[0].Tag == null))
                {
                    return;
                }

                if (typeof(FanSelectionLine) == lvwScheduleItems.SelectedItems[0].Tag.GetType())
                {
                    priceItem = (FanSelectionLine)lvwScheduleItems.SelectedItems[0].Tag;
                    priceItem.PJSheetComment = commentValue;
                }
                else if (typeof(QuoteItem) == lvwScheduleItems.SelectedItems[0].Tag.GetType())
                {
                    partItem = (QuoteItem)lvwScheduleItems.SelectedItems[0].Tag;
                    partItem.PJSheetComment = commentValue;
                }
                else if (typeof(AncillarySelection) == lvwScheduleItems.SelectedItems[0].Tag.GetType())
                {
                    ancillaryItem = (AncillarySelection)lvwScheduleItems.SelectedItems[0].Tag;
                    ancillaryItem.PJSheetComment = commentValue;
                }
                else if (typeof(QuoteLine) == lvwScheduleItems.SelectedItems[0].Tag.GetType())
                {
                    item = (QuoteLine)lvwScheduleItems.SelectedItems[0].Tag;
                    item.PJSheetComment = commentValue;
                }
                // The row text is updated as well, because SavePJS copies comments from the list
                // rather than from the objects.
                lvwScheduleItems.SelectedItems[0].SubItems[3].Text = commentValue;
                m_Project.IsUnsaved = true;
            }
            else
            {
                if (CurrentProformaSheet.IsSubmitted != 0)
                    System.Windows.Forms.MessageBox.Show("This Proforma has already been submitted", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
    /// <summary>
    /// Takes the selected rows off the sheet. Each object's PJSheetID and comment are reset and its
    /// row and staging entry are removed. For a main line, the user may also drop its ancillaries.
    /// The list is then rebuilt and scrolled back.
    /// </summary>
    private void cmsRemove_Click(object sender, EventArgs e)
    {
        int CC;
        ArrayList TagList = null;
        int CP;
        int OC;
        int OC1;
        AncillarySelection Accessory;
        AncillarySelection Ancil;

        // Scroll position, kept to restore after the rebuild.
        int TopPosn = lvwScheduleItems.TopItem.Index;

        if (lvwScheduleItems.SelectedItems.Count > 0 && CurrentProformaSheet.IsSubmitted == 0)
        {
            // The tags are copied first because removing rows changes
            // lvwScheduleItems.SelectedItems, which would otherwise be walked while it changes.
            TagList = new System.Collections.ArrayList();
            for (CC = 0; CC <= lvwScheduleItems.SelectedItems.Count - 1; CC++)
            {
                if (lvwScheduleItems.SelectedItems[CC].Tag != null)
                {
                    TagList.Add(lvwScheduleItems.SelectedItems[CC].Tag);
                }
            }

            for (CC = 0; CC <= TagList.Count - 1; CC++)
            {
                if (typeof(FanSelectionLine) == TagList[CC].GetType())
                {
                    var pricehandle = (FanSelectionLine)TagList[CC];
                    // The search starts at 1, past the header row whose Tag is null.
                    for (CP = 1; CP <= lvwScheduleItems.Items.Count - 1; CP++)
                    {
                        if (typeof(FanSelectionLine) == lvwScheduleItems.Items[CP].Tag.GetType())
                        {
                            var linehandle = (FanSelectionLine)lvwScheduleItems.Items[CP].Tag;
                            if (pricehandle.Equals(linehandle))
                            {
                                // Resetting PJSheetID is required, because the rebuild regathers
                                // by PJSheetID and would otherwise put the line back.
                                linehandle.PJSheetID = 0;
                                linehandle.PJSheetComment = string.Empty;
                                lvwScheduleItems.Items.RemoveAt(CP);
                                SelectedItems.Remove(linehandle);
                                // Asked for each removed line that has any ancillaries. On Yes,
                                // each of its ancillaries that has a row loses its sheet ID,
                                // comment and additional information.
                                if (pricehandle.Selection.Ancillaries.Count > 0 && MessageBox.Show("Do you want to remove ancillaries of this item ?", "Product Selection Program", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                                {
                                    for (OC1 = 0; OC1 <= pricehandle.Selection.Ancillaries.Count - 1; OC1++)
                                    {
                                        Ancil = (AncillarySelection)pricehandle.Selection.Ancillaries[OC1];
                                        for (OC = 0; OC <= lvwScheduleItems.Items.Count - 1; OC++)
                                        {
                                            // This search starts at row 0, so the Tag is checked
                                            // for null before its type.
                                            if (lvwScheduleItems.Items[OC].Tag != null && typeof(AncillarySelection) == lvwScheduleItems.Items[OC].Tag.GetType())
                                            {
                                                Accessory = (AncillarySelection)lvwScheduleItems.Items[OC].Tag;
                                                if (Ancil.Equals(Accessory))
                                                {
                                                    lvwScheduleItems.Items.RemoveAt(OC);
                                                    SelectedItems.Remove(Accessory);
                                                    Accessory.PJSheetID = 0;
                                                    Accessory.PJSheetComment = string.Empty;
                                                    Accessory.AdditionalInformation = string.Empty;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (typeof(QuoteItem) == TagList[CC].GetType())
                {
                    var Parthandle = (QuoteItem)TagList[CC];
                    // Same as the fan branch, for silencer items and RoundingHelper.
                    for (CP = 1; CP <= lvwScheduleItems.Items.Count - 1; CP++)
                    {
                        if (typeof(QuoteItem) == lvwScheduleItems.Items[CP].Tag.GetType())
                        {
                            var parthandle = (QuoteItem)lvwScheduleItems.Items[CP].Tag;
                            if (Parthandle.Equals(parthandle))
                            {
                                parthandle.PJSheetID = 0;
                                parthandle.PJSheetComment = string.Empty;
                                lvwScheduleItems.Items.RemoveAt(CP);
                                RoundingHelper.Remove(parthandle);
                                if (Parthandle.Selection.Ancillaries.Count > 0 && MessageBox.Show("Do you want to remove ancillaries of this item ?", "Product Selection Program", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                                {
                                    for (OC1 = 0; OC1 <= Parthandle.Selection.Ancillaries.Count - 1; OC1++)
                                    {
                                        Ancil = (AncillarySelection)Parthandle.Selection.Ancillaries[OC1];
                                        for (OC = 0; OC <= lvwScheduleItems.Items.Count - 1; OC++)
                                        {
                                            if (lvwScheduleItems.Items[OC].Tag != null && typeof(AncillarySelection) == lvwScheduleItems.Items[OC].Tag.GetType())
                                            {
                                                Accessory = (AncillarySelection)lvwScheduleItems.Items[OC].Tag;
                                                if (Ancil.Equals(Accessory))
                                                {
                                                    lvwScheduleItems.Items.RemoveAt(OC);
                                                    RoundingHelper.Remove(Accessory);
                                                    Accessory.PJSheetID = 0;
                                                    Accessory.PJSheetComment = string.Empty;
                                                    Accessory.AdditionalInformation = string.Empty;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (typeof(AncillarySelection) == TagList[CC].GetType())
                {
                    Ancil = (AncillarySelection)TagList[CC];
                    for (CP = 1; CP <= lvwScheduleItems.Items.Count - 1; CP++)
                    {
                        if (typeof(AncillarySelection) == lvwScheduleItems.Items[CP].Tag.GetType())
                        {
                            Accessory = (AncillarySelection)lvwScheduleItems.Items[CP].Tag;
                            if (Ancil.Equals(Accessory))
                            {
                                Accessory.PJSheetID = 0;
                                Accessory.PJSheetComment = string.Empty;
                                lvwScheduleItems.Items.RemoveAt(CP);
                                // A lone ancillary is removed from whichever staging list holds
                                // it.
                                if (RoundingHelper.Contains(Accessory))
                                {
                                    RoundingHelper.Remove(Accessory);
                                }
                                else
                                {
                                    SelectedItems.Remove(Accessory);
                                }
                            }
                        }
                    }
                }
                else if (typeof(QuoteLine) == TagList[CC].GetType())
                {
                    var evalitem = (QuoteLine)TagList[CC];
                    for (CP = 1; CP <= lvwScheduleItems.Items.Count - 1; CP++)
                    {
                        if (typeof(QuoteLine) == lvwScheduleItems.Items[CP].Tag.GetType())
                        {
                            var evalHandle = (QuoteLine)lvwScheduleItems.Items[CP].Tag;
                            if (evalitem.Equals(evalHandle))
                            {
                                evalHandle.PJSheetID = 0;
                                evalHandle.PJSheetComment = string.Empty;
                                lvwScheduleItems.Items.RemoveAt(CP);
                                SelectedEvaluations.Remove(evalHandle);
                            }
                        }
                    }
                }
            }
            this.RefreshScheduleItems();

            // The old top index is restored only while it is still inside the shorter list.
            if (TopPosn < lvwScheduleItems.Items.Count)
            {
                lvwScheduleItems.TopItem = lvwScheduleItems.Items[TopPosn];
            }
        }
    }
    /// <summary>
    /// Updates the order value live as freight is typed: the total plus the freight, written
    /// without formatting, so 1200.00 and 50 give "1250".
    /// </summary>
    private void txtFreight_TextChanged(object sender, EventArgs e)
    {
        double dblfreight, dblBasePrice;
        dblfreight = NumberUtilities.ParseDouble(txtFreight.Text);
        dblBasePrice = NumberUtilities.ParseDouble(txtTotal.Text) + dblfreight;
        txtOrderValue.Text = dblBasePrice.ToString();
    }

    /// <summary>
    /// Adds the selected ancillaries of the checked categories to the current proforma sheet.
    /// Ancillaries already assigned to another proforma are only moved after confirmation.
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
        AncillarySelection barnie = null;
        AncillaryCategory category = null;
        FanSelectionLine priceItem = null;
        QuoteItem partItem = null;
        int OC;
        int OB;
        int CP;
        int CC;

        // Rebuilt from the ticked categories on each click.
        CheckedAncillaries.Clear();
        for (CC = 0; CC <= lstAncillaries.CheckedItems.Count - 1; CC++)
        {
            if (!CheckedAncillaries.Contains(lstAncillaries.CheckedItems[CC]))
            {
                CheckedAncillaries.Add(lstAncillaries.CheckedItems[CC]);
            }
        }
        // Only groups with Status 1 take ancillaries, and only while the sheet is unsubmitted.
        if (m_Project.Fans.Status == 1 && CurrentProformaSheet.IsSubmitted == 0)
        {
            for (CC = 0; CC <= CheckedAncillaries.Count - 1; CC++)
            {
                category = (AncillaryCategory)CheckedAncillaries[CC];
                for (CP = 0; CP <= m_Project.Fans.Parts.Count - 1; CP++)
                {
                    priceItem = (FanSelectionLine)m_Project.Fans.Parts[CP];
                    for (OB = 0; OB <= priceItem.Selection.Ancillaries.Count - 1; OB++)
                    {
                        barnie = (AncillarySelection)priceItem.Selection.Ancillaries[OB];
                        // An ancillary matches when its range's category code equals the ticked
                        // category's code. Ones already staged are skipped, so a second click adds
                        // no duplicates.
                        if (barnie.ParentRange.AncilCategory == category.CategoryCode && SelectedItems.Contains(barnie) == false)
                        {
                            // The prompt appears only for ticked ancillaries that are on some
                            // sheet. Yes clears their sheet ID and comment and stages them here.
                            // Unticked ancillaries are never staged.
                            if (barnie.PJSheetID != 0 && barnie.Selected == true && MessageBox.Show(barnie.ParentRange.Description + " of " + priceItem.ProductCode + " has already been assigned to a Proforma, Do you want to reassign?", "Product Selection Program", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                            {
                                barnie.PJSheetID = 0;
                                barnie.PJSheetComment = string.Empty;
                                SelectedItems.Add(barnie);
                            }
                            else if (barnie.Selected == true && barnie.PJSheetID == 0)
                            {
                                SelectedItems.Add(barnie);
                            }
                        }
                    }
                }
            }
        }

        if (m_Project.Silencers.Status == 1 && CurrentProformaSheet.IsSubmitted == 0)
        {
            for (OC = 0; OC <= CheckedAncillaries.Count - 1; OC++)
            {
                category = (AncillaryCategory)CheckedAncillaries[OC];
                for (CP = 0; CP <= m_Project.Silencers.Parts.Count - 1; CP++)
                {
                    partItem = (QuoteItem)m_Project.Silencers.Parts[CP];
                    for (OB = 0; OB <= partItem.Selection.Ancillaries.Count - 1; OB++)
                    {
                        barnie = (AncillarySelection)partItem.Selection.Ancillaries[OB];
                        if (barnie.ParentRange.AncilCategory == category.CategoryCode && RoundingHelper.Contains(barnie) == false)
                        {
                            if (barnie.PJSheetID != 0 && barnie.Selected == true && MessageBox.Show(barnie.ParentRange.Description + " of " + partItem.ProductCode + " has already been assigned to a Proforma, Do you want to reassign?", "Product Selection Program", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
                            {
                                barnie.PJSheetID = 0;
                                barnie.PJSheetComment = string.Empty;
                                RoundingHelper.Add(barnie);
                            }
                            else if (barnie.Selected == true && barnie.PJSheetID == 0)
                            {
                                RoundingHelper.Add(barnie);
                            }
                        }
                    }
                }
            }
        }
        // The rebuild shows a newly staged ancillary only when its parent is found among the
        // group's lines.
        RefreshScheduleItems();
    }
    private void btnPreview_Click(object sender, EventArgs e)
    {
        PreviewPJS(true);
    }

    /// <summary>
    /// Draws the sheet as a PDF and opens it. A preview carries a watermark and goes to the
    /// temporary folder; the sheet for a manual submission goes to a file the user picks. False
    /// when no file was written.
    /// </summary>
    private bool PreviewPJS(bool preview)
    {
        // The default name is "Proforma <quote number>-<sheet id>.pdf" in the temporary folder.
        // For a manual submission it is only the suggested file name.
        string fileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Proforma " + m_Project.QuoteNumber + "-" + CurrentProformaSheet.PjsID + ".pdf");
        if (!preview)
        {
            saveFilename.FileName = System.IO.Path.GetFileName(fileName);
            if (saveFilename.ShowDialog(this) != DialogResult.OK)
            {
                return false;
            }
            fileName = saveFilename.FileName;
        }
        // A first drawing counts the pages, so that each page header can print PAGE n OF m.
        PdfDocument pageCounter = new PdfDocument();
        // SmallTextSize carries the font size chosen during the rebuilds so far.
        CurrentProformaSheet.DrawItems(pageCounter, SmallTextSize, preview);
        PdfDocument pdf = new PdfDocument();
        pdf.b = pageCounter.si;
        CurrentProformaSheet.DrawItems(pdf, SmallTextSize, preview);
        if (!pdf.SaveToFile(fileName))
        {
            System.Windows.Forms.MessageBox.Show("Could not write " + fileName + ". It may be open in another program.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
        try
        {
            // Opens the file with the system's handler for .pdf files.
            System.Diagnostics.Process.Start(fileName);
        }
        catch (Exception)
        {
            // Where no program opens PDF files the file is only named.
            System.Windows.Forms.MessageBox.Show("The Proforma Job Sheet was saved as " + fileName, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        return true;
    }

    /// <summary>
    /// Today's date with a zero time, used as the default despatch date.
    /// </summary>
    private DateTime GetDate()
    {
        DateTime functionReturnValue;

        DateTime DefaultDate = System.DateTime.Today;

        functionReturnValue = DefaultDate;
        return functionReturnValue;
    }

    /// <summary>
    /// Scales every descendant of controlName by the given factors, moving and resizing each one,
    /// with grandchildren done before their parent. The results are truncated to int, so a control
    /// at Left 100 with a factor of 1.23 lands at 123, and repeated resizes can drift.
    /// </summary>
    private void Rescale_Form(Control controlName, float intWidth, float intHeight)
    {
        Control NextControl;
        System.Collections.IEnumerator GetNextControl = default(System.Collections.IEnumerator);
        NextControl = null;
        this.SuspendLayout();

        GetNextControl = controlName.Controls.GetEnumerator();
        while (GetNextControl.MoveNext())
        {
            NextControl = (Control)GetNextControl.Current;
            if (NextControl.Controls.Count != 0)
            {
                // check to see if control has child controls
                this.Rescale_Form(NextControl, intWidth, intHeight);
            }
            // reposition control
            NextControl.Left = (int)((float)NextControl.Left * intWidth);
            NextControl.Top = (int)((float)NextControl.Top * intHeight);
            // resize control
            NextControl.Width = (int)((float)NextControl.Width * intWidth);
            NextControl.Height = (int)((float)NextControl.Height * intHeight);
        }

        this.ResumeLayout();
    }

    /// <summary>
    /// Stamps every listed object with the current PjsID, copies the comment column into
    /// PJSheetComment and clears RaiseOnNew. It must run after the sheet has its ID. Row 0 is the
    /// header and is skipped.
    /// </summary>
    private void SavePJS()
    {
        if (this.lvwScheduleItems.Items.Count > 1)
        {
            for (var CC = 1; CC <= this.lvwScheduleItems.Items.Count - 1; CC++)
            {
                if (typeof(FanSelectionLine) == this.lvwScheduleItems.Items[CC].Tag.GetType())
                {
                    var part = (FanSelectionLine)this.lvwScheduleItems.Items[CC].Tag;
                    part.PJSheetID = CurrentProformaSheet.PjsID;
                    part.PJSheetComment = string.IsNullOrEmpty(this.lvwScheduleItems.Items[CC].SubItems[3].Text) ? string.Empty : this.lvwScheduleItems.Items[CC].SubItems[3].Text;
                    part.RaiseOnNew = false;
                }
                else if (typeof(QuoteItem) == this.lvwScheduleItems.Items[CC].Tag.GetType())
                {
                    var A_Part = (QuoteItem)this.lvwScheduleItems.Items[CC].Tag;
                    A_Part.PJSheetID = this.CurrentProformaSheet.PjsID;
                    A_Part.PJSheetComment = string.IsNullOrEmpty(this.lvwScheduleItems.Items[CC].SubItems[3].Text) ? string.Empty : this.lvwScheduleItems.Items[CC].SubItems[3].Text;
                    A_Part.RaiseOnNew = false;
                }
                else if (typeof(AncillarySelection) == this.lvwScheduleItems.Items[CC].Tag.GetType())
                {
                    var accessory = (AncillarySelection)this.lvwScheduleItems.Items[CC].Tag;
                    accessory.PJSheetID = this.CurrentProformaSheet.PjsID;
                    accessory.PJSheetComment = string.IsNullOrEmpty(this.lvwScheduleItems.Items[CC].SubItems[3].Text) ? string.Empty : this.lvwScheduleItems.Items[CC].SubItems[3].Text;
                    accessory.RaiseOnNew = false;
                }
                else if (typeof(QuoteLine) == this.lvwScheduleItems.Items[CC].Tag.GetType())
                {
                    var item = (QuoteLine)this.lvwScheduleItems.Items[CC].Tag;
                    item.PJSheetID = this.CurrentProformaSheet.PjsID;
                    item.PJSheetComment = string.IsNullOrEmpty(this.lvwScheduleItems.Items[CC].SubItems[3].Text) ? string.Empty : this.lvwScheduleItems.Items[CC].SubItems[3].Text;
                    item.RaiseOnNew = false;
                }
            }

            // The project is marked unsaved, since its items changed.
            m_Project.IsUnsaved = true;
        }
    }

    /// <summary>
    /// Sets to Yes every listed ancillary whose range has a yes/no field (type 0) named exactly
    /// "Fitted", which stores the field name as its additional information. The list is rebuilt
    /// only if something changed.
    /// </summary>
    private void btnMarkFittedItems_Click(System.Object sender, System.EventArgs e)
    {
        int CC;
        AncillarySelection Accessory = null;
        if (MessageBox.Show("Do you want to mark all fit-able ancillaries as fitted?", "Product Selection Program", MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
            bool Changed = false;
            for (CC = 1; CC <= this.lvwScheduleItems.Items.Count - 1; CC++)
            {
                if (typeof(AncillarySelection) == this.lvwScheduleItems.Items[CC].Tag.GetType())
                {
                    Accessory = (AncillarySelection)this.lvwScheduleItems.Items[CC].Tag;
                    if (Accessory.ParentRange.AdditionalInfoFieldType == 0 && Accessory.ParentRange.AdditionalInfoField == "Fitted")
                    {
                        AddUpdatePJSAncillaryAdditionalInformation(Accessory, true, null);
                        Changed = true;
                    }
                }
            }
            if (Changed == true)
            { RefreshScheduleItems(); }
        }
    }

    /// <summary>
    /// Takes a snapshot of the text and caret on the first key down of an edit. CaretPosition 0
    /// means no snapshot is pending, so with the caret at the very start a new snapshot is taken on
    /// each key.
    /// </summary>
    private void txtDeliveryAddress_KeyDown(object sender, KeyEventArgs e)
    {
        if (CaretPosition == 0)
        {
            CaretPosition = this.txtDeliveryAddress.SelectionStart;
            LastValidText = this.txtDeliveryAddress.Text;
        }
    }

    /// <summary>
    /// After each key, checks every line of the delivery address. A line longer than 25 characters
    /// rolls the box back to the snapshot, so typing a 26th character on a line restores the text
    /// from before that key. Return and Backspace never roll the box back.
    /// </summary>
    private void txtDeliveryAddress_KeyUp(object sender, KeyEventArgs e)
    {
        int i, scrptr;
        string[] lineData = null;
        char[] delimiters;
        delimiters = "\n".ToCharArray();
        lineData = this.txtDeliveryAddress.Text.Split(delimiters);
        for (i = 0; i < lineData.Length; i++)
        {
            scrptr = lineData[i].Length;

            if (scrptr > 0)
            {
                // Lines are split on \n alone, so a line ending in \r (13) has that character left
                // uncounted.
                if (lineData[i].ToCharArray()[scrptr - 1] == 13)
                { scrptr = scrptr - 1; }
                if (scrptr > 25 && e.KeyCode != Keys.Return && e.KeyCode != Keys.Back)
                {
                    this.txtDeliveryAddress.Text = this.LastValidText;
                    this.txtDeliveryAddress.SelectionStart = this.CaretPosition;
                    CaretPosition = 0;
                    return;
                }
            }
        }
        // A valid text becomes the new snapshot, and the pending flag is cleared.
        LastValidText = this.txtDeliveryAddress.Text;
        CaretPosition = 0;
    }

    /// <summary>
    /// The same snapshot as for the delivery address, sharing CaretPosition and LastValidText with
    /// it.
    /// </summary>
    private void txtNotes_KeyDown(object sender, KeyEventArgs e)
    {
        if (CaretPosition == 0)
        {
            CaretPosition = this.txtNotes.SelectionStart;
            LastValidText = this.txtNotes.Text;
        }
    }

    /// <summary>
    /// The same rule as for the delivery address, with a limit of 29 characters per line.
    /// </summary>
    private void txtNotes_KeyUp(object sender, KeyEventArgs e)
    {
        int i, scrptr;
        string[] lineData = null;
        char[] delimiters;
        delimiters = "\n".ToCharArray();
        lineData = this.txtNotes.Text.Split(delimiters);
        for (i = 0; i < lineData.Length; i++)
        {
            scrptr = lineData[i].Length;

            if (scrptr > 0)
            {
                if (lineData[i].ToCharArray()[scrptr - 1] == 13)
                { scrptr = scrptr - 1; }
                if (scrptr > 29 && e.KeyCode != Keys.Return && e.KeyCode != Keys.Back)
                {
                    this.txtNotes.Text = this.LastValidText;
                    this.txtNotes.SelectionStart = this.CaretPosition;
                    CaretPosition = 0;
                    return;
                }
            }
        }
        LastValidText = this.txtNotes.Text;
        CaretPosition = 0;
    }

    /// <summary>
    /// A right click replaces the box's menu with contextMenuStrip1, to which InitializeComponent
    /// adds no items. The mouse-down, mouse-up and click handlers all do this, so the strip is in
    /// place whichever event comes first.
    /// </summary>
    private void txtNotes_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            txtNotes.ContextMenuStrip = contextMenuStrip1;
        }
    }

    private void txtNotes_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            txtNotes.ContextMenuStrip = contextMenuStrip1;
        }
    }

    private void txtNotes_MouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            txtNotes.ContextMenuStrip = contextMenuStrip1;
        }
    }

    /// <summary>
    /// The same menu swap as for txtNotes.
    /// </summary>
    private void txtDeliveryAddress_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            this.txtDeliveryAddress.ContextMenuStrip = contextMenuStrip1;
        }
    }

    private void txtDeliveryAddress_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            this.txtDeliveryAddress.ContextMenuStrip = contextMenuStrip1;
        }
    }

    private void txtDeliveryAddress_MouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            this.txtDeliveryAddress.ContextMenuStrip = contextMenuStrip1;
        }
    }

    /// <summary>
    /// The same menu swap, for the customer address.
    /// </summary>
    private void txtCsutomerAddress_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            this.txtCustomerAddress.ContextMenuStrip = contextMenuStrip1;
        }
    }

    private void txtCsutomerAddress_MouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            this.txtCustomerAddress.ContextMenuStrip = contextMenuStrip1;
        }
    }

    private void txtCsutomerAddress_MouseUp(object sender, MouseEventArgs e)
    {
        if (e.Button == System.Windows.Forms.MouseButtons.Right)
        {
            this.txtCustomerAddress.ContextMenuStrip = contextMenuStrip1;
        }
    }

    /// <summary>
    /// Component categories first, then fan categories. The entries are AncillaryCategory objects,
    /// which btnAdd_Click casts back.
    /// </summary>
    private void LoadAncillaryCategories()
    {
        lstAncillaries.Items.Clear();
        lstAncillaries.Items.AddRange(AncillaryCatalog.GetCategories(AncillaryCategory.CategoryGroup.Component));
        lstAncillaries.Items.AddRange(AncillaryCatalog.GetCategories(AncillaryCategory.CategoryGroup.Fan));
    }

    /// <summary>
    /// Writes the proforma file for automatic import and controls the auto-import check box.
    /// Returns true when the file was written.
    /// </summary>
    private bool TestIF()
    {
        string andValue = null;
        bool importFailed = false;
        CurrentProformaSheet.LastError = string.Empty;
        try
        {
            // The owner's freight code is used when it is set. When there is freight to charge and
            // no code, the user is asked, and a cancelled box leaves the code empty.
            CurrentProformaSheet.FreightCode = connectionMonitor.freightSetting;
            if (CurrentProformaSheet.Freight > 0 && connectionMonitor.freightSetting.Length == 0)
            {
                string freightReply = null;
                if (MainForm.ShowInputBox("Selection Program", "Enter a Freight Code(Vic=1,NSW=2,SA=3,Export= 4)", ref freightReply, 5) == DialogResult.OK)
                {
                    CurrentProformaSheet.FreightCode = freightReply;
                }
            }
            // maxRecords comes from the owner and is passed through to the file writer.
            if (CurrentProformaSheet.SaveProformaFile(connectionMonitor.maxRecords) == false)
            {
                importFailed = true;
            }
            else
                importFailed = false;
            if (importFailed == true)
            {
                cbAutoImport.Checked = false;

                andValue = "Auto import was not successful. Please submit manually.";

                if (!string.IsNullOrEmpty(CurrentProformaSheet.LastError))
                {
                    andValue = "Auto import was not successful - " + CurrentProformaSheet.LastError + ". ";
                    // A name clash with a queued file keeps Auto Import ticked, so the user can
                    // retry once the queue is cleared. Any other failure leaves it unticked.
                    if (CurrentProformaSheet.LastError.Equals("There is already a proforma file with this name"))
                    {
                        andValue = andValue + "Please ask customer service to clear the queue, and then re-try.";
                        cbAutoImport.Checked = true;
                    }
                    else
                    {
                        andValue = andValue + "Please submit manually.";
                    }
                }
                System.Windows.Forms.MessageBox.Show(andValue, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        catch (Exception T1)
        {
            // Any exception counts as a failed import and unticks Auto Import.
            importFailed = true;
            cbAutoImport.Checked = false;
            System.Windows.Forms.MessageBox.Show("Auto import was not successful. Please submit manually. (" + T1.Message + ")", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        return !importFailed;
    }

    /// <summary>
    /// Looks up the account ID for a company name, upper-cased, in the customer cache of the
    /// distribution database. If several rows match, the last one read wins. No connection, or any
    /// error, gives an empty string.
    /// </summary>
    private string GetCustomerAccount(string company)
    {
        System.Data.Odbc.OdbcDataReader rs;
        System.Data.Odbc.OdbcCommand cmd;
        string AccountValue = string.Empty;
        try
        {
            if (this.IsConnectedToDistrib() == true)
            {
                cmd = new System.Data.Odbc.OdbcCommand("SELECT CustomerID FROM distrib_cache.Customer WHERE CustomerName=?", this.DistribConnection);
                cmd.Parameters.AddWithValue("@CustomerName", company.ToUpper());
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    AccountValue = rs[0].ToString();
                }
                rs.Close();
            }
            else
            {
                AccountValue = string.Empty;
            }
        }
        catch (Exception)
        {
            AccountValue = string.Empty;
        }
        return AccountValue;
    }

    /// <summary>
    /// Runs the checks in order: customer, order number, job number, sales person, then every row's
    /// product code. Each check runs only while no earlier one has raised lblWarning. WarningShown
    /// mirrors the warning so that btnSubmit_Click can refuse auto import. Any exception just
    /// unticks Auto Import.
    /// </summary>
    private void ValidateProformaSheet()
    {
        System.Data.Odbc.OdbcConnection conn = null;
        System.Data.Odbc.OdbcDataReader rs;
        System.Data.Odbc.OdbcCommand cmd;
        System.Windows.Forms.ListViewItem itemHandle;
        string productcode;
        try
        {
            this.WarningShown = false;
            if (IsConnectedToDistrib() == true)
            {
                conn = DistribConnection;
            }
            else
            {
                // Without the database the warning is raised and validation stops.
                this.lblWarning.Text = "Could not connect to the Distrib/Ausvantage,Please Submit Manually";
                this.lblWarning.Visible = true;
                this.WarningShown = this.lblWarning.Visible;
                return;
            }

            lblWarning.Visible = !CurrentProformaSheet.ValidateCustomer(conn);
            lblWarning.Text = CurrentProformaSheet.LastError;
            // The name found for the account is shown in lblAccountName, which is hidden when the
            // name is empty.
            lblAccountName.Text = CurrentProformaSheet.CustomerNameFromDistrib;
            lblAccountName.Visible = lblAccountName.Text.Length > 0;
            this.WarningShown = this.lblWarning.Visible;
            // If the sheet's Account no longer matches the text box after the check, the box is
            // updated from the sheet.
            if (CurrentProformaSheet.Account != txtAccount.Text)
            {
                txtAccount.Text = CurrentProformaSheet.Account;
            }
            if (lblWarning.Visible == false && string.IsNullOrEmpty(CurrentProformaSheet.OrderNumber) == false)
            {
                lblWarning.Visible = !CurrentProformaSheet.ValidateOrderNumber();
                lblWarning.Text = CurrentProformaSheet.LastError;
                WarningShown = lblWarning.Visible;
            }
            if (lblWarning.Visible == false && string.IsNullOrEmpty(CurrentProformaSheet.JobNo) == false)
            {
                // A true result from JobNumberExists raises the warning.
                lblWarning.Visible = CurrentProformaSheet.JobNumberExists(conn);
                lblWarning.Text = CurrentProformaSheet.LastError;
                WarningShown = lblWarning.Visible;
            }

            if (lblWarning.Visible == false && string.IsNullOrEmpty(m_Project.SalesPerson) == false)
            {
                lblWarning.Visible = !CurrentProformaSheet.LoadSalesPerson(ProformaConnection, conn);
                lblWarning.Text = CurrentProformaSheet.LastError;
                WarningShown = lblWarning.Visible;
            }

            if (lblWarning.Visible == false)
            {
                // Each row except the header is looked up by its trimmed, upper-cased code, using
                // a case-sensitive BINARY match, so only stored codes in upper case can match. An
                // unknown code greys its row and raises the warning, and the loop goes on so that
                // every unknown code is marked.
                for (int CC = 1; CC <= lvwScheduleItems.Items.Count - 1; CC++)
                {
                    itemHandle = lvwScheduleItems.Items[CC];
                    productcode = itemHandle.SubItems[0].Text.TrimEnd();
                    cmd = new System.Data.Odbc.OdbcCommand("SELECT * FROM distrib_cache.stockitem WHERE BINARY ProductCode=?", conn);
                    cmd.Parameters.AddWithValue("@ProductCode", productcode.ToUpper());
                    rs = cmd.ExecuteReader();
                    if (!rs.HasRows)
                    {
                        this.lvwScheduleItems.Items[CC].BackColor = Color.Gray;
                        this.lblWarning.Visible = true;
                        lblWarning.Text = "Some of the product codes do not exist in the Distrib";
                        WarningShown = true;
                    }
                    rs.Close();
                }
            }
        }
        catch (Exception)
        {
            cbAutoImport.Checked = false;
        }
    }

    /// <summary>
    /// Creates the connection from the distribDatabase connection string on first use, and reopens
    /// it when it is not open. Any failure, a missing connection string included, returns false.
    /// </summary>
    private bool IsConnectedToDistrib()
    {
        bool functionReturnValue = false;
        try
        {
            if (this.DistribConnection == null)
            {
                this.DistribConnection = new System.Data.Odbc.OdbcConnection(ConfigurationManager.ConnectionStrings["distribDatabase"].ConnectionString);
                this.DistribConnection.Open();
            }
            else if (this.DistribConnection != null && this.DistribConnection.State != ConnectionState.Open)
            {
                this.DistribConnection.Open();
            }
        }
        catch (Exception)
        {
            functionReturnValue = false;
            return functionReturnValue;
        }

        functionReturnValue = true;

        return functionReturnValue;
    }

    /// <summary>
    /// Closes the shared connection if it is open. IsConnectedToDistrib reopens it on demand.
    /// </summary>
    private void ClosedistribConn()
    {
        if (this.DistribConnection != null && this.DistribConnection.State == ConnectionState.Open)
        {
            this.DistribConnection.Close();
        }
    }

    /// <summary>
    /// Also fires for a plain move, in which case both scale factors come out as 1.
    /// </summary>
    private void Form_ResizeBegin(object sender, EventArgs e)
    {
        SavedLeft = this.Left;
        SavedTop = this.Top;
        OriginalHeight = this.Height;
        OriginalWidth = this.Width;
    }

    private void Form_ResizeEnd(object sender, EventArgs e)
    {
        // Only a width-only resize rescales: the controls and the list columns are stretched by
        // the width ratio, while HeightScale is then 1. Any change in height turns on scrolling
        // instead. For example, going from 813 to 976 pixels wide gives about 1.2, and a 112-pixel
        // column becomes 134.
        if (OriginalHeight == this.Height)
        {
            WidthScale = (float)this.Width / (float)OriginalWidth;
            HeightScale = (float)this.Height / (float)OriginalHeight;
            Rescale_Form(this, WidthScale, HeightScale);
            for (int CC = 0; CC <= lvwScheduleItems.Columns.Count - 1; CC++)
            {
                // Convert.ToInt32 rounds to the nearest integer, unlike the truncation in
                // Rescale_Form.
                lvwScheduleItems.Columns[CC].Width = Convert.ToInt32((float)(WidthScale * (float)lvwScheduleItems.Columns[CC].Width));
            }
            this.Refresh();
        }
        else
        {
            this.AutoScroll = true;
        }
    }

    /// <summary>
    /// Inserts a new sheet after checking its required fields, or updates a saved, unsubmitted one;
    /// a submitted sheet is left untouched. On any exception the form is hidden after a message,
    /// whose wording depends on whether the owner can reopen its connections.
    /// </summary>
    private void SaveProformaSheet()
    {
        try
        {
            // New sheet. Each failed check shows a message and returns with PjsID still 0, which
            // btnSubmit_Click tests.
            if (CurrentProformaSheet.PjsID == 0)
            {
                if (string.IsNullOrEmpty(txtOrderNo.Text))
                {
                    System.Windows.Forms.MessageBox.Show("Please enter an order number", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Payment method
                if (radCash.Checked == false && radAccount.Checked == false)
                {
                    System.Windows.Forms.MessageBox.Show("You need to select a payment type", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (string.IsNullOrEmpty(txtCustomerAddress.Text))
                {
                    System.Windows.Forms.MessageBox.Show("Customer Address too short", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (string.IsNullOrEmpty(txtDeliveryAddress.Text))
                {
                    System.Windows.Forms.MessageBox.Show("Delivery Address too short", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (cbDeliveryInstructions.SelectedIndex < 0)
                {
                    System.Windows.Forms.MessageBox.Show("No delivery instructions selected", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (string.IsNullOrEmpty(txtPhone.Text))
                {
                    System.Windows.Forms.MessageBox.Show("Phone number too short", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                if (string.IsNullOrEmpty(txtContactName.Text))
                {
                    System.Windows.Forms.MessageBox.Show("Contact name too short", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Delivery charge
                if (radClient.Checked == false && radMivatra.Checked == false)
                {
                    System.Windows.Forms.MessageBox.Show("You need to select a delivery Charge", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Delivery instructions of "Free Into Store" cannot be charged to the client.
                if (cbDeliveryInstructions.Text == "Free Into Store" && radClient.Checked == true)
                {
                    System.Windows.Forms.MessageBox.Show("You can't charge client for the selected Delivery Instructions/Methods", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                CurrentProformaSheet.DeliveryCharge = (radClient.Checked == true ? 0 : 1);
                // The second assignment wins, so DeliveryCharge is 1 when Mivatra is checked and
                // 0 otherwise.
                CurrentProformaSheet.DeliveryCharge = (radMivatra.Checked == true ? 1 : 0);
                //Payment Method
                CurrentProformaSheet.PaymentMethod = (radCash.Checked == true ? 0 : 1);
                // As with DeliveryCharge, the second line decides: PaymentMethod is 1 when Account
                // is checked and 0 otherwise.
                CurrentProformaSheet.PaymentMethod = (radAccount.Checked == true ? 1 : 0);

                connectionMonitor.ShowProgress();
                Hashtable ProformaSheetParameters = CurrentProformaSheet.ToHashtable();
                OdbcCommand cmd = new OdbcCommand(DataUtilities.BuildSqlStatement(ProformaSheetParameters, "proforma_job", ""), ProformaConnection);
                cmd.ExecuteNonQuery();
                // The row ID is read back on the same connection right after the insert. SavePJS
                // needs it to stamp the items.
                CurrentProformaSheet.PjsID = DataUtilities.GetLastInsertId(ProformaConnection);
                // Once in ProformaJobs, the sheet's freight counts in SumFreightCharges and
                // LoadProformaSheets lists it last.
                m_Project.ProformaJobs.Add(CurrentProformaSheet);
                // Cleared before SaveScheduleAndRefresh, whose combo reselection may reach the
                // selection handler that checks this flag.
                CurrentProformaSheet.IsUnsaved = false;
                m_Project.IsProbabilitySet = true;
                SavePJS();
                SaveScheduleAndRefresh();
                m_Project.IsUnsaved = false;
                connectionMonitor.CloseProgress();
            }
            else if (CurrentProformaSheet.PjsID != 0 && CurrentProformaSheet.IsSubmitted == 0)
            {
                CurrentProformaSheet.DeliveryCharge = (radClient.Checked == true ? 0 : 1);
                CurrentProformaSheet.DeliveryCharge = (radMivatra.Checked == true ? 1 : 0);
                //Payment Method
                CurrentProformaSheet.PaymentMethod = (radCash.Checked == true ? 0 : 1);
                CurrentProformaSheet.PaymentMethod = (radAccount.Checked == true ? 1 : 0);
                connectionMonitor.ShowProgress();
                Hashtable ProformaSheetParameters = CurrentProformaSheet.ToHashtable();
                // A saved sheet skips the required-field checks and is updated by its ID.
                OdbcCommand cmd = new OdbcCommand(DataUtilities.BuildSqlStatement(ProformaSheetParameters, "proforma_job", "ID = " + CurrentProformaSheet.PjsID), ProformaConnection);
                cmd.ExecuteNonQuery();
                CurrentProformaSheet.IsUnsaved = false;
                SavePJS();
                m_Project.IsProbabilitySet = true;
                SaveScheduleAndRefresh();
                connectionMonitor.CloseProgress();
            }
        }
        catch (Exception ex)
        {
            // Failures are sorted by the owner's connection state. Every path hides the form,
            // which btnSubmit_Click detects through Visible.
            if (this.connectionMonitor.IsConnectionOpen() == false)
            {
                if (this.connectionMonitor.OpenConnections() == true)
                {
                    System.Windows.Forms.MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Hide();
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    this.Hide();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("A problem occured while saving proforma details. Contact support if this reoccurs.\n\n" + ex.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.Hide();
            }
        }
    }
    /// <summary>
    /// Opens the right-click menu for unsubmitted rows that have a Tag. The additional-information
    /// entry appears only for an ancillary whose range defines a field, and its caption uses the
    /// field's name. The menu opens at the cursor.
    /// </summary>
    private void lvwScheduleItems_MouseClick(System.Object sender, MouseEventArgs e)
    {
        AncillarySelection item = null;
        if (e.Button == System.Windows.Forms.MouseButtons.Right && lvwScheduleItems.SelectedItems.Count > 0 && CurrentProformaSheet.IsSubmitted == 0 && lvwScheduleItems.SelectedItems[0].Tag != null)
        {
            if (typeof(AncillarySelection) == lvwScheduleItems.SelectedItems[0].Tag.GetType())
            {
                item = lvwScheduleItems.SelectedItems[0].Tag as AncillarySelection;
                if (string.IsNullOrEmpty(item.ParentRange.AdditionalInfoField) == false)
                {
                    logTypecontextMenuStrip.Items["cmsAddAdditionalInformation"].Visible = true;
                    logTypecontextMenuStrip.Items["cmsAddAdditionalInformation"].Text = "Set " + item.ParentRange.AdditionalInfoField;
                }
                else
                {
                    logTypecontextMenuStrip.Items["cmsAddAdditionalInformation"].Visible = false;
                }
            }
            else
            {
                logTypecontextMenuStrip.Items["cmsAddAdditionalInformation"].Visible = false;
            }
            Point ap;
            ap = System.Windows.Forms.Cursor.Position;
            logTypecontextMenuStrip.Show(ap);
        }
    }

    /// <summary>
    /// Sets the additional information of an ancillary: with no text the field name or "-" from the yes/no value,
    /// otherwise the field name followed by the text.
    /// </summary>
    private void AddUpdatePJSAncillaryAdditionalInformation(AncillarySelection ancillary, bool addAddition, string addInfo)
    {
        // With field "Fitted" and addInfo null, the result is "Fitted" for true and "-" for false.
        // With field "Size" and addInfo "M", it is "Size: M". An empty addInfo clears the value,
        // which the next rebuild marks red for a type 1 field.
        if (addInfo == null)
        {
            if (addAddition == true)
            {
                ancillary.AdditionalInformation = ancillary.ParentRange.AdditionalInfoField;
            }
            else
            {
                ancillary.AdditionalInformation = "-";
            }
        }
        else
        {
            if (!string.IsNullOrEmpty(addInfo))
            {
                ancillary.AdditionalInformation = ancillary.ParentRange.AdditionalInfoField + ": " + addInfo;
            }
            else
            {
                ancillary.AdditionalInformation = string.Empty;
            }
        }
    }

    /// <summary>
    /// A warehouse chosen by the user sets both the name and the import path. Programmatic
    /// selections are ignored, because BindProformaControls sets these itself.
    /// </summary>
    private void cbWareHouses_SelectedIndexChanged(System.Object sender, EventArgs e)
    {
        if (cbWareHouses.SelectedItem != null && IsSettingValues == false)
        {
            CurrentProformaSheet.WareHouse = (cbWareHouses.SelectedItem as ConfigItem).propertyItemName;
            CurrentProformaSheet.ImportPath = (cbWareHouses.SelectedItem as ConfigItem).propertyItemValue;
        }
    }

    /// <summary>
    /// Edits the additional information of the first selected ancillary. The stored value is split
    /// at ':', and the part after the first colon is offered for editing, so "Colour: Red" offers
    /// "Red". Text fields (type 1 and above) use an input box. Yes/no fields (type 0) use a yes/no
    /// dialog whose default is Yes unless the stored value is "-".
    /// </summary>
    private void AdditionalInformation_Click(System.Object sender, EventArgs e)
    {
        AncillarySelection item = null;
        bool defaultValue;
        string strAdditionalInfo = null;
        if (lvwScheduleItems.SelectedItems.Count > 0 && CurrentProformaSheet.IsSubmitted == 0)
        {
            int TopPosn = lvwScheduleItems.TopItem.Index;
            defaultValue = false;
            if (lvwScheduleItems.SelectedItems[0].Tag != null && typeof(AncillarySelection) == lvwScheduleItems.SelectedItems[0].Tag.GetType())
            {
                item = (AncillarySelection)lvwScheduleItems.SelectedItems[0].Tag;
                char[] array = new char[1] { ':' };
                if (!string.IsNullOrEmpty(item.AdditionalInformation))
                {
                    if (item.AdditionalInformation.Contains(":"))
                    {
                        strAdditionalInfo = item.AdditionalInformation.Split(array)[1].TrimStart();
                    }
                    // An empty stored value falls back to the range's default below.
                    defaultValue = ((item.AdditionalInformation == "-") ? false : true);
                }
                else
                {
                    defaultValue = item.ParentRange.AdditionalInfoDefaultValue;
                    strAdditionalInfo = string.Empty;
                }
                if (!string.IsNullOrEmpty(item.ParentRange.AdditionalInfoField))
                {
                    if (item.ParentRange.AdditionalInfoFieldType >= 1)
                    {
                        if (MainForm.ShowInputBox("Selection Program", "Enter " + item.ParentRange.AdditionalInfoField + ":", ref strAdditionalInfo, 30) == DialogResult.OK)
                        {
                            AddUpdatePJSAncillaryAdditionalInformation(item, false, strAdditionalInfo);
                            lvwScheduleItems.SelectedItems[0].SubItems[4].Text = item.AdditionalInformation;
                            if (string.IsNullOrEmpty(item.AdditionalInformation))
                            {
                                // These colours last only until the RefreshScheduleItems call
                                // below rebuilds every row.
                                lvwScheduleItems.SelectedItems[0].BackColor = Color.Red;
                            }
                            else if (!string.IsNullOrEmpty(item.AdditionalInformation))
                            {
                                lvwScheduleItems.SelectedItems[0].BackColor = Color.White;
                            }
                        }
                    }
                    else if (item.ParentRange.AdditionalInfoFieldType == 0)
                    {
                        if (MainForm.ShowYesNoDialog("Selection Program", item.ParentRange.AdditionalInfoField + ":", ref defaultValue) == DialogResult.OK)
                        {
                            AddUpdatePJSAncillaryAdditionalInformation(item, defaultValue, null);
                            if (item.AdditionalInformation != "-")
                            {
                                lvwScheduleItems.SelectedItems[0].SubItems[4].Text = item.AdditionalInformation;
                            }
                            else
                            { lvwScheduleItems.SelectedItems[0].SubItems[4].Text = string.Empty; }
                            lvwScheduleItems.SelectedItems[0].BackColor = Color.White;
                        }
                    }
                    // The project is marked unsaved and the list is rebuilt, then scrolled back to
                    // its old top row.
                    m_Project.IsUnsaved = true;
                    RefreshScheduleItems();
                    if (TopPosn < lvwScheduleItems.Items.Count)
                    { lvwScheduleItems.TopItem = lvwScheduleItems.Items[TopPosn]; }
                }
            }
        }
    }

    /// <summary>
    /// Closes the distribution connection first, even if closing is then cancelled. For an unsaved
    /// sheet, Cancel keeps the form open, and Yes saves and also keeps it open, so the user closes
    /// again. No closes without saving.
    /// </summary>
    private void ProformaDialog_FormClosing(object sender, FormClosingEventArgs e)
    {
        ClosedistribConn();
        if (CurrentProformaSheet.IsUnsaved == true)
        {
            var result = System.Windows.Forms.MessageBox.Show("Save the active Proforma Job Sheet first?", "Product Selection Program", MessageBoxButtons.YesNoCancel);

            if (result == System.Windows.Forms.DialogResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            if (result == System.Windows.Forms.DialogResult.Yes)
            {
                e.Cancel = true;
                SaveProformaSheet();
            }
        }
        // The output currency saved by CurrentProject is restored on every path except Cancel,
        // including Yes, where the form stays open.
        if (m_Project != null)
        { m_Project.OutputCurrency = CurrencyID; }
    }

    #endregion
}
