/*
 * Converts one fan line of a priced quote between three forms: a versioned binary record, a
 * Hashtable summary that also serves as database row values, and a live FanSelection holding
 * model, criteria, fan components and ancillaries. The BinaryReader constructor and LoadVersion2
 * both rebuild Selection. BuildSummary and WriteToDatabase produce the summary LoadVersion2 reads
 * back, including the comma-joined FanComponents text and the serialized Datum and Criteria
 * streams. The pricing methods combine stored ancillary prices, AppContext discounts and exchange
 * rate, and the fan manager's list and net prices, scaled by the line Quantity. LoadFromRow fills
 * report columns, and Location, Designation and ProductCode are stored on Selection.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using SelectionCore.Fan;

public class FanSelectionLine : PricedItem
{
    /// <summary>
    /// Holds the model, criteria, fan components and ancillaries for the line. Most members
    /// dereference it without a null check; Location, Designation and ProductCode are the ones that
    /// tolerate null.
    /// </summary>
    public FanSelection Selection;

    /// <summary>
    /// Reads one line in a fixed field order from br, with VersionStamp deciding which optional
    /// fields are present. Every read advances the stream, so each field must be consumed in order,
    /// including the ones not kept, or every later field shifts. Values are gathered into locals
    /// first, and only at the end turned into a product model, FanCriteria and FanSelection with
    /// the selected ancillaries attached.
    /// </summary>
    public FanSelectionLine(BinaryReader br, int VersionStamp)
    {
        int i;
        int nLength;
        int nDesVersion;
        int nQuantity;
        bool BoolVal;
        string sRangeType = null;

        ProductModel ThisSelectionProduct;

        FanCriteria CriteriaOUT;

        AncillarySelection dum1 = null;

        // A design version above 900 adds one Int32 here and one length-prefixed string at the
        // very end of the record; both are consumed.
        nDesVersion = br.ReadInt32();
        if (nDesVersion > 900)
        {
            br.ReadInt32();
        }

        nQuantity = br.ReadInt32();

        // Prices are stored in a different order from the slots used below: the i-th double read
        // lands at index order[i], so the first price read goes to slot 4 and the fourth to slot
        // 1. The quantities and selected flags that follow are already in slot order.
        int[] order = new int[10] { 4, 2, 3, 1, 7, 8, 9, 0, 5, 6 };

        double[] dAncilPrices = new double[10];
        for (i = 0; i <= 9; i++)
        {
            dAncilPrices[order[i]] = br.ReadDouble();
        }

        int[] nAncilQuantities = new int[10];
        for (i = 0; i <= 9; i++)
        {
            nAncilQuantities[i] = br.ReadInt32();
        }

        short[] sAncilSelected = new short[10];
        for (i = 0; i <= 9; i++)
        {
            sAncilSelected[i] = br.ReadInt16();
        }

        // Names use their own permutation: the first name read goes to slot 4 and the fourth to
        // slot 0. After this loop, index i of names, prices, quantities and flags refers to the
        // same ancillary.
        int[] swOrder = new int[10] { 4, 2, 3, 0, 1, 8, 9, 5, 6, 7 };

        string[] sAncilNames = new string[10];
        for (i = 0; i <= 9; i++)
        {
            // Strings in this record carry a one-byte length, where 255 is an escape meaning the
            // real length follows as a UInt16, so a 300-character string is stored as 255 then
            // 300. ReadChars then takes that many characters, decoded with the reader's encoding.
            nLength = br.ReadByte();

            if (nLength == 255)
            {
                // This was a 16 bit value!
                nLength = br.ReadUInt16();
            }

            sAncilNames[swOrder[i]] = new string(br.ReadChars(nLength));
        }

        // Codes use a third permutation; for example, the second code read goes to slot 5.
        int[] swValOrder = new int[10] { 4, 5, 3, 0, 1, 2, 8, 9, 6, 7 };

        string[] sAncilCodes = new string[10];
        for (i = 0; i <= 9; i++)
        {
            nLength = br.ReadByte();

            if (nLength == 255)
            {
                // This was a 16 bit value!
                nLength = br.ReadUInt16();
            }

            sAncilCodes[swValOrder[i]] = new string(br.ReadChars(nLength));
        }

        // Unlike the other strings, the product code uses BinaryReader.ReadString, whose length is
        // a 7-bit encoded prefix rather than the byte-with-255-escape scheme.
        string sProductCode = br.ReadString();

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sItemNotes = new string(br.ReadChars(nLength));
        this.ItemNotes = sItemNotes;

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        this.Location = new string(br.ReadChars(nLength));

        // Designation is in the stream only from stamp 235 on; older stamps get an empty
        // designation.
        if (VersionStamp >= 235)
        {
            nLength = br.ReadByte();
            if (nLength == 255)
            {
                // This was a 16 bit value!
                nLength = br.ReadUInt16();
            }
            this.Designation = new string(br.ReadChars(nLength));
        }
        else
        {
            this.Designation = "";
        }

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sNominalWheelSize = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sMotorSpecByName = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sRangeDesc = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sInletOutletArrangement = new string(br.ReadChars(nLength));

        double WeightDimScaleFactor = br.ReadDouble();

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sEn13141_8_GradeN = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sEn13141_8_GradeK = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sEn13141_8_GradeE = new string(br.ReadChars(nLength));

        // Stamps above 227 carry one more string here, which is consumed so the fields after it
        // line up.
        if (VersionStamp > 227)
        {
            nLength = br.ReadByte();
            if (nLength == 255)
            {
                // This was a 16 bit value!
                nLength = br.ReadUInt16();
            }

            string sBlank = new string(br.ReadChars(nLength));
        }

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sStator = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sRotorGrade = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sModel = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sPressureValue = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sTagNumber = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sAirflowValue = new string(br.ReadChars(nLength));

        double dMotorOperatingCurrentPercentFLC = br.ReadDouble();

        //buyprice
        double BuyPrice = br.ReadDouble();
        // The stored buy price becomes the line's unit price, and the next double becomes TaxPerc.
        this.PriceEach = BuyPrice;

        double gf = br.ReadDouble();
        TaxPerc = gf;

        //Max Price
        double MaxPrice = br.ReadDouble();

        double db = br.ReadDouble();

        // Stamps above 235 carry an extra double here, consumed without storing.
        if (VersionStamp > 235)
        {
            br.ReadDouble();
        }

        string sWeight = null;

        // Only stamp 237 stores a weight string here. For every other stamp sWeight stays null,
        // the TryParse further down fails, and the model weight is left as constructed.
        if (VersionStamp == 237)
        {
            nLength = br.ReadByte();
            if (nLength == 255)
            {
                // This was a 16 bit value!
                nLength = br.ReadUInt16();
            }
            sWeight = new string(br.ReadChars(nLength));
        }

        double dSelectionType = br.ReadDouble();
        double dAirflow = br.ReadDouble();
        short nAirflowUnit = br.ReadInt16();
        double dOperatingTemp10 = br.ReadDouble();
        short dDesigOutConv10 = br.ReadInt16();
        short dMotorNameSpec10 = br.ReadInt16();
        if (VersionStamp == 231)
        {
            dMotorNameSpec10 = (short)(dMotorNameSpec10 + 769);
        }

        double dOutletVelocity10 = br.ReadDouble();
        double dOutletArea10 = br.ReadDouble();
        double dFanInputLoad10 = br.ReadDouble();

        // Each stamp check from here on adds a field only for records at or after that stamp;
        // reading it for an older record would shift every later field.
        if (VersionStamp >= 234)
        {
            short dMotorIP = br.ReadInt16();
        }

        short dPITReplace10 = br.ReadInt16();
        short dMotorPoles10 = br.ReadInt16();
        short dCustMotorNo10 = br.ReadInt16();
        Int32 dUniqueSelectionID10 = br.ReadInt32();
        short dBladePitch10 = br.ReadInt16();
        short dImpellerDiameter10 = br.ReadInt16();

        if (VersionStamp >= 231)
        {
            double dSelected10 = br.ReadDouble();
        }

        short nInstallation = br.ReadInt16();

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sLocation = new string(br.ReadChars(nLength));

        string sDesignation = null;

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        if (VersionStamp > 235)
        {
            sDesignation = new string(br.ReadChars(nLength));
        }

        double dOperatingDensity10 = br.ReadDouble();
        double dWheelTipSpeed10 = br.ReadDouble();
        short dBeltLOF10 = br.ReadInt16();
        short dBeltSlip10 = br.ReadInt16();
        short dBeltSlip11 = br.ReadInt16();
        short dBeltSlip12 = br.ReadInt16();
        double dPressure = br.ReadDouble();
        short nPressureUnit = br.ReadInt16();
        double dOperatingAlt = br.ReadDouble();
        short sValveType = br.ReadInt16();

        Plan = br.ReadInt32();

        // Any non-zero Int32 marks the line as an alternative.
        BoolVal = br.ReadInt32() != 0;
        IsAlternative = BoolVal;

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sAccessories10 = new string(br.ReadChars(nLength));
        if (nLength == 255)
        {
            nLength = br.ReadUInt16();
        }

        double dSystemPressureDrop = br.ReadDouble();
        double dDuctHeatPressureDrop = br.ReadDouble();
        double dPumpRise = br.ReadDouble();
        short sPumpType = br.ReadInt16();
        double dFlexibleConnection = br.ReadDouble();
        short sSmokeType = br.ReadInt16();

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string sHotStatModel = new string(br.ReadChars(nLength));

        int nDTCheckValue;

        // Stamps below 232 have no check value, so zero is used instead.
        if (VersionStamp >= 232)
        {
            nDTCheckValue = br.ReadInt32();
        }
        else { nDTCheckValue = 0; }

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        // Holds a range type and the range code joined by a tab; it is split once all reads are
        // done.
        string sRangeCode = new string(br.ReadChars(nLength));

        nLength = br.ReadByte();
        if (nLength == 255)
        {
            // This was a 16 bit value!
            nLength = br.ReadUInt16();
        }
        string s113 = new string(br.ReadChars(nLength));

        int[] tempAncNum = new int[10];
        for (i = 0; i <= 9; i++)
        {
            tempAncNum[i] = br.ReadInt32();
        }

        // Stamp 237 alone stores five load and pressure pairs, read interleaved.
        if (VersionStamp == 237)
        {
            double[] dLoad, dPress;
            dLoad = new double[5];
            dPress = new double[5];
            for (i = 0; i <= 4; i++)
            {
                dLoad[i] = br.ReadDouble();
                dPress[i] = br.ReadDouble();
            }
        }

        // Stamps above 237 add a motor, supply and valve block, which grows again at 239 and 240.
        if (VersionStamp > 237)
        {
            short locMotorMaker = br.ReadInt16();

            bool NoConversion = br.ReadInt32() != 0;

            double locSupplyVoltage = br.ReadDouble();

            double locSupplyFrequency = br.ReadDouble();

            double locValveArea = br.ReadDouble();

            nLength = br.ReadByte();
            if (nLength == 255)
            {
                // This was a 16 bit value!
                nLength = br.ReadUInt16();
            }
            string locValveLocation = new string(br.ReadChars(nLength));

            nLength = br.ReadByte();
            if (nLength == 255)
            {
                // This was a 16 bit value!
                nLength = br.ReadUInt16();
            }
            string locValveType = new string(br.ReadChars(nLength));

            if (VersionStamp >= 239)
            {
                short locValveLocationNo = br.ReadInt16();
            }

            if (VersionStamp >= 240)
            {
                double dMixingHeight = br.ReadDouble();

                double dMixingWidth = br.ReadDouble();
            }
        }

        if (nDesVersion > 900)
        {
            nLength = br.ReadByte();
            if (nLength == 255)
            {
                // This was a 16 bit value!
                nLength = br.ReadUInt16();
            }
            string s200 = new string(br.ReadChars(nLength));
        }

        Quantity = nQuantity;

        // Splits at the first tab, so "0\tABC" gives sRangeType "0" and sRangeCode "ABC". A
        // non-empty code without a tab makes IndexOf return -1, and Substring then throws
        // ArgumentOutOfRangeException. An empty code leaves sRangeType null, which leads to a
        // plain ProductModel.
        if (!String.IsNullOrEmpty(sRangeCode) && sRangeCode.Length > 0)
        {
            sRangeType = sRangeCode.Substring(0, sRangeCode.IndexOf('\t'));

            sRangeCode = sRangeCode.Substring(sRangeType.Length + 1);
        }

        // Range type "0" builds a CentrifugalFan; any other type, or none, builds a ProductModel.
        // Both constructors receive the stamp.
        if (!String.IsNullOrEmpty(sRangeType) && sRangeType == "0")  // 0 indicate Selection Product is FAN
        {
            ThisSelectionProduct = new CentrifugalFan(sRangeCode, VersionStamp);
        }
        else
        {
            ThisSelectionProduct = new ProductModel(sRangeCode, VersionStamp);
        }

        ThisSelectionProduct.ProductCodeOnly = sProductCode;
        ThisSelectionProduct.Range.Description = sRangeDesc;

        double dWeight;

        if (Double.TryParse(sWeight, out dWeight))
        {
            ThisSelectionProduct.Weight = dWeight;
        }

        // A stored numeric airflow wins and is converted from its saved unit to unit 0. Only when
        // it is zero is the text value parsed and converted from unit 3. If both are zero, or the
        // text does not parse above zero, airflow stays 0.
        double dAirflowValue = 0.0;

        if (dAirflow != 0.0)
        {
            dAirflowValue = UnitConverter.ConvertFlowRate(dAirflow, nAirflowUnit, 0);
        }
        else if (NumberUtilities.ParseDouble(sAirflowValue) > 0.0)
        {
            dAirflowValue = UnitConverter.ConvertFlowRate(NumberUtilities.ParseDouble(sAirflowValue), 3, 0);
        }

        double dPressureValue = 0.0;

        if (dPressure != 0.0)
        {
            dPressureValue = UnitConverter.ConvertPressure(dPressure, nPressureUnit, 0);
        }
        else if (NumberUtilities.ParseDouble(sPressureValue) > 0.0)
        {
            dPressureValue = Convert.ToDouble(sPressureValue);
        }

        // Convert.ToInt32 on a double rounds to the nearest integer with halves going to the even
        // neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
        CriteriaOUT = new FanCriteria(dAirflowValue, Convert.ToInt32(dSelectionType), dPressureValue, 0);

        CriteriaOUT.Location = sLocation;
        CriteriaOUT.Designation = sDesignation;
        // The Int16 installation value is reinterpreted as a UTF-16 character code.
        CriteriaOUT.Installation = (char)nInstallation;

        CriteriaOUT.MotorSpecByName = sMotorSpecByName;

        // Selection becomes non-null only here, so the ancillary loop below must come after it.
        Selection = new FanSelection(ThisSelectionProduct, CriteriaOUT);

        // Holds the type code for each slot; slots 8, 9 and 2 are then filled with OT1, OT2 and
        // OT3, so every slot ends with a non-empty type.
        string[] sAncilTypes = new string[10] {"MF",
                                     "FT",
                                     "",
                                     "IC",
                                     "AD",
                                     "AV",
                                     "SC",
                                     "WG",
                                     "",
                                     "" };

        sAncilTypes[8] = "OT1";
        sAncilTypes[9] = "OT2";
        sAncilTypes[2] = "OT3";

        // Only slots whose flag is non-zero become AncillarySelection entries. They are added in
        // slot order 0 to 9, each with the name, type, price and quantity from its own slot;
        // unselected slots are dropped entirely.
        for (i = 0; i <= 9; i++)
        {
            BoolVal = (Convert.ToInt32(sAncilSelected[i]) != 0);

            if (BoolVal)
            {
                dum1 = new AncillarySelection(sAncilNames[i], sAncilTypes[i]);
                dum1.Price = dAncilPrices[i];
                dum1.Selected = BoolVal;
                dum1.Quantity = nAncilQuantities[i];

                Selection.Ancillaries.Add(dum1);
            }
        }
    }// End of FanSelectionLine


    /// <summary>
    /// Rebuilds the line from a summary Hashtable of the shape BuildSummary writes; all the work is
    /// in LoadVersion2.
    /// </summary>
    public FanSelectionLine(Hashtable Saved)
    {
        //deserialize
        LoadVersion2(Saved);

    }//End of FanSelectionLine

    /// <summary>
    /// Wraps an already found FanSelection. Selection is assigned before Location and Designation
    /// because those setters store on Selection and drop the value while it is null. With a null
    /// product, PriceEach and MinimumSellPrice keep their defaults.
    /// </summary>
    public FanSelectionLine(FanSelection newProduct, string sLocation, string sDesignation)
    {
        Selection = newProduct;

        Location = sLocation;
        Designation = sDesignation;

        if (newProduct != null)
        {
            PriceEach = newProduct.UnitPrice;
            MinimumSellPrice = newProduct.Model.MinimumPrice;
        }

    }// End of FanSelectionLine

    /// <summary>
    /// MemberwiseClone copies every field shallowly, so reference fields stay shared with the
    /// original except Selection, which is replaced with Selection.Clone(). A null Selection makes
    /// this throw NullReferenceException.
    /// </summary>
    public FanSelectionLine Clone()
    {
        FanSelectionLine newlineitem = null;

        newlineitem = (FanSelectionLine)MemberwiseClone();

        newlineitem.Selection = Selection.Clone();

        FanSelectionLine _clone = newlineitem as FanSelectionLine;

        return (_clone);
    }// End of Clone

    /// <summary>
    /// Sums the selected ancillaries only, without the fan and without the line Quantity, so
    /// callers such as BuildSummary multiply by Quantity themselves. Each price is converted with
    /// the exchange rate when needed. It is discounted by the AncilPlan project discount when the
    /// line is in a project and AddAncillariesToPrice is true. It is then rounded and multiplied by
    /// the ancillary's own quantity.
    /// </summary>
    public override double GetBaseCost(bool AddAncillariesToPrice)
    {
        double total;
        double dzzz;
        AncillarySelection curAncillary = null;

        System.Collections.IEnumerator lhr = null;

        curAncillary = null;

        total = 0;

        // No ancillaries means a base cost of zero, before any currency or discount step.
        if (!Selection.HasAncillaries)
        {
            return 0;
        }

        lhr = Selection.Ancillaries.GetEnumerator(); //Return an IEnumerator for the entire Collection

        while (lhr.MoveNext())
        {
            curAncillary = lhr.Current as AncillarySelection;

            if (curAncillary.Selected)
            {
                dzzz = curAncillary.Price;

                // The rate applies only when the output currency differs from the default; a zero
                // rate leaves the price in the default currency.
                if ((AppContext.Current.OutputCurrency != AppContext.Current.DefaultCurrency) && (AppContext.Current.ExchangeRate != 0.0))
                {
                    dzzz = dzzz * AppContext.Current.ExchangeRate;
                }

                if (IsInProject && AddAncillariesToPrice)
                {
                    // The discount is a percentage, so a price of 120 with a 15 percent plan
                    // discount becomes 120 - 18 = 102.00.
                    dzzz = Math.Round(dzzz - dzzz * ((double)AppContext.ProjectDiscount[AncilPlan] / 100.0), 2);
                }

                // Without decimals, each unit price is rounded to whole units with halves away
                // from zero before multiplying, so 99.5 becomes 100 and quantity 3 adds 300, not
                // 298.5.
                if (!(AppContext.Current.ShowDecimal))
                {
                    total = total + (int)Math.Round(dzzz, MidpointRounding.AwayFromZero) * curAncillary.Quantity;
                }
                else
                {
                    total = total + (Math.Round(dzzz, 2) * curAncillary.Quantity);
                }
            }
        }
        return (total);
    } // End of GetBaseCost

    /// <summary>
    /// Inserts the line summary into TableName and each ancillary into TableName_ancil, all keyed
    /// by the same ID and LinePosition. UpdateRecord uses that key to find the ancillary rows
    /// again.
    /// </summary>
    public override void WriteToDatabase(OdbcConnection Conn, string TableName, int IDX, int LinePos)
    {
        Hashtable State = null;
        int i;
        OdbcCommand cmd;

        // The summary is built without embedded ancillaries, since they get their own rows below.
        // Hashtable.Add throws if a key already exists, and BuildSummary adds neither ID nor
        // LinePosition.
        State = BuildSummary(false);
        State.Add("ID", IDX);
        State.Add("LinePosition", LinePos);

        cmd = new OdbcCommand(DataUtilities.BuildSqlStatement(State, TableName, ""), Conn);

        cmd.ExecuteNonQuery();

        if (Selection.HasAncillaries)
        {
            for (i = 0; (i <= Selection.Ancillaries.Count - 1); i++)
            {
                State = (Selection.Ancillaries[i] as AncillarySelection).ToHashtable();
                State.Add("ID", IDX);
                State.Add("LinePosition", LinePos);

                cmd = new OdbcCommand(DataUtilities.BuildSqlStatement(State, TableName + "_ancil", ""), Conn);
                cmd.ExecuteNonQuery();
            }
        }
    }// End of WriteToDatabase

    /// <summary>
    /// Flattens the line into a Hashtable keyed by column-like names. Measured values go in as
    /// invariant text with three decimals, fan components as one comma-joined string, and the model
    /// state and criteria as BinaryFormatter streams; LoadVersion2 reads each of these back. When
    /// serialiseancillary is true, ancillaries are added as Ancillary0, Ancillary1 and so on.
    /// </summary>
    public override Hashtable BuildSummary(bool serialiseancillary)
    {
        Hashtable Values = null;
        string AncillaryCodes = null;
        int i;
        // LoadVersion2 checks this stamp and rejects a stored 300.
        int VersionStamp = 301;
        Stream MyFile = null;
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = null;
        Hashtable HT = null;
        System.Globalization.CultureInfo MyDefaultCI = null;

        MyDefaultCI = System.Globalization.CultureInfo.InvariantCulture;

        Values = null;
        AncillaryCodes = null;
        MyFile = null;
        bf = null;
        HT = null;


        Values = new Hashtable();
        Values.Add("VersionStamp", VersionStamp);

        if (IsAlternative)
        {
            Values.Add("IsAlternate", 1);
        }
        else
        {
            Values.Add("IsAlternate", 0);
        }

        // Save the lineitem values.
        Values.Add("Quantity", Quantity);
        Values.Add("PriceUnit", PriceEach);
        Values.Add("Plan", Plan);
        Values.Add("AncilPlan", AncilPlan);
        Values.Add("FCF", FreightPerc);
        Values.Add("SalesTax", TaxPerc);
        Values.Add("Comments", ItemNotes);

        // GetBaseCost leaves out the line Quantity, so it is multiplied here: ancillaries costing
        // 204 per unit with Quantity 2 give 408.
        Values.Add("AncillaryTotal", this.GetBaseCost(true) * this.Quantity);
        Values.Add("FanTotal", this.GetExtendedPrice(false));
        Values.Add("Total", this.GetExtendedPrice(true));


        // Codes are cut to 30 characters, and a truncated code that is null or empty is stored as
        // a dash.
        if (string.IsNullOrEmpty(NumberUtilities.Truncate(Selection.Model.ProductCodeOnly, 30)) == true)
        {
            Values.Add("Code", "-");
        }
        else
        {
            Values.Add("Code", NumberUtilities.Truncate(Selection.Model.ProductCodeOnly, 30));
        }

        Values.Add("Description", NumberUtilities.Truncate(Selection.Model.Range.Description, 50));
        Values.Add("Location", Location);
        Values.Add("Designation", Designation);
        Values.Add("Volume", (Convert.ToString(Selection.ActualAirflow.ToString("0.000", MyDefaultCI))));
        Values.Add("Pressure", (Convert.ToString(this.Selection.ActualPressure.ToString("0.000", MyDefaultCI))));
        Values.Add("Power", (Convert.ToString(this.Selection.ActualPower.ToString("0.000", MyDefaultCI))));

        if (Selection.IsNominal)
        {
            Values.Add("Nominal", 1);
        }
        else
        {
            Values.Add("Nominal", 0);
        }

        Values.Add("PJS_ID", PJSheetID);
        Values.Add("PJS_Comment", PJSheetComment);
        Values.Add("RangeID", Selection.Model.RangeID);

        // The string is built from four codes, four temperatures and four speeds, each followed by
        // a comma. That makes twelve commas, so splitting it yields 13 parts with an empty last
        // one, which is the count LoadVersion2 checks. A null or empty code contributes just its
        // comma.
        for (i = 0; i <= 3; i++)
        {
            if ((Selection.mbSupSpeed[i] == "") || Selection.mbSupSpeed[i] == null)
            {
                AncillaryCodes = AncillaryCodes + "" + ",";
            }
            else
            {
                AncillaryCodes = AncillaryCodes + Selection.mbSupSpeed[i] + ",";
            }
        }

        for (i = 0; i <= 3; i++)
        {
            AncillaryCodes = AncillaryCodes + NumberUtilities.ToInvariantString(Selection.mbSupTemp[i]) + ",";
        }

        for (i = 0; i <= 3; i++)
        {
            AncillaryCodes = AncillaryCodes + NumberUtilities.ToInvariantString(Selection.mnSupSpeed[i]) + ",";
        }

        Values.Add("FanComponents", AncillaryCodes);
        // DatumType 1 marks an axial-pitch range. LoadVersion2 then rebuilds the model as a
        // CentrifugalFan, and any other value as a ProductModel.
        int DatumType = 0;
        if (Selection.Model.Range.IsAxialPitch())
        {
            DatumType = 1;
        }

        Values.Add("DatumType", DatumType);

        MyFile = new MemoryStream();
        bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

        // The model's own state is extended with the selection's UniqueID and SelectionPressure,
        // so both travel in the Datum stream, where LoadVersion2 reads them with defaults.
        HT = Selection.Model.NewGetState();

        HT.Add("UniqueID", Selection.UniqueID);
        HT.Add("SelectionPressure", Selection.SelectionPressure);

        bf.Serialize(MyFile, HT);

        Values.Add("Datum", MyFile);

        if (Selection.HasAncillaries && serialiseancillary)
        {
            for (i = 0; i <= Selection.Ancillaries.Count - 1; i++)
            {
                HT = (Selection.Ancillaries[i] as AncillarySelection).ToHashtable();

                // Keys run from Ancillary0 upward without gaps; LoadVersion2 stops at the first
                // missing index.
                Values.Add("Ancillary" + i, HT);
            }
        }

        // Criteria gets a stream of its own, so LoadVersion2 can deserialize it separately and
        // fall back to empty criteria if that fails.
        MyFile = new System.IO.MemoryStream();
        bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        bf.Serialize(MyFile, Selection.Criteria.ToHashtable());

        Values.Add("Criteria", MyFile);

        Hashtable _clone = Values as Hashtable;

        return (_clone);
    }

    // End of BuildSummary


    public override void UpdateRecord(OdbcConnection Conn, string TableName, int IDX, int LinePos)
    {
        OdbcDataReader MyReader = null;
        AncillarySelection MyAncillaryClass;
        Hashtable MyHash;
        OdbcCommand MyCommand = null;

        MyReader = null;
        MyHash = null;
        MyAncillaryClass = null;

        // Loads the ancillary rows WriteToDatabase stored for this ID and LinePosition and appends
        // them to Selection.Ancillaries. Existing entries are kept, so each call adds the rows
        // again.
        MyCommand = new OdbcCommand("SELECT * FROM " + TableName + "_ancil WHERE ID=" + IDX + " AND LinePosition=" + LinePos + ";", Conn);

        MyReader = MyCommand.ExecuteReader();

        while (MyReader.Read())
        {
            MyHash = DataUtilities.RowToHashtable(MyReader);

            MyAncillaryClass = new AncillarySelection(MyHash);

            Selection.Ancillaries.Add(MyAncillaryClass);
        }

        MyReader.Close();
    } // End of UpdateRecord

    /// <summary>
    /// Asks the catalog to rescan the current selection. On success the new selection replaces the
    /// old one but keeps the line's Location, Designation and ancillary list; on failure Selection
    /// is left unchanged. ShowAlert records the outcome, and the method returns its inverse.
    /// </summary>
    public override bool IsCompatibleWith(AncillaryCatalog MyUDX)
    {
        FanSelection NewProduct;
        string s132;
        string s133;
        ArrayList tmpAncil = null;

        s132 = null;
        s133 = null;
        NewProduct = null;

        tmpAncil = Selection.Ancillaries;

        // Location and Designation are read through the properties before Selection is swapped,
        // because afterwards they would come from the new selection.
        s132 = Location;
        s133 = Designation;

        NewProduct = MyUDX.RescanLineItem(Selection);


        if (NewProduct != null)
        {
            Selection = NewProduct;
            Selection.Location = s132;
            Selection.Designation = s133;
            Selection.Ancillaries.Clear();
            Selection.Ancillaries.AddRange(tmpAncil);
            ShowAlert = false;
        }
        else
        {
            ShowAlert = true;
        }

        if (ShowAlert == true)
        {
            return false;
        }

        return true;
    }//End of IsCompatibleWith


    /// <summary>
    /// Returns true only for a zero unit price; any other price, negative included, gives false.
    /// </summary>
    public override bool IsAvailable()
    {
        if (PriceEach == 0)
        {
            return true;
        }
        return false;
    }



    /// <summary>
    /// Retries the catalog rescan on a clone, loosening the clone one step after each failed pass.
    /// The first successful rescan copies only its Result into the live Selection. Changes
    /// accumulate on the clone; the live selection's criteria and model are not changed here.
    /// </summary>
    public void ApplyMotorAlternatives(AncillaryCatalog MyClass)
    {
        int index = 0;

        FanSelection clonedProduct = null;

        clonedProduct = Selection.Clone();

        do
        {
            FanSelection newer = MyClass.RescanLineItem(clonedProduct);

            if (newer != null)
            {
                Selection.Result = newer.Result;
                break;
            }

            // Ranges that are not axial pitch get a single rescan. For axial pitch: pass 0 rescans
            // the plain clone, then sets the motor spec name; pass 1 rescans with that, then swaps
            // in a fixed range. Pass 2 rescans and, for a three-phase motor, allows unlisted
            // motors for a fourth rescan at pass 3. Otherwise the extra increment skips pass 3, so
            // the loop ends after three rescans.
            if (Selection.Model.Range.IsAxialPitch())
            {
                if (index == 0)
                {
                    clonedProduct.Criteria.MotorSpecByName = Selection.Model.CurrentMotor.Type.Description;
                }
                else if (index == 1)
                {
                    clonedProduct.Model.Range = new FanRange("None", 'A', 'F', 'A');
                }
                else if (index == 2)
                {
                    if (Selection.Model.CurrentMotor.Type.IsThreePhase)
                    {
                        clonedProduct.Criteria.IncludeUnlisted = true;
                    }
                    else
                    {
                        index++;
                    }
                }
                index++;
            }
            else
            {
                break;
            }
        }
        while (index < 4);
    }// End of ApplyMotorAlternatives

    /// <summary>
    /// Refreshes each ancillary from the catalog entry with the same RangeID; ancillaries with no
    /// match keep their current data.
    /// </summary>
    public void RefreshAncillaryRanges(AncillaryCatalog MyClass)
    {

        int i;

        AncillarySelection curAnc;
        AncillaryRange foundRange = null;

        curAnc = null;
        foundRange = null;

        if (Selection.HasAncillaries)
        {
            for (i = 0; i <= Selection.Ancillaries.Count - 1; i++)
            {
                curAnc = Selection.Ancillaries[i] as AncillarySelection;

                // Look for the ancillary up to date price

                foundRange = MyClass.GetAncillaryByID(curAnc.RangeID);

                if (foundRange != null)
                {
                    curAnc.CopyAdditionalInfoFrom(foundRange);
                }
            }
        }
    }// End of RefreshAncillaryRanges



    /// <summary>
    /// Fills report columns of ptable from this line's prices, proforma data and ancillaries, then
    /// hands the row to Selection.FillDataRow for the rest. Columns are tested by name, in table
    /// order, against the branches below; a name that matches none is left for FillDataRow.
    /// </summary>
    public override void LoadFromRow(DataTable ptable, int MyLineItemCounter, int iCurRange, DataRow drow, string currencyName)
    {
        AncillarySelection curAncillary = null;

        string theColName;
        double dblVal;
        double ancilVal;
        string retVal;
        int i;

        AncillarySelection ancilv = null;

        AncillarySelection theAncil = null;

        // Retrieve the column name.

        retVal = null;

        theAncil = null;

        theColName = null;

        ancilv = null;

        // The values below go into a new row with ptable's columns, and that row is the one passed
        // to FillDataRow at the end.
        drow = ptable.NewRow();

        dblVal = 0.0;



        System.Collections.IEnumerator mas = null;
        mas = ptable.Columns.GetEnumerator();

        try
        {
            while (mas.MoveNext() == true)
            {
                DataColumn col = (DataColumn)mas.Current;
                theColName = col.ColumnName;

                if (theColName == "FDiscountedPrice")
                {
                    if (ParentPart.ParentQuote.ShowDecimal == true)
                    {
                        drow[theColName] = (Convert.ToString(this.GetSellPrice(false).ToString("0.00")));
                    }
                    else
                    {
                        // Without decimals, the value is rounded to a whole number, and dblVal,
                        // which stays 0, appends its ".00" formatting. So 123.6 is shown as
                        // 124.00, with the current culture's decimal separator.
                        drow[theColName] = (Convert.ToString(this.GetSellPrice(false).ToString("0") + dblVal.ToString(".00")));
                    }
                }

                else if (theColName == "FAncilListPrice")
                {
                    if (ParentPart.ParentQuote.ShowDecimal == true)
                    {
                        // The list column uses GetBaseCost(false), which skips the project
                        // discount, and the discounted column below uses GetBaseCost(true); both
                        // still apply the exchange rate.
                        drow[theColName] = (Convert.ToString(this.GetBaseCost(false).ToString("0.00")));
                    }
                    else
                    {
                        drow[theColName] = (Convert.ToString(this.GetBaseCost(false).ToString("0") + dblVal.ToString(".00")));
                    }
                }

                else if (theColName == "FAncilDiscountedPrice")
                {
                    if (ParentPart.ParentQuote.ShowDecimal == true)
                    {
                        drow[theColName] = (Convert.ToString(this.GetBaseCost(true).ToString("0.00")));
                    }
                    else
                    {
                        drow[theColName] = (Convert.ToString(this.GetBaseCost(true).ToString("0") + dblVal.ToString(".00")));
                    }
                }

                else if (theColName == "FDespatchDate")
                {
                    retVal = "-";

                    // A default DateTime, which formats as 01/01/0001, counts as no date and is
                    // shown as a dash.
                    if (PJSheetID != 0)
                    {
                        DateTime tempDate = ParentPart.ParentQuote.GetProformaDespatchDate(PJSheetID);
                        retVal = tempDate.ToShortDateString();
                        if (retVal.Equals("01/01/0001")) retVal = "-";
                    }

                    drow[theColName] = retVal;
                }
                else if (theColName == "FSubmitProforma")
                {
                    if (PJSheetID != 0)
                    {
                        drow[theColName] = ParentPart.ParentQuote.IsProformaSubmitted(PJSheetID);
                    }
                    else
                    {
                        drow[theColName] = "-";
                    }
                }
                else if (theColName == "FInvoiceNumber")
                {
                    // Only positive sheet IDs get a job number, while the despatch and submit
                    // columns accept any non-zero ID.
                    if (PJSheetID > 0)
                    {
                        drow[theColName] = ParentPart.ParentQuote.GetProformaJobNumber(PJSheetID);
                    }
                    else
                    {
                        drow[theColName] = "-";
                    }
                }

                else if (theColName.Contains("Ancil") && theColName.Contains("InvoiceNumber"))
                {
                    // Names are taken to be Ancil, then a category, then a suffix. Substring(5)
                    // drops "Ancil", and cutting the 13-character "InvoiceNumber" leaves the
                    // category, so "AncilMotorInvoiceNumber" compares against "Motor". The first
                    // ancillary of that category decides the cell; non-matching ones write a dash
                    // and the loop goes on. With no ancillaries the cell is left unset.
                    for (i = 0; i <= Selection.Ancillaries.Count - 1; i++)
                    {
                        ancilv = Selection.Ancillaries[i] as AncillarySelection;
                        string tempString = theColName.Substring(5, theColName.Length - 5);
                        if (ancilv.ParentRange.AncilCategory == tempString.Substring(0, tempString.Length - 13))
                        {
                            if (ancilv.Selected == true && ancilv.PJSheetID != 0)
                            {
                                drow[theColName] = ParentPart.ParentQuote.GetProformaJobNumber(ancilv.PJSheetID);
                            }
                            else
                            {
                                drow[theColName] = "-";
                            }
                            break;
                        }
                        else
                        {
                            drow[theColName] = "-";
                            continue;
                        }
                    }
                }
                else if (theColName.Contains("Ancil") && theColName.Contains("DPrice"))
                {
                    // The dash stays unless a selected ancillary of the category is found; cutting
                    // the 6-character suffix DPrice turns AncilMotorDPrice into Motor. The value
                    // is the price after the AncilPlan discount, which applies here whether or not
                    // the line is in a project, rounded to 2 places and multiplied by the
                    // ancillary quantity. So 200 at 10 percent with quantity 2 gives 360.00.
                    drow[theColName] = "-";
                    for (i = 0; i <= Selection.Ancillaries.Count - 1; i++)
                    {
                        theAncil = Selection.Ancillaries[i] as AncillarySelection;
                        string tempString = theColName.Substring(5, theColName.Length - 5);
                        if (theAncil.ParentRange.AncilCategory == tempString.Substring(0, tempString.Length - 6) && theAncil.Selected == true)
                        {
                            ancilVal = theAncil.Price - theAncil.Price * ((double)AppContext.ProjectDiscount[AncilPlan] / 100.0);
                            ancilVal = Math.Round(ancilVal, 2);
                            if (ParentPart.ParentQuote.ShowDecimal == false)
                            {
                                // Without decimals, the discounted unit price is rounded to whole
                                // units with halves away from zero before multiplying, as in
                                // GetBaseCost.
                                ancilVal = Math.Round(ancilVal, MidpointRounding.AwayFromZero);
                                ancilVal = ancilVal * theAncil.Quantity;
                                drow[theColName] = (Convert.ToString(ancilVal.ToString("0") + dblVal.ToString(".00")));
                            }
                            else
                            {
                                ancilVal = ancilVal * theAncil.Quantity;
                                drow[theColName] = (Convert.ToString(ancilVal.ToString("0.00")));
                            }
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else if (theColName.Contains("Ancil") && theColName.Contains("DTPrice"))
                {
                    // Works like the DPrice columns, with the 7-character suffix DTPrice, and also
                    // multiplies by MyLineItemCounter. So 180 per unit with quantity 2 and counter
                    // 3 gives 1080.00.
                    drow[theColName] = "-";
                    for (i = 0; i <= Selection.Ancillaries.Count - 1; i++)
                    {
                        curAncillary = Selection.Ancillaries[i] as AncillarySelection;
                        string tempString = theColName.Substring(5, theColName.Length - 5);
                        if (curAncillary.ParentRange.AncilCategory == tempString.Substring(0, tempString.Length - 7) && curAncillary.Selected == true)
                        {
                            ancilVal = curAncillary.Price - curAncillary.Price * ((double)AppContext.ProjectDiscount[AncilPlan] / 100.0);
                            ancilVal = Math.Round(ancilVal, 2);
                            if (ParentPart.ParentQuote.ShowDecimal == false)
                            {
                                ancilVal = Math.Round(ancilVal, MidpointRounding.AwayFromZero);
                                ancilVal = ancilVal * curAncillary.Quantity * MyLineItemCounter;
                                drow[theColName] = (Convert.ToString(ancilVal.ToString("0") + dblVal.ToString(".00")));
                            }
                            else
                            {
                                ancilVal = ancilVal * curAncillary.Quantity * MyLineItemCounter;
                                drow[theColName] = (Convert.ToString(ancilVal.ToString("0.00")));
                            }
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
                else if (theColName.Contains("Ancil") && theColName.Contains("DespatchDate"))
                {
                    // Shows the despatch date of the first ancillary in the named category, found
                    // by cutting the 12-character suffix DespatchDate, whether or not it is
                    // selected. A missing proforma sheet or a default date gives a dash.
                    drow[theColName] = "-";
                    for (i = 0; i <= Selection.Ancillaries.Count - 1; i++)
                    {
                        AncillarySelection temp = Selection.Ancillaries[i] as AncillarySelection;
                        string tempString = theColName.Substring(5, theColName.Length - 5);
                        if (temp.ParentRange.AncilCategory == tempString.Substring(0, tempString.Length - 12))
                        {
                            retVal = "-";
                            if (temp.PJSheetID != 0)
                            {
                                DateTime tempDate = ParentPart.ParentQuote.GetProformaDespatchDate(temp.PJSheetID);
                                retVal = tempDate.ToShortDateString();
                                if (retVal.Equals("01/01/0001")) retVal = "-";
                            }

                            drow[theColName] = retVal;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }
                }
            }
        }
        finally
        {
            // The column enumerator is disposed when it supports IDisposable, even if a branch
            // throws.
            IDisposable tEnum = mas as IDisposable;

            if (tEnum != null)
            {
                tEnum.Dispose();
            }
        }
        Selection.FillDataRow(ptable, MyLineItemCounter, iCurRange, drow, currencyName);
    }

    /// <summary>
    /// Reprices from the fan manager's list prices. Each of the four fan components gets its list
    /// price times the range's stage count, overwriting the old value even with 0. An ancillary
    /// price is replaced only when a non-zero list price exists.
    /// </summary>
    public override void Reset()
    {
        int i;
        AncillarySelection curAncil;

        curAncil = null;
        for (i = 0; i <= 3; i++)
        {
            Selection.mnSupSpeed[i] = (AppContext.Current.TheFanManager.GetListPrice(Selection.mbSupSpeed[i]) * Selection.Model.Range.NumberOfStages);
        }

        for (i = 0; i <= Selection.Ancillaries.Count - 1; i++)
        {
            curAncil = Selection.Ancillaries[i] as AncillarySelection;

            double dGP = AppContext.Current.TheFanManager.GetListPrice(curAncil.AncillaryCode);

            if (dGP != 0.0)
            {
                curAncil.Price = dGP;
            }

        } // for each ancillary
    } // End of Reset

    /// <summary>
    /// Prices the line from the net prices of the four fan components times the stage count. A
    /// component that is set, by a code or a positive stored price, but has no net price discards
    /// the whole sum. Empty slots just add 0. For example, net prices of 50 and 30 in two filled
    /// slots on a 2-stage range give 160, and Quantity 3 gives 480.
    /// </summary>
    public override double GetPriceWithOption(bool AddAncillariesToPrice)
    {
        double total = 0;
        ShowAlert = false;

        int qw;
        double cdt;

        for (qw = 0; qw <= 3; qw++)
        {
            cdt = AppContext.Current.TheFanManager.GetNetPrice(Selection.mbSupSpeed[qw]) * Selection.Model.Range.NumberOfStages;

            if (cdt == 0) // If no fan component then check
            {
                if (Selection.mnSupSpeed[qw] > 0 || (Selection.mbSupSpeed[qw] != null && Selection.mbSupSpeed[qw].Length > 0))
                {
                    total = 0;
                    break;
                }
            }

            total = total + cdt;
        }

        // A zero sum, whether from the break above or from all slots being empty, sets ShowAlert
        // and uses GetExtendedPrice(false) as returned, with no Quantity factor applied here.
        if (total == 0)
        {
            ShowAlert = true;
            total = GetExtendedPrice(false);
        }
        else
        {
            total = total * Quantity;
        }
        // GetPrice already includes the line Quantity and may set ShowAlert for ancillaries
        // without a net price.
        if (AddAncillariesToPrice)
        {
            double ancillariescost = GetPrice();
            total = total + ancillariescost;
        }
        return total;
    }//End of GetPriceWithOption

    /// <summary>
    /// Sums the selected ancillaries at the fan manager's net price times their quantity. An
    /// ancillary with no net price sets ShowAlert and falls back to its stored price, discounted by
    /// the AncilPlan project discount when the line is in a project and rounded to 2 places, with
    /// no exchange rate. The sum is multiplied by the line Quantity, so a net price of 40 with
    /// quantity 2 and line Quantity 5 gives 400.
    /// </summary>
    public override double GetPrice()
    {
        AncillarySelection curAncillary = null;
        double rawVal;
        double total = 0;

        for (int i = 0; i <= Selection.Ancillaries.Count - 1; i++)
        {
            curAncillary = Selection.Ancillaries[i] as AncillarySelection;
            if (curAncillary.Selected)
            {
                var ancilCost = AppContext.Current.TheFanManager.GetNetPrice(curAncillary.AncillaryCode) * curAncillary.Quantity;
                if (ancilCost != 0)
                {
                    total = total + ancilCost;
                }
                else
                {
                    ShowAlert = true;
                    rawVal = curAncillary.Price;
                    if (IsInProject)
                    {
                        rawVal = rawVal - rawVal * ((double)AppContext.ProjectDiscount[AncilPlan] / 100.0);
                        rawVal = Math.Round(rawVal, 2);
                    }
                    total = total + Math.Round(rawVal, 2) * curAncillary.Quantity;
                }
            }
        }
        var grownTotalCost = total * Quantity;
        return grownTotalCost;
    }

    /// <summary>
    /// Location lives on Selection. Reading it with no selection gives "Unknown", and setting it
    /// with no selection discards the value.
    /// </summary>
    public override string Location
    {
        get
        {
            if (Selection != null)
            {
                return Selection.Location;
            }
            else
            {
                return "Unknown";
            }
        }
        set
        {
            if (Selection != null)
            {
                Selection.Location = value;
            }
        }
    }

    /// <summary>
    /// Follows the same storage rule as Location.
    /// </summary>
    public override string Designation
    {
        get
        {
            if (Selection != null)
            {
                return (Selection.Designation);
            }
            return "Unknown";
        }
        set
        {
            if (Selection != null)
            {
                Selection.Designation = value;
            }
        }
    }

    /// <summary>
    /// Returns "Unknown" when either Selection or its Model is null.
    /// </summary>
    public override string ProductCode
    {
        get
        {
            if (Selection != null && Selection.Model != null)
            {
                return Selection.Model.ProductCodeOnly;
            }
            else
            {
                return "Unknown";
            }
        }
    }

    /// <summary>
    /// Restores the line from a BuildSummary Hashtable. It reads the line fields first, then the
    /// model from the Datum stream and the criteria, then creates Selection. Ancillaries, fan
    /// components, location texts and actual operating values follow, and it ends with a power run
    /// on the model. Selection must exist before the Location and Designation setters run, or their
    /// values are dropped.
    /// </summary>
    private void LoadVersion2(Hashtable HT)
    {

        CultureInfo MyDefaultCI = null;
        NumberStyles MyNumStyle;
        ProductModel JME;

        FanCriteria MySelectCriteria;

        int j;
        string[] strarr;

        System.Collections.Hashtable SavedData;

        int i;

        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter B = null;

        System.IO.Stream MyFile = null;

        AncillarySelection MyAncillary = null;

        MyFile = null;

        B = null;

        JME = null;

        MySelectCriteria = null;

        // A summary stamped 300 throws FormatException; every other stamp, including 301 from
        // BuildSummary, goes through the same code.
        if (int.Parse(HT["VersionStamp"].ToString()) == 300)
        {
            throw new FormatException("Data file version is not compatible.");
        }

        MyDefaultCI = System.Globalization.CultureInfo.InvariantCulture;

        MyNumStyle = System.Globalization.NumberStyles.Any;


        // Numbers were written as invariant text. When Volume has a comma but no point, every
        // number is parsed with es-ES, where the comma is the decimal separator, so "1250,5" reads
        // as 1250.5. Only Volume decides this for all the parsing below.
        if ((HT["Volume"].ToString().Contains(".") == false) && (HT["Volume"].ToString().Contains(",") == true))
        {
            MyDefaultCI = new CultureInfo("es-ES");
        }
        // Load some pretty standard things.
        IsAlternative = ((HT["IsAlternate"].ToString() == "1"));
        Quantity = Convert.ToInt32(HT["Quantity"].ToString());
        PriceEach = Double.Parse(HT["PriceUnit"].ToString(), MyNumStyle, MyDefaultCI);
        Plan = Convert.ToInt32(HT["Plan"].ToString());
        // A summary without AncilPlan uses Plan for ancillaries as well; missing PJS_ID and
        // PJS_Comment default to 0 and an empty string.
        AncilPlan = Convert.ToInt32(NumberUtilities.GetValueOrDefault(HT, "AncilPlan", Plan).ToString());
        FreightPerc = Double.Parse(HT["FCF"].ToString(), MyNumStyle, MyDefaultCI);
        TaxPerc = Double.Parse(HT["SalesTax"].ToString(), MyNumStyle, MyDefaultCI);
        ItemNotes = HT["Comments"].ToString();
        PJSheetID = Convert.ToInt32(NumberUtilities.GetValueOrDefault(HT, "PJS_ID", "0").ToString());
        PJSheetComment = (string)NumberUtilities.GetValueOrDefault(HT, "PJS_Comment", string.Empty);

        MyFile = (System.IO.MemoryStream)HT["Datum"];

        B = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        // The Datum stream is deserialized through StoredDataBinder, which maps the stored type
        // names to types; the criteria stream below uses a different binder.
        B.Binder = new QuoteItem.StoredDataBinder();

        SavedData = B.Deserialize(MyFile) as System.Collections.Hashtable;

        // DatumType "1", which BuildSummary writes for axial-pitch ranges, rebuilds a
        // CentrifugalFan.
        if (HT["DatumType"].ToString() == "1")
        {
            JME = new CentrifugalFan(SavedData);
        }
        else
        {
            JME = new ProductModel(SavedData);
        }

        MinimumSellPrice = JME.MinimumPrice;

        // A missing Criteria entry, or a SerializationException while reading it, gives all-zero
        // criteria; other exceptions propagate.
        try
        {
            if (HT.Contains("Criteria"))
            {
                MyFile = (System.IO.MemoryStream)HT["Criteria"];
                B.Binder = new ExecutingAssemblySerializationBinder();
                MySelectCriteria = new FanCriteria(B.Deserialize(MyFile) as System.Collections.Hashtable);
            }
            else
            {
                MySelectCriteria = new FanCriteria(0, 0, 0, 0);
            }
        }
        catch (System.Runtime.Serialization.SerializationException)
        {
            MySelectCriteria = new FanCriteria(0, 0, 0, 0);
        }

        Selection = new FanSelection(JME, MySelectCriteria);

        Guid id = NumberUtilities.ToGuid("0");
        // A Datum state without UniqueID or SelectionPressure gets the defaults given here.
        Guid g = (Guid)NumberUtilities.GetValueOrDefault(SavedData, "UniqueID", id);
        Selection.UniqueID = g;
        Selection.SelectionPressure = (double)NumberUtilities.GetValueOrDefault(SavedData, "SelectionPressure", 0d);

        i = 0;
        // Reads Ancillary0, Ancillary1 and so on until the first missing index, so a gap ends the
        // list there.
        while (HT.ContainsKey("Ancillary" + i) == true)
        {
            int psi = i;
            i = i + 1;

            MyAncillary = new AncillarySelection((System.Collections.Hashtable)HT["Ancillary" + psi]);
            Selection.Ancillaries.Add(MyAncillary);
        }

        string s;

        // A DBNull FanComponents, as read from a database column, is treated as empty and leaves
        // the component arrays untouched.
        if (HT["FanComponents"] == Convert.DBNull)
        {
            s = "";
        }
        else { s = HT["FanComponents"].ToString(); }

        if (s != "")
        {
            char[] splitter = { ',' };
            strarr = s.Split(splitter); // Fan components, 1-4.

            // The first four parts are always copied as codes, so a non-empty string needs at
            // least four parts. Temperatures and speeds are read only for the exact 13-part layout
            // BuildSummary writes.
            for (j = 0; (j <= 3); j += 1)
            {
                Selection.mbSupSpeed[j % 4] = strarr[j];
            }

            if (strarr.Length == 13)
            {
                // j % 4 maps parts 4 to 7, and 8 to 11 below, onto array slots 0 to 3.
                for (j = 4; (j <= 7); j += 1)
                {
                    Selection.mbSupTemp[j % 4] = Double.Parse(strarr[j], MyNumStyle, MyDefaultCI);
                }

                for (j = 8; (j <= 11); j += 1)
                {
                    Selection.mnSupSpeed[j % 4] = Double.Parse(strarr[j], MyNumStyle, MyDefaultCI);
                }
                // The fan's own list price, as the search set it.
                Selection.UnitPrice = Selection.mnSupSpeed[0];
            }
        }

        // Selection exists by now, so these assignments reach it; both texts are then cut to 22
        // characters.
        Location = HT["Location"].ToString();

        Designation = HT["Designation"].ToString();

        if (!string.IsNullOrEmpty(Location))
        {
            if (Location.Length > 22)
            {
                Location = Location.Substring(0, 22);
            }
        }

        if (!string.IsNullOrEmpty(Designation))
        {
            if (Designation.Length > 22)
            {
                Designation = Designation.Substring(0, 22);
            }
        }

        // The actual values come from the summary text, parsed with the culture chosen from
        // Volume.
        Selection.ActualAirflow = Double.Parse(HT["Volume"].ToString(), MyNumStyle, MyDefaultCI);
        Selection.ActualPressure = Double.Parse(HT["Pressure"].ToString(), MyNumStyle, MyDefaultCI);
        Selection.ActualPower = Double.Parse(HT["Power"].ToString(), MyNumStyle, MyDefaultCI);
        Selection.IsNominal = ((HT["Nominal"].ToString() == "1"));

        JME.RunPower(Selection.ActualPressure);

        // If the motor lacks a voltage index or a frequency index, the criteria's voltage and
        // frequency are set as its operating point.
        if (!JME.CurrentMotor.HasVoltageIndex() || !JME.CurrentMotor.HasFrequencyIndex())
        {
            if (MySelectCriteria != null)
            {
                JME.CurrentMotor.SetOperatingPoint(MySelectCriteria.Voltage, MySelectCriteria.Frequency);
            }
        }

    }//End of LoadVersion2

}
