/*
 * FanCriteria holds every input of one fan selection: duty, speed and diameter limits, air
 * conditions, electrical supply, filter and selection modes, ancillaries, mounting types and inlet
 * or outlet items. It is built by one of five constructors, and each of them calls
 * InitializeLists, so the list fields exist before SelectAncillary, AddItem or TotalKFactor run.
 * ToHashtable writes the same keys the Hashtable constructor reads, so a criteria object can be
 * flattened and rebuilt. Only IDs and strings make that trip, not the Item, ApplicationOption or
 * FanModel objects behind them. Clone gives a copy with its own motor and impeller objects but
 * shared lists.
 */
namespace SelectionCore.Fan
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	
	public class FanCriteria
	{
		/// <summary>
		/// Values line up with the positions in SelectionModeNames, so (int)SelectionModeSetting
		/// indexes the display name directly.
		/// </summary>
		public enum SelectionMode
		{
			Standard = 0,
			PeakEfficiency = 1,
			MinimumBladeAngle = 2,
			OneDiameterAllAngles = 3
		}
		
		public enum FilterMode
		{
			None = 0,
			Low = 1,
			Standard = 2
		}
		
		public enum ItemSide
		{
			Inlet = 0,
			Outlet = 1
		}
		
		/// <summary>
		/// WattPerLitre is 0 and TotalPercent is 1, matching the order of EfficiencyUnitNames,
		/// which lists W/(L/s) first.
		/// </summary>
		public enum EfficiencyUnit
		{
			TotalPercent = 1,
			WattPerLitre = 0,
			StaticPercent = 2
		}
		
		public static string[] SelectionModeNames;
		
		public static string[] EfficiencyUnitNames;
		
		public static string[] FilterLevelCodes;
		
		public static string[] FilterLevelNames;
		
		/// <summary>
		/// Assigned in the static constructor. Every constructor except the Hashtable one copies it
		/// into AirDensity, and IsAirDensityDefault compares against it.
		/// </summary>
		public static double DefaultAirDensity;
		
		private string location = null;
		
		private string designation = null;
		
		private MotorModel specialMotor;
		
		private bool disableInfDiameter = false;
		
		/// <summary>
		/// Kept at -1 by every constructor, which ends by setting AirFlowUOM and PressureUOM to -1.
		/// </summary>
		private int airFlowUom = -1;
		
		private int pressureUom = -1;
		
		/// <summary>
		/// mountingTypes and mountingTypeIds are filled together by SetMountingTypes, index for
		/// index. InitializeLists creates only mountingTypes, so mountingTypeIds stays null until
		/// SetMountingTypes or the Hashtable constructor assigns it.
		/// </summary>
		private ArrayList mountingTypes;
		
		private ArrayList mountingTypeIds;
		
		private ArrayList ancillaryCodes;
		
		private ApplicationOption application;
		
		/// <summary>
		/// Set with application by the Application setter. The Hashtable constructor restores only
		/// this ID, leaving application null.
		/// </summary>
		private string applicationId;
		
		public string ProductCode;
		
		public double Airflow;
		
		public int Thrust;
		
		public int AdditionalAir;
		
		public double Pressure;
		
		public int PressureTypeIndex;
		
		public int SpeedMin;
		
		public int SpeedMax;
		
		public int DiameterMin;
		
		public int DiameterMax;
		
		public bool EcFansOnlyFlag;
		
		public double MinEfficiency;
		
		public int EfficiencyType;
		
		public FilterMode FilterSetting;
		
		public int ToleranceMin;
		
		public int ToleranceMax;
		
		public bool IncludeObsolete;
		
		public int BcaComplianceLevel;
		
		public bool BcaCompliantOnly;

		public bool IncludeUnlisted;

		public bool FanOem;

		public bool ShowAllSizes;

		public bool SkipDuplicates;

		public string SpecialMode = "";

		public bool TwinFan;

		public bool FanBifurcated;

		public bool FanBeltDrive;

		public ArrayList SelectedItems;

		public bool WindMilling;

		public int MotorAdditional;

		public int MaxSoundLevel;

		public int MaxSoundDistance;

		/// <summary>
		/// An eight-entry inlet target filled by SetInletTarget and stored under the "InletTarget"
		/// key.
		/// </summary>
		public int[] HashtableValues;

		public int InletTolerance;

		public SelectionMode SelectionModeSetting;

		public double AirflowLow;

		public double PressureLow;

		public double Temperature;

		public double Altitude;

		public double Humidity;

		public double AirDensity;

		public bool InfDiameter;

		public int CapturedSize;

		public int LargerSize;

		public int ExtraSizeOne;

		public int ExtraSizeTwo;

		public int ExtraSizeThree;

		public int ExtraSizeFour;

		public ArrayList InletItems;

		public ArrayList OutletItems;

		public FanModel InletProduct;

		public FanModel OutletProduct;

		public ArrayList InletSide;

		public ArrayList OutletSide;

		public char UnusedCode;

		/// <summary>
		/// Set to 1.0 by the thrust, product-code and duty constructors, and default to 1.0 when
		/// absent from a Hashtable.
		/// </summary>
		public  double AdjAirFlow, AdjPressure, AdjPower;
	
		public FanRange ProductGroupFilter;
		
		/// <summary>
		/// These backing fields are written directly by constructors and ApplySupply, so the checks
		/// in the Phase, Frequency and Installation setters do not apply to those paths.
		/// </summary>
		private int phase;
		
		private int frequency;
		
		private int voltage;
		
		private char installation;
		
		private ImpellerMaterial impeller;
		
		private int motorSpeeds;
	
		private MotorDefinition motorSpec;
		
		private string motorSpecByName;

		/// <summary>
		/// Reads the FanData record. A zero upper speed or diameter limit is stored as
		/// int.MaxValue, meaning no limit.
		/// </summary>
		public FanCriteria(FanData data)
		{
			Location = data.c;
			Designation = data.d;
			Airflow = UnitConverter.ConvertFlowRate(data.f, data.g, 0);
			Thrust = 0;
			AdditionalAir = (int)data.j;
			Pressure = data.h;
			PressureTypeIndex = 0;
			// Both speed limits are the read value multiplied by 60; a read value of 25 gives
			// 1500.
			SpeedMin = ((int)data.o) * 60;
			SpeedMax = ((int)data.p) * 60;
			if (SpeedMax == 0)
			{
				SpeedMax = 2147483647;
			}
			DiameterMin = (int)data.q;
			DiameterMax = (int)data.r;
			if (DiameterMax == 0)
			{
				DiameterMax = 2147483647;
			}
			MinEfficiency = 0.0;
			EfficiencyType = 0;
			SpecialMode = "";
			frequency = data.w;
			ToleranceMin = 100;
			ToleranceMax = 999;
			AirDensity = DefaultAirDensity;
			InitializeLists();
			AirFlowUOM = -1;
			PressureUOM = -1;
		}
		
		/// <summary>
		/// Keys read with a bare cast must be present and hold exactly that boxed type, otherwise
		/// the unboxing throws. Keys read through NumberUtilities.GetValueOrDefault are optional.
		/// Unlike SetSpeedRange, a stored zero maximum is kept as zero here.
		/// </summary>
		public FanCriteria(Hashtable values)
		{
			ArrayList sideList = null;
			object selectionValue = null;
			object value = null;
			selectionValue = null;
			sideList = null;
			InitializeLists();
			Location = (string)values["Location"];
			Designation = (string)values["Designation"];
			ProductCode = (string)values["ProductCode"];
			Airflow = (double)values["Airflow"];
			Thrust = (int)values["Thrust"];
			AdditionalAir = (int)values["AdditionalAir"];
			Pressure = (double)values["Pressure"];
			PressureTypeIndex = (int)values["PressureType"];
			SpeedMin = (int)values["SpeedMin"];
			SpeedMax = (int)values["SpeedMax"];
			DiameterMin = (int)values["DiameterMin"];
			DiameterMax = (int)values["DiameterMax"];
			MinEfficiency = (double)values["MinEfficiency"];
			EfficiencyType = (int)values["EfficiencyType"];
			// "FilterIndex", the key ToHashtable writes, is preferred. A boxed int unboxes to
			// FilterMode because int is the enum's underlying type.
			if (values.Contains("FilterIndex"))
			{
				FilterSetting = (FilterMode)values["FilterIndex"];
			}
			else
			{
				value = NumberUtilities.GetValueOrDefault(values, "Filter", FilterMode.Standard);
				// The value obtained for "Filter" is used only if its runtime type is exactly
				// FilterMode. Anything else, such as a boxed int or string, falls back to
				// Standard.
				if (value.GetType() == typeof(FilterMode))
				{
					FilterSetting = (FilterMode)value;
				}
				else
				{
					FilterSetting = FilterMode.Standard;
				}
			}
			// Tolerances default to 0 here, whereas the thrust and duty constructors use 100 and
			// 999.
			ToleranceMin = (int)NumberUtilities.GetValueOrDefault(values, "ToleranceMin", 0);
			ToleranceMax = (int)NumberUtilities.GetValueOrDefault(values, "ToleranceMax", 0);
			IncludeObsolete = (bool)NumberUtilities.GetValueOrDefault(values, nameof(IncludeObsolete), false);
			BcaComplianceLevel = (int)NumberUtilities.GetValueOrDefault(values, "BCAComplianceLevel", 0);
			BcaCompliantOnly = (bool)NumberUtilities.GetValueOrDefault(values, "BCACompliantOnly", false);
			// Same precedence as the filter: the integer "SelectionModeIndex" first, then a typed
			// "SelectionMode" value, else Standard.
			if (values.Contains("SelectionModeIndex"))
			{
				SelectionModeSetting = (SelectionMode)values["SelectionModeIndex"];
			}
			else
			{
				selectionValue = NumberUtilities.GetValueOrDefault(values, "SelectionMode", SelectionMode.Standard);
				if (selectionValue.GetType() == typeof(SelectionMode))
				{
					SelectionModeSetting = (SelectionMode)selectionValue;
				}
				else
				{
					SelectionModeSetting = SelectionMode.Standard;
				}
			}
			AirflowLow = (double)NumberUtilities.GetValueOrDefault(values, nameof(AirflowLow), 0.0);
			PressureLow = (double)NumberUtilities.GetValueOrDefault(values, nameof(PressureLow), 0.0);
			MaxSoundLevel = (int)NumberUtilities.GetValueOrDefault(values, "MaxSoundLevel", 0);
			MaxSoundDistance = (int)NumberUtilities.GetValueOrDefault(values, "MaxSoundDistance", 0);
			HashtableValues = (int[])NumberUtilities.GetValueOrDefault(values, "InletTarget", new int[8]);
			InletTolerance = (int)NumberUtilities.GetValueOrDefault(values, nameof(InletTolerance), 0);
			ancillaryCodes = (ArrayList)NumberUtilities.GetValueOrDefault(values, "AncilCategories", new ArrayList());
			// Only IDs come back from the table. The mountingTypes list created by InitializeLists
			// stays empty, so MountingTypes returns an empty array while GetMountingTypeIds holds
			// the IDs.
			mountingTypeIds = (ArrayList)NumberUtilities.GetValueOrDefault(values, "MountingTypes", new ArrayList());
			applicationId = (string)NumberUtilities.GetValueOrDefault(values, nameof(Application), "");
			Temperature = (double)values["Temperature"];
			Altitude = (double)values["Altitude"];
			Humidity = (double)values["Humidity"];
			AirDensity = (double)values["AirDensity"];
			InfDiameter = (bool)values["InfDiameter"];
			CapturedSize = (int)values["CapturedSize"];
			LargerSize = (int)values["LargerSize"];
			phase = (int)values["Phase"];
			frequency = (int)values["Frequency"];
			voltage = (int)values["Voltage"];
			installation = (char)values["Installation"];
			// The nested objects are rebuilt from sub-tables only when their keys exist.
			// ToHashtable writes those keys only when the object was non-null.
			if (values.Contains("ImpellerMaterial"))
			{
				impeller = new ImpellerMaterial(values["ImpellerMaterial"] as Hashtable);
			}
			if (values.Contains("MotorType"))
			{
				motorSpec = new MotorDefinition(values["MotorType"] as Hashtable);
			}
			if (values.Contains("SpecialMotor"))
			{
				SpecialMotor = new MotorModel(values["SpecialMotor"] as Hashtable);
			}
			motorSpeeds = (int)values["MotorSpeeds"];
			FanOem = (bool)NumberUtilities.GetValueOrDefault(values, "FanOEM", false);
			SpecialMode = (string)NumberUtilities.GetValueOrDefault(values, "SpecialMode", "");
			TwinFan = (bool)NumberUtilities.GetValueOrDefault(values, "TwinFan", false);
			FanBifurcated = (bool)NumberUtilities.GetValueOrDefault(values, "FanBifurcated", false);
			FanBeltDrive = (bool)NumberUtilities.GetValueOrDefault(values, "FanBeltDrive", false);
			AdjAirFlow = (double)NumberUtilities.GetValueOrDefault(values, "AdjAirFlow", 1.0);
			AdjPressure = (double)NumberUtilities.GetValueOrDefault(values, "AdjPressure", 1.0);
			AdjPower = (double)NumberUtilities.GetValueOrDefault(values, "AdjPower", 1.0);
			sideList = (ArrayList)NumberUtilities.GetValueOrDefault(values, "InletSide", new ArrayList());
			// The stored list replaces the empty one from InitializeLists only when it is
			// non-empty and its first element is a string; otherwise the side stays empty.
			// InletItems and OutletItems are never restored.
			if (sideList.Count > 0 && sideList[0].GetType().Equals(typeof(string)))
			{
				InletSide = (ArrayList)NumberUtilities.GetValueOrDefault(values, "InletSide", new ArrayList());
			}
			sideList = (ArrayList)NumberUtilities.GetValueOrDefault(values, "OutletSide", new ArrayList());
			if (sideList.Count > 0 && sideList[0].GetType().Equals(typeof(string)))
			{
				OutletSide = (ArrayList)NumberUtilities.GetValueOrDefault(values, "OutletSide", new ArrayList());
			}
			WindMilling = (bool)NumberUtilities.GetValueOrDefault(values, "WindMilling", false);
			MotorAdditional = (int)NumberUtilities.GetValueOrDefault(values, "MotorAdditional", 0);
			AirFlowUOM = -1;
			PressureUOM = -1;
		}
		
		/// <summary>
		/// Builds thrust-based criteria with no airflow or pressure: 20 degrees, zero altitude and
		/// humidity, 50 Hz and no speed or diameter limit.
		/// </summary>
		public FanCriteria(int thrust)
		{
			Location = "";
			Designation = "";
			Airflow = 0.0;
			AdditionalAir = 0;
			Pressure = 0.0;
			PressureTypeIndex = 0;
			ToleranceMin = 100;
			ToleranceMax = 999;
			Temperature = 20.0;
			Altitude = 0.0;
			Humidity = 0.0;
			AirDensity = FanCriteria.DefaultAirDensity;
			Thrust = thrust;
			applicationId = "";
			SpecialMode = "";
			SpeedMax = 2147483647;
			DiameterMax = 2147483647;
			voltage = 0;
			phase = 0;
			frequency = 50;
			ProductCode = "";
			SpecialMode = "";
			InitializeLists();
			AdjAirFlow = 1.0;
			AdjPressure = 1.0;
			AdjPower = 1.0;
			MaxSoundDistance = 3;
			AirFlowUOM = -1;
			PressureUOM = -1;
		}
		
		/// <summary>
		/// Starts from a product code only. Airflow, pressure, tolerances and conditions keep their
		/// type defaults of zero.
		/// </summary>
		public FanCriteria(string productCode)
		{
			Location = "";
			Designation = "";
			ProductCode = productCode;
			AirDensity = FanCriteria.DefaultAirDensity;
			applicationId = "";
			SpecialMode = "";
			InitializeLists();
			BcaComplianceLevel = 1;
			AdjAirFlow = 1.0;
			AdjPressure = 1.0;
			AdjPower = 1.0;
			SpeedMax = 2147483647;
			DiameterMax = 2147483647;
			MaxSoundDistance = 3;
			AirFlowUOM = -1;
			PressureUOM = -1;
		}
		
		/// <summary>
		/// Duty-point constructor. It sets the same defaults as the thrust constructor and also
		/// fixes the filter at Standard and the compliance level at 1.
		/// </summary>
		public FanCriteria(double airflow, int additionalAir, double pressure, int pressureType)
		{
			Location = "";
			Designation = "";
			Airflow = airflow;
			AdditionalAir = additionalAir;
			Pressure = pressure;
			PressureTypeIndex = pressureType;
			ToleranceMin = 100;
			ToleranceMax = 999;
			Temperature = 20.0;
			Altitude = 0.0;
			Humidity = 0.0;
			AirDensity = DefaultAirDensity;
			Thrust = 0;
			FilterSetting = FilterMode.Standard;
			applicationId = "";
			SpecialMode = "";
			SpeedMax = 2147483647;
			DiameterMax = 2147483647;
			voltage = 0;
			phase = 0;
			frequency = 50;
			BcaComplianceLevel = 1;
			ProductCode = "";
			InitializeLists();
			AdjAirFlow = 1.0;
			AdjPressure = 1.0;
			AdjPower = 1.0;
			MaxSoundDistance = 3;
			AirFlowUOM = -1;
			PressureUOM = -1;
		}
		
		/// <summary>
		/// MemberwiseClone copies references, so the copy shares every ArrayList, the inlet target
		/// array and the Application object with the original. Adding an item to one shows in the
		/// other. Only the motor, impeller and special motor are replaced with copies.
		/// </summary>
		public FanCriteria Clone()
		{
			FanCriteria copy;
			copy = null;
			copy = (FanCriteria)base.MemberwiseClone();
			if (MotorSpec != null)
			{
				copy.MotorSpec = MotorSpec.CloneMotor();
			}
			// The Impeller getter creates an ImpellerMaterial when the field is null, so this test
			// is always true. After Clone, the original and the copy both hold an impeller.
			if (Impeller != null)
			{
				copy.Impeller = Impeller.Clone();
			}
			if (SpecialMotor != null)
			{
				copy.SpecialMotor = SpecialMotor.DeepCopy();
			}
			FanCriteria result = copy;
			return result;
		}
		
		
		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasThrust()
		{
			return (Thrust != 0);
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsAirDensityDefault()
		{
			// Exact double comparison: only a density set from DefaultAirDensity, or the same
			// literal, counts as default.
			return AirDensity == FanCriteria.DefaultAirDensity;
		}
		
		/// <summary>
		/// Every key is added exactly once to a fresh table, so Add cannot throw for a duplicate.
		/// The enums are stored as ints under the Index keys the Hashtable constructor prefers.
		/// Fields are read directly, so no impeller is created here.
		/// </summary>
		public Hashtable ToHashtable()
		{
			Hashtable table;
			table = null;
			table = new Hashtable();
			table.Add("Location", Location);
			table.Add("Designation", Designation);
			table.Add("ProductCode", ProductCode);
			table.Add("Airflow", Airflow);
			table.Add("Thrust", Thrust);
			table.Add("AdditionalAir", AdditionalAir);
			table.Add("Pressure", Pressure);
			table.Add("PressureType", PressureTypeIndex);
			table.Add("SpeedMin", SpeedMin);
			table.Add("SpeedMax", SpeedMax);
			table.Add("DiameterMin", DiameterMin);
			table.Add("DiameterMax", DiameterMax);
			table.Add("MinEfficiency", MinEfficiency);
			table.Add("EfficiencyType", EfficiencyType);
			table.Add("FilterIndex", (int)FilterSetting);
			table.Add("ToleranceMin", ToleranceMin);
			table.Add("ToleranceMax", ToleranceMax);
			table.Add("IncludeObsolete", IncludeObsolete);
			table.Add("BCAComplianceLevel", BcaComplianceLevel);
			table.Add("BCACompliantOnly", BcaCompliantOnly);
			table.Add("SelectionModeIndex", (int)SelectionModeSetting);
			table.Add("AirflowLow", AirflowLow);
			table.Add("PressureLow", PressureLow);
			table.Add("MaxSoundLevel", MaxSoundLevel);
			table.Add("MaxSoundDistance", MaxSoundDistance);
			table.Add("InletTarget", HashtableValues);
			table.Add("InletTolerance", InletTolerance);
			table.Add("AncilCategories", ancillaryCodes);
			// Stays null for a criteria that never had SetMountingTypes called; Hashtable accepts
			// null values.
			table.Add("MountingTypes", mountingTypeIds);
			table.Add("Application", applicationId);
			table.Add("Temperature", Temperature);
			table.Add("Altitude", Altitude);
			table.Add("Humidity", Humidity);
			table.Add("AirDensity", AirDensity);
			table.Add("InfDiameter", InfDiameter);
			table.Add("CapturedSize", CapturedSize);
			table.Add("LargerSize", LargerSize);
			table.Add("Phase", phase);
			table.Add("Frequency", frequency);
			table.Add("Voltage", voltage);
			table.Add("Installation", installation);
			if (impeller != null)
			{
				table.Add("ImpellerMaterial", impeller.ToHashtable());
			}
			if (motorSpec != null)
			{
				table.Add("MotorType", motorSpec.ToHashtable());
			}
			if (SpecialMotor != null)
			{
				table.Add("SpecialMotor", SpecialMotor.ToHashtable());
			}
			table.Add("MotorSpeeds", motorSpeeds);
			table.Add("FanOEM", FanOem);
			table.Add("SpecialMode", SpecialMode);
			table.Add("TwinFan", TwinFan);
			table.Add("FanBifurcated", FanBifurcated);
			table.Add("FanBeltDrive", FanBeltDrive);
			table.Add("AdjAirFlow", AdjAirFlow);
			table.Add("AdjPressure", AdjPressure);
			table.Add("AdjPower", AdjPower);
			table.Add("InletSide", InletSide);
			table.Add("OutletSide", OutletSide);
			table.Add("WindMilling", WindMilling);
			table.Add("MotorAdditional", MotorAdditional);
			Hashtable result = table;
			return result;
		}
		
		
		/// <summary>
		/// Only a value whose runtime type is exactly ElectricSupply is applied; other types are
		/// ignored. A null value throws at GetType. The fields are written directly, so a phase of
		/// 2 would be kept.
		/// </summary>
		public void ApplySupply(object value)
		{
			ElectricSupply supply = null;
			if (value.GetType() == typeof(ElectricSupply))
			{
				supply = (ElectricSupply)value;
				phase = supply.Phases;
				frequency = supply.Frequency;
				voltage = supply.Voltage;
			}
		}
		
		public void SetSpeedRange(int minimum, int maximum)
		{
			SpeedMin = minimum;
			// Zero means no upper limit: SetSpeedRange(900, 0) accepts any speed from 900.
			if (maximum == 0)
			{
				SpeedMax = 2147483647;
			}
			else
			{
				SpeedMax = maximum;
			}
		}
		
		public void SetDiameterRange(int minimum, int maximum)
		{
			DiameterMin = minimum;
			if (maximum == 0)
			{
				DiameterMax = 2147483647;
			}
			else
			{
				DiameterMax = maximum;
			}
			// A new range discards any captured size. A range of a single size, such as (500,
			// 500), turns InfDiameter on. Otherwise InfDiameter is left as it was, and nothing
			// here turns it off.
			CapturedSize = 0;
			if (DiameterMin == DiameterMax)
			{
				InfDiameter = true;
			}
		}
		
		public void SetToleranceRange(int minimum, int maximum)
		{
			ToleranceMin = minimum;
			ToleranceMax = maximum;
		}
		
		public void SetConditions(double temperature, double altitude, double humidity, double airDensity)
		{
			Temperature = temperature;
			Altitude = altitude;
			Humidity = humidity;
			AirDensity = airDensity;
		}
		
		public void SetInletTarget(int[] target, int tolerance)
		{
			// The caller's array is copied, so later changes to it do not reach the criteria.
			// Array.Copy throws if target has fewer than eight entries.
			HashtableValues = new int[8];
			Array.Copy(target, HashtableValues, 8);
			InletTolerance = tolerance;
		}
		
		public void SetMountingTypes(Item[] items)
		{
			mountingTypes = new ArrayList();
			mountingTypeIds = new ArrayList();
			// Null entries are skipped, so both lists stay the same length and aligned by index.
			for (int index = 0; index < items.Length; index++)
			{
				if (items[index] != null)
				{
					mountingTypes.Add(items[index]);
					mountingTypeIds.Add(items[index].ID);
				}
			}
		}
		
		public Item[] MountingTypes
		{
			get
			{
				Item[] items;
				items = null;
				if (mountingTypes == null)
				{
					mountingTypes = new ArrayList();
				}
				// Count - 1 + 1 is just Count. The result is a new array, so changing it does not
				// alter the stored list.
				items = new Item[mountingTypes.Count - 1 + 1];
				mountingTypes.CopyTo(items);
				Item[] result = items;
				return result;
			}
			set
			{
				SetMountingTypes(value);
			}
		}
		
		public ArrayList GetMountingTypeIds()
		{
			// Returns the live list, not a copy, so a caller's changes alter what ToHashtable
			// writes.
			ArrayList result = mountingTypeIds;
			return result;
		}
		
		public ApplicationOption Application
		{
			get
			{
				ApplicationOption result = application;
				return result;
			}
			set
			{
				// Setting null throws at value.ID.
				application = value;
				applicationId = value.ID;
			}
		}
		
		public string GetApplicationId()
		{
			string result;
			// applicationId is null after the FanData constructor, which never assigns it, so
			// callers get an empty string instead.
			if (applicationId != null)
			{
				result = applicationId;
			}
			else
			{
				result = "";
			}
			return result;
		}
		
		public string[] SelectedAncillaryCodes
		{
			get
			{
				string[] codes;
				codes = null;
				if (ancillaryCodes == null)
				{
					ancillaryCodes = new ArrayList();
				}
				codes = new string[ancillaryCodes.Count - 1 + 1];
				ancillaryCodes.CopyTo(codes);
				string[] result = codes;
				return result;
			}
		}
		
		public void SelectAncillary(AncillaryCategory category, [MarshalAs(UnmanagedType.U1)] bool selected)
		{
			AncillaryCategory copy = null;
			// The object returned by g() is what gets flagged and stored; the category passed in
			// is not modified.
			copy = category.g();
			copy.Selected = selected;
			// Selected entries go to the front and their codes are recorded. An unselected entry
			// is appended, and nothing is removed, so repeated calls add further entries.
			if (selected)
			{
				this.SelectedItems.Insert(0, copy);
				ancillaryCodes.Add(category.CategoryCode);
			}
			else
			{
				this.SelectedItems.Add(copy);
			}
		}

		/// <summary>
		/// Each call adds to both lists of one side, keeping the model list and its Model list
		/// aligned by index.
		/// </summary>
		public void AddItem(FanModel model, FanCriteria.ItemSide side)
		{
			if (side == ItemSide.Inlet)
			{
				this.InletItems.Add(model);
				this.InletSide.Add(model.Model);
			}
			else
			{
				this.OutletItems.Add(model);
				this.OutletSide.Add(model.Model);
			}
		}
		
		/// <summary>
		/// SelectedItems must hold only AncillaryCategory objects, or the cast throws. Only entries
		/// flagged Selected count; an empty list gives 0. For example, selected entries with
		/// Kfactor 0.5 and 1.2 give 1.7.
		/// </summary>
		public double TotalKFactor()
		{
			double result = 0.0;
			for (int i = 0; i < this.SelectedItems.Count; i++)
			{
				AncillaryCategory category = (AncillaryCategory)this.SelectedItems[i];
				if (category.Selected)
				{
					result += category.Kfactor;
				}
			}
			return result;
		}
		
		public void SetAdjustments(double airFlow, double pressure, double power)
		{
			AdjAirFlow = airFlow;
			AdjPressure = pressure;
			AdjPower = power;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsDiameterInRange(int diameter)
		{
			// For integers this is an inclusive test: diameter + 1 > min means diameter >= min.
			// With 300 to 500, both 300 and 500 pass, and 501 fails because 500 < 500 is false.
			return diameter + 1 > DiameterMin && diameter - 1 < DiameterMax;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsSpeedInRange(int speed)
		{
			return speed >= SpeedMin && speed <= SpeedMax;
		}
		
		
		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasProductGroupFilter()
		{
			bool result;
			if (ProductGroupFilter == null)
			{
				result = false;
			}
			else
			{
				// A filter counts only when it is set and its MatchesId returns false for
				// Guid.Empty.
				result = !ProductGroupFilter.MatchesId(Guid.Empty);
			}
			return result;
		}
		
		public string PressureType
		{
			get
			{
				string result;
				// Only index 1 is Total; 0 and any other value read as Static.
				if (PressureTypeIndex == 1)
				{
					result = "Total";
				}
				else
				{
					result = "Static";
				}
				return result;
			}
		}
		
		public double IncreasedAir
		{
			get
			{
				// AdditionalAir is a whole percentage, divided by 100.0 so nothing truncates. With
				// Airflow 1000 and AdditionalAir 10, the result is 1100.
				return Airflow * (1.0 + AdditionalAir / 100.0);
			}
		}
		
		public double IncreasedPressure
		{
			get
			{
				// Pressure grows with the square of the flow factor: 200 with AdditionalAir 10
				// gives 200 * 1.1^2 = 242.
				return Pressure * Math.Pow(1.0 + AdditionalAir / 100.0, 2.0);
			}
		}
		
		public string Location
		{
			get
			{
				string result = location;
				return result;
			}
			set
			{
				location = value;
			}
		}
		
		public string Designation
		{
			get
			{
				string result = designation;
				return result;
			}
			set
			{
				designation = value;
			}
		}
		
		public bool IncludeBeltDriven
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return ((bool)FanBeltDrive);
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				FanBeltDrive = value;
			}
		}
		
		public bool IncludeTwin
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return ((bool)TwinFan);
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				TwinFan = value;
			}
		}
		
		public bool IncludeBifurcated
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return ((bool)FanBifurcated);
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				FanBifurcated = value;
			}
		}
		
		public int AirFlowUOM
		{
			get
			{
				int result = airFlowUom;
				return result;
			}
			set
			{
				airFlowUom = value;
			}
		}
		
		public int PressureUOM
		{
			get
			{
				int result = pressureUom;
				return result;
			}
			set
			{
				pressureUom = value;
			}
		}
		
		public bool ECFansOnly
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return EcFansOnlyFlag;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				EcFansOnlyFlag = value;
			}
		}
		
		public bool DisableInfDiameter
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return disableInfDiameter;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				disableInfDiameter = value;
			}
		}
		
		
		/// <summary>
		/// Called by every constructor. It does not create mountingTypeIds, which SetMountingTypes
		/// and the Hashtable constructor supply.
		/// </summary>
		private void InitializeLists()
		{
			SelectedItems = new ArrayList();
			ancillaryCodes = new ArrayList();
			mountingTypes = new ArrayList();
			InletItems = new ArrayList();
			InletSide = new ArrayList();
			OutletItems = new ArrayList();
			OutletSide = new ArrayList();
			HashtableValues = new int[8];
		}
		
		public int Phase
		{
			get
			{
				return phase;
			}
			set{
				// Values other than 1 or 3 are silently ignored, leaving the previous phase.
				if (value==1 || value==3)
				{
					phase = value;
				}
			}
		}
		
		public int Frequency
		{
			get
			{
				int result;
				// A stored zero reads as 50. The setter ignores anything but 50 or 60, so
				// Frequency = 55 leaves the old value.
				if (frequency == 0)
				{
					result = 50;
				}
				else
				{
					result = frequency;
				}
				return result;
			}
			set
			{
				if (value == 50 || value == 60)
				{
					frequency = value;
				}
			}
		}
		
		public int Voltage
		{
			get
			{
				int result = voltage;
				return result;
			}
			set
			{
				voltage = value;
			}
		}
		
		public FilterMode FilterLevel
		{
			get
			{
				FilterMode result = FilterSetting;
				return result;
			}
			set
			{
				FilterSetting = value;
			}
		}
		
		public char Installation
		{
			[return: MarshalAs(UnmanagedType.U2)]
			get
			{
				return installation;
			}
			[param: MarshalAs(UnmanagedType.U2)]
			set
			{
				// Only '\0' and 'A' to 'D' are accepted; any other character is ignored without
				// error.
				switch (value)
				{
				case '\0':
				case 'A':
				case 'B':
				case 'C':
				case 'D':
					installation = value;
					break;
				}
			}
		}
		
		public ImpellerMaterial Impeller
		{
			get
			{
				// Created on first read, so the getter never returns null.
				if (impeller == null)
				{
					impeller = new ImpellerMaterial();
				}
				ImpellerMaterial result = impeller;
				return result;
			}
			set
			{
				impeller = value;
			}
		}
		
		public string MotorSpecByName
		{
			get
			{
				string result = motorSpecByName;
				return result;
			}
			set
			{
				motorSpecByName = value;
			}
		}
		
		public MotorDefinition MotorSpec
		{
			get
			{
				MotorDefinition result = motorSpec;
				return result;
			}
			set
			{
				motorSpec = value;
			}
		}
		
		public int MotorSpeeds
		{
			get
			{
				return motorSpeeds;
			}
			set
			{
				motorSpeeds = value;
			}
		}
		
		public MotorModel SpecialMotor
		{
			get
			{
				MotorModel result = specialMotor;
				return result;
			}
			set
			{
				specialMotor = value;
			}
		}
		
		/// <summary>
		/// The name arrays are indexed by enum value, so their order must follow the enum
		/// numbering.
		/// </summary>
		static FanCriteria()
		{
			SelectionModeNames = new string[]
			{
				"Standard",
				"Peak Efficiency",
				"Minimum Blade Angle",
				"One Diameter, All Angles"
			};
			EfficiencyUnitNames = new string[]
			{
				"W/(L/s)",
				"Total%",
				"Static%"
			};
			FilterLevelCodes = new string[]
			{
				"",
				"F200",
				"F300",
				"F400",
				"ATEX"
			};
			FilterLevelNames = new string[]
			{
				"Standard",
				"EN12101 F200",
				"EN12101 F300",
				"EN12101 F400",
				"ATEX"
			};
			DefaultAirDensity = 1.204;
		}
	}
}
