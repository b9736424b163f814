/*
 * Exports specification data for a whole quote project, a single fan selection or a single
 * silencer selection into a folder the user picks. One of three constructors fixes which mode
 * applies, and the Load handler then sets which controls are visible and builds the number
 * pattern. On Export, CreateDataTable builds string columns from the catalog's export fields.
 * FillDataTable then appends units to the captions and has each selection fill its table, and one
 * writer turns every row into its own XML, CSV, XLS or XLSX file; the PDF writer instead builds
 * data sheets straight from the project lines. Fan drawings are copied separately, and failures
 * are gathered into two lists that end up in a single message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Text.RegularExpressions;
using System.ComponentModel;

public partial class ExportSpecificationDialog : Form {
   private System.Windows.Forms.SaveFileDialog dlgSave;
   /// <summary>
   /// Its SelectedPath is the folder that every writer and the drawing copy build target paths
   /// from; btnExport_Click shows it first and stops if it is not confirmed.
   /// </summary>
   private System.Windows.Forms.FolderBrowserDialog dlgFolder;
   private System.Windows.Forms.Panel pItemDetails;
   private System.Windows.Forms.CheckBox cbIncludeSilencers;
   private System.Windows.Forms.CheckBox cbIncludeFans;
   private System.Windows.Forms.Button btnExport;
   private System.Windows.Forms.Button btnCancel;
   private System.Windows.Forms.GroupBox grpDrawingFormat;
   private System.Windows.Forms.RadioButton radRFA;
   private System.Windows.Forms.RadioButton radDWG;
   private System.Windows.Forms.RadioButton radDXF;
   private System.Windows.Forms.GroupBox grpFormat;
   private System.Windows.Forms.RadioButton radNoFile;
   private System.Windows.Forms.RadioButton radExcelXLS;
   private System.Windows.Forms.RadioButton radExcelXLSX;
   private System.Windows.Forms.RadioButton radCSV;
   private System.Windows.Forms.RadioButton radXML;
   private System.Windows.Forms.Panel pFileDrawingFormats;
   private System.Windows.Forms.RadioButton radNoDrawing;
   private System.Windows.Forms.RadioButton radPDF;
   /// <summary>
   /// Required designer variable.
   /// </summary>
   private System.ComponentModel.Container components = null;
   /// <summary>
   /// Rebuilt by CreateDataTable on every export, with one string column per fan export field
   /// except FQuantity. When fans are not included it has no columns and no rows, so the writers'
   /// fan loops do nothing.
   /// </summary>
   private System.Data.DataTable dtbFans;
   /// <summary>
   /// Silencer counterpart of dtbFans: rebuilt on each export, with no SQuantity column and no
   /// columns at all when silencers are excluded.
   /// </summary>
   private System.Data.DataTable dtbSilencers;

   /// <summary>
   /// Set only by the project constructor; the fan and silencer modes leave it null.
   /// </summary>
   public QuoteProject project;
   public AncillaryCatalog options;
   /// <summary>
   /// Set only in fan mode; fanModel is the selection's Model, which Load and CopyDrawingFiles read
   /// for drawing file names.
   /// </summary>
   public FanSelection fanSelection;
   public ProductModel fanModel;
   /// <summary>
   /// Set only in silencer mode, together with the selection's Product.
   /// </summary>
   public SilencerDataSheet silencerSelection;
   public SilencerProduct silencerModel;
   /// <summary>
   /// Holds the current row's location with '/' turned into '_', or an empty string when the
   /// location is "-". Each writer overwrites it per row and puts it first in the file name.
   /// </summary>
   public string NumberParser;
   /// <summary>
   /// Current row's designation, prepared the same way as NumberParser and placed right after it in
   /// the file name.
   /// </summary>
   public string designation;
   /// <summary>
   /// Application directory taken from the main form; source drawings are looked up under its
   /// Resources\Drawings subfolder.
   /// </summary>
   public string projectFolder;

   /// <summary>
   /// Exactly one of these three flags is true, set by whichever constructor ran.
   /// </summary>
   public bool isProjectMode;
   public bool isFanSelection;
   public bool isSilencerSelection;

   /// <summary>
   /// Created in the Load handler, so the Excel writers need the form to have been shown. It
   /// matches digits with an optional one- or two-digit fraction: "1450" and "2.35" match, "2.345"
   /// and "-5" do not.
   /// </summary>
   public Regex numberRegex;
   /// <summary>
   /// Recreated for each export; holds the source drawing names that were absent or failed to copy.
   /// </summary>
   public ArrayList missingDrawings;
   /// <summary>
   /// Recreated before each export and again at the start of every data writer except the PDF one.
   /// It holds bare file names, without the folder or the location and designation prefix.
   /// </summary>
   public ArrayList failedFiles;
   public MainForm context;

   /// <summary>
   /// Set by any successful save or copy; it decides the message wording, the icon and whether the
   /// dialog returns OK.
   /// </summary>
   public bool anyExported;
   /// <summary>
   /// Must be set before the form is shown, because the Load handler copies it to the PDF radio's
   /// visibility; the designer leaves that radio hidden.
   /// </summary>
   public bool showPdfOption = false;
   /// <summary>
   /// Project mode shows the Fans and Silencers checkboxes and keeps both format groups available.
   /// If building the controls or reading from the main form throws, the half-built form is
   /// disposed and the exception passes on to the caller.
   /// </summary>
   public ExportSpecificationDialog(QuoteProject project, MainForm context) {
      try {
         InitializeComponent();
         this.options = context.GetProjectData();
         projectFolder = context.GetAppDirectory();
         this.project = project;
         isProjectMode = true;
         isFanSelection = isSilencerSelection = false;
         pItemDetails.Visible = true;
         this.context = context;
      }
      catch (Exception) {
         Dispose();
         throw;
      }
   }

   /// <summary>
   /// Silencer mode hides the item checkboxes and the drawing group, so only a data file can be
   /// exported for it.
   /// </summary>
   public ExportSpecificationDialog(SilencerDataSheet silencerSelection, MainForm context) {
      try {
         InitializeComponent();
         this.options = context.GetProjectData();
         projectFolder = context.GetAppDirectory();
         this.silencerSelection = silencerSelection;
         this.silencerModel = silencerSelection.Product;
         isFanSelection = isProjectMode = false;
         isSilencerSelection = true;
         pItemDetails.Visible = false;
         grpDrawingFormat.Visible = false;
         this.context = context;
      }
      catch (Exception) {
         Dispose();
         throw;
      }
   }

   /// <summary>
   /// Fan mode hides the item checkboxes but keeps the drawing formats, and it caches the
   /// selection's Model in fanModel for drawing lookups.
   /// </summary>
   public ExportSpecificationDialog(FanSelection fanSelection, MainForm context) {
      try {
         InitializeComponent();
         this.options = context.GetProjectData();
         projectFolder = context.GetAppDirectory();
         this.fanSelection = fanSelection;
         this.fanModel = fanSelection.Model;
         isProjectMode = isSilencerSelection = false;
         isFanSelection = true;
         pItemDetails.Visible = false;
         this.context = context;
      }
      catch (Exception) {
         Dispose();
         throw;
      }
   }

   /// <summary>
   /// Clean up any resources being used.
   /// </summary>
   protected override void Dispose(bool disposing) {
      // Managed cleanup runs only on the disposing path. The finally block makes sure the base
      // form is disposed even if releasing components throws.
      if(disposing) {
         try {
            CleanUp();
         }
         finally {
            base.Dispose(true);
         }
      }
      else {
         base.Dispose(false);
      }
   }

   private void CleanUp() {
      if(components != null) {
         components.Dispose();
      }
   }

   #region Windows Form Designer generated code
   /// <summary>
   /// Required method for Designer support - do not modify
   /// the contents of this method with the code editor.
   /// </summary>
   private void InitializeComponent() {
      this.dlgSave = new System.Windows.Forms.SaveFileDialog();
      this.dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
      this.pItemDetails = new System.Windows.Forms.Panel();
      this.cbIncludeSilencers = new System.Windows.Forms.CheckBox();
      this.cbIncludeFans = new System.Windows.Forms.CheckBox();
      this.btnExport = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.grpDrawingFormat = new System.Windows.Forms.GroupBox();
      this.radRFA = new System.Windows.Forms.RadioButton();
      this.radNoDrawing = new System.Windows.Forms.RadioButton();
      this.radDWG = new System.Windows.Forms.RadioButton();
      this.radDXF = new System.Windows.Forms.RadioButton();
      this.grpFormat = new System.Windows.Forms.GroupBox();
      this.radPDF = new System.Windows.Forms.RadioButton();
      this.radExcelXLSX = new System.Windows.Forms.RadioButton();
      this.radNoFile = new System.Windows.Forms.RadioButton();
      this.radXML = new System.Windows.Forms.RadioButton();
      this.radCSV = new System.Windows.Forms.RadioButton();
      this.radExcelXLS = new System.Windows.Forms.RadioButton();
      this.pFileDrawingFormats = new System.Windows.Forms.Panel();
      this.pItemDetails.SuspendLayout();
      this.grpDrawingFormat.SuspendLayout();
      this.grpFormat.SuspendLayout();
      this.pFileDrawingFormats.SuspendLayout();
      this.SuspendLayout();
      // 
      // pItemDetails
      // 
      this.pItemDetails.Controls.Add(this.cbIncludeSilencers);
      this.pItemDetails.Controls.Add(this.cbIncludeFans);
      this.pItemDetails.Dock = System.Windows.Forms.DockStyle.Top;
      this.pItemDetails.Location = new System.Drawing.Point(0, 0);
      this.pItemDetails.Name = "pItemDetails";
      this.pItemDetails.Size = new System.Drawing.Size(331, 32);
      this.pItemDetails.TabIndex = 10;
      this.pItemDetails.Visible = false;
      // 
      // cbIncludeSilencers
      // 
      this.cbIncludeSilencers.AutoSize = true;
      this.cbIncludeSilencers.Checked = true;
      this.cbIncludeSilencers.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbIncludeSilencers.Location = new System.Drawing.Point(92, 12);
      this.cbIncludeSilencers.Name = "cbIncludeSilencers";
      this.cbIncludeSilencers.Size = new System.Drawing.Size(69, 17);
      this.cbIncludeSilencers.TabIndex = 1;
      this.cbIncludeSilencers.Text = "Silencers";
      this.cbIncludeSilencers.UseVisualStyleBackColor = true;
      // 
      // cbIncludeFans
      // 
      this.cbIncludeFans.AutoSize = true;
      this.cbIncludeFans.Checked = true;
      this.cbIncludeFans.CheckState = System.Windows.Forms.CheckState.Checked;
      this.cbIncludeFans.Location = new System.Drawing.Point(17, 12);
      this.cbIncludeFans.Name = "cbIncludeFans";
      this.cbIncludeFans.Size = new System.Drawing.Size(49, 17);
      this.cbIncludeFans.TabIndex = 0;
      this.cbIncludeFans.Text = "Fans";
      this.cbIncludeFans.UseVisualStyleBackColor = true;
      // 
      // btnExport
      // 
      this.btnExport.Location = new System.Drawing.Point(17, 171);
      this.btnExport.Name = "btnExport";
      this.btnExport.Size = new System.Drawing.Size(100, 25);
      this.btnExport.TabIndex = 8;
      this.btnExport.Text = "Export";
      this.btnExport.UseVisualStyleBackColor = true;
      this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Location = new System.Drawing.Point(135, 171);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(100, 25);
      this.btnCancel.TabIndex = 9;
      this.btnCancel.Text = "Cancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // grpDrawingFormat
      // 
      this.grpDrawingFormat.Controls.Add(this.radRFA);
      this.grpDrawingFormat.Controls.Add(this.radNoDrawing);
      this.grpDrawingFormat.Controls.Add(this.radDWG);
      this.grpDrawingFormat.Controls.Add(this.radDXF);
      this.grpDrawingFormat.Location = new System.Drawing.Point(213, 6);
      this.grpDrawingFormat.Name = "grpDrawingFormat";
      this.grpDrawingFormat.Size = new System.Drawing.Size(106, 143);
      this.grpDrawingFormat.TabIndex = 7;
      this.grpDrawingFormat.TabStop = false;
      this.grpDrawingFormat.Text = "Drawing Format?";
      // 
      // radRFA
      // 
      this.radRFA.AutoSize = true;
      this.radRFA.Location = new System.Drawing.Point(6, 107);
      this.radRFA.Name = "radRFA";
      this.radRFA.Size = new System.Drawing.Size(46, 17);
      this.radRFA.TabIndex = 5;
      this.radRFA.Text = "RFA";
      this.radRFA.UseVisualStyleBackColor = true;
      // 
      // radNoDrawing
      // 
      this.radNoDrawing.AutoSize = true;
      this.radNoDrawing.Checked = true;
      this.radNoDrawing.Location = new System.Drawing.Point(6, 19);
      this.radNoDrawing.Name = "radNoDrawing";
      this.radNoDrawing.Size = new System.Drawing.Size(39, 17);
      this.radNoDrawing.TabIndex = 4;
      this.radNoDrawing.TabStop = true;
      this.radNoDrawing.Text = "No";
      this.radNoDrawing.UseVisualStyleBackColor = true;
      // 
      // radDWG
      // 
      this.radDWG.AutoSize = true;
      this.radDWG.Location = new System.Drawing.Point(6, 47);
      this.radDWG.Name = "radDWG";
      this.radDWG.Size = new System.Drawing.Size(52, 17);
      this.radDWG.TabIndex = 1;
      this.radDWG.Text = "DWG";
      this.radDWG.UseVisualStyleBackColor = true;
      // 
      // radDXF
      // 
      this.radDXF.AutoSize = true;
      this.radDXF.Location = new System.Drawing.Point(6, 76);
      this.radDXF.Name = "radDXF";
      this.radDXF.Size = new System.Drawing.Size(46, 17);
      this.radDXF.TabIndex = 0;
      this.radDXF.Text = "DXF";
      this.radDXF.UseVisualStyleBackColor = true;
      // 
      // grpFormat
      // 
      this.grpFormat.Controls.Add(this.radPDF);
      this.grpFormat.Controls.Add(this.radExcelXLSX);
      this.grpFormat.Controls.Add(this.radNoFile);
      this.grpFormat.Controls.Add(this.radXML);
      this.grpFormat.Controls.Add(this.radCSV);
      this.grpFormat.Controls.Add(this.radExcelXLS);
      this.grpFormat.Location = new System.Drawing.Point(17, 3);
      this.grpFormat.Name = "grpFormat";
      this.grpFormat.Size = new System.Drawing.Size(176, 162);
      this.grpFormat.TabIndex = 6;
      this.grpFormat.TabStop = false;
      this.grpFormat.Text = "File Format?";
      // 
      // radPDF
      // 
      this.radPDF.AutoSize = true;
      this.radPDF.Location = new System.Drawing.Point(6, 139);
      this.radPDF.Name = "radPDF";
      this.radPDF.Size = new System.Drawing.Size(46, 17);
      this.radPDF.TabIndex = 5;
      this.radPDF.Text = "PDF";
      this.radPDF.UseVisualStyleBackColor = true;
      this.radPDF.Visible = false;
      // 
      // radExcelXLSX
      // 
      this.radExcelXLSX.AutoSize = true;
      this.radExcelXLSX.Location = new System.Drawing.Point(6, 66);
      this.radExcelXLSX.Name = "radExcelXLSX";
      this.radExcelXLSX.Size = new System.Drawing.Size(123, 17);
      this.radExcelXLSX.TabIndex = 4;
      this.radExcelXLSX.Text = "Excel (2007 or Later)";
      this.radExcelXLSX.UseVisualStyleBackColor = true;
      // 
      // radNoFile
      // 
      this.radNoFile.AutoSize = true;
      this.radNoFile.Checked = true;
      this.radNoFile.Location = new System.Drawing.Point(6, 21);
      this.radNoFile.Name = "radNoFile";
      this.radNoFile.Size = new System.Drawing.Size(39, 17);
      this.radNoFile.TabIndex = 3;
      this.radNoFile.TabStop = true;
      this.radNoFile.Text = "No";
      this.radNoFile.UseVisualStyleBackColor = true;
      // 
      // radXML
      // 
      this.radXML.AutoSize = true;
      this.radXML.Location = new System.Drawing.Point(6, 111);
      this.radXML.Name = "radXML";
      this.radXML.Size = new System.Drawing.Size(47, 17);
      this.radXML.TabIndex = 2;
      this.radXML.Text = "XML";
      this.radXML.UseVisualStyleBackColor = true;
      // 
      // radCSV
      // 
      this.radCSV.AutoSize = true;
      this.radCSV.Location = new System.Drawing.Point(6, 89);
      this.radCSV.Name = "radCSV";
      this.radCSV.Size = new System.Drawing.Size(112, 17);
      this.radCSV.TabIndex = 1;
      this.radCSV.Text = "Comma Separated";
      this.radCSV.UseVisualStyleBackColor = true;
      // 
      // radExcelXLS
      // 
      this.radExcelXLS.AutoSize = true;
      this.radExcelXLS.Location = new System.Drawing.Point(6, 44);
      this.radExcelXLS.Name = "radExcelXLS";
      this.radExcelXLS.Size = new System.Drawing.Size(99, 17);
      this.radExcelXLS.TabIndex = 0;
      this.radExcelXLS.Text = "Excel (97-2003)";
      this.radExcelXLS.UseVisualStyleBackColor = true;
      // 
      // pFileDrawingFormats
      // 
      this.pFileDrawingFormats.Controls.Add(this.grpFormat);
      this.pFileDrawingFormats.Controls.Add(this.grpDrawingFormat);
      this.pFileDrawingFormats.Controls.Add(this.btnCancel);
      this.pFileDrawingFormats.Controls.Add(this.btnExport);
      this.pFileDrawingFormats.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pFileDrawingFormats.Location = new System.Drawing.Point(0, 32);
      this.pFileDrawingFormats.Name = "pFileDrawingFormats";
      this.pFileDrawingFormats.Size = new System.Drawing.Size(331, 206);
      this.pFileDrawingFormats.TabIndex = 11;
      // 
      // ExportSpecificationDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(331, 238);
      this.Controls.Add(this.pFileDrawingFormats);
      this.Controls.Add(this.pItemDetails);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ExportSpecificationDialog";
      this.ShowIcon = false;
      this.Text = "Export Specification Data";
      this.Load += new System.EventHandler(this.dlgExportSpecification_Load);
      this.pItemDetails.ResumeLayout(false);
      this.pItemDetails.PerformLayout();
      this.grpDrawingFormat.ResumeLayout(false);
      this.grpDrawingFormat.PerformLayout();
      this.grpFormat.ResumeLayout(false);
      this.grpFormat.PerformLayout();
      this.pFileDrawingFormats.ResumeLayout(false);
      this.ResumeLayout(false);

   }
   #endregion

   #region Control EventHandlers
   /// <summary>
   /// Asks for the folder, writes the chosen file format (one file per line, or for the one
   /// item) and copies the fans' drawings in the chosen drawing format. The files that could not
   /// be written and the drawings that are not there are listed; the dialog hides once anything
   /// was exported.
   /// </summary>
   private void btnExport_Click(object sender, System.EventArgs e) {
      // If the folder pick is cancelled, nothing is reset or written and the dialog stays open for
      // another try.
      if(dlgFolder.ShowDialog(this) != DialogResult.OK)
         return;
      // Results of any earlier attempt are cleared so the message reports only this run.
      anyExported = false;
      failedFiles = new ArrayList();
      missingDrawings = new ArrayList();
      // The tables are built only when a data format is chosen; the drawing copy below does not
      // use them.
      if(!radNoFile.Checked) {
         // Order matters: FillDataTable needs the columns that CreateDataTable made, and it
         // suffixes their captions, which the writers then use as headings and element names.
         CreateDataTable();
         FillDataTable();
         // Only one writer runs because the radios in grpFormat are exclusive. The PDF writer
         // ignores the tables and reads the project lines directly.
         if(radXML.Checked)
            CreateXMLFiles();
         else if(radCSV.Checked)
            CreateExcelCSVFiles();
         else if(radExcelXLS.Checked)
            CreateExcelFileAsXLS();
         else if(radExcelXLSX.Checked)
            CreateExcelFileAsXLSX();
         else if(radPDF.Checked)
            CreateHissFiles();
      }
      // Runs whatever file format was chosen, so picking No for files but a drawing format still
      // copies drawings.
      if(!radNoDrawing.Checked)
         CopyDrawingFiles();

      // Example: one .xls saved and one drawing missing gives the success sentence followed by the
      // list of unavailable drawings, shown with the information icon.
      string message = anyExported ? "The specification data was exported to " + dlgFolder.SelectedPath + "." : "Nothing was exported.";
      if(failedFiles.Count > 0)
         message += "\n\nThese files could not be written:\n" + string.Join("\n", (string[])failedFiles.ToArray(typeof(string)));
      if(missingDrawings.Count > 0)
         message += "\n\nThese drawings are not available:\n" + string.Join("\n", (string[])missingDrawings.ToArray(typeof(string)));
      MessageBox.Show(message, "Product Selection Program", MessageBoxButtons.OK, anyExported ? MessageBoxIcon.Asterisk : MessageBoxIcon.Exclamation);
      // Setting DialogResult closes a modally shown form. When nothing was exported the dialog
      // stays open so the user can change the options.
      if(anyExported)
         DialogResult = DialogResult.OK;
   }

   /// <summary>
   /// The result ends the dialog: the form is hidden rather than disposed, so it and its state
   /// stay alive. The caller owns disposal.
   /// </summary>
   private void btnCancel_Click(object sender, System.EventArgs e) {
      DialogResult = DialogResult.Cancel;
   }
   #endregion

   /// <summary>
   /// Both tables are recreated on every export, so caption suffixes from an earlier run are not
   /// carried over. A table whose items are excluded still exists but gets no columns.
   /// </summary>
   private void CreateDataTable() {
      DataColumn objColumn;

      dtbFans = new DataTable("FanSpecificationData");
      dtbSilencers = new DataTable("SilencerSpecificationData");

      // Generate FanSpecificationData and ExportData columns
      if(isProjectMode && project.Fans.Parts.Count > 0 && cbIncludeFans.Checked || isFanSelection) {
         // Reached in project mode only when there is at least one fan line and Fans is checked
         // (&& binds tighter than ||), and always in fan mode.
         foreach(ExportField currFanSpecData in AncillaryCatalog.FanExportFields) {
					// The quantity field gets no column, so it never appears in any exported file.
					if (!currFanSpecData.ExportDataID.Equals("FQuantity")) {
						objColumn = new DataColumn();
						// Every column is a string; the Excel writers decide per value whether to
						// write it as a number.
						objColumn.DataType = System.Type.GetType("System.String");
						objColumn.ColumnName = currFanSpecData.ExportDataID;
						// In XML mode the caption is the field's XML tag, because CreateXMLFiles
						// builds element names from captions; every other format shows the
						// readable description.
						if (!radXML.Checked)
							objColumn.Caption = currFanSpecData.DataDescription;
						else if (radXML.Checked)
							objColumn.Caption = currFanSpecData.DataXMLTag;
						dtbFans.Columns.Add(objColumn);
					}
         }
      }

      // Generate SilencerSpecificationData and ExportData columns
      if(isProjectMode && project.Silencers.Parts.Count > 0 && cbIncludeSilencers.Checked || isSilencerSelection) {
         // Same rule for silencers: project mode needs silencer lines and the Silencers box
         // checked, and silencer mode always gets the columns.
         foreach(ExportField currSilencerSpecData in AncillaryCatalog.SilencerExportFields) {
					// SQuantity is left out the same way as FQuantity.
					if (!currSilencerSpecData.ExportDataID.Equals("SQuantity")) {
						objColumn = new DataColumn();
						objColumn.DataType = System.Type.GetType("System.String");
						objColumn.ColumnName = currSilencerSpecData.ExportDataID;
						if (!radXML.Checked)
							objColumn.Caption = currSilencerSpecData.DataDescription;
						else if (radXML.Checked)
							objColumn.Caption = currSilencerSpecData.DataXMLTag;
						dtbSilencers.Columns.Add(objColumn);
					}
         }
      }
   }

   /// <summary>
   /// Captions get their unit suffixes first, then each selection is handed the table to write its
   /// data into.
   /// </summary>
   private void FillDataTable() {
      string strData = null;
      // Outside XML mode, every caption whose field has a unit gains it in brackets, so a
      // FStaticPressure column captioned "Static Pressure" becomes "Static Pressure (Pa)". XML
      // keeps bare tags and carries units as attributes instead.
      foreach(DataColumn objColumn in dtbFans.Columns) {
         if(!radXML.Checked) {
            if(!string.IsNullOrEmpty(MeasureUnit(objColumn.ColumnName))) {
               objColumn.Caption += " (" + MeasureUnit(objColumn.ColumnName) + ")";
            }
         }
      }
      foreach(DataColumn objColumn in dtbSilencers.Columns) {
         if(!radXML.Checked) {
            if(!string.IsNullOrEmpty(MeasureUnit(objColumn.ColumnName))) {
               objColumn.Caption += " (" + MeasureUnit(objColumn.ColumnName) + ")";
            }
         }
      }

      // The brand name from the main form is passed to every FillDataRow call.
      strData = context.GetBrandName();

      // None of these row variables is assigned here, so each FillDataRow call receives null for
      // its row argument.
      DataRow objRow = null;
      DataRow objNewRow = null;
      DataRow objRowFan = null;
      // The include checks match those in CreateDataTable, so rows are only requested for tables
      // that got columns. Each project line passes its own quantity.
      if(isProjectMode) {
         if(project.Fans.Parts.Count > 0 && cbIncludeFans.Checked) {
            for(int i = 0;i < project.Fans.Parts.Count;i++) {
               // Parts holds untyped entries, and the cast throws InvalidCastException for any
               // entry that is not a FanSelectionLine.
               FanSelectionLine f = (FanSelectionLine)project.Fans.Parts[i];
					f.Selection.FillDataRow(dtbFans, f.Quantity, 0, objRow, strData);
            }
         }

         if(project.Silencers.Parts.Count > 0 && cbIncludeSilencers.Checked) {
            for(int intSilNum = 0;intSilNum < project.Silencers.Parts.Count;intSilNum++) {
               QuoteItem sil = (QuoteItem)project.Silencers.Parts[intSilNum];
               sil.Selection.FillDataRow(dtbSilencers, sil.Quantity, 0, objRowFan, strData);
            }
         }
      }
      else if(isFanSelection) {
         // A single selection is filled with quantity 0.
         fanSelection.FillDataRow(dtbFans, 0, 0, objNewRow, strData);
      }
      else if(isSilencerSelection) {
         silencerSelection.FillDataRow(dtbSilencers, 0, 0, objRow, strData);
      }

   }

   /// <summary>
   /// Writes one XML file per fan row and per silencer row. Each document holds a UTF-8
   /// declaration, a root element, a model element containing the catalogue value, and then one
   /// child element per column in column order.
   /// </summary>
   private void CreateXMLFiles() {
      XmlDocument objXmlDoc = null;
      XmlNode objXmlMain, objXmlTitle;
      XmlNode objXmlNode;
      DataColumn objCol;
      XmlNode objNewCol;
      IEnumerator enmCols;
      String strData;
      XmlNode objXmlAtt;
      objXmlNode = null;
      enmCols =  null;
      objNewCol = null;
      strData =  null;
      objXmlAtt = null;
      objXmlTitle = null;
      objXmlMain = null;
      objCol =  null;
      failedFiles = new ArrayList();
      for(int intFanCount = 0;intFanCount < dtbFans.Rows.Count;intFanCount++) {
         #region Initialise Strings and Techs
         // A location of "-" counts as absent. Otherwise '/' becomes '_' so that it cannot act as
         // a folder separator in the file name.
         if(dtbFans.Rows[intFanCount]["FLocation"].ToString() != "-") {
            NumberParser = dtbFans.Rows[intFanCount]["FLocation"].ToString().Replace('/', '_');
         } else {
            NumberParser = string.Empty;
         }

         if(dtbFans.Rows[intFanCount]["FDesignation"].ToString() != "-") {
            designation = dtbFans.Rows[intFanCount]["FDesignation"].ToString().Replace('/', '_');
         } else {
            designation = string.Empty;
         }
         #endregion

         // A fresh document for every row, so each file describes one item only.
         objXmlDoc = new XmlDocument();
         objXmlNode = objXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
         objXmlDoc.AppendChild(objXmlNode);
         objXmlMain = objXmlDoc.CreateElement("FAN_SPECIFICATION_DATA");
         objXmlDoc.AppendChild(objXmlMain);

         // The model element repeats the FCatalogue value, which also appears among the column
         // elements below.
         objXmlTitle = objXmlDoc.CreateElement("FAN_MODEL");
         objXmlTitle.AppendChild(objXmlDoc.CreateTextNode(dtbFans.Rows[intFanCount]["FCatalogue"].ToString()));
         objXmlMain.AppendChild(objXmlTitle);

         enmCols = dtbFans.Columns.GetEnumerator();
         while(enmCols.MoveNext()) {
            objCol = (DataColumn)enmCols.Current;
            // Element names come from the caption passed through the main form's StripPunctuation;
            // in XML mode that caption is the field's XML tag.
            objNewCol = objXmlDoc.CreateElement(context.StripPunctuation(objCol.Caption));
            // A column with a known unit gets a Unit attribute; for example, FAirVolume gets
            // Unit="m³/s".
            if(!string.IsNullOrEmpty(MeasureUnit(objCol.ColumnName))) {
               objXmlAtt = objXmlDoc.CreateNode(XmlNodeType.Attribute, "Unit", "Unit", null);
               objXmlAtt.Value = MeasureUnit(objCol.ColumnName);
               objNewCol.Attributes.SetNamedItem(objXmlAtt);
            }
            // The text is the cell's ToString, so a DBNull cell gives an empty element.
            objNewCol.AppendChild(objXmlDoc.CreateTextNode(dtbFans.Rows[intFanCount][objCol.ColumnName].ToString()));
            objXmlMain.AppendChild(objNewCol);
         }

         try {

            #region Set Document Details
            // Path example: location "B1", designation "AHU/2" and catalogue "K/400" give
            // B1AHU_2K_400 Specification.xml in the chosen folder, with no separator between the
            // three parts.
            strData = dlgFolder.SelectedPath + "\\" + NumberParser + designation + dtbFans.Rows[intFanCount]["FCatalogue"].ToString().Replace('/', '_') + " Specification.xml";
            // XmlDocument.Save overwrites a file that already has that name.
            objXmlDoc.Save(strData);
            anyExported = true;
            #endregion
         } catch(Exception) {
            // The reported name is built from the catalogue alone, without the folder, location or
            // designation.
            failedFiles.Add(dtbFans.Rows[intFanCount]["FCatalogue"].ToString().Replace('/', '_') + " Specification.xml");
         }
      }

      // Mirrors the fan loop, using the S-prefixed columns and the silencer element names.
      for(int intSilCount = 0;intSilCount < dtbSilencers.Rows.Count;intSilCount++) {
         #region Initialise Strings and Techs
         if(dtbSilencers.Rows[intSilCount]["SLocation"].ToString() != "-") {
            NumberParser = dtbSilencers.Rows[intSilCount]["SLocation"].ToString().Replace('/', '_');
         } else {
            NumberParser = string.Empty;
         }

         if(dtbSilencers.Rows[intSilCount]["SDesignation"].ToString() != "-") {
            designation = dtbSilencers.Rows[intSilCount]["SDesignation"].ToString().Replace('/', '_');
         } else {
            designation = string.Empty;
         }
         #endregion

         objXmlDoc = new XmlDocument();
         objXmlNode = objXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
         objXmlDoc.AppendChild(objXmlNode);
         objXmlMain = objXmlDoc.CreateElement("SILENCER_SPECIFICATION_DATA");
         objXmlDoc.AppendChild(objXmlMain);

         objXmlTitle = objXmlDoc.CreateElement("SILENCER_MODEL");
         objXmlTitle.AppendChild(objXmlDoc.CreateTextNode(dtbSilencers.Rows[intSilCount]["SCatalogue"].ToString()));
         objXmlMain.AppendChild(objXmlTitle);

         enmCols = dtbSilencers.Columns.GetEnumerator();
         while(enmCols.MoveNext()) {
            objCol = (DataColumn)enmCols.Current;
            objNewCol = objXmlDoc.CreateElement(context.StripPunctuation(objCol.Caption));
            if(!string.IsNullOrEmpty(MeasureUnit(objCol.ColumnName))) {
               objXmlAtt = objXmlDoc.CreateNode(XmlNodeType.Attribute, "Unit", "Unit", null);
               objXmlAtt.Value = MeasureUnit(objCol.ColumnName);
               objNewCol.Attributes.SetNamedItem(objXmlAtt);
            }
            objNewCol.AppendChild(objXmlDoc.CreateTextNode(dtbSilencers.Rows[intSilCount][objCol.ColumnName].ToString()));
            objXmlMain.AppendChild(objNewCol);
         }

         try {

            #region Set Document Details
            strData = dlgFolder.SelectedPath + "\\" + NumberParser + designation + dtbSilencers.Rows[intSilCount]["SCatalogue"].ToString().Replace('/', '_') + " Specification.xml";
            objXmlDoc.Save(strData);
            anyExported = true;
            #endregion
         } catch(Exception) {
            failedFiles.Add(dtbSilencers.Rows[intSilCount]["SCatalogue"].ToString().Replace('/', '_') + " Specification.xml");
         }
      }
   }

   /// <summary>
   /// Writes one legacy .xls workbook per row through libxl's BinBook, each with a single sheet.
   /// Row 0 holds a title, row 1 stays empty, and each column then gets its own row, with the
   /// caption in column A and the value in column B.
   /// </summary>
   private void CreateExcelFileAsXLS() {
		libxl.Book book = null;
		int intRow, intCol;
		libxl.Sheet sheet;
      libxl.Format objVelbebexHQFormat, objHQTitleRowFormat, objHQHeaderFormat;
		libxl.Font objVelbebexHQFont, objHQTitleRowFont, objHQHeaderFont;
      objVelbebexHQFormat = objHQTitleRowFormat = objHQHeaderFormat = null;
      objVelbebexHQFont = objHQTitleRowFont = objHQHeaderFont =  null;

		DataColumn objNewCol;
      IEnumerator enmColumn;
      string strValue;
		intRow = intCol = 0;

		failedFiles = new ArrayList();
      // Each fan row becomes a separate workbook named like the XML files but ending in .xls.
      for(int i = 0;i < dtbFans.Rows.Count;i++) {
			if(dtbFans.Rows[i]["FLocation"].ToString() != "-") {
				NumberParser = dtbFans.Rows[i]["FLocation"].ToString().Replace('/', '_');
         } else {
				NumberParser = string.Empty;
         }

			if(dtbFans.Rows[i]["FDesignation"].ToString() != "-") {
				designation = dtbFans.Rows[i]["FDesignation"].ToString().Replace('/', '_');
         } else {
				designation = string.Empty;
         }

			// The row and column counters restart for each workbook.
			intRow = intCol = 0;

			// Forcing a collection and pumping the message loop before each new book keeps the
			// window responsive during long exports.
			System.GC.Collect();
			Application.DoEvents();
			try {
				book = null;
				Application.DoEvents();
				// A fresh book is made for every file; formats and fonts belong to a book, so they
				// are rebuilt below each time.
				book = new libxl.BinBook();
			} catch(Exception) {
			}
			book.setKey("Example Licensee", "YOUR-LIBXL-LICENSE-KEY");

			// Body format for values: 8 pt Arial, left aligned, with a thin black border.
			objVelbebexHQFormat = book.addFormat();
			objVelbebexHQFont = book.addFont();
			objVelbebexHQFont.name = "Arial";
			objVelbebexHQFont.size = 8;
			objVelbebexHQFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objVelbebexHQFormat.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
			objVelbebexHQFormat.setBorderColor(libxl.Color.COLOR_BLACK);
			objVelbebexHQFormat.font = objVelbebexHQFont;

			// Header format for captions: 9 pt bold Arial with the same border.
			objHQHeaderFormat = book.addFormat();
			objHQHeaderFont = book.addFont();
			objHQHeaderFont.name = "Arial";
			objHQHeaderFont.size = 9;
			objHQHeaderFont.bold = true;
			objHQHeaderFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objHQHeaderFormat.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
			objHQHeaderFormat.setBorderColor(libxl.Color.COLOR_BLACK);
			objHQHeaderFormat.font = objHQHeaderFont;

			// Title format: 12 pt bold Arial with no border.
			objHQTitleRowFormat = book.addFormat();
			objHQTitleRowFont = book.addFont();
			objHQTitleRowFont.name = "Arial";
			objHQTitleRowFont.size = 12;
			objHQTitleRowFont.bold = true;
			objHQTitleRowFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objHQTitleRowFormat.font = objHQTitleRowFont;

			intCol = 0;

			sheet = book.addSheet("SpecificationData");
			// The title uses the catalogue value as it stands; only file names get '/' replaced.
			sheet.writeStr(intRow, intCol, "Technical Data for Fan Model -  " + dtbFans.Rows[i]["FCatalogue"].ToString(), objHQTitleRowFormat);
			intRow += 1;
			enmColumn = dtbFans.Columns.GetEnumerator();
			while(enmColumn.MoveNext()) {
				objNewCol = (DataColumn)enmColumn.Current;
				// The counter is incremented before writing, so the first caption lands in row 2.
				// With 30 columns the last caption lands in row 31.
				intRow += 1;
				intCol = 0;
				sheet.writeStr(intRow, intCol, objNewCol.Caption, objHQHeaderFormat);
				intCol += 1;
				// Only values matching numberRegex become numeric cells. Anything else, such as
				// "2.345" or "IP55", is written as trimmed text.
				if(!numberRegex.IsMatch(dtbFans.Rows[i][objNewCol.ColumnName].ToString())) {
					if(dtbFans.Rows[i][objNewCol.ColumnName] == DBNull.Value) {
						strValue = string.Empty;
               } else {
						strValue = dtbFans.Rows[i][objNewCol.ColumnName].ToString().Trim();
               }
					sheet.writeStr(intRow, intCol, strValue, objVelbebexHQFormat);
            } else {
						double dblValue;
						if(dtbFans.Rows[i][objNewCol.ColumnName] == DBNull.Value) {
							dblValue = 0;
                  } else {
							// Matching text is parsed with NumberUtilities.ParseDouble after
							// trimming.
							dblValue = NumberUtilities.ParseDouble(dtbFans.Rows[i][objNewCol.ColumnName].ToString().Trim());
                  }
						sheet.writeNum(intRow, intCol, dblValue, objVelbebexHQFormat);
               }
         }

			// Sets columns A and B to width 24 so that captions and values stay readable.
			sheet.setCol(0, 1, 24);

			string strFilePath = null;
			try {
				strFilePath = dlgFolder.SelectedPath + "\\" + NumberParser + designation + dtbFans.Rows[i]["FCatalogue"].ToString().Replace('/', '_') + " Specification.xls";
				// If the save throws, the bare .xls name goes to failedFiles and the loop moves on
				// to the next row.
				book.save(strFilePath);
				anyExported = true;
         } catch(Exception) {
				failedFiles.Add(dtbFans.Rows[i]["FCatalogue"].ToString().Replace('/', '_') + " Specification.xls");
         }
      }

      // The silencer loop repeats the fan workbook layout with the silencer title and S-prefixed
      // columns, but without the forced collection.
      for(int i = 0;i < dtbSilencers.Rows.Count;i++) {
			if(dtbSilencers.Rows[i]["SLocation"].ToString() != "-") {
				NumberParser = dtbSilencers.Rows[i]["SLocation"].ToString().Replace('/', '_');
         } else {
				NumberParser = string.Empty;
         }

			if(dtbSilencers.Rows[i]["SDesignation"].ToString() != "-") {
				designation = dtbSilencers.Rows[i]["SDesignation"].ToString().Replace('/', '_');
         } else {
				designation = string.Empty;
         }
			intRow = intCol = 0;

			try {
				book = null;
				Application.DoEvents();
				book = new libxl.BinBook();
			} catch(Exception) {
			}
			book.setKey("Example Licensee", "YOUR-LIBXL-LICENSE-KEY");

			objVelbebexHQFormat = book.addFormat();
			objVelbebexHQFont = book.addFont();
			objVelbebexHQFont.name = "Arial";
			objVelbebexHQFont.size = 8;
			objVelbebexHQFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objVelbebexHQFormat.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
			objVelbebexHQFormat.setBorderColor(libxl.Color.COLOR_BLACK);
			objVelbebexHQFormat.font = objVelbebexHQFont;

			objHQHeaderFormat = book.addFormat();
			objHQHeaderFont = book.addFont();
			objHQHeaderFont.name = "Arial";
			objHQHeaderFont.size = 9;
			objHQHeaderFont.bold = true;
			objHQHeaderFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objHQHeaderFormat.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
			objHQHeaderFormat.setBorderColor(libxl.Color.COLOR_BLACK);
			objHQHeaderFormat.font = objHQHeaderFont;

			objHQTitleRowFormat = book.addFormat();
			objHQTitleRowFont = book.addFont();
			objHQTitleRowFont.name = "Arial";
			objHQTitleRowFont.size = 12;
			objHQTitleRowFont.bold = true;
			objHQTitleRowFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objHQTitleRowFormat.font = objHQTitleRowFont;

			intCol = 0;

			sheet = book.addSheet("SpecificationData");
			sheet.writeStr(intRow, intCol, "Technical Data for Silencer Model -  " + dtbSilencers.Rows[i]["SCatalogue"].ToString(), objHQTitleRowFormat);
			intRow += 1;
			enmColumn = dtbSilencers.Columns.GetEnumerator();
			while(enmColumn.MoveNext()) {
				objNewCol = (DataColumn)enmColumn.Current;
				intRow += 1;
				intCol = 0;
				sheet.writeStr(intRow, intCol, objNewCol.Caption, objHQHeaderFormat);
				intCol += 1;
				if(!numberRegex.IsMatch(dtbSilencers.Rows[i][objNewCol.ColumnName].ToString())) {
					if(dtbSilencers.Rows[i][objNewCol.ColumnName] == DBNull.Value) {
						strValue = string.Empty;
               } else {
						strValue = dtbSilencers.Rows[i][objNewCol.ColumnName].ToString().Trim();
               }
					sheet.writeStr(intRow, intCol, strValue, objVelbebexHQFormat);
            } else {
						double dblValue;
						if(dtbSilencers.Rows[i][objNewCol.ColumnName] == DBNull.Value) {
							dblValue = 0;
                  } else {
							dblValue = NumberUtilities.ParseDouble(dtbSilencers.Rows[i][objNewCol.ColumnName].ToString().Trim());
                  }
						sheet.writeNum(intRow, intCol, dblValue, objVelbebexHQFormat);
               }
         }

			sheet.setCol(0, 1, 24);

			string strFilePath = null;
			try {
				strFilePath = dlgFolder.SelectedPath + "\\" + NumberParser + designation + dtbSilencers.Rows[i]["SCatalogue"].ToString().Replace('/', '_') + " Specification.xls";
				book.save(strFilePath);
				anyExported = true;
         } catch(Exception) {
				failedFiles.Add(dtbSilencers.Rows[i]["SCatalogue"].ToString().Replace('/', '_') + " Specification.xls");
         }
      }
   }

   /// <summary>
   /// Same layout, formats and file naming as the .xls writer, but it uses libxl's XmlBook for the
   /// 2007-and-later format and the .xlsx extension, with no forced collection.
   /// </summary>
   private void CreateExcelFileAsXLSX() {
      libxl.XmlBook book = null;
		int intRow, intCol;
		libxl.Sheet sheet;
      libxl.Format objVelbebexHQFormat, objHQTitleRowFormat, objHQHeaderFormat;
		libxl.Font objVelbebexHQFont, objHQTitleRowFont, objHQHeaderFont;
      objVelbebexHQFormat = objHQTitleRowFormat = objHQHeaderFormat = null;
      objVelbebexHQFont = objHQTitleRowFont = objHQHeaderFont =  null;

		DataColumn objNewCol;
      IEnumerator enmColumn;
      string strValue;
		intRow = intCol = 0;

		failedFiles = new ArrayList();
		// One .xlsx file is written per fan row, and failures are recorded by their bare name.
		for(int i = 0;i < dtbFans.Rows.Count;i++) {
			if(dtbFans.Rows[i]["FLocation"].ToString() != "-") {
				NumberParser = dtbFans.Rows[i]["FLocation"].ToString().Replace('/', '_');
         } else {
				NumberParser = string.Empty;
         }

			if(dtbFans.Rows[i]["FDesignation"].ToString() != "-") {
				designation = dtbFans.Rows[i]["FDesignation"].ToString().Replace('/', '_');
         } else {
				designation = string.Empty;
         }
			intRow = intCol = 0;

			try {
				book = null;
				Application.DoEvents();
				book = new libxl.XmlBook();
			} catch(Exception) {
			}
			book.setKey("Example Licensee", "YOUR-LIBXL-LICENSE-KEY");

			objVelbebexHQFormat = book.addFormat();
			objVelbebexHQFont = book.addFont();
			objVelbebexHQFont.name = "Arial";
			objVelbebexHQFont.size = 8;
			objVelbebexHQFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objVelbebexHQFormat.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
			objVelbebexHQFormat.setBorderColor(libxl.Color.COLOR_BLACK);
			objVelbebexHQFormat.font = objVelbebexHQFont;

			objHQHeaderFormat = book.addFormat();
			objHQHeaderFont = book.addFont();
			objHQHeaderFont.name = "Arial";
			objHQHeaderFont.size = 9;
			objHQHeaderFont.bold = true;
			objHQHeaderFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objHQHeaderFormat.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
			objHQHeaderFormat.setBorderColor(libxl.Color.COLOR_BLACK);
			objHQHeaderFormat.font = objHQHeaderFont;

			objHQTitleRowFormat = book.addFormat();
			objHQTitleRowFont = book.addFont();
			objHQTitleRowFont.name = "Arial";
			objHQTitleRowFont.size = 12;
			objHQTitleRowFont.bold = true;
			objHQTitleRowFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objHQTitleRowFormat.font = objHQTitleRowFont;

			intCol = 0;

			sheet = book.addSheet("SpecificationData");
			sheet.writeStr(intRow, intCol, "Technical Data for Fan Model -  " + dtbFans.Rows[i]["FCatalogue"].ToString(), objHQTitleRowFormat);
			intRow += 1;
			enmColumn = dtbFans.Columns.GetEnumerator();
			while(enmColumn.MoveNext()) {
				objNewCol = (DataColumn)enmColumn.Current;
				intRow += 1;
				intCol = 0;
				sheet.writeStr(intRow, intCol, objNewCol.Caption, objHQHeaderFormat);
				intCol += 1;
				// Numeric detection works as in the .xls writer: only regex matches are written
				// with writeNum.
				if(!numberRegex.IsMatch(dtbFans.Rows[i][objNewCol.ColumnName].ToString())) {
					if(dtbFans.Rows[i][objNewCol.ColumnName] == DBNull.Value)
						strValue = string.Empty;
					else
						strValue = dtbFans.Rows[i][objNewCol.ColumnName].ToString().Trim();
					sheet.writeStr(intRow, intCol, strValue, objVelbebexHQFormat);
               } else {
						double dblValue;
						if(dtbFans.Rows[i][objNewCol.ColumnName] == DBNull.Value)
							dblValue = 0;
						else
							dblValue = NumberUtilities.ParseDouble(dtbFans.Rows[i][objNewCol.ColumnName].ToString().Trim());
						sheet.writeNum(intRow, intCol, dblValue, objVelbebexHQFormat);
               }
         }

			sheet.setCol(0, 1, 24);

			string strFilePath = null;
			try {
				// The name pattern is the location, designation and catalogue joined directly,
				// followed by " Specification.xlsx".
				strFilePath = dlgFolder.SelectedPath + "\\" + NumberParser + designation + dtbFans.Rows[i]["FCatalogue"].ToString().Replace('/', '_') + " Specification.xlsx";
				book.save(strFilePath);
				anyExported = true;
         } catch(Exception) {
				failedFiles.Add(dtbFans.Rows[i]["FCatalogue"].ToString().Replace('/', '_') + " Specification.xlsx");
         }
      }

		// The silencer loop mirrors the fan loop with the silencer title and columns.
		for(int i = 0;i < dtbSilencers.Rows.Count;i++) {
			if(dtbSilencers.Rows[i]["SLocation"].ToString() != "-") {
				NumberParser = dtbSilencers.Rows[i]["SLocation"].ToString().Replace('/', '_');
         } else {
				NumberParser = string.Empty;
         }

			if(dtbSilencers.Rows[i]["SDesignation"].ToString() != "-") {
				designation = dtbSilencers.Rows[i]["SDesignation"].ToString().Replace('/', '_');
         } else {
				designation = string.Empty;
         }
			intRow = intCol = 0;

			try {
				book = null;
				Application.DoEvents();
				book = new libxl.XmlBook();
			} catch(Exception) {
			}
			book.setKey("Example Licensee", "YOUR-LIBXL-LICENSE-KEY");

			objVelbebexHQFormat = book.addFormat();
			objVelbebexHQFont = book.addFont();
			objVelbebexHQFont.name = "Arial";
			objVelbebexHQFont.size = 8;
			objVelbebexHQFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objVelbebexHQFormat.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
			objVelbebexHQFormat.setBorderColor(libxl.Color.COLOR_BLACK);
			objVelbebexHQFormat.font = objVelbebexHQFont;

			objHQHeaderFormat = book.addFormat();
			objHQHeaderFont = book.addFont();
			objHQHeaderFont.name = "Arial";
			objHQHeaderFont.size = 9;
			objHQHeaderFont.bold = true;
			objHQHeaderFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objHQHeaderFormat.setBorder(libxl.BorderStyle.BORDERSTYLE_THIN);
			objHQHeaderFormat.setBorderColor(libxl.Color.COLOR_BLACK);
			objHQHeaderFormat.font = objHQHeaderFont;

			objHQTitleRowFormat = book.addFormat();
			objHQTitleRowFont = book.addFont();
			objHQTitleRowFont.name = "Arial";
			objHQTitleRowFont.size = 12;
			objHQTitleRowFont.bold = true;
			objHQTitleRowFormat.alignH = libxl.AlignH.ALIGNH_LEFT;
			objHQTitleRowFormat.font = objHQTitleRowFont;

			intCol = 0;

			sheet = book.addSheet("SpecificationData");
			sheet.writeStr(intRow, intCol, "Technical Data for Silencer Model -  " + dtbSilencers.Rows[i]["SCatalogue"].ToString(), objHQTitleRowFormat);
			intRow += 1;
			enmColumn = dtbSilencers.Columns.GetEnumerator();
			while(enmColumn.MoveNext()) {
				objNewCol = (DataColumn)enmColumn.Current;
				intRow += 1;
				intCol = 0;
				sheet.writeStr(intRow, intCol, objNewCol.Caption, objHQHeaderFormat);
				intCol += 1;
				if(!numberRegex.IsMatch(dtbSilencers.Rows[i][objNewCol.ColumnName].ToString())) {
					if(dtbSilencers.Rows[i][objNewCol.ColumnName] == DBNull.Value)
						strValue = string.Empty;
					else
						strValue = dtbSilencers.Rows[i][objNewCol.ColumnName].ToString().Trim();
					sheet.writeStr(intRow, intCol, strValue, objVelbebexHQFormat);
               } else {
						double dblValue;
						if(dtbSilencers.Rows[i][objNewCol.ColumnName] == DBNull.Value)
							dblValue = 0;
						else
							dblValue = NumberUtilities.ParseDouble(dtbSilencers.Rows[i][objNewCol.ColumnName].ToString().Trim());
						sheet.writeNum(intRow, intCol, dblValue, objVelbebexHQFormat);
               }
         }

			sheet.setCol(0, 1, 24);

			string strFilePath = null;
			try {
				strFilePath = dlgFolder.SelectedPath + "\\" + NumberParser + designation + dtbSilencers.Rows[i]["SCatalogue"].ToString().Replace('/', '_') + " Specification.xlsx";
            book.save(strFilePath);
				anyExported = true;
         } catch(Exception) {
				failedFiles.Add(dtbSilencers.Rows[i]["SCatalogue"].ToString().Replace('/', '_') + " Specification.xlsx");
         }
      }
   }

   /// <summary>
   /// Writes one UTF-8 text file per row. Each file has a heading line for the item kind, a title
   /// line with the catalogue, an empty line, and then one line per column holding the caption, the
   /// value and a trailing comma.
   /// </summary>
   private void CreateExcelCSVFiles() {
		StringBuilder sbRows = null;
		StreamWriter objWriter;
		DataColumn objColumn;
      IEnumerator numenum;
		DataColumn i;
      failedFiles = new ArrayList();
      for(int intFanRow = 0;intFanRow < dtbFans.Rows.Count;intFanRow++) {
			if(dtbFans.Rows[intFanRow]["FLocation"].ToString() != "-") {
				NumberParser = dtbFans.Rows[intFanRow]["FLocation"].ToString().Replace('/', '_');
         } else {
				NumberParser = string.Empty;
         }

			if(dtbFans.Rows[intFanRow]["FDesignation"].ToString() != "-") {
				designation = dtbFans.Rows[intFanRow]["FDesignation"].ToString().Replace('/', '_');
         } else {
				designation = string.Empty;
         }

			sbRows = new StringBuilder();
         // Start of a fan file, for example: "Fan Specification Data", then "Technical Data for
         // Fan Model -  K400", an empty line, then lines such as "Static Pressure (Pa),250,".
         sbRows.AppendFormat("{0}\n", "Fan Specification Data");
         sbRows.AppendFormat("{0}\n", "Technical Data for Fan Model -  " + dtbFans.Rows[intFanRow]["FCatalogue"].ToString());
         sbRows.AppendFormat("\n");
         numenum = dtbFans.Columns.GetEnumerator();
         while(numenum.MoveNext()) {
				i = (DataColumn)numenum.Current;
				sbRows.AppendFormat("{0},", i.Caption);
				string strValue;
				if(dtbFans.Rows[intFanRow][i.ColumnName] == DBNull.Value) {
					strValue = string.Empty;
               } else {
					// TrimStart and TrimEnd with an empty char array remove leading and trailing
					// white space.
					strValue = dtbFans.Rows[intFanRow][i.ColumnName].ToString().TrimStart(new char[] {}).
								 TrimEnd(new char[] {});
               }

				sbRows.AppendFormat("{0},", strValue);
				sbRows.AppendFormat("\n");
         }

         try {
				string strCSVFile = dlgFolder.SelectedPath + "\\" + NumberParser + designation + dtbFans.Rows[intFanRow]["FCatalogue"].ToString().Replace('/', '_') + " Specification.csv";
				// The false argument overwrites an existing file, and Encoding.UTF8 writes a byte
				// order mark at the start.
				objWriter = new StreamWriter(strCSVFile, false, Encoding.UTF8);
				objWriter.Write(sbRows.ToString());
				objWriter.Flush();
				objWriter.Close();
				anyExported = true;
         } catch(Exception) {
				failedFiles.Add(dtbFans.Rows[intFanRow]["FCatalogue"].ToString().Replace('/', '_') + " Specification.csv");
         }
      }

      // The silencer loop mirrors the fan loop with "Silencer Specification Data" as its heading.
      for(int intSilRow = 0;intSilRow < dtbSilencers.Rows.Count;intSilRow++) {
			if(dtbSilencers.Rows[intSilRow]["SLocation"].ToString() != "-") {
				NumberParser = dtbSilencers.Rows[intSilRow]["SLocation"].ToString().Replace('/', '_');
         } else {
				NumberParser = string.Empty;
         }

			if(dtbSilencers.Rows[intSilRow]["SDesignation"].ToString() != "-") {
				designation = dtbSilencers.Rows[intSilRow]["SDesignation"].ToString().Replace('/', '_');
         } else {
				designation = string.Empty;
         }

			sbRows = new StringBuilder();
         sbRows.AppendFormat("{0}\n", "Silencer Specification Data");
         sbRows.AppendFormat("{0}\n", "Technical Data for Silencer Model -  " + dtbSilencers.Rows[intSilRow]["SCatalogue"].ToString());
         sbRows.AppendFormat("\n");
         numenum = dtbSilencers.Columns.GetEnumerator();
         while(numenum.MoveNext()) {
				objColumn = (DataColumn)numenum.Current;
				sbRows.AppendFormat("{0},", objColumn.Caption);
				string strValue;
				if(dtbSilencers.Rows[intSilRow][objColumn.ColumnName] == DBNull.Value) {
					strValue = string.Empty;
               } else {
					strValue = dtbSilencers.Rows[intSilRow][objColumn.ColumnName].ToString().TrimStart(new char[] {}).
								 TrimEnd(new char[] {});
               }

				sbRows.AppendFormat("{0},", strValue);
				sbRows.AppendFormat("\n");
         }

         try {
				string strCSVFile = dlgFolder.SelectedPath + "\\" + NumberParser + designation + dtbSilencers.Rows[intSilRow]["SCatalogue"].ToString().Replace('/', '_') + " Specification.csv";
				objWriter = new StreamWriter(strCSVFile, false, Encoding.UTF8);
				objWriter.Write(sbRows.ToString());
				objWriter.Flush();
				objWriter.Close();
				anyExported = true;
         } catch(Exception) {
				failedFiles.Add(dtbSilencers.Rows[intSilRow]["SCatalogue"].ToString().Replace('/', '_') + " Specification.csv");
			}
      }
   }

   /// <summary>
   /// Copies fan drawings from the application's Resources\Drawings folder into the chosen folder,
   /// renamed by product code. At most one branch runs, chosen by the drawing radio and the mode;
   /// silencer mode matches none, and its drawing group is hidden anyway. In project mode every fan
   /// line is copied whether or not Fans is checked.
   /// </summary>
   private void CopyDrawingFiles() {
		string strFrom, strFinalTo;
		FanSelectionLine objFanLine;
      missingDrawings = new ArrayList();

		if(radDXF.Checked && isProjectMode) {
         for(int i = 0;i < project.Fans.Parts.Count;i++) {
				objFanLine = (FanSelectionLine)project.Fans.Parts[i];
				// The stored .fdx file is copied under a .dxf name; DrawingFile "D12" with product
				// code "AX/630" gives D12.fdx copied to AX_630 Drawing.dxf.
				strFrom = projectFolder + "\\Resources\\Drawings\\" + objFanLine.Selection.Model.DrawingFile + ".fdx";
				strFinalTo = dlgFolder.SelectedPath + "\\" + objFanLine.Selection.Model.ProductCodeOnly.Replace('/', '_') + " Drawing.dxf";

				// An existing target is left alone and is neither counted nor reported, so two
				// lines with the same product code produce one file. A missing source is reported
				// under its source name.
				if(File.Exists(strFrom) && !File.Exists(strFinalTo)) {
					try {
						File.Copy(strFrom, strFinalTo);
						anyExported = true;
               } catch(Exception) {
						// A copy that throws is reported in the same list as a missing source.
						missingDrawings.Add(objFanLine.Selection.Model.DrawingFile + ".fdx");
               }
            } else if(!File.Exists(strFrom))
					missingDrawings.Add(objFanLine.Selection.Model.DrawingFile + ".fdx");
         }
      } else if(radDWG.Checked && isProjectMode) {
         for(int i = 0;i < project.Fans.Parts.Count;i++) {
				objFanLine = (FanSelectionLine)project.Fans.Parts[i];
				// The DWG branch works the same way, copying the .fdw source to a file named "
				// Drawing.dwg".
				strFrom = projectFolder + "\\Resources\\Drawings\\" + objFanLine.Selection.Model.DrawingFile + ".fdw";
				strFinalTo = dlgFolder.SelectedPath + "\\" + objFanLine.Selection.Model.ProductCodeOnly.Replace('/', '_') + " Drawing.dwg";

				if(File.Exists(strFrom) && !File.Exists(strFinalTo)) {
					try {
						File.Copy(strFrom, strFinalTo);
						anyExported = true;
               } catch(Exception) {
						missingDrawings.Add(objFanLine.Selection.Model.DrawingFile + ".fdw");
               }
            } else if(!File.Exists(strFrom))
					missingDrawings.Add(objFanLine.Selection.Model.DrawingFile + ".fdw");
         }
      } else if(radRFA.Checked && isProjectMode) {
         for(int i = 0;i < project.Fans.Parts.Count;i++) {
				objFanLine = (FanSelectionLine)project.Fans.Parts[i];
				// The RFA source comes from the model's Range rather than from the model, and a
				// .txt file with the same base name is copied beside it.
				strFrom = projectFolder + "\\Resources\\Drawings\\" + objFanLine.Selection.Model.Range.DrawingFile_3D + ".rfa";
				strFinalTo = dlgFolder.SelectedPath + "\\" + objFanLine.Selection.Model.ProductCodeOnly.Replace('/', '_') + " Drawing.rfa";
				string target = projectFolder + "\\Resources\\Drawings\\" + objFanLine.Selection.Model.Range.DrawingFile_3D + ".txt";

				if(File.Exists(strFrom) && !File.Exists(strFinalTo)) {
					try {
						File.Copy(strFrom, strFinalTo);
						// The .txt target is the .rfa target with its extension swapped. If this
						// second copy throws, the .rfa has already been copied but is still listed
						// as missing, and this line does not set anyExported.
						File.Copy(target, strFinalTo.Replace(".rfa", ".txt"));
						anyExported = true;
               } catch(Exception) {
						missingDrawings.Add(objFanLine.Selection.Model.Range.DrawingFile_3D + ".rfa");
               }
            } else if(!File.Exists(strFrom))
					missingDrawings.Add(objFanLine.Selection.Model.Range.DrawingFile_3D + ".rfa");
         }
      } else if(radDXF.Checked && isFanSelection) {
			// Fan mode uses the same three branches for the single cached fanModel instead of
			// looping over project lines.
			strFrom = projectFolder + "\\Resources\\Drawings\\" + fanModel.DrawingFile + ".fdx";
			strFinalTo = dlgFolder.SelectedPath + "\\" + fanModel.ProductCodeOnly.Replace('/', '_') + " Drawing.dxf";

         if(File.Exists(strFrom) && !File.Exists(strFinalTo)) {
				try {
					File.Copy(strFrom, strFinalTo);
					anyExported = true;
            } catch(Exception) {
					missingDrawings.Add(fanModel.DrawingFile + ".fdx");
            }
         } else if(!File.Exists(strFrom))
				missingDrawings.Add(fanModel.DrawingFile + ".fdx");
      } else if(radDWG.Checked && isFanSelection) {
			strFrom = projectFolder + "\\Resources\\Drawings\\" + fanModel.DrawingFile + ".fdw";
			strFinalTo = dlgFolder.SelectedPath + "\\" + fanModel.ProductCodeOnly.Replace('/', '_') + " Drawing.dwg";

         if(File.Exists(strFrom) && !File.Exists(strFinalTo)) {
				try {
					File.Copy(strFrom, strFinalTo);
					anyExported = true;
            } catch(Exception) {
					missingDrawings.Add(fanModel.DrawingFile + ".fdw");
            }
         } else if(!File.Exists(strFrom))
				missingDrawings.Add(fanModel.DrawingFile + ".fdw");
      } else if(radRFA.Checked && isFanSelection) {
			// RFA for a single fan; the Load handler has already disabled this option when the
			// source .rfa is absent.
			strFrom = projectFolder + "\\Resources\\Drawings\\" + fanModel.Range.DrawingFile_3D + ".rfa";
			strFinalTo = dlgFolder.SelectedPath + "\\" + fanModel.ProductCodeOnly.Replace('/', '_') + " Drawing.rfa";
			string target = projectFolder + "\\Resources\\Drawings\\" + fanModel.Range.DrawingFile_3D + ".txt";

			if(File.Exists(strFrom) && !File.Exists(strFinalTo)) {
				try {
					File.Copy(strFrom, strFinalTo);
					File.Copy(target, strFinalTo.Replace(".rfa", ".txt"));
					anyExported = true;
            } catch(Exception) {
					missingDrawings.Add(fanModel.Range.DrawingFile_3D + ".rfa");
            }
         } else if(!File.Exists(strFrom))
				missingDrawings.Add(fanModel.Range.DrawingFile_3D + ".rfa");
      }
   }

   /// <summary>
   /// Maps an export field ID to its unit text by exact, case-sensitive match. Pressures give Pa,
   /// air volumes m³/s, speed RPM, velocities m/s, currents A, dimensions mm and weights kg. Any
   /// other ID gives an empty string, which callers treat as having no unit.
   /// </summary>
   private string MeasureUnit(String fieldName) {
			 string munits;
         if( fieldName ==  "FAirVolume" ) {
               munits =  "m³/s";
         }else if( fieldName ==  "FStaticPressure" ) {
               munits =  "Pa";
         }else if( fieldName ==  "FTotalPressure" ) {
               munits =  "Pa";
         }else if( fieldName ==  "FActualAir" ) {
               munits =  "m³/s";
         }else if( fieldName ==  "FActualStatic" ) {
               munits =  "Pa";
         }else if( fieldName ==  "FanSpeed" ) {
               munits =  "RPM";
         }else if( fieldName ==  "OutlVelocity" ) {
               munits =  "m/s";
         }else if( fieldName ==  "FLCurrent" ) {
               munits =  "A";
         }else if( fieldName ==  "StartCurrent" ) {
               munits =  "A";
         }else if( fieldName ==  "FDiameter" ) {
               munits =  "mm";
         }else if( fieldName ==  "HubDiameter" ) {
               munits =  "mm";
         }else if( fieldName ==  "FanWeight" ) {
               munits =  "kg";
         }else if( fieldName ==  "SPressure" ) {
               munits =  "Pa";
         }else if( fieldName ==  "SVelocity" ) {
               munits =  "m/s";
         }else if( fieldName ==  "SHeight" ) {
               munits =  "mm";
         }else if( fieldName ==  "SWidth" ) {
               munits =  "mm";
         }else if( fieldName ==  "SWeight" ) {
               munits =  "kg";
         }else if( fieldName ==  "SExtDiameter" ) {
               munits =  "mm";
         }else if( fieldName ==  "SLength" ) {
               munits =  "mm";
         }else if( fieldName ==  "SAirVolume" ) {
               munits =  "m³/s";
         }else if( fieldName ==  "APressureLoss" ) {
               munits =  "Pa";
         }else {
               munits = string.Empty;
         }

         return munits;

	}

   /// <summary>
   /// Runs when the form is first shown, after the constructor, so settings the caller makes in
   /// between, such as showPdfOption, take effect here.
   /// </summary>
   private void dlgExportSpecification_Load(object sender, System.EventArgs e) {
      if(isProjectMode)
         pItemDetails.Visible = true;
      else {
         pItemDetails.Visible = false;
         // Only fan mode sets fanModel, so this check runs only there. When the range's .rfa is
         // not in the drawings folder, the RFA option is disabled before the user can choose it.
         if(fanModel != null && !File.Exists(projectFolder + "\\Resources\\Drawings\\" + fanModel.Range.DrawingFile_3D + ".rfa"))
            radRFA.Enabled = false;
      }

      // This runs on every load, so the PDF radio's visibility always follows showPdfOption.
      radPDF.Visible = showPdfOption;
      // Built here rather than in the constructors; the Excel writers depend on it being set.
      numberRegex = new Regex("^[0-9]+(\\.[0-9]{1,2})?$");
   }

   #region Export Methods
   /// <summary>
   /// Builds one PDF per project fan line and per silencer line, directly from the selections and
   /// without the data tables. It reads project's lines, so it assumes the dialog was built in
   /// project mode. Results go to failedFiles and anyExported like the other writers.
   /// </summary>
   private void CreateHissFiles() {
		string strFile = null;
		int intLooper;
	   QuoteItem objSilencerLine;
		FanSelectionLine objFanLine;
		PdfDocument objHud;
		if (cbIncludeFans.Checked) {
			for (intLooper = 0; intLooper < project.Fans.Parts.Count; intLooper ++) {
				// A new document for each line. The main form's SetItemSelected is called with
				// false both before and after the data sheet is added.
				objHud = new PdfDocument();
				context.SetItemSelected(objHud, false);
				objFanLine = (FanSelectionLine)project.Fans.Parts[intLooper];
				// The six flags passed to AddDataSheet differ between the alternate brand and the
				// default brand.
				if (context.IsAlternateBrand())
                    objFanLine.Selection.AddDataSheet(objHud, true, true, true, false, true, false);
				else
					objFanLine.Selection.AddDataSheet(objHud, true, true, true, true, false, true);
				// Pages are reindexed after the data sheet is added and before the drawing from
				// the drawings folder is appended.
				objHud.ReindexPages();
				context.SetItemSelected(objHud, false);
				objFanLine.Selection.AddDrawing(objHud, context.GetAppDirectory() + "\\Resources\\Drawings\\");
				if (objFanLine.Location != "-")
					NumberParser = objFanLine.Location.Replace('/', '_');
				else
					NumberParser = string.Empty;
				if (objFanLine.Designation != "-")
					designation = objFanLine.Designation.Replace('/', '_');
				else
					designation = string.Empty;
                try {
					// Unlike the other writers, the location and designation are joined with a
					// space and trimmed. Location "B1", designation "AHU2" and product code
					// "AX/630" give "B1 AHU2AX_630 Specification.pdf"; with both empty, the name
					// starts at the product code.
					strFile = dlgFolder.SelectedPath + "\\" + (NumberParser + " " + designation + " ").Trim() + objFanLine.ProductCode.Replace('/', '_') + " Specification.pdf";
					// A false return from SaveToFile is treated as a failure, just like an
					// exception.
					if (!objHud.SaveToFile(strFile)) {
						failedFiles.Add(objFanLine.ProductCode.Replace('/', '_') + " Specification.pdf");
                    } else
						anyExported = true;
                } catch (System.ComponentModel.Win32Exception) {
					failedFiles.Add(objFanLine.ProductCode.Replace('/', '_') + " Specification.pdf");
                } catch (System.AccessViolationException) {
					failedFiles.Add(objFanLine.ProductCode.Replace('/', '_') + " Specification.pdf");
                } catch (Exception) {
					failedFiles.Add(objFanLine.ProductCode.Replace('/', '_') + " Specification.pdf");
                }
                // Pumps messages after each file so the window repaints during long runs.
                Application.DoEvents();
            }
        }

        // Silencer lines go through the same steps, but their sheet is drawn by DrawDataSheet and
        // there is no separate drawing step.
        if(cbIncludeSilencers.Checked) {
			for(intLooper = 0;intLooper < project.Silencers.Parts.Count;intLooper++) {
				objHud = new PdfDocument();
				objSilencerLine = (QuoteItem)project.Silencers.Parts[intLooper];
				context.SetItemSelected(objHud, false);
				// The path handed to DrawDataSheet is Resources joined with the product range's
				// DrawingFile, under the application directory.
				objSilencerLine.Selection.DrawDataSheet(objHud, context.GetAppDirectory() + "\\Resources\\" + objSilencerLine.Selection.Product.Range.DrawingFile, true);
				if(objSilencerLine.Location != "-")
					NumberParser = objSilencerLine.Location.Replace('/', '_');
				else
					NumberParser = string.Empty;
				if(objSilencerLine.Designation != "-")
					designation = objSilencerLine.Designation.Replace('/', '_');
				else
					designation = string.Empty;
                try {
					strFile = dlgFolder.SelectedPath + "\\" + (NumberParser + " " + designation + " ").Trim() + objSilencerLine.ProductCode.Replace('/', '_') + " Specification.pdf";
					if(!objHud.SaveToFile(strFile)) {
						failedFiles.Add(objSilencerLine.ProductCode.Replace('/', '_') + " Specification.pdf");
              } else
						anyExported = true;
                } catch(System.ComponentModel.Win32Exception) {
					failedFiles.Add(objSilencerLine.ProductCode.Replace('/', '_') + " Specification.pdf");
                } catch(System.AccessViolationException) {
					failedFiles.Add(objSilencerLine.ProductCode.Replace('/', '_') + " Specification.pdf");
                } catch(Exception) {
					failedFiles.Add(objSilencerLine.ProductCode.Replace('/', '_') + " Specification.pdf");
                }
                Application.DoEvents();
            }
        }
     }
   #endregion
}
