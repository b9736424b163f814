/*
 * Adds, edits and retires contractor rows through ODBC. Each button handler checks its own
 * precondition, such as a non-blank company or a selected entry. It then passes Run an action word
 * for error messages, a parameterized statement, whether the text boxes supply parameters, and a
 * contractor id or -1 for none. Run executes the statement on the session's connection, has the
 * session reload its contractor list, and refills the list box from that list. Load calls Run
 * without a statement, only to fill the list. Failures end in a message box, and a dropped
 * connection is reopened before the user is asked to retry.
 */
using System;
using System.Data.Odbc;
using System.Windows.Forms;

/// <summary>
/// "Contractors": edits the local contractor list (the Contractors table of the quote database),
/// used when there is no customer database. Session must be set before the form loads; after each
/// change the session's contractor list is reloaded so the quote windows offer it.
/// </summary>
public class ContractorListForm : System.Windows.Forms.Form
{
    private System.Windows.Forms.ListBox contractorsListBox;
    private System.Windows.Forms.Label companyLabel;
    private System.Windows.Forms.TextBox companyTextBox;
    private System.Windows.Forms.Label contactLabel;
    private System.Windows.Forms.TextBox contactTextBox;
    private System.Windows.Forms.Label faxLabel;
    private System.Windows.Forms.TextBox faxTextBox;
    private System.Windows.Forms.Label emailLabel;
    private System.Windows.Forms.TextBox emailTextBox;
    private System.Windows.Forms.Button addButton;
    private System.Windows.Forms.Button updateButton;
    private System.Windows.Forms.Button deleteButton;
    private System.Windows.Forms.Button closeButton;

    /// <summary>
    /// Must be assigned before the form loads, because Run reads its connection and contractor list
    /// from the first call on.
    /// </summary>
    public MainForm Session = null;

