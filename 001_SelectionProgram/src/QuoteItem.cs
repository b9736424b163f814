/*
 * Wraps one silencer selection (a SilencerDataSheet built from a SilencerProduct and a
 * SearchCriteria) as a priced quote line. It moves that line between three forms: a sequential
 * .PP1 binary record read by the BinaryReader constructor, a Hashtable summary written by
 * BuildSummary and read back by FromHashtable, and ODBC rows written by WriteToDatabase, with
 * ancillaries reloaded by UpdateRecord. The pricing methods total the selected ancillaries,
 * applying the exchange rate, the value found at AncilPlan and the decimal setting, and
 * LoadFromRow turns those figures into report columns. Most members read Selection, and Location
 * and Designation fall back to "Unknown" without it.
 */
using System;
using System.Data.Odbc;
using System.Data.Common;
using System.IO;
using System.Collections;
using System.Data;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Globalization;

/// <summary>
/// A complete silencer <see cref="SilencerDataSheet">range</see>, including performance <see cref="SearchCriteria">criteria</see> and
/// ancillaries <see cref="AncillarySelection">list</see>.
/// </summary>       
public class QuoteItem : PricedItem
{
	/// <summary>
	/// The <see cref="SilencerDataSheet">silencer</see>.
	/// </summary>
	public SilencerDataSheet Selection;

	/// <summary>
	/// Corrections (factors) a fan's data sheet applies for the supply frequency, the pressure
	/// and the temperature; 1 means none. SelDistance is the distance (m) its sound is quoted at.
	/// </summary>
	public double Conv_FreqCorr = 1.0;
	public double Conv_PressCorr = 1.0;
	public double Conv_TempCorr = 1.0;
	public int SelDistance;

