/*
 * Runs the administration windows against a MainForm whose connections are open. The tests add and
 * delete a user, keep unit preferences for a later MainForm, add and delete a contractor, and save
 * and reload a quote's addressee and summary note. The user and contractor tests remove what they
 * add, and the preferences test writes the original settings back through SaveRegistrySettings.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class PreferencesTests
{
	/// <summary>
	/// Fails the test at once if the connections cannot be opened.
	/// </summary>
	private static MainForm Connected()
	{
		MainForm main = new MainForm();
		Assert.True(main.OpenConnections());
		return main;
	}

	[Fact]
	public void AddedUserIsListedAndDeleted()
	{
		MainForm admin = Connected();
		// The session passed to the user form gets level 2, the level the login test shows for
		// Admin.
		admin.salesUserLevel = 2;
		UserDetailsForm details = new UserDetailsForm("Add");
		details.session = admin;
		details.Show();
		Ui.Get<TextBox>(details, "textBoxName").Text = "Tess Tester";
		Ui.Get<ComboBox>(details, "comboBoxUserLevels").SelectedIndex = 0;
		Ui.Get<TextBox>(details, "textBoxNewPW").Text = "secret";
		// The re-entered password differs by one letter, so the first OK is refused with a
		// message. After the correction, the second OK closes the form with OK.
		Ui.Get<TextBox>(details, "textBoxReEnterPW").Text = "secrets";
		var messages = Ui.Answering(() => Ui.Call(details, "buttonOK_Clicked", null, System.EventArgs.Empty));
		Assert.Equal(new[] { "Both Passwords do not Match" }, messages);
		Ui.Get<TextBox>(details, "textBoxReEnterPW").Text = "secret";
		messages = Ui.Answering(() => Ui.Call(details, "buttonOK_Clicked", null, System.EventArgs.Empty));
		Assert.Empty(messages);
		Assert.Equal(DialogResult.OK, details.DialogResult);
		details.Dispose();

		EditUsersForm editUsers = new EditUsersForm();
		editUsers.Session = admin;
		editUsers.Show();
		ListBox list = Ui.Get<ListBox>(editUsers, "usersListBox");
		Assert.Contains("Tess Tester", list.Items.Cast<ConfigItem>().Select(i => i.propertyItemName));
		foreach (ConfigItem item in list.Items)
		{
			if (item.propertyItemName == "Tess Tester") list.SelectedItem = item;
		}
		Ui.Call(editUsers, "DeleteButton_Click", null, System.EventArgs.Empty);
		Assert.DoesNotContain("Tess Tester", list.Items.Cast<ConfigItem>().Select(i => i.propertyItemName));
		editUsers.Dispose();
		admin.Dispose();
	}

	[Fact]
	public void PreferencesAreKeptForTheNextMainForm()
	{
		MainForm first = new MainForm();
		int airflow = first.GetUnitSetting("Airflow");
		int maxTolerance = first.GetUnitSetting("MaxTolerance");
		// Picks a value sure to differ from the stored one, so the later check shows the change
		// was kept: 2 becomes 1, and anything else becomes 2.
		int newAirflow = airflow == 2 ? 1 : 2;
		PreferencesForm preferences = new PreferencesForm();
		preferences.Owner = first;
		preferences.Show();
		Ui.Get<ComboBox>(preferences, "cboAirFlow").SelectedIndex = newAirflow;
		// A maximum of 90 below a minimum of 100 is refused; 135 is then accepted and read back by
		// the second MainForm.
		Ui.Get<TextBox>(preferences, "txtToleranceMin").Text = "100";
		Ui.Get<TextBox>(preferences, "txtToleranceMax").Text = "90";
		var messages = Ui.Answering(() => Ui.Call(preferences, "btnSaveDetails_Click", null, System.EventArgs.Empty));
		Assert.Equal(new[] { "The maximum tolerance cannot be less than minimum tolerance." }, messages);
		Ui.Get<TextBox>(preferences, "txtToleranceMax").Text = "135";
		messages = Ui.Answering(() => Ui.Call(preferences, "btnSaveDetails_Click", null, System.EventArgs.Empty));
		Assert.Empty(messages);
		Assert.True(preferences.IsDisposed || !preferences.Visible);

		// A new MainForm reads the saved settings. The original airflow and maximum tolerance are
		// then written back so later runs start from them.
		MainForm second = new MainForm();
		Assert.Equal(newAirflow, second.GetUnitSetting("Airflow"));
		Assert.Equal(135, second.GetUnitSetting("MaxTolerance"));
		second.SetUnitSetting("Airflow", airflow);
		second.SetUnitSetting("MaxTolerance", maxTolerance);
		second.SaveRegistrySettings();
		first.Dispose();
		second.Dispose();
	}

	[Fact]
	public void AddedContractorIsOfferedToTheQuotes()
	{
		MainForm main = Connected();
		ContractorListForm contractors = new ContractorListForm();
		contractors.Session = main;
		contractors.Show();
		Ui.Get<TextBox>(contractors, "companyTextBox").Text = "Beta Builders";
		Ui.Call(contractors, "AddButton_Click", null, System.EventArgs.Empty);
		// The new contractor shows up in main.contractors, and deleting it through the list box
		// removes it there too.
		Assert.Contains("Beta Builders", main.contractors.Cast<ContractorRecord>().Select(c => c.Contractor));
		ListBox list = Ui.Get<ListBox>(contractors, "contractorsListBox");
		list.SelectedItem = list.Items.Cast<ContractorRecord>().First(c => c.Contractor == "Beta Builders");
		Ui.Call(contractors, "DeleteButton_Click", null, System.EventArgs.Empty);
		Assert.DoesNotContain("Beta Builders", main.contractors.Cast<ContractorRecord>().Select(c => c.Contractor));
		contractors.Dispose();
		main.Dispose();
	}

	[Fact]
	public void SummaryAddresseeAndNotesAreSavedWithTheQuote()
	{
		MainForm main = Connected();
		main.salesPerson = "Admin";
		main.LoadLists();
		main.NewQuote();

		// the administrator adds a summary note through Edit Summary Notes
		SummaryNotesForm editNotes = new SummaryNotesForm();
		editNotes.odbcConnection = main.connection;
		editNotes.Owner = main;
		editNotes.Show();
		// Polls every 50 ms for open ChangeCaseNoteForm windows while btnAdd_Click runs, filling
		// in the note text and pressing OK on each. The timer is disposed once that call returns.
		Timer answer = new Timer();
		answer.Interval = 50;
		answer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms.OfType<ChangeCaseNoteForm>().ToList())
			{
				Ui.Get<TextBox>(form, "commentTextBox").Text = "Delivery ex works";
				Ui.Get<Button>(form, "okButton").PerformClick();
			}
		};
		answer.Start();
		Ui.Call(editNotes, "btnAdd_Click", null, System.EventArgs.Empty);
		answer.Dispose();
		Assert.Empty(Ui.Answering(() => Ui.Call(editNotes, "btnSave_Click", null, System.EventArgs.Empty)));
		editNotes.Dispose();

		SummaryInformationForm summary = new SummaryInformationForm(main.connection);
		summary.CurrentQuote = main.Project;
		summary.ProjectDetails = main.GetProjectData();
		summary.CurrentSession = main;
		summary.Show();
		ComboBox company = Ui.Get<ComboBox>(summary, "cbCompany");
		// Choosing the contractor fills the contact person with the one stored for it, which is
		// then replaced.
		company.SelectedItem = company.Items.OfType<ContractorRecord>().First(c => c.Contractor == "ACME Mechanical");
		Assert.Equal("Bob Smith", Ui.Get<TextBox>(summary, "txtContactPerson").Text);
		Ui.Get<TextBox>(summary, "txtContactPerson").Text = "Jo Bloggs";
		ListViewItem note = Ui.Get<ListView>(summary, "lvwProjectNotes").Items.Cast<ListViewItem>().First(i => i.Text == "Delivery ex works");
		// The new note starts unticked and is ticked before saving; its id is then looked for in
		// the reloaded quote.
		Assert.False(note.Checked);
		note.Checked = true;
		Ui.Call(summary, "btnSave_Click", null, System.EventArgs.Empty);
		summary.Dispose();

		// LastError serves as the assertion message if saving or loading fails.
		Assert.True(main.Project.SaveToDatabase(main.connection), main.Project.LastError);
		// A fresh QuoteProject loaded by QuoteID shows what was stored, not what main still holds
		// in memory.
		QuoteProject loaded = new QuoteProject(main.GetProjectData());
		Assert.True(loaded.LoadFromDatabase(main.connection, main.Project.QuoteID), loaded.LastError);
		Assert.Equal("ACME Mechanical", loaded.ContactContractor.Contractor);
		Assert.Equal("Jo Bloggs", loaded.ContactContractor.ContactPerson);
		Assert.Contains(((SummaryNote)note.Tag).Summary_ID, loaded.SummaryNoteIds);
		main.Dispose();
	}
}
