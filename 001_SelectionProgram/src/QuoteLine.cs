/// <summary>
/// Builds a quote line around a Product: Location, Designation and ProductCode are read from Part
/// and written through to it, and read as "Unknown" when there is no Part. A line is created either
/// from a Product, taking its unit and minimum price, or from a Hashtable with the keys
/// BuildSummary writes, where the Part travels as a BinaryFormatter stream under "Datum".
/// BuildSummary also feeds WriteToDatabase, which adds ID and LinePosition before running the
/// generated statement. LoadFromRow fills the report columns it knows and then passes the row to
/// Part. GetPriceWithOption and Reset look up net and list prices by ProductCode through the fan
/// manager.
/// </summary>
public class QuoteLine : PricedItem
{
	public Product Part;

	public QuoteLine(System.Collections.Hashtable data)
	{
		this.LoadFromHashtable(data);
	}

	public QuoteLine(Product part, string location, string designation)
	{
		// Part is assigned first because the Location and Designation setters only store a value
		// when Part is non-null; in the other order both values would be dropped.
		this.Part = part;
		Location = location;
		Designation = designation;
		if (part != null)
		{
			PriceEach = part.UnitPrice;
			MinimumSellPrice = part.MinimumPrice;
		}
	}

	public override string Location
	{
		get
		{
			string result;
			if (this.Part != null)
			{
				result = this.Part.Location;
			}
			else
			{
				result = "Unknown";
			}
			return result;
		}
		set
		{
			// With no Part the value is discarded, so the getter keeps returning "Unknown".
			if (this.Part != null)
			{
				this.Part.Location = value;
			}
		}
	}

	public override string Designation
	{
		get
		{
			string result;
			if (this.Part != null)
			{
				result = this.Part.Designation;
			}
			else
			{
				result = "Unknown";
			}
			return result;
		}
		set
		{
			if (this.Part != null)
			{
				this.Part.Designation = value;
			}
		}
	}

	public override string ProductCode
	{
		get
		{
			string result;
			if (this.Part != null)
			{
				result = this.Part.OtherProductCode;
			}
			else
			{
				result = "Unknown";
			}
			return result;
		}
	}

	public override void WriteToDatabase(System.Data.Odbc.OdbcConnection connection, string tableName, int id, int linePosition)
	{
		System.Collections.Hashtable values = null;
		System.Data.Odbc.OdbcCommand command = null;
		values = this.BuildSummary(false);
		values.Add("ID", id);
		values.Add("LinePosition", linePosition);
		command = new System.Data.Odbc.OdbcCommand(DataUtilities.BuildSqlStatement(values, tableName, ""), connection);
		command.ExecuteNonQuery();
	}

