/*
 * Shows a small fixed dialog with a code box and a description box. On OK with a non-blank code,
 * it builds a category in the group given to the constructor, plus a range keyed by that
 * category's code. Both carry the same trimmed description.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// "( Add New Category )" of the ancillary rows: asks for a category the catalogue does not have.
/// After OK, ancilCategory and ancilRange hold it (a code and a description); after Cancel they
/// stay null.
/// </summary>
public class AddCategoryForm : Form
{
	public AncillaryCategory ancilCategory;
	public AncillaryRange ancilRange;

	private AncillaryCategory.CategoryGroup group;
	private Label lblCode;
	private TextBox txtCode;
	private Label lblDescription;
	private TextBox txtDescription;
	private Button btnOK;
	private Button btnCancel;

	/// <summary>
	/// The group is only stored here; btnOK_Click stamps it onto the new category.
	/// </summary>
	public AddCategoryForm(AncillaryCategory.CategoryGroup group)
	{
		this.InitializeComponent();
		this.group = group;
	}

	private void InitializeComponent()
	{
		this.lblCode = new Label();
		this.txtCode = new TextBox();
		this.lblDescription = new Label();
		this.txtDescription = new TextBox();
		this.btnOK = new Button();
		this.btnCancel = new Button();
		base.SuspendLayout();
		this.lblCode.AutoSize = true;
		this.lblCode.Location = new Point(12, 15);
		this.lblCode.Text = "Category Code:";
		this.txtCode.CharacterCasing = CharacterCasing.Upper;
		this.txtCode.Location = new Point(110, 12);
		this.txtCode.MaxLength = 20;
		this.txtCode.Name = "txtCode";
		this.txtCode.Size = new Size(160, 20);
		this.lblDescription.AutoSize = true;
		this.lblDescription.Location = new Point(12, 41);
		this.lblDescription.Text = "Description:";
		this.txtDescription.Location = new Point(110, 38);
		this.txtDescription.MaxLength = 50;
		this.txtDescription.Name = "txtDescription";
		this.txtDescription.Size = new Size(160, 20);
		this.btnOK.Location = new Point(114, 70);
		this.btnOK.Name = "btnOK";
		this.btnOK.Size = new Size(75, 23);
		this.btnOK.Text = "OK";
		this.btnOK.Click += new EventHandler(this.btnOK_Click);
		this.btnCancel.DialogResult = DialogResult.Cancel;
		this.btnCancel.Location = new Point(195, 70);
		this.btnCancel.Name = "btnCancel";
		this.btnCancel.Size = new Size(75, 23);
		this.btnCancel.Text = "Cancel";
		base.AcceptButton = this.btnOK;
		base.CancelButton = this.btnCancel;
		base.ClientSize = new Size(284, 105);
		base.Controls.Add(this.lblCode);
		base.Controls.Add(this.txtCode);
		base.Controls.Add(this.lblDescription);
		base.Controls.Add(this.txtDescription);
		base.Controls.Add(this.btnOK);
		base.Controls.Add(this.btnCancel);
		base.FormBorderStyle = FormBorderStyle.FixedDialog;
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "AddCategoryForm";
		base.ShowInTaskbar = false;
		base.Text = "Add New Category";
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	private void btnOK_Click(object sender, EventArgs e)
	{
		// With no code nothing is made, as after Cancel.
		if (this.txtCode.Text.Trim().Length > 0)
		{
			// The text box upper-cases what is typed, and the value is trimmed, so " ab " becomes
			// "AB".
			this.ancilCategory = new AncillaryCategory(this.group, this.txtCode.Text.Trim());
			this.ancilCategory.Description = this.txtDescription.Text.Trim();
			this.ancilRange = new AncillaryRange(this.ancilCategory.CategoryCode);
			this.ancilRange.Description = this.ancilCategory.Description;
			this.ancilRange.CategoryDescription = this.ancilCategory.Description;
		}
		// This is set even when the code was blank, so callers test ancilCategory for null rather
		// than rely on OK.
		this.DialogResult = DialogResult.OK;
	}
}
