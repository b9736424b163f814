using System;
using System.Windows.Forms;

/// <summary>
/// MainForm's fan selection: the "Select Fan" window (ConfigurationForm) and the "Fans Found"
/// list (FanResultsForm) that a search fills.
/// </summary>
public partial class MainForm
{
	/// <summary>The criteria of the last fan search (a clone kept by ConfigurationForm).</summary>
	public SelectionCore.Fan.FanCriteria defaultFanCriteria = null;

	private ConfigurationForm selectFanForm = null;
	private FanResultsForm fanResultsForm = null;
	private ToolStripMenuItem mnuSelectFan;

	/// <summary>Called from InitializeComponent: makes the Selection menu with "Select Fan" first.</summary>
	private void AddSelectionCommands()
	{
		ToolStripMenuItem mnuSelection = new ToolStripMenuItem("&Selection");
		mnuSelection.Name = "mnuSelection";
		this.mainMenu.Items.Insert(1, mnuSelection);
		this.mnuSelectFan = new ToolStripMenuItem("Select &Fan");
		this.mnuSelectFan.Click += new EventHandler(this.mnuSelectFan_Click);
		mnuSelection.DropDownItems.Insert(0, this.mnuSelectFan);
	}

	/// <summary>Opens the Select Fan window, or brings the open one to the front.</summary>
	private void mnuSelectFan_Click(object sender, EventArgs e)
	{
		if (this.selectFanForm == null || this.selectFanForm.IsDisposed)
		{
			this.selectFanForm = new ConfigurationForm();
			this.selectFanForm.MdiParent = this;
			this.selectFanForm.Show();
		}
		this.selectFanForm.Activate();
	}

	/// <summary>Shows the Fans Found list of the last search (opened when it is not open).</summary>
	public void ShowSilencerForm()
	{
		if (this.fanResultsForm == null || this.fanResultsForm.IsDisposed)
		{
			this.fanResultsForm = new FanResultsForm();
			this.fanResultsForm.MdiParent = this;
		}
		this.fanResultsForm.Show();
		this.fanResultsForm.Activate();
	}

	/// <summary>Reloads an open Fans Found list after a search, found or not.</summary>
	public void RefreshSilencerForm()
	{
		if (this.fanResultsForm != null && !this.fanResultsForm.IsDisposed)
		{
			this.fanResultsForm.LoadFans();
		}
	}
}
