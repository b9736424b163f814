/*
 * Drives the quote output commands end to end on a fixed quote. Each test invokes a menu handler
 * by reflection through Ui, and Choosing polls with a WinForms Timer until PrintScheduleForm is
 * up, ticks its options through Tick and presses a button, while Ui.Answering collects the texts
 * of any message boxes. The written PDF is reopened with PdfSharp, and Pages returns each page's
 * raw content stream. Assertions therefore look for PDF show-text operators built by Shown and
 * Price, not rendered text. Temporary files and folders are deleted once they have been read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PdfSharp.Pdf.IO;
using SelectionCore.Fan;
using Xunit;

/// <summary>
/// Print, Send and Export Specification on a quote of the two fans the shipped catalogue finds
/// for 2.0 m³/s at 300 Pa (AP630-6-25, CI500) and one silencer, worked as the user does: the
/// choices ticked on PrintScheduleForm, the file and folder dialogs answered, and the written
/// files read back.
/// </summary>
public class PrintTests
{
	/// <summary>
	/// Used in the export test to reach members of the framework dialog classes that are not
	/// public: the form and selectedPath fields and the OnClickOKButton method.
	/// </summary>
	private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	private static MainForm QuoteWithTwoFansAndASilencer()
	{
		MainForm main = Ui.QuoteOfTwoFansAndASilencer();
		main.Project.Name = "Print test";
		// A non-zero freight keeps the no-freight warning from showing when PrintScheduleForm
		// loads; 120 is also asserted as the freight row on the summary page.
		main.Project.FreightCharges = 120;
		return main;
	}

	/// <summary>Runs the menu command; when its PrintScheduleForm shows, ticks the choices and clicks the button.</summary>
	private static List<string> Choosing(Action command, Action<PrintScheduleForm> choose)
	{
		// The command does not return while its form is shown, so the form can only be driven from
		// a callback that runs while the command is still executing; the timer polls every 50 ms
		// on the UI thread.
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			PrintScheduleForm form = Application.OpenForms.OfType<PrintScheduleForm>().FirstOrDefault();
			// Not while the freight warning of its Load is still up.
			if (form != null && form.Visible && !Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name.Contains("MessageBox")))
			{
				// Stopped before choose runs, so a dialog or message box opened inside choose
				// cannot make this handler fire again and act on the same form twice.
				timer.Stop();
				choose(form);
			}
		};
		timer.Start();
		// The finally block stops and disposes the timer even if the form never appeared or the
		// command threw, so no leftover timer acts on the forms of a later test.
		try { return Ui.Answering(command); }
		finally { timer.Stop(); timer.Dispose(); }
	}

	/// <summary>
	/// Sets the options by control name: quote, schedule and specification pages as given,
	/// collation by product, pricing suppressed or not, ancillaries not separated and nothing left
	/// out. The page order asserted in the first test relies on collation by product.
	/// </summary>
	private static void Tick(PrintScheduleForm form, bool quote, bool schedule, bool specifications, bool suppressPricing)
	{
		Ui.Get<CheckBox>(form, "chkPrintQuote").Checked = quote;
		Ui.Get<CheckBox>(form, "chkPrintSchedule").Checked = schedule;
		Ui.Get<CheckBox>(form, "chkPrintSpecs").Checked = specifications;
		Ui.Get<RadioButton>(form, "radCollateProduct").Checked = true;
		Ui.Get<CheckBox>(form, "chkSupressPricing").Checked = suppressPricing;
		Ui.Get<CheckBox>(form, "chkSeparateAncillaries").Checked = false;
		Ui.Get<CheckBox>(form, "cbDoNotPrint").Checked = false;
	}

	/// <summary>The text each page shows, and the page widths.</summary>
	private static string[] Pages(string file, out double[] widths)
	{
		// Import mode opens the file only to read its pages; each page's content streams are
		// merged and taken unfiltered, then decoded as Windows-1252, so the text appears as raw
		// operators such as (CI500) Tj.
		PdfSharp.Pdf.PdfDocument pdf = PdfReader.Open(file, PdfDocumentOpenMode.Import);
		// Widths are in points; an A4 page is 595 by 842, so 842 marks a landscape page and 595 a
		// portrait one.
		widths = pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(p => p.Width.Point).ToArray();
		return pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(p => Encoding.GetEncoding(1252).GetString(p.Contents.CreateSingleContent().Stream.UnfilteredValue)).ToArray();
	}

	private static string Shown(string text)
	{
		// Shown("CI500") gives "(CI500) Tj". PDF escapes parentheses inside the string, which is
		// why the total line is matched with \\(s\\) instead of through Shown.
		return "(" + text + ") Tj";
	}

	private static string Price(double price)
	{
		// Rounds to a whole number and appends .00; for example 450 gives "(450.00) Tj". Only
		// whole-number prices match the printed text.
		return Shown(price.ToString("0") + ".00");
	}

	/// <summary>
	/// Summary Information's "OK and Print" keeps the addressee and a product line typed into the
	/// summary, then prints as File > Print does: the summary page first.
	/// </summary>
	[Fact]
	public void SummaryPrintWritesTheSummaryThePricedItemsTheScheduleAndTheDataSheetsToThePickedFile()
	{
		using (MainForm main = QuoteWithTwoFansAndASilencer())
		{
			// A GUID in the name keeps repeated or parallel runs from writing the same file.
			string file = Path.Combine(Path.GetTempPath(), "quote-" + Guid.NewGuid().ToString("N") + ".pdf");
			// A note on every page of the fans, added as the schedule window adds it.
			QuotePart.QuoteNote note = new QuotePart.QuoteNote();
			note.Text = "Delivery to site in March";
			note.Page = 1;
			main.Project.Fans.Notes.Add(note);
			// A second timer answers the SummaryInformationForm that the menu command opens. Its
			// Print button leads on to PrintScheduleForm, which Choosing's timer then handles.
			Timer summaryTimer = new Timer();
			summaryTimer.Interval = 50;
			summaryTimer.Tick += delegate
			{
				SummaryInformationForm summary = Application.OpenForms.OfType<SummaryInformationForm>().FirstOrDefault();
				if (summary != null && summary.Visible)
				{
					summaryTimer.Stop();
					ComboBox company = Ui.Get<ComboBox>(summary, "cbCompany");
					// The contractor picked here supplies the addressee that the summary page is
					// expected to show.
					company.SelectedItem = company.Items.OfType<ContractorRecord>().First(c => c.Contractor == "ACME Mechanical");
					Ui.Get<TextBox>(summary, "txtQuantity1").Text = "1";
					Ui.Get<TextBox>(summary, "txtItem1").Text = "Commissioning";
					Ui.Get<TextBox>(summary, "txtBasePrice1").Text = "450";
					// Clicking Print inside this tick opens PrintScheduleForm, which Choosing's
					// timer takes over from there.
					Ui.Call(summary, "btnPrint_Click", null, EventArgs.Empty);
				}
			};
			summaryTimer.Start();
			List<string> printing = null;
			List<string> messages = Choosing(() => Ui.Call(main, "mnuSummaryInformation_Click", null, EventArgs.Empty), form =>
			{
				Tick(form, true, true, true, false);
				// Ui.Saving answers the save dialog with the temp path while btnPrint_Click runs,
				// and returns the messages shown meanwhile; these are asserted to be empty below.
				printing = Ui.Saving(Ui.Get<SaveFileDialog>(form, "saveFileDialog"), file, () => Ui.Call(form, "btnPrint_Click", null, EventArgs.Empty));
			});
			summaryTimer.Dispose();
			Assert.Empty(messages);
			Assert.Empty(printing);
			double[] widths;
			string[] pages = Pages(file, out widths);
			// Deleted before the assertions, so a failing assertion leaves no file behind.
			File.Delete(file);
			QuoteProject project = main.Project;
			// Summary: the addressee, a row per part and per product line, freight, the total and the notes.
			Assert.Contains(Shown("Summary"), pages[0]);
			Assert.Contains(Shown("Bob Smith"), pages[0]);
			Assert.Contains(Shown("Fans"), pages[0]);
			Assert.Contains(Price(project.Fans.GetPartCost(true)), pages[0]);
			Assert.Contains(Price(project.Silencers.GetPartCost(true)), pages[0]);
			Assert.Contains(Shown("Commissioning"), pages[0]);
			Assert.Contains(Price(450), pages[0]);
			Assert.Contains(Price(120), pages[0]);
			// The grand total is fans plus silencers plus the typed 450 line plus the 120 freight.
			Assert.Contains(Price(project.Fans.GetPartCost(true) + project.Silencers.GetPartCost(true) + 450 + 120), pages[0]);
			Assert.Contains(Shown("Prices exclude GST"), pages[0]);
			// Quote: the fans' page, then the silencers' page, each line with its unit price and total.
			Assert.Contains(Shown("Fans"), pages[1]);
			foreach (FanSelectionLine line in project.Fans.Parts)
			{
				Assert.Contains(Shown(line.Designation), pages[1]);
				Assert.Contains(Shown(line.ProductCode), pages[1]);
				Assert.Contains(Price(line.GetPriceWithFreight(true)), pages[1]);
			}
			// The two spaces after "for", the escaped parentheses and the currency symbol at the
			// end must match the content stream exactly.
			Assert.Contains("(Total price for  2  Item\\(s\\): " + project.OutputCurrencySymbol + ") Tj", pages[1]);
			Assert.Contains(Price(project.Fans.GetPartCost(true)), pages[1]);
			Assert.Contains(Shown("Delivery to site in March"), pages[1]);
			QuoteItem silencer = (QuoteItem)project.Silencers.Parts[0];
			Assert.Contains(Shown("SA-1"), pages[2]);
			Assert.Contains(Price(silencer.GetExtendedPrice(true)), pages[2]);
			// Equipment schedule: landscape, fans then silencers.
			Assert.Equal(842, widths[3], 0);
			Assert.Contains(Shown("AP630-6-25"), pages[3]);
			Assert.Contains(Shown("CI500"), pages[3]);
			Assert.Equal(842, widths[4], 0);
			Assert.Contains(Shown(silencer.ProductCode), pages[4]);
			// Specifications by product: the AP fan's data sheet and drawing, the CI fan's data
			// sheet (it has no drawing), the silencer's data sheet; all portrait.
			Assert.Contains(Shown("Technical Data for Fan Model - AP630-6-25"), pages[5]);
			Assert.Contains(Shown("Unit price:"), pages[5]);
			Assert.Contains(Shown("Drawing for Fan Model - AP630-6-25"), pages[6]);
			Assert.Contains(Shown("Technical Data for Fan Model - CI500"), pages[7]);
			Assert.Contains(Shown("Technical Data for Silencer Model " + silencer.ProductCode), pages[8]);
			// Nine pages: one summary page, two quote pages, two schedule pages and four
			// specification pages.
			Assert.Equal(9, pages.Length);
			Assert.Equal(595, widths[8], 0);
		}
	}

	[Fact]
	public void SendWithSuppressedPricingWritesTheQuoteWithoutPrices()
	{
		using (MainForm main = QuoteWithTwoFansAndASilencer())
		{
			string file = null;
			List<string> messages = Choosing(() => Ui.Call(main, "mnuSend_Click", null, EventArgs.Empty), form =>
			{
				// Quote and specifications with pricing suppressed and no schedule.
				Tick(form, true, false, true, true);
				// The path comes from the form before the click writes the file; the single
				// expected message quotes it.
				file = form.OutputFileName;
				Ui.Call(form, "btnPrintPreview_Click", null, EventArgs.Empty);
			});
			Assert.Equal(new[] { "The quote is ready to send in " + file }, messages);
			double[] widths;
			string all = string.Join("\n", Pages(file, out widths));
			File.Delete(file);
			foreach (PricedItem line in main.Project.Fans.Parts.Cast<PricedItem>().Concat(main.Project.Silencers.Parts.Cast<PricedItem>()))
			{
				Assert.Contains(Shown(line.Designation), all);
				Assert.DoesNotContain(Price(line.GetPriceWithFreight(true)), all);
			}
			// The summary page lists the parts with "-" for their prices, and no totals.
			Assert.Contains(Shown("Summary"), all);
			Assert.Contains(Shown("Silencers"), all);
			Assert.DoesNotContain(Price(main.Project.Fans.GetPartCost(true)), all);
			Assert.DoesNotContain(Price(120), all);
			Assert.Contains(Shown("-"), all);
			Assert.DoesNotContain("Total price", all);
			Assert.DoesNotContain(Shown("Unit price:"), all);
		}
	}

	[Fact]
	public void PrintingAQuoteWithoutFreightWarnsOnce()
	{
		using (MainForm main = QuoteWithTwoFansAndASilencer())
		{
			// With no freight, the warning appears on load; Choosing waits for that message box to
			// go before it closes the form.
			main.Project.FreightCharges = 0;
			List<string> messages = Choosing(() => Ui.Call(main, "mnuPrint_Click", null, EventArgs.Empty), form => form.Close());
			Assert.Equal(new[] { "No freight charge has been entered; please check before printing" }, messages);
			// A second print on the same quote shows no message, so the warning is not repeated.
			Assert.Empty(Choosing(() => Ui.Call(main, "mnuPrint_Click", null, EventArgs.Empty), form => form.Close()));
		}
	}

	[Fact]
	public void ExportSpecificationWritesAnXmlFilePerLineAndTheFanDrawing()
	{
		using (MainForm main = QuoteWithTwoFansAndASilencer())
		{
			string folder = Path.Combine(Path.GetTempPath(), "spec-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// Shown modelessly so the test keeps control; both XML and DXF are chosen, and both
			// kinds of file are checked below.
			ExportSpecificationDialog dialog = new ExportSpecificationDialog(main.Project, main);
			dialog.Show();
			Ui.Get<RadioButton>(dialog, "radXML").Checked = true;
			Ui.Get<RadioButton>(dialog, "radDXF").Checked = true;
			FolderBrowserDialog folderDialog = Ui.Get<FolderBrowserDialog>(dialog, "dlgFolder");
			Timer timer = new Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				// While the folder browser is up, its window is held in a private field of
				// CommonDialog; the tick then sets the chosen path and runs the OK handler, as a
				// user picking the folder would.
				Form form = (Form)typeof(CommonDialog).GetField("form", All).GetValue(folderDialog);
				if (form != null && form.Visible)
				{
					timer.Stop();
					typeof(FolderBrowserDialog).GetField("selectedPath", All).SetValue(folderDialog, folder);
					typeof(FolderBrowserDialog).GetMethod("OnClickOKButton", All).Invoke(folderDialog, new object[] { null, EventArgs.Empty });
				}
			};
			timer.Start();
			List<string> messages = Ui.Answering(() => Ui.Call(dialog, "btnExport_Click", null, EventArgs.Empty));
			timer.Dispose();
			Assert.Single(messages);
			Assert.StartsWith("The specification data was exported to " + folder + ".", messages[0]);

			XmlDocument xml = new XmlDocument();
			// Each file name joins the location, the mark and the model, for example Plant room +
			// EF-1 + AP630-6-25.
			xml.Load(Path.Combine(folder, "Plant roomEF-1AP630-6-25 Specification.xml"));
			Assert.Equal("AP630-6-25", xml.SelectSingleNode("/FAN_SPECIFICATION_DATA/FAN_MODEL").InnerText);
			// The pressure element is found by its Unit attribute, not by its element name.
			XmlElement pressure = (XmlElement)xml.SelectSingleNode("/FAN_SPECIFICATION_DATA/*[@Unit='Pa']");
			Assert.Equal("300", pressure.InnerText);
			string silencerCode = ((QuoteItem)main.Project.Silencers.Parts[0]).ProductCode;
			xml.Load(Path.Combine(folder, "Plant roomSA-1" + silencerCode + " Specification.xml"));
			Assert.Equal(silencerCode, xml.SelectSingleNode("/SILENCER_SPECIFICATION_DATA/SILENCER_MODEL").InnerText);
			Assert.True(File.Exists(Path.Combine(folder, "Plant roomEF-2CI500 Specification.xml")));
			// The drawing must be a byte-for-byte copy of the fan's .fdx resource, written under
			// the .dxf extension.
			Assert.Equal(File.ReadAllBytes(Path.Combine(main.GetAppDirectory(), "Resources", "Drawings", "FR-AX1.fdx")),
				File.ReadAllBytes(Path.Combine(folder, "AP630-6-25 Drawing.dxf")));
			Assert.Equal(DialogResult.OK, dialog.DialogResult);
			dialog.Dispose();
			Directory.Delete(folder, true);
		}
	}

	[Fact]
	public void PrintPreviewWritesATemporaryPdfAndOpensIt()
	{
		using (MainForm main = QuoteWithTwoFansAndASilencer())
		{
			string file = null;
			List<string> messages = Choosing(() => Ui.Call(main, "mnuPrint_Click", null, EventArgs.Empty), form =>
			{
				// Schedule only, so the single page checked is the landscape schedule that lists
				// the fan codes.
				Tick(form, false, true, false, false);
				Ui.Call(form, "btnPrintPreview_Click", null, EventArgs.Empty);
				file = form.OutputFileName;
			});
			// Where no PDF reader takes the file, the program says so.
			Assert.All(messages, m => Assert.Equal("Could not open file: " + file + "; make sure you have a PDF reader installed.", m));
			// The preview is written under the temp folder, not to a path the user picks.
			Assert.StartsWith(Path.GetTempPath(), file);
			double[] widths;
			string[] pages = Pages(file, out widths);
			File.Delete(file);
			Assert.Contains(Shown("AP630-6-25"), pages[0]);
			Assert.Equal(842, widths[0], 0);
		}
	}
}
