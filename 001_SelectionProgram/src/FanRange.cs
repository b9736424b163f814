/*
 * Holds one fan product range: its single-letter classification codes, feature flags, file
 * references, cost codes and adjustment factors. A range is built either from a keyed Hashtable or
 * by reading a DataRow's columns in a fixed order, and ToHashtable writes the same keys back out.
 * Selection code asks MatchesFilter whether a filter item fits: it finds a matching mounting code,
 * then requires every condition to pass MatchesCondition. Other predicates answer capability
 * questions about motor type, impeller material and installation letter. Product models attached
 * through AddRangeItem collect in RangeItems and get a back-reference to the range, and CompareTo
 * sorts ranges by orderIndex.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization;

[Serializable()] // A11.
[VersionAttribute(10)]
public class FanRange : System.IComparable
{
    /// <summary>
    /// Excluded from serialization, so the OnDeserializing hook below gives it a fresh empty list
    /// and any items must be added again.
    /// </summary>
    [NonSerialized()]
    public System.Collections.ArrayList RangeItems; // ArrayList of FanCases A15.

    /// <summary>
    /// Excluded from serialization, so a deserialized range carries a null owner.
    /// </summary>
    [NonSerialized()]
    public ThresholdProfile Owner; // A309c.

    /// <summary>
    /// Runs before the serialized fields are restored. The formatter does not run a constructor, so
    /// without this hook RangeItems would be null and AddRangeItem would throw.
    /// </summary>
    [OnDeserializing()]
    void OnDeserialization(System.Runtime.Serialization.StreamingContext context)
    {
        InitializeItems();
    }

    /// <summary>
    /// Called first by every constructor and by the deserialization hook, so AddRangeItem has a
    /// list to add to.
    /// </summary>
    void InitializeItems()
    {
        RangeItems = new ArrayList();
    }

    Guid id;
    string description, briefDescription;
    int orderIndex;
    EnableState enabledState;
    bool obsolete;
    char pitchType; // Pd.
    char speedType; // Ps.
    char impellerType;
    /// <summary>
    /// Up to three mounting codes; '\0' marks an empty slot. MatchesFilter and FindDriveMountIndex
    /// scan all three slots.
    /// </summary>
    char[] mountingTypes; // Mounting types.
    char operationType;
    char directionType; // For inlet changes.
    char specialType, otherType, skinType;
    bool twinUnit, lined, explosionProof, bifurcated, beltDriven;
    bool selectByThrust;
    int efficiencyCategory;
    /// <summary>
    /// One flag per installation letter A to D, indexed by the letter's offset from 'A' (see
    /// SupportsInstallation).
    /// </summary>
    bool[] installations;
    /// <summary>
    /// Stored as an offset from 'A', so 0 means 'A'; DefaultInstallation converts it back to a
    /// letter.
    /// </summary>
    int defaultInstallation;
    bool disableVsd; // Disable VSD behaviour of CanModifySpeed.
    double minOutletVelocity; // Min valid outlet velocity.
    string image, drawing2D, drawing3D, webLink, model, flowType, sizeCategory;
    /// <summary>
    /// Up to five motor/drive codes, compared whole and case-sensitively by HasMotorType.
    /// </summary>
    string[] motorTypes; // A123; Fd: 2 More Types, A,B,F,H.
    /// <summary>
    /// A null or empty first entry means the range accepts any material in
    /// SupportsImpellerMaterial.
    /// </summary>
    string[] impellerMaterials; // A201: Impeller Materials.
    int stages;
    char defaultForm;
    char[] formsOfRunning;

    string specialMode, catalogueCode, manufacturingCode;
    public string CaseCostCode, MotorCostCode, ImpellerCostCode, TerminalCostCode;
    public double KFactor, PressureAdjustFactor, DbwAdjustment;
    public int AirOverMaxTemp;
    public bool NoAirOverMotors;
    public bool WindMillingAllowed;

    // A124.
    public FanRange(string description, char pitchType,
        char speedType, char impellerType)
    {
        InitializeItems();
        // The array lengths 3, 4 and 5 are the fixed sizes that the loops in this class index
        // into.
        mountingTypes = new char[3];
        installations = new bool[4];
        motorTypes = new string[5];
        // The empty first entry makes SupportsImpellerMaterial accept every material and makes
        // DefaultImpellerMaterial return 'P'.
        impellerMaterials = new string[5] { "", null, null, null, null };
        this.description = description;
        this.pitchType = pitchType;
        this.speedType = speedType;
        this.impellerType = impellerType;
    }

    #region "Hashtable creation (V<=5.0)."

    // A222.
    public FanRange(Hashtable hh)
    {
        InitializeItems();
        impellerMaterials = new string[5] { "", null, null, null, null };
        // Keys read with a direct cast are required: a missing value-type entry makes the unboxing
        // cast throw. Later keys are read through GetValueOrDefault, with the fallback passed as
        // the third argument.
        id = (Guid)hh["FanRangeID"];
        description = (string)hh["Description"];
        briefDescription = (string)NumberUtilities.GetValueOrDefault(hh, "BriefDesc", "");
        obsolete = (bool)hh["Obsolete"];
        pitchType = (char)hh["PitchType"]; // A54: changed from string.
        speedType = (char)hh["SpeedType"];
        impellerType = (char)hh["ImpellerType"];
        // The as-cast gives null when the entry is absent or has another type, so mountingTypes
        // and installations can be null on this path. SupportsInstallation checks installations
        // for null.
        mountingTypes = hh["MountingType"] as char[];
        operationType = (char)hh["OperationType"];
        directionType = (char)hh["DirectionType"]; // For inlet changes.
        specialType = (char)hh["SpecialType"];
        otherType = (char)hh["OtherType"];
        skinType = (char)hh["SkinType"];
        twinUnit = (bool)hh["TwinUnit"];
        lined = (bool)hh["Lined"];
        explosionProof = (bool)hh["ExplosionProof"];
        beltDriven = (bool)hh["BeltDriven"];
        image = (string)hh["Image"];
        drawing2D = (string)hh["Drawing_2D"];
        drawing3D = (string)hh["Drawing_3D"];
        webLink = (string)hh["Weblink"];
        model = (string)NumberUtilities.GetValueOrDefault(hh, "Model", "");
        flowType = (string)hh["FlowType"];
        sizeCategory = (string)hh["SizeCategory"];
        // The fallback here is a string, not a string[], so if the fallback comes back the as-cast
        // leaves motorTypes null.
        motorTypes = NumberUtilities.GetValueOrDefault(hh, "MotorTypes", "") as string[];
        installations = hh["Installation"] as bool[];
        defaultInstallation = (int)hh["DefInstallation"];

        catalogueCode = (string)hh["CatalogueCode"];
        manufacturingCode = (string)hh["ManufCode"];
        CaseCostCode = (string)NumberUtilities.GetValueOrDefault(hh, "CaseCostCode", "");
        MotorCostCode = (string)NumberUtilities.GetValueOrDefault(hh, "MotorCostCode", "");
        ImpellerCostCode = (string)NumberUtilities.GetValueOrDefault(hh, "ImpellerCostCode", "");
        TerminalCostCode = (string)NumberUtilities.GetValueOrDefault(hh, "TerminalCostCode", "");

        KFactor = (double)NumberUtilities.GetValueOrDefault(hh, "KFactor", 0.0);

        orderIndex = (int)NumberUtilities.GetValueOrDefault(hh, "OrderIndex", 0);
        efficiencyCategory = (int)NumberUtilities.GetValueOrDefault(hh, "EfficiencyCategory", 0);
        PressureAdjustFactor = (double)NumberUtilities.GetValueOrDefault(hh, "PressureAdjustFactor", 0.0);
        DbwAdjustment = (double)NumberUtilities.GetValueOrDefault(hh, "dBWAdjustment", 0.0);
        // -1 is the "no limit given" value, the same one the DataRow constructor uses.
        AirOverMaxTemp = (int)NumberUtilities.GetValueOrDefault(hh, "AirOverMaxTemp", -1);

        NoAirOverMotors = (bool)NumberUtilities.GetValueOrDefault(hh, "NoAirOverMotors", false);
        bifurcated = (bool)NumberUtilities.GetValueOrDefault(hh, "Bifurcated", false);
        // A missing Stages key gives one stage, not zero.
        stages = (int)NumberUtilities.GetValueOrDefault(hh, "Stages", 1);
        selectByThrust = (bool)NumberUtilities.GetValueOrDefault(hh, "SelectByThrust", false);
        disableVsd = (bool)NumberUtilities.GetValueOrDefault(hh, "DisableVSD", false);
        minOutletVelocity = (double)NumberUtilities.GetValueOrDefault(hh, "MinOutletVelocity", 0.0);
        WindMillingAllowed = (bool)NumberUtilities.GetValueOrDefault(hh, "WindMilling", false);

        // DefaultForm and FormsOfRunning are optional; when absent they stay '\0' and null.
        if (hh.Contains("DefaultForm"))
            defaultForm = (char)hh["DefaultForm"];

        if (hh.Contains("FormsOfRunning"))
            formsOfRunning = hh["FormsOfRunning"] as char[]; // S1205: Multiple forms of single direction.
    }

    #endregion

    #region "Database Load (V>=6.0)"

    /// <summary>
    /// Reads the row by position: cursor i moves one column per dr[i++], so statement order must
    /// match the column order exactly. Adding a column in the middle shifts every later read.
    /// </summary>
    public FanRange(DataRow dr)
    {
        int i = 0;
        string[] s = null;
        string sFC = null;
        char[] cs = null;
        s = null;
        InitializeItems();
        cs = new char[1] { ';' };

        // remove secondary types, will be changed if one found.
        mountingTypes = new char[3];
        installations = new bool[4];
        motorTypes = new string[5];
        impellerMaterials = new string[5];

        // Set before the try so the value stays -1 if the row ends before the air-over column.
        AirOverMaxTemp = -1; // none.

        for (int i2 = 0; i2 < 3; i2++)
            mountingTypes[i2] = '\0';

        // A row with fewer columns makes the DataRow indexer throw IndexOutOfRangeException. The
        // catch stops reading there, and the remaining fields keep the defaults set above or their
        // type defaults.
        try
        {
            i = 0;
            id = NumberUtilities.ToGuid(dr[i++].ToString().Trim());
            description = dr[i++].ToString().Trim(); // Name.
            briefDescription = dr[i++].ToString().Trim(); // Brief name.
            orderIndex = NumberUtilities.ParseRoundedInt(dr[i++].ToString().Trim()); // Order index.
            enabledState = (EnableState)NumberUtilities.ParseRoundedInt(dr[i++].ToString().Trim()); // Evaluation state.
            // obsolete is derived from the enabled state rather than read from its own column.
            obsolete = enabledState == EnableState.Disabled; // obsolete (special visualisation) flag
            // Each single-letter code takes the first character of its column, or '\0' if the
            // column is empty. The cursor has already advanced, so dr[i - 1] re-reads the column
            // just tested.
            if (dr[i++].ToString().Trim().Length > 0) // Pdes.
                pitchType = dr[i - 1].ToString().ToCharArray()[0];
            else
                pitchType = '\0';
            if (dr[i++].ToString().Length > 0) // Ps_des // A55.
                speedType = dr[i - 1].ToString().ToCharArray()[0];
            else
                speedType = '\0';
            if (dr[i++].ToString().Length > 0) // AC.
                impellerType = dr[i - 1].ToString().ToCharArray()[0];
            else
                impellerType = '\0';

            // Inlet config.
            s = dr[i++].ToString().Split(cs);
            // Takes at most three ';'-separated entries, and empty entries leave '\0'. For
            // example, "S;;D" gives mountingTypes {'S', '\0', 'D'}.
            for (int i2 = 0; (i2 < s.Length) && (i2 < 3); i2++)
            {
                if (s[i2].Length > 0)
                    mountingTypes[i2] = s[i2].ToCharArray()[0];
            }

            // Operation.
            if (dr[i++].ToString().Length > 0) // Ops_des.
                operationType = dr[i - 1].ToString().ToCharArray()[0];
            else
                operationType = '\0';
            if (dr[i++].ToString().Length > 0) // D_des.
                directionType = dr[i - 1].ToString().ToCharArray()[0];
            else
                directionType = '\0';
            if (dr[i++].ToString().Length > 0) // S_des.
                specialType = dr[i - 1].ToString().ToCharArray()[0];
            else
                specialType = '\0';
            if (dr[i++].ToString().Length > 0) // O_des.
                otherType = dr[i - 1].ToString().ToCharArray()[0];
            else
                otherType = '\0';
            if (dr[i++].ToString().Length > 0) // Sk_des.
                skinType = dr[i - 1].ToString().ToCharArray()[0];
            else
                skinType = '\0';

            // These flags become true only for an exact "Y". Any other text, including "y", leaves
            // them false.
            if (dr[i++].ToString() == "Y") // T.
                twinUnit = true;
            if (dr[i++].ToString() == "Y") // Lin.
                lined = true;
            if (dr[i++].ToString() == "Y") // Ep.
                explosionProof = true;
            if (dr[i++].ToString() == "Y")
                beltDriven = true; // Bd = Bt.

            if (dr[i++].ToString() == "Y") // Bf.
            {
                bifurcated = true;
                // A bifurcated range is also marked as having no air-over motors.
                NoAirOverMotors = true; // Must choose DP to avoid later incorrect IDFN select.
            }

            if (dr[i++].ToString() == "Y")
                selectByThrust = true; // S37.

            efficiencyCategory = NumberUtilities.ParseRoundedInt(dr[i++].ToString()); // Eff_Cat.

            // Installation types.
            string installationType = dr[i++].ToString();
            if (installationType.Length > 0)
            {
                char Inst = installationType.ToCharArray()[0];
                // The first letter is the default, stored as its offset from 'A'. The letters
                // present then set the flags: "BA" gives defaultInstallation 1 with
                // installations[0] and [1] true, and letters after D set no flag.
                defaultInstallation = Inst - 65;

                // COMPATIBILITY.
                if (installationType.IndexOf('A') >= 0)
                    installations[0] = true;
                if (installationType.IndexOf('B') >= 0)
                    installations[1] = true;
                if (installationType.IndexOf('C') >= 0)
                    installations[2] = true;
                if (installationType.IndexOf('D') >= 0)
                    installations[3] = true;
            }

            if (dr[i++].ToString() == "Y")
                disableVsd = true; // DisableVSD.
            minOutletVelocity = NumberUtilities.ParseDouble(dr[i++].ToString()); // Min. outlet velocity.

            image = dr[i++].ToString(); // Image.
            drawing2D = dr[i++].ToString(); // Drawing_2D.
            drawing3D = dr[i++].ToString(); // Drawing_3D.
            webLink = dr[i++].ToString(); // W_link.
            model = dr[i++].ToString(); // Model.

            flowType = dr[i++].ToString(); // Flow_Type.
            sizeCategory = dr[i++].ToString(); // SizeCategory.

            // Motor/drive types.
            s = dr[i++].ToString().Split(cs);
            // An empty column splits into one empty string, leaving motorTypes {"", null, null,
            // null, null}. Entries past the fifth are dropped.
            for (int i2 = 0; (i2 < s.Length) && (i2 < 5); i2++)
                motorTypes[i2] = s[i2];

            // Impeller materials.
            s = dr[i++].ToString().Split(cs);
            // Follows the same rule as motor types. An empty column leaves impellerMaterials[0] as
            // "", which SupportsImpellerMaterial treats as no restriction.
            for (int i2 = 0; (i2 < s.Length) && (i2 < 5); i2++)
                impellerMaterials[i2] = s[i2];

            // Forms of running.
            sFC = dr[i++].ToString();
            if (sFC.Length > 0)
            {
                char[] ts1 = new char[1] { ';' }, ts2 = new char[1] { ';' };
                // A trailing ';' is trimmed before splitting, and the first entry becomes the
                // default form. For example, "R;L;" gives defaultForm 'R' and formsOfRunning {'R',
                // 'L'}. The array is sized to the entry count, but only the first two entries are
                // copied, so any further slots stay '\0'.
                s = sFC.TrimEnd(ts1).Split(ts2);
                this.defaultForm = s[0].ToCharArray()[0];
                formsOfRunning = new char[s.Length];
                for (int i2 = 0; (i2 < s.Length) && (i2 < 2); i2++) formsOfRunning[i2] = s[i2].ToCharArray()[0];
            }

            WindMillingAllowed = NumberUtilities.ParseBool(dr[i++].ToString()); // S1293.

            stages = NumberUtilities.ParseRoundedInt(dr[i++].ToString()); // Stages, A51.
            // A zero or unparsed stage count is stored as one stage.
            if (stages == 0) stages = 1;

            this.specialMode = dr[i++].ToString(); // Special_mode, A53.
            catalogueCode = dr[i++].ToString(); // CatalogueCode, C20.
            manufacturingCode = dr[i++].ToString(); // ManufacturingCode, C20.
            CaseCostCode = dr[i++].ToString(); // CaseCostCode, S28.
            MotorCostCode = dr[i++].ToString(); // MotorCostCode.
            ImpellerCostCode = dr[i++].ToString(); // ImpellerCostCode.
            TerminalCostCode = dr[i++].ToString(); // TerminalCostCode.
            KFactor = NumberUtilities.ParseDouble(dr[i++].ToString()); // KFactor.
            PressureAdjustFactor = NumberUtilities.ParseDouble(dr[i++].ToString());
            DbwAdjustment = NumberUtilities.ParseDouble(dr[i++].ToString());
            // An empty column gives -1 (no limit). A value of 0 sets the limit to 0 and also marks
            // the range as having no air-over motors.
            if (dr[i++].ToString() != "")
            {
                this.AirOverMaxTemp = NumberUtilities.ParseRoundedInt(dr[i - 1].ToString());
                if (this.AirOverMaxTemp == 0)
                    this.NoAirOverMotors = true;
            }
            else
                this.AirOverMaxTemp = -1;
        }
        catch (IndexOutOfRangeException)
        {
        }
    }// method.

    #endregion

    /// <summary>C22. Checks whether or not this range matches the criteria (intermediate condition object). Called from Fan.SelectRanges and FanRanges.</summary>
    public bool MatchesFilter(Item fc)
    {
        // A filter applies through the first mounting slot equal to fc.TypeCode. When TypeCode is
        // '\0', the first slot qualifies regardless of its content. If no slot matches, the range
        // is rejected.
        for (int i = 0; i < 3; i++)
        {
            if (mountingTypes[i] == fc.TypeCode || fc.TypeCode == '\0')
            {
                Condition condition;
                bool flag = true;
                // Every condition is evaluated, even after one fails; the range matches only if
                // all of them pass.
                foreach (object MPm in fc.Conditions)
                {
                    // Each entry of fc.Conditions is read as a Condition through an as-cast.
                    condition = MPm as Condition;
                    if (!MatchesCondition(condition.Name, condition.Value))
                        flag = false;
                }

                return flag;
            }
        }

        return false;
    }

    /// <summary>Checks whether or not this range object matches the supplied condition property and value. Called from above.</summary>
    public bool MatchesCondition(string s, string val)
    {
        // Only the first character of the value is compared, and an empty value becomes '\0'.
        char c = val.Length > 0 ? val.ToCharArray()[0] : '\0';
        switch (s)
        {
            case "ImpellerType":
                return c == impellerType;
            case "OperationType":
                // A range with no operation code ('\0') accepts any requested operation type.
                return c == operationType || operationType == '\0';
            case "DirectionType":
                return c == directionType;
            case "SpecialType":
                return c == specialType;
            case "OtherType":
                return c == otherType;
            case "SkinType":
                return c == skinType;
            case "TwinUnit":
                // For flag conditions, 'Y' requires the feature and any other value requires its
                // absence. So "N" rejects a twin-unit range.
                return (c == 'Y') == twinUnit;
            case "Lined":
                return (c == 'Y') == lined;
            case "ExplosionProof":
                return (c == 'Y') == explosionProof;
            case "BeltDriven":
                return (c == 'Y') == beltDriven;
        }

        // An unrecognised condition name returns false, which makes MatchesFilter reject the
        // range.
        return false;
    }

    #region "Miscellaneous."

    // A15. Adds a new fan case to the range's list of cases.
    public void AddRangeItem(object cls)
    {
        // The argument must be a ProductModel. After adding it, this range is stored as the
        // model's Range so the model can reach back to it.
        RangeItems.Add(cls);
        (cls as ProductModel).Range = this;
    }

    // A15. Returns a string that describes the fan type of the range.
    public string GetImpellerTypeName()
    {
        if (this.impellerType == 'A') return "Axial";
        if (this.impellerType == 'C') return "Centrifugal";
        if (this.impellerType == 'M') return "Mixed Flow";
        if (this.impellerType == 'V') return "Vent";
        if (this.impellerType == 'L') return "Laminar";
        return "?Unknown?";
    }

    // ====
    // SYNC: A23, A193, B22. Check if this range offers a given motor/drive type.
    public bool HasMotorType(string seleast)
    {
        // All five slots are compared with string equality; a null argument would match an
        // unfilled null slot.
        for (int i = 0; i < 5; i++)
        {
            if (seleast == motorTypes[i])
                return true;
        }

        return false;
    }

    // A192
    public bool SupportsImpellerMaterial(char m)
    {
        // An unrestricted range (first entry null or "") accepts any material, and a '\0' request
        // is accepted by every range.
        if (this.impellerMaterials[0] == null || this.impellerMaterials[0] == "")
        {
            return true;
        }
        else if (m == '\0')
        {
            return true;
        }
        else
        {
            // The character is compared as a one-letter string with each slot. For example,
            // materials {"S", "P", null, null, null} accept 'P' and reject 'A'.
            for (int i = 0; i < 5; i++)
            {
                char ch = m;
                if (ch.ToString().Equals(this.impellerMaterials[i]))
                {
                    return true;
                }
            }
        }
        return false;
    }

    // A15. Compares a value type (e.g. Guid) against the FanRange's ID.
    public bool MatchesId(System.ValueType s)
    {
        // A null argument is treated as Guid.Empty. Otherwise Guid.Equals(object) is true only for
        // a boxed Guid with the same value.
        if (s == null)
            return id.Equals(Guid.Empty);
        else
            return id.Equals(s);
    }

    public bool IsAxialPitch()
    {
        return pitchType == 'A'; // A54.
    }

    public bool IsAxialSpeed()
    {
        return speedType == 'A'; // A55.
    }

    public bool IsCentrifugalPitch()
    {
        return pitchType == 'C'; // A54.
    }

    /// <summary>For centrifugal fans only. Return ranges correct inlet flow type.</summary>
    /// <returns>0: SWSI, 1: DWSI, -1: Not centrifugal.</returns>
    public int FindDriveMountIndex()
    {
        if (IsCentrifugalPitch())
        {
            // Any 'D' in the three mounting slots makes the range DWSI (1).
            for (int MPi = 0; MPi < 3; MPi++)
                if (mountingTypes[MPi] == 'D')
                    return 1;
            // ASSUMPTION: Configuration C is always SWSI, if others are not.

            return 0;
        }

        return -1;
    }

    public bool IsBeltDriven()
    {
        return beltDriven; // Bd = Bt.
    }

    /// <summary>Twin unit support, A34.</summary>
    public bool IsTwinUnit()
    {
        return twinUnit; // T.
    }

    /// <summary>Bifurcated ducting support, S565.</summary>
    public bool IsBifurcated()
    {
        return bifurcated; // Bf.
    }

    public bool IsExplosionProof()
    {
        return explosionProof; // Ep.
    }

    public bool IsVentImpeller()
    {
        return impellerType == 'V';
    }

    public bool IsSelectByThrust()
    {
        return selectByThrust;
    }

    public bool SupportsInstallation(char c)
    {
        // The character's offset from 'A': 'A' gives 0 and 'C' gives 2.
        int i = c - 65;

        // The '\0' test comes before the null check, so an untyped request succeeds even when
        // installations is null. Letters outside A to D give false.
        if (c == '\0')
            return true; // Untyped class.
        else if (installations == null)
            return false;
        else if (i >= 0 && i < 4)
            return installations[i];
        else
            return false;
    }

    /// <summary>Obsolete flag.</summary>
    public bool IsObsolete()
    {
        return obsolete; // obsolete flag.
    }

    public bool IsRestricted()
    {
        // Isocalc and Both count as restricted. Both is also reported as partially enabled, and
        // only Spot counts as fully enabled.
        return enabledState == EnableState.Isocalc || enabledState == EnableState.Both;
    }

    public bool IsFullyEnabled()
    {
        return enabledState == EnableState.Spot;
    }

    public bool IsPartiallyEnabled()
    {
        return enabledState == EnableState.Both;
    }
    #endregion

    /// <summary>Generates hashtable of FanRange variables.</summary>
    public Hashtable ToHashtable()
    {
        // The keys match those read by the Hashtable constructor, so the result can be fed back
        // into it. specialMode and enabledState are not written.
        Hashtable sUtils1 = null;

        sUtils1 = new Hashtable();

        sUtils1.Add("FanRangeID", id);
        sUtils1.Add("Description", description);
        sUtils1.Add("BriefDesc", briefDescription);
        sUtils1.Add("Obsolete", obsolete);
        sUtils1.Add("PitchType", pitchType);
        sUtils1.Add("SpeedType", speedType);
        sUtils1.Add("ImpellerType", impellerType);
        sUtils1.Add("MountingType", mountingTypes);
        sUtils1.Add("OperationType", operationType);
        sUtils1.Add("DirectionType", directionType);
        sUtils1.Add("SpecialType", specialType);
        sUtils1.Add("OtherType", otherType);
        sUtils1.Add("SkinType", skinType);
        sUtils1.Add("TwinUnit", twinUnit);
        sUtils1.Add("Lined", lined);
        sUtils1.Add("ExplosionProof", explosionProof);
        sUtils1.Add("BeltDriven", beltDriven);
        sUtils1.Add("Image", image);
        sUtils1.Add("Drawing_2D", drawing2D);
        sUtils1.Add("Drawing_3D", drawing3D);
        sUtils1.Add("Weblink", webLink);
        sUtils1.Add("Model", model);
        sUtils1.Add("FlowType", flowType);
        sUtils1.Add("SizeCategory", sizeCategory);
        // Arrays are added by reference, so the table shares them with this range.
        sUtils1.Add("MotorTypes", motorTypes);
        sUtils1.Add("Installation", installations);
        sUtils1.Add("DefInstallation", defaultInstallation);
        sUtils1.Add("CatalogueCode", catalogueCode);
        sUtils1.Add("ManufCode", manufacturingCode);
        sUtils1.Add("CaseCostCode", CaseCostCode);
        sUtils1.Add("MotorCostCode", MotorCostCode);
        sUtils1.Add("ImpellerCostCode", ImpellerCostCode);
        sUtils1.Add("TerminalCostCode", TerminalCostCode);
        sUtils1.Add("KFactor", KFactor);
        sUtils1.Add("OrderIndex", orderIndex);
        sUtils1.Add("EfficiencyCategory", efficiencyCategory);
        sUtils1.Add("PressureAdjustFactor", PressureAdjustFactor);
        sUtils1.Add("dBWAdjustment", DbwAdjustment);
        sUtils1.Add("AirOverMaxTemp", AirOverMaxTemp);
        sUtils1.Add("NoAirOverMotors", NoAirOverMotors);
        sUtils1.Add("Bifurcated", bifurcated);
        sUtils1.Add("Stages", stages);
        sUtils1.Add("SelectByThrust", selectByThrust);
        sUtils1.Add("DisableVSD", disableVsd);
        sUtils1.Add("MinOutletVelocity", minOutletVelocity);
        sUtils1.Add("DefaultForm", defaultForm);
        sUtils1.Add("FormsOfRunning", formsOfRunning);
        sUtils1.Add("WindMilling", WindMillingAllowed);

        return sUtils1;
    }// D26.

    /// <summary>Returns a shallow copy of this instance.</summary>
    public FanRange Clone()
    {
        // MemberwiseClone copies field values only, so the arrays, RangeItems and Owner are shared
        // with the original.
        FanRange sRg1 = (FanRange)this.MemberwiseClone();
        return sRg1;
    }

    // ---
    // ComparerFN. Compares this object (fan range) to another object.
    // ImplementsIComparableCompareTo S244a.
    public virtual int CompareTo(object obj)
    {
        // The cast throws for a non-FanRange argument. Ranges with equal orderIndex compare as 0;
        // orderIndex 3 against 7 gives a negative result.
        FanRange MPrng = null;
        MPrng = (FanRange)obj;

        // It is important to use a numeric value so that fan ranges can come out in the same order
        // given by the range order.
        return orderIndex.CompareTo(MPrng.orderIndex);
    }// method.

    // ----
    // A53. Gets the image file for the range, if available.
    public System.Drawing.Image LoadImage(string bmp_tocc)
    {
        try
        {
            if (image == null)
                return null;
            if (image.Length == 0)
                return null;

            System.Drawing.Image MPImagin = null;
            // The prefix is joined to the file name with no separator, so it must end with one.
            // Only a missing file returns null; other load errors propagate.
            MPImagin = System.Drawing.Image.FromFile(bmp_tocc + image);
            return MPImagin;
        }
        catch (FileNotFoundException)
        {
            return null;
        }

    }

    /// <summary>
    /// Returns the Guid boxed as a ValueType, which suits MatchesId's parameter.
    /// </summary>
    public ValueType ID
    {
        get { return id; }
    }

    public string Description
    {
        set
        {
            // Setting a new name clears a brief description that differs from it, so the getter
            // then shows the new full name. For example, full "Axial 500", brief "AX500", set to
            // "Axial 560" gives brief "" and a displayed name of "Axial 560".
            description = value;
            if (!string.IsNullOrEmpty(briefDescription))
                if (!value.Equals(briefDescription))
                    briefDescription = string.Empty;
        }
        get
        {
            // The brief description is preferred when present; otherwise the full description is
            // returned.
            if (briefDescription == null || briefDescription == "")
                return description;
            return briefDescription;
        }
    }

    public string FullDescription
    {
        get { return description; }
    }

    public string FlowType
    {
        get { return flowType; }
        set { flowType = value; }
    }

    public EnableState Enabled
    {
        get { return enabledState; }
    }

    public string CatalogueCode
    {
        get { return catalogueCode; }
    }

    public string ManufacturingCode
    {
        get { return manufacturingCode; }
    }

    public string DrawingFile_2D
    {
        get { return drawing2D; }
    }

    public string DrawingFile_3D
    {
        get { return drawing3D; }
    }

    public string WebLink
    {
        get { return webLink; }
    }

    /// <summary>Support for Disable VSD hashtable item added for Variable Volume Flow Technology (v6.1 only).</summary>
    public bool DisableVSD
    {
        get { return disableVsd; }
    }

    public double MinOutletVelocity
    {
        get { return minOutletVelocity; }
    }

    public string Model
    {
        get { return model; }
    }

    public string SpecialMode
    {
        get { return specialMode == null ? "" : specialMode; }
    }

    public string SizeCategory
    {
        get { return sizeCategory; }
    }

    public char OtherType
    {
        get { return otherType; }
    }

    /// <summary>
    /// Converts the stored offset back to a letter: 0 gives 'A' and 2 gives 'C'.
    /// </summary>
    public char DefaultInstallation
    {
        // This is used to reset the DefInsCa combobox index (need a cleaner way to do this).
        get { return (char)(defaultInstallation + 65); }
    }

    public char DefaultImpellerMaterial
    {
        // The first character of the first material entry, or 'P' when the array or that entry is
        // empty.
        get { return impellerMaterials.Length > 0 ? (impellerMaterials[0].Length > 0 ? impellerMaterials[0].ToCharArray()[0] : 'P') : 'P'; }
    }

    public int EfficiencyCategoryID
    {
        get { return efficiencyCategory; }
    }

    public int NumberOfStages
    {
        // Reports one stage when the stored count is zero, matching the loaders' rule.
        get { return stages == 0 ? 1 : stages; }
    }

    public char SpecialType
    {
        get { return specialType; }
    }

    public char ImpellerType
    {
        get { return impellerType; }
        set { impellerType = value; }
    }

    public int OrderIndex
    {
        get { return orderIndex; }
    }

    public char DefaultForm
    {
        get { return defaultForm; }
    }

    public char[] GetFormsOfRunning()
    {
        // Returns the stored array itself, which is null if no forms were loaded.
        return formsOfRunning;
    }

    public bool WindMilling
    {
        get { return WindMillingAllowed; }
    }
}// class.
