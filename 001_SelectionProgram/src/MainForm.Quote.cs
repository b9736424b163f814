using System;
using System.Windows.Forms;

/// <summary>
/// MainForm's quote: the current quote project, its schedule window and the commands that start,
/// open and save a quote (to a file, or to the quote database).
/// </summary>
public partial class MainForm
{
	private QuoteProject project = null;

	private ProductListForm productList = null;
	private ToolStripMenuItem mnuNewQuote;
	private ToolStripMenuItem mnuOpenQuoteFile;
	private ToolStripMenuItem mnuSaveQuoteFile;
	private ToolStripMenuItem mnuSaveQuote;

	/// <summary>
	/// The quote being worked on; a new one is started when the main window opens. It is also
	/// AppContext.Current, through which the lines price themselves.
	/// </summary>
	public QuoteProject Project
	{
		get
		{
			return this.project;
		}
		set
		{
			this.project = value;
			AppContext.Current = value;
		}
	}

	/// <summary>Called from InitializeComponent: puts the quote commands at the top of the File menu.</summary>
	private void AddQuoteCommands()
	{
		this.mnuNewQuote = new ToolStripMenuItem("&New Quote", null, new EventHandler(this.mnuNewQuote_Click));
		this.mnuOpenQuoteFile = new ToolStripMenuItem("&Open Quote File...", null, new EventHandler(this.mnuOpenQuoteFile_Click));
		this.mnuSaveQuoteFile = new ToolStripMenuItem("Save Quote &File...", null, new EventHandler(this.mnuSaveQuoteFile_Click));
		this.mnuSaveQuote = new ToolStripMenuItem("&Save Quote", null, new EventHandler(this.mnuSaveQuote_Click));
		this.mnuFile.DropDownItems.Insert(0, this.mnuNewQuote);
		this.mnuFile.DropDownItems.Insert(1, this.mnuOpenQuoteFile);
		this.mnuFile.DropDownItems.Insert(2, this.mnuSaveQuoteFile);
		this.mnuFile.DropDownItems.Insert(3, this.mnuSaveQuote);
		this.mnuFile.DropDownItems.Insert(4, new ToolStripSeparator());
		this.Load += delegate { this.NewQuote(); };
	}

	/// <summary>
	/// A quote for the logged-in engineer in the display currency, with the discount plans and the
	/// probability setting of the quote database.
	/// </summary>
	private QuoteProject CreateProject()
	{
		QuoteProject project = new QuoteProject(this.GetProjectData());
		project.SalesPerson = this.salesPerson;
		project.LoggedInUser = this.salesPerson;
		project.DefaultCurrency = this.outputCurrency;
		project.OutputCurrency = this.outputCurrency;
		project.OutputCurrencySymbol = this.outputCurrencySymbol;
		if (this.useDatabase && this.connection != null)
		{
			project.LoadPlanSettings(this.connection);
			project.LoadProbabilitySetting(this.connection);
		}
		return project;
	}

	public void NewQuote()
	{
		this.Project = this.CreateProject();
		if (this.productList != null && !this.productList.IsDisposed)
		{
			this.productList.LoadSchedule(null);
		}
	}

	/// <summary>Shows the schedule window of the current quote with the given line selected.</summary>
	public void ShowProductList(PricedItem item)
	{
		if (this.productList == null || this.productList.IsDisposed)
		{
			this.productList = new ProductListForm();
			this.productList.MdiParent = this;
		}
		this.productList.LoadSchedule(item);
		this.productList.Show();
		this.productList.Activate();
	}

	/// <summary>Makes the quote in the file the current one; false (with the reason shown) when it can't be read.</summary>
	public bool OpenQuoteFile(string fileName)
	{
		QuoteProject project = this.CreateProject();
		if (!project.LoadFromFile(fileName))
		{
			MessageBox.Show(project.LastError, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}
		project.FilePath = fileName;
		this.Project = project;
		this.ShowProductList(null);
		return true;
	}

	public bool SaveQuoteFile(string fileName)
	{
		try
		{
			this.Project.SaveToFile(fileName);
		}
		catch (Exception ex)
		{
			MessageBox.Show("Could not save the quote file.\n\n" + ex.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}
		this.Project.FilePath = fileName;
		return true;
	}

	private void mnuNewQuote_Click(object sender, EventArgs e)
	{
		this.NewQuote();
		this.ShowProductList(null);
	}

	private void mnuOpenQuoteFile_Click(object sender, EventArgs e)
	{
		using (OpenFileDialog dialog = new OpenFileDialog())
		{
			dialog.Filter = "Quote Files (*.fanx)|*.fanx|All Files (*.*)|*.*";
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.OpenQuoteFile(dialog.FileName);
			}
		}
	}

	private void mnuSaveQuoteFile_Click(object sender, EventArgs e)
	{
		using (SaveFileDialog dialog = new SaveFileDialog())
		{
			dialog.Filter = "Quote Files (*.fanx)|*.fanx|All Files (*.*)|*.*";
			dialog.FileName = this.Project.FilePath;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				this.SaveQuoteFile(dialog.FileName);
			}
		}
	}

	/// <summary>Saves the quote to the database through its schedule window (probability first).</summary>
	private void mnuSaveQuote_Click(object sender, EventArgs e)
	{
		this.ShowProductList(null);
		this.productList.SaveSchedule();
	}
}
