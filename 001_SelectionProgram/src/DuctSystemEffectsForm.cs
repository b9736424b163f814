/*
 * Builds a Windows Forms editor for the sound-path adjustments held in an AcousticSheet: duct
 * runs, square bends, one outlet area and free-text additional effects, with each row showing
 * eight octave-band values from 63 Hz to 8 kHz. The constructor clones the designer's first row of
 * each section into ten fixed slots, and only the first slot is visible at the start. The Display
 * methods copy the model into the visible slots, and the Save methods rebuild the model from them.
 * Each row's model object is kept in a control's Tag, and the edit handlers update that object in
 * place, recompute the row's band values and call RecalculateTotals. The Loading flag must be
 * raised whenever code writes to the controls, so that those handlers do not feed the writes back
 * into the model.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The form has a spectrum header, a row of input sound power levels, four collapsible row sections
/// and a final row of sound power leaving the system. The Load event starts the data flow.
/// LoadSoundPowerLevels and btnHelp_Click both read MdiParent and expect a MainForm there.
/// </summary>
public class DuctSystemEffectsForm : Form
{
    // Methods
    public DuctSystemEffectsForm()
    {
        // This one counter drives all three slot-building loops. Each loop starts at 1 because
        // slot 0 of every section is the row the designer already placed, and each later slot
        // copies its position and size from the slot before it.
        int i;
        // Becomes true only when the last loop, for additional effects, runs to completion. The
        // finally block reads it to tell a finished constructor from one that threw part way
        // through.
        bool flag1 = false;
        try
        {
            // Must run first. Every array below takes its slot 0 from designer fields, and every
            // cloned slot reads Left, Top and Size from the slot before it, so those controls have
            // to exist already.
            this.InitializeComponent();
            // The four collapsible sections get SetAlwaysOpen(true) here. The rows shown later are
            // fitted inside them by calling SetContentHeight.
            this.cpnlDucts.SetAlwaysOpen(true);
            this.cpnlSquareBends.SetAlwaysOpen(true);
            this.cpnlAdditionalEffects.SetAlwaysOpen(true);
            this.cpnlOutletArea.SetAlwaysOpen(true);
            // Starts false, so the edit handlers are live once the constructor ends. The Display
            // methods raise it while they write to controls and lower it again when they finish.
            this.Loading = false;
            // Groups the four collapsible sections in the order ducts, bends, outlet area,
            // additional effects.
            this.cpContainer = new CollapsiblePanel[] { this.cpnlDucts, this.cpnlSquareBends, this.cpnlOutletArea, this.cpnlAdditionalEffects };
            // Each of these three arrays holds its eight band boxes in the order 63, 125, 250,
            // 500, 1k, 2k, 4k, 8k Hz. Index i therefore lines up with index i of SoundPowerLevels
            // and of the band arrays returned by the model objects.
            this.SoundPowerLevelBoxes = new TextBox[] { this.txtSPL63, this.txtSPL125, this.txtSPL250, this.txtSPL500, this.txtSPL1k, this.txtSPL2k, this.txtSPL4k, this.txtSPL8k };
            this.SoundPowerLeavingBoxes = new TextBox[] { this.txtSPLS63, this.txtSPLS125, this.txtSPLS250, this.txtSPLS500, this.txtSPLS1k, this.txtSPLS2k, this.txtSPLS4k, this.txtSPLS8k };
            this.OutletLossBoxes = new TextBox[] { this.txtLDOA63, this.txtLDOA125, this.txtLDOA250, this.txtLDOA500, this.txtLDOA1k, this.txtLDOA2k, this.txtLDOA4k, this.txtLDOA8k };
            // Input levels per band, filled by LoadSoundPowerLevels. They stay at zero when there
            // is no MainForm parent or report options, or when the sound power type is neither 0
            // nor 1.
            this.SoundPowerLevels = new double[8];
            this.SpectrumBuffer = new double[8];
            // Every per-row array in the duct section has ten slots, which caps the section at ten
            // duct rows. btnAddDuct_Click and SetDuctRowVisible test against this limit as index 9
            // or Length - 1.
            this.ctlTP = new TableLayoutPanel[10];
            this.cboDuctTypes = new ComboBox[10];
            this.txtDuctWidth = new TextBox[10];
            this.txtDuctHeight = new TextBox[10];
            this.txtDuctLength = new TextBox[10];
            this.cboInsulationThickness = new ComboBox[10];
            this.btnRemoveDuct = new Button[10];
            this.txtLDTD63 = new TextBox[10];
            this.txtLDTD125 = new TextBox[10];
            this.txtLDTD250 = new TextBox[10];
            this.txtLDTD500 = new TextBox[10];
            this.txtLDTD1k = new TextBox[10];
            this.txtLDTD2k = new TextBox[10];
            this.txtLDTD4k = new TextBox[10];
            this.txtLDTD8k = new TextBox[10];
            // Slot 0 of each duct array is the designer-built first row. The loop below clones
            // slots 1 to 9 from it.
            this.cboDuctTypes[0] = this.cboDuctType1;
            this.txtDuctWidth[0] = this.txtDuctWidth1;
            this.txtDuctHeight[0] = this.txtDuctHeight1;
            this.txtDuctLength[0] = this.txtDuctLength1;
            this.cboInsulationThickness[0] = this.cboInsulationThickness1;
            this.btnRemoveDuct[0] = this.btnRemoveDuct1;
            this.txtLDTD63[0] = this.txtLDTD63_1;
            this.txtLDTD125[0] = this.txtLDTD125_1;
            this.txtLDTD250[0] = this.txtLDTD250_1;
            this.txtLDTD500[0] = this.txtLDTD500_1;
            this.txtLDTD1k[0] = this.txtLDTD1k_1;
            this.txtLDTD2k[0] = this.txtLDTD2k_1;
            this.txtLDTD4k[0] = this.txtLDTD4k_1;
            this.txtLDTD8k[0] = this.txtLDTD8k_1;
            this.ctlTP[0] = this.tpnlDuct1;
            // Builds duct rows 2 to 10, all hidden, each 30 pixels below the one before. The
            // designer combo sits at Top 50, so the slot with i = 3 lands at Top 140 and the last
            // slot, i = 9, at 320.
            i = 1;
            while (i < this.cboDuctTypes.Length)
            {
                this.cboDuctTypes[i] = new ComboBox();
                this.cboDuctTypes[i].FormattingEnabled = true;
                // The item order must match the designer's first-row list, because the selected
                // index is stored as DuctType: 0 is Circular and 1 is Rectangular.
                this.cboDuctTypes[i].Items.AddRange(new object[] { "Circular", "Rectangular" });
                // Setting the index here runs no handler, because SelectedIndexChanged is
                // subscribed only at the end of this block.
                this.cboDuctTypes[i].SelectedIndex = 0;
                this.cboDuctTypes[i].BackColor = this.cboDuctTypes[i - 1].BackColor;
                this.cboDuctTypes[i].Visible = false;
                this.cboDuctTypes[i].TabIndex = 1;
                this.cboDuctTypes[i].Location = new Point(this.cboDuctTypes[i - 1].Left, this.cboDuctTypes[i - 1].Top + 30);
                // The handlers find the row from this numeric suffix.
                // cboDuctTypes_SelectedIndexChanged drops the first 11 characters, so
                // "cboDuctType4" yields 4 and row index 3. Renaming these controls breaks that
                // lookup.
                this.cboDuctTypes[i].Name = "cboDuctType" + (i + 1).ToString();
                this.cboDuctTypes[i].Size = this.cboDuctTypes[i - 1].Size;
                this.cboDuctTypes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                // All ten rows share one handler. The sender's name, not the subscription, tells
                // the handler which row changed.
                this.cboDuctTypes[i].SelectedIndexChanged += new EventHandler(this.cboDuctTypes_SelectedIndexChanged);
                this.txtDuctWidth[i] = new TextBox();
                this.txtDuctWidth[i].Visible = false;
                this.txtDuctWidth[i].Location = new Point(this.txtDuctWidth[i - 1].Left, this.txtDuctWidth[i - 1].Top + 30);
                this.txtDuctWidth[i].Name = "txtDuctWidth" + (i + 1).ToString();
                this.txtDuctWidth[i].Size = this.txtDuctWidth[i - 1].Size;
                // New rows start as "0". SaveDucts parses this text when btnAddDuct_Click saves a
                // slot that has never been used.
                this.txtDuctWidth[i].Text = "0";
                this.txtDuctWidth[i].TabIndex = 1;
                this.txtDuctWidth[i].TextAlign = HorizontalAlignment.Center;
                this.txtDuctWidth[i].TextChanged += new EventHandler(this.txtDuctWidth_TextChanged);
                this.txtDuctHeight[i] = new TextBox();
                this.txtDuctHeight[i].Visible = false;
                this.txtDuctHeight[i].Location = new Point(this.txtDuctHeight[i - 1].Left, this.txtDuctHeight[i - 1].Top + 30);
                this.txtDuctHeight[i].Name = "txtDuctHeight" + (i + 1).ToString();
                this.txtDuctHeight[i].Size = this.txtDuctHeight[i - 1].Size;
                this.txtDuctHeight[i].Text = "0";
                this.txtDuctHeight[i].TabIndex = 2;
                this.txtDuctHeight[i].TextAlign = HorizontalAlignment.Center;
                this.txtDuctHeight[i].TextChanged += new EventHandler(this.txtDuctHeight_TextChanged);
                this.txtDuctLength[i] = new TextBox();
                this.txtDuctLength[i].Visible = false;
                this.txtDuctLength[i].Text = "0";
                this.txtDuctLength[i].TabIndex = 3;
                this.txtDuctLength[i].TextAlign = HorizontalAlignment.Center;
                this.txtDuctLength[i].Location = new Point(this.txtDuctLength[i - 1].Left, this.txtDuctLength[i - 1].Top + 30);
                this.txtDuctLength[i].Name = "txtDuctLength" + (i + 1).ToString();
                this.txtDuctLength[i].Size = this.txtDuctLength[i - 1].Size;
                this.txtDuctLength[i].TextChanged += new EventHandler(this.txtDuctLength_TextChanged);
                this.cboInsulationThickness[i] = new ComboBox();
                this.cboInsulationThickness[i].Visible = false;
                this.cboInsulationThickness[i].FormattingEnabled = true;
                // Index 0 is Unlined and indexes 1 and 2 are the two thicknesses. The index itself
                // becomes DuctInsulationThickness, so reordering these items changes the meaning
                // of stored data.
                this.cboInsulationThickness[i].Items.AddRange(new object[] { "Unlined", "25", "50" });
                this.cboInsulationThickness[i].SelectedIndex = 0;
                this.cboInsulationThickness[i].TabIndex = 4;
                this.cboInsulationThickness[i].BackColor = this.cboInsulationThickness[i - 1].BackColor;
                this.cboInsulationThickness[i].Location = new Point(this.cboInsulationThickness[i - 1].Left, this.cboInsulationThickness[i - 1].Top + 30);
                this.cboInsulationThickness[i].Name = "cboInsulationThickness" + (i + 1).ToString();
                this.cboInsulationThickness[i].Size = this.cboInsulationThickness[i - 1].Size;
                this.cboInsulationThickness[i].DropDownStyle = ComboBoxStyle.DropDownList;
                this.cboInsulationThickness[i].SelectedIndexChanged += new EventHandler(this.cboInsulationThickness_SelectedIndexChanged);
                this.txtLDTD63[i] = new TextBox();
                this.txtLDTD63[i].Visible = false;
                // The loss boxes are output only. SetDuctLosses writes them from
                // DuctAttenuation.CalculateAttenuation, and they have no TextChanged handler.
                this.txtLDTD63[i].ReadOnly = true;
                this.txtLDTD63[i].Location = new Point(this.txtLDTD63[i - 1].Left, this.txtLDTD63[i - 1].Top + 30);
                this.txtLDTD63[i].Name = "txtLDTD63" + (i + 1).ToString();
                this.txtLDTD63[i].TextAlign = HorizontalAlignment.Center;
                this.txtLDTD63[i].Size = this.txtLDTD63[i - 1].Size;
                this.txtLDTD125[i] = new TextBox();
                this.txtLDTD125[i].Visible = false;
                this.txtLDTD125[i].ReadOnly = true;
                this.txtLDTD125[i].Location = new Point(this.txtLDTD125[i - 1].Left, this.txtLDTD125[i - 1].Top + 30);
                this.txtLDTD125[i].Name = "txtLDTD125" + (i + 1).ToString();
                this.txtLDTD125[i].TextAlign = HorizontalAlignment.Center;
                this.txtLDTD125[i].Size = this.txtLDTD125[i - 1].Size;
                this.txtLDTD250[i] = new TextBox();
                this.txtLDTD250[i].Visible = false;
                this.txtLDTD250[i].ReadOnly = true;
                this.txtLDTD250[i].Location = new Point(this.txtLDTD250[i - 1].Left, this.txtLDTD250[i - 1].Top + 30);
                this.txtLDTD250[i].Name = "txtLDTD250" + (i + 1).ToString();
                this.txtLDTD250[i].TextAlign = HorizontalAlignment.Center;
                this.txtLDTD250[i].Size = this.txtLDTD250[i - 1].Size;
                this.txtLDTD500[i] = new TextBox();
                this.txtLDTD500[i].Visible = false;
                this.txtLDTD500[i].ReadOnly = true;
                this.txtLDTD500[i].Location = new Point(this.txtLDTD500[i - 1].Left, this.txtLDTD500[i - 1].Top + 30);
                this.txtLDTD500[i].Name = "txtLDTD500" + (i + 1).ToString();
                this.txtLDTD500[i].TextAlign = HorizontalAlignment.Center;
                this.txtLDTD500[i].Size = this.txtLDTD500[i - 1].Size;
                this.txtLDTD1k[i] = new TextBox();
                this.txtLDTD1k[i].Visible = false;
                this.txtLDTD1k[i].ReadOnly = true;
                this.txtLDTD1k[i].Location = new Point(this.txtLDTD1k[i - 1].Left, this.txtLDTD1k[i - 1].Top + 30);
                this.txtLDTD1k[i].Name = "txtLDTD1k" + (i + 1).ToString();
                this.txtLDTD1k[i].TextAlign = HorizontalAlignment.Center;
                this.txtLDTD1k[i].Size = this.txtLDTD1k[i - 1].Size;
                this.txtLDTD2k[i] = new TextBox();
                this.txtLDTD2k[i].Visible = false;
                this.txtLDTD2k[i].ReadOnly = true;
                this.txtLDTD2k[i].Location = new Point(this.txtLDTD2k[i - 1].Left, this.txtLDTD2k[i - 1].Top + 30);
                this.txtLDTD2k[i].Name = "txtLDTD2k" + (i + 1).ToString();
                this.txtLDTD2k[i].TextAlign = HorizontalAlignment.Center;
                this.txtLDTD2k[i].Size = this.txtLDTD2k[i - 1].Size;
                this.txtLDTD4k[i] = new TextBox();
                this.txtLDTD4k[i].Visible = false;
                this.txtLDTD4k[i].ReadOnly = true;
                this.txtLDTD4k[i].Location = new Point(this.txtLDTD4k[i - 1].Left, this.txtLDTD4k[i - 1].Top + 30);
                this.txtLDTD4k[i].Name = "txtLDTD4k" + (i + 1).ToString();
                this.txtLDTD4k[i].TextAlign = HorizontalAlignment.Center;
                this.txtLDTD4k[i].Size = this.txtLDTD4k[i - 1].Size;
                this.txtLDTD8k[i] = new TextBox();
                this.txtLDTD8k[i].Visible = false;
                this.txtLDTD8k[i].ReadOnly = true;
                this.txtLDTD8k[i].Location = new Point(this.txtLDTD8k[i - 1].Left, this.txtLDTD8k[i - 1].Top + 30);
                this.txtLDTD8k[i].Name = "txtLDTD8k[" + (i + 1).ToString();
                this.txtLDTD8k[i].TextAlign = HorizontalAlignment.Center;
                this.txtLDTD8k[i].Size = this.txtLDTD8k[i - 1].Size;
                this.btnRemoveDuct[i] = new Button();
                this.btnRemoveDuct[i].Visible = false;
                this.btnRemoveDuct[i].AutoSize = false;
                this.btnRemoveDuct[i].Location = new Point(this.btnRemoveDuct[i - 1].Left, this.btnRemoveDuct[i - 1].Top + 30);
                this.btnRemoveDuct[i].Name = "btnRemoveDuct" + (i + 1).ToString();
                this.btnRemoveDuct[i].Size = this.btnRemoveDuct[i - 1].Size;
                this.btnRemoveDuct[i].Text = "-";
                // A row's "-" button removes that row's duct. The handler reads the row number
                // from the name after the "btnRemoveDuct" prefix.
                this.btnRemoveDuct[i].Click += new EventHandler(this.btnRemoveDuct_Click);
                // Each cloned row gets its own eight-column table panel, laid out like tpnlDuct1,
                // so its band boxes line up with the columns of the spectrum header.
                this.ctlTP[i] = new TableLayoutPanel();
                this.ctlTP[i].ColumnCount = 8;
                this.ctlTP[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
                this.ctlTP[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlTP[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
                this.ctlTP[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlTP[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlTP[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.37231f));
                this.ctlTP[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlTP[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                // Column c holds band c, from 0 for 63 Hz to 7 for 8 kHz, which matches the
                // indexes SetDuctLosses writes.
                this.ctlTP[i].Controls.Add(this.txtLDTD8k[i], 7, 0);
                this.ctlTP[i].Controls.Add(this.txtLDTD4k[i], 6, 0);
                this.ctlTP[i].Controls.Add(this.txtLDTD2k[i], 5, 0);
                this.ctlTP[i].Controls.Add(this.txtLDTD1k[i], 4, 0);
                this.ctlTP[i].Controls.Add(this.txtLDTD500[i], 3, 0);
                this.ctlTP[i].Controls.Add(this.txtLDTD250[i], 2, 0);
                this.ctlTP[i].Controls.Add(this.txtLDTD125[i], 1, 0);
                this.ctlTP[i].Controls.Add(this.txtLDTD63[i], 0, 0);
                this.ctlTP[i].Location = new Point(this.ctlTP[i - 1].Left, this.ctlTP[i - 1].Top + 30);
                this.ctlTP[i].Name = "tpnlDuct" + (i + 1).ToString();
                this.ctlTP[i].RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
                this.ctlTP[i].RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
                this.ctlTP[i].Size = this.ctlTP[i - 1].Size;
                this.ctlTP[i].Visible = false;
                // Row controls go directly into the collapsible section rather than into a row
                // container. Hiding a row therefore means toggling each control, which is what
                // SetDuctRowVisible does.
                this.cpnlDucts.Controls.Add(this.cboDuctTypes[i]);
                this.cpnlDucts.Controls.Add(this.txtDuctWidth[i]);
                this.cpnlDucts.Controls.Add(this.txtDuctHeight[i]);
                this.cpnlDucts.Controls.Add(this.txtDuctLength[i]);
                this.cpnlDucts.Controls.Add(this.cboInsulationThickness[i]);
                this.cpnlDucts.Controls.Add(this.ctlTP[i]);
                this.cpnlDucts.Controls.Add(this.btnRemoveDuct[i]);
                i += 1;
            }
            // The bend section uses the same ten-slot pattern as the ducts: slot 0 comes from the
            // designer and the loop builds slots 1 to 9.
            this.cboSquareBends = new ComboBox[10];
            this.cboTurningVanesTypes = new ComboBox[10];
            this.txtBendWidth = new TextBox[10];
            this.txtBendQuantity = new TextBox[10];
            this.txtBendDiameter = new TextBox[10];
            this.btnRemoveSbend = new Button[10];
            this.txtSBends63 = new TextBox[10];
            this.txtSBends125 = new TextBox[10];
            this.txtSBends250 = new TextBox[10];
            this.txtSBends500 = new TextBox[10];
            this.txtSBends1k = new TextBox[10];
            this.txtSBends2k = new TextBox[10];
            this.txtSBends4k = new TextBox[10];
            this.txtSBends8k = new TextBox[10];
            this.ctlSB = new TableLayoutPanel[10];
            this.cboSquareBends[0] = this.cboBendType1;
            this.cboTurningVanesTypes[0] = this.cboTurningVanesType1;
            this.txtBendWidth[0] = this.txtBendWidth1;
            // The quantity array is filled from controls named txtBendNumberN. Their handler
            // strips the 13-character prefix "txtBendNumber", not "txtBendQuantity".
            this.txtBendQuantity[0] = this.txtBendNumber1;
            this.txtBendDiameter[0] = this.txtBendDiameter1;
            this.btnRemoveSbend[0] = this.btnRemoveSbend1;
            this.txtSBends63[0] = this.txtSBends63_1;
            this.txtSBends125[0] = this.txtSBends125_1;
            this.txtSBends250[0] = this.txtSBends250_1;
            this.txtSBends500[0] = this.txtSBends500_1;
            this.txtSBends1k[0] = this.txtSBends1k_1;
            this.txtSBends2k[0] = this.txtSBends2k_1;
            this.txtSBends4k[0] = this.txtSBends4k_1;
            this.txtSBends8k[0] = this.txtSBends8k_1;
            this.ctlSB[0] = this.tpnlSquareBends1;
            i = 1;
            while (i < this.cboSquareBends.Length)
            {
                this.cboSquareBends[i] = new ComboBox();
                this.cboSquareBends[i].FormattingEnabled = true;
                // Index 0 is Lined and index 1 is UnLined. The index is stored as BendType, and
                // type 1 later shrinks the turning-vane list to a single entry.
                this.cboSquareBends[i].Items.AddRange(new object[] { "Lined", "UnLined" });
                this.cboSquareBends[i].SelectedIndex = 0;
                this.cboSquareBends[i].TabIndex = 1;
                this.cboSquareBends[i].Visible = false;
                // Bend rows step 30 pixels down from the designer combo at Top 38, so the combo in
                // slot i sits at 38 + 30 × i.
                this.cboSquareBends[i].Location = new Point(this.cboSquareBends[i - 1].Left, this.cboSquareBends[i - 1].Top + 30);
                this.cboSquareBends[i].Name = "cboBendType" + (i + 1).ToString();
                this.cboSquareBends[i].BackColor = this.cboSquareBends[i - 1].BackColor;
                this.cboSquareBends[i].Size = this.cboSquareBends[i - 1].Size;
                this.cboSquareBends[i].DropDownStyle = ComboBoxStyle.DropDownList;
                this.cboSquareBends[i].SelectedIndexChanged += new EventHandler(this.cboSquareBends_SelectedIndexChanged);
                this.cboTurningVanesTypes[i] = new ComboBox();
                this.cboTurningVanesTypes[i].FormattingEnabled = true;
                // The list starts with both choices. cboSquareBends_SelectedIndexChanged and
                // DisplayBends rebuild it whenever the bend type is set.
                this.cboTurningVanesTypes[i].Items.AddRange(new object[] { "With Turning Vanes", "Without Turning Vanes" });
                this.cboTurningVanesTypes[i].SelectedIndex = 0;
                this.cboTurningVanesTypes[i].Visible = false;
                this.cboTurningVanesTypes[i].TabIndex = 2;
                this.cboTurningVanesTypes[i].Location = new Point(this.cboTurningVanesTypes[i - 1].Left, this.cboTurningVanesTypes[i - 1].Top + 30);
                this.cboTurningVanesTypes[i].Name = "cboTurningVanesType" + (i + 1).ToString();
                this.cboTurningVanesTypes[i].BackColor = this.cboTurningVanesTypes[i - 1].BackColor;
                this.cboTurningVanesTypes[i].Size = this.cboTurningVanesTypes[i - 1].Size;
                this.cboTurningVanesTypes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                this.cboTurningVanesTypes[i].SelectedIndexChanged += new EventHandler(this.cboTurningVanesTypes_SelectedIndexChanged);
                this.txtBendWidth[i] = new TextBox();
                this.txtBendWidth[i].Visible = false;
                this.txtBendWidth[i].Text = "0";
                this.txtBendWidth[i].TabIndex = 3;
                this.txtBendWidth[i].Location = new Point(this.txtBendWidth[i - 1].Left, this.txtBendWidth[i - 1].Top + 30);
                this.txtBendWidth[i].Name = "txtBendWidth" + (i + 1).ToString();
                this.txtBendWidth[i].Size = this.txtBendWidth[i - 1].Size;
                this.txtBendWidth[i].BackColor = this.txtBendWidth[i - 1].BackColor;
                this.txtBendWidth[i].TextAlign = HorizontalAlignment.Center;
                this.txtBendWidth[i].TextChanged += new EventHandler(this.txtBendWidth_TextChanged);
                this.txtBendQuantity[i] = new TextBox();
                this.txtBendQuantity[i].Visible = false;
                this.txtBendQuantity[i].Text = "0";
                this.txtBendQuantity[i].TabIndex = 5;
                this.txtBendQuantity[i].Location = new Point(this.txtBendQuantity[i - 1].Left, this.txtBendQuantity[i - 1].Top + 30);
                // Named with the txtBendNumber prefix, so the same suffix lookup works for
                // designer and cloned rows alike.
                this.txtBendQuantity[i].Name = "txtBendNumber" + (i + 1).ToString();
                this.txtBendQuantity[i].Size = this.txtBendQuantity[i - 1].Size;
                this.txtBendQuantity[i].BackColor = this.txtBendQuantity[i - 1].BackColor;
                this.txtBendQuantity[i].TextAlign = HorizontalAlignment.Center;
                this.txtBendQuantity[i].TextChanged += new EventHandler(this.txtBendNumber_TextChanged);
                this.txtBendDiameter[i] = new TextBox();
                this.txtBendDiameter[i].Visible = false;
                this.txtBendDiameter[i].Text = "0";
                this.txtBendDiameter[i].TabIndex = 4;
                this.txtBendDiameter[i].Location = new Point(this.txtBendDiameter[i - 1].Left, this.txtBendDiameter[i - 1].Top + 30);
                this.txtBendDiameter[i].Name = "txtBendDiameter" + (i + 1).ToString();
                this.txtBendDiameter[i].Size = this.txtBendDiameter[i - 1].Size;
                this.txtBendDiameter[i].BackColor = this.txtBendDiameter[i - 1].BackColor;
                this.txtBendDiameter[i].TextAlign = HorizontalAlignment.Center;
                this.txtBendDiameter[i].TextChanged += new EventHandler(this.txtBendDiameter_TextChanged);
                this.txtSBends63[i] = new TextBox();
                this.txtSBends63[i].Visible = false;
                this.txtSBends63[i].ReadOnly = true;
                this.txtSBends63[i].Location = new Point(this.txtSBends63[i - 1].Left, this.txtSBends63[i - 1].Top + 30);
                this.txtSBends63[i].Name = "txtSBends63" + (i + 1).ToString();
                this.txtSBends63[i].TextAlign = HorizontalAlignment.Center;
                this.txtSBends63[i].Size = this.txtSBends63[i - 1].Size;
                this.txtSBends125[i] = new TextBox();
                this.txtSBends125[i].Visible = false;
                this.txtSBends125[i].ReadOnly = true;
                this.txtSBends125[i].Location = new Point(this.txtSBends125[i - 1].Left, this.txtSBends125[i - 1].Top + 30);
                this.txtSBends125[i].Name = "txtSBends125" + (i + 1).ToString();
                this.txtSBends125[i].TextAlign = HorizontalAlignment.Center;
                this.txtSBends125[i].Size = this.txtSBends125[i - 1].Size;
                this.txtSBends250[i] = new TextBox();
                this.txtSBends250[i].Visible = false;
                this.txtSBends250[i].ReadOnly = true;
                this.txtSBends250[i].Location = new Point(this.txtSBends250[i - 1].Left, this.txtSBends250[i - 1].Top + 30);
                this.txtSBends250[i].Name = "txtSBends250" + (i + 1).ToString();
                this.txtSBends250[i].TextAlign = HorizontalAlignment.Center;
                this.txtSBends250[i].Size = this.txtSBends250[i - 1].Size;
                this.txtSBends500[i] = new TextBox();
                this.txtSBends500[i].Visible = false;
                this.txtSBends500[i].ReadOnly = true;
                this.txtSBends500[i].Location = new Point(this.txtSBends500[i - 1].Left, this.txtSBends500[i - 1].Top + 30);
                this.txtSBends500[i].Name = "txtSBends500" + (i + 1).ToString();
                this.txtSBends500[i].TextAlign = HorizontalAlignment.Center;
                this.txtSBends500[i].Size = this.txtSBends500[i - 1].Size;
                this.txtSBends1k[i] = new TextBox();
                this.txtSBends1k[i].Visible = false;
                this.txtSBends1k[i].ReadOnly = true;
                this.txtSBends1k[i].Location = new Point(this.txtSBends1k[i - 1].Left, this.txtSBends1k[i - 1].Top + 30);
                this.txtSBends1k[i].Name = "txtSBends1k" + (i + 1).ToString();
                this.txtSBends1k[i].TextAlign = HorizontalAlignment.Center;
                this.txtSBends1k[i].Size = this.txtSBends1k[i - 1].Size;
                this.txtSBends2k[i] = new TextBox();
                this.txtSBends2k[i].Visible = false;
                this.txtSBends2k[i].ReadOnly = true;
                this.txtSBends2k[i].Location = new Point(this.txtSBends2k[i - 1].Left, this.txtSBends2k[i - 1].Top + 30);
                this.txtSBends2k[i].Name = "txtSBends2k" + (i + 1).ToString();
                this.txtSBends2k[i].TextAlign = HorizontalAlignment.Center;
                this.txtSBends2k[i].Size = this.txtSBends2k[i - 1].Size;
                this.txtSBends4k[i] = new TextBox();
                this.txtSBends4k[i].Visible = false;
                this.txtSBends4k[i].ReadOnly = true;
                this.txtSBends4k[i].Location = new Point(this.txtSBends4k[i - 1].Left, this.txtSBends4k[i - 1].Top + 30);
                this.txtSBends4k[i].Name = "txtSBends4k" + (i + 1).ToString();
                this.txtSBends4k[i].TextAlign = HorizontalAlignment.Center;
                this.txtSBends4k[i].Size = this.txtSBends4k[i - 1].Size;
                this.txtSBends8k[i] = new TextBox();
                this.txtSBends8k[i].Visible = false;
                this.txtSBends8k[i].ReadOnly = true;
                this.txtSBends8k[i].Location = new Point(this.txtSBends8k[i - 1].Left, this.txtSBends8k[i - 1].Top + 30);
                this.txtSBends8k[i].Name = "txtSBends8k[" + (i + 1).ToString();
                this.txtSBends8k[i].TextAlign = HorizontalAlignment.Center;
                this.txtSBends8k[i].Size = this.txtSBends8k[i - 1].Size;
                this.btnRemoveSbend[i] = new Button();
                this.btnRemoveSbend[i].Visible = false;
                this.btnRemoveSbend[i].AutoSize = false;
                this.btnRemoveSbend[i].Location = new Point(this.btnRemoveSbend[i - 1].Left, this.btnRemoveSbend[i - 1].Top + 30);
                this.btnRemoveSbend[i].Name = "btnRemoveSbend" + (i + 1).ToString();
                this.btnRemoveSbend[i].Size = this.btnRemoveSbend[i - 1].Size;
                this.btnRemoveSbend[i].Text = "-";
                // Removes the bend of this row. The handler drops the 14-character
                // "btnRemoveSbend" prefix to get the row number.
                this.btnRemoveSbend[i].Click += new EventHandler(this.btnRemoveSbend_Click);
                this.ctlSB[i] = new TableLayoutPanel();
                this.ctlSB[i].ColumnCount = 8;
                this.ctlSB[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
                this.ctlSB[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlSB[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
                this.ctlSB[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlSB[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlSB[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.37231f));
                this.ctlSB[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlSB[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlSB[i].Controls.Add(this.txtSBends8k[i], 7, 0);
                this.ctlSB[i].Controls.Add(this.txtSBends4k[i], 6, 0);
                this.ctlSB[i].Controls.Add(this.txtSBends2k[i], 5, 0);
                this.ctlSB[i].Controls.Add(this.txtSBends1k[i], 4, 0);
                this.ctlSB[i].Controls.Add(this.txtSBends500[i], 3, 0);
                this.ctlSB[i].Controls.Add(this.txtSBends250[i], 2, 0);
                this.ctlSB[i].Controls.Add(this.txtSBends125[i], 1, 0);
                this.ctlSB[i].Controls.Add(this.txtSBends63[i], 0, 0);
                this.ctlSB[i].Location = new Point(this.ctlSB[i - 1].Left, this.ctlSB[i - 1].Top + 30);
                this.ctlSB[i].Name = "tpnlSquarebend" + (i + 1).ToString();
                this.ctlSB[i].RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
                this.ctlSB[i].RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
                this.ctlSB[i].Size = this.ctlSB[i - 1].Size;
                this.ctlSB[i].Visible = false;
                this.cpnlSquareBends.Controls.Add(this.cboSquareBends[i]);
                this.cpnlSquareBends.Controls.Add(this.cboTurningVanesTypes[i]);
                this.cpnlSquareBends.Controls.Add(this.txtBendWidth[i]);
                this.cpnlSquareBends.Controls.Add(this.txtBendQuantity[i]);
                this.cpnlSquareBends.Controls.Add(this.txtBendDiameter[i]);
                this.cpnlSquareBends.Controls.Add(this.ctlSB[i]);
                this.cpnlSquareBends.Controls.Add(this.btnRemoveSbend[i]);
                i += 1;
            }
            // Additional effects: a free-text description plus eight editable band values per row,
            // again in ten slots with slot 0 from the designer.
            this.txtAdditionalEffect = new TextBox[10];
            this.btnRemoveAEffect = new Button[10];
            this.txtAEffect63 = new TextBox[10];
            this.txtAEffect125 = new TextBox[10];
            this.txtAEffect250 = new TextBox[10];
            this.txtAEffect500 = new TextBox[10];
            this.txtAEffect1k = new TextBox[10];
            this.txtAEffect2k = new TextBox[10];
            this.txtAEffect4k = new TextBox[10];
            this.txtAEffect8k = new TextBox[10];
            this.ctlAE = new TableLayoutPanel[10];
            this.txtAdditionalEffect[0] = this.txtAdditionalEffect1;
            this.btnRemoveAEffect[0] = this.btnRemoveAEffect1;
            this.txtAEffect63[0] = this.txtAEffect63_1;
            this.txtAEffect125[0] = this.txtAEffect125_1;
            this.txtAEffect250[0] = this.txtAEffect250_1;
            this.txtAEffect500[0] = this.txtAEffect500_1;
            this.txtAEffect1k[0] = this.txtAEffect1k_1;
            this.txtAEffect2k[0] = this.txtAEffect2k_1;
            this.txtAEffect4k[0] = this.txtAEffect4k_1;
            this.txtAEffect8k[0] = this.txtAEffect8k_1;
            this.ctlAE[0] = this.tpnlAdditionalEffects1;
            i = 1;
            // Written as an open loop with an explicit exit, so flag1 is set only on the normal
            // exit path. An exception in any earlier statement skips it.
            while (true)
            {
                if (i >= this.txtAdditionalEffect.Length)
                {
                    flag1 = true;
                    break;
                }
                this.txtAdditionalEffect[i] = new TextBox();
                this.txtAdditionalEffect[i].Visible = false;
                // The description starts empty, the same as the empty text
                // DisplayAdditionalEffects gives a new effect.
                this.txtAdditionalEffect[i].Text = string.Empty;
                this.txtAdditionalEffect[i].TextAlign = HorizontalAlignment.Left;
                this.txtAdditionalEffect[i].Location = new Point(this.txtAdditionalEffect[i - 1].Left, this.txtAdditionalEffect[i - 1].Top + 30);
                this.txtAdditionalEffect[i].Name = "txtAdditionalEffect" + (i + 1).ToString();
                this.txtAdditionalEffect[i].Size = this.txtAdditionalEffect[i - 1].Size;
                // Editing a description only updates the effect's text, through
                // txtAdditionalEffect_TextChanged. It does not recalculate the totals.
                this.txtAdditionalEffect[i].TextChanged += new EventHandler(this.txtAdditionalEffect_TextChanged);
                this.txtAEffect63[i] = new TextBox();
                this.txtAEffect63[i].Visible = false;
                this.txtAEffect63[i].Location = new Point(this.txtAEffect63[i - 1].Left, this.txtAEffect63[i - 1].Top + 30);
                this.txtAEffect63[i].Name = "txtAEffect63" + (i + 1).ToString();
                this.txtAEffect63[i].TextAlign = HorizontalAlignment.Center;
                this.txtAEffect63[i].Size = this.txtAEffect63[i - 1].Size;
                this.txtAEffect63[i].TabIndex = 1;
                // Unlike the duct and bend loss boxes, these band boxes are editable inputs. All
                // eight share txtAEffect_TextChanged, which finds the row from the index that
                // DisplayAdditionalEffects stores in Tag, not from the control name.
                this.txtAEffect63[i].TextChanged += new EventHandler(this.txtAEffect_TextChanged);
                this.txtAEffect125[i] = new TextBox();
                this.txtAEffect125[i].Visible = false;
                this.txtAEffect125[i].Location = new Point(this.txtAEffect125[i - 1].Left, this.txtAEffect125[i - 1].Top + 30);
                this.txtAEffect125[i].Name = "txtAEffect125" + (i + 1).ToString();
                this.txtAEffect125[i].TextAlign = HorizontalAlignment.Center;
                this.txtAEffect125[i].Size = this.txtAEffect125[i - 1].Size;
                this.txtAEffect125[i].TabIndex = 2;
                this.txtAEffect125[i].TextChanged += new EventHandler(this.txtAEffect_TextChanged);
                this.txtAEffect250[i] = new TextBox();
                this.txtAEffect250[i].Visible = false;
                this.txtAEffect250[i].Location = new Point(this.txtAEffect250[i - 1].Left, this.txtAEffect250[i - 1].Top + 30);
                this.txtAEffect250[i].Name = "txtAEffect250" + (i + 1).ToString();
                this.txtAEffect250[i].TextAlign = HorizontalAlignment.Center;
                this.txtAEffect250[i].Size = this.txtAEffect250[i - 1].Size;
                this.txtAEffect250[i].TabIndex = 3;
                this.txtAEffect250[i].TextChanged += new EventHandler(this.txtAEffect_TextChanged);
                this.txtAEffect500[i] = new TextBox();
                this.txtAEffect500[i].Visible = false;
                this.txtAEffect500[i].Location = new Point(this.txtAEffect500[i - 1].Left, this.txtAEffect500[i - 1].Top + 30);
                this.txtAEffect500[i].Name = "txtAEffect500" + (i + 1).ToString();
                this.txtAEffect500[i].TextAlign = HorizontalAlignment.Center;
                this.txtAEffect500[i].Size = this.txtAEffect500[i - 1].Size;
                this.txtAEffect500[i].TabIndex = 4;
                this.txtAEffect500[i].TextChanged += new EventHandler(this.txtAEffect_TextChanged);
                this.txtAEffect1k[i] = new TextBox();
                this.txtAEffect1k[i].Visible = false;
                this.txtAEffect1k[i].Location = new Point(this.txtAEffect1k[i - 1].Left, this.txtAEffect1k[i - 1].Top + 30);
                this.txtAEffect1k[i].Name = "txtAEffect1k" + (i + 1).ToString();
                this.txtAEffect1k[i].TextAlign = HorizontalAlignment.Center;
                this.txtAEffect1k[i].Size = this.txtAEffect1k[i - 1].Size;
                this.txtAEffect1k[i].TabIndex = 5;
                this.txtAEffect1k[i].TextChanged += new EventHandler(this.txtAEffect_TextChanged);
                this.txtAEffect2k[i] = new TextBox();
                this.txtAEffect2k[i].Visible = false;
                this.txtAEffect2k[i].Location = new Point(this.txtAEffect2k[i - 1].Left, this.txtAEffect2k[i - 1].Top + 30);
                this.txtAEffect2k[i].Name = "txtAEffect2k" + (i + 1).ToString();
                this.txtAEffect2k[i].TextAlign = HorizontalAlignment.Center;
                this.txtAEffect2k[i].Size = this.txtAEffect2k[i - 1].Size;
                this.txtAEffect2k[i].TabIndex = 6;
                this.txtAEffect2k[i].TextChanged += new EventHandler(this.txtAEffect_TextChanged);
                this.txtAEffect4k[i] = new TextBox();
                this.txtAEffect4k[i].Visible = false;
                this.txtAEffect4k[i].Location = new Point(this.txtAEffect4k[i - 1].Left, this.txtAEffect4k[i - 1].Top + 30);
                this.txtAEffect4k[i].Name = "txtAEffect4k" + (i + 1).ToString();
                this.txtAEffect4k[i].TextAlign = HorizontalAlignment.Center;
                this.txtAEffect4k[i].Size = this.txtAEffect4k[i - 1].Size;
                this.txtAEffect4k[i].TabIndex = 7;
                this.txtAEffect4k[i].TextChanged += new EventHandler(this.txtAEffect_TextChanged);
                this.txtAEffect8k[i] = new TextBox();
                this.txtAEffect8k[i].Visible = false;
                this.txtAEffect8k[i].Location = new Point(this.txtAEffect8k[i - 1].Left, this.txtAEffect8k[i - 1].Top + 30);
                this.txtAEffect8k[i].Name = "txtAEffect8k[" + (i + 1).ToString();
                this.txtAEffect8k[i].TextAlign = HorizontalAlignment.Center;
                this.txtAEffect8k[i].Size = this.txtAEffect8k[i - 1].Size;
                this.txtAEffect8k[i].TabIndex = 8;
                this.txtAEffect8k[i].TextChanged += new EventHandler(this.txtAEffect_TextChanged);
                this.ctlAE[i] = new TableLayoutPanel();
                this.ctlAE[i].ColumnCount = 8;
                this.ctlAE[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
                this.ctlAE[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlAE[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
                this.ctlAE[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlAE[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlAE[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.37231f));
                this.ctlAE[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlAE[i].ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
                this.ctlAE[i].Controls.Add(this.txtAEffect8k[i], 7, 0);
                this.ctlAE[i].Controls.Add(this.txtAEffect4k[i], 6, 0);
                this.ctlAE[i].Controls.Add(this.txtAEffect2k[i], 5, 0);
                this.ctlAE[i].Controls.Add(this.txtAEffect1k[i], 4, 0);
                this.ctlAE[i].Controls.Add(this.txtAEffect500[i], 3, 0);
                this.ctlAE[i].Controls.Add(this.txtAEffect250[i], 2, 0);
                this.ctlAE[i].Controls.Add(this.txtAEffect125[i], 1, 0);
                this.ctlAE[i].Controls.Add(this.txtAEffect63[i], 0, 0);
                this.ctlAE[i].Location = new Point(this.ctlAE[i - 1].Left, this.ctlAE[i - 1].Top + 30);
                this.ctlAE[i].Name = "tpnlAdditionalEffects" + (i + 1).ToString();
                this.ctlAE[i].RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
                this.ctlAE[i].RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
                this.ctlAE[i].Size = this.ctlAE[i - 1].Size;
                this.ctlAE[i].Visible = false;
                // The removal buttons follow the effect rows. The handler reads the row number
                // from the name after the 16-character "btnRemoveAEffect" prefix.
                this.btnRemoveAEffect[i] = new Button();
                this.btnRemoveAEffect[i].Visible = false;
                this.btnRemoveAEffect[i].AutoSize = false;
                this.btnRemoveAEffect[i].Location = new Point(this.btnRemoveAEffect[i - 1].Left, this.btnRemoveAEffect[i - 1].Top + 30);
                this.btnRemoveAEffect[i].Name = "btnRemoveAEffect" + (i + 1).ToString();
                this.btnRemoveAEffect[i].Size = this.btnRemoveAEffect[i - 1].Size;
                this.btnRemoveAEffect[i].Text = "-";
                this.btnRemoveAEffect[i].Click += new EventHandler(this.btnRemoveAEffect_Click);
                this.cpnlAdditionalEffects.Controls.Add(this.txtAdditionalEffect[i]);
                this.cpnlAdditionalEffects.Controls.Add(this.ctlAE[i]);
                this.cpnlAdditionalEffects.Controls.Add(this.btnRemoveAEffect[i]);
                i += 1;
            }
        }
        finally
        {
            // If any statement above threw before flag1 was set, the form is disposed here and the
            // exception then continues to the caller. When construction succeeds, nothing is
            // disposed.
            if (!flag1)
            {
                base.Dispose(true);
            }
        }
    }

    /// <summary>
    /// Disposes the designer container that was passed to each CollapsiblePanel constructor. It is
    /// called from Dispose(bool) when disposing is true.
    /// </summary>
    private void DisposeComponents()
    {
        if (this.components != null)
        {
            this.components.Dispose();
        }
    }

    /// <summary>
    /// Designer-generated layout. It creates the first row of every section, the sound power rows
    /// and the spectrum labels, and wires the first-row controls to the same handlers the
    /// constructor attaches to the cloned rows. Panels docked to Top stack in reverse order of
    /// Controls.Add, so the spectrum panel, added last, sits at the top.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(DuctSystemEffectsForm));
        this.pnlContainer = new Panel();
        this.pnlDirectSoundPressure = new Panel();
        this.label1 = new Label();
        this.tpnlSPLeavingSystem = new TableLayoutPanel();
        this.txtSPLS8k = new TextBox();
        this.txtSPLS4k = new TextBox();
        this.txtSPLS2k = new TextBox();
        this.txtSPLS1k = new TextBox();
        this.txtSPLS500 = new TextBox();
        this.txtSPLS250 = new TextBox();
        this.txtSPLS125 = new TextBox();
        this.txtSPLS63 = new TextBox();
        this.cpnlAdditionalEffects = new CollapsiblePanel(this.components);
        this.txtAdditionalEffect1 = new TextBox();
        this.btnAddAdditionalEffect = new Button();
        this.btnRemoveAEffect1 = new Button();
        this.tpnlAdditionalEffects1 = new TableLayoutPanel();
        this.txtAEffect8k_1 = new TextBox();
        this.txtAEffect4k_1 = new TextBox();
        this.txtAEffect2k_1 = new TextBox();
        this.txtAEffect1k_1 = new TextBox();
        this.txtAEffect500_1 = new TextBox();
        this.txtAEffect250_1 = new TextBox();
        this.txtAEffect125_1 = new TextBox();
        this.txtAEffect63_1 = new TextBox();
        this.cpnlOutletArea = new CollapsiblePanel(this.components);
        this.tpnlOutletArea = new TableLayoutPanel();
        this.txtLDOA8k = new TextBox();
        this.txtLDOA4k = new TextBox();
        this.txtLDOA2k = new TextBox();
        this.txtLDOA1k = new TextBox();
        this.txtLDOA500 = new TextBox();
        this.txtLDOA250 = new TextBox();
        this.txtLDOA125 = new TextBox();
        this.txtLDOA63 = new TextBox();
        this.label13 = new Label();
        this.txtOutletArea = new TextBox();
        this.label15 = new Label();
        this.cpnlSquareBends = new CollapsiblePanel(this.components);
        this.btnRemoveSbend1 = new Button();
        this.label11 = new Label();
        this.btnAddBend = new Button();
        this.cboBendType1 = new ComboBox();
        this.cboTurningVanesType1 = new ComboBox();
        this.txtBendDiameter1 = new TextBox();
        this.txtBendNumber1 = new TextBox();
        this.tpnlSquareBends1 = new TableLayoutPanel();
        this.txtSBends8k_1 = new TextBox();
        this.txtSBends4k_1 = new TextBox();
        this.txtSBends2k_1 = new TextBox();
        this.txtSBends1k_1 = new TextBox();
        this.txtSBends500_1 = new TextBox();
        this.txtSBends250_1 = new TextBox();
        this.txtSBends125_1 = new TextBox();
        this.txtSBends63_1 = new TextBox();
        this.txtBendWidth1 = new TextBox();
        this.label6 = new Label();
        this.label7 = new Label();
        this.cpnlDucts = new CollapsiblePanel(this.components);
        this.cboDuctType1 = new ComboBox();
        this.label2 = new Label();
        this.btnRemoveDuct1 = new Button();
        this.btnAddDuct = new Button();
        this.txtDuctWidth1 = new TextBox();
        this.txtDuctHeight1 = new TextBox();
        this.txtDuctLength1 = new TextBox();
        this.label10 = new Label();
        this.label8 = new Label();
        this.cboInsulationThickness1 = new ComboBox();
        this.label9 = new Label();
        this.tpnlDuct1 = new TableLayoutPanel();
        this.txtLDTD8k_1 = new TextBox();
        this.txtLDTD4k_1 = new TextBox();
        this.txtLDTD2k_1 = new TextBox();
        this.txtLDTD1k_1 = new TextBox();
        this.txtLDTD500_1 = new TextBox();
        this.txtLDTD250_1 = new TextBox();
        this.txtLDTD125_1 = new TextBox();
        this.txtLDTD63_1 = new TextBox();
        this.label5 = new Label();
        this.pnlDuctSystemEffects = new Panel();
        this.tpnlSoundPowerLevels = new TableLayoutPanel();
        this.txtSPL8k = new TextBox();
        this.txtSPL4k = new TextBox();
        this.txtSPL2k = new TextBox();
        this.txtSPL1k = new TextBox();
        this.txtSPL500 = new TextBox();
        this.txtSPL250 = new TextBox();
        this.txtSPL125 = new TextBox();
        this.txtSPL63 = new TextBox();
        this.lblSoundPowerLevel = new Label();
        this.pnlSpectrum = new Panel();
        this.btnOK = new Button();
        this.tpnlSpectrum = new TableLayoutPanel();
        this.label14 = new Label();
        this.label17 = new Label();
        this.label18 = new Label();
        this.label21 = new Label();
        this.label23 = new Label();
        this.label25 = new Label();
        this.label26 = new Label();
        this.label27 = new Label();
        this.label28 = new Label();
        this.btnHelp = new Button();
        this.pnlContainer.SuspendLayout();
        this.pnlDirectSoundPressure.SuspendLayout();
        this.tpnlSPLeavingSystem.SuspendLayout();
        this.cpnlAdditionalEffects.SuspendLayout();
        this.tpnlAdditionalEffects1.SuspendLayout();
        this.cpnlOutletArea.SuspendLayout();
        this.tpnlOutletArea.SuspendLayout();
        this.cpnlSquareBends.SuspendLayout();
        this.tpnlSquareBends1.SuspendLayout();
        this.cpnlDucts.SuspendLayout();
        this.tpnlDuct1.SuspendLayout();
        this.pnlDuctSystemEffects.SuspendLayout();
        this.tpnlSoundPowerLevels.SuspendLayout();
        this.pnlSpectrum.SuspendLayout();
        this.tpnlSpectrum.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlContainer
        // 
        this.pnlContainer.AutoScroll = true;
        this.pnlContainer.AutoSize = true;
        this.pnlContainer.Controls.Add(this.pnlDirectSoundPressure);
        this.pnlContainer.Controls.Add(this.cpnlAdditionalEffects);
        this.pnlContainer.Controls.Add(this.cpnlOutletArea);
        this.pnlContainer.Controls.Add(this.cpnlSquareBends);
        this.pnlContainer.Controls.Add(this.cpnlDucts);
        this.pnlContainer.Controls.Add(this.pnlDuctSystemEffects);
        this.pnlContainer.Controls.Add(this.pnlSpectrum);
        this.pnlContainer.Dock = DockStyle.Fill;
        this.pnlContainer.Location = new Point(5, 5);
        this.pnlContainer.Name = "pnlContainer";
        this.pnlContainer.Size = new Size(757, 415);
        this.pnlContainer.TabIndex = 0;
        // 
        // pnlDirectSoundPressure
        // 
        this.pnlDirectSoundPressure.BackColor = Color.Silver;
        this.pnlDirectSoundPressure.Controls.Add(this.label1);
        this.pnlDirectSoundPressure.Controls.Add(this.tpnlSPLeavingSystem);
        this.pnlDirectSoundPressure.Dock = DockStyle.Top;
        this.pnlDirectSoundPressure.Location = new Point(0, 341);
        this.pnlDirectSoundPressure.Name = "pnlDirectSoundPressure";
        this.pnlDirectSoundPressure.Size = new Size(757, 30);
        this.pnlDirectSoundPressure.TabIndex = 69;
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.label1.Location = new Point(15, 7);
        this.label1.Name = "label1";
        this.label1.Size = new Size(186, 15);
        this.label1.TabIndex = 12;
        this.label1.Text = "Sound Power leaving the System";
        // 
        // tpnlSPLeavingSystem
        // 
        this.tpnlSPLeavingSystem.ColumnCount = 8;
        this.tpnlSPLeavingSystem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlSPLeavingSystem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSPLeavingSystem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlSPLeavingSystem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSPLeavingSystem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSPLeavingSystem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.37231f));
        this.tpnlSPLeavingSystem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSPLeavingSystem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSPLeavingSystem.Controls.Add(this.txtSPLS8k, 7, 0);
        this.tpnlSPLeavingSystem.Controls.Add(this.txtSPLS4k, 6, 0);
        this.tpnlSPLeavingSystem.Controls.Add(this.txtSPLS2k, 5, 0);
        this.tpnlSPLeavingSystem.Controls.Add(this.txtSPLS1k, 4, 0);
        this.tpnlSPLeavingSystem.Controls.Add(this.txtSPLS500, 3, 0);
        this.tpnlSPLeavingSystem.Controls.Add(this.txtSPLS250, 2, 0);
        this.tpnlSPLeavingSystem.Controls.Add(this.txtSPLS125, 1, 0);
        this.tpnlSPLeavingSystem.Controls.Add(this.txtSPLS63, 0, 0);
        this.tpnlSPLeavingSystem.Location = new Point(433, 3);
        this.tpnlSPLeavingSystem.Name = "tpnlSPLeavingSystem";
        this.tpnlSPLeavingSystem.RowCount = 2;
        this.tpnlSPLeavingSystem.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        this.tpnlSPLeavingSystem.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.tpnlSPLeavingSystem.Size = new Size(318, 30);
        this.tpnlSPLeavingSystem.TabIndex = 70;
        // 
        // txtSPLS8k
        // 
        this.txtSPLS8k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPLS8k.Location = new Point(279, 3);
        this.txtSPLS8k.Name = "txtSPLS8k";
        this.txtSPLS8k.ReadOnly = true;
        this.txtSPLS8k.Size = new Size(36, 20);
        this.txtSPLS8k.TabIndex = 19;
        this.txtSPLS8k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPLS4k
        // 
        this.txtSPLS4k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPLS4k.Location = new Point(240, 3);
        this.txtSPLS4k.Name = "txtSPLS4k";
        this.txtSPLS4k.ReadOnly = true;
        this.txtSPLS4k.Size = new Size(33, 20);
        this.txtSPLS4k.TabIndex = 18;
        this.txtSPLS4k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPLS2k
        // 
        this.txtSPLS2k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPLS2k.Location = new Point(198, 3);
        this.txtSPLS2k.Name = "txtSPLS2k";
        this.txtSPLS2k.ReadOnly = true;
        this.txtSPLS2k.Size = new Size(36, 20);
        this.txtSPLS2k.TabIndex = 17;
        this.txtSPLS2k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPLS1k
        // 
        this.txtSPLS1k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPLS1k.Location = new Point(159, 3);
        this.txtSPLS1k.Name = "txtSPLS1k";
        this.txtSPLS1k.ReadOnly = true;
        this.txtSPLS1k.Size = new Size(33, 20);
        this.txtSPLS1k.TabIndex = 16;
        this.txtSPLS1k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPLS500
        // 
        this.txtSPLS500.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPLS500.Location = new Point(120, 3);
        this.txtSPLS500.Name = "txtSPLS500";
        this.txtSPLS500.ReadOnly = true;
        this.txtSPLS500.Size = new Size(33, 20);
        this.txtSPLS500.TabIndex = 15;
        this.txtSPLS500.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPLS250
        // 
        this.txtSPLS250.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPLS250.Location = new Point(81, 3);
        this.txtSPLS250.Name = "txtSPLS250";
        this.txtSPLS250.ReadOnly = true;
        this.txtSPLS250.Size = new Size(33, 20);
        this.txtSPLS250.TabIndex = 14;
        this.txtSPLS250.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPLS125
        // 
        this.txtSPLS125.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPLS125.Location = new Point(42, 3);
        this.txtSPLS125.Name = "txtSPLS125";
        this.txtSPLS125.ReadOnly = true;
        this.txtSPLS125.Size = new Size(33, 20);
        this.txtSPLS125.TabIndex = 13;
        this.txtSPLS125.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPLS63
        // 
        this.txtSPLS63.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPLS63.Location = new Point(3, 3);
        this.txtSPLS63.Name = "txtSPLS63";
        this.txtSPLS63.ReadOnly = true;
        this.txtSPLS63.Size = new Size(33, 20);
        this.txtSPLS63.TabIndex = 12;
        this.txtSPLS63.TextAlign = HorizontalAlignment.Center;
        // 
        // cpnlAdditionalEffects
        // 
        this.cpnlAdditionalEffects.BackColor = SystemColors.ControlLight;
        this.cpnlAdditionalEffects.Controls.Add(this.txtAdditionalEffect1);
        this.cpnlAdditionalEffects.Controls.Add(this.btnAddAdditionalEffect);
        this.cpnlAdditionalEffects.Controls.Add(this.btnRemoveAEffect1);
        this.cpnlAdditionalEffects.Controls.Add(this.tpnlAdditionalEffects1);
        this.cpnlAdditionalEffects.DisplayPrintButton = false;
        this.cpnlAdditionalEffects.Dock = DockStyle.Top;
        this.cpnlAdditionalEffects.HelpTopic = "";
        this.cpnlAdditionalEffects.Location = new Point(0, 283);
        this.cpnlAdditionalEffects.Name = "cpnlAdditionalEffects";
        this.cpnlAdditionalEffects.PanelSettingsKey = "Duct Types";
        this.cpnlAdditionalEffects.PanelTitle = "Additional Effects (Attenuation/Amplification)";
        this.cpnlAdditionalEffects.Size = new Size(757, 58);
        this.cpnlAdditionalEffects.TabIndex = 50;
        // 
        // txtAdditionalEffect1
        // 
        this.txtAdditionalEffect1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtAdditionalEffect1.Location = new Point(73, 26);
        this.txtAdditionalEffect1.Name = "txtAdditionalEffect1";
        this.txtAdditionalEffect1.Size = new Size(292, 20);
        this.txtAdditionalEffect1.TabIndex = 12;
        this.txtAdditionalEffect1.TextChanged += new EventHandler(this.txtAdditionalEffect_TextChanged);
        // 
        // btnAddAdditionalEffect
        // 
        this.btnAddAdditionalEffect.Location = new Point(393, 26);
        this.btnAddAdditionalEffect.Name = "btnAddAdditionalEffect";
        this.btnAddAdditionalEffect.Size = new Size(25, 21);
        this.btnAddAdditionalEffect.TabIndex = 71;
        this.btnAddAdditionalEffect.Text = "+";
        this.btnAddAdditionalEffect.UseVisualStyleBackColor = true;
        this.btnAddAdditionalEffect.Click += new EventHandler(this.btnAddAdditionalEffect_Click);
        // 
        // btnRemoveAEffect1
        // 
        this.btnRemoveAEffect1.Location = new Point(393, 26);
        this.btnRemoveAEffect1.Name = "btnRemoveAEffect1";
        this.btnRemoveAEffect1.Size = new Size(25, 21);
        this.btnRemoveAEffect1.TabIndex = 72;
        this.btnRemoveAEffect1.Text = "-";
        this.btnRemoveAEffect1.UseVisualStyleBackColor = true;
        this.btnRemoveAEffect1.Visible = false;
        this.btnRemoveAEffect1.Click += new EventHandler(this.btnRemoveAEffect_Click);
        // 
        // tpnlAdditionalEffects1
        // 
        this.tpnlAdditionalEffects1.ColumnCount = 8;
        this.tpnlAdditionalEffects1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlAdditionalEffects1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlAdditionalEffects1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlAdditionalEffects1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlAdditionalEffects1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlAdditionalEffects1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.37231f));
        this.tpnlAdditionalEffects1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlAdditionalEffects1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlAdditionalEffects1.Controls.Add(this.txtAEffect8k_1, 7, 0);
        this.tpnlAdditionalEffects1.Controls.Add(this.txtAEffect4k_1, 6, 0);
        this.tpnlAdditionalEffects1.Controls.Add(this.txtAEffect2k_1, 5, 0);
        this.tpnlAdditionalEffects1.Controls.Add(this.txtAEffect1k_1, 4, 0);
        this.tpnlAdditionalEffects1.Controls.Add(this.txtAEffect500_1, 3, 0);
        this.tpnlAdditionalEffects1.Controls.Add(this.txtAEffect250_1, 2, 0);
        this.tpnlAdditionalEffects1.Controls.Add(this.txtAEffect125_1, 1, 0);
        this.tpnlAdditionalEffects1.Controls.Add(this.txtAEffect63_1, 0, 0);
        this.tpnlAdditionalEffects1.Location = new Point(433, 22);
        this.tpnlAdditionalEffects1.Name = "tpnlAdditionalEffects1";
        this.tpnlAdditionalEffects1.RowCount = 2;
        this.tpnlAdditionalEffects1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        this.tpnlAdditionalEffects1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.tpnlAdditionalEffects1.Size = new Size(318, 30);
        this.tpnlAdditionalEffects1.TabIndex = 70;
        // 
        // txtAEffect8k_1
        // 
        this.txtAEffect8k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtAEffect8k_1.Location = new Point(279, 3);
        this.txtAEffect8k_1.Name = "txtAEffect8k_1";
        this.txtAEffect8k_1.Size = new Size(36, 20);
        this.txtAEffect8k_1.TabIndex = 8;
        this.txtAEffect8k_1.TextAlign = HorizontalAlignment.Center;
        this.txtAEffect8k_1.TextChanged += new EventHandler(this.txtAEffect_TextChanged);
        // 
        // txtAEffect4k_1
        // 
        this.txtAEffect4k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtAEffect4k_1.Location = new Point(240, 3);
        this.txtAEffect4k_1.Name = "txtAEffect4k_1";
        this.txtAEffect4k_1.Size = new Size(33, 20);
        this.txtAEffect4k_1.TabIndex = 7;
        this.txtAEffect4k_1.TextAlign = HorizontalAlignment.Center;
        this.txtAEffect4k_1.TextChanged += new EventHandler(this.txtAEffect_TextChanged);
        // 
        // txtAEffect2k_1
        // 
        this.txtAEffect2k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtAEffect2k_1.Location = new Point(198, 3);
        this.txtAEffect2k_1.Name = "txtAEffect2k_1";
        this.txtAEffect2k_1.Size = new Size(36, 20);
        this.txtAEffect2k_1.TabIndex = 6;
        this.txtAEffect2k_1.TextAlign = HorizontalAlignment.Center;
        this.txtAEffect2k_1.TextChanged += new EventHandler(this.txtAEffect_TextChanged);
        // 
        // txtAEffect1k_1
        // 
        this.txtAEffect1k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtAEffect1k_1.Location = new Point(159, 3);
        this.txtAEffect1k_1.Name = "txtAEffect1k_1";
        this.txtAEffect1k_1.Size = new Size(33, 20);
        this.txtAEffect1k_1.TabIndex = 5;
        this.txtAEffect1k_1.TextAlign = HorizontalAlignment.Center;
        this.txtAEffect1k_1.TextChanged += new EventHandler(this.txtAEffect_TextChanged);
        // 
        // txtAEffect500_1
        // 
        this.txtAEffect500_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtAEffect500_1.Location = new Point(120, 3);
        this.txtAEffect500_1.Name = "txtAEffect500_1";
        this.txtAEffect500_1.Size = new Size(33, 20);
        this.txtAEffect500_1.TabIndex = 4;
        this.txtAEffect500_1.TextAlign = HorizontalAlignment.Center;
        this.txtAEffect500_1.TextChanged += new EventHandler(this.txtAEffect_TextChanged);
        // 
        // txtAEffect250_1
        // 
        this.txtAEffect250_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtAEffect250_1.Location = new Point(81, 3);
        this.txtAEffect250_1.Name = "txtAEffect250_1";
        this.txtAEffect250_1.Size = new Size(33, 20);
        this.txtAEffect250_1.TabIndex = 3;
        this.txtAEffect250_1.TextAlign = HorizontalAlignment.Center;
        this.txtAEffect250_1.TextChanged += new EventHandler(this.txtAEffect_TextChanged);
        // 
        // txtAEffect125_1
        // 
        this.txtAEffect125_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtAEffect125_1.Location = new Point(42, 3);
        this.txtAEffect125_1.Name = "txtAEffect125_1";
        this.txtAEffect125_1.Size = new Size(33, 20);
        this.txtAEffect125_1.TabIndex = 2;
        this.txtAEffect125_1.TextAlign = HorizontalAlignment.Center;
        this.txtAEffect125_1.TextChanged += new EventHandler(this.txtAEffect_TextChanged);
        // 
        // txtAEffect63_1
        // 
        this.txtAEffect63_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtAEffect63_1.Location = new Point(3, 3);
        this.txtAEffect63_1.Name = "txtAEffect63_1";
        this.txtAEffect63_1.Size = new Size(33, 20);
        this.txtAEffect63_1.TabIndex = 1;
        this.txtAEffect63_1.TextAlign = HorizontalAlignment.Center;
        this.txtAEffect63_1.TextChanged += new EventHandler(this.txtAEffect_TextChanged);
        // 
        // cpnlOutletArea
        // 
        this.cpnlOutletArea.BackColor = SystemColors.ControlLight;
        this.cpnlOutletArea.Controls.Add(this.tpnlOutletArea);
        this.cpnlOutletArea.Controls.Add(this.label13);
        this.cpnlOutletArea.Controls.Add(this.txtOutletArea);
        this.cpnlOutletArea.Controls.Add(this.label15);
        this.cpnlOutletArea.DisplayPrintButton = false;
        this.cpnlOutletArea.Dock = DockStyle.Top;
        this.cpnlOutletArea.HelpTopic = "";
        this.cpnlOutletArea.Location = new Point(0, 225);
        this.cpnlOutletArea.Name = "cpnlOutletArea";
        this.cpnlOutletArea.PanelSettingsKey = "Duct Types";
        this.cpnlOutletArea.PanelTitle = "Losses due to Outlet Area";
        this.cpnlOutletArea.Size = new Size(757, 58);
        this.cpnlOutletArea.TabIndex = 49;
        // 
        // tpnlOutletArea
        // 
        this.tpnlOutletArea.ColumnCount = 8;
        this.tpnlOutletArea.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlOutletArea.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlOutletArea.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlOutletArea.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlOutletArea.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlOutletArea.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.37231f));
        this.tpnlOutletArea.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlOutletArea.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlOutletArea.Controls.Add(this.txtLDOA8k, 7, 0);
        this.tpnlOutletArea.Controls.Add(this.txtLDOA4k, 6, 0);
        this.tpnlOutletArea.Controls.Add(this.txtLDOA2k, 5, 0);
        this.tpnlOutletArea.Controls.Add(this.txtLDOA1k, 4, 0);
        this.tpnlOutletArea.Controls.Add(this.txtLDOA500, 3, 0);
        this.tpnlOutletArea.Controls.Add(this.txtLDOA250, 2, 0);
        this.tpnlOutletArea.Controls.Add(this.txtLDOA125, 1, 0);
        this.tpnlOutletArea.Controls.Add(this.txtLDOA63, 0, 0);
        this.tpnlOutletArea.Location = new Point(433, 25);
        this.tpnlOutletArea.Name = "tpnlOutletArea";
        this.tpnlOutletArea.RowCount = 2;
        this.tpnlOutletArea.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        this.tpnlOutletArea.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.tpnlOutletArea.Size = new Size(318, 30);
        this.tpnlOutletArea.TabIndex = 84;
        // 
        // txtLDOA8k
        // 
        this.txtLDOA8k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDOA8k.Location = new Point(279, 3);
        this.txtLDOA8k.Name = "txtLDOA8k";
        this.txtLDOA8k.ReadOnly = true;
        this.txtLDOA8k.Size = new Size(36, 20);
        this.txtLDOA8k.TabIndex = 19;
        this.txtLDOA8k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDOA4k
        // 
        this.txtLDOA4k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDOA4k.Location = new Point(240, 3);
        this.txtLDOA4k.Name = "txtLDOA4k";
        this.txtLDOA4k.ReadOnly = true;
        this.txtLDOA4k.Size = new Size(33, 20);
        this.txtLDOA4k.TabIndex = 18;
        this.txtLDOA4k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDOA2k
        // 
        this.txtLDOA2k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDOA2k.Location = new Point(198, 3);
        this.txtLDOA2k.Name = "txtLDOA2k";
        this.txtLDOA2k.ReadOnly = true;
        this.txtLDOA2k.Size = new Size(36, 20);
        this.txtLDOA2k.TabIndex = 17;
        this.txtLDOA2k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDOA1k
        // 
        this.txtLDOA1k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDOA1k.Location = new Point(159, 3);
        this.txtLDOA1k.Name = "txtLDOA1k";
        this.txtLDOA1k.ReadOnly = true;
        this.txtLDOA1k.Size = new Size(33, 20);
        this.txtLDOA1k.TabIndex = 16;
        this.txtLDOA1k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDOA500
        // 
        this.txtLDOA500.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDOA500.Location = new Point(120, 3);
        this.txtLDOA500.Name = "txtLDOA500";
        this.txtLDOA500.ReadOnly = true;
        this.txtLDOA500.Size = new Size(33, 20);
        this.txtLDOA500.TabIndex = 15;
        this.txtLDOA500.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDOA250
        // 
        this.txtLDOA250.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDOA250.Location = new Point(81, 3);
        this.txtLDOA250.Name = "txtLDOA250";
        this.txtLDOA250.ReadOnly = true;
        this.txtLDOA250.Size = new Size(33, 20);
        this.txtLDOA250.TabIndex = 14;
        this.txtLDOA250.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDOA125
        // 
        this.txtLDOA125.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDOA125.Location = new Point(42, 3);
        this.txtLDOA125.Name = "txtLDOA125";
        this.txtLDOA125.ReadOnly = true;
        this.txtLDOA125.Size = new Size(33, 20);
        this.txtLDOA125.TabIndex = 13;
        this.txtLDOA125.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDOA63
        // 
        this.txtLDOA63.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDOA63.Location = new Point(3, 3);
        this.txtLDOA63.Name = "txtLDOA63";
        this.txtLDOA63.ReadOnly = true;
        this.txtLDOA63.Size = new Size(33, 20);
        this.txtLDOA63.TabIndex = 12;
        this.txtLDOA63.TextAlign = HorizontalAlignment.Center;
        // 
        // label13
        // 
        this.label13.AutoSize = true;
        this.label13.Location = new Point(221, 31);
        this.label13.Name = "label13";
        this.label13.Size = new Size(60, 13);
        this.label13.TabIndex = 41;
        this.label13.Text = "Outlet Area";
        // 
        // txtOutletArea
        // 
        this.txtOutletArea.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtOutletArea.Location = new Point(293, 28);
        this.txtOutletArea.Name = "txtOutletArea";
        this.txtOutletArea.Size = new Size(72, 20);
        this.txtOutletArea.TabIndex = 11;
        this.txtOutletArea.Text = "0";
        this.txtOutletArea.TextAlign = HorizontalAlignment.Center;
        this.txtOutletArea.TextChanged += new EventHandler(this.txtOutletArea_TextChanged);
        // 
        // label15
        // 
        this.label15.AutoSize = true;
        this.label15.Location = new Point(371, 31);
        this.label15.Name = "label15";
        this.label15.Size = new Size(18, 13);
        this.label15.TabIndex = 83;
        this.label15.Text = "m²";
        // 
        // cpnlSquareBends
        // 
        this.cpnlSquareBends.BackColor = SystemColors.ControlLight;
        this.cpnlSquareBends.Controls.Add(this.btnRemoveSbend1);
        this.cpnlSquareBends.Controls.Add(this.label11);
        this.cpnlSquareBends.Controls.Add(this.btnAddBend);
        this.cpnlSquareBends.Controls.Add(this.cboBendType1);
        this.cpnlSquareBends.Controls.Add(this.cboTurningVanesType1);
        this.cpnlSquareBends.Controls.Add(this.txtBendDiameter1);
        this.cpnlSquareBends.Controls.Add(this.txtBendNumber1);
        this.cpnlSquareBends.Controls.Add(this.tpnlSquareBends1);
        this.cpnlSquareBends.Controls.Add(this.txtBendWidth1);
        this.cpnlSquareBends.Controls.Add(this.label6);
        this.cpnlSquareBends.Controls.Add(this.label7);
        this.cpnlSquareBends.DisplayPrintButton = false;
        this.cpnlSquareBends.Dock = DockStyle.Top;
        this.cpnlSquareBends.HelpTopic = "";
        this.cpnlSquareBends.Location = new Point(0, 156);
        this.cpnlSquareBends.Name = "cpnlSquareBends";
        this.cpnlSquareBends.PanelSettingsKey = "Duct Types";
        this.cpnlSquareBends.PanelTitle = "Losses due to Square Bends";
        this.cpnlSquareBends.Size = new Size(757, 69);
        this.cpnlSquareBends.TabIndex = 32;
        // 
        // btnRemoveSbend1
        // 
        this.btnRemoveSbend1.Location = new Point(393, 35);
        this.btnRemoveSbend1.Name = "btnRemoveSbend1";
        this.btnRemoveSbend1.Size = new Size(25, 21);
        this.btnRemoveSbend1.TabIndex = 75;
        this.btnRemoveSbend1.Text = "-";
        this.btnRemoveSbend1.UseVisualStyleBackColor = true;
        this.btnRemoveSbend1.Visible = false;
        this.btnRemoveSbend1.Click += new EventHandler(this.btnRemoveSbend_Click);
        // 
        // label11
        // 
        this.label11.AutoSize = true;
        this.label11.Location = new Point(209, 21);
        this.label11.Name = "label11";
        this.label11.Size = new Size(60, 13);
        this.label11.TabIndex = 70;
        this.label11.Text = "Width (mm)";
        // 
        // btnAddBend
        // 
        this.btnAddBend.Location = new Point(393, 35);
        this.btnAddBend.Name = "btnAddBend";
        this.btnAddBend.Size = new Size(25, 21);
        this.btnAddBend.TabIndex = 74;
        this.btnAddBend.Text = "+";
        this.btnAddBend.UseVisualStyleBackColor = true;
        this.btnAddBend.Click += new EventHandler(this.btnAddBend_Click);
        // 
        // cboBendType1
        // 
        this.cboBendType1.BackColor = Color.White;
        this.cboBendType1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cboBendType1.FormattingEnabled = true;
        this.cboBendType1.Items.AddRange(new object[] { "Lined", "UnLined" });
        this.cboBendType1.Location = new Point(5, 38);
        this.cboBendType1.Name = "cboBendType1";
        this.cboBendType1.Size = new Size(83, 21);
        this.cboBendType1.TabIndex = 6;
        this.cboBendType1.SelectedIndexChanged += new EventHandler(this.cboSquareBends_SelectedIndexChanged);
        // 
        // cboTurningVanesType1
        // 
        this.cboTurningVanesType1.BackColor = Color.White;
        this.cboTurningVanesType1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cboTurningVanesType1.FormattingEnabled = true;
        this.cboTurningVanesType1.Items.AddRange(new object[] { "With Turning Vanes", "Without Turning Vanes" });
        this.cboTurningVanesType1.Location = new Point(94, 38);
        this.cboTurningVanesType1.Name = "cboTurningVanesType1";
        this.cboTurningVanesType1.Size = new Size(114, 21);
        this.cboTurningVanesType1.TabIndex = 7;
        this.cboTurningVanesType1.SelectedIndexChanged += new EventHandler(this.cboTurningVanesTypes_SelectedIndexChanged);
        // 
        // txtBendDiameter1
        // 
        this.txtBendDiameter1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtBendDiameter1.Location = new Point(272, 38);
        this.txtBendDiameter1.Name = "txtBendDiameter1";
        this.txtBendDiameter1.Size = new Size(41, 20);
        this.txtBendDiameter1.TabIndex = 10;
        this.txtBendDiameter1.TextAlign = HorizontalAlignment.Center;
        this.txtBendDiameter1.TextChanged += new EventHandler(this.txtBendDiameter_TextChanged);
        // 
        // txtBendNumber1
        // 
        this.txtBendNumber1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtBendNumber1.Location = new Point(324, 38);
        this.txtBendNumber1.Name = "txtBendNumber1";
        this.txtBendNumber1.Size = new Size(41, 20);
        this.txtBendNumber1.TabIndex = 9;
        this.txtBendNumber1.TextAlign = HorizontalAlignment.Center;
        this.txtBendNumber1.TextChanged += new EventHandler(this.txtBendNumber_TextChanged);
        // 
        // tpnlSquareBends1
        // 
        this.tpnlSquareBends1.ColumnCount = 8;
        this.tpnlSquareBends1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlSquareBends1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSquareBends1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlSquareBends1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSquareBends1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSquareBends1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.37231f));
        this.tpnlSquareBends1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSquareBends1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSquareBends1.Controls.Add(this.txtSBends8k_1, 7, 0);
        this.tpnlSquareBends1.Controls.Add(this.txtSBends4k_1, 6, 0);
        this.tpnlSquareBends1.Controls.Add(this.txtSBends2k_1, 5, 0);
        this.tpnlSquareBends1.Controls.Add(this.txtSBends1k_1, 4, 0);
        this.tpnlSquareBends1.Controls.Add(this.txtSBends500_1, 3, 0);
        this.tpnlSquareBends1.Controls.Add(this.txtSBends250_1, 2, 0);
        this.tpnlSquareBends1.Controls.Add(this.txtSBends125_1, 1, 0);
        this.tpnlSquareBends1.Controls.Add(this.txtSBends63_1, 0, 0);
        this.tpnlSquareBends1.Location = new Point(433, 33);
        this.tpnlSquareBends1.Name = "tpnlSquareBends1";
        this.tpnlSquareBends1.RowCount = 2;
        this.tpnlSquareBends1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        this.tpnlSquareBends1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.tpnlSquareBends1.Size = new Size(318, 30);
        this.tpnlSquareBends1.TabIndex = 69;
        // 
        // txtSBends8k_1
        // 
        this.txtSBends8k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSBends8k_1.Location = new Point(279, 3);
        this.txtSBends8k_1.Name = "txtSBends8k_1";
        this.txtSBends8k_1.ReadOnly = true;
        this.txtSBends8k_1.Size = new Size(36, 20);
        this.txtSBends8k_1.TabIndex = 19;
        this.txtSBends8k_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSBends4k_1
        // 
        this.txtSBends4k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSBends4k_1.Location = new Point(240, 3);
        this.txtSBends4k_1.Name = "txtSBends4k_1";
        this.txtSBends4k_1.ReadOnly = true;
        this.txtSBends4k_1.Size = new Size(33, 20);
        this.txtSBends4k_1.TabIndex = 18;
        this.txtSBends4k_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSBends2k_1
        // 
        this.txtSBends2k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSBends2k_1.Location = new Point(198, 3);
        this.txtSBends2k_1.Name = "txtSBends2k_1";
        this.txtSBends2k_1.ReadOnly = true;
        this.txtSBends2k_1.Size = new Size(36, 20);
        this.txtSBends2k_1.TabIndex = 17;
        this.txtSBends2k_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSBends1k_1
        // 
        this.txtSBends1k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSBends1k_1.Location = new Point(159, 3);
        this.txtSBends1k_1.Name = "txtSBends1k_1";
        this.txtSBends1k_1.ReadOnly = true;
        this.txtSBends1k_1.Size = new Size(33, 20);
        this.txtSBends1k_1.TabIndex = 16;
        this.txtSBends1k_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSBends500_1
        // 
        this.txtSBends500_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSBends500_1.Location = new Point(120, 3);
        this.txtSBends500_1.Name = "txtSBends500_1";
        this.txtSBends500_1.ReadOnly = true;
        this.txtSBends500_1.Size = new Size(33, 20);
        this.txtSBends500_1.TabIndex = 15;
        this.txtSBends500_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSBends250_1
        // 
        this.txtSBends250_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSBends250_1.Location = new Point(81, 3);
        this.txtSBends250_1.Name = "txtSBends250_1";
        this.txtSBends250_1.ReadOnly = true;
        this.txtSBends250_1.Size = new Size(33, 20);
        this.txtSBends250_1.TabIndex = 14;
        this.txtSBends250_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSBends125_1
        // 
        this.txtSBends125_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSBends125_1.Location = new Point(42, 3);
        this.txtSBends125_1.Name = "txtSBends125_1";
        this.txtSBends125_1.ReadOnly = true;
        this.txtSBends125_1.Size = new Size(33, 20);
        this.txtSBends125_1.TabIndex = 13;
        this.txtSBends125_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSBends63_1
        // 
        this.txtSBends63_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSBends63_1.Location = new Point(3, 3);
        this.txtSBends63_1.Name = "txtSBends63_1";
        this.txtSBends63_1.ReadOnly = true;
        this.txtSBends63_1.Size = new Size(33, 20);
        this.txtSBends63_1.TabIndex = 12;
        this.txtSBends63_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtBendWidth1
        // 
        this.txtBendWidth1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtBendWidth1.Location = new Point(214, 38);
        this.txtBendWidth1.Name = "txtBendWidth1";
        this.txtBendWidth1.Size = new Size(48, 20);
        this.txtBendWidth1.TabIndex = 8;
        this.txtBendWidth1.TextAlign = HorizontalAlignment.Center;
        this.txtBendWidth1.TextChanged += new EventHandler(this.txtBendWidth_TextChanged);
        // 
        // label6
        // 
        this.label6.AutoSize = true;
        this.label6.Location = new Point(321, 21);
        this.label6.Name = "label6";
        this.label6.Size = new Size(39, 13);
        this.label6.TabIndex = 1;
        this.label6.Text = "No. off";
        // 
        // label7
        // 
        this.label7.AutoSize = true;
        this.label7.Location = new Point(275, 22);
        this.label7.Name = "label7";
        this.label7.Size = new Size(38, 13);
        this.label7.TabIndex = 2;
        this.label7.Text = "d (mm)";
        // 
        // cpnlDucts
        // 
        this.cpnlDucts.BackColor = SystemColors.ControlLight;
        this.cpnlDucts.Controls.Add(this.cboDuctType1);
        this.cpnlDucts.Controls.Add(this.label2);
        this.cpnlDucts.Controls.Add(this.btnRemoveDuct1);
        this.cpnlDucts.Controls.Add(this.btnAddDuct);
        this.cpnlDucts.Controls.Add(this.txtDuctWidth1);
        this.cpnlDucts.Controls.Add(this.txtDuctHeight1);
        this.cpnlDucts.Controls.Add(this.txtDuctLength1);
        this.cpnlDucts.Controls.Add(this.label10);
        this.cpnlDucts.Controls.Add(this.label8);
        this.cpnlDucts.Controls.Add(this.cboInsulationThickness1);
        this.cpnlDucts.Controls.Add(this.label9);
        this.cpnlDucts.Controls.Add(this.tpnlDuct1);
        this.cpnlDucts.Controls.Add(this.label5);
        this.cpnlDucts.DisplayPrintButton = false;
        this.cpnlDucts.Dock = DockStyle.Top;
        this.cpnlDucts.HelpTopic = "";
        this.cpnlDucts.Location = new Point(0, 77);
        this.cpnlDucts.Name = "cpnlDucts";
        this.cpnlDucts.PanelSettingsKey = "Duct Types";
        this.cpnlDucts.PanelTitle = "Losses due to Duct";
        this.cpnlDucts.Size = new Size(757, 79);
        this.cpnlDucts.TabIndex = 31;
        // 
        // cboDuctType1
        // 
        this.cboDuctType1.BackColor = Color.White;
        this.cboDuctType1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cboDuctType1.FormattingEnabled = true;
        this.cboDuctType1.Items.AddRange(new object[] { "Circular", "Rectangular" });
        this.cboDuctType1.Location = new Point(5, 50);
        this.cboDuctType1.Name = "cboDuctType1";
        this.cboDuctType1.Size = new Size(116, 21);
        this.cboDuctType1.TabIndex = 1;
        this.cboDuctType1.SelectedIndexChanged += new EventHandler(this.cboDuctTypes_SelectedIndexChanged);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new Point(3, 34);
        this.label2.Name = "label2";
        this.label2.Size = new Size(57, 13);
        this.label2.TabIndex = 69;
        this.label2.Text = "Duct Type";
        // 
        // btnRemoveDuct1
        // 
        this.btnRemoveDuct1.Location = new Point(393, 49);
        this.btnRemoveDuct1.Name = "btnRemoveDuct1";
        this.btnRemoveDuct1.Size = new Size(25, 21);
        this.btnRemoveDuct1.TabIndex = 72;
        this.btnRemoveDuct1.Text = "-";
        this.btnRemoveDuct1.UseVisualStyleBackColor = true;
        this.btnRemoveDuct1.Visible = false;
        this.btnRemoveDuct1.Click += new EventHandler(this.btnRemoveDuct_Click);
        // 
        // btnAddDuct
        // 
        this.btnAddDuct.Location = new Point(393, 49);
        this.btnAddDuct.Name = "btnAddDuct";
        this.btnAddDuct.Size = new Size(25, 21);
        this.btnAddDuct.TabIndex = 71;
        this.btnAddDuct.Text = "+";
        this.btnAddDuct.UseVisualStyleBackColor = true;
        this.btnAddDuct.Click += new EventHandler(this.btnAddDuct_Click);
        // 
        // txtDuctWidth1
        // 
        this.txtDuctWidth1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtDuctWidth1.Location = new Point(132, 50);
        this.txtDuctWidth1.Name = "txtDuctWidth1";
        this.txtDuctWidth1.Size = new Size(48, 20);
        this.txtDuctWidth1.TabIndex = 2;
        this.txtDuctWidth1.TextAlign = HorizontalAlignment.Center;
        this.txtDuctWidth1.TextChanged += new EventHandler(this.txtDuctWidth_TextChanged);
        // 
        // txtDuctHeight1
        // 
        this.txtDuctHeight1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtDuctHeight1.Location = new Point(190, 50);
        this.txtDuctHeight1.Name = "txtDuctHeight1";
        this.txtDuctHeight1.Size = new Size(48, 20);
        this.txtDuctHeight1.TabIndex = 3;
        this.txtDuctHeight1.TextAlign = HorizontalAlignment.Center;
        this.txtDuctHeight1.TextChanged += new EventHandler(this.txtDuctHeight_TextChanged);
        // 
        // txtDuctLength1
        // 
        this.txtDuctLength1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtDuctLength1.Location = new Point(248, 50);
        this.txtDuctLength1.Name = "txtDuctLength1";
        this.txtDuctLength1.Size = new Size(48, 20);
        this.txtDuctLength1.TabIndex = 4;
        this.txtDuctLength1.TextAlign = HorizontalAlignment.Center;
        this.txtDuctLength1.TextChanged += new EventHandler(this.txtDuctLength_TextChanged);
        // 
        // label10
        // 
        this.label10.AutoSize = true;
        this.label10.Location = new Point(245, 22);
        this.label10.Name = "label10";
        this.label10.Size = new Size(40, 26);
        this.label10.TabIndex = 42;
        this.label10.Text = "Length\r\n(m)";
        // 
        // label8
        // 
        this.label8.AutoSize = true;
        this.label8.Location = new Point(129, 21);
        this.label8.Name = "label8";
        this.label8.Size = new Size(48, 26);
        this.label8.TabIndex = 1;
        this.label8.Text = "Width or\r\nDia (mm)";
        // 
        // cboInsulationThickness1
        // 
        this.cboInsulationThickness1.BackColor = Color.White;
        this.cboInsulationThickness1.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cboInsulationThickness1.FormattingEnabled = true;
        this.cboInsulationThickness1.Items.AddRange(new object[] { "Unlined", "25", "50" });
        this.cboInsulationThickness1.Location = new Point(302, 50);
        this.cboInsulationThickness1.Name = "cboInsulationThickness1";
        this.cboInsulationThickness1.Size = new Size(79, 21);
        this.cboInsulationThickness1.TabIndex = 5;
        this.cboInsulationThickness1.SelectedIndexChanged += new EventHandler(this.cboInsulationThickness_SelectedIndexChanged);
        // 
        // label9
        // 
        this.label9.AutoSize = true;
        this.label9.Location = new Point(187, 22);
        this.label9.Name = "label9";
        this.label9.Size = new Size(38, 26);
        this.label9.TabIndex = 41;
        this.label9.Text = "Height\r\n(mm)";
        // 
        // tpnlDuct1
        // 
        this.tpnlDuct1.ColumnCount = 8;
        this.tpnlDuct1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlDuct1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlDuct1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlDuct1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlDuct1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlDuct1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.37231f));
        this.tpnlDuct1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlDuct1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlDuct1.Controls.Add(this.txtLDTD8k_1, 7, 0);
        this.tpnlDuct1.Controls.Add(this.txtLDTD4k_1, 6, 0);
        this.tpnlDuct1.Controls.Add(this.txtLDTD2k_1, 5, 0);
        this.tpnlDuct1.Controls.Add(this.txtLDTD1k_1, 4, 0);
        this.tpnlDuct1.Controls.Add(this.txtLDTD500_1, 3, 0);
        this.tpnlDuct1.Controls.Add(this.txtLDTD250_1, 2, 0);
        this.tpnlDuct1.Controls.Add(this.txtLDTD125_1, 1, 0);
        this.tpnlDuct1.Controls.Add(this.txtLDTD63_1, 0, 0);
        this.tpnlDuct1.Location = new Point(433, 47);
        this.tpnlDuct1.Name = "tpnlDuct1";
        this.tpnlDuct1.RowCount = 2;
        this.tpnlDuct1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        this.tpnlDuct1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.tpnlDuct1.Size = new Size(318, 30);
        this.tpnlDuct1.TabIndex = 68;
        // 
        // txtLDTD8k_1
        // 
        this.txtLDTD8k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDTD8k_1.Location = new Point(279, 3);
        this.txtLDTD8k_1.Name = "txtLDTD8k_1";
        this.txtLDTD8k_1.ReadOnly = true;
        this.txtLDTD8k_1.Size = new Size(36, 20);
        this.txtLDTD8k_1.TabIndex = 19;
        this.txtLDTD8k_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDTD4k_1
        // 
        this.txtLDTD4k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDTD4k_1.Location = new Point(240, 3);
        this.txtLDTD4k_1.Name = "txtLDTD4k_1";
        this.txtLDTD4k_1.ReadOnly = true;
        this.txtLDTD4k_1.Size = new Size(33, 20);
        this.txtLDTD4k_1.TabIndex = 18;
        this.txtLDTD4k_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDTD2k_1
        // 
        this.txtLDTD2k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDTD2k_1.Location = new Point(198, 3);
        this.txtLDTD2k_1.Name = "txtLDTD2k_1";
        this.txtLDTD2k_1.ReadOnly = true;
        this.txtLDTD2k_1.Size = new Size(36, 20);
        this.txtLDTD2k_1.TabIndex = 17;
        this.txtLDTD2k_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDTD1k_1
        // 
        this.txtLDTD1k_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDTD1k_1.Location = new Point(159, 3);
        this.txtLDTD1k_1.Name = "txtLDTD1k_1";
        this.txtLDTD1k_1.ReadOnly = true;
        this.txtLDTD1k_1.Size = new Size(33, 20);
        this.txtLDTD1k_1.TabIndex = 16;
        this.txtLDTD1k_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDTD500_1
        // 
        this.txtLDTD500_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDTD500_1.Location = new Point(120, 3);
        this.txtLDTD500_1.Name = "txtLDTD500_1";
        this.txtLDTD500_1.ReadOnly = true;
        this.txtLDTD500_1.Size = new Size(33, 20);
        this.txtLDTD500_1.TabIndex = 15;
        this.txtLDTD500_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDTD250_1
        // 
        this.txtLDTD250_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDTD250_1.Location = new Point(81, 3);
        this.txtLDTD250_1.Name = "txtLDTD250_1";
        this.txtLDTD250_1.ReadOnly = true;
        this.txtLDTD250_1.Size = new Size(33, 20);
        this.txtLDTD250_1.TabIndex = 14;
        this.txtLDTD250_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDTD125_1
        // 
        this.txtLDTD125_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDTD125_1.Location = new Point(42, 3);
        this.txtLDTD125_1.Name = "txtLDTD125_1";
        this.txtLDTD125_1.ReadOnly = true;
        this.txtLDTD125_1.Size = new Size(33, 20);
        this.txtLDTD125_1.TabIndex = 13;
        this.txtLDTD125_1.TextAlign = HorizontalAlignment.Center;
        // 
        // txtLDTD63_1
        // 
        this.txtLDTD63_1.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtLDTD63_1.Location = new Point(3, 3);
        this.txtLDTD63_1.Name = "txtLDTD63_1";
        this.txtLDTD63_1.ReadOnly = true;
        this.txtLDTD63_1.Size = new Size(33, 20);
        this.txtLDTD63_1.TabIndex = 12;
        this.txtLDTD63_1.TextAlign = HorizontalAlignment.Center;
        // 
        // label5
        // 
        this.label5.AutoSize = true;
        this.label5.Location = new Point(302, 22);
        this.label5.Name = "label5";
        this.label5.Size = new Size(81, 26);
        this.label5.TabIndex = 2;
        this.label5.Text = "Insulation\r\nThickness (mm)";
        // 
        // pnlDuctSystemEffects
        // 
        this.pnlDuctSystemEffects.Controls.Add(this.tpnlSoundPowerLevels);
        this.pnlDuctSystemEffects.Controls.Add(this.lblSoundPowerLevel);
        this.pnlDuctSystemEffects.Dock = DockStyle.Top;
        this.pnlDuctSystemEffects.Location = new Point(0, 44);
        this.pnlDuctSystemEffects.Name = "pnlDuctSystemEffects";
        this.pnlDuctSystemEffects.Size = new Size(757, 33);
        this.pnlDuctSystemEffects.TabIndex = 3;
        // 
        // tpnlSoundPowerLevels
        // 
        this.tpnlSoundPowerLevels.ColumnCount = 8;
        this.tpnlSoundPowerLevels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlSoundPowerLevels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSoundPowerLevels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.3757f));
        this.tpnlSoundPowerLevels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSoundPowerLevels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSoundPowerLevels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 13.37231f));
        this.tpnlSoundPowerLevels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSoundPowerLevels.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 12.37526f));
        this.tpnlSoundPowerLevels.Controls.Add(this.txtSPL8k, 7, 0);
        this.tpnlSoundPowerLevels.Controls.Add(this.txtSPL4k, 6, 0);
        this.tpnlSoundPowerLevels.Controls.Add(this.txtSPL2k, 5, 0);
        this.tpnlSoundPowerLevels.Controls.Add(this.txtSPL1k, 4, 0);
        this.tpnlSoundPowerLevels.Controls.Add(this.txtSPL500, 3, 0);
        this.tpnlSoundPowerLevels.Controls.Add(this.txtSPL250, 2, 0);
        this.tpnlSoundPowerLevels.Controls.Add(this.txtSPL125, 1, 0);
        this.tpnlSoundPowerLevels.Controls.Add(this.txtSPL63, 0, 0);
        this.tpnlSoundPowerLevels.Location = new Point(433, 2);
        this.tpnlSoundPowerLevels.Name = "tpnlSoundPowerLevels";
        this.tpnlSoundPowerLevels.RowCount = 2;
        this.tpnlSoundPowerLevels.RowStyles.Add(new RowStyle(SizeType.Absolute, 30f));
        this.tpnlSoundPowerLevels.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
        this.tpnlSoundPowerLevels.Size = new Size(318, 30);
        this.tpnlSoundPowerLevels.TabIndex = 80;
        // 
        // txtSPL8k
        // 
        this.txtSPL8k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPL8k.Location = new Point(279, 3);
        this.txtSPL8k.Name = "txtSPL8k";
        this.txtSPL8k.ReadOnly = true;
        this.txtSPL8k.Size = new Size(36, 20);
        this.txtSPL8k.TabIndex = 19;
        this.txtSPL8k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPL4k
        // 
        this.txtSPL4k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPL4k.Location = new Point(240, 3);
        this.txtSPL4k.Name = "txtSPL4k";
        this.txtSPL4k.ReadOnly = true;
        this.txtSPL4k.Size = new Size(33, 20);
        this.txtSPL4k.TabIndex = 18;
        this.txtSPL4k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPL2k
        // 
        this.txtSPL2k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPL2k.Location = new Point(198, 3);
        this.txtSPL2k.Name = "txtSPL2k";
        this.txtSPL2k.ReadOnly = true;
        this.txtSPL2k.Size = new Size(36, 20);
        this.txtSPL2k.TabIndex = 17;
        this.txtSPL2k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPL1k
        // 
        this.txtSPL1k.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPL1k.Location = new Point(159, 3);
        this.txtSPL1k.Name = "txtSPL1k";
        this.txtSPL1k.ReadOnly = true;
        this.txtSPL1k.Size = new Size(33, 20);
        this.txtSPL1k.TabIndex = 16;
        this.txtSPL1k.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPL500
        // 
        this.txtSPL500.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPL500.Location = new Point(120, 3);
        this.txtSPL500.Name = "txtSPL500";
        this.txtSPL500.ReadOnly = true;
        this.txtSPL500.Size = new Size(33, 20);
        this.txtSPL500.TabIndex = 15;
        this.txtSPL500.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPL250
        // 
        this.txtSPL250.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPL250.Location = new Point(81, 3);
        this.txtSPL250.Name = "txtSPL250";
        this.txtSPL250.ReadOnly = true;
        this.txtSPL250.Size = new Size(33, 20);
        this.txtSPL250.TabIndex = 14;
        this.txtSPL250.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPL125
        // 
        this.txtSPL125.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPL125.Location = new Point(42, 3);
        this.txtSPL125.Name = "txtSPL125";
        this.txtSPL125.ReadOnly = true;
        this.txtSPL125.Size = new Size(33, 20);
        this.txtSPL125.TabIndex = 12;
        this.txtSPL125.TextAlign = HorizontalAlignment.Center;
        // 
        // txtSPL63
        // 
        this.txtSPL63.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.txtSPL63.Location = new Point(3, 3);
        this.txtSPL63.Name = "txtSPL63";
        this.txtSPL63.ReadOnly = true;
        this.txtSPL63.Size = new Size(33, 20);
        this.txtSPL63.TabIndex = 13;
        this.txtSPL63.TextAlign = HorizontalAlignment.Center;
        // 
        // lblSoundPowerLevel
        // 
        this.lblSoundPowerLevel.AutoSize = true;
        this.lblSoundPowerLevel.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.lblSoundPowerLevel.Location = new Point(305, 10);
        this.lblSoundPowerLevel.Name = "lblSoundPowerLevel";
        this.lblSoundPowerLevel.Size = new Size(113, 15);
        this.lblSoundPowerLevel.TabIndex = 79;
        this.lblSoundPowerLevel.Text = "Sound Power Level";
        // 
        // pnlSpectrum
        // 
        this.pnlSpectrum.Controls.Add(this.btnOK);
        this.pnlSpectrum.Controls.Add(this.tpnlSpectrum);
        this.pnlSpectrum.Controls.Add(this.btnHelp);
        this.pnlSpectrum.Dock = DockStyle.Top;
        this.pnlSpectrum.Location = new Point(0, 0);
        this.pnlSpectrum.Name = "pnlSpectrum";
        this.pnlSpectrum.Size = new Size(757, 44);
        this.pnlSpectrum.TabIndex = 2;
        // 
        // btnOK
        // 
        this.btnOK.Location = new Point(6, 8);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new Size(103, 25);
        this.btnOK.TabIndex = 81;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new EventHandler(this.btnOK_Click);
        // 
        // tpnlSpectrum
        // 
        this.tpnlSpectrum.ColumnCount = 9;
        this.tpnlSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 21.95122f));
        this.tpnlSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.756099f));
        this.tpnlSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.756099f));
        this.tpnlSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.756099f));
        this.tpnlSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.756099f));
        this.tpnlSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.756099f));
        this.tpnlSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.756099f));
        this.tpnlSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.756099f));
        this.tpnlSpectrum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 9.756099f));
        this.tpnlSpectrum.Controls.Add(this.label14, 8, 0);
        this.tpnlSpectrum.Controls.Add(this.label17, 7, 0);
        this.tpnlSpectrum.Controls.Add(this.label18, 6, 0);
        this.tpnlSpectrum.Controls.Add(this.label21, 5, 0);
        this.tpnlSpectrum.Controls.Add(this.label23, 4, 0);
        this.tpnlSpectrum.Controls.Add(this.label25, 3, 0);
        this.tpnlSpectrum.Controls.Add(this.label26, 2, 0);
        this.tpnlSpectrum.Controls.Add(this.label27, 1, 0);
        this.tpnlSpectrum.Controls.Add(this.label28, 0, 0);
        this.tpnlSpectrum.Location = new Point(344, 8);
        this.tpnlSpectrum.Name = "tpnlSpectrum";
        this.tpnlSpectrum.RowCount = 1;
        this.tpnlSpectrum.RowStyles.Add(new RowStyle(SizeType.Absolute, 35f));
        this.tpnlSpectrum.RowStyles.Add(new RowStyle(SizeType.Absolute, 35f));
        this.tpnlSpectrum.Size = new Size(407, 33);
        this.tpnlSpectrum.TabIndex = 80;
        // 
        // label14
        // 
        this.label14.AutoSize = true;
        this.label14.BackColor = Color.White;
        this.label14.BorderStyle = BorderStyle.FixedSingle;
        this.label14.Dock = DockStyle.Fill;
        this.label14.Location = new Point(365, 3);
        this.label14.Margin = new Padding(3);
        this.label14.Name = "label14";
        this.label14.Size = new Size(39, 29);
        this.label14.TabIndex = 8;
        this.label14.Text = "8k";
        this.label14.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // label17
        // 
        this.label17.AutoSize = true;
        this.label17.BackColor = Color.White;
        this.label17.BorderStyle = BorderStyle.FixedSingle;
        this.label17.Dock = DockStyle.Fill;
        this.label17.Location = new Point(326, 3);
        this.label17.Margin = new Padding(3);
        this.label17.Name = "label17";
        this.label17.Size = new Size(33, 29);
        this.label17.TabIndex = 7;
        this.label17.Text = "4k";
        this.label17.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // label18
        // 
        this.label18.AutoSize = true;
        this.label18.BackColor = Color.White;
        this.label18.BorderStyle = BorderStyle.FixedSingle;
        this.label18.Dock = DockStyle.Fill;
        this.label18.Location = new Point(287, 3);
        this.label18.Margin = new Padding(3);
        this.label18.Name = "label18";
        this.label18.Size = new Size(33, 29);
        this.label18.TabIndex = 6;
        this.label18.Text = "2k";
        this.label18.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // label21
        // 
        this.label21.AutoSize = true;
        this.label21.BackColor = Color.White;
        this.label21.BorderStyle = BorderStyle.FixedSingle;
        this.label21.Dock = DockStyle.Fill;
        this.label21.Location = new Point(248, 3);
        this.label21.Margin = new Padding(3);
        this.label21.Name = "label21";
        this.label21.Size = new Size(33, 29);
        this.label21.TabIndex = 5;
        this.label21.Text = "1k";
        this.label21.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // label23
        // 
        this.label23.AutoSize = true;
        this.label23.BackColor = Color.White;
        this.label23.BorderStyle = BorderStyle.FixedSingle;
        this.label23.Dock = DockStyle.Fill;
        this.label23.Location = new Point(209, 3);
        this.label23.Margin = new Padding(3);
        this.label23.Name = "label23";
        this.label23.Size = new Size(33, 29);
        this.label23.TabIndex = 4;
        this.label23.Text = "500";
        this.label23.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // label25
        // 
        this.label25.AutoSize = true;
        this.label25.BackColor = Color.White;
        this.label25.BorderStyle = BorderStyle.FixedSingle;
        this.label25.Dock = DockStyle.Fill;
        this.label25.Location = new Point(170, 3);
        this.label25.Margin = new Padding(3);
        this.label25.Name = "label25";
        this.label25.Size = new Size(33, 29);
        this.label25.TabIndex = 3;
        this.label25.Text = "250";
        this.label25.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // label26
        // 
        this.label26.AutoSize = true;
        this.label26.BackColor = Color.White;
        this.label26.BorderStyle = BorderStyle.FixedSingle;
        this.label26.Dock = DockStyle.Fill;
        this.label26.Location = new Point(131, 3);
        this.label26.Margin = new Padding(3);
        this.label26.Name = "label26";
        this.label26.Size = new Size(33, 29);
        this.label26.TabIndex = 2;
        this.label26.Text = "125";
        this.label26.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // label27
        // 
        this.label27.AutoSize = true;
        this.label27.BackColor = Color.White;
        this.label27.BorderStyle = BorderStyle.FixedSingle;
        this.label27.Dock = DockStyle.Fill;
        this.label27.Location = new Point(92, 3);
        this.label27.Margin = new Padding(3);
        this.label27.Name = "label27";
        this.label27.Size = new Size(33, 29);
        this.label27.TabIndex = 1;
        this.label27.Text = "63";
        this.label27.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // label28
        // 
        this.label28.AutoSize = true;
        this.label28.BackColor = Color.White;
        this.label28.BorderStyle = BorderStyle.FixedSingle;
        this.label28.Dock = DockStyle.Fill;
        this.label28.Font = new Font("Microsoft Sans Serif", 6.75f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        this.label28.Location = new Point(3, 3);
        this.label28.Margin = new Padding(3);
        this.label28.Name = "label28";
        this.label28.Size = new Size(83, 29);
        this.label28.TabIndex = 0;
        this.label28.Text = "Spectrum (Hz)";
        this.label28.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // btnHelp
        // 
        this.btnHelp.Image = (Image)resources.GetObject("btnHelp.Image");
        this.btnHelp.Location = new Point(115, 8);
        this.btnHelp.Name = "btnHelp";
        this.btnHelp.Size = new Size(30, 25);
        this.btnHelp.TabIndex = 51;
        this.btnHelp.UseVisualStyleBackColor = true;
        this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
        // 
        // DuctSystemEffectsForm
        // 
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.AutoScroll = true;
        this.ClientSize = new Size(767, 425);
        this.Controls.Add(this.pnlContainer);
        this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
        this.Name = "DuctSystemEffects";
        this.Padding = new Padding(5);
        this.StartPosition = FormStartPosition.Manual;
        this.Text = "Duct System Effects";
        this.Load += new EventHandler(this.DuctSystemEffectsForm_Load);
        this.pnlContainer.ResumeLayout(false);
        this.pnlDirectSoundPressure.ResumeLayout(false);
        this.pnlDirectSoundPressure.PerformLayout();
        this.tpnlSPLeavingSystem.ResumeLayout(false);
        this.tpnlSPLeavingSystem.PerformLayout();
        this.cpnlAdditionalEffects.ResumeLayout(false);
        this.cpnlAdditionalEffects.PerformLayout();
        this.tpnlAdditionalEffects1.ResumeLayout(false);
        this.tpnlAdditionalEffects1.PerformLayout();
        this.cpnlOutletArea.ResumeLayout(false);
        this.cpnlOutletArea.PerformLayout();
        this.tpnlOutletArea.ResumeLayout(false);
        this.tpnlOutletArea.PerformLayout();
        this.cpnlSquareBends.ResumeLayout(false);
        this.cpnlSquareBends.PerformLayout();
        this.tpnlSquareBends1.ResumeLayout(false);
        this.tpnlSquareBends1.PerformLayout();
        this.cpnlDucts.ResumeLayout(false);
        this.cpnlDucts.PerformLayout();
        this.tpnlDuct1.ResumeLayout(false);
        this.tpnlDuct1.PerformLayout();
        this.pnlDuctSystemEffects.ResumeLayout(false);
        this.pnlDuctSystemEffects.PerformLayout();
        this.tpnlSoundPowerLevels.ResumeLayout(false);
        this.tpnlSoundPowerLevels.PerformLayout();
        this.pnlSpectrum.ResumeLayout(false);
        this.tpnlSpectrum.ResumeLayout(false);
        this.tpnlSpectrum.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    /// <summary>
    /// Redraws the whole form from SystemModel and does nothing while SystemModel is null. Each
    /// Display method adds one blank entry to an empty model list, so after this call every section
    /// has at least one row. Totals are recomputed last, once all section objects are in place.
    /// </summary>
    public void RefreshFromModel()
    {
        if (this.SystemModel != null)
        {
            this.DisplayDucts();
            this.DisplayBends();
            this.DisplayOutletArea();
            this.DisplayAdditionalEffects();
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// Shows one duct row per entry in SystemModel.Ducts, first adding a zeroed Circular duct if
    /// the list is empty. Slots 1 and up are hidden before the loop and then shown again in model
    /// order, so after a removal the remaining ducts close up. The model must hold no more than ten
    /// ducts, the number of row slots.
    /// </summary>
    public void DisplayDucts()
    {
        // Slot 0 is not hidden here. The loop below always shows it, because the list is never
        // empty by then.
        for (int i = 1; i < this.cboDuctTypes.Length; i++)
        {
            this.SetDuctRowVisible(i, false);
        }
        if (this.SystemModel.Ducts.Count == 0)
        {
            DuctAttenuation newDuct = new DuctAttenuation();
            newDuct.DuctHeight = 0.0;
            newDuct.DuctWidth = 0.0;
            newDuct.DuctLength = 0.0;
            newDuct.DuctInsulationThickness = 0;
            newDuct.DuctType = 0;
            // The loop below sets this Tag again. The new duct is also added to the model, so
            // later edits have an object to change.
            this.cboDuctTypes[0].Tag = newDuct;
            this.SystemModel.Ducts.Add(newDuct);
        }
        // DuctIndex itself is the loop variable. When the loop ends it equals the duct count, and
        // the decrement below leaves it on the last visible row, which btnAddDuct_Click relies on.
        // With three ducts it takes the values 0, 1 and 2, stops at 3 and ends at 2.
        for (this.DuctIndex = 0; this.DuctIndex < this.SystemModel.Ducts.Count; this.DuctIndex++)
        {
            // Raised on every pass, so the SelectedIndex and Text writes below do not run the edit
            // handlers, which read this row's Tag before it is set.
            this.Loading = true;
            DuctAttenuation duct = (DuctAttenuation)this.SystemModel.Ducts[this.DuctIndex];
            // Losses are computed from the model object before any control is written, so the
            // displayed values match the stored duct.
            int[] losses = duct.CalculateAttenuation();
            this.cboDuctTypes[this.DuctIndex].SelectedIndex = duct.DuctType;
            this.txtDuctWidth[this.DuctIndex].Text = duct.DuctWidth.ToString();
            this.txtDuctHeight[this.DuctIndex].Text = duct.DuctHeight.ToString();
            this.txtDuctLength[this.DuctIndex].Text = duct.DuctLength.ToString();
            // Circular ducts (type 0) always show Unlined, and their thickness cannot be changed.
            // The stored thickness is not read for them.
            if (duct.DuctType == 0)
            {
                this.cboInsulationThickness[this.DuctIndex].SelectedIndex = 0;
                this.cboInsulationThickness[this.DuctIndex].Enabled = false;
            }
            else
            {
                this.cboInsulationThickness[this.DuctIndex].Enabled = true;
                this.cboInsulationThickness[this.DuctIndex].SelectedIndex = duct.DuctInsulationThickness;
            }
            this.SetDuctLosses(this.DuctIndex, losses);
            this.cboDuctTypes[this.DuctIndex].Tag = duct;
            // Height is read-only for circular ducts. For them the width box holds the diameter,
            // as its column heading says.
            if (duct.DuctType == 0)
            {
                this.txtDuctHeight[this.DuctIndex].ReadOnly = true;
            }
            else
            {
                this.txtDuctHeight[this.DuctIndex].ReadOnly = false;
            }
            this.SetDuctRowVisible(this.DuctIndex, true);
            // The "+" button moves onto the current last row, into the spot where that row's own
            // "-" would be. SetDuctRowVisible shows "-" only on rows above the last.
            this.btnAddDuct.Top = this.cboDuctTypes[this.DuctIndex].Top;
            // Grows the section to the last row's Top plus two row heights. For slot 1, with Top
            // 80 and Height 21, the content height becomes 80 + 42 = 122.
            this.cpnlDucts.SetContentHeight(this.cboDuctTypes[this.DuctIndex].Top + this.cboDuctTypes[this.DuctIndex].Height * 2);
        }
        this.DuctIndex--;
        this.Loading = false;
    }

    /// <summary>
    /// Rebuilds SystemModel.Ducts from the visible rows as new DuctAttenuation objects. Until
    /// DisplayDucts runs again, the row Tags still point at the old objects. The loop stops at the
    /// first hidden row, which relies on the visible rows being contiguous from slot 0.
    /// </summary>
    public void SaveDucts()
    {
        this.SystemModel.Ducts.Clear();
        for (int i = 0; i < this.cboDuctTypes.Length; i++)
        {
            if (!this.cboDuctTypes[i].Visible)
            {
                break;
            }
            DuctAttenuation duct = new DuctAttenuation();
            duct.DuctHeight = NumberUtilities.ParseDouble(this.txtDuctHeight[i].Text);
            duct.DuctWidth = NumberUtilities.ParseDouble(this.txtDuctWidth[i].Text);
            duct.DuctLength = NumberUtilities.ParseDouble(this.txtDuctLength[i].Text);
            duct.DuctType = this.cboDuctTypes[i].SelectedIndex;
            if (duct.DuctType == 0)
            {
                duct.DuctInsulationThickness = 0;
            }
            else
            {
                // A SelectedIndex of -1 means nothing is selected and is stored as 0, the Unlined
                // index.
                duct.DuctInsulationThickness = (this.cboInsulationThickness[i].SelectedIndex == -1) ? 0 : this.cboInsulationThickness[i].SelectedIndex;
            }
            this.SystemModel.Ducts.Add(duct);
        }
    }

    /// <summary>
    /// Shows or hides every control of one duct row and keeps the +/- buttons consistent. Showing
    /// row k reveals the "-" of row k - 1. Showing row 0 hides its own "-" and brings back "+", and
    /// showing slot 9 hides "+" because no slot is left. Hiding row k hides only that row's "-".
    /// </summary>
    public void SetDuctRowVisible(int index, bool visible)
    {
        this.cboDuctTypes[index].Visible = visible;
        this.txtDuctWidth[index].Visible = visible;
        this.txtDuctHeight[index].Visible = visible;
        this.txtDuctLength[index].Visible = visible;
        this.cboInsulationThickness[index].Visible = visible;
        this.txtLDTD63[index].Visible = visible;
        this.txtLDTD125[index].Visible = visible;
        this.txtLDTD250[index].Visible = visible;
        this.txtLDTD500[index].Visible = visible;
        this.txtLDTD1k[index].Visible = visible;
        this.txtLDTD2k[index].Visible = visible;
        this.txtLDTD4k[index].Visible = visible;
        this.txtLDTD8k[index].Visible = visible;
        this.ctlTP[index].Visible = visible;
        if (visible)
        {
            if (index == 0)
            {
                this.btnRemoveDuct[0].Visible = false;
                this.btnAddDuct.Visible = true;
            }
            else
            {
                // A row's "-" appears once a row exists below it. The last row has "+" in that
                // spot instead.
                this.btnRemoveDuct[index - 1].Visible = true;
            }
            if (index == this.cboDuctTypes.Length - 1)
            {
                this.btnAddDuct.Visible = false;
            }
        }
        else
        {
            this.btnRemoveDuct[index].Visible = visible;
        }
    }

    /// <summary>
    /// Writes eight band values into the row's loss boxes. The array must hold at least eight
    /// entries, ordered from 63 Hz to 8 kHz. The "0" format prints an int as a plain whole number,
    /// with a leading minus for negative values.
    /// </summary>
    public void SetDuctLosses(int index, int[] losses)
    {
        this.txtLDTD63[index].Text = losses[0].ToString("0");
        this.txtLDTD125[index].Text = losses[1].ToString("0");
        this.txtLDTD250[index].Text = losses[2].ToString("0");
        this.txtLDTD500[index].Text = losses[3].ToString("0");
        this.txtLDTD1k[index].Text = losses[4].ToString("0");
        this.txtLDTD2k[index].Text = losses[5].ToString("0");
        this.txtLDTD4k[index].Text = losses[6].ToString("0");
        this.txtLDTD8k[index].Text = losses[7].ToString("0");
    }

    /// <summary>
    /// Adds the model's summed band adjustments to the unrounded input levels and shows each result
    /// as a whole number: for example 85 + (-12.4) = 72.6 is shown as "73". SumSoundPowers must
    /// return at least eight values. Each handler that changes a numeric input ends by calling this
    /// method.
    /// </summary>
    public void RecalculateTotals()
    {
        double[] totals = this.SystemModel.SumSoundPowers();
        for (int i = 0; i < 8; i++)
        {
            this.SoundPowerLeavingBoxes[i].Text = (this.SoundPowerLevels[i] + totals[i]).ToString("0");
        }
    }

    /// <summary>
    /// Reads the eight input levels from the parent MainForm's report options: inlet values for
    /// SoundPowerType 0 and outlet values for 1. It shows them and then redraws the model. Without
    /// a MainForm parent or report options, nothing happens, not even RefreshFromModel. Any other
    /// SoundPowerType keeps the previous levels.
    /// </summary>
    public void LoadSoundPowerLevels()
    {
        // "as" gives null instead of throwing when the parent is not a MainForm.
        MainForm mainForm = this.MdiParent as MainForm;
        if (mainForm != null && mainForm.reportOptions != null)
        {
            if (mainForm.reportOptions.SoundPowerType == 0)
            {
                for (int i = 0; i < 8; i++)
                {
                    this.SoundPowerLevels[i] = mainForm.reportOptions.GetInletSoundPower(i);
                }
            }
            else if (mainForm.reportOptions.SoundPowerType == 1)
            {
                for (int i = 0; i < 8; i++)
                {
                    this.SoundPowerLevels[i] = mainForm.reportOptions.GetOutletSoundPower(i);
                }
            }
            // These boxes show the levels rounded to whole numbers, while RecalculateTotals uses
            // the unrounded values.
            for (int i = 0; i < 8; i++)
            {
                this.SoundPowerLevelBoxes[i].Text = this.SoundPowerLevels[i].ToString("0");
            }
            this.RefreshFromModel();
        }
    }

    /// <summary>
    /// Adds one duct row, up to ten. The new row is shown first so that SaveDucts, which stops at
    /// the first hidden row, includes it. The newly shown slot is saved with whatever text its
    /// boxes hold: "0" on a slot never used, otherwise the values last displayed there.
    /// DisplayDucts then binds a fresh DuctAttenuation to every row's Tag.
    /// </summary>
    private void btnAddDuct_Click(object sender, EventArgs e)
    {
        // DuctIndex is the last visible slot. A value of 9 means all ten slots are in use, and the
        // click is ignored.
        if (this.DuctIndex < 9)
        {
            this.Loading = true;
            this.DuctIndex++;
            this.SetDuctRowVisible(this.DuctIndex, true);
            this.cpnlDucts.SetContentHeight(this.cboDuctTypes[this.DuctIndex].Top + this.cboDuctTypes[this.DuctIndex].Height * 2);
            this.btnAddDuct.Top = this.cboDuctTypes[this.DuctIndex].Top;
            if (this.DuctIndex == 9)
            {
                this.btnAddDuct.Visible = false;
            }
            this.SaveDucts();
            this.DisplayDucts();
            this.Loading = false;
        }
    }

    /// <summary>
    /// Form load is where the input levels and the model first reach the controls. SystemModel has
    /// to be assigned before the form loads for the rows to be filled.
    /// </summary>
    private void DuctSystemEffectsForm_Load(object sender, EventArgs e)
    {
        this.LoadSoundPowerLevels();
    }

    /// <summary>
    /// Applies a new duct type to the row's DuctAttenuation. Circular (0) locks the height and
    /// forces Unlined; rectangular unlocks both. The row's losses and the totals are then
    /// recomputed.
    /// </summary>
    private void cboDuctTypes_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            ComboBox combo = (ComboBox)sender;
            // "cboDuctType" is 11 characters long, so "cboDuctType10" gives "10" and row index 9.
            int index = NumberUtilities.ParseRoundedInt(combo.Name.Substring(11, combo.Name.Length - 11)) - 1;
            DuctAttenuation duct = (DuctAttenuation)this.cboDuctTypes[index].Tag;
            duct.DuctType = this.cboDuctTypes[index].SelectedIndex;
            if (duct.DuctType == 0)
            {
                this.txtDuctHeight[index].ReadOnly = true;
                // If the thickness was not already Unlined, this assignment fires
                // cboInsulationThickness_SelectedIndexChanged while Loading is false. Because
                // DuctType is already 0, that handler stores thickness 0 and recomputes, before
                // the losses below are computed again.
                this.cboInsulationThickness[index].SelectedIndex = 0;
                this.cboInsulationThickness[index].Enabled = false;
            }
            else
            {
                this.txtDuctHeight[index].ReadOnly = false;
                this.cboInsulationThickness[index].Enabled = true;
            }
            int[] losses = duct.CalculateAttenuation();
            this.SetDuctLosses(index, losses);
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// Stores the selected thickness index on the row's duct. Circular ducts and an empty selection
    /// store 0. The row's losses and the totals are then refreshed.
    /// </summary>
    private void cboInsulationThickness_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            ComboBox combo = (ComboBox)sender;
            // "cboInsulationThickness" is 22 characters long, so "cboInsulationThickness2" maps to
            // row index 1.
            int index = NumberUtilities.ParseRoundedInt(combo.Name.Substring(22, combo.Name.Length - 22)) - 1;
            DuctAttenuation duct = (DuctAttenuation)this.cboDuctTypes[index].Tag;
            if (duct.DuctType == 0)
            {
                duct.DuctInsulationThickness = 0;
            }
            else
            {
                duct.DuctInsulationThickness = (this.cboInsulationThickness[index].SelectedIndex == -1) ? 0 : this.cboInsulationThickness[index].SelectedIndex;
            }
            int[] losses = duct.CalculateAttenuation();
            this.SetDuctLosses(index, losses);
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// Removes the duct bound to this row from the model and redraws all duct rows, so the ducts
    /// below move up one slot. DisplayDucts resets DuctIndex to the new last row.
    /// </summary>
    private void btnRemoveDuct_Click(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            Button button = (Button)sender;
            int index = NumberUtilities.ParseRoundedInt(button.Name.Substring(13, button.Name.Length - 13)) - 1;
            DuctAttenuation duct = (DuctAttenuation)this.cboDuctTypes[index].Tag;
            // Removal uses the object held in this row's Tag, not the slot number.
            this.SystemModel.Ducts.Remove(duct);
            this.DisplayDucts();
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// Changes only the width of the duct bound to this row, in place. No full save of the rows
    /// takes place.
    /// </summary>
    private void txtDuctWidth_TextChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            TextBox textBox = (TextBox)sender;
            // "txtDuctWidth" is 12 characters long, so "txtDuctWidth5" is row index 4.
            int index = NumberUtilities.ParseRoundedInt(textBox.Name.Substring(12, textBox.Name.Length - 12)) - 1;
            DuctAttenuation duct = (DuctAttenuation)this.cboDuctTypes[index].Tag;
            duct.DuctWidth = NumberUtilities.ParseDouble(this.txtDuctWidth[index].Text);
            int[] losses = duct.CalculateAttenuation();
            this.SetDuctLosses(index, losses);
            this.RecalculateTotals();
        }
    }

    private void txtDuctLength_TextChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            TextBox textBox = (TextBox)sender;
            // "txtDuctLength" is 13 characters long. The height handler below uses the same offset
            // because "txtDuctHeight" also has 13 characters.
            int index = NumberUtilities.ParseRoundedInt(textBox.Name.Substring(13, textBox.Name.Length - 13)) - 1;
            DuctAttenuation duct = (DuctAttenuation)this.cboDuctTypes[index].Tag;
            duct.DuctLength = NumberUtilities.ParseDouble(this.txtDuctLength[index].Text);
            int[] losses = duct.CalculateAttenuation();
            this.SetDuctLosses(index, losses);
            this.RecalculateTotals();
        }
    }

    private void txtDuctHeight_TextChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            TextBox textBox = (TextBox)sender;
            int index = NumberUtilities.ParseRoundedInt(textBox.Name.Substring(13, textBox.Name.Length - 13)) - 1;
            DuctAttenuation duct = (DuctAttenuation)this.cboDuctTypes[index].Tag;
            duct.DuctHeight = NumberUtilities.ParseDouble(this.txtDuctHeight[index].Text);
            int[] losses = duct.CalculateAttenuation();
            this.SetDuctLosses(index, losses);
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// Works like btnAddDuct_Click for bends: it shows the next slot, rebuilds SystemModel.Bends
    /// from the visible rows, and redisplays them so new BendAttenuation objects are bound to the
    /// Tags.
    /// </summary>
    private void btnAddBend_Click(object sender, EventArgs e)
    {
        if (this.BendIndex < 9)
        {
            this.Loading = true;
            this.BendIndex++;
            this.SetBendRowVisible(this.BendIndex, true);
            this.cpnlSquareBends.SetContentHeight(this.cboSquareBends[this.BendIndex].Top + this.cboSquareBends[this.BendIndex].Height * 2);
            this.btnAddBend.Top = this.cboSquareBends[this.BendIndex].Top;
            if (this.BendIndex == 9)
            {
                this.btnAddBend.Visible = false;
            }
            this.SaveBends();
            this.DisplayBends();
            this.Loading = false;
        }
    }

    /// <summary>
    /// Switching between Lined (0) and UnLined (1) resets the turning-vane choice. UnLined gets a
    /// one-item list holding only "Without Turning Vanes", and Lined gets both options. In both
    /// cases TurningVaneType becomes 0 and the first item is selected, so a stored 0 means the
    /// first entry of whichever list is shown.
    /// </summary>
    private void cboSquareBends_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            ComboBox combo = (ComboBox)sender;
            // "cboBendType" is 11 characters long, so "cboBendType2" is row index 1.
            int index = NumberUtilities.ParseRoundedInt(combo.Name.Substring(11, combo.Name.Length - 11)) - 1;
            BendAttenuation bend = (BendAttenuation)this.cboSquareBends[index].Tag;
            bend.BendType = this.cboSquareBends[index].SelectedIndex;
            if (bend.BendType == 1)
            {
                this.cboTurningVanesTypes[index].Items.Clear();
                this.cboTurningVanesTypes[index].Items.Add("Without Turning Vanes");
                bend.TurningVaneType = 0;
                // This selection can fire cboTurningVanesTypes_SelectedIndexChanged, which writes
                // the same index back to the bend.
                this.cboTurningVanesTypes[index].SelectedIndex = 0;
            }
            else if (bend.BendType == 0)
            {
                this.cboTurningVanesTypes[index].Items.Clear();
                this.cboTurningVanesTypes[index].Items.Add("With Turning Vanes");
                this.cboTurningVanesTypes[index].Items.Add("Without Turning Vanes");
                bend.TurningVaneType = 0;
                this.cboTurningVanesTypes[index].SelectedIndex = 0;
            }
            // Bend losses come back as doubles, and SetBendLosses rounds them for display.
            double[] losses = bend.CalculateBendAttenuation();
            this.SetBendLosses(index, losses);
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// Stores the index of the turning-vane list on the row's bend. For an UnLined bend the list
    /// holds one item, at index 0.
    /// </summary>
    private void cboTurningVanesTypes_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            ComboBox combo = (ComboBox)sender;
            // "cboTurningVanesType" is 19 characters long.
            int index = NumberUtilities.ParseRoundedInt(combo.Name.Substring(19, combo.Name.Length - 19)) - 1;
            BendAttenuation bend = (BendAttenuation)this.cboSquareBends[index].Tag;
            bend.TurningVaneType = this.cboTurningVanesTypes[index].SelectedIndex;
            double[] losses = bend.CalculateBendAttenuation();
            this.SetBendLosses(index, losses);
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// Removes this row's bend from the model and redraws the bend rows, which closes the gap.
    /// </summary>
    private void btnRemoveSbend_Click(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            Button button = (Button)sender;
            // "btnRemoveSbend" is 14 characters long, so "btnRemoveSbend3" is row index 2.
            int index = NumberUtilities.ParseRoundedInt(button.Name.Substring(14, button.Name.Length - 14)) - 1;
            BendAttenuation bend = (BendAttenuation)this.cboSquareBends[index].Tag;
            this.SystemModel.Bends.Remove(bend);
            this.DisplayBends();
            this.RecalculateTotals();
        }
    }

    private void txtBendWidth_TextChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            TextBox textBox = (TextBox)sender;
            // "txtBendWidth" is 12 characters long.
            int index = NumberUtilities.ParseRoundedInt(textBox.Name.Substring(12, textBox.Name.Length - 12)) - 1;
            BendAttenuation bend = (BendAttenuation)this.cboSquareBends[index].Tag;
            bend.BendWidth = NumberUtilities.ParseDouble(this.txtBendWidth[index].Text);
            double[] losses = bend.CalculateBendAttenuation();
            this.SetBendLosses(index, losses);
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// The quantity is stored as an integer through ParseRoundedInt, while the other bend fields
    /// use ParseDouble.
    /// </summary>
    private void txtBendNumber_TextChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            TextBox textBox = (TextBox)sender;
            // The controls are named with "txtBendNumber" (13 characters), while the array is
            // called txtBendQuantity.
            int index = NumberUtilities.ParseRoundedInt(textBox.Name.Substring(13, textBox.Name.Length - 13)) - 1;
            BendAttenuation bend = (BendAttenuation)this.cboSquareBends[index].Tag;
            bend.BendQuantity = NumberUtilities.ParseRoundedInt(this.txtBendQuantity[index].Text);
            double[] losses = bend.CalculateBendAttenuation();
            this.SetBendLosses(index, losses);
            this.RecalculateTotals();
        }
    }

    private void txtBendDiameter_TextChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            TextBox textBox = (TextBox)sender;
            // "txtBendDiameter" is 15 characters long.
            int index = NumberUtilities.ParseRoundedInt(textBox.Name.Substring(15, textBox.Name.Length - 15)) - 1;
            BendAttenuation bend = (BendAttenuation)this.cboSquareBends[index].Tag;
            bend.BendDiameter = NumberUtilities.ParseDouble(this.txtBendDiameter[index].Text);
            double[] losses = bend.CalculateBendAttenuation();
            this.SetBendLosses(index, losses);
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// The bend version of DisplayDucts. It hides slots 1 to 9, adds a zeroed Lined bend if the
    /// model list is empty, then fills and shows one row per bend, leaving BendIndex on the last
    /// shown slot. At most ten bends fit.
    /// </summary>
    private void DisplayBends()
    {
        for (int i = 1; i < this.cboSquareBends.Length; i++)
        {
            this.SetBendRowVisible(i, false);
        }
        if (this.SystemModel.Bends.Count == 0)
        {
            BendAttenuation newBend = new BendAttenuation();
            newBend.BendDiameter = 0.0;
            newBend.BendQuantity = 0;
            newBend.BendWidth = 0.0;
            newBend.BendType = 0;
            newBend.TurningVaneType = 0;
            this.cboSquareBends[0].Tag = newBend;
            this.SystemModel.Bends.Add(newBend);
        }
        for (this.BendIndex = 0; this.BendIndex < this.SystemModel.Bends.Count; this.BendIndex++)
        {
            this.Loading = true;
            BendAttenuation bend = (BendAttenuation)this.SystemModel.Bends[this.BendIndex];
            double[] losses = bend.CalculateBendAttenuation();
            // Loading is already raised, so this selection and the list rebuild below fire no
            // handlers.
            this.cboSquareBends[this.BendIndex].SelectedIndex = bend.BendType;
            // For UnLined bends the stored TurningVaneType is not applied: the one-item list is
            // always set to index 0. Lined bends select their stored index in the two-item list.
            if (bend.BendType == 1)
            {
                this.cboTurningVanesTypes[this.BendIndex].Items.Clear();
                this.cboTurningVanesTypes[this.BendIndex].Items.Add("Without Turning Vanes");
                this.cboTurningVanesTypes[this.BendIndex].SelectedIndex = 0;
            }
            else
            {
                this.cboTurningVanesTypes[this.BendIndex].Items.Clear();
                this.cboTurningVanesTypes[this.BendIndex].Items.Add("With Turning Vanes");
                this.cboTurningVanesTypes[this.BendIndex].Items.Add("Without Turning Vanes");
                this.cboTurningVanesTypes[this.BendIndex].SelectedIndex = bend.TurningVaneType;
            }
            this.txtBendWidth[this.BendIndex].Text = bend.BendWidth.ToString();
            this.txtBendQuantity[this.BendIndex].Text = bend.BendQuantity.ToString();
            this.txtBendDiameter[this.BendIndex].Text = bend.BendDiameter.ToString();
            this.SetBendLosses(this.BendIndex, losses);
            // Tag is assigned after the values are written. The handlers that read it stay blocked
            // by Loading until the method ends.
            this.cboSquareBends[this.BendIndex].Tag = bend;
            this.SetBendRowVisible(this.BendIndex, true);
            this.btnAddBend.Top = this.cboSquareBends[this.BendIndex].Top;
            this.cpnlSquareBends.SetContentHeight(this.cboSquareBends[this.BendIndex].Top + this.cboSquareBends[this.BendIndex].Height * 2);
        }
        this.BendIndex--;
        this.Loading = false;
    }

    /// <summary>
    /// Rebuilds SystemModel.Bends from the visible rows in slot order and stops at the first hidden
    /// row. Each row becomes a new BendAttenuation, and the Tags point at the new objects only
    /// after DisplayBends runs.
    /// </summary>
    private void SaveBends()
    {
        this.SystemModel.Bends.Clear();
        for (int i = 0; i < this.cboSquareBends.Length; i++)
        {
            if (!this.cboSquareBends[i].Visible)
            {
                break;
            }
            BendAttenuation bend = new BendAttenuation();
            bend.BendType = this.cboSquareBends[i].SelectedIndex;
            // The turning-vane index is copied as shown. For an UnLined bend it is the index in
            // the one-item list.
            bend.TurningVaneType = this.cboTurningVanesTypes[i].SelectedIndex;
            bend.BendWidth = NumberUtilities.ParseDouble(this.txtBendWidth[i].Text);
            bend.BendQuantity = NumberUtilities.ParseRoundedInt(this.txtBendQuantity[i].Text);
            bend.BendDiameter = NumberUtilities.ParseDouble(this.txtBendDiameter[i].Text);
            this.SystemModel.Bends.Add(bend);
        }
    }

    /// <summary>
    /// Applies the same +/- rules as SetDuctRowVisible to the bend row controls and btnAddBend.
    /// </summary>
    private void SetBendRowVisible(int index, bool visible)
    {
        this.cboSquareBends[index].Visible = visible;
        this.cboTurningVanesTypes[index].Visible = visible;
        this.txtBendWidth[index].Visible = visible;
        this.txtBendQuantity[index].Visible = visible;
        this.txtBendDiameter[index].Visible = visible;
        this.txtSBends63[index].Visible = visible;
        this.txtSBends125[index].Visible = visible;
        this.txtSBends250[index].Visible = visible;
        this.txtSBends500[index].Visible = visible;
        this.txtSBends1k[index].Visible = visible;
        this.txtSBends2k[index].Visible = visible;
        this.txtSBends4k[index].Visible = visible;
        this.txtSBends8k[index].Visible = visible;
        this.ctlSB[index].Visible = visible;
        if (visible)
        {
            if (index == 0)
            {
                this.btnRemoveSbend[0].Visible = false;
                this.btnAddBend.Visible = true;
            }
            else
            {
                this.btnRemoveSbend[index - 1].Visible = true;
            }
            if (index == this.cboSquareBends.Length - 1)
            {
                this.btnAddBend.Visible = false;
            }
        }
        else
        {
            this.btnRemoveSbend[index].Visible = visible;
        }
    }

    /// <summary>
    /// Rounds each band to a whole number for display, so 3.5 is shown as "4". The array must hold
    /// at least eight values.
    /// </summary>
    private void SetBendLosses(int index, double[] losses)
    {
        this.txtSBends63[index].Text = losses[0].ToString("0");
        this.txtSBends125[index].Text = losses[1].ToString("0");
        this.txtSBends250[index].Text = losses[2].ToString("0");
        this.txtSBends500[index].Text = losses[3].ToString("0");
        this.txtSBends1k[index].Text = losses[4].ToString("0");
        this.txtSBends2k[index].Text = losses[5].ToString("0");
        this.txtSBends4k[index].Text = losses[6].ToString("0");
        this.txtSBends8k[index].Text = losses[7].ToString("0");
    }

    /// <summary>
    /// Binds the single outlet-area box to the first entry of SystemModel.OutletAreas. An empty
    /// list gets a new OutletEndEffect built from the box's current text; otherwise the box shows
    /// the stored value. In both cases the eight end corrections are shown as whole numbers.
    /// </summary>
    private void DisplayOutletArea()
    {
        OutletEndEffect outlet = null;
        // Raised before txtOutletArea.Text is written, so txtOutletArea_TextChanged does not run
        // and recompute the directivity during loading.
        this.Loading = true;
        if (this.SystemModel.OutletAreas.Count == 0)
        {
            outlet = new OutletEndEffect();
            outlet.OutletAreaValue = NumberUtilities.ParseDouble(this.txtOutletArea.Text);
            this.txtOutletArea.Tag = outlet;
            this.SystemModel.OutletAreas.Add(outlet);
        }
        else if (this.SystemModel.OutletAreas.Count > 0)
        {
            outlet = (OutletEndEffect)this.SystemModel.OutletAreas[0];
            this.txtOutletArea.Tag = outlet;
            this.txtOutletArea.Text = outlet.OutletAreaValue.ToString();
        }
        // outlet is not null here, because one of the two branches above always assigns it.
        double[] corrections = outlet.ComputeEndCorrections();
        for (int i = 0; i < 8; i++)
        {
            this.OutletLossBoxes[i].Text = corrections[i].ToString("0");
        }
        this.Loading = false;
    }

    /// <summary>
    /// Updates the bound OutletEndEffect from the typed area, shows the new end corrections and
    /// sets the model's directivity from the outlet's OutletArea. Above 0 up to 0.01 gives 0, up to
    /// 0.1 gives 1, up to 1.0 gives 2, and above 1.0 gives 3. An area of 0 or less leaves
    /// Directivity unchanged. For example, 0.05 falls in the second bracket and sets 1.
    /// </summary>
    private void txtOutletArea_TextChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            // Relies on DisplayOutletArea having stored the OutletEndEffect in this box's Tag.
            OutletEndEffect outlet = (OutletEndEffect)this.txtOutletArea.Tag;
            outlet.OutletAreaValue = NumberUtilities.ParseDouble(this.txtOutletArea.Text);
            double[] corrections = outlet.ComputeEndCorrections();
            for (int i = 0; i < 8; i++)
            {
                this.OutletLossBoxes[i].Text = corrections[i].ToString("0");
            }
            if (outlet.OutletArea > 0.0 && outlet.OutletArea <= 0.01)
            {
                this.SystemModel.Directivity = 0;
            }
            else if (outlet.OutletArea > 0.01 && outlet.OutletArea <= 0.1)
            {
                this.SystemModel.Directivity = 1;
            }
            else if (outlet.OutletArea > 0.1 && outlet.OutletArea <= 1.0)
            {
                this.SystemModel.Directivity = 2;
            }
            else if (outlet.OutletArea > 1.0)
            {
                this.SystemModel.Directivity = 3;
            }
            // Totals are recomputed last, after both the area and the directivity of the model are
            // updated.
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// The additional-effect version of DisplayDucts. It hides slots 1 to 9, adds an empty effect
    /// with eight zero values if the list is empty, then shows one row per effect. Besides the
    /// effect stored in the description box's Tag, each band box gets its row number in Tag, which
    /// txtAEffect_TextChanged parses back.
    /// </summary>
    private void DisplayAdditionalEffects()
    {
        for (int i = 1; i < this.txtAdditionalEffect.Length; i++)
        {
            this.SetAdditionalEffectRowVisible(i, false);
        }
        if (this.SystemModel.AdditionalEffects.Count == 0)
        {
            AdditionalEffect newEffect = new AdditionalEffect();
            newEffect.AdditionalEffectText = string.Empty;
            for (int band = 0; band < 8; band++)
            {
                // Uses the AdditionalEffect indexer, where band 0 is 63 Hz and band 7 is 8 kHz,
                // the same order SaveAdditionalEffects writes.
                newEffect[band] = 0.0;
            }
            this.SystemModel.AdditionalEffects.Add(newEffect);
        }
        for (this.AdditionalEffectIndex = 0; this.AdditionalEffectIndex < this.SystemModel.AdditionalEffects.Count; this.AdditionalEffectIndex++)
        {
            this.Loading = true;
            AdditionalEffect effect = (AdditionalEffect)this.SystemModel.AdditionalEffects[this.AdditionalEffectIndex];
            this.txtAdditionalEffect[this.AdditionalEffectIndex].Text = effect.AdditionalEffectText;
            this.txtAdditionalEffect[this.AdditionalEffectIndex].Tag = effect;
            // Values are shown as whole numbers. A later edit in any band box re-reads all eight
            // boxes, so a stored 2.4 shown as "2" is written back from the text "2".
            this.SetAdditionalEffectValues(this.AdditionalEffectIndex, effect.AdjustmentValues);
            this.SetAdditionalEffectRowVisible(this.AdditionalEffectIndex, true);
            // The row number is stored in Tag as a boxed int. The handler turns it back into a
            // number with ToString and ParseRoundedInt.
            this.txtAEffect63[this.AdditionalEffectIndex].Tag = this.AdditionalEffectIndex;
            this.txtAEffect125[this.AdditionalEffectIndex].Tag = this.AdditionalEffectIndex;
            this.txtAEffect250[this.AdditionalEffectIndex].Tag = this.AdditionalEffectIndex;
            this.txtAEffect500[this.AdditionalEffectIndex].Tag = this.AdditionalEffectIndex;
            this.txtAEffect1k[this.AdditionalEffectIndex].Tag = this.AdditionalEffectIndex;
            this.txtAEffect2k[this.AdditionalEffectIndex].Tag = this.AdditionalEffectIndex;
            this.txtAEffect4k[this.AdditionalEffectIndex].Tag = this.AdditionalEffectIndex;
            this.txtAEffect8k[this.AdditionalEffectIndex].Tag = this.AdditionalEffectIndex;
            // "+" follows the last row, and the section grows to that row's Top plus two text box
            // heights.
            this.btnAddAdditionalEffect.Top = this.txtAdditionalEffect[this.AdditionalEffectIndex].Top;
            this.cpnlAdditionalEffects.SetContentHeight(this.txtAdditionalEffect[this.AdditionalEffectIndex].Top + this.txtAdditionalEffect[this.AdditionalEffectIndex].Height * 2);
        }
        this.AdditionalEffectIndex--;
        this.Loading = false;
    }

    /// <summary>
    /// Rebuilds SystemModel.AdditionalEffects from the visible rows, parsing the description and
    /// all eight band boxes into new AdditionalEffect objects. The loop stops at the first hidden
    /// row.
    /// </summary>
    private void SaveAdditionalEffects()
    {
        this.SystemModel.AdditionalEffects.Clear();
        for (int i = 0; i < this.txtAdditionalEffect.Length; i++)
        {
            if (!this.txtAdditionalEffect[i].Visible)
            {
                break;
            }
            AdditionalEffect effect = new AdditionalEffect();
            effect.AdditionalEffectText = this.txtAdditionalEffect[i].Text;
            effect[0] = NumberUtilities.ParseDouble(this.txtAEffect63[i].Text);
            effect[1] = NumberUtilities.ParseDouble(this.txtAEffect125[i].Text);
            effect[2] = NumberUtilities.ParseDouble(this.txtAEffect250[i].Text);
            effect[3] = NumberUtilities.ParseDouble(this.txtAEffect500[i].Text);
            effect[4] = NumberUtilities.ParseDouble(this.txtAEffect1k[i].Text);
            effect[5] = NumberUtilities.ParseDouble(this.txtAEffect2k[i].Text);
            effect[6] = NumberUtilities.ParseDouble(this.txtAEffect4k[i].Text);
            effect[7] = NumberUtilities.ParseDouble(this.txtAEffect8k[i].Text);
            this.SystemModel.AdditionalEffects.Add(effect);
        }
    }

    /// <summary>
    /// Applies the same +/- rules as the duct rows to the effect controls and
    /// btnAddAdditionalEffect.
    /// </summary>
    private void SetAdditionalEffectRowVisible(int index, bool visible)
    {
        this.txtAdditionalEffect[index].Visible = visible;
        this.txtAEffect63[index].Visible = visible;
        this.txtAEffect125[index].Visible = visible;
        this.txtAEffect250[index].Visible = visible;
        this.txtAEffect500[index].Visible = visible;
        this.txtAEffect1k[index].Visible = visible;
        this.txtAEffect2k[index].Visible = visible;
        this.txtAEffect4k[index].Visible = visible;
        this.txtAEffect8k[index].Visible = visible;
        this.ctlAE[index].Visible = visible;
        if (visible)
        {
            if (index == 0)
            {
                this.btnRemoveAEffect[0].Visible = false;
                this.btnAddAdditionalEffect.Visible = true;
            }
            else
            {
                this.btnRemoveAEffect[index - 1].Visible = true;
            }
            if (index == this.txtAdditionalEffect.Length - 1)
            {
                this.btnAddAdditionalEffect.Visible = false;
            }
        }
        else
        {
            this.btnRemoveAEffect[index].Visible = visible;
        }
    }

    /// <summary>
    /// Writes eight values, rounded to whole numbers, into the row's editable band boxes. Callers
    /// hold Loading, so these writes do not trigger txtAEffect_TextChanged.
    /// </summary>
    private void SetAdditionalEffectValues(int index, double[] values)
    {
        this.txtAEffect63[index].Text = values[0].ToString("0");
        this.txtAEffect125[index].Text = values[1].ToString("0");
        this.txtAEffect250[index].Text = values[2].ToString("0");
        this.txtAEffect500[index].Text = values[3].ToString("0");
        this.txtAEffect1k[index].Text = values[4].ToString("0");
        this.txtAEffect2k[index].Text = values[5].ToString("0");
        this.txtAEffect4k[index].Text = values[6].ToString("0");
        this.txtAEffect8k[index].Text = values[7].ToString("0");
    }

    /// <summary>
    /// An edit in any band box re-reads all eight band boxes and the row's description into its
    /// AdditionalEffect, then recomputes the totals. The row comes from the Tag index, so this
    /// works only after DisplayAdditionalEffects has run for that row.
    /// </summary>
    private void txtAEffect_TextChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            TextBox textBox = (TextBox)sender;
            // Tag holds the row number itself, so no 1 is subtracted here, unlike the name-based
            // lookups.
            int index = NumberUtilities.ParseRoundedInt(textBox.Tag.ToString());
            AdditionalEffect effect = (AdditionalEffect)this.txtAdditionalEffect[index].Tag;
            effect.AdditionalEffectText = this.txtAdditionalEffect[index].Text;
            effect[0] = NumberUtilities.ParseDouble(this.txtAEffect63[index].Text);
            effect[1] = NumberUtilities.ParseDouble(this.txtAEffect125[index].Text);
            effect[2] = NumberUtilities.ParseDouble(this.txtAEffect250[index].Text);
            effect[3] = NumberUtilities.ParseDouble(this.txtAEffect500[index].Text);
            effect[4] = NumberUtilities.ParseDouble(this.txtAEffect1k[index].Text);
            effect[5] = NumberUtilities.ParseDouble(this.txtAEffect2k[index].Text);
            effect[6] = NumberUtilities.ParseDouble(this.txtAEffect4k[index].Text);
            effect[7] = NumberUtilities.ParseDouble(this.txtAEffect8k[index].Text);
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// Copies the description into the bound effect without recalculating the totals.
    /// </summary>
    private void txtAdditionalEffect_TextChanged(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            TextBox textBox = (TextBox)sender;
            // "txtAdditionalEffect" is 19 characters long, so "txtAdditionalEffect2" gives row
            // index 1.
            int index = NumberUtilities.ParseRoundedInt(textBox.Name.Substring(19, textBox.Name.Length - 19)) - 1;
            AdditionalEffect effect = (AdditionalEffect)this.txtAdditionalEffect[index].Tag;
            effect.AdditionalEffectText = this.txtAdditionalEffect[index].Text;
        }
    }

    /// <summary>
    /// Removes this row's effect from the model and redraws the effect rows.
    /// </summary>
    private void btnRemoveAEffect_Click(object sender, EventArgs e)
    {
        if (!this.Loading)
        {
            Button button = (Button)sender;
            // "btnRemoveAEffect" is 16 characters long.
            int index = NumberUtilities.ParseRoundedInt(button.Name.Substring(16, button.Name.Length - 16)) - 1;
            AdditionalEffect effect = (AdditionalEffect)this.txtAdditionalEffect[index].Tag;
            this.SystemModel.AdditionalEffects.Remove(effect);
            this.DisplayAdditionalEffects();
            this.RecalculateTotals();
        }
    }

    /// <summary>
    /// Works like btnAddDuct_Click for additional effects. The newly shown row is saved with
    /// whatever its description and band boxes hold at that moment.
    /// </summary>
    private void btnAddAdditionalEffect_Click(object sender, EventArgs e)
    {
        if (this.AdditionalEffectIndex < 9)
        {
            this.Loading = true;
            this.AdditionalEffectIndex++;
            this.SetAdditionalEffectRowVisible(this.AdditionalEffectIndex, true);
            this.cpnlAdditionalEffects.SetContentHeight(this.txtAdditionalEffect[this.AdditionalEffectIndex].Top + this.txtAdditionalEffect[this.AdditionalEffectIndex].Height * 2);
            this.btnAddAdditionalEffect.Top = this.txtAdditionalEffect[this.AdditionalEffectIndex].Top;
            if (this.AdditionalEffectIndex == 9)
            {
                this.btnAddAdditionalEffect.Visible = false;
            }
            this.SaveAdditionalEffects();
            this.DisplayAdditionalEffects();
            this.Loading = false;
        }
    }

    /// <summary>
    /// Hides this form and calls Activate on a newly created AcousticAnalysisDialog. No data from
    /// this form is passed to the dialog here.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
        AcousticAnalysisDialog dialog = new AcousticAnalysisDialog();
        this.Hide();
        dialog.Activate();
    }

    /// <summary>
    /// Casts MdiParent directly, so this handler requires the form to be an MDI child of a
    /// MainForm. The topic path is passed to ShowHelpTopic unchanged.
    /// </summary>
    private void btnHelp_Click(object sender, EventArgs e)
    {
        MainForm mainForm = (MainForm)this.MdiParent;
        mainForm.ShowHelpTopic("::/source/acoustic/acoustic-system.htm");
    }

    /// <summary>
    /// When disposing is true, the designer components are released, and the base call sits in
    /// finally so it runs even if that release throws. When disposing is false, only the base
    /// method is called.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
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

    /// <summary>
    /// Designer container that is passed to the CollapsiblePanel constructors and disposed by
    /// DisposeComponents.
    /// </summary>
    private IContainer components;

    private Panel pnlContainer;

    private Panel pnlSpectrum;

    private TableLayoutPanel tpnlSpectrum;

    private Label label14;

    private Label label17;

    private Label label18;

    private Label label21;

    private Label label23;

    private Label label25;

    private Label label26;

    private Label label27;

    private Label label28;

    private Panel pnlDuctSystemEffects;

    private Label lblSoundPowerLevel;

    private CollapsiblePanel cpnlDucts;

    private CollapsiblePanel cpnlAdditionalEffects;

    private ComboBox cboInsulationThickness1;

    private TextBox txtDuctLength1;

    private TextBox txtDuctHeight1;

    private TextBox txtDuctWidth1;

    private Label label10;

    private Label label9;

    private Label label8;

    private Label label5;

    private TableLayoutPanel tpnlDuct1;

    private TextBox txtLDTD8k_1;

    private TextBox txtLDTD4k_1;

    private TextBox txtLDTD2k_1;

    private TextBox txtLDTD1k_1;

    private TextBox txtLDTD500_1;

    private TextBox txtLDTD250_1;

    private TextBox txtLDTD125_1;

    private TextBox txtLDTD63_1;

    private ComboBox cboDuctType1;

    private Label label2;

    private Button btnHelp;

    private Button btnRemoveSbend1;

    private Button btnRemoveDuct1;

    private CollapsiblePanel cpnlOutletArea;

    private TableLayoutPanel tpnlOutletArea;

    private TextBox txtLDOA8k;

    private TextBox txtLDOA4k;

    private TextBox txtLDOA2k;

    private TextBox txtLDOA1k;

    private TextBox txtLDOA500;

    private TextBox txtLDOA250;

    private TextBox txtLDOA125;

    private TextBox txtLDOA63;

    private Label label15;

    /// <summary>
    /// Its Tag holds the OutletEndEffect bound by DisplayOutletArea.
    /// </summary>
    private TextBox txtOutletArea;

    private Label label13;

    private CollapsiblePanel cpnlSquareBends;

    private TextBox txtBendWidth1;

    private Label label11;

    private TableLayoutPanel tpnlSquareBends1;

    private TextBox txtSBends8k_1;

    private TextBox txtSBends4k_1;

    private TextBox txtSBends2k_1;

    private TextBox txtSBends1k_1;

    private TextBox txtSBends500_1;

    private TextBox txtSBends250_1;

    private TextBox txtSBends125_1;

    private TextBox txtSBends63_1;

    private TextBox txtBendDiameter1;

    private TextBox txtBendNumber1;

    private Label label7;

    private Label label6;

    private TableLayoutPanel tpnlSPLeavingSystem;

    private TextBox txtSPLS8k;

    private TextBox txtSPLS4k;

    private TextBox txtSPLS2k;

    private TextBox txtSPLS1k;

    private TextBox txtSPLS500;

    private TextBox txtSPLS250;

    private TextBox txtSPLS125;

    private TextBox txtSPLS63;

    private TableLayoutPanel tpnlAdditionalEffects1;

    private TextBox txtAEffect8k_1;

    private TextBox txtAEffect4k_1;

    private TextBox txtAEffect2k_1;

    private TextBox txtAEffect1k_1;

    private TextBox txtAEffect500_1;

    private TextBox txtAEffect250_1;

    private TextBox txtAEffect125_1;

    private TextBox txtAEffect63_1;

    private ComboBox cboTurningVanesType1;

    private ComboBox cboBendType1;

    private TableLayoutPanel tpnlSoundPowerLevels;

    private TextBox txtSPL8k;

    private TextBox txtSPL4k;

    private TextBox txtSPL2k;

    private TextBox txtSPL1k;

    private TextBox txtSPL500;

    private TextBox txtSPL250;

    private TextBox txtSPL63;

    private TextBox txtSPL125;

    private TextBox txtAdditionalEffect1;

    private Button btnAddAdditionalEffect;

    private Button btnAddBend;

    private Button btnAddDuct;

    private Button btnRemoveAEffect1;

    private Button btnOK;

    private Panel pnlDirectSoundPressure;

    private Label label1;

    /// <summary>
    /// Set in the constructor to the four collapsible sections.
    /// </summary>
    private CollapsiblePanel[] cpContainer;

    /// <summary>
    /// Slot i is duct row i. Its Tag holds that row's DuctAttenuation, which every duct handler
    /// looks up through this array.
    /// </summary>
    private ComboBox[] cboDuctTypes;

    private TextBox[] txtDuctWidth;

    private TextBox[] txtDuctHeight;

    private TextBox[] txtDuctLength;

    private ComboBox[] cboInsulationThickness;

    private Button[] btnRemoveDuct;

    /// <summary>
    /// Read-only duct loss boxes, one array per band. Slot i belongs to duct row i.
    /// </summary>
    private TextBox[] txtLDTD63;

    private TextBox[] txtLDTD125;

    private TextBox[] txtLDTD250;

    private TextBox[] txtLDTD500;

    private TextBox[] txtLDTD1k;

    private TextBox[] txtLDTD2k;

    private TextBox[] txtLDTD4k;

    private TextBox[] txtLDTD8k;

    /// <summary>
    /// Eight-column table panel for each duct row. SetDuctRowVisible shows and hides it with the
    /// row.
    /// </summary>
    private TableLayoutPanel[] ctlTP;

    /// <summary>
    /// Each slot's Tag holds that row's BendAttenuation, which every bend handler looks up through
    /// this array.
    /// </summary>
    private ComboBox[] cboSquareBends;

    private ComboBox[] cboTurningVanesTypes;

    private TextBox[] txtBendWidth;

    /// <summary>
    /// Its controls are named txtBendNumberN.
    /// </summary>
    private TextBox[] txtBendQuantity;

    private TextBox[] txtBendDiameter;

    private Button[] btnRemoveSbend;

    private TextBox[] txtSBends63;

    private TextBox[] txtSBends125;

    private TextBox[] txtSBends250;

    private TextBox[] txtSBends500;

    private TextBox[] txtSBends1k;

    private TextBox[] txtSBends2k;

    private TextBox[] txtSBends4k;

    private TextBox[] txtSBends8k;

    /// <summary>
    /// Eight-column table panel for each bend row, toggled by SetBendRowVisible.
    /// </summary>
    private TableLayoutPanel[] ctlSB;

    /// <summary>
    /// Each slot's Tag holds that row's AdditionalEffect.
    /// </summary>
    private TextBox[] txtAdditionalEffect;

    private Button[] btnRemoveAEffect;

    /// <summary>
    /// Editable band inputs. DisplayAdditionalEffects stores the row number in each box's Tag.
    /// </summary>
    private TextBox[] txtAEffect63;

    private TextBox[] txtAEffect125;

    private TextBox[] txtAEffect250;

    private TextBox[] txtAEffect500;

    private TextBox[] txtAEffect1k;

    private TextBox[] txtAEffect2k;

    private TextBox[] txtAEffect4k;

    private TextBox[] txtAEffect8k;

    /// <summary>
    /// Eight-column table panel for each effect row, toggled by SetAdditionalEffectRowVisible.
    /// </summary>
    private TableLayoutPanel[] ctlAE;

    /// <summary>
    /// Input levels per octave band, with 63 Hz at index 0 and 8 kHz at index 7. RecalculateTotals
    /// adds the model sums to these unrounded values.
    /// </summary>
    public double[] SoundPowerLevels;

    public double[] SpectrumBuffer;

    /// <summary>
    /// Result boxes written by RecalculateTotals.
    /// </summary>
    public TextBox[] SoundPowerLeavingBoxes;

    /// <summary>
    /// Boxes that show SoundPowerLevels, written by LoadSoundPowerLevels.
    /// </summary>
    public TextBox[] SoundPowerLevelBoxes;

    /// <summary>
    /// End-correction boxes written by DisplayOutletArea and txtOutletArea_TextChanged.
    /// </summary>
    public TextBox[] OutletLossBoxes;

    /// <summary>
    /// The handlers edit this model in place, and the Save methods rebuild its lists. The Display
    /// methods and handlers dereference it, so it must be assigned before the form loads;
    /// RefreshFromModel does nothing while it is null.
    /// </summary>
    public AcousticSheet SystemModel;

    /// <summary>
    /// After DisplayDucts, the slot of the last visible duct row. btnAddDuct_Click shows slot
    /// DuctIndex + 1.
    /// </summary>
    public int DuctIndex;

    /// <summary>
    /// After DisplayBends, the slot of the last visible bend row. btnAddBend_Click shows slot
    /// BendIndex + 1.
    /// </summary>
    public int BendIndex;

    /// <summary>
    /// After DisplayAdditionalEffects, the slot of the last visible effect row.
    /// btnAddAdditionalEffect_Click shows slot AdditionalEffectIndex + 1.
    /// </summary>
    public int AdditionalEffectIndex;

    /// <summary>
    /// While true, every handler that checks this flag returns at once. The Display methods and the
    /// add handlers raise it around code that writes to the controls.
    /// </summary>
    public bool Loading;
}
