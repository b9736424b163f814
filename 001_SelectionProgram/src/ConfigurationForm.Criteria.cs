/*
 * Moves fan selection criteria between a FanCriteria object and the controls of the configuration
 * form, in both directions. ApplyCriteria writes stored values into the controls, converting each
 * measurement from unit index 0 into whatever unit its unit combo currently shows. RunSelection
 * reads the controls back, converts to unit index 0, builds a new FanCriteria, runs the prompts
 * and checks, stores a clone on the main form and asks the catalog for matching fans. Both methods
 * rebuild the same eight-element InputBoxes array in the same order, so an entry read back at a
 * given index is the value that was written at that index. UpdateVolume and UpdateFlowRate derive
 * room volume and then flow rate from the room size boxes, and the Sync handlers keep paired text
 * boxes showing the same text.
 */
using System;
using System.Collections;
using System.Windows.Forms;

public partial class ConfigurationForm : System.Windows.Forms.Form {
    /// <summary>
    /// Every measured value is converted from unit index 0 into the unit currently selected in
    /// FlowUnitCombo, BasicPressureUnitCombo and the other unit combos, so those combos must
    /// already hold their selection when this is called; the airflow and pressure unit combos set
    /// just below are not the ones used for these conversions.
    /// </summary>
    public void ApplyCriteria(SelectionCore.Fan.FanCriteria criteria) {
        // The cast gives null when the form has no MDI parent, and that only fails later if a
        // fallback branch below needs the main form.
        MainForm mainForm = (MainForm)MdiParent;

        // A unit of -1 means none was stored, so the main form's saved setting for that quantity
        // is used instead.
        if (criteria.AirFlowUOM != -1) {
            AirflowUnitCombo.SelectedIndex = criteria.AirFlowUOM;
        }
        else {
            AirflowUnitCombo.SelectedIndex = mainForm.GetUnitSetting("Airflow");
        }

        if (criteria.PressureUOM != -1) {
            PressureUnitCombo.SelectedIndex = criteria.PressureUOM;
        }
        else {
            PressureUnitCombo.SelectedIndex = mainForm.GetUnitSetting("Pressure");
        }

        LocationBox.Text = criteria.Location;
        DesignationBox.Text = criteria.Designation;

        // Converts from base unit index 0 into the displayed flow unit; the pressure conversion
        // below does the same with the pressure unit combo.
        double airflow = UnitConverter.ConvertFlowRate(criteria.Airflow, 0, FlowUnitCombo.SelectedIndex);
        FlowRateBox.Text = airflow.ToString();

        double pressure = UnitConverter.ConvertPressure(criteria.Pressure, 0, BasicPressureUnitCombo.SelectedIndex);
        PressureBox.Text = pressure.ToString();

        // Only the exact text "0" is blanked, so a zero airflow or pressure shows as an empty box
        // rather than a zero.
        if (FlowRateBox.Text == "0") {
            FlowRateBox.Text = "";
        }
        if (PressureBox.Text == "0") {
            PressureBox.Text = "";
        }

        DesignModeBox.SelectedIndex = criteria.PressureTypeIndex;

        int additionalAir = criteria.AdditionalAir;
        AirflowBox.Text = additionalAir.ToString();

        ProductTagBox.Text = criteria.ProductCode;
        ReviewTextBox.Text = criteria.ProductCode;

        ArrayList mountingTypeIds = criteria.GetMountingTypeIds();
        // The root node is unchecked first so that only the stored mounting types end up checked.
        FanTreeView.Nodes [0].Checked = false;
        if (mountingTypeIds != null) {
            for (int i = 0; i < mountingTypeIds.Count; i++) {
                // Find with searchAllChildren set to true matches the node Name key at any depth,
                // and only the first match is used; ids with no matching node are skipped.
                TreeNode[] found = FanTreeView.Nodes.Find((string)mountingTypeIds[i], true);
                if (found.Length > 0) {
                    found [0].Checked = true;
                    if (found [0].Nodes.Count > 0) {
                        FanTreeView.a(found [0].Nodes [0]);
                    }
                }
            }
        }
        FanTreeView.d();

        string applicationId = criteria.GetApplicationId();
        // An empty id selects entry 0; otherwise the search starts at index 1, and if no entry has
        // the id the previous selection is left as it is.
        if (applicationId == "") {
            ApplicationCombo.SelectedIndex = 0;
        }
        else {
            for (int i = 1; i < ApplicationCombo.Items.Count; i++) {
                if ((ApplicationCombo.Items [i] as ApplicationOption).ID == applicationId) {
                    ApplicationCombo.SelectedIndex = i;
                    break;
                }
            }
        }

        // A minimum of zero or less clears the text and selects the first entry, so no lower bound
        // is shown.
        if (criteria.SpeedMin > 0) {
            double speedMin = UnitConverter.ConvertRotationalSpeed(criteria.SpeedMin, 0, SpeedUnitCombo.SelectedIndex);
            SpeedFromCombo.Text = speedMin.ToString();
        }
        else {
            SpeedFromCombo.SelectedText = string.Empty;
            SpeedFromCombo.SelectedIndex = 0;
        }

        // Int32.MaxValue marks an open upper bound and leads to the same cleared state as a
        // missing value; any value from 0 up to one less than that is converted and shown.
        if (criteria.SpeedMax >= 0 && criteria.SpeedMax < Int32.MaxValue) {
            double speedMax = UnitConverter.ConvertRotationalSpeed(criteria.SpeedMax, 0, SpeedUnitCombo.SelectedIndex);
            SpeedToCombo.Text = speedMax.ToString();
        }
        else {
            SpeedToCombo.SelectedText = string.Empty;
            SpeedToCombo.SelectedIndex = 0;
        }

        if (criteria.DiameterMin > 0) {
            double diameterMin = UnitConverter.ConvertShortLength(criteria.DiameterMin, 0, DiameterUnitCombo.SelectedIndex);
            DiameterFromCombo.Text = diameterMin.ToString();
        }
        else {
            DiameterFromCombo.SelectedText = string.Empty;
            DiameterFromCombo.SelectedIndex = 0;
        }

        // Unlike the speed maximum, a diameter maximum of 0 is treated as no bound and clears the
        // box.
        if (criteria.DiameterMax > 0 && criteria.DiameterMax < Int32.MaxValue) {
            double diameterMax = UnitConverter.ConvertShortLength(criteria.DiameterMax, 0, DiameterUnitCombo.SelectedIndex);
            DiameterToCombo.Text = diameterMax.ToString();
        }
        else {
            DiameterToCombo.SelectedText = string.Empty;
            DiameterToCombo.SelectedIndex = 0;
        }

        // Minimum efficiency, the tolerance bounds and air density are written only when positive;
        // otherwise their boxes keep whatever text they already held.
        if (criteria.MinEfficiency > 0d) {
            double minEfficiency = criteria.MinEfficiency;
            MinEfficiencyBox.Text = minEfficiency.ToString();
        }
        if (criteria.EfficiencyType > 0) {
            EfficiencyTypeCombo.SelectedIndex = criteria.EfficiencyType;
        }
        else {
            EfficiencyTypeCombo.SelectedIndex = 0;
        }

        if (criteria.ToleranceMin > 0) {
            int toleranceMin = criteria.ToleranceMin;
            ToleranceMinBox.Text = toleranceMin.ToString();
        }
        if (criteria.ToleranceMax > 0) {
            int toleranceMax = criteria.ToleranceMax;
            ToleranceMaxBox.Text = toleranceMax.ToString();
        }

        // 2.147483647E+9 is Int32.MaxValue as a double, so as with the integer bounds above it
        // marks no value; in that case only DefaultText is set and Text is left untouched.
        if (criteria.Altitude > 0d && criteria.Altitude < 2.147483647E+9) {
            double altitude = UnitConverter.ConvertLength(criteria.Altitude, 0, AltitudeUnitCombo.SelectedIndex);
            AltitudeBox.Text = altitude.ToString();
        }
        else {
            AltitudeBox.DefaultText = "0";
        }

        if (criteria.Humidity > 0d && criteria.Humidity < 2.147483647E+9) {
            double humidity = criteria.Humidity;
            HumidityBox.Text = humidity.ToString();
        }
        else {
            HumidityBox.DefaultText = "0";
        }

        if (criteria.AirDensity > 0d && criteria.AirDensity < 2.147483647E+9) {
            double airDensity = criteria.AirDensity;
            AirDensityBox.Text = airDensity.ToString();
        }

        if (criteria.Temperature > 0d && criteria.Temperature < 2.147483647E+9) {
            double temperature = UnitConverter.ConvertTemperature(criteria.Temperature, 0, TemperatureUnitCombo.SelectedIndex);
            TemperatureBox.Text = temperature.ToString();
        }
        else {
            // A missing temperature falls back to a default text of 20 in the displayed box.
            TemperatureBox.DefaultText = "20";
        }

        // The material is matched by Equals when it has an ImpellerID; failing that, by comparing
        // UnusedCode with each item's MaterialCode; otherwise the first item is chosen. The
        // impeller type is matched on its own below, and criteria.Impeller.Type must not be null.
        if (criteria.Impeller != null) {
            if (criteria.Impeller.ImpellerID != -1) {
                for (int i = 0; i < ImpellerBox.Items.Count; i++) {
                    ImpellerMaterial material = ImpellerBox.Items [i] as ImpellerMaterial;
                    if (material.Equals(criteria.Impeller)) {
                        ImpellerBox.SelectedItem = material;
                        break;
                    }
                }
            }
            else if (criteria.UnusedCode != 0) {
                for (int i = 0; i < ImpellerBox.Items.Count; i++) {
                    ImpellerMaterial material = ImpellerBox.Items [i] as ImpellerMaterial;
                    if (material.MaterialCode == criteria.UnusedCode) {
                        ImpellerBox.SelectedItem = material;
                        break;
                    }
                }
            }
            else {
                ImpellerBox.SelectedIndex = 0;
            }

            if (criteria.Impeller.Type.ImpellerID != -1) {
                for (int i = 0; i < ImpellerTypeBox.Items.Count; i++) {
                    Impeller impeller = ImpellerTypeBox.Items [i] as Impeller;
                    if (impeller.Equals(criteria.Impeller.Type)) {
                        ImpellerTypeBox.SelectedItem = impeller;
                        break;
                    }
                }
            }
            else {
                ImpellerTypeBox.SelectedIndex = 0;
            }
        }
        else {
            ImpellerBox.SelectedIndex = 0;
            ImpellerTypeBox.SelectedIndex = 0;
        }

        // PresetList receives SpecialMotor here and is read back into SpecialMotor by
        // RunSelection.
        PresetList = criteria.SpecialMotor;

        // The position of SpecialMode in FilterLevelCodes is used as the ModelCombo index, and
        // RunSelection maps the index back through the same array; a code not in the array leaves
        // the combo unchanged.
        for (int i = 0; i < SelectionCore.Fan.FanCriteria.FilterLevelCodes.Length; i++) {
            if (SelectionCore.Fan.FanCriteria.FilterLevelCodes [i] == criteria.SpecialMode) {
                ModelCombo.SelectedIndex = i;
                break;
            }
        }

        // Motors are matched by DescriptionText alone. The Tag holds "Reload" only while the
        // matching item is being selected and is reset to empty once the motor block ends.
        if (criteria.MotorSpec != null) {
            bool motorFound = false;
            for (int i = 0; i < MotorTypeCombo.Items.Count; i++) {
                MotorDefinition motor = MotorTypeCombo.Items [i] as MotorDefinition;
                if (motor.DescriptionText == criteria.MotorSpec.DescriptionText) {
                    MotorTypeCombo.Tag = "Reload";
                    MotorTypeCombo.SelectedItem = motor;
                    motorFound = true;
                    break;
                }
            }
            // When no listed motor has the stored description, the user is asked to reselect, and
            // the stored motor is added to the list and selected so it is not lost.
            if (!motorFound) {
                MessageBox.Show("Please reselect the Motor Type.\n",
                "Product Selection Program", MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);

                if (MotorTypeCombo.Items.Count > 0) {
                    // Inserting at Count - 1 keeps the current last item last; with four items the
                    // stored motor goes in at index 3.
                    MotorTypeCombo.Items.Insert(MotorTypeCombo.Items.Count - 1, criteria.MotorSpec);
                }
                else {
                    if (MotorTypeCombo.Items.Count == 0) {
                        MotorTypeCombo.Items.Add(criteria.MotorSpec);
                    }
                }
                MotorTypeCombo.SelectedItem = criteria.MotorSpec;
            }
        }
        else if (MotorTypeCombo.Items.Count > 0) {
            MotorTypeCombo.SelectedIndex = 0;
        }
        MotorTypeCombo.Tag = "";

        IncludeCheckBox.Checked = !criteria.SkipDuplicates;

        //motor speeds
        if (MotorSpeedBox.Items.Count > 0) {
            // MotorSpeeds is used directly as a list index, so it must lie within the item count.
            MotorSpeedBox.SelectedIndex = criteria.MotorSpeeds;
        }

        //apply installation
        if (criteria.Installation > 64) {
            // Installation holds a character code from 65 upward; 65 maps to index 1, and 67 maps
            // to 67 - 65 + 1 = 3, which RunSelection turns back into 3 + 64 = 67. Codes of 64 or
            // less select index 0.
            InstallationBox.SelectedIndex = criteria.Installation - 65 + 1;
        }
        else {
            InstallationBox.SelectedIndex = 0;
        }

        //apply the filter level
        if ((int)criteria.FilterLevel > 0) {
            // The enum's integer value is the combo index; zero or negative values select the
            // first entry.
            FilterModeCombo.SelectedIndex = (int)criteria.FilterLevel;
        }
        else {
            FilterModeCombo.SelectedIndex = 0;
        }

        EnabledCheckBox.Checked = criteria.IncludeObsolete;

        BcaComplianceCombo.SelectedIndex = criteria.BcaComplianceLevel;
        ActiveCheckBox.Checked = criteria.BcaCompliantOnly;

        ConfirmCheckBox.Checked = criteria.IncludeUnlisted;
        AutoSaveCheckBox.Checked = criteria.WindMilling;

        int motorAdditional = criteria.MotorAdditional;
        AdditionalMotorBox.Text = motorAdditional.ToString();

        // AirflowLow is shown in MaxValueTextBox and PressureLow in MinValueTextBox, and
        // RunSelection reads them back from those same boxes.
        double airflowLow = UnitConverter.ConvertFlowRate(criteria.AirflowLow, 0, FlowUnitCombo.SelectedIndex);
        MaxValueTextBox.Text = airflowLow.ToString();

        double pressureLow = UnitConverter.ConvertPressure(criteria.PressureLow, 0, BasicPressureUnitCombo.SelectedIndex);
        MinValueTextBox.Text = pressureLow.ToString();

        // Every ancillary check is cleared before the stored codes are applied, so only those
        // codes end up checked; codes with no matching category are ignored.
        for (int i = 0; i < AncillaryList.Items.Count; i++) {
            AncillaryList.SetItemChecked(i, false);
        }

        string[] ancillaryCodes = criteria.SelectedAncillaryCodes;
        for (int i = 0; i < ancillaryCodes.Length; i++) {
            for (int j = 0; j < AncillaryList.Items.Count; j++) {
                AncillaryCategory category = (AncillaryCategory)AncillaryList.Items [j];
                if (ancillaryCodes [i] == category.CategoryCode) {
                    AncillaryList.SetItemChecked(j, true);
                }
            }
        }

        if ((int)criteria.SelectionModeSetting > 0) {
            SelectionModeCombo.SelectedIndex = (int)criteria.SelectionModeSetting;
        }
        else {
            SelectionModeCombo.SelectedIndex = 0;
        }

        // The boxes run from the ninth down to the second, and HashtableValues[i] goes into
        // boxes[i]; HashtableValues must have no more than eight entries or the indexing below
        // throws.
        TextBox[] boxes = new TextBox[8];
        boxes [0] = ExtraTextBoxNine;
        boxes [1] = ExtraTextBoxEight;
        boxes [2] = ExtraTextBoxSeven;
        boxes [3] = ExtraTextBoxSix;
        boxes [4] = ExtraTextBoxFive;
        boxes [5] = ExtraTextBoxFour;
        boxes [6] = ExtraTextBoxThree;
        boxes [7] = ExtraTextBoxTwo;
        InputBoxes = boxes;

        for (int i = 0; i < criteria.HashtableValues.Length; i++) {
            // Only positive values are written, after a cast to int; zero or negative values leave
            // the box empty.
            if (criteria.HashtableValues [i] > 0) {
                int value = (int)criteria.HashtableValues [i];
                InputBoxes [i].Text = value.ToString();
            }
            else {
                InputBoxes [i].Text = "";
            }
        }

        int inletTolerance = criteria.InletTolerance;
        TargetToleranceBox.Text = inletTolerance.ToString();

        if (criteria.MaxSoundDistance > 0) {
            double soundDistance = UnitConverter.ConvertLength(criteria.MaxSoundDistance, 0, DistanceUnitCombo.SelectedIndex);
            // The format "0" rounds the converted distance to a whole number, so 3.6 is shown as
            // 4.
            SoundDistanceBox.Text = soundDistance.ToString("0");
        }
        else {
            SoundDistanceBox.Text = string.Empty;
        }

        if (criteria.MaxSoundLevel > 0) {
            int soundLevel = criteria.MaxSoundLevel;
            MaxSoundBox.Text = soundLevel.ToString();
        }
        else {
            MaxSoundBox.Text = string.Empty;
        }

        // Phases 0 and 1 map straight to their own index and phase 3 maps to index 2; any other
        // phase leaves the selection unchanged.
        if (criteria.Phase == 1 || criteria.Phase == 0) {
            ElectricPhaseCombo.SelectedIndex = criteria.Phase;
        }
        else if (criteria.Phase == 3) {
            ElectricPhaseCombo.SelectedIndex = 2;
        }

        // Only 50 and 60 are mapped, to indices 0 and 1; any other frequency leaves the selection
        // unchanged.
        if (criteria.Frequency == 50) {
            ElectricFrequencyCombo.SelectedIndex = 0;
        }
        else if (criteria.Frequency == 60) {
            ElectricFrequencyCombo.SelectedIndex = 1;
        }

        // FanOem can select index 1 only when the combo has at least two entries; otherwise index
        // 0 is used.
        if (SelectionRangeCombo.Items.Count > 1) {
            SelectionRangeCombo.SelectedIndex = criteria.FanOem ? 1 : 0;
        }
        else {
            SelectionRangeCombo.SelectedIndex = 0;
        }

        // The toggle is shown only when the second range entry is selected.
        OverflowToggle.Visible = SelectionRangeCombo.SelectedIndex == 1;

        OverflowCheckBoxThree.Checked = criteria.IncludeTwin;
        BifurcatedCheck.Checked = criteria.IncludeBifurcated;
        BeltDrivenCheck.Checked = criteria.IncludeBeltDriven;

        // The three adjustment values go into these boxes in this order, and RunSelection passes
        // the same boxes to SetAdjustments in that order.
        double adjAirFlow = criteria.AdjAirFlow;
        ExportPathTextBox.Text = adjAirFlow.ToString();

        double adjPressure = criteria.AdjPressure;
        ExportFormatTextBox.Text = adjPressure.ToString();

        double adjPower = criteria.AdjPower;
        ExportNameTextBox.Text = adjPower.ToString();

        ElectricSupply[] supplies = Catalog.GetElectricSupplies(criteria.Phase, criteria.Frequency);

        // The voltage combo is set only when more than one supply is returned; because the loop
        // does not break, the last supply whose phase, frequency and voltage all match is the one
        // selected.
        if (supplies != null && supplies.Length > 1) {
            for (int i = 0; i < supplies.Length; i++) {
                ElectricSupply supply = supplies [i];
                if (supply.Phases == criteria.Phase && supply.Frequency == criteria.Frequency && supply.Voltage == criteria.Voltage) {
                    ElectricVoltageCombo.SelectedItem = supply;
                }
            }
        }

        // Inlet models are matched by model name after all checks are cleared, and outlet models
        // below follow the same pattern on the exclude list.
        for (int i = 0; i < IncludeCheckedList.Items.Count; i++) {
            IncludeCheckedList.SetItemChecked(i, false);
        }

        ArrayList inletModels = criteria.InletSide;
        for (int i = 0; i < inletModels.Count; i++) {
            string modelName = (string)inletModels [i];
            for (int j = 0; j < IncludeCheckedList.Items.Count; j++) {
                FanModel model = (FanModel)IncludeCheckedList.Items [j];
                if (modelName == model.Model) {
                    IncludeCheckedList.SetItemChecked(j, true);
                }
            }
        }

        for (int i = 0; i < ExcludeCheckedList.Items.Count; i++) {
            ExcludeCheckedList.SetItemChecked(i, false);
        }

        ArrayList outletModels = criteria.OutletSide;
        for (int i = 0; i < outletModels.Count; i++) {
            string modelName = (string)outletModels [i];
            for (int j = 0; j < ExcludeCheckedList.Items.Count; j++) {
                FanModel model = (FanModel)ExcludeCheckedList.Items [j];
                if (modelName == model.Model) {
                    ExcludeCheckedList.SetItemChecked(j, true);
                }
            }
        }
    }

