/*
 * Dialog for one proforma item comment of at most 35 characters. The caller sets Comment, Load
 * copies it into the text box, and OK copies the text back before the dialog returns OK. Cancel
 * leaves Comment unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
public class ProformaCommentForm : Form
{
	private Button btnCancel;
	private Button btnOK;
	private TextBox txtComment;
	private Container components;
	public string Comment;
	public ProformaCommentForm()
	{
		this.InitializeComponent();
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
	public void InitializeComponent()
	{
		this.btnCancel = new Button();
		this.btnOK = new Button();
		this.txtComment = new TextBox();
		base.SuspendLayout();
		this.btnCancel.DialogResult = DialogResult.Cancel;
		this.btnCancel.Location = new Point(164, 124);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new Size(83, 32);
		this.btnCancel.TabIndex = 10;
		this.btnCancel.Text = "Cancel";
		this.btnCancel.UseVisualStyleBackColor = true;
		this.btnOK.DialogResult = DialogResult.OK;
		this.btnOK.Location = new Point(62, 124);
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new Size(83, 32);
		this.btnOK.TabIndex = 9;
		this.btnOK.Text = "OK";
		this.btnOK.UseVisualStyleBackColor = true;
		this.btnOK.Click += new EventHandler(this.btnOK_Click);
		this.txtComment.Location = new Point(12, 12);
		this.txtComment.MaxLength = 35;
		this.txtComment.Multiline = true;
		this.txtComment.Name = "txtComment";
		this.txtComment.Size = new Size(292, 106);
		this.txtComment.TabIndex = 8;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(317, 167);
		base.Controls.Add(this.btnCancel);
		base.Controls.Add(this.btnOK);
		base.Controls.Add(this.txtComment);
		base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
		base.Name = "ProformaComment";
		this.Text = "Proforma Item Comment";
		base.Load += new EventHandler(this.ProformaCommentForm_Load);
		base.ResumeLayout(false);
		base.PerformLayout();
	}
	private void btnOK_Click(object sender, EventArgs e)
	{
		// Runs before the button's DialogResult closes the dialog, so Comment is current when
		// ShowDialog returns.
		this.Comment = this.txtComment.Text;
	}
	private void ProformaCommentForm_Load(object sender, EventArgs e)
	{
		this.txtComment.Text = this.Comment;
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
