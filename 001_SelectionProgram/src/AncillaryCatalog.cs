using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using SelectionCore.Fan;

/// <summary>
/// The product catalogue ("project data"): fan ranges with their models and curves, motors,
/// electric supplies, mounting items, applications, impellers, silencers, ancillaries, offices,
/// currencies and prices, read from the CSV files of a data folder; and the fan and silencer
/// searches over it.
/// </summary>
public class AncillaryCatalog
{
	/// <summary>What the criteria need asked before a fan search.</summary>
	public enum FanMotorMode
	{
		None = 0,
		/// <summary>Pick a motor type that the adjustable pitch ranges offer.</summary>
		MotorType = 1,
		/// <summary>Pick an explosion proof motor type.</summary>
		ExplosionProof = 2,
		/// <summary>Ask whether non-standard diameters may be included.</summary>
		NonStandardDiameter = 3
	}

	/// <summary>Mounting types and fan tree items (Item).</summary>
	public ArrayList d = new ArrayList();
	/// <summary>Applications (ApplicationOption).</summary>
	public ArrayList e = new ArrayList();
	/// <summary>Room types with their air change rates (LabeledRange).</summary>
	public ArrayList c = new ArrayList();
	/// <summary>Silencer ranges (FanModel).</summary>
	public ArrayList ah = new ArrayList();
	/// <summary>Ancillary categories (AncillaryCategory), and the same by code.</summary>
	public ArrayList Categories = new ArrayList();
	public Hashtable CategoryTable = new Hashtable();
	public Hashtable ItemTable = new Hashtable();
	/// <summary>Offices (AddressLabel) and the one the user works from.</summary>
	public ArrayList Offices = new ArrayList();
	public AddressLabel SelectedOffice;
	public Image AgentLogo;
	/// <summary>Categories of the other items (Category), with their ranges and products.</summary>
	public ArrayList OtherCategories = new ArrayList();

