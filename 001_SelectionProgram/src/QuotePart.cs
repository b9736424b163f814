/*
 * Keeps one section of a quote (the fan, silencer or other lines chosen by PartKind) together with
 * its five discount plan rates, its priced lines and its page notes. It moves that state between
 * memory, nested Hashtables and ODBC tables. ToHashtable pairs with LoadFromHashtable, and
 * SaveToDatabase pairs with LoadFromDatabase; all of them depend on PartType, which the
 * constructor fixes and which chooses the line class, the table name and the plan letters. Edits
 * go through AddPart, ReplacePart, RemovePart and the Consultant and Status setters, which flag
 * the parent quote unsaved. The totals walk Parts in order and either leave out alternative lines
 * or let a line that is followed by an alternative be priced by that alternative instead.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using SelectionCore.Fan;

/// <summary>
/// Parts should hold only the line class that the two load methods create for PartType, because
/// several methods cast every entry to that class.
/// </summary>
public class QuotePart
{
    /// <summary>
    /// Supplies QuoteID to every table read and write, TheFanManager for the category list and
    /// IsOldVersion for the legacy fan lines. It also receives IsUnsaved when the consultant, the
    /// status or the lines change.
    /// </summary>
    public QuoteProject ParentQuote;
    /// <summary>
    /// Set once by the constructor and never read from stored data. Its numeric value indexes
    /// tableNames and offsets the plan letters, so it must be 0, 1 or 2.
    /// </summary>
    public PartKind PartType;
    /// <summary>
    /// Backing field for ConsultantID.
    /// </summary>
    private int consultantId;

    /// <summary>
    /// Always five entries, allocated in the constructor. SaveToDatabase and LoadFromDatabase
    /// address indexes 0 to 4 through the literal column names Plan0 to Plan4, so the length cannot
    /// change unless those lists change too.
    /// </summary>
    public double[] PlanCosts;
    /// <summary>
    /// Lines in display order. Position matters to the pairing totals, which read an alternative as
    /// replacing the line directly before it.
    /// </summary>
    public ArrayList Parts;
    public ArrayList Notes;
    public string ConsultantName; // consultant name
    /// <summary>
    /// The raw status. The Status property wraps it and flags the parent quote unsaved on a change,
    /// while the no-row branch of LoadFromDatabase writes this field directly.
    /// </summary>
    public int StatusCode;
    /// <summary>
    /// Snapshot of StatusCode taken at the end of LoadFromDatabase, whether a row was found or
    /// defaults were applied.
    /// </summary>
    public int OriginalStatus;
    public PricedItem CurrentPart;

    /// <summary>
    /// One table name per PartKind value, filled by the static constructor. The same name with the
    /// suffix _ancil or _notes names the ancillary table and the notes table.
    /// </summary>
    private static string[] tableNames;
    /// <summary>
    /// True once a quote_part row is known to exist for this quote and part type. While it is
    /// false, SaveToDatabase inserts instead of updating.
    /// </summary>
    private bool isStored;

    public char FirstPlanLetter
    {
        [return: MarshalAs(UnmanagedType.U2)]
        get
        {
            // Adds PartType times five to 'A'. Fan2 gives 'A', Silencer gives 'F' and Other gives
            // 'K', which is the first of this section's five plan letters.
            return (char)(((int)this.PartType * 5) + 0x41);
        }
    }

    /// <summary>
    /// Starts with an empty consultant, status 0, no lines, no notes and zero plan rates, so
    /// IsEmpty is true until something is set. isStored starts false, so the first save inserts.
    /// </summary>
    public QuotePart(QuoteProject quote, PartKind partType)
    {
        this.ParentQuote = quote;
        this.PartType = partType;
        this.ConsultantName = "";
        this.StatusCode = 0;
        this.Parts = new ArrayList();
        this.Notes = new ArrayList();
        this.PlanCosts = new double[5];
    }

    /// <summary>
    /// Builds the nested form that LoadFromHashtable reads back. It holds the scalar fields, the
    /// plan rates in a binary-serialized MemoryStream, one ItemN entry per line from
    /// BuildSummary(true) and one NoteN entry per note, with N counting from 0 in list order.
    /// </summary>
    public Hashtable ToHashtable()
    {
        Hashtable hashtable = new Hashtable();
        // PartType is written out, but LoadFromHashtable does not read it back; the receiving
        // object's own PartType decides how the entries are decoded.
        hashtable.Add("PartType", (int)this.PartType);
        hashtable.Add("Consultant", this.Consultant);
        hashtable.Add("ConsultantID", this.ConsultantID);
        hashtable.Add("QuoteStatus", this.Status);

        Hashtable plans = new Hashtable();
        for (int planIndex = 0; planIndex < this.PlanCosts.Length; planIndex++)
        {
            // The keys use five consecutive letters starting at FirstPlanLetter. For Silencer,
            // index 0 gives 'A'+0+1*5 = 'F' and index 4 gives 'J', so the keys are PlanF to PlanJ.
            plans.Add("Plan" + (char)(planIndex + 'A' + ((int)this.PartType * this.PlanCosts.Length)), this.PlanCosts[planIndex]);
        }

        // Serializing leaves the stream positioned at its end, so LoadFromHashtable rewinds it
        // before reading.
        Stream stream = new MemoryStream();
        BinaryFormatter formatter = new BinaryFormatter();
        formatter.Serialize(stream, plans);
        hashtable.Add("DiscountPlans", stream);
        for (int index = 0; index < this.Parts.Count; index++)
        {
            // The as-cast gives null for an entry that is not a PricedItem, so every entry of
            // Parts must be one.
            Hashtable itemValues = (this.Parts[index] as PricedItem).BuildSummary(true);
            hashtable.Add("Item" + index, itemValues);
        }
        for (int index = 0; index < this.Notes.Count; index++)
        {
            Hashtable noteValues = (this.Notes[index] as QuoteNote).ToHashtable();
            hashtable.Add("Note" + index, noteValues);
        }
        return hashtable;
    }

    /// <summary>
    /// Replaces the fields, lines and notes of this section from a table built by ToHashtable, or
    /// from one with flat PlanX keys. Consultant and Status go through their setters, so values
    /// that differ from the current ones mark the parent quote unsaved.
    /// </summary>
    public void LoadFromHashtable(Hashtable values)
    {
        this.Consultant = (string)values["Consultant"];
        // A missing ConsultantID falls back to "0".
        this.ConsultantID = int.Parse(NumberUtilities.GetValueOrDefault(values, "ConsultantID", "0").ToString());
        // A missing QuoteStatus gives null, and the ToString call then throws.
        this.Status = NumberUtilities.ParseRoundedInt(values["QuoteStatus"].ToString());
        if (values.Contains("DiscountPlans"))
        {
            Stream stream = (MemoryStream)values["DiscountPlans"];
            BinaryFormatter formatter = new BinaryFormatter();
            // The binder limits the types the stream may name. Any other type makes Deserialize
            // throw SerializationException.
            formatter.Binder = new PlanTableBinder();
            // Rewinds because ToHashtable leaves the stream at its end; without this, Deserialize
            // would start reading after the data.
            stream.Position = 0;
            Hashtable plans = formatter.Deserialize(stream) as Hashtable;
            for (int planIndex = 0; planIndex < this.PlanCosts.Length; planIndex++)
            {
                // All five letters must be present. A missing key gives null, and the ToString
                // call throws.
                this.PlanCosts[planIndex] = double.Parse(plans["Plan" + (char)(planIndex + 'A' + ((int)this.PartType * this.PlanCosts.Length))].ToString());
            }
        }
        else
        {
            // Without a DiscountPlans entry, the rates are read from top-level PlanX keys that use
            // the same letters.
            for (int planIndex = 0; planIndex < this.PlanCosts.Length; planIndex++)
            {
                this.PlanCosts[planIndex] = double.Parse(values["Plan" + (char)(planIndex + 'A' + ((int)this.PartType * this.PlanCosts.Length))].ToString());
            }
        }
        int index = 0;
        this.Parts = new ArrayList();
        // Reads Item0, Item1 and so on until the first missing index, so a gap ends the loading
        // there. The index is advanced inside each constructor argument.
        while (values.ContainsKey("Item" + index))
        {
            PricedItem part;
            // The line class follows this section's PartType: Fan2 lines become FanSelectionLine,
            // Silencer lines become QuoteItem and Other lines become QuoteLine.
            if (this.PartType == PartKind.Fan2)
            {
                part = new FanSelectionLine((Hashtable)values["Item" + index++]);
            }
            else if (this.PartType == PartKind.Silencer)
            {
                part = new QuoteItem((Hashtable)values["Item" + index++]);
            }
            else if (this.PartType == PartKind.Other)
            {
                part = new QuoteLine((Hashtable)values["Item" + index++]);
            }
            else
            {
                // Reached only when PartType is outside the three enum members.
                throw new Exception("Invalid PartType while loading");
            }
            this.Parts.Add(part);
            // Links each loaded line back to this section, as AddPart does.
            part.ParentPart = this;
        }
        index = 0;
        this.Notes = new ArrayList();
        // Notes follow the same contiguous-index rule, from Note0 upward.
        while (values.ContainsKey("Note" + index))
        {
            Hashtable noteValues = values["Note" + index++] as Hashtable;
            QuoteNote note = new QuoteNote(noteValues);
            this.Notes.Add(note);
        }
    }

    /// <summary>
    /// Writes the summary row to quote_part and then rewrites all lines and notes. Old detail rows
    /// are first moved aside by negating their quote ID, the current lists are written, and the
    /// moved rows are deleted last. For quote 42, the old rows sit under ID -42 until the new rows
    /// exist. insertAsNew asks for a write without a filter, and it is forced on when no row is
    /// known to exist.
    /// </summary>
    public void SaveToDatabase(OdbcConnection odbcConnection, bool insertAsNew)
    {
        Hashtable fieldValues = null;
        string tableName;
        OdbcCommand command;
        int index;
        string filter = null;
        command = null;
        tableName = null;
        // With no connection nothing is written, and isStored stays unchanged.
        if (odbcConnection == null)
        {
            return;
        }
        if (!this.isStored)
        {
            insertAsNew = true;
        }
        // An empty section with no stored row is not saved, so no quote_part row is created for
        // it. A row that is already stored is still updated even when the section is empty.
        if (insertAsNew && this.IsEmpty())
        {
            return;
        }

        int partType = (int)this.PartType;

        fieldValues = new Hashtable();
        filter = "";
        // An insert carries the key columns ID and PartType. An update instead passes them as the
        // filter "ID=quote AND PartType=n", and an insert leaves the filter empty.
        if (insertAsNew)
        {
            fieldValues.Add("ID", this.ParentQuote.QuoteID);
            fieldValues.Add("PartType", partType);
        }
        else
        {
            filter = string.Concat(new object[] { "ID=", this.ParentQuote.QuoteID, " AND PartType=", partType, "" });
        }
        fieldValues.Add("QuoteStatus", this.Status);
        fieldValues.Add("Consultant", this.Consultant);
        fieldValues.Add("ConsultantID", this.ConsultantID);
        // The quote_part columns are named Plan0 to Plan4 by index, unlike the lettered keys used
        // in the hashtables and the settings table.
        fieldValues.Add("Plan0", this.PlanCosts[0]);
        fieldValues.Add("Plan1", this.PlanCosts[1]);
        fieldValues.Add("Plan2", this.PlanCosts[2]);
        fieldValues.Add("Plan3", this.PlanCosts[3]);
        fieldValues.Add("Plan4", this.PlanCosts[4]);
        // The stored totals are the sums over non-alternative lines: GetPartCost with the markup
        // flag set to true, and GetAncillaryCost.
        fieldValues.Add("PartCost", this.GetPartCost(true));
        fieldValues.Add("AncillaryCost", this.GetAncillaryCost());
        command = new OdbcCommand(DataUtilities.BuildSqlStatement(fieldValues, "quote_part", filter), odbcConnection);
        command.ExecuteNonQuery();
        // Set only after the summary write returns, so a failing command leaves the next save
        // inserting again.
        this.isStored = true;
        tableName = tableNames[partType];
        // Clears any rows still parked under the negated ID by an earlier save that did not
        // finish, so they are not mixed with the rows moved now.
        this.DeleteArchivedRows(odbcConnection, tableName);
        // Moves the current line rows aside: ID 42 becomes -42.
        command = new OdbcCommand(string.Concat(new object[] { "UPDATE ", tableName, " SET ID=", this.ParentQuote.QuoteID * -1, " WHERE ID=", this.ParentQuote.QuoteID, ";" }), odbcConnection);
        command.ExecuteNonQuery();
        // Other sections have no _ancil table, which matches DeleteArchivedRows.
        if (this.PartType != PartKind.Other)
        {
            command = new OdbcCommand(string.Concat(new object[] { "UPDATE ", tableName, "_ancil", " SET ID=", this.ParentQuote.QuoteID * -1, " WHERE ID=", this.ParentQuote.QuoteID, ";" }), odbcConnection);
            command.ExecuteNonQuery();
        }
        // The notes tables are keyed on QuoteID rather than ID.
        command = new OdbcCommand(string.Concat(new object[] { "UPDATE ", tableName, "_notes", " SET QuoteID=", this.ParentQuote.QuoteID * -1, " WHERE QuoteID=", this.ParentQuote.QuoteID, ";" }), odbcConnection);
        command.ExecuteNonQuery();
        // Each line writes itself with its list index as its position, so the stored order follows
        // Parts.
        for (index = 0; index < this.Parts.Count; index++)
        {
            (this.Parts[index] as PricedItem).WriteToDatabase(odbcConnection, tableName, this.ParentQuote.QuoteID, index);
        }
        // Notes are numbered by their list index. A note that keeps its NoteID in update mode is
        // written through that ID, with the positive QuoteID in its values.
        for (index = 0; index < this.Notes.Count; index++)
        {
            (this.Notes[index] as QuoteNote).SaveToTable(odbcConnection, string.Concat(new object[] { tableName, "_notes" }), this.ParentQuote.QuoteID, insertAsNew, index);
        }
        // Deletes whatever is still under the negated ID after the rewrite.
        this.DeleteArchivedRows(odbcConnection, tableName);
    }

    /// <summary>
    /// Rebuilds this section for ParentQuote.QuoteID in this order: the quote_part row or defaults,
    /// the lines from the part type's table in LinePosition order, legacy fan lines from
    /// quote_oldline for an old quote, and then the notes in LineNumber order. Each list is
    /// replaced, not appended to.
    /// </summary>
    public void LoadFromDatabase(OdbcConnection odbcConnection)
    {
        if (odbcConnection == null)
        {
            return;
        }

        int partType = (int)this.PartType;
        OdbcCommand command = new OdbcCommand("SELECT * FROM quote_part WHERE ID=" + this.ParentQuote.QuoteID + " AND PartType=" + partType + ";", odbcConnection);
        OdbcDataReader reader = command.ExecuteReader();
        // Only the first matching row is read.
        if (reader.Read())
        {
            this.isStored = true;
            // Status is set through its property, so a value that differs from the current one
            // flags the parent quote unsaved. The consultant name goes straight to its field and
            // does not set the flag.
            this.Status = int.Parse(reader["QuoteStatus"].ToString());
            this.ConsultantName = reader["Consultant"].ToString();
            this.ConsultantID = NumberUtilities.ParseRoundedInt(reader["ConsultantID"].ToString());
            this.PlanCosts[0] = double.Parse(reader["Plan0"].ToString());
            this.PlanCosts[1] = double.Parse(reader["Plan1"].ToString());
            this.PlanCosts[2] = double.Parse(reader["Plan2"].ToString());
            this.PlanCosts[3] = double.Parse(reader["Plan3"].ToString());
            this.PlanCosts[4] = double.Parse(reader["Plan4"].ToString());
        }
        else
        {
            this.isStored = false;
            this.ConsultantName = "";
            this.StatusCode = 0;
            // With no stored row, the plan rates come from the global settings table for this part
            // type. isStored stays false, so the next save inserts.
            this.LoadPlanSettings(odbcConnection);
        }
        // Taken after both branches, so it holds either the stored status or 0.
        this.OriginalStatus = this.StatusCode;
        // The reader is closed before the next command runs on the same connection.
        reader.Close();

        string tableName = tableNames[partType];
        // Lines are read in LinePosition order, which is the list index SaveToDatabase wrote as
        // the position.
        command = new OdbcCommand("SELECT * FROM " + tableName + " WHERE ID=" + this.ParentQuote.QuoteID + " ORDER BY LinePosition;", odbcConnection);
        reader = command.ExecuteReader();
        this.Parts = new ArrayList();
        while (reader.Read())
        {
            Hashtable row = DataUtilities.RowToHashtable(reader);
            PricedItem part;
            if (this.PartType == PartKind.Fan2)
            {
                part = new FanSelectionLine(row);
            }
            else if (this.PartType == PartKind.Silencer)
            {
                part = new QuoteItem(row);
            }
            else if (this.PartType == PartKind.Other)
            {
                part = new QuoteLine(row);
            }
            else
            {
                throw new Exception("Invalid PartType while loading");
            }
            this.Parts.Add(part);
            if (this.PartType != PartKind.Other)
            {
                // Fan and silencer lines also get UpdateRecord with the row's own ID and
                // LinePosition; Other lines do not.
                part.UpdateRecord(odbcConnection, tableName, NumberUtilities.ToInt(reader["ID"]), NumberUtilities.ToInt(reader["LinePosition"]));
            }
            part.ParentPart = this;
        }
        reader.Close();

        // The legacy numeric columns are parsed with NumberStyles.Any and the invariant culture,
        // so "1,234.5" reads as 1234.5 whatever the machine's locale is.
        CultureInfo culture = CultureInfo.InvariantCulture;
        NumberStyles numberStyles = NumberStyles.Any;
        // For an old-version fan quote, the lines are rebuilt from quote_oldline, and the list
        // read just above is discarded.
        if ((this.PartType == PartKind.Fan2) && this.ParentQuote.IsOldVersion)
        {
            command = new OdbcCommand("SELECT * FROM quote_oldline WHERE ID=" + this.ParentQuote.QuoteID + " ORDER BY LinePosition;", odbcConnection);
            reader = command.ExecuteReader();
            this.Parts = new ArrayList();
            while (reader.Read())
            {
                // VersionStamp chooses the decoding. Stamps of 235 and above decode the Datum
                // string into a full selection, older rows keep only the product code fields, and
                // a stamp of exactly 235 also restores the ancillaries.
                int version = NumberUtilities.ParseRoundedInt(reader["VersionStamp"].ToString());
                FanData fanData = null;
                FanCriteria criteria;
                ProductModel model;
                FanSelection selection;
                double parsed;
                if (version >= 235)
                {
                    fanData = new FanData(reader["Datum"].ToString(), version);
                    criteria = new FanCriteria(fanData);
                    criteria.MotorSpecByName = reader["MotorType"].ToString();
                    // fanData.at() equal to 0 chooses CentrifugalFan; any other result chooses
                    // ProductModel. Both are built from fanData.aq.
                    if (fanData.at() == 0)
                    {
                        model = new CentrifugalFan(fanData.aq, version);
                    }
                    else
                    {
                        model = new ProductModel(fanData.aq, version);
                    }
                    // Computed from the criteria's airflow and pressure before the selection
                    // exists. It is passed to selection.d only after the weight has been applied.
                    ValueType operatingPoint = model.f(criteria.Airflow, criteria.Pressure, 95, int.MaxValue);
                    selection = new FanSelection(model, criteria);
                    // The weight is applied only when the column is non-empty and parses.
                    // Otherwise the model keeps its own weight.
                    if (!string.IsNullOrEmpty(reader["Weight"].ToString()) && double.TryParse(reader["Weight"].ToString(), numberStyles, culture, out parsed))
                    {
                        model.Weight = double.Parse(reader["Weight"].ToString(), numberStyles, culture);
                    }
                    selection.d(operatingPoint);
                    // Copies four entries from fanData.aj into mbSupTemp and then into mnSupSpeed,
                    // so both arrays end with the same values.
                    for (int speedIndex = 0; speedIndex < 4; speedIndex++)
                    {
                        selection.mbSupTemp[speedIndex] = fanData.aj[speedIndex];
                        selection.mnSupSpeed[speedIndex] = selection.mbSupTemp[speedIndex];
                    }
                }
                else
                {
                    // Before stamp 235 the row has no Datum. The model is built from Code,
                    // TypeDescr and UnitType, and the criteria from the product code alone.
                    model = new ProductModel(reader["Code"].ToString(), reader["TypeDescr"].ToString(), reader["UnitType"].ToString());
                    criteria = new FanCriteria(model.ProductCodeOnly);
                    selection = new FanSelection(model, criteria);
                }
                string location = reader["Location"].ToString();
                // Location and Designation are both cut to their first 22 characters before the
                // line is built.
                if (location.Length > 22)
                {
                    location = location.Substring(0, 22);
                }
                string designation = reader["Designation"].ToString();
                if (designation.Length > 22)
                {
                    designation = designation.Substring(0, 22);
                }
                FanSelectionLine line = new FanSelectionLine(selection, location, designation);
                // Only the exact string "1" marks an alternative.
                line.IsAlternative = reader["IsAlternate"].ToString() == "1";
                // When PriceUnit does not parse, PriceEach keeps whatever the line already has.
                // FCF and SalesTax below follow the same rule.
                if (double.TryParse(reader["PriceUnit"].ToString(), numberStyles, culture, out parsed))
                {
                    line.PriceEach = double.Parse(reader["PriceUnit"].ToString(), numberStyles, culture);
                }
                // Quantity and Plan both go through ParseRoundedInt, and the ancillary plan is set
                // equal to the plan.
                line.Quantity = NumberUtilities.ParseRoundedInt(reader["Number"].ToString());
                if (double.TryParse(reader["FCF"].ToString(), numberStyles, culture, out parsed))
                {
                    line.FreightPerc = double.Parse(reader["FCF"].ToString(), numberStyles, culture);
                }
                line.Plan = NumberUtilities.ParseRoundedInt(reader["Plan"].ToString());
                line.AncilPlan = line.Plan;
                if (double.TryParse(reader["SalesTax"].ToString(), numberStyles, culture, out parsed))
                {
                    line.TaxPerc = double.Parse(reader["SalesTax"].ToString(), numberStyles, culture);
                }
                line.ItemNotes = reader["Comments"].ToString();
                // The three arrays run in parallel by index. Field i supplies the Qty and price
                // columns, code i supplies the ancillary code, and otherNames i supplies an
                // optional description. Only indexes 8, 9 and 2 get names, from Other1Name,
                // Other2Name and Other3Name, so Damper (index 2, code OT3) takes Other3Name.
                string[] ancilFields = new string[] { "MatchAngle", "MountFeet", "Damper", "InletCone", "AccessDoor", "RisMount", "SpeedControl", "WireGuard", "Other1", "Other2" };
                string[] ancilCodes = new string[] { "MF", "FT", "OT3", "IC", "AD", "AV", "SC", "WG", "OT1", "OT2" };
                string[] otherNames = new string[10];
                otherNames[8] = reader["Other1Name"].ToString();
                otherNames[9] = reader["Other2Name"].ToString();
                otherNames[2] = reader["Other3Name"].ToString();
                // Bit i of CheckedFlags (value 1 << i) marks ancillary i as chosen. CheckedFlags 5
                // selects index 0 (MatchAngle, MF) and index 2 (Damper, OT3).
                int checkedFlags = NumberUtilities.ParseRoundedInt(reader["CheckedFlags"].ToString());
                int flagBit = 1;
                // Ancillaries are restored only when VersionStamp is exactly 235. Later stamps
                // build the fan but add no ancillaries here.
                if (version == 235)
                {
                    for (int ancilIndex = 0; ancilIndex < 10; ancilIndex++)
                    {
                        int quantity = NumberUtilities.ParseRoundedInt(reader[ancilFields[ancilIndex] + "Qty"].ToString());
                        // The unboxing cast needs the column to arrive as a double; any other type
                        // throws InvalidCastException.
                        double amount = (double)reader[ancilFields[ancilIndex]];
                        // The designation comes from fanData.ah at the same index, so ah must have
                        // at least ten entries.
                        string ancilDesignation = fanData.ah[ancilIndex];
                        bool selected = ((checkedFlags & flagBit) == flagBit);
                        // The bit doubles at every index, whether or not the item is selected, so
                        // bit position stays tied to index.
                        flagBit *= 2;
                        if (selected)
                        {
                            AncillarySelection ancillary = new AncillarySelection(ancilDesignation, ancilCodes[ancilIndex]);
                            ancillary.Price = amount;
                            ancillary.Selected = selected;
                            ancillary.Quantity = quantity;
                            // A non-empty Other name replaces the description on the ancillary's
                            // ParentRange.
                            if (!string.IsNullOrEmpty(otherNames[ancilIndex]))
                            {
                                ancillary.ParentRange.Description = otherNames[ancilIndex];
                            }
                            selection.Ancillaries.Add(ancillary);
                        }
                    }
                }
                this.Parts.Add(line);
                line.ParentPart = this;
            }
            reader.Close();
        }

        // Notes are read in LineNumber order, which is the list index that SaveToDatabase wrote.
        command = new OdbcCommand("SELECT * FROM " + tableName + "_notes WHERE QuoteID=" + this.ParentQuote.QuoteID + " ORDER BY LineNumber;", odbcConnection);
        reader = command.ExecuteReader();
        this.Notes = new ArrayList();
        while (reader.Read())
        {
            Hashtable noteValues = DataUtilities.RowToHashtable(reader);
            QuoteNote note = new QuoteNote(noteValues);
            this.Notes.Add(note);
        }
        reader.Close();
    }

    /// <summary>
    /// Fills PlanCosts from settings rows whose SettingName equals "Plan" plus one of this
    /// section's five letters, such as PlanF to PlanJ for Silencer. All other settings are ignored,
    /// and letters with no matching row keep their current rate.
    /// </summary>
    public void LoadPlanSettings(OdbcConnection odbcConnection)
    {
        OdbcDataReader reader = null;
        int index;
        OdbcCommand command = null;
        reader = null;
        if (odbcConnection == null)
        {
            return;
        }
        command = new OdbcCommand("SELECT * FROM settings;", odbcConnection);
        reader = command.ExecuteReader();
        while (reader.Read())
        {
            // SettingName is cast to string, so a NULL name throws InvalidCastException.
            if (((string)reader["SettingName"]).StartsWith("Plan"))
            {
                for (index = 0; index < this.PlanCosts.Length; index++)
                {
                    if (((string)reader["SettingName"]) == ("Plan" + ((char)(index + 'A' + ((int)this.PartType * this.PlanCosts.Length)))))
                    {
                        // Parsed with the current culture. A value that does not parse sets that
                        // rate to 0, because TryParse writes 0 on failure.
                        double.TryParse(reader["SettingValue"].ToString(), out this.PlanCosts[index]);
                    }
                }
            }
        }
        reader.Close();
    }

    /// <summary>
    /// Sums GetExtendedPrice over lines that are not alternatives and passes the flag on to each
    /// line.
    /// </summary>
    public double GetPartCost(bool addMarkupToPair)
    {
        double total = 0.0;
        PricedItem part = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            part = this.Parts[index] as PricedItem;
            if (!part.IsAlternative)
            {
                total += part.GetExtendedPrice(addMarkupToPair);
            }
        }
        return total;
    }

    /// <summary>
    /// Sums the GetLineTax value of each line that is not an alternative.
    /// </summary>
    public double GetListPrice()
    {
        double total = 0.0;
        PricedItem part = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            part = this.Parts[index] as PricedItem;
            if (!part.IsAlternative)
            {
                total += part.GetLineTax();
            }
        }
        return total;
    }

    /// <summary>
    /// Walks the lines in order. When the next line is an alternative, its price is counted instead
    /// of the current line's and the alternative is skipped; otherwise the current line counts. For
    /// A, B (alt), C the total is B + C. The current line's own IsAlternative is not checked, so
    /// for A, B (alt), C (alt) both B and C are added.
    /// </summary>
    public double GetCostWithAlternates(bool addMarkupToPair)
    {
        double price = 0.0;
        PricedItem part = null;
        PricedItem nextPart = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            part = this.Parts[index] as PricedItem;
            if (index != (this.Parts.Count - 1))
            {
                nextPart = this.Parts[index + 1] as PricedItem;
            }
            else
            {
                nextPart = null;
            }
            if ((index != (this.Parts.Count - 1)) && (nextPart != null) && !nextPart.IsAlternative)
            {
                price += part.GetExtendedPrice(addMarkupToPair);
            }
            else if ((index != (this.Parts.Count - 1)) && (nextPart != null) && nextPart.IsAlternative)
            {
                price += nextPart.GetExtendedPrice(addMarkupToPair);
                // Together with the loop step, this moves past the alternative just counted.
                index++;
            }
            else if ((index == (this.Parts.Count - 1)) && (nextPart == null))
            {
                price += part.GetExtendedPrice(addMarkupToPair);
            }
        }
        return price;
    }

    /// <summary>
    /// Uses the same pairing as GetCostWithAlternates but sums GetLineTax.
    /// </summary>
    public double GetListPriceWithAlternates()
    {
        double total = 0.0;
        PricedItem part = null;
        PricedItem nextPart = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            part = this.Parts[index] as PricedItem;
            if (index != (this.Parts.Count - 1))
            {
                nextPart = this.Parts[index + 1] as PricedItem;
            }
            else
            {
                nextPart = null;
            }
            if ((index != (this.Parts.Count - 1)) && (nextPart != null) && !nextPart.IsAlternative)
            {
                total += part.GetLineTax();
            }
            else if ((index != (this.Parts.Count - 1)) && (nextPart != null) && nextPart.IsAlternative)
            {
                total += nextPart.GetLineTax();
                index++;
            }
            else if ((index == (this.Parts.Count - 1)) && (nextPart == null))
            {
                total += part.GetLineTax();
            }
        }
        return total;
    }

    /// <summary>
    /// Sums GetBaseLineCost over lines that are not alternatives; SaveToDatabase stores the result
    /// as AncillaryCost.
    /// </summary>
    public double GetAncillaryCost()
    {
        double total = 0.0;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            if (!(this.Parts[index] as PricedItem).IsAlternative)
            {
                total += (this.Parts[index] as PricedItem).GetBaseLineCost();
            }
        }
        return total;
    }

    /// <summary>
    /// Uses the same pairing as GetCostWithAlternates but sums GetBaseLineCost.
    /// </summary>
    public double GetAncillaryCostWithAlternates()
    {
        double ancillariesSum = 0.0;
        PricedItem part = null;
        PricedItem nextPart = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            part = this.Parts[index] as PricedItem;
            if (index != (this.Parts.Count - 1))
            {
                nextPart = this.Parts[index + 1] as PricedItem;
            }
            else
            {
                nextPart = null;
            }
            if ((index != (this.Parts.Count - 1)) && (nextPart != null) && !nextPart.IsAlternative)
            {
                ancillariesSum += part.GetBaseLineCost();
            }
            else if ((index != (this.Parts.Count - 1)) && (nextPart != null) && nextPart.IsAlternative)
            {
                ancillariesSum += nextPart.GetBaseLineCost();
                index++;
            }
            else if ((index == (this.Parts.Count - 1)) && (nextPart == null))
            {
                ancillariesSum += part.GetBaseLineCost();
            }
        }
        return ancillariesSum;
    }

    /// <summary>
    /// Adds ancillary count times quantity for each non-alternative line whose exact class is
    /// FanSelectionLine or QuoteItem. Subclasses and QuoteLine entries add nothing. A fan line with
    /// 3 ancillaries and quantity 2 adds 6.
    /// </summary>
    public int CountAncillaryItems()
    {
        int sum = 0;
        FanSelectionLine fanPart = null;
        QuoteItem miscPart = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            if (this.Parts[index].GetType() == typeof(FanSelectionLine))
            {
                fanPart = this.Parts[index] as FanSelectionLine;
                if (!fanPart.IsAlternative)
                {
                    sum += fanPart.Selection.Ancillaries.Count * fanPart.Quantity;
                }
            }
            else if (this.Parts[index].GetType() == typeof(QuoteItem))
            {
                miscPart = this.Parts[index] as QuoteItem;
                if (!miscPart.IsAlternative)
                {
                    sum += miscPart.Selection.Ancillaries.Count * miscPart.Quantity;
                }
            }
        }
        return sum;
    }

    /// <summary>
    /// Counts notes with Page 0 or 1, which ToString labels First Page and Every Page. Returns true
    /// as soon as 18 are counted, or 6 in an Other section.
    /// </summary>
    public bool HasFullFirstPage()
    {
        int count = 0;
        QuoteNote note = null;
        for (int index = 0; index < this.Notes.Count; index++)
        {
            note = this.Notes[index] as QuoteNote;
            if ((note.Page == 0) || (note.Page == 1))
            {
                count++;
            }
            if ((count >= 18) || ((this.PartType == PartKind.Other) && (count >= 6)))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts Page 1 or 2 notes (Every Page and Last Page) up to a limit of 10, or 6 for an Other
    /// section.
    /// </summary>
    public bool HasFullLastPage()
    {
        int count = 0;
        QuoteNote note = null;
        for (int index = 0; index < this.Notes.Count; index++)
        {
            note = this.Notes[index] as QuoteNote;
            if ((note.Page == 1) || (note.Page == 2))
            {
                count++;
            }
            if ((count >= 10) || ((this.PartType == PartKind.Other) && (count >= 6)))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sums the quantities of lines that are not alternatives.
    /// </summary>
    public int GetTotalQuantity()
    {
        int sum = 0;
        PricedItem part = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            part = this.Parts[index] as PricedItem;
            if (!part.IsAlternative)
            {
                sum += part.Quantity;
            }
        }
        return sum;
    }

    /// <summary>
    /// Every entry in Parts must be a FanSelectionLine: the as-cast gives null for any other class,
    /// and the member access then throws. Sums the quantities of non-alternative lines whose range
    /// passes IsCentrifugalPitch.
    /// </summary>
    public int CountCustomRangeQuantity()
    {
        int sum = 0;
        FanSelectionLine fanPart = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            fanPart = this.Parts[index] as FanSelectionLine;
            if (fanPart.Selection.Model.Range.IsCentrifugalPitch() && !fanPart.IsAlternative)
            {
                sum += fanPart.Quantity;
            }
        }
        return sum;
    }

    /// <summary>
    /// Without pairing, adds the non-alternative lines whose range passes IsCentrifugalPitch, with
    /// the same requirement that every entry is a fan line. With pairing, the rules in the comment
    /// below apply.
    /// </summary>
    public double GetRangeCost(bool addMarkupToPair, bool pairAlternatives)
    {
        double total = 0.0;
        FanSelectionLine fanPart = null;
        FanSelectionLine nextPart = null;
        if (!pairAlternatives)
        {
            for (int index = 0; index < this.Parts.Count; index++)
            {
                fanPart = this.Parts[index] as FanSelectionLine;
                if (fanPart.Selection.Model.Range.IsCentrifugalPitch() && !fanPart.IsAlternative)
                {
                    total += fanPart.GetExtendedPrice(addMarkupToPair);
                }
            }
        }
        else
        {
            // In pairing mode, parts that are not fan lines are skipped. A line must pass
            // Range.IsCentrifugalPitch() to start a pair, while the alternative that replaces it is added without
            // that check.
            for (int index = 0; index < this.Parts.Count; index++)
            {
                if (this.Parts[index].GetType() == typeof(FanSelectionLine))
                {
                    fanPart = this.Parts[index] as FanSelectionLine;
                    if (fanPart.Selection.Model.Range.IsCentrifugalPitch() && !fanPart.IsAlternative)
                    {
                        if (index != (this.Parts.Count - 1))
                        {
                            nextPart = this.Parts[index + 1] as FanSelectionLine;
                        }
                        else
                        {
                            nextPart = null;
                        }
                        if ((index != (this.Parts.Count - 1)) && (nextPart != null) && !nextPart.IsAlternative)
                        {
                            total += fanPart.GetExtendedPrice(addMarkupToPair);
                        }
                        else if ((index != (this.Parts.Count - 1)) && (nextPart != null) && nextPart.IsAlternative)
                        {
                            // The alternative's price is counted in place of the current line's.
                            total += nextPart.GetExtendedPrice(addMarkupToPair);
                            index++;
                        }
                        else if ((index == (this.Parts.Count - 1)) && (nextPart == null))
                        {
                            total += fanPart.GetExtendedPrice(addMarkupToPair);
                        }
                    }
                }
            }
        }
        return total;
    }

    /// <summary>
    /// Works like CountCustomRangeQuantity but uses IsSelectByThrust as the range test.
    /// </summary>
    public int CountOtherRangeQuantity()
    {
        int sum = 0;
        FanSelectionLine fanPart = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            fanPart = this.Parts[index] as FanSelectionLine;
            if (fanPart.Selection.Model.Range.IsSelectByThrust() && !fanPart.IsAlternative)
            {
                sum += fanPart.Quantity;
            }
        }
        return sum;
    }

    /// <summary>
    /// Has the same structure as GetRangeCost but selects lines whose range passes
    /// IsSelectByThrust.
    /// </summary>
    public double GetOtherRangeCost(bool addMarkupToPair, bool pairAlternatives)
    {
        double total = 0.0;
        FanSelectionLine fanPart = null;
        FanSelectionLine nextPart = null;
        if (!pairAlternatives)
        {
            for (int index = 0; index < this.Parts.Count; index++)
            {
                fanPart = this.Parts[index] as FanSelectionLine;
                if (fanPart.Selection.Model.Range.IsSelectByThrust() && !fanPart.IsAlternative)
                {
                    total += fanPart.GetExtendedPrice(addMarkupToPair);
                }
            }
        }
        else
        {
            // Same rules as GetRangeCost, with Range.IsSelectByThrust().
            for (int index = 0; index < this.Parts.Count; index++)
            {
                if (this.Parts[index].GetType() == typeof(FanSelectionLine))
                {
                    fanPart = this.Parts[index] as FanSelectionLine;
                    if (fanPart.Selection.Model.Range.IsSelectByThrust() && !fanPart.IsAlternative)
                    {
                        if (index != (this.Parts.Count - 1))
                        {
                            nextPart = this.Parts[index + 1] as FanSelectionLine;
                        }
                        else
                        {
                            nextPart = null;
                        }
                        if ((index != (this.Parts.Count - 1)) && (nextPart != null) && !nextPart.IsAlternative)
                        {
                            total += fanPart.GetExtendedPrice(addMarkupToPair);
                        }
                        else if ((index != (this.Parts.Count - 1)) && (nextPart != null) && nextPart.IsAlternative)
                        {
                            total += nextPart.GetExtendedPrice(addMarkupToPair);
                            index++;
                        }
                        else if ((index == (this.Parts.Count - 1)) && (nextPart == null))
                        {
                            total += fanPart.GetExtendedPrice(addMarkupToPair);
                        }
                    }
                }
            }
        }
        return total;
    }

    /// <summary>
    /// True only when the consultant name is empty, the status is 0 and both lists are empty. The
    /// plan rates and the consultant ID are not considered.
    /// </summary>
    public bool IsEmpty()
    {
        return (this.ConsultantName.Length == 0) && (this.StatusCode == 0) && (this.Parts.Count == 0) && (this.Notes.Count == 0);
    }

    /// <summary>
    /// The setter marks the parent quote unsaved only when the name actually changes; assigning the
    /// same value does nothing.
    /// </summary>
    public string Consultant
    {
        get
        {
            string result = this.ConsultantName;
            return result;
        }
        set
        {
            if (value != this.ConsultantName)
            {
                this.ConsultantName = value;
                this.ParentQuote.IsUnsaved = true;
            }
        }
    }

    /// <summary>
    /// Unlike Consultant and Status, setting this does not mark the parent quote unsaved.
    /// </summary>
    public int ConsultantID
    {
        get
        {
            int result = this.consultantId;
            return result;
        }
        set
        {
            this.consultantId = value;
        }
    }

    /// <summary>
    /// Like Consultant, this flags the parent quote unsaved only on a real change.
    /// </summary>
    public int Status
    {
        get
        {
            int result = this.StatusCode;
            return result;
        }
        set
        {
            if (value != this.StatusCode)
            {
                this.StatusCode = value;
                this.ParentQuote.IsUnsaved = true;
            }
        }
    }

    /// <summary>
    /// Returns true at the first line whose IsAvailable() is true, and false for an empty list.
    /// </summary>
    public bool HasBlockingPart()
    {
        PricedItem part = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            part = this.Parts[index] as PricedItem;
            if (part.IsAvailable())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Appends the line, links it to this section and flags the parent quote unsaved.
    /// </summary>
    public void AddPart(PricedItem part)
    {
        this.Parts.Add(part);
        part.ParentPart = this;
        this.ParentQuote.IsUnsaved = true;
    }

    /// <summary>
    /// Puts part into remove's slot, which keeps its place for the alternative pairing. When remove
    /// is not in the list, part is appended instead. The unsaved flag is set in both cases.
    /// </summary>
    public void ReplacePart(PricedItem remove, PricedItem part)
    {
        int index = this.Parts.IndexOf(remove);
        part.ParentPart = this;
        if (index == -1)
        {
            this.Parts.Add(part);
        }
        else
        {
            this.Parts[index] = part;
        }
        this.ParentQuote.IsUnsaved = true;
    }

    /// <summary>
    /// ArrayList.Remove ignores an item that is not in the list, but the quote is still flagged
    /// unsaved.
    /// </summary>
    public void RemovePart(object remove)
    {
        this.Parts.Remove(remove);
        this.ParentQuote.IsUnsaved = true;
    }

    /// <summary>
    /// Calls IsCompatibleWith on every line even after one fails, because the call comes before
    /// "&amp;&amp; returnBool". The result is true only if all lines pass, and it is true when
    /// there are no lines.
    /// </summary>
    public bool AllPartsMatch(AncillaryCatalog catalog)
    {
        bool returnBool = true;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            returnBool = (this.Parts[index] as PricedItem).IsCompatibleWith(catalog) && returnBool;
        }
        return returnBool;
    }

    /// <summary>
    /// True if any line is marked as an alternative.
    /// </summary>
    public bool HasAlternatives()
    {
        PricedItem part = null;
        for (int index = 0; index < this.Parts.Count; index++)
        {
            part = this.Parts[index] as PricedItem;
            if (part.IsAlternative)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Gathers custom ancillary categories whose code contains "_" and that have a description,
    /// keeping the first one seen per code. Those not yet in TheFanManager.Categories are added to it.
    /// Silencer sections use mf.a and Fan2 uses mf.b; Other sections add nothing, and nothing is
    /// added when agg is null.
    /// </summary>
    public void BuildCustomCategories()
    {
        // Keyed by category code, so the first qualifying category seen for a code is the one
        // kept.
        Hashtable hashtable = new Hashtable();
        // Fan2 lines produce Fan-group categories and Silencer lines produce Component-group
        // categories. Every part must be of the class that matches the section.
        if (this.PartType == PartKind.Fan2)
        {
            for (int partIndex = 0; partIndex < this.Parts.Count; partIndex++)
            {
                FanSelectionLine fanObj = this.Parts[partIndex] as FanSelectionLine;
                for (int ancilIndex = 0; ancilIndex < fanObj.Selection.Ancillaries.Count; ancilIndex++)
                {
                    AncillarySelection ancil = fanObj.Selection.Ancillaries[ancilIndex] as AncillarySelection;
                    if (ancil.ParentRange.IsCustom && ancil.ParentRange.AncilCategory.Contains("_"))
                    {
                        AncillaryCategory tempRange = new AncillaryCategory(AncillaryCategory.CategoryGroup.Fan, ancil.ParentRange.AncilCategory);
                        tempRange.Description = ancil.ParentRange.CategoryDescription;
                        // A category with an empty description is not recorded, but a later one
                        // with the same code and a description can still be recorded.
                        if (!hashtable.Contains(ancil.ParentRange.AncilCategory) && !string.IsNullOrEmpty(tempRange.Description))
                        {
                            hashtable.Add(ancil.ParentRange.AncilCategory, tempRange);
                        }
                    }
                }
            }
        }
        else if (this.PartType == PartKind.Silencer)
        {
            for (int partIndex = 0; partIndex < this.Parts.Count; partIndex++)
            {
                QuoteItem miscenqObj = this.Parts[partIndex] as QuoteItem;
                for (int ancilIndex = 0; ancilIndex < miscenqObj.Selection.Ancillaries.Count; ancilIndex++)
                {
                    AncillarySelection other = miscenqObj.Selection.Ancillaries[ancilIndex] as AncillarySelection;
                    if (other.ParentRange.IsCustom && other.ParentRange.AncilCategory.Contains("_"))
                    {
                        AncillaryCategory otherRange = new AncillaryCategory(AncillaryCategory.CategoryGroup.Component, other.ParentRange.AncilCategory);
                        otherRange.Description = other.ParentRange.CategoryDescription;
                        if (!hashtable.Contains(other.ParentRange.AncilCategory) && !string.IsNullOrEmpty(otherRange.Description))
                        {
                            hashtable.Add(other.ParentRange.AncilCategory, otherRange);
                        }
                    }
                }
            }
        }
        // Only codes not already in the manager's list are appended. When that list is null,
        // nothing is added.
        if (hashtable.Count > 0)
        {
            ArrayList existing = new ArrayList();
            ArrayList categoryList = this.ParentQuote.TheFanManager.Categories;
            if (categoryList != null)
            {
                for (int index = 0; index < categoryList.Count; index++)
                {
                    AncillaryCategory known = categoryList[index] as AncillaryCategory;
                    if (hashtable.Contains(known.CategoryCode))
                    {
                        existing.Add(known);
                    }
                }
                // Codes that are already known are dropped from the table after the scan.
                foreach (AncillaryCategory known in existing)
                {
                    hashtable.Remove(known.CategoryCode);
                }
                // Additions follow Hashtable enumeration order, not the order in which the
                // categories were found.
                IDictionaryEnumerator enumerator = hashtable.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Value != null)
                    {
                        AncillaryCategory added = enumerator.Value as AncillaryCategory;
                        if (added != null)
                        {
                            categoryList.Add(added);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes every category whose code contains "_" from the manager's list. Matches are
    /// collected first, because removing from an ArrayList while enumerating it throws. Unlike in
    /// BuildCustomCategories, the list must not be null here.
    /// </summary>
    public void RemoveCustomCategories()
    {
        ArrayList arrayList = new ArrayList();
        foreach (AncillaryCategory category in this.ParentQuote.TheFanManager.Categories)
        {
            if (category != null && category.CategoryCode.Contains("_"))
            {
                arrayList.Add(category);
            }
        }
        foreach (AncillaryCategory category in arrayList)
        {
            this.ParentQuote.TheFanManager.Categories.Remove(category);
        }
    }

    /// <summary>
    /// Walks the lines, skipping any alternative that directly follows a line as its pair, and
    /// returns true if a line reached this way is itself an alternative. For A, B (alt), C (alt),
    /// index 0 consumes B, C is then reached on its own and is an alternative, so the result is
    /// true. For A, B (alt), C the result is false. Only the exact classes FanSelectionLine,
    /// QuoteItem and QuoteLine are examined.
    /// </summary>
    public bool HasAlternativeSequence()
    {
        bool flag = false;
        for (int i = 0; i < this.Parts.Count; i++)
        {
            if (this.Parts[i].GetType() == typeof(FanSelectionLine))
            {
                FanSelectionLine current = this.Parts[i] as FanSelectionLine;
                FanSelectionLine next;
                if (i != (this.Parts.Count - 1))
                {
                    next = this.Parts[i + 1] as FanSelectionLine;
                }
                else
                {
                    next = null;
                }
                // The follower is skipped before the check below, which still tests current.
                if ((next != null) && next.IsAlternative)
                {
                    i++;
                }
                // Both branches set the flag whenever current is an alternative, whatever next is.
                if ((next != null) && current.IsAlternative && next.IsAlternative)
                {
                    flag = true;
                }
                else if (current.IsAlternative)
                {
                    flag = true;
                }
            }
            else if (this.Parts[i].GetType() == typeof(QuoteItem))
            {
                QuoteItem current = this.Parts[i] as QuoteItem;
                QuoteItem next;
                if (i != (this.Parts.Count - 1))
                {
                    next = this.Parts[i + 1] as QuoteItem;
                }
                else
                {
                    next = null;
                }
                if ((next != null) && next.IsAlternative)
                {
                    i++;
                }
                if ((next != null) && current.IsAlternative && next.IsAlternative)
                {
                    flag = true;
                }
                else if (current.IsAlternative)
                {
                    flag = true;
                }
            }
            else if (this.Parts[i].GetType() == typeof(QuoteLine))
            {
                QuoteLine current = this.Parts[i] as QuoteLine;
                QuoteLine next;
                if (i != (this.Parts.Count - 1))
                {
                    next = this.Parts[i + 1] as QuoteLine;
                }
                else
                {
                    next = null;
                }
                if ((next != null) && next.IsAlternative)
                {
                    i++;
                }
                if ((next != null) && current.IsAlternative && next.IsAlternative)
                {
                    flag = true;
                }
                else if (current.IsAlternative)
                {
                    flag = true;
                }
            }
        }
        return flag;
    }

    /// <summary>
    /// Deletes the rows parked under the negated quote ID in the line table, in its _ancil table
    /// (except for Other) and in its _notes table, which is keyed on QuoteID.
    /// </summary>
    private void DeleteArchivedRows(OdbcConnection odbcConnection, string tableName)
    {
        OdbcCommand command;
        command = null;
        command = new OdbcCommand(string.Concat(new object[] { "DELETE FROM ", tableName, " WHERE ID=", this.ParentQuote.QuoteID * -1, ";" }), odbcConnection);
        command.ExecuteNonQuery();
        if (this.PartType != PartKind.Other)
        {
            command = new OdbcCommand(string.Concat(new object[] { "DELETE FROM ", tableName, "_ancil", " WHERE ID=", this.ParentQuote.QuoteID * -1, ";" }), odbcConnection);
            command.ExecuteNonQuery();
        }
        command = new OdbcCommand(string.Concat(new object[] { "DELETE FROM ", tableName, "_notes", " WHERE QuoteID=", this.ParentQuote.QuoteID * -1, ";" }), odbcConnection);
        command.ExecuteNonQuery();
    }

    static QuotePart()
    {
        // The names are ordered by PartKind value: Fan2 0, Silencer 1, Other 2.
        tableNames = new string[] { "quote_fan", "quote_silencer", "quote_other" };
    }

    /// <summary>
    /// Restricts the discount-plan stream to the three type names listed in allowedTypes.
    /// </summary>
    private sealed class PlanTableBinder : SerializationBinder
    {
        private static readonly Type[] allowedTypes = new Type[] { typeof(Hashtable), typeof(IComparer), typeof(IHashCodeProvider) };

        /// <summary>
        /// Matches on the full type name alone and ignores the assembly name. Any other name throws
        /// SerializationException, which ends LoadFromHashtable.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName)
        {
            foreach (Type allowed in allowedTypes)
            {
                if (allowed.FullName == typeName)
                {
                    return allowed;
                }
            }
            throw new SerializationException("Unexpected type in discount plans: " + typeName);
        }
    }

    /// <summary>
    /// A note shown at the top or bottom of the first page, every page or the last page. Page and
    /// Position drive ToString and the page-fullness checks.
    /// </summary>
    public class QuoteNote
    {
        /// <summary>
        /// 0 means the note has no stored row yet. SaveToTable then writes it without a filter and
        /// fills this in from the last insert ID.
        /// </summary>
        public int noteId;
        public int Page;
        public int Position;
        public string Text;

        public QuoteNote(Hashtable values)
        {
            // NoteID appears in database rows but not in hashtables built by ToHashtable, so notes
            // loaded from those hashtables start with ID 0.
            if (values.Contains("NoteID"))
            {
                this.noteId = NumberUtilities.ToInt(values["NoteID"]);
            }
            this.Page = NumberUtilities.ToInt(values["Page"]);
            this.Position = NumberUtilities.ToInt(values["Position"]);
            // A NULL database text becomes "-". A missing key gives null, and Text then ends up
            // null.
            if (Convert.IsDBNull(values["NoteText"]))
            {
                this.Text = "-";
            }
            else
            {
                this.Text = (string)values["NoteText"];
            }
        }

        /// <summary>
        /// Leaves every field at its default: page 0, position 0, ID 0 and null text.
        /// </summary>
        public QuoteNote()
        {
        }

        /// <summary>
        /// Position 0 reads as Top and any other value as Botm. Page 0 reads as First, 1 as Every
        /// and anything else as Last. Page 2, Position 1 and text "x" give "Botm of Last Page", a
        /// tab, then "x".
        /// </summary>
        public override string ToString()
        {
            string str = null;
            if (this.Position == 0)
            {
                str = "Top of ";
            }
            else
            {
                str = "Botm of ";
            }
            if (this.Page == 0)
            {
                str = str + "First Page\t";
            }
            else if (this.Page == 1)
            {
                str = str + "Every Page\t";
            }
            else
            {
                str = str + "Last Page\t";
            }
            string str2 = str + this.Text;
            return str2;
        }

        /// <summary>
        /// Writes this note with the given line number and quote ID. insertAsNew clears the ID, so
        /// no filter is used. An ID that remains becomes the filter "NoteID = n". After a write
        /// with ID 0, the new ID is fetched with GetLastInsertId, so a later save that is not new
        /// targets the same row.
        /// </summary>
        public void SaveToTable(OdbcConnection odbcConnection, string tableName, int quoteID, bool insertAsNew, int lineNumber)
        {
            Hashtable hashtable;
            string filter = null;
            hashtable = null;
            OdbcCommand command = null;
            filter = "";
            if (insertAsNew)
            {
                this.noteId = 0;
            }
            if (this.noteId != 0)
            {
                filter = "NoteID = " + this.noteId;
            }
            hashtable = this.ToHashtable();
            hashtable.Add("LineNumber", lineNumber);
            // The indexer is used, so QuoteID is set whether or not the values already held one.
            hashtable["QuoteID"] = quoteID;
            command = new OdbcCommand(DataUtilities.BuildSqlStatement(hashtable, tableName, filter), odbcConnection);
            command.ExecuteNonQuery();
            if (this.noteId == 0)
            {
                this.noteId = DataUtilities.GetLastInsertId(odbcConnection);
            }
        }

        /// <summary>
        /// NoteID, LineNumber and QuoteID are left out. SaveToTable adds the last two, and the ID
        /// stays only in the object.
        /// </summary>
        public Hashtable ToHashtable()
        {
            Hashtable hashtable = null;
            hashtable = new Hashtable();
            hashtable.Add("Page", this.Page);
            hashtable.Add("Position", this.Position);
            hashtable.Add("NoteText", this.Text);
            Hashtable hashtable2 = hashtable;
            return hashtable2;
        }
    }

    /// <summary>
    /// The numeric values matter, not the declaration order. They index tableNames, offset the plan
    /// letters by five per kind, and are written as the PartType column of quote_part.
    /// </summary>
    public enum PartKind
    {
        Silencer = 1,
        Fan2 = 0,
        Other = 2
    }
}
