/*
 * Works Export Schedule and Reports as a user would. Open sets MainForm's layout flags and shows
 * an ExportScheduleForm, Choose adds fields through the Add button, and Ui.Saving answers the save
 * or open dialog with a temporary path. The written workbook is read back with NPOI's XSSF or HSSF
 * reader, and single cells are compared through Text. The export tests start from a quote of two
 * fans and one silencer, the format round trip starts from bare MainForms with no project, and the
 * Reports test saves the schedule before and after marking it Dead, then filters on that status.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using SelectionCore.Fan;
using Xunit;

/// <summary>
/// Export Schedule (ExportScheduleForm) and Reports (ReportsForm) as the user works them: fields
/// chosen, the save dialog answered, the written workbook read back with NPOI.
/// </summary>
public class SpreadsheetTests
{
	/// <summary>Opens Export Schedule (horizontal, no repeated headings) with three fan fields and one silencer field chosen.</summary>
	private static ExportScheduleForm OpenExportSchedule(MainForm main, QuoteProject project)
	{
		ExportScheduleForm form = Open(main, project);
		Choose(form, "tpgFans", "lbFanFields", "FCatalogue", "FQuantity", "FStaticPressure");
		Choose(form, "tpgSilencers", "lbSilencerFields", "SCatalogue");
		return form;
	}

	private static ExportScheduleForm Open(MainForm main, QuoteProject project)
	{
		// These two flags give the horizontal layout without repeated headings; they are set on
		// main, which the form is given as its Settings.
		main.documentLayout = 1;
		main.repeatHeadings = 0;
		ExportScheduleForm form = new ExportScheduleForm();
		form.Settings = main;
		form.ProjectData = project;
		form.Show();
		return form;
	}

	/// <summary>Adds the fields one by one with the Add button, as a user picks them.</summary>
	private static void Choose(ExportScheduleForm form, string tab, string list, params string[] fieldIds)
	{
		// The matching tab is selected before picking, as a user would, and the same Add handler
		// serves both pages.
		Ui.Get<TabControl>(form, "tabExportData").SelectedTab = Ui.Get<TabPage>(form, tab);
		ListBox available = Ui.Get<ListBox>(form, list);
		foreach (string id in fieldIds)
		{
			// SelectedValue picks a field by its id, not its display text or position; fields are
			// added in the given order, which sets the column order checked later.
			available.SelectedValue = id;
			Ui.Call(form, "btnAddField_Click", null, EventArgs.Empty);
		}
	}

	private static string Text(ISheet sheet, int row, int col)
	{
		ICell cell = sheet.GetRow(row).GetCell(col);
		// A numeric cell is turned into text with double.ToString, so a stored 300 reads "300" and
		// 1 reads "1"; any other cell is read as a string.
		return cell.CellType == CellType.Numeric ? cell.NumericCellValue.ToString() : cell.StringCellValue;
	}

	[Fact]
	public void ExportScheduleWritesTheQuoteLinesWithTheChosenFieldsToExcel()
	{
		using (MainForm main = Ui.QuoteOfTwoFansAndASilencer())
		{
			QuoteProject project = main.Project;
			ExportScheduleForm form = OpenExportSchedule(main, project);
			// A GUID in the name keeps each run's file apart from earlier ones.
			string file = Path.Combine(Path.GetTempPath(), "schedule-" + Guid.NewGuid().ToString("N") + ".xlsx");
			Ui.Saving(Ui.Get<SaveFileDialog>(form, "SaveFormatDialog"), file, delegate { Ui.Call(form, "btnCreateDocument_Click", null, EventArgs.Empty); });
			ISheet sheet;
			using (FileStream stream = File.OpenRead(file))
			{
				sheet = new NPOI.XSSF.UserModel.XSSFWorkbook(stream).GetSheetAt(0);
			}
			// Expected layout: title at row 1, "Fan Data" at 4, headings at 5, the two fans at 6
			// and 7, "Silencer Data" at 9, its heading at 11 and the one silencer at 12.
			Assert.Equal("Project :" + project.Name, Text(sheet, 1, 0));
			Assert.Equal("Fan Data", Text(sheet, 4, 0));
			Assert.Equal(new[] { "Catalogue Number", "Quantity", "Static Pressure (Pa)" }, new[] { Text(sheet, 5, 0), Text(sheet, 5, 1), Text(sheet, 5, 2) });
			Assert.Equal(new[] { "AP630-6-25", "1", "300" }, new[] { Text(sheet, 6, 0), Text(sheet, 6, 1), Text(sheet, 6, 2) });
			// Static pressure must be written as a number, not as text.
			Assert.Equal(CellType.Numeric, sheet.GetRow(6).GetCell(2).CellType);
			Assert.Equal("CI500", Text(sheet, 7, 0));
			Assert.Equal("Silencer Data", Text(sheet, 9, 0));
			Assert.Equal("Catalogue Number", Text(sheet, 11, 0));
			Assert.Equal(((QuoteItem)project.Silencers.Parts[0]).Selection.Product.ProductCode, Text(sheet, 12, 0));
			// Row 13 must not exist, so nothing follows the last silencer line.
			Assert.Null(sheet.GetRow(13));
			File.Delete(file);
		}
	}

	[Fact]
	public void ExportScheduleToAFileThatCannotBeWrittenSaysSo()
	{
		using (MainForm main = Ui.QuoteOfTwoFansAndASilencer())
		{
			ExportScheduleForm form = OpenExportSchedule(main, main.Project);
			// Creating a file under /proc fails on Linux, so exactly one message must result, and
			// it must name the path.
			List<string> messages = Ui.Saving(Ui.Get<SaveFileDialog>(form, "SaveFormatDialog"), "/proc/schedule.xlsx", delegate { Ui.Call(form, "btnCreateDocument_Click", null, EventArgs.Empty); });
			Assert.Equal(1, messages.Count);
			Assert.StartsWith("Could not save the file (", messages[0]);
			Assert.Contains("/proc/schedule.xlsx", messages[0]);
			form.Dispose();
		}
	}

	[Fact]
	public void ReportsListsAQuoteWhoseStatusChangedAndExportsItToXls()
	{
		using (MainForm main = Ui.QuoteOfTwoFansAndASilencer())
		{
			QuoteProject project = main.Project;
			// The unique name is what the report row is checked against.
			project.Name = "Spreadsheet test " + Guid.NewGuid().ToString("N").Substring(0, 8);
			project.SalesPerson = "User";
			project.IsProbabilitySet = true;
			main.salesPerson = "User";
			main.ShowProductList(null);
			ProductListForm schedule = Ui.Get<ProductListForm>(main, "productList");
			// Both saves run under Answering and must raise no message; the second save stores the
			// status Dead on the first line.
			Assert.Empty(Ui.Answering(schedule.SaveSchedule));
			Ui.Get<ComboBox[]>(schedule, "statusLists")[0].SelectedItem = "Dead";
			Assert.Empty(Ui.Answering(schedule.SaveSchedule));
			ReportsForm reports = new ReportsForm();
			reports.projectData = project;
			reports.connection = main.connection;
			reports.session = main;
			reports.Show();
			// The filters choose the first report type, the status Dead and a seven-day window,
			// and the quote just saved must fall within them.
			Ui.Get<ComboBox>(reports, "cbReportType").SelectedIndex = 0;
			Ui.Get<ComboBox>(reports, "cbValues").SelectedItem = "Dead";
			Ui.Get<ComboBox>(reports, "cbDuration").SelectedItem = "7 Days";
			Assert.Empty(Ui.Answering(delegate { Ui.Call(reports, "btnOK_Click", null, EventArgs.Empty); }));
			// Rows are matched by quote number, as other quotes may be listed too; sub-item 2
			// holds the name and 11 the status.
			ListViewItem row = null;
			foreach (ListViewItem item in Ui.Get<ListView>(reports, "lvwResults").Items)
			{
				if (item.Text == project.QuoteNumber) row = item;
			}
			Assert.NotNull(row);
			Assert.Equal(project.Name, row.SubItems[2].Text);
			Assert.Equal("Dead", row.SubItems[11].Text);
			string file = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N") + ".xls");
			Ui.Saving(Ui.Get<SaveFileDialog>(reports, "saveDialog"), file, delegate { Ui.Call(reports, "btnExport_Click", null, EventArgs.Empty); });
			using (FileStream stream = File.OpenRead(file))
			{
				ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
				Assert.Equal("Quote", Text(sheet, 0, 0));
				// Row 0 holds the headings, so LastRowNum, the zero-based index of the last row,
				// equals the count of listed rows, and this quote sits at 1 plus its list index.
				Assert.Equal(Ui.Get<ListView>(reports, "lvwResults").Items.Count, sheet.LastRowNum);
				Assert.Contains(project.Name, new[] { sheet.GetRow(1 + row.Index).GetCell(2).StringCellValue });
			}
			File.Delete(file);
			reports.Dispose();
		}
	}

	[Fact]
	public void ASavedScheduleFormatReloadsWithTheSameFields()
	{
		string file = Path.Combine(Path.GetTempPath(), "format-" + Guid.NewGuid().ToString("N") + ".fsfx");
		// The format is saved from one MainForm and loaded into a second, so the reloaded fields
		// can only come from the file; no project is needed for either.
		using (MainForm main = new MainForm())
		{
			ExportScheduleForm form = OpenExportSchedule(main, null);
			// CSV is chosen before saving, so the reload must restore the file type as well as the
			// fields.
			Ui.Get<RadioButton>(form, "radCSV").Checked = true;
			Ui.Saving(Ui.Get<SaveFileDialog>(form, "SaveFormatDialog"), file, delegate { Ui.Call(form, "tsbSaveFormat_Click", null, EventArgs.Empty); });
		}
		using (MainForm main = new MainForm())
		{
			ExportScheduleForm form = Open(main, null);
			Ui.Saving(Ui.Get<OpenFileDialog>(form, "LoadFormatDialog"), file, delegate { Ui.Call(form, "tsbLoadFormat_Click", null, EventArgs.Empty); });
			Assert.Equal(new[] { "FCatalogue", "FQuantity", "FStaticPressure" }, Ids(form.Selection.SelectedFanDataExportFields));
			Assert.Equal(new[] { "SCatalogue" }, Ids(form.Selection.SelectedSilencerDataExportFields));
			Assert.True(Ui.Get<RadioButton>(form, "radCSV").Checked);
			form.Dispose();
		}
		File.Delete(file);
	}

	/// <summary>
	/// The selection lists are untyped ArrayLists, and each entry is cast to ExportField to read
	/// its id.
	/// </summary>
	private static string[] Ids(System.Collections.ArrayList fields)
	{
		List<string> ids = new List<string>();
		foreach (ExportField field in fields) ids.Add(field.ExportDataID);
		return ids.ToArray();
	}
}
