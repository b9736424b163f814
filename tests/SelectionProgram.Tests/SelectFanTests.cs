using System;
using System.Linq;
using System.Windows.Forms;
using SelectionCore.Fan;
using Xunit;

public class SelectFanTests
{
	/// <summary>A connected main window with "Select Fan" chosen: the Select Fan window as its MDI child.</summary>
	private static ConfigurationForm OpenSelectFan(MainForm main)
	{
		Assert.True(main.OpenConnections());
		main.Show();
		Ui.Call(main, "mnuSelectFan_Click", null, EventArgs.Empty);
		ConfigurationForm form = Ui.Get<ConfigurationForm>(main, "selectFanForm");
		Assert.Same(main, form.MdiParent);
		return form;
	}

	/// <summary>Enters a duty in m³/s and Pa and presses "Search for Fans"; gives the messages shown.</summary>
	private static string[] Search(ConfigurationForm form, string airflow, string pressure)
	{
		Ui.Get<ComboBox>(form, "FlowUnitCombo").SelectedIndex = 0;
		Ui.Get<ComboBox>(form, "BasicPressureUnitCombo").SelectedIndex = 0;
		Ui.Get<TextBox>(form, "FlowRateBox").Text = airflow;
		Ui.Get<TextBox>(form, "PressureBox").Text = pressure;
		return Ui.Answering(() => Ui.Get<Button>(form, "OkButton").PerformClick()).ToArray();
	}

	[Fact]
	public void SearchForADutyListsTheFansFound()
	{
		MainForm main = new MainForm();
		ConfigurationForm form = OpenSelectFan(main);
		Assert.Empty(Search(form, "2.0", "300"));
		FanResultsForm results = Ui.Get<FanResultsForm>(main, "fanResultsForm");
		Assert.Same(main, results.MdiParent);
		Assert.Equal("2 Fans Found", results.Text);
		ListView list = Ui.Get<ListView>(results, "lvwResults");
		Assert.Equal(new[] { "AP630-6-25 @ 1440 r/min", "CI500 @ 1440 r/min" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
		// The first fan's type, diameter and speed, one cell per column.
		Assert.Equal(list.Columns.Count, list.Items[0].SubItems.Count);
		Assert.Equal(new[] { "AP Axial", "630", "1440" }, list.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Take(3).Select(s => s.Text));
		// The 20 degree blade setting falls just short of the duty flow, the 25 degree one is the
		// smallest that reaches it; the smaller centrifugal and both wall fans fall short. Each fan
		// found operates on its curve within the tolerances, on the system curve through the duty.
		AncillaryCatalog catalog = main.GetProjectData();
		FanCriteria criteria = main.defaultFanCriteria;
		Assert.Equal(AncillaryCatalog.FanMotorMode.None, catalog.ab(criteria));
		FanRange[] ranges = catalog.GetFanRanges(criteria);
		foreach (FanSelection fan in catalog.au())
		{
			Assert.Contains(fan.Model.Range, ranges);
			Assert.InRange(fan.ActualAirflow / criteria.Airflow * 100.0, criteria.ToleranceMin, criteria.ToleranceMax);
			Assert.Equal(fan.Model.ad(fan.ActualAirflow), fan.ActualPressure, 3);
			Assert.Equal(criteria.Pressure / (criteria.Airflow * criteria.Airflow) * fan.ActualAirflow * fan.ActualAirflow, fan.ActualPressure, 0);
			Assert.True(fan.Model.CurrentMotor.Power >= fan.ActualPower);
			Assert.True(fan.UnitPrice > 0);
		}

		// A duty no fan meets: the program's message, the open list is emptied, and each fan's
		// reason is recorded.
		string[] messages = Search(form, "10", "2000");
		Assert.Single(messages);
		Assert.StartsWith("No fans were found.", messages[0]);
		Assert.Equal("0 Fans Found", results.Text);
		FailedFanEntry[] failed = catalog.GetListOfFailedReasons();
		Assert.Equal(8, failed.Length);
		Assert.All(failed, f => Assert.Equal("Duty not on the curve within the tolerances", f.ToString()));

		// A room of 1000 ft³ at 6 air changes an hour needs 6 × 28.3 m³ an hour.
		Ui.Get<ComboBox>(form, "SizeUnitCombo").SelectedIndex = 1;
		Ui.Get<ComboBox>(form, "FlowUnitCombo").SelectedIndex = 2;
		Ui.Get<TextBox>(form, "RoomVolumeBox").Text = "1000";
		Ui.Get<TextBox>(form, "AirChangesBox").Text = "6";
		Assert.Equal(169.9, double.Parse(Ui.Get<TextBox>(form, "FlowRateBox").Text), 1);
		main.Dispose();
	}

	[Fact]
	public void NegativeAdditionalMotorCapacityIsRefused()
	{
		MainForm main = new MainForm();
		ConfigurationForm form = OpenSelectFan(main);
		Ui.Get<TabControl>(form, "MainTabControl").SelectedIndex = 1;
		Ui.Get<ComboBox>(form, "ElectricVoltageCombo").SelectedIndex = 0;
		Ui.Get<TextBox>(form, "AdditionalMotorBox").Text = "-5";
		string[] messages = Search(form, "2.0", "300");
		Assert.Equal(new[] { "You cannot have a negative additional motor capacity." }, messages);
		Assert.Null(main.defaultFanCriteria);
		main.Dispose();
	}
}
