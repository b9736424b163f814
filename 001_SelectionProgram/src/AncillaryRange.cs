using System;
using System.Collections;
using System.Data;

/// <summary>
/// The range an ancillary item belongs to: its category and the extra information a job sheet
/// asks for.
/// </summary>
[Serializable]
public class AncillaryRange
{
	public Guid RangeID;
	public string AncilCategory = "";
	public string Description = "";
	public string CategoryDescription = "";
	public string AdditionalInfoField = "";
	public int AdditionalInfoFieldType;
	public bool AdditionalInfoDefaultValue;

	/// <summary>A range known only by its category code.</summary>
	public AncillaryRange(string category)
	{
		AncilCategory = category;
	}

	/// <summary>Catalogue row: RangeID, Category, Description, CategoryDescription,
	/// AdditionalInfoField, AdditionalInfoFieldType, AdditionalInfoDefaultValue.</summary>
	public AncillaryRange(DataRow row)
	{
		RangeID = NumberUtilities.ToGuid(row[0].ToString());
		AncilCategory = row[1].ToString();
		Description = row[2].ToString();
		CategoryDescription = row[3].ToString();
		AdditionalInfoField = row[4].ToString();
		AdditionalInfoFieldType = NumberUtilities.ParseRoundedInt(row[5].ToString());
		AdditionalInfoDefaultValue = NumberUtilities.ParseBool(row[6].ToString());
	}

	/// <summary>Restores what d() writes.</summary>
	public AncillaryRange(Hashtable table)
	{
		RangeID = (Guid)NumberUtilities.GetValueOrDefault(table, "RangeID", Guid.Empty);
		AncilCategory = (string)NumberUtilities.GetValueOrDefault(table, "AncilCategory", "");
		Description = (string)NumberUtilities.GetValueOrDefault(table, "Description", "");
		CategoryDescription = (string)NumberUtilities.GetValueOrDefault(table, "CategoryDescription", "");
		AdditionalInfoField = (string)NumberUtilities.GetValueOrDefault(table, "AdditionalInfoField", "");
		AdditionalInfoFieldType = (int)NumberUtilities.GetValueOrDefault(table, "AdditionalInfoFieldType", 0);
		AdditionalInfoDefaultValue = (bool)NumberUtilities.GetValueOrDefault(table, "AdditionalInfoDefaultValue", false);
	}

	public Hashtable d()
	{
		Hashtable table = new Hashtable();
		table.Add("RangeID", RangeID);
		table.Add("AncilCategory", AncilCategory);
		table.Add("Description", Description);
		table.Add("CategoryDescription", CategoryDescription);
		table.Add("AdditionalInfoField", AdditionalInfoField);
		table.Add("AdditionalInfoFieldType", AdditionalInfoFieldType);
		table.Add("AdditionalInfoDefaultValue", AdditionalInfoDefaultValue);
		return table;
	}

	/// <summary>Ranges the user made up in a quote have no catalogue id.</summary>
	public bool IsCustom
	{
		get { return RangeID == Guid.Empty; }
	}
}
