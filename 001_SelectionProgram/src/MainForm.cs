using System;
using System.Configuration;
using System.Data.Odbc;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The main window: an MDI container that holds the database connections, the logged-in
/// session and the work windows.
/// </summary>
public partial class MainForm : System.Windows.Forms.Form
{
	#region Session (set by LoginForm)
	public string salesPerson = "";
	public int salesUserLevel = 0;
	public bool includeCosts = false;
	public int salesId = 0;
	public string SalesCode = "";
	#endregion

	#region Connections
	/// <summary>The quote database: quotes, users and settings.</summary>
	public OdbcConnection connection = null;
	public OdbcConnection settingsConnection = null;
	/// <summary>The customer database; null when none is configured.</summary>
	public OdbcConnection customerConnection = null;
	#endregion

	private MenuStrip mainMenu;
	private ToolStripMenuItem mnuFile;
	private ToolStripMenuItem mnuExit;

	public MainForm()
	{
		this.InitializeComponent();
	}

	private void InitializeComponent()
	{
		this.mainMenu = new MenuStrip();
		this.mnuFile = new ToolStripMenuItem("&File");
		this.mnuExit = new ToolStripMenuItem("E&xit");
		this.mnuExit.Click += new EventHandler(this.mnuExit_Click);
		this.mnuFile.DropDownItems.Add(this.mnuExit);
		this.mainMenu.Items.Add(this.mnuFile);
		this.MainMenuStrip = this.mainMenu;
		this.Controls.Add(this.mainMenu);
		this.IsMdiContainer = true;
		this.ClientSize = new System.Drawing.Size(1024, 720);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Product Selection Program";
	}

	/// <summary>
	/// Opens the connections and asks the user to log in. False when the database can't be
	/// reached or the login is abandoned; the program then ends.
	/// </summary>
	public bool Login()
	{
		if (!this.OpenConnections())
		{
			MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return false;
		}
		using (LoginForm loginForm = new LoginForm(this.connection))
		{
			loginForm.Owner = this;
			if (loginForm.ShowDialog() != DialogResult.OK)
			{
				return false;
			}
		}
		this.Text = "Product Selection Program - " + this.salesPerson;
		return true;
	}

	/// <summary>(Re)opens every configured connection; true when all are open.</summary>
	public bool OpenConnections()
	{
		try
		{
			this.connection = OpenConnection(this.connection, "Selection");
			this.settingsConnection = OpenConnection(this.settingsConnection, "Selection");
			this.customerConnection = OpenConnection(this.customerConnection, "Customers");
			return this.IsConnectionOpen();
		}
		catch (Exception)
		{
			return false;
		}
	}

	private static OdbcConnection OpenConnection(OdbcConnection current, string name)
	{
		ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
		if (settings == null || string.IsNullOrEmpty(settings.ConnectionString))
		{
			return null;
		}
		if (current != null && current.State == System.Data.ConnectionState.Open)
		{
			return current;
		}
		if (current != null)
		{
			current.Dispose();
		}
		current = new OdbcConnection(settings.ConnectionString);
		current.Open();
		return current;
	}

	public bool IsConnectionOpen()
	{
		return this.connection != null && this.connection.State == System.Data.ConnectionState.Open
			&& this.settingsConnection != null && this.settingsConnection.State == System.Data.ConnectionState.Open;
	}

	/// <summary>The folder the program runs from, without a trailing separator.</summary>
	public string GetAppDirectory()
	{
		return Path.GetDirectoryName(typeof(MainForm).Assembly.Location);
	}

	private void mnuExit_Click(object sender, EventArgs e)
	{
		this.Close();
	}
}
