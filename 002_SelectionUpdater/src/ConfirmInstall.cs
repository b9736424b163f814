/*
 * A modal confirmation shown before updating. Each button's DialogResult closes the dialog when it
 * is shown modally, and Enter acts as Install while Escape acts as Cancel. The caller must set
 * UpdateCount before showing the dialog, because only that setter writes the label text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelectionUpdater
{
    /// <summary>
    /// Says how many updates wait. Install returns OK, Skip returns Ignore (the updates are marked
    /// as installed without downloading them) and Cancel returns Cancel.
    /// </summary>
    public class ConfirmInstall : Form
    {
        private Label lblMessage;
        private Button btnInstall;
        private Button btnSkip;
        private Button btnCancel;
        /// <summary>
        /// Stays null because no designer components are added, so Dispose skips it.
        /// </summary>
        private Container components = null;

        private int m_iUpdateCount;

        public ConfirmInstall()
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
            this.lblMessage = new Label();
            this.btnInstall = new Button();
            this.btnSkip = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new Point(12, 9);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(300, 80);
            this.lblMessage.TabIndex = 0;
            // 
            // btnInstall
            // 
            this.btnInstall.DialogResult = DialogResult.OK;
            this.btnInstall.Location = new Point(12, 98);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new Size(94, 23);
            this.btnInstall.TabIndex = 1;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = true;
            // 
            // btnSkip
            // 
            this.btnSkip.DialogResult = DialogResult.Ignore;
            this.btnSkip.Location = new Point(115, 98);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new Size(94, 23);
            this.btnSkip.TabIndex = 2;
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(218, 98);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(94, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ConfirmInstall
            // 
            this.AcceptButton = this.btnInstall;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(324, 133);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmInstall";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Product Selection Program Update";
            this.ResumeLayout(false);
        }

        public int UpdateCount
        {
            get { return m_iUpdateCount; }
            set
            {
                m_iUpdateCount = value;
                // A count of 1 gives the singular sentence; any other count, 0 included, gives for
                // example "There are 3 updates".
                lblMessage.Text = (value==1 ? "There is 1 update" : "There are "+value+" updates")+" for the Product Selection Program.\n\n"+
                    "Install closes the program while the updates are installed. Skip marks them as installed without downloading them.";
            }
        }
    }
}
