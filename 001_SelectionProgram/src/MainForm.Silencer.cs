using System;
using System.Windows.Forms;

/// <summary>
/// MainForm's silencers: the "Silencers Found" list (SilencerResultsForm) a silencer search fills,
/// and the silencer data sheet (DetailListForm) of a silencer found or of a silencer line of the
/// schedule.
/// </summary>
public partial class MainForm
{
	private SilencerResultsForm silencerResultsForm = null;
	private DetailListForm detailListForm = null;

	/// <summary>
	/// Searches the catalogue for the silencers that meet the requirements and lists them in
	/// Silencers Found (opened when it is not open).
	/// </summary>
	public void ShowSilencerResults(SearchCriteria requirements)
	{
		this.GetProjectData().FindSilencers(requirements);
		if (this.silencerResultsForm == null || this.silencerResultsForm.IsDisposed)
		{
			// Its Load fills the list.
			this.silencerResultsForm = new SilencerResultsForm();
			this.silencerResultsForm.MdiParent = this;
			this.silencerResultsForm.Show();
		}
		else
		{
			this.silencerResultsForm.PopulateResults();
			this.silencerResultsForm.Show();
		}
		this.silencerResultsForm.Activate();
	}

	/// <summary>
	/// Shows the data sheet of a silencer just found (a SilencerDataSheet) or of a silencer line
	/// of the schedule (a QuoteItem); a sheet already open is reused.
	/// </summary>
	public void ShowDetailList(object tag)
	{
		if (this.detailListForm == null || this.detailListForm.IsDisposed)
		{
			this.detailListForm = new DetailListForm();
			this.detailListForm.MdiParent = this;
		}
		this.detailListForm.Tag = tag;
		// Shown first: its Load keeps the Sound Data panel's full height, which the sheet needs.
		this.detailListForm.Show();
		this.detailListForm.LoadSilencerSpec();
		this.detailListForm.Activate();
	}

	/// <summary>Shows the schedule again after a silencer line was edited, with the current lines selected.</summary>
	public void ShowProductSelection()
	{
		this.ShowProductList(null);
	}
}