	/// <summary>
	/// Used to deserialise the silencer from a <b>.PP1</b> binary file stream.
	/// </summary>
	/// <param name="reader">object for reading from the stream.</param>
	public QuoteItem(BinaryReader reader)
	{
		// Collects range fields under the keys that SilencerProduct's Hashtable constructor
		// receives. Values read but not kept are consumed only to advance the stream, so every
		// read must stay in file order or all later fields shift.
		Hashtable data = new Hashtable();
		string dataString;
		int i;

		// read header and general data

		reader.ReadUInt32();
		data.Add("OldDescription", reader.ReadString());
		double flowRate = reader.ReadDouble();
		reader.ReadDouble();
		double velocity = reader.ReadDouble();
		reader.ReadString();
		reader.ReadDouble();
		reader.ReadUInt32();

		// read ranges and silencer dimensions from .PP1

		if(data["OldDescription"].Equals("Circular"))
		{
			data.Add("ExtraDiameter", (int) reader.ReadDouble());
			data.Add("Height", 0);
		}
		else
		{
			data.Add("Height", (int) reader.ReadDouble());
			data.Add("ExtraDiameter", 0);
		}

		int[] soundLevel = new int[8];
		for(i = 0; i < 8; i++)
		{
			dataString = reader.ReadString();
			// A leading asterisk is stripped before parsing, so "*45" gives 45; an empty string
			// skips the check and goes straight to ParseRoundedInt.
			if(!string.IsNullOrEmpty(dataString) && dataString.Substring(0, 1) == "*")
			{
				dataString = dataString.Substring(1);
			}
			soundLevel[i] = NumberUtilities.ParseRoundedInt(dataString);
		}
		data.Add("SoundLevel", soundLevel);

		// These values are kept aside and copied into Selection at the end, once the data sheet
		// exists.
		int[] regenNoise = new int[8];
		for(i = 0; i < 8; i++)
		{
			regenNoise[i] = NumberUtilities.ParseRoundedInt(reader.ReadString());
		}

		// Each eight-band block of values is preceded by a UInt32 that is read and not kept.
		reader.ReadUInt32();
		int[] noise1 = new int[8];
		for(i = 0; i < 8; i++)
		{
			noise1[i] = NumberUtilities.ParseRoundedInt(reader.ReadString());
		}

		reader.ReadUInt32();
		int[] noise2 = new int[8];
		for(i = 0; i < 8; i++)
		{
			noise2[i] = NumberUtilities.ParseRoundedInt(reader.ReadString());
		}

		// Only stored values 1 and 0 map to an OldType code; any other value leaves the OldType
		// key absent from data.
		short oldType = (short) reader.ReadUInt16();
		if(oldType == 1)
		{
			data.Add("OldType", (sbyte) 82);
		}
		else if(oldType == 0)
		{
			data.Add("OldType", (sbyte) 67);
		}

		reader.ReadUInt32();
		reader.ReadUInt32();
		reader.ReadDouble();
		data.Add("Length", (int) reader.ReadDouble());
		// Selection is still null here, so the Location and Designation setters do nothing and
		// these reads only advance the stream.
		Location = reader.ReadString();
		Designation = reader.ReadString();
		reader.ReadUInt32();
		reader.ReadDouble();
		reader.ReadUInt32();
		reader.ReadDouble();
		reader.ReadUInt32();
		data.Add("ProductCode", reader.ReadString());
		reader.ReadDouble();
		data.Add("Size", (int) reader.ReadDouble());
		int pressureLoss = NumberUtilities.ParseRoundedInt(reader.ReadString());
		data.Add("PodDia", (int) reader.ReadDouble());
		PriceEach = reader.ReadDouble();
		Quantity = (int) reader.ReadUInt32();
		TaxPerc = reader.ReadDouble();
		reader.ReadDouble();
		reader.ReadDouble();
		data.Add("Weight", reader.ReadDouble());
		for(i = 0; i < 6; i++)
		{
			reader.ReadUInt16();
		}
		// Any non-zero Int32 marks the line as an alternative.
		IsAlternative = reader.ReadInt32() != 0;
		reader.ReadUInt16();
		reader.ReadDouble();
		reader.ReadUInt16();
		reader.ReadUInt16();
		reader.ReadDouble();
		reader.ReadDouble();
		short noise1Limit = (short) reader.ReadUInt16();
		reader.ReadDouble();

		// read criteria from .PP1

		string criteriaLocation = reader.ReadString();
		string criteriaDesignation = reader.ReadString();
		reader.ReadDouble();
		double pressure = reader.ReadDouble();
		reader.ReadInt16();
		reader.ReadDouble();
		reader.ReadUInt16();
		short noise2Limit = (short) reader.ReadUInt16();
		reader.ReadUInt16();
		reader.ReadUInt16();
		reader.ReadUInt16();
		// Eight pairs of UInt16 values are skipped.
		for(i = 0; i < 8; i++)
		{
			reader.ReadUInt16();
			reader.ReadUInt16();
		}

		// end of binary stream .pp1 data extraction, begin assigning data

		SilencerProduct range = new SilencerProduct(data);
		double convertedFlow = UnitConverter.ConvertFlowRate(flowRate, 3, 0);
		SearchCriteria pricecode = new SearchCriteria(convertedFlow, pressure, 0);
		pricecode.Location = criteriaLocation;
		pricecode.Designation = criteriaDesignation;
		pricecode.b(noise1, (int) noise1Limit);
		pricecode.a(noise2, (int) noise2Limit);
		// Selection is created only after both range and criteria exist, and velocity, pressure
		// loss and regen noise are set on it afterwards. CopyTo throws unless Selection.RegenNoise
		// has at least eight elements.
		this.Selection = new SilencerDataSheet(range, pricecode);
		this.Selection.AirVelocity = velocity;
		this.Selection.PressureLoss = pressureLoss;
		regenNoise.CopyTo(this.Selection.RegenNoise, 0);
		// Plan and the notes are the last fields of the record, read after the data sheet is
		// built.
		Plan = (int) reader.ReadUInt16();
		ItemNotes = reader.ReadString();
	}

	/// <summary>
	/// Expects a table shaped like the output of BuildSummary; see FromHashtable for the keys it
	/// needs.
	/// </summary>
	public QuoteItem(Hashtable data)
	{
		this.FromHashtable(data);
	}

	/// <summary>
	/// Prices are copied only when a data sheet is given. With null, Selection stays null, the
	/// Location and Designation setters do nothing, and their getters return "Unknown".
	/// </summary>
	public QuoteItem(SilencerDataSheet silencer, string location, string designation)
	{
		this.Selection = silencer;
		Location = location;
		Designation = designation;
		if(silencer != null)
		{
			PriceEach = silencer.UnitPrice;
			MinimumSellPrice = silencer.Product.MinimumPrice;
		}
	}

