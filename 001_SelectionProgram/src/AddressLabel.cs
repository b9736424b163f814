/*
 * Holds two plain data records. The first is an address label with an office code, a description,
 * a name, six further lines, and a special logo checksum and file. The second is an export field
 * that pairs an ID with a description and an XML tag. An address label is filled either from an
 * office code alone or from a string array read in a fixed positional order, and its ToString
 * joins the description with the first line holding "Tel". Neither type checks or converts its
 * values, and each property reads or writes its backing field directly.
 */
using System;

[Serializable]
[VersionAttribute(1)]
public class AddressLabel
{
    /// <summary>
    /// Backing fields for the properties below. Only the array constructor and the setters assign
    /// them, so any of them may be null.
    /// </summary>
    string officeCode;
    string description;
    string name;
    string line2;
    string line3;
    string line4;
    string line5;
    string line6;
    string line7;
    string specialLogoChecksum;
    string specialLogoFile;

    /// <summary>
    /// Sets only the office code. Every other field stays null until a setter runs, so ToString
    /// then gives an empty string, because concatenating two nulls yields "".
    /// </summary>
    public AddressLabel(string OfficeCode)
    {
        this.OfficeCode = OfficeCode;
    }

    /// <summary>
    /// Reads up to eleven entries in this order: office code, description, name, lines two to
    /// seven, logo checksum, logo file. Entries beyond the eleventh are ignored.
    /// </summary>
    public AddressLabel(string[] Data)
    {
        // The IndexOutOfRangeException thrown at the first missing index ends the reads silently,
        // and fields already read keep their values. With four entries, for example, Line2 is set
        // and Line3 onward stay null.
        try
        {
            int index = 0;
            this.OfficeCode = Data[index];
            index += 1;
            this.Description = Data[index];
            index += 1;
            this.Name = Data[index];
            index += 1;
            this.Line2 = Data[index];
            index += 1;
            this.Line3 = Data[index];
            index += 1;
            this.Line4 = Data[index];
            index += 1;
            this.Line5 = Data[index];
            index += 1;
            this.Line6 = Data[index];
            index += 1;
            this.Line7 = Data[index];
            index += 1;
            this.SpecialLogoChecksum = Data[index];
            index += 1;
            this.SpecialLogoFile = Data[index];
            index += 1;
        }
        catch (IndexOutOfRangeException)
        {
        }
    }

    /// <summary>
    /// Returns the description followed directly by the first of lines two to seven that contains
    /// "Tel", with no separator. For example, "Head Office" and "Tel 123" give "Head OfficeTel
    /// 123". The match is case-sensitive and stops at the first hit. Lines are tested in order
    /// until one matches, and null lines are skipped.
    /// </summary>
    public override string ToString()
    {
        string telephone;
        // Stays empty when no line contains "Tel", so the result is then the description alone.
        telephone = string.Empty;

        if (this.Line2 != null && this.Line2.Contains("Tel"))
        {
            telephone = this.Line2;
        }

        else if (this.Line3 != null && this.Line3.Contains("Tel"))
        {
            telephone = this.Line3;
        }

        else if (this.Line4 != null && this.Line4.Contains("Tel"))
        {
            telephone = this.Line4;
        }

        else if (this.Line5 != null && this.Line5.Contains("Tel"))
        {
            telephone = this.Line5;
        }

        else if (this.Line6 != null && this.Line6.Contains("Tel"))
        {
            telephone = this.Line6;
        }

        else if (this.Line7 != null && this.Line7.Contains("Tel"))
        {
            telephone = this.Line7;
        }



        string value;
        value = this.Description + telephone;

        return value;
    }

    public string OfficeCode
    {
        get
        {
            string officeCode;
            officeCode = this.officeCode;
            return officeCode;
        }
        set
        {
            this.officeCode = value;
        }
    }

    public string Description
    {
        get
        {
            string description;
            description = this.description;
            return description;
        }
        set
        {
            this.description = value;
        }
    }

    public string Name
    {
        get
        {
            string name;
            name = this.name;
            return name;
        }
        set
        {
            this.name = value;
        }
    }

    public string Line2
    {
        get
        {
            string line2;
            line2 = this.line2;
            return line2;
        }
        set
        {
            this.line2 = value;
        }
    }

    public string Line3
    {
        get
        {
            string line3;
            line3 = this.line3;
            return line3;
        }
        set
        {
            this.line3 = value;
        }
    }

    public string Line4
    {
        get
        {
            string line;
            line = this.line4;
            return line;
        }
        set
        {
            this.line4 = value;
        }
    }

    public string Line5
    {
        get
        {
            string line;
            line = this.line5;
            return line;
        }
        set
        {
            this.line5 = value;
        }
    }

    public string Line6
    {
        get
        {
            string lineSix;
            lineSix = this.line6;
            return lineSix;
        }
        set
        {
            this.line6 = value;
        }
    }

    public string Line7
    {
        get
        {
            string line;
            line = this.line7;
            return line;
        }
        set
        {
            this.line7 = value;
        }
    }


    public string SpecialLogoChecksum
    {
        get
        {
            string specialLogoChecksum;
            specialLogoChecksum = this.specialLogoChecksum;
            return specialLogoChecksum;
        }
        set
        {
            this.specialLogoChecksum = value;
        }
    }


    public string SpecialLogoFile
    {
        get
        {
            string specialLogoFile;
            specialLogoFile = this.specialLogoFile;
            return specialLogoFile;
        }
        set
        {
            this.specialLogoFile = value;
        }
    }
}

/// <summary>
/// Pairs an export ID with a description and an XML tag name, all given to the constructor and each
/// replaceable through its setter.
/// </summary>
public class ExportField
{
    string exportDataID;
    string dataDescription;
    string dataXMLTag;

    public ExportField(string dataId, string dataDescription, string dataTag)
    {
        this.exportDataID = dataId;
        this.dataDescription = dataDescription;
        this.dataXMLTag = dataTag;
    }


    public string ExportDataID
    {
        get
        {
            string exportDataID;
            exportDataID = this.exportDataID;
            return exportDataID;
        }
        set
        {
            this.exportDataID = value;
        }
    }

    public string DataDescription
    {
        get
        {
            string dataDescription;
            dataDescription = this.dataDescription;
            return dataDescription;
        }
        set
        {
            this.dataDescription = value;
        }
    }

    public string DataXMLTag
    {
        get
        {
            string dataXMLTag;
            dataXMLTag = this.dataXMLTag;
            return dataXMLTag;
        }
        set
        {
            this.dataXMLTag = value;
        }
    }

    /// <summary>
    /// Returns only the description, which is null if the constructor received null.
    /// </summary>
    public override string ToString()
    {
        string dataDescription;
        dataDescription = this.dataDescription;
        return dataDescription;
    }
}