    /// <summary>
    /// Sets the height and shows ExpandPanel; nothing here hides the panel again.
    /// </summary>
    public void SetFormHeight(int height) {
        Height = height;
        ExpandPanel.Visible = true;
    }

    /// <summary>
    /// The unit label becomes the size unit text with a cubed sign. The volume is the product of
    /// the three size boxes, so 5, 4 and 3 give 60. If any box is empty, or parsing raises a
    /// FormatException, the volume box is cleared.
    /// </summary>
    void UpdateVolume() {
        UnitLabel.Text = SizeUnitCombo.Text + "³";
        if (LengthBox.Text.Length > 0 && GridTextThree.Text.Length > 0 && GridTextTwo.Text.Length > 0) {
            try {
                double volume = NumberUtilities.ParseDouble(LengthBox.Text) * NumberUtilities.ParseDouble(GridTextThree.Text) * NumberUtilities.ParseDouble(GridTextTwo.Text);
                RoomVolumeBox.Text = volume.ToString();
            }
            catch (FormatException) {
                RoomVolumeBox.Text = "";
            }
        }
        else {
            RoomVolumeBox.Text = "";
        }
    }

    /// <summary>
    /// The result is scaled by 0.3048 cubed when the second length unit is chosen (10 becomes about 0.283),
    /// then converted from unit index 2 to the displayed flow unit. A zero result leaves the flow
    /// box unchanged.
    /// </summary>
    void UpdateFlowRate() {
        // Both operands are parsed from text, so this runs after UpdateVolume has set the room
        // volume box.
        double flowRate = NumberUtilities.ParseDouble(AirChangesBox.Text) * NumberUtilities.ParseDouble(RoomVolumeBox.Text);
        if (SizeUnitCombo.SelectedIndex == 1) {
            flowRate *= 0.3048 * 0.3048 * 0.3048;
        }
        if (flowRate != 0) {
            double converted = UnitConverter.ConvertFlowRate(flowRate, 2, FlowUnitCombo.SelectedIndex);
            FlowRateBox.Text = converted.ToString();
        }
    }

