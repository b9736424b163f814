using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Finding and reopening saved quotes: the search (QuotationSearchDetails) and its results
/// (QuoteSearchDialog) behind File > Open Quote, the contractor report, internal comments and
/// File > Quote History.
/// </summary>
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

	/// <summary>Types the project name and revision into the schedule window and clicks Save; returns the message box texts.</summary>
	private static List<string> SaveSchedule(MainForm main, string project, string revision)
	{
		main.ShowProductList(null);
		ProductListForm schedule = Ui.Get<ProductListForm>(main, "productList");
		Ui.Get<TextBox>(schedule, "txtProject").Text = project;
		Ui.Get<TextBox>(schedule, "txtRevision").Text = revision;
		main.Project.IsProbabilitySet = true;
		return Ui.Answering(schedule.SaveSchedule);
	}

	/// <summary>Saves a new quote for the project through the schedule window; returns its ID.</summary>
	private static int SaveQuote(MainForm main, string project)
	{
		main.NewQuote();
		Assert.Empty(SaveSchedule(main, project, ""));
		return main.Project.QuoteID;
	}

	/// <summary>
	/// Runs action; while it shows a window of type T (ready once ready says it has loaded), the
	/// steps are done on it one after another, each after the window had its turn again.
	/// </summary>
	private static void WhenShown<T>(Action action, Func<T, bool> ready, params Action<T>[] steps) where T : Form
	{
		int next = 0;
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (ready == null || ready(f)));
			if (form != null && next < steps.Length)
			{
				timer.Stop();
				steps[next++](form);
				timer.Start();
			}
		};
		timer.Start();
		try { action(); }
		finally { timer.Stop(); timer.Dispose(); }
	}

	/// <summary>
	/// Clicks Search for the project name; the results window is handed to onResults once its
	/// list is filled (the headings are set last). Returns the message box texts.
	/// </summary>
	private static List<string> SearchProject(QuotationSearchDetails search, string project, Action<QuoteSearchDialog> onResults)
	{
		Ui.Get<TextBox>(search, "txtProjectName").Text = project;
		return Ui.Answering(() => WhenShown<QuoteSearchDialog>(() => Ui.Get<Button>(search, "btnSearch").PerformClick(), r => Ui.Get<string[]>(r, "columnHeadings") != null, onResults));
	}

	private static QuotationSearchDetails ShowSearch(MainForm main)
	{
		QuotationSearchDetails search = new QuotationSearchDetails(main.connection);
		search.Owner = main;
		Assert.Empty(Ui.Answering(() => search.Show()));
		return search;
	}

	private static List<ListViewItem> Rows(ListView list, int quoteId)
	{
		return list.Items.Cast<ListViewItem>().Where(i => (string)i.Tag == quoteId.ToString()).ToList();
	}

	private static ListView Results(QuoteSearchDialog results)
	{
		return Ui.Get<ResultsListView>(results, "lvwResults");
	}

	[Fact]
	public void OpenQuoteFindsTheQuoteByProjectNameAndLoadsIt()
	{
		MainForm main = Connected();
		int north = SaveQuote(main, "North Tower");
		int south = SaveQuote(main, "South Hall");
		main.NewQuote();
		List<string> noMatch = null;
		List<string> found = null;
		WhenShown<QuotationSearchDetails>(() => Ui.Call(main, "mnuOpenQuote_Click", null, EventArgs.Empty), null,
			search => noMatch = SearchProject(search, "No Such Project " + Guid.NewGuid(), results => results.Close()),
			search =>
			{
				// A value typed with a thousands separator still filters the search.
				Ui.Get<TextBox>(search, "txtMaximumValue").Text = "1,000";
				SearchProject(search, "North", results =>
				{
					found = Results(results).Items.Cast<ListViewItem>().Select(i => (string)i.Tag).Distinct().ToList();
					Rows(Results(results), north)[0].Selected = true;
					Ui.Call(results, "OkButton_Click", null, EventArgs.Empty);
				});
			});
		// The search window stays open after a search that finds nothing.
		Assert.Equal(new[] { "No Quotes Match your specified search pattern" }, noMatch);
		Assert.NotNull(found);
		Assert.Contains(north.ToString(), found);
		Assert.DoesNotContain(south.ToString(), found);
		Assert.Equal(north, main.Project.QuoteID);
		Assert.Equal("North Tower", main.Project.Name);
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
			listed = Rows(Results(results), east);
			results.BuildContractorReport();
			report = Rows(results.detailResultsList, east);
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
		List<string> failedSave = null;
		List<string> reread = null;
		List<string> messages = SearchProject(search, "North", results =>
		{
			Rows(Results(results), north)[0].Selected = true;
			WhenShown<InternalCommentsForm>(() => Ui.Call(results, "CommentsButton_Click", null, EventArgs.Empty), null, comments =>
			{
				foreach (string text in new[] { "Call back Monday", "Send drawings" })
				{
					WhenShown<CommentForm>(() => Ui.Call(comments, "btnCommentAdd_Click", null, EventArgs.Empty), null, comment =>
					{
						Ui.Get<TextBox>(comment, "txtComment").Text = text;
						Ui.Get<Button>(comment, "_btnOK").PerformClick();
					});
				}
				saveMessages = Ui.Answering(() => Ui.Call(comments, "btnSave_Click", null, EventArgs.Empty));
				comments.Close();
			});
			// A save that fails partway (the edited text ends in a backslash, which the statement
			// does not take) leaves every saved comment as it was.
			WhenShown<InternalCommentsForm>(() => Ui.Call(results, "CommentsButton_Click", null, EventArgs.Empty), null, comments =>
			{
				ListView list = Ui.Get<ListView>(comments, "lvwComments");
				list.Items.Cast<ListViewItem>().First(i => i.Text == "Call back Monday").Selected = true;
				WhenShown<CommentForm>(() => Ui.Call(comments, "btnCommentEdit_Click", null, EventArgs.Empty), null, comment =>
				{
					Ui.Get<TextBox>(comment, "txtComment").Text = @"Drawings are on S:\Jobs\";
					Ui.Get<Button>(comment, "_btnOK").PerformClick();
				});
				failedSave = Ui.Answering(() => Ui.Call(comments, "btnSave_Click", null, EventArgs.Empty));
				comments.Close();
			});
			WhenShown<InternalCommentsForm>(() => Ui.Call(results, "CommentsButton_Click", null, EventArgs.Empty), null, comments =>
			{
				reread = Ui.Get<ListView>(comments, "lvwComments").Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text).ToList();
				comments.Close();
			});
			results.Close();
		});
		// The results window's own message timer may answer a box before the save's does.
		Assert.StartsWith("A problem occured while saving", Assert.Single(messages.Concat(saveMessages).Concat(failedSave)));
		Assert.Equal(new[] { "Call back Monday|Admin", "Send drawings|Admin" }, reread.OrderBy(c => c));
		search.Dispose();
		main.Dispose();
	}

	[Fact]
	public void QuoteHistoryLoadsTheEarlierRevision()
	{
		MainForm main = Connected();
		main.NewQuote();
		Assert.Empty(SaveSchedule(main, "North Tower", "A"));
		int first = main.Project.QuoteID;
		Assert.Empty(SaveSchedule(main, "North Tower", "B"));
		Assert.True(main.Project.HasHistory);
		List<string> revisions = null;
		WhenShown<QuoteHistoryForm>(() => Ui.Call(main, "mnuQuoteHistory_Click", null, EventArgs.Empty), h => Ui.Get<ResultsListView>(h, "_lvwResults").Items.Count > 0, history =>
		{
			ListView list = Ui.Get<ResultsListView>(history, "_lvwResults");
			revisions = list.Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
			Rows(list, first)[0].Selected = true;
			Ui.Get<Button>(history, "_btnOK").PerformClick();
		});
		Assert.Equal(2, revisions.Count);
		Assert.Contains("B *", revisions);
		Assert.Equal(first, main.Project.QuoteID);
		main.Dispose();
	}

	[Fact]
	public void ARevisionAlreadySavedIsNotSavedAgain()
	{
		MainForm main = Connected();
		Assert.Empty(SaveSchedule(main, "North Tower", "A"));
		Assert.Empty(SaveSchedule(main, "North Tower", "B"));
		int latest = main.Project.QuoteID;
		List<string> messages = SaveSchedule(main, "North Tower", "A");
		Assert.Equal(new[] { "Revision A of quote " + main.Project.QuoteNumber + " is already saved (the latest is B)." }, messages);
		Assert.Equal(latest, main.Project.QuoteID);
		main.Dispose();
	}
}
