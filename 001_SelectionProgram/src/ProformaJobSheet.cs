/*
 * Holds one proforma job sheet for a quote: its delivery, payment, contact and order details. A
 * sheet is either loaded from a Hashtable of stored column values or created new with today's
 * dates, and ToHashtable turns it back into column values. The sheet owns no items itself.
 * DrawItems, CheckProductCodes and SaveProformaFile each walk the fans, silencers and other items
 * of the QuoteProject in m_Project and use only the parts and ancillaries whose PJSheetID equals
 * this sheet's PjsID. DrawItems renders those rows and totals onto a PdfDocument and calls
 * DrawHeader for each page it starts, while SaveProformaFile writes the same lines as a
 * pipe-separated text file in ImportPath. The ODBC lookups report problems through LastError, and
 * ValidateCustomer and LoadSalesPerson also change Account and SalesPersonCode, which the file
 * writer later reads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.Odbc;
using System.Threading;
using System.Windows.Forms;


    /// <summary>
    /// Apart from CustomerName, every property below is a plain get and set over its field with no
    /// checks, so the callers that assign values must keep the ranges other methods depend on.
    /// DeliveryCharge must index ChargeToOptions and DeliveryInstructions must index
    /// DeliveryMethods. Account, OrderNumber, JobNo, CustomerAddress, DeliveryAddress and Notes are
    /// used by the drawing, export and validation methods without null tests.
    /// </summary>
    public class ProformaJobSheet
    {
        /// <summary>
        /// Indexed by DeliveryCharge in DrawHeader: 0 prints the first entry and 1 the second,
        /// which matches how the Hashtable constructor sets the two delivery-charge flags for 0 and
        /// 1. Any other value throws IndexOutOfRangeException when the header is drawn.
        /// </summary>
        public static string[] ChargeToOptions = { "CLIENT", "MIVATRA" };
        /// <summary>
        /// Indexed by DeliveryInstructions in both DrawHeader and SaveProformaFile. The chosen
        /// text, followed by ': ' and Courier when a courier is set, fills the delivery-method box
        /// and the delivery-method field of the import file. Five entries give valid indexes 0 to
        /// 4, and the parameterless constructor starts at index 2.
        /// </summary>
        public static string[] DeliveryMethods = { "Free Into Store", "Collect", "Mivatra to Deliver", "Nominated Carrier", "Ring when Ready" };
        private int pjsId;
        private int quoteId;
        private DateTime despatchDate;
        private string deliveryAddress;
        private string customerAddress;
        /// <summary>
        /// Index into ChargeToOptions. The Hashtable constructor derives the two delivery-charge
        /// flags from it once, and setting the property later does not update those flags.
        /// </summary>
        private int deliveryCharge;
        private int deliveryInstructions;
        /// <summary>
        /// Values 0 and 1 select the cash and account flags in the Hashtable constructor.
        /// DrawHeader labels the account box 'C.O.D:' only for 0. A new sheet starts at 2, which
        /// sets neither flag and prints the 'Account:' label.
        /// </summary>
        private int paymentMethod;
        /// <summary>
        /// DrawHeader compares this with 0 and 2 to choose the preview watermark, and ToHashtable
        /// stores it under the Submitted key.
        /// </summary>
        private int isSubmitted;
        private string contactName;
        private string phone;
        /// <summary>
        /// True for a sheet built by the parameterless constructor and false after loading from a
        /// Hashtable; no other method here changes it.
        /// </summary>
        private bool isUnsaved;
        private string specialInstructions;
        private DateTime orderDate;
        private string account;
        /// <summary>
        /// Added to the item total to give the printed ORDER VALUE, and written to the import file
        /// when it is greater than zero.
        /// </summary>
        private double freight;
        /// <summary>
        /// Cleared at the start of ValidateCustomer, CheckProductCodes, JobNumberExists,
        /// ValidateOrderNumber and LoadSalesPerson, and set to a message when a check fails or
        /// throws. SaveProformaFile sets it without clearing it first.
        /// </summary>
        private string lastError;
        /// <summary>
        /// Neither constructor sets this and ToHashtable does not store it. In formats other than
        /// 2, an empty code makes the file write a generic FREIGHT line; format 2 writes freight in
        /// the header only when the code is non-empty.
        /// </summary>
        private string freightCode;
        private string notes;
        /// <summary>
        /// Folder that SaveProformaFile writes into. When it is null or empty the method writes
        /// nothing and returns false. Neither constructor sets it.
        /// </summary>
        private string importPath;
        private string wareHouse;
        private string courier;
        /// <summary>
        /// Shown in brackets by ToString when it is greater than zero. It is neither loaded by the
        /// Hashtable constructor nor stored by ToHashtable.
        /// </summary>
        private int proformaNumber;
        /// <summary>
        /// Public backing field of CustomerName. Leaving it null or empty makes CustomerName read
        /// as an empty string, which ValidateCustomer treats as no customer.
        /// </summary>
        public string CustomerNameOverride;
        private string orderNumber;
        private string jobNo;
        /// <summary>
        /// Filled by LoadSalesPerson and written as its own field in the import-file header. When
        /// it is empty, that field is blank.
        /// </summary>
        public string SalesPersonCode;
        /// <summary>
        /// Reset to empty at each ValidateCustomer call, then set from the CustomerName column of
        /// the matching customer row when one is found.
        /// </summary>
        private string customerNameFromDistrib;
        private bool dChargeClient;
        private bool dChargeMivatra;
        private bool pMethodCash;
        private bool pMethodAccount;

        /// <summary>
        /// Loads a stored sheet from a column-name Hashtable. ID, QuoteID, Despatch_Date,
        /// Delivery_Charge, Delivery_Instructions, Payment_Method, Submitted, Order_Date, Account
        /// and Freight are read with ToString. A Hashtable returns null for an absent key, so a
        /// missing entry among these throws NullReferenceException. The text columns go through
        /// NumberUtilities.GetValueOrDefault with an empty-string fallback.
        /// </summary>
        public ProformaJobSheet(Hashtable values)
        {
            // Delivery_Charge and Freight are parsed with the invariant culture and
            // NumberStyles.Any, so '1,234.50' becomes 1234.5 whatever the machine's regional
            // settings. The other integers and both dates are parsed with the current culture.
            System.Globalization.CultureInfo culture = null;
            culture = System.Globalization.CultureInfo.InvariantCulture;
            System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.Any;
            this.PjsID = int.Parse(values["ID"].ToString());
            this.QuoteID = int.Parse(values["QuoteID"].ToString());
            // DateTime.Parse keeps any time part in the stored value. By contrast, the
            // parameterless constructor starts from midnight of today.
            DateTime date = DateTime.Parse(values["Despatch_Date"].ToString());
            this.DespatchDate = date;
            this.OrderNumber = (string)NumberUtilities.GetValueOrDefault(values, "Order_No", string.Empty);
            this.JobNo = (string)NumberUtilities.GetValueOrDefault(values, "Job_No", string.Empty);
            this.DeliveryAddress = (string)NumberUtilities.GetValueOrDefault(values, "Delivery_Address", string.Empty);
            this.CustomerAddress = (string)NumberUtilities.GetValueOrDefault(values, "Customer_address", string.Empty);
            this.DeliveryCharge = int.Parse(values["Delivery_Charge"].ToString(), styles, culture);
            // Delivery_Charge 1 sets the second charge flag and 0 sets the CLIENT flag. Any other
            // value leaves both flags at their default false, and DrawHeader would then throw when
            // it indexes ChargeToOptions.
            if (this.DeliveryCharge == 1)
            {
                this.DChargeClient = false;
                this.DChargeMivatra = true;
            }
            else if (this.DeliveryCharge == 0)
            {
                this.DChargeClient = true;
                this.DChargeMivatra = false;
            }
            this.DeliveryInstructions = int.Parse(values["Delivery_Instructions"].ToString());
            this.Special_Instructions = (string)NumberUtilities.GetValueOrDefault(values, "Special_Instructions", string.Empty);
            this.PaymentMethod = int.Parse(values["Payment_Method"].ToString());
            // Payment_Method 0 sets the cash flag and 1 sets the account flag. Any other value
            // leaves both flags false.
            if (this.PaymentMethod == 0)
            {
                this.PMethodCash = true;
                this.PMethodAccount = false;
            }
            else if (this.PaymentMethod == 1)
            {
                this.PMethodCash = false;
                this.PMethodAccount = true;
            }
            // Submitted goes through NumberUtilities.ParseRoundedInt instead of int.Parse.
            // DrawHeader then reads the result as 0, 2 or any other value to pick its watermark.
            this.IsSubmitted = NumberUtilities.ParseRoundedInt(values["Submitted"].ToString());
            this.Contact_Name = (string)NumberUtilities.GetValueOrDefault(values, "Contact_Name", string.Empty);
            this.Phone = (string)NumberUtilities.GetValueOrDefault(values, "Phone", string.Empty);
            date = DateTime.Parse(values["Order_Date"].ToString());
            this.Order_Date = date;
            // Account is taken as stored, with no padding. ValidateCustomer later pads it to six
            // characters.
            this.Account = values["Account"].ToString();
            this.Freight = double.Parse(values["Freight"].ToString(), styles, culture);
            // Setting CustomerName stores the value in the public CustomerNameOverride field.
            this.CustomerName = (string)NumberUtilities.GetValueOrDefault(values, "CustomerName", string.Empty);
            this.Notes = (string)NumberUtilities.GetValueOrDefault(values, "Notes", string.Empty);
            this.WareHouse = (string)NumberUtilities.GetValueOrDefault(values, "WareHouse", string.Empty);
            this.Courier = (string)NumberUtilities.GetValueOrDefault(values, "Courier", string.Empty);
            this.IsUnsaved = false;
        }

        /// <summary>
        /// Creates a new, unsaved sheet with today as both order date and despatch date. Delivery
        /// method index 2 and payment method 2 are the starting values, and payment method 2
        /// selects neither payment flag.
        /// </summary>
        public ProformaJobSheet()
        {
            this.PjsID = 0;
            this.QuoteID = 0;
            DateTime orderDay, despatchDay, todayForOrder;
            // DateTime.Today already has a zero time part, so the Date calls do not change it. The
            // order date and despatch date come from two separate Today reads, so they match
            // unless midnight passes between them.
            DateTime today = DateTime.Today;
            despatchDay = today.Date;
            this.DespatchDate = despatchDay;
            this.OrderNumber = string.Empty;
            this.JobNo = string.Empty;
            this.DeliveryAddress = string.Empty;
            this.CustomerAddress = string.Empty;
            // DeliveryCharge 0 prints CLIENT in the header, while the two charge flags further
            // down start false whatever this index is.
            this.DeliveryCharge = 0;
            this.DeliveryInstructions = 2;
            this.Special_Instructions = string.Empty;
            this.PaymentMethod = 2;
            this.IsSubmitted = 0;
            this.Contact_Name = string.Empty;
            this.Phone = string.Empty;
            this.IsUnsaved = true;
            todayForOrder = DateTime.Today;
            orderDay = todayForOrder.Date;
            this.Order_Date = orderDay;
            this.Account = string.Empty;
            this.DChargeClient = false;
            this.DChargeMivatra = false;
            this.PMethodCash = false;
            this.PMethodAccount = false;
            this.CustomerName = string.Empty;
            this.Notes = string.Empty;
            this.WareHouse = string.Empty;
            this.Courier = string.Empty;
        }

        /// <summary>
        /// Gives the despatch date in the current culture's short date format. Once ProformaNumber
        /// is above zero, ' (n)' is appended, so a number of 15 adds ' (15)' after the date.
        /// </summary>
        public override string ToString()
        {
            string text;
            DateTime date;
            if (this.ProformaNumber > 0)
            {
                DateTime despatch = this.DespatchDate;
                text = despatch.ToShortDateString() + " (" + this.ProformaNumber + ")";
            }
            else
            {
                date = this.DespatchDate;
                text = date.ToShortDateString();
            }
            return text;
        }

        public int PjsID
        {
            get
            {
                int result = this.pjsId;
                return result;
            }
            set
            {
                this.pjsId = value;
            }
        }

        public int QuoteID
        {
            get
            {
                int result = this.quoteId;
                return result;
            }
            set
            {
                this.quoteId = value;
            }
        }

        public DateTime DespatchDate
        {
            get
            {
                DateTime result = this.despatchDate;
                return result;
            }
            set
            {
                this.despatchDate = value;
            }
        }

        public string OrderNumber
        {
            get
            {
                string result = this.orderNumber;
                return result;
            }
            set
            {
                this.orderNumber = value;
            }
        }

        public string JobNo
        {
            get
            {
                string result = this.jobNo;
                return result;
            }
            set
            {
                this.jobNo = value;
            }
        }

        public string DeliveryAddress
        {
            get
            {
                string result = this.deliveryAddress;
                return result;
            }
            set
            {
                this.deliveryAddress = value;
            }
        }

        public string CustomerAddress
        {
            get
            {
                string result = this.customerAddress;
                return result;
            }
            set
            {
                this.customerAddress = value;
            }
        }

        public int DeliveryCharge
        {
            get
            {
                int result = this.deliveryCharge;
                return result;
            }
            set
            {
                this.deliveryCharge = value;
            }
        }

        public int DeliveryInstructions
        {
            get
            {
                int result = this.deliveryInstructions;
                return result;
            }
            set
            {
                this.deliveryInstructions = value;
            }
        }

        public int PaymentMethod
        {
            get
            {
                int result = this.paymentMethod;
                return result;
            }
            set
            {
                this.paymentMethod = value;
            }
        }

        public int IsSubmitted
        {
            get
            {
                int result = this.isSubmitted;
                return result;
            }
            set
            {
                this.isSubmitted = value;
            }
        }

        public string Contact_Name
        {
            get
            {
                string result = this.contactName;
                return result;
            }
            set
            {
                this.contactName = value;
            }
        }

        public string Phone
        {
            get
            {
                string result = this.phone;
                return result;
            }
            set
            {
                this.phone = value;
            }
        }

        public bool IsUnsaved
        {
            get
            {
                bool result = this.isUnsaved;
                return result;
            }
            set
            {
                this.isUnsaved = value;
            }
        }

        public string Special_Instructions
        {
            get
            {
                string result = this.specialInstructions;
                return result;
            }
            set
            {
                this.specialInstructions = value;
            }
        }

        public DateTime Order_Date
        {
            get
            {
                DateTime result = this.orderDate;
                return result;
            }
            set
            {
                this.orderDate = value;
            }
        }

        public string Account
        {
            get
            {
                string result = this.account;
                return result;
            }
            set
            {
                this.account = value;
            }
        }

        public double Freight
        {
            get
            {
                double result = this.freight;
                return result;
            }
            set
            {
                this.freight = value;
            }
        }

        public string LastError
        {
            get
            {
                string result = this.lastError;
                return result;
            }
            set
            {
                this.lastError = value;
            }
        }

        public string FreightCode
        {
            get
            {
                string result = this.freightCode;
                return result;
            }
            set
            {
                this.freightCode = value;
            }
        }

        public string Notes
        {
            get
            {
                string result = this.notes;
                return result;
            }
            set
            {
                this.notes = value;
            }
        }

        public string ImportPath
        {
            get
            {
                string result = this.importPath;
                return result;
            }
            set
            {
                this.importPath = value;
            }
        }

        public string WareHouse
        {
            get
            {
                string result = this.wareHouse;
                return result;
            }
            set
            {
                this.wareHouse = value;
            }
        }

        public string Courier
        {
            get
            {
                string result = this.courier;
                return result;
            }
            set
            {
                this.courier = value;
            }
        }

        public int ProformaNumber
        {
            get
            {
                int result = this.proformaNumber;
                return result;
            }
            set
            {
                this.proformaNumber = value;
            }
        }

        /// <summary>
        /// Never returns null: a null or empty override reads as string.Empty. The setter writes
        /// straight to the public field, so assigning CustomerNameOverride directly has the same
        /// effect.
        /// </summary>
        public string CustomerName
        {
            get
            {
                string result;
                if (!string.IsNullOrEmpty(this.CustomerNameOverride))
                {
                    result = this.CustomerNameOverride;
                }
                else
                {
                    result = string.Empty;
                }
                return result;
            }
            set
            {
                this.CustomerNameOverride = value;
            }
        }

        public string CustomerNameFromDistrib
        {
            get
            {
                string result = this.customerNameFromDistrib;
                return result;
            }
            set
            {
                this.customerNameFromDistrib = value;
            }
        }

        /// <summary>
        /// The charge and payment flags are set only by the constructors. Changing DeliveryCharge
        /// or PaymentMethod afterwards leaves them as they were.
        /// </summary>
        public bool DChargeClient
        {
            get
            {
                bool result = this.dChargeClient;
                return result;
            }
            set
            {
                this.dChargeClient = value;
            }
        }

        public bool DChargeMivatra
        {
            get
            {
                bool result = this.dChargeMivatra;
                return result;
            }
            set
            {
                this.dChargeMivatra = value;
            }
        }

        public bool PMethodCash
        {
            get
            {
                bool result = this.pMethodCash;
                return result;
            }
            set
            {
                this.pMethodCash = value;
            }
        }

        public bool PMethodAccount
        {
            get
            {
                bool result = this.pMethodAccount;
                return result;
            }
            set
            {
                this.pMethodAccount = value;
            }
        }

        /// <summary>
        /// Builds the column-name table for storing the sheet, using the same keys the Hashtable
        /// constructor reads, including the lowercase 'a' in Customer_address. ID is not written,
        /// and that constructor requires ID, so this table alone cannot rebuild a sheet.
        /// Hashtable.Add throws on a repeated key, so each key must appear only once.
        /// </summary>
        public Hashtable ToHashtable() {
            Hashtable table = null;
            table = new Hashtable();
            table.Add("QuoteID", this.QuoteID);
            Hashtable result;
            DateTime orderDay;
            DateTime despatchDay = this.DespatchDate;
            // Both dates are written as 'yyyy-MM-dd' text, which drops any time part, so a sheet
            // read back from these values has midnight times.
            table.Add("Despatch_Date", despatchDay.ToString("yyyy-MM-dd"));
            table.Add("Order_No", this.OrderNumber);
            table.Add("Job_No", this.JobNo);
            table.Add("Delivery_Address", this.DeliveryAddress);
            table.Add("Customer_address", this.CustomerAddress);
            table.Add("Delivery_Charge", this.DeliveryCharge);
            table.Add("Delivery_Instructions", this.DeliveryInstructions);
            table.Add("Special_Instructions", this.Special_Instructions);
            table.Add("Payment_Method", this.PaymentMethod);
            table.Add("Submitted", this.IsSubmitted);
            table.Add("Contact_Name", this.Contact_Name);
            table.Add("Phone", this.Phone);
            orderDay = this.Order_Date;
            table.Add("Order_Date", orderDay.ToString("yyyy-MM-dd"));
            table.Add("Account", this.Account);
            // Freight stays a double and the numeric codes stay ints; only the two dates become
            // strings.
            table.Add("Freight", this.Freight);
            // CustomerName reads the override, so an unset name is stored as an empty string,
            // never null.
            table.Add("CustomerName", this.CustomerName);
            table.Add("Notes", this.Notes);
            table.Add("WareHouse", this.WareHouse);
            table.Add("Courier", this.Courier);
            result = table;
            return result;
        }

        // The function creates a PDF proforma

        public void DrawItems(PdfDocument pdf, float fontSize, bool preview)
        {
            // Draws each row belonging to this sheet onto pdf in a fixed order: fans with their
            // ancillaries, silencers with their ancillaries, other items, then notes, then the
            // totals and any special instructions. Every row is seven calls to c on the x edges
            // 35, 140, 165, 302, 439, 465, 505 and 560, 18 points high, under the column headings
            // DrawHeader prints. y moves down 18 points per row, rowCount drives the page breaks,
            // and total sums the prices of the rows drawn.
            float y;
            int rowCount;
            FanSelectionLine fanLine;
            QuoteItem quoteItem;
            AncillarySelection itemAncillary, fanAncillary;
            double total;
            QuoteLine quoteLine;
            double itemAncillaryPrice, fanAncillaryPrice, zero;
            string[] specialLines;
            int pageSpecialIndex, specialIndex;
            string lastDesignation = null;
            string formText = null;
            float specialY;
            int noteIndex, lineIndex, itemAncillaryIndex, itemIndex, fanAncillaryIndex, fanIndex;
            string[] noteLines;
            CentrifugalFan fan = null;
            System.Globalization.TextInfo textInfo;
            System.Globalization.CultureInfo culture;
            CentrifugalFan pitchFan = null;
            fanAncillary = null;
            quoteItem = null;
            itemAncillary = null;
            quoteLine = null;
            noteLines = null;
            culture = null;
            textInfo = null;
            specialLines = null;
            zero = 0d;
            rowCount = 0;
            // The first row, at y 500, carries only '+' and the quote number in the comments
            // column. Item rows then start one row lower, at 482.
            y = 500f;
            total = 0d;
            // si is set to 1 before DrawHeader runs because DrawHeader prints si and b in its page
            // text, and the totals test at the end compares the same two values.
            pdf.si = 1;
            pdf.c(35f, y, 140f, y + 18f, 1f, "+", 10f, true);
            pdf.c(140f, y, 165f, y + 18f, 1f, string.Empty, 10f, true);
            pdf.c(165f, y, 302f, y + 18f, 1f, string.Empty, 10f, true);
            pdf.c(302f, y, 439f, y + 18f, 1f, "Quote " + this.m_Project.QuoteNumber, 10f, true);
            pdf.c(439f, y, 465f, y + 18f, 1f, string.Empty, 10f, true);
            pdf.c(465f, y, 505f, y + 18f, 1f, string.Empty, 10f, true);
            pdf.c(505f, y, 560f, y + 18f, 1f, string.Empty, 10f, true);
            y = 482f;
            // DrawHeader is called here and again after every NewPage in this method, so each page
            // repeats the header block and the column headings.
            this.DrawHeader(pdf, false, preview);
            lastDesignation = string.Empty;
            // Each fan line whose PJSheetID matches becomes one row. The ancillary loop below runs
            // for every fan line, whether the fan is on this sheet or not, and keeps each selected
            // ancillary whose own PJSheetID matches, so an ancillary can appear on a sheet its fan
            // is not on.
            for (fanIndex = 0; fanIndex < this.m_Project.Fans.Parts.Count; fanIndex++)
            {
                fanLine = (FanSelectionLine)this.m_Project.Fans.Parts[fanIndex];
                if (fanLine.PJSheetID == this.PjsID)
                {
                    rowCount++;
                    // rowCount is raised before the check. The first page therefore holds the
                    // quote row plus 19 item rows, down to y 158. The 20th row starts a new page
                    // at y 500 with rowCount reset to 0, so later pages hold 20 rows, numbered 0
                    // to 19, ending at the same y. The same check comes before every kind of row,
                    // so all copies must change together.
                    if (rowCount == 20)
                    {
                        pdf.NewPage();
                        this.DrawHeader(pdf, false, preview);
                        y = 500f;
                        rowCount = 0;
                    }
                    formText = string.Empty;
                    // Fans whose range reports IsAxialPitch are cast to CentrifugalFan with 'as'.
                    // Any other model type would give null, and the member access on the next line
                    // would throw.
                    if (fanLine.Selection.Model.Range.IsAxialPitch())
                    {
                        fan = fanLine.Selection.Model as CentrifugalFan;
                        // FORM text is added only when the selected form character has a code of
                        // 65 or more. It is preceded by '; ' only when a comment already exists,
                        // so a comment 'LH' with form 'C' prints 'LH; FORM: C', and no comment
                        // prints just 'FORM: C'.
                        if (fan.SelectedForm - 65 >= 0)
                        {
                            if (fanLine.PJSheetComment.Length > 0)
                            {
                                formText = "; ";
                            }
                            char form = fan.SelectedForm;
                            formText += "FORM: " + form.ToString();
                        }
                        // The product code column shows ManufacturingCode when it is set and
                        // ProductCode otherwise, upper-cased. CheckProductCodes and
                        // SaveProformaFile make the same choice, so the printed, checked and
                        // exported codes agree.
                        pdf.c(35f, y, 140f, y + 18f, 1f, (string.IsNullOrEmpty(fan.ManufacturingCode) ? fanLine.ProductCode : fan.ManufacturingCode).ToUpper(), fontSize, true);
                    }
                    else
                    {
                        pdf.c(35f, y, 140f, y + 18f, 1f, fanLine.ProductCode.ToUpper(), fontSize, true);
                    }
                    // Only pitch fans put Pitch in the second column, headed PA; every other row
                    // leaves that column empty.
                    if (fanLine.Selection.Model.Range.IsAxialPitch())
                    {
                        pitchFan = fanLine.Selection.Model as CentrifugalFan;
                        int pitch = pitchFan.Pitch;
                        pdf.c(140f, y, 165f, y + 18f, 1f, pitch.ToString(), fontSize, true);
                    }
                    else
                    {
                        pdf.c(140f, y, 165f, y + 18f, 1f, string.Empty, fontSize, true);
                    }
                    pdf.c(165f, y, 302f, y + 18f, 1f, fanLine.Designation, fontSize, true);
                    // lastDesignation records the unit mark of the latest main row so that
                    // ancillary rows can leave the mark blank when it would only repeat.
                    lastDesignation = fanLine.Designation;
                    pdf.c(302f, y, 439f, y + 18f, 1f, fanLine.PJSheetComment + formText, fontSize - 1f, true);
                    int quantity = fanLine.Quantity;
                    pdf.c(439f, y, 465f, y + 18f, 1f, quantity.ToString(), fontSize, true);
                    // Without ShowDecimal the price is formatted as a whole number and '.00' is
                    // appended from the zero value, so 123.6 prints '124.00'; with ShowDecimal it
                    // prints '123.60'. Every item and ancillary price column and the TOTAL follow
                    // this pattern, while FREIGHT and ORDER VALUE always use '0.00'.
                    if (!this.m_Project.ShowDecimal)
                    {
                        double cents = zero;
                        double unitPrice = fanLine.GetSellPrice(false);
                        pdf.c(465f, y, 505f, y + 18f, 1f, unitPrice.ToString("0") + cents.ToString(".00"), fontSize, true);
                    }
                    else
                    {
                        double unitPrice = fanLine.GetSellPrice(false);
                        pdf.c(465f, y, 505f, y + 18f, 1f, unitPrice.ToString("0.00"), fontSize, true);
                    }
                    if (!this.m_Project.ShowDecimal)
                    {
                        double cents = zero;
                        double lineTotal = fanLine.GetExtendedPrice(false);
                        pdf.c(505f, y, 560f, y + 18f, 1f, lineTotal.ToString("0") + cents.ToString(".00"), fontSize, true);
                    }
                    else
                    {
                        double lineTotal = fanLine.GetExtendedPrice(false);
                        pdf.c(505f, y, 560f, y + 18f, 1f, lineTotal.ToString("0.00"), fontSize, true);
                    }
                    // total adds GetExtendedPrice exactly as returned, not the rounded text drawn
                    // in the row.
                    total += fanLine.GetExtendedPrice(false);
                    y -= 18f;
                }
                for (fanAncillaryIndex = 0; fanAncillaryIndex < fanLine.Selection.Ancillaries.Count; fanAncillaryIndex++)
                {
                    fanAncillary = fanLine.Selection.Ancillaries[fanAncillaryIndex] as AncillarySelection;
                    // Ancillary rows pass 0.5 where main rows pass 1 in the fifth argument to c.
                    // They draw the unit mark only when it differs from lastDesignation, so an
                    // ancillary directly under its own fan leaves the mark blank.
                    if (fanAncillary.Selected && fanAncillary.PJSheetID == this.PjsID)
                    {
                        rowCount++;
                        if (rowCount == 20)
                        {
                            pdf.NewPage();
                            this.DrawHeader(pdf, false, preview);
                            y = 500f;
                            rowCount = 0;
                        }
                        pdf.c(35f, y, 140f, y + 18f, 0.5f, fanAncillary.AncillaryCode.ToUpper(), fontSize, false);
                        pdf.c(140f, y, 165f, y + 18f, 0.5f, string.Empty, fontSize, false);
                        if (lastDesignation != fanLine.Designation)
                        {
                            pdf.c(165f, y, 302f, y + 18f, 0.5f, fanLine.Designation, fontSize, false);
                        }
                        else
                        {
                            pdf.c(165f, y, 302f, y + 18f, 0.5f, string.Empty, fontSize, false);
                        }
                        pdf.c(302f, y, 439f, y + 18f, 0.5f, fanAncillary.PJSheetComment, fontSize - 1f, false);
                        // The ancillary quantity is per unit, so the shown quantity is multiplied
                        // by the line quantity: 2 per fan on a line of 3 fans shows 6.
                        int ancillaryQuantity = fanAncillary.Quantity * fanLine.Quantity;
                        pdf.c(439f, y, 465f, y + 18f, 0.5f, ancillaryQuantity.ToString(), fontSize - 1f, false);
                        // The each price is the list price less the percentage that PlanCosts
                        // holds for the line's AncilPlan: Price 200 with a plan cost of 15 gives
                        // 200 - 200 * 0.15 = 170. Without ShowDecimal the price is rounded half
                        // away from zero to a whole number, so 170.5 becomes 171 and prints
                        // '171.00'; with ShowDecimal it is rounded to cents. The rounded value
                        // feeds both the row total and the running total.
                        fanAncillaryPrice = fanAncillary.Price - fanAncillary.Price * (fanLine.ParentPart.PlanCosts[fanLine.AncilPlan] / 100.0);
                        if (!this.m_Project.ShowDecimal)
                        {
                            fanAncillaryPrice = (int)Math.Round(fanAncillaryPrice, System.MidpointRounding.AwayFromZero);
                            double eachPrice = fanAncillaryPrice;
                            pdf.c(465f, y, 505f, y + 18f, 0.5f, eachPrice.ToString("0.00"), fontSize, false);
                        }
                        else
                        {
                            fanAncillaryPrice = Math.Round(fanAncillaryPrice, 2);
                            double eachPrice = fanAncillaryPrice;
                            pdf.c(465f, y, 505f, y + 18f, 0.5f, eachPrice.ToString("0.00"), fontSize, false);
                        }
                        if (!this.m_Project.ShowDecimal)
                        {
                            double cents = zero;
                            // The row total is the rounded each price times the ancillary quantity
                            // times the line quantity, so 171 * 2 * 3 = 1026, printed '1026.00'.
                            double lineTotal = fanAncillaryPrice * fanAncillary.Quantity * fanLine.Quantity;
                            pdf.c(505f, y, 560f, y + 18f, 0.5f, lineTotal.ToString("0") + cents.ToString(".00"), fontSize, false);
                        }
                        else
                        {
                            double lineTotal = fanAncillaryPrice * fanAncillary.Quantity * fanLine.Quantity;
                            pdf.c(505f, y, 560f, y + 18f, 0.5f, lineTotal.ToString("0.00"), fontSize, false);
                        }
                        total += fanAncillaryPrice * fanLine.Quantity * fanAncillary.Quantity;
                        y -= 18f;
                        // A non-empty AdditionalInformation other than '-' adds an extra '+' row,
                        // which counts toward the page break. When
                        // ParentRange.AdditionalInfoFieldType is 0 the text is extended with the
                        // code and total quantity, so 'Blue' for code AB at 2 per unit on 3 units
                        // reads 'Blue with AB x 6'. Other field types print the text alone.
                        if (!string.IsNullOrEmpty(fanAncillary.AdditionalInformation) && fanAncillary.AdditionalInformation != "-")
                        {
                            rowCount++;
                            if (rowCount == 20)
                            {
                                pdf.NewPage();
                                this.DrawHeader(pdf, false, preview);
                                y = 500f;
                                rowCount = 0;
                            }
                            pdf.c(35f, y, 140f, y + 18f, 0.5f, "+", fontSize, true);
                            pdf.c(140f, y, 165f, y + 18f, 0.5f, string.Empty, fontSize, true);
                            pdf.c(165f, y, 302f, y + 18f, 0.5f, string.Empty, fontSize, true);
                            if (fanAncillary.ParentRange.AdditionalInfoFieldType == 0)
                            {
                                pdf.c(302f, y, 439f, y + 18f, 0.5f, fanAncillary.AdditionalInformation + " with " + fanAncillary.AncillaryCode + " x " + (fanAncillary.Quantity * fanLine.Quantity), fontSize, false);
                            }
                            else
                            {
                                pdf.c(302f, y, 439f, y + 18f, 0.5f, fanAncillary.AdditionalInformation, fontSize, false);
                            }
                            pdf.c(439f, y, 465f, y + 18f, 0.5f, string.Empty, fontSize, true);
                            pdf.c(465f, y, 505f, y + 18f, 0.5f, string.Empty, fontSize, true);
                            pdf.c(505f, y, 560f, y + 18f, 0.5f, string.Empty, fontSize, true);
                            y -= 18f;
                        }
                    }
                }
            }
            // Application.DoEvents lets the Windows Forms message loop process pending events
            // between the part lists, so the window keeps responding during a long render. It also
            // means other UI event handlers can run partway through drawing.
            Application.DoEvents();
            // Silencers follow the same row and ancillary pattern as fans, without the pitch and
            // form handling. lastDesignation carries over from the last fan row, so a silencer
            // ancillary shows its mark unless the previous main row had the same designation.
            for (itemIndex = 0; itemIndex < this.m_Project.Silencers.Parts.Count; itemIndex++)
            {
                quoteItem = (QuoteItem)this.m_Project.Silencers.Parts[itemIndex];
                if (quoteItem.PJSheetID == this.PjsID)
                {
                    rowCount++;
                    if (rowCount == 20)
                    {
                        pdf.NewPage();
                        this.DrawHeader(pdf, false, preview);
                        y = 500f;
                        rowCount = 0;
                    }
                    pdf.c(35f, y, 140f, y + 18f, 1f, quoteItem.ProductCode.ToUpper(), fontSize, true);
                    pdf.c(140f, y, 165f, y + 18f, 1f, string.Empty, fontSize, true);
                    pdf.c(165f, y, 302f, y + 18f, 1f, quoteItem.Designation, fontSize, true);
                    lastDesignation = quoteItem.Designation;
                    pdf.c(302f, y, 439f, y + 18f, 1f, quoteItem.PJSheetComment, fontSize - 1f, true);
                    int quantity = quoteItem.Quantity;
                    pdf.c(439f, y, 465f, y + 18f, 1f, quantity.ToString(), fontSize, true);
                    if (!this.m_Project.ShowDecimal)
                    {
                        double cents = zero;
                        double unitPrice = quoteItem.GetSellPrice(false);
                        pdf.c(465f, y, 505f, y + 18f, 1f, unitPrice.ToString("0") + cents.ToString(".00"), fontSize, true);
                    }
                    else
                    {
                        double unitPrice = quoteItem.GetSellPrice(false);
                        pdf.c(465f, y, 505f, y + 18f, 1f, unitPrice.ToString("0.00"), fontSize, true);
                    }
                    if (!this.m_Project.ShowDecimal)
                    {
                        double cents = zero;
                        double lineTotal = quoteItem.GetExtendedPrice(false);
                        pdf.c(505f, y, 560f, y + 18f, 1f, lineTotal.ToString("0") + cents.ToString(".00"), fontSize, true);
                    }
                    else
                    {
                        double lineTotal = quoteItem.GetExtendedPrice(false);
                        pdf.c(505f, y, 560f, y + 18f, 1f, lineTotal.ToString("0.00"), fontSize, true);
                    }
                    total += quoteItem.GetExtendedPrice(false);
                    y -= 18f;
                }
                for (itemAncillaryIndex = 0; itemAncillaryIndex < quoteItem.Selection.Ancillaries.Count; itemAncillaryIndex++)
                {
                    itemAncillary = quoteItem.Selection.Ancillaries[itemAncillaryIndex] as AncillarySelection;
                    if (itemAncillary.Selected && itemAncillary.PJSheetID == this.PjsID)
                    {
                        rowCount++;
                        if (rowCount == 20)
                        {
                            pdf.NewPage();
                            this.DrawHeader(pdf, false, preview);
                            y = 500f;
                            rowCount = 0;
                        }
                        pdf.c(35f, y, 140f, y + 18f, 0.5f, itemAncillary.AncillaryCode.ToUpper(), fontSize, false);
                        pdf.c(140f, y, 165f, y + 18f, 0.5f, string.Empty, fontSize, false);
                        if (lastDesignation != quoteItem.Designation)
                        {
                            pdf.c(165f, y, 302f, y + 18f, 0.5f, quoteItem.Designation, fontSize, false);
                        }
                        else
                        {
                            pdf.c(165f, y, 302f, y + 18f, 0.5f, string.Empty, fontSize, false);
                        }
                        pdf.c(302f, y, 439f, y + 18f, 0.5f, itemAncillary.PJSheetComment, fontSize - 1f, false);
                        int ancillaryQuantity = itemAncillary.Quantity * quoteItem.Quantity;
                        pdf.c(439f, y, 465f, y + 18f, 0.5f, ancillaryQuantity.ToString(), fontSize - 1f, false);
                        itemAncillaryPrice = itemAncillary.Price - itemAncillary.Price * (quoteItem.ParentPart.PlanCosts[quoteItem.AncilPlan] / 100.0);
                        if (!this.m_Project.ShowDecimal)
                        {
                            itemAncillaryPrice = (int)Math.Round(itemAncillaryPrice, System.MidpointRounding.AwayFromZero);
                            double eachPrice = itemAncillaryPrice;
                            pdf.c(465f, y, 505f, y + 18f, 0.5f, eachPrice.ToString("0.00"), fontSize, false);
                        }
                        else
                        {
                            itemAncillaryPrice = Math.Round(itemAncillaryPrice, 2);
                            double eachPrice = itemAncillaryPrice;
                            pdf.c(465f, y, 505f, y + 18f, 0.5f, eachPrice.ToString("0.00"), fontSize, false);
                        }
                        if (!this.m_Project.ShowDecimal)
                        {
                            double cents = zero;
                            double lineTotal = itemAncillaryPrice * quoteItem.Quantity * itemAncillary.Quantity;
                            pdf.c(505f, y, 560f, y + 18f, 0.5f, lineTotal.ToString("0") + cents.ToString(".00"), fontSize, false);
                        }
                        else
                        {
                            double lineTotal = itemAncillaryPrice * quoteItem.Quantity * itemAncillary.Quantity;
                            pdf.c(505f, y, 560f, y + 18f, 0.5f, lineTotal.ToString("0.00"), fontSize, false);
                        }
                        total += itemAncillaryPrice * itemAncillary.Quantity * quoteItem.Quantity;
                        y -= 18f;
                        if (!string.IsNullOrEmpty(itemAncillary.AdditionalInformation) && itemAncillary.AdditionalInformation != "-")
                        {
                            rowCount++;
                            if (rowCount == 20)
                            {
                                pdf.NewPage();
                                this.DrawHeader(pdf, false, preview);
                                y = 500f;
                                rowCount = 0;
                            }
                            pdf.c(35f, y, 140f, y + 18f, 0.5f, "+", fontSize, true);
                            pdf.c(140f, y, 165f, y + 18f, 0.5f, string.Empty, fontSize, true);
                            pdf.c(165f, y, 302f, y + 18f, 0.5f, string.Empty, fontSize, true);
                            if (itemAncillary.ParentRange.AdditionalInfoFieldType == 0)
                            {
                                pdf.c(302f, y, 439f, y + 18f, 0.5f, itemAncillary.AdditionalInformation + " with " + itemAncillary.AncillaryCode + " x " + (itemAncillary.Quantity * quoteItem.Quantity), fontSize, false);
                            }
                            else
                            {
                                pdf.c(302f, y, 439f, y + 18f, 0.5f, itemAncillary.AdditionalInformation, fontSize, false);
                            }
                            pdf.c(439f, y, 465f, y + 18f, 0.5f, string.Empty, fontSize, true);
                            pdf.c(465f, y, 505f, y + 18f, 0.5f, string.Empty, fontSize, true);
                            pdf.c(505f, y, 560f, y + 18f, 0.5f, string.Empty, fontSize, true);
                            y -= 18f;
                        }
                    }
                }
            }
            Application.DoEvents();
            // Other items have no ancillaries; each matching line becomes one row with the same
            // price formatting as the lists above.
            for (lineIndex = 0; lineIndex < this.m_Project.OtherItems.Parts.Count; lineIndex++)
            {
                quoteLine = (QuoteLine)this.m_Project.OtherItems.Parts[lineIndex];
                if (quoteLine.PJSheetID == this.PjsID)
                {
                    rowCount++;
                    if (rowCount == 20)
                    {
                        pdf.NewPage();
                        this.DrawHeader(pdf, false, preview);
                        y = 500f;
                        rowCount = 0;
                    }
                    pdf.c(35f, y, 140f, y + 18f, 1f, quoteLine.ProductCode.ToUpper(), fontSize, true);
                    pdf.c(140f, y, 165f, y + 18f, 1f, string.Empty, fontSize, true);
                    pdf.c(165f, y, 302f, y + 18f, 1f, quoteLine.Designation, fontSize, true);
                    lastDesignation = quoteLine.Designation;
                    pdf.c(302f, y, 439f, y + 18f, 1f, quoteLine.PJSheetComment, fontSize - 1f, true);
                    int quantity = quoteLine.Quantity;
                    pdf.c(439f, y, 465f, y + 18f, 1f, quantity.ToString(), fontSize, true);
                    if (!this.m_Project.ShowDecimal)
                    {
                        double cents = zero;
                        double unitPrice = quoteLine.GetSellPrice(false);
                        pdf.c(465f, y, 505f, y + 18f, 1f, unitPrice.ToString("0") + cents.ToString(".00"), fontSize, true);
                    }
                    else
                    {
                        double unitPrice = quoteLine.GetSellPrice(false);
                        pdf.c(465f, y, 505f, y + 18f, 1f, unitPrice.ToString("0.00"), fontSize, true);
                    }
                    if (!this.m_Project.ShowDecimal)
                    {
                        double cents = zero;
                        double lineTotal = quoteLine.GetExtendedPrice(false);
                        pdf.c(505f, y, 560f, y + 18f, 1f, lineTotal.ToString("0") + cents.ToString(".00"), fontSize, true);
                    }
                    else
                    {
                        double lineTotal = quoteLine.GetExtendedPrice(false);
                        pdf.c(505f, y, 560f, y + 18f, 1f, lineTotal.ToString("0.00"), fontSize, true);
                    }
                    total += quoteLine.GetExtendedPrice(false);
                    y -= 18f;
                }
            }
            Application.DoEvents();

            // Notes are split on '\n' only, so a '\r' from Windows line endings stays at the end
            // of each line. Splitting an empty string returns one empty element, so it is the
            // IsNullOrEmpty test on Notes that skips the section. Each note line, blank ones
            // included, takes a full row and counts toward the page break.
            char[] noteSeparator = new char[1];
            noteSeparator[0] = '\n';
            noteLines = this.Notes.Split(noteSeparator);
            if (noteLines.Length > 0 && !string.IsNullOrEmpty(this.Notes))
            {
                for (noteIndex = 0; noteIndex < noteLines.Length; noteIndex++)
                {
                    rowCount++;
                    if (rowCount == 20)
                    {
                        pdf.NewPage();
                        this.DrawHeader(pdf, false, preview);
                        y = 500f;
                        rowCount = 0;
                    }
                    // Each note line is lower-cased and then title-cased with the current thread's
                    // culture, so 'FIT ON SITE' prints 'Fit On Site'. The lower-casing is needed
                    // because ToTitleCase leaves words that are entirely upper case unchanged.
                    culture = Thread.CurrentThread.CurrentCulture;
                    textInfo = culture.TextInfo;
                    pdf.c(35f, y, 140f, y + 18f, 1f, "+", 10f, true);
                    pdf.c(140f, y, 165f, y + 18f, 1f, string.Empty, 10f, true);
                    pdf.c(165f, y, 302f, y + 18f, 1f, string.Empty, 10f, true);
                    pdf.c(302f, y, 439f, y + 18f, 1f, textInfo.ToTitleCase(noteLines[noteIndex].ToLower()), fontSize - 2f, true);
                    pdf.c(439f, y, 465f, y + 18f, 1f, string.Empty, 10f, true);
                    pdf.c(465f, y, 505f, y + 18f, 1f, string.Empty, 10f, true);
                    pdf.c(505f, y, 560f, y + 18f, 1f, string.Empty, 10f, true);
                    y -= 18f;
                }
            }
            // TOTAL, FREIGHT and ORDER VALUE are drawn only when si equals b or b minus 1;
            // otherwise none of the three appears. They take three more 18-point steps below the
            // last row, with no page-break check. ORDER VALUE is total plus Freight, so 1026 and
            // 45.5 give '1071.50'.
            if (pdf.si == pdf.b - 1 || pdf.b == pdf.si)
            {
                pdf.DrawText("TOTAL: ", 505f, y + 5f, fontSize, true, PdfDocument.TextAlignment.Centre);
                if (!this.m_Project.ShowDecimal)
                {
                    double cents = zero;
                    double totalValue = total;
                    pdf.c(505f, y, 560f, y + 18f, 0.5f, totalValue.ToString("0") + cents.ToString(".00"), fontSize, true);
                }
                else
                {
                    double totalValue = total;
                    pdf.c(505f, y, 560f, y + 18f, 0.5f, totalValue.ToString("0.00"), fontSize, true);
                }
                y -= 18f;
                pdf.DrawText("FREIGHT: ", 505f, y + 5f, fontSize, true, PdfDocument.TextAlignment.Centre);
                // Freight and order value are always formatted with two decimals, whatever
                // ShowDecimal says.
                double freightValue = Freight;
                pdf.c(505f, y, 560f, y + 18f, 0.5f, freightValue.ToString("0.00"), fontSize, true);
                y -= 18f;
                pdf.DrawText("ORDER VALUE: ", 505f, y + 5f, fontSize, true, PdfDocument.TextAlignment.Centre);
                double orderValue = total + Freight;
                pdf.c(505f, y, 560f, y + 18f, 0.5f, orderValue.ToString("0.00"), fontSize, true);
            }
            // Special instructions are split on '\n' and numbered by position, and blank lines are
            // skipped without renumbering, so 'A\n\nB' prints '1. A' and '3. B'. With at most 16
            // rows used on the current page and fewer than five lines, they go under the totals in
            // 15-point steps. Otherwise a new page starts with DrawHeader in instructions mode,
            // which omits the column headings, and the list runs down from 500 in 20-point steps.
            if (!string.IsNullOrEmpty(this.Special_Instructions))
            {
                char[] specialSeparator = new char[1];
                specialSeparator[0] = '\n';
                specialLines = this.Special_Instructions.Split(specialSeparator);
                if (rowCount <= 16 && specialLines.Length < 5)
                {
                    y -= 15f;
                    pdf.DrawText("SPECIAL INSTRUCTIONS ", 40f, y, 11f, true);
                    for (specialIndex = 0; specialIndex < specialLines.Length; specialIndex++)
                    {
                        if (!string.IsNullOrEmpty(specialLines[specialIndex]))
                        {
                            y -= 15f;
                            pdf.DrawText(specialIndex + 1 + ". " + specialLines[specialIndex], 35f, y, 11f, true);
                        }
                    }
                }
                else
                {
                    pdf.NewPage();
                    this.DrawHeader(pdf, true, preview);
                    specialY = 500f;
                    pdf.DrawText("SPECIAL INSTRUCTIONS ", 40f, specialY, 11f, true);
                    for (pageSpecialIndex = 0; pageSpecialIndex < specialLines.Length; pageSpecialIndex++)
                    {
                        if (!string.IsNullOrEmpty(specialLines[pageSpecialIndex]))
                        {
                            specialY -= 20f;
                            pdf.DrawText(pageSpecialIndex + 1 + ". " + specialLines[pageSpecialIndex], 35f, specialY, 11f, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supplies the parts, project name, quote number, salesperson, currency symbol and
        /// ShowDecimal setting that DrawItems, DrawHeader, CheckProductCodes, SaveProformaFile and
        /// LoadSalesPerson read. None of them tests it for null, so it must be set before any of
        /// them runs.
        /// </summary>
        public QuoteProject m_Project { get; set; }

        /// <summary>
        /// Draws the page header: title, job number, page text, account box, proforma and despatch
        /// dates, project name, the customer and delivery address blocks, contact, delivery method,
        /// phone, charge-to, customer order number and salesperson, followed by the column headings
        /// unless instructionsPage is true. All positions are fixed, with y counting down from 800.
        /// Each address block always takes six rows, so everything below them lands at the same
        /// height on every page.
        /// </summary>
        public void DrawHeader(PdfDocument pdf, bool instructionsPage, bool preview) {
            float y;
            string[] customerLines, deliveryLines;
            string watermark;
            string accountText = null;
            customerLines = null;
            deliveryLines = null;
            watermark = null;
            Application.DoEvents();
            pdf.DrawText("PROFORMA JOB SHEET", 35f, 800f, 10f, true);
            pdf.DrawText("OUR JOB NO:", 250f, 800f, 10f, true, PdfDocument.TextAlignment.Centre);
            pdf.c(255f, 795f, 335f, 813f, 0.5f, this.JobNo, 10f, true);
            // si and b are printed as they stand when the header is drawn; DrawItems sets si
            // before its first call.
            pdf.DrawText("PAGE " + pdf.si + " OF " + pdf.b, 470f, 800f, 10f, true, PdfDocument.TextAlignment.Centre);
            // PaymentMethod 0 labels the account box 'C.O.D:'. Every other value, including the
            // new-sheet default of 2, labels it 'Account:'.
            if (this.PaymentMethod == 0)
            {
                accountText = "C.O.D: " + this.Account;
            }
            else
            {
                accountText = "Account:" + this.Account;
            }
            pdf.d(35f, 773f, 150f, 790f, 0.5f);
            pdf.DrawText(accountText, 40f, 778f, 10f, true, PdfDocument.TextAlignment.Left2);
            pdf.DrawText("PROFORMA DATE:", 250f, 778f, 10f, true, PdfDocument.TextAlignment.Centre);
            DateTime orderDay = this.Order_Date;
            pdf.c(255f, 773f, 335f, 790f, 0.5f, orderDay.ToShortDateString(), 10f, true);
            pdf.DrawText("DESPATCH DATE:", 350f, 778f, 10f, true);
            DateTime despatchDay = this.DespatchDate;
            pdf.c(450f, 773f, 530f, 790f, 0.5f, despatchDay.ToShortDateString(), 10f, true);
            pdf.DrawText("PROJECT:", 35f, 756f, 10f, true);
            pdf.c(120f, 751f, 560f, 769f, 0.5f, this.m_Project.Name, 10f, true);
            char[] customerSeparator = new char[1];
            customerSeparator[0] = '\n';
            // Split never returns an empty array, so customerLines[0] exists even for an empty
            // address, which yields one empty line.
            customerLines = this.CustomerAddress.Split(customerSeparator);
            char[] deliverySeparator = new char[1];
            deliverySeparator[0] = '\n';
            deliveryLines = this.DeliveryAddress.Split(deliverySeparator);
            pdf.DrawText("CUSTOMER NAME/ADDRESS:", 35f, 734f, 10f, true);
            y = 712f;
            // addressTop lets the delivery column restart at the same height as the customer
            // column once the customer rows are drawn.
            float addressTop = 712f;
            pdf.c(35f, y, 280f, y + 18f, 0.5f, this.CustomerName, 10f, true);
            y -= 18f;
            // The customer block is the name plus five address rows. Missing lines become blank
            // rows, so 'A\nB' gives the name, A, B and three blanks. An address of more than five
            // lines shows only its first five.
            pdf.c(35f, y, 280f, y + 18f, 0.5f, customerLines[0], 10f, true);
            y -= 18f;
            if (customerLines.Length <= 5)
            {
                if (customerLines.Length >= 2)
                {
                    pdf.c(35f, y, 280f, y + 18f, 0.5f, customerLines[1], 10f, true);
                    y -= 18f;
                }
                else
                {
                    pdf.c(35f, y, 280f, y + 18f, 0.5f, string.Empty, 10f, true);
                    y -= 18f;
                }
                if (customerLines.Length >= 3)
                {
                    pdf.c(35f, y, 280f, y + 18f, 0.5f, customerLines[2], 10f, true);
                    y -= 18f;
                }
                else
                {
                    pdf.c(35f, y, 280f, y + 18f, 0.5f, string.Empty, 10f, true);
                    y -= 18f;
                }
                if (customerLines.Length >= 4)
                {
                    pdf.c(35f, y, 280f, y + 18f, 0.5f, customerLines[3], 10f, true);
                    y -= 18f;
                }
                else
                {
                    pdf.c(35f, y, 280f, y + 18f, 0.5f, string.Empty, 10f, true);
                    y -= 18f;
                }
                if (customerLines.Length == 5)
                {
                    pdf.c(35f, y, 280f, y + 18f, 0.5f, customerLines[4], 10f, true);
                    y -= 18f;
                }
                else
                {
                    pdf.c(35f, y, 280f, y + 18f, 0.5f, string.Empty, 10f, true);
                    y -= 18f;
                }
            }
            else if (customerLines.Length > 5)
            {
                pdf.c(35f, y, 280f, y + 18f, 0.5f, customerLines[1], 10f, true);
                y -= 18f;
                pdf.c(35f, y, 280f, y + 18f, 0.5f, customerLines[2], 10f, true);
                y -= 18f;
                pdf.c(35f, y, 280f, y + 18f, 0.5f, customerLines[3], 10f, true);
                y -= 18f;
                pdf.c(35f, y, 280f, y + 18f, 0.5f, customerLines[4], 10f, true);
                y -= 18f;
            }
            y = addressTop;
            // The delivery block has no name row and shows up to six lines, one per row, with
            // blanks for missing ones. Lines after the sixth are not shown here, while
            // SaveProformaFile writes a full DELIVER TO block whenever there are more than five
            // lines.
            pdf.DrawText("DELIVERY NAME/ADDRESS:", 300f, 734f, 10f, true);
            if (deliveryLines.Length >= 1)
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, deliveryLines[0], 10f, true);
                y -= 18f;
            }
            else
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, string.Empty, 10f, true);
                y -= 18f;
            }
            if (deliveryLines.Length >= 2)
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, deliveryLines[1], 10f, true);
                y -= 18f;
            }
            else
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, string.Empty, 10f, true);
                y -= 18f;
            }
            if (deliveryLines.Length >= 3)
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, deliveryLines[2], 10f, true);
                y -= 18f;
            }
            else
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, string.Empty, 10f, true);
                y -= 18f;
            }
            if (deliveryLines.Length >= 4)
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, deliveryLines[3], 10f, true);
                y -= 18f;
            }
            else
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, string.Empty, 10f, true);
                y -= 18f;
            }
            if (deliveryLines.Length >= 5)
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, deliveryLines[4], 10f, true);
                y -= 18f;
            }
            else
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, string.Empty, 10f, true);
                y -= 18f;
            }
            if (deliveryLines.Length >= 6)
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, deliveryLines[5], 10f, true);
                y -= 18f;
            }
            else
            {
                pdf.c(300f, y, 560f, y + 18f, 0.5f, string.Empty, 10f, true);
                y -= 18f;
            }
            // Six rows down from addressTop, y is 712 - 6 * 18 = 604, where the CONTACT label
            // goes. The fields below are placed by small offsets from there, with each box drawn 5
            // points below the baseline of its label.
            pdf.DrawText("CONTACT:", 110f, y, 10f, true, PdfDocument.TextAlignment.Centre);
            y -= 5f;
            pdf.c(120f, y, 280f, y + 18f, 0.5f, this.Contact_Name, 10f, true);
            pdf.DrawText("DEL METHOD:", 370f, y + 5f, 10f, true, PdfDocument.TextAlignment.Centre);
            string courierText;
            if (string.IsNullOrEmpty(this.Courier))
            {
                courierText = string.Empty;
            }
            else
            {
                courierText = ": " + this.Courier;
            }
            // The delivery-method text is DeliveryMethods[DeliveryInstructions], followed by ': '
            // and Courier when a courier is set, so index 1 with courier X reads 'Collect: X'. An
            // index outside 0 to 4 throws here.
            pdf.c(380f, y, 560f, y + 18f, 0.5f, ProformaJobSheet.DeliveryMethods[this.DeliveryInstructions] + courierText, 10f, true);
            y -= 17f;
            pdf.DrawText("PHONE:", 110f, y, 10f, true, PdfDocument.TextAlignment.Centre);
            y -= 5f;
            pdf.c(120f, y, 280f, y + 18f, 0.5f, this.Phone, 10f, true);
            y += 5f;
            pdf.DrawText("CHARGE TO:", 370f, y, 10f, true, PdfDocument.TextAlignment.Centre);
            y -= 5f;
            // DeliveryCharge indexes ChargeToOptions directly, so it must be 0 or 1 when the
            // header is drawn.
            pdf.c(380f, y, 560f, y + 18f, 0.5f, ProformaJobSheet.ChargeToOptions[this.DeliveryCharge], 10f, true);
            y -= 4f;
            pdf.DrawLine(35f, y, 560f, y, 0.5f);
            y -= 17f;
            pdf.DrawText("CUST ORDER NO:", 110f, y, 10f, true, PdfDocument.TextAlignment.Centre);
            y -= 5f;
            pdf.c(120f, y, 280f, y + 18f, 0.5f, this.OrderNumber, 10f, true);
            y += 5f;
            pdf.DrawText("SALESPERSON:", 370f, y, 10f, true, PdfDocument.TextAlignment.Centre);
            y -= 5f;
            // The header shows the project's SalesPerson name; the import file instead carries
            // SalesPersonCode, which LoadSalesPerson fills.
            pdf.c(380f, y, 560f, y + 18f, 0.5f, this.m_Project.SalesPerson, 10f, true);
            y -= 5f;
            pdf.DrawLine(35f, y, 560f, y, 0.5f);
            y -= 19f;
            if (!instructionsPage)
            {
                // These headings sit over the columns whose edges DrawItems passes to c, and the
                // two money headings are prefixed with the project's OutputCurrencySymbol.
                pdf.DrawText("PRODUCT CODE", 40f, y, 10f, true, PdfDocument.TextAlignment.Left2);
                pdf.DrawText("PA", 150f, y, 10f, true, PdfDocument.TextAlignment.Left2);
                pdf.DrawText("UNIT MARK", 175f, y, 10f, true, PdfDocument.TextAlignment.Left2);
                pdf.DrawText("COMMENTS", 312f, y, 10f, true, PdfDocument.TextAlignment.Left2);
                pdf.DrawText("QTY", 434f, y, 10f, true, PdfDocument.TextAlignment.Left2);
                pdf.DrawText(this.m_Project.OutputCurrencySymbol + " EACH", 465f, y, 10f, true, PdfDocument.TextAlignment.Left2);
                pdf.DrawText(this.m_Project.OutputCurrencySymbol + " TOTAL", 510f, y, 10f, true, PdfDocument.TextAlignment.Left2);
            }
            Application.DoEvents();
            // With preview on, the watermark wording depends on IsSubmitted: 0 gives the
            // preview-only text and 2 the auto-submitted text. Any other value passes an empty
            // string to g. Without preview, nothing is drawn.
            watermark = string.Empty;
            if (preview && this.IsSubmitted == 0)
            {
                watermark = "THIS IS A PREVIEW ONLY - NOT FOR SUBMISSION";
            }
            else if (preview && this.IsSubmitted == 2)
            {
                watermark = "AUTO SUBMITTED PROFORMA PREVIEW";
            }
            if (preview)
            {
                pdf.eval_a(1f, 1f, 1f);
                pdf.g(watermark, 30f, 580f);
                pdf.eval_a(0f, 0f, 0f);
            }
        }

        /// <summary>
        /// Looks up Account in the customer table and returns whether a row exists, storing that
        /// row's CustomerName in CustomerNameFromDistrib. The lookup runs only when CustomerName is
        /// non-empty and a connection is given; otherwise the result is false with the not-found
        /// message. An exception is caught and its message goes to LastError with a false result.
        /// Account is changed as a side effect, as traced below.
        /// </summary>
        public bool ValidateCustomer(OdbcConnection connection)
        {
            bool retry, found;
            OdbcDataReader reader;
            string originalAccount = null;
            Exception error;
            OdbcCommand command;
            string sql = null;
            command = null;
            reader = null;
            error = null;
            found = false;
            retry = false;
            this.LastError = string.Empty;
            originalAccount = this.Account;
            this.CustomerNameFromDistrib = "";
            try
            {
                if (!string.IsNullOrEmpty(this.CustomerName) && connection != null)
                {
                    do
                    {
                        // An Account shorter than six characters is padded with leading zeros, so
                        // '123' becomes '000123'. The lookup sends it upper-cased, while Account
                        // itself keeps its case.
                        if (this.Account.Length < 6)
                        {
                            while (this.Account.Length < 6)
                            {
                                this.Account = this.Account.Insert(0, "0");
                            }
                        }
                        sql = "SELECT * FROM distrib_cache.Customer WHERE CustomerID=?";
                        command = new OdbcCommand(sql, connection);
                        command.Parameters.AddWithValue("CustomerID", this.Account.ToUpper());
                        reader = command.ExecuteReader();
                        found = reader.HasRows;
                        // On a miss with an original Account shorter than six, retry flips to true
                        // and Account becomes the original padded on the right with spaces, '123
                        // '. The second pass needs no zero padding because the length is now 6; a
                        // second miss flips retry back to false and ends the loop. So there are at
                        // most two lookups. A failed search leaves Account right-padded, and a
                        // first-pass hit leaves it zero-padded.
                        if (!found)
                        {
                            this.LastError = "Customer does not exist in Distrib/Ausvantage";
                            if (originalAccount.Length < 6)
                            {
                                retry = retry ? false : true;
                                this.Account = originalAccount.PadRight(6);
                            }
                        }
                        else
                        {
                            // Read moves onto the first row before the column is read, because
                            // HasRows does not position the reader.
                            reader.Read();
                            this.CustomerNameFromDistrib = reader["CustomerName"].ToString();
                            retry = false;
                        }
                    }
                    while (retry);
                }
                else
                {
                    this.LastError = "Customer does not exist in Distrib/Ausvantage";
                }
            }
            catch (Exception caught)
            {
                error = caught;
                found = false;
                this.LastError = error.Message;
            }
            return found;
        }

        /// <summary>
        /// Returns true when every code this sheet would export exists in the stock item table.
        /// Fans are checked first, then silencers, then other items. Each lookup uses its own
        /// command and reader, closed through HasRowsThenClose before the next one runs. On a miss
        /// LastError gets a general message; on an exception it gets the exception's message and
        /// the result is false.
        /// </summary>
        public bool CheckProductCodes(OdbcConnection connection)
        {
            bool allFound;
            OdbcDataReader reader;
            OdbcCommand command;
            FanSelectionLine fanLine;
            string sql = null;
            fanLine = null;
            QuoteItem quoteItem;
            int lineIndex, itemAncillaryIndex, itemIndex, fanAncillaryIndex, fanIndex;
            QuoteLine quoteLine;
            AncillarySelection itemAncillary, fanAncillary;
            CentrifugalFan fan;
            string code = null;
            fan = null;
            command = null;
            reader = null;
            fanAncillary = null;
            quoteItem = null;
            itemAncillary = null;
            quoteLine = null;
            Exception error = null;
            this.LastError = string.Empty;
            allFound = true;
            bool result;
            try
            {
                if (connection != null)
                {
                    // BINARY makes the match exact, so case and trailing characters count. Each
                    // code is therefore upper-cased and sent with trailing white space removed;
                    // TrimEnd with an empty array strips white space.
                    sql = "SELECT * FROM distrib_cache.stockitem WHERE BINARY ProductCode=?";
                    for (fanIndex = 0; fanIndex < this.m_Project.Fans.Parts.Count; fanIndex++)
                    {
                        fanLine = (FanSelectionLine)this.m_Project.Fans.Parts[fanIndex];
                        if (fanLine.PJSheetID == this.PjsID)
                        {
                            code = fanLine.ProductCode.ToUpper();
                            // Fans whose Range.IsAxialPitch() is true are checked by ManufacturingCode when
                            // one is set, the same code the sheet prints and the file writes.
                            if (fanLine.Selection.Model.Range.IsAxialPitch())
                            {
                                fan = fanLine.Selection.Model as CentrifugalFan;
                                if (!string.IsNullOrEmpty(fan.ManufacturingCode))
                                {
                                    code = fan.ManufacturingCode.ToUpper();
                                }
                            }
                            command = new OdbcCommand(sql, connection);
                            command.Parameters.AddWithValue("ProductCode", code.TrimEnd(new char[] { }));
                            reader = command.ExecuteReader();
                            // A missing main code ends its list with break. A missing ancillary
                            // code ends only the ancillary loop, so the fan loop goes on to later
                            // fans even though allFound is already false.
                            if (!HasRowsThenClose(reader, command))
                            {
                                allFound = false;
                                break;
                            }
                            // Ancillaries are checked only for fan lines on this sheet. Every
                            // ancillary with this PJSheetID is checked whether or not it is
                            // Selected.
                            for (fanAncillaryIndex = 0; fanAncillaryIndex < fanLine.Selection.Ancillaries.Count; fanAncillaryIndex++)
                            {
                                fanAncillary = (AncillarySelection)fanLine.Selection.Ancillaries[fanAncillaryIndex];
                                if (fanAncillary.PJSheetID == this.PjsID)
                                {
                                    command = new OdbcCommand(sql, connection);
                                    command.Parameters.AddWithValue("ProductCode", fanAncillary.AncillaryCode.ToUpper().TrimEnd(new char[] { }));
                                    reader = command.ExecuteReader();
                                    if (!HasRowsThenClose(reader, command))
                                    {
                                        allFound = false;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Once allFound is false, the silencer and other-item lists are skipped
                    // entirely.
                    if (allFound)
                    {
                        for (itemIndex = 0; itemIndex < this.m_Project.Silencers.Parts.Count; itemIndex++)
                        {
                            quoteItem = (QuoteItem)this.m_Project.Silencers.Parts[itemIndex];
                            if (quoteItem.PJSheetID == this.PjsID)
                            {
                                command = new OdbcCommand(sql, connection);
                                command.Parameters.AddWithValue("ProductCode", quoteItem.ProductCode.ToUpper().TrimEnd(new char[] { }));
                                reader = command.ExecuteReader();
                                if (!HasRowsThenClose(reader, command))
                                {
                                    allFound = false;
                                    break;
                                }
                                for (itemAncillaryIndex = 0; itemAncillaryIndex < quoteItem.Selection.Ancillaries.Count; itemAncillaryIndex++)
                                {
                                    itemAncillary = (AncillarySelection)quoteItem.Selection.Ancillaries[itemAncillaryIndex];
                                    if (itemAncillary.PJSheetID == this.PjsID)
                                    {
                                        command = new OdbcCommand(sql, connection);
                                        command.Parameters.AddWithValue("ProductCode", itemAncillary.AncillaryCode.ToUpper().TrimEnd(new char[] { }));
                                        reader = command.ExecuteReader();
                                        if (!HasRowsThenClose(reader, command))
                                        {
                                            allFound = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (allFound)
                    {
                        for (lineIndex = 0; lineIndex < this.m_Project.OtherItems.Parts.Count; lineIndex++)
                        {
                            quoteLine = (QuoteLine)this.m_Project.OtherItems.Parts[lineIndex];
                            if (quoteLine.PJSheetID == this.PjsID)
                            {
                                command = new OdbcCommand(sql, connection);
                                command.Parameters.AddWithValue("ProductCode", quoteLine.ProductCode.ToUpper().TrimEnd(new char[] { }));
                                reader = command.ExecuteReader();
                                if (!HasRowsThenClose(reader, command))
                                {
                                    allFound = false;
                                    break;
                                }
                            }
                        }
                    }
                    if (!allFound)
                    {
                        this.LastError = "Some of the product codes do not exist in the Distrib/Ausvantage";
                    }
                }
            }
            catch (Exception caught)
            {
                error = caught;
                allFound = false;
                this.LastError = error.Message;
            }
            return result = allFound;
        }

        /// <summary>
        /// HasRows must be read before Close, because a closed reader cannot be queried. The
        /// command is then disposed, so each lookup's resources are released before the next
        /// command is created.
        /// </summary>
        private static bool HasRowsThenClose(OdbcDataReader reader, OdbcCommand command)
        {
            bool hasRows = reader.HasRows;
            reader.Close();
            command.Dispose();
            return hasRows;
        }

        /// <summary>
        /// Encodes text as UTF-8 and writes it at the stream's current position. GetBytes does not
        /// add a byte-order mark even though the encoding is constructed with one enabled, because
        /// only GetPreamble returns it, so the stream receives the content bytes alone.
        /// </summary>
        public void WriteUtf8(FileStream stream, string text)
        {
            byte[] bytes = null;
            bytes = new UTF8Encoding(true).GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Writes this sheet as a text file in ImportPath and returns true once that file exists.
        /// The file has a header line of pipe-separated fields, a '+QUOTE:' line, one line per
        /// product with optional '+' lines for mark, pitch, comment and extra information, then
        /// delivery, freight and note lines. Format 2 puts the designation and pitch into extra
        /// fields of the product line, and freight into the header when FreightCode is set. Any
        /// exception goes to LastError with a false result.
        /// </summary>
        public bool SaveProformaFile(int format)
        {
            string content;
            FanSelectionLine fanLine;
            QuoteItem quoteItem;
            QuoteLine quoteLine;
            AncillarySelection itemAncillary, fanAncillary;
            string fanText;
            AncillarySelection itemInfoAncillary, fanInfoAncillary;
            string productCode;
            string[] deliveryLines;
            CentrifugalFan fan;
            double itemAncillaryPrice, fanAncillaryPrice;
            int fieldCount;
            string formText, lastDesignation;
            string fileName = null;
            content = null;
            deliveryLines = null;
            int lineIndex;
            ConfigItem configItem = null;
            lastDesignation = null;
            fanLine = null;
            productCode = null;
            int noteIndex, deliveryIndex, otherIndex, itemAncillaryIndex, itemInfoIndex, itemIndex, fanAncillaryIndex, fanInfoIndex, fanIndex, typeIndex;
            string itemInfo, fanInfo;
            string fanPrice = null;
            fanText = null;
            formText = null;
            fan = null;
            fanInfoAncillary = null;
            fanInfo = null;
            fanAncillary = null;
            int padIndex;
            bool saved;
            FileStream stream;
            string[] noteLines;
            string linePrice, itemAncillaryPriceText, itemPrice;
            string fanAncillaryPriceText = null;
            quoteItem = null;
            itemPrice = null;
            itemInfoAncillary = null;
            itemInfo = null;
            itemAncillary = null;
            itemAncillaryPriceText = null;
            quoteLine = null;
            linePrice = null;
            noteLines = null;
            stream = null;
            char[] noteSeparator;
            string courierText;
            char[] deliverySeparator;
            DateTime baseDate;
            Exception error = null;
            saved = false;
            bool result;
            try
            {
                if (this != null && !string.IsNullOrEmpty(this.ImportPath))
                {
                    // The file name joins Account, the order number with each backslash and '/'
                    // turned into '%', and the job number when present, using '_'. For example,
                    // '000123', 'PO/45' and 'J9' give '000123_PO%45_J9'. The name has no
                    // extension, and an existing file of that name stops the save with a message
                    // instead of being overwritten.
                    fileName = this.Account + "_" + this.OrderNumber.Replace('\\', '%').Replace('/', '%');
                    if (!string.IsNullOrEmpty(this.JobNo))
                    {
                        fileName += "_" + this.JobNo;
                    }
                    if (!File.Exists(this.ImportPath + "\\" + fileName))
                    {
                        // Both dates are written as whole days since a fixed base date.
                        // TimeSpan.Days truncates any time part, so a despatch 100 days and 6
                        // hours after the base is written as 100.
                        DateTime epoch = new DateTime(1967, 12, 31);
                        baseDate = epoch;
                        TimeSpan despatchDays = this.DespatchDate - baseDate;
                        TimeSpan orderDays = this.Order_Date - baseDate;
                        content = orderDays.Days + "|" + despatchDays.Days + "|" + this.m_Project.Name;
                        deliverySeparator = new char[1];
                        deliverySeparator[0] = '\n';
                        deliveryLines = this.DeliveryAddress.Split(deliverySeparator);
                        // fieldCount starts at 3 for the two day counts and the project name.
                        // Non-empty delivery lines are added with '\r' removed, up to five
                        // (fieldCount 8), and the padding loop then adds empty fields up to 9. So
                        // nine fields always come before the delivery method: with two delivery
                        // lines fieldCount is 5 and four empty fields follow.
                        fieldCount = 3;
                        for (lineIndex = 0; lineIndex < deliveryLines.Length; lineIndex++)
                        {
                            if (!string.IsNullOrEmpty(deliveryLines[lineIndex]))
                            {
                                content += "|" + deliveryLines[lineIndex].Replace("\r", "");
                                fieldCount++;
                                if (fieldCount == 8)
                                {
                                    break;
                                }
                            }
                        }
                        for (padIndex = fieldCount; padIndex < 9; padIndex++)
                        {
                            content += "|" + string.Empty;
                        }
                        if (!string.IsNullOrEmpty(this.Courier))
                        {
                            courierText = ": " + this.Courier;
                        }
                        else
                        {
                            courierText = string.Empty;
                        }
                        // The header continues with the delivery-method text plus any courier, the
                        // salesperson code, the contact name and the phone. Each is written as an
                        // empty field when unset, for 13 fields in all.
                        content = content + "|" + ProformaJobSheet.DeliveryMethods[this.DeliveryInstructions] + courierText;
                        if (!string.IsNullOrEmpty(this.SalesPersonCode))
                        {
                            content = content + "|" + this.SalesPersonCode;
                        }
                        else
                        {
                            content = content + "|" + string.Empty;
                        }
                        if (!string.IsNullOrEmpty(this.Contact_Name))
                        {
                            content = content + "|" + this.Contact_Name;
                        }
                        else
                        {
                            content = content + "|" + string.Empty;
                        }
                        if (!string.IsNullOrEmpty(this.Phone))
                        {
                            content = content + "|" + this.Phone;
                        }
                        else
                        {
                            content = content + "|" + string.Empty;
                        }
                        // Only format 2 puts freight in the header, as two more fields holding the
                        // freight code and the amount. It does so only when freight is positive
                        // and FreightCode is non-empty. Other formats write a '+' freight line
                        // near the end instead.
                        if (format == 2 && this.Freight > 0d && this.FreightCode.Length > 0)
                        {
                            content = content + "|" + this.FreightCode + "|" + this.Freight;
                        }
                        content = content + "\n+QUOTE:" + this.m_Project.QuoteNumber;
                        // An 'APPLICATION: APPLIED' line is added for each project type whose ID
                        // equals QuoteTypeID and whose name starts with 'Applied'. The Length > 6
                        // test keeps Substring(0, 7) in range.
                        for (typeIndex = 0; typeIndex < this.m_Project.ProjectTypes.Count; typeIndex++)
                        {
                            configItem = (ConfigItem)this.m_Project.ProjectTypes[typeIndex];
                            if (configItem != null && configItem.propertyItemID == this.m_Project.QuoteTypeID && configItem.propertyItemName.Length > 6 && configItem.propertyItemName.Substring(0, 7) == "Applied")
                            {
                                content += "\n+APPLICATION: APPLIED";
                            }
                        }
                        lastDesignation = string.Empty;
                        for (fanIndex = 0; fanIndex < this.m_Project.Fans.Parts.Count; fanIndex++)
                        {
                            fanLine = (FanSelectionLine)this.m_Project.Fans.Parts[fanIndex];
                            if (fanLine.PJSheetID == this.PjsID)
                            {
                                productCode = fanLine.ProductCode;
                                // Without ShowDecimal, main product prices in the file use the '0'
                                // format, so 123.6 is written '124' with no '.00', unlike the PDF.
                                // Ancillary prices are always written with two decimals.
                                if (!this.m_Project.ShowDecimal)
                                {
                                    double roundedPrice = fanLine.GetSellPrice(false);
                                    fanPrice = roundedPrice.ToString("0");
                                }
                                else
                                {
                                    double decimalPrice = fanLine.GetSellPrice(false);
                                    fanPrice = decimalPrice.ToString("0.00");
                                }
                                // Product lines have the form CODE|quantity|price. For pitch fans,
                                // a set ManufacturingCode replaces ProductCode, and productCode
                                // keeps that choice as the trailing code of every '+' line that
                                // follows.
                                fanText = "\n" + productCode.ToUpper() + "|" + fanLine.Quantity + "|" + fanPrice;
                                formText = string.Empty;
                                if (fanLine.Selection.Model.Range.IsAxialPitch())
                                {
                                    fan = fanLine.Selection.Model as CentrifugalFan;
                                    if (fan.SelectedForm - 65 >= 0)
                                    {
                                        if (fanLine.PJSheetComment.Length > 0)
                                        {
                                            formText = "; ";
                                        }
                                        char form = fan.SelectedForm;
                                        formText += "FORM: " + form.ToString();
                                    }
                                    if (!string.IsNullOrEmpty(fan.ManufacturingCode))
                                    {
                                        productCode = fan.ManufacturingCode;
                                        fanText = "\n" + productCode.ToUpper() + "|" + fanLine.Quantity + "|" + fanPrice;
                                    }
                                    // Format 2 appends '|||' and the designation to the product
                                    // line itself, plus the pitch for pitch fans. Other formats
                                    // add '+PITCH:' and '+MARK:' lines that end with '|0|0.00|'
                                    // and the product code, with 0 and 0.00 in the quantity and
                                    // price positions.
                                    if (format == 2)
                                    {
                                        int pitch = fan.Pitch;
                                        fanText += "|||" + fanLine.Designation + "|" + pitch.ToString();
                                    }
                                    else
                                    {
                                        int pitch = fan.Pitch;
                                        fanText += "\n+PITCH: " + pitch.ToString() + "|0|0.00|" + productCode.ToUpper();
                                    }
                                }
                                else if (format == 2)
                                {
                                    fanText += "|||" + fanLine.Designation;
                                }
                                lastDesignation = fanLine.Designation;
                                // Outside format 2, an empty designation writes no MARK line.
                                if (format != 2 && !string.IsNullOrEmpty(fanLine.Designation))
                                {
                                    fanText += "\n+MARK: " + fanLine.Designation + "|0|0.00|" + productCode.ToUpper();
                                }
                                content += fanText;
                                // The comment and the FORM text share one '+ ' line, written when
                                // either is non-empty; the FORM rule is the same as in DrawItems.
                                if (!string.IsNullOrEmpty(fanLine.PJSheetComment) || !string.IsNullOrEmpty(formText))
                                {
                                    content += "\n+ " + fanLine.PJSheetComment + formText + "|0|0.00|" + productCode.ToUpper();
                                }
                                // Extra-information lines for this fan's ancillaries come right
                                // after the fan, before any ancillary product lines. When
                                // AdditionalInfoFieldType is 0 they use the same 'with CODE x
                                // quantity' wording as the PDF. In the PDF, though, each such line
                                // follows its own ancillary's row.
                                for (fanInfoIndex = 0; fanInfoIndex < fanLine.Selection.Ancillaries.Count; fanInfoIndex++)
                                {
                                    fanInfoAncillary = (AncillarySelection)fanLine.Selection.Ancillaries[fanInfoIndex];
                                    if (fanInfoAncillary.PJSheetID == this.PjsID && fanInfoAncillary.Selected && !string.IsNullOrEmpty(fanInfoAncillary.AdditionalInformation) && fanInfoAncillary.AdditionalInformation != "-")
                                    {
                                        fanInfo = fanInfoAncillary.AdditionalInformation;
                                        if (fanInfoAncillary.ParentRange.AdditionalInfoFieldType == 0)
                                        {
                                            fanInfo = fanInfo + " with " + fanInfoAncillary.AncillaryCode + " x " + (fanInfoAncillary.Quantity * fanLine.Quantity);
                                        }
                                        content += "\n+ " + fanInfo + "|0|0.00|" + productCode.ToUpper();
                                    }
                                }
                            }
                            // Like the one in DrawItems, this loop runs for every fan line, so a
                            // selected ancillary on this sheet is exported even when its fan is
                            // not. Its price uses the same plan-cost discount and rounding as the
                            // PDF and is always written with two decimals.
                            for (fanAncillaryIndex = 0; fanAncillaryIndex < fanLine.Selection.Ancillaries.Count; fanAncillaryIndex++)
                            {
                                fanAncillary = (AncillarySelection)fanLine.Selection.Ancillaries[fanAncillaryIndex];
                                if (fanAncillary.PJSheetID == this.PjsID && fanAncillary.Selected)
                                {
                                    fanAncillaryPrice = fanAncillary.Price - fanAncillary.Price * (fanLine.ParentPart.PlanCosts[fanLine.AncilPlan] / 100.0);
                                    if (!this.m_Project.ShowDecimal)
                                    {
                                        fanAncillaryPrice = (int)Math.Round(fanAncillaryPrice, System.MidpointRounding.AwayFromZero);
                                        double eachPrice = fanAncillaryPrice;
                                        fanAncillaryPriceText = eachPrice.ToString("0.00");
                                    }
                                    else
                                    {
                                        fanAncillaryPrice = Math.Round(fanAncillaryPrice, 2);
                                        double eachPrice = fanAncillaryPrice;
                                        fanAncillaryPriceText = eachPrice.ToString("0.00");
                                    }
                                    content += "\n" + fanAncillary.AncillaryCode.ToUpper() + "|" + (fanAncillary.Quantity * fanLine.Quantity) + "|" + fanAncillaryPriceText;
                                    // The mark is attached only when the fan's designation differs
                                    // from lastDesignation. lastDesignation is not updated here,
                                    // so every ancillary of a fan that is not on this sheet
                                    // repeats the mark.
                                    if (fanLine.Designation != lastDesignation)
                                    {
                                        if (format == 2)
                                        {
                                            content += "|||" + fanLine.Designation;
                                        }
                                        else if (!string.IsNullOrEmpty(fanLine.Designation))
                                        {
                                            content += "\n+MARK: " + fanLine.Designation + "|0|0.00|" + fanAncillary.AncillaryCode.ToUpper();
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(fanAncillary.PJSheetComment))
                                    {
                                        content += "\n+ " + fanAncillary.PJSheetComment + "|0|0.00|" + fanAncillary.AncillaryCode.ToUpper();
                                    }
                                }
                            }
                        }
                        // Silencers repeat the fan pattern without pitch or form: the product
                        // line, then the MARK line or designation field, the comment, the extra
                        // information, and finally the ancillary lines.
                        for (itemIndex = 0; itemIndex < this.m_Project.Silencers.Parts.Count; itemIndex++)
                        {
                            quoteItem = (QuoteItem)this.m_Project.Silencers.Parts[itemIndex];
                            if (quoteItem.PJSheetID == this.PjsID)
                            {
                                if (!this.m_Project.ShowDecimal)
                                {
                                    double roundedPrice = quoteItem.GetSellPrice(false);
                                    itemPrice = roundedPrice.ToString("0");
                                }
                                else
                                {
                                    double decimalPrice = quoteItem.GetSellPrice(false);
                                    itemPrice = decimalPrice.ToString("0.00");
                                }
                                content += "\n" + quoteItem.ProductCode.ToUpper() + "|" + quoteItem.Quantity + "|" + itemPrice;
                                if (format == 2)
                                {
                                    content += "|||" + quoteItem.Designation;
                                }
                                else if (!string.IsNullOrEmpty(quoteItem.Designation))
                                {
                                    content += "\n+MARK: " + quoteItem.Designation + "|0|0.00|" + quoteItem.ProductCode.ToUpper();
                                }
                                if (!string.IsNullOrEmpty(quoteItem.PJSheetComment))
                                {
                                    content += "\n+ " + quoteItem.PJSheetComment + "|0|0.00|" + quoteItem.ProductCode.ToUpper();
                                }
                                lastDesignation = quoteItem.Designation;
                                for (itemInfoIndex = 0; itemInfoIndex < quoteItem.Selection.Ancillaries.Count; itemInfoIndex++)
                                {
                                    itemInfoAncillary = (AncillarySelection)quoteItem.Selection.Ancillaries[itemInfoIndex];
                                    if (itemInfoAncillary.PJSheetID == this.PjsID && itemInfoAncillary.Selected && !string.IsNullOrEmpty(itemInfoAncillary.AdditionalInformation) && itemInfoAncillary.AdditionalInformation != "-")
                                    {
                                        itemInfo = itemInfoAncillary.AdditionalInformation;
                                        if (itemInfoAncillary.ParentRange.AdditionalInfoFieldType == 0)
                                        {
                                            itemInfo = itemInfo + " with " + itemInfoAncillary.AncillaryCode + " x " + (itemInfoAncillary.Quantity * quoteItem.Quantity);
                                        }
                                        content += "\n+ " + itemInfo + "|0|0.00|" + quoteItem.ProductCode.ToUpper();
                                    }
                                }
                            }
                            for (itemAncillaryIndex = 0; itemAncillaryIndex < quoteItem.Selection.Ancillaries.Count; itemAncillaryIndex++)
                            {
                                itemAncillary = (AncillarySelection)quoteItem.Selection.Ancillaries[itemAncillaryIndex];
                                if (itemAncillary.PJSheetID == this.PjsID && itemAncillary.Selected)
                                {
                                    itemAncillaryPrice = itemAncillary.Price - itemAncillary.Price * (quoteItem.ParentPart.PlanCosts[quoteItem.AncilPlan] / 100.0);
                                    if (!this.m_Project.ShowDecimal)
                                    {
                                        itemAncillaryPrice = (int)Math.Round(itemAncillaryPrice, System.MidpointRounding.AwayFromZero);
                                        double eachPrice = itemAncillaryPrice;
                                        itemAncillaryPriceText = eachPrice.ToString("0.00");
                                    }
                                    else
                                    {
                                        itemAncillaryPrice = Math.Round(itemAncillaryPrice, 2);
                                        double eachPrice = itemAncillaryPrice;
                                        itemAncillaryPriceText = eachPrice.ToString("0.00");
                                    }
                                    content += "\n" + itemAncillary.AncillaryCode.ToUpper() + "|" + (itemAncillary.Quantity * quoteItem.Quantity) + "|" + itemAncillaryPriceText;
                                    if (quoteItem.Designation != lastDesignation)
                                    {
                                        if (format == 2)
                                        {
                                            content += "|||" + quoteItem.Designation;
                                        }
                                        else if (!string.IsNullOrEmpty(quoteItem.Designation))
                                        {
                                            content += "\n+MARK: " + quoteItem.Designation + "|0|0.00|" + itemAncillary.AncillaryCode.ToUpper();
                                        }
                                    }
                                    if (!string.IsNullOrEmpty(itemAncillary.PJSheetComment))
                                    {
                                        content += "\n+ " + itemAncillary.PJSheetComment + "|0|0.00|" + itemAncillary.AncillaryCode.ToUpper();
                                    }
                                }
                            }
                        }
                        // Other items have no ancillaries; each matching line writes a product
                        // line followed by its mark and comment.
                        for (otherIndex = 0; otherIndex < this.m_Project.OtherItems.Parts.Count; otherIndex++)
                        {
                            quoteLine = (QuoteLine)this.m_Project.OtherItems.Parts[otherIndex];
                            if (quoteLine.PJSheetID == this.PjsID)
                            {
                                if (!this.m_Project.ShowDecimal)
                                {
                                    double roundedPrice = quoteLine.GetSellPrice(false);
                                    linePrice = roundedPrice.ToString("0");
                                }
                                else
                                {
                                    double decimalPrice = quoteLine.GetSellPrice(false);
                                    linePrice = decimalPrice.ToString("0.00");
                                }
                                content += "\n" + quoteLine.ProductCode.ToUpper() + "|" + quoteLine.Quantity + "|" + linePrice;
                                lastDesignation = quoteLine.Designation;
                                if (format == 2)
                                {
                                    content += "|||" + quoteLine.Designation;
                                }
                                else if (!string.IsNullOrEmpty(quoteLine.Designation))
                                {
                                    content += "\n+MARK: " + quoteLine.Designation + "|0|0.00|" + quoteLine.ProductCode.ToUpper();
                                }
                                if (!string.IsNullOrEmpty(quoteLine.PJSheetComment))
                                {
                                    content += "\n+" + quoteLine.PJSheetComment + "|0|0.00|" + quoteLine.ProductCode.ToUpper();
                                }
                            }
                        }
                        // The header holds at most five delivery lines, so an address with more
                        // than five lines, blank ones counted, is also written out in full as '+'
                        // lines after DELIVER TO.
                        if (deliveryLines.Length > 5)
                        {
                            content += "\n+DELIVER TO:\n+" + deliveryLines[0].Replace("\r", "");
                            for (deliveryIndex = 1; deliveryIndex < deliveryLines.Length; deliveryIndex++)
                            {
                                content += "\n+" + deliveryLines[deliveryIndex].Replace("\r", "");
                            }
                        }
                        // Outside format 2, a positive freight becomes a '+' line with quantity 1,
                        // the amount and PricedItem.DefaultTaxPerc, named by FreightCode when set
                        // and FREIGHT otherwise. Freight is joined with default double formatting
                        // in the current culture, so 12.5 is written '12.5', not '12.50'.
                        if (format != 2 && this.Freight > 0d)
                        {
                            if (this.FreightCode.Length == 0)
                            {
                                content = content + "\n+FREIGHT|1|" + this.Freight + "||" + PricedItem.DefaultTaxPerc;
                            }
                            else
                            {
                                content = content + "\n+" + this.FreightCode + "|1|" + this.Freight + "||" + PricedItem.DefaultTaxPerc;
                            }
                        }
                        // Each note line, blank ones included, becomes a '+ ' line with '\r'
                        // removed and an empty trailing code.
                        if (!string.IsNullOrEmpty(this.Notes))
                        {
                            noteSeparator = new char[1];
                            noteSeparator[0] = '\n';
                            noteLines = this.Notes.Split(noteSeparator);
                            for (noteIndex = 0; noteIndex < noteLines.Length; noteIndex++)
                            {
                                content += "\n+ " + noteLines[noteIndex].Replace("\r", "") + "|0|0.00|" + string.Empty;
                            }
                        }
                        // File.Create would overwrite an existing file, but the existence check
                        // above has already excluded that case. The stream is closed before the
                        // final existence test that sets the result.
                        stream = File.Create(this.ImportPath + "\\" + fileName);
                        this.WriteUtf8(stream, content);
                        stream.Close();
                        if (File.Exists(this.ImportPath + "\\" + fileName))
                        {
                            saved = true;
                        }
                    }
                    else
                    {
                        LastError = "There is already a proforma file with this name";
                    }
                }
            }
            catch (Exception caught)
            {
                error = caught;
                saved = false;
                LastError = error.Message;
            }
            return result = saved;
        }

        /// <summary>
        /// Returns true when JobNo already appears as an ID in SalesOrder, and sets LastError in
        /// that case. An empty JobNo or a missing connection gives false with no message. A failed
        /// query also returns true, with the exception message, so a caller treating true as a
        /// refusal also stops on errors.
        /// </summary>
        public bool JobNumberExists(OdbcConnection connection)
        {
            bool exists;
            Exception error;
            OdbcDataReader reader;
            OdbcCommand command;
            string sql = null;
            command = null;
            reader = null;
            error = null;
            exists = false;
            this.LastError = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(this.JobNo) && connection != null)
                {
                    sql = "SELECT * FROM SalesOrder WHERE ID=?";
                    command = new OdbcCommand(sql, connection);
                    command.Parameters.AddWithValue("ID", this.JobNo);
                    reader = command.ExecuteReader();
                    exists = reader.HasRows;
                    if (exists)
                    {
                        LastError = "This job number already exists in the Distrib/Ausvantage";
                    }
                }
            }
            catch (Exception caught)
            {
                error = caught;
                exists = true;
                LastError = error.Message;
            }
            return exists;
        }

        /// <summary>
        /// Trims OrderNumber and JobNo and stores them back, so later file naming and lookups use
        /// the trimmed values. It then rejects an order number containing _, |, ?, :, * or a double
        /// quote. Of these, | is the field separator of the import file and _ joins the parts of
        /// its file name.
        /// </summary>
        public bool ValidateOrderNumber()
        {
            bool valid = true;
            this.LastError = string.Empty;
            this.OrderNumber = this.OrderNumber.Trim();
            this.JobNo = this.JobNo.Trim();
            if (this.OrderNumber.Contains("_") || this.OrderNumber.Contains("|") || this.OrderNumber.Contains("?") || this.OrderNumber.Contains(":") || this.OrderNumber.Contains("*") || this.OrderNumber.Contains("\""))
            {
                LastError = "Customer Order Number cannot contain _ | ? : * " + " \\";
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Maps the project's SalesPerson name to a sales code through connection, then looks that
        /// code up in salespeople through distribConnection and stores the first column as
        /// SalesPersonCode. The result starts true and becomes false only when the salespeople
        /// lookup returns no row or an exception is caught. The other messages below are set in
        /// LastError without changing the result.
        /// </summary>
        public bool LoadSalesPerson(OdbcConnection connection, OdbcConnection distribConnection) {
            OdbcDataReader codeReader;
            bool found;
            OdbcDataReader personReader;
            Exception error;
            OdbcCommand personCommand;
            string personSql;
            OdbcCommand codeCommand;
            string codeSql = null;
            codeCommand = null;
            codeReader = null;
            personSql = null;
            personCommand = null;
            personReader = null;
            error = null;
            found = true;
            this.LastError = string.Empty;
            this.SalesPersonCode = "";
            bool result;
            try
            {
                if (!string.IsNullOrEmpty(this.m_Project.SalesPerson) && connection != null)
                {
                    codeSql = "SELECT SalesCode FROM salesmen WHERE salesman=?;";
                    codeCommand = new OdbcCommand(codeSql, connection);
                    codeCommand.Parameters.AddWithValue("salesman", this.m_Project.SalesPerson);
                    codeReader = codeCommand.ExecuteReader();
                    // Read moves onto the first row. HasRows is checked next, and the first column
                    // must hold a non-empty code before the second lookup runs.
                    codeReader.Read();
                    if (codeReader.HasRows && distribConnection != null && !string.IsNullOrEmpty(codeReader[0].ToString()))
                    {
                        personSql = "SELECT * FROM salespeople WHERE SalesPerson=?;";
                        personCommand = new OdbcCommand(personSql, distribConnection);
                        personCommand.Parameters.AddWithValue("SalesPerson", codeReader[0].ToString());
                        personReader = personCommand.ExecuteReader();
                        found = personReader.HasRows;
                        if (found)
                        {
                            // Each row read overwrites SalesPersonCode, so with several matching
                            // rows the last one wins.
                            while (personReader.Read())
                            {
                                this.SalesPersonCode = personReader[0].ToString();
                            }
                        }
                        else if (!found)
                        {
                            LastError = "Salesperson details are not valid in the Distrib/Ausvantage ";
                        }
                        personReader.Close();
                    }
                    else if (distribConnection == null)
                    {
                        LastError = "Could not connect to Distrib/Ausvantage";
                    }
                    codeReader.Close();
                }
                else
                {
                    LastError = "Please select a valid Sales Engineer";
                }
            }
            catch (Exception caught)
            {
                error = caught;
                found = false;
                LastError = error.Message;
            }
            return result = found;
        }
    }
