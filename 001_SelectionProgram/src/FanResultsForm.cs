/*
 * Shows a project's fan selections as rows in a details list view, one column per attribute, where
 * seven of the columns can be switched between alternative readings. The per-column option indices
 * in selectedOptions drive everything. FanResults_Load reads them and the column widths from the
 * MDI parent's settings, ticks the matching menu items and calls LoadFans. The list view's
 * _Deleted event opens a column's option menu. A pick in that menu stores the new index, rebuilds
 * every row through LoadFans and sorts on that column. FanResults_FormClosing writes the indices
 * and widths back under the same keys.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;

public partial class FanResultsForm : Form
{
    /// <summary>
    /// One entry per list column, indexed by column number, holding the position of the ticked item
    /// in that column's option menu. Columns 0, 1 and 5 have no menu, but their entries are still
    /// loaded and saved.
    /// </summary>
    int[] selectedOptions;
    AncillaryCatalog projectData;
    /// <summary>
    /// Row that ItemActivate last painted gray, or -1. LoadFans resets it because it clears the
    /// rows it indexes.
    /// </summary>
    int selectedIndex;
    /// <summary>
    /// Form bounds captured in FanResults_ResizeBegin, so that ResizeEnd can compute how much the
    /// form grew or shrank.
    /// </summary>
    int formLeft;
    int formTop;
    int formWidth;
    int formHeight;
    float widthRatio;
    float heightRatio;

    public FanResultsForm()
    {
        InitializeComponent();
        // Ten slots, matching the ten column headers, so Load and FormClosing can use the same
        // index for options and widths.
        selectedOptions = new int[10];
    }

    private void lvwResults_ItemActivate(object sender, EventArgs e)
    {
        // The bounds check guards a stale index, for example after a reload that left fewer rows
        // than before.
        if (selectedIndex > -1 && selectedIndex < lvwResults.Items.Count)
        {
            lvwResults.Items[selectedIndex].BackColor = Color.Empty;
            for (int index = 0; index < lvwResults.Items[selectedIndex].SubItems.Count; index++)
            {
                lvwResults.Items[selectedIndex].SubItems[index].BackColor = Color.Empty;
            }
        }
        if (lvwResults.SelectedItems.Count > 0)
        {
            selectedIndex = lvwResults.SelectedIndices[0];
            ((MainForm)MdiParent).ShowScheduleForm(lvwResults.SelectedItems[0].Tag);
            // Focus returns to this form after the schedule form is shown, then the row is
            // selected and painted again.
            Focus();
            lvwResults.Items[selectedIndex].Selected = true;
            // Each cell is painted as well as the item, because LoadFans turns off
            // UseItemStyleForSubItems, so cells keep their own colours.
            Color rowColor = System.Drawing.Color.LightGray;
            lvwResults.Items[selectedIndex].BackColor = rowColor;
            for (int index = 0; index < lvwResults.Items[selectedIndex].SubItems.Count; index++)
            {
                Color cellColor = System.Drawing.Color.LightGray;
                lvwResults.Items[selectedIndex].SubItems[index].BackColor = cellColor;
            }
        }
    }
    public void LoadFans()
    {
        FanSelection[] fan;
        ListViewItem lvi;
        ProductModel model;
        ProductModel ratedModel;
        MainForm mdi = (MainForm)MdiParent;
        Color cellColor;
        int speed = mdi.GetUnitSetting("Speed");
        int distance, level;
        double basePrice, efficiency, value;

        selectedIndex = -1;
        lvwResults.Items.Clear();
        // Header text comes from the menu item's Tag (the short label) and the header Tag from its
        // Text (the long name). Column 3 gets "Spd" or "Imp.", for example.
        lvwResults.Columns[2].Text = cmnuDiameter.Items[selectedOptions[2]].Tag.ToString();
        lvwResults.Columns[2].Tag = cmnuDiameter.Items[selectedOptions[2]].Text;
        lvwResults.Columns[3].Text = cmnuSpeed.Items[selectedOptions[3]].Tag.ToString();
        lvwResults.Columns[3].Tag = cmnuSpeed.Items[selectedOptions[3]].Text;
        lvwResults.Columns[4].Text = cmnuPower.Items[selectedOptions[4]].Tag.ToString();
        lvwResults.Columns[4].Tag = cmnuPower.Items[selectedOptions[4]].Text;
        lvwResults.Columns[6].Text = cmnuRelative.Items[selectedOptions[6]].Tag.ToString();
        lvwResults.Columns[6].Tag = cmnuRelative.Items[selectedOptions[6]].Text;
        lvwResults.Columns[7].Text = cmnuSound.Items[selectedOptions[7]].Tag.ToString();
        lvwResults.Columns[7].Tag = cmnuSound.Items[selectedOptions[7]].Text;
        lvwResults.Columns[8].Text = cmnuCost.Items[selectedOptions[8]].Tag.ToString();
        lvwResults.Columns[8].Tag = cmnuCost.Items[selectedOptions[8]].Text;
        if (mdi.IsAlternateBrand())
        {
            lvwResults.Columns[9].Text = cmnuCompliance.Items[selectedOptions[9]].Tag.ToString();
        }
        fan = projectData.au();
        if (fan.Length > 0)
        {
            // Percent costs are relative to the first fan, in array order, with a positive
            // UnitPrice. If none has one, the base stays 1.
            basePrice = 1;
            for (int i = 0; i < fan.Length; i++)
            {
                if (fan[i].UnitPrice > 0)
                {
                    basePrice = fan[i].UnitPrice;
                    break;
                }
            }
            // The sound distance is taken from the first fan's criteria, and 0 falls back to 3 m.
            // The dB(A) menu text is then rewritten, so the column 7 Tag is set again after that
            // change.
            distance = fan[0].Criteria.MaxSoundDistance;
            if (distance == 0)
            {
                distance = 3;
            }
            tsmiSoundDba.Text = "dB(A) @ " + distance.ToString() + "m";
            lvwResults.Columns[7].Tag = cmnuSound.Items[selectedOptions[7]].Text;
            for (int i = 0; i < fan.Length; i++)
            {
                model = fan[i].Model;
                ratedModel = fan[i].aj();
                lvi = new ListViewItem();
                // Turned off so the per-cell colours set below and in ItemActivate show.
                lvi.UseItemStyleForSubItems = false;
                lvi.Text = model.ProductCodeAndSpeed;

                if (fan[i].Model.bo())
                {
                    Color blue = System.Drawing.Color.Blue;
                    lvi.ForeColor = blue;
                }
                else if (model.Range.IsAxialSpeed())
                {
                    Color green = System.Drawing.Color.Green;
                    lvi.ForeColor = green;
                }
                lvi.SubItems.Add(model.Range.Description);
                // Option 0 shows the nominal diameter. The hub option leaves the cell blank when
                // HubSize is 0.
                if (selectedOptions[2] == 0)
                {
                    lvi.SubItems.Add(model.Diameter.ToString());
                }
                else if (model.HubSize == 0)
                {
                    lvi.SubItems.Add("");
                }
                else
                {
                    lvi.SubItems.Add(model.HubSize.ToString());
                }
                if (selectedOptions[3] == 0)
                {
                    // Converts FanSpeed from unit 0 to the user's "Speed" unit setting. The
                    // impeller option adds only an empty cell.
                    value = UnitConverter.ConvertRotationalSpeed(model.FanSpeed, 0, speed);
                    lvi.SubItems.Add(value.ToString());
                }
                else
                {
                    lvi.SubItems.Add("");
                }
                if (selectedOptions[4] == 0)
                {
                    // Option 0 asks the current motor for its power at the fan's OutletVelocity
                    // and prints it unformatted. Options 1 and 2 use two decimals.
                    value = model.CurrentMotor.GetPowerAt(fan[i].OutletVelocity);
                    lvi.SubItems.Add(value.ToString());
                }
                else if (selectedOptions[4] == 1)
                {
                    value = model.PeakShaftPower;
                    lvi.SubItems.Add(value.ToString("0.00"));
                }
                else
                {
                    value = fan[i].ActualPower;
                    lvi.SubItems.Add(value.ToString("0.00"));
                }
                lvi.SubItems.Add(model.CurrentMotor.Voltage.ToString());
                // Option 2 prints o() with no "-" check. The other options print "-" when the
                // efficiency is zero or negative. The "0%" format scales by 100, so 0.734 shows as
                // "73%".
                if (selectedOptions[6] == 2)
                {
                    value = fan[i].o();
                    lvi.SubItems.Add(value.ToString("0%"));
                }
                else
                {
                    efficiency = 0;
                    if (selectedOptions[6] == 1)
                    {
                        efficiency = fan[i].ab();
                    }
                    else if (selectedOptions[6] == 3)
                    {
                        // Option 3 is the "Overall Efficiency %" item, which Load removes from the
                        // menu unless the brand is the alternate one.
                        efficiency = ratedModel.MaxEfficiency;
                    }
                    else
                    {
                        efficiency = fan[i].z();
                    }
                    if (efficiency <= 0)
                    {
                        lvi.SubItems.Add("-");
                    }
                    else
                    {
                        lvi.SubItems.Add(efficiency.ToString("0%"));
                    }
                }
                if (selectedOptions[7] == 1)
                {
                    // Option 1 (dB(W)) passes distance 0. Options 2 to 9 are the octave bands, so
                    // 63 Hz asks for band 0 and 8 kHz for band 7.
                    level = model.GetOTWithDistance(0);
                    lvi.SubItems.Add(level.ToString());
                }
                else if (selectedOptions[7] > 1)
                {
                    level = model.GetSoundPowerLevel(selectedOptions[7] - 2);
                    lvi.SubItems.Add(level.ToString());
                }
                else
                {
                    level = model.GetOTWithDistance((double)distance);
                    // The SoundLevelAt3m fallback applies only at the default 3 m distance, and
                    // only when the distance lookup gave 0.
                    if (distance == 3 && level == 0)
                    {
                        level = model.SoundLevelAt3m;
                    }
                    lvi.SubItems.Add(level.ToString());
                }
                // && binds tighter than ||, so "-" shows for any zero price, or when the database
                // is off and eval_g() holds.
                if (fan[i].UnitPrice == 0 || !mdi.useDatabase && fan[i].Model.eval_g())
                {
                    lvi.SubItems.Add("-");
                }
                else if (selectedOptions[8] == 1)
                {
                    value = fan[i].PriceWithSilencers;
                    lvi.SubItems.Add(value.ToString());
                }
                else if (fan.Length > 500 && !mdi.useDatabase)
                {
                    lvi.SubItems.Add("-");
                }
                else
                {
                    // Example: a base UnitPrice of 2000 and a PriceWithSilencers of 2500 gives
                    // 2500 / 2000 * 100, which shows as "125".
                    value = fan[i].PriceWithSilencers / basePrice * 100;
                    lvi.SubItems.Add(value.ToString("0"));
                }
                if (mdi.IsAlternateBrand())
                {
                    // If selectedOptions[9] is neither 0 nor 1, no cell is added for column 9 on
                    // this row.
                    if (selectedOptions[9] == 0)
                    {
                        value = fan[i].t();
                        if (double.IsNaN(value) || value == 0)
                        {
                            lvi.SubItems.Add("-");
                        }
                        else
                        {
                            lvi.SubItems.Add(value.ToString("0.00"));
                        }
                    }
                    else if (selectedOptions[9] == 1)
                    {
                        lvi.SubItems.Add(ratedModel.bn() ? "Pass" : "Fail");
                    }
                }
                else
                {
                    cellColor = System.Drawing.Color.Black;
                    // Without a criteria airflow of at least 1, the cell shows "-". Otherwise
                    // BcaComplianceLevel picks the check and value pair. Levels 1 and 2 share one
                    // path and 3 and 4 another, with the higher level passing true. Any other
                    // level adds no cell.
                    if (fan[i].Criteria.Airflow >= 1)
                    {
                        if (fan[i].Criteria.BcaComplianceLevel == 0)
                        {
                            if (fan[i].m())
                            {
                                // Green marks a passing check. Failing values stay black on the
                                // list's own background.
                                cellColor = System.Drawing.Color.Green;
                            }
                            Color backColor = lvwResults.BackColor;
                            value = fan[i].e(false);
                            lvi.SubItems.Add(value.ToString("0.00"), cellColor, backColor, lvwResults.Font);
                        }
                        else if (fan[i].Criteria.BcaComplianceLevel == 1 || fan[i].Criteria.BcaComplianceLevel == 2)
                        {
                            if (fan[i].acv(fan[i].Criteria.BcaComplianceLevel == 2))
                            {
                                cellColor = System.Drawing.Color.Green;
                            }
                            Color backColor = lvwResults.BackColor;
                            value = fan[i].e(true);
                            lvi.SubItems.Add(value.ToString("0.00"), cellColor, backColor, lvwResults.Font);
                        }
                        else if (fan[i].Criteria.BcaComplianceLevel == 3 || fan[i].Criteria.BcaComplianceLevel == 4)
                        {
                            if (fan[i].t(fan[i].Criteria.BcaComplianceLevel == 4))
                            {
                                cellColor = System.Drawing.Color.Green;
                            }
                            value = fan[i].t();
                            if (double.IsNaN(value) || value == 0)
                            {
                                lvi.SubItems.Add("-");
                            }
                            else
                            {
                                Color backColor = lvwResults.BackColor;
                                lvi.SubItems.Add(value.ToString("0.00"), cellColor, backColor, lvwResults.Font);
                            }
                        }
                    }
                    else
                    {
                        lvi.SubItems.Add("-");
                    }
                }
                lvwResults.Items.Add(lvi);
                // The FanSelection is kept in Tag for ItemActivate and for the Ctrl+M motor notes.
                lvi.Tag = fan[i];
            }
        }
        // With no fans, the list stays empty and the title reads "0 Fans Found".
        Text = fan.Length + " Fans Found";
    }
    public void SortByColumn(int column)
    {
        // Keeps the current sorter and calls ToggleSortOrder() on it when IsColumn(column) holds. Otherwise a new
        // sorter is made for the column.
        if (lvwResults.ListViewItemSorter == null)
        {
            lvwResults.ListViewItemSorter = new ColumnSorter2(column);
        }
        else if (((ColumnSorter2)lvwResults.ListViewItemSorter).IsColumn(column))
        {
            ((ColumnSorter2)lvwResults.ListViewItemSorter).ToggleSortOrder();
        }
        else
        {
            lvwResults.ListViewItemSorter = new ColumnSorter2(column);
        }
        lvwResults.Sort();
    }
    private void lvwResults_ColumnClick(object sender, ColumnClickEventArgs e)
    {
        SortByColumn(e.Column);
    }
    private void lvwResults_Deleted(object sender, ColumnClickEventArgs e)
    {
        ContextMenuStrip cmnu;
        MainForm tp;
        
        // x is the left edge of the clicked column, the sum of the widths of the columns before
        // it, so the menu opens under that header.
        int x = 0;
        for (int i = 0; i < e.Column; i++)
        {
            x += lvwResults.Columns[i].Width;
        }
        tp = (MainForm)MdiParent;

        cmnu = null;
        // Only columns 2, 4, 6 and 7 always have a menu here. Column 8 needs the database and
        // column 9 needs the alternate brand. Every other column opens nothing.
        if (e.Column == 2)
        {
            cmnu = cmnuDiameter;
        }
        else if (e.Column == 4)
        {
            cmnu = cmnuPower;
        }
        else if (e.Column == 6)
        {
            cmnu = cmnuRelative;
        }
        else if (e.Column == 7)
        {
            cmnu = cmnuSound;
        }
        else if (e.Column == 8 && tp.useDatabase)
        {
            cmnu = cmnuCost;
        }
        else if( e.Column == 9 && tp.IsAlternateBrand()) 
        {
            cmnu = cmnuCompliance;
        }
        if(cmnu != null && !cmnu.Visible)
        {
            // The menu is placed at the top of the first visible row. An empty list uses
            // Rectangle.Empty, whose Top is 0.
            Rectangle bounds = lvwResults.TopItem != null ? lvwResults.TopItem.Bounds : Rectangle.Empty;
            cmnu.Show(lvwResults, x, bounds.Top);
        }
    }
    private void OptionMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
        int i;
        ContextMenuStrip cmnu = null;
        i = -1;
        // All seven option menus are wired to this handler, and each maps to the list column it
        // controls.
        if (sender == cmnuDiameter)
        {
            i = 2;
        }
        else if (sender == cmnuSpeed)
        {
            i = 3;
        }
        else if (sender == cmnuPower)
        {
            i = 4;
        }
        else if (sender == cmnuRelative)
        {
            i = 6;
        }
        else if (sender == cmnuSound)
        {
            i = 7;
        }
        else if (sender == cmnuCost)
        {
            i = 8;
        }
        else if (sender == cmnuCompliance)
        {
            i = 9;
        }
        cmnu = (ContextMenuStrip)sender;
        // Unticks every item first, so only the clicked item stays checked.
        foreach (ToolStripMenuItem tsi in cmnu.Items)
        {
            tsi.Checked = false;
        }
        selectedOptions[i] = cmnu.Items.IndexOf(e.ClickedItem);
        ((ToolStripMenuItem)e.ClickedItem).Checked = true;

        LoadFans();
        // LoadFans rebuilds the rows before sorting. If that column was already the sort column,
        // SortByColumn toggles its order.
        SortByColumn(i);
    }
    private void FanResults_Load(object sender, EventArgs e)
    {
        int i;
        MainForm mdi = null;
        mdi = (MainForm)MdiParent;
        // Project data must be fetched before LoadFans, which reads the fans from it.
        projectData = ((MainForm)MdiParent).GetProjectData();
        for (i = 0; i < selectedOptions.Length; i++)
        {
            selectedOptions[i] = mdi.GetIntSetting("FanResults.Selected" + i);
            // -1 from GetIntSetting is treated as "never saved", so the option falls back to the
            // first menu item, and widths keep their designer values.
            if (selectedOptions[i] == -1)
            {
                selectedOptions[i] = 0;
            }
            int width = mdi.GetIntSetting("FanResults.Width" + i);
            if (width != -1)
            {
                lvwResults.Columns[i].Width = width;
            }
        }
        (cmnuDiameter.Items[selectedOptions[2]] as ToolStripMenuItem).Checked = true;
        (cmnuSpeed.Items[selectedOptions[3]] as ToolStripMenuItem).Checked = true;
        (cmnuPower.Items[selectedOptions[4]] as ToolStripMenuItem).Checked = true;
        (cmnuRelative.Items[selectedOptions[6]] as ToolStripMenuItem).Checked = true;
        (cmnuSound.Items[selectedOptions[7]] as ToolStripMenuItem).Checked = true;
        (cmnuCost.Items[selectedOptions[8]] as ToolStripMenuItem).Checked = true;
        (cmnuCompliance.Items[selectedOptions[9]] as ToolStripMenuItem).Checked = true;

        // The currency symbol replaces "$" in both the text and the Tag of the absolute cost item.
        // LoadFans later copies the Tag into the header.
        cmnuCost.Items[1].Text = cmnuCost.Items[1].Text.Replace("$", mdi.outputCurrencySymbol);
        cmnuCost.Items[1].Tag = cmnuCost.Items[1].Tag.ToString().Replace("$", mdi.outputCurrencySymbol);
        if (!mdi.IsAlternateBrand())
        {
            // Removes the last relative item, "Overall Efficiency %", after the saved ticks were
            // applied.
            cmnuRelative.Items.RemoveAt(cmnuRelative.Items.Count - 1);
        }

        LoadFans();
    }

    private void FanResults_ResizeBegin(object sender, EventArgs e)
    {
        formLeft = Left;
        formTop = Top;
        formHeight = Height;
        formWidth = Width;
    }
    private void FanResults_ResizeEnd(object sender, EventArgs e)
    {
        // Example: a form widened from 532 to 798 gives a widthRatio of 1.5 for every child
        // control.
        widthRatio = (float)Width / formWidth;
        heightRatio = (float)Height / formHeight;
        ScaleControls(this, widthRatio, heightRatio);

        double columnsWidth = 0;
        for (int i = 0; i < lvwResults.Columns.Count; i++)
        {
            columnsWidth += lvwResults.Columns[i].Width;
        }
        // Each column keeps its share of the total width, spread over the list width less 22
        // pixels. A 100-pixel column out of 500 takes 0.2 of that space.
        for (int i = 0; i < lvwResults.Columns.Count; i++)
        {
            double adjust = lvwResults.Columns[i].Width / columnsWidth;
            lvwResults.Columns[i].Width = Convert.ToInt32(adjust * (lvwResults.Width - 22));
        }
        Refresh();
    }
    /// <summary>
    /// Children are scaled before their container, depth first. Each position and size is truncated
    /// to an int, so repeated resizes can drift by a pixel.
    /// </summary>
    private void ScaleControls(Control form, float xRatio, float yRatio)
    {

        SuspendLayout();
        foreach (Control control in form.Controls)
        {
            if (control.Controls.Count != 0)
            {
                ScaleControls(control, xRatio, yRatio);
            }
            control.Left = (int)(control.Left * xRatio);
            control.Top = (int)(control.Top * yRatio);
            control.Width = (int)(control.Width * xRatio);
            control.Height = (int)(control.Height * yRatio);
        }
        ResumeLayout();
    }

    private void FanResults_FormClosing(object sender, FormClosingEventArgs e)
    {
        int i;
        MainForm mdi = null;
        mdi = (MainForm)MdiParent;
        for (i = 0; i < selectedOptions.Length; i++)
        {
            // Keys match the ones Load reads, so each column's option and width come back on the
            // next open.
            mdi.SetIntSetting("FanResults.Selected" + i, selectedOptions[i]);
            mdi.SetIntSetting("FanResults.Width" + i, lvwResults.Columns[i].Width);
        }
    }

    private void lvwResults_KeyDown(object sender, KeyEventArgs e)
    {
        int i;
        string msg;
        StringCollection motors;
        FanSelection fan = null;
        i = 0;
        motors = null;
        msg = null;
        if (lvwResults.SelectedItems.Count > 0)
        {
            // Ctrl+M with a row selected lists the current motor's notes, one per line. Nothing is
            // shown when the notes collection is null.
            if (e.Control && e.KeyCode == Keys.M)
            {
                fan = lvwResults.SelectedItems[0].Tag as FanSelection;
                motors = fan.Model.CurrentMotor.notes;
                if (motors != null)
                {
                    msg = "";
                    while (i < motors.Count)
                    {
                        msg += motors[i] + "\n";
                        i++;
                    }
                    MessageBox.Show(msg, "Motor Selection for " + fan.Model.ProductCodeOnly);
                }
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Owned components, such as the context menus and the tooltip, are disposed before the
            // base form. The finally block runs the base dispose even if that throws.
            try
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        else
        {
            base.Dispose(disposing);
        }
    }
}
