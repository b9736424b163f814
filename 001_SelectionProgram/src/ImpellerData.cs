/*
 * Holds one impeller type's code, hub size and hub code, diameter range, weight, handing letter
 * and enabled state. An instance can be built from a saved Hashtable, from a positional string
 * array, or from a hub size alone. ToHashtable writes the same keys that the Hashtable constructor
 * reads, so a saved instance can be rebuilt from its table. After construction only Weight can be
 * changed; every other value is read-only.
 */
using System;
using System.Collections;

[Serializable()]
[Version(3)]
public class ImpellerData
{
    //ImpellerType Code
    private string impellerTypeCode;
    //Hub Size
    private int hubSize;
    //Enabled?
    private EnableState enabled;
    //HubCode
    private char hubCode;
    //Min diameter
    private int minDiameter;
    //Max diameter
    private int maxDiameter;
    //Weight
    private double weight;
    //Handing
    private char handingLetter;

    /// <summary>
    /// Each cast unboxes the stored value, so a key saved under a different type, such as a long
    /// for HubSize, throws InvalidCastException. Enabled and HandingLetter are read through
    /// GetValueOrDefault with the defaults "1" and '#'; the other keys are read directly.
    /// </summary>
    public ImpellerData(Hashtable input)
    {
        impellerTypeCode = (string)input["ImpellerTypeCode"];
        hubSize = (int)input["HubSize"];
        enabled = (EnableState)Convert.ToInt32(NumberUtilities.GetValueOrDefault(input, "Enabled", (object)"1"));
        hubCode = (char)input["HubCode"];
        minDiameter = (int)input["MinDiameter"];
        maxDiameter = (int)input["MaxDiameter"];
        weight = (double)input["Weight"];
        handingLetter = (char)NumberUtilities.GetValueOrDefault(input, "HandingLetter", (object)'#');
    }

    /// <summary>
    /// Reads the values in a fixed order: type code, hub size, enabled state, hub code, minimum
    /// diameter, maximum diameter, weight and handing letter. A short array stops at the first
    /// missing index and leaves the later fields at their defaults. A number that fails to parse is
    /// not caught and propagates to the caller.
    /// </summary>
    public ImpellerData(string[] data)
    {
        int counter;

        counter = 0;
        try
        {
            string temp;

            impellerTypeCode = data[counter];
            counter++;

            temp = data[counter];
            hubSize = int.Parse(temp);
            counter++;

           temp = data[counter];
           enabled = (EnableState)NumberUtilities.ParseRoundedInt(temp);
           counter++;

            temp = data[counter];
            // Only the first character is kept. An empty string also throws
            // IndexOutOfRangeException, so parsing ends here.
            hubCode = temp.ToCharArray()[0];
            counter++;

            temp = data[counter];
            minDiameter = int.Parse(temp);
            counter++;

            temp = data[counter];
            maxDiameter = int.Parse(temp);
            counter++;

            temp = data[counter];
            weight = NumberUtilities.ParseDouble(temp);
            counter++;

            temp = data[counter];
            handingLetter = temp.ToCharArray()[0];
            counter++;
        }
        catch (IndexOutOfRangeException)
        {
        }

    }

    /// <summary>
    /// Sets only the hub size; every other field keeps its default value.
    /// </summary>
    public ImpellerData(int hubsize1)
    {
        hubSize = hubsize1;
    }

    public Hashtable ToHashtable()
    {
        Hashtable result = null;

        result = new Hashtable();

        result.Add("ImpellerTypeCode", impellerTypeCode);
        result.Add("HubSize", hubSize);
        // Stored as an int, which the Hashtable constructor reads back through Convert.ToInt32.
        result.Add("Enabled", (int)enabled);
        result.Add("HubCode", hubCode);
        result.Add("MinDiameter", minDiameter);
        result.Add("MaxDiameter", maxDiameter);
        result.Add("Weight", weight);
        result.Add("HandingLetter", handingLetter);

        return result;
    }

    //Return the code
    public string ImpellerTypeCode
    {
        get
        {
            return impellerTypeCode;
        }
    }

    //Return hubcode
    public char HubCode
    {
        get
        {
            return hubCode;
        }
    }

    //Return HubCode Size
    public int HubSize
    {
        get
        {
            return hubSize;
        }
    }

    //Return Enabled Status
    public EnableState Enabled
    {
        get
        {
            return enabled;
        }
    }

    //Return Min Diameter
    public int MinDiameter
    {
        get
        {
            return minDiameter;
        }
    }

    //Return Max Diameter
    public int MaxDiameter
    {
        get
        {
            return maxDiameter;
        }
    }

    //Return or edit the weight
    public double Weight
    {
        get
        {
            return weight;
        }
        set
        {
            weight = value;
        }
    }

    //Return the handing letter
    public char BladeHandingLetter
    {
        get
        {
            return handingLetter;
        }
    }

}