	/// <summary>The markers that put a blank row or column into an exported schedule.</summary>
	public static ExportField BlankRow = new ExportField("BlankRow", "(Blank Row)", "BlankRow");
	public static ExportField BlankColumn = new ExportField("BlankColumn", "(Blank Column)", "BlankColumn");
	/// <summary>The fan and silencer fields an export can hold; the IDs are the column names that
	/// FanSelection.FillDataRow and SilencerDataSheet.FillDataRow fill.</summary>
	public static ExportField[] FanExportFields = new ExportField[]
	{
		new ExportField("FLocation", "Location", "Location"),
		new ExportField("FDesignation", "Designation", "Designation"),
		new ExportField("FCatalogue", "Catalogue Number", "CatalogueNumber"),
		new ExportField("FDescription", "Description", "Description"),
		new ExportField("FQuantity", "Quantity", "Quantity"),
		new ExportField("FAirVolume", "Air Volume", "AirVolume"),
		new ExportField("FStaticPressure", "Static Pressure", "StaticPressure"),
		new ExportField("FTotalPressure", "Total Pressure", "TotalPressure"),
		new ExportField("FActualAir", "Actual Air Volume", "ActualAirVolume"),
		new ExportField("FActualStatic", "Actual Static Pressure", "ActualStaticPressure"),
		new ExportField("FanSpeed", "Fan Speed", "FanSpeed"),
		new ExportField("OutlVelocity", "Outlet Velocity", "OutletVelocity"),
		new ExportField("FAbsorbedPower", "Absorbed Power (kW)", "AbsorbedPower"),
		new ExportField("FMotorPower", "Motor Power", "MotorPower"),
		new ExportField("FSupply", "Electric Supply", "ElectricSupply"),
		new ExportField("FLCurrent", "Full Load Current", "FullLoadCurrent"),
		new ExportField("StartCurrent", "Starting Current", "StartingCurrent"),
		new ExportField("FDiameter", "Diameter", "Diameter"),
		new ExportField("HubDiameter", "Hub Diameter", "HubDiameter"),
		new ExportField("FanWeight", "Weight", "Weight"),
		new ExportField("FSoundLevel", "Sound Level dB(A)", "SoundLevel"),
		new ExportField("FListPrice", "List Price", "ListPrice")
	};
	public static ExportField[] SilencerExportFields = new ExportField[]
	{
		new ExportField("SLocation", "Location", "Location"),
		new ExportField("SDesignation", "Designation", "Designation"),
		new ExportField("SCatalogue", "Catalogue Number", "CatalogueNumber"),
		new ExportField("SDescription", "Description", "Description"),
		new ExportField("SilencerType", "Silencer Type", "SilencerType"),
		new ExportField("SQuantity", "Quantity", "Quantity"),
		new ExportField("SAirVolume", "Air Volume", "AirVolume"),
		new ExportField("SPressure", "Maximum Pressure Drop", "MaximumPressureDrop"),
		new ExportField("SVelocity", "Velocity", "Velocity"),
		new ExportField("APressureLoss", "Pressure Loss", "PressureLoss"),
		new ExportField("SWidth", "Width", "Width"),
		new ExportField("SHeight", "Height", "Height"),
		new ExportField("SLength", "Length", "Length"),
		new ExportField("SExtDiameter", "External Diameter", "ExternalDiameter"),
		new ExportField("SWeight", "Weight", "Weight"),
		new ExportField("LossActual63Hz", "Insertion Loss 63Hz", "InsertionLoss63Hz"),
		new ExportField("LossActual125Hz", "Insertion Loss 125Hz", "InsertionLoss125Hz"),
		new ExportField("LossActual250Hz", "Insertion Loss 250Hz", "InsertionLoss250Hz"),
		new ExportField("LossActual500Hz", "Insertion Loss 500Hz", "InsertionLoss500Hz"),
		new ExportField("LossActual1000Hz", "Insertion Loss 1kHz", "InsertionLoss1000Hz"),
		new ExportField("LossActual2000Hz", "Insertion Loss 2kHz", "InsertionLoss2000Hz"),
		new ExportField("LossActual4000Hz", "Insertion Loss 4kHz", "InsertionLoss4000Hz"),
		new ExportField("LossActual8000Hz", "Insertion Loss 8kHz", "InsertionLoss8000Hz"),
		new ExportField("SListPrice", "List Price", "ListPrice")
	};
	private static ExportField[] OtherExportFields = new ExportField[]
	{
		new ExportField("OLocation", "Location", "Location"),
		new ExportField("ODesignation", "Designation", "Designation"),
		new ExportField("OCategory", "Category", "Category"),
		new ExportField("OSubCategory", "Sub Category", "SubCategory"),
		new ExportField("OSubType", "Sub Type", "SubType"),
		new ExportField("OCatalogueNo", "Catalogue Number", "CatalogueNumber"),
		new ExportField("ODescription", "Description", "Description"),
		new ExportField("OQuantity", "Quantity", "Quantity"),
		new ExportField("OListPrice", "List Price", "ListPrice"),
		new ExportField("ODiscountedPrice", "Discounted Price", "DiscountedPrice")
	};
	/// <summary>Every field of each kind, and the ones the user has not chosen / has chosen for
	/// the schedule export.</summary>
	public ArrayList FanDataExportFields = new ArrayList(FanExportFields);
	public ArrayList SilencerDataExportFields = new ArrayList(SilencerExportFields);
	public ArrayList OtherDataExportFields = new ArrayList(OtherExportFields);
	public ArrayList AvailableFanDataExportFields = new ArrayList(FanExportFields);
	public ArrayList AvailableSilencerDataExportFields = new ArrayList(SilencerExportFields);
	public ArrayList AvailableOtherDataExportFields = new ArrayList(OtherExportFields);
	public ArrayList SelectedFanDataExportFields = new ArrayList();
	public ArrayList SelectedSilencerDataExportFields = new ArrayList();
	public ArrayList SelectedOtherDataExportFields = new ArrayList();

	private ArrayList fanRanges = new ArrayList();
	private ArrayList motors = new ArrayList();
	private ArrayList motorTypes = new ArrayList();
	private ArrayList supplies = new ArrayList();
	private ArrayList impellers = new ArrayList();
	private ArrayList silencers = new ArrayList();
	private Hashtable ancillaryRanges = new Hashtable();
	private Hashtable listPrices = new Hashtable();
	private Hashtable netPrices = new Hashtable();
	private ArrayList fanDiameters = new ArrayList();
	private ArrayList fanSpeeds = new ArrayList();

	private ArrayList foundFans = new ArrayList();
	private ArrayList failedFans = new ArrayList();
	private string searchMessage = "";
	private ArrayList foundSilencers = new ArrayList();

