/*
 * Each test drives a MainForm through the Ui helpers, which reach private fields and handlers by
 * name and collect the text of any message box shown. A fan is put on the fans part and the quote
 * is saved to a file or the database and read back. Describe flattens the fan lines and notes into
 * one string, so a round trip is checked by comparing two strings. Dialogs that block the test
 * thread are answered by a WinForms Timer ticking every 50 ms on the UI thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SelectionCore.Fan;
using Xunit;

/// <summary>
/// The quote: a fan found by the search put on the schedule as the fan data sheet does
/// (FanSpecForm.AddToButton_Click), a note on the fans part, and the quote saved to a file or to
/// the database and read back.
/// </summary>
public class QuoteTests
{
	/// <summary>The calls FanSpecForm makes to add a fan it shows for a search result.</summary>
	private static FanSelectionLine AddFoundFan(MainForm main)
	{
		// Takes the first search result's selected fan; ShowProductList(line) then refreshes the
		// schedule window, so the line shows in list 0.
		FanSelection fan = Ui.FansFound(main.GetProjectData())[0].GetSelectedFan();
		FanSelectionLine line = new FanSelectionLine(fan, "Plant Room", "EF-1");
		main.Project.Fans.AddPart(line);
		main.ShowProductList(line);
		QuotePart.QuoteNote note = new QuotePart.QuoteNote();
		note.Text = "Delivery to site in March";
		note.Page = 1;
		main.Project.Fans.Notes.Add(note);
		return line;
	}

	private static string Describe(QuoteProject project)
	{
		// One '|'-joined row per fan line, with airflow and pressure written to fixed digits so
		// the comparison does not depend on a double's last digits; the notes follow as their
		// ToString text.
		return string.Join("\n", project.Fans.Parts.Cast<FanSelectionLine>().Select(l => string.Join("|", l.Location, l.Designation, l.ProductCode,
			l.Quantity, l.PriceEach, l.GetExtendedPrice(true), l.IsAlternative, l.Selection.ActualAirflow.ToString("0.000"), l.Selection.ActualPressure.ToString("0.0")))
			.Concat(project.Fans.Notes.Cast<QuotePart.QuoteNote>().Select(n => n.ToString())));
	}

	private static ListView ScheduleLines(MainForm main, int part)
	{
		// part picks a quote part's schedule list; 0 is the fans list.
		return Ui.Get<ListView[]>(Ui.Get<ProductListForm>(main, "productList"), "lineLists")[part];
	}

	[Fact]
	public void FanOnTheScheduleComesBackFromTheQuoteFile()
	{
		MainForm main = Ui.NewQuote();
		Assert.Empty(ScheduleLines(main, 0).Items);
		AddFoundFan(main);
		// Sub-item 1 of a schedule row holds the designation.
		Assert.Equal("EF-1", ScheduleLines(main, 0).Items[0].SubItems[1].Text);
		string before = Describe(main.Project);
		string file = Path.GetTempFileName();
		Assert.True(main.SaveQuoteFile(file));
		// Clearing the schedule first shows that the line seen after reopening came from the file.
		Ui.Call(main, "mnuNewQuote_Click", null, EventArgs.Empty);
		Assert.Empty(ScheduleLines(main, 0).Items);
		Assert.True(main.OpenQuoteFile(file));
		Assert.Equal(before, Describe(main.Project));
		Assert.Single(ScheduleLines(main, 0).Items);
		File.Delete(file);
		main.Dispose();
	}

	[Fact]
	public void AlternativeOtherItemStaysAlternativeInTheQuoteFile()
	{
		MainForm main = Ui.NewQuote();
		// Goes through the private rangeItems and products lists to take the first product of the
		// first range of the first other category.
		Category category = (Category)main.GetProjectData().OtherCategories[0];
		Product product = (Product)Ui.Get<System.Collections.ArrayList>(Ui.Get<System.Collections.ArrayList>(category, "rangeItems")[0], "products")[0];
		QuoteLine line = new QuoteLine(product, "Plant Room", "SC-1");
		line.IsAlternative = true;
		main.Project.OtherItems.AddPart(line);
		string file = Path.GetTempFileName();
		Assert.True(main.SaveQuoteFile(file));
		Assert.True(main.OpenQuoteFile(file));
		Assert.True(main.Project.OtherItems.Parts.Cast<QuoteLine>().Single().IsAlternative);
		File.Delete(file);
		main.Dispose();
	}

	[Fact]
	public void MinimumSetsThePriceAlsoInAnotherOutputCurrency()
	{
		MainForm main = Ui.NewQuote();
		FanSelectionLine line = AddFoundFan(main);
		line.MinimumSellPrice = line.PriceEach + 100;
		main.Project.DefaultCurrency = "AUD";
		main.Project.OutputCurrency = "USD";
		main.Project.ExchangeRate = 1.2;
		// With PriceEach 900 the minimum is 1000 AUD, and at rate 1.2 the sell price is
		// Math.Round(1000 * 1.2) = 1200 USD.
		Assert.Equal(Math.Round((line.PriceEach + 100) * 1.2), line.GetSellPrice(false));
		Assert.True(line.IsMinimumPriceMet());
		main.Dispose();
	}

	[Fact]
	public void SavingTheScheduleAsksTheProbabilityThenNumbersAndStoresTheQuote()
	{
		MainForm main = Ui.NewQuote();
		AddFoundFan(main);
		string before = Describe(main.Project);
		Timer answer = new Timer();
		answer.Interval = 50;
		// SaveSchedule blocks while the probability dialog is up; the timer stops on the first
		// visible dialog so it answers only once.
		answer.Tick += delegate
		{
			SetProbabilityForm dialog = Application.OpenForms.OfType<SetProbabilityForm>().FirstOrDefault();
			if (dialog != null && dialog.Visible)
			{
				answer.Stop();
				Ui.Get<RadioButton>(dialog, "rbPercentage60").Checked = true;
				// Index 2 is checked below as the month two months from now.
				Ui.Get<ComboBox>(dialog, "cbEstimatedDate").SelectedIndex = 2;
				Ui.Call(dialog, "BtnSet_Click", null, EventArgs.Empty);
			}
		};
		answer.Start();
		var messages = Ui.Answering(() => Ui.Get<ProductListForm>(main, "productList").SaveSchedule());
		answer.Dispose();
		Assert.Empty(messages);
		QuoteProject saved = main.Project;
		// Four digits, a dash, then three digits.
		Assert.Matches(new Regex("^[0-9]{4}-[0-9]{3}$"), saved.QuoteNumber);
		Assert.False(saved.IsUnsaved);
		// A fresh QuoteProject read by QuoteID shows what the database holds, not what is still in
		// memory.
		QuoteProject loaded = new QuoteProject(main.GetProjectData());
		Assert.True(loaded.LoadFromDatabase(main.connection, saved.QuoteID), loaded.LastError);
		Assert.Equal(saved.QuoteNumber, loaded.QuoteNumber);
		Assert.Equal(60, loaded.AcceptChance);
		Assert.Equal(DateTime.Now.AddMonths(2).ToString("yyyy-MM"), loaded.EstimatedDate.ToString("yyyy-MM"));
		Assert.Equal(before, Describe(loaded));
		main.Dispose();
	}

	[Fact]
	public void ProbabilityDialogWantsAProbabilityAndAFutureDate()
	{
		QuoteProject project = new QuoteProject(null);
		// 0 counts as no probability chosen, which gives the first message.
		project.AcceptChance = 0;
		SetProbabilityForm dialog = new SetProbabilityForm();
		dialog.Settings = project;
		dialog.Show();
		var messages = Ui.Answering(() => Ui.Call(dialog, "BtnSet_Click", null, EventArgs.Empty));
		Assert.Equal(new[] { "Please set the probability." }, messages);
		// DialogResult None leaves the dialog open for another try.
		Assert.Equal(DialogResult.None, dialog.DialogResult);
		Ui.Get<RadioButton>(dialog, "rbPercentage70").Checked = true;
		ComboBox dates = Ui.Get<ComboBox>(dialog, "cbEstimatedDate");
		// A past month added in the combo's "MMMM/yyyy" form and selected.
		dates.SelectedIndex = dates.Items.Add(DateTime.Now.AddMonths(-1).ToString("MMMM/yyyy"));
		messages = Ui.Answering(() => Ui.Call(dialog, "BtnSet_Click", null, EventArgs.Empty));
		Assert.Equal(new[] { "Estimated Date should always be a future date" }, messages);
		Assert.Equal(DialogResult.None, dialog.DialogResult);
		dialog.Dispose();

		// A stored 45% shows under the 40% button, and Cancel keeps the 45%.
		project.AcceptChance = 45;
		dialog = new SetProbabilityForm();
		dialog.Settings = project;
		Timer cancel = new Timer();
		cancel.Interval = 50;
		// ShowDialog blocks, so the timer presses Cancel from the UI thread.
		cancel.Tick += delegate { cancel.Stop(); Ui.Get<Button>(dialog, "btnCancel").PerformClick(); };
		cancel.Start();
		dialog.ShowDialog();
		cancel.Dispose();
		Assert.Equal(45, project.AcceptChance);
	}
}
