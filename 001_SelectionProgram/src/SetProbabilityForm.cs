/*
 * A dialog for editing a QuoteProject's acceptance probability and estimated month, with nine
 * colour-coded percentage radio buttons, a text box bound to AcceptChance, and a month list. The
 * caller sets Settings before showing it. The Load handler fills the month list and preselects
 * values from Settings, then binds the text box. OK validates the result, and Cancel restores the
 * probability captured at load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class SetProbabilityForm : Form
{
    private Label lblProbability;
    private RadioButton rbPercentage10;
    private RadioButton rbPercentage20;
    private RadioButton rbPercentage30;
    private RadioButton rbPercentage40;
    private RadioButton rbPercentage50;
    private RadioButton rbPercentage60;
    private RadioButton rbPercentage70;
    private RadioButton rbPercentage80;
    private RadioButton rbPercentage90;
    private TextBox txtAcceptChance;
    private Label lblPercentageSign;
    private Label lblEstimatedDate;
    private Panel pnlMain;
    private Button btnCancel;
    private Button btnSet;
    private Container components;
    private ComboBox cbEstimatedDate;
    public QuoteProject Settings;
    public RadioButton[] PercentButtons;
    public double OriginalAcceptChance;

    public SetProbabilityForm()
    {
        this.InitializeComponent();
        // Built after InitializeComponent so the array holds the created buttons; Load walks it in
        // ascending tag order.
        this.PercentButtons = new RadioButton[] { this.rbPercentage10, this.rbPercentage20, this.rbPercentage30, this.rbPercentage40, this.rbPercentage50, this.rbPercentage60, this.rbPercentage70, this.rbPercentage80, this.rbPercentage90 };
    }

    private void DisposeComponents()
    {
        if (this.components != null)
        {
            this.components.Dispose();
        }
    }

    public void InitializeComponent()
    {
        this.lblProbability = new Label();
        this.rbPercentage10 = new RadioButton();
        this.rbPercentage20 = new RadioButton();
        this.rbPercentage30 = new RadioButton();
        this.rbPercentage40 = new RadioButton();
        this.rbPercentage50 = new RadioButton();
        this.rbPercentage60 = new RadioButton();
        this.rbPercentage70 = new RadioButton();
        this.rbPercentage80 = new RadioButton();
        this.rbPercentage90 = new RadioButton();
        this.txtAcceptChance = new TextBox();
        this.lblPercentageSign = new Label();
        this.lblEstimatedDate = new Label();
        this.pnlMain = new Panel();
        this.cbEstimatedDate = new ComboBox();
        this.btnCancel = new Button();
        this.btnSet = new Button();
        this.pnlMain.SuspendLayout();
        base.SuspendLayout();
        this.lblProbability.Location = new Point(6, 0x1f);
        this.lblProbability.Margin = new Padding(6, 0, 3, 0);
        this.lblProbability.Name = "lblProbability";
        this.lblProbability.Size = new Size(0x87, 0x1d);
        this.lblProbability.TabIndex = 0x21;
        this.lblProbability.Text = "Probability of Acceptance:";
        this.rbPercentage10.AutoSize = true;
        this.rbPercentage10.BackColor = Color.FromArgb(0xff, 0, 0x19);
        this.rbPercentage10.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.rbPercentage10.Location = new Point(0x90, 0x1f);
        this.rbPercentage10.Margin = new Padding(0, 3, 0, 3);
        this.rbPercentage10.Name = "rbPercentage10";
        this.rbPercentage10.Padding = new Padding(3);
        this.rbPercentage10.Size = new Size(20, 0x13);
        this.rbPercentage10.TabIndex = 0;
        this.rbPercentage10.Tag = "10";
        this.rbPercentage10.TextAlign = ContentAlignment.BottomLeft;
        this.rbPercentage10.UseVisualStyleBackColor = false;
        this.rbPercentage10.CheckedChanged += new EventHandler(this.PercentButton_CheckedChanged);
        this.rbPercentage20.AutoSize = true;
        this.rbPercentage20.BackColor = Color.FromArgb(0xe7, 0x19, 0x17);
        this.rbPercentage20.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.rbPercentage20.Location = new Point(0xa4, 0x1f);
        this.rbPercentage20.Margin = new Padding(0, 3, 0, 3);
        this.rbPercentage20.Name = "rbPercentage20";
        this.rbPercentage20.Padding = new Padding(3);
        this.rbPercentage20.Size = new Size(20, 0x13);
        this.rbPercentage20.TabIndex = 1;
        this.rbPercentage20.Tag = "20";
        this.rbPercentage20.UseVisualStyleBackColor = false;
        this.rbPercentage20.CheckedChanged += new EventHandler(this.PercentButton_CheckedChanged);
        this.rbPercentage30.AutoSize = true;
        this.rbPercentage30.BackColor = Color.FromArgb(0xf5, 0x54, 0x10);
        this.rbPercentage30.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.rbPercentage30.Location = new Point(0xb8, 0x1f);
        this.rbPercentage30.Margin = new Padding(0, 3, 0, 3);
        this.rbPercentage30.Name = "rbPercentage30";
        this.rbPercentage30.Padding = new Padding(3);
        this.rbPercentage30.Size = new Size(20, 0x13);
        this.rbPercentage30.TabIndex = 2;
        this.rbPercentage30.Tag = "30";
        this.rbPercentage30.UseVisualStyleBackColor = false;
        this.rbPercentage30.CheckedChanged += new EventHandler(this.PercentButton_CheckedChanged);
        this.rbPercentage40.AutoSize = true;
        this.rbPercentage40.BackColor = Color.FromArgb(0xfd, 0xac, 5);
        this.rbPercentage40.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.rbPercentage40.Location = new Point(0xcc, 0x1f);
        this.rbPercentage40.Margin = new Padding(0, 3, 0, 3);
        this.rbPercentage40.Name = "rbPercentage40";
        this.rbPercentage40.Padding = new Padding(3);
        this.rbPercentage40.Size = new Size(20, 0x13);
        this.rbPercentage40.TabIndex = 3;
        this.rbPercentage40.Tag = "40";
        this.rbPercentage40.UseVisualStyleBackColor = false;
        this.rbPercentage40.CheckedChanged += new EventHandler(this.PercentButton_CheckedChanged);
        this.rbPercentage50.AutoSize = true;
        this.rbPercentage50.BackColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
        this.rbPercentage50.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.rbPercentage50.Location = new Point(0xe0, 0x1f);
        this.rbPercentage50.Margin = new Padding(0, 3, 0, 3);
        this.rbPercentage50.Name = "rbPercentage50";
        this.rbPercentage50.Padding = new Padding(3);
        this.rbPercentage50.Size = new Size(20, 0x13);
        this.rbPercentage50.TabIndex = 4;
        this.rbPercentage50.Tag = "50";
        this.rbPercentage50.UseVisualStyleBackColor = false;
        this.rbPercentage50.CheckedChanged += new EventHandler(this.PercentButton_CheckedChanged);
        this.rbPercentage60.AutoSize = true;
        this.rbPercentage60.BackColor = Color.FromArgb(0xd5, 0xe1, 3);
        this.rbPercentage60.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.rbPercentage60.Location = new Point(0xf4, 0x1f);
        this.rbPercentage60.Margin = new Padding(0, 3, 0, 3);
        this.rbPercentage60.Name = "rbPercentage60";
        this.rbPercentage60.Padding = new Padding(3);
        this.rbPercentage60.Size = new Size(20, 0x13);
        this.rbPercentage60.TabIndex = 5;
        this.rbPercentage60.Tag = "60";
        this.rbPercentage60.UseVisualStyleBackColor = false;
        this.rbPercentage60.CheckedChanged += new EventHandler(this.PercentButton_CheckedChanged);
        this.rbPercentage70.AutoSize = true;
        this.rbPercentage70.BackColor = Color.FromArgb(0x9b, 0xc2, 9);
        this.rbPercentage70.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.rbPercentage70.Location = new Point(0x108, 0x1f);
        this.rbPercentage70.Margin = new Padding(0, 3, 0, 3);
        this.rbPercentage70.Name = "rbPercentage70";
        this.rbPercentage70.Padding = new Padding(3);
        this.rbPercentage70.Size = new Size(20, 0x13);
        this.rbPercentage70.TabIndex = 6;
        this.rbPercentage70.Tag = "70";
        this.rbPercentage70.UseVisualStyleBackColor = false;
        this.rbPercentage70.CheckedChanged += new EventHandler(this.PercentButton_CheckedChanged);
        this.rbPercentage80.AutoSize = true;
        this.rbPercentage80.BackColor = Color.FromArgb(0x59, 0xb8, 0x11);
        this.rbPercentage80.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.rbPercentage80.Location = new Point(0x11c, 0x1f);
        this.rbPercentage80.Margin = new Padding(0, 3, 0, 3);
        this.rbPercentage80.Name = "rbPercentage80";
        this.rbPercentage80.Padding = new Padding(3);
        this.rbPercentage80.Size = new Size(20, 0x13);
        this.rbPercentage80.TabIndex = 7;
        this.rbPercentage80.Tag = "80";
        this.rbPercentage80.UseVisualStyleBackColor = false;
        this.rbPercentage80.CheckedChanged += new EventHandler(this.PercentButton_CheckedChanged);
        this.rbPercentage90.AutoSize = true;
        this.rbPercentage90.BackColor = Color.FromArgb(14, 0x69, 0x19);
        this.rbPercentage90.Font = new Font("Microsoft Sans Serif", 6.5f, FontStyle.Bold, GraphicsUnit.Point, 0);
        this.rbPercentage90.Location = new Point(0x130, 0x1f);
        this.rbPercentage90.Margin = new Padding(0, 3, 0, 3);
        this.rbPercentage90.Name = "rbPercentage90";
        this.rbPercentage90.Padding = new Padding(3);
        this.rbPercentage90.Size = new Size(20, 0x13);
        this.rbPercentage90.TabIndex = 8;
        this.rbPercentage90.Tag = "90";
        this.rbPercentage90.UseVisualStyleBackColor = false;
        this.rbPercentage90.CheckedChanged += new EventHandler(this.PercentButton_CheckedChanged);
        this.txtAcceptChance.Location = new Point(0x147, 0x1f);
        this.txtAcceptChance.Name = "txtAcceptChance";
        this.txtAcceptChance.Size = new Size(0x24, 20);
        this.txtAcceptChance.TabIndex = 0x22;
        this.lblPercentageSign.AutoSize = true;
        this.lblPercentageSign.Location = new Point(0x16e, 0x22);
        this.lblPercentageSign.Margin = new Padding(0, 6, 6, 6);
        this.lblPercentageSign.Name = "lblPercetangeSign";
        this.lblPercentageSign.Size = new Size(15, 13);
        this.lblPercentageSign.TabIndex = 0x25;
        this.lblPercentageSign.Text = "%";
        this.lblEstimatedDate.Location = new Point(6, 0x48);
        this.lblEstimatedDate.Name = "lblEstimatedDate";
        this.lblEstimatedDate.Size = new Size(0x6a, 0x1b);
        this.lblEstimatedDate.TabIndex = 0x23;
        this.lblEstimatedDate.Text = "Estimated Date:";
        this.pnlMain.BackColor = Color.FromArgb(180, 0xd0, 0xf7);
        this.pnlMain.Controls.Add(this.cbEstimatedDate);
        this.pnlMain.Controls.Add(this.btnCancel);
        this.pnlMain.Controls.Add(this.btnSet);
        this.pnlMain.Controls.Add(this.lblEstimatedDate);
        this.pnlMain.Controls.Add(this.rbPercentage10);
        this.pnlMain.Controls.Add(this.rbPercentage20);
        this.pnlMain.Controls.Add(this.lblProbability);
        this.pnlMain.Controls.Add(this.rbPercentage30);
        this.pnlMain.Controls.Add(this.lblPercentageSign);
        this.pnlMain.Controls.Add(this.rbPercentage40);
        this.pnlMain.Controls.Add(this.txtAcceptChance);
        this.pnlMain.Controls.Add(this.rbPercentage50);
        this.pnlMain.Controls.Add(this.rbPercentage90);
        this.pnlMain.Controls.Add(this.rbPercentage60);
        this.pnlMain.Controls.Add(this.rbPercentage80);
        this.pnlMain.Controls.Add(this.rbPercentage70);
        this.pnlMain.Dock = DockStyle.Fill;
        this.pnlMain.Location = new Point(0, 0);
        this.pnlMain.Name = "panel1";
        this.pnlMain.Size = new Size(0x18a, 0x96);
        this.pnlMain.TabIndex = 28;
        this.cbEstimatedDate.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cbEstimatedDate.Location = new Point(0x90, 0x45);
        this.cbEstimatedDate.Name = "cbEstimatedDate";
        this.cbEstimatedDate.Size = new Size(0x76, 0x15);
        this.cbEstimatedDate.TabIndex = 0x2a;
        this.btnCancel.Location = new Point(0xf9, 110);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(0x4b, 0x17);
        this.btnCancel.TabIndex = 0x29;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new EventHandler(this.BtnCancel_Click);
        this.btnSet.Location = new Point(0x90, 110);
        this.btnSet.Name = "btnSet";
        this.btnSet.Size = new Size(0x4b, 0x17);
        this.btnSet.TabIndex = 0x28;
        this.btnSet.Text = "OK";
        this.btnSet.UseVisualStyleBackColor = true;
        this.btnSet.Click += new EventHandler(this.BtnSet_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(0x18a, 0x96);
        base.Controls.Add(this.pnlMain);
        base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
        base.Name = "SetProbability";
        this.Text = "Set Probability";
        base.Load += new EventHandler(this.SetProbabilityForm_Load);
        this.pnlMain.ResumeLayout(false);
        this.pnlMain.PerformLayout();
        base.ResumeLayout(false);
    }

    private void PercentButton_CheckedChanged(object sender, EventArgs e)
    {
        RadioButton radioButton = (RadioButton)sender;
        // Every button's Tag holds its percentage as text, so the tag serves as both the displayed
        // number and the stored value.
        this.txtAcceptChance.Text = radioButton.Tag.ToString();
        this.Settings.AcceptChance = NumberUtilities.ParseDouble(radioButton.Tag.ToString());
    }

    private void SetProbabilityForm_Load(object sender, EventArgs e)
    {
        // Adding a second binding for the same Text property throws, so any earlier binding is
        // removed before this handler re-adds one at the end.
        this.txtAcceptChance.DataBindings.Clear();
        this.btnCancel.Visible = !this.Settings.IsProbabilityForce;
        this.cbEstimatedDate.Items.Clear();
        DateTime now = DateTime.Now;
        // Produces 13 entries, from the current month through the same month a year later.
        DateTime last = DateTime.Now.AddMonths(12);
        while (now <= last)
        {
            this.cbEstimatedDate.Items.Add(now.ToString("MMMM/yyyy"));
            now = now.AddMonths(1);
        }
        if (!this.Settings.IsProbabilityForce)
        {
            this.OriginalAcceptChance = this.Settings.AcceptChance;
            for (int i = 0; i < this.PercentButtons.Length; i++)
            {
                // A button is chosen when AcceptChance equals its tag or lies strictly between the
                // tag and tag+10; for example 45 selects the 40 button, and 5 selects none.
                if ((this.Settings.AcceptChance == NumberUtilities.ParseDouble(this.PercentButtons[i].Tag.ToString())) || ((this.Settings.AcceptChance < (NumberUtilities.ParseDouble(this.PercentButtons[i].Tag.ToString()) + 10.0)) && (this.Settings.AcceptChance > NumberUtilities.ParseDouble(this.PercentButtons[i].Tag.ToString()))))
                {
                    // Checking a button raises PercentButton_CheckedChanged, which writes the
                    // button's tag into AcceptChance after OriginalAcceptChance is recorded.
                    this.PercentButtons[i].Checked = true;
                }
                else
                {
                    this.PercentButtons[i].Checked = false;
                }
            }
            for (int j = 0; j < this.cbEstimatedDate.Items.Count; j++)
            {
                // A saved date outside the listed months leaves nothing selected, which OK then
                // rejects.
                DateTime estimatedDate = this.Settings.EstimatedDate;
                if (this.cbEstimatedDate.Items[j].ToString().Equals(estimatedDate.ToString("MMMM/yyyy")))
                {
                    this.cbEstimatedDate.SelectedIndex = j;
                }
            }
        }
        else
        {
            // In forced mode the probability starts at zero, and OK refuses zero, so the user has
            // to pick a value.
            this.Settings.AcceptChance = 0.0;
            this.OriginalAcceptChance = this.Settings.AcceptChance;
        }
        // Bound last, after the button handlers have written AcceptChance, so the box shows the
        // final value.
        this.txtAcceptChance.DataBindings.Add(new Binding("Text", this.Settings, "AcceptChance"));
    }

    private void BtnSet_Click(object sender, EventArgs e)
    {
        // The selected month is written to Settings before any validation, so it persists even
        // when OK is refused.
        if (this.cbEstimatedDate.SelectedIndex != -1)
        {
            // The item text parses to the first day of that month under the current culture.
            DateTime time = DateTime.Parse(this.cbEstimatedDate.SelectedItem.ToString());
            this.Settings.EstimatedDate = time;
        }
        if (this.Settings.AcceptChance == 0.0)
        {
            MessageBox.Show("Please set the probability.", "Product Selection Program", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            // Setting None keeps the dialog open so the user can correct the input.
            base.DialogResult = DialogResult.None;
        }
        else if (this.cbEstimatedDate.SelectedIndex == -1)
        {
            MessageBox.Show("Please set the estimated date.", "Product Selection Program", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            base.DialogResult = DialogResult.None;
        }
        else if ((DateTime.Now.Year.Equals(this.Settings.EstimatedDate.Year) && (DateTime.Now.Month > this.Settings.EstimatedDate.Month)) || (DateTime.Now.Year > this.Settings.EstimatedDate.Year))
        {
            MessageBox.Show("Estimated Date should always be a future date", "Product Selection Program", MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
            base.DialogResult = DialogResult.None;
        }
        else
        {
            base.DialogResult = DialogResult.OK;
        }
    }

    private void BtnCancel_Click(object sender, EventArgs e)
    {
        // The box's rounded value must not be written back as the form closes.
        this.txtAcceptChance.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.Never;
        // Restores the value recorded at load, undoing changes the radio buttons made to Settings.
        this.Settings.AcceptChance = this.OriginalAcceptChance;
        base.Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            this.DisposeComponents();
        }
        base.Dispose(disposing);
    }
}