	/// <summary>Reads the catalogue files of the folder.</summary>
	public AncillaryCatalog(string folder)
	{
		foreach (DataRow row in Read(folder, "FanRanges").Rows)
		{
			fanRanges.Add(new FanRange(row));
		}
		fanRanges.Sort();
		Hashtable models = new Hashtable();
		foreach (DataRow row in Read(folder, "FanModels").Rows)
		{
			FanRange range = FindRange(NumberUtilities.ToGuid(row[0].ToString()));
			ProductModel model;
			if (range.IsAxialPitch())
			{
				model = new CentrifugalFan(row);
			}
			else
			{
				model = new ProductModel(row);
			}
			model.Impeller = range.DefaultImpellerMaterial;
			range.AddRangeItem(model);
			models[model.ProductCodeOnly] = model;
			AddSorted(fanDiameters, model.Diameter);
			AddSorted(fanSpeeds, (int)model.FanSpeed);
		}
		foreach (DataRow row in Read(folder, "FanCurves").Rows)
		{
			ProductModel model = (ProductModel)models[row[0].ToString()];
			model.AddCurvePoint(NumberUtilities.ParseDouble(row[1].ToString()), NumberUtilities.ParseDouble(row[2].ToString()), NumberUtilities.ParseDouble(row[3].ToString()), NumberUtilities.ParseDouble(row[4].ToString()));
		}
		foreach (DataRow row in Read(folder, "MotorTypes").Rows)
		{
			motorTypes.Add(new Motor(row));
		}
		foreach (DataRow row in Read(folder, "Motors").Rows)
		{
			MotorModel motor = new MotorModel(row);
			motors.Add(motor);
		}
		motors.Sort();
		foreach (DataRow row in Read(folder, "MotorEfficiencies").Rows)
		{
			foreach (MotorModel motor in motors)
			{
				if (motor.IsMotorCode(row[0].ToString()))
				{
					motor.SetEfficiencyValues(NumberUtilities.ParseDouble(row[1].ToString()), NumberUtilities.ParseDouble(row[2].ToString()), NumberUtilities.ParseDouble(row[3].ToString()), NumberUtilities.ParseDouble(row[4].ToString()));
				}
			}
		}
		// Every model starts with the smallest motor of its type that covers its peak power.
		foreach (ProductModel model in models.Values)
		{
			model.CurrentMotor = FindMotor(model, new FanCriteria(model.ProductCodeOnly), model.MotorTypeCode, model.PeakShaftPower);
		}
		foreach (DataRow row in Read(folder, "ElectricSupplies").Rows)
		{
			supplies.Add(new ElectricSupply(row));
		}
		foreach (DataRow row in Read(folder, "MountingItems").Rows)
		{
			d.Add(new Item(row));
		}
		foreach (DataRow row in Read(folder, "Applications").Rows)
		{
			e.Add(new ApplicationOption(row));
		}
		foreach (DataRow row in Read(folder, "RoomTypes").Rows)
		{
			c.Add(new LabeledRange(Fields(row)));
		}
		foreach (DataRow row in Read(folder, "Impellers").Rows)
		{
			impellers.Add(new Impeller(Fields(row)));
		}
		foreach (DataRow row in Read(folder, "ImpellerMaterials").Rows)
		{
			ImpellerMaterial material = new ImpellerMaterial(Fields(row));
			foreach (Impeller impeller in impellers)
			{
				if (impeller.MatchesId(material.ImpellerID))
				{
					impeller.AddMaterial(material);
				}
			}
		}
		foreach (DataRow row in Read(folder, "SilencerRanges").Rows)
		{
			ah.Add(new FanModel(row));
		}
		foreach (DataRow row in Read(folder, "Silencers").Rows)
		{
			SilencerProduct silencer = new SilencerProduct(row);
			foreach (FanModel range in ah)
			{
				if (range.MatchesId(silencer.RangeID))
				{
					silencer.Range = range;
					range.CountProduct();
				}
			}
			silencers.Add(silencer);
		}
		foreach (DataRow row in Read(folder, "AncillaryCategories").Rows)
		{
			AncillaryCategory category = new AncillaryCategory(row);
			Categories.Add(category);
			RegisterCategory(category, CategoryTable, category.Group);
		}
		foreach (DataRow row in Read(folder, "AncillaryRanges").Rows)
		{
			AncillaryRange range = new AncillaryRange(row);
			ancillaryRanges[range.RangeID] = range;
		}
		foreach (DataRow row in Read(folder, "Ancillaries").Rows)
		{
			AncillarySelection item = new AncillarySelection(Fields(row));
			item.ParentRange = (AncillaryRange)ancillaryRanges[item.RangeID];
			AncillaryCategory category = FindAncillaryCategory(item.ParentRange.AncilCategory);
			category.AddItem(item);
			ItemTable[item.AncillaryCode] = item;
		}
		foreach (DataRow row in Read(folder, "FanAncillaries").Rows)
		{
			FanAncillary fanAncillary = new FanAncillary(Fields(row));
			((AncillarySelection)ItemTable[fanAncillary.AncillaryCode]).AddToFanItems(fanAncillary);
		}
		foreach (DataRow row in Read(folder, "SilencerAncillaries").Rows)
		{
			SilencerAncillary silencerAncillary = new SilencerAncillary(Fields(row));
			((AncillarySelection)ItemTable[silencerAncillary.AncillaryCode]).AddToSilencerItems(silencerAncillary);
		}
		foreach (DataRow row in Read(folder, "Offices").Rows)
		{
			Offices.Add(new AddressLabel(Fields(row)));
		}
		if (Offices.Count > 0)
		{
			SelectedOffice = (AddressLabel)Offices[0];
		}
		Hashtable otherRanges = new Hashtable();
		foreach (DataRow row in Read(folder, "OtherCategories").Rows)
		{
			OtherCategories.Add(new Category(Fields(row)));
		}
		foreach (DataRow row in Read(folder, "OtherRanges").Rows)
		{
			Range range = new Range(Fields(row));
			foreach (Category category in OtherCategories)
			{
				if (category.OtherCategoryID == range.OtherCategoryID)
				{
					range.RangeCategory = category;
					category.AddRangeItem(range);
				}
			}
			otherRanges[range.OtherRangeID] = range;
		}
		foreach (DataRow row in Read(folder, "OtherProducts").Rows)
		{
			Product product = new Product(Fields(row));
			((Range)otherRanges[product.OtherRangeID]).AddProduct(product);
		}
		foreach (DataRow row in Read(folder, "Prices").Rows)
		{
			listPrices[row[0].ToString()] = NumberUtilities.ParseDouble(row[1].ToString());
			netPrices[row[0].ToString()] = NumberUtilities.ParseDouble(row[2].ToString());
		}
	}