	/// <summary>
	/// MemberwiseClone copies fields shallowly, so Selection is replaced with the result of its
	/// Copy instead of sharing one reference; Selection must be non-null.
	/// </summary>
	public QuoteItem Duplicate()
	{
		QuoteItem copy = (QuoteItem) MemberwiseClone();
		copy.Selection = this.Selection.Copy();
		return copy;
	}

	/// <summary>
	/// Sums only selected ancillaries, each unit price times that ancillary's own quantity; the
	/// line's Quantity is not applied here.
	/// </summary>
	public override double GetBaseCost(bool discounted)
	{
		if(!this.Selection.HasAncillaries())
		{
			return 0d;
		}

		double total = 0d;
		IEnumerator enumerator = this.Selection.Ancillaries.GetEnumerator();
		while(enumerator.MoveNext())
		{
			AncillarySelection ancillary = enumerator.Current as AncillarySelection;
			if(ancillary.Selected)
			{
				double price = ancillary.Price;
				// Conversion applies only when the output and default currencies differ and the
				// rate is non-zero, e.g. 100 at rate 1.2 becomes 120.
				if(AppContext.Current.OutputCurrency != AppContext.Current.DefaultCurrency && AppContext.Current.ExchangeRate != 0d)
				{
					price = price * AppContext.Current.ExchangeRate;
				}
				// Applies only to project items when discounted is true: the value at AncilPlan is
				// divided by 100 and that share is taken off, so with 10 a price of 120 becomes
				// 108.
				if(IsInProject && discounted)
				{
					price = price - price * (AppContext.c[AncilPlan] / 100d);
					price = Math.Round(price, 2);
				}
				// Without decimals each unit price is rounded half away from zero before
				// multiplying, so 12.5 becomes 13 and three units add 39; otherwise it is rounded
				// to two places.
				if(!AppContext.Current.ShowDecimal)
				{
					total = total + (int) Math.Round(price, MidpointRounding.AwayFromZero) * ancillary.Quantity;
				}
				else
				{
					total = total + Math.Round(price, 2) * ancillary.Quantity;
				}
			}
		}
		return total;
	}

	/// <summary>
	/// Writes one row to tableName and one row per ancillary to tableName + "_ancil", all with the
	/// same ID and LinePosition, which UpdateRecord later queries. BuildSummary(false) keeps
	/// ancillary entries out of the main row.
	/// </summary>
	public override void WriteToDatabase(OdbcConnection connection, string tableName, int id, int linePosition)
	{
		Hashtable values = this.BuildSummary(false);
		values.Add("ID", id);
		values.Add("LinePosition", linePosition);
		OdbcCommand command = new OdbcCommand(DataUtilities.BuildSqlStatement(values, tableName, ""), connection);
		command.ExecuteNonQuery();
		if(this.Selection.HasAncillaries())
		{
			for(int i = 0; i < this.Selection.Ancillaries.Count; i++)
			{
				values = (this.Selection.Ancillaries[i] as AncillarySelection).ToHashtable();
				values.Add("ID", id);
				values.Add("LinePosition", linePosition);
				command = new OdbcCommand(DataUtilities.BuildSqlStatement(values, tableName + "_ancil", ""), connection);
				command.ExecuteNonQuery();
			}
		}
	}

