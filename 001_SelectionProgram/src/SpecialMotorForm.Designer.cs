partial class SpecialMotorForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing) {
            try {
                components?.Dispose();
            }
            finally {
                base.Dispose(true);
            }
        }
        else {
            base.Dispose(false);
        }
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        PowerLabel = new System.Windows.Forms.Label();
        txtPower = new System.Windows.Forms.TextBox();
        txtSCur = new System.Windows.Forms.TextBox();
        txtPoles = new System.Windows.Forms.TextBox();
        txtCur = new System.Windows.Forms.TextBox();
        txtFrame = new System.Windows.Forms.TextBox();
        PolesLabel = new System.Windows.Forms.Label();
        label28 = new System.Windows.Forms.Label();
        FrameLabel = new System.Windows.Forms.Label();
        cboElecFreq = new System.Windows.Forms.ComboBox();
        cboElecPhase = new System.Windows.Forms.ComboBox();
        label2 = new System.Windows.Forms.Label();
        btnSave = new System.Windows.Forms.Button();
        btnCancel = new System.Windows.Forms.Button();
        label3 = new System.Windows.Forms.Label();
        txtWeight = new System.Windows.Forms.TextBox();
        label4 = new System.Windows.Forms.Label();
        chkVSD = new System.Windows.Forms.CheckBox();
        label5 = new System.Windows.Forms.Label();
        txtVoltage = new System.Windows.Forms.TextBox();
        txtListPrice = new System.Windows.Forms.TextBox();
        label6 = new System.Windows.Forms.Label();
        label7 = new System.Windows.Forms.Label();
        label8 = new System.Windows.Forms.Label();
        label9 = new System.Windows.Forms.Label();
        label10 = new System.Windows.Forms.Label();
        label11 = new System.Windows.Forms.Label();
        txtEff50 = new System.Windows.Forms.TextBox();
        txtEff75 = new System.Windows.Forms.TextBox();
        txtEff125 = new System.Windows.Forms.TextBox();
        label12 = new System.Windows.Forms.Label();
        txtEff100 = new System.Windows.Forms.TextBox();
        txtMotorSpeed = new System.Windows.Forms.TextBox();
        label13 = new System.Windows.Forms.Label();
        txtMotorSpeed2 = new System.Windows.Forms.TextBox();
        txtPoles2 = new System.Windows.Forms.TextBox();
        label14 = new System.Windows.Forms.Label();
        chkTwoSpeed = new System.Windows.Forms.CheckBox();
        txtCur2 = new System.Windows.Forms.TextBox();
        txtSCur2 = new System.Windows.Forms.TextBox();
        lblLoSpeed = new System.Windows.Forms.Label();
        txtShaft = new System.Windows.Forms.TextBox();
        label15 = new System.Windows.Forms.Label();
        cbFrameType = new System.Windows.Forms.ComboBox();
        SuspendLayout();
        // 
        // PowerLabel
        // 
        PowerLabel.AutoSize = true;
        PowerLabel.Location = new System.Drawing.Point(12, 35);
        PowerLabel.MinimumSize = new System.Drawing.Size(80, 19);
        PowerLabel.Name = "lblMotorPower";
        PowerLabel.Size = new System.Drawing.Size(96, 19);
        PowerLabel.TabIndex = 2;
        PowerLabel.Text = "Motor Power: (kW)";
        PowerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtPower
        // 
        txtPower.Location = new System.Drawing.Point(124, 35);
        txtPower.MaxLength = 4;
        txtPower.Name = "txtMotorPower";
        txtPower.Size = new System.Drawing.Size(41, 20);
        txtPower.TabIndex = 3;
        // 
        // txtSCur
        // 
        txtSCur.Location = new System.Drawing.Point(160, 134);
        txtSCur.MaxLength = 4;
        txtSCur.Name = "txtStartC";
        txtSCur.Size = new System.Drawing.Size(34, 20);
        txtSCur.TabIndex = 14;
        // 
        // txtPoles
        // 
        txtPoles.Location = new System.Drawing.Point(124, 161);
        txtPoles.MaxLength = 4;
        txtPoles.Name = "txtMotorPoles";
        txtPoles.Size = new System.Drawing.Size(41, 20);
        txtPoles.TabIndex = 18;
        // 
        // txtCur
        // 
        txtCur.Location = new System.Drawing.Point(123, 134);
        txtCur.MaxLength = 4;
        txtCur.Name = "txtAmps";
        txtCur.Size = new System.Drawing.Size(34, 20);
        txtCur.TabIndex = 13;
        // 
        // txtFrame
        // 
        txtFrame.Location = new System.Drawing.Point(124, 9);
        txtFrame.MaxLength = 5;
        txtFrame.Name = "txtMotorFrame";
        txtFrame.Size = new System.Drawing.Size(70, 20);
        txtFrame.TabIndex = 1;
        // 
        // PolesLabel
        // 
        PolesLabel.AutoSize = true;
        PolesLabel.Location = new System.Drawing.Point(12, 161);
        PolesLabel.MinimumSize = new System.Drawing.Size(80, 19);
        PolesLabel.Name = "lblMotorPoles";
        PolesLabel.Size = new System.Drawing.Size(80, 19);
        PolesLabel.TabIndex = 17;
        PolesLabel.Text = "Pole Speed:";
        PolesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label28
        // 
        label28.AutoSize = true;
        label28.Location = new System.Drawing.Point(12, 135);
        label28.MinimumSize = new System.Drawing.Size(80, 19);
        label28.Name = "label28";
        label28.Size = new System.Drawing.Size(102, 19);
        label28.TabIndex = 12;
        label28.Text = "Current FL/Start: (A)";
        label28.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // FrameLabel
        // 
        FrameLabel.AutoSize = true;
        FrameLabel.Location = new System.Drawing.Point(12, 9);
        FrameLabel.MinimumSize = new System.Drawing.Size(80, 19);
        FrameLabel.Name = "lblMotorFrame";
        FrameLabel.Size = new System.Drawing.Size(80, 19);
        FrameLabel.TabIndex = 0;
        FrameLabel.Text = "Motor Frame:";
        FrameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // cboElecFreq
        // 
        cboElecFreq.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cboElecFreq.FormattingEnabled = true;
        cboElecFreq.Items.AddRange(new object[] { "50 Hz", "60 Hz" });
        cboElecFreq.Location = new System.Drawing.Point(124, 86);
        cboElecFreq.Name = "cboElectricFreq";
        cboElecFreq.Size = new System.Drawing.Size(55, 21);
        cboElecFreq.TabIndex = 7;
        // 
        // cboElecPhase
        // 
        cboElecPhase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cboElecPhase.FormattingEnabled = true;
        cboElecPhase.Items.AddRange(new object[] { "1 Phase", "3 Phase" });
        cboElecPhase.Location = new System.Drawing.Point(124, 59);
        cboElecPhase.Name = "cboElectricPhase";
        cboElecPhase.Size = new System.Drawing.Size(65, 21);
        cboElecPhase.TabIndex = 5;
        // 
        // label2
        // 
        label2.AutoSize = true;
        label2.Location = new System.Drawing.Point(12, 59);
        label2.MinimumSize = new System.Drawing.Size(80, 19);
        label2.Name = "label2";
        label2.Size = new System.Drawing.Size(86, 19);
        label2.TabIndex = 4;
        label2.Text = "Electrical Phase:";
        label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // btnSave
        // 
        btnSave.Location = new System.Drawing.Point(37, 360);
        btnSave.Name = "btnSave";
        btnSave.Size = new System.Drawing.Size(85, 26);
        btnSave.TabIndex = 39;
        btnSave.Text = "Save";
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Click += btnSave_Click;
        // 
        // btnCancel
        // 
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.Location = new System.Drawing.Point(128, 360);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(85, 26);
        btnCancel.TabIndex = 40;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        // 
        // label3
        // 
        label3.AutoSize = true;
        label3.Location = new System.Drawing.Point(12, 86);
        label3.MinimumSize = new System.Drawing.Size(80, 19);
        label3.Name = "label3";
        label3.Size = new System.Drawing.Size(101, 19);
        label3.TabIndex = 6;
        label3.Text = "Frequency/Voltage:";
        label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtWeight
        // 
        txtWeight.Location = new System.Drawing.Point(124, 239);
        txtWeight.MaxLength = 4;
        txtWeight.Name = "txtWeight";
        txtWeight.Size = new System.Drawing.Size(41, 20);
        txtWeight.TabIndex = 24;
        txtWeight.Text = "0";
        // 
        // label4
        // 
        label4.AutoSize = true;
        label4.Location = new System.Drawing.Point(12, 237);
        label4.MinimumSize = new System.Drawing.Size(80, 19);
        label4.Name = "label4";
        label4.Size = new System.Drawing.Size(80, 19);
        label4.TabIndex = 23;
        label4.Text = "Weight (kg):";
        label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // chkVSD
        // 
        chkVSD.AutoSize = true;
        chkVSD.Location = new System.Drawing.Point(124, 291);
        chkVSD.Name = "chkVSDCompatible";
        chkVSD.Size = new System.Drawing.Size(15, 14);
        chkVSD.TabIndex = 28;
        chkVSD.UseVisualStyleBackColor = true;
        // 
        // label5
        // 
        label5.AutoSize = true;
        label5.Location = new System.Drawing.Point(12, 287);
        label5.MinimumSize = new System.Drawing.Size(80, 19);
        label5.Name = "label5";
        label5.Size = new System.Drawing.Size(87, 19);
        label5.TabIndex = 27;
        label5.Text = "VSD Compatible:";
        label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtVoltage
        // 
        txtVoltage.Location = new System.Drawing.Point(185, 87);
        txtVoltage.Name = "txtVoltage";
        txtVoltage.Size = new System.Drawing.Size(54, 20);
        txtVoltage.TabIndex = 8;
        // 
        // txtListPrice
        // 
        txtListPrice.Location = new System.Drawing.Point(124, 265);
        txtListPrice.MaxLength = 4;
        txtListPrice.Name = "txtListPrice";
        txtListPrice.Size = new System.Drawing.Size(41, 20);
        txtListPrice.TabIndex = 26;
        txtListPrice.Text = "0";
        // 
        // label6
        // 
        label6.AutoSize = true;
        label6.Location = new System.Drawing.Point(12, 262);
        label6.MinimumSize = new System.Drawing.Size(80, 19);
        label6.Name = "label6";
        label6.Size = new System.Drawing.Size(80, 19);
        label6.TabIndex = 25;
        label6.Text = "List Price:";
        label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // label7
        // 
        label7.AutoSize = true;
        label7.Location = new System.Drawing.Point(12, 335);
        label7.Name = "label7";
        label7.Size = new System.Drawing.Size(86, 13);
        label7.TabIndex = 34;
        label7.Text = "Motor Efficiency:";
        // 
        // label8
        // 
        label8.AutoSize = true;
        label8.Location = new System.Drawing.Point(121, 316);
        label8.Name = "label8";
        label8.Size = new System.Drawing.Size(27, 13);
        label8.TabIndex = 30;
        label8.Text = "50%";
        // 
        // label9
        // 
        label9.AutoSize = true;
        label9.Location = new System.Drawing.Point(154, 316);
        label9.Name = "label9";
        label9.Size = new System.Drawing.Size(27, 13);
        label9.TabIndex = 31;
        label9.Text = "75%";
        // 
        // label10
        // 
        label10.AutoSize = true;
        label10.Location = new System.Drawing.Point(187, 316);
        label10.Name = "label10";
        label10.Size = new System.Drawing.Size(33, 13);
        label10.TabIndex = 32;
        label10.Text = "100%";
        // 
        // label11
        // 
        label11.AutoSize = true;
        label11.Location = new System.Drawing.Point(220, 316);
        label11.Name = "label11";
        label11.Size = new System.Drawing.Size(33, 13);
        label11.TabIndex = 33;
        label11.Text = "125%";
        // 
        // txtEff50
        // 
        txtEff50.Location = new System.Drawing.Point(123, 332);
        txtEff50.Name = "txtMEfficiency50";
        txtEff50.Size = new System.Drawing.Size(25, 20);
        txtEff50.TabIndex = 35;
        // 
        // txtEff75
        // 
        txtEff75.Location = new System.Drawing.Point(157, 332);
        txtEff75.Name = "txtMEfficiency75";
        txtEff75.Size = new System.Drawing.Size(25, 20);
        txtEff75.TabIndex = 36;
        // 
        // txtEff125
        // 
        txtEff125.Location = new System.Drawing.Point(226, 332);
        txtEff125.Name = "txtMEfficiency125";
        txtEff125.Size = new System.Drawing.Size(25, 20);
        txtEff125.TabIndex = 38;
        // 
        // label12
        // 
        label12.AutoSize = true;
        label12.Location = new System.Drawing.Point(39, 316);
        label12.Name = "label12";
        label12.Size = new System.Drawing.Size(53, 13);
        label12.TabIndex = 29;
        label12.Text = "Full Load:";
        // 
        // txtEff100
        // 
        txtEff100.Location = new System.Drawing.Point(190, 332);
        txtEff100.Name = "txtMEfficiency100";
        txtEff100.Size = new System.Drawing.Size(25, 20);
        txtEff100.TabIndex = 37;
        // 
        // txtMotorSpeed
        // 
        txtMotorSpeed.Location = new System.Drawing.Point(124, 187);
        txtMotorSpeed.MaxLength = 4;
        txtMotorSpeed.Name = "txtMotorSpeed";
        txtMotorSpeed.Size = new System.Drawing.Size(41, 20);
        txtMotorSpeed.TabIndex = 21;
        // 
        // label13
        // 
        label13.AutoSize = true;
        label13.Location = new System.Drawing.Point(12, 187);
        label13.MinimumSize = new System.Drawing.Size(80, 19);
        label13.Name = "label13";
        label13.Size = new System.Drawing.Size(104, 19);
        label13.TabIndex = 20;
        label13.Text = "Motor Speed (r/min):";
        label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // txtMotorSpeed2
        // 
        txtMotorSpeed2.Location = new System.Drawing.Point(198, 186);
        txtMotorSpeed2.MaxLength = 4;
        txtMotorSpeed2.Name = "txtMotorSpeed2";
        txtMotorSpeed2.Size = new System.Drawing.Size(41, 20);
        txtMotorSpeed2.TabIndex = 22;
        txtMotorSpeed2.Visible = false;
        // 
        // txtPoles2
        // 
        txtPoles2.Location = new System.Drawing.Point(198, 160);
        txtPoles2.MaxLength = 4;
        txtPoles2.Name = "txtMotorPoles2";
        txtPoles2.Size = new System.Drawing.Size(41, 20);
        txtPoles2.TabIndex = 19;
        txtPoles2.Visible = false;
        // 
        // label14
        // 
        label14.AutoSize = true;
        label14.Location = new System.Drawing.Point(12, 111);
        label14.MinimumSize = new System.Drawing.Size(80, 19);
        label14.Name = "label14";
        label14.Size = new System.Drawing.Size(80, 19);
        label14.TabIndex = 9;
        label14.Text = "Two Speed:";
        label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // chkTwoSpeed
        // 
        chkTwoSpeed.AutoSize = true;
        chkTwoSpeed.Location = new System.Drawing.Point(124, 116);
        chkTwoSpeed.Name = "chk2Speed";
        chkTwoSpeed.Size = new System.Drawing.Size(15, 14);
        chkTwoSpeed.TabIndex = 10;
        chkTwoSpeed.UseVisualStyleBackColor = true;
        chkTwoSpeed.CheckedChanged += chkTwoSpeed_CheckedChanged;
        // 
        // txtCur2
        // 
        txtCur2.Location = new System.Drawing.Point(198, 134);
        txtCur2.MaxLength = 4;
        txtCur2.Name = "txtAmps2";
        txtCur2.Size = new System.Drawing.Size(34, 20);
        txtCur2.TabIndex = 15;
        txtCur2.Visible = false;
        // 
        // txtSCur2
        // 
        txtSCur2.Location = new System.Drawing.Point(235, 134);
        txtSCur2.MaxLength = 4;
        txtSCur2.Name = "txtStartC2";
        txtSCur2.Size = new System.Drawing.Size(34, 20);
        txtSCur2.TabIndex = 16;
        txtSCur2.Visible = false;
        // 
        // lblLoSpeed
        // 
        lblLoSpeed.AutoSize = true;
        lblLoSpeed.Location = new System.Drawing.Point(195, 116);
        lblLoSpeed.Name = "lblLoSpeed";
        lblLoSpeed.Size = new System.Drawing.Size(53, 13);
        lblLoSpeed.TabIndex = 11;
        lblLoSpeed.Text = "Lo Speed";
        lblLoSpeed.Visible = false;
        // 
        // txtShaft
        // 
        txtShaft.Location = new System.Drawing.Point(124, 213);
        txtShaft.MaxLength = 4;
        txtShaft.Name = "txtMotorShaft";
        txtShaft.Size = new System.Drawing.Size(41, 20);
        txtShaft.TabIndex = 42;
        // 
        // label15
        // 
        label15.AutoSize = true;
        label15.Location = new System.Drawing.Point(12, 211);
        label15.MinimumSize = new System.Drawing.Size(80, 19);
        label15.Name = "label15";
        label15.Size = new System.Drawing.Size(90, 19);
        label15.TabIndex = 41;
        label15.Text = "Motor Shaft (mm):";
        label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // cbFrameType
        // 
        cbFrameType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        cbFrameType.FormattingEnabled = true;
        cbFrameType.Items.AddRange(new object[] { "IEC (kW)", "NEMA (hp)" });
        cbFrameType.Location = new System.Drawing.Point(198, 7);
        cbFrameType.Name = "cbFrameType";
        cbFrameType.Size = new System.Drawing.Size(80, 21);
        cbFrameType.TabIndex = 43;
        cbFrameType.SelectedIndexChanged += cbFrameType_SelectedIndexChanged;
        // 
        // SpecialMotor
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(279, 396);
        Controls.Add(cbFrameType);
        Controls.Add(txtShaft);
        Controls.Add(label15);
        Controls.Add(lblLoSpeed);
        Controls.Add(txtSCur2);
        Controls.Add(txtCur2);
        Controls.Add(chkTwoSpeed);
        Controls.Add(label14);
        Controls.Add(txtPoles2);
        Controls.Add(txtMotorSpeed2);
        Controls.Add(txtMotorSpeed);
        Controls.Add(label13);
        Controls.Add(txtEff100);
        Controls.Add(label12);
        Controls.Add(txtEff125);
        Controls.Add(txtEff75);
        Controls.Add(txtEff50);
        Controls.Add(label11);
        Controls.Add(label10);
        Controls.Add(label9);
        Controls.Add(label8);
        Controls.Add(label7);
        Controls.Add(txtListPrice);
        Controls.Add(label6);
        Controls.Add(txtVoltage);
        Controls.Add(label5);
        Controls.Add(chkVSD);
        Controls.Add(txtWeight);
        Controls.Add(label4);
        Controls.Add(label3);
        Controls.Add(btnCancel);
        Controls.Add(btnSave);
        Controls.Add(label2);
        Controls.Add(cboElecFreq);
        Controls.Add(cboElecPhase);
        Controls.Add(PowerLabel);
        Controls.Add(txtPower);
        Controls.Add(txtSCur);
        Controls.Add(txtPoles);
        Controls.Add(txtCur);
        Controls.Add(txtFrame);
        Controls.Add(PolesLabel);
        Controls.Add(label28);
        Controls.Add(FrameLabel);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "SpecialMotor";
        Text = "Special Motor";
        Load += SpecialMotor_Load;
        ResumeLayout(false);
        PerformLayout();
    }

    private System.Windows.Forms.Label PowerLabel;
    private System.Windows.Forms.TextBox txtPower;
    private System.Windows.Forms.TextBox txtSCur;
    private System.Windows.Forms.TextBox txtPoles;
    private System.Windows.Forms.TextBox txtCur;
    private System.Windows.Forms.TextBox txtFrame;
    private System.Windows.Forms.Label PolesLabel;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.Label FrameLabel;
    private System.Windows.Forms.ComboBox cboElecFreq;
    private System.Windows.Forms.ComboBox cboElecPhase;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txtWeight;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.CheckBox chkVSD;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.TextBox txtVoltage;
    private System.Windows.Forms.TextBox txtListPrice;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label label7;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TextBox txtEff50;
    private System.Windows.Forms.TextBox txtEff75;
    private System.Windows.Forms.TextBox txtEff125;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.TextBox txtEff100;
    private System.Windows.Forms.TextBox txtMotorSpeed;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.TextBox txtMotorSpeed2;
    private System.Windows.Forms.TextBox txtPoles2;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.CheckBox chkTwoSpeed;
    private System.Windows.Forms.TextBox txtCur2;
    private System.Windows.Forms.TextBox txtSCur2;
    private System.Windows.Forms.Label lblLoSpeed;
    private System.Windows.Forms.TextBox txtShaft;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.ComboBox cbFrameType;
}
