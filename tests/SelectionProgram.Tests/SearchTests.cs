using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class SearchTests
{
	private static MainForm Connected()
	{
		MainForm main = new MainForm();
		Assert.True(main.OpenConnections());
		main.salesPerson = "Admin";
		main.NewQuote();
		return main;
	}

	/// <summary>Saves a new quote for the project as MainForm starts one; returns its ID.</summary>
	private static int SaveQuote(MainForm main, string project)
	{
		main.NewQuote();
		main.Project.Name = project;
		Assert.True(main.Project.SaveToDatabase(main.connection), main.Project.LastError);
		return main.Project.QuoteID;
	}

	/// <summary>
	/// Runs action; the first window of type T it shows is handed to onShown once ready says it
	/// has loaded.
	/// </summary>
	private static void WhenShown<T>(Action action, Action<T> onShown, Func<T, bool> ready = null) where T : Form
	{
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (ready == null || ready(f)));
			if (form != null)
			{
				timer.Stop();
				onShown(form);
			}
		};
		timer.Start();
		try { action(); }
		finally { timer.Stop(); timer.Dispose(); }
	}

	/// <summary>
	/// Searches the quotes by project name in the search window; the results window is handed to
	/// onResults. Returns the message box texts.
	/// </summary>
	private static List<string> SearchProject(QuotationSearchDetails search, string project, Action<QuoteSearchDialog> onResults)
	{
		Ui.Get<TextBox>(search, "txtProjectName").Text = project;
		// The results are listed when the window has been shown; the headings are set last.
		return Ui.Answering(() => WhenShown<QuoteSearchDialog>(() => Ui.Call(search, "btnSearch_Click", null, EventArgs.Empty), onResults, r => Ui.Get<string[]>(r, "columnHeadings") != null));
	}

	private static QuotationSearchDetails ShowSearch(MainForm main)
	{
		QuotationSearchDetails search = new QuotationSearchDetails(main.connection);
		search.Owner = main;
		Assert.Empty(Ui.Answering(() => search.Show()));
		return search;
	}

	private static ListView Results(QuoteSearchDialog results)
	{
		return Ui.Get<ResultsListView>(results, "lvwResults");
	}

	[Fact]
	public void SearchByProjectNameListsOnlyThatQuoteAndOkLoadsIt()
	{
		MainForm main = Connected();
		int north = SaveQuote(main, "North Tower");
		int south = SaveQuote(main, "South Hall");
		QuotationSearchDetails search = ShowSearch(main);
		List<string> found = null;
		var messages = SearchProject(search, "North", results =>
		{
			found = Results(results).Items.Cast<ListViewItem>().Select(i => (string)i.Tag).Distinct().ToList();
			Results(results).Items.Cast<ListViewItem>().First(i => (string)i.Tag == north.ToString()).Selected = true;
			Ui.Call(results, "OkButton_Click", null, EventArgs.Empty);
		});
		Assert.Empty(messages);
		Assert.Contains(north.ToString(), found);
		Assert.DoesNotContain(south.ToString(), found);
		Assert.Equal(DialogResult.OK, search.DialogResult);
		Assert.Equal(north, search.SelectedQuoteId);
		search.Dispose();

		Assert.True(main.OpenQuote(north));
		Assert.Equal("North Tower", main.Project.Name);
		main.Dispose();
	}

	[Fact]
	public void SearchThatFindsNothingSaysSo()
	{
		MainForm main = Connected();
		QuotationSearchDetails search = ShowSearch(main);
		var messages = SearchProject(search, "No Such Project " + Guid.NewGuid(), results => results.Close());
		Assert.Equal(new[] { "No Quotes Match your specified search pattern" }, messages);
		Assert.Equal(DialogResult.None, search.DialogResult);
		search.Dispose();
		main.Dispose();
	}

	[Fact]
	public void ContractorReportHasARowPerContractorAndMarksTheSelectedOne()
	{
		MainForm main = Connected();
		main.Project.Contractors = new System.Collections.ArrayList();
		main.Project.Contractors.Add(new ContractorRecord(1, "ACME Mechanical", "", "", ""));
		main.Project.Contractors.Add(new ContractorRecord(2, "Coastal Air Services", "", "", ""));
		main.Project.SelectedContractorId = 1;
		main.Project.SelectedContractorName = "ACME Mechanical";
		main.Project.Name = "East Wing";
		Assert.True(main.Project.SaveToDatabase(main.connection), main.Project.LastError);
		int east = main.Project.QuoteID;
		QuotationSearchDetails search = ShowSearch(main);
		List<ListViewItem> listed = null;
		List<ListViewItem> report = null;
		SearchProject(search, "East Wing", results =>
		{
			listed = Results(results).Items.Cast<ListViewItem>().Where(i => (string)i.Tag == east.ToString()).ToList();
			results.BuildContractorReport();
			report = results.detailResultsList.Items.Cast<ListViewItem>().Where(i => (string)i.Tag == east.ToString()).ToList();
			results.Close();
		});
		Assert.Equal(2 * listed.Count, report.Count);
		Assert.Equal(new[] { "* ACME Mechanical", "Coastal Air Services" }, report.Select(i => i.SubItems[9].Text).Distinct().OrderBy(c => c));
		search.Dispose();
		main.Dispose();
	}

	[Fact]
	public void InternalCommentIsThereAfterReopening()
	{
		MainForm main = Connected();
		int north = SaveQuote(main, "North Tower");
		QuotationSearchDetails search = ShowSearch(main);
		List<string> saveMessages = null;
		List<string> reread = null;
		SearchProject(search, "North", results =>
		{
			Results(results).Items.Cast<ListViewItem>().First(i => (string)i.Tag == north.ToString()).Selected = true;
			WhenShown<InternalCommentsForm>(() => Ui.Call(results, "CommentsButton_Click", null, EventArgs.Empty), comments =>
			{
				WhenShown<CommentForm>(() => Ui.Call(comments, "btnCommentAdd_Click", null, EventArgs.Empty), comment =>
				{
					Ui.Get<TextBox>(comment, "txtComment").Text = "Call back Monday";
					Ui.Call(comment, "BtnOK_Click", null, EventArgs.Empty);
					comment.DialogResult = DialogResult.OK;
				});
				saveMessages = Ui.Answering(() => Ui.Call(comments, "btnSave_Click", null, EventArgs.Empty));
				comments.Close();
			});
			WhenShown<InternalCommentsForm>(() => Ui.Call(results, "CommentsButton_Click", null, EventArgs.Empty), comments =>
			{
				reread = Ui.Get<ListView>(comments, "lvwComments").Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text).ToList();
				comments.Close();
			});
			results.Close();
		});
		Assert.Empty(saveMessages);
		Assert.Equal(new[] { "Call back Monday|Admin" }, reread);
		search.Dispose();
		main.Dispose();
	}

	[Fact]
	public void QuoteHistoryLoadsTheEarlierRevision()
	{
		MainForm main = Connected();
		int first = SaveQuote(main, "North Tower");
		main.Project.Revision = "B";
		Assert.True(main.Project.SaveToDatabase(main.connection), main.Project.LastError);
		Assert.True(main.Project.HasHistory);
		List<string> revisions = null;
		WhenShown<QuoteHistoryForm>(() => Ui.Call(main, "mnuQuoteHistory_Click", null, EventArgs.Empty), history =>
		{
			ListView list = Ui.Get<ResultsListView>(history, "_lvwResults");
			revisions = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
			list.Items.Cast<ListViewItem>().First(i => (string)i.Tag == first.ToString()).Selected = true;
			Ui.Call(history, "BtnLoadSelected_Click", null, EventArgs.Empty);
			history.DialogResult = DialogResult.OK;
		}, h => Ui.Get<ResultsListView>(h, "_lvwResults").Items.Count > 0);
		Assert.Equal(2, revisions.Count);
		Assert.Contains("B *", revisions);
		Assert.Equal(first, main.Project.QuoteID);
		main.Dispose();
	}
}
