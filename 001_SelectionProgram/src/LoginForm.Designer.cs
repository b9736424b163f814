using System;
using System.Windows.Forms;
using System.Data.Odbc;

public class LoginForm : System.Windows.Forms.Form
{
    #region Private Variables
    private Label lblSalesEngineer;
    private ComboBox cbSalesEngineers;
    private ToolTip toolTip;
    private System.Windows.Forms.Label lblPassword;
    private TextBox txtPassword;
    private Button btnOK;
    private System.ComponentModel.IContainer components = null;
    private OdbcConnection connection = null;
    private int loginAttempts = 0;


    private System.Windows.Forms.Timer searchTimer;
    #endregion

    #region Contructor Logic
    public LoginForm(OdbcConnection SelectionDbConnection)
    {
        bool flag = false;
        try
        {
            this.InitializeComponent();
            this.connection = SelectionDbConnection;
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                base.Dispose(true);
            }
        }
    }
    #endregion

    #region Dispose Logic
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

    private void DisposeComponents()
    {
        if (this.components != null)
        {
            this.components.Dispose();
        }
    }
    #endregion

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.lblSalesEngineer = new System.Windows.Forms.Label();
        this.cbSalesEngineers = new System.Windows.Forms.ComboBox();
        this.lblPassword = new System.Windows.Forms.Label();
        this.txtPassword = new System.Windows.Forms.TextBox();
        this.btnOK = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.searchTimer = new System.Windows.Forms.Timer(this.components);
        base.SuspendLayout();
        this.lblSalesEngineer.AutoSize = true;
        System.Drawing.Size size;
        this.lblSalesEngineer.Location = new System.Drawing.Point(14, 0x15);
        this.lblSalesEngineer.Name = "lblSalesEngineer";
        size = new System.Drawing.Size(0x4e, 13);
        this.lblSalesEngineer.Size = size;
        this.lblSalesEngineer.TabIndex = 0;
        this.lblSalesEngineer.Text = "Sales Engineer";
        this.cbSalesEngineers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbSalesEngineers.FormattingEnabled = true;
        this.cbSalesEngineers.Location = new System.Drawing.Point(0x7a, 0x16);
        this.cbSalesEngineers.Name = "cbSalesEngineers";
        size = new System.Drawing.Size(0xa2, 0x15);
        this.cbSalesEngineers.Size = size;
        this.cbSalesEngineers.TabIndex = 1;
        this.toolTip.SetToolTip(this.cbSalesEngineers, "Please Select Your Login ID");
        this.cbSalesEngineers.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbSalesEngineers_KeyPress);
        this.cbSalesEngineers.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbSalesEngineers_KeyDown);
        this.lblPassword.AutoSize = true;
        this.lblPassword.Location = new System.Drawing.Point(14, 0x3a);
        this.lblPassword.Name = "lblPassword";
        size = new System.Drawing.Size(0x35, 13);
        this.lblPassword.Size = size;
        this.lblPassword.TabIndex = 2;
        this.lblPassword.Text = "Password";
        this.txtPassword.Location = new System.Drawing.Point(0x7b, 0x3a);
        this.txtPassword.Name = "txtPassword";
        this.txtPassword.PasswordChar = '*';
        size = new System.Drawing.Size(160, 20);
        this.txtPassword.Size = size;
        this.txtPassword.TabIndex = 3;
        this.toolTip.SetToolTip(this.txtPassword, "Please Enter Your Password");
        this.btnOK.Location = new System.Drawing.Point(0x67, 0x65);
        this.btnOK.Name = "btnOK";
        size = new System.Drawing.Size(0x4b, 0x16);
        this.btnOK.Size = size;
        this.btnOK.TabIndex = 4;
        this.btnOK.Text = "OK";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        this.searchTimer.Interval = 10000; // 10 Seconds
        this.searchTimer.Tick += new System.EventHandler(this.searchTimer_Tick);

        base.AcceptButton = this.btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        size = new System.Drawing.Size(296, 135);
        base.ClientSize = size;
        base.Controls.Add(this.btnOK);
        base.Controls.Add(this.txtPassword);
        base.Controls.Add(this.lblPassword);
        base.Controls.Add(this.cbSalesEngineers);
        base.Controls.Add(this.lblSalesEngineer);
        base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        base.Name = "Login";
        base.ShowIcon = false;
        this.Text = "Login";
        base.Load += new System.EventHandler(this.LoginForm_Load);
        base.ResumeLayout(false);
        base.PerformLayout();
    }

    #region User Logic
    private void LoginForm_Load(object sender, System.EventArgs e) // Load User List
    {
        OdbcDataReader reader;
        ConfigItem item;
        OdbcCommand command;
        String query;
        MainForm mainForm = null;

        this.cbSalesEngineers.Items.Clear(); // Clear List
        mainForm = (MainForm)base.Owner;
        try
        {
            query = "SELECT SalesID,Salesman FROM Salesmen ORDER BY Salesman";
            command = new OdbcCommand(query + ";", this.connection);
            using (command)
            using (reader = command.ExecuteReader())
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    item = new ConfigItem(reader[1].ToString(), Convert.ToInt32(reader[0]));
                    this.cbSalesEngineers.Items.Add(item);
                }
            }
            this.loginAttempts = 0;
        }
        catch (Exception ex)
        {
            if (mainForm.IsConnectionOpen())
            {
                MessageBox.Show("A problem occured while loading user details. Contact support if this reoccurs.\n\n" + ex.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (mainForm.OpenConnections())
            {
                MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }

    private void btnOK_Click(object sender, System.EventArgs e) // Validate Login
    {
        OdbcCommand command;
        OdbcDataReader reader;
        MainForm mainForm = null;
        byte[] encoded = null;
        ConfigItem selectedUser = null;
        String query;
        String password;
        char[] chars = null;
        Scrambler scrambler;
        String expected;
        String stored = null;

        this.loginAttempts = this.loginAttempts + 1;
        mainForm = (MainForm)base.Owner;
        try
        {
            if (this.cbSalesEngineers.SelectedItem == null)
            {
                MessageBox.Show("Please select a User Name", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtPassword.Text = "";
                this.txtPassword.Focus();
            }
            else if (this.txtPassword.Text == "")
            {
                MessageBox.Show("Please enter a password", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.txtPassword.Text = "";
                this.txtPassword.Focus();
            }
            else if ((this.cbSalesEngineers.SelectedItem != null) && (this.txtPassword.Text != ""))
            {
                selectedUser = this.cbSalesEngineers.SelectedItem as ConfigItem;
                query = "SELECT SalesmanPassword, PasswordType, UserLevel, PriceControl,SalesCode FROM Salesmen WHERE SalesID = ?";
                command = new OdbcCommand(query, this.connection);
                command.Parameters.AddWithValue("@SalesID", selectedUser.propertyItemID);
                using (command)
                using (reader = command.ExecuteReader())
                if (reader.Read())
                {
                    password = this.txtPassword.Text;
                    scrambler = new Scrambler();
                    scrambler.InitKeyTable(0x7b);
                    encoded = scrambler.Encode(password.ToCharArray(), password.Length);
                    if (reader["PasswordType"].ToString() == "-1")
                    {
                        chars = new char[encoded.Length];
                        encoded.CopyTo(chars, 0);
                        expected = new string(chars);
                    }
                    else
                    {
                        expected = Convert.ToBase64String(encoded);
                    }
                    stored = reader[0].ToString();
                    int userLevel = 0;
                    Int32.TryParse(reader["UserLevel"].ToString(), out userLevel);
                    if (stored.Equals(expected))
                    {
                        mainForm.salesPerson = selectedUser.propertyItemName;
                        mainForm.salesUserLevel = userLevel;
                        mainForm.includeCosts = reader["PriceControl"].ToString() == "1" ? true : false;
                        mainForm.salesId = selectedUser.propertyItemID;
                        mainForm.SalesCode = reader["SalesCode"].ToString();
                        base.DialogResult = System.Windows.Forms.DialogResult.OK;
                        base.Hide();
                        return;
                    }
                    MessageBox.Show("Password Incorrect", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            if (this.loginAttempts >= 3)
            {
                MessageBox.Show("Invalid user detected.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                base.DialogResult = System.Windows.Forms.DialogResult.Abort;
            }
        }
        catch (Exception ex)
        {
            if (mainForm.IsConnectionOpen())
            {
                MessageBox.Show("A problem occured while validating user credentials. Contact support if this reoccurs.\n\n" + ex.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else if (mainForm.OpenConnections())
            {
                MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }
    #endregion

    #region Events
    private bool boolEscapePressed = false;
    private String SearchString;

    // User types a key - search the list for the typed text
    private void cbSalesEngineers_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        if (!this.boolEscapePressed)
        {
            searchTimer.Stop();
            searchTimer.Start();

            char ch = e.KeyChar;
            this.SearchString = this.SearchString + ch.ToString();
            for (int intCounter = 0; intCounter < this.cbSalesEngineers.Items.Count; intCounter++)
            {
                if (this.cbSalesEngineers.Items[intCounter].ToString().ToUpper().StartsWith(this.SearchString.ToUpper()))
                {
                    this.cbSalesEngineers.SelectedIndex = intCounter;
                    break;
                }
            }
            // Mark key as handled, to avoid other event loop processing
            e.Handled = true;
        }
    }

    private void cbSalesEngineers_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        this.boolEscapePressed = false;
        // Escape clears the search
        if (e.KeyCode == System.Windows.Forms.Keys.Escape)
        {
            this.SearchString = String.Empty;
            this.boolEscapePressed = true;
        }
    }

    private void searchTimer_Tick(object sender, System.EventArgs e)
    {
        this.searchTimer.Stop();
        this.SearchString = String.Empty;
    }

    #endregion
}