	public override Hashtable BuildSummary(bool includeAncillaries)
	{
		Hashtable summary = new Hashtable();
		// FromHashtable rejects only stamp 300, so summaries stamped 301 here load back.
		summary.Add("VersionStamp", 301);
		summary.Add("IsAlternate", IsAlternative ? 1 : 0);
		summary.Add("Location", Location);
		summary.Add("Designation", Designation);
		summary.Add("Quantity", Quantity);
		summary.Add("PriceUnit", PriceEach);
		summary.Add("Plan", Plan);
		summary.Add("FCF", FreightPerc);
		summary.Add("SalesTax", TaxPerc);
		summary.Add("Comments", ItemNotes);
		// Discounted per-unit ancillary cost times the line's Quantity.
		summary.Add("AncillaryTotal", this.GetBaseCost(true) * Quantity);
		summary.Add("SilencerTotal", this.GetExtendedPrice(false));
		summary.Add("Total", this.GetExtendedPrice(true));
		summary.Add("AncilPlan", AncilPlan);

		string code;
		// The product code is cut to 30 characters, and an empty result is stored as "-".
		if(string.IsNullOrEmpty(NumberUtilities.Truncate(this.Selection.Product.ProductCode, 30)))
		{
			code = "-";
		}
		else
		{
			code = NumberUtilities.Truncate(this.Selection.Product.ProductCode, 30);
		}
		summary.Add("Code", code);
		summary.Add("Description", this.Selection.Product.Range.Description);
		summary.Add("PJS_ID", PJSheetID);
		summary.Add("PJS_Comment", PJSheetComment);
		summary.Add("RangeID", this.Selection.Product.RangeID);
		summary.Add("Velocity", this.Selection.AirVelocity);
		summary.Add("PressureLoss", this.Selection.PressureLoss);
		summary.Add("SilencerComponents", this.Selection.PriceCode);

		// Starts null, so the loop yields text such as "40,42,45,...," with a trailing comma;
		// FromHashtable reads only the first eight pieces, so the empty ninth piece is ignored.
		string regenNoise = null;
		for(int i = 0; i < 8; i++)
		{
			int noise = this.Selection.RegenNoise[i];
			regenNoise = regenNoise + noise.ToString() + ",";
		}
		summary.Add("RegenNoise", regenNoise);
		summary.Add("Nominal", this.Selection.IsNominal ? 1 : 0);

		// The product table, plus the sheet's Identifier under UniqueID, is binary-serialised, and
		// the MemoryStream itself is stored under Datum.
		Stream stream = new MemoryStream();
		BinaryFormatter formatter = new BinaryFormatter();
		Hashtable productData = this.Selection.Product.ToHashtable();
		productData.Add("UniqueID", this.Selection.Identifier);
		formatter.Serialize(stream, productData);
		summary.Add("Datum", stream);

		// Ancillaries go in as Ancillary0, Ancillary1 and so on only when requested; FromHashtable
		// stops at the first missing index.
		if(this.Selection.Ancillaries != null && includeAncillaries)
		{
			for(int i = 0; i < this.Selection.Ancillaries.Count; i++)
			{
				Hashtable ancillary = (this.Selection.Ancillaries[i] as AncillarySelection).ToHashtable();
				summary.Add("Ancillary" + i, ancillary);
			}
		}

		stream = new MemoryStream();
		formatter = new BinaryFormatter();
		// Whatever Requirements.x() returns is serialised into its own stream under Criteria, a
		// key FromHashtable treats as optional.
		formatter.Serialize(stream, this.Selection.Requirements.x());
		summary.Add("Criteria", stream);
		return summary;
	}

	/// <summary>
	/// Restricts which types BinaryFormatter may create when reading stored Datum and Criteria
	/// streams. Only the listed types and arrays of them bind; any other name throws
	/// SerializationException.
	/// </summary>
	internal sealed class StoredDataBinder : SerializationBinder
	{
		private static readonly Type[] StoredDataTypes = { typeof(Hashtable), typeof(IComparer), typeof(IHashCodeProvider), typeof(ArrayList), typeof(object), typeof(string), typeof(bool), typeof(byte), typeof(sbyte), typeof(char), typeof(short), typeof(ushort), typeof(int), typeof(uint), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(decimal), typeof(DateTime), typeof(TimeSpan), typeof(Guid) };

		public override Type BindToType(string assemblyName, string typeName)
		{
			string elementName = typeName;
			int rank = 0;
			// Array suffixes are peeled off and counted, so "System.Int32[][]" matches int with
			// rank 2 and is rebuilt as int[][]. A name such as "System.Int32[,]" is not peeled and
			// throws.
			while(elementName.EndsWith("[]"))
			{
				elementName = elementName.Substring(0, elementName.Length - 2);
				rank++;
			}
			foreach(Type allowed in StoredDataTypes)
			{
				// Matching uses the full type name only; the assembly name is ignored.
				if(allowed.FullName == elementName)
				{
					Type result = allowed;
					for(int i = 0; i < rank; i++)
					{
						result = result.MakeArrayType();
					}
					return result;
				}
			}
			throw new SerializationException("Unexpected type in stored data: " + typeName);
		}
	}

