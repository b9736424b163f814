/*
 * Edits a user-defined motor in a dialog. The constructor stores the given MotorModel, which may
 * be null, and Load copies its fields into the controls. Save checks the text boxes in order and
 * stops at the first bad one with a message. It then builds a new MotorModel, exposes it through
 * CustomMotor and closes with DialogResult.OK. The two-speed checkbox shows the second-connection
 * inputs, and the frame-type list switches the power unit between kW and hp.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

public partial class SpecialMotorForm : Form
{
    /// <summary>
    /// Backing field for CustomMotor. Save assigns a new MotorModel here rather than editing the
    /// object passed to the constructor.
    /// </summary>
    private MotorModel customMotor;

    // Constructor
    public SpecialMotorForm(MotorModel specialMotor)
    {
        InitializeComponent();
        // Stored before the form's Load event runs, so SpecialMotor_Load can fill the controls
        // from it. A null value leaves the form blank for a new motor.
        CustomMotor = specialMotor;
    }

    public MotorModel CustomMotor
    {
        get { return customMotor; }
        set { customMotor = value; }
    }

    // Loading form
    private void SpecialMotor_Load(object sender, EventArgs e)
    {
        // Holds the second-connection view of a multi-pole motor, used only to fill the
        // second-speed boxes.
        MotorModel am = null;

        if (CustomMotor != null)
        {
            txtFrame.Text = CustomMotor.Frame;
            txtPower.Text = CustomMotor.PowerDisplay.ToString();
            // Phase 1 selects "1 Phase"; any other phase value shows "3 Phase".
            if (CustomMotor.Phase == 1)
            {
                cboElecPhase.SelectedIndex = 0;
            }
            else
            {
                cboElecPhase.SelectedIndex = 1;
            }
            // Only exactly 50 selects "50 Hz"; every other frequency shows "60 Hz".
            if (CustomMotor.Frequency == 50)
            {
                cboElecFreq.SelectedIndex = 0;
            }
            else
            {
                cboElecFreq.SelectedIndex = 1;
            }
            txtVoltage.Text = CustomMotor.Voltage.ToString();
            txtCur.Text = CustomMotor.FullLoadCurrent.ToString();
            txtSCur.Text = CustomMotor.StartCurrentDOL.ToString();
            txtPoles.Text = CustomMotor.MotorPoles.ToString();
            txtWeight.Text = CustomMotor.Weight.ToString();
            txtListPrice.Text = CustomMotor.SpecialPrice.ToString();
            txtMotorSpeed.Text = CustomMotor.Speed.ToString();
            chkVSD.Checked = CustomMotor.IsVsdCompatible();

            // efficiencyValues[0] to [3] fill the 50%, 75%, 100% and 125% boxes in that order.
            // Save writes them back in the same order.
            double emm;
            emm = CustomMotor.efficiencyValues[0];
            txtEff50.Text = emm.ToString();
            emm = CustomMotor.efficiencyValues[1];
            txtEff75.Text = emm.ToString();
            emm = CustomMotor.efficiencyValues[2];
            txtEff100.Text = emm.ToString();
            emm = CustomMotor.efficiencyValues[3];
            txtEff125.Text = emm.ToString();

            // Without SizeData the shaft box stays empty, and Save then skips creating size data.
            if (CustomMotor.SizeData != null)
            {
                int emn;
                emn = CustomMotor.SizeData.shaft;
                txtShaft.Text = emn.ToString();
            }

            // Setting Checked raises chkTwoSpeed_CheckedChanged, which makes the second-speed
            // boxes visible before they are filled from WithConnection(1).
            if (CustomMotor.IsMultiPole())
            {
                chkTwoSpeed.Checked = true;
                am = CustomMotor.WithConnection(1);
                txtCur2.Text = am.FullLoadCurrent.ToString();
                txtSCur2.Text = am.StartCurrentDOL.ToString();
                txtPoles2.Text = am.MotorPoles.ToString();
                txtMotorSpeed2.Text = am.Speed.ToString();
            }

            // FrameType 1 selects "NEMA (hp)". The index change raises
            // cbFrameType_SelectedIndexChanged, which relabels the power field.
            if (CustomMotor.FrameType == 1)
            {
                cbFrameType.SelectedIndex = 1;
            }
            else
            {
                cbFrameType.SelectedIndex = 0;
            }
        }
        else
        {
            // A new motor defaults to IEC, so the power label reads kW.
            cbFrameType.SelectedIndex = 0;
        }
    }

    // Press Save button. Writes User Defined Motor.
    private void btnSave_Click(object sender, EventArgs e)
    {
        int number = default (int);
        string szFrameUpper = null;
        // Receives the parsed motor power. For NEMA it is converted in place, and it is the power
        // value passed to the MotorModel constructor.
        double empty;

        if (double.TryParse(txtPower.Text, out empty) == false)
        {
            MessageBox.Show("Motor Power must be a number!", "Product Selection Program");
            txtPower.Focus();
            return;
        }

        // An unselected frame type falls back to IEC instead of blocking the save.
        if (cbFrameType.SelectedIndex == -1)
        {
            cbFrameType.SelectedIndex = 0;
        }

        if (cboElecPhase.SelectedIndex == -1)
        {
            MessageBox.Show("You must select a Electrical Phase", "Product Selection Program");
            cboElecPhase.Focus();
            return;
        }

        int phase;
        double numAmps;
        double numStartCurrent;
        int numPoles;
        int frequency;
        if (cboElecPhase.SelectedIndex == 0)
        {
            phase = 1;
        }
        else
        {
            phase = 3;
        }

        if (cboElecFreq.SelectedIndex == -1)
        {
            MessageBox.Show("You must select a Frequency", "Product Selection Program");
            cboElecFreq.Focus();
            return;
        }
        if (cboElecFreq.SelectedIndex == 0)
        {
            frequency = 50;
        }
        else
        {
            frequency = 60;
        }

        int numVoltage;
        if (int.TryParse(txtVoltage.Text, out numVoltage) == false)
        {
            MessageBox.Show("Voltage must be a whole number!", "Product Selection Program");
            txtVoltage.Focus();
            return;
        }
        if (double.TryParse(txtCur.Text, out numAmps) == false)
        {
            MessageBox.Show("Amps must be a number!", "Product Selection Program");
            txtCur.Focus();
            return;
        }
        if (double.TryParse(txtSCur.Text, out numStartCurrent) == false)
        {
            MessageBox.Show("Start Current must be a number!", "Product Selection Program");
            return;
        }
        if (int.TryParse(txtPoles.Text, out numPoles) == false)
        {
            MessageBox.Show("Poles must be a whole number!", "Product Selection Program");
            txtPoles.Focus();
            return;
        }
        double numWeight;
        if (double.TryParse(txtWeight.Text, out numWeight) == false)
        {
            MessageBox.Show("Weight must be a number!", "Product Selection Program");
            return;
        }
        double numListPrice;
        if (double.TryParse(txtListPrice.Text, out numListPrice) == false)
        {
            MessageBox.Show("List Price must be a number!", "Product Selection Program");
            return;
        }
        // Strips at most one non-digit from each end of the frame text, then requires the rest to
        // be an integer. "D132M" becomes "132M", then "132", giving number = 132. "DD132" leaves
        // "D132" and fails. Empty text skips both trims and fails the final parse.
        szFrameUpper = txtFrame.Text;
        if (szFrameUpper.Length > 0 && int.TryParse(szFrameUpper.Substring(0, 1), out number) == false)
        {
            szFrameUpper = szFrameUpper.Substring(1, szFrameUpper.Length - 1);
        }
        if (szFrameUpper.Length > 0 && int.TryParse(szFrameUpper.Substring(szFrameUpper.Length - 1, 1), out number) == false)
        {
            szFrameUpper = szFrameUpper.Substring(0, szFrameUpper.Length - 1);
        }
        if (int.TryParse(szFrameUpper, out number) == false)
        {
            MessageBox.Show("Motor Frame cannot be converted into a Size - is it in the format of 'D132M'?", "Product Selection Program");
            return;
        }
        // 0 means IEC and 1 means NEMA, matching the FrameType values that Load reads.
        int TypeNumber = 0;
        if (cbFrameType.SelectedIndex == 0)
            TypeNumber = 0;
        else if (cbFrameType.SelectedIndex == 1)
        {
            TypeNumber = 1;
            // With NEMA selected, the power typed in hp is converted with
            // UnitConverter.ConvertPower and rounded to three decimals before storage.
            empty = Math.Round(UnitConverter.ConvertPower(empty, 1, 0), 3);
        }

        // The stored frame text is the untrimmed entry; only the parsed size uses the trimmed
        // digits. Start current is passed as a ratio to full-load current: 42 A start over 6 A
        // full load gives 7. With 0 A, double division gives Infinity or NaN rather than an
        // exception.
        CustomMotor = new MotorModel("SPECIAL", txtFrame.Text, number, TypeNumber, empty, numVoltage, phase, frequency, numAmps, numStartCurrent / numAmps, numPoles);

        // A blank shaft box is allowed. Otherwise number is reused for the shaft size and must
        // parse as an integer.
        if (txtShaft.Text.Length > 0)
        {
            if (int.TryParse(txtShaft.Text, out number) == false)
            {
                MessageBox.Show("Motor Shaft must be a number (or blank)!", "Product Selection Program");
                txtShaft.Focus();
                return;
            }
            else
            {
                CustomMotor.SizeData = new MotorSizeData("SPECIAL", txtFrame.Text);
                CustomMotor.SizeData.shaft = number;
            }
        }

        // The second-connection inputs are checked only when two-speed is ticked. Their start
        // current becomes the same ratio to full-load current as the first connection's.
        if (chkTwoSpeed.Checked)
        {
            if (double.TryParse(txtCur2.Text, out numAmps) == false)
            {
                MessageBox.Show("Amps must be a number!", "Product Selection Program");
                txtCur2.Focus();
                return;
            }
            if (double.TryParse(txtSCur2.Text, out numStartCurrent) == false)
            {
                MessageBox.Show("Start Current must be a number!", "Product Selection Program");
                txtSCur2.Focus();
                return;
            }
            if (int.TryParse(txtPoles2.Text, out numPoles) == false)
            {
                MessageBox.Show("Poles must be a whole number!", "Product Selection Program");
                txtPoles2.Focus();
                return;
            }
            // The second speed comes from NumberUtilities.ParseRoundedInt without a validation
            // message, unlike the amps and poles.
            CustomMotor.SetSecondaryPole(numAmps, numStartCurrent / numAmps, numPoles, NumberUtilities.ParseRoundedInt(txtMotorSpeed2.Text));
        }

        CustomMotor.Weight = numWeight;
        CustomMotor.SpecialPrice = numListPrice;

        // Speed and the four efficiencies go through NumberUtilities parsers without validation
        // messages.
        CustomMotor.Speed = NumberUtilities.ParseRoundedInt(txtMotorSpeed.Text);

        double efficiency25;
        double efficiency50;
        double efficiency100;
        double efficiency125;

        // Despite the variable names, these read the 50%, 75%, 100% and 125% boxes, in the order
        // Load fills them.
        efficiency25 = NumberUtilities.ParseDouble(txtEff50.Text);
        efficiency50 = NumberUtilities.ParseDouble(txtEff75.Text);
        efficiency100 = NumberUtilities.ParseDouble(txtEff100.Text);
        efficiency125 = NumberUtilities.ParseDouble(txtEff125.Text);

        CustomMotor.SetEfficiencyValues(efficiency25, efficiency50, efficiency100, efficiency125);

        // OK is set only on this success path. The Cancel button returns DialogResult.Cancel
        // through its designer settings and the form's CancelButton.
        DialogResult = DialogResult.OK;
        Close();
    }

    /// <summary>
    /// Shows or hides the low-speed amps, start current, poles, speed and label together, so hidden
    /// fields are never edited.
    /// </summary>
    private void chkTwoSpeed_CheckedChanged(object sender, EventArgs e)
    {
        txtPoles2.Visible = chkTwoSpeed.Checked;
        txtMotorSpeed2.Visible = chkTwoSpeed.Checked;
        txtCur2.Visible = chkTwoSpeed.Checked;
        txtSCur2.Visible = chkTwoSpeed.Checked;
        lblLoSpeed.Visible = chkTwoSpeed.Checked;
    }

    /// <summary>
    /// Only the label changes here. The hp-to-stored conversion happens in btnSave_Click.
    /// </summary>
    private void cbFrameType_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (cbFrameType.SelectedIndex == 1)
            PowerLabel.Text = "Motor Power: (hp)";
        else
            PowerLabel.Text = "Motor Power: (kW)";

    }
}
