/*
 * Lets the user view, add, edit, reorder, delete and tick default-selected summary notes, then
 * writes the changes back over ODBC. On Load, LoadSummaryNotes fills summaryNotes from the
 * SummaryNotes table and sorts it by OrderIndex, and RefreshNotesList rebuilds the list view from
 * it, storing each note in its row's Tag. Button handlers change notes through those Tags, mostly
 * by renumbering OrderIndex, then re-sort and refresh; nothing reaches the database until Save.
 * Deleting only sets OrderIndex to -1, which hides the note but keeps it in summaryNotes so Save
 * can write the negative index. OrderIndex 0 marks a starred note that cannot be moved, edited or
 * deleted here.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data.Common;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;

public class SummaryNotesForm : Form
{
    /// <summary>
    /// Every query here uses this connection as given; this form never opens or closes it.
    /// </summary>
    public OdbcConnection odbcConnection;
    private Button btnDelete;
    private Button button4;
    private GroupBox GBSummaryNotes;
    private Button btnSave;
    private Button btnMoveDown;
    private Button btnMoveUp;
    private ListView lvwSummaryNotes;
    private ColumnHeader columnHeader1;
    private ColumnHeader columnHeader2;
    private Button btnAdd;
    private Button btnEdit;
    /// <summary>
    /// Holds all notes for the session, including ones marked deleted with a negative OrderIndex
    /// until Save writes them. The list view shows only those with OrderIndex 0 and above.
    /// </summary>
    public ArrayList summaryNotes;
    /// <summary>
    /// These form bounds are captured at ResizeBegin and are the base for the scale ratios computed
    /// at ResizeEnd.
    /// </summary>
    public int originalLeft;
    public int originalTop;
    public int originalWidth;
    public int originalHeight;
    public float heightRatio;
    public float widthRatio;
    /// <summary>
    /// True while RefreshNotesList rebuilds rows, so ItemCheck ignores check changes made by the
    /// rebuild itself.
    /// </summary>
    public bool isLoadingNotes;
    /// <summary>
    /// Read after ChangeCaseNoteForm returns OK to get the text for Add and Edit; if it is null or
    /// empty, both do nothing.
    /// </summary>
    public string newNoteText;

    public BindingSource bindingSource;
    private IContainer components;

    /// <summary>
    /// If building the controls throws, the partly built form is disposed before the exception is
    /// rethrown.
    /// </summary>
    public SummaryNotesForm()
    {
        try
        {
            InitializeComponent();
        }
        catch
        {
            Dispose();
            throw;
        }
    }

    private void DisposeComponents()
    {
        if (components != null)
        {
            IDisposable disposable = components;
            if (disposable != null)
                disposable.Dispose();
        }
    }

    private void InitializeComponent()
    {
        btnDelete = new Button();
        button4 = new Button();
        GBSummaryNotes = new GroupBox();
        btnAdd = new Button();
        btnEdit = new Button();
        btnSave = new Button();
        lvwSummaryNotes = new ListView();
        columnHeader1 = new ColumnHeader();
        columnHeader2 = new ColumnHeader();
        btnMoveDown = new Button();
        btnMoveUp = new Button();
        GBSummaryNotes.SuspendLayout();
        SuspendLayout();
        btnDelete.Location = new Point(801, 169);
        btnDelete.Name = "btnDelete";
        btnDelete.Size = new Size(89, 27);
        btnDelete.TabIndex = 4;
        btnDelete.Text = "Delete";
        btnDelete.UseVisualStyleBackColor = true;
        btnDelete.Click += btnDelete_Click;
        button4.Location = new Point(801, 257);
        button4.Name = "button4";
        button4.Size = new Size(89, 29);
        button4.TabIndex = 5;
        button4.Text = "Close";
        button4.UseVisualStyleBackColor = true;
        button4.Click += button4_Click;
        GBSummaryNotes.Controls.Add(btnAdd);
        GBSummaryNotes.Controls.Add(btnEdit);
        GBSummaryNotes.Controls.Add(btnSave);
        GBSummaryNotes.Controls.Add(btnDelete);
        GBSummaryNotes.Controls.Add(button4);
        GBSummaryNotes.Controls.Add(lvwSummaryNotes);
        GBSummaryNotes.Controls.Add(btnMoveDown);
        GBSummaryNotes.Controls.Add(btnMoveUp);
        GBSummaryNotes.Location = new Point(12, 12);
        GBSummaryNotes.Name = "GBSummaryNotes";
        GBSummaryNotes.Size = new Size(901, 315);
        GBSummaryNotes.TabIndex = 8;
        GBSummaryNotes.TabStop = false;
        GBSummaryNotes.Text = "Summary Notes";
        btnAdd.Location = new Point(801, 103);
        btnAdd.Name = "btnAdd";
        btnAdd.Size = new Size(89, 27);
        btnAdd.TabIndex = 13;
        btnAdd.Text = "Add";
        btnAdd.UseVisualStyleBackColor = true;
        btnAdd.Click += btnAdd_Click;
        btnEdit.Location = new Point(801, 136);
        btnEdit.Name = "btnEdit";
        btnEdit.Size = new Size(89, 27);
        btnEdit.TabIndex = 12;
        btnEdit.Text = "Edit";
        btnEdit.UseVisualStyleBackColor = true;
        btnEdit.Click += btnEdit_Click;
        btnSave.DialogResult = DialogResult.OK;
        btnSave.Location = new Point(801, 222);
        btnSave.Name = "btnSave";
        btnSave.Size = new Size(89, 29);
        btnSave.TabIndex = 9;
        btnSave.Text = "Save";
        btnSave.UseVisualStyleBackColor = true;
        btnSave.Click += btnSave_Click;
        lvwSummaryNotes.CheckBoxes = true;
        lvwSummaryNotes.Columns.AddRange(new ColumnHeader[2] { columnHeader1, columnHeader2 });
        lvwSummaryNotes.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
        lvwSummaryNotes.FullRowSelect = true;
        lvwSummaryNotes.GridLines = true;
        lvwSummaryNotes.Location = new Point(13, 19);
        lvwSummaryNotes.MultiSelect = false;
        lvwSummaryNotes.Name = "lvwSummaryNotes";
        lvwSummaryNotes.Size = new Size(779, 276);
        lvwSummaryNotes.TabIndex = 11;
        lvwSummaryNotes.UseCompatibleStateImageBehavior = false;
        lvwSummaryNotes.View = View.Details;
        lvwSummaryNotes.ItemCheck += lvwSummaryNotes_ItemCheck;
        columnHeader1.Text = "Note";
        columnHeader1.Width = 65;
        columnHeader2.Text = "Note Text";
        columnHeader2.Width = 696;
        btnMoveDown.Location = new Point(801, 52);
        btnMoveDown.Name = "btnMoveDown";
        btnMoveDown.Size = new Size(89, 27);
        btnMoveDown.TabIndex = 6;
        btnMoveDown.Text = "Down";
        btnMoveDown.UseVisualStyleBackColor = true;
        btnMoveDown.Click += btnMoveDown_Click;
        btnMoveUp.Location = new Point(801, 19);
        btnMoveUp.Name = "btnMoveUp";
        btnMoveUp.Size = new Size(89, 27);
        btnMoveUp.TabIndex = 5;
        btnMoveUp.Text = "Up";
        btnMoveUp.UseVisualStyleBackColor = true;
        btnMoveUp.Click += btnMoveUp_Click;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(916, 342);
        Controls.Add(GBSummaryNotes);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        Name = "EditSummaryNotes";
        ShowIcon = false;
        Text = "Edit Summary Notes";
        Load += EditSummaryNotes_Load;
        ResizeBegin += EditSummaryNotes_ResizeBegin;
        ResizeEnd += EditSummaryNotes_ResizeEnd;
        GBSummaryNotes.ResumeLayout(false);
        ResumeLayout(false);
    }

    public void LoadSummaryNotes()
    {
        OdbcDataReader odbcDataReader;
        Exception ex;
        SummaryNote samplestageinstance;
        OdbcCommand odbcCmd;
        odbcCmd = null;
        odbcDataReader = null;
        samplestageinstance = null;
        ex = null;
        try
        {
            // Rows with a negative OrderIndex (deleted) or a DefaultSelected of 2 or more are left
            // out. Columns are read by position as ID, text, order and default flag, so the
            // table's column order matters.
            odbcCmd = new OdbcCommand("SELECT * FROM SummaryNotes WHERE (OrderIndex >= 0) AND DefaultSelected < 2;", odbcConnection);
            odbcDataReader = odbcCmd.ExecuteReader();
            // A fresh list is made on each load, so a second call replaces the notes rather than
            // appending to them.
            summaryNotes = new ArrayList();
            while (odbcDataReader.Read())
            {
                samplestageinstance = new SummaryNote(NumberUtilities.ParseRoundedInt(odbcDataReader[0].ToString()), odbcDataReader[1].ToString(),
                    NumberUtilities.ParseRoundedInt(odbcDataReader[2].ToString()), NumberUtilities.ParseBool(odbcDataReader[3].ToString()));
                summaryNotes.Add(samplestageinstance);
            }
            odbcDataReader.Close();
            // Sorted by OrderIndex through SummaryNote.CompareTo, which is the order
            // RefreshNotesList relies on for row numbering.
            summaryNotes.Sort();
        }
        catch (Exception ex2)
        {
            ex = ex2;
            // Leaves an empty list so that RefreshNotesList, run after a failed load, shows no
            // rows instead of failing on null.
            summaryNotes = new ArrayList();
            // Owner must be the MainForm. If the connection has dropped, it is reopened once:
            // success asks the user to retry and failure reports it unavailable. Any other error
            // shows its own message.
            if (!((MainForm)Owner).IsConnectionOpen())
            {
                if (((MainForm)Owner).OpenConnections())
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
                MessageBox.Show("A problem occured in Edit Summary Notes window. Contact support if this reoccurs.\n\n" + ex.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }

    public void RefreshNotesList()
    {
        ListViewItem listviewitem;
        SummaryNote samplestageinstance = null;
        listviewitem = null;
        lvwSummaryNotes.Items.Clear();

        isLoadingNotes = true;
        for (int i = 0; i < summaryNotes.Count; i++)
        {
            samplestageinstance = (SummaryNote)(summaryNotes[i]);
            // Deleted notes (OrderIndex -1) stay in summaryNotes but get no row, so a row's
            // position in the list view can differ from the note's position in summaryNotes.
            if (samplestageinstance.OrderIndex >= 0)
            {
                listviewitem = new ListViewItem();

                // OrderIndex 0 is labelled "Note *" and any other index "Note n"; for example,
                // OrderIndex 3 gives "Note 3".
                if (samplestageinstance.OrderIndex == 0)
                    listviewitem.Text = "Note *";
                else
                    listviewitem.Text = "Note " + samplestageinstance.OrderIndex;
                listviewitem.SubItems.Add(samplestageinstance.SummaryText);
                listviewitem.Checked = samplestageinstance.IsDefaultSelected;
                lvwSummaryNotes.Items.Add(listviewitem);
                // The Tag links the row to the same SummaryNote object, so handlers that edit
                // through the Tag change summaryNotes directly.
                listviewitem.Tag = samplestageinstance;
            }
        }
        AdjustFormHeight();
        isLoadingNotes = false;
    }

    public void AdjustFormHeight()
    {
        // Once there are more than 16 rows, the list grows at 18 pixels per row plus 3: 20 rows
        // give a 363-pixel list, a 403-pixel group box and a 463-pixel form. With 16 or fewer rows
        // the sizes are left as they are.
        if (lvwSummaryNotes.Items.Count > 16)
        {
            lvwSummaryNotes.Height = (lvwSummaryNotes.Items.Count * 18) + 3;
            GBSummaryNotes.Height = lvwSummaryNotes.Height + 40;
            this.Height = GBSummaryNotes.Height + 60;
        }
    }

    private void EditSummaryNotes_Load(object sender, EventArgs e)
    {
        // Load must run first, because RefreshNotesList reads summaryNotes, which LoadSummaryNotes
        // creates.
        LoadSummaryNotes();
        RefreshNotesList();
    }

    private void EditSummaryNotes_ResizeBegin(object sender, EventArgs e)
    {
        originalLeft = this.Left;
        originalTop = this.Top;
        originalHeight = this.Height;
        originalWidth = this.Width;
    }

    private void EditSummaryNotes_ResizeEnd(object sender, EventArgs e)
    {
        // Scale factors are taken from the size captured at ResizeBegin; a width going from 900 to
        // 1350 gives 1.5, which moves a button at Left 801 to 1201 after truncation.
        widthRatio = (float)this.Width / (float)originalWidth;
        heightRatio = (float)this.Height / (float)originalHeight;
        setControls(this, widthRatio, heightRatio);
        this.Refresh();
    }

    /// <summary>
    /// Scales every descendant control, children before their parent, truncating each scaled
    /// position and size to int. The parent passed in is not scaled itself; only the controls it
    /// contains are.
    /// </summary>
    private void setControls(Control parent, float pscaleW, float pscaleH)
    {
        Control control = null;
        SuspendLayout();
        foreach (Control control_loopVariable in parent.Controls)
        {
            control = control_loopVariable;
            if (control.Controls.Count != 0)
            {
                setControls(control, pscaleW, pscaleH);
            }
            control.Left = (int)((float)control.Left * pscaleW);
            control.Top = (int)((float)control.Top * pscaleH);
            control.Width = (int)((float)control.Width * pscaleW);
            control.Height = (int)((float)control.Height * pscaleH);
        }
        ResumeLayout();
    }

    private void button4_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btnAdd_Click(object sender, EventArgs e)
    {
        ChangeCaseNoteForm erd;
        int maxvalue = 0;
        SummaryNote samplestageinstance;
        SummaryNote samplestageinstance_addnew = null;
        samplestageinstance = null;

        erd = new ChangeCaseNoteForm();
        erd.Owner = this;
        erd.StartPosition = FormStartPosition.CenterScreen;
        // Nothing happens when the dialog is cancelled or newNoteText is empty.
        if ((erd.ShowDialog() == DialogResult.OK) && !string.IsNullOrEmpty(newNoteText))
        {
            // Sorting first puts the highest OrderIndex last, so the new note goes after it: with
            // indexes -1, 0, 1, 2 it gets 3, and with no notes it gets 1.
            summaryNotes.Sort();
            if (summaryNotes.Count > 0)
            {
                samplestageinstance = (SummaryNote)(summaryNotes[summaryNotes.Count - 1]);
                maxvalue = samplestageinstance.OrderIndex;
            }
            else if (summaryNotes.Count == 0)
            {
                maxvalue = 0;
            }

            // ID 0 marks the note as new, and Save turns such a note into an INSERT.
            samplestageinstance_addnew = new SummaryNote(0, newNoteText, maxvalue + 1,false);
            summaryNotes.Add(samplestageinstance_addnew);
            summaryNotes.Sort();
            RefreshNotesList();
        }
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
        int cnt_loopvar2;
        SummaryNote samplestageinstance;
        SummaryNote samplestageinstance_loopvar;
        ListViewItem listviewitem = null;

        if (lvwSummaryNotes.SelectedItems.Count > 0)
        {
            samplestageinstance = (SummaryNote)(lvwSummaryNotes.SelectedItems[0].Tag);

            // Only notes with a positive OrderIndex can be deleted; the starred note (0) is
            // protected.
            if (samplestageinstance.OrderIndex > 0)
            {
                // The note is marked -1 instead of removed, so Save still writes it and later
                // loads skip it.
                samplestageinstance.OrderIndex = -1;
                listviewitem = lvwSummaryNotes.SelectedItems[0];
                // Every row below the deleted one moves up one number to close the gap: deleting
                // Note 2 of 1, 2, 3 leaves 1 and 2.
                int cnt_loopvar = listviewitem.Index + 1;
                for (cnt_loopvar2 = cnt_loopvar; cnt_loopvar2 < lvwSummaryNotes.Items.Count; cnt_loopvar2++)
                {
                    samplestageinstance_loopvar = (SummaryNote)(lvwSummaryNotes.Items[cnt_loopvar2].Tag);
                    samplestageinstance_loopvar.OrderIndex = samplestageinstance_loopvar.OrderIndex - 1;
                }
                summaryNotes.Sort();
                RefreshNotesList();
            }
        }
    }

    private void btnMoveUp_Click(object sender, EventArgs e)
    {
        SummaryNote samplestageinstance;
        SummaryNote samplestageinstance_unConditional;
        int itemposition1;

        samplestageinstance = null;

        if (lvwSummaryNotes.SelectedItems.Count > 0)
        {
            samplestageinstance = (SummaryNote)(lvwSummaryNotes.SelectedItems[0].Tag);
            // Note 1 is already the top numbered note and note 0 cannot move, so both are skipped.
            if (samplestageinstance.OrderIndex != 1)
            {
                if (samplestageinstance.OrderIndex != 0)
                {
                    itemposition1 = lvwSummaryNotes.SelectedItems[0].Index;
                    // Swaps places with the row above by trading OrderIndex values: with rows 1,
                    // 2, 3 and row 3 selected, it becomes 2 and the old 2 becomes 3, and the sort
                    // then puts them in swapped positions.
                    samplestageinstance.OrderIndex = samplestageinstance.OrderIndex - 1;
                    samplestageinstance_unConditional = (SummaryNote)(lvwSummaryNotes.Items[itemposition1 - 1].Tag);
                    {
                        samplestageinstance_unConditional.OrderIndex = samplestageinstance_unConditional.OrderIndex + 1;
                        summaryNotes.Sort();
                        RefreshNotesList();
                        // The refresh clears all rows, so the moved note is reselected at its new
                        // row, one above.
                        lvwSummaryNotes.Items[itemposition1 - 1].Selected = true;
                        lvwSummaryNotes.Refresh();
                        lvwSummaryNotes.Focus();
                    }
                }
            }
        }
    }

    private void btnMoveDown_Click(object sender, EventArgs e)
    {
        SummaryNote samplestageinstance;
        SummaryNote samplestageinstance_unConditional;
        int itemposition1;

        if (lvwSummaryNotes.SelectedItems.Count > 0)
        {
            samplestageinstance = (SummaryNote)(lvwSummaryNotes.SelectedItems[0].Tag);
            // Stops at the last row, which has no row below it to swap with.
            if (lvwSummaryNotes.SelectedItems[0].Index != lvwSummaryNotes.Items.Count - 1)
            {
                // The starred note (0) is never moved down.
                if (samplestageinstance.OrderIndex != 0)
                {
                    itemposition1 = lvwSummaryNotes.SelectedItems[0].Index;
                    // Trades OrderIndex with the row below; for example, rows 1, 2 with 1 selected
                    // become 2 and 1. Re-sorting and then reselecting one row down keeps the same
                    // note highlighted.
                    samplestageinstance.OrderIndex = samplestageinstance.OrderIndex + 1;
                    samplestageinstance_unConditional = (SummaryNote)(lvwSummaryNotes.Items[itemposition1 + 1].Tag);
                    {
                        samplestageinstance_unConditional.OrderIndex = samplestageinstance_unConditional.OrderIndex - 1;
                        summaryNotes.Sort();
                        RefreshNotesList();
                        lvwSummaryNotes.Items[itemposition1 + 1].Selected = true;
                        lvwSummaryNotes.Refresh();
                        lvwSummaryNotes.Focus();
                    }
                }
            }
        }
    }

    private void btnSave_Click(object sender, EventArgs e)
    {
        SummaryNote samplestage_instance;
        int defaultvalue;
        OdbcCommand odbcCmd;
        string sqlCmd;
        Exception ex;
        samplestage_instance = null;
        sqlCmd = null;
        odbcCmd = null;
        ex = null;
        try
        {
            // Each note is written by its own statement. ID 0 with a positive OrderIndex is
            // inserted. A negative OrderIndex updates only order and default flag, and a positive
            // one updates everything. OrderIndex 0 rows are never written. If one statement fails,
            // the form stays open and the statements before it have already run; an inserted note
            // keeps its new ID, so a retry updates it instead of inserting it again.
            for (int i = 0; i < summaryNotes.Count; i++)
            {
                samplestage_instance = (SummaryNote)(summaryNotes[i]);

                // Stored as 1 or 0; LoadSummaryNotes only reads back rows whose flag is below 2.
                if (samplestage_instance.IsDefaultSelected == true)
                    defaultvalue = 1;
                else
                    defaultvalue = 0;

                // New record: insert it
                if ((samplestage_instance.Summary_ID == 0 && samplestage_instance.OrderIndex > 0))
                {
                    sqlCmd = "INSERT INTO SummaryNotes(SummaryText,OrderIndex,DefaultSelected) VALUES(?,?,?);";
                    odbcCmd = new OdbcCommand(sqlCmd, odbcConnection);
                    odbcCmd.Parameters.AddWithValue("@SummaryText", samplestage_instance.SummaryText);
                    odbcCmd.Parameters.AddWithValue("@OrderIndex", samplestage_instance.OrderIndex);
                    odbcCmd.Parameters.AddWithValue("@DefaultSelected", defaultvalue);
                    odbcCmd.ExecuteNonQuery();
                    samplestage_instance.Summary_ID = DataUtilities.GetLastInsertId(odbcConnection);
                }
                else if (samplestage_instance.OrderIndex < 0)
                {
                    // A deleted note keeps its text in the table, and its negative index keeps it
                    // out of later loads through the OrderIndex >= 0 filter.
                    sqlCmd = "UPDATE SummaryNotes SET " +                      
                    "OrderIndex = ?," +
                    "DefaultSelected = ?" +
                    " WHERE ID=?;";

                    odbcCmd = new OdbcCommand(sqlCmd, odbcConnection);
                    odbcCmd.Parameters.AddWithValue("@OrderIndex", samplestage_instance.OrderIndex);
                    odbcCmd.Parameters.AddWithValue("@DefaultSelected", defaultvalue);
                    odbcCmd.Parameters.AddWithValue("@ID", samplestage_instance.Summary_ID);
                    odbcCmd.ExecuteNonQuery();
                }
                else if (samplestage_instance.OrderIndex > 0)
                {
                    sqlCmd = "UPDATE SummaryNotes SET " +
                    "SummaryText =?," +
                    "OrderIndex = ?," +
                    "DefaultSelected = ?" +
                    " WHERE ID=?;";
                    odbcCmd = new OdbcCommand(sqlCmd, odbcConnection);
                    odbcCmd.Parameters.AddWithValue("@SummaryText", samplestage_instance.SummaryText);
                    odbcCmd.Parameters.AddWithValue("@OrderIndex", samplestage_instance.OrderIndex);
                    odbcCmd.Parameters.AddWithValue("@DefaultSelected", defaultvalue);
                    odbcCmd.Parameters.AddWithValue("@ID", samplestage_instance.Summary_ID);
                    odbcCmd.ExecuteNonQuery();
                }
            }
            Close();
        }
        catch (Exception ex2)
        {
            ex = ex2;
            // This is the same reconnect-and-report handling as in LoadSummaryNotes.
            if (!((MainForm)Owner).IsConnectionOpen())
            {
                if (((MainForm)Owner).OpenConnections())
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
                MessageBox.Show("A problem occured while saving summary notes. Contact support if this reoccurs.\n\n" + ex.Message, "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
        ChangeCaseNoteForm record_dialog;
        SummaryNote samplestageinstance;
        record_dialog = null;
        samplestageinstance = null;

        if (lvwSummaryNotes.SelectedItems.Count > 0)
        {
            samplestageinstance = (SummaryNote)(lvwSummaryNotes.SelectedItems[0].Tag);
            // Only notes with a positive OrderIndex are editable; the starred note is left alone.
            if (samplestageinstance.OrderIndex > 0)
            {
                record_dialog = new ChangeCaseNoteForm();
                record_dialog.Owner = this;
                record_dialog.StartPosition = FormStartPosition.CenterScreen;
                // Prefills the dialog with the note's current text.
                record_dialog.InitialComment = samplestageinstance.SummaryText;
                if ((record_dialog.ShowDialog() == DialogResult.OK) && !string.IsNullOrEmpty(newNoteText))
                {
                    // The text is trimmed before it is stored, and the change reaches the database
                    // only when Save runs.
                    samplestageinstance.SummaryText = newNoteText.Trim();
                    RefreshNotesList();
                }
            }
        }
    }

    /// <summary>
    /// ItemCheck fires before the box changes, so e.NewValue, not the item's Checked property, is
    /// the state to store.
    /// </summary>
    private void lvwSummaryNotes_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        SummaryNote samplestageinstance = null;
        if (isLoadingNotes == false)
        {
            samplestageinstance = (SummaryNote)(lvwSummaryNotes.Items[e.Index].Tag);

            if (e.NewValue == CheckState.Checked)
            {
                samplestageinstance.IsDefaultSelected = true;
            }
            else
            {
                samplestageinstance.IsDefaultSelected = false;
            }
        }
    }

    /// <summary>
    /// base.Dispose runs in a finally block so the form is still torn down if disposing its
    /// components throws.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                DisposeComponents();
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