	/// <summary>
	/// Needs Datum, Velocity, RegenNoise and the other core keys. AncilPlan, PJS_ID, PJS_Comment,
	/// Criteria, UniqueID inside the product data, and the Ancillary entries may be missing.
	/// </summary>
	public void FromHashtable(Hashtable data)
	{
		// Only stamp 300 is rejected; any other stamp that parses as an int is accepted.
		if(int.Parse(data["VersionStamp"].ToString()) == 300)
		{
			throw new FormatException("Data file version is not compatible.");
		}

		CultureInfo culture = CultureInfo.InvariantCulture;
		NumberStyles styles = NumberStyles.Any;
		// The culture for every number parsed below is chosen from Velocity alone. Text with a
		// comma and no dot switches to es-ES, so "3,5" reads as 3.5 instead of 35.
		if(!data["Velocity"].ToString().Contains(".") && data["Velocity"].ToString().Contains(","))
		{
			culture = new CultureInfo("es-ES");
		}

		IsAlternative = data["IsAlternate"].ToString() == "1";
		Quantity = int.Parse(data["Quantity"].ToString());
		PriceEach = double.Parse(data["PriceUnit"].ToString(), styles, culture);
		Plan = int.Parse(data["Plan"].ToString());
		FreightPerc = double.Parse(data["FCF"].ToString(), styles, culture);
		TaxPerc = double.Parse(data["SalesTax"].ToString(), styles, culture);
		ItemNotes = data["Comments"].ToString();
		// A missing AncilPlan falls back to Plan, so Plan must be parsed first.
		AncilPlan = int.Parse(NumberUtilities.GetValueOrDefault(data, "AncilPlan", Plan).ToString());
		PJSheetID = int.Parse(NumberUtilities.GetValueOrDefault(data, "PJS_ID", "0").ToString());
		PJSheetComment = (string) NumberUtilities.GetValueOrDefault(data, "PJS_Comment", string.Empty);

		Stream stream = (MemoryStream) data["Datum"];
		BinaryFormatter formatter = new BinaryFormatter();
		// The same formatter, with this binder, is reused for Criteria, so both streams are
		// limited to the same types.
		formatter.Binder = new StoredDataBinder();
		Hashtable productData = formatter.Deserialize(stream) as Hashtable;
		SilencerProduct range = new SilencerProduct(productData);
		MinimumSellPrice = range.MinimumPrice;

		SearchCriteria criteria;
		if(data.Contains("Criteria"))
		{
			stream = (MemoryStream) data["Criteria"];
			criteria = new SearchCriteria(formatter.Deserialize(stream) as Hashtable);
		}
		else
		{
			// Without a Criteria key, a criteria built from zero flow, zero pressure and 0 is
			// used.
			criteria = new SearchCriteria(0d, 0d, 0);
		}

		this.Selection = new SilencerDataSheet(range, criteria);
		Guid emptyId = NumberUtilities.ToGuid("0");
		this.Selection.Identifier = (Guid) NumberUtilities.GetValueOrDefault(productData, "UniqueID", emptyId);
		this.Selection.Location = data["Location"].ToString();
		this.Selection.Designation = data["Designation"].ToString();
		this.Selection.AirVelocity = double.Parse(data["Velocity"].ToString(), styles, culture);
		this.Selection.PressureLoss = int.Parse(data["PressureLoss"].ToString(), styles, culture);

		string[] noise = data["RegenNoise"].ToString().Split(new char[] { ',' });
		// Reads at most eight bands, and empty pieces become 0; a shorter list leaves the
		// remaining bands as the new data sheet set them.
		for(int i = 0; i < 8 && i < noise.Length; i++)
		{
			if(noise[i] == "")
			{
				this.Selection.RegenNoise[i] = 0;
			}
			else
			{
				this.Selection.RegenNoise[i] = NumberUtilities.ParseRoundedInt(noise[i]);
			}
		}

		this.Selection.PriceCode = data["SilencerComponents"].ToString();

		// Loads consecutive keys from Ancillary0 and stops at the first gap, so Ancillary0 and
		// Ancillary2 without Ancillary1 load only one.
		int index = 0;
		while(data.ContainsKey("Ancillary" + index))
		{
			AncillarySelection ancillary = new AncillarySelection((Hashtable) data["Ancillary" + index]);
			index++;
			this.Selection.Ancillaries.Add(ancillary);
		}
	}

