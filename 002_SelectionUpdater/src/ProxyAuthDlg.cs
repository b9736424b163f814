/*
 * Asks the user for a proxy address and the credentials it needs. The caller can set Proxy before
 * showing the dialog, and Shown copies that value into the proxy box; the username and password
 * boxes start empty. OK copies all three boxes into the properties, and the buttons' DialogResult
 * values close the dialog and tell the caller which was chosen. After Cancel the properties keep
 * whatever values they had before.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelectionUpdater
{
    public class ProxyAuthDlg : Form
    {
        private TextBox txtUsername;
        private Label label1;
        private TextBox txtPassword;
        private Label label2;
        private Label label3;
        private TextBox txtProxy;
        private Button btnOK;
        private Button btnCancel;
        private Label label4;
        private Label label5;
        private Container components = null;

        /// <summary>
        /// Backing values for the properties, filled from the text boxes only when OK is clicked.
        /// </summary>
        private string m_strProxy,m_strUser,m_strPass;

        public ProxyAuthDlg()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components!=null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.txtUsername = new TextBox();
            this.label1 = new Label();
            this.txtPassword = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.txtProxy = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.label4 = new Label();
            this.label5 = new Label();
            this.SuspendLayout();
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new Point(101, 91);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new Size(146, 20);
            this.txtUsername.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(27, 94);
            this.label1.Name = "label1";
            this.label1.Size = new Size(58, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Username:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(101, 117);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(146, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(27, 120);
            this.label2.Name = "label2";
            this.label2.Size = new Size(56, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Password:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(27, 68);
            this.label3.Name = "label3";
            this.label3.Size = new Size(36, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Proxy:";
            // 
            // txtProxy
            // 
            this.txtProxy.Location = new Point(101, 65);
            this.txtProxy.Name = "txtProxy";
            this.txtProxy.Size = new Size(146, 20);
            this.txtProxy.TabIndex = 5;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(60, 148);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(141, 148);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.Location = new Point(12, 9);
            this.label4.Name = "label4";
            this.label4.Size = new Size(257, 30);
            this.label4.TabIndex = 9;
            this.label4.Text = "In order to check for updates, your proxy server requires authentication.";
            // 
            // label5
            // 
            this.label5.Location = new Point(12, 48);
            this.label5.Name = "label5";
            this.label5.Size = new Size(257, 14);
            this.label5.TabIndex = 10;
            this.label5.Text = "Please enter your credentials:";
            // 
            // ProxyAuthDlg
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(276, 187);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtProxy);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtUsername);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProxyAuthDlg";
            this.Text = "Proxy Server";
            this.Shown += new EventHandler(this.ProxyAuthDlg_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public string Proxy
        {
            get { return m_strProxy; }
            set { m_strProxy = value; }
        }

        public string Username
        {
            get { return m_strUser; }
            set { m_strUser = value; }
        }

        public string Password
        {
            get { return m_strPass; }
            set { m_strPass = value; }
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            Proxy = txtProxy.Text;
            Username = txtUsername.Text;
            Password = txtPassword.Text;
        }

        private void ProxyAuthDlg_Shown(object sender, EventArgs e)
        {
            // Pre-fills the proxy box from the value the caller set. Username and password are not
            // carried in this way.
            txtProxy.Text=Proxy;


        }
    }
}
