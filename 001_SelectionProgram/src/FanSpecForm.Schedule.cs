/*
 * Drives a fan specification form that either adds a newly chosen fan, with any inlet and outlet
 * silencers, to the project schedule, or edits a fan line that is already in it. The runtime type
 * of the form's Tag decides which: a FanSelection means a fresh selection, and a FanSelectionLine
 * means an existing schedule line. LoadFanSpec must run first, because it fills
 * SettingsStoreField, FanSelection, ItemTemplate and DrawingBuilder, which the handlers read; it
 * also holds IsInitialized true while loading so change handlers skip their side effects. A fan is
 * tied to its silencers by a shared GUID: the fan selection's SilencerID matches each silencer's
 * LinkedFanId, and the replace, quantity and location updates all search on it. Defining DEBUG
 * keeps the Debug.Print calls compiled in.
 */
#define DEBUG

using System;
using System.Diagnostics;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.IO;

public partial class FanSpecForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Handles both modes set up by LoadFanSpec. An existing line is swapped for the edited clone.
    /// A new selection becomes a FanSelectionLine, and its silencers become QuoteItems; these are
    /// added to the schedule or replace the part currently selected there.
    /// </summary>
    private void AddToButton_Click(object sender, EventArgs e)
    {
        Debug.Print("FanSpec::btnAddTo_Click");
        // The form must be an MDI child of a MainForm, and every method here that reads mainForm
        // relies on that cast.
        MainForm mainForm = (MainForm)this.MdiParent;
        FanSelectionLine qi=null;
        QuoteItem qis1=null;
        QuoteItem qis2=null;
    
        // This is an exact runtime type test, so a subclass of FanSelectionLine would fall to the
        // new-selection branch. Tag must not be null here.
        if( this.Tag.GetType().Equals(typeof(FanSelectionLine)) )
        {
            qi = (FanSelectionLine)this.Tag;
                          
            // ItemTemplate is the clone taken in LoadFanSpec. The quantity and alternative
            // checkbox are bound to Tag, not to the clone, so their edited values are copied over
            // before the clone replaces the line.
            ItemTemplate.Quantity = qi.Quantity;
            ItemTemplate.IsAlternative = qi.IsAlternative;

            mainForm.Project.Fans.ReplacePart(qi, ItemTemplate);
        }
        else
        {
            // common code for fans and sound attenuators..
            SaveAncillaries();
            // SaveAncillaries runs first so that the visible ancillary rows are already written
            // into SettingsStoreField when the new line is built from it.
            qi = new FanSelectionLine(SettingsStoreField,DescriptionBox.Text,DetailBox54.Text);

            if (SettingsStoreField.SelectedInletSilencer != null || SettingsStoreField.SelectedOutletSilencer != null)
            {
                // One fresh GUID is stored as the fan selection's SilencerID and as the
                // LinkedFanId of each silencer below. Later lookups find a fan's silencers by this
                // equality.
                Guid g = Guid.NewGuid();
                SettingsStoreField.SilencerID = g;
                
                if (SettingsStoreField.SelectedInletSilencer != null)
                {
                    // The location and designation typed for the fan are copied onto both the
                    // silencer's Item and the silencer selection itself, so both places carry the
                    // fan's values.
                    SettingsStoreField.SelectedInletSilencer.Item.Location = DescriptionBox.Text;
                    SettingsStoreField.SelectedInletSilencer.Item.Designation = DetailBox54.Text;
                    SettingsStoreField.SelectedInletSilencer.Location = DescriptionBox.Text;
                    SettingsStoreField.SelectedInletSilencer.Designation = DetailBox54.Text;
                    qis1 = new QuoteItem(SettingsStoreField.SelectedInletSilencer, DescriptionBox.Text, DetailBox54.Text);
				
                    qis1.Selection.LinkedFanId = SettingsStoreField.SilencerID;
                    qis1.IsAlternative = DetailCheck1.Checked ? true : false; 

                    // Without a database and without existing data, every new item gets a price of
                    // zero. The same rule is applied to the outlet silencer and to the fan line
                    // below.
                    if (!mainForm.useDatabase && !mainForm.hasExistingData && qis1 != null)
                    {
                        qis1.PriceEach = 0;
                    }
                    Application.DoEvents();
                }
                if (SettingsStoreField.SelectedOutletSilencer != null)
                {
                    SettingsStoreField.SelectedOutletSilencer.Item.Location = DescriptionBox.Text;
                    SettingsStoreField.SelectedOutletSilencer.Item.Designation = DetailBox54.Text;
                    SettingsStoreField.SelectedOutletSilencer.Location = DescriptionBox.Text;
                    SettingsStoreField.SelectedOutletSilencer.Designation = DetailBox54.Text;
                    Application.DoEvents();
                    qis2 = new QuoteItem(SettingsStoreField.SelectedOutletSilencer, DescriptionBox.Text, DetailBox54.Text);
                    qis2.IsAlternative = DetailCheck1.Checked ? true : false;
                    qis2.Selection.LinkedFanId = SettingsStoreField.SilencerID;
                    if (!mainForm.useDatabase && !mainForm.hasExistingData && qis2 != null)
                    {
                        qis2.PriceEach = 0;
                    }
                }
            }
            if (!mainForm.useDatabase && !mainForm.hasExistingData)
            {
                qi.PriceEach = 0;
            }

            // The alternative flag of the fan line follows the same checkbox that was used for the
            // silencers.
            qi.IsAlternative = DetailCheck1.Checked ? true : false;

            // A null CurrentPart means nothing is selected in the fan schedule, so the line is
            // appended. Otherwise the selected part is replaced, which matches the "Add to
            // Schedule" or "Replace in Schedule" caption that LoadFanSpec chose.
            if( mainForm.Project.Fans.CurrentPart == null)
            {
                
                mainForm.Project.Fans.AddPart(qi);
                // The silencer prompt is shown only when CurrentPart is still null after AddPart
                // and at least one silencer was chosen. Answering No leaves the fan in the
                // schedule without silencers.
                if (mainForm.Project.Fans.CurrentPart == null)
                {
                    if( (qis1 != null || qis2 != null) &&
                    MessageBox.Show("Do you want to add the silencer(s) to the Schedule?",
                        "Product Selection Program",
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (qis1 != null)
                        {
                            mainForm.Project.Silencers.AddPart(qis1);
                        }
                        if (qis2 != null)
                        {
                            mainForm.Project.Silencers.AddPart(qis2);
                        }
                    }
                }
            }
            else
            {
                mainForm.Project.Fans.ReplacePart(mainForm.Project.Fans.CurrentPart, qi);
                // Linked silencers are looked up by the SilencerID of whatever CurrentPart is
                // after the replace, not by the GUID made for the new silencers.
                FanSelectionLine selectedFan = (FanSelectionLine)mainForm.Project.Fans.CurrentPart;
                // Holds the list positions in Silencers.Items of the silencers linked to the old
                // fan, with -1 meaning none. The first two linked silencers found fill the slots
                // in order.
                Int32[] ids = new Int32[2];
                Int32 found = 0;
                ids[0] = -1;
                ids[1] = -1;
                QuoteItem qisToBeReplaced=null;
                QuoteItem secondToBeReplaced=null;

                // A SilencerID equal to NumberUtilities.ToGuid("0") is treated as having no linked
                // silencers, so the scan is skipped and both slots stay at -1.
                if (selectedFan.Selection.SilencerID != NumberUtilities.ToGuid("0"))
                {
                    // Only the first two matches are kept. For example, if linked silencers sit at
                    // positions 1, 4 and 6, then ids becomes {1, 4} and the one at 6 is left in
                    // the schedule.
                    for (Int32 i = 0; i < mainForm.Project.Silencers.Parts.Count; i++)
                    {
                        QuoteItem silencerItem = (QuoteItem)mainForm.Project.Silencers.Parts[i];
                        if (silencerItem.Selection.LinkedFanId.Equals(selectedFan.Selection.SilencerID) && found<2)
                        {
                            ids[found] = i;
                            found++;
                        }
                    }
                }

				// When old linked silencers exist but no new ones were chosen, the shorter
				// question is asked instead. Answering Yes then only removes the old silencers.
				string msg = "Do you want to update silencer schedule with the new silencers in the new fan?";
                if (ids[0] != -1 && qis1 == null && qis2 == null)
                {
                    msg = "Do you want to update silencer schedule?";
                }

                // The silencer schedule is touched when old linked silencers exist, when new ones
                // were chosen, or both.
                Boolean replaceSilencer = ids[0] != -1 || qis1 != null || qis2!=null ;

                if (replaceSilencer)
                {
                    // The new fan line takes over the SilencerID of the current part, so the
                    // silencers re-added below are relinked to that ID and not to the one made
                    // earlier.
                    qi.Selection.SilencerID = ((FanSelectionLine)mainForm.Project.Fans.CurrentPart).Selection.SilencerID;
                }
                // if fan is being updated
                if (mainForm.Project.Fans.CurrentPart != null && replaceSilencer && MessageBox.Show(msg,
                "Product Selection Program",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // remove both silencers
                    if (ids[0] != -1) { qisToBeReplaced = (QuoteItem)mainForm.Project.Silencers.Parts[ids[0]]; }
                    // Both silencer references are fetched by position before either is removed,
                    // so the second lookup does not depend on positions that the first removal
                    // could shift.
                    if (ids[1] != -1) { secondToBeReplaced = (QuoteItem)mainForm.Project.Silencers.Parts[ids[1]]; }

                    if (qisToBeReplaced != null) { mainForm.Project.Silencers.RemovePart(qisToBeReplaced); }
                    if (secondToBeReplaced != null) { mainForm.Project.Silencers.RemovePart(secondToBeReplaced); }

					// re-add silencers
                    if (qis1 != null)
                    {
                        // The new silencers are relinked to the fan line's SilencerID before being
                        // added, which overrides the LinkedFanId set when they were built.
                        qis1.Selection.LinkedFanId = qi.Selection.SilencerID;
                        mainForm.Project.Silencers.AddPart(qis1);
                    }
                    if (qis2 != null)
                    {
                        qis2.Selection.LinkedFanId = qi.Selection.SilencerID;
                        mainForm.Project.Silencers.AddPart(qis2);
                    }
                }
            }
            // Every path through the new-selection branch ends by showing the product list. The
            // schedule form opens only when a database is in use.
            mainForm.ShowProductList(qi);

            if( mainForm.useDatabase )
            {
                mainForm.ShowScheduleForm(qi);
            }
        }
    }

    #region Events
    /// <summary>
    /// Fills a row's quantity and price boxes from the ancillary picked in one of the row combo
    /// boxes, then moves the caret to the end of the combo text.
    /// </summary>
    private void OnAncillaryComboChanged(Object sender, EventArgs e)
    {
		System.Windows.Forms.ComboBox thisControl = null;
		AncillarySelection ai = null;
		int tempInt=-1;

		thisControl = (System.Windows.Forms.ComboBox)sender;
		if(thisControl.SelectedIndex==-1)
		{
			thisControl.Text="";
		}

		// The row number is the position of the sender in AncillaryComboBoxes, and the same index
		// is used for the quantity and price boxes. A combo that is not in the array gives -1, and
		// the row is left untouched.
		tempInt = Array.IndexOf(AncillaryComboBoxes,thisControl);
		if(tempInt!=-1 && thisControl.SelectedItem != null && thisControl.SelectedItem.GetType().Equals(typeof(AncillarySelection))){
			ai = thisControl.SelectedItem as AncillarySelection;
			// A stored quantity of 0 is shown as 1. The price is rounded to a whole number for
			// display, so 123.6 shows as "124".
			if(ai.Quantity == 0) {
				AncillaryQuantityBoxes[tempInt].Text="1";
			}else{
				Int32 tempQty = ai.Quantity;
				AncillaryQuantityBoxes[tempInt].Text=tempQty.ToString();
			}
			double tempPrice = ai.Price;
			AncillaryPriceBoxes[tempInt].Text=tempPrice.ToString("0");
		}

        if( thisControl.Text.Length > 0 )
        {
            thisControl.SelectionStart = thisControl.Text.Length;
        }
    }
	#endregion

    /// <summary>
    /// Sets up the form for the mode chosen by Tag's type, binds the fan data, draws the
    /// performance charts and preview drawing, and loads ancillaries and running costs.
    /// IsInitialized is true during the load so handlers that test it do nothing.
    /// </summary>
    public void LoadFanSpec()
    {
        this.IsInitialized = true;

        SetReadOnlyMode();

        MainForm mainForm = (MainForm)this.MdiParent;
        mainForm.ClearDataBindings(this);

        this.FieldBox8.ReadOnly=true;
        DetailBox61.ReadOnly=true;
        this.ConfigPanel.Visible = mainForm.IsAlternateBrand();
        GroupBox4.Visible = mainForm.IsAlternateBrand();

        // The cost breakdown button needs a database and either the cost-breakdown setting or the
        // "FNTK" country code.
        if( (mainForm.showCostBreakdown || mainForm.countryCode.Equals("FNTK")) && mainForm.useDatabase )
        {
            ActionButton1.Visible=true;
        }
        else
        {
            ActionButton1.Visible=false;			
        }

        this.DetailBox22.Visible=true;
        this.FieldBox9.Visible=true;
        this.DetailCombo3.Visible = false;
        this.DetailCombo4.Visible = false;
        ExtraCombo3.Visible = false;
        DetailLabel30.Visible = false;
        ExtraPanel4.Visible = false;

        // set default selection values
        RowCount = mainForm.GetUnitSetting("Airflow");
        // The three unit settings are used here as indexes into UnitConverter's flow, pressure and
        // speed unit arrays to build the axis labels. Each setting must therefore lie within the
        // range of its array.
        ColumnCount = mainForm.GetUnitSetting("Pressure");
        SelectedIndex = mainForm.GetUnitSetting("Speed");
        this.OptionLabel3.Text = "Air Flow: (" + UnitConverter.FlowUnits[RowCount] + ")";
        this.DetailLabel2.Text = OptionLabel3.Text;
        this.ExtraLabel4.Text = OptionLabel3.Text;

        this.FieldLabel3.Text = "Speed: (" + UnitConverter.SpeedUnits[SelectedIndex] + ")";

        this.DetailLabel1.Text = "Static Pressure: (" + UnitConverter.PressureUnits[ColumnCount] + ")";
        this.DetailLabel19.Text = "Total Pressure: (" + UnitConverter.PressureUnits[ColumnCount] + ")";
        this.DetailLabel3.Text = "Selection Pressure: (" + UnitConverter.PressureUnits[ColumnCount] + ")";
                            
        // A FanSelection gets the add or replace button. A FanSelectionLine gets the price editing
        // controls bound to the line. Any other type shows a message and stops loading.
        if (this.Tag.GetType().Equals(typeof(FanSelection)) )
        {	
            SettingsStoreField = ((FanSelection)this.Tag).GetSelectedFan();
			if( mainForm.Project.Fans.CurrentPart == null){
				FirstButton.Text = "Add to Schedule";
			}else{
				FirstButton.Text = "Replace in Schedule";
			}
			FirstButton.Visible=true;
            ActionButton2.Visible=false;
            ActionButton3.Visible=false;
            ConnectionPanel.Visible=false;
            DescriptionBox.Text = SettingsStoreField.QuoteItem.Location;
            DetailBox54.Text = SettingsStoreField.QuoteItem.Designation;
        }
        else if (this.Tag.GetType().Equals(typeof(FanSelectionLine)))
        {
            // The clone is kept as ItemTemplate, and AddToButton_Click later swaps it in for the
            // line held in Tag.
            ItemTemplate = ((FanSelectionLine)this.Tag).Clone();
            SettingsStoreField = ((FanSelectionLine)this.Tag).Selection;

            //hide add button..
            FirstButton.Visible=false;
            ActionButton2.Visible=true;
            ActionButton3.Visible=true;
            this.DetailLabel17.Visible = mainForm.showTax;
            this.DetailBox30.Visible = mainForm.showTax;
            this.DetailLabel18.Visible = mainForm.showTax;
            this.DetailBox31.Visible = mainForm.showTax;

            DetailCheck1.DataBindings.Add(new Binding("Checked",this.Tag,"IsAlternative"));
            // bind drop down menus
            StatusIndicatorHost.Items.Clear();
            for(int i=0;i<5;i++){
                // Each plan combo lists five entries, lettered on from FirstPlanLetter with that
                // plan's cost. With 'A' and PlanCosts {10, 15, ...} this gives "A - 10%", "B -
                // 15%" and so on. PlanCosts must hold at least five values, and the list order
                // must match the Plan index that the SelectedIndex binding below reads and writes.
                StatusIndicatorHost.Items.Add(((char)(ItemTemplate.ParentPart.FirstPlanLetter+i))+" - "+ItemTemplate.ParentPart.PlanCosts[i]+"%");
            }
            ExtraCombo4.Items.Clear();
            for(int i=0;i<5;i++){
                ExtraCombo4.Items.Add(((char)(ItemTemplate.ParentPart.FirstPlanLetter+i))+" - "+ItemTemplate.ParentPart.PlanCosts[i]+"%");
            }
            // bind data
            if (!mainForm.useDatabase)
            {
                // Without a database the price box edits AdjustedPricePerUnit, and
                // OnPriceEachChanged passes typed values to SetPriceFromMarkup. With a database it
                // edits PriceEach directly.
                DetailBox24.DataBindings.Add(new Binding("Text", this.Tag, "AdjustedPricePerUnit"));
            }
            else
            {
                DetailBox24.DataBindings.Add(new Binding("Text", this.Tag, "PriceEach"));
            }
            StatusIndicatorHost.DataBindings.Add(new Binding("SelectedIndex",this.Tag,"Plan"));
            ExtraCombo4.DataBindings.Add(new Binding("SelectedIndex",this.Tag,"AncilPlan"));
            DetailBox28.DataBindings.Add(new Binding("Text",this.Tag,"FreightPerc"));
            DetailBox26.DataBindings.Add(new Binding("Text",this.Tag,"Quantity"));
            DetailBox30.DataBindings.Add(new Binding("Text",this.Tag,"TaxPerc"));
            DetailBox32.DataBindings.Add(new Binding("Text",this.Tag,"ItemNotes"));
            // The price labels are filled only after the bindings exist, because they read the
            // line's bound values.
            UpdatePriceLabels();
            if (mainForm.useDatabase) this.LoadProformaSelection();
        }
        else
        {
            MessageBox.Show("Unhandled " + this.Tag.GetType().ToString());
            return;
        }

        // get full selection data
        AncillaryCatalog specAncillaries = mainForm.GetProjectData();

        // if fan selection
        if(SettingsStoreField != null){
            // get fan details
            FanSelection = SettingsStoreField.Model;
            // The button is shown only when the model has a non-empty WebLink.
            if(!string.IsNullOrEmpty(FanSelection.WebLink)){
                CancelButton.Visible=true;
            }else{
                CancelButton.Visible=false;
            }
            // bind the fan data
            DescriptionBox.DataBindings.Add(new Binding("Text",(Object)SettingsStoreField,"Location"));
            DetailBox54.DataBindings.Add(new Binding("Text",(Object)SettingsStoreField,"Designation"));
            DetailBox62.DataBindings.Add(new Binding("Text",(Object)FanSelection,"ProductCodeOnly"));
            FieldBox12.DataBindings.Add(new Binding("Text",(Object)FanSelection,"RangeDescription"));
            mainForm.AddBinding(DiameterBox,"Text",(Object)FanSelection,"Diameter");
            mainForm.AddBinding(FieldBox5,"Text",(Object)FanSelection,"Weight");
            mainForm.AddBinding(FieldBox7,"Text",(Object)SettingsStoreField,"ActualPower");
            mainForm.AddBinding(FieldBox2,"Text",(Object)SettingsStoreField,"PeakShaftPower");

            // The chart builder is sized from the current panel sizes, so the images fit the
            // layout at load time.
            int x = this.PerformanceSplitContainer.Panel1.Width;
            int y = this.PerformanceSplitContainer.Panel1.Height;
            int vemY = this.InnerSplitContainer.Panel1.Height;
            int vodY = this.ContentSplitter.Panel1.Height;
            // Power is charted as impeller power by default. It switches to input power for
            // non-belt-driven ranges under the alternate brand, or for AXIAL power types
            // otherwise.
            FanCurveChart.PowerSource dt = FanCurveChart.PowerSource.ImpellerPower;
            if (((MainForm)this.MdiParent).IsAlternateBrand())
            {
                ExtraGroup2.Visible = true;
                if (!FanSelection.Range.IsBeltDriven())
                {
                    GroupBox1.Visible = false;
                    dt = FanCurveChart.PowerSource.InputPower;
                }
                else
                {
                    GroupBox1.Visible = true;
                }

            }
            else
            {
                ExtraGroup2.Visible = true;
                ExtraCombo2.Visible = true;
                if (SettingsStoreField.Model.PowerType == PowerType.AXIAL)
                {
                    ExtraCombo2.SelectedIndex = 1;
                    dt = FanCurveChart.PowerSource.InputPower;
                }
                else
                {
                    ExtraCombo2.SelectedIndex = 0;
                }
            }
            FanCurveChart.PressureMode gdt = FanCurveChart.PressureMode.Static;
            DrawingBuilder = new FanCurveChart(x, y, vemY, vodY, FanCurveChart.AxisScale.Linear, dt, gdt);
            // The chart's _Deleted event is routed to OnRecalculateClick. The operating point must
            // be added before the three images are taken from the chart.
            DrawingBuilder._Deleted += new FanCurveChart.DeletedEventHandler(this.OnRecalculateClick);
            DrawingBuilder.AddOperatingPoint(SettingsStoreField);

            // use these created images..
            PerformanceBox.Image = DrawingBuilder.GetPowerImage();
            ExtraOptionCatalog.Image = DrawingBuilder.GetEfficiencyImage();
            AncillaryOptionCatalog.Image = DrawingBuilder.GetPressureImage();
            string conversionString = string.Empty;
            // Only correction factors above 1 are listed, each followed by " / ". For example, a
            // frequency factor of 1.2 and a temperature factor of 1.05 give "V x 1.20 / W x 1.05 /
            // ", and the Substring drops the final "/ " to leave "V x 1.20 / W x 1.05 ".
            if (SettingsStoreField.QuoteItem.Conv_FreqCorr > 1)
            {
                Double freqConv = SettingsStoreField.QuoteItem.Conv_FreqCorr;
                conversionString = conversionString + "V x " +  freqConv.ToString("0.00") + " / ";
            }
            if (SettingsStoreField.QuoteItem.Conv_PressCorr > 1)
            {
                Double pressConv = SettingsStoreField.QuoteItem.Conv_PressCorr;
                conversionString = conversionString + "P x " + pressConv.ToString("0.00") + " / ";
            }
            if (SettingsStoreField.QuoteItem.Conv_TempCorr > 1)
            {
                Double tempConv = SettingsStoreField.QuoteItem.Conv_TempCorr;
                conversionString = conversionString + "W x " + tempConv.ToString("0.00") + " / ";
            }
            if (!string.IsNullOrEmpty(conversionString))
            {
                ExtraLabel14.Text = conversionString.Substring(0, conversionString.Length - 2);
                ExtraLabel14.Visible = true;
            }
            else
            {
                ExtraLabel14.Visible = false;
            }

            // Without a Range, the banding panels, results, logo and drawing are all skipped;
            // ancillaries and running costs still load.
            if (FanSelection.Range == null)
            {
                MessageBox.Show("Not enough data to show " + FanSelection.ProductCodeOnly);
            }
            else
            {
                CreateBandingPanels();
                RefreshResults();
                LogoPictureBox.Image = FanSelection.Range.LoadImage(mainForm.GetAppDirectory() + "\\Resources\\");

                // check has a drawing..
                try
                {
                    // Black is the fallback background. A .fjp image takes its background from
                    // pixel (2, 2) so the box blends with the image edge. Otherwise the .fdx file
                    // is read and rendered at the box size at 96 dpi. ReportWriterField stays null
                    // for the image case, and OnShowDrawingClick relies on that. Any failure
                    // leaves the preview empty.
                    Color thecolor = Color.Black;
					this.PreviewPictureBox.BackColor=thecolor;
                    string filepath = mainForm.GetAppDirectory() + "\\Resources\\Drawings\\" + FanSelection.DrawingFile;
                    if (File.Exists(filepath + ".fjp"))
                    {
                        ReportWriterField = null;
                        this.PreviewPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
                        Image fjpfile = Image.FromFile(filepath + ".fjp");
                        thecolor = ((Bitmap)fjpfile).GetPixel(2, 2);
                        this.PreviewPictureBox.BackColor = thecolor;
                        PreviewPictureBox.Image = fjpfile;
                    }
                    else
                    {
                        ReportWriterField = new DxfReader(FanSelection.ProductCodeOnly, filepath + ".fdx");
                        ReportWriterField.ReadFile();
                        PreviewPictureBox.SizeMode = PictureBoxSizeMode.Normal;
                        PreviewPictureBox.Image = ReportWriterField.RenderImage(PreviewPictureBox.Width, PreviewPictureBox.Height, 96, true, false);
                    }
                }
                catch (Exception)
                {
                    PreviewPictureBox.Image = null;
                }
            }

            // Duplicates are removed before the rows are loaded so that each category fills at
            // most one row.
            RemoveDuplicateAncillaries();
            this.LoadAncillaries(specAncillaries);
            // LoadRunningCosts ends by setting IsInitialized to false, so UpdateRunningCosts and
            // the steps after it run with the flag already cleared.
            LoadRunningCosts();
            UpdateRunningCosts();
            SetReadOnlyRecursive(TotalsSection, true);
            SetReadOnlyRecursive(DetailsSection, true);
            this.DetailCombo3.Visible = false;
            this.DetailCombo4.Visible = false;
        }

        this.IsInitialized = false;
    }

    /// <summary>
    /// Copies each visible ancillary row back into SettingsStoreField.Ancillaries as a clone
    /// carrying the row's checked state, quantity and price. A typed code that matches no listed
    /// item becomes a new AncillarySelection in the row's category.
    /// </summary>
    public void SaveAncillaries()
    {
        AncillarySelection ai = null;
        AncillaryCategory category = null;
        string ancilCode = null;
        AncillarySelection original = null;
        int replaceIndex = 0;

        // An empty DriveCode clears DriveCodeItem first. The loop then sets it to each selected
        // ancillary with a DriveEfficiency above zero, so the last such row wins.
        if (string.IsNullOrEmpty(SettingsStoreField.Model.DriveCode))
        {
            SettingsStoreField.Model.DriveCodeItem = null;
        }
        for (int i = 0; i < AncillaryCheckBoxes.Length; i++)
        {
            if (AncillaryCheckBoxes[i].Visible)
            {
                ai = AncillaryComboBoxes[i].SelectedItem as AncillarySelection;
                if (ai == null && AncillaryComboBoxes[i].Text.Length > 0)
                {
                    // The row linked to the category combo takes its category from that combo's
                    // selection, and every other row takes it from its checkbox Tag. This cast
                    // needs AncillaryDateCombo1.Tag to hold a boxed Int32.
                    if (i == (int)AncillaryDateCombo1.Tag)
                    {
                        category = AncillaryDateCombo1.SelectedItem as AncillaryCategory;
                    }
                    else
                    {
                        category = AncillaryCheckBoxes[i].Tag as AncillaryCategory;
                    }
                    if (category != null)
                    {
                        ancilCode = AncillaryComboBoxes[i].Text;
                        // The separator text is not a real code, so it is replaced by the code of
                        // the first item in the list.
                        if (ancilCode.Equals("---------------") && AncillaryComboBoxes[i].Items.Count > 0)
                        {
                            ancilCode = (AncillaryComboBoxes[i].Items[0] as AncillarySelection).AncillaryCode;
                        }
                        ai = new AncillarySelection(ancilCode, category.CategoryCode);
                        ai.ParentRange.CategoryDescription = category.Description;
                        // A new item keeps the job sheet ID, comment and RaiseOnNew of the
                        // selection stored in the combo's Tag.
                        original = AncillaryComboBoxes[i].Tag as AncillarySelection;
                        if (original != null)
                        {
                            ai.PJSheetID = original.PJSheetID;
                            ai.PJSheetComment = original.PJSheetComment;
                            ai.RaiseOnNew = original.RaiseOnNew;
                        }
                    }
                }
                if (ai != null)
                {
                    ai = ai.CloneItem();
                    ai.Selected = AncillaryCheckBoxes[i].Checked;
                    ai.Quantity = NumberUtilities.ParseRoundedInt(AncillaryQuantityBoxes[i].Text);
                    ai.Price = NumberUtilities.ParseDouble(AncillaryPriceBoxes[i].Text);
                    // Rows past the end of the list are appended. Other rows are written at
                    // replaceIndex, which counts only the rows that took this branch. For example,
                    // with three stored ancillaries and only rows 0 and 2 filled, row 2 is written
                    // to slot 1.
                    if (i >= SettingsStoreField.Ancillaries.Count)
                    {
                        SettingsStoreField.Ancillaries.Add(ai);
                    }
                    else
                    {
                        SettingsStoreField.Ancillaries[replaceIndex] = ai;
                        replaceIndex++;
                    }
                    // An unticked ancillary loses its job sheet ID, comment and additional
                    // information.
                    if (!ai.Selected)
                    {
                        ai.PJSheetID = 0;
                        ai.PJSheetComment = string.Empty;
                        ai.AdditionalInformation = string.Empty;
                    }
                    if (ai.Selected && ai.DriveEfficiency > 0 && string.IsNullOrEmpty(SettingsStoreField.Model.DriveCode))
                    {
                        SettingsStoreField.Model.DriveCodeItem = ai;
                    }
                }
            }
        }
        // Running the duplicate removal again keeps only one ancillary per category after rows
        // have been appended or overwritten.
        RemoveDuplicateAncillaries();
    }

    /// <summary>
    /// Works only when Tag is a FanSelectionLine. It shows base cost, sell price, price with
    /// freight, extended price and the taxed total, with two decimals when the quote's ShowDecimal
    /// is set and none otherwise.
    /// </summary>
    public void UpdatePriceLabels()
    {
        if (this.Tag.GetType().Equals(typeof(FanSelectionLine)))
        {
            FanSelectionLine line = (FanSelectionLine)this.Tag;
            string format = "0";
            if (line.ParentPart.ParentQuote.ShowDecimal)
            {
                format = "0.00";
            }
            this.DetailBox23.Text = line.GetBaseCost(false).ToString(format);
            this.DetailBox29.Text = line.GetSellPrice(true).ToString(format);
            this.DetailBox27.Text = line.GetPriceWithFreight(true).ToString(format);
            this.DetailBox25.Text = line.GetExtendedPrice(true).ToString(format);
            // The taxed total is the extended price scaled by the tax percentage: 1000 with
            // TaxPerc 15 gives 1000 × 115 / 100 = 1150.
            double withTax = line.GetExtendedPrice(true) * (100d + line.TaxPerc) / 100d;
            this.DetailBox31.Text = withTax.ToString(format);

            MainForm mainForm = (MainForm)this.MdiParent;
            if (mainForm.useDatabase)
            {
                InputErrorProvider.Clear();
                // The error icon on the sell price box is set when IsMinimumPriceMet returns true,
                // and it shows the model's MinimumPrice. Any earlier error is cleared first.
                if (line.IsMinimumPriceMet())
                {
                    InputErrorProvider.SetError(DetailBox29, "Minimum Sell Price: " + line.Selection.Model.MinimumPrice);
                }
            }
        }
    }

    /// <summary>
    /// Text that does not parse as a number leaves everything unchanged. Distances below 1 m only
    /// show a message.
    /// </summary>
    public void CalculateAtDistance()
    {
        double dist;
        if (double.TryParse(this.SoundDistanceBox.Text, out dist))
        {
            if (dist < 1)
            {
                MessageBox.Show("Cannot calculate at a distance of less than 1m.");
            }
            else
            {
                int ot3 = FanSelection.GetOTWithDistance(dist);
                // handle the 3m check
                if (ot3 == 0 && dist == 3)
                {
                    ot3 = FanSelection.SoundLevelAt3m;
                }
                DetailBox2.Text = ot3==0?"-":ot3.ToString();
                DetailBox13.Text = FanSelection.GetDecibelsWithDistance(dist).ToString();
                ExtraBox22.Text = FanSelection.GetDBAWithDistance(dist).ToString();

                // The distance-0 values are refreshed alongside the chosen distance. An OT value
                // of 9 or less there is shown as "-".
                int ot0 = FanSelection.GetOTWithDistance(0);
                DetailBox52.Text =  ot0 <=9 ?"-":ot0.ToString();
                DetailBox51.Text = FanSelection.GetDecibelsWithDistance(0).ToString();
                ExtraBox23.Text = FanSelection.GetDBAWithDistance(0).ToString();
                // The stored distance is truncated toward zero, so 4.9 m is saved as 4.
                SettingsStoreField.QuoteItem.SelDistance = (Int32)dist;
            }
        }
    }

    /// <summary>
    /// Returns true when any proforma job sheet in the line's quote has this ID and a non-zero
    /// IsSubmitted. A null job list gives false. Tag must be a FanSelectionLine.
    /// </summary>
    public Boolean IsPjsIdSubmitted(Int32 pjsID)
    {
        Boolean isFound=false;
        if (((FanSelectionLine)this.Tag).ParentPart.ParentQuote.ProformaJobs != null)
        {
            for(Int32 i=0;i<((FanSelectionLine)this.Tag).ParentPart.ParentQuote.ProformaJobs.Count;i++){
                ProformaJobSheet sheet = ((FanSelectionLine)this.Tag).ParentPart.ParentQuote.ProformaJobs[i] as ProformaJobSheet;
                if(pjsID==sheet.PjsID && sheet.IsSubmitted!=0){
                    isFound=true;
                }
            }
        }
        return isFound;
    }

    public void HideAncillaryRows()
    {
        // Every row array is indexed by the checkbox count, so each must be at least as long as
        // AncillaryCheckBoxes.
        for (Int32 i = 0; i < AncillaryCheckBoxes.Length; i++)
        {
            AncillaryCheckBoxes[i].Visible=false;
            AncillaryComboBoxes[i].Visible = false;
            AncillaryPriceBoxes[i].Visible=false;
            AncillaryPriceLabels[i].Visible=false;
            AncillaryLabels[i].Visible=false;
            AncillaryLabels[i].Visible = false;
            AncillaryRemoveButtons[i].Visible = false;
            AncillaryDateCombos[i].Visible = false;
        }
    }

    /// <summary>
    /// Keeps only the first ancillary of each category
    /// </summary>
    public void RemoveDuplicateAncillaries()
    {
        AncillarySelection ai = null;
        ArrayList catsAdded = null;// list of cats added already..
        catsAdded = new ArrayList();
        // After a removal the counter steps back so that the item moved into the freed slot is
        // checked too. For example, categories [A, B, A, A] become [A, B]. Items with an empty
        // category are never removed.
        for (int ancilCount = 0; ancilCount < SettingsStoreField.Ancillaries.Count; ancilCount++)
        {
            ai = SettingsStoreField.Ancillaries[ancilCount] as AncillarySelection;

            if (!string.IsNullOrEmpty(ai.ParentRange.AncilCategory) && !catsAdded.Contains(ai.ParentRange.AncilCategory))
            {
                catsAdded.Add(ai.ParentRange.AncilCategory);
            }
            else if (!string.IsNullOrEmpty(ai.ParentRange.AncilCategory) && catsAdded.Contains(ai.ParentRange.AncilCategory))
            {
                SettingsStoreField.Ancillaries.Remove(ai);
                ancilCount--;
            }
        }
    }

    /// <summary>
    /// IsInitialized is raised while the four boxes are filled. Hours above 24 and days above 366
    /// are capped in the text boxes only, so 30 hours shows as "24"; SettingsStoreField keeps its
    /// values here.
    /// </summary>
    public void LoadRunningCosts()
    {
        IsInitialized = true;

        this.DetailBox47.Text = SettingsStoreField.HoursPerDay.ToString();
        this.DaysPerYearBox.Text = SettingsStoreField.DaysPerYear.ToString();
        this.DetailBox50.Text = SettingsStoreField.FEmmisionFactor.ToString();
        this.CostPerKwBox.Text = SettingsStoreField.CostPerKW.ToString();

        if (NumberUtilities.ParseRoundedInt(DetailBox47.Text) > 24)
        {
            DetailBox47.Text = "24";
        }
        if (NumberUtilities.ParseRoundedInt(DaysPerYearBox.Text) > 366)
        {
            DaysPerYearBox.Text = "366";
        }

        IsInitialized=false;
    }

    /// <summary>
    /// Sets the quantity of the silencers attached to this fan to the fan's quantity
    /// </summary>
    public void UpdateMatchingQuantities()
    {
        MainForm mainForm = (MainForm)this.MdiParent;
        FanSelectionLine line = (FanSelectionLine)this.Tag;
        int quantity = line.Quantity;
        for(int ai = 0; ai < mainForm.Project.Silencers.Parts.Count; ai++)
        {
	        QuoteItem thisItem = (QuoteItem) mainForm.Project.Silencers.Parts[ai];
            System.Guid guidZero = NumberUtilities.ToGuid("0");
            // Only silencers whose LinkedFanId equals a non-zero SilencerID of this line are
            // changed, and each takes the line's current quantity.
            if(line.Selection.SilencerID != guidZero && line.Selection.SilencerID.Equals(thisItem.Selection.LinkedFanId)){
                thisItem.Quantity=quantity;
            }
        }
    }

    /// <summary>
    /// When location is changed on a fan then its attached silencers
    /// also change their locations..
    /// </summary>
    public void UpdateMatchingSilencers()
    {
        QuoteItem thisItem=null;
        Int32 i;
        MainForm mainForm = (MainForm)this.MdiParent;
        FanSelectionLine line = (FanSelectionLine)this.Tag;
        Boolean hasAttachedFans = false;

        for(Int32 ai = 0; ai < mainForm.Project.Silencers.Parts.Count; ai++)
        {
            thisItem = (QuoteItem) mainForm.Project.Silencers.Parts[ai];    
            System.Guid guidZero = NumberUtilities.ToGuid("0");
            // The first pass sets hasAttachedFans only for linked silencers whose location,
            // alternative flag or designation differ from the form, so silencers that already
            // match never cause a prompt.
            if(line.Selection.SilencerID != guidZero && line.Selection.SilencerID.Equals(thisItem.Selection.LinkedFanId))
            {    
                if (DescriptionBox.Text.Equals(thisItem.Location) 
                && DetailCheck1.Checked.Equals(thisItem.IsAlternative)
                && DetailBox54.Text.Equals(thisItem.Designation)
                ){
                    continue;
                }
                hasAttachedFans=true;
            }
        }

        // The prompt is skipped during loading. Only Yes applies the change; No and Cancel both
        // leave the silencers as they are.
        if (!IsInitialized && hasAttachedFans && MessageBox.Show("Do you wish to update the matching silencer also?",
            "Product Selection Program",
            MessageBoxButtons.YesNoCancel,
            MessageBoxIcon.Question) == DialogResult.Yes)
        {
            for (i = 0; i < mainForm.Project.Silencers.Parts.Count; i++)
            {
                thisItem = (QuoteItem) mainForm.Project.Silencers.Parts[i];
                // This pass has no zero-GUID check. It runs only after the first pass found a
                // linked silencer, which needs a non-zero SilencerID.
                if (line.Selection.SilencerID.Equals(thisItem.Selection.LinkedFanId))
                {
                    thisItem.Location = DescriptionBox.Text;
                    thisItem.Designation = DetailBox54.Text;
                    thisItem.IsAlternative = DetailCheck1.Checked;
                }
            }
        }
    }

    /// <summary>
    /// Refills the item combo of the row indexed by AncillaryDateCombo1.Tag when a category is
    /// picked outside loading. The "( Add New Category )" entry instead opens a dialog to create a
    /// category.
    /// </summary>
    private void OnAncillaryCategoryChanged(object sender, System.EventArgs e)
    {
        int index;
        AncillaryCategory category = null;
        if (AncillaryDateCombo1.SelectedItem != null && AncillaryDateCombo1.SelectedItem.GetType().Equals(typeof(AncillaryCategory)))
        {
            category = AncillaryDateCombo1.SelectedItem as AncillaryCategory;
        }
        if(AncillaryDateCombo1.SelectedItem != null && category.Description != "( Add New Category )" && !IsInitialized){
            index = int.Parse(AncillaryDateCombo1.Tag.ToString());
            AncillaryComboBoxes[index].Items.Clear();
            AncillaryComboBoxes[index].Text = "";
            if(AncillaryDateCombo1.SelectedIndex!=-1)
            {
                // some ancillaries have sub ancil codes, so the
                // one already chosen for this fan is listed first
                bool containsAcode = false;
                string ancilCode = string.Empty;
                AncillarySelection ancilTemp = null;

                // The outer loop runs the inner search for each category item in turn. It stops at
                // the first item with a null code or once a match is found. A match lists the
                // fan's existing ancillary first, followed by a separator.
                if(category.GetItems().Length > 0)
                {
                    for(int i=0;i<category.GetItems().Length;i++) 
                    {
                        ancilTemp = category.GetItems()[i];
                        if(ancilTemp.AncillaryCode!=null && !containsAcode){
                            for(int ncount=0;ncount < SettingsStoreField.Ancillaries.Count; ncount++)
                            {                
                                AncillarySelection tempAnsi = SettingsStoreField.Ancillaries[ncount] as AncillarySelection;					
                                if(tempAnsi.AncillaryCode.Equals(ancilTemp.AncillaryCode)
                                && tempAnsi.ParentRange.AncilCategory.Equals(ancilTemp.ParentRange.AncilCategory))
                                {
                                    AncillaryComboBoxes[index].Items.Add(tempAnsi);
                                    AncillaryComboBoxes[index].SelectedItem=tempAnsi;
                                    AncillaryComboBoxes[index].Items.Add("------------");
                                    ancilCode = tempAnsi.AncillaryCode;
                                    containsAcode=true;
                                    break;
                                }
                            }
                        }else{
                            break;
                        }
                    }
                    // With no existing match, the range's primary ancillary for this category is
                    // listed first instead.
                    if (string.IsNullOrEmpty(ancilCode))
                    {
                        //get range primary ancillaries..
                        AncillarySelection ai1 = SettingsStoreField.GetRangePrimaryAncillaries(AncillaryDateCombo1.SelectedItem as AncillaryCategory);
                        if (ai1 != null)
                        {
                            AncillaryComboBoxes[index].Items.Add(ai1);
                            AncillaryComboBoxes[index].SelectedItem = ai1;
                            AncillaryComboBoxes[index].Items.Add("------------");
                            ancilCode = ai1.AncillaryCode;
                        }
                    }
                    // The remaining items are added after the separator, except the one already
                    // listed. With no leading item the whole category is listed and the text is
                    // cleared.
                    if (!string.IsNullOrEmpty(ancilCode))
                    {
                        for (int i = 0; i < (AncillaryDateCombo1.SelectedItem as AncillaryCategory).GetItems().Length; i++)
                        {
                            AncillarySelection tempAnsi = (AncillaryDateCombo1.SelectedItem as AncillaryCategory).GetItems()[i];
                            if (!tempAnsi.AncillaryCode.Equals(ancilCode))
                            {
                                AncillaryComboBoxes[index].Items.Add(tempAnsi);
                            }
                        }
                    }else{
                        AncillaryComboBoxes[index].Items.AddRange((AncillaryDateCombo1.SelectedItem as AncillaryCategory).GetItems());
                        AncillaryComboBoxes[index].Text="";
                    }
                }
            }
        }else if(AncillaryDateCombo1.SelectedItem != null && category.Description=="( Add New Category )"){
            MainForm cF = (MainForm)this.MdiParent;
            // The dialog is modal, so its category and range are read after it closes. A new
            // category is added to the catalog, registered in both the category and item tables,
            // the rows are reloaded, and the new category is then selected.
            AddCategoryForm addNew = new AddCategoryForm(AncillaryCategory.CategoryGroup.Fan);
            addNew.Owner=this;
            addNew.StartPosition=FormStartPosition.CenterParent;
            addNew.ShowDialog();
            ConfigHolder = addNew.ancilCategory;
            ServiceClient = addNew.ancilRange;
            AncillaryCatalog catalog = cF.GetProjectData();
            if(ConfigHolder!=null && !catalog.Categories.Contains(ConfigHolder))
            {
                catalog.Categories.Add(ConfigHolder);
                catalog.RegisterCategory(ConfigHolder,catalog.CategoryTable,AncillaryCategory.CategoryGroup.Fan);
                catalog.RegisterCategory(ConfigHolder,catalog.ItemTable,AncillaryCategory.CategoryGroup.Fan);
				LoadAncillaries(catalog);
                this.AncillaryDateCombo1.SelectedItem = ConfigHolder;
            }
        }
    }

    private void OnViewDetailsClick(object sender, EventArgs e)
    {
        // Uses the chart built in LoadFanSpec, so LoadFanSpec must run before this.
        FanDetailsForm details = new FanDetailsForm(DrawingBuilder);
        details.ShowDialog();
    }

    private void OnPriceEachChanged(object sender, EventArgs e)
    {
        MainForm mainForm = (MainForm)this.MdiParent;
        FanSelectionLine line = (FanSelectionLine)this.Tag;
        // Without a database and outside loading, the typed price is passed to SetPriceFromMarkup.
        // In every case the labels and linked silencer quantities are refreshed.
        if (!mainForm.useDatabase && line != null && !IsInitialized)
        {
            line.SetPriceFromMarkup(NumberUtilities.ParseDouble(DetailBox24.Text));
        }
        UpdatePriceLabels();
        UpdateMatchingQuantities();
    }

    private void OnPlanSelectedIndexChanged(object sender, EventArgs e)
    {
        Debug.Print("cboPlan_SelectedIndexChanged");
        // When the plan leaves index 0 while the ancillary plan is still 0, the ancillary plan
        // follows it. WriteValue pushes that choice to the line at once, and the panel is shown.
        if (StatusIndicatorHost.PreviousSelectedIndex == 0 && ExtraCombo4.SelectedIndex == 0)
        {
            ExtraCombo4.SelectedIndex = StatusIndicatorHost.SelectedIndex;
            ExtraCombo4.DataBindings["SelectedIndex"].WriteValue();
            ExtraPanel4.Visible = true;
        }
    }

    private void OnPlanSelectionCommitted(object sender, EventArgs e)
    {
        Debug.Print("cboPlan_SelectionChangeCommitted");
        // WriteValue commits the chosen plan to the line before the price labels are recomputed
        // from it; the panel is then hidden.
        StatusIndicatorHost.DataBindings["SelectedIndex"].WriteValue();
        ExtraPanel4.Visible = false;
        UpdatePriceLabels();
    }

    private void OnAncilPlanSelectionCommitted(object sender, EventArgs e)
    {
        Debug.Print("cboAncilPlan_SelectionChangeCommitted");
        // This commits the ancillary plan in the same way before the labels are refreshed.
        ExtraCombo4.DataBindings["SelectedIndex"].WriteValue();
        ExtraPanel4.Visible = false;
        UpdatePriceLabels();
    }

    private void OnShowDrawingClick(object sender, System.EventArgs e)
    {
        DrawingViewerForm vi = null;
        // A null ReportWriterField means the preview came from a .fjp image, so the viewer is
        // given that image. Otherwise it is given the loaded drawing reader.
        if(this.ReportWriterField == null) 
        {
            vi = new DrawingViewerForm(FanSelection.ProductCodeOnly, this.PreviewPictureBox.Image);
        }
        else
        {
            vi = new DrawingViewerForm(this.ReportWriterField);
        }
        vi.ShowDialog();
    }

    private void HandlePaint(object sender, PaintEventArgs e)
    {
    }
}