	/// <summary>
	/// Appends the stored ancillary rows for this ID and LinePosition, so a second call adds them
	/// again. The ODBC ? placeholders bind by position, in the order the parameters are added.
	/// </summary>
	public override void UpdateRecord(OdbcConnection connection, string tableName, int id, int linePosition)
	{
		OdbcCommand command = new OdbcCommand("SELECT * FROM " + tableName + "_ancil WHERE ID=? AND LinePosition=?;", connection);
		command.Parameters.AddWithValue("ID", id);
		command.Parameters.AddWithValue("LinePosition", linePosition);
		OdbcDataReader dataReader = command.ExecuteReader();
		while(dataReader.Read())
		{
			Hashtable values = DataUtilities.RowToHashtable((DbDataReader) dataReader);
			AncillarySelection ancillary = new AncillarySelection(values);
			this.Selection.Ancillaries.Add(ancillary);
		}
		dataReader.Close();
	}

	public override bool IsCompatibleWith(AncillaryCatalog catalog)
	{
		return false;
	}

	/// <summary>
	/// Links each ancillary to the range found by its RangeID, and ancillaries with no match keep
	/// their current ParentRange. LoadFromRow reads ParentRange.AncilCategory for category columns,
	/// so each ancillary needs one before those columns are filled.
	/// </summary>
	public void LinkParentRanges(AncillaryCatalog catalog)
	{
		if(this.Selection.HasAncillaries())
		{
			for(int i = 0; i < this.Selection.Ancillaries.Count; i++)
			{
				AncillarySelection ancillary = this.Selection.Ancillaries[i] as AncillarySelection;
				AncillaryRange parent = catalog.GetAncillaryByID(ancillary.RangeID);
				if(parent != null)
				{
					ancillary.ParentRange = parent;
				}
			}
		}
	}

