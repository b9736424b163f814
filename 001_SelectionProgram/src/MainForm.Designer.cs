#pragma warning disable 1591

internal class ColumnSorter2 : System.Collections.IComparer
{
    private int column;
    private int sortOrder;

    public ColumnSorter2(int xZ, int low5)
    {
        column = xZ;
        sortOrder = low5;
    }

    public ColumnSorter2(int xZ)
    {
        column = xZ;
        sortOrder = 1;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool IsColumn(int xZ)
    {
        return ((xZ == column) ? true : false);
    }

    public void ToggleSortOrder()
    {
        sortOrder *= -1;
    }

    public virtual int Compare(object x, object y)
    {
        int num = -1;
        string str = (x as System.Windows.Forms.ListViewItem)
            .SubItems[column]
            .Text;
        string str2 = (y as System.Windows.Forms.ListViewItem)
            .SubItems[column]
            .Text;
        System.DateTime result;
        System.DateTime time;
        int num3;
        int num4;
        if (System.DateTime.TryParse(str, out result) && System.DateTime.TryParse(str2, out time))
        {
            num = result.CompareTo(time) * sortOrder;
        }
        else if (int.TryParse(str, out num3) && int.TryParse(str2, out num4))
        {
            num = (num3 - num4) * sortOrder;
        }
        else
        {
            num = str.CompareTo(str2) * sortOrder;
        }
        return num;
    }
}

public class NoteForm : System.Windows.Forms.Form
{
    private System.Windows.Forms.TextBox txtNote;
    private System.Windows.Forms.GroupBox grpPage;
    private System.Windows.Forms.RadioButton radPageLast;
    private System.Windows.Forms.RadioButton radPageEvery;
    private System.Windows.Forms.RadioButton radPageFirst;
    private System.Windows.Forms.GroupBox grpPlace;
    private System.Windows.Forms.RadioButton radPlaceBottom;
    private System.Windows.Forms.RadioButton radPlaceTop;
    private System.Windows.Forms.Button _btnOK;
    private System.Windows.Forms.Button _btnCancel;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.Panel pnlChangeCase;
    private System.Windows.Forms.Label lblSubmittedWarning;
    private System.Windows.Forms.Button btnTitleCase;
    private System.Windows.Forms.Button btnUpperCase;
    private System.Windows.Forms.Button btnLowerCase;
    private System.Windows.Forms.Label lblNoteLength;

    private System.ComponentModel.IContainer components;

    private QuotePart.QuoteNote note;

    public bool upperCaseMode;

    public bool lowerCaseMode;

    public bool titleCaseMode;

