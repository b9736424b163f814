using System;
using System.Windows.Forms;

/// <summary>
/// The acoustic analysis: the current sheet (reportOptions) and the window that works on it.
/// </summary>
public partial class MainForm
{
	/// <summary>The current acoustic analysis; AcousticAnalysisDialog and DuctSystemEffectsForm work on it.</summary>
	public AcousticSheet reportOptions = null;
	private AcousticAnalysisDialog acousticForm = null;
	private ToolStripMenuItem mnuAcousticAnalysis;

	/// <summary>Adds "Acoustic Analysis" to the Selection menu that AddSelectionCommands made.</summary>
	private void AddAcousticCommands()
	{
		ToolStripMenuItem mnuSelection = (ToolStripMenuItem)this.mainMenu.Items["mnuSelection"];
		this.mnuAcousticAnalysis = new ToolStripMenuItem("&Acoustic Analysis");
		this.mnuAcousticAnalysis.Click += new EventHandler(this.mnuAcousticAnalysis_Click);
		mnuSelection.DropDownItems.Add(this.mnuAcousticAnalysis);
	}

	private void mnuAcousticAnalysis_Click(object sender, EventArgs e)
	{
		if (this.acousticForm != null && !this.acousticForm.IsDisposed)
		{
			this.acousticForm.Activate();
		}
		else
		{
			this.ShowAcousticForm();
		}
	}

	/// <summary>Starts a blank analysis dated today, with no silencer.</summary>
	public void NewAcousticAnalysis()
	{
		this.reportOptions = new AcousticSheet();
		this.reportOptions.Date = DateTime.Now;
		this.reportOptions.SilencerProductCode = string.Empty;
	}

	/// <summary>
	/// Opens the analysis window on reportOptions (a blank one when there is none). A window
	/// already open is opened afresh, so it shows what callers have just put into the sheet.
	/// </summary>
	public void ShowAcousticForm()
	{
		if (this.reportOptions == null)
		{
			this.NewAcousticAnalysis();
		}
		if (this.acousticForm != null && !this.acousticForm.IsDisposed)
		{
			this.acousticForm.Close();
		}
		this.acousticForm = new AcousticAnalysisDialog();
		this.acousticForm.MdiParent = this;
		this.acousticForm.Show();
	}

	/// <summary>Puts a silencer's code and insertion losses into the analysis and shows it.</summary>
	public void ShowAcousticForm(SilencerDataSheet silencerSheet)
	{
		if (this.reportOptions == null)
		{
			this.NewAcousticAnalysis();
		}
		this.reportOptions.SilencerProductCode = silencerSheet.Product.ProductCode;
		this.reportOptions.SilencerInsertionLoss = silencerSheet.Product.SoundLevels;
		this.ShowAcousticForm();
	}

	/// <summary>Closes the quote's schedule window (ImportAcousticFile does so before opening a file).</summary>
	public void CloseQuoteForm()
	{
		if (this.productList != null && !this.productList.IsDisposed)
		{
			this.productList.Close();
		}
	}
}
