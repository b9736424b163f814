/// <summary>
/// Holds the parts of a street address as plain strings and turns them into multi-line text. The
/// default constructor sets every part to an empty string. The six-argument constructor stores
/// whatever it is given, including null. CompleteAddress and LocalAddress build their text from the
/// same checks. The only difference is that CompleteAddress adds CountryID at the end and
/// LocalAddress leaves it out.
/// </summary>
public class Address
{
	private string streetAddress1;

	private string streetAddress2;

	private string streetCityId;

	private string stateId;

	private string streetPostCode;

	private string countryId;

	public Address()
	{
		StreetAddress1 = string.Empty;
		StreetAddress2 = string.Empty;
		StreetCityID = string.Empty;
		StateID = string.Empty;
		StreetPostCode = string.Empty;
		CountryID = string.Empty;
	}

	public Address(string streetAddress1, string streetAddress2, string streetCityId, string stateId, string streetPostCode, string countryId)
	{
		StreetAddress1 = streetAddress1;
		StreetAddress2 = streetAddress2;
		StreetCityID = streetCityId;
		StateID = stateId;
		StreetPostCode = streetPostCode;
		CountryID = countryId;
	}

	public string StreetAddress1
	{
		get
		{
			string result = this.streetAddress1;
			return result;
		}
		set
		{
			this.streetAddress1 = value;
		}
	}

	public string StreetAddress2
	{
		get
		{
			string result = this.streetAddress2;
			return result;
		}
		set
		{
			this.streetAddress2 = value;
		}
	}

	public string StreetCityID
	{
		get
		{
			string result = this.streetCityId;
			return result;
		}
		set
		{
			this.streetCityId = value;
		}
	}

	public string StateID
	{
		get
		{
			string result = this.stateId;
			return result;
		}
		set
		{
			this.stateId = value;
		}
	}

	public string StreetPostCode
	{
		get
		{
			string result = this.streetPostCode;
			return result;
		}
		set
		{
			this.streetPostCode = value;
		}
	}

	public string CountryID
	{
		get
		{
			string result = this.countryId;
			return result;
		}
		set
		{
			this.countryId = value;
		}
	}

	public string CompleteAddress
	{
		get
		{
			string address = null;
			address = string.Empty;
			// Each non-empty part is followed by a comma and a line break, so null and empty parts
			// drop out without leaving blank lines. For example, the parts "1 Main St", "",
			// "Town", "ST", "1234" and "XX" give four lines: "1 Main St,", "Town,", "ST 1234," and
			// "XX".
			if (!string.IsNullOrEmpty(StreetAddress1))
			{
				address = address + StreetAddress1 + "," + System.Environment.NewLine;
			}
			if (!string.IsNullOrEmpty(StreetAddress2))
			{
				address = address + StreetAddress2 + "," + System.Environment.NewLine;
			}
			if (!string.IsNullOrEmpty(StreetCityID))
			{
				address = address + StreetCityID + "," + System.Environment.NewLine;
			}
			// The postcode is printed only on the same line as a state. If StateID is empty,
			// StreetPostCode is dropped even when it is set.
			if (!string.IsNullOrEmpty(StateID) && !string.IsNullOrEmpty(StreetPostCode))
			{
				address = address + StateID + " " + StreetPostCode + "," + System.Environment.NewLine;
			}
			else if (!string.IsNullOrEmpty(StateID))
			{
				address = address + StateID + "," + System.Environment.NewLine;
			}
			// The country is the last part and gets no trailing comma. When it is empty, the text
			// ends with the comma and line break of the part before it.
			if (!string.IsNullOrEmpty(CountryID))
			{
				address += CountryID;
			}
			string result = address;
			return result;
		}
	}

	/// <summary>
	/// Gives the same text as CompleteAddress without the country, so a non-empty result always
	/// ends with a comma and a line break.
	/// </summary>
	public string LocalAddress
	{
		get
		{
			string address = null;
			address = string.Empty;
			if (!string.IsNullOrEmpty(StreetAddress1))
			{
				address = address + StreetAddress1 + "," + System.Environment.NewLine;
			}
			if (!string.IsNullOrEmpty(StreetAddress2))
			{
				address = address + StreetAddress2 + "," + System.Environment.NewLine;
			}
			if (!string.IsNullOrEmpty(StreetCityID))
			{
				address = address + StreetCityID + "," + System.Environment.NewLine;
			}
			if (!string.IsNullOrEmpty(StateID) && !string.IsNullOrEmpty(StreetPostCode))
			{
				address = address + StateID + " " + StreetPostCode + "," + System.Environment.NewLine;
			}
			else if (!string.IsNullOrEmpty(StateID))
			{
				address = address + StateID + "," + System.Environment.NewLine;
			}
			string result = address;
			return result;
		}
	}
}
