/*
 * Lets the user view, add, edit and delete the internal comments of one quote, then writes them to
 * the quote_comments table. The caller must set comments, quoteId and connection before the form
 * loads. Its Owner must be a MainForm, because the add and save handlers cast Owner to read the
 * salesperson and to check or reopen the connection. Add, Edit and Del. change only the in-memory
 * comments list and then rebuild the list view from it, so the database changes only when Save is
 * pressed. Resizing scales every control and column by the ratio of the new size to the old.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualC;
using System.Data.Odbc;
public partial class InternalCommentsForm : Form
{
	private GroupBox grpComments;
	private ListView lvwComments;
	private ColumnHeader colComment;
	private ColumnHeader colSalesPerson;
	private ColumnHeader colDate;
	private Button btnCommentDel;
	private Button btnCommentEdit;
	private Button btnCommentAdd;
	private Button btnClose;
	private Button btnSave;
	private Container components;
	/// <summary>
	/// Items must be QuoteProject.ProjectComment: RefreshCommentList and btnSave_Click cast each
	/// entry, so any other type throws.
	/// </summary>
	public ArrayList comments;
	public int quoteId;
	public OdbcConnection connection;
	/// <summary>
	/// Position and size captured at ResizeBegin. ResizeEnd uses them as the baseline for its
	/// ratios.
	/// </summary>
	public int formLeft;
	public int formTop;
	public int formWidth;
	public int formHeight;
	/// <summary>
	/// New size divided by the baseline size. For example, widening from 552 to 828 pixels gives
	/// 1.5.
	/// </summary>
	public float widthRatio;
	public float heightRatio;
	public InternalCommentsForm()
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
	private void InitializeComponent()
	{
		this.grpComments = new GroupBox();
		this.btnClose = new Button();
		this.btnSave = new Button();
		this.lvwComments = new ListView();
		this.colComment = new ColumnHeader();
		this.colSalesPerson = new ColumnHeader();
		this.colDate = new ColumnHeader();
		this.btnCommentDel = new Button();
		this.btnCommentEdit = new Button();
		this.btnCommentAdd = new Button();
		this.grpComments.SuspendLayout();
		base.SuspendLayout();
		this.grpComments.Controls.Add(this.btnClose);
		this.grpComments.Controls.Add(this.btnSave);
		this.grpComments.Controls.Add(this.lvwComments);
		this.grpComments.Controls.Add(this.btnCommentDel);
		this.grpComments.Controls.Add(this.btnCommentEdit);
		this.grpComments.Controls.Add(this.btnCommentAdd);
		this.grpComments.Location = new Point(12, 12);
		this.grpComments.Name = "grpComments";
		this.grpComments.Size = new Size(537, 139);
		this.grpComments.TabIndex = 17;
		this.grpComments.TabStop = false;
		this.grpComments.Text = "Internal Comments";
		this.btnClose.Location = new Point(471, 110);
		this.btnClose.Name = "btnClose";
		this.btnClose.Size = new Size(57, 22);
		this.btnClose.TabIndex = 13;
		this.btnClose.Text = "Cancel";
		this.btnClose.UseVisualStyleBackColor = true;
		this.btnClose.Click += new EventHandler(this.btnClose_Click);
		this.btnSave.Location = new Point(471, 85);
		this.btnSave.Name = "btnSave";
		this.btnSave.Size = new Size(57, 22);
		this.btnSave.TabIndex = 12;
		this.btnSave.Text = "Save";
		this.btnSave.UseVisualStyleBackColor = true;
		this.btnSave.Click += new EventHandler(this.btnSave_Click);
		this.lvwComments.Activation = ItemActivation.OneClick;
		this.lvwComments.Columns.AddRange(new ColumnHeader[]
		{
			this.colComment,
			this.colSalesPerson,
			this.colDate
		});
		this.lvwComments.FullRowSelect = true;
		this.lvwComments.Location = new Point(12, 19);
		this.lvwComments.Name = "lvwComments";
		this.lvwComments.Size = new Size(453, 110);
		this.lvwComments.TabIndex = 11;
		this.lvwComments.UseCompatibleStateImageBehavior = false;
		this.lvwComments.View = View.Details;
		this.colComment.Text = "Comment";
		this.colComment.Width = 197;
		this.colSalesPerson.Text = "Sales Person";
		this.colSalesPerson.Width = 121;
		this.colDate.Text = "Date";
		this.colDate.Width = 129;
		this.btnCommentDel.Location = new Point(471, 62);
		this.btnCommentDel.Name = "btnCommentDel";
		this.btnCommentDel.Size = new Size(57, 22);
		this.btnCommentDel.TabIndex = 10;
		this.btnCommentDel.Text = "Del.";
		this.btnCommentDel.UseVisualStyleBackColor = true;
		this.btnCommentDel.Click += new EventHandler(this.btnCommentDel_Click);
		this.btnCommentEdit.Location = new Point(471, 40);
		this.btnCommentEdit.Name = "btnCommentEdit";
		this.btnCommentEdit.Size = new Size(57, 22);
		this.btnCommentEdit.TabIndex = 9;
		this.btnCommentEdit.Text = "Edit";
		this.btnCommentEdit.UseVisualStyleBackColor = true;
		this.btnCommentEdit.Click += new EventHandler(this.btnCommentEdit_Click);
		this.btnCommentAdd.Location = new Point(471, 18);
		this.btnCommentAdd.Name = "btnCommentAdd";
		this.btnCommentAdd.Size = new Size(57, 22);
		this.btnCommentAdd.TabIndex = 8;
		this.btnCommentAdd.Text = "Add";
		this.btnCommentAdd.UseVisualStyleBackColor = true;
		this.btnCommentAdd.Click += new EventHandler(this.btnCommentAdd_Click);
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(552, 157);
		base.Controls.Add(this.grpComments);
		base.FormBorderStyle = FormBorderStyle.SizableToolWindow;
		base.Name = "InternalComments";
		this.Text = "Internal Comments";
		base.Load += new EventHandler(this.InternalCommentsForm_Load);
		base.ResizeBegin += new EventHandler(this.InternalCommentsForm_ResizeBegin);
		base.ResizeEnd += new EventHandler(this.InternalCommentsForm_ResizeEnd);
		this.grpComments.ResumeLayout(false);
		base.ResumeLayout(false);
	}
	/// <summary>
	/// Fills the view on first load, so comments must already be set, or the foreach throws on
	/// null.
	/// </summary>
	private void InternalCommentsForm_Load(object sender, EventArgs e)
	{
		this.RefreshCommentList();
	}
	/// <summary>
	/// Lists the comments, each row tagged with its comment so Edit and Del. act on it.
	/// </summary>
	private void RefreshCommentList()
	{
		// Clearing first lets each refresh rebuild the rows instead of appending duplicates.
		this.lvwComments.Items.Clear();
		foreach (QuoteProject.ProjectComment comment in this.comments)
		{
			ListViewItem item = new ListViewItem(comment.CommentText);
			item.SubItems.Add(comment.Salesman);
			item.SubItems.Add(comment.DateAdded.ToString());
			item.Tag = comment;
			this.lvwComments.Items.Add(item);
		}
	}
	private void btnCommentAdd_Click(object sender, EventArgs e)
	{
		CommentForm commentForm = null;
		// The cast throws before any dialog opens if the owner is not a MainForm.
		MainForm mainForm = (MainForm)this.Owner;
		commentForm = new CommentForm();
		commentForm.StartPosition = FormStartPosition.CenterScreen;
		// The comment is added only on OK, and its salesperson is taken from the owner's
		// salesPerson field.
		if (commentForm.ShowDialog() == DialogResult.OK)
		{
			commentForm.theComment.Salesman = mainForm.salesPerson;
			this.comments.Add(commentForm.theComment);
		}
		this.RefreshCommentList();
	}
	private void btnCommentEdit_Click(object sender, EventArgs e)
	{
		CommentForm commentForm = null;
		if (this.lvwComments.SelectedItems.Count > 0 && this.lvwComments.SelectedItems[0] != null)
		{
			// Passes the same instance that is held in comments, and the view is refreshed
			// whatever the dialog returns.
			commentForm = new CommentForm(this.lvwComments.SelectedItems[0].Tag as QuoteProject.ProjectComment);
			commentForm.StartPosition = FormStartPosition.CenterScreen;
			commentForm.ShowDialog();
			this.RefreshCommentList();
		}
	}
	private void btnCommentDel_Click(object sender, EventArgs e)
	{
		if (this.lvwComments.SelectedItems.Count > 0)
		{
			// Remove drops the first list entry equal to the tagged object. The row leaves the
			// table only when Save rewrites the whole list.
			this.comments.Remove(this.lvwComments.SelectedItems[0].Tag as QuoteProject.ProjectComment);
		}
		this.RefreshCommentList();
	}
	private void btnSave_Click(object sender, EventArgs e)
	{
		OdbcCommand odbcCommand = null;
		int index = 0;
		QuoteProject.ProjectComment comment = null;
		MainForm mainForm = (MainForm)this.Owner;
		OdbcTransaction transaction = null;
		ArrayList inserted = new ArrayList();
		try
		{
			// Existing rows are first moved to the negated quote ID so the current list can be
			// written under the real ID. The moved rows are deleted only after every comment has
			// saved. This relies on quoteId being non-zero, since 0 negated is still 0. It all runs
			// in one transaction, so a save that fails partway leaves the rows as they were.
			transaction = this.connection.BeginTransaction();
			odbcCommand = new OdbcCommand("UPDATE quote_comments SET QuoteID=? WHERE QuoteID=?;", this.connection, transaction);
			odbcCommand.Parameters.AddWithValue("@tempQuoteId", this.quoteId * -1);
			odbcCommand.Parameters.AddWithValue("@quoteId", this.quoteId);
			odbcCommand.ExecuteNonQuery();
			index = 0;
			while (index < this.comments.Count)
			{
				comment = (QuoteProject.ProjectComment)this.comments[index];
				// A CommentId of 0 marks a comment not yet in the table. These comments are
				// recorded so the catch block can reset the IDs this save gives them.
				if (comment.CommentId == 0)
				{
					inserted.Add(comment);
				}
				// Saves every comment under the real quoteId, including those loaded earlier,
				// because their old rows now sit under the negated ID.
				comment.SaveComment(this.connection, this.quoteId, false, transaction);
				index++;
			}
			odbcCommand = new OdbcCommand("DELETE FROM quote_comments WHERE QuoteID=?;", this.connection, transaction);
			odbcCommand.Parameters.AddWithValue("@tempQuoteId", this.quoteId * -1);
			odbcCommand.ExecuteNonQuery();
			transaction.Commit();
		}
		catch (Exception ex)
		{
			// Rollback is attempted only if BeginTransaction succeeded and the connection is still
			// open.
			if (transaction != null && this.connection.State == System.Data.ConnectionState.Open)
			{
				transaction.Rollback();
			}
			// Rows inserted by the undone transaction are gone, so a retry inserts those comments again.
			foreach (QuoteProject.ProjectComment added in inserted)
			{
				added.CommentId = 0;
			}
			// A lost connection is told apart from other errors. If reopening works, the user is
			// asked to retry; if not, the network is reported unavailable. Any other failure shows
			// the exception message. On success the form stays open and shows nothing.
			if (!mainForm.IsConnectionOpen())
			{
				if (mainForm.OpenConnections())
				{
					MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				else
				{
					MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
			{
				MessageBox.Show("A problem occured while saving internl notes. Contact support if this reoccurs.\n\n" + ex.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
	private void btnClose_Click(object sender, EventArgs e)
	{
		base.Close();
	}
	/// <summary>
	/// Stores the baseline that InternalCommentsForm_ResizeEnd divides by.
	/// </summary>
	private void InternalCommentsForm_ResizeBegin(object sender, EventArgs e)
	{
		this.formLeft = this.Left;
		this.formTop = this.Top;
		this.formHeight = this.Height;
		this.formWidth = this.Width;
	}
	private void InternalCommentsForm_ResizeEnd(object sender, EventArgs e)
	{
		// Ratios are relative to the size at the start of this drag, so each resize scales the
		// layout left by the previous one. Halving the width gives 0.5, and the 197-pixel Comment
		// column becomes 98, because Convert.ToInt32 rounds 98.5 to the even 98.
		this.widthRatio = (float)this.Width / (float)this.formWidth;
		this.heightRatio = (float)this.Height / (float)this.formHeight;
		this.ResizeControls(this, this.widthRatio, this.heightRatio);
		int num = 0;
		while (num < this.lvwComments.Columns.Count)
		{
			this.lvwComments.Columns[num].Width = Convert.ToInt32(this.widthRatio * (float)this.lvwComments.Columns[num].Width);
			num++;
		}
		this.Refresh();
	}
	/// <summary>
	/// Walks ctrl's children depth first: nested containers scale their own children before they
	/// are moved and sized themselves. The int casts truncate, so a Left of 13 at ratio 1.5 becomes
	/// 19, and repeated drags can drift by a pixel.
	/// </summary>
	private void ResizeControls(Control ctrl, float XRatio, float YRatio)
	{
		Control control = null;
		IEnumerator enumerator = null;
		base.SuspendLayout();
		try
		{
			enumerator = ctrl.Controls.GetEnumerator();
			while (enumerator.MoveNext())
			{
				control = (Control)enumerator.Current;
				if (control.Controls.Count != 0)
				{
					this.ResizeControls(control, XRatio, YRatio);
				}
				control.Left = (int)((float)control.Left * XRatio);
				control.Top = (int)((float)control.Top * YRatio);
				control.Width = (int)((float)control.Width * XRatio);
				control.Height = (int)((float)control.Height * YRatio);
			}
		}
		finally
		{
			// The enumerator is disposed only if it implements IDisposable.
			if (enumerator is IDisposable)
			{
				(enumerator as IDisposable).Dispose();
			}
		}
		this.ResumeLayout();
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
