/*
 * Holds one sales quotation for fans, silencers and other items: its header values, pricing
 * settings, contractors, comments and summary data. It moves the quotation between an XML file,
 * two older binary file formats and an ODBC database. The three QuotePart members Fans, Silencers
 * and OtherItems keep the priced lines, and most load, save and print steps hand work to them
 * before adding project-level data such as product lines, freight and notes. Tracked setters mark
 * the project unsaved when a value really changes; successful saves and the XML and database loads
 * clear that flag again. The database save packs summary data into a tab-separated Conditions
 * string that ParseConditions unpacks on load, and the Print methods pass a printed flag from
 * section to section so each knows whether to open a new page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

public partial class QuoteProject : INotifyPropertyChanged
{
    /// <summary>
    /// Equal to the Version attribute SaveToFile writes and to the lowest Version that LoadFromFile
    /// accepts from an XML file.
    /// </summary>
    public static int FileVersion = 301;
    public static string ApplicationTitle;
    /// <summary>
    /// Both flags come from the Probability setting read by LoadProbabilitySetting. The constructor
    /// leaves probabilitySet true and probabilityForce false; "prompt" clears probabilitySet, and
    /// "force" clears it and sets probabilityForce.
    /// </summary>
    private bool probabilitySet;
    private bool probabilityForce;
    /// <summary>
    /// Set by the tracked setters (QuoteNumber, Revision, Name, Builder and others) whenever a
    /// value really changes. Cleared only at the end of a successful SaveToFile, SaveToDatabase,
    /// XML load or database load.
    /// </summary>
    private bool isUnsaved;
    /// <summary>
    /// Set by LoadFromDatabase when the row's IsActiveRevision is 0. Rows get 0 when SaveToDatabase
    /// saves another row under the same quote number.
    /// </summary>
    private bool isHistorical;
    /// <summary>
    /// Set when the quote came from a binary fan file or from a database row whose IsActiveRevision
    /// is -1. SaveToDatabase's existence check treats -1 rows like active ones.
    /// </summary>
    private bool isOldVersion;
    /// <summary>
    /// True when the database holds inactive (IsActiveRevision 0) rows for this quote number.
    /// CheckHistory recomputes it, and SaveToDatabase sets it early when the revision changes.
    /// </summary>
    private bool hasHistory;
    /// <summary>
    /// True when some active quote row has this quote number in its DuplicateQuoteNumber column;
    /// CheckDuplicates sets it.
    /// </summary>
    private bool hasDuplicates;
    /// <summary>
    /// Chooses between two-decimal prices and whole prices printed with a literal ".00". It is
    /// stored in the quote row's ShowDecimal column.
    /// </summary>
    private bool showDecimal;
    private string filePath;
    /// <summary>
    /// Primary key of this revision's quote row. 0 means no row exists yet, which makes
    /// SaveToDatabase insert one. The quote_comments, quote_contractors and change_log rows are
    /// keyed by this value.
    /// </summary>
    private int quoteId;
    /// <summary>
    /// Written to the DuplicateQuoteNumber column when not empty and as NULL otherwise;
    /// LoadFromDatabase reads an empty column back as an empty string.
    /// </summary>
    private string duplicateQuoteNumber;
    private DateTime quoteDate;
    /// <summary>
    /// Defaults to seven months after creation. On a database load it becomes seven months after
    /// QuoteDate when the stored value is empty.
    /// </summary>
    private DateTime estimatedDate;
    /// <summary>
    /// Taken from the database server's clock by GetServerTime on each save, so it can be compared
    /// with the LastSaved column that GetLastSaved reads back.
    /// </summary>
    private DateTime lastSavedDate;
    /// <summary>
    /// LoggedInUser goes to the logging row and the LastSavedUser column. SalesPerson is saved to
    /// the quote's SalesMan column and printed as the sender and signatory.
    /// </summary>
    private string loggedInUser;
    private string salesPerson;
    private int userLevel;
    /// <summary>
    /// Indexes into UnitConverter's FlowUnits, PressureUnits and SpeedUnits tables, used only by
    /// the fan schedule. Stored duty values are converted from unit index 0 to these.
    /// </summary>
    private int airflowUnitsOutput;
    private int pressureUnitsOutput;
    private int speedUnitsOutput;
    /// <summary>
    /// Written as it stands to the BuilderID column; the Builder name goes to a separate column.
    /// </summary>
    private int builderId;
    private bool ifFileOpen;
    private bool printAlert;
    /// <summary>
    /// ProjectComment objects in display order. SaveToDatabase writes each one through SaveComment,
    /// and LoadFromDatabase or the XML load rebuilds the list.
    /// </summary>
    public ArrayList Comments;
    public ArrayList ItemHistory;
    /// <summary>
    /// Both are written to the quote row as given; nothing in this class derives one from the
    /// other.
    /// </summary>
    private double commissionPercent;
    private double commissionValue;
    /// <summary>
    /// The currency text saved with the quote. While SaveToDatabase saves the parts it is
    /// temporarily replaced by DefaultCurrency. When the two differ and ExchangeRate is not zero,
    /// product lines and freight are multiplied by the rate.
    /// </summary>
    private string outputCurrency;
    private string outputCurrencySymbol;
    /// <summary>
    /// Starts at 1. An XML load leaves it unchanged when the stored text does not parse.
    /// </summary>
    private double exchangeRate;
    private string defaultCurrency;
    /// <summary>
    /// List positions kept with the project. LoadFromDatabase resets the three last-index values to
    /// -1 and the three top-index values to 0.
    /// </summary>
    private int lastFanIndex;
    private int lastSilencerIndex;
    private int fanTopIndex;
    private int silencerTopIndex;
    private int lastOtherItemIndex;
    private int otherItemTopIndex;
    /// <summary>
    /// The three priced parts. Each keeps its own lines, notes, consultant, status and plan costs,
    /// and is saved, loaded and printed through its own methods, with this project as owner.
    /// </summary>
    public QuotePart Fans;
    public QuotePart Silencers;
    public QuotePart OtherItems;
    public Type DataType;
    /// <summary>
    /// When true, the summary page and the last Other Items page add a tax line and a tax-inclusive
    /// total, labelled with TaxName.
    /// </summary>
    private bool showTax;
    private string taxName;
    /// <summary>
    /// Set by the load and save methods before they return false; callers read it for the message
    /// to show.
    /// </summary>
    private string lastError;
    /// <summary>
    /// Filled by GetLastSaved from the LastSavedUser column of the quote row.
    /// </summary>
    private string lastSavedUser;
    private string fileName;
    public string ProjectNotes;
    /// <summary>
    /// Saved to the PurchaseOrder column and printed as ORDER NUMBER on the acknowledgement. An
    /// empty column on load keeps the current value.
    /// </summary>
    private string customerPurchaseOrderNumber;
    /// <summary>
    /// Filled by LoadStandardCondition from the summary note with OrderIndex 0, or with a fixed
    /// sentence when none is found.
    /// </summary>
    private string standardCondition;
    /// <summary>
    /// The number and revision as last loaded or saved. SaveToDatabase compares against them: a
    /// different number triggers the existence check, and a different revision forces a new quote
    /// row. CheckHistory does nothing while savedQuoteNumber is empty.
    /// </summary>
    private string savedQuoteNumber;
    private string savedRevision;
    private string quoteNumber;
    private string revision;
    private string name;
    private string builder;
    /// <summary>
    /// Categories of the selected ancillaries, rebuilt from scratch by
    /// BuildSilencerAncillaryCategories and BuildFanAncillaryCategories. ancillaryCategoryLookup
    /// holds custom categories for codes the catalog does not know; each builder replaces it, so
    /// the two builds never share custom entries.
    /// </summary>
    private ArrayList silencerAncillaryCategories;
    private ArrayList fanAncillaryCategories;
    private Hashtable ancillaryCategoryLookup;
    /// <summary>
    /// Percentages as entered. savedAcceptChance is the value last loaded or saved, and
    /// SaveToDatabase writes a change_log row when acceptChance differs from it.
    /// </summary>
    private double acceptChance;
    private double orderProgress;
    private double savedAcceptChance;
    /// <summary>
    /// Passed to the constructor and exposed as TheFanManager. It draws page headers and supplies
    /// the other-item and ancillary categories. Most print paths check it for null before drawing
    /// headers.
    /// </summary>
    private AncillaryCatalog catalog;
    /// <summary>
    /// Backing delegate for the PropertyChanged event. The event accessors combine subscribers into
    /// it, and OnPropertyChanged calls it.
    /// </summary>
    private PropertyChangedEventHandler propertyChanged;
    /// <summary>
    /// Six parallel slots for the Item Availability block. ParseConditions fixes labels 0 to 2 and
    /// reads labels and values 3 to 5 from the Conditions string. SaveToDatabase writes values 0 to
    /// 2 first, then labels and values from 3 onward.
    /// </summary>
    public string[] ItemLabels;
    public string[] ItemValues;
    /// <summary>
    /// Free text for the order acknowledgement; each is split on newlines and printed one line at a
    /// time under its own heading.
    /// </summary>
    public string DespatchRequirements;
    public string DeliveryArrangement;
    /// <summary>
    /// PrimaryContractor is the record whose id matches SelectedContractorId. ContactContractor is
    /// the addressee kept in the Conditions string, and the summary page prefers it when present.
    /// </summary>
    public ContractorRecord PrimaryContractor;
    public ContractorRecord ContactContractor;
    /// <summary>
    /// ProductLine rows that ParseConditions reads from the Conditions string and SaveToDatabase
    /// writes back. Lines with an empty ProductName are skipped in totals, printing and saving
    /// alike.
    /// </summary>
    public ArrayList ProductLines;
    /// <summary>
    /// Shared default headings. The summary page falls back to element 0 of each when
    /// PrimaryHeading or SecondaryHeading is null.
    /// </summary>
    public static SectionHeader[] BaseHeadings = { new SectionHeader("Base Quote", ""), new SectionHeader("Option 1", "As per Specification") };
    public static SectionHeader[] AlternativeHeadings = { new SectionHeader("Alternatives", ""), new SectionHeader("Option 2", "Industry standard selections") };
    /// <summary>
    /// Per-project lists made from the default headings by the constructor. Adding to or removing
    /// from them leaves the shared static arrays as they are.
    /// </summary>
    public ArrayList BaseHeadingList;
    public ArrayList AlternativeHeadingList;
    /// <summary>
    /// Parallel arrays: SummaryNoteTexts[i] is the text of note SummaryNoteIds[i]. They stay null
    /// until ParseConditions or LoadDefaultSummaryNotes fills them, and SaveToDatabase stops
    /// reading ids at the first -1 or 0.
    /// </summary>
    public int[] SummaryNoteIds;
    public string[] SummaryNoteTexts;
    /// <summary>
    /// Converted with ExchangeRate when printed, under the same rule as product lines. It is
    /// carried in the Conditions string and is not part of GetTotalCost.
    /// </summary>
    private double freightCharges;
    /// <summary>
    /// Label for the freight row, "Freight" when empty. It and FreightSortOrder travel in the
    /// Conditions string.
    /// </summary>
    public string FreightLabel;
    public int FreightSortOrder;
    /// <summary>
    /// Contractors linked to the quote through quote_contractors: the local ones (Source 0) and,
    /// when a second connection is given, those from it (Source 1). SaveContractors rewrites all of
    /// them.
    /// </summary>
    public ArrayList Contractors;
    /// <summary>
    /// ProformaJobSheet objects for every revision of this quote number, numbered from 1 by
    /// LoadProformaJobs.
    /// </summary>
    public ArrayList ProformaJobs;
    /// <summary>
    /// ConfigItem pairs of name and id from quote_types, in name order.
    /// </summary>
    public ArrayList ProjectTypes;
    /// <summary>
    /// Custom column headings for the summary page, read from the last field of the Conditions
    /// string; null means the defaults apply.
    /// </summary>
    public SectionHeader PrimaryHeading;
    public SectionHeader SecondaryHeading;

    /// <summary>
    /// Id of the chosen contractor, 0 for none. LoadFromDatabase reads it only when the
    /// SelectedContractor name column is not empty, and it decides each contractor's quote status.
    /// </summary>
    public int SelectedContractorId;

    /// <summary>
    /// Backing value of SelectedContractorName. Because the field is public, writing it directly
    /// does not set IsUnsaved.
    /// </summary>
    public string SelectedContractorNameValue;

    /// <summary>
    /// Backing values of ProjectCategoryID and QuoteTypeID. Writing these fields directly does not
    /// set IsUnsaved; the properties do.
    /// </summary>
    public int projectCategoryIdValue;
    public int quoteTypeIdValue;

    #region "Constructors"
    /// <summary>
    /// Starts a blank project: no row id, today's date, empty texts, three empty parts owned by
    /// this project, and the default headings. The catalog argument is kept for headers and
    /// categories.
    /// </summary>
    public QuoteProject(AncillaryCatalog er) {
        QuoteID = 0;
        QuoteDate = DateTime.Now;
        // Estimated order date defaults to seven months ahead. LoadFromDatabase uses the same
        // offset from QuoteDate when the stored date is empty.
        EstimatedDate = DateTime.Now.AddMonths(7);
        // Assigned to the fields rather than through the tracked setters, so these blanks do not
        // count as edits.
        quoteNumber = "";
        revision = "";
        name = "";
        IsUnsaved = false;
        catalog = er;
        // Each part is created with this project as its owner and its own kind.
        Fans = new QuotePart(this, QuotePart.PartKind.Fan2);
        Silencers = new QuotePart(this, QuotePart.PartKind.Silencer);
        OtherItems = new QuotePart(this, QuotePart.PartKind.Other);
        savedQuoteNumber = "";
        savedRevision = "";
        // A fixed early date stands for "never saved". GetLastSaved and LoadFromDatabase use the
        // same placeholder when no save time is stored.
        LastSavedDate = DateTime.Parse("2000-01-01");
        OutputCurrencySymbol = "";
        OutputCurrency = "";
        DefaultCurrency = "";
        Comments = new ArrayList();
        ProformaJobs = new ArrayList();
        ProductLines = new ArrayList();
        ProjectTypes = new ArrayList();
        // Accept chance starts at 50 and savedAcceptChance matches it, so a fresh quote logs no
        // Accept Chance change until the value is edited.
        acceptChance = 50;
        ExchangeRate = 1;
        AirflowUnitsOutput = 0;
        PressureUnitsOutput = 0;
        SpeedUnitsOutput = 0;
        // Copies of the static heading arrays, so per-project edits do not touch the shared
        // defaults.
        this.BaseHeadingList = new ArrayList((ICollection)BaseHeadings);
        this.AlternativeHeadingList = new ArrayList((ICollection)AlternativeHeadings);
        savedAcceptChance = 50;
        // Defaults that LoadProbabilitySetting overrides from the settings table, and restores
        // when that read fails.
        IsProbabilitySet = true;
        IsProbabilityForce = false;
        CustomerPurchaseOrderNumber = string.Empty;
        StandardCondition = string.Empty;
        PrintAlert = false;
    }
    #endregion

    #region "Properties"
    public bool IsProbabilitySet {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return probabilitySet;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set {
            probabilitySet = value;
        }
    }

    public bool IsProbabilityForce {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return probabilityForce;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set {
            probabilityForce = value;
        }
    }

    public bool IsUnsaved {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return isUnsaved;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set {
            isUnsaved = value;
        }
    }

    public bool IsHistorical {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return isHistorical;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set {
            isHistorical = value;
        }
    }

    public bool IsOldVersion {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return isOldVersion;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set {
            isOldVersion = value;
        }
    }

    public bool HasHistory {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return hasHistory;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set {
            hasHistory = value;
        }
    }

    public bool HasDuplicates {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return hasDuplicates;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set {
            hasDuplicates = value;
        }
    }

    public bool ShowDecimal {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return showDecimal;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set {
            showDecimal = value;
        }
    }

    public string FilePath {
        get {
            return filePath;
        }
        set {
            filePath = value;
        }
    }

    public int QuoteID {
        get {
            return quoteId;
        }
        set {
            quoteId = value;
        }
    }

    public string DuplicateQuoteNumber {
        get {
            return duplicateQuoteNumber;
        }
        set {
            duplicateQuoteNumber = value;
        }
    }

    /// <summary>
    /// Tracked setter: a different value sets IsUnsaved, while an equal one leaves it alone. Loads
    /// assign through setters like this one, so they clear IsUnsaved themselves at the end.
    /// </summary>
    public string QuoteNumber {
        get {
            return quoteNumber;
        }
        set {
            if (value != quoteNumber) {
                quoteNumber = value;
                IsUnsaved = true;
            }
        }
    }

    public string Revision {
        get {
            return revision;
        }
        set {
            if (value != revision) {
                revision = value;
                IsUnsaved = true;
            }
        }
    }

    public DateTime QuoteDate {
        get {
            return quoteDate;
        }
        set {
            quoteDate = value;
        }
    }

    public DateTime EstimatedDate {
        get {
            return estimatedDate;
        }
        set {
            estimatedDate = value;
        }
    }

    public DateTime LastSavedDate {
        get {
            return lastSavedDate;
        }
        set {
            lastSavedDate = value;
        }
    }

    public string Name {
        get {
            return name;
        }
        set {
            if (value != name) {
                name = value;
                IsUnsaved = true;
            }
        }
    }

    /// <summary>
    /// Tracked like QuoteNumber. After each database save it is also compared with
    /// savedAcceptChance, so a change is logged once. LoadFromDatabase writes the field directly,
    /// so loading does not count as an edit.
    /// </summary>
    public double AcceptChance {
        get {
            return acceptChance;
        }
        set {
            if (value != acceptChance) {
                acceptChance = value;
                IsUnsaved = true;
            }
            else if (value == 0) {
                acceptChance = 0;
            }
        }
    }

    /// <summary>
    /// Written to the OrderProgress column with NumberUtilities.ToInvariantString and read back
    /// with NumberUtilities.ParseDouble.
    /// </summary>
    public double OrderProgress {
        get {
            return orderProgress;
        }
        set {
            if (value != orderProgress) {
                orderProgress = value;
                IsUnsaved = true;
            }
        }
    }

    public string LoggedInUser {
        get {
            return loggedInUser;
        }
        set {
            loggedInUser = value;
        }
    }

    public string SalesPerson {
        get {
            return salesPerson;
        }
        set {
            salesPerson = value;
        }
    }

    public int sSPUserLevel {
        get {
            return userLevel;
        }
        set {
            userLevel = value;
        }
    }

    public int AirflowUnitsOutput {
        get {
            return airflowUnitsOutput;
        }
        set {
            airflowUnitsOutput = value;
        }
    }

    public int PressureUnitsOutput {
        get {
            return pressureUnitsOutput;
        }
        set {
            pressureUnitsOutput = value;
        }
    }

    public int SpeedUnitsOutput {
        get {
            return speedUnitsOutput;
        }
        set {
            speedUnitsOutput = value;
        }
    }

    public string Builder {
        get {
            return builder;
        }
        set {
            if (value != builder) {
                builder = value;
                IsUnsaved = true;
            }
        }
    }

    public int BuilderID {
        get {
            return builderId;
        }
        set {
            builderId = value;
        }
    }

    /// <summary>
    /// Tracked setter over the public SelectedContractorNameValue field; SaveToDatabase writes NULL
    /// when the name is empty.
    /// </summary>
    public string SelectedContractorName {
        get {
            return this.SelectedContractorNameValue;
        }
        set {
            if (value != this.SelectedContractorNameValue) {
                this.SelectedContractorNameValue = value;
                IsUnsaved = true;
            }
        }
    }

    public int ProjectCategoryID {
        get {
            return this.projectCategoryIdValue;
        }
        set {
            if (value != this.projectCategoryIdValue) {
                this.projectCategoryIdValue = value;
                IsUnsaved = true;
            }
        }
    }

    public int QuoteTypeID {
        get {
            return this.quoteTypeIdValue;
        }
        set {
            if (value != this.quoteTypeIdValue) {
                this.quoteTypeIdValue = value;
                IsUnsaved = true;
            }
        }
    }

    public bool IfFileOpen {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return ifFileOpen;
        }

        [param: MarshalAs(UnmanagedType.U1)]
        set {
            ifFileOpen = value;
        }
    }

    public bool PrintAlert {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return printAlert;
        }

        [param: MarshalAs(UnmanagedType.U1)]
        set {
            printAlert = value;
        }
    }

    public double CommissionPercent {
        get {
            return commissionPercent;
        }
        set {
            commissionPercent = value;
        }
    }

    public double CommissionValue {
        get {
            return commissionValue;
        }
        set {
            commissionValue = value;
        }
    }

    public string OutputCurrency {
        get {
            return outputCurrency;
        }
        set {
            outputCurrency = value;
        }
    }

    public string OutputCurrencySymbol {
        get {
            return outputCurrencySymbol;
        }
        set {
            outputCurrencySymbol = value;
        }
    }

    public double ExchangeRate {
        get {
            return exchangeRate;
        }
        set {
            exchangeRate = value;
        }
    }

    public string DefaultCurrency {
        get {
            return defaultCurrency;
        }
        set {
            defaultCurrency = value;
        }
    }

    public int LastFanIndex {
        get {
            return lastFanIndex;
        }
        set {
            lastFanIndex = value;
        }
    }

    public int LastSilencerIndex {
        get {
            return lastSilencerIndex;
        }
        set {
            lastSilencerIndex = value;
        }
    }

    public int FanTopIndex {
        get {
            return fanTopIndex;
        }
        set {
            fanTopIndex = value;
        }
    }

    public int SilencerTopIndex {
        get {
            return silencerTopIndex;
        }
        set {
            silencerTopIndex = value;
        }
    }

    public int LastOtherItemIndex {
        get {
            return lastOtherItemIndex;
        }
        set {
            lastOtherItemIndex = value;
        }
    }

    public int OtherItemTopIndex {
        get {
            return otherItemTopIndex;
        }
        set {
            otherItemTopIndex = value;
        }
    }

    /// <summary>
    /// Hand-written accessors keep subscribers in propertyChanged. Delegate.Remove of a handler
    /// that was never added leaves the list unchanged.
    /// </summary>
    public virtual event PropertyChangedEventHandler PropertyChanged {
        add {
            propertyChanged = (PropertyChangedEventHandler)Delegate.Combine(propertyChanged, value);
        }
        remove {
            propertyChanged = (PropertyChangedEventHandler)Delegate.Remove(propertyChanged, value);
        }
    }

    public bool ShowTax {
        [return: MarshalAs(UnmanagedType.U1)]
        get {
            return showTax;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set {
            showTax = value;
        }
    }

    public string TaxName {
        get {
            return taxName;
        }
        set {
            taxName = value;
        }
    }

    public string LastError {
        get {
            return lastError;
        }
        set {
            lastError = value;
        }
    }

    public string LastSavedUser {
        get {
            return lastSavedUser;
        }
        set {
            lastSavedUser = value;
        }
    }

    /// <summary>
    /// Exposes the catalog given to the constructor. There is no setter, so the same catalog serves
    /// the project for its whole life.
    /// </summary>
    public AncillaryCatalog TheFanManager {
        get {
            return catalog;
        }
    }

    public string FileName {
        get {
            return fileName;
        }
        set {
            fileName = value;
        }
    }

    public string CustomerPurchaseOrderNumber {
        get {
            return customerPurchaseOrderNumber;
        }
        set {
            customerPurchaseOrderNumber = value;
        }
    }

    public string StandardCondition {
        get {
            return standardCondition;
        }
        set {
            standardCondition = value;
        }
    }

    public double FreightCharges {
        get {
            return freightCharges;
        }
        set {
            freightCharges = value;
        }
    }
    #endregion

    /// <summary>
    /// Writes the project to an XML file at path er. The file holds a fixed identifying comment,
    /// then a Project element with a Version attribute, whose children come from one hashtable of
    /// header values plus a nested hashtable for each part. LoadFromFile reads the same keys back.
    /// Exceptions from XmlDocument.Save propagate to the caller.
    /// </summary>
    public void SaveToFile(string er)
    {
        Hashtable es = null;
        XmlDocument et = null;
        XmlElement eu = null;
        XmlAttribute ev = null;
        XmlNode ew = null;
        et = new XmlDocument();
        // LoadFromFile identifies the format by comparing the document's first node with this
        // exact comment text, so the two strings must stay identical.
        et.AppendChild((XmlNode)et.CreateComment("Ixnonia Group Project Data File"));
        eu = et.CreateElement("Project");
        ev = et.CreateAttribute("Version");
        // LoadFromFile throws DataException for any Version below this value, so raising it here
        // locks out older readers of files written now.
        ev.Value = 301.ToString();
        eu.SetAttributeNode(ev);
        es = new Hashtable();
        es.Add("QuoteNumber", QuoteNumber);
        es.Add("Revision", Revision);
        es.Add("Builder", Builder);
        es.Add("ProjectName", Name);
        DateTime quoteDateValue = this.QuoteDate;
        // Stored as yyyy-MM-dd. LoadFromFile parses it with DateTime.Parse and falls back to the
        // current time if that fails.
        es.Add("QuoteDate", quoteDateValue.ToString("yyyy-MM-dd"));
        es.Add("Currency", OutputCurrency);
        // Stored as a double. LoadFromFile accepts its text with either a point or a lone comma as
        // the decimal mark.
        es.Add("ExchangeRate", ExchangeRate);
        es.Add("Contractor", SelectedContractorName);
        es.Add("QuoteType", QuoteTypeID);
        // Each part turns itself into a nested hashtable that its LoadFromHashtable reads back. On
        // load, OtherItems is the only part whose key is checked for presence.
        es.Add("Fans", Fans.ToHashtable());
        es.Add("Silencers", Silencers.ToHashtable());
        es.Add("OtherItems", OtherItems.ToHashtable());
        ew = (XmlNode)eu;
        DataUtilities.AppendHashtableToXml(ref ew, es);
        et.AppendChild((XmlNode)eu);
        et.Save(er);
        // Cleared only after Save has returned; if writing the file throws, the project stays
        // marked unsaved.
        IsUnsaved = false;
    }

    /// <summary>
    /// Saves this revision through the ODBC connection and returns false with LastError if the
    /// number is already taken or any step throws. It makes sure there is a quote number, checks
    /// that a new number is free, deactivates every row with the number, opens a logging row, and
    /// inserts a quote row if needed. It then updates the row's columns, saves the parts, comments
    /// and contractors, stores the Conditions string, refreshes HasHistory, marks the log
    /// successful, and logs status and accept-chance changes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool SaveToDatabase(OdbcConnection er)
    {
        OdbcCommand eu = null;
        ProductLine ev;
        string ex;
        bool ey;
        int ez;
        int fb;
        string fd;
        string fe;
        string ff = null;
        int fg;
        string fi;
        OdbcDataReader fj = null;
        string es = null;
        string et;
        string fk;
        char[] fl;
        string fm;
        string fn;
        string fo;
        string fp;
        string fq;
        string fr;
        string fs;
        int ft;
        string fu;
        // check if this quote already exists
        try {
            // A blank number is replaced by the next monthly number from GenerateQuoteNumber
            // before anything is written.
            if (QuoteNumber.Length == 0) {
                this.GenerateQuoteNumber(er);
            }
            ey = false;
            // DoEvents lets the window repaint between the database round trips of this long save.
            Application.DoEvents();
            // Runs only when the number differs from the one last loaded or saved, so re-saving a
            // quote under its own number passes. Rows with IsActiveRevision 1 or -1 count as
            // taken; rows with 0 do not.
            if (savedQuoteNumber != QuoteNumber) {
                eu = new OdbcCommand("SELECT ID FROM quote WHERE QuoteNumber = ? AND (IsActiveRevision=1 OR IsActiveRevision=-1);", er);
                eu.Parameters.AddWithValue("@QuoteNumber", QuoteNumber);
                fj = eu.ExecuteReader();
                if (fj.HasRows) {
                    LastError = "This quote already exists!";
                    return false;
                }
                fj.Close();
            }
            Application.DoEvents();
            // Every row with this number becomes inactive here, whatever its state. The UPDATE
            // further down sets the row being saved back to 1, so afterwards it is the only active
            // row for the number.
            eu = new OdbcCommand("UPDATE quote SET IsActiveRevision = 0 WHERE QuoteNumber = ?;", er);
            eu.Parameters.AddWithValue("@QuoteNumber", QuoteNumber);
            eu.ExecuteNonQuery();
            // ODBC markers are positional, so a NULL literal is written where a value is absent,
            // and a parameter is added only for each "?" actually present. Every optional column
            // below uses the same pattern.
            if (string.IsNullOrEmpty(LoggedInUser))
            {
                fu = "NULL";
            }
            else {
                fu = "?";
            }
            // The logging row starts with Success 0 and is set to 1 near the end, so a save that
            // throws leaves a row still at 0. It records the number of fan lines and of fan notes.
            eu = new OdbcCommand("INSERT INTO logging(QuoteNumber,LogDate,SalesMan,Success,Initial,Fans,Comments) VALUES(?,'"
                + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'," + fu + ",0,1," + this.Fans.Parts.Count + "," + this.Fans.Notes.Count + ");", er);
            eu.Parameters.AddWithValue("@QuoteNumber", QuoteNumber);
            if (!string.IsNullOrEmpty(LoggedInUser)) {
                eu.Parameters.AddWithValue("@SalesMan", LoggedInUser);
            }
            eu.ExecuteNonQuery();
            // reference the log record just created
            ez = DataUtilities.GetLastInsertId(er);
            // A changed revision means a new quote row. Clearing QuoteID sends the code into the
            // insert branch, while the older row keeps its own data and becomes history.
            if (savedRevision != Revision) {
                QuoteID = 0;
                HasHistory = true;
            }
            // New row: insert the number and revision, with zero placeholders for the other
            // columns that the full UPDATE below fills in. ey stays true, so the parts and
            // comments are inserted under the new id instead of updating rows that belong to the
            // previous one.
            if (QuoteID == 0) {
                ey = true;
                LastSavedDate = this.GetServerTime(er);
                fi = "?";
                if (Revision.Length == 0) {
                    fi = "NULL";
                }
                eu = new OdbcCommand("INSERT INTO quote (QuoteNumber, IsActiveRevision, Revision, BuilderID, SelectedContractorID, ProjectCategoryID,TotalCost,QuoteType,LastSaved) VALUES (?, 1, "
                    + fi + ",0,0,0,0,0,'" + LastSavedDate.ToString("yyyy-MM-dd HH:mm:ss") + "');", er);
                eu.Parameters.AddWithValue("@QuoteNumber", QuoteNumber);
                if (Revision.Length > 0) {
                    eu.Parameters.AddWithValue("@Revision", Revision);
                }
                eu.ExecuteNonQuery();
                QuoteID = DataUtilities.GetLastInsertId(er);
                // An insert without a revision change means the quote itself is new, so the fans'
                // current status is logged as its first value.
                if (savedRevision == Revision) {
                    this.LogChange(er, "Status", (double)this.Fans.Status, (int)this.Fans.PartType);
                }
            }
            // The real output currency is kept in ff, saved to the OutputCurrency column, and
            // restored after the parts are saved; until then OutputCurrency equals
            // DefaultCurrency. The catch block restores it too if anything fails after this point.
            ff = OutputCurrency;
            OutputCurrency = DefaultCurrency;

            LastSavedDate = this.GetServerTime(er);
            ft = ShowDecimal ? 1 : 0;
            DateTime saveme = LastSavedDate;
            DateTime estimated = EstimatedDate;
            // Each optional value gets "?" or NULL. Parameters are then added in exactly the order
            // of the markers in the SQL: QuoteNumber, Revision, Project, Builder,
            // SelectedContractor, OutputCurrency, SalesMan, DuplicateQuoteNumber, LastSavedUser,
            // PurchaseOrder. Moving a column in the string needs the same move below.
            fs = string.IsNullOrEmpty(DuplicateQuoteNumber) ? "NULL" : "?";
            fr = string.IsNullOrEmpty(SalesPerson) ? "NULL" : "?";
            fq = string.IsNullOrEmpty(ff) ? "NULL" : "?";
            // Computed while OutputCurrency equals DefaultCurrency, so GetProductLinesBaseTotal
            // applies no exchange rate here. The column gets the value formatted with no decimals,
            // without freight.
            double totalCost = this.GetTotalCost();
            DateTime qd = QuoteDate;
            fp = string.IsNullOrEmpty(SelectedContractorName) ? "NULL" : "?";
            fo = string.IsNullOrEmpty(Builder) ? "NULL" : "?";
            fn = string.IsNullOrEmpty(Name) ? "NULL" : "?";
            fm = string.IsNullOrEmpty(Revision) ? "NULL" : "?";

            eu = new OdbcCommand("UPDATE quote SET QuoteNumber = ?"
                        + ", IsActiveRevision = 1"
                        + ", Revision = " + fm
                        + ", Project = " + fn
                        + ", Builder = " + fo
                        + ", BuilderID = " + BuilderID
                        + ", SelectedContractorID = " + this.SelectedContractorId
                        + ", SelectedContractor = " + fp
                        + ", QuoteDate = '" + qd.ToString("yyyy-MM-dd") + "'"
                        + ", TotalCost = " + totalCost.ToString("0")
                        + ", CommissionPercent = " + NumberUtilities.ToInvariantString(CommissionPercent)
                        + ", CommissionValue = " + NumberUtilities.ToInvariantString(CommissionValue)
                        + ", OutputCurrency = " + fq
                        + ", ExchangeRate = " + NumberUtilities.ToInvariantString(ExchangeRate)
                        + ", ProjectCategoryID = " + ProjectCategoryID
                        + ", QuoteType = " + QuoteTypeID
                        + ", SalesMan = " + fr
                        + ", DuplicateQuoteNumber = " + fs
                        + ", AcceptChance = " + NumberUtilities.ToInvariantString(AcceptChance)
                        + ", OrderProgress = " + NumberUtilities.ToInvariantString(OrderProgress)
                        + ", EstimatedDate = '" + estimated.ToString("yyyy-MM-dd") + "'"
                        + ",LastSaved = '" + saveme.ToString("yyyy-MM-dd HH:mm:ss") + "'"
                        + ",LastSavedUser = ?"
                        + ",ShowDecimal = " + ft
                        + ",PurchaseOrder= ?"
                        + " WHERE ID=" + QuoteID + ";", er);
            // Added in the same order as the "?" markers above; an optional parameter is added
            // only when its marker is "?".
            eu.Parameters.AddWithValue("@QuoteNumber", QuoteNumber);
            if (!string.IsNullOrEmpty(Revision)) {
                eu.Parameters.AddWithValue("@Revision", Revision);
            }
            if (!string.IsNullOrEmpty(Name)) {
                eu.Parameters.AddWithValue("@Project", Name);
            }
            if (!string.IsNullOrEmpty(Builder)) {
                eu.Parameters.AddWithValue("@Builder", Builder);
            }
            if (!string.IsNullOrEmpty(SelectedContractorName)) {
                eu.Parameters.AddWithValue("@SelectedContractor", SelectedContractorName);
            }
            if (!string.IsNullOrEmpty(ff)) {
                eu.Parameters.AddWithValue("@OutputCurrency", ff);
            }
            if (!string.IsNullOrEmpty(SalesPerson)) {
                eu.Parameters.AddWithValue("@SalesMan", SalesPerson);
            }
            if (!string.IsNullOrEmpty(DuplicateQuoteNumber)) {
                eu.Parameters.AddWithValue("@DuplicateQuoteNumber", DuplicateQuoteNumber);
            }
            // These two always have a marker, so null is replaced by an empty string instead of
            // switching to NULL.
            eu.Parameters.AddWithValue("@LastSavedUser", LoggedInUser ?? string.Empty);
            eu.Parameters.AddWithValue("@PurchaseOrder", CustomerPurchaseOrderNumber ?? string.Empty);
            eu.ExecuteNonQuery();
            Application.DoEvents();
            // Each part saves its lines under QuoteID; ey tells them whether the quote row was
            // just inserted.
            this.Fans.SaveToDatabase(er, ey);
            this.Silencers.SaveToDatabase(er, ey);
            this.OtherItems.SaveToDatabase(er, ey);
            OutputCurrency = ff;
            // Comments are replaced in three steps. Existing rows move to the negated id, each
            // comment in the list is saved with the positive QuoteID in its values, and rows still
            // at the negated id, which belong to comments no longer in the list, are deleted. With
            // QuoteID 57, rows go to -57 and only the leftovers at -57 are removed.
            eu = new OdbcCommand("UPDATE quote_comments SET QuoteID=" + (QuoteID * -1) + " WHERE QuoteID=" + QuoteID + ";", er);
            eu.ExecuteNonQuery();
            for (int fc = 0; fc < this.Comments.Count; fc++) {
                (this.Comments[fc] as ProjectComment).SaveComment(er, QuoteID, ey);
            }
            eu = new OdbcCommand("DELETE FROM quote_comments WHERE QuoteID=" + (QuoteID * -1) + ";", er);
            eu.ExecuteNonQuery();
            Application.DoEvents();
            // Contractors go through the same negate, rewrite and delete steps inside
            // SaveContractors.
            this.SaveContractors(er);

            // From here on the quote counts as saved under this number and revision, so the next
            // save skips the existence check and the new-row branch.
            this.savedQuoteNumber = this.QuoteNumber;
            this.savedRevision = this.Revision;
            // ItemValues stays null until ParseConditions has run, as LoadFromDatabase does;
            // without it this save writes no Conditions value.
            if ((this.ItemValues != null)) {
                // The Conditions string is tab-separated and read back field by field by
                // ParseConditions: values 0 to 2, freight, labels 3 to 5, values 3 to 5, the
                // product line count and four fields per line, then freight label, freight sort
                // order, note ids and tax percentages, and finally the optional contact and
                // headings.
                et = this.ItemValues[0] + "\t"
                    + this.ItemValues[1] + "\t"
                    + this.ItemValues[2] + "\t";
                double freight = FreightCharges;
                et = et + freight.ToString() + "\t";

                // With the six slots that ParseConditions creates, these two loops write exactly
                // three labels and then three values, the counts ParseConditions reads back.
                for (int fa = 3; fa < this.ItemLabels.Length; fa++) {
                    et = et + this.ItemLabels[fa] + "\t";
                }
                for (int fa = 3; fa < this.ItemValues.Length; fa++) {
                    et = et + this.ItemValues[fa] + "\t";
                }
                fg = 0;
                ex = string.Empty;
                fe = string.Empty;
                // Only named product lines are written, and fg counts them so the count field
                // matches the fields that follow. Their tax percentages go to a separate comma
                // list in the same order.
                for (fb = 0; fb < this.ProductLines.Count; fb++) {
                    ev = this.ProductLines[fb] as ProductLine;
                    if (!string.IsNullOrEmpty(ev.ProductName)) {
                        fg = fg + 1;
                        double alterPrice = ev.ProductAlternativePrice;
                        double basePrice = ev.ProductBaseprice;
                        int qty = ev.ProductQuantity;
                        ex = ex + (qty.ToString() + "\t"
                                    + basePrice.ToString() + "\t"
                                    + alterPrice.ToString() + "\t"
                                    + ev.ProductName + "\t");
                        double perW = ev.GSTPercentage;
                        fe = fe + (perW.ToString() + ",");
                    }
                }
                fl = new char[1];
                fl[0] = '\t';
                // Dropping the last tab puts exactly one separator after the lines. With no lines
                // ex stays empty, so the text reads "0", an empty field, then the freight label;
                // ParseConditions steps over that empty field when the count is 0. With two lines
                // it reads "2", eight line fields, then the freight label.
                ex = ex.TrimEnd(fl);
                et = et + (fg + "\t" + ex + "\t");
                if (!string.IsNullOrEmpty(this.FreightLabel))
                {
                    fk = this.FreightLabel;
                }
                else
                {
                    fk = "Freight";
                }
                et = et + (fk + "\t" + this.FreightSortOrder + "\t");
                fd = string.Empty;
                // Default notes are loaded only when no ids were read from Conditions, so a quote
                // saved for the first time gets the default selection.
                this.LoadDefaultSummaryNotes(er);
                // Each id is followed by a comma, and the list ends at the first -1 or 0.
                if ((this.SummaryNoteIds != null)) {
                    for (int ew = 0; ew < this.SummaryNoteIds.Length; ew++) {
                        if (this.SummaryNoteIds[ew] == -1 || this.SummaryNoteIds[ew] == 0) {
                            break;
                        }
                        fd = fd + (this.SummaryNoteIds[ew] + ",");
                    }
                }
                // The tax list keeps its trailing comma. ParseConditions applies its entries to
                // product lines by position, so the empty last entry matches no line.
                et = et + (fd + "\t" + fe);
                // The contact is written as four comma-separated values; ParseConditions
                // recognises it by that count when no field follows it.
                if ((this.ContactContractor != null)) {
                    et = et + "\t"
                        + this.ContactContractor.Contractor + ","
                        + this.ContactContractor.ContactPerson + ","
                        + this.ContactContractor.Fax + ","
                        + this.ContactContractor.EmailAddress;
                }
                // Each heading adds its name and its description, each followed by a comma. Two
                // headings therefore split into five parts, the last one empty, and
                // ParseConditions needs at least four.
                if ((this.PrimaryHeading != null)) {
                    if (!string.IsNullOrEmpty(this.PrimaryHeading.HeadingName)) {
                        es += (this.PrimaryHeading.HeadingName + ",");
                    }
                    else {
                        es += (string.Empty + ",");
                    }
                    if (!string.IsNullOrEmpty(this.PrimaryHeading.HeadingDescription)) {
                        es += (this.PrimaryHeading.HeadingDescription + ",");
                    }
                    else {
                        es += (string.Empty + ",");
                    }
                }
                if ((this.SecondaryHeading != null)) {
                    if (!string.IsNullOrEmpty(this.SecondaryHeading.HeadingName)) {
                        es += (this.SecondaryHeading.HeadingName + ",");
                    }
                    else {
                        es += (string.Empty + ",");
                    }
                    if (!string.IsNullOrEmpty(this.SecondaryHeading.HeadingDescription)) {
                        es += (this.SecondaryHeading.HeadingDescription + ",");
                    }
                    else {
                        es += (string.Empty + ",");
                    }
                }
                // es stays null when neither heading is set, and then no headings field is
                // written.
                if (es != null) {
                    et += "\t" + es;
                }
                // Conditions is sent as a parameter, so the tabs and commas inside it reach the
                // column unchanged.
                eu = new OdbcCommand("UPDATE quote SET Conditions=? WHERE ID=" + QuoteID + ";", er);
                eu.Parameters.AddWithValue("@Conditions", et);
                eu.ExecuteNonQuery();
            }
            // With this save's rows in place, HasHistory now reflects any inactive rows for the
            // number.
            this.CheckHistory(er);
            Application.DoEvents();
            // Reached only when every step above succeeded, so Success 1 marks a complete save.
            eu = new OdbcCommand("UPDATE logging SET Success=1 WHERE ID=" + ez + ";", er);

            eu.ExecuteNonQuery();

            // Each part's status change is logged once. OriginalStatus then catches up, so the
            // next save does not log it again.
            if (this.Fans.Status != this.Fans.OriginalStatus) {
                this.LogChange(er, "Status", (double)this.Fans.Status, (int)this.Fans.PartType);
                this.Fans.OriginalStatus = this.Fans.Status;
            }
            if (this.Silencers.Status != this.Silencers.OriginalStatus) {
                this.LogChange(er, "Status", (double)this.Silencers.Status, (int)this.Silencers.PartType);
                this.Silencers.OriginalStatus = this.Silencers.Status;
            }
            if (this.OtherItems.Status != this.OtherItems.OriginalStatus) {
                this.LogChange(er, "Status", (double)this.OtherItems.Status, (int)this.OtherItems.PartType);
                this.OtherItems.OriginalStatus = this.OtherItems.Status;
            }
            // -1 as part type makes LogChange store NULL in the PartType column.
            if (acceptChance != savedAcceptChance) {
                this.LogChange(er, "Accept Chance", acceptChance, -1);
                savedAcceptChance = acceptChance;
            }
        }
        catch (Exception exc) {
            // Any failure returns false with the message. IsUnsaved stays set, the logging row
            // stays at Success 0, and OutputCurrency is restored when it had already been swapped.
            LastError = "Error Saving project data!\n" + exc.Message;
            if (ff != null) {
                OutputCurrency = ff;
            }
            return false;
        }
        Application.DoEvents();
        IsUnsaved = false;
        return true;
    }

    /// <summary>
    /// Loads each part's plan settings and then the project types. A null connection does nothing.
    /// </summary>
    public void LoadPlanSettings(OdbcConnection er)
    {
        if (er != null)
        {
            this.Fans.LoadPlanSettings(er);
            this.Silencers.LoadPlanSettings(er);
            this.OtherItems.LoadPlanSettings(er);
            this.LoadProjectTypes(er);
        }
    }

    /// <summary>
    /// Reads the Probability row of the settings table, compared without regard to case. "prompt"
    /// clears IsProbabilitySet, "force" also sets IsProbabilityForce, and any other value or no row
    /// leaves the flags as they are. A failed read restores the constructor defaults.
    /// </summary>
    public void LoadProbabilitySetting(OdbcConnection er)
    {
        OdbcDataReader es;
        OdbcCommand et = null;
        es = null;

        try {
            if (er != null) {
                et = new OdbcCommand("SELECT SettingValue FROM settings WHERE settingname=\'"
                    + "Probability" + "\';", er);
                es = et.ExecuteReader();
                // With several rows each is applied in turn, so once "force" has been seen it
                // stays forced even if a "prompt" row follows.
                while (es.Read()) {
                    if ((es[0].ToString().ToLower().Equals("prompt"))) {
                        IsProbabilitySet = false;
                    }
                    else if ((es[0].ToString().ToLower().Equals("force"))) {
                        IsProbabilitySet = false;
                        IsProbabilityForce = true;
                    }
                }
                es.Close();
            }
        }
        catch (Exception) {
            IsProbabilitySet = true;
            IsProbabilityForce = false;
        }
    }

    /// <summary>
    /// Sets HasHistory when the database holds inactive rows (IsActiveRevision 0) with this quote
    /// number. A project never saved or loaded, with an empty savedQuoteNumber, gets false without
    /// a query. Errors go to a message box and leave HasHistory false.
    /// </summary>
    public void CheckHistory(OdbcConnection er)
    {
        OdbcCommand ev = null;
        OdbcDataReader es = null;
        Exception eu = null;
        HasHistory = false;
        if (savedQuoteNumber == "") {
        } else {
            try {
                ev = new OdbcCommand("SELECT COUNT(*) AS HistoryCount FROM quote WHERE QuoteNumber=? AND IsActiveRevision = 0;", er);
                ev.Parameters.AddWithValue("@QuoteNumber", QuoteNumber ?? string.Empty);
                es = ev.ExecuteReader();

                if (es.Read()) {
                    // The count is read through its text and parsed as an int; any value above
                    // zero means at least one earlier revision exists.
                    HasHistory = (int.Parse(es["HistoryCount"].ToString()) > 0);
                }
                es.Close();
            }
            catch (Exception exc) {
                eu = exc;
                MessageBox.Show(("Error checking history!\n" + eu.Message), "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
    }

    /// <summary>
    /// Reloads ProformaJobs for every quote row with this number, all revisions together, and
    /// numbers them 1, 2, 3 in the order the rows arrive. Exceptions are not caught here.
    /// </summary>
    public void LoadProformaJobs(OdbcConnection er)
    {
        OdbcDataReader es;
        ProformaJobSheet et;
        int eu;
        Hashtable ev;
        OdbcCommand ew;
        string ex = null;

        eu = 0;
        // The left join returns one row per quote id even when that quote has no job, with an
        // empty job ID. Rows whose ID does not come out positive are skipped below.
        ex = "SELECT proforma_job.ID,QuoteID,Despatch_Date,Order_No,Job_No,Delivery_Address,Delivery_Charge,Delivery_Instructions,"
            + "Payment_Method,Submitted,Customer_address,Contact_Name,Phone,Special_Instructions,Order_Date,"
            + "Account,Freight,CustomerName,Notes,WareHouse,Courier FROM (SELECT ID  from Quote where quotenumber = ?)AS t2 "
            + "left join proforma_job on proforma_job.QuoteID = t2.ID";
        ew = new OdbcCommand(ex + ";", er);
        ew.Parameters.AddWithValue("@QuoteNumber", QuoteNumber ?? string.Empty);
        es = ew.ExecuteReader();
        this.ProformaJobs = new ArrayList();
        while ((es.Read())) {
            int id = NumberUtilities.ParseRoundedInt(es[0].ToString());
            if (id > 0)
            {
                ++eu;
                ev = DataUtilities.RowToHashtable(es);
                et = new ProformaJobSheet(ev);
                et.m_Project = this;
                // ProformaNumber is the 1-based position among the jobs kept, not the job's
                // database id.
                et.ProformaNumber = eu;
                this.ProformaJobs.Add(et);
            }
        }
        es.Close();
    }

    /// <summary>
    /// Sets HasDuplicates when another active quote row has this number in its DuplicateQuoteNumber
    /// column. Errors go to a message box and leave it false.
    /// </summary>
    public void CheckDuplicates(OdbcConnection er)
    {
        OdbcCommand ev = null;
        OdbcDataReader es = null;
        Exception eu = null;
        HasDuplicates = false;
        try {
            ev = new OdbcCommand("SELECT COUNT(*) AS DuplicatesCount FROM quote WHERE DuplicateQuoteNumber=? AND IsActiveRevision = 1;", er);
            ev.Parameters.AddWithValue("@QuoteNumber", QuoteNumber ?? string.Empty);
            es = ev.ExecuteReader();

            if (es.Read()) {
                HasDuplicates = (int.Parse(es["DuplicatesCount"].ToString()) > 0);
            }
            es.Close();
        }
        catch (Exception exc) {
            eu = exc;
            MessageBox.Show(("Error checking Duplicates!\n" + eu.Message), "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// Rebuilds ProjectTypes from quote_types, taking the id from column 0 and the name from column
    /// 1 by position, so the table's column order matters. The list is replaced as soon as the
    /// query runs, so a failure while reading leaves the rows read so far; failures show a message
    /// box.
    /// </summary>
    public void LoadProjectTypes(OdbcConnection er)
    {
        OdbcCommand ev = null;
        OdbcDataReader es = null;
        Exception et = null;
        ConfigItem eu = null;

        try {
            ev = new OdbcCommand("SELECT * FROM quote_types ORDER BY TypeName;", er);
            es = ev.ExecuteReader();
            this.ProjectTypes = new ArrayList();
            while ((es.Read())) {
                eu = new ConfigItem(es[1].ToString(), Convert.ToInt32(es[0].ToString()));

                this.ProjectTypes.Add(eu);
            }
            es.Close();
        }
        catch (Exception ex) {
            et = ex;
            MessageBox.Show(("Could not load Project Types; please contact support.\n\n"
                            + et.Message), "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    /// <summary>
    /// Loads a project from path er, which may hold one of three formats, tried in order: a binary
    /// fan file, a binary silencer file, or the XML file SaveToFile writes. The header string read
    /// first decides between the binary formats, and anything else is parsed as XML. Flags and
    /// LastError are reset first, and any failure returns false with LastError set.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool LoadFromFile(string er)
    {
        BinaryReader es = null;
        bool ex = false;
        this.IsOldVersion = false;
        this.IsHistorical = false;
        this.HasHistory = false;
        this.HasDuplicates = false;
        this.LastError = "";
        try {
            // The file is read through BinaryReader first even when it is XML; only when neither
            // binary header matches is it loaded again as an XML document.
            es = new BinaryReader(File.Open(er, FileMode.OpenOrCreate, FileAccess.Read));

            // ReadString reads a length-prefixed string; in the binary formats this is the header
            // naming the format and its version.
            string fb = es.ReadString();

            if (fb.Substring(0, 22) == "Mivatra Project File V") {
                // The version text after the header has its points removed and is read as a whole
                // number, so "2.36" becomes 236.
                int fa = int.Parse(fb.Substring(22).Replace(".", ""));
                // Fan files from 231 upward are read; older ones are refused with a message.
                if (fa >= 231) {
                    this.IsOldVersion = true;
                    // Fields are read in file order. The quote number appears twice, and the
                    // second read is the value kept.
                    this.QuoteNumber = es.ReadString();
                    this.Revision = es.ReadString();
                    this.Name = es.ReadString();
                    this.Fans.Consultant = es.ReadString();
                    this.SalesPerson = es.ReadString();
                    this.QuoteNumber = es.ReadString();
                    // A bad date is ignored and QuoteDate keeps its value. The string has already
                    // been consumed, so the read position stays in step with the file.
                    try {
                        CultureInfo ic = CultureInfo.InvariantCulture;
                        DateTime result = DateTime.ParseExact(es.ReadString(), "dd/MM/yyyy", ic);
                        this.QuoteDate = result;
                    } catch (Exception) {
                    }
                    int fp = es.ReadInt32();
                    // Each note is stored as a length, its characters, a position and a page, in
                    // that order.
                    for (int fi = 0; fi < fp; fi++) {
                        QuotePart.QuoteNote fj = new QuotePart.QuoteNote();
                        // A length is one byte, or the byte 255 followed by a 16-bit length for
                        // longer text: byte 40 means 40 characters, while 255 then 300 means 300.
                        int fh = es.ReadByte();
                        if (fh == 255) {
                            fh = es.ReadUInt16();
                        }
                        fj.Text = new string(es.ReadChars(fh));
                        fj.Position = es.ReadInt32();
                        fj.Page = es.ReadInt32();
                        this.Fans.Notes.Add(fj);
                    }
                    // Two more strings in the same length format are skipped, and a third one only
                    // in versions 236 and 237.
                    int fg = es.ReadByte();
                    if (fg == 255) {
                        fg = es.ReadUInt16();
                    }
                    es.ReadChars(fg);
                    int ff = es.ReadByte();
                    if (ff == 255) {
                        ff = es.ReadUInt16();
                    }
                    es.ReadChars(ff);
                    if ((fa >= 236 && fa <= 237)) {
                        int fe = es.ReadByte();
                        if (fe == 255) {
                            fe = es.ReadUInt16();
                        }
                        es.ReadChars(fe);
                    }
                    // Four plan cost values, and a fifth from version 236 on, each read as a
                    // 16-bit number.
                    this.Fans.PlanCosts[0] = es.ReadInt16();
                    this.Fans.PlanCosts[1] = es.ReadInt16();
                    this.Fans.PlanCosts[2] = es.ReadInt16();
                    this.Fans.PlanCosts[3] = es.ReadInt16();
                    if (fa >= 236) {
                        this.Fans.PlanCosts[4] = es.ReadInt16();
                    }
                    // The fields between the plan costs and the lines are read and dropped so the
                    // position reaches the first fan record; only the line count is kept.
                    es.ReadString();
                    int fanCount = es.ReadInt16();
                    es.ReadByte();
                    es.ReadByte();
                    es.ReadInt16();
                    int ee = es.ReadInt16();
                    es.ReadChars(ee);
                    while ((fanCount > 0)) {
                        fanCount = fanCount - 1;
                        // Each FanSelectionLine reads its own record and needs the file version to
                        // know the layout. A 16-bit separator follows a record unless the stream
                        // is at its end.
                        FanSelectionLine ga = new FanSelectionLine(es, fa);
                        this.Fans.AddPart(ga);
                        if (es.PeekChar() != -1) {
                            es.ReadInt16();
                        }
                    }

                } else {
                    this.LastError = "This fan file is too old to recognise.";
                    return false;
                }
                // The binary fan path returns here without clearing IsUnsaved, so the setters
                // above leave the project marked unsaved.
                ex = true;
                es.Close();
                return true;
            }
            // Reached only when the header is not a fan file; silencer files are accepted from
            // version 206.
            if (fb.Substring(0, 23) == "Mivatra Silencer File V") {
                int flag2 = Convert.ToInt32(fb.Substring(23).Replace(".", ""));
                if (flag2 >= 206)
                {
                    this.QuoteNumber = es.ReadString();
                    this.Revision = es.ReadString();
                    this.Name = es.ReadString();
                    this.Silencers.Consultant = es.ReadString();
                    string text = es.ReadString();
                    try
                    {
                        // Ordinal suffixes after a digit are removed before parsing, so "21ST"
                        // becomes "21". A date that still fails to parse is ignored.
                        DateTime parsedDate = DateTime.Parse(Regex.Replace(text.ToUpper(), @"(\d)(ST|ND|RD|TH)\b", "$1"));
                        this.QuoteDate = parsedDate;
                    }
                    catch (Exception)
                    {
                    }
                    // The notes are one block of text. It is split on newlines, a trailing
                    // carriage return is removed from each line, and empty lines are dropped; a
                    // block without newlines becomes a single note when not empty.
                    int noteLength = (int)es.ReadByte();
                    if (noteLength == 255)
                    {
                        noteLength = (int)es.ReadUInt16();
                    }
                    string text2 = new string(es.ReadChars(noteLength));
                    if (text2.IndexOf('\n') != -1)
                    {
                        string[] lines = text2.Split(new char[]
                        {
                            '\n'
                        });
                        for (int k = 0; k < lines.Length; k++)
                        {
                            QuotePart.QuoteNote note = new QuotePart.QuoteNote();
                            if (lines[k].EndsWith("\r"))
                            {
                                lines[k] = lines[k].Substring(0, lines[k].Length - 1);
                            }
                            note.Text = lines[k];
                            if (lines[k].Length > 0)
                            {
                                this.Silencers.Notes.Add(note);
                            }
                        }
                    }
                    else
                    {
                        QuotePart.QuoteNote item = new QuotePart.QuoteNote();
                        item.Text = text2;
                        if (text2.Length > 0)
                        {
                            this.Silencers.Notes.Add(item);
                        }
                    }
                    // Two strings are skipped, then five plan costs and the silencer count follow.
                    es.ReadString();
                    es.ReadString();
                    this.Silencers.PlanCosts[0] = (int)es.ReadInt16();
                    this.Silencers.PlanCosts[1] = (int)es.ReadInt16();
                    this.Silencers.PlanCosts[2] = (int)es.ReadInt16();
                    this.Silencers.PlanCosts[3] = (int)es.ReadInt16();
                    this.Silencers.PlanCosts[4] = (int)es.ReadInt16();
                    int silencerCount = (int)es.ReadInt16();
                    es.ReadByte();
                    es.ReadByte();
                    es.ReadInt16();
                    int dataCount = (int)es.ReadInt16();
                    es.ReadChars(dataCount);
                    while (silencerCount > 0)
                    {
                        silencerCount--;
                        // QuoteItem reads its own record; the separator rule is the same as for
                        // fan lines.
                        QuoteItem value = new QuoteItem(es);
                        this.Silencers.AddPart(value);
                        if (es.PeekChar() != -1)
                        {
                            es.ReadInt16();
                        }
                    }
                }
                else
                {
                    this.LastError = "This silencer file is too old to recognise.";
                    return false;
                }
                // Marks success so that, once the reader is closed, the method returns before
                // trying XML.
                ex = true;
            }
            // When neither header matched, the reader is closed here and the file is tried as XML
            // below.
            es.Close();
        } catch (Exception exc) {
            // The reader is closed on failure too, so the file handle is released before
            // returning.
            if ((es != null)) {
                es.Close();
            }
            this.LastError = ("Error loading file - some data may have been lost, please check and advise support:\n" + exc.Message);
            return false;
        }
        if (ex) {
            return true;
        }
        try
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.Load(er);
            XmlNode firstChild = xmlDocument.FirstChild;
            // Accepted only when the first node is the identifying comment that SaveToFile writes
            // and the next node is the Project element.
            if (firstChild.Value == "Ixnonia Group Project Data File" && firstChild.NextSibling.Name == "Project")
            {
                XmlNode nextSibling = firstChild.NextSibling;
                int version = int.Parse(nextSibling.Attributes["Version"].Value);
                if (version < 301)
                {
                    throw new DataException("Data file version is not compatible.");
                }
                Hashtable hashtable = DataUtilities.XmlToHashtable(nextSibling);
                CultureInfo numberCulture = CultureInfo.InvariantCulture;
                NumberStyles anyNotation = NumberStyles.Any;
                // ExchangeRate text with a comma and no point is parsed with a comma-decimal
                // culture, so "1,25" gives 1.25. Text with a point, or with both marks such as
                // "1,250.5", uses the invariant culture, where NumberStyles.Any lets the comma
                // group thousands.
                if (!hashtable["ExchangeRate"].ToString().Contains(".") && hashtable["ExchangeRate"].ToString().Contains(","))
                {
                    numberCulture = new CultureInfo("es-ES");
                }
                this.QuoteNumber = (string)hashtable["QuoteNumber"];
                this.Revision = (string)hashtable["Revision"];
                this.Builder = (string)hashtable["Builder"];
                this.Name = (string)hashtable["ProjectName"];
                // Files without a QuoteType key get type 1.
                this.QuoteTypeID = int.Parse(NumberUtilities.GetValueOrDefault(hashtable, "QuoteType", "1").ToString());
                try
                {
                    // A missing or unreadable date becomes the current time rather than failing
                    // the load.
                    DateTime parsedDate = DateTime.Parse((string)hashtable["QuoteDate"]);
                    this.QuoteDate = parsedDate;
                }
                catch (Exception)
                {
                    DateTime now = DateTime.Now;
                    this.QuoteDate = now;
                }
                double rate = 1.0;
                this.OutputCurrency = (string)hashtable["Currency"];
                // If the rate does not parse, ExchangeRate keeps its current value.
                if (double.TryParse((string)hashtable["ExchangeRate"], anyNotation, numberCulture, out rate))
                {
                    this.ExchangeRate = rate;
                }
                this.SelectedContractorName = (string)hashtable["Contractor"];
                int commentIndex = 0;
                this.Comments = new ArrayList();
                // Comments are stored under Comment0, Comment1 and so on, and reading stops at the
                // first missing index.
                while (hashtable.ContainsKey("Comment" + commentIndex))
                {
                    int current = commentIndex;
                    commentIndex++;
                    Hashtable comment = hashtable["Comment" + current] as Hashtable;
                    ProjectComment projectComment = new ProjectComment(comment);
                    this.Comments.Add(projectComment);
                }
                this.Fans.LoadFromHashtable((Hashtable)hashtable["Fans"]);
                this.Silencers.LoadFromHashtable((Hashtable)hashtable["Silencers"]);
                // OtherItems is the only part whose key is checked for presence.
                if (hashtable.Contains("OtherItems"))
                {
                    this.OtherItems.LoadFromHashtable((Hashtable)hashtable["OtherItems"]);
                }
                // Custom categories are rebuilt from the loaded lines, and the catalog refreshes
                // its category lists.
                this.Fans.BuildCustomCategories();
                this.Silencers.BuildCustomCategories();
                this.TheFanManager.RefreshCategories();
            }
            else
            {
                this.LastError = "Not a valid file.";
                return false;
            }
        }
        catch (DataException ex1)
        {
            this.LastError = "Could not load file: " + ex1.Message;
            return false;
        }
        catch (XmlException ex2)
        {
            this.LastError = "Not a valid fanx file: " + ex2.Message;
            return false;
        }
        catch (Exception ex3)
        {
            this.LastError = "Cannot load file: " + ex3.Message + "\n\nContact support for assistance.";
            // Holding Shift when the error happens adds the exception source and full text to the
            // message.
            if (Control.ModifierKeys == Keys.Shift)
            {
                this.LastError += ex3.Source + "\n" + ex3.ToString() + "\n\n";
            }
            return false;
        }
        // Reached only after a successful XML load.
        this.IsUnsaved = false;
        return true;
    }

    /// <summary>
    /// Finds the active row (IsActiveRevision 1) for quote number es and loads it with the main
    /// overload, passing the second connection on. When no row matches, QuoteID keeps its current
    /// value and that id is loaded.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool LoadFromDatabase(OdbcConnection er, string es, OdbcConnection et) {
        OdbcDataReader eu;
        Exception ew;
        OdbcCommand ex = null;
        eu = null;
        ew = null;

        // find the quote ID from the quote number
        try {
            ex = new OdbcCommand("SELECT ID FROM quote WHERE QuoteNumber=? AND IsActiveRevision=1;", er);
            ex.Parameters.AddWithValue("@QuoteNumber", es ?? string.Empty);
            eu = ex.ExecuteReader();
            if ((eu.Read())) {
                this.QuoteID = int.Parse(eu["ID"].ToString());
            }
            eu.Close();
            return this.LoadFromDatabase(er, this.QuoteID, et);

        } catch (Exception exc) {
            ew = exc;
            this.LastError = "Error loading data.\n" + ew.Message;
            return false;
        }
    }

    /// <summary>
    /// Loads without the second connection, so contractors from it and all per-quote contractor
    /// statuses are not read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool LoadFromDatabase(OdbcConnection er, int es) {
        return this.LoadFromDatabase(er, es, (OdbcConnection)null);
    }

    /// <summary>
    /// Loads quote row es and everything that hangs on it: the Conditions string, the parts,
    /// comments and local contractors. When et is given it also loads contractors from that second
    /// connection, with their per-quote status. It then refreshes history, duplicates, pro forma
    /// jobs and categories. Child data is read for QuoteID, so an id without a row leaves the
    /// header unchanged and reads children for the previous QuoteID.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool LoadFromDatabase(OdbcConnection er, int es, OdbcConnection et) {
        OdbcCommand ex;
        OdbcDataReader eu = null;
        string fg;
        OdbcCommand ga = null;

        IsOldVersion = false;
        IsHistorical = false;
        HasHistory = false;
        ShowDecimal = false;
        LastError = "";
        fg = "";

        // The three last-index values reset to -1 and the three top-index values to 0.
        LastFanIndex = -1;
        LastSilencerIndex = -1;
        SilencerTopIndex = 0;
        FanTopIndex = 0;
        LastOtherItemIndex = -1;
        OtherItemTopIndex = 0;

        try {
            ga = new OdbcCommand("SELECT * FROM quote WHERE ID=" + es + ";", er);

            eu = ga.ExecuteReader();
            // The tracked setters below mark the project unsaved; the flag is cleared at the end
            // of a successful load.
            if ((eu.Read())) {
                QuoteID = int.Parse(eu["ID"].ToString());
                QuoteNumber = eu["QuoteNumber"].ToString();
                Revision = eu["Revision"].ToString();
                Name = eu["Project"].ToString();
                Builder = (eu["Builder"].ToString());
                this.BuilderID = NumberUtilities.ParseRoundedInt(eu["BuilderID"].ToString());

                if (!string.IsNullOrEmpty(eu["QuoteDate"].ToString())) {
                    this.QuoteDate = DateTime.Parse(eu["QuoteDate"].ToString());
                }
                else {
                    this.QuoteDate = DateTime.Now;
                }

                // SelectedContractorID is used only when the SelectedContractor name column has a
                // value; otherwise no contractor is selected.
                if (string.IsNullOrEmpty(eu["SelectedContractor"].ToString())) {
                    this.SelectedContractorId = 0;
                }
                else {
                    this.SelectedContractorId = Convert.ToInt32(eu["SelectedContractorID"].ToString());
                }

                if (string.IsNullOrEmpty(eu["SelectedContractor"].ToString())) {
                    this.SelectedContractorName = string.Empty;
                }
                else {
                    this.SelectedContractorName = eu["SelectedContractor"].ToString();
                }

                if (string.IsNullOrEmpty(eu["ProjectCategoryID"].ToString())) {
                    this.ProjectCategoryID = NumberUtilities.ParseRoundedInt("0");
                }
                else {
                    this.ProjectCategoryID = NumberUtilities.ParseRoundedInt(eu["ProjectCategoryID"].ToString());
                }

                if (string.IsNullOrEmpty(eu["Salesman"].ToString())) {
                    SalesPerson = string.Empty;
                }
                else {
                    SalesPerson = eu["Salesman"].ToString();
                }

                if (string.IsNullOrEmpty(eu["DuplicateQuoteNumber"].ToString())) {
                    DuplicateQuoteNumber = string.Empty;
                }
                else {
                    DuplicateQuoteNumber = eu["DuplicateQuoteNumber"].ToString();
                }

                this.QuoteTypeID = NumberUtilities.ParseRoundedInt(eu["QuoteType"].ToString());

                // The field is written directly and copied to savedAcceptChance. A stored 0
                // becomes 50 further down while savedAcceptChance stays 0, so the next successful
                // save logs an Accept Chance change to 50.
                acceptChance = NumberUtilities.ParseDouble(eu["AcceptChance"].ToString());
                savedAcceptChance = acceptChance;
                OrderProgress = NumberUtilities.ParseDouble(eu["OrderProgress"].ToString());

                // An empty stored currency means the default currency.
                if (string.IsNullOrEmpty(eu["OutputCurrency"].ToString())) {
                    OutputCurrency = DefaultCurrency;
                } else {
                    OutputCurrency = eu["OutputCurrency"].ToString();
                }

                ExchangeRate = NumberUtilities.ParseDouble(eu["ExchangeRate"].ToString());

                if (!string.IsNullOrEmpty(eu["LastSaved"].ToString())) {
                    LastSavedDate = DateTime.Parse(eu["LastSaved"].ToString());
                }
                else {
                    LastSavedDate = DateTime.Parse("2000-01-01");
                }

                if (acceptChance == 0) {
                    acceptChance = 50;
                }
                if (!string.IsNullOrEmpty(eu["EstimatedDate"].ToString())) {
                    EstimatedDate = DateTime.Parse(eu["EstimatedDate"].ToString());
                } else if (string.IsNullOrEmpty(eu["EstimatedDate"].ToString())) {
                    EstimatedDate = QuoteDate.AddMonths(7);
                }

                // IsActiveRevision -1 marks an old version and 0 a historical revision; 1 sets
                // neither flag.
                int flag = int.Parse(eu["IsActiveRevision"].ToString());
                if (flag == -1) {
                    IsOldVersion = true;
                } else if (flag == 0) {
                    IsHistorical = true;
                }

                // Kept until the reader is closed, because ParseConditions may query summarynotes
                // on the same connection.
                fg = eu["Conditions"].ToString();
                ShowDecimal = NumberUtilities.ParseBool(eu["ShowDecimal"].ToString());
                if (!string.IsNullOrEmpty(eu["PurchaseOrder"].ToString())) {
                    CustomerPurchaseOrderNumber = eu["PurchaseOrder"].ToString();
                }
            }
            eu.Close();

            // Fills ItemLabels, ItemValues, ProductLines, freight, summary notes, the contact and
            // the headings. An empty string only resets the first three of these.
            this.ParseConditions(fg, er);

            this.Fans.LoadFromDatabase(er);
            this.Silencers.LoadFromDatabase(er);
            this.OtherItems.LoadFromDatabase(er);

            // load quote comments
            ex = new OdbcCommand("SELECT * FROM quote_comments WHERE QuoteID=" + QuoteID + ";", er);

            eu = ex.ExecuteReader();

            this.Comments = new ArrayList();

            while ((eu.Read())) {
                Hashtable c = DataUtilities.RowToHashtable(eu);
                ProjectComment comment = new ProjectComment(c);
                this.Comments.Add(comment);
            }
            eu.Close();

            // From now on saves compare against this number and revision.
            savedQuoteNumber = QuoteNumber;
            savedRevision = Revision;

            // Local contractors linked with Source 0 and ContractorStatus 0, in name order; the
            // one whose id equals SelectedContractorId becomes PrimaryContractor.
            ex = new OdbcCommand("SELECT  Contractors.ContractorID,Contractors.Contractor,Contractors.Contact,Contractors.Fax,Contractors.EmailAddress "
                                + " FROM Contractors INNER JOIN Quote_Contractors ON Contractors.ContractorID = Quote_Contractors.ContractorID WHERE Quote_Contractors.ID = "
                                + QuoteID
                                + " AND Contractors.ContractorStatus = 0 "
                                + " AND Quote_Contractors.Source = 0 "
                                + " ORDER BY Contractors.Contractor "
                                + ";", er);

            eu = ex.ExecuteReader();
            this.Contractors = new ArrayList();
            while (eu.Read()) {
                ContractorRecord item = new ContractorRecord(Convert.ToInt32(eu[0].ToString()),
                                 eu[1].ToString(), eu[2].ToString(), eu[3].ToString(), eu[4].ToString(), false);

                this.Contractors.Add(item);
                if ((this.SelectedContractorId == Convert.ToInt32(eu[0].ToString()))) {
                    this.PrimaryContractor = item;
                }
            }
            eu.Close();

            OdbcCommand exa;

            OdbcDataReader eur;
            if ((et != null)) {
                string o = string.Empty;

                // Contractor ids linked with Source 1 are turned into an OR list of company ids,
                // such as " company.CompanyID= 12 OR  company.CompanyID= 40", for the query on the
                // second connection.
                string sel = "SELECT ContractorID FROM quote_contractors WHERE ID=" + QuoteID + " AND source=" + 1;
                exa = new OdbcCommand(sel + ";", er);

                eur = exa.ExecuteReader();
                // The first Read takes one row before the loop, so the loop adds only the
                // remaining rows, each preceded by OR.
                if ((eur.HasRows && eur.Read())) {
                    o += (" company.CompanyID= " + eur[0].ToString());
                    while ((eur.Read())) {
                        o += " OR ";
                        o += (" company.CompanyID= " + eur[0].ToString());
                    }
                }
                eur.Close();
                if ((o != string.Empty)) {
                    OdbcCommand exb = new OdbcCommand(ContractorRecord.BuildQueryForDatabase(et, o), et);
                    eur = exb.ExecuteReader();
                    while (eur.Read()) {
                        // Company rows are read by column position: 0 to 6 identity and contact
                        // fields, 7 to 12 the billing address, 13 to 17 the shipping address, and
                        // 18 and 19 passed to the record. The column layout comes from
                        // ContractorRecord.BuildQueryForDatabase.
                        Address billAddrCompany = new Address(eur[7].ToString(), eur[8].ToString(), eur[9].ToString(), eur[10].ToString(), eur[11].ToString(), eur[12].ToString());
                        Address shipAddrCompany = new Address(eur[13].ToString(), eur[14].ToString(), eur[15].ToString(), eur[16].ToString(), eur[17].ToString(), string.Empty);

                        ContractorRecord comItem = new ContractorRecord(Convert.ToInt32(eur[0]), eur[1].ToString(), eur[2].ToString() + " " + eur[3].ToString(), eur[4].ToString(), eur[5].ToString(), eur[6].ToString(), billAddrCompany, shipAddrCompany, Convert.ToInt32(eur[18].ToString()), true, eur[19].ToString());

                        // A company whose Disable column is false gets ContractorStatus true.
                        if (!NumberUtilities.ParseBool(eur["Disable"].ToString()))
                        {
                            comItem.ContractorStatus = true;
                        }
                        else {
                            comItem.ContractorStatus = false;
                        }

                        if (!eur["ContactID"].Equals(DBNull.Value))
                        {
                            comItem.SelectedContactID = (int)eur.GetInt64(eur.GetOrdinal("ContactID"));
                        }
                        // Contains compares with ContractorRecord's Equals before adding, and the
                        // selected id can still replace PrimaryContractor below.
                        if (!this.Contractors.Contains(comItem))
                        {
                            this.Contractors.Add(comItem);
                        }

                        if (this.SelectedContractorId == Convert.ToInt32(eur[0].ToString()))
                        {
                            this.PrimaryContractor = comItem;
                        }
                    }
                    eur.Close();
                }
                // load quote contractor status
                IEnumerator it = this.Contractors.GetEnumerator();
                // This pass covers every contractor in the list, local ones included, and reads
                // its Source 1 link row if there is one.
                while ((it.MoveNext())) {
                    ContractorRecord cItem = (ContractorRecord)it.Current;
                    string cond2 = "SELECT * FROM quote_contractors WHERE ContractorID=" + cItem.Contractor_ID + " AND source=" + 1 + " AND ID=" + QuoteID;
                    exa = new OdbcCommand(cond2 + ";", er);
                    eur = exa.ExecuteReader();
                    while ((eur.Read())) {
                        if (!string.IsNullOrEmpty(eur["ContactID"].ToString())) {
                            cItem.SelectedContactID = NumberUtilities.ParseRoundedInt(eur["ContactID"].ToString());
                        }

                        if (string.IsNullOrEmpty(eur["Comment"].ToString())) {
                            cItem.Comment = string.Empty;
                        }
                        else {
                            cItem.Comment = eur["Comment"].ToString();
                        }

                        if (string.IsNullOrEmpty(eur["SendMethod"].ToString())) {
                            cItem.SendMethod = 0;
                        }
                        else {
                            cItem.SendMethod = NumberUtilities.ParseRoundedInt(eur["SendMethod"].ToString());
                        }
                        int statusValue = NumberUtilities.ParseRoundedInt(eur["Status"].ToString());

                        // With a selected contractor, that one gets status 1 and every other gets
                        // 0, whatever was stored; with none selected, the stored status is kept.
                        if (this.SelectedContractorId > 0 && cItem.Contractor_ID != this.SelectedContractorId) {
                            cItem.ContractorQuoteStatus = 0;
                        }
                        else if (this.SelectedContractorId > 0 && cItem.Contractor_ID == this.SelectedContractorId) {
                            cItem.ContractorQuoteStatus = 1;
                        }
                        else {
                            cItem.ContractorQuoteStatus = statusValue;
                        }

                        if (!string.IsNullOrEmpty(eur["DateSent"].ToString())) {
                            DateTime addtime = DateTime.Parse(eur["DateSent"].ToString());
                            cItem.DateSent = addtime;
                        }

                        // The contact's name and email come from the second connection's contact
                        // table.
                        if (cItem.SelectedContactID > 0) {
                            OdbcCommand cac = new OdbcCommand("SELECT CONCAT(FirstName,' ',LastName) AS Name,Email FROM contact WHERE ContactID=" + cItem.SelectedContactID + ";", et);
                            OdbcDataReader conct = cac.ExecuteReader();
                            while ((conct.Read())) {
                                cItem.ContactPerson = conct["Name"].ToString();
                                cItem.EmailAddress = conct["Email"].ToString();
                            }
                            conct.Close();
                        }

                        // PrimaryContractor and ContactContractor are replaced by the loaded
                        // record with the same company name. The contact gets a clone, and keeps
                        // the contact person from Conditions when that differs from the loaded
                        // one.
                        if ((this.PrimaryContractor != null)) {
                            if (this.PrimaryContractor.Contractor == cItem.Contractor) {
                                this.PrimaryContractor = cItem;
                            }
                        }

                        if ((this.ContactContractor != null)) {
                            if (this.ContactContractor.Contractor == cItem.Contractor) {
                                string t = string.Empty;
                                if ((!string.IsNullOrEmpty(this.ContactContractor.ContactPerson) && !string.IsNullOrEmpty(cItem.ContactPerson) && !(this.ContactContractor.ContactPerson.Equals(cItem.ContactPerson)))) {
                                    t = this.ContactContractor.ContactPerson;
                                }
                                this.ContactContractor = cItem.Clone();
                                if ((!string.IsNullOrEmpty(t))) {
                                    this.ContactContractor.ContactPerson = t;
                                }
                            }
                        }
                    }
                }
            }

            // These run after the header so that they use the quote number just loaded.
            this.CheckHistory(er);
            this.CheckDuplicates(er);
            this.LoadProformaJobs(er);
            this.Fans.BuildCustomCategories();
            this.Silencers.BuildCustomCategories();
            this.TheFanManager.RefreshCategories();
        }
        catch (FormatException exc) {
            // Bad numbers or dates in the row get their own message; IsUnsaved is left as the
            // setters made it.
            LastError = "Error parsing project data!\n" + exc.Message;
            return false;
        }
        catch (Exception exc) {
            LastError = "Error loading data.\n" + exc.Message;
            return false;
        }

        this.IsUnsaved = false;
        return true;
    }

    /// <summary>
    /// The quote's summary page, from what Summary Information keeps: the addressee, the project,
    /// a priced row for the fans, the silencers, each category of other items, each product line
    /// and the freight, then the total (and tax, when shown), the availability and the summary
    /// notes. A second price column under the alternative heading appears when the quote has
    /// alternatives. es hides the prices as the item pages do: "-" in the rows and no totals.
    /// Drawn on the current page.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool PrintCoverPage(PdfDocument er, [MarshalAs(UnmanagedType.U1)] bool es)
    {
        // The header is drawn only when a catalog is present.
        if (catalog != null) {
            catalog.DrawPortraitHeader(er);
        }
        if (!string.IsNullOrEmpty(this.QuoteNumber)) {
            er.DrawText("Quotation " + this.QuoteNumber, 560, 730, 12, true, PdfDocument.TextAlignment.Centre);
        }
        er.DrawText("Summary", 560, 715, 12, true, PdfDocument.TextAlignment.Centre);

        // The addressee is the contact chosen in Summary Information, else the quote's contractor.
        ContractorRecord contact = (this.ContactContractor != null) ? this.ContactContractor : this.PrimaryContractor;
        er.DrawText("To:", 30, 690, 9, true);
        er.DrawText("Company:", 30, 676, 9, true);
        er.DrawText("Fax:", 30, 662, 9, true);
        er.DrawText("Email:", 30, 648, 9, true);
        if (contact != null) {
            er.DrawText(contact.ContactPerson, 100, 690, 9, false);
            er.DrawText(contact.Contractor, 100, 676, 9, false);
            er.DrawText(contact.Fax, 100, 662, 9, false);
            er.DrawText(contact.EmailAddress, 100, 648, 9, false);
        }
        er.DrawText("From:", 330, 690, 9, true);
        er.DrawText(this.SalesPerson, 400, 690, 9, false);
        er.DrawText("Date:", 330, 676, 9, true);
        er.DrawText(this.QuoteDate.ToString("dd/MM/yyyy"), 400, 676, 9, false);
        if (!string.IsNullOrEmpty(this.Revision)) {
            er.DrawText("Revision:", 330, 662, 9, true);
            er.DrawText(this.Revision, 400, 662, 9, false);
        }
        er.DrawLine(30, 638, 560, 638, 1);
        er.DrawText("Project:", 30, 622, 9, true);
        er.DrawText(this.Name, 100, 622, 460, 20, 9, true, PdfDocument.TextAlignment.Left2);
        er.DrawLine(30, 600, 560, 600, 1);

        // Prices in the default currency are converted, as GetProductLinesBaseTotal does.
        double rate = (DefaultCurrency != OutputCurrency && ExchangeRate != 0) ? ExchangeRate : 1;
        // A second price column is added when any part or product line has alternatives; the base
        // column then moves left to x 440.
        bool alternatives = this.Fans.HasAlternatives() || this.Silencers.HasAlternatives() || this.OtherItems.HasAlternatives() || this.HasAlternativeProductLines();
        float priceX = alternatives ? 440 : 560;
        // Without custom headings from Conditions, the first default headings label the price
        // columns.
        SectionHeader primary = (this.PrimaryHeading != null) ? this.PrimaryHeading : BaseHeadings[0];
        SectionHeader secondary = (this.SecondaryHeading != null) ? this.SecondaryHeading : AlternativeHeadings[0];
        er.DrawText("Qty.", 35, 585, 9, true);
        er.DrawText("Description", 80, 585, 9, true);
        er.DrawText(primary.HeadingName, priceX, 585, 9, true, PdfDocument.TextAlignment.Centre);
        er.DrawText(primary.HeadingDescription, priceX, 575, 7, false, PdfDocument.TextAlignment.Centre);
        if (alternatives) {
            er.DrawText(secondary.HeadingName, 560, 585, 9, true, PdfDocument.TextAlignment.Centre);
            er.DrawText(secondary.HeadingDescription, 560, 575, 7, false, PdfDocument.TextAlignment.Centre);
        }
        er.DrawLine(30, 568, 560, 568, 1);
        float y = 553;
        // Fans and silencers appear as one row each, with total quantity and the part's costs,
        // only when they have lines.
        if (this.Fans.Parts.Count > 0) {
            this.PrintCoverRow(er, y, this.Fans.GetTotalQuantity().ToString(), "Fans", this.Fans.GetPartCost(true), this.Fans.GetCostWithAlternates(true), alternatives, es);
            y = y - 15;
        }
        if (this.Silencers.Parts.Count > 0) {
            this.PrintCoverRow(er, y, this.Silencers.GetTotalQuantity().ToString(), "Silencers", this.Silencers.GetPartCost(true), this.Silencers.GetCostWithAlternates(true), alternatives, es);
            y = y - 15;
        }
        // One row per category of other items, in the order the items come.
        ArrayList categories = new ArrayList();
        for (int i = 0; i < this.OtherItems.Parts.Count; i++) {
            // Rows are keyed by OtherCategoryID, so each category appears once, in the order its
            // first item comes, with totals from GetCategoryTotal and
            // GetCategoryTotalWithAlternates.
            Category category = ((QuoteLine)this.OtherItems.Parts[i]).Part.ParentRange.RangeCategory;
            if (!categories.Contains(category.OtherCategoryID)) {
                categories.Add(category.OtherCategoryID);
                this.PrintCoverRow(er, y, this.GetCategoryQuantity(category.OtherCategoryID).ToString(), category.Description, this.GetCategoryTotal(category.OtherCategoryID), this.GetCategoryTotalWithAlternates(category.OtherCategoryID), alternatives, es);
                y = y - 15;
            }
        }
        for (int i = 0; i < this.ProductLines.Count; i++) {
            ProductLine line = this.ProductLines[i] as ProductLine;
            if (!string.IsNullOrEmpty(line.ProductName)) {
                // Product-line prices are multiplied by the same rate as freight; unnamed lines
                // get no row.
                this.PrintCoverRow(er, y, line.ProductQuantity.ToString(), line.ProductName, line.ProductBaseprice * rate, line.ProductAlternativePrice * rate, alternatives, es);
                y = y - 15;
            }
        }
        double freight = this.FreightCharges * rate;
        // Freight has no quantity and shows the same amount in both columns.
        this.PrintCoverRow(er, y, string.Empty, string.IsNullOrEmpty(this.FreightLabel) ? "Freight" : this.FreightLabel, freight, freight, alternatives, es);
        y = y - 8;
        er.DrawLine(30, y, 560, y, 0.5f);
        y = y - 15;

        // The totals as the order acknowledgement adds them up.
        if (!es) {
            // Freight is added to both totals. OtherItems is priced with false and fans and
            // silencers with true, the same mix PrintOrderAcknowledgement uses.
            double total = this.Fans.GetPartCost(true) + this.Silencers.GetPartCost(true) + this.GetProductLinesBaseTotal() + this.OtherItems.GetPartCost(false) + freight;
            double alternativeTotal = this.Fans.GetCostWithAlternates(true) + this.Silencers.GetCostWithAlternates(true) + this.GetProductLinesAlternativeTotal() + this.OtherItems.GetCostWithAlternates(false) + freight;
            er.DrawText("Total price: " + this.OutputCurrencySymbol, 80, y, 9, true);
            this.PrintCoverRow(er, y, string.Empty, string.Empty, total, alternativeTotal, alternatives, false);
            y = y - 15;
            if (this.ShowTax) {
                // Tax adds the product-line tax to each part's GetListPrice, either base or with
                // alternates.
                double tax = this.GetProductLinesBaseTax() + this.Fans.GetListPrice() + this.Silencers.GetListPrice() + this.OtherItems.GetListPrice();
                double alternativeTax = this.GetProductLinesAlternativeTax() + this.Fans.GetListPriceWithAlternates() + this.Silencers.GetListPriceWithAlternates() + this.OtherItems.GetListPriceWithAlternates();
                er.DrawText("Total " + this.TaxName + ": " + this.OutputCurrencySymbol, 80, y, 9, true);
                this.PrintCoverRow(er, y, string.Empty, string.Empty, tax, alternativeTax, alternatives, false);
                y = y - 15;
                er.DrawText("Total (inc " + this.TaxName + "): " + this.OutputCurrencySymbol, 80, y, 9, true);
                this.PrintCoverRow(er, y, string.Empty, string.Empty, total + tax, alternativeTotal + alternativeTax, alternatives, false);
                y = y - 15;
            }
            // A double rule closes the totals block.
            er.DrawLine(30, y + 7, 560, y + 7, 0.5f);
            er.DrawLine(30, y + 5, 560, y + 5, 0.5f);
        }

        // Availability as entered for each label; "0" is what an empty box is saved as.
        y = y - 20;
        bool availability = false;
        for (int i = 0; this.ItemLabels != null && this.ItemValues != null && i < this.ItemLabels.Length && i < this.ItemValues.Length; i++) {
            // Only entries with both a label and a value other than empty or "0" print; the
            // heading is drawn once, before the first of them.
            if (!string.IsNullOrEmpty(this.ItemLabels[i]) && !string.IsNullOrEmpty(this.ItemValues[i]) && this.ItemValues[i] != "0") {
                if (!availability) {
                    er.DrawText("Item Availability", 30, y, 9, true);
                    y = y - 15;
                    availability = true;
                }
                er.DrawText(this.ItemLabels[i] + ":", 35, y, 9, false);
                er.DrawText(this.ItemValues[i], 130, y, 9, false);
                y = y - 13;
            }
        }
        if (availability) {
            y = y - 10;
        }
        if (this.SummaryNoteTexts != null && this.SummaryNoteTexts.Length > 0) {
            er.DrawText("Notes:", 30, y, 9, true);
            y = y - 15;
            for (int i = 0; i < this.SummaryNoteTexts.Length; i++) {
                er.DrawText(this.SummaryNoteTexts[i], 35, y, 8, false);
                y = y - 12;
            }
        }
        // Always true; nothing here reports failure.
        return true;
    }

    /// <summary>A row of the summary page: quantity, description, and the price (and alternative price) or "-".</summary>
    private void PrintCoverRow(PdfDocument er, float y, string quantity, string description, double price, double alternativePrice, bool alternatives, bool suppressPricing)
    {
        er.DrawText(quantity, 35, y, 9, false);
        er.DrawText(description, 80, y, 9, false);
        // The price is centred at 440 when there is an alternative column and at 560 otherwise,
        // the same positions as the headings.
        er.DrawText(suppressPricing ? "-" : this.FormatPrice(price), alternatives ? 440 : 560, y, 9, false, PdfDocument.TextAlignment.Centre);
        if (alternatives) {
            er.DrawText(suppressPricing ? "-" : this.FormatPrice(alternativePrice), 560, y, 9, false, PdfDocument.TextAlignment.Centre);
        }
    }

    /// <summary>
    /// Draws landscape schedules: fans when et is true, then silencers when eu is true, 15 rows to
    /// a page, 25 points apart from y 385. es says whether the document already has content and
    /// seeds the return value, which becomes true once any page has been drawn.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool PrintSchedules(PdfDocument er, [MarshalAs(UnmanagedType.U1)] bool es, [MarshalAs(UnmanagedType.U1)] bool et, [MarshalAs(UnmanagedType.U1)] bool eu)
    {
        float locationX = 0, designationX = 0, catalogueX = 0, descriptionX = 0, quantityX = 0, volumeX = 0, pressureX = 0;
        float speedX = 0, powerX = 0, motorTypeX = 0, supplyX = 0, splX = 0;
        float widthX = 0, heightX = 0, lengthX = 0;
        float[] bandX = new float[8];
        string[] bandLabels = { "63", "125", "250", "500", "1K", "2K", "4K", "8K" };
        float headerY;
        float dateY;
        float ev = 385;
        int fb = 0;
        // fg decides whether a page break is needed before a new header; it becomes true after the
        // first header.
        bool fg = es;
        if (et) {

            for (int fq = 0; fq < this.Fans.Parts.Count; fq++) {
                // A page header starts each block of 15 rows.
                if ((fb == 0)) {
                    if (fg) {
                        er.NewPage();
                        ev = 385;
                    }
                    // The schedule reaches x = 800, so its pages are landscape.
                    er.SetLandscape();

                    if (catalog != null) {
                        catalog.DrawLandscapeHeader(er);
                    }

                    if (!string.IsNullOrEmpty(this.QuoteNumber)) {
                        er.DrawText("Quotation " + this.QuoteNumber, 800, 510, 12, true, PdfDocument.TextAlignment.Centre);
                    }
                    er.DrawText("Fans ", 800, 490, 12, true, PdfDocument.TextAlignment.Centre);

                    er.DrawLine(30, 470, 800, 470, 1.5f);

                    #region quotation details
                    er.DrawText("Project:", 30, 450, 9, true);
                    er.CurrentY -= 5;
                    dateY = er.CurrentY;
                    er.DrawText("Date:", 9, true);
                    er.DrawText(this.Name, 100, 450, 9, true, PdfDocument.TextAlignment.Left2);

                    er.DrawText(this.QuoteDate.ToString("dd/MM/yyyy"), 100, dateY, 9, true, PdfDocument.TextAlignment.Left2);
                    if (!string.IsNullOrEmpty(Revision))
                    {
                        er.DrawText("Revision:", 180, dateY, 8.5f, true);
                        er.DrawText(Revision, 240, dateY, 8.5f, false);
                    }
                    er.DrawText("Consulting Engineer:", 330, dateY, 8.5f, true);
                    er.DrawText(this.Fans.Consultant, 430, dateY, 8.5f, false);
                    er.DrawLine(30, 420, 800, 420, 1);
                    #endregion

                    #region Header line
                    headerY = 410;
                    // Column positions are taken from the cursor as each heading is drawn, then
                    // the cursor moves on by the column width; the rows reuse these positions.
                    locationX = 35;
                    er.DrawText("Location", 35, headerY, 8, true);
                    er.CurrentX += 70;
                    er.CurrentY = headerY;
                    designationX = er.CurrentX;
                    er.DrawText("Designation", 8, true);
                    er.CurrentX += 78;
                    er.CurrentY = headerY;
                    catalogueX = er.CurrentX;
                    er.DrawText("Catalogue No.", 8, true);
                    er.CurrentX += 78;
                    er.CurrentY = headerY;
                    descriptionX = er.CurrentX;
                    er.DrawText("Description", 8, true);
                    er.CurrentX += 100;
                    er.CurrentY = headerY;
                    quantityX = er.CurrentX;
                    er.DrawText("Qty.", 8, true);
                    er.CurrentX += 25;
                    er.CurrentY = headerY;
                    volumeX = er.CurrentX;
                    // Unit names come from UnitConverter's tables at the project's unit indexes.
                    er.DrawText("Vol. (" + UnitConverter.FlowUnits[this.AirflowUnitsOutput] + ")", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 35;
                    er.CurrentY = headerY;
                    pressureX = er.CurrentX;
                    er.DrawText("Press (" + UnitConverter.PressureUnits[this.PressureUnitsOutput] + ")", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 35;
                    er.CurrentY = headerY;
                    speedX = er.CurrentX;
                    er.DrawText("Speed (" + UnitConverter.SpeedUnits[this.SpeedUnitsOutput] + ")", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 35;
                    er.CurrentY = headerY;
                    powerX = er.CurrentX;
                    er.DrawText("Motor Power", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 30;
                    er.CurrentY = headerY;
                    motorTypeX = er.CurrentX;
                    er.DrawText("Motor Type", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 40;
                    er.CurrentY = headerY;
                    supplyX = er.CurrentX;
                    er.DrawText("Electrical Supply", er.CurrentX, er.CurrentY, 60, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 50;
                    er.CurrentY = headerY;
                    #endregion

                    #region Header line 2
                    // The eight octave band labels sit on a second line at y 400 under a common
                    // heading; their x positions are kept in bandX.
                    er.DrawText("Inlet Sound Spectra(dBW)  ", 8, true);
                    for (int band = 0; band < 8; band++) {
                        er.CurrentY = 400;
                        bandX[band] = er.CurrentX;
                        er.DrawText(bandLabels[band], 8, true);
                        er.CurrentX += 20;
                    }
                    er.CurrentY = headerY;
                    splX = er.CurrentX;
                    er.DrawText("SPL (dBA)", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.DrawLine(30, 395, 800, 395, 1);
                    #endregion

                    fg = true;
                }

                FanSelectionLine ez = this.Fans.Parts[fq] as FanSelectionLine;

                er.DrawText(ez.Location.ToString(), locationX, ev, 70, 15, 7, false, PdfDocument.TextAlignment.Left2);
                if (ez.IsAlternative) {
                    er.DrawText("Alt " + ez.Designation.ToString(), designationX, ev, 70, 15, 7, false, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(ez.Designation.ToString(), designationX, ev, 70, 15, 7, false, PdfDocument.TextAlignment.Left2);
                }
                er.DrawText(ez.Selection.Model.ProductCodeAndSpeed, catalogueX, ev, 70, 15, 7, false, PdfDocument.TextAlignment.Left2);
                er.DrawText(ez.Selection.Model.Range.Description, descriptionX, ev, 100, 15, 7, false, PdfDocument.TextAlignment.Left2);
                er.DrawText(ez.Quantity.ToString(), quantityX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                // Duty values are converted from unit 0 to the output unit. Flow unit 3 prints
                // without decimals and the others with two.
                double flow = UnitConverter.ConvertFlowRate(ez.Selection.Duty.Flow, 0, AirflowUnitsOutput);
                string flowText;
                if (AirflowUnitsOutput == 3) {
                    flowText = flow.ToString("0");
                } else {
                    flowText = flow.ToString("0.00");
                }
                er.DrawText(flowText, volumeX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                double pressure = UnitConverter.ConvertPressure(ez.Selection.Duty.Pressure, 0, PressureUnitsOutput);
                string pressureText;
                // Pressures below 10 keep two decimals; larger ones print as whole numbers.
                if (pressure < 10) {
                    pressureText = pressure.ToString("0.00");
                } else {
                    pressureText = pressure.ToString("0");
                }
                er.DrawText(pressureText, pressureX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                ProductModel model = ez.Selection.Model;
                er.DrawText(UnitConverter.ConvertRotationalSpeed(model.FanSpeed, 0, SpeedUnitsOutput).ToString("0"), speedX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                string powerText = "";
                // Air-over power, marked AOM, is shown when the outlet velocity is above the
                // motor's air-over minimum and the motor has an air-over power above zero.
                if (ez.Selection.OutletVelocity > model.CurrentMotor.AirOverMinVelocity && (model.CurrentMotor.AirOverPower > 0))
                {
                    powerText = model.CurrentMotor.AirOverPowerDisplay.ToString("0.00") + model.CurrentMotor.FrameTypeUnit + " (AOM)";
                }
                else
                {
                    powerText = model.CurrentMotor.PowerDisplay.ToString("0.00") + model.CurrentMotor.FrameTypeUnit;
                }
                er.DrawText(powerText, powerX, ev, (float)((double)motorTypeX - (double)powerX), 15, 7, false, PdfDocument.TextAlignment.Left2);
                er.DrawText(model.CurrentMotor.Type.ToString(), motorTypeX, ev, 40, 15, 7, false, PdfDocument.TextAlignment.Left2);
                er.DrawText(model.CurrentMotor.ElectricSupply.ToString(), supplyX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                for (int band = 0; band < 8; band++) {
                    er.DrawText(model.GetSoundPowerLevel(band).ToString(), bandX[band], ev, 7, false, PdfDocument.TextAlignment.Left2);
                }
                // The sound level is shown at the duty's distance, or 3 m when none is set. If the
                // model gives 0 at that distance, its 3 m level is used and labelled 3 m.
                int distance = ez.Selection.Duty.SoundDistance;
                if (distance == 0)
                {
                    distance = 3;
                }
                int soundLevel = model.GetOTWithDistance((double)distance);
                if (soundLevel == 0)
                {
                    soundLevel = model.SoundLevelAt3m;
                    distance = 3;
                }
                er.DrawText(soundLevel + "@ " + distance + "m", splX, ev, 7, false, PdfDocument.TextAlignment.Left2);

                // After the 15th row (fb 14) a closing rule is drawn 10 points under it, and the
                // next row starts a new page; otherwise the next row goes 25 points lower. Row 15
                // lands at 385 - 14 × 25 = 35.
                if ((fb == 14)) {
                    fb = 0;
                    er.DrawLine(30, ev - 10, 800, ev - 10, 1);
                    ev = 385;
                } else {
                    fb += 1;
                    ev -= 25;
                }
            }

            // A partly filled last page gets the same closing rule, because ev + 15 is 10 points
            // below the last row drawn. A count that is a multiple of 15 already got its rule in
            // the loop.
            if ((this.Fans.Parts.Count % 15 != 0) && ev < 385 && ev > 0) {
                er.DrawLine(30, (ev + 15), 800, (ev + 15), 1f);
            }

        }

        // The silencer section restarts its counters, so it always opens a fresh page when
        // anything was drawn before.
        ev = 385;
        fb = 0;
        if ((eu)) {
            for (int f213 = 0; f213 < this.Silencers.Parts.Count; f213 = f213 + 1) {
                if ((fb == 0)) {
                    if (fg) {
                        er.NewPage();
                        ev = 385;
                    }
                    // The schedule reaches x = 800, so its pages are landscape.
                    er.SetLandscape();
                    if (catalog != null) {
                        catalog.DrawLandscapeHeader(er);
                    }
                    if (!string.IsNullOrEmpty(this.QuoteNumber)) {
                        er.DrawText("Quotation " + this.QuoteNumber, 800, 510, 12, true, PdfDocument.TextAlignment.Centre);
                    }
                    er.DrawText("Silencers ", 800, 490, 12, true, PdfDocument.TextAlignment.Centre);
                    er.DrawLine(30, 470, 800, 470, 1.5f);
                    #region quotation details
                    er.DrawText("Project:", 30, 450, 9, true);
                    er.CurrentY -= 5;
                    dateY = er.CurrentY;
                    er.DrawText("Date:", 9, true);
                    er.DrawText(this.Name, 100, 450, 9, true, PdfDocument.TextAlignment.Left2);
                    DateTime erc = this.QuoteDate;
                    er.DrawText(erc.ToString("dd/MM/yyyy"), 100, dateY, 9, true, PdfDocument.TextAlignment.Left2);
                    if (!string.IsNullOrEmpty(this.Revision))
                    {
                        er.DrawText("Revision:", 180, dateY, 8.5f, true);
                        er.DrawText(Revision, 240, dateY, 8.5f, false);
                    }
                    er.DrawText("Consulting Engineer:", 330, dateY, 8.5f, true);
                    er.DrawText(this.Silencers.Consultant, 430, dateY, 8.5f, false);
                    er.DrawLine(30, 420, 800, 420, 1);
                    #endregion
                    #region Header line
                    headerY = 410;
                    locationX = 35;
                    er.DrawText("Location", 35, headerY, 8, true);
                    er.CurrentX += 70;
                    er.CurrentY = headerY;
                    designationX = er.CurrentX;
                    er.DrawText("Designation", 8, true);
                    er.CurrentX += 70;
                    er.CurrentY = headerY;
                    catalogueX = er.CurrentX;
                    er.DrawText("Catalogue No.", 8, true);
                    er.CurrentX += 65;
                    er.CurrentY = headerY;
                    descriptionX = er.CurrentX;
                    er.DrawText("Description", 8, true);
                    er.CurrentX += 140;
                    er.CurrentY = headerY;
                    quantityX = er.CurrentX;
                    er.DrawText("Qty.", 8, true);
                    er.CurrentX += 23;
                    er.CurrentY = headerY;
                    volumeX = er.CurrentX;
                    // Silencer volume and pressure-loss headings have fixed units, and the values
                    // are printed as stored, without conversion.
                    er.DrawText("Vol. (m³/s)", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 40;
                    er.CurrentY = headerY;
                    pressureX = er.CurrentX;
                    er.DrawText("Press Loss(Pa)", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 40;
                    er.CurrentY = headerY;
                    widthX = er.CurrentX;
                    er.DrawText("Width / Diam (mm)", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 50;
                    er.CurrentY = headerY;
                    heightX = er.CurrentX;
                    er.DrawText("Height (mm)", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 40;
                    er.CurrentY = headerY;
                    lengthX = er.CurrentX;
                    er.DrawText("Length (mm)", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 40;
                    er.CurrentY = headerY;
                    #endregion
                    #region Header line 2
                    er.DrawText("Octave Band Center Frequency(Hz)  ", 8, true);
                    for (int band = 0; band < 8; band++) {
                        er.CurrentY = 400;
                        bandX[band] = er.CurrentX;
                        er.DrawText(bandLabels[band], 8, true);
                        er.CurrentX += 25;
                    }
                    er.DrawLine(30, 395, 800, 395, 1);
                    #endregion

                    fg = true;
                }

                QuoteItem ew = this.Silencers.Parts[f213] as QuoteItem;
                er.DrawText(ew.Location.ToString(), locationX, ev, 70, 15, 7, false, PdfDocument.TextAlignment.Left2);
                if (ew.IsAlternative) {
                    er.DrawText("Alt " + ew.Designation.ToString(), designationX, ev, 70, 15, 7, false, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(ew.Designation.ToString(), designationX, ev, 70, 15, 7, false, PdfDocument.TextAlignment.Left2);
                }
                er.DrawText(ew.Selection.Product.ProductCode.ToString(), catalogueX, ev, 60, 15, 7, false, PdfDocument.TextAlignment.Left2);
                er.DrawText(ew.Selection.Product.Range.Description.ToString(), descriptionX, ev, 130, 15, 7, false, PdfDocument.TextAlignment.Left2);
                er.DrawText(ew.Quantity.ToString(), quantityX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                er.DrawText(ew.Selection.Requirements.Airflow.ToString("0.00"), volumeX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                er.DrawText(ew.Selection.PressureLoss.ToString(), pressureX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                // For ModelType 'C' the size goes in the width column and the height shows "-";
                // other types show both height and size.
                if (ew.Selection.Product.Range.ModelType == 'C')
                {
                    er.DrawText(ew.Selection.Product.Size.ToString(), widthX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                    er.DrawText("-", heightX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                }
                else {
                    er.DrawText(ew.Selection.Product.Height.ToString(), heightX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                    er.DrawText(ew.Selection.Product.Size.ToString(), widthX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                }
                er.DrawText(ew.Selection.Product.Length.ToString(), lengthX, ev, 7, false, PdfDocument.TextAlignment.Left2);
                for (int band = 0; band < 8; band++) {
                    // A band where the required loss is greater than the product's level is marked
                    // with an asterisk.
                    if ((ew.Selection.Requirements.RequiredLoss[band] > ew.Selection.Product.SoundLevels[band])) {
                        er.DrawText("*" + ew.Selection.Product.SoundLevels[band].ToString(), bandX[band], ev, 7, false, PdfDocument.TextAlignment.Left2);
                    } else {
                        er.DrawText(ew.Selection.Product.SoundLevels[band].ToString(), bandX[band], ev, 7, false, PdfDocument.TextAlignment.Left2);
                    }
                }

                if ((fb == 14)) {
                    fb = 0;
                    er.DrawLine(30, ev - 10, 800, ev - 10, 1);
                    ev = 385;
                } else {
                    fb += 1;
                    ev -= 25;
                }
            }

            if ((this.Silencers.Parts.Count % 15 != 0) && ev < 385 && ev > 0) {
                er.DrawLine(30, (ev + 15), 800, (ev + 15), 1f);
            }
        }
        // True when anything has been drawn, including before this call.
        return fg;
    }

    /// <summary>
    /// The quote's priced pages: the fans (fans) and then the silencers (silencers), each part
    /// with its own pages in the layout of PrintOtherItems, 22 lines to a page, and its total
    /// after the last line. printed says whether something is already on the document (each page
    /// then opens with NewPage) and is returned for the next section. suppressPricing prints "-"
    /// for the prices and leaves the total out. separateAncillaries prices the lines without
    /// their ancillaries, which follow in a row of their own.
    /// </summary>
    public bool PrintQuoteItems(PdfDocument er, bool printed, bool suppressPricing, bool separateAncillaries, bool fans, bool silencers)
    {
        // A null entry skips that part; the titles array lines up with these entries by index.
        QuotePart[] parts = { fans ? this.Fans : null, silencers ? this.Silencers : null };
        string[] titles = { "Fans", "Silencers" };
        float y = 0;
        for (int p = 0; p < parts.Length; p++) {
            QuotePart part = parts[p];
            for (int i = 0; part != null && i < part.Parts.Count; i++) {
                // Every 22nd line opens a page with the header, project details, header notes and
                // column headings.
                if (i % 22 == 0) {
                    if (printed) {
                        er.NewPage();
                    }
                    if (catalog != null) {
                        catalog.DrawPortraitHeader(er);
                    }
                    if (!string.IsNullOrEmpty(this.QuoteNumber)) {
                        er.DrawText("Quotation " + this.QuoteNumber, 560, 730, 12, true, PdfDocument.TextAlignment.Centre);
                    }
                    er.DrawText(titles[p], 560, 715, 12, true, PdfDocument.TextAlignment.Centre);
                    er.DrawText("Project:", 30, 695, 9, true);
                    er.DrawText(this.Name, 100, 695, 9, true);
                    er.DrawText("Date:", 30, 680, 9, true);
                    er.DrawText(this.QuoteDate.ToString("dd/MM/yyyy"), 100, 680, 9, true);
                    er.DrawText("Consulting Engineer:", 330, 680, 9, true);
                    er.DrawText(part.Consultant, 430, 680, 9, false);
                    // Header notes are first-page notes when i < 22 and last-page notes when this
                    // page's index i / 22 equals that of the last line. With 30 lines, the page
                    // opened at i = 22 is last because 22 / 22 and 29 / 22 are both 1.
                    er.DrawLine(30, 675, 560, 675, 1);
                    // The part's notes go under the header as on the other items' pages.
                    y = this.PrintNotes(er, part, true, i < 22, i / 22 == (part.Parts.Count - 1) / 22, 665) - 5;
                    er.DrawText("Location", 35, y, 8, true);
                    er.DrawText("Designation", 115, y, 8, true);
                    er.DrawText("Catalogue No.", 195, y, 8, true);
                    er.DrawText("Description", 280, y, 8, true);
                    er.DrawText("Qty.", 435, y, 8, true);
                    er.DrawText("Unit Price", 505, y, 8, true, PdfDocument.TextAlignment.Centre);
                    er.DrawText("Total", 560, y, 8, true, PdfDocument.TextAlignment.Centre);
                    er.DrawLine(30, y - 10, 560, y - 10, 1);
                    y = y - 25;
                    // Any later page in this call, or in the next section, now opens with NewPage.
                    printed = true;
                }
                PricedItem line = part.Parts[i] as PricedItem;
                string description;
                // Lines that are not FanSelectionLine are cast to QuoteItem for the range
                // description.
                if (line is FanSelectionLine) {
                    description = ((FanSelectionLine)line).Selection.Model.Range.Description;
                } else {
                    description = ((QuoteItem)line).Selection.Product.Range.Description;
                }
                // Alternatives are drawn in italics, as on the other items' pages.
                er.DrawAlternativeText(line.Location, 35, y, 80, 15, 8, false, line.IsAlternative, PdfDocument.TextAlignment.Left2);
                er.DrawAlternativeText((line.IsAlternative ? "Alt " : "") + line.Designation, 115, y, 80, 15, 8, false, line.IsAlternative, PdfDocument.TextAlignment.Left2);
                er.DrawAlternativeText(line.ProductCode, 195, y, 85, 15, 8, false, line.IsAlternative, PdfDocument.TextAlignment.Left2);
                er.DrawAlternativeText(description, 280, y, 150, 15, 8, false, line.IsAlternative, PdfDocument.TextAlignment.Left2);
                er.DrawAlternativeText(line.Quantity.ToString(), 435, y, 8, false, line.IsAlternative, PdfDocument.TextAlignment.Left2);
                // With separateAncillaries the line prices leave the ancillaries out; they come
                // back in their own row after the last line.
                er.DrawAlternativeText(suppressPricing ? "-" : this.FormatPrice(line.GetPriceWithFreight(!separateAncillaries)), 505, y, 8, false, line.IsAlternative, PdfDocument.TextAlignment.Centre);
                er.DrawAlternativeText(suppressPricing ? "-" : this.FormatPrice(line.GetExtendedPrice(!separateAncillaries)), 560, y, 8, false, line.IsAlternative, PdfDocument.TextAlignment.Centre);
                // A grey rule between lines, then black again for the next text.
                er.SetColor(0.6f, 0.6f, 0.6f);
                er.DrawLine(30, y - 12, 560, y - 12, 0.5f);
                er.SetColor(0, 0, 0);
                y = y - 25;
                // A full page that is not the last gets the footer notes.
                if (i % 22 == 21 && i < part.Parts.Count - 1) {
                    this.PrintNotes(er, part, false, i < 22, false, y);
                }
            }
            // A part that is switched off or empty prints nothing at all, not even a total.
            if (part == null || part.Parts.Count == 0) {
                continue;
            }
            double total = part.GetPartCost(!separateAncillaries);
            // Separated ancillaries get one row with their count and cost, and that cost is added
            // to the total.
            if (separateAncillaries && part.CountAncillaryItems() > 0) {
                er.DrawText("Ancillaries", 280, y, 8, false);
                er.DrawText(part.CountAncillaryItems().ToString(), 435, y, 8, false);
                er.DrawText(suppressPricing ? "-" : this.FormatPrice(part.GetAncillaryCost()), 560, y, 8, false, PdfDocument.TextAlignment.Centre);
                total = total + part.GetAncillaryCost();
                y = y - 25;
            }
            if (!suppressPricing) {
                er.DrawText("Total price for  " + part.GetTotalQuantity() + "  Item(s): " + this.OutputCurrencySymbol, 505, y, 8, true, PdfDocument.TextAlignment.Centre);
                er.DrawText(this.FormatPrice(total), 560, y, 8, true, PdfDocument.TextAlignment.Centre);
            }
            // Footer notes follow the total; the page counts as first only when the whole part
            // fits on one page.
            this.PrintNotes(er, part, false, part.Parts.Count <= 22, true, y - 25);
        }
        return printed;
    }

    /// <summary>Whole prices print with ".00" unless the quote shows decimals, as on the other items' pages.</summary>
    private string FormatPrice(double price)
    {
        // With ShowDecimal off, 2.6 prints as "3.00", rounded and then given ".00"; with it on, it
        // prints as "2.60".
        return this.ShowDecimal ? price.ToString("0.00") : price.ToString("0") + ".00";
    }

    /// <summary>
    /// Draws the part's header notes (Position 0) at x 65 with a "Notes:" label, or its footer
    /// notes (Position not 0) at x 30, from y down 10 points each, and returns the y below them.
    /// Page 0 notes appear only on the first page, Page 1 notes on every page, and Page above 1
    /// notes only on the last page.
    /// </summary>
    private float PrintNotes(PdfDocument er, QuotePart part, bool header, bool firstPage, bool lastPage, float y)
    {
        float top = y;
        foreach (QuotePart.QuoteNote note in part.Notes) {
            // Position 0 selects header notes, and any other Position a footer note.
            if ((note.Position == 0) == header && ((note.Page == 0 && firstPage) || note.Page == 1 || (note.Page > 1 && lastPage))) {
                er.DrawText(note.Text, header ? 65 : 30, y, 8, false);
                y = y - 10;
            }
        }
        // The label is drawn at the starting y only when at least one header note was drawn.
        if (header && y != top) {
            er.DrawText("Notes:", 30, top, 8, true);
        }
        return y;
    }

    /// <summary>
    /// Draws a one-page order acknowledgement addressed to PrimaryContractor, with the project
    /// total and tax, any despatch and delivery text, and a signature block. es is the name
    /// inserted in the body sentences.
    /// </summary>
    public void PrintOrderAcknowledgement(PdfDocument er, string es)
    {
        float et;
        string[] lines = null;
        catalog.DrawPortraitHeader(er);
        er.DrawText("ORDER ACKNOWLEDGEMENT", 180, 690, 10, true);
        er.DrawText("TO:", 35, 660, 10, false);
        er.DrawText("COMPANY:", 35, 640, 10, false);
        er.DrawText("FAX:", 35, 620, 10, false);
        er.DrawText("FROM:", 35, 600, 10, false);
        er.DrawText("DATE:", 35, 580, 10, false);
        er.DrawText((this.PrimaryContractor != null) ? this.PrimaryContractor.ContactPerson : string.Empty, 150, 660, 10, true);
        er.DrawText((this.PrimaryContractor != null) ? this.PrimaryContractor.Contractor : string.Empty, 150, 640, 10, true);
        er.DrawText((this.PrimaryContractor != null) ? this.PrimaryContractor.Fax : string.Empty, 150, 620, 10, true);
        er.DrawText(this.SalesPerson, 150, 600, 10, true);
        // Today's date in the current culture's short format, not the quote date.
        er.DrawText(DateTime.Today.ToShortDateString(), 150, 580, 10, true);

        er.DrawLine(30, 570, 560, 570, 0.5f);
        er.DrawText("PROJECT :", 35, 550, 10, false);
        er.DrawText("ORDER NUMBER :", 35, 520, 10, false);
        er.DrawText(this.Name, 150, 550, 400, 30, 10, true, PdfDocument.TextAlignment.Left2);
        er.DrawText(this.CustomerPurchaseOrderNumber, 150, 520, 10, true);
        er.DrawLine(30, 510, 560, 510, 0.5f);
        er.DrawText("Thank you for your order requiring the supply of " + es + " equipment of the above project.", 35, 490, 10, false);
        er.DrawText("In accordance with your acceptance of our Quotation no. " + this.QuoteNumber + " and purchase order", 35, 470, 10, false);
        er.DrawText("requirements we wish to confirm the following aspects.", 35, 450, 10, false);

        // Freight is converted under the same rule as product lines, and the total and tax are
        // added up as on the summary page.
        double freight = this.FreightCharges;
        if (DefaultCurrency != OutputCurrency && ExchangeRate != 0)
        {
            freight = freight * ExchangeRate;
        }
        double total = this.Fans.GetPartCost(true) + this.Silencers.GetPartCost(true) + this.GetProductLinesBaseTotal() + this.OtherItems.GetPartCost(false) + freight;
        double tax = this.GetProductLinesBaseTax() + this.Fans.GetListPrice() + this.Silencers.GetListPrice() + this.OtherItems.GetListPrice();
        er.DrawText("TOTAL PROJECT PRICE", 35, 400, 11, false);
        er.DrawText(this.TaxName, 35, 380, 11, false);
        // et holds the y for the next section. Each optional section starts there and the next one
        // begins 20 points below where the cursor ends.
        et = 360;

        if (!string.IsNullOrEmpty(this.DespatchRequirements)) {
            er.DrawText("DESPATCH REQUIREMENTS(Schedule)", 35, et, 11, false);
            // Lines are drawn from the cursor at x 65 rather than at fixed coordinates.
            er.CurrentX = 65;
            lines = this.DespatchRequirements.Split(
                new char[] {
                    '\n'
                });
            for (int j = 0; j < lines.Length; j++)
            {
                if (lines[j] != "\n")
                {
                    er.DrawText(lines[j], 9, false);
                }
            }
            et = er.CurrentY - 20;
        }

        if (!string.IsNullOrEmpty(this.DeliveryArrangement)) {
            er.DrawText("DELIVERY ARRANGEMENT", 35, et, 11, false);
            er.CurrentX = 65;
            lines = this.DeliveryArrangement.Split(
                new char[] {
                    '\n'
                });
            for (int j = 0; j < lines.Length; j++)
            {
                er.DrawText(lines[j], 9, false);
            }
            et = er.CurrentY - 20;
        }

        // The amounts are drawn after the sections, on their fixed rows, with no decimals.
        er.DrawText(this.OutputCurrencySymbol + total.ToString("0"), 220, 400, 11, false, PdfDocument.TextAlignment.Centre);
        er.DrawText(this.OutputCurrencySymbol + tax.ToString("0"), 220, 380, 11, false, PdfDocument.TextAlignment.Centre);
        // The closing sentence and signature lines follow the last section drawn.
        er.DrawText("Your order is accepted in accordance with " + es + "'s Terms and Conditions of trading.", 35, et, 10, false);
        er.DrawText("Signed:", 35, et - 40, 10, false);
        er.DrawText("Dated:", 35, et - 80, 10, false);
    }

    /// <summary>
    /// Prints the priced Other Items pages when ev is true: 18 rows to a page counting category
    /// heading rows, grouped by category when eu is true, with prices replaced by "-" when et is
    /// true. es says whether the document already has content, and the return value says whether it
    /// has now. The last page closes with totals, optional tax lines, a closing text and the
    /// SalesPerson signature.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool PrintOtherItems(PdfDocument er, [MarshalAs(UnmanagedType.U1)] bool es, [MarshalAs(UnmanagedType.U1)] bool et, [MarshalAs(UnmanagedType.U1)] bool eu, [MarshalAs(UnmanagedType.U1)] bool ev)
    {
        float hT = 0;
        float totalX = 0, unitPriceX = 0, quantityX = 0, descriptionX = 0;
        float catalogueX = 0, designationX = 0, locationX = 0, consultantOffset = 0;
        int pageCount = 0;
        int currentPage = 0;
        int rowsOnPage = 0;
        int itemsPrinted = 0;
        bool pageStarted = false;
        bool firstPage = true;
        bool printed = es;
        int categoryCount = 0;
        QuoteLine dw = null;
        if ((ev)) {
            if ((eu)) {
                // Category headings take rows too, so they are counted into the page total.
                categoryCount = this.CountOtherCategories();
            }
            if ((this.OtherItems.Parts.Count > 0)) {
                // pageCount rounds (items + headings) / 18 up: 20 items in 2 categories make 22
                // rows, 22 / 18 = 1, plus 1 for the remainder, so 2 pages.
                pageCount = ((this.OtherItems.Parts.Count + categoryCount) / 18);
            }
            if (((this.OtherItems.Parts.Count + categoryCount) % 18 != 0)) {
                pageCount = (pageCount + 1);
            }
            // Either way the first page counts as page 1: the count starts at 0 when NewPage will
            // be issued and at 1 when the current page is used.
            if (printed) {
                currentPage = 0;
            } else {
                currentPage = 1;
            }
            ArrayList items = null;
            if ((eu)) {
                items = this.GetOtherItemsByCategory();
            } else {
                items = this.OtherItems.Parts;
            }
            // cents stays 0, so whole prices print with ".00" appended.
            double cents = 0;
            bool newCategory = true;
            // An empty Guid makes the first item's category count as new.
            Guid categoryId = default(Guid);
            string categoryName = null;
            for (int index = 0; index < items.Count; index++) {
                if (!pageStarted) {
                    if (printed) {
                        er.NewPage();
                        currentPage = (currentPage + 1);
                    }
                    if ((catalog != null)) {
                        catalog.DrawPortraitHeader(er);
                    }
                    if (!string.IsNullOrEmpty(this.QuoteNumber)) {
                        er.DrawText("Quotation " + this.QuoteNumber, 560, 730, 12, true, PdfDocument.TextAlignment.Centre);
                    }
                    er.DrawText("Other Items", 560, 715, 12, true, PdfDocument.TextAlignment.Centre);
                    er.DrawLine(30, 675, 560, 675, 1);
                    er.DrawText("Project:", 30, 695, 9, true);
                    er.CurrentY -= 5;
                    float dateY = er.CurrentY;
                    er.DrawText("Date:", 9, true);
                    er.DrawText(this.Name, 100, 695, 9, true, PdfDocument.TextAlignment.Left2);

                    er.DrawText(this.QuoteDate.ToString("dd/MM/yyyy"), 100, dateY, 9, true, PdfDocument.TextAlignment.Left2);
                    // Consultant names longer than 30 characters move both the label and the name
                    // 70 points left.
                    if ((this.OtherItems.Consultant.Length > 30)) {
                        consultantOffset = 70;
                    }
                    er.DrawText("Consulting Engineer:", (float)(330 - consultantOffset), dateY, 9, true);
                    er.DrawText(this.OtherItems.Consultant, (float)(430 - consultantOffset), dateY, 9, false);
                    // Header notes go below the details, and the column headings start 5 points
                    // under them.
                    float notesY = this.PrintNotes(er, this.OtherItems, true, firstPage, pageCount == currentPage, 665);
                    notesY = (notesY - 5);
                    float headerY = notesY;
                    er.DrawLine(30, headerY, 560, headerY, 1);
                    headerY = (headerY - 10);
                    #region Columns
                    locationX = 35;
                    er.DrawText("Location", 35, headerY, 8, true);
                    er.CurrentX += 80;
                    er.CurrentY = headerY;
                    designationX = er.CurrentX;
                    er.DrawText("Designation", 8, true);
                    er.CurrentX += 80;
                    er.CurrentY = headerY;
                    catalogueX = er.CurrentX;
                    er.DrawText("Catalogue No.", 8, true);
                    er.CurrentX += 85;
                    er.CurrentY = headerY;
                    descriptionX = er.CurrentX;
                    er.DrawText("Description", 8, true);
                    er.CurrentX += 185;
                    er.CurrentY = headerY;
                    quantityX = er.CurrentX;
                    er.DrawText("Qty.", 8, true);
                    er.CurrentX += 25;
                    er.CurrentY = headerY;
                    unitPriceX = er.CurrentX;
                    er.DrawText("Unit Price", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 45;
                    er.CurrentY = headerY;
                    totalX = er.CurrentX;
                    er.DrawText("Total", er.CurrentX, er.CurrentY, 30, 12, 8, true, PdfDocument.TextAlignment.Left2);
                    er.CurrentX += 75;
                    er.CurrentY = headerY;
                    headerY = (headerY - 10);
                    er.DrawLine(30, headerY, 560, headerY, 1);
                    hT = headerY;
                    hT = (hT - 10);
                    #endregion
                    pageStarted = true;
                }
                dw = items[index] as QuoteLine;

                // When grouping, a change of category starts a heading row; if other rows are
                // already on the page, a rule is drawn above the heading first.
                if (eu && dw.Part.ParentRange.RangeCategory.OtherCategoryID != categoryId) {
                    categoryName = dw.Part.ParentRange.RangeCategory.Description;
                    categoryId = dw.Part.ParentRange.RangeCategory.OtherCategoryID;
                    newCategory = true;
                }

                if (newCategory && eu) {
                    er.SetColor(0, 0, 0);
                    if ((rowsOnPage > 0)) {
                        hT = (hT + 12);
                        er.DrawLine(30, hT, 560, hT, 1);
                        hT = (hT - 10);
                    }
                    er.DrawText(categoryName, descriptionX, hT, 8, true, PdfDocument.TextAlignment.Left2);
                    hT = (hT - 8);
                    er.DrawLine(30, hT, 560, hT, 1);
                    hT = (hT - 12);
                    newCategory = false;
                    rowsOnPage = (rowsOnPage + 1);
                }

                // Alternative rows are drawn through DrawAlternativeText, every cell of the row
                // alike.
                if (dw.IsAlternative) {
                    er.DrawAlternativeText(dw.Location.ToString(), locationX, hT, 80, 15, 8, false, true, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(dw.Location.ToString(), locationX, hT, 80, 15, 8, false, PdfDocument.TextAlignment.Left2);
                }

                if (dw.IsAlternative) {
                    er.DrawAlternativeText("Alt " + dw.Designation.ToString(), designationX, hT, 80, 15, 8, false, true, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(dw.Designation.ToString(), designationX, hT, 80, 15, 8, false, PdfDocument.TextAlignment.Left2);
                }

                if (dw.IsAlternative) {
                    er.DrawAlternativeText(dw.ProductCode, catalogueX, hT, 80, 15, 8, false, true, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(dw.ProductCode, catalogueX, hT, 80, 15, 8, false, PdfDocument.TextAlignment.Left2);
                }

                if (dw.IsAlternative) {
                    er.DrawAlternativeText(dw.Part.Description, descriptionX, hT, 180, 15, 8, false, true, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(dw.Part.Description, descriptionX, hT, 180, 15, 8, false, PdfDocument.TextAlignment.Left2);
                }

                if (!dw.IsAlternative)
                {
                    er.DrawText(dw.Quantity.ToString(), quantityX, hT, 8, false, PdfDocument.TextAlignment.Left2);
                }
                else {
                    er.DrawAlternativeText(dw.Quantity.ToString(), quantityX, hT, 8, false, true, PdfDocument.TextAlignment.Left2);
                }

                // The four branches cover ShowDecimal on or off for normal and alternative rows;
                // all print the same amount, differing only in format and style.
                if ((!et)) {
                    if ((!ShowDecimal && !dw.IsAlternative)) {
                        double price = dw.GetPriceWithFreight(false);
                        er.DrawText((price.ToString("0") + cents.ToString(".00")), unitPriceX + 25, hT, 8, false, PdfDocument.TextAlignment.Centre);
                    } else if ((ShowDecimal && !dw.IsAlternative)) {
                        double price = dw.GetPriceWithFreight(false);
                        er.DrawText(price.ToString("0.00"), unitPriceX + 25, hT, 8, false, PdfDocument.TextAlignment.Centre);
                    } else if ((!ShowDecimal && dw.IsAlternative)) {
                        double price = dw.GetPriceWithFreight(false);
                        er.DrawAlternativeText(price.ToString("0") + cents.ToString(".00"), unitPriceX + 25, hT, 8, false, true, PdfDocument.TextAlignment.Centre);
                    } else if ((ShowDecimal && dw.IsAlternative)) {
                        double price = dw.GetPriceWithFreight(false);
                        er.DrawAlternativeText(price.ToString("0.00"), unitPriceX + 25, hT, 8, false, true, PdfDocument.TextAlignment.Centre);
                    }
                } else if (!dw.IsAlternative) {
                    er.DrawText("-", unitPriceX + 30, hT, 8, false, PdfDocument.TextAlignment.Centre);
                } else {
                    er.DrawAlternativeText("-", unitPriceX + 30, hT, 8, false, true, PdfDocument.TextAlignment.Centre);
                }

                if ((!et)) {
                    if ((!ShowDecimal && !dw.IsAlternative)) {
                        double lineTotal = dw.GetExtendedPrice(false);
                        er.DrawText((lineTotal.ToString("0") + cents.ToString(".00")), totalX + 25, hT, 8, false, PdfDocument.TextAlignment.Centre);
                    } else if ((!ShowDecimal && dw.IsAlternative)) {
                        double lineTotal = dw.GetExtendedPrice(false);
                        er.DrawAlternativeText(lineTotal.ToString("0") + cents.ToString(".00"), totalX + 25, hT, 8, false, true, PdfDocument.TextAlignment.Centre);
                    } else if ((ShowDecimal && !dw.IsAlternative)) {
                        double lineTotal = dw.GetExtendedPrice(false);
                        er.DrawText(lineTotal.ToString("0.00"), totalX + 25, hT, 8, false, PdfDocument.TextAlignment.Centre);
                    } else if ((ShowDecimal && dw.IsAlternative)) {
                        double lineTotal = dw.GetExtendedPrice(false);
                        er.DrawAlternativeText(lineTotal.ToString("0.00"), totalX + 25, hT, 8, false, true, PdfDocument.TextAlignment.Centre);
                    }
                } else if (!dw.IsAlternative) {
                    er.DrawText("-", totalX + 25, hT, 8, false, PdfDocument.TextAlignment.Centre);
                } else {
                    er.DrawAlternativeText("-", totalX + 25, hT, 8, false, true, PdfDocument.TextAlignment.Centre);
                }

                // Each item takes 25 points: 13 down to its rule and 12 below it.
                hT = (hT - 13);
                itemsPrinted = (itemsPrinted + 1);
                rowsOnPage = (rowsOnPage + 1);
                printed = true;
                // No rule follows the very last item. The rule at a page's 18th row is black and
                // the others are grey.
                if ((itemsPrinted != this.OtherItems.Parts.Count)) {
                    if ((rowsOnPage < 18)) {
                        er.SetColor(0.6f, 0.6f, 0.6f);
                    }
                    er.DrawLine(30, hT, 560, hT, 0.5f);
                    er.SetColor(0, 0, 0);
                }
                hT = (hT - 12);

                QuotePart part = this.OtherItems;
                // A full page that is not the last gets its footer notes, and later header notes
                // no longer count as first-page notes.
                if ((pageCount != currentPage && rowsOnPage == 18)) {
                    hT = this.PrintNotes(er, this.OtherItems, false, firstPage, false, hT);
                    firstPage = false;

                } else if ((pageCount == currentPage && itemsPrinted == this.OtherItems.Parts.Count)) {
                    if ((pageCount == currentPage && !et)) {
                        // Moves back up 15 points so the closing rule sits just under the last
                        // row.
                        hT = (hT + 15);
                        er.DrawLine(30, hT, 560, hT, 0.5f);
                        hT = (hT - 10);
                        // With alternatives, the base total is printed under Unit Price and the
                        // total with alternates under Total, below a "Using Alternatives" label.
                        if ((this.OtherItems.HasAlternatives())) {
                            er.DrawText("Using Alternatives", totalX + 25, hT, 50, 25, 8, true, PdfDocument.TextAlignment.Centre);
                            hT = (hT - 20);
                        }
                        if ((!this.OtherItems.HasAlternatives())) {
                            er.DrawText("Total price for  " + this.OtherItems.GetTotalQuantity() + "  Item(s): " + OutputCurrencySymbol, unitPriceX + 13, hT, 8, true, PdfDocument.TextAlignment.Centre);
                        } else if ((this.OtherItems.HasAlternatives())) {
                            er.DrawText("Total price for  " + this.OtherItems.GetTotalQuantity() + "  Item(s): " + OutputCurrencySymbol, quantityX + 13, hT, 8, true, PdfDocument.TextAlignment.Centre);
                        }
                        if ((!ShowDecimal && !this.OtherItems.HasAlternatives())) {
                            double cost = part.GetPartCost(false);
                            er.DrawText(cost.ToString("0") + cents.ToString(".00"), totalX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                        } else if ((!ShowDecimal && this.OtherItems.HasAlternatives())) {
                            double cost = part.GetPartCost(false);
                            er.DrawText(cost.ToString("0") + cents.ToString(".00"), unitPriceX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                        }
                        if ((ShowDecimal && !this.OtherItems.HasAlternatives())) {
                            double cost = part.GetPartCost(false);
                            er.DrawText(cost.ToString("0.00"), totalX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                        } else if ((ShowDecimal && this.OtherItems.HasAlternatives())) {
                            double cost = part.GetPartCost(false);
                            er.DrawText(cost.ToString("0.00"), unitPriceX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                        }
                        if ((!ShowDecimal && this.OtherItems.HasAlternatives())) {
                            double cost = part.GetCostWithAlternates(false);
                            er.DrawText(cost.ToString("0") + cents.ToString(".00"), totalX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                        } else if ((ShowDecimal && this.OtherItems.HasAlternatives())) {
                            double cost = part.GetCostWithAlternates(false);
                            er.DrawText(cost.ToString("0.00"), totalX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                        }
                        hT = (hT - 7);
                        // Tax from GetListPrice and then the tax-inclusive total, in the same one-
                        // or two-column layout.
                        if ((ShowTax)) {
                            hT = (hT - 5);

                            if ((!this.OtherItems.HasAlternatives())) {
                                er.DrawText("Total " + TaxName + ": " + OutputCurrencySymbol, unitPriceX + 13, hT, 8, true, PdfDocument.TextAlignment.Centre);
                            } else if ((this.OtherItems.HasAlternatives())) {
                                er.DrawText("Total " + TaxName + ": " + OutputCurrencySymbol, quantityX + 13, hT, 8, true, PdfDocument.TextAlignment.Centre);
                            }

                            if ((!this.OtherItems.HasAlternatives()))
                            {
                                double taxTotal = part.GetListPrice();
                                er.DrawText(taxTotal.ToString("0.00"), totalX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                            }

                            if ((this.OtherItems.HasAlternatives())) {
                                double taxTotal = part.GetListPrice();
                                er.DrawText(taxTotal.ToString("0.00"), unitPriceX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                                double alternativeTaxTotal = part.GetListPriceWithAlternates();
                                er.DrawText(alternativeTaxTotal.ToString("0.00"), totalX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                            }
                            hT = (hT - 2);
                            er.DrawLine(30, hT, 560, hT, 0.5f);
                            hT = (hT - 12);
                            if ((!this.OtherItems.HasAlternatives())) {
                                er.DrawText("Total (inc " + TaxName + "): " + OutputCurrencySymbol, unitPriceX + 13, hT, 8, true, PdfDocument.TextAlignment.Centre);
                            } else if ((this.OtherItems.HasAlternatives())) {
                                er.DrawText("Total (inc " + TaxName + "): " + OutputCurrencySymbol, quantityX + 13, hT, 8, true, PdfDocument.TextAlignment.Centre);
                            }
                            if ((!this.OtherItems.HasAlternatives())) {
                                double grandTotal = (part.GetListPrice() + part.GetPartCost(true));
                                er.DrawText(grandTotal.ToString("0.00"), totalX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                            }

                            if ((this.OtherItems.HasAlternatives())) {
                                double grandTotal = (part.GetListPrice() + part.GetPartCost(true));
                                er.DrawText(grandTotal.ToString("0.00"), unitPriceX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                                double alternativeGrandTotal = (part.GetListPriceWithAlternates() + part.GetCostWithAlternates(true));
                                er.DrawText(alternativeGrandTotal.ToString("0.00"), totalX + 25, hT, 8, true, PdfDocument.TextAlignment.Centre);
                            }
                            hT = (hT - 7);
                        }
                        er.DrawLine(30, hT, 560, hT, 0.5f);
                        hT = (hT - 2);
                        er.DrawLine(30, hT, 560, hT, 0.5f);
                        hT = (hT - 30);
                        // The closing text and signature are drawn only when prices are shown.
                        er.DrawText("We trust this proposal meets your requirements and look to your favourable response. If we can be of any further assistance please contact us.", 30, hT, 510, 15, 8, false, PdfDocument.TextAlignment.Left2);
                        hT = (hT - 25);
                        er.DrawText("Yours Faithfully", 30, hT, 8, false);
                        hT = (hT - 20);
                        er.DrawLine(30, hT, 110, hT, 0.5f);
                        hT = (hT - 10);
                        er.DrawText((string.IsNullOrEmpty(this.SalesPerson)) ? string.Empty : this.SalesPerson, 35, hT, 8, false);
                        hT = (hT - 20);

                    }
                    hT = this.PrintNotes(er, this.OtherItems, false, firstPage, true, hT);
                }

                // After 18 rows the next item opens a new page.
                if ((rowsOnPage >= 18)) {
                    pageStarted = false;
                    rowsOnPage = 0;
                }
            }
        }
        return printed;
    }

    /// <summary>
    /// When eu is true, prints a technical data block for each other item: code, location,
    /// designation, category, sub category, sub type, description, product image and drawing.
    /// Blocks stack down from y 690, and a new page starts when the next one would not fit. et is
    /// passed to LoadDrawing and LoadProductImage, ev is the page title, and es says whether
    /// something is already on the document; the return value becomes true after the first item.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool PrintTechnicalData(PdfDocument er, [MarshalAs(UnmanagedType.U1)] bool es, string et, [MarshalAs(UnmanagedType.U1)] bool eu, string ev)
    {
        float y = 0;
        int itemsOnPage = 0;
        if (eu) {
            for (int i = 0; i < this.OtherItems.Parts.Count; i++) {
                QuoteLine item = this.OtherItems.Parts[i] as QuoteLine;
                // Space needed is 145 points of text plus the drawing height in points, at least
                // 80. A 300-pixel drawing at 150 dpi is 300 × 72 / 150 = 144 points, so 289 in
                // all.
                double requiredHeight = 145;
                Image drawing = item.Part.LoadDrawing(et);
                if (drawing != null) {
                    Bitmap drawingBitmap = (Bitmap)drawing;
                    float drawingHeight = (float)(drawingBitmap.Height * (72d / drawingBitmap.VerticalResolution));
                    if (drawingHeight < 80) {
                        drawingHeight = 80;
                    }
                    requiredHeight = requiredHeight + drawingHeight;
                }
                // A page that already holds items ends when y minus the space needed is 0 or less;
                // the first item on a page is always drawn, however tall.
                if (itemsOnPage != 0 && y - requiredHeight <= 0) {
                    itemsOnPage = 0;
                }
                if (itemsOnPage == 0) {
                    y = 690;
                }
                // The first page is used as it is when nothing was printed before; later pages
                // always get NewPage, because es becomes true after each item.
                if (es && itemsOnPage == 0) {
                    er.NewPage();
                    if (catalog != null) {
                        catalog.DrawPortraitHeader(er);
                        catalog.DrawPortraitTitle(er, ev);
                    }
                } else if (!es && itemsOnPage == 0 && catalog != null) {
                    catalog.DrawPortraitHeader(er);
                    catalog.DrawPortraitTitle(er, ev);
                }
                er.DrawText("Technical Data for " + item.Part.OtherProductCode, 30, y, 12, true);
                y = y - 10;
                er.DrawLine(30, y, 560, y, 1);
                y = y - 20;
                er.DrawText("Location:", 30, y, 9, true);
                er.DrawText(item.Part.Location, 100, y, 9, false);
                er.DrawText("Designation:", 300, y, 9, true);
                er.DrawText(item.Part.Designation, 370, y, 9, false);
                y = y - 20;
                er.DrawText("Category:", 30, y, 9, true);
                er.DrawText(item.Part.ParentRange.RangeCategory.Description, 120, y, 9, true);
                Image icon = item.Part.LoadProductImage(et);
                if (icon != null) {
                    Bitmap iconBitmap = (Bitmap)icon;
                    float iconHeight = (float)(iconBitmap.Height * (72d / iconBitmap.VerticalResolution));
                    float iconWidth = (float)(iconBitmap.Width * (72d / iconBitmap.HorizontalResolution));
                    // Images taller than 75 points are drawn at 70 by 70, smaller ones at natural
                    // size, with x set to 240 plus the image's own width.
                    if (iconHeight > 75) {
                        iconHeight = 70;
                        iconWidth = 70;
                    }
                    er.DrawImage(iconBitmap, (float)(240d + iconWidth), y - iconHeight, iconWidth, iconHeight, true);
                }
                y = y - 15;
                er.DrawText("SubCategory :", 30, y, 9, true);
                er.DrawText(string.IsNullOrEmpty(item.Part.ParentRange.ParentRange) ? string.Empty : item.Part.ParentRange.ParentRange, 120, y, 9, false);
                y = y - 15;
                er.DrawText("Sub Type:", 30, y, 9, true);
                er.DrawText(item.Part.ParentRange.RangeDescription, 120, y, 180, 10, 9, false, PdfDocument.TextAlignment.Left2);
                y = y - 15;
                er.DrawText("Description:", 30, y, 9, true);
                er.DrawText(item.Part.Description, 120, y, 180, 10, 9, false, PdfDocument.TextAlignment.Left2);
                y = y - 15;
                Image picture = item.Part.LoadDrawing(et);
                if (picture != null) {
                    Bitmap pictureBitmap = (Bitmap)picture;
                    float pictureHeight = (float)(pictureBitmap.Height * (72d / pictureBitmap.VerticalResolution));
                    float pictureWidth = (float)(pictureBitmap.Width * (72d / pictureBitmap.HorizontalResolution));
                    // Short drawings are stretched to 80 by 200 points, matching the minimum
                    // height used in the fit check.
                    if (pictureHeight < 80) {
                        pictureHeight = 80;
                        pictureWidth = 200;
                    }
                    er.DrawImage(pictureBitmap, 30, y - pictureHeight, pictureWidth, pictureHeight, true);
                    y = y - pictureHeight;
                }
                y = y - 15;
                er.DrawLine(30, y, 560, y, 1);
                es = true;
                itemsOnPage = itemsOnPage + 1;
                y = y - 20;
            }
        }
        return es;
    }

    /// <summary>
    /// Prints an unpriced list of the other items with a category column when eu is true: 23 rows
    /// to a page counting category heading rows, grouped when et is true. es and the return value
    /// follow the same rule as the other print methods.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool PrintOtherItemsSchedule(PdfDocument er, [MarshalAs(UnmanagedType.U1)] bool es, [MarshalAs(UnmanagedType.U1)] bool et, [MarshalAs(UnmanagedType.U1)] bool eu)
    {
        float y = 0, locationX = 0, designationX = 0, catalogueX = 0, quantityX = 0, descriptionX = 0, categoryX = 0;
        bool pageStarted = false;
        int itemsPrinted = 0;
        int rowsOnPage = 0;
        bool printed = es;
        bool groupByCategory = et;
        if (eu) {
            ArrayList items;
            if (groupByCategory) {
                items = this.GetOtherItemsByCategory();
            } else {
                items = this.OtherItems.Parts;
            }
            bool newCategory = true;
            string categoryName = string.Empty;
            Guid categoryId = default(Guid);
            for (int i = 0; i < items.Count; i++) {
                if (!pageStarted) {
                    if (printed) {
                        er.NewPage();
                    }
                    if (catalog != null) {
                        catalog.DrawPortraitHeader(er);
                    }
                    if (!string.IsNullOrEmpty(QuoteNumber)) {
                        er.DrawText("Quotation " + QuoteNumber, 560, 730, 12, true, PdfDocument.TextAlignment.Centre);
                    }
                    er.DrawText("Other Items", 560, 715, 12, true, PdfDocument.TextAlignment.Centre);
                    er.DrawLine(30, 675, 560, 675, 1);
                    er.DrawText("Project:", 30, 695, 9, true);
                    er.CurrentY -= 5;
                    float dateY = er.CurrentY;
                    er.DrawText("Date:", 9, true);
                    er.DrawText(Name, 100, 695, 9, true, PdfDocument.TextAlignment.Left2);
                    er.DrawText(QuoteDate.ToString("dd/MM/yyyy"), 100, dateY, 9, true, PdfDocument.TextAlignment.Left2);
                    er.DrawText("Consulting Engineer:", 330, dateY, 9, true);
                    er.DrawText(this.OtherItems.Consultant, 430, dateY, 9, false);
                    float headerY = 665;
                    er.DrawLine(30, headerY, 560, headerY, 1);
                    headerY = headerY - 10;
                    locationX = 35;
                    er.DrawText("Location", 35, headerY, 8, true);
                    er.CurrentX += 80;
                    er.CurrentY = headerY;
                    designationX = er.CurrentX;
                    er.DrawText("Designation", 8, true);
                    er.CurrentX += 80;
                    er.CurrentY = headerY;
                    catalogueX = er.CurrentX;
                    er.DrawText("Catalogue No.", 8, true);
                    er.CurrentX += 85;
                    er.CurrentY = headerY;
                    quantityX = er.CurrentX;
                    er.DrawText("Qty", 8, true);
                    er.CurrentX += 20;
                    er.CurrentY = headerY;
                    descriptionX = er.CurrentX;
                    er.DrawText("Description", 8, true);
                    er.CurrentX += 177;
                    er.CurrentY = headerY;
                    categoryX = er.CurrentX;
                    er.DrawText("Category", 8, true);
                    er.CurrentX += 165;
                    er.CurrentY = headerY;
                    headerY = headerY - 10;
                    er.DrawLine(30, headerY, 560, headerY, 1);
                    y = headerY - 10;
                    pageStarted = true;
                }
                QuoteLine item = items[i] as QuoteLine;
                if (groupByCategory && item.Part.ParentRange.RangeCategory.OtherCategoryID != categoryId) {
                    categoryName = item.Part.ParentRange.RangeCategory.Description;
                    categoryId = item.Part.ParentRange.RangeCategory.OtherCategoryID;
                    newCategory = true;
                }
                if (newCategory && groupByCategory) {
                    er.SetColor(0, 0, 0);
                    if (rowsOnPage > 0) {
                        y = y + 12;
                        er.DrawLine(30, y, 560, y, 1);
                        y = y - 10;
                    }
                    er.DrawText(categoryName, descriptionX, y, 8, true, PdfDocument.TextAlignment.Left2);
                    y = y - 8;
                    er.DrawLine(30, y, 560, y, 1);
                    y = y - 12;
                    newCategory = false;
                    rowsOnPage = rowsOnPage + 1;
                }
                if (item.IsAlternative) {
                    er.DrawAlternativeText(item.Location.ToString(), locationX, y, 80, 15, 8, false, true, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(item.Location.ToString(), locationX, y, 80, 15, 8, false, PdfDocument.TextAlignment.Left2);
                }
                if (item.IsAlternative) {
                    er.DrawAlternativeText("Alt " + item.Designation.ToString(), designationX, y, 80, 15, 8, false, true, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(item.Designation.ToString(), designationX, y, 80, 15, 8, false, PdfDocument.TextAlignment.Left2);
                }
                if (item.IsAlternative) {
                    er.DrawAlternativeText(item.ProductCode, catalogueX, y, 80, 15, 8, false, true, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(item.ProductCode, catalogueX, y, 80, 15, 8, false, PdfDocument.TextAlignment.Left2);
                }
                if (item.IsAlternative) {
                    er.DrawAlternativeText(item.Quantity.ToString(), quantityX, y, 80, 15, 8, false, true, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(item.Quantity.ToString(), quantityX, y, 80, 15, 8, false, PdfDocument.TextAlignment.Left2);
                }
                if (item.IsAlternative) {
                    er.DrawAlternativeText(item.Part.Description, descriptionX, y, 180, 15, 8, false, true, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(item.Part.Description, descriptionX, y, 180, 15, 8, false, PdfDocument.TextAlignment.Left2);
                }
                if (item.IsAlternative) {
                    er.DrawAlternativeText(item.Part.ParentRange.RangeCategory.Description, categoryX, y, 180, 15, 8, false, true, PdfDocument.TextAlignment.Left2);
                } else {
                    er.DrawText(item.Part.ParentRange.RangeCategory.Description, categoryX, y, 180, 15, 8, false, PdfDocument.TextAlignment.Left2);
                }
                y = y - 13;
                printed = true;
                itemsPrinted = itemsPrinted + 1;
                rowsOnPage = rowsOnPage + 1;
                // Rules are grey except at the end of a page and after the last item, where they
                // stay black.
                if (rowsOnPage < 23 && itemsPrinted != this.OtherItems.Parts.Count) {
                    er.SetColor(0.6f, 0.6f, 0.6f);
                }
                er.DrawLine(30, y, 560, y, 0.5f);
                er.SetColor(0, 0, 0);
                y = y - 12;
                // After 23 rows the next item opens a new page.
                if (rowsOnPage >= 23) {
                    pageStarted = false;
                    rowsOnPage = 0;
                }
            }
        }
        return printed;
    }

    /// <summary>
    /// Orders the other items by the catalog's category order, matching on
    /// ParentRange.OtherCategoryID. Items that match no catalog category go at the end in their
    /// original order. The list is new, but it holds the same item objects.
    /// </summary>
    public ArrayList GetOtherItemsByCategory()
    {
        ArrayList sorted = new ArrayList();
        ArrayList remaining = this.OtherItems.Parts.Clone() as ArrayList;
        for (int i = 0; i < catalog.OtherCategories.Count; i++) {
            Category category = catalog.OtherCategories[i] as Category;
            for (int j = 0; j < this.OtherItems.Parts.Count; j++) {
                QuoteLine item = this.OtherItems.Parts[j] as QuoteLine;
                Guid categoryId = category.OtherCategoryID;
                if (item.Part.ParentRange.OtherCategoryID == categoryId) {
                    sorted.Add(item);
                    remaining.Remove(item);
                }
            }
        }
        if (remaining.Count > 0) {
            sorted.AddRange(remaining);
        }
        return sorted;
    }

    /// <summary>
    /// Every fan line must be a FanSelectionLine; each one applies the catalog's motor alternatives
    /// itself.
    /// </summary>
    public void ApplyMotorAlternatives()
    {
        for (int i = 0; i < this.Fans.Parts.Count; i++) {
            (this.Fans.Parts[i] as FanSelectionLine).ApplyMotorAlternatives(catalog);
        }
    }

    /// <summary>
    /// Asks each fan line and each silencer line to relink against the current catalog; fans are
    /// cast to FanSelectionLine and silencers to QuoteItem.
    /// </summary>
    public void RefreshAncillaryRanges()
    {
        for (int i = 0; i < this.Fans.Parts.Count; i++) {
            (this.Fans.Parts[i] as FanSelectionLine).RefreshAncillaryRanges(catalog);
        }
        for (int i = 0; i < this.Silencers.Parts.Count; i++) {
            (this.Silencers.Parts[i] as QuoteItem).LinkParentRanges(catalog);
        }
    }

    /// <summary>
    /// Collects, without duplicates, the category of every selected ancillary on the fan lines.
    /// Codes the catalog knows use its category, while unknown codes get one Custom category per
    /// code through ancillaryCategoryLookup.
    /// </summary>
    public void BuildFanAncillaryCategories()
    {
        AncillaryCategory category = null;
        fanAncillaryCategories = new ArrayList();
        ancillaryCategoryLookup = new Hashtable();
        for (int i = 0; i < this.Fans.Parts.Count; i++) {
            FanSelectionLine fan = this.Fans.Parts[i] as FanSelectionLine;
            for (int j = 0; j < fan.Selection.Ancillaries.Count; j++) {
                AncillarySelection ancillary = fan.Selection.Ancillaries[j] as AncillarySelection;
                if (ancillary.Selected) {
                    category = catalog.FindAncillaryCategory(ancillary.ParentRange.AncilCategory);
                    if (category == null) {
                        if (ancillaryCategoryLookup.ContainsKey(ancillary.ParentRange.AncilCategory)) {
                            category = ancillaryCategoryLookup[ancillary.ParentRange.AncilCategory] as AncillaryCategory;
                        } else {
                            category = new AncillaryCategory(AncillaryCategory.CategoryGroup.Custom, ancillary.ParentRange.AncilCategory);
                            category.Description = ancillary.ParentRange.CategoryDescription;
                            // The description is the range's CategoryDescription, or else the
                            // range description. When a CategoryDescription is present and the new
                            // category already has a code without underscores, that code in title
                            // case replaces it, so "DAMPERS" becomes "Dampers".
                            if (string.IsNullOrEmpty(category.Description)) {
                                category.Description = ancillary.ParentRange.Description;
                            } else if (!string.IsNullOrEmpty(category.CategoryCode) && !category.CategoryCode.Contains("_")) {
                                category.Description = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(category.CategoryCode.ToLower());
                            }
                            // The code is then set to the ancillary's category code, which is also
                            // the lookup key.
                            category.CategoryCode = ancillary.ParentRange.AncilCategory;
                            ancillaryCategoryLookup.Add(ancillary.ParentRange.AncilCategory, category);
                        }
                    }
                    // Any category still without a description, catalog ones included, is named
                    // "Other".
                    if (category.Description == null) {
                        category.Description = "Other";
                    }
                    if (!fanAncillaryCategories.Contains(category)) {
                        fanAncillaryCategories.Add(category);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Works like the fan version for silencer lines, except that an unknown category with no
    /// CategoryDescription is described by its code.
    /// </summary>
    public void BuildSilencerAncillaryCategories()
    {
        AncillaryCategory category = null;
        silencerAncillaryCategories = new ArrayList();
        ancillaryCategoryLookup = new Hashtable();
        for (int i = 0; i < this.Silencers.Parts.Count; i++) {
            QuoteItem silencer = this.Silencers.Parts[i] as QuoteItem;
            for (int j = 0; j < silencer.Selection.Ancillaries.Count; j++) {
                AncillarySelection ancillary = silencer.Selection.Ancillaries[j] as AncillarySelection;
                if (ancillary.Selected) {
                    category = catalog.FindAncillaryCategory(ancillary.ParentRange.AncilCategory);
                    if (category == null) {
                        if (ancillaryCategoryLookup.ContainsKey(ancillary.ParentRange.AncilCategory)) {
                            category = ancillaryCategoryLookup[ancillary.ParentRange.AncilCategory] as AncillaryCategory;
                        } else {
                            category = new AncillaryCategory(AncillaryCategory.CategoryGroup.Custom, ancillary.ParentRange.AncilCategory);
                            category.Description = ancillary.ParentRange.CategoryDescription;
                            if (string.IsNullOrEmpty(category.Description)) {
                                category.Description = ancillary.ParentRange.AncilCategory;
                            }
                            ancillaryCategoryLookup.Add(ancillary.ParentRange.AncilCategory, category);
                        }
                    }
                    if (category.Description == null) {
                        category.Description = "Other";
                    }
                    if (!silencerAncillaryCategories.Contains(category)) {
                        silencerAncillaryCategories.Add(category);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Overrides the number SaveToDatabase compares with. Setting it to the current QuoteNumber
    /// skips the existence check, and an empty value makes CheckHistory skip its query.
    /// </summary>
    public void SetSavedQuoteNumber(string er)
    {
        savedQuoteNumber = er;
    }

    /// <summary>
    /// Sum of the base prices of named lines, multiplied by ExchangeRate when the output currency
    /// differs from the default and the rate is not zero. Lines priced 1000 and 500 at rate 0.8
    /// give 1200; at rate 0 the prices are added unconverted.
    /// </summary>
    public double GetProductLinesBaseTotal()
    {
        double total = 0;
        if (this.ProductLines.Count > 0) {
            for (int i = 0; i < this.ProductLines.Count; i++) {
                ProductLine line = this.ProductLines[i] as ProductLine;
                if (!string.IsNullOrEmpty(line.ProductName) && line.ProductBaseprice != 0) {
                    if (DefaultCurrency != OutputCurrency && ExchangeRate != 0) {
                        total = total + line.ProductBaseprice * ExchangeRate;
                    } else {
                        total = total + line.ProductBaseprice;
                    }
                }
            }
        }
        return total;
    }

    /// <summary>
    /// The same rule applied to the alternative prices; lines with a zero alternative price add
    /// nothing.
    /// </summary>
    public double GetProductLinesAlternativeTotal()
    {
        double total = 0;
        if (this.ProductLines.Count > 0) {
            for (int i = 0; i < this.ProductLines.Count; i++) {
                ProductLine line = this.ProductLines[i] as ProductLine;
                if (!string.IsNullOrEmpty(line.ProductName) && line.ProductAlternativePrice != 0) {
                    if (DefaultCurrency != OutputCurrency && ExchangeRate != 0) {
                        total = total + line.ProductAlternativePrice * ExchangeRate;
                    } else {
                        total = total + line.ProductAlternativePrice;
                    }
                }
            }
        }
        return total;
    }

    /// <summary>
    /// Tax on base prices is price × rate × GSTPercentage / 100 for each named line, so 1000 at
    /// rate 0.8 and 10 percent gives 80. The rate is applied under the same rule as the totals.
    /// </summary>
    public double GetProductLinesBaseTax()
    {
        double total = 0;
        if (this.ProductLines.Count > 0) {
            for (int i = 0; i < this.ProductLines.Count; i++) {
                ProductLine line = this.ProductLines[i] as ProductLine;
                if (!string.IsNullOrEmpty(line.ProductName)) {
                    if (DefaultCurrency != OutputCurrency && ExchangeRate != 0) {
                        total = total + line.ProductBaseprice * ExchangeRate * line.GSTPercentage / 100;
                    } else {
                        total = total + line.ProductBaseprice * line.GSTPercentage / 100;
                    }
                }
            }
        }
        return total;
    }

    /// <summary>
    /// The same calculation applied to the alternative prices.
    /// </summary>
    public double GetProductLinesAlternativeTax()
    {
        double total = 0;
        if (this.ProductLines.Count > 0) {
            for (int i = 0; i < this.ProductLines.Count; i++) {
                ProductLine line = this.ProductLines[i] as ProductLine;
                if (!string.IsNullOrEmpty(line.ProductName)) {
                    if (DefaultCurrency != OutputCurrency && ExchangeRate != 0) {
                        total = total + line.ProductAlternativePrice * ExchangeRate * line.GSTPercentage / 100;
                    } else {
                        total = total + line.ProductAlternativePrice * line.GSTPercentage / 100;
                    }
                }
            }
        }
        return total;
    }

    /// <summary>
    /// The figure saved as TotalCost: all three parts priced with the true flag plus the product
    /// lines. Freight is not part of it.
    /// </summary>
    public double GetTotalCost()
    {
        return this.Fans.GetPartCost(true) + this.Silencers.GetPartCost(true) + this.OtherItems.GetPartCost(true) + this.GetProductLinesBaseTotal();
    }

    /// <summary>
    /// Numbers run per month as yyMM-nnn on the server's date, so the third quote of December
    /// 2025 is 2512-003.
    /// </summary>
    public void GenerateQuoteNumber(OdbcConnection er)
    {
        string prefix = this.GetServerTime(er).ToString("yyMM") + "-";
        int last = 0;
        // LIKE with the prefix finds this month's numbers, and MAX compares them as text, which
        // orders them correctly while the counters keep three digits.
        OdbcCommand command = new OdbcCommand("SELECT MAX(QuoteNumber) FROM quote WHERE QuoteNumber LIKE ?;", er);
        command.Parameters.AddWithValue("@QuoteNumber", prefix + "%");
        object highest = command.ExecuteScalar();
        if (highest != null && highest != DBNull.Value) {
            // A suffix that does not parse leaves last at 0, so the number becomes 001; a highest
            // number ending in 041 gives 042. No row is reserved here, and the number is checked
            // only by SaveToDatabase's existence check.
            int.TryParse(highest.ToString().Substring(prefix.Length), out last);
        }
        QuoteNumber = prefix + (last + 1).ToString("000");
    }

    /// <summary>
    /// Highest revision text for this number across all rows, compared as text. The result is empty
    /// when there is none, since MAX over no rows gives NULL and DBNull prints as an empty string.
    /// </summary>
    public string GetLatestRevision(OdbcConnection er)
    {
        string latest = string.Empty;
        OdbcCommand command = new OdbcCommand("SELECT MAX(Revision) FROM quote WHERE QuoteNumber = ?;", er);
        command.Parameters.AddWithValue("@QuoteNumber", QuoteNumber ?? string.Empty);
        OdbcDataReader reader = command.ExecuteReader();
        while (reader.Read()) {
            latest = reader[0].ToString();
        }
        return latest;
    }

    /// <summary>
    /// True when any row with this number has revision es, whether active or not.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool RevisionExists(OdbcConnection er, string es)
    {
        bool exists = false;
        OdbcCommand command = new OdbcCommand("SELECT * FROM quote WHERE QuoteNumber = ? AND Revision = ? ;", er);
        command.Parameters.AddWithValue("@QuoteNumber", QuoteNumber ?? string.Empty);
        command.Parameters.AddWithValue("@Revision", es ?? string.Empty);
        OdbcDataReader reader = command.ExecuteReader();
        if (reader.HasRows) {
            exists = true;
        }
        return exists;
    }

    /// <summary>
    /// True when row es exists with IsActiveRevision other than 0, so old-version rows (-1) count
    /// as active; a missing row gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsActiveRevision(OdbcConnection er, int es)
    {
        bool active = false;
        OdbcCommand command = new OdbcCommand("SELECT IsActiveRevision FROM quote WHERE ID = " + es + ";", er);
        OdbcDataReader reader = command.ExecuteReader();
        if (reader.HasRows && reader.Read()) {
            active = reader["IsActiveRevision"].ToString() != "0";
        }
        return active;
    }

    /// <summary>
    /// Counts the distinct RangeCategory ids among the other items. The pass over the items runs
    /// inside the loop over the catalog's other categories, so the count is 0 when the catalog
    /// lists none.
    /// </summary>
    public int CountOtherCategories()
    {
        ArrayList categories = new ArrayList();
        for (int i = 0; i < TheFanManager.OtherCategories.Count; i++) {
            for (int j = 0; j < this.OtherItems.Parts.Count; j++) {
                QuoteLine item = (QuoteLine)this.OtherItems.Parts[j];
                Guid categoryId = item.Part.ParentRange.RangeCategory.OtherCategoryID;
                if (!categories.Contains(categoryId)) {
                    categories.Add(item.Part.ParentRange.RangeCategory.OtherCategoryID);
                }
            }
        }
        return categories.Count;
    }

    /// <summary>
    /// True when a loaded job with id er has a non-zero IsSubmitted; unknown ids give false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsProformaSubmitted(int er)
    {
        bool submitted = false;
        for (int i = 0; i < this.ProformaJobs.Count; i++) {
            ProformaJobSheet job = (ProformaJobSheet)this.ProformaJobs[i];
            if (er == job.PjsID && job.IsSubmitted != 0) {
                submitted = true;
            }
        }
        return submitted;
    }

    /// <summary>
    /// Despatch date of the first job with id er, or DateTime's default when there is none.
    /// </summary>
    public DateTime GetProformaDespatchDate(int er)
    {
        DateTime despatchDate = default(DateTime);
        for (int i = 0; i < this.ProformaJobs.Count; i++) {
            ProformaJobSheet job = (ProformaJobSheet)this.ProformaJobs[i];
            if (er == job.PjsID) {
                despatchDate = job.DespatchDate;
                break;
            }
        }
        return despatchDate;
    }

    /// <summary>
    /// Job number of the first job with id er, or "-" when there is none.
    /// </summary>
    public string GetProformaJobNumber(int er)
    {
        string jobNumber = "-";
        for (int i = 0; i < this.ProformaJobs.Count; i++) {
            ProformaJobSheet job = (ProformaJobSheet)this.ProformaJobs[i];
            if (er == job.PjsID) {
                jobNumber = job.JobNo;
                break;
            }
        }
        return jobNumber;
    }

    /// <summary>
    /// Reads LastSaved for this QuoteID and, when it is set, also refreshes LastSavedUser. With no
    /// row or an empty value it returns the same placeholder date the constructor uses.
    /// </summary>
    public DateTime GetLastSaved(OdbcConnection er)
    {
        DateTime lastSaved = DateTime.Parse("2000-01-01");
        OdbcCommand command = new OdbcCommand("SELECT LastSaved,LastSavedUser FROM quote WHERE ID =" + QuoteID + ";", er);
        OdbcDataReader reader = command.ExecuteReader();
        if (reader.Read() && reader["LastSaved"].ToString() != string.Empty) {
            lastSaved = DateTime.Parse(reader["LastSaved"].ToString());
            LastSavedUser = reader["LastSavedUser"].ToString();
        }
        return lastSaved;
    }

    /// <summary>
    /// Asks the database for its current time, using CURRENT_TIMESTAMP() when the driver name or
    /// connection string contains MySQL and Now() otherwise. The value goes through yyyy-MM-dd
    /// HH:mm:ss text and back, so fractions of a second are dropped, matching how saves write
    /// times. An empty result gives DateTime's default.
    /// </summary>
    public DateTime GetServerTime(OdbcConnection er)
    {
        OdbcCommand command;
        OdbcDataReader reader;
        DateTime now = default(DateTime);
        if (er.Driver.Contains("MySQL") || er.ConnectionString.Contains("MySQL")) {
            command = new OdbcCommand("SELECT CURRENT_TIMESTAMP() AS CurrentTime", er);
        } else {
            command = new OdbcCommand("SELECT Now() AS CurrentTime", er);
        }
        reader = command.ExecuteReader();
        if (reader.Read() && reader["CurrentTime"].ToString() != string.Empty) {
            now = DateTime.Parse(reader["CurrentTime"].ToString());
        }
        return DateTime.Parse(now.ToString("yyyy-MM-dd HH:mm:ss"));
    }

    /// <summary>
    /// Adds a change_log row for this QuoteID: what changed as a parameter, the new value in
    /// invariant form, the server's date without time, and the part type, where -1 is stored as
    /// NULL.
    /// </summary>
    public void LogChange(OdbcConnection er, string es, double et, int eu)
    {
        string occurred = this.GetServerTime(er).ToString("yyyy-MM-dd");
        string partType = eu.ToString();
        if (eu == -1) {
            partType = "NULL";
        }
        OdbcCommand command = new OdbcCommand("INSERT INTO change_log (QuoteID, WhatChanged, ChangedTo, Occurred, PartType) VALUES ("
            + QuoteID + ",?," + NumberUtilities.ToInvariantString(et) + ",'" + occurred + "'," + partType + ");", er);
        command.Parameters.AddWithValue("@WhatChanged", es ?? string.Empty);
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// Extended price of the non-alternative items in category er, the base figure on the summary
    /// row.
    /// </summary>
    public double GetCategoryTotal(Guid er)
    {
        double total = 0;
        for (int i = 0; i < this.OtherItems.Parts.Count; i++) {
            QuoteLine item = this.OtherItems.Parts[i] as QuoteLine;
            Guid categoryId = item.Part.ParentRange.RangeCategory.OtherCategoryID;
            if (categoryId.Equals(er) && !item.IsAlternative) {
                total = total + item.GetExtendedPrice(false);
            }
        }
        return total;
    }

    /// <summary>
    /// Category total in which an alternative that directly follows an item of the same category is
    /// priced instead of that item. An item followed by a non-alternative adds itself, an item
    /// followed by a same-category alternative adds the alternative and skips it, and the last item
    /// adds itself. With A, A-alt and B all in the category, the total is A-alt + B.
    /// </summary>
    public double GetCategoryTotalWithAlternates(Guid er)
    {
        double total = 0;
        QuoteLine next = null;
        int last = this.OtherItems.Parts.Count - 1;
        for (int i = 0; i < this.OtherItems.Parts.Count; i++) {
            QuoteLine item = this.OtherItems.Parts[i] as QuoteLine;
            Guid categoryId = item.Part.ParentRange.RangeCategory.OtherCategoryID;
            if (categoryId.Equals(er)) {
                if (i != last) {
                    next = this.OtherItems.Parts[i + 1] as QuoteLine;
                } else {
                    next = null;
                }
                if (i != last && next != null && !next.IsAlternative) {
                    total = total + item.GetExtendedPrice(false);
                } else {
                    if (i != last && next != null && next.IsAlternative) {
                        Guid nextCategoryId = next.Part.ParentRange.RangeCategory.OtherCategoryID;
                        if (nextCategoryId.Equals(er)) {
                            total = total + next.GetExtendedPrice(false);
                            i = i + 1;
                            continue;
                        }
                    }
                    if (i == last && next == null) {
                        total = total + item.GetExtendedPrice(false);
                    }
                }
            }
        }
        return total;
    }

    /// <summary>
    /// Sum of quantities of the non-alternative items in category er, the figure shown on the
    /// summary row.
    /// </summary>
    public int GetCategoryQuantity(Guid er)
    {
        int quantity = 0;
        for (int i = 0; i < this.OtherItems.Parts.Count; i++) {
            QuoteLine item = this.OtherItems.Parts[i] as QuoteLine;
            Guid categoryId = item.Part.ParentRange.RangeCategory.OtherCategoryID;
            if (categoryId.Equals(er) && !item.IsAlternative) {
                quantity = quantity + item.Quantity;
            }
        }
        return quantity;
    }

    /// <summary>
    /// Rewrites the quote_contractors rows for QuoteID. Old rows move to the negated id, every
    /// contractor in the list is inserted again, and the rows left at the negated id are deleted. A
    /// DateSent equal to DateTime's default is stored as NULL, and only Comment goes as a
    /// parameter.
    /// </summary>
    public void SaveContractors(OdbcConnection er)
    {
        OdbcCommand command = new OdbcCommand("UPDATE quote_contractors SET ID=" + (QuoteID * -1) + " WHERE ID=" + QuoteID + ";", er);
        command.ExecuteNonQuery();
        if (this.Contractors != null) {
            for (int i = 0; i < this.Contractors.Count; i++) {
                ContractorRecord contractor = this.Contractors[i] as ContractorRecord;
                string dateSent = "Null";
                if (!contractor.DateSent.ToString("yyyy-MM-dd HH:mm:ss").Equals("0001-01-01 00:00:00")) {
                    dateSent = "'" + contractor.DateSent.ToString("yyyy-MM-dd HH:mm:ss") + "'";
                }
                command = new OdbcCommand("INSERT INTO quote_contractors (ID,ContractorID,Source,ContactID,DateSent,SendMethod,Comment,Status) VALUES("
                    + QuoteID + "," + contractor.Contractor_ID + "," + contractor.Source + "," + contractor.SelectedContactID + ","
                    + dateSent + "," + contractor.SendMethod + ",?," + contractor.ContractorQuoteStatus + ");", er);
                command.Parameters.AddWithValue("@Comment", contractor.Comment ?? string.Empty);
                command.ExecuteNonQuery();
            }
        }
        command = new OdbcCommand("DELETE FROM quote_contractors WHERE ID=" + (QuoteID * -1) + ";", er);
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// Raises PropertyChanged with the given property name when there is at least one subscriber.
    /// </summary>
    private void OnPropertyChanged(string er)
    {
        if (propertyChanged != null) {
            propertyChanged(this, new PropertyChangedEventArgs(er));
        }
    }

    /// <summary>
    /// Unpacks the tab-separated Conditions string that SaveToDatabase writes, filling ItemLabels,
    /// ItemValues, ProductLines, freight, summary notes, the contact and the headings. Fields are
    /// read by position, so any change to the layout must be made here and in the writer alike.
    /// Missing trailing fields end the parse early and leave the later values as they were.
    /// </summary>
    public void ParseConditions(string er, OdbcConnection es)
    {
        int index = 0;
        string[] parts;
        // Six empty slots each time, so no values from an earlier load remain; an empty string
        // leaves them empty.
        this.ItemLabels = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        this.ItemValues = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };
        this.ProductLines.Clear();
        if (string.IsNullOrEmpty(er)) {
            return;
        }
        parts = er.Split(new char[] { '\t' });
        if (parts == null || parts.Length <= 0) {
            return;
        }
        // The first three labels are fixed, and their values come from the string.
        this.ItemLabels[0] = "Fans";
        this.ItemLabels[1] = "Silencers";
        this.ItemLabels[2] = "SWSI/DWDI";
        if (parts.Length <= 1) {
            return;
        }
        this.ItemValues[0] = parts[0];
        this.ItemValues[1] = parts[1];
        this.ItemValues[2] = parts[2];
        FreightCharges = Convert.ToDouble(parts[3]);
        index = 4;
        // Three labels and then three values, matching the writer.
        for (int i = 0; i < 3; i++) {
            this.ItemLabels[i + 3] = parts[index];
            index = index + 1;
        }
        for (int i = 0; i < 3; i++) {
            this.ItemValues[i + 3] = parts[index];
            index = index + 1;
        }
        // With a count of 0 the empty field after it is skipped. Otherwise each line reads four
        // fields: quantity, base price, alternative price and name.
        int lineCount = Convert.ToInt32(parts[index]);
        if (lineCount == 0) {
            index = index + 1;
        }
        for (int i = 0; i < lineCount; i++) {
            ProductLine line = new ProductLine();
            index = index + 1;
            line.ProductQuantity = NumberUtilities.ParseRoundedInt(parts[index]);
            index = index + 1;
            line.ProductBaseprice = NumberUtilities.ParseDouble(parts[index]);
            index = index + 1;
            line.ProductAlternativePrice = NumberUtilities.ParseDouble(parts[index]);
            index = index + 1;
            line.ProductName = parts[index];
            // Until the tax field is read, each line carries PricedItem.DefaultTaxPerc.
            line.GSTPercentage = PricedItem.DefaultTaxPerc;
            this.ProductLines.Add(line);
        }
        // index now points at the freight label.
        index = index + 1;
        if (parts.Length <= index) {
            return;
        }
        this.FreightLabel = string.IsNullOrEmpty(parts[index]) ? "Freight" : parts[index];
        index = index + 1;
        // A sort order that does not parse becomes 0.
        int.TryParse(parts[index], out this.FreightSortOrder);
        index = index + 1;
        // Listed ids are fetched together with every note marked DefaultSelected 2, so those notes
        // appear even when not listed. Entries that are not whole numbers are left out of the
        // query.
        string noteIds = string.IsNullOrEmpty(parts[index]) ? string.Empty : parts[index];
        if (!string.IsNullOrEmpty(noteIds)) {
            ArrayList ids = new ArrayList();
            ArrayList texts = new ArrayList();
            string query = "SELECT * FROM summarynotes WHERE (OrderIndex > 0 AND DefaultSelected=2) ";
            string[] idList = noteIds.Split(new char[] { ',' });
            for (int i = 0; i < idList.Length; i++) {
                int id = 0;
                if (int.TryParse(idList[i], out id)) {
                    query = query + " OR ID= " + idList[i];
                }
            }
            OdbcCommand command = new OdbcCommand(query + ";", es);
            OdbcDataReader reader = command.ExecuteReader();
            while (reader.Read()) {
                ids.Add(NumberUtilities.ParseRoundedInt(reader[0].ToString()));
                texts.Add(reader[1].ToString());
            }
            reader.Close();
            // The arrays follow the order the database returns rows in, not the order of the ids
            // in the string.
            this.SummaryNoteIds = (int[])ids.ToArray(typeof(int));
            this.SummaryNoteTexts = (string[])texts.ToArray(typeof(string));
        }
        index = index + 1;
        if (parts.Length <= index) {
            return;
        }
        string taxList = string.IsNullOrEmpty(parts[index]) ? string.Empty : parts[index];
        if (!string.IsNullOrEmpty(taxList)) {
            // Tax percentages apply by position; a line past the end of the list keeps the
            // default.
            string[] taxes = taxList.Split(new char[] { ',' });
            if (taxes != null && taxes.Length > 0) {
                for (int i = 0; i < this.ProductLines.Count; i++) {
                    ProductLine line = this.ProductLines[i] as ProductLine;
                    if (i < taxes.Length) {
                        line.GSTPercentage = NumberUtilities.ParseDouble(taxes[i]);
                    }
                }
            }
        }
        index = index + 1;
        // The contact field is taken when more fields follow it, or when it splits into exactly
        // four parts. A headings field written last has five parts because of its trailing comma,
        // so "Base Quote,,Alternatives,," is not mistaken for a contact.
        if (parts.Length > index && (parts.Length > index + 1 || parts[index].Split(new char[] { ',' }).Length == 4)) {
            string[] contact = parts[index].Split(new char[] { ',' });
            this.ContactContractor = new ContractorRecord(0, contact[0], contact[1], contact[2], contact[3]);
            // When both company and contact person match PrimaryContractor, that record is used
            // instead of the parsed copy.
            if (this.PrimaryContractor != null && this.ContactContractor.Contractor.Equals(this.PrimaryContractor.Contractor) && !string.IsNullOrEmpty(this.ContactContractor.ContactPerson) && this.ContactContractor.ContactPerson.Equals(this.PrimaryContractor.ContactPerson)) {
                this.ContactContractor = this.PrimaryContractor;
            }
            index = index + 1;
        }
        if (parts.Length > index) {
            string[] headings = parts[index].Split(new char[] { ',' });
            // At least four parts: the name and description of the primary heading, then of the
            // secondary one.
            if (headings.Length >= 4) {
                this.PrimaryHeading = new SectionHeader(headings[0], headings[1]);
                this.SecondaryHeading = new SectionHeader(headings[2], headings[3]);
            }
        }
    }

    /// <summary>
    /// True when a named line has a positive alternative price that differs from its base price; an
    /// alternative equal to the base does not count.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool HasAlternativeProductLines()
    {
        if (this.ProductLines.Count > 0) {
            for (int i = 0; i < this.ProductLines.Count; i++) {
                ProductLine line = this.ProductLines[i] as ProductLine;
                if (!string.IsNullOrEmpty(line.ProductName) && line.ProductAlternativePrice > 0 && line.ProductBaseprice != line.ProductAlternativePrice) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Fills the summary notes with every note that has OrderIndex above 0 and DefaultSelected of 1
    /// or more, but only when none are set yet.
    /// </summary>
    public void LoadDefaultSummaryNotes(OdbcConnection er)
    {
        if (this.SummaryNoteIds == null) {
            OdbcCommand command = new OdbcCommand("SELECT ID,SummaryText FROM summarynotes  WHERE OrderIndex > 0 AND DefaultSelected>=1;", er);
            OdbcDataReader reader = command.ExecuteReader();
            ArrayList ids = new ArrayList();
            ArrayList texts = new ArrayList();
            while (reader.Read()) {
                ids.Add(NumberUtilities.ParseRoundedInt(reader[0].ToString()));
                texts.Add(reader[1].ToString());
            }
            reader.Close();
            this.SummaryNoteIds = (int[])ids.ToArray(typeof(int));
            this.SummaryNoteTexts = (string[])texts.ToArray(typeof(string));
        }
    }

    /// <summary>
    /// Reads the notes with OrderIndex 0, and when there are several the last one read wins. With
    /// none and no earlier value, a fixed sentence is used. A null connection does nothing.
    /// </summary>
    public void LoadStandardCondition(OdbcConnection er)
    {
        if (er != null) {
            OdbcCommand command = new OdbcCommand("SELECT SummaryText FROM summarynotes WHERE OrderIndex=0;", er);
            OdbcDataReader reader = command.ExecuteReader();
            while (reader.Read()) {
                StandardCondition = reader[0].ToString();
            }
            reader.Close();
            if (string.IsNullOrEmpty(StandardCondition)) {
                StandardCondition = "Quotation subject to our standard conditions of sale";
            }
        }
    }

    /// <summary>
    /// Writes each given contractor's ContractorQuoteStatus to its quote_contractors row for this
    /// QuoteID, whatever its Source.
    /// </summary>
    public void UpdateContractorStatuses(OdbcConnection er, ArrayList es)
    {
        for (int i = 0; i < es.Count; i++) {
            ContractorRecord contractor = es[i] as ContractorRecord;
            OdbcCommand command = new OdbcCommand("UPDATE quote_contractors SET Status=" + contractor.ContractorQuoteStatus + " WHERE ID=" + QuoteID + " AND ContractorID=" + contractor.Contractor_ID + ";", er);
            command.ExecuteNonQuery();
        }
    }

    public partial class ProjectComment {
        /// <summary>
        /// Key of the comment's quote_comments row. 0 means it is not stored yet, in which case
        /// SaveComment inserts it and reads the new key back.
        /// </summary>
        public int CommentId;
        public string Salesman;
        public string Subject;
        /// <summary>
        /// Holds a boxed DateTime; ToHashtable casts it back, so any other value stored here fails
        /// there.
        /// </summary>
        public ValueType DateAdded;
        public string CommentText;

        /// <summary>
        /// Builds a comment from a database row or file hashtable. CommentID is optional, but
        /// Salesman, Comment and DateAdded must be present, and DateAdded must parse as a date.
        /// </summary>
        public ProjectComment(Hashtable er) {
            if (er.Contains("CommentID")) {
                CommentId = NumberUtilities.ToInt((object)er["CommentID"].ToString());
            }
            this.Salesman = er["Salesman"].ToString();
            this.CommentText = er["Comment"].ToString();
            DateTime added = DateTime.Parse(er["DateAdded"].ToString());
            this.DateAdded = added;
        }

        public ProjectComment() {
        }

        /// <summary>
        /// The quote_comments columns the constructor reads back; SaveComment adds QuoteID.
        /// </summary>
        public Hashtable ToHashtable() {
            Hashtable values = new Hashtable();
            values.Add("Salesman", this.Salesman);
            values.Add("Comment", this.CommentText);
            values.Add("DateAdded", ((DateTime)this.DateAdded).ToString("yyyy-MM-dd HH:mm:ss"));
            return values;
        }

        /// <summary>
        /// Inserts or updates this comment under QuoteID es. et forces an insert, which
        /// SaveToDatabase asks for after creating a new quote row, so the earlier revision keeps
        /// its own comment rows. The optional transaction is used both for the statement and for
        /// reading back the new key.
        /// </summary>
        public void SaveComment(OdbcConnection er, int es, [MarshalAs(UnmanagedType.U1)] bool et, OdbcTransaction transaction = null) {
            Hashtable values = this.ToHashtable();
            OdbcCommand command;
            values["QuoteID"] = es;
            if (et) {
                CommentId = 0;
            }
            if (CommentId != 0) {
                command = new OdbcCommand(DataUtilities.BuildSqlStatement(values, "quote_comments", "CommentID = " + CommentId), er, transaction);
            } else {
                command = new OdbcCommand(DataUtilities.BuildSqlStatement(values, "quote_comments", ""), er, transaction);
            }
            command.ExecuteNonQuery();
            if (CommentId == 0) {
                CommentId = DataUtilities.GetLastInsertId(er, transaction);
            }
        }
    }
}
