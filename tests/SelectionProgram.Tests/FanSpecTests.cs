/*
 * Opens a fan's data sheet from a MainForm that is shown and has its connections open, and checks
 * its fields against the FanSelection found. Further tests cover moving the operating point, the
 * one-metre limit on sound distance, the PDF the sheet prints, and adding fans to the project's
 * schedule. Fans come from Ui.FansFound over the project data and are picked by product code. The
 * sheet is taken as the single FanSpecForm among main's MDI children.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using PdfSharp.Pdf.IO;
using System.Windows.Forms;
using SelectionCore.Fan;
using Xunit;

/// <summary>
/// A fan's data sheet (FanSpecForm), opened as Fans Found opens it: MainForm.ShowScheduleForm
/// with a fan the search found.
/// </summary>
public class FanSpecTests
{
	private static FanSelection Found(MainForm main, string productCode)
	{
		// Single throws unless exactly one fan found has this product code.
		return Ui.FansFound(main.GetProjectData()).Single(f => f.Model.ProductCodeOnly == productCode);
	}

	private static FanSpecForm Sheet(MainForm main)
	{
		// Single throws if no sheet or more than one is open, so every call expects exactly one
		// FanSpecForm child.
		return main.MdiChildren.OfType<FanSpecForm>().Single();
	}

	private static MainForm Main()
	{
		MainForm main = new MainForm();
		Assert.True(main.OpenConnections());
		main.useDatabase = false;
		main.Show();
		return main;
	}

	[Fact]
	public void SheetShowsTheFansOperatingPointAndDrawing()
	{
		MainForm main = Main();
		FanSelection fan = Found(main, "AP630-6-25");
		main.ShowScheduleForm(fan);
		FanSpecForm sheet = Sheet(main);
		Assert.Equal("AP630-6-25", Ui.Get<TextBox>(sheet, "DetailBox62").Text);
		Assert.Equal(fan.ActualAirflow.ToString("0.00"), Ui.Get<TextBox>(sheet, "DetailBox35").Text);
		Assert.Equal(fan.ActualPressure.ToString("0"), Ui.Get<TextBox>(sheet, "DetailBox37").Text);
		// This is the airflow box; the next test shows OnOperatingPointChanged reading it into
		// fan.Criteria.Airflow.
		Assert.Equal("2.00", Ui.Get<DefaultTextBox>(sheet, "DetailsPanel").Text);
		Assert.Equal(fan.Model.CurrentMotor.ElectricSupply, Ui.Get<TextBox>(sheet, "DetailBox41").Text);
		Assert.Equal(fan.Model.GetSoundPowerLevel(0).ToString(), Ui.Get<TextBox>(sheet, "DetailBox10").Text);
		Assert.NotNull(Ui.Get<PictureBox>(sheet, "PreviewPictureBox").Image);
		main.Dispose();
	}

	[Fact]
	public void ANewAirflowMovesTheOperatingPoint()
	{
		MainForm main = Main();
		FanSelection fan = Found(main, "CI500");
		main.ShowScheduleForm(fan);
		FanSpecForm sheet = Sheet(main);
		double before = fan.ActualAirflow;
		Ui.Get<DefaultTextBox>(sheet, "DetailsPanel").Text = "1.8";
		// The handler is invoked by name after the text is set. The fan's actual airflow must then
		// fall below its earlier value, and the boxes must show the new figures.
		Ui.Call(sheet, "OnOperatingPointChanged", null, EventArgs.Empty);
		Assert.Equal(1.8, fan.Criteria.Airflow);
		Assert.True(fan.ActualAirflow < before);
		Assert.Equal(fan.ActualAirflow.ToString("0.00"), Ui.Get<TextBox>(sheet, "DetailBox35").Text);
		Assert.Equal(fan.ActualPower.ToString("0.##"), Ui.Get<TextBox>(sheet, "FieldBox7").Text);
		main.Dispose();
	}

	[Fact]
	public void SoundIsNotWorkedOutNearerThanOneMetre()
	{
		MainForm main = Main();
		main.ShowScheduleForm(Found(main, "CI500"));
		FanSpecForm sheet = Sheet(main);
		TextBox distance = Ui.Get<TextBox>(sheet, "SoundDistanceBox");
		TextBox dba = Ui.Get<TextBox>(sheet, "ExtraBox22");
		string atThreeMetres = dba.Text;
		// Ui.Answering returns the messages shown while the text is set. A distance under 1 m
		// gives that one message and leaves the dBA box unchanged.
		var messages = Ui.Answering(() => distance.Text = "0.5");
		Assert.Equal(new[] { "Cannot calculate at a distance of less than 1m." }, messages);
		Assert.Equal(atThreeMetres, dba.Text);
		// The sheet's PDF quotes the sound at the distance the sheet shows.
		distance.Text = "6";
		// New PDFs are found by comparing the temporary folder's listing before and after
		// printing; Single fails unless exactly one appears.
		string[] before = Directory.GetFiles(Path.GetTempPath(), "*.pdf");
		Ui.Answering(() => Ui.Call(sheet, "OnPrintClick", null, EventArgs.Empty));
		string file = Directory.GetFiles(Path.GetTempPath(), "*.pdf").Except(before).Single();
		// The first page's content stream is read unfiltered as code page 1252. PDF string
		// literals escape parentheses with backslashes, so dB(A) appears as dB\(A\) before the Tj
		// operator.
		string text = Encoding.GetEncoding(1252).GetString(PdfReader.Open(file, PdfDocumentOpenMode.Import).Pages[0].Contents.CreateSingleContent().Stream.UnfilteredValue);
		File.Delete(file);
		Assert.Contains("(dB\\(A\\) @ 6m:) Tj", text);
		// With only the details marked for printing, the sheet still prints.
		foreach (string section in new[] { "TotalsSection", "SummarySection", "HeaderSection" })
		{
			// Three sections are unmarked and only DetailsSection is marked; printing must still
			// give exactly one new PDF.
			Ui.Get<CheckBox>(Ui.Get<Control>(sheet, section), "chkPrint").Checked = false;
		}
		Ui.Get<CheckBox>(Ui.Get<Control>(sheet, "DetailsSection"), "chkPrint").Checked = true;
		before = Directory.GetFiles(Path.GetTempPath(), "*.pdf");
		Ui.Answering(() => Ui.Call(sheet, "OnPrintClick", null, EventArgs.Empty));
		File.Delete(Directory.GetFiles(Path.GetTempPath(), "*.pdf").Except(before).Single());
		main.Dispose();
	}

	[Fact]
	public void AddToScheduleAddsEachFanWithItsPrice()
	{
		MainForm main = Main();
		main.hasExistingData = true;
		FanSelection axial = Found(main, "AP630-6-25");
		main.ShowScheduleForm(axial);
		Ui.Answering(() => Ui.Call(Sheet(main), "AddToButton_Click", null, EventArgs.Empty));
		// CurrentPart is cleared between the two adds; the assertions below expect two lines in
		// the order the fans were added.
		main.Project.Fans.CurrentPart = null;
		// The same sheet shows the second fan.
		FanSelection inline = Found(main, "CI500");
		main.ShowScheduleForm(inline);
		Ui.Answering(() => Ui.Call(Sheet(main), "AddToButton_Click", null, EventArgs.Empty));
		FanSelectionLine[] lines = main.Project.Fans.Parts.Cast<FanSelectionLine>().ToArray();
		Assert.Equal(new[] { "AP630-6-25", "CI500" }, lines.Select(l => l.ProductCode).ToArray());
		// Each line's PriceEach must equal the UnitPrice of the selection it came from.
		Assert.Equal(new[] { axial.UnitPrice, inline.UnitPrice }, lines.Select(l => l.PriceEach).ToArray());
		main.Dispose();
	}
}
