using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The data sheet's event handlers that its designer wires, and the efficiency banding panels.
/// </summary>
public partial class FanSpecForm : Form
{
	/// <summary>Where the sheet was scrolled to when the window last lost the focus or began a resize.</summary>
	private Point scrollPosition;

	/// <summary>
	/// Fills the panels that follow from the fan's range and duty once the chart exists: the
	/// range's construction figures, the required duty, the motor, the range's note, and the
	/// efficiency bands the fan meets (the NCC/BCA J5.2 years: static efficiency for 2006, total
	/// efficiency for 2010, specific fan power for 2013, each year's "(with filters)" note shown
	/// when only the relaxed limit is met).
	/// </summary>
	private void CreateBandingPanels()
	{
		CentrifugalFan fan = FanSelection as CentrifugalFan;
		this.DetailBox22.Text = FanSelection.Range.GetImpellerTypeName();
		this.FieldBox9.Text = FanSelection.Impeller.ToString();
		this.FieldBox4.Text = FanSelection.HubSize > 0 ? FanSelection.HubSize.ToString() : "-";
		this.FieldBox10.Text = fan != null && fan.Blades > 0 ? fan.Blades.ToString() : "-";
		// RefreshResults writes the pitch of an adjustable pitch fan.
		this.FieldBox3.Text = "-";
		this.DetailBox63.Text = fan != null ? fan.ManufacturingCode : "";
		this.OptionLabel2.Text = "Static Pressure: (" + UnitConverter.PressureUnits[ColumnCount] + ")";
		this.ExtraLabel3.Text = "Pressure, Static: (" + UnitConverter.PressureUnits[ColumnCount] + ")";
		this.UpdateAirflowPressure(false);
		this.BindMotorDetails();
		this.UpdateRangeNote();
		this.ExtraPicture3.Visible = SettingsStoreField.m();
		this.ExtraPicture2.Visible = SettingsStoreField.acv(false);
		this.ExtraLabel24.Visible = SettingsStoreField.acv(false) && !SettingsStoreField.acv(true);
		this.ExtraPicture5.Visible = SettingsStoreField.t(false);
		this.ExtraLabel27.Visible = SettingsStoreField.t(false) && !SettingsStoreField.t(true);
		// Static efficiency first; a sheet opened again keeps the choice and shows the new fan.
		if (this.ExtraCombo.SelectedIndex == -1)
		{
			this.ExtraCombo.SelectedIndex = 0;
		}
		else
		{
			this.ProfileSelectionChanged(this.ExtraCombo, EventArgs.Empty);
		}
	}

	#region Buttons
	/// <summary>"Update": keeps the edited line (ancillaries, notes, price) in the schedule.</summary>
	private void SaveSpecification(object sender, EventArgs e)
	{
		MainForm mainForm = (MainForm)this.MdiParent;
		FanSelectionLine line = (FanSelectionLine)this.Tag;
		this.SaveAncillaries();
		// Rebuilding after the save shows the stored list, with duplicates dropped and a fresh add
		// row.
		this.LoadAncillaries(mainForm.GetProjectData());
		this.UpdateMatchingSilencers();
		this.UpdatePriceLabels();
		mainForm.Project.IsUnsaved = true;
		mainForm.ShowProductList(line);
	}

	/// <summary>"Cancel": puts the line as it was when the sheet opened back in the schedule and closes.</summary>
	private void ConfirmAndClose(object sender, EventArgs e)
	{
		MainForm mainForm = (MainForm)this.MdiParent;
		if (this.Tag.GetType() == typeof(FanSelectionLine))
		{
			mainForm.Project.Fans.ReplacePart((FanSelectionLine)this.Tag, ItemTemplate);
			mainForm.ShowProductList(ItemTemplate);
		}
		this.Close();
	}

	/// <summary>"Export Data": the export dialog for this fan.</summary>
	private void OpenOptions(object sender, EventArgs e)
	{
		new ExportSpecificationDialog(SettingsStoreField, (MainForm)this.MdiParent).ShowDialog();
	}

