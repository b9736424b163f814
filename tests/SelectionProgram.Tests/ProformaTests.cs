/*
 * Checks the proforma job sheet flow against the database connection. SavedQuote stores a quote so
 * that it has a QuoteID. Open wires a ProformaDialog to the main window's project, connection and
 * schedule window, as the main window would. The tests fill the dialog's controls by name and call
 * its submit handler by reflection, then Row reads the proforma_job record back and the import
 * file is read from the AutoExportPath folder. The second test shows that a missing order number
 * stops the submission before anything is stored.
 */
using System;
using System.Configuration;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelectionCore.Fan;
using Xunit;

/// <summary>
/// The Proforma Job Sheet of a saved quote of two fans and a silencer, filled in and submitted
/// as a user does it: the sheet saved to proforma_job, checked against the distribution database
/// and written as the import file to AutoExportPath.
/// </summary>
public class ProformaTests
{
	/// <summary>The quote of Ui.QuoteOfTwoFansAndASilencer saved, the pitch fan run in form A.</summary>
	private static MainForm SavedQuote()
	{
		MainForm main = Ui.QuoteOfTwoFansAndASilencer();
		((CentrifugalFan)((FanSelectionLine)main.Project.Fans.Parts[0]).Selection.Model).SelectedForm = 'A';
		main.Project.Name = "Proforma test";
		// The quote must be saved first, because proforma_job rows are looked up by its QuoteID;
		// LastError is the failure message.
		Assert.True(main.Project.SaveToDatabase(main.connection), main.Project.LastError);
		return main;
	}

	/// <summary>The dialog as MainForm.ShowProformaDialog sets it up, shown without blocking.</summary>
	private static ProformaDialog Open(MainForm main)
	{
		// The product list window is created first so that it can be fetched as the dialog's
		// schedule saver, which is behind the save question asked on submit.
		main.ShowProductList(null);
		ProformaDialog dialog = new ProformaDialog();
		dialog.CurrentProject = main.Project;
		dialog.connectionMonitor = main;
		dialog.scheduleSaver = Ui.Get<ProductListForm>(main, "productList");
		dialog.ProformaConnection = main.connection;
		dialog.AncillaryCatalog = main.GetProjectData();
		dialog.Show();
		return dialog;
	}

	private static string[] Codes(ProformaDialog dialog)
	{
		// The first list row is left out; the remaining rows give the product codes in list order.
		return Ui.Get<ListView>(dialog, "lvwScheduleItems").Items.Cast<ListViewItem>().Skip(1).Select(row => row.Text).ToArray();
	}

	private static object[] Row(MainForm main, string columns)
	{
		// The column list is spliced into the SQL, while the QuoteID goes in as an ODBC positional
		// ? parameter whose name plays no part in matching.
		OdbcCommand command = new OdbcCommand("SELECT " + columns + " FROM proforma_job WHERE QuoteID = ?", main.connection);
		command.Parameters.AddWithValue("@QuoteID", main.Project.QuoteID);
		using (OdbcDataReader reader = command.ExecuteReader())
		{
			if (!reader.Read())
			{
				// null means that no sheet row exists for the quote.
				return null;
			}
			object[] values = new object[reader.FieldCount];
			reader.GetValues(values);
			return values;
		}
	}

