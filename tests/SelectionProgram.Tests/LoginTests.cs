/*
 * Shows a LoginForm over an open connection, picks a user and types a password. It then checks
 * what pressing OK does to main's session and to the form's DialogResult.
 */
using System.Windows.Forms;
using Xunit;

public class LoginTests
{
	private static LoginForm ShowLogin(MainForm main)
	{
		Assert.True(main.OpenConnections());
		LoginForm login = new LoginForm(main.connection);
		login.Owner = main;
		login.Show();
		return login;
	}

	private static void Choose(LoginForm login, string user, string password)
	{
		ComboBox users = Ui.Get<ComboBox>(login, "cbSalesEngineers");
		// Selects the item whose propertyItemName equals user; with no match, the selection stays
		// as it was.
		foreach (ConfigItem item in users.Items)
		{
			if (item.propertyItemName == user) users.SelectedItem = item;
		}
		Ui.Get<TextBox>(login, "txtPassword").Text = password;
	}

	[Fact]
	public void RightPasswordLogsInAndSetsTheSession()
	{
		MainForm main = new MainForm();
		LoginForm login = ShowLogin(main);
		Choose(login, "Admin", "admin");
		var messages = Ui.Answering(() => Ui.Call(login, "btnOK_Click", null, System.EventArgs.Empty));
		Assert.Empty(messages);
		Assert.Equal(DialogResult.OK, login.DialogResult);
		Assert.Equal("Admin", main.salesPerson);
		// The level, id and costs flag are those held for Admin in the connected data.
		Assert.Equal(2, main.salesUserLevel);
		Assert.Equal(1, main.salesId);
		Assert.True(main.includeCosts);
		login.Dispose();
		main.Dispose();
	}

	[Fact]
	public void WrongPasswordsAreRefusedAndTheThirdEndsTheLogin()
	{
		MainForm main = new MainForm();
		LoginForm login = ShowLogin(main);
		Choose(login, "User", "admin");
		var messages = Ui.Answering(() => Ui.Call(login, "btnOK_Click", null, System.EventArgs.Empty));
		Assert.Equal(new[] { "Password Incorrect" }, messages);
		Assert.Equal("", main.salesPerson);
		Choose(login, "User", "");
		messages = Ui.Answering(() => Ui.Call(login, "btnOK_Click", null, System.EventArgs.Empty));
		Assert.Equal(new[] { "Please enter a password" }, messages);
		// This is the second incorrect password, after an empty one that only gave a prompt. The
		// refusal now comes with a second message, and the form ends with Abort.
		Choose(login, "User", "wrong");
		messages = Ui.Answering(() => Ui.Call(login, "btnOK_Click", null, System.EventArgs.Empty));
		Assert.Equal(new[] { "Password Incorrect", "Invalid user detected." }, messages);
		Assert.Equal(DialogResult.Abort, login.DialogResult);
		login.Dispose();
		main.Dispose();
	}
}
