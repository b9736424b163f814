/*
 * Lets the user choose and order the fields of a quote's fan, silencer and other-item schedules,
 * then writes those schedules to an Excel book, a CSV file, an XML file or the clipboard. The
 * choices live in paired available and selected ArrayLists on Selection, one pair per item kind,
 * which BindingSources show in list boxes. Each add, remove or move edits those lists, resets the
 * bindings and calls refreshControls to set the buttons. Creating a document builds one string
 * DataTable per kind from the selected fields, has each quote line add its row, then hands the
 * tables to the writer for the checked format. Settings must be assigned before the form loads,
 * and ProjectData before a document is created; field choices and options can also be saved to,
 * and loaded from, a small XML format file.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;

public partial class ExportScheduleForm : System.Windows.Forms.Form
{
  // Declarations
  #region Declarations

  private System.Windows.Forms.GroupBox grpFormat;
  private System.Windows.Forms.RadioButton radClipboard;
  private System.Windows.Forms.RadioButton radXML;
  private System.Windows.Forms.RadioButton radCSV;
  private System.Windows.Forms.GroupBox grpLayout;
  private System.Windows.Forms.RadioButton radHorizontal;
  private System.Windows.Forms.RadioButton radVertical;
  private System.Windows.Forms.GroupBox grpVolumeUnits;
  private System.Windows.Forms.ComboBox cboVolumeUnits;
  private System.Windows.Forms.Label lblVolumeUnits;
  private System.Windows.Forms.Label lblRepeatingHeading;
  private System.Windows.Forms.TextBox txtRepeatHeadings;
  private System.Windows.Forms.TabControl tabExportData;
  private System.Windows.Forms.TabPage tpgFans;
  private System.Windows.Forms.GroupBox grpFanScheduleData;
  private System.Windows.Forms.Button btnFanDown;
  private System.Windows.Forms.Button btnFanUp;
  private System.Windows.Forms.Label label1;
  private System.Windows.Forms.Button btnFanRemoveAll;
  private System.Windows.Forms.Button btnFanRemove;
  private System.Windows.Forms.Label lblDataSelected;
  private System.Windows.Forms.Button btnFanAdd;
  private System.Windows.Forms.Button btnFanAddAll;
  private System.Windows.Forms.TabPage tpgSilencers;
  private System.Windows.Forms.GroupBox grpSilencerScheduleData;
  private System.Windows.Forms.ListBox lbSelectedSilencerFields;
  private System.Windows.Forms.ListBox lbSilencerFields;
  private System.Windows.Forms.Button btnSilencerUp;
  private System.Windows.Forms.Button btnSilencerDown;
  private System.Windows.Forms.Button btnSilencerRemoveAll;
  private System.Windows.Forms.Button btnSilencerRemove;
  private System.Windows.Forms.Button btnSilencerAdd;
  private System.Windows.Forms.Button btnSilencerAddAll;
  private System.Windows.Forms.Label label2;
  private System.Windows.Forms.Label label3;
  private System.Windows.Forms.GroupBox groupBox1;
  private System.Windows.Forms.Button btnCreateDocument;
  private System.Windows.Forms.CheckBox cbIncludeFans;
  private System.Windows.Forms.ToolStrip toolStrip1;
  private System.Windows.Forms.ToolStripButton tsbLoadFormat;
  private System.Windows.Forms.ToolStripButton tsbSaveFormat;
  private System.Windows.Forms.ListBox lbSelectedFanFields;
  private System.Windows.Forms.ListBox lbFanFields;
  private System.Windows.Forms.SaveFileDialog SaveFormatDialog;
  private System.Windows.Forms.ListBox lbOtherFields;
  private System.Windows.Forms.ListBox lbSelectedOtherFields;
  private System.Windows.Forms.OpenFileDialog LoadFormatDialog;
  private System.Windows.Forms.CheckBox cbIncludeSilencers;
  private System.Windows.Forms.RadioButton radExcel;
  private System.Windows.Forms.Label label4;
  private System.Windows.Forms.TabPage tpgOther;
  private System.Windows.Forms.GroupBox groupBox2;
  private System.Windows.Forms.Button btnOtherUp;
  private System.Windows.Forms.Button btnOtherDown;
  private System.Windows.Forms.Label label5;
  private System.Windows.Forms.Button btnOtherRemoveAll;
  private System.Windows.Forms.Button btnOtherRemove;
  private System.Windows.Forms.Label label6;
  private System.Windows.Forms.Button btnOtherAdd;
  private System.Windows.Forms.Button btnOtherAddAll;
  private System.Windows.Forms.CheckBox cbIncludeOther;
  private System.ComponentModel.Container components = null;
  // My member variables
  public AncillaryCatalog Selection;
  /// <summary>
  /// Read by the Load handler for units, heading repeat, layout and the database flag, and written
  /// back in FormClosing, so it must be set before the form is shown.
  /// </summary>
  public MainForm Settings;
  /// <summary>
  /// Source of the fan, silencer and other quote lines; it is read only when a document is created.
  /// </summary>
  public QuoteProject ProjectData;
  /// <summary>
  /// Rebuilt on every Create Document click by setupScheduleData: the columns follow the selected
  /// fields and each quote line adds its own row.
  /// </summary>
  private DataTable FansScheduleData;
  private DataTable SilencersScheduleData;
  private DataTable OtherScheduleData;
  /// <summary>
  /// Size and position captured at ResizeBegin. formhelpheight holds the starting width and
  /// formheight the starting height, the two values ResizeEnd divides by.
  /// </summary>
  private int formleft;
  private int formhelpleft;
  private int formheight;
  private int formhelpheight;
  /// <summary>
  /// Scale factors from the last resize, each being the new size over the size at ResizeBegin; a
  /// form 600 wide dragged to 720 gives 1.2.
  /// </summary>
  private float formwidthratio;
  private float formheightratio;
  /// <summary>
  /// Each source is created only when its list is non-empty, so it stays null until then. Any
  /// direct edit of the underlying ArrayList needs ResetBindings before the list box shows it.
  /// </summary>
  private System.Windows.Forms.BindingSource _FanAvailableDataSource;
  private System.Windows.Forms.BindingSource _FanSelectedDataSource;
  private System.Windows.Forms.BindingSource _SilencerAvailableDataSource;
  private System.Windows.Forms.BindingSource _SilencerSelectedDataSource;
  private System.Windows.Forms.BindingSource _OtherAvailableDataSource;
  private System.Windows.Forms.BindingSource _OtherSelectedDataSource;
  /// <summary>
  /// Heading repeat interval in items, parsed from txtRepeatHeadings on each export; zero or less
  /// writes headings only once per table.
  /// </summary>
  private int _IDNumber;
  /// <summary>
  /// Built in the Load handler; it matches digits with an optional dot and one or two decimals.
  /// "12" and "12.5" match, but "-3", "1.234" and "1,200" do not. WriteDataValue uses it to decide
  /// whether an Excel cell is written as a number.
  /// </summary>
  private System.Text.RegularExpressions.Regex _IsNumber;
  #endregion

  #region Form & Controls Event Method
  /// <summary>
  /// Builds the controls only; the data lists are bound later by the Load handler, once Settings is
  /// available.
  /// </summary>
  public ExportScheduleForm()
  {
    //
    // Required for Windows Form Designer support.
    // 
    InitializeComponent();
  }
  /// <summary>
  /// Releases the designer's component container together with the form when disposing explicitly.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && components != null)
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }
  /// <summary>
  /// Designer layout: it creates every control, sets its place, size and caption, and wires the
  /// events. The Fans and Silencers pages share Add, Add All, Remove, Remove All, Up and Down
  /// handlers, which act on whichever tab is selected. The Fan and Other buttons start disabled
  /// until refreshControls runs, while the Silencer buttons start enabled.
  /// </summary>
  private void InitializeComponent()
  {
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportScheduleForm));
    this.grpFormat = new System.Windows.Forms.GroupBox();
    this.radClipboard = new System.Windows.Forms.RadioButton();
    this.radXML = new System.Windows.Forms.RadioButton();
    this.radCSV = new System.Windows.Forms.RadioButton();
    this.radExcel = new System.Windows.Forms.RadioButton();
    this.grpLayout = new System.Windows.Forms.GroupBox();
    this.radHorizontal = new System.Windows.Forms.RadioButton();
    this.radVertical = new System.Windows.Forms.RadioButton();
    this.grpVolumeUnits = new System.Windows.Forms.GroupBox();
    this.lblVolumeUnits = new System.Windows.Forms.Label();
    this.cboVolumeUnits = new System.Windows.Forms.ComboBox();
    this.lblRepeatingHeading = new System.Windows.Forms.Label();
    this.txtRepeatHeadings = new System.Windows.Forms.TextBox();
    this.tabExportData = new System.Windows.Forms.TabControl();
    this.tpgFans = new System.Windows.Forms.TabPage();
    this.cbIncludeFans = new System.Windows.Forms.CheckBox();
    this.grpFanScheduleData = new System.Windows.Forms.GroupBox();
    this.lbSelectedFanFields = new System.Windows.Forms.ListBox();
    this.lbFanFields = new System.Windows.Forms.ListBox();
    this.btnFanUp = new System.Windows.Forms.Button();
    this.btnFanDown = new System.Windows.Forms.Button();
    this.label1 = new System.Windows.Forms.Label();
    this.btnFanRemoveAll = new System.Windows.Forms.Button();
    this.btnFanRemove = new System.Windows.Forms.Button();
    this.lblDataSelected = new System.Windows.Forms.Label();
    this.btnFanAdd = new System.Windows.Forms.Button();
    this.btnFanAddAll = new System.Windows.Forms.Button();
    this.tpgSilencers = new System.Windows.Forms.TabPage();
    this.cbIncludeSilencers = new System.Windows.Forms.CheckBox();
    this.grpSilencerScheduleData = new System.Windows.Forms.GroupBox();
    this.lbSelectedSilencerFields = new System.Windows.Forms.ListBox();
    this.lbSilencerFields = new System.Windows.Forms.ListBox();
    this.btnSilencerUp = new System.Windows.Forms.Button();
    this.btnSilencerDown = new System.Windows.Forms.Button();
    this.btnSilencerRemoveAll = new System.Windows.Forms.Button();
    this.btnSilencerRemove = new System.Windows.Forms.Button();
    this.btnSilencerAdd = new System.Windows.Forms.Button();
    this.btnSilencerAddAll = new System.Windows.Forms.Button();
    this.label2 = new System.Windows.Forms.Label();
    this.label3 = new System.Windows.Forms.Label();
    this.tpgOther = new System.Windows.Forms.TabPage();
    this.groupBox2 = new System.Windows.Forms.GroupBox();
    this.lbSelectedOtherFields = new System.Windows.Forms.ListBox();
    this.lbOtherFields = new System.Windows.Forms.ListBox();
    this.btnOtherUp = new System.Windows.Forms.Button();
    this.btnOtherDown = new System.Windows.Forms.Button();
    this.label5 = new System.Windows.Forms.Label();
    this.btnOtherRemoveAll = new System.Windows.Forms.Button();
    this.btnOtherRemove = new System.Windows.Forms.Button();
    this.label6 = new System.Windows.Forms.Label();
    this.btnOtherAdd = new System.Windows.Forms.Button();
    this.btnOtherAddAll = new System.Windows.Forms.Button();
    this.cbIncludeOther = new System.Windows.Forms.CheckBox();
    this.groupBox1 = new System.Windows.Forms.GroupBox();
    this.label4 = new System.Windows.Forms.Label();
    this.btnCreateDocument = new System.Windows.Forms.Button();
    this.toolStrip1 = new System.Windows.Forms.ToolStrip();
    this.tsbLoadFormat = new System.Windows.Forms.ToolStripButton();
    this.tsbSaveFormat = new System.Windows.Forms.ToolStripButton();
    this.SaveFormatDialog = new System.Windows.Forms.SaveFileDialog();
    this.LoadFormatDialog = new System.Windows.Forms.OpenFileDialog();
    this.grpFormat.SuspendLayout();
    this.grpLayout.SuspendLayout();
    this.grpVolumeUnits.SuspendLayout();
    this.tabExportData.SuspendLayout();
    this.tpgFans.SuspendLayout();
    this.grpFanScheduleData.SuspendLayout();
    this.tpgSilencers.SuspendLayout();
    this.grpSilencerScheduleData.SuspendLayout();
    this.tpgOther.SuspendLayout();
    this.groupBox2.SuspendLayout();
    this.groupBox1.SuspendLayout();
    this.toolStrip1.SuspendLayout();
    this.SuspendLayout();
    // 
    // grpFormat
    // 
    this.grpFormat.Controls.Add(this.radClipboard);
    this.grpFormat.Controls.Add(this.radXML);
    this.grpFormat.Controls.Add(this.radCSV);
    this.grpFormat.Controls.Add(this.radExcel);
    this.grpFormat.Location = new System.Drawing.Point(10, 23);
    this.grpFormat.Name = "grpFormat";
    this.grpFormat.Size = new System.Drawing.Size(176, 111);
    this.grpFormat.TabIndex = 4;
    this.grpFormat.TabStop = false;
    this.grpFormat.Text = "Format";
    // 
    // radClipboard
    // 
    this.radClipboard.AutoSize = true;
    this.radClipboard.Location = new System.Drawing.Point(7, 88);
    this.radClipboard.Name = "radClipboard";
    this.radClipboard.Size = new System.Drawing.Size(69, 17);
    this.radClipboard.TabIndex = 3;
    this.radClipboard.Text = "Clipboard";
    this.radClipboard.UseVisualStyleBackColor = true;
    // 
    // radXML
    // 
    this.radXML.AutoSize = true;
    this.radXML.Location = new System.Drawing.Point(7, 65);
    this.radXML.Name = "radXML";
    this.radXML.Size = new System.Drawing.Size(47, 17);
    this.radXML.TabIndex = 2;
    this.radXML.Text = "&XML";
    this.radXML.UseVisualStyleBackColor = true;
    // 
    // radCSV
    // 
    this.radCSV.AutoSize = true;
    this.radCSV.Location = new System.Drawing.Point(7, 43);
    this.radCSV.Name = "radCSV";
    this.radCSV.Size = new System.Drawing.Size(112, 17);
    this.radCSV.TabIndex = 1;
    this.radCSV.Text = "&Comma Separated";
    this.radCSV.UseVisualStyleBackColor = true;
    // 
    // radExcel
    // 
    this.radExcel.AutoSize = true;
    this.radExcel.Checked = true;
    this.radExcel.Location = new System.Drawing.Point(7, 20);
    this.radExcel.Name = "radExcel";
    this.radExcel.Size = new System.Drawing.Size(51, 17);
    this.radExcel.TabIndex = 0;
    this.radExcel.TabStop = true;
    this.radExcel.Text = "&Excel";
    this.radExcel.UseVisualStyleBackColor = true;
    // 
    // grpLayout
    // 
    this.grpLayout.Controls.Add(this.radHorizontal);
    this.grpLayout.Controls.Add(this.radVertical);
    this.grpLayout.Location = new System.Drawing.Point(212, 23);
    this.grpLayout.Name = "grpLayout";
    this.grpLayout.Size = new System.Drawing.Size(153, 82);
    this.grpLayout.TabIndex = 5;
    this.grpLayout.TabStop = false;
    this.grpLayout.Text = "Layout";
    // 
    // radHorizontal
    // 
    this.radHorizontal.AutoSize = true;
    this.radHorizontal.Checked = true;
    this.radHorizontal.Location = new System.Drawing.Point(7, 21);
    this.radHorizontal.Name = "radHorizontal";
    this.radHorizontal.Size = new System.Drawing.Size(72, 17);
    this.radHorizontal.TabIndex = 1;
    this.radHorizontal.TabStop = true;
    this.radHorizontal.Text = "Horizontal";
    this.radHorizontal.UseVisualStyleBackColor = true;
    this.radHorizontal.CheckedChanged += new System.EventHandler(this.radiobuttons_CheckedChanged);
    // 
    // radVertical
    // 
    this.radVertical.AutoSize = true;
    this.radVertical.Location = new System.Drawing.Point(7, 44);
    this.radVertical.Name = "radVertical";
    this.radVertical.Size = new System.Drawing.Size(60, 17);
    this.radVertical.TabIndex = 0;
    this.radVertical.Text = "Vertical";
    this.radVertical.UseVisualStyleBackColor = true;
    this.radVertical.CheckedChanged += new System.EventHandler(this.radiobuttons_CheckedChanged);
    // 
    // grpVolumeUnits
    // 
    this.grpVolumeUnits.Controls.Add(this.lblVolumeUnits);
    this.grpVolumeUnits.Controls.Add(this.cboVolumeUnits);
    this.grpVolumeUnits.Location = new System.Drawing.Point(389, 23);
    this.grpVolumeUnits.Name = "grpVolumeUnits";
    this.grpVolumeUnits.Size = new System.Drawing.Size(184, 56);
    this.grpVolumeUnits.TabIndex = 6;
    this.grpVolumeUnits.TabStop = false;
    this.grpVolumeUnits.Text = "Volume Units";
    // 
    // lblVolumeUnits
    // 
    this.lblVolumeUnits.AutoSize = true;
    this.lblVolumeUnits.Location = new System.Drawing.Point(7, 23);
    this.lblVolumeUnits.Name = "lblVolumeUnits";
    this.lblVolumeUnits.Size = new System.Drawing.Size(75, 13);
    this.lblVolumeUnits.TabIndex = 1;
    this.lblVolumeUnits.Text = "Volume Units :";
    // 
    // cboVolumeUnits
    // 
    this.cboVolumeUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
    this.cboVolumeUnits.FormattingEnabled = true;
    this.cboVolumeUnits.Location = new System.Drawing.Point(88, 23);
    this.cboVolumeUnits.Name = "cboVolumeUnits";
    this.cboVolumeUnits.Size = new System.Drawing.Size(82, 21);
    this.cboVolumeUnits.TabIndex = 0;
    // 
    // lblRepeatingHeading
    // 
    this.lblRepeatingHeading.AutoSize = true;
    this.lblRepeatingHeading.Location = new System.Drawing.Point(14, 152);
    this.lblRepeatingHeading.Name = "lblRepeatingHeading";
    this.lblRepeatingHeading.Size = new System.Drawing.Size(126, 13);
    this.lblRepeatingHeading.TabIndex = 16;
    this.lblRepeatingHeading.Text = "Repeat headings  every :";
    // 
    // txtRepeatHeadings
    // 
    this.txtRepeatHeadings.Location = new System.Drawing.Point(146, 152);
    this.txtRepeatHeadings.Name = "txtRepeatHeadings";
    this.txtRepeatHeadings.Size = new System.Drawing.Size(64, 20);
    this.txtRepeatHeadings.TabIndex = 17;
    // 
    // tabExportData
    // 
    this.tabExportData.Controls.Add(this.tpgFans);
    this.tabExportData.Controls.Add(this.tpgSilencers);
    this.tabExportData.Controls.Add(this.tpgOther);
    this.tabExportData.Location = new System.Drawing.Point(19, 220);
    this.tabExportData.Name = "tabExportData";
    this.tabExportData.SelectedIndex = 0;
    this.tabExportData.Size = new System.Drawing.Size(585, 332);
    this.tabExportData.TabIndex = 18;
    // 
    // tpgFans
    // 
    this.tpgFans.Controls.Add(this.cbIncludeFans);
    this.tpgFans.Controls.Add(this.grpFanScheduleData);
    this.tpgFans.Location = new System.Drawing.Point(4, 22);
    this.tpgFans.Name = "tpgFans";
    this.tpgFans.Padding = new System.Windows.Forms.Padding(3);
    this.tpgFans.Size = new System.Drawing.Size(577, 306);
    this.tpgFans.TabIndex = 0;
    this.tpgFans.Text = "Fans";
    this.tpgFans.UseVisualStyleBackColor = true;
    // 
    // cbIncludeFans
    // 
    this.cbIncludeFans.AutoSize = true;
    this.cbIncludeFans.Checked = true;
    this.cbIncludeFans.CheckState = System.Windows.Forms.CheckState.Checked;
    this.cbIncludeFans.Location = new System.Drawing.Point(13, 9);
    this.cbIncludeFans.Name = "cbIncludeFans";
    this.cbIncludeFans.Size = new System.Drawing.Size(87, 17);
    this.cbIncludeFans.TabIndex = 17;
    this.cbIncludeFans.Text = "Include Fans";
    this.cbIncludeFans.UseVisualStyleBackColor = true;
    // 
    // grpFanScheduleData
    // 
    this.grpFanScheduleData.Controls.Add(this.lbSelectedFanFields);
    this.grpFanScheduleData.Controls.Add(this.lbFanFields);
    this.grpFanScheduleData.Controls.Add(this.btnFanUp);
    this.grpFanScheduleData.Controls.Add(this.btnFanDown);
    this.grpFanScheduleData.Controls.Add(this.label1);
    this.grpFanScheduleData.Controls.Add(this.btnFanRemoveAll);
    this.grpFanScheduleData.Controls.Add(this.btnFanRemove);
    this.grpFanScheduleData.Controls.Add(this.lblDataSelected);
    this.grpFanScheduleData.Controls.Add(this.btnFanAdd);
    this.grpFanScheduleData.Controls.Add(this.btnFanAddAll);
    this.grpFanScheduleData.Location = new System.Drawing.Point(4, 35);
    this.grpFanScheduleData.Name = "grpFanScheduleData";
    this.grpFanScheduleData.Size = new System.Drawing.Size(568, 265);
    this.grpFanScheduleData.TabIndex = 16;
    this.grpFanScheduleData.TabStop = false;
    this.grpFanScheduleData.Text = "Fan Schedule Data";
    // 
    // lbSelectedFanFields
    // 
    this.lbSelectedFanFields.FormattingEnabled = true;
    this.lbSelectedFanFields.Location = new System.Drawing.Point(295, 40);
    this.lbSelectedFanFields.Name = "lbSelectedFanFields";
    this.lbSelectedFanFields.Size = new System.Drawing.Size(182, 212);
    this.lbSelectedFanFields.TabIndex = 18;
    this.lbSelectedFanFields.DoubleClick += new System.EventHandler(this.lvFieldsSelected_DoubleClick);
    // 
    // lbFanFields
    // 
    this.lbFanFields.FormattingEnabled = true;
    this.lbFanFields.Location = new System.Drawing.Point(13, 40);
    this.lbFanFields.Name = "lbFanFields";
    this.lbFanFields.Size = new System.Drawing.Size(182, 212);
    this.lbFanFields.TabIndex = 17;
    this.lbFanFields.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.radFansAvailableDataGrid_MouseDoubleClick);
    // 
    // btnFanUp
    // 
    this.btnFanUp.Enabled = false;
    this.btnFanUp.Location = new System.Drawing.Point(483, 42);
    this.btnFanUp.Name = "btnFanUp";
    this.btnFanUp.Size = new System.Drawing.Size(75, 23);
    this.btnFanUp.TabIndex = 15;
    this.btnFanUp.Text = "&Up";
    this.btnFanUp.UseVisualStyleBackColor = true;
    this.btnFanUp.Click += new System.EventHandler(this.btnFieldUp_Click);
    // 
    // btnFanDown
    // 
    this.btnFanDown.Enabled = false;
    this.btnFanDown.Location = new System.Drawing.Point(483, 71);
    this.btnFanDown.Name = "btnFanDown";
    this.btnFanDown.Size = new System.Drawing.Size(75, 23);
    this.btnFanDown.TabIndex = 16;
    this.btnFanDown.Text = "&Down";
    this.btnFanDown.UseVisualStyleBackColor = true;
    this.btnFanDown.Click += new System.EventHandler(this.btnFieldDown_Click);
    // 
    // label1
    // 
    this.label1.AutoSize = true;
    this.label1.Location = new System.Drawing.Point(11, 24);
    this.label1.Name = "label1";
    this.label1.Size = new System.Drawing.Size(103, 13);
    this.label1.TabIndex = 7;
    this.label1.Text = "Fan Data Available :";
    // 
    // btnFanRemoveAll
    // 
    this.btnFanRemoveAll.Enabled = false;
    this.btnFanRemoveAll.Location = new System.Drawing.Point(204, 177);
    this.btnFanRemoveAll.Name = "btnFanRemoveAll";
    this.btnFanRemoveAll.Size = new System.Drawing.Size(84, 23);
    this.btnFanRemoveAll.TabIndex = 14;
    this.btnFanRemoveAll.Text = "<< Remove All ";
    this.btnFanRemoveAll.UseVisualStyleBackColor = true;
    this.btnFanRemoveAll.Click += new System.EventHandler(this.btnRemoveAllField_Click);
    // 
    // btnFanRemove
    // 
    this.btnFanRemove.Enabled = false;
    this.btnFanRemove.Location = new System.Drawing.Point(204, 131);
    this.btnFanRemove.Name = "btnFanRemove";
    this.btnFanRemove.Size = new System.Drawing.Size(84, 23);
    this.btnFanRemove.TabIndex = 13;
    this.btnFanRemove.Text = "<&Remove ";
    this.btnFanRemove.UseVisualStyleBackColor = true;
    this.btnFanRemove.Click += new System.EventHandler(this.btnRemoveField_Click);
    // 
    // lblDataSelected
    // 
    this.lblDataSelected.AutoSize = true;
    this.lblDataSelected.Location = new System.Drawing.Point(292, 24);
    this.lblDataSelected.Name = "lblDataSelected";
    this.lblDataSelected.Size = new System.Drawing.Size(102, 13);
    this.lblDataSelected.TabIndex = 9;
    this.lblDataSelected.Text = "Fan Data Selected :";
    // 
    // btnFanAdd
    // 
    this.btnFanAdd.Enabled = false;
    this.btnFanAdd.Location = new System.Drawing.Point(204, 42);
    this.btnFanAdd.Name = "btnFanAdd";
    this.btnFanAdd.Size = new System.Drawing.Size(84, 23);
    this.btnFanAdd.TabIndex = 11;
    this.btnFanAdd.Text = "&Add >";
    this.btnFanAdd.UseVisualStyleBackColor = true;
    this.btnFanAdd.Click += new System.EventHandler(this.btnAddField_Click);
    // 
    // btnFanAddAll
    // 
    this.btnFanAddAll.Enabled = false;
    this.btnFanAddAll.Location = new System.Drawing.Point(204, 89);
    this.btnFanAddAll.Name = "btnFanAddAll";
    this.btnFanAddAll.Size = new System.Drawing.Size(84, 23);
    this.btnFanAddAll.TabIndex = 12;
    this.btnFanAddAll.Text = "Add All >>";
    this.btnFanAddAll.UseVisualStyleBackColor = true;
    this.btnFanAddAll.Click += new System.EventHandler(this.btnAddAllFields_Click);
    // 
    // tpgSilencers
    // 
    this.tpgSilencers.Controls.Add(this.cbIncludeSilencers);
    this.tpgSilencers.Controls.Add(this.grpSilencerScheduleData);
    this.tpgSilencers.Location = new System.Drawing.Point(4, 22);
    this.tpgSilencers.Name = "tpgSilencers";
    this.tpgSilencers.Padding = new System.Windows.Forms.Padding(3);
    this.tpgSilencers.Size = new System.Drawing.Size(577, 306);
    this.tpgSilencers.TabIndex = 1;
    this.tpgSilencers.Text = "Silencers";
    this.tpgSilencers.UseVisualStyleBackColor = true;
    // 
    // cbIncludeSilencers
    // 
    this.cbIncludeSilencers.AutoSize = true;
    this.cbIncludeSilencers.Checked = true;
    this.cbIncludeSilencers.CheckState = System.Windows.Forms.CheckState.Checked;
    this.cbIncludeSilencers.Location = new System.Drawing.Point(13, 9);
    this.cbIncludeSilencers.Name = "cbIncludeSilencers";
    this.cbIncludeSilencers.Size = new System.Drawing.Size(107, 17);
    this.cbIncludeSilencers.TabIndex = 25;
    this.cbIncludeSilencers.Text = "Include Silencers";
    this.cbIncludeSilencers.UseVisualStyleBackColor = true;
    // 
    // grpSilencerScheduleData
    // 
    this.grpSilencerScheduleData.Controls.Add(this.lbSelectedSilencerFields);
    this.grpSilencerScheduleData.Controls.Add(this.lbSilencerFields);
    this.grpSilencerScheduleData.Controls.Add(this.btnSilencerUp);
    this.grpSilencerScheduleData.Controls.Add(this.btnSilencerDown);
    this.grpSilencerScheduleData.Controls.Add(this.btnSilencerRemoveAll);
    this.grpSilencerScheduleData.Controls.Add(this.btnSilencerRemove);
    this.grpSilencerScheduleData.Controls.Add(this.btnSilencerAdd);
    this.grpSilencerScheduleData.Controls.Add(this.btnSilencerAddAll);
    this.grpSilencerScheduleData.Controls.Add(this.label2);
    this.grpSilencerScheduleData.Controls.Add(this.label3);
    this.grpSilencerScheduleData.Location = new System.Drawing.Point(4, 35);
    this.grpSilencerScheduleData.Name = "grpSilencerScheduleData";
    this.grpSilencerScheduleData.Size = new System.Drawing.Size(565, 268);
    this.grpSilencerScheduleData.TabIndex = 17;
    this.grpSilencerScheduleData.TabStop = false;
    this.grpSilencerScheduleData.Text = "Silencer Schedule Data";
    // 
    // lbSelectedSilencerFields
    // 
    this.lbSelectedSilencerFields.FormattingEnabled = true;
    this.lbSelectedSilencerFields.Location = new System.Drawing.Point(290, 44);
    this.lbSelectedSilencerFields.Name = "lbSelectedSilencerFields";
    this.lbSelectedSilencerFields.Size = new System.Drawing.Size(182, 199);
    this.lbSelectedSilencerFields.TabIndex = 24;
    this.lbSelectedSilencerFields.DoubleClick += new System.EventHandler(this.lvSilencerDataSelected_DoubleClick);
    // 
    // lbSilencerFields
    // 
    this.lbSilencerFields.FormattingEnabled = true;
    this.lbSilencerFields.Location = new System.Drawing.Point(9, 43);
    this.lbSilencerFields.Name = "lbSilencerFields";
    this.lbSilencerFields.Size = new System.Drawing.Size(182, 199);
    this.lbSilencerFields.TabIndex = 23;
    this.lbSilencerFields.DoubleClick += new System.EventHandler(this.radSilencerAvailableDataGrid_DoubleClick);
    // 
    // btnSilencerUp
    // 
    this.btnSilencerUp.Location = new System.Drawing.Point(484, 44);
    this.btnSilencerUp.Name = "btnSilencerUp";
    this.btnSilencerUp.Size = new System.Drawing.Size(75, 23);
    this.btnSilencerUp.TabIndex = 19;
    this.btnSilencerUp.Text = "Up";
    this.btnSilencerUp.UseVisualStyleBackColor = true;
    this.btnSilencerUp.Click += new System.EventHandler(this.btnFieldUp_Click);
    // 
    // btnSilencerDown
    // 
    this.btnSilencerDown.Location = new System.Drawing.Point(484, 73);
    this.btnSilencerDown.Name = "btnSilencerDown";
    this.btnSilencerDown.Size = new System.Drawing.Size(75, 23);
    this.btnSilencerDown.TabIndex = 20;
    this.btnSilencerDown.Text = "Down";
    this.btnSilencerDown.UseVisualStyleBackColor = true;
    this.btnSilencerDown.Click += new System.EventHandler(this.btnFieldDown_Click);
    // 
    // btnSilencerRemoveAll
    // 
    this.btnSilencerRemoveAll.Location = new System.Drawing.Point(199, 162);
    this.btnSilencerRemoveAll.Name = "btnSilencerRemoveAll";
    this.btnSilencerRemoveAll.Size = new System.Drawing.Size(84, 23);
    this.btnSilencerRemoveAll.TabIndex = 18;
    this.btnSilencerRemoveAll.Text = "<< Remove All ";
    this.btnSilencerRemoveAll.UseVisualStyleBackColor = true;
    this.btnSilencerRemoveAll.Click += new System.EventHandler(this.btnRemoveAllField_Click);
    // 
    // btnSilencerRemove
    // 
    this.btnSilencerRemove.Location = new System.Drawing.Point(199, 122);
    this.btnSilencerRemove.Name = "btnSilencerRemove";
    this.btnSilencerRemove.Size = new System.Drawing.Size(84, 23);
    this.btnSilencerRemove.TabIndex = 17;
    this.btnSilencerRemove.Text = "< Remove ";
    this.btnSilencerRemove.UseVisualStyleBackColor = true;
    this.btnSilencerRemove.Click += new System.EventHandler(this.btnRemoveField_Click);
    // 
    // btnSilencerAdd
    // 
    this.btnSilencerAdd.Location = new System.Drawing.Point(199, 44);
    this.btnSilencerAdd.Name = "btnSilencerAdd";
    this.btnSilencerAdd.Size = new System.Drawing.Size(84, 23);
    this.btnSilencerAdd.TabIndex = 15;
    this.btnSilencerAdd.Text = "Add >";
    this.btnSilencerAdd.UseVisualStyleBackColor = true;
    this.btnSilencerAdd.Click += new System.EventHandler(this.btnAddField_Click);
    // 
    // btnSilencerAddAll
    // 
    this.btnSilencerAddAll.Location = new System.Drawing.Point(199, 82);
    this.btnSilencerAddAll.Name = "btnSilencerAddAll";
    this.btnSilencerAddAll.Size = new System.Drawing.Size(84, 23);
    this.btnSilencerAddAll.TabIndex = 16;
    this.btnSilencerAddAll.Text = "Add All >>";
    this.btnSilencerAddAll.UseVisualStyleBackColor = true;
    this.btnSilencerAddAll.Click += new System.EventHandler(this.btnAddAllFields_Click);
    // 
    // label2
    // 
    this.label2.AutoSize = true;
    this.label2.Location = new System.Drawing.Point(6, 27);
    this.label2.Name = "label2";
    this.label2.Size = new System.Drawing.Size(123, 13);
    this.label2.TabIndex = 7;
    this.label2.Text = "Silencer Data Available :";
    // 
    // label3
    // 
    this.label3.AutoSize = true;
    this.label3.Location = new System.Drawing.Point(287, 27);
    this.label3.Name = "label3";
    this.label3.Size = new System.Drawing.Size(122, 13);
    this.label3.TabIndex = 9;
    this.label3.Text = "Silencer Data Selected :";
    // 
    // tpgOther
    // 
    this.tpgOther.Controls.Add(this.groupBox2);
    this.tpgOther.Controls.Add(this.cbIncludeOther);
    this.tpgOther.Location = new System.Drawing.Point(4, 22);
    this.tpgOther.Name = "tpgOther";
    this.tpgOther.Padding = new System.Windows.Forms.Padding(3);
    this.tpgOther.Size = new System.Drawing.Size(577, 306);
    this.tpgOther.TabIndex = 2;
    this.tpgOther.Text = "Other";
    this.tpgOther.UseVisualStyleBackColor = true;
    // 
    // groupBox2
    // 
    this.groupBox2.Controls.Add(this.lbSelectedOtherFields);
    this.groupBox2.Controls.Add(this.lbOtherFields);
    this.groupBox2.Controls.Add(this.btnOtherUp);
    this.groupBox2.Controls.Add(this.btnOtherDown);
    this.groupBox2.Controls.Add(this.label5);
    this.groupBox2.Controls.Add(this.btnOtherRemoveAll);
    this.groupBox2.Controls.Add(this.btnOtherRemove);
    this.groupBox2.Controls.Add(this.label6);
    this.groupBox2.Controls.Add(this.btnOtherAdd);
    this.groupBox2.Controls.Add(this.btnOtherAddAll);
    this.groupBox2.Location = new System.Drawing.Point(6, 35);
    this.groupBox2.Name = "groupBox2";
    this.groupBox2.Size = new System.Drawing.Size(568, 265);
    this.groupBox2.TabIndex = 27;
    this.groupBox2.TabStop = false;
    this.groupBox2.Text = "Other Schedule Data";
    // 
    // lbSelectedOtherFields
    // 
    this.lbSelectedOtherFields.FormattingEnabled = true;
    this.lbSelectedOtherFields.Location = new System.Drawing.Point(295, 40);
    this.lbSelectedOtherFields.Name = "lbSelectedOtherFields";
    this.lbSelectedOtherFields.Size = new System.Drawing.Size(182, 212);
    this.lbSelectedOtherFields.TabIndex = 18;
    this.lbSelectedOtherFields.DoubleClick += new System.EventHandler(this.removeField);
    // 
    // lbOtherFields
    // 
    this.lbOtherFields.FormattingEnabled = true;
    this.lbOtherFields.Location = new System.Drawing.Point(13, 40);
    this.lbOtherFields.Name = "lbOtherFields";
    this.lbOtherFields.Size = new System.Drawing.Size(182, 212);
    this.lbOtherFields.TabIndex = 17;
    this.lbOtherFields.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.addField);
    // 
    // btnOtherUp
    // 
    this.btnOtherUp.Enabled = false;
    this.btnOtherUp.Location = new System.Drawing.Point(483, 42);
    this.btnOtherUp.Name = "btnOtherUp";
    this.btnOtherUp.Size = new System.Drawing.Size(75, 23);
    this.btnOtherUp.TabIndex = 15;
    this.btnOtherUp.Text = "&Up";
    this.btnOtherUp.UseVisualStyleBackColor = true;
    this.btnOtherUp.Click += new System.EventHandler(this.btnOtherFieldUp_Click);
    // 
    // btnOtherDown
    // 
    this.btnOtherDown.Enabled = false;
    this.btnOtherDown.Location = new System.Drawing.Point(483, 71);
    this.btnOtherDown.Name = "btnOtherDown";
    this.btnOtherDown.Size = new System.Drawing.Size(75, 23);
    this.btnOtherDown.TabIndex = 16;
    this.btnOtherDown.Text = "&Down";
    this.btnOtherDown.UseVisualStyleBackColor = true;
    this.btnOtherDown.Click += new System.EventHandler(this.bnOtherFieldDown_Click);
    // 
    // label5
    // 
    this.label5.AutoSize = true;
    this.label5.Location = new System.Drawing.Point(11, 24);
    this.label5.Name = "label5";
    this.label5.Size = new System.Drawing.Size(111, 13);
    this.label5.TabIndex = 7;
    this.label5.Text = "Other Data Available :";
    // 
    // btnOtherRemoveAll
    // 
    this.btnOtherRemoveAll.Enabled = false;
    this.btnOtherRemoveAll.Location = new System.Drawing.Point(204, 177);
    this.btnOtherRemoveAll.Name = "btnOtherRemoveAll";
    this.btnOtherRemoveAll.Size = new System.Drawing.Size(84, 23);
    this.btnOtherRemoveAll.TabIndex = 14;
    this.btnOtherRemoveAll.Text = "<< Remove All ";
    this.btnOtherRemoveAll.UseVisualStyleBackColor = true;
    this.btnOtherRemoveAll.Click += new System.EventHandler(this.btnOtherFieldRemoveAll_Click);
    // 
    // btnOtherRemove
    // 
    this.btnOtherRemove.Enabled = false;
    this.btnOtherRemove.Location = new System.Drawing.Point(204, 131);
    this.btnOtherRemove.Name = "btnOtherRemove";
    this.btnOtherRemove.Size = new System.Drawing.Size(84, 23);
    this.btnOtherRemove.TabIndex = 13;
    this.btnOtherRemove.Text = "<&Remove ";
    this.btnOtherRemove.UseVisualStyleBackColor = true;
    this.btnOtherRemove.Click += new System.EventHandler(this.btnOtherFieldRemove_Click);
    // 
    // label6
    // 
    this.label6.AutoSize = true;
    this.label6.Location = new System.Drawing.Point(292, 24);
    this.label6.Name = "label6";
    this.label6.Size = new System.Drawing.Size(110, 13);
    this.label6.TabIndex = 9;
    this.label6.Text = "Other Data Selected :";
    // 
    // btnOtherAdd
    // 
    this.btnOtherAdd.Enabled = false;
    this.btnOtherAdd.Location = new System.Drawing.Point(204, 42);
    this.btnOtherAdd.Name = "btnOtherAdd";
    this.btnOtherAdd.Size = new System.Drawing.Size(84, 23);
    this.btnOtherAdd.TabIndex = 11;
    this.btnOtherAdd.Text = "&Add >";
    this.btnOtherAdd.UseVisualStyleBackColor = true;
    this.btnOtherAdd.Click += new System.EventHandler(this.btnOtherAdvFields_Click);
    // 
    // btnOtherAddAll
    // 
    this.btnOtherAddAll.Enabled = false;
    this.btnOtherAddAll.Location = new System.Drawing.Point(204, 89);
    this.btnOtherAddAll.Name = "btnOtherAddAll";
    this.btnOtherAddAll.Size = new System.Drawing.Size(84, 23);
    this.btnOtherAddAll.TabIndex = 12;
    this.btnOtherAddAll.Text = "Add All >>";
    this.btnOtherAddAll.UseVisualStyleBackColor = true;
    this.btnOtherAddAll.Click += new System.EventHandler(this.btnOtherAddAllFields_Click);
    // 
    // cbIncludeOther
    // 
    this.cbIncludeOther.AutoSize = true;
    this.cbIncludeOther.Checked = true;
    this.cbIncludeOther.CheckState = System.Windows.Forms.CheckState.Checked;
    this.cbIncludeOther.Location = new System.Drawing.Point(6, 6);
    this.cbIncludeOther.Name = "cbIncludeOther";
    this.cbIncludeOther.Size = new System.Drawing.Size(118, 17);
    this.cbIncludeOther.TabIndex = 26;
    this.cbIncludeOther.Text = "Include Other Items";
    this.cbIncludeOther.UseVisualStyleBackColor = true;
    // 
    // groupBox1
    // 
    this.groupBox1.Controls.Add(this.label4);
    this.groupBox1.Controls.Add(this.grpFormat);
    this.groupBox1.Controls.Add(this.grpLayout);
    this.groupBox1.Controls.Add(this.lblRepeatingHeading);
    this.groupBox1.Controls.Add(this.txtRepeatHeadings);
    this.groupBox1.Controls.Add(this.grpVolumeUnits);
    this.groupBox1.Location = new System.Drawing.Point(19, 30);
    this.groupBox1.Name = "groupBox1";
    this.groupBox1.Size = new System.Drawing.Size(585, 184);
    this.groupBox1.TabIndex = 19;
    this.groupBox1.TabStop = false;
    this.groupBox1.Text = "Document Data";
    // 
    // label4
    // 
    this.label4.AutoSize = true;
    this.label4.Location = new System.Drawing.Point(216, 152);
    this.label4.Name = "label4";
    this.label4.Size = new System.Drawing.Size(27, 13);
    this.label4.TabIndex = 18;
    this.label4.Text = "fans";
    // 
    // btnCreateDocument
    // 
    this.btnCreateDocument.Location = new System.Drawing.Point(26, 561);
    this.btnCreateDocument.Name = "btnCreateDocument";
    this.btnCreateDocument.Size = new System.Drawing.Size(101, 23);
    this.btnCreateDocument.TabIndex = 20;
    this.btnCreateDocument.Text = "&Create Document";
    this.btnCreateDocument.UseVisualStyleBackColor = true;
    this.btnCreateDocument.Click += new System.EventHandler(this.btnCreateDocument_Click);
    // 
    // toolStrip1
    // 
    this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.tsbLoadFormat,
      this.tsbSaveFormat});
    this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
    this.toolStrip1.Location = new System.Drawing.Point(0, 0);
    this.toolStrip1.Name = "toolStrip1";
    this.toolStrip1.Size = new System.Drawing.Size(621, 25);
    this.toolStrip1.TabIndex = 21;
    // 
    // tsbLoadFormat
    // 
    this.tsbLoadFormat.Image = ((System.Drawing.Image)(resources.GetObject("tsbLoadFormat.Image")));
    this.tsbLoadFormat.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.tsbLoadFormat.Name = "tsbLoadFormat";
    this.tsbLoadFormat.Size = new System.Drawing.Size(94, 22);
    this.tsbLoadFormat.Text = "&Load Format";
    this.tsbLoadFormat.Click += new System.EventHandler(this.tsbLoadFormat_Click);
    // 
    // tsbSaveFormat
    // 
    this.tsbSaveFormat.Image = ((System.Drawing.Image)(resources.GetObject("tsbSaveFormat.Image")));
    this.tsbSaveFormat.ImageTransparentColor = System.Drawing.Color.Magenta;
    this.tsbSaveFormat.Name = "tsbSaveFormat";
    this.tsbSaveFormat.Size = new System.Drawing.Size(92, 22);
    this.tsbSaveFormat.Text = "&Save Format";
    this.tsbSaveFormat.Click += new System.EventHandler(this.tsbSaveFormat_Click);
    // 
    // ExportScheduleForm
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new System.Drawing.Size(621, 596);
    this.Controls.Add(this.toolStrip1);
    this.Controls.Add(this.btnCreateDocument);
    this.Controls.Add(this.groupBox1);
    this.Controls.Add(this.tabExportData);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.Name = "ExportSchedule";
    this.ShowIcon = false;
    this.Text = "Schedule Format";
    this.Load += new System.EventHandler(this.frmExportSchedule_Load);
    this.ResizeBegin += new System.EventHandler(this.Step2_WinPaint_FormResizeBegin);
    this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportSchedule_FormClosing);
    this.ResizeEnd += new System.EventHandler(this.Step2_WinPaint_FormResizeEnd);
    this.grpFormat.ResumeLayout(false);
    this.grpFormat.PerformLayout();
    this.grpLayout.ResumeLayout(false);
    this.grpLayout.PerformLayout();
    this.grpVolumeUnits.ResumeLayout(false);
    this.grpVolumeUnits.PerformLayout();
    this.tabExportData.ResumeLayout(false);
    this.tpgFans.ResumeLayout(false);
    this.tpgFans.PerformLayout();
    this.grpFanScheduleData.ResumeLayout(false);
    this.grpFanScheduleData.PerformLayout();
    this.tpgSilencers.ResumeLayout(false);
    this.tpgSilencers.PerformLayout();
    this.grpSilencerScheduleData.ResumeLayout(false);
    this.grpSilencerScheduleData.PerformLayout();
    this.tpgOther.ResumeLayout(false);
    this.tpgOther.PerformLayout();
    this.groupBox2.ResumeLayout(false);
    this.groupBox2.PerformLayout();
    this.groupBox1.ResumeLayout(false);
    this.groupBox1.PerformLayout();
    this.toolStrip1.ResumeLayout(false);
    this.toolStrip1.PerformLayout();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
  /// <summary>
  /// Order matters here: the unit list must be filled before an index is picked from it, Selection
  /// must be fetched before the bindings are built, and the bindings must exist before a layout
  /// setup resets them.
  /// </summary>
  void frmExportSchedule_Load(object sender, System.EventArgs e)
  {
    cboVolumeUnits.Items.AddRange(UnitConverter.FlowUnits);//load volume units
    // GetUnitSetting's result is used as a position in the combo, so the combo's order must match
    // UnitConverter.FlowUnits, which getUnit also indexes with the same SelectedIndex.
    cboVolumeUnits.SelectedIndex = Settings.GetUnitSetting("Airflow");//select the current volume unit
    txtRepeatHeadings.Text = Settings.repeatHeadings.ToString();

    // Every binding and button state below comes from this object, so it must be fetched before
    // setupFormatControls.
    Selection = Settings.GetProjectData();
    setupFormatControls();

    // radHorizontal is checked by the designer at this point, so the horizontal blank setup runs
    // first, before the saved layout is applied below.
    if (radHorizontal.Checked)
    {
      setupHorizontalLayout();
    }
    else if (radVertical.Checked)
    {
      setupVerticalLayout();
    }
    // Sets the buttons from the list sizes after the blanks have been placed.
    refreshControls();
    // Convert and update
    radHorizontal.Checked = Convert.ToBoolean(Settings.documentLayout);
    // Together with the line above, this applies the saved layout: a nonzero documentLayout means
    // horizontal. Changing a radio button raises CheckedChanged, so a saved vertical layout reruns
    // the blank swap through radiobuttons_CheckedChanged.
    radVertical.Checked = !(Convert.ToBoolean(Settings.documentLayout));
    // Must exist before any Excel export, because WriteDataValue tests every cell against it.
    _IsNumber = new System.Text.RegularExpressions.Regex(@"^[0-9]+(\.[0-9]{1,2})?$");
    // hide the Other tab when other items are not used
    if (!Settings.useDatabase)
    {
      // Without a database the Other tab is removed, and every Other-list step elsewhere checks
      // the same flag, because those bindings are never created.
      tabExportData.TabPages.Remove(tpgOther);
    }
  }
  /// <summary>
  /// Runs on every close, including the closes done by the CSV, Excel, clipboard and format-save
  /// paths after they succeed. The repeat count and layout are therefore written back each time,
  /// and the dialog result is set to OK however the form was closed.
  /// </summary>
  void ExportSchedule_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
  {
    // Apply selected Changes
    Settings.repeatHeadings = NumberUtilities.ParseRoundedInt(txtRepeatHeadings.Text);
    // Stores 1 for horizontal and 0 for vertical, the form in which the Load handler reads the
    // value back through Convert.ToBoolean.
    Settings.documentLayout = Convert.ToInt32(radHorizontal.Checked);
    DialogResult = System.Windows.Forms.DialogResult.OK;
  }
  #endregion

  #region Class methods
  #region fields Manipulation and Data output
  #region Methods Grouper
  /// <summary>
  /// Creates a BindingSource for each list that is non-empty. It runs at load and again after a
  /// format file is loaded; there it replaces earlier sources with new ones bound to the same
  /// ArrayLists.
  /// </summary>
  private void setupFormatControls()
  {
    createControlData();
    createFansDataControl();
    createSilencerssAvailableDataControl();
    createSilencersDataControl();
    if (Settings.useDatabase)
    {
      createControlsOtherAvailableData();
      createControlsOtherSelectedData();
    }
  }
  /// <summary>
  /// Sets button states from list sizes. Remove, Remove All, Up and Down need at least one selected
  /// field. The available list keeps a blank at index 0, so a count of 1 means only the blank is
  /// left: Add stays on, because blanks can be added again, but Add All goes off. With an empty
  /// available list the Add buttons are left as they were.
  /// </summary>
  private void refreshControls()
  {
    // Fans
    if (Selection.SelectedFanDataExportFields.Count > 0)
    {
      btnFanRemove.Enabled = true;
      btnFanRemoveAll.Enabled = true;
      btnFanUp.Enabled = true;
      btnFanDown.Enabled = true;
    }
    else
    {
      btnFanRemove.Enabled = false;
      btnFanRemoveAll.Enabled = false;
      btnFanUp.Enabled = false;
      btnFanDown.Enabled = false;
    }

    if (Selection.AvailableFanDataExportFields.Count == 1)
    {
      btnFanAddAll.Enabled = false;
      btnFanAdd.Enabled = true;
    }
    else if (Selection.AvailableFanDataExportFields.Count > 1)
    {
      btnFanAddAll.Enabled = true;
      btnFanAdd.Enabled = true;
    }
    // Silencers
    if (Selection.SelectedSilencerDataExportFields.Count > 0)
    {
      btnSilencerRemove.Enabled = true;
      btnSilencerRemoveAll.Enabled = true;
      btnSilencerUp.Enabled = true;
      btnSilencerDown.Enabled = true;
    }
    else
    {
      btnSilencerRemove.Enabled = false;
      btnSilencerRemoveAll.Enabled = false;
      btnSilencerUp.Enabled = false;
      btnSilencerDown.Enabled = false;
    }

    if (Selection.AvailableSilencerDataExportFields.Count == 1)
    {
      btnSilencerAddAll.Enabled = false;
      btnSilencerAdd.Enabled = true;
    }
    else if (Selection.AvailableSilencerDataExportFields.Count > 1)
    {
      btnSilencerAddAll.Enabled = true;
      btnSilencerAdd.Enabled = true;
    }
    // Other
    if (Settings.useDatabase)
    {
      if (Selection.SelectedOtherDataExportFields.Count > 0)
      {
        btnOtherRemove.Enabled = true;
        btnOtherRemoveAll.Enabled = true;
        btnOtherUp.Enabled = true;
        btnOtherDown.Enabled = true;
      }
      else
      {
        btnOtherRemove.Enabled = false;
        btnOtherRemoveAll.Enabled = false;
        btnOtherUp.Enabled = false;
        btnOtherDown.Enabled = false;
      }

      if (Selection.AvailableOtherDataExportFields.Count == 1)
      {
        btnOtherAddAll.Enabled = false;
        btnOtherAdd.Enabled = true;
      }
      else if (Selection.AvailableOtherDataExportFields.Count > 1)
      {
        btnOtherAddAll.Enabled = true;
        btnOtherAdd.Enabled = true;
      }
    }
  }
  /// <summary>
  /// Binds the fan available list box. DisplayMember and ValueMember name ExportField properties,
  /// so the box shows DataDescription. The step is skipped when the list is empty, which leaves
  /// _FanAvailableDataSource null.
  /// </summary>
  private void createControlData()
  {
    // Create fans list data
    if (Selection.AvailableFanDataExportFields.Count > 0)
    {
      _FanAvailableDataSource = new System.Windows.Forms.BindingSource();
      _FanAvailableDataSource.DataSource = Selection.AvailableFanDataExportFields;
      lbFanFields.DataSource = _FanAvailableDataSource;
      lbFanFields.DisplayMember = "DataDescription";
      lbFanFields.ValueMember = "ExportDataID";
    }
  }
  /// <summary>
  /// Binds the fan selected list box in the same way; it is called again by the add paths when the
  /// first field arrives, so the source exists before it is reset.
  /// </summary>
  private void createFansDataControl()
  {
    if (Selection.SelectedFanDataExportFields.Count > 0)
    {
      _FanSelectedDataSource = new System.Windows.Forms.BindingSource();
      _FanSelectedDataSource.DataSource = Selection.SelectedFanDataExportFields;
      lbSelectedFanFields.DataSource = _FanSelectedDataSource;
      lbSelectedFanFields.DisplayMember = "DataDescription";
      lbSelectedFanFields.ValueMember = "ExportDataID";
    }
  }
  /// <summary>
  /// Silencer counterpart of createControlData, with the same empty-list rule.
  /// </summary>
  private void createSilencerssAvailableDataControl()
  {
    if (Selection.AvailableSilencerDataExportFields.Count > 0)
    {
      _SilencerAvailableDataSource = new System.Windows.Forms.BindingSource();
      _SilencerAvailableDataSource.DataSource = Selection.AvailableSilencerDataExportFields;
      lbSilencerFields.DataSource = _SilencerAvailableDataSource;
      lbSilencerFields.DisplayMember = "DataDescription";
      lbSilencerFields.ValueMember = "ExportDataID";
    }
  }
  /// <summary>
  /// Silencer counterpart of createFansDataControl; the add paths call it when the first silencer
  /// field is chosen.
  /// </summary>
  private void createSilencersDataControl()
  {
    if (Selection.SelectedSilencerDataExportFields.Count > 0)
    {
      _SilencerSelectedDataSource = new System.Windows.Forms.BindingSource();
      _SilencerSelectedDataSource.DataSource = Selection.SelectedSilencerDataExportFields;
      lbSelectedSilencerFields.DataSource = _SilencerSelectedDataSource;
      lbSelectedSilencerFields.DisplayMember = "DataDescription";
      lbSelectedSilencerFields.ValueMember = "ExportDataID";
    }
  }
  /// <summary>
  /// Also checks useDatabase, so without a database neither Other source is ever created.
  /// </summary>
  private void createControlsOtherAvailableData()
  {
    if (Selection.AvailableOtherDataExportFields.Count > 0 && Settings.useDatabase)
    {
      _OtherAvailableDataSource = new System.Windows.Forms.BindingSource();
      _OtherAvailableDataSource.DataSource = Selection.AvailableOtherDataExportFields;
      lbOtherFields.DataSource = _OtherAvailableDataSource;
      lbOtherFields.DisplayMember = "DataDescription";
      lbOtherFields.ValueMember = "ExportDataID";
    }
  }
  /// <summary>
  /// Called from the add paths once the first Other field is chosen, and from setupFormatControls.
  /// </summary>
  private void createControlsOtherSelectedData()
  {
    if (Selection.SelectedOtherDataExportFields.Count > 0 && Settings.useDatabase)
    {
      _OtherSelectedDataSource = new System.Windows.Forms.BindingSource();
      _OtherSelectedDataSource.DataSource = Selection.SelectedOtherDataExportFields;
      lbSelectedOtherFields.DataSource = _OtherSelectedDataSource;
      lbSelectedOtherFields.DisplayMember = "DataDescription";
      lbSelectedOtherFields.ValueMember = "ExportDataID";
    }
  }
  #endregion

  #region Layout blanks
  // Horizontal schedules use blank columns
  private void setupHorizontalLayout()
  {
    // Makes BlankColumn the blank offered in the available list, and turns any BlankRow already
    // chosen into a BlankColumn in the same position.
    replaceAvailableBlank(Selection.AvailableFanDataExportFields, AncillaryCatalog.BlankColumn, AncillaryCatalog.BlankRow);
    // A count of 1 means the blank is the only entry, which is the case when the list was empty at
    // load and so had no source; binding now keeps the reset below from acting on null.
    if (Selection.AvailableFanDataExportFields.Count == 1)
      createControlData();
    // Passing false signals that only the values changed, so the box redraws from the edited list.
    _FanAvailableDataSource.ResetBindings(false);
    // The selected source is reset only when something was swapped, since that source is null
    // while no fields are selected and then nothing can be swapped.
    if (replaceSelectedBlanks(Selection.SelectedFanDataExportFields, AncillaryCatalog.BlankColumn, AncillaryCatalog.BlankRow))
      _FanSelectedDataSource.ResetBindings(false);

    replaceAvailableBlank(Selection.AvailableSilencerDataExportFields, AncillaryCatalog.BlankColumn, AncillaryCatalog.BlankRow);
    if (Selection.AvailableSilencerDataExportFields.Count == 1)
      createSilencerssAvailableDataControl();
    _SilencerAvailableDataSource.ResetBindings(false);
    if (replaceSelectedBlanks(Selection.SelectedSilencerDataExportFields, AncillaryCatalog.BlankColumn, AncillaryCatalog.BlankRow))
      _SilencerSelectedDataSource.ResetBindings(false);

    // The Other lists exist only with a database, as at load.
    if (Settings.useDatabase)
    {
      replaceAvailableBlank(Selection.AvailableOtherDataExportFields, AncillaryCatalog.BlankColumn, AncillaryCatalog.BlankRow);
      if (Selection.AvailableOtherDataExportFields.Count == 1)
        createControlsOtherAvailableData();
      _OtherAvailableDataSource.ResetBindings(false);
      if (replaceSelectedBlanks(Selection.SelectedOtherDataExportFields, AncillaryCatalog.BlankColumn, AncillaryCatalog.BlankRow))
        _OtherSelectedDataSource.ResetBindings(false);
    }
  }
  // Vertical schedules use blank rows
  private void setupVerticalLayout()
  {
    // Mirror of the horizontal setup with the blank roles reversed: BlankRow is offered and chosen
    // BlankColumns become BlankRows.
    replaceAvailableBlank(Selection.AvailableFanDataExportFields, AncillaryCatalog.BlankRow, AncillaryCatalog.BlankColumn);
    if (Selection.AvailableFanDataExportFields.Count == 1)
      createControlData();
    _FanAvailableDataSource.ResetBindings(false);
    if (replaceSelectedBlanks(Selection.SelectedFanDataExportFields, AncillaryCatalog.BlankRow, AncillaryCatalog.BlankColumn))
      _FanSelectedDataSource.ResetBindings(false);

    replaceAvailableBlank(Selection.AvailableSilencerDataExportFields, AncillaryCatalog.BlankRow, AncillaryCatalog.BlankColumn);
    if (Selection.AvailableSilencerDataExportFields.Count == 1)
      createSilencerssAvailableDataControl();
    _SilencerAvailableDataSource.ResetBindings(false);
    if (replaceSelectedBlanks(Selection.SelectedSilencerDataExportFields, AncillaryCatalog.BlankRow, AncillaryCatalog.BlankColumn))
      _SilencerSelectedDataSource.ResetBindings(false);

    if (Settings.useDatabase)
    {
      replaceAvailableBlank(Selection.AvailableOtherDataExportFields, AncillaryCatalog.BlankRow, AncillaryCatalog.BlankColumn);
      if (Selection.AvailableOtherDataExportFields.Count == 1)
        createControlsOtherAvailableData();
      _OtherAvailableDataSource.ResetBindings(false);
      if (replaceSelectedBlanks(Selection.SelectedOtherDataExportFields, AncillaryCatalog.BlankRow, AncillaryCatalog.BlankColumn))
        _OtherSelectedDataSource.ResetBindings(false);
    }
  }
  /// <summary>
  /// Puts keepBlank at index 0 if it is missing and drops one dropBlank. Other code relies on the
  /// blank sitting first, because RemoveRange(1, Count - 1) is used to clear all but index 0. For
  /// example, [BlankRow, A, B] with keepBlank BlankColumn becomes [BlankColumn, BlankRow, A, B] and
  /// then [BlankColumn, A, B].
  /// </summary>
  private void replaceAvailableBlank(ArrayList availableFields, object keepBlank, object dropBlank)
  {
    if (!availableFields.Contains(keepBlank))
      availableFields.Insert(0, keepBlank);
    if (availableFields.Contains(dropBlank))
      availableFields.Remove(dropBlank);
  }
  /// <summary>
  /// Replaces every dropBlank in place with keepBlank and reports whether there was any. Insert at
  /// i shifts the old entry to i + 1, which RemoveAt then drops, so order and count are kept: [A,
  /// BlankRow, B] becomes [A, BlankColumn, B].
  /// </summary>
  private bool replaceSelectedBlanks(ArrayList selectedFields, object keepBlank, object dropBlank)
  {
    if (!selectedFields.Contains(dropBlank))
      return false;
    for (int i = 0; i < selectedFields.Count; i++)
    {
      if (object.Equals(selectedFields[i], dropBlank))
      {
        selectedFields.Insert(i, keepBlank);
        selectedFields.RemoveAt(i + 1);
      }
    }
    return true;
  }
  #endregion

  #region Data Table Setup
  /// <summary>
  /// Always creates three new, empty tables. A kind that is excluded, or that has no parts, gets no
  /// columns and no rows, and every writer skips a table with no rows.
  /// </summary>
  private void setupScheduleData()
  {
    FansScheduleData = new DataTable("Fan Schedule Data");
    SilencersScheduleData = new DataTable("Silencer Schedule Data");
    OtherScheduleData = new DataTable("Other Schedule Data");
    if (ProjectData.Fans.Parts.Count > 0 && cbIncludeFans.Checked)//if fans found in collection
    {
      addScheduleColumns(FansScheduleData, Selection.SelectedFanDataExportFields);
    }
    if (ProjectData.Silencers.Parts.Count > 0 && cbIncludeSilencers.Checked)
    {
      addScheduleColumns(SilencersScheduleData, Selection.SelectedSilencerDataExportFields);
    }
    if (ProjectData.OtherItems.Parts.Count > 0 && cbIncludeOther.Checked)
    {
      addScheduleColumns(OtherScheduleData, Selection.SelectedOtherDataExportFields);
    }
  }
  /// <summary>
  /// Adds one string column per selected field, in order. Column names must be unique within a
  /// table, so for non-XML output a blank's name gets its position: a BlankRow at position 3
  /// becomes "BlankRow3". Other fields use ExportDataID as the name and DataDescription as the
  /// caption. For XML, blanks are dropped and the caption is DataXMLTag, which later becomes the
  /// element name.
  /// </summary>
  private void addScheduleColumns(DataTable scheduleData, ArrayList selectedFields)
  {
    DataColumn tempDataColumn;
    ExportField tempField = null;
    for (int i = 0; i < selectedFields.Count; i++)
    {
      tempField = (ExportField)selectedFields[i];
      if (!radXML.Checked)
      {
        tempDataColumn = new DataColumn();
        tempDataColumn.DataType = System.Type.GetType("System.String");
        // The writers later recognise blank columns by "Blank" in the column name, and they leave
        // those cells empty or skip them.
        if (tempField.ExportDataID.Equals("BlankRow") || tempField.ExportDataID.Equals("BlankColumn"))
          tempDataColumn.ColumnName = tempField.ExportDataID + i.ToString();
        else
        {
          tempDataColumn.ColumnName = tempField.ExportDataID;
          tempDataColumn.Caption = tempField.DataDescription;
        }
        scheduleData.Columns.Add(tempDataColumn);
      }
      else if (!tempField.ExportDataID.Equals("BlankRow") && !tempField.ExportDataID.Equals("BlankColumn"))
      {
        tempDataColumn = new DataColumn();
        tempDataColumn.DataType = System.Type.GetType("System.String");
        tempDataColumn.Caption = tempField.DataXMLTag;
        tempDataColumn.ColumnName = tempField.ExportDataID;
        scheduleData.Columns.Add(tempDataColumn);
      }
    }
  }
  #endregion

  #region Data Table Output Methods
  /// <summary>
  /// Each quote line adds its own row through LoadFromRow, given the table, its quantity, the
  /// chosen volume unit index and the brand name; what goes in the row is decided there. Units are
  /// added to the captions only when not writing XML, because XML puts the unit in an attribute
  /// instead.
  /// </summary>
  private void populateScheduleData()
  {
    string brandName;
    if (!radXML.Checked)
    {
      // This runs before rows are added; it changes only column captions, so its order relative to
      // filling does not affect the values.
      addUnitsToCaptions(FansScheduleData);
    }
    brandName = Settings.GetBrandName();
    // The selected-count check keeps lines from filling a table that has no columns.
    if (ProjectData.Fans.Parts.Count > 0 && cbIncludeFans.Checked && Selection.SelectedFanDataExportFields.Count > 0)
    {
      FanSelectionLine fan;
      for (int i = 0; i < ProjectData.Fans.Parts.Count; i++)//loop through number of fans
      {
        fan = (FanSelectionLine)ProjectData.Fans.Parts[i];
        fan.LoadFromRow(FansScheduleData, fan.Quantity, cboVolumeUnits.SelectedIndex, null, brandName);
      }
    }
    if (!radXML.Checked)
    {
      addUnitsToCaptions(SilencersScheduleData);
    }
    if (ProjectData.Silencers.Parts.Count > 0 && cbIncludeSilencers.Checked && Selection.SelectedSilencerDataExportFields.Count > 0)
    {
      QuoteItem silencer;
      for (int i = 0; i < ProjectData.Silencers.Parts.Count; i++)//loop through number of Silencers
      {
        silencer = (QuoteItem)ProjectData.Silencers.Parts[i];
        silencer.LoadFromRow(SilencersScheduleData, silencer.Quantity, cboVolumeUnits.SelectedIndex, null, brandName);
      }
    }
    // Other items are filled only with a database, which matches the writers' useDatabase checks.
    if (Settings.useDatabase)
    {
      if (!radXML.Checked)
      {
        addUnitsToCaptions(OtherScheduleData);
      }
      if (ProjectData.OtherItems.Parts.Count > 0 && cbIncludeOther.Checked && Selection.SelectedOtherDataExportFields.Count > 0)
      {
        QuoteLine otherItem;
        for (int i = 0; i < ProjectData.OtherItems.Parts.Count; i++)//loop through number of other items
        {
          otherItem = (QuoteLine)ProjectData.OtherItems.Parts[i];
          otherItem.LoadFromRow(OtherScheduleData, otherItem.Quantity, cboVolumeUnits.SelectedIndex, null, brandName);
        }
      }
    }
  }
  /// <summary>
  /// Appends getUnit's unit to each caption that has one, so an FStaticPressure column captioned
  /// "Static" becomes "Static (Pa)". The tables are rebuilt on each export, so a unit is never
  /// appended twice.
  /// </summary>
  private void addUnitsToCaptions(DataTable scheduleData)
  {
    foreach (DataColumn columncaption in scheduleData.Columns)
    {
      if (!string.IsNullOrEmpty(getUnit(columncaption.ColumnName)))
      {
        columncaption.Caption = columncaption.Caption + " (" + getUnit(columncaption.ColumnName) + ")";
      }
    }
  }
  #endregion

  #region Create and Save Document Methods
  /// <summary>
  /// Builds the schedule tables from the chosen fields and the quote's items, then writes them in
  /// the chosen format.
  /// </summary>
  private void btnCreateDocument_Click(object sender, System.EventArgs e)
  {
    // Zero or less turns heading repeats off.
    _IDNumber = NumberUtilities.ParseRoundedInt(txtRepeatHeadings.Text);
    // Tables must be built before they are filled, and both steps must finish before a writer
    // runs, because the writers read the three table fields directly.
    setupScheduleData();
    populateScheduleData();
    if (radExcel.Checked)
    {
      ExportData_ExcelFile();
    }
    else if (radCSV.Checked)
    {
      ExportData_CommaDataFileAlt();
    }
    else if (radXML.Checked)
    {
      ExportData_XMLFile();
    }
    else if (radClipboard.Checked)
    {
      ExportData_Clipboard();
    }
  }
  /// <summary>
  /// Writes the schedule to one sheet with the same headings and layout as the CSV file. The
  /// extension picks the book: ".xlsx" an XmlBook, any other a BinBook (.xls).
  /// </summary>
  private void ExportData_ExcelFile()
  {
    // Excel output reuses SaveFormatDialog, as the other writers do, so the filter is reset on
    // each use.
    libxl.Book excelbook = null;
    libxl.Sheet excelsheet;
    libxl.Font cell_font;
    libxl.Font heading_font;
    libxl.Font title_font;
    libxl.Format cell_format;
    libxl.Format heading_format;
    libxl.Format title_format;
    int currentrow = 0;
    SaveFormatDialog.Filter = "Excel Files (*.xls)|*.xls|Excel 2007 Files (*.xlsx)|*.xlsx";
    if (SaveFormatDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
    {
      // The extension comparison is exact and case-sensitive: "report.xlsx" gets an XmlBook, while
      // "report.XLSX" or "report.xls" gets a BinBook.
      if (System.IO.Path.GetExtension(SaveFormatDialog.FileName).Equals(".xlsx"))
      {
        excelbook = new libxl.XmlBook();
      }
      else
      {
        excelbook = new libxl.BinBook();
      }
      excelbook.setKey("Sample Licensee", "YOUR_LIBXL_LICENSE_KEY");
      // Three fonts and formats are built: 8 pt body cells and 9 pt bold headings, both centred
      // with thin black borders, and a 12 pt bold title aligned left.
      cell_font = excelbook.addFont();
      cell_font.name = "Arial";
      cell_font.size = 8;
      heading_font = excelbook.addFont();
      heading_font.name = "Arial";
      heading_font.size = 9;
      heading_font.bold = true;
      title_font = excelbook.addFont();
      title_font.name = "Arial";
      title_font.size = 12;
      title_font.bold = true;
      cell_format = excelbook.addFormat();
      cell_format.alignH = libxl.AlignH.ALIGNH_CENTER;
      cell_format.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
      cell_format.setBorderColor(libxl.Color.COLOR_BLACK);
      cell_format.font = cell_font;
      heading_format = excelbook.addFormat();
      heading_format.alignH = libxl.AlignH.ALIGNH_CENTER;
      heading_format.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
      heading_format.setBorderColor(libxl.Color.COLOR_BLACK);
      heading_format.font = heading_font;
      title_format = excelbook.addFormat();
      title_format.alignH = libxl.AlignH.ALIGNH_LEFT;
      title_format.font = title_font;
      excelsheet = excelbook.addSheet("Schedule Data");
      // currentrow++ writes first and then advances, so the title, project and engineer lines land
      // on rows 0, 1 and 2, and currentrow is 3 afterwards.
      excelsheet.writeStr(currentrow++, 0, "Schedule Data", title_format);
      excelsheet.writeStr(currentrow++, 0, "Project :" + (ProjectData.Name ?? string.Empty), null);
      excelsheet.writeStr(currentrow++, 0, "Engineer :" + (ProjectData.Fans.Consultant ?? string.Empty), null);
      if (FansScheduleData.Rows.Count > 0)
      {
        // Leaves one empty row before each section title; with fans present, the fan title goes on
        // row 4.
        currentrow++;
        excelsheet.writeStr(currentrow++, 0, "Fan Data", title_format);
        // writeScheduleSheet returns the next free row, so the sections stack down the same sheet.
        currentrow = writeScheduleSheet(excelsheet, currentrow, FansScheduleData, heading_format, cell_format);
      }
      if (SilencersScheduleData.Rows.Count > 0)
      {
        currentrow++;
        excelsheet.writeStr(currentrow++, 0, "Silencer Data", title_format);
        excelsheet.writeStr(currentrow++, 0, "Engineer :" + (ProjectData.Silencers.Consultant ?? string.Empty), null);
        currentrow = writeScheduleSheet(excelsheet, currentrow, SilencersScheduleData, heading_format, cell_format);
      }
      // Other data is written only with a database, because only then is its table filled.
      if (Settings.useDatabase && OtherScheduleData.Rows.Count > 0)
      {
        currentrow++;
        excelsheet.writeStr(currentrow++, 0, "Other Data", title_format);
        excelsheet.writeStr(currentrow++, 0, "Engineer :" + (ProjectData.OtherItems.Consultant ?? string.Empty), null);
        currentrow = writeScheduleSheet(excelsheet, currentrow, OtherScheduleData, heading_format, cell_format);
      }
      // Sets columns 0 through 40 to width 16.
      excelsheet.setCol(0, 40, 16);
      try
      {
        // The form closes only after a successful save, then the saved file is opened with its
        // associated program; a failure in the save is reported in a message box and the form
        // stays open.
        excelbook.save(SaveFormatDialog.FileName);
        this.Close();
        Process.Start(SaveFormatDialog.FileName);
      }
      catch (System.Exception ex)
      {
        System.Windows.Forms.MessageBox.Show("Could not save the file (" + ex.Message + ")");
      }
    }
  }
  /// <summary>
  /// Writes one schedule table from currentrow on and returns the row after it. Horizontal layout
  /// gives a heading row and one row per item; vertical layout one row per field, its caption
  /// first, and an empty row for a blank. Headings repeat every _IDNumber items as in the CSV file.
  /// </summary>
  private int writeScheduleSheet(libxl.Sheet excelsheet, int currentrow, DataTable scheduleData, libxl.Format heading_format, libxl.Format cell_format)
  {
    int currentcol;
    if (radHorizontal.Checked)
    {
      int i = 0;
      writeScheduleHeadings(excelsheet, currentrow++, scheduleData, heading_format);
      foreach (DataRow Row in scheduleData.Rows)
      {
        // Headings repeat before item i when i is a nonzero multiple of _IDNumber. With _IDNumber
        // 3, items 0 to 2 follow the first heading row, and a new heading row comes before items 3
        // and 6.
        if (_IDNumber > 0 && i % _IDNumber == 0 && i > 0)
        {
          writeScheduleHeadings(excelsheet, currentrow++, scheduleData, heading_format);
        }
        currentcol = 0;
        foreach (DataColumn Column in scheduleData.Columns)
        {
          WriteDataValue(excelsheet, currentrow, currentcol++, cell_format, Column, Row);
        }
        currentrow++;
        i++;
      }
    }
    else if (radVertical.Checked)
    {
      foreach (DataColumn Column in scheduleData.Columns)
      {
        // A blank column writes nothing, but currentrow still advances below, which leaves an
        // empty row in the sheet.
        if (!Column.ColumnName.Contains("Blank"))
        {
          currentcol = 0;
          excelsheet.writeStr(currentrow, currentcol++, Column.Caption, heading_format);
          for (int iRow = 0; iRow < scheduleData.Rows.Count; iRow++)
          {
            // Vertical repeats insert the caption as an extra cell before every _IDNumber-th item,
            // shifting later cells right: with _IDNumber 2 and four items, the row reads caption,
            // v0, v1, caption, v2, v3.
            if (_IDNumber > 0 && iRow % _IDNumber == 0 && iRow > 0)
            {
              excelsheet.writeStr(currentrow, currentcol++, Column.Caption, heading_format);
            }
            WriteDataValue(excelsheet, currentrow, currentcol++, cell_format, Column, scheduleData.Rows[iRow]);
          }
        }
        currentrow++;
      }
    }
    return currentrow;
  }
  /// <summary>
  /// Writes one heading cell per column on currentrow, with empty text for blank columns, so the
  /// gap keeps the heading border.
  /// </summary>
  private void writeScheduleHeadings(libxl.Sheet excelsheet, int currentrow, DataTable scheduleData, libxl.Format heading_format)
  {
    int currentcol = 0;
    foreach (DataColumn ColumnHeading in scheduleData.Columns)
    {
      if (ColumnHeading.ColumnName.Contains("Blank"))
        excelsheet.writeStr(currentrow, currentcol++, string.Empty, heading_format);
      else
        excelsheet.writeStr(currentrow, currentcol++, ColumnHeading.Caption, heading_format);
    }
  }
  /// <summary>
  /// Copies the tab-separated, unquoted text form, so it pastes into a spreadsheet as cells, then
  /// closes the form.
  /// </summary>
  private void ExportData_Clipboard()
  {
    string excelstring = null;
    excelstring = ExportData_CommaDataToString().ToString();
    Clipboard.SetDataObject(excelstring);
    MessageBox.Show("Data copied to clipboard successfully", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    this.Close();
  }
  /// <summary>
  /// Writes an EXPORTDATA root holding one group element per kind that has rows. Unlike the other
  /// file writers, it hides the form after the save instead of closing it, so FormClosing does not
  /// run on this path.
  /// </summary>
  private void ExportData_XMLFile()
  {
    XmlDocument filename = null;
    XmlNode xmlroot = null;
    XmlNode xmlnode = null;
    SaveFormatDialog.Filter = "XML Files (*.xml)|*.xml";
    if (SaveFormatDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
    {
      filename = new XmlDocument();
      // The declaration is added as the first child, ahead of the root element.
      xmlroot = filename.CreateXmlDeclaration("1.0", "UTF-8", null);
      filename.AppendChild(xmlroot);
      xmlnode = filename.CreateElement("EXPORTDATA");
      filename.AppendChild(xmlnode);
      if (FansScheduleData.Rows.Count > 0)
      {
        appendXmlItems(filename, xmlnode, FansScheduleData, "FANS", "FAN");
      }
      if (SilencersScheduleData.Rows.Count > 0)
      {
        appendXmlItems(filename, xmlnode, SilencersScheduleData, "SILENCERS", "SILENCER");
      }
      if (Settings.useDatabase && OtherScheduleData.Rows.Count > 0)
      {
        appendXmlItems(filename, xmlnode, OtherScheduleData, "OTHERITEMS", "OTHERITEM");
      }
      try
      {
        filename.Save(SaveFormatDialog.FileName);
        Process.Start(SaveFormatDialog.FileName);
        this.Hide();
      }
      catch (System.Exception ex)
      {
        System.Windows.Forms.MessageBox.Show("Could not save the file (" + ex.Message + ")");
      }
    }
  }
  /// <summary>
  /// Adds a group element holding one item element per row, numbered from 1 in an Item attribute.
  /// Each non-blank column becomes a child named from its caption through
  /// Settings.StripPunctuation, with a Unit attribute when getUnit has one. A fan row might give
  /// FAN Item="1" containing an element with Unit="Pa" and its value as text.
  /// </summary>
  private void appendXmlItems(XmlDocument filename, XmlNode xmlnode, DataTable scheduleData, string groupName, string itemName)
  {
    XmlNode xmlnodeitems = filename.CreateElement(groupName);
    xmlnode.AppendChild(xmlnodeitems);
    for (int i = 0; i < scheduleData.Rows.Count; i++)
    {
      XmlNode xmlnodeitem = filename.CreateElement(itemName);
      xmlnodeitems.AppendChild(xmlnodeitem);
      XmlNode xmlnodeitem2 = filename.CreateNode(XmlNodeType.Attribute, "Item", "Item", null);
      xmlnodeitem2.Value = (i + 1).ToString();
      xmlnodeitem.Attributes.SetNamedItem(xmlnodeitem2);
      foreach (DataColumn tempColumn in scheduleData.Columns)
      {
        if (!tempColumn.ColumnName.Contains("Blank"))
        {
          // For XML the caption is DataXMLTag, set in addScheduleColumns, and no units were
          // appended to it, so the element name is the tag with punctuation stripped.
          XmlNode xmlnodeitem1 = filename.CreateElement(Settings.StripPunctuation(tempColumn.Caption));
          if (!string.IsNullOrEmpty(getUnit(tempColumn.ColumnName)))
          {
            XmlNode xmlnodeattribute = filename.CreateNode(XmlNodeType.Attribute, "Unit", "Unit", null);
            xmlnodeattribute.Value = getUnit(tempColumn.ColumnName);
            xmlnodeitem1.Attributes.SetNamedItem(xmlnodeattribute);
          }
          xmlnodeitem1.AppendChild(filename.CreateTextNode(scheduleData.Rows[i][tempColumn.ColumnName].ToString()));
          xmlnodeitem.AppendChild(xmlnodeitem1);
        }
      }
    }
  }
  /// <summary>
  /// Builds the clipboard text with tab separators and no quotes. Its sections match the CSV
  /// writer, but each Engineer line is followed by a blank line and every line ends in \n.
  /// </summary>
  private System.Text.StringBuilder ExportData_CommaDataToString()
  {
    System.Text.StringBuilder stringexcel = new System.Text.StringBuilder();
    stringexcel.AppendFormat("{0}\n", "Schedule Data");
    stringexcel.AppendFormat("Project :{0}\n", ProjectData.Name ?? string.Empty);
    // The opening Engineer line takes the consultant from the fan list, even when only silencers
    // or other items are written.
    stringexcel.AppendFormat("Engineer :{0}\n\n", ProjectData.Fans.Consultant ?? string.Empty);
    if (FansScheduleData.Rows.Count > 0)
    {
      stringexcel.AppendFormat("Fan Data\n");
      appendScheduleData(stringexcel, FansScheduleData, "\t", false);
    }
    if (SilencersScheduleData.Rows.Count > 0)
    {
      stringexcel.AppendFormat("\n\nSilencer Data\n");
      stringexcel.AppendFormat("Engineer :{0}\n\n", ProjectData.Silencers.Consultant ?? string.Empty);
      appendScheduleData(stringexcel, SilencersScheduleData, "\t", false);
    }
    if (Settings.useDatabase && OtherScheduleData.Rows.Count > 0)
    {
      stringexcel.AppendFormat("\n\nOther Data\n");
      stringexcel.AppendFormat("Engineer :{0}\n\n", ProjectData.OtherItems.Consultant ?? string.Empty);
      appendScheduleData(stringexcel, OtherScheduleData, "\t", false);
    }
    return stringexcel;
  }
  /// <summary>
  /// Uses the same section layout as the clipboard text, but separates cells with commas and quotes
  /// every non-empty value. The file is written as UTF-8 with a byte order mark and replaces any
  /// existing file.
  /// </summary>
  private void ExportData_CommaDataFileAlt()
  {
    System.Text.StringBuilder stringexcel = new System.Text.StringBuilder();
    SaveFormatDialog.Filter = "CSV Files (*.csv)|*.csv";
    if (SaveFormatDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
    {
      stringexcel.AppendFormat("{0}\n", "Schedule Data");
      stringexcel.AppendFormat("Project :{0}\n", ProjectData.Name ?? string.Empty);
      stringexcel.AppendFormat("Engineer :{0}\n", ProjectData.Fans.Consultant ?? string.Empty);
      stringexcel.Append(Environment.NewLine);
      if (FansScheduleData.Rows.Count > 0)
      {
        stringexcel.AppendFormat("Fan Data\n");
        appendScheduleData(stringexcel, FansScheduleData, ",", true);
      }
      if (SilencersScheduleData.Rows.Count > 0)
      {
        stringexcel.AppendFormat("\n\nSilencer Data\n");
        stringexcel.AppendFormat("Engineer :{0}\n", ProjectData.Silencers.Consultant ?? string.Empty);
        appendScheduleData(stringexcel, SilencersScheduleData, ",", true);
      }
      if (Settings.useDatabase && OtherScheduleData.Rows.Count > 0)
      {
        stringexcel.AppendFormat("\n\nOther Data\n");
        stringexcel.AppendFormat("Engineer :{0}\n", ProjectData.OtherItems.Consultant ?? string.Empty);
        appendScheduleData(stringexcel, OtherScheduleData, ",", true);
      }
      try
      {
        // The false argument overwrites rather than appends; the writer is flushed and closed
        // before the form closes and the file opens in its associated program.
        System.IO.StreamWriter stackpath = new System.IO.StreamWriter(SaveFormatDialog.FileName, false, System.Text.Encoding.UTF8);
        stackpath.Write(stringexcel.ToString());
        stackpath.Flush();
        stackpath.Close();
        this.Close();
        Process.Start(SaveFormatDialog.FileName);
      }
      catch (System.Exception ex)
      {
        System.Windows.Forms.MessageBox.Show("Could not save the file (" + ex.Message + ")");
      }
    }
  }
  /// <summary>
  /// Shared by the CSV and clipboard writers. Every cell is followed by the separator, including
  /// the last, so each line ends with a trailing separator. Horizontal layout writes a heading line
  /// and then one line per item; vertical layout writes one line per field, its caption first.
  /// </summary>
  private void appendScheduleData(System.Text.StringBuilder stringexcel, DataTable scheduleData, string separator, bool quoteValues)
  {
    string cellFormat = "{0}" + separator;
    bool showheading = false;
    if (radHorizontal.Checked)
    {
      int i = 0;
      appendScheduleHeadings(stringexcel, scheduleData, cellFormat);
      foreach (DataRow Row in scheduleData.Rows)
      {
        // Each item starts with a newline, so the heading line needs none of its own. When
        // headings repeat, they follow that newline and showheading adds one more before the
        // values: with _IDNumber 2 and three items, the lines are H, v0, v1, H, v2.
        stringexcel.Append("\n");
        if (_IDNumber > 0 && i % _IDNumber == 0 && i > 0)
        {
          appendScheduleHeadings(stringexcel, scheduleData, cellFormat);
          showheading = true;
        }
        if (showheading)
          stringexcel.Append("\n");
        foreach (DataColumn Column in scheduleData.Columns)
        {
          stringexcel.AppendFormat(cellFormat, formatScheduleValue(Row[Column.ColumnName], quoteValues));
        }
        i++;
        showheading = false;
      }
    }
    else if (radVertical.Checked)
    {
      // i counts columns from 1, so the first field line gets no leading newline. A blank column
      // adds only a newline, which together with the next field's newline leaves an empty line.
      int i = 1;
      foreach (DataColumn Column in scheduleData.Columns)
      {
        int iRow = 0;
        if (Column.ColumnName.Contains("Blank"))
        {
          stringexcel.Append("\n");
        }
        else
        {
          if (i != 1)
            stringexcel.Append("\n");
          stringexcel.AppendFormat(cellFormat, Column.Caption);
          for (int iCtr = 0; iCtr < scheduleData.Rows.Count; iCtr++)
          {
            // Repeats the caption before every _IDNumber-th value on the same line, as in the
            // Excel vertical layout.
            if (_IDNumber > 0 && iRow % _IDNumber == 0 && iRow > 0)
            {
              stringexcel.AppendFormat(cellFormat, Column.Caption);
            }
            stringexcel.AppendFormat(cellFormat, formatScheduleValue(scheduleData.Rows[iCtr][Column.ColumnName], quoteValues));
            iRow++;
          }
        }
        i++;
      }
    }
  }
  /// <summary>
  /// Writes one cell per column, empty for blanks, each followed by the separator that is built
  /// into cellFormat.
  /// </summary>
  private void appendScheduleHeadings(System.Text.StringBuilder stringexcel, DataTable scheduleData, string cellFormat)
  {
    foreach (DataColumn ColumnHeading in scheduleData.Columns)
    {
      if (ColumnHeading.ColumnName.Contains("Blank"))
        stringexcel.AppendFormat(cellFormat, string.Empty);
      else
        stringexcel.AppendFormat(cellFormat, ColumnHeading.Caption);
    }
  }
  /// <summary>
  /// DBNull becomes an empty, unquoted cell even when quoting is on. TrimStart and TrimEnd with an
  /// empty array trim white space. With quoting on, 12.5 is written as "12.5".
  /// </summary>
  private string formatScheduleValue(object value, bool quoteValues)
  {
    if (value == DBNull.Value)
      return string.Empty;
    string temp = value.ToString().TrimStart(new char[] { }).TrimEnd(new char[] { });
    if (quoteValues)
      temp = "\"" + temp + "\"";
    return temp;
  }
  #endregion
  #endregion

  #region Organize the fields Methods
  /// <summary>
  /// Adds the highlighted available field to the selected list just after the highlighted selected
  /// field, or at the end when none is highlighted. Blanks are copied rather than moved, so they
  /// stay available. For example, selected [A, B] with A highlighted and C added gives [A, C, B],
  /// with C highlighted; with nothing highlighted, C is appended and index 0 becomes highlighted.
  /// </summary>
  private void addField_Click()
  {
    int topitem;
    int changingItemindex;
    ExportField movingItem = null;

    if (tabExportData.SelectedTab == tpgFans)
    {
      if (lbFanFields.SelectedItems.Count > 0)
      {
        // Indices are read before the lists change, since resetting the bindings moves the boxes'
        // selection and scroll.
        changingItemindex = lbSelectedFanFields.SelectedIndex;
        topitem = lbFanFields.TopIndex;
        movingItem = ((ExportField)(lbFanFields.SelectedItem));
        if (lbSelectedFanFields.SelectedIndex != -1)
        {
          Selection.SelectedFanDataExportFields.Insert(changingItemindex + 1, movingItem);
        }
        else
        {
          Selection.SelectedFanDataExportFields.Add(movingItem);
        }
        // remove just added item
        if (!(object.Equals(movingItem, AncillaryCatalog.BlankRow) || object.Equals(movingItem, AncillaryCatalog.BlankColumn)))
          Selection.AvailableFanDataExportFields.Remove(movingItem);
        // if the item is the first one
        if (Selection.SelectedFanDataExportFields.Count == 1)
          createFansDataControl();
        // Reset the Bindings for the ListBoxes
        _FanAvailableDataSource.ResetBindings(false);
        // The selected source was just created above if this is the first field, so it is never
        // null here.
        _FanSelectedDataSource.ResetBindings(false);
        // Set the item selected for the selected list
        lbSelectedFanFields.SelectedIndex = changingItemindex + 1;
        lbFanFields.TopIndex = topitem - 1;
        refreshControls();
      }
    }
    else if (tabExportData.SelectedTab == tpgSilencers)
    {
      if (lbSilencerFields.SelectedItems.Count > 0)
      {
        // Same steps as the fan branch, but the available box's scroll position is restored
        // unchanged, both before and after refreshControls.
        int selectedItemTopIndex = lbSilencerFields.TopIndex;
        changingItemindex = lbSelectedSilencerFields.SelectedIndex;
        movingItem = ((ExportField)(lbSilencerFields.SelectedItem));
        if (lbSelectedSilencerFields.SelectedIndex != -1)
        {
          Selection.SelectedSilencerDataExportFields.Insert(changingItemindex + 1, movingItem);
        }
        else
        {
          Selection.SelectedSilencerDataExportFields.Add(movingItem);
        }
        // remove just added item
        if (!(object.Equals(movingItem, AncillaryCatalog.BlankRow) || object.Equals(movingItem, AncillaryCatalog.BlankColumn)))
          Selection.AvailableSilencerDataExportFields.Remove(movingItem);
        // if the item is the first one
        if (Selection.SelectedSilencerDataExportFields.Count == 1)
          createSilencersDataControl();
        // Reset the Bindings for the ListBoxes
        _SilencerAvailableDataSource.ResetBindings(false);
        _SilencerSelectedDataSource.ResetBindings(false);
        // Set the item selected for the selected list
        lbSelectedSilencerFields.SelectedIndex = changingItemindex + 1;
        lbSilencerFields.TopIndex = selectedItemTopIndex;
        refreshControls();
        lbSilencerFields.TopIndex = selectedItemTopIndex;
      }
    }
    else if (tabExportData.SelectedTab == tpgOther)
    {
      // Same insert, remove, bind and reselect steps for the Other lists, reached from the Other
      // tab's Add button.
      changingItemindex = lbSelectedOtherFields.SelectedIndex;
      topitem = lbOtherFields.TopIndex;
      movingItem = ((ExportField)(lbOtherFields.SelectedItem));
      if (lbSelectedOtherFields.SelectedIndex != -1)
      {
        Selection.SelectedOtherDataExportFields.Insert(changingItemindex + 1, movingItem);
      }
      else
      {
        Selection.SelectedOtherDataExportFields.Add(movingItem);
      }
      // remove just added item
      if (!(object.Equals(movingItem, AncillaryCatalog.BlankRow) || object.Equals(movingItem, AncillaryCatalog.BlankColumn)))
        Selection.AvailableOtherDataExportFields.Remove(movingItem);
      // if the item is the first one
      if (Selection.SelectedOtherDataExportFields.Count == 1)
        createControlsOtherSelectedData();
      // Reset the Bindings for the ListBoxes
      _OtherAvailableDataSource.ResetBindings(false);
      _OtherSelectedDataSource.ResetBindings(false);
      // Set the item selected for the selected list
      lbSelectedOtherFields.SelectedIndex = changingItemindex + 1;
      lbOtherFields.TopIndex = topitem - 1;
      refreshControls();
    }
  }
  /// <summary>
  /// Double-click entry point: Fans and Silencers go through addField_Click. The Other tab has its
  /// own copy, which checks for a highlighted item and restores the scroll position exactly rather
  /// than one row up.
  /// </summary>
  private void addFieldFromList()
  {
    int topitem;
    int changingItemindex;
    ExportField movingItem = null;
    if (tabExportData.SelectedTab != tpgOther)
    {
      addField_Click();
    }
    else if (lbOtherFields.SelectedItems.Count > 0)
    {
      topitem = lbOtherFields.TopIndex;
      changingItemindex = lbSelectedOtherFields.SelectedIndex;
      movingItem = ((ExportField)(lbOtherFields.SelectedItem));
      if (lbSelectedOtherFields.SelectedIndex != -1)
      {
        Selection.SelectedOtherDataExportFields.Insert(changingItemindex + 1, movingItem);
      }
      else
      {
        Selection.SelectedOtherDataExportFields.Add(movingItem);
      }
      // remove just added item
      if (!(object.Equals(movingItem, AncillaryCatalog.BlankRow) || object.Equals(movingItem, AncillaryCatalog.BlankColumn)))
        Selection.AvailableOtherDataExportFields.Remove(movingItem);
      // if the item is the first one
      if (Selection.SelectedOtherDataExportFields.Count == 1)
        createControlsOtherSelectedData();
      // Reset the Bindings for the ListBoxes
      _OtherAvailableDataSource.ResetBindings(false);
      _OtherSelectedDataSource.ResetBindings(false);
      // Set the item selected for the selected list
      lbSelectedOtherFields.SelectedIndex = changingItemindex + 1;
      lbOtherFields.TopIndex = topitem;
      refreshControls();
      lbOtherFields.TopIndex = topitem;
    }
  }
  /// <summary>
  /// Replaces the selected list with a new copy of every field of the kind, in catalog order, and
  /// cuts the available list down to its leading blank. Any chosen blanks are dropped.
  /// </summary>
  private void addAllFields_Click()  // add all the items to the selected list
  {
    if (tabExportData.SelectedTab == tpgFans)
    {
      Selection.SelectedFanDataExportFields.Clear();//list empty
      // The selected list is now a new ArrayList, so the old BindingSource no longer points at it;
      // the create call below rebinds the box to the new list.
      Selection.SelectedFanDataExportFields = new System.Collections.ArrayList(Selection.FanDataExportFields);//list replaced with all fan export fields
      // RemoveRange(1, Count - 1) keeps only index 0, the blank that replaceAvailableBlank placed
      // there.
      Selection.AvailableFanDataExportFields.RemoveRange(1, Selection.AvailableFanDataExportFields.Count - 1);
      if (Selection.SelectedFanDataExportFields.Count > 0)
        createFansDataControl();
      // Reset the Bindings for the ListBoxes
      _FanAvailableDataSource.ResetBindings(false);
      _FanSelectedDataSource.ResetBindings(false);
      refreshControls();
    }
    else if (tabExportData.SelectedTab == tpgSilencers)
    {
      Selection.SelectedSilencerDataExportFields.Clear();
      Selection.SelectedSilencerDataExportFields = new System.Collections.ArrayList(Selection.SilencerDataExportFields);
      Selection.AvailableSilencerDataExportFields.RemoveRange(1, Selection.AvailableSilencerDataExportFields.Count - 1);
      if (Selection.SelectedSilencerDataExportFields.Count > 0)
        createSilencersDataControl();
      // Reset the Bindings for the ListBoxes
      _SilencerAvailableDataSource.ResetBindings(false);
      _SilencerSelectedDataSource.ResetBindings(false);
      refreshControls();
    }
    else if (tabExportData.SelectedTab == tpgOther)
    {
      Selection.SelectedOtherDataExportFields.Clear();
      Selection.SelectedOtherDataExportFields = new System.Collections.ArrayList(Selection.OtherDataExportFields);
      Selection.AvailableOtherDataExportFields.RemoveRange(1, Selection.AvailableOtherDataExportFields.Count - 1);
      if (Selection.SelectedOtherDataExportFields.Count > 0)
        createControlsOtherSelectedData();
      // Reset the Bindings for the ListBoxes
      _OtherAvailableDataSource.ResetBindings(false);
      _OtherSelectedDataSource.ResetBindings(false);
      refreshControls();
    }
  }
  /// <summary>
  /// Sends a remove to restoreSelectedField with the lists and sources of the active tab, and only
  /// when an item is highlighted in the selected box.
  /// </summary>
  private void MoveItemfromSelectedToAvailable()
  {
    if (tabExportData.SelectedTab == tpgFans)
    {
      if (lbSelectedFanFields.SelectedItems.Count > 0)
      {
        restoreSelectedField(lbSelectedFanFields, lbFanFields, Selection.SelectedFanDataExportFields, Selection.AvailableFanDataExportFields, Selection.FanDataExportFields, _FanSelectedDataSource, _FanAvailableDataSource);
      }
    }
    else if (tabExportData.SelectedTab == tpgSilencers)
    {
      if (lbSelectedSilencerFields.SelectedItems.Count > 0)
      {
        restoreSelectedField(lbSelectedSilencerFields, lbSilencerFields, Selection.SelectedSilencerDataExportFields, Selection.AvailableSilencerDataExportFields, Selection.SilencerDataExportFields, _SilencerSelectedDataSource, _SilencerAvailableDataSource);
      }
    }
    else if (tabExportData.SelectedTab == tpgOther && lbSelectedOtherFields.SelectedItems.Count > 0)
    {
      restoreSelectedField(lbSelectedOtherFields, lbOtherFields, Selection.SelectedOtherDataExportFields, Selection.AvailableOtherDataExportFields, Selection.OtherDataExportFields, _OtherSelectedDataSource, _OtherAvailableDataSource);
    }
  }
  /// <summary>
  /// Returns a chosen field to the available list in catalog order, or simply drops a chosen blank.
  /// The field is appended, each non-blank entry is mapped to its index in allFields, the indices
  /// are sorted, everything after the blank is cleared, and the fields are re-added by index. With
  /// catalog [A, B, C, D], available [blank, A, D] and C returned, the indices [0, 3, 2] sort to
  /// [0, 2, 3], giving [blank, A, C, D].
  /// </summary>
  private void restoreSelectedField(System.Windows.Forms.ListBox selectedList, System.Windows.Forms.ListBox availableList, ArrayList selectedFields, ArrayList availableFields, ArrayList allFields, System.Windows.Forms.BindingSource selectedSource, System.Windows.Forms.BindingSource availableSource)
  {
    int topitem;
    int selectedIndex;
    int availableitemsIndex;
    int removeMovingItemsIndex;
    int availableSelectedIndex;
    ArrayList movingitems;
    ExportField item;
    ExportField availableItem;
    // Remember selected index
    topitem = selectedList.TopIndex;
    selectedIndex = selectedList.SelectedIndex;
    movingitems = new ArrayList();
    item = ((ExportField)(selectedList.SelectedItem));
    if (selectedList.Items.Count > 0)
    {
      if (!(object.Equals(item, AncillaryCatalog.BlankRow) || object.Equals(item, AncillaryCatalog.BlankColumn)))
      {
        // Appended first, so the rebuild below includes the returning field in its sorted
        // position.
        availableFields.Add(item);
        movingitems.Clear();
        // collect the original positions of the available fields, skipping blanks
        for (availableitemsIndex = 0; availableitemsIndex < availableFields.Count; availableitemsIndex++)
        {
          if (!(object.Equals(availableFields[availableitemsIndex], AncillaryCatalog.BlankRow) || object.Equals(availableFields[availableitemsIndex], AncillaryCatalog.BlankColumn)))
          {
            availableItem = ((ExportField)(availableFields[availableitemsIndex]));
            movingitems.Add(allFields.IndexOf(availableItem));
          }
        }
        movingitems.Sort();
        availableFields.RemoveRange(1, availableFields.Count - 1);
        // Add items back to the list in original order
        for (removeMovingItemsIndex = 0; removeMovingItemsIndex < movingitems.Count; removeMovingItemsIndex++)
        {
          // movingitems holds boxed ints, which are read back through ToString and int.Parse.
          availableFields.Add(allFields[int.Parse(movingitems[removeMovingItemsIndex].ToString())]);
        }
        // remove item from the selected list
        selectedFields.RemoveAt(selectedIndex);
        // set item selected in the available list
        availableList.SelectedIndex = availableList.Items.IndexOf(item);
      }
      else
      {
        // blank row or column is selected, remove
        selectedFields.RemoveAt(selectedIndex);
        // A blank is removed only from the selected list, because blanks were never taken out of
        // the available one; the available selection is set back to its own value.
        availableSelectedIndex = availableList.SelectedIndex;
        availableList.SelectedIndex = availableSelectedIndex;
      }
      // Reset the Bindings for the ListBoxes
      availableSource.ResetBindings(false);
      selectedSource.ResetBindings(false);
      refreshControls();
      // The scroll position is restored after the rebinds, which reset it.
      selectedList.TopIndex = topitem;
    }
  }
  /// <summary>
  /// Rebuilds the available list as the leading blank plus every field in catalog order, and
  /// empties the selected list; any chosen blanks are discarded.
  /// </summary>
  private void removeAll()//restore all fields to the available list
  {
    if (tabExportData.SelectedTab == tpgFans)
    {
      // Restore items to the left list, remove all from right
      Selection.AvailableFanDataExportFields.RemoveRange(1, Selection.AvailableFanDataExportFields.Count - 1);
      Selection.AvailableFanDataExportFields.AddRange(Selection.FanDataExportFields);
      Selection.SelectedFanDataExportFields.Clear();
      _FanAvailableDataSource.ResetBindings(false);
      _FanSelectedDataSource.ResetBindings(false);
      refreshControls();
    }
    else if (tabExportData.SelectedTab == tpgSilencers)
    {
      // Restore items to the left list, remove all from right
      Selection.AvailableSilencerDataExportFields.RemoveRange(1, Selection.AvailableSilencerDataExportFields.Count - 1);
      Selection.AvailableSilencerDataExportFields.AddRange(Selection.SilencerDataExportFields);
      Selection.SelectedSilencerDataExportFields.Clear();
      _SilencerAvailableDataSource.ResetBindings(false);
      _SilencerSelectedDataSource.ResetBindings(false);
      refreshControls();
    }
    else if (tabExportData.SelectedTab == tpgOther)
    {
      // Restore items to the left list, remove all from right
      Selection.AvailableOtherDataExportFields.RemoveRange(1, Selection.AvailableOtherDataExportFields.Count - 1);
      Selection.AvailableOtherDataExportFields.AddRange(Selection.OtherDataExportFields);
      Selection.SelectedOtherDataExportFields.Clear();
      _OtherAvailableDataSource.ResetBindings(false);
      _OtherSelectedDataSource.ResetBindings(false);
      refreshControls();
    }
  }
  /// <summary>
  /// Moves the highlighted selected field up one place by removing it and reinserting it one index
  /// lower, then highlights it there. Index 0 is excluded. [A, B, C] with C highlighted becomes [A,
  /// C, B], with index 1 highlighted.
  /// </summary>
  private void moveItemUp()
  {
    int selectedIndex;
    object movingItem = null;
    if (tabExportData.SelectedTab == tpgFans)
    {
      if (Selection.SelectedFanDataExportFields.Count > 0 && lbSelectedFanFields.SelectedIndex != 0)
      {
        selectedIndex = lbSelectedFanFields.SelectedIndex;
        movingItem = lbSelectedFanFields.SelectedItem;
        Selection.SelectedFanDataExportFields.RemoveAt(selectedIndex);
        Selection.SelectedFanDataExportFields.Insert(selectedIndex - 1, movingItem);
        // Only the selected source changes. refreshControls runs before the highlight is set,
        // because resetting the bindings moves the selection.
        _FanSelectedDataSource.ResetBindings(false);
        refreshControls();
        lbSelectedFanFields.SelectedIndex = selectedIndex - 1;
      }
    }
    else if (tabExportData.SelectedTab == tpgSilencers)
    {
      if (Selection.SelectedSilencerDataExportFields.Count > 0 && lbSelectedSilencerFields.SelectedIndex != 0)
      {
        selectedIndex = lbSelectedSilencerFields.SelectedIndex;
        movingItem = lbSelectedSilencerFields.SelectedItem as ExportField;
        Selection.SelectedSilencerDataExportFields.RemoveAt(selectedIndex);
        Selection.SelectedSilencerDataExportFields.Insert(selectedIndex - 1, movingItem);
        _SilencerSelectedDataSource.ResetBindings(false);
        refreshControls();
        lbSelectedSilencerFields.SelectedIndex = selectedIndex - 1;
      }
    }
    else if (tabExportData.SelectedTab == tpgOther)
    {
      if (Selection.SelectedOtherDataExportFields.Count > 0 && lbSelectedOtherFields.SelectedIndex != 0)
      {
        selectedIndex = lbSelectedOtherFields.SelectedIndex;
        movingItem = lbSelectedOtherFields.SelectedItem as ExportField;
        Selection.SelectedOtherDataExportFields.RemoveAt(selectedIndex);
        Selection.SelectedOtherDataExportFields.Insert(selectedIndex - 1, movingItem);
        _OtherSelectedDataSource.ResetBindings(false);
        refreshControls();
        lbSelectedOtherFields.SelectedIndex = selectedIndex - 1;
      }
    }
  }
  /// <summary>
  /// Mirror of moveItemUp: the last index is excluded, and [A, B, C] with A highlighted becomes [B,
  /// A, C], with index 1 highlighted.
  /// </summary>
  private void moveItemDown()
  {
    int selectedIndex;
    object movingItem;
    movingItem = null;
    if (tabExportData.SelectedTab == tpgFans)
    {
      if (Selection.SelectedFanDataExportFields.Count > 0 && lbSelectedFanFields.SelectedIndex != lbSelectedFanFields.Items.Count - 1)
      {
        selectedIndex = lbSelectedFanFields.SelectedIndex;
        movingItem = lbSelectedFanFields.SelectedItem;
        Selection.SelectedFanDataExportFields.RemoveAt(selectedIndex);
        Selection.SelectedFanDataExportFields.Insert(selectedIndex + 1, movingItem);
        _FanSelectedDataSource.ResetBindings(false);
        refreshControls();
        lbSelectedFanFields.SelectedIndex = selectedIndex + 1;
      }
    }
    else if (tabExportData.SelectedTab == tpgSilencers)
    {
      if (Selection.SelectedSilencerDataExportFields.Count > 0 && lbSelectedSilencerFields.SelectedIndex != lbSelectedSilencerFields.Items.Count - 1)
      {
        selectedIndex = lbSelectedSilencerFields.SelectedIndex;
        movingItem = lbSelectedSilencerFields.SelectedItem as ExportField;
        Selection.SelectedSilencerDataExportFields.RemoveAt(selectedIndex);
        Selection.SelectedSilencerDataExportFields.Insert(selectedIndex + 1, movingItem);
        _SilencerSelectedDataSource.ResetBindings(false);
        refreshControls();
        lbSelectedSilencerFields.SelectedIndex = selectedIndex + 1;
      }
    }
    else if (tabExportData.SelectedTab == tpgOther)
    {
      if (Selection.SelectedOtherDataExportFields.Count > 0 && lbSelectedOtherFields.SelectedIndex != lbSelectedOtherFields.Items.Count - 1)
      {
        selectedIndex = lbSelectedOtherFields.SelectedIndex;
        movingItem = lbSelectedOtherFields.SelectedItem as ExportField;
        Selection.SelectedOtherDataExportFields.RemoveAt(selectedIndex);
        Selection.SelectedOtherDataExportFields.Insert(selectedIndex + 1, movingItem);
        _OtherSelectedDataSource.ResetBindings(false);
        refreshControls();
        lbSelectedOtherFields.SelectedIndex = selectedIndex + 1;
      }
    }
  }
  /// <summary>
  /// Double-click handler for the Other available box.
  /// </summary>
  private void addField(object sender, MouseEventArgs e)
  {
    addFieldFromList();
  }
  /// <summary>
  /// Double-click handler for the Other selected box.
  /// </summary>
  private void removeField(object sender, EventArgs e)
  {
    MoveItemfromSelectedToAvailable();
  }
  #endregion

  #region Saving and Loading formats Methods
  /// <summary>
  /// Both layout buttons share this handler, and it also fires when code changes Checked. It
  /// therefore runs for the button turned off as well as the one turned on. Repeated runs change
  /// nothing further, because the blank setups find nothing left to add or swap.
  /// </summary>
  private void radiobuttons_CheckedChanged(object sender, EventArgs e)
  {
    if (radHorizontal.Checked)
    {
      setupHorizontalLayout();
    }
    else if (radVertical.Checked)
    {
      setupVerticalLayout();
    }
    refreshControls();
  }
  /// <summary>
  /// Shared by the Fans and Silencers Add buttons; the selected tab decides which lists change.
  /// </summary>
  private void btnAddField_Click(object sender, System.EventArgs e)
  {
    addField_Click();
  }
  private void btnAddAllFields_Click(object sender, System.EventArgs e)
  {
    addAllFields_Click();
  }
  private void btnRemoveField_Click(object sender, System.EventArgs e)
  {
    MoveItemfromSelectedToAvailable();
  }
  private void btnRemoveAllField_Click(object sender, System.EventArgs e)
  {
    removeAll();
  }
  /// <summary>
  /// Shared Up handler; the Other tab's Up button reaches the same method through
  /// btnOtherFieldUp_Click.
  /// </summary>
  private void btnFieldUp_Click(object sender, System.EventArgs e)
  {
    moveItemUp();
  }
  private void btnFieldDown_Click(object sender, System.EventArgs e)
  {
    moveItemDown();
  }
  /// <summary>
  /// Reads a format file in the form tsbSaveFormat_Click writes. ChildNodes[1] is taken as the root
  /// element, after the XML declaration at index 0. Each known child sets a control or collects
  /// field IDs. The IDs are then matched against the catalog, the bindings are rebuilt and the
  /// buttons refreshed.
  /// </summary>
  private void tsbLoadFormat_Click(System.Object sender, System.EventArgs e)
  {
    LoadFormatDialog.Filter = "Schedule Format Files (*.fsfx)|*.fsfx";
    if (LoadFormatDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
    {
      int fieldCounter = 0;
      XmlDocument myxmldoc = null;
      myxmldoc = new XmlDocument();
      // With no resolver, the document does not fetch external resources such as a DTD while
      // loading.
      myxmldoc.XmlResolver = null;
      myxmldoc.Load(LoadFormatDialog.FileName);
      XmlNodeList myxmlnodelist = null;
      string myformatstring = null;
      XmlNodeList myvolnodelist = null;
      XmlNodeList mylayoutnodelist = null;
      string mylayoutstring = null;
      XmlNodeList myrepeatingheading = null;
      ArrayList myexportfanfields = null;
      ArrayList myexportsilencerfields = null;
      ArrayList myexportotherfields = null;
      XmlNodeList myxmlnodelistfans = null;
      XmlNodeList myxmlnodelistsilencers = null;
      XmlNodeList myxmlnodelistother = null;
      myexportfanfields = new ArrayList();
      myexportsilencerfields = new ArrayList();
      myexportotherfields = new ArrayList();
      for (int nodeCounter = 0; nodeCounter < myxmldoc.ChildNodes[1].ChildNodes.Count; nodeCounter++)
      {
        if ((myxmldoc.ChildNodes[1].ChildNodes[nodeCounter].Name.Equals("FORMAT")))
        {
          // GetElementsByTagName searches the whole document and uses the first match found.
          myxmlnodelist = myxmldoc.GetElementsByTagName("FORMAT");
          myformatstring = myxmlnodelist.Item(0).InnerText;
          // Format text that matches none of the four names leaves the current choice unchanged.
          if ((myformatstring != ""))
          {
            if ((myformatstring.Equals("Excel")))
            {
              radExcel.Checked = true;
            }
            else if ((myformatstring.Equals("Clip Board")))
            {
              radClipboard.Checked = true;
            }
            else if ((myformatstring.Equals("CSV File")))
            {
              radCSV.Checked = true;
            }
            else if ((myformatstring.Equals("XML")))
            {
              radXML.Checked = true;
            }
          }
        }

        if ((myxmldoc.ChildNodes[1].ChildNodes[nodeCounter].Name.Equals("REPEAT_HEADINGS")))
        {
          myrepeatingheading = myxmldoc.GetElementsByTagName("REPEAT_HEADINGS");
          // Copied as text; the number is parsed later, at export or on close.
          txtRepeatHeadings.Text = myrepeatingheading.Item(0).InnerText;
        }

        if ((myxmldoc.ChildNodes[1].ChildNodes[nodeCounter].Name.Equals("LAYOUT")))
        {
          mylayoutnodelist = myxmldoc.GetElementsByTagName("LAYOUT");
          mylayoutstring = mylayoutnodelist.Item(0).InnerText;
          if ((mylayoutstring != ""))
          {
            if ((mylayoutstring.Equals("Horizontal")))
            {
              // Checking a layout button runs radiobuttons_CheckedChanged on the current lists,
              // before the loaded field lists replace them after the loop.
              radHorizontal.Checked = true;
            }
            else if ((mylayoutstring.Equals("Vertical")))
            {
              radVertical.Checked = true;
            }
          }
        }

        if ((myxmldoc.ChildNodes[1].ChildNodes[nodeCounter].Name.Equals("VOLUME_UNITS")))
        {
          myvolnodelist = myxmldoc.GetElementsByTagName("VOLUME_UNITS");
          // The item is matched by the unit text saved from cboVolumeUnits.Text.
          cboVolumeUnits.SelectedItem = myvolnodelist.Item(0).InnerText;
        }

        if ((myxmldoc.ChildNodes[1].ChildNodes[nodeCounter].Name.Equals("SELECTED_FAN_FIELDS")))
        {
          myxmlnodelistfans = myxmldoc.ChildNodes[1].ChildNodes[nodeCounter].ChildNodes;
          while (fieldCounter < myxmlnodelistfans.Count)
          {
            myexportfanfields.Add(myxmlnodelistfans.Item(fieldCounter).InnerText);
            fieldCounter = fieldCounter + 1;
          }
        }

        // The counter is reset after each list block, so the next block starts at 0.
        fieldCounter = 0;
        if ((myxmldoc.ChildNodes[1].ChildNodes[nodeCounter].Name.Equals("SELECTED_SILENCER_FIELDS")))
        {
          myxmlnodelistsilencers = myxmldoc.ChildNodes[1].ChildNodes[nodeCounter].ChildNodes;
          while (fieldCounter < myxmlnodelistsilencers.Count)
          {
            myexportsilencerfields.Add(myxmlnodelistsilencers.Item(fieldCounter).InnerText);
            fieldCounter = fieldCounter + 1;
          }
        }

        fieldCounter = 0;
        if ((myxmldoc.ChildNodes[1].ChildNodes[nodeCounter].Name.Equals("SELECTED_OTHER_FIELDS")))
        {
          myxmlnodelistother = myxmldoc.ChildNodes[1].ChildNodes[nodeCounter].ChildNodes;
          while (fieldCounter < myxmlnodelistother.Count)
          {
            myexportotherfields.Add(myxmlnodelistother.Item(fieldCounter).InnerText);
            fieldCounter = fieldCounter + 1;
          }
        }
      }

      //assign fan fields
      loadSelectedFields(myexportfanfields, Selection.SelectedFanDataExportFields, Selection.AvailableFanDataExportFields, Selection.FanDataExportFields);
      //assign silencer fields
      loadSelectedFields(myexportsilencerfields, Selection.SelectedSilencerDataExportFields, Selection.AvailableSilencerDataExportFields, Selection.SilencerDataExportFields);
      //assign other fields
      if (Settings.useDatabase)
      {
        // Other fields are applied only with a database, because their lists are never bound
        // without one.
        loadSelectedFields(myexportotherfields, Selection.SelectedOtherDataExportFields, Selection.AvailableOtherDataExportFields, Selection.OtherDataExportFields);
      }

      // Rebinds because a list may have gone from empty to non-empty; the new sources replace the
      // earlier ones.
      setupFormatControls();
      // The null checks cover kinds whose selected list is still empty, which setupFormatControls
      // leaves unbound.
      if (_FanSelectedDataSource != null)
        _FanSelectedDataSource.ResetBindings(false);
      if (_SilencerSelectedDataSource != null)
        _SilencerSelectedDataSource.ResetBindings(false);
      if (_OtherSelectedDataSource != null)
        _OtherSelectedDataSource.ResetBindings(false);
      refreshControls();
    }
  }
  /// <summary>
  /// Resets the available list to its leading blank plus the full catalog and empties the selected
  /// list. Then, for each saved ID in order, it moves matching catalog fields across and recreates
  /// saved blanks. IDs not found in the catalog are skipped. IDs [X, BlankRow, Y] give the selected
  /// list [X, BlankRow, Y], and X and Y leave the available list.
  /// </summary>
  private void loadSelectedFields(ArrayList fieldIds, ArrayList selectedFields, ArrayList availableFields, ArrayList allFields)
  {
    selectedFields.Clear();
    availableFields.RemoveRange(1, availableFields.Count - 1);
    availableFields.AddRange(allFields);
    for (int index = 0; index < fieldIds.Count; index++)
    {
      // fieldIds holds the InnerText strings, so Equals compares text.
      if (!fieldIds[index].Equals("BlankRow") && !fieldIds[index].Equals("BlankColumn"))
      {
        foreach (ExportField field in allFields)
        {
          if (field.ExportDataID.Equals(fieldIds[index]))
          {
            selectedFields.Add(field);
            availableFields.Remove(field);
          }
        }
      }
      else if (fieldIds[index].Equals("BlankRow"))
      {
        selectedFields.Add(AncillaryCatalog.BlankRow);
      }
      else if (fieldIds[index].Equals("BlankColumn"))
      {
        selectedFields.Add(AncillaryCatalog.BlankColumn);
      }
    }
  }
  /// <summary>
  /// Does nothing unless at least one kind has selected fields. It writes an EXPORT_FIELD_DATA root
  /// holding one list per non-empty kind, then FORMAT, LAYOUT, VOLUME_UNITS and REPEAT_HEADINGS as
  /// text elements.
  /// </summary>
  private void tsbSaveFormat_Click(System.Object sender, System.EventArgs e)
  {
    XmlDocument myxmldoc = null;
    XmlNode xmlInput = null;
    XmlNode xmlnode;
    XmlNode xmlnodefield = null;
    XmlNode xmlnodefield3 = null;
    if (Selection.SelectedSilencerDataExportFields.Count > 0 || Selection.SelectedFanDataExportFields.Count > 0 || Selection.SelectedOtherDataExportFields.Count > 0)
    {
      // The document is built before the dialog opens; if the user cancels, it is simply
      // discarded.
      SaveFormatDialog.Filter = "Schedule Format Files (*.fsfx)|*.fsfx";
      myxmldoc = new XmlDocument();
      xmlInput = myxmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
      myxmldoc.AppendChild(xmlInput);
      xmlnode = myxmldoc.CreateElement("EXPORT_FIELD_DATA");
      myxmldoc.AppendChild(xmlnode);
      if (SaveFormatDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        if (Selection.SelectedFanDataExportFields.Count > 0)//create xml element for fan selected fields
        {
          appendSelectedFields(myxmldoc, xmlnode, Selection.SelectedFanDataExportFields, "SELECTED_FAN_FIELDS");
        }
        if (Selection.SelectedSilencerDataExportFields.Count > 0)
        {
          appendSelectedFields(myxmldoc, xmlnode, Selection.SelectedSilencerDataExportFields, "SELECTED_SILENCER_FIELDS");
        }
        if (Selection.SelectedOtherDataExportFields.Count > 0)
        {
          appendSelectedFields(myxmldoc, xmlnode, Selection.SelectedOtherDataExportFields, "SELECTED_OTHER_FIELDS");
        }
        // These strings are the ones the load handler compares against, so both sides must change
        // together.
        string format = null;
        if (radExcel.Checked)
        {
          format = "Excel";
        }
        else if (radClipboard.Checked)
        {
          format = "Clip Board";
        }
        else if (radCSV.Checked)
        {
          format = "CSV File";
        }
        else if (radXML.Checked)
        {
          format = "XML";
        }
        string layout = null;
        if (radHorizontal.Checked)
        {
          layout = "Horizontal";
        }
        else if (radVertical.Checked)
        {
          layout = "Vertical";
        }
        xmlnodefield = myxmldoc.CreateElement("FORMAT");
        xmlnodefield.AppendChild(myxmldoc.CreateTextNode(format));
        xmlnode.AppendChild(xmlnodefield);
        xmlnodefield3 = myxmldoc.CreateElement("LAYOUT");
        xmlnodefield3.AppendChild(myxmldoc.CreateTextNode(layout));
        xmlnode.AppendChild(xmlnodefield3);
        xmlnodefield3 = myxmldoc.CreateElement("VOLUME_UNITS");
        xmlnodefield3.AppendChild(myxmldoc.CreateTextNode(cboVolumeUnits.Text));
        xmlnode.AppendChild(xmlnodefield3);
        xmlnodefield3 = myxmldoc.CreateElement("REPEAT_HEADINGS");
        xmlnodefield3.AppendChild(myxmldoc.CreateTextNode(txtRepeatHeadings.Text));
        xmlnode.AppendChild(xmlnodefield3);
        try
        {
          // A successful save closes the form, which runs FormClosing and stores the repeat count
          // and layout.
          myxmldoc.Save(SaveFormatDialog.FileName);
          MessageBox.Show("File created successfully", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          this.Close();
        }
        catch (System.Exception ex)
        {
          MessageBox.Show("Could not save the file (" + ex.Message + ")");
        }
      }
    }
  }
  /// <summary>
  /// Adds an element named elementName holding one FIELD per entry, numbered from 1 in a Field
  /// attribute, with the entry's ExportDataID as text. Every entry, blanks included, is cast to
  /// ExportField.
  /// </summary>
  private void appendSelectedFields(XmlDocument myxmldoc, XmlNode xmlnode, ArrayList selectedFields, string elementName)
  {
    XmlNode xmlnodefield = myxmldoc.CreateElement(elementName);
    xmlnode.AppendChild(xmlnodefield);
    for (int j = 0; j < selectedFields.Count; j++)//create an element for each selected field
    {
      ExportField tempField = (ExportField)selectedFields[j];
      XmlNode xmlnodefield2 = myxmldoc.CreateElement("FIELD");
      XmlNode xmlnodefield1 = myxmldoc.CreateNode(XmlNodeType.Attribute, "Field", "Field", null);
      xmlnodefield1.Value = (j + 1).ToString();
      xmlnodefield2.Attributes.SetNamedItem(xmlnodefield1);
      xmlnodefield2.AppendChild(myxmldoc.CreateTextNode(tempField.ExportDataID));
      xmlnodefield.AppendChild(xmlnodefield2);
    }
  }
  /// <summary>
  /// Fan available box double-click: adds the field through addFieldFromList.
  /// </summary>
  private void radFansAvailableDataGrid_MouseDoubleClick(object sender, MouseEventArgs e)
  {
    addFieldFromList();
  }
  /// <summary>
  /// Fan selected box double-click: returns the field.
  /// </summary>
  private void lvFieldsSelected_DoubleClick(object sender, EventArgs e)
  {
    MoveItemfromSelectedToAvailable();
  }
  /// <summary>
  /// Silencer available box double-click.
  /// </summary>
  private void radSilencerAvailableDataGrid_DoubleClick(object sender, EventArgs e)
  {
    addFieldFromList();
  }
  /// <summary>
  /// Silencer selected box double-click.
  /// </summary>
  private void lvSilencerDataSelected_DoubleClick(object sender, EventArgs e)
  {
    MoveItemfromSelectedToAvailable();
  }
  /// <summary>
  /// Stores the form's left, top, height and width as a resize or move starts; formhelpheight
  /// receives the width.
  /// </summary>
  private void Step2_WinPaint_FormResizeBegin(object sender, System.EventArgs e)
  {
    formleft = this.Left;
    formhelpleft = this.Top;
    formheight = this.Height;
    formhelpheight = this.Width;
  }
  /// <summary>
  /// Scales every child control by the ratio of the new size to the old. A form 600 wide dragged to
  /// 720, at the same height, gives factors 1.2 and 1.0, so a control at Left 10 that is 100 wide
  /// moves to 12 and becomes 120 wide. ResizeEnd also follows a plain move, where both factors are
  /// 1.
  /// </summary>
  private void Step2_WinPaint_FormResizeEnd(object sender, System.EventArgs e)
  {
    formwidthratio = (float)this.Width / (float)this.formhelpheight;
    formheightratio = (float)this.Height / (float)this.formheight;
    ControlsResize(this, formwidthratio, formheightratio);
    this.Refresh();
  }
  /// <summary>
  /// Recurses into containers first, then scales the container itself, so each control is scaled in
  /// its parent's coordinates. The int casts drop fractions.
  /// </summary>
  private void ControlsResize(System.Windows.Forms.Control ctrl, float WidthFactor, float HeightFactor)
  {
    System.Windows.Forms.Control coltemp;
    this.SuspendLayout();
    foreach (System.Windows.Forms.Control coltemp_loopVariable in ctrl.Controls)
    {
      coltemp = coltemp_loopVariable;
      if (coltemp.Controls.Count != 0)
        ControlsResize(coltemp, WidthFactor, HeightFactor);
      coltemp.Left = (int)((float)coltemp.Left * WidthFactor);
      coltemp.Top = (int)((float)coltemp.Top * HeightFactor);
      coltemp.Width = (int)((float)coltemp.Width * WidthFactor);
      coltemp.Height = (int)((float)coltemp.Height * HeightFactor);
    }
    this.ResumeLayout();
  }
  #endregion

  #region Modify Number values and Units from DataTable
  /// <summary>
  /// Writes one cell: values matching _IsNumber are written as numbers, and everything else,
  /// including any blank column, as trimmed text with DBNull as empty. "12.50" becomes the number
  /// 12.5, while "1,200" or "-5" stay text.
  /// </summary>
  private void WriteDataValue(libxl.Sheet excelsheet, int currentrow, int currentcol, libxl.Format cell_format, System.Data.DataColumn Column, System.Data.DataRow Row)
  {
    string cellstring;
    if (_IsNumber.IsMatch(Row[Column.ColumnName].ToString()) && !Column.ColumnName.Contains("Blank"))
    {
      double num;
      if (Row[Column.ColumnName] == DBNull.Value)
      {
        num = Convert.ToDouble(0);
      }
      else
      {
        // The text is trimmed before NumberUtilities.ParseDouble converts it.
        num = NumberUtilities.ParseDouble(Row[Column.ColumnName].ToString().Trim());
      }
      excelsheet.writeNum(currentrow, currentcol, num, cell_format);
    }
    else if (!_IsNumber.IsMatch(Row[Column.ColumnName].ToString()) && !Column.ColumnName.Contains("Blank"))
    {
      if (Row[Column.ColumnName] == DBNull.Value)
      {
        cellstring = String.Empty;
      }
      else
      {
        cellstring = Row[Column.ColumnName].ToString().Trim();
      }
      excelsheet.writeStr(currentrow, currentcol, cellstring, cell_format);
    }
    else if (Column.ColumnName.Contains("Blank"))
    {
      if (Row[Column.ColumnName] == DBNull.Value)
      {
        cellstring = String.Empty;
      }
      else
      {
        cellstring = Row[Column.ColumnName].ToString().Trim();
      }
      excelsheet.writeStr(currentrow, currentcol, cellstring, cell_format);
    }
  }
  /// <summary>
  /// The Other tab's buttons have their own handlers, but each calls the same tab-dispatching
  /// method as the shared ones.
  /// </summary>
  private void btnOtherFieldUp_Click(object sender, System.EventArgs e)
  {
    moveItemUp();
  }
  private void bnOtherFieldDown_Click(object sender, System.EventArgs e)
  {
    moveItemDown();
  }
  private void btnOtherFieldRemoveAll_Click(object sender, System.EventArgs e)
  {
    removeAll();
  }
  private void btnOtherFieldRemove_Click(object sender, System.EventArgs e)
  {
    MoveItemfromSelectedToAvailable();
  }
  private void btnOtherAdvFields_Click(object sender, System.EventArgs e)
  {
    addField_Click();
  }
  private void btnOtherAddAllFields_Click(object sender, System.EventArgs e)
  {
    addAllFields_Click();
  }
  #endregion

  #region Unit Conversions
  /// <summary>
  /// Maps a column name, which is an ExportDataID, to the unit used in captions and XML Unit
  /// attributes. Flow columns take the unit chosen in cboVolumeUnits and the others are fixed.
  /// Unknown names give an empty string, which callers treat as having no unit. For example,
  /// "FanSpeed" gives "RPM".
  /// </summary>
  private string getUnit(string columnheading)
  {
    string Unit;
    if (columnheading == "FAirVolume")
    {
      // Uses the same index into FlowUnits that the combo was filled from, so the caption shows
      // the unit the rows were converted to.
      Unit = UnitConverter.FlowUnits[cboVolumeUnits.SelectedIndex];
    }
    else if (columnheading == "FStaticPressure")
    {
      Unit = "Pa";
    }
    else if (columnheading == "FTotalPressure")
    {
      Unit = "Pa";
    }
    else if (columnheading == "FActualAir")
    {
      Unit = UnitConverter.FlowUnits[cboVolumeUnits.SelectedIndex];
    }
    else if (columnheading == "FActualStatic")
    {
      Unit = "Pa";
    }
    else if (columnheading == "FanSpeed")
    {
      Unit = "RPM";
    }
    else if (columnheading == "OutlVelocity")
    {
      Unit = "m/s";
    }
    else if (columnheading == "FLCurrent")
    {
      Unit = "A";
    }
    else if (columnheading == "StartCurrent")
    {
      Unit = "A";
    }
    else if (columnheading == "FDiameter")
    {
      Unit = "mm";
    }
    else if (columnheading == "HubDiameter")
    {
      Unit = "mm";
    }
    else if (columnheading == "FanWeight")
    {
      Unit = "kg";
    }
    else if (columnheading == "SPressure")
    {
      Unit = "Pa";
    }
    else if (columnheading == "SVelocity")
    {
      Unit = "m/s";
    }
    else if (columnheading == "SHeight")
    {
      Unit = "mm";
    }
    else if (columnheading == "SWidth")
    {
      Unit = "mm";
    }
    else if (columnheading == "SWeight")
    {
      Unit = "kg";
    }
    else if (columnheading == "SExtDiameter")
    {
      Unit = "mm";
    }
    else if (columnheading == "SLength")
    {
      Unit = "mm";
    }
    else if (columnheading == "SAirVolume")
    {
      Unit = UnitConverter.FlowUnits[cboVolumeUnits.SelectedIndex];
    }
    else if (columnheading == "APressureLoss")
    {
      Unit = "Pa";
    }
    else
    {
      Unit = string.Empty;
    }
    return Unit;
  }
  #endregion
  #endregion
}