	[Fact]
	public void SubmittedSheetIsStoredAndWrittenAsTheImportFile()
	{
		MainForm main = SavedQuote();
		FanSelectionLine[] lines = main.Project.Fans.Parts.Cast<FanSelectionLine>().ToArray();
		ProformaDialog dialog = Open(main);
		// The first fan's code ends in the form letter A set in SavedQuote; FL400 is the
		// silencer's flange line.
		Assert.Equal(new[] { "AP630-280-6-25A", "CI500", "CS0400-0900", "FL400" }, Codes(dialog));
		// Deriving the order number from the QuoteID gives each run its own row and import file.
		string order = "PO" + main.Project.QuoteID;
		Ui.Get<TextBox>(dialog, "txtOrderNo").Text = order;
		Ui.Get<TextBox>(dialog, "txtAccount").Text = "123";
		Ui.Get<RadioButton>(dialog, "radAccount").Checked = true;
		Ui.Get<TextBox>(dialog, "txtCustomerName").Text = "Contoso Consulting";
		Ui.Get<TextBox>(dialog, "txtCustomerAddress").Text = "1 Main St\r\nSpringfield";
		Ui.Get<TextBox>(dialog, "txtDeliveryAddress").Text = "Site 4\r\nDock Rd";
		Ui.Get<ComboBox>(dialog, "cbDeliveryInstructions").SelectedIndex = 1;
		Ui.Get<TextBox>(dialog, "txtPhone").Text = "555 1234";
		Ui.Get<TextBox>(dialog, "txtContactName").Text = "Jo Site";
		Ui.Get<RadioButton>(dialog, "radMivatra").Checked = true;
		string exportPath = ConfigurationManager.AppSettings["AutoExportPath"];
		Directory.CreateDirectory(exportPath);
		string file = Path.Combine(exportPath, "000123_" + order);
		// Any file from an earlier run is removed, so the reads below see only this submission.
		File.Delete(file);

		// Yes answers the save-schedule question that the submit asks.
		var messages = Ui.Answering(() => Ui.Call(dialog, "btnSubmit_Click", null, EventArgs.Empty), DialogResult.Yes);

		Assert.Equal(new[] { "Do you want to save your Schedule?" }, messages);
		int sheetId = dialog.CurrentProformaSheet.PjsID;
		// The stored row reflects the controls set above; a Submitted value of 2 is what the
		// reloaded sheet's IsSubmitted shows as well.
		Assert.Equal(new object[] { sheetId, order, "Contoso Consulting", 1, 1, 1, 2 },
			Row(main, "ID, Order_No, CustomerName, Delivery_Charge, Delivery_Instructions, Payment_Method, Submitted"));
		string[] header = File.ReadAllLines(file)[0].Split('|');
		Assert.Equal(new[] { "Proforma test", "Site 4", "Dock Rd", "", "", "", "", "Collect", "AB", "Jo Site", "555 1234" }, header.Skip(2));
		// After the header come the quote number, then each product line with its quantity and
		// whole-number sell price, followed by its +-prefixed note lines tagged with that product
		// code.
		Assert.Equal(new[]
		{
			"+QUOTE:" + main.Project.QuoteNumber,
			"AP630-280-6-25A|1|" + lines[0].GetSellPrice(false).ToString("0"),
			"+PITCH: 25|0|0.00|AP630-280-6-25A",
			"+MARK: EF-1|0|0.00|AP630-280-6-25A",
			"+ FORM: A|0|0.00|AP630-280-6-25A",
			"CI500|1|" + lines[1].GetSellPrice(false).ToString("0"),
			"+MARK: EF-2|0|0.00|CI500",
			"CS0400-0900|1|" + main.Project.Silencers.Parts.Cast<QuoteItem>().Single().GetSellPrice(false).ToString("0"),
			"+MARK: SA-1|0|0.00|CS0400-0900",
			// The silencer's two flanges at their list price.
			"FL400|2|45.00",
		}, File.ReadAllLines(file).Skip(1));
		dialog.Dispose();

		// Reopened on the quote read back, the dialog shows the submitted sheet with its lines.
		QuoteProject loaded = new QuoteProject(main.GetProjectData());
		Assert.True(loaded.LoadFromDatabase(main.connection, main.Project.QuoteID), loaded.LastError);
		main.Project = loaded;
		dialog = Open(main);
		Assert.Equal(sheetId, dialog.CurrentProformaSheet.PjsID);
		Assert.Equal(2, dialog.CurrentProformaSheet.IsSubmitted);
		Assert.Equal(new[] { "AP630-280-6-25A", "CI500", "CS0400-0900", "FL400" }, Codes(dialog));
		dialog.Dispose();
		File.Delete(file);
		main.Dispose();
	}

	[Fact]
	public void SubmittingWithoutAnOrderNumberAsksForItAndStoresNothing()
	{
		MainForm main = SavedQuote();
		ProformaDialog dialog = Open(main);
		var messages = Ui.Answering(() => Ui.Call(dialog, "btnSubmit_Click", null, EventArgs.Empty), DialogResult.Yes);
		Assert.Equal(new[] { "Please enter an order number" }, messages);
		// A PjsID of 0 means that the sheet was never stored.
		Assert.Equal(0, dialog.CurrentProformaSheet.PjsID);
		Assert.Null(Row(main, "ID"));
		dialog.Dispose();
		main.Dispose();
	}
}