	/// <summary>
	/// Ignores the row passed in, fills a new row for the columns handled here, then passes it to
	/// Selection.FillDataRow. Category columns are "Ancil" + category + suffix: five characters are
	/// dropped and the suffix length removed, so "AncilSilencerInvoiceNumber" gives "Silencer".
	/// </summary>
	public override void LoadFromRow(DataTable table, int multiplier, int position, DataRow row, string key)
	{
		row = table.NewRow();
		double zero = 0d;
		IEnumerator columns = table.Columns.GetEnumerator();
		try
		{
			while(columns.MoveNext())
			{
				DataColumn column = (DataColumn) columns.Current;
				string columnName = column.ColumnName;
				if(columnName == "SDiscountedPrice")
				{
					double price = this.GetSellPrice(false);
					// Rounds to a whole number and appends the formatted zero's fraction, so
					// 1234.6 becomes "1235.00" under a culture with a dot separator.
					row[columnName] = price.ToString("0") + zero.ToString(".00");
				}
				else if(columnName == "SAncilListPrice")
				{
					double price = this.GetBaseCost(false);
					row[columnName] = price.ToString("0") + zero.ToString(".00");
				}
				else if(columnName == "SAncilDiscountedPrice")
				{
					double price = this.GetBaseCost(true);
					row[columnName] = price.ToString("0") + zero.ToString(".00");
				}
				else if(columnName == "SInvoiceNumber")
				{
					if(PJSheetID > 0)
					{
						row[columnName] = ParentPart.ParentQuote.GetProformaJobNumber(PJSheetID);
					}
					else
					{
						row[columnName] = "-";
					}
				}
				else if(columnName == "SDespatchDate")
				{
					string date = "-";
					// No proforma sheet, or a date that formats as "01/01/0001", shows "-".
					if(PJSheetID != 0)
					{
						date = ParentPart.ParentQuote.GetProformaDespatchDate(PJSheetID).ToShortDateString();
						if(date.Equals("01/01/0001"))
						{
							date = "-";
						}
					}
					row[columnName] = date;
				}
				else if(columnName.Contains("Ancil") && columnName.Contains("InvoiceNumber"))
				{
					// A non-matching ancillary sets "-" and a match overwrites it and ends the
					// loop, so with no ancillaries the column is left unset. A match that is
					// unselected or has no sheet also shows "-".
					for(int i = 0; i < this.Selection.Ancillaries.Count; i++)
					{
						AncillarySelection ancillary = this.Selection.Ancillaries[i] as AncillarySelection;
						string category = columnName.Substring(5, columnName.Length - 5);
						if(ancillary.ParentRange.AncilCategory == category.Substring(0, category.Length - 13))
						{
							if(ancillary.Selected && ancillary.PJSheetID != 0)
							{
								row[columnName] = ParentPart.ParentQuote.GetProformaJobNumber(ancillary.PJSheetID);
							}
							else
							{
								row[columnName] = "-";
							}
							break;
						}
						row[columnName] = "-";
					}
				}
				else if(columnName.Contains("Ancil") && columnName.Contains("DPrice"))
				{
					row[columnName] = "-";
					for(int i = 0; i < this.Selection.Ancillaries.Count; i++)
					{
						AncillarySelection ancillary = this.Selection.Ancillaries[i] as AncillarySelection;
						string category = columnName.Substring(5, columnName.Length - 5);
						if(ancillary.ParentRange.AncilCategory == category.Substring(0, category.Length - 6) && ancillary.Selected)
						{
							// The discount applies whether or not the line is in a project, and
							// rounding follows the quote's ShowDecimal: 50 with 10 gives 45, and
							// quantity 2 gives "90.00".
							double price = ancillary.Price - ancillary.Price * (AppContext.c[AncilPlan] / 100d);
							price = Math.Round(price, 2);
							if(!ParentPart.ParentQuote.ShowDecimal)
							{
								price = Math.Round(price, MidpointRounding.AwayFromZero);
								price = price * ancillary.Quantity;
								row[columnName] = price.ToString("0") + zero.ToString(".00");
							}
							else
							{
								price = price * ancillary.Quantity;
								row[columnName] = price.ToString("0.00");
							}
							break;
						}
					}
				}
				else if(columnName.Contains("Ancil") && columnName.Contains("DTPrice"))
				{
					row[columnName] = "-";
					for(int i = 0; i < this.Selection.Ancillaries.Count; i++)
					{
						AncillarySelection ancillary = this.Selection.Ancillaries[i] as AncillarySelection;
						string category = columnName.Substring(5, columnName.Length - 5);
						if(ancillary.ParentRange.AncilCategory == category.Substring(0, category.Length - 7) && ancillary.Selected)
						{
							double price = ancillary.Price - ancillary.Price * (AppContext.c[AncilPlan] / 100d);
							price = Math.Round(price, 2);
							if(!ParentPart.ParentQuote.ShowDecimal)
							{
								price = Math.Round(price, MidpointRounding.AwayFromZero);
							}
							// Also multiplied by multiplier, and the text always shows two
							// decimals.
							price = price * ancillary.Quantity * multiplier;
							row[columnName] = price.ToString("0.00");
							break;
						}
					}
				}
				else if(columnName.Contains("Ancil") && columnName.Contains("DespatchDate"))
				{
					row[columnName] = "-";
					for(int i = 0; i < this.Selection.Ancillaries.Count; i++)
					{
						AncillarySelection ancillary = this.Selection.Ancillaries[i] as AncillarySelection;
						string category = columnName.Substring(5, columnName.Length - 5);
						// Unlike the price columns, the first category match is used whether or
						// not the ancillary is selected.
						if(ancillary.ParentRange.AncilCategory == category.Substring(0, category.Length - 12))
						{
							string date = "-";
							if(ancillary.PJSheetID != 0)
							{
								date = ParentPart.ParentQuote.GetProformaDespatchDate(ancillary.PJSheetID).ToShortDateString();
								if(date.Equals("01/01/0001"))
								{
									date = "-";
								}
							}
							row[columnName] = date;
							break;
						}
					}
				}
			}
		}
		finally
		{
			// Disposes the enumerator if it supports IDisposable, as foreach would.
			IDisposable disposable = columns as IDisposable;
			if(disposable != null)
			{
				disposable.Dispose();
			}
		}
		// The data sheet fills the remaining columns of the same row.
		this.Selection.FillDataRow(table, multiplier, position, row, key);
	}

