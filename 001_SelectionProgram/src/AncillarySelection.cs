/*
 * Holds one ancillary chosen for a quote and converts it to and from Hashtables. It carries the
 * code, quantity, unit price, selected flag, sheet id and comment, extra information, drive
 * efficiency and the range it belongs to. The Hashtable constructor reads range data from a nested
 * "DatumRaw" table, from a BinaryFormatter stream under "Datum", or from the category alone.
 * ToHashtable writes the stream form, and ToHashtableExpanded turns that stream back into a
 * "DatumRaw" table. Fan and silencer candidate rules are added one at a time, and the Find methods
 * scan them in insertion order to get the quantity to apply for a fan model or silencer. A static
 * filter, shared by every instance, backs MatchesFilter.
 */
using System;
using System.Runtime.InteropServices;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Globalization;
using System.Runtime.Serialization.Formatters.Binary;

// This defines a Ancilliary product
[Serializable, VersionAttribute(2)]
public class AncillarySelection
{
    private string ancillaryCode;
    private Guid rangeId;
    private int quantity;
    private double price;
    private bool selected;
    private int pjSheetId;
    private string pjSheetComment;
    private bool raiseOnNew;
    private string additionalInformation;
    private double driveEfficiency;
    /// <summary>
    /// When this is set, RangeID reads from it rather than from rangeId. ToHashtable writes
    /// "AncilCategory" and "Datum" from it only when it is not null.
    /// </summary>
    private AncillaryRange parentRange;
    /// <summary>
    /// Both candidate lists are skipped by serialization, so they come back null after
    /// deserialization. Until they are refilled, FindFanAncillary and FindSilencerAncillary return
    /// 0.
    /// </summary>
    [NonSerialized]
    private ArrayList fanItems;
    [NonSerialized]
    private ArrayList silencerItems;
    /// <summary>
    /// Static, so one value is shared by all instances. SetFilter writes it and MatchesFilter reads
    /// it.
    /// </summary>
    [NonSerialized]
    private static string filter;
    /// <summary>
    /// These and parameters are filled only by the field-array constructor.
    /// </summary>
    private double firstParameter;
    private double secondParameter;
    private double[] parameters;

    /// <summary>
    /// An empty code is stored as "-" by the AncillaryCode setter. The new range gets only the
    /// category.
    /// </summary>
    public AncillarySelection(string code, string category)
    {
        AncillaryCode = code;
        parentRange = new AncillaryRange(category);
    }

    public AncillarySelection(Hashtable table)
    {
        Hashtable datum, datumRaw;
        BinaryFormatter formatter;
        System.IO.Stream stream;
        CultureInfo culture = null;
        datumRaw = null;
        stream = null;
        formatter = null;
        datum = null;
        // PriceEach is turned into text and parsed back with the invariant culture and
        // NumberStyles.Any. A stored double and a string such as "12.50" therefore give the same
        // price on any machine locale.
        culture = CultureInfo.InvariantCulture;
        NumberStyles styles = NumberStyles.Any;
        AncillaryCode = "";
        // AncillaryCode, Quantity, PriceEach and Selected are read without defaults. A missing key
        // yields null, which fails to convert or parse; the optional keys go through
        // GetValueOrDefault.
        AncillaryCode = table["AncillaryCode"].ToString();
        Quantity = int.Parse(table["Quantity"].ToString());
        Price = double.Parse(Convert.ToString(table["PriceEach"], (IFormatProvider)culture), styles, (IFormatProvider)culture);
        PJSheetID = int.Parse(NumberUtilities.GetValueOrDefault(table, "PJS_ID", "0").ToString());
        PJSheetComment = (string)NumberUtilities.GetValueOrDefault(table, "PJS_Comment", string.Empty);
        Selected = NumberUtilities.ParseBool(table["Selected"].ToString());
        AdditionalInformation = (string)NumberUtilities.GetValueOrDefault(table, "Additional_Info", string.Empty);

        // Both blocks can run. When "DatumRaw" is present and "Datum" holds a stream, the stream
        // wins for DriveEfficiency and parentRange. When "Datum" is DBNull or absent, the nested
        // table's range stays.
        if ( table.Contains("DatumRaw") )
        {
            datumRaw = table["DatumRaw"] as Hashtable;
            DriveEfficiency = NumberUtilities.ParseDouble ( NumberUtilities.GetValueOrDefault ( datumRaw, "DriveEfficiency", "0.0" ).ToString() );
            parentRange = new AncillaryRange(datumRaw);
        }
        if ((table.Contains("Datum")) && (!Convert.IsDBNull(table["Datum"])))
        {
            // Deserialize reads from the stream's current position, so the stream must sit at the
            // start of its serialized data.
            stream = (MemoryStream)table["Datum"];
            formatter = new BinaryFormatter();
            formatter.Binder = new QuoteItem.StoredDataBinder();
            datum = formatter.Deserialize(stream) as Hashtable;
            DriveEfficiency = NumberUtilities.ParseDouble(NumberUtilities.GetValueOrDefault(datum, "DriveEfficiency", "0.0").ToString());
            parentRange = new AncillaryRange(datum);
        }
        else if (datumRaw == null)
        {
            // Reached only when neither form of range data exists. The range is then rebuilt from
            // the category text alone.
            parentRange = new AncillaryRange((string)table["AncilCategory"]);
        }
    }


