using System;
using System.Windows.Forms;

/// <summary>
/// MainForm's schedule export and reports: "Export Schedule" writes the current quote's schedule
/// (ExportScheduleForm), "Reports" lists the quotes whose status or accept chance changed
/// (ReportsForm).
/// </summary>
public partial class MainForm
{
	private ToolStripMenuItem mnuExportSchedule;
	private ToolStripMenuItem mnuReports;

	/// <summary>Called from InitializeComponent: puts the two commands above Exit in the File menu.</summary>
	private void AddReportCommands()
	{
		this.mnuExportSchedule = new ToolStripMenuItem("&Export Schedule...", null, new EventHandler(this.mnuExportSchedule_Click));
		this.mnuReports = new ToolStripMenuItem("&Reports...", null, new EventHandler(this.mnuReports_Click));
		int index = this.mnuFile.DropDownItems.IndexOf(this.mnuExit);
		this.mnuFile.DropDownItems.Insert(index, this.mnuExportSchedule);
		this.mnuFile.DropDownItems.Insert(index + 1, this.mnuReports);
		this.mnuFile.DropDownItems.Insert(index + 2, new ToolStripSeparator());
	}

	private void mnuExportSchedule_Click(object sender, EventArgs e)
	{
		using (ExportScheduleForm export = new ExportScheduleForm())
		{
			export.Settings = this;
			export.ProjectData = this.Project;
			export.ShowDialog(this);
		}
	}

	private void mnuReports_Click(object sender, EventArgs e)
	{
		using (ReportsForm reports = new ReportsForm())
		{
			reports.projectData = this.Project;
			reports.connection = this.connection;
			reports.session = this;
			reports.ShowDialog(this);
		}
	}
}