	/// <summary>
	/// Refreshes list prices from the fan manager, by PriceCode for the silencer and by
	/// AncillaryCode for each ancillary; PriceEach is left unchanged.
	/// </summary>
	public override void Reset()
	{
		this.Selection.UnitPrice = AppContext.Current.TheFanManager.GetListPrice(this.Selection.PriceCode);
		for(int i = 0; i < this.Selection.Ancillaries.Count; i++)
		{
			AncillarySelection ancillary = this.Selection.Ancillaries[i] as AncillarySelection;
			ancillary.Price = AppContext.Current.TheFanManager.GetListPrice(ancillary.AncillaryCode);
		}
	}

	/// <summary>
	/// ShowAlert is cleared first, so it reflects only this call and the GetPrice call it may make.
	/// A zero net price sets it and falls back to GetExtendedPrice(false).
	/// </summary>
	public override double GetPriceWithOption(bool includeAncillaries)
	{
		ShowAlert = false;
		double price = AppContext.Current.TheFanManager.GetNetPrice(this.Selection.PriceCode);
		if(price == 0d)
		{
			ShowAlert = true;
			price = this.GetExtendedPrice(false);
		}
		else
		{
			price = price * Quantity;
		}
		if(includeAncillaries)
		{
			price = price + this.GetPrice();
		}
		return price;
	}

	/// <summary>
	/// Uses each selected ancillary's net price times its quantity, falling back to the stored
	/// price, discounted for project items, when the net price is zero, which sets ShowAlert. The
	/// sum is multiplied by the line's Quantity: net 10, quantity 2 and line quantity 3 give 60.
	/// </summary>
	public override double GetPrice()
	{
		double total = 0d;
		for(int i = 0; i < this.Selection.Ancillaries.Count; i++)
		{
			AncillarySelection ancillary = this.Selection.Ancillaries[i] as AncillarySelection;
			if(ancillary.Selected)
			{
				double listed = AppContext.Current.TheFanManager.GetNetPrice(ancillary.AncillaryCode) * ancillary.Quantity;
				if(listed != 0d)
				{
					total = total + listed;
				}
				else
				{
					ShowAlert = true;
					double price = ancillary.Price;
					if(IsInProject)
					{
						price = price - price * (AppContext.c[AncilPlan] / 100d);
						price = Math.Round(price, 2);
					}
					total = total + Math.Round(price, 2) * ancillary.Quantity;
				}
			}
		}
		return total * Quantity;
	}

	/// <summary>
	/// Indicates whether the silencer has no unit price.
	/// </summary>
	/// <returns><b>True</b> if the price is missing.</returns>
	public override bool IsAvailable()
	{
		bool ret=false;
		if(this.PriceEach==0)
		{
			ret=true;
		}
		return ret;
	}

	/// <summary>
	/// Stored on Selection: without one, reading gives "Unknown" and writing has no effect.
	/// </summary>
	public override string Location
	{
		get
		{
			if(this.Selection != null)
			{
				return this.Selection.Location;
			}
			return "Unknown";
		}
		set
		{
			if(this.Selection != null)
			{
				this.Selection.Location = value;
			}
		}
	}

	public override string Designation
	{
		get
		{
			if(this.Selection != null)
			{
				return this.Selection.Designation;
			}
			return "Unknown";
		}
		set
		{
			if(this.Selection != null)
			{
				this.Selection.Designation = value;
			}
		}
	}

	/// <summary>
	/// Returns "Unknown" when there is no selection or the code is null; an empty code is returned
	/// as it is.
	/// </summary>
	public override string ProductCode
	{
		get
		{
			if(this.Selection != null && this.Selection.Product.ProductCode != null)
			{
				return this.Selection.Product.ProductCode;
			}
			return "Unknown";
		}
	}
}