    /// <summary>
    /// Builds criteria from the controls in base units, returns early on invalid input or when the
    /// user cancels a prompt, saves a clone on the main form, then searches the catalog and shows
    /// either the silencer form or a no-result message.
    /// </summary>
    void RunSelection(object sender, EventArgs e) {
        SelectionCore.Fan.FanCriteria criteria;
        MainForm mainForm = (MainForm)MdiParent;
        AncillaryCatalog.FanMotorMode mode;

        // Checked root nodes, those with no parent, become null entries; every other checked node
        // is looked up in the catalog by its Name.
        ArrayList checkedNodes = FanTreeView.c();
        Item[] mountingTypes = new Item[checkedNodes.Count];
        for (int i = 0; i < checkedNodes.Count; i++) {
            if (((TreeNode)checkedNodes [i]).Parent == null) {

                mountingTypes [i] = null;
            }
            else {
                mountingTypes [i] = Catalog.a(((TreeNode)checkedNodes [i]).Name);
            }
        }

        // Must match the order used in ApplyCriteria so each box index reads back the value
        // written there.
        TextBox[] boxes = new TextBox[8];
        boxes [0] = ExtraTextBoxNine;
        boxes [1] = ExtraTextBoxEight;
        boxes [2] = ExtraTextBoxSeven;
        boxes [3] = ExtraTextBoxSix;
        boxes [4] = ExtraTextBoxFive;
        boxes [5] = ExtraTextBoxFour;
        boxes [6] = ExtraTextBoxThree;
        boxes [7] = ExtraTextBoxTwo;
        InputBoxes = boxes;

        // Converts the displayed values back into base unit index 0, the reverse of ApplyCriteria.
        double airflow = UnitConverter.ConvertFlowRate(NumberUtilities.ParseDouble(FlowRateBox.Text), FlowUnitCombo.SelectedIndex, 0);
        double pressure = UnitConverter.ConvertPressure(NumberUtilities.ParseDouble(PressureBox.Text), BasicPressureUnitCombo.SelectedIndex, 0);

        // When a non-base unit is shown, the converted value is rounded through text: airflow to
        // three decimals, so 1.23456 becomes 1.235, and pressure to a whole number, so 249.09
        // becomes 249.
        if (FlowUnitCombo.SelectedIndex > 0) {
            double temp = airflow;
            airflow = NumberUtilities.ParseDouble(temp.ToString("0.000"));
        }
        if (BasicPressureUnitCombo.SelectedIndex > 0) {
            double temp = pressure;
            pressure = NumberUtilities.ParseDouble(temp.ToString("0"));
        }

        // Additional air and pressure type are read only from the Advanced tab; from any other tab
        // both stay 0.
        int additionalAir = 0, pressureType = 0;

        if (MainTabControl.SelectedTab == AdvancedTab) {
            additionalAir = NumberUtilities.ParseRoundedInt(AirflowBox.Text);
            pressureType = DesignModeBox.SelectedIndex;
        }

        // Choice 0 builds criteria from the converted airflow and pressure; any other choice
        // passes the flow box text rounded to an integer, without unit conversion.
        if (ChoiceComboBox.SelectedIndex == 0) {
            criteria = new SelectionCore.Fan.FanCriteria(airflow, additionalAir, pressure, pressureType);
        }
        else {
            criteria = new SelectionCore.Fan.FanCriteria(NumberUtilities.ParseRoundedInt(FlowRateBox.Text));
        }

        criteria.AirFlowUOM = AirflowUnitCombo.SelectedIndex;
        criteria.PressureUOM = PressureUnitCombo.SelectedIndex;

        criteria.SetMountingTypes(mountingTypes);
        criteria.Location = LocationBox.Text;
        criteria.Designation = DesignationBox.Text;
        criteria.IncludeTwin = OverflowCheckBoxThree.Checked;
        criteria.IncludeBifurcated = BifurcatedCheck.Checked;
        criteria.IncludeBeltDriven = BeltDrivenCheck.Checked;

        criteria.SetToleranceRange(NumberUtilities.ParseRoundedInt(ToleranceMinBox.Text), NumberUtilities.ParseRoundedInt(ToleranceMaxBox.Text));


        // The General tab fills the remaining fields with fixed defaults; any other tab reads
        // every advanced control.
        if (MainTabControl.SelectedTab == GeneralTab) {

            criteria.ShowAllSizes = mainForm.IsAlternateBrand();

            if (ApplicationCombo.SelectedIndex != 0) {
                criteria.Application = ApplicationCombo.SelectedItem as ApplicationOption;
            }

            // Very small airflows widen the upper tolerance to at least 200: an airflow of 0.2
            // with a maximum of 150 becomes 200, while a maximum of 250 is kept.
            if (criteria.Airflow < 0.3 && criteria.ToleranceMax < 200) {
                criteria.ToleranceMax = 200;
            }

            criteria.ProductCode = ProductTagBox.Text.ToUpper();
            criteria.ApplySupply(ElectricSupplyCombo.SelectedItem);
            // The first motor in the list is used, so the motor combo must hold at least one item
            // or this indexing throws.
            criteria.MotorSpec = MotorTypeCombo.Items [0] as MotorDefinition;
            criteria.FilterLevel = SelectionCore.Fan.FanCriteria.FilterMode.Standard;
            criteria.MaxSoundDistance = 3;
        }
        else {
            criteria.ShowAllSizes = false;

            // A missing voltage stops the run before anything is stored on the main form.
            if (ElectricVoltageCombo.SelectedIndex == -1) {
                MessageBox.Show(
                "You need to select a valid electrical supply voltage.",
                "Product Selection Program", MessageBoxButtons.OK,
                MessageBoxIcon.Exclamation);
                return;
            }

            criteria.ProductCode = ReviewTextBox.Text.ToUpper();
            criteria.ApplySupply(ElectricVoltageCombo.SelectedItem);

            // Each speed is rounded to an integer, converted to unit index 0, then truncated by
            // the int cast.
            criteria.SetSpeedRange((int)UnitConverter.ConvertRotationalSpeed(NumberUtilities.ParseRoundedInt(SpeedFromCombo.Text), SpeedUnitCombo.SelectedIndex, 0), (int)UnitConverter.ConvertRotationalSpeed(NumberUtilities.ParseRoundedInt(SpeedToCombo.Text), SpeedUnitCombo.SelectedIndex, 0));

            criteria.SetDiameterRange((int)UnitConverter.ConvertShortLength(NumberUtilities.ParseDouble(DiameterFromCombo.Text), DiameterUnitCombo.SelectedIndex, 0), (int)UnitConverter.ConvertShortLength(NumberUtilities.ParseDouble(DiameterToCombo.Text), DiameterUnitCombo.SelectedIndex, 0));

            criteria.MinEfficiency = NumberUtilities.ParseDouble(MinEfficiencyBox.Text);
            criteria.EfficiencyType = EfficiencyTypeCombo.SelectedIndex;
            criteria.EcFansOnlyFlag = ExcludeCheckBox.Checked;

            criteria.FanOem = SelectionRangeCombo.SelectedIndex == 1;
            // ModelCombo's index selects the code from FilterLevelCodes, so the combo must have a
            // selection.
            criteria.SpecialMode = SelectionCore.Fan.FanCriteria.FilterLevelCodes [ModelCombo.SelectedIndex];

            criteria.BcaComplianceLevel = BcaComplianceCombo.SelectedIndex;
            criteria.BcaCompliantOnly = ActiveCheckBox.Checked;

            criteria.IncludeUnlisted = ConfirmCheckBox.Checked;
            criteria.IncludeObsolete = EnabledCheckBox.Checked;

            criteria.SetConditions(UnitConverter.ConvertTemperature(NumberUtilities.ParseDouble(TemperatureBox.Text), TemperatureUnitCombo.SelectedIndex, 0), UnitConverter.ConvertLength(NumberUtilities.ParseDouble(AltitudeBox.Text), AltitudeUnitCombo.SelectedIndex, 0), NumberUtilities.ParseDouble(HumidityBox.Text), NumberUtilities.ParseDouble(AirDensityBox.Text));

            criteria.WindMilling = AutoSaveCheckBox.Checked;
            criteria.Impeller = ImpellerBox.SelectedItem as ImpellerMaterial;
            criteria.MotorSpec = MotorTypeCombo.SelectedItem as MotorDefinition;
            criteria.MotorSpeeds = MotorSpeedBox.SelectedIndex;
            criteria.SpecialMotor = PresetList;

            criteria.SkipDuplicates = !IncludeCheckBox.Checked;
            criteria.MotorAdditional = NumberUtilities.ParseRoundedInt(AdditionalMotorBox.Text);
            // A negative additional motor capacity is rejected unless the fan range is set to OEM.
            if (criteria.MotorAdditional < 0 && !criteria.FanOem) {
                System.Windows.Forms.MessageBox.Show("You cannot have a negative additional motor capacity.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (InstallationBox.SelectedIndex > 0) {
                // Index 1 becomes code 65 and index 2 becomes 66, the reverse of the mapping in
                // ApplyCriteria.
                criteria.Installation = (char)(InstallationBox.SelectedIndex + 64);
            }
            else {
                criteria.Installation = (char)0;
            }

            criteria.FilterLevel = (SelectionCore.Fan.FanCriteria.FilterMode)(FilterModeCombo.SelectedIndex);

            criteria.MaxSoundLevel = NumberUtilities.ParseRoundedInt(MaxSoundBox.Text);
            criteria.MaxSoundDistance = (int)UnitConverter.ConvertLength(NumberUtilities.ParseDouble(SoundDistanceBox.Text), DistanceUnitCombo.SelectedIndex, 0);
            criteria.SetInletTarget(NumberUtilities.ParseTextBoxes(InputBoxes), NumberUtilities.ParseRoundedInt(TargetToleranceBox.Text));

            // Every ancillary category is passed with its checked state, unchecked ones included.
            for (int i = 0; i < AncillaryList.Items.Count; i++) {
                criteria.SelectAncillary((AncillaryCategory)AncillaryList.Items [i], AncillaryList.GetItemChecked(i));
            }

            for (int i = 0; i < IncludeCheckedList.Items.Count; i++) {
                if (IncludeCheckedList.GetItemChecked(i)) {
                    criteria.AddItem((FanModel)IncludeCheckedList.Items [i], SelectionCore.Fan.FanCriteria.ItemSide.Inlet);
                }
            }

            for (int i = 0; i < ExcludeCheckedList.Items.Count; i++) {
                if (ExcludeCheckedList.GetItemChecked(i)) {
                    criteria.AddItem((FanModel)ExcludeCheckedList.Items [i], SelectionCore.Fan.FanCriteria.ItemSide.Outlet);
                }
            }

            // The product of inlet and outlet counts limits the combinations: 2 by 3 gives 6 and
            // passes, 2 by 4 gives 8 and is rejected; if either side is empty the product is 0 and
            // passes.
            if (criteria.InletItems.Count * criteria.OutletItems.Count > 6) {
                System.Windows.Forms.MessageBox.Show("You need to select 6 or less combinations of Inlet and Outlet Silencers together.", "Product Selection Program");
                return;
            }

            criteria.SelectionModeSetting = (SelectionCore.Fan.FanCriteria.SelectionMode)(SelectionModeCombo.SelectedIndex);
            criteria.AirflowLow = UnitConverter.ConvertFlowRate(NumberUtilities.ParseDouble(MaxValueTextBox.Text), FlowUnitCombo.SelectedIndex, 0);
            criteria.PressureLow = UnitConverter.ConvertPressure(NumberUtilities.ParseDouble(MinValueTextBox.Text), BasicPressureUnitCombo.SelectedIndex, 0);
            criteria.SetAdjustments(NumberUtilities.ParseDouble(ExportPathTextBox.Text), NumberUtilities.ParseDouble(ExportFormatTextBox.Text), NumberUtilities.ParseDouble(ExportNameTextBox.Text));
        }
        // The Shift state is read now, before any dialog, so holding Shift when the selection
        // starts asks for the failed-fans report afterwards.
        bool showFailedFans = ModifierKeys == Keys.Shift;

        // The clone is taken before the explosion-proof and diameter prompts, so changes those
        // prompts make to IncludeUnlisted or DisableInfDiameter are not in the saved copy.
        mainForm.defaultFanCriteria = criteria.Clone();

        //When the user attempts to make a standard selection, using an hazardous area motor
        if (!mainForm.IsAlternateBrand() && !criteria.IncludeUnlisted && criteria.MotorSpec.ExplosionProof) {
            DialogResult result = System.Windows.Forms.MessageBox.Show(
            "You have selected an Explosion Proof motor for the Adjustable Pitch Axial Fans; do you wish to make an Explosion Proof selection?",
            "Product Selection Program", MessageBoxButtons.YesNoCancel,
            MessageBoxIcon.Exclamation);

            if (result == DialogResult.Yes) {
                criteria.IncludeUnlisted = true;
            }
        }

        // For the motor-type and explosion-proof modes a chooser dialog is shown modally, and the
        // search still continues once it closes.
        mode = Catalog.ab(criteria);
        if (mode == AncillaryCatalog.FanMotorMode.MotorType || mode == AncillaryCatalog.FanMotorMode.ExplosionProof) {
            SelectFanChooseForm chooseForm = new SelectFanChooseForm(Catalog, criteria, mode);
            chooseForm.StartPosition = FormStartPosition.CenterParent;
            chooseForm.ShowDialog(this);
        }
        else if (mode == AncillaryCatalog.FanMotorMode.NonStandardDiameter) {
            // Alternate brands skip this prompt. No turns on DisableInfDiameter, Cancel stops the
            // run, and Yes continues unchanged.
            if (!mainForm.IsAlternateBrand()) {
                DialogResult result = MessageBox.Show(
                "Do you wish to include non-standard diameter fans? These should be confirmed with engineering first.",
                "Product Selection Program", MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Exclamation,
                MessageBoxDefaultButton.Button2);
                if (result == DialogResult.No) {
                    criteria.DisableInfDiameter = true;
                }
                else if (result == DialogResult.Cancel) {
                    return;
                }
            }
        }

        //if the application has not been entered and there are no model filters then warn
        if (((checkedNodes.Count == 0) || (mountingTypes [0] == null)) && (
        (criteria.ProductCode.Length == 0) && (airflow == 0.0d) && (pressure == 0.0d) && (ApplicationCombo.SelectedIndex == 0) && (!criteria.EcFansOnlyFlag) &&
        (MessageBox.Show("This will select from the full product range, which may take some time. Continue?", "Product Selection Program", MessageBoxButtons.YesNoCancel) != DialogResult.Yes))) {
            // The full-range prompt appears only when there is no mounting filter (nothing
            // checked, or the first checked node is a root), no product code, zero airflow and
            // pressure, no application, and the EC-only flag is off; any answer but Yes stops
            // here.
            return;
        }

        // Processes queued window messages so the form can finish redrawing after the closed
        // dialogs before the search starts.
        Application.DoEvents();

        mainForm.ShowProgress();
        // The progress display is shown before the search call and closed after it returns; the
        // returned flag decides which result path follows.
        bool found = Catalog.ac(criteria);
        mainForm.CloseProgress();

        if (found) {
            mainForm.ShowSilencerForm();
        }
        else {
            System.Windows.Forms.MessageBox.Show("No fans were found.\n" +
            Catalog.ac(), "Product Selection Program", MessageBoxButtons.OK,
            MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }
        // The failed-fans report is shown whether or not a fan was found, and the silencer form is
        // refreshed in every case that reaches this point.
        if (showFailedFans) {
            FailedFansForm failedFansForm = new FailedFansForm();
            failedFansForm.SetReport(Catalog);
            failedFansForm.ShowDialog();
        }
        ((MainForm)MdiParent).RefreshSilencerForm();
    }

    /// <summary>
    /// Whichever box raised the event copies its text to the other; any other sender makes the
    /// mirror box's text flow into FlowRateBox.
    /// </summary>
    void SyncFlowRate(object sender, EventArgs e) {
        if (sender == FlowRateBox) {
            FlowRateMirror.Text = FlowRateBox.Text;
        }
        else {
            FlowRateBox.Text = FlowRateMirror.Text;
        }
    }

    /// <summary>
    /// Same pattern as SyncFlowRate, pairing PressureBox with DescriptionTextBox.
    /// </summary>
    void SyncPressure(object sender, EventArgs e) {
        if (sender == PressureBox) {
            DescriptionTextBox.Text = PressureBox.Text;
        }
        else {
            PressureBox.Text = DescriptionTextBox.Text;
        }
    }

    /// <summary>
    /// Selects the whole text of the sending box; the sender must be a TextBox, and an empty box is
    /// left as is.
    /// </summary>
    void SelectAllText(object sender, EventArgs e) {
        TextBox textBox = sender as TextBox;
        if (!string.IsNullOrEmpty(textBox.Text)) {
            textBox.SelectionStart = 0;
            textBox.SelectionLength = textBox.Text.Length;
        }
    }
}
