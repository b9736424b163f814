/*
 * Event handlers for a fan selection settings form that runs as an MDI child of MainForm. On load
 * it takes catalog data and unit settings from the parent form, fills the lists, the tree and the
 * unit combos, and then calls ResetButton_Click to apply default criteria built from the same
 * settings. Paired unit combos for flow and pressure mirror each other and convert the typed value
 * from the previous unit index to the new one, using IsUpdating flags to limit each change to one
 * box. Other handlers keep dependent lists in step (impeller materials, motor types and speeds,
 * voltages), compute air density and draw item images over the tree. Deactivate stores the current
 * tab in MainForm.fanMode, and Load reads it back to choose the opening tab.
 */
using SelectionCore.Fan;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

public partial class ConfigurationForm : Form
{
    private void ConfigurationForm_Load(object sender, EventArgs e)
    {
        MainForm mainForm = null;
        // Assumes the form is always opened as an MDI child of MainForm. If it is not, this cast
        // fails and no other setup runs.
        mainForm = (MainForm)base.MdiParent;
        this.Catalog = mainForm.GetProjectData();
        // A stored tolerance of zero leaves the box with its designer default rather than showing
        // "0".
        if (mainForm.GetUnitSetting("MaxTolerance") != 0)
        {
            int maxTolerance = mainForm.GetUnitSetting("MaxTolerance");
            this.ToleranceMaxBox.Text = maxTolerance.ToString();
        }
        if (mainForm.GetUnitSetting("MinTolerance") != 0)
        {
            this.ToleranceMinBox.Text = Convert.ToString(mainForm.GetUnitSetting("MinTolerance"));
        }
        // The alternate brand hides the auto-save and content areas and shows the model panel.
        // Other brands hide the left group box and retitle the settings panel instead.
        if (mainForm.IsAlternateBrand())
        {
            this.AutoSaveToggle.Visible = false;
            this.ContentPanel.Visible = false;
            this.ModelPanel.Visible = true;
            this.LeftGroupBox.Visible = true;
            if (mainForm.isReadOnly)
            {
                this.SelectionRangeCombo.Items.Remove("OEM");
            }
        }
        else
        {
            this.LeftGroupBox.Visible = false;
            this.SettingsToggle.PanelTitle = "Adjustable Pitch Axial Fan Options";
        }
        // fanMode is written by ConfigurationForm_Deactivate (0 for the General tab, 1 for any
        // other), so the form reopens on AdvancedTab after it was left on a non-General tab.
        if (mainForm.fanMode == 1)
        {
            this.MainTabControl.SelectedTab = this.AdvancedTab;
        }
        this.EnabledCheckBox.Visible = ((MainForm)this.MdiParent).useDatabase;
        // Both flow combos get the same unit list, so one index means the same unit in both, and
        // FlowUnitCombo_SelectedIndexChanged relies on that when it copies indexes between them.
        this.FlowUnitCombo.Items.AddRange(UnitConverter.FlowUnits);
        this.AirflowUnitCombo.Items.AddRange(UnitConverter.FlowUnits);
        ((ComboBox)this.FlowUnitCombo).SelectedIndex = mainForm.GetUnitSetting("Airflow");
        ((ComboBox)this.AirflowUnitCombo).SelectedIndex = ((ComboBox)this.FlowUnitCombo).SelectedIndex;
        this.ThemeHintLabel.Text = UnitConverter.FlowUnits[((ComboBox)this.AirflowUnitCombo).SelectedIndex];
        // Same pairing as the flow combos: both pressure combos share PressureUnits so their
        // indexes can be copied across.
        this.BasicPressureUnitCombo.Items.AddRange(UnitConverter.PressureUnits);
        this.PressureUnitCombo.Items.AddRange(UnitConverter.PressureUnits);
        ((ComboBox)this.BasicPressureUnitCombo).SelectedIndex = mainForm.GetUnitSetting("Pressure");
        ((ComboBox)this.PressureUnitCombo).SelectedIndex = ((ComboBox)this.BasicPressureUnitCombo).SelectedIndex;
        this.ThemeLabel.Text = UnitConverter.PressureUnits[((ComboBox)this.PressureUnitCombo).SelectedIndex];
        this.DistanceUnitCombo.Items.AddRange(UnitConverter.LengthUnits);
        this.DistanceUnitCombo.SelectedIndex = mainForm.GetUnitSetting("Altitude");
        this.ChoiceComboBox.SelectedIndex = 0;
        this.DesignModeBox.SelectedIndex = 0;
        // The leading "Any" entry puts each catalog value at the same index in both From and To
        // lists, which SpeedUnitCombo_SelectedIndexChanged needs when it rewrites both lists by
        // one index.
        this.SpeedFromCombo.Items.Add("Any");
        this.SpeedFromCombo.Items.AddRange(this.Catalog.ab());
        this.SpeedFromCombo.SelectedIndex = 0;
        this.SpeedToCombo.Items.Add("Any");
        this.SpeedToCombo.Items.AddRange(this.Catalog.ab());
        this.SpeedToCombo.SelectedIndex = 0;
        this.SpeedUnitCombo.Items.AddRange(UnitConverter.SpeedUnits);
        ((ComboBox)this.SpeedUnitCombo).SelectedIndex = mainForm.GetUnitSetting("Speed");
        // Same layout as the speed lists: "Any" first, then the Catalog.a0() values at matching
        // indexes in both combos.
        this.DiameterFromCombo.Items.Add("Any");
        this.DiameterFromCombo.Items.AddRange(this.Catalog.a0());
        this.DiameterFromCombo.SelectedIndex = 0;
        this.DiameterToCombo.Items.Add("Any");
        this.DiameterToCombo.Items.AddRange(this.Catalog.a0());
        this.DiameterToCombo.SelectedIndex = 0;
        this.DiameterUnitCombo.Items.AddRange(UnitConverter.ShortLengthUnits);
        ((ComboBox)this.DiameterUnitCombo).SelectedIndex = mainForm.GetUnitSetting("Diameter");
        this.TemperatureUnitCombo.Items.AddRange(UnitConverter.TemperatureUnits);
        this.TemperatureUnitCombo.SelectedIndex = mainForm.GetUnitSetting("Temp");
        this.AltitudeUnitCombo.Items.AddRange(UnitConverter.LengthUnits);
        this.AltitudeUnitCombo.SelectedIndex = mainForm.GetUnitSetting("Altitude");
        this.HumidityUnitCombo.SelectedIndex = 0;
        this.SizeUnitCombo.Items.AddRange(UnitConverter.LengthUnits);
        this.SizeUnitCombo.SelectedIndex = mainForm.GetUnitSetting("Altitude");
        this.EfficiencyTypeCombo.Items.AddRange(FanCriteria.EfficiencyUnitNames);
        // With the alternate brand, the first efficiency entry is shown as "SFP" in place of its
        // FanCriteria name.
        if (mainForm.IsAlternateBrand())
        {
            this.EfficiencyTypeCombo.Items[0] = "SFP";
        }
        this.EfficiencyTypeCombo.SelectedIndex = 0;
        this.BcaComplianceCombo.SelectedIndex = 1;
        this.FilterModeCombo.SelectedIndex = mainForm.GetUnitSetting("FilterMode");
        this.SelectionModeCombo.Items.AddRange(FanCriteria.SelectionModeNames);
        this.SelectionModeCombo.SelectedIndex = 0;
        this.SelectionRangeCombo.SelectedIndex = 0;
        this.ModelCombo.Items.AddRange(FanCriteria.FilterLevelNames);
        this.ModelCombo.SelectedIndex = 0;
        // Called directly so MotorTypeCombo is filled before anything reads it, because setting
        // the index above may not have raised the handler if the index did not change.
        this.ModelCombo_SelectedIndexChanged(sender, e);
        int itemIndex;
        this.InstallationBox.SelectedIndex = 0;
        TreeNode parentNode = null;
        Item item = null;
        // Builds the tree from Catalog.d in order. Items with an empty ParentID go under the root
        // node, and others go under the node whose key matches ParentID, searched at every depth.
        // A parent must come before its children in Catalog.d, because the child's lookup indexes
        // the first Find result.
        for (itemIndex = 0; itemIndex < this.Catalog.d.Count; itemIndex++)
        {
            parentNode = this.FanTreeView.Nodes[0];
            item = (this.Catalog.d[itemIndex] as Item);
            if (item.ParentID.Length > 0)
            {
                parentNode = this.FanTreeView.Nodes.Find(item.ParentID, true)[0];
            }
            parentNode.Nodes.Add(item.ID, item.Name);
        }
        this.FanTreeView.Nodes[0].ExpandAll();
        this.FanTreeView.Nodes[0].EnsureVisible();
        int optionIndex;
        ApplicationOption topOption = null;
        // First pass: only top-level options (empty ParentID) are added, in catalog order.
        for (optionIndex = 0; optionIndex < this.Catalog.e.Count; optionIndex++)
        {
            topOption = (this.Catalog.e[optionIndex] as ApplicationOption);
            if (topOption.ParentID.Length == 0)
            {
                this.ApplicationCombo.Items.Add(topOption);
            }
        }
        // Second pass inserts each child right after its parent. Because each insert goes to
        // parentIndex + 1, children of one parent end up in reverse catalog order: for parent P
        // with children A then B, the list becomes P, A and then P, B, A. A child whose parent is
        // not in the list is skipped.
        for (int childIndex = 0; childIndex < this.Catalog.e.Count; childIndex++)
        {
            ApplicationOption childOption = (this.Catalog.e[childIndex] as ApplicationOption);
            if (childOption.ParentID.Length > 0)
            {
                // Finds the parent by comparing against a new ApplicationOption built from the
                // ParentID, so this depends on ApplicationOption's equality matching on that
                // value.
                int parentIndex = this.ApplicationCombo.Items.IndexOf(new ApplicationOption(childOption.ParentID));
                if (parentIndex >= 0)
                {
                    this.ApplicationCombo.Items.Insert(parentIndex + 1, childOption);
                }
            }
        }
        this.RoomTypeCombo.Items.AddRange(this.Catalog.c.ToArray());
        // Both checked lists start with a checked "None" entry, then the Catalog.ah models for
        // which p() is positive.
        this.IncludeCheckedList.Items.Add(new FanModel("None", '0'), true);
        this.ExcludeCheckedList.Items.Add(new FanModel("None", '0'), true);
        int modelIndex;
        for (modelIndex = 0; modelIndex < this.Catalog.ah.Count; modelIndex++)
        {
            FanModel model = (this.Catalog.ah[modelIndex] as FanModel);
            if (model.p() > 0)
            {
                this.IncludeCheckedList.Items.Add(model);
                this.ExcludeCheckedList.Items.Add(model);
            }
        }
        Impeller[] impellers = this.Catalog.aa("");
        this.ImpellerTypeBox.Items.AddRange(impellers);
        this.ImpellerTypeBox.SelectedIndex = 0;
        this.AncillaryList.Items.AddRange(this.Catalog.GetCategories(AncillaryCategory.CategoryGroup.Fan));
        ElectricSupply[] supplies = this.Catalog.av();
        Array.ForEach<ElectricSupply>(supplies, new Action<ElectricSupply>(ElectricSupply.ApplyDetailedFormat));
        this.ElectricSupplyCombo.Items.AddRange(supplies);
        int supplyIndex;
        // The loop does not stop at the first match, so the last supply with Phases 0 and
        // Frequency 50 is selected. If none match, the combo keeps no selection.
        for (supplyIndex = 0; supplyIndex < supplies.Length; supplyIndex++)
        {
            if (supplies[supplyIndex].Phases == 0 && supplies[supplyIndex].Frequency == 50)
            {
                this.ElectricSupplyCombo.SelectedIndex = supplyIndex;
            }
        }
        this.ElectricPhaseCombo.SelectedIndex = 0;
        this.ElectricFrequencyCombo.SelectedIndex = 0;
        this.ApplicationCombo.SelectedIndex = 0;
        this.ReviewTextBox.Text = string.Empty;
        // UpdateVolume runs before the reset, and ResetButton_Click then empties the room volume
        // and air change boxes.
        this.UpdateVolume();
        this.ResetButton_Click(this, new EventArgs());
    }
    private void VolumeInput_Changed(object sender, EventArgs e)
    {
        this.UpdateVolume();
    }
    private void FlowInput_Changed(object sender, EventArgs e)
    {
        this.UpdateFlowRate();
    }
    private void FanTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Fills the air change box with the upper end of the selected room type's range. Here the
        // value is read from RoomTypeCombo, not from a fan type control.
        double rangeEnd = ((LabeledRange)this.RoomTypeCombo.SelectedItem).GetRangeEnd();
        this.AirChangesBox.Text = rangeEnd.ToString();
    }
    private void FlowUnitCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Only one box is converted per change. The flag set here stops a re-entrant call, raised
        // when the partner combo's index is copied below, from converting FlowRateBox a second
        // time.
        if (this.FlowUnitCombo.c() && !this.FlowUnitCombo.IsUpdating)
        {
            // Converts the typed rate from the unit it was entered in (PreviousSelectedIndex) to
            // the newly chosen unit, then writes it back with up to 3 decimals.
            double flowRate = UnitConverter.ConvertFlowRate(NumberUtilities.ParseDouble(this.FlowRateBox.Text), this.FlowUnitCombo.PreviousSelectedIndex, ((ComboBox)this.FlowUnitCombo).SelectedIndex);
            this.FlowRateBox.Text = NumberUtilities.FormatTrimmed(flowRate, 3);
            this.FlowUnitCombo.IsUpdating = true;
        }
        else if (this.AirflowUnitCombo.c() && !this.AirflowUnitCombo.IsUpdating)
        {
            double mirrorRate = UnitConverter.ConvertFlowRate(NumberUtilities.ParseDouble(this.FlowRateMirror.Text), this.AirflowUnitCombo.PreviousSelectedIndex, ((ComboBox)this.AirflowUnitCombo).SelectedIndex);
            this.FlowRateMirror.Text = NumberUtilities.FormatTrimmed(mirrorRate, 3);
            this.AirflowUnitCombo.IsUpdating = true;
        }
        // Copies the index to the partner combo. When re-entered from the partner, the index is
        // already equal, so the mirroring stops after one round.
        if (sender == this.FlowUnitCombo)
        {
            ((ComboBox)this.AirflowUnitCombo).SelectedIndex = ((ComboBox)this.FlowUnitCombo).SelectedIndex;
        }
        else
        {
            ((ComboBox)this.FlowUnitCombo).SelectedIndex = ((ComboBox)this.AirflowUnitCombo).SelectedIndex;
        }
        this.ThemeHintLabel.Text = UnitConverter.FlowUnits[((ComboBox)this.AirflowUnitCombo).SelectedIndex];
        // Both flags are cleared at the end so the next user change converts again.
        this.FlowUnitCombo.IsUpdating = false;
        this.AirflowUnitCombo.IsUpdating = false;
    }
    private void PressureUnitCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Pressure is shown as a whole number when the chosen units are at index 0, and with two
        // decimals when either checked combo is at a nonzero index.
        string format = null;
        format = "0";
        if (this.PressureUnitCombo.c() && ((ComboBox)this.PressureUnitCombo).SelectedIndex != 0)
        {
            format = "0.00";
        }
        if (this.BasicPressureUnitCombo.c() && ((ComboBox)this.BasicPressureUnitCombo).SelectedIndex != 0)
        {
            format = "0.00";
        }
        // Same one-conversion rule as the flow combos, using PressureBox for the basic combo and
        // DescriptionTextBox for the other one.
        if (this.BasicPressureUnitCombo.c() && !this.BasicPressureUnitCombo.IsUpdating)
        {
            double pressure = UnitConverter.ConvertPressure(NumberUtilities.ParseDouble(this.PressureBox.Text), this.BasicPressureUnitCombo.PreviousSelectedIndex, ((ComboBox)this.BasicPressureUnitCombo).SelectedIndex);
            this.PressureBox.Text = pressure.ToString(format);
            this.BasicPressureUnitCombo.IsUpdating = true;
        }
        else if (this.PressureUnitCombo.c() && !this.PressureUnitCombo.IsUpdating)
        {
            double mirrorPressure = UnitConverter.ConvertPressure(NumberUtilities.ParseDouble(this.DescriptionTextBox.Text), this.PressureUnitCombo.PreviousSelectedIndex, ((ComboBox)this.PressureUnitCombo).SelectedIndex);
            this.DescriptionTextBox.Text = mirrorPressure.ToString(format);
            this.PressureUnitCombo.IsUpdating = true;
        }
        if (sender == this.BasicPressureUnitCombo)
        {
            ((ComboBox)this.PressureUnitCombo).SelectedIndex = ((ComboBox)this.BasicPressureUnitCombo).SelectedIndex;
        }
        else
        {
            ((ComboBox)this.BasicPressureUnitCombo).SelectedIndex = ((ComboBox)this.PressureUnitCombo).SelectedIndex;
        }
        this.ThemeLabel.Text = UnitConverter.PressureUnits[((ComboBox)this.PressureUnitCombo).SelectedIndex];
        this.BasicPressureUnitCombo.IsUpdating = false;
        this.PressureUnitCombo.IsUpdating = false;
    }
    private void VolumeInput_Leave(object sender, EventArgs e)
    {
        this.UpdateVolume();
    }
    private void FlowInput_Leave(object sender, EventArgs e)
    {
        this.UpdateFlowRate();
    }
    private void ChoiceComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Keeps ChoiceComboBox and LeftComboBox on the same index whichever one the user changed.
        if (sender == this.ChoiceComboBox)
        {
            this.LeftComboBox.SelectedIndex = this.ChoiceComboBox.SelectedIndex;
        }
        else
        {
            this.ChoiceComboBox.SelectedIndex = this.LeftComboBox.SelectedIndex;
        }
        // Choice index 1 hides the flow unit and airflow controls, shows the review labels and
        // locks all pressure inputs. Any other index reverses this.
        bool isAlternate = this.ChoiceComboBox.SelectedIndex == 1;
        this.ReviewLabel.Visible = isAlternate;
        this.ReviewHintLabel.Visible = isAlternate;
        this.FlowUnitCombo.Visible = !isAlternate;
        this.AirflowUnitCombo.Visible = !isAlternate;
        this.AirflowBox.Visible = !isAlternate;
        this.DetailsLabel.Visible = !isAlternate;
        this.HintLabel.Visible = !isAlternate;
        this.PressureBox.Enabled = !isAlternate;
        this.DescriptionTextBox.Enabled = !isAlternate;
        this.DesignModeBox.Enabled = !isAlternate;
        this.BasicPressureUnitCombo.Enabled = !isAlternate;
        this.PressureUnitCombo.Enabled = !isAlternate;
    }
    private void MainTabControl_SelectedIndexChanged(object sender, EventArgs e)
    {
        // The preferences labels are hidden only on the tab at index 1.
        if (this.MainTabControl.SelectedIndex == 1)
        {
            this.PreferencesHintLabel.Visible = false;
            this.PreferencesLabel.Visible = false;
            return;
        }
        this.PreferencesHintLabel.Visible = true;
        this.PreferencesLabel.Visible = true;
    }
    private void FanTreeView_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
    {
        this.RootNode = e.Node;
    }
    private void FanTreeView_MouseMove(object sender, MouseEventArgs e)
    {
        // Draws the hovered item's image straight onto the tree's surface, 10 pixels below the
        // pointer.
        ComponentResourceManager resources = null;
        resources = new ComponentResourceManager(typeof(ConfigurationForm));
        Graphics graphics = Graphics.FromHwnd(this.FanTreeView.Handle);
        MainForm mainForm = (MainForm)base.MdiParent;
        Point location = new Point(e.X, e.Y);
        TreeViewHitTestInfo hitInfo = this.FanTreeView.HitTest(location);
        // No node under the pointer: nothing is drawn and any earlier image region is left as it
        // is.
        if (hitInfo.Node == null)
        {
            graphics.Dispose();
            return;
        }
        Item item = this.Catalog.a(hitInfo.Node.Name);
        Image image = null;
        if (item != null)
        {
            image = item.LoadImage(mainForm.GetAppDirectory() + "\\Resources\\");
        }
        // Invalidates the area of the image drawn on the previous move, and Update repaints it at
        // once so the old image is erased before the new one is drawn.
        if (this.ClipRegion != null)
        {
            this.FanTreeView.Invalidate(this.ClipRegion);
        }
        this.FanTreeView.Update();
        if (image != null)
        {
            Rectangle imageBounds = new Rectangle(e.X, e.Y + 10, image.Width, image.Height);
            // Records the drawn area so the next mouse move can erase it.
            this.ClipRegion = new Region(imageBounds);
            graphics.DrawImage(image, e.X, e.Y + 10);
            graphics.Dispose();
            return;
        }
        this.ClipRegion = null;
        graphics.Dispose();
    }
    private void FanTreeView_MouseLeave(object sender, EventArgs e)
    {
        // A full repaint removes any image still drawn over the tree.
        this.FanTreeView.Refresh();
    }
    private void ConfigurationForm_FormClosing(object sender, FormClosingEventArgs e)
    {
    }
    private void ConfigurationForm_Deactivate(object sender, EventArgs e)
    {
        MainForm mainForm = null;
        // Skips writing fanMode while the form is being disposed.
        if (((ConfigurationForm)sender).Disposing)
        {
            return;
        }
        mainForm = (MainForm)this.MdiParent;
        // Records 0 for the General tab and 1 for any other tab. Load reads this value back.
        if (this.MainTabControl.SelectedTab == this.GeneralTab)
        {
            mainForm.fanMode = 0;
            return;
        }
        mainForm.fanMode = 1;
    }
    private void SupplyFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
        ElectricSupply[] supplies = null;
        int frequency;
        // Frequency index 1 means 60, and any other index means 50. Phase index 2 means 3, index 1
        // means 1, and anything else means 0.
        if (this.ElectricFrequencyCombo.SelectedIndex == 1)
        {
            frequency = 60;
        }
        else
        {
            frequency = 50;
        }
        int phases;
        if (this.ElectricPhaseCombo.SelectedIndex == 2)
        {
            phases = 3;
        }
        else if (this.ElectricPhaseCombo.SelectedIndex == 1)
        {
            phases = 1;
        }
        else
        {
            phases = 0;
        }
        this.ElectricVoltageCombo.Items.Clear();
        supplies = this.Catalog.GetElectricSupplies(phases, frequency);
        Array.ForEach<ElectricSupply>(supplies, new Action<ElectricSupply>(ElectricSupply.ApplyCompactFormat));
        // Picks the first supply that ElectricSupply.IsEnabled accepts. If none is accepted,
        // IndexOf returns -1 and the voltage combo is left without a selection.
        ElectricSupply enabledSupply = Array.Find<ElectricSupply>(supplies, new Predicate<ElectricSupply>(ElectricSupply.IsEnabled));
        this.ElectricVoltageCombo.Items.AddRange(supplies);
        if (this.ElectricVoltageCombo.Items.Count > 0)
        {
            this.ElectricVoltageCombo.SelectedIndex = Array.IndexOf<ElectricSupply>(supplies, enabledSupply);
        }
    }
    private void OptionsPanel_Changed(object sender, EventArgs e)
    {
    }
    private void DensityInput_Changed(object sender, EventArgs e)
    {
        double altitude = 0.0;
        double temperature = 0.0;
        double humidity = 0.0;
        // Recomputes density only when temperature, altitude and humidity all parse. Otherwise the
        // density box keeps its last value.
        if (double.TryParse(this.TemperatureBox.Text, out temperature) && double.TryParse(this.AltitudeBox.Text, out altitude) && double.TryParse(this.HumidityBox.Text, out humidity))
        {
            // Temperature and altitude are converted to unit index 0 before
            // NumberUtilities.AirDensity is called.
            temperature = UnitConverter.ConvertTemperature(temperature, this.TemperatureUnitCombo.SelectedIndex, 0);
            altitude = UnitConverter.ConvertLength(altitude, this.AltitudeUnitCombo.SelectedIndex, 0);
            double density = NumberUtilities.AirDensity(altitude, temperature, humidity);
            this.AirDensityBox.Text = density.ToString("0.000");
        }
    }
    private void ResetButton_Click(object sender, EventArgs e)
    {
        MainForm mainForm = null;
        FanCriteria criteria = null;
        mainForm = (MainForm)base.MdiParent;
        // Builds fresh criteria from MainForm's stored settings, so a reset returns to the saved
        // defaults rather than to the form's last state. Load also calls this, so these defaults
        // are applied when the form opens.
        criteria = new FanCriteria("");
        criteria.FilterLevel = (FanCriteria.FilterMode)mainForm.GetUnitSetting("FilterMode");
        if (mainForm.GetUnitSetting("SelectionRange") == 1)
        {
            criteria.FanOem = true;
        }
        else
        {
            criteria.FanOem = false;
        }
        // UnusedCode is set only when BladeMaterial is 1. Otherwise it keeps whatever new
        // FanCriteria gives it.
        if (mainForm.GetUnitSetting("BladeMaterial") == 1)
        {
            criteria.UnusedCode = 'A';
        }
        criteria.ToleranceMin = mainForm.GetUnitSetting("MinTolerance");
        criteria.ToleranceMax = mainForm.GetUnitSetting("MaxTolerance");
        int motorStreamRating = mainForm.GetUnitSetting("MotorStreamRating");
        // The stored integer is turned into text and parsed as a boolean. SkipDuplicates is true
        // exactly when that parse gives false.
        if (!NumberUtilities.ParseBool(motorStreamRating.ToString()))
        {
            criteria.SkipDuplicates = true;
        }
        else
        {
            criteria.SkipDuplicates = false;
        }
        criteria.Phase = mainForm.GetUnitSetting("Phase");
        criteria.Frequency = mainForm.GetUnitSetting("Frequency");
        criteria.Voltage = mainForm.GetUnitSetting("Voltage");
        this.LengthBox.Text = string.Empty;
        this.GridTextThree.Text = string.Empty;
        this.GridTextTwo.Text = string.Empty;
        // Index -1 clears the size unit selection instead of picking a unit.
        this.SizeUnitCombo.SelectedIndex = -1;
        this.RoomVolumeBox.Text = string.Empty;
        this.AirChangesBox.Text = string.Empty;
        // The boxes are cleared first, and then ApplyCriteria loads the new criteria into the
        // form.
        this.ApplyCriteria(criteria);
        this.FanTreeView.e();
    }
    private void ImpellerTypeBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        Impeller impeller = null;
        impeller = (this.ImpellerTypeBox.SelectedItem as Impeller);
        this.ImpellerBox.Items.Clear();
        // The material list is rebuilt for each impeller type, and its first material is selected
        // when the list is not empty.
        this.ImpellerBox.Items.AddRange(impeller.GetMaterials());
        if (this.ImpellerBox.Items.Count > 0)
        {
            this.ImpellerBox.SelectedIndex = 0;
        }
    }
    private void MotorTypeCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        int speedIndex = 0;
        SpecialMotorForm specialMotorForm = null;
        MotorDefinition motorType = null;
        motorType = (this.MotorTypeCombo.SelectedItem as MotorDefinition);
        // The last entry is always the "(Special)" entry that ModelCombo_SelectedIndexChanged
        // appends.
        if (((ComboBox)this.MotorTypeCombo).SelectedIndex == this.MotorTypeCombo.Items.Count - 1)
        {
            // A Tag of "Reload" suppresses the dialog once. The Tag is cleared right after, so the
            // next selection of the special entry opens the dialog again.
            if (this.MotorTypeCombo.Tag == null || !this.MotorTypeCombo.Tag.Equals("Reload"))
            {
                specialMotorForm = new SpecialMotorForm(this.PresetList);
                // Cancelling returns the combo to its previous entry. OK keeps the custom motor in
                // PresetList, typed with the special definition.
                if (specialMotorForm.ShowDialog() != DialogResult.OK)
                {
                    ((ComboBox)this.MotorTypeCombo).SelectedIndex = this.MotorTypeCombo.PreviousSelectedIndex;
                }
                else
                {
                    this.PresetList = specialMotorForm.CustomMotor;
                    this.PresetList.Type = motorType;
                }
            }
            this.MotorTypeCombo.Tag = "";
        }
        // The speed choice is kept only when the motor is two-speed. Otherwise, or when nothing
        // was selected (-1), it falls back to "Single Speed".
        speedIndex = this.MotorSpeedBox.SelectedIndex;
        this.MotorSpeedBox.Items.Clear();
        this.MotorSpeedBox.Items.Add("Single Speed");
        if (motorType.TwoSpeed)
        {
            this.MotorSpeedBox.Items.Add("2 Speed Full & Half");
            this.MotorSpeedBox.Items.Add("2 Speed Full & 2/3");
        }
        else
        {
            speedIndex = 0;
        }
        if (speedIndex == -1)
        {
            speedIndex = 0;
        }
        this.MotorSpeedBox.SelectedIndex = speedIndex;
    }
    private void ConfigurationForm_Activated(object sender, EventArgs e)
    {
        // The tree gets focus on activation unless MainForm reports an edit control of this form
        // already has focus.
        if (!((MainForm)this.MdiParent).HasFocusedEdit(this))
        {
            this.FanTreeView.Focus();
        }
    }
    private void SpeedUnitCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        // An earlier index of -1, meaning no earlier unit, is treated as unit 0.
        int previousIndex = this.SpeedUnitCombo.PreviousSelectedIndex;
        if (previousIndex == -1)
        {
            previousIndex = 0;
        }
        int itemIndex = 0;
        while (itemIndex < this.SpeedFromCombo.Items.Count)
        {
            double value = 0.0;
            // "Any" does not parse and stays unchanged. Numeric entries are converted in place in
            // both From and To lists at the same index.
            if (double.TryParse(this.SpeedFromCombo.Items[itemIndex].ToString(), out value))
            {
                double converted = UnitConverter.ConvertRotationalSpeed(value, previousIndex, ((ComboBox)this.SpeedUnitCombo).SelectedIndex);
                string text = converted.ToString();
                this.SpeedFromCombo.Items[itemIndex] = text;
                this.SpeedToCombo.Items[itemIndex] = text;
            }
            itemIndex++;
        }
    }
    private void DiameterUnitCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        string text = null;
        int previousIndex = this.DiameterUnitCombo.PreviousSelectedIndex;
        if (previousIndex == -1)
        {
            previousIndex = 0;
        }
        for (int itemIndex = 0; itemIndex < this.DiameterFromCombo.Items.Count; itemIndex++)
        {
            double value = 0.0;
            if (double.TryParse(this.DiameterFromCombo.Items[itemIndex].ToString(), out value))
            {
                double converted = UnitConverter.ConvertShortLength(value, previousIndex, ((ComboBox)this.DiameterUnitCombo).SelectedIndex);
                // Values are shown with two decimals, and a trailing ".00" is cut off. For
                // example, 12 becomes "12.00" and then "12", while 25.4 stays "25.40".
                text = converted.ToString("0.00");
                if (text.EndsWith(".00"))
                {
                    text = text.Substring(0, text.Length - 3);
                }
                this.DiameterFromCombo.Items[itemIndex] = text;
                this.DiameterToCombo.Items[itemIndex] = text;
            }
        }
    }
    private void AncillaryList_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        AncillaryCategory category = null;
        category = (this.AncillaryList.Items[e.Index] as AncillaryCategory);
        // ItemCheck fires before the check state changes, so CheckedItems does not yet include
        // this item. More than 9 means 10 are already checked, and an 11th check is turned back.
        if (this.AncillaryList.CheckedItems.Count > 9 && e.NewValue == CheckState.Checked)
        {
            MessageBox.Show("You can only pre-select 10 ancillary categories.", "Product Selection Program");
            e.NewValue = CheckState.Unchecked;
            return;
        }
        // Checking "Other" asks for a custom K factor. If the entry is not numeric, a message is
        // shown, the stored K factor is left unchanged and the item still becomes checked.
        if (category.Description == "Other" && e.NewValue == CheckState.Checked)
        {
            string input = null;
            if (MainForm.ShowInputBox("K Factor", "Enter custom K factor:", ref input, 6) == DialogResult.OK)
            {
                double kFactor = 0.0;
                if (double.TryParse(input, out kFactor))
                {
                    category.Kfactor = kFactor;
                }
                else
                {
                    MessageBox.Show("K factor must be numeric.");
                }
            }
        }
    }
    private void OptionsFlowPanel_MouseClick(object sender, MouseEventArgs e)
    {
        this.OptionsFlowPanel.Focus();
    }
    private void ConfigurationForm_Resize(object sender, EventArgs e)
    {
        // The expand prompt is shown only while the form is shorter than 470 pixels.
        this.ExpandPanel.Visible = (this.Height < 470);
        this.OptionsFlowPanel.ResumeLayout(true);
    }
    private void ExpandPanel_Click(object sender, EventArgs e)
    {
        this.ExpandPanel.Visible = false;
        // Count holds the height recorded in ConfigurationForm_Shown, so expanding restores the
        // form's first shown height.
        this.Height = this.Count;
    }
    private void ExpandLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        this.ExpandPanel.Visible = false;
        this.Height = this.Count;
    }
    private void ActionComboBox_DrawItem(object sender, DrawItemEventArgs e)
    {
        Font font = null;
        Brush brush = null;
        string text = null;
        font = this.ApplicationCombo.Font;
        brush = Brushes.Black;
        text = this.ApplicationCombo.Items[e.Index].ToString();
        // Top-level application entries are drawn bold, except index 0.
        if (e.Index != 0 && (this.ApplicationCombo.Items[e.Index] as ApplicationOption).ParentID == "")
        {
            font = new Font(font, FontStyle.Bold);
        }
        if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
        {
            brush = SystemBrushes.HighlightText;
            Rectangle selectedBounds = e.Bounds;
            e.Graphics.FillRectangle(SystemBrushes.Highlight, selectedBounds);
        }
        else
        {
            Rectangle bounds = e.Bounds;
            e.Graphics.FillRectangle(SystemBrushes.Window, bounds);
        }
        RectangleF textBounds = e.Bounds;
        e.Graphics.DrawString(text, font, brush, textBounds);
    }
    private void ActionComboBox_SelectionChangeCommitted(object sender, EventArgs e)
    {
        // A top-level entry other than index 0 cannot be chosen. Because of how Load orders the
        // list, the next item is that entry's most recently inserted child, so selection moves
        // there and the list reopens.
        if (this.ApplicationCombo.SelectedIndex != 0 && (this.ApplicationCombo.Items[this.ApplicationCombo.SelectedIndex] as ApplicationOption).ParentID == "")
        {
            MessageBox.Show("Please select a more specific " + this.ApplicationCombo.Text + " application.");
            if (this.ApplicationCombo.SelectedIndex < this.ApplicationCombo.Items.Count - 1)
            {
                this.ApplicationCombo.SelectedIndex++;
            }
            this.ApplicationCombo.DroppedDown = true;
        }
    }
    private void ConfigurationForm_Shown(object sender, EventArgs e)
    {
        // Records the first displayed height, which the expand handlers restore.
        this.Count = this.Height;
    }
    private void HelpPicture_Click(object sender, EventArgs e)
    {
        MainForm mainForm = null;
        mainForm = (MainForm)base.MdiParent;
        // Each of the four picture boxes opens its own help topic. Any other sender does nothing.
        if (sender == this.LogoPictureBox)
        {
            mainForm.ShowHelpTopic("::/source/fan/fan-basic.htm#Application");
            return;
        }
        if (sender == this.IconPictureBox)
        {
            mainForm.ShowHelpTopic("::/source/fan/fan-basic.htm#Airflow");
            return;
        }
        if (sender == this.StampPictureBox)
        {
            mainForm.ShowHelpTopic("::/source/fan/fan-basic.htm#Pressure");
            return;
        }
        if (sender == this.BadgePictureBox)
        {
            mainForm.ShowHelpTopic("::/source/fan/fan-basic.htm#Electrical");
        }
    }
    private void OverflowComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // OverflowToggle is shown only when the selection range is at index 1.
        this.OverflowToggle.Visible = (this.SelectionRangeCombo.SelectedIndex == 1);
    }
    private void ComboBox_DropDown(object sender, EventArgs e)
    {
        ComboBox comboBox = (ComboBox)sender;
        int dropDownWidth = comboBox.DropDownWidth;
        Graphics graphics = comboBox.CreateGraphics();
        Font font = comboBox.Font;
        // The scroll bar width is added only when the items exceed MaxDropDownItems, so the list
        // scrolls.
        int scrollBarWidth = ((comboBox.Items.Count <= comboBox.MaxDropDownItems) ? 0 : SystemInformation.VerticalScrollBarWidth);
        int padding = scrollBarWidth;
        // Every item must be a LabeledRange for this loop to work. The drop-down only grows to fit
        // the widest item and never shrinks below its current width.
        foreach (LabeledRange range in ((ComboBox)sender).Items)
        {
            int width = (int)graphics.MeasureString(range.ToString(), font).Width + padding;
            if (dropDownWidth < width)
            {
                dropDownWidth = width;
            }
        }
        comboBox.DropDownWidth = dropDownWidth;
    }
    private void UnlockOptions_DoubleClick(object sender, EventArgs e)
    {
        string password = null;
        MainForm mainForm = null;
        mainForm = (MainForm)base.MdiParent;
        MainForm.ShowInputBox("You want more options?", "Password", ref password, 12);
        // The toggle becomes visible only when the entered text equals a fixed string. Any other
        // text hides it.
        this.OverflowToggle.Visible = password.Equals("HIDDEN_OPTIONS_PASSWORD");
    }
    private void ModelCombo_SelectedIndexChanged(object sender, EventArgs e)
    {
        MotorDefinition[] motorTypes = null;
        string filterCode = null;
        MotorDefinition motorType = null;
        this.MotorTypeCombo.Items.Clear();
        MainForm mainForm = null;
        mainForm = (MainForm)base.MdiParent;
        motorTypes = this.Catalog.az();
        // With the alternate brand and a model selected, only motors whose SpecialMode matches
        // that model's FilterLevelCodes entry are listed.
        if (mainForm.IsAlternateBrand() && this.ModelCombo.SelectedIndex > -1)
        {
            filterCode = FanCriteria.FilterLevelCodes[this.ModelCombo.SelectedIndex];
            for (int motorIndex = 0; motorIndex < motorTypes.Length; motorIndex++)
            {
                motorType = motorTypes[motorIndex];
                if (motorType.SpecialMode == filterCode)
                {
                    this.MotorTypeCombo.Items.Add(motorType);
                }
            }
        }
        else
        {
            this.MotorTypeCombo.Items.AddRange(motorTypes);
        }
        // If filtering leaves no motors, the full list is used, so the combo always has at least
        // one real motor before the special entry.
        if (this.MotorTypeCombo.Items.Count == 0)
        {
            this.MotorTypeCombo.Items.AddRange(motorTypes);
        }
        // The special entry is always appended last, which is the position
        // MotorTypeCombo_SelectedIndexChanged checks for.
        this.MotorTypeCombo.Items.Add(new MotorDefinition("SPECIAL", "(Special)"));
        ((ComboBox)this.MotorTypeCombo).SelectedIndex = 0;
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // base.Dispose(true) sits in finally so the base form is still disposed if
            // DisposeComponents throws.
            try
            {
                this.DisposeComponents();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