	private static DataTable Read(string folder, string name)
	{
		using (StreamReader reader = new StreamReader(Path.Combine(folder, name + ".csv")))
		{
			return DataUtilities.LoadCsv(reader, name);
		}
	}

	/// <summary>A row as the string[] record that the older parser classes take.</summary>
	private static string[] Fields(DataRow row)
	{
		string[] fields = new string[row.ItemArray.Length];
		for (int i = 0; i < fields.Length; i++)
		{
			fields[i] = row[i].ToString();
		}
		return fields;
	}

	private static void AddSorted(ArrayList list, int value)
	{
		if (value > 0 && !list.Contains(value))
		{
			list.Add(value);
			list.Sort();
		}
	}

	private FanRange FindRange(Guid id)
	{
		foreach (FanRange range in fanRanges)
		{
			if (range.MatchesId(id))
			{
				return range;
			}
		}
		return null;
	}

	#region Look-ups

	/// <summary>The mounting item of a tree node name (its ID), or null.</summary>
	public Item a(string id)
	{
		foreach (Item item in d)
		{
			if (item.ID == id)
			{
				return item;
			}
		}
		return null;
	}

	/// <summary>The fan speeds (r/min) of the catalogue, for the speed limit boxes.</summary>
	public object[] ab()
	{
		return fanSpeeds.ToArray();
	}

	/// <summary>The fan diameters (mm) of the catalogue, for the diameter limit boxes.</summary>
	public object[] a0()
	{
		return fanDiameters.ToArray();
	}

	/// <summary>The impellers of a type ("" for all).</summary>
	public Impeller[] aa(string type)
	{
		ArrayList found = new ArrayList();
		foreach (Impeller impeller in impellers)
		{
			if (type.Length == 0 || impeller.ImpellerRefType == type)
			{
				found.Add(impeller);
			}
		}
		return (Impeller[])found.ToArray(typeof(Impeller));
	}

	/// <summary>The supplies of a phase count and frequency; 0 for either means any.</summary>
	public ElectricSupply[] GetElectricSupplies(int phases, int frequency)
	{
		ArrayList found = new ArrayList();
		foreach (ElectricSupply supply in supplies)
		{
			if ((phases == 0 || supply.Phases == phases) && (frequency == 0 || supply.Frequency == frequency))
			{
				found.Add(supply.Clone());
			}
		}
		return (ElectricSupply[])found.ToArray(typeof(ElectricSupply));
	}

	/// <summary>The supplies offered on the general selection page (the active ones).</summary>
	public ElectricSupply[] av()
	{
		return Array.FindAll(GetElectricSupplies(0, 0), new Predicate<ElectricSupply>(ElectricSupply.IsEnabled));
	}

	/// <summary>The motor types.</summary>
	public MotorDefinition[] az()
	{
		return (MotorDefinition[])motorTypes.ToArray(typeof(MotorDefinition));
	}

	public Motor[] GetMotors()
	{
		return (Motor[])motorTypes.ToArray(typeof(Motor));
	}

	/// <summary>The ancillary categories of a group.</summary>
	public object[] GetCategories(AncillaryCategory.CategoryGroup group)
	{
		ArrayList found = new ArrayList();
		foreach (AncillaryCategory category in Categories)
		{
			if (category.Group == group)
			{
				found.Add(category);
			}
		}
		return found.ToArray();
	}

	public AncillaryCategory FindAncillaryCategory(string code)
	{
		return (AncillaryCategory)CategoryTable[code];
	}

	/// <summary>Rebuilds the look-up by code from the category list (after categories were added
	/// to it) and sorts the list by description.</summary>
	public void RefreshCategories()
	{
		CategoryTable.Clear();
		foreach (AncillaryCategory category in Categories)
		{
			CategoryTable[category.CategoryCode] = category;
		}
		Categories.Sort();
	}

	/// <summary>Enters a category in a look-up table, by its code, as a member of the group.</summary>
	public void RegisterCategory(AncillaryCategory category, Hashtable table, AncillaryCategory.CategoryGroup group)
	{
		category.Group = group;
		table[category.CategoryCode] = category;
	}

