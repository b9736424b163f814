/*
 * Shows the rows of a quote search in a list, lets the user pick one quote, and hands its ID back
 * through selectedQuoteId with an OK dialog result. The constructor takes an open reader, and the
 * Shown handler fills the list from it, closes it and sets the export headings and widths that
 * BuildClipboardText and ExportToExcel need. Copy and Excel either write the visible list or, when
 * Contractors is chosen, first run BuildContractorReport, which queries again with the filter
 * strings and connection set from outside and fills detailResultsList. In both outputs, a row with
 * the same quote and part as the row above shows only its contractor. The owner must be a
 * MainForm, which supplies the currency symbol, the brand check and connection recovery.
 */
using System;
using System.Collections;
using System.Data.Odbc;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using libxl;

public partial class QuoteSearchDialog : Form
{
	/// <summary>
	/// The 13 columns of this list show the first 13 sub-items that PopulateResults gives each row.
	/// The three sub-items after those stay out of view but still reach the clipboard and the
	/// workbook.
	/// </summary>
	private ResultsListView lvwResults;

	private ColumnHeader colQuote;

	private ColumnHeader colProject;

	private ColumnHeader colTotal;

	private ColumnHeader colDate;

	private ColumnHeader colSalesEngineer;

	private ColumnHeader colStatus;

	private GroupBox grpReportOptions;

	private Button btnCopy;

	private Button btnReport;

	private RadioButton radContractors;

	private RadioButton radNone;

	private Button btnClose;

	private ColumnHeader colContractor;

	private ColumnHeader colConsultant;

	private Button btnComments;

	private Button btnOK;

	private ColumnHeader colComment;

	private SaveFileDialog saveFileDialog;

	private ColumnHeader colType;

	private ColumnHeader colPartType;

	private ColumnHeader colPart;

	private ColumnHeader colBuilder;

	private Panel pnlButtons;

	private Panel pnlResults;

	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Set from the selected row's Tag, which holds the quote's ID column, just before the dialog
	/// result becomes OK.
	/// </summary>
	public int selectedQuoteId;

	/// <summary>
	/// Ratio of the form width after a resize to the width before it. Every column width is
	/// multiplied by it.
	/// </summary>
	public double resizeRatio;

	public double originalFormWidth;

	/// <summary>
	/// projectFilter, salesmanFilter, TextValueConverter and statusFilter are pieces of SQL text
	/// set from outside. BuildContractorReport joins them with its own fragments, so each piece
	/// must end where the next one picks up.
	/// </summary>
	public string projectFilter;

	public string salesmanFilter;

	public string TextValueConverter;

	public string statusFilter;

	public string commentText;

	public string reportFilter;

	/// <summary>
	/// Used by BuildContractorReport and the comments lookup. PopulateResults also checks it for a
	/// MySQL driver to decide whether comments are shown.
	/// </summary>
	public OdbcConnection databaseConnection;

	/// <summary>
	/// Built again by each BuildContractorReport call and never added to the form. Only the Copy
	/// and Excel paths read it.
	/// </summary>
	public ResultsListView detailResultsList;

	/// <summary>
	/// Holds the search reader from the constructor until the Shown handler reads and closes it.
	/// The comments lookup later reuses this field for its own reader.
	/// </summary>
	private OdbcDataReader dataReader;

	/// <summary>
	/// Set in the Shown handler. Its 16 entries line up with the sub-items that PopulateResults
	/// builds: the 13 visible ones, then Order Progress, Accept Chance and Estimated Date.
	/// </summary>
	private string[] columnHeadings;

	/// <summary>
	/// Widths passed to the worksheet's setCol, one per heading. Also set in the Shown handler.
	/// </summary>
	private int[] columnWidths;

	/// <summary>
	/// The reader must be open and not yet read. It is consumed only once the form is shown.
	/// </summary>
	public QuoteSearchDialog(OdbcDataReader reader)
		: base()
	{
		InitializeComponent();
		dataReader = reader;
	}