    /// <summary>
    /// Expected column order: code, range GUID text, quantity, two parameters, six parameters, then
    /// drive efficiency, 12 columns in all. A short array stops at the first missing column and
    /// keeps what was read. For example, three fields set the code, range and quantity, while
    /// parameters stays null. The code is written to the field directly, so an empty code stays ""
    /// rather than becoming "-". parentRange is left null, so RangeID returns the parsed rangeId.
    /// </summary>
    public AncillarySelection(string[] fields)
    {
        int column = 0;
        AncillaryCode = "";
        Quantity = 1;
        try
        {
            ancillaryCode = fields[column++];
            string rangeText = fields[column++];
            Guid range = NumberUtilities.ToGuid(rangeText);
            rangeId = range;
            Quantity = NumberUtilities.ParseRoundedInt(fields[column++]);
            // A quantity of 0 is raised to 1, so a row parsed this way always has at least one
            // unit.
            if (Quantity == 0)
            {
                Quantity = 1;
            }
            firstParameter = NumberUtilities.ParseDouble(fields[column++]);
            secondParameter = NumberUtilities.ParseDouble(fields[column++]);
            parameters = new double[6];
            int index = 0;
            while (index < 6)
            {
                parameters[index] = NumberUtilities.ParseDouble(fields[column++]);
                index++;
            }
            DriveEfficiency = NumberUtilities.ParseDouble(fields[column++]);
        }
        catch (System.IndexOutOfRangeException)
        {

        }
    }

    /// <summary>
    /// The copy is shallow. It shares parentRange, both candidate lists and the parameters array
    /// with the original, so changing any of these through one object shows up in the other.
    /// </summary>
    public AncillarySelection CloneItem()
    {
        AncillarySelection result = (AncillarySelection)this.MemberwiseClone();
        return result;
    }

    /// <summary>
    /// The list is created on first use. FindFanAncillary reads every entry as FanAncillary, so
    /// only FanAncillary objects belong here.
    /// </summary>
    public void AddToFanItems(object item)
    {
        if (fanItems == null)
        {
            fanItems = new ArrayList();
        }
        fanItems.Add(item);
    }

    /// <summary>
    /// The list is created on first use. FindSilencerAncillary reads every entry as
    /// SilencerAncillary.
    /// </summary>
    public void AddToSilencerItems(object item)
    {
        if (silencerItems == null)
        {
            silencerItems = new ArrayList();
        }
        silencerItems.Add(item);
    }

    public override string ToString()
    {
        string result = AncillaryCode;
        return result;
    }

