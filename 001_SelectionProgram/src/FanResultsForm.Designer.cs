using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public partial class FanResultsForm 
{
    private ResultsListView lvwResults;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private ColumnHeader columnHeader4;
    private ColumnHeader columnHeader5;
    private ColumnHeader columnHeader6;
    private ColumnHeader columnHeader7;
    private ColumnHeader columnHeader8;
    private ColumnHeader columnHeader9;
    private ColumnHeader columnHeader10;
    private ColumnHeader columnHeader3;
    private ContextMenuStrip cmnuDiameter;
    private ToolStripMenuItem tsmiDiameterNom;
    private ToolStripMenuItem tsmiDiameterHub;
    private ContextMenuStrip cmnuSpeed;
    private ToolStripMenuItem tsmiSpeedFan;
    private ToolStripMenuItem tsmiSpeedImpeller;
    private ContextMenuStrip cmnuPower;
    private ToolStripMenuItem tsmiPowerMotor;
    private ToolStripMenuItem tsmiPowerPeak;
    private ToolStripMenuItem tsmiPowerActual;
    private ContextMenuStrip cmnuSound;
    private ToolStripMenuItem tsmiSoundDba;
    private ToolStripMenuItem tsmiSound63;
    private ToolStripMenuItem tsmiSound125;
    private ToolStripMenuItem tsmiSound250;
    private ToolStripMenuItem tsmiSound500;
    private ToolStripMenuItem tsmiSound1k;
    private ToolStripMenuItem tsmiSound2k;
    private ToolStripMenuItem tsmiSound4k;
    private ToolStripMenuItem tsmiSound8k;
    private ToolTip toolTip1;
    private ContextMenuStrip cmnuRelative;
    private ToolStripMenuItem tsmiRelativeEfficiency;
    private ToolStripMenuItem tsmiRelativePressure;
    private ToolStripMenuItem tsmiSoundDbW;
    private ContextMenuStrip cmnuCost;
    private ToolStripMenuItem costToolStripMenuItem;
    private ToolStripMenuItem costToolStripMenuItem1;
    private ToolStripMenuItem runningToolStripMenuItem;
    private ToolStripMenuItem tsmiRelativeStatic;
    private System.ComponentModel.IContainer components;

    private ContextMenuStrip cmnuCompliance;
    private ToolStripMenuItem SFPtoolStripMenuItem1;
    private ToolStripMenuItem FMEGtoolStripMenuItem2;
    private ToolStripMenuItem overallEfficiencyToolStripMenuItem;

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.cmnuDiameter = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiDiameterNom = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiDiameterHub = new System.Windows.Forms.ToolStripMenuItem();
        this.cmnuSpeed = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiSpeedFan = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSpeedImpeller = new System.Windows.Forms.ToolStripMenuItem();
        this.cmnuPower = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiPowerMotor = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiPowerPeak = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiPowerActual = new System.Windows.Forms.ToolStripMenuItem();
        this.cmnuSound = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiSoundDba = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSoundDbW = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSound63 = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSound125 = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSound250 = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSound500 = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSound1k = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSound2k = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSound4k = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiSound8k = new System.Windows.Forms.ToolStripMenuItem();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        this.cmnuRelative = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.tsmiRelativeEfficiency = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiRelativeStatic = new System.Windows.Forms.ToolStripMenuItem();
        this.tsmiRelativePressure = new System.Windows.Forms.ToolStripMenuItem();
        this.overallEfficiencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.cmnuCost = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.costToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.costToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.runningToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
        this.cmnuCompliance = new System.Windows.Forms.ContextMenuStrip(this.components);
        this.SFPtoolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
        this.FMEGtoolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
        lvwResults = new ResultsListView(components);
        columnHeader1 = new ColumnHeader();
        columnHeader2 = new ColumnHeader();
        this.columnHeader3 = new ColumnHeader();
        columnHeader4 = new ColumnHeader();
        this.columnHeader5 = new ColumnHeader();
        this.columnHeader6 = new ColumnHeader();
        this.columnHeader7 = new ColumnHeader();
        this.columnHeader8 = new ColumnHeader();
        this.columnHeader9 = new ColumnHeader();
        this.columnHeader10 = new ColumnHeader();
        this.cmnuDiameter.SuspendLayout();
        this.cmnuSpeed.SuspendLayout();
        this.cmnuPower.SuspendLayout();
        this.cmnuSound.SuspendLayout();
        this.cmnuRelative.SuspendLayout();
        this.cmnuCost.SuspendLayout();
        this.cmnuCompliance.SuspendLayout();
        this.SuspendLayout();
        //
        // cmnuDiameter
        //
        this.cmnuDiameter.Items.AddRange(new ToolStripItem[] { tsmiDiameterNom, tsmiDiameterHub });
        this.cmnuDiameter.Name = "cmnuDiameter";
        this.cmnuDiameter.ShowCheckMargin = true;
        this.cmnuDiameter.ShowImageMargin = false;
        this.cmnuDiameter.Size = new System.Drawing.Size(145, 48);
        this.cmnuDiameter.Text = "Diameter";
        this.cmnuDiameter.ItemClicked += new ToolStripItemClickedEventHandler(OptionMenu_ItemClicked);
        //
        // tsmiDiameterNom
        //
        this.tsmiDiameterNom.Name = "tsmiDiameterNom";
        this.tsmiDiameterNom.Size = new System.Drawing.Size(144, 22);
        this.tsmiDiameterNom.Tag = "Dia.";
        this.tsmiDiameterNom.Text = "Nominal Dia.";
        //
        // tsmiDiameterHub
        //
        this.tsmiDiameterHub.Name = "tsmiDiameterHub";
        this.tsmiDiameterHub.Size = new System.Drawing.Size(144, 22);
        this.tsmiDiameterHub.Tag = "Hub";
        this.tsmiDiameterHub.Text = "Hub Dia.";
        //
        // cmnuSpeed
        //
        this.cmnuSpeed.Items.AddRange(new ToolStripItem[] { tsmiSpeedFan, tsmiSpeedImpeller });
        this.cmnuSpeed.Name = "cmnuSpeed";
        this.cmnuSpeed.Size = new System.Drawing.Size(157, 48);
        this.cmnuSpeed.Text = "Speed";
        this.cmnuSpeed.ItemClicked += new ToolStripItemClickedEventHandler(OptionMenu_ItemClicked);
        //
        // tsmiSpeedFan
        //
        this.tsmiSpeedFan.Name = "tsmiSpeedFan";
        this.tsmiSpeedFan.Size = new System.Drawing.Size(156, 22);
        this.tsmiSpeedFan.Tag = "Spd";
        this.tsmiSpeedFan.Text = "Fan Speed";
        //
        // tsmiSpeedImpeller
        //
        this.tsmiSpeedImpeller.Name = "tsmiSpeedImpeller";
        this.tsmiSpeedImpeller.Size = new System.Drawing.Size(156, 22);
        this.tsmiSpeedImpeller.Tag = "Imp.";
        this.tsmiSpeedImpeller.Text = "Impeller Speed";

        //
        // cmnuPower
        //
        this.cmnuPower.Items.AddRange(new ToolStripItem[] { tsmiPowerMotor, tsmiPowerPeak, tsmiPowerActual });
        this.cmnuPower.Name = "cmnuPower";
        this.cmnuPower.Size = new System.Drawing.Size(147, 70);
        this.cmnuPower.ItemClicked += new ToolStripItemClickedEventHandler(OptionMenu_ItemClicked);
        //
        // tsmiPowerMotor
        //
        this.tsmiPowerMotor.Name = "tsmiPowerMotor";
        this.tsmiPowerMotor.Size = new System.Drawing.Size(146, 22);
        this.tsmiPowerMotor.Tag = "MkW";
        this.tsmiPowerMotor.Text = "Motor Power";
        //
        // tsmiPowerPeak
        //
        this.tsmiPowerPeak.Name = "tsmiPowerPeak";
        this.tsmiPowerPeak.Size = new System.Drawing.Size(146, 22);
        this.tsmiPowerPeak.Tag = "PkW";
        this.tsmiPowerPeak.Text = "Peak Power";
        //
        // tsmiPowerActual
        //
        this.tsmiPowerActual.Name = "tsmiPowerActual";
        this.tsmiPowerActual.Size = new System.Drawing.Size(146, 22);
        this.tsmiPowerActual.Tag = "AkW";
        this.tsmiPowerActual.Text = "Abs. Power";
        //
        // cmnuSound
        //
        this.cmnuSound.Items.AddRange(new ToolStripItem[] { tsmiSoundDba, 
            tsmiSoundDbW, tsmiSound63, tsmiSound125, tsmiSound250, tsmiSound500, tsmiSound1k, tsmiSound2k, tsmiSound4k, tsmiSound8k });
        this.cmnuSound.Name = "cmnuSound";
        this.cmnuSound.Size = new System.Drawing.Size(143, 224);
        this.cmnuSound.ItemClicked += new ToolStripItemClickedEventHandler(OptionMenu_ItemClicked);
        //
        // tsmiSoundDba
        //
        this.tsmiSoundDba.Name = "tsmiSoundDba";
        this.tsmiSoundDba.Size = new System.Drawing.Size(142, 22);
        this.tsmiSoundDba.Tag = "dBA";
        this.tsmiSoundDba.Text = "dB(A) @ 3m";
        //
        // tsmiSoundDbW
        //
        this.tsmiSoundDbW.Name = "tsmiSoundDbW";
        this.tsmiSoundDbW.Size = new System.Drawing.Size(142, 22);
        this.tsmiSoundDbW.Tag = "dBW";
        this.tsmiSoundDbW.Text = "dB(W)";
        //
        // tsmiSound63
        //
        this.tsmiSound63.Name = "tsmiSound63";
        this.tsmiSound63.Size = new System.Drawing.Size(142, 22);
        this.tsmiSound63.Tag = "63";
        this.tsmiSound63.Text = "63 Hz";
        //
        // tsmiSound125
        //
        this.tsmiSound125.Name = "tsmiSound125";
        this.tsmiSound125.Size = new System.Drawing.Size(142, 22);
        this.tsmiSound125.Tag = "125";
        this.tsmiSound125.Text = "125 Hz";
        //
        // tsmiSound250
        //
        this.tsmiSound250.Name = "tsmiSound250";
        this.tsmiSound250.Size = new System.Drawing.Size(142, 22);
        this.tsmiSound250.Tag = "250";
        this.tsmiSound250.Text = "250 Hz";
        //
        // tsmiSound500
        //
        this.tsmiSound500.Name = "tsmiSound500";
        this.tsmiSound500.Size = new System.Drawing.Size(142, 22);
        this.tsmiSound500.Tag = "500";
        this.tsmiSound500.Text = "500 Hz";
        //
        // tsmiSound1k
        //
        this.tsmiSound1k.Name = "tsmiSound1k";
        this.tsmiSound1k.Size = new System.Drawing.Size(142, 22);
        this.tsmiSound1k.Tag = "1k";
        this.tsmiSound1k.Text = "1 kHz";
        //
        // tsmiSound2k
        //
        this.tsmiSound2k.Name = "tsmiSound2k";
        this.tsmiSound2k.Size = new System.Drawing.Size(142, 22);
        this.tsmiSound2k.Tag = "2k";
        this.tsmiSound2k.Text = "2 kHz";
        //
        // tsmiSound4k
        //
        this.tsmiSound4k.Name = "tsmiSound4k";
        this.tsmiSound4k.Size = new System.Drawing.Size(142, 22);
        this.tsmiSound4k.Tag = "4k";
        this.tsmiSound4k.Text = "4 kHz";
        //
        // tsmiSound8k
        //
        this.tsmiSound8k.Name = "tsmiSound8k";
        this.tsmiSound8k.Size = new System.Drawing.Size(142, 22);
        this.tsmiSound8k.Tag = "8k";
        this.tsmiSound8k.Text = "8 kHz";
        //
        // cmnuRelative
        //
        this.cmnuRelative.Items.AddRange(new ToolStripItem[] { tsmiRelativeEfficiency, tsmiRelativeStatic, 
            tsmiRelativePressure, this.overallEfficiencyToolStripMenuItem });
        this.cmnuRelative.Name = "cmnuRelative";
        this.cmnuRelative.Size = new System.Drawing.Size(217, 92);
        this.cmnuRelative.ItemClicked += new ToolStripItemClickedEventHandler(OptionMenu_ItemClicked);
        //
        // tsmiRelativeEfficiency
        //
        this.tsmiRelativeEfficiency.Name = "tsmiRelativeEfficiency";
        this.tsmiRelativeEfficiency.Size = new System.Drawing.Size(216, 22);
        this.tsmiRelativeEfficiency.Tag = "TEff%";
        this.tsmiRelativeEfficiency.Text = "Total Impeller Efficiency %";
        //
        // tsmiRelativeStatic
        //
        this.tsmiRelativeStatic.Name = "tsmiRelativeStatic";
        this.tsmiRelativeStatic.Size = new System.Drawing.Size(216, 22);
        this.tsmiRelativeStatic.Tag = "SEff%";
        this.tsmiRelativeStatic.Text = "Static Impeller Efficiency %";
        //
        // tsmiRelativePressure
        //
        this.tsmiRelativePressure.Name = "tsmiRelativePressure";
        this.tsmiRelativePressure.Size = new System.Drawing.Size(216, 22);
        this.tsmiRelativePressure.Tag = "Press%";
        this.tsmiRelativePressure.Text = "Pressure %";
        //
        // overallEfficiencyToolStripMenuItem
        // 
        this.overallEfficiencyToolStripMenuItem.Name = "overallEfficiencyToolStripMenuItem";
        this.overallEfficiencyToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
        this.overallEfficiencyToolStripMenuItem.Tag = "OEff%";
        this.overallEfficiencyToolStripMenuItem.Text = "Overall Efficiency %";
        //
        // cmnuCost
        //
        this.cmnuCost.Items.AddRange(new ToolStripItem[] { costToolStripMenuItem, costToolStripMenuItem1, runningToolStripMenuItem });
        this.cmnuCost.Name = "cmnuCost";
        this.cmnuCost.Size = new System.Drawing.Size(139, 70);
        this.cmnuCost.ItemClicked += new ToolStripItemClickedEventHandler(OptionMenu_ItemClicked);
        //
        // costToolStripMenuItem
        //
        this.costToolStripMenuItem.Name = "costToolStripMenuItem";
        this.costToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
        this.costToolStripMenuItem.Tag = "Cost%";
        this.costToolStripMenuItem.Text = "Cost %";
        //
        // costToolStripMenuItem1
        //
        this.costToolStripMenuItem1.Name = "costToolStripMenuItem1";
        this.costToolStripMenuItem1.Size = new System.Drawing.Size(138, 22);
        this.costToolStripMenuItem1.Tag = "Cost$";
        this.costToolStripMenuItem1.Text = "Cost $";
        //
        // runningToolStripMenuItem
        //
        this.runningToolStripMenuItem.Name = "runningToolStripMenuItem";
        this.runningToolStripMenuItem.Size = new System.Drawing.Size(138, 22);
        this.runningToolStripMenuItem.Tag = "Running";
        this.runningToolStripMenuItem.Text = "Running %";
        //
        // cmnuCost
        //
        this.cmnuCompliance.Items.AddRange(new ToolStripItem[] { SFPtoolStripMenuItem1, FMEGtoolStripMenuItem2 });
        this.cmnuCompliance.Name = "cmnuCost";
        this.cmnuCompliance.Size = new System.Drawing.Size(113, 48);
        this.cmnuCompliance.ItemClicked += new ToolStripItemClickedEventHandler(OptionMenu_ItemClicked);
        //
        // SFPtoolStripMenuItem1
        //
        this.SFPtoolStripMenuItem1.Name = "SFPtoolStripMenuItem1";
        this.SFPtoolStripMenuItem1.Size = new System.Drawing.Size(112, 22);
        this.SFPtoolStripMenuItem1.Tag = "SFP";
        this.SFPtoolStripMenuItem1.Text = "SFP";
        //
        // FMEGtoolStripMenuItem2
        //
        this.FMEGtoolStripMenuItem2.Name = "FMEGtoolStripMenuItem2";
        this.FMEGtoolStripMenuItem2.Size = new System.Drawing.Size(112, 22);
        this.FMEGtoolStripMenuItem2.Tag = "FMEG";
        this.FMEGtoolStripMenuItem2.Text = "FMEG";
        //
        // lvwResults
        //
        lvwResults.Activation = System.Windows.Forms.ItemActivation.OneClick;
        lvwResults.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, this.columnHeader3, columnHeader4, this.columnHeader5, this.columnHeader6, this.columnHeader7, this.columnHeader8, this.columnHeader9, this.columnHeader10 });
        lvwResults.Dock = System.Windows.Forms.DockStyle.Fill;
        lvwResults.FullRowSelect = true;
        lvwResults.Location = new System.Drawing.Point(0, 0);
        lvwResults.Name = "lvwResults";
        lvwResults.Size = new System.Drawing.Size(532, 193);
        lvwResults.TabIndex = 0;
        lvwResults.UseCompatibleStateImageBehavior = false;
        lvwResults.View = System.Windows.Forms.View.Details;
        lvwResults.KeyDown += new KeyEventHandler(lvwResults_KeyDown);
        lvwResults.ItemActivate += new EventHandler(lvwResults_ItemActivate);
        lvwResults.ColumnClick += new ColumnClickEventHandler(lvwResults_ColumnClick);
        lvwResults._Deleted += new ResultsListView.DeletedHandler(lvwResults_Deleted);

        //
        // columnHeader1
        //
        columnHeader1.Tag = "";
        columnHeader1.Text = "Product";
        columnHeader1.Width = 100;
        //
        // columnHeader2
        //
        columnHeader2.Tag = "";
        columnHeader2.Text = "Type";
        columnHeader2.Width = 91;
        //
        // columnHeader3
        //
        this.columnHeader3.Tag = "Diameter";
        this.columnHeader3.Text = "Dia.";
        this.columnHeader3.Width = 40;
        //
        // columnHeader4
        //
        columnHeader4.Tag = "Speed";
        columnHeader4.Text = "Spd";
        columnHeader4.Width = 37;
        //
        // columnHeader5
        //
        this.columnHeader5.Tag = "Power";
        this.columnHeader5.Text = "MkW";
        this.columnHeader5.Width = 41;
        //
        // columnHeader6
        //
        this.columnHeader6.Tag = "Voltage";
        this.columnHeader6.Text = "Volt.";
        this.columnHeader6.Width = 37;
        //
        // columnHeader7
        //
        this.columnHeader7.Tag = "Relative Efficiency";
        this.columnHeader7.Text = "TEff%";
        this.columnHeader7.Width = 43;
        //
        // columnHeader8
        //
        this.columnHeader8.Tag = "Sound";
        this.columnHeader8.Text = "dBA";
        this.columnHeader8.Width = 38;
        //
        // columnHeader9
        //
        this.columnHeader9.Tag = "Cost";
        this.columnHeader9.Text = "Cost%";
        this.columnHeader9.Width = 44;
        //
        // columnHeader10
        //
        this.columnHeader10.Tag = "Watts per L/s";
        this.columnHeader10.Text = "W/(L/s)";
        this.columnHeader10.Width = 41;
        //
        // FanResults
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(532, 193);
        this.Controls.Add(this.lvwResults);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = "FanResults";
        this.Text = "Fans Found";
        //
        // events
        //
        this.Load += new EventHandler(FanResults_Load);
        this.ResizeBegin += new EventHandler(FanResults_ResizeBegin);
        this.FormClosing += new FormClosingEventHandler(FanResults_FormClosing);
        this.ResizeEnd += new EventHandler(FanResults_ResizeEnd);
        this.cmnuDiameter.ResumeLayout(false);
        this.cmnuSpeed.ResumeLayout(false);
        this.cmnuPower.ResumeLayout(false);
        this.cmnuSound.ResumeLayout(false);
        this.cmnuRelative.ResumeLayout(false);
        this.cmnuCost.ResumeLayout(false);
        this.cmnuCompliance.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