	/// <summary>
	/// The order of the columns array fixes the indices that the rest of the class relies on: 0 is
	/// the quote, 1 the part type and 9 the contractor. The Comment column starts at width 0 and
	/// stays hidden, because resizing multiplies widths and 0 stays 0. radNone starts checked, so
	/// Copy and Excel use the visible list by default.
	/// </summary>
	private void InitializeComponent()
	{
		ColumnHeader[] columns = null;
		components = new System.ComponentModel.Container();
		grpReportOptions = new GroupBox();
		btnCopy = new Button();
		btnReport = new Button();
		radContractors = new RadioButton();
		radNone = new RadioButton();
		btnClose = new Button();
		btnComments = new Button();
		btnOK = new Button();
		saveFileDialog = new SaveFileDialog();
		lvwResults = new ResultsListView(components);
		colQuote = new ColumnHeader();
		colPartType = new ColumnHeader();
		colProject = new ColumnHeader();
		colType = new ColumnHeader();
		colTotal = new ColumnHeader();
		colPart = new ColumnHeader();
		colDate = new ColumnHeader();
		colSalesEngineer = new ColumnHeader();
		colStatus = new ColumnHeader();
		colContractor = new ColumnHeader();
		colConsultant = new ColumnHeader();
		colBuilder = new ColumnHeader();
		colComment = new ColumnHeader();
		pnlButtons = new Panel();
		pnlResults = new Panel();
		grpReportOptions.SuspendLayout();
		pnlButtons.SuspendLayout();
		pnlResults.SuspendLayout();
		SuspendLayout();
		grpReportOptions.Controls.Add(btnCopy);
		grpReportOptions.Controls.Add(btnReport);
		grpReportOptions.Controls.Add(radContractors);
		grpReportOptions.Controls.Add(radNone);
		grpReportOptions.Location = new System.Drawing.Point(425, 7);
		grpReportOptions.Name = "groupBox1";
		grpReportOptions.Size = new System.Drawing.Size(387, 46);
		grpReportOptions.TabIndex = 5;
		grpReportOptions.TabStop = false;
		grpReportOptions.Text = "Special Report Options";
		btnCopy.Location = new System.Drawing.Point(180, 14);
		btnCopy.Name = "btnCopy";
		btnCopy.Size = new System.Drawing.Size(88, 27);
		btnCopy.TabIndex = 3;
		btnCopy.Text = "Copy";
		btnCopy.UseVisualStyleBackColor = true;
		btnCopy.Click += new System.EventHandler(CopyButton_Click);
		btnReport.Location = new System.Drawing.Point(274, 13);
		btnReport.Name = "btnReport";
		btnReport.Size = new System.Drawing.Size(88, 27);
		btnReport.TabIndex = 2;
		btnReport.Text = "Excel";
		btnReport.UseVisualStyleBackColor = true;
		btnReport.Click += new System.EventHandler(ReportButton_Click);
		radContractors.AutoSize = true;
		radContractors.Location = new System.Drawing.Point(83, 19);
		radContractors.Name = "radContractors";
		radContractors.Size = new System.Drawing.Size(79, 17);
		radContractors.TabIndex = 1;
		radContractors.Text = "Contractors";
		radContractors.UseVisualStyleBackColor = true;
		radNone.AutoSize = true;
		radNone.Checked = true;
		radNone.Location = new System.Drawing.Point(17, 19);
		radNone.Name = "radNone";
		radNone.Size = new System.Drawing.Size(51, 17);
		radNone.TabIndex = 0;
		radNone.TabStop = true;
		radNone.Text = "None";
		radNone.UseVisualStyleBackColor = true;
		btnClose.Location = new System.Drawing.Point(135, 20);
		btnClose.Name = "btnClose";
		btnClose.Size = new System.Drawing.Size(111, 29);
		btnClose.TabIndex = 6;
		btnClose.Text = "&Back";
		btnClose.UseVisualStyleBackColor = true;
		btnClose.Click += new System.EventHandler(CloseButton_Click);
		btnComments.Location = new System.Drawing.Point(285, 20);
		btnComments.Name = "btnComments";
		btnComments.Size = new System.Drawing.Size(111, 29);
		btnComments.TabIndex = 7;
		btnComments.Text = "&Comments";
		btnComments.UseVisualStyleBackColor = true;
		btnComments.Click += new System.EventHandler(CommentsButton_Click);
		btnOK.Location = new System.Drawing.Point(18, 20);
		btnOK.Name = "btnOK";
		btnOK.Size = new System.Drawing.Size(111, 29);
		btnOK.TabIndex = 8;
		btnOK.Text = "&OK";
		btnOK.UseVisualStyleBackColor = true;
		btnOK.Click += new System.EventHandler(OkButton_Click);
		lvwResults.Activation = ItemActivation.OneClick;
		columns = new ColumnHeader[13];
		columns[0] = colQuote;
		columns[1] = colPartType;
		columns[2] = colProject;
		columns[3] = colType;
		columns[4] = colTotal;
		columns[5] = colPart;
		columns[6] = colDate;
		columns[7] = colSalesEngineer;
		columns[8] = colStatus;
		columns[9] = colContractor;
		columns[10] = colConsultant;
		columns[11] = colBuilder;
		columns[12] = colComment;
		lvwResults.Columns.AddRange(columns);
		lvwResults.Dock = DockStyle.Fill;
		lvwResults.FullRowSelect = true;
		lvwResults.Location = new System.Drawing.Point(0, 0);
		lvwResults.Name = "lvwResults";
		lvwResults.Size = new System.Drawing.Size(858, 441);
		lvwResults.TabIndex = 3;
		lvwResults.UseCompatibleStateImageBehavior = false;
		lvwResults.View = System.Windows.Forms.View.Details;
		lvwResults.DoubleClick += new System.EventHandler(ResultsList_DoubleClick);
		lvwResults.ColumnClick += new ColumnClickEventHandler(ResultsList_ColumnClick);
		colQuote.Tag = "";
		colQuote.Text = "Quote";
		colQuote.Width = 72;
		colPartType.Text = "  Type";
		colPartType.Width = 20;
		colProject.Tag = "";
		colProject.Text = "Project";
		colProject.Width = 171;
		colType.Text = "Type";
		colTotal.Text = "Total $";
		colPart.Text = "Part $";
		colDate.Text = "Date";
		colDate.Width = 72;
		colSalesEngineer.Text = "Sales Engineer";
		colSalesEngineer.Width = 99;
		colStatus.Text = "Status";
		colStatus.Width = 64;
		colContractor.Text = "Contractor";
		colContractor.Width = 82;
		colConsultant.Text = "Consultant";
		colConsultant.Width = 30;
		colBuilder.Text = "Builder";
		colBuilder.Width = 30;
		colComment.Text = "Comment";
		colComment.Width = 0;
		pnlButtons.Controls.Add(btnOK);
		pnlButtons.Controls.Add(grpReportOptions);
		pnlButtons.Controls.Add(btnComments);
		pnlButtons.Controls.Add(btnClose);
		pnlButtons.Dock = DockStyle.Bottom;
		pnlButtons.Location = new System.Drawing.Point(0, 441);
		pnlButtons.Name = "panel1";
		pnlButtons.Size = new System.Drawing.Size(858, 74);
		pnlButtons.TabIndex = 9;
		pnlResults.Controls.Add(lvwResults);
		pnlResults.Dock = DockStyle.Fill;
		pnlResults.Location = new System.Drawing.Point(0, 0);
		pnlResults.Name = "panel2";
		pnlResults.Size = new System.Drawing.Size(858, 441);
		pnlResults.TabIndex = 10;
		AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new System.Drawing.Size(858, 515);
		Controls.Add(pnlResults);
		Controls.Add(pnlButtons);
		FormBorderStyle = FormBorderStyle.SizableToolWindow;
		MaximizeBox = false;
		MinimizeBox = false;
		Name = "QueryDialog";
		ShowIcon = false;
		Text = "Search Results";
		Load += new System.EventHandler(QuoteSearchDialog_Load);
		ResizeBegin += new System.EventHandler(QuoteSearchDialog_ResizeBegin);
		Shown += new System.EventHandler(QuoteSearchDialog_Shown);
		ResizeEnd += new System.EventHandler(QuoteSearchDialog_ResizeEnd);
		grpReportOptions.ResumeLayout(false);
		grpReportOptions.PerformLayout();
		pnlButtons.ResumeLayout(false);
		pnlResults.ResumeLayout(false);
		ResumeLayout(false);
	}

