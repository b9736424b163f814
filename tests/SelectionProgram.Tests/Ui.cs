using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using SelectionCore.Fan;
using Xunit;

/// <summary>
/// Drives the program's windows as a user would: reaches their private controls and handlers,
/// and answers the message boxes they show (recording the texts) so a test does not block. Also
/// sets up what several tests start from: a new quote, and the fans found for a duty.
/// </summary>
internal static class Ui
{
	private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>A logged-in main window on a new quote, as after login and File > New Quote.</summary>
	public static MainForm NewQuote()
	{
		MainForm main = new MainForm();
		Assert.True(main.OpenConnections());
		main.salesPerson = "Admin";
		main.Show();
		Call(main, "mnuNewQuote_Click", null, EventArgs.Empty);
		return main;
	}

	/// <summary>
	/// A new quote of the two fans found for 2.0 m³/s at 300 Pa (AP630-6-25 as EF-1, CI500 as
	/// EF-2) and the first silencer found for 1.0 m³/s (SA-1), all in the plant room.
	/// </summary>
	public static MainForm QuoteOfTwoFansAndASilencer()
	{
		MainForm main = NewQuote();
		AncillaryCatalog catalog = main.GetProjectData();
		foreach (FanSelection fan in FansFound(catalog))
		{
			main.Project.Fans.AddPart(new FanSelectionLine(fan, "Plant room", "EF-" + (main.Project.Fans.Parts.Count + 1)));
		}
		SearchCriteria requirements = new SearchCriteria(1.0, 150.0, 0);
		requirements.b(new[] { 0, 5, 10, 20, 25, 20, 12, 8 }, 0);
		Assert.True(catalog.FindSilencers(requirements));
		main.Project.Silencers.AddPart(new QuoteItem(catalog.af()[0], "Plant room", "SA-1"));
		return main;
	}

	/// <summary>The fans the shipped catalogue finds for 2.0 m³/s at 300 Pa.</summary>
	public static FanSelection[] FansFound(AncillaryCatalog catalog)
	{
		FanCriteria criteria = new FanCriteria(2.0, 0, 300.0, 0);
		criteria.MotorSpec = catalog.az()[0];
		Assert.True(catalog.ac(criteria));
		return catalog.au();
	}

	public static T Get<T>(object owner, string name)
	{
		for (Type t = owner.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly);
			if (f != null) return (T)f.GetValue(owner);
		}
		throw new MissingFieldException(owner.GetType().Name, name);
	}

	public static object Call(object owner, string name, params object[] args)
	{
		for (Type t = owner.GetType(); t != null; t = t.BaseType)
		{
			MethodInfo m = t.GetMethod(name, All | BindingFlags.DeclaredOnly);
			if (m != null) return m.Invoke(owner, args);
		}
		throw new MissingMethodException(owner.GetType().Name, name);
	}

	/// <summary>Clicks a handler as the button would, answering every message box it raises.</summary>
	public static List<string> Answering(Action action, DialogResult answer = DialogResult.OK)
	{
		List<string> texts = new List<string>();
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			foreach (Form form in new List<Form>(Application.OpenForms.Cast()))
			{
				if (form.GetType().Name.Contains("MessageBox"))
				{
					texts.Add(MessageText(form));
					form.DialogResult = answer;
					form.Close();
				}
			}
		};
		timer.Start();
		try { action(); }
		finally { timer.Stop(); timer.Dispose(); }
		return texts;
	}

	/// <summary>
	/// Runs the action, answering its file dialog with path (typed into Mono's FileDialog
	/// fileNameComboBox, then its openSaveButton clicked) and any message box with OK; returns
	/// the messages' texts.
	/// </summary>
	public static List<string> Saving(FileDialog dialog, string path, Action action)
	{
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			Button ok = Get<Button>(dialog, "openSaveButton");
			if (ok.FindForm() != null && ok.FindForm().Visible)
			{
				timer.Stop();
				Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
				ok.PerformClick();
			}
		};
		timer.Start();
		try { return Answering(action); }
		finally { timer.Dispose(); }
	}

	private static IEnumerable<Form> Cast(this FormCollection forms)
	{
		foreach (Form f in forms) yield return f;
	}

	private static string MessageText(Form box)
	{
		foreach (FieldInfo f in box.GetType().GetFields(All))
		{
			if (f.FieldType == typeof(string) && f.Name.Contains("text")) return (string)f.GetValue(box);
		}
		return box.Text;
	}
}
