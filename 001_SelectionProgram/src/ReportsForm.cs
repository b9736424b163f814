/*
 * Builds change-log reports over quotes and shows them in a list view that can be exported to CSV
 * or to an Excel workbook through libxl. The caller must set the public connection and session
 * fields before the form loads, because Load, Run and FillResults all use them. Picking a report
 * type fills the value list. Run (btnOK_Click) turns the type, value and time window into a
 * parameterised ODBC query and passes the open reader to FillResults, which writes one list row
 * per result row. Export reads those list rows back, so it has nothing to write until Run has
 * filled the list. The resize handlers scale every column width by how much the form width
 * changed, and FillResults calls them once after loading.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

using libxl;

public partial class ReportsForm : Form
{
    /// <summary>
    /// Choices for the Accept Chance report. btnOK_Click uses the selected index of cbValues to
    /// pick from this array, so the order here must match the order
    /// cbReportType_SelectedIndexChanged adds them.
    /// </summary>
    private int[] acceptChanceValues = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90 };
    /// <summary>
    /// The index of each name is the status code. btnOK_Click sends cbValues.SelectedIndex directly
    /// as the ChangedTo value, and FillResults turns codes 0 to 6 back into these same names, so
    /// the order must stay aligned with both.
    /// </summary>
    private string[] statusNames = new string[] { "Open", "Accepted", "Ignore", "Dead", "Lost", "Negotiating", "Under Const."};
    /// <summary>
    /// ReportsForm_Load rebuilds cbDuration from this array and then appends "Previous Month" at
    /// index durationDays.Length. btnOK_Click indexes this array with SelectedIndex only after it
    /// has ruled out that last entry by its text.
    /// </summary>
    private int[] durationDays = new int[] { 7, 14, 30, 60 };
    private Panel pnlCriterias;
    private ComboBox cbReportType;
    private Label lblShow;
    private Label lblDuration;
    private ComboBox cbValues;
    private Label lblChangeTo;
    private Panel pnlControls;
    private Button btnCancel;
    private Button btnExport;
    private Button btnOK;
    private ComboBox cbDuration;

    /// <summary>
    /// btnOK_Click joins entries 0 through Length-2 into the SELECT list. The final "Occurred"
    /// entry is not joined there; change_log.Occurred is added separately. ExportToExcel also uses
    /// Length, which is 14, as the width of column 0.
    /// </summary>
    private string[] reportFields = new string[] { "QuoteNumber", 
	                                         "quote_part.PartType", 
					                         "Project", 
					                         "TypeName",
					                         "TotalCost",
					                         "PartCost",
					                         "QuoteDate",
					                         "QuoteStatus",
					                         "ChangedTo",
					                         "EstimatedDate",
					                         "AcceptChance",
					                         "OrderProgress",
					                         "SelectedContractor",
					                         "Occurred"};

    /// <summary>
    /// Excel column widths, indexed by sub-item position of the first data row. There are 16
    /// entries, one for each list view column, and the export indexes this array by sub-item index,
    /// so it needs at least as many entries as a row has sub-items.
    /// </summary>
    private int[] columnWidths = new int[] { 10, 5, 65, 12, 12, 12, 12, 16, 30, 12, 12, 12, 12,12,12,12};


    /// <summary>
    /// Ratio of the new width to startWidth, for example 1200 / 1000 = 1.2. ReportsForm_ResizeEnd
    /// multiplies every column width by it.
    /// </summary>
    private double resizeRatio;
    /// <summary>
    /// Form width recorded at ReportsForm_ResizeBegin. It is stored as a double so the division in
    /// ReportsForm_ResizeEnd is not integer division.
    /// </summary>
    private double startWidth;

    private IContainer components;
    /// <summary>
    /// The caller sets these fields. connection runs the query and also tells FillResults and
    /// btnOK_Click whether the driver is MySQL. session supplies the progress display, the currency
    /// symbol and reconnection.
    /// </summary>
    public QuoteProject projectData;
    public OdbcConnection connection;
    public MainForm session;
    private ResultsListView lvwResults;
    private ColumnHeader colQuote;
    private ColumnHeader colPart;
    private ColumnHeader colProject;
    private ColumnHeader colType;
    private ColumnHeader colTotal;
    private ColumnHeader colPartCost;
    private ColumnHeader colDate;
    private ColumnHeader colSalesEngineer;
    private ColumnHeader colStatus;
    private ColumnHeader colEstimatedDate;
    private ColumnHeader colAcceptChance;
    private SaveFileDialog saveDialog;
    private ColumnHeader colOccurred;
    private ColumnHeader colInternalNote;
    private ColumnHeader colContractor;
    private ColumnHeader colChangedTo;
    private ColumnHeader colOrderProgress;

    /// <summary>
    /// If InitializeComponent throws, the form is disposed before the exception is rethrown, so
    /// controls that were already created are released.
    /// </summary>
    public ReportsForm()
    {
        try
        {
            this.InitializeComponent();
        }
        catch
        {
            base.Dispose(true);
            throw;
        }
    }

    private void DisposeComponents()
    {
        if (this.components != null)
        {
            this.components.Dispose();
        }
    }

    /// <summary>
    /// Designer-style layout: the criteria panel docks at the top, the button panel at the bottom,
    /// and the list fills the rest. The order of columnHeaderArray sets each column's index (0
    /// Quote, 1 Part, 2 Project, 3 Type, 4 Total, 5 Part cost, 6 Date, 7 Sales Engineer, 8
    /// Contractor, 9 Status, 10 Accept Chance, 11 ChangedTo, 12 Estimated Date, 13 Order Progress,
    /// 14 Occurred, 15 Internal Note). FillResults adds its sub-items in this same order and sets
    /// widths by these indexes. The DisplayIndex values only change the on-screen order. The
    /// duration items added here are replaced in ReportsForm_Load.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        System.Windows.Forms.ColumnHeader[] columnHeaderArray;
        this.pnlCriterias = new System.Windows.Forms.Panel();
        this.cbDuration = new System.Windows.Forms.ComboBox();
        this.lblDuration = new System.Windows.Forms.Label();
        this.cbValues = new System.Windows.Forms.ComboBox();
        this.lblChangeTo = new System.Windows.Forms.Label();
        this.cbReportType = new System.Windows.Forms.ComboBox();
        this.lblShow = new System.Windows.Forms.Label();
        this.pnlControls = new System.Windows.Forms.Panel();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnExport = new System.Windows.Forms.Button();
        this.btnOK = new System.Windows.Forms.Button();
        this.saveDialog = new SaveFileDialog();
        this.lvwResults = new ResultsListView(this.components);
        this.colQuote = new System.Windows.Forms.ColumnHeader();
        this.colPart = new System.Windows.Forms.ColumnHeader();
        this.colProject = new System.Windows.Forms.ColumnHeader();
        this.colType = new System.Windows.Forms.ColumnHeader();
        this.colTotal = new System.Windows.Forms.ColumnHeader();
        this.colPartCost = new System.Windows.Forms.ColumnHeader();
        this.colDate = new System.Windows.Forms.ColumnHeader();
        this.colSalesEngineer = new System.Windows.Forms.ColumnHeader();
        this.colContractor = new ColumnHeader();
        this.colStatus = new System.Windows.Forms.ColumnHeader();
        this.colAcceptChance = new System.Windows.Forms.ColumnHeader();
        this.colChangedTo = new ColumnHeader();
        this.colEstimatedDate = new System.Windows.Forms.ColumnHeader();
        this.colOrderProgress = new ColumnHeader();
        this.colOccurred = new ColumnHeader();
        this.colInternalNote = new ColumnHeader();
        this.pnlCriterias.SuspendLayout();
        this.pnlControls.SuspendLayout();
        base.SuspendLayout();
        this.pnlCriterias.Controls.Add(this.cbDuration);
        this.pnlCriterias.Controls.Add(this.lblDuration);
        this.pnlCriterias.Controls.Add(this.cbValues);
        this.pnlCriterias.Controls.Add(this.lblChangeTo);
        this.pnlCriterias.Controls.Add(this.cbReportType);
        this.pnlCriterias.Controls.Add(this.lblShow);
        this.pnlCriterias.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlCriterias.Location = new System.Drawing.Point(0, 0);
        this.pnlCriterias.Name = "pnlCriterias";
        this.pnlCriterias.Size = new System.Drawing.Size(1151, 36);
        this.pnlCriterias.TabIndex = 0;
        this.cbDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbDuration.FormattingEnabled = true;
        this.cbDuration.Items.AddRange(new object[] {
            "7 Days",
            "14 Days",
            "30 Days",
            "60 Days",
            "Previous Month"});
        this.cbDuration.Location = new System.Drawing.Point(472, 6);
        this.cbDuration.Name = "cbDuration";
        this.cbDuration.Size = new System.Drawing.Size(99, 21);
        this.cbDuration.TabIndex = 5;
        this.lblDuration.AutoSize = true;
        this.lblDuration.Location = new System.Drawing.Point(418, 9);
        this.lblDuration.Name = "lblDuration";
        this.lblDuration.Size = new System.Drawing.Size(48, 13);
        this.lblDuration.TabIndex = 4;
        this.lblDuration.Text = "In Last  :";
        this.cbValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbValues.FormattingEnabled = true;
        this.cbValues.Location = new System.Drawing.Point(279, 6);
        this.cbValues.Name = "cbValues";
        this.cbValues.Size = new System.Drawing.Size(121, 21);
        this.cbValues.TabIndex = 3;
        this.lblChangeTo.AutoSize = true;
        this.lblChangeTo.Location = new System.Drawing.Point(198, 9);
        this.lblChangeTo.Name = "lblChangeTo";
        this.lblChangeTo.Size = new System.Drawing.Size(75, 13);
        this.lblChangeTo.TabIndex = 2;
        this.lblChangeTo.Text = "Changed To  :";
        this.cbReportType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbReportType.FormattingEnabled = true;
        this.cbReportType.Items.AddRange(new object[] {
            "Status", "Accept Chance"});
        this.cbReportType.Location = new System.Drawing.Point(52, 6);
        this.cbReportType.Name = "cbReportType";
        this.cbReportType.Size = new System.Drawing.Size(121, 21);
        this.cbReportType.TabIndex = 1;
        this.cbReportType.SelectedIndexChanged += new System.EventHandler(this.cbReportType_SelectedIndexChanged);
        this.lblShow.AutoSize = true;
        this.lblShow.Location = new System.Drawing.Point(10, 9);
        this.lblShow.Name = "lblShow";
        this.lblShow.Size = new System.Drawing.Size(40, 13);
        this.lblShow.TabIndex = 0;
        this.lblShow.Text = "Show :";          
        this.pnlControls.Controls.Add(this.btnCancel);
        this.pnlControls.Controls.Add(this.btnExport);
        this.pnlControls.Controls.Add(this.btnOK);
        this.pnlControls.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.pnlControls.Location = new System.Drawing.Point(0, 267);
        this.pnlControls.Name = "pnlControls";
        this.pnlControls.Size = new System.Drawing.Size(1151, 42);
        this.pnlControls.TabIndex = 2;
        this.btnCancel.Location = new System.Drawing.Point(288, 11);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(81, 28);
        this.btnCancel.TabIndex = 2;
        this.btnCancel.Text = "Close";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        this.btnExport.Location = new System.Drawing.Point(146, 11);
        this.btnExport.Name = "btnExport";
        this.btnExport.Size = new System.Drawing.Size(81, 28);
        this.btnExport.TabIndex = 1;
        this.btnExport.Text = "Export";
        this.btnExport.UseVisualStyleBackColor = true;
        this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
        this.btnOK.Location = new System.Drawing.Point(13, 11);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(81, 28);
        this.btnOK.TabIndex = 0;
        this.btnOK.Text = "Run";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        this.lvwResults.Activation = System.Windows.Forms.ItemActivation.OneClick;
        columnHeaderArray = new System.Windows.Forms.ColumnHeader[] { this.colQuote, this.colPart, this.colProject, this.colType, this.colTotal, this.colPartCost, this.colDate, this.colSalesEngineer, this.colContractor, this.colStatus, this.colAcceptChance, this.colChangedTo, this.colEstimatedDate, this.colOrderProgress, this.colOccurred, this.colInternalNote };
        this.lvwResults.Columns.AddRange(columnHeaderArray);
        this.lvwResults.Dock = System.Windows.Forms.DockStyle.Fill;
        this.lvwResults.FullRowSelect = true;
        this.lvwResults.Location = new System.Drawing.Point(0, 36);
        this.lvwResults.Name = "lvwResults";
        this.lvwResults.Size = new System.Drawing.Size(1151, 231);
        this.lvwResults.TabIndex = 4;
        this.lvwResults.UseCompatibleStateImageBehavior = false;
        this.lvwResults.View = System.Windows.Forms.View.Details;
        this.colQuote.Tag = "";
        this.colQuote.Text = "Quote";
        this.colQuote.Width = 57;
        this.colPart.Text = "Part";
        this.colPart.Width = 17;
        this.colProject.Tag = "";
        this.colProject.Text = "Project";
        this.colProject.Width = 153;
        this.colType.Text = "Type";
        this.colType.Width = 63;
        this.colTotal.Text = "Total $";
        this.colTotal.Width = 54;
        this.colPartCost.Text = "Part $";
        this.colPartCost.Width = 62;
        this.colDate.Text = "Date";
        this.colSalesEngineer.Text = "Sales Engineer";
        this.colSalesEngineer.Width = 89;
        this.colContractor.Text = "Contractor";
        this.colContractor.Width = 65;
        this.colStatus.Text = "Status";
        this.colStatus.Width = 47;
        this.colAcceptChance.DisplayIndex = 11;
        this.colAcceptChance.Text = "Accept Chance";
        this.colAcceptChance.Width = 71;   
        this.colChangedTo.DisplayIndex = 15;
        this.colChangedTo.Text = "ChangedTo";        
        this.colEstimatedDate.DisplayIndex = 10;
        this.colEstimatedDate.Text = "Estimated Date";
        this.colEstimatedDate.Width = 89;
        this.colOrderProgress.DisplayIndex = 12;
        this.colOrderProgress.Text = "Order Progress";
        this.colOrderProgress.Width = 85;
        this.colOccurred.DisplayIndex = 13;
        this.colOccurred.Text = "Occured";
        this.colOccurred.Width = 70;
        this.colInternalNote.DisplayIndex = 14;
        this.colInternalNote.Text = "Internal Note";
        this.colInternalNote.Width = 87;
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        base.ClientSize = new System.Drawing.Size(1151, 309);
        base.Controls.Add(this.lvwResults);
        base.Controls.Add(this.pnlControls);
        base.Controls.Add(this.pnlCriterias);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        base.Name = "Reports";
        this.Text = "Reports";
        base.Load += new System.EventHandler(this.ReportsForm_Load);
        base.ResizeBegin += new System.EventHandler(this.ReportsForm_ResizeBegin);
        base.ResizeEnd += new System.EventHandler(this.ReportsForm_ResizeEnd);
        this.pnlCriterias.ResumeLayout(false);
        this.pnlCriterias.PerformLayout();
        this.pnlControls.ResumeLayout(false);
        base.ResumeLayout(false);
    }

    /// <summary>
    /// Turns each reader row into one list item. Every path adds exactly one sub-item per column in
    /// columnHeaderArray order, so each value lands under its header and the widths set by index
    /// hit the intended columns. The column widths are set again on every row, so the last row read
    /// decides which columns are visible. The caller still owns the reader and closes it
    /// afterwards.
    /// </summary>
    private void FillResults(OdbcDataReader odbcReader, ListView listView)
    {
        System.Windows.Forms.ListViewItem item = null;
        string chanTo = null;
        lvwResults.Items.Clear();
        // Progress is shown for the whole read and closed after the final resize pass.
        session.ShowProgress();
        while (odbcReader.Read())
        {
            item = new System.Windows.Forms.ListViewItem();
            item.Text = odbcReader["QuoteNumber"].ToString();
           
            // Part letter: no part gives "-". Codes 0, 1 and 2 give F, S and O, with a tooltip
            // naming the part. Any other code gives an empty cell, so the column count stays the
            // same.
            if (odbcReader.IsDBNull(odbcReader.GetOrdinal("PartType")))
            {                
                item.SubItems.Add("-");                
            }
            else
            {
                switch (Convert.ToInt32(odbcReader["PartType"].ToString()))
                {
                    case 0:
                        item.SubItems.Add("F");
                        item.ToolTipText = "Fans";
                        break;

                    case 1:
                        item.SubItems.Add("S");
                        item.ToolTipText = "Silencers";
                        break;

                    case 2:
                        item.SubItems.Add("O");
                        item.ToolTipText = "Other";
                        break;

                    default:
                        item.SubItems.Add("");
                        break;
                }
            }
            item.SubItems.Add(odbcReader["Project"].ToString());
            item.SubItems.Add(odbcReader["TypeName"].ToString());
            item.SubItems.Add(odbcReader["TotalCost"].ToString());
            item.SubItems.Add(odbcReader["PartCost"].ToString());
            // Cuts the text at the first space, which keeps the date part of a value formatted as
            // a date followed by a time.
            item.SubItems.Add(odbcReader["QuoteDate"].ToString().Substring(0, odbcReader["QuoteDate"].ToString().IndexOf(' ')));
            item.SubItems.Add(odbcReader["SalesMan"].ToString());
            item.SubItems.Add(odbcReader["SelectedContractor"].ToString());
            // A null column reads as an empty string through ToString, so it gets a blank cell.
            // Codes 0 to 6 use the same names as statusNames.
            if (odbcReader["QuoteStatus"].ToString() != "")
            {
                switch (Convert.ToInt32(odbcReader["QuoteStatus"].ToString()))
                {
                    case 0:
                        item.SubItems.Add("Open");
                        break;

                    case 1:
                        item.SubItems.Add("Accepted");
                        break;

                    case 2:
                        item.SubItems.Add("Ignore");
                        break;

                    case 3:
                        item.SubItems.Add("Dead");
                        break;

                    case 4:
                        item.SubItems.Add("Lost");
                        break;
                    case 5:
                        item.SubItems.Add("Negotiating");
                        break;
                    case 6:
                        item.SubItems.Add("Under Const.");
                        break;

                }
            }
            else
            {
                item.SubItems.Add("");
            }

            #region changedTo

            // Reset for every row. Status codes 0 to 6 get their names. Under default, a value of
            // 10 or more is kept as its own text, which shows the raw percentage for Accept Chance
            // rows (10 to 90). Any other value stays empty.
            chanTo = string.Empty;
            if (!string.IsNullOrEmpty(odbcReader["ChangedTo"].ToString()))
            {
                switch (Convert.ToInt32(odbcReader["ChangedTo"].ToString()))
                {
                    case 0:
                        chanTo = "Open";
                        break;
                    case 1:
                        chanTo = "Accepted";
                        break;
                    case 2:
                        chanTo = "Ignore";
                        break;
                    case 3:
                        chanTo = "Dead";
                        break;
                    case 4:
                        chanTo = "Lost";
                        break;
                    case 5:
                        chanTo = "Negotiating";
                        break;
                    case 6:
                        chanTo = "Under Const.";
                        break;
                    default:
                        {
                            if (NumberUtilities.ParseRoundedInt(odbcReader["ChangedTo"].ToString()) >= 10)
                            {
                                chanTo = odbcReader["ChangedTo"].ToString();
                            }
                        }
                        break;
                }

            }

            #endregion

            // Chooses the four cells at indexes 10 to 13. Open (0), Negotiating (5) and any value
            // of 10 or more show accept chance, the changed-to text, estimated date and order
            // progress. Accepted (1) shows only the changed-to text and order progress. Every
            // other value shows only the changed-to text. Each branch adds exactly four sub-items,
            // which keeps the later columns aligned.
            if (odbcReader["ChangedTo"].ToString() == "5" || odbcReader["ChangedTo"].ToString() == "0" || NumberUtilities.ParseRoundedInt(odbcReader["ChangedTo"].ToString()) >= 10)
            {
                item.SubItems.Add(odbcReader["AcceptChance"].ToString());
                item.SubItems.Add(chanTo);
                if (odbcReader["EstimatedDate"].ToString().Length > 0)
                {
                    // Keeps only the date part, as for QuoteDate. An empty value gets an empty
                    // cell instead.
                    item.SubItems.Add(odbcReader["EstimatedDate"].ToString().Substring(0, odbcReader["EstimatedDate"].ToString().IndexOf(' ')));
                }
                else
                { item.SubItems.Add(string.Empty); }
                item.SubItems.Add(odbcReader["OrderProgress"].ToString());
            }
            else if (odbcReader["ChangedTo"].ToString() == "1")
            {
                item.SubItems.Add(string.Empty);
                item.SubItems.Add(chanTo);
                item.SubItems.Add(string.Empty);
                item.SubItems.Add(odbcReader["OrderProgress"].ToString());
            }
            else
            {
                item.SubItems.Add(string.Empty);
                item.SubItems.Add(chanTo);
                item.SubItems.Add(string.Empty);
                item.SubItems.Add(string.Empty);
            }
            // Occurred date part, trimmed at the first space like the other dates.
            item.SubItems.Add(odbcReader["Occurred"].ToString().Substring(0, odbcReader["Occurred"].ToString().IndexOf(' ')));
            // MySQL is detected from the driver name or the connection string. Only then does the
            // query join quote_comments, so the Comment column exists only in that case. Other
            // drivers get an empty last cell.
            if (connection.Driver.Contains("MySQL") || connection.ConnectionString.Contains("MySQL"))
            {
                listView.Columns[13].Width = 58;
                item.SubItems.Add(odbcReader["Comment"].ToString());
            }
            else
            {
                item.SubItems.Add(string.Empty);

                listView.Columns[13].Width = 0;
            }
            // The width applies to the whole column. Accepted rows show Order Progress (13) and
            // hide Accept Chance (10) and Estimated Date (12) by setting their width to 0, and
            // other rows do the reverse.
            if (odbcReader["ChangedTo"].ToString() == "1")
            {                
                listView.Columns[13].Width = 85;
                listView.Columns[10].Width = 0;
                listView.Columns[12].Width = 0;
            }
            else
            {                
                listView.Columns[13].Width = 0;
                listView.Columns[10].Width = 89;
                listView.Columns[12].Width = 71;
            }
            listView.Items.Add(item);
            // Lets the window repaint and the progress display update while many rows are read.
            Application.DoEvents();
        }
        // Runs the resize pair with no change in width, so the ratio is 1 and each column width is
        // reassigned rounded to itself.
        this.ReportsForm_ResizeBegin(null, null);
        this.ReportsForm_ResizeEnd(null, null);
        session.CloseProgress();

    }

    /// <summary>
    /// Writes the list to ".xls" through BinBook or to ".xlsx" through XmlBook. Both branches
    /// produce the same layout: row 0 holds the column headers in bold 9 pt, and the data starts at
    /// row 1 in bordered, centred 8 pt cells. A file name with any other extension writes nothing.
    /// Because the first data row is read directly as Items[0], the list must not be empty.
    /// </summary>
    private void ExportToExcel(ResultsListView inputTable)
    {
        int num;
        int num4;
        int num5;
        int num6;
        int num7;
        int num8;
        XmlBook book = null;
        Book book2 = null;
        int num9;
        int num10;
        libxl.Font font;
        libxl.Font font2;
        libxl.Font font3;
        Format format;
        Format format2;
        Format format3;
        Format format4;
        Sheet sheet;
        Sheet sheet2;
        Format format5;
        Format format6;
        // A cell containing a letter, a currency sign, "/" or "-" is written as text. For example,
        // "-" and "Open" become strings, while "1250.5" is parsed with ParseDouble and written as
        // a number.
        Regex regex = new Regex("[a-zA-Z$€£/-]");

        // string.Equals compares exactly, so ".XLS" in upper case matches neither branch.
        if (Path.GetExtension(saveDialog.FileName).Equals(".xls"))
        {
            num = 0;
            num6 = 0;
            num6 = 0;
            num = 0;
            book2 = new BinBook();
            book2.setKey("Sample Licensee", "YOUR_LIBXL_LICENSE_KEY");
            font = book2.addFont();
            font.name = "Arial";
            font.size = 8;
            font2 = book2.addFont();
            font2.name = "Arial";
            font2.size = 9;
            font2.bold = true;
            font3 = book2.addFont();
            font3.name = "Arial";
            font3.size = 12;
            font3.bold = true;
            format = book2.addFormat();
            format.alignH = libxl.AlignH.ALIGNH_CENTER;
            format.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
            format.setBorderColor(libxl.Color.COLOR_BLACK);
            format.font = font;
            format5 = book2.addFormat();
            format5.alignH = libxl.AlignH.ALIGNH_CENTER;
            format5.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
            format5.setBorderColor(libxl.Color.COLOR_BLACK);
            format5.font = font2;
            format6 = book2.addFormat();
            format6.alignH = libxl.AlignH.ALIGNH_CENTER;
            format6.font = font3;
            num = 0;
            // A single sheet. Column headers are written across row num6 = 0, and num holds the
            // next column.
            sheet = book2.addSheet("Quotation Details");
            for (num9 = 0; num9 < inputTable.Columns.Count; num9++)
            {
                sheet.writeStr(num6, num, inputTable.Columns[num9].Text, format5);
                num++;
            }
            num = 0;
            num6++;
            // The first data row is handled on its own because it also sets each column's width
            // from columnWidths, indexed by sub-item position.
            for (num4 = 0; num4 < inputTable.Items[0].SubItems.Count; num4++)
            {
                if (regex.IsMatch(inputTable.Items[0].SubItems[num4].Text.ToString().Trim()) || string.IsNullOrEmpty(inputTable.Items[0].SubItems[num4].Text.Trim()))
                {
                    string text1;
                    if ((object)inputTable.Items[0].SubItems[num4].Text == DBNull.Value)
                    {
                        text1 = string.Empty;
                    }
                    else
                    {
                        text1 = inputTable.Items[0].SubItems[num4].Text.ToString().Trim();
                    }
                    sheet.writeStr(num6, num, text1, format);
                    num++;
                }
                else
                {
                    double num14;
                    if ((object)inputTable.Items[0].SubItems[num4].Text == DBNull.Value)
                    {
                        num14 = 0d;
                    }
                    else
                    {
                        num14 = NumberUtilities.ParseDouble(inputTable.Items[0].SubItems[num4].Text.ToString().Trim());
                    }
                    sheet.writeNum(num6, num, num14, format);
                    num++;
                }
                // Width for the column of this sub-item.
                sheet.setCol(num4, (double)this.columnWidths[num4]);
            }
            // Each later row moves down one sheet row and starts again at column 0.
            for (num7 = 1; num7 < inputTable.Items.Count; num7++)
            {
                num6++;
                num = 0;
                for (num10 = 0; num10 < inputTable.Items[num7].SubItems.Count; num10++)
                {
                    if (regex.IsMatch(inputTable.Items[num7].SubItems[num10].Text.ToString().Trim()) || string.IsNullOrEmpty(inputTable.Items[num7].SubItems[num10].Text))
                    {
                        string text2;
                        if ((object)inputTable.Items[num7].SubItems[num10].Text == DBNull.Value)
                        {
                            text2 = string.Empty;
                        }
                        else
                        {
                            text2 = inputTable.Items[num7].SubItems[num10].Text.ToString().Trim();
                        }
                        sheet.writeStr(num6, num, text2, format);
                    }
                    else
                    {
                        double num15;
                        if ((object)inputTable.Items[num7].SubItems[num10].Text == DBNull.Value)
                        {
                            num15 = 0d;
                        }
                        else
                        {
                            num15 = NumberUtilities.ParseDouble(inputTable.Items[num7].SubItems[num10].Text.ToString().Trim());
                        }
                        sheet.writeNum(num6, num, num15, format);
                    }
                    num++;
                }
                // Runs after every row and sets column 0 to reportFields.Length (14), so when
                // there is more than one row, column 0 ends at 14 rather than the 10 taken from
                // columnWidths.
                sheet.setCol(0, (double)this.reportFields.Length);
            }
            try
            {
                // After saving, the file is opened with the shell's default program. If either
                // step fails, the user gets a message with the exception text instead of an
                // exception.
                book2.save(saveDialog.FileName);
                Process.Start(saveDialog.FileName);
            }
            catch (Exception exception1)
            {
                MessageBox.Show("Could not save the file (" + exception1.Message + ")");
            }
        }
        else if (Path.GetExtension(saveDialog.FileName).Equals(".xlsx"))
        {
            // The ".xlsx" branch repeats the ".xls" steps using XmlBook, format3 for the headers
            // and format2 for the data cells.
            num = 0;
            num6 = 0;
            book = new XmlBook();
            num6 = 0;
            num = 0;
            book.setKey("Sample Licensee", "YOUR_LIBXL_LICENSE_KEY");
            font = book.addFont();
            font.name = "Arial";
            font.size = 8;
            font2 = book.addFont();
            font2.name = "Arial";
            font2.size = 9;
            font2.bold = true;
            font3 = book.addFont();
            font3.name = "Arial";
            font3.size = 12;
            font3.bold = true;
            format2 = book.addFormat();
            format2.alignH = libxl.AlignH.ALIGNH_CENTER;
            format2.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
            format2.setBorderColor(libxl.Color.COLOR_BLACK);
            format2.font = font;
            format3 = book.addFormat();
            format3.alignH = libxl.AlignH.ALIGNH_CENTER;
            format3.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
            format3.setBorderColor(libxl.Color.COLOR_BLACK);
            format3.font = font2;
            format4 = book.addFormat();
            format4.alignH = libxl.AlignH.ALIGNH_CENTER;
            format4.font = font3;
            num = 0;
            sheet2 = book.addSheet("Quotation Details");
            for (num9 = 0; num9 < inputTable.Columns.Count; num9++)
            {
                sheet2.writeStr(num6, num, inputTable.Columns[num9].Text, format3);
                num++;
            }
            num = 0;
            num6++;
            // Column widths again come from the first data row's sub-item positions.
            for (num5 = 0; num5 < inputTable.Items[0].SubItems.Count; num5++)
            {
                if (regex.IsMatch(inputTable.Items[0].SubItems[num5].Text.ToString().Trim()) || string.IsNullOrEmpty(inputTable.Items[0].SubItems[num5].Text.Trim()))
                {
                    string text3;
                    if ((object)inputTable.Items[0].SubItems[num5].Text == DBNull.Value)
                    {
                        text3 = string.Empty;
                    }
                    else
                    {
                        text3 = inputTable.Items[0].SubItems[num5].Text.ToString().Trim();
                    }
                    sheet2.writeStr(num6, num, text3, format2);
                    num++;
                }
                else
                {
                    double num16;
                    if ((object)inputTable.Items[0].SubItems[num5].Text == DBNull.Value)
                    {
                        num16 = 0d;
                    }
                    else
                    {
                        num16 = NumberUtilities.ParseDouble(inputTable.Items[0].SubItems[num5].Text.ToString().Trim());
                    }
                    sheet2.writeNum(num6, num, num16, format2);
                    num++;
                }
                // Width for the column of this sub-item.
                sheet2.setCol(num5, (double)this.columnWidths[num5]);
            }
            for (num8 = 1; num8 < inputTable.Items.Count; num8++)
            {
                num6++;
                num = 0;
                for (num10 = 0; num10 < inputTable.Items[num8].SubItems.Count; num10++)
                {
                    if (regex.IsMatch(inputTable.Items[num8].SubItems[num10].Text.ToString().Trim()) || string.IsNullOrEmpty(inputTable.Items[num8].SubItems[num10].Text))
                    {
                        string text4;
                        if ((object)inputTable.Items[num8].SubItems[num10].Text == DBNull.Value)
                        {
                            text4 = string.Empty;
                        }
                        else
                        {
                            text4 = inputTable.Items[num8].SubItems[num10].Text.ToString().Trim();
                        }
                        sheet2.writeStr(num6, num, text4, format2);
                    }
                    else
                    {
                        double num17;
                        if ((object)inputTable.Items[num8].SubItems[num10].Text == DBNull.Value)
                        {
                            num17 = 0d;
                        }
                        else
                        {
                            num17 = NumberUtilities.ParseDouble(inputTable.Items[num8].SubItems[num10].Text.ToString().Trim());
                        }
                        sheet2.writeNum(num6, num, num17, format2);
                    }
                    num++;
                }
                // As in the ".xls" branch, this leaves column 0 at width 14 when the list has more
                // than one row.
                sheet2.setCol(0, (double)this.reportFields.Length);
            }
            try
            {
                // Save, then open with the default program. Any failure is reported in a message
                // box.
                book.save(saveDialog.FileName);
                Process.Start(saveDialog.FileName);
            }
            catch (Exception exception2)
            {
                MessageBox.Show("Could not save the file (" + exception2.Message + ")");
            }
        }
    }

    /// <summary>
    /// Encloses a value in double quotes only when it contains a comma, a quote, or a CR or LF, and
    /// doubles each embedded quote. For example, He said "hi", ok becomes "He said ""hi"", ok". Any
    /// other value is returned unchanged.
    /// </summary>
    private static string CsvField(string value)
    {
        if (value.IndexOfAny(new char[] { ',', '"', '\n', '\r' }) >= 0)
        {
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
        return value;
    }

    /// <summary>
    /// Builds the whole CSV text in memory and then writes it in one call. The first line holds the
    /// column headers, and each list item becomes one line with its sub-items in column order.
    /// </summary>
    private void ExportToCsv(ResultsListView inputTable)
    {
        int num2;
        StringBuilder builder = new StringBuilder();
        int index = 0;
        StreamWriter writer = null;
        for (; index < inputTable.Columns.Count; index++)
        {
            // Every value is followed by a comma, so each line ends with one. Values are trimmed,
            // and a value holding a comma, quote or line break is enclosed in quotes.
            builder.AppendFormat("{0},", CsvField(inputTable.Columns[index].Text));
        }
        // Lines are separated by "\n" alone. The first data row is written without a newline
        // before it, and each later row is preceded by one, so the text has no final line break.
        builder.Append("\n");
        for (num2 = 0; num2 < inputTable.Items[0].SubItems.Count; num2++)
        {
            string text1;
            if ((object)inputTable.Items[0].SubItems[num2].Text == DBNull.Value)
            {
                text1 = string.Empty;
            }
            else
            {
                text1 = inputTable.Items[0].SubItems[num2].Text.ToString().Trim();
            }
            builder.AppendFormat("{0},", CsvField(text1));
        }
        for (int num = 1; num < inputTable.Items.Count; num++)
        {
            builder.Append("\n");
            for (num2 = 0; num2 < inputTable.Items[num].SubItems.Count; num2++)
            {
                string text2;
                if ((object)inputTable.Items[num].SubItems[num2].Text == DBNull.Value)
                {
                    text2 = string.Empty;
                }
                else
                {
                    text2 = inputTable.Items[num].SubItems[num2].Text.ToString().Trim();
                }
                builder.AppendFormat("{0},", CsvField(text2));
            }
        }
        try
        {
            // false overwrites any existing file. With Encoding.UTF8, StreamWriter writes a byte
            // order mark before the text.
            writer = new StreamWriter(saveDialog.FileName, false, Encoding.UTF8);
            writer.Write(builder.ToString());
            writer.Flush();
            writer.Close();
            // Opens the saved file with the shell's default program. Failures are shown in a
            // message box.
            Process.Start(saveDialog.FileName);
        }
        catch (Exception exception1)
        {
            MessageBox.Show("Could not save the file (" + exception1.Message + ")");
        }
    }

    /// <summary>
    /// Puts the project's output currency symbol into the two cost headers. The duration list is
    /// rebuilt from durationDays so that its indexes match that array, and "Previous Month" is
    /// added last. Nothing is selected, so Run falls back to 7 days until the user picks a
    /// duration.
    /// </summary>
    private void ReportsForm_Load(object sender, EventArgs e)
    {
        this.colTotal.Text = "Fan " + session.Project.OutputCurrencySymbol;
        this.colPartCost.Text = "Part " + session.Project.OutputCurrencySymbol;
        this.cbDuration.Items.Clear();
        for (int i = 0; i < this.durationDays.Length; i++)
        {
            this.cbDuration.Items.Add(durationDays[i] + " Days");
        }
        this.cbDuration.Items.Add("Previous Month");
    }

    /// <summary>
    /// Fills cbValues for the chosen report. Index 0 lists the status names in code order, and
    /// index 1 lists the accept chance percentages. Any earlier selection is cleared, so Run falls
    /// back to the first value until a new one is picked. The cost headers are also renamed, with
    /// the first one changing from the "Fan" label set in Load to "Total".
    /// </summary>
    private void cbReportType_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.cbValues.Items.Clear();
        if (this.cbReportType.SelectedIndex == 0)
        {
            this.cbValues.Text = string.Empty;
            for (int i = 0; i < this.statusNames.Length; i++)
            {
                this.cbValues.Items.Add(statusNames[i]);
            }
        }
        else if (this.cbReportType.SelectedIndex == 1)
        {
            this.cbValues.Text = string.Empty;
            for (int i = 0; i < this.acceptChanceValues.Length; i++)
            {
                this.cbValues.Items.Add(acceptChanceValues[i]);
            }
        }
        this.colTotal.Text = "Total" + session.Project.OutputCurrencySymbol;
        this.colPartCost.Text = "Part " + session.Project.OutputCurrencySymbol;
    }

    

    /// <summary>
    /// Builds and runs the report query. The parameters list is filled in the same order as the ?
    /// markers (ChangedTo, start date, end date). ODBC binds parameters by position, so the name
    /// "?" passed to AddWithValue does not matter, but the order does. Only user-chosen values go
    /// through parameters; the WhatChanged text is a fixed literal in the SQL.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        string selectStatment = null;
        string whereStatment = null;
        string text3 = null;
        string text4 = null;
        int num3;
        string sql = null;
        int num2;
        int num8;
        DateTime time;
        DateTime time2;
        Exception exception;
        OdbcDataReader reader = null;
        OdbcCommand command = null;
        List<object> parameters = new List<object>();
        try
        {
            time2 = new DateTime();
            time = new DateTime();

            // "Previous Month" sits at index durationDays.Length, past the end of the array, so
            // its text is checked before indexing. With no selection, the window is 7 days.
            if (this.cbDuration.SelectedIndex != -1 && this.cbDuration.Text != "Previous Month")
            {
                num8 = this.durationDays[this.cbDuration.SelectedIndex];
            }
            else
            {
                num8 = 7;
            }
            if (this.cbDuration.Text != "Previous Month")
            {
                // A rolling window. Choosing "30 Days" sets the start to now minus 30 days and the
                // end to now.
                time2 = DateTime.Now.AddDays((double)-num8);
                time = DateTime.Now;
            }
            else
            {
                // Previous month runs from day 1 to the last day of the month before the current
                // one. In January, AddMonths(-1) also steps the year back, so the range covers
                // December of the prior year. Both dates are built from year, month and day values.
                time = DateTime.Now;
                DateTime now = DateTime.Now;
                DateTime time4 = now.AddMonths(-1);
                time2 = new DateTime(time4.Year, time4.Month, 1);
                DateTime time5 = DateTime.Now;
                DateTime time6 = DateTime.Now;
                DateTime time7 = time6.AddMonths(-1);
                DateTime time8 = DateTime.Now;
                DateTime time9 = time8.AddMonths(-1);
                DateTime time10 = DateTime.Now;
                DateTime time11 = time10.AddMonths(-1);
                // The year and month of the end date both come from the value one month back, and
                // DaysInMonth supplies that month's last day. For example, when the current month
                // is March, the end is the 28th or 29th of February, depending on the year.
                time = new DateTime(time11.Year, time7.Month, DateTime.DaysInMonth(time11.Year, time9.Month));
            }
            // whereStatment starts as null, and concatenating null with a string gives just the
            // string.
            whereStatment = whereStatment + " change_log.Occurred >=? AND change_log.Occurred <=?";

            // For a Status report, the ChangedTo parameter is the selected status index, which is
            // also its code, with 0 (Open) when nothing is selected.
            if (this.cbReportType.SelectedIndex == 0)
            {
                if (this.cbValues.SelectedIndex != -1)
                {
                    num2 = this.cbValues.SelectedIndex;
                }
                else
                {
                    num2 = 0;
                }
                text3 = " WHERE change_log.ChangedTo =?  AND change_log.WhatChanged = '" + "Status" + "' AND " + whereStatment;
                parameters.Add(num2);
                // Both bounds are sent with the time of day removed, as midnight of their dates.
                parameters.Add(time2.Date);
                parameters.Add(time.Date);
            }
            else if (this.cbReportType.SelectedIndex == 1)
            {
                if (this.cbValues.SelectedIndex != -1)
                {
                    // For Accept Chance, the parameter is the percentage itself, for example 40,
                    // with 10 when nothing is selected.
                    num3 = this.acceptChanceValues[this.cbValues.SelectedIndex];
                }
                else
                {
                    num3 = this.acceptChanceValues[0];
                }
                text3 = " WHERE change_log.ChangedTo =? AND change_log.WhatChanged = '" + "Accept Chance" + "'  AND " + whereStatment;
                parameters.Add(num3);
                parameters.Add(time2.Date);
                parameters.Add(time.Date);
            }

            // Limits the results to quotes flagged as the active revision.
            text3 = text3 + " AND quote.IsActiveRevision = 1";
            // Joins reportFields with commas, stopping before the last entry, for example
            // "QuoteNumber,quote_part.PartType,Project,...,SelectedContractor".
            text4 = this.reportFields[0];
            for (int i = 1; i < this.reportFields.Length - 1; i++)
            {
                text4 = text4 + ",";
                text4 = text4 + reportFields[i];
            }

            // selectStatment starts as null, so for either report type it becomes
            // ",change_log.ChangedTo As ChangedTo", which FillResults reads as ChangedTo.
            if (this.cbReportType.SelectedIndex == 0)
            {
                selectStatment = selectStatment + "," + "change_log.ChangedTo As ChangedTo";
            }
            else if (this.cbReportType.SelectedIndex == 1)
            {
                selectStatment = selectStatment + "," + "change_log.ChangedTo As ChangedTo";
            }
            // FillResults reads these by name, as "Occurred" and "SalesMan".
            text4 = text4 + ",change_log.Occurred,Quote.Salesman";
            // With MySQL, a join adds each quote's newest comment: the quote_comments row whose
            // DateAdded equals the largest DateAdded for that quote.
            if (connection.Driver.Contains("MySQL") || connection.ConnectionString.Contains("MySQL"))
            {
                text4 = text4 + ",quote_comments.Comment";
                // GROUP BY lists every selected column plus ChangedTo, so identical rows produced
                // by the joins collapse into one.
                sql = "SELECT " + text4 + selectStatment + " FROM ((quote LEFT JOIN quote_part ON quote.ID=quote_part.ID) LEFT JOIN quote_types ON quote.QuoteType = quote_types.TypeID) LEFT JOIN change_log ON change_log.QuoteID = quote.ID LEFT JOIN quote_comments ON quote.ID = Quote_Comments.QuoteID AND Quote_Comments.DateAdded = (SELECT Max(Quote_Comments.DateAdded) FROM quote_comments WHERE Quote_Comments.QuoteID = quote.ID)" + text3+ " GROUP BY " + text4 + ",ChangedTo";
            }
            else
            {
                sql = "SELECT " + text4 + selectStatment + " FROM ((quote LEFT JOIN quote_part ON quote.ID=quote_part.ID) LEFT JOIN quote_types ON quote.QuoteType = quote_types.TypeID) LEFT JOIN change_log ON change_log.QuoteID = quote.ID " + text3 + " GROUP BY " + text4 + ",ChangedTo";

            }

            command = new OdbcCommand(sql, this.connection);
            foreach (object value in parameters)
            {
                command.Parameters.AddWithValue("?", value);
            }
            // The open reader is handed to FillResults, and the finally block closes it after the
            // list is filled.
            reader = command.ExecuteReader();
            this.FillResults(reader, this.lvwResults);
        }
        catch (Exception exception1)
        {
            // Errors are sorted by connection state. If the connection is still open, the user
            // sees the error text. Otherwise a reconnect is tried, and the message either asks for
            // a retry or reports that the network is unavailable.
            exception = exception1;
            if (session.IsConnectionOpen())
            {
                MessageBox.Show("A problem occured while generating report. Contact support if this reoccurs.\n\n" + exception.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (session.OpenConnections())
            {
                MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        finally
        {
            // Runs on both success and failure, so the reader and command are released even when
            // the query or FillResults throws.
            if (reader != null)
            {
                reader.Close();
            }
            if (command != null)
            {
                command.Dispose();
            }
        }
    }

    /// <summary>
    /// Exports the listed rows: a ".csv" name writes a CSV file, any other an Excel workbook
    /// (ExportToExcel writes ".xls" and ".xlsx"). Both exports read Items[0], so an empty list
    /// exports nothing.
    /// </summary>
    private void btnExport_Click(object sender, EventArgs e)
    {
        if (this.lvwResults.Items.Count > 0)
        {
            this.saveDialog.Filter = "Excel Files (*.xls)|*.xls|Excel 2007 Files (*.xlsx)|*.xlsx|CSV Files (*.csv)|*.csv";
            if (this.saveDialog.ShowDialog() == DialogResult.OK)
            {
                // string.Equals compares exactly, so a name ending in ".CSV" goes to ExportToExcel
                // instead.
                if (Path.GetExtension(this.saveDialog.FileName).Equals(".csv"))
                {
                    this.ExportToCsv(this.lvwResults);
                }
                else
                {
                    this.ExportToExcel(this.lvwResults);
                }
            }
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        // Close ends the form, and WinForms then disposes it through the Dispose override below.
        Close();
    }

    private void ReportsForm_ResizeBegin(object sender, EventArgs e)
    {
        // Recorded so that ReportsForm_ResizeEnd can compare the finished width with it.
        this.startWidth = base.Width;
    }

    private void ReportsForm_ResizeEnd(object sender, EventArgs e)
    {
        // base.Width is divided by a double, so the ratio keeps its fraction. For example, going
        // from 1000 to 1200 gives 1.2, and a column 85 wide becomes 102.
        this.resizeRatio = base.Width / this.startWidth;
        for (int i = 0; i < this.lvwResults.Columns.Count; i++)
        {
            // Each width is rounded to the nearest integer after scaling, and a column with width
            // 0 stays hidden.
            this.lvwResults.Columns[i].Width = Convert.ToInt32((double)(this.lvwResults.Columns[i].Width * this.resizeRatio));
        }
    }

    /// <summary>
    /// When disposing is true, the designer components are released first, and the finally block
    /// makes sure the base form is disposed even if that step throws. When it is false, only the
    /// base is called.
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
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
        else
        {
            base.Dispose(false);
        }
    }
}
