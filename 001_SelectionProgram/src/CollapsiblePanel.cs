using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A section of a form: a header bar (expand/collapse mark, PanelTitle, a "Print" check box
/// when DisplayPrintButton is set, a help mark when HelpTopic is set) over the section's
/// controls, which the designer places below the header. Collapsed, only the header shows.
/// PanelHeight is the height the panel has when expanded.
/// </summary>
public class CollapsiblePanel : Panel
{
	private const int HeaderHeight = 20;

	private Panel pnlHeader;
	private Label lblToggle;
	private Label lblTitle;
	private CheckBox chkPrint;
	private Label lblHelp;
	private bool expanded = true;
	private bool alwaysOpen = false;
	private int panelHeight;
	private string helpTopic = "";

	public CollapsiblePanel(IContainer container)
	{
		container.Add(this);
		this.pnlHeader = new Panel();
		this.lblToggle = new Label();
		this.lblTitle = new Label();
		this.chkPrint = new CheckBox();
		this.lblHelp = new Label();
		this.pnlHeader.SuspendLayout();
		this.SuspendLayout();
		this.lblTitle.Dock = DockStyle.Fill;
		this.lblTitle.Font = new Font(this.Font, FontStyle.Bold);
		this.lblTitle.TextAlign = ContentAlignment.MiddleLeft;
		this.lblTitle.Click += new EventHandler(this.Header_Click);
		this.chkPrint.AutoSize = true;
		this.chkPrint.Checked = true;
		this.chkPrint.Dock = DockStyle.Right;
		this.chkPrint.Text = "Print";
		this.chkPrint.TabStop = false;
		this.chkPrint.Visible = false;
		this.lblHelp.BackColor = SystemColors.Control;
		this.lblHelp.BorderStyle = BorderStyle.FixedSingle;
		this.lblHelp.Dock = DockStyle.Right;
		this.lblHelp.Font = new Font(this.Font, FontStyle.Bold);
		this.lblHelp.ForeColor = SystemColors.ControlText;
		this.lblHelp.Text = "?";
		this.lblHelp.TextAlign = ContentAlignment.MiddleCenter;
		this.lblHelp.Visible = false;
		this.lblHelp.Width = HeaderHeight;
		this.lblHelp.Click += new EventHandler(this.lblHelp_Click);
		this.lblToggle.Dock = DockStyle.Left;
		this.lblToggle.Font = new Font(this.Font, FontStyle.Bold);
		this.lblToggle.Text = "-";
		this.lblToggle.TextAlign = ContentAlignment.MiddleCenter;
		this.lblToggle.Width = HeaderHeight;
		this.lblToggle.Click += new EventHandler(this.Header_Click);
		this.pnlHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.pnlHeader.BackColor = SystemColors.ActiveCaption;
		this.pnlHeader.ForeColor = SystemColors.ActiveCaptionText;
		this.pnlHeader.Location = new Point(0, 0);
		this.pnlHeader.Size = new Size(this.Width, HeaderHeight);
		this.pnlHeader.Controls.Add(this.lblTitle);
		this.pnlHeader.Controls.Add(this.chkPrint);
		this.pnlHeader.Controls.Add(this.lblHelp);
		this.pnlHeader.Controls.Add(this.lblToggle);
		this.Controls.Add(this.pnlHeader);
		this.pnlHeader.ResumeLayout(false);
		this.pnlHeader.PerformLayout();
		this.ResumeLayout(false);
		this.panelHeight = this.Height;
	}

	public string PanelTitle
	{
		get { return this.lblTitle.Text; }
		set { this.lblTitle.Text = value; }
	}

	/// <summary>
	/// The prefix under which the owning form stores this panel's state ("key.Expanded",
	/// "key.Print").
	/// </summary>
	public string PanelSettingsKey { get; set; }

	public bool DisplayPrintButton
	{
		get { return this.chkPrint.Visible; }
		set { this.chkPrint.Visible = value; }
	}

	/// <summary>
	/// An HTML-Help topic ("::/source/...htm"); when set, the header's help mark (?) opens it.
	/// </summary>
	public string HelpTopic
	{
		get { return this.helpTopic; }
		set
		{
			this.helpTopic = value;
			this.lblHelp.Visible = !string.IsNullOrEmpty(value);
		}
	}

	public int PanelHeight
	{
		get { return this.panelHeight; }
	}

	/// <summary>
	/// Sets the expanded height, e.g. the bottom of the last shown row plus one row height.
	/// </summary>
	public void SetContentHeight(int height)
	{
		this.panelHeight = height;
		if (this.expanded)
		{
			this.Height = height;
		}
	}

	/// <summary>
	/// Expands (true) or collapses (false) the panel. A panel set always open stays expanded.
	/// </summary>
	public void SetExpanded(bool expand)
	{
		this.expanded = expand || this.alwaysOpen;
		this.lblToggle.Text = this.expanded ? "-" : "+";
		this.Height = this.expanded ? this.panelHeight : HeaderHeight;
	}

	/// <summary>
	/// True when the panel is expanded.
	/// </summary>
	public bool IsExpanded()
	{
		return this.expanded;
	}

	/// <summary>
	/// True when the header's "Print" box is checked: the section goes into the printout.
	/// </summary>
	public bool IsMarkedForPrint()
	{
		return this.chkPrint.Checked;
	}

	/// <summary>
	/// An always-open panel is expanded and has no collapse button.
	/// </summary>
	public void SetAlwaysOpen(bool alwaysOpen)
	{
		this.alwaysOpen = alwaysOpen;
		this.lblToggle.Visible = !alwaysOpen;
		this.SetExpanded(this.expanded);
	}

	protected override void OnSizeChanged(EventArgs e)
	{
		base.OnSizeChanged(e);
		this.pnlHeader.Width = this.ClientSize.Width;
		// While expanded, a height set from outside (the designer's Size, docking) is the
		// expanded height.
		if (this.expanded)
		{
			this.panelHeight = this.Height;
		}
	}

	private void Header_Click(object sender, EventArgs e)
	{
		this.SetExpanded(!this.expanded);
	}

	private void lblHelp_Click(object sender, EventArgs e)
	{
		((MainForm)this.FindForm().MdiParent).ShowHelpTopic(this.helpTopic);
	}
}
