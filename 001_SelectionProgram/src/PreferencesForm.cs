/*
 * Shows a preferences dialog for fan selection. It reads the current unit, tolerance, filter,
 * office, electrical supply and update settings from the owning MainForm, and writes them back
 * only when the user saves. Every handler casts Owner to MainForm, so the form must be shown with
 * a MainForm as its owner before Load fires. On Load, each combo's items are filled first and then
 * its stored index is selected. On save, the tolerances are checked, each choice is pushed to the
 * owner, the agent logo is loaded only if its MD5 checksum matches the selected office, and the
 * owner persists everything before the dialog closes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Cryptography;

/// <summary>
/// SetPreferences - Setting all the default values of the fan selection that is sorted in the registery
/// 
/// </summary>

public class PreferencesForm : System.Windows.Forms.Form
{

    //Form overrides Dispose to clean up the component list.
    [System.Diagnostics.DebuggerNonUserCode()]
    protected override void Dispose(bool disposing)
    {
        // With disposing true, the designer components are released first; the finally block makes
        // sure base disposal still runs if that throws.
        if (disposing)
        {
            try
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            // On the finalizer path, no managed components are touched and only the base class
            // cleans up.
            base.Dispose(false);
        }
    }

    //Required by the Windows Form Designer
    private System.ComponentModel.Container components;

    //NOTE: The following procedure is required by the Windows Form Designer
    //It can be modified using the Windows Form Designer.  
    //Do not modify it using the code editor.
    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.cboAirFlow = new System.Windows.Forms.ComboBox();
        this.cboPressure = new System.Windows.Forms.ComboBox();
        this.cboSpeed = new System.Windows.Forms.ComboBox();
        this.cboDiameter = new System.Windows.Forms.ComboBox();
        this.cboAltitude = new System.Windows.Forms.ComboBox();
        this.cboLocalOffice = new System.Windows.Forms.ComboBox();
        this.label54 = new System.Windows.Forms.Label();
        this.cboUpdateFrequency = new System.Windows.Forms.ComboBox();
        this.btnSaveDetails = new System.Windows.Forms.Button();
        this.GBLocalOffice = new System.Windows.Forms.GroupBox();
        this.GBUnitOfMeasure = new System.Windows.Forms.GroupBox();
        this.grpUpdateFrequency = new System.Windows.Forms.GroupBox();
        this.llblCheckUpdates = new System.Windows.Forms.LinkLabel();
        this.btnCancel = new System.Windows.Forms.Button();
        this.GBSelectionDefaults = new System.Windows.Forms.GroupBox();
        this.cbAirStreamRating = new System.Windows.Forms.CheckBox();
        this.label9 = new System.Windows.Forms.Label();
        this.cboElectricSupply = new System.Windows.Forms.ComboBox();
        this.cboSelectionRange = new System.Windows.Forms.ComboBox();
        this.cboBladeMaterial = new System.Windows.Forms.ComboBox();
        this.label10 = new System.Windows.Forms.Label();
        this.lblSelectionRange = new System.Windows.Forms.Label();
        this.cboFilterMode = new System.Windows.Forms.ComboBox();
        this.label8 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.txtToleranceMax = new System.Windows.Forms.TextBox();
        this.txtToleranceMin = new System.Windows.Forms.TextBox();
        this.label7 = new System.Windows.Forms.Label();
        this.btnUserSettings = new System.Windows.Forms.Button();
        this.btnContractors = new System.Windows.Forms.Button();
        this.btnAbout = new System.Windows.Forms.Button();
        this.grpPersonalise = new System.Windows.Forms.GroupBox();
        this.txtDefaultConsultant = new System.Windows.Forms.TextBox();
        this.label12 = new System.Windows.Forms.Label();
        this.txtDefaultContractor = new System.Windows.Forms.TextBox();
        this.label11 = new System.Windows.Forms.Label();
        this.panel1 = new System.Windows.Forms.Panel();
        this.lblUpdate = new System.Windows.Forms.Label();
        this.panel2 = new System.Windows.Forms.Panel();
        this.GBLocalOffice.SuspendLayout();
        this.GBUnitOfMeasure.SuspendLayout();
        this.grpUpdateFrequency.SuspendLayout();
        this.GBSelectionDefaults.SuspendLayout();
        this.grpPersonalise.SuspendLayout();
        this.panel1.SuspendLayout();
        this.panel2.SuspendLayout();
        this.SuspendLayout();
        //
        //label1
        //
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(14, 26);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(47, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Air Flow:";
        //
        //label2
        //
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(14, 81);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(41, 13);
        this.label2.TabIndex = 1;
        this.label2.Text = "Speed:";
        //
        //label3
        //
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(14, 53);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(51, 13);
        this.label3.TabIndex = 2;
        this.label3.Text = "Pressure:";
        //
        //label4
        //
        this.label4.AutoSize = true;
        this.label4.Location = new System.Drawing.Point(251, 26);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(51, 13);
        this.label4.TabIndex = 3;
        this.label4.Text = "Fan Size:";
        //
        //label5
        //
        this.label5.AutoSize = true;
        this.label5.Location = new System.Drawing.Point(210, 56);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(92, 13);
        this.label5.TabIndex = 4;
        this.label5.Text = "Altitude/Distance:";
        //
        //cboAirFlow
        //
        this.cboAirFlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboAirFlow.FormattingEnabled = true;
        this.cboAirFlow.Location = new System.Drawing.Point(83, 23);
        this.cboAirFlow.Name = "cboAirFlow";
        this.cboAirFlow.Size = new System.Drawing.Size(98, 21);
        this.cboAirFlow.TabIndex = 5;
        //
        //cboPressure
        //
        this.cboPressure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboPressure.FormattingEnabled = true;
        this.cboPressure.Location = new System.Drawing.Point(83, 50);
        this.cboPressure.Name = "cboPressure";
        this.cboPressure.Size = new System.Drawing.Size(98, 21);
        this.cboPressure.TabIndex = 6;
        //
        //cboSpeed
        //
        this.cboSpeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboSpeed.FormattingEnabled = true;
        this.cboSpeed.Location = new System.Drawing.Point(83, 78);
        this.cboSpeed.Name = "cboSpeed";
        this.cboSpeed.Size = new System.Drawing.Size(98, 21);
        this.cboSpeed.TabIndex = 7;
        //
        //cboDiameter
        //
        this.cboDiameter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboDiameter.FormattingEnabled = true;
        this.cboDiameter.Location = new System.Drawing.Point(314, 23);
        this.cboDiameter.Name = "cboDiameter";
        this.cboDiameter.Size = new System.Drawing.Size(98, 21);
        this.cboDiameter.TabIndex = 8;
        //
        //cboAltitude
        //
        this.cboAltitude.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboAltitude.FormattingEnabled = true;
        this.cboAltitude.Location = new System.Drawing.Point(314, 53);
        this.cboAltitude.Name = "cboAltitude";
        this.cboAltitude.Size = new System.Drawing.Size(98, 21);
        this.cboAltitude.TabIndex = 9;
        //
        //cboLocalOffice
        //
        this.cboLocalOffice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboLocalOffice.FormattingEnabled = true;
        this.cboLocalOffice.Location = new System.Drawing.Point(6, 19);
        this.cboLocalOffice.Name = "cboLocalOffice";
        this.cboLocalOffice.Size = new System.Drawing.Size(420, 21);
        this.cboLocalOffice.TabIndex = 11;
        //
        //label54
        //
        this.label54.AutoSize = true;
        this.label54.Location = new System.Drawing.Point(195, 25);
        this.label54.Name = "label54";
        this.label54.Size = new System.Drawing.Size(27, 13);
        this.label54.TabIndex = 32;
        this.label54.Text = "% to";
        //
        //cboUpdateFrequency
        //
        this.cboUpdateFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboUpdateFrequency.FormattingEnabled = true;
        this.cboUpdateFrequency.Location = new System.Drawing.Point(147, 19);
        this.cboUpdateFrequency.Name = "cboUpdateFrequency";
        this.cboUpdateFrequency.Size = new System.Drawing.Size(140, 21);
        this.cboUpdateFrequency.TabIndex = 34;
        //
        //btnSaveDetails
        //
        this.btnSaveDetails.Location = new System.Drawing.Point(112, 10);
        this.btnSaveDetails.Name = "btnSaveDetails";
        this.btnSaveDetails.Size = new System.Drawing.Size(110, 29);
        this.btnSaveDetails.TabIndex = 35;
        this.btnSaveDetails.Text = "&Save Details";
        this.btnSaveDetails.UseVisualStyleBackColor = true;
        this.btnSaveDetails.Click += new System.EventHandler(this.btnSaveDetails_Click);
        //
        //GBLocalOffice
        //
        this.GBLocalOffice.Controls.Add(this.cboLocalOffice);
        this.GBLocalOffice.Dock = System.Windows.Forms.DockStyle.Top;
        this.GBLocalOffice.Location = new System.Drawing.Point(10, 10);
        this.GBLocalOffice.Name = "GBLocalOffice";
        this.GBLocalOffice.Size = new System.Drawing.Size(436, 53);
        this.GBLocalOffice.TabIndex = 36;
        this.GBLocalOffice.TabStop = false;
        this.GBLocalOffice.Text = "Your Local Office";
        //
        //GBUnitOfMeasure
        //
        this.GBUnitOfMeasure.Controls.Add(this.cboAirFlow);
        this.GBUnitOfMeasure.Controls.Add(this.label1);
        this.GBUnitOfMeasure.Controls.Add(this.cboPressure);
        this.GBUnitOfMeasure.Controls.Add(this.label3);
        this.GBUnitOfMeasure.Controls.Add(this.cboSpeed);
        this.GBUnitOfMeasure.Controls.Add(this.label2);
        this.GBUnitOfMeasure.Controls.Add(this.cboDiameter);
        this.GBUnitOfMeasure.Controls.Add(this.label4);
        this.GBUnitOfMeasure.Controls.Add(this.cboAltitude);
        this.GBUnitOfMeasure.Controls.Add(this.label5);
        this.GBUnitOfMeasure.Dock = System.Windows.Forms.DockStyle.Top;
        this.GBUnitOfMeasure.Location = new System.Drawing.Point(10, 141);
        this.GBUnitOfMeasure.Name = "GBUnitOfMeasure";
        this.GBUnitOfMeasure.Size = new System.Drawing.Size(436, 110);
        this.GBUnitOfMeasure.TabIndex = 37;
        this.GBUnitOfMeasure.TabStop = false;
        this.GBUnitOfMeasure.Text = "Units Of Measure";
        //
        //grpUpdateFrequency
        //
        this.grpUpdateFrequency.Controls.Add(this.llblCheckUpdates);
        this.grpUpdateFrequency.Controls.Add(this.cboUpdateFrequency);
        this.grpUpdateFrequency.Dock = System.Windows.Forms.DockStyle.Top;
        this.grpUpdateFrequency.Location = new System.Drawing.Point(10, 423);
        this.grpUpdateFrequency.MaximumSize = new System.Drawing.Size(300, 200);
        this.grpUpdateFrequency.Name = "grpUpdateFrequency";
        this.grpUpdateFrequency.Size = new System.Drawing.Size(300, 53);
        this.grpUpdateFrequency.TabIndex = 38;
        this.grpUpdateFrequency.TabStop = false;
        this.grpUpdateFrequency.Text = "Update Frequency";
        //
        //llblCheckUpdates
        //
        this.llblCheckUpdates.AutoSize = true;
        this.llblCheckUpdates.Location = new System.Drawing.Point(43, 22);
        this.llblCheckUpdates.Name = "llblCheckUpdates";
        this.llblCheckUpdates.Size = new System.Drawing.Size(97, 13);
        this.llblCheckUpdates.TabIndex = 2;
        this.llblCheckUpdates.TabStop = true;
        this.llblCheckUpdates.Text = "Check for updates:";
        this.llblCheckUpdates.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CheckForUpdates_Click);
        //
        //btnCancel
        //
        this.btnCancel.Location = new System.Drawing.Point(228, 10);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(110, 29);
        this.btnCancel.TabIndex = 39;
        this.btnCancel.Text = "&Close";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        //
        //GBSelectionDefaults
        //
        this.GBSelectionDefaults.Controls.Add(this.cbAirStreamRating);
        this.GBSelectionDefaults.Controls.Add(this.label9);
        this.GBSelectionDefaults.Controls.Add(this.cboElectricSupply);
        this.GBSelectionDefaults.Controls.Add(this.cboSelectionRange);
        this.GBSelectionDefaults.Controls.Add(this.cboBladeMaterial);
        this.GBSelectionDefaults.Controls.Add(this.label10);
        this.GBSelectionDefaults.Controls.Add(this.lblSelectionRange);
        this.GBSelectionDefaults.Controls.Add(this.cboFilterMode);
        this.GBSelectionDefaults.Controls.Add(this.label8);
        this.GBSelectionDefaults.Controls.Add(this.label6);
        this.GBSelectionDefaults.Controls.Add(this.txtToleranceMax);
        this.GBSelectionDefaults.Controls.Add(this.txtToleranceMin);
        this.GBSelectionDefaults.Controls.Add(this.label7);
        this.GBSelectionDefaults.Controls.Add(this.label54);
        this.GBSelectionDefaults.Dock = System.Windows.Forms.DockStyle.Top;
        this.GBSelectionDefaults.Location = new System.Drawing.Point(10, 251);
        this.GBSelectionDefaults.Margin = new System.Windows.Forms.Padding(3, 3, 30, 3);
        this.GBSelectionDefaults.MaximumSize = new System.Drawing.Size(300, 500);
        this.GBSelectionDefaults.Name = "GBSelectionDefaults";
        this.GBSelectionDefaults.Size = new System.Drawing.Size(300, 172);
        this.GBSelectionDefaults.TabIndex = 40;
        this.GBSelectionDefaults.TabStop = false;
        this.GBSelectionDefaults.Text = "Fan Selection Defaults";
        //
        //cbAirStreamRating
        //
        this.cbAirStreamRating.AutoSize = true;
        this.cbAirStreamRating.Location = new System.Drawing.Point(46, 149);
        this.cbAirStreamRating.Name = "cbAirStreamRating";
        this.cbAirStreamRating.Size = new System.Drawing.Size(234, 17);
        this.cbAirStreamRating.TabIndex = 92;
        this.cbAirStreamRating.Text = "Use motor Air Stream rating (when available)";
        this.cbAirStreamRating.UseVisualStyleBackColor = true;
        //
        //label9
        //
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(13, 129);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(88, 13);
        this.label9.TabIndex = 91;
        this.label9.Text = "Electrical Supply:";
        //
        //cboElectricSupply
        //
        this.cboElectricSupply.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboElectricSupply.FormattingEnabled = true;
        this.cboElectricSupply.Location = new System.Drawing.Point(105, 125);
        this.cboElectricSupply.Name = "cboElectricSupply";
        this.cboElectricSupply.Size = new System.Drawing.Size(183, 21);
        this.cboElectricSupply.TabIndex = 90;
        //
        //cboSelectionRange
        //
        this.cboSelectionRange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboSelectionRange.FormattingEnabled = true;
        this.cboSelectionRange.Items.AddRange(new object[] {
            "HVAC only",
            "OEM"});
        this.cboSelectionRange.Location = new System.Drawing.Point(148, 73);
        this.cboSelectionRange.Name = "cboSelectionRange";
        this.cboSelectionRange.Size = new System.Drawing.Size(140, 21);
        this.cboSelectionRange.TabIndex = 69;
        //
        //cboBladeMaterial
        //
        this.cboBladeMaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboBladeMaterial.FormattingEnabled = true;
        this.cboBladeMaterial.Items.AddRange(new object[] {
            "GRP first, then Aluminum",
            "Aluminium only"});
        this.cboBladeMaterial.Location = new System.Drawing.Point(148, 99);
        this.cboBladeMaterial.Name = "cboBladeMaterial";
        this.cboBladeMaterial.Size = new System.Drawing.Size(140, 21);
        this.cboBladeMaterial.TabIndex = 89;
        //
        //label10
        //
        this.label10.AutoSize = true;
        this.label10.Location = new System.Drawing.Point(17, 102);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(125, 13);
        this.label10.TabIndex = 88;
        this.label10.Text = "Adj. Pitch Blade Material:";
        //
        //lblSelectionRange
        //
        this.lblSelectionRange.AutoSize = true;
        this.lblSelectionRange.Location = new System.Drawing.Point(53, 76);
        this.lblSelectionRange.Name = "lblSelectionRange";
        this.lblSelectionRange.Size = new System.Drawing.Size(89, 13);
        this.lblSelectionRange.TabIndex = 86;
        this.lblSelectionRange.Text = "Selection Range:";
        //
        //cboFilterMode
        //
        this.cboFilterMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cboFilterMode.FormattingEnabled = true;
        this.cboFilterMode.Items.AddRange(new object[] {
            "All valid selections",
            "All safe selections",
            "Only ideal selections"});
        this.cboFilterMode.Location = new System.Drawing.Point(148, 48);
        this.cboFilterMode.Name = "cboFilterMode";
        this.cboFilterMode.Size = new System.Drawing.Size(140, 21);
        this.cboFilterMode.TabIndex = 85;
        //
        //label8
        //
        this.label8.AutoSize = true;
        this.label8.Location = new System.Drawing.Point(80, 52);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(62, 13);
        this.label8.TabIndex = 36;
        this.label8.Text = "Filter Mode:";
        //
        //label6
        //
        this.label6.AutoSize = true;
        this.label6.Location = new System.Drawing.Point(274, 25);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(15, 13);
        this.label6.TabIndex = 35;
        this.label6.Text = "%";
        //
        //txtToleranceMax
        //
        this.txtToleranceMax.Location = new System.Drawing.Point(228, 22);
        this.txtToleranceMax.Name = "txtToleranceMax";
        this.txtToleranceMax.Size = new System.Drawing.Size(40, 20);
        this.txtToleranceMax.TabIndex = 34;
        this.txtToleranceMax.Text = "120";
        //
        //txtToleranceMin
        //
        this.txtToleranceMin.Location = new System.Drawing.Point(148, 22);
        this.txtToleranceMin.Name = "txtToleranceMin";
        this.txtToleranceMin.Size = new System.Drawing.Size(41, 20);
        this.txtToleranceMin.TabIndex = 33;
        this.txtToleranceMin.Text = "100";
        //
        //label7
        //
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(12, 25);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(130, 13);
        this.label7.TabIndex = 32;
        this.label7.Text = "Selection Duty Tolerance:";
        //
        //btnUserSettings
        //
        this.btnUserSettings.Location = new System.Drawing.Point(324, 264);
        this.btnUserSettings.Name = "btnUserSettings";
        this.btnUserSettings.Size = new System.Drawing.Size(111, 29);
        this.btnUserSettings.TabIndex = 41;
        this.btnUserSettings.Text = "&User Settings";
        this.btnUserSettings.UseVisualStyleBackColor = true;
        this.btnUserSettings.Click += new System.EventHandler(this.btnUserSettings_Click);
        //
        //btnContractors
        //
        this.btnContractors.Location = new System.Drawing.Point(325, 299);
        this.btnContractors.Name = "btnContractors";
        this.btnContractors.Size = new System.Drawing.Size(111, 29);
        this.btnContractors.TabIndex = 42;
        this.btnContractors.Text = "&Edit Contractors";
        this.btnContractors.UseVisualStyleBackColor = true;
        this.btnContractors.Visible = false;
        this.btnContractors.Click += new System.EventHandler(this.btnContractors_Click);
        //
        //btnAbout
        //
        this.btnAbout.Location = new System.Drawing.Point(324, 353);
        this.btnAbout.Name = "btnAbout";
        this.btnAbout.Size = new System.Drawing.Size(111, 29);
        this.btnAbout.TabIndex = 44;
        this.btnAbout.Text = "&About";
        this.btnAbout.UseVisualStyleBackColor = true;
        this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
        //
        //grpPersonalise
        //
        this.grpPersonalise.Controls.Add(this.txtDefaultConsultant);
        this.grpPersonalise.Controls.Add(this.label12);
        this.grpPersonalise.Controls.Add(this.txtDefaultContractor);
        this.grpPersonalise.Controls.Add(this.label11);
        this.grpPersonalise.Dock = System.Windows.Forms.DockStyle.Top;
        this.grpPersonalise.Location = new System.Drawing.Point(10, 63);
        this.grpPersonalise.Name = "grpPersonalise";
        this.grpPersonalise.Size = new System.Drawing.Size(436, 78);
        this.grpPersonalise.TabIndex = 45;
        this.grpPersonalise.TabStop = false;
        this.grpPersonalise.Text = "Personalise";
        //
        //txtDefaultConsultant
        //
        this.txtDefaultConsultant.Location = new System.Drawing.Point(150, 48);
        this.txtDefaultConsultant.MaxLength = 80;
        this.txtDefaultConsultant.Name = "txtDefaultConsultant";
        this.txtDefaultConsultant.Size = new System.Drawing.Size(263, 20);
        this.txtDefaultConsultant.TabIndex = 3;
        //
        //label12
        //
        this.label12.AutoSize = true;
        this.label12.Location = new System.Drawing.Point(13, 51);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(128, 13);
        this.label12.TabIndex = 2;
        this.label12.Text = "Default Consultant Name:";
        //
        //txtDefaultContractor
        //
        this.txtDefaultContractor.Location = new System.Drawing.Point(150, 23);
        this.txtDefaultContractor.MaxLength = 80;
        this.txtDefaultContractor.Name = "txtDefaultContractor";
        this.txtDefaultContractor.Size = new System.Drawing.Size(263, 20);
        this.txtDefaultContractor.TabIndex = 1;
        //
        //label11
        //
        this.label11.AutoSize = true;
        this.label11.Location = new System.Drawing.Point(13, 26);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(127, 13);
        this.label11.TabIndex = 0;
        this.label11.Text = "Default Contractor Name:";
        //
        //panel1
        //
        this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(192)), ((int)(192)), ((int)(255)));
        this.panel1.Controls.Add(this.lblUpdate);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel1.Location = new System.Drawing.Point(10, 476);
        this.panel1.Margin = new System.Windows.Forms.Padding(10);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(436, 32);
        this.panel1.TabIndex = 46;
        //
        //lblUpdate
        //
        this.lblUpdate.Location = new System.Drawing.Point(14, 9);
        this.lblUpdate.Name = "lblUpdate";
        this.lblUpdate.Size = new System.Drawing.Size(393, 15);
        this.lblUpdate.TabIndex = 1;
        this.lblUpdate.Text = "You are running Version 5.## - last update checked: Unknown";
        this.lblUpdate.TextAlign = System.Drawing.ContentAlignment.TopCenter;
        //
        //panel2
        //
        this.panel2.Controls.Add(this.btnCancel);
        this.panel2.Controls.Add(this.btnSaveDetails);
        this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel2.Location = new System.Drawing.Point(10, 508);
        this.panel2.Margin = new System.Windows.Forms.Padding(10);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(436, 48);
        this.panel2.TabIndex = 47;
        //
        //SetPreferences
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.ClientSize = new System.Drawing.Size(456, 568);
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel1);
        this.Controls.Add(this.btnAbout);
        this.Controls.Add(this.grpUpdateFrequency);
        this.Controls.Add(this.btnContractors);
        this.Controls.Add(this.btnUserSettings);
        this.Controls.Add(this.GBSelectionDefaults);
        this.Controls.Add(this.GBUnitOfMeasure);
        this.Controls.Add(this.grpPersonalise);
        this.Controls.Add(this.GBLocalOffice);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "SetPreferences";
        this.Padding = new System.Windows.Forms.Padding(10);
        this.ShowIcon = false;
        this.Text = "Set Preferences";
        this.Load += new System.EventHandler(this.SetPreferences_Load);
        this.GBLocalOffice.ResumeLayout(false);
        this.GBUnitOfMeasure.ResumeLayout(false);
        this.GBUnitOfMeasure.PerformLayout();
        this.grpUpdateFrequency.ResumeLayout(false);
        this.grpUpdateFrequency.PerformLayout();
        this.GBSelectionDefaults.ResumeLayout(false);
        this.GBSelectionDefaults.PerformLayout();
        this.grpPersonalise.ResumeLayout(false);
        this.grpPersonalise.PerformLayout();
        this.panel1.ResumeLayout(false);
        this.panel2.ResumeLayout(false);
        this.ResumeLayout(false);
    }
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.ComboBox cboAirFlow;
    private System.Windows.Forms.ComboBox cboPressure;
    private System.Windows.Forms.ComboBox cboSpeed;
    private System.Windows.Forms.ComboBox cboDiameter;
    private System.Windows.Forms.ComboBox cboAltitude;
    private System.Windows.Forms.ComboBox cboLocalOffice;
    private System.Windows.Forms.Label label54;
    private System.Windows.Forms.ComboBox cboUpdateFrequency;
    private System.Windows.Forms.Button btnSaveDetails;
    private System.Windows.Forms.GroupBox GBLocalOffice;
    private System.Windows.Forms.GroupBox GBUnitOfMeasure;
    private System.Windows.Forms.GroupBox grpUpdateFrequency;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.GroupBox GBSelectionDefaults;
    private System.Windows.Forms.Button btnUserSettings;
    /// <summary>
    /// These tolerance boxes hold percentages; their designer defaults of 100 and 120 remain unless
    /// Load finds a positive stored value.
    /// </summary>
    private System.Windows.Forms.TextBox txtToleranceMax;
    private System.Windows.Forms.TextBox txtToleranceMin;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Button btnContractors;
    private System.Windows.Forms.Button btnAbout;
    private System.Windows.Forms.LinkLabel llblCheckUpdates;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.ComboBox cboFilterMode;
    private System.Windows.Forms.Label lblSelectionRange;
    private System.Windows.Forms.ComboBox cboSelectionRange;
    private System.Windows.Forms.ComboBox cboElectricSupply;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.ComboBox cboBladeMaterial;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.GroupBox grpPersonalise;
    private System.Windows.Forms.TextBox txtDefaultConsultant;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.TextBox txtDefaultContractor;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lblUpdate;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.CheckBox cbAirStreamRating;

    #region Code
    /// <summary>
    /// Only builds the controls; no settings are read until Load, which needs Owner to be set.
    /// </summary>
    public PreferencesForm()
        : base()
    {
        //This call is required by the Windows Form Designer.
        InitializeComponent();
    }

    private void SetPreferences_Load(System.Object sender, System.EventArgs e)
    {
        MainForm owner = null;
        ElectricSupply[] supplies = null;
        int iterator;
        int profile;
        int showContractors;
        // Get Owner Form
        owner = ((MainForm)(this.Owner));

        // Add Combo items and Set Initial values from registry
        cboAirFlow.Items.AddRange(UnitConverter.FlowUnits);
        // Items must be added before SelectedIndex is set, because an index beyond Items.Count
        // throws ArgumentOutOfRangeException; the same order applies to every combo below.
        cboAirFlow.SelectedIndex = owner.GetUnitSetting("Airflow");

        this.cboPressure.Items.AddRange(UnitConverter.PressureUnits);
        this.cboPressure.SelectedIndex = owner.GetUnitSetting("Pressure");

        this.cboSpeed.Items.AddRange(UnitConverter.SpeedUnits);
        this.cboSpeed.SelectedIndex = owner.GetUnitSetting("Speed");

        this.cboDiameter.Items.AddRange(UnitConverter.ShortLengthUnits);
        this.cboDiameter.SelectedIndex = owner.GetUnitSetting("Diameter");

        this.cboAltitude.Items.AddRange(UnitConverter.LengthUnits);
        this.cboAltitude.SelectedIndex = owner.GetUnitSetting("Altitude");


        // The options are copied in order, so the stored swUpdateFrequency index points at the
        // same option it was saved from.
        for (iterator = 0; iterator <= MainForm.FrequencyOptions.Length - 1; iterator++)
        {
            this.cboUpdateFrequency.Items.Add(MainForm.FrequencyOptions[iterator]);
        }

        this.cboUpdateFrequency.SelectedIndex = owner.swUpdateFrequency;

        int maxTolerance = owner.GetUnitSetting("MaxTolerance");
        // A stored value of zero or less counts as unset and keeps the designer text; for example,
        // a stored 0 leaves the maximum at "120".
        if (maxTolerance > 0)
        {
            this.txtToleranceMax.Text = maxTolerance.ToString();
        }
        int minTolerance = owner.GetUnitSetting("MinTolerance");
        if (minTolerance > 0)
        {
            this.txtToleranceMin.Text = minTolerance.ToString();
        }
       
        // The selection range and air stream controls are shown only for the alternate brand.
        this.lblSelectionRange.Visible = owner.IsAlternateBrand();
        this.cboSelectionRange.Visible = owner.IsAlternateBrand();
        this.cbAirStreamRating.Visible = owner.IsAlternateBrand();

        byte visible;
        // The personalise group, with its default contractor and consultant names, is shown only
        // when no database is in use.
        if (!owner.useDatabase)
        {
            visible = 1;
        }
        else
        {
            visible = 0;
        }
        this.grpPersonalise.Visible = visible != 0 ? true : false;
        this.txtDefaultContractor.Text = owner.defaultContractor;
        this.txtDefaultConsultant.Text = owner.defaultConsultant;
        this.cboFilterMode.SelectedIndex = owner.GetUnitSetting("FilterMode");
        int motorStreamRating = owner.GetUnitSetting("MotorStreamRating");
        // The save handler stores this flag as 1 or 0; here it is turned back into a check state
        // through its string form.
        this.cbAirStreamRating.Checked = NumberUtilities.ParseBool(motorStreamRating.ToString());

        // In read-only mode the first item, "HVAC only", is selected before "OEM" is removed, so
        // index 0 stays valid and only one choice remains.
        if (owner.isReadOnly)
        {
            this.cboSelectionRange.SelectedIndex = 0;
            this.cboSelectionRange.Items.Remove("OEM");
        }
        else
        {
            this.cboSelectionRange.SelectedIndex = owner.GetUnitSetting("SelectionRange");
        }

        this.cboBladeMaterial.SelectedIndex = owner.GetUnitSetting("BladeMaterial");

        // Fills the office list; this has to come before the width loop below, which measures
        // these same items.
        OnSelectionChanged(owner.GetProjectData().Offices);

        this.cboUpdateFrequency.SelectedIndex = owner.swUpdateFrequency;

        if (owner.salesUserLevel > 1)
        {
            showContractors = 1;
        }
        else
        {
            showContractors = 0;
        }

        this.btnContractors.Visible = showContractors != 0 ? true : false;
        this.btnUserSettings.Visible = owner.useDatabase;
        this.btnContractors.Visible = owner.useDatabase;

        // Update the version information
        FillUpdateInformation();

        // Change width of combobox dropdown to the width of the longest item
        string maxString = string.Empty;
        // Finds the longest office text by character count, then measures it in the combo's font
        // so the dropdown list is wide enough; the closed box keeps its designer width.
        for (iterator = 0; iterator <= this.cboLocalOffice.Items.Count - 1; iterator++)
        {
            if (maxString.Length < this.cboLocalOffice.Items[iterator].ToString().Length)
            {
                maxString = this.cboLocalOffice.Items[iterator].ToString();
            }
        }

        Size size = TextRenderer.MeasureText(maxString, this.cboLocalOffice.Font);
        this.cboLocalOffice.DropDownWidth = size.Width;
        // End Change width of combobox dropdown to the width of the longest item

        supplies = owner.GetProjectData().GetElectricSupplies(0, 0);
        // Every supply gets the detailed format before it is added, so the list shows that text.
        Array.ForEach(supplies, new Action<ElectricSupply>(ElectricSupply.ApplyDetailedFormat));
        this.cboElectricSupply.Items.AddRange(supplies);
        profile = owner.GetUnitSetting("Phase");
        int frequency = owner.GetUnitSetting("Frequency");
        int v = owner.GetUnitSetting("Voltage");
        // The default selection is the first supply that IsAnySupply accepts; if none does,
        // FindIndex returns -1 and nothing is selected.
        this.cboElectricSupply.SelectedIndex = Array.FindIndex(supplies, new Predicate<ElectricSupply>(ElectricSupply.IsAnySupply));


        // An exact match on phases, frequency and voltage replaces the default; the loop has no
        // break, so if several supplies match, the last one is selected.
        for (iterator = 0; iterator <= supplies.Length - 1; iterator++)
        {
            if (supplies[iterator].Phases == profile & supplies[iterator].Frequency == frequency & supplies[iterator].Voltage == v)
            {
                this.cboElectricSupply.SelectedIndex = iterator;
            }
        }
    }

    /// <summary>
    /// Rebuilds the office list from the given ArrayList in its original order, then reselects the
    /// project's current office by object.
    /// </summary>
    private void OnSelectionChanged(ArrayList offices)
    {
        int i;
        MainForm owner = null;
        owner = ((MainForm)(this.Owner));

        this.cboLocalOffice.Items.Clear();
        for (i = 0; i <= offices.Count - 1; i++)
        {
            this.cboLocalOffice.Items.Add(offices[i]);
        }

        this.cboLocalOffice.SelectedItem = owner.GetProjectData().SelectedOffice;
    }

    /// <summary>
    /// The label text uses a fixed major version of 5 with the data's minor and revision numbers;
    /// for example, minor 3 and revision 12 gives "Version 5.3.12". The date is written
    /// day/month/four-digit year, with "/" replaced by the culture's date separator.
    /// </summary>
    private void FillUpdateInformation()
    {
        AncillaryCatalog datObj = null;
        MainForm owner = null;
        owner = ((MainForm)(this.Owner));

        datObj = owner.GetProjectData();

        var version = datObj.DataLastUpdate;
        this.lblUpdate.Text = "You are running Version 5." + (datObj.DataVersionMinor).ToString()
              + "." + (datObj.DataVersionRevision).ToString() + " - last update checked: "
              + version.ToString("dd/MM/yyyy");
    }

    /// <summary>
    /// Nothing reaches the owner unless both tolerance checks pass; on a failed check the dialog
    /// stays open with the user's edits intact.
    /// </summary>
    private void btnSaveDetails_Click(System.Object sender, System.EventArgs e)
    {
        MainForm owner = null;
        string specialLogoPath;
        ElectricSupply supply = null;
        specialLogoPath = null;

        int test;
        // Both boxes must parse as integers; the parsed value in test is thrown away. Text such as
        // "12.5" or an empty box fails this check.
        if (!int.TryParse(txtToleranceMin.Text, out test) || !int.TryParse(txtToleranceMax.Text, out test))
        {
            MessageBox.Show("The tolerance should only contain numeric values.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        else if (Int32.Parse(txtToleranceMax.Text) < Int32.Parse(txtToleranceMin.Text))
        {
            MessageBox.Show("The maximum tolerance cannot be less than minimum tolerance.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }else
        {
            owner = ((MainForm)(this.Owner));

            // Unit choices are stored as list indexes, so Load must fill each list in the same
            // order for an index to map back to the same unit.
            owner.SetUnitSetting("Airflow", this.cboAirFlow.SelectedIndex);
            owner.SetUnitSetting("Pressure", this.cboPressure.SelectedIndex);
            owner.SetUnitSetting("Speed", this.cboSpeed.SelectedIndex);
            owner.SetUnitSetting("Diameter", this.cboDiameter.SelectedIndex);
            owner.SetUnitSetting("Altitude", this.cboAltitude.SelectedIndex);
            owner.SetUnitSetting("MinTolerance", Convert.ToInt32(this.txtToleranceMin.Text));
            owner.SetUnitSetting("MaxTolerance", Convert.ToInt32(this.txtToleranceMax.Text));
            owner.SetUnitSetting("FilterMode", this.cboFilterMode.SelectedIndex);
            // In read-only mode "OEM" has been removed, so the only index that can be saved here
            // is 0.
            owner.SetUnitSetting("SelectionRange", this.cboSelectionRange.SelectedIndex);
            owner.SetUnitSetting("BladeMaterial", this.cboBladeMaterial.SelectedIndex);
            // Update frequency is held in a field on the owner rather than through SetUnitSetting.
            owner.swUpdateFrequency = this.cboUpdateFrequency.SelectedIndex;

            // When no supply is selected, the cast gives null and the stored phase, frequency and
            // voltage keep their previous values.
            supply = this.cboElectricSupply.SelectedItem as ElectricSupply;

            if (supply != null)
            {
                owner.SetUnitSetting("Phase", supply.Phases);
                owner.SetUnitSetting("Frequency", supply.Frequency);
                owner.SetUnitSetting("Voltage", supply.Voltage);
            }

            // The check state is written as 1 or 0 so that Load can read it back through
            // GetUnitSetting.
            int motorStreamRating;
            if (this.cbAirStreamRating.Checked)
            {
                motorStreamRating = 1;
            }
            else
            {
                motorStreamRating = 0;
            }
            //Store the motor stream rating
            owner.SetUnitSetting("MotorStreamRating", motorStreamRating);


            owner.defaultContractor = this.txtDefaultContractor.Text;
            owner.defaultConsultant = this.txtDefaultConsultant.Text;

            // The new office is stored before the logo path is built, so the path uses the office
            // chosen here rather than the previous one. With no office chosen, the previous one is kept.
            AddressLabel office = this.cboLocalOffice.SelectedItem as AddressLabel;
            if (office != null)
            {
                owner.GetProjectData().SelectedOffice = office;
            }

            // The logo path is built only when an office exists; otherwise it stays null,
            // File.Exists returns false for null, and the logo is cleared.
            if (owner.GetProjectData().SelectedOffice != null)
            {
                specialLogoPath = (owner.GetAppDirectory() + "\\Resources\\") + owner.GetProjectData().SelectedOffice.SpecialLogoFile;
            }

            if (System.IO.File.Exists(specialLogoPath))
            {
                // we need to do a checksum to ensure the logo hasn't changed
                string md5hex;
                // The using block closes the stream once the file is hashed, before Image.FromFile
                // opens the same file again.
                using (System.IO.FileStream fs = System.IO.File.OpenRead(specialLogoPath))
                {
                    MD5CryptoServiceProvider md5csp = new MD5CryptoServiceProvider();

                    byte[] md5byte = md5csp.ComputeHash(fs);

                    // BitConverter.ToString writes uppercase hex pairs joined by hyphens, for
                    // example bytes 0x0A and 0xFF become "0A-FF"; the stored checksum must use
                    // that same form to match.
                    md5hex = BitConverter.ToString(md5byte);
                }

                // A matching hash loads the logo. A mismatch or a missing file sets AgentLogo to
                // null, so a changed file gives no logo instead of the altered image.
                if (md5hex == owner.GetProjectData().SelectedOffice.SpecialLogoChecksum)
                {
                    // we're in the clear! store it
                    owner.GetProjectData().AgentLogo = Image.FromFile(specialLogoPath);
                }
                else
                {
                    owner.GetProjectData().AgentLogo = null;
                }
            }
            else
            {
                owner.GetProjectData().AgentLogo = null;
            }

            // The owner's values are all updated before this call persists them, and the dialog
            // closes only after saving.
            owner.SaveRegistrySettings();

            this.Close();
        }
    }

    /// <summary>
    /// Closes without writing anything; choices are pushed to the owner only by the save handler,
    /// so edits here are dropped.
    /// </summary>
    private void btnCancel_Click(System.Object sender, System.EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Sales user level 2 opens the user editing form; any other level opens the password change
    /// form in "ChangePWD" mode. Both forms run modally with the owner as their session.
    /// </summary>
    private void btnUserSettings_Click(System.Object sender, System.EventArgs e)
    {
        MainForm fanprefOwner = null;
        UserDetailsForm passwordForm = null;
        passwordForm = null;


        // Get owner
        fanprefOwner = ((MainForm)(this.Owner));

        // The else-if test is the opposite of this one, so exactly one of the two forms opens.
        if (fanprefOwner.salesUserLevel != 2)
        {
            passwordForm = new UserDetailsForm("ChangePWD");
            passwordForm.Top = 5;
            passwordForm.Left = 5;
            passwordForm.session = fanprefOwner;
            // Place in the center of the screen
            passwordForm.StartPosition = FormStartPosition.CenterScreen;
            passwordForm.ShowDialog();
        }
        else if (fanprefOwner.salesUserLevel == 2)
        {
            EditUsersForm userSettingsForm = null;
            userSettingsForm = new EditUsersForm();
            userSettingsForm.Top = 5;
            userSettingsForm.Left = 5;
            userSettingsForm.Session = fanprefOwner;
            //Place in the center of the screen
            userSettingsForm.StartPosition = FormStartPosition.CenterScreen;
            userSettingsForm.ShowDialog();
        }
    }

    /// <summary>
    /// The contractor list opens only when the owner has no customer connection; otherwise a
    /// message points the user to the customer database.
    /// </summary>
    private void btnContractors_Click(System.Object sender, System.EventArgs e)
    {
        ContractorListForm manageContractorsForm = null;
        MainForm owner = null;
        manageContractorsForm = null;
        owner = ((MainForm)(this.Owner));

        if ((owner.customerConnection == null))
        {
            manageContractorsForm = new ContractorListForm();
            manageContractorsForm.Top = 5;
            manageContractorsForm.Left = 5;
            manageContractorsForm.Session = owner;
            manageContractorsForm.StartPosition = FormStartPosition.CenterScreen;
            manageContractorsForm.ShowDialog();
        }
        else
        {
            MessageBox.Show("Please use the Customer database", "Product Selection Program", MessageBoxButtons.OK);
        }
    }

    /// <summary>
    /// The title combines the owner's brand prefix with the running product version from
    /// Application.ProductVersion.
    /// </summary>
    private void btnAbout_Click(System.Object sender, System.EventArgs e)
    {
        MainForm owner = null;
        owner = ((MainForm)(this.Owner));

        MessageBox.Show(owner.GetBrandTitlePrefix() + " Product Selection Program\n" + "Build " + Application.ProductVersion + "\n" + "Copyright (c) 2010-15 Ixnonia Group \n\n" + "Developed by: \n" + "\tAlex Morgan\n" + "\tSam Patel\n\n" + "With: \tChris Jordan\n" + "\tPat Lee\n" + "\tJamie Fox\n" + "\tRobin Hale\n" + "\tTaylor Reed", "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Starts the updater executable from the application directory if it exists, without waiting
    /// for it; if the file is absent, the click does nothing.
    /// </summary>
    private void CheckForUpdates_Click(System.Object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        MainForm owner = null;
        Process updater = null;
        owner = ((MainForm)(this.Owner));

        bool updaterExists = System.IO.File.Exists(owner.GetAppDirectory() + "\\SelectionUpdater.exe");

        if (updaterExists)
        {
            updater = System.Diagnostics.Process.Start(owner.GetAppDirectory() + "\\SelectionUpdater.exe");
        }
    }
    #endregion

}