	/// <summary>
	/// Returns tab-separated text with the headings first and each row on its own "\n" line. Every
	/// cell is trimmed and followed by a tab, the last cell included.
	/// </summary>
	public StringBuilder BuildClipboardText(ResultsListView list)
	{
		StringBuilder text = new StringBuilder();
		for (int heading = 0; heading < columnHeadings.Length; heading++)
		{
			text.AppendFormat("{0}\t", columnHeadings[heading]);
		}
		text.Append("\n");
		// Needs the headings set in the Shown handler. With no items only the headings are
		// returned. The first row is always written in full.
		if (list.Items.Count == 0)
		{
			return text;
		}
		// Keys of the row written last. They are compared untrimmed against each following row.
		string previousQuote = list.Items[0].SubItems[0].Text;
		string previousPart = list.Items[0].SubItems[1].Text;
		for (int column = 0; column < list.Items[0].SubItems.Count; column++)
		{
			text.AppendFormat("{0}\t", list.Items[0].SubItems[column].Text.Trim());
		}
		for (int row = 1; row < list.Items.Count; row++)
		{
			ListViewItem item = list.Items[row];
			text.Append("\n");
			for (int column = 0; column < item.SubItems.Count; column++)
			{
				// A row whose quote number and part type both equal the row above is written as
				// blank cells, except for its contractor in column 9. For example, one quote and
				// part listed for two contractors gives a full line, then a line holding only the
				// second contractor.
				if (previousQuote == item.SubItems[0].Text && previousPart == item.SubItems[1].Text)
				{
					if (column != 9)
					{
						text.AppendFormat("{0}\t", "");
					}
					else
					{
						text.AppendFormat("{0}\t", item.SubItems[column].Text.Trim());
					}
				}
				else
				{
					text.AppendFormat("{0}\t", item.SubItems[column].Text.Trim());
				}
			}
			// The keys move on with every row, so in a run of three matching rows the second and
			// third are each blanked against the row just above them.
			previousQuote = item.SubItems[0].Text;
			previousPart = item.SubItems[1].Text;
		}
		return text;
	}