	/// <summary>
	/// Reads Part without a null check, so the line must have a Part before it is summarised or
	/// saved.
	/// </summary>
	public override System.Collections.Hashtable BuildSummary([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool option)
	{
		System.Collections.Hashtable summary = new System.Collections.Hashtable();
		// LoadFromHashtable rejects a stamp of 300 and accepts this one.
		summary.Add("VersionStamp", 301);
		summary.Add("Location", Location);
		summary.Add("Designation", Designation);
		summary.Add("Quantity", Quantity);
		summary.Add("PriceUnit", PriceEach);
		summary.Add("Plan", Plan);
		summary.Add("FCF", FreightPerc);
		summary.Add("SalesTax", TaxPerc);
		summary.Add("Comments", ItemNotes);
		summary.Add("Total", this.GetExtendedPrice(false));
		summary.Add("IsAlternate", IsAlternative ? 1 : 0);

		// The Part is serialised into an in-memory stream and stored as an object under "Datum";
		// LoadFromHashtable casts that entry back to a MemoryStream.
		System.IO.Stream partData = new System.IO.MemoryStream();
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		formatter.Serialize(partData, this.Part.ToHashtable());
		summary.Add("Datum", partData);

		string code = NumberUtilities.Truncate(this.Part.OtherProductCode, 30);
		// An empty code is stored as "-" so that the column is never blank.
		summary.Add("Code", string.IsNullOrEmpty(code) ? "-" : code);
		summary.Add("Description", this.Part.Description);
		summary.Add("PJS_ID", PJSheetID);
		summary.Add("PJS_Comment", PJSheetComment);
		summary.Add("CategoryID", this.Part.OtherCategoryID);
		return summary;
	}

	public override void UpdateRecord(System.Data.Odbc.OdbcConnection connection, string tableName, int id, int linePosition)
	{
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public override bool IsCompatibleWith(AncillaryCatalog catalog)
	{
		bool result = false;
		return result;
	}

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public override bool IsAvailable()
	{
		bool result;
		if (PriceEach == 0.0)
		{
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	public override double GetBaseCost([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool option)
	{
		double result = 0;
		return result;
	}

	public override void LoadFromRow(System.Data.DataTable table, int quantity, int position, System.Data.DataRow row, string tag)
	{
		// The row passed in is replaced by a fresh row from the table, so every value set below
		// goes onto the new row.
		row = table.NewRow();
		double zeroCents = 0;
		foreach (System.Data.DataColumn column in table.Columns)
		{
			string columnName = column.ColumnName;
			if (columnName == "OLocation")
			{
				row[columnName] = string.IsNullOrEmpty(Location) ? "-" : Location;
			}
			else if (columnName == "ODesignation")
			{
				row[columnName] = string.IsNullOrEmpty(Designation) ? "-" : Designation;
			}
			else if (columnName == "OCatalogueNo")
			{
				row[columnName] = ProductCode;
			}
			else if (columnName == "OListPrice")
			{
				row[columnName] = PriceEach;
			}
			else if (columnName == "OQuantity")
			{
				row[columnName] = quantity;
			}
			else if (columnName == "ODiscountedPrice")
			{
				// Without decimals the price is rounded to a whole number and ".00" is appended,
				// so 12.6 gives "13" plus ".00", which is "13.00" under a culture that uses "." as
				// the separator.
				if (!ParentPart.ParentQuote.ShowDecimal)
				{
					row[columnName] = this.GetSellPrice(false).ToString("0") + zeroCents.ToString(".00");
				}
				else
				{
					row[columnName] = this.GetSellPrice(false).ToString("0.00");
				}
			}
			else if (columnName == "ODespatchDate")
			{
				string despatchText = "-";
				// The despatch date is looked up only for a nonzero sheet ID, and a date equal to
				// MinValue also stays as "-".
				if (PJSheetID != 0)
				{
					System.DateTime despatchDate = ParentPart.ParentQuote.GetProformaDespatchDate(PJSheetID);
					if (despatchDate.Date != System.DateTime.MinValue)
					{
						despatchText = despatchDate.ToShortDateString();
					}
				}
				row[columnName] = despatchText;
			}
			else if (columnName == "OInvoiceNumber")
			{
				// The job number is fetched only for a positive sheet ID, unlike the despatch
				// date, which is fetched for any nonzero ID.
				if (PJSheetID > 0)
				{
					row[columnName] = ParentPart.ParentQuote.GetProformaJobNumber(PJSheetID);
				}
				else
				{
					row[columnName] = "-";
				}
			}
		}
		this.Part.FillDataRow(table, quantity, row, tag);
	}

	public override void Reset()
	{
		// Only the Part's unit price is refreshed; PriceEach on this line keeps its earlier value.
		this.Part.UnitPrice = AppContext.Current.TheFanManager.GetListPrice(ProductCode);
	}

	public override double GetPriceWithOption([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool option)
	{
		double result;
		// For example, a net price of 4.5 with Quantity 3 gives 13.5; a zero net price or zero
		// quantity gives 0, which raises ShowAlert and falls back to the extended price.
		double total = AppContext.Current.TheFanManager.GetNetPrice(ProductCode) * Quantity;
		if (total == 0)
		{
			ShowAlert = true;
			result = this.GetExtendedPrice(option);
		}
		else
		{
			result = total;
		}
		return result;
	}

	public override double GetPrice()
	{
		double result = 0;
		return result;
	}

	public QuoteLine Copy()
	{
		// MemberwiseClone would leave both lines sharing one Part, and Location and Designation
		// are stored on that Part, so the copy gets its own Part from Part.Clone().
		QuoteLine copy = (QuoteLine)MemberwiseClone();
		copy.Part = this.Part.Clone();
		return copy;
	}

	private void LoadFromHashtable(System.Collections.Hashtable data)
	{
		if (int.Parse(data["VersionStamp"].ToString()) == 300)
		{
			throw new System.FormatException("Data file version is not compatible.");
		}
		System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.InvariantCulture;
		System.Globalization.NumberStyles styles = System.Globalization.NumberStyles.Any;
		IsAlternative = data["IsAlternate"].ToString() == "1";
		Quantity = int.Parse(data["Quantity"].ToString());
		PriceEach = double.Parse(data["PriceUnit"].ToString(), styles, culture);
		Plan = int.Parse(data["Plan"].ToString());
		FreightPerc = double.Parse(data["FCF"].ToString(), styles, culture);
		TaxPerc = double.Parse(data["SalesTax"].ToString(), styles, culture);
		ItemNotes = data["Comments"].ToString();
		// PJS_ID and PJS_Comment may be absent and then default to 0 and the empty string, while
		// the other keys must all be present or the lookups throw.
		PJSheetID = int.Parse(NumberUtilities.GetValueOrDefault(data, "PJS_ID", "0").ToString());
		PJSheetComment = (string)NumberUtilities.GetValueOrDefault(data, "PJS_Comment", string.Empty);

		System.IO.Stream partData = (System.IO.MemoryStream)data["Datum"];
		System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		// The binder from QuoteItem controls how type names in the stored stream are resolved
		// during deserialization.
		formatter.Binder = new QuoteItem.StoredDataBinder();
		System.Collections.Hashtable partValues = formatter.Deserialize(partData) as System.Collections.Hashtable;
		this.Part = new Product(partValues);

		// Location and Designation are set only after Part exists, because their setters write
		// into Part and do nothing while it is null.
		MinimumSellPrice = this.Part.MinimumPrice;
		Location = (string)NumberUtilities.GetValueOrDefault(data, "Location", string.Empty);
		Designation = (string)NumberUtilities.GetValueOrDefault(data, "Designation", string.Empty);
	}
}