    public NoteForm(QuotePart.QuoteNote pageNote)
    {
        bool flag = false;
        try
        {
            InitializeComponent();
            theNote = pageNote;
            txtNote.Text = theNote.Text;
            if (theNote.Page == 0)
            {
                radPageFirst.Checked = true;
            }
            else if (theNote.Page == 1)
            {
                radPageEvery.Checked = true;
            }
            else
            {
                radPageLast.Checked = true;
            }
            if (theNote.Position == 0)
            {
                radPlaceTop.Checked = true;
            }
            else
            {
                radPlaceBottom.Checked = true;
            }
            upperCaseMode = false;
            lowerCaseMode = false;
            titleCaseMode = true;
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

    public NoteForm()
    {
        bool flag = false;
        try
        {
            InitializeComponent();
            radPageFirst.Checked = true;
            radPlaceTop.Checked = true;
            upperCaseMode = false;
            lowerCaseMode = false;
            titleCaseMode = true;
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

    private void DisposeComponents()
    {
        if (components != null)
        {
            System.IDisposable disposable = components;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = null;
        this.components = new System.ComponentModel.Container();
        resources = new System.ComponentModel.ComponentResourceManager(
            typeof(NoteForm)
        );
        this.txtNote = new System.Windows.Forms.TextBox();
        this.grpPage = new System.Windows.Forms.GroupBox();
        this.radPageLast = new System.Windows.Forms.RadioButton();
        this.radPageEvery = new System.Windows.Forms.RadioButton();
        this.radPageFirst = new System.Windows.Forms.RadioButton();
        this.grpPlace = new System.Windows.Forms.GroupBox();
        this.radPlaceBottom = new System.Windows.Forms.RadioButton();
        this.radPlaceTop = new System.Windows.Forms.RadioButton();
        this._btnOK = new System.Windows.Forms.Button();
        this._btnCancel = new System.Windows.Forms.Button();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.btnTitleCase = new System.Windows.Forms.Button();
        this.btnUpperCase = new System.Windows.Forms.Button();
        this.btnLowerCase = new System.Windows.Forms.Button();
        this.pnlChangeCase = new System.Windows.Forms.Panel();
        this.lblSubmittedWarning = new System.Windows.Forms.Label();
        this.lblNoteLength = new System.Windows.Forms.Label();
        this.grpPage.SuspendLayout();
        this.grpPlace.SuspendLayout();
        this.pnlChangeCase.SuspendLayout();
        this.SuspendLayout();
        this.txtNote.Location = new System.Drawing.Point(61, 32);
        this.txtNote.MaxLength = 125;
        this.txtNote.Multiline = true;
        this.txtNote.Name = "txtNote";
        this.txtNote.Size = new System.Drawing.Size(292, 86);
        this.txtNote.TabIndex = 0;
        this.txtNote.TextChanged += new System.EventHandler(
            TxtNote_TextChanged
        );
        this.grpPage.Controls.Add(this.radPageLast);
        this.grpPage.Controls.Add(this.radPageEvery);
        this.grpPage.Controls.Add(this.radPageFirst);
        this.grpPage.Location = new System.Drawing.Point(61, 124);
        this.grpPage.Name = "grpPage";
        this.grpPage.Size = new System.Drawing.Size(136, 90);
        this.grpPage.TabIndex = 1;
        this.grpPage.TabStop = false;
        this.grpPage.Text = "On Page(s):";
        this.radPageLast.AutoSize = true;
        this.radPageLast.Location = new System.Drawing.Point(24, 65);
        this.radPageLast.Name = "radPageLast";
        this.radPageLast.Size = new System.Drawing.Size(45, 17);
        this.radPageLast.TabIndex = 3;
        this.radPageLast.TabStop = true;
        this.radPageLast.Text = "Last";
        this.radPageLast.UseVisualStyleBackColor = true;
        this.radPageEvery.AutoSize = true;
        this.radPageEvery.Location = new System.Drawing.Point(24, 42);
        this.radPageEvery.Name = "radPageEvery";
        this.radPageEvery.Size = new System.Drawing.Size(52, 17);
        this.radPageEvery.TabIndex = 1;
        this.radPageEvery.TabStop = true;
        this.radPageEvery.Text = "Every";
        this.radPageEvery.UseVisualStyleBackColor = true;
        this.radPageFirst.AutoSize = true;
        this.radPageFirst.Location = new System.Drawing.Point(24, 19);
        this.radPageFirst.Name = "radPageFirst";
        this.radPageFirst.Size = new System.Drawing.Size(44, 17);
        this.radPageFirst.TabIndex = 0;
        this.radPageFirst.TabStop = true;
        this.radPageFirst.Text = "First";
        this.radPageFirst.UseVisualStyleBackColor = true;
        this.grpPlace.Controls.Add(this.radPlaceBottom);
        this.grpPlace.Controls.Add(this.radPlaceTop);
        this.grpPlace.Location = new System.Drawing.Point(215, 124);
        this.grpPlace.Name = "grpPlace";
        this.grpPlace.Size = new System.Drawing.Size(138, 71);
        this.grpPlace.TabIndex = 2;
        this.grpPlace.TabStop = false;
        this.grpPlace.Text = "Place at:";
        this.radPlaceBottom.AutoSize = true;
        this.radPlaceBottom.Location = new System.Drawing.Point(29, 42);
        this.radPlaceBottom.Name = "radPlaceBottom";
        this.radPlaceBottom.Size = new System.Drawing.Size(58, 17);
        this.radPlaceBottom.TabIndex = 3;
        this.radPlaceBottom.TabStop = true;
        this.radPlaceBottom.Text = "Bottom";
        this.radPlaceBottom.UseVisualStyleBackColor = true;
        this.radPlaceTop.AutoSize = true;
        this.radPlaceTop.Location = new System.Drawing.Point(29, 19);
        this.radPlaceTop.Name = "radPlaceTop";
        this.radPlaceTop.Size = new System.Drawing.Size(44, 17);
        this.radPlaceTop.TabIndex = 2;
        this.radPlaceTop.TabStop = true;
        this.radPlaceTop.Text = "Top";
        this.radPlaceTop.UseVisualStyleBackColor = true;
        this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this._btnOK.Location = new System.Drawing.Point(101, 220);
        this._btnOK.Name = "btnOK";
        this._btnOK.Size = new System.Drawing.Size(83, 32);
        this._btnOK.TabIndex = 3;
        this._btnOK.Text = "OK";
        this._btnOK.UseVisualStyleBackColor = true;
        this._btnOK.Click += new System.EventHandler(
            validateAndClose
        );
        this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this._btnCancel.Location = new System.Drawing.Point(215, 220);
        this._btnCancel.Name = "btnCancel";
        this._btnCancel.Size = new System.Drawing.Size(83, 32);
        this._btnCancel.TabIndex = 4;
        this._btnCancel.Text = "Cancel";
        this._btnCancel.UseVisualStyleBackColor = true;
        this.btnTitleCase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.btnTitleCase.Font = new System.Drawing.Font(
            "Microsoft Sans Serif",
            6f,
            System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point,
            ((byte)(0))
        );
        this.btnTitleCase.Image = ((System.Drawing.Image)(resources.GetObject(
        "btnTitleCase.Image")));
        this.btnTitleCase.Location = new System.Drawing.Point(1, 3);
        this.btnTitleCase.Name = "btnTitleCase";
        this.btnTitleCase.Size = new System.Drawing.Size(26, 18);
        this.btnTitleCase.TabIndex = 2;
        this.toolTip.SetToolTip(
            this.btnTitleCase,
            "Title Case - Maximum Length is 118"
        );
        this.btnTitleCase.UseVisualStyleBackColor = true;
        this.btnTitleCase.Click += new System.EventHandler(
            BtnTitleCase_Click
        );
        this.btnUpperCase.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.btnUpperCase.Font = new System.Drawing.Font(
            "Microsoft Sans Serif",
            6f,
            System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point,
            ((byte)(0))
        );
        this.btnUpperCase.Image = ((System.Drawing.Image)(resources.GetObject(
        "btnUpperCase.Image")));
        this.btnUpperCase.Location = new System.Drawing.Point(32, 3);
        this.btnUpperCase.Name = "btnUpperCase";
        this.btnUpperCase.Size = new System.Drawing.Size(26, 18);
        this.btnUpperCase.TabIndex = 0;
        this.toolTip.SetToolTip(
            this.btnUpperCase,
            "Upper Case - Maximum Length is 90"
        );
        this.btnUpperCase.UseVisualStyleBackColor = true;
        this.btnUpperCase.Click += new System.EventHandler(
            BtnUpperCase_Click
        );
        this.btnLowerCase.Font = new System.Drawing.Font(
            "Microsoft Sans Serif",
            6f,
            System.Drawing.FontStyle.Regular,
            System.Drawing.GraphicsUnit.Point,
            ((byte)(0))
        );
        this.btnLowerCase.Image = ((System.Drawing.Image)(resources.GetObject(
        "btnLowerCase.Image")));
        this.btnLowerCase.Location = new System.Drawing.Point(64, 3);
        this.btnLowerCase.Name = "btnLowerCase";
        this.btnLowerCase.Size = new System.Drawing.Size(26, 18);
        this.btnLowerCase.TabIndex = 1;
        this.toolTip.SetToolTip(
            this.btnLowerCase,
            "Lower Case - Maximum Length is 125"
        );
        this.btnLowerCase.UseVisualStyleBackColor = true;
        this.btnLowerCase.Click += new System.EventHandler(
            BtnLowerCase_Click
        );
        this.pnlChangeCase.Controls.Add(this.lblNoteLength);
        this.pnlChangeCase.Controls.Add(this.lblSubmittedWarning);
        this.pnlChangeCase.Controls.Add(this.btnTitleCase);
        this.pnlChangeCase.Controls.Add(this.btnUpperCase);
        this.pnlChangeCase.Controls.Add(this.btnLowerCase);
        this.pnlChangeCase.Dock = System.Windows.Forms.DockStyle.Top;
        this.pnlChangeCase.Location = new System.Drawing.Point(0, 0);
        this.pnlChangeCase.Name = "pnlChangeCase";
        this.pnlChangeCase.Size = new System.Drawing.Size(415, 24);
        this.pnlChangeCase.TabIndex = 53;
        this.lblSubmittedWarning.Image = ((System.Drawing.Image)(resources.GetObject(
        "lblSubmittedWarning.Image")));
        this.lblSubmittedWarning.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.lblSubmittedWarning.Location = new System.Drawing.Point(179, 3);
        this.lblSubmittedWarning.Name = "lblSubmittedWarning";
        this.lblSubmittedWarning.Size = new System.Drawing.Size(233, 17);
        this.lblSubmittedWarning.TabIndex = 38;
        this.lblSubmittedWarning.Text = "Warning:";
        this.lblSubmittedWarning.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.lblSubmittedWarning.Visible = false;
        this.lblNoteLength.AutoSize = true;
        this.lblNoteLength.Location = new System.Drawing.Point(98, 5);
        this.lblNoteLength.Name = "lblNoteLength";
        this.lblNoteLength.Size = new System.Drawing.Size(43, 13);
        this.lblNoteLength.TabIndex = 54;
        this.lblNoteLength.Text = "Length:";
        this.lblNoteLength.Visible = false;
        this.AcceptButton = this._btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this._btnCancel;
        this.ClientSize = new System.Drawing.Size(415, 264);
        this.Controls.Add(this.pnlChangeCase);
        this.Controls.Add(this._btnCancel);
        this.Controls.Add(this._btnOK);
        this.Controls.Add(this.grpPlace);
        this.Controls.Add(this.grpPage);
        this.Controls.Add(this.txtNote);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "QuoteNote";
        this.Text = "Note";
        this.grpPage.ResumeLayout(false);
        this.grpPage.PerformLayout();
        this.grpPlace.ResumeLayout(false);
        this.grpPlace.PerformLayout();
        this.pnlChangeCase.ResumeLayout(false);
        this.pnlChangeCase.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public QuotePart.QuoteNote theNote
    {
        get
        {
            return note;
        }
        set
        {
            note = value;
        }
    }

    public void ApplyCaseMode()
    {
        System.Globalization.TextInfo textInfo = null;
        if (upperCaseMode)
        {
            txtNote.Text = txtNote.Text.ToUpper();
        }
        else if (lowerCaseMode)
        {
            txtNote.Text = txtNote.Text.ToLower();
        }
        else if (titleCaseMode)
        {
            System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            textInfo = cultureInfo.TextInfo;
            txtNote.Text = textInfo.ToTitleCase(
                txtNote.Text.ToLower()
            );
        }
    }

    private void validateAndClose(object sender, System.EventArgs e)
    {
        if (theNote == null)
        {
            theNote = new QuotePart.QuoteNote();
        }
        theNote.Text = txtNote.Text;
        if (radPageFirst.Checked)
        {
            theNote.Page = 0;
        }
        else if (radPageEvery.Checked)
        {
            theNote.Page = 1;
        }
        else
        {
            theNote.Page = 2;
        }
        if (radPlaceTop.Checked)
        {
            theNote.Position = 0;
        }
        else
        {
            theNote.Position = 1;
        }
    }

    private void BtnUpperCase_Click(object sender, System.EventArgs e)
    {
        upperCaseMode = true;
        lowerCaseMode = false;
        titleCaseMode = false;
        ApplyCaseMode();
        if (txtNote.Text.Length > 90)
        {
            lblSubmittedWarning.Visible = true;
        }
        else
        {
            lblSubmittedWarning.Visible = false;
        }
    }

    private void BtnLowerCase_Click(object sender, System.EventArgs e)
    {
        upperCaseMode = false;
        lowerCaseMode = true;
        titleCaseMode = false;
        ApplyCaseMode();
        if (txtNote.Text.Length > 125)
        {
            lblSubmittedWarning.Visible = true;
        }
        else
        {
            lblSubmittedWarning.Visible = false;
        }
    }

    private void TxtNote_TextChanged(object sender, System.EventArgs e)
    {
        lblNoteLength.Text = "Length:" + txtNote.Text.Length;
        lblNoteLength.Visible = (
            (txtNote.Text.Length > 0) ? true : false
        );
        if (txtNote.Text.Length > 90)
        {
            lblSubmittedWarning.Text = " This note might not fit in the quote";
            lblSubmittedWarning.Visible = true;
        }
        else
        {
            lblSubmittedWarning.Visible = false;
        }
    }

    private void BtnTitleCase_Click(object sender, System.EventArgs e)
    {
        upperCaseMode = false;
        lowerCaseMode = false;
        titleCaseMode = true;
        ApplyCaseMode();
        if (txtNote.Text.Length > 118)
        {
            lblSubmittedWarning.Visible = true;
        }
        else
        {
            lblSubmittedWarning.Visible = false;
        }
    }

    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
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
            return;
        }
        base.Dispose(false);
    }
}

public class CommentForm : System.Windows.Forms.Form
{
    private System.Windows.Forms.Button _btnCancel;
    private System.Windows.Forms.Button _btnOK;
    private System.Windows.Forms.TextBox txtComment;

    private System.ComponentModel.Container components;

    private QuoteProject.ProjectComment comment;

    public CommentForm(QuoteProject.ProjectComment pageComment)
    {
        bool flag = false;
        try
        {
            InitializeComponent();
            theComment = pageComment;
            txtComment.Text = theComment.CommentText;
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

    public CommentForm()
    {
        bool flag = false;
        try
        {
            InitializeComponent();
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

    private void DisposeComponents()
    {
        if (components != null)
        {
            System.IDisposable disposable = components;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }

    private void InitializeComponent()
    {
        this._btnCancel = new System.Windows.Forms.Button();
        this._btnOK = new System.Windows.Forms.Button();
        this.txtComment = new System.Windows.Forms.TextBox();
        this.SuspendLayout();
        this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this._btnCancel.Location = new System.Drawing.Point(167, 124);
        this._btnCancel.Name = "btnCancel";
        this._btnCancel.Size = new System.Drawing.Size(83, 32);
        this._btnCancel.TabIndex = 7;
        this._btnCancel.Text = "Cancel";
        this._btnCancel.UseVisualStyleBackColor = true;
        this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this._btnOK.Location = new System.Drawing.Point(65, 124);
        this._btnOK.Name = "btnOK";
        this._btnOK.Size = new System.Drawing.Size(83, 32);
        this._btnOK.TabIndex = 6;
        this._btnOK.Text = "OK";
        this._btnOK.UseVisualStyleBackColor = true;
        this._btnOK.Click += new System.EventHandler(
            BtnOK_Click
        );
        this.txtComment.Location = new System.Drawing.Point(15, 12);
        this.txtComment.Multiline = true;
        this.txtComment.Name = "txtComment";
        this.txtComment.Size = new System.Drawing.Size(292, 106);
        this.txtComment.TabIndex = 5;
        this.AcceptButton = this._btnOK;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this._btnCancel;
        this.ClientSize = new System.Drawing.Size(323, 168);
        this.Controls.Add(this._btnCancel);
        this.Controls.Add(this._btnOK);
        this.Controls.Add(this.txtComment);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "QuoteComment";
        this.Text = "Comment";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public QuoteProject.ProjectComment theComment
    {
        get
        {
            return comment;
        }
        set
        {
            comment = value;
        }
    }

    private void BtnOK_Click(object sender, System.EventArgs e)
    {
        if (theComment == null)
        {
            theComment = new QuoteProject.ProjectComment();
        }
        theComment.CommentText = txtComment.Text;
        System.DateTime now = System.DateTime.Now;
        theComment.DateAdded = now;
    }

    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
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
            return;
        }
        base.Dispose(false);
    }
}

public class QuoteHistoryForm : System.Windows.Forms.Form
{
    private ResultsListView _lvwResults;
    private System.Windows.Forms.ColumnHeader colRevision;
    private System.Windows.Forms.ColumnHeader colDate;

    private System.Windows.Forms.Label lblQuote;
    private System.Windows.Forms.Button _btnCancel;
    private System.Windows.Forms.Button _btnOK;

    private System.ComponentModel.IContainer components;

    public int SelectedId;

    private System.Data.Odbc.OdbcConnection connection;

    private QuoteProject quoteItem;

    public QuoteHistoryForm(System.Data.Odbc.OdbcConnection myConnection, QuoteProject selectedquoteitem)
    {
        bool flag = false;
        try
        {
            quoteItem = selectedquoteitem;
            connection = myConnection;
            InitializeComponent();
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

    private void DisposeComponents()
    {
        if (components != null)
        {
            System.IDisposable disposable = components;
            if (disposable != null)
            {
                disposable.Dispose();
            }
        }
    }

    private void InitializeComponent()
    {
        System.Windows.Forms.ColumnHeader[] array = null;
        this.components = new System.ComponentModel.Container();
        this._lvwResults = new ResultsListView(this.components);
        this.colRevision = new System.Windows.Forms.ColumnHeader();
        this.colDate = new System.Windows.Forms.ColumnHeader();
        this.lblQuote = new System.Windows.Forms.Label();
        this._btnCancel = new System.Windows.Forms.Button();
        this._btnOK = new System.Windows.Forms.Button();
        this.SuspendLayout();
        this._lvwResults.Activation = System.Windows.Forms.ItemActivation.OneClick;
        array = new System.Windows.Forms.ColumnHeader[]
        {
            this.colRevision,
            this.colDate
        };
        this._lvwResults.Columns.AddRange(array);
        this._lvwResults.FullRowSelect = true;
        this._lvwResults.Location = new System.Drawing.Point(12, 46);
        this._lvwResults.Name = "lvwResults";
        this._lvwResults.Size = new System.Drawing.Size(268, 149);
        this._lvwResults.TabIndex = 4;
        this._lvwResults.UseCompatibleStateImageBehavior = false;
        this._lvwResults.View = System.Windows.Forms.View.Details;
        this.colRevision.Tag = "";
        this.colRevision.Text = "Revision";
        this.colRevision.Width = 87;
        this.colDate.Tag = "";
        this.colDate.Text = "Date";
        this.colDate.Width = 90;
        this.lblQuote.AutoSize = true;
        this.lblQuote.Location = new System.Drawing.Point(12, 18);
        this.lblQuote.Name = "lblQuote";
        this.lblQuote.Size = new System.Drawing.Size(91, 13);
        this.lblQuote.TabIndex = 5;
        this.lblQuote.Text = "Quote ####-###";
        this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this._btnCancel.Location = new System.Drawing.Point(154, 201);
        this._btnCancel.Name = "btnCancel";
        this._btnCancel.Size = new System.Drawing.Size(86, 29);
        this._btnCancel.TabIndex = 7;
        this._btnCancel.Text = "Cancel";
        this._btnCancel.UseVisualStyleBackColor = true;
        this._btnCancel.Click += new System.EventHandler(
            BtnCancel_Click
        );
        this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this._btnOK.Location = new System.Drawing.Point(62, 201);
        this._btnOK.Name = "btnSearch";
        this._btnOK.Size = new System.Drawing.Size(86, 29);
        this._btnOK.TabIndex = 6;
        this._btnOK.Text = "Load Selected";
        this._btnOK.UseVisualStyleBackColor = true;
        this._btnOK.Click += new System.EventHandler(
            BtnLoadSelected_Click
        );
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(292, 244);
        this.Controls.Add(this._btnCancel);
        this.Controls.Add(this._btnOK);
        this.Controls.Add(this.lblQuote);
        this.Controls.Add(this._lvwResults);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
        this.Name = "QuoteHistory";
        this.Text = "Quote History";
        this.Shown += new System.EventHandler(
            QuoteHistoryForm_Shown
        );
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private void QuoteHistoryForm_Shown(object sender, System.EventArgs e)
    {
        System.Data.Odbc.OdbcCommand odbcCommand = null;
        System.Data.Odbc.OdbcDataReader odbcDataReader = null;
        System.Windows.Forms.ListViewItem listViewItem = null;
        string text = null;
        System.Exception ex = null;
        try
        {
            lblQuote.Text = "Quote " + quoteItem.QuoteNumber;
            odbcCommand = new System.Data.Odbc.OdbcCommand(
                "SELECT * FROM quote WHERE QuoteNumber=?;",
                connection
            );
            odbcCommand.Parameters.AddWithValue("QuoteNumber", (object)quoteItem.QuoteNumber ?? string.Empty);
            odbcDataReader = odbcCommand.ExecuteReader();
            while (odbcDataReader.Read())
            {
                listViewItem = new System.Windows.Forms.ListViewItem();
                text = odbcDataReader["Revision"].ToString();
                if (odbcDataReader["IsActiveRevision"].ToString() == "1")
                {
                    text += " *";
                }
                listViewItem.Text = text;
                System.DateTime date = odbcDataReader.GetDate(
                            odbcDataReader.GetOrdinal("QuoteDate")
                                );
                listViewItem.SubItems.Add(date.ToString("dd/MM/yyyy"));
                listViewItem.Tag = odbcDataReader["ID"].ToString();
                _lvwResults.Items.Add(listViewItem);
            }
            odbcDataReader.Close();
        }
        catch (System.Exception ex2)
        {
            ex = ex2;
            if (!((MainForm)Owner).IsConnectionOpen())
            {
                if (((MainForm)Owner).OpenConnections())
                {
                    System.Windows.Forms.MessageBox.Show("Network connection temporarily lost; please retry.", "Product Selection Program", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Network connection un-available. Please check and retry.", "Product Selection Program", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(
                    "A problem occured while loding quote details . Contact support if this reoccurs.\n\n" + ex.Message,
                    "Product Selection Program",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand
                );
            }
        }
    }

    private void BtnLoadSelected_Click(object sender, System.EventArgs e)
    {
        if (_lvwResults.SelectedItems.Count > 0)
        {
            SelectedId = int.Parse(_lvwResults.SelectedItems[0].Tag.ToString());
            return;
        }
        DialogResult = System.Windows.Forms.DialogResult.None;
    }

    private void BtnCancel_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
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
            return;
        }
        base.Dispose(false);
    }
}

#pragma warning restore 1591
