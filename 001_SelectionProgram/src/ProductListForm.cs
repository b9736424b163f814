/*
 * Shows the MainForm's current QuoteProject on three tab pages, one per part, built in one loop so
 * that page i, lineLists[i], noteLists[i], totalLabels[i] and statusLists[i] all belong to
 * GetPart(i). LoadSchedule rebuilds every list from the project with isLoading set, while the
 * change handlers write the user's edits straight back to the project. The buttons act on the part
 * of the visible tab and then call LoadSchedule(null) to redraw. SaveSchedule checks the revision,
 * asks for the probability when needed, writes to the database and records the revision saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The schedule: an MDI child listing the current quote's lines part by part (fans, silencers,
/// other items) with their quantities and prices, and each part's notes. The line selected in a
/// part is that part's CurrentPart, which the data sheets replace instead of adding a line.
/// </summary>
public class ProductListForm : Form
{
	/// <summary>
	/// The tab order; each index here matches GetPart: 0 is fans, 1 silencers, and any other index
	/// other items.
	/// </summary>
	private static readonly string[] PartNames = new string[] { "Fans", "Silencers", "Other Items" };
	/// <summary>The part status names; the index is the status code (as in ReportsForm and QuotationSearchDetails).</summary>
	private static readonly string[] StatusNames = new string[] { "Open", "Accepted", "Ignore", "Dead", "Lost", "Negotiating", "Under Const." };

	private FlowLayoutPanel pnlQuote;
	private Label lblQuote;
	private Label lblProject;
	private TextBox txtProject;
	private Label lblRevision;
	private TextBox txtRevision;
	/// <summary>
	/// One control per tab page, stored at the page's index; handlers find their part by looking
	/// the sender up in these arrays with Array.IndexOf.
	/// </summary>
	private ComboBox[] statusLists = new ComboBox[3];
	private TabControl tabParts;
	private ListView[] lineLists = new ListView[3];
	private ListBox[] noteLists = new ListBox[3];
	private Label[] totalLabels = new Label[3];
	private FlowLayoutPanel pnlButtons;
	private Button btnOpen;
	private Button btnRemove;
	private Button btnAddNote;
	private Button btnEditNote;
	private Button btnRemoveNote;
	private Button btnSave;
	/// <summary>Set while the lists are refilled, so their selection events leave CurrentPart alone.</summary>
	private bool isLoading;
	/// <summary>The quote shown and its revision as loaded or last saved; another Revision typed is saved as a new revision.</summary>
	private QuoteProject shownProject;
	private string savedRevision;

	public ProductListForm()
	{
		this.InitializeComponent();
	}

	private void InitializeComponent()
	{
		this.pnlQuote = new FlowLayoutPanel();
		this.lblQuote = new Label();
		this.lblProject = new Label();
		this.txtProject = new TextBox();
		this.lblRevision = new Label();
		this.txtRevision = new TextBox();
		this.tabParts = new TabControl();
		this.pnlButtons = new FlowLayoutPanel();
		this.btnOpen = new Button();
		this.btnRemove = new Button();
		this.btnAddNote = new Button();
		this.btnEditNote = new Button();
		this.btnRemoveNote = new Button();
		this.btnSave = new Button();
		this.SuspendLayout();
		for (int i = 0; i < 3; i++)
		{
			TabPage page = new TabPage(PartNames[i]);
			ListView lines = new ListView();
			lines.View = View.Details;
			lines.FullRowSelect = true;
			lines.HideSelection = false;
			lines.MultiSelect = false;
			lines.Dock = DockStyle.Fill;
			lines.Columns.Add("Location", 150);
			lines.Columns.Add("Designation", 150);
			lines.Columns.Add("Product", 160);
			lines.Columns.Add("Qty", 45, HorizontalAlignment.Right);
			lines.Columns.Add("Price Each", 90, HorizontalAlignment.Right);
			lines.Columns.Add("Total", 90, HorizontalAlignment.Right);
			lines.SelectedIndexChanged += new EventHandler(this.lvwLines_SelectedIndexChanged);
			lines.DoubleClick += new EventHandler(this.btnOpen_Click);
			Label total = new Label();
			total.Dock = DockStyle.Bottom;
			total.Height = 20;
			total.TextAlign = ContentAlignment.MiddleRight;
			FlowLayoutPanel pnlStatus = new FlowLayoutPanel();
			pnlStatus.Dock = DockStyle.Top;
			pnlStatus.Height = 28;
			Label lblStatus = new Label();
			lblStatus.Text = "Status:";
			lblStatus.AutoSize = true;
			lblStatus.Margin = new Padding(3, 6, 3, 0);
			ComboBox status = new ComboBox();
			status.DropDownStyle = ComboBoxStyle.DropDownList;
			status.Items.AddRange(StatusNames);
			status.SelectedIndexChanged += new EventHandler(this.cboStatus_SelectedIndexChanged);
			pnlStatus.Controls.Add(lblStatus);
			pnlStatus.Controls.Add(status);
			GroupBox grpNotes = new GroupBox();
			grpNotes.Text = "Notes";
			grpNotes.Dock = DockStyle.Bottom;
			grpNotes.Height = 110;
			ListBox notes = new ListBox();
			notes.Dock = DockStyle.Fill;
			notes.DoubleClick += new EventHandler(this.btnEditNote_Click);
			grpNotes.Controls.Add(notes);
			page.Controls.Add(lines);
			page.Controls.Add(total);
			page.Controls.Add(grpNotes);
			page.Controls.Add(pnlStatus);
			this.tabParts.TabPages.Add(page);
			this.lineLists[i] = lines;
			this.noteLists[i] = notes;
			this.totalLabels[i] = total;
			this.statusLists[i] = status;
		}
		this.tabParts.Dock = DockStyle.Fill;
		this.lblQuote.AutoSize = true;
		this.lblQuote.Margin = new Padding(3, 6, 12, 0);
		this.lblProject.Text = "Project:";
		this.lblProject.AutoSize = true;
		this.lblProject.Margin = new Padding(3, 6, 3, 0);
		this.txtProject.Width = 220;
		this.txtProject.TextChanged += new EventHandler(this.txtProject_TextChanged);
		this.lblRevision.Text = "Revision:";
		this.lblRevision.AutoSize = true;
		this.lblRevision.Margin = new Padding(3, 6, 3, 0);
		this.txtRevision.Width = 50;
		this.txtRevision.TextChanged += new EventHandler(this.txtRevision_TextChanged);
		this.pnlQuote.Controls.AddRange(new Control[] { this.lblQuote, this.lblProject, this.txtProject, this.lblRevision, this.txtRevision });
		this.pnlQuote.Dock = DockStyle.Top;
		this.pnlQuote.Height = 28;
		this.btnOpen.Text = "Open";
		this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
		this.btnRemove.Text = "Remove";
		this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
		this.btnAddNote.Text = "Add Note";
		this.btnAddNote.Click += new EventHandler(this.btnAddNote_Click);
		this.btnEditNote.Text = "Edit Note";
		this.btnEditNote.Click += new EventHandler(this.btnEditNote_Click);
		this.btnRemoveNote.Text = "Remove Note";
		this.btnRemoveNote.Click += new EventHandler(this.btnRemoveNote_Click);
		this.btnSave.Text = "Save";
		this.btnSave.Click += new EventHandler(this.btnSave_Click);
		this.pnlButtons.Controls.AddRange(new Control[] { this.btnOpen, this.btnRemove, this.btnAddNote, this.btnEditNote, this.btnRemoveNote, this.btnSave });
		foreach (Button button in this.pnlButtons.Controls)
		{
			button.AutoSize = true;
		}
		this.pnlButtons.Dock = DockStyle.Bottom;
		this.pnlButtons.Height = 32;
		this.Controls.Add(this.tabParts);
		this.Controls.Add(this.pnlButtons);
		this.Controls.Add(this.pnlQuote);
		this.ClientSize = new Size(720, 420);
		this.Name = "ProductList";
		this.Text = "Schedule";
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Read from MdiParent on every use, so the form must already be an MDI child of MainForm
	/// before any list is loaded or any handler runs.
	/// </summary>
	private QuoteProject Project
	{
		get
		{
			return ((MainForm)this.MdiParent).Project;
		}
	}

	/// <summary>
	/// Any index other than 0 or 1, including -1 when no tab is selected, gives OtherItems.
	/// </summary>
	private QuotePart GetPart(int index)
	{
		if (index == 0)
		{
			return this.Project.Fans;
		}
		if (index == 1)
		{
			return this.Project.Silencers;
		}
		return this.Project.OtherItems;
	}

	private QuotePart SelectedPart
	{
		get
		{
			return this.GetPart(this.tabParts.SelectedIndex);
		}
	}

	/// <summary>
	/// Fills the lists from the current quote. A given line is shown on its part's page and becomes
	/// that part's CurrentPart when the part was editing a line; otherwise each part keeps its
	/// CurrentPart.
	/// </summary>
	public void LoadSchedule(PricedItem item)
	{
		QuoteProject project = this.Project;
		// For a price of 12.4, "0.00" shows 12.40 and "0" shows 12.
		string format = project.ShowDecimal ? "0.00" : "0";
		this.isLoading = true;
		// Only a different project object resets savedRevision; reloading the same quote after a
		// revision was typed keeps the loaded one, so SaveSchedule still sees the change.
		if (project != this.shownProject)
		{
			this.shownProject = project;
			this.savedRevision = project.Revision;
		}
		this.lblQuote.Text = "Quote " + (project.QuoteNumber.Length > 0 ? project.QuoteNumber : "(not saved)");
		this.txtProject.Text = project.Name;
		this.txtRevision.Text = project.Revision;
		for (int i = 0; i < 3; i++)
		{
			QuotePart part = this.GetPart(i);
			if (item != null && part.Parts.Contains(item))
			{
				// A line just added stays new: only a line being edited stays the current one.
				if (part.CurrentPart != null)
				{
					part.CurrentPart = item;
				}
				this.tabParts.SelectedIndex = i;
			}
			ListView lines = this.lineLists[i];
			lines.BeginUpdate();
			lines.Items.Clear();
			foreach (PricedItem line in part.Parts)
			{
				ListViewItem row = new ListViewItem(line.Location);
				row.SubItems.Add(line.Designation);
				row.SubItems.Add(line.ProductCode + (line.IsAlternative ? " (alternative)" : ""));
				row.SubItems.Add(line.Quantity.ToString());
				row.SubItems.Add(project.OutputCurrencySymbol + line.AdjustedPricePerUnit.ToString(format));
				row.SubItems.Add(project.OutputCurrencySymbol + line.GetExtendedPrice(true).ToString(format));
				row.Tag = line;
				lines.Items.Add(row);
				// Compares references, so only the very object held in CurrentPart is selected.
				if (line == part.CurrentPart)
				{
					row.Selected = true;
					row.EnsureVisible();
				}
			}
			lines.EndUpdate();
			// Status is used directly as the index into StatusNames; isLoading keeps this
			// assignment from being written back by cboStatus_SelectedIndexChanged.
			this.statusLists[i].SelectedIndex = part.Status;
			this.totalLabels[i].Text = "Total: " + project.OutputCurrencySymbol + part.GetPartCost(true).ToString(format);
			this.noteLists[i].Items.Clear();
			foreach (QuotePart.QuoteNote note in part.Notes)
			{
				this.noteLists[i].Items.Add(note);
			}
		}
		this.isLoading = false;
	}

	private void lvwLines_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (this.isLoading)
		{
			return;
		}
		ListView lines = (ListView)sender;
		// The position of the sending list in lineLists is the part index; an empty selection
		// clears CurrentPart.
		QuotePart part = this.GetPart(Array.IndexOf(this.lineLists, lines));
		part.CurrentPart = lines.SelectedItems.Count > 0 ? (PricedItem)lines.SelectedItems[0].Tag : null;
	}

	private void txtProject_TextChanged(object sender, EventArgs e)
	{
		if (!this.isLoading)
		{
			this.Project.Name = this.txtProject.Text;
		}
	}

	private void txtRevision_TextChanged(object sender, EventArgs e)
	{
		if (!this.isLoading)
		{
			this.Project.Revision = this.txtRevision.Text;
		}
	}

	private void cboStatus_SelectedIndexChanged(object sender, EventArgs e)
	{
		if (!this.isLoading)
		{
			this.GetPart(Array.IndexOf(this.statusLists, sender)).Status = ((ComboBox)sender).SelectedIndex;
		}
	}

	private PricedItem SelectedLine
	{
		get
		{
			// Only the visible tab's list is consulted, so a selection on a hidden page is
			// ignored.
			ListView lines = this.lineLists[this.tabParts.SelectedIndex];
			return lines.SelectedItems.Count > 0 ? (PricedItem)lines.SelectedItems[0].Tag : null;
		}
	}

	/// <summary>Opens the selected line in its data sheet for editing.</summary>
	private void btnOpen_Click(object sender, EventArgs e)
	{
		PricedItem line = this.SelectedLine;
		if (line == null)
		{
			return;
		}
		// A silencer line opens in its data sheet.
		if (line is QuoteItem)
		{
			((MainForm)this.MdiParent).ShowDetailList(line);
		}
		// A fan line opens in its data sheet.
		if (line is FanSelectionLine)
		{
			((MainForm)this.MdiParent).ShowScheduleForm(line);
		}
	}

	private void btnRemove_Click(object sender, EventArgs e)
	{
		PricedItem line = this.SelectedLine;
		if (line == null)
		{
			return;
		}
		if (MessageBox.Show("Remove " + line.ProductCode + " from the schedule?", "Product Selection Program", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
		{
			return;
		}
		QuotePart part = this.SelectedPart;
		// Clearing CurrentPart means a data sheet opened next adds a line rather than replacing
		// one.
		part.RemovePart(line);
		part.CurrentPart = null;
		this.LoadSchedule(null);
	}

	private void btnAddNote_Click(object sender, EventArgs e)
	{
		using (NoteForm noteForm = new NoteForm())
		{
			if (noteForm.ShowDialog(this) == DialogResult.OK)
			{
				// The note goes to the part of the visible tab, and IsUnsaved marks the quote as
				// changed.
				this.SelectedPart.Notes.Add(noteForm.theNote);
				this.Project.IsUnsaved = true;
				this.LoadSchedule(null);
			}
		}
	}

	private void btnEditNote_Click(object sender, EventArgs e)
	{
		ListBox notes = this.noteLists[this.tabParts.SelectedIndex];
		if (notes.SelectedItem == null)
		{
			return;
		}
		// The selected note object itself is handed to the form; after OK the list is redrawn from
		// part.Notes.
		using (NoteForm noteForm = new NoteForm((QuotePart.QuoteNote)notes.SelectedItem))
		{
			if (noteForm.ShowDialog(this) == DialogResult.OK)
			{
				this.Project.IsUnsaved = true;
				this.LoadSchedule(null);
			}
		}
	}

	private void btnRemoveNote_Click(object sender, EventArgs e)
	{
		ListBox notes = this.noteLists[this.tabParts.SelectedIndex];
		if (notes.SelectedItem == null)
		{
			return;
		}
		this.SelectedPart.Notes.Remove(notes.SelectedItem);
		this.Project.IsUnsaved = true;
		this.LoadSchedule(null);
	}

	private void btnSave_Click(object sender, EventArgs e)
	{
		this.SaveSchedule();
	}

	/// <summary>
	/// Saves the quote to the database. While the probability is not set (the "Probability"
	/// setting asks for it), SetProbabilityForm comes first and Cancel there saves nothing. A
	/// Revision other than the one loaded is saved as a new revision of the quote number, unless
	/// that revision is saved already.
	/// </summary>
	public void SaveSchedule()
	{
		MainForm mainForm = (MainForm)this.MdiParent;
		QuoteProject project = this.Project;
		// Example: loaded as revision A, the user types B; if B is already stored the save stops
		// here, while an unchanged A skips the check and is saved again.
		if (project.Revision != this.savedRevision && project.RevisionExists(mainForm.connection, project.Revision))
		{
			MessageBox.Show("Revision " + project.Revision + " of quote " + project.QuoteNumber + " is already saved (the latest is " + project.GetLatestRevision(mainForm.connection) + ").", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		if (!project.IsProbabilitySet)
		{
			using (SetProbabilityForm probabilityForm = new SetProbabilityForm())
			{
				probabilityForm.Settings = project;
				if (probabilityForm.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
			}
			// Set only after OK, so a Cancel leaves it unset and the next save asks again.
			project.IsProbabilitySet = true;
		}
		// The user name is taken from the session fields MainForm fills at login.
		project.LoggedInUser = mainForm.salesPerson;
		if (!project.SaveToDatabase(mainForm.connection))
		{
			MessageBox.Show(project.LastError, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		else
		{
			// Updated only on success, so after a failed save of a new revision the next save
			// checks it again.
			this.savedRevision = project.Revision;
		}
		// Runs whether or not the save succeeded, redrawing the quote label, which reads "(not
		// saved)" while QuoteNumber is empty.
		this.LoadSchedule(null);
	}
}
