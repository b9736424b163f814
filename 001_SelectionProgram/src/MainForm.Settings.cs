using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// MainForm's settings: the user's preferences, kept in the registry under
/// HKCU\Software\SelectionProgram (read when a MainForm is made, written by SaveRegistrySettings
/// and when the main window closes), the mode and brand flags, and the lists loaded at login.
/// </summary>
public partial class MainForm
{
	internal const string RegistryKeyName = "Software\\SelectionProgram";

	/// <summary>How often the updater looks for updates; swUpdateFrequency indexes it.</summary>
	public static string[] FrequencyOptions = new string[] { "Daily", "Weekly", "Monthly", "Never" };

	#region Settings (registry)
	/// <summary>Unit indexes and selection settings (GetUnitSetting) and window layout (GetIntSetting).</summary>
	private Dictionary<string, int> settings = ReadValues("Settings");
	/// <summary>Print options (GetFlag); empty until PrintScheduleForm first stores them.</summary>
	public Dictionary<string, int> settingFlags = ReadValues("Flags");
	public int swUpdateFrequency = (int)ReadValue("UpdateFrequency", 0);
	public string defaultContractor = (string)ReadValue("DefaultContractor", "");
	public string defaultConsultant = (string)ReadValue("DefaultConsultant", "");
	public int fanMode = (int)ReadValue("FanMode", 0);
	public int repeatHeadings = (int)ReadValue("RepeatHeadings", 0);
	public int documentLayout = (int)ReadValue("DocumentLayout", 0);
	public string freightSetting = (string)ReadValue("FreightSetting", "");
	public int maxRecords = (int)ReadValue("MaxRecords", 0);
	/// <summary>0 = the standard brand (VellaZa), 1 = the alternate brand (Ixnonia).</summary>
	private int brand = (int)ReadValue("Brand", 0);
	#endregion

	#region Mode / brand flags
	public bool useDatabase = true;
	public bool isReadOnly = false;
	public bool hasExistingData = false;
	public bool showTax = false;
	public bool showCostBreakdown = false;
	public string countryCode = "";
	public bool isDirty = false;
	public string outputCurrency = "AUD";
	public string outputCurrencySymbol = "$";
	#endregion

	private ToolStripMenuItem mnuSummaryInformation;
	private ToolStripMenuItem mnuPreferences;

	#region Lists (loaded at login)
	public ArrayList salesmen = new ArrayList();
	public ArrayList contractors = new ArrayList();
	public ArrayList consultants = new ArrayList();
	public ArrayList projectCategories = new ArrayList();
	#endregion

	/// <summary>A unit or selection setting; unset ones give the program's defaults.</summary>
	public int GetUnitSetting(string key)
	{
		int value;
		if (this.settings.TryGetValue(key, out value))
		{
			return value;
		}
		switch (key)
		{
			case "MinTolerance": return 100;
			case "MaxTolerance": return 120;
			case "Frequency": return 50;
			default: return 0;
		}
	}

	public void SetUnitSetting(string key, int value)
	{
		this.settings[key] = value;
	}

	/// <summary>A layout setting; -1 when it was never set.</summary>
	public int GetIntSetting(string key)
	{
		int value;
		return this.settings.TryGetValue(key, out value) ? value : -1;
	}

	public void SetIntSetting(string key, int value)
	{
		this.settings[key] = value;
	}

	public bool GetFlag(string key)
	{
		int value;
		return this.settingFlags.TryGetValue(key, out value) && value != 0;
	}

	public void SetFlag(string key, bool value)
	{
		this.settingFlags[key] = value ? 1 : 0;
	}

	public void SetPanelVisible(string key, bool visible)
	{
		this.settings[key] = visible ? 1 : 0;
	}

	public bool IsAlternateBrand()
	{
		return this.brand == 1;
	}

	public string GetBrandName()
	{
		return this.IsAlternateBrand() ? "Ixnonia" : "VellaZa";
	}

	public string GetBrandTitlePrefix()
	{
		return this.GetBrandName();
	}

