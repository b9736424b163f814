using System;
using System.Windows.Forms;

/// <summary>
/// MainForm's quote search: "Open Quote" finds a saved quote (QuotationSearchDetails and its
/// results, QuoteSearchDialog) and makes it the current one; "Quote History" loads another
/// revision of the current quote.
/// </summary>
public partial class MainForm
{
	private ToolStripMenuItem mnuOpenQuote;
	private ToolStripMenuItem mnuQuoteHistory;

	/// <summary>Called from InitializeComponent: puts the search commands into the File menu, above Exit.</summary>
	private void AddSearchCommands()
	{
		this.mnuOpenQuote = new ToolStripMenuItem("Open &Quote...", null, new EventHandler(this.mnuOpenQuote_Click));
		this.mnuQuoteHistory = new ToolStripMenuItem("Quote &History...", null, new EventHandler(this.mnuQuoteHistory_Click));
		int index = this.mnuFile.DropDownItems.IndexOf(this.mnuExit);
		this.mnuFile.DropDownItems.Insert(index, this.mnuOpenQuote);
		this.mnuFile.DropDownItems.Insert(index + 1, this.mnuQuoteHistory);
		this.mnuFile.DropDownItems.Insert(index + 2, new ToolStripSeparator());
		// Only a saved quote with earlier revisions has a history to show.
		this.mnuFile.DropDownOpening += delegate { this.mnuQuoteHistory.Enabled = this.Project != null && this.Project.HasHistory; };
	}

	/// <summary>
	/// Makes the saved quote (any revision) with this ID the current one and shows its schedule;
	/// false (with the reason shown) when it can't be loaded.
	/// </summary>
	public bool OpenQuote(int quoteId)
	{
		QuoteProject project = this.CreateProject();
		if (!project.LoadFromDatabase(this.connection, quoteId, this.customerConnection))
		{
			MessageBox.Show(project.LastError, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}
		this.Project = project;
		this.ShowProductList(null);
		return true;
	}

	private void mnuOpenQuote_Click(object sender, EventArgs e)
	{
		using (QuotationSearchDetails search = new QuotationSearchDetails(this.connection))
		{
			search.Owner = this;
			switch (search.ShowDialog(this))
			{
				case DialogResult.OK:
					this.OpenQuote(search.SelectedQuoteId);
					break;
				// "Load from File" closes the search with Ignore.
				case DialogResult.Ignore:
					this.mnuOpenQuoteFile_Click(sender, e);
					break;
			}
		}
	}

	private void mnuQuoteHistory_Click(object sender, EventArgs e)
	{
		using (QuoteHistoryForm history = new QuoteHistoryForm(this.connection, this.Project))
		{
			history.Owner = this;
			if (history.ShowDialog(this) == DialogResult.OK)
			{
				this.OpenQuote(history.SelectedId);
			}
		}
	}
}