	/// <summary>"Acoustic Analysis": the fan's sound power and duty go into the analysis, which is shown.</summary>
	private void ShowSpecification(object sender, EventArgs e)
	{
		MainForm mainForm = (MainForm)this.MdiParent;
		if (mainForm.reportOptions == null)
		{
			mainForm.NewAcousticAnalysis();
		}
		for (int band = 0; band < 8; band++)
		{
			mainForm.reportOptions.SetInletSoundPower(band, FanSelection.GetSoundPowerLevel(band));
			mainForm.reportOptions.SetOutletSoundPower(band, FanSelection.aa(band));
		}
		mainForm.reportOptions.ProductCode = FanSelection.ProductCodeOnly;
		mainForm.reportOptions.Location = DescriptionBox.Text;
		mainForm.reportOptions.Designation = DetailBox54.Text;
		mainForm.reportOptions.Duty = DetailBox35.Text + " " + UnitConverter.FlowUnits[RowCount] + " @ " + DetailBox37.Text + " " + UnitConverter.PressureUnits[ColumnCount];
		mainForm.reportOptions.ProjectName = mainForm.Project.Name;
		mainForm.ShowAcousticForm();
	}

	/// <summary>"...": the fan's cost breakdown, its price components and the ancillaries.</summary>
	private void EditPrice(object sender, EventArgs e)
	{
		string text = "";
		for (int i = 0; i < 4; i++)
		{
			if (!string.IsNullOrEmpty(SettingsStoreField.mbSupSpeed[i]))
			{
				text = text + SettingsStoreField.mbSupSpeed[i] + ": " + SettingsStoreField.mnSupSpeed[i].ToString("0.00") + "\n";
			}
		}
		for (int i = 0; i < SettingsStoreField.Ancillaries.Count; i++)
		{
			AncillarySelection ancillary = (AncillarySelection)SettingsStoreField.Ancillaries[i];
			if (ancillary.Selected)
			{
				text = text + ancillary.AncillaryCode + ": " + ancillary.Quantity + " x " + ancillary.Price.ToString("0.00") + "\n";
			}
		}
		MessageBox.Show(text, "Cost Breakdown - " + FanSelection.ProductCodeOnly);
	}

	/// <summary>The "Air Density:" link: the conditions the air density was worked out for.</summary>
	private void OpenHelp(object sender, LinkLabelLinkClickedEventArgs e)
	{
		AirDensityDetails details = new AirDensityDetails(SettingsStoreField);
		details.Owner = this.MdiParent;
		details.StartPosition = FormStartPosition.CenterParent;
		details.ShowDialog();
	}