    public ContractorListForm()
    {
        this.InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.contractorsListBox = new System.Windows.Forms.ListBox();
        this.companyLabel = new System.Windows.Forms.Label();
        this.companyTextBox = new System.Windows.Forms.TextBox();
        this.contactLabel = new System.Windows.Forms.Label();
        this.contactTextBox = new System.Windows.Forms.TextBox();
        this.faxLabel = new System.Windows.Forms.Label();
        this.faxTextBox = new System.Windows.Forms.TextBox();
        this.emailLabel = new System.Windows.Forms.Label();
        this.emailTextBox = new System.Windows.Forms.TextBox();
        this.addButton = new System.Windows.Forms.Button();
        this.updateButton = new System.Windows.Forms.Button();
        this.deleteButton = new System.Windows.Forms.Button();
        this.closeButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        this.contractorsListBox.Location = new System.Drawing.Point(12, 12);
        this.contractorsListBox.Size = new System.Drawing.Size(236, 186);
        this.contractorsListBox.SelectedIndexChanged += new System.EventHandler(this.ContractorsListBox_SelectedIndexChanged);
        this.companyLabel.Location = new System.Drawing.Point(260, 15);
        this.companyLabel.Size = new System.Drawing.Size(70, 20);
        this.companyLabel.Text = "Company";
        this.companyTextBox.Location = new System.Drawing.Point(335, 12);
        this.companyTextBox.Size = new System.Drawing.Size(180, 20);
        this.contactLabel.Location = new System.Drawing.Point(260, 41);
        this.contactLabel.Size = new System.Drawing.Size(70, 20);
        this.contactLabel.Text = "Contact";
        this.contactTextBox.Location = new System.Drawing.Point(335, 38);
        this.contactTextBox.Size = new System.Drawing.Size(180, 20);
        this.faxLabel.Location = new System.Drawing.Point(260, 67);
        this.faxLabel.Size = new System.Drawing.Size(70, 20);
        this.faxLabel.Text = "Fax";
        this.faxTextBox.Location = new System.Drawing.Point(335, 64);
        this.faxTextBox.Size = new System.Drawing.Size(180, 20);
        this.emailLabel.Location = new System.Drawing.Point(260, 93);
        this.emailLabel.Size = new System.Drawing.Size(70, 20);
        this.emailLabel.Text = "Email";
        this.emailTextBox.Location = new System.Drawing.Point(335, 90);
        this.emailTextBox.Size = new System.Drawing.Size(180, 20);
        this.addButton.Location = new System.Drawing.Point(263, 130);
        this.addButton.Size = new System.Drawing.Size(60, 23);
        this.addButton.Text = "Add";
        this.addButton.Click += new System.EventHandler(this.AddButton_Click);
        this.updateButton.Location = new System.Drawing.Point(327, 130);
        this.updateButton.Size = new System.Drawing.Size(60, 23);
        this.updateButton.Text = "Update";
        this.updateButton.Click += new System.EventHandler(this.UpdateButton_Click);
        this.deleteButton.Location = new System.Drawing.Point(391, 130);
        this.deleteButton.Size = new System.Drawing.Size(60, 23);
        this.deleteButton.Text = "Delete";
        this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
        this.closeButton.Location = new System.Drawing.Point(455, 175);
        this.closeButton.Size = new System.Drawing.Size(60, 23);
        this.closeButton.Text = "Close";
        this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
        this.ClientSize = new System.Drawing.Size(527, 210);
        this.Controls.Add(this.contractorsListBox);
        this.Controls.Add(this.companyLabel);
        this.Controls.Add(this.companyTextBox);
        this.Controls.Add(this.contactLabel);
        this.Controls.Add(this.contactTextBox);
        this.Controls.Add(this.faxLabel);
        this.Controls.Add(this.faxTextBox);
        this.Controls.Add(this.emailLabel);
        this.Controls.Add(this.emailTextBox);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.updateButton);
        this.Controls.Add(this.deleteButton);
        this.Controls.Add(this.closeButton);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.ShowIcon = false;
        this.Text = "Contractors";
        this.Load += new System.EventHandler(this.ContractorListForm_Load);
        this.ResumeLayout(false);
    }

    private void ContractorListForm_Load(Object sender, System.EventArgs e)
    {
        // A null query skips the database step and only refills the list from the session.
        this.Run("loading", null, false, -1);
    }

    private void ContractorsListBox_SelectedIndexChanged(Object sender, System.EventArgs e)
    {
        ContractorRecord contractor = this.contractorsListBox.SelectedItem as ContractorRecord;

        // With no selection, or an item that is not a ContractorRecord, the text boxes keep what
        // they hold.
        if (contractor != null)
        {
            this.companyTextBox.Text = contractor.Contractor;
            this.contactTextBox.Text = contractor.ContactPerson;
            this.faxTextBox.Text = contractor.Fax;
            this.emailTextBox.Text = contractor.EmailAddress;
        }
    }

    private void AddButton_Click(Object sender, System.EventArgs e)
    {
        // A blank or whitespace-only company name adds nothing, so no row gets an empty
        // Contractor.
        if (this.companyTextBox.Text.Trim().Length > 0)
        {
            this.Run("adding", "INSERT INTO Contractors (Contractor, Contact, Fax, EmailAddress, ContractorStatus) VALUES (?, ?, ?, ?, 0)", true, -1);
        }
    }

    private void UpdateButton_Click(Object sender, System.EventArgs e)
    {
        ContractorRecord contractor = this.contractorsListBox.SelectedItem as ContractorRecord;

        if (contractor != null && this.companyTextBox.Text.Trim().Length > 0)
        {
            // The four field values fill the SET markers in order, and the id is added last for
            // the WHERE marker.
            this.Run("updating", "UPDATE Contractors SET Contractor = ?, Contact = ?, Fax = ?, EmailAddress = ? WHERE ContractorID = ?", true, contractor.Contractor_ID);
        }
    }

    /// <summary>A deleted contractor is marked inactive, so the quotes that name it keep it.</summary>
    private void DeleteButton_Click(Object sender, System.EventArgs e)
    {
        ContractorRecord contractor = this.contractorsListBox.SelectedItem as ContractorRecord;

        if (contractor != null)
        {
            this.Run("deleting", "UPDATE Contractors SET ContractorStatus = 1 WHERE ContractorID = ?", false, contractor.Contractor_ID);
        }
    }

    private void CloseButton_Click(Object sender, System.EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Runs the statement (the text boxes fill its leading parameters when withFields, then the
    /// contractor id when given), then reloads the session's contractor list and shows it.
    /// </summary>
    private void Run(string action, string query, bool withFields, int contractorId)
    {
        try
        {
            if (query != null)
            {
                // ODBC binds "?" markers by position, not by the @ names used below, so the
                // AddWithValue calls must follow the placeholder order.
                OdbcCommand command = new OdbcCommand(query + ";", this.Session.connection);
                if (withFields)
                {
                    // Only the company name is trimmed; contact, fax and email are stored as
                    // typed.
                    command.Parameters.AddWithValue("@Contractor", this.companyTextBox.Text.Trim());
                    command.Parameters.AddWithValue("@Contact", this.contactTextBox.Text);
                    command.Parameters.AddWithValue("@Fax", this.faxTextBox.Text);
                    command.Parameters.AddWithValue("@EmailAddress", this.emailTextBox.Text);
                }
                if (contractorId != -1)
                {
                    command.Parameters.AddWithValue("@ContractorID", contractorId);
                }
                command.ExecuteNonQuery();
            }

            // The list box shows the session's reloaded copy, not local edits, so it matches what
            // the quote windows offer.
            this.Session.LoadContractors();
            this.contractorsListBox.Items.Clear();
            this.contractorsListBox.Items.AddRange(this.Session.contractors.ToArray());
        }
        catch (Exception ex)
        {
            // A closed connection is taken as the cause of the failure; if it reopens, the user is
            // asked to repeat the action.
            if (!this.Session.IsConnectionOpen())
            {
                if (this.Session.OpenConnections())
                {
                    System.Windows.Forms.MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
            else
            {
                // The action word fills the message, e.g. "A problem occured while updating
                // contractors."
                System.Windows.Forms.MessageBox.Show("A problem occured while " + action + " contractors. Contact support if this reoccurs.\n\n" + ex.Message, "Product Selection Program", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