	public AncillaryRange GetAncillaryByID(Guid id)
	{
		return (AncillaryRange)ancillaryRanges[id];
	}

	/// <summary>List price of a code; 0 when the code is not priced.</summary>
	public double GetListPrice(string code)
	{
		if (code == null || !listPrices.Contains(code))
		{
			return 0.0;
		}
		return (double)listPrices[code];
	}

	/// <summary>Net (cost) price of a code; 0 when the code is not priced.</summary>
	public double GetNetPrice(string code)
	{
		if (code == null || !netPrices.Contains(code))
		{
			return 0.0;
		}
		return (double)netPrices[code];
	}

	/// <summary>Installed data version, kept by the updater under HKCU\Software\SelectionProgram
	/// (0 when it has not run).</summary>
	public int DataVersionMinor
	{
		get { return Convert.ToInt32(ReadDataSetting("DataVersionMinor", 0)); }
	}

	public int DataVersionRevision
	{
		get { return Convert.ToInt32(ReadDataSetting("DataVersionRevision", 0)); }
	}

	/// <summary>The day the updater last checked (its "yyyy-MM-dd"); the lowest date when it has
	/// not run.</summary>
	public DateTime DataLastUpdate
	{
		get
		{
			string text = (string)ReadDataSetting("DataLastUpdate", "");
			if (text.Length == 0)
			{
				return DateTime.MinValue;
			}
			return DateTime.ParseExact(text, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
		}
	}

	private static object ReadDataSetting(string name, object missing)
	{
		object value = Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\" + MainForm.RegistryKeyName, name, missing);
		return value ?? missing;
	}

	#endregion

	#region Page headers

	/// <summary>The office block (and agent logo) at the top of a portrait page, with the page
	/// number at the foot.</summary>
	public void DrawPortraitHeader(PdfDocument document)
	{
		DrawOffice(document, 30f, 805f);
		document.DrawLine(30f, 710f, 560f, 710f, 1f);
		if (document.si > 0)
		{
			document.DrawText("Page " + document.si, 560f, 15f, 8f, false, PdfDocument.TextAlignment.Centre);
		}
	}

	/// <summary>
	/// The page's title at the right margin above the header line, where the quote's pages put
	/// theirs, clear of the heading that the page's content starts with at 690.
	/// </summary>
	public void DrawPortraitTitle(PdfDocument document, string title)
	{
		document.DrawText(title, 560f, 715f, 12f, true, PdfDocument.TextAlignment.Centre);
	}

	/// <summary>The office block (and agent logo) at the top of a landscape page.</summary>
	public void DrawLandscapeHeader(PdfDocument document)
	{
		DrawOffice(document, 30f, 560f);
	}

	private void DrawOffice(PdfDocument document, float x, float y)
	{
		if (AgentLogo != null)
		{
			document.DrawImage(new Bitmap(AgentLogo), x, y - 60f, 100f, 60f, true);
		}
		if (SelectedOffice == null)
		{
			return;
		}
		document.DrawText(SelectedOffice.Name, x + 110f, y, 8f, true);
		document.DrawText(SelectedOffice.Line2, 8f, false);
		document.DrawText(SelectedOffice.Line3, 8f, false);
		document.DrawText(SelectedOffice.Line4, 8f, false);
		document.DrawText(SelectedOffice.Line5, 8f, false);
		document.DrawText(SelectedOffice.Line6, 8f, false);
		document.DrawText(SelectedOffice.Line7, 8f, false);
	}

	#endregion

	#region Fan search

	/// <summary>
	/// The enabled ranges that the criteria's options allow: obsolete and unlisted ranges only
	/// when asked for, the mounting types, twin, bifurcated and belt driven options, thrust
	/// selection, installation, special mode, impeller material and range filter. Motor types
	/// are checked by the search.
	/// </summary>
	public FanRange[] GetFanRanges(FanCriteria criteria)
	{
		ArrayList found = new ArrayList();
		Item[] mountings = criteria.MountingTypes;
		foreach (FanRange range in fanRanges)
		{
			if (range.IsObsolete() && !criteria.IncludeObsolete)
			{
				continue;
			}
			if (range.IsRestricted() && !criteria.IncludeUnlisted)
			{
				continue;
			}
			bool mounted = true;
			for (int i = 0; i < mountings.Length; i++)
			{
				mounted = i == 0 ? range.MatchesFilter(mountings[i]) : mounted || range.MatchesFilter(mountings[i]);
			}
			if (!mounted)
			{
				continue;
			}
			if ((range.IsTwinUnit() && !criteria.IncludeTwin) || (range.IsBifurcated() && !criteria.IncludeBifurcated) || (range.IsBeltDriven() && !criteria.IncludeBeltDriven))
			{
				continue;
			}
			if (range.IsSelectByThrust() != criteria.HasThrust())
			{
				continue;
			}
			if (!range.SupportsInstallation(criteria.Installation) || !range.SupportsImpellerMaterial(criteria.Impeller.MaterialCode))
			{
				continue;
			}
			if (criteria.SpecialMode.Length > 0 && range.SpecialMode != criteria.SpecialMode)
			{
				continue;
			}
			if (criteria.HasProductGroupFilter() && !range.MatchesId(criteria.ProductGroupFilter.ID))
			{
				continue;
			}
			found.Add(range);
		}
		return (FanRange[])found.ToArray(typeof(FanRange));
	}

	/// <summary>
	/// What has to be asked before the search: a motor type when an adjustable pitch range
	/// does not offer the chosen one (an explosion proof one when that was chosen), or whether
	/// non-standard diameters may be used when one diameter was asked for.
	/// </summary>
	public FanMotorMode ab(FanCriteria criteria)
	{
		foreach (FanRange range in GetFanRanges(criteria))
		{
			if (range.IsAxialPitch() && criteria.MotorSpec != null && !range.HasMotorType(criteria.MotorSpec.MotorType))
			{
				return criteria.MotorSpec.ExplosionProof ? FanMotorMode.ExplosionProof : FanMotorMode.MotorType;
			}
		}
		if (criteria.InfDiameter && !criteria.DisableInfDiameter)
		{
			return FanMotorMode.NonStandardDiameter;
		}
		return FanMotorMode.None;
	}

	/// <summary>
	/// Searches every model of the ranges the criteria allow. True when fans were found (au()
	/// gives them); otherwise ac() tells why, and GetListOfFailedReasons lists each fan's reason.
	/// </summary>
	public bool ac(FanCriteria criteria)
	{
		foundFans = new ArrayList();
		failedFans = new ArrayList();
		FanRange[] ranges = GetFanRanges(criteria);
		foreach (FanRange range in ranges)
		{
			foreach (ProductModel model in range.RangeItems)
			{
				if (criteria.ProductCode.Length > 0 && !model.ProductCodeOnly.StartsWith(criteria.ProductCode))
				{
					continue;
				}
				FanSelection selection = Evaluate(model, criteria, failedFans);
				if (selection != null)
				{
					foundFans.Add(selection);
				}
			}
		}
		KeepBestPitches(criteria);
		if (ranges.Length == 0)
		{
			searchMessage = "No fan range offers the options chosen.";
		}
		else if (foundFans.Count == 0 && failedFans.Count == 0)
		{
			searchMessage = "No fan matches the product code.";
		}
		else
		{
			searchMessage = "None of the " + failedFans.Count + " fans checked meets the duty within the tolerances.";
		}
		return foundFans.Count > 0;
	}

	/// <summary>Why the last search found nothing.</summary>
	public string ac()
	{
		return searchMessage;
	}

	/// <summary>The fans the last search found.</summary>
	public FanSelection[] au()
	{
		return (FanSelection[])foundFans.ToArray(typeof(FanSelection));
	}

	public FailedFanEntry[] GetListOfFailedReasons()
	{
		return (FailedFanEntry[])failedFans.ToArray(typeof(FailedFanEntry));
	}

	/// <summary>The line's fan worked out again from the catalogue on its criteria; null when
	/// its model is gone or no longer meets them.</summary>
	public FanSelection RescanLineItem(FanSelection line)
	{
		foreach (FanRange range in fanRanges)
		{
			foreach (ProductModel model in range.RangeItems)
			{
				if (model.ProductCodeOnly == line.Model.ProductCodeOnly)
				{
					return Evaluate(model, line.Criteria, new ArrayList());
				}
			}
		}
		return null;
	}

	/// <summary>
	/// One model against the criteria: its limits, its operating point on the curve (at the
	/// criteria's air density, with the selected ancillaries' pressure loss), efficiency, sound,
	/// outlet velocity and a motor for the supply; null with the reason recorded when it fails.
	/// </summary>
	private FanSelection Evaluate(ProductModel catalogueModel, FanCriteria criteria, ArrayList failures)
	{
		ProductModel model = catalogueModel.Clone();
		FanRange range = model.Range;
		if (!criteria.IsDiameterInRange(model.Diameter))
		{
			return Fail(failures, model, FailedFanEntry.ResultKind.Unspecified, "Diameter outside the limits", null);
		}
		if (!criteria.IsSpeedInRange((int)model.FanSpeed))
		{
			return Fail(failures, model, FailedFanEntry.ResultKind.Unspecified, "Speed outside the limits", null);
		}
		string motorType = criteria.MotorSpec != null ? criteria.MotorSpec.MotorType : model.MotorTypeCode;
		if (!range.HasMotorType(motorType))
		{
			return Fail(failures, model, FailedFanEntry.ResultKind.Unspecified, "Motor type " + motorType + " not offered", null);
		}
		// The curves are for standard air; pressures and powers scale with the density.
		double densityRatio = criteria.AirDensity > 0 ? criteria.AirDensity / FanCriteria.DefaultAirDensity : 1.0;
		model.AirDensity = criteria.AirDensity > 0 ? criteria.AirDensity : FanCriteria.DefaultAirDensity;
		double pressure = criteria.Pressure + criteria.TotalKFactor() * model.VelocityPressure(criteria.Airflow);
		if (criteria.PressureTypeIndex == 1)
		{
			pressure -= model.VelocityPressure(criteria.Airflow);
		}
		ValueType found = model.f(criteria.Airflow, pressure / densityRatio, criteria.ToleranceMin, criteria.ToleranceMax);
		if (found == null)
		{
			return Fail(failures, model, FailedFanEntry.ResultKind.Direct, "Duty not on the curve within the tolerances", "Duty " + criteria.Airflow.ToString("0.000") + " m³/s at " + pressure.ToString("0") + " Pa; curve " + model.CurveEndX1.ToString("0.000") + " to " + model.CurveEndX2.ToString("0.000") + " m³/s");
		}
		FanSelection.OperatingPoint point = (FanSelection.OperatingPoint)found;
		point.Pressure *= densityRatio;
		point.Power *= densityRatio;
		FanSelection selection = new FanSelection(model, criteria.Clone());
		selection.d(point);
		string figures = "Operating point " + point.Flow.ToString("0.000") + " m³/s at " + point.Pressure.ToString("0") + " Pa, " + point.Power.ToString("0.00") + " kW";
		if (criteria.MinEfficiency > 0 && ((criteria.EfficiencyType == 0 && selection.t() > criteria.MinEfficiency) || (criteria.EfficiencyType == 1 && selection.z() * 100 < criteria.MinEfficiency) || (criteria.EfficiencyType == 2 && selection.ab() * 100 < criteria.MinEfficiency)))
		{
			return Fail(failures, model, FailedFanEntry.ResultKind.Pending, "Efficiency below the minimum", figures);
		}
		if (range.MinOutletVelocity > 0 && selection.OutletVelocity < range.MinOutletVelocity)
		{
			return Fail(failures, model, FailedFanEntry.ResultKind.Pending, "Outlet velocity below the range minimum", figures);
		}
		int distance = criteria.MaxSoundDistance == 0 ? 3 : criteria.MaxSoundDistance;
		if (criteria.MaxSoundLevel > 0 && model.GetOTWithDistance(distance) > criteria.MaxSoundLevel)
		{
			return Fail(failures, model, FailedFanEntry.ResultKind.Pending, "Sound level above the maximum", figures);
		}
		model.CurrentMotor = FindMotor(model, criteria, motorType, point.Power * (1.0 + criteria.MotorAdditional / 100.0));
		if (model.CurrentMotor == null)
		{
			return Fail(failures, model, FailedFanEntry.ResultKind.Pending, "No " + motorType + " motor for the supply and power", figures);
		}
		model.FanFrequency = criteria.Frequency;
		selection.mbSupSpeed[0] = model.ProductCodeOnly;
		selection.mbSupTemp[0] = GetListPrice(model.ProductCodeOnly) * range.NumberOfStages;
		selection.mnSupSpeed[0] = selection.mbSupTemp[0];
		selection.UnitPrice = selection.mnSupSpeed[0];
		selection.PriceWithSilencers = selection.UnitPrice;
		selection.UniqueID = Guid.NewGuid();
		selection.b = new ArrayList();
		foreach (ProductModel sibling in range.RangeItems)
		{
			if (sibling.Diameter == model.Diameter && sibling.ProductCodeOnly != model.ProductCodeOnly)
			{
				selection.b.Add(sibling);
			}
		}
		return selection;
	}

	private static FanSelection Fail(ArrayList failures, ProductModel model, FailedFanEntry.ResultKind kind, string reason, object info)
	{
		failures.Add(new FailedFanEntry(model, kind, reason, info));
		return null;
	}

	/// <summary>
	/// The smallest motor of the type that runs on the criteria's supply at the fan's speed
	/// (within 10 %) and gives the power; the criteria's special motor when one was given.
	/// </summary>
	private MotorModel FindMotor(ProductModel model, FanCriteria criteria, string motorType, double power)
	{
		MotorModel best = null;
		if (criteria.SpecialMotor != null)
		{
			return criteria.SpecialMotor.DeepCopy();
		}
		foreach (MotorModel motor in motors)
		{
			if (motor.Enabled == EnableState.Disabled || !motor.HasMotorType(motorType) || !motor.CanOperateAt(criteria.Phase, criteria.Voltage, criteria.Frequency))
			{
				continue;
			}
			if (Math.Abs(motor.Speed - model.FanSpeed) > model.FanSpeed * 0.1 || motor.Power < power)
			{
				continue;
			}
			if (best == null || motor.Power < best.Power)
			{
				best = motor;
			}
		}
		if (best == null)
		{
			return null;
		}
		best = best.DeepCopy();
		best.SetOperatingPoint(criteria.Voltage, criteria.Frequency);
		foreach (Motor type in motorTypes)
		{
			if (type.MotorType == motorType)
			{
				best.Type = type;
			}
		}
		return best;
	}

	/// <summary>
	/// Of the blade settings found for one adjustable pitch hub and diameter, keeps the smallest
	/// (the one with the best total efficiency in peak efficiency mode, all of them in the
	/// one-diameter mode).
	/// </summary>
	private void KeepBestPitches(FanCriteria criteria)
	{
		if (criteria.SelectionModeSetting == FanCriteria.SelectionMode.OneDiameterAllAngles)
		{
			return;
		}
		Hashtable best = new Hashtable();
		foreach (FanSelection selection in foundFans)
		{
			CentrifugalFan fan = selection.Model as CentrifugalFan;
			if (fan == null)
			{
				continue;
			}
			string key = fan.Range.FullDescription + "/" + fan.Diameter + "/" + fan.HubSize;
			FanSelection kept = (FanSelection)best[key];
			if (kept == null
				|| (criteria.SelectionModeSetting == FanCriteria.SelectionMode.PeakEfficiency && selection.z() > kept.z())
				|| (criteria.SelectionModeSetting != FanCriteria.SelectionMode.PeakEfficiency && fan.Pitch < ((CentrifugalFan)kept.Model).Pitch))
			{
				best[key] = selection;
			}
		}
		ArrayList kept2 = new ArrayList();
		foreach (FanSelection selection in foundFans)
		{
			if (!(selection.Model is CentrifugalFan) || best.ContainsValue(selection))
			{
				kept2.Add(selection);
			}
		}
		foundFans = kept2;
	}

	#endregion

	#region Silencer search

	/// <summary>
	/// Finds the silencers whose insertion loss meets the requirement in every band (less its
	/// tolerance) and whose pressure drop at the airflow is within the allowed one; af() gives
	/// them. True when any was found.
	/// </summary>
	public bool FindSilencers(SearchCriteria requirements)
	{
		foundSilencers = new ArrayList();
		foreach (SilencerProduct catalogueProduct in silencers)
		{
			if (!catalogueProduct.IsWithinNoiseLimit(requirements.RequiredLoss, requirements.LossTolerance))
			{
				continue;
			}
			int loss = catalogueProduct.ComputeDynamicLoss(requirements.Airflow);
			if (requirements.PressureDrop > 0 && loss > requirements.PressureDrop)
			{
				continue;
			}
			SilencerProduct product = catalogueProduct.Clone();
			SilencerDataSheet sheet = new SilencerDataSheet(product, requirements.Clone());
			sheet.AirVelocity = product.ComputeAirVelocity(requirements.Airflow);
			sheet.PressureLoss = loss;
			SetRegeneratedNoise(sheet);
			sheet.SetAncillaries(new ArrayList(GetCategories(AncillaryCategory.CategoryGroup.Component)));
			foreach (AncillarySelection ancillary in sheet.Ancillaries)
			{
				ancillary.Price = GetListPrice(ancillary.AncillaryCode);
			}
			sheet.PriceCode = product.ResolveUnitCostCode();
			sheet.UnitPrice = GetListPrice(sheet.PriceCode);
			if (sheet.UnitPrice == 0)
			{
				sheet.UnitPrice = product.CalculatePrice();
			}
			sheet.Identifier = Guid.NewGuid();
			foundSilencers.Add(sheet);
		}
		return foundSilencers.Count > 0;
	}

	/// <summary>Band corrections (dB) of the regenerated noise spectrum, 63 Hz to 8 kHz.</summary>
	private static readonly int[] RegenSpectrum = new int[] { 0, -2, -4, -7, -10, -13, -16, -19 };

	/// <summary>
	/// Regenerated noise from the airway velocity v (m/s) and face area A (m²):
	/// Lw = 10 + 55 log v + 10 log A, shaped by the band corrections.
	/// </summary>
	private static void SetRegeneratedNoise(SilencerDataSheet sheet)
	{
		SilencerProduct product = sheet.Product;
		double velocity = sheet.AirVelocity;
		double area = product.Range.ModelType == 'C' ? Math.PI * product.Size * product.Size / 4000000.0 : product.Size * (double)product.Height / 1000000.0;
		for (int band = 0; band < 8; band++)
		{
			sheet.RegenNoise[band] = velocity <= 0 || area <= 0 ? 0 : (int)Math.Round(10 + 55 * Math.Log10(velocity) + 10 * Math.Log10(area) + RegenSpectrum[band]);
		}
	}

	/// <summary>The silencers the last silencer search found.</summary>
	public SilencerDataSheet[] af()
	{
		return (SilencerDataSheet[])foundSilencers.ToArray(typeof(SilencerDataSheet));
	}

	#endregion
}
