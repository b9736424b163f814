/*
 * A Windows Forms dialog that lists the active rows of the Salesmen table, read through the shared
 * settings connection of the MainForm held in Session, and lets the user open an add or edit
 * details dialog or delete the selected row. Session must be assigned before the form loads,
 * because Load reads its user level and PopulateUsers reads its connection. Edit, Delete and
 * PopulateUsers each catch any exception, check whether the session connection is still open, try
 * to reopen it if not, and show one of three messages. After a details dialog returns OK the list
 * is rebuilt from the database, while a delete removes the item from the list directly.
 */
using System;
using System.Windows.Forms;
using System.Data.Odbc;

public class EditUsersForm : System.Windows.Forms.Form
{
    private System.Windows.Forms.ListBox usersListBox;
    private System.Windows.Forms.Button addButton;
    private System.Windows.Forms.Button deleteButton;
    private System.Windows.Forms.Button editButton;
    private System.Windows.Forms.Button closeButton;

    /// <summary>
    /// Cached copy of Session.settingsConnection, reassigned by the edit handler and PopulateUsers;
    /// the delete handler uses the session's connection directly instead.
    /// </summary>
    private System.Data.Odbc.OdbcConnection connection = null;

    /// <summary>
    /// Must be set by the caller before the form is shown; the Load handler dereferences it outside
    /// any try block, so a null here throws there.
    /// </summary>
    public MainForm Session = null;
    private System.ComponentModel.Container components = null;

    public EditUsersForm()
    {
        this.InitializeComponent();
    }

    private void DisposeComponents()
    {
        if (this.components != null)
            this.components.Dispose();
    }

