/*
 * Represents one silencer: its dimensions, eight sound-level bands, pricing factors and flow data,
 * plus a FanModel range. The range's ModelType letter chooses the formulas used. It is built from
 * a catalogue DataRow in fixed column order or from the Hashtable that ToHashtable writes, and
 * Clone copies it with its own sound-level array. A flow value passes through ComputeFlowPerArea,
 * then ComputeAirVelocity, then ComputeDynamicLoss. CalculatePrice, ExtWidth and ExpandCode also
 * branch on the range type. ExpandCode fills placeholders in the range's catalogue and unit-cost
 * codes from the current sizes. The original code, size and height are captured at construction,
 * and ExpandCode falls back to them.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;

// This defines a selected silencer product
[Serializable, VersionAttribute(2)]
public class SilencerProduct
{
	private string productCode;
	private ValueType rangeId;
	private int group;
	private int size;
	private int height;
	private int length;
	private int airway;
	/// <summary>
	/// One level per band, eight bands. IsWithinNoiseLimit reads them by index 0–7.
	/// </summary>
	public int[] SoundLevels;
	public int AncillaryLossCalc;
	/// <summary>
	/// CalculatePrice also stores its result here, so Weight and the Weight criterion read the
	/// computed price once that method has run.
	/// </summary>
	public double WeightValue;
	public double BasePrice;
	public double PricePerSize;
	public double PricePerHeight;
	public double MinimumPriceValue;
	public int SplitterWidth;
	public int ModuleWidth;
	public int MaxWidth;
	public int IncrementHeight;
	private double freeArea;
	private int extDiameter;
	private int podDiameter;
	private double kFactor;
	private string webLink;
	private int noOfHoles;
	private string holeSize;
	private int pcd;
	/// <summary>
	/// Most calculations read ModelType from this, so it must be set before they are called.
	/// </summary>
	public FanModel ProductRangeValue;
	public Motor SelectedMotor;
	private bool nonStandard;
	/// <summary>
	/// The original size and height are used by ExpandCode when no module width or height increment
	/// is set.
	/// </summary>
	private string originalProductCode;
	private int originalSize;
	private int originalHeight;

	/// <summary>
	/// Only the code is set. SoundLevels and the range stay null until assigned.
	/// </summary>
	public SilencerProduct(string code)
	{
		ProductCode = code;
		originalProductCode = ProductCode;
	}

	/// <summary>
	/// The 31 columns are: code, range GUID, group, size, height, length, airway, eight sound bands
	/// (7–14), loss calc, base price, price per size, price per height, splitter, module width, max
	/// width, height increment, free area, ext and pod diameters, k factor, web link, hole count,
	/// hole size and PCD. A short row keeps everything read so far. WeightValue and the range are
	/// not set here.
	/// </summary>
	public SilencerProduct(DataRow row)
	{
		int column = 0;
		this.SoundLevels = new int[8];
		nonStandard = false;
		ProductCode = "";
		this.MinimumPriceValue = 0.0;
		try
		{
			ProductCode = row[column++].ToString();
			originalProductCode = ProductCode;
			Guid range = NumberUtilities.ToGuid(row[column++].ToString());
			RangeID = range;
			Group = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			Size = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			Height = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			Length = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			Airway = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			originalSize = Size;
			originalHeight = Height;
			int band = 0;
			while (band < 8)
			{
				this.SoundLevels[band] = NumberUtilities.ParseRoundedInt(row[column++].ToString());
				band++;
			}
			this.AncillaryLossCalc = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			this.BasePrice = NumberUtilities.ParseDouble(row[column++].ToString());
			this.PricePerSize = NumberUtilities.ParseDouble(row[column++].ToString());
			this.PricePerHeight = NumberUtilities.ParseDouble(row[column++].ToString());
			this.SplitterWidth = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			this.ModuleWidth = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			this.MaxWidth = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			this.IncrementHeight = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			this.freeArea = NumberUtilities.ParseDouble(row[column++].ToString());
			this.extDiameter = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			this.podDiameter = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			this.kFactor = NumberUtilities.ParseDouble(row[column++].ToString());
			this.webLink = row[column++].ToString();
			this.noOfHoles = NumberUtilities.ParseRoundedInt(row[column++].ToString());
			this.holeSize = row[column++].ToString();
			this.pcd = NumberUtilities.ParseRoundedInt(row[column++].ToString());
		}
		catch (System.IndexOutOfRangeException)
		{
		}
	}

	/// <summary>
	/// Restores what ToHashtable writes. Prices and the original size are not kept there, so they
	/// stay 0 and the restored size counts as the original.
	/// </summary>
	public SilencerProduct(Hashtable table)
	{
		ProductCode = (string)table["ProductCode"];
		originalProductCode = ProductCode;
		Group = (int)NumberUtilities.GetValueOrDefault(table, "Group", 0);
		// Left null when the key is absent.
		RangeID = (ValueType)NumberUtilities.GetValueOrDefault(table, "SilencerRangeID", null);
		Size = (int)table["Size"];
		Height = (int)table["Height"];
		Length = (int)table["Length"];
		Airway = (int)NumberUtilities.GetValueOrDefault(table, "Airway", 0);
		this.SoundLevels = (int[])table["SoundLevel"];
		this.AncillaryLossCalc = (int)NumberUtilities.GetValueOrDefault(table, "AncLossCalc", 0);
		this.WeightValue = (double)NumberUtilities.GetValueOrDefault(table, "Weight", 0.0);
		this.SplitterWidth = (int)NumberUtilities.GetValueOrDefault(table, "SplitterWidth", 0);
		this.ModuleWidth = (int)NumberUtilities.GetValueOrDefault(table, "ModuleWidth", 0);
		this.MaxWidth = (int)NumberUtilities.GetValueOrDefault(table, "MaxWidth", 0);
		this.IncrementHeight = (int)NumberUtilities.GetValueOrDefault(table, "IncHeight", 0);
		this.freeArea = (double)NumberUtilities.GetValueOrDefault(table, "FreeArea", 0.0);
		// "ExtDia" is tried first, then "ExtraDiameter", then 0.
		this.extDiameter = (int)NumberUtilities.GetValueOrDefault(table, "ExtDia", NumberUtilities.GetValueOrDefault(table, "ExtraDiameter", 0));
		this.podDiameter = (int)NumberUtilities.GetValueOrDefault(table, "PodDia", 0);
		this.kFactor = (double)NumberUtilities.GetValueOrDefault(table, "KFactor", 0.0);
		this.noOfHoles = (int)NumberUtilities.GetValueOrDefault(table, "NoOfHoles", 0);
		this.holeSize = (string)NumberUtilities.GetValueOrDefault(table, "HoleSize", "");
		this.pcd = (int)NumberUtilities.GetValueOrDefault(table, "PCD", 0);
		this.MinimumPriceValue = (double)NumberUtilities.GetValueOrDefault(table, "MinimumPrice", 0.0);
		// Old binary quotes keep only the range's description and type letter.
		if (table.Contains("SilencerRange"))
		{
			this.ProductRangeValue = new FanModel((Hashtable)table["SilencerRange"]);
		}
		else
		{
			this.ProductRangeValue = new FanModel((string)table["OldDescription"], (char)(sbyte)table["OldType"]);
		}
		originalSize = Size;
		originalHeight = Height;
	}

	/// <summary>
	/// SoundLevels gets its own array, so band edits do not reach the original. SelectedMotor is
	/// still shared.
	/// </summary>
	public SilencerProduct Clone()
	{
		SilencerProduct copy = null;
		copy = (SilencerProduct)MemberwiseClone();
		if (this.SoundLevels != null)
		{
			copy.SoundLevels = (int[])this.SoundLevels.Clone();
		}
		if (this.ProductRangeValue != null)
		{
			copy.ProductRangeValue = this.ProductRangeValue.o();
		}
		SilencerProduct result = copy;
		return result;
	}

	/// <summary>
	/// Fails as soon as any band's required level minus the tolerance exceeds the product's level.
	/// For example, required 40 with tolerance 3 gives 37, which fails against 36 and passes
	/// against 37. If either array has fewer than eight bands, a warning is shown and the bands
	/// checked so far decide, returning true.
	/// </summary>
	[return:MarshalAs(UnmanagedType.U1)]
	public bool IsWithinNoiseLimit(int[] required, int tolerance)
	{
		int band;
		try
		{
			band = 0;
			while (band < 8)
			{
				if (required[band] - tolerance > this.SoundLevels[band])
				{
					return false;
				}
				band++;
			}
		}
		catch (System.IndexOutOfRangeException)
		{
			MessageBox.Show("Warning: some insertion loss data is missing!", "Product Selection Program", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		return true;
	}

	/// <summary>
	/// A zero flow returns 0 before the range is read. Type 'C' multiplies the flow by 1000000.
	/// Type 'P' divides by Height×Height/1000000, and other types divide by Height×Size/1000000.
	/// For example, flow 2.0 with Height 500 and Size 1000 gives 2.0/0.5 = 4.0.
	/// </summary>
	public double ComputeFlowPerArea(double flow)
	{
		double result;
		if (flow == 0.0)
		{
			result = 0.0;
		}
		else
		{
			if (this.ProductRangeValue.ModelType == 'C')
			{
				result = flow * 1000000.0;
			}
			else
			{
				if (this.ProductRangeValue.ModelType == 'P')
				{
					result = flow / ((double)Height * (double)Height / 1000000.0);
				}
				else
				{
					result = flow / ((double)Height * (double)Size / 1000000.0);
				}
			}
		}
		return result;
	}

	public double ComputeAirVelocity(double flow)
	{
		double velocity = 0.0;
		double flowPerArea = this.ComputeFlowPerArea(flow);
		double result;
		if (flowPerArea == 0.0)
		{
			result = 0.0;
		}
		else
		{
			if (this.ProductRangeValue.ModelType == 'C')
			{
				// For 'C', the divisor is the constant times (Size² − podDiameter²).
				velocity = flowPerArea / (0.7853981633974483 * ((double)Size * (double)Size - (double)this.podDiameter * (double)this.podDiameter));
			}
			else
			{
				// This reads the raw freeArea field, not the FreeArea property. A zero free area
				// gives infinity, which the check below turns into 0. For example, flowPerArea 4
				// with freeArea 50 gives 8.
				velocity = flowPerArea / (this.freeArea / 100.0);
			}
			if (velocity == double.PositiveInfinity || velocity == double.NegativeInfinity)
			{
				velocity = 0.0;
			}
			result = velocity;
		}
		return result;
	}
	
	/// <summary>
	/// Type 'L' squares the flow per area; all other types square the air velocity. The square is
	/// multiplied by kFactor and 0.6, and adding 0.5 before truncating rounds non-negative results
	/// half up. For example, velocity 8 with kFactor 1.5 gives 57.6, then 58.1, then 58. The
	/// range's type is read before any flow check, so the range must be set even for zero flow.
	/// </summary>
	public int ComputeDynamicLoss(double flow)
	{
		int loss;
		int result;
		double velocity;
		if (this.ProductRangeValue.ModelType == 'L')
		{
			double flowPerArea = this.ComputeFlowPerArea(flow);
			loss = (int)(flowPerArea * flowPerArea * this.kFactor * 0.6 + 0.5);
		}
		else
		{
			velocity = this.ComputeAirVelocity(flow);
			loss = (int)(velocity * velocity * this.kFactor * 0.6 + 0.5);
		}
		result = loss;
		return result;
	}

	public FanModel Range
	{
		get
		{
			FanModel result;
			if (this.ProductRangeValue == null)
			{
				result = null;
			}
			else
			{
				result = this.ProductRangeValue;
			}
			return result;
		}
		set
		{
			this.ProductRangeValue = value;
		}
	}

	/// <summary>
	/// The product's own link wins when it is non-empty. Otherwise the range's link is used, or ""
	/// when there is no range.
	/// </summary>
	public string WebLink
	{
		get
		{
			string result;
			if (this.webLink != null && this.webLink.Length > 0)
			{
				result = this.webLink;
			}
			else
			{
				if (this.ProductRangeValue == null)
				{
					result = "";
				}
				else
				{
					result = this.ProductRangeValue.WebLink;
				}
			}
			return result;
		}
	}

	public string DrawingFile
	{
		get
		{
			string result;
			if (this.ProductRangeValue == null)
			{
				result = "";
			}
			else
			{
				result = this.ProductRangeValue.DrawingFile;
			}
			return result;
		}
	}

	public double Weight
	{
		get
		{
			double result = this.WeightValue;
			return result;
		}
		set
		{
			this.WeightValue = value;
		}
	}

	/// <summary>
	/// The getter returns Height for type 'P' and Size otherwise. The setter always writes Size,
	/// even for 'P'.
	/// </summary>
	public int ExtWidth
	{
		get
		{
			int result;
			if (this.ProductRangeValue == null)
			{
				result = Size;
			}
			else
			{
				if (this.ProductRangeValue.ModelType == 'P')
				{
					result = Height;
				}
				else
				{
					result = Size;
				}
			}
			return result;
		}
		set
		{
			Size = value;
		}
	}

	public int ExtDiameter
	{
		get
		{
			int result = this.extDiameter;
			return result;
		}
		set
		{
			this.extDiameter = value;
		}
	}

	public int PodDiameter
	{
		get
		{
			int result = this.podDiameter;
			return result;
		}
		set
		{
			this.podDiameter = value;
		}
	}

	/// <summary>
	/// When originalHeight is 0, the current Height is stored as the original on first read and
	/// kept from then on.
	/// </summary>
	public int OriginalHeight
	{
		get
		{
			if (this.originalHeight == 0)
			{
				this.originalHeight = Height;
			}
			int result = this.originalHeight;
			return result;
		}
	}

	/// <summary>
	/// A zero free area reads as 100 here. The flow calculations read the raw field instead.
	/// </summary>
	public double FreeArea
	{
		get
		{
			double result;
			if (this.freeArea == 0.0)
			{
				result = 100.0;
			}
			else
			{
				result = this.freeArea;
			}
			return result;
		}
	}

	public double KFactorRaw
	{
		get
		{
			double result = this.kFactor;
			return result;
		}
	}

	/// <summary>
	/// The ratio is freeArea/100. When that is 0, podDiameter/Size is used, and when that is also
	/// 0, 1 is used. For example, freeArea 40 and kFactor 2 give 2/0.4 = 5.
	/// </summary>
	public double KFactorFreeArea
	{
		get
		{
			double ratio = this.freeArea / 100.0;
			if (ratio == 0.0)
			{
				ratio = this.podDiameter / ((double)Size * 1.0);
			}
			if (ratio == 0.0)
			{
				ratio = 1.0;
			}
			double result = this.kFactor / ratio;
			return result;
		}
	}

	public bool NonStandard
	{
		[return:MarshalAs(UnmanagedType.U1)]
		get
		{
			bool result = this.nonStandard;
			return result;
		}
		[param:MarshalAs(UnmanagedType.U1)]
		set
		{
			this.nonStandard = value;
		}
	}

	public string OriginalProductCode
	{
		get
		{
			string result = this.originalProductCode;
			return result;
		}
	}

	/// <summary>
	/// ProductCode is overwritten, while OriginalProductCode keeps the value from construction. An
	/// empty catalogue code leaves ProductCode as it is.
	/// </summary>
	public void ResolveCatalogueCode()
	{
		ProductCode = this.ExpandCode(this.ProductRangeValue.CatalogueCode);
	}

	public string ResolveUnitCostCode()
	{
		string result = this.ExpandCode(this.ProductRangeValue.UnitCostCode);
		return result;
	}

	/// <summary>
	/// The result is stored in WeightValue. Type 'C' uses the base price. Type 'R' counts whole
	/// modules as Size/ModuleWidth: Size 1200 with width 300 gives 4 modules, so base 100, per-size
	/// 0.2, per-height 0.05 and Height 1000 give 400 + (0.2 + 0.2)×1000 = 800. Types 'X' and 'L'
	/// use base plus per-size×Size. Other types, or 'R' with module width 0, return WeightValue
	/// unchanged.
	/// </summary>
	public double CalculatePrice()
	{
		int modules;
		if (this.ProductRangeValue.ModelType == 'C')
		{
			this.WeightValue = this.BasePrice;
		}
		else
		{
			if (this.ProductRangeValue.ModelType == 'R')
			{
				if (this.ModuleWidth != 0)
				{
					modules = Size / this.ModuleWidth;
					this.WeightValue = this.BasePrice * (double)modules + (this.PricePerSize + this.PricePerHeight * (double)modules) * (double)Height;
				}
			}
			else
			{
				if (this.ProductRangeValue.ModelType == 'X' || this.ProductRangeValue.ModelType == 'L')
				{
					this.WeightValue = this.BasePrice + this.PricePerSize * (double)Size;
				}
			}
		}
		double result = this.WeightValue;
		return result;
	}

	/// <summary>
	/// The base and per-size prices, web link, selected motor, non-standard flag and original sizes
	/// are not written. ProductRangeValue must be set, since its data is written under
	/// "SilencerRange".
	/// </summary>
	public Hashtable ToHashtable()
	{
		Hashtable table = null;
		table = new Hashtable();
		table.Add("ProductCode", ProductCode);
		table.Add("Group", Group);
		table.Add("SilencerRangeID", RangeID);
		table.Add("Size", Size);
		table.Add("Height", Height);
		table.Add("Length", Length);
		table.Add("Airway", Airway);
		table.Add("SoundLevel", this.SoundLevels);
		table.Add("AncLossCalc", this.AncillaryLossCalc);
		table.Add("Weight", this.WeightValue);
		table.Add("SplitterWidth", this.SplitterWidth);
		table.Add("ModuleWidth", this.ModuleWidth);
		table.Add("MaxWidth", this.MaxWidth);
		table.Add("IncHeight", this.IncrementHeight);
		table.Add("FreeArea", this.freeArea);
		table.Add("ExtDia", this.extDiameter);
		table.Add("PodDia", this.podDiameter);
		table.Add("KFactor", this.kFactor);
		table.Add("NoOfHoles", this.noOfHoles);
		table.Add("HoleSize", this.holeSize);
		table.Add("PCD", this.pcd);
		table.Add("MinimumPrice", this.MinimumPriceValue);
		table.Add("SilencerRange", this.ProductRangeValue.a());
		Hashtable result = table;
		return result;
	}

	public string ProductCode
	{
		get
		{
			string result = this.productCode;
			return result;
		}
		set
		{
			this.productCode = value;
		}
	}

	public ValueType RangeID
	{
		get
		{
			ValueType result = this.rangeId;
			return result;
		}
		set
		{
			this.rangeId = value;
		}
	}

	public int Group
	{
		get
		{
			int result = this.group;
			return result;
		}
		set
		{
			this.group = value;
		}
	}

	public int Size
	{
		get
		{
			int result = this.size;
			return result;
		}
		set
		{
			this.size = value;
		}
	}

	public int Height
	{
		get
		{
			int result = this.height;
			return result;
		}
		set
		{
			this.height = value;
		}
	}

	public int Length
	{
		get
		{
			int result = this.length;
			return result;
		}
		set
		{
			this.length = value;
		}
	}

	public int Airway
	{
		get
		{
			int result = this.airway;
			return result;
		}
		set
		{
			this.airway = value;
		}
	}

	public double MinimumPrice
	{
		get
		{
			double result = this.MinimumPriceValue;
			return result;
		}
		set
		{
			this.MinimumPriceValue = value;
		}
	}

	/// <summary>
	/// An empty code returns the current ProductCode. Placeholders are case-sensitive, and values
	/// divided by 10 are truncated. For example, Size 1200, Height 905 and increment 100 give "%H"
	/// → "90", "%t" → "0905", and a remainder of 5 rounds Height up to 1000, so "%h" → "100" and
	/// "%i" → "1000". With module width 300, "%m" → "4" and "%w" → "120". Without a selected motor
	/// "%l" stays, and without an increment "%i" stays.
	/// </summary>
	private string ExpandCode(string code)
	{
		int roundedHeight;
		int roundedWidth;
		int widthRemainder;
		int heightRemainder;
		if (code == null || code.Length == 0)
		{
			code = ProductCode;
		}
		else
		{
			code = code.Replace("%M", this.ProductRangeValue.Model);
			code = code.Replace("%W", (Size / 10).ToString());
			code = code.Replace("%d", Size.ToString("0000"));
			code = code.Replace("%H", (Height / 10).ToString());
			code = code.Replace("%t", Height.ToString("0000"));
			code = code.Replace("%L", (Length / 10).ToString());
			code = code.Replace("%u", Length.ToString("0000"));
			if (this.SelectedMotor != null)
			{
				char lengthCode = this.SelectedMotor.LengthCode;
				code = code.Replace("%l", lengthCode.ToString());
			}
			code = code.Replace("%A", (Airway / 10).ToString("00"));
			if (this.ModuleWidth > 0)
			{
				code = code.Replace("%m", (Size / this.ModuleWidth).ToString());
			}
			if (this.IncrementHeight > 0)
			{
				heightRemainder = Height % this.IncrementHeight;
				roundedHeight = Height;
				if (heightRemainder != 0)
				{
					roundedHeight = Height - heightRemainder + this.IncrementHeight;
				}
				code = code.Replace("%h", (roundedHeight / 10).ToString());
				code = code.Replace("%i", roundedHeight.ToString());
			}
			else
			{
				// With no height increment, "%h" uses the original height instead of the current
				// one.
				code = code.Replace("%h", (this.originalHeight / 10).ToString());
			}
			if (this.ModuleWidth > 0)
			{
				widthRemainder = Size % this.ModuleWidth;
				roundedWidth = Size;
				if (widthRemainder != 0)
				{
					roundedWidth = Size - widthRemainder + this.ModuleWidth;
				}
				code = code.Replace("%w", (roundedWidth / 10).ToString());
			}
			else
			{
				code = code.Replace("%w", (this.originalSize / 10).ToString());
			}
		}
		return code;
	}
}