    /// <summary>
    /// A null source is ignored. Otherwise ParentRange must be non-null, since its three
    /// additional-info settings are overwritten from the source.
    /// </summary>
    public void CopyAdditionalInfoFrom(AncillaryRange source)
    {
        if (source != null)
        {
            ParentRange.AdditionalInfoDefaultValue = source.AdditionalInfoDefaultValue;
            ParentRange.AdditionalInfoField = source.AdditionalInfoField;
            ParentRange.AdditionalInfoFieldType = source.AdditionalInfoFieldType;
        }
    }

    /// <summary>
    /// The keys match what the Hashtable constructor reads. DriveEfficiency travels inside the
    /// serialized range data, not as a top-level key. Serialize leaves the stream positioned at its
    /// end.
    /// </summary>
    public Hashtable ToHashtable()
    {
        Hashtable table = null;
        Hashtable datum;
        System.IO.Stream stream = null;
        BinaryFormatter formatter = null;
        datum = null;
        table = new Hashtable();
        table.Add("AncillaryCode", AncillaryCode);
        if (parentRange != null)
        {
            table.Add("AncilCategory", parentRange.AncilCategory);
        }
        else
        {
            table.Add("AncilCategory", "");
        }
        table.Add("Quantity", Quantity);
        table.Add("PriceEach", Price);
        table.Add("Selected", Selected);
        table.Add("PJS_ID", PJSheetID);
        table.Add("PJS_Comment", PJSheetComment);
        table.Add("Additional_Info", AdditionalInformation);
        stream = new MemoryStream();
        formatter = new BinaryFormatter();
        if (parentRange != null)
        {
            datum = parentRange.d();
            datum.Add("DriveEfficiency", DriveEfficiency);
            formatter.Serialize(stream, datum);
            table.Add("Datum", stream);
        }
        Hashtable result = table;
        return result;
    }

    /// <summary>
    /// Without a parent range there is no "Datum" entry, and the table is returned unchanged. Fed
    /// back to the Hashtable constructor, the expanded table takes the "DatumRaw" path.
    /// </summary>
    public Hashtable ToHashtableExpanded()
    {
        Hashtable table = null;
        System.IO.Stream stream = null;
        Hashtable datum;
        BinaryFormatter formatter = null;
        datum = null;
        table = this.ToHashtable();
        stream = (MemoryStream)table["Datum"];
        if (stream != null)
        {
            // The stream must be rewound because Serialize in ToHashtable left it at its end.
            stream.Position = 0;
            formatter = new BinaryFormatter();
            datum = formatter.Deserialize(stream) as Hashtable;
            table.Remove("Datum");
            table.Add("DatumRaw", datum);
        }
        Hashtable result = table;
        return result;
    }

