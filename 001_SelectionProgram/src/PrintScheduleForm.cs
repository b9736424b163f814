/*
 * Dialog that collects which project documents to produce (summary or quote, equipment schedule,
 * specifications) and how to lay them out, then reports the choice to its caller through public
 * fields and properties read after it closes. On load the controls are restored from flags kept on
 * the MainForm in Settings, or set to defaults when no flags exist yet. On closing, every
 * control's state is written back to those flags, whichever button closed the form. Print asks for
 * a PDF path, while Print Preview (or Send) keeps a given OutputFileName or makes a temporary one.
 * Both copy the controls into the properties first and set PrintConfirmed. Settings and QuoteMode
 * must be assigned before the form is shown, because the Load handler reads them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public partial class PrintScheduleForm : Form {
    private GroupBox grpPrint;
    private CheckBox chkPrintSpecs;
    private CheckBox chkPrintSchedule;
    private CheckBox chkPrintQuote;
    private GroupBox grpCollate;
    private RadioButton radCollateProduct;
    private RadioButton radCollateSpec;
    private CheckBox chkSupressPricing;
    private Button btnPrint;
    private Button btnCancel;
    private CheckBox chkSeparateAncillaries;
    private Button btnPrintPreview;
    private SaveFileDialog saveFileDialog;
    private CheckBox chkSeparateOtherProducts;
    private CheckBox cbDoNotPrint;
    private Container components;
    /// <summary>
    /// These backing fields are filled only by TakeChoices when Print or Print Preview is clicked,
    /// so they stay false after Cancel or Escape.
    /// </summary>
    private bool printQuote;
    private bool printEquipSchedule;
    private bool printSpecifications;
    private bool collateByProduct;
    private bool collateBySpec;
    private bool suppressPricing;
    private bool listAncillarySeparately;
    private bool separateOtherProductTypes;
    public bool QuoteMode;
    public string OutputFileName;
    /// <summary>
    /// PrintConfirmed is true only when Print (with a file chosen) or Print Preview closed the
    /// form; IsPrinting then tells the two apart, true for Print and false for Preview or Send.
    /// </summary>
    public bool PrintConfirmed;
    public MainForm Settings;
    public bool IsPrinting;

    /// <summary>
    /// In send mode the Print button is hidden and the preview button becomes Send, so the only way
    /// to confirm goes through btnPrintPreview_Click, which keeps an OutputFileName the caller has
    /// set.
    /// </summary>
    public PrintScheduleForm(bool sendMode) {
        this.InitializeComponent();
        btnPrint.Visible = !sendMode;
        btnPrintPreview.Text = "Send";
    }

    public PrintScheduleForm() {
        this.InitializeComponent();
    }

    private void InitializeComponent() {
        grpPrint = new GroupBox();
        chkPrintSpecs = new CheckBox();
        chkPrintSchedule = new CheckBox();
        chkPrintQuote = new CheckBox();
        grpCollate = new GroupBox();
        radCollateSpec = new RadioButton();
        radCollateProduct = new RadioButton();
        chkSupressPricing = new CheckBox();
        btnPrint = new Button();
        btnCancel = new Button();
        chkSeparateAncillaries = new CheckBox();
        btnPrintPreview = new Button();
        saveFileDialog = new SaveFileDialog();
        chkSeparateOtherProducts = new CheckBox();
        cbDoNotPrint = new CheckBox();
        grpPrint.SuspendLayout();
        grpCollate.SuspendLayout();
        this.SuspendLayout();
        grpPrint.Controls.Add(chkPrintSpecs);
        grpPrint.Controls.Add(chkPrintSchedule);
        grpPrint.Controls.Add(chkPrintQuote);
        grpPrint.Location = new Point(12, 12);
        grpPrint.Name = "grpPrint";
        grpPrint.Size = new Size(161, 111);
        grpPrint.TabIndex = 3;
        grpPrint.TabStop = false;
        grpPrint.Text = "Print What?";
        chkPrintSpecs.AutoSize = true;
        chkPrintSpecs.Location = new Point(15, 74);
        chkPrintSpecs.Name = "chkPrintSpecs";
        chkPrintSpecs.Size = new Size(92, 17);
        chkPrintSpecs.TabIndex = 5;
        chkPrintSpecs.Text = "Specifications";
        chkPrintSpecs.UseVisualStyleBackColor = true;
        chkPrintSchedule.AutoSize = true;
        chkPrintSchedule.Location = new Point(15, 51);
        chkPrintSchedule.Name = "chkPrintSchedule";
        chkPrintSchedule.Size = new Size(124, 17);
        chkPrintSchedule.TabIndex = 4;
        chkPrintSchedule.Text = "Equipment Schedule";
        chkPrintSchedule.UseVisualStyleBackColor = true;
        chkPrintQuote.AutoSize = true;
        chkPrintQuote.Location = new Point(15, 28);
        chkPrintQuote.Name = "chkPrintQuote";
        chkPrintQuote.Size = new Size(109, 17);
        chkPrintQuote.TabIndex = 3;
        chkPrintQuote.Text = "Summary / Quote";
        chkPrintQuote.UseVisualStyleBackColor = true;
        grpCollate.Controls.Add(radCollateSpec);
        grpCollate.Controls.Add(radCollateProduct);
        grpCollate.Location = new Point(186, 12);
        grpCollate.Name = "grpCollate";
        grpCollate.Size = new Size(184, 78);
        grpCollate.TabIndex = 4;
        grpCollate.TabStop = false;
        grpCollate.Text = "Collate Specifications by";
        radCollateSpec.AutoSize = true;
        radCollateSpec.Location = new Point(15, 50);
        radCollateSpec.Name = "radCollateSpec";
        radCollateSpec.Size = new Size(113, 17);
        radCollateSpec.TabIndex = 1;
        radCollateSpec.TabStop = true;
        radCollateSpec.Text = "Specification Type";
        radCollateSpec.UseVisualStyleBackColor = true;
        radCollateProduct.AutoSize = true;
        radCollateProduct.Location = new Point(15, 27);
        radCollateProduct.Name = "radCollateProduct";
        radCollateProduct.Size = new Size(62, 17);
        radCollateProduct.TabIndex = 0;
        radCollateProduct.Text = "Product";
        radCollateProduct.UseVisualStyleBackColor = true;
        chkSupressPricing.AutoSize = true;
        chkSupressPricing.Location = new Point(191, 99);
        chkSupressPricing.Name = "chkSupressPricing";
        chkSupressPricing.Size = new Size(176, 17);
        chkSupressPricing.TabIndex = 5;
        chkSupressPricing.Text = "Suppress Individual Item Pricing";
        chkSupressPricing.UseVisualStyleBackColor = true;
        btnPrint.Location = new Point(36, 198);
        btnPrint.Name = "btnPrint";
        btnPrint.Size = new Size(92, 31);
        btnPrint.TabIndex = 6;
        btnPrint.Text = "Print";
        btnPrint.UseVisualStyleBackColor = true;
        btnPrint.Click += new EventHandler(this.btnPrint_Click);
        btnCancel.DialogResult = DialogResult.Cancel;
        btnCancel.Location = new Point(269, 199);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new Size(92, 30);
        btnCancel.TabIndex = 7;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += new EventHandler(this.btnCancel_Click);
        chkSeparateAncillaries.AutoSize = true;
        chkSeparateAncillaries.Location = new Point(191, 122);
        chkSeparateAncillaries.Name = "chkSeparateAncillaries";
        chkSeparateAncillaries.Size = new Size(198, 17);
        chkSeparateAncillaries.TabIndex = 8;
        chkSeparateAncillaries.Text = "List Ancillary Separately on Summary";
        chkSeparateAncillaries.UseVisualStyleBackColor = true;
        btnPrintPreview.Location = new Point(151, 199);
        btnPrintPreview.Name = "btnPrintPreview";
        btnPrintPreview.Size = new Size(92, 31);
        btnPrintPreview.TabIndex = 9;
        btnPrintPreview.Text = "Print Preview";
        btnPrintPreview.UseVisualStyleBackColor = true;
        btnPrintPreview.Click += new EventHandler(this.btnPrintPreview_Click);
        saveFileDialog.Filter = "PDF files (*.pdf)|*.pdf";
        chkSeparateOtherProducts.AutoSize = true;
        chkSeparateOtherProducts.Location = new Point(191, 145);
        chkSeparateOtherProducts.Name = "chkSeparateOtherProducts";
        chkSeparateOtherProducts.Size = new Size(184, 17);
        chkSeparateOtherProducts.TabIndex = 10;
        chkSeparateOtherProducts.Text = "Separate Other Products by Type";
        chkSeparateOtherProducts.UseVisualStyleBackColor = true;
        cbDoNotPrint.AutoSize = true;
        cbDoNotPrint.Location = new Point(191, 168);
        cbDoNotPrint.Name = "cbDoNotPrint";
        cbDoNotPrint.Size = new Size(169, 17);
        cbDoNotPrint.TabIndex = 11;
        cbDoNotPrint.Text = "Don't print ignored or lost parts";
        cbDoNotPrint.UseVisualStyleBackColor = true;
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new Size(393, 238);
        this.Controls.Add(cbDoNotPrint);
        this.Controls.Add(chkSeparateOtherProducts);
        this.Controls.Add(btnPrintPreview);
        this.Controls.Add(chkSeparateAncillaries);
        this.Controls.Add(btnCancel);
        this.Controls.Add(btnPrint);
        this.Controls.Add(chkSupressPricing);
        this.Controls.Add(grpCollate);
        this.Controls.Add(grpPrint);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        this.Name = "PrintSchedule";
        this.Text = "Print Schedule";
        Load += new EventHandler(this.PrintScheduleForm_Load);
        FormClosing += new FormClosingEventHandler(this.PrintScheduleForm_FormClosing);
        grpPrint.ResumeLayout(false);
        grpPrint.PerformLayout();
        grpCollate.ResumeLayout(false);
        grpCollate.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    public bool PrintQuote {
        get {
            return this.printQuote;
        }
        set {
            this.printQuote = value;
        }
    }

    public bool PrintEquipSchedule {
        get {
            return this.printEquipSchedule;
        }
        set {
            this.printEquipSchedule = value;
        }
    }

    public bool PrintSpecifications {
        get {
            return this.printSpecifications;
        }
        set {
            this.printSpecifications = value;
        }
    }

    public bool CollateByProduct {
        get {
            return this.collateByProduct;
        }
        set {
            this.collateByProduct = value;
        }
    }

    public bool CollateBySpec {
        get {
            return this.collateBySpec;
        }
        set {
            this.collateBySpec = value;
        }
    }

    public bool SuppressPricing {
        get {
            return this.suppressPricing;
        }
        set {
            this.suppressPricing = value;
        }
    }

    public bool ListAncillarySeparately {
        get {
            return this.listAncillarySeparately;
        }
        set {
            this.listAncillarySeparately = value;
        }
    }

    public bool SeparateOtherProductTypes {
        get {
            return this.separateOtherProductTypes;
        }
        set {
            this.separateOtherProductTypes = value;
        }
    }

    /// <summary>
    /// Print: the choices are taken and the PDF file to print to is asked for. The caller writes
    /// the documents there (IsPrinting) once the form has closed; nothing happens when the file
    /// dialog is cancelled.
    /// </summary>
    private void btnPrint_Click(object sender, EventArgs e) {
        this.TakeChoices();
        // A cancelled file dialog returns with the form still open and PrintConfirmed unchanged,
        // although the properties already hold the current choices.
        if (saveFileDialog.ShowDialog(this) != DialogResult.OK) {
            return;
        }
        this.OutputFileName = saveFileDialog.FileName;
        this.IsPrinting = true;
        this.PrintConfirmed = true;
        Close();
    }

    /// <summary>
    /// Print Preview: the caller writes the documents to a temporary PDF and shows it. In send
    /// mode (this button is "Send") the caller has already named the file in OutputFileName.
    /// </summary>
    private void btnPrintPreview_Click(object sender, EventArgs e) {
        this.TakeChoices();
        if (string.IsNullOrEmpty(this.OutputFileName)) {
            // Path.GetTempFileName creates an empty file with a .tmp name; the returned path is
            // rewritten to end in .pdf for the output.
            this.OutputFileName = Path.GetTempFileName().Replace(".tmp", ".pdf");
        }
        this.IsPrinting = false;
        this.PrintConfirmed = true;
        Close();
    }

    /// <summary>
    /// The do-not-print box is not copied here; its state reaches other code only through the
    /// DONOT_PRINT_IGNORED_OR_LOST flag written on closing.
    /// </summary>
    private void TakeChoices() {
        this.PrintQuote = chkPrintQuote.Checked;
        this.PrintEquipSchedule = chkPrintSchedule.Checked;
        this.PrintSpecifications = chkPrintSpecs.Checked;
        this.CollateByProduct = radCollateProduct.Checked;
        this.CollateBySpec = radCollateSpec.Checked;
        this.SuppressPricing = chkSupressPricing.Checked;
        this.ListAncillarySeparately = chkSeparateAncillaries.Checked;
        this.SeparateOtherProductTypes = chkSeparateOtherProducts.Checked;
    }

    /// <summary>
    /// btnCancel is also the form's CancelButton, so Escape closes the form the same way, and
    /// FormClosing still saves the controls to Settings.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e) {
        Close();
    }

    private void PrintScheduleForm_Load(object sender, EventArgs e) {
        // Outside quote mode the four summary-only options are hidden, but their saved states are
        // still loaded below and saved again on closing.
        if (!this.QuoteMode) {
            chkPrintQuote.Text = "Quote";
            chkSupressPricing.Visible = false;
            chkSeparateAncillaries.Visible = false;
            chkSeparateOtherProducts.Visible = false;
            cbDoNotPrint.Visible = false;
        } else {
            chkPrintQuote.Text = "Summary / Quote";
        }
        // Any stored flag means the flags have been saved before, so every control is restored
        // from Settings. With none, the defaults are Quote, collate by product, separate other
        // products, and skip ignored or lost parts.
        if (this.Settings.settingFlags.Count > 0) {
            chkPrintQuote.Checked = this.Settings.GetFlag("QUOTE");
            chkPrintSchedule.Checked = this.Settings.GetFlag("SCHEDULE");
            chkPrintSpecs.Checked = this.Settings.GetFlag("SPECIFICATION");
            radCollateProduct.Checked = this.Settings.GetFlag("COLLATE_BY_PRODUCT");
            radCollateSpec.Checked = this.Settings.GetFlag("SPECIFICATION_TYPE");
            chkSupressPricing.Checked = this.Settings.GetFlag("SUPPRESS_PRICE");
            chkSeparateAncillaries.Checked = this.Settings.GetFlag("SEPARATE_ANCILLARY");
            chkSeparateOtherProducts.Checked = this.Settings.GetFlag("SEPARATE_OTHER_PRODUCTYPES");
            cbDoNotPrint.Checked = this.Settings.GetFlag("DONOT_PRINT_IGNORED_OR_LOST");
        } else {
            chkPrintQuote.Checked = true;
            radCollateProduct.Checked = true;
            chkSeparateOtherProducts.Checked = true;
            cbDoNotPrint.Checked = true;
        }
        // The freight warning appears at most once per project, because PrintAlert is set after
        // the first showing; later openings skip it even if freight is still zero or negative.
        if (this.QuoteMode && this.Settings.Project.FreightCharges <= 0d && !this.Settings.Project.PrintAlert) {
            MessageBox.Show("No freight charge has been entered; please check before printing", "Product Selection Program", MessageBoxButtons.OK);
            this.Settings.Project.PrintAlert = true;
        }
    }

    /// <summary>
    /// Runs on every close, including Cancel and the Escape key, so the controls as last seen are
    /// kept in Settings for the next opening.
    /// </summary>
    private void PrintScheduleForm_FormClosing(object sender, FormClosingEventArgs e) {
        this.Settings.SetFlag("QUOTE", chkPrintQuote.Checked);
        this.Settings.SetFlag("SCHEDULE", chkPrintSchedule.Checked);
        this.Settings.SetFlag("SPECIFICATION", chkPrintSpecs.Checked);
        this.Settings.SetFlag("COLLATE_BY_PRODUCT", radCollateProduct.Checked);
        this.Settings.SetFlag("SPECIFICATION_TYPE", radCollateSpec.Checked);
        this.Settings.SetFlag("SUPPRESS_PRICE", chkSupressPricing.Checked);
        this.Settings.SetFlag("SEPARATE_ANCILLARY", chkSeparateAncillaries.Checked);
        this.Settings.SetFlag("SEPARATE_OTHER_PRODUCTYPES", chkSeparateOtherProducts.Checked);
        this.Settings.SetFlag("DONOT_PRINT_IGNORED_OR_LOST", cbDoNotPrint.Checked);
    }

    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }
}
