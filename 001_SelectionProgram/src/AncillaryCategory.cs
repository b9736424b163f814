using System;
using System.Collections;
using System.Data;

/// <summary>
/// A category of ancillary items (mounting feet, flanges ...) offered with fans or with
/// silencers (components).
/// </summary>
public class AncillaryCategory : IComparable
{
	public enum CategoryGroup
	{
		Component = 0,
		Fan = 1,
		Custom = 2
	}

	public CategoryGroup Group;
	public string CategoryCode;
	public string Description = "";
	public double Kfactor;
	public bool Selected;
	private ArrayList items = new ArrayList();

	public AncillaryCategory(CategoryGroup group, string code)
	{
		Group = group;
		CategoryCode = code;
	}

	/// <summary>Catalogue row: Code, Description, Group (0 component, 1 fan), KFactor.</summary>
	public AncillaryCategory(DataRow row)
	{
		CategoryCode = row[0].ToString();
		Description = row[1].ToString();
		Group = (CategoryGroup)NumberUtilities.ParseRoundedInt(row[2].ToString());
		Kfactor = NumberUtilities.ParseDouble(row[3].ToString());
	}

	public void AddItem(AncillarySelection item)
	{
		items.Add(item);
	}

	/// <summary>The category's ancillary items, in catalogue order.</summary>
	public AncillarySelection[] GetItems()
	{
		return (AncillarySelection[])items.ToArray(typeof(AncillarySelection));
	}

	/// <summary>A copy that can be selected on its own; the item list is shared.</summary>
	public AncillaryCategory g()
	{
		return (AncillaryCategory)MemberwiseClone();
	}

	public int CompareTo(object obj)
	{
		return string.Compare(Description, ((AncillaryCategory)obj).Description, StringComparison.Ordinal);
	}

	public override string ToString()
	{
		return Description;
	}
}