    /// <summary>
    /// Returns the count from the first candidate, in insertion order, that applies and whose
    /// criteria pass, and puts that candidate in item. A candidate applies when its product code
    /// equals the model's code, its range matches the model's range, or its code names the current
    /// motor. The count is the candidate's DefaultNum, or this Quantity when DefaultNum is 0. For
    /// example, with Quantity 3, DefaultNum 0 gives 3 and DefaultNum 2 gives 2. When nothing
    /// matches, the method returns 0 and item is left unchanged.
    /// </summary>
    public int FindFanAncillary(ProductModel model, ref AncillaryItem item)
    {
        FanAncillary candidate = null;
        int index, result;
        if (fanItems == null)
        {
            result = 0;
        }
        else
        {
            index = 0;
            while (index < fanItems.Count)
            {
                bool applies = false;
                candidate = fanItems[index] as FanAncillary;
                if (model.ProductCodeOnly == candidate.ProductCode)
                {
                    applies = true;
                }
                else
                {
                    if (model.Range.MatchesId(candidate.FanRange))
                    {
                        applies = true;
                    }
                    else
                    {
                        // A candidate whose ProductCode is "#" followed by a motor code applies to
                        // any model currently fitted with that motor.
                        if ("#" + model.CurrentMotor.MotorCode == candidate.ProductCode)
                        {
                            applies = true;
                        }
                    }
                }
                if (applies && candidate.MatchesSelection(model))
                {
                    item = candidate;
                    if (candidate.DefaultNum == 0)
                    {
                        return Quantity;
                    }
                    else
                    {
                        return candidate.DefaultNum;
                    }
                }
                else
                {
                    index++;
                }
            }
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Works like FindFanAncillary: first match wins, DefaultNum 0 means use Quantity, and no match
    /// returns 0. Applicability is tested only by product code or range; there is no motor test.
    /// </summary>
    public int FindSilencerAncillary(SilencerProduct product, ref AncillaryItem item)
    {
        SilencerAncillary candidate = null;
        int index, result;
        if (silencerItems == null)
        {
            result = 0;
        }
        else
        {
            index = 0;
            while (index < silencerItems.Count)
            {
                bool applies = false;
                candidate = this.silencerItems[index] as SilencerAncillary;
                if (product.ProductCode == candidate.ProductCode)
                {
                    applies = true;
                }
                else
                {
                    if (product.Range.MatchesId(candidate.SilencerRange))
                    {
                        applies = true;
                    }
                }
                if (applies && candidate.MatchesProduct(product))
                {
                    item = candidate;
                    if (candidate.DefaultNum == 0)
                    {
                        return Quantity;
                    }
                    else
                    {
                        return candidate.DefaultNum;
                    }
                }
                else
                {
                    index++;
                }
            }
            result = 0;
        }
        return result;
    }

    public string AncillaryCode
    {
        get
        {
            string result = ancillaryCode;
            return result;
        }
        set
        {
            // An empty string is stored as "-". A null value is stored as null.
            if (value == "")
            {
                ancillaryCode = "-";
            }
            else
            {
                ancillaryCode = value;
            }
        }
    }

    /// <summary>
    /// The parent range's id takes precedence. rangeId is used only when no parent range is set.
    /// </summary>
    public Guid RangeID
    {
        get
        {
            Guid result;
            if (parentRange != null)
            {
                result = parentRange.RangeID;
            }
            else
            {
                result = this.rangeId;
            }
            return result;
        }
    }

    public AncillaryRange ParentRange
    {
        get
        {
            AncillaryRange result = parentRange;
            return result;
        }
        set
        {
            parentRange = value;
        }
    }

    public int Quantity
    {
        get
        {
            int result = quantity;
            return result;
        }
        set
        {
            quantity = value;
        }
    }

    public double Price
    {
        get
        {
            double result = price;
            return result;
        }
        set
        {
            price = value;
        }
    }

    public bool Selected
    {
        [return:MarshalAs(UnmanagedType.U1)]
        get
        {
            bool result = selected;
            return result;
        }
        [param:MarshalAs(UnmanagedType.U1)]
        set
        {
            selected = value;
        }
    }

    public int PJSheetID
    {
        get
        {
            int result = pjSheetId;
            return result;
        }
        set
        {
            pjSheetId = value;
        }
    }

    public string PJSheetComment
    {
        get
        {
            string result = pjSheetComment;
            return result;
        }
        set
        {
            pjSheetComment = value;
        }
    }

    public bool RaiseOnNew
    {
        [return:MarshalAs(UnmanagedType.U1)]
        get
        {
            bool result = raiseOnNew;
            return result;
        }
        [param:MarshalAs(UnmanagedType.U1)]
        set
        {
            raiseOnNew = value;
        }
    }

    public string AdditionalInformation
    {
        get
        {
            string result = additionalInformation;
            return result;
        }
        set
        {
            additionalInformation = value;
        }
    }

    public double DriveEfficiency
    {
        get
        {
            double result = driveEfficiency;
            return result;
        }
        set
        {
            driveEfficiency = value;
        }
    }

    /// <summary>
    /// A null filter matches nothing. Otherwise the stored code must equal the filter exactly, so
    /// after SetFilter("AB") only items with code "AB" pass.
    /// </summary>
    [return:MarshalAs(UnmanagedType.U1)]
    public static bool MatchesFilter(AncillarySelection item)
    {
        bool result;
        if (filter != null && item.ancillaryCode == filter)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// This changes the filter for every caller at once. Passing null makes MatchesFilter return
    /// false for all items.
    /// </summary>
    public static void SetFilter(string code)
    {
        filter = code;
    }
}
