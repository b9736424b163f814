/*
 * A modal dialog for editing a quote's summary details: the contact company and person, freight,
 * availability counts, up to six priced category rows, the checked summary notes and the base and
 * alternative section headings. On Load, values are copied from CurrentQuote and CurrentSession
 * into the controls, and summary notes are read over the ODBC connection. ApplyChanges writes the
 * controls back into CurrentQuote, and both the OK and the OK-and-Print buttons call it. The
 * variable rows are built once in the constructor and then shown or hidden. CurrentQuote and
 * CurrentSession must be set before the form loads, because Load and every loader read them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

public class SummaryInformationForm : Form
{
	private System.Windows.Forms.Label lblCompany;

	private System.Windows.Forms.ComboBox cbCompany;

	private System.Windows.Forms.Label lblTo;

	private System.Windows.Forms.TextBox txtContactPerson;

	private System.Windows.Forms.Label lblFax;

	private System.Windows.Forms.TextBox txtFax;

	private System.Windows.Forms.Label lblSilencers;

	private System.Windows.Forms.Label lblFans;

	private System.Windows.Forms.TextBox txtSWSIAvailability;

	private System.Windows.Forms.Label lblVariableCategory1;

	private System.Windows.Forms.TextBox txtSilencersAvailability;

	private System.Windows.Forms.TextBox txtFansAvailability;

	private System.Windows.Forms.TextBox txtFreight;

	private System.Windows.Forms.ListView lvwProjectNotes;

	private System.Windows.Forms.ColumnHeader colNotes;

	private System.Windows.Forms.Button btnPrint;

	private System.Windows.Forms.Button btnSave;

	private System.Windows.Forms.Button btnCancel;

	private System.Windows.Forms.SaveFileDialog saveFileDialog;

	private System.Windows.Forms.Button btnAddItems;

	private System.Windows.Forms.GroupBox grpAvailability;

	private System.Windows.Forms.TextBox txtFreightLabel;

	private System.Windows.Forms.Button btnEditSummaryData;

	private System.Windows.Forms.Label lblEmail;

	private System.Windows.Forms.TextBox txtEmailAddress;

	private System.Windows.Forms.TabControl tabSummaryItems;

	private System.Windows.Forms.TabPage tpgItems;

	private System.Windows.Forms.TabPage tpgCustomiseHeadings;

	private System.Windows.Forms.ComboBox cbBaseHeading;

	private System.Windows.Forms.TextBox txtAlternativeDescription;

	private System.Windows.Forms.TextBox txtBaseDescription;

	private System.Windows.Forms.ComboBox cbAlternativeHeading;

	private System.Windows.Forms.Label lblAlternative;

	private System.Windows.Forms.Label lblBase;

	private System.Windows.Forms.TabPage tpgFlexibleCategories;

	private System.Windows.Forms.GroupBox grpFlexibleCategories;

	private System.Windows.Forms.Button btnRemoveCategory1;

	private System.Windows.Forms.TextBox txtGST1;

	private System.Windows.Forms.Label lblGST;

	private System.Windows.Forms.Button btnAddCategories;

	private System.Windows.Forms.Label lblItem;

	private System.Windows.Forms.Label lblBasePrice;

	private System.Windows.Forms.TextBox txtItem1;

	private System.Windows.Forms.TextBox txtAltPrice1;

	private System.Windows.Forms.TextBox txtQuantity1;

	private System.Windows.Forms.Label lblQuantity;

	private System.Windows.Forms.Label lblAltPrice;

	private System.Windows.Forms.TextBox txtBasePrice1;

	private System.Windows.Forms.Label lblFreightCurrency;

	private System.Windows.Forms.Label lblExchangeNote;

	private System.Windows.Forms.Label lblOverwriteWarning;

	private System.ComponentModel.Container components;

	private System.Data.Odbc.OdbcConnection connection;

	/// <summary>
	/// Number of extra availability rows (0 to 3) shown below the fixed Fans, Silencers and SWSI
	/// rows; it also indexes the next hidden row to reveal.
	/// </summary>
	private int itemLabelCount;

	/// <summary>
	/// Index of the last visible flexible-category row. LoadItemRows leaves it at
	/// ProductLines.Count - 1, so it is -1 when there are no lines.
	/// </summary>
	private int categoryRowIndex;

	private ArrayList contractorList;

	/// <summary>
	/// Combo index to select in cbCompany. Index 0 is the blank entry and index 1 is the
	/// estimating-department entry, so a contractor at list position i sits at index i + 2.
	/// </summary>
	private int selectedContractorIndex;

	/// <summary>
	/// The quote being edited. It is read on Load and written by ApplyChanges, and must be assigned
	/// before the form is shown.
	/// </summary>
	public QuoteProject CurrentQuote;

	public AncillaryCatalog ProjectDetails;

	public int[] SelectedSummaryIds;

	/// <summary>
	/// Owner session, which supplies contractors, the connection helpers, currency symbols, user
	/// level and the brand check.
	/// </summary>
	public MainForm CurrentSession;

	/// <summary>
	/// Form bounds captured when a resize begins; RescaleLayout compares them with the bounds after
	/// the resize.
	/// </summary>
	public int SavedLeft;

	public int SavedTop;

	public int SavedWidth;

	public int SavedHeight;

	/// <summary>
	/// Ratios of new to saved size, computed in RescaleLayout and passed to ScaleControls.
	/// </summary>
	public float ScaleWidth;

	public float ScaleHeight;

	/// <summary>
	/// Summary notes read from the database, sorted, which back the rows of lvwProjectNotes.
	/// </summary>
	public ArrayList Notes;

	/// <summary>
	/// Set while PopulateNotesList checks items in code, so lvwProjectNotes_ItemCheck skips its
	/// selection limit during that time.
	/// </summary>
	public bool IsLoadingNotes;

	/// <summary>
	/// Parallel arrays: index k in each one belongs to the same screen row. Label and text arrays
	/// hold the three extra availability rows, and the others hold the six category rows.
	/// </summary>
	private TextBox[] itemLabelBoxes;

	private TextBox[] itemTextBoxes;

	private TextBox[] quantityBoxes;

	private TextBox[] itemBoxes;

	private TextBox[] basePriceBoxes;

	private TextBox[] altPriceBoxes;

	private TextBox[] taxBoxes;

	private Button[] removeButtons;

	public SummaryInformationForm(OdbcConnection odbcConnection)
	{
		// Set only after construction finishes. If any step throws, the finally block disposes the
		// half-built form before the exception leaves the constructor.
		bool flag = false;

		try
		{
			this.InitializeComponent();
			this.connection = odbcConnection;
			this.itemLabelBoxes = new TextBox[3];
			this.itemTextBoxes = new TextBox[3];
			this.quantityBoxes = new TextBox[6];
			this.itemBoxes = new TextBox[6];
			this.basePriceBoxes = new TextBox[6];
			this.altPriceBoxes = new TextBox[6];
			this.taxBoxes = new TextBox[6];
			this.removeButtons = new Button[6];
			this.itemLabelBoxes[0] = new TextBox();
			// The first extra availability row is placed 25 pixels below the designer's SWSI/DWDI
			// row and copies its size. Each later row is stacked 25 pixels below the one before.
			this.itemLabelBoxes[0].Location = new System.Drawing.Point(this.lblVariableCategory1.Left, this.lblVariableCategory1.Top + 25);
			TextBox textBox = this.itemLabelBoxes[0];
			int num = 1;
			textBox.Name = string.Concat("txtItemLabel", num.ToString());
			textBox.Size = this.lblVariableCategory1.Size;
			this.itemLabelBoxes[0].Visible = false;
			this.grpAvailability.Controls.Add(this.itemLabelBoxes[0]);
			this.itemTextBoxes[0] = new TextBox();
			this.itemTextBoxes[0].Location = new System.Drawing.Point(this.txtSWSIAvailability.Left, this.txtSWSIAvailability.Top + 25);
			TextBox textBox1 = this.itemTextBoxes[0];
			num = 1;
			textBox1.Name = string.Concat("txtItemText", num.ToString());
			textBox1.Size = this.txtSWSIAvailability.Size;
			this.itemTextBoxes[0].Visible = false;
			this.grpAvailability.Controls.Add(this.itemTextBoxes[0]);
			for (int i = 1; i < 3; i++)
			{
				this.itemLabelBoxes[i] = new TextBox();
				this.itemLabelBoxes[i].Location = new System.Drawing.Point(this.itemLabelBoxes[i - 1].Left, this.itemLabelBoxes[i - 1].Top + 25);
				TextBox textBox2 = this.itemLabelBoxes[i];
				num = i + 1;
				textBox2.Name = string.Concat("txtItemLabel", num.ToString());
				textBox2.Size = this.itemLabelBoxes[i - 1].Size;
				this.itemLabelBoxes[i].Visible = false;
				this.grpAvailability.Controls.Add(this.itemLabelBoxes[i]);
				this.itemTextBoxes[i] = new TextBox();
				this.itemTextBoxes[i].Location = new System.Drawing.Point(this.itemTextBoxes[i - 1].Left, this.itemTextBoxes[i - 1].Top + 25);
				TextBox textBox3 = this.itemTextBoxes[i];
				num = i + 1;
				textBox3.Name = string.Concat("txtItemText", num.ToString());
				textBox3.Size = this.itemTextBoxes[i - 1].Size;
				this.itemTextBoxes[i].Visible = false;
				this.grpAvailability.Controls.Add(this.itemTextBoxes[i]);
			}

			// Slot 0 of each category array is the designer-built first row. Slots 1 to 5 are
			// created below it, each 25 pixels lower and hidden until SetRowVisible shows it.
			this.itemLabelCount = 0;
			this.quantityBoxes[0] = this.txtQuantity1;
			this.itemBoxes[0] = this.txtItem1;
			this.basePriceBoxes[0] = this.txtBasePrice1;
			this.altPriceBoxes[0] = this.txtAltPrice1;
			this.taxBoxes[0] = this.txtGST1;
			this.removeButtons[0] = this.btnRemoveCategory1;
			// Tax boxes start at the default tax percentage, so a row left untouched still saves a
			// tax rate.
			this.txtGST1.Text = PricedItem.DefaultTaxPerc.ToString();
			for (int i = 1; i < 6; i++)
			{
				this.quantityBoxes[i] = new TextBox();
				this.quantityBoxes[i].Location = new System.Drawing.Point(this.quantityBoxes[i - 1].Left, this.quantityBoxes[i - 1].Top + 25);
				TextBox textBox4 = this.quantityBoxes[i];
				num = i + 2;
				textBox4.Name = string.Concat("txtQuantity", num.ToString());
				textBox4.Size = this.quantityBoxes[i - 1].Size;
				this.quantityBoxes[i].Visible = false;
				this.itemBoxes[i] = new TextBox();
				this.itemBoxes[i].Location = new System.Drawing.Point(this.itemBoxes[i - 1].Left, this.itemBoxes[i - 1].Top + 25);
				TextBox textBox5 = this.itemBoxes[i];
				num = i + 2;
				textBox5.Name = string.Concat("txtItem", num.ToString());
				textBox5.Size = this.itemBoxes[i - 1].Size;
				this.itemBoxes[i].Visible = false;
				// Matches the 30-character limit that the designer sets on txtItem1.
				this.itemBoxes[i].MaxLength = 30;
				this.basePriceBoxes[i] = new TextBox();
				this.basePriceBoxes[i].Location = new System.Drawing.Point(this.basePriceBoxes[i - 1].Left, this.basePriceBoxes[i - 1].Top + 25);
				TextBox textBox6 = this.basePriceBoxes[i];
				num = i + 2;
				textBox6.Name = string.Concat("txtBasePrice", num.ToString());
				textBox6.Size = this.basePriceBoxes[i - 1].Size;
				this.basePriceBoxes[i].Visible = false;
				this.altPriceBoxes[i] = new TextBox();
				this.altPriceBoxes[i].Location = new System.Drawing.Point(this.altPriceBoxes[i - 1].Left, this.altPriceBoxes[i - 1].Top + 25);
				TextBox textBox7 = this.altPriceBoxes[i];
				num = i + 2;
				textBox7.Name = string.Concat("txtAltPrice", num.ToString());
				textBox7.Size = this.altPriceBoxes[i - 1].Size;
				this.altPriceBoxes[i].Visible = false;
				this.taxBoxes[i] = new TextBox();
				this.taxBoxes[i].Location = new System.Drawing.Point(this.taxBoxes[i - 1].Left, this.taxBoxes[i - 1].Top + 25);
				TextBox textBox8 = this.taxBoxes[i];
				num = i + 2;
				textBox8.Name = string.Concat("txtGST", num.ToString());
				textBox8.Size = this.taxBoxes[i - 1].Size;
				this.taxBoxes[i].Visible = false;
				this.taxBoxes[i].Text = PricedItem.DefaultTaxPerc.ToString();
				this.removeButtons[i] = new Button();
				this.removeButtons[i].AutoSize = false;
				this.removeButtons[i].Location = new System.Drawing.Point(this.removeButtons[i - 1].Left, this.removeButtons[i - 1].Top + 25);
				Button button = this.removeButtons[i];
				num = i + 2;
				button.Name = string.Concat("btnRemoveCategory", num.ToString());
				button.Size = this.removeButtons[i - 1].Size;
				button.Text = "-";
				button.Visible = false;
				// Every remove button shares one handler, which finds its row's ProductLine
				// through the button's Tag.
				button.Click += new System.EventHandler(this.btnRemoveCategory_Click);
				this.grpFlexibleCategories.Controls.Add(this.quantityBoxes[i]);
				this.grpFlexibleCategories.Controls.Add(this.itemBoxes[i]);
				this.grpFlexibleCategories.Controls.Add(this.basePriceBoxes[i]);
				this.grpFlexibleCategories.Controls.Add(this.altPriceBoxes[i]);
				this.grpFlexibleCategories.Controls.Add(this.taxBoxes[i]);
				this.grpFlexibleCategories.Controls.Add(this.removeButtons[i]);
			}

			this.categoryRowIndex = 0;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				base.Dispose(true);
			}
		}
	}

	/// <summary>
	/// Disposes the designer component container, if one exists. Dispose(bool) calls it before the
	/// base form is disposed.
	/// </summary>
	private void DisposeComponents()
	{
		if (this.components != null)
		{
			IDisposable disposable = this.components;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	private void InitializeComponent()
	{
		lblCompany = new System.Windows.Forms.Label();
		cbCompany = new System.Windows.Forms.ComboBox();
		lblTo = new System.Windows.Forms.Label();
		txtContactPerson = new System.Windows.Forms.TextBox();
		lblFax = new System.Windows.Forms.Label();
		txtFax = new System.Windows.Forms.TextBox();
		this.btnAddItems = new System.Windows.Forms.Button();
		txtSWSIAvailability = new System.Windows.Forms.TextBox();
		this.lblVariableCategory1 = new System.Windows.Forms.Label();
		this.txtSilencersAvailability = new System.Windows.Forms.TextBox();
		this.txtFansAvailability = new System.Windows.Forms.TextBox();
		lblSilencers = new System.Windows.Forms.Label();
		lblFans = new System.Windows.Forms.Label();
		this.txtFreight = new System.Windows.Forms.TextBox();
		this.lvwProjectNotes = new System.Windows.Forms.ListView();
		this.colNotes = new System.Windows.Forms.ColumnHeader();
		this.btnPrint = new System.Windows.Forms.Button();
		this.btnSave = new System.Windows.Forms.Button();
		this.btnCancel = new System.Windows.Forms.Button();
		this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
		this.grpAvailability = new System.Windows.Forms.GroupBox();
		this.txtFreightLabel = new System.Windows.Forms.TextBox();
		this.btnEditSummaryData = new System.Windows.Forms.Button();
		this.lblEmail = new System.Windows.Forms.Label();
		this.txtEmailAddress = new System.Windows.Forms.TextBox();
		tabSummaryItems = new System.Windows.Forms.TabControl();
		this.tpgFlexibleCategories = new System.Windows.Forms.TabPage();
		this.lblExchangeNote = new System.Windows.Forms.Label();
		this.grpFlexibleCategories = new System.Windows.Forms.GroupBox();
		this.btnRemoveCategory1 = new System.Windows.Forms.Button();
		this.txtGST1 = new System.Windows.Forms.TextBox();
		this.lblGST = new System.Windows.Forms.Label();
		this.btnAddCategories = new System.Windows.Forms.Button();
		this.lblItem = new System.Windows.Forms.Label();
		this.lblBasePrice = new System.Windows.Forms.Label();
		this.txtItem1 = new System.Windows.Forms.TextBox();
		this.txtAltPrice1 = new System.Windows.Forms.TextBox();
		this.txtQuantity1 = new System.Windows.Forms.TextBox();
		this.lblQuantity = new System.Windows.Forms.Label();
		this.lblAltPrice = new System.Windows.Forms.Label();
		this.txtBasePrice1 = new System.Windows.Forms.TextBox();
		tpgItems = new System.Windows.Forms.TabPage();
		tpgCustomiseHeadings = new System.Windows.Forms.TabPage();
		this.lblAlternative = new System.Windows.Forms.Label();
		this.lblBase = new System.Windows.Forms.Label();
		txtAlternativeDescription = new System.Windows.Forms.TextBox();
		this.txtBaseDescription = new System.Windows.Forms.TextBox();
		this.cbAlternativeHeading = new System.Windows.Forms.ComboBox();
		cbBaseHeading = new System.Windows.Forms.ComboBox();
		this.lblFreightCurrency = new System.Windows.Forms.Label();
		this.lblOverwriteWarning = new System.Windows.Forms.Label();
		this.grpAvailability.SuspendLayout();
		tabSummaryItems.SuspendLayout();
		this.tpgFlexibleCategories.SuspendLayout();
		this.grpFlexibleCategories.SuspendLayout();
		tpgItems.SuspendLayout();
		tpgCustomiseHeadings.SuspendLayout();
		this.SuspendLayout();
		lblCompany.AutoSize = true;
		lblCompany.Location = new System.Drawing.Point(5, 9);
		lblCompany.Name = "lblSummary";
		lblCompany.Size = new System.Drawing.Size(51, 13);
		lblCompany.TabIndex = 0;
		lblCompany.Text = "Company";
		cbCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		cbCompany.FormattingEnabled = true;
		cbCompany.Location = new System.Drawing.Point(60, 12);
		cbCompany.Name = "cbCompany";
		cbCompany.Size = new System.Drawing.Size(159, 21);
		cbCompany.TabIndex = 1;
		cbCompany.SelectedIndexChanged += new System.EventHandler(this.cbCompany_SelectedIndexChanged);
		lblTo.AutoSize = true;
		lblTo.Location = new System.Drawing.Point(36, 53);
		lblTo.Name = "lblTo";
		lblTo.Size = new System.Drawing.Size(20, 13);
		lblTo.TabIndex = 2;
		lblTo.Text = "To";
		txtContactPerson.Location = new System.Drawing.Point(60, 50);
		txtContactPerson.Name = "txtContactPerson";
		txtContactPerson.Size = new System.Drawing.Size(159, 20);
		txtContactPerson.TabIndex = 3;
		lblFax.AutoSize = true;
		lblFax.Location = new System.Drawing.Point(32, 79);
		lblFax.Name = "lblFax";
		lblFax.Size = new System.Drawing.Size(24, 13);
		lblFax.TabIndex = 4;
		lblFax.Text = "Fax";
		txtFax.Location = new System.Drawing.Point(60, 76);
		txtFax.Name = "txtFax";
		txtFax.Size = new System.Drawing.Size(159, 20);
		txtFax.TabIndex = 5;
		this.btnAddItems.Location = new System.Drawing.Point(201, 70);
		this.btnAddItems.Name = "btnAddItems";
		this.btnAddItems.Size = new System.Drawing.Size(25, 21);
		this.btnAddItems.TabIndex = 38;
		this.btnAddItems.Text = "+";
		this.btnAddItems.UseVisualStyleBackColor = true;
		this.btnAddItems.Click += new System.EventHandler(this.btnAddItems_Click);
		txtSWSIAvailability.Location = new System.Drawing.Point(108, 71);
		txtSWSIAvailability.Name = "txtSWSIAvailability";
		txtSWSIAvailability.Size = new System.Drawing.Size(87, 20);
		txtSWSIAvailability.TabIndex = 5;
		this.lblVariableCategory1.AutoSize = true;
		this.lblVariableCategory1.Location = new System.Drawing.Point(7, 74);
		this.lblVariableCategory1.Name = "lblVariableCategory1";
		this.lblVariableCategory1.Size = new System.Drawing.Size(70, 13);
		this.lblVariableCategory1.TabIndex = 4;
		this.lblVariableCategory1.Text = "SWSI/DWDI";
		this.txtSilencersAvailability.Location = new System.Drawing.Point(108, 45);
		this.txtSilencersAvailability.Name = "txtSilencersAvailability";
		this.txtSilencersAvailability.Size = new System.Drawing.Size(87, 20);
		this.txtSilencersAvailability.TabIndex = 3;
		this.txtFansAvailability.Location = new System.Drawing.Point(108, 19);
		this.txtFansAvailability.Name = "txtFansAvailability";
		this.txtFansAvailability.Size = new System.Drawing.Size(87, 20);
		this.txtFansAvailability.TabIndex = 2;
		lblSilencers.AutoSize = true;
		lblSilencers.Location = new System.Drawing.Point(27, 45);
		lblSilencers.Name = "lblSilencers";
		lblSilencers.Size = new System.Drawing.Size(50, 13);
		lblSilencers.TabIndex = 1;
		lblSilencers.Text = "Silencers";
		lblFans.AutoSize = true;
		lblFans.Location = new System.Drawing.Point(47, 19);
		lblFans.Name = "lblFans";
		lblFans.Size = new System.Drawing.Size(30, 13);
		lblFans.TabIndex = 0;
		lblFans.Text = "Fans";
		this.txtFreight.Location = new System.Drawing.Point(156, 191);
		this.txtFreight.Name = "txtFreight";
		this.txtFreight.Size = new System.Drawing.Size(69, 20);
		this.txtFreight.TabIndex = 15;
		this.lvwProjectNotes.CheckBoxes = true;
		System.Windows.Forms.ColumnHeader[] columnHeaderArray1 = new System.Windows.Forms.ColumnHeader[1];
		columnHeaderArray1[0] = this.colNotes;
		this.lvwProjectNotes.Columns.AddRange(columnHeaderArray1);
		this.lvwProjectNotes.Location = new System.Drawing.Point(8, 230);
		this.lvwProjectNotes.Name = "lvwProjectNotes";
		this.lvwProjectNotes.Size = new System.Drawing.Size(723, 225);
		this.lvwProjectNotes.TabIndex = 16;
		this.lvwProjectNotes.UseCompatibleStateImageBehavior = false;
		this.lvwProjectNotes.View = System.Windows.Forms.View.Details;
		this.lvwProjectNotes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwProjectNotes_ItemCheck);
		this.colNotes.Text = "NOTES";
		this.colNotes.Width = 590;
		this.btnPrint.Location = new System.Drawing.Point(27, 470);
		this.btnPrint.Name = "btnPrint";
		this.btnPrint.Size = new System.Drawing.Size(115, 23);
		this.btnPrint.TabIndex = 17;
		this.btnPrint.Text = "OK and Print";
		this.btnPrint.UseVisualStyleBackColor = true;
		this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
		this.btnSave.Location = new System.Drawing.Point(483, 470);
		this.btnSave.Name = "btnSave";
		this.btnSave.Size = new System.Drawing.Size(115, 23);
		this.btnSave.TabIndex = 19;
		this.btnSave.Text = "OK";
		this.btnSave.UseVisualStyleBackColor = true;
		this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
		this.btnCancel.Location = new System.Drawing.Point(604, 470);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new System.Drawing.Size(115, 23);
		this.btnCancel.TabIndex = 20;
		this.btnCancel.Text = "Cancel";
		this.btnCancel.UseVisualStyleBackColor = true;
		this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
		this.saveFileDialog.Filter = "PDF files (*.pdf)|*.pdf";
		this.grpAvailability.Controls.Add(this.txtFansAvailability);
		this.grpAvailability.Controls.Add(this.lblVariableCategory1);
		this.grpAvailability.Controls.Add(txtSWSIAvailability);
		this.grpAvailability.Controls.Add(lblSilencers);
		this.grpAvailability.Controls.Add(this.txtSilencersAvailability);
		this.grpAvailability.Controls.Add(this.btnAddItems);
		this.grpAvailability.Controls.Add(lblFans);
		this.grpAvailability.Location = new System.Drawing.Point(21, 12);
		this.grpAvailability.Name = "ApproximateAvailability";
		this.grpAvailability.Size = new System.Drawing.Size(249, 105);
		this.grpAvailability.TabIndex = 42;
		this.grpAvailability.TabStop = false;
		this.grpAvailability.Text = "Item Availability";
		this.txtFreightLabel.Location = new System.Drawing.Point(17, 191);
		this.txtFreightLabel.Name = "txtFreightLabel";
		this.txtFreightLabel.Size = new System.Drawing.Size(125, 20);
		this.txtFreightLabel.TabIndex = 40;
		this.txtFreightLabel.Text = "Freight";
		this.txtFreightLabel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
		this.btnEditSummaryData.Location = new System.Drawing.Point(242, 470);
		this.btnEditSummaryData.Name = "btnEditSummaryData";
		this.btnEditSummaryData.Size = new System.Drawing.Size(127, 23);
		this.btnEditSummaryData.TabIndex = 44;
		this.btnEditSummaryData.Text = "Edit Summary Notes";
		this.btnEditSummaryData.UseVisualStyleBackColor = true;
		this.btnEditSummaryData.Visible = false;
		this.btnEditSummaryData.Click += new System.EventHandler(this.btnEditSummaryData_Click);
		this.lblEmail.AutoSize = true;
		this.lblEmail.Location = new System.Drawing.Point(24, 105);
		this.lblEmail.Name = "label1";
		this.lblEmail.Size = new System.Drawing.Size(32, 13);
		this.lblEmail.TabIndex = 45;
		this.lblEmail.Text = "Email";
		this.txtEmailAddress.Location = new System.Drawing.Point(60, 102);
		this.txtEmailAddress.MaxLength = 40;
		this.txtEmailAddress.Name = "txtEmailAddress";
		this.txtEmailAddress.Size = new System.Drawing.Size(159, 20);
		this.txtEmailAddress.TabIndex = 46;
		tabSummaryItems.Controls.Add(this.tpgFlexibleCategories);
		tabSummaryItems.Controls.Add(tpgItems);
		tabSummaryItems.Controls.Add(tpgCustomiseHeadings);
		tabSummaryItems.Location = new System.Drawing.Point(238, 4);
		tabSummaryItems.Name = "tabSummaryItems";
		tabSummaryItems.SelectedIndex = 0;
		tabSummaryItems.Size = new System.Drawing.Size(497, 220);
		tabSummaryItems.TabIndex = 47;
		this.tpgFlexibleCategories.Controls.Add(this.lblExchangeNote);
		this.tpgFlexibleCategories.Controls.Add(this.grpFlexibleCategories);
		this.tpgFlexibleCategories.Location = new System.Drawing.Point(4, 22);
		this.tpgFlexibleCategories.Name = "tpgFlexibleCategories";
		this.tpgFlexibleCategories.Size = new System.Drawing.Size(489, 194);
		this.tpgFlexibleCategories.TabIndex = 2;
		this.tpgFlexibleCategories.Text = "Flexible Categories";
		this.tpgFlexibleCategories.UseVisualStyleBackColor = true;
		this.lblExchangeNote.AutoSize = true;
		this.lblExchangeNote.Location = new System.Drawing.Point(14, 172);
		this.lblExchangeNote.Name = "lblExchangeNote";
		this.lblExchangeNote.Size = new System.Drawing.Size(290, 13);
		this.lblExchangeNote.TabIndex = 49;
		this.lblExchangeNote.Text = "Enter values in $, these will be converted to Y when printed.";
		this.lblExchangeNote.Visible = false;
		this.grpFlexibleCategories.Controls.Add(this.btnRemoveCategory1);
		this.grpFlexibleCategories.Controls.Add(this.txtGST1);
		this.grpFlexibleCategories.Controls.Add(this.lblGST);
		this.grpFlexibleCategories.Controls.Add(this.btnAddCategories);
		this.grpFlexibleCategories.Controls.Add(this.lblItem);
		this.grpFlexibleCategories.Controls.Add(this.lblBasePrice);
		this.grpFlexibleCategories.Controls.Add(this.txtItem1);
		this.grpFlexibleCategories.Controls.Add(this.txtAltPrice1);
		this.grpFlexibleCategories.Controls.Add(this.txtQuantity1);
		this.grpFlexibleCategories.Controls.Add(this.lblQuantity);
		this.grpFlexibleCategories.Controls.Add(this.lblAltPrice);
		this.grpFlexibleCategories.Controls.Add(this.txtBasePrice1);
		this.grpFlexibleCategories.Location = new System.Drawing.Point(17, 3);
		this.grpFlexibleCategories.Name = "GBFlexibleCategories";
		this.grpFlexibleCategories.Size = new System.Drawing.Size(441, 65);
		this.grpFlexibleCategories.TabIndex = 44;
		this.grpFlexibleCategories.TabStop = false;
		this.grpFlexibleCategories.Text = "Flexible Categories";
		this.btnRemoveCategory1.Location = new System.Drawing.Point(374, 34);
		this.btnRemoveCategory1.Name = "btnRemoveCategory1";
		this.btnRemoveCategory1.Size = new System.Drawing.Size(24, 21);
		this.btnRemoveCategory1.TabIndex = 47;
		this.btnRemoveCategory1.Text = "-";
		this.btnRemoveCategory1.UseVisualStyleBackColor = true;
		this.btnRemoveCategory1.Visible = false;
		this.btnRemoveCategory1.Click += new System.EventHandler(this.btnRemoveCategory_Click);
		this.txtGST1.Location = new System.Drawing.Point(326, 36);
		this.txtGST1.Name = "txtGST1";
		this.txtGST1.Size = new System.Drawing.Size(35, 20);
		this.txtGST1.TabIndex = 45;
		this.txtGST1.Text = "0";
		this.lblGST.AutoSize = true;
		this.lblGST.Location = new System.Drawing.Point(325, 17);
		this.lblGST.Name = "lblGST";
		this.lblGST.Size = new System.Drawing.Size(42, 13);
		this.lblGST.TabIndex = 45;
		this.lblGST.Text = "(Tax) %";
		this.btnAddCategories.Location = new System.Drawing.Point(410, 35);
		this.btnAddCategories.Name = "btnAddCategories";
		this.btnAddCategories.Size = new System.Drawing.Size(24, 21);
		this.btnAddCategories.TabIndex = 39;
		this.btnAddCategories.Text = "+";
		this.btnAddCategories.UseVisualStyleBackColor = true;
		this.btnAddCategories.Click += new System.EventHandler(this.btnAddCategories_Click);
		this.lblItem.AutoSize = true;
		this.lblItem.Location = new System.Drawing.Point(51, 17);
		this.lblItem.Name = "lblItem";
		this.lblItem.Size = new System.Drawing.Size(27, 13);
		this.lblItem.TabIndex = 1;
		this.lblItem.Text = "Item";
		this.lblBasePrice.AutoSize = true;
		this.lblBasePrice.Location = new System.Drawing.Point(169, 17);
		this.lblBasePrice.Name = "lblBasePrice";
		this.lblBasePrice.Size = new System.Drawing.Size(67, 13);
		this.lblBasePrice.TabIndex = 4;
		this.lblBasePrice.Text = "Base Price $";
		this.txtItem1.Location = new System.Drawing.Point(54, 36);
		this.txtItem1.MaxLength = 30;
		this.txtItem1.Name = "txtItem1";
		this.txtItem1.Size = new System.Drawing.Size(101, 20);
		this.txtItem1.TabIndex = 3;
		this.txtAltPrice1.Location = new System.Drawing.Point(252, 36);
		this.txtAltPrice1.Name = "txtAltPrice1";
		this.txtAltPrice1.Size = new System.Drawing.Size(62, 20);
		this.txtAltPrice1.TabIndex = 7;
		this.txtAltPrice1.Text = "0";
		this.txtQuantity1.Location = new System.Drawing.Point(9, 36);
		this.txtQuantity1.Name = "txtQuantity1";
		this.txtQuantity1.Size = new System.Drawing.Size(27, 20);
		this.txtQuantity1.TabIndex = 2;
		this.txtQuantity1.Text = "0";
		this.lblQuantity.AutoSize = true;
		this.lblQuantity.Location = new System.Drawing.Point(6, 17);
		this.lblQuantity.Name = "lblQuantity";
		this.lblQuantity.Size = new System.Drawing.Size(23, 13);
		this.lblQuantity.TabIndex = 0;
		this.lblQuantity.Text = "Qty";
		this.lblAltPrice.AutoSize = true;
		this.lblAltPrice.Location = new System.Drawing.Point(249, 17);
		this.lblAltPrice.Name = "lblAltPrice";
		this.lblAltPrice.Size = new System.Drawing.Size(58, 13);
		this.lblAltPrice.TabIndex = 5;
		this.lblAltPrice.Text = "Alt. Price $";
		this.txtBasePrice1.Location = new System.Drawing.Point(172, 36);
		this.txtBasePrice1.Name = "txtBasePrice1";
		this.txtBasePrice1.Size = new System.Drawing.Size(62, 20);
		this.txtBasePrice1.TabIndex = 6;
		this.txtBasePrice1.Text = "0";
		tpgItems.BackColor = System.Drawing.Color.Transparent;
		tpgItems.Controls.Add(this.grpAvailability);
		tpgItems.Location = new System.Drawing.Point(4, 22);
		tpgItems.Name = "tpgItems";
		tpgItems.Padding = new System.Windows.Forms.Padding(3);
		tpgItems.Size = new System.Drawing.Size(489, 194);
		tpgItems.TabIndex = 0;
		tpgItems.Text = "Item Availability";
		tpgItems.UseVisualStyleBackColor = true;
		tpgCustomiseHeadings.BackColor = System.Drawing.Color.Transparent;
		tpgCustomiseHeadings.Controls.Add(this.lblAlternative);
		tpgCustomiseHeadings.Controls.Add(this.lblBase);
		tpgCustomiseHeadings.Controls.Add(txtAlternativeDescription);
		tpgCustomiseHeadings.Controls.Add(this.txtBaseDescription);
		tpgCustomiseHeadings.Controls.Add(this.cbAlternativeHeading);
		tpgCustomiseHeadings.Controls.Add(cbBaseHeading);
		tpgCustomiseHeadings.Location = new System.Drawing.Point(4, 22);
		tpgCustomiseHeadings.Name = "tpgCustomiseHeadings";
		tpgCustomiseHeadings.Padding = new System.Windows.Forms.Padding(3);
		tpgCustomiseHeadings.Size = new System.Drawing.Size(489, 194);
		tpgCustomiseHeadings.TabIndex = 1;
		tpgCustomiseHeadings.Text = "Customise Headings";
		tpgCustomiseHeadings.UseVisualStyleBackColor = true;
		tpgCustomiseHeadings.Click += new System.EventHandler(this.tpgCustomiseHeadings_Click);
		this.lblAlternative.AutoSize = true;
		this.lblAlternative.Location = new System.Drawing.Point(21, 99);
		this.lblAlternative.Name = "label3";
		this.lblAlternative.Size = new System.Drawing.Size(60, 13);
		this.lblAlternative.TabIndex = 5;
		this.lblAlternative.Text = "Alternative:";
		this.lblBase.AutoSize = true;
		this.lblBase.Location = new System.Drawing.Point(20, 24);
		this.lblBase.Name = "label2";
		this.lblBase.Size = new System.Drawing.Size(34, 13);
		this.lblBase.TabIndex = 4;
		this.lblBase.Text = "Base:";
		txtAlternativeDescription.Location = new System.Drawing.Point(23, 123);
		txtAlternativeDescription.MaxLength = 180;
		txtAlternativeDescription.Multiline = true;
		txtAlternativeDescription.Name = "txtAlternativeDescription";
		txtAlternativeDescription.Size = new System.Drawing.Size(445, 21);
		txtAlternativeDescription.TabIndex = 3;
		this.txtBaseDescription.Location = new System.Drawing.Point(24, 51);
		this.txtBaseDescription.MaxLength = 180;
		this.txtBaseDescription.Multiline = true;
		this.txtBaseDescription.Name = "txtBaseDescription";
		this.txtBaseDescription.Size = new System.Drawing.Size(444, 21);
		this.txtBaseDescription.TabIndex = 2;
		this.cbAlternativeHeading.FormattingEnabled = true;
		object[] objArray = new object[1];
		objArray[0] = "Alternative Quote";
		this.cbAlternativeHeading.Items.AddRange(objArray);
		this.cbAlternativeHeading.Location = new System.Drawing.Point(91, 96);
		this.cbAlternativeHeading.MaxLength = 16;
		this.cbAlternativeHeading.Name = "cbAlternativeHeading";
		this.cbAlternativeHeading.Size = new System.Drawing.Size(142, 21);
		this.cbAlternativeHeading.TabIndex = 1;
		this.cbAlternativeHeading.SelectedIndexChanged += new System.EventHandler(this.cbAlternativeHeading_SelectedIndexChanged);
		cbBaseHeading.FormattingEnabled = true;
		object[] objArray1 = new object[1];
		objArray1[0] = "Base Quote";
		cbBaseHeading.Items.AddRange(objArray1);
		cbBaseHeading.Location = new System.Drawing.Point(91, 24);
		cbBaseHeading.MaxLength = 16;
		cbBaseHeading.Name = "cbBaseHeading";
		cbBaseHeading.Size = new System.Drawing.Size(142, 21);
		cbBaseHeading.TabIndex = 0;
		cbBaseHeading.SelectedIndexChanged += new System.EventHandler(this.cbBaseHeading_SelectedIndexChanged);
		this.lblFreightCurrency.AutoSize = true;
		this.lblFreightCurrency.Location = new System.Drawing.Point(142, 194);
		this.lblFreightCurrency.Name = "lblFrieightCurrency";
		this.lblFreightCurrency.Size = new System.Drawing.Size(13, 13);
		this.lblFreightCurrency.TabIndex = 48;
		this.lblFreightCurrency.Text = "$";
		this.lblOverwriteWarning.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
		this.lblOverwriteWarning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		this.lblOverwriteWarning.Location = new System.Drawing.Point(19, 139);
		this.lblOverwriteWarning.Name = "lblOverwriteWarning";
		this.lblOverwriteWarning.Size = new System.Drawing.Size(206, 34);
		this.lblOverwriteWarning.TabIndex = 49;
		this.lblOverwriteWarning.Text = "This information will be overwritten when updating the quote contractors.";
		this.lblOverwriteWarning.TextAlign = System.Drawing.ContentAlignment.TopCenter;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(740, 505);
		base.Controls.Add(this.lblOverwriteWarning);
		base.Controls.Add(this.lblFreightCurrency);
		base.Controls.Add(tabSummaryItems);
		base.Controls.Add(this.txtEmailAddress);
		base.Controls.Add(this.lblEmail);
		base.Controls.Add(this.btnEditSummaryData);
		base.Controls.Add(this.txtFreightLabel);
		base.Controls.Add(this.btnCancel);
		base.Controls.Add(this.btnSave);
		base.Controls.Add(this.btnPrint);
		base.Controls.Add(this.lvwProjectNotes);
		base.Controls.Add(this.txtFreight);
		base.Controls.Add(txtFax);
		base.Controls.Add(lblFax);
		base.Controls.Add(txtContactPerson);
		base.Controls.Add(lblTo);
		base.Controls.Add(cbCompany);
		base.Controls.Add(lblCompany);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		this.Name = "SummaryInformation";
		base.ShowIcon = false;
		this.Text = "Summary  Information";
		base.Load += new System.EventHandler(this.SummaryInformationForm_Load);
		base.ResizeBegin += new System.EventHandler(this.SummaryInformationForm_ResizeBegin);
		base.ResizeEnd += new System.EventHandler(this.SummaryInformationForm_ResizeEnd);
		this.grpAvailability.ResumeLayout(false);
		this.grpAvailability.PerformLayout();
		tabSummaryItems.ResumeLayout(false);
		this.tpgFlexibleCategories.ResumeLayout(false);
		this.tpgFlexibleCategories.PerformLayout();
		this.grpFlexibleCategories.ResumeLayout(false);
		this.grpFlexibleCategories.PerformLayout();
		tpgItems.ResumeLayout(false);
		tpgCustomiseHeadings.ResumeLayout(false);
		tpgCustomiseHeadings.PerformLayout();
		this.ResumeLayout(false);
		this.PerformLayout();
	}

	/// <summary>
	/// Copies the dialog state into CurrentQuote and marks the quote unsaved. The contact is
	/// rebuilt as a new ContractorRecord with ID 0 from the four text fields, so any ID held by the
	/// old record is not kept.
	/// </summary>
	public void ApplyChanges()
	{
		this.CurrentQuote.ContactContractor = new ContractorRecord(0, cbCompany.Text, txtContactPerson.Text, txtFax.Text, this.txtEmailAddress.Text);
		// The note arrays are sized to the checked count and filled in checked order from each
		// item's SummaryNote Tag, replacing any earlier selection.
		this.CurrentQuote.SummaryNoteIds = new int[this.lvwProjectNotes.CheckedItems.Count];
		this.CurrentQuote.SummaryNoteTexts = new string[this.lvwProjectNotes.CheckedItems.Count];
		for (int i = 0; i < this.lvwProjectNotes.CheckedItems.Count; i++)
		{
			SummaryNote tag = (SummaryNote)this.lvwProjectNotes.CheckedItems[i].Tag;
			if (i < this.CurrentQuote.SummaryNoteIds.Length && i < this.CurrentQuote.SummaryNoteTexts.Length)
			{
				this.CurrentQuote.SummaryNoteIds[i] = tag.Summary_ID;
				this.CurrentQuote.SummaryNoteTexts[i] = tag.SummaryText;
			}
		}
		// Freight goes through NumberUtilities.ParseDouble. An empty freight label falls back to
		// "Freight".
		this.CurrentQuote.FreightCharges = NumberUtilities.ParseDouble(this.txtFreight.Text);
		string str = (string.IsNullOrEmpty(this.txtFreightLabel.Text) ? "Freight" : this.txtFreightLabel.Text);
		this.CurrentQuote.FreightLabel = str;
		// Always six slots. Slots 0 to 2 are fixed as Fans, Silencers and SWSI/DWDI, and an empty
		// value is stored as "0".
		string[] str1 = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
		this.CurrentQuote.ItemLabels = str1;
		string[] str2 = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
		this.CurrentQuote.ItemValues = str2;
		this.CurrentQuote.ItemLabels[0] = "Fans";
		this.CurrentQuote.ItemValues[0] = (string.IsNullOrEmpty(this.txtFansAvailability.Text) ? "0" : this.txtFansAvailability.Text);
		this.CurrentQuote.ItemLabels[1] = "Silencers";
		this.CurrentQuote.ItemValues[1] = (string.IsNullOrEmpty(this.txtSilencersAvailability.Text) ? "0" : this.txtSilencersAvailability.Text);
		this.CurrentQuote.ItemLabels[2] = "SWSI/DWDI";
		this.CurrentQuote.ItemValues[2] = (string.IsNullOrEmpty(txtSWSIAvailability.Text) ? "0" : txtSWSIAvailability.Text);
		// Control.Visible reports false for controls on a tab page that is not shown, so this page
		// is brought forward before the extra rows' Visible flags are read.
		tabSummaryItems.SelectedTab = tpgItems;
		// Extra rows are packed from slot 3 upward. Only visible rows with a label count, so a
		// blank label is dropped and later rows move up to close the gap.
		int num = 3;
		for (int i = 0; i < this.itemLabelBoxes.Length; i++)
		{
			if (this.itemLabelBoxes[i].Visible && !string.IsNullOrEmpty(this.itemLabelBoxes[i].Text) && num < this.CurrentQuote.ItemLabels.Length && num < this.CurrentQuote.ItemValues.Length)
			{
				this.CurrentQuote.ItemLabels[num] = this.itemLabelBoxes[i].Text;
				this.CurrentQuote.ItemValues[num] = (string.IsNullOrEmpty(this.itemTextBoxes[i].Text) ? "0" : this.itemTextBoxes[i].Text);
				num++;
			}
		}
		this.SaveItemRows();
		this.CurrentQuote.IsUnsaved = true;
		// An empty heading name clears both name and description, so a description without a name
		// is not kept.
		if (!string.IsNullOrEmpty(cbBaseHeading.Text))
		{
			this.CurrentQuote.PrimaryHeading = new SectionHeader(cbBaseHeading.Text, this.txtBaseDescription.Text);
		}
		else
		{
			QuoteProject quote = this.CurrentQuote;
			string empty = string.Empty;
			quote.PrimaryHeading = new SectionHeader(empty, empty);
		}
		if (!string.IsNullOrEmpty(this.cbAlternativeHeading.Text))
		{
			this.CurrentQuote.SecondaryHeading = new SectionHeader(this.cbAlternativeHeading.Text, txtAlternativeDescription.Text);
		}
		else
		{
			QuoteProject quote1 = this.CurrentQuote;
			string empty1 = string.Empty;
			quote1.SecondaryHeading = new SectionHeader(empty1, empty1);
		}
	}

	/// <summary>
	/// Shows one extra availability row for each non-empty label in slot 3 and above, filling rows
	/// in order from itemLabelCount. Each row makes the group box taller and moves the add button
	/// down 25 pixels, and the button is hidden once three rows are shown. The caller resets
	/// itemLabelCount to 0 first.
	/// </summary>
	public void LoadCategoryRows()
	{
		for (int i = 3; i < this.CurrentQuote.ItemLabels.Length; i++)
		{
			if (!string.IsNullOrEmpty(this.CurrentQuote.ItemLabels[i]))
			{
				this.itemLabelBoxes[this.itemLabelCount].Text = this.CurrentQuote.ItemLabels[i];
				this.itemTextBoxes[this.itemLabelCount].Text = this.CurrentQuote.ItemValues[i];
				this.itemLabelBoxes[this.itemLabelCount].Visible = true;
				this.itemTextBoxes[this.itemLabelCount].Visible = true;
				this.grpAvailability.Height = this.grpAvailability.Height + (this.itemLabelBoxes[this.itemLabelCount].Height + 5);
				this.btnAddItems.Location = new System.Drawing.Point(this.btnAddItems.Left, this.btnAddItems.Top + 25);
				this.btnAddItems.Visible = true;
				this.itemLabelCount++;
				if (this.itemLabelCount == 3)
				{
					this.btnAddItems.Visible = false;
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds CurrentQuote.ProductLines from the visible category rows, top to bottom, and stops
	/// at the first hidden row. A row with an empty item name still adds a ProductLine, but its
	/// numeric fields keep the ProductLine defaults. An empty tax box falls back to the default tax
	/// percentage.
	/// </summary>
	public void SaveItemRows()
	{
		this.CurrentQuote.ProductLines.Clear();
		// Brings the category tab forward so the rows' Visible flags reflect their own state
		// rather than the hidden tab page.
		tabSummaryItems.SelectedTab = this.tpgFlexibleCategories;
		for (int i = 0; i < this.quantityBoxes.Length; i++)
		{
			if (this.quantityBoxes[i].Visible)
			{
				ProductLine productLine = new ProductLine();
				productLine.ProductName = this.itemBoxes[i].Text;
				if (!string.IsNullOrEmpty(productLine.ProductName))
				{
					productLine.ProductQuantity = NumberUtilities.ParseRoundedInt(this.quantityBoxes[i].Text);
					productLine.ProductBaseprice = NumberUtilities.ParseDouble(this.basePriceBoxes[i].Text);
					productLine.ProductAlternativePrice = NumberUtilities.ParseDouble(this.altPriceBoxes[i].Text);
					productLine.GSTPercentage = NumberUtilities.ParseDouble((string.IsNullOrEmpty(this.taxBoxes[i].Text) ? PricedItem.DefaultTaxPerc.ToString() : this.taxBoxes[i].Text));
				}
				this.CurrentQuote.ProductLines.Add(productLine);
			}
			else if (!this.quantityBoxes[i].Visible)
			{
				return;
			}
		}
	}

	/// <summary>
	/// Hides all six rows (clearing their text), then shows one row for each ProductLine in order.
	/// Each row's remove button gets that line as its Tag. The group box height and the add button
	/// follow the last shown row. This needs at most six lines, because there are only six rows.
	/// </summary>
	public void LoadItemRows()
	{
		ProductLine item;

		for (int i = 0; i < this.quantityBoxes.Length; i++)
		{
			this.SetRowVisible(i, false);
		}
		this.categoryRowIndex = 0;
		while (this.categoryRowIndex < this.CurrentQuote.ProductLines.Count)
		{
			item = (ProductLine)this.CurrentQuote.ProductLines[this.categoryRowIndex];
			int productQuantity = item.ProductQuantity;
			this.quantityBoxes[this.categoryRowIndex].Text = productQuantity.ToString();
			this.itemBoxes[this.categoryRowIndex].Text = item.ProductName;
			// Prices and tax are written only for named lines. An unnamed line shows its quantity,
			// blank price boxes from the earlier hide, and whatever tax text the box already held.
			if (!string.IsNullOrEmpty(item.ProductName))
			{
				double productBaseprice = item.ProductBaseprice;
				this.basePriceBoxes[this.categoryRowIndex].Text = productBaseprice.ToString();
				double productAlternativePrice = item.ProductAlternativePrice;
				this.altPriceBoxes[this.categoryRowIndex].Text = productAlternativePrice.ToString();
				this.taxBoxes[this.categoryRowIndex].Text = item.GSTPercentage.ToString();
			}
			this.grpFlexibleCategories.Height = this.quantityBoxes[this.categoryRowIndex].Top + this.quantityBoxes[this.categoryRowIndex].Height + 7;
			this.btnAddCategories.Top = this.quantityBoxes[this.categoryRowIndex].Top - 3;
			this.removeButtons[this.categoryRowIndex].Tag = item;
			this.SetRowVisible(this.categoryRowIndex, true);
			this.categoryRowIndex++;
		}
		// The loop leaves the index one past the last row, so stepping back makes it point at the
		// last shown row. For example, with two lines it ends at 1.
		this.categoryRowIndex--;
	}

	/// <summary>
	/// Shows or hides every control in one category row. Hiding clears the quantity, item and price
	/// text, but the tax text is kept. Showing a row reveals its remove button and the add button,
	/// except on row 5, the last one, where the add button is hidden because no row is left to add.
	/// </summary>
	public void SetRowVisible(int row, bool visible)
	{
		this.quantityBoxes[row].Visible = visible;
		this.itemBoxes[row].Visible = visible;
		this.basePriceBoxes[row].Visible = visible;
		this.altPriceBoxes[row].Visible = visible;
		this.taxBoxes[row].Visible = visible;
		if (!visible)
		{
			this.quantityBoxes[row].Text = string.Empty;
			this.itemBoxes[row].Text = string.Empty;
			this.basePriceBoxes[row].Text = string.Empty;
			this.altPriceBoxes[row].Text = string.Empty;
		}
		if (visible)
		{
			if (row < this.quantityBoxes.Length)
			{
				this.removeButtons[row].Visible = true;
				this.btnAddCategories.Visible = true;
			}
			if (row == this.quantityBoxes.Length - 1)
			{
				this.btnAddCategories.Visible = false;
			}
		}
		else
		{
			this.removeButtons[row].Visible = visible;
		}
	}

	/// <summary>
	/// Refills both heading combos from the quote's heading lists, then puts the quote's current
	/// heading name and description into the editable text. This text need not match any list
	/// entry.
	/// </summary>
	public void LoadHeadings()
	{
		SectionHeader item;
		cbBaseHeading.Items.Clear();
		this.cbAlternativeHeading.Items.Clear();
		for (int i = 0; i < this.CurrentQuote.BaseHeadingList.Count; i++)
		{
			item = (SectionHeader)this.CurrentQuote.BaseHeadingList[i];
			cbBaseHeading.Items.Add(item);
		}
		for (int i = 0; i < this.CurrentQuote.AlternativeHeadingList.Count; i++)
		{
			item = (SectionHeader)this.CurrentQuote.AlternativeHeadingList[i];
			this.cbAlternativeHeading.Items.Add(item);
		}
		if (this.CurrentQuote.PrimaryHeading != null)
		{
			cbBaseHeading.Text = this.CurrentQuote.PrimaryHeading.HeadingName;
			this.txtBaseDescription.Text = this.CurrentQuote.PrimaryHeading.HeadingDescription;
		}
		if (this.CurrentQuote.SecondaryHeading != null)
		{
			this.cbAlternativeHeading.Text = this.CurrentQuote.SecondaryHeading.HeadingName;
			txtAlternativeDescription.Text = this.CurrentQuote.SecondaryHeading.HeadingDescription;
		}
	}

	/// <summary>
	/// Fills cbCompany from the session's contractor list, after a blank entry and an
	/// estimating-department entry, and selects the quote's contractor. It clears whatever Load had
	/// added to the combo. Any error is reported in a message box and not thrown.
	/// </summary>
	public void LoadContractors()
	{
		ContractorRecord contractor = null;
		ContractorRecord estimatingDepartment = null;
		Exception exception = null;
		this.contractorList = new ArrayList();
		int num = 1;
		cbCompany.Items.Clear();
		cbCompany.Items.Add(string.Empty);
		estimatingDepartment = new ContractorRecord(0, "(Estimating Department)", string.Empty, string.Empty, string.Empty);
		cbCompany.Items.Add(estimatingDepartment);
		try
		{
			// num runs one ahead of i plus one, matching the combo index. The first contractor (i
			// = 0) sits at index 2, after the blank and estimating-department entries, so num is
			// already 2 when it is compared.
			for (int i = 0; i < this.CurrentSession.contractors.Count; i++)
			{
				contractor = this.CurrentSession.contractors[i] as ContractorRecord;
				cbCompany.Items.Add(this.CurrentSession.contractors[i]);
				num++;
				if (this.CurrentQuote.ContactContractor != null)
				{
					// Matching is by company name. The quote's non-empty contact person, fax and
					// email are copied onto the session's own record, so they show when it is
					// selected.
					if (this.CurrentQuote.ContactContractor.Contractor == contractor.Contractor)
					{
						this.selectedContractorIndex = num;
						if (!string.IsNullOrEmpty(this.CurrentQuote.ContactContractor.EmailAddress))
						{
							contractor.EmailAddress = this.CurrentQuote.ContactContractor.EmailAddress;
						}
						if (!string.IsNullOrEmpty(this.CurrentQuote.ContactContractor.Fax))
						{
							contractor.Fax = this.CurrentQuote.ContactContractor.Fax;
						}
						if (!string.IsNullOrEmpty(this.CurrentQuote.ContactContractor.ContactPerson))
						{
							contractor.ContactPerson = this.CurrentQuote.ContactContractor.ContactPerson;
						}
					}
				}
				else if (this.CurrentQuote.SelectedContractorId == contractor.Contractor_ID)
				{
					this.selectedContractorIndex = num;
				}
			}
			if (cbCompany.Items.Count > 0)
			{
				cbCompany.SelectedIndex = this.selectedContractorIndex;
			}
		}
		catch (Exception exception1)
		{
			exception = exception1;
			// If the session connection has dropped, one reconnect is tried. The message then says
			// whether the connection is back, so the user can retry.
			if (!this.CurrentSession.IsConnectionOpen())
			{
				if (!this.CurrentSession.OpenConnections())
				{
					MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			else
			{
				MessageBox.Show(string.Concat("A problem occured while loading contractor details. Contact support if this reoccurs.\n\n", exception.Message), "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}

	/// <summary>
	/// Recursively scales child controls, children before their parents. When num2 is 1 (height
	/// unchanged), left, top and width are scaled by num1 and top is effectively kept. Otherwise
	/// only heights are scaled by num2. Casts truncate: with num1 = 1.25, a control at Left 60 and
	/// Width 723 moves to 75 and becomes 903 wide.
	/// </summary>
	public void ScaleControls(Control control, float num1, float num2)
	{
		this.SuspendLayout();
		foreach (Control control2 in control.Controls)
		{
			if (control2.Controls.Count != 0)
			{
				this.ScaleControls(control2, num1, num2);
			}
			if (num2 == 1f)
			{
				control2.Left = (int)((float)control2.Left * num1);
				control2.Top = (int)((float)control2.Top * num2);
				control2.Width = (int)((float)control2.Width * num1);
			}
			else
			{
				control2.Height = (int)((float)control2.Height * num2);
			}
		}
		this.ResumeLayout();
	}

	/// <summary>
	/// Reads summary notes into Notes. The query returns every note with OrderIndex &gt; 0, plus
	/// any note whose ID is in the quote's saved list, so saved notes appear even when they would
	/// otherwise be left out.
	/// </summary>
	public void LoadSummaryNotes()
	{
		OdbcDataReader item;
		string empty = null;
		SummaryNote summaryNote;
		byte num1;
		Exception exception;
		OdbcCommand odbcCommand = null;
		item = null;
		summaryNote = null;
		exception = null;
		try
		{
			int summaryID = 0;
			empty = string.Empty;
			if (this.CurrentQuote.SummaryNoteIds != null)
			{
				for (int i = 0; i < this.CurrentQuote.SummaryNoteIds.Length; i++)
				{
					// Entries of -1 are skipped. Each ID is an int turned into text, so only
					// digits are added. With saved IDs 5 and 9, the clause becomes "WHERE
					// OrderIndex > 0  OR ID = 5 OR ID = 9;".
					if (this.CurrentQuote.SummaryNoteIds[i] != -1)
					{
						summaryID = this.CurrentQuote.SummaryNoteIds[i];
						empty = string.Concat(empty, string.Concat(" OR ID = ", System.Convert.ToInt32(summaryID.ToString())));
					}
				}
			}
			odbcCommand = new OdbcCommand(string.Concat("SELECT * FROM SummaryNotes WHERE OrderIndex > 0 ", empty, ";"), this.connection);
			item = odbcCommand.ExecuteReader();
			this.Notes = new ArrayList();
			while (item.Read())
			{
				// Columns are read by position. Column 3 becomes a bool that is true when it
				// parses to 1 or more.
				if (NumberUtilities.ParseRoundedInt(item[3].ToString()) < 1)
				{
					num1 = 0;
				}
				else
				{
					num1 = 1;
				}
				summaryNote = new SummaryNote(NumberUtilities.ParseRoundedInt(item[0].ToString()), item[1].ToString(), NumberUtilities.ParseRoundedInt(item[2].ToString()), num1 != 0);
				// A note already in the list, as judged by SummaryNote's own equality, is skipped,
				// so a row matched twice is only added once.
				if (this.Notes.Contains(summaryNote))
				{
					continue;
				}
				this.Notes.Add(summaryNote);
			}
			item.Close();
			this.Notes.Sort();
		}
		catch (Exception exception1)
		{
			exception = exception1;
			if (!this.CurrentSession.IsConnectionOpen())
			{
				if (!this.CurrentSession.OpenConnections())
				{
					MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
				else
				{
					MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			else
			{
				MessageBox.Show(string.Concat("A problem occured while loading summary notes. Contact support if this reoccurs.\n\n", exception.Message), "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// After a failure, Notes is an empty list if it is still null, so PopulateNotesList
			// can run without a database result.
			if (this.Notes == null)
			{
				this.Notes = new ArrayList();
			}
		}
	}

	/// <summary>
	/// Rebuilds the checklist from Notes. A note is checked when its ID is in the quote's saved
	/// list (ignoring 0). When the quote has no saved list, or an empty one, notes marked as
	/// default-selected are checked instead.
	/// </summary>
	public void PopulateNotesList()
	{
		ListViewItem item;
		SummaryNote tag = null;
		item = null;
		this.IsLoadingNotes = true;
		this.lvwProjectNotes.Items.Clear();
		for (int i = 0; i < this.Notes.Count; i++)
		{
			tag = (SummaryNote)this.Notes[i];
			item = new ListViewItem();
			item.Text = tag.SummaryText;
			item.Tag = tag;
			if (this.CurrentQuote.SummaryNoteIds != null)
			{
				for (int j = 0; j < this.CurrentQuote.SummaryNoteIds.Length; j++)
				{
					if (tag.Summary_ID == this.CurrentQuote.SummaryNoteIds[j] && this.CurrentQuote.SummaryNoteIds[j] != 0)
					{
						item.Checked = true;
					}
				}
			}
			if (this.CurrentQuote.SummaryNoteIds == null && tag.IsDefaultSelected || this.CurrentQuote.SummaryNoteIds != null && this.CurrentQuote.SummaryNoteIds.Length == 0 && tag.IsDefaultSelected)
			{
				item.Checked = true;
			}
			this.lvwProjectNotes.Items.Add(item);
		}
		this.IsLoadingNotes = false;
	}

	private void SaveBounds()
	{
		this.SavedLeft = this.Left;
		this.SavedTop = this.Top;
		this.SavedHeight = this.Height;
		this.SavedWidth = this.Width;
	}

	/// <summary>
	/// Runs after a resize. It rescales only when the height did not change, so ScaleControls gets
	/// a height ratio of 1 and takes its horizontal branch. It then shares the list view width
	/// among the columns in proportion to their current widths.
	/// </summary>
	private void RescaleLayout()
	{
		if (this.SavedHeight == this.Height)
		{
			this.ScaleWidth = (float)this.Width / (float)this.SavedWidth;
			this.ScaleHeight = (float)this.Height / (float)this.SavedHeight;
			this.ScaleControls(this, this.ScaleWidth, this.ScaleHeight);
			double num = 0;
			for (int i = 0; i < this.lvwProjectNotes.Columns.Count; i++)
			{
				// Columns 3 and 4 get a fixed width when the form is wide enough and are collapsed
				// to 0 otherwise, before the total width is summed.
				if (i == 3 && this.Width - 78 > 554)
				{
					this.lvwProjectNotes.Columns[i].Width = 38;
				}
				else if (i == 3 && this.Width - 78 < 554)
				{
					this.lvwProjectNotes.Columns[i].Width = 0;
				}
				else if (i == 4 && this.Width - 78 > 554)
				{
					this.lvwProjectNotes.Columns[i].Width = 40;
				}
				else if (i == 4 && this.Width - 78 < 554)
				{
					this.lvwProjectNotes.Columns[i].Width = 0;
				}
				num = num + this.lvwProjectNotes.Columns[i].Width;
			}
			for (int j = 0; j < this.lvwProjectNotes.Columns.Count; j++)
			{
				// Each column keeps its share of the total. For example, one 590-pixel column has
				// share 1.0, so in a 903-pixel list it becomes 903 - 56 = 847. At a form width of
				// exactly 637, 116 pixels are held back instead of 56.
				double width = (double)this.lvwProjectNotes.Columns[j].Width / num;
				if (this.Width < 637 || this.Width > 637)
				{
					this.lvwProjectNotes.Columns[j].Width = System.Convert.ToInt32(width * (double)(this.lvwProjectNotes.Width - 56));
				}
				else
				{
					this.lvwProjectNotes.Columns[j].Width = System.Convert.ToInt32(width * (double)(this.lvwProjectNotes.Width - 116));
				}
			}
		}
	}

	/// <summary>
	/// Fills the dialog from CurrentQuote and CurrentSession. The order matters: the contractor
	/// combo is built before its selection is set, notes are loaded before the checklist, and at
	/// least one ProductLine exists before the category rows are drawn.
	/// </summary>
	private void SummaryInformationForm_Load(object sender, System.EventArgs e)
	{
		ContractorRecord contractor;
		byte num;
		ProductLine productLine;
		contractor = null;
		this.IsLoadingNotes = false;
		this.lblGST.Text = string.Concat(this.CurrentQuote.TaxName, " %");
		if (this.CurrentSession.customerConnection == null)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		// The overwrite warning is shown only when the session has a customer connection.
		this.lblOverwriteWarning.Visible = num != 0;
		cbCompany.Items.Clear();
		cbCompany.Items.Add(string.Empty);
		this.selectedContractorIndex = 0;
		contractor = new ContractorRecord(0, "(Estimating Department)", string.Empty, string.Empty, string.Empty);
		// If the saved contact is the estimating department, the quote's own record fills index 1,
		// so its saved person, fax and email come back. Otherwise a blank placeholder is used
		// there.
		if (this.CurrentQuote.ContactContractor != null && !string.IsNullOrEmpty(this.CurrentQuote.ContactContractor.Contractor) && this.CurrentQuote.ContactContractor.Contractor.Contains("Estimating Department"))
		{
			cbCompany.Items.Add(this.CurrentQuote.ContactContractor);
			this.selectedContractorIndex = 1;
			if (!string.IsNullOrEmpty(this.CurrentQuote.SelectedContractorName) && this.CurrentQuote.SelectedContractorName.Contains("Estimating Department"))
			{
				this.selectedContractorIndex = 1;
			}
		}
		else
		{
			cbCompany.Items.Add(contractor);
			if (!string.IsNullOrEmpty(this.CurrentQuote.SelectedContractorName) && this.CurrentQuote.SelectedContractorName.Contains("Estimating Department"))
			{
				this.selectedContractorIndex = 1;
			}
		}
		// With no contractor list on the quote, LoadContractors rebuilds the combo from the
		// session and sets the selection itself.
		if (this.CurrentQuote.Contractors == null || this.CurrentQuote.Contractors != null && this.CurrentQuote.Contractors.Count == 0)
		{
			this.LoadContractors();
		}
		else if (this.CurrentQuote.Contractors != null && this.CurrentQuote.Contractors.Count > 0)
		{
			for (int i = 0; i < this.CurrentQuote.Contractors.Count; i++)
			{
				contractor = (ContractorRecord)this.CurrentQuote.Contractors[i];
				if (this.CurrentQuote.ContactContractor != null)
				{
					// When the saved contact matches by name, it takes the ID from the list entry
					// and replaces that entry in the combo, so the edited contact details are
					// shown.
					if (this.CurrentQuote.ContactContractor.Contractor == contractor.Contractor)
					{
						this.selectedContractorIndex = i + 2;
						this.CurrentQuote.ContactContractor.Contractor_ID = contractor.Contractor_ID;
						contractor = this.CurrentQuote.ContactContractor;
					}
				}
				else if (this.CurrentQuote.SelectedContractorId == contractor.Contractor_ID)
				{
					this.selectedContractorIndex = i + 2;
				}
				cbCompany.Items.Add(contractor);
			}
		}
		else if (!string.IsNullOrEmpty(this.CurrentQuote.SelectedContractorName))
		{
			cbCompany.Items.Add(this.CurrentQuote.SelectedContractorName);
			cbCompany.SelectedIndex = 1;
		}
		// Applied after every branch. If LoadContractors added fewer entries than this index
		// expects, the assignment throws.
		cbCompany.SelectedIndex = this.selectedContractorIndex;
		this.LoadSummaryNotes();
		this.PopulateNotesList();
		if (!string.IsNullOrEmpty(this.CurrentQuote.FreightLabel))
		{
			this.txtFreightLabel.Text = this.CurrentQuote.FreightLabel;
		}
		this.txtFreight.Text = this.CurrentQuote.FreightCharges.ToString();
		// Only slots 0 to 2 are assumed here. Extra rows are restored from slot 3 upward by
		// LoadCategoryRows, starting from an empty count.
		if (this.CurrentQuote.ItemLabels != null && this.CurrentQuote.ItemLabels.Length > 0)
		{
			this.txtFansAvailability.Text = this.CurrentQuote.ItemValues[0];
			this.txtSilencersAvailability.Text = this.CurrentQuote.ItemValues[1];
			txtSWSIAvailability.Text = this.CurrentQuote.ItemValues[2];
			if (this.CurrentQuote.ItemLabels.Length > 3)
			{
				this.itemLabelCount = 0;
				this.LoadCategoryRows();
			}
		}
		// The category grid always shows at least one row, so an empty quote gets one blank
		// ProductLine first.
		if (this.CurrentQuote.ProductLines.Count == 0)
		{
			productLine = new ProductLine();
			this.CurrentQuote.ProductLines.Add(productLine);
		}
		this.LoadItemRows();
		// Only user level 2 can open the summary-note editor.
		if (this.CurrentSession.salesUserLevel == 2)
		{
			this.btnEditSummaryData.Visible = true;
		}
		this.LoadHeadings();
		// The designer text uses "$" as a placeholder, which is swapped for the session's output
		// currency symbol.
		this.lblFreightCurrency.Text = this.lblFreightCurrency.Text.Replace("$", this.CurrentSession.outputCurrencySymbol);
		this.lblBasePrice.Text = this.lblBasePrice.Text.Replace("$", this.CurrentSession.outputCurrencySymbol);
		this.lblAltPrice.Text = this.lblAltPrice.Text.Replace("$", this.CurrentSession.outputCurrencySymbol);
		// When the session currency differs from the project currency, a note tells the user that
		// entered values are converted to the project currency when printed.
		if (this.CurrentSession.outputCurrency != this.CurrentSession.Project.OutputCurrency)
		{
			this.lblExchangeNote.Visible = true;
			this.lblExchangeNote.Text = string.Concat(string.Concat(string.Concat(string.Concat("Enter values in ", this.CurrentSession.outputCurrencySymbol), ", these will be converted to "), this.CurrentSession.Project.OutputCurrencySymbol), " when printed.");
		}
		// For the alternate brand, the SWSI/DWDI row is hidden and the add button moves up to the
		// Silencers row.
		if (this.CurrentSession.IsAlternateBrand())
		{
			this.lblVariableCategory1.Visible = false;
			txtSWSIAvailability.Visible = false;
			this.btnAddItems.Top = this.txtSilencersAvailability.Top;
		}
	}

	/// <summary>
	/// Entries that are not ContractorRecords, such as the blank string or a plain contractor name,
	/// clear the contact fields. A record fills the fields from its own values.
	/// </summary>
	private void cbCompany_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		ContractorRecord contractor;
		contractor = null;
		if (cbCompany.SelectedItem.GetType() != typeof(ContractorRecord))
		{
			txtContactPerson.Text = string.Empty;
			txtFax.Text = string.Empty;
			this.txtEmailAddress.Text = string.Empty;
		}
		else
		{
			contractor = (ContractorRecord)cbCompany.SelectedItem;
			txtContactPerson.Text = contractor.ContactPerson;
			this.txtEmailAddress.Text = contractor.EmailAddress;
			txtFax.Text = contractor.Fax;
		}
	}

	/// <summary>
	/// Nothing is written to CurrentQuote. The result ends the dialog: the form is hidden, not
	/// disposed.
	/// </summary>
	private void btnCancel_Click(object sender, System.EventArgs e)
	{
		base.DialogResult = DialogResult.Cancel;
	}

	/// <summary>
	/// ItemCheck fires before the state changes, so Checked still holds the old value. Checking a
	/// new item is refused once the limit is reached: 6 notes, or 12 for the alternate brand.
	/// Unchecking is always allowed.
	/// </summary>
	private void lvwProjectNotes_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
	{
		if (!this.IsLoadingNotes)
		{
			int num = 6;
			if (this.CurrentSession.IsAlternateBrand())
			{
				num = 12;
			}
			if (!this.lvwProjectNotes.Items[e.Index].Checked && this.lvwProjectNotes.CheckedItems.Count >= num)
			{
				MessageBox.Show(string.Concat(string.Concat("Maximum ", num), " items can be selected"), "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.NewValue = CheckState.Unchecked;
			}
		}
	}

	/// <summary>
	/// Reveals the next extra availability row, makes the group 5 pixels taller than the row, and
	/// moves the add button down 25 pixels. The button is hidden after the third row.
	/// </summary>
	private void btnAddItems_Click(object sender, System.EventArgs e)
	{
		if (this.itemLabelCount < 3)
		{
			this.itemLabelBoxes[this.itemLabelCount].Visible = true;
			this.itemTextBoxes[this.itemLabelCount].Visible = true;
			this.btnAddItems.Location = new System.Drawing.Point(this.btnAddItems.Left, this.btnAddItems.Top + 25);
			this.grpAvailability.Height = this.grpAvailability.Height + (this.itemLabelBoxes[this.itemLabelCount].Height + 5);
			this.itemLabelCount++;
			if (this.itemLabelCount == 3)
			{
				this.btnAddItems.Visible = false;
			}
		}
	}

	/// <summary>
	/// Shows the next row with the default tax, then saves and reloads so the new row becomes a
	/// ProductLine. That reload gives its remove button a Tag. For example, with one line the index
	/// goes 0 to 1, saving gives two lines, and loading leaves the index at 1.
	/// </summary>
	private void btnAddCategories_Click(object sender, System.EventArgs e)
	{
		if (this.categoryRowIndex < 6)
		{
			this.categoryRowIndex++;
			this.SetRowVisible(this.categoryRowIndex, true);
			this.taxBoxes[this.categoryRowIndex].Text = PricedItem.DefaultTaxPerc.ToString();
			this.SaveItemRows();
			this.LoadItemRows();
		}
	}

	/// <summary>
	/// Writes the changes, returns OK and closes the form.
	/// </summary>
	private void btnSave_Click(object sender, System.EventArgs e)
	{
		this.ApplyChanges();
		base.DialogResult = DialogResult.OK;
		base.Close();
	}

	/// <summary>
	/// Writes the changes and returns Yes, so the caller can tell "OK and Print" apart from a plain
	/// OK.
	/// </summary>
	private void btnPrint_Click(object sender, System.EventArgs e)
	{
		this.ApplyChanges();
		base.DialogResult = DialogResult.Yes;
	}

	/// <summary>
	/// Opens the note editor on the same connection. Only after OK are the notes re-read and the
	/// checklist rebuilt; the quote's saved selection decides which notes are checked again.
	/// </summary>
	private void btnEditSummaryData_Click(object sender, System.EventArgs e)
	{
		SummaryNotesForm notesForm;
		notesForm = null;
		notesForm = new SummaryNotesForm();
		notesForm.odbcConnection = this.connection;
		notesForm.StartPosition = FormStartPosition.CenterScreen;
		notesForm.Owner = this.CurrentSession;
		if (notesForm.ShowDialog() == DialogResult.OK)
		{
			this.lvwProjectNotes.Items.Clear();
			this.LoadSummaryNotes();
			this.PopulateNotesList();
			this.Refresh();
		}
	}

	/// <summary>
	/// Removes the ProductLine stored in the clicked button's Tag and redraws the rows. Only Yes
	/// removes; No and Cancel do nothing. If the last line is removed, a blank one is added so one
	/// row stays visible.
	/// </summary>
	private void btnRemoveCategory_Click(object sender, System.EventArgs e)
	{
		ProductLine tag;
		Button button = null;
		tag = null;
		if (MessageBox.Show("Are you sure you wish to entirely remove this Category?", "Product Selection Program", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			button = (Button)sender;
			tag = (ProductLine)button.Tag;
			this.CurrentQuote.ProductLines.Remove(tag);
			if (this.CurrentQuote.ProductLines.Count == 0)
			{
				this.CurrentQuote.ProductLines.Add(new ProductLine());
			}
			this.LoadItemRows();
		}
	}

	/// <summary>
	/// Picking a stored SectionHeader copies its description. Typed text is not a SectionHeader, so
	/// in that case the description box is left as it was.
	/// </summary>
	private void cbBaseHeading_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		SectionHeader heading;
		heading = null;
		if (cbBaseHeading.SelectedItem != null && cbBaseHeading.SelectedItem.GetType() == typeof(SectionHeader))
		{
			heading = (SectionHeader)cbBaseHeading.SelectedItem;
			this.txtBaseDescription.Text = heading.HeadingDescription;
		}
	}

	private void cbAlternativeHeading_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		SectionHeader heading;
		heading = null;
		if (this.cbAlternativeHeading.SelectedItem != null && this.cbAlternativeHeading.SelectedItem.GetType() == typeof(SectionHeader))
		{
			heading = (SectionHeader)this.cbAlternativeHeading.SelectedItem;
			txtAlternativeDescription.Text = heading.HeadingDescription;
		}
	}

	/// <summary>
	/// Clearing DialogResult here keeps a click on the tab page from ending the dialog.
	/// </summary>
	private void tpgCustomiseHeadings_Click(object sender, System.EventArgs e)
	{
		base.DialogResult = DialogResult.None;
	}

	private void SummaryInformationForm_ResizeEnd(object sender, System.EventArgs e)
	{
		this.RescaleLayout();
	}

	/// <summary>
	/// Captures the bounds at the start of a resize, for RescaleLayout to compare against at the
	/// end.
	/// </summary>
	private void SummaryInformationForm_ResizeBegin(object sender, System.EventArgs e)
	{
		this.SaveBounds();
	}

	/// <summary>
	/// When disposing, the component container is released first, and the finally block ensures the
	/// base form is still disposed if that step throws.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (!disposing)
		{
			base.Dispose(false);
		}
		else
		{
			try
			{
				this.DisposeComponents();
			}
			finally
			{
				base.Dispose(true);
			}
		}
	}
}
