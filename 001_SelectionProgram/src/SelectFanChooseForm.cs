/*
 * Asks the user to pick a motor for the adjustable pitch models that match the given criteria,
 * then stores the choice in those criteria. The constructor finds the first range whose
 * IsAxialPitch is true and fills the combo box according to mode: in MotorType mode, the motors
 * whose type that range supports; in ExplosionProof mode, every explosion-proof motor. If there is
 * no such range or no option, hasOptions stays false and the form closes itself as soon as it is
 * shown, leaving the criteria unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualC;
public class SelectFanChooseForm : Form
{
	private Label lblInfo;
	private Label lblOption;
	private ComboBox cboOptions;
	private Button btnContinue;
	private Container components;
	/// <summary>
	/// The caller's criteria object, changed in place when Continue is pressed.
	/// </summary>
	private SelectionCore.Fan.FanCriteria criteria;
	private AncillaryCatalog.FanMotorMode mode;
	private bool hasOptions;
	public SelectFanChooseForm(AncillaryCatalog catalog, SelectionCore.Fan.FanCriteria fanCriteria, AncillaryCatalog.FanMotorMode motorMode)
	{
		int num = 0;
		FanRange[] ranges = null;
		Motor[] explosionProofMotors;
		Motor[] motors = null;
		explosionProofMotors = null;
		this.InitializeComponent();
		this.criteria = fanCriteria;
		this.mode = motorMode;
		this.hasOptions = false;
		num = 0;
		ranges = catalog.GetFanRanges(fanCriteria);
		num = 0;
		while (num < ranges.Length)
		{
			if (ranges[num].IsAxialPitch())
			{
				break;
			}
			num++;
		}
		// Only the first axial pitch range filters motor types. If there is none, the constructor
		// returns before any option is added.
		if (num >= ranges.Length)
		{
			return;
		}
		if (motorMode == AncillaryCatalog.FanMotorMode.MotorType)
		{
			this.lblOption.Text = "Motor Type:";
			motors = catalog.GetMotors();
			int num2 = 0;
			while (num2 < motors.Length)
			{
				if (ranges[num].HasMotorType(motors[num2].MotorType))
				{
					this.cboOptions.Items.Add(motors[num2]);
				}
				num2++;
			}
		}
		else if (motorMode == AncillaryCatalog.FanMotorMode.ExplosionProof)
		{
			this.lblOption.Text = "Motor Type:";
			explosionProofMotors = catalog.GetMotors();
			int i = 0;
			while (i < explosionProofMotors.Length)
			{
				// Unlike the MotorType branch, this list is not filtered by the range's supported
				// motor types.
				if (explosionProofMotors[i].ExplosionProof)
				{
					this.cboOptions.Items.Add(explosionProofMotors[i]);
				}
				i++;
			}
		}
		// Any other mode adds nothing and also ends here, with hasOptions false.
		if (this.cboOptions.Items.Count <= 0)
		{
			return;
		}
		// Preselecting the first option means Continue always has an item to store.
		this.cboOptions.SelectedIndex = 0;
		this.hasOptions = true;
	}
	private void DisposeComponents()
	{
		if (this.components != null)
		{
			IDisposable disposable = this.components;
			if (disposable == null)
			{
				return;
			}
			disposable.Dispose();
		}
	}
	private void InitializeComponent()
	{
		this.lblInfo = new Label();
		this.lblOption = new Label();
		this.cboOptions = new ComboBox();
		this.btnContinue = new Button();
		base.SuspendLayout();
		this.lblInfo.Location = new Point(12, 9);
		this.lblInfo.Name = "label1";
		this.lblInfo.Size = new Size(267, 40);
		this.lblInfo.TabIndex = 0;
		this.lblInfo.Text = "For the selection you have made, please choose from the following options for the Adjustable Pitch models (where applicable):";
		this.lblOption.AutoSize = true;
		this.lblOption.Location = new Point(29, 61);
		this.lblOption.Name = "lblOption";
		this.lblOption.Size = new Size(64, 13);
		this.lblOption.TabIndex = 1;
		this.lblOption.Text = "Motor Type:";
		this.cboOptions.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cboOptions.FormattingEnabled = true;
		this.cboOptions.Location = new Point(108, 58);
		this.cboOptions.Name = "cboOptions";
		this.cboOptions.Size = new Size(153, 21);
		this.cboOptions.TabIndex = 2;
		this.btnContinue.Location = new Point(194, 85);
		this.btnContinue.Name = "btnContinue";
		this.btnContinue.Size = new Size(85, 25);
		this.btnContinue.TabIndex = 3;
		this.btnContinue.Text = "Continue";
		this.btnContinue.UseVisualStyleBackColor = true;
		this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
		base.AcceptButton = this.btnContinue;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(302, 122);
		base.Controls.Add(this.btnContinue);
		base.Controls.Add(this.cboOptions);
		base.Controls.Add(this.lblOption);
		base.Controls.Add(this.lblInfo);
		base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
		base.Name = "SelectFanChoose";
		this.Text = "Select Fan - Adjustable Pitch Options";
		base.Shown += new EventHandler(this.SelectFanChooseForm_Shown);
		base.ResumeLayout(false);
		base.PerformLayout();
	}
	private void btnContinue_Click(object sender, EventArgs e)
	{
		// The as cast yields null if the selected item is not a MotorDefinition, and MotorSpec is
		// then set to null.
		if (this.mode == AncillaryCatalog.FanMotorMode.MotorType || this.mode == AncillaryCatalog.FanMotorMode.ExplosionProof)
		{
			this.criteria.MotorSpec = (this.cboOptions.SelectedItem as MotorDefinition);
		}
		base.Close();
	}
	private void SelectFanChooseForm_Shown(object sender, EventArgs e)
	{
		// Shown fires after the form appears, so with nothing to choose it closes at once instead
		// of showing an empty list.
		if (!this.hasOptions)
		{
			base.Close();
		}
	}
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
}