	/// <summary>Writes every setting to the registry.</summary>
	public void SaveRegistrySettings()
	{
		using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKeyName))
		{
			key.SetValue("UpdateFrequency", this.swUpdateFrequency);
			key.SetValue("DefaultContractor", this.defaultContractor ?? "");
			key.SetValue("DefaultConsultant", this.defaultConsultant ?? "");
			key.SetValue("FanMode", this.fanMode);
			key.SetValue("RepeatHeadings", this.repeatHeadings);
			key.SetValue("DocumentLayout", this.documentLayout);
			WriteValues(key, "Settings", this.settings);
			WriteValues(key, "Flags", this.settingFlags);
		}
	}

	private static object ReadValue(string name, object unset)
	{
		using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyName))
		{
			object value = key == null ? null : key.GetValue(name);
			return value == null || value.GetType() != unset.GetType() ? unset : value;
		}
	}

	private static Dictionary<string, int> ReadValues(string subKey)
	{
		Dictionary<string, int> values = new Dictionary<string, int>();
		using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyName + "\\" + subKey))
		{
			if (key != null)
			{
				foreach (string name in key.GetValueNames())
				{
					object value = key.GetValue(name);
					if (value is int)
					{
						values[name] = (int)value;
					}
				}
			}
		}
		return values;
	}

	private static void WriteValues(RegistryKey key, string subKey, Dictionary<string, int> values)
	{
		using (RegistryKey sub = key.CreateSubKey(subKey))
		{
			foreach (KeyValuePair<string, int> pair in values)
			{
				sub.SetValue(pair.Key, pair.Value);
			}
		}
	}

	/// <summary>
	/// Loads the lists the quote windows offer: the sales engineers and the local contractor list
	/// from the quote database. Consultants come from a customer database and project categories
	/// have no table here, so both stay empty.
	/// </summary>
	public void LoadLists()
	{
		this.salesmen.Clear();
		using (OdbcCommand command = new OdbcCommand("SELECT Salesman FROM Salesmen ORDER BY Salesman;", this.connection))
		using (OdbcDataReader reader = command.ExecuteReader())
		{
			while (reader.Read())
			{
				this.salesmen.Add(reader[0].ToString());
			}
		}
		this.LoadContractors();
	}

	/// <summary>(Re)loads the active contractors of the local contractor list.</summary>
	public void LoadContractors()
	{
		this.contractors.Clear();
		using (OdbcCommand command = new OdbcCommand("SELECT ContractorID, Contractor, Contact, Fax, EmailAddress FROM Contractors WHERE ContractorStatus = 0 ORDER BY Contractor;", this.connection))
		using (OdbcDataReader reader = command.ExecuteReader())
		{
			while (reader.Read())
			{
				this.contractors.Add(new ContractorRecord(Convert.ToInt32(reader[0]), reader[1].ToString(), reader[2].ToString(), reader[3].ToString(), reader[4].ToString()));
			}
		}
	}

	/// <summary>
	/// Called from InitializeComponent: puts "Summary Information" and "Preferences" above Exit in
	/// the File menu, loads the lists when the main window opens (after the login) and keeps the
	/// settings when it closes.
	/// </summary>
	private void InitializeSettings()
	{
		this.mnuSummaryInformation = new ToolStripMenuItem("Summary &Information...", null, new EventHandler(this.mnuSummaryInformation_Click));
		this.mnuPreferences = new ToolStripMenuItem("&Preferences...", null, new EventHandler(this.mnuPreferences_Click));
		this.mnuFile.DropDownItems.Insert(this.mnuFile.DropDownItems.IndexOf(this.mnuExit), this.mnuSummaryInformation);
		this.mnuFile.DropDownItems.Insert(this.mnuFile.DropDownItems.IndexOf(this.mnuExit), this.mnuPreferences);
		this.Load += delegate { this.LoadLists(); };
		this.FormClosed += delegate { this.SaveRegistrySettings(); };
	}

	/// <summary>
	/// The current quote's summary (addressee, freight, availability, product lines, notes);
	/// OK and Print apply the changes to the quote, and OK and Print then prints it as File > Print
	/// does.
	/// </summary>
	private void mnuSummaryInformation_Click(object sender, EventArgs e)
	{
		using (SummaryInformationForm summary = new SummaryInformationForm(this.connection))
		{
			summary.CurrentQuote = this.Project;
			summary.ProjectDetails = this.GetProjectData();
			summary.CurrentSession = this;
			if (summary.ShowDialog(this) == DialogResult.Yes)
			{
				this.mnuPrint_Click(sender, e);
			}
		}
	}

	private void mnuPreferences_Click(object sender, EventArgs e)
	{
		using (PreferencesForm preferences = new PreferencesForm())
		{
			preferences.Owner = this;
			preferences.ShowDialog();
		}
	}
}
