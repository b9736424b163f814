/*
 * Drives the silencer windows of a new quote through MainForm. OpenDataSheet runs a search for 1.0
 * m³/s and opens the data sheet of one product code from the results, and four of the tests start
 * from that sheet. The tests check five things: the results list built from an acoustic analysis,
 * the schedule line and its round trip through a saved quote file, the text drawn into the printed
 * PDF, the loss handed back to the analysis, and the refusal of a distance under one metre. Each
 * test creates its own MainForm and disposes of it at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Pdf.IO;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// Silencers: "Select a Silencer" in an acoustic analysis lists the silencers that give the
/// attenuation required, and the silencer data sheet (DetailListForm) puts one on the schedule.
/// </summary>
public class SilencerTests
{
	/// <summary>The data sheet of a silencer the search finds for 1.0 m³/s.</summary>
	private static DetailListForm OpenDataSheet(MainForm main, string productCode)
	{
		// Only the airflow is set, and the two other criteria are zero; the Location and
		// Designation set here reappear on the schedule line and the printed sheet.
		SearchCriteria requirements = new SearchCriteria(1.0, 0, 0);
		requirements.Location = "Plant Room";
		requirements.Designation = "SA-1";
		main.ShowSilencerResults(requirements);
		// First throws if no entry carries the product code, so a code the search did not return
		// fails here rather than later.
		main.ShowDetailList(main.GetProjectData().af().First(s => s.Product.ProductCode == productCode));
		// The sheet is read from MainForm's private detailListForm field, so the returned form is
		// the one ShowDetailList opened.
		return Ui.Get<DetailListForm>(main, "detailListForm");
	}

	private static string Describe(QuoteProject project)
	{
		// Each silencer line becomes one pipe-separated string and lines are joined by newlines,
		// so a whole schedule compares as one value; air velocity is fixed to two decimals, so
		// 7.958 reads as 7.96.
		return string.Join("\n", project.Silencers.Parts.Cast<QuoteItem>().Select(l => string.Join("|", l.Location, l.Designation, l.ProductCode,
			l.Quantity, l.PriceEach, l.IsAlternative, l.Selection.PressureLoss, l.Selection.AirVelocity.ToString("0.00"), string.Join(",", l.Selection.Product.SoundLevels))));
	}

	[Fact]
	public void SelectASilencerListsTheSilencersThatGiveTheAttenuationRequired()
	{
		MainForm main = Ui.NewQuote();
		main.NewAcousticAnalysis();
		main.ShowAcousticForm();
		AcousticAnalysisDialog dialog = Ui.Get<AcousticAnalysisDialog>(main, "acousticForm");
		Ui.Get<TextBox>(dialog, "SenaryInputTwo").Text = "1.0 m³/s @ 300 Pa";
		// Sound power for the eight octave bands, written one per cell in band order.
		int[] power = { 70, 63, 63, 61, 62, 57, 49, 43 };
		TextBox[] cells = Ui.Get<TextBox[]>(dialog, "SenaryCells");
		for (int band = 0; band < 8; band++) cells[band].Text = power[band].ToString();
		AcousticTests.TypeRoom(dialog);

		// The handler is invoked by reflection with a null sender, as the button would call it; it
		// opens the results form read back below.
		Ui.Call(dialog, "SelectSilencer", null, EventArgs.Empty);

		SilencerResultsForm results = Ui.Get<SilencerResultsForm>(main, "silencerResultsForm");
		ListView rows = Ui.Get<ListView>(results, "lvwResults");
		// NR 35 in the room needs 11 dB at 250 Hz: the 400 mm × 900 mm circular silencer gives 12,
		// the 630 mm one 10.
		Assert.Equal("3 Silencers Found", results.Text);
		// The order of the rows is asserted, not just which codes appear.
		Assert.Equal(new[] { "CS0400-0900", "CS0400-1800", "RS6060-90" }, rows.Items.Cast<ListViewItem>().Select(r => r.Text).ToArray());
		// 1.0 m³/s through a 400 mm bore: 7.96 m/s; loss 7.96² × K 0.3 × 0.6 = 11 Pa.
		Assert.Equal(new[] { "CS0400-0900", "Circular Silencers", "400", "900", "7.96", "11.0" },
			rows.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(6).Select(s => s.Text).ToArray());
		main.Dispose();
	}

	[Fact]
	public void SilencerAddedToTheScheduleComesBackFromTheQuoteFile()
	{
		MainForm main = Ui.NewQuote();
		DetailListForm sheet = OpenDataSheet(main, "CS0400-0900");
		Assert.Equal("Add to Schedule", Ui.Get<Button>(sheet, "btnAddTo").Text);
		// The 25 shown here agrees with the fifth of the eight sound levels in the Describe string
		// below.
		Assert.Equal("25", Ui.Get<TextBox>(sheet, "txtIa1k").Text);
		Ui.Call(sheet, "btnAddTo_Click", null, EventArgs.Empty);
		// The second ListView in lineLists is the one that holds the silencer line checked below.
		ListView lines = Ui.Get<ListView[]>(Ui.Get<ProductListForm>(main, "productList"), "lineLists")[1];
		Assert.Equal("SA-1", lines.Items[0].SubItems[1].Text);
		Assert.Equal("CS0400-0900", lines.Items[0].SubItems[2].Text);
		// The line total: the unit price of 380 and its two FL400 flanges at their list price of 45.
		Assert.Equal("$470", lines.Items[0].SubItems[5].Text);
		// The snapshot is taken before saving; New Quote must leave no silencer lines, so a match
		// after opening can only come from the file.
		string before = Describe(main.Project);
		// In order: location, designation, code, quantity 1, price each 380, not an alternative,
		// loss 11 Pa, velocity 7.96 m/s, then the eight sound levels.
		Assert.Equal("Plant Room|SA-1|CS0400-0900|1|380|False|11|7.96|3,6,12,20,25,22,15,10", before);

		// GetTempFileName creates an empty file, which SaveQuoteFile then writes over.
		string file = Path.GetTempFileName();
		Assert.True(main.SaveQuoteFile(file));
		Ui.Call(main, "mnuNewQuote_Click", null, EventArgs.Empty);
		Assert.Empty(main.Project.Silencers.Parts);
		Assert.True(main.OpenQuoteFile(file));
		Assert.Equal(before, Describe(main.Project));
		File.Delete(file);
		main.Dispose();
	}

	[Fact]
	public void PrintWritesTheDataSheetAsAPdf()
	{
		MainForm main = Ui.NewQuote();
		DetailListForm sheet = OpenDataSheet(main, "CS0400-0900");
		// The temp PDFs already present are listed first, so the one Print writes is the single
		// new file; Single fails if none or several appear.
		string[] before = Directory.GetFiles(Path.GetTempPath(), "*.pdf");
		// The PDF is opened in the PDF reader; without one a message says so.
		Ui.Answering(() => Ui.Call(sheet, "btnPrint_Click", null, EventArgs.Empty));
		string file = Directory.GetFiles(Path.GetTempPath(), "*.pdf").Except(before).Single();
		// The content of the first page is merged into one stream and read unfiltered, so the
		// drawing operators appear as plain text.
		byte[] content = PdfReader.Open(file, PdfDocumentOpenMode.Import).Pages[0].Contents.CreateSingleContent().Stream.UnfilteredValue;
		// Code page 1252 maps each byte to one character, so the literal strings in the stream
		// read back as written.
		string text = Encoding.GetEncoding(1252).GetString(content);
		File.Delete(file);
		// Each value must appear as a parenthesised literal followed by the Tj text operator; the
		// velocity shows as 8.0 m/s, the 7.96 of the results rounded to one decimal.
		foreach (string shown in new[] { "Technical Data for Silencer Model CS0400-0900", "Plant Room", "SA-1", "8.0 m/s", "11 Pa" })
			Assert.Contains("(" + shown + ") Tj", text);
		main.Dispose();
	}

	[Fact]
	public void AddToAnalysisPutsTheSilencersInsertionLossIntoTheAnalysis()
	{
		MainForm main = Ui.NewQuote();
		DetailListForm sheet = OpenDataSheet(main, "CS0400-1800");
		// Adding the silencer to the analysis leaves the acoustic form on MainForm, where it is
		// read next.
		Ui.Call(sheet, "btnAddToAnalysis_Click", null, EventArgs.Empty);
		AcousticAnalysisDialog dialog = Ui.Get<AcousticAnalysisDialog>(main, "acousticForm");
		Assert.Equal("CS0400-1800", Ui.Get<TextBox>(dialog, "TredenaryNote").Text);
		// The eight cells receive the silencer's per-band values in band order, and the note box
		// receives its product code.
		Assert.Equal(new[] { "5", "10", "20", "35", "45", "40", "28", "18" }, Ui.Get<TextBox[]>(dialog, "TredenaryCells").Select(c => c.Text).ToArray());
		main.Dispose();
	}

	[Fact]
	public void SoundAtADistanceUnderOneMetreIsRefused()
	{
		MainForm main = Ui.NewQuote();
		DetailListForm sheet = OpenDataSheet(main, "RS6060-90");
		Ui.Get<TextBox>(sheet, "txtISoundDist").Text = "0.5";
		// Answering closes the box and returns its text, so the list must hold exactly the one
		// refusal for 0.5, which is below 1 m.
		Assert.Equal(new[] { "Cannot calculate at a distance of less than 1m." }, Ui.Answering(() => sheet.CalculateAtDistance()));
		main.Dispose();
	}
}
