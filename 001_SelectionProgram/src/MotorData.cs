/*
 * Describes electric motors for selection. MotorSizeData records which hub sizes and minimum
 * diameter a motor type and frame allow. MotorModel holds its ratings in two-slot arrays, one slot
 * per pole connection. A connection index chooses the slot that the speed, power, current and pole
 * properties read and write. SetOperatingPoint selects a frequency entry and a voltage table
 * entry, and these then drive Voltage, Frequency and the derating ratio applied to currents. Both
 * classes convert to and from a Hashtable; MotorModel can also load from a positional DataRow and
 * MotorSizeData from a string array.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;

[Serializable()]
[Version(2)]
public class MotorSizeData
{
    public string motorType;
    public string frame;
    public int shaft;
    /// <summary>
    /// Hub sizes as free text; an empty string means that any hub size is allowed.
    /// </summary>
    public string hubSizes;
    public int minDiameter;

    public MotorSizeData(string m, string f)
    {
        motorType = m;
        frame = f;
        hubSizes = "";        
    }

    public MotorSizeData(Hashtable h)
    {
        motorType = "";
        frame = "";
        hubSizes = "";

        motorType = (string)h["MotorType"];
        frame = (string)h["Frame"];
        shaft  = (int)h["Shaft"];
        hubSizes = (string)h["HubSizes"];
        minDiameter = (int)h["MinDia"];
    }

    /// <summary>
    /// Reads the values in column order: motor type, frame, shaft, hub sizes, minimum diameter. A
    /// short array leaves the later fields at their defaults.
    /// </summary>
    public MotorSizeData(string[] data)
    {
        int counter = 0;
        motorType = "";
        frame = "";
        hubSizes = "";

        try
        {
            motorType = data[counter];
            counter++;
            frame = data[counter];
            counter++;

            string temp;

            temp = data[counter];
            counter++;
            shaft = NumberUtilities.ParseRoundedInt(temp);

            hubSizes = data[counter];
            counter++;

            temp = data[counter];
            counter++;
            minDiameter = NumberUtilities.ParseRoundedInt(temp);
        }
        catch (IndexOutOfRangeException)
        {            
        }
    }

    public Hashtable ToHashtable()
    {
        Hashtable result = null;

        result = new Hashtable();

        result.Add("MotorType", motorType);
        result.Add("Frame", frame);
        result.Add("Shaft", shaft);
        result.Add("HubSizes", hubSizes);
        result.Add("MinDia", minDiameter);      

        return result;
    }

    /// <summary>
    /// Matches by searching for the decimal text of size inside hubSizes. For example, with
    /// hubSizes "3;5", size 5 is allowed and size 4 is not.
    /// </summary>
    public bool IsHubSizeAllowed(int size)
    {
        if (hubSizes == "")
        {
            return true;
        }

        int x = size;

        return hubSizes.IndexOf(x.ToString()) > -1;
    }
}

[Serializable()]
[Version(7)]
public class MotorModel : IComparable
{
    /// <summary>
    /// Standard supply voltages that GetRatedVoltage returns for 1-phase and 3-phase supply at 50
    /// Hz and 60 Hz.
    /// </summary>
    public static int Voltage1Ph50Hz = 240;
    public static int Voltage3Ph50Hz = 415;

    public static int Voltage1Ph60Hz = 220;
    public static int Voltage3Ph60Hz = 400;

    public enum OperatingMode { Primary = 1, Secondary = 0 };

    public string MotorCode
    {
        get
        {
            return motorCode;
        }
    }

    public double SpecialPrice { set; get; }

    /// <summary>
    /// Efficiency at 50, 75, 100 and 125 percent load, as passed to SetEfficiencyValues.
    /// </summary>
    public double[] efficiencyValues;
    /// <summary>
    /// When true, AirOverPower, AirOverPowerDisplay and GetPowerAt ignore the air-over ratings,
    /// even for a TEAO enclosure.
    /// </summary>
    public bool airOverDisabled;
    public StringCollection notes;

    private string motorCode;
    /// <summary>
    /// Up to five motor type codes; HasMotorType checks all five slots.
    /// </summary>
    private string[] motorTypes;
    private EnableState enabled;
    /// <summary>
    /// Number of phases, normally 1 or 3. GetRatedVoltage returns any other value unchanged.
    /// </summary>
    private int eSupply;
    /// <summary>
    /// FreqArray holds up to two frequencies. VoltageArray and V60Hz are the voltage tables for
    /// non-60 Hz and 60 Hz supply, with up to five entries each; entry 0 is the reference that
    /// VoltageRatio divides by.
    /// </summary>
    private int[] FreqArray;
    private int[] VoltageArray;
    private int[] V60Hz;
    /// <summary>
    /// Turned on by the DataRow constructor only when its column reads "-1". When on, currents are
    /// scaled by VoltageRatio for the selected voltage.
    /// </summary>
    private bool derate;
    /// <summary>
    /// A value of 1 means TEAO; any other value reads as TEFC.
    /// </summary>
    private int enclosure;
    private int padMounted;
    private int variant;
    private string frame;
    /// <summary>
    /// 0 means single speed. Any value above 0 means two pole counts, held in motorPoles[0] and
    /// motorPoles[1].
    /// </summary>
    private int speedType;
    private int powerType;
    private int frameType;
    /// <summary>
    /// Each of these arrays has two slots, indexed by connection.
    /// </summary>
    private int[] motorPoles;
    private int[] Speeds;
    private double[] Pout;
    private double[] AoPout;
    private double[] AOPowerDisplay;
    private double[] FLC;
    /// <summary>
    /// LRC holds a multiple of FLC, not a current in amps; StartCurrentDOL multiplies the two.
    /// </summary>
    private double[] LRC;
    private string startUpType;
    private double Capacitance;
    private int MaxAmbTemp;
    private double AOMinVelocity;
    /// <summary>
    /// Set by the DataRow constructor when its column reads "1" or "-1". IsVsdCompatible also
    /// requires a non-zero phase count.
    /// </summary>
    private bool vsdC;
    private double weight;
    private string wiring;
    /// <summary>
    /// Efficiency polynomial coefficients, lowest power first; EfficiencyAt evaluates them.
    /// </summary>
    private double[] poly;
    /// <summary>
    /// Selects slot 0 or slot 1 of the per-connection arrays.
    /// </summary>
    private int connection;
    /// <summary>
    /// Selected positions in the current voltage table and in FreqArray; -1 means none selected.
    /// Only the Hashtable constructor defaults these to -1; the other constructors leave them at 0.
    /// </summary>
    private int voltageIndex;
    private int freqIndex;
    private MotorDefinition dataType;
    private MotorSizeData dataSize;

    #region Properties

    public EnableState Enabled
    {
        get
        {
            return enabled;
        }
    }

    //Electric Supply
    public int Phase
    {
        get { return eSupply; }
        set { eSupply = value; }
    }

    public int Voltage
    {
        get
        {
            // Returns the selected table entry when an index is set and that entry is non-zero;
            // otherwise returns the rated voltage for the phase count and the current Frequency.
            if ((voltageIndex > -1) && (getCurrentVoltageTable()[voltageIndex] > 0))
            {
                return getCurrentVoltageTable()[voltageIndex];
            }

            return GetRatedVoltage();
        }
        set
        {
            // Which table is written depends on Frequency, so set Frequency before Voltage. When
            // no index is set, the value is dropped.
            if (voltageIndex > -1)
            {
                getCurrentVoltageTable()[voltageIndex] = value;
            }
        }
    }

    public int Frequency
    {
        get
        {
            // Falls back to 50 when no index is set or the selected entry is 0.
            if ((freqIndex > -1) && (FreqArray[freqIndex] > 0))
            {
                return FreqArray[freqIndex];
            }

            return 50;
        }
        set
        {
            if (freqIndex > -1)
            {
                FreqArray[freqIndex] = value;
            }
        }
    }

    public string EnclosureType
    {
        get
        {
            if (enclosure == 1) return "TEAO";
            else return "TEFC";
        }
    }
    public int Speed
    {
        get
        {
            return Speeds[connection];
        }
        set
        {
            Speeds[connection] = value;
        }
    }

    public string ElectricSupply
    {
        get
        {
            return Voltage + "V " + Phase + "ph " + Frequency + "Hz";
        }
    }

    public string PoleSpeed
    {
        get
        {
            // Gives "4 pole" for a single-speed 4-pole motor and "-" when the count is 0. A
            // two-speed motor gives "4/6 pole" whatever the connection.
            string result;

            if (speedType == 0)
            {
                if (MotorPoles == 0)
                {
                    result = "-";
                }
                else
                {
                    result = MotorPoles + " pole";
                }
            }
            else
            {
                result = motorPoles[0] + "/" + motorPoles[1] + " pole";
            }

            return result;
        }
        set
        {
            // A value with a slash, such as "4/6 pole", is cut before the first 'P' of its
            // upper-case form and split into 4 and 6, and the motor is marked two-speed. A slash
            // value that does not split into exactly two parts is ignored. Any other value sets
            // only the current connection's count after " pole" is removed, and leaves speedType
            // unchanged.
            string text = null;
            string[] parts = null;

            if (value.Contains("/"))
            {
                text = value.ToUpper();
                if (text.Contains("POLE"))
                {
                    text = text.Substring(0, text.IndexOf('P')).TrimEnd();
                }

                parts = text.Split(new char[] { '/' });
                if ((parts != null) && (parts.Length == 2))
                {
                    motorPoles[0] = NumberUtilities.ParseRoundedInt(parts[0]);
                    motorPoles[1] = NumberUtilities.ParseRoundedInt(parts[1]);
                    speedType = 1;
                }
            }
            else
            {
                int poles = 0;
                if (int.TryParse(value.Replace(" pole", ""), out poles))
                {
                    motorPoles[connection] = poles;
                }
            }
        }
    }

    public int MotorPoles
    {
        get
        {
            return motorPoles[connection];
        }
    }

    public int MotorPolesCode
    {
        get
        {
            if (speedType == 0)
            {
                return motorPoles[connection];
            }

            // Two-speed codes join the digits: poles 4 and 6 give 46, and poles 2 and 12 give 212.
            return int.Parse(motorPoles[0].ToString() + motorPoles[1].ToString());
        }
    }

    public int Size
    {
        get { return variant; }
    }

    public string Frame
    {
        get { return frame; }
        set { frame = value; }
    }

    public int SpeedType
    {
        get { return speedType; }
    }

    public int PowerType
    {
        get { return powerType; }
    }

    public double AirOverMinVelocity
    {
        get { return AOMinVelocity; }
    }

    public double Power
    {
        get
        {
            return Pout[connection];
        }
        set
        {
            Pout[connection] = value;
        }
    }

    public double PowerDisplay
    {
        get
        {
            // Power is held in unit code 0, the unit the DataRow constructor converts into. For
            // FrameType 1, which FrameTypeUnit labels hp, the getter converts to unit 1 and rounds
            // to two decimals; the setter converts the other way before storing.
            double pwr = Pout[connection];

            //Is this a NEMA motor?
            if (FrameType == 1)
            {
                pwr = Math.Round(UnitConverter.ConvertPower(pwr, 0, 1), 2);
            }

            return pwr;
        }
        set
        {
            //Is this a NEMA motor?
            if (FrameType == 1)
            {
                value = Math.Round(UnitConverter.ConvertPower(value, 1, 0), 2);
            }

            Pout[connection] = value;
        }
    }

    public double AirOverPower
    {
        get
        {
            // Only a TEAO enclosure with air-over enabled reports air-over power; the setter
            // stores the value whatever the enclosure.
            if ((EnclosureType == "TEAO") && (!this.airOverDisabled))
            {
                return AoPout[connection];
            }
            else
            {
                return 0;
            }
        }
        set
        {
            AoPout[connection] = value;
        }
    }

    public double AirOverPowerDisplay
    {
        get
        {
            double aopwrresult = 0;
            if ((EnclosureType == "TEAO") && (!this.airOverDisabled))
            {
                //If value is a 0 in this spot, then the value is 50Hz only, so get power from other value.
                if (AOPowerDisplay[connection] == 0)
                {
                    aopwrresult = AoPout[connection];
                }
                else
                {
                    aopwrresult = AOPowerDisplay[connection];
                }
                //Is this a NEMA motor?
                if (FrameType == 1)
                {
                    aopwrresult = Math.Round(UnitConverter.ConvertPower(aopwrresult, 0, 1), 2);
                }
            }

            return aopwrresult;
        }
        set
        {
            //Is this a NEMA motor?
            if (FrameType == 1)
            {
                // Only the display figure is stored; AoPout is left as it is.
                value = Math.Round(UnitConverter.ConvertPower(value, 1, 0), 2);
            }

            AOPowerDisplay[connection] = value;
        }
    }

    public string FrameTypeUnit
    {
        get
        {
            string result = null;

            result = "kW";
            if (FrameType == 1)
            {
                result = "hp";
            }

            return result;
        }
    }

    public string FrameTypeName
    {
        get
        {
            string result = null;

            result = "IEC";
            if (FrameType == 1)
            {
                result = "NEMA";
            }

            return result;
        }
    }

    public double FullLoadCurrent
    {
        get
        {
            // The stored figure is at the reference voltage. The getter scales it up by
            // VoltageRatio and the setter divides that ratio back out, so setting a value and then
            // reading it returns the same value.
            return FLC[connection]*VoltageRatio;
        }
        set
        {
            FLC[connection] = value/VoltageRatio;
        }
    }

    public double FullLoadCurrentAO
    {
        get
        {
            // Scales the current by the ratio of air-over power to standard power. For example,
            // FLC 10 A, air-over display 5.5 and Pout 4 give 10 × 1.375 = 13.75 A. The result is 0
            // when AirOverPowerDisplay is 0.
            return FullLoadCurrent * (AirOverPowerDisplay / Pout[connection]);
        }
        set
        {
            FullLoadCurrent = value / (AirOverPowerDisplay / Pout[connection]);
        }
    }

    public double StartCurrentDOL
    {
        get
        {
            // LRC is the starting multiple, so FLC 10 A and LRC 6 at ratio 1 give 60 A. The setter
            // solves for LRC using the stored FLC, so FLC must be set first.
            return FLC[connection] * LRC[connection]*VoltageRatio;
        }
        set
        {
            LRC[connection] = value / FLC[connection]/VoltageRatio;
        }
    }

    public double VoltageRatio
    {
        get
        {
            int[] volts = null;
            double ratio = 1;

            // The ratio stays 1 unless derating is on and an entry past the reference is selected.
            // For example, a table of 415 and 380 with index 1 gives 415 / 380 ≈ 1.092, so
            // currents read about 9% higher.
            if ((derate) && (voltageIndex > 0))
            {
                volts = getCurrentVoltageTable();
                if (volts[voltageIndex] != 0)
                {
                    ratio = (volts[0] * 1.0) / ((volts[voltageIndex]) * 1.0);
                }                
            }

            return ratio;
        }
    }

    public double Weight
    {
        get { return weight; }
        set { weight = value; }
    }

    public bool PadMounted
    {
        get
        {
            return padMounted == 1;
        }
    }

    public bool Derate
    {
        get { return derate; }
    }

    public MotorDefinition Type
    {
        get
        {
            MotorDefinition result;

            // With no definition stored, a fresh default "DEF" definition is returned on each call
            // and is not kept.
            if (dataType == null)
            {
                result = new MotorDefinition("DEF", "");
            }
            else
            {
                result = dataType;
            }
            return result;
        }

        set
        {
            //if motor type match then set
            if (HasMotorType(value.MotorType))
            {
                // A definition whose MotorType is not among this motor's types is ignored without
                // error.
                dataType = value;
            }
        }
    }

    public MotorSizeData SizeData
    {
        get
        {
            MotorSizeData result;

            if (dataSize == null)
            {
                result = null;
            }
            else
            {
                result = dataSize;
            }
            return result;
        }

        set
        {
            //if motor type and frame match then set
            if (HasMotorType(value.motorType) && value.frame.Equals(frame))
            {
                // Needs both a matching motor type and an exact frame match; otherwise the current
                // size data is kept.
                dataSize = value;
            }
        }
    }

    public string StartUpType
    {
        get { return startUpType; }
        set { startUpType = value; }
    }

    public int FrameType
    {
        get { return frameType; }
        set { frameType = value; }
    }
    
    #endregion  //Properties

    public MotorModel WithConnection(int c)
    {
        MotorModel result = null;

        // MemberwiseClone shares every array with this instance, so setting Power, Speed or a
        // current on the result also changes this model. DeepCopy gives separate pole, speed,
        // power, current and voltage arrays.
        result = (MotorModel)this.MemberwiseClone();

        result.connection = c;

        return result;
    }

    public MotorModel DeepCopy()
    {
        MotorModel result = null;

        result = (MotorModel)this.MemberwiseClone();
        result.motorPoles = (int[])result.motorPoles.Clone();
        result.Speeds = (int[])result.Speeds.Clone();
        result.Pout = (double[])result.Pout.Clone();
        result.AoPout = (double[])result.AoPout.Clone();
        result.FLC = (double[])result.FLC.Clone();
        result.LRC = (double[])result.LRC.Clone();
        // Type returns a default definition when none is stored, so the copy's dataType comes from
        // CloneMotor on that default rather than staying null.
        result.dataType = Type.CloneMotor();
        result.VoltageArray=(int[])result.VoltageArray.Clone();
        result.V60Hz = (int[])result.V60Hz.Clone();

        return result;
    }

    //Return the standard supply voltage for the phase and frequency
    public int GetRatedVoltage()
    {
        return GetRatedVoltage(Frequency);
    }

    /// <summary>Any frequency but 60 gives the 50 Hz voltage.</summary>
    public int GetRatedVoltage(int frequency)
    {
        //For 60Hz
        if (frequency == 60)
        {
            // For example, 3-phase supply at 60 Hz gives 400 V, and at 50 Hz gives 415 V. A phase
            // value other than 1 or 3, such as the 0 set by the default constructor, is returned
            // unchanged as the voltage.
            if (eSupply == 1)
            {
                return Voltage1Ph60Hz;
            }
            else if (eSupply == 3)
            {
                return Voltage3Ph60Hz;
            }
            else
                return eSupply;
        }

        //For 50Hz
        if (eSupply == 1)
        {
            return Voltage1Ph50Hz;
        }
        else if (eSupply == 3)
        {
            return Voltage3Ph50Hz;
        }
        else
            return eSupply;
    }

    public Hashtable ToHashtable()
    {
        Hashtable result = null;

        result = new Hashtable();

        // The arrays are added by reference, so later changes to the model's arrays also show in
        // this table. The key names must match those that the Hashtable constructor reads.
        result.Add("MotorCode", motorCode);
        // Saved under MotorType2; the Hashtable constructor also accepts a single MotorType
        // string.
        result.Add("MotorType2", motorTypes);
        result.Add("Phase", eSupply);
        result.Add("Frequencies", FreqArray);
        result.Add("Voltages", VoltageArray);
        result.Add("Voltages60Hz", V60Hz);
        result.Add("EnclosureType", enclosure);
        result.Add("Size", variant);
        result.Add("Frame", frame);
        result.Add("SpeedType", speedType);
        result.Add("PowerType", powerType);
        result.Add("MotorPoles", motorPoles);
        result.Add("Speed", Speeds);
        result.Add("Power", Pout);
        result.Add("AOPower", AoPout);
        result.Add("AOPowerDisplay", AOPowerDisplay);
        result.Add("FLC", FLC);
        result.Add("LRC", LRC);
        result.Add("Capacitor", Capacitance);
        result.Add("MaxTemp", MaxAmbTemp);
        result.Add("AOMinVelocity", AOMinVelocity);
        result.Add("VSDCompatible", vsdC);
        result.Add("Weight", weight);
        result.Add("WiringDiagram", wiring);
        result.Add("EfficiencyPoly", poly);
        result.Add("DisableAO", airOverDisabled);

        result.Add("Connection", connection);

        result.Add("VoltageIndex", voltageIndex);
        result.Add("FreqIndex", freqIndex);

        if (dataType != null)
        {
            result.Add("TypeData", dataType.ToHashtable());
        }

        if (dataSize != null)
        {
            result.Add("SizeData", dataSize.ToHashtable());
        }

        result.Add("EfficiencyValues", efficiencyValues);
        result.Add("SpecialPrice", SpecialPrice);

        result.Add("StartUpType", startUpType);
        result.Add("FrameType", frameType);

        return result;
    }
    
    #region Publics
    //For use when reading from database, fills the relavant variables
    public MotorModel(string motor, string frameCode, int size, int frameTypeCode, double initialPower, int volt,
                          int phase, int freq, double flcInitial, double lrcInitial, int poles)
    {
        // initialise must run first, because the assignments below write into the arrays it
        // allocates. Only slot 0 is filled here.
        initialise();

        //Assign Values
        this.motorTypes[0] = motor;
        this.variant = size;
        this.eSupply = phase;
        this.frame = frameCode;
        this.frameType = frameTypeCode;

        this.VoltageArray[0] = volt;
        this.FreqArray[0] = freq;

        this.Pout[0] = initialPower;
        this.motorPoles[0] = poles;

        this.FLC[0] = flcInitial;
        this.LRC[0] = lrcInitial;
    }

    public MotorModel(string motor, string frame1, int variant, double pdolIn, int volt, int phase,
        int freq, double currentOther, double lrcOther, int poles)
    {
        // Fills the same fields as the previous constructor except frameType, which stays at 0.
        initialise();

        //Assign values
        this.motorTypes[0] = motor;
        this.variant = variant;
        this.eSupply = phase;
        this.frame = frame1;
        this.VoltageArray[0] = volt;
        this.FreqArray[0] = freq;
        this.Pout[0] = pdolIn;
        this.motorPoles[0] = poles;

        this.FLC[0] = currentOther;
        this.LRC[0] = lrcOther;
    }

    //Class Constructer 
    //(from database import into a variable)
    public MotorModel()
    {
        initialise();

        //Setup the important inits
        this.motorCode = "(none)";

        this.eSupply = 0;

        this.speedType = 0;

        this.connection = 0;

        // -1 marks an unknown power type; the DataRow constructor writes a parsed number, or 1 or
        // 0.
        this.powerType = -1;

        this.frameType = 0;
        this.frame = "(none)";
    }

    //Class Constructor (from a saved hashtable)
    public MotorModel(Hashtable h)
    {
        // Each cast unboxes, so values must be stored with the exact types that ToHashtable
        // writes. Voltages60Hz defaults to the same array object as Voltages, and AOPowerDisplay
        // defaults to a zeroed two-slot array.
        initialise();

        motorCode = "";
        frame = "";
        wiring = "";

        motorCode = (string)h["MotorCode"];
        if (h.Contains("MotorType"))
        {
            motorTypes[0] = (string)h["MotorType"];
        }
        else
        {
            motorTypes = (string[])h["MotorType2"];
        }
        eSupply = (int)h["Phase"];
        FreqArray = (int[])h["Frequencies"];
        VoltageArray = (int[])h["Voltages"];
        V60Hz = (int[])NumberUtilities.GetValueOrDefault(h, "Voltages60Hz", VoltageArray);
        enclosure = (int)h["EnclosureType"];
        variant = (int)h["Size"];
        frame = (string)h["Frame"];
        speedType = (int)h["SpeedType"];
        powerType = (int)h["PowerType"];
        motorPoles = (int[])h["MotorPoles"];
        Speeds = (int[])h["Speed"];
        Pout = (double[])h["Power"];
        AoPout = (double[])h["AOPower"];
        AOPowerDisplay = (double[])NumberUtilities.GetValueOrDefault(h, "AOPowerDisplay", new double[2]);
        FLC = (double[])h["FLC"];
        LRC = (double[])h["LRC"];
        Capacitance = (double)h["Capacitor"];
        MaxAmbTemp = (int)h["MaxTemp"];
        AOMinVelocity = (double)h["AOMinVelocity"];
        vsdC = (bool)h["VSDCompatible"];
        weight = (double)h["Weight"];
        if (h.Contains("WiringDiagram"))
        {
            wiring = (string)h["WiringDiagram"];
        }
        poly = (double[])h["EfficiencyPoly"];
        airOverDisabled = (bool)NumberUtilities.GetValueOrDefault(h, "DisableAO", false);
        connection = (int)h["Connection"];
        voltageIndex = (int)NumberUtilities.GetValueOrDefault(h, "VoltageIndex", -1);
        freqIndex = (int)NumberUtilities.GetValueOrDefault(h, "FreqIndex", -1);

        if (h.Contains("TypeData"))
        {
            dataType = new MotorDefinition((Hashtable)h["TypeData"]);
        }

        if (h.Contains("SizeData"))
        {
            dataSize = new MotorSizeData((Hashtable)h["SizeData"]);
        }

        // The default length comes from the array that initialise allocated, so this line must
        // stay after initialise.
        efficiencyValues = NumberUtilities.GetValueOrDefault(h, "EfficiencyValues", new double[efficiencyValues.Length]) as double[];
        SpecialPrice = (double)NumberUtilities.GetValueOrDefault(h, "SpecialPrice", 0d);

        //Clear tiny current values
        for (int i = 0; i < 2; i++)
        {
            // Values below one millionth are cleared to 0, and this also turns any negative
            // current into 0.
            if (FLC[i] < 1e-06)
            {
                FLC[i] = 0;
            }

            if (LRC[i] < 1e-06)
            {
                LRC[i] = 0;
            }
        }

        startUpType = (string)NumberUtilities.GetValueOrDefault(h, "StartUpType", "");
        frameType = (int)NumberUtilities.GetValueOrDefault(h, "FrameType", 0);
    }

    //Class Constructor (from database or network import into a DataRow)
    //Assigning row elements to variables
    public MotorModel(DataRow temp)
    {
        // Columns are read by position. A row with fewer columns stops at the first missing index
        // and leaves the rest at their defaults, while a format error from int.Parse propagates to
        // the caller.
        int counter;
        string[] temparray;
        char[] sepchar;

        temparray = null;

        initialise();

        sepchar = new char[1];
        sepchar[0] = ';';

        try
        {
            connection = 0;

            motorCode = "";
            frame = "";
            wiring = "";

            // Column order: code, types, enabled state, phases, frequencies, 50 Hz voltages, 60 Hz
            // voltages, derate flag, enclosure, pad mounting, size, frame, frame type, speed type,
            // power type, seven columns per connection, start-up type, capacitance, maximum
            // temperature, air-over minimum velocity, VSD flag, weight, wiring and eight
            // polynomial coefficients.
            counter = 0;

            //Motorcode
            motorCode = temp[counter].ToString().Trim();
            counter++;

            //Motor Type Array
            temparray = temp[counter].ToString().Split(sepchar);

            // Entries past the fifth are dropped; when there are fewer, the remaining slots stay
            // null.
            for (int i = 0; ((i < temparray.Length) && (i < 5)); i++)
            {
                motorTypes[i] = temparray[i];
            }
            counter++;

            //Enabled state of motor
            enabled = (EnableState)NumberUtilities.ParseRoundedInt(temp[counter].ToString());
            counter++;

            //Number of phases
            eSupply = int.Parse(temp[counter].ToString());
            counter++;

            //Freqency Array
            temparray = temp[counter].ToString().Split(sepchar);
            for (int i = 0; ((i < temparray.Length) && (i < 2)); i++)
            {
                FreqArray[i] = NumberUtilities.ParseRoundedInt(temparray[i]);
            }
            counter++;

            //Voltage Array
            temparray = temp[counter].ToString().Split(sepchar);
            for (int i = 0; ((i < temparray.Length) && (i < 5)); i++)
            {
                this.VoltageArray[i] = NumberUtilities.ParseRoundedInt(temparray[i]);
            }
            counter++;

            //Voltage Array 60Hz
            temparray = temp[counter].ToString().Split(sepchar);
            for (int i = 0; ((i < temparray.Length) && (i < 5)); i++)
            {
                this.V60Hz[i] = NumberUtilities.ParseRoundedInt(temparray[i]);
            }
            counter++;

            //Start Derate
            this.derate = temp[counter].ToString() == "-1";
            counter++;

            //Enclosure Type
            enclosure = int.Parse(temp[counter].ToString());
            counter++;

            //PadMounted
            padMounted = NumberUtilities.ParseRoundedInt(temp[counter].ToString());
            counter++;

            //Size
            variant = NumberUtilities.ParseRoundedInt(temp[counter].ToString());
            counter++;

            //Frame
            frame = temp[counter].ToString();
            counter++;

            //FrameType
            frameType = NumberUtilities.ParseRoundedInt(temp[counter].ToString());
            counter++;            

            //Speed_Type
            speedType = int.Parse(temp[counter].ToString());
            counter++;

            //Power Type
            if (!int.TryParse(temp[counter].ToString(), out powerType))
            {
                // A non-numeric power type reads as 1 for "S" and as 0 for anything else.
                if (temp[counter].ToString() == "S")
                {
                    powerType = 1;
                }
                else
                {
                    powerType = 0;
                }
            }
            // The next seven columns repeat for connection 0 and then connection 1. The three
            // power columns are converted from the FrameType unit to unit 0, which is why
            // frameType is read before them.
            counter++;

            //Connection Index
            for (int i = 0; i < 2; i++)
            {
                //Motor Pole Connection Type
                motorPoles[i] = NumberUtilities.ParseRoundedInt(temp[counter].ToString());
                counter++;

                //Pole Speed
                Speeds[i] = NumberUtilities.ParseRoundedInt(temp[counter].ToString());
                counter++;

                //Power
                Pout[i] = UnitConverter.ConvertPower(NumberUtilities.ParseDouble(temp[counter].ToString()), FrameType, 0);
                counter++;

                //AirOver power (for IEC)
                AoPout[i] = UnitConverter.ConvertPower(NumberUtilities.ParseDouble(temp[counter].ToString()), FrameType, 0);
                counter++;

                //Display AO Power
                AOPowerDisplay[i] = UnitConverter.ConvertPower(NumberUtilities.ParseDouble(temp[counter].ToString()), FrameType, 0);
                counter++;

                //Full load current
                FLC[i] = NumberUtilities.ParseDouble(temp[counter].ToString());
                counter++;

                //LRC
                LRC[i] = NumberUtilities.ParseDouble(temp[counter].ToString());
                counter++;

            }

            // A motor with no power on the first connection starts on connection 1.
            if (Pout[0] == 0)
            {
                connection = 1;
            }

            //StartupType        
            startUpType = temp[counter].ToString();
            counter++;

            //Capacitance
            Capacitance = NumberUtilities.ParseDouble(temp[counter].ToString());
            counter++;

            //MaxTemp
            MaxAmbTemp = NumberUtilities.ParseRoundedInt(temp[counter].ToString());
            counter++;

            //AoMinVelocity
            AOMinVelocity = NumberUtilities.ParseDouble(temp[counter].ToString());
            counter++;

            //vsdCompatible
            if ((temp[counter].ToString() == "1") || (temp[counter].ToString() == "-1")) vsdC = true;
            counter++;

            //Weight
            weight = NumberUtilities.ParseDouble(temp[counter].ToString());
            counter++;

            //Wiring
            wiring = temp[counter].ToString();
            counter++;

            //Poly
            for (int i = 0; i < 8; i++)
            {
                // Fills all eight poly slots; SetEfficiencyValues later replaces poly with six
                // coefficients.
                poly[i] = NumberUtilities.ParseDouble(temp[counter].ToString());
                counter++;
            }
        }
        catch (IndexOutOfRangeException)
        {
            
        }
    }
    #endregion

    /// <summary>
    /// Allocates every array at its fixed size. Each constructor calls this before writing any
    /// slot, and the Hashtable constructor then replaces most of the arrays with the saved ones.
    /// </summary>
    private void initialise()
    {
        motorTypes = new string[5];
        FreqArray = new int[2];
        VoltageArray = new int[5];
        V60Hz = new int[5];
        motorPoles = new int[2];
        Speeds = new int[2];
        Pout = new double[2];
        AoPout = new double[2];
        AOPowerDisplay = new double[2];
        FLC = new double[2];
        LRC = new double[2];
        poly = new double[8];
        efficiencyValues = new double[4];
        this.notes = new StringCollection();
    }

    private int[] getCurrentVoltageTable()
    {
        int[] result;

        // The table is chosen by the current Frequency, so changing freqIndex also switches the
        // table that Voltage and VoltageRatio use.
        if (Frequency == 60)
        {
            result = V60Hz;
        }
        else
        {
            result = VoltageArray;
        }

        return result;
    }

    /// <summary>
    /// Throws InvalidCastException when obj is not a MotorModel. Size is compared only when both
    /// sizes are non-zero; otherwise, or on a tie, each model's Power on its current connection
    /// decides.
    /// </summary>
    public int CompareTo(Object obj)
    {
        int result;
        MotorModel temp;

        temp = (MotorModel)obj;
        result = 0;

        if (result == 0)
        {
            if ((variant != 0) && (temp.variant != 0))
            {
                result = variant.CompareTo(temp.variant);
            }

            if (result == 0)
            {
                result = Power.CompareTo(temp.Power);
            }
        }
        
        return result;
    }

    /// <summary>
    /// Only positive values become curve points at their load percentage. poly is replaced by a
    /// six-coefficient array taken from the fitted curve, so EfficiencyAt then sums six terms
    /// instead of eight.
    /// </summary>
    public void SetEfficiencyValues(double val50, double val75, double val100, double val125)
    {
        EfficiencyCurveBuilder polymath;
        EfficiencyCurve data;

        this.efficiencyValues[0] = val50;
        this.efficiencyValues[1] = val75;
        this.efficiencyValues[2] = val100;
        this.efficiencyValues[3] = val125;

        polymath = new EfficiencyCurveBuilder();
        if (val50 > 0) polymath.AddPoint(50,val50);
        if (val75 > 0) polymath.AddPoint(75,val75);
        if (val100 > 0) polymath.AddPoint(100,val100);
        if (val125 > 0) polymath.AddPoint(125,val125);

        data = polymath.Analyse();//This is where the poly is actually created

        this.poly = new double[6];
        for (int i = 0; i < 6; i++)
        {
            this.poly[i] = data.GetCoefficient(i);
        }
    }

    public void SetSecondaryPole(double flc, double lrc, int poles, int speed)
    {
        // Fills only slot 1 and marks the motor two-speed; Pout[1] and the air-over values for
        // that slot are not set here.
        speedType = 1;
        motorPoles[1] = poles;
        FLC[1] = flc;
        LRC[1] = lrc;
        Speeds[1] = speed;
    }

    /// <summary>
    /// Evaluates poly as a polynomial in val. For example, with poly 50 and 0.5 and the rest 0, val
    /// 75 gives 50 + 37.5 = 87.5. Any result below 0 or above 100 returns 0.
    /// </summary>
    public double EfficiencyAt(double val)
    {
        double result = 0;

        for (int i = 1; i < poly.Length; i++)
        {
            result += poly[i] * Math.Pow(val, i);
        }

        result += poly[0];

        if ((result >= 0) && (result <= 100))
        {
            return result;
        }
        else
        {
            return 0;
        }
    }

    public double GetSpeedRatio()
    {
        // Gives the other connection's speed divided by the current one. For example, speeds 1440
        // and 960 give 0.667 on connection 0 and 1.5 on connection 1. A single-speed motor gives
        // 1.
        if (IsMultiPole())
        {
            if (connection == 1)
            {
                return Speeds[0]*1.0 / (Speeds[1] * 1.0);
            }

            return Speeds[1]*1.0 / (Speeds[0] * 1.0);            
        }
        else return 1;
    }

    public double GetPowerAt(double air_vel)
    {
        double result = 0;

        // Air-over power applies only above the minimum velocity and when AirOverPower is
        // positive, which needs a TEAO enclosure with air-over enabled. The display figure is used
        // unless it is 0.
        if ((air_vel > AirOverMinVelocity) && (AirOverPower > 0))
        {
            if (AOPowerDisplay[connection] == 0)
            {
                result = AoPout[connection];
            }
            else
            {
                result = AOPowerDisplay[connection];
            }
        }
        else
        {
            result = Pout[connection];
        }

        return Math.Round(result, 3);        
    }

    #region Checks

    //Check if motorcode is match
    public bool IsMotorCode(string inCode)
    {
        bool result;

        result = (inCode == motorCode);

        return result;
    }

    //Check if motortype is match
    public bool HasMotorType(string inType)
    {
        bool result;

        result = false;

        // Unfilled slots are null, so a null inType matches a motor that has fewer than five
        // types.
        for (int i = 0; i < 5; i++)
        {
            if (inType == motorTypes[i])
            {
                return true;
            }
        }

        return result;
    }

    public bool IsMultiPole()
    {
        bool result;

        result = (speedType > 0);

        return result;
    }

    //Check if motor output types are ok
    public bool CanOperateAt(int inPhase, int inVolt, int inFreq)
    {
        bool result = true;

        // Phase 0 matches any phase. setIndex is passed as false, so this check leaves the
        // selected indices unchanged.
        result = false;

        //Check for phase        
        if ((inPhase == 0) || (inPhase == eSupply))
        {
            //Check for frequency and voltage
            result = CheckSupply(inVolt, inFreq, false);
        }

        return result;
    }

    /// <summary>
    /// Checks frequency and then voltage. With setIndex true, it writes the matched positions into
    /// freqIndex and voltageIndex; with setIndex false, nothing is changed. Each loop keeps the
    /// last matching entry. For example, FreqArray 50, 60 and V60Hz 400, 380 with volt 380 and freq
    /// 60 select freqIndex 1, reset voltageIndex because Frequency moves from 50, then find 380 at
    /// index 1 and return true.
    /// </summary>
    private bool CheckSupply(int inVolt, int inFreq, bool setIndex)
    {
        int i;
        int freqCurrent;

        int[] volts;

        bool result;
        bool result_freq = false;
        bool final_result;

        //Store original frequency, if freq is different, reset the voltage index
        freqCurrent = this.Frequency;

        //Check frequency
        if ((FreqArray[0] == 0) && (inFreq == 50) || (inFreq == 0))
        {
            //Points to the 50Hz sheet array
            if (setIndex)
            {
                freqIndex = 0;
            }
            // Reached when inFreq is 0, or when inFreq is 50 and no frequency is listed, because
            // && binds before ||.
            result_freq = true;
        }
        else
        {
            for (i = 0; i < FreqArray.Length; i++)
            {
                if (FreqArray[i] == inFreq)
                {
                    if (setIndex)
                    {
                        freqIndex = i;
                    }
                    result_freq = true;
                }
            }
        }

        //Frequency changed, recheck the voltage table
        if (freqCurrent != Frequency)
        {
            // Stops voltageIndex from pointing into the other frequency's table after the switch.
            voltageIndex = 0;
        }

        //Discover what voltage table we are using
        volts = VoltageArray;
        if (inFreq == 60)
        {
            volts = V60Hz;
        }

        //Check what index we have selected on the table.
        result = false;
        // The table follows inFreq when inFreq is 60. The rated voltage follows inFreq only for 50
        // or 60, and otherwise uses the current Frequency.
        int rated = GetRatedVoltage((inFreq == 50 || inFreq == 60) ? inFreq : Frequency);
        if ((volts[0] == 0) && (inVolt == rated) || (inVolt == 0))
        {
            //Points to the 50Hz sheet array
            if (setIndex)
            {
                voltageIndex = 0;
            }

            // inVolt 0 matches any table. The rated voltage matches only when the table has no
            // reference entry.
            result = true;
        }
        else
        {
            for (i = 0; i < volts.Length; i++)
            {
                if (volts[i] == inVolt)
                {
                    if (setIndex)
                    {
                        voltageIndex = i;
                    }
                    result = true;
                }
            }
        }

        // Both checks must pass. With setIndex true, one index may already have been written even
        // when the result is false.
        final_result = result & result_freq;

        return final_result;
    }

    //Check the supply and select the matching frequency and voltage table entries
    public bool SetOperatingPoint(int volt, int freq)
    {
        return this.CheckSupply(volt, freq, true);
    }

    public bool IsVsdCompatible()
    {
        bool result;

        // A phase count of 0 reports false whatever the stored flag says.
        if (eSupply == 0)
        {
            result = false;
        }
        else
        {
            result = vsdC;
        }

        return result;
    }

    //Is the Voltage table index set?
    public bool HasVoltageIndex()
    {
        bool result;

        // CheckSupply writes only indices of 0 or more, so once set, this never returns to -1.
        result = voltageIndex > -1;        

        return result;
    }

    //Is the frequency table index set
    public bool HasFrequencyIndex()
    {
        bool result;

        result = freqIndex > -1;

        return result;
    }

    #endregion

}
