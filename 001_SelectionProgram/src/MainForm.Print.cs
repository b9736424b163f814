using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// MainForm's printing: "Print" and "Send" write the documents chosen on PrintScheduleForm for
/// the current quote into a PDF, "Export Specification" exports its lines' specification data
/// (ExportSpecificationDialog).
/// </summary>
public partial class MainForm
{
	private ToolStripMenuItem mnuPrint;
	private ToolStripMenuItem mnuSend;
	private ToolStripMenuItem mnuExportSpecification;

	/// <summary>Called from InitializeComponent: puts the three commands above Exit in the File menu.</summary>
	private void AddPrintCommands()
	{
		this.mnuPrint = new ToolStripMenuItem("&Print...", null, new EventHandler(this.mnuPrint_Click));
		this.mnuSend = new ToolStripMenuItem("Sen&d...", null, new EventHandler(this.mnuSend_Click));
		this.mnuExportSpecification = new ToolStripMenuItem("Export S&pecification...", null, new EventHandler(this.mnuExportSpecification_Click));
		int index = this.mnuFile.DropDownItems.IndexOf(this.mnuExit);
		this.mnuFile.DropDownItems.Insert(index, this.mnuPrint);
		this.mnuFile.DropDownItems.Insert(index + 1, this.mnuSend);
		this.mnuFile.DropDownItems.Insert(index + 2, this.mnuExportSpecification);
		this.mnuFile.DropDownItems.Insert(index + 3, new ToolStripSeparator());
	}

	/// <summary>Print to the PDF file picked on the form, or Print Preview: a temporary PDF opened in the viewer.</summary>
	private void mnuPrint_Click(object sender, EventArgs e)
	{
		using (PrintScheduleForm form = new PrintScheduleForm())
		{
			form.QuoteMode = true;
			form.Settings = this;
			form.ShowDialog(this);
			if (form.PrintConfirmed && this.PrintDocuments(form) && !form.IsPrinting)
			{
				this.OpenDocument(form.OutputFileName);
			}
		}
	}

	/// <summary>
	/// Send: the form's Send button writes the documents to a PDF named by the quote in the
	/// temporary folder, ready to be sent.
	/// </summary>
	private void mnuSend_Click(object sender, EventArgs e)
	{
		using (PrintScheduleForm form = new PrintScheduleForm(true))
		{
			form.QuoteMode = true;
			form.Settings = this;
			string name = string.IsNullOrEmpty(this.Project.QuoteNumber) ? "Quote" : "Quotation " + this.Project.QuoteNumber;
			form.OutputFileName = Path.Combine(Path.GetTempPath(), name + ".pdf");
			form.ShowDialog(this);
			if (form.PrintConfirmed && this.PrintDocuments(form))
			{
				MessageBox.Show("The quote is ready to send in " + form.OutputFileName, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}
	}

	private void mnuExportSpecification_Click(object sender, EventArgs e)
	{
		using (ExportSpecificationDialog dialog = new ExportSpecificationDialog(this.Project, this))
		{
			// PDF data sheets are written for the lines of a quote only.
			dialog.showPdfOption = true;
			dialog.ShowDialog(this);
		}
	}

	/// <summary>
	/// Writes the documents chosen on the form into its OutputFileName, each section after the
	/// other: the quote (cover page, the priced fans and silencers, the other items), the
	/// equipment schedule, and the specifications (data sheets and drawings, collated by product
	/// or by kind). A part set to Ignore (2) or Lost (4) is left out when the form says so. False,
	/// with the reason shown, when the file can't be written.
	/// </summary>
	public bool PrintDocuments(PrintScheduleForm choices)
	{
		QuoteProject project = this.Project;
		bool skip = this.GetFlag("DONOT_PRINT_IGNORED_OR_LOST");
		bool fans = !(skip && (project.Fans.Status == 2 || project.Fans.Status == 4));
		bool silencers = !(skip && (project.Silencers.Status == 2 || project.Silencers.Status == 4));
		bool others = !(skip && (project.OtherItems.Status == 2 || project.OtherItems.Status == 4));
		PdfDocument document = new PdfDocument();
		bool printed = false;
		if (choices.PrintQuote)
		{
			printed = project.PrintCoverPage(document, choices.SuppressPricing);
			printed = project.PrintQuoteItems(document, printed, choices.SuppressPricing, choices.ListAncillarySeparately, fans, silencers);
			printed = project.PrintOtherItems(document, printed, choices.SuppressPricing, choices.SeparateOtherProductTypes, others);
		}
		if (choices.PrintEquipSchedule)
		{
			printed = project.PrintSchedules(document, printed, fans, silencers);
			printed = project.PrintOtherItemsSchedule(document, printed, choices.SeparateOtherProductTypes, others);
		}
		if (choices.PrintSpecifications)
		{
			string drawings = this.GetAppDirectory() + "\\Resources\\Drawings\\";
			for (int i = 0; fans && i < project.Fans.Parts.Count; i++)
			{
				FanSelectionLine line = (FanSelectionLine)project.Fans.Parts[i];
				printed = this.PrintItem(document, printed, line.Selection, null, !choices.SuppressPricing);
				if (choices.CollateByProduct)
				{
					printed = this.PrintItem(document, printed, line.Selection, drawings, false);
				}
			}
			for (int i = 0; silencers && i < project.Silencers.Parts.Count; i++)
			{
				if (printed)
				{
					document.NewPage();
				}
				QuoteItem line = (QuoteItem)project.Silencers.Parts[i];
				this.SetItemSelected(document, false);
				this.GetProjectData().DrawPortraitHeader(document);
				line.Selection.DrawDataSheet(document, this.GetAppDirectory() + "\\Resources\\" + line.Selection.Product.Range.DrawingFile, true);
				this.AddItem(document);
				printed = true;
			}
			printed = project.PrintTechnicalData(document, printed, this.GetAppDirectory() + "\\Resources\\", others, "Other Items");
			for (int i = 0; fans && !choices.CollateByProduct && i < project.Fans.Parts.Count; i++)
			{
				printed = this.PrintItem(document, printed, ((FanSelectionLine)project.Fans.Parts[i]).Selection, drawings, false);
			}
		}
		if (!document.SaveToFile(choices.OutputFileName))
		{
			MessageBox.Show("Could not save file: " + choices.OutputFileName, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}
		return true;
	}

	/// <summary>
	/// A fan's data sheet (no drawings folder given) or its drawing, on a page of its own; a fan
	/// without a drawing adds no page for it.
	/// </summary>
	private bool PrintItem(PdfDocument document, bool printed, FanSelection fan, string drawings, bool price)
	{
		if (drawings != null && string.IsNullOrEmpty(fan.Model.DrawingFile))
		{
			return printed;
		}
		if (printed)
		{
			document.NewPage();
		}
		this.SetItemSelected(document, false);
		if (drawings == null)
		{
			// The alternate brand shows the compliance figures instead of the price and notes.
			if (this.IsAlternateBrand())
			{
				fan.AddDataSheet(document, true, true, true, false, true, false);
			}
			else
			{
				fan.AddDataSheet(document, true, true, true, price, false, true);
			}
		}
		else
		{
			fan.AddDrawing(document, drawings);
		}
		this.AddItem(document);
		return true;
	}

	/// <summary>
	/// Opens the PDF in the PDF reader, and tells the user when none is installed.
	/// </summary>
	private void OpenDocument(string fileName)
	{
		try
		{
			Process.Start(fileName);
		}
		catch (Win32Exception)
		{
			MessageBox.Show("Could not open file: " + fileName + "; make sure you have a PDF reader installed.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}
}