    private void InitializeComponent()
    {
        this.usersListBox = new System.Windows.Forms.ListBox();
        this.addButton = new System.Windows.Forms.Button();
        this.deleteButton = new System.Windows.Forms.Button();
        this.editButton = new System.Windows.Forms.Button();
        this.closeButton = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // lbUsers
        // 
        this.usersListBox.FormattingEnabled = true;
        this.usersListBox.Location = new System.Drawing.Point(12, 12);
        this.usersListBox.Name = "lbUsers";
        this.usersListBox.Size = new System.Drawing.Size(236, 134);
        this.usersListBox.TabIndex = 0;
        // 
        // btnAdd
        // 
        this.addButton.Location = new System.Drawing.Point(271, 12);
        this.addButton.Name = "btnAdd";
        this.addButton.Size = new System.Drawing.Size(60, 21);
        this.addButton.TabIndex = 1;
        this.addButton.Text = "Add";
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += new System.EventHandler(this.AddButton_Click);
        // 
        // btnDelete
        // 
        this.deleteButton.Location = new System.Drawing.Point(272, 83);
        this.deleteButton.Name = "btnDelete";
        this.deleteButton.Size = new System.Drawing.Size(59, 21);
        this.deleteButton.TabIndex = 2;
        this.deleteButton.Text = "Delete";
        this.deleteButton.UseVisualStyleBackColor = true;
        this.deleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
        // 
        // btnEdit
        // 
        this.editButton.Location = new System.Drawing.Point(272, 47);
        this.editButton.Name = "btnEdit";
        this.editButton.Size = new System.Drawing.Size(60, 21);
        this.editButton.TabIndex = 3;
        this.editButton.Text = "Edit";
        this.editButton.UseVisualStyleBackColor = true;
        this.editButton.Click += new System.EventHandler(this.EditButton_Click);
        // 
        // btnCancel
        // 
        this.closeButton.Location = new System.Drawing.Point(272, 119);
        this.closeButton.Name = "btnCancel";
        this.closeButton.Size = new System.Drawing.Size(59, 21);
        this.closeButton.TabIndex = 4;
        this.closeButton.Text = "Close";
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new System.EventHandler(this.CloseButton_Click);
        // 
        // EditUsers
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(341, 173);
        this.Controls.Add(this.closeButton);
        this.Controls.Add(this.editButton);
        this.Controls.Add(this.deleteButton);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.usersListBox);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "EditUsers";
        this.ShowIcon = false;
        this.Text = "Sales Engineers";
        this.Load += new System.EventHandler(this.EditUsersForm_Load);
        this.ResumeLayout(false);
    }

    private void EditUsersForm_Load(Object sender, System.EventArgs e)
    {
        // Only user level 2 keeps Add and Delete visible; any other level, such as 1, leaves just
        // Edit and Close.
        if (this.Session.salesUserLevel != 2)
        {
            this.addButton.Visible = false;
            this.deleteButton.Visible = false;
        }

        // Runs after the visibility change, so the list is filled whatever the user level.
        this.PopulateUsers();
    }

    private void AddButton_Click(Object sender, System.EventArgs e)
    {
        UserDetailsForm form = null;

        // Add mode takes no ID; the dialog receives the session below so it can reach the
        // database.
        form = new UserDetailsForm("Add");
        form.Top = 5;
        form.Left = 5;
        form.session = this.Session;
        form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

        // ShowDialog blocks until the dialog closes; only OK reloads the list, so Cancel leaves it
        // as it was.
        DialogResult result = form.ShowDialog();

        if (result == System.Windows.Forms.DialogResult.OK)
        {
            this.PopulateUsers();
        }
    }

    private void EditButton_Click(Object sender, System.EventArgs e)
    {
        System.Data.Odbc.OdbcDataReader reader = null;
        System.Exception exception = null;
        ConfigItem item = null;
        System.Data.Odbc.OdbcCommand command = null;
        string query;

        command = null;
        reader = null;
        exception = null;

        try
        {
            // With no selection the handler does nothing and shows no message.
            if (this.usersListBox.SelectedIndex != (-1))
            {
                // PopulateUsers adds only ConfigItem objects, which is why this cast holds.
                item = (ConfigItem)this.usersListBox.SelectedItem;

                this.connection = this.Session.settingsConnection;

                query = "SELECT UserLevel,SalesmanPassword,SalesCode ";
                query += "FROM Salesmen ";
                // ODBC binds parameters by the position of each ? placeholder, so the name given
                // to AddWithValue plays no part; order of Parameters must match order of
                // placeholders.
                query += "WHERE SalesID = ?";

                command = new System.Data.Odbc.OdbcCommand(query + ";", this.connection);
                command.Parameters.AddWithValue("@SalesID", item.propertyItemID);
                reader = command.ExecuteReader();

                // The result of Read is not checked; if the row no longer exists, reading
                // reader[0] throws and the catch block shows the loading error.
                reader.Read();

                // UserLevel and SalesmanPassword are read by position 0 and 1 and SalesCode by
                // name, so reordering the SELECT columns changes what the dialog receives.
                UserDetailsForm form = new UserDetailsForm(item.propertyItemName, item.propertyItemID, System.Convert.ToInt32(reader[0]), reader[1].ToString(), reader["SalesCode"].ToString(), "Edit");
                // The reader is closed before the modal dialog opens, so it is not held open while
                // the user edits.
                reader.Close();
                form.Top = 5;
                form.Left = 5;
                form.session = this.Session;
                form.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

                DialogResult result = form.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    this.PopulateUsers();
                }
            }
        }
        catch (Exception ex)
        {
            exception = ex;

            // A closed connection is taken as a network drop: a successful reopen asks the user to
            // retry, a failed one reports the network as unavailable; an open connection means
            // some other error, whose message is shown.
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
                System.Windows.Forms.MessageBox.Show("A problem occured while loading user details. Contact support if this reoccurs.\n\n" + exception.Message, "Product Selection Program", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }

    private void DeleteButton_Click(Object sender, System.EventArgs e)
    {
        ConfigItem item = null;
        System.Exception exception = null;
        System.Data.Odbc.OdbcCommand command = null;
        string query = null;

        command = null;
        exception = null;

        try
        {
            if (this.usersListBox.SelectedIndex != (-1))
            {
                item = (ConfigItem)this.usersListBox.SelectedItem;

                query = "DELETE FROM Salesmen WHERE SalesID = ?";
                command = new OdbcCommand(query + ";", this.Session.settingsConnection);
                command.Parameters.AddWithValue("@SalesID", item.propertyItemID);

                // Only exactly one affected row counts as success; zero rows, for example a row
                // already removed, leaves the list unchanged without any message.
                Int32 rowsAffected = command.ExecuteNonQuery();

                if (rowsAffected == 1)
                {
                    // The item is removed locally rather than by re-querying, so other changes
                    // made elsewhere are not picked up here.
                    this.usersListBox.Items.Remove(item);
                    this.usersListBox.Refresh();
                }
            }
        }
        catch (Exception ex)
        {
            exception = ex;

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
                System.Windows.Forms.MessageBox.Show("A problem occured while deleting user details. Contact support if this reoccurs.\n\n" + exception.Message, "Product Selection Program", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }

    private void CloseButton_Click(Object sender, System.EventArgs e)
    {
        this.Close();
    }

    private void PopulateUsers()
    {
        System.Data.Odbc.OdbcDataReader reader = null;
        System.Exception exception = null;
        ConfigItem item = null;
        System.Data.Odbc.OdbcCommand command = null;
        string query;

        command = null;
        reader = null;
        item = null;
        exception = null;

        try
        {
            this.connection = this.Session.settingsConnection;

            // The list is cleared before the query, so if it fails the list stays empty rather
            // than showing stale entries.
            this.usersListBox.Items.Clear();

            // Only rows with SalesStatus 0 are listed, sorted by name; column 0 is the ID and
            // column 1 the name, matching the reads below.
            query = "SELECT SalesID,Salesman FROM Salesmen WHERE SalesStatus = 0 ORDER BY Salesman";

            command = new System.Data.Odbc.OdbcCommand(query + ";", this.connection);
            reader = command.ExecuteReader();

            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    // Each entry pairs the display name with its SalesID, which the edit and
                    // delete handlers later read back.
                    item = new ConfigItem(reader[1].ToString(), System.Convert.ToInt32(reader[0]));

                    this.usersListBox.Items.Add(item);
                }
            }
        }
        catch (Exception ex)
        {
            exception = ex;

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
                System.Windows.Forms.MessageBox.Show("A problem occured while populating user details. Contact support if this reoccurs.\n\n" + exception.Message, "Product Selection Program", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        finally
        {
            // Reader stays null when ExecuteReader throws, hence the check; otherwise it is closed
            // whether or not reading succeeded.
            if (reader != null)
            {
                reader.Close();
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        // When disposing, components are released first, and the finally block makes sure
        // base.Dispose still runs if that throws.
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
        } // end if-else
    } // end of Dispose
}
