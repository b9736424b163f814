/*
 * A modal search dialog that turns the user's quote criteria into one ODBC SQL query, runs it, and
 * passes the open reader to a QuoteSearchDialog so the user can pick a quote. Load fills the
 * drop-downs from lists held by the owning MainForm and from a contractor list merged with
 * database rows. Every handler casts Owner to MainForm, so the form must be shown with a MainForm
 * owner. btnSearch_Click joins condition fragments that each end in "AND", and picks date literal
 * syntax and escaping by whether the driver or connection string mentions MySQL. The key handlers
 * share searchString, boolkey and timer1 to give prefix type-ahead in four list controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Odbc;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Collections;

public class QuotationSearchDetails : Form
{
    private System.Windows.Forms.Timer timer1;
    private System.Windows.Forms.CheckBox cbSelectedContractorsOnly;
    private System.Windows.Forms.CheckedListBox lstContractors;
    private System.Windows.Forms.ComboBox cbProjectType;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.ComboBox cbProjectCategory;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.ComboBox cbConsultants;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.TextBox txtMaximumValue;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.TextBox txtCustomerOrderNumber;
    private System.Windows.Forms.CheckedListBox lstQuoteStatus;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.ComboBox cboOtherCategory;
    private System.Windows.Forms.CheckBox chkQuoteTypeNot;
    private System.Windows.Forms.CheckBox chkSeparateQuoteParts;
    private System.Windows.Forms.Label lblfrm;
    private System.Windows.Forms.TextBox txtQuoteFrom;
    private System.Windows.Forms.Label lblTo;
    private System.Windows.Forms.TextBox txtQuoteTo;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.DateTimePicker dtpDateFrom;
    private System.Windows.Forms.DateTimePicker dtpDateTo;
    private System.Windows.Forms.ComboBox cbSalesEngineer;
    private System.Windows.Forms.TextBox txtConsultant;
    private System.Windows.Forms.TextBox txtProjectName;
    private System.Windows.Forms.TextBox txtMinimumValue;
    private System.Windows.Forms.Button btnSearch;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.GroupBox groupBox9;
    private System.Windows.Forms.Button btnFromFile;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label4;
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Holds the results dialog from the most recent search that returned rows.
    /// </summary>
    private QuoteSearchDialog customSearch;
    /// <summary>
    /// The SELECT column list, kept so it can be handed to the results dialog as well as used in
    /// the query.
    /// </summary>
    private string selectCommandAttributes;

    /// <summary>
    /// Used for the contractor lookup and the search query; its Driver and ConnectionString are
    /// checked for "MySQL" to choose SQL syntax.
    /// </summary>
    public OdbcConnection connection;
    /// <summary>
    /// Copied from the checkbox at search time so the caller knows whether result rows are per
    /// quote part or per quote.
    /// </summary>
    public bool ShowSeparateQuoteParts;
    /// <summary>
    /// Set only when the results dialog returns OK; otherwise it keeps its previous value.
    /// </summary>
    public int SelectedQuoteId;

    /// <summary>
    /// Set by a KeyDown handler when Escape is pressed so the KeyPress that follows skips
    /// type-ahead; cleared on every other key.
    /// </summary>
    private bool boolkey;
    /// <summary>
    /// Type-ahead prefix shared by all four list controls; emptied by Escape or by the timer tick.
    /// </summary>
    private string searchString;

    /// <summary>
    /// Only stores the connection; the lists are filled in Load, once Owner is set.
    /// </summary>
    public QuotationSearchDetails(OdbcConnection connection)
    {
        InitializeComponent();
        this.connection = connection;
    }

    /// <summary>
    /// The container holds timer1, so disposing it stops and releases the timer; the finally makes
    /// sure base disposal still runs if that throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                if (components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        else
            base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout. The date pickers show a checkbox and start unchecked, so date filters stay
    /// off until ticked. The status list order matters because the search uses item indices as
    /// status codes. The Cancel and Load from File buttons carry DialogResults that close the modal
    /// form, and AcceptButton makes Enter run the search.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.lblfrm = new System.Windows.Forms.Label();
        this.txtQuoteFrom = new System.Windows.Forms.TextBox();
        this.lblTo = new System.Windows.Forms.Label();
        this.txtQuoteTo = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.dtpDateFrom = new System.Windows.Forms.DateTimePicker();
        this.dtpDateTo = new System.Windows.Forms.DateTimePicker();
        this.cbSalesEngineer = new System.Windows.Forms.ComboBox();
        this.txtConsultant = new System.Windows.Forms.TextBox();
        this.txtProjectName = new System.Windows.Forms.TextBox();
        this.txtMinimumValue = new System.Windows.Forms.TextBox();
        this.btnSearch = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.groupBox9 = new System.Windows.Forms.GroupBox();
        this.cboOtherCategory = new System.Windows.Forms.ComboBox();
        this.label16 = new System.Windows.Forms.Label();
        this.lstQuoteStatus = new System.Windows.Forms.CheckedListBox();
        this.label15 = new System.Windows.Forms.Label();
        this.txtCustomerOrderNumber = new System.Windows.Forms.TextBox();
        this.chkSeparateQuoteParts = new System.Windows.Forms.CheckBox();
        this.label14 = new System.Windows.Forms.Label();
        this.label13 = new System.Windows.Forms.Label();
        this.txtMaximumValue = new System.Windows.Forms.TextBox();
        this.cbConsultants = new System.Windows.Forms.ComboBox();
        this.cbProjectType = new System.Windows.Forms.ComboBox();
        this.label12 = new System.Windows.Forms.Label();
        this.cbProjectCategory = new System.Windows.Forms.ComboBox();
        this.label11 = new System.Windows.Forms.Label();
        this.lstContractors = new System.Windows.Forms.CheckedListBox();
        this.cbSelectedContractorsOnly = new System.Windows.Forms.CheckBox();
        this.label10 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label8 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.btnFromFile = new System.Windows.Forms.Button();
        this.timer1 = new System.Windows.Forms.Timer(this.components);
        this.chkQuoteTypeNot = new System.Windows.Forms.CheckBox();
        this.groupBox9.SuspendLayout();
        this.SuspendLayout();
        // 
        // lblfrm
        // 
        this.lblfrm.AutoSize = true;
        this.lblfrm.Location = new System.Drawing.Point(93, 30);
        this.lblfrm.Name = "lblfrm";
        this.lblfrm.Size = new System.Drawing.Size(36, 13);
        this.lblfrm.TabIndex = 2;
        this.lblfrm.Text = "From :";
        // 
        // txtQuoteFrom
        // 
        this.txtQuoteFrom.Location = new System.Drawing.Point(135, 27);
        this.txtQuoteFrom.Name = "txtQuoteFrom";
        this.txtQuoteFrom.Size = new System.Drawing.Size(88, 20);
        this.txtQuoteFrom.TabIndex = 3;
        // 
        // lblTo
        // 
        this.lblTo.AutoSize = true;
        this.lblTo.Location = new System.Drawing.Point(229, 30);
        this.lblTo.Name = "lblTo";
        this.lblTo.Size = new System.Drawing.Size(26, 13);
        this.lblTo.TabIndex = 4;
        this.lblTo.Text = "To :";
        // 
        // txtQuoteTo
        // 
        this.txtQuoteTo.Location = new System.Drawing.Point(261, 27);
        this.txtQuoteTo.Name = "txtQuoteTo";
        this.txtQuoteTo.Size = new System.Drawing.Size(88, 20);
        this.txtQuoteTo.TabIndex = 5;
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(90, 66);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(36, 13);
        this.label2.TabIndex = 7;
        this.label2.Text = "From :";
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(226, 66);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(26, 13);
        this.label3.TabIndex = 9;
        this.label3.Text = "To :";
        // 
        // dtpDateFrom
        // 
        this.dtpDateFrom.Checked = false;
        this.dtpDateFrom.CustomFormat = "";
        this.dtpDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dtpDateFrom.Location = new System.Drawing.Point(123, 62);
        this.dtpDateFrom.Name = "dtpDateFrom";
        this.dtpDateFrom.ShowCheckBox = true;
        this.dtpDateFrom.Size = new System.Drawing.Size(100, 20);
        this.dtpDateFrom.TabIndex = 8;
        // 
        // dtpDateTo
        // 
        this.dtpDateTo.Checked = false;
        this.dtpDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dtpDateTo.Location = new System.Drawing.Point(253, 62);
        this.dtpDateTo.Name = "dtpDateTo";
        this.dtpDateTo.ShowCheckBox = true;
        this.dtpDateTo.Size = new System.Drawing.Size(97, 20);
        this.dtpDateTo.TabIndex = 10;
        // 
        // cbSalesEngineer
        // 
        this.cbSalesEngineer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbSalesEngineer.FormattingEnabled = true;
        this.cbSalesEngineer.Location = new System.Drawing.Point(101, 288);
        this.cbSalesEngineer.Name = "cbSalesEngineer";
        this.cbSalesEngineer.Size = new System.Drawing.Size(237, 21);
        this.cbSalesEngineer.TabIndex = 19;
        this.cbSalesEngineer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbSalesEngineer_KeyPress);
        this.cbSalesEngineer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbSalesEngineer_KeyDown);
        // 
        // txtConsultant
        // 
        this.txtConsultant.Location = new System.Drawing.Point(101, 121);
        this.txtConsultant.Name = "txtConsultant";
        this.txtConsultant.Size = new System.Drawing.Size(237, 20);
        this.txtConsultant.TabIndex = 14;
        // 
        // txtProjectName
        // 
        this.txtProjectName.Location = new System.Drawing.Point(101, 94);
        this.txtProjectName.Name = "txtProjectName";
        this.txtProjectName.Size = new System.Drawing.Size(237, 20);
        this.txtProjectName.TabIndex = 12;
        // 
        // txtMinimumValue
        // 
        this.txtMinimumValue.Location = new System.Drawing.Point(135, 319);
        this.txtMinimumValue.MaxLength = 12;
        this.txtMinimumValue.Name = "txtMinimumValue";
        this.txtMinimumValue.Size = new System.Drawing.Size(72, 20);
        this.txtMinimumValue.TabIndex = 22;
        // 
        // btnSearch
        // 
        this.btnSearch.Location = new System.Drawing.Point(38, 601);
        this.btnSearch.Name = "btnSearch";
        this.btnSearch.Size = new System.Drawing.Size(85, 24);
        this.btnSearch.TabIndex = 32;
        this.btnSearch.Text = "&Search";
        this.btnSearch.UseVisualStyleBackColor = true;
        this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(262, 601);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(85, 24);
        this.btnCancel.TabIndex = 34;
        this.btnCancel.Text = "&Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // groupBox9
        // 
        this.groupBox9.Controls.Add(this.chkQuoteTypeNot);
        this.groupBox9.Controls.Add(this.cboOtherCategory);
        this.groupBox9.Controls.Add(this.label16);
        this.groupBox9.Controls.Add(this.lstQuoteStatus);
        this.groupBox9.Controls.Add(this.label15);
        this.groupBox9.Controls.Add(this.txtCustomerOrderNumber);
        this.groupBox9.Controls.Add(this.chkSeparateQuoteParts);
        this.groupBox9.Controls.Add(this.label14);
        this.groupBox9.Controls.Add(this.label13);
        this.groupBox9.Controls.Add(this.txtMaximumValue);
        this.groupBox9.Controls.Add(this.cbConsultants);
        this.groupBox9.Controls.Add(this.cbProjectType);
        this.groupBox9.Controls.Add(this.label12);
        this.groupBox9.Controls.Add(this.cbProjectCategory);
        this.groupBox9.Controls.Add(this.label11);
        this.groupBox9.Controls.Add(this.lstContractors);
        this.groupBox9.Controls.Add(this.cbSelectedContractorsOnly);
        this.groupBox9.Controls.Add(this.label10);
        this.groupBox9.Controls.Add(this.dtpDateFrom);
        this.groupBox9.Controls.Add(this.label2);
        this.groupBox9.Controls.Add(this.cbSalesEngineer);
        this.groupBox9.Controls.Add(this.label5);
        this.groupBox9.Controls.Add(this.label9);
        this.groupBox9.Controls.Add(this.label1);
        this.groupBox9.Controls.Add(this.txtConsultant);
        this.groupBox9.Controls.Add(this.label3);
        this.groupBox9.Controls.Add(this.lblTo);
        this.groupBox9.Controls.Add(this.label4);
        this.groupBox9.Controls.Add(this.dtpDateTo);
        this.groupBox9.Controls.Add(this.label8);
        this.groupBox9.Controls.Add(this.lblfrm);
        this.groupBox9.Controls.Add(this.label7);
        this.groupBox9.Controls.Add(this.txtQuoteFrom);
        this.groupBox9.Controls.Add(this.txtQuoteTo);
        this.groupBox9.Controls.Add(this.txtMinimumValue);
        this.groupBox9.Controls.Add(this.label6);
        this.groupBox9.Controls.Add(this.txtProjectName);
        this.groupBox9.Location = new System.Drawing.Point(8, 12);
        this.groupBox9.Name = "groupBox9";
        this.groupBox9.Size = new System.Drawing.Size(364, 583);
        this.groupBox9.TabIndex = 0;
        this.groupBox9.TabStop = false;
        this.groupBox9.Text = "Load From Database";
        // 
        // cboOtherCategory
        // 
        this.cboOtherCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboOtherCategory.FormattingEnabled = true;
        this.cboOtherCategory.Location = new System.Drawing.Point(101, 555);
        this.cboOtherCategory.Name = "cboOtherCategory";
        this.cboOtherCategory.Size = new System.Drawing.Size(134, 21);
        this.cboOtherCategory.TabIndex = 36;
        // 
        // label16
        // 
        this.label16.AutoSize = true;
        this.label16.Location = new System.Drawing.Point(2, 555);
        this.label16.Name = "label16";
        this.label16.Size = new System.Drawing.Size(81, 13);
        this.label16.TabIndex = 35;
        this.label16.Text = "Other Category:";
        // 
        // lstQuoteStatus
        // 
        this.lstQuoteStatus.CheckOnClick = true;
        this.lstQuoteStatus.FormattingEnabled = true;
        this.lstQuoteStatus.Items.AddRange(new object[] {
            "Open",
            "Accepted",
            "Ignore",
            "Dead",
            "Lost",
            "Negotiating",
            "Under Const."});
        this.lstQuoteStatus.Location = new System.Drawing.Point(101, 350);
        this.lstQuoteStatus.Name = "lstQuoteStatus";
        this.lstQuoteStatus.Size = new System.Drawing.Size(106, 94);
        this.lstQuoteStatus.TabIndex = 34;
        // 
        // label15
        // 
        this.label15.Location = new System.Drawing.Point(8, 519);
        this.label15.Name = "label15";
        this.label15.Size = new System.Drawing.Size(81, 36);
        this.label15.TabIndex = 32;
        this.label15.Text = "Customer Order Number:";
        this.label15.TextAlign = System.Drawing.ContentAlignment.TopRight;
        // 
        // txtCustomerOrderNumber
        // 
        this.txtCustomerOrderNumber.Location = new System.Drawing.Point(101, 525);
        this.txtCustomerOrderNumber.Name = "txtCustomerOrderNumber";
        this.txtCustomerOrderNumber.Size = new System.Drawing.Size(134, 20);
        this.txtCustomerOrderNumber.TabIndex = 33;
        // 
        // chkSeparateQuoteParts
        // 
        this.chkSeparateQuoteParts.AutoSize = true;
        this.chkSeparateQuoteParts.Checked = true;
        this.chkSeparateQuoteParts.CheckState = System.Windows.Forms.CheckState.Checked;
        this.chkSeparateQuoteParts.Location = new System.Drawing.Point(101, 447);
        this.chkSeparateQuoteParts.Name = "chkSeparateQuoteParts";
        this.chkSeparateQuoteParts.Size = new System.Drawing.Size(158, 17);
        this.chkSeparateQuoteParts.TabIndex = 27;
        this.chkSeparateQuoteParts.Text = "Show Separate Quote Parts";
        this.chkSeparateQuoteParts.UseVisualStyleBackColor = true;
        // 
        // label14
        // 
        this.label14.AutoSize = true;
        this.label14.Location = new System.Drawing.Point(222, 322);
        this.label14.Name = "label14";
        this.label14.Size = new System.Drawing.Size(33, 13);
        this.label14.TabIndex = 23;
        this.label14.Text = "Max :";
        // 
        // label13
        // 
        this.label13.AutoSize = true;
        this.label13.Location = new System.Drawing.Point(98, 322);
        this.label13.Name = "label13";
        this.label13.Size = new System.Drawing.Size(30, 13);
        this.label13.TabIndex = 21;
        this.label13.Text = "Min :";
        // 
        // txtMaximumValue
        // 
        this.txtMaximumValue.Location = new System.Drawing.Point(261, 319);
        this.txtMaximumValue.Name = "txtMaximumValue";
        this.txtMaximumValue.Size = new System.Drawing.Size(72, 20);
        this.txtMaximumValue.TabIndex = 24;
        // 
        // cbConsultants
        // 
        this.cbConsultants.FormattingEnabled = true;
        this.cbConsultants.Location = new System.Drawing.Point(101, 120);
        this.cbConsultants.Name = "cbConsultants";
        this.cbConsultants.Size = new System.Drawing.Size(237, 21);
        this.cbConsultants.TabIndex = 14;
        this.cbConsultants.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbConsultants_KeyPress);
        this.cbConsultants.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbConsultants_KeyDown);
        // 
        // cbProjectType
        // 
        this.cbProjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbProjectType.FormattingEnabled = true;
        this.cbProjectType.Items.AddRange(new object[] {
            "",
            "Tender",
            "Non-Tender",
            "D&C",
            "Budget",
            "Wholesaler",
            "Interstate"});
        this.cbProjectType.Location = new System.Drawing.Point(101, 497);
        this.cbProjectType.Name = "cbProjectType";
        this.cbProjectType.Size = new System.Drawing.Size(134, 21);
        this.cbProjectType.TabIndex = 31;
        // 
        // label12
        // 
        this.label12.AutoSize = true;
        this.label12.Location = new System.Drawing.Point(24, 500);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(66, 13);
        this.label12.TabIndex = 30;
        this.label12.Text = "Quote Type:";
        // 
        // cbProjectCategory
        // 
        this.cbProjectCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbProjectCategory.FormattingEnabled = true;
        this.cbProjectCategory.Location = new System.Drawing.Point(101, 470);
        this.cbProjectCategory.Name = "cbProjectCategory";
        this.cbProjectCategory.Size = new System.Drawing.Size(134, 21);
        this.cbProjectCategory.TabIndex = 29;
        this.cbProjectCategory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbProjectCategory_KeyPress);
        this.cbProjectCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbProjectCategory_KeyDown);
        // 
        // label11
        // 
        this.label11.AutoSize = true;
        this.label11.Location = new System.Drawing.Point(2, 473);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(88, 13);
        this.label11.TabIndex = 28;
        this.label11.Text = "Project Category:";
        // 
        // lstContractors
        // 
        this.lstContractors.CheckOnClick = true;
        this.lstContractors.FormattingEnabled = true;
        this.lstContractors.Location = new System.Drawing.Point(101, 147);
        this.lstContractors.Name = "lstContractors";
        this.lstContractors.Size = new System.Drawing.Size(237, 109);
        this.lstContractors.TabIndex = 16;
        this.lstContractors.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstContractors_KeyPress);
        this.lstContractors.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lstContractors_KeyDown);
        // 
        // cbSelectedContractorsOnly
        // 
        this.cbSelectedContractorsOnly.AutoSize = true;
        this.cbSelectedContractorsOnly.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
        this.cbSelectedContractorsOnly.Location = new System.Drawing.Point(101, 260);
        this.cbSelectedContractorsOnly.Name = "cbSelectedContractorsOnly";
        this.cbSelectedContractorsOnly.Size = new System.Drawing.Size(144, 17);
        this.cbSelectedContractorsOnly.TabIndex = 17;
        this.cbSelectedContractorsOnly.Text = "Selected Contractor Only";
        this.cbSelectedContractorsOnly.UseVisualStyleBackColor = true;
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new System.Drawing.Point(50, 350);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(40, 13);
        this.label10.TabIndex = 25;
        this.label10.Text = "Status:";
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(9, 291);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(81, 13);
        this.label5.TabIndex = 18;
        this.label5.Text = "Sales Engineer:";
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(19, 66);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(68, 13);
        this.label9.TabIndex = 6;
        this.label9.Text = "Date Range:";
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(28, 150);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(59, 13);
        this.label1.TabIndex = 15;
        this.label1.Text = "Contractor:";
        // 
        // label4
        // 
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(27, 123);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(60, 13);
        this.label4.TabIndex = 13;
        this.label4.Text = "Consultant:";
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Location = new System.Drawing.Point(8, 30);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(79, 13);
        this.label8.TabIndex = 1;
        this.label8.Text = "Quote Number:";
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(21, 322);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(69, 13);
        this.label7.TabIndex = 20;
        this.label7.Text = "Quote Value:";
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(13, 97);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(74, 13);
        this.label6.TabIndex = 11;
        this.label6.Text = "Project Name:";
        // 
        // btnFromFile
        // 
        this.btnFromFile.DialogResult = System.Windows.Forms.DialogResult.Ignore;
        this.btnFromFile.Location = new System.Drawing.Point(149, 601);
        this.btnFromFile.Name = "btnFromFile";
        this.btnFromFile.Size = new System.Drawing.Size(86, 24);
        this.btnFromFile.TabIndex = 33;
        this.btnFromFile.Text = "&Load from File";
        this.btnFromFile.UseVisualStyleBackColor = true;
        this.btnFromFile.Click += new System.EventHandler(this.dummy_method);
        // 
        // timer1
        // 
        this.timer1.Interval = 10000;
        this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
        // 
        // chkQuoteTypeNot
        // 
        this.chkQuoteTypeNot.AutoSize = true;
        this.chkQuoteTypeNot.Location = new System.Drawing.Point(241, 499);
        this.chkQuoteTypeNot.Name = "chkQuoteTypeNot";
        this.chkQuoteTypeNot.Size = new System.Drawing.Size(66, 17);
        this.chkQuoteTypeNot.TabIndex = 37;
        this.chkQuoteTypeNot.Text = "Not This";
        this.chkQuoteTypeNot.UseVisualStyleBackColor = true;
        // 
        // QuotationSearchDetails
        // 
        this.AcceptButton = this.btnSearch;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(376, 632);
        this.Controls.Add(this.btnFromFile);
        this.Controls.Add(this.groupBox9);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnSearch);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "QuotationSearchDetails";
        this.ShowIcon = false;
        this.Text = "Quotation Search Details";
        this.Load += new System.EventHandler(this.QuotationSearchDetails_Load);
        this.Shown += new System.EventHandler(this.QuotationSearchDetails_Shown);
        this.groupBox9.ResumeLayout(false);
        this.groupBox9.PerformLayout();
        this.ResumeLayout(false);

    }

    /// <summary>
    /// Fills each drop-down with an empty first item so "no filter" can be chosen; the search
    /// treats an item whose text is empty as no filter. Any failure here is reported and the dialog
    /// is hidden instead of shown half filled.
    /// </summary>
    private void QuotationSearchDetails_Load(object sender, EventArgs e)
    {
        MainForm product_selection = (MainForm)this.Owner;

        try
        {
            this.cbSalesEngineer.Items.Clear();
            this.cbSalesEngineer.Items.Add(string.Empty);
            this.cbSalesEngineer.Items.AddRange(product_selection.salesmen.ToArray());

            // The contractor list is built from both the owner's list and the database; see
            // fill_contractor_list.
            ArrayList t = fill_contractor_list();
            this.lstContractors.Items.Clear();
            this.lstContractors.Items.AddRange(t.ToArray());

            this.cbProjectCategory.Items.Clear();
            this.cbProjectCategory.Items.Add(string.Empty);
            this.cbProjectCategory.Items.AddRange(product_selection.projectCategories.ToArray());

            this.cbProjectType.Items.Clear();
            this.cbProjectType.Items.Add(string.Empty);
            this.cbProjectType.Items.AddRange(product_selection.Project.ProjectTypes.ToArray());

            this.cboOtherCategory.Items.Clear();
            this.cboOtherCategory.Items.Add(string.Empty);
            this.cboOtherCategory.Items.AddRange(product_selection.Project.TheFanManager.OtherCategories.ToArray());

            // With a customer connection, consultants come from a drop-down of records; otherwise
            // free text is typed, and the search reads whichever control is in use.
            if (((MainForm)this.Owner).customerConnection != null)
            {
                this.cbConsultants.Visible = true;
                this.txtConsultant.Visible = false;
                this.cbConsultants.Items.Clear();
                this.cbConsultants.Items.Add(string.Empty);
                this.cbConsultants.Items.AddRange(product_selection.consultants.ToArray());
            }
            else
            {
                this.cbConsultants.Visible = false;
                this.txtConsultant.Visible = true;
            }

            // Only the label changes. The search writes the checked index, so this item still
            // searches for status code 6.
            if (product_selection.IsAlternateBrand())
                this.lstQuoteStatus.Items[6] = "Won";

            // The From date is set three months back but left unchecked, so ticking it gives a
            // ready default; for example, on 15 May it shows 15 February.
            DateTime date = DateTime.Now;
            DateTime date1 = date.AddMonths(-3);
            this.dtpDateFrom.Value = date1;
            this.dtpDateFrom.Checked = false;

            // Separate quote parts are shown by default except for the alternate brand.
            this.chkSeparateQuoteParts.Checked = (product_selection.IsAlternateBrand() == false);
        }
        catch (Exception exception)
        {
            // If the connection has dropped, one reopen is tried and the message says whether it
            // worked. In every case the form is hidden with DialogResult None.
            Exception _exception = exception;
            if (!((MainForm)this.Owner).IsConnectionOpen())
            {
                if (((MainForm)this.Owner).OpenConnections())
                {
                    MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    this.DialogResult = DialogResult.None;
                    base.Hide();
                }
                else
                {
                    MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.DialogResult = DialogResult.None;
                    base.Hide();
                }
            }
            else
            {
                MessageBox.Show(string.Concat("A problem occured while loading data. Contact support if this reoccurs.\n\n", _exception.Message), "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                this.DialogResult = DialogResult.None;
                base.Hide();
            }
        }
    }

    /// <summary>
    /// Without a customer connection this returns a copy of the owner's contractors. With one, it
    /// returns an empty list if the owner has none. Otherwise it adds database contractors that
    /// have at least one quote_contractors row with Source 0 and a non-null name, skips those
    /// already present by ContractorRecord equality, and sorts the result.
    /// </summary>
    private ArrayList fill_contractor_list()
    {

        ArrayList arrContractors = null;

        OdbcDataReader dataReader1 = null;

        // creating sources based on source=0 in contractors table
        arrContractors = new ArrayList();

        if (((MainForm)Owner).customerConnection == null)
            arrContractors = new ArrayList(((MainForm)Owner).contractors);
        else if (((MainForm)Owner).customerConnection != null && ((MainForm)Owner).contractors.Count > 0)
        {
            arrContractors = new ArrayList(((MainForm)Owner).contractors);

            // Rows are grouped by ContractorID, so each contractor comes back once with its usage
            // count; IDCount > 0 holds for every grouped row.
            OdbcCommand odbcCommand3 = new OdbcCommand("SELECT contractors.ContractorID,contractors.contractor,count(quote_contractors.ContractorID) as IDCount " + " FROM quote_contractors LEFT JOIN Contractors ON quote_contractors.ContractorID = Contractors.ContractorID WHERE " + " quote_contractors.Source = 0 AND contractors.contractor IS NOT NULL GROUP BY quote_contractors.ContractorID HAVING IDCount > 0 ", this.connection);
            dataReader1 = odbcCommand3.ExecuteReader();

            while (dataReader1.Read())
            {
                // Column 0 is the ID and column 1 the name; the other record fields are left empty
                // because only these two are read.
                int contractorId = System.Convert.ToInt32(dataReader1[0]);
                string contractorName = dataReader1[1].ToString();
                string emptyText = string.Empty;

                ContractorRecord crccedReferenceCon = new ContractorRecord(contractorId, contractorName, emptyText, emptyText, string.Empty);

                // if this is a new contractor then add 
                if (arrContractors.Contains(crccedReferenceCon) == false)
                {
                    arrContractors.Add(crccedReferenceCon);
                }
            }

            // The reader is closed before sorting, so the connection is free for the next command.
            dataReader1.Close();
            arrContractors.Sort();
            
        }

        return arrContractors;
    }

    /// <summary>
    /// Builds the WHERE body as fragments that each end in "AND", then closes it with the
    /// IsActiveRevision test so the last AND always has a right side. For example, project "Tower"
    /// with minimum 1000 gives " WHERE  quote.Project LIKE '%Tower%' AND quote.TotalCost&gt;=1000
    /// AND NOT IsActiveRevision = 0 ". The query runs only after the all-quotes check passes. Every
    /// exit apart from choosing a quote leaves DialogResult None so the form stays open.
    /// </summary>
    private void btnSearch_Click(object sender, EventArgs e)
    {
        string strSearchQuery = null;
        ArrayList arrContractors;

        ContractorRecord conttemp = null; // temp Contractor for drilling through list

        int integersubval;
        int x;
        int id;

        OdbcDataReader reader;

        conttemp = null;

        decimal tempMinVal = 0;
        decimal tempMaxVal = 0;

        OdbcCommand OdbcCommandID;

        ConfigItem selProjectCategory = null;  // holds the current selected item in the Project category dropdown
        ConfigItem selProjectType = null;  // holds the current selected item in the Quote Type dropdown
        ContractorRecord selConsultant = null;  // holds the current selected item in the Consultant dropdown

        string selConsultantValue;  // holds selected text in the Consultant dropdown, this needs to be queried separately because of the autocomplete   

        arrContractors = null;
        conttemp = null;

        OdbcCommandID = null;
        reader = null;
        selProjectCategory = null;
        selProjectType = null;
        selConsultant = null;
        selConsultantValue = null;

        try 
        {
            strSearchQuery = "";
            if (!string.IsNullOrEmpty(this.txtProjectName.Text))
            {
                strSearchQuery = strSearchQuery + " quote.Project LIKE '%" + EscapeSqlText(this.txtProjectName.Text) + "%' AND";
            }

            // selConsultantValue stays empty unless a consultant filter is applied; the all-quotes
            // check reads it later.
            selConsultantValue = string.Empty;
            if (((MainForm)Owner).customerConnection == null && !string.IsNullOrEmpty(this.txtConsultant.Text))
            {
                strSearchQuery = strSearchQuery + " quote_part.Consultant LIKE '%" + EscapeSqlText(this.txtConsultant.Text) + "%' AND";

                selConsultantValue = this.txtConsultant.Text;
            }
            else if (((MainForm)Owner).customerConnection != null)
            {
                // The consultant drop-down is editable, so the typed text can differ from the
                // selected item. When it does, the typed text is searched with LIKE instead of the
                // item's name.
                if (this.cbConsultants.SelectedItem != null || !string.IsNullOrEmpty(this.cbConsultants.Text))
                {
                    if (this.cbConsultants.SelectedItem != null && !string.IsNullOrEmpty(this.cbConsultants.SelectedItem.ToString()))
                    {
                        selConsultant = this.cbConsultants.SelectedItem as ContractorRecord;
                        selConsultantValue = selConsultant.Contractor;
                    }
                    if (!string.IsNullOrEmpty(this.cbConsultants.Text) && !this.cbConsultants.Text.Equals(selConsultantValue))
                    {    // terminology notes: this.cbConsultants.Text is the text we typed in, if it's attempted to pick the item from the list selConsultantValue will also be set 
                        selConsultantValue = this.cbConsultants.Text;
                    }


                    if (!string.IsNullOrEmpty(selConsultantValue))
                    {
                        strSearchQuery = strSearchQuery + " quote_part.Consultant LIKE '%" + EscapeSqlText(selConsultantValue) + "%' AND";
                    }
                }
            }

            // Checked contractors are copied and de-duplicated by equality before building the OR
            // group.
            arrContractors = new ArrayList();

            for (x = 0; x < this.lstContractors.CheckedItems.Count; x = x + 1)
            {
                if (arrContractors.Contains(this.lstContractors.CheckedItems[x]) == false)
                    arrContractors.Add(this.lstContractors.CheckedItems[x]);
            }

            if (arrContractors.Count > 0)
            {
                // With "Selected Contractor Only", quotes are matched by contractor name in
                // quote.SelectedContractor. Otherwise any linked quote_contractors row matches by
                // ID and Source flag. For example, ID 5 with Source false and ID 9 with Source
                // true give "( (quote_contractors.ContractorID=5 AND Source=0) OR
                // (quote_contractors.ContractorID=9 AND Source=1)) AND".
                if (this.cbSelectedContractorsOnly.Checked == true)
                {

                    strSearchQuery += "(";

                    conttemp = arrContractors[0] as ContractorRecord;

                    strSearchQuery += " quote.SelectedContractor='" + EscapeSqlText(conttemp.Contractor) + "'";

                    for (x = 1; x < arrContractors.Count; x = x + 1)
                    {
                        strSearchQuery = strSearchQuery + " OR ";

                        conttemp = arrContractors[x] as ContractorRecord;

                        strSearchQuery += " quote.SelectedContractor='" + EscapeSqlText(conttemp.Contractor) + "'";

                    }

                    strSearchQuery = strSearchQuery + ") AND";
                }
                else
                {
                    strSearchQuery = strSearchQuery + "(";

                    conttemp = arrContractors[0] as ContractorRecord;

                    int valSource = (conttemp.Source ? 1 : 0);
                    strSearchQuery = strSearchQuery + " (quote_contractors.ContractorID=" + conttemp.Contractor_ID + " AND Source=" + valSource.ToString() + ")";

                    for (x = 1; x < arrContractors.Count; x = x + 1)
                    {
                        strSearchQuery = strSearchQuery + " OR ";

                        conttemp = arrContractors[x] as ContractorRecord;

                        valSource = (conttemp.Source ? 1 : 0);

                        strSearchQuery = strSearchQuery + " (quote_contractors.ContractorID=" + conttemp.Contractor_ID + " AND Source=" + valSource.ToString() + ")";

                    }

                    strSearchQuery = strSearchQuery + ") AND";
                }
            }

            // The empty first item has empty text, so choosing it adds no salesman filter.
            if (this.cbSalesEngineer.SelectedItem != null && !string.IsNullOrEmpty(this.cbSalesEngineer.SelectedItem.ToString()))
            {
                strSearchQuery = strSearchQuery + " quote.SalesMan LIKE '%" + EscapeSqlText(this.cbSalesEngineer.SelectedItem.ToString()) + "%' AND";
            }


            // id stays 0 when no category is chosen; the all-quotes check relies on that.
            id = 0;
            if (cbProjectCategory.SelectedItem != null && !string.IsNullOrEmpty(cbProjectCategory.SelectedItem.ToString()))
            {
                selProjectCategory = cbProjectCategory.SelectedItem as ConfigItem;

                id = selProjectCategory.propertyItemID;

                // this will become something like:  "quote.ProjectCategoryID=22 AND"
                strSearchQuery = strSearchQuery + " quote.ProjectCategoryID=" + id + " AND";
            }


            // The category and type items must be ConfigItem records, whose propertyItemID is the
            // stored key.
            if (cbProjectType.SelectedItem != null && !string.IsNullOrEmpty(cbProjectType.SelectedItem.ToString()))
            {
                selProjectType = cbProjectType.SelectedItem as ConfigItem;

                integersubval = selProjectType.propertyItemID;

                // NOT is written straight before the comparison, so with type 3 the fragment
                // becomes " NOT quote.QuoteType=3 AND" and the rest of the clause is unaffected.
                if (chkQuoteTypeNot.Checked) strSearchQuery += " NOT";

                strSearchQuery = strSearchQuery + " quote.QuoteType=" + integersubval + " AND";

            }

            // The filter applies only when the text parses as a number. The parsed number, written
            // without separators, goes into the query, so "1,000" becomes 1000.
            if (this.txtMinimumValue.Text.Length > 0 && decimal.TryParse(this.txtMinimumValue.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, null, out tempMinVal))
            {
                strSearchQuery = strSearchQuery + " quote.TotalCost>=" + tempMinVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND";
            }

            if (this.txtMaximumValue.Text.Length > 0 && decimal.TryParse(this.txtMaximumValue.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, null, out tempMaxVal))
            {
                strSearchQuery = strSearchQuery + " quote.TotalCost<=" + tempMaxVal.ToString(System.Globalization.CultureInfo.InvariantCulture) + " AND";
            }

            // CheckedIndices are positions in the designer list, and these are written as status
            // codes. Checking Accepted (1) and Lost (4) gives "( quote_part.QuoteStatus=1 OR
            // quote_part.QuoteStatus=4) AND ".
            if (this.lstQuoteStatus.CheckedItems.Count > 0)
            {
                strSearchQuery = strSearchQuery + "(";

                for (x = 0; x < this.lstQuoteStatus.CheckedIndices.Count; x = x + 1)
                {
                    if (x > 0)
                    {
                        strSearchQuery = strSearchQuery + " OR ";
                    }


                    strSearchQuery = strSearchQuery + " quote_part.QuoteStatus=" + this.lstQuoteStatus.CheckedIndices[x];
    
                }

                strSearchQuery = strSearchQuery + ") AND ";
            }

            // Quote numbers are compared as quoted literals. With only From filled, both bounds
            // use the same value; with only To filled, just the upper bound applies.
            string txtMaxVal = txtQuoteTo.Text;

            if (!string.IsNullOrEmpty(this.txtQuoteFrom.Text))
            {
                strSearchQuery = strSearchQuery + " quote.QuoteNumber>='" + EscapeSqlText(this.txtQuoteFrom.Text) + "' AND";
            }

            if (string.IsNullOrEmpty(txtMaxVal))
            {
                txtMaxVal = this.txtQuoteFrom.Text; // just add the value again to make an EQ comparison.
            }

            if (!string.IsNullOrEmpty(txtMaxVal))
                strSearchQuery = strSearchQuery + " quote.QuoteNumber<='" + EscapeSqlText(txtMaxVal) + "' AND";


            if (!string.IsNullOrEmpty(this.txtCustomerOrderNumber.Text))
            {
                strSearchQuery = strSearchQuery + " quote.PurchaseOrder LIKE '%" + EscapeSqlText(this.txtCustomerOrderNumber.Text) + "%' AND";
            }

            // Only the date part is written. MySQL takes a quoted 'yyyy-MM-dd' literal; other
            // drivers get the #yyyy-MM-dd# date literal form.
            if (this.dtpDateFrom.Checked)
            {
                if (this.connection.Driver.Contains("MySQL") || this.connection.ConnectionString.Contains("MySQL"))
                {
                    DateTime d6 = this.dtpDateFrom.Value;
                    strSearchQuery += " QuoteDate >='" + d6.ToString("yyyy-MM-dd") + "' AND";
                }
                else
                {
                    DateTime d5 = this.dtpDateFrom.Value;
                    strSearchQuery += " QuoteDate >=#" + d5.ToString("yyyy-MM-dd") + "# AND";
                }
            }

            if (this.dtpDateTo.Checked)
            {
                if (this.connection.Driver.Contains("MySQL") || this.connection.ConnectionString.Contains("MySQL"))
                {
                    DateTime d8 = this.dtpDateTo.Value;
                    strSearchQuery = strSearchQuery + " QuoteDate <='" + d8.ToString("yyyy-MM-dd") + "' AND";
                }
                else
                {
                    DateTime d7 = this.dtpDateTo.Value;
                    strSearchQuery = strSearchQuery + " QuoteDate <=#" + d7.ToString("yyyy-MM-dd") + "# AND";
                }
            }

            // Both strings stay empty unless an other category is chosen; index 0 is the empty
            // item.
            string leftJoinQuoteOthers = string.Empty;
            string otherOptions = string.Empty;


            if (this.cboOtherCategory.SelectedIndex > 0)
            {
                // The closing parenthesis here matches the extra "(" that the FROM clause adds
                // when this join is present.
                leftJoinQuoteOthers = "LEFT JOIN quote_other ON quote_other.ID=quote_part.ID)";

                Category OtherSelected = this.cboOtherCategory.SelectedItem as Category;
                Guid OtherId = OtherSelected.OtherCategoryID;

                // The category's Guid is written as a quoted string.
                otherOptions = " (quote_other.CategoryID = '" + OtherId + "') AND ";
            }

            strSearchQuery = " WHERE " + strSearchQuery + otherOptions + " NOT IsActiveRevision = 0 ";


            StringBuilder SelectCommand = new StringBuilder();
            selectCommandAttributes = "quote.ID,quote.QuoteNumber,quote.Project,quote.TotalCost,quote.QuoteDate,quote_types.TypeName,quote.SelectedContractor,quote.Builder,quote.SalesMan,quote.OrderProgress,quote.AcceptChance,quote.EstimatedDate,quote_part.PartCost,quote_part.PartType,quote_part.QuoteStatus,quote_part.Consultant";
            SelectCommand.Append("SELECT " + selectCommandAttributes + " ");


            StringBuilder FromCommand = new StringBuilder();
            // Joins are nested in parentheses pairwise. The quote_other join is inserted only when
            // an other category is chosen, matching the condition added in otherOptions, and then
            // takes a parenthesis level of its own.
            FromCommand.Append("FROM ((" + (leftJoinQuoteOthers.Length > 0 ? "(" : "") + "quote LEFT JOIN quote_part ON quote.ID=quote_part.ID) " + leftJoinQuoteOthers + " LEFT JOIN quote_types ON quote.QuoteType = quote_types.TypeID) LEFT JOIN Quote_Contractors ON quote.ID = Quote_Contractors.ID ");


            // Grouping by the quote columns gives one row per quote. With separate parts checked,
            // the part columns are added so each distinct part combination gets its own row.
            string groupClause = " GROUP BY quote.ID,quote.QuoteNumber,quote.Project,quote.TotalCost,quote.QuoteDate,quote_types.TypeName,quote.SalesMan,quote.OrderProgress,quote.AcceptChance,quote.EstimatedDate,quote.SelectedContractor,quote.Builder";

            ShowSeparateQuoteParts = this.chkSeparateQuoteParts.Checked;

            if (this.chkSeparateQuoteParts.Checked == true)
            {
                groupClause = groupClause + ",quote_part.PartCost,quote_part.PartType,quote_part.QuoteStatus,quote_part.Consultant";
            }
            else
            {
                // Without separate parts, the part columns are replaced so they no longer need
                // grouping. On non-MySQL drivers, status and consultant are wrapped in First()
                // because they are not in GROUP BY; on MySQL they stay bare.
                SelectCommand.Replace("quote_part.PartType", "NULL AS PartType");
                SelectCommand.Replace("quote_part.PartCost", "'' AS PartCost");

                if (this.connection.Driver.Contains("MySQL") == false && this.connection.ConnectionString.Contains("MySQL") == false)
                {
                    SelectCommand.Replace("quote_part.QuoteStatus", "First(quote_part.QuoteStatus) AS QuoteStatus");
                    SelectCommand.Replace("quote_part.Consultant", "First(quote_part.Consultant) AS Consultant");
                }
            }

            // MySQL only: adds the newest comment per quote, chosen by a correlated subquery on
            // the latest DateAdded.
            if (this.connection.Driver.Contains("MySQL") == true || this.connection.ConnectionString.Contains("MySQL") == true)
            {
                SelectCommand.Append(", Quote_Comments.Comment ");
                FromCommand.Append("LEFT JOIN quote_comments ON Quote.ID = Quote_Comments.QuoteID AND Quote_Comments.DateAdded = (SELECT Max(Quote_Comments.DateAdded) FROM quote_comments where Quote_Comments.QuoteID = QUOTE.ID) ");
            }

            // Confirmation is asked only when project name, consultant, contractors, category, a
            // minimum above 0, type, salesman, status, both quote numbers, both dates and order
            // number are all unset.
            bool confirmAllSearch = false;
            if (string.IsNullOrEmpty(this.txtProjectName.Text) && string.IsNullOrEmpty(selConsultantValue) && arrContractors.Count == 0 && id == 0 && tempMinVal <= 0)
            {
                if (cbProjectType.SelectedItem == null || string.IsNullOrEmpty(cbProjectType.SelectedItem.ToString()))
                {

                if (this.cbSalesEngineer.SelectedItem == null || string.IsNullOrEmpty(this.cbSalesEngineer.SelectedItem.ToString()))
                {
                    if (this.lstQuoteStatus.CheckedItems.Count == 0 && string.IsNullOrEmpty(this.txtQuoteFrom.Text) && string.IsNullOrEmpty(txtMaxVal) && !this.dtpDateFrom.Checked && !this.dtpDateTo.Checked && string.IsNullOrEmpty(this.txtCustomerOrderNumber.Text))
                    {
                        confirmAllSearch = true;
                    }
                }
              }
            }

            // Anything but Yes, including No, Cancel or closing the box, abandons the search.
            if (confirmAllSearch && MessageBox.Show("Are you sure you wish to search ALL quotes?", "Product Selection Program", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
            {
                // The form stays open; only a quote chosen from the results sets DialogResult.OK.
                // (The Search button carries no DialogResult: under Mono a modal form starts
                // closing as soon as the button sets one, and resetting it to None comes too late.)
                DialogResult = DialogResult.None;

                return;
            }

            ((MainForm)Owner).ShowProgress();

            // Pieces are joined in SQL clause order: SELECT, FROM, WHERE, GROUP BY.
            OdbcCommandID = new OdbcCommand(SelectCommand.ToString() + FromCommand.ToString() + strSearchQuery + groupClause, this.connection);
            reader = OdbcCommandID.ExecuteReader();

            ((MainForm)Owner).CloseProgress();

            if (reader.HasRows)
            {
                // The open reader is handed to the results dialog, which closes it once read.
                // Otherwise it is closed at the end of this method.
                customSearch = new QuoteSearchDialog(reader);
                customSearch.Top = 15;
                customSearch.Left = 15;
                customSearch.Owner = this.Owner;
                customSearch.StartPosition = FormStartPosition.CenterScreen;
            
                // The query pieces are passed through these properties by name as they stand:
                // projectFilter gets the SELECT, salesmanFilter the FROM, TextValueConverter the
                // WHERE, statusFilter the GROUP BY and reportFilter the column list.
                customSearch.projectFilter = SelectCommand.ToString();
                customSearch.salesmanFilter = FromCommand.ToString();
                customSearch.TextValueConverter = strSearchQuery;
                customSearch.statusFilter = groupClause;
                customSearch.reportFilter = selectCommandAttributes;
                customSearch.databaseConnection = this.connection;

                this.Focus();
                // On OK the chosen ID is copied and this form is hidden with DialogResult OK,
                // which ends its modal display. Any other result keeps the search form open for
                // another try.
                switch (customSearch.ShowDialog())
                {
                    case DialogResult.OK:

                        this.SelectedQuoteId = customSearch.selectedQuoteId;
                        DialogResult = DialogResult.OK;

                        this.Hide();

                        break;

                    default:
                        DialogResult = DialogResult.None;
                        break;
                }
            }
            else
            {
                // An empty result keeps the form open so the criteria can be changed.
                MessageBox.Show("No Quotes Match your specified search pattern", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                DialogResult = DialogResult.None;
            }
        }
        catch (Exception exception)
        {
            // This is the same recovery as in Load, except that the progress display is also
            // closed, since the failure may come after ShowProgress.
            Exception _exception = exception;
            if (!((MainForm)Owner).IsConnectionOpen())
            {
                if (((MainForm)Owner).OpenConnections())
                {
                    MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    ((MainForm)Owner).CloseProgress();
                    DialogResult = DialogResult.None;
                    base.Hide();
                }
                else
                {
                    MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    ((MainForm)Owner).CloseProgress();
                    DialogResult = DialogResult.None;
                    base.Hide();
                }
            }
            else
            {
                MessageBox.Show(string.Concat("A problem occured while loading quote details. Contact support if this reoccurs.\n\n", _exception.Message), "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                ((MainForm)Owner).CloseProgress();
                DialogResult = DialogResult.None;
                base.Hide();
            }
        }
        finally
        {
            // The reader is closed here unless it is already closed, which includes the case where
            // the results dialog closed it.
            if (reader != null && !reader.IsClosed)
            {
                reader.Close();
            }
        }

    }

    /// <summary>
    /// Doubles single quotes so text cannot end the SQL literal. For MySQL, backslashes are doubled
    /// too, since MySQL reads them as escape characters inside strings. For example, O'Brien\x
    /// becomes O''Brien\\x on MySQL and O''Brien\x elsewhere.
    /// </summary>
    private string EscapeSqlText(string value)
    {
        string escaped = value;
        if (this.connection.Driver.Contains("MySQL") || this.connection.ConnectionString.Contains("MySQL"))
            escaped = escaped.Replace("\\", "\\\\");
        return escaped.Replace("'", "''");
    }

    /// <summary>
    /// The button's Cancel DialogResult already ends the modal display; Close also covers a
    /// modeless show.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Empty handler. Clicking the button still closes the modal dialog through its DialogResult of
    /// Ignore.
    /// </summary>
    private void dummy_method(object sender, EventArgs e)
    {


    }

    /// <summary>
    /// Focus is set in Shown rather than Load because controls cannot take focus until the form is
    /// visible.
    /// </summary>
    private void QuotationSearchDetails_Shown(object sender, EventArgs e)
    {
        txtQuoteFrom.Focus();
    }

    /// <summary>
    /// Fires after the 10000 ms interval. It empties the shared prefix and stops the timer, so the
    /// next key press starts a new prefix.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
        this.searchString = string.Empty;
        this.timer1.Stop();
    }

    /// <summary>
    /// KeyDown comes before KeyPress for the same key, so this sets boolkey for the KeyPress that
    /// follows. Escape empties the prefix and blocks its own character from being added.
    /// </summary>
    private void lstContractors_KeyDown(object sender, KeyEventArgs e)
    {
        this.boolkey = false;

        if (e.KeyCode == Keys.Escape)
        {
            searchString = string.Empty;
            this.boolkey = true;
        }
    }

    /// <summary>
    /// Adds the character to the shared prefix and selects the first item whose text starts with
    /// it, ignoring case. Typing "b" then "r" selects the first item starting "Br". Handled is set
    /// only on a match, so the control's own one-letter search does not override it. With no match
    /// the key falls through to default handling, while the prefix keeps the character.
    /// </summary>
    private void lstContractors_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (this.boolkey == true)
        {
            return;
        }

        this.timer1.Start();

        this.searchString += e.KeyChar;

        for (int i = 0; i < lstContractors.Items.Count; i++)
        {
            if (lstContractors.Items[i].ToString().ToUpper().StartsWith(searchString.ToUpper()))
            {
                lstContractors.SelectedIndex = i;

                e.Handled = true;

                return;
            }
        }
    }

    /// <summary>
    /// Same Escape handling as for the contractor list.
    /// </summary>
    private void cbConsultants_KeyDown(object sender, KeyEventArgs e)
    {
        this.boolkey = false;

        if (e.KeyCode == Keys.Escape)
        {
            searchString = string.Empty;
            this.boolkey = true;
        }
    }

    /// <summary>
    /// Same prefix search as for the contractor list, over the consultant items.
    /// </summary>
    private void cbConsultants_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (this.boolkey == true)
        {
            return;
        }

        this.timer1.Start();

        this.searchString += e.KeyChar;

        for (int i = 0; i < cbConsultants.Items.Count; i++)
        {
            if (cbConsultants.Items[i].ToString().ToUpper().StartsWith(searchString.ToUpper()))
            {
                cbConsultants.SelectedIndex = i;

                e.Handled = true;

                return;
            }
        }
    }

    /// <summary>
    /// Same prefix search, over the sales engineer items; the empty first item matches only an
    /// empty prefix.
    /// </summary>
    private void cbSalesEngineer_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (this.boolkey == true)
        {
            return;
        }

        this.timer1.Start();

        this.searchString += e.KeyChar;

        for (int i = 0; i < cbSalesEngineer.Items.Count; i++)
        {
            if (cbSalesEngineer.Items[i].ToString().ToUpper().StartsWith(searchString.ToUpper()))
            {
                cbSalesEngineer.SelectedIndex = i;

                e.Handled = true;

                return;
            }
        }
    }

    /// <summary>
    /// Same Escape handling as for the contractor list.
    /// </summary>
    private void cbSalesEngineer_KeyDown(object sender, KeyEventArgs e)
    {
        this.boolkey = false;

        if (e.KeyCode == Keys.Escape)
        {
            searchString = string.Empty;
            this.boolkey = true;
        }
    }

    /// <summary>
    /// Same Escape handling as for the contractor list.
    /// </summary>
    private void cbProjectCategory_KeyDown(object sender, KeyEventArgs e)
    {
        this.boolkey = false;

        if (e.KeyCode == Keys.Escape)
        {
            searchString = string.Empty;
            this.boolkey = true;
        }
    }

    /// <summary>
    /// Same prefix search, over the project category items; a match changes SelectedItem and so the
    /// category filter used by the next search.
    /// </summary>
    private void cbProjectCategory_KeyPress(object sender, KeyPressEventArgs e)
    {

        if (this.boolkey == true)
        {
            return;
        }

        this.timer1.Start();

        this.searchString += e.KeyChar;

        for (int i = 0; i < cbProjectCategory.Items.Count; i++)
        {

            
            if (cbProjectCategory.Items[i].ToString().ToUpper().StartsWith(searchString.ToUpper()))
            {
                cbProjectCategory.SelectedIndex = i;

                e.Handled = true;

                return;
            }
        }
    }
}
