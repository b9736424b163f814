using System;
using System.Configuration;
using System.Windows.Forms;

/// <summary>
/// MainForm's proforma job sheets: the command that opens the Proforma Job Sheet of the current
/// saved quote.
/// </summary>
public partial class MainForm
{
	private ToolStripMenuItem mnuProforma;

	/// <summary>
	/// Called from InitializeComponent: puts the command above Exit. The checks against the
	/// distribution database and the auto import (isDirty) are on when one is configured.
	/// </summary>
	private void AddProformaCommands()
	{
		this.mnuProforma = new ToolStripMenuItem("&Proforma Job Sheet...", null, new EventHandler(this.mnuProforma_Click));
		int exitIndex = this.mnuFile.DropDownItems.IndexOf(this.mnuExit);
		this.mnuFile.DropDownItems.Insert(exitIndex, this.mnuProforma);
		this.mnuFile.DropDownItems.Insert(exitIndex + 1, new ToolStripSeparator());
		this.isDirty = ConfigurationManager.ConnectionStrings["distribDatabase"] != null;
	}

	/// <summary>Shows the Proforma Job Sheet of the current quote, which must be saved to the database.</summary>
	public void ShowProformaDialog()
	{
		if (this.Project == null || this.Project.QuoteID == 0)
		{
			MessageBox.Show("Please save the quote first.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		this.ShowProductList(null);
		using (ProformaDialog dialog = new ProformaDialog())
		{
			dialog.CurrentProject = this.Project;
			dialog.connectionMonitor = this;
			dialog.scheduleSaver = this.productList;
			dialog.ProformaConnection = this.connection;
			dialog.AncillaryCatalog = this.GetProjectData();
			dialog.ShowDialog(this);
		}
	}

	private void mnuProforma_Click(object sender, EventArgs e)
	{
		this.ShowProformaDialog();
	}
}
