/*
 * Drives the fan specification form's display: it fills proforma and ancillary pickers, shows
 * calculated fan, motor, sound and running-cost figures, and answers button, curve and text-change
 * events. Most values are read from SettingsStoreField and FanSelection and converted from unit
 * index 0 into the display units chosen by RowCount (flow) and ColumnCount (pressure).
 * OnOperatingPointChanged converts user entries back to unit index 0 before the curve is
 * recalculated. RefreshResults redraws both curve images and rewrites every result box, so it runs
 * after any change to the operating point or selection. OnChangeFanDataClick and SetReadOnlyMode
 * switch the form between editable combos and read-only display boxes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

public partial class FanSpecForm : Form
{
	/// <summary>
	/// Fills DetailCombo2 with the proforma sheets this line may be assigned to. The line's own
	/// sheet is always listed, other sheets only while unsubmitted. IsLoading is held true while
	/// the combo and boxes are reset.
	/// </summary>
	public void LoadProformaSelection()
	{
		ProformaJobSheet chart_project_sheet;
		ProformaJobSheet item = null;
		chart_project_sheet = null;
		// The proforma panel is shown only when the parent part's Status is 1; it is still filled
		// either way.
		this.ConnectionPanel.Visible = ((FanSelectionLine)Tag).ParentPart.Status == 1;
		((FanSelectionLine)Tag).RaiseOnNew = false;
		this.DetailCombo2.Items.Clear();
		this.DetailCombo2.Text = "";
		this.DetailBox57.Text = "";
		this.ExtraBox24.Text = "";
		this.DetailBox58.Text = "";
		this.DetailBox57.ReadOnly = true;
		this.ExtraBox24.ReadOnly = true;
		this.DetailCombo2.Enabled = true;
		this.DetailBox58.ReadOnly = false;
		this.ConnectionPanel.Enabled = true;
		IsLoading = true;
		if (((FanSelectionLine)Tag).ParentPart.ParentQuote.ProformaJobs != null)
		{
			int num = 0;
			while (num < ((FanSelectionLine)Tag).ParentPart.ParentQuote.ProformaJobs.Count)
			{
				item = (((FanSelectionLine)Tag).ParentPart.ParentQuote.ProformaJobs[num] as ProformaJobSheet);
				// The line's current sheet is kept even if already submitted, so it can still be
				// shown as the selection.
				if (((FanSelectionLine)Tag).PJSheetID == item.PjsID)
				{
					chart_project_sheet = item;
					this.DetailCombo2.Items.Add(item);
				}
				else if (((FanSelectionLine)Tag).PJSheetID != item.PjsID && item.IsSubmitted == 0)
				{
					this.DetailCombo2.Items.Add(item);
				}
				num++;
			}
			// Own sheet still open: the blank and "Add to next proforma" choices go at positions 0
			// and 1, ahead of the sheets, and the own sheet stays selected.
			if (chart_project_sheet != null && chart_project_sheet.IsSubmitted == 0)
			{
				this.DetailCombo2.Items.Insert(0, string.Empty);
				this.DetailCombo2.Items.Insert(1, "Add to next proforma");
				this.DetailCombo2.SelectedItem = chart_project_sheet;
				this.DetailBox57.Text = chart_project_sheet.OrderNumber;
				this.ExtraBox24.Text = chart_project_sheet.JobNo;
			}
			else if (chart_project_sheet != null && chart_project_sheet.IsSubmitted != 0)
			{
				this.DetailCombo2.SelectedItem = chart_project_sheet;
				this.DetailBox57.Text = chart_project_sheet.OrderNumber;
				this.ExtraBox24.Text = chart_project_sheet.JobNo;
				this.DetailBox57.ReadOnly = true;
				this.DetailCombo2.Enabled = false;
				this.DetailBox58.ReadOnly = true;
				this.ExtraBox24.ReadOnly = true;
				Color backColor = SystemColors.ControlLight;
				this.ConnectionPanel.BackColor = backColor;
				Color foreColor = SystemColors.WindowText;
				this.ConnectionPanel.ForeColor = foreColor;
			}
			else if (chart_project_sheet == null)
			{
				this.DetailCombo2.Items.Insert(0, string.Empty);
				this.DetailCombo2.Items.Insert(1, "Add to next proforma");
			}
		}
		else
		{
			this.DetailCombo2.Items.Add(string.Empty);
			this.DetailCombo2.Items.Add("Add to next proforma");
		}
		// The comment box writes PJSheetComment on every keystroke (OnPropertyChanged) rather than
		// on leaving the box.
		this.DetailBox58.DataBindings.Add(new Binding("Text", Tag, "PJSheetComment", false, DataSourceUpdateMode.OnPropertyChanged));
		IsLoading = false;
	}

	/// <summary>
	/// Writes the target airflow and pressure into the input boxes' default text, in display units.
	/// When lb is true, the increased-air criteria are used instead of the normal ones.
	/// </summary>
	private void UpdateAirflowPressure(bool lb)
	{
		double num = SettingsStoreField.Criteria.Airflow;
		double num2 = SettingsStoreField.Criteria.Pressure;
		if (lb)
		{
			num = SettingsStoreField.Criteria.IncreasedAir;
			num2 = SettingsStoreField.Criteria.IncreasedPressure;
		}
		// Flow is converted from unit 0 into unit RowCount. Unit 3 is shown with no decimals and
		// every other unit with two, so 1.234 shows as "1.23" unless RowCount is 3.
		num = UnitConverter.ConvertFlowRate(num, 0, RowCount);
		if (RowCount == 3)
		{
			double num3 = num;
			this.DetailsPanel.DefaultText = num3.ToString("0");
		}
		else
		{
			double num3 = num;
			this.DetailsPanel.DefaultText = num3.ToString("0.00");
		}
		// Pressure uses the reverse rule: unit 0 gets no decimals and any other unit gets two.
		if (ColumnCount == 0)
		{
			double num3 = UnitConverter.ConvertPressure(num2, 0, ColumnCount);
			this.PrimaryRecord.DefaultText = num3.ToString("0");
		}
		else
		{
			double num3 = UnitConverter.ConvertPressure(num2, 0, ColumnCount);
			this.PrimaryRecord.DefaultText = num3.ToString("0.00");
		}
		double num4;
		if (ColumnCount == 0)
		{
			double num3 = UnitConverter.ConvertPressure(SettingsStoreField.f(lb), 0, ColumnCount);
			this.DetailBox33.Text = num3.ToString("0");
		}
		else
		{
			double num3 = UnitConverter.ConvertPressure(SettingsStoreField.f(lb), 0, ColumnCount);
			this.DetailBox33.Text = num3.ToString("0.00");
		}
		// This value is shown unconverted with two decimals, unlike the pressure above it.
		num4 = SettingsStoreField.t();
		this.ExtraBox2.Text = num4.ToString("0.00");
	}

	/// <summary>
	/// Recomputes the selection and repaints every result field. It redraws the power and pressure
	/// curves, runs the power calculation at ActualPressure, commits GroupBox2's bindings and calls
	/// CalculateAtDistance through OnRefreshRequested before any box is written.
	/// </summary>
	private void RefreshResults()
	{
		int num;
		Color backColor;
		Color backColor2;
		double num5;
		CentrifugalFan centrifugalFan = null;
		this.PerformanceBox.Image = DrawingBuilder.GetPowerImage();
		this.AncillaryOptionCatalog.Image = DrawingBuilder.GetPressureImage();
		FanSelection.RunPower(SettingsStoreField.ActualPressure);
		((MainForm)MdiParent).ReadBindings(GroupBox2);
		this.OnRefreshRequested(this, new EventArgs());
		// For axial-pitch ranges the model is read as a CentrifugalFan to show its Pitch. Any
		// other range leaves FieldBox3 unchanged.
		if (FanSelection.Range.IsAxialPitch())
		{
			centrifugalFan = (SettingsStoreField.Model as CentrifugalFan);
			int pulleyDiameter = centrifugalFan.Pitch;
			this.FieldBox3.Text = pulleyDiameter.ToString();
		}
		// Non-positive results show "-". The "0.0%" format multiplies by 100, so 0.654 displays as
		// "65.4%".
		if (SettingsStoreField.z() <= 0.0)
		{
			this.FieldBox6.Text = "-";
		}
		else
		{
			double num2 = SettingsStoreField.z();
			this.FieldBox6.Text = num2.ToString("0.0%");
		}
		if (SettingsStoreField.ab() <= 0.0)
		{
			this.FieldBox1.Text = "-";
		}
		else
		{
			double num2 = SettingsStoreField.ab();
			this.FieldBox1.Text = num2.ToString("0.0%");
		}
		// Speed is written here only while FieldBox8 is read-only. In edit mode it is data-bound
		// to FanSpeed by OnChangeFanDataClick instead.
		if (this.FieldBox8.ReadOnly)
		{
			double num3 = UnitConverter.ConvertRotationalSpeed(FanSelection.FanSpeed, 0, SelectedIndex);
			this.FieldBox8.Text = num3.ToString("0");
		}
		// With zero actual airflow "-" is shown, and Model.x is not called at all.
		if (SettingsStoreField.ActualAirflow != 0.0)
		{
			double num3 = SettingsStoreField.Model.x(SettingsStoreField.ActualAirflow);
			this.ExtraBox12.Text = num3.ToString("0.00");
		}
		else
		{
			this.ExtraBox12.Text = "-";
		}
		double peakInputPower = SettingsStoreField.Model.PeakInputPower;
		this.ExtraBox13.Text = peakInputPower.ToString("0.00");
		double airDensity = FanSelection.AirDensity;
		this.DetailBox34.Text = airDensity.ToString("0.000");
		double outletVelocity = SettingsStoreField.OutletVelocity;
		this.DetailBox56.Text = outletVelocity.ToString("0.00");
		double num6 = UnitConverter.ConvertFlowRate(SettingsStoreField.ActualAirflow, 0, RowCount);
		if (RowCount == 3)
		{
			double num3 = num6;
			this.DetailBox35.Text = num3.ToString("0");
		}
		else
		{
			double num3 = num6;
			this.DetailBox35.Text = num3.ToString("0.00");
		}
		if (ColumnCount == 0)
		{
			double num3 = UnitConverter.ConvertPressure(SettingsStoreField.ActualPressure, 0, ColumnCount);
			this.DetailBox37.Text = num3.ToString("0");
		}
		else
		{
			double num3 = UnitConverter.ConvertPressure(SettingsStoreField.ActualPressure, 0, ColumnCount);
			this.DetailBox37.Text = num3.ToString("0.00");
		}
		// When u() is zero, the extra pressure and outlet velocity rows are hidden and the group
		// shrinks to 63 pixels. Otherwise it grows to 100 to show them.
		if (SettingsStoreField.u() == 0.0)
		{
			this.DetailLabel19.Visible = false;
			this.DetailBox36.Visible = false;
			this.DetailLabel50.Visible = false;
			this.DetailBox56.Visible = false;
			this.DetailsGroup.Height = 63;
		}
		else
		{
			this.DetailLabel19.Visible = true;
			this.DetailBox36.Visible = true;
			if (ColumnCount == 0)
			{
				double num3 = UnitConverter.ConvertPressure(SettingsStoreField.acv(), 0, ColumnCount);
				this.DetailBox36.Text = num3.ToString("0");
			}
			else
			{
				double num3 = UnitConverter.ConvertPressure(SettingsStoreField.acv(), 0, ColumnCount);
				this.DetailBox36.Text = num3.ToString("0.00");
			}
			this.DetailLabel50.Visible = true;
			this.DetailBox56.Visible = true;
			this.DetailsGroup.Height = 100;
		}
		// Fills the three eight-entry rows of band values. A band whose value is zero or negative
		// shows "-".
		for (num = 0; num < 8; num++)
		{
			if (FanSelection.GetSoundPowerLevel(num) > 0)
			{
				int kWFrame = FanSelection.GetSoundPowerLevel(num);
				this.LowerLimitBoxes[num].Text = kWFrame.ToString();
			}
			else
			{
				this.LowerLimitBoxes[num].Text = "-";
			}
			if (FanSelection.aa(num) > 0)
			{
				int kWFrame = FanSelection.aa(num);
				this.SecondaryBoxArray[num].Text = kWFrame.ToString();
			}
			else
			{
				this.SecondaryBoxArray[num].Text = "-";
			}
			if (FanSelection[num] > 0)
			{
				int kWFrame = FanSelection[num];
				this.TertiaryBoxArray[num].Text = kWFrame.ToString();
			}
			else
			{
				this.TertiaryBoxArray[num].Text = "-";
			}
		}
		this.ExtraLabel16.Visible = true;
		this.ExtraLabel16.Text = FanSelection.eval_i();
		// A fitted silencer appends "+" and its model to the caption. The "+" test below then
		// highlights that caption.
		if (FanSelection.SilencerInlet != null)
		{
			this.DetailBox1.Text = "Inlet(dB) +" + FanSelection.SilencerInlet.Range.Model;
		}
		else
		{
			this.DetailBox1.Text = "Inlet (dB)";
		}
		if (FanSelection.SilencerOutlet != null)
		{
			this.DetailBox11.Text = "Outlet(dB) +" + FanSelection.SilencerOutlet.Range.Model;
		}
		else
		{
			this.DetailBox11.Text = "Outlet (dB)";
		}
		if (this.DetailBox1.Text.Contains("+"))
		{
			backColor = SystemColors.ButtonHighlight;
		}
		else
		{
			backColor = SystemColors.Control;
		}
		this.DetailBox1.BackColor = backColor;
		if (this.DetailBox11.Text.Contains("+"))
		{
			backColor2 = SystemColors.ButtonHighlight;
		}
		else
		{
			backColor2 = SystemColors.Control;
		}
		this.DetailBox11.BackColor = backColor2;
		// DetailBox55 is disabled while its text is rewritten and enabled again at the end.
		this.DetailBox55.Enabled = false;
		if (FanSelection.Range.IsAxialSpeed())
		{
			if (FanSelection.bb())
			{
				this.DetailBox55.Text = FanSelection.SpeedLabel;
			}
			else
			{
				// Shows fan speed as a percentage of motor speed; for example 1440 against a 2880
				// motor gives 50. Multiplying by 1.0 keeps the division in floating point. The
				// result is written with no fixed format.
				num5 = FanSelection.FanSpeed / (FanSelection.CurrentMotor.Speed * 1.0) * 100.0;
				this.DetailBox55.Text = num5.ToString();
			}
		}
		else
		{
			// Ranges that are not axial-speed show the fan frequency instead of a percentage.
			double fanFrequency = FanSelection.FanFrequency;
			this.DetailBox55.Text = fanFrequency.ToString();
		}
		this.DetailBox55.Enabled = true;
	}

	/// <summary>
	/// Rebinds the motor panel to FanSelection.CurrentMotor. GroupBox2's pending edits are
	/// committed and DataFlowPanel's old bindings are cleared first, because the same boxes are
	/// bound again below. Nothing is done when FanSelection is null.
	/// </summary>
	private void BindMotorDetails()
	{
		MainForm mdiParentReference = (MainForm)MdiParent;
		if (FanSelection == null)
		{
			return;
		}
		mdiParentReference.ReadBindings(GroupBox2);
		mdiParentReference.ClearDataBindings(DataFlowPanel);
		this.DetailBox41.Text = FanSelection.CurrentMotor.ElectricSupply;
		double num = SettingsStoreField.ac();
		// A value of zero or less shows "-". Otherwise the number gets one decimal and a literal
		// "%", since it is not scaled like the "0.0%" format.
		if (num <= 0.0)
		{
			DetailBox60.Text = "-";
		}
		else
		{
			double num2 = num;
			DetailBox60.Text = num2.ToString("0.0") + "%";
		}
		this.DetailBox42.DataBindings.Add(new Binding("Text", FanSelection.CurrentMotor.Type, "Description"));
		this.DetailBox38.DataBindings.Add(new Binding("Text", FanSelection.CurrentMotor, "PoleSpeed"));
		this.DetailBox40.DataBindings.Add(new Binding("Text", FanSelection.CurrentMotor, "Frame"));
		// Air-over-motor figures are used only when outlet velocity exceeds the motor's
		// AirOverMinVelocity and the motor has a positive AirOverPower. In that case the standard
		// power and full-load current are bound to DataBox and DataValueBox as a second set.
		if (SettingsStoreField.OutletVelocity > FanSelection.CurrentMotor.AirOverMinVelocity && FanSelection.CurrentMotor.AirOverPower > 0.0)
		{
			this.DetailLabel5.Text = "Current \nFL AOM/Start: (A)";
			this.MotorPowerLabel.Text = "AOM Power: (" + FanSelection.CurrentMotor.FrameTypeUnit + ")";
			mdiParentReference.AddBinding(this.DetailBox43, "Text", FanSelection.CurrentMotor, "AirOverPowerDisplay");
			mdiParentReference.AddBinding(this.DetailBox39, "Text", FanSelection.CurrentMotor, "FullLoadCurrentAO");
			mdiParentReference.AddBinding(this.DetailBox44, "Text", FanSelection.CurrentMotor, "StartCurrentDOL");
			mdiParentReference.AddBinding(DataBox, "Text", FanSelection.CurrentMotor, "PowerDisplay");
			mdiParentReference.AddBinding(DataValueBox, "Text", FanSelection.CurrentMotor, "FullLoadCurrent");
		}
		else
		{
			this.MotorPowerLabel.Text = "Power: (" + FanSelection.CurrentMotor.FrameTypeUnit + ")";
			this.DetailLabel5.Text = "Current \nFL/Start: (A)";
			mdiParentReference.AddBinding(this.DetailBox43, "Text", FanSelection.CurrentMotor, "PowerDisplay");
			mdiParentReference.AddBinding(this.DetailBox39, "Text", FanSelection.CurrentMotor, "FullLoadCurrent");
			mdiParentReference.AddBinding(this.DetailBox44, "Text", FanSelection.CurrentMotor, "StartCurrentDOL");
		}
		// Layout is redone after the bindings change so the panel reflects the new label texts.
		DataFlowPanel.PerformLayout();
		// For multi-stage ranges, the "x N" suffix marks the figures as per stage. For example, 2
		// stages give "x 2" and the title "Impeller Power (per stage)". ExtraLabel21 repeats the
		// suffix only while DataLabel is visible.
		if (FanSelection.Range.NumberOfStages > 1)
		{
			int numberOfStages = FanSelection.Range.NumberOfStages;
			DetailLabel34.Text = "x " + numberOfStages.ToString();
			if (DataLabel.Visible)
			{
				ExtraLabel21.Text = DetailLabel34.Text;
			}
			else
			{
				ExtraLabel21.Text = "";
			}
			GroupBox2.Text = "Impeller Power (per stage)";
		}
		else
		{
			DetailLabel34.Text = "";
			ExtraLabel21.Text = "";
			GroupBox2.Text = "Impeller Power";
		}
	}

	/// <summary>
	/// Rebuilds the ancillary rows from SettingsStoreField.Ancillaries. Row i shows ancillary i,
	/// and the row right after the last ancillary becomes a blank row whose AncillaryDateCombo1
	/// offers the unused fan categories. IsInitialized stays true for the whole rebuild.
	/// </summary>
	private void LoadAncillaries(AncillaryCatalog alternativesfortheproject)
	{
		AncillaryItem ancillaryItem = null;
		IsInitialized = true;
		AncillaryDateCombo1.Items.Clear();
		// Pseudo-category appended to the category picker at the end of the method, as its "( Add
		// New Category )" entry.
		AncillaryCategory newCategory = new AncillaryCategory(AncillaryCategory.CategoryGroup.Fan, "NewCategory")
		{
			Description = "( Add New Category )"
		};
		// Sorted fan categories; each category already used by a row is removed, so the picker
		// offers only unused ones.
		ArrayList arrayList = new ArrayList(alternativesfortheproject.GetCategories(AncillaryCategory.CategoryGroup.Fan));
		arrayList.Sort();
		MainForm mdiParentReference = (MainForm)MdiParent;
		AddAncillaryButton.Visible = true;
		int num2 = 0;
		// Tracks the content height for the scroll panel; each filled row moves it to that row's
		// top plus two row heights.
		int num3 = AncillaryPanel.PanelHeight;
		int num4 = 0;
		// First pass hides, enables and empties every row, so rows left over from an earlier,
		// longer list do not stay on screen.
		while (num4 < AncillaryCheckBoxes.Length)
		{
			AncillaryCheckBoxes[num4].Visible = false;
			AncillaryComboBoxes[num4].Visible = false;
			AncillaryQuantityBoxes[num4].Visible = false;
			AncillaryPriceBoxes[num4].Visible = false;
			AncillaryLabels[num4].Visible = false;
			AncillaryPriceLabels[num4].Visible = false;
			AncillaryRemoveButtons[num4].Visible = false;
			AncillaryDateCombos[num4].Visible = false;
			AncillaryCheckBoxes[num4].Enabled = true;
			AncillaryQuantityBoxes[num4].Enabled = true;
			AncillaryPriceLabels[num4].Enabled = true;
			AncillaryPriceBoxes[num4].Enabled = true;
			AncillaryComboBoxes[num4].Enabled = true;
			AncillaryRemoveButtons[num4].Enabled = true;
			AncillaryComboBoxes[num4].Items.Clear();
			num4++;
		}
		AncillaryDateCombo1.Visible = false;
		int num5 = 0;
		while (num5 < AncillaryCheckBoxes.Length)
		{
			// Rows up to and including index Count are shown. With 3 ancillaries, rows 0 to 2 hold
			// them and row 3 is the blank add row.
			if (num5 <= SettingsStoreField.Ancillaries.Count)
			{
				AncillaryCheckBoxes[num5].Visible = true;
				AncillaryComboBoxes[num5].Visible = true;
				AncillaryQuantityBoxes[num5].Visible = true;
				AncillaryPriceBoxes[num5].Visible = true;
				AncillaryLabels[num5].Visible = true;
				AncillaryPriceLabels[num5].Text = mdiParentReference.Project.OutputCurrencySymbol;
				AncillaryPriceLabels[num5].Visible = true;
				// Remove buttons appear only when the form holds a FanSelectionLine. The proforma
				// combo also needs the quote's fan Status to be 1 and the database to be in use.
				if (Tag.GetType() == typeof(FanSelectionLine))
				{
					AncillaryRemoveButtons[num5].Visible = true;
					if (((FanSelectionLine)Tag).ParentPart.ParentQuote.Fans.Status == 1 && ((MainForm)MdiParent).useDatabase)
					{
						AncillaryDateCombos[num5].Visible = true;
					}
					else
					{
						AncillaryDateCombos[num5].Visible = false;
					}
				}
				else if (Tag.GetType() == typeof(FanSelection))
				{
					AncillaryRemoveButtons[num5].Visible = false;
					AncillaryDateCombos[num5].Visible = false;
				}
				AncillaryComboBoxes[num5].Items.Clear();
				AncillaryComboBoxes[num5].Text = string.Empty;
				if (num5 < SettingsStoreField.Ancillaries.Count)
				{
					// num2 advances with num5 in this branch, so ancillary num2 always lands on
					// row num5.
					object obj = SettingsStoreField.Ancillaries[num2];
					num2++;
					AncillarySelection ancillary = obj as AncillarySelection;
					AncillaryCategory category = alternativesfortheproject.FindAncillaryCategory(ancillary.ParentRange.AncilCategory);
					// A category missing from the catalog is built from the ancillary's range. Its
					// Description falls back to the range description when no category description
					// exists.
					if (category == null)
					{
						category = new AncillaryCategory(AncillaryCategory.CategoryGroup.Fan, ancillary.ParentRange.AncilCategory)
						{
							Description = ancillary.ParentRange.CategoryDescription
						};
						if (string.IsNullOrEmpty(ancillary.ParentRange.CategoryDescription))
						{
							category.Description = ancillary.ParentRange.Description;
						}
					}
					// Every row but the last labels its checkbox with the category. Ampersands are
					// doubled so WinForms does not read them as mnemonics, and a bare code such as
					// "FILTER" becomes "Filter".
					if (num5 < AncillaryCheckBoxes.Length - 1)
					{
						if (!string.IsNullOrEmpty(category.Description))
						{
							AncillaryCheckBoxes[num5].Text = category.Description.Replace("&", "&&");
						}
						else if (!string.IsNullOrEmpty(category.CategoryCode))
						{
							AncillaryCheckBoxes[num5].Text = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(category.CategoryCode.ToLower());
						}
						AncillaryCheckBoxes[num5].Tag = category;
						arrayList.Remove(category);
					}
					else if (num5 == AncillaryCheckBoxes.Length - 1)
					{
						AncillaryDateCombo1.Visible = true;
						AncillaryDateCombo1.Tag = num5;
						AncillaryDateCombo1.Top = AncillaryCheckBoxes[num5].Top;
						AncillaryDateCombo1.Items.Clear();
						AncillaryDateCombo1.Items.AddRange(arrayList.ToArray());
						AncillaryDateCombo1.SelectedItem = category;
					}
					AncillaryComboBoxes[num5].Items.Clear();
					AncillaryComboBoxes[num5].Items.Add(ancillary);
					AncillaryComboBoxes[num5].Tag = ancillary;
					AncillaryComboBoxes[num5].SelectedItem = ancillary;
					AncillaryCheckBoxes[num5].Checked = ancillary.Selected;
					ArrayList arrayList2 = new ArrayList();
					ArrayList arrayList3 = new ArrayList();
					// The combo lists the current ancillary first, then other options for which
					// FindFanAncillary returns more than zero. A dashed separator follows, then
					// options returning zero.
					if (category.GetItems().Length > 0)
					{
						int num6 = 0;
						while (num6 < category.GetItems().Length)
						{
							AncillarySelection option = category.GetItems()[num6];
							if (option.AncillaryCode != null && !ancillary.AncillaryCode.Equals(option.AncillaryCode) && option.FindFanAncillary(SettingsStoreField.Model, ref ancillaryItem) > 0)
							{
								arrayList2.Add(option);
							}
							else if (option.AncillaryCode != null && option.FindFanAncillary(SettingsStoreField.Model, ref ancillaryItem) == 0)
							{
								arrayList3.Add(option);
							}
							num6++;
						}
					}
					int num7 = 0;
					while (num7 < arrayList2.Count)
					{
						AncillaryComboBoxes[num5].Items.Add(arrayList2[num7]);
						num7++;
					}
					AncillaryComboBoxes[num5].Items.Add("---------------");
					int num8 = 0;
					while (num8 < arrayList3.Count)
					{
						AncillaryComboBoxes[num5].Items.Add(arrayList3[num8]);
						num8++;
					}
					int quantity = ancillary.Quantity;
					AncillaryQuantityBoxes[num5].Text = quantity.ToString();
					AncillaryPriceLabels[num5].Text = mdiParentReference.Project.OutputCurrencySymbol;
					double price = ancillary.Price;
					AncillaryPriceBoxes[num5].Text = price.ToString("0");
					AncillaryRemoveButtons[num5].Tag = ancillary;
					AddAncillaryButton.Top = AncillaryCheckBoxes[num5].Top;
					// Hides the remove button on row 9 when it is the last ancillary.
					if (num5 == SettingsStoreField.Ancillaries.Count - 1 && num5 == 9)
					{
						AncillaryRemoveButtons[num5].Visible = false;
					}
					// Proforma assignment per ancillary, used only for a FanSelectionLine with the
					// database on. The assignment stays editable while the ancillary's sheet is
					// unsubmitted, or when it has no sheet and the quote's fan Status is 1.
					if (Tag.GetType() == typeof(FanSelectionLine) && mdiParentReference.useDatabase)
					{
						if ((ancillary.PJSheetID != 0 && !((FanSelectionLine)Tag).ParentPart.ParentQuote.IsProformaSubmitted(ancillary.PJSheetID)) || (((FanSelectionLine)Tag).ParentPart.ParentQuote.Fans.Status == 1 && ancillary.PJSheetID == 0))
						{
							AncillaryDateCombos[num5].Items.Clear();
							AncillaryDateCombos[num5].Items.Add(string.Empty);
							AncillaryDateCombos[num5].Items.Add("Add to next proforma");
							AncillaryDateCombos[num5].Visible = true;
							AncillaryDateCombos[num5].Tag = ancillary;
							int num9 = 0;
							// As in LoadProformaSelection, the ancillary's own sheet is listed and
							// selected, and other sheets are listed only while unsubmitted.
							while (num9 < ((FanSelectionLine)Tag).ParentPart.ParentQuote.ProformaJobs.Count)
							{
								ProformaJobSheet sheet = ((FanSelectionLine)Tag).ParentPart.ParentQuote.ProformaJobs[num9] as ProformaJobSheet;
								if (ancillary.PJSheetID == sheet.PjsID)
								{
									AncillaryDateCombos[num5].Items.Add(sheet);
									AncillaryDateCombos[num5].SelectedItem = sheet;
								}
								else if (ancillary.PJSheetID != sheet.PjsID && sheet.IsSubmitted == 0)
								{
									AncillaryDateCombos[num5].Items.Add(sheet);
								}
								num9++;
							}
						}
						else if (ancillary.PJSheetID != 0 && ((FanSelectionLine)Tag).ParentPart.ParentQuote.IsProformaSubmitted(ancillary.PJSheetID))
						{
							AncillaryDateCombos[num5].Items.Clear();
							AncillaryDateCombos[num5].Tag = ancillary;
							AncillaryDateCombos[num5].Visible = true;
							AncillaryCheckBoxes[num5].Enabled = false;
							AncillaryQuantityBoxes[num5].Enabled = false;
							AncillaryPriceLabels[num5].Enabled = false;
							AncillaryPriceBoxes[num5].Enabled = false;
							AncillaryComboBoxes[num5].Enabled = false;
							AncillaryRemoveButtons[num5].Enabled = false;
							for (int i = 0; i < ((FanSelectionLine)Tag).ParentPart.ParentQuote.ProformaJobs.Count; i++)
							{
								ProformaJobSheet sheet2 = ((FanSelectionLine)Tag).ParentPart.ParentQuote.ProformaJobs[i] as ProformaJobSheet;
								if (ancillary.PJSheetID == sheet2.PjsID)
								{
									AncillaryDateCombos[num5].Items.Add(sheet2);
									AncillaryDateCombos[num5].SelectedItem = sheet2;
									break;
								}
							}
						}
					}
				}
				// Example: a row with Top 120 and Height 20 sets the content height to 160.
				num3 = AncillaryCheckBoxes[num5].Top + AncillaryCheckBoxes[num5].Height * 2;
				// The add button is hidden when the picker holds a single entry or when row 9 is
				// reached.
				if (AncillaryDateCombo1.Items.Count == 1 || num5 == 9)
				{
					AddAncillaryButton.Visible = false;
				}
				else
				{
					AddAncillaryButton.Visible = true;
				}
			}
			// The blank add row: the category picker sits on it with the unused categories, and
			// its value boxes are reset to empty or zero.
			if (num5 == SettingsStoreField.Ancillaries.Count)
			{
				AncillaryDateCombo1.Visible = true;
				AncillaryDateCombo1.Tag = num5;
				AncillaryDateCombo1.Top = AncillaryCheckBoxes[num5].Top;
				AncillaryDateCombo1.Items.Clear();
				AncillaryDateCombo1.Items.AddRange(arrayList.ToArray());
				AncillaryComboBoxes[num5].Text = "";
				AncillaryQuantityBoxes[num5].Text = "0";
				AncillaryPriceBoxes[num5].Text = "0";
				AncillaryCheckBoxes[num5].Checked = false;
				AncillaryRemoveButtons[num5].Visible = false;
				AncillaryDateCombos[num5].Visible = false;
				AddAncillaryButton.Top = AncillaryCheckBoxes[num5].Top;
				AncillaryPriceLabels[num5].Text = mdiParentReference.Project.OutputCurrencySymbol;
			}
			num5++;
		}
		// The panel is sized to the last filled row, or kept at PanelHeight when no row was
		// filled.
		AncillaryPanel.SetContentHeight(num3);
		// The pseudo-category always ends up last, after the real categories.
		if (!AncillaryDateCombo1.Items.Contains(newCategory))
		{
			AncillaryDateCombo1.Items.Insert(AncillaryDateCombo1.Items.Count, newCategory);
		}
		IsInitialized = false;
	}

	/// <summary>
	/// Running figures from motor power, hours per day and days per year. For example, power 2, 8
	/// hours, 250 days and factor 0.5 give 2000, shown as 2.0 after dividing by 1000. LinkBox3 then
	/// shows 2.0 × 0.272, which formats as "0.5".
	/// </summary>
	private void UpdateRunningCosts()
	{
		double outPutCost = FanSelection.CurrentMotor.Power * SettingsStoreField.HoursPerDay * SettingsStoreField.DaysPerYear * SettingsStoreField.FEmmisionFactor;
		double num = outPutCost / 1000.0;
		this.LinkBox2.Text = num.ToString("0.0");
		// The cost uses the same product with CostPerKW and is not divided by 1000. For example, 2
		// × 8 × 250 × 0.15 shows as "600.0".
		double outPutCost2 = FanSelection.CurrentMotor.Power * SettingsStoreField.HoursPerDay * SettingsStoreField.DaysPerYear * SettingsStoreField.CostPerKW;
		this.LinkBox1.Text = outPutCost2.ToString("0.0");
		double outPutCost3 = outPutCost / 1000.0 * 0.272;
		this.LinkBox3.Text = outPutCost3.ToString("0.0");
	}

	/// <summary>
	/// Walks the whole control tree under container. The ReadOnly flag is set only on TextBoxes
	/// that carry at least one data binding; unbound boxes keep their state. Children of every
	/// control are visited whether or not the control itself was changed.
	/// </summary>
	private void SetReadOnlyRecursive(Control container, bool status)
	{
		if (container == null)
		{
			return;
		}
		IEnumerator enumerator = container.Controls.GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				// An InvalidCastException on one child is swallowed, so the walk goes on with the
				// next sibling.
				try
				{
					Control control = (Control)enumerator.Current;
					if (control.DataBindings.Count > 0)
					{
						TextBox textBox = enumerator.Current as TextBox;
						if (textBox != null)
						{
							textBox.ReadOnly = status;
						}
					}
					SetReadOnlyRecursive(control, status);
				}
				catch (InvalidCastException)
				{
				}
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
	}

	/// <summary>
	/// Applies one case rule to DetailBox32 in priority order: IsBusy gives upper case, otherwise
	/// IsLongNote gives lower case, otherwise IsMediumNote gives title case. With none set, the
	/// text is left unchanged.
	/// </summary>
	private void ApplyTextCase()
	{
		global::System.Globalization.TextInfo textInfo = null;
		if (IsBusy)
		{
			this.DetailBox32.Text = this.DetailBox32.Text.ToUpper();
			return;
		}
		if (IsLongNote)
		{
			this.DetailBox32.Text = this.DetailBox32.Text.ToLower();
			return;
		}
		if (IsMediumNote)
		{
			global::System.Globalization.CultureInfo currentCulture = global::System.Threading.Thread.CurrentThread.CurrentCulture;
			textInfo = currentCulture.TextInfo;
			// The text is lowered first because ToTitleCase leaves all-uppercase words alone; "FAN
			// UNIT" thus becomes "Fan Unit".
			this.DetailBox32.Text = textInfo.ToTitleCase(this.DetailBox32.Text.ToLower());
		}
	}

	/// <summary>
	/// Reverses OnChangeFanDataClick's edit mode. Bound boxes in the three sections become
	/// read-only, and the edit combos give way to the display boxes. Only the first two band rows
	/// are locked; TertiaryBoxArray is left as it is.
	/// </summary>
	private void SetReadOnlyMode()
	{
		SetReadOnlyRecursive(TotalsSection, status: true);
		SetReadOnlyRecursive(DetailsSection, status: true);
		SetReadOnlyRecursive(SummarySection, status: true);
		DetailLabel44.Visible = false;
		DetailBox63.Visible = false;
		DetailCombo3.Visible = false;
		DetailCombo4.Visible = false;
		DetailBox22.Visible = true;
		FieldBox9.Visible = true;
		DetailCombo6.Visible = false;
		DetailCombo5.Visible = false;
		DetailBox59.Visible = false;
		DetailBox41.Visible = true;
		DetailBox56.ReadOnly = true;
		for (int i = 0; i < 8; i++)
		{
			LowerLimitBoxes[i].ReadOnly = true;
			SecondaryBoxArray[i].ReadOnly = true;
		}
	}

	private void UpdateRangeNote()
	{
		this.SubtitleLabel.Text = SettingsStoreField.l();
		// The note panel appears only for text longer than one character, so an empty or
		// single-character note keeps it hidden.
		this.DetailPanel.Visible = this.SubtitleLabel.Text.Length > 1;
	}

	private void HandleFormClosing(object sender, FormClosingEventArgs e)
	{
	}

	/// <summary>
	/// Reloads FanSelection from the current model and then repaints. UpdateAirflowPressure(false)
	/// runs before RefreshResults, so the input defaults show the normal criteria, not the
	/// increased ones.
	/// </summary>
	private void OnRecalculateClick(object sender, EventArgs e)
	{
		CentrifugalFan centrifugalFan = null;
		FanSelection = SettingsStoreField.Model;
		if (FanSelection.Range.IsAxialPitch())
		{
			centrifugalFan = (FanSelection as CentrifugalFan);
			centrifugalFan.f(AncillaryRowArray, SettingsStoreField.ActualPressure);
		}
		this.UpdateAirflowPressure(false);
		this.RefreshResults();
	}

	/// <summary>
	/// Builds one PDF from the sections marked for print, saves it to a temp path with a .pdf
	/// extension and opens it with the system's PDF handler. The progress display is closed after
	/// any of the handled errors as well.
	/// </summary>
	private void OnPrintClick(object sender, EventArgs e)
	{
		MainForm mdiParentReference = (MainForm)MdiParent;
		string file = Path.GetTempFileName().Replace(".tmp", ".pdf");
		bool flag = false;
		if (TotalsSection.IsMarkedForPrint() || SummarySection.IsMarkedForPrint() || DetailsSection.IsMarkedForPrint() || HeaderSection.IsMarkedForPrint())
		{
			mdiParentReference.ShowProgress();
			try
			{
				PdfDocument document = new PdfDocument();
				// Result sections share one pass and the output units are copied from the main
				// form's settings first. The alternate brand passes ConfigPanel's flag in place of
				// the receipt flag.
				if (TotalsSection.IsMarkedForPrint() || SummarySection.IsMarkedForPrint() || DetailsSection.IsMarkedForPrint())
				{
					mdiParentReference.SetItemSelected(document, false);
					SettingsStoreField.AirflowUnitsOutput = mdiParentReference.GetUnitSetting("Airflow");
					SettingsStoreField.PressureUnitsOutput = mdiParentReference.GetUnitSetting("Pressure");
					if (mdiParentReference.IsAlternateBrand())
					{
						SettingsStoreField.aa(document, DrawingBuilder, TotalsSection.IsMarkedForPrint(), SummarySection.IsMarkedForPrint(), DetailsSection.IsMarkedForPrint(), false, ConfigPanel.IsMarkedForPrint(), false);
					}
					else
					{
						SettingsStoreField.aa(document, DrawingBuilder, TotalsSection.IsMarkedForPrint(), SummarySection.IsMarkedForPrint(), DetailsSection.IsMarkedForPrint(), ReceiptSection.IsMarkedForPrint(), false, true);
					}
					flag = true;
					mdiParentReference.AddItem(document);
				}
				// flag records that result pages were written, so the drawing starts on a new page
				// only when something precedes it.
				if (HeaderSection.IsMarkedForPrint())
				{
					if (flag)
					{
						document.NewPage();
					}
					mdiParentReference.SetItemSelected(document, false);
					SettingsStoreField.AddDrawing(document, mdiParentReference.GetAppDirectory() + "\\Resources\\Drawings\\");
					mdiParentReference.AddItem(document);
				}
				if (document.SaveToFile(file))
				{
					Process.Start(file);
				}
				else
				{
					MessageBox.Show("Could not save file: " + file, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (AccessViolationException ex)
			{
				MessageBox.Show("A memory error occured while creating the PDF. Please retry or contact support.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Holding Shift while dismissing the memory error also shows the exception and
				// stack trace.
				if (Control.ModifierKeys == Keys.Shift)
				{
					MessageBox.Show(ex + "\n\n" + ex.StackTrace);
				}
			}
			catch (Win32Exception)
			{
				MessageBox.Show("Could not open file: " + file + "; make sure you have a PDF reader installed.", "Product Selection Program", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Hand);
			}
			catch (Exception)
			{
				MessageBox.Show("An unknown exception has occured. Please restart the application.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			mdiParentReference.CloseProgress();
		}
		else
		{
			MessageBox.Show("No panel is marked to print", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
	}

	/// <summary>
	/// Switches the form to edit mode, only when the database is in use. The fan is marked
	/// NonStandard, and the display boxes are swapped for combos preset to the current impeller
	/// type, impeller, phase, frequency and voltage. Every bound text box is then made editable.
	/// </summary>
	private void OnChangeFanDataClick(object sender, EventArgs e)
	{
		MainForm mdiParentReference = (MainForm)MdiParent;
		if (mdiParentReference.useDatabase)
		{
			IsInitialized = true;
			MessageBox.Show("Changing fan data may result in a non-standard product!");
			FanSelection.NonStandard = true;
			DetailBox22.Visible = false;
			DetailCombo3.Visible = true;
			DetailCombo3.SelectedIndex = DetailCombo3.Items.IndexOf(SettingsStoreField.Model.Range.GetImpellerTypeName());
			FieldBox9.Visible = false;
			DetailCombo4.Visible = true;
			DetailCombo4.SelectedIndex = DetailCombo4.Items.IndexOf(FanSelection.Impeller.ToString());
			FieldLabel3.Text = "Speed: (r/min)";
			FieldBox8.DataBindings.Clear();
			DetailBox41.Visible = false;
			DetailCombo6.Visible = true;
			DetailCombo5.Visible = true;
			DetailBox59.Visible = true;
			// Phase 1 maps to index 0 and phase 3 to index 1. Any other phase leaves the combo's
			// selection unchanged, and frequencies other than 50 or 60 are handled the same way.
			if (FanSelection.CurrentMotor.Phase == 1)
			{
				DetailCombo6.SelectedIndex = 0;
			}
			else if (FanSelection.CurrentMotor.Phase == 3)
			{
				DetailCombo6.SelectedIndex = 1;
			}
			if (FanSelection.CurrentMotor.Frequency == 50)
			{
				DetailCombo5.SelectedIndex = 0;
			}
			else if (FanSelection.CurrentMotor.Frequency == 60)
			{
				DetailCombo5.SelectedIndex = 1;
			}
			int num = FanSelection.CurrentMotor.Voltage;
			DetailBox59.Text = num.ToString();
			// FieldBox8's old binding is cleared above, so speed edits now write straight into
			// FanSelection.FanSpeed.
			FieldBox8.DataBindings.Add(new Binding("Text", FanSelection, "FanSpeed"));
			if (FanSelection.Range.IsAxialPitch())
			{
				DetailLabel44.Visible = true;
				DetailBox63.Visible = true;
			}
			else if (FanSelection.Range.IsCentrifugalPitch())
			{
				DetailBox61.DataBindings.Clear();
				DetailBox61.DataBindings.Add(new Binding("Text", FanSelection, "ContructionClass"));
			}
			SetReadOnlyRecursive(this, status: false);
			IsInitialized = false;
			DetailBox56.ReadOnly = false;
		}
	}

	/// <summary>
	/// Curve picking is active only while the pressure image shows the cross cursor. Holding Shift
	/// at mouse-down sets DrawingBuilder.AllowSelectedChange.
	/// </summary>
	private void OnCurveMouseDown(object sender, MouseEventArgs e)
	{
		if (this.AncillaryOptionCatalog.Cursor == Cursors.Cross)
		{
			IsLoaded = true;
			DrawingBuilder.AllowSelectedChange = Control.ModifierKeys == Keys.Shift;
		}
		else
		{
			IsLoaded = false;
		}
	}

	/// <summary>
	/// Releasing the mouse always ends picking and refreshes the range note.
	/// </summary>
	private void OnCurveMouseUp(object sender, MouseEventArgs e)
	{
		IsLoaded = false;
		UpdateRangeNote();
	}

	private void OnRefreshRequested(object sender, EventArgs e)
	{
		CalculateAtDistance();
	}

	/// <summary>
	/// The model and curve are updated only for a parsable value that differs from the stored
	/// CurveEndX2, which avoids a redraw when nothing changed.
	/// </summary>
	private void OnCurveEndXChanged(object sender, EventArgs e)
	{
		double curveEndX2;
		if (double.TryParse(this.DetailBox46.Text, out curveEndX2) && curveEndX2 != SettingsStoreField.Model.CurveEndX2)
		{
			SettingsStoreField.Model.CurveEndX2 = curveEndX2;
			DrawingBuilder.RecalculateScales();
			this.AncillaryOptionCatalog.Image = DrawingBuilder.GetPressureImage();
		}
	}

	/// <summary>
	/// Both boxes must parse before anything happens. Values are converted from display units back
	/// to unit 0, the reverse of UpdateAirflowPressure, then passed to DrawingBuilder.b before the
	/// results repaint.
	/// </summary>
	private void OnOperatingPointChanged(object sender, EventArgs e)
	{
		double num2;
		double num4;
		if (double.TryParse(this.DetailsPanel.Text, out num2) && double.TryParse(this.PrimaryRecord.Text, out num4))
		{
			double num = UnitConverter.ConvertFlowRate(num2, RowCount, 0);
			double num3 = UnitConverter.ConvertPressure(num4, ColumnCount, 0);
			DrawingBuilder.b(num, num3);
			this.RefreshResults();
		}
	}

	/// <summary>
	/// Repaints both curve images without recalculating any result.
	/// </summary>
	private void OnCurveRedraw(object sender, EventArgs e)
	{
		this.PerformanceBox.Image = DrawingBuilder.GetPowerImage();
		this.AncillaryOptionCatalog.Image = DrawingBuilder.GetPressureImage();
	}

	/// <summary>
	/// Opens the model's web link with the duty point appended as query parameters. Nothing happens
	/// when the model has no link.
	/// </summary>
	private void OnWebLinkClick(object sender, EventArgs e)
	{
		string text = null;
		Process process;
		MainForm mdiParentReference = null;
		ProcessStartInfo processStartInfo = null;
		FanSelection = SettingsStoreField.Model;
		if (string.IsNullOrEmpty(FanSelection.WebLink))
		{
			return;
		}
		text = FanSelection.WebLink;
		// A link that already carries a query gets "&", any other gets "?", so the parameters
		// always join correctly.
		if (text.Contains("?"))
		{
			text += "&";
		}
		else
		{
			text += "?";
		}
		// Location and designation are URL-escaped, with null treated as empty. Airflow and
		// pressure are appended with default number formatting in the criteria's own units.
		text = text + "dx=" + SettingsStoreField.Criteria.Airflow + "&dy=" + SettingsStoreField.Criteria.Pressure + "&Loc=" + Uri.EscapeDataString(SettingsStoreField.Location ?? string.Empty) + "&Des=" + Uri.EscapeDataString(SettingsStoreField.Designation ?? string.Empty);
		mdiParentReference = (MainForm)MdiParent;
		// The project name is added only for quote lines with a non-empty project name.
		if (Tag.GetType() == typeof(FanSelectionLine) && !string.IsNullOrEmpty(mdiParentReference.Project.Name))
		{
			text = text + "&Proj=" + Uri.EscapeDataString(mdiParentReference.Project.Name);
		}
		if (!string.IsNullOrEmpty(text))
		{
			process = new Process();
			processStartInfo = new ProcessStartInfo(text);
			process.StartInfo = processStartInfo;
			process.Start();
		}
	}

	private void OnFormLoad(object sender, EventArgs e)
	{
	}
}
