/*
 * Drives the acoustic analysis window of a shown MainForm through its controls and checks four
 * things: the levels it works out, the sound power left after a duct and a bend, a save and reopen
 * through an .acsx file, and the message given when saving fails. Each test builds its own
 * MainForm and finds text boxes and combo boxes by name through Ui.Get. It invokes handlers by
 * name through Ui.Call and disposes the form at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

public class AcousticTests
{
	/// <summary>
	/// Indexes of the eight bands; Type and Shown walk every box of a row through them.
	/// </summary>
	private static readonly int[] Bands = { 0, 1, 2, 3, 4, 5, 6, 7 };

	/// <summary>The analysis window on a blank sheet, as the Acoustic Analysis command opens it.</summary>
	private static AcousticAnalysisDialog OpenAnalysis(MainForm main)
	{
		// The test stops here unless the connections open, before any window is shown.
		Assert.True(main.OpenConnections());
		main.Show();
		main.NewAcousticAnalysis();
		main.ShowAcousticForm();
		return Ui.Get<AcousticAnalysisDialog>(main, "acousticForm");
	}

	/// <summary>
	/// Writes values[0] to values[7] into the row's eight boxes; passing fewer than eight values
	/// throws IndexOutOfRangeException.
	/// </summary>
	private static void Type(Form form, string cells, params int[] values)
	{
		TextBox[] boxes = Ui.Get<TextBox[]>(form, cells);
		foreach (int band in Bands) boxes[band].Text = values[band].ToString();
	}

	/// <summary>
	/// Returns the row's texts as displayed, so the assertions compare rounded strings rather than
	/// the values behind them.
	/// </summary>
	private static string[] Shown(Form form, string cells)
	{
		TextBox[] boxes = Ui.Get<TextBox[]>(form, cells);
		string[] texts = new string[8];
		foreach (int band in Bands) texts[band] = boxes[band].Text;
		return texts;
	}

	/// <summary>
	/// The room of the hand-worked example: listener 2 m away, grille in a wall centre of terminal
	/// area class 1, 50 % reverberant sound in an average room of 100-499 m³, NR 35 required.
	/// </summary>
	internal static void TypeRoom(AcousticAnalysisDialog dialog)
	{
		Ui.Get<TextBox>(dialog, "TertiaryNote").Text = "2";
		Ui.Get<ComboBox>(dialog, "PrimaryComboTwo").SelectedIndex = 1;
		Ui.Get<ComboBox>(dialog, "PrimaryComboOne").SelectedIndex = 2;
		Ui.Get<TextBox>(dialog, "OctonaryNote").Text = "50";
		Ui.Get<ComboBox>(dialog, "OctonaryComboTwo").SelectedIndex = 2;
		Ui.Get<ComboBox>(dialog, "OctonaryCombo").SelectedIndex = 1;
		Ui.Get<ComboBox>(dialog, "DuodenaryCombo").SelectedIndex = 1;
		Ui.Get<TextBox>(dialog, "DuodenaryCell9").Text = "35";
	}

	[Fact]
	public void AnalysisShowsHandWorkedLevels()
	{
		MainForm main = new MainForm();
		AcousticAnalysisDialog dialog = OpenAnalysis(main);
		// These are the sound power levels. With the room below, the first band's direct level is
		// 70 + 0 − (6.02 + 11) + 4 = 56.98, displayed as 57.
		Type(dialog, "SenaryCells", 70, 72, 75, 78, 80, 76, 72, 68);
		TypeRoom(dialog);
		// Silencer insertion losses. In the first band the resultant is the total 62 less 2, shown
		// 60, and the attenuation required is 62 − 63 = −1.
		Type(dialog, "TredenaryCells", 2, 4, 8, 12, 15, 14, 10, 8);

		// Direct: power + 10·log10(100 %) − (20·log10(2 m) + 11) + grille on a wall centre, terminal area class 1: 4,5,6,7,8,9,9,9.
		Assert.Equal(new[] { "57", "60", "64", "68", "71", "68", "64", "60" }, Shown(dialog, "ReferenceCells"));
		// Reverberant: power + round(10·log10(50 %)) = −3, + average room of 100-499 m³: −7,−7,−6,−7,−9,−10,−10,−11.
		Assert.Equal(new[] { "60", "62", "66", "68", "68", "63", "59", "54" }, Shown(dialog, "NonaryCells"));
		// Total: the two added as energies, e.g. 57 and 60 give 61.76.
		Assert.Equal(new[] { "62", "64", "68", "71", "73", "69", "65", "61" }, Shown(dialog, "DenaryCells"));
		// Attenuation required: total less the NR 35 levels 63,52,45,39,35,32,30,28.
		Assert.Equal(new[] { "-1", "12", "23", "32", "38", "37", "35", "33" }, Shown(dialog, "DuodenaryCells"));
		// Resultant: total less the silencer's insertion loss.
		Assert.Equal(new[] { "60", "60", "60", "59", "58", "55", "55", "53" }, Shown(dialog, "QuattuordenaryCells"));
		// NR: highest band rating (4 kHz: 55 × 0.976 + 5.94 = 59.6); dBA: 10·log10 Σ 10^((L + A)/10) = 63.3; PNC: 4 kHz (55 − 3) / 5 + 2 = 12.4 → 62.
		Assert.Equal("60", Ui.Get<TextBox>(dialog, "QuindenaryInputThree").Text);
		Assert.Equal("63", Ui.Get<TextBox>(dialog, "QuindenaryInputTwo").Text);
		Assert.Equal("62", Ui.Get<TextBox>(dialog, "QuindenaryInput").Text);
		main.Dispose();
	}

	[Fact]
	public void DuctAndBendLowerTheSoundPowerLeavingTheSystem()
	{
		MainForm main = new MainForm();
		AcousticAnalysisDialog dialog = OpenAnalysis(main);
		Type(dialog, "SenaryCells", 80, 80, 80, 80, 80, 80, 80, 80);
		// Opens the duct system effects window, which is then looked up among the MDI children of
		// main.
		Ui.Call(dialog, "ShowDuctSystemEffects", null, EventArgs.Empty);
		DuctSystemEffectsForm effects = (DuctSystemEffectsForm)Array.Find(main.MdiChildren, f => f is DuctSystemEffectsForm);
		Ui.Get<TextBox[]>(effects, "txtDuctWidth")[0].Text = "300";
		Ui.Get<TextBox[]>(effects, "txtDuctLength")[0].Text = "10";
		Ui.Get<TextBox[]>(effects, "txtBendWidth")[0].Text = "600";
		Ui.Get<ComboBox[]>(effects, "cboTurningVanesTypes")[0].SelectedIndex = 1;
		Ui.Get<TextBox[]>(effects, "txtBendQuantity")[0].Text = "1";
		Ui.Call(effects, "btnOK_Click", null, EventArgs.Empty);
		// Processes pending window messages before the dialog's cells are read.
		Application.DoEvents();

		// Circular duct under 425 mm, 10 m: −(0.12,0.19,0.23,0.25… × 10 + 0.5) truncated; lined
		// bend 600 mm without vanes: 0.6 m × f of 75, 150, 300, 600 … gives 1, 6, 11, 10 dB.
		Assert.Equal(new[] { "80", "78", "72", "67", "67", "67", "67", "67" }, Shown(dialog, "NotesCells"));
		main.Dispose();
	}

	[Fact]
	public void SavedAnalysisOpensWithTheSameValues()
	{
		MainForm main = new MainForm();
		AcousticAnalysisDialog dialog = OpenAnalysis(main);
		Ui.Get<TextBox>(dialog, "SenaryInput").Text = "FAN-1";
		Ui.Get<TextBox>(dialog, "SenaryInputThree").Text = "Tower";
		Ui.Get<TextBox>(dialog, "SenaryInputFour").Text = "Roof";
		Type(dialog, "SenaryCells", 70, 72, 75, 78, 80, 76, 72, 68);
		Ui.Get<TextBox>(dialog, "TertiaryNote").Text = "2.5";
		Ui.Get<ComboBox>(dialog, "OctonaryComboTwo").SelectedIndex = 3;
		Ui.Get<ComboBox>(dialog, "DuodenaryCombo").SelectedIndex = 1;
		Ui.Get<TextBox>(dialog, "DuodenaryCell9").Text = "35";
		Ui.Get<TextBox>(dialog, "TredenaryNote").Text = "SIL-1";
		Type(dialog, "TredenaryCells", 2, 4, 8, 12, 15, 14, 10, 8);
		DuctAttenuation duct = new DuctAttenuation();
		duct.DuctWidth = 300;
		duct.DuctLength = 10;
		main.reportOptions.Ducts.Add(duct);
		// The view is reloaded after the duct is added. The total and resultant rows are captured
		// from it, to be compared after the file is reopened.
		Ui.Call(dialog, "ReloadView", null, EventArgs.Empty);
		string[] total = Shown(dialog, "DenaryCells");
		string[] resultant = Shown(dialog, "QuattuordenaryCells");
		// A fresh Guid name under the temporary folder keeps each run from meeting a file left by
		// another.
		string file = Path.Combine(Path.GetTempPath(), "acoustic-" + Guid.NewGuid().ToString("N") + ".acsx");

		// Ui.Saving gives the export dialog this path while the action runs and returns the
		// messages shown; none is expected.
		Assert.Empty(Ui.Saving(Ui.Get<FileDialog>(dialog, "ExportDialog"), file, () => Ui.Call(dialog, "ExportAcousticFile", null, EventArgs.Empty)));
		// NewAnalysis clears the window, as the next line checks, so the values asserted after the
		// import can only come from the file.
		Ui.Call(dialog, "NewAnalysis", null, EventArgs.Empty);
		Assert.Equal("", Ui.Get<TextBox>(dialog, "SenaryInput").Text);
		Assert.Empty(Ui.Saving(Ui.Get<FileDialog>(dialog, "ImportDialog"), file, () => Ui.Call(dialog, "ImportAcousticFile", null, EventArgs.Empty)));

		Assert.Equal("FAN-1", Ui.Get<TextBox>(dialog, "SenaryInput").Text);
		Assert.Equal("Tower", Ui.Get<TextBox>(dialog, "SenaryInputThree").Text);
		Assert.Equal("Roof", Ui.Get<TextBox>(dialog, "SenaryInputFour").Text);
		Assert.Equal(new[] { "70", "72", "75", "78", "80", "76", "72", "68" }, Shown(dialog, "SenaryCells"));
		Assert.Equal("2.5", Ui.Get<TextBox>(dialog, "TertiaryNote").Text);
		Assert.Equal(3, Ui.Get<ComboBox>(dialog, "OctonaryComboTwo").SelectedIndex);
		Assert.Equal("SIL-1", Ui.Get<TextBox>(dialog, "TredenaryNote").Text);
		// The duct list is restored too, with the length of 10 set before saving.
		Assert.Equal(10d, ((DuctAttenuation)main.reportOptions.Ducts[0]).DuctLength);
		Assert.Equal(total, Shown(dialog, "DenaryCells"));
		Assert.Equal(resultant, Shown(dialog, "QuattuordenaryCells"));
		File.Delete(file);
		main.Dispose();
	}

	[Fact]
	public void SavingWhereNoFileCanBeWrittenIsReported()
	{
		MainForm main = new MainForm();
		AcousticAnalysisDialog dialog = OpenAnalysis(main);
		// The folder named by a fresh Guid is never created, so nothing can be written at this
		// path; exactly one message is expected, starting with the fixed text.
		string file = Path.Combine(Path.GetTempPath(), "acoustic-" + Guid.NewGuid().ToString("N"), "none.acsx");
		List<string> messages = Ui.Saving(Ui.Get<FileDialog>(dialog, "ExportDialog"), file, () => Ui.Call(dialog, "ExportAcousticFile", null, EventArgs.Empty));
		Assert.Single(messages);
		Assert.StartsWith("Could not save the file (", messages[0]);
		main.Dispose();
	}
}