	/// <summary>Saves the drawing (the drawing panel of the printout) as a PDF file.</summary>
	private void SaveDrawing(object sender, EventArgs e)
	{
		MainForm mainForm = (MainForm)this.MdiParent;
		this.DrawingSaveDialog.Filter = "PDF Files (*.pdf)|*.pdf";
		this.DrawingSaveDialog.FileName = FanSelection.ProductCodeOnly.Replace('/', '_');
		if (this.DrawingSaveDialog.ShowDialog() == DialogResult.OK)
		{
			PdfDocument document = new PdfDocument();
			mainForm.SetItemSelected(document, false);
			SettingsStoreField.AddDrawing(document, mainForm.GetAppDirectory() + "\\Resources\\Drawings\\");
			mainForm.AddItem(document);
			if (!document.SaveToFile(this.DrawingSaveDialog.FileName))
			{
				MessageBox.Show("Could not save file: " + this.DrawingSaveDialog.FileName, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
	#endregion

	#region Ancillaries
	/// <summary>"+": stores the add row (its category from the group combo) and opens a new add row.</summary>
	private void AddAncillary(object sender, EventArgs e)
	{
		MainForm mainForm = (MainForm)this.MdiParent;
		if (this.AncillaryDateCombo1.SelectedIndex == -1)
		{
			MessageBox.Show("Please select an ancillary category before adding a new one.");
			return;
		}
		this.SaveAncillaries();
		this.LoadAncillaries(mainForm.GetProjectData());
	}

	/// <summary>"-": removes the row's ancillary (the button's Tag) from the fan.</summary>
	private void RemoveAncillary(object sender, EventArgs e)
	{
		// Only Yes removes; No and Cancel leave the list as it is.
		if (MessageBox.Show("Are you sure you wish to entirely remove this ancillary?", "Product Selection Program", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
		{
			MainForm mainForm = (MainForm)this.MdiParent;
			SettingsStoreField.Ancillaries.Remove(((Button)sender).Tag);
			this.LoadAncillaries(mainForm.GetProjectData());
		}
	}

	/// <summary>A row's tick: the ancillary is priced in or out at once.</summary>
	private void HandleLoad(object sender, EventArgs e)
	{
		if (IsInitialized)
		{
			return;
		}
		// Row n shows entry n of the list. The entry is replaced by a copy, so the line kept for
		// Cancel keeps its own ancillaries.
		int row = Array.IndexOf(AncillaryCheckBoxes, sender);
		if (row < SettingsStoreField.Ancillaries.Count)
		{
			AncillarySelection ancillary = ((AncillarySelection)SettingsStoreField.Ancillaries[row]).CloneItem();
			ancillary.Selected = AncillaryCheckBoxes[row].Checked;
			SettingsStoreField.Ancillaries[row] = ancillary;
			this.UpdatePriceLabels();
		}
	}

	/// <summary>Typing in a row's combo selects the first ancillary whose code starts with the text.</summary>
	private void NormalizeSelection(object sender, EventArgs e)
	{
		try
		{
			if (!IsInitialized)
			{
				ComboBox combo = (ComboBox)sender;
				AncillarySelection.SetFilter(combo.Text.ToUpper().Trim());
				ArrayList items = new ArrayList(combo.Items);
				int index = items.IndexOf("---------------");
				if (index > -1)
				{
					// The separator string is swapped for a dummy selection so the copy into the
					// typed array does not fail on a string element.
					items[index] = new AncillarySelection("---------------", "");
				}
				AncillarySelection[] selections = new AncillarySelection[combo.Items.Count];
				items.CopyTo(selections, 0);
				index = Array.FindIndex(selections, new Predicate<AncillarySelection>(AncillarySelection.MatchesFilter));
				if (index >= 0)
				{
					combo.SelectedIndex = index;
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// A row's despatch date (Tag holds its AncillarySelection): a sheet assigns the ancillary to
	/// it, index 1 is "Add to next proforma", anything else clears the assignment.
	/// </summary>
	private void AncillarySheetChanged(object sender, EventArgs e)
	{
		if (IsInitialized)
		{
			return;
		}
		ComboBox combo = (ComboBox)sender;
		AncillarySelection selection = combo.Tag as AncillarySelection;
		if (selection == null)
		{
			return;
		}
		if (combo.SelectedItem != null && combo.SelectedItem.GetType() == typeof(ProformaJobSheet))
		{
			selection.PJSheetID = ((ProformaJobSheet)combo.SelectedItem).PjsID;
		}
		else
		{
			selection.PJSheetID = 0;
			selection.PJSheetComment = string.Empty;
			selection.RaiseOnNew = combo.SelectedIndex == 1;
		}
	}

	/// <summary>
	/// The line's despatch date: a sheet assigns the line (and, if wanted, its ticked
	/// ancillaries) to it; index 0 clears the assignment, index 1 clears it for the next proforma.
	/// </summary>
	private void ProformaSelectionChanged(object sender, EventArgs e)
	{
		const string addUnassignedQuestion = "Do you want to add unassigned ancillaries to this proforma?";
		const string changeDateQuestion = "Do you want to change the date of all the ancillaries?";
		if (IsLoading)
		{
			return;
		}
		FanSelectionLine line = (FanSelectionLine)this.Tag;
		if (this.DetailCombo2.SelectedItem != null && this.DetailCombo2.SelectedItem.GetType() == typeof(ProformaJobSheet))
		{
			ProformaJobSheet sheet = (ProformaJobSheet)this.DetailCombo2.SelectedItem;
			line.PJSheetID = sheet.PjsID;
			line.RaiseOnNew = false;
			this.DetailBox57.Text = sheet.OrderNumber;
			this.ExtraBox24.Text = sheet.JobNo;
			string question = null;
			for (int i = 0; i < line.Selection.Ancillaries.Count; i++)
			{
				AncillarySelection selection = (AncillarySelection)line.Selection.Ancillaries[i];
				// A ticked, unassigned ancillary ends the scan, so "add unassigned" wins over
				// "change date".
				if (selection.Selected && selection.PJSheetID == 0)
				{
					question = addUnassignedQuestion;
					break;
				}
				if (selection.Selected && selection.PJSheetID != 0)
				{
					question = changeDateQuestion;
				}
			}
			if (question != null && MessageBox.Show(question, "Product Selection Program", MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
			{
				for (int i = 0; i < line.Selection.Ancillaries.Count; i++)
				{
					AncillarySelection selection = (AncillarySelection)line.Selection.Ancillaries[i];
					if (selection.Selected && (selection.PJSheetID == 0 || (question == changeDateQuestion && !line.ParentPart.ParentQuote.IsProformaSubmitted(selection.PJSheetID))))
					{
						selection.PJSheetID = sheet.PjsID;
					}
				}
				this.LoadAncillaries(((MainForm)this.MdiParent).GetProjectData());
			}
		}
		else if (this.DetailCombo2.SelectedIndex == 0 || this.DetailCombo2.SelectedIndex == 1)
		{
			line.PJSheetID = 0;
			line.PJSheetComment = string.Empty;
			line.RaiseOnNew = this.DetailCombo2.SelectedIndex == 1;
			this.DetailBox57.Text = string.Empty;
			this.ExtraBox24.Text = string.Empty;
		}
	}
	#endregion

	#region Notes
	/// <summary>Title case; the note may be up to 120 characters.</summary>
	private void ApplyMediumNote(object sender, EventArgs e)
	{
		IsBusy = false;
		IsLongNote = false;
		IsMediumNote = true;
		this.ApplyNoteCase(120);
	}

	/// <summary>Upper case; the note may be up to 96 characters.</summary>
	private void ApplyShortNote(object sender, EventArgs e)
	{
		IsBusy = true;
		IsLongNote = false;
		IsMediumNote = false;
		this.ApplyNoteCase(96);
	}

	/// <summary>Lower case; the note may be up to 135 characters.</summary>
	private void ApplyLongNote(object sender, EventArgs e)
	{
		IsBusy = false;
		IsLongNote = true;
		IsMediumNote = false;
		this.ApplyNoteCase(135);
	}

	/// <summary>Puts the note in the chosen case, stores it on a schedule line, and warns when it is too long for that case.</summary>
	private void ApplyNoteCase(int maximumLength)
	{
		this.ApplyTextCase();
		if (this.Tag.GetType() == typeof(FanSelectionLine))
		{
			((FanSelectionLine)this.Tag).ItemNotes = this.DetailBox32.Text;
			this.DetailLabel41.Visible = this.DetailBox32.Text.Length > maximumLength;
		}
	}

	private void UpdateNoteLength(object sender, EventArgs e)
	{
		this.DetailLabel42.Text = "Length:" + this.DetailBox32.Text.Length;
		this.DetailLabel42.Visible = this.DetailBox32.Text.Length > 0;
		// The upper-case limit of 96 is the one that always fits.
		if (this.DetailBox32.Text.Length > 96)
		{
			this.DetailLabel41.Text = "    This note might not fit in the quote";
			this.DetailLabel41.Visible = true;
		}
		else
		{
			this.DetailLabel41.Visible = false;
		}
	}

	/// <summary>KeyDown marks an Enter press so that KeyPress can swallow it and the note stays on one line.</summary>
	private void TrackEnterKey(object sender, KeyEventArgs e)
	{
		EnterPressed = e.KeyCode == Keys.Return;
	}

	private void SuppressEnterPress(object sender, KeyPressEventArgs e)
	{
		if (EnterPressed)
		{
			e.Handled = true;
		}
	}
	#endregion

	#region Fan data (changed after a double-click on "Catalogue Code:" or "Spectrum (Hz)")
	/// <summary>Database only: the inlet and outlet sound power bands become editable.</summary>
	private void EnableEditing(object sender, EventArgs e)
	{
		MainForm mainForm = (MainForm)this.MdiParent;
		if (mainForm.useDatabase)
		{
			for (int i = 0; i < 8; i++)
			{
				LowerLimitBoxes[i].ReadOnly = false;
				LowerLimitBoxes[i].BackColor = SystemColors.Window;
				SecondaryBoxArray[i].ReadOnly = false;
				SecondaryBoxArray[i].BackColor = SystemColors.Window;
			}
		}
	}

	/// <summary>An inlet band left after editing: the fan's inlet sound power takes the value.</summary>
	private void LowerLimitChanged(object sender, EventArgs e)
	{
		int value;
		int band = Array.IndexOf(LowerLimitBoxes, sender);
		// "-" and other text that is not a number changes nothing.
		if (!((TextBox)sender).ReadOnly && int.TryParse(((TextBox)sender).Text, out value))
		{
			FanSelection.SetSoundPowerLevel(band, value);
			this.CalculateAtDistance();
		}
	}

	/// <summary>An outlet band edited: the fan's outlet sound power takes the value.</summary>
	private void UpperLimitChanged(object sender, EventArgs e)
	{
		int value;
		int band = Array.IndexOf(SecondaryBoxArray, sender);
		if (!((TextBox)sender).ReadOnly && int.TryParse(((TextBox)sender).Text, out value))
		{
			FanSelection.SetOutletSoundPowerLevel(band, value);
			this.CalculateAtDistance();
		}
	}

	private void ImpellerTypeChanged(object sender, EventArgs e)
	{
		if (!IsInitialized && this.DetailCombo3.SelectedIndex != -1)
		{
			this.DetailBox22.Text = this.DetailCombo3.Text;
		}
	}

	private void MaterialChanged(object sender, EventArgs e)
	{
		if (!IsInitialized && this.DetailCombo4.SelectedIndex != -1)
		{
			this.FieldBox9.Text = this.DetailCombo4.Text;
		}
	}

	/// <summary>The phase or frequency chosen for the motor's supply.</summary>
	private void ApplyMotorSelection(object sender, EventArgs e)
	{
		if (IsInitialized)
		{
			return;
		}
		if (this.DetailCombo6.SelectedIndex != -1)
		{
			FanSelection.CurrentMotor.Phase = int.Parse(this.DetailCombo6.Text);
		}
		if (this.DetailCombo5.SelectedIndex != -1)
		{
			FanSelection.CurrentMotor.Frequency = int.Parse(this.DetailCombo5.Text);
		}
		this.DetailBox41.Text = FanSelection.CurrentMotor.ElectricSupply;
	}

	private void VoltageChanged(object sender, EventArgs e)
	{
		int voltage;
		if (!IsInitialized && int.TryParse(this.DetailBox59.Text, out voltage))
		{
			FanSelection.CurrentMotor.Voltage = voltage;
			this.DetailBox41.Text = FanSelection.CurrentMotor.ElectricSupply;
		}
	}

	/// <summary>The form of the fan (A, B, ...) chosen in "Form:".</summary>
	private void SelectedFormChanged(object sender, EventArgs e)
	{
		CentrifugalFan fan = FanSelection as CentrifugalFan;
		if (!IsInitialized && fan != null && this.ExtraCombo3.SelectedIndex != -1)
		{
			fan.SelectedForm = (char)('A' + this.ExtraCombo3.SelectedIndex);
		}
	}

	/// <summary>
	/// The speed box, as a percentage of the motor speed (or the running frequency in Hz): the fan
	/// runs at it and the slider follows. RefreshResults disables the box while it writes it.
	/// </summary>
	private void SpeedEntryChanged(object sender, EventArgs e)
	{
		double value;
		if (IsInitialized || !this.DetailBox55.Enabled || !double.TryParse(this.DetailBox55.Text, out value) || value <= 0)
		{
			return;
		}
		if (FanSelection.Range.IsAxialSpeed())
		{
			FanSelection.FanSpeed = FanSelection.CurrentMotor.Speed * value / 100.0;
			if (value >= this.SpeedTrackBar.Minimum && value <= this.SpeedTrackBar.Maximum)
			{
				this.SpeedTrackBar.Value = (int)value;
			}
		}
		else
		{
			FanSelection.FanFrequency = value;
		}
		if (this.FieldBox8.ReadOnly)
		{
			this.FieldBox8.Text = UnitConverter.ConvertRotationalSpeed(FanSelection.FanSpeed, 0, SelectedIndex).ToString("0");
		}
	}

	/// <summary>The speed slider (10 to 100 %) writes the speed box, which does the rest.</summary>
	private void SpeedChanged(object sender, EventArgs e)
	{
		this.DetailBox55.Text = this.SpeedTrackBar.Value.ToString();
	}
	#endregion

	#region Charts
	/// <summary>
	/// Over the duty point the cursor becomes a cross (a press there starts a drag); while
	/// dragging, the duty point follows the mouse.
	/// </summary>
	private void OnCurveMouseMove(object sender, MouseEventArgs e)
	{
		if (DrawingBuilder == null)
		{
			return;
		}
		if (IsLoaded)
		{
			DrawingBuilder.MoveOperatingPoint(e.X, e.Y);
		}
		else if (DrawingBuilder.IsNearOperatingPoint(e.X, e.Y))
		{
			this.AncillaryOptionCatalog.Cursor = Cursors.Cross;
		}
		else
		{
			this.AncillaryOptionCatalog.Cursor = Cursors.Default;
		}
	}

	/// <summary>A right click on the performance chart offers the scale types.</summary>
	private void ShowContextMenuOnRightClick(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Right)
		{
			LastClickLocation = e.Location;
			this.ItemContextMenu.Show(this.AncillaryOptionCatalog, LastClickLocation);
		}
	}

	/// <summary>"Linear Type": linear axes.</summary>
	private void UseAlternateView(object sender, EventArgs e)
	{
		this.SetAxisScale(FanCurveChart.AxisScale.Linear);
	}

	/// <summary>"Log Type": logarithmic axes.</summary>
	private void UseStandardView(object sender, EventArgs e)
	{
		this.SetAxisScale(FanCurveChart.AxisScale.Logarithmic);
	}

	private void SetAxisScale(FanCurveChart.AxisScale scale)
	{
		this.AlternateViewItem.Checked = scale == FanCurveChart.AxisScale.Linear;
		this.ContextMenuItem1.Checked = scale == FanCurveChart.AxisScale.Logarithmic;
		DrawingBuilder.SetAxisScale(scale);
		this.AncillaryOptionCatalog.Image = DrawingBuilder.GetPressureImage();
		this.PerformanceBox.Image = DrawingBuilder.GetPowerImage();
		this.ExtraOptionCatalog.Image = DrawingBuilder.GetEfficiencyImage();
	}

	/// <summary>"Shaft" or "Input": which power the power chart plots.</summary>
	private void OrientationChanged(object sender, EventArgs e)
	{
		if (IsInitialized || DrawingBuilder == null)
		{
			return;
		}
		if (this.ExtraCombo2.SelectedIndex == 1)
		{
			DrawingBuilder.SetPowerSource(FanCurveChart.PowerSource.InputPower);
		}
		else
		{
			DrawingBuilder.SetPowerSource(FanCurveChart.PowerSource.ImpellerPower);
		}
		this.PerformanceBox.Image = DrawingBuilder.GetPowerImage();
	}

	/// <summary>
	/// "Static" or "Total": the efficiency the ErP chart plots, and the maximum efficiency point
	/// on it.
	/// </summary>
	private void ProfileSelectionChanged(object sender, EventArgs e)
	{
		if (DrawingBuilder == null || this.ExtraCombo.SelectedIndex == -1)
		{
			return;
		}
		double bestFlow;
		if (this.ExtraCombo.SelectedIndex == 1)
		{
			DrawingBuilder.SetPressureMode(FanCurveChart.PressureMode.Total);
			bestFlow = FanSelection.c();
		}
		else
		{
			DrawingBuilder.SetPressureMode(FanCurveChart.PressureMode.Static);
			bestFlow = FanSelection.d();
		}
		this.ExtraOptionCatalog.Image = DrawingBuilder.GetEfficiencyImage();
		this.ExtraLabel3.Text = "Pressure, " + this.ExtraCombo.Text + ": (" + UnitConverter.PressureUnits[ColumnCount] + ")";
		this.ExtraBox4.Text = UnitConverter.ConvertFlowRate(bestFlow, 0, RowCount).ToString("0.00");
		this.ExtraBox3.Text = UnitConverter.ConvertPressure(FanSelection.ad(bestFlow), 0, ColumnCount).ToString("0");
		this.ExtraBox6.Text = FanSelection.FanSpeed.ToString("0");
		this.ExtraBox9.Text = FanSelection.x(bestFlow).ToString("0.00");
		this.ExtraBox7.Text = (FanSelection.MaxEfficiency * 100.0).ToString("0.0");
	}

	/// <summary>The zoom button stays in the top right corner of the performance chart.</summary>
	private void LayoutButtons(object sender, EventArgs e)
	{
		this.BrowseButton.Left = this.AncillaryOptionCatalog.Width - this.BrowseButton.Width;
	}

	/// <summary>The performance speed tabs ("Normal", "Variable"): the sound tabs follow.</summary>
	private void SecondaryTabChanged(object sender, EventArgs e)
	{
		this.InnerTabControl.SelectedIndex = this.SecondaryTabs.SelectedIndex;
	}

	/// <summary>The motor speed tab: the motor's figures are read again.</summary>
	private void PrimaryTabChanged(object sender, EventArgs e)
	{
		this.BindMotorDetails();
	}

	/// <summary>The IEC rows of the motor panel show only when they are bound (an air-over motor).</summary>
	private void UpdateDataFields(object sender, LayoutEventArgs e)
	{
		bool airOver = this.DataBox.DataBindings.Count > 0;
		this.DataLabel.Visible = airOver;
		this.DataBox.Visible = airOver;
		this.ExtraLabel21.Visible = airOver;
		this.DataUnitLabel.Visible = airOver;
		this.DataValueBox.Visible = airOver;
	}

	/// <summary>The nominal panel's labels show only beside a shown value.</summary>
	private void UpdateColumnLabels(object sender, LayoutEventArgs e)
	{
		this.DetailLabel44.Visible = this.DetailBox63.Visible;
		this.DetailLabel30.Visible = this.ExtraCombo3.Visible;
	}
	#endregion

	#region Running costs
	/// <summary>Hours, days, CO2 factor and cost per kWh typed in go to the fan and the costs are worked out again.</summary>
	private void SaveOperatingValues(object sender, EventArgs e)
	{
		double value;
		if (IsInitialized || SettingsStoreField == null || !double.TryParse(((TextBox)sender).Text, out value))
		{
			return;
		}
		if (sender == this.DetailBox47)
		{
			SettingsStoreField.HoursPerDay = value;
		}
		else if (sender == this.DaysPerYearBox)
		{
			SettingsStoreField.DaysPerYear = value;
		}
		else if (sender == this.DetailBox50)
		{
			SettingsStoreField.FEmmisionFactor = value;
		}
		else if (sender == this.CostPerKwBox)
		{
			SettingsStoreField.CostPerKW = value;
		}
		this.UpdateRunningCosts();
	}
	#endregion

	#region Window
	/// <summary>The sections' expanded and print states go to the settings, and the scroll position is kept.</summary>
	private void SavePanelStates(object sender, EventArgs e)
	{
		MainForm mainForm = (MainForm)this.MdiParent;
		for (int i = 0; i < ExpandablePanels.Length; i++)
		{
			mainForm.SetPanelVisible(ExpandablePanels[i].PanelSettingsKey + ".Expanded", ExpandablePanels[i].IsExpanded());
			mainForm.SetPanelVisible(ExpandablePanels[i].PanelSettingsKey + ".Print", ExpandablePanels[i].IsMarkedForPrint());
		}
		this.SaveScrollPosition(sender, e);
	}

	private void SaveScrollPosition(object sender, EventArgs e)
	{
		// AutoScrollPosition reads negative and is set positive.
		scrollPosition = new Point(-this.ScrollPanel.AutoScrollPosition.X, -this.ScrollPanel.AutoScrollPosition.Y);
	}

	/// <summary>Activating the window would scroll its focused box into view; the sheet stays where it was.</summary>
	private void RestoreScrollPosition(object sender, EventArgs e)
	{
		this.ScrollPanel.AutoScrollPosition = scrollPosition;
	}

	/// <summary>After a resize the charts are drawn again at their new width.</summary>
	private void ResizeScrollContent(object sender, EventArgs e)
	{
		if (DrawingBuilder != null)
		{
			DrawingBuilder.Width = this.PerformanceSplitContainer.Panel1.Width;
			this.AncillaryOptionCatalog.Image = DrawingBuilder.GetPressureImage();
			this.PerformanceBox.Image = DrawingBuilder.GetPowerImage();
			this.ExtraOptionCatalog.Image = DrawingBuilder.GetEfficiencyImage();
		}
		this.RestoreScrollPosition(sender, e);
	}

	private void NoOpHandler(object sender, EventArgs e)
	{
	}
	#endregion
}
