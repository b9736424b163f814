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
	private StatusStrip statusBar;
	private ToolStripStatusLabel lblUser;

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
		this.AddQuoteCommands();
		this.AddSearchCommands();
		this.mainMenu.Items.Add(this.mnuFile);
		this.MainMenuStrip = this.mainMenu;
		this.Controls.Add(this.mainMenu);
		this.statusBar = new StatusStrip();
		this.lblUser = new ToolStripStatusLabel();
		this.statusBar.Items.Add(this.lblUser);
		this.Controls.Add(this.statusBar);
		this.IsMdiContainer = true;
		this.ClientSize = new System.Drawing.Size(1024, 720);
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = "Product Selection Program";
		this.AddReportCommands();
		this.AddPrintCommands();
		this.AddProformaCommands();
		this.InitializeSettings();
		this.AddSelectionCommands();
		this.AddAcousticCommands();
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
		this.lblUser.Text = "Logged in as " + this.salesPerson;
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

	#region Window services
	private WaitDialog waitDialog = null;

	/// <summary>Shows the modeless "Please Wait..." indicator.</summary>
	public void ShowProgress()
	{
		if (this.waitDialog == null || this.waitDialog.IsDisposed)
		{
			this.waitDialog = new WaitDialog();
		}
		this.waitDialog.Show(this);
		Application.DoEvents();
	}

	public void CloseProgress()
	{
		if (this.waitDialog != null)
		{
			this.waitDialog.Close();
			this.waitDialog = null;
		}
	}

	/// <summary>Asks for one line of text of at most maxLength characters.</summary>
	public static DialogResult ShowInputBox(string title, string prompt, ref string value, int maxLength)
	{
		Label label = new Label();
		TextBox input = new TextBox();
		label.Text = prompt;
		label.SetBounds(9, 10, 372, 20);
		input.Text = value;
		input.MaxLength = maxLength;
		input.SetBounds(12, 34, 372, 20);
		using (Form box = InputDialog(title, 64, label, input))
		{
			DialogResult result = box.ShowDialog();
			value = input.Text;
			return result;
		}
	}

	/// <summary>Asks a yes/no question with a check box; OK keeps the answer in value.</summary>
	public static DialogResult ShowYesNoDialog(string title, string prompt, ref bool value)
	{
		CheckBox answer = new CheckBox();
		answer.Text = prompt;
		answer.Checked = value;
		answer.SetBounds(12, 12, 372, 24);
		using (Form box = InputDialog(title, 44, answer))
		{
			DialogResult result = box.ShowDialog();
			value = answer.Checked;
			return result;
		}
	}

	/// <summary>A small fixed dialog: the given controls above OK and Cancel at buttonTop.</summary>
	private static Form InputDialog(string title, int buttonTop, params Control[] controls)
	{
		Form box = new Form();
		Button ok = new Button();
		Button cancel = new Button();
		box.Text = title;
		ok.Text = "OK";
		ok.DialogResult = DialogResult.OK;
		ok.SetBounds(228, buttonTop, 75, 23);
		cancel.Text = "Cancel";
		cancel.DialogResult = DialogResult.Cancel;
		cancel.SetBounds(309, buttonTop, 75, 23);
		box.ClientSize = new System.Drawing.Size(396, buttonTop + 33);
		box.Controls.AddRange(controls);
		box.Controls.AddRange(new Control[] { ok, cancel });
		box.FormBorderStyle = FormBorderStyle.FixedDialog;
		box.StartPosition = FormStartPosition.CenterScreen;
		box.MinimizeBox = false;
		box.MaximizeBox = false;
		box.AcceptButton = ok;
		box.CancelButton = cancel;
		return box;
	}

	/// <summary>True when the form's focused control is a text entry the user is typing in.</summary>
	public bool HasFocusedEdit(Form form)
	{
		Control control = form.ActiveControl;
		while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
		{
			control = ((ContainerControl)control).ActiveControl;
		}
		return control is TextBoxBase || (control is ComboBox && ((ComboBox)control).DropDownStyle != ComboBoxStyle.DropDownList);
	}

	/// <summary>Opens a topic of the help file; says so when no help file is installed.</summary>
	public void ShowHelpTopic(string topic)
	{
		string helpFile = Path.Combine(this.GetAppDirectory(), "SelectionProgram.chm");
		if (!File.Exists(helpFile))
		{
			MessageBox.Show("The help file is not installed (" + helpFile + ").", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		Help.ShowHelp(this, helpFile, topic);
	}

	/// <summary>Keeps letters and digits only, so a caption can name an XML element.</summary>
	public string StripPunctuation(string text)
	{
		System.Text.StringBuilder result = new System.Text.StringBuilder();
		foreach (char c in text)
		{
			if (char.IsLetterOrDigit(c))
			{
				result.Append(c);
			}
		}
		if (result.Length == 0 || char.IsDigit(result[0]))
		{
			result.Insert(0, '_');
		}
		return result.ToString();
	}
	#endregion

	private void mnuExit_Click(object sender, EventArgs e)
	{
		this.Close();
	}
}
