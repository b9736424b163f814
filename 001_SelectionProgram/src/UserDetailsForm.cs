/*
 * Creates a sales engineer, edits one, or changes the signed-in engineer's own password. Which of
 * these it does depends on the mode string, "Add", "Edit" or "ChangePWD", given to a constructor.
 * On Load it fills the fields from the constructor arguments or from the MainForm held in session,
 * and shows the sales-code controls only when a distribDatabase connection string is configured.
 * Typing a sales code looks up the matching salesperson's name in that database, and OK checks the
 * code there again before writing to the Salesmen table over session's settings connection. The
 * caller must set session before showing the form, since ChangePWD loading and every save read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
	using System.Data.Odbc;
	using System.Configuration;

	#pragma warning disable 1591
	public class UserDetailsForm : Form {
		#pragma warning restore 1591

		#pragma warning disable 1591
		private Label labelForName;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private TextBox textBoxName;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private Label labelForUserLevel;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private ComboBox comboBoxUserLevels;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private Label lblNewPW;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private TextBox textBoxNewPW;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private TextBox textBoxReEnterPW;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private Label lblReEnterPW;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private Button buttonOK;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private Button buttonCancel;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private Label lblSalesCode;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private TextBox txtSalesCode;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private Label lblDistribSalesPerson;
		#pragma warning restore 1591

		#pragma warning disable 1591
		private IContainer components1;
		#pragma warning restore 1591

		#pragma warning disable 1591
		/// <summary>
		/// Owning main form. It supplies the settings connection and salesId used for saves, the
		/// signed-in user's details for ChangePWD, and the reconnect calls used after a failure.
		/// </summary>
		public MainForm session;
		#pragma warning restore 1591

		/// <summary>
		/// Mode string, compared exactly. Any value other than the three handled ones makes Load
		/// fill in nothing and OK write nothing.
		/// </summary>
		private string _Type;
		private string userName;
		/// <summary>
		/// Index into the user-level combo (0 User, 1 Manager, 2 Administrator), the same number
		/// that is written to the UserLevel column.
		/// </summary>
		private int userLevel;
		private string passWord;
		private int userID;
		private string _SalesCode;

		#pragma warning disable 1591
		/// <summary>
		/// Keeps an existing record's values. Only Edit mode's Load copies them into the controls,
		/// and userID selects the row that Edit updates.
		/// </summary>
		public UserDetailsForm (string title, int userID, int userLevel, string password, string salesCode, string type)
		#pragma warning restore 1591
		{
			InitializeComponent();

			this.userName=title;
			this.userLevel=userLevel;
			this.passWord=password;
			this.userID=userID;
			this._Type=type;
			this._SalesCode=salesCode;
		}

		#pragma warning disable 1591
		/// <summary>
		/// Leaves the record fields at their defaults, which the Add and ChangePWD paths never
		/// read.
		/// </summary>
		public UserDetailsForm (string type)
		#pragma warning restore 1591
		{
			InitializeComponent();

			this._Type=type;
		}


		#pragma warning disable 1591
		protected override void Dispose (bool disposing)
		#pragma warning restore 1591
		{
			if (disposing)
			{
			  if (components1 != null)
			  {
				components1.Dispose();
			  }
			}
			base.Dispose( disposing );
		}

		#pragma warning disable 1591
		private void InitializeComponent ()
		#pragma warning restore 1591
		{
			this.labelForName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelForUserLevel = new System.Windows.Forms.Label();
			this.comboBoxUserLevels = new System.Windows.Forms.ComboBox();
			this.lblNewPW = new System.Windows.Forms.Label();
			this.textBoxNewPW = new System.Windows.Forms.TextBox();
			this.textBoxReEnterPW = new System.Windows.Forms.TextBox();
			this.lblReEnterPW = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.lblSalesCode = new System.Windows.Forms.Label();
			this.txtSalesCode = new System.Windows.Forms.TextBox();
			this.lblDistribSalesPerson = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelForName
			// 
			this.labelForName.AutoSize = true;
			this.labelForName.Location = new System.Drawing.Point(12, 25);
			this.labelForName.Name = "lblName";
			this.labelForName.Size = new System.Drawing.Size(116, 13);
			this.labelForName.TabIndex = 0;
			this.labelForName.Text = "Sales Engineer\'s Name";
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(148, 22);
			this.textBoxName.Name = "txtName";
			this.textBoxName.Size = new System.Drawing.Size(180, 20);
			this.textBoxName.TabIndex = 1;
			// 
			// labelForUserLevel
			// 
			this.labelForUserLevel.AutoSize = true;
			this.labelForUserLevel.Location = new System.Drawing.Point(12, 57);
			this.labelForUserLevel.Name = "lblULevel";
			this.labelForUserLevel.Size = new System.Drawing.Size(58, 13);
			this.labelForUserLevel.TabIndex = 2;
			this.labelForUserLevel.Text = "User Level";
			// 
			// comboBoxUserLevels
			// 
			this.comboBoxUserLevels.FormattingEnabled = true;
			// Item order matters here: the selected index, not the text, is saved as UserLevel, so
			// choosing Manager writes 1.
			this.comboBoxUserLevels.Items.AddRange(new object[] {
            "User",
            "Manager",
            "Administrator"});
			this.comboBoxUserLevels.Location = new System.Drawing.Point(148, 54);
			this.comboBoxUserLevels.Name = "cbUserLevels";
			this.comboBoxUserLevels.Size = new System.Drawing.Size(180, 21);
			this.comboBoxUserLevels.TabIndex = 3;
			// 
			// lblNewPW
			// 
			this.lblNewPW.AutoSize = true;
			this.lblNewPW.Location = new System.Drawing.Point(12, 92);
			this.lblNewPW.Name = "lblNewPW";
			this.lblNewPW.Size = new System.Drawing.Size(78, 13);
			this.lblNewPW.TabIndex = 4;
			this.lblNewPW.Text = "New Password";
			// 
			// textBoxNewPW
			// 
			this.textBoxNewPW.Location = new System.Drawing.Point(148, 92);
			this.textBoxNewPW.Name = "txtNewPW";
			this.textBoxNewPW.PasswordChar = '*';
			this.textBoxNewPW.Size = new System.Drawing.Size(180, 20);
			this.textBoxNewPW.TabIndex = 5;
			// 
			// textBoxReEnterPW
			// 
			this.textBoxReEnterPW.Location = new System.Drawing.Point(148, 123);
			this.textBoxReEnterPW.Name = "txtReEnterPW";
			this.textBoxReEnterPW.PasswordChar = '*';
			this.textBoxReEnterPW.Size = new System.Drawing.Size(180, 20);
			this.textBoxReEnterPW.TabIndex = 7;
			// 
			// lblReEnterPW
			// 
			this.lblReEnterPW.AutoSize = true;
			this.lblReEnterPW.Location = new System.Drawing.Point(12, 123);
			this.lblReEnterPW.Name = "lblReEnterPW";
			this.lblReEnterPW.Size = new System.Drawing.Size(98, 13);
			this.lblReEnterPW.TabIndex = 6;
			this.lblReEnterPW.Text = "Re-Enter Password";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(32, 187);
			this.buttonOK.Name = "btnOK";
			this.buttonOK.Size = new System.Drawing.Size(106, 23);
			this.buttonOK.TabIndex = 8;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Clicked);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(162, 187);
			this.buttonCancel.Name = "btnCancel";
			this.buttonCancel.Size = new System.Drawing.Size(106, 23);
			this.buttonCancel.TabIndex = 9;
			this.buttonCancel.Text = "Close";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Clicked);
			// 
			// lblSalesCode
			// 
			this.lblSalesCode.AutoSize = true;
			this.lblSalesCode.Location = new System.Drawing.Point(12, 157);
			this.lblSalesCode.Name = "lblSalesCode";
			this.lblSalesCode.Size = new System.Drawing.Size(61, 13);
			this.lblSalesCode.TabIndex = 10;
			this.lblSalesCode.Text = "Sales Code";
			// 
			// txtSalesCode
			// 
			this.txtSalesCode.Location = new System.Drawing.Point(148, 154);
			this.txtSalesCode.Name = "txtSalesCode";
			this.txtSalesCode.Size = new System.Drawing.Size(60, 20);
			this.txtSalesCode.TabIndex = 11;
			this.txtSalesCode.TextChanged += new System.EventHandler(this.txtSalesCode_TextChanged);
			// 
			// lblDistribSalesPerson
			// 
			this.lblDistribSalesPerson.AutoSize = true;
			this.lblDistribSalesPerson.Location = new System.Drawing.Point(225, 157);
			this.lblDistribSalesPerson.Name = "lblDistribSalesPerson";
			this.lblDistribSalesPerson.Size = new System.Drawing.Size(0, 13);
			this.lblDistribSalesPerson.TabIndex = 12;
			// 
			// UserDetails
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(340, 220);
			this.Controls.Add(this.lblDistribSalesPerson);
			this.Controls.Add(this.txtSalesCode);
			this.Controls.Add(this.lblSalesCode);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxReEnterPW);
			this.Controls.Add(this.lblReEnterPW);
			this.Controls.Add(this.textBoxNewPW);
			this.Controls.Add(this.lblNewPW);
			this.Controls.Add(this.comboBoxUserLevels);
			this.Controls.Add(this.labelForUserLevel);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelForName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UserDetails";
			this.ShowIcon = false;
			this.Text = "Sales Engineer Details";
			this.Load += new System.EventHandler(this.onLoad);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		/// <summary>
		/// Saves according to the mode, but only when the new-password box is not empty; with that
		/// box empty the click does nothing. Any exception goes to the catch, which tells a lost
		/// connection apart from other errors.
		/// </summary>
		private void buttonOK_Clicked (object sender, EventArgs e)
		{
			string SalesCodeFormatted;
			OdbcConnection myDistribConn = null;

			try
			{
			  if (!string.IsNullOrEmpty(this.textBoxNewPW.Text))
			  {
				string pwToEncrypt=this.textBoxNewPW.Text;

				// Scrambles the typed password with a fixed key-table seed and Base64-encodes it.
				// That string, not the typed text, is what the INSERT and UPDATE statements store.
				Scrambler en=new Scrambler();
				en.InitKeyTable(123);
				byte[] result=en.Encode(pwToEncrypt.ToCharArray(),pwToEncrypt.Length);
				String myString=System.Convert.ToBase64String(result);

				 if (!string.IsNullOrEmpty(this.txtSalesCode.Text))
				 {
					// Codes are stored and looked up in upper case, so "ab12" is saved as "AB12".
					// An empty box saves an empty string rather than NULL.
					SalesCodeFormatted = this.txtSalesCode.Text.ToUpper();
				 }	
				 else
				 {
					SalesCodeFormatted = string.Empty;
				 }

				 // Checks the code against the salespeople table only when the sales-code box is
				 // visible, which Load ties to a configured distribDatabase string. An unknown
				 // code ends the click before any write.
				 if(this.txtSalesCode.Visible && !string.IsNullOrEmpty(SalesCodeFormatted))
				 { 
					 myDistribConn = new OdbcConnection (System.Configuration.ConfigurationManager.ConnectionStrings["distribDatabase"].ConnectionString);
					 myDistribConn.Open();
						
					 string acnqry = @"SELECT * FROM salespeople WHERE SalesPerson=?";
					 OdbcCommand selCmd   = new OdbcCommand(acnqry, myDistribConn);
					 selCmd.Parameters.AddWithValue("@SalesPerson", SalesCodeFormatted);
					 OdbcDataReader selReader = selCmd.ExecuteReader();

					 // Any matching row is enough, and the row's contents are never read.
					 if(!selReader.HasRows)
					 {
						 MessageBox.Show("Sales Code does not exist in the Distrib/Dalsario",
											"Product Selection Program",
											MessageBoxButtons.OK,
											MessageBoxIcon.Information);
						myDistribConn.Close();
						return;
					 }	
					 myDistribConn.Close();
				 }	
				 
				 //changing password
				 if(this._Type.Equals("ChangePWD"))
				 {
				   // ChangePWD updates the signed-in user's row, chosen by session.salesId, and
				   // resets PasswordType to 0. On success it closes the form without setting
				   // DialogResult.
				   if (this.textBoxNewPW.Text.Equals(this.textBoxReEnterPW.Text))
				   {
					 string sqlString2 = "UPDATE Salesmen SET SalesmanPassword=?, PasswordType=0,SalesCode=? WHERE SalesID = ?";
					 OdbcCommand thisUser = new OdbcCommand(sqlString2 + ";", this.session.settingsConnection);
					 thisUser.Parameters.AddWithValue("@SalesmanPassword", myString);
					 thisUser.Parameters.AddWithValue("@SalesCode", SalesCodeFormatted);
					 thisUser.Parameters.AddWithValue("@SalesID", this.session.salesId);
					 Int32 recsAffected = thisUser.ExecuteNonQuery();                    
					 this.Close();
				   }
				   else if (!(this.textBoxNewPW.Text.Equals(this.textBoxReEnterPW.Text)))
				   {
					 MessageBox.Show("Both Passwords do not Match",
									"Product Selection Program",
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);

				   }
				   else if (string.IsNullOrEmpty(this.textBoxNewPW.Text) || string.IsNullOrEmpty(this.textBoxReEnterPW.Text))
				   {
					   MessageBox.Show("Please enter both passwords",
									"Product Selection Program",
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);
				   }
				 }
				 else if(this._Type.Equals("Add"))
				 {
					// Add needs matching passwords and a selected level; otherwise the mismatch
					// message is shown and nothing is written.
					if (this.textBoxNewPW.Text.Equals(this.textBoxReEnterPW.Text) && this.comboBoxUserLevels.SelectedIndex != -1)
					{
						object nm = null;

						// A blank name is stored as database NULL rather than as an empty string.
						if (string.IsNullOrEmpty(this.textBoxName.Text))
							nm = DBNull.Value;
						else
							nm = this.textBoxName.Text;

						// New rows start with SalesStatus, PasswordType and PriceControl at 0.
						// ODBC ? markers are positional, so parameters must be added in column
						// order whatever names they are given.
						string sqlString1 = "INSERT INTO Salesmen(Salesman,SalesStatus,SalesmanPassword,UserLevel,PasswordType,PriceControl,SalesCode) VALUES(?,0,?,?, 0,0,?)";
						OdbcCommand createNewUser = new OdbcCommand(sqlString1 + ";", this.session.settingsConnection);
						createNewUser.Parameters.AddWithValue("@Salesman", nm);
						createNewUser.Parameters.AddWithValue("@SalesmanPassword", myString);
						createNewUser.Parameters.AddWithValue("@UserLevel", this.comboBoxUserLevels.SelectedIndex);
						createNewUser.Parameters.AddWithValue("@SalesCode", SalesCodeFormatted);
						Int32 recsAffected1 = createNewUser.ExecuteNonQuery();
						// Setting DialogResult on a dialog shown modally closes it and reports OK
						// to the caller.
						this.DialogResult = System.Windows.Forms.DialogResult.OK;
					}
					else
					{
							MessageBox.Show("Both Passwords do not Match",
									"Product Selection Program",
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);
					}
				}
				else if(this._Type.Equals("Edit"))
				{ 
					//change both password and level and check if password was changed
					if (this.textBoxNewPW.Text.Equals(this.textBoxReEnterPW.Text) && this.comboBoxUserLevels.SelectedIndex != -1 && !this.textBoxNewPW.Text.Equals(this.passWord))
					{
						// The password was changed and confirmed, so this rewrites the name,
						// level, code and the newly scrambled password in the row picked by
						// userID.
						object user = null;

						if (string.IsNullOrEmpty(this.textBoxName.Text))
							user = DBNull.Value;
						else
							user = this.textBoxName.Text;

						string sqlString1 = "UPDATE Salesmen SET Salesman=?, SalesStatus=0, SalesmanPassword=?, UserLevel=?, PasswordType=0,SalesCode=? WHERE SalesID=?";
						OdbcCommand thisUser = new OdbcCommand(sqlString1 + ";", this.session.settingsConnection);
						thisUser.Parameters.AddWithValue("@Salesman", user);
						thisUser.Parameters.AddWithValue("@SalesmanPassword", myString);
						thisUser.Parameters.AddWithValue("@UserLevel", this.comboBoxUserLevels.SelectedIndex);
						thisUser.Parameters.AddWithValue("@SalesCode", SalesCodeFormatted);
						thisUser.Parameters.AddWithValue("@SalesID", this.userID);
						Int32 recsAffected = thisUser.ExecuteNonQuery();
						this.DialogResult = System.Windows.Forms.DialogResult.OK;
					}
					else if (!(this.textBoxNewPW.Text.Equals(this.textBoxReEnterPW.Text)))
					{
						MessageBox.Show("Both Passwords do not Match",
									"Product Selection Program",
									MessageBoxButtons.OK,
									MessageBoxIcon.Information);
					}
					else if (this.textBoxNewPW.Text.Equals(this.passWord))
					{
						// The password still equals the prefilled value, so this runs the same
						// update without SalesmanPassword and the stored value stays as it is. For
						// example, an Edit user who only changes the level leaves both boxes as
						// Load filled them.
						object user1 = null;

						if (string.IsNullOrEmpty(this.textBoxName.Text))
							user1 = DBNull.Value;
						else
							user1 = this.textBoxName.Text;

						string sqlString2 = "UPDATE Salesmen SET Salesman=?, SalesStatus=0, UserLevel=?,SalesCode=? WHERE SalesID=?";
						OdbcCommand thisUsr = new OdbcCommand(sqlString2 + ";", this.session.settingsConnection);
						thisUsr.Parameters.AddWithValue("@Salesman", user1);
						thisUsr.Parameters.AddWithValue("@UserLevel", this.comboBoxUserLevels.SelectedIndex);
						thisUsr.Parameters.AddWithValue("@SalesCode", SalesCodeFormatted);
						thisUsr.Parameters.AddWithValue("@SalesID", this.userID);
						Int32 recsAffected1 = thisUsr.ExecuteNonQuery();
						this.DialogResult = System.Windows.Forms.DialogResult.OK;
					}
				}
			  }
			}
			catch (Exception thr)
			{
			 // The lookup connection is opened and closed within each click, so it is closed here
			 // as well if the failure left it open.
			 if (myDistribConn!=null && myDistribConn.State == System.Data.ConnectionState.Open)
					myDistribConn.Close();
				// A failure while the session's connection is closed is treated as a network drop.
				// The code makes one attempt to reopen, and the message says whether that worked;
				// any other failure shows the exception text.
				if (!session.IsConnectionOpen())
				{
					if (session.OpenConnections())
						MessageBox.Show("Network connection temporarily lost; please retry.",
										"Product Selection Program",
										MessageBoxButtons.OK,
										MessageBoxIcon.Warning);
					else
						MessageBox.Show("Network connection un-available. Please check and retry.",
										"Product Selection Program",
										MessageBoxButtons.OK,
										MessageBoxIcon.Error);
				}
				else
					MessageBox.Show("A problem occured while updating user details. Contact support if this reoccurs.\n\n" + thr.Message,
									"Product Selection Program",
									MessageBoxButtons.OK,
									MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Fills the controls according to the mode. ChangePWD takes the name, level and sales code
		/// from the session and locks the name and level, while Edit takes them and the password
		/// from the constructor.
		/// </summary>
		private void onLoad (object sender, EventArgs e) 
		{
		  //setup all fields based on data given by parent
		  
		  if (this._Type.Equals("ChangePWD"))
		  {
			this.textBoxName.Text = this.session.salesPerson;
			this.comboBoxUserLevels.SelectedIndex = this.session.salesUserLevel;
			this.textBoxName.Enabled = false;
			this.comboBoxUserLevels.Enabled = false;

			this.txtSalesCode.Text = this.session.SalesCode;
		  }
		  else if (this._Type.Equals("Edit"))
		  {
			this.textBoxName.Text = this.userName;
			this.comboBoxUserLevels.SelectedIndex = this.userLevel;
			// Putting the stored value into both boxes is what lets OK tell an unchanged password
			// from a new one.
			this.textBoxNewPW.Text = this.passWord;
			this.textBoxReEnterPW.Text = this.passWord;

			this.txtSalesCode.Text = this._SalesCode;
		  }

		   try 
		   {
				// Shows the sales-code controls only when the distribDatabase entry has a
				// non-empty connection string. A missing entry makes the indexer return null, so
				// reading ConnectionString throws and the catch hides them.
				this.lblSalesCode.Visible = (string.IsNullOrEmpty(System.Configuration.ConfigurationManager.ConnectionStrings["distribDatabase"].ConnectionString) ? 0 : 1) != 0;
				this.txtSalesCode.Visible = (string.IsNullOrEmpty(System.Configuration.ConfigurationManager.ConnectionStrings["distribDatabase"].ConnectionString) ? 0 : 1) != 0;
		   }
		   catch (Exception  e1)
		   {
			   lblSalesCode.Visible = false;
			   txtSalesCode.Visible = false;
		   }
		}

		private void buttonCancel_Clicked (object sender, EventArgs e) 
		{
		  Close();
		}

		/// <summary>
		/// Runs on every change to the box, including Load's prefill. Each run opens a fresh
		/// connection, shows the matching salesperson's Name, or clears the label when nothing
		/// matches.
		/// </summary>
		private void txtSalesCode_TextChanged(object sender, EventArgs e)
		{
			string acnqry = null;
			OdbcConnection myDistribConn=null;
			OdbcDataReader selReader = null;

			try
			{
				myDistribConn = new OdbcConnection (System.Configuration.ConfigurationManager.ConnectionStrings["distribDatabase"].ConnectionString);
				myDistribConn.Open();
						
				acnqry = @"SELECT * FROM salespeople WHERE SalesPerson=?";
				OdbcCommand selCmd   = new OdbcCommand(acnqry, myDistribConn);
				selCmd.Parameters.AddWithValue("@SalesPerson", this.txtSalesCode.Text.ToUpper());
				selReader = selCmd.ExecuteReader();

				if(selReader.Read())
				{
				   this.lblDistribSalesPerson.Text = selReader["Name"].ToString();
				}
				else
				{
					this.lblDistribSalesPerson.Text = string.Empty;
				}
				myDistribConn.Close();
			}	
			catch (Exception thr)
			{
				// Failures, such as a missing distribDatabase entry, are swallowed and leave the
				// label showing its last text. The handler only closes the connection if it is
				// still open.
				if (myDistribConn!=null && myDistribConn.State == System.Data.ConnectionState.Open)
					myDistribConn.Close();
			}
		}
	}
