using System.Data;

/// <summary>
/// An application (use) a fan can be chosen for; children name their parent's ID. Two options
/// are equal when their IDs are.
/// </summary>
public class ApplicationOption
{
	public string ID = "";
	public string ParentID = "";
	public string Description = "";

	public ApplicationOption(string id)
	{
		ID = id;
	}

	/// <summary>Catalogue row: ID, ParentID, Description.</summary>
	public ApplicationOption(DataRow row)
	{
		ID = row[0].ToString();
		ParentID = row[1].ToString();
		Description = row[2].ToString();
	}

	public override bool Equals(object obj)
	{
		ApplicationOption other = obj as ApplicationOption;
		return other != null && other.ID == ID;
	}

	public override int GetHashCode()
	{
		return ID.GetHashCode();
	}

	public override string ToString()
	{
		return Description;
	}
}