	/// <summary>
	/// Writes the list to a new workbook at the path chosen in saveFileDialog. The workbook has one
	/// sheet with a bold heading row and then one row per item, and the file is then opened with
	/// its associated program. A failure while saving or opening shows no message.
	/// </summary>
	public void ExportToExcel(ResultsListView list)
	{
		// A cell containing any letter or any of % $ € £ / - is written as text, so "12/03", "-"
		// and "-5" all stay text. Other cells, such as 1250.5, are parsed and written as numbers.
		Regex textPattern = new Regex("[a-zA-Z%$€£/-]");
		string extension = Path.GetExtension(saveFileDialog.FileName);
		libxl.Book book;
		// The extension is compared case-sensitively, so ".XLSX" reaches the early return and
		// nothing is written.
		if (extension.Equals(".xls"))
		{
			book = new BinBook();
		}
		else if (extension.Equals(".xlsx"))
		{
			book = new XmlBook();
		}
		else
		{
			return;
		}
		book.setKey("LIBXL_LICENSE_NAME", "LIBXL_LICENSE_KEY");
		libxl.Font cellFont = book.addFont();
		cellFont.name = "Arial";
		cellFont.size = 8;
		libxl.Font headingFont = book.addFont();
		headingFont.name = "Arial";
		headingFont.size = 9;
		headingFont.bold = true;
		libxl.Font titleFont = book.addFont();
		titleFont.name = "Arial";
		titleFont.size = 12;
		titleFont.bold = true;
		libxl.Format cellFormat = book.addFormat();
		cellFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
		cellFormat.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
		cellFormat.setBorderColor(libxl.Color.COLOR_BLACK);
		cellFormat.font = cellFont;
		libxl.Format headingFormat = book.addFormat();
		headingFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
		headingFormat.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
		headingFormat.setBorderColor(libxl.Color.COLOR_BLACK);
		headingFormat.font = headingFont;
		libxl.Format titleFormat = book.addFormat();
		titleFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
		titleFormat.font = titleFont;
		libxl.Sheet sheet = book.addSheet("Quotation Details");
		int row = 0;
		int col = 0;
		for (int heading = 0; heading < columnHeadings.Length; heading++)
		{
			sheet.writeStr(row, col, columnHeadings[heading], headingFormat);
			col = col + 1;
		}
		col = 0;
		row = row + 1;
		// As in BuildClipboardText, the first item is always written in full. Later items with the
		// same quote number and part type as the item above keep only column 9.
		string previousQuote = list.Items[0].SubItems[0].Text;
		string previousPart = list.Items[0].SubItems[1].Text;
		for (int column = 0; column < list.Items[0].SubItems.Count; column++)
		{
			string cell = list.Items[0].SubItems[column].Text.Trim();
			if (textPattern.IsMatch(cell) || string.IsNullOrEmpty(cell))
			{
				sheet.writeStr(row, col, cell, cellFormat);
			}
			else
			{
				sheet.writeNum(row, col, NumberUtilities.ParseDouble(cell), cellFormat);
			}
			col = col + 1;
			// Widths from columnWidths are applied while the first row is written, one for each
			// sub-item of that row.
			sheet.setCol(column, columnWidths[column]);
		}
		for (int itemIndex = 1; itemIndex < list.Items.Count; itemIndex++)
		{
			ListViewItem item = list.Items[itemIndex];
			row = row + 1;
			col = 0;
			for (int column = 0; column < item.SubItems.Count; column++)
			{
				if (previousQuote == item.SubItems[0].Text && previousPart == item.SubItems[1].Text)
				{
					if (column != 9)
					{
						sheet.writeStr(row, col, string.Empty, cellFormat);
					}
					else
					{
						sheet.writeStr(row, col, item.SubItems[column].Text.Trim(), cellFormat);
					}
				}
				else if (textPattern.IsMatch(item.SubItems[column].Text.Trim()) || string.IsNullOrEmpty(item.SubItems[column].Text))
				{
					sheet.writeStr(row, col, item.SubItems[column].Text.Trim(), cellFormat);
				}
				else
				{
					sheet.writeNum(row, col, NumberUtilities.ParseDouble(item.SubItems[column].Text.Trim()), cellFormat);
				}
				col = col + 1;
			}
			previousQuote = item.SubItems[0].Text;
			previousPart = item.SubItems[1].Text;
			sheet.setCol(0, columnHeadings.Length);
		}
		try
		{
			book.save(saveFileDialog.FileName);
			Process.Start(saveFileDialog.FileName);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Reads every remaining row of the reader into ListViewItems and adds them all in one AddRange
	/// at the end. The caller closes the reader afterwards. The Application.DoEvents call after
	/// each row lets the window and the wait dialog keep painting during a long read.
	/// </summary>
	private void PopulateResults(OdbcDataReader reader, ListView listView)
	{
		ListViewItem item = null;
		string contractor = null;
		ArrayList items = new ArrayList();
		ListViewItem[] itemArray = null;
		int contractorOrdinal = -1;
		bool hasContractorColumn = false;
		MainForm mainForm = (MainForm)Owner;
		while (reader.Read())
		{
			// The contractor column is looked up on the first row only. A reader from
			// BuildContractorReport has a Contractor column, while the plain search falls back to
			// SelectedContractor. GetOrdinal reports a missing name with IndexOutOfRangeException.
			if (contractorOrdinal == -1)
			{
				try
				{
					contractorOrdinal = reader.GetOrdinal("Contractor");
					hasContractorColumn = true;
				}
				catch (IndexOutOfRangeException)
				{
					contractorOrdinal = reader.GetOrdinal("SelectedContractor");
				}
			}
			item = new ListViewItem();
			item.Text = reader["QuoteNumber"].ToString();
			// Part type codes 0, 1 and 2 become F, S and O, each with a tooltip. A null gives "-"
			// and any other code an empty cell.
			if (reader.IsDBNull(reader.GetOrdinal("PartType")))
			{
				item.SubItems.Add("-");
			}
			else
			{
				switch (Convert.ToInt32(reader["PartType"].ToString()))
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
			item.SubItems.Add(reader["Project"].ToString());
			item.SubItems.Add(reader["TypeName"].ToString());
			item.SubItems.Add(reader["TotalCost"].ToString());
			item.SubItems.Add(reader["PartCost"].ToString());
			// Keeps the text before the first space of the date's string form, which drops the
			// time part.
			if (!Convert.IsDBNull(reader["QuoteDate"]))
			{
				item.SubItems.Add(reader["QuoteDate"].ToString().Substring(0, reader["QuoteDate"].ToString().IndexOf(' ')));
			}
			else
			{
				item.SubItems.Add("-");
			}
			item.SubItems.Add(reader["SalesMan"].ToString());
			// Status codes 0 to 6 are turned into names. Code 6 reads "Won" or "Under Const."
			// depending on the owner's brand check, and an empty status gives an empty cell.
			if (reader["QuoteStatus"].ToString() != "")
			{
				switch (Convert.ToInt32(reader["QuoteStatus"].ToString()))
				{
					case 0:
					{
						item.SubItems.Add("Open");
						break;
					}
					case 1:
					{
						item.SubItems.Add("Accepted");
						break;
					}
					case 2:
					{
						item.SubItems.Add("Ignore");
						break;
					}
					case 3:
					{
						item.SubItems.Add("Dead");
						break;
					}
					case 4:
					{
						item.SubItems.Add("Lost");
						break;
					}
					case 5:
					{
						item.SubItems.Add("Negotiating");
						break;
					}
					case 6:
					{
						if (mainForm.IsAlternateBrand())
						{
							item.SubItems.Add("Won");
						}
						else
						{
							item.SubItems.Add("Under Const.");
						}
						break;
					}
				}
			}
			else
			{
				item.SubItems.Add("");
			}
			// In the contractor report, a row whose contractor equals the quote's
			// SelectedContractor is prefixed with "* ". In the plain search the column read is
			// SelectedContractor itself, so no mark is added.
			contractor = reader[contractorOrdinal].ToString();
			if (hasContractorColumn && reader[contractorOrdinal].ToString() == reader["SelectedContractor"].ToString())
			{
				contractor = string.Concat("* ", contractor);
			}
			item.SubItems.Add(contractor);
			item.SubItems.Add(reader["Consultant"].ToString());
			item.SubItems.Add(reader["Builder"].ToString());
			// The Comment column is read only when the driver name or the connection string
			// contains MySQL. Other connections get an empty cell.
			if (databaseConnection.Driver.Contains("MySQL") || databaseConnection.ConnectionString.Contains("MySQL"))
			{
				item.SubItems.Add(reader["Comment"].ToString());
			}
			else
			{
				item.SubItems.Add(string.Empty);
			}
			// The quote's ID is stored as text in Tag. The OK, double-click and Comments handlers
			// parse it back.
			item.Tag = reader["ID"].ToString();
			// Three hidden sub-items follow, matching headings 13 to 15. Negotiating quotes (5)
			// fill Accept Chance and Estimated Date, Accepted quotes (1) fill Order Progress, and
			// all others stay empty.
			if (reader["QuoteStatus"].ToString() == "5")
			{
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(reader["AcceptChance"].ToString());
				if (!Convert.IsDBNull(reader["EstimatedDate"]) && reader["EstimatedDate"].ToString().Length > 0)
				{
					item.SubItems.Add(reader["EstimatedDate"].ToString().Substring(0, reader["EstimatedDate"].ToString().IndexOf(' ')));
				}
				else
				{
					item.SubItems.Add(string.Empty);
				}
			}
			else if (reader["QuoteStatus"].ToString() == "1")
			{
				item.SubItems.Add(reader["OrderProgress"].ToString());
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(string.Empty);
			}
			else
			{
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(string.Empty);
			}
			items.Add(item);
			Application.DoEvents();
		}
		itemArray = new ListViewItem[items.Count];
		items.CopyTo(itemArray);
		listView.Items.AddRange(itemArray);
	}

	private void OkButton_Click(object sender, EventArgs e)
	{
		// With no selection nothing happens and the dialog stays open. With one, setting
		// DialogResult closes the modal dialog with OK.
		if (lvwResults.SelectedItems.Count > 0)
		{
			selectedQuoteId = int.Parse(lvwResults.SelectedItems[0].Tag.ToString());
			DialogResult = DialogResult.OK;
		}
	}

	private void ResultsList_DoubleClick(object sender, EventArgs e)
	{
		// Does the same as OkButton_Click, for a double-click on a row.
		if (lvwResults.SelectedItems.Count > 0)
		{
			selectedQuoteId = int.Parse(lvwResults.SelectedItems[0].Tag.ToString());
			DialogResult = DialogResult.OK;
		}
	}

	private void QuoteSearchDialog_Load(object sender, EventArgs e)
	{
		MainForm mainForm = null;
		Application.DoEvents();
		mainForm = (MainForm)Owner;
		// Replaces the designer's "$" in the two cost headings with the owner's output currency
		// symbol.
		colTotal.Text = "Total " + mainForm.outputCurrencySymbol;
		colPart.Text = "Part " + mainForm.outputCurrencySymbol;
	}

	private void QuoteSearchDialog_ResizeBegin(object sender, EventArgs e)
	{
		originalFormWidth = Width;
	}

	private void QuoteSearchDialog_ResizeEnd(object sender, EventArgs e)
	{
		// The width saved in ResizeBegin gives the scale. For example, growing the form from 858
		// to 1287 gives 1.5, and a 72-wide column becomes 108.
		resizeRatio = Width / originalFormWidth;
		for (int column = 0; column < lvwResults.Columns.Count; column++)
		{
			lvwResults.Columns[column].Width = Convert.ToInt32(lvwResults.Columns[column].Width * resizeRatio);
		}
	}

	private void SortByColumn(int column)
	{
		// The first branch covers a list that has no sorter yet. Clicking the column that is
		// already sorted toggles its order, and any other column gets a new sorter.
		if (lvwResults.ListViewItemSorter == null)
		{
			lvwResults.ListViewItemSorter = (IComparer)new ColumnSorter2(column);
		}
		else if (((ColumnSorter2)lvwResults.ListViewItemSorter).IsColumn(column))
		{
			((ColumnSorter2)lvwResults.ListViewItemSorter).ToggleSortOrder();
		}
		else
		{
			lvwResults.ListViewItemSorter = new ColumnSorter2(column);
		}
		lvwResults.Sort();
	}

	private void CopyButton_Click(object sender, EventArgs e)
	{
		string text = null;
		// With None, the visible list is copied. Otherwise the contractor report is queried first
		// and copied instead, and any failure is shown in a message box.
		if (radNone.Checked)
		{
			text = BuildClipboardText(lvwResults).ToString();
			Clipboard.SetDataObject(text);
			MessageBox.Show("Data copied to clipboard successfully", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}
		else
		{
			try
			{
				BuildContractorReport();
				text = BuildClipboardText(detailResultsList).ToString();
				Clipboard.SetDataObject(text);
				MessageBox.Show("Data copied to clipboard successfully", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Copy failed: " + ex.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
	}

	private void ReportButton_Click(object sender, EventArgs e)
	{
		// The file type chosen here decides the workbook ExportToExcel writes.
		saveFileDialog.Filter = "Excel Workbook (*.xlsx)|*.xlsx|Excel 97-2003 Workbook (*.xls)|*.xls";
		if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
		{
			return;
		}
		// A cancelled save dialog has already returned, so the report query runs only after a path
		// has been chosen.
		if (radNone.Checked)
		{
			ExportToExcel(lvwResults);
		}
		else
		{
			try
			{
				BuildContractorReport();
				ExportToExcel(detailResultsList);
			}
			catch (Exception ex)
			{
				MessageBox.Show("Export failed: " + ex.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
	}

	/// <summary>
	/// Runs the search again with one row per contractor of each quote into detailResultsList.
	/// The query pieces are the ones the search ran, with the local contractors joined and their
	/// name added as the Contractor column, so PopulateResults marks the selected one with "* ".
	/// </summary>
	public void BuildContractorReport()
	{
		OdbcCommand command = new OdbcCommand(projectFilter + ",contractors.Contractor " + salesmanFilter + "LEFT JOIN contractors ON quote_contractors.ContractorID = contractors.ContractorID AND quote_contractors.Source = 0 " + TextValueConverter + statusFilter + ",contractors.Contractor", databaseConnection);
		OdbcDataReader reader = command.ExecuteReader();
		// Each call replaces the previous list, so Copy and Excel report the query just run.
		detailResultsList = new ResultsListView(components);
		PopulateResults(reader, detailResultsList);
		reader.Close();
	}

	private void CloseButton_Click(object sender, EventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Loads every comment of the selected quote, with a parameterised query, into a new
	/// InternalCommentsForm. That form also receives the quote ID and the connection, and is then
	/// shown modally. Nothing happens without a selection.
	/// </summary>
	private void CommentsButton_Click(object sender, EventArgs e)
	{
		InternalCommentsForm commentsForm = null;
		QuoteProject.ProjectComment comment = null;
		int quoteId;
		OdbcCommand command = null;
		string query = null;
		DateTime addedDate;
		try
		{
			if (lvwResults.SelectedItems.Count > 0)
			{
				quoteId = NumberUtilities.ParseRoundedInt(lvwResults.SelectedItems[0].Tag.ToString());
				query = "SELECT * FROM Quote_Comments WHERE QuoteID = ?";
				command = new OdbcCommand(query, databaseConnection);
				command.Parameters.AddWithValue("@QuoteID", quoteId);
				// The dataReader field is reused here, so the finally block closes it if an
				// exception stops the read partway.
				dataReader = command.ExecuteReader();
				commentsForm = new InternalCommentsForm();
				commentsForm.Owner = Owner;
				commentsForm.StartPosition = FormStartPosition.CenterScreen;
				commentsForm.quoteId = quoteId;
				commentsForm.connection = databaseConnection;
				commentsForm.comments = new ArrayList();
				while (dataReader.Read())
				{
					comment = new QuoteProject.ProjectComment();
					comment.CommentId = (int)dataReader["CommentID"];
					comment.Salesman = dataReader["Salesman"].ToString();
					comment.CommentText = dataReader["Comment"].ToString();
					// DateAdded is parsed from its string form using the current culture.
					addedDate = DateTime.Parse(dataReader["DateAdded"].ToString());
					comment.DateAdded = addedDate;
					commentsForm.comments.Add(comment);
				}
				dataReader.Close();
				commentsForm.ShowDialog();
			}
		}
		catch (Exception ex)
		{
			// On failure the owner's connection is checked. If it was down and reopens, the user
			// is told to retry; if it cannot reopen, that is reported. If the connection is still
			// open, the error is shown as a comment loading problem.
			if (!((MainForm)Owner).IsConnectionOpen())
			{
				if (((MainForm)Owner).OpenConnections())
				{
					MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
			{
				MessageBox.Show("A problem occured while loading quote comments. Contact support if this reoccurs.\n\n" + ex.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		finally
		{
			if (dataReader != null && !dataReader.IsClosed)
			{
				dataReader.Close();
			}
			if (command != null)
			{
				command.Dispose();
			}
		}
	}

	private void ResultsList_ColumnClick(object sender, ColumnClickEventArgs e)
	{
		SortByColumn(e.Column);
	}

	private void QuoteSearchDialog_Shown(object sender, EventArgs e)
	{
		int[] widths;
		string[] headings;
		WaitDialog waitDialog = null;
		// The wait dialog stays up while the constructor's reader is read into the list and
		// closed. The headings and widths set afterwards are what Copy and Excel depend on.
		waitDialog = new WaitDialog();
		waitDialog.StartPosition = FormStartPosition.CenterScreen;
		waitDialog.Show(this);
		PopulateResults(dataReader, lvwResults);
		dataReader.Close();
		headings = new string[16];
		headings[0] = "Quote No";
		headings[1] = "Part";
		headings[2] = "Project Name";
		headings[3] = "Quote Type";
		headings[4] = "Total Price";
		headings[5] = "Part Price";
		headings[6] = "Date Raised";
		headings[7] = "Author";
		headings[8] = "Status";
		headings[9] = "Contractor";
		headings[10] = "Engineer/Consultant";
		headings[11] = "Builder";
		headings[12] = "Comment";
		headings[13] = "Order Progress";
		headings[14] = "Accept Chance";
		headings[15] = "Estimated Date";
		columnHeadings = headings;
		widths = new int[16];
		widths[0] = 10;
		widths[1] = 5;
		widths[2] = 65;
		widths[3] = 10;
		widths[4] = 10;
		widths[5] = 10;
		widths[6] = 10;
		widths[7] = 18;
		widths[8] = 25;
		widths[9] = 10;
		widths[10] = 10;
		widths[11] = 18;
		widths[12] = 30;
		widths[13] = 18;
		widths[14] = 18;
		widths[15] = 18;
		columnWidths = widths;
		// Sets the first sorter on column 6, the date column. Assigning ListViewItemSorter makes
		// the ListView sort its items straight away.
		lvwResults.ListViewItemSorter = new ColumnSorter2(6, -1);
		waitDialog.Close();
	}

	protected override void Dispose(bool disposing)
	{
		// Disposes the designer's component container along with the form.
		if (disposing)
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose(disposing);
	}
}
